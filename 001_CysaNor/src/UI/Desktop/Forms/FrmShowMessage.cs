/*
 * Shows a modal summary of validation messages taken from a DTO and returns how the dialog was
 * closed. StartForm fills lvwMessageList with one row per message and tags each row with the bound
 * control name. A double-click writes that name back into the same DTO, so the caller can read
 * which control to focus after StartForm returns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Forms
{
    public partial class FrmShowMessage : FrmModalBase
    {

        private DTO.ShowMessageDTO showMessageDTO;
        /// <summary>
        /// Stays Cancel unless btnOK_Click or tmrClose_Tick sets OK, so closing by double-click or
        /// by the window itself reports Cancel.
        /// </summary>
        private DialogResult dialogResult = DialogResult.Cancel;
        /// <summary>
        /// Chooses where btnOK_Leave sends focus; StartForm sets it false, so focus returns to the
        /// message list.
        /// </summary>
        private Boolean isSimple;

        public FrmShowMessage()
        {
            InitializeComponent();
        }

        public DialogResult StartForm(DTO.ShowMessageDTO pShowMessageDTO)
        {
            this.showMessageDTO = pShowMessageDTO;

            this.Text = InternationalizationManager.GetString("msgValidationsResume");
            lblCaption.Text = InternationalizationManager.GetString("msgValidationsResume");

            ListViewItem item;
            foreach (Entity.Core.Message msg in showMessageDTO.MessageList)
            {
                item = new ListViewItem();
                item.Text = msg.DeMessageToDisplay;

                // A plain Validator takes precedence, and ValidatorCustom is used only when its
                // Bind is set. Rows with neither get an empty-string Tag and no caption subitem,
                // so the double-click handler never reads a null Tag.
                if (msg.Validator != null)
                {
                    item.Tag = msg.Validator.Bind.NmControl;
                    item.SubItems.Add(msg.Validator.Bind.DeCaption);
                }
                else if (msg.ValidatorCustom != null && msg.ValidatorCustom.Bind != null)
                {
                    item.Tag = msg.ValidatorCustom.Bind.NmControl;
                    item.SubItems.Add(msg.ValidatorCustom.Bind.DeCaption);
                }
                else
                {
                    item.Tag = "";
                }
                lvwMessageList.Items.Add(item);
            }


            tbcMessage.SelectTab(tbpListView);


            this.isSimple = false;

            this.ActiveControl = lvwMessageList;
            // ShowDialog blocks until the form closes, so the timer is disabled and the result
            // returned only after the user is done.
            ShowDialog();

            tmrClose.Enabled = false;

            return this.dialogResult;
        }

        /// <summary>
        /// Maps codes 0 to 6 to system icons; any other value leaves the picture box image
        /// unchanged.
        /// </summary>
        internal static void SetIcon(Int16 pType, PictureBox pPictureBox)
        {
            switch (pType)
            {
                case 0: pPictureBox.Image = System.Drawing.SystemIcons.Asterisk.ToBitmap(); break;
                case 1: pPictureBox.Image = System.Drawing.SystemIcons.Error.ToBitmap(); break;
                case 2: pPictureBox.Image = System.Drawing.SystemIcons.Exclamation.ToBitmap(); break;
                case 3: pPictureBox.Image = System.Drawing.SystemIcons.Hand.ToBitmap(); break;
                case 4: pPictureBox.Image = System.Drawing.SystemIcons.Information.ToBitmap(); break;
                case 5: pPictureBox.Image = System.Drawing.SystemIcons.Question.ToBitmap(); break;
                case 6: pPictureBox.Image = System.Drawing.SystemIcons.Warning.ToBitmap(); break;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.dialogResult = DialogResult.OK;
            Close();
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            this.dialogResult = DialogResult.OK;

            tmrClose.Enabled = false;
            Close();

        }
        private void lswMessageOk_DoubleClick(object sender, EventArgs e)
        {
            if (lvwMessageList.SelectedItems.Count > 0)
            {
                // An empty Tag gives an empty name, meaning the message has no control to focus.
                showMessageDTO.NmControlToFocus = lvwMessageList.SelectedItems[0].Tag.ToString();
                Close();
            }
        }

        private void tltValidation_Popup(object sender, PopupEventArgs e)
        {

        }

        private void FrmShowMessage_Shown(object sender, EventArgs e)
        {
            lvwMessageList.Focus();
            // A width of -1 makes WinForms size each column to its widest item text.
            lvwMessageList.Columns[0].Width = -1;
            lvwMessageList.Columns[1].Width = -1;
        }
        private void btnOK_Leave(object sender, EventArgs e)
        {
            // Tabbing away from OK puts focus back on the message control instead of moving on.
            if (isSimple)
            {
                this.ActiveControl = lblMessage;
            }
            else
            {
                this.ActiveControl = lvwMessageList;
            }
        }
    }
}
