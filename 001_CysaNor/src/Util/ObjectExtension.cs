using System;
namespace CysaNor.Util
{
    public static class ObjectExtension
    {
        /// <summary>
        /// An invalid or null value gives int.MinValue, not 0; callers must treat that value as "no
        /// number".
        /// </summary>
        public static int ToInt(this Object pObject)
        {
            object vlRetornar = NumericUtil.GetValidInteger(pObject);
            if (vlRetornar != null)
                return (int)vlRetornar;
            else
                return int.MinValue;
        }

        public static Nullable<Int32> ToIntNullAble(this Object pObject)
        {
            object vlRetornar = NumericUtil.GetValidInteger(pObject);
            if (vlRetornar != null)
                return (int)vlRetornar;
            else
                return null;
        }

        /// <summary>
        /// Same as ToInt, except that invalid input gives 0, so a real zero cannot be told apart
        /// from a failed conversion.
        /// </summary>
        public static int ToIntZeroAble(this Object pObject)
        {
            object vlRetornar = NumericUtil.GetValidInteger(pObject);
            if (vlRetornar != null)
                return (int)vlRetornar;
            else
                return 0;
        }

        /// <summary>
        /// An invalid value gives DateTime.MinValue as its "no date" marker.
        /// </summary>
        public static DateTime ToDateTime(this Object pObject)
        {
            object vlRetornar = DateTimeUtil.GetValidDateTime(pObject);
            if (vlRetornar != null)
                return (DateTime)vlRetornar;
            else
                return DateTime.MinValue;
        }

        public static Nullable<DateTime> ToDateTimeNullAble(this Object pObject)
        {
            object vlRetornar = DateTimeUtil.GetValidDateTime(pObject);
            if (vlRetornar != null)
                return (DateTime)vlRetornar;
            else
                return null;
        }

        /// <summary>
        /// DBNull and "0" give false and "1" gives true. Anything else goes to Convert.ToBoolean,
        /// which throws on text such as "yes", and a null input returns false through that call.
        /// </summary>
        public static bool ToBool(this Object pObject)
        {
            if (pObject == DBNull.Value) return false;
            if (pObject.ToStringOrEmpty() == "0") return false;
            if (pObject.ToStringOrEmpty() == "1") return true;
            return Convert.ToBoolean(pObject);
        }

        /// <summary>
        /// An invalid value gives Single.MinValue, not 0.
        /// </summary>
        public static Single ToSingle(this Object pObject)
        {
            object vlRetornar = NumericUtil.GetValidSingle(pObject);
            if (vlRetornar != null)
                return (Single)vlRetornar;
            else
                return Single.MinValue;
        }

        public static Nullable<Single> ToSingleNullAble(this Object pObject)
        {
            object vlRetornar = NumericUtil.GetValidSingle(pObject);
            if (vlRetornar != null)
                return (Single)vlRetornar;
            else
                return null;
        }

        public static string ToStringOrEmpty(this Object pObject)
        {
            if (pObject == null || pObject == DBNull.Value)
                return String.Empty;

            return pObject.ToString();
        }

        /// <summary>
        /// Null, DBNull and whitespace-only text all count as empty.
        /// </summary>
        public static bool IsEmpty(this Object pObject)
        {
            return ToStringOrEmpty(pObject).Trim() == "";
        }
    }
}
