/*
 * A logging contract with Info, Debug, Error and Warn levels. Each level takes a message and
 * optionally an exception, and Debug also accepts a Type. Initialize takes a file path, a delete
 * flag and an IModelProxy.
 */
namespace CysaNor.Log {
    using System;
    using Model;

    public interface ILogger {
        void Initialize(string pDeLogFilePath, bool pMustDeleteFile, IModelProxy pModelProxy);
        void Info(string pDeLogMessage);
        void Info(string pDeLogMessage, Exception pException);
        void Debug(string pDeLogMessage);
        void Debug(string pDeLogMessage, Type pType);
        void Debug(string pDeLogMessage, Exception pException);
        void Error(string pDeLogMessage);
        void Error(string pDeLogMessage, Exception pException);
        void Warn(string pDeLogMessage);
        void Warn(string pDeLogMessage, Exception pException);

        /// <summary>
        /// Settable state carried by the logger alongside the level methods.
        /// </summary>
        int IdObject1 { get; set; }
        DateTime NowInClient { get; set; }
    }
}
