/*
 * Static helpers over HttpContext.Current.Session, so they need a request with session state. They
 * offer get-or-create, a strict get that throws through ExceptionUtil when the value is missing,
 * plain add, and variants that key on a base name joined to a GUID string.
 */
using System;
using System.Web;
using CysaNor.Util;

namespace CysaNor.Web
{
    public class SessionController
    {
        /// <summary>
        /// When the key is missing, creates an instance through pType's parameterless constructor
        /// and stores it, so later calls with the same key return that same instance. An existing
        /// value is returned without checking it against pType.
        /// </summary>
        public static object GetObjectFromSession(string pObjectKey, Type pType)
        {
            object lRetObject = null;
            if (HttpContext.Current.Session[pObjectKey] == null)
            {
                lRetObject = Activator.CreateInstance(pType);
               HttpContext.Current.Session[pObjectKey] = lRetObject;
            }
            else
                lRetObject = HttpContext.Current.Session[pObjectKey];

            return lRetObject;
        }

        public static object GetObjectFromSession(string pObjectKey)
        {
            object lRetObject = HttpContext.Current.Session[pObjectKey];
            ExceptionUtil.ThrowExceptionIfNull(lRetObject, "Error: GetObjectFromSession nulo. " + pObjectKey);
   
            return lRetObject;
        }

        /// <summary>
        /// Session.Add overwrites any value already stored under the key.
        /// </summary>
        public static void AddObjectToSession(string pObjectKey, object pObject)
        {
            HttpContext.Current.Session.Add(pObjectKey, pObject);
        }

        /// <summary>
        /// Stores under "key_guid"; for example, "Order" and "42" give "Order_42", which
        /// GetObjectFromSessionWithGuid reads back.
        /// </summary>
        public static void AddObjectToSessionWithGuid(string pObjectKey, string pNuGuid, object pObject)
        {
            HttpContext.Current.Session.Add(pObjectKey + "_" + pNuGuid, pObject);
        }

        public static object GetObjectFromSessionWithGuid(string pObjectKey, string pNuGuid)
        {
            object lRetObject = HttpContext.Current.Session[pObjectKey + "_" + pNuGuid];
            // The error message names only the base key, not the combined key that was looked up.
            ExceptionUtil.ThrowExceptionIfNull(lRetObject, "Error: GetObjectFromSession nulo. " + pObjectKey);
   
            return lRetObject;
        }

        #region Disposable

        /// <summary>
        /// Performs no action; there is nothing to release.
        /// </summary>
        public static void Dispose()
        {

        }

        #endregion

    }
}
