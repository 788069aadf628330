/*
 * Validation rule identifiers. Members without an explicit number take the previous value plus
 * one, so NONE is 0 and VALIDATE_NAME_WITH_ESPECIAL_CHARS is 46. The explicit members then fill 47
 * to 57, which keeps every value from 0 to 57 unique.
 */
namespace CysaNor.Entity.Core {
    public enum IdValidatorType {
        NONE,
        VALIDATE_REQUIRED_PROPERTY,
        VALIDATE_ONLY_LETTER,
        VALIDATE_ONLY_DIGIT,
        VALIDATE_UPPER_CASE,
        VALIDATE_LOWER_CASE,
        VALIDATE_CEP,
        VALIDATE_PHONE_NUMBER,
        VALIDATE_RANGE,
        VALIDATE_BIND_DEPENDENT,
        VALIDATE_BIND_EQUAL,
        VALIDATE_CPF,
        VALIDATE_BIND_DIFFERENT_RELATED,
        VALIDATE_AGE_RANGE,
        VALIDATE_DATE_GREATER_THAN,
        VALIDATE_DATE_LOWER_THAN,
        VALIDATE_VALID_DATE,
        VALIDATE_DATE_GREATER_THAN_SYSTEM_DATE,
        VALIDATE_DATE_LOWER_THAN_SYSTEM_DATE,
        VALIDATE_DATE_GREATER_EQUAL_THAN_SYSTEM_DATE,
        VALIDATE_DATE_LOWER_EQUAL_THAN_SYSTEM_DATE,
        VALIDATE_DATE_GREATER_EQUAL_THAN,
        VALIDATE_DATE_LOWER_EQUAL_THAN,
        VALIDATE_REQUIRED_FIELD_BY_BIND_VALUE,
        VALIDATE_CELL_PHONE,
        VALIDATE_LAND_LINE_PHONE,
        VALIDATE_BIND_EQUAL_BY_BIND_VALUE,
        VALIDATE_NOT_REQUIRED_FIELD_IF_NOT_BIND_VALUE,
        VALIDATE_NAME,
        VALIDATE_BIND_NULL_IF_NOT_BIND_VALUE,
        VALIDATE_REQUIRED_FIELD_IF_NOT_BIND_VALUE,
        VALIDATE_BIND_NULL_BY_BIND_VALUE,
        VALIDATE_DDD,
        VALIDATE_EMAIL,
        VALIDATE_CNPJ,
        VALIDATE_CURRENCY_RANGE,
        VALIDATE_DATE_GREATER_THAN_OR_NULL,
        VALIDATE_BIND_DIFFERENT_VALUE,
        VALIDATE_DATE_LOWER_THAN_OR_NULL,
        VALIDATE_CURRENCY_RANGE_BY_BIND_VALUE,
        VALIDATE_CURRENCY_RANGE_IF_NOT_BIND_VALUE,
        VALIDATE_REQUIRED_IF_BIND_RELATED_DIFFERENT,
        VALIDATE_IF_NULL_REQUIRE_AT_LEAST_ONE_BIND_RELATED,
        VALIDATE_DATE_GREATER_EQUAL_THAN_OR_NULL,
        VALIDATE_DATE_LOWER_EQUAL_THAN_OR_NULL,
        VALIDATE_VALID_DOUBLE,
        /// <summary>
        /// Implicitly 46. Inserting any new implicit member above this line would push it to 47 and
        /// give it the same number as VALIDATE_FIELD_LENGTH.
        /// </summary>
        VALIDATE_NAME_WITH_ESPECIAL_CHARS,
        /// <summary>
        /// Explicit values appear out of order here (50, 48, 49, 47), so lookups by number do not
        /// follow the source order.
        /// </summary>
        VALIDATE_CREDIT_CARD = 50,
        VALIDATE_CBU = 48,
        VALIDATE_AGENCY = 49,
        VALIDATE_FIELD_LENGTH = 47,
        VALIDATE_MONTH_GREATER_OR_EQUAL_THAN_SYSTEM_DATE = 51,
        VALIDATE_FIELD_RANGE_LENGTH = 52,
        VALIDATE_TELEPHONE_TYPE_MOBILE = 53,
        VALIDATE_TELEPHONE_TYPE_LAND_LINE = 54,
        VALIDATE_FIELD_RANGE_LENGTH_RELATED = 55,
        VALIDATE_IF_NOT_NULL_REQUIRE_AT_LEAST_ONE_BIND_RELATED = 56,
        VALIDATE_IF_NOT_NULL_REQUIRE_BIND_RELATED_BETWEEN_RANGE = 57,
        // Não mexer na mesma ordem.
    }
}
