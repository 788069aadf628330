/*
 * Builds and runs raw SQL that keeps a link table between one list-table value and many join-table
 * rows, as described by an EditorRelation. SetEditorRelation must be called before any other
 * public method, because every query reads its table and column names from that object. Inserts
 * and deletes link rows for a comma list of selected keys, and GetItemsIn/GetItemsOut return
 * join-table rows that are linked or not linked to a chosen value. Each operation opens its own
 * NHibernate session and runs an ADO.NET command on its connection, passing values as
 * driver-formatted parameters.
 */
using System.Linq;
using System.Text;
using NHibernate.Cfg;
using NHibernate.Driver;
using System.Data;
using NHibernate.SqlCommand;
using CysaNor.Entity.Core;
using CysaNor.DAL;
using CysaNor.DAL.Provider;
using CysaNor.Util;
using System.Web;
using NHibernate;
namespace CysaNor.DAL
{
	public class SQLCommandBuilderRelation
	{
		private ISessionFactory sessionFactory;
		private EditorRelation editorRelation;		
		private GenericDAL genericDAL;
		
		/// <summary>
		/// Chosen once in the constructor from the driver's type name; it supplies
		/// provider-specific SQL fragments for the insert.
		/// </summary>
		private IDataProvider dataprovider;

		public SQLCommandBuilderRelation(ISessionFactory pSessionFactory)
		{
			sessionFactory = pSessionFactory;
			genericDAL = new GenericDAL(pSessionFactory);

			// Only the Oracle, SQL Server and MySQL NHibernate drivers are matched; any other
			// driver leaves dataprovider null, and the insert path then calls through that null
			// reference.
			switch (((NHibernate.Engine.ISessionFactoryImplementor)sessionFactory).ConnectionProvider.Driver.ToString())
			{
				case "NHibernate.Driver.OracleClientDriver":
                    dataprovider = new OracleDataProvider();
					break;

				case "NHibernate.Driver.SqlClientDriver":
                    dataprovider = new MSSQL2005DataProvider();
					break;

				case "NHibernate.Driver.MySqlDataDriver":
                    dataprovider = new MySQLDataProvider();
					break;
			}
		}

	    #region -------- Public methods

		public void SetEditorRelation(EditorRelation pEditorRelation)
		{
			editorRelation = pEditorRelation;
		}

		public ReturnDTO CreateInsertRelationCommand(string pIdsSelectedItens, string pIdListTable)
		{
			using (var session = sessionFactory.OpenSession())
			{
				ReturnDTO returnDTO = new ReturnDTO();
				// Only the exact empty string skips the command; the method then returns a new,
				// unfilled ReturnDTO.
				if (pIdsSelectedItens != "")
				{
					// Produces INSERT INTO dest (provider key part, value field, join key) SELECT
					// [DISTINCT] provider id, list-table parameter, join key FROM join WHERE join
					// key IN (...), so the column list and the select list must keep the same
					// order.
					StringBuilder sbSql = new StringBuilder(" INSERT INTO " + editorRelation.NmDestinationTable + " ( ");
					sbSql.Append(dataprovider.GetNmPrimaryKeyDestinationTableForInsert(editorRelation.NmPrimaryKeyDestinationTable, false));
					sbSql.AppendLine(editorRelation.NmValueFieldListTable + ",");
					sbSql.AppendLine(editorRelation.NmPrimaryKeyJoinTable + " ) ");

					sbSql.Append(" SELECT ");
					// The test compares the provider's type name, so DISTINCT is added for every
					// provider except OracleDataProvider.
					if( dataprovider.ToString() != "CysaNor.DAL.Provider.OracleDataProvider" )
						sbSql.Append("DISTINCT ");

					IDbCommand cmd = session.Connection.CreateCommand();
					cmd.CommandType = CommandType.Text;

					sbSql.Append(dataprovider.GetIdForNmPrimaryKeyDestinationTableForInsert(editorRelation.NmDestinationTable));
					sbSql.AppendLine(AddParameter(cmd, "pIdListTable", pIdListTable) + ", ");
					sbSql.Append(editorRelation.NmPrimaryKeyJoinTable);
					sbSql.AppendLine(" FROM ");
                    sbSql.AppendLine(editorRelation.NmJoinTable);
                    sbSql.AppendLine(" WHERE ");
					// For example, on SQL Server the ids "('3','7')" become "(@pIdSelected0,
					// @pIdSelected1)" with the values "3" and "7".
					sbSql.AppendLine(editorRelation.NmPrimaryKeyJoinTable + " IN " + AddInListParameters(cmd, pIdsSelectedItens, "pIdSelected"));

					cmd.CommandText = sbSql.ToString();
					cmd.ExecuteNonQuery();
				}
				return returnDTO;
			}
		}

