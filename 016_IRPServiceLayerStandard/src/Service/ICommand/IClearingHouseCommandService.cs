/*
 * Declares two clearing-house customer operations with a shared shape: each takes a SessionContext
 * and an McsIrClrCustDto and reports back through the ref parameters accountNbr and isupdate
 * instead of a return value.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IClearingHouseCommandService
    {
        void InsertUpdateCHData(Utility.Standard.Util.SessionContext context, McsIrClrCustDto mcsIrClrCustDto, List<ClearFeeDto> CHClearFeeDtos, ref int accountNbr, ref bool isupdate);
        void UpdateCHCustomerDetails(SessionContext context, McsIrClrCustDto mcsIrClrCustDto, List<Int32> removedErrors, ref int accountNbr, ref bool isupdate);

    }
}
