/*
 * Declares checks for renewal selection and reprint pages, each taking a page view model and
 * returning AppErrors. validateReprintCabcardGenerateBtn is overloaded, and the argument type,
 * ReprintcabcardVo or ReprintDeleteVehicleVo, picks which overload is called. The TA check also
 * takes a supplement number.
 */
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IReprintQueryService
    {
        AppErrors validateRenewalSelectionPage(RenewalSelectionVo model, string irpFunction);
        AppErrors validateReprintInvoicePage(ReprintInvoiceVo model);
        AppErrors validateReprintCabcardGenerateBtn(ReprintcabcardVo model);
        AppErrors validateReprintShippingPage(ReprintShippingVo model);
        AppErrors validateReprintTAGenerateBtn(ReprintTAVo model, short supplementNbr);
        AppErrors validateReprintCabcardGenerateBtn(ReprintDeleteVehicleVo model);
        AppErrors validateReprintMv1Mv2GenerateBtn(ReprintMv1Mv2Vo model);
        AppErrors validateReprintVehiclePermitGenerateBtn(ReprintVehiclePermitVo model);
    }
}
