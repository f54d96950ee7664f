using System.Diagnostics;

namespace Nokia.CareSuite.MultiSoftwareUpdater
{
    /// <summary>
    /// About Dialog user control
    /// </summary>    
    public partial class AboutDialog : System.Windows.Forms.Form
    {

        public AboutDialog()
        {
            InitializeComponent();
            lblVersionInfo.Text = ParseVersion(FileVersionInfo.GetVersionInfo(typeof(MultiSoftwareUpdater).Assembly.Location).ProductVersion) + " (" + ParseVersion(FileVersionInfo.GetVersionInfo(typeof(MultiSoftwareUpdater).Assembly.Location).FileVersion) + ")"; 
        }
        /// <summary>
        /// parses version string to remove temporary build and revision no part of version
        /// </summary>
        /// <param name="versionToParse">string which needs to be parsed</param>
        /// <returns>parsed version string</returns>
        private string ParseVersion(string versionToParse)
        {
            // Null, empty or strings with at most two dot-separated parts are returned unchanged,
            // and parts after the third are dropped.
            if (!string.IsNullOrEmpty(versionToParse) && versionToParse.Split('.').Length > 2)
                return string.Format("{0}.{1}.{2}", versionToParse.Split('.')[0], versionToParse.Split('.')[1],
                                     versionToParse.Split('.')[2]);
            return versionToParse;
        }

        /// <summary>        
        /// If the OK button is clicked this function is called.
        /// </summary>
        private void OnClick(object sender, System.EventArgs e)
        {
            Close();
        }

    }
}
