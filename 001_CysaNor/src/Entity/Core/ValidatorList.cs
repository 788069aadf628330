/*
 * A list of Validator objects with lookups by validator type and a check that no two validators
 * share a type. Every lookup reads validator.ValidatorType.IdValidatorType, so an element with a
 * null ValidatorType makes the call throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CysaNor.Entity.Core {

    [Serializable]
    public class ValidatorList : List<Validator> {

        public ValidatorList() {}

        /// <summary>
        /// True once any validator has type id 1 or IsRequiredField set. Take(1) stops the scan at
        /// the first match, and an empty list gives false.
        /// </summary>
        public bool HasRequiredValidator { 
            get { 
                IEnumerable<Validator> validatorList = (from validator 
                                                        in this
                                                        where validator.ValidatorType.IdValidatorType == 1 ||
                                                              validator.IsRequiredField
                                                        select validator).Take(1);
                return validatorList.Count() > 0;
            } 
        }

        /// <summary>
        /// Returns the first validator in list order with the given type id. When none matches, it
        /// throws if pMustThrowException is true and otherwise returns null, which the caller must
        /// check for.
        /// </summary>
        public Validator GetValidatorByIdValidatorType(int pIdValidatorType, bool pMustThrowException) {
            IEnumerable<Validator> validatorList = (from validator
                                                    in this
                                                    where validator.ValidatorType.IdValidatorType == pIdValidatorType
                                                    select validator).Take(1);
            if (validatorList.Count() > 0) {
                return validatorList.ElementAt(0);
            }
            if (pMustThrowException)
                throw new Exception("GetValidatorByIdValidatorType validator not found. pIdValidatorType = " + pIdValidatorType);
            return null;
        }

        /// <summary>
        /// Método que dispara erro na validação, caso existam validadores duplicados por IdValidatorType
        /// </summary>
        public void CheckDuplicatesByIdValidatorType() {
            // Hashtable.Add throws on a repeated key. The second validator of a type therefore
            // triggers an exception naming its bind column and type name, while a list without
            // duplicates returns with nothing changed.
            Hashtable idValidatorTypeHashtable = new Hashtable();
            foreach (Validator validator in this) {
                try {
                    idValidatorTypeHashtable.Add(validator.ValidatorType.IdValidatorType, null);
                } catch (Exception ex) {
                    throw new Exception("CheckDuplicatesByIdValidatorType > Erro at bind " + validator.Bind.NmColumn + " - " + validator.ValidatorType.NmValidatorType +
                                        ". Detail: " + ex.ToString());
                }
            }
        }


    }

}
