/*
 * Declares the fee-calculation contract: a general calculateFee from request to response, plus
 * specialised calculations that also return intermediate amounts through ref parameters.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
namespace com.welvidex.feecalc
{

    public interface FeeCalculator
    {
        FeeResponse calculateFee(FeeRequest feeRequest);
        /// <summary>
        /// weightFee is ref, so the caller must pass an already assigned variable and reads back
        /// whatever the implementation writes. The MOGVW and ExitTax forms work the same way for
        /// their amounts.
        /// </summary>
        FeeResponse calculateFeeForMTGVW(FeeRequest feeRequest, List<VehicleFee> vehicleFeeList, ref decimal weightFee);

        bool compareFeesClass(string jur, string feesClass, DateTime feesClassEffDt);

        FeeResponse calculateFeeForMOGVW(FeeRequest feeRequest, List<VehicleFee> vehicleFeeList, ref decimal fee1,
                                         ref decimal fee2);

        FeeResponse calculateExitTaxICBC(FeeRequest feeRequest, List<VehicleFee> vehicleFeeList, ref decimal exitTax,
                                         ref decimal mjvCredit, ref decimal exitTaxCredit);
    }
}
