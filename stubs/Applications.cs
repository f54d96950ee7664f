// Stand-in for the maker's application info and preferences libraries (Nokia.CareSuite.Applications, Nokia.CareSuite.Preferences).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Nokia.CareSuite.Diagnostics;

namespace Nokia.CareSuite.Applications
{
    public class ApplicationInfo
    {
        public ApplicationInfo()
        {
            var assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            this.ApplicationName = assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? assembly.GetName().Name;
            this.ApplicationVersion = assembly.GetName().Version.ToString();
            this.CompanyName = assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;
        }

        public string ApplicationName { get; }

        public string ApplicationVersion { get; }

        public string CompanyName { get; }
    }
}

namespace Nokia.CareSuite.Preferences
{
    using Nokia.CareSuite.Applications;

    public enum ReadErrorPolicy { ReportError, Throw }

    public enum WriteErrorPolicy { ReportError, Throw }

    public class Preferences
    {
        public Preferences(ApplicationInfo applicationInfo)
        {
            var folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), applicationInfo.ApplicationName);
            this.FileName = Path.Combine(folder, "Preferences.txt");
        }

        public string FileName { get; }

        public ReadErrorPolicy ReadErrorPolicy { get; set; }

        public WriteErrorPolicy WriteErrorPolicy { get; set; }

        public PreferenceAccessor GetApplicationPreferenceAccessor() => new PreferenceAccessor(this);
    }

    public class PreferenceAccessor
    {
        private readonly Preferences preferences;
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        internal PreferenceAccessor(Preferences preferences)
        {
            this.preferences = preferences;
            if (File.Exists(preferences.FileName))
            {
                foreach (var line in File.ReadAllLines(preferences.FileName).Where(line => line.Contains("=")))
                    this.values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            }
        }

        public T Read<T>(string key)
        {
            if (!this.values.TryGetValue(key, out string text))
                return default(T);
            try
            {
                return typeof(T).IsEnum ? (T)Enum.Parse(typeof(T), text) : (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (Exception exception) when (this.preferences.ReadErrorPolicy == ReadErrorPolicy.ReportError)
            {
                Tracer<Preferences>.WriteError(exception);
                return default(T);
            }
        }

        public void Write<T>(string key, T value)
        {
            this.values[key] = Convert.ToString(value, CultureInfo.InvariantCulture);
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(this.preferences.FileName));
                File.WriteAllLines(this.preferences.FileName, this.values.Select(pair => pair.Key + "=" + pair.Value));
            }
            catch (Exception exception) when (this.preferences.WriteErrorPolicy == WriteErrorPolicy.ReportError)
            {
                Tracer<Preferences>.WriteError(exception);
            }
        }
    }
}
