/*
 * Extension methods that test whether a date falls within a closed range and whether it is a
 * Saturday or Sunday. The nullable overloads return false whenever a bound or the reference itself
 * is missing.
 */
using System;

namespace CysaNor.Util
{
    public static class DateTimeExtension
    {
        public static bool IsBetweenDates(this DateTime pDtReference, DateTime pDtStart, DateTime pDtFinish)
        {
            // Both ends are inclusive: a reference equal to the start or to the finish counts as
            // inside. A start later than the finish gives false for every reference.
            return pDtStart <= pDtReference && pDtReference <= pDtFinish;
        }

        public static bool IsBetweenDates(this DateTime pDtReference, DateTime? pDtStart, DateTime? pDtFinish)
        {
            return pDtStart.HasValue && pDtFinish.HasValue && pDtStart.Value <= pDtReference && pDtReference <= pDtFinish.Value;
        }

        public static bool IsBetweenDates(this DateTime? pDtReference, DateTime? pDtStart, DateTime? pDtFinish)
        {
            return pDtReference.HasValue && pDtStart.HasValue && pDtFinish.HasValue && pDtStart.Value <= pDtReference.Value && pDtReference.Value <= pDtFinish.Value;
        }
        public static bool IsDayOfWeekEnd(this DateTime pDateTime)
        {
            return pDateTime.DayOfWeek == DayOfWeek.Saturday || pDateTime.DayOfWeek == DayOfWeek.Sunday;
        }
    }
}
