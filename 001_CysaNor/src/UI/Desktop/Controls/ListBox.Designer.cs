namespace CysaNor.UI.Desktop.Controls
{
    partial class ListBox
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.lblUserControl = new System.Windows.Forms.Label();
            this.lstUserControl = new System.Windows.Forms.ListBox();
            this.checkBox1 = new CheckBox();
            this.SuspendLayout();
            // 
            // lblUserControl
            // 
            this.lblUserControl.AutoSize = true;
            this.lblUserControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUserControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserControl.Location = new System.Drawing.Point(0, 0);
            this.lblUserControl.Name = "lblUserControl";
            this.lblUserControl.Size = new System.Drawing.Size(19, 13);
            this.lblUserControl.TabIndex = 0;
            this.lblUserControl.Text = "...";
            // 
            // lstUserControl
            // 
            this.lstUserControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstUserControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstUserControl.FormattingEnabled = true;
            this.lstUserControl.HorizontalScrollbar = true;
            this.lstUserControl.Location = new System.Drawing.Point(0, 14);
            this.lstUserControl.Name = "lstUserControl";
            this.lstUserControl.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.lstUserControl.Size = new System.Drawing.Size(253, 121);
            this.lstUserControl.TabIndex = 1;
            this.lstUserControl.SelectedIndexChanged += new System.EventHandler(this.lstUserControl_SelectedIndexChanged);
            this.lstUserControl.Leave += new System.EventHandler(this.ListBox_Leave);
            this.lstUserControl.Enter += new System.EventHandler(this.ListBox_Enter);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox1.BindType = CysaNor.Entity.Core.BindType.None;
            this.checkBox1.Bold = false;
            this.checkBox1.ChangeColorOnFocus = false;
            this.checkBox1.Checked = false;
            this.checkBox1.DbType = System.Data.DbType.AnsiString;
            this.checkBox1.DeCaption = null;
            this.checkBox1.DeMessageRequired = null;
            this.checkBox1.DeMessageV1 = null;
            this.checkBox1.DeMessageV2 = null;
            this.checkBox1.DeMessageV3 = null;
            this.checkBox1.DeMessageV4 = null;
            this.checkBox1.DeMessageV5 = null;
            this.checkBox1.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.checkBox1.ID = null;
            this.checkBox1.IdBind = 0;
            this.checkBox1.IdBindRelatedV1 = null;
            this.checkBox1.IdBindRelatedV2 = null;
            this.checkBox1.IdBindRelatedV3 = null;
            this.checkBox1.IdBindRelatedV4 = null;
            this.checkBox1.IdBindRelatedV5 = null;
            this.checkBox1.IdContext = null;
            this.checkBox1.IdsValidatorsType = null;
            this.checkBox1.IdValidatorTypeV1 = CysaNor.Entity.Core.IdValidatorType.NONE;
            this.checkBox1.IdValidatorTypeV2 = CysaNor.Entity.Core.IdValidatorType.NONE;
            this.checkBox1.IdValidatorTypeV3 = CysaNor.Entity.Core.IdValidatorType.NONE;
            this.checkBox1.IdValidatorTypeV4 = CysaNor.Entity.Core.IdValidatorType.NONE;
            this.checkBox1.IdValidatorTypeV5 = CysaNor.Entity.Core.IdValidatorType.NONE;
            this.checkBox1.IsActive = false;
            this.checkBox1.IsActiveV1 = false;
            this.checkBox1.IsActiveV2 = false;
            this.checkBox1.IsActiveV3 = false;
            this.checkBox1.IsActiveV4 = false;
            this.checkBox1.IsActiveV5 = false;
            this.checkBox1.IsForeignKey = false;
            this.checkBox1.IsReadOnly = false;
            this.checkBox1.IsRequired = false;
            this.checkBox1.IsRequiredFieldV1 = false;
            this.checkBox1.IsRequiredFieldV2 = false;
            this.checkBox1.IsRequiredFieldV3 = false;
            this.checkBox1.IsRequiredFieldV4 = false;
            this.checkBox1.IsRequiredFieldV5 = false;
            this.checkBox1.Location = new System.Drawing.Point(186, -2);
            this.checkBox1.MustFilterByIdObject = false;
            this.checkBox1.MustFilterByIdProject = false;
            this.checkBox1.MustHideExceptionIfNotInBindList = false;
            this.checkBox1.MustWaitMasterChange = false;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.NmColumn = null;
            this.checkBox1.NmControl = null;
            this.checkBox1.NmControlParent = null;
            this.checkBox1.NmControlProperty = null;
            this.checkBox1.NmForeignKeyDataTextField = null;
            this.checkBox1.NmForeignKeyDataValueField = null;
            this.checkBox1.NmForeignKeyOrderBy = null;
            this.checkBox1.NmForeignKeyTable = null;
            this.checkBox1.NmProperty = null;
            this.checkBox1.PreventChangeEnableOnRecursiveMode = false;
            this.checkBox1.Size = new System.Drawing.Size(66, 19);
            this.checkBox1.TabIndex = 2;
            this.checkBox1.Text = "Utilizar";
            this.checkBox1.Underline = false;
            this.checkBox1.ValueBindConditionalV1 = null;
            this.checkBox1.ValueBindConditionalV2 = null;
            this.checkBox1.ValueBindConditionalV3 = null;
            this.checkBox1.ValueBindConditionalV4 = null;
            this.checkBox1.ValueBindConditionalV5 = null;
            this.checkBox1.VlMaxV1 = 0;
            this.checkBox1.VlMaxV2 = 0;
            this.checkBox1.VlMaxV3 = 0;
            this.checkBox1.VlMaxV4 = 0;
            this.checkBox1.VlMaxV5 = 0;
            this.checkBox1.VlMinV1 = 0;
            this.checkBox1.VlMinV2 = 0;
            this.checkBox1.VlMinV3 = 0;
            this.checkBox1.VlMinV4 = 0;
            this.checkBox1.VlMinV5 = 0;
            this.checkBox1.Load += new System.EventHandler(this.checkBox1_Load);
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // ListBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ChangeColorOnFocus = true;
            this.Controls.Add(this.lstUserControl);
            this.Controls.Add(this.lblUserControl);
            this.Controls.Add(this.checkBox1);
            this.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Name = "ListBox";
            this.Size = new System.Drawing.Size(253, 135);
            this.Leave += new System.EventHandler(this.ListBox_Leave);
            this.Enter += new System.EventHandler(this.ListBox_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblUserControl;
        private System.Windows.Forms.ListBox lstUserControl;
        private CheckBox checkBox1;
    }
}
