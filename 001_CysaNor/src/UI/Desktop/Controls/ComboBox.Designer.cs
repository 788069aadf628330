using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Controls
{
    public partial class ComboBox : UserCustomControlBase
    {
        private System.ComponentModel.IContainer components = null;

        //Events associados aos eventos do combobox
        private static readonly Object EventKeyDown = new Object();
        private static readonly Object EventTextChanged = new Object();
        private static readonly Object EventKeyPress = new Object();
        private static readonly Object EventKeyUp = new Object();
        private static readonly Object EventSelectionChangeCommitted = new Object();
        private static readonly Object EventSelectedIndexChanged = new Object();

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
            this.cmbUserControl = new InnerComboBox();
            this.lblUserControl = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cmbUserControl
            // 
            this.cmbUserControl.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbUserControl.BackColor = System.Drawing.Color.White;
            this.cmbUserControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.cmbUserControl.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUserControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbUserControl.Location = new System.Drawing.Point(0, 14);
            this.cmbUserControl.Name = "cmbUserControl";
            this.cmbUserControl.Size = new System.Drawing.Size(249, 21);
            this.cmbUserControl.TabIndex = 0;
            this.cmbUserControl.Validating += new System.ComponentModel.CancelEventHandler(this.cmbUserControl_Validating);
            this.cmbUserControl.EnabledChanged += new System.EventHandler(this.cmbUserControl_EnabledChanged);
            this.cmbUserControl.SelectionChangeCommitted += new System.EventHandler(this.cmbUserControl_SelectionChangeCommitted);
            this.cmbUserControl.SelectedIndexChanged += new System.EventHandler(this.cmbUserControl_SelectedIndexChanged);
            this.cmbUserControl.Leave += new System.EventHandler(this.cmbUserControl_Leave);
            this.cmbUserControl.Enter += new System.EventHandler(this.cmbUserControl_Enter);
            this.cmbUserControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbUserControl_KeyPress);
            this.cmbUserControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cmbUserControl_KeyUp);
            this.cmbUserControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbUserControl_KeyDown);
            this.cmbUserControl.TextChanged += new System.EventHandler(this.cmbUserControl_TextChanged);
            // 
            // lblUserControl
            // 
            this.lblUserControl.AutoSize = true;
            this.lblUserControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblUserControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserControl.Location = new System.Drawing.Point(0, 0);
            this.lblUserControl.Name = "lblUserControl";
            this.lblUserControl.Size = new System.Drawing.Size(23, 13);
            this.lblUserControl.TabIndex = 1;
            this.lblUserControl.Text = "....";
            // 
            // ComboBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.White;
            this.ChangeColorOnFocus = true;
            this.Controls.Add(this.lblUserControl);
            this.Controls.Add(this.cmbUserControl);
            this.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ComboBox";
            this.Size = new System.Drawing.Size(249, 35);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ComboBox_Paint);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ComboBox cmbUserControl;
        private System.Windows.Forms.Label lblUserControl;
    }
}
