using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using WebHostExample;
using Xunit;

namespace CysaNor.Tests.Web
{
    /// <summary>The example site, started once for these tests in its own folder.</summary>
    public sealed class WebHostFixture : IDisposable
    {
        public WebHostFixture()
        {
            Root = Path.Combine(Path.GetTempPath(), "cysanor-web-" + Guid.NewGuid().ToString("N"));
            Host = PageHost.Start(Root);
        }

        public string Root { get; private set; }

        public PageHost Host { get; private set; }

        public void Dispose()
        {
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// The web controls, bound controls and page helpers, through the example host: its page is
    /// requested and posted back as a browser would, and its report of the values read back is
    /// checked.
    /// </summary>
    public class WebPageTests : IClassFixture<WebHostFixture>
    {
        private const string Page = "Default.aspx";
        private static readonly string today = DateTime.Today.ToString("M/d/yyyy");
        private readonly PageHost host;

        public WebPageTests(WebHostFixture pFixture)
        {
            host = pFixture.Host;
            host.NewSession();
        }

        [Fact]
        public void InputControlsRenderKeepTheirValuesAndGiveFilterValues()
        {
            string lHtml = host.Get(Page);
            Assert.Contains("<input type=\"text\" name=\"txtName$textBox\"", lHtml);
            Assert.Contains("<table id=\"btnSave\" cellpadding=\"1\">", lHtml);
            Assert.Contains("<input type=\"submit\" name=\"btnSave$button\" value=\"Save\"", lHtml);
            Assert.Contains("<input type=\"file\" name=\"filDoc$fileUpload\"", lHtml);

            lHtml = Post(lHtml, f =>
            {
                f.Set("txtName$textBox", "Alice");
                f.Set("txtIds$textBox", "1,2");
                f.Check("lstTags$Chk_lstTags");
                f.Set("lstTags$Lst_lstTags", "1", "2");
                f.Check("chkAgree$checkBox");
                f.Set("rdbYes$radioButton", "radioButton");
            });
            var lReport = Report(Post(lHtml, f => { }));

            Assert.Equal("Alice", lReport["txtName.Text"]);
            Assert.Equal("(1,2)", lReport["txtIds.SelectedValues"]);
            Assert.Equal("(1,2)", lReport["lstTags.SelectedValues"]);
            Assert.Equal("Red,Green", lReport["lstTags.SelectedTexts"]);
            Assert.Equal("True", lReport["chkAgree.Checked"]);
            Assert.Equal("True", lReport["rdbYes.Checked"]);
            Assert.Equal("Nothing saved yet", lReport["lblNote.Text"]);
            Assert.Equal("-1", lReport["txtCity.Text"]);
            Assert.Equal("-1", lReport["cmbKind.SelectedValue"]);
            Assert.Equal("-", lReport["cmbKind.SelectedText"]);
            Assert.Equal("-1", lReport["cldDay.Text"]);
            Assert.Equal("-1;-1", lReport["cldRange.Text"]);
        }

        [Theory]
        [InlineData("txtCity$Chk_txtCity", "txtCity$textBox", "Paris", "txtCity.Text", "", "Paris", "-1")]
        [InlineData("cmbKind$Chk_cmbKind", "cmbKind$comboBox", "2", "cmbKind.SelectedText", "Person", "Company", "-")]
        [InlineData("cldDay$Chk_cldDay$checkBox", "cldDay$calendar", "3/4/2021", "cldDay.Text", "{today} 00:00:00", "3/4/2021", "-1")]
        [InlineData("cldRange$Chk_cldRange", "cldRange$cldDtStart", "3/4/2021 08:00:00", "cldRange.Text",
            "{today} 00:00:00;{today} 23:59:59", "3/4/2021 08:00:00;{today} 23:59:59", "-1;-1")]
        public void TickingTheFilterBoxOpensTheInputAndUntickingClosesIt(string pCheckBox, string pInput, string pValue,
            string pPath, string pTicked, string pTyped, string pUnticked)
        {
            string lHtml = host.Get(Page);
            Assert.DoesNotContain(pInput, new PageForm(lHtml).Fields.Select(f => f.Key));

            lHtml = Post(lHtml, f => { f.Check(pCheckBox); f.Set("__EVENTTARGET", pCheckBox); });
            Assert.Contains(pInput, new PageForm(lHtml).Fields.Select(f => f.Key));
            Assert.Equal(pTicked.Replace("{today}", today), Report(lHtml)[pPath]);

            lHtml = Post(lHtml, f => f.Set(pInput, pValue));
            Assert.Equal(pTyped.Replace("{today}", today), Report(lHtml)[pPath]);

            lHtml = Post(lHtml, f => { f.Uncheck(pCheckBox); f.Set("__EVENTTARGET", pCheckBox); });
            Assert.Equal(pUnticked, Report(lHtml)[pPath]);
            Assert.DoesNotContain(pInput, new PageForm(lHtml).Fields.Select(f => f.Key));
        }

        [Fact]
        public void PostedTextAndDateChangesRaiseThePageEvents()
        {
            string lHtml = Post(host.Get(Page), f =>
            {
                f.Check("cldDay$Chk_cldDay$checkBox");
                f.Check("cldRange$Chk_cldRange");
                f.Set("__EVENTTARGET", "cldDay$Chk_cldDay$checkBox");
            });
            Assert.Equal("", Report(lHtml)["events"]);

            lHtml = Post(lHtml, f =>
            {
                f.Set("txtName$textBox", "Harbor Lights");
                f.Set("cldDay$calendar", "2/29/2024");
                f.Set("cldRange$cldDtStart", "3/1/2024 00:00:00");
                f.Set("cldRange$cldDtFinish", "3/15/2024 23:59:59");
            });
            Assert.Equal(new[] { "cldDay.SelectionChanged", "cldRange.SelectionChanged", "cldRange.SelectionChanged", "txtName.TextChanged" },
                Report(lHtml)["events"].Split(',').OrderBy(e => e));

            Assert.Equal("", Report(Post(lHtml, f => { }))["events"]);
        }

        [Fact]
        public void ListBoxFilterScriptReadsItsCheckBoxAndNothingSelectedGivesEmptyTexts()
        {
            string lHtml = host.Get(Page);
            Assert.Contains("<input id=\"lstTags_Chk_lstTags\" type=\"checkbox\" name=\"lstTags$Chk_lstTags\" onclick=\"lstTags_Chk_lstTags_checkedChanged();\" />", lHtml);
            Assert.Contains("function lstTags_Chk_lstTags_checkedChanged() { var check = document.getElementById('lstTags_Chk_lstTags');", lHtml);

            var lReport = Report(Post(lHtml, f => f.Check("lstTags$Chk_lstTags")));
            Assert.Equal("", lReport["lstTags.SelectedText"]);
            Assert.Equal("", lReport["lstTags.SelectedValues"]);
        }

        [Fact]
        public void BoundControlsAreBuiltFromTheBindsAndBindTheUserBothWays()
        {
            string lHtml = host.Get(Page);
            Assert.Contains("<option value=\"3\">East</option>", lHtml);
            Assert.Contains("<option value=\"2\">Agent</option>", lHtml);
            var lReport = Report(lHtml);
            Assert.Equal("Bob", lReport["txtNmUser.Text"]);
            Assert.Equal("bob@example.org", lReport["txtDeEmail.Text"]);
            Assert.Equal("2", lReport["cmbIdSubProject.SelectedValue"]);
            Assert.Equal("2", lReport["cmbIdRole.SelectedValue"]);
            Assert.Equal("True", lReport["chkIsActive.Checked"]);
            Assert.Equal("5/17/1990", lReport["cldDtBirth.Text"]);
            Assert.Equal("U-001", lReport["lblCodeUser.Text"]);
            Assert.Equal("-1", lReport["lstRoles.SelectedValues"]);
            Assert.Equal("-1;-1", lReport["cldPeriod.Text"]);

            lReport = Report(Post(lHtml, f =>
            {
                f.Set("txtNmUser$textBox", "Carol");
                f.Set("cmbIdSubProject$comboBox", "3");
                f.Set("cmbIdRole$comboBox", "3");
                f.Uncheck("chkIsActive$checkBox");
                f.Set("cldDtBirth$calendar", "1/2/2000");
                f.Check("lstTags$Chk_lstTags");
                f.Set("lstTags$Lst_lstTags", "1", "3");
                f.Click("btnSave$button", "Save");
            }));
            Assert.Equal("Carol|bob@example.org|3|False|2000-01-02|3 Viewer", lReport["user"]);
            Assert.Equal("(1,3)|Red,Blue", lReport["filter.lstTags"]);
            Assert.Equal("-1|-", lReport["filter.cmbKind"]);
            Assert.Equal("-1|-1", lReport["filter.txtCity"]);
        }

        [Fact]
        public void SaveShowsTheMessageAndKeepsUserAndProjectInTheSession()
        {
            string lHtml = Post(host.Get(Page), f => { f.Set("txtNmUser$textBox", "Carol"); f.Click("btnSave$button", "Save"); });
            Assert.Contains("<SCRIPT LANGUAGE='JavaScript'>alert(\"Saved \\\"Carol\\\"\\nThank you\");</SCRIPT>", lHtml);
            var lReport = Report(lHtml);
            Assert.Equal("Saved Carol", lReport["lblNote.Text"]);
            Assert.Equal("True", lReport["FindControl.txtName"]);
            Assert.Equal("CysaNor.UI.Web.Controls.ComboBox", lReport["GetControlByID.cmbIdSubProject"]);

            lReport = Report(host.Get(Page));
            Assert.Equal("Carol", lReport["session.user"]);
            Assert.Equal("7 Demo", lReport["session.project"]);

            host.NewSession();
            lReport = Report(host.Get(Page));
            Assert.Equal("", lReport["session.user"]);
            Assert.Equal("", lReport["session.project"]);
        }

        [Fact]
        public void ClearAndLockActOnEveryControlOfThePage()
        {
            string lHtml = Post(host.Get(Page), f => { f.Set("txtName$textBox", "Alice"); f.Check("chkAgree$checkBox"); f.Click("btnClear$button", "Clear"); });
            var lReport = Report(lHtml);
            Assert.Equal("", lReport["txtName.Text"]);
            Assert.Equal("", lReport["txtNmUser.Text"]);
            Assert.Equal("False", lReport["chkAgree.Checked"]);
            Assert.Equal("False", lReport["chkIsActive.Checked"]);
            Assert.Equal("", lReport["lblNote.Text"]);

            lHtml = Post(lHtml, f => f.Click("btnLock$button", "Lock"));
            Assert.DoesNotContain(new PageForm(lHtml).Fields, f => !f.Key.StartsWith("__") && !f.Key.Contains("$Hdn_"));
            Assert.Contains("<input type=\"text\" readonly=\"ReadOnly\" name=\"txtName$textBox\" disabled=\"disabled\"", lHtml);
        }

        private string Post(string pHtml, Action<PageForm> pChange)
        {
            PageForm lForm = new PageForm(pHtml);
            pChange(lForm);
            return host.Post(Page, lForm.Fields);
        }

        /// <summary>The page's report, or a failure showing the page's error text.</summary>
        private static Dictionary<string, string> Report(string pHtml)
        {
            Match lReport = Regex.Match(pHtml, "<pre id=\"report\">\\n(.*?)\\n</pre>", RegexOptions.Singleline);
            Assert.True(lReport.Success, Regex.Replace(pHtml, "<[^>]*>|\\s+", " "));
            return HttpUtility.HtmlDecode(lReport.Groups[1].Value).Split('\n')
                .ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
        }
    }
}
