namespace CysaNor.UI.Desktop.Forms
{
    partial class FrmShowMessage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer tmrClose;
        private System.Windows.Forms.PictureBox pcbIconOKList;
        private System.Windows.Forms.ToolTip tltValidation;
        private CysaNor.UI.Desktop.Controls.TabControl tbcMessage;
        private System.Windows.Forms.TabPage tbpListView;
        private System.Windows.Forms.TabPage tbpLabel;
        private System.Windows.Forms.ListView lvwMessageList;
        private System.Windows.Forms.ColumnHeader colDeMessage;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.PictureBox pcbIconOK;
        private System.Windows.Forms.ColumnHeader colNmControlDefault;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmShowMessage));
            this.tmrClose = new System.Windows.Forms.Timer(this.components);
            this.pcbIconOKList = new System.Windows.Forms.PictureBox();
            this.tltValidation = new System.Windows.Forms.ToolTip(this.components);
            this.lvwMessageList = new System.Windows.Forms.ListView();
            this.colDeMessage = new System.Windows.Forms.ColumnHeader();
            this.colNmControlDefault = new System.Windows.Forms.ColumnHeader();
            this.tbcMessage = new CysaNor.UI.Desktop.Controls.TabControl();
            this.tbpListView = new System.Windows.Forms.TabPage();
            this.tbpLabel = new System.Windows.Forms.TabPage();
            this.pcbIconOK = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.pnlBotton.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.grbContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbIconOKList)).BeginInit();
            this.tbcMessage.SuspendLayout();
            this.tbpListView.SuspendLayout();
            this.tbpLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcbIconOK)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.AccessibleDescription = null;
            this.pnlTop.AccessibleName = null;
            resources.ApplyResources(this.pnlTop, "pnlTop");
            this.pnlTop.BackgroundImage = null;
            this.pnlTop.Font = null;
            this.tltValidation.SetToolTip(this.pnlTop, resources.GetString("pnlTop.ToolTip"));
            // 
            // pnlLeft
            // 
            this.pnlLeft.AccessibleDescription = null;
            this.pnlLeft.AccessibleName = null;
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            this.pnlLeft.BackgroundImage = null;
            this.pnlLeft.Font = null;
            this.tltValidation.SetToolTip(this.pnlLeft, resources.GetString("pnlLeft.ToolTip"));
            // 
            // pnlRight
            // 
            this.pnlRight.AccessibleDescription = null;
            this.pnlRight.AccessibleName = null;
            resources.ApplyResources(this.pnlRight, "pnlRight");
            this.pnlRight.BackgroundImage = null;
            this.pnlRight.Font = null;
            this.tltValidation.SetToolTip(this.pnlRight, resources.GetString("pnlRight.ToolTip"));
            // 
            // pnlBotton
            // 
            this.pnlBotton.AccessibleDescription = null;
            this.pnlBotton.AccessibleName = null;
            resources.ApplyResources(this.pnlBotton, "pnlBotton");
            this.pnlBotton.BackgroundImage = null;
            this.pnlBotton.Controls.Add(this.btnOK);
            this.pnlBotton.Font = null;
            this.tltValidation.SetToolTip(this.pnlBotton, resources.GetString("pnlBotton.ToolTip"));
            this.pnlBotton.Controls.SetChildIndex(this.btnOK, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.AccessibleDescription = null;
            this.pnlContent.AccessibleName = null;
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.BackgroundImage = null;
            this.pnlContent.Font = null;
            this.tltValidation.SetToolTip(this.pnlContent, resources.GetString("pnlContent.ToolTip"));
            // 
            // grbContent
            // 
            this.grbContent.AccessibleDescription = null;
            this.grbContent.AccessibleName = null;
            resources.ApplyResources(this.grbContent, "grbContent");
            this.grbContent.BackgroundImage = null;
            this.grbContent.Controls.Add(this.tbcMessage);
            this.grbContent.Font = null;
            this.tltValidation.SetToolTip(this.grbContent, resources.GetString("grbContent.ToolTip"));
            // 
            // pnlTopBar
            // 
            this.pnlTopBar.AccessibleDescription = null;
            this.pnlTopBar.AccessibleName = null;
            resources.ApplyResources(this.pnlTopBar, "pnlTopBar");
            this.pnlTopBar.BackgroundImage = null;
            this.pnlTopBar.Font = null;
            this.tltValidation.SetToolTip(this.pnlTopBar, resources.GetString("pnlTopBar.ToolTip"));
            // 
            // lblCaption
            // 
            this.lblCaption.AccessibleDescription = null;
            this.lblCaption.AccessibleName = null;
            resources.ApplyResources(this.lblCaption, "lblCaption");
            this.tltValidation.SetToolTip(this.lblCaption, resources.GetString("lblCaption.ToolTip"));
            // 
            // lblMinimize
            // 
            this.lblMinimize.AccessibleDescription = null;
            this.lblMinimize.AccessibleName = null;
            resources.ApplyResources(this.lblMinimize, "lblMinimize");
            this.tltValidation.SetToolTip(this.lblMinimize, resources.GetString("lblMinimize.ToolTip"));
            // 
            // lblMaximize
            // 
            this.lblMaximize.AccessibleDescription = null;
            this.lblMaximize.AccessibleName = null;
            resources.ApplyResources(this.lblMaximize, "lblMaximize");
            this.tltValidation.SetToolTip(this.lblMaximize, resources.GetString("lblMaximize.ToolTip"));
            // 
            // tmrClose
            // 
            this.tmrClose.Interval = 3000;
            this.tmrClose.Tick += new System.EventHandler(this.tmrClose_Tick);
            // 
            // pcbIconOKList
            // 
            this.pcbIconOKList.AccessibleDescription = null;
            this.pcbIconOKList.AccessibleName = null;
            resources.ApplyResources(this.pcbIconOKList, "pcbIconOKList");
            this.pcbIconOKList.BackColor = System.Drawing.Color.Yellow;
            this.pcbIconOKList.BackgroundImage = null;
            this.pcbIconOKList.Font = null;
            this.pcbIconOKList.ImageLocation = null;
            this.pcbIconOKList.Name = "pcbIconOKList";
            this.pcbIconOKList.TabStop = false;
            this.tltValidation.SetToolTip(this.pcbIconOKList, resources.GetString("pcbIconOKList.ToolTip"));
            // 
            // tltValidation
            // 
            this.tltValidation.Popup += new System.Windows.Forms.PopupEventHandler(this.tltValidation_Popup);
            // 
            // lvwMessageList
            // 
            this.lvwMessageList.AccessibleDescription = null;
            this.lvwMessageList.AccessibleName = null;
            resources.ApplyResources(this.lvwMessageList, "lvwMessageList");
            this.lvwMessageList.BackgroundImage = null;
            this.lvwMessageList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colDeMessage,
            this.colNmControlDefault});
            this.lvwMessageList.MultiSelect = false;
            this.lvwMessageList.Name = "lvwMessageList";
            this.tltValidation.SetToolTip(this.lvwMessageList, resources.GetString("lvwMessageList.ToolTip"));
            this.lvwMessageList.UseCompatibleStateImageBehavior = false;
            this.lvwMessageList.View = System.Windows.Forms.View.Details;
            this.lvwMessageList.DoubleClick += new System.EventHandler(this.lswMessageOk_DoubleClick);
            // 
            // colDeMessage
            // 
            resources.ApplyResources(this.colDeMessage, "colDeMessage");
            // 
            // colNmControlDefault
            // 
            resources.ApplyResources(this.colNmControlDefault, "colNmControlDefault");
            // 
            // tbcMessage
            // 
            this.tbcMessage.AccessibleDescription = null;
            this.tbcMessage.AccessibleName = null;
            resources.ApplyResources(this.tbcMessage, "tbcMessage");
            this.tbcMessage.BackgroundImage = null;
            this.tbcMessage.Controls.Add(this.tbpListView);
            this.tbcMessage.Controls.Add(this.tbpLabel);
            this.tbcMessage.Font = null;
            this.tbcMessage.Name = "tbcMessage";
            this.tbcMessage.SelectedIndex = 0;
            this.tltValidation.SetToolTip(this.tbcMessage, resources.GetString("tbcMessage.ToolTip"));
            // 
            // tbpListView
            // 
            this.tbpListView.AccessibleDescription = null;
            this.tbpListView.AccessibleName = null;
            resources.ApplyResources(this.tbpListView, "tbpListView");
            this.tbpListView.BackgroundImage = null;
            this.tbpListView.Controls.Add(this.lvwMessageList);
            this.tbpListView.Font = null;
            this.tbpListView.Name = "tbpListView";
            this.tltValidation.SetToolTip(this.tbpListView, resources.GetString("tbpListView.ToolTip"));
            this.tbpListView.UseVisualStyleBackColor = true;
            // 
            // tbpLabel
            // 
            this.tbpLabel.AccessibleDescription = null;
            this.tbpLabel.AccessibleName = null;
            resources.ApplyResources(this.tbpLabel, "tbpLabel");
            this.tbpLabel.BackColor = System.Drawing.Color.White;
            this.tbpLabel.BackgroundImage = null;
            this.tbpLabel.Controls.Add(this.pcbIconOK);
            this.tbpLabel.Controls.Add(this.lblMessage);
            this.tbpLabel.Font = null;
            this.tbpLabel.Name = "tbpLabel";
            this.tltValidation.SetToolTip(this.tbpLabel, resources.GetString("tbpLabel.ToolTip"));
            // 
            // pcbIconOK
            // 
            this.pcbIconOK.AccessibleDescription = null;
            this.pcbIconOK.AccessibleName = null;
            resources.ApplyResources(this.pcbIconOK, "pcbIconOK");
            this.pcbIconOK.BackgroundImage = null;
            this.pcbIconOK.Font = null;
            this.pcbIconOK.ImageLocation = null;
            this.pcbIconOK.Name = "pcbIconOK";
            this.pcbIconOK.TabStop = false;
            this.tltValidation.SetToolTip(this.pcbIconOK, resources.GetString("pcbIconOK.ToolTip"));
            // 
            // lblMessage
            // 
            this.lblMessage.AccessibleDescription = null;
            this.lblMessage.AccessibleName = null;
            resources.ApplyResources(this.lblMessage, "lblMessage");
            this.lblMessage.BackColor = System.Drawing.Color.White;
            this.lblMessage.Name = "lblMessage";
            this.tltValidation.SetToolTip(this.lblMessage, resources.GetString("lblMessage.ToolTip"));
            // 
            // btnOK
            // 
            this.btnOK.AccessibleDescription = null;
            this.btnOK.AccessibleName = null;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.BackgroundImage = null;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnOK.Image = global::CysaNor.Properties.Resources.imgBtnOkSmall;
            this.btnOK.Name = "btnOK";
            this.tltValidation.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            this.btnOK.Leave += new System.EventHandler(this.btnOK_Leave);
            // 
            // FrmShowMessage
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Font = null;
            this.Icon = null;
            this.Name = "FrmShowMessage";
            this.tltValidation.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.FrmShowMessage_Shown);
            this.pnlBotton.ResumeLayout(false);
            this.pnlBotton.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.grbContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcbIconOKList)).EndInit();
            this.tbcMessage.ResumeLayout(false);
            this.tbpListView.ResumeLayout(false);
            this.tbpLabel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcbIconOK)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
