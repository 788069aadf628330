using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;

namespace WebHostExample
{
    /// <summary>
    /// Serves site/Default.aspx in-process and uses it as a browser would: the first page, a tick
    /// of the City filter box (which posts back), then values typed and Save clicked, then the page
    /// again in the same session. Prints the page's report of each response (and its message, if
    /// any) and saves each response's HTML in the output folder (first argument, default
    /// "webhost-output" beside this program).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] pArgs)
        {
            string lOutput = Path.GetFullPath(pArgs.Length > 0 ? pArgs[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "webhost-output"));
            Directory.CreateDirectory(lOutput);
            PageHost lHost = PageHost.Start(Path.Combine(Path.GetTempPath(), "webhost-example-" + Environment.UserName));

            string lHtml = Show(lOutput, "1-first.html", lHost.Get("Default.aspx"));

            PageForm lForm = new PageForm(lHtml);
            lForm.Check("txtCity$Chk_txtCity");
            lForm.Set("__EVENTTARGET", "txtCity$Chk_txtCity");
            lHtml = Show(lOutput, "2-city-filter-ticked.html", lHost.Post("Default.aspx", lForm.Fields));

            lForm = new PageForm(lHtml);
            lForm.Set("txtName$textBox", "Alice");
            lForm.Set("txtCity$textBox", "Paris");
            lForm.Set("txtIds$textBox", "1,2");
            lForm.Check("lstTags$Chk_lstTags");
            lForm.Set("lstTags$Lst_lstTags", "1", "2");
            lForm.Set("txtNmUser$textBox", "Carol");
            lForm.Set("cmbIdSubProject$comboBox", "3");
            lForm.Click("btnSave$button", "Save");
            Show(lOutput, "3-saved.html", lHost.Post("Default.aspx", lForm.Fields));

            Show(lOutput, "4-same-session.html", lHost.Get("Default.aspx"));
            Console.WriteLine("HTML saved in " + lOutput);
            return 0;
        }

        private static string Show(string pOutput, string pFile, string pHtml)
        {
            File.WriteAllText(Path.Combine(pOutput, pFile), pHtml);
            Console.WriteLine("== " + pFile);
            Match lAlert = Regex.Match(pHtml, "alert\\(.*?\\);");
            if (lAlert.Success) Console.WriteLine("message: " + lAlert.Value);
            Match lReport = Regex.Match(pHtml, "<pre id=\"report\">\\n(.*?)\\n</pre>", RegexOptions.Singleline);
            Console.WriteLine(lReport.Success ? HttpUtility.HtmlDecode(lReport.Groups[1].Value) : Regex.Replace(pHtml, "<[^>]*>|\\s+", " "));
            return pHtml;
        }
    }
}
