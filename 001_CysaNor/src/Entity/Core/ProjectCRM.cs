/*
 * Holds one project's CRM configuration as a flat set of settable values: many flags, numeric
 * values and text values, plus one reference to a Project. The class has no logic of its own. The
 * constructor sets nothing, so until a value is assigned every bool is false, every number 0, and
 * every string and the Project reference null. Most properties are virtual and 24 are not. The
 * meaning, unit and format of each value are left to the code that reads it.
 */
using System;

namespace CysaNor.Entity.Core
{
    /// <summary>
    /// Marked serializable so a formatter such as the BinaryFormatter in ObjectUtil.DeepClone can
    /// write it; that works only if EntityBase and the referenced Project allow it too.
    /// </summary>
    [Serializable]
    public class ProjectCRM : EntityBase
    {
        /// <summary>
        /// An empty constructor, so each value keeps the default of its type.
        /// </summary>
        public ProjectCRM() { }

        public virtual string DeLogoProjectSmall { get; set; }
        public virtual string DeUcTransaction { get; set; }
        public virtual bool HasIndication { get; set; }
        /// <summary>
        /// The one reference to another entity; the class never sets it, so readers must allow for
        /// null.
        /// </summary>
        public virtual Project Project { get; set; }
        /// <summary>
        /// Int32 and int are the same type; nothing here ties this id to the Project above.
        /// </summary>
        public virtual Int32 IdProjectCRM { get; set; }
        public virtual bool HasAudit { get; set; }
        public virtual bool HasMaintain { get; set; }
        public virtual bool HasDefaultProduct { get; set; }
        /// <summary>
        /// Values like this one are plain ints with no range check or unit conversion here, so a
        /// negative or zero value is stored as given.
        /// </summary>
        public virtual int VlMSecWaitGetQueue { get; set; }
        public virtual string DeLogoCompanySmall { get; set; }
        public virtual bool MustShowContactInfo { get; set; }
        public virtual int QtMaxAdditional { get; set; }
        public virtual int QtMaxOrderItem { get; set; }
        public virtual int QtMaxOrderItemService { get; set; }
        public virtual bool HasExportationModule { get; set; }
        public virtual bool MustFilterStatusByProject { get; set; }
        public virtual bool HasMultiprojectModule { get; set; }
        public virtual bool AllowIndicationSchedule { get; set; }
        public virtual string DeMailingComplement { get; set; }
        public virtual int VlMsecCloseMyEnvironment { get; set; }
        public virtual bool MustExceptionInvalidProj { get; set; }
        public virtual bool HasAddressManualSearch { get; set; }
        /// <summary>
        /// The two default ids start at 0, and this class does not check them against any queue or
        /// campaign.
        /// </summary>
        public virtual int IdCampaignInBoundDefault { get; set; }
        public virtual int IdQueueInBoundDefault { get; set; }
        public virtual int VlDifDtSchedule { get; set; }
        public virtual bool MustFilterStatusByCType { get; set; }
        public virtual string DeFrmConfirmMessage { get; set; }
        public virtual bool HasReminderMessages { get; set; }
        public virtual bool HasTransferCallOutbound { get; set; }
        public virtual bool MustPersistAfterHangUp { get; set; }
        public virtual int VlMsecWaitGetQueueFail { get; set; }
        public virtual bool MustFilterTeltypeByProject { get; set; }
        public virtual bool MustFilterStatusByCallType { get; set; }
        public virtual bool MustFilterStatusByParent { get; set; }
        public virtual bool HasPending { get; set; }
        /// <summary>
        /// This is only a flag; the class holds no XML.
        /// </summary>
        public virtual bool MustUseContextBindByXML { get; set; }
        public virtual bool HasTransaction { get; set; }
        public virtual int QtMaxSaveDataClick { get; set; }
        public virtual string DeCallPrefix { get; set; }
        /// <summary>
        /// QtMaxTelErrors and QtSecondsTelError further down are separate ints, and no link between
        /// them is enforced.
        /// </summary>
        public virtual int QtMaxTelErrors { get; set; }
        public virtual bool HasScheduleInbound { get; set; }
        public virtual bool HasScript { get; set; }
        public virtual int IdDoNotCallFinalizerType { get; set; }
        public virtual int VlMsecMinToConfirmAuditOffLine { get; set; }
        public virtual int QtMaxOffLineReturnedToOperator { get; set; }
        /// <summary>
        /// Text settings like this are stored as one string, and any splitting into parts happens
        /// in the code that reads them.
        /// </summary>
        public virtual string NmColumnsInvisibleInbound { get; set; }
        public virtual bool HasApproach { get; set; }
        public virtual bool HasSchedule { get; set; }
        public virtual int VlMsecOnlyHangupContact { get; set; }
        public virtual string DeCallIntegrationUrl { get; set; }
        public virtual string DeEmailTelNotify { get; set; }
        public virtual int QtSecondsTelError { get; set; }
        public virtual bool MustStopOnRecordError { get; set; }
        public virtual bool MustBlockDDDDifMailing { get; set; }
        /// <summary>
        /// Each of the MustBlock... flags stands alone; the class sets none of them from another.
        /// </summary>
        public virtual bool MustBlockPhoneEqualUser { get; set; }
        public virtual bool MustBlockPhoneDifMailing { get; set; }
        public virtual bool MustBlockPhoneDifCodeMaili { get; set; }
        public virtual bool HasIndicationInbound { get; set; }
        public virtual bool MustExecAfterPersistOrder { get; set; }
        public virtual string NmPropBindListComplement { get; set; }
        public virtual string NuPhoneDialAfterHangup { get; set; }
        public virtual bool MustRestrictDDDByTime { get; set; }
        /// <summary>
        /// Like the other Ids... fields this is a single string, and this class neither parses nor
        /// validates it.
        /// </summary>
        public virtual string IdsModulesAllowEditAddress { get; set; }
        public virtual bool MustBlockPersonScheduInbou { get; set; }
        public virtual bool HasSoftPhoneAudit { get; set; }
        public virtual bool HasSoftPhoneInbound { get; set; }
        public virtual bool HasStatusPhoneLocalization { get; set; }
        public virtual bool AllowShowCallListAttend { get; set; }
        public virtual bool IsCallListAttendByObs { get; set; }
        /// <summary>
        /// IdsCallTypesWithRedial is one more opaque string; the class does not relate it to the
        /// redial counts further down.
        /// </summary>
        public virtual string IdsCallTypesWithRedial { get; set; }
        public virtual bool MustFilterByReschedule { get; set; }
        /// <summary>
        /// A plain count whose default is 0, which is also a value that can be stored, so the class
        /// cannot tell an unset value from zero.
        /// </summary>
        public virtual int QtMaxNewsTelephones { get; set; }
        public virtual string NmParametersGetMailingDTO { get; set; }
        public virtual string NmViewProductList { get; set; }
        public virtual bool HasMailingInfoComplement { get; set; }
        public virtual int IdHRIntegrator { get; set; }
        /// <summary>
        /// The IsPreviewMode flags here and further down are independent booleans that the class
        /// does not keep consistent, so one variant can be true while IsPreviewMode is false.
        /// </summary>
        public virtual bool IsPreviewMode { get; set; }
        public virtual bool HasEditInbound { get; set; }
        public virtual string IdsCallTypesWithIndication { get; set; }
        public virtual bool IsPersScheduPredictiveCRM { get; set; }
        public virtual string NmsColumnsValidationAddress { get; set; }
        public virtual string NmsTabsOrder { get; set; }
        public virtual bool MustBlockGeneralObs { get; set; }
        public virtual string NmsWidgetsToAdd { get; set; }

