/*
 * Simulates a dialer for testing without real telephony. Each command just logs a message, and
 * outcomes that matter, such as whether a transfer succeeded, are asked of the user through dialog
 * boxes. Connect stores the DTO, picks the extension, and may start the base class's agent-state
 * polling, which here reads DIALER_STATE from ATTRIBUTE_LOCAL through ModelProxy. LoginByEx lets
 * the user pick queues, records them, and builds a login code string that it logs and
 * length-checks.
 */
using System;
using System.Data;
using CysaNor.Log;
using System.Windows.Forms;
using CysaNor.Util;
using CysaNor.DAL;
using System.Configuration;

namespace CysaNor.Dialer
{
    public class DialerTest : DialerBase
    {
        /// <summary>
        /// Declares agent state with time but no call state, and requires a model proxy, which
        /// polling and LoginByEx query through. The status timer is created stopped, and its tick
        /// turns it off again before prompting, so each enable yields a single prompt.
        /// </summary>
        public DialerTest(ILogger pLogger)
            : base(pLogger)
        {
            base.HasFormDialer = true;
            base.MustSetModelProxy = true;
            base.HasAgentState = true;
            base.HasAgentStateWithTime = true;
            base.HasCallState = false;
            tmrTestStatus = new Timer();
            this.tmrTestStatus.Tick += new System.EventHandler(this.tmrTestStatus_Tick);
            tmrTestStatus.Interval = 1500;
            tmrTestStatus.Enabled = false;
        }

        private System.Windows.Forms.Timer tmrTestStatus;

        /// <summary>
        /// The extension comes from an input box when the MustTestNuExtension setting is true, and
        /// is the fixed "99999" otherwise. dialerDTO must be stored before
        /// VerifyIfStartTmrVerifyAgentState runs, because that method reads it.
        /// </summary>
        public override void Connect(DialerDTO pDialerDTO)
        {
            this.dialerDTO = pDialerDTO;
            string aux = "DialerTest: Conectar";
            if (ConfigurationManager.AppSettings["MustTestNuExtension"].ToBool())
            {
                this.NuExtension = (new CysaNor.UI.Desktop.Forms.FrmInputBox()).StartForm("Informação", "Informe seu Ramal");
            }
            else
            {
                this.NuExtension = "99999";
            }
            this.SetDialerMessage(aux);
            VerifyIfStartTmrVerifyAgentState();
        }

        public override void Disconnect()
        {
            string aux = "DialerTest: Desconectar";
            this.SetDialerMessage(aux);
        }

        /// <summary>
        /// Answers at once: SetAnswer raises OnAnswered immediately, so a test call never rings or
        /// fails.
        /// </summary>
        public override void MakeCall(int pIdCall, string pDialNumber)
        {
            string aux = "DialerTest: Discar para " + pDialNumber;
            this.SetDialerMessage(aux);
            this.SetAnswer();
        }
        
        private void tmrTestStatus_Tick(object sender, EventArgs e)
        {
            this.tmrTestStatus.Enabled = false;
            MakeCallTestThread();
        }

        /// <summary>
        /// An empty reply simulates an answer. Anything else is converted with ToInt and reported
        /// as a disconnection code, so typing 486 raises OnDisconnection(486).
        /// </summary>
        private void MakeCallTestThread()
        {
            String pResult = (new CysaNor.UI.Desktop.Forms.FrmInputBox()).StartForm("BRIVALOR", "Retorno SIP");
            if (pResult.IsEmpty())
            {
                this.SetAnswer();
            }
            else
            {
                this.SetDisconnectionCode(pResult.ToInt());
            }
        }
        
        /// <summary>
        /// Returns 0 and, unlike the int/string overload, does not simulate an answer.
        /// </summary>
        public override int MakeCall(string pDialNumber)
        {
            string aux = "DialerTest: Discar para " + pDialNumber;
            this.SetDialerMessage(aux);
            return 0;
        }

        /// <summary>
        /// Audit and pending hangups both fall through to the plain HangUpCall and ignore the
        /// command DTO.
        /// </summary>
        public override void HangUpCallOnAudit(DialerCommandDTO pDialerCommandDTO)
        {
            SetDialerMessage("HangUpCallOnAudit_1");
            HangUpCall();
        }

        public override void HangUpCallOnPending(DialerCommandDTO pDialerCommandDTO)
        {
            SetDialerMessage("HangUpCallOnPending_1");
            HangUpCall();
        }

