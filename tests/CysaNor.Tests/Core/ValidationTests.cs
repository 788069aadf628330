using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CysaNor.DTO;
using CysaNor.Entity.Core;
using CysaNor.IView;
using CysaNor.Presenter;
using CysaNor.PresenterValidator;
using CysaNor.Util;
using CysaNor.Validate;
using Xunit;
using Message = CysaNor.Entity.Core.Message;
using V = CysaNor.Entity.Core.IdValidatorType;

namespace CysaNor.Tests.Core
{
    /// <summary>
    /// Input checked by its bind list through the presenters, the result naming each
    /// failing control; then the rules one by one.
    /// </summary>
    public class ValidationTests
    {
        /// <summary>What a screen of an application would validate.</summary>
        public class ContactDTO : DTOBase
        {
            public string NmContact { get; set; }
            public string DeEmail { get; set; }
            public string NuDDD { get; set; }
            public string NuPhone { get; set; }
            public DateTime? DtStart { get; set; }
            public DateTime? DtFinish { get; set; }
            public int QtItems { get; set; }
        }

        private sealed class ContactView : Form, IViewDesktopTemplate
        {
            public void ShowMessage(ShowMessageDTO pShowMessageDTO) { }
            public void ShowMessage(string pDeMessage) { }
            public bool ShowQuestion(string pDeQuestion) { return true; }
        }

        private sealed class ContactPresenter : PresenterBase
        {
            public ContactPresenter(IViewTemplate pView) : base(pView) { }
            public ReturnDTO Validate(BindList pBindList, IObjectValidate pObject)
            {
                ReturnDTO lReturnDTO = new ReturnDTO();
                ValidateByBindList(pBindList, pBindList, pObject, lReturnDTO);
                return lReturnDTO;
            }
        }

        private sealed class ContactPresenterValidator : PresenterValidatorBase
        {
            public ReturnDTO Validate(BindList pBindList, IObjectValidate pObject) { return GetReturnDTOFromValidateByBindList(pBindList, pObject); }
        }

        private static Bind NewBind(int pIdBind, string pNmProperty, string pNmColumn, DbType pDbType, string pDeCaption)
        {
            return new Bind { IdBind = pIdBind, NmProperty = pNmProperty, NmColumn = pNmColumn, DbType = pDbType, NmControl = "txt" + pNmProperty, DeCaption = pDeCaption, BindType = BindType.Direct, IsActive = true };
        }

        private static Validator NewValidator(IdValidatorType pType, string pDeMessage)
        {
            return new Validator { IdValidatorType = pType, IsActive = true, Message = new Message(pDeMessage) };
        }

        private static BindList GetContactBindList()
        {
            BindList lBindList = new BindList();
            Bind lName = NewBind(1, "NmContact", "NM_CONTACT", DbType.String, "Nome");
            lName.ValidatorList.Add(NewValidator(IdValidatorType.VALIDATE_REQUIRED_PROPERTY, "<@DeComplement@> é obrigatório"));
            lName.ValidatorList.Add(NewValidator(IdValidatorType.VALIDATE_FIELD_RANGE_LENGTH, "<@DeComplement@>: de <@VlMin@> a <@VlMax@> letras"));
            lName.ValidatorList[1].VlMin = 3;
            lName.ValidatorList[1].VlMax = 40;
            Bind lEmail = NewBind(2, "DeEmail", "DE_EMAIL", DbType.String, "E-mail");
            lEmail.ValidatorList.Add(NewValidator(IdValidatorType.VALIDATE_EMAIL, "<@VlProperty@> não é um e-mail"));
            Bind lDDD = NewBind(3, "NuDDD", "NU_DDD", DbType.String, "DDD");
            Bind lPhone = NewBind(4, "NuPhone", "NU_PHONE", DbType.String, "Celular");
            lPhone.ValidatorList.Add(NewValidator(IdValidatorType.VALIDATE_CELL_PHONE, "Celular inválido"));
            lPhone.ValidatorList[0].IdBindRelated = "3";
            Bind lStart = NewBind(5, "DtStart", "DT_START", DbType.DateTime, "Início");
            Bind lFinish = NewBind(6, "DtFinish", "DT_FINISH", DbType.DateTime, "Fim");
            lFinish.ValidatorList.Add(NewValidator(IdValidatorType.VALIDATE_DATE_GREATER_EQUAL_THAN, "<@DeComplement@> antes de <@DeComplementRelated@>"));
            lFinish.ValidatorList[0].IdBindRelated = "5";
            Bind lItems = NewBind(7, "QtItems", "QT_ITEMS", DbType.Int32, "Quantidade");
            lItems.ValidatorList.Add(NewValidator(IdValidatorType.VALIDATE_RANGE, "<@DeComplement@> entre <@VlMin@> e <@VlMax@>"));
            lItems.ValidatorList[0].VlMin = 1;
            lItems.ValidatorList[0].VlMax = 10;
            lBindList.AddRange(new[] { lName, lEmail, lDDD, lPhone, lStart, lFinish, lItems });
            return lBindList;
        }

