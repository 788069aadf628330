using CysaNor.Entity.Core;
using CysaNor.Util;

namespace CysaNor.Validate
{
    public class ValidatorManager
    {
        public ReturnDTO ExecuteValidation(BindList pBindList)
        {
            return ExecuteValidation(pBindList, pBindList);
        }

        public ReturnDTO ExecuteValidation(BindList pBindListToValidate, BindList pBindList)
        {
            return new ReturnDTO();
        }
    }
}
