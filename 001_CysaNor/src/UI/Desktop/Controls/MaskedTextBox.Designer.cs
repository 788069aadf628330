namespace CysaNor.UI.Desktop.Controls
{
    partial class MaskedTextBox 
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUserControl = new System.Windows.Forms.Label();
            this.mskUserControl = new System.Windows.Forms.MaskedTextBox();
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
            // mskUserControl
            // 
            this.mskUserControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.mskUserControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mskUserControl.Location = new System.Drawing.Point(0, 14);
            this.mskUserControl.Name = "mskUserControl";
            this.mskUserControl.Size = new System.Drawing.Size(250, 21);
            this.mskUserControl.TabIndex = 1;
            this.mskUserControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mskUserControl_KeyDown);
            this.mskUserControl.ReadOnlyChanged += new System.EventHandler(this.mskUserControl_ReadOnlyChanged);
            this.mskUserControl.TypeValidationCompleted += new System.Windows.Forms.TypeValidationEventHandler(this.mskUserControl_TypeValidationCompleted);
            this.mskUserControl.Leave += new System.EventHandler(this.mskUserControl_Leave);
            this.mskUserControl.Enter += new System.EventHandler(this.mskUserControl_Enter);
            this.mskUserControl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mskUserControl_KeyPress);
            this.mskUserControl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mskUserControl_KeyUp);
            this.mskUserControl.TextChanged += new System.EventHandler(this.mskUserControl_TextChanged);
            this.mskUserControl.Click += new System.EventHandler(this.mskUserControl_Click);
            this.mskUserControl.LostFocus += new System.EventHandler(this.mskUserControl_LostFocus);
            this.mskUserControl.Validating += new System.ComponentModel.CancelEventHandler(this.mskUserControl_Validating);
            // 
            // MaskedTextBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ChangeColorOnFocus = true;
            this.Controls.Add(this.mskUserControl);
            this.Controls.Add(this.lblUserControl);
            this.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Name = "MaskedTextBox";
            this.Size = new System.Drawing.Size(250, 35);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.MaskedTextBox mskUserControl;
        private System.Windows.Forms.Label lblUserControl;

    }
}
