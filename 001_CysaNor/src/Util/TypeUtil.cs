/*
 * Maps database column type names from SQL Server or Oracle onto DbType values, then onto .NET
 * type names in either full form (System.Int32) or alias form (int). It also offers small helpers
 * for copying lists, replacing nulls, comparing phone numbers and marking entities for
 * persistence. The type path takes two steps: GetDbType or GetDbTypeOracle turns a type name into
 * a DbType, and GetSystemType or GetShortSystemType turns that DbType into a type name string.
 * GetDeType chains the SQL Server pair of those steps. All methods are static and share no state,
 * so they can be called in any order. Every mapping switch ends in a default branch, so an
 * unrecognised name or enum value yields a string type rather than an error.
 */
using System;
using System.Collections;

using System.Data;
using CysaNor.Entity;
using System.Collections.Generic;

namespace CysaNor.Util
{
    /// <summary>
    /// Classe que possui vários tipos de métodos de conversão,
    /// permitindo trocar tipos de dados, por exemplo,
    /// de array para string, etc.
    /// </summary>
    public class TypeUtil
    {
        /// <summary>
        /// Retorna tipo .net do tipo sql passado como parametro
        /// </summary>
        /// <param name="pSqlType"></param>
        /// <returns></returns>
        public static string GetDeType(string pSqlType)
        {
            // Chains the two SQL Server lookups. For example, "BIGINT" is lowercased to bigint,
            // mapped to Int64 and then to "long", while an unknown name such as "xml" falls
            // through both defaults to "string". A null argument throws at the ToLower call inside
            // GetDbType.
            return GetShortSystemType(GetDbType(pSqlType));
        }

        /// <summary>
        /// Retorna DbType baseado em uma função específica para Oracle
        /// </summary>
        /// <param name="pSqlType"></param>
        /// <param name="pDataScale"></param>
        /// <param name="pDataPrecision"></param>
        /// <returns></returns>
        public static System.Data.DbType GetDbTypeOracle(string pSqlType, int pDataScale, int pDataPrecision)
        {
            // The switch compares the name exactly as given, with no lowercasing, so only
            // lowercase names match; "VARCHAR2" or "NUMBER" reach the default branch and come back
            // as String. A null name also goes to the default branch. Scale and precision are read
            // only in the number branch.
            switch (pSqlType)
            {
                // rowid is grouped with the character types, so a row address is carried as text.
                case "varchar2":
                case "varchar":
                case "char":
                case "nchar":
                case "nvarchar2":
                case "rowid":
                    {
                        return System.Data.DbType.String;
                    }
                // Both character large object types map to AnsiString rather than String; the type
                // name helpers below turn either one into a string type, so the difference only
                // matters to callers that use the DbType itself.
                case "nclob":
                case "clob":
                    {
                        return System.Data.DbType.AnsiString;
                    }
                case "number":
                    {
                        // Precision is tested before scale, so a one-digit number is treated as a
                        // flag whatever its scale: NUMBER(1,0) and NUMBER(1,2) both give Boolean,
                        // while NUMBER(2,0) gives Int32.
                        if (pDataPrecision == 1)
                        {
                            return System.Data.DbType.Boolean;
                        }
                        
                        // Any positive scale gives Decimal. For example NUMBER(10,2) gives Decimal,
                        // while NUMBER(10,0), or a zero or negative scale, gives Int32 regardless
                        // of precision.
                        if (pDataScale > 0)
                        {
                            return System.Data.DbType.Decimal;
                        }
                        else
                        {
                            return System.Data.DbType.Int32;
                        }
                    }
                // Oracle float maps to Double whatever precision the column declares, since the
                // precision and scale arguments are not read in this branch.
                case "float":
                    {
                        return System.Data.DbType.Double;
                    }
                // The three binary kinds all map to Binary, which the name helpers render as
                // byte[] or System.Byte[].
                case "raw":
                case "long raw":
                case "blob":
                    {
                        return System.Data.DbType.Binary;
                    }
                // Only the bare names match here; a name carrying any extra text is not equal to
                // "timestamp" and falls to the default, giving String.
                case "date":
                case "timestamp":
                    {
                        return System.Data.DbType.DateTime;
                    }
                default:
                    {
                        return System.Data.DbType.String;
                    }
            }
        }

