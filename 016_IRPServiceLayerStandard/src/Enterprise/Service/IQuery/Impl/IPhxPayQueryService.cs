/*
 * Declares reads and one update for PhxPayDto records, found by pay reference and unique id, by
 * user, date and status, by fleet key, or by session number.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.IQuery.Impl
{
    public interface IPhxPayQueryService
    {
        /// <summary>
        /// Overloaded: the other getPhxPaymentDtos returns a list instead of one record.
        /// </summary>
        PhxPayDto getPhxPaymentDtos(int PayRefId, int UniqueId);
        int getUniqueIdForPhxPayRefId(int PayRefId);
        List<PhxPayDto> getPhxPaymentDtos(string userId, DateTime currentDate, string status);
        void updatePhxPay(PhxPayDto phxPayDto);
        PhxPayDto getPhxPaymentDto(int accountNbr, short fltNbr, short fltExpYear, short supNbr);
        PhxPayDto getPhxPaymentDtoForPermitView(int accountNbr, short fltNbr, short fltExpYear, short supNbr);
        //To get Newphxpaydto from session
        PhxPayDto getPhxPayDtoByPhxSessionNbr(int phxSessionNbr);
    }
}