        /// <summary>
        /// Returns null rather than the base class's empty ReturnDTO, so callers get no result
        /// object from this dialer.
        /// </summary>
        public override CysaNor.Util.ReturnDTO MakeCallOnPending(DialerStringBuilderDTO pDialerStringBuilderDTO)
        {
            return null;
        }

        public override void AnswerCall()
        {
            string aux = "DialerTest: Atender";
            this.SetDialerMessage(aux);
        }

        public override void HangUpCall()
        {
            string aux = "DialerTest: Desligar";
            this.SetDialerMessage(aux);
        }

        public override void HoldCall()
        {
            string aux = "DialerTest: Esperar";
            this.SetDialerMessage(aux);
        }

        public override void OffHoldCall()
        {
            string aux = "DialerTest: Voltar";
            this.SetDialerMessage(aux);
        }

        /// <summary>
        /// The user's yes or no is the result; unlike the FP variants, this method leaves
        /// WasLastTransferOK untouched.
        /// </summary>
        public override bool MakeTransferCall(int pIdCall, string pDialNumber)
        {
            string aux = "DialerTest: Iniciar Transferência para " + pDialNumber;
            this.SetDialerMessage(aux);
            return UI.MessageHelperFactory.ShowQuestionBox(new DTO.ShowMessageDTO("Simular transferência com sucesso?"));
        }

        /// <summary>
        /// The dialog answer is both returned and kept in WasLastTransferOK for later checks; the
        /// blind variant below behaves the same way.
        /// </summary>
        public override bool MakeTransferCallToConsultantFP(int pIdCall, string pDialNumber)
        {
            if (UI.MessageHelperFactory.ShowQuestionBox(new DTO.ShowMessageDTO("Simular transferência com sucesso (MakeTransferCallToConsultantFP)?")))
            {
                WasLastTransferOK = true;
                return true;
            }
            else
            {
                WasLastTransferOK = false;
                return false;
            }
        }

        public override bool MakeTransferCallToConsultantBlindFP(int pIdCall, string pDialNumber)
        {
            if (UI.MessageHelperFactory.ShowQuestionBox(new DTO.ShowMessageDTO("Simular transferência com sucesso (MakeTransferCallToConsultantBlindFP)?")))
            {
                WasLastTransferOK = true;
                return true;
            }
            else
            {
                WasLastTransferOK = false;
                return false;
            }
        }

        public override void ConfirmTransferCall()
        {
            string aux = "DialerTest: Confirmar Transfer";
            this.SetDialerMessage(aux);
        }

        public override void SendDTMF(int pIdkey)
        {
            string aux = "DialerTest: Send DTMF";
            this.SetDialerMessage(aux);
        }

        public override void CancelTransferCall()
        {
            string aux = "DialerTest: Cancelar Transfer";
            this.SetDialerMessage(aux);
        }

        public override void MuteSpeaker(bool pMute)
        {
            string aux = "DialerTest: Mutar a caixa do som? " + (pMute ? "Sim" : "Não");
            this.SetDialerMessage(aux);
        }

        public override void MuteMicrophone(bool pMute)
        {
            string aux = "DialerTest: Mutar o microfone? " + (pMute ? "Sim" : "Não");
            this.SetDialerMessage(aux);
        }

        public override void ChangeSpeakerVolume(int pVolume)
        {
            string aux = "DialerTest: Mudar volume da caixa de som para " + pVolume.ToString();
            this.SetDialerMessage(aux);
        }

        public override void ChangeMicrophoneVolume(int pVolume)
        {
            string aux = "DialerTest: Mudar volume do microfone para " + pVolume.ToString();
            this.SetDialerMessage(aux);
        }

        public override void SetAvailable()
        {
            string aux = "DialerTest: SetAvailable.";
            this.SetDialerMessage(aux);
            base.SetAvailable();
        }

        public override void RejectCall()
        {
            string aux = "DialerTest: Rejeitou";
            this.SetDialerMessage(aux);
        }

        public override void StartConference()
        {
            string aux = "DialerTest: Iniciou conferência";
            this.SetDialerMessage(aux);
        }

        public override void StopConference()
        {
            string aux = "DialerTest: Terminou conferência";
            this.SetDialerMessage(aux);
        }

        /// <summary>
        /// Shows a plain message box so a tester can see that the form hook was reached.
        /// </summary>
        public override void StartForm()
        {
            this.SetDialerMessage("StartForm");
            MessageBox.Show("StartForm");
        }

        public override string GetVersion()
        {
            return "1.0";
        }

