/*
 * Data contract describing a browser request and its outcome: URL, title, message, size, display
 * flags and a Result value.
 */
using System.Runtime.Serialization;

namespace CysaNor.DTO
{
    [DataContract]
    public class BrowserDTO
    {
        /// <summary>
        /// These defaults apply only to objects built with new; deserialization skips the
        /// constructor, so an absent AllowPopups member arrives as false.
        /// </summary>
        public BrowserDTO()
        {
            CanAlternateWindows = false;
            AllowPopups = true;
        }

        [DataMember]
        public string Url { get; set; }

        [DataMember]
        public string Information { get; set; }

        [DataMember]
        public bool Result { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public bool CanAlternateWindows { get; set; }

        [DataMember]
        public string Size { get; set; }

        [DataMember]
        public bool AllowPopups { get; set; }

        [DataMember]
        public bool MustHideUrl { get; set; }
    }
}
