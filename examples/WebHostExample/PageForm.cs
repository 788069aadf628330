using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;

namespace WebHostExample
{
    /// <summary>
    /// The fields a browser would post from a rendered page: hidden and text inputs, ticked
    /// checkboxes and radio buttons, selected options; disabled ones are left out (Mono marks a
    /// disabled list only with the class "aspNetDisabled"). Fields can then be typed, ticked,
    /// selected or clicked before the postback.
    /// </summary>
    public class PageForm
    {
        private static readonly Regex inputTag = new Regex("<input\\b[^>]*>", RegexOptions.IgnoreCase);
        private static readonly Regex selectTag = new Regex("<select\\b([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex optionTag = new Regex("<option\\b([^>]*)>", RegexOptions.IgnoreCase);

        public PageForm(string pHtml)
        {
            Fields = new List<KeyValuePair<string, string>>();
            foreach (Match lInput in inputTag.Matches(pHtml))
            {
                string lTag = lInput.Value;
                string lType = (Attribute(lTag, "type") ?? "text").ToLowerInvariant();
                string lName = Attribute(lTag, "name");
                if (lName == null || Disabled(lTag)) continue;
                if (lType == "hidden" || lType == "text" || lType == "password")
                    Add(lName, Attribute(lTag, "value") ?? "");
                else if ((lType == "checkbox" || lType == "radio") && Attribute(lTag, "checked") != null)
                    Add(lName, Attribute(lTag, "value") ?? "on");
            }
            foreach (Match lSelect in selectTag.Matches(pHtml))
            {
                string lName = Attribute(lSelect.Groups[1].Value, "name");
                if (lName == null || Disabled(lSelect.Groups[1].Value)) continue;
                List<string> lValues = new List<string>();
                foreach (Match lOption in optionTag.Matches(lSelect.Groups[2].Value))
                    if (Attribute(lOption.Groups[1].Value, "selected") != null)
                        lValues.Add(Attribute(lOption.Groups[1].Value, "value") ?? "");
                Match lFirst = optionTag.Match(lSelect.Groups[2].Value);
                if (lValues.Count == 0 && Attribute(lSelect.Groups[1].Value, "multiple") == null && lFirst.Success)
                    lValues.Add(Attribute(lFirst.Groups[1].Value, "value") ?? "");
                foreach (string lValue in lValues) Add(lName, lValue);
            }
        }

        public List<KeyValuePair<string, string>> Fields { get; private set; }

        /// <summary>Types a value, or selects these values of a list (none: nothing selected).</summary>
        public void Set(string pName, params string[] pValues)
        {
            Fields.RemoveAll(f => f.Key == pName);
            foreach (string lValue in pValues) Add(pName, lValue);
        }

        public void Check(string pName)
        {
            Set(pName, "on");
        }

        public void Uncheck(string pName)
        {
            Set(pName);
        }

        /// <summary>The submit button pressed: its name and caption are posted.</summary>
        public void Click(string pName, string pValue = "")
        {
            Set(pName, pValue);
        }

        private void Add(string pName, string pValue)
        {
            Fields.Add(new KeyValuePair<string, string>(pName, pValue));
        }

        private static bool Disabled(string pTag)
        {
            return Attribute(pTag, "disabled") != null || (Attribute(pTag, "class") ?? "").Contains("aspNetDisabled");
        }

        private static string Attribute(string pTag, string pName)
        {
            Match lMatch = Regex.Match(pTag, "\\s" + pName + "(?:=\"([^\"]*)\")?(?=[\\s/>]|$)", RegexOptions.IgnoreCase);
            return lMatch.Success ? HttpUtility.HtmlDecode(lMatch.Groups[1].Value) : null;
        }
    }
}
