/*
 * Names the ValidatorType members for mapping and querying. Each group gives the property name,
 * the uppercase column name, and a dotted path qualifying the property with its type.
 */
using System;

namespace CysaNor.Entity.Core
{
	/// <summary>
	/// Summary description for ValidatorTypeConstant.
	/// </summary>
	[Serializable]
	public class ValidatorTypeConstant
	{
		#region Columns Name

		public const string IdValidatorType			= "IdValidatorType",
							ID_VALIDATOR_TYPE		= "ID_VALIDATOR_TYPE",
							ValidatorTypeIdValidatorType	= "ValidatorType.IdValidatorType";

        public const string NmValidatorType = "NmValidatorType",
                            NM_VALIDATOR_TYPE = "NM_VALIDATOR_TYPE",
                            ValidatorTypeNmValidatorType = "ValidatorType.NmValidatorType";

		#endregion
	}
}
