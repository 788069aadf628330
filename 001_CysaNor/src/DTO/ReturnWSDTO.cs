/*
 * Reports the outcome of an operation with a success flag, a message list, an optional DataTable,
 * an object id and counters for batched work. Each AddFailedResult overload clears both Result and
 * ResultLastBatch. AddSuccessResult and the IdObject setter set only Result back to true, so
 * whichever of these calls comes last decides Result.
 */
using System.Data;
using CysaNor.Entity.Core;

namespace CysaNor.DTO {
    [System.Serializable]
    public class ReturnWSDTO {
        /// <summary>
        /// Starts out successful with an empty list, so a result that never gets a failure added
        /// reads as true.
        /// </summary>
        public ReturnWSDTO() {
            MessageList = new MessageList();
            Result = true;
        }

        /// <summary>
        /// The call to this() runs first, so a batch result also starts with Result true and a
        /// non-null MessageList.
        /// </summary>
        public ReturnWSDTO( bool pIsBatch, int pQtItemsBatch )
            : this() {
            IsBatch = pIsBatch;
            qtItemsBatch = pQtItemsBatch;
        }

        public bool Result { get; set; }
        public bool ResultLastBatch { get; set; }
        public int qtItemsBatch { get; set; }
        public int qtItemsBatchDone { get; set; }
        public bool IsBatch { get; set; }
        public DataTable DataTable { get; set; }
        public MessageList MessageList { get; set; }

        private long idObject;
        public long IdObject {
            get { return idObject; }
            set {
                // Storing an id also marks the result successful, even after an earlier failure.
                idObject = value;
                Result = true;
            }
        }

        public void AddFailedResult( Message pMessage ) {
            MessageList.Add( pMessage );
            Result = false;
            ResultLastBatch = false;
        }

        public void AddFailedResult( int pIdMessage ) {
            MessageList.Add( new Message( pIdMessage ) );
            Result = false;
            ResultLastBatch = false;
        }

        /// <summary>
        /// Leaves ResultLastBatch as it was, unlike the failure overloads.
        /// </summary>
        public void AddSuccessResult( int pIdMessage ) {
            MessageList.Add( new Message( pIdMessage ) );            
            Result = true;
        }

        public void AddSuccessResult( Message pMessage ) {
            MessageList.Add( pMessage );
            Result = true;
        }
    }
}
