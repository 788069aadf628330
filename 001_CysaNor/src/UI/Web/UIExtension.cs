/*
 * Extension that finds a control by id anywhere below a root, depth first. Control.FindControl
 * searches only within the root's naming container, so the method recurses into every child; a
 * null root or no match yields null.
 */
using System.Web.UI;
namespace CysaNor.UI.Web
{
    public static class UIExtension
    {
        public static Control FindControlR(this Control root, string id)
        {
            if (root != null)
            {
                Control ctl = root.FindControl(id);

                if (ctl != null)
                    return ctl;

                foreach (Control ctlChild in root.Controls)
                {
                    ctl = FindControlR(ctlChild, id);
                    if (ctl != null)
                        return ctl;
                }
            }

            return null;
        }
    }

}
