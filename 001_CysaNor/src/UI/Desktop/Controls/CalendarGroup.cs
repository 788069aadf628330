using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Controls
{
    /// <summary>
    /// Date range: two date pickers, start and finish, each under its own caption. Text is
    /// "start;finish", the value a CalendarGroup bind carries (SQLCommandBuilder splits it on ';').
    /// </summary>
    public class CalendarGroup : UserCustomControlBase
    {
        private IContainer components;
        private System.Windows.Forms.Label lblDtStart;
        private System.Windows.Forms.Label lblDtFinish;
        private System.Windows.Forms.DateTimePicker dtpDtStart;
        private System.Windows.Forms.DateTimePicker dtpDtFinish;

        #region Constructors
        /// <summary>
        /// The range starts as today, from 00:00:00 to 23:59:59.
        /// </summary>
        public CalendarGroup()
        {
            InitializeComponent();

            dtpDtStart.Value = DateTime.Today;
            dtpDtFinish.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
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
            lblDtStart = new System.Windows.Forms.Label();
            lblDtFinish = new System.Windows.Forms.Label();
            dtpDtStart = new System.Windows.Forms.DateTimePicker();
            dtpDtFinish = new System.Windows.Forms.DateTimePicker();
            SuspendLayout();
            lblDtStart.AutoSize = true;
            lblDtStart.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDtStart.Location = new Point(0, 0);
            lblDtStart.Name = "lblDtStart";
            lblDtStart.Text = "...";
            dtpDtStart.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dtpDtStart.Format = DateTimePickerFormat.Short;
            dtpDtStart.Location = new Point(0, 14);
            dtpDtStart.Name = "dtpDtStart";
            dtpDtStart.Size = new Size(120, 21);
            dtpDtStart.TabIndex = 0;
            lblDtFinish.AutoSize = true;
            lblDtFinish.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblDtFinish.Location = new Point(129, 0);
            lblDtFinish.Name = "lblDtFinish";
            lblDtFinish.Text = "";
            dtpDtFinish.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            dtpDtFinish.Format = DateTimePickerFormat.Short;
            dtpDtFinish.Location = new Point(129, 14);
            dtpDtFinish.Name = "dtpDtFinish";
            dtpDtFinish.Size = new Size(120, 21);
            dtpDtFinish.TabIndex = 1;
            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            Controls.Add(lblDtStart);
            Controls.Add(dtpDtStart);
            Controls.Add(lblDtFinish);
            Controls.Add(dtpDtFinish);
            Name = "CalendarGroup";
            Size = new Size(249, 35);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region Properties
        /// <summary>
        /// "Start;Finish" captions both pickers; a single value captions the start picker only.
        /// </summary>
        [Localizable(true)]
        [Description("Caption do label.")]
        public string Caption
        {
            get { return lblDtStart.Text; }
            set
            {
                string[] values = (value ?? "").Split(';');
                lblDtStart.Text = values[0];
                lblDtFinish.Text = values.Length > 1 ? values[1] : "";
            }
        }

        /// <summary>
        /// "start;finish" in the current culture's date and time format. Setting it reads the same
        /// form back; a part that is not a date leaves its picker unchanged.
        /// </summary>
        [Description("Datas selecionadas, no formato \"inicio;fim\".")]
        [Browsable(true)]
        public override string Text
        {
            get { return dtpDtStart.Value.ToString() + ";" + dtpDtFinish.Value.ToString(); }
            set
            {
                string[] values = (value ?? "").Split(';');
                DateTime date;
                if (DateTime.TryParse(values[0], out date))
                    dtpDtStart.Value = date;
                if (values.Length > 1 && DateTime.TryParse(values[1], out date))
                    dtpDtFinish.Value = date;
            }
        }
        #endregion
    }
}
