/*
 * Business delegate base that builds its own EnvironmentDTO by copying values from the caller's
 * DTO rather than keeping the caller's instance. It also decides whether the business call must
 * run remotely. UpdateProjectByEnvironmentDTO refreshes the project, flow and session fields from
 * another DTO and can be called again after construction.
 */
using CysaNor.DTO;
using CysaNor.UI;
using CysaNor.Entity;
using CysaNor.Entity.Core;
using CysaNor.DAL;
using CysaNor.Util;
using System.Web;
using CysaNor.Constants;
using CysaNor.CustomException;
using CysaNor.Singleton;
using CysaNor.Web;
using CysaNor.Model;

namespace CysaNor.Biz
{
    public abstract class BizDelegateBase : BizCommonBase
    {
        public BizDelegateBase(EnvironmentDTO pEnvironmentDTO)
        {
            // The base constructor has already assigned one new environment; this second
            // assignment goes through the setter again and applies the culture of an empty DTO.
            environmentDTO = new EnvironmentDTO();
            environmentDTO.NmCurrentMethod = pEnvironmentDTO.NmCurrentMethod;
            environmentDTO.NmLocalBizClass = pEnvironmentDTO.NmLocalBizClass;
            environmentDTO.NmRemoteBizAppConfigKey = pEnvironmentDTO.NmRemoteBizAppConfigKey;
            environmentDTO.WasForcedBizMode = pEnvironmentDTO.WasForcedBizMode;

            // A forced mode keeps the caller's MustUseRemoteBiz as it is; otherwise the choice
            // depends only on whether an HttpContext exists on this thread.
            if (environmentDTO.WasForcedBizMode)
            {
                environmentDTO.MustUseRemoteBiz = pEnvironmentDTO.MustUseRemoteBiz;
            }
            else
            {
                // MUST use REMOTE biz when not running in a "web" environment
                environmentDTO.MustUseRemoteBiz = HttpContext.Current == null;
            }

            environmentDTO.IdApplication = pEnvironmentDTO.IdApplication;
            // This writes the field on the DTO and does not pass through the environmentDTO
            // setter, so the thread culture is not switched here; InitializeMethodInvoke switches
            // it when it assigns an environment.
            environmentDTO.IdCulture = pEnvironmentDTO.IdCulture;
            environmentDTO.IdMenu = pEnvironmentDTO.IdMenu;
            environmentDTO.IdModule = pEnvironmentDTO.IdModule;
            environmentDTO.IdRole = pEnvironmentDTO.IdRole;
            environmentDTO.IdUser = pEnvironmentDTO.IdUser;
            environmentDTO.NmDevice = pEnvironmentDTO.NmDevice;
            environmentDTO.NmNetworkUser = pEnvironmentDTO.NmNetworkUser;
            environmentDTO.NuVersion = pEnvironmentDTO.NuVersion;

            environmentDTO.IsSimpleView = pEnvironmentDTO.IsSimpleView;
            environmentDTO.CodeIdentifier = pEnvironmentDTO.CodeIdentifier;
            environmentDTO.IdSession = pEnvironmentDTO.IdSession;

            UpdateProjectByEnvironmentDTO(pEnvironmentDTO);
        }

        /// <summary>
        /// IsSimpleView, CodeIdentifier and IdSession are copied both here and in the constructor,
        /// so a later call keeps them in step with the DTO it is given.
        /// </summary>
        public void UpdateProjectByEnvironmentDTO(EnvironmentDTO pEnvironmentDTO)
        {
            environmentDTO.IdProject = pEnvironmentDTO.IdProject;
            environmentDTO.IdSubProject = pEnvironmentDTO.IdSubProject;
            environmentDTO.IdCurrentFlowType = pEnvironmentDTO.IdCurrentFlowType;

            environmentDTO.IsSimpleView = pEnvironmentDTO.IsSimpleView;
            environmentDTO.CodeIdentifier = pEnvironmentDTO.CodeIdentifier;
            environmentDTO.IdSession = pEnvironmentDTO.IdSession;
        }


    }
}
