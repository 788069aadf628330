/*
 * An ApplicationException subtype that only forwards its message to the base.
 */
using System;

namespace CysaNor.CustomException
{
    public class AbortException : ApplicationException
    {
        public AbortException(string pDeMessage) : base(pDeMessage)
        {
        }
    }
}
