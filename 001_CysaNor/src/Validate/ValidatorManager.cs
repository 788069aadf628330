using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using CysaNor.Entity.Core;
using CysaNor.Internationalization;
using CysaNor.Util;

namespace CysaNor.Validate
{
    /// <summary>
    /// Runs the validators of each bind (Bind.ValidatorList) against the value the bind holds
    /// (VlProperty, filled by the data binder) and returns a ReturnDTO with one failed message per
    /// bind that breaks a rule. Each message is a copy of the validator's message, points at the
    /// validator (whose Bind names the control) and has its placeholders
    /// (MessageCultureConstant) filled.
    /// Rules on relations (required, dependent, equal, conditional and "at least one" rules) are
    /// judged also when the value is empty; every other rule passes on an empty value unless the
    /// validator is IsRequiredField. Related binds are named by Validator.IdBindRelated: one or
    /// more IdBind (or column/control names) separated by ';' or ',', looked up in the full list.
    /// Culture-dependent patterns come from RegexHelper, or from the Brazilian patterns of
    /// ValidatorConstant when the culture has none.
    /// </summary>
    public class ValidatorManager
    {
        public ReturnDTO ExecuteValidation(BindList pBindList)
        {
            return ExecuteValidation(pBindList, pBindList);
        }

        /// <summary>
        /// Validates the binds of pBindListToValidate; related binds are looked up in pBindList.
        /// </summary>
        public ReturnDTO ExecuteValidation(BindList pBindListToValidate, BindList pBindList)
        {
            ReturnDTO lReturnDTO = new ReturnDTO();

            foreach (Bind lBind in pBindListToValidate)
            {
                if (lBind.ValidatorList == null)
                {
                    continue;
                }

                // The back-reference is not kept in XML; the duplicate check and the messages need
                // it.
                lBind.ValidatorList.ForEach(validator => validator.Bind = lBind);
                lBind.ValidatorList.CheckDuplicatesByIdValidatorType();

                foreach (Validator lValidator in lBind.ValidatorList)
                {
                    if (!lValidator.IsActive)
                    {
                        continue;
                    }

                    List<Bind> lRelatedList = GetRelatedBindList(lValidator, lBind, pBindList);

                    if (!IsValid(lValidator, lBind, lRelatedList))
                    {
                        lReturnDTO.AddFailedResult(GetMessage(lValidator, lBind, lRelatedList));
                        // One message per bind: the first rule broken is the one shown.
                        break;
                    }
                }
            }

            return lReturnDTO;
        }

        #region Rules

        private static bool IsValid(Validator pValidator, Bind pBind, List<Bind> pRelatedList)
        {
            bool lIsEmpty = IsEmpty(pBind);
            string lText = GetText(pBind.VlProperty);

            switch (pValidator.IdValidatorType)
            {
                case IdValidatorType.NONE:
                    return true;
                case IdValidatorType.VALIDATE_REQUIRED_PROPERTY:
                    return !lIsEmpty;
                case IdValidatorType.VALIDATE_BIND_DEPENDENT:
                    return !lIsEmpty || IsEmpty(GetRelated(pValidator, pBind, pRelatedList));
                case IdValidatorType.VALIDATE_BIND_EQUAL:
                    return lText == GetText(GetRelated(pValidator, pBind, pRelatedList).VlProperty);
                case IdValidatorType.VALIDATE_BIND_DIFFERENT_RELATED:
                    return lIsEmpty || lText != GetText(GetRelated(pValidator, pBind, pRelatedList).VlProperty);
                case IdValidatorType.VALIDATE_REQUIRED_FIELD_BY_BIND_VALUE:
                case IdValidatorType.VALIDATE_NOT_REQUIRED_FIELD_IF_NOT_BIND_VALUE:
                    return !lIsEmpty || !HasConditionalValue(pValidator, GetRelated(pValidator, pBind, pRelatedList));
                case IdValidatorType.VALIDATE_REQUIRED_FIELD_IF_NOT_BIND_VALUE:
                    return !lIsEmpty || HasConditionalValue(pValidator, GetRelated(pValidator, pBind, pRelatedList));
                case IdValidatorType.VALIDATE_REQUIRED_IF_BIND_RELATED_DIFFERENT:
                    {
                        Bind lRelated = GetRelated(pValidator, pBind, pRelatedList);
                        return !lIsEmpty || IsEmpty(lRelated) || HasConditionalValue(pValidator, lRelated);
                    }
                case IdValidatorType.VALIDATE_BIND_NULL_IF_NOT_BIND_VALUE:
                    return lIsEmpty || HasConditionalValue(pValidator, GetRelated(pValidator, pBind, pRelatedList));
                case IdValidatorType.VALIDATE_BIND_NULL_BY_BIND_VALUE:
                    return lIsEmpty || !HasConditionalValue(pValidator, GetRelated(pValidator, pBind, pRelatedList));
                case IdValidatorType.VALIDATE_IF_NULL_REQUIRE_AT_LEAST_ONE_BIND_RELATED:
                    return !lIsEmpty || GetQtFilled(pValidator, pBind, pRelatedList) > 0;
                case IdValidatorType.VALIDATE_IF_NOT_NULL_REQUIRE_AT_LEAST_ONE_BIND_RELATED:
                    return lIsEmpty || GetQtFilled(pValidator, pBind, pRelatedList) > 0;
                case IdValidatorType.VALIDATE_IF_NOT_NULL_REQUIRE_BIND_RELATED_BETWEEN_RANGE:
                    return lIsEmpty || GetQtFilled(pValidator, pBind, pRelatedList).IsBetweenInt(pValidator.VlMin, pValidator.VlMax);
            }

            // The remaining rules judge the value itself, so an empty value passes unless the
            // validator makes the field required.
            if (lIsEmpty)
            {
                return !pValidator.IsRequiredField;
            }

            return IsValidValue(pValidator, pBind, pRelatedList, lText);
        }

