/*
 * Holds the names and ids used to refer to application records: integer ids for kinds of
 * application, column names in upper snake case, and the same columns prefixed with the
 * APPLICATION table name.
 */
namespace CysaNor.Entity.Core{
    /// <summary>
    /// Classe ApplicationConstant
    /// </summary>
    public class ApplicationConstant
    {
        // Ids do Constant
        public const int IdDesktop = 1;
        public const int IdWeb = 2;
        public const int IdPlugin = 4;
        public const int IdHumanResources = 11;

        // Public constant declarations
        public const string ID_APPLICATION = "ID_APPLICATION";
        public const string NM_APPLICATION = "NM_APPLICATION";
        public const string IS_ACTIVE = "IS_ACTIVE";
        public const string DeArguments = "DE_ARGUMENTS";
        /// <summary>
        /// Each constant that starts with Application qualifies the column with the APPLICATION
        /// table name, so SQL that reads from several tables can name the column without ambiguity.
        /// </summary>
        public const string DeApplicationArguments = "APPLICATION.DE_ARGUMENTS";
        public const string DeApplicationPath = "DE_APPLICATION_PATH";
        public const string ApplicationDeApplicationPath = "APPLICATION.DE_APPLICATION_PATH";
        
        /// <summary>
        /// This constant and NmApplication hold the entity property name rather than the column
        /// name. ID_APPLICATION, NM_APPLICATION and the qualified constants carry the column forms.
        /// </summary>
        public const string IdApplication = "IdApplication";
        public const string ApplicationIdApplication = "APPLICATION.ID_APPLICATION";

        /// <summary>
        /// The column is named APPLICATION_TYPE, while the Application entity property is
        /// IdApplicationType.
        /// </summary>
        public const string ApplicationType = "APPLICATION_TYPE";
        public const string ApplicationApplicationType = "APPLICATION.APPLICATION_TYPE";

        /// <summary>
        /// This has the same value as IS_ACTIVE above, so either name gives the same column.
        /// </summary>
        public const string IsActive = "IS_ACTIVE";
        public const string ApplicationIsActive = "APPLICATION.IS_ACTIVE";

        public const string IsVisible = "IS_VISIBLE";
        public const string ApplicationIsVisible = "APPLICATION.IS_VISIBLE";

        public const string MustRunAtStart = "MUST_RUN_AT_START";
        public const string ApplicationMustRunAtStart = "APPLICATION.MUST_RUN_AT_START";

        public const string NmApplication = "NmApplication";
        public const string ApplicationNmApplication = "APPLICATION.NM_APPLICATION";

        public const string DeObs = "DE_OBS";
        public const string ApplicationDeObs = "APPLICATION.DE_OBS";

        public const string DeWorkingFolder = "DE_WORKING_FOLDER";
        public const string ApplicationDeWorkingFolder = "APPLICATION.DE_WORKING_FOLDER";

        public const string DeExtraApplicationPath = "DE_EXTRA_APPLICATION_PATH";
        public const string ApplicationDeExtraApplicationPath = "APPLICATION.DE_EXTRA_APPLICATION_PATH";

        public const string AllowMultiplesInstances = "ALLOW_MULTIPLES_INSTANCES";

    }
}
