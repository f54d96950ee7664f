// Stand-in for the maker's refurbish and software update plug-ins: feature views with Start/Stop, and adapters for the device libraries; only the PAPI adapters queue a data package.
using System.Collections.Generic;
using System.Windows.Forms;
using Nokia.CareSuite.Configuration;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.MultiTools.ConnectionReservation;
using Nokia.CareSuite.MultiTools.FeatureHost;
using Nokia.CareSuite.MultiTools.Omsi;
using Nokia.CareSuite.MultiTools.Papi;
using Nokia.CareSuite.MultiTools.Wezen;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.MultiRefurbish;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.PlugIns.MultiRefurbish
{
    public interface IProductSupport
    {
        string Name { get; }
    }

    public interface IOperation
    {
        void Start();
    }

    public class DeviceSupport : IProductSupport, IOperation
    {
        public DeviceSupport(string name) => this.Name = name;

        public string Name { get; }

        public virtual void Start()
        {
        }
    }

    public class PapiSupport : DeviceSupport
    {
        private readonly IApplicationNetworkMode networkMode;
        private readonly IDownloadManager downloadManager;

        public PapiSupport(string name, IApplicationNetworkMode networkMode, IDownloadManager downloadManager)
            : base(name)
        {
            this.networkMode = networkMode;
            this.downloadManager = downloadManager;
        }

        public override void Start()
        {
            if (this.networkMode.GetCurrentMode().IsOnline)
                this.downloadManager.Download(this.Name + " data package");
        }
    }

    public class FeatureView : UserControl, IFeature
    {
        private readonly List<IOperation> operations = new List<IOperation>();
        private readonly ListBox supports = new ListBox { Dock = DockStyle.Fill };

        public FeatureView(string name, ConnectionReservationManager reservationManager)
        {
            this.Name = name;
            var start = new Button { Text = "Start", Dock = DockStyle.Bottom };
            var stop = new Button { Text = "Stop", Dock = DockStyle.Bottom };
            start.Click += (sender, e) =>
            {
                reservationManager.Reserve();
                this.operations.ForEach(operation => operation.Start());
            };
            stop.Click += (sender, e) => reservationManager.Release();
            this.Controls.AddRange(new Control[] { this.supports, start, stop });
        }

        public void AddSupport(IProductSupport products, IOperation operation)
        {
            this.supports.Items.Add(products.Name);
            this.operations.Add(operation);
        }
    }

    public class MultiRefurbishView : FeatureView
    {
        public MultiRefurbishView(ConnectionManager connectionManager, ProductConfiguration productConfiguration, IActionReporting actionReporting, IApplicationNetworkMode networkMode, ConnectionReservationManager reservationManager)
            : base("Refurbish", reservationManager)
        {
        }
    }

    public class MultiPapiRefurbish : PapiSupport
    {
        public MultiPapiRefurbish(MultiPapi papi, IApplicationNetworkMode networkMode, IDownloadManager downloadManager, Preferences.Preferences preferences, LocalDataPackageAccess localDataPackageAccess)
            : base("PAPI refurbish", networkMode, downloadManager)
        {
        }
    }

    public class MultiOmsiRefurbish : DeviceSupport
    {
        public MultiOmsiRefurbish(MultiOmsi omsi, Preferences.Preferences preferences)
            : base("OMSI refurbish")
        {
        }
    }

    public class MultiWezenRefurbish : DeviceSupport
    {
        public MultiWezenRefurbish(MultiWezen wezen, LocalDataPackageAccess localDataPackageAccess, Preferences.Preferences preferences)
            : base("Wezen refurbish")
        {
        }
    }
}

namespace Nokia.CareSuite.PlugIns.MultiSoftwareUpdate
{
    public class MultiSoftwareUpdateView : FeatureView
    {
        public MultiSoftwareUpdateView(ConnectionManager connectionManager, ProductConfiguration productConfiguration, IActionReporting actionReporting, IApplicationNetworkMode networkMode, ConnectionReservationManager reservationManager)
            : base("Software Update", reservationManager)
        {
        }
    }

    public class MultiPapiSoftwareUpdate : PapiSupport
    {
        public MultiPapiSoftwareUpdate(MultiPapi papi, IApplicationNetworkMode networkMode, IDownloadManager downloadManager, Preferences.Preferences preferences, LocalDataPackageAccess localDataPackageAccess)
            : base("PAPI software update", networkMode, downloadManager)
        {
        }
    }

    public class MultiOmsiSoftwareUpdate : DeviceSupport
    {
        public MultiOmsiSoftwareUpdate(MultiOmsi omsi)
            : base("OMSI software update")
        {
        }
    }
}
