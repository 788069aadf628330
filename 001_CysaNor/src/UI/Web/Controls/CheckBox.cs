/*
 * Wraps a standard ASP.NET CheckBox in a composite server control that renders it inside a
 * one-cell table. It exposes the inner checkbox's bold, underline, text, checked and postback
 * settings. Every property calls EnsureChildControls first, so the inner checkbox exists whenever
 * a property is read or set, even before the page would otherwise build the children. The inner
 * checkbox's CheckedChanged is raised again as this control's own CheckedChanged.
 */
#region Imports

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using CysaNor.UI.Common.Interfaces;

#endregion Imports

namespace CysaNor.UI.Web.Controls
{
    /// <summary>
    /// Summary description for CheckBox.
    /// </summary>
    [ToolboxData("<{0}:CheckBox runat=\"server\"> </{0}:CheckBox>")]
    public class CheckBox : CompositeControlBase, ICheckBox
    {
        /// <summary>
        /// Key of the CheckedChanged event.
        /// </summary>
        private static readonly object EventCheckedChanged = new object();

        /// <summary>
        /// CheckBox.
        /// </summary>
        System.Web.UI.WebControls.CheckBox chkComposite;

        /// <summary>
        /// Se é negrito
        /// </summary>
        [Bindable(true)]
        [Category("BRIVALOR")]
        [Description("Se é negrito.")]
        public bool Bold
        {
            get
            {
                // The properties keep no state of their own; every value is read from and written
                // to the inner checkbox.
                EnsureChildControls();
                return chkComposite.Font.Bold;
            }
            set
            {
                EnsureChildControls();
                chkComposite.Font.Bold = value;
            }
        }
        /// <summary>
        /// Se é sublinhado
        /// </summary>
        [Category("BRIVALOR")]
        [Description("Se é sublinhado.")]
        [Bindable(true)]
        public bool Underline
        {
            get
            {
                EnsureChildControls();
                return chkComposite.Font.Underline;
            }
            set
            {
                EnsureChildControls();
                chkComposite.Font.Underline = value;
            }
        }
        /// <summary>
        /// Se o CheckBox é AutoPostBack
        /// </summary>
        [Bindable(true)]
        [Category("BRIVALOR")]
        [Description("Se o CheckBox é AutoPostBack.")]
        public bool AutoPostBack
        {
            get
            {
                EnsureChildControls();
                return chkComposite.AutoPostBack;
            }
            set
            {
                EnsureChildControls();
                chkComposite.AutoPostBack = value;
            }
        }
        /// <summary>
        /// Se o CheckBox está selecionado
        /// </summary>
        [Bindable(true)]
        [Category("BRIVALOR")]
        [Description("Se o CheckBox está selecionado.")]
        public bool Checked
        {
            get
            {
                EnsureChildControls();
                return chkComposite.Checked;
            }
            set
            {
                EnsureChildControls();
                chkComposite.Checked = value;
            }
        }
        /// <summary>
        /// Texto do CheckBox
        /// </summary>
        [Bindable(true)]
        [Category("BRIVALOR")]
        [Description("Texto do CheckBox.")]
        public string Text
        {
            get
            {
                EnsureChildControls();
                return chkComposite.Text;
            }
            set
            {
                EnsureChildControls();
                chkComposite.Text = value;
            }
        }

        protected override void CreateChildControls()
        {
            // Clearing first means a repeated call replaces the inner checkbox instead of adding a
            // second one.
            Controls.Clear();

            chkComposite = new System.Web.UI.WebControls.CheckBox();
            // A fixed ID keeps the child's generated name the same on every request, so its posted
            // value maps back to it.
            chkComposite.ID = "checkBox";
            chkComposite.CheckedChanged += new EventHandler(chkComposite_CheckedChanged);

            Controls.Add(chkComposite);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // AddAttributesToRender adds this control's own attributes, such as ID and style, to
            // the next begin tag, which is the table.
            AddAttributesToRender(writer);

            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "1", false);

            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);

            // The checkbox sits inside the nested tags, giving table, tr, td, checkbox. The three
            // RenderEndTag calls then close td, tr and table in that order.
            chkComposite.RenderControl(writer);

            writer.RenderEndTag();
            writer.RenderEndTag();

            writer.RenderEndTag();
        }

        /// <summary>
        /// CheckedChanged Event
        /// </summary>
        [Category("BrivalorCRM")]
        public event EventHandler CheckedChanged
        {
            add
            {
                // Handlers are kept in the control's Events list under the static key, rather than
                // in a delegate field on each instance.
                this.Events.AddHandler(EventCheckedChanged, value);
            }

            remove
            {
                this.Events.RemoveHandler(EventCheckedChanged, value);
            }
        }

        /// <summary>
        /// Raise the CheckedChanged
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnCheckedChanged(EventArgs e)
        {
            // The lookup yields null when no handler was added, so raising the event with no
            // subscribers does nothing.
            EventHandler chkCheckedChangedEvent = (EventHandler)this.Events[EventCheckedChanged];
            if (chkCheckedChangedEvent != null)
            {
                chkCheckedChangedEvent(this, e);
            }
        }

        private void chkComposite_CheckedChanged(object sender, EventArgs e)
        {
            // Passes EventArgs.Empty instead of forwarding e, and OnCheckedChanged makes this
            // control, not the inner checkbox, the sender subscribers see.
            OnCheckedChanged(EventArgs.Empty);
        }
    }
}
