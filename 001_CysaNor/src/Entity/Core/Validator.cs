/*
 * Validator is a serializable validation rule. It holds the rule's type, bound field, related bind
 * id, conditional bind value, min/max limits, message, and required/active flags. Two helper
 * properties read and write the type and message through simpler values. Clone gives a memberwise
 * copy.
 */
using System;

namespace CysaNor.Entity.Core
{
	/// <summary>
	/// Summary description for Validator.
	/// </summary>
	[Serializable]
	public class Validator : EntityBase, ICloneable
	{
		public Validator()
		{
		}
		
		public virtual int IdValidator
		{
			get;
			set;
		}

		[System.ComponentModel.Browsable(false)]
		public virtual ValidatorType ValidatorType
		{
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnore]
		public virtual Bind Bind
		{
			get;
			set;
		}

		public virtual string IdBindRelated
		{
			get;
			set;
		}

		public virtual string ValueBindConditional
		{
			get;
			set;
		}

		public virtual int VlMin
		{
			get;
			set;
		}

		public virtual int VlMax
		{
			get;
			set;
		}

		[System.ComponentModel.Browsable(false)]
		public virtual Message Message
		{
			get;
			set;
		}

		public virtual bool IsRequiredField
		{
			get;
			set;
		}

		public virtual bool IsActive
		{
			get;
			set;
		}

		/// <summary>
		/// The getter returns NONE when no ValidatorType is set; otherwise it casts the stored
		/// numeric id to the enum.
		/// </summary>
		public IdValidatorType IdValidatorType
		{
			get
			{
				if(ValidatorType==null)
					return IdValidatorType.NONE;

				return (IdValidatorType)ValidatorType.IdValidatorType;
			}
			set
			{
				// Each assignment replaces the ValidatorType object instead of editing it, and
				// names it with the enum member's name.
				ValidatorType = new ValidatorType((int)value);
                ValidatorType.NmValidatorType = value.ToString();
			}
		}

		public string DeMessage
		{
			get
			{
				// With no Message attached the getter returns an empty string instead of throwing.
				if(Message==null)
					return "";

				return Message.DeMessage;
			}
			set
			{
				// Every set creates a new Message and copies the text into both DeMessage and
				// DeMessageToDisplay, so the two start out equal.
				Message= new Message();
				Message.DeMessage = value;
				Message.DeMessageToDisplay = value;
			}
		}

		public virtual object Clone()
		{
			// MemberwiseClone is shallow, so the clone shares its Bind, Message and ValidatorType
			// instances with the original.
			return this.MemberwiseClone();
		}


	}
}