        private static bool IsValidValue(Validator pValidator, Bind pBind, List<Bind> pRelatedList, string pText)
        {
            switch (pValidator.IdValidatorType)
            {
                case IdValidatorType.VALIDATE_ONLY_LETTER:
                    return !Regex.IsMatch(pText, ValidatorConstant.ALPHA);
                case IdValidatorType.VALIDATE_ONLY_DIGIT:
                case IdValidatorType.VALIDATE_AGENCY:
                    return !Regex.IsMatch(pText, ValidatorConstant.NUMERIC);
                case IdValidatorType.VALIDATE_UPPER_CASE:
                    return !Regex.IsMatch(pText, ValidatorConstant.UPPER_CASE);
                case IdValidatorType.VALIDATE_LOWER_CASE:
                    return !Regex.IsMatch(pText, ValidatorConstant.LOWER_CASE);
                case IdValidatorType.VALIDATE_NAME:
                    return !Regex.IsMatch(RemoveAccents(pText), ValidatorConstant.ALPHA_SPACE);
                case IdValidatorType.VALIDATE_NAME_WITH_ESPECIAL_CHARS:
                    return !Regex.IsMatch(RemoveAccents(pText), ValidatorConstant.ALPHA_SPACE_CHARS);
                case IdValidatorType.VALIDATE_EMAIL:
                    return Regex.IsMatch(pText, ValidatorConstant.EMAIL);
                case IdValidatorType.VALIDATE_CBU:
                    return Regex.IsMatch(pText, ValidatorConstant.CBU);
                case IdValidatorType.VALIDATE_CEP:
                    return IsMatch(pText, RegexHelper.GetCodeZipExpression(), ValidatorConstant.CEP);
                case IdValidatorType.VALIDATE_DDD:
                    return IsMatch(pText, RegexHelper.GetDDDExpression(), ValidatorConstant.BR_DDD);
                case IdValidatorType.VALIDATE_PHONE_NUMBER:
                    return IsMatch(pText, RegexHelper.GetPhoneExpression(), ValidatorConstant.BR_PHONE);
                case IdValidatorType.VALIDATE_CELL_PHONE:
                    return IsMatch(pText, RegexHelper.GetMobileExpression(), ValidatorConstant.BR_CEL_PHONE)
                        || RegexHelper.GetIsExceptionTypeByNuPhone(pText, pRelatedList.FirstOrDefault());
                case IdValidatorType.VALIDATE_LAND_LINE_PHONE:
                    return IsMatch(pText, RegexHelper.GetLandLineExpression(), ValidatorConstant.BR_RES_PHONE)
                        && !RegexHelper.GetIsExceptionTypeByNuPhone(pText, pRelatedList.FirstOrDefault());
                case IdValidatorType.VALIDATE_TELEPHONE_TYPE_MOBILE:
                    return GetIdTelephoneLine(pText, pRelatedList) == 2
                        || RegexHelper.GetIsExceptionTypeByNuPhone(pText, pRelatedList.FirstOrDefault());
                case IdValidatorType.VALIDATE_TELEPHONE_TYPE_LAND_LINE:
                    return GetIdTelephoneLine(pText, pRelatedList) == 1
                        && !RegexHelper.GetIsExceptionTypeByNuPhone(pText, pRelatedList.FirstOrDefault());
                case IdValidatorType.VALIDATE_CPF:
                    return IsValidCPF(pText);
                case IdValidatorType.VALIDATE_CNPJ:
                    return IsValidCNPJ(pText);
                case IdValidatorType.VALIDATE_CREDIT_CARD:
                    return IsValidCreditCard(pText);
                case IdValidatorType.VALIDATE_RANGE:
                    return IsInRange(NumericUtil.GetValidDouble(pBind.VlProperty), pValidator);
                case IdValidatorType.VALIDATE_CURRENCY_RANGE:
                    return IsInRange(GetCurrency(pBind.VlProperty), pValidator);
                case IdValidatorType.VALIDATE_CURRENCY_RANGE_BY_BIND_VALUE:
                    return !HasConditionalValue(pValidator, GetRelated(pValidator, pBind, pRelatedList))
                        || IsInRange(GetCurrency(pBind.VlProperty), pValidator);
                case IdValidatorType.VALIDATE_CURRENCY_RANGE_IF_NOT_BIND_VALUE:
                    return HasConditionalValue(pValidator, GetRelated(pValidator, pBind, pRelatedList))
                        || IsInRange(GetCurrency(pBind.VlProperty), pValidator);
                case IdValidatorType.VALIDATE_VALID_DOUBLE:
                    return NumericUtil.GetValidDouble(pBind.VlProperty) != null;
                case IdValidatorType.VALIDATE_BIND_EQUAL_BY_BIND_VALUE:
                    return string.Equals(pText, pValidator.ValueBindConditional.ToStringOrEmpty().Trim(), StringComparison.OrdinalIgnoreCase);
                case IdValidatorType.VALIDATE_BIND_DIFFERENT_VALUE:
                    return !string.Equals(pText, pValidator.ValueBindConditional.ToStringOrEmpty().Trim(), StringComparison.OrdinalIgnoreCase);
                case IdValidatorType.VALIDATE_FIELD_LENGTH:
                    return pText.Length <= pValidator.VlMax;
                case IdValidatorType.VALIDATE_FIELD_RANGE_LENGTH:
                    return pText.Length.IsBetweenInt(pValidator.VlMin, pValidator.VlMax);
                case IdValidatorType.VALIDATE_FIELD_RANGE_LENGTH_RELATED:
                    return (pText.Length + GetRelatedList(pValidator, pBind, pRelatedList).Sum(bind => GetText(bind.VlProperty).Length))
                        .IsBetweenInt(pValidator.VlMin, pValidator.VlMax);
                case IdValidatorType.VALIDATE_VALID_DATE:
                    return GetDate(pBind.VlProperty).HasValue;
                case IdValidatorType.VALIDATE_AGE_RANGE:
                    {
                        DateTime? lDate = GetDate(pBind.VlProperty);
                        return lDate.HasValue && DateTimeUtil.GetAge(lDate).Value.IsBetweenInt(pValidator.VlMin, pValidator.VlMax);
                    }
                case IdValidatorType.VALIDATE_MONTH_GREATER_OR_EQUAL_THAN_SYSTEM_DATE:
                    {
                        DateTime? lDate = GetMonth(pText);
                        return lDate.HasValue && lDate.Value.Year * 12 + lDate.Value.Month >= DateTime.Today.Year * 12 + DateTime.Today.Month;
                    }
                case IdValidatorType.VALIDATE_DATE_GREATER_THAN_SYSTEM_DATE:
                    return CompareWithToday(pBind, lCompare => lCompare > 0);
                case IdValidatorType.VALIDATE_DATE_LOWER_THAN_SYSTEM_DATE:
                    return CompareWithToday(pBind, lCompare => lCompare < 0);
                case IdValidatorType.VALIDATE_DATE_GREATER_EQUAL_THAN_SYSTEM_DATE:
                    return CompareWithToday(pBind, lCompare => lCompare >= 0);
                case IdValidatorType.VALIDATE_DATE_LOWER_EQUAL_THAN_SYSTEM_DATE:
                    return CompareWithToday(pBind, lCompare => lCompare <= 0);
                case IdValidatorType.VALIDATE_DATE_GREATER_THAN:
                    return CompareWithRelated(pValidator, pBind, pRelatedList, false, lCompare => lCompare > 0);
                case IdValidatorType.VALIDATE_DATE_LOWER_THAN:
                    return CompareWithRelated(pValidator, pBind, pRelatedList, false, lCompare => lCompare < 0);
                case IdValidatorType.VALIDATE_DATE_GREATER_EQUAL_THAN:
                    return CompareWithRelated(pValidator, pBind, pRelatedList, false, lCompare => lCompare >= 0);
                case IdValidatorType.VALIDATE_DATE_LOWER_EQUAL_THAN:
                    return CompareWithRelated(pValidator, pBind, pRelatedList, false, lCompare => lCompare <= 0);
                case IdValidatorType.VALIDATE_DATE_GREATER_THAN_OR_NULL:
                    return CompareWithRelated(pValidator, pBind, pRelatedList, true, lCompare => lCompare > 0);
                case IdValidatorType.VALIDATE_DATE_LOWER_THAN_OR_NULL:
                    return CompareWithRelated(pValidator, pBind, pRelatedList, true, lCompare => lCompare < 0);
                case IdValidatorType.VALIDATE_DATE_GREATER_EQUAL_THAN_OR_NULL:
                    return CompareWithRelated(pValidator, pBind, pRelatedList, true, lCompare => lCompare >= 0);
                case IdValidatorType.VALIDATE_DATE_LOWER_EQUAL_THAN_OR_NULL:
                    return CompareWithRelated(pValidator, pBind, pRelatedList, true, lCompare => lCompare <= 0);
            }

            return true;
        }

