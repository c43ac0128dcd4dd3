/*
 * Works out which workflow step a permit supplement in the current session should resume at, looks
 * up the service transaction for a session number, and checks whether a work-in-progress
 * supplement may be opened. getNextModule reads the permit keys from the SessionContext and
 * gathers the supplement, permit, work queue, conditions, three permit definition flags and
 * special field values. It then walks an ordered if/else chain in which the first match wins.
 * validateWIP writes its keys into the context before any lookup and collects problems in
 * AppErrors instead of throwing. Unexpected failures in every method are logged and rethrown as
 * BusinessException.
 */
using PermitServiceLayer.Util;
using System;
using System.Collections.Generic;
using GenUtil;
using PermitDataLayer.Dao;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.Routing;
using GenUtil.Dto;
using DaoException = PermitDataLayer.Dao.DaoException;

namespace PermitServiceLayer.Service.Impl
{
    public class ODWorkInProgressServiceImpl : ODWorkInProgressService
    {
        /// <summary>
        /// A single static logger is shared by every instance of this service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODWorkInProgressServiceImpl));

        private ODPermitDao oDPermitDao = null;

        private ODLoadDimensionDao oDLoadDimensionDao = null;

        private ServiceTransDao serviceTransDao = null;

        /// <summary>
        /// The load dimension DAO comes from odowDaoFactory and the service transaction DAO from
        /// GenDaoFactory.
        /// </summary>
        public ODWorkInProgressServiceImpl()
        {
            oDPermitDao = odowDaoFactory.getPermitDao();
            oDLoadDimensionDao = odowDaoFactory.getODLoadDimensionDao();
            serviceTransDao = GenDaoFactory.getServiceTransDao();
        }
        /// <summary>
        /// Returns a step name such as "Billing", "Routing", "LoadandDimension",
        /// "PermitConditions", "SVC" or "permit". It returns an empty string when there is no
        /// supplement, when the supplement state matches none of the checks, when the session's IRP
        /// function is HPT or CPT, or when a route and a queue both exist but none of the three
        /// queue rules applies.
        /// </summary>
        public string getNextModule(SessionContext context)
        {
            logger.debug("Entering in ODWorkInProgressServiceImpl.getNextModule()");
            // This is the default returned when no branch assigns a step.
            string irpFunction = "";
            try
            {
                int permitAccountNo = context.getPermitAccountNo();
                short permitSupplementNo = context.getSupplementNbr();
                short PermitCcYy = context.getPermitCcYy();
                string PermitCd = context.getPermitCd();
                int PermitSupSeqNo = context.getPermitSupSeqNo();
                int PermitSeqNbr = context.PermitSeqNbr;
                short PermitMm = context.PermitMm;
                McsPermitOdowLoadDimDto oDLoadDimensionDto = null;
                ODSupplementDto odSupplementDto = null;
                ODWorkQueueDto odWorkQueueDto = null;
                List<McsPermitOdowCondDtoVo> oDPermitConditionDtoList = null;
                // The category comes from the permit code and is upper-cased before each later
                // comparison against the SVC and CERTIFICATE constants.
                string permitCategory = PermitServiceUtil.getPermitCategory(context.getPermitCd());
                odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(permitAccountNo, PermitCd,
                   PermitCcYy, PermitSupSeqNo, permitSupplementNo, PermitMm);
                ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(permitAccountNo, PermitCd,
                    PermitCcYy, PermitSupSeqNo, PermitMm);
                // The queue lookup needs the supplement, so it is skipped when no supplement exists
                // and the null check below returns an empty string.
                odWorkQueueDto = odSupplementDto != null ? odowServiceLocator.getODWorkQueueService().getWorkQueueDto(odSupplementDto.QueueId) : null;
                oDPermitConditionDtoList = odowServiceLocator.getMcsPermitOdowCondService().
                    getMcsPermitOdowCondDtos(permitAccountNo, PermitCcYy, PermitCd, PermitSupSeqNo,
                    permitSupplementNo, PermitMm, context.PermitSeqNbr);
                // The three definition lookups differ only in their numeric argument. The first
                // gates the Routing branch for a missing route, the second gates LoadandDimension,
                // and the third is used by both the PermitConditions and SVC branches.
                CdPermitDefinitionDto cdPermitDefinitionDto = 
                    odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto
                    (ODOWSettings.BaseJuris, context.getPermitCd().Trim(), 118, PermitSeqNbr);
                CdPermitDefinitionDto cdPermitDefinitionDtoForLoad = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto
                    (ODOWSettings.BaseJuris, context.getPermitCd().Trim(), 117, PermitSeqNbr);
                CdPermitDefinitionDto cdPermitDefinitionDtoForSVC = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto
                    (ODOWSettings.BaseJuris, context.getPermitCd().Trim(), 135, PermitSeqNbr);
                // For SVC-category permits, whether this list is empty decides between
                // PermitConditions (non-empty) and SVC (empty).
                List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueDtoList = odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(permitAccountNo,
                    PermitCd, PermitCcYy, PermitSupSeqNo, permitSupplementNo, 306, 412, PermitMm);
                // Every decision below needs the supplement; without one the method returns an
                // empty string.
                if (odSupplementDto != null)
                {
                    // Indicator "I" or "B", compared ignoring case, goes straight to Billing
                    // whatever the route, queue or conditions hold.
                    if (StringUtil.equalsIgnoreCaseOr(odSupplementDto.getSuppStateInd(), "I", "B"))
                    {
                        irpFunction = "Billing";
                    }
                    else if (StringUtil.equalsIgnoreCase(odPermitDto.getPermitStatus().Trim(), "R") && (StringUtil.equalsIgnoreCase(odSupplementDto.getSuppStateInd().Trim(), "O")))
                    {
                        irpFunction = "Routing";
                    }
                    else if (StringUtil.equals(odSupplementDto.getSuppStateInd(), "O"))
                    {
                        // A zero load dimension uid skips the fetch, which leaves
                        // oDLoadDimensionDto null; later branches read that as no load and
                        // dimension record.
                        if (odSupplementDto.getLdUid() != 0)
                        {
                            oDLoadDimensionDto = oDLoadDimensionDao.fetchLoadDimensionRecord(odSupplementDto.getLdUid());

                        }
                        // This may be null when the supplement has no route. A null route sends
                        // the decision past the queue rules to the branches below.
                        McsPermitRouteDto mcsPermitRouteDto = odowDaoFactory.getMcsPermitRouteDao().getMaxMcsPermitRouteDto(odSupplementDto.RouteUid);
                        // When the session's IRP function is HPT or CPT, no step is chosen and the
                        // result stays empty.
                        if (!StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), "HPT", "CPT"))
                        {
                            // When both a route and a queue exist, only the three rules inside
                            // apply. If none matches, the later branches are not tried and the
                            // result stays empty.
                            if (mcsPermitRouteDto != null && odWorkQueueDto != null)
                            {
                                // An active queue created before the route's last update means the
                                // route changed afterwards. For example, a queue created at 10:00
                                // with a route updated at 10:05 gives Routing.
                                if (odWorkQueueDto.getStatus().Trim() == "A" && odWorkQueueDto.CreateTS < mcsPermitRouteDto.LastUpdTs)
                                {
                                    irpFunction = "Routing";
                                }
                                else if (StringUtil.equalsIgnoreCase(odWorkQueueDto.QueueType, "RouteRequest") && odWorkQueueDto.Status.Trim() == "A")
                                {
                                    irpFunction = "Routing";
                                }
                                else if (!StringUtil.equalsIgnoreCase(odWorkQueueDto.QueueType, "RouteRequest") && 
                                        odWorkQueueDto.CreateTS == mcsPermitRouteDto.LastUpdTs && odWorkQueueDto.Status.Trim() == "A")
                                {
                                    irpFunction = "Billing";
                                }
                            }


                            else if (oDLoadDimensionDto != null && mcsPermitRouteDto == null && cdPermitDefinitionDto
                              != null && cdPermitDefinitionDto.getPropertyValue().Equals("Y") && oDPermitConditionDtoList.Count == 0)
                            {
                                irpFunction = "Routing";
                            }
                            else if (odPermitDto != null && oDLoadDimensionDto == null && cdPermitDefinitionDtoForLoad
                                != null && cdPermitDefinitionDtoForLoad.getPropertyValue().Equals("Y"))
                            {
                                irpFunction = "LoadandDimension";
                            }
                            else if (((oDLoadDimensionDto != null && oDPermitConditionDtoList.Count == 0) ||
                                (mcsPermitSpecialFieldValueDtoList.Count > 0 && permitCategory.ToUpper().
                                Equals(ODOWConstants.PermitCategory.SVC) && oDPermitConditionDtoList.Count == 0)
                                || (cdPermitDefinitionDtoForSVC == null && odPermitDto != null &&
                                oDPermitConditionDtoList.Count == 0 && permitCategory.ToUpper() != ODOWConstants.PermitCategory.CERTIFICATE)))
                            {
                                irpFunction = "PermitConditions";
                            }
                            else if (oDPermitConditionDtoList.Count > 0 || permitCategory.ToUpper().Equals(ODOWConstants.PermitCategory.CERTIFICATE))
                            {
                                irpFunction = "Billing";
                            }
                            else if (mcsPermitSpecialFieldValueDtoList.Count == 0 && odPermitDto != null
                                    && permitCategory.ToUpper().Equals(ODOWConstants.PermitCategory.SVC) &&
                                    cdPermitDefinitionDtoForSVC != null && cdPermitDefinitionDtoForSVC.PropertyValue.
                                    Equals(Constants.YES))
                            {
                                irpFunction = "SVC";
                            }


                            else
                            {
                                // This is the fallback for an open supplement that matched no rule
                                // above.
                                irpFunction = "permit";
                            }
                        }
                    }
                }
            }