        public virtual string NmsInboundProperties { get; set; }
        public virtual string NmsInboundPropertiesInit { get; set; }
        public virtual bool HasProductFilterList { get; set; }
        public virtual bool MustRequirePasswordNewPhone { get; set; }
        public virtual string IdsCallTypesValTransaction { get; set; }
        public virtual string IdsCallTypesProcFiniAtten { get; set; }
        public virtual string IdsCallTypesMinScriptDyna { get; set; }
        public virtual bool MustBlockScheduleOnSunday { get; set; }
        public virtual string DeTransactionDataInfo { get; set; }
        public virtual string CodeIdentifier { get; set; }
        public virtual string NmSufixViewDynamic { get; set; }
        public virtual bool HasTelephoneTypeDialerStr { get; set; }
        public virtual int QtCharTelephoneDisplayStr { get; set; }
        public virtual bool MustHideRedialBeforeApproc { get; set; }
        public virtual bool HasBlindTransferManual { get; set; }
        public virtual string DePauseInfo { get; set; }
        public virtual bool MustRedialOnlyValidsPhone { get; set; }
        /// <summary>
        /// The redial limits are separate values, and nothing compares the total limit with the
        /// per-phone one or with the block time below.
        /// </summary>
        public virtual int QtMaxRedial { get; set; }
        public virtual int QtMaxRedialPhone { get; set; }
        public virtual int QtSecBlockRedial { get; set; }
        public virtual bool MustBlockNewPhonePersonal { get; set; }
        public virtual string IdsRolesDynamicQueryCust { get; set; }
        public virtual bool MustValScheduleByProc { get; set; }
        public virtual bool AllowPersistOnPending { get; set; }
        public virtual bool AllowAlwaysCloseConfirm { get; set; }
        public virtual bool AllowEditExtension { get; set; }
        public virtual bool MustHideAddressData { get; set; }
        public virtual bool MustRequirePasswordDiscard { get; set; }
        public virtual string DeUrlMailingInfoComplement { get; set; }
        public virtual bool IsScriptByScriptTransac { get; set; }
        public virtual bool MustLoginScheduleQueue { get; set; }
        public virtual string IdsRolesEditMaintain { get; set; }
        public virtual bool IsIndicationByDynamic { get; set; }
        public virtual bool MustValidatePauseTime { get; set; }
        public virtual bool AllowMultipleInbound { get; set; }
        public virtual bool AllowSelectInbound { get; set; }
        public virtual bool HasLoginOnline { get; set; }
        public virtual bool IsLoginByEx { get; set; }
        public virtual bool IsInboundRequired { get; set; }
        /// <summary>
        /// IsInboundRequired and IsOutboundRequired can both be true or both be false; no rule here
        /// excludes either combination.
        /// </summary>
        public virtual bool IsOutboundRequired { get; set; }
        public virtual bool MustHideMyEnvironment { get; set; }
        public virtual bool AllowDupPhoneMailing { get; set; }
        public virtual bool IsPreviewModeWithInsert { get; set; }
        public virtual bool HasInboundAutoInsert { get; set; }
        public virtual bool IsPreviewModeAutoDial { get; set; }
        public virtual bool HasProcCallComplement { get; set; }
        public virtual bool MustUseLoginExternal { get; set; }
        public virtual bool MustHideFrmDialer { get; set; }
        /// <summary>
        /// This flag and IdStatusDefault are set independently, so the flag can be true while the
        /// id is still 0.
        /// </summary>
        public virtual bool MustUseIdStatusDefault { get; set; }
        public virtual int IdStatusDefault { get; set; }
        public virtual bool IsPreviewModeWithGetQueue { get; set; }
        public virtual bool HasTransfToConsultFPPredi { get; set; }
        /// <summary>
        /// Another standalone status id, with 0 as its default.
        /// </summary>
        public virtual int IdStatusDefaultTransferFP { get; set; }
        public virtual bool MustValInsTelephoneByProc { get; set; }
        public virtual bool MustHideDiscard { get; set; }
        public virtual bool IsBindListCompCentralized { get; set; }
        /// <summary>
        /// This class does no trimming; any length limit is applied by the code that reads this
        /// value.
        /// </summary>
        public virtual int QtMaxLengthObs { get; set; }
        public virtual bool HasEditPredictive { get; set; }
        public virtual bool MustFilterByRedial { get; set; }
        public virtual bool HasContext1059 { get; set; }
        public virtual int QtSecMinScriptDynamic { get; set; }
        public virtual bool HasIndicationRescue { get; set; }
        public virtual bool HasEditorScaff { get; set; }
        public virtual bool HasDynamicQueryInbound { get; set; }
        public virtual string NmsPredictiveProperties { get; set; }
        public virtual bool HasDynamicDataMailing { get; set; }
        public virtual bool HasScheduleListColDynamic { get; set; }
        public virtual bool HasBindListComplementExtra { get; set; }
        public virtual bool MustCopyDataToCustByData { get; set; }
        public virtual bool MustSkipValBlklstInbound { get; set; }
        public virtual int IdMenuHistoryData { get; set; }
        public virtual bool HasTransWithConfOnTrans { get; set; }
        /// <summary>
        /// Text settings stay null until assigned, not empty, so readers that call string methods
        /// on them must handle null.
        /// </summary>
        public virtual string DePathFileAttach { get; set; }
        public virtual bool MustBlockPendingNotTransf { get; set; }
        public virtual bool HasPendingOnAttend { get; set; }
        public virtual string DeURLRptCall { get; set; }
        public virtual string IdsCallTypesAfterPerOrder { get; set; }
        /// <summary>
        /// The flag and the string of control names below are stored separately, and setting one
        /// does not fill the other.
        /// </summary>
        public virtual bool HasNineDigitMobile { get; set; }
        public virtual string NmsControlsNineDigitMobile { get; set; }

