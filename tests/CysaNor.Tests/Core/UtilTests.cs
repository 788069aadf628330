using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CysaNor.Entity;
using CysaNor.Entity.Core;
using CysaNor.Internationalization;
using CysaNor.IO;
using CysaNor.STO;
using CysaNor.UI.Common.Util;
using CysaNor.Util;
using Xunit;

namespace CysaNor.Tests.Core
{
    /// <summary>
    /// Conversions, serialization and cloning, reflection, data tables, culture formats and
    /// files; then the edge cases of the conversions, date differences and formats.
    /// </summary>
    public class UtilTests
    {
        public class UserDTO
        {
            public string NmUser { get; set; }
            public int IdUser { get; set; }
        }

        public class UserSummary
        {
            public string NmUser { get; set; }
            public int IdUser { get; set; }
        }

        [Fact]
        public void UtilitiesConvertCopyAndStoreData()
        {
            string lFolder = Path.Combine(Path.GetTempPath(), "cysanor-core-" + Guid.NewGuid().ToString("N"));
            Assert.True(FileUtil.CreateDirectory(lFolder, true));
            try
            {
                // A column name turns into the property that holds it and back.
                Assert.Equal("NmUser", StringUtil.GetCSharpNameFromDBName("NM_USER"));
                Assert.Equal("NM_USER", StringUtil.GetDBNameFromCSharpName("NmUser"));
                Assert.Equal("long", TypeUtil.GetDeType("BIGINT"));

                // An entity written to XML and read back; a deep copy keeps nothing shared.
                User lUser = new User { IdUser = 7, NmUser = "Ana", UserType = new UserType { IdUserType = 2 }, DtBirth = new DateTime(1990, 3, 5) };
                string lFile = Path.Combine(lFolder, "user.xml");
                SerializeUtil.Serialize(new UserType { IdUserType = 2, NmUserType = "Receptivo" }, lFile);
                Assert.Equal("Receptivo", ((UserType)SerializeUtil.Deserialize(typeof(UserType), lFile)).NmUserType);
                User lClone = (User)ObjectUtil.DeepClone(lUser);
                Assert.NotSame(lUser.UserType, lClone.UserType);
                Assert.Equal(2, lClone.UserType.IdUserType);
                Assert.Equal("Ana", ObjectUtil.GetPropertyValueFromObject(lClone, "NmUser"));
                MemoryStream lStream = SerializeUtil.SerializeBinary(lUser);
                Assert.Equal(lStream.Length, lStream.Position);

                // A DTO copied into an entity-like object by property name.
                UserSummary lSummary = (UserSummary)Reflection.CreateObject(new UserDTO { NmUser = "Bia", IdUser = 8 }, typeof(UserDTO), typeof(UserSummary));
                Assert.Equal("Bia", lSummary.NmUser);
                Assert.Equal(8, lSummary.IdUser);
                Assert.Equal("Carla", ((User)Reflection.CreateObject("NmUser", "Carla", typeof(User))).NmUser);

                // A data table written with defaults for empty cells, read back as a bind list.
                DataTable lTable = new DataTable("USER");
                lTable.Columns.Add("NM_USER", typeof(string));
                lTable.Columns.Add("DT_BIRTH", typeof(DateTime));
                lTable.Columns.Add("IS_ACTIVE", typeof(bool));
                lTable.Columns.Add("QT_CALLS", typeof(int));
                lTable.Rows.Add(DBNull.Value, DBNull.Value, DBNull.Value, 12);
                string lTableFile = Path.Combine(lFolder, "user-table.xml");
                DataUtil.WriteDataTableToWriteXmlCheckingNullValuesToDefault(lTable, lTableFile);
                DataTable lRead = DataUtil.GetDataTableFromXMLString(File.ReadAllText(lTableFile));
                string lDump = DataUtil.GetDataTableAsString(lRead);
                Assert.StartsWith("NM_USER: -1 | DT_BIRTH: 0001-01-01", lDump);
                Assert.EndsWith("IS_ACTIVE: false | QT_CALLS: 12 | " + Environment.NewLine, lDump);
                BindList lBindList = DataUtil.GetBindListFromDataTable(lRead);
                Assert.Equal(DBNull.Value, lBindList.GetBindByNmColumn("NM_USER").VlProperty);
                Assert.Equal(DBNull.Value, lBindList.GetBindByNmColumn("DT_BIRTH").VlProperty);
                Assert.Equal(DbType.Int32, lBindList.GetBindByNmColumn("IS_ACTIVE").DbType);
                Assert.Equal("0", lBindList.GetBindByNmColumn("IS_ACTIVE").VlProperty);
                Assert.Equal(12, lBindList.GetBindByNmColumn("QT_CALLS").VlProperty.ToInt());

                // Text saved to a file and counted back; the folder emptied.
                StringBuilder lText = new StringBuilder("ID_USER,NM_USER,");
                lText.SaveToFile(Path.Combine(lFolder, "columns.txt"));
                Assert.Equal(1, FileUtil.GetQtFileLines(Path.Combine(lFolder, "columns.txt")));
                Assert.Equal("ID_USER,NM_USER", lText.GetWithOutLastComma());
                Assert.True(FileUtil.DeleteFilesInDirectory(lFolder));
                Assert.False(FileUtil.FilesExists(lFile));

                // Culture formats for a Brazilian screen.
                ValidationTests.InPtBR(() =>
                {
                    Assert.Equal("en-US", CultureSTO.GetCulture());
                    Assert.Equal("9999-9999", FormatHelper.GetTelephoneMask());
                    Assert.Equal(AvailableCharacters.OnlyDigits, FormatHelper.GetZipCodeAvailableCharacters());
                    Assert.Equal(2, RegexHelper.GetIdTelephoneLine("11", "912345678", "pt-BR"));
                    Assert.Equal("1.234.567,00", UIUtil.FormatCurrency("1234567"));
                    Assert.Equal("05/03/1990", UIUtil.FormatDate("5/3/1990", "00/00/0000"));
                    Assert.Equal("11987", "(11) 98-7".ExcludeInvalidCharacters(AvailableCharacters.OnlyDigits, null));
                    return true;
                });
            }
            finally
            {
                Directory.Delete(lFolder, true);
            }
        }

