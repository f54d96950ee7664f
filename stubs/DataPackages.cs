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

        public override string ToString() => this.Name;
    }

    public interface IDownloadManager
    {
        ReadOnlyCollection<DownloadTask> Tasks { get; }

        void CancelDownload(DownloadTask task);

        DownloadTask Download(string name);
    }

    public class DownloadManager : IDownloadManager
    {
        private readonly List<DownloadTask> tasks = new List<DownloadTask>();

        public DownloadManager(FiReManager fireManager, ApplicationInfo applicationInfo)
        {
            this.FiReManager = fireManager;
            this.ApplicationInfo = applicationInfo;
        }

        public FiReManager FiReManager { get; }

        public ApplicationInfo ApplicationInfo { get; }

        public ReadOnlyCollection<DownloadTask> Tasks
        {
            get { lock (this.tasks) return new List<DownloadTask>(this.tasks).AsReadOnly(); }
        }

        public void CancelDownload(DownloadTask task)
        {
            lock (this.tasks) this.tasks.Remove(task);
        }

        public DownloadTask Download(string name)
        {
            var task = new DownloadTask(name);
            lock (this.tasks) this.tasks.Add(task);
            return task;
        }
    }
}
