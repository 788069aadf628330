/*
 * Wraps one WinForms check box, docked to fill, inside a user control so callers reach its text,
 * checked state and font style through the outer control. Property getters and setters forward
 * straight to the inner box. Its CheckedChanged is raised again from the outer control through the
 * Events handler list. Entering and leaving the control swap the inner box's back color when
 * ChangeColorOnFocus is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CysaNor.UI.Common.Interfaces;

namespace CysaNor.UI.Desktop.Controls
{
    public partial class CheckBox : UserCustomControlBase, ICheckBox
    {
        public CheckBox()
        {
            InitializeComponent();
        }

        #region ICheckBox Members

        [Description("Se é negrito.")]
        [Category("BRIVALOR")]
        public bool Bold
        {
            get { return chkUserControl.Font.Bold; }
            set
            {
                FontStyle font;

                // The new style keeps the current underline state, so setting Bold true on an
                // underlined font gives Bold | Underline; any italic or strikeout on the current
                // font is not carried over.
                if (value)
                {
                    if (chkUserControl.Font.Underline)
                        font = FontStyle.Bold | FontStyle.Underline;
                    else
                        font = FontStyle.Bold;
                }
                else
                {
                    if (chkUserControl.Font.Underline)
                        font = FontStyle.Underline;
                    else
                        font = FontStyle.Regular;
                }

                // A Font's style cannot be changed in place, so a new Font is built from the
                // current one with the computed style.
                chkUserControl.Font = new Font(chkUserControl.Font, font);
            }
        }

        [Description("Se é sublinhado.")]
        [Category("BRIVALOR")]
        public bool Underline
        {
            get { return chkUserControl.Font.Underline; }
            set
            {
                FontStyle font;

                // The same scheme as Bold, with the roles swapped: the current bold state is kept.
                if (value)
                {
                    if (chkUserControl.Font.Bold)
                        font = FontStyle.Bold | FontStyle.Underline;
                    else
                        font = FontStyle.Underline;
                }
                else
                {
                    if (chkUserControl.Font.Bold)
                        font = FontStyle.Bold;
                    else
                        font = FontStyle.Regular;
                }

                chkUserControl.Font = new Font(chkUserControl.Font, font);
            }
        }

        [Category("BRIVALOR")]
        [Description("Se está selecionado.")]
        public bool Checked
        {
            get { return chkUserControl.Checked; }
            set { chkUserControl.Checked = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [Browsable(true)]
        [Description("Texto do CheckBox.")]
        [Localizable(true)]
        public override string Text
        {
            get { return chkUserControl.Text; }
            set { chkUserControl.Text = value; }
        }

        /// <summary>
        /// This key object stores and finds CheckedChanged handlers in the control's Events list.
        /// </summary>
        private static readonly object EventCheckedChanged = new object();
        [Description("Evento disparado quando a seleção é alterada.")]
        [Category("BrivalorCRM")]
        public event EventHandler CheckedChanged
        {
            add { Events.AddHandler(EventCheckedChanged, value); }
            remove { Events.RemoveHandler(EventCheckedChanged, value); }
        }

        protected virtual void OnCheckedChanged(EventArgs e)
        {
            // The handler is looked up at raise time; it is null when nobody has subscribed.
            EventHandler handler = (EventHandler)(Events[EventCheckedChanged]);
            if (handler != null) handler(this, e);
        }

        private void chkUserControl_CheckedChanged(object sender, EventArgs e)
        {
            // Subscribers see the outer control as sender, not the inner box, and always get
            // EventArgs.Empty.
            OnCheckedChanged(EventArgs.Empty);
        }


        private void CheckBox_Enter(object sender, EventArgs e)
        {
            if (ChangeColorOnFocus)
                chkUserControl.BackColor = FocusColor;
        }

        private void CheckBox_Leave(object sender, EventArgs e)
        {
            // The color goes back to the outer control's BackColor, not to whatever the inner box
            // had before it got focus.
            if (ChangeColorOnFocus)
                chkUserControl.BackColor = BackColor;
        }

        #endregion
    }
}
