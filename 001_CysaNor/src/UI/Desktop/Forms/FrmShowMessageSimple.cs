using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Forms
{
    /// <summary>
    /// Shows one plain-text message (DeStringMessage) modally, with the icon of its IdType
    /// (MessageType 0-6). With StartTimer set it closes by itself after Interval ms.
    /// </summary>
    public class FrmShowMessageSimple : FrmModalBase
    {
        private IContainer components;
        private System.Windows.Forms.PictureBox pcbIcon;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Timer tmrClose;

        public FrmShowMessageSimple()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Blocks until OK, Esc, Enter or the close timer closes the message. An Interval of zero
        /// or less keeps the timer's 3000 ms.
        /// </summary>
        public void StartFormSimple(DTO.ShowMessageDTO pShowMessageDTO)
        {
            lblCaption.Text = Application.ProductName;
            lblMessage.Text = pShowMessageDTO.DeStringMessage;
            FrmShowMessage.SetIcon((Int16)pShowMessageDTO.IdType, pcbIcon);

            if (pShowMessageDTO.StartTimer)
            {
                if (pShowMessageDTO.Interval > 0)
                    tmrClose.Interval = pShowMessageDTO.Interval;
                tmrClose.Enabled = true;
            }

            this.ActiveControl = btnOK;
            ShowDialog();

            tmrClose.Enabled = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Enabled = false;
            Close();
        }

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.pcbIcon = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.tmrClose = new System.Windows.Forms.Timer(this.components);
            this.pnlBotton.SuspendLayout();
            this.grbContent.SuspendLayout();
            ((ISupportInitialize)(this.pcbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pcbIcon
            // 
            this.pcbIcon.Dock = DockStyle.Left;
            this.pcbIcon.Name = "pcbIcon";
            this.pcbIcon.Size = new Size(48, 48);
            this.pcbIcon.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pcbIcon.TabStop = false;
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = DockStyle.Fill;
            this.lblMessage.Font = new Font("Verdana", 9F);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.None;
            this.btnOK.Cursor = Cursors.Hand;
            this.btnOK.Font = new Font("Verdana", 8.25F);
            this.btnOK.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnOK.Image = global::CysaNor.Properties.Resources.imgBtnOkSmall;
            this.btnOK.Location = new Point(167, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(85, 30);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // tmrClose
            // 
            this.tmrClose.Interval = 3000;
            this.tmrClose.Tick += new EventHandler(this.tmrClose_Tick);
            // 
            // pnlBotton, grbContent
            // 
            this.pnlBotton.Size = new Size(420, 49);
            this.pnlBotton.Controls.Add(this.btnOK);
            // Docked in reverse order of addition: the icon, added last, takes the left edge.
            this.grbContent.Controls.Add(this.lblMessage);
            this.grbContent.Controls.Add(this.pcbIcon);
            this.grbContent.Text = "";
            // 
            // FrmShowMessageSimple
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new Size(438, 200);
            this.Name = "FrmShowMessageSimple";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.pnlBotton.ResumeLayout(false);
            this.grbContent.ResumeLayout(false);
            ((ISupportInitialize)(this.pcbIcon)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
