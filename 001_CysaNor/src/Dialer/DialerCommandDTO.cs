/*
 * Carries one dialer decision as settable data: flags for continuing, scheduling or finishing the
 * current attendance, the schedule time and phone, and the ids of the queue, mailing, campaign,
 * status and telephone. Besides ToString, the constructor is the only code with logic.
 */
using CysaNor.Entity.Core;

namespace CysaNor.Dialer
{
    using System;

    public class DialerCommandDTO
    {
        public DialerCommandDTO()
        {
            IsNextCallToSchedule = false;
            // An empty list from the start lets callers add binds without a null check.
            BindList = new BindList();
        }

        public bool MustContinueDialing { get; set; }
        public bool MustSchedule { get; set; }
        public DateTime? DtBestTime { get; set; }
        public bool IsInfoClient { get; set; }
        public bool IsRedial { get; set; }
        public int IdScheduleTypeCRM { get; set; }
        public string CodeStatusCRMToPredictive { get; set; }
        public string NuDDDSchedule { get; set; }
        public string NuPhoneSchedule { get; set; }
        public bool MustFinishCurrentAttend { get; set; }
        public bool IsNextCallToSchedule { get; set; }
        public bool WasPersonalScheduleAndIsPersScheduPredictiveCRM { get; set; }
        public int IdQueue { get; set; }
        public int IdMailing { get; set; }
        public int IdCampaign { get; set; }
        public int IdStatus { get; set; }
        public int IdTelephone { get; set; }
        public BindList BindList { get; set; }
        public virtual bool IsTelephoneFinalizer { get; set; }
        public virtual bool IsMailingFinalizer { get; set; }

        /// <summary>
        /// Builds a one-line log text from a few flags, the status code and IdStatus only; the
        /// queue, mailing, campaign and telephone ids are left out.
        /// </summary>
        public override string ToString()
        {
            return
                "MustFinishCurrentAttend: " + MustFinishCurrentAttend + 
                " - CodeStatusCRMToPredictive: " + CodeStatusCRMToPredictive +
                " - MustSchedule: " + MustSchedule +
                " - MustFinishCurrentAttend: " + MustFinishCurrentAttend +
                " - WasPersonalScheduleAndIsPersScheduPredictiveCRM: " + WasPersonalScheduleAndIsPersScheduPredictiveCRM +
                "IdStatus: " + IdStatus;
        }
    }
}
