namespace CysaNor.UI.Desktop.Forms
{
    partial class FrmFocusControl
    {
        /// <summary>
        /// Container dos componentes
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Liberar os recursos
        /// </summary>
        /// <param name="disposing">Liberar os recursos gerenciados</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Montar os controles do form
        /// </summary>
        private void InitializeComponent()
        {
            this.lstControlList = new System.Windows.Forms.ListBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtNmControlForQuery = new CysaNor.UI.Desktop.Controls.TextBox();
            this.pnlBotton.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.grbContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(304, 2);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Size = new System.Drawing.Size(9, 280);
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(295, 21);
            this.pnlRight.Size = new System.Drawing.Size(9, 280);
            // 
            // pnlBotton
            // 
            this.pnlBotton.Controls.Add(this.btnCancel);
            this.pnlBotton.Location = new System.Drawing.Point(9, 255);
            this.pnlBotton.Size = new System.Drawing.Size(286, 46);
            this.pnlBotton.Controls.SetChildIndex(this.btnCancel, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(286, 234);
            // 
            // grbContent
            // 
            this.grbContent.Controls.Add(this.txtNmControlForQuery);
            this.grbContent.Controls.Add(this.lstControlList);
            this.grbContent.Size = new System.Drawing.Size(286, 234);
            this.grbContent.Text = "Pesquisar campo";
            // 
            // pnlTopBar
            // 
            this.pnlTopBar.Size = new System.Drawing.Size(304, 19);
            // 
            // lblCaption
            // 
            this.lblCaption.Size = new System.Drawing.Size(258, 19);
            this.lblCaption.Text = "Selecione o Campo";
            // 
            // lblMinimize
            // 
            this.lblMinimize.Location = new System.Drawing.Point(236, 0);
            // 
            // lstControlList
            // 
            this.lstControlList.DisplayMember = "NM_CONTROL";
            this.lstControlList.FormattingEnabled = true;
            this.lstControlList.Location = new System.Drawing.Point(6, 64);
            this.lstControlList.Name = "lstControlList";
            this.lstControlList.Size = new System.Drawing.Size(274, 160);
            this.lstControlList.Sorted = true;
            this.lstControlList.TabIndex = 1;
            this.lstControlList.ValueMember = "ID_CONTROL";
            this.lstControlList.SelectedIndexChanged += new System.EventHandler(this.lstControlList_SelectedIndexChanged);
            this.lstControlList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.lstControlList_KeyPress);
            // 
            // btnCancel
            // 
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
            this.btnCancel.Location = new System.Drawing.Point(101, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 30);
            this.btnCancel.TabIndex = 23;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtNmControlForQuery
            // 
            this.txtNmControlForQuery.AvailableCharacters = CysaNor.UI.Common.Util.AvailableCharacters.Everyone;
            this.txtNmControlForQuery.AvailableCharactersExpression = null;
            this.txtNmControlForQuery.BindType = CysaNor.Entity.Core.BindType.None;
            this.txtNmControlForQuery.Bold = false;
            this.txtNmControlForQuery.Caption = "Informe o nome do campo";
            this.txtNmControlForQuery.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtNmControlForQuery.DbType = System.Data.DbType.AnsiString;
            this.txtNmControlForQuery.DeCaption = null;
            this.txtNmControlForQuery.DeMessageRequired = null;
            this.txtNmControlForQuery.DeMessageV1 = null;
            this.txtNmControlForQuery.DeMessageV2 = null;
            this.txtNmControlForQuery.DeMessageV3 = null;
            this.txtNmControlForQuery.DeMessageV4 = null;
            this.txtNmControlForQuery.DeMessageV5 = null;
            this.txtNmControlForQuery.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.txtNmControlForQuery.Font = new System.Drawing.Font("Verdana", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtNmControlForQuery.FontCaption = new System.Drawing.Font("Verdana", 8.25F);
            this.txtNmControlForQuery.FontCaptionColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.txtNmControlForQuery.FontTextColor = System.Drawing.SystemColors.WindowText;
            this.txtNmControlForQuery.ID = null;
            this.txtNmControlForQuery.IdBind = 0;
            this.txtNmControlForQuery.IdBindRelatedV1 = null;
            this.txtNmControlForQuery.IdBindRelatedV2 = null;
            this.txtNmControlForQuery.IdBindRelatedV3 = null;
            this.txtNmControlForQuery.IdBindRelatedV4 = null;
            this.txtNmControlForQuery.IdBindRelatedV5 = null;
            this.txtNmControlForQuery.IdContext = null;
            this.txtNmControlForQuery.IdsValidatorsType = null;
            this.txtNmControlForQuery.IdValidatorTypeV1 = CysaNor.Entity.Core.IdValidatorType.NONE;
            this.txtNmControlForQuery.IdValidatorTypeV2 = CysaNor.Entity.Core.IdValidatorType.NONE;
            this.txtNmControlForQuery.IdValidatorTypeV3 = CysaNor.Entity.Core.IdValidatorType.NONE;
            this.txtNmControlForQuery.IdValidatorTypeV4 = CysaNor.Entity.Core.IdValidatorType.NONE;
            this.txtNmControlForQuery.IdValidatorTypeV5 = CysaNor.Entity.Core.IdValidatorType.NONE;
            this.txtNmControlForQuery.IsActive = false;
            this.txtNmControlForQuery.IsActiveV1 = false;
            this.txtNmControlForQuery.IsActiveV2 = false;
            this.txtNmControlForQuery.IsActiveV3 = false;
            this.txtNmControlForQuery.IsActiveV4 = false;
            this.txtNmControlForQuery.IsActiveV5 = false;
            this.txtNmControlForQuery.IsForeignKey = false;
            this.txtNmControlForQuery.IsReadOnly = false;
            this.txtNmControlForQuery.IsRequired = false;
            this.txtNmControlForQuery.IsRequiredFieldV1 = false;
            this.txtNmControlForQuery.IsRequiredFieldV2 = false;
            this.txtNmControlForQuery.IsRequiredFieldV3 = false;
            this.txtNmControlForQuery.IsRequiredFieldV4 = false;
            this.txtNmControlForQuery.IsRequiredFieldV5 = false;
            this.txtNmControlForQuery.Location = new System.Drawing.Point(6, 20);
            this.txtNmControlForQuery.MaxLength = 32767;
            this.txtNmControlForQuery.Multiline = false;
            this.txtNmControlForQuery.MustFilterByIdObject = false;
            this.txtNmControlForQuery.MustFilterByIdProject = false;
            this.txtNmControlForQuery.MustHideExceptionIfNotInBindList = false;
            this.txtNmControlForQuery.MustWaitMasterChange = false;
            this.txtNmControlForQuery.Name = "txtNmControlForQuery";
            this.txtNmControlForQuery.NmColumn = null;
            this.txtNmControlForQuery.NmControl = null;
            this.txtNmControlForQuery.NmControlParent = null;
            this.txtNmControlForQuery.NmControlProperty = null;
            this.txtNmControlForQuery.NmForeignKeyDataTextField = null;
            this.txtNmControlForQuery.NmForeignKeyDataValueField = null;
            this.txtNmControlForQuery.NmForeignKeyOrderBy = null;
            this.txtNmControlForQuery.NmForeignKeyTable = null;
            this.txtNmControlForQuery.NmProperty = null;
            this.txtNmControlForQuery.PreventChangeEnableOnRecursiveMode = false;
            this.txtNmControlForQuery.ReadOnly = false;
            this.txtNmControlForQuery.Size = new System.Drawing.Size(274, 38);
            this.txtNmControlForQuery.TabIndex = 0;
            this.txtNmControlForQuery.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNmControlForQuery.ToolTip = null;
            this.txtNmControlForQuery.ToolTipText = "";
            this.txtNmControlForQuery.TrimWithOutDoubleBlank = false;
            this.txtNmControlForQuery.Underline = false;
            this.txtNmControlForQuery.UseSystemPasswordChar = false;
            this.txtNmControlForQuery.ValueBindConditionalV1 = null;
            this.txtNmControlForQuery.ValueBindConditionalV2 = null;
            this.txtNmControlForQuery.ValueBindConditionalV3 = null;
            this.txtNmControlForQuery.ValueBindConditionalV4 = null;
            this.txtNmControlForQuery.ValueBindConditionalV5 = null;
            this.txtNmControlForQuery.VlMaxV1 = 0;
            this.txtNmControlForQuery.VlMaxV2 = 0;
            this.txtNmControlForQuery.VlMaxV3 = 0;
            this.txtNmControlForQuery.VlMaxV4 = 0;
            this.txtNmControlForQuery.VlMaxV5 = 0;
            this.txtNmControlForQuery.VlMinV1 = 0;
            this.txtNmControlForQuery.VlMinV2 = 0;
            this.txtNmControlForQuery.VlMinV3 = 0;
            this.txtNmControlForQuery.VlMinV4 = 0;
            this.txtNmControlForQuery.VlMinV5 = 0;
            this.txtNmControlForQuery.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNmControlForQuery_KeyUp);
            // 
            // FrmFocusControl
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(304, 301);
            this.Name = "FrmFocusControl";
            this.Text = "Selecione o Campo";
            this.pnlBotton.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.grbContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ListBox lstControlList;
        private System.Windows.Forms.Button btnCancel;
        private CysaNor.UI.Desktop.Controls.TextBox txtNmControlForQuery;
    }
}
