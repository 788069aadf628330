/*
 * Extension methods that give any IViewTemplate two calls, one to set and one to get a value
 * addressed by a name string; both pass the view and arguments straight to UIHelper and add no
 * logic of their own.
 */
namespace CysaNor.UI.Web
{
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Web.UI.HtmlControls;
    using CysaNor.Util;
    using CysaNor.IView;
    using CysaNor.Entity.Core;
    using CysaNor.DataBind;

    public static class WebExtension
    {
        public static void SetPropertyValue(this IViewTemplate pView, string pNmControlDotNmProperty, object pValue)
        {
            UIHelper.SetPropertyValue(pView, pNmControlDotNmProperty, pValue);
        }

        public static object GetPropertyValueFromControl(this IViewTemplate pView, string pNmControlDotNmProperty)
        {
            return UIHelper.GetPropertyValueFromControl(pView, pNmControlDotNmProperty);
        }
    }
}
