/*
 * Declares the WCF contract that RMSServiceImpl implements. It covers supplement and
 * supplement-fee lookups, permit category by code, load dimension, load chart values, axle
 * weights, the latest route, and a single supplement by its key.
 */
using System.ServiceModel;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using System.Collections.Generic;

namespace PermitUIC.service
{

    [ServiceContract]
    public interface RMSService
    {
        [OperationContract]
        ODSupplementDto getSupplemetDetailsByInvoiceNbr(int InvoiceNbr);

        /// <summary>
        /// The key order is supNbr then permitMm, the same as getSupplement below. Both are shorts,
        /// so callers must keep this order, since swapped values still compile.
        /// </summary>
        [OperationContract]
        List<ODSuppFeeDto> getSupplementFeeList(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);

        [OperationContract]
        string getPermitCategoryByPermitCd(string PermitCd);

        [OperationContract]
        McsPermitOdowLoadDimDto getMcsPermitOdowLoadDimDto(int LdUid);

        [OperationContract]
        List<PermitLoadChartValDtoVo> getPermitLoadChartValDtoVoList(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid, string LanguagePreference);

        [OperationContract]
        List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid);

        [OperationContract]
        McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid);

        [OperationContract]
        ODSupplementDto getSupplement(int accountNumber, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);

    }
}
