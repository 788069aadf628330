using System;
using System.Xml.Serialization;

namespace CysaNor.Messaging
{
    public class MessageCaption
    {
        /// <summary>Id do caption da mensagem</summary>
        public virtual Int32 IdMessageCaption { get; set; }

        /// <summary>Nome do caption da mensagem</summary>
        public virtual String NmMessageCaption { get; set; }

        /// <summary>
        /// Constant name of the caption, as in Message.NmConstant.
        /// </summary>
        public virtual String NmConstant { get; set; }
    }
}
