/*
 * Builds a summary of a permit application for a work-queue item, stores it as JSON under the
 * given uid and records the insert in the transaction log. Client, contact, assignee, route and
 * travel dates are filled in first. Then the load dimension record and its chart rows supply the
 * overall size, weight and load description. Axle weight rows are merged into runs of equal
 * equipment type and paired with bridge calculation results. The permit load option read at the
 * start decides the path: "OPT-1" uses the dimension record directly, while "OPT-2" and "OPT-3"
 * derive maxima from the chart rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PermitDataLayer.Dao;

using GenDataLayer.Dao;

using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;

using GenServiceLayer.service;
using GenServiceLayer.service.Impl;
using GenServiceLayer.Util;

using PermitGenUtil;
using PermitGenUtil.Util;
using System.Web;
using PermitUICOutbound.Service;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.vo;
using GenUtil.Dto.Routing;
using System.Web.Configuration;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODWorkQueueServiceImpl : ODWorkQueueService
    {
        /// <summary>
        /// Every lookup result is used without a null check except the route, load dimension and
        /// bridge results, so the client, contact, assignment and user records must exist. jsonUid
        /// becomes the stored row's Uid1, and the returned object is the same one that was
        /// serialized.
        /// </summary>
        private ApplicationSummaryVo InsertQueueJsonString(SessionContext context, ODPermitDto odPermitDto, ODSupplementDto odsupplementdto, TransLog translog, ODWorkQueueDto workQueueDto, int jsonUid)
        {
            // Used only for the approval-role lookup when the queue item is assigned to a group
            // rather than a user.
            PermitWorkFlowEditMatrix warFile = new PermitWorkFlowEditMatrix();
            // Replaced for each axle set in the loop near the end, so after the loop it holds the
            // last set's result.
            McsPermitBridgeCalcDto bridgeResults = new McsPermitBridgeCalcDto();
            ApplicationSummaryVo applicationSummaryVo = new ApplicationSummaryVo();
            // One inner list per axle set: under "OPT-2" or "OPT-3" one per distinct axle uid of
            // weight-special chart rows, otherwise exactly one when a load dimension record
            // exists.
            List<List<PermitAxleWgtDtoVo>> permitAxleWgtsList = new List<List<PermitAxleWgtDtoVo>>();
            List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos = new List<PermitLoadChartValDtoVo>();

            string qaMessage = string.Empty;
            EntClientDto clientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());
            McsPermitContactsDto mcsPermitContactsDto = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByContactUid(odPermitDto.ContactUid);
            // Loaded once and used in the axle loop to turn equipment type codes into display
            // text.
            List<CodeTableDto> EquipTypTableDtoList = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
            // The option string steers every branch below and is compared case-insensitively; a
            // value other than the three options still loads the record's own axle set but leaves
            // all four overall dimensions at "N/A".
            string permitLoadOption = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, odsupplementdto.PermitCode, 153, odsupplementdto.PermitDefSeqNbr).PropertyValue;

            applicationSummaryVo.AccountNbr = odsupplementdto.AccountNbr;
            applicationSummaryVo.ApplicationNbr = odsupplementdto.ApplicationNbr;
            applicationSummaryVo.PermitCd = odsupplementdto.PermitCode;
            applicationSummaryVo.LegalName = clientDto.bussClient.BussName;
            applicationSummaryVo.CompanyName = clientDto.bussClient.dbaName;
            // The contact name is HTML-encoded, but the email is stored as it is.
            applicationSummaryVo.ContactName = System.Web.HttpUtility.HtmlEncode(mcsPermitContactsDto.ContactName.ToString());
            applicationSummaryVo.ContactEmail = mcsPermitContactsDto.EmailId.ToString();

            // Shared placeholder for every field that has no source value.
            string defaultVal = "N/A";

            string PrimaryAssignUserEmail = string.Empty, PrimaryAssignUserName = string.Empty;
           // The primary assignment names either a user or a group; a user takes precedence, and
           // the group is used only when the user field is blank.
           McsWorkQueueAssignDto mcsWorkQueueAssignDto= odowServiceLocator.getMcsWorkQueueAssignService().getPrimaryWorkQueueAssignDto(workQueueDto.QueueId);
            if (!StringUtil.isBlank(mcsWorkQueueAssignDto.ASSIGN_TO_USER))
            {
                MvUserDto mvUserDto;
                mvUserDto = GenServiceFactory.getMvUserService().getMvUserDto(Convert.ToString(mcsWorkQueueAssignDto.ASSIGN_TO_USER).Trim());

                // A user with a blank email leaves both the assignee name and the email empty, not
                // "N/A".
                if (!StringUtil.isBlank(mvUserDto.UserEmail))
                {
                    PrimaryAssignUserEmail = mvUserDto.UserEmail;
                    PrimaryAssignUserName = mvUserDto.UserId;
                }

            }
            else
            {
                // Only the first member of the group's approval roles is used, and only when it
                // has an email.
                List<WorkGroup> workGroup = warFile.permitApprovalRoles(mcsWorkQueueAssignDto.ASSIGN_TO_GROUP);
                if (workGroup.Count > 0 && !StringUtil.isBlank(workGroup[0].EmailId))
                {
                    PrimaryAssignUserEmail = workGroup[0].EmailId;
                    char[] charSeparators = new char[] { '@' };
                    // The user name becomes the part of the email before the first '@'.
                    PrimaryAssignUserName = workGroup[0].EmailId.Split(charSeparators)[0];
                }
            }
            applicationSummaryVo.PrimaryAssignUserName = PrimaryAssignUserName;
            applicationSummaryVo.PrimaryAssignUserEmail = PrimaryAssignUserEmail;

            // A missing route sets all four route fields to "N/A"; the distance is the only one
            // not HTML-encoded.
            McsPermitRouteDto mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(odsupplementdto.RouteUid);
            applicationSummaryVo.Origin = HttpUtility.HtmlEncode((mcsPermitRouteDto != null ? mcsPermitRouteDto.Origin : defaultVal));
            applicationSummaryVo.Destination = HttpUtility.HtmlEncode((mcsPermitRouteDto != null ? mcsPermitRouteDto.Destination : defaultVal));
            applicationSummaryVo.ViaRoute = HttpUtility.HtmlEncode((mcsPermitRouteDto != null ? mcsPermitRouteDto.ViaRouteStops : defaultVal));
            applicationSummaryVo.TotalDistance = (mcsPermitRouteDto != null ? mcsPermitRouteDto.TotalDist : defaultVal);


            // Up to three effective/expiry pairs are joined with " and ", testing the third pair
            // first; DateTime.MinValue marks an unset date. With pairs one and two set and pair
            // three unset, the result is "eff1 to exp1 and eff2 to exp2".
            if (odPermitDto.PermitEffDt3 != DateTime.MinValue && odPermitDto.PermitExpDt3 != DateTime.MinValue)
            {
                                                 applicationSummaryVo.TravelDate = StringUtil.DateToString(odPermitDto.PermitEffDT) + " to " + StringUtil.DateToString(odPermitDto.PermitExpDT)
                    + " and " + StringUtil.DateToString(odPermitDto.PermitEffDt2) + " to " + StringUtil.DateToString(odPermitDto.PermitExpDt2)
                    + " and " + StringUtil.DateToString(odPermitDto.PermitEffDt3) + " to " + StringUtil.DateToString(odPermitDto.PermitExpDt3);

            }
            else if (odPermitDto.PermitEffDt2 != DateTime.MinValue && odPermitDto.PermitExpDt2 != DateTime.MinValue)
            {
                                                 applicationSummaryVo.TravelDate = StringUtil.DateToString(odPermitDto.PermitEffDT) + " to " + StringUtil.DateToString(odPermitDto.PermitExpDT)
                    + " and " + StringUtil.DateToString(odPermitDto.PermitEffDt2) + " to " + StringUtil.DateToString(odPermitDto.PermitExpDt2);

            }
            else if (odPermitDto.PermitEffDT != DateTime.MinValue)
            {
                applicationSummaryVo.TravelDate = StringUtil.DateToString(odPermitDto.PermitEffDT) + " to " + StringUtil.DateToString(odPermitDto.PermitExpDT); 
                                                                                        }
            else applicationSummaryVo.TravelDate = defaultVal;


            // With no record, no chart rows or axle sets are loaded, so every dimension, weight
            // and axle field below stays "N/A".
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odsupplementdto.LdUid);
            if (mcsPermitOdowLoadDimDto != null)
            {
                // Chart rows come back in the user's language preference, keyed by the record's
                // load chart uid.
                permitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(
                                                   ODOWSettings.BaseJuris, odsupplementdto.PermitCode, odsupplementdto.PermitDefSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid,context.UserLanguagePref);
                if (StringUtil.equalsIgnoreCaseOr(permitLoadOption, "OPT-2", "OPT-3"))
                {
                    // Only rows flagged as weight-special contribute axle sets, and each axle uid
                    // is fetched once; rows with axle uids 7, 7 and 9 yield two sets.
                    foreach (int axleUid in permitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == "Y").ToList().Select(a => a.AxleUid).Distinct().ToList<int>())
                    {
                        var permitAxleWgtDtos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid);
                        permitAxleWgtsList.Add(permitAxleWgtDtos);

                    }
                }
                else
                {
                    // For any other option, the record's own axle uid gives the single set.
                    List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                    permitAxleWgtsList.Add(permitAxleWgtDtoVos);
                }



            }

            applicationSummaryVo.LoadDesc = defaultVal;
            // "OPT-1" takes width, length and height straight from the dimension record.
            if (mcsPermitOdowLoadDimDto != null && StringUtil.equalsIgnoreCase(permitLoadOption, "OPT-1"))
            {
                applicationSummaryVo.OverallWidth = mcsPermitOdowLoadDimDto.OverAllWidth.ToString();
                applicationSummaryVo.OverallLength = mcsPermitOdowLoadDimDto.OverAllLength.ToString();
                applicationSummaryVo.OverallHeight = mcsPermitOdowLoadDimDto.OverAllHeight.ToString();
                // A group weight of zero or below is shown as the HTA constant text instead of a
                // number.
                if (mcsPermitOdowLoadDimDto.GroupWeight > 0)
                {
                    applicationSummaryVo.OverallWeight = mcsPermitOdowLoadDimDto.GroupWeight.ToString();
                }
                else applicationSummaryVo.OverallWeight = ODOWConstants.AnnualPermitValue.PER_HTA;

                // The description comes from the first chart row only. When the chart has no rows
                // the description stays at the default.
                if (permitLoadChartValDtoVos.Count == 0)
                {
                    applicationSummaryVo.LoadDesc = defaultVal;
                }
                else if ((ODOWConstants.SINGLE_OTHER_LOAD_TYPE).Contains(permitLoadChartValDtoVos.FirstOrDefault().LoadType))
                {
                    applicationSummaryVo.LoadDesc = HttpUtility.HtmlEncode(permitLoadChartValDtoVos.FirstOrDefault().OtherLdCat);
                }
                else
                {
                    // The English column of the code table is used here whatever the user's
                    // language preference.
                    CodeTableDto codeTableDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("SLOADTYP", permitLoadChartValDtoVos.FirstOrDefault().LoadType);
                    applicationSummaryVo.LoadDesc = HttpUtility.HtmlEncode(codeTableDto.TableE);
                }
            }
            else if (permitLoadChartValDtoVos.Count > 0 && StringUtil.equalsIgnoreCaseOr(permitLoadOption, "OPT-2", "OPT-3"))
            {

                // Width is the largest allowed width across all rows and both lane kinds; a
                // two-lane maximum of 4.2 and a multi-lane maximum of 4.5 give 4.5.
                decimal maxTwoLaneWidth = permitLoadChartValDtoVos.Select(a => a.AllwdWidthTwoLane).Max();
                decimal maxMultiLaneWidth = permitLoadChartValDtoVos.Select(a => a.AllwdWidthMultiLane).Max();
                decimal finalAllwdWidth = maxTwoLaneWidth > maxMultiLaneWidth ? maxTwoLaneWidth : maxMultiLaneWidth;

                decimal allwdHeight = permitLoadChartValDtoVos.Select(a => a.AllwdHeight).Max();
                decimal allwdLength = permitLoadChartValDtoVos.Select(a => a.AllwdLength).Max();
                // The dimension record is not null here, because chart rows are only loaded when
                // the record was found.
                double finalGroupWeight = mcsPermitOdowLoadDimDto.GroupWeight;

                // If any row is HTA-only for width, the width is raised to at least the configured
                // HTA width: a chart maximum of 3.8 against a setting of 4.0 gives 4.0, while 4.5
                // stays 4.5. The same rule applies to height and length below. Convert.ToDecimal
                // throws if a setting is not numeric.
                if (permitLoadChartValDtoVos.Where(a => a.WidthHtaOnly == Constants.YES).Count() > 0)
                {
                    finalAllwdWidth = finalAllwdWidth > Convert.ToDecimal(ODOWSettings.HTA_WIDTH) ? finalAllwdWidth : Convert.ToDecimal(ODOWSettings.HTA_WIDTH);
                }
                if (permitLoadChartValDtoVos.Where(a => a.HeightHtaOnly == Constants.YES).Count() > 0)
                {
                    allwdHeight = allwdHeight > Convert.ToDecimal(ODOWSettings.HTA_HEIGHT) ? allwdHeight : Convert.ToDecimal(ODOWSettings.HTA_HEIGHT);
                }
                if (permitLoadChartValDtoVos.Where(a => a.LengthHtaOnly == Constants.YES).Count() > 0)
                {
                    allwdLength = allwdLength > Convert.ToDecimal(ODOWSettings.HTA_LENGTH) ? allwdLength : Convert.ToDecimal(ODOWSettings.HTA_LENGTH);
                }

                applicationSummaryVo.OverallWidth = finalAllwdWidth.ToString();
                applicationSummaryVo.OverallLength = allwdLength.ToString();
                applicationSummaryVo.OverallHeight = allwdHeight.ToString();


                // A zero group weight is replaced by a text constant: the HTA value if any row is
                // weight HTA-only, otherwise the standard annual value for "OPT-2" or the standard
                // project value for "OPT-3".
                if (finalGroupWeight == 0)
                {
                    if (StringUtil.equalsIgnoreCaseOr(permitLoadOption, "OPT-2"))
                    {
                        applicationSummaryVo.OverallWeight = permitLoadChartValDtoVos.Where(a => a.WeightHtaOnly == "Y").Count() > 0 ? ODOWConstants.AnnualPermitValue.PER_HTA : ODOWConstants.AnnualPermitValue.PER_STD_ANNUAL;
                    }
                    else
                    {
                        applicationSummaryVo.OverallWeight = permitLoadChartValDtoVos.Where(a => a.WeightHtaOnly == "Y").Count() > 0 ? ODOWConstants.AnnualPermitValue.PER_HTA : ODOWConstants.AnnualPermitValue.PER_STD_PROJECT;
                    }
                }
                else
                {
                    applicationSummaryVo.OverallWeight = finalGroupWeight.ToString();
                }

                // The description is built from all chart rows, unlike "OPT-1", which reads only
                // the first; only this branch attaches the chart rows to the summary.
                applicationSummaryVo.LoadDesc = generateLoadDesForEmailVoForAnnaulProj(permitLoadChartValDtoVos, null, false, permitLoadOption);
                applicationSummaryVo.permitLoadChartValDtoVos = permitLoadChartValDtoVos;
            }
            else
            {
                // LoadDesc keeps the "N/A" set before the branches.
                applicationSummaryVo.OverallWidth = defaultVal;
                applicationSummaryVo.OverallLength = defaultVal;
                applicationSummaryVo.OverallHeight = defaultVal;
                applicationSummaryVo.OverallWeight = defaultVal;
            }

            // Both axle slots start as "N/A" so that a slot with no axle set still has a value.
            applicationSummaryVo.AxleDescription1 = defaultVal;
            applicationSummaryVo.NormalAgvwr1 = defaultVal;
            applicationSummaryVo.ReducedAgvwr1 = defaultVal;
            applicationSummaryVo.ExceptionalAgvwr1 = defaultVal;

            applicationSummaryVo.AxleDescription2 = defaultVal;
            applicationSummaryVo.NormalAgvwr2 = defaultVal;
            applicationSummaryVo.ReducedAgvwr2 = defaultVal;
            applicationSummaryVo.ExceptionalAgvwr2 = defaultVal;

            if (permitAxleWgtsList.Count > 0)
            {
                // k picks the slot: the first set fills slot 1 and every later set writes slot 2,
                // so with three or more sets the last one's values remain.
                int k = 0;
                foreach (List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos in permitAxleWgtsList)
                {
                    // Consecutive rows with the same equipment type merge into one entry; types A,
                    // A, B, A give three entries with axle counts 2, 1 and 1.
                    List<PermitAxleWgtDtoVo> PermitAxleWgtEquipTypeFlattenedDtos = new List<PermitAxleWgtDtoVo>();
                    PermitAxleWgtDtoVo PreviousPermitAxleWgtDtoVoFlat = null;
                    // Each set needs at least one row, because the bridge lookup after this loop
                    // reads its first element.
                    for (int i = 0; i < permitAxleWgtDtoVos.Count; i++)
                    {
                        var permitAxleWgtDtoVo = permitAxleWgtDtoVos[i];
                        if (i == 0)
                        {
                            // The first row always starts a new entry, whose fields are then
                            // overwritten with display values.
                            PreviousPermitAxleWgtDtoVoFlat = new PermitAxleWgtDtoVo(permitAxleWgtDtoVo);

                            // Known codes get the English text when the language preference is "E"
                            // and the French column otherwise; unknown codes stay as the raw code.
                            if (EquipTypTableDtoList.Where(a => a.TableCode == permitAxleWgtDtoVo.EquipType).Count() > 0)
                            {
                                if (context.UserLanguagePref == "E")
                                {
                                    PreviousPermitAxleWgtDtoVoFlat.EquipType = EquipTypTableDtoList.Find(a => a.TableCode == permitAxleWgtDtoVo.EquipType).TableE;
                                }
                                else
                                {
                                    PreviousPermitAxleWgtDtoVoFlat.EquipType = EquipTypTableDtoList.Find(a => a.TableCode == permitAxleWgtDtoVo.EquipType).TableF;
                                }
                            }
                            else PreviousPermitAxleWgtDtoVoFlat.EquipType = permitAxleWgtDtoVo.EquipType;
                            // AxleNbr counts the axles merged into this entry, starting at 1.
                            PreviousPermitAxleWgtDtoVoFlat.AxleNbr = 1;
                            // A spacing of -1 shows as an empty string, as in later groups.
                            PreviousPermitAxleWgtDtoVoFlat.AxleSpacings = permitAxleWgtDtoVo.InterAxleSpacing == -1 ? string.Empty : permitAxleWgtDtoVo.InterAxleSpacing.ToString();
                            PermitAxleWgtEquipTypeFlattenedDtos.Add(PreviousPermitAxleWgtDtoVoFlat);
                            continue;
                        }

                        var previousPermitAxleWgtDtoVo = permitAxleWgtDtoVos[i - 1];
                        // The comparison uses the raw codes of the source rows, not the translated
                        // text stored in the entry.
                        if (permitAxleWgtDtoVo.EquipType == previousPermitAxleWgtDtoVo.EquipType)//same eqtype
                        {

                            // -1 marks a missing value: while the running total is -1 the next
                            // value replaces it, and after that each value is added with -1
                            // counted as 0. For ratings -1, 5, -1, 3 the total goes -1, 5, 5, 8.
                            if (PreviousPermitAxleWgtDtoVoFlat.MfgRating == -1)
                            {
                                PreviousPermitAxleWgtDtoVoFlat.MfgRating = permitAxleWgtDtoVo.MfgRating;
                            }
                            else PreviousPermitAxleWgtDtoVoFlat.MfgRating = PreviousPermitAxleWgtDtoVoFlat.MfgRating + (permitAxleWgtDtoVo.MfgRating.Equals(-1) ? 0 : permitAxleWgtDtoVo.MfgRating);


                            // Same -1 rule as the rating, applied to the normal load.
                            if (PreviousPermitAxleWgtDtoVoFlat.NormalLoad == -1)
                            {
                                PreviousPermitAxleWgtDtoVoFlat.NormalLoad = permitAxleWgtDtoVo.NormalLoad;
                            }
                            else
                                PreviousPermitAxleWgtDtoVoFlat.NormalLoad = PreviousPermitAxleWgtDtoVoFlat.NormalLoad + (permitAxleWgtDtoVo.NormalLoad.Equals(-1) ? 0 : permitAxleWgtDtoVo.NormalLoad);


                            // Same -1 rule, applied to the reduced load.
                            if (PreviousPermitAxleWgtDtoVoFlat.ReducedLoad == -1)
                            {
                                PreviousPermitAxleWgtDtoVoFlat.ReducedLoad = permitAxleWgtDtoVo.ReducedLoad;
                            }
                            else
                                PreviousPermitAxleWgtDtoVoFlat.ReducedLoad = PreviousPermitAxleWgtDtoVoFlat.ReducedLoad + (permitAxleWgtDtoVo.ReducedLoad.Equals(-1) ? 0 : permitAxleWgtDtoVo.ReducedLoad);


                            // Same -1 rule, applied to the exceptional load.
                            if (PreviousPermitAxleWgtDtoVoFlat.ExceptionalLoad == -1)
                            {
                                PreviousPermitAxleWgtDtoVoFlat.ExceptionalLoad = permitAxleWgtDtoVo.ExceptionalLoad;
                            }
                            else
                                PreviousPermitAxleWgtDtoVoFlat.ExceptionalLoad = PreviousPermitAxleWgtDtoVoFlat.ExceptionalLoad + (permitAxleWgtDtoVo.ExceptionalLoad.Equals(-1) ? 0 : permitAxleWgtDtoVo.ExceptionalLoad);


                            // Same -1 rule, applied to the bridge weight.
                            if (PreviousPermitAxleWgtDtoVoFlat.AllBrdgWgt == -1)
                            {
                                PreviousPermitAxleWgtDtoVoFlat.AllBrdgWgt = permitAxleWgtDtoVo.AllBrdgWgt;
                            }
                            else
                                PreviousPermitAxleWgtDtoVoFlat.AllBrdgWgt = PreviousPermitAxleWgtDtoVoFlat.AllBrdgWgt + (permitAxleWgtDtoVo.AllBrdgWgt.Equals(-1) ? 0 : permitAxleWgtDtoVo.AllBrdgWgt);


                            // Spacings are appended comma-separated, skipping -1 and 0; a first
                            // row with spacing 0 followed by spacings 12 and 15 gives "0, 12, 15".
                            if (permitAxleWgtDtoVo.InterAxleSpacing != -1 && permitAxleWgtDtoVo.InterAxleSpacing != 0)
                            {
                                PreviousPermitAxleWgtDtoVoFlat.AxleSpacings = PreviousPermitAxleWgtDtoVoFlat.AxleSpacings + ", " + permitAxleWgtDtoVo.InterAxleSpacing;
                            }
                            ((McsPermitAxleWgtDto)PreviousPermitAxleWgtDtoVoFlat).AxleNbr++;
                        }
                        else
                        {
                            // A change of equipment type closes the current entry and starts a new
                            // one, set up the same way as the first row.
                            PreviousPermitAxleWgtDtoVoFlat = new PermitAxleWgtDtoVo(permitAxleWgtDtoVo);

                            if (EquipTypTableDtoList.Where(a => a.TableCode == permitAxleWgtDtoVo.EquipType).Count() > 0)
                            {
                                if (context.UserLanguagePref == "E")
                                {
                                    PreviousPermitAxleWgtDtoVoFlat.EquipType = EquipTypTableDtoList.Find(a => a.TableCode == permitAxleWgtDtoVo.EquipType).TableE;
                                }
                                else
                                {
                                    PreviousPermitAxleWgtDtoVoFlat.EquipType = EquipTypTableDtoList.Find(a => a.TableCode == permitAxleWgtDtoVo.EquipType).TableF;
                                }
                            }
                            else PreviousPermitAxleWgtDtoVoFlat.EquipType = permitAxleWgtDtoVo.EquipType;


                            PreviousPermitAxleWgtDtoVoFlat.AxleNbr = 1;
                            PreviousPermitAxleWgtDtoVoFlat.AxleSpacings = permitAxleWgtDtoVo.InterAxleSpacing == -1 ? string.Empty : permitAxleWgtDtoVo.InterAxleSpacing.ToString();
                            PermitAxleWgtEquipTypeFlattenedDtos.Add(PreviousPermitAxleWgtDtoVoFlat);
                        }
                    }
                    // The description is built from the merged entries, not the raw rows.
                    string axleDesc = generateAxleDesForEmailVo(PermitAxleWgtEquipTypeFlattenedDtos, null, false);
                    // Bridge results are keyed by the first row's axle uid; when none exist, the
                    // three values become "0" rather than "N/A".
                    bridgeResults = odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(permitAxleWgtDtoVos[0].AxleUid);
                    if (k == 0)
                    {
                        applicationSummaryVo.PermitAxleWgtDtoVos1 = PermitAxleWgtEquipTypeFlattenedDtos;

                        applicationSummaryVo.AxleDescription1 = axleDesc.ToString();
                        applicationSummaryVo.NormalAgvwr1 = bridgeResults != null ? bridgeResults.NAgvwr.ToString() : "0";
                        applicationSummaryVo.ReducedAgvwr1 = bridgeResults != null ? bridgeResults.RAgvwr.ToString() : "0";
                        applicationSummaryVo.ExceptionalAgvwr1 = bridgeResults != null ? bridgeResults.EAgvwr.ToString() : "0";
                    }
                    else
                    {
                        applicationSummaryVo.PermitAxleWgtDtoVos2 = PermitAxleWgtEquipTypeFlattenedDtos;
                        applicationSummaryVo.AxleDescription2 = axleDesc.ToString();
                        applicationSummaryVo.NormalAgvwr2 = bridgeResults != null ? bridgeResults.NAgvwr.ToString() : "0";
                        applicationSummaryVo.ReducedAgvwr2 = bridgeResults != null ? bridgeResults.RAgvwr.ToString() : "0";
                        applicationSummaryVo.ExceptionalAgvwr2 = bridgeResults != null ? bridgeResults.EAgvwr.ToString() : "0";
                    }
                    k++;
                }




            }


            // The whole summary is serialized, including any chart rows and merged axle lists
            // attached above.
            qaMessage = SerializationUtil.JsonSerializeObject(applicationSummaryVo);
            McsPrmtJsonDataDto prmtJsonDataDto = new McsPrmtJsonDataDto();
            prmtJsonDataDto.Uid1 = jsonUid;
            prmtJsonDataDto.JsonData = qaMessage;
            prmtJsonDataDto.Module = "PermitQueue";
            // Creation and update stamps both use local time from DateTime.Now.
            prmtJsonDataDto.CreateTs = DateTime.Now;
            prmtJsonDataDto.CreateUserId = context.UserId;
            prmtJsonDataDto.LastUpdTs = DateTime.Now;
            prmtJsonDataDto.LastUpdUserId = context.UserId;
            prmtJsonDataDto.WorkStationId = context.WorkstationId;
            prmtJsonDataDto.OfficeId = context.OfficeId;
            // The row is inserted before the log entry is written, so the log records the same
            // data string that was stored.
            PermitDataLayer.Dao.odowDaoFactory.getMcsPrmtJSonDataDao().insertMcsPrmtJsonDataDto(prmtJsonDataDto);
            translog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PRMT_JSON_DATA, "I", "A", TransLog.BLANK, prmtJsonDataDto.getString());
            // The caller gets the same object whose JSON was just stored.
            return applicationSummaryVo;
        }

    }
}