        /// <summary>
        /// The culture's pattern, or the default one when the culture has none.
        /// </summary>
        private static bool IsMatch(string pText, string pCultureExpression, string pDefaultExpression)
        {
            return Regex.IsMatch(pText, string.IsNullOrEmpty(pCultureExpression) ? pDefaultExpression : pCultureExpression);
        }

        private static int GetIdTelephoneLine(string pNuPhone, List<Bind> pRelatedList)
        {
            Bind lBindNuDDD = pRelatedList.FirstOrDefault();
            string lNuDDD = lBindNuDDD == null ? "" : GetText(lBindNuDDD.VlProperty);
            return RegexHelper.GetIdTelephoneLine(lNuDDD, pNuPhone, Thread.CurrentThread.CurrentUICulture.Name);
        }

        private static bool IsInRange(double? pValue, Validator pValidator)
        {
            return pValue.HasValue && pValidator.VlMin <= pValue.Value && pValue.Value <= pValidator.VlMax;
        }

        private static bool CompareWithToday(Bind pBind, Func<int, bool> pIsValid)
        {
            DateTime? lDate = GetDate(pBind.VlProperty);
            return lDate.HasValue && pIsValid(lDate.Value.Date.CompareTo(DateTime.Today));
        }

        /// <summary>
        /// Compares the date with the related bind's date. A related bind with no date fails the
        /// rule, unless the rule is one of the "or null" ones.
        /// </summary>
        private static bool CompareWithRelated(Validator pValidator, Bind pBind, List<Bind> pRelatedList, bool pAllowRelatedNull, Func<int, bool> pIsValid)
        {
            DateTime? lDate = GetDate(pBind.VlProperty);
            DateTime? lDateRelated = GetDate(GetRelated(pValidator, pBind, pRelatedList).VlProperty);
            if (!lDate.HasValue)
            {
                return false;
            }
            if (!lDateRelated.HasValue)
            {
                return pAllowRelatedNull;
            }
            return pIsValid(lDate.Value.CompareTo(lDateRelated.Value));
        }

