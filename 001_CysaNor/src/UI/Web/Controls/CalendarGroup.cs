/*
 * Composite ASP.NET control for choosing a start and a finish value, either date plus time or time
 * only, with two captions and an optional extra checkbox. Child controls are built in
 * CreateChildControls, and every property calls EnsureChildControls before touching them. The Bind
 * setter chooses the edit format and nullability and stores both choices in fields that
 * OnCheckedChanged reuses when the checkbox turns filtering back on. CheckType decides in
 * OnPreRender whether the checkbox shows and whether the editors are enabled. A date change in
 * either editor is re-raised as SelectionChanged.
 */
using System;
using System.Xml.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxEditors;
using CysaNor.Constants;
using CysaNor.DTO;
using CysaNor.Entity.Core;
using CysaNor.UI;
using CysaNor.UI.Web.Controls;
using CysaNor.UI.Common;
using CysaNor.Web;
using System.Threading;

namespace CysaNor.UI.Web.Controls
{
    /// <summary>
    /// Controle composto do framework, Calendário personalizado.
    /// </summary>
    [ToolboxData("<{0}:Calendar runat=\"server\"> </{0}:Calendar>")]
    public class CalendarGroup : CompositeControlBase
    {
        private System.Web.UI.WebControls.Label lblCompositeDtStart;
        private System.Web.UI.WebControls.Label lblCompositeDtFinish;
        private ASPxDateEdit cldCompositeDtStart;
        private ASPxDateEdit cldCompositeDtFinish;
        private System.Web.UI.WebControls.CheckBox chkExtraCheckbox;
        /// <summary>
        /// A plain field, not kept in view state, so CheckType has to be assigned on every request,
        /// for example from markup, for the mode to hold across postbacks.
        /// </summary>
        private CheckType checkType;
        public string captionExtraCheckbox = "Usar";
        /// <summary>
        /// containsHR and isNull are set only by the Bind setter and are not kept across postbacks,
        /// so during a postback they are false unless Bind was assigned again before the checkbox
        /// event runs.
        /// </summary>
        private bool containsHR = false;
        private bool isNull = false;


        /// <summary>
        /// Propriedade que determina se o texto está em negrito
        /// </summary>
        [Bindable(true)]
        [Category("BRIVALOR")]
        [Description("Se é negrito.")]
        public bool Bold
        {
            get
            {
                EnsureChildControls();

                // Bold and Underline read and write only the start label's font; the finish label
                // is left unchanged.
                return this.lblCompositeDtStart.Font.Bold;
            }
            set
            {
                EnsureChildControls();
                this.lblCompositeDtStart.Font.Bold = value;
            }
        }

        /// <summary>
        /// Propriedade que determina se o texto está sublinhado
        /// </summary>
        [Description("Se é sublinhado.")]
        [Bindable(true)]
        [Category("BRIVALOR")]
        public bool Underline
        {
            get
            {
                EnsureChildControls();

                return this.lblCompositeDtStart.Font.Underline;
            }
            set
            {
                EnsureChildControls();
                this.lblCompositeDtStart.Font.Underline = value;
            }
        }

        /// <summary>
        /// Propriedade que specifica o tipo de dado do Calendário, se trata de hora ou data.
        /// </summary>
        [Description("tipo de dado, para formatar data ou hora.")]
        [Bindable(true)]
        [Category("BRIVALOR")]
        public Bind Bind
        {
            set
            {
                // A column name that contains "HR" makes the editors time-only. The check is
                // case-sensitive and matches anywhere in the name. The value must not be
                // null.
                EnsureChildControls();

                // For example, column "HR_INICIO" gives time-only editing and "DT_CADASTRO" gives
                // date plus time.
                containsHR = value.NmColumn.Contains("HR");
                isNull = value.IsNullable;

                // When the culture came from BizCommonBase.SetCurrentCulture these are dd/MM/yyyy
                // and HH:mm:ss, so date mode edits with "dd/MM/yyyy HH:mm:ss".
                string de_ShortDatePattern = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                string de_LongTimePattern = Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongTimePattern;

                this.cldCompositeDtStart.AllowNull = isNull;
                this.cldCompositeDtFinish.AllowNull = isNull;

                if (containsHR)
                {
                    cldCompositeDtStart.EditFormatString = de_LongTimePattern;
                    // Time-only editing hides the drop-down calendar, since there is no date to
                    // pick.
                    cldCompositeDtStart.DropDownButton.Visible = false;
                    // A non-nullable range defaults to the whole day, 00:00:00 to 23:59:59; a
                    // nullable one starts blank.
                    cldCompositeDtStart.Text = isNull ? "" : "00:00:00";
                    cldCompositeDtFinish.EditFormatString = de_LongTimePattern;
                    cldCompositeDtFinish.DropDownButton.Visible = false;
                    cldCompositeDtFinish.Text = isNull ? "" : "23:59:59";
                }
                else
                {
                    cldCompositeDtStart.EditFormatString = de_ShortDatePattern + " " + de_LongTimePattern;
                    // DateTime.Now.Date is formatted with the date pattern followed by a literal
                    // time, so the start is today at midnight and the finish is today at 23:59:59.
                    cldCompositeDtStart.Text = isNull ? "" : DateTime.Now.Date.ToString(de_ShortDatePattern + " 00:00:00");
                    cldCompositeDtFinish.EditFormatString = de_ShortDatePattern + " " + de_LongTimePattern;
                    cldCompositeDtFinish.Text = isNull ? "" : DateTime.Now.Date.ToString(de_ShortDatePattern + " 23:59:59");
                }
            }
        }