        [Theory]
        [InlineData("12", 12)]
        [InlineData(" 7 ", 7)]
        [InlineData("1.5", int.MinValue)]
        [InlineData("", int.MinValue)]
        [InlineData(null, int.MinValue)]
        [InlineData('A', 65)]
        [InlineData(true, 1)]
        [InlineData(3.6, 4)]
        [InlineData(1e12, int.MinValue)]
        [InlineData(CysaNor.DTO.MessageType.Exclamation, 2)]
        public void ToIntReadsLooseValues(object pValue, int pExpected)
        {
            Assert.Equal(pExpected, pValue.ToInt());
            Assert.Equal(pExpected == int.MinValue ? (int?)null : pExpected, pValue.ToIntNullAble());
            Assert.Equal(pExpected == int.MinValue ? 0 : pExpected, pValue.ToIntZeroAble());
        }

        [Fact]
        public void OtherConversionsOfLooseValues()
        {
            Assert.Equal(7, TypeUtil.ConvertCharToDigit('7'));
            Assert.Equal(int.MinValue, DBNull.Value.ToInt());
            Assert.Equal(int.MinValue, DateTime.Now.ToInt());
            Assert.True("1".ToBool());
            Assert.False(0.ToBool());
            Assert.False(DBNull.Value.ToBool());
            Assert.True("True".ToBool());
            Assert.Equal(DateTime.MinValue, "x".ToDateTime());
            Assert.Null("".ToDateTimeNullAble());
            Assert.True(" ".IsEmpty());
            Assert.Equal("", DBNull.Value.ToStringOrEmpty());
            ValidationTests.InPtBR(() =>
            {
                Assert.Equal(1.5f, "1,5".ToSingle());
                Assert.Equal(float.MinValue, "1,5x".ToSingle());
                Assert.Null(NumericUtil.GetValidSingle(1e300));
                Assert.Equal(1234.5, NumericUtil.GetValidDouble("1.234,5"));
                Assert.True(NumericUtil.IsValidNumber("-3"));
                Assert.False(NumericUtil.IsValidNumber("3-"));
                Assert.Equal(DbType.Int32, DataUtil.GetDbTypeByValueAndNmColumn("12", "QT_CALLS"));
                Assert.Equal(DbType.Single, DataUtil.GetDbTypeByValueAndNmColumn("1,5", "VL_RATE"));
                Assert.Equal(DbType.String, DataUtil.GetDbTypeByValueAndNmColumn("abc", "NM_USER"));
                Assert.Equal(DbType.DateTime, DataUtil.GetDbTypeByValueAndNmColumn("abc", "DT_BIRTH"));
                Assert.Equal(DbType.String, DataUtil.GetDbTypeByValueAndNmColumn(DBNull.Value, "DT_BIRTH"));
                return true;
            });
        }

