using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Controls
{
    /// <summary>
    /// Date field: a caption label docked above a Windows Forms date picker.
    /// </summary>
    public class DateTimePicker : UserCustomControlBase
    {
        private IContainer components;
        private System.Windows.Forms.Label lblUserControl;
        private System.Windows.Forms.DateTimePicker dtpUserControl;

        #region Constructors
        public DateTimePicker()
        {
            InitializeComponent();
        }
        #endregion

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
            lblUserControl = new System.Windows.Forms.Label();
            dtpUserControl = new System.Windows.Forms.DateTimePicker();
            SuspendLayout();
            lblUserControl.AutoSize = true;
            lblUserControl.Dock = DockStyle.Top;
            lblUserControl.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblUserControl.Name = "lblUserControl";
            lblUserControl.TabIndex = 1;
            lblUserControl.Text = "...";
            dtpUserControl.Dock = DockStyle.Bottom;
            dtpUserControl.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dtpUserControl.Format = DateTimePickerFormat.Short;
            dtpUserControl.Name = "dtpUserControl";
            dtpUserControl.TabIndex = 0;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(dtpUserControl);
            Controls.Add(lblUserControl);
            Name = "DateTimePicker";
            Size = new Size(249, 35);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region Properties
        [Localizable(true)]
        [Description("Caption do label.")]
        public string Caption
        {
            get { return lblUserControl.Text; }
            set { lblUserControl.Text = value; }
        }

        [Description("Cor da fonte do caption do componente.")]
        public Color FontCaptionColor
        {
            get { return lblUserControl.ForeColor; }
            set { lblUserControl.ForeColor = value; }
        }

        [Description("Data selecionada.")]
        public DateTime Value
        {
            get { return dtpUserControl.Value; }
            set { dtpUserControl.Value = value; }
        }
        #endregion
    }
}