        /// <summary>
        /// Datas selecionadas, no formato "inicio;fim".
        /// </summary>
        [Description("Data selecionada do calendário.")]
        [Category("BRIVALOR")]
        [Bindable(true)]
        public string Text
        {
            get
            {
                EnsureChildControls();

                // When the UseFilter box is unchecked the result is "-1;-1" whatever the editors
                // contain.
                if (checkType == CheckType.UseFilter && !this.chkExtraCheckbox.Checked)
                    return "-1;-1";

                // For example, a non-nullable time-only range reads "00:00:00;23:59:59", and two
                // blank nullable editors read ";".
                return this.cldCompositeDtStart.Text + ";" + this.cldCompositeDtFinish.Text;
            }
            set
            {
                EnsureChildControls();

                // "start;finish" sets both dates. A value without ';' sets only the start date.
                if (value != null && value.IndexOf(';') >= 0)
                {
                    // Only the first two parts are used: "a;b;c" sets a and b, and "a;" sets the
                    // finish to an empty string.
                    string[] values = value.Split(';');
                    this.cldCompositeDtStart.Text = values[0];
                    this.cldCompositeDtFinish.Text = values[1];
                    return;
                }

                // Reached for null or for text without ';': only the start editor changes, and the
                // finish keeps its previous text.
                this.cldCompositeDtStart.Text = value;
            }

        }

        /// <summary>
        /// Caption que mostrará do lado do Calendário
        /// </summary>
        [DefaultValue("...")]
        [Bindable(true)]
        [Category("BRIVALOR")]
        [Description("Caption do label.")]
        public string Caption
        {
            get
            {
                EnsureChildControls();

                return this.lblCompositeDtStart.Text;
            }
            set
            {
                EnsureChildControls();

                // The value must not be null. "Início;Fim" sets both labels and "Período" sets
                // only the start label; the getter returns only the start label.
                string[] values = value.Split(';');

                if (values.Length == 1)
                {
                    this.lblCompositeDtStart.Text = values[0];
                    return;
                }

                this.lblCompositeDtStart.Text = values[0];
                this.lblCompositeDtFinish.Text = values[1];
            }
        }

        /// <summary>
        /// Método que inicializa os objetos contidos no controle.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Clearing first means a second call replaces the children instead of adding a
            // duplicate set next to them.
            this.Controls.Clear();

            //Cria os objetos e adiciona na coleção de controles.
            this.lblCompositeDtStart = new System.Web.UI.WebControls.Label();
            this.lblCompositeDtStart.Text = "...";

            this.lblCompositeDtFinish = new System.Web.UI.WebControls.Label();
            this.lblCompositeDtFinish.Text = "...";

            this.cldCompositeDtStart = new ASPxDateEdit();
            this.cldCompositeDtStart.ID = "cldDtStart";
            // Both editors share one handler, so a change in either raises the same
            // SelectionChanged.
            this.cldCompositeDtStart.DateChanged += new EventHandler(calComposite_SelectionChanged);
            // Custom edit format makes the editor use EditFormatString, which Bind and
            // OnCheckedChanged set.
            this.cldCompositeDtStart.EditFormat = DevExpress.Web.ASPxEditors.EditFormat.Custom;

