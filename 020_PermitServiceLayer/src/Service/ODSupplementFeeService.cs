using System;
using System.Data.Common;
using System.Collections.Generic;
using GenUtil.Dto.OO;



namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The interface class for the DataService
    /// </summary>
    public interface ODSupplementFeeService
    {
        /// <summary>
        /// Fees for one supplement, keyed like getSupplement.
        /// </summary>
        List<ODSuppFeeDto> getSupplementFeeList(Int32 accountNumber, String permitCd, Int16 permitCcyy, int seqNbr, Int16 supNbr, Int16 permitMm);
    }
}