        [Fact]
        public void PresentersValidateInputAndNameEachFailingControl()
        {
            ContactDTO lContact = new ContactDTO
            {
                NmContact = " ",
                DeEmail = "ana@",
                NuDDD = "11",
                NuPhone = "912345678",
                DtStart = new DateTime(2024, 5, 10),
                DtFinish = new DateTime(2024, 5, 1),
                QtItems = 12
            };
            string[] lExpected =
            {
                "txtNmContact|Nome é obrigatório|Nome",
                "txtDeEmail|ana@ não é um e-mail|E-mail",
                "txtDtFinish|Fim antes de Início|Fim",
                "txtQtItems|Quantidade entre 1 e 10|Quantidade"
            };

            using (ContactView lView = new ContactView())
            {
                ReturnDTO lResult = new ContactPresenter(lView).Validate(GetContactBindList(), lContact);
                Assert.False(lResult.Result);
                Assert.Equal(lExpected, lResult.MessageList.Select(pMessage => pMessage.Validator.Bind.NmControl + "|" + pMessage.DeMessageToDisplay + "|" + pMessage.Validator.Bind.DeCaption));

            }

            lContact.NmContact = "Ana";
            lContact.DeEmail = "ana@exemplo.com.br";
            lContact.DtFinish = lContact.DtStart;
            lContact.QtItems = 10;
            Assert.True(new ContactPresenterValidator().Validate(GetContactBindList(), lContact).Result);
        }

