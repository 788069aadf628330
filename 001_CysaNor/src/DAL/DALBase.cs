/*
 * Wraps an NHibernate session factory and a database-specific data provider, and exposes entity
 * persistence, criteria queries, native SQL and stored-procedure calls to derived data-access
 * classes. Each public operation opens its own short-lived session from the shared factory and
 * disposes it before returning, so loaded entities come back detached. Writes go through Persist,
 * which dispatches on the entity's PersistenceOperationType to Insert, Update or Delete, all of
 * which fill and return one ReturnDTO instance held by the object. The SQL-building methods
 * compose text from a CriteriaDTO and use the data provider to pick row-limit syntax, parameter
 * prefixes and DataSet filling per database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Collections;
using System.Diagnostics;
using NHibernate;
using NHibernate.Criterion;
using System.Configuration;
using CysaNor.Entity;
using CysaNor.Util;
using CysaNor.DAL.Provider;
using NHibernate.Util;
using CysaNor.Model;
using CysaNor.DTO;
using System.Runtime.ConstrainedExecution;
using System.Security.Cryptography;
using System.Xml.Schema;

namespace CysaNor.DAL
{
    /// <summary>
    /// <include file='DOC.xml' path='doc/DALBase/class[@name="DALBase"]/*' />
    /// </summary>
    public abstract class DALBase
    {
        #region Atributos
        /// <summary>
        /// Shared by every method; each call opens and disposes its own session from it, so no
        /// session outlives a single method call.
        /// </summary>
        protected ISessionFactory sessionFactory;
        /// <summary>
        /// One result object reused by Update, Insert, Delete and Persist on this instance, so
        /// consecutive calls overwrite the same Result and Object; only PersistWithHandleException
        /// replaces it with a new one.
        /// </summary>
        protected ReturnDTO returnSharedDTO;
        /// <summary>
        /// Chosen once in the constructor from the configured driver class; the SQL and procedure
        /// methods read its type, prefixes and CommandType, and dereference it directly.
        /// </summary>
        protected IDataProvider dataProvider;

        #endregion


        #region
        /// <summary>
        /// Selects the data provider by exact match on the hibernate.connection.driver_class app
        /// setting; Oracle, SqlClient and MySql driver names map to their providers, and any other
        /// value leaves dataProvider null.
        /// </summary>
        public DALBase(ISessionFactory pSessionFactory)
        {
            this.sessionFactory = pSessionFactory;
            switch (System.Configuration.ConfigurationSettings.AppSettings["hibernate.connection.driver_class"])
            {
                case "NHibernate.Driver.OracleClientDriver":
                    this.dataProvider = new OracleDataProvider();
                    break;
                case "NHibernate.Driver.SqlClientDriver":
                    this.dataProvider = new MSSQL2005DataProvider();
                    break;
                case "NHibernate.Driver.MySqlDataDriver":
                    this.dataProvider = new MySQLDataProvider();
                    break;
            }
            // Fallback for one named machine: when no driver setting matched there, the SQL Server
            // provider is used so the SQL methods still have a provider.
            if (Environment.MachineName == "NOTE-DEVBOX" && dataProvider == null)
            {
                dataProvider = new MSSQL2005DataProvider();
            }
            this.returnSharedDTO = new ReturnDTO();
        }
        /// <summary>
        /// Each read asks the factory's connection provider for a connection, so every access
        /// yields a separate connection object rather than one cached on this instance.
        /// </summary>
        protected System.Data.IDbConnection Connection
        {
            get { return ((NHibernate.Engine.ISessionFactoryImplementor)this.sessionFactory).ConnectionProvider.GetConnection(); }
        }

        #endregion

        #region Métodos Gerais de Atualização / Insert    
        /// <summary>
        /// The session is flushed before it is disposed, so the save is written to the database
        /// within this call.
        /// </summary>
        protected void SessionSave(object pObject, bool pFlush)
        {
            using (ISession session = sessionFactory.OpenSession())
            {
                session.Save(pObject);
                session.Flush();
            }
        }

        /// <summary>
        /// Attaches the given object to a new session as an update and flushes it before the
        /// session closes.
        /// </summary>
        protected void SessionUpdate(object pObject, bool pFlush)
        {
            using (ISession session = sessionFactory.OpenSession())
            {
                session.Update(pObject);
                session.Flush();
            }
        }

        /// <summary>
        /// Deletes through a fresh session; Delete below only calls this when the entity reports
        /// IsPersisted.
        /// </summary>
        protected void SessionDelete(object pObject, bool pFlush)
        {
            using (ISession session = sessionFactory.OpenSession())
            {
                session.Delete(pObject);
                session.Flush();
            }
        }

        /// <summary>
        /// Any failure is rethrown as a new plain Exception whose message carries the original
        /// exception text and a TypeUtil.IsNull result built from the inner exception, falling back
        /// to the stack trace text; the original is not attached as InnerException.
        /// </summary>
        public ReturnDTO Update(object pObject)
        {
            try
            {
                SessionUpdate(pObject, true);
                this.returnSharedDTO.Result = true;
                this.returnSharedDTO.Object = pObject;
            }
            catch (System.Exception exc)
            {
                throw new System.Exception(exc.ToString() + " - " + TypeUtil.IsNull(exc.InnerException, " exc.InnerException IsNull - " + exc.StackTrace.ToString()));
            }

            return this.returnSharedDTO;
        }

        /// <summary>
        /// After a successful save the entity is switched to Update and marked persisted, so
        /// passing it to Persist again updates the row instead of inserting a second one.
        /// </summary>
        public ReturnDTO Insert(object pObject)
        {
            try
            {
                SessionSave(pObject, true);
                this.returnSharedDTO.Result = true;

                ((EntityBase)pObject).PersistenceOperationType = PersistenceOperationType.Update;
                ((EntityBase)pObject).IsPersisted = true;
                this.returnSharedDTO.Object = pObject;
            }
            catch (System.Exception exc)
            {
                throw new System.Exception(exc.ToString() + " - " + TypeUtil.IsNull(exc.InnerException, " exc.InnerException IsNull - " + exc.StackTrace.ToString()));
            }

            return this.returnSharedDTO;
        }

        /// <summary>
        /// An entity never persisted is not sent to the database, yet Result is still set to true,
        /// so deleting a new unsaved entity counts as success.
        /// </summary>
        public ReturnDTO Delete(object pObject)
        {
            try
            {
                if (((EntityBase)pObject).IsPersisted)
                {
                    SessionDelete(pObject, true);
                }
                this.returnSharedDTO.Result = true;
                this.returnSharedDTO.Object = pObject;
            }
            catch (System.Exception exc)
            {
                throw new System.Exception(exc.ToString() + " - " + TypeUtil.IsNull(exc.InnerException, " exc.InnerException IsNull - " + exc.StackTrace.ToString()));
            }

            return this.returnSharedDTO;
        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="PersistWithHandleException"]/*' />
        /// </summary>
        public virtual ReturnDTO PersistWithHandleException(EntityBase pEntity)
        {
            // Starts with a fresh ReturnDTO so a previous result is not reused, then stores any
            // exception from Persist in it instead of throwing; callers must check Exception on
            // the returned object.
            this.returnSharedDTO = new ReturnDTO();
            try
            {
                this.Persist(pEntity);
            }
            catch (System.Exception exc)
            {
                this.returnSharedDTO.Exception = exc;
            }

            return this.returnSharedDTO;

        }

        /// <summary>
        /// Dispatch on the entity's requested operation. Keep writes nothing and returns the shared
        /// ReturnDTO as the last call left it, and Invalid throws.
        /// </summary>
        public virtual ReturnDTO Persist(EntityBase pEntity)
        {
            switch (pEntity.PersistenceOperationType)
            {
                case PersistenceOperationType.Delete:
                    this.returnSharedDTO = this.Delete(pEntity);
                    // Delete leaves IsPersisted untouched, so it is cleared here after a delete
                    // routed through Persist.
                    pEntity.IsPersisted = false;
                    break;
                case PersistenceOperationType.Insert:
                    this.returnSharedDTO = this.Insert(pEntity);
                    break;
                case PersistenceOperationType.Invalid:
                    throw new System.Exception(">>Class: DALBase >>Method: Persist >>Message: Invalid PersistenceOperationType object!");
                case PersistenceOperationType.Update:
                    this.returnSharedDTO = this.Update(pEntity);
                    break;
                case PersistenceOperationType.Keep:
                    break;
            }
            return this.returnSharedDTO;
        }
        #endregion

        #region Métodos Gerais de Consulta
        /// <summary>
        /// Loads the single entity of pType whose property equals pValue; NHibernate's UniqueResult
        /// gives null when nothing matches and throws when more than one row matches.
        /// </summary>
        public object GetObjectByProperty(Type pType, string pNmProperty, object pValue)
        {
            using (ISession session = sessionFactory.OpenSession())
            {
                object rObject = session.CreateCriteria(pType).Add(Expression.Eq(pNmProperty, pValue)).UniqueResult();

                return rObject;
            }
        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="GetObjectById"]/*' />
        /// </summary>
        public object GetObjectById(Type pType, object pId)
        {
            // Loads by primary key with session.Get, which returns null when no row has that id;
            // the object is detached once the session is disposed.
            using (ISession session = sessionFactory.OpenSession())
            {
                object rObject = session.Get(pType, pId);

                return rObject;
            }
        }

        /// <summary>
        /// With pMustRefresh true the freshly loaded object is reloaded from the database in the
        /// same session before it is returned.
        /// </summary>
        public object GetObjectById(Type pType, object pId, bool pMustRefresh)
        {
            using (ISession session = sessionFactory.OpenSession())
            {
                object rObject = session.Get(pType, pId);

                if (pMustRefresh)
                    session.Refresh(rObject);

                return rObject;
            }
        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="RefreshObject"]/*' />
        /// </summary>
        public void RefreshObject(object pObject)
        {
            // Reloads the state of an object loaded elsewhere, using a new session, overwriting
            // its in-memory property values with the database values.
            using (ISession session = sessionFactory.OpenSession())
            {
                session.Refresh(pObject);
            }
        }

        /// <summary>
        /// Loads by identifier through session.Get, the same way as GetObjectById.
        /// </summary>
        public object GetObjectByProcedure(Type pType, object pId)
        {
            using (ISession session = sessionFactory.OpenSession())
            {
                object rObject = session.Get(pType, pId);

                return rObject;
            }
        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="GetObjectByCriteriaDTO"]/*' />
        /// </summary>
        public object GetObjectByCriteriaDTO(CriteriaDTO pCriteriaDTO)
        {
            // Every QueryDTO is applied as an equality test combined with AND, whatever its
            // QueryType; a null QueryDTOList means no filter, which then needs exactly one row of
            // the type to get a result.
            using (ISession session = sessionFactory.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria(pCriteriaDTO.EntityType);


                if (pCriteriaDTO.QueryDTOList != null)
                {
                    foreach (QueryDTO queryDTO in pCriteriaDTO.QueryDTOList)
                    {
                        criteria.Add(Expression.Eq(queryDTO.Name, queryDTO.Value));
                    }
                }

                object rObject = criteria.UniqueResult();

                return rObject;
            }
        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="GetListByCriteriaDTO"]/*' />
        /// </summary>
        public IList GetListByCriteriaDTO(CriteriaDTO pCriteriaDTO)
        {
            // Builds an ICriteria for EntityType from the DTO's conditions; all conditions are
            // combined with AND, and a QueryType outside the four handled cases adds no condition.
            using (ISession session = sessionFactory.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria(pCriteriaDTO.EntityType);


                if (pCriteriaDTO.QueryDTOList != null)
                {
                    foreach (QueryDTO queryDTO in pCriteriaDTO.QueryDTOList)
                    {
                        switch (queryDTO.QueryType)
                        {
                            case QueryType.Equal:
                                criteria.Add(Expression.Eq(queryDTO.Name, queryDTO.Value));
                                break;

                            case QueryType.LikeEnd:
                                // MatchMode.End matches values ending with the text: a Value of
                                // "SA" becomes the pattern "%SA". Value.ToString() needs a
                                // non-null Value for every Like case.
                                criteria.Add(Expression.Like(queryDTO.Name, queryDTO.Value.ToString(), MatchMode.End));
                                break;

                            case QueryType.LikeStart:
                                // MatchMode.Start puts the wildcard after the text: "SA" becomes
                                // "SA%".
                                criteria.Add(Expression.Like(queryDTO.Name, queryDTO.Value.ToString(), MatchMode.Start));
                                break;

                            case QueryType.LikeStartEnd:
                                // MatchMode.Anywhere wraps the text on both sides: "SA" becomes
                                // "%SA%".
                                criteria.Add(Expression.Like(queryDTO.Name, queryDTO.Value.ToString(), MatchMode.Anywhere));
                                break;
                        }

                    }
                }

                // Each listed property adds an ascending order in list order, so the first entry
                // is the primary sort key; there is no descending option here.
                if (pCriteriaDTO.SortProperties != null)
                {
                    foreach (string item in pCriteriaDTO.SortProperties)
                    {
                        criteria.AddOrder(Order.Asc(item));
                    }
                }

                IList rList = criteria.List();
                return rList;
            }
        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="GetGenericListByCriteriaDTO"]/*' />
        /// </summary>
        public IList<T> GetGenericListByCriteriaDTO<T>(CriteriaDTO pCriteriaDTO)
        {
            // Same condition and sort building as GetListByCriteriaDTO, but the result is returned
            // as IList<T>, so T must be compatible with the entities of EntityType.
            using (ISession session = sessionFactory.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria(pCriteriaDTO.EntityType);


                if (pCriteriaDTO.QueryDTOList != null)
                {
                    foreach (QueryDTO queryDTO in pCriteriaDTO.QueryDTOList)
                    {
                        switch (queryDTO.QueryType)
                        {
                            case QueryType.Equal:
                                criteria.Add(Expression.Eq(queryDTO.Name, queryDTO.Value));
                                break;

                            case QueryType.LikeEnd:
                                criteria.Add(Expression.Like(queryDTO.Name, queryDTO.Value.ToString(), MatchMode.End));
                                break;

                            case QueryType.LikeStart:
                                criteria.Add(Expression.Like(queryDTO.Name, queryDTO.Value.ToString(), MatchMode.Start));
                                break;

                            case QueryType.LikeStartEnd:
                                criteria.Add(Expression.Like(queryDTO.Name, queryDTO.Value.ToString(), MatchMode.Anywhere));
                                break;
                        }

                    }
                }

                if (pCriteriaDTO.SortProperties != null)
                {
                    foreach (string item in pCriteriaDTO.SortProperties)
                    {
                        criteria.AddOrder(Order.Asc(item));
                    }
                }
                // criteria.List<T>() casts each result to T; a mismatch between T and EntityType
                // fails here at run time.
                IList<T> rList = criteria.List<T>();
                return rList;
            }
        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="GetAll"]/*' />
        /// </summary>
        public IList GetAll(Type pType, params string[] pSortProperties)
        {
            // Returns every row of pType with no filter; the params array lets callers name zero
            // or more sort properties, each applied ascending, with the first one as the primary
            // key.
            using (ISession session = sessionFactory.OpenSession())
            {
                ICriteria criteria = session.CreateCriteria(pType);

                if (pSortProperties != null)
                {
                    foreach (string sortProperty in pSortProperties)
                    {
                        criteria.AddOrder(Order.Asc(sortProperty));
                    }
                }

                IList rList = criteria.List();
                return rList;

            }
        }

        /// <summary>
        /// Fornece acesso à interface SQL do <i>NHibernate</i>, que permite o mapeamento para
        /// realizar um valor de coluna para uma propriedade do objeto. 
        /// Você pode usar este método para executar o SQL nativo em <i>NHibernate</i>, 
        /// Porém, é mais utilizado para o recurso chamado stored procedures.
        /// </summary>
        /// <param name="pSql"></param>
        /// <param name="pType"></param>
        /// <returns></returns>
        public IList GetBySql(string pSql, Type pType)
        {
            // The native SQL must return the columns that the mapping of pType expects, since
            // AddEntity turns each row into an entity of that type.
            using (ISession session = sessionFactory.OpenSession())
            {
                ISQLQuery query = session.CreateSQLQuery(pSql).AddEntity(pType);
                return query.List();
            }
        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="GetBySql(CriteriaDTO)"]/*' />
        /// </summary>
        public IList GetBySql(CriteriaDTO pCriteriaDTO)
        {
            // Builds native SQL as select, optional TOP, Columns, from NmObject, then the filter
            // from QueryDTOList, an ORDER BY when sort properties exist, and finally a row limit.
            // QueryDTOList must not be null, since its provider is set first.
            using (ISession session = sessionFactory.OpenSession())
            {
                // The filter list receives this provider before GetSQLFilter builds its text.
                pCriteriaDTO.QueryDTOList.DataProvider = this.dataProvider;
                string vTop = "";
                if (pCriteriaDTO.QtRecords != null)
                {
                    // Only the SQL Server provider puts the row limit in the select list; for
                    // QtRecords 10 the text starts " select  TOP 10 " followed by Columns. Other
                    // databases get their limit from SetROWNUMInSql.
                    switch (this.dataProvider.GetType().FullName)
                    {
                        case "CysaNor.DAL.Provider.MSSQL2005DataProvider":
                            vTop = " TOP " + pCriteriaDTO.QtRecords.ToString() + " ";
                            break;
                    }
                }

                StringBuilder sbSQL = new StringBuilder(" select " + vTop + pCriteriaDTO.Columns);
                sbSQL.AppendLine(" from " + pCriteriaDTO.NmObject);
                pCriteriaDTO.QueryDTOList.SqlOperator = SqlOperator.Where;
                // When NmObject already holds a WHERE, for example a table name with a condition
                // appended, the filter must be joined with AND. The test is case-sensitive, so
                // only uppercase WHERE is seen.
                if (pCriteriaDTO.NmObject.Contains("WHERE"))
                {
                    pCriteriaDTO.QueryDTOList.SqlOperator = SqlOperator.And;
                }
                sbSQL.AppendLine(pCriteriaDTO.QueryDTOList.GetSQLFilter());

                if (pCriteriaDTO.SortProperties != null)
                {
                    sbSQL.AppendLine(pCriteriaDTO.GetOrderBy());
                }

                // Runs after ORDER BY is appended so that the Oracle wrapping below limits rows
                // after sorting.
                SetROWNUMInSql(pCriteriaDTO, sbSQL);

                ISQLQuery query = session.CreateSQLQuery(sbSQL.ToString()).AddEntity(pCriteriaDTO.EntityType);
                return query.List();
            }
        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="GetObjectBySql"]/*' />
        /// </summary>
        public object GetObjectBySql(CriteriaDTO pCriteriaDTO)
        {
            // Same SQL building as GetBySql(CriteriaDTO) but with no ORDER BY, and it expects one
            // row: UniqueResult gives null for no rows and throws for more than one.
            using (ISession session = sessionFactory.OpenSession())
            {
                pCriteriaDTO.QueryDTOList.DataProvider = this.dataProvider;
                string vTop = "";
                if (pCriteriaDTO.QtRecords != null)
                {
                    switch (this.dataProvider.GetType().FullName)
                    {
                        case "CysaNor.DAL.Provider.MSSQL2005DataProvider":
                            vTop = " TOP " + pCriteriaDTO.QtRecords.ToString() + " ";
                            break;
                    }
                }

                StringBuilder sbSQL = new StringBuilder(" select " + vTop + pCriteriaDTO.Columns);
                sbSQL.AppendLine(" from " + pCriteriaDTO.NmObject);
                pCriteriaDTO.QueryDTOList.SqlOperator = SqlOperator.Where;
                if (pCriteriaDTO.NmObject.Contains("WHERE"))
                {
                    pCriteriaDTO.QueryDTOList.SqlOperator = SqlOperator.And;
                }
                sbSQL.AppendLine(pCriteriaDTO.QueryDTOList.GetSQLFilter());

                SetROWNUMInSql(pCriteriaDTO, sbSQL);

                ISQLQuery query = session.CreateSQLQuery(sbSQL.ToString()).AddEntity(pCriteriaDTO.EntityType);
                return query.UniqueResult();
            }
        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="GetByHql"]/*' />
        /// </summary>
        public IList GetByHql(string pHql)
        {
            // Runs an HQL query, which names mapped entities and properties rather than tables and
            // columns, and returns all results as an untyped list.
            using (ISession session = sessionFactory.OpenSession())
            {
                IQuery query = session.CreateQuery(pHql);
                return query.List();

            }
        }

        /// <summary>
        /// Runs the stored procedure named in CommandText and returns its first result set as a
        /// DataTable named "dtReturn".
        /// </summary>
        public System.Data.DataTable GetFromProcedure(CriteriaDTO pCriteriaDTO)
        {
            using (ISession session = sessionFactory.OpenSession())
            {

                // The provider's CommandType is StoredProcedure while parameters are added, so
                // AddParameterOutCursor can act for a procedure call; it is set back to Text
                // before Fill.
                this.dataProvider.CommandType = CommandType.StoredProcedure;

                StringBuilder sbSQL = null;
                try
                {
                    sbSQL = new StringBuilder();
                    IDbCommand dbCommand = session.Connection.CreateCommand();
                    DataSet ds = new DataSet();

                    dbCommand.CommandText = pCriteriaDTO.CommandText;
                    dbCommand.CommandType = CommandType.StoredProcedure;

                    AddParameters(pCriteriaDTO, dbCommand);
                    this.dataProvider.CommandType = CommandType.Text;


                    this.dataProvider.Fill(ds, dbCommand);

                    // Renaming the first table lets the code below and callers find the result by
                    // the fixed name "dtReturn".
                    ds.Tables[0].TableName = "dtReturn";
                    // With AddBlankItem an empty row is inserted at index 0: a two-column table of
                    // three rows becomes four rows whose first has both values DBNull. The result
                    // needs at least two columns, and every column is made nullable first so the
                    // empty row is accepted.
                    if (pCriteriaDTO.AddBlankItem)
                    {
                        System.Data.DataRow newRow = ds.Tables["dtReturn"].NewRow();
                        foreach (System.Data.DataColumn col in ds.Tables["dtReturn"].Columns)
                        {
                            col.AllowDBNull = true;
                        }

                        newRow[0] = System.DBNull.Value;
                        newRow[1] = System.DBNull.Value;

                        ds.Tables["dtReturn"].Rows.InsertAt(newRow, 0);
                    }



                    return ds.Tables["dtReturn"];
                }
                catch (System.Exception exc)
                {
                    throw new System.Exception("Erro BaseDAL.GetFromProcedure.\n. sbSQL:" + sbSQL.ToString() + " Descrição do Erro: " + exc.ToString());
                }
            }
        }

        /// <summary>
        /// Turns each QueryDTO into a command parameter with the provider's name prefix, value,
        /// DbType and, when non-zero, Size. An Output entry does not add its own parameter; the
        /// provider's AddParameterOutCursor adds one to the command instead.
        /// </summary>
        private void AddParameters(CriteriaDTO pCriteriaDTO, IDbCommand dbCommand)
        {
            foreach (QueryDTO q in pCriteriaDTO.QueryDTOList)
            {
                IDataParameter param = dbCommand.CreateParameter();
                param.ParameterName = this.FormatNmParameter(q.Name);
                param.Value = q.Value;
                param.DbType = q.DbType;
                if (q.Size != 0)
                {
                    ((IDbDataParameter)param).Size = q.Size;
                }

                if (q.ParameterDirection == ParameterDirection.Output)
                {
                    this.dataProvider.AddParameterOutCursor(dbCommand);
                }
                else
                {
                    dbCommand.Parameters.Add(param);
                }
            }
        }

        /// <summary>
        /// Adds the row limit for databases that do not use TOP. With MustHaveROWNUM and sort
        /// properties, the whole query is wrapped as SELECT * FROM ( query ) WHERE ROWNUM &lt;= n
        /// so the limit applies after ordering. Without sorting, the condition is appended
        /// directly.
        /// </summary>
        private void SetROWNUMInSql(CriteriaDTO pCriteriaDTO, StringBuilder pSbSql)
        {
            if (pCriteriaDTO.MustHaveROWNUM)
            {
                if (pCriteriaDTO.SortProperties != null)
                {
                    pSbSql.Insert(0, " SELECT * FROM ( ");
                    pSbSql.Append(" ) WHERE ROWNUM <= " + pCriteriaDTO.QtRecords.ToString());
                }
                else
                {
                    string vDefineWhere = " WHERE ";
                    // The upper-cased text is searched, so a where in any case, or a column name
                    // containing WHERE, makes the limit be joined with AND: "select A from T" with
                    // QtRecords 5 gets " WHERE  ROWNUM <= 5".
                    if (pSbSql.ToString().ToUpper().Contains("WHERE"))
                    {
                        vDefineWhere = " AND ";
                    }
                    pSbSql.Append(vDefineWhere + " ROWNUM <= " + pCriteriaDTO.QtRecords.ToString());
                }
            }
            else if (pCriteriaDTO.QtRecords != null && this.dataProvider is MySQLDataProvider)
            {
                // MySQL takes its limit at the end of the statement, e.g. " LIMIT 20", after any
                // ORDER BY already appended.
                pSbSql.Append(" LIMIT " + pCriteriaDTO.QtRecords.ToString());
            }
        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="GetFromSQL"]/*' />
        /// </summary>
        public System.Data.DataTable GetFromSQL(CriteriaDTO pCriteriaDTO)
        {
            // A NmObject starting with "SPR" is taken as a stored procedure name: it becomes
            // CommandText and the call goes to GetFromProcedure, skipping all SQL building below.
            if (!string.IsNullOrEmpty(pCriteriaDTO.NmObject) && pCriteriaDTO.NmObject.StartsWith("SPR"))
            {
                pCriteriaDTO.CommandText = pCriteriaDTO.NmObject;
                return this.GetFromProcedure(pCriteriaDTO);
            }

            using (ISession session = sessionFactory.OpenSession())
            {
                pCriteriaDTO.QueryDTOList.DataProvider = this.dataProvider;
                StringBuilder sbSQL = null;
                try
                {
                    sbSQL = new StringBuilder();

                    // MustUseSentSQL uses CommandText verbatim and skips both the select building
                    // and the QueryDTO filter; sorting and the row limit are still appended.
                    if (pCriteriaDTO.MustUseSentSQL)
                    {
                        sbSQL.AppendLine(pCriteriaDTO.CommandText);
                    }
                    else
                    {
                        // A NmObject containing uppercase SELECT is used as the full query, so no
                        // TOP is added to it; the filter is still appended after it.
                        if (pCriteriaDTO.NmObject.Contains("SELECT"))
                        {
                            sbSQL.Append(pCriteriaDTO.NmObject);
                        }
                        else
                        {
                            string vTop = "";
                            if (pCriteriaDTO.QtRecords != null)
                            {
                                switch (this.dataProvider.GetType().FullName)
                                {
                                    case "CysaNor.DAL.Provider.MSSQL2005DataProvider":
                                        vTop = " TOP " + pCriteriaDTO.QtRecords.ToString() + " ";
                                        break;
                                }
                            }

                            sbSQL.Append(@"SELECT " + vTop + pCriteriaDTO.Columns + @" FROM " + pCriteriaDTO.NmObject + " ");
                        }

                        // Joins the filter with AND when NmObject already carries an uppercase
                        // WHERE, and with WHERE otherwise.
                        pCriteriaDTO.QueryDTOList.SqlOperator = SqlOperator.Where;
                        if (pCriteriaDTO.NmObject.Contains("WHERE"))
                        {
                            pCriteriaDTO.QueryDTOList.SqlOperator = SqlOperator.And;
                        }
                        sbSQL.AppendLine(pCriteriaDTO.QueryDTOList.GetSQLFilter());
                    }

                    if (pCriteriaDTO.SortProperties != null)
                    {
                        sbSQL.AppendLine(pCriteriaDTO.GetOrderBy());
                    }

                    // Applied last, after filter and ORDER BY, for the same reason as in GetBySql.
                    this.SetROWNUMInSql(pCriteriaDTO, sbSQL);

                    IDbCommand dbCommand = session.Connection.CreateCommand();
                    DataSet ds = new DataSet();

                    dbCommand.CommandText = sbSQL.ToString();
                    dbCommand.CommandType = CommandType.Text;
                    this.dataProvider.Fill(ds, dbCommand);

                    ds.Tables[0].TableName = "dtReturn";
                    // Same blank first row as in GetFromProcedure; the table needs at least two
                    // columns.
                    if (pCriteriaDTO.AddBlankItem)
                    {
                        System.Data.DataRow newRow = ds.Tables["dtReturn"].NewRow();
                        foreach (System.Data.DataColumn col in ds.Tables["dtReturn"].Columns)
                        {
                            col.AllowDBNull = true;
                        }

                        newRow[0] = System.DBNull.Value;
                        newRow[1] = System.DBNull.Value;

                        ds.Tables["dtReturn"].Rows.InsertAt(newRow, 0);
                    }



                    return ds.Tables["dtReturn"];
                }
                catch (System.Exception exc)
                {
                    // Any failure is rethrown with the SQL text built so far, which helps to see
                    // which statement was sent.
                    throw new System.Exception("Erro BaseDAL.GetFromSQL.\n. sbSQL:" + sbSQL.ToString() + " Descrição do Erro: " + exc.ToString());
                }
            }

        }

        /// <summary>
        /// <include file='DOC.xml' path='doc/DALBase/method[@name="ExecuteSQLCommand"]/*' />
        /// </summary>
        public IDataParameterCollection ExecuteSQLCommand(CriteriaDTO pCriteriaDTO)
        {
            // Runs a non-query command of the DTO's CommandType and returns the command's
            // parameter collection, so callers read output parameter values after execution.
            using (ISession session = sessionFactory.OpenSession())
            {
                // The provider's CommandType follows the command while parameters are built and is
                // set back to Text before execution.
                this.dataProvider.CommandType = pCriteriaDTO.CommandType;

                IDbCommand dbCommand = session.Connection.CreateCommand();
                dbCommand.CommandText = pCriteriaDTO.CommandText;
                dbCommand.CommandType = pCriteriaDTO.CommandType;
                foreach (QueryDTO queryDTO in pCriteriaDTO.QueryDTOList)
                {
                    IDataParameter param = dbCommand.CreateParameter();
                    param.ParameterName = FormatNmParameter(queryDTO.Name);
                    param.Value = queryDTO.Value;
                    param.DbType = queryDTO.DbType;
                    if (queryDTO.Size != 0)
                    {
                        ((IDbDataParameter)param).Size = queryDTO.Size;
                    }
                    // Unlike AddParameters, an output entry here stays an ordinary parameter with
                    // Direction set to Output, which is how its value can be read from the
                    // returned collection.
                    if (queryDTO.ParameterDirection == ParameterDirection.Output)
                    {
                        param.Direction = ParameterDirection.Output;
                    }
                    dbCommand.Parameters.Add(param);
                }
                this.dataProvider.CommandType = CommandType.Text;
                dbCommand.ExecuteNonQuery();
                return dbCommand.Parameters;
            }
        }

        #endregion

        /// <include file='DOC.xml' path='doc/DALBase/method[@name="FormatDateValue"]/*' />
        public string FormatDateValue(DateTime pDateValue)
        {
            // The date literal format comes from the provider, so the same DateTime renders in the
            // syntax of the configured database.
            return this.dataProvider.GetDateTimeString(pDateValue);
        }

        /// <include file='DOC.xml' path='doc/DALBase/method[@name="FormatNmParameter"]/*' />
        public string FormatNmParameter(string pNmParameter)
        {
            // Prepends the provider's DePrefixParameter, so QueryDTO.Name holds the bare name and
            // AddParameters and ExecuteSQLCommand add the prefix when building parameters.
            return this.dataProvider.DePrefixParameter + pNmParameter;
        }

        /// <include file='DOC.xml' path='doc/DALBase/method[@name="FormatNmTable"]/*' />
        public string FormatNmTable(string pTable)
        {
            // Wraps the table name in the provider's prefix and suffix strings.
            return this.dataProvider.DePrefixTable + pTable + this.dataProvider.DeSufixTable;
        }

        /// <include file='DOC.xml' path='doc/DALBase/method[@name="ConnectionString"]/*' />
        public string ConnectionString
        {
            // Each read gets a connection from the connection provider and returns its
            // ConnectionString.
            get { return ((NHibernate.Engine.ISessionFactoryImplementor)sessionFactory).ConnectionProvider.GetConnection().ConnectionString; }
        }

        /// <include file='DOC.xml' path='doc/DALBase/method[@name="ExecuteSQLCommandByProcedure"]/*' />
        public void ExecuteSQLCommandByProcedure(CriteriaDTO pCriteriaDTO)
        {
            // Sets CommandType on the caller's DTO itself, so the DTO stays set to StoredProcedure
            // afterwards; the returned parameter collection is discarded, so output values are not
            // available through this method.
            pCriteriaDTO.CommandType = CommandType.StoredProcedure;
            this.ExecuteSQLCommand(pCriteriaDTO);
        }


    }
}
