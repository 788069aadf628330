/*
 * Provides the shared base window for modal dialogs. When the form loads, it reads optional Height
 * and Width values from the app settings, keyed by the form's Name. If either is present, it
 * centres the window on the primary screen and re-centres the OK and Cancel buttons in the bottom
 * panel. A left-button press on the form starts a native window drag unless MustBlockMoveForm is
 * set, and key presses are passed on to the OnKeyDown delegate. Each time the form becomes
 * visible, UIHelper rescales fonts and layout, and the Cancel button's DialogResult is cleared.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CysaNor.Desktop;
using CysaNor.Util;
using System.Configuration;

namespace CysaNor.UI.Desktop.Forms
{
    /// <summary>
    /// Janela base para modais standard.
    /// </summary>
    public partial class FrmModalBase : FrmBase
    {
        public delegate void KeyHandler(object sender, KeyEventArgs e);
        /// <summary>
        /// Callback slot used by FrmModalBase_KeyDown: it stays null until a caller assigns it, and
        /// while it is null, key presses on the form are simply dropped.
        /// </summary>
        public KeyHandler OnKeyDown = null;


        //--------------------------------------------------------------------------------------------
        public FrmModalBase()
        {
            // Builds the designer controls before the Load handler is attached, so that handler
            // can rely on the form's Name and the bottom panel already existing.
            InitializeComponent();

            //
            // EVENT'S
            this.Load += new EventHandler(FrmModalBase_Load);
        }

        //--------------------------------------------------------------------------------------------
        private void FrmModalBase_Load(object sender, EventArgs e)
        {
            //--- Verify if window must has your default height and width, or must be modified(Into config file).
            VerifyIfSetPropertiesByConfig();
        }

        #region -- Properties

        /// <summary>
        /// When true, FrmModalBase_MouseDown ignores left-button presses, so the window cannot be
        /// dragged by its body; FrmSplash sets it to pin the popup in place.
        /// </summary>
        public bool MustBlockMoveForm
        {
            get;
            set;
        }

        //--------------------------------------------------------------------------------------------
        public void SetFocus(string pNmControl)
        {
            if (!String.IsNullOrEmpty(pNmControl))
            {
                // The true argument searches nested containers as well, so controls inside panels
                // or group boxes are found; only the first match receives focus, and an unknown
                // name does nothing.
                Control[] ctlFound = this.Controls.Find(pNmControl, true);
                Control ctlControl = ctlFound.Length > 0 ? ctlFound[0] : null;
                if (ctlControl != null)
                {
                    ctlControl.Focus();
                }
            }
        }

        #endregion

        #region -- API Methods

        //--------------------------------------------------------------------------------------------
        /// <summary>
        /// Verify if to set properties(Height and Width).
        /// </summary>
        protected void VerifyIfSetPropertiesByConfig()
        {
            bool bMustSet = false;
            // Keys take the form "<Name>.Height" and "<Name>.Width", for example
            // "FrmSplash.Height"; when a key is missing, the designer's size is kept.
            if (ConfigurationSettings.AppSettings[this.Name + ".Height"] != null)
            {
                this.Height = ConfigurationSettings.AppSettings[this.Name + ".Height"].ToInt();
                bMustSet = true;
            }
            if (ConfigurationSettings.AppSettings[this.Name + ".Width"] != null)
            {
                this.Width = ConfigurationSettings.AppSettings[this.Name + ".Width"].ToInt();
                bMustSet = true;
            }
            
            //---- Set position in the center of the screen.
            if (bMustSet)
            {
                // Centring uses integer halves of the leftover space: on a 1920x1080 screen a
                // 317x89 form lands at ((1920-317)/2, (1080-89)/2) = (801, 495).
                Rectangle rsResolution = Screen.PrimaryScreen.Bounds;
                int iWidthMachine = rsResolution.Width;
                int iHeightMachine = Screen.PrimaryScreen.Bounds.Height;
                int iPosX = iWidthMachine - this.Width;
                int iPosY = iHeightMachine - this.Height;
                this.Location = new Point(iPosX / 2, iPosY / 2);

                //---- Set button botton positions(Based on botton panel width).
                SetButtonBottonPositions();
            }
        }

        //--------------------------------------------------------------------------------------------
        /// <summary>
        /// Set buttons positions in the center of the botton panel.
        /// </summary>
        protected void SetButtonBottonPositions()
        {
            // Given a 300-wide panel and two 75-wide buttons, OK goes to (300-75-75)/2 = 75 and
            // Cancel to 150, so with equal widths the pair sits side by side, centred, with no
            // gap. Both positions are computed from the panel's width.
            if ((this.Controls.Find("btnOK", true).Length > 0) && (this.Controls.Find("btnCancel", true).Length > 0))
            {
                Button btnOK = (Button)UIHelper.GetControl(this, "btnOK");
                Button btnCancel = (Button)UIHelper.GetControl(this, "btnCancel");
                btnOK.Left = (pnlBotton.Width - btnOK.Width - btnCancel.Width) / 2;
                btnCancel.Left = pnlBotton.Width / 2;
            }
            else
            {
                // When only OK exists it is centred on its own, so with the same numbers it goes
                // to (300-75)/2 = 112; a form that has Cancel but no OK keeps its positions
                // unchanged.
                if (this.Controls.Find("btnOK", true).Length > 0)
                {
                    Button btnOK = (Button)UIHelper.GetControl(this, "btnOK");
                    btnOK.Left = (pnlBotton.Width - btnOK.Width) / 2;
                }
            }
        }
        #endregion

        #region -- Events
        //--------------------------------------------------------------------------------------------
        private void pnlBotton_ControlAdded(object sender, ControlEventArgs e)
        {
        }

        //--------------------------------------------------------------------------------------------
        public void FrmModalBase_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && !MustBlockMoveForm)
            {
                try
                {
                    // Releasing the mouse capture and then sending a non-client left-button-down
                    // with the caption hit code makes Windows treat the press as a title-bar
                    // press, so a native move-drag follows the mouse.
                    APIHelper.ReleaseCapture();
                    APIHelper.SendMessage(this.Handle, APIHelper.WM_NCLBUTTONDOWN, APIHelper.HT_CAPTION, 0);
                }
                catch (EntryPointNotFoundException)
                {
                    // Mono's user32 has neither call: there the window stays where it is.
                }
            }
        }

        //--------------------------------------------------------------------------------------------
        private void FrmModalBase_KeyDown(object sender, KeyEventArgs e)
        {
            if (OnKeyDown != null)
            {
                OnKeyDown(sender, e);
            }
        }

        //--------------------------------------------------------------------------------------------
        private void FrmModalBase_ControlAdded(object sender, ControlEventArgs e)
        {
        }

        //--------------------------------------------------------------------------------------------
        private void lblCaption_TextChanged(object sender, EventArgs e)
        {
            // Keeps the window's own Text in step with the custom caption label, so setting the
            // caption also changes the title shown by the system.
            this.Text = lblCaption.Text;
        }

        //--------------------------------------------------------------------------------------------
        /// <summary>
        /// Hide form.
        /// </summary>
        private void lblMinimize_Click(object sender, EventArgs e)
        {
            // This only hides the window, and nothing here brings it back; some other code must
            // call Show or set Visible to true again.
            this.Visible = false;
        }

        //--------------------------------------------------------------------------------------------
        /// <summary>
        /// Maximize form.
        /// </summary>
        private void lblMaximize_Click(object sender, EventArgs e)
        {
            // Any state other than Normal, including Minimized, goes back to Normal, and the
            // label's glyph is swapped to match the new state.
            if (this.WindowState == FormWindowState.Normal)
            {
                this.WindowState = FormWindowState.Maximized;
                lblMaximize.Text = "r";
            }
            else
            {
                this.WindowState = FormWindowState.Normal;
                this.lblMaximize.Text = "0";
            }

        }

        private void tslStatusBar_MouseMove(object sender, MouseEventArgs e)
        {
            
        }

        private void FrmModalBase_VisibleChanged(object sender, EventArgs e)
        {
            // This runs every time the form is shown again, not only the first time, so the font
            // size and layout are applied afresh with size 9 each time. Clearing Cancel's
            // DialogResult stops a click on it from closing a modal dialog by itself, which leaves
            // closing to its click handler.
            if (this.Visible)
            {
                //---- Control's font adequate.
                UIHelper.ResizeFontNativeControls(this, 9);

                //---- Set layout positions.
                UIHelper.UpdateLayout(this, 9);

                if (this.Controls.Find("btnCancel", true).Length > 0)
                {
                    ((Button)UIHelper.GetControl(this, "btnCancel")).DialogResult = DialogResult.None;
                }
            }
        }
        #endregion
    }
}
