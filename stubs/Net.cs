// Stand-in for the maker's network and release-server libraries (Nokia.CareSuite.Net, .Net.SelectedProxy, .FiRe); the release server is not here and nothing connects to it.
using System;
using System.ComponentModel;
using System.Net;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.Net
{
    public enum ProxyType { None, Http, Manual }

    public class ManualProxy : WebProxy
    {
        public ManualProxy(string address, int port, string userName, string password)
            : base(address, port)
        {
            this.Credentials = new NetworkCredential(userName, password);
        }
    }

    public static class Proxies
    {
        public static readonly IWebProxy None = new WebProxy();

        public static readonly IWebProxy System = WebRequest.GetSystemWebProxy();
    }

    public static class Credential
    {
        public static readonly NetworkCredential Empty = new NetworkCredential();
    }

    public class ApplicationNetworkModeInfo
    {
        public ApplicationNetworkModeInfo(bool isOnline) => this.IsOnline = isOnline;

        public bool IsOnline { get; }
    }

    public class ApplicationNetworkModeChangedEventArgs : EventArgs
    {
        public ApplicationNetworkModeChangedEventArgs(ApplicationNetworkModeInfo modeInfo) => this.ModeInfo = modeInfo;

        public ApplicationNetworkModeInfo ModeInfo { get; }
    }

    public class IsOnlineModeChangingEventArgs : CancelEventArgs
    {
        public IsOnlineModeChangingEventArgs(bool isOnline) => this.IsOnline = isOnline;

        public bool IsOnline { get; }
    }

    public interface IApplicationNetworkMode
    {
        event EventHandler<ApplicationNetworkModeChangedEventArgs> CurrentModeChanged;

        event EventHandler<IsOnlineModeChangingEventArgs> IsOnlineModeChanging;

        ApplicationNetworkModeInfo GetCurrentMode();

        void SetOnlineMode(bool isOnline);
    }

    public class ApplicationNetworkMode : IApplicationNetworkMode
    {
        private bool isOnline;

        public event EventHandler<ApplicationNetworkModeChangedEventArgs> CurrentModeChanged;

        public event EventHandler<IsOnlineModeChangingEventArgs> IsOnlineModeChanging;

        public ApplicationNetworkModeInfo GetCurrentMode() => new ApplicationNetworkModeInfo(this.isOnline);

        public void SetOnlineMode(bool isOnline)
        {
            if (isOnline == this.isOnline)
                return;
            var changing = new IsOnlineModeChangingEventArgs(isOnline);
            this.IsOnlineModeChanging?.Invoke(this, changing);
            if (changing.Cancel)
                return;
            this.isOnline = isOnline;
            this.CurrentModeChanged?.Invoke(this, new ApplicationNetworkModeChangedEventArgs(this.GetCurrentMode()));
        }
    }
}

namespace Nokia.CareSuite.Net.SelectedProxy
{
    public class SelectedProxy
    {
        public IWebProxy Proxy { get; set; }
    }
}

namespace Nokia.CareSuite.FiRe
{
    using Nokia.CareSuite.Net;

    public class FiReAccessChannel
    {
        public FiReAccessChannel(string name, string parametersAddress, string parametersUserName, string serviceAddress, string serviceUserName, string servicePassword, bool useCredentials)
        {
            this.Name = name;
            this.ParametersAddress = parametersAddress;
            this.ParametersUserName = parametersUserName;
            this.ServiceAddress = serviceAddress;
            this.ServiceUserName = serviceUserName;
            this.ServicePassword = servicePassword;
            this.UseCredentials = useCredentials;
        }

        public string Name { get; }

        public string ParametersAddress { get; }

        public string ParametersUserName { get; }

        public string ServiceAddress { get; }

        public string ServiceUserName { get; }

        public string ServicePassword { get; }

        public bool UseCredentials { get; }
    }

    public class FiReManagerConfiguration
    {
        public FiReManagerConfiguration(FiReAccessChannel accessChannel, NetworkCredential credential, IWebProxy proxy)
        {
            this.AccessChannel = accessChannel;
            this.Credential = credential;
            this.Proxy = proxy;
        }

        public FiReAccessChannel AccessChannel { get; }

        public NetworkCredential Credential { get; }

        public IWebProxy Proxy { get; }
    }

    public class FiReManager
    {
        private FiReManagerConfiguration configuration;

        public void SetConfiguration(FiReManagerConfiguration configuration)
        {
            this.configuration = configuration;
            var proxy = configuration.Proxy == Proxies.System ? "system" : (configuration.Proxy as WebProxy)?.Address?.ToString() ?? "none";
            Tracer<FiReManager>.WriteInfo($"Access channel '{configuration.AccessChannel.Name}', proxy: {proxy}");
        }
    }
}
