/*
 * Card flags with fixed values 1 to 6 and 8; 7 has no member.
 */
namespace CysaNor.Entity.Core {
    public enum CreditCardFlagType {
        AURA = 1,
        HIPERCARD = 2,
        AMEX = 3,
        MASTERCARD = 4,
        DINERS = 5,
        VISA = 6,
        NARANJA = 8
    }
}
