namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Starts the Fuse server.
    /// </summary>
    internal interface IFuseHelper
    {
        /// <summary>
        /// Starts the Fuse server.
        /// </summary>
        void Start();
    }
}