        private static int GetQtFilled(Validator pValidator, Bind pBind, List<Bind> pRelatedList)
        {
            return GetRelatedList(pValidator, pBind, pRelatedList).Count(bind => !IsEmpty(bind));
        }

        /// <summary>
        /// True when the related bind holds the validator's conditional value (one of them, when
        /// ValueBindConditional lists several separated by ';').
        /// </summary>
        private static bool HasConditionalValue(Validator pValidator, Bind pRelated)
        {
            string lText = GetText(pRelated.VlProperty);
            return pValidator.ValueBindConditional.ToStringOrEmpty().Split(';')
                .Any(lValue => string.Equals(lValue.Trim(), lText, StringComparison.OrdinalIgnoreCase));
        }

        private static bool IsValidCPF(string pText)
        {
            int[] lDigits = GetDigits(pText);
            if (lDigits.Length != 11 || lDigits.All(lDigit => lDigit == lDigits[0]))
            {
                return false;
            }
            return GetMod11Digit(lDigits, 9, new[] { 10, 9, 8, 7, 6, 5, 4, 3, 2 }) == lDigits[9]
                && GetMod11Digit(lDigits, 10, new[] { 11, 10, 9, 8, 7, 6, 5, 4, 3, 2 }) == lDigits[10];
        }

