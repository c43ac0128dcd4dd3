/*
 * Fetches routing reports and route restrictions through the RoutingServiceClient WCF proxy rather
 * than the REST helper used by the other services. Each method opens a new proxy, makes one call,
 * and in a finally block aborts the proxy if its channel faulted or closes it otherwise, so no
 * proxy outlives the call. Failures are logged as fatal and rethrown as a plain Exception with the
 * original as InnerException; the finally block runs before that exception leaves the method.
 */
using GenUtil.Dto.Routing;
using GenUtil.Dto.Routing.VO;
using GenUtil.Util;
using GenUtil.Util.Invocation;
using System;
using System.Collections.Generic;
using System.ServiceModel;

namespace PermitUICOutbound.Service.Impl
{
    /// <summary>
    /// Does not derive from BaseInvocation and builds no URL; the proxy's parameterless constructor
    /// takes its endpoint from the application's WCF configuration.
    /// </summary>
    public class RouteServiceImpl : RoutingService
    {
        AppLogger logger = new AppLogger(typeof(ENTPaymentServiceImpl));
        /// <summary>
        /// The report string is produced entirely by the service and returned as is; totalNoOfPages
        /// is passed by ref through the proxy, so the caller's variable ends up holding the value
        /// the service sends back.
        /// </summary>
        public string GenerateRoutingDirectionandRestrictionReport(int routeUid,
            RouteLoadInofVO routeLoadInofVO, List<RouteDirectionsVo> routeDirectionsVos
            , bool showVoidVoid, ref int totalNoOfPages, int RouteSeqNbr)
        {
            logger.debug("Entering RouteServiceImpl.GenerateRoutingDirectionandRestrictionReport()");

            // Declared outside the try so the finally block can still see it; it stays null if the
            // constructor throws, which the null check below handles.
            PermitUICOutbound.RouteService.RoutingServiceClient routingServiceClient = null;
          string base64RoutingRptContent = "";
            try
            {
                // The parameterless constructor reads the endpoint from configuration, so a
                // missing or ambiguous client endpoint makes this line throw.
                routingServiceClient = new RouteService.RoutingServiceClient();
base64RoutingRptContent =  routingServiceClient.GenerateRoutingDirectionandRestrictionReport(routeUid, routeLoadInofVO, routeDirectionsVos, showVoidVoid, ref totalNoOfPages,  RouteSeqNbr);
                

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in RouteServiceImpl.GenerateRoutingDirectionandRestrictionReport():" + exp);
                throw new Exception("Exception in RouteServiceImpl.GenerateRoutingDirectionandRestrictionReport():" + exp.Message, exp);
            }finally
            {
                if (routingServiceClient != null)
                {
                    // Close on a faulted channel would throw, so a faulted proxy is aborted
                    // instead; a healthy one is closed so it ends its session cleanly.
                    if (routingServiceClient.State == CommunicationState.Faulted)
                        routingServiceClient.Abort();
                    else
                        routingServiceClient.Close();
                }
            }
            logger.debug("Exiting RouteServiceImpl.GenerateRoutingDirectionandRestrictionReport()");

            return base64RoutingRptContent;
        }

        public List<PermanantRestrictionDto> getPermanantRestrictionDtoForRestrictionType
            (int routeUID, string restrictionType)
        {
            logger.debug("Entering RouteServiceImpl.getPermanantRestrictionDtoForRestrictionType()");
            PermitUICOutbound.RouteService.RoutingServiceClient routingServiceClient = null;
            // Replaced by the proxy's reply on success; since the catch rethrows, this empty list
            // is never returned on failure.
            List<PermanantRestrictionDto> permanantRestrictionDtos = new List<PermanantRestrictionDto>();
            try
            {
                routingServiceClient = new RouteService.RoutingServiceClient();
                permanantRestrictionDtos = routingServiceClient.getPermanantRestrictionDtoForRestrictionType(routeUID, restrictionType);

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in RouteServiceImpl.getPermanantRestrictionDtoForRestrictionType():" + exp);
                throw new Exception("Exception in RouteServiceImpl.getPermanantRestrictionDtoForRestrictionType():" + exp.Message, exp);
            }finally
            {
                if (routingServiceClient != null)
                {
                    if (routingServiceClient.State == CommunicationState.Faulted)
                        routingServiceClient.Abort();
                    else
                        routingServiceClient.Close();
                }
            }
            logger.debug("Exiting RouteServiceImpl.getPermanantRestrictionDtoForRestrictionType()");

            return permanantRestrictionDtos;
        }


        /// <summary>
        /// Restrictions are selected by both routeUID and RouteSeqNbr, which are passed to the
        /// proxy unchanged.
        /// </summary>
        public List<McsPermitSeasonalRestrictionsDto>
           getMcsPermitSeasonalRestrictionsDto(int routeUID, int RouteSeqNbr)
        {
            logger.debug("Entering RouteServiceImpl.getPermanantRestrictionDtoForRestrictionType()");
            PermitUICOutbound.RouteService.RoutingServiceClient routingServiceClient = null;
            List<McsPermitSeasonalRestrictionsDto> mcsPermitSeasonalRestrictionsDtos =
                new List<McsPermitSeasonalRestrictionsDto>();
            try
            {
                routingServiceClient = new RouteService.RoutingServiceClient();
                mcsPermitSeasonalRestrictionsDtos =
                    routingServiceClient.getMcsPermitSeasonalRestrictionsDto(routeUID, RouteSeqNbr);

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in RouteServiceImpl.getMcsPermitSeasonalRestrictionsDto():" + exp);
                throw new Exception("Exception in RouteServiceImpl.getMcsPermitSeasonalRestrictionsDto():" + exp.Message, exp);
            }finally
            {
                if (routingServiceClient != null)
                {
                    if (routingServiceClient.State == CommunicationState.Faulted)
                        routingServiceClient.Abort();
                    else
                        routingServiceClient.Close();
                }
            }
            logger.debug("Exiting RouteServiceImpl.getMcsPermitSeasonalRestrictionsDto()");

            return mcsPermitSeasonalRestrictionsDtos;
        }


        /// <summary>
        /// Returns the service's yes/no answer for the given route, seasonal restriction type and
        /// sequence number; the false start value is never used as a fallback because errors are
        /// rethrown.
        /// </summary>
        public bool isSeasonalRestrictionsExists(int routeUID, string seasonalRestrictionType, int RouteSeqNbr)
        {
            logger.debug("Entering RouteServiceImpl.isSeasonalRestrictionsExists()");
            PermitUICOutbound.RouteService.RoutingServiceClient routingServiceClient = null;
            bool isSeasonslRestriction = false;
            try
            {
                routingServiceClient = new RouteService.RoutingServiceClient();
                isSeasonslRestriction =
                    routingServiceClient.isSeasonalRestrictionsExists(routeUID, seasonalRestrictionType, RouteSeqNbr);

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in RouteServiceImpl.isSeasonalRestrictionsExists():" + exp);
                throw new Exception("Exception in RouteServiceImpl.isSeasonalRestrictionsExists():" + exp.Message, exp);
            }finally
            {
                // Same cleanup as above: abort when faulted, close otherwise.
                if (routingServiceClient != null)
                {
                    if (routingServiceClient.State == CommunicationState.Faulted)
                        routingServiceClient.Abort();
                    else
                        routingServiceClient.Close();
                }
            }
            logger.debug("Exiting RouteServiceImpl.isSeasonalRestrictionsExists()");

            return isSeasonslRestriction;
        }


    }
}
