using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Forms
{
    /// <summary>
    /// Yes/No question, shown modally. StartForm returns true only for Yes; No, Esc, closing the
    /// window and the optional close timer all answer No.
    /// </summary>
    public class FrmConfirmMessage : FrmModalBase
    {
        private IContainer components;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Timer tmrClose;

        private bool answer;

        public FrmConfirmMessage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Asks DeStringMessage under the application's name; StartTimer with Interval (ms) closes
        /// the question by itself.
        /// </summary>
        public bool StartForm(DTO.ShowMessageDTO pShowMessageDTO)
        {
            return StartForm(Application.ProductName, pShowMessageDTO.DeStringMessage,
                pShowMessageDTO.StartTimer ? pShowMessageDTO.Interval : 0);
        }

        public bool StartForm(string pTitle, string pQuestion)
        {
            return StartForm(pTitle, pQuestion, 0);
        }

        /// <summary>
        /// A pVlMsecClose above zero closes the question after that many milliseconds, answering
        /// No.
        /// </summary>
        public bool StartForm(string pTitle, string pQuestion, int pVlMsecClose)
        {
            lblCaption.Text = pTitle;
            lblQuestion.Text = pQuestion;
            answer = false;

            if (pVlMsecClose > 0)
            {
                tmrClose.Interval = pVlMsecClose;
                tmrClose.Enabled = true;
            }

            this.ActiveControl = btnYes;
            ShowDialog();

            tmrClose.Enabled = false;
            return answer;
        }

        private void btnYes_Click(object sender, EventArgs e)
        {
            answer = true;
            Close();
        }

        private void btnNo_Click(object sender, EventArgs e)
        {
            answer = false;
            Close();
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Enabled = false;
            answer = false;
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
            this.lblQuestion = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.tmrClose = new System.Windows.Forms.Timer(this.components);
            this.pnlBotton.SuspendLayout();
            this.grbContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblQuestion
            // 
            this.lblQuestion.Dock = DockStyle.Fill;
            this.lblQuestion.Font = new Font("Verdana", 9F);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnYes
            // 
            this.btnYes.Anchor = AnchorStyles.None;
            this.btnYes.Cursor = Cursors.Hand;
            this.btnYes.Font = new Font("Verdana", 8.25F);
            this.btnYes.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnYes.Image = global::CysaNor.Properties.Resources.imgBtnSimSmall;
            this.btnYes.Location = new Point(120, 9);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new Size(85, 30);
            this.btnYes.TabIndex = 0;
            this.btnYes.Text = "Sim";
            this.btnYes.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnYes.UseVisualStyleBackColor = true;
            this.btnYes.Click += new EventHandler(this.btnYes_Click);
            // 
            // btnNo
            // 
            this.btnNo.Anchor = AnchorStyles.None;
            this.btnNo.Cursor = Cursors.Hand;
            this.btnNo.Font = new Font("Verdana", 8.25F);
            this.btnNo.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnNo.Image = global::CysaNor.Properties.Resources.imgBtnNaoSmall;
            this.btnNo.Location = new Point(215, 9);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new Size(85, 30);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "Não";
            this.btnNo.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += new EventHandler(this.btnNo_Click);
            // 
            // tmrClose
            // 
            this.tmrClose.Tick += new EventHandler(this.tmrClose_Tick);
            // 
            // pnlBotton, grbContent
            // 
            this.pnlBotton.Size = new Size(420, 49);
            this.pnlBotton.Controls.Add(this.btnYes);
            this.pnlBotton.Controls.Add(this.btnNo);
            this.grbContent.Controls.Add(this.lblQuestion);
            this.grbContent.Text = "";
            // 
            // FrmConfirmMessage
            // 
            this.CancelButton = this.btnNo;
            this.ClientSize = new Size(438, 200);
            this.Name = "FrmConfirmMessage";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.pnlBotton.ResumeLayout(false);
            this.grbContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