        /// <summary>
        /// Loads outbound and then inbound attend groups into
        /// attendGroupQueueListCurrentFromDataBase, logs both tables, and lets the user choose in
        /// FrmLoginMultiCallType.
        /// </summary>
        public override void LoginByEx()
        {
            SetDialerMessage("LoginByEx_start: " + dialerDTO.ToString());
            this.attendGroupQueueListCurrentFromDataBase = new AttendGroupQueueList();
            DataTable dataTableOutbound = GetDataTableAttendGroupQueueList(false);
            DataTable dataTableInbound = GetDataTableAttendGroupQueueList(true);
            this.attendGroupQueueListCurrentFromDataBase.AddItemsFromDataTable(dataTableOutbound);
            this.attendGroupQueueListCurrentFromDataBase.AddItemsFromDataTable(dataTableInbound);
            SetDialerMessage("LoginByEx_dataTableOutbound: " + DataUtil.GetDataTableAsString(dataTableOutbound));
            SetDialerMessage("LoginByEx_dataTableInbound: " + DataUtil.GetDataTableAsString(dataTableInbound));
            ReturnDTO returnDTO = new FrmLoginMultiCallType().StartForm(dataTableOutbound, dataTableInbound, dialerDTO);
            // The form returns an AttendGroupQueueList only after OK; closed without OK, the queues
            // logged before stay as they were.
            if (!returnDTO.Result)
            {
                SetDialerMessage("LoginByEx_cancel");
                return;
            }
            this.AttendGroupQueueListLogged = (AttendGroupQueueList)returnDTO.Object;
            this.CodeAccountOnThisCall = this.AttendGroupQueueListLogged.GetCodeAccountOnThisCallOutbound();
            SetDialerMessage("LoginByEx_CodeAccountOnThisCall: " + this.CodeAccountOnThisCall);

            // Builds the login code from the prefix, then each queue code followed by "#0", with
            // "*" between queues. Queues A1 and B2 give "***#10A1#0*B2#0", and external login on
            // extension 99999 turns that into "***#10A1#0*B2#0*99999".
            string code = "***#10";
            string msg = "";
            string aux = "";
            foreach (AttendGroupQueue attendGroupQueue in AttendGroupQueueListLogged)
            {
                code += (aux + attendGroupQueue.CodeAttendGroup + "#0");
                aux = "*";
                msg += attendGroupQueue.NmAttendGroupToDisplay + " | ";
            }
            // Names are joined with " | " and the trailing separator is cut at its last
            // occurrence, so "Sales | Support | " becomes "Sales | Support". With no queues, the
            // label on frmContainer is left unchanged.
            if (!string.IsNullOrEmpty(msg))
            {
                msg = msg.Substring(0, msg.LastIndexOf(" | "));
                UI.Desktop.UIHelper.SetPropertyValue(Application.OpenForms["frmContainer"], "lblAttendGroup.Text", msg);
            }

            if (dialerDTO.MustUseLoginExternal)
            {
                // Appends the extension from the DTO, not the NuExtension chosen in Connect.
                code += ("*" + dialerDTO.NuExtension);
            }

            SetDialerMessage("LoginByEx - code:" + code);

            // A code of 80 or more characters aborts the login with an exception. The selection
            // was already stored, so AttendGroupQueueListLogged and CodeAccountOnThisCall keep the
            // new values.
            if (code.Length > 79)
            {
                throw new Exception("code.Length > 79: " + code);
            }
        }

        /// <summary>
        /// Throws on every call; this dialer declares HasCallState false.
        /// </summary>
        public override string GetCallState()
        {
            throw new Exception("GetCallState");
        }

        /// <summary>
        /// Polls the first row of ATTRIBUTE_LOCAL, which needs at least one row or the tick throws.
        /// Updating only on change keeps DtLastCodeAgentState at the moment the state last changed
        /// rather than at the last poll.
        /// </summary>
        protected override void VerifyIfUpdateLastNmAgentState()
        {
            CriteriaDTO criteriaDTO = new CriteriaDTO("ATTRIBUTE_LOCAL");
            string aux = base.ModelProxy.GetFromSQL(criteriaDTO).Rows[0]["DIALER_STATE"].ToString();
            if (aux != this.LastCodeAgentState)
            {
                this.SetLastCodeAgentState(aux);
            }
        }

        /// <summary>
        /// Counts seconds since the agent state last changed, but only while the state code is "2";
        /// any other state returns -1. Since polling updates only on change, the count keeps
        /// growing for as long as the state stays "2".
        /// </summary>
        public override int QtSecInACW
        {
            get
            {
                if (LastCodeAgentState != "2")
                {
                    return -1;
                }
                return Util.DateTimeUtil.GetDiffInSeconds(this.DtLastCodeAgentState, DateTime.Now);
            }
        }
    }
}
