/*
 * Declares lookups of McsPmtSupFeeDto records keyed by can, fleet year, fleet number and supp
 * number, and a string answer taken from permit type, gvw, a vendor flag and a transaction type.
 */
using Utility.Standard.Dto.Enterprise;
using System;
using System.Collections.Generic;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IPermitSupFeeQueryService
    {
        McsPmtSupFeeDto getMcsPmtSupFeeDto(int can, string admFeeType, short fleetExpCcyy, short fleetNbr, short suppNbr);
        /// <summary>
        /// Takes a List of fee types where getMcsPmtSupFeeDto takes one, and returns a List of
        /// DTOs.
        /// </summary>
        List<McsPmtSupFeeDto> getMcsPmtSupFeeDtos(int can, List<string> admFeeType, short fleetExpCcyy, short fleetNbr, short suppNbr);
        McsPmtSupFeeDto getMcsPmtSupFeeDtoForLedger(int can, short fleetExpCcyy, short fleetNbr, short suppNbr);
        String getFeeTypeByPermitType(string permitType, string gvw, bool isVendor, string transactionType);

    }
}
