// Plain stand-ins for the maker's product configuration, reporting and preferences workflow libraries: they keep what they are given and do nothing else.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.ProductAdaptation;

namespace Nokia.CareSuite.ProductAdaptation
{
    public delegate bool FeatureSupportExtensionReader(string extension, out object value);
}

namespace Nokia.CareSuite.Configuration
{
    public class ProductConfiguration
    {
        private readonly List<FeatureSupportExtensionReader> readers = new List<FeatureSupportExtensionReader>();

        public ProductConfiguration(ApplicationInfo applicationInfo) => this.ApplicationInfo = applicationInfo;

        public ApplicationInfo ApplicationInfo { get; }

        public ReadOnlyCollection<string> GetSupportedProducts() => new List<string>().AsReadOnly();

        public void AddFeatureSupportExtensionReader(FeatureSupportExtensionReader reader) => this.readers.Add(reader);
    }
}

namespace Nokia.CareSuite.PlugIns.ConnectivityMediaConstraintExtension
{
    public class ConnectivityMediaConstraintReader
    {
        public static ConnectivityMediaConstraintReader Instance { get; } = new ConnectivityMediaConstraintReader();

        public bool TryRead(string extension, out object value)
        {
            value = null;
            return false;
        }
    }
}

namespace Nokia.CareSuite.Reporting.ActionReporting
{
    public interface IActionReporting
    {
    }

    public class ActionReporting : IActionReporting
    {
    }
}

namespace Nokia.CareSuite.PlugIns.PreferencesWorkflow
{
    public class PreferencesWorkflow
    {
        public PreferencesWorkflow(Preferences.Preferences preferences, Net.SelectedProxy.SelectedProxy proxySelection, FiReManager fireManager)
        {
            this.Preferences = preferences;
            this.ProxySelection = proxySelection;
            this.FiReManager = fireManager;
        }

        public Preferences.Preferences Preferences { get; }

        public Net.SelectedProxy.SelectedProxy ProxySelection { get; }

        public FiReManager FiReManager { get; }
    }
}
