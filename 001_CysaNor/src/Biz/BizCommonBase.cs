/*
 * Abstract base for business classes: it holds the per-call environment, forwards data access to a
 * generic DAL, and builds connection descriptors from application settings. InitializeMethodInvoke
 * should run at the start of each business method. It replaces the environment, which goes through
 * the environmentDTO setter and so also switches the current thread's culture. It then gives the
 * call fresh query, return, validator and bind containers. GetObjectById, Persist, Insert,
 * GetObjectByProperty, GetObjectBySql, GetFromSQL and ExecuteSQLCommandByProcedure all forward to
 * genericDAL, which nothing in this class assigns, so a derived class has to set it before any of
 * them runs.
 */
#region Using Directives
using System;
using System.Data;
using System.Web;
using CysaNor.CustomException;
using CysaNor.DAL;
using CysaNor.DTO;
using CysaNor.Entity;
using CysaNor.Entity.Core;
using CysaNor.Model;
using CysaNor.Util;
using CysaNor.Validate;

#endregion

namespace CysaNor.Biz
{
    public abstract class BizCommonBase : IModelProxy
    {

        #region Protected Members

        // DTOs
        private EnvironmentDTO envDTO;

        protected QueryDTOList queryDTOList;
        protected ReturnDTO returnSharedDTO;
        protected Message message;

        // DAOs e DALs
        protected GenericDAL genericDAL;

        // Model/BLL
        protected IModelProxy defaultModelProxy;

        #endregion

        #region Constructor(s)

        public BizCommonBase()
        {
            // Goes through the setter, so constructing any business object already calls
            // SetCurrentCulture with the IdCulture of a brand-new EnvironmentDTO.
            environmentDTO = new EnvironmentDTO();

        }

        #endregion

        #region Private Members

        private void SetCurrentCulture(string pIdCulture)
        {
            // CreateSpecificCulture maps a neutral name to a specific culture, for example "pt" to
            // "pt-BR", and only the current thread is affected.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture(pIdCulture);
            // These overrides make dates day-first and times 24-hour whatever the culture says, so
            // ShortDatePattern becomes dd/MM/yyyy and LongTimePattern becomes HH:mm:ss;
            // CalendarGroup reads these two patterns back to format its editors.
            System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern = "dd/MM/yyyy";
            System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.FullDateTimePattern = "dd/MM/yyyy HH:mm:ss";
            System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern = "HH:mm:ss";
            System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongTimePattern = "HH:mm:ss";
        }

        #endregion

        #region Public Members

        // Properties
        protected EnvironmentDTO environmentDTO
        {
            get { return envDTO; }
            // The setter reads value.IdCulture, so assigning a null environment throws a
            // NullReferenceException before any culture is set.
            set { envDTO = value; SetCurrentCulture(envDTO.IdCulture); }
        }

        /// <summary>
        /// Replaced with a new instance by each InitializeMethodInvoke, so state does not carry
        /// over from one business call to the next.
        /// </summary>
        public ValidatorManager ValidatorManager { get; set; }
        public BindList BindList { get; set; }

        public EnvironmentDTO EnvironmentDTO
        {
            get { return environmentDTO; }
            // The private setter routes through environmentDTO, so it applies the culture as well.
            private set { environmentDTO = value; }
        }
        #endregion

        #region Virtual Method(s)

        /// <summary>
        /// Virtual so a derived business class can wrap or replace the DAL call for a given type.
        /// </summary>
        public virtual object GetObjectById(Type pType, object pId)
        {
            return this.genericDAL.GetObjectById(pType, pId);
        }
        public virtual object Persist(EntityBase pEntity)
        {
            return this.genericDAL.Persist(pEntity);
        }
        public virtual object Insert(object pObject)
        {
            return this.genericDAL.Insert(pObject);
        }
        public virtual object GetObjectByProperty(Type pType, string pNmProperty, object pValue)
        {
            return this.genericDAL.GetObjectByProperty(pType, pNmProperty, pValue);
        }
        public virtual object GetObjectBySql(CriteriaDTO pCriteriaDTO)
        {
            return this.genericDAL.GetObjectBySql(pCriteriaDTO);
        }

        #endregion

        #region IModelProxy Members

        /// <summary>
        /// Método inicializador exclusivo para métodos de negócio
        /// </summary>
        /// <param name="pEnvironmentDTO"></param>
        public void InitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO)
        {
            // The environment is assigned first, so the thread culture is already switched by the
            // time the new containers are created.
            this.environmentDTO = pEnvironmentDTO;
            queryDTOList = new QueryDTOList();
            returnSharedDTO = new ReturnDTO();
            ValidatorManager = new ValidatorManager();
            BindList = new BindList();
        }

        /// <summary>
        /// End of a business method: nothing to release, the next InitializeMethodInvoke replaces
        /// the call's containers.
        /// </summary>
        public void FinitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO)
        {
        }

        #endregion

        public virtual DataTable GetFromSQL(CriteriaDTO pCriteriaDTO)
        {
            return genericDAL.GetFromSQL(pCriteriaDTO);
        }

        public string GetDeConnectionStringFromConfiguration(string pDeSuffix)
        {
            // Stays empty when the driver setting is missing or names any other driver.
            string deConnectionStringGenerated = "";
            // This uses the obsolete ConfigurationSettings API. Any driver other than the three
            // below returns "". MySQL has the catalog segment too, like MSSQL.
            switch (System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.driver_class"])
            {
                case "NHibernate.Driver.OracleClientDriver":
                    // Oracle has no catalog segment: prefix, data source, user and password give
                    // four fields, against five for MSSQL.
                    deConnectionStringGenerated = "ORACLE;" +
                                                        System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.data_source" + pDeSuffix] + ";" +
                                                        System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.user_id" + pDeSuffix] + ";" +
                                                        System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.password" + pDeSuffix];
                    break;
                case "NHibernate.Driver.SqlClientDriver":
                    deConnectionStringGenerated = "MSSQL;" +
                                                        System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.data_source" + pDeSuffix] + ";" +
                                                        System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.initial_catalog" + pDeSuffix] + ";" +
                                                        System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.user_id" + pDeSuffix] + ";" +
                                                        System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.password" + pDeSuffix];
                    break;
                case "NHibernate.Driver.MySqlDataDriver":
                    deConnectionStringGenerated = "MYSQL;" +
                                                        System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.data_source" + pDeSuffix] + ";" +
                                                        System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.initial_catalog" + pDeSuffix] + ";" +
                                                        System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.user_id" + pDeSuffix] + ";" +
                                                        System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.password" + pDeSuffix];
                    break;
                default:
                    break;
            }
            return deConnectionStringGenerated;
        }

        public virtual void ExecuteSQLCommandByProcedure(CriteriaDTO pCriteriaDTO)
        {
            genericDAL.ExecuteSQLCommandByProcedure(pCriteriaDTO);
        }
    }
}
