/*
 * Builds HTML load-chart tables for email bodies, loads work queue rows by application number, and
 * reassigns those rows to a group and user before sending notifications. The table builder writes
 * one row per current load entry. When highlighting is on, each row is matched to a previous entry
 * by its description, and any cell whose value or "Highway Traffic Act" flag changed is coloured
 * red. Reassignment runs in two passes over the same application numbers. The first pass updates
 * every primary assignment, using the shared SessionContext for per-item session and transaction
 * ids. The second pass re-reads each row and sends a notification only for rows updated in the
 * first pass.
 */
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using PermitDataLayer.Dao;
using PermitGenUtil;
using PermitUICOutbound.Service;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Description   :   This file is used to implement work queue related service call.
    /// </summary>
    public partial class ODWorkQueueServiceImpl : ODWorkQueueService
    {
        /// <summary>
        /// Shared by every part of this partial class; each method logs entry, exit or failures
        /// through it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODWorkQueueServiceImpl));
        /// <summary>
        /// Returns a bordered HTML table with a fixed header and one row per entry of
        /// permitLoadChartValDtoVos, in list order. A null current list throws on Count; an empty
        /// one yields only the header row. With isHighlight false, every cell stays black.
        /// PrevpermitLoadChartValDtoVos only matters when isHighlight is true.
        /// </summary>
        public string generateLoadDesForEmailVoForAnnaulProj(List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos, List<PermitLoadChartValDtoVo> PrevpermitLoadChartValDtoVos, Boolean isHighlight, string panelType)
        {
            SessionContext context = UtilSettings.SessionContext;
            StringBuilder sb = new StringBuilder();
            sb.Append("<table border='1'>");
            sb.Append("<tr style='color: black;'>");
            sb.Append("<th>Authorizing the Movement of</th>");
            sb.Append("<th>Overall Width (m)</th>");
            sb.Append("<th>Overall Length (m)</th>");
            sb.Append("<th>Overall Height (m)</th>");
            sb.Append("<th>Overall Weight (kgs)</th>");
            sb.Append("<th>Rear Overhang (m)</th>");
            sb.Append("</tr>");
            // Counts special-weight rows across the whole table and is pre-incremented, so if rows
            // 2 and 4 are special they read "Special Weights - 1" and "Special Weights - 2".
            int weightSpcCounter = 0;
            // These are inline style attributes spliced directly into each td opening tag.
            string red = "style=\"color:Red\"", black = "style=\"color:Black\"";
            for (int i = 0; i < permitLoadChartValDtoVos.Count; i++)
            {
                sb.Append("<tr>");
                // Every cell starts black, and only the highlight comparison below can turn it
                // red.
                string flagAuthorizingLoad = black, flagWidth = black, flagLength = black, flagHeight = black, flagWeight = black, flagOverhang = black;

                if (isHighlight)
                {
                    PermitLoadChartValDtoVo prevPermitLoadChartValDtoVo = null;

                    if (PrevpermitLoadChartValDtoVos != null)
                    {
                        // Matches on AuthorizingLoadDescE; if two previous entries share a
                        // description, Find returns the first one. A null previous list leaves no
                        // match, so every row is treated as new.
                        prevPermitLoadChartValDtoVo = PrevpermitLoadChartValDtoVos.Find(a => a.AuthorizingLoadDescE == permitLoadChartValDtoVos[i].AuthorizingLoadDescE);
                    }

                    if (prevPermitLoadChartValDtoVo != null)
                    {
                        //Start - Width
                        if (permitLoadChartValDtoVos[i].WidthHtaOnly != prevPermitLoadChartValDtoVo.WidthHtaOnly)
                        {
                            flagWidth = red;
                        }
                        else if (StringUtil.equalsIgnoreCase(panelType, "OPT-2"))
                        {
                            // The OPT-2 panel displays both lane widths, so a change in either one
                            // marks the cell; other panels compare only the two-lane width they
                            // display.
                            if (permitLoadChartValDtoVos[i].AllwdWidthTwoLane != prevPermitLoadChartValDtoVo.AllwdWidthTwoLane || permitLoadChartValDtoVos[i].AllwdWidthMultiLane != prevPermitLoadChartValDtoVo.AllwdWidthMultiLane)
                            {
                                flagWidth = red;
                            }
                        }
                        else
                        {
                            if (permitLoadChartValDtoVos[i].AllwdWidthTwoLane != prevPermitLoadChartValDtoVo.AllwdWidthTwoLane)
                            {
                                flagWidth = red;
                            }
                        }
                        //End - Width

                        //Start - Length
                        if (permitLoadChartValDtoVos[i].LengthHtaOnly != prevPermitLoadChartValDtoVo.LengthHtaOnly)
                        {
                            flagLength = red;
                        }
                        else
                        {
                            if (permitLoadChartValDtoVos[i].AllwdLength != prevPermitLoadChartValDtoVo.AllwdLength)
                            {
                                flagLength = red;
                            }
                        }
                        //End - Length

                        //Start - Height
                        if (permitLoadChartValDtoVos[i].HeightHtaOnly != prevPermitLoadChartValDtoVo.HeightHtaOnly)
                        {
                            flagHeight = red;
                        }
                        else
                        {
                            if (permitLoadChartValDtoVos[i].AllwdHeight != prevPermitLoadChartValDtoVo.AllwdHeight)
                            {
                                flagHeight = red;
                            }
                        }
                        //End - Height

                        //Start - Weight
                        if (permitLoadChartValDtoVos[i].WeightHtaOnly != prevPermitLoadChartValDtoVo.WeightHtaOnly)
                        {
                            flagWeight = red;
                        }
                        else
                        {
                            // Weight compares only the HTA and special-weight flags; WeightEnhOnly
                            // and the panel type are not compared here.
                            if (permitLoadChartValDtoVos[i].WeightSpcOnly != prevPermitLoadChartValDtoVo.WeightSpcOnly)
                            {
                                flagWeight = red;
                            }
                        }
                        //End - Weight

                        if (permitLoadChartValDtoVos[i].RearOverhang != prevPermitLoadChartValDtoVo.RearOverhang)
                        {
                            flagOverhang = red;
                        }
                    }
                    else
                    {
                        // No previous entry with this description means the whole row is new, and
                        // this is the only case where the description cell turns red.
                        flagAuthorizingLoad = red;
                        flagWidth = red;
                        flagLength = red;
                        flagHeight = red;
                        flagWeight = red;
                        flagOverhang = red;
                    }
                }

                sb.Append("<td " + flagAuthorizingLoad + ">"); 
                // Only the description is HTML-encoded; the other cells append values or fixed
                // labels directly.
                sb.Append(HttpUtility.HtmlEncode(permitLoadChartValDtoVos[i].AuthorizingLoadDescE));
                sb.Append("</td>");
                sb.Append("<td " + flagWidth + ">");
                // When the HTA flag equals Constants.YES, the label replaces the numeric width
                // entirely.
                if (permitLoadChartValDtoVos[i].WidthHtaOnly == Constants.YES)
                {
                    sb.Append("Highway Traffic Act");
                }
                else
                {
                    // For example, with OPT-2 and widths 3.5 and 4.2, the cell reads "Two Lane
                    // (m): 3.5<br />Multi Lane (m): 4.2".
                    if (StringUtil.equalsIgnoreCase(panelType, "OPT-2"))
                    {
                        sb.Append("Two Lane (m): " + permitLoadChartValDtoVos[i].AllwdWidthTwoLane.ToString());
                        sb.Append("<br />");
                        sb.Append("Multi Lane (m): " + permitLoadChartValDtoVos[i].AllwdWidthMultiLane.ToString());
                    }
                    else
                    {
                        sb.Append(permitLoadChartValDtoVos[i].AllwdWidthTwoLane);
                    }
                }
                sb.Append("</td>");
                sb.Append("<td " + flagLength + ">");
                if (permitLoadChartValDtoVos[i].LengthHtaOnly == Constants.YES)
                {
                    sb.Append("Highway Traffic Act");
                }
                else
                {
                    sb.Append(permitLoadChartValDtoVos[i].AllwdLength);
                }
                sb.Append("</td>");
                sb.Append("<td " + flagHeight + ">");
                if (permitLoadChartValDtoVos[i].HeightHtaOnly == Constants.YES)
                {
                    sb.Append("Highway Traffic Act");
                }
                else
                {
                    sb.Append(permitLoadChartValDtoVos[i].AllwdHeight);
                }
                sb.Append("</td>");
                sb.Append("<td " + flagWeight + ">");
                // The weight cell shows a category label rather than a number, chosen in this
                // priority: HTA, then special, then enhanced, then Standard Annual for OPT-2, and
                // Standard Project otherwise.
                if (permitLoadChartValDtoVos[i].WeightHtaOnly == Constants.YES)
                {
                    sb.Append("Highway Traffic Act");
                }
                else if (permitLoadChartValDtoVos[i].WeightSpcOnly == Constants.YES)
                {
                    sb.Append("Special Weights - " + ++weightSpcCounter);
                }
                else if (permitLoadChartValDtoVos[i].WeightEnhOnly == Constants.YES)
                {
                    sb.Append("Enhanced Annual Weight");
                }
                else if (StringUtil.equalsIgnoreCase(panelType, "OPT-2"))
                {
                    sb.Append("Standard Annual");
                }
                else
                {
                    sb.Append("Standard Project");
                }
                sb.Append("</td>");
                sb.Append("<td " + flagOverhang + ">");
                // The overhang is always printed as its value, with no HTA substitution.
                sb.Append(permitLoadChartValDtoVos[i].RearOverhang);
                sb.Append("</td>");
                sb.Append("</tr>");
            }
            sb.Append("</table>");

            return sb.ToString();
        }

        /// <summary>
        /// Returns the DAO's rows for the given application numbers unchanged. paramValMap exists
        /// only to print the input in the failure log.
        /// </summary>
        public List<ODWorkQueueDto> getWorkQueueDtoFromApplicationNbrs(List<int> applicationNbrs)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.getWorkQueueDtoFromApplicationNbrs()");
            Dictionary<string, object> paramValMap = new Dictionary<string, object>();
            paramValMap.Add("applicationNbrs", applicationNbrs);

            List<ODWorkQueueDto> workQueueDtos = new List<ODWorkQueueDto>();

            try
            {
                workQueueDtos = odowDaoFactory.getODWorkQueueDao().getWorkQueueDtoFromApplicationNbrs(applicationNbrs);
            }
            catch (Exception e)
            {
                // The failure is logged with the input numbers and rethrown as a BusinessException
                // that keeps the original as its inner exception.
                logger.fatal("Exception while fetching ODWorkQueueServiceImpl.getWorkQueueDtoFromApplicationNbrs()-Data[" + StringUtil.GiveStringOfParas(paramValMap) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODWorkQueueServiceImpl.getWorkQueueDtoFromApplicationNbrs() from database." + e.Message, e);
            }

            logger.debug("Exiting ODWorkQueueServiceImpl.getWorkQueueDtoFromApplicationNbrs()");

            return workQueueDtos;
        }

        /// <summary>
        /// applNbrs must be comma-separated integers. For example, "12,13" gives [12, 13], while ""
        /// or "12,,13" makes int.Parse throw before anything is updated. The returned AppErrors
        /// carries a success message plus any errors from the notifications.
        /// </summary>
        public AppErrors modifyWorkQueueAssignment(SessionContext context, string applNbrs, string assignToGroup, string assignToUser)
        {
            TransLog transLog = new TransLog();
            AppErrors appErrors = new AppErrors();
            var applcationNbss = applNbrs.Split(',').Select(int.Parse).ToList();
            // Rows for all numbers are loaded in one call for the update pass; numbers with no row
            // are simply skipped here.
            var data = odowDaoFactory.getODWorkQueueDao().getWorkQueueDtoFromApplicationNbrs(applcationNbss);
            List<McsWorkQueueAssignDto> mcsWorkQueueAssignDtos = new List<McsWorkQueueAssignDto>();
            foreach (var item in data)
            {
                try
                {
                    ODSupplementDto odSupplementDtoTemp = odowServiceLocator.getODSupplementService().getSupplemetDetailsByQueueId(item.AccountNbr, item.QueueId);
                    // Puts the supplement's session number and transaction id into the shared
                    // context for the duration of this item's update.
                    odowServiceLocator.getPermitService().setSessionNbrAndTransectionIdInContext(context, odSupplementDtoTemp);
                    var mcsWorkQueueAssignDto = odowDaoFactory.getMcsWorkQueueAssignDao().getPrimaryWorkQueueAssignDto(item.QueueId);
                    mcsWorkQueueAssignDto.setAssigntoGroup(assignToGroup);
                    mcsWorkQueueAssignDto.setAssigntoUser(assignToUser);
                    // Status is set to "S" on every reassigned row, along with the update time,
                    // user and office taken from the context.
                    mcsWorkQueueAssignDto.setStatus("S");
                    mcsWorkQueueAssignDto.setLastUpdTs(DateTime.Now);
                    mcsWorkQueueAssignDto.setLastUpdUserId(context.UserId);
                    mcsWorkQueueAssignDto.setOfficeId(context.OfficeId);

                    /*-------------to update in mcs_work_queue_assign Table ----------*/
                    odowServiceLocator.getMcsWorkQueueAssignService().updateWorkQueueAssign(mcsWorkQueueAssignDto);
                    // The notification pass looks up these updated objects by QueueId, so only
                    // rows updated here can trigger a notification.
                    mcsWorkQueueAssignDtos.Add(mcsWorkQueueAssignDto);

                    logger.info(string.Format("- Queue Modifications done. QueueId [ {0} ], AssigntoGroup [ {1} ], AssigntoUser [ {2} ]", item.QueueId, assignToGroup, assignToUser));
                }
                catch (Exception ex)
                {
                    logger.fatal("Exception at ODWorkQueueServiceImpl.modifyWorkQueueAssignment()- item.QueueId [ " + item.QueueId.ToString() + " ]" + ex.Message, ex);
                    // The first failing item ends the method. Later items are not updated and no
                    // notifications are sent.
                    throw ex;
                }
                finally
                {
                    // This runs even when the update throws, so ids from one item never carry into
                    // the next item or into the notification pass.
                    context.SessionNbr = 0;
                    context.TransectionId = 0;
                }
            }
            // Added only once every item has been updated without an exception.
            appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4498"));

            // The target user is loaded once, and the same user data is paired with every
            // notification.
            var mvUserOffline = GenServiceFactory.getMvUserService().getMvUserDto(assignToUser);
            foreach (var item in applcationNbss)
            {
                // Re-queries one application number at a time, so each notification resolves its
                // own queue row. If the number returns no row, workQueueDt is null and no
                // notification is sent for it.
                var workQueueDt = odowDaoFactory.getODWorkQueueDao().getWorkQueueDtoFromApplicationNbrs(new List<int>() { item }).FirstOrDefault();
                // The null check inside the lambda keeps a missing row from throwing; it just
                // yields no match.
                var persistMcsWorkQueueAssignment = mcsWorkQueueAssignDtos.Where(a => workQueueDt != null && a.QUEUE_ID == workQueueDt.QueueId).FirstOrDefault();
                // Only rows updated in the first pass with a positive QueueId are notified.
                if (persistMcsWorkQueueAssignment != null && persistMcsWorkQueueAssignment.QUEUE_ID > 0)
                {
                    // The supplement is fetched again here because its permit code, year, sequence
                    // and account feed the permit, account and client lookups below. The context's
                    // session and transaction ids are already back to zero at this point.
                    ODSupplementDto odSupplementDtoTemp = odowServiceLocator.getODSupplementService().getSupplemetDetailsByQueueId(workQueueDt.AccountNbr, workQueueDt.QueueId);
                    //for notification
                    PermitWorkFlowEditMatrix workFlowEditMatrix = new PermitWorkFlowEditMatrix();
                    string permitTypeDesc = odowDaoFactory.getCdPermitTypesDao().getcdPermitType(odSupplementDtoTemp.PermitCode);
                    ODAccountDto odAccountDto = odowDaoFactory.getAccountDao().getAccountDetailsByAccountNbr(odSupplementDtoTemp.AccountNbr);
                    ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(
                                                                            odSupplementDtoTemp.AccountNbr,
                                                                            odSupplementDtoTemp.PermitCode,
                                                                            odSupplementDtoTemp.PermitYear,
                                                                            odSupplementDtoTemp.SupplimentSeqNbr,
                                                                            odSupplementDtoTemp.PermitMm
                                                                        );
                    EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(odSupplementDtoTemp.AccountNbr);
                    // Pairs the updated assignment with the target user's data for the
                    // notification call.
                    Tuple<McsWorkQueueAssignDto, MvUserDto> tuple = new Tuple<McsWorkQueueAssignDto, MvUserDto>
                                                                        (new McsWorkQueueAssignDto(persistMcsWorkQueueAssignment), new MvUserDto(mvUserOffline));
                    MailSender mailsender = null;
                    // Errors returned for each notification are merged, so one failed notification
                    // does not stop the others.
                    appErrors.addAppErrors(sendEmailNotificationToPrimaryUser(odSupplementDtoTemp, string.Empty, mailsender, string.Empty, workFlowEditMatrix, permitTypeDesc, odAccountDto, context, odPermitDto, entClientDto, tuple));
                }
            }
            // The updates themselves were saved during the first pass, whatever notification
            // errors are returned here.
            return appErrors;
        }
    }
}
