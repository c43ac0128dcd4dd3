/*
 * Declares a subset of the operations on the generated IOOService contract, mostly with the same
 * names and parameter order but written with String and Int16 aliases; the members noted below
 * differ from that contract.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using GenUtil.Dto.Routing;
using GenUtil.Dto.vo;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Phoenix;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.Routing.VO;

namespace RoutingUICOutbound.Service 
{
    public interface OOService
    {
        bool isCanExist(int accountNbr);

        ODAccountDto getAccount(int accountNbr);

        AppErrors getTransBackOut(int TransId, String ProgInd, SessionContext context, String path, Dictionary<object, Object> hashTable,int invoiceNo);

        AppErrors RouteTransBackOut(int transId, String programGrpId,
            SessionContext context, String path, String baseJuris, 
            Dictionary<object, Object> addlParameters);

        ODSupplementDto getSupplement(int accountNumber, String permitCd,
			Int16 permitCcyy, int seqNbr, Int16 supNbr, Int16 permitMm);

        /// <summary>
        /// Here permitMm comes before supNbr, the reverse of getSupplement; both are Int16, so
        /// swapped arguments still compile.
        /// </summary>
        ODSupplementDto getPrevsupplement(int accountNbr, String permitcd, Int16 permityear,
            int seqno, Int16 permitMm, Int16 supNbr);

        List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid);

        McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int LoadUId);

        RouteRequestResponseVO insertRoute(McsPermitRouteDto mcsPermitRouteDto,
            RouteRequestResponseVO routeRequestResponseVO);

        /// <summary>
        /// Differs from insertRoute by case and by the extra RestrictionRangeDatesVo; the generated
        /// contract offers InsertRoute1 with a wrapped InsertRouteRequest instead.
        /// </summary>
        RouteRequestResponseVO InsertRoute(McsPermitRouteDto mcsPermitRouteDto, RouteRequestResponseVO routeRequestResponseVO
            , RestrictionRangeDatesVo restrictionRangeDatesVo);

        McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid);

        ODPermitDto getPermitDto(int accountNo, String permitCode, int year,
            int seqNo, Int16 permtiMm);

        List<PermitLoadChartValDtoVo> getAllPermitLoadChartVos(int accountNo,
           String permitCode, int year, int seqNo, String baseJur, int loadChartUid, String userlangPref);

        ODPermitDto getPrevPermitDtoMaxEffDT(int accountNo, String permitcd, int seqno, Int16 supNo);

        ODPermitHistDto getPermitHistDtos(int accountNo, String permitCode, Int16 year, int seqNo,
            Int16 permitMm, Int16 supNbr);
        CdPermitDefinitionDto getCdPermitDefinitionDto(String baseJuris, String permitCode, int propId, int PermitSeqNbr);

        /// <summary>
        /// Differs from getMaxMcsPermitRouteDto only in case; C# treats them as two members, so an
        /// implementation must define both.
        /// </summary>
        McsPermitRouteDto GetMaxMcsPermitRouteDto(int routeUid);

        /// <summary>
        /// Takes the start date as a string, while the generated contract's operation takes a
        /// DateTime, so passing it on needs a conversion.
        /// </summary>
        RestrictionRangeDatesVo GetSingleTripRestrictionDates(string startdate, McsPermitRouteDto mcsPermitRouteDto, int ldUid, string userid, string userLanguagePrefrance, string officeid
    , string PermitCd, int PermitSeqNbr, int PermitAccountNo, Int16 PermitCcYy, Int16 PermitMm, Int16 SupplementNbr, int PermitSupSeqNo)
        ;
    }
}