        [Theory]
        [InlineData("ID_QUERY", "IdQuery")]
        [InlineData("NM_FOREIGN_KEY_TABLE", "NmForeignKeyTable")]
        [InlineData("", "")]
        public void ColumnAndPropertyNamesConvert(string pNmColumn, string pNmProperty)
        {
            Assert.Equal(pNmProperty, StringUtil.GetCSharpNameFromDBName(pNmColumn));
            Assert.Equal(pNmColumn, StringUtil.GetDBNameFromCSharpName(pNmProperty));
        }

        [Theory]
        [InlineData("(1,2)", "('1','2')")]
        [InlineData("'a',b", "('a','b')")]
        [InlineData("()", "-1")]
        [InlineData("", "")]
        public void InListTextGetsQuotes(string pList, string pExpected)
        {
            Assert.Equal(pExpected, StringUtil.GetWithQuotes(pList));
        }

        [Theory]
        [InlineData("10:00:00", "10:01:30", 90)]
        [InlineData("10:01:30", "10:00:00", -90)]
        [InlineData("10:00:00", "10:00:00.6", 1)]
        public void DifferenceInSecondsRunsFromStartToFinish(string pStart, string pFinish, int pExpected)
        {
            DateTime lDay = new DateTime(2024, 5, 10);
            Assert.Equal(pExpected, DateTimeUtil.GetDiffInSeconds(lDay + TimeSpan.Parse(pStart), lDay + TimeSpan.Parse(pFinish)));
            Assert.Equal(pExpected, DateTimeUtil.GetDiffInSeconds(TimeSpan.Parse(pStart), TimeSpan.Parse(pFinish)));
        }

        [Fact]
        public void DateDifferencesAgesAndTimes()
        {
            DateTime lToday = DateTime.Today;
            Assert.Equal(10, DateTimeUtil.GetDiffInDays(new DateTime(2024, 2, 25), new DateTime(2024, 3, 6)));
            Assert.Equal(20, DateTimeUtil.GetAge(lToday.AddYears(-20)));
            Assert.Equal(19, DateTimeUtil.GetAge(lToday.AddYears(-20).AddDays(1)));
            Assert.Null(DateTimeUtil.GetAge(null));
            Assert.Equal("20 anos e 2 meses", DateTimeUtil.GetCompleteAge(lToday.AddYears(-20).AddMonths(-2)));
            Assert.Equal("1 ano", DateTimeUtil.GetCompleteAge(lToday.AddYears(-1)));
            Assert.Equal(new DateTime(2024, 5, 10, 14, 5, 40), DateTimeUtil.ChangeTime(new DateTime(2024, 5, 10, 10, 25, 40), "14:05"));
            Assert.Equal(new DateTime(2024, 5, 6, 2, 0, 0), DateTimeUtil.ChangeDateAndAddDayIfIsFirstMinor(new DateTime(1, 1, 1, 2, 0, 0), new DateTime(1, 1, 1, 22, 0, 0), new DateTime(2024, 5, 5)));
            Assert.Equal("01:01:01", DateTimeUtil.GetSecondsFormatted(3661));
            Assert.False(new DateTime(2024, 5, 10).IsBetweenDates(new DateTime(2024, 5, 10), (DateTime?)null));
            Assert.True(new DateTime(2024, 5, 11).IsDayOfWeekEnd());
        }

        [Theory]
        [InlineData("", "0,00")]
        [InlineData("5", "5,00")]
        [InlineData("12,3", "12,30")]
        [InlineData("0,05", "0,05")]
        [InlineData("1234,5", "1.234,50")]
        [InlineData("1.234,56", "1.234,56")]
        [InlineData("1234,567", "12.345,67")]
        public void CurrencyIsFormattedAsTyped(string pText, string pExpected)
        {
            Assert.Equal(pExpected, ValidationTests.InPtBR(() => UIUtil.FormatCurrency(pText)));
        }

