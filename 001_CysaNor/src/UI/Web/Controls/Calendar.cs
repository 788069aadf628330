/*
 * A composite ASP.NET control that lays out a label, a DevExpress date editor and an optional
 * checkbox in a small table. The Bind setter switches the editor between time-only mode (bound
 * column name containing "HR") and date mode, with or without the bind's mask. The CheckType
 * setting decides how the checkbox gates the editor. In UseFilter mode an unchecked box disables
 * the editor, and Text and Date report "-1" or null. The editor's DateChanged is re-raised as
 * SelectionChanged.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxEditors;
using CysaNor.Util;
using CysaNor.Entity.Core;

namespace CysaNor.UI.Web.Controls
{
	[ToolboxData("<{0}:Calendar runat=\"server\"> </{0}:Calendar>")]
	public class Calendar : CompositeControlBase
	{
		private Label lblComposite;
		private ASPxDateEdit cldComposite;
		private CheckBox chkExtraCheckbox;
		/// <summary>
		/// Public field holding the checkbox caption, which OnPreRender applies only in UseFilter
		/// mode.
		/// </summary>
		public string captionExtraCheckbox = "Usar";
		private CheckType checkType;
		/// <summary>
		/// Set by the Bind setter. Date and OnCheckedChanged read it to choose time-only handling.
		/// </summary>
		private bool containsHR;
		/// <summary>
		/// Copied from the bind's IsNullable. When true, the editor's seed text is empty instead of
		/// midnight.
		/// </summary>
		private bool isNull;


		[Category("BRIVALOR")]
		[Bindable(true)]
		[Description("Se é negrito.")]
		public bool Bold
		{
			get 
			{
				// Child controls are created lazily, so every accessor calls EnsureChildControls
				// before touching lblComposite or cldComposite.
				EnsureChildControls();
				return lblComposite.Font.Bold;
			}
			set 
			{
				EnsureChildControls();
				lblComposite.Font.Bold = value;
			}
		}

		[Bindable(true)]
		[Description("Se permite nulo.")]
		[Category("BRIVALOR")]		
		public bool AllowNull 
		{
			get 
			{
				EnsureChildControls();
				return cldComposite.AllowNull;
			}
			set 
			{
				EnsureChildControls();
				cldComposite.AllowNull = value;
			}
		}

		[Category("BRIVALOR")]
		[Bindable(true)]
		[Description("Se é sublinhado.")]
		public bool Underline
		{
			get 
			{
				EnsureChildControls();
				return lblComposite.Font.Underline;
			}
			set 
			{
				EnsureChildControls();
				lblComposite.Font.Underline = value;
			}
		}

		[Category("BRIVALOR")]
		[Bindable(true)]
		[Description("Data selecionada do calendário como texto.")]
		public string Text
		{
			get 
			{
				EnsureChildControls();
				// In UseFilter mode an unchecked box yields the sentinel "-1" instead of the
				// editor text. Other check types ignore the checkbox here.
				if (checkType == CheckType.UseFilter && !chkExtraCheckbox.Checked)
					return "-1";
				else
					return cldComposite.Text;

			}
			set 
			{
				EnsureChildControls();
				cldComposite.Text = value;
			}
		}

		[Category("BRIVALOR")]
		[Bindable(true)]
		[Description("Data selecionada do calendário como date")]
		public DateTime? Date
		{
			get
			{
				EnsureChildControls();
				// Returns null when filtering is off or the editor is blank, so an unused control
				// never reports a date.
				if ((checkType == CheckType.UseFilter && !chkExtraCheckbox.Checked) ||
					string.IsNullOrEmpty(cldComposite.Text)) return null;
				// In time-only mode only the editor's time of day is kept and moved onto today. An
				// editor holding 14:30:00 on any day returns today at 14:30:00.
				if(containsHR)
					return DateTime.Now.Date + cldComposite.Date.TimeOfDay;
				return cldComposite.Date;
			}
			set
			{
				EnsureChildControls();
				// Setting null clears the editor text; a non-null date is assigned to the editor.
				if (value.HasValue)
					cldComposite.Date = value.Value;
				else
					cldComposite.Text = string.Empty;
			}
		}

		public Entity.Core.Bind Bind
		{
			set
			{
				EnsureChildControls();
				// Contains is case-sensitive, so only an uppercase "HR" in NmColumn selects time
				// mode. The value must not be null.
				containsHR = value.NmColumn.Contains("HR");
				isNull = value.IsNullable;
				string shortPattern = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
				string timePatern = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongTimePattern;
				cldComposite.AllowNull = isNull;
				if(containsHR)
				{
					// Time mode uses the culture's long time pattern and hides the dropdown. A
					// non-nullable field starts at 00:00:00.
					cldComposite.EditFormatString = timePatern;
					cldComposite.DropDownButton.Visible = false;
					cldComposite.Text = isNull ? "" : "00:00:00";
				}
				else
				{
					if (!value.Mask.IsEmpty())
					{
						cldComposite.EditFormatString = value.Mask;
						cldComposite.Text = isNull ? "" : DateTime.Now.Date.ToString(value.Mask);
					}
					else
					{
						// Without a mask, the format joins the culture's short date and long time
						// patterns, and the seed is today at midnight.
						cldComposite.EditFormatString = shortPattern + " " + timePatern;
						cldComposite.Text = isNull ? "" : DateTime.Now.Date.ToString(shortPattern + " 00:00:00");
					}
				}				
			}
		}

		[Category("BRIVALOR")]
		[Bindable(true)]
		[Description("Caption do label.")]
		[DefaultValue("...")]
		public string Caption
		{
			get 
			{
				EnsureChildControls();
				return lblComposite.Text;
			}
			set 
			{
				EnsureChildControls();
				lblComposite.Text = value;
			}
		}

		protected override void CreateChildControls()
		{
			//Clear the control collection to avoid duplicated entries.
			Controls.Clear();
			lblComposite = new Label();
			lblComposite.Text = "...";			
			cldComposite = new ASPxDateEdit();
			cldComposite.ID = "calendar";
			// Date changes are forwarded to the SelectionChanged event through
			// calComposite_SelectionChanged.
			cldComposite.DateChanged += new System.EventHandler(this.calComposite_SelectionChanged);

			cldComposite.EditFormat = EditFormat.Custom;

			chkExtraCheckbox = new CheckBox();
			// The checkbox ID is built from this control's ID as it stands when child controls are
			// created.
			chkExtraCheckbox.ID = "Chk_" + ID;
			// AutoPostBack makes toggling the box post back, so CheckedChanged runs on the server.
			chkExtraCheckbox.AutoPostBack = true;
			chkExtraCheckbox.CheckedChanged += new System.EventHandler(this.chkExtraCheckbox_CheckedChanged);

			Controls.Add(lblComposite);
			Controls.Add(cldComposite);
			Controls.Add(chkExtraCheckbox);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			//does the necessary attribute rendering for a control inheriting from
			//the WebControl class
			AddAttributesToRender(writer);
			// An attribute added before RenderBeginTag lands on that tag, so each Add call must
			// stay directly ahead of the element it decorates.
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "1");
			//creates a new table
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "left");
			//creates a table row
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			//creates a table column
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			//renders the label
			lblComposite.RenderControl(writer);
			writer.RenderEndTag();//td
			writer.AddStyleAttribute(HtmlTextWriterStyle.TextAlign, "right");
			// With the editor ID fixed as "calendar", this cell's id renders as "Td_calendar".
			writer.AddAttribute("id" ,"Td_" + cldComposite.ID);
			//creates a table column
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			//renders the checkbox
			chkExtraCheckbox.RenderControl(writer);
			writer.RenderEndTag();//td
			writer.RenderEndTag();//tr
			//creates a table row
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// The editor cell spans both columns of the label/checkbox row above it.
			writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "2");
			//creates a table column
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			//renders the date editor
			cldComposite.RenderControl(writer);
			writer.RenderEndTag();//td
			//closes row
			writer.RenderEndTag();//tr
			//closes table
			writer.RenderEndTag();//table
		}

		/// <summary>
		/// Get or set a various check options. This property adapter the current control behavior.
		/// Values: None, UseFilter or CheckAll
		/// </summary>
		[Category("BRIVALOR")]
		[Description("Tipo do Checkbox. None, UseFilter ou CheckAll.")]
		public CheckType CheckType
		{
			get { return checkType; }
			set { checkType = value; }
		}

		#region PreRender / CheckedChanged

		/// <summary>
		/// If checkType is CheckAll or UseFilter, the checkbox is visible. 
		/// Additionally, the caption is changed depends upon the checkType
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			// Runs on every request, so the editor's Enabled state is reapplied from the checkbox.
			switch (checkType)
			{
				case CheckType.None:
					chkExtraCheckbox.Visible = false;
					break;
				case CheckType.UseFilter:
					chkExtraCheckbox.Visible = true;
					chkExtraCheckbox.Text = captionExtraCheckbox;
					cldComposite.Enabled = chkExtraCheckbox.Checked;
					break;
				case CheckType.CheckAll:
					chkExtraCheckbox.Visible = true;
					cldComposite.AutoPostBack = true;
					cldComposite.Enabled = true;
					chkExtraCheckbox.Text = "Todos";
					break;
			}
		}

		protected virtual void OnCheckedChanged(EventArgs e)
		{
			// Unchecking in UseFilter clears the editor. Checking reseeds it from the stored
			// containsHR and isNull flags, choosing the time-only or date-plus-time format.
			switch (checkType)
			{
				case CheckType.UseFilter:
					if (!chkExtraCheckbox.Checked)
                        cldComposite.Text = string.Empty;
					else
                    {
                        string shortPattern = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
                        string longPattern = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongTimePattern;
                        cldComposite.AllowNull = isNull;
                        if (containsHR)
                        {
                            cldComposite.EditFormatString = longPattern;
                            cldComposite.DropDownButton.Visible = false;
                            cldComposite.Text = isNull ? "" : "00:00:00";
                        }
                        else
                        {
                            cldComposite.EditFormatString = shortPattern + " " + longPattern;
                            cldComposite.Text = isNull ? "" : DateTime.Now.Date.ToString(shortPattern + " 00:00:00");
                        }
                    }
					cldComposite.Enabled = chkExtraCheckbox.Checked;
					break;
				case CheckType.CheckAll:
					// In CheckAll, unchecking clears the editor text; checking leaves it as is.
					if (!chkExtraCheckbox.Checked)
						cldComposite.Text = string.Empty;
					break;
			}
		}

		private void chkExtraCheckbox_CheckedChanged(object sender, EventArgs e)
		{
			OnCheckedChanged(e);
		}
		
		#endregion

		#region SelectionChanged

		/// <summary>
		/// A static key object identifies this event's handlers in the control's Events list,
		/// shared by all instances.
		/// </summary>
		private static readonly object EventSelectionChanged = new object();

		[Category("BrivalorCRM")]
		public event EventHandler SelectionChanged
		{
			add { Events.AddHandler(EventSelectionChanged, value); }
			remove { Events.RemoveHandler(EventSelectionChanged, value); }
		}

		protected virtual void OnSelectionChanged(EventArgs e)
		{
			// The lookup yields null when nobody has subscribed, hence the check before invoking.
			EventHandler press = (EventHandler) Events[EventSelectionChanged];
			if (press != null)
				press(this, e);
		}

		private void calComposite_SelectionChanged(object sender, System.EventArgs e)
		{
			// Subscribers receive EventArgs.Empty, not the editor's original arguments.
			OnSelectionChanged(System.EventArgs.Empty);
		}

		#endregion

	}
}
