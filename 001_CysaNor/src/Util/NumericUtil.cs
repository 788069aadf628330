using System;
using System.Globalization;

namespace CysaNor.Util
{
    /// <summary>
    /// Reads numbers from loosely typed values: null when the value is no valid number. A boxed
    /// enum gives its underlying value and a char its code.
    /// </summary>
    public static class NumericUtil
    {
        public static int? GetValidInteger(object pValue)
        {
            if (pValue == null || pValue == DBNull.Value)
            {
                return null;
            }
            if (pValue is Enum || pValue is char || pValue is IConvertible && !(pValue is string))
            {
                try
                {
                    return Convert.ToInt32(pValue is Enum ? Convert.ChangeType(pValue, Enum.GetUnderlyingType(pValue.GetType())) : pValue);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            int lResult;
            if (int.TryParse(pValue.ToString().Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out lResult))
            {
                return lResult;
            }
            return null;
        }

        public static float? GetValidSingle(object pValue)
        {
            double? lValue = GetValidDouble(pValue);
            if (lValue == null || lValue < float.MinValue || lValue > float.MaxValue)
            {
                return null;
            }
            return (float)lValue.Value;
        }

        public static double? GetValidDouble(object pValue)
        {
            if (pValue == null || pValue == DBNull.Value)
            {
                return null;
            }
            if (pValue is IConvertible && !(pValue is string) && !(pValue is char))
            {
                try
                {
                    return Convert.ToDouble(pValue);
                }
                catch (Exception)
                {
                    return null;
                }
            }
            double lResult;
            if (double.TryParse(pValue.ToString().Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out lResult))
            {
                return lResult;
            }
            return null;
        }

        public static bool IsValidNumber(string pValue)
        {
            return GetValidDouble(pValue) != null;
        }
    }
}
