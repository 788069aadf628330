/*
 * A server composite control that wraps an ASP.NET ListBox with a caption label, an extra checkbox
 * and a hidden field, and forwards most list properties to those inner controls.
 * CreateChildControls builds the four children with IDs derived from this control's ID, and Render
 * lays them out in a two-row table after attaching client script chosen by CheckType. CheckType
 * drives three things together: the checkbox text and visibility in OnPreRender, the client script
 * in Render, and the "-1" or "-" results of the selection getters when UseFilter is set and the
 * checkbox is unchecked. SetControlProperties configures the control from a Bind and, unless
 * deferred, loads and binds rows through a model proxy.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using CysaNor.UI.Web.Controls;
using CysaNor.UI.Common.Interfaces;
using CysaNor.DAL;
using CysaNor.Entity.Core;
using CysaNor.Model;

namespace CysaNor.UI.Web.Controls
{
    [
    ToolboxData("<{0}:ListBox runat=\"server\"> </{0}:ListBox>")
    ]
    public class ListBox : CompositeControlBase, IListBox
    {
        /// <summary>
        /// Key for this control's handler in the Events list; being static, every instance uses the
        /// same key object for its own list.
        /// </summary>
        private static readonly object EventSelectedIndexChanged = new object();
        System.Web.UI.WebControls.ListBox lstComposite;
        System.Web.UI.WebControls.CheckBox chkExtraCheckbox;
        Label lblComposite;
        /// <summary>
        /// A plain field, so its value is not kept in view state here and has to be set again on
        /// each request, from markup or from SetControlProperties.
        /// </summary>
        private CheckType checkType;
        /// <summary>
        /// Stores the expanded state as the text "true" or "false"; the Expanded property parses
        /// it.
        /// </summary>
        private HiddenField hdnCheckExpanded;

        #region Behavior
        [
        Bindable(true),
        Category("BRIVALOR"),
        Description("Se é negrito.")
        ]
        public bool Bold
        {
            get
            {
                // Properties can be read or set before CreateChildControls has run, for example
                // from markup, so each accessor forces the children into existence first; without
                // this lblComposite would still be null.
                EnsureChildControls();
                return lblComposite.Font.Bold;
            }
            set
            {
                EnsureChildControls();
                lblComposite.Font.Bold = value;
                // The setter styles both the label and the checkbox, but the getter reports only
                // the label's setting.
                chkExtraCheckbox.Font.Bold = value;
            }
        }

        [
        Bindable(true),
        Category("BRIVALOR"),
        Description("Se é sublinhado.")
        ]
        public bool Underline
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
                chkExtraCheckbox.Font.Underline = value;
            }
        }

        [
        Bindable(true),
        Category("BRIVALOR"),
        Description("Se o ListBox é AutoPostBack.")
        ]
        public bool AutoPostBack
        {
            get
            {
                EnsureChildControls();
                return lstComposite.AutoPostBack;
            }
            set
            {
                EnsureChildControls();
                lstComposite.AutoPostBack = value;
            }
        }

        [
        Bindable(true),
        Category("BRIVALOR"),
        DefaultValue(""),
        Description("Número de linhas do ListBox.")
        ]
        public int Rows
        {
            get
            {
                EnsureChildControls();
                return lstComposite.Rows;
            }
            set
            {
                EnsureChildControls();
                lstComposite.Rows = value;
            }
        }

        [
        Category("BRIVALOR"),
        Bindable(true),
        Description("DataMember do ListBox.")
        ]
        public string DataMember
        {
            get
            {
                EnsureChildControls();
                return lstComposite.DataMember;
            }
            set
            {
                EnsureChildControls();
                lstComposite.DataMember = value;
            }
        }
        [
        Bindable(true),
        Category("BRIVALOR"),
        Description("DataSource do ListBox.")
        ]
        public object DataSource
        {
            get
            {
                EnsureChildControls();
                return lstComposite.DataSource;
            }
            set
            {
                EnsureChildControls();
                lstComposite.DataSource = value;
            }
        }

        [
        Bindable(true),
        Category("BRIVALOR"),
        Description("DataSourceID do ListBox.")
        ]
        public string DataSourceID
        {
            get
            {
                EnsureChildControls();
                return lstComposite.DataSourceID;
            }
            set
            {
                EnsureChildControls();
                lstComposite.DataSourceID = value;
            }
        }

        [
        Bindable(true),
        Category("BRIVALOR"),
        Description("Nome do campo que dá nome à lista do ListBox.")
        ]
        public string DataTextField
        {
            get
            {
                EnsureChildControls();
                return lstComposite.DataTextField;
            }
            set
            {
                EnsureChildControls();
                lstComposite.DataTextField = value;
            }
        }

        [
        Bindable(true),
        Category("BRIVALOR"),
        Description("Nome do campo que dá valor à lista do ListBox.")
        ]
        public string DataValueField
        {
            get
            {
                EnsureChildControls();
                return lstComposite.DataValueField;
            }
            set
            {
                EnsureChildControls();
                lstComposite.DataValueField = value;
            }
        }

        [
        Bindable(true),
        Browsable(true),
        Category("BRIVALOR"),
        Description("Altura do ListBox."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public override Unit Height
        {
            get
            {
                EnsureChildControls();
                return lstComposite.Height;
            }
            set
            {
                EnsureChildControls();
                lstComposite.Height = value;
            }
        }

        [
        Bindable(true),
        Category("BRIVALOR"),
        Description("Itens do ListBox.")
        ]
        public ListItemCollection Items
        {
            get
            {
                EnsureChildControls();
                return lstComposite.Items;
            }
        }

        [
        Bindable(true),
        Category("BRIVALOR"),
        Description("Itens do ListBox.")
        ]
        public System.Web.UI.AttributeCollection Attributes
        {
            get
            {
                EnsureChildControls();
                return lstComposite.Attributes;
            }
        }

        [
        Bindable(true),
        Browsable(true),
        Category("BRIVALOR"),
        Description("Largura do ListBox."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
        ]
        public override Unit Width
        {
            get
            {
                EnsureChildControls();
                return lstComposite.Width;
            }
            set
            {
                EnsureChildControls();

                // Caps the numeric part at 400 whatever the unit: Unit.Pixel(600) becomes 400px
                // through the implicit int-to-Unit conversion, while Unit.Percentage(90) passes
                // through as 90%.
                if (value.Value > 400)
                    lstComposite.Width = 400;
                else
                    lstComposite.Width = value;
            }
        }

        [
        Bindable(true),
        Category("BRIVALOR"),
        DefaultValue("..."),
        Description("Caption do label.")
        ]
        public string Caption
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

        [
        Bindable(true),
        Category("BRIVALOR"),
        DefaultValue("..."),
        Description("Indica o modo de seleção:   Single = 0, Multiple = 1,")
        ]
        public ListSelectionMode SelectionMode
        {
            get
            {
                EnsureChildControls();
                return lstComposite.SelectionMode;
            }
            set
            {
                EnsureChildControls();
                lstComposite.SelectionMode = value;
            }
        }

        [
        Category("BRIVALOR"),
        Description("Valor selecionado do Listbox.")
        ]
        public string SelectedValue
        {
            get
            {
                EnsureChildControls();
                // With UseFilter and the checkbox cleared, "-1" is returned whatever items are
                // selected.
                if (this.checkType == CheckType.UseFilter && !this.chkExtraCheckbox.Checked)
                    return "-1";

                return lstComposite.SelectedValue;
            }
            set
            {
                EnsureChildControls();
                lstComposite.SelectedValue = value;
            }
        }

        [
        Category("BRIVALOR"),
        Description("Indice selecionado no Listbox.")
        ]
        public int SelectedIndex
        {
            get
            {
                EnsureChildControls();
                return lstComposite.SelectedIndex;
            }
            set
            {
                EnsureChildControls();
                lstComposite.SelectedIndex = value;
            }
        }

        [
        Category("BRIVALOR"),
        Description("Valores selecionados do Listbox.")
        ]
        public string SelectedValues
        {
            get
            {
                EnsureChildControls();
                if (this.checkType == CheckType.UseFilter && !this.chkExtraCheckbox.Checked)
                    return "-1";

                // Collects the values of every selected item, each followed by a comma.
                string lsReturn = "";
                foreach (ListItem lclListItem in lstComposite.Items)
                {
                    if (lclListItem.Selected)
                    {
                        lsReturn += lclListItem.Value + ",";
                    }
                }
                if (lsReturn != "")
                {
                    // Drops the trailing comma and wraps the rest in parentheses: selected values
                    // "3" and "7" give "(3,7)"; with nothing selected the result stays "".
                    lsReturn = "(" + lsReturn.Substring(0, lsReturn.Length - 1) + ")";
                }
                return lsReturn;
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [Description("Texto selecionado no ComboBox.")]
        public string SelectedText
        {
            get
            {
                EnsureChildControls();

                if (this.checkType == CheckType.UseFilter && !this.chkExtraCheckbox.Checked)
                    return "-";

                // SelectedItem is the first selected item; an empty string is returned when none
                // is selected.
                return lstComposite.SelectedItem == null ? "" : lstComposite.SelectedItem.Text;
            }
        }

        [
        Category("BRIVALOR"),
        Description("Valores selecionados do Listbox.")
        ]
        public string SelectedTexts
        {
            get
            {
                EnsureChildControls();
                if (this.checkType == CheckType.UseFilter && !this.chkExtraCheckbox.Checked)
                    return "-";

                string lsReturn = "";
                foreach (ListItem lclListItem in lstComposite.Items)
                {
                    if (lclListItem.Selected)
                    {
                        lsReturn += lclListItem.Text + ",";
                    }
                }
                if (lsReturn != "")
                {
                    // Same joining as SelectedValues but without parentheses: texts "A" and "B"
                    // give "A,B".
                    lsReturn = lsReturn.Substring(0, lsReturn.Length - 1);
                }
                return lsReturn;
            }
        }

        [
        Bindable(true),
        Category("BRIVALOR"),
        DefaultValue(false),
        Description("Estado inicial do ListBox.")
        ]
        public bool Expanded
        {
            get
            {
                EnsureChildControls();
                // Convert.ToBoolean accepts "true"/"false" in any case and throws FormatException
                // for other text; bool.ToString in the setter writes "True" or "False", which
                // parses back.
                return Convert.ToBoolean(hdnCheckExpanded.Value);
            }
            set
            {
                EnsureChildControls();
                hdnCheckExpanded.Value = value.ToString();
            }
        }
        #endregion Behavior

        #region Render
        protected override void CreateChildControls()
        {
            // Clearing first keeps a repeated call from adding a second set of children.
            this.Controls.Clear();

            lblComposite = new Label();
            // Child IDs are fixed from this.ID at creation time, so an ID assigned after the
            // children exist does not reach them.
            lblComposite.ID = "Lbl_" + this.ID;
            this.Controls.Add(lblComposite);

            lstComposite = new System.Web.UI.WebControls.ListBox();
            lstComposite.ID = "Lst_" + this.ID;
            // The inner list's event is routed to this control's own SelectedIndexChanged.
            lstComposite.SelectedIndexChanged += new EventHandler(lstComposite_SelectedIndexChanged);
            this.Controls.Add(lstComposite);

            chkExtraCheckbox = new System.Web.UI.WebControls.CheckBox();
            chkExtraCheckbox.ID = "Chk_" + this.ID;
            // The checkbox never posts back by itself; its effect is client-side script, and its
            // Checked state is read on the next postback.
            chkExtraCheckbox.AutoPostBack = false;
            this.Controls.Add(chkExtraCheckbox);

            hdnCheckExpanded = new HiddenField();
            hdnCheckExpanded.ID = "Hdn_" + this.ID;
            // Starting at "false" lets Expanded parse before anything has set it.
            hdnCheckExpanded.Value = "false";
            this.Controls.Add(hdnCheckExpanded);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Runs before the children render so the onclick and onchange attributes it adds to
            // the checkbox and list appear in their markup; it needs ClientID values, which exist
            // once the control sits in the page tree.
            SetupJavaScript();

            // The hidden field is written before, and outside, the table.
            hdnCheckExpanded.RenderControl(writer);

            // Writes this control's own attributes, such as its ID and style, onto the outer
            // table.
            this.AddAttributesToRender(writer);
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "1", false);
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            // Row and cell IDs are built from the inner list's ID so client code can find them.
            writer.AddAttribute("id", "Tr_" + lstComposite.ID);
            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "left");
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            lblComposite.RenderControl(writer);
            writer.RenderEndTag();

            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "right");
            writer.AddAttribute("id", "Td_" + lstComposite.ID);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            chkExtraCheckbox.RenderControl(writer);
            writer.RenderEndTag();

            writer.RenderEndTag();

            // Second row: one cell spanning both columns holds the list itself.
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            lstComposite.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();


            writer.RenderEndTag();
        }

        private void SetupJavaScript()
        {
            SetupCollapseJavaScript();

            // None and any unlisted value attach no checkbox script.
            switch (checkType)
            {
                case CheckType.None:
                    break;
                case CheckType.UseFilter:
                    SetupUseFilterJavaScript();
                    break;
                case CheckType.CheckAll:
                    SetupCheckAllJavaScript();
                    break;
                default:
                    break;
            }

        }

        private void SetupCollapseJavaScript()
        {
        }

        private void SetupCheckAllJavaScript()
        {
            // Check-all script: sets every option's selected state to the checkbox state, then
            // calls the list's onchange handler; {0} is the checkbox client ID, {1} the list
            // client ID, and the doubled braces survive String.Format as single braces.
            string stxtFunction = @"var check = document.getElementById('{0}');
                var list = document.getElementById('{1}');
                for(var i = 0; i < list.options.length; i++) {{
                    list.options[i].selected = check.checked; }}
                list.onchange();";

            stxtFunction = String.Format(stxtFunction, chkExtraCheckbox.ClientID, lstComposite.ClientID);
            // false: the function runs only on click, not at page start.
            SetupCheckBox(stxtFunction, false);

            // Onchange script ticks the checkbox only when every option is selected; for an empty
            // list the loop never runs, so it stays ticked.
            string stxtChange = @"
                        var check = document.getElementById('{0}');
                        var list = document.getElementById('{1}');
                        var checked = true;
                        for(var i = 0; i < list.options.length; i++)
                            checked = (checked && list.options[i].selected);
                        check.checked = checked;";

            lstComposite.Attributes.Add("onchange",
                String.Format(stxtChange, chkExtraCheckbox.ClientID, lstComposite.ClientID));
        }

        private void SetupUseFilterJavaScript()
        {
            // Filter script: the list is disabled while the checkbox is unticked; browsers do not
            // submit disabled fields, which matches the server getters reporting "-1" or "-".
            string stxtFunction = @"var check = document.getElementById('{0}');
                var list = document.getElementById('{1}');
                if (check != null) 
                    list.disabled = !check.checked;";

            stxtFunction = String.Format(stxtFunction, chkExtraCheckbox.ClientID, lstComposite.ClientID);

            // true: the function also runs once at page start, so the list's initial disabled
            // state follows the checkbox.
            SetupCheckBox(stxtFunction, true);
        }

        private void SetupCheckBox(string pFunctionContent, bool pMustCallFunction)
        {
            // The name is unique per control: a checkbox client ID "Chk_Foo" gives
            // "Chk_Foo_checkedChanged", which also serves as the script registration key.
            string stxtFunctionName = String.Format("{0}_checkedChanged", chkExtraCheckbox.ClientID);
            // E.g. "function Chk_Foo_checkedChanged() { ... }", with " Chk_Foo_checkedChanged();"
            // appended when the call is requested.
            string stxt = String.Format("function {0}() {{ {1} }}", stxtFunctionName, pFunctionContent);
            string stxtCallFunction = pMustCallFunction ? String.Format(" {0}();", stxtFunctionName) : String.Empty;
            chkExtraCheckbox.Attributes.Add("onclick", stxtFunctionName + "();");
            // The final true makes ScriptManager wrap the text in script tags.
            System.Web.UI.ScriptManager.RegisterStartupScript(this, GetType(), stxtFunctionName, stxt + stxtCallFunction, true);
        }
        #endregion Render

        [
        Category("BRIVALOR"),
        Description("Tipo do Checkbox. None, UseFilter ou CheckAll.")
        ]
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

        #region Interface IListBox Members

        /// <summary>
        /// Only foreign-key binds are handled; for any other Bind the method leaves the control
        /// untouched.
        /// </summary>
        public void SetControlProperties(Bind pBind, IModelProxy pModelProxy, int pIdProject, int pIdObject, int pIdUserLogged)
        {
            if (pBind.IsForeignKey)
            {
                // The ID is assigned first so that, if the children do not exist yet, the
                // EnsureChildControls call inside the next setter builds them with this ID as
                // prefix.
                this.ID = pBind.NmControl;
                this.DataTextField = pBind.NmForeignKeyDataTextField;
                this.DataValueField = pBind.NmForeignKeyDataValueField;
                // Foreign-key lists always allow multiple selection and get the filter checkbox.
                this.SelectionMode = ListSelectionMode.Multiple;
                this.CheckType = CheckType.UseFilter;

                // Loading is skipped when the bind waits for a master control to change or asks to
                // skip the initial bind, leaving the list empty for now.
                if (!pBind.MustWaitMasterChange && !pBind.MustSkipBindInitial)
                {
                    // Criteria name the foreign-key table and a single order-by column; each
                    // optional filter is added only when enabled and, for the numeric IDs, when
                    // the argument is not -1.
                    CriteriaDTO lclCriteria = new CriteriaDTO(pBind.NmForeignKeyTable, new string[] { pBind.NmForeignKeyOrderBy });
                    if (pBind.MustFilterByIdProject && pIdProject != -1)
                        lclCriteria.QueryDTOList.Add(new QueryDTO("ID_PROJECT", pIdProject));
                    if (pBind.MustFilterByIdUserLogged && pIdUserLogged != -1)
                        lclCriteria.QueryDTOList.Add(new QueryDTO("ID_USER_LOGGED", pIdUserLogged));
                    if (pBind.MustFilterByIdObject && pIdObject != -1)
                        lclCriteria.QueryDTOList.Add(new QueryDTO("ID_OBJECT_PARENT", pIdObject));
                    if (pBind.MustFilterByIsActive)
                        lclCriteria.QueryDTOList.Add(new QueryDTO("IS_ACTIVE", 1));

                    this.DataSource = pModelProxy.GetFromSQL(lclCriteria);
                    // Binds this control and its children, so the inner list is filled from the
                    // DataSource using the text and value fields set above.
                    this.DataBind();
                }
            }
        }

        #endregion

        #region Events

        [Category("BrivalorCRM")]
        public event System.EventHandler SelectedIndexChanged
        {
            // Handlers live in the Events list under the static key rather than in a delegate
            // field.
            add { Events.AddHandler(EventSelectedIndexChanged, value); }
            remove { Events.RemoveHandler(EventSelectedIndexChanged, value); }
        }
        protected virtual void OnSelectedIndexChanged(System.EventArgs e)
        {
            // The stored delegate is null when nobody has subscribed, hence the check before
            // invoking.
            System.EventHandler EventHandler = (System.EventHandler)this.Events[EventSelectedIndexChanged];

            if (EventHandler != null)
            {
                EventHandler(this, e);
            }
        }

        /// <summary>
        /// Re-raises the inner list's event with this composite as sender instead of the inner
        /// list.
        /// </summary>
        private void lstComposite_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedIndexChanged(e);
        }

        #endregion

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Sets checkbox visibility and caption from CheckType before rendering; unlisted
            // values leave the checkbox as it was.
            switch (checkType)
            {
                case CheckType.None:
                    chkExtraCheckbox.Visible = false;
                    break;
                case CheckType.UseFilter:
                    chkExtraCheckbox.Visible = true;
                    chkExtraCheckbox.Text = "Filtrar";
                    break;
                case CheckType.CheckAll:
                    chkExtraCheckbox.Visible = true;
                    chkExtraCheckbox.Text = "Todos";
                    break;
                default:
                    break;
            }
        }
    }
}
