using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using CysaNor.Util;
using CysaNor.UI.Desktop.Controls;

namespace CysaNor.UI.Desktop.Forms
{
    /// <summary>
    /// Tela de focar um campo na pesquisa
    /// </summary>
    public partial class FrmFocusControl : FrmModalBase
    {
        /// <summary>
        /// Tabela com os campos dos forms
        /// </summary>
        private DataTable dataTableControl;

        /// <summary>
        /// Nome do campo a ser focado
        /// </summary>
        private String nmControlToFocus;

        /// <summary>
        /// Construtor
        /// </summary>
        public FrmFocusControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Iniciar o Form
        /// </summary>
        /// <param name="pControl">Form do focus</param>
        /// <returns>Nome do campo focado</returns>
        public String StartForm(Control pControl)
        {
            this.KeyPreview = false;

            this.dataTableControl = new DataTable();
            this.dataTableControl.Columns.Add("ID_CONTROL");
            this.dataTableControl.Columns.Add("NM_CONTROL");

            // The table must be filled before it is bound, so the list opens with every field.
            this.ListControls(pControl);
            this.lstControlList.DataSource = this.dataTableControl;

            this.ActiveControl = this.txtNmControlForQuery;

            // This blocks until the dialog closes, so the value read below is the final choice.
            this.ShowDialog();

            return nmControlToFocus;
        }

        /// <summary>
        /// Listar os controles para escolher o focus
        /// </summary>
        /// <param name="pControl">Form do focus</param>
        private void ListControls(Control pControl)
        {

            DataRow vDataRow;

            foreach (Control vControlNested in pControl.Controls)
            {
                if (vControlNested is UI.Desktop.Controls.UserCustomControlBase)
                {
                    vDataRow = dataTableControl.NewRow();
                    vDataRow["ID_CONTROL"] = vControlNested.Name;

                    if (vControlNested is UI.Desktop.Controls.TextBox)
                    {
                        vDataRow["NM_CONTROL"] = ((UI.Desktop.Controls.TextBox)vControlNested).Caption;
                    }
                    else if (vControlNested is UI.Desktop.Controls.ComboBox)
                    {
                        vDataRow["NM_CONTROL"] = ((UI.Desktop.Controls.ComboBox)vControlNested).Caption;
                    }
                    else if (vControlNested is UI.Desktop.Controls.CheckBox)
                    {
                        vDataRow["NM_CONTROL"] = ((UI.Desktop.Controls.CheckBox)vControlNested).Text;
                    }
                    else if (vControlNested is UI.Desktop.Controls.Button)
                    {
                        vDataRow["NM_CONTROL"] = ((UI.Desktop.Controls.Button)vControlNested).Text;
                    }

                    // Custom controls of any other type are still added, with NM_CONTROL left
                    // unset.
                    dataTableControl.Rows.Add(vDataRow);
                }

                if (vControlNested.Controls.Count > 0)
                {
                    // Recursion runs for every control with children, not only custom ones, so
                    // fields inside panels and group boxes are listed too.
                    this.ListControls(vControlNested);
                }
            }
        }

        /// <summary>
        /// Keypress para enter na lista de focus
        /// </summary>
        /// <param name="sender">Objeto disparador</param>
        /// <param name="e">Argumentos da keypress</param>
        private void lstControlList_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter only closes the dialog, and the result is whatever selection set last.
            if (e.KeyChar.ToInt() == Keys.Enter.ToInt())
            {
                Close();
            }
        }

        /// <summary>
        /// Selecionar o campo a ser focado
        /// </summary>
        /// <param name="sender">Objeto disparador</param>
        /// <param name="e">Argumentos do evento</param>
        private void lstControlList_SelectedIndexChanged(object sender, EventArgs e)
        {
            System.Data.DataRowView vSelectedRow = lstControlList.SelectedItem as System.Data.DataRowView;

            if (vSelectedRow != null)
            {
                // The chosen identifier is stored on every selection change, so closing with Enter
                // returns the last highlighted row. If no selection ever happened, the method
                // returns null rather than an empty string.
                nmControlToFocus = vSelectedRow["ID_CONTROL"].ToString();
            }
        }

        /// <summary>
        /// Cancelar o focus
        /// </summary>
        /// <param name="sender">Objeto disparador</param>
        /// <param name="e">Argumentos do evento</param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel always returns an empty string, which lets the caller tell it apart from a
            // chosen field.
            nmControlToFocus = String.Empty;
            Close();
        }

        /// <summary>
        /// Usar o Data View para filtrar
        /// </summary>
        /// <param name="sender">Objeto disparador</param>
        /// <param name="e">Argumentos da keypress</param>
        private void txtNmControlForQuery_KeyUp(object sender, KeyEventArgs e)
        {
            System.Data.DataView dvFiltred = new DataView(dataTableControl);

            // Both sides of the typed text get the '%' wildcard, so a caption matches when it
            // contains the text anywhere. The text is escaped first so the user's characters are
            // matched literally and cannot break the filter expression.
            dvFiltred.RowFilter = " NM_CONTROL LIKE '%" + EscapeLikeValue(this.txtNmControlForQuery.Text) + "%'";

            // The list is rebound to a new table built from the filtered rows. It keeps the
            // ID_CONTROL and NM_CONTROL columns that DisplayMember and ValueMember rely on.
            lstControlList.DataSource = dvFiltred.ToTable();
        }

        /// <summary>
        /// Tratar os caracteres especiais do filtro LIKE
        /// </summary>
        /// <param name="pValue">Texto digitado</param>
        /// <returns>Texto seguro para o filtro</returns>
        private static String EscapeLikeValue(String pValue)
        {
            if (pValue == null)
            {
                return String.Empty;
            }

            StringBuilder vBuilder = new StringBuilder();

            foreach (char vChar in pValue)
            {
                // Wrapping a wildcard or bracket in brackets makes the DataView filter treat it as
                // a literal character, e.g. "50%" becomes "50[%]".
                if (vChar == '[' || vChar == ']' || vChar == '*' || vChar == '%')
                {
                    vBuilder.Append('[').Append(vChar).Append(']');
                }
                else if (vChar == '\'')
                {
                    // A single quote is doubled so it does not close the string literal in the
                    // filter, e.g. "D'AGUA" becomes "D''AGUA".
                    vBuilder.Append("''");
                }
                else
                {
                    vBuilder.Append(vChar);
                }
            }

            return vBuilder.ToString();
        }
    }
}
