/*
 * Forwards permit, supplement, account, route and transaction back-out requests to the OO service
 * through one generated OOServiceClient proxy held by the instance. Every method follows the same
 * sequence: log entry, apply the TLS setting, make a single proxy call, log exit, then return the
 * proxy's result unchanged. ApplyTLSConfiguration runs inside each try before the proxy call. A
 * change to the TLS setting therefore affects the next request, and a failure while applying it is
 * reported like a call failure. Failures are logged at fatal level with their full text and
 * rethrown as a plain Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using RoutingUICOutbound.OOService;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing.VO;
using GenUtil.Dto.Routing;

namespace RoutingUICOutbound.Service.Impl
{

    /// <summary>
    /// RoutingUICFactory.getOOServiceImpl returns a new instance of this class on every call, and
    /// each instance has its own proxy.
    /// </summary>
    public class OOServiceImpl : OOService
    {
        private AppLogger logger = new AppLogger(typeof(OOServiceImpl));
        /// <summary>
        /// The proxy is created once, when the instance is built, and every method reuses it. All
        /// calls on one OOServiceImpl therefore go to the same configured endpoint.
        /// </summary>
        private OOServiceClient oOServiceClient = new OOServiceClient();
        /// <summary>
        /// Returns the service's answer on whether the account number exists. False comes back only
        /// when the service says so, because a failed call throws instead.
        /// </summary>
        public bool isCanExist(int accountNbr)
        {
            logger.debug("Entering OOServiceImpl.isCanExist()");
            // The false default is never returned on a failure path, since the catch block always
            // rethrows.
            bool canExist = false;
            try
            {
                // The flag is true only when UtilSettings.IsTLSConfiguration equals Constants.YES.
                // It is applied before every proxy call so the transport setting is in place when
                // the request goes out.
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                canExist = oOServiceClient.isCanExist(accountNbr);
            }
            catch (Exception exp)
            {
                // The log receives the full exception text, including the stack trace, while the
                // rethrown message carries only exp.Message.
                logger.fatal("Exception in OOServiceImpl.isCanExist():" + exp?.ToString());
                // Callers always receive System.Exception, whatever the proxy raised, and must
                // read InnerException to tell failure kinds apart.
                throw new Exception("Exception in OOServiceImpl.isCanExist():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.isCanExist()");
            return canExist;
        }
        /// <summary>
        /// Fetch ODAccount Dto by AccountNo.
        /// </summary>
        /// <param name="accountNbr"></param>
        /// <returns></returns>
        public ODAccountDto getAccount(int accountNbr)
        {
            logger.debug("Entering OOServiceImpl.getAccount()");
            ODAccountDto odAccountDto = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // Whatever the service returns, including null, is passed straight back; no
                // not-found check is made here.
                odAccountDto = oOServiceClient.getAccount(accountNbr);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.getAccount():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.getAccount():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.getAccount()");
            return odAccountDto;
        }
        /// <summary>
        /// Back out the transaction and return the errors.
        /// </summary>
        /// <returns>AppErrors</returns>
        public AppErrors getTransBackOut(int TransId, string ProgInd, SessionContext context, string path, System.Collections.Generic.Dictionary<object, object> hashTable, int invoiceNo)
        {
            logger.debug("Entering OOServiceImpl.getTransBackOut()");
            AppErrors errorLogDto = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // The session context, path, parameter dictionary and invoice number are forwarded
                // untouched. The returned AppErrors is whatever the service reports for the
                // back-out.
                errorLogDto = oOServiceClient.getTransBackOut(TransId, ProgInd, context, path, hashTable, invoiceNo);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.getTransBackOut():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.getTransBackOut():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.getTransBackOut()");
            return errorLogDto;
        }

        /// <summary>
        /// Route TransBack-out for the Account.
        /// </summary>
        /// <param name="transId"></param>
        /// <param name="programGrpId"></param>
        /// <param name="baseJuris"></param>
        /// <returns>AppErrors</returns>
        public AppErrors RouteTransBackOut(Int32 transId, String programGrpId, SessionContext context, String path, String baseJuris, System.Collections.Generic.Dictionary<object, object> addlParameters)
        {
            logger.debug("Entering OOServiceImpl.RouteTransBackOut()");
            AppErrors appErrors = new AppErrors();
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // The AppErrors returned by the service replaces the empty one created above. All
                // six arguments are forwarded in the order given.
                appErrors = oOServiceClient.RouteTransBackOut(transId, programGrpId, context, path, baseJuris, addlParameters);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.RouteTransBackOut():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.RouteTransBackOut():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.RouteTransBackOut()");
            return appErrors;
        }

        /// <summary>
        /// The function fetches the supplement based on Account, PermitCode, PermitCcyy, Permitsqno, SupNbr and PermitMm
        /// </summary> 
        /// <returns>ODSupplementDto</returns>
        public ODSupplementDto getSupplement(int accountNumber, String permitCd, Int16 permitCcyy, int seqNbr, Int16 supNbr, Int16 permitMm)
        {
            logger.debug("Entering OOServiceImpl.getSupplement()");
            ODSupplementDto odSupplementDto = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // The argument order here is account, code, year, sequence, supplement number,
                // then month. getPrevsupplement and getPermitHistDtos take month before supplement
                // number, so callers moving between them must reorder the Int16 values.
                odSupplementDto = oOServiceClient.getSupplement(accountNumber, permitCd, permitCcyy, seqNbr, supNbr, permitMm);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.getSupplement():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.getSupplement():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.getSupplement()");
            return odSupplementDto;
        }

        /// <summary>
        /// The function gets the previous supplement record
        /// </summary>
        /// <returns></returns>
        public ODSupplementDto getPrevsupplement(int accountNbr, String permitcd, Int16 permityear, int seqno, Int16 permitMm, Int16 supNbr)
        {
            logger.debug("Entering OOServiceImpl.getPrevsupplement()");
            ODSupplementDto odSupplementDto = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // Which record counts as the previous one is decided by the service. This method
                // only forwards the key values.
                odSupplementDto = oOServiceClient.getPrevsupplement(accountNbr, permitcd, permityear, seqno, permitMm, supNbr);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.getPrevsupplement():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.getPrevsupplement():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.getPrevsupplement()");
            return odSupplementDto;
        }

        /// <summary>
        /// Function to getAxlewgt
        /// </summary>
        /// <param name="axleUid"></param>
        /// <returns></returns>
        public List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid)
        {
            logger.debug("Entering OOServiceImpl.getMcsPermitAxleWgtDtos()");
            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVoList = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // The axle uid is the only key, and no filtering or sorting is applied here.
                permitAxleWgtDtoVoList = oOServiceClient.getMcsPermitAxleWgtDtos(axleUid);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.getMcsPermitAxleWgtDtos():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.getMcsPermitAxleWgtDtos():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.getMcsPermitAxleWgtDtos()");
            return permitAxleWgtDtoVoList;
        }

        /// <summary>
        /// Function to get the mcs permit odow load dim dto
        /// </summary>
        /// <param name="LoadUId"></param>
        /// <returns></returns>
        public McsPermitOdowLoadDimDto fetchLoadDimensionRecord(Int32 LoadUId)
        {
            logger.debug("Entering OOServiceImpl.fetchLoadDimensionRecord()");
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // Looks up a single load dimension record by its load uid and returns the proxy
                // result without checks.
                mcsPermitOdowLoadDimDto = oOServiceClient.fetchLoadDimensionRecord(LoadUId);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.fetchLoadDimensionRecord():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.fetchLoadDimensionRecord():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.fetchLoadDimensionRecord()");
            return mcsPermitOdowLoadDimDto;
        }

        /// <summary>
        /// This is the two-argument form without restriction dates, sent through the proxy's
        /// insertRoute operation. The route DTO and request/response VO go out as given, and the
        /// service's VO is returned.
        /// </summary>
        public RouteRequestResponseVO insertRoute(McsPermitRouteDto mcsPermitRouteDto, RouteRequestResponseVO routeRequestResponseVO)
        {
            logger.debug("Entering OOServiceImpl.insertRoute()");
            RouteRequestResponseVO routeRequestResponseVO1 = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                routeRequestResponseVO1 = oOServiceClient.insertRoute(mcsPermitRouteDto, routeRequestResponseVO);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.insertRoute():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.insertRoute():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.insertRoute()");
            return routeRequestResponseVO1;
        }

        /// <summary>
        /// The proxy exposes the three-argument form as InsertRoute1, which adds the restriction
        /// date range to the same route and VO. It is a separate operation from the lower-case
        /// insertRoute above.
        /// </summary>
        public RouteRequestResponseVO InsertRoute(McsPermitRouteDto mcsPermitRouteDto, RouteRequestResponseVO routeRequestResponseVO, RestrictionRangeDatesVo restrictionRangeDatesVo)
        {
            logger.debug("Entering OOServiceImpl.InsertRoute()");
            RouteRequestResponseVO routeRequestResponseVO1 = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                routeRequestResponseVO1 = oOServiceClient.InsertRoute1(mcsPermitRouteDto, routeRequestResponseVO, restrictionRangeDatesVo);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.InsertRoute():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.InsertRoute():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.InsertRoute()");
            return routeRequestResponseVO1;
        }

        /// <summary>
        /// Fetches the route record for a route uid via the proxy's getMaxMcsPermitRouteDto.
        /// GetMaxMcsPermitRouteDto below makes the same call.
        /// </summary>
        public McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid)
        {
            logger.debug("Entering OOServiceImpl.MethodName()");
            McsPermitRouteDto permitRouteDto = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                permitRouteDto = oOServiceClient.getMaxMcsPermitRouteDto(routeUid);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.getMaxMcsPermitRouteDto():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.getMaxMcsPermitRouteDto():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.MethodName()");
            return permitRouteDto;
        }

        /// <summary>
        /// Function to fetch ODPermitDto from the OO service
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="permitCode"></param>
        /// <param name="year"></param>
        /// <param name="seqNo"></param>
        /// <param name="permitMm"></param>
        /// <returns></returns>
        public ODPermitDto getPermitDto(int accountNo, string permitCode, int year, int seqNo, short permitMm)
        {
            logger.info("Entering OOServiceImpl.getPermitDto()");

            // These endpoint diagnostics run at info level before the try block. An exception
            // raised while reading Endpoint or Binding therefore reaches the caller unwrapped and
            // without the fatal log entry.
            logger.info("oOServiceClient - " + oOServiceClient?.ToString());
            logger.info("oOServiceClient.Endpoint.Address - " + oOServiceClient.Endpoint.Address?.ToString());
            logger.info("oOServiceClient.Endpoint.Binding - " + oOServiceClient.Endpoint.Binding?.ToString());
            logger.info("oOServiceClient.Endpoint.Binding.Name - " + oOServiceClient.Endpoint.Binding.Name);

            ODPermitDto odPermitDto = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // The year is passed as an int here, while the supplement and history lookups take
                // Int16 years.
                odPermitDto = oOServiceClient.getPermitDto(accountNo, permitCode, year, seqNo, permitMm);
            }
            catch (Exception exp)
            {
                // The entry and exit logs in this method are at info level, but the failure is
                // still logged at fatal level.
                logger.fatal("Exception in OOServiceImpl.getPermitDto():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.getPermitDto():" + exp.Message, exp);
            }
            logger.info("Exiting OOServiceImpl.getPermitDto()");
            return odPermitDto;
        }

        /// <summary>
        /// Sends the permit key, base jurisdiction, load chart uid and the user's language
        /// preference in that order. The proxy's list replaces the empty list created first.
        /// </summary>
        public List<PermitLoadChartValDtoVo> getAllPermitLoadChartVos(int accountNo, string permitCode, int year, int seqNo, string baseJur, int loadChartUid, string userlangPref)
        {
            logger.debug("Entering RoutingServiceImpl.getAllPermitLoadChartVos()");
            List<PermitLoadChartValDtoVo> permitLoadChartVolist = new List<PermitLoadChartValDtoVo>();
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                permitLoadChartVolist = oOServiceClient.getAllPermitLoadChartVos(accountNo, permitCode, year, seqNo, baseJur, loadChartUid, userlangPref);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in RoutingServiceImpl.getAllPermitLoadChartVos():" + exp?.ToString());
                throw new Exception("Exception in RoutingServiceImpl.getAllPermitLoadChartVos():" + exp.Message, exp);
            }
            logger.debug("Exiting RoutingServiceImpl.getAllPermitLoadChartVos()");
            return permitLoadChartVolist;
        }

        /// <summary>
        /// Function to get the previous PermitDto Supplement No. and MaxEffDt are max
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="permitcd"></param>
        /// <param name="seqno"></param>
        /// <param name="supNo"></param>
        /// <returns></returns>
        public ODPermitDto getPrevPermitDtoMaxEffDT(int accountNo, string permitcd, int seqno, short supNo)
        {
            logger.debug("Entering OOServiceImpl.getPrevPermitDtoMaxEffDT()");
            ODPermitDto odPermitDto = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // Unlike getPermitDto, no year or month is sent: only account, code, sequence and
                // supplement number.
                odPermitDto = oOServiceClient.getPrevPermitDtoMaxEffDT(accountNo, permitcd, seqno, supNo);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.getPrevPermitDtoMaxEffDT():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.getPrevPermitDtoMaxEffDT():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.getPrevPermitDtoMaxEffDT()");
            return odPermitDto;
        }

        /// <summary>
        /// Function to fetch PermitHist Dtos from the OO
        /// </summary>
        /// <param name="accountNo"></param>
        /// <param name="permitCode"></param>
        /// <param name="year"></param>
        /// <param name="seqNo"></param>
        /// <param name="permitMm"></param>
        /// <param name="supNbr"></param>
        /// <returns></returns>
        public ODPermitHistDto getPermitHistDtos(int accountNo, String permitCode, Int16 year, int seqNo, Int16 permitMm, Int16 supNbr)
        {
            logger.debug("Entering OOServiceImpl.getPrevPermitDtoMaxEffDT()");
            ODPermitHistDto odPermitHistDto = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // Uses the same key order as getPrevsupplement, with month before supplement
                // number, not the order used by getSupplement.
                odPermitHistDto = oOServiceClient.getPermitHistDtos(accountNo, permitCode, year, seqNo, permitMm, supNbr);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.getPrevPermitDtoMaxEffDT():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.getPrevPermitDtoMaxEffDT():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.getPrevPermitDtoMaxEffDT()");
            return odPermitHistDto;
        }

        /// <summary>
        /// propId and PermitSeqNbr are both plain ints, so swapping them at a call site compiles
        /// without warning.
        /// </summary>
        public CdPermitDefinitionDto getCdPermitDefinitionDto(string baseJuris, string permitCode, int propId, int PermitSeqNbr)
        {
            logger.debug("Entering OOServiceImpl.getCdPermitDefinitionDto()");
            CdPermitDefinitionDto cdPermitDefinitionDto = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // The definition is keyed by base jurisdiction, permit code, propId and permit
                // sequence number, forwarded in that order.
                cdPermitDefinitionDto = oOServiceClient.getCdPermitDefinitionDto(baseJuris, permitCode, propId, PermitSeqNbr);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.getCdPermitDefinitionDto():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.getCdPermitDefinitionDto():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.getCdPermitDefinitionDto()");
            return cdPermitDefinitionDto;
        }

        public McsPermitRouteDto GetMaxMcsPermitRouteDto(int routeUid)
        {
            logger.debug("Entering OOServiceImpl.GetMaxMcsPermitRouteDto()");
            McsPermitRouteDto permitRouteDto = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // Calls the same proxy operation as getMaxMcsPermitRouteDto above, with the same
                // argument.
                permitRouteDto = oOServiceClient.getMaxMcsPermitRouteDto(routeUid);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.GetMaxMcsPermitRouteDto():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.GetMaxMcsPermitRouteDto():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.GetMaxMcsPermitRouteDto()");
            return permitRouteDto;
        }

        /// <summary>
        /// Asks the service for the single-trip restriction date range of a route and load, given
        /// the user, language, office and permit key. PermitCcYy, PermitMm and SupplementNbr are
        /// all short, so mixing them up compiles silently.
        /// </summary>
        public RestrictionRangeDatesVo GetSingleTripRestrictionDates(string startdate, McsPermitRouteDto mcsPermitRouteDto, int ldUid, string userid, string userLanguagePrefrance, string officeid,
                                         string PermitCd, int PermitSeqNbr, int PermitAccountNo, short PermitCcYy, short PermitMm, short SupplementNbr, int PermitSupSeqNo)
        {
            logger.debug("Entering OOServiceImpl.RestrictionRangeDatesVo()");
            RestrictionRangeDatesVo restrictionRangeDatesVo = null;
            try
            {
                AppUtil.ApplyTLSConfiguration(UtilSettings.IsTLSConfiguration == Constants.YES);
                // The start date string is converted inside the try. If
                // StringUtil.ConvertToDateTime throws, the failure is logged and wrapped like a
                // service failure. Every other argument is forwarded unchanged.
                restrictionRangeDatesVo = oOServiceClient.GetSingleTripRestrictionDates(StringUtil.ConvertToDateTime(startdate), mcsPermitRouteDto, ldUid, userid, userLanguagePrefrance, officeid,
                                                                                        PermitCd, PermitSeqNbr, PermitAccountNo, PermitCcYy, PermitMm, SupplementNbr, PermitSupSeqNo);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in OOServiceImpl.RestrictionRangeDatesVo():" + exp?.ToString());
                throw new Exception("Exception in OOServiceImpl.RestrictionRangeDatesVo():" + exp.Message, exp);
            }
            logger.debug("Exiting OOServiceImpl.RestrictionRangeDatesVo()");
            return restrictionRangeDatesVo;
        }
    }
}
