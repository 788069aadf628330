/*
 * Keeps a running log in memory and, after each appended line, passes the whole buffer to
 * FileUtil.WriteFile for a single file.
 */
using System;
using System.Text;
using CysaNor.IO;

namespace CysaNor.Dialer {
    public class DialerLog {
        private StringBuilder sb;
        string fileName = string.Empty;

        public DialerLog( string pFileName ) {
            // The current UTC file-time value is appended, so instances created at different
            // moments get different file names.
            fileName = @"C:\Brivalor\Logs\" + pFileName + DateTime.Now.ToFileTimeUtc() + ".txt";

            sb = new StringBuilder();
        }

        public void SetDialerMessage( string pMsg ) {
            sb.AppendLine( DateTime.UtcNow + "." + DateTime.UtcNow.Millisecond.ToString( "000" ) + ": " + pMsg );
            FileUtil.WriteFile( sb, fileName );
        }
    }
}
