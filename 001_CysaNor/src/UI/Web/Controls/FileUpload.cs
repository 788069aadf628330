/*
 * Server control that shows a caption label above a file picker, laid out as a two-row table.
 * CreateChildControls builds both children, and each property calls EnsureChildControls before
 * touching them. Render writes the table markup itself and places the children only through
 * explicit RenderControl calls. FileName is read-only and comes from the inner upload control.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace CysaNor.UI.Web.Controls
{
	[ToolboxData("<{0}:FileUpload runat=\"server\"> </{0}:FileUpload>")]
	public class FileUpload : CompositeControlBase
	{
		private Label lblComposite;
		private System.Web.UI.WebControls.FileUpload filComposite;
		
		#region Composite Properties
		
		[Description("Se é negrito.")]
		[Bindable(true)]
		[Category("BRIVALOR")]
		public bool Bold {
			// Bold and Underline call EnsureChildControls before touching lblComposite, so they
			// also work before the child controls exist.
			get {
				EnsureChildControls();
				return this.lblComposite.Font.Bold;
			} 
			set {
				EnsureChildControls();
				this.lblComposite.Font.Bold = value;
			} 
		}
		
		[Description("Se é sublinhado.")]
		[Bindable(true)]
		[Category("BRIVALOR")]		
		public bool Underline {
			get {
				EnsureChildControls();
				return this.lblComposite.Font.Underline;
			} 
			set {
				EnsureChildControls();
				this.lblComposite.Font.Underline = value;
			} 
		}
		
		[Description("Nome do arquivo.")]
		[Bindable(true)]
		[Category("BRIVALOR")]		
		public string FileName {
			get { 
				EnsureChildControls();
				return this.filComposite.FileName; 
			} 
		}
		
		[Description("Caption do label.")]			
		[DefaultValue("...")]
		[Bindable(true)]
		[Category("BRIVALOR")]
		public string Caption {
			get{ 
				EnsureChildControls();
				return this.lblComposite.Text;
			}  

			set { 
				EnsureChildControls();
				this.lblComposite.Text = value;
			}
			
		}
		#endregion
		
		#region CompositeMethods
		
		protected override void CreateChildControls()
		{			
			// Clearing first keeps a repeated call from adding a second label and picker.
			this.Controls.Clear();
			
			this.lblComposite = new Label();
			// This default caption matches the DefaultValue attribute declared on Caption.
			this.lblComposite.Text = "...";
			
			this.filComposite = new System.Web.UI.WebControls.FileUpload();
			this.filComposite.ID = "fileUpload";
			
			this.Controls.Add(this.lblComposite);
			this.Controls.Add(this.filComposite);
			
		}

		protected override void Render(HtmlTextWriter writer)
		{
			// This control's own attributes are written onto the outer table tag, and cellpadding
			// 1 is added to them.
			this.AddAttributesToRender(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "1", false);	
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);			
			this.lblComposite.RenderControl(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
			
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			writer.RenderBeginTag(HtmlTextWriterTag.Td);						
			this.filComposite.RenderControl(writer);			
			writer.RenderEndTag();
			writer.RenderEndTag();
			
			writer.RenderEndTag();
		}	
		
		#endregion
	}

}
