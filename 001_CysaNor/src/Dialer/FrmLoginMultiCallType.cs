/*
 * Shows a modal picker with outbound and inbound attend groups, each list bound to its own
 * DataTable. StartForm sets up selection from the DialerDTO flags and blocks until the dialog
 * closes. On OK, btnOK_Click turns the selected rows into an AttendGroupQueueList stored in the
 * shared returnDTO. StartForm then sets Result from the final DialogResult.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CysaNor.UI.Desktop.Forms;
using CysaNor.Util;
using CysaNor.DTO;
using CysaNor.UI;

namespace CysaNor.Dialer
{
    public partial class FrmLoginMultiCallType : FrmModalBase
    {
        /// <summary>
        /// Created anew by each StartForm call; the click handlers write into it, so StartForm must
        /// run before the buttons are used.
        /// </summary>
        private ReturnDTO returnDTO;
        private DialerDTO dialerDTO;

        public FrmLoginMultiCallType()
        { 
            InitializeComponent();
        }

        public ReturnDTO StartForm(DataTable pDataTableOutbound, DataTable pDataTableInbound, DialerDTO pDialerDTO)
        {
            this.dialerDTO = pDialerDTO;
            // Result is only known after ShowDialog returns; Object stays unset unless OK
            // succeeds.
            returnDTO = new ReturnDTO();

            lstItemsOutbound.DataSource = pDataTableOutbound;
            lstItemsOutbound.DisplayMember = "NM_ATTEND_GROUP_TO_DISPLAY";
            lstItemsOutbound.ValueMember = "ID_ATTEND_GROUP";

            lstItemsInbound.DataSource = pDataTableInbound;
            lstItemsInbound.DisplayMember = "NM_ATTEND_GROUP_TO_DISPLAY";
            lstItemsInbound.ValueMember = "ID_ATTEND_GROUP";

            // The timer only closes the form, and closing without a DialogResult leaves Result
            // false.
            tmrCloseForm.Enabled = false;

            // Binding a DataSource selects the first row by default, so this clears it and no
            // inbound group is submitted unless the user picks one.
            if(!this.dialerDTO.IsInboundRequired)
            {
                this.lstItemsInbound.SelectedIndex = -1;
                this.lstItemsInbound.SelectedItems.Clear();
            }

            if(this.dialerDTO.AllowMultipleOutbound)
            {
                this.lstItemsOutbound.SelectionMode = SelectionMode.MultiExtended;
            }

            if (this.dialerDTO.AllowMultipleInbound )
            {
                this.lstItemsInbound.SelectionMode = SelectionMode.MultiExtended;
            }

            // Items must already be bound for this loop to reach them. If SelectionMode is still
            // single, each SetSelected replaces the last, leaving only the final row selected.
            if (!this.dialerDTO.AllowSelectInbound )
            {
                for(int i=0; i<lstItemsInbound.Items.Count ;i++)
                {
                    lstItemsInbound.SetSelected(i, true );
                }
                lstItemsInbound.Enabled = false;
            }

            btnCancel.Enabled = this.dialerDTO.AllowCancel ;


            ShowDialog();
            // Any way of closing other than OK, including Cancel or the timer, gives false.
            returnDTO.Result = (this.DialogResult == DialogResult.OK);
            return returnDTO;
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            AttendGroupQueueList attendGroupQueueList = new AttendGroupQueueList();

            // Inbound is checked before outbound, and returning here leaves DialogResult unset, so
            // the dialog stays open.
            if ((this.dialerDTO.IsInboundRequired) && (this.lstItemsInbound.SelectedItems.Count == 0))
            {
                MessageHelperFactory.ShowMessage(new ShowMessageDTO("Selecione um item INBOUND!"));
                return;
            }

            if ((this.dialerDTO.IsOutboundRequired) && (this.lstItemsOutbound.SelectedItems.Count == 0))
            {
                MessageHelperFactory.ShowMessage(new ShowMessageDTO("Selecione um item OUTBOUND!"));
                return;
            }

            // Outbound entries are added before inbound ones. CODE_ATTEND_GROUP and
            // NM_ATTEND_GROUP_TO_DISPLAY are read directly, while the other columns fall back to
            // "" or false when the table lacks them.
            foreach(object rowView in this.lstItemsOutbound.SelectedItems )
            {
                attendGroupQueueList.Add(new AttendGroupQueue() 
                { 
                    IsInbound = false,
                    CodeAttendGroup = (rowView as DataRowView)["CODE_ATTEND_GROUP"].ToString() ,
                    NmAttendGroupToDisplay = (rowView as DataRowView)["NM_ATTEND_GROUP_TO_DISPLAY"].ToString(),
                    CodeAccount = (rowView as DataRowView).Row.Table.Columns.Contains("CODE_ACCOUNT") ?  (rowView as DataRowView)["CODE_ACCOUNT"].ToString() : "",
                    IsPriority = (rowView as DataRowView).Row.Table.Columns.Contains("IS_PRIORITY") ? (rowView as DataRowView)["IS_PRIORITY"].ToBool() : false,
                    DeSipServer = (rowView as DataRowView).Row.Table.Columns.Contains("DE_SIP_SERVER") ? (rowView as DataRowView)["DE_SIP_SERVER"].ToString() : ""
                });
            }

            foreach (object rowView in this.lstItemsInbound.SelectedItems)
            {
                attendGroupQueueList.Add(new AttendGroupQueue()
                {
                    IsInbound = true,
                    CodeAttendGroup = (rowView as DataRowView)["CODE_ATTEND_GROUP"].ToString(),
                     NmAttendGroupToDisplay = (rowView as DataRowView)["NM_ATTEND_GROUP_TO_DISPLAY"].ToString(),
                    CodeAccount = (rowView as DataRowView).Row.Table.Columns.Contains("CODE_ACCOUNT") ?  (rowView as DataRowView)["CODE_ACCOUNT"].ToString() : "",
                    IsPriority = (rowView as DataRowView).Row.Table.Columns.Contains("IS_PRIORITY") ? (rowView as DataRowView)["IS_PRIORITY"].ToBool() : false,
                    DeSipServer = (rowView as DataRowView).Row.Table.Columns.Contains("DE_SIP_SERVER") ? (rowView as DataRowView)["DE_SIP_SERVER"].ToString() : ""
                });
            }

            returnDTO.Object = attendGroupQueueList;
            // Setting DialogResult on a modal form closes it and returns control to StartForm.
            this.DialogResult = DialogResult.OK;
        }
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // StartForm overwrites this after ShowDialog returns, and Cancel still yields false
            // there.
            returnDTO.Result = false;
            this.DialogResult = DialogResult.Cancel;
        }

        private void tmrCloseForm_Tick(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
