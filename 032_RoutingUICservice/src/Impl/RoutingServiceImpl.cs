/*
 * Implements the routing service contract by reading restriction data for a route through DAO
 * factory accessors and either returning it directly or handing it to a report builder. For the
 * report, line, point and polygon restrictions are merged into one temporary list, split by their
 * Warning flag, and passed with permanent, escort and seasonal data to RoutingReport, which also
 * fills the page count. Four methods wrap their work in try/catch, log failures as fatal and
 * rethrow a plain Exception whose message names the method, keeping the original as the inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.ServiceModel.Activation;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using GenUtil.Util;
using RoutingDataLayer.Dao;
using RoutingServiceLayer.Service;
using RoutingServiceLayer.Util;

namespace RoutingUIC.service.Impl
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public class RoutingServiceImpl : IRoutingService
    {

        /// <summary>
        /// Logger shared by all calls on this instance; it is used for entry, exit and fatal
        /// failure messages.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(RoutingServiceImpl));

        public void dowork(int intval)
        {
        }

        public string GenerateRoutingDirectionandRestrictionReport(int routeUid, RouteLoadInofVO routeLoadInofVO, List<RouteDirectionsVo> routeDirectionsVos, bool showVoidVoid, ref int totalNoOfPages,int routeSeqNbr)
        {
            string reportPath = "";
            logger.debug("Entering RoutingServiceImpl.GenerateRoutingDirectionandRestrictionReport()");
         
            try
            {
                // All the DAO reads that follow use the same routeUid and routeSeqNbr pair, so the
                // report reflects one sequence of one route.
                List<McsPermitLineRestrictionsDto> mcsPermitLineRestrictionsDtos = RoutingDaoFactory.getGISMcsPermitLineRestrictionsDao().getMcsPermitLineRestrictionsDto(routeUid, routeSeqNbr);
                List<McsPermitPointRestrictionsDto> mcsPermitPointRestrictionsDtos = RoutingDaoFactory.getGISMcsPermitPointRestrictionsDao().getMcsPermitPointRestrictionsDto(routeUid, routeSeqNbr);
                List<McsPermitPolyRestrictionsDto> mcsPermitPolyRestrictionsDtos = RoutingDaoFactory.getGISMcsPermitPolyRestrictionsDao().getMcsPermitPolyRestrictionsDto(routeUid, routeSeqNbr);
                List<PermanantRestrictionDto> permanantRestrictionDtos = RoutingDaoFactory.getGISMCSPermitRouteRestrictionDao().getMcsPermitRouteRestrictionsDto(routeUid, routeSeqNbr);
                RoutingReport routingReport = new RoutingReport();
                // Line, point and polygon restrictions are converted into one combined list before
                // being split below.
                List<TemporaryRestriconsVo> temporaryRestriconsVos = routingReport.convertToTemporaryRestriconsVos(mcsPermitLineRestrictionsDtos, mcsPermitPointRestrictionsDtos, mcsPermitPolyRestrictionsDtos);
               

                // Items are sorted by exact match on Warning, so an item equal to neither constant
                // appears in neither list and is left out of the report.
                List<TemporaryRestriconsVo> temporaryRestriconsVosRestriction = temporaryRestriconsVos.Where(a => a.Warning == SDRSConstants.RESTRICTION).ToList();
                List<TemporaryRestriconsVo> temporaryRestriconsVosWarning = temporaryRestriconsVos.Where(a => a.Warning == SDRSConstants.WARNING).ToList();
                // Escort data arrives as plain strings, not DTOs, and is passed through unchanged.
                List<string> escortByESCORTYPE = RoutingDaoFactory.getGISMcsPermitEscortRestrictionsDao().getMcsPermitEscortRestrictionsDto(routeUid, routeSeqNbr);
                List<McsPermitSeasonalRestrictionsDto> mcsPermitSeasonalRestrictions = RoutingDaoFactory.getGISMcsPermitSeasonalRestrictionsDao().getMcsPermitSeasonalRestrictionsDto(routeUid, routeSeqNbr);

                // The ref page count from the caller is threaded straight into the report builder,
                // so its final value is whatever the builder sets.
                reportPath = routingReport.GenerateRestrictionReport(permanantRestrictionDtos, routeLoadInofVO, routeDirectionsVos, temporaryRestriconsVosRestriction, temporaryRestriconsVosWarning, showVoidVoid, escortByESCORTYPE, mcsPermitSeasonalRestrictions, ref totalNoOfPages);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in RoutingServiceImpl.RoutingServiceImpl.GenerateRoutingDirectionandRestrictionReport():" + e);
                // Any failure in a DAO read or in report generation ends here, so the caller never
                // receives a partial report path.
                throw new Exception("Exception in RoutingServiceImpl.RoutingServiceImpl.GenerateRoutingDirectionandRestrictionReport():" + e.Message, e);
            }
            logger.debug("Exiting RoutingServiceImpl.GenerateRoutingDirectionandRestrictionReport()");
            return reportPath;
        }

        public List<TemporaryRestriconsVo> GetUpcomingRestrictionsExpiration(DateTime processDate)
        {
            // Pass-through with no logging or wrapping, so exceptions from the restriction service
            // reach the caller as they are.
            return RoutingServiceLocator.getGISONRestrictionService().getUpcomingRestriconsExp(processDate);
        }

        public List<PermanantRestrictionDto> getPermanantRestrictionDtoForRestrictionType(int routeUID, string restrictionType)
        {
            logger.debug("Entering in RoutingServiceImpl.getPermanantRestrictionDtoForRestrictionType()");
            // These inputs are collected only to be written into the fatal log message if the
            // lookup fails.
            Dictionary<string,object> inputData=new Dictionary<string, object>();
            inputData.Add("routeUID",routeUID);
            inputData.Add("restrictionType", restrictionType);
            
            // This empty list is replaced by the DAO result; it is what the method would return
            // only if the assignment never ran.
            List<PermanantRestrictionDto> routeRestrictionsList=new List<PermanantRestrictionDto>();
            try {
                routeRestrictionsList = RoutingDaoFactory.getGISMCSPermitRouteRestrictionDao()
                    .getPermanantRestrictionDtoForRestrictionType(routeUID, restrictionType);
                }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in RoutingServiceImpl.getPermanantRestrictionDtoForRestrictionType()-Data[" + StringUtil.GiveStringOfParas(inputData) + "]" + e.Message, e);
                throw new Exception(
                    "Exception in RoutingServiceImpl.getPermanantRestrictionDtoForRestrictionType()" + e.Message, e);
            }
            logger.debug("Ending of RoutingServiceImpl.getPermanantRestrictionDtoForRestrictionType()");
            return routeRestrictionsList;
        }

        public List<McsPermitSeasonalRestrictionsDto> getMcsPermitSeasonalRestrictionsDto(int routeUID,int routeSeqNbr)
        {
            logger.debug("Entering in RoutingServiceImpl.getMcsPermitSeasonalRestrictionsDto()");
            Dictionary<string,object> inputData=new Dictionary<string, object>();
            inputData.Add("routeUID",routeUID);

            List<McsPermitSeasonalRestrictionsDto> routeRestrictionsList=new List<McsPermitSeasonalRestrictionsDto>();
            try {
                // Unlike the report method, this returns the seasonal rows without any filtering
                // by restriction type.
                routeRestrictionsList=RoutingDaoFactory.getGISMcsPermitSeasonalRestrictionsDao().getMcsPermitSeasonalRestrictionsDto(routeUID,routeSeqNbr);
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in RoutingServiceImpl.getMcsPermitSeasonalRestrictionsDto()-Data[" + StringUtil.GiveStringOfParas(inputData) + "]" + e.Message, e);
                throw new Exception(
                    "Exception in RoutingServiceImpl.getMcsPermitSeasonalRestrictionsDto()" + e.Message, e);
            }
            logger.debug("Ending of RoutingServiceImpl.getMcsPermitSeasonalRestrictionsDto()");
            return routeRestrictionsList;
        }

        public bool isSeasonalRestrictionsExists(int routeUID,string seasonalRestrictionType, int routeSeqNbr)
        {
            logger.debug("Entering in RoutingServiceImpl.isSeasonalRestrictionsExists()");
            Dictionary<string,object> inputData=new Dictionary<string, object>();
            inputData.Add("routeUID",routeUID);
            inputData.Add("seasonalRestrictionType",seasonalRestrictionType);

            // Stays false unless a matching row is found, so an empty result or no match both give
            // false.
            bool isExists = false;
            List<McsPermitSeasonalRestrictionsDto> routeRestrictionsList=new List<McsPermitSeasonalRestrictionsDto>();
            try {
                routeRestrictionsList=RoutingDaoFactory.getGISMcsPermitSeasonalRestrictionsDao().getMcsPermitSeasonalRestrictionsDto(routeUID,routeSeqNbr);
                // Guards the filter; for an empty list the method goes straight to returning
                // false.
                if (routeRestrictionsList.Count > 0)
                {
                    // Only the stored type is trimmed before an ordinal, case-sensitive
                    // comparison, so a row holding "X " matches an argument of "X", but an
                    // argument with spaces matches nothing. A null stored type would throw here
                    // and be rethrown through the catch below.
                    var itemCount = routeRestrictionsList.Where(a => a.SeasHwyLoadRestrType.Trim() == seasonalRestrictionType).Count();
                    if (itemCount > 0)
                    {
                        isExists = true;

                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in RoutingServiceImpl.isSeasonalRestrictionsExists()-Data[" + StringUtil.GiveStringOfParas(inputData) + "]" + e.Message, e);
                throw new Exception(
                    "Exception in RoutingServiceImpl.isSeasonalRestrictionsExists()" + e.Message, e);
            }
            logger.debug("Ending of RoutingServiceImpl.isSeasonalRestrictionsExists()");
            return isExists;
        }
    }
}