        public virtual bool HasStatusSD { get; set; }

        public virtual bool HasSpeechToText { get; set; }

        public virtual int QtSecUpdateSession { get; set; }

        public virtual bool MustSkipBaseNineDigitUC { get; set; }

        public virtual string DeStatusForInsertTelephone { get; set; }

        public virtual bool HasCheckListQuestion { get; set; }

        /// <summary>
        /// Writing set before get changes nothing, because accessor order has no effect in C#.
        /// </summary>
        public  virtual bool HasDynamicColCustomer { set; get; }

        public virtual bool IsPreviewModeWithEdit { get; set; }

        public virtual bool MustExecQueueChange { get; set; }

        public virtual bool MustBlockMoveScheduleList { get; set; }

        public virtual string IdsModulesHasStatusSDRand { get; set; }

        public virtual string IdsCallTypesWithScriGuide { set; get; }
        public virtual bool MustAutoRequeryOnAudit { set; get; }
        public virtual bool HasPauseStatusIntegration { set; get; }
        public virtual bool HasEditorScaffObjectDirect { set; get; }
        public virtual bool HasMsgConfirmOnApproach { set; get; }
        public virtual bool MustSkipStatusDialerType { set; get; }
        public virtual bool HasTelephoneExternal { set; get; }
        public virtual bool MustUseSimpleMailingPhone { set; get; }
        public virtual bool HasManualCall { set; get; }
        public virtual bool MustHideWidgetApproach { set; get; }
        /// <summary>
        /// This seconds value sits apart from IsPreviewModeAutoDial, and the class does not require
        /// one when the other is set.
        /// </summary>
        public virtual int QtSecPreviewModeAutoDial { set; get; }
        public virtual bool HasMultiTabMailingData { set; get; }
        /// <summary>
        /// Whatever these Nm... values refer to, the class keeps only the text.
        /// </summary>
        public virtual string NmAttendPresenterPredictive { set; get; }
        public virtual string NmAttendPresenterOutbound { set; get; }
        public virtual string NmQueryPersisMailPresenter { set; get; }
        public virtual string NmTelephoneHelper { set; get; }
        public virtual bool MustHideSchedBefMakeCall { set; get; }
        public virtual bool IsPreviewModeWithTimer { set; get; }
        public virtual string NmIndicationPresenter { set; get; }
        public virtual bool MustFilterByIndication { set; get; }
        public virtual bool MustSendHeaderMakeCall { set; get; }
        public virtual int IdUserTypeToForce { set; get; }
        public virtual string IdsCallTypesWithInstAnswe { set; get; }
        /// <summary>
        /// A run of properties that are not virtual starts here; a subclass cannot override them,
        /// so any derived type that intercepts virtual accessors sees only the stored values for
        /// these.
        /// </summary>
        public int QtMsecIntervalLoginOnLine { get; set; }
        public bool HasLoginWithoutUserSelect { get; set; }
        public bool MustShowMessageLogin { get; set; }
        public bool HasPersScheInClassDialer { get; set; }
        public bool HasTmrVerifyAgentState { get; set; }
        /// <summary>
        /// These three ACW values are independent ints, and no order or relation between the
        /// maximum, the close time and the status id is enforced.
        /// </summary>
        public int QtSecInACWMax { get; set; }
        public int QtSecCloseGetStatusByACW { get; set; }
        public int IdStatusSetMailingByACW { get; set; }
        public bool HasCallClassif { get; set; }
        public bool HasScheduleOnGetStatus { get; set; }
        public bool HasSpontaneous { get; set; }
        public bool MustSkipQueueStateAttend { get; set; }
        public bool HasBindListGenClassDialer { get; set; }
        public bool HasTransfToConsultFPBlind { get; set; }
        public bool MustValidateDialerAnswer { get; set; }
        public bool MustChangeNmFileCallAudit { get; set; }
        public bool IsTransfToConsultFPCampai { get; set; }
        /// <summary>
        /// The schedule limit and the status id beside it are kept apart, and nothing here applies
        /// the status when the limit is reached.
        /// </summary>
        public int QtMaxScheduleBaseByPhone { get; set; }
        public int IdStatusMaxSchedBasePhone { get; set; }
        public bool HasNewRecordForAudit { get; set; }
        /// <summary>
        /// Virtual again, while NmObjectCallList next to it is not; the mix goes on to the end of
        /// the class.
        /// </summary>
        public virtual bool HasCallListColDynamic { get; set; }
        public string NmObjectCallList { get; set; }
        public virtual bool AllowManualAddressEmptyGen { get; set; }
        public virtual bool MustValidateQueryAddress { get; set; }
        public virtual bool MustFilterByFinderAnswer { get; set; }
       
        public virtual bool HasScriptDynamicManager { get; set; }
        /// <summary>
        /// Not virtual, like the earlier block, together with the next two ints.
        /// </summary>
        public bool MustUsePauseListCRM { get; set; }
        public int QtAgentsAvailableMinFP { get; set; }
        public int IdPhoneTypeDefaultInsert { get; set; }
        public virtual bool MustHideAtteGroupContainer { get; set; }
        public virtual bool MustValidateAbleCallHR { get; set; }
        public virtual bool IsVerticalDialProgressive { get; set; }
        /// <summary>
        /// The last text setting; as with the other Ids... strings, its content is opaque to this
        /// class.
        /// </summary>
        public virtual string IdsCallTypesCheckAntiFraud { get; set; }
        public virtual bool MustSkipCopyDDDInsPhone { get; set; }
    }
}
