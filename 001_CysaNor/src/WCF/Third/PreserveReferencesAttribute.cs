/*
 * Marks a WCF operation so that both client proxies and service dispatchers use
 * PreserveReferencesOperationBehavior to serialize its messages. Each apply method builds a new
 * behavior for the operation and lets it apply itself. It then points the resulting formatter at
 * that behavior through reflection.
 */
using System;
using System.Reflection;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;

namespace CysaNor.WCF.Third
{
    public class PreserveReferencesAttribute : Attribute, IOperationBehavior
    {
        #region IOperationBehavior Members

        /// <summary>
        /// The attribute adds no binding parameters, and Validate likewise checks nothing.
        /// </summary>
        public void AddBindingParameters(OperationDescription description, BindingParameterCollection parameters)
        {
        }

        public void ApplyClientBehavior(OperationDescription description, ClientOperation proxy)
        {
            // The formatter handed on next is whatever proxy.Formatter holds once this behavior
            // has applied itself.
            IOperationBehavior formatter = new PreserveReferencesOperationBehavior(description);
            formatter.ApplyClientBehavior(description, proxy);
            UseSerializerBehavior(proxy.Formatter, formatter);
        }

        public void ApplyDispatchBehavior(OperationDescription description, DispatchOperation dispatch)
        {
            IOperationBehavior formatter = new PreserveReferencesOperationBehavior(description);
            formatter.ApplyDispatchBehavior(description, dispatch);
            UseSerializerBehavior(dispatch.Formatter, formatter);
        }

        /// <summary>
        /// Mono's message formatter takes its serializers from the operation's first
        /// DataContractSerializerOperationBehavior, not from the behavior that made it: it is
        /// pointed at this one. The .NET formatter already holds the behavior that made it.
        /// </summary>
        private static void UseSerializerBehavior(object pFormatter, IOperationBehavior pBehavior)
        {
            // Scans the formatter's non-public instance fields and replaces each one whose
            // declared type is exactly DataContractSerializerOperationBehavior. Fields typed as a
            // subclass don't match, and a formatter with no such field is left unchanged.
            foreach (FieldInfo field in pFormatter.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (field.FieldType == typeof(DataContractSerializerOperationBehavior))
                {
                    field.SetValue(pFormatter, pBehavior);
                }
            }
        }

        public void Validate(OperationDescription description)
        {
        }

        #endregion
    }
}
