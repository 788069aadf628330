using System;

namespace CysaNor.Entity.Core
{
	/// <summary>
	/// Summary description for ValidatorConstant.
	/// </summary>
	[Serializable]
	public class ValidatorConstant
	{
		#region Validator Patterns

		/// <summary>
		/// Apenas caracteres alfabéticos
		/// </summary>
		public const string ALPHA = @"[^a-zA-Z]";
		/// <summary>
		/// Apenas caracteres alfabéticos e numéricos
		/// </summary>
		public const string ALPHA_NUMERIC = @"[^a-zA-Z0-9]";
		/// <summary>
		/// Apenas caracteres alfabéticos, numéricos e espaço
		/// </summary>
		public const string ALPHA_NUMERIC_SPACE  = @"[^a-zA-Z0-9\s]";
		/// <summary>
		/// Apenas caracteres alfabéticos e espaço
		/// </summary>
		public const string ALPHA_SPACE = @"[^a-zA-Z\s]";
		/// <summary>
		/// Apenas caracteres alfabéticos, espaço e pontuação (virgula, ponto, aspas simples)
		/// </summary>
		public const string ALPHA_SPACE_CHARS = @"[^a-zA-Z\s\.\,\']";

		/// <summary>
		/// CBU com 22 digitos
		/// </summary>
		public const string CBU = @"^(\d{22})";
		/// <summary>
		/// CEP no formato: 99999999
		/// </summary>
        public const string CEP = @"^(\d{8})$";

		/// <summary>
		/// CEL Brasileiro
		/// </summary>
        public const string BR_CEL_PHONE = @"^(([6-9]{1}[0-9]{7})|([9][0-9]{8}))$";

		/// <summary>
		/// DDD del Brasil
		/// </summary>
        public const string BR_DDD = @"^([1-9]{1}[1-9]{1})$";

		/// <summary>
		/// TELÉFONO Brasileiro
		/// </summary>
		public const string BR_PHONE = @"^(([2-9]{1}[0-9]{7})|([9][0-9]{8}))$";

		/// <summary>
		/// TELÉFONO RESIDENCIAL Brasileiro
		/// </summary>
		public const string BR_RES_PHONE = @"^([2-5]{1}[0-9]{7})$";

		/// <summary>
		/// CEP Brasileiro no formato: 99999999
		/// </summary>
        public const string BR_CODE_ZIP = @"^(\d{8})$";

		/// <summary>
		/// CEL Argentino
		/// </summary>
        public const string AR_CEL_PHONE = @"^((?=15)[0-9]{5,11})$";

		/// <summary>
		/// DDD de Argentina
		/// </summary>
        public const string AR_DDD = @"^((?=11|22|23|24|26|29|33|34|35|37|38)[0-9]{2,4})$";

		/// <summary>
		/// TELÉFONO RESIDENCIAL Argentino
		/// </summary>
        public const string AR_RES_PHONE = @"^((?=4|5|6|7|8|9)[0-9]{5,11})$";

		/// <summary>
		/// TELÉFONO Argentino
		/// </summary>
        public const string AR_PHONE = @"^((?=4|5|6|7|8|9|15)[0-9]{5,11})$";

		/// <summary>
		/// DDD de Colombia
		/// </summary>
        public const string CO_DDD_PHONE = @"^(([3]{1}[0-9]{2})|(([1-2]|[4-8]){1}))$";

		/// <summary>
		/// DDD RES de Colombia
		/// </summary>
		public const string CO_DDD_RES = @"^(([1-2]|[4-8]){1})$";

		/// <summary>
		/// DDD CEL de Colombia
		/// </summary>
		public const string CO_DDD_CEL = @"^([3]{1}[0-9]{2})$";

		/// <summary>
		/// TELÉFONO Colombiano
		/// </summary>
        public const string CO_PHONE = @"^([1-9]{1}[0-9]{6})$";
		
		/// <summary>
		/// CEP no formato: 99999
		/// </summary>
        public const string MX_CODE_ZIP = @"^(\d{5})$";
		/// <summary>
		/// Accepts either a dotted IPv4 address with each octet 0-255, optionally in brackets, or a
		/// domain ending in a label of two or more letters.
		/// </summary>
		public const string EMAIL = @"^(?:[a-zA-Z0-9_'^&amp;/+-])+(?:\.(?:[a-zA-Z0-9_'^&amp;/+-])+)*@(?:(?:\[?(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?))\.){3}(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\]?)|(?:[a-zA-Z0-9-]+\.)+(?:[a-zA-Z]){2,}\.?)$";
		/// <summary>
		/// Apenas caracteres minusculos
		/// </summary>
		public const string LOWER_CASE = @"[^a-z]";
		/// <summary>
		/// Apenas caracteres numéricos
		/// </summary>
		public const string NUMERIC = @"[^0-9]";
		/// <summary>
		/// Apenas caracteres maiúsculos
		/// </summary>
		public const string UPPER_CASE = @"[^A-Z]";