        /// <summary>
        /// Converter tipos de banco em DbType (tipos do protocolo tds)
        /// </summary>
        /// <param name="pSqlType"></param>
        /// <returns></returns>
        public static System.Data.DbType GetDbType(string pSqlType)
        {
            // The name is lowercased before matching, so "INT", "Int" and "int" all give Int32;
            // because ToLower is called on the argument, a null name raises a
            // NullReferenceException instead of reaching the default.
            switch (pSqlType.ToLower())
            {
                case "varchar":
                    {
                        return System.Data.DbType.String;
                    }
                case "nvarchar":
                    {
                        return System.Data.DbType.String;
                    }
                case "int":
                    {
                        return System.Data.DbType.Int32;
                    }
                case "uniqueidentifier":
                    {
                        return System.Data.DbType.Guid;
                    }
                case "datetime":
                    {
                        return System.Data.DbType.DateTime;
                    }
                case "bigint":
                    {
                        return System.Data.DbType.Int64;
                    }
                case "binary":
                    {
                        return System.Data.DbType.Binary;
                    }
                case "bit":
                    {
                        return System.Data.DbType.Boolean;
                    }
                // The single-byte fixed char type maps to AnsiStringFixedLength, while the Unicode
                // nchar below maps to String; both become a string type in the name helpers.
                case "char":
                    {
                        return System.Data.DbType.AnsiStringFixedLength;
                    }
                case "decimal":
                    {
                        return System.Data.DbType.Decimal;
                    }
                case "float":
                    {
                        return System.Data.DbType.Double;
                    }
                case "image":
                    {
                        return System.Data.DbType.Binary;
                    }
                // Both money types map to Currency, which the name helpers render as decimal or
                // System.Decimal.
                case "money":
                    {
                        return System.Data.DbType.Currency;
                    }
                case "nchar":
                    {
                        return System.Data.DbType.String;
                    }
                case "ntext":
                    {
                        return System.Data.DbType.String;
                    }
                case "numeric":
                    {
                        return System.Data.DbType.Decimal;
                    }
                case "real":
                    {
                        return System.Data.DbType.Single;
                    }
                case "smalldatetime":
                    {
                        return System.Data.DbType.DateTime;
                    }
                case "smallint":
                    {
                        return System.Data.DbType.Int16;
                    }
                case "smallmoney":
                    {
                        return System.Data.DbType.Currency;
                    }
                // sql_variant can hold values of many types but is mapped to String here, so code
                // built from this mapping treats it as text.
                case "sql_variant":
                    {
                        return System.Data.DbType.String;
                    }
                case "sysname":
                    {
                        return System.Data.DbType.String;
                    }
                case "text":
                    {
                        return System.Data.DbType.String;
                    }
                // In SQL Server, timestamp is a binary row version rather than a date, so it maps
                // to Binary, unlike the Oracle mapping above where timestamp gives DateTime.
                case "timestamp":
                    {
                        return System.Data.DbType.Binary;
                    }
                case "tinyint":
                    {
                        return System.Data.DbType.Byte;
                    }
                case "varbinary":
                    {
                        return System.Data.DbType.Binary;
                    }
                // Any name not listed, for example "xml", "date" or "datetime2", gives String.
                default:
                    {
                        return System.Data.DbType.String;
                    }
            }
        }

        /// <summary>
        /// Converter de DbType para tipo do sistema
        /// </summary>
        /// <param name="pDbType"></param>
        /// <returns></returns>
        public static string GetSystemType(System.Data.DbType pDbType)
        {
            // Several DbTypes collapse onto one name here: all four string kinds give
            // System.String, and Currency, Decimal and VarNumeric all give System.Decimal, so the
            // mapping cannot be reversed.
            switch (pDbType)
            {
                case System.Data.DbType.AnsiString:
                    {
                        return "System.String";
                    }
                case System.Data.DbType.AnsiStringFixedLength:
                    {
                        return "System.String";
                    }
                case System.Data.DbType.Binary:
                    {
                        return "System.Byte[]";
                    }
                case System.Data.DbType.Boolean:
                    {
                        return "System.Boolean";
                    }
                case System.Data.DbType.Byte:
                    {
                        return "System.Byte";
                    }
                case System.Data.DbType.Currency:
                    {
                        return "System.Decimal";
                    }
                case System.Data.DbType.Date:
                    {
                        return "System.DateTime";
                    }
                case System.Data.DbType.DateTime:
                    {
                        return "System.DateTime";
                    }
                case System.Data.DbType.Decimal:
                    {
                        return "System.Decimal";
                    }
                case System.Data.DbType.Double:
                    {
                        return "System.Double";
                    }
                case System.Data.DbType.Guid:
                    {
                        return "System.Guid";
                    }
                case System.Data.DbType.Int16:
                    {
                        return "System.Int16";
                    }
                case System.Data.DbType.Int32:
                    {
                        return "System.Int32";
                    }
                case System.Data.DbType.Int64:
                    {
                        return "System.Int64";
                    }
                case System.Data.DbType.Object:
                    {
                        return "System.Object";
                    }
                case System.Data.DbType.SByte:
                    {
                        return "System.SByte";
                    }
                case System.Data.DbType.Single:
                    {
                        return "System.Single";
                    }
                case System.Data.DbType.String:
                    {
                        return "System.String";
                    }
                case System.Data.DbType.StringFixedLength:
                    {
                        return "System.String";
                    }
                case System.Data.DbType.Time:
                    {
                        return "System.TimeSpan";
                    }
                case System.Data.DbType.UInt16:
                    {
                        return "System.UInt16";
                    }
                case System.Data.DbType.UInt32:
                    {
                        return "System.UInt32";
                    }
                case System.Data.DbType.UInt64:
                    {
                        return "System.UInt64";
                    }
                case System.Data.DbType.VarNumeric:
                    {
                        return "System.Decimal";
                    }
                // DbType members with no case, such as DateTime2, DateTimeOffset and Xml, fall
                // back to System.String.
                default:
                    {
                        return "System.String";
                    }
            }
        }

