/*
 * Declares insert, update and delete for payment plan records; the delete takes account, fleet
 * expiry year and month, fleet number, plan number and supplement number.
 */
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.ICommand
{
    public interface IMcsPaymentPlanCommandService
    {
        void insertMcsPaymentPlanDto(McsPaymentPlanDto mcsPaymentPlanDto);
        void updateMcsPaymentPlanDto(McsPaymentPlanDto mcsPaymentPlanDto);
        void deleteMcsPaymentPlanDto(int accountNbr, short flExpCcyy, short flExpMm, short flNbr, short planNo, short supNbr);
    }
}
