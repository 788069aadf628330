using System;
using CysaNor.UI.Common.Interfaces;
using System.Web.UI;
using CysaNor.UI.Common.Util;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Security.Cryptography;
using CysaNor.Entity.Core;
using System.Web;

namespace CysaNor.UI.Web.Controls
{
    [ToolboxData("<{0}:TextBox runat=\"server\"> </{0}:TextBox>")] 
    public class TextBox : CompositeControlBase, ITextBox
    {

        // key of the event
        static readonly object EventTextChanged = new object();


      
        private System.Web.UI.WebControls.TextBox txtComposite;
        private System.Web.UI.WebControls.Label lblComposite;

        /// <summary>
        /// Caption given to the check box only in UseFilter mode, at PreRender; CheckAll uses a
        /// fixed caption instead.
        /// </summary>
        public string captionExtraCheckbox = "Usar";      
        private CheckType checkType;
        private System.Web.UI.WebControls.CheckBox chkExtraCheckbox;
        /// <summary>
        /// Evaluated once for each instance, at construction, from the application's base
        /// directory; when either folder name appears, the extended layout changes how width, the
        /// label's CSS class and rendering work.
        /// </summary>
        public bool isInExtendedMode = AppDomain.CurrentDomain.BaseDirectory.Contains("PortalEx") || AppDomain.CurrentDomain.BaseDirectory.Contains("TesteMasterPage");

        /// <summary>
        /// Width used only by the extended layout; the 0 converts to a zero-pixel Unit.
        /// </summary>
        Unit width = 0;

        #region Propriedades

        [Description("Se é negrito.")]
        [Category("BRIVALOR")]
        [Bindable(true)]
        public bool Bold
        {
            get
            {
                // EnsureChildControls builds the children on first access, so values set before
                // CreateChildControls would otherwise run still reach a real label.
                EnsureChildControls();
                return this.lblComposite.Font.Bold;
            }
            set
            {
                EnsureChildControls();
                this.lblComposite.Font.Bold = value;
            }
        }

        [Description("Se é sublinhado.")]
        [Category("BRIVALOR")]
        [Bindable(true)]
        public bool Underline
        {
            get
            {
                EnsureChildControls();
                return this.lblComposite.Font.Underline;
            }
            set
            {
                EnsureChildControls();
                this.lblComposite.Font.Underline = value;
            }
        }

        [Description("Se é ReadOnly.")]
        [Category("BRIVALOR")]
        [Bindable(true)]
        public bool ReadOnly
        {
            get
            {
                EnsureChildControls();
                return txtComposite.ReadOnly;
            }
            set
            {
                EnsureChildControls();
                this.txtComposite.ReadOnly = value;

            }
        }

        [Description("Tipo de conjunto de caracteres válidos.")]
        [Category("BRIVALOR")]
        public AvailableCharacters AvailableCharacters
        {
            get;
            set;
        }

        [Description("Expressão regular para os caracteres válidos.")]
        [Category("BRIVALOR")]
        public string AvailableCharactersExpression
        {
            get;
            set;
        }

        [Description("Se o textBox é AutoPostBack.")]
        [Category("BRIVALOR")]
        [Bindable(true)]
        public bool AutoPostBack
        {
            get
            {
                EnsureChildControls();
                return this.txtComposite.AutoPostBack;
            }
            set
            {
                EnsureChildControls();
                this.txtComposite.AutoPostBack = value;
            }
        }

        [Description("Texto do TextBox.")]
        [Category("BRIVALOR")]
        
        [Bindable(true)]
        [DefaultValue("")]
        public string Text
        {
            get
            {
                EnsureChildControls();

                // With CheckType.UseFilter and the box unticked, reads return "-1" whatever the
                // input holds; writes always go to the input.
                if (checkType == CheckType.UseFilter && !chkExtraCheckbox.Checked)
                {
                    return "-1";

                }
                else
                {
                    return this.txtComposite.Text;
                }

            }
            set
            {
                EnsureChildControls();
                this.txtComposite.Text = value;
            }
        }

        [Description("Selected Values para TextBox.")]
        [Category("BRIVALOR")]
        [DefaultValue("")]
        [Bindable(true)]
        public string SelectedValues
        {
            // Wraps Text in parentheses when the input holds any text, so "4,9" gives "(4,9)"; an
            // empty input gives "-1". The emptiness test reads the inner input directly, while the
            // wrapped value goes through Text and its filter rule.
            get
            {
                if (!string.IsNullOrEmpty(txtComposite.Text))
                {
                    return "(" + this.Text + ")";
                }
                else
                {
                    return "-1";
                }
            }

            
        }

