#region

using System;
using System.Collections.Generic;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using GenUtil.Util;
using PermitDataLayer.Dao;

#endregion

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Route steps of a permit (MCS_PERMIT_ROUTE). A route is a set of steps under one route uid;
    /// each save adds a step with the next sequence number, and the newest step is the route.
    /// </summary>
    public class McsPermitRouteServiceImpl : McsPermitRouteService
    {
        private static AppLogger logger = new AppLogger(typeof(McsPermitRouteServiceImpl));

        /// <summary>Separator of the stops held in ViaPoints.</summary>
        private const string VIA_POINT_SEPARATOR = "{##}";

        /// <summary>
        /// Writes the route as a new step. A route without a uid (0 or less) gets a new uid and
        /// step 1; otherwise the step follows the highest one of its route. The uid and step
        /// written come back through routeId and routeSeqNbr, and isSuceed tells whether the
        /// insert was done; on failure the error is logged and isSuceed stays false.
        /// </summary>
        public void insertRoute(McsPermitRouteDto mcsPermitRouteDto, SessionContext context, ref int routeId,
            ref int routeSeqNbr, ref bool isSuceed)
        {
            logger.debug("Entering McsPermitRouteServiceImpl.insertRoute()");
            isSuceed = false;
            try
            {
                McsPermitRouteDao routeDao = odowDaoFactory.getMcsPermitRouteDao();
                if (mcsPermitRouteDto.RouteUid <= 0)
                {
                    mcsPermitRouteDto.RouteUid = routeDao.getRouteUID();
                    mcsPermitRouteDto.SeqNbr = 1;
                }
                else
                {
                    mcsPermitRouteDto.SeqNbr = routeDao.getMaxRouteSeqNbr(mcsPermitRouteDto.RouteUid) + 1;
                }
                DateTime now = DateTime.Now;
                mcsPermitRouteDto.CreateTs = now;
                mcsPermitRouteDto.CreateUserid = context.UserId;
                mcsPermitRouteDto.LastUpdTs = now;
                mcsPermitRouteDto.LastUpdUserid = context.UserId;
                mcsPermitRouteDto.OfficeId = context.OfficeId;
                routeDao.insertMcsPermitRouteDto(mcsPermitRouteDto);
                // The new step is logged (insert, after image) as the session's back-out reads it
                // (PermitTransLog.backOutMcsPermitRouteDto deletes it by its uid and step).
                GenServiceLayer.Util.TransLog transLog = new GenServiceLayer.Util.TransLog();
                transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ROUTE, "I", "A", GenServiceLayer.Util.TransLog.BLANK, mcsPermitRouteDto.getString());

                // The supplement the context names is linked to its route (ROUTE_UID), which the
                // permit pages (conditions, verification, billing) read the route by.
                ODSupplementService supplementService = odowServiceLocator.getODSupplementService();
                ODSupplementDto supplementDto = supplementService.getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy,
                    context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                if (supplementDto != null && supplementDto.RouteUid != mcsPermitRouteDto.RouteUid)
                {
                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", GenServiceLayer.Util.TransLog.BLANK, supplementDto.getString());
                    supplementDto.RouteUid = mcsPermitRouteDto.RouteUid;
                    supplementDto.LastUpdTs = now;
                    supplementDto.LastUpdUserId = context.UserId;
                    supplementDto.OfficeId = context.OfficeId;
                    supplementService.updatePermitSup(supplementDto);
                    transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", GenServiceLayer.Util.TransLog.BLANK, supplementDto.getString());
                }

                routeId = mcsPermitRouteDto.RouteUid;
                routeSeqNbr = mcsPermitRouteDto.SeqNbr;
                isSuceed = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitRouteServiceImpl.insertRoute():" + e.Message, e);
            }
            logger.debug("Exiting McsPermitRouteServiceImpl.insertRoute()");
        }

        /// <summary>
        /// The newest step of the route, or null when the route has none.
        /// </summary>
        public McsPermitRouteDto getMaxMcsPermitRouteDto(int routeUid)
        {
            logger.debug("Entering McsPermitRouteServiceImpl.getMaxMcsPermitRouteDto()");
            McsPermitRouteDto mcsPermitRouteDto = null;
            try
            {
                mcsPermitRouteDto = odowDaoFactory.getMcsPermitRouteDao().getMaxMcsPermitRouteDto(routeUid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitRouteServiceImpl.getMaxMcsPermitRouteDto():" + e.Message, e);
                throw new BusinessException("Exception in McsPermitRouteServiceImpl.getMaxMcsPermitRouteDto():" + e.Message, e);
            }
            logger.debug("Exiting McsPermitRouteServiceImpl.getMaxMcsPermitRouteDto()");
            return mcsPermitRouteDto;
        }

        /// <summary>
        /// The stops between origin and destination, one a line, as their full stop text. The
        /// first stop of ViaPoints is the origin and the last the destination, so a route with two
        /// stops or fewer has no via points.
        /// </summary>
        public string getViaPoints(McsPermitRouteDto mcsPermitRouteDto)
        {
            List<string> viaPoints = new List<string>();
            if (mcsPermitRouteDto != null && !StringUtil.isBlank(mcsPermitRouteDto.ViaPoints))
            {
                string[] stops = mcsPermitRouteDto.ViaPoints.Split(new string[] { VIA_POINT_SEPARATOR }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 1; i < stops.Length - 1; i++)
                {
                    RouteStopDto stop = RouteStopDto.setStringObject(stops[i]);
                    if (stop != null)
                    {
                        viaPoints.Add(stop.fullStopString);
                    }
                }
            }
            return string.Join(Environment.NewLine, viaPoints);
        }
    }
}
