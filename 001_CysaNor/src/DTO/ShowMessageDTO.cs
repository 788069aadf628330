using System;
using CysaNor.Entity.Core;

namespace CysaNor.DTO
{
    /// <summary>
    /// What a message dialog shows: either one text (DeStringMessage) with its MessageType, or a
    /// list of messages (a validation summary). StartTimer and Interval (ms) close it by itself;
    /// NmControlToFocus is the control the user picked in the summary.
    /// </summary>
    [Serializable]
    public class ShowMessageDTO
    {
        public ShowMessageDTO()
        {
            MessageList = new MessageList();
        }

        public ShowMessageDTO(string pDeStringMessage) : this()
        {
            DeStringMessage = pDeStringMessage;
        }

        public ShowMessageDTO(string pDeStringMessage, MessageType pMessageType) : this(pDeStringMessage, (short)pMessageType)
        {
        }

        public ShowMessageDTO(string pDeStringMessage, short pIdType) : this(pDeStringMessage)
        {
            IdType = pIdType;
        }

        public ShowMessageDTO(MessageList pMessageList)
        {
            MessageList = pMessageList;
        }

        public string DeStringMessage { get; set; }
        public int IdType { get; set; }
        public MessageList MessageList { get; set; }
        public string NmControlToFocus { get; set; }
        public bool StartTimer { get; set; }
        public int Interval { get; set; }
    }
}
