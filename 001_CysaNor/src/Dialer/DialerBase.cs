/*
 * Provides the shared state and notification plumbing that telephony dialers build on. Subclasses
 * implement the abstract call controls, while the virtual members default to doing nothing,
 * returning true, or returning placeholder values. Dialer events leave through public delegate
 * fields that the host assigns, and SetDialerMessage writes to both the dialer-message subscriber
 * and the logger. Agent and call state codes are stored with their timestamps and turned into
 * display names through DataTableTelephonyState. Attend-group and SIP-server queries go through
 * ModelProxy, so it has to be set before they run.
 */
using System;
using System.Collections.Generic;
using CysaNor.Entity.Core;
using CysaNor.Util;

namespace CysaNor.Dialer
{
    public abstract class DialerBase
    {
        /// <summary>
        /// Pause flag shared by StartPause, StartPauseSystem, SetPauseForExecute and FinishPause.
        /// It is independent of isPausedByRedial, so both can be true at once.
        /// </summary>
        protected bool isPaused = false;
        /// <summary>
        /// Assigned by subclasses (DialerTest does so in Connect). GetDataTableAttendGroupQueueList
        /// and VerifyIfStartTmrVerifyAgentState read it, so it must be set before they are called.
        /// </summary>
        protected DialerDTO dialerDTO;
        /// <summary>
        /// Set by both redial pause starts and cleared by their finishes.
        /// </summary>
        protected bool isPausedByRedial = false;
        /// <summary>
        /// Filled by subclass login code with every attend group from the database.
        /// AttendGroupQueueListLogged, by contrast, holds only the groups the agent picked.
        /// </summary>
        protected AttendGroupQueueList attendGroupQueueListCurrentFromDataBase;

        public delegate void DialerHandler(string pMsg);
        /// <summary>
        /// These are public delegate fields rather than events, so assigning with = replaces any
        /// earlier handler. The Set* helpers below raise them.
        /// </summary>
        public DialerBase.DialerHandler OnDialerMessage;

        public delegate void DisconnectionHandler(int pCode);
        public DialerBase.DisconnectionHandler OnDisconnection;

        public delegate void DisconnectionCallHandler(Call pCall);
        public DialerBase.DisconnectionCallHandler OnDisconnectionCall;

        public delegate void ShowMessageBoxHandler(string pMsg);
        public DialerBase.ShowMessageBoxHandler OnRegisterFailure;

        public delegate void ConnectedHandler();
        public DialerBase.ConnectedHandler OnRegisterSuccess;

        public delegate void AnswerHandler();
        public DialerBase.AnswerHandler OnAnswered;

        public delegate void IncomingCallHandler(BindList pBindList);
        public DialerBase.IncomingCallHandler OnIncomingCall;

        /// <summary>
        /// Cached by GetDeSipServerByIdUserAndIdProject, which overwrites it on every call and sets
        /// it to empty when no row carries the column.
        /// </summary>
        protected string deSipServer;

        protected CysaNor.Log.ILogger logger;

        /// <summary>
        /// Stored by SetBindListForHangup for subclasses to use when hanging up; the base class
        /// only logs its entries.
        /// </summary>
        protected BindList bindListForHangup;

        /// <summary>
        /// Stored by SetIdOrderForTransfer; only subclasses read it.
        /// </summary>
        protected int idOrder;

        #region Properties

        public bool IsPaused
        {
            get { return this.isPaused; }
        }

        public bool IsPausedByRedial
        {
            get { return this.isPausedByRedial; }
        }

        /// <summary>
        /// Capability flags start false and each subclass turns on the ones it supports.
        /// </summary>
        public bool HasAgentState { get; protected set; }
        public bool HasAgentStateWithTime { get; protected set; }
        public bool HasCallState { get; protected set; }
        /// <summary>
        /// Raw agent state code from SetLastCodeAgentState. LastNmAgentState holds its display name
        /// and DtLastCodeAgentState the moment it was set.
        /// </summary>
        public string LastCodeAgentState { get; protected set; }
        protected string LastNmAgentState { get; set; }
        public DateTime DtLastCodeAgentState { get; protected set; }
        public virtual bool HasDialerAnswer
        {
            get
            {
                return false;
            }
        }

        public string LastCodeCallState { get; protected set; }
        protected string LastNmCallState { get; set; }
        public DateTime DtLastCodeCallState { get; protected set; }

