/*
 * Base for presenters that move data between a view's controls, objects and bind lists, and that
 * validate bind lists. Each constructor first decides between Web and Desktop from whether an HTTP
 * request is current, then picks a matching binder; every data-binding helper below forwards to
 * that binder. The bind-list lookups read requestTransferDTO, which this class never assigns, so a
 * derived presenter must set it first.
 */
using System;

namespace CysaNor.Presenter
{
    using CysaNor.DataBind;
    using CysaNor.DTO;
    using CysaNor.Entity.Core;
    using CysaNor.IView;
    using CysaNor.Model;
    using CysaNor.PresenterValidator;
    using CysaNor.Util;
    using CysaNor.Validate;
    using System.Web;

    public abstract class PresenterBase
    {
        #region Properties
        private DataBindObjectBase dataBindObject;
        protected ValidatorManager validatorManager;
        protected IModelProxy defaultModelProxy;
        protected IViewTemplate view;
        protected ViewType viewType;
        protected ReturnDTO returnSharedDTO;
        protected PresenterValidatorBase presenterValidator;
        protected EnvironmentDTO environmentDTO;
        protected RequestTransferDTO requestTransferDTO;
        #endregion
        #region Properties.ReturnSharedDTO
        public ReturnDTO ReturnSharedDTO
        {
            get { return returnSharedDTO; }
            set { returnSharedDTO = value; }
        }
        #endregion
        #region Properties.PresenterState
        public PresenterState PresenterState { get; set; }
        public PresenterState PresenterStateForIssue { get; set; }
        #endregion
        #region Method.SetViewTypeByHttpContext
        /// <summary>
        /// HttpContext.Current is null outside an ASP.NET request, so a desktop process, or web
        /// code running off a request thread, gets Desktop.
        /// </summary>
        private void SetViewTypeByHttpContext()
        {
            object objHttpContext = System.Web.HttpContext.Current;
            if (objHttpContext == null)
            {
                viewType = ViewType.Desktop;
            }
            else
            {
                viewType = ViewType.Web;
            }
        }
        #endregion
        #region ==Constructor==
        /// <summary>
        /// Without a view only the Web case gets a binder; on Desktop dataBindObject stays null, so
        /// presenters built this way cannot use the binding, container and validation helpers.
        /// </summary>
        public PresenterBase()
        {
            SetViewTypeByHttpContext();
            if (viewType == ViewType.Web)
            {
                dataBindObject = new DataBindObjectWeb();
            }
            validatorManager = new ValidatorManager();
        }

        /// <summary>
        /// With a view both cases get a binder tied to it, built from the stored view field, so
        /// assigning view first is what hands it the right instance.
        /// </summary>
        public PresenterBase(IViewTemplate pView)
        {
            SetViewTypeByHttpContext();
            view = pView;
            if (viewType == ViewType.Desktop)
            {
                dataBindObject = new DataBindObjectWin(view);
            }
            else if (viewType == ViewType.Web)
            {
                dataBindObject = new DataBindObjectWeb(view);
            }
            validatorManager = new ValidatorManager();
        }
        #endregion
        #region ==DataBind==
        #region Method.ExecuteDataBindObjectByControls
        /// <summary>
        /// This helper and the next three only forward to the binder chosen in the constructor.
        /// </summary>
        protected void ExecuteDataBindObjectByControls(BindList pBindList, object pObject)
        {
            dataBindObject.DataBindObjectByControls(pBindList, pObject);
        }
        #endregion
        #region Method.ExecuteDataBindControlsByObject
        protected void ExecuteDataBindControlsByObject(BindList pBindList, object pObject)
        {
            dataBindObject.DataBindControlsByObject(pBindList, pObject);
        }
        #endregion
        #region Method.ExecuteDataBindBindListByControls
        protected void ExecuteDataBindBindListByControls(BindList pBindList)
        {
            dataBindObject.DataBindBindListByControls(pBindList);
        }
        #endregion
        #region Method.ClearControlsByNmProperties
        protected void ClearControlsByBindList(BindList pBindList)
        {
            dataBindObject.ClearControlsByBindList(pBindList);
        }
        #endregion
        #region Method.InitializeViewControls
        protected virtual void InitializeViewControls() { }
        #endregion
        #endregion
        #region ==DataBind.ModelProxy==
        /// <summary>
        /// An auto-property with its own storage, separate from the protected defaultModelProxy
        /// field.
        /// </summary>
        public IModelProxy ModelProxy { get; set; }
        #endregion
        #region == DataBind.Container ==
        protected void SetContainer(object pContainer)
        {
            dataBindObject.SetContainer(pContainer);
        }
        #endregion
 
        #region == RequestTransferDTO ==
        protected BindList bindListFromRequestTransferDTO
        {
            get
            {
                return requestTransferDTO.BindList;
            }
        }
        #endregion
        #region == DTOByRequestTransferDTO ==
        protected object GetValueFromBindList(string pKey)
        {
            // Returns the raw value of the bind found by column name, with no conversion.
            return bindListFromRequestTransferDTO.GetBindByNmColumn(pKey).VlProperty;
        }

        protected object GetValueFromBindList(string pKey, int pIndex)
        {
            // Treats the value as semicolon-separated text: for "10;20;30" and index 1 it returns
            // "20". An index past the last part throws IndexOutOfRangeException.
            return bindListFromRequestTransferDTO.GetBindByNmColumn(pKey).VlProperty.ToString().Split(';')[pIndex];
        }
        protected virtual void SetDTOByRequestTransferDTO()
        {
        }
        #endregion
        
        #region == Validate.ObjectTransfer ==
        protected void ValidateByBindList(
            BindList pBindListObject,
            BindList pBindListFull,
            IObjectValidate pObjectValidate,
            ReturnDTO pReturnValidateTransactionDTO)
        {
            // A null object bind list means there is nothing to validate, and the result is left
            // untouched.
            if (pBindListObject != null)
            {
                // The object's values are copied into its bind list first so the validator sees
                // current data; each message it reports is then added to the caller's ReturnDTO as
                // a failed result.
                dataBindObject.DataBindBindListByObject(pBindListObject, pObjectValidate);
                foreach (Message message in this.validatorManager.ExecuteValidation(pBindListObject, pBindListFull).MessageList)
                {
                    pReturnValidateTransactionDTO.AddFailedResult(message);
                }
            }
        }
        #endregion
        #region == Widget.Presenter ==
        public virtual void BindUserControlsDynamic() { }
        #endregion
        
    }
}
