/*
 * Reflection and serialization helpers: one makes a deep copy through a binary-formatter round
 * trip in memory, and one reads a public instance property by name.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;

namespace CysaNor.Util
{
    public class ObjectUtil
    {

        public static object DeepClone(object pRealObject)
        {
            object objRetVal = null;

            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter bFormatter = new BinaryFormatter();
                //Throws runtime exception if sourceObject is not serializable
                bFormatter.Serialize(ms, pRealObject);
                // Rewinds the stream so deserializing starts at the bytes just written.
                ms.Position = 0;
                objRetVal = bFormatter.Deserialize(ms);
            }

            return objRetVal;
        }

        public static object GetPropertyValueFromObject(object pObject, string pNmProperty)
        {
            // If no public instance property has that name, GetProperty returns null and the next
            // line throws NullReferenceException.
            PropertyInfo propertyInfo = pObject.GetType().GetProperty(pNmProperty, BindingFlags.Instance | BindingFlags.Public);
            return propertyInfo.GetValue(pObject, null);
        }

    }
}
