using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Nokia.CareSuite.Configuration;
using Nokia.CareSuite.DataPackages;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Features.Incubation;
using Nokia.CareSuite.MultiTools.FeatureHost;
using Nokia.CareSuite.MultiTools.ConnectionReservation;
using Nokia.CareSuite.Net;
using Nokia.CareSuite.Reporting.ActionReporting;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Main form model. It wraps network mode, downloads, reservations and features for the view
    /// and re-raises their events; the network-mode and reservation events are sent with this model
    /// as sender, while ActiveFeatureChanged keeps the original sender.
    /// </summary>
    public class MultiSoftwareUpdaterMainFormModel : IMultiSoftwareUpdaterMainFormModel
    {
        /// <summary>
        /// Fuse helper instance
        /// </summary>
        private readonly IFuseHelper fuseHelper;

        /// <summary>
        /// Application network mode
        /// </summary>
        private readonly IApplicationNetworkMode applicationNetworkMode;

        /// <summary>
        /// Download manager
        /// </summary>
        private readonly IDownloadManager downloadManager;

        /// <summary>
        /// Reservation notification
        /// </summary>
        private readonly IReservationNotification reservationNotification;

        /// <summary>
        /// Incubation feature manager (hosts features)
        /// </summary>
        private readonly IFeatureManager featureManager;

        /// <summary>
        /// Feature manager features (features known to the feature manager)
        /// </summary>
        private readonly IFeatures features;

        /// <summary>
        /// Event declared when application network mode has changed.
        /// </summary>
        public event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        /// <summary>
        /// Event declared when application network mode going to changed.
        /// </summary>
        public event EventHandler<IsOnlineModeChangingEventArgs> ApplicationNetworkModeChanging;

        /// <summary>
        /// Event declared when reservation state has changed.
        /// </summary>
        public event EventHandler<ReservationStateChangedEventArgs> ReservationStateChanged;

        /// <summary>
        /// Event declared when active feature has changed.
        /// </summary>
        public event EventHandler<ActiveFeatureChangedEventArgs> ActiveFeatureChanged;

        /// <summary>
        /// Initializes a new instance of the MultiSoftwareUpdaterMainFormModel class.
        /// </summary>
        /// <param name="applicationNetworkMode">Application network mode.</param>
        /// <param name="downloadManager">Download manager.</param>
        /// <param name="reservationNotification">Reservation Notification.</param>
        /// <param name="featureManager">Feature manager.</param>
        /// <param name="features">Features hosted by the feature manager.</param>
        public MultiSoftwareUpdaterMainFormModel(IApplicationNetworkMode applicationNetworkMode, IDownloadManager downloadManager, IReservationNotification reservationNotification, IFeatureManager featureManager, IFeatures features)
            : this(applicationNetworkMode, downloadManager, reservationNotification, featureManager, features, new FuseHelper())
        {            
        }

        /// <summary>
        /// Initializes a new instance of the MultiSoftwareUpdaterMainFormModel class.
        /// </summary>
        /// <param name="applicationNetworkMode">Application network mode.</param>
        /// <param name="downloadManager">Download manager.</param>
        /// <param name="reservationNotification">Reservation Notification.</param>
        /// <param name="featureManager">Feature manager.</param>
        /// <param name="features">Features hosted by the feature manager.</param>
        /// <param name="fuseHelper">Injected Fuse helper.</param>
        internal MultiSoftwareUpdaterMainFormModel(IApplicationNetworkMode applicationNetworkMode, IDownloadManager downloadManager, IReservationNotification reservationNotification, IFeatureManager featureManager, IFeatures features, IFuseHelper fuseHelper)
        {
            // fuseHelper is only stored here, so a null fuseHelper fails first in StartFuse. The
            // other collaborators are dereferenced below, so a null one throws during
            // construction.
            this.fuseHelper = fuseHelper;
            this.applicationNetworkMode = applicationNetworkMode;
            this.downloadManager = downloadManager;
            this.reservationNotification = reservationNotification;
            this.featureManager = featureManager;
            this.features = features;

            // Subscriptions are never removed, so each source keeps this model alive for as long
            // as the source lives.
            applicationNetworkMode.CurrentModeChanged += HandleApplicationNetworkModeCurrentModeChanged;
            applicationNetworkMode.IsOnlineModeChanging += HandleIsOnlineModeChanging;
            reservationNotification.ReservationStateChanged += HandleReservationStateChanged;
            features.ActiveFeatureChanged += this.HandleActiveFeatureChanged;
        }
        
        /// <summary>
        /// Start fuse.
        /// </summary>
        public void StartFuse()
        {
            // Any failure from the helper reaches callers as InvalidOperationException with the
            // original exception as the inner exception, so they only need to catch one type.
            try
            {
                // start FuseSA
                fuseHelper.Start();
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("Cannot launch Fuse", ex);
            }
        }

        /// <summary>
        /// Exit this application.
        /// </summary>
        public void ApplicationExit()
        {            
            // Closes all forms and makes Application.Run return, so the startup code's finally
            // block disposes the services.
            Application.Exit();
        }

        /// <summary>
        /// Get all supported tools.
        /// </summary>
        /// <returns>All tools that supported.</returns>
        public ReadOnlyCollection<FeatureInfo> GetToolMenuItems()
        {
            // Comes from the feature manager, not from the Features collection given to the
            // constructor.
            return this.featureManager.GetFeatures();
        }

        /// <summary>
        /// Returns the current application network mode.
        /// </summary>
        /// <returns>Returns application network mode info</returns>
        public ApplicationNetworkModeInfo GetApplicationNetworkMode()
        {
            return this.applicationNetworkMode.GetCurrentMode();
        }

        /// <summary>
        /// Set application to go online or offline.
        /// </summary>
        /// <param name="onlineMode">Indicate if online mode or not. Value true for online mode.</param>
        public void SetApplicationNetworkMode(bool onlineMode)
        {
            this.applicationNetworkMode.SetOnlineMode(onlineMode);
        }

        /// <summary>
        /// Cancel a task from the download manager.
        /// </summary>
        /// <param name="downloadTask">Download Task need to cancel.</param>
        public void CancelDownloadManagerTask(DownloadTask downloadTask)
        {
            this.downloadManager.CancelDownload(downloadTask);
        }

        /// <summary>
        /// Get all download tasks in the download manager.
        /// </summary>
        /// <returns>All tasks in the download manager.</returns>
        public ReadOnlyCollection<DownloadTask> GetDownloadManagerTasks()
        {
            return this.downloadManager.Tasks;
        }

        /// <summary>
        /// Activates a feature, pushing it onto the feature manager stack
        /// </summary>
        /// <param name="featureName">the feature to active</param>
        /// <consumes>None</consumes>
        public void ActivateFeature(string featureName)
        {
            this.featureManager.SetIsActive(featureName, true);
        }

        #region private method

        /// <summary>
        /// Handle Network Mode Info.
        /// </summary>
        /// <param name="sender">Object that sends request.</param>
        /// <param name="e">Argument of the event.</param>
        private void HandleApplicationNetworkModeCurrentModeChanged(object sender, ApplicationNetworkModeChangedEventArgs e)
        {
            OnApplicationNetworkModeChanged(e);
        }

        /// <summary>
        /// Handle online mode changing.
        /// </summary>
        /// <param name="sender">Object that sends request.</param>
        /// <param name="e">Argument of the event.</param>
        private void HandleIsOnlineModeChanging(object sender, IsOnlineModeChangingEventArgs e)
        {
            OnApplicationNetworkModeChanging(e);
        }
        /// <summary>
        /// Handle the features manager ActiveFeatureChanged event
        /// </summary>
        /// <param name="sender">sender of the notification</param>
        /// <param name="e">ActiveFeatureChangedEventArgs</param>
        private void HandleActiveFeatureChanged(object sender, ActiveFeatureChangedEventArgs e)
        {
            // Copying to a local means a subscriber removed between the null check and the call
            // cannot cause a NullReferenceException.
            var handler = ActiveFeatureChanged;

            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Fire ApplicationNetworkModeChanged event.
        /// </summary>
        /// <param name="args">Event argument with application network mode changes.</param>
        private void OnApplicationNetworkModeChanged(ApplicationNetworkModeChangedEventArgs args)
        {
            // Raised with this model as sender instead of the network mode object.
            EventHandler<ApplicationNetworkModeChangedEventArgs> handler = this.ApplicationNetworkModeChanged;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Fire ApplicationNetworkModeChanging event;
        /// </summary>
        /// <param name="args">Event argument with application network mode going to changed.</param>
        private void OnApplicationNetworkModeChanging(IsOnlineModeChangingEventArgs args)
        {
            // Raised with this model as sender, using the same local-copy pattern so a concurrent
            // unsubscribe cannot null the delegate mid-call.
            EventHandler<IsOnlineModeChangingEventArgs> handler = this.ApplicationNetworkModeChanging;
            if (handler != null)
            {
                handler(this, args);
            }
        }

        /// <summary>
        /// Handles the reservation state change event.
        /// </summary>
        /// <param name="sender">Sender object.</param>
        /// <param name="e">Event argument.</param>
        private void HandleReservationStateChanged(object sender, ReservationStateChangedEventArgs e)
        {
            // Raised with this model as sender instead of the reservation notifier.
            EventHandler<ReservationStateChangedEventArgs> handler = this.ReservationStateChanged;
            if (handler != null)
            {
                handler(this, e);
            }   
        }

        #endregion
    }
}
