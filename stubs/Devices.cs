// Plain stand-ins for the device-connection services and device libraries (application service, OMSI, Fuse, PAPI, Wezen): they keep what they are given and do nothing else.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Nokia.ApplicationService.Services;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;

namespace Nokia.ApplicationService.Services
{
    public class ApplicationServiceMain : IDisposable
    {
        private TraceListener listener;

        public void Start(TraceListener listener)
        {
            this.listener = listener;
            listener.WriteLine("Application service started");
        }

        public void Stop() => this.listener?.WriteLine("Application service stopped");

        public void Dispose()
        {
        }
    }
}

namespace Nokia.CareSuite.Connectivity
{
    public interface IConnectivity
    {
    }

    public class OmsiLoader
    {
        public ApplicationServiceMain ApplicationService { get; private set; }

        public string ApplicationInfo { get; private set; }

        public void SetApplicationService(ApplicationServiceMain applicationService) => this.ApplicationService = applicationService;

        public void SetApplicationInfo(string name, string version, string companyName) => this.ApplicationInfo = $"{name} {version} {companyName}";
    }

    public class OmsiConnectivity : IConnectivity
    {
        public OmsiLoader OmsiLoader { get; private set; }

        public void SetOmsiLoader(OmsiLoader omsiLoader) => this.OmsiLoader = omsiLoader;

        public void Initialize()
        {
        }
    }

    public class FuseConnectivity : IConnectivity
    {
        public void LoadFuse()
        {
        }
    }

    public class ConnectionManager : IDisposable
    {
        public List<IConnectivity> Connectivities { get; private set; }

        public void Initialize(List<IConnectivity> connectivities) => this.Connectivities = connectivities;

        public void Dispose()
        {
        }
    }
}

namespace Nokia.CareSuite.MultiTools.FuseConnectionManager
{
    public interface IFuseConnectionManager
    {
    }

    public class FuseConnectionManager : IFuseConnectionManager
    {
    }
}

namespace Nokia.CareSuite.MultiTools.Papi
{
    public class MultiPapi : IDisposable
    {
        public MultiPapi(IFuseConnectionManager manager) => this.Manager = manager;

        public IFuseConnectionManager Manager { get; }

        public string PapiPathKey { get; private set; }

        public string PapiPathValue { get; private set; }

        public void SetPapiPath(string key, string valueName)
        {
            this.PapiPathKey = key;
            this.PapiPathValue = valueName;
        }

        public void Initialize()
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace Nokia.CareSuite.MultiTools.Omsi
{
    public class MultiOmsi
    {
        public MultiOmsi(OmsiConnectivity connectivity, OmsiLoader loader)
        {
            this.Connectivity = connectivity;
            this.Loader = loader;
        }

        public OmsiConnectivity Connectivity { get; }

        public OmsiLoader Loader { get; }
    }
}

namespace Nokia.CareSuite.MultiTools.Wezen
{
    public class MultiWezen
    {
        public MultiWezen(IFuseConnectionManager manager)
        {
            this.Manager = manager;
            Nokia.Wezen.Diagnostics.TraceManager.Instance.WriteInfo(nameof(MultiWezen), "Wezen created");
        }

        public IFuseConnectionManager Manager { get; }
    }
}