        /// <summary>
        /// Starts at 0 from the parameterless constructor; nothing in this class changes it.
        /// </summary>
        public int IdAttendGroupLogged { get; protected set; }

        public virtual bool GetAllowTransferCallFindingFreeLine()
        {
            return true;
        }

        public AttendGroupQueueList AttendGroupQueueListLogged { get; protected set; }

        public string CodeAccountOnThisCall { get; protected set; }

        public bool WasLastTransferOK { get; set; }        

        public virtual bool AllowExecutePause()
        {
            return true;
        }

        /// <summary>
        /// Source of choices for SetPauseForExecute. When it is null, a pause starts without asking
        /// for a reason.
        /// </summary>
        public System.Data.DataTable DataTablePause { get; set; }

        /// <summary>
        /// Maps CODE_TELEPHONY_STATE to NM_TELEPHONY_STATE, and optionally MUST_SHOW_POPUP and
        /// DE_MESSAGE_STATE, for both state setters.
        /// </summary>
        public System.Data.DataTable DataTableTelephonyState { get; set; }

        public int IdPause { get; set; }

        public int IdStatusCRM { get; set; }

        public string NmPause { get; set; }

        public string CodePauseIntegration { get; set; }

        public bool HasLoginInQueue { get; set; }

        public bool HasFormDialer { get; protected set; }

        public string NuExtension { get; set; }

        public bool MustSetModelProxy { get; set; }
        /// <summary>
        /// The setter is public but the getter is protected: the proxy is injected from outside and
        /// only dialer code can query through it. MustSetModelProxy flags the dialers that need it.
        /// </summary>
        public CysaNor.Model.IModelProxy ModelProxy { protected get; set; }

        public DialerCommandDTO DialerCommandDTOForMakeCall { get; protected set; }

        public virtual string CodeAttendGroupOnThisCall
        {
            get { return "NONE"; }
        }

        public string NmServiceCurrent { get; protected set; }
        /// <summary>
        /// Virtual so a dialer can compute it live; DialerTest derives it from the time of the last
        /// agent state change.
        /// </summary>
        public virtual int QtSecInACW { get; protected set; }


        #endregion

