/*
 * Holds a flat record of integer ids, a DateTime and an object type name. Unlike the other
 * entities here, its properties are not virtual, and it refers to related rows only by id, not by
 * object reference.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable()]
    public class LiberateLog : EntityBase
    {
        public Int32 IdLiberateLog
        {
            get;
            set;
        }

        public Int32 IdLiberate
        {
            get;
            set;
        }

        public Int32 IdProject
        {
            get;
            set;
        }

        public Int32 IdUserLiberated
        {
            get;
            set;
        }

        public Int32 IdUserLiberate
        {
            get;
            set;
        }

        public DateTime DtLiberate
        {
            get;
            set;
        }
        public Int32 IdObject
        {
            get;
            set;
        }

        public String NmObjectType
        {
            get;
            set;
        }
    }
}