        /// <summary>
        /// Retorna descrição completa do tipo do sistema
        /// </summary>
        /// <param name="pDbType">Tipo deb banco</param>
        /// <param name="pAddSystem">Caso true retorna o tipo com o prefixo System</param>
        /// <returns></returns>
        public static string GetSystemType(System.Data.DbType pDbType, bool pAddSystem)
        {
            // Removing the prefix gives CLR names, not C# aliases: Int32 yields "Int32" and Binary
            // yields "Byte[]", whereas GetShortSystemType returns "int" and "byte[]". Replace
            // strips every "System." in the string, and for the results above that is only the
            // leading one.
            if (pAddSystem)
            {
                return GetSystemType(pDbType);
            }
            else
            {
                return GetSystemType(pDbType).Replace("System.", "");
            }
        }

        /// <summary>
        /// Converter de DbType para tipo curto (apelido) do sistema
        /// </summary>
        /// <param name="pDbType"></param>
        /// <returns></returns>
        public static string GetShortSystemType(System.Data.DbType pDbType)
        {
            // Returns C# keyword aliases where the language has one, and the bare type name
            // otherwise, as with DateTime, Guid and TimeSpan; code that uses those bare names
            // needs a using System directive.
            switch (pDbType)
            {
                case System.Data.DbType.AnsiString:
                    {
                        return "string";
                    }
                case System.Data.DbType.AnsiStringFixedLength:
                    {
                        return "string";
                    }
                case System.Data.DbType.Binary:
                    {
                        return "byte[]";
                    }
                case System.Data.DbType.Boolean:
                    {
                        return "bool";
                    }
                case System.Data.DbType.Byte:
                    {
                        return "byte";
                    }
                case System.Data.DbType.Currency:
                    {
                        return "decimal";
                    }
                case System.Data.DbType.Date:
                    {
                        return "DateTime";
                    }
                case System.Data.DbType.DateTime:
                    {
                        return "DateTime";
                    }
                case System.Data.DbType.Decimal:
                    {
                        return "decimal";
                    }
                case System.Data.DbType.Double:
                    {
                        return "double";
                    }
                case System.Data.DbType.Guid:
                    {
                        return "Guid";
                    }
                case System.Data.DbType.Int16:
                    {
                        return "short";
                    }
                case System.Data.DbType.Int32:
                    {
                        return "int";
                    }
                case System.Data.DbType.Int64:
                    {
                        return "long";
                    }
                case System.Data.DbType.Object:
                    {
                        return "object";
                    }
                case System.Data.DbType.SByte:
                    {
                        return "sbyte";
                    }
                case System.Data.DbType.Single:
                    {
                        return "float";
                    }
                case System.Data.DbType.String:
                    {
                        return "string";
                    }
                case System.Data.DbType.StringFixedLength:
                    {
                        return "string";
                    }
                case System.Data.DbType.Time:
                    {
                        return "TimeSpan";
                    }
                case System.Data.DbType.VarNumeric:
                    {
                        return "decimal";
                    }
                // Unlike GetSystemType, there are no UInt16, UInt32 or UInt64 cases, so those and
                // any other unlisted member reach this branch and return "String" with a capital
                // S; in C# that names the same type as the "string" alias returned above.
                default:
                    {
                        return "String";
                    }
            }
        }

        /// <summary>
        /// Converter ArrayList em List<T>
        /// </summary>
        /// <typeparam name="T">Type a lista de destino</typeparam>
        /// <param name="pArrayList"></param>
        /// <returns></returns>
        public static List<T> ConvertArrayListToGenericList<T>(ArrayList pArrayList)
        {
            // The foreach casts each element to T, so an element of another type throws
            // InvalidCastException and a null element throws when T is a value type. A null
            // ArrayList throws before any element is read. Element order is kept in the new list.
            List<T> Retorno = new List<T>();
            foreach (T item in pArrayList) Retorno.Add(item);
            return Retorno as List<T>;
        }

