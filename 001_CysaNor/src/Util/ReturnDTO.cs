/*
 * Result envelope for operations, serializable as a data contract, carrying a success flag, a
 * message list, an optional exception, payloads (DataTable, Object, IdObject) and batch counters.
 * It starts as a success with an empty message list. A non-null Exception or an AddFailedResult
 * call sets Result false, and setting IdObject or calling AddSuccessResult sets it true again, so
 * the latest such call decides Result.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
using System.Data;
using CysaNor.Entity.Core;

namespace CysaNor.Util
{
    [DataContract]
    public class ReturnDTO
    {
        /// <summary>
        /// A new instance reports success until a failure is recorded.
        /// </summary>
        public ReturnDTO()
        {
            MessageList = new MessageList();
            Result = true;
        }

        /// <summary>
        /// The parameterless constructor's defaults are applied first, then the batch flag and item
        /// count.
        /// </summary>
        public ReturnDTO(Boolean pIsBatch, Int32 pQtItemsBatch) : this()
        {
            IsBatch = pIsBatch;
            this.qtItemsBatch = pQtItemsBatch;
        }

        private Exception exception;


        [DataMember]
        private Int64 idObject;
        [DataMember]
        public Boolean Result { get; set; }
        [DataMember]
        public Boolean ResultLastBatch { get; set; }
        [DataMember]
        public Int32 qtItemsBatch { get; set; }
        [DataMember]
        public Int32 qtItemsBatchDone { get; set; }
        [DataMember]
        public Boolean IsBatch { get; set; }
        
        /// <summary>
        /// True only while a non-null Exception is set; setting Exception to null makes it false
        /// again.
        /// </summary>
        public Boolean HasException 
        {
            get { return ( exception != null ); }
        }

        [DataMember]
        public DataTable DataTable { get; set; }
        /// <summary>
        /// All results message
        /// </summary>
        [DataMember]
        public MessageList MessageList { get; set; }
        /// <summary>
        /// A non-null exception sets Result false and replaces MessageList with a new list holding
        /// one message with the exception's full text, so earlier messages are dropped. Null only
        /// clears the field and leaves Result as it was.
        /// </summary>
        [DataMember]
        public Exception Exception 
        {
            get
            {
                return exception;
            }
            set
            {
                exception = value;
                if (exception != null)
                {
                    Result = false;
                    Message message = new Message();
                    message.DeMessageToDisplay = exception.ToString();                    
                    MessageList = new MessageList();
                    MessageList.Add(message);
                }
            }
        }
        [DataMember]
        public Object Object { get; set; }
        /// <summary>
        /// Setting an id also marks the result successful, even after an earlier failure.
        /// </summary>
        [DataMember]
        public Int64 IdObject
        {
            get
            {
                return idObject;
            }
            set
            {
                idObject = value;
                Result = true;
            }
        }

        #region Message

        /// <summary>
        /// The failure overloads also set ResultLastBatch false; the success overloads leave it
        /// unchanged.
        /// </summary>
        public void AddFailedResult(Message pMessage)
        {
            MessageList.Add(pMessage);
            Result = false;
            ResultLastBatch = false;
        }

        public void AddFailedResult(Int32 pIdMessage)
        {
            MessageList.Add(new Message(pIdMessage));
            Result = false;
            ResultLastBatch = false;
        }

        public void AddSuccessResult(Int32 pIdMessage)
        {
            MessageList.Add(new Message(pIdMessage));
            Result = true;
        }

        public void AddSuccessResult(Message pMessage)
        {
            MessageList.Add(pMessage);
            Result = true;
        }

        public void AddFailedResult(String pDeMessage)
        {
            MessageList.Add(new Message(pDeMessage));
            Result = false;
            ResultLastBatch = false;
        }

        public void AddSuccessResult(String pDeMessage)
        {
            MessageList.Add(new Message(pDeMessage));
            Result = true;
        }
        
        /// <summary>
        /// Attaches the control name to the message through a new ValidatorCustom and Bind before
        /// recording the failure.
        /// </summary>
        public void AddFailedResult(String pDeMessage, String pNmControl)
        {
            Message message = new Message(pDeMessage);
            message.ValidatorCustom = new ValidatorCustom();
            message.ValidatorCustom.Bind = new Bind();
            message.ValidatorCustom.Bind.NmControl = pNmControl;

            AddFailedResult(message);
        }

        #endregion Message

    }
}
