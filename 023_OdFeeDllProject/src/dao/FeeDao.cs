using System;

namespace OdFeeDllProject.dao
{
    /// <summary>
    /// FeeDao interface
    /// </summary>
    public interface FeeDao
    {
        /// <summary>
        /// gets fee rate for feeType,baseJuris,effDt
        /// </summary>
        /// <param name="feeType"></param>
        /// <param name="baseJuris"></param>
        /// <param name="effDt"></param>
        /// <returns>admFee</returns>
        decimal getFeeRate(String feeType, String baseJuris, DateTime effDt);
    }
}