		public ReturnDTO CreateDeleteRelationCommand(string pIdsSelectedItens, string pIdListTable)
		{
			using (var session = sessionFactory.OpenSession())
			{
				ReturnDTO returnDTO = new ReturnDTO();
				
				if (pIdsSelectedItens != "")
				{
					IDbCommand cmd = session.Connection.CreateCommand();
					cmd.CommandType = CommandType.Text;

					StringBuilder sbSql = new StringBuilder(" DELETE FROM " + editorRelation.NmDestinationTable);
					sbSql.AppendLine(" WHERE ");
					sbSql.AppendLine(editorRelation.NmValueFieldListTable + " = " + AddParameter(cmd, "pIdListTable", pIdListTable));
					sbSql.AppendLine(" AND ");
					sbSql.AppendLine(editorRelation.NmPrimaryKeyJoinTable + " IN  " + AddInListParameters(cmd, pIdsSelectedItens, "pIdSelected"));

					cmd.CommandText = sbSql.ToString();
					cmd.ExecuteNonQuery();
				}
				return returnDTO;
			}
		}

		public DataTable GetDtList()
		{
			CriteriaDTO criteriaDTO = new CriteriaDTO(editorRelation.NmListTable);
			criteriaDTO.AddBlankItem = true;
			criteriaDTO.SortProperties = new[] { editorRelation.NmTextFieldListTable };

			// Needs an HttpContext whose session holds a Project under the key Project; this list
			// uses MustFilterCmbByIdProject, while GetDtListAux and GetItems use
			// MustFilterByIdProject.
			if (editorRelation.MustFilterCmbByIdProject)
				criteriaDTO.QueryDTOList.Add(new QueryDTO("ID_PROJECT", ((Project)HttpContext.Current.Session["Project"]).IdProject));

			return genericDAL.GetFromSQL(criteriaDTO);
		}

		public DataTable GetDtListAux()
		{
			CriteriaDTO criteriaDTO = new CriteriaDTO(editorRelation.NmListTableAux);
			criteriaDTO.AddBlankItem = true;
			criteriaDTO.SortProperties = new[] { editorRelation.NmTextFieldListTableAux };
			
			if (editorRelation.MustFilterByIdProject)
				criteriaDTO.QueryDTOList.Add(new QueryDTO("ID_PROJECT", ((Project)HttpContext.Current.Session["Project"]).IdProject));

			return genericDAL.GetFromSQL(criteriaDTO);
		}