            catch (DaoException e)
            {
                // StringUtil.InvokeMethods renders the session context into the log so the failing
                // keys can be seen.
                logger.fatal("Exception in fetching ODWorkInProgressServiceImpl().getNextModule()-Data[" + StringUtil.InvokeMethods(context) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODWorkInProgressServiceImpl.getNextModule() from database." + e.Message, e);
            }

            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODWorkInProgressServiceImpl().getNextModule()-Data[" + StringUtil.InvokeMethods(context) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODWorkInProgressServiceImpl.getNextModule() from database." + e.Message, e);
            }
            logger.debug("Ending ODWorkInProgressServiceImpl().getNextModule() ");
            return irpFunction;
        }

        /// <summary>
        /// Delegates directly to the service transaction DAO. Any failure is wrapped with a fixed
        /// message that, unlike the other methods, does not append the inner exception's message.
        /// </summary>
        public ServiceTransDto getTransactionIdFor(int session_Nbr)
        {
            logger.debug("Entering in WorkInProgressServiceImpl.getTransactionIdFor()");
            Dictionary<String, Object> parasMap = new Dictionary<string, object>();
            parasMap.Add("session_Nbr", session_Nbr);
            ServiceTransDto serviceTransDto = null;
            try
            {
                serviceTransDto = serviceTransDao.getTransactionIdFor(session_Nbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at WorkInProgressServiceImpl.getTransactionIdFor()-Data[" + StringUtil.GiveStringOfParas(parasMap) + "]" + e.Message, e);
                throw new BusinessException("Exception at WorkInProgressServiceImpl.getTransactionIdFor() while fetching ServiceTrans : ", e);
            }
            logger.debug("Ending of WorkInProgressServiceImpl.getTransactionIdFor()");
            return serviceTransDto;
        }

        /// <summary>
        /// Returns every problem found rather than stopping at the first, so an empty AppErrors
        /// means no check failed. The context is updated with the given keys as a side effect.
        /// </summary>
        public AppErrors validateWIP(int accountNbr, string permitCode, short permitYear, int seqNbr, short supNbr, SessionContext context, short permitMm)
        {
            logger.debug("Entering of WorkInProgressServiceImpl.validateWIP()");
            AppErrors appErrors = new AppErrors();
            ODSupplementDto supplementDto = null;
            ODPermitDto oDPermitDto = null;
            try
            {
                // The context is updated before any lookup, so it holds the new keys even if a
                // later lookup throws.
                context.setAccountNumber(accountNbr);
                context.setPermitType(permitCode);
                context.setPermitCcYy(permitYear);
                context.setPermitSupSeqNo(seqNbr);
                context.setSupplementNbr(supNbr);
                context.PermitMm = permitMm;
                // The supplement is read straight from its DAO, while the permit comes through the
                // service locator.
                supplementDto = odowDaoFactory.getODSupplementDao().getSupplement(accountNbr, permitCode, permitYear, seqNbr, supNbr, permitMm);

                oDPermitDto = odowServiceLocator.getPermitService().getPermitDto(accountNbr, permitCode,
               permitYear, seqNbr, permitMm);
                // The web processing check runs only for non-internal sessions that have a
                // supplement.
                if (!context.IsInternal && supplementDto != null)
                {
                    PermitWebProcessDto permitWebProcessDto = odowDaoFactory.getWebProcessDao().getMcsPermitWebProcessDto(accountNbr,
                        permitCode, permitYear, seqNbr, supNbr, permitMm);
                    // A pending web process blocks the supplement unless the permit application
                    // status is "F".
                    if (permitWebProcessDto != null && StringUtil.equalsIgnoreCase(permitWebProcessDto.StatusInd.Trim(),
                       ODOWConstants.WebprocessingStatus.Pending) &&
                        oDPermitDto.PermitAppStatus != "F")
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITWEB07"));
                    }
                }
                // The permit type check and the invoice check are independent, so both messages
                // can be added together.
                if (supplementDto != null)
                {
                    CdPermitTypesDto cdPermitTypesDto = odowDaoFactory.getCdPermitTypesDao().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, permitCode);
                    // Permit type status "C" adds GEN4260.
                    if (cdPermitTypesDto != null && StringUtil.equalsIgnoreCase(cdPermitTypesDto.PermitStatInd.Trim(), "C"))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4260"));
                    }
                    // C# string == compares ordinally, so this state must match the INVOICED
                    // constant exactly, with no trimming or case folding.
                    if (supplementDto.getSuppStateInd() == ODOWConstants.SupplementStatusCode.INVOICED)
                    {
                        DateTime effDateTime = StringUtil.ConvertToDateTime(DateTime.Now);
                        // A payment record for this invoice at the current date adds PERMITBILL18.
                        // That message comes from ErrorMessages, while the others come from
                        // ApplicationMessages.
                        if (GenDaoFactory.getMvCartInvPayDao().getMvCartInvPayDtobyInvIdforCurrentDt(supplementDto.InvoiceNbr, effDateTime) != null)
                        {
                            appErrors.addAppError(IrpSettings.ErrorMessages("PERMITBILL18"));
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in WorkInProgressServiceImpl.validateWIP()-Data[" + StringUtil.InvokeMethods(supplementDto) + "] Exception : " + e);
                throw new BusinessException("Exception in WorkInProgressServiceImpl.validateWIP():" + e.Message, e);
            }
            logger.debug("Ending of WorkInProgressServiceImpl.validateWIP()");
            return appErrors;
        }
    }
}