        /// <summary>
        /// Sets the capability flags to false and the logged attend group to 0. The timestamps stay
        /// at DateTime.MinValue and logger stays null, so SetDialerMessage needs the logger
        /// constructor.
        /// </summary>
        public DialerBase()
        {
            HasAgentState = false;
            HasLoginInQueue = false;
            MustSetModelProxy = false;
            HasFormDialer = false;
            IdAttendGroupLogged = 0;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, then stores the logger that
        /// SetDialerMessage writes to and stamps both state timestamps with the current time.
        /// </summary>
        public DialerBase(CysaNor.Log.ILogger pLogger)
            : this()
        {
            this.logger = pLogger;
            DtLastCodeAgentState = DateTime.Now;
            DtLastCodeCallState = DateTime.Now;
        }

        public CallList Calls = new CallList();

        public bool returnDisconnectedCall = true;

        public abstract void Connect(DialerDTO pDialerDTO);

        public abstract void Disconnect();

        public abstract void MakeCall(int pIdCall, string pDialNumber);

        public abstract void AnswerCall();

        public abstract void HangUpCall();

        public abstract void HoldCall();

        public abstract void OffHoldCall();

        public abstract bool MakeTransferCall(int pIdCall, string pDialNumber);

        public abstract void ConfirmTransferCall();

        public abstract void CancelTransferCall();

        public abstract void ChangeSpeakerVolume(int pVolume);

        public abstract void ChangeMicrophoneVolume(int pVolume);
        
        public abstract void RejectCall();

        public abstract void StartConference();

        public abstract void StopConference();

        public abstract void SendDTMF(int pIdkey);

        public abstract string GetVersion();

        #region Métodos Virtuais

        public virtual int MakeCall(string pDialNumber)
        {
            return -1;
        }

        public virtual void MakeCall(DialerStringBuilderDTO pDialerStringBuilderDTO)
        { }

        public virtual CysaNor.Util.ReturnDTO MakeCallOnAudit(DialerStringBuilderDTO pDialerStringBuilderDTO)
        {
            return new CysaNor.Util.ReturnDTO();
        }

        public virtual CysaNor.Util.ReturnDTO MakeCallOnPending(DialerStringBuilderDTO pDialerStringBuilderDTO)
        {
            return new CysaNor.Util.ReturnDTO();
        }

        public virtual void HangUpCallOnAudit(DialerCommandDTO pDialerCommandDTO)
        {
        }

        public virtual void HangUpCallOnPending(DialerCommandDTO pDialerCommandDTO)
        {
        }

        public virtual void HangUpCall(DialerCommandDTO pDialerCommandDTO)
        {
        }

        public virtual void SetDialerCommandDTOForMakeCall(DialerCommandDTO pDialerCommandDTOForMakeCall)
        {
            this.DialerCommandDTOForMakeCall = pDialerCommandDTOForMakeCall;
        }

        public virtual void FinishHangUpCall()
        {
        }

        /// <summary>
        /// Stores the bind list and logs one line per bind, giving its column and value. The list
        /// must not be null, since the foreach walks it.
        /// </summary>
        public virtual void SetBindListForHangup(BindList pBindListForHangup)
        {
            SetDialerMessage("SetBindListForHangup");
            this.bindListForHangup = pBindListForHangup;
            foreach (CysaNor.Entity.Core.Bind bind in bindListForHangup)
            {
                SetDialerMessage("Bind: " + bind.NmColumn + " - " + bind.VlProperty);
            }
        }

        public virtual void SetIdOrderForTransfer(int pIdOrder)
        {
            this.idOrder = pIdOrder;
        }

        public virtual bool MakeTransferCallToConsultantFP(int pIdCall, string pDialNumber)
        {
            return true;
        }

        public virtual bool MakeTransferCallToConsultantBlindFP(int pIdCall, string pDialNumber)
        {
            return true;
        }
        
        public virtual void ConfirmTransferCallFindingFreeLine()
        {
        }
        
        public virtual void ConfirmConference()
        {
        }
        
        public virtual void CancelTransferCallToConsultantFP()
        {
        }

        public virtual void MuteSpeaker(bool pMute)
        {
        }
        
        public virtual void MuteMicrophone(bool pMute)
        {
        }
        
        public virtual void StartForm()
        {
        }
        
        public virtual void HideForm()
        {
        }

        public virtual void DestroyConferenceAndMakeTransference()
        {
        }

        public virtual string GetNmFile()
        {
            return "NM_FILE_DIALER_BASE";
        }

        #endregion

        #region Métodos Auxiliares

        /// <summary>
        /// Every dialer log line passes through here. It forwards to OnDialerMessage only while
        /// mustWriteToFrmDialer is true and a handler is attached, then always writes a debug entry
        /// suffixed with the runtime class name, for example "FinishPause - DialerTest".
        /// </summary>
        public void SetDialerMessage(string pDeLogMessage)
        {
            if (mustWriteToFrmDialer && OnDialerMessage != null)
            {
                OnDialerMessage(pDeLogMessage);
            }

            logger.Debug(pDeLogMessage + " - " + this.GetType().Name);
        }

        /// <summary>
        /// Lets a subclass keep messages out of the dialer window while still logging them; starts
        /// true.
        /// </summary>
        protected bool mustWriteToFrmDialer = true;

        /// <summary>
        /// Raises OnDisconnection without a subscriber check, so a handler must be attached before
        /// a subclass reports a disconnection code. The same holds for SetDisconnectionCall,
        /// ShowMessageBox and Connected with their delegates.
        /// </summary>
        public void SetDisconnectionCode(int pCode)
        {
            OnDisconnection(pCode);
        }

        public void SetDisconnectionCall(Call pCall)
        {
            SetDialerMessage("SetDisconnectionCall_1");
            OnDisconnectionCall(pCall);
            SetDialerMessage("SetDisconnectionCall_2");
        }

        public void ShowMessageBox(string pMsg)
        {
            OnRegisterFailure(pMsg);
        }

        public void Connected()
        {
            OnRegisterSuccess();
        }

        /// <summary>
        /// Logs _1 on every call but _2 only when a handler is attached, so the log shows whether
        /// the answer notification reached anyone.
        /// </summary>
        public void SetAnswer()
        {
            SetDialerMessage("SetAnswer_1");
            if (OnAnswered != null)
            {
                SetDialerMessage("SetAnswer_2");
                OnAnswered();
            }
        }

        /// <summary>
        /// Same two-step logging as SetAnswer: the _2 line appears only when OnIncomingCall has a
        /// subscriber that receives the bind list.
        /// </summary>
        public void SetIncomingCall(BindList pBindList)
        {
            SetDialerMessage("SetIncomingCall_1");
            if (OnIncomingCall != null)
            {
                SetDialerMessage("SetIncomingCall_2");
                OnIncomingCall(pBindList);
            }
        }

        public virtual void SetAvailable()
        {
            SetDialerMessage("SetAvailable: " + (new DialerDTO()).ToString());
        }

        public virtual void ExecuteStepsBeforeShowPause()
        {
            SetDialerMessage("ExecuteStepsBeforeShowPause");
        }

        public virtual void ExecuteStepsAfterShowPause()
        {
            SetDialerMessage("ExecuteStepsAfterShowPause");
        }

        /// <summary>
        /// The default pause needs no selection, so it always succeeds; overrides may refuse by
        /// returning false.
        /// </summary>
        public virtual bool StartPause()
        {
            isPaused = true;
            return isPaused;
        }

        /// <summary>
        /// Shows the pause options from DataTablePause and sets isPaused from the user's choice. A
        /// confirmed row is copied by SetPauseData, a cancel leaves the agent unpaused, and with no
        /// table the pause starts without a reason. The result is both logged and returned.
        /// </summary>
        public bool SetPauseForExecute()
        {
            if (this.DataTablePause != null)
            {
                CysaNor.Util.ReturnDTO returnDTO = (new CysaNor.UI.Desktop.Forms.FrmGetOptionDataTable()).StartForm(this.DataTablePause, 10000);
                if (returnDTO.Result)
                {
                    this.isPaused = true;
                    SetPauseData((System.Data.DataRowView)returnDTO.Object);
                }
                else
                {
                    this.isPaused = false;
                }
            }
            else
            {
                this.isPaused = true;
            }
            SetDialerMessage("StartPause + " + this.isPaused.ToString());
            return isPaused;
        }

        /// <summary>
        /// The row must hold CODE_PAUSE_INTEGRATION, NM_PAUSE, ID_PAUSE and ID_STATUS_CRM; the two
        /// IDs are converted with ObjectExtension.ToInt.
        /// </summary>
        protected void SetPauseData(System.Data.DataRowView pDataRowView)
        {
            this.CodePauseIntegration = pDataRowView["CODE_PAUSE_INTEGRATION"].ToString();
            this.NmPause = pDataRowView["NM_PAUSE"].ToString();
            this.IdPause = CysaNor.Util.ObjectExtension.ToInt(pDataRowView["ID_PAUSE"]);
            this.IdStatusCRM = CysaNor.Util.ObjectExtension.ToInt(pDataRowView["ID_STATUS_CRM"]);
        }

        public virtual void LoginInQueue(System.Data.DataTable pDataTable, bool pAllowMultiple)
        {
        }

        public virtual void LoginByEx()
        {
        }

        /// <summary>
        /// Redial pauses only touch isPausedByRedial and leave isPaused as it was.
        /// </summary>
        public virtual void StartPauseRedial()
        {
            this.isPausedByRedial = true;
            SetDialerMessage("StartPauseRedial");
        }

        /// <summary>
        /// The base version always reports success; an override can return false to refuse the
        /// redial pause.
        /// </summary>
        public virtual bool StartPauseRedialToPreview()
        {
            this.isPausedByRedial = true;
            SetDialerMessage("StartPauseRedialToPreview");
            return true;
        }

        public virtual void FinishPauseRedialToPreview()
        {
            this.isPausedByRedial = false;
            SetDialerMessage("FinishPauseRedialToPreview");
        }

        public virtual void StartPauseSystem()
        {
            this.isPaused = true;
            SetDialerMessage("StartPauseSystem");
        }

        public virtual void FinishPause()
        {
            this.isPaused = false;
            SetDialerMessage("FinishPause");
        }

        public virtual void FinishPauseRedial()
        {
            this.isPausedByRedial = false;
            SetDialerMessage("FinishPauseRedial");
        }

        /// <summary>
        /// Only logs; no pause flag changes here.
        /// </summary>
        public virtual void FinishPauseACW()
        {
            SetDialerMessage("FinishPauseACW");
        }

        /// <summary>
        /// Null means the dialer offers no device list, and callers must handle that case.
        /// </summary>
        public virtual System.Collections.Hashtable GetDeviceInputList()
        {
            return null;
        }

        public virtual System.Collections.Hashtable GetDeviceOutpuList()
        {
            return null;
        }

        public virtual void SetAudioDeviceDefault(int pIdOutputDevice, int pIdInputDevice)
        {
        }

        public virtual void AddContact(BindList pBindList)
        {
        }

        
        public virtual void AddNumber(BindList pBindList)
        {
        }

        public virtual void HangUpCallOnInbound(DialerCommandDTO pDialerCommandDTO)
        {
            SetDialerMessage("HangUpCallOnInbound");
        }
        
        public virtual void AddContactToDialer(BindList pBindList)
        {
        }
        
        public virtual void UpdateRecordDataInfo(string pIDRecord, Dictionary<string, string> pKeyValueList)
        {
        }
        
        public virtual bool ValidateSchedule(DateTime pDtSchedule)
        {
            return true;
        }

        public virtual void ExecuteAfterProcedureComplement(string pDeResult)
        {
        }

        public virtual void VerifyIfLogoutAndLogin(string pCodeAttendGroup)
        {
        }

        public virtual void ExecuteBlindTransferSimpleOnAttend()
        {
        }

        #endregion

        #region Métodos Comuns

        /// <summary>
        /// Reads the attend groups for the connected user and project from VW_CRM_ATTEND_GROUP_DS,
        /// filtered by IS_INBOUND 1 or 0 and ordered by ID_ATTEND_GROUP_USER from highest to
        /// lowest. It uses dialerDTO and ModelProxy, so both must already be set.
        /// </summary>
        public System.Data.DataTable GetDataTableAttendGroupQueueList(bool pIsInbound)
        {
            CysaNor.DAL.CriteriaDTO criteriaDTO = new CysaNor.DAL.CriteriaDTO("VW_CRM_ATTEND_GROUP_DS");
            criteriaDTO.QueryDTOList.Add(new CysaNor.DAL.QueryDTO("ID_USER", this.dialerDTO.IdUser));
            criteriaDTO.QueryDTOList.Add(new CysaNor.DAL.QueryDTO("ID_PROJECT", this.dialerDTO.IdProject));

            if (pIsInbound)
            {
                criteriaDTO.QueryDTOList.Add(new CysaNor.DAL.QueryDTO("IS_INBOUND", 1));
            }
            else
            {
                criteriaDTO.QueryDTOList.Add(new CysaNor.DAL.QueryDTO("IS_INBOUND", 0));
            }
            criteriaDTO.SortProperties = new string[] { " ID_ATTEND_GROUP_USER DESC" };
            return ModelProxy.GetFromSQL(criteriaDTO);
        }

        /// <summary>
        /// Created only when the DTO asks for polling. As a WinForms timer, its Tick runs on the UI
        /// thread's message loop.
        /// </summary>
        private System.Windows.Forms.Timer tmrVerifyAgentState;
        /// <summary>
        /// Starts polling every 1500 ms when dialerDTO.HasTmrVerifyAgentState is true. Each tick
        /// calls the overridable VerifyIfUpdateLastNmAgentState, which does nothing in this class.
        /// </summary>
        public void VerifyIfStartTmrVerifyAgentState()
        {
            if (dialerDTO.HasTmrVerifyAgentState)
            {
                tmrVerifyAgentState = new System.Windows.Forms.Timer();
                this.tmrVerifyAgentState.Tick += new EventHandler(tmrVerifyAgentState_Tick);
                tmrVerifyAgentState.Interval = 1500;
                tmrVerifyAgentState.Enabled = true;
            }
        }

        private void tmrVerifyAgentState_Tick(object sender, EventArgs e)
        {
            VerifyIfUpdateLastNmAgentState();
        }

        protected virtual void VerifyIfUpdateLastNmAgentState()
        {
        }

        /// <summary>
        /// Returns the display name resolved by SetLastCodeAgentState, or null if no state has been
        /// set yet.
        /// </summary>
        public virtual string GetAgentState()
        {
            try
            {                
                return this.LastNmAgentState;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Stamps the code and time first, then looks up the name in DataTableTelephonyState by
        /// CODE_TELEPHONY_STATE. If no row matches or the table is null, the lookup throws and the
        /// name becomes the code plus the exception text, for example "7 | " followed by the
        /// message. Either way a state is always recorded.
        /// </summary>
        public virtual void SetLastCodeAgentState(string pCodeAgentState)
        {
            this.LastCodeAgentState = pCodeAgentState;
            this.DtLastCodeAgentState = DateTime.Now;
            SetDialerMessage("SetLastCodeAgentState: " + pCodeAgentState);
            try
            {
                this.LastNmAgentState = this.DataTableTelephonyState.Select("CODE_TELEPHONY_STATE = '" + this.LastCodeAgentState + "'")[0]["NM_TELEPHONY_STATE"].ToString();
            }
            catch (Exception ex)
            {
                this.LastNmAgentState = this.LastCodeAgentState + " | " + ex.Message;
            }
        }

        /// <summary>
        /// Returns "" before any call state exists or when the code is "10000". Otherwise it
        /// returns the time of the last change plus the name, so a change at 14:05:09 to "Busy"
        /// gives "14:05:09 - Busy".
        /// </summary>
        public virtual string GetCallState()
        {
            try
            {
                if (string.IsNullOrEmpty(this.LastNmCallState) || LastCodeCallState == "10000")
                {
                    return "";
                }
                return this.DtLastCodeCallState.ToString("HH:mm:ss - ") + this.LastNmCallState;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Uses the same lookup as SetLastCodeAgentState, with an optional popup. When the matched
        /// row has a true MUST_SHOW_POPUP, DE_MESSAGE_STATE is shown through MessageHelperFactory
        /// with a timer interval of 5000. Tables without that column never show popups.
        /// </summary>
        public virtual void SetLastCodeCallState(string pCodeCallState)
        {
            this.LastCodeCallState = pCodeCallState;
            this.DtLastCodeCallState = DateTime.Now;
            SetDialerMessage("SetLastCodeCallState: " + pCodeCallState);
            try
            {
                System.Data.DataRow dataRow = this.DataTableTelephonyState.Select("CODE_TELEPHONY_STATE = '" + this.LastCodeCallState + "'")[0];
                this.LastNmCallState = dataRow["NM_TELEPHONY_STATE"].ToString();
                if (dataRow.Table.Columns.Contains("MUST_SHOW_POPUP") && dataRow["MUST_SHOW_POPUP"].ToBool())
                {
                    SetDialerMessage("MUST_SHOW_POPUP = true");
                    UI.MessageHelperFactory.ShowMessage(new DTO.ShowMessageDTO()
                        {
                            DeStringMessage = dataRow["DE_MESSAGE_STATE"].ToString(),
                            StartTimer = true,
                            Interval = 5000
                        });
                }


            }
            catch (Exception ex)
            {
                // Any failure, including one raised by the popup after the name was set, replaces
                // the name with the code plus the exception text.
                this.LastNmCallState = this.LastCodeCallState + " | " + ex.Message;
            }
        }

        public virtual bool StartNewRecordForAudit(int pIdProject, string pCodeCallIntegration)
        {
            return true;
        }

        /// <summary>
        /// Looks up the SIP server for any given user and project, not only the connected one,
        /// using the same view. Because of the descending sort, the row with the highest
        /// ID_ATTEND_GROUP_USER wins. The value is also cached in deSipServer.
        /// </summary>
        public string GetDeSipServerByIdUserAndIdProject(int pIdUser, int pIdProject)
        {
            SetDialerMessage("GetDeSipServerByIdUserAndIdProject - pIdUser: " + pIdUser + " - pIdProject: " + pIdProject);

            CysaNor.DAL.CriteriaDTO criteriaDTO = new CysaNor.DAL.CriteriaDTO("VW_CRM_ATTEND_GROUP_DS");
            criteriaDTO.QueryDTOList.Add(new CysaNor.DAL.QueryDTO("ID_USER", pIdUser));
            criteriaDTO.QueryDTOList.Add(new CysaNor.DAL.QueryDTO("ID_PROJECT", pIdProject));
            criteriaDTO.SortProperties = new string[] { " ID_ATTEND_GROUP_USER DESC" };
            System.Data.DataTable dataTable = ModelProxy.GetFromSQL(criteriaDTO);

            // With no rows or a missing column the server is "".
            if (dataTable.Columns.Contains("DE_SIP_SERVER") && dataTable.Rows.Count > 0)
            {
                SetDialerMessage("GetDeSipServerByIdUserAndIdProject: dataTable.Columns.Contains is true");
                deSipServer = dataTable.Rows[0]["DE_SIP_SERVER"].ToStringOrEmpty();
            }
            else
            {
                deSipServer = "";
            }
            SetDialerMessage("GetDeSipServerByIdUserAndIdProject - deSipServer: " + deSipServer);
            return deSipServer;
        }

        #endregion
    }
}
