namespace CysaNor.Dialer
{
    partial class FrmLoginMultiCallType
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListBox lstItemsOutbound;
        private System.Windows.Forms.Timer tmrCloseForm;
        public System.Windows.Forms.Button btnOK;
        public System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ListBox lstItemsInbound;
        private System.Windows.Forms.Label lblOutbound;
        private System.Windows.Forms.Label lblInbound;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstItemsOutbound = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tmrCloseForm = new System.Windows.Forms.Timer(this.components);
            this.lblOutbound = new System.Windows.Forms.Label();
            this.lstItemsInbound = new System.Windows.Forms.ListBox();
            this.lblInbound = new System.Windows.Forms.Label();
            this.pnlBotton.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.grbContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(764, 2);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Size = new System.Drawing.Size(9, 401);
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(755, 21);
            this.pnlRight.Size = new System.Drawing.Size(9, 401);
            // 
            // pnlBotton
            // 
            this.pnlBotton.Controls.Add(this.btnOK);
            this.pnlBotton.Controls.Add(this.btnCancel);
            this.pnlBotton.Location = new System.Drawing.Point(9, 373);
            this.pnlBotton.Size = new System.Drawing.Size(746, 49);
            this.pnlBotton.Controls.SetChildIndex(this.btnCancel, 0);
            this.pnlBotton.Controls.SetChildIndex(this.btnOK, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(746, 352);
            // 
            // grbContent
            // 
            this.grbContent.Controls.Add(this.lblInbound);
            this.grbContent.Controls.Add(this.lstItemsInbound);
            this.grbContent.Controls.Add(this.lblOutbound);
            this.grbContent.Controls.Add(this.lstItemsOutbound);
            this.grbContent.Font = new System.Drawing.Font("Verdana", 9F);
            this.grbContent.Size = new System.Drawing.Size(746, 352);
            this.grbContent.Text = "";
            // 
            // pnlTopBar
            // 
            this.pnlTopBar.Size = new System.Drawing.Size(764, 19);
            // 
            // lblCaption
            // 
            this.lblCaption.Size = new System.Drawing.Size(718, 19);
            this.lblCaption.Text = "BRIVALOR CRM";
            // 
            // lblMinimize
            // 
            this.lblMinimize.Location = new System.Drawing.Point(696, 0);
            // 
            // lstItemsOutbound
            // 
            this.lstItemsOutbound.FormattingEnabled = true;
            this.lstItemsOutbound.ItemHeight = 14;
            this.lstItemsOutbound.Location = new System.Drawing.Point(3, 32);
            this.lstItemsOutbound.Name = "lstItemsOutbound";
            this.lstItemsOutbound.Size = new System.Drawing.Size(365, 312);
            this.lstItemsOutbound.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnOK.Image = global::CysaNor.Properties.Resources.imgBtnOkSmall;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(281, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 30);
            this.btnOK.TabIndex = 3;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnCancel.Image = global::CysaNor.Properties.Resources.imgBtnCancelSmall;
            this.btnCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnCancel.Location = new System.Drawing.Point(380, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 30);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tmrCloseForm
            // 
            this.tmrCloseForm.Tick += new System.EventHandler(this.tmrCloseForm_Tick);
            // 
            // lblOutbound
            // 
            this.lblOutbound.AutoSize = true;
            this.lblOutbound.Font = new System.Drawing.Font("Verdana", 9F);
            this.lblOutbound.Location = new System.Drawing.Point(3, 15);
            this.lblOutbound.Name = "lblOutbound";
            this.lblOutbound.Size = new System.Drawing.Size(70, 14);
            this.lblOutbound.TabIndex = 1;
            this.lblOutbound.Text = "Outbound";
            // 
            // lstItemsInbound
            // 
            this.lstItemsInbound.FormattingEnabled = true;
            this.lstItemsInbound.ItemHeight = 14;
            this.lstItemsInbound.Location = new System.Drawing.Point(374, 32);
            this.lstItemsInbound.Name = "lstItemsInbound";
            this.lstItemsInbound.Size = new System.Drawing.Size(365, 312);
            this.lstItemsInbound.TabIndex = 2;
            // 
            // lblInbound
            // 
            this.lblInbound.AutoSize = true;
            this.lblInbound.Font = new System.Drawing.Font("Verdana", 9F);
            this.lblInbound.Location = new System.Drawing.Point(371, 15);
            this.lblInbound.Name = "lblInbound";
            this.lblInbound.Size = new System.Drawing.Size(60, 14);
            this.lblInbound.TabIndex = 3;
            this.lblInbound.Text = "Inbound";
            // 
            // FrmLoginMultiCallType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(764, 422);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLoginMultiCallType";
            this.Text = "BRIVALOR CRM";
            this.pnlBotton.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.grbContent.ResumeLayout(false);
            this.grbContent.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
