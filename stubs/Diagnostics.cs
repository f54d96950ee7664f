// Stand-in for the maker's diagnostics libraries (Nokia.CareSuite.Diagnostics and Nokia.Wezen.Diagnostics): trace managers and a log file writer.
using System;
using System.Collections.Generic;
using System.IO;

namespace Nokia.CareSuite.Diagnostics
{
    public interface IDiagnosticTraceWriter
    {
        void Write(string level, string source, string message);
    }

    public sealed class TraceManager
    {
        private readonly List<IDiagnosticTraceWriter> writers = new List<IDiagnosticTraceWriter>();

        public static TraceManager Instance { get; } = new TraceManager();

        public void RegisterDiagnosticTraceWriter(IDiagnosticTraceWriter writer)
        {
            lock (this.writers) this.writers.Add(writer);
        }

        internal void Write(string level, string source, string message)
        {
            lock (this.writers) this.writers.ForEach(writer => writer.Write(level, source, message));
        }
    }

    public static class Tracer<T>
    {
        public static void WriteError(Exception exception) => TraceManager.Instance.Write("Error", typeof(T).Name, exception.ToString());

        public static void WriteInfo(string message) => TraceManager.Instance.Write("Info", typeof(T).Name, message);
    }

    public class DiagnosticLogTextWriter : IDiagnosticTraceWriter
    {
        private readonly string fileName;

        public DiagnosticLogTextWriter(string path, string applicationName)
        {
            Directory.CreateDirectory(path);
            this.fileName = Path.Combine(path, applicationName + ".log");
        }

        public void Write(string level, string source, string message)
        {
            lock (this) File.AppendAllText(this.fileName, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} {level} {source}: {message}{Environment.NewLine}");
        }
    }
}

namespace Nokia.Wezen.Diagnostics
{
    public interface IDiagnosticTraceWriter
    {
        void Write(string level, string source, string message);
    }

    public sealed class TraceManager
    {
        private readonly List<IDiagnosticTraceWriter> writers = new List<IDiagnosticTraceWriter>();
        private bool enabled;

        public static TraceManager Instance { get; } = new TraceManager();

        public void RegisterDiagnosticTraceWriter(IDiagnosticTraceWriter writer)
        {
            lock (this.writers) this.writers.Add(writer);
        }

        public void EnableDiagnosticLogs() => this.enabled = true;

        public void WriteInfo(string source, string message)
        {
            lock (this.writers) if (this.enabled) this.writers.ForEach(writer => writer.Write("Info", source, message));
        }
    }
}
