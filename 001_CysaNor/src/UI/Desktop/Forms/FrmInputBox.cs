using System;
using System.Drawing;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Forms
{
    /// <summary>
    /// Asks for one line of text, shown modally. StartForm returns the typed text on OK and an
    /// empty string on Cancel or when the window is closed.
    /// </summary>
    public class FrmInputBox : FrmModalBase
    {
        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.TextBox txtInput;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        private string result = String.Empty;

        public FrmInputBox()
        {
            InitializeComponent();
        }

        public string StartForm(string pTitle, string pPrompt)
        {
            lblCaption.Text = pTitle;
            lblPrompt.Text = pPrompt;
            result = String.Empty;

            this.ActiveControl = txtInput;
            ShowDialog();

            return result;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            result = txtInput.Text;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            result = String.Empty;
            Close();
        }

        #region Designer
        private void InitializeComponent()
        {
            this.lblPrompt = new System.Windows.Forms.Label();
            this.txtInput = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlBotton.SuspendLayout();
            this.grbContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Dock = DockStyle.Top;
            this.lblPrompt.Font = new Font("Verdana", 9F);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Padding = new Padding(0, 0, 0, 6);
            // 
            // txtInput
            // 
            this.txtInput.Dock = DockStyle.Top;
            this.txtInput.Font = new Font("Verdana", 9F);
            this.txtInput.Name = "txtInput";
            this.txtInput.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.None;
            this.btnOK.Cursor = Cursors.Hand;
            this.btnOK.Font = new Font("Verdana", 8.25F);
            this.btnOK.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnOK.Image = global::CysaNor.Properties.Resources.imgBtnOkSmall;
            this.btnOK.Location = new Point(120, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(85, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.None;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.Font = new Font("Verdana", 8.25F);
            this.btnCancel.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnCancel.Image = global::CysaNor.Properties.Resources.imgBtnCancelSmall;
            this.btnCancel.Location = new Point(215, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // pnlBotton, grbContent
            // 
            this.pnlBotton.Size = new Size(420, 49);
            this.pnlBotton.Controls.Add(this.btnOK);
            this.pnlBotton.Controls.Add(this.btnCancel);
            // Docked Top in reverse order of addition: the prompt is added last, so it sits on top.
            this.grbContent.Controls.Add(this.txtInput);
            this.grbContent.Controls.Add(this.lblPrompt);
            this.grbContent.Padding = new Padding(12, 24, 12, 0);
            this.grbContent.Text = "";
            // 
            // FrmInputBox
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(438, 200);
            this.Name = "FrmInputBox";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.pnlBotton.ResumeLayout(false);
            this.grbContent.ResumeLayout(false);
            this.grbContent.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
