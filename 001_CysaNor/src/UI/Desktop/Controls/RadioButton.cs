/*
 * Wraps a standard WinForms radio button in a custom user control, forwarding its text, checked
 * state and bold and underline flags. When the inner button changes state, this control raises its
 * own CheckedChanged event. When the inner button gets focus it can be tinted with the inherited
 * focus colour, and it gets the wrapper's background back when focus leaves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CysaNor.UI.Common.Interfaces;

namespace CysaNor.UI.Desktop.Controls
{
    /// <summary>
    /// Define o RadioButton padronizado.
    /// </summary>
    public class RadioButton : UserCustomControlBase, IRadioButton
    {
        /// <summary>
        /// Key into the inherited Events list under which CheckedChanged handlers are stored.
        /// </summary>
        private static readonly object EventCheckedChanged = new object();

        private IContainer components;
        private System.Windows.Forms.RadioButton rdbUserControl;

        public RadioButton()
        {
            InitializeComponent();
        }

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The inner button auto-sizes at offset (1,1), and the wrapper uses GrowOnly, so it can
        /// grow to fit longer text but never shrinks below 43 by 17. Each wrapper is the parent of
        /// its own inner button, so WinForms' automatic clearing of other radio buttons in the same
        /// parent does not reach buttons in other wrappers.
        /// </summary>
        private void InitializeComponent()
        {
            rdbUserControl = new System.Windows.Forms.RadioButton();
            SuspendLayout();
            rdbUserControl.AutoSize = true;
            rdbUserControl.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            rdbUserControl.Location = new Point(1, 1);
            rdbUserControl.Name = "rdbUserControl";
            rdbUserControl.Size = new Size(37, 17);
            rdbUserControl.TabIndex = 0;
            rdbUserControl.TabStop = true;
            rdbUserControl.Text = "...";
            rdbUserControl.UseVisualStyleBackColor = true;
            rdbUserControl.Leave += new EventHandler(rdbUserControl_Leave);
            rdbUserControl.Enter += new EventHandler(rdbUserControl_Enter);
            rdbUserControl.CheckedChanged += new EventHandler(rdbUserControl_CheckedChanged);
            AutoScaleMode = AutoScaleMode.None;
            AutoSizeMode = AutoSizeMode.GrowOnly;
            ChangeColorOnFocus = true;
            Controls.Add(rdbUserControl);
            FocusColor = Color.FromArgb(255, 255, 128);
            Name = "RadioButton";
            Size = new Size(43, 17);
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        #region Events
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando a seleção é alterada.")]
        public event EventHandler CheckedChanged
        {
            add
            {
                Events.AddHandler(EventCheckedChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventCheckedChanged, value);
            }
        }

        /// <summary>
        /// Raises the CheckedChanged event.
        /// </summary>
        protected virtual void OnCheckedChanged(EventArgs e)
        {
            // Fetches the delegate stored under EventCheckedChanged; it is null when no handler is
            // attached.
            var handler = (EventHandler)Events[EventCheckedChanged];

            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region Controls Event Hadler
        /// <summary>
        /// The inner event fires both when the button becomes checked and when it is cleared, so
        /// subscribers must read Checked to tell which.
        /// </summary>
        private void rdbUserControl_CheckedChanged(object sender, EventArgs e)
        {
            OnCheckedChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Only tints when ChangeColorOnFocus is on; that is set true in InitializeComponent, and
        /// FocusColor starts as a pale yellow.
        /// </summary>
        private void rdbUserControl_Enter(object sender, EventArgs e)
        {
            if (ChangeColorOnFocus)
            {
                rdbUserControl.BackColor = FocusColor;
            }
        }

        /// <summary>
        /// Restores the wrapper's current BackColor rather than any earlier colour of the inner
        /// button.
        /// </summary>
        private void rdbUserControl_Leave(object sender, EventArgs e)
        {
            if (ChangeColorOnFocus)
            {
                rdbUserControl.BackColor = BackColor;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Se é negrito.
        /// </summary>
        [Description("Se é negrito.")]
        [Category("BRIVALOR")]
        public bool Bold
        {
            get
            {
                return rdbUserControl.Font.Bold;
            }
            set
            {
                // Rebuilds the style from the bold and underline flags only, keeping the current
                // underline flag. Other style bits in the font are not carried over.
                FontStyle style;
                if (value)
                {
                    if (rdbUserControl.Font.Underline)
                        style = FontStyle.Bold | FontStyle.Underline;
                    else
                        style = FontStyle.Bold;
                }
                else
                {
                    if (rdbUserControl.Font.Underline)
                        style = FontStyle.Underline;
                    else
                        style = FontStyle.Regular;
                }
                rdbUserControl.Font = new Font(rdbUserControl.Font, style);
            }
        }

        /// <summary>
        /// Se é sublinhado.
        /// </summary>
        [Description("Se é sublinhado.")]
        [Category("BRIVALOR")]
        public bool Underline
        {
            get
            {
                return rdbUserControl.Font.Underline;
            }
            set
            {
                FontStyle style;
                if (value)
                {
                    if (rdbUserControl.Font.Bold)
                        style = FontStyle.Bold | FontStyle.Underline;
                    else
                        style = FontStyle.Underline;
                }
                else
                {
                    if (rdbUserControl.Font.Bold)
                        style = FontStyle.Bold;
                    else
                        style = FontStyle.Regular;
                }
                rdbUserControl.Font = new Font(rdbUserControl.Font, style);
            }
        }

        /// <summary>
        /// Se está selecionado.
        /// </summary>
        [Description("Se está selecionado.")]
        [Category("BRIVALOR")]
        public bool Checked
        {
            get
            {
                return rdbUserControl.Checked;
            }
            // Setting the value the button already has raises no CheckedChanged, because the inner
            // radio button only signals actual changes.
            set
            {
                rdbUserControl.Checked = value;
            }
        }

        /// <summary>
        /// Texto do RadioButton.
        /// </summary>
        [Description("Texto do RadioButton.")]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [Browsable(true)]
        public override string Text
        {
            get
            {
                return rdbUserControl.Text;
            }
            // The value is stored and drawn on the inner radio button; the wrapper's own Text is
            // not used.
            set
            {
                rdbUserControl.Text = value;
            }
        }
        #endregion
    }
}