        private static bool IsValidCNPJ(string pText)
        {
            int[] lDigits = GetDigits(pText);
            if (lDigits.Length != 14 || lDigits.All(lDigit => lDigit == lDigits[0]))
            {
                return false;
            }
            return GetMod11Digit(lDigits, 12, new[] { 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 }) == lDigits[12]
                && GetMod11Digit(lDigits, 13, new[] { 6, 5, 4, 3, 2, 9, 8, 7, 6, 5, 4, 3, 2 }) == lDigits[13];
        }

        private static int GetMod11Digit(int[] pDigits, int pQtDigits, int[] pWeights)
        {
            int lSum = 0;
            for (int i = 0; i < pQtDigits; i++)
            {
                lSum += pDigits[i] * pWeights[i];
            }
            int lRest = lSum % 11;
            return lRest < 2 ? 0 : 11 - lRest;
        }

        /// <summary>
        /// Luhn check over the card number's digits (13 to 19 of them).
        /// </summary>
        private static bool IsValidCreditCard(string pText)
        {
            if (Regex.IsMatch(pText, @"[^0-9 \-]"))
            {
                return false;
            }
            int[] lDigits = GetDigits(pText);
            if (lDigits.Length < 13 || lDigits.Length > 19)
            {
                return false;
            }
            int lSum = 0;
            for (int i = 0; i < lDigits.Length; i++)
            {
                int lDigit = lDigits[lDigits.Length - 1 - i];
                if (i % 2 == 1)
                {
                    lDigit = lDigit * 2 > 9 ? lDigit * 2 - 9 : lDigit * 2;
                }
                lSum += lDigit;
            }
            return lSum % 10 == 0;
        }

        private static int[] GetDigits(string pText)
        {
            return pText.Where(char.IsDigit).Select(TypeUtil.ConvertCharToDigit).ToArray();
        }

        #endregion

        #region Values

        /// <summary>
        /// Empty: null, DBNull, blank text, DateTime.MinValue, and for foreign keys or nested
        /// objects a key of 0 or less (-1 is what a combo holds with nothing selected).
        /// </summary>
        private static bool IsEmpty(Bind pBind)
        {
            object lValue = pBind.VlProperty;
            if (GetText(lValue) == "")
            {
                return true;
            }
            if (lValue is DateTime && (DateTime)lValue == DateTime.MinValue)
            {
                return true;
            }
            if (pBind.IsForeignKey || pBind.BindType == BindType.NestedObjectOneLevel)
            {
                int? lKey = NumericUtil.GetValidInteger(lValue);
                return lKey.HasValue && lKey.Value <= 0;
            }
            return false;
        }

        /// <summary>
        /// The value as trimmed text; a value read from a bind list XML (XmlNode[]) gives its
        /// inner text.
        /// </summary>
        private static string GetText(object pValue)
        {
            XmlNode[] lNodes = pValue as XmlNode[];
            if (lNodes != null)
            {
                return string.Concat(lNodes.Select(lNode => lNode.InnerText)).Trim();
            }
            return pValue.ToStringOrEmpty().Trim();
        }

        private static DateTime? GetDate(object pValue)
        {
            if (pValue is DateTime)
            {
                return (DateTime)pValue;
            }
            return (DateTime?)DateTimeUtil.GetValidDateTime(GetText(pValue));
        }

        /// <summary>
        /// A month as "MM/yyyy", "MM/yy", "MMyyyy" or "MMyy", or any full date.
        /// </summary>
        private static DateTime? GetMonth(string pText)
        {
            DateTime lDate;
            if (DateTime.TryParseExact(pText, new[] { "MM/yyyy", "MM/yy", "MMyyyy", "MMyy", "M/yyyy" },
                CultureInfo.InvariantCulture, DateTimeStyles.None, out lDate))
            {
                return lDate;
            }
            return (DateTime?)DateTimeUtil.GetValidDateTime(pText);
        }

