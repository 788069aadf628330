/*
 * Base class for presenter validators. Its constructor creates a ValidatorManager and a
 * DataBindObjectWin binder. Each validation call first passes the bind list and the object to
 * DataBindBindListByObject, then runs the manager over that list, so binding always comes before
 * validation. Results either come back as a fresh ReturnDTO or are merged as failed messages into
 * a DTO the caller supplies.
 */
using CysaNor.DataBind;
using CysaNor.Entity.Core;
using CysaNor.Model;
using CysaNor.Util;
using CysaNor.Validate;
using CysaNor.IView;

namespace CysaNor.PresenterValidator
{
    public class PresenterValidatorBase
    {
        #region Objetos de configuração
        protected DataBindObjectBase dataBindObject;
        #endregion

        #region Objetos de validação
        protected IModelProxy defaultModelProxy;
        protected IViewTemplate view;
        protected ReturnDTO returnTransactionByValidatorCustomDTO;
        protected BindList bindList;
        protected BindList bindListFull;
        #endregion

        #region Propriedades
        protected ReturnDTO returnSharedDTO;
        public ReturnDTO ReturnSharedDTO
        {
            get { return returnSharedDTO; }
            set { returnSharedDTO = value; }
        }

        protected ValidatorManager validatorManager;
        #endregion

        #region Construtores
        public PresenterValidatorBase()
        {
            #region Criando ValidatorManager
            validatorManager = new ValidatorManager();
            #endregion

            #region Criando DataBind
            dataBindObject = new DataBindObjectWin();
            #endregion
        }
        #endregion

        #region Métodos da Interface Presenter
        #region Validação via CustomValidators
        protected void ValidateByBindList(BindList pBindListObject, IObjectValidate pObjectValidate, ReturnDTO pReturnValidateTransactionDTO)
        {
            // Passes the same list as both the list to validate and the full list for the
            // four-argument overload.
            ValidateByBindList(pBindListObject, pBindListObject, pObjectValidate, pReturnValidateTransactionDTO);
        }

        protected ReturnDTO GetReturnDTOFromValidateByBindList(BindList pBindListObject, IObjectValidate pObjectValidate)
        {
            // Runs the single-list ExecuteValidation and returns its DTO as is, rather than
            // merging its messages into another DTO.
            this.dataBindObject.DataBindBindListByObject(pBindListObject, pObjectValidate);
            return validatorManager.ExecuteValidation(pBindListObject);
        }

        protected void ValidateByBindList(BindList pBindListObject, BindList pBindListFull, IObjectValidate pObjectValidate, ReturnDTO pReturnValidateTransactionDTO)
        {
            // A null bind list means there is nothing to validate: no binding happens and the
            // caller's DTO is left unchanged.
            if (pBindListObject != null)
            {
                dataBindObject.DataBindBindListByObject(pBindListObject, pObjectValidate);
                // Each message in the validator's result is appended as a failed result, so
                // failures already in the caller's DTO are kept.
                foreach (Message newMessage in validatorManager.ExecuteValidation(pBindListObject, pBindListFull).MessageList)
                {
                    pReturnValidateTransactionDTO.AddFailedResult(newMessage);
                }
            }
        }
        #endregion
        #endregion
   
    }
}
