namespace CysaNor.Internationalization
{
    /// <summary>
    /// Telephone line types, numbered as ValidatorConstant numbers them.
    /// </summary>
    public enum TelephoneTypeEnum
    {
        Fixed = 1,
        Business = 2,
        Mobile = 3
    }
}
