// Stand-in for the maker's multi-tool host libraries: connection reservation, feature host and incubation feature manager.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Nokia.CareSuite.Features.Incubation;

namespace Nokia.CareSuite.MultiTools.ConnectionReservation
{
    public class ReservationStateChangedEventArgs : EventArgs
    {
        public ReservationStateChangedEventArgs(bool isReserved) => this.IsReserved = isReserved;

        public bool IsReserved { get; }
    }

    public interface IReservationNotification
    {
        event EventHandler<ReservationStateChangedEventArgs> ReservationStateChanged;
    }

    public class ConnectionReservationManager : IReservationNotification
    {
        public event EventHandler<ReservationStateChangedEventArgs> ReservationStateChanged;

        public void Reserve() => this.ReservationStateChanged?.Invoke(this, new ReservationStateChangedEventArgs(true));

        public void Release() => this.ReservationStateChanged?.Invoke(this, new ReservationStateChangedEventArgs(false));
    }
}

namespace Nokia.CareSuite.MultiTools.FeatureHost
{
    public interface IFeature
    {
        string Name { get; }
    }

    public class ActiveFeatureChangedEventArgs : EventArgs
    {
        public ActiveFeatureChangedEventArgs(IFeature feature) => this.Feature = feature;

        public IFeature Feature { get; }
    }

    public interface IFeatures
    {
        event EventHandler<ActiveFeatureChangedEventArgs> ActiveFeatureChanged;
    }

    public class Features : IFeatures, IFeatureManager
    {
        private readonly List<IFeature> features = new List<IFeature>();

        public event EventHandler<ActiveFeatureChangedEventArgs> ActiveFeatureChanged;

        public void AddFeature(IFeature feature) => this.features.Add(feature);

        public ReadOnlyCollection<FeatureInfo> GetFeatures() => this.features.Select(feature => new FeatureInfo(feature.Name)).ToList().AsReadOnly();

        public void SetIsActive(string name, bool isActive)
        {
            var feature = this.features.FirstOrDefault(candidate => candidate.Name == name);
            if (isActive && feature != null)
                this.ActiveFeatureChanged?.Invoke(this, new ActiveFeatureChangedEventArgs(feature));
        }
    }
}

namespace Nokia.CareSuite.Features.Incubation
{
    public class FeatureInfo
    {
        public FeatureInfo(string name) => this.Name = name;

        public string Name { get; }
    }

    public interface IFeatureManager
    {
        ReadOnlyCollection<FeatureInfo> GetFeatures();

        void SetIsActive(string name, bool isActive);
    }

    public class FeatureManager : IFeatureManager
    {
        private IFeatureManager policy;

        public void SetPolicy(IFeatureManager policy) => this.policy = policy;

        public ReadOnlyCollection<FeatureInfo> GetFeatures() => this.policy.GetFeatures();

        public void SetIsActive(string name, bool isActive) => this.policy.SetIsActive(name, isActive);
    }
}
