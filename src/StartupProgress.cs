using System.Windows.Forms;

namespace WinFormsTestApp
{
    /// <summary>
    /// Shows which collection step is running while Form1.Computer gathers this computer's facts.
    /// </summary>
    public partial class StartupProgress : Form
    {
        private Form1.UserStrings MessageStrings = new Form1.UserStrings();

        public StartupProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The collection runs on the UI thread, so the label is repainted at once and the paint is
        /// sent to the display before the next step blocks the thread.
        /// </summary>
        public void SetStatus(string strStatusKey)
        {
            StatusLabel.Text = MessageStrings.GetString(strStatusKey);
            StatusLabel.Refresh();
            Application.DoEvents();
        }
    }
}
