/*
 * Defines the message-culture entity, which holds a text tied to a Message and a culture
 * identifier, together with string constants used with it. The constants cover culture codes,
 * placeholder tokens of the form <@Name@>, and matching view, column and property names. The
 * "MessageCulture." forms are dotted paths to a property. MessageList is a plain list of Message.
 */
using System;
using CysaNor.Entity.Core;

namespace CysaNor.Entity.Core
{

	public class MessageCultureConstant 
	{
		public const string CULTURE_PT_BR = "pt-BR";
		public const string CULTURE_EN_US = "en-US";
		
		public const string DeComplement = "<@DeComplement@>";
		public const string VlProperty = "<@VlProperty@>";
		public const string VlText = "<@VlText@>";
		public const string VlMin = "<@VlMin@>";
		public const string VlMax = "<@VlMax@>";
		public const string VlBindConditional = "<@VlBindConditional@>";
		public const string DeComplementRelated = "<@DeComplementRelated@>";
		
		public const string VW_MESSAGE_CULTURE = "VW_MESSAGE_CULTURE";
		
		public const string DeMessage = "DeMessageCulture";
		public const string DE_MESSAGE = "DE_MESSAGE_CULTURE";
		/// <summary>
		/// This evaluates to "MessageCulture.DeMessageCulture", and the two similar constants below
		/// follow the same pattern.
		/// </summary>
		public const string MessageCultureDeMessage = "MessageCulture." + DeMessage;
		
		public const string Culture = "Culture";
		public const string ID_CULTURE = "ID_CULTURE";		
		public const string MessageCultureCulture = "MessageCulture." + Culture;
		
		public const string Message = "Message";
		public const string ID_MESSAGE = "ID_MESSAGE";		
		public const string MessageCultureMessage = "MessageCulture." + Message;
		
		public const string IdMessageCulture = "IdMessageCulture";
		public const string ID_MESSAGE_CULTURE = "ID_MESSAGE_CULTURE";
		public const string MessageCultureIdMessageCulture = "MessageCulture." + IdMessageCulture;
		
	}

	[Serializable]
	public class MessageCulture : EntityBase, ICloneable
	{
		
		public MessageCulture()
		{
		}

		/// <summary>
		/// MemberwiseClone makes a shallow copy, so the clone shares the same Message instance.
		/// </summary>
		public virtual object Clone()
		{
			return this.MemberwiseClone();
		}

		public virtual void Restart()
		{
		}

		public virtual Int32 IdMessageCulture {get;set;}
		
		public virtual Message Message {get;set;}
		
		public virtual String IdCulture {get;set;}
		
		public virtual String DeMessageCulture {get;set;}
			
		public virtual String DeMessageCultureToDisplayNotUsed {get;set;}

		public virtual void SetDeMessageCultureToDisplayNotUsed(String pKey, String pTextToReplace)
		{
		}
	}

	[Serializable]
	public class MessageList : System.Collections.Generic.List<Message> 
	{
		public MessageList()
		{
		}
	}
}
