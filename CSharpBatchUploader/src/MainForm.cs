using System.Windows.Forms;

namespace CSharpBatchUploader {
    /// <summary>
    /// The batch uploader's main window, opened after the login.
    /// </summary>
    public class MainForm : Form {
        public MainForm() {
            Text = "Cloud Batch Uploader";
        }
    }
}