		private DataTable GetItems(string pFilter, string pIdSelectedValue, string pIdSelectedValueAux)
		{
			using (var session = sessionFactory.OpenSession())
			{
				IDbCommand cmd = session.Connection.CreateCommand();
				cmd.CommandType = CommandType.Text;

				StringBuilder stbQuery = new StringBuilder(" SELECT " + editorRelation.NmColumnsListJoinTable + "  FROM ");
				stbQuery.AppendLine(editorRelation.NmJoinTable + " JT ");
				// The value test sits in the ON clause, so every join-table row is kept and the DT
				// columns are null where no link to pIdSelectedValue exists; the WHERE filter on
				// the destination key then picks the linked or the unlinked rows.
				stbQuery.AppendLine(" LEFT JOIN " + editorRelation.NmDestinationTable + " DT ");
				stbQuery.AppendLine(" ON JT." + editorRelation.NmPrimaryKeyJoinTable + " = DT." + editorRelation.NmForeignKeyDestinationTable);
				stbQuery.AppendLine(" AND ");
				stbQuery.AppendLine(" DT." + editorRelation.NmValueFieldListTable + " = " + AddParameter(cmd, "pIdSelectedValue", pIdSelectedValue));
				stbQuery.AppendLine(" WHERE ");
				stbQuery.AppendLine(editorRelation.NmPrimaryKeyDestinationTable + pFilter);
				if (editorRelation.MustFilterByIdProject)
					stbQuery.AppendLine(" AND JT.ID_PROJECT = " + ((Project)HttpContext.Current.Session["Project"]).IdProject);

				if (!string.IsNullOrEmpty(pIdSelectedValueAux) && editorRelation.HasFilterByComboAux)
					stbQuery.AppendLine(" AND " + editorRelation.NmColumnComboAux + " = " + AddParameter(cmd, "pIdSelectedValueAux", pIdSelectedValueAux));

				stbQuery.AppendLine(" ORDER BY " + editorRelation.NmOrderByColumnJoinTable);
				cmd.CommandText = stbQuery.ToString();

				DataTable dataTable = new DataTable();
				// The reader is fully loaded before the session is disposed, so the returned table
				// no longer needs the connection.
				using (IDataReader reader = cmd.ExecuteReader())
				{
					dataTable.Load(reader);
				}
				return dataTable;
			}
		}

		private string AddParameter(IDbCommand pCommand, string pName, object pValue)
		{
			// FormatNameForParameter names the parameter object and FormatNameForSql gives the
			// placeholder for the SQL text, each in the driver's own prefix style; a null value is
			// stored as DBNull.
			DriverBase driver = (DriverBase)((NHibernate.Engine.ISessionFactoryImplementor)sessionFactory).ConnectionProvider.Driver;
			IDbDataParameter parameter = pCommand.CreateParameter();
			parameter.ParameterName = driver.FormatNameForParameter(pName);
			parameter.Value = pValue ?? (object)System.DBNull.Value;
			pCommand.Parameters.Add(parameter);
			return driver.FormatNameForSql(pName);
		}

		private string AddInListParameters(IDbCommand pCommand, string pIds, string pPrefix)
		{
			// Surrounding whitespace and parentheses are stripped and the rest is split on commas;
			// each item loses its spaces and single quotes and becomes a string parameter named
			// prefix plus index, so "()" yields one empty-string parameter.
			string[] items = pIds.Trim().TrimStart('(').TrimEnd(')').Split(',');
			StringBuilder sbList = new StringBuilder("(");
			for (int i = 0; i < items.Length; i++)
			{
				if (i > 0)
					sbList.Append(", ");
				sbList.Append(AddParameter(pCommand, pPrefix + i, items[i].Trim().Trim('\'')));
			}
			sbList.Append(")");
			return sbList.ToString();
		}

		public DataTable GetItemsIn(string pIdSelectedValue, string pIdSelectedValueAux)
		{
			// IS NOT NULL keeps the join-table rows linked to the selected value; GetItemsOut
			// passes IS NULL to get the unlinked ones.
			return GetItems(" IS NOT NULL ", pIdSelectedValue, pIdSelectedValueAux);
		}

		public DataTable GetItemsOut(string pIdSelectedValue, string pIdSelectedValueAux)
		{
			return GetItems(" IS NULL ", pIdSelectedValue, pIdSelectedValueAux);
		}
	    #endregion
	}
}
