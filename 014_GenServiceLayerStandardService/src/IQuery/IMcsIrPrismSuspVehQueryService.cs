/*
 * Declares reads of PRISM suspended vehicle records. Records are found by uid, by status and run
 * date, or by account, fleet, expiry, supplement and vehicle. The interface also exposes a UID
 * sequence value and an existence check.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.IQuery
{
    public interface IMcsIrPrismSuspVehQueryService
    {
        /// <summary>
        /// Returns an int from the PRISM UID sequence.
        /// </summary>
        int getPrismUIDSeq();

        McsIrPrismSuspVehDto getMcsIrPrismSuspVehDto(int uid);
        
        List<McsIrPrismSuspVehDto> getMcsIrPrismSuspVehDtosForPrismText(string status, System.DateTime rundate);
        
        /// <summary>
        /// Takes the same six keys as the getMcsIrPrismSuspVehDto overload below but returns only a
        /// bool.
        /// </summary>
        bool isPrismSusexist(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, int vehicleId);
        McsIrPrismSuspVehDto getMcsIrPrismSuspVehDto(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, int vehicleId);
        
        /// <summary>
        /// Matches on account number, usdot and tin together rather than the fleet keys.
        /// </summary>
        List<McsIrPrismSuspVehDto> CheckDataForPeismSuspensionMT(int accountNbr, int usdot, int tin);
        /// <summary>
        /// Takes no arguments.
        /// </summary>
        List<McsIrPrismSuspVehDto> GetDataForPrismSuspension();
    }
}
