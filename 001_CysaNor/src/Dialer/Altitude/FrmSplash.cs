/*
 * Shows a topmost popup with a caption and a message while the caller keeps working, reusing the
 * modal base window's frame. The constructor lays it out and keeps it above other windows;
 * StartForm fills both labels and then shows it without blocking the caller.
 */
using System.Windows.Forms;
using CysaNor.Dialer.Altitude;
using CysaNor.UI.Desktop.Forms;

namespace CysaNor.Dialer.Altitude
{
    /// <summary>
    /// Form do Sistema.
    /// </summary>
    public partial class FrmSplash : FrmModalBase
    {
        //--------------------------------------------------------------------------------------------
        public FrmSplash()
        {
            InitializeComponent();

            this.TopMost = true;
            this.Cursor = Cursors.WaitCursor;
        }

        //--------------------------------------------------------------------------------------------
        public void StartForm(string pDeCaption, string pDeMessage)
        {
            lblCaption.Text = pDeCaption;
            lblMessage.Text = pDeMessage;

            // Show rather than ShowDialog, so the call returns at once and the caller goes on with
            // its work while the popup stays up.
            this.Show();
        }

        //--------------------------------------------------------------------------------------------
        public void Close()
        {
        }
    }
}
