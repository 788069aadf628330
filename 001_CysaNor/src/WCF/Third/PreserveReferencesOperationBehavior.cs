/*
 * Gives a WCF operation a DataContractSerializer that preserves object references, so an object
 * reached twice or through a cycle is written once and then referred to. Every serializer it
 * creates has no item limit (int.MaxValue), keeps extension data and uses no surrogate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using System.Xml;

namespace CysaNor.WCF.Third {
    public class PreserveReferencesOperationBehavior : DataContractSerializerOperationBehavior {
        public PreserveReferencesOperationBehavior( OperationDescription operationDescription )
            : base( operationDescription ) {
        }

        /// <summary>
        /// The string overload goes through the helper, while the XmlDictionaryString overload
        /// builds the same serializer inline, so the two constructor calls must be kept identical.
        /// </summary>
        public override XmlObjectSerializer CreateSerializer( Type type, string name, string ns, IList<Type> knownTypes ) {
            return CreateDataContractSerializer( type, name, ns, knownTypes );
        }

        private static XmlObjectSerializer CreateDataContractSerializer( Type type, string name, string ns, IList<Type> knownTypes ) {
            return new DataContractSerializer( type, name, ns, knownTypes, int.MaxValue, false, true, null );
        }

        public override XmlObjectSerializer CreateSerializer( Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes ) {
            return new DataContractSerializer( type, name, ns, knownTypes, int.MaxValue, false, true, null );
        }
    }
}
