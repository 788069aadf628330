/*
 * Collects message identifier strings as constants. The value of each constant equals its own
 * name, so callers can pass a constant instead of a string literal. Renaming a constant without
 * changing its value keeps the identifier it supplies.
 */
namespace CysaNor
{
	/// <summary>
	/// Descrição resumida de MessageConstant.
	/// </summary>
	internal abstract class MessageConstant
	{
		public const string msgAnd = "msgAnd";
		public const string msgFileSuccessfullySaved = "msgFileSuccessfullySaved";
		public const string msgFolderNotSelected = "msgFolderNotSelected";
		public const string msgFolderNotSpecified = "msgFolderNotSpecified";
		public const string msgInformation = "msgInformation";
		public const string msgMailSuccesfullySent = "msgMailSuccesfullySent";
		public const string msgMonth = "msgMonth";
		public const string msgMonths = "msgMonths";
		public const string msgSelectLogFolder = "msgSelectLogFolder";
		public const string msgValidationsResume = "msgValidationsResume";
		public const string msgYears = "msgYears";
		public const string msgYear = "msgYear";
		public const string msgLogFileSaved = "msgLogFileSaved";
        public const string msgConfirmation = "msgConfirmation";
	}
}
