/*
 * Helpers for DataSet and DataTable work: loading XML text, dumping rows as text, adding a
 * concatenated column, and round-tripping a one-row table through an XML file.
 * WriteDataTableToWriteXmlCheckingNullValuesToDefault replaces nulls with sentinel values before
 * writing, and GetBindListFromDataTable turns those sentinels back into nulls or bit values while
 * building a BindList with a DbType for each column. Both methods touch only the first row.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using CysaNor.Entity.Core;
using System.IO;

namespace CysaNor.Util
{
	public class DataUtil
	{
		public static void SetDataSetFromXMLString(DataSet pDataSet, string pString)
		{
			if (!string.IsNullOrEmpty(pString))
			{
				StringReader xmlSR = new StringReader(pString);
				System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(xmlSR);
				// With no resolver, external DTDs or entities referenced by the XML are not
				// fetched.
				xmlReader.XmlResolver = null;
				pDataSet.ReadXml(xmlReader);
			}
		}

		public static DataTable GetDataTableFromXMLString(string pString)
		{
			DataSet dataSet = new DataSet();

			if (!string.IsNullOrEmpty(pString))
			{
				StringReader xmlSR = new StringReader(pString);
				System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(xmlSR);
				xmlReader.XmlResolver = null;
				dataSet.ReadXml(xmlReader);
			}

			// A null or empty string leaves the DataSet without tables, and asking for the first
			// one then throws.
			return dataSet.Tables[0];
		}

		public static string GetDataTableAsString(DataTable pDataTable)
		{
			StringBuilder strDump = new StringBuilder();
			foreach (DataRow dr in pDataTable.Rows)
			{
				foreach (DataColumn dc in pDataTable.Columns)
				{
					strDump.Append(dc.ColumnName + ": " + dr[dc.ColumnName] + " | ");
				}
				strDump.Append(Environment.NewLine);
			}
			return strDump.ToString();
		}

		public static DataTable GetDataTableWithNewColumnsFromConcat(DataTable pDataTable, string pNmColumnToConcate1, string pNmColumnToConcate2, string pNmNewColumn)
		{
			DataColumn dataColumn = new DataColumn(pNmNewColumn);
			// Builds an expression column: for columns CD and NM the expression is CD+' - '+NM,
			// giving "12 - Foo" for the string values 12 and Foo. The table passed in is itself
			// changed and returned.
			dataColumn.Expression = string.Format("{0}+' - '+{1}", pNmColumnToConcate1, pNmColumnToConcate2);
			pDataTable.Columns.Add(dataColumn);
			return pDataTable;
		}

		public static void WriteDataTableToWriteXmlCheckingNullValuesToDefault(DataTable pDataTable, string pFileName)
		{
			foreach (DataColumn dataColumn in pDataTable.Columns)
            {
                // Only row 0 is checked, so an empty table throws; null booleans become false,
                // null DT_ columns become DateTime.MinValue, and any other null becomes the string
                // -1.
                if (pDataTable.Rows[0][dataColumn.ColumnName] == DBNull.Value)
                {
                    if (dataColumn.DataType.FullName == "System.Boolean")
                        pDataTable.Rows[0][dataColumn.ColumnName] = false;

                    else if(dataColumn.ColumnName.StartsWith("DT_"))
						pDataTable.Rows[0][dataColumn.ColumnName] = DateTime.MinValue;

					else
                        pDataTable.Rows[0][dataColumn.ColumnName] = "-1";
                }
            }
			pDataTable.WriteXml(pFileName);
		}

		public static BindList GetBindListFromDataTable(DataTable pDataTable)
		{
			BindList bindList = new BindList();
			foreach (DataColumn dataColumn in pDataTable.Columns)
			{
                // DT_ values that are not valid dates or are more than thirty years old become
                // null, so a DateTime.MinValue written by the XML writer comes back as null; -1
                // also becomes null, and TRUE/FALSE text becomes 1/0.
                if (dataColumn.ColumnName.StartsWith("DT_") && (( (DateTimeUtil.GetValidDateTime(pDataTable.Rows[0][dataColumn.ColumnName]) == null) || (ObjectExtension.ToDateTime(pDataTable.Rows[0][dataColumn.ColumnName]) < DateTime.Now.AddYears(-30)))))
                    pDataTable.Rows[0][dataColumn.ColumnName] = null;

                else if(ObjectExtension.ToStringOrEmpty(pDataTable.Rows[0][dataColumn.ColumnName]) == "-1")
                    pDataTable.Rows[0][dataColumn.ColumnName] = null;

                else if( ObjectExtension.ToStringOrEmpty(pDataTable.Rows[0][dataColumn.ColumnName]).ToUpper() == "FALSE")
                    pDataTable.Rows[0][dataColumn.ColumnName] = 0;

                else if(ObjectExtension.ToStringOrEmpty(pDataTable.Rows[0][dataColumn.ColumnName]).ToUpper() == "TRUE")
                    pDataTable.Rows[0][dataColumn.ColumnName] = 1;

                bindList.AddBindWithValue( dataColumn.ColumnName, pDataTable.Rows[0][dataColumn.ColumnName], GetDbTypeByValueAndNmColumn(pDataTable.Rows[0][dataColumn.ColumnName], dataColumn.ColumnName));
			}
			return bindList;
		}
		
		public static DbType GetDbTypeByValueAndNmColumn(object pValue, string pNmColumn)
		{	
			// The order of the checks matters: DBNull maps to String, a DT_ column maps to
			// DateTime whatever its value, and a value that passes the integer check is never
			// tested as Single.
			if (pValue == System.DBNull.Value)
            	return DbType.String;
            
			else if (pNmColumn.StartsWith("DT_"))
                return DbType.DateTime;

            else if (NumericUtil.GetValidInteger( pValue ) != null)
                return DbType.Int32;

			else if (NumericUtil.GetValidSingle(pValue) != null)
                return DbType.Single;

			else
                return DbType.String;
		}
	}
}
