using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// Lets the Wezen trace manager write into the diagnostic log file of the application.
    /// </summary>
    internal class TraceWriterAdapter : Nokia.Wezen.Diagnostics.IDiagnosticTraceWriter
    {
        /// <summary>
        /// Diagnostic log file writer.
        /// </summary>
        private readonly DiagnosticLogTextWriter writer;

        /// <summary>
        /// Initializes a new instance of the TraceWriterAdapter class.
        /// </summary>
        /// <param name="writer">Diagnostic log file writer.</param>
        public TraceWriterAdapter(DiagnosticLogTextWriter writer)
        {
            this.writer = writer;
        }

        /// <summary>
        /// Writes a Wezen trace entry to the diagnostic log file.
        /// </summary>
        /// <param name="level">Trace level.</param>
        /// <param name="source">Trace source.</param>
        /// <param name="message">Trace message.</param>
        public void Write(string level, string source, string message)
        {
            this.writer.Write(level, source, message);
        }
    }
}