		#endregion

		#region ValidatorType Constants

		//* Validator.VALIDATE_REQUIRED_PROPERTY(Int32) 
		//* Description		: if true, the property must have a value.

		public const int VALIDATE_REQUIRED_PROPERTY = 1;

		//* Validator.VALIDATE_ONLY_LETTER(Int32) 
		//* Description		: if true, the property must have a value only letter.

		public const int VALIDATE_ONLY_LETTER = 2;

		//* Validator.VALIDATE_ONLY_DIGIT(Int32) 
		//* Description		: if true, the property must have a value only digit.

		public const int VALIDATE_ONLY_DIGIT = 3;

		//* Validator.VALIDATE_UPPER_CASE(Int32) 
		//* Description		: if true, the property must have a value only uppercase.

		public const int VALIDATE_UPPER_CASE = 4;

		//* Validator.VALIDATE_LOWER_CASE(Int32) 
		//* Description		: if true, the property must have a value only lowercase.

		public const int VALIDATE_LOWER_CASE = 5;

		//* Validator.VALIDATE_CEP(Int32) 
		//* Description		: if true, the property must have a value with only digits and
		//* the number of characters must be equal to 8.

		public const int VALIDATE_CEP = 6;

		//* Validator.VALIDATE_PHONE_NUMBER(Int32) 
		//* Description		: if true, the property must have a value with only digits.

		public const int VALIDATE_PHONE_NUMBER = 7;

		//* Validator.VALIDATE_RANGE(Int32) 
		//* Description		: if true, the property must be inside a range of values
		//* present in Property.VlMin and Property.VlMax.

		public const int VALIDATE_RANGE = 8;

		//* Validator.VALIDATE_BIND_DEPENDENT(Int32) 
		//* Description		: if true, the property must have a value if some other
		//* property in present in Property.Property.

		public const int VALIDATE_BIND_DEPENDENT = 9;
	
		//* Validator.VALIDATE_BIND_EQUAL(Int32) 
		//* Description		: if true, the property must have the same value of 
		//* some other property in present in Property.Property.

		public const int VALIDATE_BIND_EQUAL = 10;

		//* Validator.VALIDATE_CPF(Int32) 
		//* Description		: if true, the property must have a valid CPF number.

		public const int VALIDATE_CPF = 11;

		//* Validator.VALIDATE_BIND_DIFFERENT_RELATED(Int32) 
		//* Description		: if true, the property must have a different value 
		//* when is compared to some other property in present in Property.Property.

		public const int VALIDATE_BIND_DIFFERENT_RELATED = 12;

		//* Validator.VALIDATE_AGE_RANGE(Int32) 
		//* Description		: if true, the property must have a valid age range,
		//* the ranges are defined in Property.VlMin and Property.VlMax.

		public const int VALIDATE_AGE_RANGE = 13;

		public const int VALIDATE_DATE_GREATER_THAN = 14;

		public const int VALIDATE_DATE_LOWER_THAN = 15;

		public const int VALIDATE_VALID_DATE = 16;

		public const int VALIDATE_DATE_GREATER_THAN_SYSTEM_DATE = 17;

		public const int VALIDATE_DATE_LOWER_THAN_SYSTEM_DATE = 18;

		public const int VALIDATE_DATE_GREATER_EQUAL_THAN_SYSTEM_DATE = 19;

		public const int VALIDATE_DATE_LOWER_EQUAL_THAN_SYSTEM_DATE = 20;

		public const int VALIDATE_DATE_GREATER_EQUAL_THAN = 21;

		public const int VALIDATE_DATE_LOWER_EQUAL_THAN = 22;

		public const int VALIDATE_REQUIRED_FIELD_BY_BIND_VALUE = 23;

		public const int VALIDATE_CELL_PHONE = 24;

		public const int VALIDATE_LAND_LINE_PHONE = 25;

		public const int VALIDATE_BIND_EQUAL_BY_BIND_VALUE = 26;

		public const int VALIDATE_NOT_REQUIRED_FIELD_IF_NOT_BIND_VALUE = 27;

		public const int VALIDATE_NAME = 28;

		public const int VALIDATE_BIND_NULL_IF_NOT_BIND_VALUE = 29;

