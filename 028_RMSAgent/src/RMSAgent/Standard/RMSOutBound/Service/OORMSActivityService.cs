/*
 * Declares the operations an implementation must supply to return supplement, fee, permit
 * category, load dimension, load chart, axle weight and route data as DTOs; it holds no state and
 * sets no call order.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.OO.Vo;
using Utility.Standard.Dto.Routing;

namespace RMSAgent.Standard.RMSOutBound.Service
{
    public interface OORMSActivityService
    {
        ODSupplementDto getSupplemetDetailsByInvoiceNbr(int InvoiceNbr);

        /// <summary>
        /// Takes the same six key values, in the same order, as getSupplement, so the fee list and
        /// the supplement are looked up by one shared key.
        /// </summary>
        List<ODSuppFeeDto> getSupplementFeeList(int accountNumber,
            string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);

        string getPermitCategoryByPermitCd(string PermitCd);

        McsPermitOdowLoadDimDto getMcsPermitOdowLoadDimDto(int LdUid);

        List<PermitLoadChartValDtoVo>
            getPermitLoadChartValDtoVoList(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid, string LanguagePreference);

        List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid);

        McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid);

        ODSupplementDto getSupplement(int accountNumber,
            string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm); 
    }
}