        [Description("Selected Text para TextBox.")]
        [Category("BRIVALOR")]
        [DefaultValue("")]
        [Bindable(true)]
        public string SelectedTexts
        {
            get
            {
                // Same result as SelectedValues, parentheses included, except that the "-1" for an
                // empty input becomes an empty string.
                if (SelectedValues != "-1")
                {
                    return SelectedValues;
                }
                else
                {
                    return "";
                }
            }
        }

        [Description("Largura do TextBox.")]
        [Category("BRIVALOR")]
        [Bindable(true)]
        public int Columns
        {
            get
            {
                EnsureChildControls();
                return this.txtComposite.Columns;
            }
            set
            {
                EnsureChildControls();
                this.txtComposite.Columns = value;
            }
        }

        [Description("Máximo de caracteres permitidos no TextBox.")]
        [Category("BRIVALOR")]
        [Bindable(true)]
        public int MaxLength
        {
            get
            {
                EnsureChildControls();
                return this.txtComposite.MaxLength;
            }
            set
            {
                EnsureChildControls();
                this.txtComposite.MaxLength = value;
            }
        }

        [Description("Número de linhas no TextBox.")]
        [Category("BRIVALOR")]
        [DefaultValue(1)]
        [Bindable(true)]
        public int Rows
        {
            get
            {
                EnsureChildControls();
                return this.txtComposite.Rows;
            }
            set
            {
                EnsureChildControls();
                this.txtComposite.Rows = value;
            }
        }

        [Description("Caption do label.")]
        [Category("BRIVALOR")]
        [Bindable(true)]
        [DefaultValue("...")]
        public string Caption
        {
            get
            {
                EnsureChildControls();
                return this.lblComposite.Text;
            }
            set
            {
                EnsureChildControls();
                this.lblComposite.Text = value;
            }
        }

        [Description("Largura do textbox.")]
        [Category("BRIVALOR")]
        [Bindable(true)]
        [DefaultValue("...")]
        public override Unit Width
        {
            get
            {
                EnsureChildControls();
                // In the extended layout, the width is held in the field and written by Render
                // onto the wrapping span, rather than applied to the input.
                if (isInExtendedMode)
                {
                    return this.width;
                }
                return txtComposite.Width;
            }
            set
            {
                EnsureChildControls();
                if (isInExtendedMode)
                {                    
                    width = value;

                }
                else
                {
                     txtComposite.Width = value;
                }

                


            }


        }

        [Description("Altura do textbox.")]
        [Category("BRIVALOR")]
        [Bindable(true)]
        [DefaultValue("...")]
        public override Unit Height
        {
            get
            {
                EnsureChildControls();
                return txtComposite.Height;
                
            }
            set
            {
                EnsureChildControls();
                txtComposite.Height = value;
            }


        }

        [Description("Text Mode: texto, senha, multiline")]
        [Category("BRIVALOR")]
        [Bindable(true)]
        [DefaultValue("...")]
        public TextBoxMode TextMode
        {
            get
            {
                EnsureChildControls();
                return txtComposite.TextMode;
            }
            set
            {
                EnsureChildControls();
                txtComposite.TextMode = value;
            }


        }

        protected override void CreateChildControls()
        {
            // Clearing first keeps a repeated call from adding a second set of children.
            this.Controls.Clear();
            this.lblComposite = new System.Web.UI.WebControls.Label();
            this.lblComposite.Text = "...";
            if (isInExtendedMode)
            {
                    lblComposite.CssClass = "label";
            }
            this.txtComposite = new System.Web.UI.WebControls.TextBox();
            this.txtComposite.ID = "textBox";
            this.txtComposite.TextChanged += new EventHandler(txtComposite_TextChanged);
            this.Controls.Add(this.lblComposite);
            this.Controls.Add(this.txtComposite);
            
            this.chkExtraCheckbox = new System.Web.UI.WebControls.CheckBox();
            // Built from this control's ID at creation time; a null ID gives just "Chk_".
            this.chkExtraCheckbox.ID = "Chk_" + ID;
            // AutoPostBack makes every tick or untick post the form back, so
            // chkExtraCheckbox_CheckedChanged runs on the server.
            this.chkExtraCheckbox.AutoPostBack = true;
            
               this.chkExtraCheckbox.CheckedChanged += new EventHandler(chkExtraCheckbox_CheckedChanged);


            this.Controls.Add(this.chkExtraCheckbox);          
            
        }        

