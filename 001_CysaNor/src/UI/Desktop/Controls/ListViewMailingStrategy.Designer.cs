namespace CysaNor.UI.Desktop.Controls
{
    partial class ListViewMailingStrategy
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlTop = new System.Windows.Forms.Panel();
            this.lblQtTotalRecords = new System.Windows.Forms.Label();
            this.chkCheck = new System.Windows.Forms.CheckBox();
            this.lblUserControl = new System.Windows.Forms.Label();
            this.lvwUserControl = new System.Windows.Forms.ListView();
            this.pnlTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Controls.Add(this.lblQtTotalRecords);
            this.pnlTop.Controls.Add(this.chkCheck);
            this.pnlTop.Controls.Add(this.lblUserControl);
            this.pnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Size = new System.Drawing.Size(487, 18);
            this.pnlTop.TabIndex = 2;
            // 
            // lblQtTotalRecords
            // 
            this.lblQtTotalRecords.AutoSize = true;
            this.lblQtTotalRecords.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblQtTotalRecords.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblQtTotalRecords.Location = new System.Drawing.Point(19, 0);
            this.lblQtTotalRecords.Name = "lblQtTotalRecords";
            this.lblQtTotalRecords.Size = new System.Drawing.Size(19, 13);
            this.lblQtTotalRecords.TabIndex = 3;
            this.lblQtTotalRecords.Text = "...";
            // 
            // chkCheck
            // 
            this.chkCheck.AutoSize = true;
            this.chkCheck.Checked = true;
            this.chkCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCheck.Dock = System.Windows.Forms.DockStyle.Right;
            this.chkCheck.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkCheck.Location = new System.Drawing.Point(401, 0);
            this.chkCheck.Name = "chkCheck";
            this.chkCheck.Size = new System.Drawing.Size(86, 18);
            this.chkCheck.TabIndex = 2;
            this.chkCheck.Text = "Selecionar";
            this.chkCheck.UseVisualStyleBackColor = true;
            this.chkCheck.CheckedChanged += new System.EventHandler(this.chkCheck_CheckedChanged);
            // 
            // lblUserControl
            // 
            this.lblUserControl.AutoSize = true;
            this.lblUserControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.lblUserControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserControl.Location = new System.Drawing.Point(0, 0);
            this.lblUserControl.Name = "lblUserControl";
            this.lblUserControl.Size = new System.Drawing.Size(19, 13);
            this.lblUserControl.TabIndex = 1;
            this.lblUserControl.Text = "...";
            // 
            // lvwUserControl
            // 
            this.lvwUserControl.CheckBoxes = true;
            this.lvwUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwUserControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvwUserControl.FullRowSelect = true;
            this.lvwUserControl.Location = new System.Drawing.Point(0, 18);
            this.lvwUserControl.Name = "lvwUserControl";
            this.lvwUserControl.Size = new System.Drawing.Size(487, 187);
            this.lvwUserControl.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwUserControl.TabIndex = 3;
            this.lvwUserControl.UseCompatibleStateImageBehavior = false;
            this.lvwUserControl.View = System.Windows.Forms.View.Details;
            this.lvwUserControl.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvwUserControl_ColumnClick);
            this.lvwUserControl.SelectedIndexChanged += new System.EventHandler(this.lstUserControl_SelectedIndexChanged);
            // 
            // ListViewMailingStrategy
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.Transparent;
            this.ChangeColorOnFocus = true;
            this.Controls.Add(this.lvwUserControl);
            this.Controls.Add(this.pnlTop);
            this.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Name = "ListViewMailingStrategy";
            this.Size = new System.Drawing.Size(487, 205);
            this.Leave += new System.EventHandler(this.ListBox_Leave);
            this.Enter += new System.EventHandler(this.ListBox_Enter);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlTop;
        private System.Windows.Forms.Label lblUserControl;
        private System.Windows.Forms.Label lblQtTotalRecords;
        private System.Windows.Forms.CheckBox chkCheck;
        private System.Windows.Forms.ListView lvwUserControl;
    }
}
