/*
 * Builds a deploy form either from application, user, project and menu settings or from a plugin
 * description, and hands back the form's plugin view. Callers construct the deployer and then call
 * DeployApplicationPlugin, which delegates to the form built in the constructor.
 */
using SelneFen.Views;
using CysaNor.Entity.Core;
using CysaNor.DTO;
using CysaNor.IView;

namespace SelneFen
    {
    public class ApplicationDeployer
        {
        private Views.FrmDeploy frmDeploy;

        /// <summary>
        /// Chains to the full constructor with empty strings for the three config paths and false
        /// for pMustCopyWebConfig.
        /// </summary>
        public ApplicationDeployer(Application pApplication, int pIdUser, string pCodeUser,
                                   int pIdProject, int pIdMenu, bool pMustBlockOpenSameProcess)
            : this(pApplication, pIdUser, pCodeUser, pIdProject, pIdMenu, pMustBlockOpenSameProcess,
                   string.Empty, string.Empty, string.Empty, false) {}

        public ApplicationDeployer(Application pApplication, int pIdUser, string pCodeUser,
                                   int pIdProject, int pIdMenu, bool pMustBlockOpenSameProcess,
                                   string pPathToReplaceAppConfig, string pPathToCopyWebConfigLocalhost,
                                   string pPathToCopyWebConfigServer, bool pMustCopyWebConfig)
            {
            this.frmDeploy = new FrmDeploy(pApplication, pIdUser, pCodeUser, pIdProject, pIdMenu, pMustBlockOpenSameProcess,
                                           pPathToReplaceAppConfig, pPathToCopyWebConfigLocalhost, pPathToCopyWebConfigServer, pMustCopyWebConfig);
            }

        public ApplicationDeployer(PluginDTO pPluginDTO)
            {
            this.frmDeploy = new FrmDeploy(pPluginDTO);
            }

        /// <summary>
        /// frmDeploy is always assigned, because every constructor creates it directly or by
        /// chaining.
        /// </summary>
        public IPluginView DeployApplicationPlugin()
            {
            return frmDeploy.DeployApplicationPlugin();
            }
        }
    }
