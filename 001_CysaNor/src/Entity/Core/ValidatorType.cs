/*
 * An entity holding a validator type's numeric id and name; the int constructor sets only the id.
 */
using System;

namespace CysaNor.Entity.Core {
    
    [Serializable]
    public class ValidatorType : EntityBase {

        public ValidatorType() { }

        public ValidatorType(int pIdValidatorType) { 
            IdValidatorType = pIdValidatorType;
        }

        public virtual int IdValidatorType { get; set; }
        public virtual string NmValidatorType { get; set; }


    }

}
