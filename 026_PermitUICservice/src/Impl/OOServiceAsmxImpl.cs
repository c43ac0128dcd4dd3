/*
 * Serves script-callable ASMX methods for single-trip and oversize permit routing. InsertRoute
 * rebuilds a SessionContext from the request VO and stores the route in a transaction. For
 * single-trip permits it also rewrites the permit's up to three effective/expiry date pairs from a
 * RestrictionRangeDatesVo. If the supplement belongs to a work-queue entry, it resets the queue
 * and permit statuses in the same transaction. GetSingleTripRestrictionDates produces that
 * RestrictionRangeDatesVo, formatting dates with AppUtil.DateTimeToString, which InsertRoute
 * parses back with AppUtil.stringToDateTime. The remaining methods build their inputs and delegate
 * to services from odowServiceLocator. SeasonalValidation and GetSingleTripRestrictionDates do not
 * catch exceptions.
 */
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using GenUtil.Util;
using GenUtil.Util.OO;

using PermitDataLayer.Dao;
using PermitServiceLayer.Service;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Transactions;
using System.Web;
using System.Web.Services;
using System.Xml.Serialization;

namespace PermitUIC.service.Impl
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
     [System.Web.Script.Services.ScriptService]
    internal class OOServiceAsmxImpl : System.Web.Services.WebService, OOServiceAsmx
    {
        private AppLogger logger = new AppLogger(typeof(OOServiceAsmxImpl));
        /// <summary>
        /// Session is enabled, yet the permit keys and user come from routeRequestResponseVO, not
        /// from the HTTP session.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public RouteRequestResponseVO InsertRoute(McsPermitRouteDto mcsPermitRouteDto, RouteRequestResponseVO routeRequestResponseVO, RestrictionRangeDatesVo restrictionRangeDatesVo)
        {
            logger.debug("Entering OOServiceAsmxImpl.insertRoute()");
            try
            {
                TransLog transLog = new TransLog();
                int maxRouteUid = 0;
                int maxRtSeqNbr = 0;
                bool IsSauted = false;
                // Can and PermitAccountNo both receive the account number.
                SessionContext sessionContext = new SessionContext();
                sessionContext.PermitAccountNo = routeRequestResponseVO.PermitAccountNo;
                sessionContext.Can = routeRequestResponseVO.PermitAccountNo;
                sessionContext.PermitCd = routeRequestResponseVO.PermitCd;
                sessionContext.PermitCcYy = routeRequestResponseVO.PermitCcYy;
                sessionContext.PermitSupSeqNo = routeRequestResponseVO.PermitSupSeqNo;
                sessionContext.SupplementNbr = routeRequestResponseVO.SupplementNbr;
                sessionContext.PermitMm = routeRequestResponseVO.PermitMm;
                sessionContext.setTransectionId(routeRequestResponseVO.TransectionId);
                sessionContext.setSessionNbr(routeRequestResponseVO.SessionNo);
                // The user id is upper-cased and trimmed before being recorded on any update. A
                // null UserId throws, and the catch below wraps the exception.
                sessionContext.UserId = routeRequestResponseVO.UserId.ToUpper().Trim();
                sessionContext.OfficeId = routeRequestResponseVO.OfficeId;
                sessionContext.PermitCategory = PermitServiceUtil.getPermitCategory(routeRequestResponseVO.PermitCd);
                // These local copies are the composite permit key used for every permit and
                // supplement lookup below.
                int PermitAccountNo = sessionContext.PermitAccountNo;
                string PermitCD = sessionContext.PermitCd;
                short PermitCCYY = sessionContext.PermitCcYy;
                short PermitMm = sessionContext.PermitMm;
                int PermitSupSeqNo = sessionContext.PermitSupSeqNo;
                short SupplementNbr = sessionContext.SupplementNbr;
                // ReadCommitted with a timeout in minutes from settings. The route insert, permit
                // date update and work-queue changes all commit together or all roll back.
                using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions() { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted, Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0) }))
                {
                    // The service fills maxRouteUid, maxRtSeqNbr and IsSauted by ref. They are
                    // copied into the response only after the scope ends without error.
                    odowServiceLocator.getMcsPermitRouteService().insertRoute(mcsPermitRouteDto, sessionContext, ref maxRouteUid, ref maxRtSeqNbr,ref IsSauted);
                    //update permit ranges for single trip
                    if (StringUtil.equalsIgnoreCase(sessionContext.PermitCategory, ODOWConstants.PermitCategory.SINGLE))
                    {
                        var permitDao = odowDaoFactory.getPermitDao();
                        ODPermitDto currentPermitDto = permitDao.getPermitDto(PermitAccountNo, PermitCD, PermitCCYY, PermitSupSeqNo, PermitMm);
                        // The copy is taken before any edit, so the before-image in the trans log
                        // and the history comparison both see the stored values.
                        ODPermitDto oldPermitDto = new ODPermitDto(currentPermitDto);
                        transLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, TransLog.UPDATE, TransLog.BEFORE_ACTION, TransLog.BLANK, oldPermitDto.getString());
                        // StartDateList must hold at least one entry, or indexing throws and the
                        // whole transaction rolls back.
                        currentPermitDto.PermitEffDT = AppUtil.stringToDateTime(restrictionRangeDatesVo.StartDateList[0]);
                        // A missing first end date is stored as DateTime.MinValue.
                        // GetSingleTripRestrictionDates returns exactly that shape when it reports
                        // errors.
                        if (restrictionRangeDatesVo.EndDateList.Count > 0)
                        {
                            currentPermitDto.PermitExpDT = AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[0]);
                        }
                        else
                            currentPermitDto.PermitExpDT = DateTime.MinValue;
                        // Pair N is set only when StartDateList has more than N-1 entries, and
                        // EndDateList must then have an entry at the same index. With two start
                        // dates, pair 2 is filled and pair 3 is reset to MinValue.
                        if (restrictionRangeDatesVo.StartDateList.Count > 1)
                        {
                            currentPermitDto.PermitEffDt2 = AppUtil.stringToDateTime(restrictionRangeDatesVo.StartDateList[1]);
                            currentPermitDto.PermitExpDt2 = AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[1]);
                        }
                        else
                        {
                            currentPermitDto.PermitEffDt2 = DateTime.MinValue;
                            currentPermitDto.PermitExpDt2 = DateTime.MinValue;
                        }
                        if (restrictionRangeDatesVo.StartDateList.Count > 2)
                        {
                            currentPermitDto.PermitEffDt3 = AppUtil.stringToDateTime(restrictionRangeDatesVo.StartDateList[2]);
                            currentPermitDto.PermitExpDt3 = AppUtil.stringToDateTime(restrictionRangeDatesVo.EndDateList[2]);
                        }
                        else
                        {
                            currentPermitDto.PermitEffDt3 = DateTime.MinValue;
                            currentPermitDto.PermitExpDt3 = DateTime.MinValue;
                        }
                        currentPermitDto.LastUpdTs = DateTime.Now;
                        currentPermitDto.LastUpdUserId = sessionContext.UserId;
                        currentPermitDto.OfficeId = sessionContext.OfficeId;
                        // Before and after images bracket the update in the trans log, using the
                        // same transaction id.
                        permitDao.updateMcsPermitOdowDto(currentPermitDto);
                        transLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, TransLog.UPDATE, TransLog.AFTER_ACTION, TransLog.BLANK, currentPermitDto.getString());
                        // History is written only when the service finds a difference between the
                        // old copy and the updated DTO.
                        odowServiceLocator.getPermitService().insertPermitHistIfChanged(oldPermitDto, currentPermitDto, TransLog.BLANK, sessionContext);
                    }

                    ODSupplementDto odSupplementDto = odowDaoFactory.getODSupplementDao().getSupplement(PermitAccountNo, PermitCD, PermitCCYY, PermitSupSeqNo, SupplementNbr, PermitMm);
                    // A positive QueueId links the supplement to a work-queue entry, and only then
                    // are the statuses reset.
                    if (odSupplementDto.QueueId > 0)
                    {
                        // Reads the permit again, after any single-trip date update above.
                        ODPermitDto currentPermitDto = odowServiceLocator.getPermitService().getPermitDto(PermitAccountNo, PermitCD, (int)PermitCCYY, PermitSupSeqNo, PermitMm);

                        PermitServiceLayer.Service.ODWorkQueueService odWorkQueueService = odowServiceLocator.getODWorkQueueService();
                        ODWorkQueueDto odWorkQueueDto = odWorkQueueService.getWorkQueueDto(odSupplementDto.QueueId);
                        // Sets the queue entry to "IA" and, below, the permit application status
                        // to "NS", each with its own timestamp and user.
                        odWorkQueueDto.Status = "IA";
                        odWorkQueueDto.LastUpdTs = DateTime.Now;
                        odWorkQueueDto.LastUpdUserId = sessionContext.getUserId().ToUpper();
                        odWorkQueueDto.OfficeId = sessionContext.OfficeId;
                        odWorkQueueService.updateWorkQueue(sessionContext, odWorkQueueDto);
                        transLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, TransLog.UPDATE, TransLog.BEFORE_ACTION, TransLog.BLANK, currentPermitDto.getString());
                        currentPermitDto.PermitAppStatus = "NS";
                        currentPermitDto.AppStatusDate = DateTime.Now;
                        currentPermitDto.setLastUpdTs(DateTime.Now);
                        currentPermitDto.setLastUpdUserId(sessionContext.getUserId().ToUpper());
                        // The update is keyed by the re-read permit's own account, code, year,
                        // sequence and month.
                        odowDaoFactory.getPermitDao().UpdateForWorkflow(currentPermitDto.AccountNbr, currentPermitDto.PermitCD, currentPermitDto.PermitCCYY, currentPermitDto.SeqNbr, currentPermitDto, currentPermitDto.PermitMm);
                        transLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, TransLog.UPDATE, TransLog.AFTER_ACTION, TransLog.BLANK, currentPermitDto.getString());
                    }

                    scope.Complete();
                    // Clears the restriction dates held on the static session context once the
                    // scope is marked complete. The commit itself happens when the using block
                    // disposes the scope.
                    GenUtil.Util.UtilSettings.SessionContext.RestrictionRangeDates = null;
                }

                routeRequestResponseVO.RouteUid = maxRouteUid;
                routeRequestResponseVO.RouteSeqNbr = maxRtSeqNbr;
                routeRequestResponseVO.IsSucceed = IsSauted;

            }
            catch (Exception e)
            {
                // The null-conditional operator lets the log line be built even when the exception
                // reference is null.
                logger.fatal("Exception in OOServiceAsmxImpl.insertRoute():" + e?.ToString());
                // Rethrows as a plain Exception carrying the original as its inner exception. The
                // call stack is kept there.
                throw new Exception("Exception in OOServiceAsmxImpl.insertRoute():" + e.Message, e);
            }
            logger.debug("Exiting OOServiceAsmxImpl.insertRoute()");
            return routeRequestResponseVO;

        }

        [WebMethod]
        public McsPermitRouteDto GetMaxMcsPermitRouteDto(int routeUid)
        {
            logger.debug("Entering OOServiceAsmxImpl.getMaxMcsPermitRouteDto()");
            McsPermitRouteDto mcsPermitRouteDto = null;
            try
            {
            // Passes routeUid straight to the route service. Its result, possibly null, is
            // returned unchanged.
            mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(routeUid);

            } catch(Exception ex)
            {
                logger.fatal("Exception in OOServiceAsmxImpl.getMaxMcsPermitRouteDto():" + ex?.ToString());
                throw new Exception("Exception in OOServiceAsmxImpl.getMaxMcsPermitRouteDto():" + ex.Message, ex);
            }
            logger.debug("Exiting OOServiceAsmxImpl.getMaxMcsPermitRouteDto()");
            return mcsPermitRouteDto;
        }

        [WebMethod]
        public List<RestrictionNotificationVo> GetRestrictionNotificationVo(DateTime restrictionEffDate, DateTime restrictionEndDate)
        {
            logger.debug("Entering OOServiceImpl.GetRestrictionNotificationVo()");
            List<RestrictionNotificationVo> RestrictionNotificationVo = null;
            try
            {
                // Passes the date range straight to the permit service.
                RestrictionNotificationVo = odowServiceLocator.getPermitService().GetRestrictionNotificationVo(restrictionEffDate, restrictionEndDate);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OOServiceImpl.GetRestrictionNotificationVo():" + ex?.ToString());
                throw new Exception("Exception in OOServiceImpl.GetRestrictionNotificationVo():" + ex.Message, ex);
            }
            logger.debug("Exiting OOServiceImpl.GetRestrictionNotificationVo()");
            return RestrictionNotificationVo;
        }

        /// <summary>
        /// Chains lookups: supplement by permit key, then load dimension by the supplement's LdUid,
        /// then load chart values by LoadChartUid and PermitDefSeqNbr. It then hands everything to
        /// the special-condition service for seasonal validation.
        /// </summary>
        [WebMethod]
        public List<List<string>> SeasonalValidation(RouteRequestResponseVO routeRequestResponseVO, bool ReducedLoadRestriction, bool LoadRestrictedHighway)
        {
            List<List<string>> TestList = new List<List<string>>();
            SessionContext sessionContext = new SessionContext();
            sessionContext.PermitAccountNo = routeRequestResponseVO.PermitAccountNo;
            sessionContext.PermitCd = routeRequestResponseVO.PermitCd;
            sessionContext.PermitCcYy = routeRequestResponseVO.PermitCcYy;
            sessionContext.PermitSupSeqNo = routeRequestResponseVO.PermitSupSeqNo;
            sessionContext.SupplementNbr = routeRequestResponseVO.SupplementNbr;
            sessionContext.PermitMm = routeRequestResponseVO.PermitMm;
            // The language preference is fixed to "E" whatever the caller uses, so chart values
            // are requested in that language.
            sessionContext.UserLanguagePref = "E";
            sessionContext.PermitCategory = PermitServiceUtil.getPermitCategory(sessionContext.getPermitCd());
            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.PermitAccountNo, sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, sessionContext.PermitMm);
            McsPermitOdowLoadDimDto loadDimensionRecord = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
            List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos = new List<PermitLoadChartValDtoVo>();
            permitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, sessionContext.PermitCd, odSupplementDto.PermitDefSeqNbr, loadDimensionRecord.LoadChartUid, sessionContext.UserLanguagePref);
            return odowServiceLocator.GetSpecialConditionService().ValidateSeasonalxml(sessionContext, odSupplementDto, loadDimensionRecord, permitLoadChartValDtoVos, ReducedLoadRestriction, LoadRestrictedHighway);
            }

        /// <summary>
        /// Computes the single-trip travel date ranges for a start date and route and returns them
        /// as string lists. On validation errors it returns only the start date plus an error
        /// message.
        /// </summary>
        [WebMethod(EnableSession = true)]
        public RestrictionRangeDatesVo GetSingleTripRestrictionDates(DateTime startdate, McsPermitRouteDto mcsPermitRouteDto, int ldUid, string userid, string userLanguagePrefrance, string officeid, string PermitCd, int PermitSeqNbr, int PermitAccountNo, short PermitCcYy, short PermitMm, short SupplementNbr, int PermitSupSeqNo )
        {
            RestrictionRangeDatesVo _RestrictionRangeDatesVo = new RestrictionRangeDatesVo();
            SessionContext sessionContext = new SessionContext();
            sessionContext.UserId = userid;
            sessionContext.UserLanguagePref = userLanguagePrefrance;
            sessionContext.OfficeId = officeid;
            sessionContext.PermitCd = PermitCd; 
            sessionContext.PermitAccountNo = PermitAccountNo;
            sessionContext.Can = PermitAccountNo;
            sessionContext.PermitCcYy = PermitCcYy;
            sessionContext.PermitMm = PermitMm;          
            sessionContext.SupplementNbr = SupplementNbr;
            sessionContext.PermitSupSeqNo = PermitSupSeqNo;
            sessionContext.PermitSeqNbr = PermitSeqNbr;
            AppErrors appErrors = new AppErrors();
            List<DateTime> startdates = new List<DateTime>();
            List<DateTime> enddates = new List<DateTime>();
            bool IsWeekendAllowed = false;
            McsPermitOdowLoadDimDto odLoadDimensionDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(ldUid);
            ODPermitService odPermitService = odowServiceLocator.getPermitService();
            // The trip duration comes from the start date and the route, and it bounds the date
            // map computed next.
            int duration = odPermitService.getSinglePermitDuration(startdate, mcsPermitRouteDto);
            // Weekend travel counts as requested only when the stored permit flag is exactly "Y".
            bool WeekendTravelF = odPermitService.getPermitDto(sessionContext.PermitAccountNo, sessionContext.PermitCd, (int)sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo, sessionContext.PermitMm).WeekendTravelF == "Y";
            // Produces a map of candidate dates to flags and fills appErrors with any rule
            // violations. LaneType and the weekend flag are passed through to the rule checks.
            Dictionary<DateTime, bool> singlePermitDurationMap = odPermitService.getSinglePermitDurationDates(startdate, odLoadDimensionDto, duration, out IsWeekendAllowed,true, appErrors, mcsPermitRouteDto.LaneType, sessionContext, WeekendTravelF);
            // On errors the start list holds only the requested start date and the end list stays
            // empty, so InsertRoute would store MinValue as the expiry.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                startdates.Add(startdate);
                _RestrictionRangeDatesVo.Errormsg = AppUtil.extractString(appErrors);
            }
            else
            {               
                // Splits the date map into parallel start and end lists, one pair per travel
                // range.
                odPermitService.getSingleTripStartDateEndDateList(singlePermitDurationMap, out startdates, out enddates);
            }
            // SpecifyKind leaves the clock value unchanged and only marks the Kind as Utc, so
            // serialization does not shift the dates by the server's time zone.
            for (int index = 0; index < startdates.Count; index++)
            {             
                startdates[index] = DateTime.SpecifyKind(startdates[index], DateTimeKind.Utc);
            }
            for (int index = 0; index < enddates.Count; index++)
            {
                enddates[index] = DateTime.SpecifyKind(enddates[index], DateTimeKind.Utc);
            }
            List<string> _StartDateList = new List<string>();
            List<string> _EndDateList = new List<string>();
            // The strings use AppUtil.DateTimeToString, the format InsertRoute parses back with
            // AppUtil.stringToDateTime.
            for (int index = 0; index < startdates.Count; index++)
            {
                _StartDateList.Add(AppUtil.DateTimeToString(startdates[index]));
            }
            for (int index = 0; index < enddates.Count; index++)
            {
                _EndDateList.Add(AppUtil.DateTimeToString(enddates[index]));
            }
            _RestrictionRangeDatesVo.StartDateList = _StartDateList;
            _RestrictionRangeDatesVo.EndDateList = _EndDateList;
            return _RestrictionRangeDatesVo;           
        }
    }
}
