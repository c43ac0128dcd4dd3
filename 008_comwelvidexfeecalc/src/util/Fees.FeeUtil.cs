using System;

namespace com.welvidex.feecalc.util 
{
    public class FeeUtil
    {
        /// <summary>
        /// Method to convert kG to Lb
        /// </summary>
        /// <param name="valueInKg">Weight in kilograms</param> 
        /// <returns>Weight in pounds</returns>
        public static Int32 convertKgToLb(Int32 valueInKg)
        {
            Int32 valueInLb = 0;
            // Rounds half to even, so 100 kg is 220.46 and gives 220 lb. Above about 974 million
            // kg it throws OverflowException.
            valueInLb = Convert.ToInt32(valueInKg * 2.20462262);
            return valueInLb;          
        }
    }
}