            this.cldCompositeDtFinish = new ASPxDateEdit();
            this.cldCompositeDtFinish.ID = "cldDtFinish";
            this.cldCompositeDtFinish.DateChanged += new EventHandler(calComposite_SelectionChanged);
            this.cldCompositeDtFinish.EditFormat = DevExpress.Web.ASPxEditors.EditFormat.Custom;

            this.chkExtraCheckbox = new System.Web.UI.WebControls.CheckBox();
            // The ID is taken from this.ID at the moment the children are created.
            this.chkExtraCheckbox.ID = "Chk_" + this.ID;
            // AutoPostBack makes a toggle post back at once, so CheckedChanged runs
            // OnCheckedChanged in that request.
            this.chkExtraCheckbox.AutoPostBack = true;
            this.chkExtraCheckbox.CheckedChanged += new EventHandler(chkExtraCheckbox_CheckedChanged);

            // The order here does not set the layout; Render places each child in its own table
            // cell.
            this.Controls.Add(this.lblCompositeDtStart);
            this.Controls.Add(this.lblCompositeDtFinish);
            this.Controls.Add(this.cldCompositeDtStart);
            this.Controls.Add(this.cldCompositeDtFinish);
            this.Controls.Add(this.chkExtraCheckbox);
        }

        /// <summary>
        /// Método que desenha o controle.
        /// </summary>
        /// <param name="writer">Classe do ASP.Net que faz a renderização.</param>
        protected override void Render(HtmlTextWriter writer)
        {
            // Adiciona o estilo do controle.
            this.AddAttributesToRender(writer);

            // Inicializa a tabela.
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "1", false);
            // The cellpadding and the control's own attributes attach to the table, because
            // attributes apply to the next begin tag.
            writer.RenderBeginTag(HtmlTextWriterTag.Table);
            // <TABLE>

            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "left");
            // Text alignment applies to the first row, which holds the two captions.
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            // <TR>

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // <TD>

            this.lblCompositeDtStart.RenderControl(writer);
            // System.Web.UI.WebControls.Label

            writer.RenderEndTag();
            // </TD>

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // <TD>

            this.lblCompositeDtFinish.RenderControl(writer);
            // System.Web.UI.WebControls.Label            

            writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "right");

            // The right alignment and the id both attach to a cell opened inside the finish
            // caption's cell; the id is always "Td_cldDtFinish", built from the finish editor's
            // fixed ID.
            writer.AddAttribute("id", "Td_" + cldCompositeDtFinish.ID);
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            //<TD>

            this.chkExtraCheckbox.RenderControl(writer);
            // System.Web.UI.WebControls.CheckBox

            writer.RenderEndTag();
            // </TD>

            writer.RenderEndTag();
            // </TD>

            writer.RenderEndTag();
            // </TR>

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            //<TR>

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // <TD>
            this.cldCompositeDtStart.RenderControl(writer);
            // DevExpress.Web.ASPxEditors.ASPxDateEdit            
            writer.RenderEndTag();
            // </TD>

            writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
            // The finish editor's cell spans two columns in the second row.
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // <TD>

            this.cldCompositeDtFinish.RenderControl(writer);
            // DevExpress.Web.ASPxEditors.ASPxDateEdit

            writer.RenderEndTag();
            // </TD>

            // Fecha as tags.
            writer.RenderEndTag();
            // </TR>
            writer.RenderEndTag();
            // </TABLE>
        }

        #region CheckBox
        


        /// <summary>
        /// Propriedade que determina o tipo do Checkbox. Pode ser None, UseFilter ou CheckAll.
        /// </summary>
        [Category("BRIVALOR")]
        [Description("Tipo do Checkbox. None, UseFilter ou CheckAll.")]
        public CheckType CheckType
        {
            get
            {
                return this.checkType;
            }
            set
            {
                this.checkType = value;
            }
        }
        


        /// <summary>
        /// Applies the CheckType on every request, whether or not the checkbox is rendered.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            // Runs on every request after postback change events, so Enabled here has the final
            // say over what OnCheckedChanged set.
            base.OnPreRender(e);
            switch (checkType)
            {
                case CheckType.None:
                    // None only hides the checkbox; the editors' Enabled state is left as it was.
                    chkExtraCheckbox.Visible = false;
                    break;
                case CheckType.UseFilter:
                    chkExtraCheckbox.Visible = true;
                    chkExtraCheckbox.Text = captionExtraCheckbox;

                    // In UseFilter mode an unchecked box disables both editors.
                    this.cldCompositeDtStart.Enabled = chkExtraCheckbox.Checked;

                    this.cldCompositeDtFinish.Enabled = chkExtraCheckbox.Checked;
                    break;
                case CheckType.CheckAll:
                    chkExtraCheckbox.Visible = true;
                    // In CheckAll mode the editors post back on change, so SelectionChanged fires
                    // in the same request as the edit.
                    this.cldCompositeDtStart.AutoPostBack = true;
                    this.cldCompositeDtStart.Enabled = true;
                    this.cldCompositeDtFinish.AutoPostBack = true;
                    this.cldCompositeDtFinish.Enabled = true;

                    chkExtraCheckbox.Text = "Todos";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// In UseFilter mode, unchecking blanks both editors and checking restores the defaults
        /// from containsHR and isNull. Those fields only hold values if Bind was set during this
        /// request.
        /// </summary>
        protected virtual void OnCheckedChanged(EventArgs e)
        {
            switch (checkType)
            {
                case CheckType.UseFilter:
                    if (!this.chkExtraCheckbox.Checked)
                    {
                        this.cldCompositeDtStart.Text = string.Empty;
                        this.cldCompositeDtFinish.Text = string.Empty;
                    }
                    else
                    {
                        string de_ShortDatePattern = Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                        string de_LongTimePattern = Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongTimePattern;

                        // This repeats the Bind setter's formatting, so any change to one needs
                        // the same change in the other.
                        this.cldCompositeDtStart.AllowNull = isNull;
                        this.cldCompositeDtFinish.AllowNull = isNull;

                        if (containsHR)
                        {
                            cldCompositeDtStart.EditFormatString = de_LongTimePattern;
                            cldCompositeDtStart.DropDownButton.Visible = false;
                            cldCompositeDtStart.Text = isNull ? "" : "00:00:00";
                            cldCompositeDtFinish.EditFormatString = de_LongTimePattern;
                            cldCompositeDtFinish.DropDownButton.Visible = false;
                            cldCompositeDtFinish.Text = isNull ? "" : "23:59:59";
                        }
                        else
                        {
                            cldCompositeDtStart.EditFormatString = de_ShortDatePattern + " " + de_LongTimePattern;
                            cldCompositeDtStart.Text = isNull ? "" : DateTime.Now.Date.ToString(de_ShortDatePattern + " 00:00:00");
                            cldCompositeDtFinish.EditFormatString = de_ShortDatePattern + " " + de_LongTimePattern;
                            cldCompositeDtFinish.Text = isNull ? "" : DateTime.Now.Date.ToString(de_ShortDatePattern + " 23:59:59");
                        }
                    }

                    this.cldCompositeDtStart.Enabled = chkExtraCheckbox.Checked;
                    this.cldCompositeDtFinish.Enabled = chkExtraCheckbox.Checked;
                    break;
                case CheckType.CheckAll:
                    // In CheckAll mode, unchecking blanks both editors; checking leaves their text
                    // as it is.
                    if (!this.chkExtraCheckbox.Checked)
                    {
                        this.cldCompositeDtStart.Text = string.Empty;
                        this.cldCompositeDtFinish.Text = string.Empty;
                    }

                    break;
                default:
                    break;
            }
        }

        private void chkExtraCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            OnCheckedChanged(e);
        }
        #endregion

        [Category("BrivalorCRM")]
        public event EventHandler SelectionChanged
        {
            add
            {
                // Handlers are stored in the control's Events list under the static
                // EventSelectionChanged key.
                this.Events.AddHandler(EventSelectionChanged, value);
            }
            remove
            {
                this.Events.RemoveHandler(EventSelectionChanged, value);
            }
        }

        protected virtual void OnSelectionChanged(EventArgs e)
        {
            // Null when no handler is subscribed, so the event is raised only if someone listens.
            EventHandler handler = (EventHandler)this.Events[EventSelectionChanged];
            if (handler != null)
                handler(this, e);
        }


        /// <summary>
        /// Attached to both date editors: a postback that changes either date raises SelectionChanged.
        /// </summary>
        private void calComposite_SelectionChanged(object sender, EventArgs e)
        {
            // The sender editor and its arguments are dropped; subscribers receive this control
            // and EventArgs.Empty, so they cannot tell which editor changed.
            OnSelectionChanged(EventArgs.Empty);
        }
        /// <summary>
        /// Only the key's identity matters, and one static key serves every instance.
        /// </summary>
        private static readonly object EventSelectionChanged = new object();
    }
}
