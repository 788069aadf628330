// Stand-in for the DevExpress ASP.NET library (DevExpress.Web.ASPxEditors, .ASPxGridView),
// written from the project's callers; it keeps only the members they call. Not DevExpress code.
// The editors render a plain <input type="text"> and read their value back on postback.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxEditors
{
    public enum EditFormat
    {
        /// <summary>The culture's short date pattern.</summary>
        Date = 0,
        /// <summary>EditFormatString.</summary>
        Custom = 1
    }

    /// <summary>The drop-down button of a date editor. Visible is held only: no calendar pop-up is rendered.</summary>
    public class DropDownButton
    {
        public DropDownButton()
        {
            Visible = true;
        }

        public bool Visible { get; set; }
    }

    /// <summary>A single-line text editor whose Text survives postbacks (ViewState plus posted value).</summary>
    public class ASPxTextEdit : WebControl, IPostBackDataHandler
    {
        public ASPxTextEdit()
            : base(HtmlTextWriterTag.Input)
        {
        }

        public string Text
        {
            get { return (string)ViewState["Text"] ?? string.Empty; }
            set { ViewState["Text"] = value; }
        }

        /// <summary>When true, changing the value posts the page back.</summary>
        public bool AutoPostBack
        {
            get { return ViewState["AutoPostBack"] != null && (bool)ViewState["AutoPostBack"]; }
            set { ViewState["AutoPostBack"] = value; }
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            if (AutoPostBack && Page != null && IsEnabled)
            {
                writer.AddAttribute(HtmlTextWriterAttribute.Onchange,
                    Page.ClientScript.GetPostBackEventReference(this, string.Empty));
            }
            base.AddAttributesToRender(writer);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page != null && IsEnabled)
            {
                Page.RegisterRequiresPostBack(this);
            }
        }

        /// <summary>Whether a posted value may replace the current Text.</summary>
        protected virtual bool AcceptsPostedText(string text)
        {
            return true;
        }

        /// <summary>Takes the posted value; true when a changed-value event is due.</summary>
        protected virtual bool LoadPostedText(string posted)
        {
            if (posted == Text || !AcceptsPostedText(posted))
            {
                return false;
            }
            Text = posted;
            return true;
        }

        /// <summary>Raises the editor's changed-value event after the postback data was loaded.</summary>
        protected virtual void RaisePostDataChangedEvent()
        {
        }

        bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string posted = postCollection[postDataKey];
            return posted != null && LoadPostedText(posted);
        }

        void IPostBackDataHandler.RaisePostDataChangedEvent()
        {
            RaisePostDataChangedEvent();
        }
    }

    /// <summary>A date/time editor: Text formatted with the edit format, Date parsed from it.</summary>
    public class ASPxDateEdit : ASPxTextEdit
    {
        private readonly DropDownButton dropDownButton = new DropDownButton();

        /// <summary>When false, an empty or unparsable posted value is rejected and the previous Text kept.</summary>
        public bool AllowNull
        {
            get { return ViewState["AllowNull"] == null || (bool)ViewState["AllowNull"]; }
            set { ViewState["AllowNull"] = value; }
        }

        public EditFormat EditFormat
        {
            get { return ViewState["EditFormat"] == null ? EditFormat.Date : (EditFormat)ViewState["EditFormat"]; }
            set { ViewState["EditFormat"] = value; }
        }

        /// <summary>.NET date format used when EditFormat is Custom.</summary>
        public string EditFormatString
        {
            get { return (string)ViewState["EditFormatString"] ?? string.Empty; }
            set { ViewState["EditFormatString"] = value; }
        }

        public DropDownButton DropDownButton
        {
            get { return dropDownButton; }
        }

        /// <summary>The date in Text; DateTime.MinValue when Text is empty or not a date.</summary>
        public DateTime Date
        {
            get
            {
                DateTime date;
                return TryParse(Text, out date) ? date : DateTime.MinValue;
            }
            set { Text = value.ToString(Format, CultureInfo.CurrentCulture); }
        }

        private string Format
        {
            get
            {
                if (EditFormat == EditFormat.Custom && EditFormatString.Length > 0)
                {
                    return EditFormatString;
                }
                return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            }
        }

        private bool TryParse(string text, out DateTime date)
        {
            if (DateTime.TryParseExact(text, Format, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out date))
            {
                return true;
            }
            return DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.AllowWhiteSpaces, out date);
        }

        /// <summary>Raised when a posted value changes the date.</summary>
        public event EventHandler DateChanged;

        protected override bool LoadPostedText(string posted)
        {
            DateTime before = Date;
            return base.LoadPostedText(posted) && Date != before;
        }

        protected override void RaisePostDataChangedEvent()
        {
            if (DateChanged != null)
            {
                DateChanged(this, EventArgs.Empty);
            }
        }

        protected override bool AcceptsPostedText(string text)
        {
            DateTime date;
            if (text.Trim().Length == 0)
            {
                return AllowNull;
            }
            return TryParse(text, out date);
        }
    }
}

namespace DevExpress.Web.ASPxGridView
{
    /// <summary>A grid web control; the project only tests its type and sets Enabled. Renders an empty table.</summary>
    public class ASPxGridView : WebControl
    {
        public ASPxGridView()
            : base(HtmlTextWriterTag.Table)
        {
        }
    }
}
