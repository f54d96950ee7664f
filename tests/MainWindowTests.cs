/*
 * Tests the updater's main window and its model through their menus, buttons and events with
 * xUnit. The constructor builds the fixture: an offline network mode, a download manager, a
 * reservation manager, and a feature host holding a Refurbish view and a Software Update view, the
 * second with one PAPI software update support. A feature manager is pointed at that host, and
 * then the main form view is built, initialized and shown. Tests drive the form through Menu,
 * which walks the menu strip by visible text, and FeatureButton, which finds Start or Stop on the
 * Software Update view. They then check the shared network mode, download tasks, preferences and
 * form controls.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Diagnostics;
using Nokia.CareSuite.FiRe;
using Nokia.CareSuite.Features.Incubation;
using Nokia.CareSuite.MultiTools.ConnectionReservation;
using Nokia.CareSuite.MultiTools.FeatureHost;
using Nokia.CareSuite.MultiTools.Wezen;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.PlugIns.MultiRefurbish;
using Nokia.CareSuite.PlugIns.MultiSoftwareUpdate;
using Nokia.ApplicationService.Services;
using Xunit;

namespace Nokia.CareSuite.MultiSoftwareUpdater.Tests
{
    /// <summary>
    /// xUnit creates a new instance for each test and calls Dispose after it, so every test starts
    /// from a freshly built, offline form with no reservation and no queued downloads.
    /// </summary>
    public class MainWindowTests : IDisposable
    {
        private readonly ApplicationNetworkMode networkMode = new ApplicationNetworkMode();
        private readonly DownloadManager downloadManager = new DownloadManager(new FiReManager(), new ApplicationInfo());
        private readonly ConnectionReservationManager reservationManager = new ConnectionReservationManager();
        private readonly MultiTools.FeatureHost.Features features = new MultiTools.FeatureHost.Features();
        private readonly FeatureManager featureManager = new FeatureManager();
        private readonly MultiRefurbishView refurbishView;
        private readonly MultiSoftwareUpdateView softwareUpdateView;
        private readonly Preferences.Preferences preferences = new Preferences.Preferences(new ApplicationInfo());
        private readonly MultiSoftwareUpdaterMainFormView view;

        public MainWindowTests()
        {
            // Only the network mode and the reservation manager are given to the feature views;
            // the connection manager, product configuration and action reporting are null.
            this.refurbishView = new MultiRefurbishView(null, null, null, this.networkMode, this.reservationManager);
            this.softwareUpdateView = new MultiSoftwareUpdateView(null, null, null, this.networkMode, this.reservationManager);
            var papiSoftwareUpdate = new MultiPapiSoftwareUpdate(null, this.networkMode, this.downloadManager, null, null);
            // The same PAPI object is passed as the listed product and as the operation that Start
            // runs, so only the Software Update view has anything to start; Refurbish stays empty.
            this.softwareUpdateView.AddSupport(papiSoftwareUpdate, papiSoftwareUpdate);
            this.features.AddFeature(this.refurbishView);
            this.features.AddFeature(this.softwareUpdateView);
            // The feature manager gets the host as its policy before the view is built with it.
            this.featureManager.SetPolicy(this.features);
            this.view = new MultiSoftwareUpdaterMainFormView(null, null, this.networkMode, this.downloadManager, this.preferences, this.reservationManager, this.featureManager, this.features);
            this.view.Initialize();
            this.view.Show();
        }

        public void Dispose() => this.view.Dispose();

        [Fact]
        public void ToolsShowTheChosenFeatureInPlaceOfTheOneBefore()
        {
            // Tools is expected to list the features in the order they were added to the host.
            Assert.Equal(new[] { "Refurbish", "Software Update" }, this.Menu("Tools").DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
            this.Menu("Tools", "Refurbish").PerformClick();
            Assert.Contains(this.refurbishView, this.view.Controls.Cast<Control>());
            this.Menu("Tools", "Software Update").PerformClick();
            Assert.Contains(this.softwareUpdateView, this.view.Controls.Cast<Control>());
            // After a second choice, the earlier view must no longer be among the form's controls,
            // so views replace each other rather than stacking up.
            Assert.DoesNotContain(this.refurbishView, this.view.Controls.Cast<Control>());
        }

        [Fact]
        public void OnlineTogglesTheModeAndItsCheck()
        {
            this.Menu("File", "Online").PerformClick();
            Assert.True(this.networkMode.GetCurrentMode().IsOnline);
            Assert.True(this.Menu("File", "Online").Checked);
            // A second click must clear the check again, so the item toggles rather than only
            // switching on.
            this.Menu("File", "Online").PerformClick();
            Assert.False(this.Menu("File", "Online").Checked);
        }

        [Fact]
        public void StartQueuesADataPackageOnlyOnlineAndDownloadsCancelsIt()
        {
            this.Menu("Tools", "Software Update").PerformClick();
            // Button.PerformClick only clicks a button that can be selected, which is why Software
            // Update is shown through Tools first. While offline, Start must queue nothing.
            this.FeatureButton("Start").PerformClick();
            Assert.Empty(this.downloadManager.Tasks);
            this.networkMode.SetOnlineMode(true);
            this.FeatureButton("Start").PerformClick();
            // Start now queues one package. The test expects a click on the first Downloads item,
            // with the menu opened first, to remove it and leave Tasks empty.
            this.Menu("Downloads").ShowDropDown();
            this.Menu("Downloads").DropDownItems[0].PerformClick();
            Assert.Empty(this.downloadManager.Tasks);
        }

        [Fact]
        public void ReservationDisablesToolsAndOnlineUntilStop()
        {
            this.Menu("Tools", "Software Update").PerformClick();
            this.FeatureButton("Start").PerformClick();
            // Start reserves the connection, and while it is reserved both Tools and File > Online
            // must be disabled; Stop releases it and must enable both again.
            Assert.False(this.Menu("Tools").Enabled || this.Menu("File", "Online").Enabled);
            this.FeatureButton("Stop").PerformClick();
            Assert.True(this.Menu("Tools").Enabled && this.Menu("File", "Online").Enabled);
        }

        [Fact]
        public void ExitSavesTheNetworkModeForTheNextStart()
        {
            // The stored value is forced to false first, so that reading true afterwards can only
            // come from Exit writing the current online mode.
            this.preferences.GetApplicationPreferenceAccessor().Write("NetworkMode", false);
            this.networkMode.SetOnlineMode(true);
            this.Menu("File", "Exit").PerformClick();
            Assert.True(this.preferences.GetApplicationPreferenceAccessor().Read<bool>("NetworkMode"));
        }

        [Fact]
        public void StartFuseLaunchesFuseServerAndWrapsItsFailure()
        {
            // With the default helper, StartFuse is expected to return without throwing.
            new MultiSoftwareUpdaterMainFormModel(this.networkMode, this.downloadManager, this.reservationManager, this.featureManager, this.features).StartFuse();
            // MissingFuse makes the launch fail, and the model must wrap the Win32Exception as the
            // inner exception of an InvalidOperationException with a fixed message.
            var failing = new MultiSoftwareUpdaterMainFormModel(this.networkMode, this.downloadManager, this.reservationManager, this.featureManager, this.features, new MissingFuse());
            var exception = Assert.Throws<InvalidOperationException>(() => failing.StartFuse());
            Assert.Equal("Cannot launch Fuse", exception.Message);
            Assert.IsType<Win32Exception>(exception.InnerException);
        }

        [Fact]
        public void AboutShowsTheVersionsOfTheProgram()
        {
            using (var about = new AboutDialog())
            {
                // The label must hold two three-part versions, the second in parentheses, for
                // example "1.2.3 (4.5.6)"; any other text or extra characters fail the match.
                Assert.Matches(@"^\d+\.\d+\.\d+ \(\d+\.\d+\.\d+\)$", about.Controls["lblVersionInfo"].Text);
                Assert.NotNull(about.BackgroundImage);
            }
        }

        [Fact]
        public void ModelReRaisesEventsAndHonoursACancelledModeChange()
        {
            var model = new MultiSoftwareUpdaterMainFormModel(this.networkMode, this.downloadManager, this.reservationManager, this.featureManager, this.features);
            object changedSender = null, reservationSender = null, featureSender = null;
            model.ApplicationNetworkModeChanged += (sender, e) => changedSender = sender;
            model.ReservationStateChanged += (sender, e) => reservationSender = sender;
            model.ActiveFeatureChanged += (sender, e) => featureSender = sender;
            // The changing handler cancels every switch, so setting online must leave the mode
            // offline and raise no changed event.
            model.ApplicationNetworkModeChanging += (sender, e) => e.Cancel = true;
            model.SetApplicationNetworkMode(true);
            Assert.False(model.GetApplicationNetworkMode().IsOnline);
            Assert.Null(changedSender);
            this.reservationManager.Reserve();
            model.ActivateFeature("Refurbish");
            // The reservation event must be re-raised with the model as its sender. The feature
            // event keeps the feature host as its sender, which ActivateFeature reaches through
            // the feature manager.
            Assert.Same(model, reservationSender);
            Assert.Same(this.features, featureSender);
        }

        [Fact]
        public void ServiceAndWezenLinesReachTheDiagnosticLog()
        {
            // A new GUID-named temp folder gives each run its own Test.log, so earlier runs cannot
            // satisfy the match.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            var logFile = new DiagnosticLogTextWriter(folder, "Test");
            TraceManager.Instance.RegisterDiagnosticTraceWriter(logFile);
            // The Wezen trace manager writes to the same log file through an adapter, so lines
            // from both tracing systems end up in one file in the order they were written.
            Wezen.Diagnostics.TraceManager.Instance.RegisterDiagnosticTraceWriter(new TraceWriterAdapter(logFile));
            Wezen.Diagnostics.TraceManager.Instance.EnableDiagnosticLogs();
            var service = new ApplicationServiceMain();
            service.Start(new MultiSoftwareUpdaterTraceListener());
            new MultiWezen(null);
            service.Stop();
            string log = File.ReadAllText(Path.Combine(folder, "Test.log"));
            // (?s) lets . match line breaks, so the three lines may sit on different lines but
            // must appear in this order.
            Assert.Matches("(?s)service started.*Wezen created.*service stopped", log);
        }

        /// <summary>
        /// Each path step searches the drop-down items of the item found before. An empty path
        /// returns null, and First throws when no item matches, which fails the test.
        /// </summary>
        private ToolStripMenuItem Menu(params string[] path)
        {
            ToolStripItemCollection items = this.view.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                // Ampersands are removed so that a mnemonic caption such as "&File" matches
                // "File".
                item = items.OfType<ToolStripMenuItem>().First(candidate => candidate.Text.Replace("&", string.Empty) == text);
                items = item.DropDownItems;
            }

            return item;
        }

        /// <summary>
        /// Always searches the Software Update view, since it is the only view with a support to
        /// start.
        /// </summary>
        private Button FeatureButton(string text) => this.softwareUpdateView.Controls.OfType<Button>().First(button => button.Text == text);

        /// <summary>
        /// A Fuse helper whose Start always throws a Win32Exception, so that StartFuse's failure
        /// path can be checked.
        /// </summary>
        private class MissingFuse : IFuseHelper
        {
            public void Start() => throw new Win32Exception(2);
        }
    }
}
