namespace CysaNor.Dialer.Altitude
{
    partial class FrmSplash
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblMessage;
       
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlContent.SuspendLayout();
            this.grbContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(317, 2);
            this.pnlTop.UseWaitCursor = true;
            // 
            // pnlLeft
            // 
            this.pnlLeft.Size = new System.Drawing.Size(9, 68);
            this.pnlLeft.UseWaitCursor = true;
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(308, 21);
            this.pnlRight.Size = new System.Drawing.Size(9, 68);
            this.pnlRight.UseWaitCursor = true;
            // 
            // pnlBotton
            // 
            this.pnlBotton.Location = new System.Drawing.Point(9, 79);
            this.pnlBotton.Size = new System.Drawing.Size(299, 10);
            this.pnlBotton.UseWaitCursor = true;
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(299, 58);
            this.pnlContent.UseWaitCursor = true;
            // 
            // grbContent
            // 
            this.grbContent.Controls.Add(this.lblMessage);
            this.grbContent.Size = new System.Drawing.Size(299, 58);
            this.grbContent.Text = "";
            this.grbContent.UseWaitCursor = true;
            // 
            // pnlTopBar
            // 
            this.pnlTopBar.Size = new System.Drawing.Size(317, 19);
            this.pnlTopBar.UseWaitCursor = true;
            // 
            // lblCaption
            // 
            this.lblCaption.Size = new System.Drawing.Size(271, 19);
            this.lblCaption.Text = "Aguarde...";
            this.lblCaption.UseWaitCursor = true;
            // 
            // lblMinimize
            // 
            this.lblMinimize.Location = new System.Drawing.Point(249, 0);
            this.lblMinimize.UseWaitCursor = true;
            // 
            // lblMaximize
            // 
            this.lblMaximize.UseWaitCursor = true;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(7, 11);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(286, 44);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = ".....";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMessage.UseWaitCursor = true;
            // 
            // FrmSplash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(317, 89);
            this.MustBlockMoveForm = true;
            this.Name = "FrmSplash";
            this.ShowInTaskbar = false;
            this.Text = "Aguarde...";
            this.UseWaitCursor = true;
            this.pnlContent.ResumeLayout(false);
            this.grbContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
