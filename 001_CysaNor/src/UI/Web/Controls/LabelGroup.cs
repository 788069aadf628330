using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using CysaNor.UI.Common.Util;
using CysaNor.UI.Common.Interfaces;


namespace CysaNor.UI.Web.Controls
{    
    /// <summary>
    /// Classe utilizada para criar agrupadores de controles
    /// </summary>
    [ToolboxData("<{0}:TextBox runat=\"server\"> </{0}:TextBox>")]
    public class LabelGroup : CompositeControlBase, ILabelGroup
    {
        /// <summary>
        /// Two stacked labels: lblComposite is the caption on top and lblBotton holds Text
        /// underneath. Both exist only after CreateChildControls has run.
        /// </summary>
        Label lblBotton;
        Label lblComposite;


        /// <summary>
        /// Recupera ou define se o texto no controle é exibido em negrito.
        /// </summary>
        /// <returns>
        /// Um <see cref="T:System.Boolean"/> que indica se o texto no controle é exibido em negrito. O padrão é false.
        /// </returns>
        [Bindable(true), Category("BRIVALOR"), Description("Se é negrito.")]
        public Boolean Bold
        {
            get
        {

                // Bold and Underline style only the caption label, not the text below it.
                EnsureChildControls();
                return lblComposite.Font.Bold;
            }
            set
            {
                EnsureChildControls();
                lblComposite.Font.Bold = value;
            }
        }

        /// <summary>
        /// Recupera ou define se o texto no controle é sublinhado.
        /// </summary>
        /// <returns>
        /// Um <see cref="T:System.Boolean"/> que determina se o texto no controle é sublinhado. O padrão é false.
        /// </returns>
        [Bindable(true), Category("BRIVALOR"), Description("Se é sublinhado.")]        
        public Boolean Underline
        {
            get
        {

                EnsureChildControls();
                return lblComposite.Font.Underline;
            }
            set
            {
                EnsureChildControls();
                lblComposite.Font.Underline = value;
            }
        }

        /// <summary>
        /// Recupera ou define o formato de exibição da informação no controle.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// Valores de <see cref="T:System.Web.UI.WebControls.AvailableCharacters"/> que definem o formato. O padrão é AvailableCharacters.Default.
        /// </returns>
        [Category("BRIVALOR"), Description("Tipo de conjunto de caracteres válidos.")]
        public AvailableCharacters AvailableCharacters
        {
            get;
            set;
        }

        /// <summary>
        /// Recupera ou define o formato de exibição da informação no controle.
        /// </summary>
        /// <value></value>
        /// <returns>
        /// Informe a Expressão Regular. O padrão é string.Empty.
        /// </returns>
        [Category("BRIVALOR"), Description("Expressão regular para os caracteres válidos.")]
        public String AvailableCharactersExpression
        {
            get;
            set;
        }

        /// <summary>
        /// Recupera ou define o texto que é exibido no controle.
        /// </summary>
        /// <returns>
        /// Uma <see cref="T:System.String"/> que representa o texto exibido no controle. O valor padrão é uma série vazia.
        /// </returns>
        [Bindable(true), Category("BRIVALOR"), Description("Texto do TextBox."), DefaultValue("")]
        public String Text
        {
            get
            {
                // EnsureChildControls creates the labels on first use, so Text and Caption can be
                // read or set before the control has rendered.
                EnsureChildControls();
                return lblBotton.Text;
            }
            set
            {
                EnsureChildControls();
                lblBotton.Text = value;
            }
        }

        /// <summary>
        /// Recupera ou define o texto que é exibido no controle.
        /// </summary>
        /// <returns>
        /// Uma <see cref="T:System.String"/> que representa o texto exibido no controle. O valor padrão é uma série vazia.
        /// </returns>
        [Bindable(true), Category("BRIVALOR"), Description("Caption do label."), DefaultValue("...")]
        public String Caption
        {
            get
            {
                EnsureChildControls();
                return lblComposite.Text;
            }
            set
            {
                EnsureChildControls();
                lblComposite.Text = value;
            }
        }
        

        /// <summary>
        /// Recupera ou define a largura do controle web.
        /// </summary>
        /// <returns>
        /// Uma <see cref="T:System.Web.UI.WebControls.Unit"/> que representa a largura em pixels do controle Web. O padrão é 0, o que indica que não é definido.
        /// </returns>
        /// <exception cref="T:System.ArgumentException">Especificado um valor negativo. </exception>
        [Bindable(true), Category("BRIVALOR"), Description("Largura do textbox."), DefaultValue("...")]
        public override Unit Width
        {
            get
            {
                EnsureChildControls();
                return lblBotton.Width;
            }
            set
            {
                // Width is stored on the bottom label, not in this control's own style, so the
                // outer table gets no width from it.
                EnsureChildControls();
                lblBotton.Width = value;
            }
        }

        /// <summary>
        /// Cria todos os filhos na coleção filha da classe <see cref="T:System.Web.UI.CompositeControl"/> que corresponde à parte visual do controle.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Clearing first keeps a repeated call from adding a second pair of labels.
            this.Controls.Clear();

            lblComposite      = new Label();
            // Matches the DefaultValue declared on Caption.
            lblComposite.Text = "...";

            lblBotton = new Label();
            lblBotton.ID = "textBox";
            
            // Adding both labels puts them in the control tree. Where they appear on the page is
            // decided by Render, not by this order.
            this.Controls.Add(lblComposite);
            this.Controls.Add(lblBotton);
        }

        /// <summary>
        /// Aprecia o conteúdo do objeto <see cref="T:System.Web.UI.WebControls.CompositeControl"/> a um determinado <see cref="T:System.Web.UI.HtmlTextWriter"/> usando um determinado objeto <see cref="T:System.Web.UI.HtmlTextWriter"/>.
        /// </summary>
        /// <param name="writer">O objeto <see cref="T:System.Web.UI.HtmlTextWriter"/> para gravar o conteúdo.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // Writes this control's own attributes onto the table. Attributes added to the writer
            // apply to the next RenderBeginTag, so this and the cellpadding must come before the
            // table tag opens.
            AddAttributesToRender(writer);

            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "1");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            // The writer clears queued attributes after each begin tag. That is why the left
            // alignment is added again before the second row.
            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "left");
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Rendering each child here, instead of calling base.Render, is what puts each label
            // in its own row.
            lblComposite.RenderControl(writer);
            writer.RenderEndTag(); // fecha os labels.
            writer.RenderEndTag();

            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "left");
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            lblBotton.RenderControl(writer);
            writer.RenderEndTag(); // fecha os labels.
            writer.RenderEndTag();
            // Closes the table. Begin and end tags must stay balanced: the table, then a tr and a
            // td for each row.
            writer.RenderEndTag(); // fecha a tabela            
        }

        /// <summary>
        /// Key for this event in the Events list, shared by all instances.
        /// </summary>
        private static readonly object EventTextChanged = new object();

        [Category("BrivalorCRM")]
        public event EventHandler TextChanged
        {
            add
            {
                Events.AddHandler(EventTextChanged, value);
            }
            remove
            {
                Events.RemoveHandler(EventTextChanged, value);
            }
        }

        /// <summary>
        /// Handlers are read from Events at the moment of the call. With none attached, nothing
        /// happens.
        /// </summary>
        protected virtual void OnTextChanged(EventArgs e)
        {
            EventHandler eh = (EventHandler)Events[EventTextChanged];
            if (eh != null)
            {
                eh(this, e);
            }
        }

        private void txtComposite_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