        /// <summary>
        /// One value checked by one rule. Dates are dd/MM/yyyy (pt-BR) or "today", "today+1",
        /// "today-1", "today-20y".
        /// </summary>
        [Theory]
        [InlineData(V.VALIDATE_REQUIRED_PROPERTY, "", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_REQUIRED_PROPERTY, "a", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_EMAIL, "", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_EMAIL, "", null, 0, 0, null, true, false)]
        [InlineData(V.VALIDATE_EMAIL, "ana@exemplo.com", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_ONLY_LETTER, "ab1", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_ONLY_DIGIT, "12a", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_UPPER_CASE, "AbC", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_NAME, "João da Silva", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_NAME, "Jo4o", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_NAME_WITH_ESPECIAL_CHARS, "D'Ávila, Jr.", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_CEP, "01310100", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_CEP, "0131010", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_DDD, "10", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_PHONE_NUMBER, "12345678", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_CELL_PHONE, "33334444", "21", 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_CELL_PHONE, "51234567", "11", 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_LAND_LINE_PHONE, "33334444", "21", 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_LAND_LINE_PHONE, "51234567", "11", 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_TELEPHONE_TYPE_MOBILE, "912345678", "11", 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_TELEPHONE_TYPE_LAND_LINE, "912345678", "11", 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_CPF, "529.982.247-25", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_CPF, "11111111111", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_CNPJ, "11.222.333/0001-81", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_CNPJ, "11222333000182", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_CREDIT_CARD, "4111 1111 1111 1111", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_CREDIT_CARD, "4111111111111112", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_CBU, "2850590940090418135201", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_CBU, "285059094", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_AGENCY, "12-3", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_RANGE, "10", null, 1, 10, null, false, true)]
        [InlineData(V.VALIDATE_RANGE, "11", null, 1, 10, null, false, false)]
        [InlineData(V.VALIDATE_CURRENCY_RANGE, "R$ 1.234,56", null, 1000, 2000, null, false, true)]
        [InlineData(V.VALIDATE_CURRENCY_RANGE, "R$ 99,00", null, 1000, 2000, null, false, false)]
        [InlineData(V.VALIDATE_CURRENCY_RANGE_BY_BIND_VALUE, "5", "S", 10, 20, "S", false, false)]
        [InlineData(V.VALIDATE_CURRENCY_RANGE_BY_BIND_VALUE, "5", "N", 10, 20, "S", false, true)]
        [InlineData(V.VALIDATE_CURRENCY_RANGE_IF_NOT_BIND_VALUE, "5", "N", 10, 20, "S", false, false)]
        [InlineData(V.VALIDATE_VALID_DOUBLE, "1,5", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_VALID_DOUBLE, "1,5x", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_FIELD_LENGTH, "abcd", null, 0, 3, null, false, false)]
        [InlineData(V.VALIDATE_FIELD_RANGE_LENGTH, "ab", null, 3, 5, null, false, false)]
        [InlineData(V.VALIDATE_FIELD_RANGE_LENGTH_RELATED, "912345678", "11", 10, 11, null, false, true)]
        [InlineData(V.VALIDATE_FIELD_RANGE_LENGTH_RELATED, "912345678", "111", 10, 11, null, false, false)]
        [InlineData(V.VALIDATE_BIND_DEPENDENT, "", "x", 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_BIND_DEPENDENT, "", "", 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_BIND_EQUAL, "", "abc", 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_BIND_DIFFERENT_RELATED, "abc", "abc", 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_BIND_EQUAL_BY_BIND_VALUE, "s", null, 0, 0, "S", false, true)]
        [InlineData(V.VALIDATE_BIND_DIFFERENT_VALUE, "S", null, 0, 0, "S", false, false)]
        [InlineData(V.VALIDATE_REQUIRED_FIELD_BY_BIND_VALUE, "", "S", 0, 0, "S;T", false, false)]
        [InlineData(V.VALIDATE_REQUIRED_FIELD_BY_BIND_VALUE, "", "N", 0, 0, "S;T", false, true)]
        [InlineData(V.VALIDATE_REQUIRED_FIELD_IF_NOT_BIND_VALUE, "", "N", 0, 0, "S", false, false)]
        [InlineData(V.VALIDATE_REQUIRED_IF_BIND_RELATED_DIFFERENT, "", "", 0, 0, "S", false, true)]
        [InlineData(V.VALIDATE_BIND_NULL_BY_BIND_VALUE, "x", "S", 0, 0, "S", false, false)]
        [InlineData(V.VALIDATE_BIND_NULL_IF_NOT_BIND_VALUE, "x", "S", 0, 0, "S", false, true)]
        [InlineData(V.VALIDATE_IF_NULL_REQUIRE_AT_LEAST_ONE_BIND_RELATED, "", "", 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_IF_NOT_NULL_REQUIRE_AT_LEAST_ONE_BIND_RELATED, "x", "", 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_IF_NOT_NULL_REQUIRE_BIND_RELATED_BETWEEN_RANGE, "x", "y", 1, 1, null, false, true)]
        [InlineData(V.VALIDATE_VALID_DATE, "31/02/2024", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_AGE_RANGE, "today-20y", null, 18, 65, null, false, true)]
        [InlineData(V.VALIDATE_AGE_RANGE, "today-10y", null, 18, 65, null, false, false)]
        [InlineData(V.VALIDATE_DATE_GREATER_THAN, "11/05/2024", "10/05/2024", 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_DATE_GREATER_THAN, "10/05/2024", "10/05/2024", 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_DATE_GREATER_THAN, "11/05/2024", "", 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_DATE_GREATER_THAN_OR_NULL, "11/05/2024", "", 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_DATE_LOWER_EQUAL_THAN, "10/05/2024", "10/05/2024", 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_DATE_LOWER_THAN_OR_NULL, "11/05/2024", "10/05/2024", 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_DATE_GREATER_THAN_SYSTEM_DATE, "today+1", null, 0, 0, null, false, true)]
        [InlineData(V.VALIDATE_DATE_GREATER_THAN_SYSTEM_DATE, "today", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_DATE_LOWER_THAN_SYSTEM_DATE, "today", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_MONTH_GREATER_OR_EQUAL_THAN_SYSTEM_DATE, "01/2000", null, 0, 0, null, false, false)]
        [InlineData(V.VALIDATE_MONTH_GREATER_OR_EQUAL_THAN_SYSTEM_DATE, "12/2999", null, 0, 0, null, false, true)]
        public void RuleJudgesValue(IdValidatorType pType, string pValue, string pRelated, int pVlMin, int pVlMax, string pConditional, bool pIsRequiredField, bool pExpected)
        {
            Bind lBind = new Bind { IdBind = 1, NmColumn = "VALUE", NmControl = "txtValue", DeCaption = "Valor", VlProperty = GetValue(pValue) };
            Bind lRelated = new Bind { IdBind = 2, NmColumn = "RELATED", NmControl = "txtRelated", DeCaption = "Outro", VlProperty = GetValue(pRelated) };
            Validator lValidator = NewValidator(pType, "<@DeComplement@>");
            lValidator.IdBindRelated = "2";
            lValidator.VlMin = pVlMin;
            lValidator.VlMax = pVlMax;
            lValidator.ValueBindConditional = pConditional;
            lValidator.IsRequiredField = pIsRequiredField;
            lBind.ValidatorList.Add(lValidator);

            Assert.Equal(pExpected, InPtBR(() => new ValidatorManager().ExecuteValidation(new BindList { lBind, lRelated }).Result));
        }

