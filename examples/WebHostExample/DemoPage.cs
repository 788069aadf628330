using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using CysaNor.DataBind;
using CysaNor.DTO;
using CysaNor.Entity.Core;
using CysaNor.UI;
using CysaNor.UI.Web;
using Cn = CysaNor.UI.Web.Controls;

namespace WebHostExample
{
    /// <summary>
    /// Code of site/Default.aspx: the declared controls, the ones UIFactory builds from the bind
    /// list, and the buttons' answers. Each response ends with a report (id "report") of the values
    /// the page reads back, one "name=value" a line.
    /// </summary>
    public class DemoPage : Page
    {
        protected Cn.TextBox txtName, txtCity, txtIds;
        protected Cn.ComboBox cmbKind;
        protected Cn.ListBox lstTags;
        protected Cn.Calendar cldDay;
        protected Cn.CalendarGroup cldRange;
        protected Cn.CheckBox chkAgree;
        protected Cn.RadioButton rdbYes;
        protected Cn.FileUpload filDoc;
        protected Cn.LabelGroup lblNote;
        protected Cn.Button btnSave, btnClear, btnLock;
        protected PlaceHolder phBound;
        protected Literal litReport;

        /// <summary>The values reported, as "control.property".</summary>
        private static readonly string[] reportPaths =
        {
            "txtName.Text", "txtCity.Text", "txtIds.SelectedValues", "cmbKind.SelectedValue", "cmbKind.SelectedText",
            "lstTags.SelectedValues", "lstTags.SelectedTexts", "lstTags.SelectedText", "cldDay.Text", "cldRange.Text",
            "chkAgree.Checked", "rdbYes.Checked", "lblNote.Text",
            "txtNmUser.Text", "txtDeEmail.Text", "cmbIdSubProject.SelectedValue", "cmbIdRole.SelectedValue", "chkIsActive.Checked", "cldDtBirth.Text",
            "lblCodeUser.Text", "lstRoles.SelectedValues", "cldPeriod.Text", "rdbMain.Checked"
        };

        private readonly BindList bindList = DemoData.UserBindList();
        private readonly List<string> report = new List<string>();

        /// <summary>The control events raised by this request's postback, in order.</summary>
        private readonly List<string> events = new List<string>();

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Built on every request, the same way, so their posted values come back to them.
            foreach (Bind lBind in bindList)
                phBound.Controls.Add((Control)DemoData.GetControl(lBind));
            txtName.TextChanged += delegate { events.Add("txtName.TextChanged"); };
            cldDay.SelectionChanged += delegate { events.Add("cldDay.SelectionChanged"); };
            cldRange.SelectionChanged += delegate { events.Add("cldRange.SelectionChanged"); };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!IsPostBack)
            {
                UIHelper.BindComboBox(cmbKind, DemoData.Kinds(), "ID", "NAME");
                UIHelper.BindListBox(lstTags, DemoData.Tags(), "ID", "NAME");
                new DataBindObjectWeb(bindList, this).DataBindControlsByObject(DemoData.SampleUser());
            }
        }

        /// <summary>
        /// Reads the bound controls back into a user and the filter controls into their binds,
        /// keeps user and project in the session and tells the user.
        /// </summary>
        protected void btnSave_Click(object sender, EventArgs e)
        {
            User lUser = new User();
            new DataBindObjectWeb(bindList, this).DataBindObjectByControls(lUser);
            report.Add("user=" + lUser.NmUser + "|" + lUser.DeEmail + "|" + lUser.IdSubProject + "|" + lUser.IsActive + "|"
                + (lUser.DtBirth.HasValue ? lUser.DtBirth.Value.ToString("yyyy-MM-dd") : "null") + "|"
                + (lUser.Role == null ? "null" : lUser.Role.IdRole + " " + lUser.Role.NmRole));

            BindList lFilters = DemoData.FilterBindList();
            new DataBindObjectWeb(lFilters, this).DataBindBindListByControls();
            foreach (Bind lBind in lFilters)
                report.Add("filter." + lBind.NmControl + "=" + lBind.VlProperty + "|" + lBind.VlText);

            DemoAppManager.Instance.User = lUser;
            DemoAppManager.Instance.Project = new Project { IdProject = 7, DeProject = "Demo" };
            UIHelper.SetPropertyValue(this, "lblNote.Text", "Saved " + lUser.NmUser);
            MessageHelperFactory.ShowMessage("Saved \"" + lUser.NmUser + "\"\\nThank you", MessageType.Information);
        }

        protected void btnClear_Click(object sender, EventArgs e)
        {
            UIHelper.ClearControls(Form);
        }

        protected void btnLock_Click(object sender, EventArgs e)
        {
            UIHelper.EnableControls(Form, false);
            UIHelper.ReadOnlyControls(Form, true);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            foreach (string lPath in reportPaths)
                report.Add(lPath + "=" + UIHelper.GetPropertyValueFromControl(this, lPath));
            report.Add("events=" + string.Join(",", events));
            report.Add("FindControl.txtName=" + (FindControl("txtName") != null));
            report.Add("GetControlByID.cmbIdSubProject=" + UIHelper.GetControlByID(Form, "cmbIdSubProject"));
            User lUser = DemoAppManager.Instance.User;
            Project lProject = DemoAppManager.Instance.Project;
            report.Add("session.user=" + lUser.NmUser);
            report.Add("session.project=" + (lProject == null ? "" : lProject.IdProject + " " + lProject.DeProject));
            litReport.Text = "<pre id=\"report\">\n" + HttpUtility.HtmlEncode(string.Join("\n", report)) + "\n</pre>";
        }
    }
}
