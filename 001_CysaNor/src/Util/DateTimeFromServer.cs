/*
 * Process-wide clock anchored to a server time. Initialize stores that time converted to UTC plus
 * an hour offset and starts a stopwatch; NowByTick adds the elapsed ticks, so later changes to the
 * local clock don't affect it. Before Initialize is called, it falls back to local time only when
 * the app settings mark the process as running on the server, and throws otherwise.
 */
using System;
using System.Diagnostics;
using System.Configuration;

namespace CysaNor.Util
{
    public class DateTimeFromServer
    {
        private static readonly DateTimeFromServer dateTimeFromServer = new DateTimeFromServer();

        private Stopwatch stopWatch;
        private Boolean wasInitilized;
        private DateTime dtDStartFormServer;

        #region --------- Public methods

        public void Initialize(DateTime pDtDStartFormServer, int pQtHoursTimeZone)
        {
            // ToUniversalTime treats an Unspecified value as local time. For example, 13:00 UTC
            // with -3 stores 10:00, and 90 seconds later NowByTick reads 10:01:30.
            dtDStartFormServer = pDtDStartFormServer.ToUniversalTime().AddHours(pQtHoursTimeZone);
            stopWatch = Stopwatch.StartNew();
            wasInitilized = true;
        }
       
        #endregion


        #region --------- Public properties

        public DateTime NowByTick
        {
            get
            {
                if (wasInitilized)
                {
                    return dtDStartFormServer.AddTicks(stopWatch.Elapsed.Ticks);
                }
                else
                {
                    if (ConfigurationManager.AppSettings["is_in_the_server"] != null && ConfigurationManager.AppSettings["is_in_the_server"].ToBool())
                    {
                        DateTime serverDateTime = DateTime.Now;
                        return serverDateTime.ToUniversalTime().AddHours(ConfigurationManager.AppSettings["qt_hours_time_zone"].ToInt());
                    }
                    else
                    {
                        throw new Exception("NowByTick not initialized!");
                    }
                }
            }
        }

        public static DateTimeFromServer Instance
        {
            get
            {
                return dateTimeFromServer;
            }
        }

        #endregion
    }
}
