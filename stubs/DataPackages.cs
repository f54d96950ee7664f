// Stand-in for the maker's data package libraries (Nokia.CareSuite.DataPackages, .DataPackages.DownloadManager); with no release server a task stays queued until cancelled.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Nokia.CareSuite.Applications;
using Nokia.CareSuite.FiRe;

namespace Nokia.CareSuite.DataPackages
{
    public class LocalDataPackageAccess
    {
    }
}

namespace Nokia.CareSuite.DataPackages.DownloadManager
{
    public class DownloadTask
    {
        public DownloadTask(string name) => this.Name = name;

        public string Name { get; }
    }

    public interface IDownloadManager
    {
        ReadOnlyCollection<DownloadTask> Tasks { get; }

        void CancelDownload(DownloadTask task);

        void Download(string name);
    }

    public class DownloadManager : IDownloadManager
    {
        private readonly List<DownloadTask> tasks = new List<DownloadTask>();
        private readonly FiReManager fireManager;
        private readonly ApplicationInfo applicationInfo;

        public DownloadManager(FiReManager fireManager, ApplicationInfo applicationInfo)
        {
            this.fireManager = fireManager;
            this.applicationInfo = applicationInfo;
        }

        public ReadOnlyCollection<DownloadTask> Tasks
        {
            get { lock (this.tasks) return new List<DownloadTask>(this.tasks).AsReadOnly(); }
        }

        public void CancelDownload(DownloadTask task)
        {
            lock (this.tasks) this.tasks.Remove(task);
        }

        public void Download(string name)
        {
            lock (this.tasks) this.tasks.Add(new DownloadTask(name));
        }
    }
}