        /// <summary>
        /// Converter IList em List<T> passando por paramentros a lista de destino
        /// </summary>
        /// <typeparam name="T">Type a lista de destino</typeparam>
        /// <param name="pList"></param>
        /// <param name="pGenericList"></param>
        public static void ConvertListToGenericList<T>(IList pList, List<T> pGenericList)
        {
            // Items are appended after whatever the destination list already holds, with no
            // clearing and no duplicate check; if a cast to T fails partway, the items copied
            // before it stay in the destination.
            foreach (T item in pList)
            {
                pGenericList.Add(item);
            }
        }

        /// <summary>
        /// Converte um valor nulo no valor de retorno informado ou caso contrario
        /// mantem o valor que estava na variavel
        /// </summary>
        /// <param name="pValue"></param>
        /// <param name="pReturn"></param>
        /// <returns></returns>
        public static object IsNull(object pValue, string pReturn)
        {
            // A non-null value is returned unchanged as object, so only the null case is turned
            // into the given string; callers that need text call ToString on the result.
            if (pValue != null) return pValue;
            else return pReturn;
        }

        /// <summary>
        /// Converte um valor nulo ou vazio no valor de retorno informado ou caso
        /// contrario mantem o valor que estava na variavel
        /// </summary>
        /// <param name="pValue"></param>
        /// <param name="pReturn"></param>
        /// <returns></returns>
        public static string IsStringNullOrEmpty(string pValue, string pReturn)
        {
            // Only null and "" are replaced; a string made of spaces counts as a value and is
            // returned as is.
            if (!string.IsNullOrEmpty(pValue)) return pValue;
            else return pReturn;
        }

        /// <summary>
        /// Compara se dois telefones são iguais passando DDD e NUMERO separadamente
        /// </summary>
        public static bool AreTelephonesEquals(string pNuDDD1, string pNuPhone1, string pNuDDD2, string pNuPhone2)
        {
            // Each part is compared after null is turned into "", so a null and an empty area code
            // count as equal: (null, "999", "", "999") gives true. The comparison is exact and
            // ordinal, so "999" and "99 9" differ, as no formatting is removed.
            return (IsNull(pNuDDD1, "").ToString() == IsNull(pNuDDD2, "").ToString() && IsNull(pNuPhone1, "").ToString() == IsNull(pNuPhone2, "").ToString());
        }

        /// <summary>
        /// Marca entidades de lista para persistencia (Update)
        /// </summary>
        /// <param name="pList"></param>
        public static void SetEntityListForUpdate(IList pList)
        {
            // The foreach casts each item to EntityBase, so a non-entity item throws
            // InvalidCastException, and a null item throws when its property is set. Items before
            // the failing one have already been marked Update.
            foreach (EntityBase item in pList)
            {
                item.PersistenceOperationType = PersistenceOperationType.Update;
            }
        }

        /// <summary>
        /// Marca entidades de lista para persistencia (Keep)
        /// </summary>
        /// <param name="pList"></param>
        public static void SetEntityListForKeep(IList pList)
        {
            // Follows the same rules as the Update version but sets Keep: items are cast one by
            // one, and a failure leaves the earlier items already changed.
            foreach (EntityBase item in pList)
            {
                item.PersistenceOperationType = PersistenceOperationType.Keep;
            }
        }

        /// <summary>
        /// Caso o valor passado no parametro seja nulo retorna DBNULL
        /// </summary>
        /// <param name="pValue"></param>
        /// <returns></returns>
        public static object GetDBNullIfValueIsNullElseGetValue(object pValue)
        {
            // Null becomes DBNull.Value, which ADO.NET parameters need in order to send a database
            // NULL; any other value, including an empty string or zero, is passed through
            // unchanged.
            if (pValue != null)
            {
                return (pValue);
            }
            else
            {
                return DBNull.Value;
            }

        }

        /// <summary>
        /// Converter um char de digito em seu valor numerico
        /// </summary>
        /// <param name="pStringDigit"></param>
        /// <returns></returns>
        public static int ConvertCharToDigit(char pStringDigit)
        {
            // Subtracts the code of '0' from the value ToInt gives; when that value is the
            // character's code, '7' gives 55 - 48 = 7. No check is made that the character is a
            // digit, so on that reading a letter such as 'A' gives 17.
            return (pStringDigit.ToInt() - '0');
        }
    }
}
