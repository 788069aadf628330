/*
 * Wraps a WinForms list box in a user control, with a caption label above it and a "Utilizar"
 * check box that switches the list on and off. Most properties forward straight to the inner list.
 * The selection getters check the check box first and return placeholder values (-1, "-1" or an
 * empty string) while it is unchecked. SelectedValues and SelectedTexts build comma-separated
 * lists from the first column of each selected DataRowView. Focus colouring and the
 * SelectedIndexChanged event are relayed from the inner list to this control.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CysaNor.Entity.Core;
using CysaNor.UI.Common.Interfaces;

namespace CysaNor.UI.Desktop.Controls
{
    public partial class ListBox : UserCustomControlBase, IListBox
    {

        // key of the event
        static readonly object EventSelectedIndexChanged = new object();

        /// <summary>
        /// The designer docks the list to the bottom at a fixed 121-pixel height; switching it to
        /// Fill here lets it take whatever space the docked label leaves.
        /// </summary>
        public ListBox()
        {
            InitializeComponent();

            this.lstUserControl.Dock = DockStyle.Fill;

        }


        [Description("Se é negrito.")]
        [Category("BRIVALOR")]
        public bool Bold
        {
            get { return this.lblUserControl.Font.Bold; }
            // GDI+ fonts are immutable, so the setter builds a new Font from the current one with
            // the style recomputed and the underline flag kept; an underlined caption set to Bold
            // becomes Bold | Underline.
            set
            {
                FontStyle style;

                if (value)
                {
                    if (this.lblUserControl.Font.Underline)
                        style = FontStyle.Bold | FontStyle.Underline;
                    else
                        style = FontStyle.Bold;
                }
                else
                {
                    if (this.lblUserControl.Font.Underline)
                        style = FontStyle.Underline;
                    else
                        style = FontStyle.Regular;
                }

                this.lblUserControl.Font = new Font(this.lblUserControl.Font, style);

            }
        }

        [Description("Se é sublinhado.")]
        [Category("BRIVALOR")]
        public bool Underline
        {
            get { return this.lblUserControl.Font.Underline; }
            // Mirrors Bold: the bold flag is kept while underline is toggled, so turning underline
            // off on a bold caption leaves FontStyle.Bold.
            set
            {
                FontStyle style;

                if (value)
                {
                    if (this.lblUserControl.Font.Bold)
                        style = FontStyle.Bold | FontStyle.Underline;
                    else
                        style = FontStyle.Underline;
                }
                else
                {
                    if (this.lblUserControl.Font.Bold)
                        style = FontStyle.Bold;
                    else
                        style = FontStyle.Regular;
                }

                this.lblUserControl.Font = new Font(this.lblUserControl.Font, style);
            }
        }

        [Description("Se aceita múltiplas colunas.")]
        [Category("BRIVALOR")]
        public bool MultiColumn
        {
            get;
            set;
        }


        [Description("Caption do componente.")]
        [Category("BRIVALOR")]
        [Localizable(true)]
        public string Caption
        {
            get { return this.lblUserControl.Text; }
            set { this.lblUserControl.Text = value; }
        }

        /// <summary>
        /// Returns the inner list's bindings, so any binding added through this property attaches
        /// to the list and not to this user control.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [Description("DataBindings.")]
        [Browsable(true)]
        public ControlBindingsCollection DataBindings
        {
            get {
                return this.lstUserControl.DataBindings;
            }
        }

        [Description("DataSource.")]
        [Category("BRIVALOR")]
        public object DataSource
        {
            get
            {
                return this.lstUserControl.DataSource;
            }
            set
            {
                this.lstUserControl.DataSource = value;
            }
        }

        [Description("Item selecionado.")]
        [Category("BRIVALOR")]
        public object SelectedItem
        {
            get
            {
                return this.lstUserControl.SelectedItem;
            }
            set
            {
                this.lstUserControl.SelectedItem = value;

            }
        }


        [Description("Coleção de itens selecionados.")]
        [Category("BRIVALOR")]
        public System.Windows.Forms.ListBox.SelectedObjectCollection SelectedItems
        {
            get
            {
                return this.lstUserControl.SelectedItems;
            }
            
        }

        [Description("Index do item selecionado.")]
        [Category("BRIVALOR")]
        public int SelectedIndex
        {
            get
            {
                return this.lstUserControl.SelectedIndex;
            }
            set
            {
                this.lstUserControl.SelectedIndex = value;                
            }
        }

        [Description("Valores selecionados do Listbox.")]
        [Category("BRIVALOR")]
        public string SelectedValues
        {
            // Works only while the filter check box is checked. Each selected item must be a
            // DataRowView, and its first column, not ValueMember, is joined into a parenthesised
            // list: rows whose first column is 3 and 7 give "(3,7)". An empty selection or an
            // unchecked box gives an empty string.
            get
            {
                if (checkBox1.Checked)
                {
                    string s = "";

                    foreach (DataRowView r in SelectedItems)
                    {
                        s += r[0].ToString() + ",";
                    }

                    if (s != "")
                    {
                        // Drops the comma that the loop leaves after the last value, then wraps
                        // the rest in parentheses.
                        s = "(" + s.Substring(0, s.Length - 1) + ")";
                    }

                    return s;
                }
                else
                {
                    return "";
                }

            }
        }

        [Description("Coleção de indices do item selecionado.")]
        [Category("BRIVALOR")]
        public System.Windows.Forms.ListBox.SelectedIndexCollection SelectedIndices
        {
            get
            {
                return this.lstUserControl.SelectedIndices;
            }
        }

        [Description("Valor selecionado do DataMember.")]
        [Category("BRIVALOR")]
        public object SelectedValue
        {
            // While the box is unchecked, the getter returns the boxed integer -1, not null and
            // not the list's value.
            get
            {
                if (checkBox1.Checked)
                {
                    return lstUserControl.SelectedValue;
                }
                else
                {
                    return -1;
                }
                                
            }

            // Writes are ignored while the check box is unchecked.
            set
            {
                if (checkBox1.Checked)
                {
                    lstUserControl.SelectedValue = value;                    
                }
                                                
            }


        }

        /// <summary>
        /// The getter returns the inner list's Text, which is the shown text of the selected item,
        /// or the string "-1" while the box is unchecked.
        /// </summary>
        public string SelectedText
        {
            get
            {
                if (checkBox1.Checked)
                {
                    return lstUserControl.Text;
                }
                else
                {
                    return "-1";
                }


            }

            // The setter writes through SelectedValue, so the value is matched against
            // ValueMember, and it is dropped while the box is unchecked.
            set
            {
                if (checkBox1.Checked)
                {
                    lstUserControl.SelectedValue = value;
                }


            }


        }

        /// <summary>
        /// Unlike SelectedValues, this ignores the check box and adds no parentheses: first columns
        /// 3 and 7 give "3,7". The items must still be DataRowView.
        /// </summary>
        public string SelectedTexts
        {
            get
            {
                string s = "";

                foreach (DataRowView r in SelectedItems)
                {
                    s += r[0].ToString()+",";
                }

                if (s != "")
                {
                    s = s.Substring(0, s.Length - 1);
                }

                return s;

            }
        }
        

        [Description("Tipo de seleção (multiple, single).")]
        [Category("BRIVALOR")]
        public SelectionMode SelectionMode
        {
            get
            {
                return this.lstUserControl.SelectionMode;
            }
            set
            {
                this.lstUserControl.SelectionMode = value;
            }
        }

        [Description("Texto do ListBox.")]
        [Category("BRIVALOR")]
        [Browsable(true)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public override string Text
        {

            get
            {
                return this.lstUserControl.Text;
            }
            set
            {
                this.lstUserControl.Text = value;
            }
        }

        [Description("Altura do ListBox.")]
        [Category("BRIVALOR")]
        [Browsable(true)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        public int Height
        {
            get
            {
                return this.lstUserControl.Height;
            }
            set
            {
                // The inner list is set one pixel shorter than requested, so setting 100 and
                // reading it back gives 99.
                this.lstUserControl.Height = value - 1;
            }
        }

        [Description("DisplayMember do ListBox.")]
        [Category("BRIVALOR")]
        public string DisplayMember
        {
            get
            {

                return this.lstUserControl.DisplayMember; 
            }
            set
            {
                this.lstUserControl.DisplayMember = value;                
            }

        }

        [Description("ValueMember do ListBox.")]
        [Category("BRIVALOR")]
        public string ValueMember
        {
            get
            {
                return this.lstUserControl.ValueMember;
            }
            set
            {
                this.lstUserControl.ValueMember = value;
            }
        }

        [Description("MustShowCheckBoxFilter do ListBox.")]
        [Category("BRIVALOR")]
        public bool MustShowCheckBoxFilter
        {
            get
            {
                return this.checkBox1.Visible;
            }
            // Showing the check box sets it unchecked, which disables the list and makes the
            // selection getters return placeholders until the user ticks it. Hiding it sets it
            // checked, which keeps the list enabled and the getters live.
            set
            {
                this.checkBox1.Checked = !value;
                this.checkBox1.Visible = value;
            }
        }


        [Description("Evento disparado quando há alteração no index do item selecionado.")]
        [Category("BrivalorCRM")]
        public event EventHandler SelectedIndexChanged
        {
            // Handlers are kept in the control's Events list under the static key, so no delegate
            // field is needed on each instance.
            add
            {
                Events.AddHandler( EventSelectedIndexChanged, value );                
            }
            remove
            {
                Events.RemoveHandler( EventSelectedIndexChanged, value );
                
            }
        }


        /// <summary>
        /// Looks up the combined delegate for the key when the event is raised; with no subscribers
        /// the lookup is null and nothing is invoked.
        /// </summary>
        protected virtual void OnSelectedIndexChanged( EventArgs e )
        {
            EventHandler handler = ( EventHandler )Events[EventSelectedIndexChanged];
            if ( handler != null )
                handler( this, e );
        }






        /// <summary>
        /// Relays the inner list's change as this control's event, with this control as the sender
        /// and empty arguments.
        /// </summary>
        private void lstUserControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            OnSelectedIndexChanged( EventArgs.Empty );	
        }


        /// <summary>
        /// The designer wires Enter and Leave on both this control and the inner list, so these
        /// handlers can run twice per focus change; both runs set the same colour.
        /// </summary>
        private void ListBox_Leave(object sender, EventArgs e)
        {
           
            if (ChangeColorOnFocus)
            {
                // Leaving always resets the list to white, not to any colour it had before it took
                // focus.
                lstUserControl.BackColor = System.Drawing.Color.White;                
            }


        }

        private void ListBox_Enter(object sender, EventArgs e)
        {
         
            if (ChangeColorOnFocus)
            {
                lstUserControl.BackColor = FocusColor;                
            }

        }

        /// <summary>
        /// Syncs the list's Enabled state with the check box when the box loads; with the
        /// designer's unchecked default, the list starts disabled.
        /// </summary>
        private void checkBox1_Load(object sender, EventArgs e)
        {
            lstUserControl.Enabled = checkBox1.Checked;
        }

        /// <summary>
        /// Keeps the list enabled exactly while the check box is ticked.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            lstUserControl.Enabled = checkBox1.Checked;
        }



    }


  


}
