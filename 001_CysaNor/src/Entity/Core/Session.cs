/*
 * Defines the session entity, a list type for it, and string constants that name its fields. Most
 * names come in two spellings, the property name and an upper-case underscore form, and two also
 * have OUT_ variants. The constants are plain text, nothing in this file links them to the
 * properties, and NuVersion and IdProject have none.
 */
using System;
using System.Collections.Generic;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class SessionConstant
    {
        public const string DeObs = "DeObs";
        public const string DE_OBS = "DE_OBS";
        public const string DtFinish = "DtFinish";
        public const string DT_FINISH = "DT_FINISH";
        public const string DtStart = "DtStart";
        public const string DT_START = "DT_START";
        public const string OUT_DT_START = "OUT_DT_START";
        public const string IdSession = "IdSession";
        public const string ID_SESSION = "ID_SESSION";
        public const string User = "User";
        public const string ID_USER = "ID_USER";
        public const string NmDevice = "NmDevice";
        public const string NM_DEVICE = "NM_DEVICE";
        public const string OUT_NM_DEVICE = "OUT_NM_DEVICE";
        public const string WAS_COMPLETED = "WAS_COMPLETED";
        public const string WasCompleted = "WasCompleted";
        /// <summary>
        /// Unlike the other constants, this value holds the double quotes as part of the string.
        /// </summary>
        public const string SESSION = "\"SESSION\"";
        public const string ID_VIEW_TYPE = "ID_VIEW_TYPE";
    }

    [Serializable]
    public class Session : EntityBase
    {
        public Session()
        {
        }
        
        public virtual string DeObs { get; set; }
        /// <summary>
        /// The end time is nullable while the start time is not, so a session can exist without a
        /// finish.
        /// </summary>
        public virtual DateTime? DtFinish { get; set; }
        public virtual DateTime DtStart { get; set; }
        public virtual Int32 IdSession { get; set; }
        public virtual bool WasCompleted { get; set; }
        public virtual User User { get; set; }
        public virtual string NmDevice { get; set; }
        public virtual int IdViewType { get; set; }
        public virtual string NuVersion { get; set; }
        public virtual Int32? IdProject { get; set; }
    }

    public class SessionList : List<Session>
    {
        public SessionList()
        {
        }
    }
}
