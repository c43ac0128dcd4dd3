/*
 * Declares reads and one update of PhxPayDto payment records. Records are looked up by payment
 * reference and unique id, by user, date and status, by session number, or by account, fleet
 * number, fleet expiry year and supplement number.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.ICommand.Impl
{
    public interface IPhxPayCommandService
    {
        PhxPayDto getPhxPaymentDtos(int PayRefId, int UniqueId);
        Int32 getUniqueIdForPhxPayRefId(Int32 PayRefId);
        List<PhxPayDto> getPhxPaymentDtos(string userId, DateTime currentDate, string status);

        void updatePhxPay(PhxPayDto phxPayDto);
        PhxPayDto getPhxPayDtoByPhxSessionNbr(int phxSessionNbr);

        PhxPayDto getPhxPaymentDto(int accountNbr, short fltNbr, short fltExpYear, short supNbr);
        PhxPayDto getPhxPaymentDtoForPermitView(int accountNbr, short fltNbr, short fltExpYear, short supNbr);
    }
}
