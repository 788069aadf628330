/*
 * Describes where a recorded call can be found and whether it was located, and is exchanged
 * through DataContract serialization. The constructor fixes the FTP connection string and record
 * server and leaves Result and HasFoundFile false. SetPlayerDTO then fills in the project, call
 * type, date, file name and duration and sets Result true, so the derived paths are only
 * meaningful after it runs.
 */
using System;
using System.Runtime.Serialization;

namespace CysaNor.DTO {
    [DataContract()]
    public class PlayerDTO {

        [DataMember()]
        private string deFilePath;

        [DataMember()]
        private string deRecordServer;

        [DataMember()]
        private string deFtpConnectionString;

        [DataMember()]
        private bool result;

        [DataMember()]
        private int idProject;

        [DataMember()]
        private int idCallType;

        [DataMember()]
        private DateTime dtCall;


        public PlayerDTO(string pDeFtpConnectionString, string pDeRecordServer) {
            this.HasFoundFile = false;
            this.result = false;
            this.deRecordServer = pDeRecordServer;
            this.deFtpConnectionString = pDeFtpConnectionString;
        }

        public void SetPlayerDTO(int pIdProject, int pIdCallType, DateTime pDtCall, string pNmFile, string pDeDirectory, int pVlDuration) {
            this.idProject = pIdProject;
            this.idCallType = pIdCallType;
            this.dtCall = pDtCall;
            this.NmFile = pNmFile;
            // For pDeDirectory "D:\rec" and pNmFile "a.wav" this gives "D:\rec\a.wav". A directory
            // that already ends in a backslash ends up with two.
            this.deFilePath = pDeDirectory + @"\" + pNmFile;
            this.VlDuration = pVlDuration;
            this.result = true;
        }

        /// <summary>
        /// Runs the six-argument overload first, then sets the web-player flag and call id. Their
        /// setters are private, so outside deserialization this overload is the only way to set
        /// them.
        /// </summary>
        public void SetPlayerDTO(int pIdProject, int pIdCallType, DateTime pDtCall, string pNmFile, string pDeDirectory, int pVlDuration, bool pIsWebPlayer, int pIdCall) {
            this.SetPlayerDTO(pIdProject, pIdCallType, pDtCall, pNmFile, pDeDirectory, pVlDuration);
            this.IsWebPlayer = pIsWebPlayer;
            this.IdCall = pIdCall;
        }

        [DataMember()]
        public string DeFilePath { get { return deFilePath; } private set { deFilePath = value; } }

        [DataMember()]
        public Exception Exception { get; set; }

        [DataMember()]
        public string DeMessage { get; set; }

        [DataMember()]
        public int VlDuration { get; set; }

        [DataMember()]
        public string DeRecordServer { get { return deRecordServer; } private set { deRecordServer = value; } }

        [DataMember()]
        public string DeFtpConnectionString { get { return deFtpConnectionString; } private set { deFtpConnectionString = value; } }

        /// <summary>
        /// With idCallType 4, idProject 42 and NmFile "a.wav", this gives "auditoria/000042/", then
        /// the call date as yyyy-MM-dd, then "/a.wav". The empty setter lets the property be
        /// serialized but discards any value received, so the path is always rebuilt from the
        /// fields.
        /// </summary>
        [DataMember()]
        public string DeRemoteFile { get { return this.DeCallType + @"/" + this.IdProject + @"/" + this.DtCall + @"/" + this.NmFile; } private set { } }

        [DataMember()]
        public bool HasCopiedFile { get; set; }

        [DataMember()]
        public bool HasFoundFile { get; set; }

        [DataMember()]
        public bool Result { get { return result; } private set { result = value; } }

        [DataMember()]
        public string NmFile { get; set; }

        /// <summary>
        /// Zero-pads to six digits, so 42 becomes "000042"; values with six or more digits are
        /// unchanged.
        /// </summary>
        [DataMember()]
        public string IdProject { get { return idProject.ToString().PadLeft(6, '0'); } private set { } }

        /// <summary>
        /// True only when idCallType is 9.
        /// </summary>
        [DataMember()]
        public bool MustSetInitialCallNotFromBegining { get { return Convert.ToInt32(idCallType) == 9; } private set { } }

        [DataMember()]
        public string DeCallType {
            get {
                // Only type 4 maps to "auditoria"; 1, 7 and every other value give "atendimento".
                switch (this.idCallType) {
                    case 1:
                        return "atendimento";
                    case 4:
                        return "auditoria";
                    case 7:
                        return "atendimento";
                    default:
                        return "atendimento";
                }
            }
            private set { }
        }

        /// <summary>
        /// This property has no DataMember, so it is not serialized itself, but the dtCall field it
        /// formats is.
        /// </summary>
        public string DtCall { get { return this.dtCall.ToString("yyyy-MM-dd"); } }

        [DataMember()]
        public bool IsWebPlayer { get; private set; }

        [DataMember()]
        public int IdCall { get; private set; }

    }

}
