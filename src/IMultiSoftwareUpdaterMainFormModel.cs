using System;
using System.Collections.ObjectModel;
using Nokia.CareSuite.DataPackages.DownloadManager;
using Nokia.CareSuite.Features.Incubation;
using Nokia.CareSuite.MultiTools.ConnectionReservation;
using Nokia.CareSuite.MultiTools.FeatureHost;
using Nokia.CareSuite.Net;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Main form model: the jobs that the main form offers.
    /// </summary>
    public interface IMultiSoftwareUpdaterMainFormModel
    {
        /// <summary>
        /// Event declared when application network mode has changed.
        /// </summary>
        event EventHandler<ApplicationNetworkModeChangedEventArgs> ApplicationNetworkModeChanged;

        /// <summary>
        /// Event declared when application network mode going to changed.
        /// </summary>
        event EventHandler<IsOnlineModeChangingEventArgs> ApplicationNetworkModeChanging;

        /// <summary>
        /// Event declared when reservation state has changed.
        /// </summary>
        event EventHandler<ReservationStateChangedEventArgs> ReservationStateChanged;

        /// <summary>
        /// Event declared when active feature has changed.
        /// </summary>
        event EventHandler<ActiveFeatureChangedEventArgs> ActiveFeatureChanged;

        /// <summary>
        /// Start fuse.
        /// </summary>
        void StartFuse();

        /// <summary>
        /// Exit this application.
        /// </summary>
        void ApplicationExit();

        /// <summary>
        /// Get all supported tools.
        /// </summary>
        /// <returns>All tools that supported.</returns>
        ReadOnlyCollection<FeatureInfo> GetToolMenuItems();

        /// <summary>
        /// Returns the current application network mode.
        /// </summary>
        /// <returns>Returns application network mode info</returns>
        ApplicationNetworkModeInfo GetApplicationNetworkMode();

        /// <summary>
        /// Set application to go online or offline.
        /// </summary>
        /// <param name="onlineMode">Value true for online mode.</param>
        void SetApplicationNetworkMode(bool onlineMode);

        /// <summary>
        /// Cancel a task from the download manager.
        /// </summary>
        /// <param name="downloadTask">Download Task need to cancel.</param>
        void CancelDownloadManagerTask(DownloadTask downloadTask);

        /// <summary>
        /// Get all download tasks in the download manager.
        /// </summary>
        /// <returns>All tasks in the download manager.</returns>
        ReadOnlyCollection<DownloadTask> GetDownloadManagerTasks();

        /// <summary>
        /// Activates a feature.
        /// </summary>
        /// <param name="featureName">the feature to active</param>
        void ActivateFeature(string featureName);
    }
}
