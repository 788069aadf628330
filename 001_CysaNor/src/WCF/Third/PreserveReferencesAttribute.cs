using System;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace CysaNor.WCF.Third
{
    /// <summary>
    /// Attribute that turns on reference preservation for one operation on both client and service,
    /// by handing each side to PreserveReferencesOperationBehavior.
    /// </summary>
    public class PreserveReferencesAttribute : Attribute, IOperationBehavior
    {
        #region IOperationBehavior Members

        /// <summary>
        /// No binding parameters or validation are needed, so these stay empty.
        /// </summary>
        public void AddBindingParameters(OperationDescription description, BindingParameterCollection parameters)
        {
        }

        public void ApplyClientBehavior(OperationDescription description, ClientOperation proxy)
        {
            IOperationBehavior formatter = new PreserveReferencesOperationBehavior(description);
            formatter.ApplyClientBehavior(description, proxy);
        }

        public void ApplyDispatchBehavior(OperationDescription description, DispatchOperation dispatch)
        {
            IOperationBehavior formatter = new PreserveReferencesOperationBehavior(description);
            formatter.ApplyDispatchBehavior(description, dispatch);
        }

        public void Validate(OperationDescription description)
        {
        }

        #endregion
    }
}
