/*
 * Inclusive range checks for float, nullable float and int. Both bounds count as inside, and a
 * start above the finish always gives false.
 */
using System;

namespace CysaNor.Util
{
    public static class NumericExtension
    {
        #region Public Methods

        public static Boolean IsBetweenFloat(this float? pVlReference, float pVlStart, float pVlFinish)
        {
            // With a null reference both lifted comparisons are false, so the result is false. A
            // NaN value also gives false.
            return pVlStart <= pVlReference && pVlReference <= pVlFinish;
        }

        public static Boolean IsBetweenFloat(this float pVlReference, float pVlStart, float pVlFinish)
        {
            return pVlStart <= pVlReference && pVlReference <= pVlFinish;
        }

        public static Boolean IsBetweenInt(this int pVlReference, int pVlStart, int pVlFinish)
        {
            return pVlStart <= pVlReference && pVlReference <= pVlFinish;
        }  
     
        #endregion
    }

}
