// Stand-in for the maker's UI libraries: splash screen, button and exception dialog.
using System;
using System.Threading;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.SplashScreen
{
    public class SplashScreenHelper
    {
        private readonly ManualResetEvent shown = new ManualResetEvent(false);
        private Form form;
        private Label message;

        public void Start()
        {
            var thread = new Thread(() =>
            {
                this.message = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
                this.form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.CenterScreen, Width = 360, Height = 120, ShowInTaskbar = false };
                this.form.Controls.Add(this.message);
                this.form.Shown += (sender, e) => this.shown.Set();
                Application.Run(this.form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            this.shown.WaitOne();
        }

        public void SetMessage(string text) => this.form.Invoke((Action)(() => this.message.Text = text));

        public void Close() => this.form.Invoke((Action)this.form.Close);
    }
}

namespace Nokia.CareSuite.UI.Controls
{
    public class CareSuiteButton : Button
    {
    }
}

namespace Nokia.CareSuite.UI.Controls.ExceptionDialog
{
    public class ExceptionDialog : Form
    {
        public ExceptionDialog(Exception exception)
        {
            this.Text = "Error";
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            this.Controls.Add(new TextBox { Text = exception.ToString(), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill });
            this.Controls.Add(ok);
            this.AcceptButton = ok;
        }
    }
}