        /// <summary>
        /// A number, or a currency text of the current culture ("R$ 1.234,56").
        /// </summary>
        private static double? GetCurrency(object pValue)
        {
            double? lValue = NumericUtil.GetValidDouble(pValue);
            if (lValue.HasValue)
            {
                return lValue;
            }
            double lCurrency;
            if (double.TryParse(GetText(pValue), NumberStyles.Currency, CultureInfo.CurrentCulture, out lCurrency))
            {
                return lCurrency;
            }
            return null;
        }

        private static string RemoveAccents(string pText)
        {
            StringBuilder lText = new StringBuilder();
            foreach (char lChar in pText.Normalize(NormalizationForm.FormD))
            {
                if (CharUnicodeInfo.GetUnicodeCategory(lChar) != UnicodeCategory.NonSpacingMark)
                {
                    lText.Append(lChar);
                }
            }
            return lText.ToString().Normalize(NormalizationForm.FormC);
        }

        #endregion

        #region Related binds

        private static List<Bind> GetRelatedBindList(Validator pValidator, Bind pBind, BindList pBindList)
        {
            List<Bind> lRelatedList = new List<Bind>();
            foreach (string lKey in pValidator.IdBindRelated.ToStringOrEmpty().Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string lTrimmedKey = lKey.Trim();
                int? lIdBind = NumericUtil.GetValidInteger(lTrimmedKey);
                Bind lRelated = lIdBind.HasValue
                    ? pBindList.FirstOrDefault(bind => bind.IdBind == lIdBind.Value)
                    : pBindList.FirstOrDefault(bind => bind.NmColumn == lTrimmedKey || bind.NmControl == lTrimmedKey);

                if (lRelated == null)
                {
                    throw new Exception("ValidatorManager: related bind " + lTrimmedKey + " not found. Bind: " + pBind.NmColumn + " - " + pBind.NmControl);
                }
                lRelatedList.Add(lRelated);
            }
            return lRelatedList;
        }

        private static List<Bind> GetRelatedList(Validator pValidator, Bind pBind, List<Bind> pRelatedList)
        {
            if (pRelatedList.Count == 0)
            {
                throw new Exception("ValidatorManager: " + pValidator.IdValidatorType + " needs IdBindRelated. Bind: " + pBind.NmColumn + " - " + pBind.NmControl);
            }
            return pRelatedList;
        }

        private static Bind GetRelated(Validator pValidator, Bind pBind, List<Bind> pRelatedList)
        {
            return GetRelatedList(pValidator, pBind, pRelatedList)[0];
        }

        #endregion

        #region Message

        /// <summary>
        /// A copy of the validator's message (or the default one when it has no text) with its
        /// placeholders filled, pointing at the validator.
        /// </summary>
        private static Message GetMessage(Validator pValidator, Bind pBind, List<Bind> pRelatedList)
        {
            Message lMessage;
            if (pValidator.Message != null && !string.IsNullOrEmpty(pValidator.Message.DeMessageToDisplay))
            {
                lMessage = (Message)pValidator.Message.Clone();
            }
            else
            {
                lMessage = new Message(InternationalizationManager.GetString("msgInvalidValue"));
            }
            lMessage.Validator = pValidator;

            lMessage.SetDeMessageToDisplay(MessageCultureConstant.DeComplement, pBind.DeCaption.ToStringOrEmpty());
            lMessage.SetDeMessageToDisplay(MessageCultureConstant.VlProperty, GetText(pBind.VlProperty));
            lMessage.SetDeMessageToDisplay(MessageCultureConstant.VlText, GetText(pBind.VlText));
            lMessage.SetDeMessageToDisplay(MessageCultureConstant.VlMin, pValidator.VlMin.ToString());
            lMessage.SetDeMessageToDisplay(MessageCultureConstant.VlMax, pValidator.VlMax.ToString());
            lMessage.SetDeMessageToDisplay(MessageCultureConstant.VlBindConditional, pValidator.ValueBindConditional.ToStringOrEmpty());
            lMessage.SetDeMessageToDisplay(MessageCultureConstant.DeComplementRelated,
                string.Join(", ", pRelatedList.Select(bind => bind.DeCaption.ToStringOrEmpty()).ToArray()));

            return lMessage;
        }

        #endregion
    }
}
