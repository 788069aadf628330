using CysaNor.Util;
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Controls
{
    /// <summary>
    /// Objeto ListView do Windows.
    /// </summary>
    public partial class ListView : UserCustomControlBase
    {
        #region Eventos

        /// <summary>
        /// This is a single static key for the Events list. The handlers themselves are stored per
        /// instance.
        /// </summary>
        private static readonly object EventSelectedIndexChanged = new object();

        /// <summary>
        /// Evento disparado quando há alteração no index do item selecionado.
        /// </summary>
        /// <!-- BrivalorCRM -->
        [Category("BrivalorCRM"), Description(@"Evento disparado quando há alteração no index do item selecionado.")]
        public event EventHandler SelectedIndexChanged
        {
            add { this.Events.AddHandler(EventSelectedIndexChanged, value); }
            remove { this.Events.RemoveHandler(EventSelectedIndexChanged, value); }
        }

        /// <summary>
        /// Aciona o evento com os parâmetros passados.
        /// </summary>
        /// <param name="e">Propriedades do evento.</param>
        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            // The entry is null when nobody has subscribed, so the null check avoids raising an
            // event with no handler.
            EventHandler changed = (EventHandler)Events[EventSelectedIndexChanged];
            if (changed != null)
                changed(this, e);
        }

        #endregion

        #region Propriedades

        /// <summary>
        /// Se é negrito.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Description(@"Se é negrito.")]
        public bool Bold
        {
            get
            {
                return lblUserControl.Font.Bold;
            }
            set
            {
                // A Font cannot be changed in place, so a new one is built. Only bold and
                // underline are carried over into it.
                FontStyle fs;

                if (value)
                {
                    // Underline is kept as it was, so turning bold on or off leaves underline
                    // unchanged.
                    if (lblUserControl.Font.Underline)
                        fs = FontStyle.Bold | FontStyle.Underline;
                    else
                        fs = FontStyle.Bold;
                }
                else
                {
                    if (lblUserControl.Font.Underline)
                        fs = FontStyle.Underline;
                    else
                        fs = FontStyle.Regular;
                }

                lblUserControl.Font = new Font(lblUserControl.Font, fs);
            }
        }

        /// <summary>
        /// Se é sublinhado.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Description(@"Se é sublinhado.")]
        public bool Underline
        {
            get
            {
                return lblUserControl.Font.Underline;
            }
            set
            {
                FontStyle fs;

                if (value)
                {
                    // Bold is kept as it was, so turning underline on or off leaves bold
                    // unchanged.
                    if (lblUserControl.Font.Bold)
                        fs = FontStyle.Bold | FontStyle.Underline;
                    else
                        fs = FontStyle.Underline;
                }
                else
                {
                    if (lblUserControl.Font.Bold)
                        fs = FontStyle.Bold;
                    else
                        fs = FontStyle.Regular;
                }

                lblUserControl.Font = new Font(lblUserControl.Font, fs);
            }
        }

        /// <summary>
        /// Se aceita múltiplas colunas.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Description(@"Se aceita múltiplas colunas.")]
        public bool MultiColumn { get; set; }

        /// <summary>
        /// MultiSelect do componente.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Description(@"MultiSelect do componente.")]
        [Localizable(true)]
        public bool MultiSelect
        {
            get { return lvwUserControl.MultiSelect; }
            set { lvwUserControl.MultiSelect = value; }
        }

        /// <summary>
        /// Caption do componente.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Localizable(true), Description(@"Caption do componente.")]
        public string Caption
        {
            get { return lblUserControl.Text; }
            set { lblUserControl.Text = value; }
        }

        /// <summary>
        /// Colunas do componente.
        /// </summary>
        [Category("BRIVALOR")]
        [Editor("System.Windows.Forms.Design.ColumnHeaderCollectionEditor, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(System.Drawing.Design.UITypeEditor))]
        [Description("Colunas.")]
        [Localizable(true)]
        public System.Windows.Forms.ListView.ColumnHeaderCollection Columns
        {
            get
            {
                return lvwUserControl.Columns;
            }
        }

        /// <summary>
        /// Item do componente.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Description(@"Item.")]
        [Localizable(true)]
        public System.Windows.Forms.ListView.ListViewItemCollection Items
        {
            get { return lvwUserControl.Items; }
        }

        /// <summary>
        /// Atributo que expõe as propriedades e eventos do controle.
        /// </summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Category("BRIVALOR"), Description(@"DataBindings.")]
        public ControlBindingsCollection DataBindings
        {
            get
            {
                return lvwUserControl.DataBindings;
            }
        }

        /// <summary>
        /// Tabela de origem dos dados.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Description(@"DataSource.")]
        public DataTable DataSource
        {
            get
            {
                return dtRows;
            }
            set
            {
                // A null table is ignored, so the previous rows and the previous DataSource value
                // stay in place.
                if (value != null)
                {
                    lvwUserControl.Items.Clear();
                    dtRows = value;

                    foreach (DataRow row in value.Rows)
                    {
                        // The first column always supplies the item text, so the table must have
                        // at least one column. The other columns become subitems in table order.
                        ListViewItem lviNew = new ListViewItem(row[dtRows.Columns[0].ColumnName].ToString());

                        foreach (DataColumn dc in dtRows.Columns)
                        {
                            // The first column is skipped here because it is already the item
                            // text; without this check its value would show twice.
                            if (lvwUserControl.HasColumnTag(dc.ColumnName) &&
                                dc.ColumnName != dtRows.Columns[0].ColumnName)
                            {
                                // Flag columns are shown as "Sim" or "Não" instead of the raw
                                // value, for example true shows as "Sim".
                                if (dc.ColumnName.IsBoolColumnFromName())
                                {
                                    if (!row.IsNull(dc.ColumnName) && Convert.ToBoolean(row[dc.ColumnName]))
                                        lviNew.SubItems.Add("Sim");
                                    else
                                        lviNew.SubItems.Add("Não");
                                }
                                else
                                {
                                    lviNew.SubItems.Add(row[dc.ColumnName].ToString());
                                }
                            }
                        }

                        lvwUserControl.Items.Add(lviNew);
                    }

                    // Columns are resized to their headers only after all rows are added, so the
                    // sizing runs once per fill.
                    lvwUserControl.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
                }
            }
        }

        /// <summary>
        /// Valores selecionados do Listbox.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Description(@"Valores selecionados do Listbox.")]
        public string SelectedValues
        {
            get
            {
                string strValores = "";

                foreach (ListViewItem item in lvwUserControl.SelectedItems)
                {
                    strValores = strValores + item.Text + ",";
                }

                // The trailing comma is dropped and the list is wrapped in parentheses, for
                // example selected texts 3 and 7 give "(3,7)". With nothing selected the result is
                // an empty string, not "()". Texts are neither quoted nor escaped.
                if (strValores != "")
                    strValores = "(" + strValores.Substring(0, strValores.Length - 1) + ")";

                return strValores;
            }
        }

        /// <summary>
        /// Valores selecionados do Listbox.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Description(@"Valores selecionados do Listbox.")]
        public string CheckedValues
        {
            get
            {
                string strValores = "";

                // This walks every item, so checked items count whether or not they are also
                // selected.
                foreach (ListViewItem item in lvwUserControl.Items)
                {
                    if (item.Checked)
                        strValores = strValores + item.Text.ToString() + ",";
                }

                // This uses the same format as SelectedValues: checked texts 5 and 9 give "(5,9)",
                // and nothing checked gives an empty string.
                if (strValores != "")
                    strValores = "(" + strValores.Substring(0, strValores.Length - 1) + ")";

                return strValores;
            }
        }

        /// <summary>
        /// Texto do ListBox.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description(@"Texto do ListBox.")]
        public override string Text
        {
            get
            {
                return lvwUserControl.Text;
            }
            set
            {
                lvwUserControl.Text = value;
            }
        }

        /// <summary>
        /// Se exibe o checkBox com opção para selecionar vários itens.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [Description(@"Se exibe o checkBox com opção para selecionar vários itens.")]
        public bool ChkCheckVisible
        {
            get
            {
                return chkCheck.Visible;
            }
            set
            {
                chkCheck.Visible = value;
            }
        }

        /// <summary>
        /// Se exibe o checkBox em cada linha.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [Description(@"Se exibe o checkBox em cada linha.")]
        public bool LvwUserControlCheckBoxes
        {
            get
            {
                return lvwUserControl.CheckBoxes;
            }
            set
            {
                lvwUserControl.CheckBoxes = value;
            }
        }

        /// <summary>
        /// Altura do ListBox.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description(@"Altura do ListBox.")]
        public new int Height
        {
            get
            {
                return lvwUserControl.Height;
            }
            set
            {
                // The inner list is given one pixel less than requested, so setting 200 reads back
                // as 199. Because this member hides the base Height, it applies only through this
                // type.
                lvwUserControl.Height = value - 1;
            }
        }

        /// <summary>
        /// Colunas do ListView a partir de uma tabela.
        /// </summary>
        /// <!-- BRIVALOR -->
        [Category("BRIVALOR"), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Description(@"Altura do ListBox.")]
        public DataTable DtColumns
        {
            set
            {
                // Existing columns are discarded first. Each row of the table must have a
                // "Caption" column, and each row adds one header in row order.
                lvwUserControl.Columns.Clear();

                foreach (DataRow row in value.Rows)
                {
                    ColumnHeader nc = new ColumnHeader();
                    nc.Text = row["Caption"].ToString();
                    nc.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                    lvwUserControl.Columns.Add(nc);
                }
            }
        }

        #endregion

        /// <summary>
        /// DataTable das linhas do ListView.
        /// </summary>
        DataTable dtRows = null;

        private ListViewColumnSorter lvwColumnSorter;

        /// <summary>
        /// Construtor padrão.
        /// </summary>
        public ListView()
        {
            // InitializeComponent must run first, because the sorter and the resize below both use
            // lvwUserControl.
            InitializeComponent();

            #region Objetos

            // Inicializar o gerenciador da ordenação de colunas
            this.lvwColumnSorter = new ListViewColumnSorter();

            // Atribuir o gerenciador da lista da dos itens
            this.lvwUserControl.ListViewItemSorter = lvwColumnSorter;

            #endregion

            // Permitir larguras de colunas de acordo com o conteúdo
            this.lvwUserControl.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
        }

        #region lvwUserControl

        /// <summary>
        /// Evento SelectedIndexChanged da ListBox do usercontrol.
        /// </summary>
        /// <param name="sender">Objeto que disparou o evento.</param>
        /// <param name="e">Propriedades do evento.</param>
        private void lstUserControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The event is raised again so that subscribers get this control as the sender rather
            // than the inner list.
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Evento Leave do componente.
        /// </summary>
        /// <param name="sender">Objeto que disparou o evento.</param>
        /// <param name="e">Propriedades do evento.</param>
        private void ListBox_Leave(object sender, EventArgs e)
        {
            if (this.ChangeColorOnFocus)
            {
                // Leaving always resets the list to white, whatever back color it had before it
                // got focus.
                lvwUserControl.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Evento Enter do componente.
        /// </summary>
        /// <param name="sender">Objeto que disparou o evento.</param>
        /// <param name="e">Propriedades do evento.</param>
        private void ListBox_Enter(object sender, EventArgs e)
        {
            if (this.ChangeColorOnFocus)
            {
                // FocusColor is used only while ChangeColorOnFocus is true, and the designer turns
                // that on.
                lvwUserControl.BackColor = FocusColor;
            }
        }

        /// <summary>
        /// Evento de clique na coluna, que ordena a lista.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwUserControl_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the sorted column again reverses its direction, while a new column always
            // starts ascending.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Modificar o sentido do ordenar a coluna
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Definir a coluna a ser aplicada a ordenação
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Ordenar a lista
            this.lvwUserControl.Sort();
        }

        /// <summary>
        /// Classe que possui o método utilizado para ordenar a ListView.
        /// </summary>
        private class ListViewItemComparer : IComparer
        {
            private int col;

            /// <summary>
            /// Inicializa o objeto da classe.
            /// </summary>
            public ListViewItemComparer()
            {
                col = 0;
            }

            /// <summary>
            /// Inicializa o método informando a coluna a fazer a ordenação.
            /// </summary>
            /// <param name="column"></param>
            public ListViewItemComparer(int column)
            {
                col = column;
            }

            /// <summary>
            /// Gerencia a ordenação da ListView.
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            /// <returns></returns>
            public int Compare(object x, object y)
            {
                return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
            }
        }

        /// <summary>
        /// Evento que dispara quando o checkbox de uma linha é alterado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwUserControl_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // With MultiSelect off, the checkboxes act like a single choice: checking or
            // unchecking one item clears every other item.
            if (!lvwUserControl.MultiSelect)
            {
                foreach (ListViewItem item in lvwUserControl.Items)
                {
                    if (item.Index != -1)
                        if (item.Index != e.Index)
                        {
                            item.Checked = false;
                        }
                }
            }
        }

        /// <summary>
        /// Evento que dispara quando o check com a opção de “marcar todos os itens” é alterado.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkCheck_CheckedChanged(object sender, EventArgs e)
        {
            // The header checkbox starts checked in the designer, so its first click clears all
            // rows.
            lvwUserControl.ChangeChecked(chkCheck.Checked);
        }

        #endregion lvwUserControl
    }
}
