/*
 * Writes log lines to a text file, a database procedure, or both, each turned on by app settings
 * that Initialize reads. Initialize must run before any logging call, because it opens the file
 * writer and keeps the model proxy only for the sinks that are enabled. Every Info, Warn, Error
 * and Debug overload ends up in Debug(string), which writes to both sinks under one lock. Callers
 * set IdObject1, which goes into database rows, and NowInClient, which goes into file lines
 * written under a web host.
 */
using System;
using System.IO;
using System.Configuration;
using System.Net.Mail;
using System.Web;
using System.Reflection;
using System.Security.Principal;
using CysaNor.DAL;
using CysaNor.Util;
using CysaNor.Model;
using System.Windows.Forms;
namespace CysaNor.Log
{
    /// <summary>
    /// Class logger.
    /// </summary>
    public class LoggerBrivalor : ILogger
    {
        private string deLogFilePath;
        private StreamWriter streamWriter;
        private bool mustWriteLog;
        private bool mustWriteLogDB;
        private IModelProxy modelProxy;
        private CriteriaDTO criteriaDTO;
        /// <summary>
        /// Static, so all logger instances share this one lock, and writes from separate instances
        /// are serialized too.
        /// </summary>
        private static readonly object objectLock = new object();
        public int IdObject1 { get; set; }
        public DateTime NowInClient { get; set; }
        /// <summary>
        /// Init objects logger
        /// </summary>
        /// <param name="pDeLogFilePath"></param>
        /// <param name="pMustDeleteFile"></param>
        public void Initialize(string pDeLogFilePath, bool pMustDeleteFile, IModelProxy pModelProxy)
        {
            // File logging is on if either the dialer-specific key or the generic key converts to
            // true; the database flag below follows the same pattern.
            mustWriteLog = ConfigurationManager.AppSettings["MustWriteLogDialer"].ToBool()
            || ConfigurationManager.AppSettings["MustWriteLog"].ToBool();

            mustWriteLogDB = ConfigurationManager.AppSettings["MustWriteLogDialerDB"].ToBool()
            || ConfigurationManager.AppSettings["MustWriteLogDB"].ToBool();      

            if (mustWriteLog)
            {
                deLogFilePath = pDeLogFilePath;

                if (pMustDeleteFile == true)
                {
                    if (File.Exists(deLogFilePath) == true)
                    {
                        File.Delete(deLogFilePath);
                    }
                }

                // The writer is kept open and flushed after every line rather than closed, so each
                // entry reaches the file without waiting for disposal.
                this.streamWriter = File.CreateText(this.deLogFilePath);
            }

            if (mustWriteLogDB)
            {
                // Stored only when database logging is on; Debug checks the same flag before using
                // it, so a null proxy is never called.
                this.modelProxy = pModelProxy;
            }
        }

        /// <summary>
        /// Debug logger
        /// </summary>
        /// <param name="pDeLogMessage"></param>
        public void Debug(string pDeLogMessage)
        {
            lock (objectLock)
            {
                if (mustWriteLog)
                {
                    // A desktop process, with no HttpContext and a known entry assembly, stamps
                    // the application version. Otherwise the base directory and the client time
                    // are written instead.
                    if (HttpContext.Current == null && Assembly.GetEntryAssembly() != null)
                    {
                        streamWriter.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " - " +
                                           Assembly.GetEntryAssembly().GetName().Version.ToString() + ": " + pDeLogMessage);
                    }
                    else
                    {
                        streamWriter.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " - " + AppDomain.CurrentDomain.BaseDirectory + ": " + pDeLogMessage + " - " + NowInClient.ToString("dd/MM/yyyy HH:mm:ss.fff"));
                    }

                    streamWriter.Flush();
                }

                if (mustWriteLogDB)
                {
                    try
                    {
                        // The field is rebuilt on every call, and the surrounding lock keeps
                        // concurrent calls from filling the same instance at once.
                        criteriaDTO = new CriteriaDTO();
                        criteriaDTO.CommandText = "SPR_CRM_INS_LOG_DIALER";
                        criteriaDTO.QueryDTOList.Add(new QueryDTO("ID_MAILING", IdObject1));
                        criteriaDTO.QueryDTOList.Add(new QueryDTO("DE_LOG_MESSAGE", pDeLogMessage));
                        // Under ASP.NET there is no entry assembly: the library's version is sent then.
                        criteriaDTO.QueryDTOList.Add(new QueryDTO("NU_VERSION", (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString()));
                        criteriaDTO.QueryDTOList.Add(new QueryDTO("NM_DEVICE", Environment.MachineName));
                        modelProxy.ExecuteSQLCommandByProcedure(criteriaDTO);
                    }
                    catch (Exception e)
                    {
                        // A database failure is not rethrown. It is written to the file when a
                        // writer is open and is otherwise dropped.
                        if (streamWriter != null)
                        {
                            streamWriter.WriteLine(DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss.fff") + " - " + 
                                                   (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString() + ": Erro ao salvar no banco: " + e.ToString());
                            streamWriter.Flush();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Debug logger
        /// </summary>
        /// <param name="pDeLogMessage"></param>
        /// <param name="pType"></param>
        public void Debug(string pDeLogMessage, Type pType)
        {
            // Prefixes the type's short name, so a message "started" from MyType becomes "MyType|
            // started".
            Debug(pType.Name + "| " + pDeLogMessage);
        }

        /// <summary>
        /// The other levels write the same line as Debug; an exception is appended in full.
        /// </summary>
        public void Debug(string pDeLogMessage, Exception pException)
        {
            // Concatenation uses the exception's ToString, so its type, message and stack trace
            // all end up in the line.
            Debug(pDeLogMessage + " - " + pException);
        }

        public void Info(string pDeLogMessage)
        {
            Debug(pDeLogMessage);
        }

        public void Info(string pDeLogMessage, Exception pException)
        {
            Debug(pDeLogMessage, pException);
        }

        public void Error(string pDeLogMessage)
        {
            Debug(pDeLogMessage);
        }

        public void Error(string pDeLogMessage, Exception pException)
        {
            Debug(pDeLogMessage, pException);
        }

        public void Warn(string pDeLogMessage)
        {
            Debug(pDeLogMessage);
        }

        public void Warn(string pDeLogMessage, Exception pException)
        {
            Debug(pDeLogMessage, pException);
        }
    }
}
