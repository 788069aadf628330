/*
 * Shows mailing-strategy rows from a DataTable in a checkable, sortable ListView, with a caption
 * label, a totals label and a "Selecionar" checkbox above it. Setting DataSource rebuilds the
 * headers and items, puts each row's first-column value in the item's Tag, and sums the record
 * counts into the totals label. CheckedValues, UnCheckedValues and SelectedValues join those Tags
 * into a parenthesized comma list. Column clicks update the shared ListViewColumnSorter and
 * re-sort, the inner list's SelectedIndexChanged is re-raised through this control's Events list,
 * and Enter/Leave swap the list's back color when ChangeColorOnFocus is set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CysaNor.Util;

namespace CysaNor.UI.Desktop.Controls
{
    /// <summary>
    /// ListView de estratégias de mailing
    /// </summary>
    public partial class ListViewMailingStrategy : UserCustomControlBase
    {
        /// <summary>
        /// Key for the SelectedIndexChanged handler in the Events list; the list looks handlers up
        /// by this object's identity, so add, remove and raise must all use this one instance.
        /// </summary>
        private static readonly object EventSelectedIndexChanged = new object();
        /// <summary>
        /// Last table given to DataSource; the getter returns it, and it stays null until the
        /// setter runs.
        /// </summary>
        private DataTable dtRows;

        /// <summary>
        /// Instancia a classe ListViewColumnSorter
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;

        /// <summary>
        /// Orders two ListViewItems by the text of the subitem at col; both arguments must be
        /// ListViewItems that have that subitem index, or the cast or the indexer throws.
        /// </summary>
        private class ListViewItemComparer : IComparer
        {
            private int col;

            public ListViewItemComparer()
            {
                // Column 0 is the item's own text, since SubItems[0] holds it.
                col = 0;
            }

            public ListViewItemComparer(int column)
            {
                col = column;
            }

            public int Compare(object x, object y)
            {
                return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            }
        }

        /// <summary>
        /// Construtor
        /// </summary>
        public ListViewMailingStrategy()
        {
            InitializeComponent();
            // Must come after InitializeComponent, which creates lvwUserControl; ColumnClick
            // changes this same sorter instance, so it has to be the list's ListViewItemSorter.
            lvwColumnSorter = new ListViewColumnSorter();
            this.lvwUserControl.ListViewItemSorter = lvwColumnSorter;
        }

        [Category("BRIVALOR"), Description("Se é negrito.")]
        public bool Bold
        {
            get
            {
                return this.lblUserControl.Font.Bold;
            }
            set
            {
                FontStyle lvFontStyle;
                // Rebuilds the style keeping the current underline state, e.g. an underlined
                // caption set to Bold=true becomes Bold|Underline; italic or strikeout on the font
                // is not carried over.
                if (value)
                {
                    if (this.lblUserControl.Font.Underline)
                        lvFontStyle = FontStyle.Bold | FontStyle.Underline;
                    else
                        lvFontStyle = FontStyle.Bold;
                }
                else
                {
                    if (this.lblUserControl.Font.Underline)
                        lvFontStyle = FontStyle.Underline;
                    else
                        lvFontStyle = FontStyle.Regular;
                }
                // A Font's style can't be changed in place, so a new Font is built from the
                // current one with the new style.
                this.lblUserControl.Font = new Font(this.lblUserControl.Font, lvFontStyle);
            }
        }

        [Category("BRIVALOR"), Description("Se é sublinhado.")]
        public bool Underline
        {
            get
            {
                return this.lblUserControl.Font.Underline;
            }
            set
            {
                FontStyle lvFontStyle;
                // Mirrors Bold: keeps the current bold state and only switches the underline flag.
                if (value)
                {
                    if (this.lblUserControl.Font.Bold)
                        lvFontStyle = FontStyle.Bold | FontStyle.Underline;
                    else
                        lvFontStyle = FontStyle.Underline;
                }
                else
                {
                    if (this.lblUserControl.Font.Bold)
                        lvFontStyle = FontStyle.Bold;
                    else
                        lvFontStyle = FontStyle.Regular;
                }
                this.lblUserControl.Font = new Font(this.lblUserControl.Font, lvFontStyle);
            }
        }

        [Category("BRIVALOR"), Description("Se aceita múltiplas colunas.")]
        public bool MultiColumn { get; set; }

        /// <summary>
        /// Caption do componente.
        /// </summary>
        [Category("BRIVALOR"), Localizable(true), Description("Caption do componente.")]
        public string Caption
        {
            get { return this.lblUserControl.Text; }
            set { this.lblUserControl.Text = value; }
        }

        /// <summary>
        /// DataBindings.
        /// </summary>
        [Category("BRIVALOR"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("DataBindings."), Browsable(true)]
        public ControlBindingsCollection DataBindings
        {
            // Bindings attach to the inner ListView, not to this user control.
            get { return this.lvwUserControl.DataBindings; }
        }

        /// <summary>
        /// DataSource do ListView.
        /// </summary>
        [Category("BRIVALOR"), Description("DataSource.")]
        public DataTable DataSource
        {
            get
            {
                return dtRows;
            }
            set
            {
                ColumnHeader columnHeader = null;
                // Headers are rebuilt from scratch; a null value throws at value.Columns below.
                lvwUserControl.Columns.Clear();
                foreach(DataColumn lvDataColumn in value.Columns)
                {
                    // Only the column at ordinal 1 and columns named with the "__TD" suffix get a
                    // header, e.g. ID(0), NAME(1), QT__TD(2), IS_CHECKED(3) gives headers for NAME
                    // and QT.
                    if (lvDataColumn.Ordinal != 1 && !lvDataColumn.ColumnName.EndsWith("__TD"))
                        continue;

                    columnHeader = new ColumnHeader();
                    // Tag keeps the full caption; the visible text drops the "__TD" suffix.
                    columnHeader.Tag = lvDataColumn.Caption;
                    columnHeader.Text = lvDataColumn.Caption.Replace("__TD", "");
                    columnHeader.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    lvwUserControl.Columns.Add(columnHeader);
                }
                // Stops repainting while the items are rebuilt; it must stay paired with EndUpdate
                // further down.
                lvwUserControl.BeginUpdate();
                this.lvwUserControl.Items.Clear();
                dtRows = value;
                int qtTotal   = 0;
                int qtBlocked = 0;

                // Items are collected into an array sized to the row count and added with one
                // AddRange instead of one Add per row.
                ListViewItem[] lvwItens = new ListViewItem[value.Rows.Count];
                int i = 0;

                foreach(DataRow dr in value.Rows)
                {
                    // Item text is the column-1 value, followed by one subitem per "__TD" column
                    // in table order, matching the header order built above.
                    ListViewItem lvwItem = new ListViewItem(dr[dtRows.Columns[1].ColumnName].ToString());
                    foreach (DataColumn dc in dtRows.Columns)
                    {
                        if (!dc.ColumnName.EndsWith("__TD"))
                            continue;

                        lvwItem.SubItems.Add(dr[dc.ColumnName].ToString());
                    }
                    // Each row must have IS_CHECKED, QT_RECORDS and QT_BLOCKEDS columns, or the
                    // DataRow indexer throws.
                    lvwItem.Checked    = dr["IS_CHECKED"].ToBool();
                    // The first column's value is kept in Tag; the *Values properties below read
                    // it back with ToString.
                    lvwItem.Tag        = dr[0];
                    // Totals accumulate over all rows, e.g. rows with 10/2 and 5/1 records/blocked
                    // give " - Total: 15 - Bloqueados: 3".
                    qtTotal   += dr["QT_RECORDS"].ToInt();
                    qtBlocked += dr["QT_BLOCKEDS"].ToInt();
                    lvwItens[i] = lvwItem;
                    i++;

                }
                lvwUserControl.Items.AddRange(lvwItens);
                // Runs after the items are added, so widths are computed from the filled list.
                this.lvwUserControl.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                lvwUserControl.EndUpdate();
                lblQtTotalRecords.Text = " - Total: " + (qtTotal).ToString() + " - Bloqueados: " + (qtBlocked).ToString();
            }
        }

        /// <summary>
        /// Valores selecionados.
        /// </summary>
        [Category("BRIVALOR"), Description("Valores selecionados do Listview.")]
        public string CheckedValues
        {
            get
            {
                // Builds "tag," for each checked item, then trims the last comma and wraps it:
                // tags 3 and 7 give "(3,7)"; with nothing checked it returns "" rather than "()".
                string lvItemReturn = "";
                foreach (ListViewItem lvItem in this.lvwUserControl.Items)
                {
                    if (lvItem.Checked)
                        lvItemReturn += lvItem.Tag.ToString() + ",";
                }
                if (lvItemReturn != "")
                    lvItemReturn = "(" + lvItemReturn.Substring(0, lvItemReturn.Length - 1) + ")";
                
                return lvItemReturn;
            }
        }

        /// <summary>
        /// Valores não selecionados.
        /// </summary>
        [Category("BRIVALOR"), Description("Valores não selecionados do Listview.")]
        public string UnCheckedValues
        {
            get
            {
                string lvItemReturn = "";
                // Same format as CheckedValues, but for items whose box is not ticked.
                foreach (ListViewItem lvItem in this.lvwUserControl.Items)
                {
                    if (!lvItem.Checked)
                        lvItemReturn += lvItem.Tag.ToString() + ",";
                }
                if (lvItemReturn != "")
                    lvItemReturn = "(" + lvItemReturn.Substring(0, lvItemReturn.Length - 1) + ")";

                return lvItemReturn;
            }
        }

        /// <summary>
        /// Colunas.
        /// </summary>
        [Category("BRIVALOR"), Localizable(true), Description("Colunas.")]
        [Editor("System.Windows.Forms.Design.ColumnHeaderCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        public System.Windows.Forms.ListView.ColumnHeaderCollection Columns
        {
            get { return this.lvwUserControl.Columns; }
        }

        /// <summary>
        /// Valores dos itens selecionados.
        /// </summary>
        [Category("BRIVALOR"), Description("Valores selecionados do Listbox.")]
        public string SelectedValues
        {
            get
            {
                string lvItemReturn = "";
                // SelectedItems are the highlighted rows, independent of the checkboxes.
                foreach (ListViewItem lvItem in this.lvwUserControl.SelectedItems)
                {
                    lvItemReturn += lvItem.Tag.ToString() + ",";
                }
                if (lvItemReturn != "")
                    lvItemReturn = "(" + lvItemReturn.Substring(0, lvItemReturn.Length - 1) + ")";
                return lvItemReturn;
            }
        }

        /// <summary>
        /// Text do ListBox.
        /// </summary>
        [Category("BRIVALOR"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Texto do ListBox."), Browsable(true)]
        public override string Text
        {
            // Reads and writes the inner list's Text, not this control's.
            get { return this.lvwUserControl.Text; }
            set { this.lvwUserControl.Text = value; }
        }

        /// <summary>
        /// Altura do ListBox.
        /// </summary>
        [Category("BRIVALOR"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Altura do ListBox."), Browsable(true)]
        public new int Height
        {
            get { return this.lvwUserControl.Height; }
            // Stores one less than the value on the inner list, and the getter reads the list, so
            // setting 100 reads back 99; this hides the base Height and does not resize the user
            // control itself.
            set { this.lvwUserControl.Height = value - 1; }
        }

        /// <summary>
        /// Define as colunas a partir de uma tabela de captions.
        /// </summary>
        [Category("BRIVALOR"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Description("Altura do ListBox."), Browsable(true)]
        public DataTable DtColumns
        {
            // Write-only: replaces all headers with one per row, taken from that row's "Caption"
            // column; existing items are left as they are.
            set
            {
                lvwUserControl.Columns.Clear();
                ColumnHeader TempHeader;
                foreach (DataRow dr in value.Rows)
                {
                    TempHeader = new ColumnHeader();
                    TempHeader.Text = dr["Caption"].ToString();
                    TempHeader.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    lvwUserControl.Columns.Add(TempHeader);
                }
            }
        }

        [Description("Evento disparado quando há alteração no index do item selecionado."), Category("BrivalorCRM")]
        public event EventHandler SelectedIndexChanged
        {
            // Handlers live in the Events list under the static key instead of in a delegate
            // field.
            add { Events.AddHandler(EventSelectedIndexChanged, value); }
            remove { Events.RemoveHandler(EventSelectedIndexChanged, value); }
        }

        /// <summary>
        /// Método responsável por criar eventos personalizados.
        /// </summary>
        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            // The entry is null when no handler is attached, hence the check before invoking.
            EventHandler eh = (EventHandler)Events[EventSelectedIndexChanged];
            if (eh != null)
                eh(this, e);
        }

        /// <summary>
        /// Listbox Click.
        /// </summary>
        private void lstUserControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Re-raises the inner list's event so subscribers see this control as the sender.
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Listbox Leave.
        /// </summary>
        private void ListBox_Leave(object sender, EventArgs e)
        {
            // Resets the list to white rather than to the color it had before Enter.
            if (this.ChangeColorOnFocus)
                this.lvwUserControl.BackColor = Color.White;
        }

        /// <summary>
        /// Listbox Enter.
        /// </summary>
        private void ListBox_Enter(object sender, EventArgs e)
        {
            // FocusColor comes from the base class; the designer sets it to light yellow.
            if (this.ChangeColorOnFocus)
                this.lvwUserControl.BackColor = this.FocusColor;
        }

        /// <summary>
        /// Evendo disparado quando clicada a coluna no listview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwUserControl_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                    lvwColumnSorter.Order = SortOrder.Descending;
                else
                    lvwColumnSorter.Order = SortOrder.Ascending;
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                // A newly clicked column always starts ascending; only a repeated click on the
                // same column flips the order.
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.lvwUserControl.Sort();
        }

        /// <summary>
        /// Evento disparado quando alterado o CHK Selecionar Tudo.
        /// </summary>
        private void chkCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Passes the checkbox state to ChangeChecked on the inner list; the designer starts
            // the box checked, so the first click passes false.
            this.lvwUserControl.ChangeChecked(chkCheck.Checked);
        }
    }
}
