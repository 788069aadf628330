/*
 * Collects compile-time constants for projects. These are numeric project ids, plus string names
 * for the project folder, version and order columns, the Project properties in three spellings, a
 * current-project name under procedure constants, and several database views. Each value is a
 * literal and nothing is computed. Because these are const, their values are copied into each
 * calling assembly at compile time, so changing one requires rebuilding the callers.
 */
using System;

namespace CysaNor.Entity.Core
{
    [Serializable]
    public class ProjectConstant
    {
        #region Solução Projects
        /// <summary>
        /// Plain int literals. Nothing here ties them to stored project rows, so each must be kept
        /// equal by hand to the id of the project it names.
        /// </summary>
        public const int ID_PROJECT_BRIVALOR_CORE = 3;

        /// <summary>
        /// Written in PascalCase, unlike the upper-case id constants around it, but it is the same
        /// kind of int id.
        /// </summary>
        public const int IdProjectDialerSystem = 305;

        public const int ID_PROJECT_BRIVALOR_FLEX_FENDAVO_RECUPERACAO = 81;

        public const int ID_PROJECT_BRIVALOR_ACTIVITY_TALSATEC = 97;
        public const int ID_PROJECT_BRIVALOR_ACTIVITY_VIA_MIREDOR = 98;

        /// <summary>
        /// The ids in this block are neither sorted nor contiguous, and 48 is listed before 47.
        /// Search by value rather than by position when adding one, because a duplicate value would
        /// compile without error.
        /// </summary>
        public const int ID_PROJECT_BRIVALOR_RENNERCARD = 1;
        public const int ID_PROJECT_BRIVALOR_QUALETEC_PARCEIROS = 4;
        public const int ID_PROJECT_BRIVALOR_CAP_JALRATIX = 6;
        public const int ID_PROJECT_BRIVALOR_BELNOVAN = 7;
        public const int ID_PROJECT_BRIVALOR_QUALETEC_CORRENTISTA = 8;
        public const int ID_PROJECT_BRIVALOR_QUALETEC_CONQUISTA = 9;
        public const int ID_PROJECT_BRIVALOR_QUALETEC_SYVILIA = 16;
        public const int ID_PROJECT_BRIVALOR_QUALETEC_CONSOLIDADO = 17;
        public const int ID_PROJECT_BRIVALOR_CAP_PRIVIRIA = 18;
        public const int ID_PROJECT_BRIVALOR_CAP_TALREDOR = 19;
        public const int ID_PROJECT_BRIVALOR_CAP_SYVILIA = 20;
        public const int ID_PROJECT_BRIVALOR_TALSATEC_VOZ = 23;
        public const int ID_PROJECT_BRIVALOR_FENDAVO_RECENTES = 25;
        public const int ID_PROJECT_BRIVALOR_QUALETEC_EXPANSAO_TRADE = 26;
        public const int ID_PROJECT_BRIVALOR_FENDAVO_RENOVACAO = 28;
        public const int ID_PROJECT_BRIVALOR_FENDAVO_RECUPERACAO = 29;
        public const int ID_PROJECT_BRIVALOR_LORNEVEX = 32;
        public const int ID_PROJECT_BRIVALOR_IMP = 33;
        public const int ID_PROJECT_BRIVALOR_FENDAVO_RECENTES_NORVEMEX = 48;
        public const int ID_PROJECT_BRIVALOR_FENDAVO_RECENTES_FENVELIO = 47;
        public const int ID_PROJECT_BRIVALOR_FENDAVO_EXPANSAO_PRIMEIRAS_OFERTAS = 58;
        public const int ID_PROJECT_BRIVALOR_FENDAVO_INADIMPLENTES = 59;        
        public const int ID_PROJECT_BRIVALOR_ITAUCARD = 76;
        public const int ID_PROJECT_BRIVALOR_GARREVAN_ADIC = 80;
        public const int ID_PROJECT_BRIVALOR_GARREVAN_UPG = 90;
        public const int ID_PROJECT_BRIVALOR_FENDAVO_COLECOES = 105;
        public const int ID_PROJECT_BRIVALOR_FENDAVO_CVP = 164;
        #endregion

        #region Pasta Project 
        /// <summary>
        /// String names kept alongside the numeric ids; they share nothing with the ids except the
        /// class.
        /// </summary>
        public const string PROJECT = "PROJECT";
        #endregion

        #region Versão
        public const string NU_VERSION = "NU_VERSION";
        #endregion

        #region Order
        public const string NU_ORDER = "NU_ORDER";
        #endregion

        #region IdProject
        /// <summary>
        /// Each region below gives one Project member three ways: the property name, an upper-case
        /// column-style name and a Project.X qualified path.
        /// </summary>
        public const string IdProject = "IdProject";
        public const string ID_PROJECT = "ID_PROJECT";
        public const string ProjectIdProject = "Project.IdProject";
        #endregion

        #region DeProject
        public const string DeProject = "DeProject";
        public const string DE_PROJECT = "DE_PROJECT";
        public const string ProjectDeProject = "Project.DeProject";
        #endregion

        #region IsActive
        public const string IsActive = "IsActive";
        public const string IS_ACTIVE = "IS_ACTIVE";
        public const string ProjectIsActive = "Project.IsActive";
        #endregion

        #region Procedure Constants
        /// <summary>
        /// Listed under procedure constants; the class holds only the name string.
        /// </summary>
        public const string ID_PROJECT_CURRENT = "ID_PROJECT_CURRENT";
        #endregion

        #region View Constants
        /// <summary>
        /// Names of database views kept as strings. No view definition or column list lives here.
        /// </summary>
        public const string VW_PROJECT_USER = "VW_PROJECT_USER";
        public const string VW_USER_PROJECT_LIST = "VW_USER_PROJECT_LIST";
        public const string VW_PROJECT_USER_APP_LIST = "VW_PROJECT_USER_APP_LIST";
        public const string VW_ROLE_PROJECT_LIST = "VW_ROLE_PROJECT_LIST";
        public const string VW_PROJECT_PROJECT_LIST = "VW_PROJECT_PROJECT_LIST";
        #endregion
    }
}
