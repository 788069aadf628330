/*
 * Web form of the binder: it keeps the Form of the ASP.NET Page passed as container and finds each
 * bound control in it by the Bind's NmControl. The container must be a Page, or the cast throws.
 * The parameterless constructor leaves the form unset until SetContainer is called.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

using CysaNor.Model;
using CysaNor.Entity.Core;
using CysaNor.UI.Web;
using CysaNor.Util;

namespace CysaNor.DataBind
{
	public class DataBindObjectWeb : DataBindObjectBase
	{
		private HtmlForm htmlForm;
		
		//passado pelo construtor
		public DataBindObjectWeb(IModelProxy pModelProxy, 
			BindList pBindList, Object pContainer) : 
				base(pModelProxy, pBindList, pContainer)
		{
			this.htmlForm = ((Page)pContainer).Form;
		}
		
		public DataBindObjectWeb(Object pContainer) 
		{
			this.htmlForm = ((Page)pContainer).Form;
		}
		
		public DataBindObjectWeb()
		{
		}
		
		//passado pelo construtor
		public DataBindObjectWeb(BindList pBindList, Object pContainer) : 
				base(pBindList, pContainer)
		{
			this.htmlForm = ((Page)pContainer).Form;
		}
		
		protected override Object GetCurrentControl()
		{
			return UIHelper.GetControlByID(this.htmlForm, this.currentBind.NmControl);
		}
		
		public override void SetContainer(Object pContainer) 
		{
			this.htmlForm = ((Page)pContainer).Form;
		}
	}
}