        protected override void Render(HtmlTextWriter writer)
        {
            // Writes its own table layout in place of the base output. This control's attributes
            // and the cellpadding are queued first and land on the table tag.
            AddAttributesToRender(writer);

            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "1",false);
                    
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            // Style attributes queued before RenderBeginTag apply to the next tag opened, here the
            // first row.
            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "left");
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);

            lblComposite.RenderControl(writer);
            writer.RenderEndTag();

            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "right");
            // txtComposite.ID is always "textBox", so this cell's id comes out as "Td_textBox" for
            // every instance.
            writer.AddAttribute("id","Td_" + txtComposite.ID);            
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            chkExtraCheckbox.RenderControl(writer);
            writer.RenderEndTag();
            // Ends the first row; the second row holds only the input, spanning both columns.
            writer.RenderEndTag();
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            if (isInExtendedMode)
            {            
                // Uses width.Value as pixels whatever the Unit's type, so a width of 200px gives
                // style="width: 200px;".
                writer.Write("<span class=\"padraoText\" style=\"width: " + this.width.Value + "px;\">");
                // Single-line inputs get empty left and right spans on either side; multi-line
                // inputs get only the outer span.
                if (txtComposite.TextMode != TextBoxMode.MultiLine)
                {
                    writer.Write("<span class=\"left\"></span>");
                }
                
            }
            txtComposite.RenderControl(writer);
            
            if (isInExtendedMode)
            {
                if (txtComposite.TextMode != TextBoxMode.MultiLine)
                {
                    writer.Write("<span class=\"right\"></span>");
                }
                writer.Write("</span>");
            }
            // Closes the cell, the second row and the table, in that order.
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();

        }


        [Description("Tipo do Checkbox. None, UseFilter ou CheckAll.")]
        [Category("BRIVALOR")]
        public CheckType CheckType
        {
            get
            {
                return checkType;
            }
            set
            {
                checkType = value;
            }
        }
        #endregion

        #region MetodosPublicos



        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Runs at this control's PreRender and hides only the checkbox; the input itself is
            // never hidden.
            switch (checkType)
            {
                case CheckType.None:
                    chkExtraCheckbox.Visible = false;
                    break;
                case CheckType.UseFilter:
                    chkExtraCheckbox.Visible = true;
                    chkExtraCheckbox.Text = captionExtraCheckbox;

                    // Enabled is re-synced from the box on every render, so the input is rendered
                    // disabled whenever the box is unticked.
                    txtComposite.Enabled = chkExtraCheckbox.Checked;
                    break;

                case CheckType.CheckAll:
                    chkExtraCheckbox.Visible = true;                    
                    txtComposite.AutoPostBack = true;
                    txtComposite.Enabled = true;
                    chkExtraCheckbox.Text = "Todos";
                    
                    break;

            }

         

        }

        /// <summary>
        /// Runs after the check box posts back. Under UseFilter, unticking empties and disables the
        /// input and ticking enables it again; under CheckAll, unticking only empties it; under
        /// None nothing changes.
        /// </summary>
        protected virtual void OnCheckedChanged(EventArgs e)
        {
            switch (checkType)
            {
                case CheckType.UseFilter:
                    if (!chkExtraCheckbox.Checked)
                    {
                        txtComposite.Text = string.Empty;
                    }

                    txtComposite.Enabled = chkExtraCheckbox.Checked;
                    break;

                case CheckType.CheckAll:
                    if (!chkExtraCheckbox.Checked)
                    {
                        txtComposite.Text = string.Empty;
                      
                    }                   

                    break;

            }



        }

        private void chkExtraCheckbox_CheckedChanged(object sender, EventArgs e)
        {

            OnCheckedChanged(e);

        }

        /// <summary>
        /// Handlers are stored in the Events list under the static EventTextChanged key and are
        /// read back by OnTextChanged.
        /// </summary>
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
        /// Raised when a postback changes the inner input's text.
        /// </summary>
        protected virtual void OnTextChanged(EventArgs e)
        {
            EventHandler handler = (EventHandler)Events[EventTextChanged];
            if (handler != null)
                handler(this, e);
        }


        #endregion

        #region MetodosPrivados

       

        /// <summary>
        /// Relays the inner input's change to this control's TextChanged, passing the original
        /// arguments but with this control as the sender.
        /// </summary>
        private void txtComposite_TextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }

        #endregion



    }




}
