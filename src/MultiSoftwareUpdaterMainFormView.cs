using System;
using System.Windows.Forms;
using Nokia.CareSuite.Configuration;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Features.Incubation;
using Nokia.CareSuite.MultiTools.ConnectionReservation;
using Nokia.CareSuite.MultiTools.FeatureHost;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Main window of Multi Software Updater; it shows the jobs of its model.
    /// </summary>
    public partial class MultiSoftwareUpdaterMainFormView : Form
    {
        /// <summary>
        /// Main form model.
        /// </summary>
        private readonly IMultiSoftwareUpdaterMainFormModel model;

        /// <summary>
        /// Application preferences, where the network mode is kept at close.
        /// </summary>
        private readonly Preferences.Preferences preferences;

        /// <summary>
        /// Control of the active feature, null until a feature is activated.
        /// </summary>
        private Control activeFeatureControl;

        /// <summary>
        /// Initializes a new instance of the MultiSoftwareUpdaterMainFormView class.
        /// </summary>
        /// <param name="actionReporting">Action reporting.</param>
        /// <param name="productConfiguration">Product configuration.</param>
        /// <param name="applicationNetworkMode">Application network mode.</param>
        /// <param name="downloadManager">Download manager.</param>
        /// <param name="preferences">Application preferences.</param>
        /// <param name="reservationNotification">Reservation notification.</param>
        /// <param name="featureManager">Feature manager.</param>
        /// <param name="features">Features hosted by the feature manager.</param>
        public MultiSoftwareUpdaterMainFormView(IActionReporting actionReporting, ProductConfiguration productConfiguration, IApplicationNetworkMode applicationNetworkMode, IDownloadManager downloadManager, Preferences.Preferences preferences, IReservationNotification reservationNotification, IFeatureManager featureManager, IFeatures features)
        {
            InitializeComponent();
            this.model = new MultiSoftwareUpdaterMainFormModel(applicationNetworkMode, downloadManager, reservationNotification, featureManager, features);
            this.preferences = preferences;
        }

        /// <summary>
        /// Fills the menus from the model and follows its events.
        /// </summary>
        public void Initialize()
        {
            foreach (FeatureInfo featureInfo in this.model.GetToolMenuItems())
            {
                string featureName = featureInfo.Name;
                this.toolsMenuItem.DropDownItems.Add(featureName, null, (sender, e) => this.model.ActivateFeature(featureName));
            }

            this.onlineMenuItem.Checked = this.model.GetApplicationNetworkMode().IsOnline;
            this.model.ApplicationNetworkModeChanged += this.HandleApplicationNetworkModeChanged;
            this.model.ApplicationNetworkModeChanging += this.HandleApplicationNetworkModeChanging;
            this.model.ReservationStateChanged += this.HandleReservationStateChanged;
            this.model.ActiveFeatureChanged += this.HandleActiveFeatureChanged;
        }

        /// <summary>
        /// Keeps the network mode in the preferences for the next start.
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            this.preferences.GetApplicationPreferenceAccessor().Write(Properties.Resources.Preferences_NetworkMode, this.model.GetApplicationNetworkMode().IsOnline);
        }

        /// <summary>
        /// Starts Fuse, telling the user when it cannot be launched.
        /// </summary>
        private void HandleStartFuseClick(object sender, EventArgs e)
        {
            try
            {
                this.model.StartFuse();
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show(this, ex.Message + ": " + ex.InnerException.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Switches the network mode.
        /// </summary>
        private void HandleOnlineClick(object sender, EventArgs e)
        {
            this.model.SetApplicationNetworkMode(!this.model.GetApplicationNetworkMode().IsOnline);
        }

        /// <summary>
        /// Exits the application.
        /// </summary>
        private void HandleExitClick(object sender, EventArgs e)
        {
            this.model.ApplicationExit();
        }

        /// <summary>
        /// Lists the download tasks; a click on one cancels it.
        /// </summary>
        private void HandleDownloadsDropDownOpening(object sender, EventArgs e)
        {
            this.downloadsMenuItem.DropDownItems.Clear();
            foreach (DownloadTask task in this.model.GetDownloadManagerTasks())
            {
                DownloadTask downloadTask = task;
                this.downloadsMenuItem.DropDownItems.Add(task.Name, null, (itemSender, itemArgs) => this.model.CancelDownloadManagerTask(downloadTask));
            }
        }

        /// <summary>
        /// Shows the About dialog.
        /// </summary>
        private void HandleAboutClick(object sender, EventArgs e)
        {
            using (var aboutDialog = new AboutDialog())
            {
                aboutDialog.ShowDialog(this);
            }
        }

        /// <summary>
        /// The Online check follows the network mode.
        /// </summary>
        private void HandleApplicationNetworkModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            this.onlineMenuItem.Checked = e.ModeInfo.IsOnline;
        }

        /// <summary>
        /// Going offline while downloads exist asks the user first.
        /// </summary>
        private void HandleApplicationNetworkModeChanging(object sender, IsOnlineModeChangingEventArgs e)
        {
            if (!e.IsOnline && this.model.GetDownloadManagerTasks().Count > 0)
            {
                e.Cancel = MessageBox.Show(this, "Downloads are in progress. Go offline anyway?", Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No;
            }
        }

        /// <summary>
        /// While a connection is reserved, the tools and the network mode cannot be changed.
        /// </summary>
        private void HandleReservationStateChanged(object sender, ReservationStateChangedEventArgs e)
        {
            this.toolsMenuItem.Enabled = !e.IsReserved;
            this.onlineMenuItem.Enabled = !e.IsReserved;
        }

        /// <summary>
        /// Shows the active feature in place of the one before.
        /// </summary>
        private void HandleActiveFeatureChanged(object sender, ActiveFeatureChangedEventArgs e)
        {
            if (this.activeFeatureControl != null)
            {
                this.Controls.Remove(this.activeFeatureControl);
            }

            this.activeFeatureControl = (Control)e.Feature;
            this.activeFeatureControl.Dock = DockStyle.Fill;
            this.Controls.Add(this.activeFeatureControl);
            this.activeFeatureControl.BringToFront();
        }
    }
}
