using System;
using System.Diagnostics;
using System.IO;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Starts the Fuse server program FuseSA.exe from the application's folder.
    /// </summary>
    internal class FuseHelper : IFuseHelper
    {
        /// <summary>
        /// Starts the Fuse server.
        /// </summary>
        public void Start()
        {
            Process.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FuseSA.exe"));
        }
    }
}
