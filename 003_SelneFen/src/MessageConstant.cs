namespace SelneFen
    {
    /// <summary>
    /// Class to contain all constants associated with objects in system
    /// It uses to find object in Resource and will display the messages in same language as application
    /// </summary>
    internal abstract class MessageConstant
        {
        /// <summary>
        /// Each value equals its own name because it is the key looked up in the Messages resource;
        /// renaming a value breaks that lookup.
        /// </summary>
        public const string msgConfirmation = "msgConfirmation";
        public const string msgCopyFail = "msgCopyFail";
        public const string msgFailExecutingFile = "msgFailExecutingFile";
        public const string msgFileNotFound = "msgFileNotFound";
        public const string msgNoFilesToCopy = "msgNoFilesToCopy";
        public const string msgOpenNewInstance = "msgOpenNewInstance";
        public const string msgTotalFiles = "msgTotalFiles";
        }
    }
