/*
 * Static helpers that turn loose values into dates, compute ages, combine date and time parts,
 * measure differences and format durations. No state is shared. Several methods read DateTime.Now,
 * so their results depend on the local clock at the moment of the call. Empty input usually yields
 * null or DBNull, while a null nullable date passed to the time-changing methods throws.
 */
using System;
using System.Text;
using CysaNor.Util;

namespace CysaNor.Util
{
	public class DateTimeUtil
	{
		/// <summary>
		/// Any value Convert.ToDateTime rejects, such as "abc", is caught and returned as null
		/// instead of throwing.
		/// </summary>
		public static object GetValidDateTime(object pValue)
		{
			if (pValue == null || pValue == String.Empty)
				return null;

			try
			{
				return Convert.ToDateTime(pValue);
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Returns DBNull.Value for null, unconvertible values and DateTime.MinValue, so the result
		/// can be stored directly as a database parameter.
		/// </summary>
		public static object GetValidDateTimeToDB(object pValue)
		{
			if (pValue == null)
				return System.DBNull.Value;

			try
			{
				DateTime dt = Convert.ToDateTime(pValue);

				if (dt == DateTime.MinValue)
					return System.DBNull.Value;

				return dt;
			}
			catch
			{
				return System.DBNull.Value;
			}
		}

        /// <summary>
        /// Builds text such as "23 years and 10 months" from keys looked up in
        /// InternationalizationManager. Whole years come first, then the leftover months. The month
        /// part is omitted when it is zero, and the year part is empty when under one year.
        /// </summary>
        public static String GetCompleteAge(DateTime? pDate)
        {
            if(!pDate.HasValue)
                return null;

            // Example: born 20 March 2000, today 25 January 2024. Years is 24 − 0 = 24, then
            // decremented to 23 because January is before March.
            Int32 years = DateTime.Now.Year - Convert.ToDateTime(pDate).Year;

            if (DateTime.Now.Month < Convert.ToDateTime(pDate).Month)
                years--;
            else if (DateTime.Now.Month == Convert.ToDateTime(pDate).Month)
                if (DateTime.Now.Day < Convert.ToDateTime(pDate).Day)
                    years--;

            String strYear = String.Empty;
            
            Int32 monthNumber = 0;
            
            // Same example: today's month is before the birth month and day 25 ≥ 20, so months =
            // 12 + (1 − 3) = 10. If today were 10 January, it would be 12 − 2 − 1 = 9. In the
            // birth month but before the birth day, the result is 11.
            if (DateTime.Now.Month > Convert.ToDateTime(pDate).Month)
                if (DateTime.Now.Day >= Convert.ToDateTime(pDate).Day)
                    monthNumber = DateTime.Now.Month - Convert.ToDateTime(pDate).Month;
                else
                    monthNumber = DateTime.Now.Month - Convert.ToDateTime(pDate).Month - 1;
            else
                if (DateTime.Now.Month < Convert.ToDateTime(pDate).Month)
                    if (DateTime.Now.Day >= Convert.ToDateTime(pDate).Day)
                        monthNumber = 12 + (DateTime.Now.Month - Convert.ToDateTime(pDate).Month == 0 ? -1 : (DateTime.Now.Month - Convert.ToDateTime(pDate).Month));
                    else
                        monthNumber = (12 + (DateTime.Now.Month - Convert.ToDateTime(pDate).Month == 0 ? -1 : (DateTime.Now.Month - Convert.ToDateTime(pDate).Month)) - 1);
                else
                    if (DateTime.Now.Day >= Convert.ToDateTime(pDate).Day)
                        monthNumber = 0;
                    else
                        monthNumber = 11;
            
            String strMonths = "";

            if (monthNumber != 0)
            {
                if (monthNumber > 1)
                    strMonths = " " + InternationalizationManager.GetString("msgAnd") + " " + monthNumber.ToString() + " " + InternationalizationManager.GetString("msgMonths");
                else
                    if (monthNumber == 1)
                        strMonths = " " + InternationalizationManager.GetString("msgAnd") + " " + monthNumber.ToString() + " " + InternationalizationManager.GetString("msgMonth");

                if (years > 1)
                    strYear = years.ToString() + " " + InternationalizationManager.GetString("msgYears");
                else
                    if (years == 1)
                        strYear = years.ToString() + " " + InternationalizationManager.GetString("msgYear");

                return strYear + strMonths;
            }
            else
            {
                if (years > 1)
                    strYear = years.ToString() + " " + InternationalizationManager.GetString("msgYears");
                else
                    if (years == 1)
                        strYear = years.ToString() + " " + InternationalizationManager.GetString("msgYear");

                return strYear;
            }
        }

        /// <summary>
        /// Uses the same whole-year rule as GetCompleteAge: the year difference is reduced by one
        /// if this year's birthday has not yet come.
        /// </summary>
        public static Int32? GetAge(DateTime? pDate)
        {
            if (!pDate.HasValue)
                return null;

            Int32 years = DateTime.Now.Year - Convert.ToDateTime(pDate).Year;

            if (DateTime.Now.Month < Convert.ToDateTime(pDate).Month)
                years--;
            else if (DateTime.Now.Month == Convert.ToDateTime(pDate).Month)
                if (DateTime.Now.Day < Convert.ToDateTime(pDate).Day)
                    years--;

            return years;
        }

		public static DateTime GetDateByIncMonthYear(Int32 pMonth, Int32 pYear)
		{
			// Starts from today at midnight and adds years before months; either value may be
			// negative to step back.
			return DateTime.Now.Date.AddYears(pYear).AddMonths(pMonth);
		}

		public static DateTime? GetDateCompositeByDateAndTime(DateTime pDateForDate, DateTime pDateForTime)
		{
			// Keeps only the calendar date of the first argument and adds the time of day of the
			// second.
			return pDateForDate.Date.AddSeconds(pDateForTime.TimeOfDay.TotalSeconds);
		}

		/// <summary>
		/// "14" sets only the hour, "14:30" sets the hour and minute, and "14:30:15" sets all
		/// three, keeping pDate's other parts. More than three parts returns null. An empty string
		/// fails in Convert.ToInt32 with FormatException, and a null pDate throws.
		/// </summary>
		public static DateTime? ChangeTime(DateTime? pDate, String pTime)
		{
			DateTime? dt = null;
			String[] time = pTime.Split(new Char[] { ':' });
			
			Int32 hour = time.Length > 0 ? Convert.ToInt32(time[0]) : 0;
			Int32 minute = time.Length > 1 ? Convert.ToInt32(time[1]) : 0;
			Int32 second = time.Length > 2 ? Convert.ToInt32(time[2]) : 0;

			if (time.Length == 1)
				dt = new DateTime(pDate.Value.Year, pDate.Value.Month, pDate.Value.Day, hour, pDate.Value.Minute, pDate.Value.Second);

			if (time.Length == 2)
				dt = new DateTime(pDate.Value.Year, pDate.Value.Month, pDate.Value.Day, hour, minute, pDate.Value.Second);
			
			if (time.Length == 3)
				dt = new DateTime(pDate.Value.Year, pDate.Value.Month, pDate.Value.Day, hour, minute, second);

			return dt;
		}

		public static DateTime? ChangeTime(DateTime? pDate, DateTime pTime)
		{
			DateTime? dt = null;
			// Copies the hour, minute and second from pTime; milliseconds are dropped and a null
			// pDate throws.
			dt =  new DateTime(pDate.Value.Year, pDate.Value.Month, pDate.Value.Day, pTime.Hour, pTime.Minute, pTime.Second);

			return dt;
		}

		public static DateTime ChangeDate(DateTime pNewHr, DateTime pNewDt)
		{
			return new DateTime(pNewDt.Year, pNewDt.Month, pNewDt.Day, pNewHr.Hour, pNewHr.Minute, pNewHr.Second);
		}

		/// <summary>
		/// If the first time of day is earlier than the second, the result moves to the next day.
		/// Example: first 01:00, second 22:00, date 5th gives 01:00 on the 6th.
		/// </summary>
		public static DateTime ChangeDateAndAddDayIfIsFirstMinor(DateTime pFirstHr, DateTime pSecondHr, DateTime pNewDt)
		{
			DateTime dt = new DateTime(pNewDt.Year, pNewDt.Month, pNewDt.Day, pFirstHr.Hour, pFirstHr.Minute, pFirstHr.Second);

			if (pFirstHr.TimeOfDay < pSecondHr.TimeOfDay)
				dt = dt.AddDays(1);

			return dt;
		}

		/// <summary>
		/// Positive when pDtFinish is later. The double total is converted with the ToInt
		/// extension.
		/// </summary>
		public static Int32 GetDiffInSeconds(DateTime pDtStart, DateTime pDtFinish)
		{
			return pDtFinish.Subtract(pDtStart).TotalSeconds.ToInt();
		}

		public static Int32 GetDiffInDays(DateTime pDtStart, DateTime pDtFinish)
		{
			return pDtFinish.Subtract(pDtStart).TotalDays.ToInt();
		}

		public static Int32 GetDiffInSeconds(TimeSpan pTsStart, TimeSpan pTsFinish)
		{
			return pTsFinish.Subtract(pTsStart).TotalSeconds.ToInt();
		}

		public static String GetHourMinute(DateTime pHour)
		{
			return pHour.ToString("HH:mm");
		}

		public static String GetHourMinuteSecond(DateTime? pHour)
		{
			return pHour.Value.ToString("HH:mm:ss");
		}

		/// <summary>
		/// Formats through a DateTime built from the span's ticks, so only the time of day shows:
		/// 90000 seconds gives "01:00:00". A negative value throws ArgumentOutOfRangeException.
		/// </summary>
		public static String GetSecondsFormatted(Int32 pQtSeconds)
		{
			return new DateTime(TimeSpan.FromSeconds(pQtSeconds).Ticks).ToString("HH:mm:ss");
		}

		public static String GetHoursBySeconds(Int32 pQtSeconds)
		{
			// Divides by 3600.0 to keep the fraction: 5400 gives 1.5, printed with the current
			// culture's decimal separator.
			Double hours = pQtSeconds / 3600.0;
			return hours.ToString() + " hora(s)";
		}
	}
}
