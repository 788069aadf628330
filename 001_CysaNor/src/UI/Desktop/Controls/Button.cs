using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Controls
{
    /// <summary>
    /// Standard button: a Windows Forms button filling the control. A click on it is raised as
    /// this control's Click, with this control as sender.
    /// </summary>
    public class Button : UserCustomControlBase
    {
        private IContainer components;
        private System.Windows.Forms.Button btnUserControl;

        #region Constructors
        public Button()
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
            btnUserControl = new System.Windows.Forms.Button();
            SuspendLayout();
            btnUserControl.Cursor = Cursors.Hand;
            btnUserControl.Dock = DockStyle.Fill;
            btnUserControl.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnUserControl.ForeColor = Color.FromArgb(64, 64, 64);
            btnUserControl.Location = new Point(0, 0);
            btnUserControl.Name = "btnUserControl";
            btnUserControl.Size = new Size(85, 30);
            btnUserControl.TabIndex = 0;
            btnUserControl.Text = "...";
            btnUserControl.UseVisualStyleBackColor = true;
            btnUserControl.Click += new EventHandler(btnUserControl_Click);
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(btnUserControl);
            Name = "Button";
            Size = new Size(85, 30);
            ResumeLayout(false);
        }
        #endregion

        #region Properties
        [Description("Texto do Button.")]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public override string Text
        {
            get { return btnUserControl.Text; }
            set { btnUserControl.Text = value; }
        }

        [Description("Se é negrito.")]
        public bool Bold
        {
            get { return btnUserControl.Font.Bold; }
            // Keeps family, size and the Underline flag; only Bold is switched.
            set
            {
                FontStyle style = btnUserControl.Font.Underline ? FontStyle.Underline : FontStyle.Regular;
                if (value)
                    style |= FontStyle.Bold;
                btnUserControl.Font = new Font(btnUserControl.Font, style);
            }
        }

        [Description("Espessura da borda do botão.")]
        public int BorderSize
        {
            // Drawn only when FlatStyle is Flat.
            get { return btnUserControl.FlatAppearance.BorderSize; }
            set { btnUserControl.FlatAppearance.BorderSize = value; }
        }

        [Description("Fonte do botão para setar via código.")]
        public Font ButtonFont
        {
            get { return btnUserControl.Font; }
            set { btnUserControl.Font = value; }
        }

        [Description("Estilo do flat.")]
        public FlatStyle FlatStyle
        {
            get { return btnUserControl.FlatStyle; }
            set { btnUserControl.FlatStyle = value; }
        }
        #endregion

        #region Controls Event Handlers
        private void btnUserControl_Click(object sender, EventArgs e)
        {
            OnClick(EventArgs.Empty);
        }
        #endregion
    }
}
