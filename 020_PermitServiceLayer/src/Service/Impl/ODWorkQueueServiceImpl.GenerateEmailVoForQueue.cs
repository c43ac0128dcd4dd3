/*
 * Builds the EmailVo for a work-queue email from a permit supplement and its current permit
 * record. It fills in identifiers and help numbers, route text, validity periods, overall
 * dimensions and weight, up to two grouped axle tables with bridge calculation values, comments,
 * the contact, and an HTML list of conditions. A permit-definition property read up front, the
 * responsible option, steers most choices: OPT-1 uses the single load dimension record, OPT-2 and
 * OPT-3 aggregate load chart values, and other cases get N/A dimensions. The load dimension, load
 * chart and axle-weight reads come first because the dimension, axle and condition sections all
 * reuse their results.
 */
using GenUtil.Dto.Routing;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.OO.Vo;
using GenServiceLayer.service;
using PermitDataLayer;
using ExcelUtility;
using System.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using PermitServiceLayer.Util;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODWorkQueueServiceImpl : ODWorkQueueService
    {
        /// <summary>
        /// Returns a new EmailVo; the inputs are only read, and every lookup goes through
        /// odowServiceLocator or GenServiceFactory.
        /// </summary>
        public EmailVo generateEmailVoForQueue(ODSupplementDto odsupplementdto, ODPermitDto odPermitDtoCurrent, SessionContext context)
        {
            EmailVo emailVo = new EmailVo();
            emailVo.AccountNbr = odsupplementdto.AccountNbr;
            emailVo.ApplicationNbr = odsupplementdto.ApplicationNbr;
            emailVo.PermitCd = odsupplementdto.PermitCode;
            // The login link is the configured application base URL with a fixed login path
            // appended.
            string applurl = UtilSettings.ApplicationUrl + "/Login/ProcessRequest/Login";
            emailVo.ApplUrl = applurl;

            // English and French help numbers are both copied, so the template can choose either
            // language.
            emailVo.MTOContactNo = ODOWSettings.TelNoHelp;
            emailVo.MTOContactNo_Fr = ODOWSettings.TelNoHelp_Fr;


            // Either lookup may return null: a null route makes each route field "N/A", and a null
            // load dimension record leaves the load chart and axle lists empty.
            McsPermitRouteDto mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(odsupplementdto.RouteUid);
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odsupplementdto.LdUid);
            // Each inner list is one axle table. Only the first table and the last later table
            // reach the email, because table 0 fills set 1 and every later table overwrites set 2.
            List<List<PermitAxleWgtDtoVo>> mcsPermitAxleWgtDtoVosList = new List<List<PermitAxleWgtDtoVo>>();
            List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos = new List<PermitLoadChartValDtoVo>();
            // Reassigned once per axle table below; this initial instance is never read.
            McsPermitBridgeCalcDto mcsPermitBridgeCalcDto = new McsPermitBridgeCalcDto();
            // Placeholder used for every field that has no source data, and as the fallback for
            // empty lists.
            string _naStr = "N/A";
            //Get REsponsible option from condition
            string responsible = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, odsupplementdto.PermitCode, 153, odsupplementdto.PermitDefSeqNbr).PropertyValue;

            // Load chart values and axle weights are fetched only when a load dimension record
            // exists. A non-empty chart list later therefore implies that this record is non-null.
            if (mcsPermitOdowLoadDimDto != null)
            {
                // The chart values belong to the permit definition and the load chart named on the
                // dimension record, in the user's language preference.
                permitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, odsupplementdto.PermitCode, odsupplementdto.PermitDefSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);
                // For OPT-2 or OPT-3 there is one axle table per distinct AxleUid among chart
                // values flagged WeightSpcOnly "Y". For example, flagged rows with axle uids 7, 7
                // and 9 give two tables. With no flagged rows no table is added and the axle
                // fields stay "N/A".
                if (StringUtil.equalsIgnoreCaseOr(responsible, new string[] { "OPT-2", "OPT-3" }))
                {
                    List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtoVos = new List<PermitAxleWgtDtoVo>();
                    var loadChartUids = permitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == "Y").ToList().Select(a => a.AxleUid).Distinct().ToList();
                    foreach (var loadChartUido in loadChartUids)
                    {
                        List<PermitAxleWgtDtoVo> tempList = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(loadChartUido);
                        mcsPermitAxleWgtDtoVosList.Add(tempList);
                    }
                }
                else
                {
                    // For any other option there is a single axle table, taken from the AxleUid on
                    // the dimension record.
                    List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtoVos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                    mcsPermitAxleWgtDtoVosList.Add(mcsPermitAxleWgtDtoVos);
                }
            }


            // HtmlEncode then convert to string
            var codeTableEquipType = GenServiceFactory.getCodeTableService().getAllCodeTable("OEQUPTYP");
            // Route texts are HTML-encoded before they go into the email body; the "N/A"
            // placeholder encodes to itself.
            emailVo.Origin = HttpUtility.HtmlEncode(mcsPermitRouteDto != null ? mcsPermitRouteDto.Origin : _naStr);
            emailVo.Destination = HttpUtility.HtmlEncode(mcsPermitRouteDto != null ? mcsPermitRouteDto.Destination : _naStr);
            emailVo.RouteVia = HttpUtility.HtmlEncode(mcsPermitRouteDto != null ? mcsPermitRouteDto.ViaRouteStops : _naStr);

            // Distance is copied without HTML encoding.
            emailVo.TotalDistance = mcsPermitRouteDto != null ? mcsPermitRouteDto.TotalDist : _naStr;
            // DateTime.MinValue marks an unset date. The furthest fully set pair decides the text:
            // a set third pair joins all three periods with " and ", a set second pair joins two,
            // and otherwise the first period is used when its effective date is set. For example,
            // when only Eff2 and Exp2 are set beyond the first pair, the text is "eff1 to exp1 and
            // eff2 to exp2".
            if (odPermitDtoCurrent.PermitEffDt3 != DateTime.MinValue && odPermitDtoCurrent.PermitExpDt3 != DateTime.MinValue)
                emailVo.DatePeriod = StringUtil.DateToString(odPermitDtoCurrent.PermitEffDT) + " to " + StringUtil.DateToString(odPermitDtoCurrent.PermitExpDT) + " and "
                + StringUtil.DateToString(odPermitDtoCurrent.PermitEffDt2) + " to " + StringUtil.DateToString(odPermitDtoCurrent.PermitExpDt2) + " and "
                + StringUtil.DateToString(odPermitDtoCurrent.PermitEffDt3) + " to " + StringUtil.DateToString(odPermitDtoCurrent.PermitExpDt3);
            else if (odPermitDtoCurrent.PermitEffDt2 != DateTime.MinValue && odPermitDtoCurrent.PermitExpDt2 != DateTime.MinValue)
                emailVo.DatePeriod = StringUtil.DateToString(odPermitDtoCurrent.PermitEffDT) + " to " + StringUtil.DateToString(odPermitDtoCurrent.PermitExpDT) + " and "
                + StringUtil.DateToString(odPermitDtoCurrent.PermitEffDt2) + " to " + StringUtil.DateToString(odPermitDtoCurrent.PermitExpDt2);
            else if (odPermitDtoCurrent.PermitEffDT != DateTime.MinValue)

                emailVo.DatePeriod = StringUtil.DateToString(odPermitDtoCurrent.PermitEffDT) + " to " + StringUtil.DateToString(odPermitDtoCurrent.PermitExpDT);
            else
                emailVo.DatePeriod = _naStr;

            // Default that only the OPT-1 and OPT-2/OPT-3 branches below overwrite.
            emailVo.LoadDesc = _naStr;

            // OPT-1 with a dimension record reports the record's own dimensions directly.
            if (mcsPermitOdowLoadDimDto != null && StringUtil.equalsIgnoreCase(responsible, "OPT-1"))
            {
                emailVo.OverallWidth = mcsPermitOdowLoadDimDto.OverAllWidth.ToString();
                emailVo.OverallLength = mcsPermitOdowLoadDimDto.OverAllLength.ToString();
                emailVo.OverallHeight = mcsPermitOdowLoadDimDto.OverAllHeight.ToString();
                // A positive group weight is shown as its number; zero or less shows the PER_HTA
                // constant instead.
                if (mcsPermitOdowLoadDimDto.GroupWeight > 0d)
                    emailVo.OverallWeight = mcsPermitOdowLoadDimDto.GroupWeight.ToString();
                else
                    emailVo.OverallWeight = ODOWConstants.AnnualPermitValue.PER_HTA;

                // The description comes from the first chart value. It is "N/A" when there are
                // none, the encoded OtherLdCat text when the load type is in
                // SINGLE_OTHER_LOAD_TYPE, and otherwise the SLOADTYP code-table text.
                if (permitLoadChartValDtoVos.Count == 0)
                    emailVo.LoadDesc = _naStr;
                else if (ODOWConstants.SINGLE_OTHER_LOAD_TYPE.Contains(permitLoadChartValDtoVos.FirstOrDefault().LoadType))
                    emailVo.LoadDesc = HttpUtility.HtmlEncode(permitLoadChartValDtoVos.FirstOrDefault().OtherLdCat);
                else
                {
                    // The English code-table column TableE is used whatever the user's language
                    // preference.
                    CodeTableDto codeTable = GenServiceFactory.getCodeTableService().getCodeTableDesc("SLOADTYP", permitLoadChartValDtoVos.FirstOrDefault().LoadType);
                    emailVo.LoadDesc = HttpUtility.HtmlEncode(codeTable.TableE);
                }
            }
            else if (permitLoadChartValDtoVos.Count > 0
                && StringUtil.equalsIgnoreCaseOr(responsible, new string[] { "OPT-2", "OPT-3" }))
            {
                // The width is the larger of the two lane-width maxima. For example, a two-lane
                // maximum of 4.2 and a multi-lane maximum of 4.5 give 4.5.
                decimal W1 = permitLoadChartValDtoVos.Select(a => a.AllwdWidthTwoLane).Max();
                decimal W2 = permitLoadChartValDtoVos.Select(a => a.AllwdWidthMultiLane).Max();
                decimal width = W1 > W2 ? W1 : W2;
                // Height and length are maxima over all chart values, taken independently of each
                // other.
                decimal height = permitLoadChartValDtoVos.Select(a => a.AllwdHeight).Max();
                decimal length = permitLoadChartValDtoVos.Select(a => a.AllwdLength).Max();
                // This branch needs a non-empty chart list, which only the dimension-record path
                // fills, so the record is available here.
                var weight = mcsPermitOdowLoadDimDto.GroupWeight;
                // When any chart value marks width as HTA-only, width is raised to at least the
                // configured HTA width. With a setting of 3.5, a width of 3.0 becomes 3.5 and a
                // width of 4.0 stays 4.0. Height and length follow the same rule below.
                if (permitLoadChartValDtoVos.Where(a => a.WidthHtaOnly == Constants.YES).Count() > 0)
                    width = width > Convert.ToDecimal(ODOWSettings.HTA_WIDTH) ? width : Convert.ToDecimal(ODOWSettings.HTA_WIDTH);
                // The same floor is applied to height, using the HTA height setting.
                if (permitLoadChartValDtoVos.Where(a => a.HeightHtaOnly == Constants.YES).Count() > 0)
                    height = height > Convert.ToDecimal(ODOWSettings.HTA_HEIGHT) ? height : Convert.ToDecimal(ODOWSettings.HTA_HEIGHT);
                // The same floor is applied to length, using the HTA length setting.
                if (permitLoadChartValDtoVos.Where(a => a.LengthHtaOnly == Constants.YES).Count() > 0)
                    length = length > Convert.ToDecimal(ODOWSettings.HTA_LENGTH) ? length : Convert.ToDecimal(ODOWSettings.HTA_LENGTH);

                // Decimal values are turned into text with the current culture's formatting.
                emailVo.OverallWidth = width.ToString();
                emailVo.OverallLength = length.ToString();
                emailVo.OverallHeight = height.ToString();
                // A zero group weight is replaced by a constant. PER_HTA is used when any chart
                // value is WeightHtaOnly "Y". Otherwise OPT-2 gets PER_STD_ANNUAL and the
                // remaining option gets PER_STD_PROJECT.
                if (weight == 0d)
                {
                    if (StringUtil.equalsIgnoreCaseOr(responsible, new string[] { "OPT-2" }))
                        emailVo.OverallWeight = permitLoadChartValDtoVos.Where(a => a.WeightHtaOnly == "Y").Count() > 0 ? ODOWConstants.AnnualPermitValue.PER_HTA : ODOWConstants.AnnualPermitValue.PER_STD_ANNUAL;
                    else // for OT3
                        emailVo.OverallWeight = permitLoadChartValDtoVos.Where(a => a.WeightHtaOnly == "Y").Count() > 0 ? ODOWConstants.AnnualPermitValue.PER_HTA : ODOWConstants.AnnualPermitValue.PER_STD_PROJECT;
                }
                else
                    emailVo.OverallWeight = weight.ToString();

                // The helper gets the full chart list and the responsible option, so its text can
                // differ between OPT-2 and OPT-3.
                emailVo.LoadDesc = generateLoadDesForEmailVoForAnnaulProj(permitLoadChartValDtoVos, null, false, responsible);

                // The raw chart values are attached so the template can render them as well as the
                // aggregates.
                emailVo.permitLoadChartValDtoVos = permitLoadChartValDtoVos;
            }
            else
            {
                // Reached for OPT-1 without a dimension record, for OPT-2/OPT-3 with no chart
                // values, and for any other option.
                emailVo.OverallWidth = _naStr;
                emailVo.OverallLength = _naStr;
                emailVo.OverallHeight = _naStr;
                emailVo.OverallWeight = _naStr;
            }

            //Axle Table Data
            emailVo.AxleDesc1 = _naStr;
            // All axle and bridge fields start as "N/A", so an absent table still renders.
            emailVo.NAgvwr1 = _naStr;
            emailVo.RAgvwr1 = _naStr;
            emailVo.EAgvwr1 = _naStr;
            emailVo.AxleDesc2 = _naStr;
            emailVo.NAgvwr2 = _naStr;
            emailVo.RAgvwr2 = _naStr;
            emailVo.EAgvwr2 = _naStr;
            // Each raw axle table is collapsed into grouped rows, one per run of consecutive axles
            // with the same equipment type code.
            if (mcsPermitAxleWgtDtoVosList.Count > 0)
            {
                // Position of the table being processed; it decides whether set 1 or set 2 is
                // filled.
                int currentTable = 0;
                foreach (var mcsPermitAxleWgtDtoVos in mcsPermitAxleWgtDtoVosList)
                {
                    // newList holds the grouped rows of this table; currentItem is the group still
                    // being accumulated.
                    List<PermitAxleWgtDtoVo> newList = new List<PermitAxleWgtDtoVo>();
                    PermitAxleWgtDtoVo currentItem = null;
                    for (int i = 0; i < mcsPermitAxleWgtDtoVos.Count; i++)
                    {
                        var item = mcsPermitAxleWgtDtoVos[i];
                        // The first axle always opens a group.
                        if (i == 0)
                        {
                            currentItem = new PermitAxleWgtDtoVo();
                            // The equipment type code is translated through the OEQUPTYP code
                            // table: English text when the preference is "E", French text
                            // otherwise. A code not found in the table is kept as is.
                            if (codeTableEquipType.Where(a => a.TableCode == item.EquipType).Count() > 0)
                            {
                                if (context.UserLanguagePref == "E")
                                    currentItem.EquipType = codeTableEquipType.Find(a => a.TableCode == item.EquipType).TableE;
                                else
                                    currentItem.EquipType = codeTableEquipType.Find(a => a.TableCode == item.EquipType).TableF;
                            }
                            else
                                currentItem.EquipType = item.EquipType;

                            // AxleNbr counts the axles merged into this group.
                            currentItem.AxleNbr = 1;
                            currentItem.TireWidth = item.TireWidth;
                            currentItem.NbrOfTires = item.NbrOfTires;
                            currentItem.MfgRating = item.MfgRating;
                            currentItem.NormalLoad = item.NormalLoad;
                            currentItem.ReducedLoad = item.ReducedLoad;
                            currentItem.ExceptionalLoad = item.ExceptionalLoad;
                            currentItem.NormalBrdgFact = item.NormalBrdgFact;
                            currentItem.ReducedBrdgFact = item.ReducedBrdgFact;
                            currentItem.ExceptionalBrdgFact = item.ExceptionalBrdgFact;
                            currentItem.AllBrdgWgt = item.AllBrdgWgt;
                            // An InterAxleSpacing of -1 means no spacing and becomes an empty
                            // string.
                            currentItem.AxleSpacings = item.InterAxleSpacing != -1 ? item.InterAxleSpacing.ToString() : string.Empty;
                            newList.Add(currentItem);
                        }
                        else
                        {
                            // The comparison is with the previous raw row's code, so only
                            // consecutive runs merge. For example, types A, A, B, A give three
                            // groups with 2, 1 and 1 axles.
                            var oldItem = mcsPermitAxleWgtDtoVos[i - 1];
                            if (item.EquipType == oldItem.EquipType)
                            {
                                // In all five sums, -1 means no value. An accumulated -1 is
                                // replaced by the item's value; otherwise the item is added, with
                                // -1 counted as 0. For example, loads -1, 5, -1, 3 accumulate as
                                // -1, 5, 5, 8. Tire and bridge-factor fields keep the first axle's
                                // values.
                                if (currentItem.MfgRating == -1)
                                    currentItem.MfgRating = item.MfgRating;
                                else
                                    currentItem.MfgRating = currentItem.MfgRating + (item.MfgRating.Equals(-1) ? 0 : item.MfgRating);
                                if (currentItem.NormalLoad == -1)
                                    currentItem.NormalLoad = item.NormalLoad;
                                else
                                    currentItem.NormalLoad = currentItem.NormalLoad + (item.NormalLoad.Equals(-1) ? 0 : item.NormalLoad);
                                if (currentItem.ReducedLoad == -1)
                                    currentItem.ReducedLoad = item.ReducedLoad;
                                else
                                    currentItem.ReducedLoad = currentItem.ReducedLoad + (item.ReducedLoad.Equals(-1) ? 0 : item.ReducedLoad);
                                if (currentItem.ExceptionalLoad == -1)
                                    currentItem.ExceptionalLoad = item.ExceptionalLoad;
                                else
                                    currentItem.ExceptionalLoad = currentItem.ExceptionalLoad + (item.ExceptionalLoad.Equals(-1) ? 0 : item.ExceptionalLoad);
                                if (currentItem.AllBrdgWgt == -1)
                                    currentItem.AllBrdgWgt = item.AllBrdgWgt;
                                else
                                    currentItem.AllBrdgWgt = currentItem.AllBrdgWgt + (item.AllBrdgWgt.Equals(-1) ? 0 : item.AllBrdgWgt);
                                // Spacings of -1 or 0 are skipped; the others are appended
                                // comma-separated. For example, "3.1" followed by 1.4 becomes
                                // "3.1, 1.4".
                                if (item.InterAxleSpacing != -1 && item.InterAxleSpacing != 0)
                                    currentItem.AxleSpacings = currentItem.AxleSpacings + ", " + item.InterAxleSpacing;
                                // The count is incremented only when an axle joins the current
                                // group.
                                currentItem.AxleNbr = currentItem.AxleNbr + 1;
                            }
                            else
                            {
                                // A change of equipment type closes the current group and opens a
                                // new one, initialised like the first axle.
                                currentItem = new PermitAxleWgtDtoVo();
                                if (codeTableEquipType.Where(a => a.TableCode == item.EquipType).Count() > 0)
                                {
                                    if (context.UserLanguagePref == "E")
                                        currentItem.EquipType = codeTableEquipType.Find(a => a.TableCode == item.EquipType).TableE;
                                    else
                                        currentItem.EquipType = codeTableEquipType.Find(a => a.TableCode == item.EquipType).TableF;
                                }
                                else
                                    currentItem.EquipType = item.EquipType;
                                currentItem.AxleNbr = 1;
                                currentItem.TireWidth = item.TireWidth;
                                currentItem.NbrOfTires = item.NbrOfTires;
                                currentItem.MfgRating = item.MfgRating;
                                currentItem.NormalLoad = item.NormalLoad;
                                currentItem.ReducedLoad = item.ReducedLoad;
                                currentItem.ExceptionalLoad = item.ExceptionalLoad;
                                currentItem.NormalBrdgFact = item.NormalBrdgFact;
                                currentItem.ReducedBrdgFact = item.ReducedBrdgFact;
                                currentItem.ExceptionalBrdgFact = item.ExceptionalBrdgFact;
                                currentItem.AllBrdgWgt = item.AllBrdgWgt;
                                currentItem.InterAxleSpacing = item.InterAxleSpacing;
                                currentItem.AxleSpacings = item.InterAxleSpacing != -1 ? item.InterAxleSpacing.ToString() : string.Empty;
                                newList.Add(currentItem);
                            }
                        }
                    }
                    // The description is built from the grouped rows, not the raw axle rows.
                    String axleDescription = generateAxleDesForEmailVo(newList, null, false);
                    // The bridge calculation uses the AxleUid of the table's first raw row. A null
                    // result makes all three values "0" rather than "N/A".
                    mcsPermitBridgeCalcDto = odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(mcsPermitAxleWgtDtoVos[0].AxleUid);
                    // Table 0 fills set 1; later tables fill set 2.
                    if (currentTable == 0)
                    {
                        emailVo.PermitAxleWgtDtoVos1 = newList;
                        emailVo.AxleDesc1 = axleDescription.ToString();
                        emailVo.NAgvwr1 = mcsPermitBridgeCalcDto == null ? "0" : mcsPermitBridgeCalcDto.NAgvwr.ToString();
                        emailVo.RAgvwr1 = mcsPermitBridgeCalcDto == null ? "0" : mcsPermitBridgeCalcDto.RAgvwr.ToString();
                        emailVo.EAgvwr1 = mcsPermitBridgeCalcDto == null ? "0" : mcsPermitBridgeCalcDto.EAgvwr.ToString();
                    }
                    else
                    {
                        emailVo.PermitAxleWgtDtoVos2 = newList;
                        emailVo.AxleDesc2 = axleDescription.ToString();
                        emailVo.NAgvwr2 = mcsPermitBridgeCalcDto == null ? "0" : mcsPermitBridgeCalcDto.NAgvwr.ToString();
                        emailVo.RAgvwr2 = mcsPermitBridgeCalcDto == null ? "0" : mcsPermitBridgeCalcDto.RAgvwr.ToString();
                        emailVo.EAgvwr2 = mcsPermitBridgeCalcDto == null ? "0" : mcsPermitBridgeCalcDto.EAgvwr.ToString();
                    }
                    // Advances the table index so that every table after the first goes to set 2.
                    currentTable++;
                }
            }

            // The comments helper reads the supplement and the route (which may be null) and
            // writes into emailVo.
            setCommentsInEmailVo(odsupplementdto, emailVo, mcsPermitRouteDto);
            // The category is derived from the permit code alone.
            emailVo.PermitCategory = PermitServiceUtil.getPermitCategory(odsupplementdto.PermitCode);

            //Contact Name
            McsPermitContactsDto mcsPermitContactsDto = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByContactUid(odPermitDtoCurrent.ContactUid);
            // The contact is found by the current permit's ContactUid. Its name is HTML-encoded;
            // its email address is not.
            emailVo.ContactName = HttpUtility.HtmlEncode(mcsPermitContactsDto.ContactName.ToString());
            emailVo.ContactEmail = mcsPermitContactsDto.EmailId.ToString();
            // Business detail display is always on, and the conditions default to "N/A" until one
            // of the branches below sets them.
            emailVo.IsDisplayBFDetails = Constants.YES;
            emailVo.Conditions = _naStr;

            // The flag chooses where conditions come from. When true, they come from linked
            // permits named by VCE file numbers; when false, they come from this supplement's own
            // permit.
            bool isvehicleType = false;
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos = new List<McsPermitOdowCondDtoVo>();
            List<McsPermitOdowCondDtoVo> allmcsPermitOdowCondDtoVos = new List<McsPermitOdowCondDtoVo>();
            // OPT-2/OPT-3 branch: linked permits are found through the weight-special chart
            // values, each of which may name its own VCE file.
            if (StringUtil.equalsIgnoreCaseOr(responsible, new string[] { "OPT-2", "OPT-3" }))
            {
                // Only WeightSpcOnly "Y" chart values are examined, matching the set that produced
                // the axle tables.
                List<PermitLoadChartValDtoVo> mcsPermitLoadChartValDtoVos = permitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == "Y").ToList();
                for (int i = 0; i < mcsPermitLoadChartValDtoVos.Count; i++)
                {
                    string vceFileNbr = mcsPermitLoadChartValDtoVos.Count > 0 ? mcsPermitLoadChartValDtoVos[i].VceFileNbr : "";
                    // A blank or null file number skips the chart value.
                    if (vceFileNbr != null && !vceFileNbr.Trim().Equals(string.Empty))
                    {
                        // The flag is set as soon as a file number is present. If the permit is
                        // missing or has no conditions, Conditions becomes "N/A" instead of
                        // falling back to this supplement's own conditions.
                        isvehicleType = true;
                        string VceWgtType = mcsPermitLoadChartValDtoVos.Count > 0 ? mcsPermitLoadChartValDtoVos[i].VceWeightType : "";
                        ODSupplementDto VPtcODSupplementDto = odowServiceLocator.getODSupplementService().getPermitDtoByPermitNbr(vceFileNbr);
                        // An unknown file number gives an empty list. The lookup pairs the linked
                        // permit's keys with the current supplement's PermitDefSeqNbr.
                        List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVosTemp = VPtcODSupplementDto == null ? new List<McsPermitOdowCondDtoVo>() : odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(VPtcODSupplementDto.AccountNbr, VPtcODSupplementDto.PermitYear, VPtcODSupplementDto.PermitCode, VPtcODSupplementDto.SupplimentSeqNbr,
                          VPtcODSupplementDto.SuppNbr, VPtcODSupplementDto.PermitMm, odsupplementdto.PermitDefSeqNbr);

                        if (mcsPermitOdowCondDtoVosTemp.Count > 0)
                        {
                            // Only applied conditions are kept whose weight type equals this chart
                            // value's VceWeightType or "R". The growing list is deduplicated again
                            // after each addition.
                            mcsPermitOdowCondDtoVos = mcsPermitOdowCondDtoVosTemp.Where(a => a.CondApplyF == Constants.YES && (a.WeightType == VceWgtType || a.WeightType == "R")).ToList();
                            allmcsPermitOdowCondDtoVos.AddRange(mcsPermitOdowCondDtoVos);
                            allmcsPermitOdowCondDtoVos = odowServiceLocator.GetSpecialConditionService().removeSameConditionForVCE(allmcsPermitOdowCondDtoVos);
                        }
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(responsible, new string[] { "OPT-1" }))
            {
                // OPT-1 branch: one file number, taken from the dimension record.
                if (mcsPermitOdowLoadDimDto != null && (mcsPermitOdowLoadDimDto.VceFileNbr != null) && (mcsPermitOdowLoadDimDto.VceFileNbr.Trim()) != "")
                {
                    ODSupplementDto VPtcODSupplementDto = odowServiceLocator.getODSupplementService().getPermitDtoByPermitNbr(mcsPermitOdowLoadDimDto.VceFileNbr);
                    List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVosTemp = VPtcODSupplementDto == null ? new List<McsPermitOdowCondDtoVo>() : odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(VPtcODSupplementDto.AccountNbr, VPtcODSupplementDto.PermitYear, VPtcODSupplementDto.PermitCode, VPtcODSupplementDto.SupplimentSeqNbr,
                        VPtcODSupplementDto.SuppNbr, VPtcODSupplementDto.PermitMm, odsupplementdto.PermitDefSeqNbr);
                    if (mcsPermitOdowCondDtoVosTemp.Count > 0)
                    {
                        // Unlike OPT-2/OPT-3, the flag is set only when the linked permit returns
                        // conditions; otherwise the supplement's own conditions are used.
                        isvehicleType = true;
                        // Conditions must be applied and match the record's VceWeightType exactly;
                        // "R" is not also accepted here.
                        mcsPermitOdowCondDtoVos = mcsPermitOdowCondDtoVosTemp.Where(a => a.CondApplyF == Constants.YES && a.WeightType == mcsPermitOdowLoadDimDto.VceWeightType).ToList();

                        allmcsPermitOdowCondDtoVos.AddRange(mcsPermitOdowCondDtoVos);
                        allmcsPermitOdowCondDtoVos = odowServiceLocator.GetSpecialConditionService().removeSameConditionForVCE(allmcsPermitOdowCondDtoVos);
                    }

                }
            }
            // Builds an HTML list with one encoded EnText item per condition, or "N/A" when none
            // are found. English text is used whatever the language preference.
            if (isvehicleType)
            {
                StringBuilder valStr = new StringBuilder();
                if (allmcsPermitOdowCondDtoVos != null && allmcsPermitOdowCondDtoVos.Count > 0)
                    valStr.Append("<ul>");
                foreach (McsPermitOdowCondDtoVo item in allmcsPermitOdowCondDtoVos)
                {
                    valStr.Append("<li>");
                    valStr.Append(HttpUtility.HtmlEncode(item.EnText));
                    valStr.Append("</li>");
                }
                if (allmcsPermitOdowCondDtoVos != null && allmcsPermitOdowCondDtoVos.Count > 0)
                {
                    valStr.Append("</ul>");
                    emailVo.mcsPermitOdowCondDtoVos = allmcsPermitOdowCondDtoVos;
                }
                else if (allmcsPermitOdowCondDtoVos != null && allmcsPermitOdowCondDtoVos.Count == 0)
                    valStr.Append(_naStr);
                emailVo.Conditions = valStr.ToString();
            }
            else
            {
                // This supplement's own conditions, looked up by its full key.
                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondsDtoVos = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(odsupplementdto.AccountNbr, odsupplementdto.PermitYear,
                                                                                          odsupplementdto.PermitCode, odsupplementdto.getSupplimentSeqNbr(), odsupplementdto.SuppNbr, odsupplementdto.PermitMm, odsupplementdto.PermitDefSeqNbr);
                // Only applied conditions whose PrismCondId matches one of the listed IDs,
                // ignoring case, are kept.
                mcsPermitOdowCondsDtoVos = mcsPermitOdowCondsDtoVos.Where(a => a.CondApplyF == Constants.YES && StringUtil.equalsIgnoreCaseOr(a.PrismCondId, new string[] { "ST9031", "ST9032", "ST9033", "ST9034", "ST9035", "ST9010", "ST9027" })).ToList();

                StringBuilder valStr = new StringBuilder();
                // Duplicates are removed before rendering, using the same helper as the VCE paths.
                mcsPermitOdowCondsDtoVos = odowServiceLocator.GetSpecialConditionService().removeSameConditionForVCE(mcsPermitOdowCondsDtoVos);
                // The list markup is written only when at least one condition remains, so an empty
                // result renders as plain "N/A".
                if (mcsPermitOdowCondsDtoVos != null && mcsPermitOdowCondsDtoVos.Count > 0)
                    valStr.Append("<ul>");

                foreach (McsPermitOdowCondDtoVo item in mcsPermitOdowCondsDtoVos)
                {
                    valStr.Append("<li>");
                    valStr.Append(HttpUtility.HtmlEncode(item.EnText));
                    valStr.Append("</li>");
                }
                if (mcsPermitOdowCondsDtoVos != null && mcsPermitOdowCondsDtoVos.Count > 0)
                {
                    valStr.Append("</ul>");
                    emailVo.mcsPermitOdowCondDtoVos = mcsPermitOdowCondsDtoVos;
                }
                else if (mcsPermitOdowCondsDtoVos != null && mcsPermitOdowCondsDtoVos.Count == 0)
                    valStr.Append(_naStr);
                emailVo.Conditions = valStr.ToString();
            }

            // Assignee fields are never filled here and always go out as "N/A".
            emailVo.PrimaryAssignUserName = _naStr;
            emailVo.PrimaryAssignUserEmail = _naStr;

            // Every display field has been set, either with data or with "N/A". The axle set and
            // condition list fields are left unset when there is no data for them.
            return emailVo;
        }



    }
}
