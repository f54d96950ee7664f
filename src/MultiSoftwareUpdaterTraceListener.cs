using System.Diagnostics;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Trace listener given to the application service; what the service writes goes to the
    /// diagnostic trace as information.
    /// </summary>
    internal class MultiSoftwareUpdaterTraceListener : TraceListener
    {
        /// <summary>
        /// Writes a message to the diagnostic trace.
        /// </summary>
        /// <param name="message">Message to write.</param>
        public override void Write(string message)
        {
            Tracer<MultiSoftwareUpdaterTraceListener>.WriteInfo(message);
        }

        /// <summary>
        /// Writes a message line to the diagnostic trace.
        /// </summary>
        /// <param name="message">Message to write.</param>
        public override void WriteLine(string message)
        {
            this.Write(message);
        }
    }
}
