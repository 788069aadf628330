/*
 * Holds string constants that name the APPLICATION_FILE columns. There is one pair for each
 * ApplicationFile property: the bare column name, and the same name prefixed with APPLICATION_FILE
 * and a dot.
 */
namespace CysaNor.Entity.Core
{
    public class ApplicationFileConstant
    {
        #region Constants

        public const string DeApplicationFile = "DE_APPLICATION_FILE";
        public const string ApplicationFileDeApplicationFile = "APPLICATION_FILE.DE_APPLICATION_FILE";

        public const string Application = "APPLICATION";
        public const string ApplicationFileApplication = "APPLICATION_FILE.APPLICATION";

        public const string IdApplicationFile = "ID_APPLICATION_FILE";
        public const string ApplicationFileIdApplicationFile = "APPLICATION_FILE.ID_APPLICATION_FILE";

        /// <summary>
        /// This pair is named DeployType, while the matching ApplicationFile property is
        /// IdDeployType, so a search by property name won't find it.
        /// </summary>
        public const string DeployType = "DEPLOY_TYPE";
        public const string ApplicationFileDeployType = "APPLICATION_FILE.DEPLOY_TYPE";

        public const string IsActive = "IS_ACTIVE";
        public const string ApplicationFileIsActive = "APPLICATION_FILE.IS_ACTIVE";

        public const string NmDestination = "NM_DESTINATION";
        public const string ApplicationFileNmDestination = "APPLICATION_FILE.NM_DESTINATION";

        public const string NmSource = "NM_SOURCE";
        public const string ApplicationFileNmSource = "APPLICATION_FILE.NM_SOURCE";

        /// <summary>
        /// MustInstallOnGAC follows the same bare and prefixed pattern as the other pairs.
        /// </summary>
        public const string MustInstallOnGAC = "MUST_INSTALL_ON_GAC";
        public const string ApplicationFileMustInstallOnGAC = "APPLICATION_FILE.MUST_INSTALL_ON_GAC";
        #endregion
    }
}