        [Theory]
        [InlineData(AvailableCharacters.OnlyDigits, null, "a1 b2", "12", true)]
        [InlineData(AvailableCharacters.OnlyChar, null, "a1 b2", "ab", true)]
        [InlineData(AvailableCharacters.OnlyCharAndBlank, null, "a1 b2", "a b", true)]
        [InlineData(AvailableCharacters.OnlyCharAndBlankAndAccents, null, "João 2", "João ", true)]
        [InlineData(AvailableCharacters.Currency, null, "R$ 1.234,5", "1.234,5", true)]
        [InlineData(AvailableCharacters.Custom, "[0-9]", "a1", "a", true)]
        [InlineData(AvailableCharacters.Everyone, null, "a#1", "a#1", false)]
        [InlineData(AvailableCharacters.Nothing, null, "abc", "", false)]
        public void CharacterFiltersDropWhatTheyRefuse(AvailableCharacters pAvailable, string pExpression, string pText, string pExpected, bool pIsRefused)
        {
            Assert.Equal(pExpected, pText.ExcludeInvalidCharacters(pAvailable, pExpression));
            Assert.Equal(pIsRefused, pText.TextNotValid(pAvailable, pExpression));
        }

        [Fact]
        public void TextHelpersCountAndDetect()
        {
            Assert.Equal(1, "1.234.567,89".SpecificChars(0, 3, new[] { '.', ',' }));
            Assert.Equal(3, "1.234.567,89".SpecificChars(0, 100, new[] { '.', ',' }));
            Assert.Equal("a b", UIUtil.ExcludeDoubleBlank("a   b"));
            Assert.True(UIUtil.HasDigits("ab1"));
            Assert.False(UIUtil.IsNumeric("1a"));
            Assert.Equal("03/1990", ValidationTests.InPtBR(() => UIUtil.FormatDate("05/03/1990", "00/0000")));
            Assert.True(StringUtil.HasAlphaAndNumeric("a1"));
            Assert.True("IS_ACTIVE".IsBoolColumnFromName());
            Assert.True("abc".Contains(new[] { "x", "b" }, false));
            Assert.False("abc".Contains(new[] { "x", "b" }, true));
            Assert.True("abc".Contains(new[] { "^a.c$" }, true, true));
            Assert.Equal("(1,2)", new[] { 1, 2 }.GetStringParenthesesAndCommaFromArray());
            Assert.Equal(new[] { "1", " 2" }, "(1, 2)".GetArrayFromParenthesesAndComma());
        }

        [Theory]
        [InlineData("pt-BR", "99", "99", "99999-999", false)]
        [InlineData("es-CO", "999", "9", "CCCCCCCC", true)]
        [InlineData("es-AR", "9999", "9999", "CCCCCCCC", true)]
        [InlineData("en-US", "", "", "", true)]
        public void CultureFormatsFollowTheUICulture(string pNmCulture, string pMobileDDDMask, string pFixedDDDMask, string pZipCodeMask, bool pAcceptsZero)
        {
            ValidationTests.InCulture(pNmCulture, () =>
            {
                Assert.Equal(pMobileDDDMask, FormatHelper.GetDDDMask((int)TelephoneTypeEnum.Mobile));
                Assert.Equal(pFixedDDDMask, FormatHelper.GetDDDMask((int)TelephoneTypeEnum.Fixed));
                Assert.Equal(pZipCodeMask, FormatHelper.GetZipCodeMask());
                Assert.Equal(pAcceptsZero, FormatHelper.GetIsValidKeyValueToNuDDD((int)Keys.D0));
                Assert.Equal(pNmCulture == "pt-BR", RegexHelper.GetIsExceptionTypeByNuPhone("51234567", "11"));
                return true;
            });
        }

        [Theory]
        [InlineData("11", "912345678", "pt-BR", 2)]
        [InlineData("11", "33334444", "pt-BR", 1)]
        [InlineData("300", "1234567", "es-CO", 2)]
        [InlineData("1", "1234567", "es-CO", 1)]
        [InlineData("11", "1512345", "es-AR", 2)]
        [InlineData("11", "912345678", "en-US", 1)]
        public void TelephoneLineTypeByCulture(string pNuDDD, string pNuPhone, string pIdCulture, int pExpected)
        {
            Assert.Equal(pExpected, RegexHelper.GetIdTelephoneLine(pNuDDD, pNuPhone, pIdCulture));
        }
    }
}
