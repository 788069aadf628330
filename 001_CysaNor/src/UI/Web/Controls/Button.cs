/*
 * A web button that renders an ordinary inner Button inside a one-cell table. Text reads and
 * writes the inner button and calls EnsureChildControls first, so the inner button exists before
 * it is touched. A click on the inner button raises the outer control's OnClick, so handlers
 * attached to the outer control still run.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using CysaNor.Util;
using System.ComponentModel;

namespace CysaNor.UI.Web.Controls
{
        [ToolboxData("<{0}:Button runat=\"server\"> </{0}:Button>")]
        public class Button : System.Web.UI.WebControls.Button, INamingContainer
        {
            private System.Web.UI.WebControls.Button btnComposite;

            /// <summary>
            /// Texto do Button.
            /// </summary>
            [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
            [Description("Texto do Button.")]
            [Browsable(true), Bindable(true), Category("BRIVALOR")]
            public string Text
            {
                get
                {
                    EnsureChildControls();
                    return btnComposite.Text;
                }
                set
                {
                    EnsureChildControls();
                    btnComposite.Text = value;
                }
            }

            /// <summary>
            /// Clearing first means a second call replaces the inner button instead of adding
            /// another one. The ID "button" is scoped by INamingContainer, so its client id carries
            /// the outer control's id as a prefix.
            /// </summary>
            protected override void CreateChildControls()
            {
                Controls.Clear();

                btnComposite = new System.Web.UI.WebControls.Button();
                btnComposite.ID = "button";
                // Forwards the inner click through the outer OnClick, which raises the outer
                // control's Click event.
                btnComposite.Click += (sender, e) => OnClick(e);
                Controls.Add(btnComposite);
            }

            protected override void Render(HtmlTextWriter writer)
            {
                // The wrapping table takes the outer control's id and style; the submit attributes
                // belong to the inner button, which renders in its single cell.
                writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
                ControlStyle.AddAttributesToRender(writer, this);
                writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "1");
                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                writer.RenderBeginTag(HtmlTextWriterTag.Td);
                btnComposite.RenderControl(writer);
                writer.RenderEndTag();
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
        }    
}
