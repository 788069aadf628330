/*
 * Builds a composite web control that renders a caption label, an optional extra checkbox and a
 * drop-down list in a two-row table, and passes most of its public properties through to the inner
 * DropDownList or Label. Every pass-through accessor calls EnsureChildControls first, so the child
 * controls are built before they are touched. SetControlProperties sets the control up from a
 * Bind, filling the list either from a query run through the model proxy or from an inline XML
 * string. The CheckType value decides, at PreRender and when the checkbox posts back, whether the
 * checkbox shows and whether the list is enabled. The list's own SelectedIndexChanged is raised
 * again as this control's event.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using CysaNor.Entity.Core;
using CysaNor.Model;
using CysaNor.DAL;

namespace CysaNor.UI.Web.Controls
{
    [System.Web.UI.ToolboxData("<{0}:ComboBox runat=\"server\"> </{0}:ComboBox>")]
    public class ComboBox : CompositeControlBase, CysaNor.UI.Common.Interfaces.IComboBox
    {
        #region Properties
        /// <summary>
        /// Text shown beside the extra checkbox in UseFilter mode, applied at PreRender;
        /// SetControlProperties replaces it when the Bind supplies a non-empty caption. As a plain
        /// field it is not kept in view state, so a changed caption must be set again on each
        /// request.
        /// </summary>
        public String captionExtraCheckbox = "Usar";

        [System.ComponentModel.Description("Se é negrito.")]
        [Bindable(true)]
        [Category("BRIVALOR")]
        public bool Bold
        {
            get
            {
                // EnsureChildControls runs CreateChildControls if the children do not exist yet;
                // without it lblComposite could still be null when a property is set from markup
                // or early code.
                EnsureChildControls();
                return lblComposite.Font.Bold;
            }
            set
            {
                EnsureChildControls();
                lblComposite.Font.Bold = value;
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("Se é sublinhado.")]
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
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("Se o ComboBox é AutoPostBack.")]
        public bool AutoPostBack
        {
            get
            {
                EnsureChildControls();
                return cboComposite.AutoPostBack;
            }
            set
            {
                EnsureChildControls();
                cboComposite.AutoPostBack = value;
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("DataMember do ComboBox.")]
        public string DataMember
        {
            get
            {
                EnsureChildControls();
                return cboComposite.DataMember;
            }
            set
            {
                EnsureChildControls();
                cboComposite.DataMember = value;
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("Itens do ComboBox.")]
        public ListItemCollection Items
        {
            // Read-only: the caller gets the inner list's own collection, so inserts or removals
            // change what is rendered directly.
            get
            {
                EnsureChildControls();
                return cboComposite.Items;
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("DataSource do ComboBox.")]
        public object DataSource
        {
            get
            {
                EnsureChildControls();
                return cboComposite.DataSource;
            }
            set
            {
                EnsureChildControls();
                cboComposite.DataSource = value;
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("DataSourceID do ComboBox.")]
        public string DataSourceID
        {
            get
            {
                EnsureChildControls();
                return cboComposite.DataSourceID;
            }
            set
            {
                EnsureChildControls();
                cboComposite.DataSourceID = value;
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("Valor selecionado no ComboBox.")]
        public string SelectedValue
        {
            get
            {
                EnsureChildControls();

                // With an unchecked UseFilter box, this returns "-1" whatever the list actually
                // has selected.
                if (checkType == CheckType.UseFilter && !chkExtraCheckbox.Checked)
                {
                    return "-1";
                }

                // Trimmed, so the blank " " item that SetControlProperties inserts at index 0
                // reads back as "" (a ListItem built from text alone uses that text as its value).
                return cboComposite.SelectedValue.Trim();
            }
            set
            {
                EnsureChildControls();
                cboComposite.SelectedValue = value;
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("Texto selecionado no ComboBox.")]
        public string SelectedText
        {
            get
            {
                EnsureChildControls();

                // Same UseFilter rule as SelectedValue, with "-" as the placeholder text.
                if (checkType == CheckType.UseFilter && !chkExtraCheckbox.Checked)
                {
                    return "-";
                }

                // Returns "" rather than null when no item is selected.
                return cboComposite.SelectedItem == null ? "" : cboComposite.SelectedItem.Text;
            }
        }

        [Category("BRIVALOR")]
        [System.ComponentModel.Description("Indice selecionado no Listbox.")]
        public int SelectedIndex
        {
            get
            {
                EnsureChildControls();
                return cboComposite.SelectedIndex;
            }
            set
            {
                EnsureChildControls();
                cboComposite.SelectedIndex = value;
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("DataTextField do ComboBox.")]
        public string DataTextField
        {
            get
            {
                EnsureChildControls();
                return cboComposite.DataTextField;
            }
            set
            {
                EnsureChildControls();
                cboComposite.DataTextField = value;
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("DataValueField do ComboBox.")]
        public string DataValueField
        {
            get
            {
                EnsureChildControls();
                return cboComposite.DataValueField;
            }
            set
            {
                EnsureChildControls();
                cboComposite.DataValueField = value;
            }
        }

        /// <summary>
        /// Plain field, not stored in view state; a mode set in code, as SetControlProperties does,
        /// has to be set again on every request.
        /// </summary>
        private CheckType checkType;

        [Category("BRIVALOR")]
        [System.ComponentModel.Description("Tipo do Checkbox. None, UseFilter ou CheckAll.")]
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

        [Bindable(true)]
        [Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("Altura do ComboBox.")]
        public override Unit Height
        {
            // The Height and Width overrides size the inner drop-down only, not the wrapping
            // table.
            get
            {
                EnsureChildControls();
                return cboComposite.Height;
            }
            set
            {
                EnsureChildControls();
                cboComposite.Height = value;
            }
        }

        [Bindable(true)]
        [Browsable(true)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("Largura do ComboBox.")]
        public override Unit Width
        {
            get
            {
                EnsureChildControls();
                return cboComposite.Width;
            }
            set
            {
                EnsureChildControls();
                cboComposite.Width = value;
            }
        }

        [Bindable(true)]
        [Category("BRIVALOR")]
        [System.ComponentModel.Description("Caption do label.")]
        [System.ComponentModel.DefaultValue("...")]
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

        #endregion

        #region Variables
        private System.Web.UI.WebControls.DropDownList cboComposite;
        private System.Web.UI.WebControls.Label lblComposite;
        private System.Web.UI.WebControls.CheckBox chkExtraCheckbox;
        #endregion

        #region Methods

        /// <summary>
        /// Loads the list and its settings from pBind. If the Bind is a foreign key, the text and
        /// value fields and the width are set, then items come from a database query through
        /// pModelProxy or from XML held in NmForeignKeyTable. Last, a named property may receive a
        /// default value.
        /// </summary>
        public void SetControlProperties(Bind pBind, IModelProxy pModelProxy, int pIdProject, int pIdObject, int pIdUserLogged)
        {
            if (pBind.AllowUseExtraCheckbox) { this.CheckType = CysaNor.UI.Web.Controls.CheckType.UseFilter; }
            if (!String.IsNullOrEmpty(pBind.DeCaptionExtraCheckbox)) { captionExtraCheckbox = pBind.DeCaptionExtraCheckbox; }

            if (pBind.IsForeignKey)
            {
                this.DataTextField = pBind.NmForeignKeyDataTextField;
                this.DataValueField = pBind.NmForeignKeyDataValueField;
                this.Width = pBind.NuControlWidth;

                // A '<' anywhere marks NmForeignKeyTable as inline XML; a plain name such as
                // "CUSTOMER" takes this query branch.
                if (pBind.NmForeignKeyTable.IndexOf("<") == -1)
                {
                    // When MustSkipBindInitial is set, the list is left unbound here and keeps
                    // whatever items it already had.
                    if (!pBind.MustSkipBindInitial)
                    {
                        // The proxy is needed only here; the XML branch never uses it.
                        if (pModelProxy == null) { throw new Exception("Erro GetControlWeb modelProxy == null "); }
                        CriteriaDTO criteriaDTO = new CriteriaDTO(pBind.NmForeignKeyTable, new String[] { pBind.NmForeignKeyOrderBy });

                        // Each filter is added only when its flag is set and, for the id filters,
                        // the id is not -1; passing -1 skips the filter even when the flag asks
                        // for it.
                        if (pBind.MustFilterByIdProject && pIdProject != -1)
                        {
                            criteriaDTO.QueryDTOList.Add(new QueryDTO("ID_PROJECT", pIdProject));
                        }

                        if (pBind.MustFilterByIdUserLogged && pIdUserLogged != -1)
                        {
                            criteriaDTO.QueryDTOList.Add(new QueryDTO("ID_USER_LOGGED", pIdUserLogged));
                        }

                        if (pBind.MustFilterByIdObject && pIdObject != -1)
                        {
                            criteriaDTO.QueryDTOList.Add(new QueryDTO("ID_OBJECT_PARENT", pIdObject));
                        }

                        if (pBind.MustFilterByIsActive)
                        {
                            criteriaDTO.QueryDTOList.Add(new QueryDTO("IS_ACTIVE", 1));
                        }

                        this.DataSource = pModelProxy.GetFromSQL(criteriaDTO);
                        this.DataBind();
                        // Inserted after DataBind, because binding replaces the items; this leaves
                        // a blank choice at index 0 above the query rows.
                        this.Items.Insert(0, " ");
                    }
                }
                else
                {
                    System.Data.DataSet dataSet = new System.Data.DataSet();
                    // The XML must yield at least one table, because Tables[0] is read straight
                    // away.
                    Util.DataUtil.SetDataSetFromXMLString(dataSet, pBind.NmForeignKeyTable);
                    this.DataSource = dataSet.Tables[0];
                    this.DataBind();

                    // XML lists get no blank entry; instead their first item is preselected, and
                    // the count check skips this for an empty table.
                    if (this.Items.Count > 0)
                    {
                        this.Items[0].Selected = true;
                    }
                }
            }

            // Runs whether or not the Bind is a foreign key, and after binding, so a default aimed
            // at SelectedValue can match items just loaded.
            if (!String.IsNullOrEmpty(pBind.NmPropertyToSetDefaultValue))
            {
                UIHelper.SetPropertyValue(this, pBind.NmPropertyToSetDefaultValue, pBind.DefaultValueToNmProperty);
            }
        }

        protected override void CreateChildControls()
        {
            // Clearing first keeps a rebuild from adding a second set of children.
            this.Controls.Clear();
            this.lblComposite = new System.Web.UI.WebControls.Label();
            this.lblComposite.Text = "...";
            this.cboComposite = new System.Web.UI.WebControls.DropDownList();
            // A fixed ID is enough for the list because CompositeControl is a naming container, so
            // the client ID is prefixed with this control's ID.
            this.cboComposite.ID = "comboBox";
            cboComposite.SelectedIndexChanged += new EventHandler(ddlComposite_SelectedIndexChanged);
            this.Controls.Add(lblComposite);
            this.Controls.Add(cboComposite);

            chkExtraCheckbox = new System.Web.UI.WebControls.CheckBox();
            // Built from this control's ID at creation time; an ID assigned later does not change
            // it.
            chkExtraCheckbox.ID = "Chk_" + this.ID;
            // AutoPostBack makes each toggle post back, which raises CheckedChanged and so
            // OnCheckedChanged.
            chkExtraCheckbox.AutoPostBack = true;
            chkExtraCheckbox.CheckedChanged += new EventHandler(chkExtraCheckbox_CheckedChanged);
            this.Controls.Add(chkExtraCheckbox);
        }

        protected override void Render(System.Web.UI.HtmlTextWriter writer)
        {
            // Writes this control's own attributes, such as its ID and style, onto the outer
            // table, since they are queued before that tag opens.
            this.AddAttributesToRender(writer);

            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Cellpadding, "1");
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Table); //Table
            // Queued style attributes attach to the next tag opened, so this left alignment lands
            // on the first row.
            writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "left");
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
            lblComposite.RenderControl(writer);
            writer.RenderEndTag();

            writer.AddStyleAttribute(System.Web.UI.HtmlTextWriterStyle.TextAlign, "right");
            // The cell's id comes from the list's fixed ID, giving "Td_comboBox" for every
            // instance.
            writer.AddAttribute("id", "Td_" + cboComposite.ID);
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
            chkExtraCheckbox.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Tr);
            // The drop-down cell spans both cells of the first row, so the list sits under the
            // label and checkbox.
            writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Colspan, "2");
            writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Td);
            cboComposite.RenderControl(writer);
            writer.RenderEndTag();
            writer.RenderEndTag();
            writer.RenderEndTag();
        }

        /// <summary>
        /// Runs at this control's PreRender and sets visibility, caption and enabled state for the
        /// current CheckType.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Runs on every request, after postback events, so the final enabled state follows the
            // checkbox as posted.
            switch (checkType)
            {
                case CheckType.None:
                    chkExtraCheckbox.Visible = false;
                    break;
                case CheckType.UseFilter:
                    chkExtraCheckbox.Visible = true;
                    chkExtraCheckbox.Text = captionExtraCheckbox;
                    // The list can be used only while the box is checked.
                    cboComposite.Enabled = chkExtraCheckbox.Checked;
                    break;
                case CheckType.CheckAll:
                    chkExtraCheckbox.Visible = true;
                    // CheckAll forces AutoPostBack and keeps the list enabled whatever the box
                    // says, so each change posts back.
                    cboComposite.AutoPostBack = true;
                    cboComposite.Enabled = true;
                    // Fixed caption for this mode; captionExtraCheckbox is not used here.
                    chkExtraCheckbox.Text = "Todos";
                    break;
            }
        }

        /// <summary>
        /// Called when the checkbox changes on a postback, before PreRender. In None mode nothing
        /// happens.
        /// </summary>
        protected virtual void OnCheckedChanged(EventArgs e)
        {
            switch (checkType)
            {       
                case CheckType.UseFilter:

                    if (!chkExtraCheckbox.Checked)
                    {
                        // Unchecking clears the list's selection so no earlier choice carries
                        // over.
                        cboComposite.SelectedIndex = -1;
                    }

                    // Set here as well as in PreRender, so handlers that run before PreRender see
                    // the new state.
                    cboComposite.Enabled = chkExtraCheckbox.Checked;

                    break;
                case CheckType.CheckAll:

                    if (!chkExtraCheckbox.Checked)
                    {
                        cboComposite.SelectedIndex = -1;
                    }
                    
                    break;
            }
        }

        void chkExtraCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            this.OnCheckedChanged(e);
        }

        /// <summary>
        /// Key for this event's handler in the shared Events list; one static key serves every
        /// instance.
        /// </summary>
        private static readonly object EventSelectedIndexChanged = new object();
        [System.ComponentModel.Category("BrivalorCRM")]
        public event System.EventHandler SelectedIndexChanged
        {
            add
            {
                base.Events.AddHandler(ComboBox.EventSelectedIndexChanged, value);
            }
            remove
            {
                base.Events.RemoveHandler(ComboBox.EventSelectedIndexChanged, value);
            }

        }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            // The lookup gives null when nobody has subscribed, hence the check.
            EventHandler clickHandler = (EventHandler)base.Events[ComboBox.EventSelectedIndexChanged];
            if (clickHandler != null)
                clickHandler(this, e);
        }

        /// <summary>
        /// Fires during a postback in which the inner list's selection changed; subscribers get
        /// this composite as sender and EventArgs.Empty, not the inner list's arguments.
        /// </summary>
        private void ddlComposite_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.OnSelectedIndexChanged(EventArgs.Empty);
        }

        #endregion
    }
}
