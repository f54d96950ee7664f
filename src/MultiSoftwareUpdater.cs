/*
 * Main builds the whole application object graph in a fixed order while a splash screen reports
 * each stage, runs the main form on this STA thread, and on the way out disposes the PAPI wrapper
 * and connection manager and stops the application service. Preferences are read once through one
 * accessor and drive diagnostic logging, proxy choice and the starting online mode. OMSI and Fuse
 * connectivity are created first and handed to the connection manager. The PAPI, OMSI and Wezen
 * wrappers feed product adapters that register with the refurbish and software update views, which
 * become the features shown by the main form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Nokia.ApplicationService.Services;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.Configuration;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Features.Incubation;
using Nokia.CareSuite.MultiTools.ConnectionReservation;
using Nokia.CareSuite.MultiTools.FeatureHost;
using Nokia.CareSuite.MultiTools.FuseConnectionManager;
using Nokia.CareSuite.MultiTools.Omsi;
using Nokia.CareSuite.MultiTools.Papi;
using Nokia.CareSuite.MultiTools.Wezen;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Net.SelectedProxy;
using Nokia.CareSuite.PlugIns.ConnectivityMediaConstraintExtension;
using Nokia.CareSuite.PlugIns.MultiRefurbish;
using Nokia.CareSuite.PlugIns.MultiSoftwareUpdate;
using Nokia.CareSuite.PlugIns.PreferencesWorkflow;
using Nokia.CareSuite.PlugIns.SplashScreen;
using Nokia.CareSuite.Preferences;
using Nokia.CareSuite.ProductAdaptation;
using Nokia.CareSuite.Reporting.ActionReporting;
using Nokia.CareSuite.UI.Controls.ExceptionDialog;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Main class of Multi Software Updater.
    /// </summary>
    internal class MultiSoftwareUpdater
    {
        /// <summary>
        /// Proxy type preference key.
        /// </summary>
        private const string PreferenceProxyType = "ProxyType";
            
        /// <summary>
        /// Proxy address preference key.
        /// </summary>
        private const string PreferenceProxyAddress = "ProxyAddress";
            
        /// <summary>
        /// Proxy port preference key.
        /// </summary>
        private const string PreferenceProxyPort = "ProxyPort";
            
        /// <summary>
        /// Proxy user name preference key.
        /// </summary>
        private const string PreferenceProxyUserName = "ProxyUserName";
            
        /// <summary>
        /// Proxy password preference key.
        /// </summary>
        private const string PreferenceProxyPassword = "ProxyPassword";

        /// <summary>
        /// Main execution entry of Multi Software Updater.
        /// </summary>
        [STAThread]
        internal static int Main()
        {
            // handles any uncaught exception from UI thread
            AppDomain.CurrentDomain.UnhandledException += HandleCurrentDomainUnhandledException;

            // Both calls must come before the first window is created (splash screen, main form or
            // exception dialog); SetCompatibleTextRenderingDefault throws if a window already
            // exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // service
            ApplicationServiceMain applicationService = null;

            // These are declared outside the try so the finally block can release whichever ones
            // were created; a null here means startup never reached that step.
            ConnectionManager connectionManager = null;

            // multi tools objects
            MultiPapi papi = null;

            // There is no catch, so a startup failure leaves Main without returning, and the
            // domain handler registered above traces it and shows it.
            try
            {
                // Raises the pool's minimum to 16 worker and 16 I/O threads, so up to 16 queued
                // tasks each get a thread at once instead of waiting for the pool's gradual thread
                // injection.
                ThreadPool.SetMinThreads(16, 16);

                // Get application info and preferences.
                var applicationInfo = new ApplicationInfo();
                // This one Preferences instance, with both error policies set to ReportError, is
                // later passed to the plugins, the main form and the preferences workflow, so they
                // all share it.
                var preferences =
                    new Preferences.Preferences(applicationInfo)
                    {
                        ReadErrorPolicy = ReadErrorPolicy.ReportError,
                        WriteErrorPolicy = WriteErrorPolicy.ReportError
                    };
                // Every preference read below (log flag and path, proxy settings, network mode)
                // goes through this accessor.
                var preferenceAccessor = preferences.GetApplicationPreferenceAccessor();


                // Diagnostic Log settings
                bool enableDiagnosticLog = preferenceAccessor.Read<bool>(Properties.Resources.Preferences_DiagnosticLogEnabled);

                // When logging is off, no trace writer is registered with either trace manager.
                if (enableDiagnosticLog)
                {
                    // Path to log file.
                    string logPath = preferenceAccessor.Read<string>(Properties.Resources.Preferences_DiagnosticLogPath).Replace("$(CommonApplicationData)", Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData));
                    // The path above has its $(CommonApplicationData) token replaced by the
                    // machine-wide application data folder, e.g. "$(CommonApplicationData)\Logs"
                    // becomes "C:\ProgramData\Logs" on a typical install.
                    DiagnosticLogTextWriter diagnosticLogfile = new DiagnosticLogTextWriter(logPath, Properties.Resources.ApplicationName);

                    TraceManager.Instance.RegisterDiagnosticTraceWriter(diagnosticLogfile);
                    // The same writer is wrapped in an adapter for the Wezen trace manager, so
                    // both trace managers write to one log file.
                    Nokia.Wezen.Diagnostics.TraceManager.Instance.RegisterDiagnosticTraceWriter(new TraceWriterAdapter(diagnosticLogfile));
                    // The Wezen trace manager also needs an explicit enable call on top of writer
                    // registration.
                    Nokia.Wezen.Diagnostics.TraceManager.Instance.EnableDiagnosticLogs();
                }

                // Starts Splash Screen
                var splashScreen = new SplashScreenHelper();
                // Started early so each later SetMessage shows the current startup stage; it is
                // closed from the main form's Load handler.
                splashScreen.Start();

                // initialize the connection service
                splashScreen.SetMessage(Properties.Resources.SplashScreenNasMessage);
                applicationService = new ApplicationServiceMain();
                // The service is started before the OMSI loader receives it, and is stopped and
                // then disposed in the finally block.
                applicationService.Start(new MultiSoftwareUpdaterTraceListener());

                // register omsi
                splashScreen.SetMessage(Properties.Resources.SplashScreenOmsiMessage);
                OmsiLoader omsiLoader = new OmsiLoader();
                omsiLoader.SetApplicationService(applicationService);
                // The loader gets its service and application identity before OmsiConnectivity
                // initializes with it.
                omsiLoader.SetApplicationInfo(applicationInfo.ApplicationName, applicationInfo.ApplicationVersion,
                                              applicationInfo.CompanyName);

                var omsiConnectivity = new OmsiConnectivity();
                omsiConnectivity.SetOmsiLoader(omsiLoader);
                omsiConnectivity.Initialize();

                splashScreen.SetMessage(Properties.Resources.SplashScreenFuseMessage);
                var fuseConnectivity = new FuseConnectivity();
                fuseConnectivity.LoadFuse();

                // connection manager
                connectionManager = new ConnectionManager();
                // Both connectivity objects must already be initialized or loaded when they are
                // handed to the connection manager here.
                connectionManager.Initialize(new List<IConnectivity> { omsiConnectivity, fuseConnectivity });

                // Fuse connection manager
                IFuseConnectionManager fuseConnectionManager = new FuseConnectionManager();

                // Initializes the PAPI wrapper.
                splashScreen.SetMessage(Properties.Resources.SplashScreenPapiInitialization);
                papi = new MultiPapi(fuseConnectionManager);
                papi.SetPapiPath(@"Software\Nokia\NokiaCareSuite\Multi Software Updater", "PapiPath");
                // The registry key and value name are set before Initialize so that initialization
                // can use them.
                papi.Initialize();

                // MultiOmsi
                var multiOmsi = new MultiOmsi(omsiConnectivity, omsiLoader);

                // MultiWezen uses the same fuseConnectionManager instance as MultiPapi.
                var multiWezen = new MultiWezen(fuseConnectionManager);

                // Initializes the FiRe access channel for external releases.
                var fireAccessChannel = new FiReAccessChannel("CareSuite External", "https://www.service.example/caresuite/get_params.do?application_id=2", string.Empty, "https://www.service.example/caresuite/CareSuite", string.Empty, string.Empty, false);

                // Gets proxy
                var proxySelection = new SelectedProxy();
                // Maps the stored proxy type to a proxy object: Manual builds one from four more
                // preferences, None uses no proxy, and Http uses the system proxy.
                ProxyType preferenceProxyType = preferenceAccessor.Read<ProxyType>(PreferenceProxyType);
                switch (preferenceProxyType)
                {
                    case ProxyType.Manual:
                        string proxyAddress = preferenceAccessor.Read<string>(PreferenceProxyAddress);
                        int proxyPort = preferenceAccessor.Read<int>(PreferenceProxyPort);
                        string proxyUserName = preferenceAccessor.Read<string>(PreferenceProxyUserName);
                        string proxyPassword = preferenceAccessor.Read<string>(PreferenceProxyPassword);
                        // The address, port, user name and password are read only for the Manual
                        // type.
                        proxySelection.Proxy = new ManualProxy(proxyAddress, proxyPort, proxyUserName, proxyPassword);
                        break;
                    case ProxyType.None:
                        proxySelection.Proxy = Proxies.None;
                        break;
                    case ProxyType.Http:
                        proxySelection.Proxy = Proxies.System;
                        break;
                }
                // FiRe is configured with empty credentials and the proxy chosen above; the same
                // proxySelection is later handed to the preferences workflow.
                var configuration = new FiReManagerConfiguration(fireAccessChannel, Credential.Empty, proxySelection.Proxy);
                var fireManager = new FiReManager();
                fireManager.SetConfiguration(configuration);

                // Set online mode based on last time user closed this application
                var applicationNetworkMode = new ApplicationNetworkMode();
                // Only a stored true switches to online mode; false leaves ApplicationNetworkMode
                // in whatever mode it starts in.
                bool networkMode = preferenceAccessor.Read<bool>(Properties.Resources.Preferences_NetworkMode);
                if (networkMode)
                    applicationNetworkMode.SetOnlineMode(true);

                splashScreen.SetMessage(Properties.Resources.SplashScreenProductConfiguration);
                ProductConfiguration productConfiguration = new ProductConfiguration(applicationInfo);
                productConfiguration.GetSupportedProducts();

                // registers media constraint extension
                productConfiguration.AddFeatureSupportExtensionReader(ConnectivityMediaConstraintReader.Instance.TryRead);
                
                // The reservation manager, action reporting, network mode, connection manager and
                // product configuration are single instances shared by both views and, for most of
                // them, the main form.
                var reservationManager = new ConnectionReservationManager();
                IActionReporting actionReporting = new ActionReporting();
                var localDataPackageAccess = new LocalDataPackageAccess();

                // The download manager is built on the FiRe manager configured above and is shared
                // by the PAPI adapters and the main form.
                var downloadManager = new DownloadManager(fireManager, applicationInfo);

                #region Init plugins.

                splashScreen.SetMessage(Properties.Resources.SplashScreenPluginsInitialization);

                // Each adapter is built on one of the wrappers created earlier and on the shared
                // preferences.
                var papiRefurbish = new MultiPapiRefurbish(papi, applicationNetworkMode, downloadManager, preferences, localDataPackageAccess) ;
                var omsiRefurbish = new MultiOmsiRefurbish(multiOmsi, preferences);
                var wezenRefurbish = new MultiWezenRefurbish(multiWezen, localDataPackageAccess, preferences);

                // Init Refurbish Plugin.
                var refurbishView = new MultiRefurbishView(
                    connectionManager, productConfiguration, actionReporting, applicationNetworkMode, reservationManager);

                // add all supported products
                refurbishView.AddSupport(papiRefurbish, papiRefurbish);
                // Each adapter is passed twice because it fills both roles that AddSupport takes.
                refurbishView.AddSupport(omsiRefurbish, omsiRefurbish);
                refurbishView.AddSupport(wezenRefurbish, wezenRefurbish);

                // Init SW Update Plugin.
                var papiSoftwareUpdate = new MultiPapiSoftwareUpdate(papi, applicationNetworkMode, downloadManager, preferences, localDataPackageAccess);
                // The software update view gets PAPI and OMSI adapters only; no Wezen adapter is
                // registered for it.
                var omsiSoftwareUpdate = new MultiOmsiSoftwareUpdate(multiOmsi);

                var softwareUpdateView = new MultiSoftwareUpdateView(
                    connectionManager, productConfiguration, actionReporting, applicationNetworkMode, reservationManager);

                // add all supported products
                softwareUpdateView.AddSupport(papiSoftwareUpdate, papiSoftwareUpdate);
                softwareUpdateView.AddSupport(omsiSoftwareUpdate, omsiSoftwareUpdate);


                #endregion

                // features
                var features = new MultiTools.FeatureHost.Features();
                // The same features object is set as the feature manager's policy and given to the
                // main form, whose model follows its active feature changes.
                features.AddFeature(refurbishView);
                features.AddFeature(softwareUpdateView);

                var featureManager = new Features.Incubation.FeatureManager();
                featureManager.SetPolicy(features);

                var mainForm = new MultiSoftwareUpdaterMainFormView(actionReporting, productConfiguration, applicationNetworkMode, downloadManager, preferences, reservationManager, featureManager, features);

                splashScreen.SetMessage(Properties.Resources.SplashScreenUiMessage);
                // The Load handler below is attached before Application.Run, so it fires on first
                // show, brings the form to the front and closes the splash screen.
                mainForm.Initialize();

                // forces the application to window while loaded
                mainForm.Load += (sender, args) =>
                    {
                        ((Form)sender).Activate();

                        // after the mainForm loaded, close out the splash screen
                        splashScreen.Close();
                    };

                // initializes the preferences workflow.
                PreferencesWorkflow preferencesWorkflow = new PreferencesWorkflow(preferences, proxySelection, fireManager);

                // Blocks until the main form closes or Application.Exit is called, for example
                // from the main form model's ApplicationExit.
                Application.Run(mainForm);
            }
            finally
            {
                // Cleanup releases PAPI first, then the connection manager, then the application
                // service.
                if (papi != null)
                {
                    papi.Dispose();
                }

                if (connectionManager != null)
                    connectionManager.Dispose();

                // stop the connection service
                if (applicationService != null)
                {
                    // The service is stopped before it is disposed.
                    applicationService.Stop();
                    applicationService.Dispose();
                }
            }

            // Reached only when the message loop ends normally; a startup exception leaves Main
            // without returning a value.
            return 0;
        }

        /// <summary>
        /// handles any uncaughtException at the end of application service
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="args">event arguments</param>
        private static void HandleCurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs args)
        {
            // The exception is written to the trace first, so it reaches the diagnostic log even
            // if showing the dialog fails.
            Tracer<MultiSoftwareUpdater>.WriteError((Exception)args.ExceptionObject);
            using (var form = new ExceptionDialog((Exception)args.ExceptionObject))
            {
                // Shows the dialog modally on the thread that raised the event, and the using
                // block disposes it once it is closed.
                form.ShowDialog();
            }
        }
    }
}