        [Fact]
        public void EmptyKeysAndInactiveValidatorsAndMisconfiguredBinds()
        {
            Bind lCombo = new Bind { IdBind = 1, NmColumn = "ID_TYPE", IsForeignKey = true, VlProperty = -1 };
            lCombo.ValidatorList.Add(NewValidator(IdValidatorType.VALIDATE_REQUIRED_PROPERTY, "x"));
            Bind lInactive = new Bind { IdBind = 2, NmColumn = "NM_X", VlProperty = "" };
            lInactive.ValidatorList.Add(NewValidator(IdValidatorType.VALIDATE_REQUIRED_PROPERTY, "x"));
            lInactive.ValidatorList[0].IsActive = false;
            ReturnDTO lResult = new ValidatorManager().ExecuteValidation(new BindList { lCombo, lInactive });
            Assert.Equal(new[] { "ID_TYPE" }, lResult.MessageList.Select(pMessage => pMessage.Validator.Bind.NmColumn));
            Assert.Equal("x", lCombo.ValidatorList[0].Message.DeMessageToDisplay);

            Bind lNoMessage = new Bind { IdBind = 3, NmColumn = "NM_Y", DeCaption = "Nome", VlProperty = null };
            lNoMessage.ValidatorList.Add(new Validator { IdValidatorType = IdValidatorType.VALIDATE_REQUIRED_PROPERTY, IsActive = true });
            Assert.Contains("Nome", new ValidatorManager().ExecuteValidation(new BindList { lNoMessage }).MessageList[0].DeMessageToDisplay);

            Bind lUnrelated = new Bind { IdBind = 4, NmColumn = "NM_Z", VlProperty = "a" };
            lUnrelated.ValidatorList.Add(NewValidator(IdValidatorType.VALIDATE_BIND_EQUAL, "x"));
            Assert.Throws<Exception>(() => new ValidatorManager().ExecuteValidation(new BindList { lUnrelated }));
            lUnrelated.ValidatorList[0].IdBindRelated = "99";
            Assert.Throws<Exception>(() => new ValidatorManager().ExecuteValidation(new BindList { lUnrelated }));
            lUnrelated.ValidatorList[0] = NewValidator(IdValidatorType.VALIDATE_EMAIL, "x");
            lUnrelated.ValidatorList.Add(NewValidator(IdValidatorType.VALIDATE_EMAIL, "y"));
            Assert.Throws<Exception>(() => new ValidatorManager().ExecuteValidation(new BindList { lUnrelated }));
        }

        private static object GetValue(string pValue)
        {
            if (pValue == null || !pValue.StartsWith("today"))
            {
                return pValue;
            }
            DateTime lToday = DateTime.Today;
            switch (pValue)
            {
                case "today+1": return lToday.AddDays(1);
                case "today-1": return lToday.AddDays(-1);
                case "today-20y": return lToday.AddYears(-20);
                case "today-10y": return lToday.AddYears(-10);
                default: return lToday;
            }
        }

        internal static T InPtBR<T>(Func<T> pFunc)
        {
            return InCulture("pt-BR", pFunc);
        }

        internal static T InCulture<T>(string pNmCulture, Func<T> pFunc)
        {
            CultureInfo lCulture = Thread.CurrentThread.CurrentCulture;
            CultureInfo lUICulture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(pNmCulture);
            try
            {
                return pFunc();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = lCulture;
                Thread.CurrentThread.CurrentUICulture = lUICulture;
            }
        }
    }
}
