using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CysaNor.Util;

namespace CysaNor.UI.Desktop.Forms
{
    /// <summary>
    /// Lets the user pick one row of a table, shown modally. The list shows the first "NM_" column
    /// (else the first column). OK or a double-click gives Result true and the chosen DataRowView
    /// as Object; Cancel, closing the window or the timeout give Result false.
    /// </summary>
    public class FrmGetOptionDataTable : FrmModalBase
    {
        private IContainer components;
        private System.Windows.Forms.ListBox lstOptions;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Timer tmrClose;

        private ReturnDTO returnDTO;

        public FrmGetOptionDataTable()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A pMsecTimeout above zero closes the list unanswered after that many milliseconds.
        /// </summary>
        public ReturnDTO StartForm(DataTable pOptions, int pMsecTimeout)
        {
            returnDTO = new ReturnDTO();
            returnDTO.Result = false;

            lblCaption.Text = Application.ProductName;
            lstOptions.DisplayMember = GetDisplayColumn(pOptions);
            lstOptions.DataSource = pOptions;

            if (pMsecTimeout > 0)
            {
                tmrClose.Interval = pMsecTimeout;
                tmrClose.Enabled = true;
            }

            this.ActiveControl = lstOptions;
            ShowDialog();

            tmrClose.Enabled = false;
            return returnDTO;
        }

        private static string GetDisplayColumn(DataTable pOptions)
        {
            foreach (DataColumn column in pOptions.Columns)
            {
                if (column.ColumnName.StartsWith("NM_"))
                    return column.ColumnName;
            }
            return pOptions.Columns.Count > 0 ? pOptions.Columns[0].ColumnName : "";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DataRowView selectedRow = lstOptions.SelectedItem as DataRowView;

            // With nothing chosen the list stays open.
            if (selectedRow == null)
                return;

            returnDTO.Result = true;
            returnDTO.Object = selectedRow;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void tmrClose_Tick(object sender, EventArgs e)
        {
            tmrClose.Enabled = false;
            Close();
        }

        #region Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.lstOptions = new System.Windows.Forms.ListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tmrClose = new System.Windows.Forms.Timer(this.components);
            this.pnlBotton.SuspendLayout();
            this.grbContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstOptions
            // 
            this.lstOptions.Dock = DockStyle.Fill;
            this.lstOptions.Font = new Font("Verdana", 9F);
            this.lstOptions.IntegralHeight = false;
            this.lstOptions.Name = "lstOptions";
            this.lstOptions.TabIndex = 0;
            this.lstOptions.DoubleClick += new EventHandler(this.btnOK_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = AnchorStyles.None;
            this.btnOK.Cursor = Cursors.Hand;
            this.btnOK.Font = new Font("Verdana", 8.25F);
            this.btnOK.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnOK.Image = global::CysaNor.Properties.Resources.imgBtnOkSmall;
            this.btnOK.Location = new Point(120, 9);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(85, 30);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.None;
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.Font = new Font("Verdana", 8.25F);
            this.btnCancel.ForeColor = Color.FromArgb(64, 64, 64);
            this.btnCancel.Image = global::CysaNor.Properties.Resources.imgBtnCancelSmall;
            this.btnCancel.Location = new Point(215, 9);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(85, 30);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancelar";
            this.btnCancel.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // tmrClose
            // 
            this.tmrClose.Tick += new EventHandler(this.tmrClose_Tick);
            // 
            // pnlBotton, grbContent
            // 
            this.pnlBotton.Size = new Size(420, 49);
            this.pnlBotton.Controls.Add(this.btnOK);
            this.pnlBotton.Controls.Add(this.btnCancel);
            this.grbContent.Controls.Add(this.lstOptions);
            this.grbContent.Text = "Selecione uma opção";
            // 
            // FrmGetOptionDataTable
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(438, 320);
            this.Name = "FrmGetOptionDataTable";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.pnlBotton.ResumeLayout(false);
            this.grbContent.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