		public const int VALIDATE_REQUIRED_FIELD_IF_NOT_BIND_VALUE = 30;

		public const int VALIDATE_BIND_NULL_BY_BIND_VALUE = 31;

		public const int VALIDATE_DDD = 32;

		public const int VALIDATE_EMAIL = 33;

		public const int VALIDATE_CNPJ = 34;

		public const int VALIDATE_CURRENCY_RANGE = 35;

		public const int VALIDATE_DATE_GREATER_THAN_OR_NULL = 36;

		public const int VALIDATE_BIND_DIFFERENT_VALUE = 37;

		public const int VALIDATE_DATE_LOWER_THAN_OR_NULL = 38;

		public const int VALIDATE_CURRENCY_RANGE_BY_BIND_VALUE = 39;

		public const int VALIDATE_CURRENCY_RANGE_IF_NOT_BIND_VALUE = 40;

		public const int VALIDATE_REQUIRED_IF_BIND_RELATED_DIFFERENT = 41;

		public const int VALIDATE_IF_NULL_REQUIRE_AT_LEAST_ONE_BIND_RELATED = 42;

		public const int VALIDATE_DATE_GREATER_EQUAL_THAN_OR_NULL = 43;

		public const int VALIDATE_DATE_LOWER_EQUAL_THAN_OR_NULL = 44;

		public const int VALIDATE_VALID_DOUBLE = 45;

		public const int VALIDATE_NAME_WITH_ESPECIAL_CHARS = 46;

		/// <summary>
		/// These type ids are not in ascending source order: 47 is field length, 48 CBU, 49 agency,
		/// 50 credit card.
		/// </summary>
		public const int VALIDATE_CREDIT_CARD = 50;

		public const int VALIDATE_CBU = 48;

		public const int VALIDATE_AGENCY = 49;

		public const int VALIDATE_FIELD_LENGTH = 47;

		public const int VALIDATE_MONTH_GREATER_OR_EQUAL_THAN_SYSTEM_DATE = 51;

		public const int VALIDATE_FIELD_RANGE_LENGTH = 52;

		public const int VALIDATE_TELEPHONE_TYPE_MOBILE = 53;

		public const int VALIDATE_TELEPHONE_TYPE_LAND_LINE = 54;

		public const int VALIDATE_FIELD_RANGE_LENGTH_RELATED = 55;

		public const int VALIDATE_IF_NOT_NULL_REQUIRE_AT_LEAST_ONE_BIND_RELATED = 56;

		public const int VALIDATE_IF_NOT_NULL_REQUIRE_BIND_RELATED_BETWEEN_RANGE = 57;

		public const int IdTelephoneTypeHome = 1;

		public const int IdTelephoneTypeBusiness = 2;

		public const int IdTelephoneTypeMobile = 3;
		/// <summary>
		/// Id 4 is not defined here.
		/// </summary>
		public const int IdTelephoneTypeMessage = 5;
		#endregion

		#region Validator Constants

		#region Columns Name

		public const string IS_ACTIVE			= "IS_ACTIVE";

		public const string VALIDATOR			= "VALIDATOR";

		/// <summary>
		/// Each group lists the entity property name, the database column and the qualified
		/// Validator path used in queries.
		/// </summary>
		public const string IdValidator			= "IdValidator",
												ID_VALIDATOR			= "ID_VALIDATOR",
												ValidatorIdValidator	= "Validator.IdValidator";

		public const string ValidatorType		= "ValidatorType",
												ID_VALIDATOR_TYPE		= "ID_VALIDATOR_TYPE",
												ValidatorValidatorType  = "Validator.ValidatorType";

		public const string Bind				= "Bind",
												ID_BIND					= "ID_BIND",
												ValidatorBind			= "Validator.Bind";

		public const string BindRelated			= "BindRelated",
												ID_BIND_RELATED			= "ID_BIND_RELATED",
												ValidatorBindRelated	= "Validator.BindRelated";

		public const string VlMin				= "VlMin",
												VL_MIN					= "VL_MIN",
												ValidatorVlMin			= "Validator.VlMin";

		public const string VlMax				= "VlMax",
												VL_MAX					= "VL_MAX",
												ValidatorVlMax			= "Validator.VlMax";

		public const string Message				= "Message",
												ID_MESSAGE				= "ID_MESSAGE",
												ValidatorMessage		= "Validator.Message";		

		public const string VW_VALIDATOR_BIND_PROJECT	= "VW_VALIDATOR_BIND_PROJECT";
		#endregion		
		#endregion		
	}
}
