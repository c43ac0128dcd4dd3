/*
 * Fills the Billing page's controls with account, permit, trip-date and fee data, and works out
 * the net amount due when a permit is cancelled. Most methods read the permit keys from the
 * session context: account, permit code, year, month, sequence and supplement numbers. They use
 * these keys to load supplement, permit, route and account records through the service locator,
 * then write the results into text boxes and hidden fields. fillSinglePermitDates saves end dates
 * into hidden "before override" fields and compares them with the user's edits on a later
 * postback. fillFeeDetailsGrid decides waivers, filters and prices the fee rows, binds the grid
 * and, for the CPT function, calls validateCancellation.
 */
using GenServiceLayer.service;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using static PermitGenUtil.Util.SpecConditionConstants.XmlValidation;

namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        /// <summary>
        /// Builds the pickup location list only while it is empty, so on postbacks the items kept
        /// in view state are reused and not rebuilt. The filters run in this order: keep locations
        /// whose OffType is "O", drop any LocId named in the comma-separated exclusion setting,
        /// sort, and for non-internal users keep only LocId "61". Each item shows "LocId-LocName"
        /// and uses LocId as its value.
        /// </summary>
        private void fillServiceLocationDdl()
        {
            if(ddlPickupLocation.Items.Count == 0)
            {
                List<CdLocationDto> cdLocationDtos = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                cdLocationDtos = cdLocationDtos.Where(a => a.OffType == "O").ToList();

                string[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',');

                cdLocationDtos = cdLocationDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations) == false).ToList();
                ddlPickupLocation.Items.Clear();


                // LocId is a string, so this is a text sort, not a numeric one: "100" sorts before
                // "61".
                cdLocationDtos = cdLocationDtos.OrderBy(a => a.LocId).ToList();

                if (!ODOWSettings.SessionContext.IsInternal)
                {
                    cdLocationDtos = cdLocationDtos.Where(a => a.LocId == "61").ToList();
                }

                foreach (CdLocationDto service in cdLocationDtos)
                {
                    ddlPickupLocation.Items.Add(new ListItem(service.LocId.ToString() + '-' + service.LocName, service.LocId.ToString()));
                }

            }

        }
        /// <summary>
        /// Maps the clicked tab's command name to a page URL and redirects. Response.Redirect with
        /// only a URL ends the current response, so nothing after it runs for this request.
        /// </summary>
        private void TransactTabMenu_TabClick(object LinkButton, string CommandName)
        {

            OdowTabAction tabAction = new OdowTabAction();
            String destinationUrl = tabAction.GotoMenu(CommandName);
            Response.Redirect(destinationUrl);
        }
        /// <summary>
        /// Copies account identity into the header fields; entClientDto is dereferenced and must
        /// not be null, while a null supplement only leaves the application number untouched.
        /// </summary>
        private void fillAccDetails(GenUtil.Dto.Enterprise.EntClientDto entClientDto, ODSupplementDto ODSupplementDto)
        {
            SessionContext context = ODOWSettings.SessionContext;
            if (ODSupplementDto != null)
            {
                txtApplicationNo.Text = ODSupplementDto.ApplicationNbr.ToString();
            }

            txtAccountNo.Text = entClientDto.can.ToString();
            txtLegalName.Text = entClientDto.bussClient.BussName;
            // The CVOR box is filled only when the account's indicator equals the CVOR constant;
            // ParentRin is zero-padded to nine digits, so 12345 shows as "000012345". Otherwise
            // the box is blank.
            txtCVOR.Text = (entClientDto.RinCoveInd == GenUtil.Util.Constants.RinCvorInd.CVOR ? entClientDto.ParentRin.ToString("000000000") : "");
            txtNscNumber.Text = entClientDto.NscNo;

        }

        /// <summary>
        /// Shows the supplement's permit number, or the session's when the supplement is null or
        /// its number is blank. For the RPT and RWC functions that value is then overwritten from
        /// another supplement.
        /// </summary>
        private void fillPermitDetails(ODSupplementDto ODSupplementDto)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;

            if (ODSupplementDto != null && StringUtil.isNotBlank(ODSupplementDto.PermitNbr))
            {
                PermitNoTxt.Text = ODSupplementDto.PermitNbr;
            }
            else
            {
                PermitNoTxt.Text = sessionContext.PermitNo;
            }
            
            if (sessionContext.getIrpFunction().Equals("RPT"))
            {
                // RPT reads the previous supplement of the same permit: with SupplementNbr 3 this
                // looks up supplement 2.
                short suppNbr = (short)(sessionContext.SupplementNbr - 1);
                ODSupplementDto suppDto = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.getCan(), sessionContext.PermitCd, sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo,
                   suppNbr, sessionContext.PermitMm);
                PermitNoTxt.Text = suppDto.PermitNbr;
            }
            else if(sessionContext.getIrpFunction().Equals("RWC"))
            {
                // RWC first finds the earlier permit with the latest effective date, then reads
                // that permit's own supplement to get the number shown.
                ODPermitDto permitForMaxEffectiveDate = odowServiceLocator.getPermitService().getPrevPermitDtoMaxEffDT(sessionContext.getCan(), sessionContext.getPermitCd(), sessionContext.getPermitSupSeqNo(), sessionContext.SupplementNbr);
                ODSupplementDto suppDto = odowServiceLocator.getODSupplementService().getSupplement(permitForMaxEffectiveDate.AccountNbr, permitForMaxEffectiveDate.PermitCD, permitForMaxEffectiveDate.PermitCCYY,
                    permitForMaxEffectiveDate.SeqNbr, permitForMaxEffectiveDate.SuppNbr, permitForMaxEffectiveDate.PermitMm);
                PermitNoTxt.Text = suppDto.PermitNbr;
            }
        }


        /// <summary>
        /// Sets the trip start and end dates on the page and on the permit.
        /// </summary>
        private void fillSinglePermitDates(bool isDateOverride, ODPermitDto odPermitDto, ODSupplementDto ODSupplementDto, bool skipDateCalculation, DateTime permitEffDateofDB)
        {
            // Works out the single-trip dates in stages. First the route and load dimension
            // records give a duration and a map of candidate dates. Then the first matching branch
            // decides where the dates come from: user overrides, hidden fields on postback, the
            // stored permit, or a fresh calculation. The early-return branches never change
            // txtStartDate1 or PermitEffDT. When dates were found but appErrors is not empty, no
            // branch runs and nothing on the page changes.
            SessionContext context = UtilSettings.SessionContext;
            ODPermitService permitService = odowServiceLocator.getPermitService();
            int routeuid = ODSupplementDto.RouteUid;
            int ldUid = ODSupplementDto.LdUid;

            // For HPT and CPT the route and load dimension ids are taken from the previous
            // supplement instead of the current one.
            if (StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), "HPT", "CPT"))
            {
                ODSupplementDto odSupp = odowServiceLocator.getODSupplementService().getPrevsupplement(ODSupplementDto.AccountNbr, ODSupplementDto.PermitCode, ODSupplementDto.PermitYear,
                    ODSupplementDto.SupplimentSeqNbr, ODSupplementDto.PermitMm, ODSupplementDto.SuppNbr);
                routeuid = odSupp.RouteUid;
                ldUid = odSupp.LdUid;
            }

            GenUtil.Dto.Routing.McsPermitRouteDto mcsPermitRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(routeuid);


            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(ldUid);

            // The duration count and the date map both start from the permit's effective date. The
            // map call also sets durationDatesFound and may add to appErrors, which the branches
            // below test.
            int number = permitService.getSinglePermitDuration(StringUtil.ConvertToDateTime(odPermitDto.PermitEffDT), mcsPermitRouteDto);
            bool durationDatesFound = false;

            // existPermitdto is the permit as stored for the session keys, while odPermitDto is
            // the in-memory permit these branches update. Only the stored record supplies the
            // weekend-travel flag and the "dates already set" check below.
            ODPermitDto existPermitdto = permitService.getPermitDto(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.PermitMm);

            bool isWeekendTravel = existPermitdto.WeekendTravelF == "Y";

            Dictionary<DateTime, bool> singlePermitDurationDates =  permitService.getSinglePermitDurationDates(StringUtil.ConvertToDateTime(odPermitDto.PermitEffDT), mcsPermitOdowLoadDimDto, number, out durationDatesFound, true, appErrors, mcsPermitRouteDto.LaneType,context,
                isWeekendTravel);

            List<DateTime> dateTimeList = new List<DateTime>();
            List<DateTime> dateTimeList2 = new List<DateTime>();

            // Without candidate dates every later date box is cleared and the first start date
            // becomes editable, except for HPT and RPT. The permit object itself is left
            // unchanged.
            if (!durationDatesFound)
            {
                txtEndDate1.Text = string.Empty;
                txtStartDate2.Text = string.Empty;
                txtEndDate2.Text = string.Empty;
                txtStartDate3.Text = string.Empty;
                txtEndDate3.Text = string.Empty;
                txtStartDate1.ReadOnly = false;
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "HPT", "RPT" }))
                {
                    txtStartDate1.ReadOnly = true;
                }
            }
            else if (appErrors.size() <= 0)
            {
                // && binds tighter than ||. So this branch runs when isDateOverride is set, or
                // when skipDateCalculation is set and the authenticated override user has the
                // "OVERRIDE END DATE" activity. Blank boxes and blank hidden fields become
                // DateTime.MinValue.
                if (skipDateCalculation && OverrideAuthenticator1.IsAuthenticated && OverrideAuthenticator1.UserActivityCode != null && OverrideAuthenticator1.UserActivityCode.Contains("OVERRIDE END DATE")
                    || isDateOverride)
                {
                    DateTime endDate1 = StringUtil.isNotBlank(txtEndDate1.Text) ? StringUtil.ConvertToDateTime(txtEndDate1.Text.Trim()) : DateTime.MinValue;
                    DateTime startDate2 = StringUtil.isNotBlank(txtStartDate2.Text) ? StringUtil.ConvertToDateTime(txtStartDate2.Text.Trim()) : DateTime.MinValue;
                    DateTime endDate2 = StringUtil.isNotBlank(txtEndDate2.Text) ? StringUtil.ConvertToDateTime(txtEndDate2.Text.Trim()) : DateTime.MinValue;
                    DateTime startDate3 = StringUtil.isNotBlank(txtStartDate3.Text) ? StringUtil.ConvertToDateTime(txtStartDate3.Text.Trim()) : DateTime.MinValue;
                    DateTime endDate3 = StringUtil.isNotBlank(txtEndDate3.Text) ? StringUtil.ConvertToDateTime(txtEndDate3.Text.Trim()) : DateTime.MinValue;

                    DateTime endDate1BefOverride = StringUtil.isNotBlank(hdfEndDate1BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate1BefOverride.Value) : DateTime.MinValue;
                    DateTime endDate2BefOverride = StringUtil.isNotBlank(hdfEndDate2BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate2BefOverride.Value) : DateTime.MinValue;
                    DateTime endDate3BefOverride = StringUtil.isNotBlank(hdfEndDate3BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate3BefOverride.Value) : DateTime.MinValue;

                   
                    // An end date is taken from the box only when its day differs from the saved
                    // pre-override day; otherwise the hidden value is kept, including its time of
                    // day. Changing only the time in the box therefore has no effect.
                    if (endDate1.Date != endDate1BefOverride.Date)
                    {
                        odPermitDto.PermitExpDT = endDate1;
                    }
                    else
                    {
                        odPermitDto.PermitExpDT = endDate1BefOverride;
                    }

                    if (endDate2.Date != endDate2BefOverride.Date)
                    {
                        odPermitDto.PermitExpDt2 = endDate2;
                    }
                    else
                    {
                        odPermitDto.PermitExpDt2 = endDate2BefOverride;
                    }

                    if (endDate3.Date != endDate3BefOverride.Date)
                    {
                        odPermitDto.PermitExpDt3 = endDate3;
                    }
                    else
                    {
                        odPermitDto.PermitExpDt3 = endDate3BefOverride;
                    }

                    // The second and third start dates always come straight from the boxes, even
                    // when blank, in which case they become MinValue.
                    odPermitDto.PermitEffDt2 = startDate2;
                    odPermitDto.PermitEffDt3 = startDate3;
                   
                    

                    return;
                }
                else if (skipDateCalculation && Page.IsPostBack)
                {
                    // On a postback with skipDateCalculation but no override, every end date comes
                    // from the hidden pre-override fields, so edits to the end-date boxes are
                    // ignored. Only start dates 2 and 3 are read from the boxes.
                    DateTime startDate2 = StringUtil.isNotBlank(txtStartDate2.Text) ? StringUtil.ConvertToDateTime(txtStartDate2.Text.Trim()) : DateTime.MinValue;
                    DateTime startDate3 = StringUtil.isNotBlank(txtStartDate3.Text) ? StringUtil.ConvertToDateTime(txtStartDate3.Text.Trim()) : DateTime.MinValue;

                    DateTime endDate1BefOverride = StringUtil.isNotBlank(hdfEndDate1BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate1BefOverride.Value) : DateTime.MinValue;
                    DateTime endDate2BefOverride = StringUtil.isNotBlank(hdfEndDate2BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate2BefOverride.Value) : DateTime.MinValue;
                    DateTime endDate3BefOverride = StringUtil.isNotBlank(hdfEndDate3BefOverride.Value) ? StringUtil.ConvertToDateTime(hdfEndDate3BefOverride.Value) : DateTime.MinValue;

                    odPermitDto.PermitExpDT = endDate1BefOverride;
                    odPermitDto.PermitEffDt2 = startDate2;
                    odPermitDto.PermitExpDt2 = endDate2BefOverride;
                    odPermitDto.PermitEffDt3 = startDate3;
                    odPermitDto.PermitExpDt3 = endDate3BefOverride;
                    



                    return;
                }

                else if (ODSupplementDto.SuppStateInd == "I"
                        || ODSupplementDto.SuppTypeInd == GenUtil.Util.OO.ODOWConstants.PermitSupplementType.HOLD_PERMIT
                        || (ODSupplementDto.SuppTypeInd == GenUtil.Util.OO.ODOWConstants.PermitSupplementType.REPLACEMENT)
                        || (ODSupplementDto.QueueId > 0  && odPermitDto.PermitAppStatus != "NS" && permitEffDateofDB.Date.Equals(StringUtil.ConvertToDateTime(txtStartDate1.Text).Date))
                        || odPermitDto.PermitAppStatus == "A")
                {
                    // This branch is for a supplement in state "I", hold and replacement
                    // supplements, approved ("A") permits, and queued ones not in "NS" whose
                    // stored effective date equals the start box. For these the permit's own dates
                    // are displayed unchanged. The pre-override hidden fields are reset to them,
                    // so a later override is compared against these values.
                    txtEndDate1.Text = StringUtil.DateToString(odPermitDto.PermitExpDT);
                    hdfEndDate1BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDT);
                    txtStartDate2.Text = StringUtil.DateToString(odPermitDto.PermitEffDt2);
                    txtEndDate2.Text = StringUtil.DateToString(odPermitDto.PermitExpDt2);
                    hdfEndDate2BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDt2);
                    txtStartDate3.Text = StringUtil.DateToString(odPermitDto.PermitEffDt3);
                    txtEndDate3.Text = StringUtil.DateToString(odPermitDto.PermitExpDt3);
                    hdfEndDate3BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDt3);

                    return;

                }
                else if (!skipDateCalculation && !Page.IsPostBack && existPermitdto.PermitEffDT != DateTime.MinValue && existPermitdto.PermitExpDT != DateTime.MinValue)
                {
                    // This runs on the first load of a permit whose stored effective and expiry
                    // dates are both set. Unlike the branch above, it also fills the plain hidden
                    // date fields with the displayed text.
                    txtEndDate1.Text = StringUtil.DateToString(odPermitDto.PermitExpDT);
                    hdfEndDate1.Value = txtEndDate1.Text;
                    hdfEndDate1BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDT);
                    txtStartDate2.Text = StringUtil.DateToString(odPermitDto.PermitEffDt2);
                    hdfStartDate2.Value = txtStartDate2.Text;
                    txtEndDate2.Text = StringUtil.DateToString(odPermitDto.PermitExpDt2);
                    hdfEndDate2.Value = txtEndDate2.Text;
                    hdfEndDate2BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDt2);
                    txtStartDate3.Text = StringUtil.DateToString(odPermitDto.PermitEffDt3);
                    hdfStartDate3.Value = txtStartDate3.Text;
                    txtEndDate3.Text = StringUtil.DateToString(odPermitDto.PermitExpDt3);
                    hdfEndDate3.Value = txtEndDate3.Text;
                    hdfEndDate3BefOverride.Value = StringUtil.DateTimeToString(odPermitDto.PermitExpDt3);

                    return;
                }

                // The service splits the date map into a start list and an end list, and entry i
                // of each forms trip i. Index 0 is read without a check, so both lists must have
                // at least one entry. The end list must be at least as long as the start list. At
                // most three trips are shown and any further entries are ignored.
                permitService.getSingleTripStartDateEndDateList(singlePermitDurationDates, out dateTimeList, out dateTimeList2);
                txtStartDate1.Text = StringUtil.DateToString(dateTimeList[0]);
                odPermitDto.PermitEffDT = StringUtil.ConvertToDateTime((object)dateTimeList[0]);

                txtEndDate1.Text = StringUtil.DateToString(dateTimeList2[0]);
                odPermitDto.PermitExpDT = dateTimeList2[0];
                hdfEndDate1BefOverride.Value = StringUtil.DateTimeToString(dateTimeList2[0]);
                if (dateTimeList.Count > 1)
                {
                    txtStartDate2.Text = StringUtil.DateToString(dateTimeList[1]);
                    odPermitDto.PermitEffDt2 = dateTimeList[1];
                    txtEndDate2.Text = StringUtil.DateToString(dateTimeList2[1]);
                    odPermitDto.PermitExpDt2 = dateTimeList2[1];
                    hdfEndDate2BefOverride.Value = StringUtil.DateTimeToString(dateTimeList2[1]);
                }
                else
                {
                    // A missing second or third trip is cleared everywhere: the box, the permit
                    // field (MinValue) and the hidden pre-override value.
                    txtStartDate2.Text = string.Empty;
                    odPermitDto.PermitEffDt2 = DateTime.MinValue;
                    txtEndDate2.Text = string.Empty;
                    odPermitDto.PermitExpDt2 = DateTime.MinValue;
                    hdfEndDate2BefOverride.Value = string.Empty;
                }
                if (dateTimeList.Count > 2)
                {
                    txtStartDate3.Text = StringUtil.DateToString(dateTimeList[2]);
                    odPermitDto.PermitEffDt3 = dateTimeList[2];
                    txtEndDate3.Text = StringUtil.DateToString(dateTimeList2[2]);
                    odPermitDto.PermitExpDt3 = dateTimeList2[2];
                    hdfEndDate3BefOverride.Value = StringUtil.DateTimeToString(dateTimeList2[2]);
                }
                else
                {
                    txtStartDate3.Text = string.Empty;
                    odPermitDto.PermitEffDt3 = DateTime.MinValue;
                    txtEndDate3.Text = string.Empty;
                    odPermitDto.PermitExpDt3 = DateTime.MinValue;
                    hdfEndDate3BefOverride.Value = string.Empty;
                }
            }
        }

        /// <summary>
        /// It fills FeeDetailsGrid with UI.
        /// </summary>
        private void fillFeeDetailsGrid(SessionContext context)
        {
            // Loads the current supplement and builds the fee rows, then applies any waiver. It
            // keeps only the rows for this supplement's fee type, the chosen delivery fee and TXF,
            // and prices the TXF rows from the rest. Finally it totals the rows, binds the grid,
            // locks the waive boxes where needed and, for CPT, sets the net amount due.
            int accountNo = context.PermitAccountNo;
            string permitCode = context.PermitCd;
            short permitCCYY = context.PermitCcYy;
            short permitMM = context.PermitMm;
            int permitSupSeqNo = context.PermitSupSeqNo;
            short suppNbr = context.getSupplementNbr();



            ODSupplementDto odSupp = odowServiceLocator.getODSupplementService().getSupplement(accountNo, permitCode, permitCCYY, permitSupSeqNo,
                  suppNbr, permitMM);
            String FeeType = ""; String FeeTypeEmailFax = "";


            List<ODSuppFeeDto> lstOfFees = SetRowsIntoGrid(context, odSupp);

            bool suppFeeWaived = false;

            // A farm-plate permit waives every fee row outright: the amount is zeroed and both
            // waiver flags are set. The rule engine below runs only when the flag is not YES.
            if (odowServiceLocator.getPermitService().getPermitDto(accountNo, permitCode, permitCCYY, permitSupSeqNo, permitMM).FarmPltVehF == GenUtil.Util.Constants.YES)
            {
                foreach (var suppFeeDto in lstOfFees)
                {
                    suppFeeDto.Adm_FeeAmount = 0;
                    suppFeeDto.Waiveflag = true;
                    suppFeeDto.WaiverF = GenUtil.Util.Constants.YES;
                }
                suppFeeWaived = true;
            }
            else
            {
                ODAccountDto odAccount = odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(context.getCan());

                // The account's exemption type, upper-cased and trimmed, is the single "ACCOUNT
                // TYPE" parameter for the rules. The permit and account records are read
                // separately from the supplement fetched above.
                List<PermitRuleParamVo> parameterVo = new List<PermitRuleParamVo>();
                PermitRuleParamVo Param1 = new PermitRuleParamVo();
                Param1.DataType = "TEXT"; Param1.ParamName = "ACCOUNT TYPE";
                Param1.ParamValue = odAccount.ExemptionType.ToUpper().Trim(); parameterVo.Add(Param1);


                List<System.Xml.Linq.XElement> xmlRuleSetCollections = new List<System.Xml.Linq.XElement>();

                SpecialConditionService specialConditionService = odowServiceLocator.GetSpecialConditionService();
                xmlRuleSetCollections.AddRange(specialConditionService.GetRulsetCollection(XmlCollectionElement.xml_rules, ExecutionType.Normal, 0));
                // Of the normal rule sets, only those with reference code "WAIVE_FLAG" are
                // evaluated. Any one that validates waives all rows, and evaluation carries on
                // with the rest, which has no further effect.
                xmlRuleSetCollections = specialConditionService.GetRulsetCollectionByRefCode(xmlRuleSetCollections, "WAIVE_FLAG", null).ToList();

                AppErrors appMsgErrors = new AppErrors();

                foreach (var item in xmlRuleSetCollections)
                {
                    bool validatedFlag = false;
                    GenUtil.Dto.OO.Vo.XMLCondBussinessRuleVO xMLCondBussinessRuleVO = specialConditionService.XEelementToXMLCondBussinessRuleVO(item, context);
                    appMsgErrors.addAppErrors(specialConditionService.ValidateXMLCondBussinessRuleVO(xMLCondBussinessRuleVO, parameterVo, out validatedFlag));
                    if (validatedFlag)
                    {
                        foreach (var suppFeeDto in lstOfFees)
                        {
                            suppFeeDto.Adm_FeeAmount = 0;
                            suppFeeDto.Waiveflag = true;
                            suppFeeDto.WaiverF = GenUtil.Util.Constants.YES;
                        }
                        suppFeeWaived = true;
                    }
                }
              
            }


            // The fee type follows the supplement type and, for new, renew and replacement
            // permits, the fleet flag. For example, a new permit with FleetPermitF "Y" gives "NFP"
            // and otherwise "NPF". Any other supplement type leaves FeeType empty.
            if (odSupp.SuppTypeInd == ODOWConstants.PermitSupplementType.NEW_PERMIT)
            {
                if (odSupp.FleetPermitF != null && odSupp.FleetPermitF != "" && odSupp.FleetPermitF == "Y")
                {
                    FeeType = "NFP";
                }
                else
                {
                    FeeType = "NPF";
                }
            }
            else if (odSupp.SuppTypeInd == ODOWConstants.PermitSupplementType.AMEND_PERMIT)
            {
                FeeType = "AMF";
            }
            else if (odSupp.SuppTypeInd == ODOWConstants.PermitSupplementType.RENEW_PERMIT)
            {
                if (odSupp.FleetPermitF != null && odSupp.FleetPermitF != "" && odSupp.FleetPermitF == "Y")
                {
                    FeeType = "RLF";
                }
                else
                {
                    FeeType = "RNF";
                }
            }
            else if (odSupp.SuppTypeInd == ODOWConstants.PermitSupplementType.REPLACEMENT)
            {
                if (odSupp.FleetPermitF != null && odSupp.FleetPermitF != "" && odSupp.FleetPermitF == "Y")
                {
                    FeeType = "RFP";
                }
                else
                {
                    FeeType = "RPF";
                }
            }
            else if (odSupp.SuppTypeInd == ODOWConstants.PermitSupplementType.HOLD_PERMIT)
            {
                FeeType = "HPT";
            }
            else if (odSupp.SuppTypeInd == ODOWConstants.PermitSupplementType.NEW_REQUEST)
            {
                FeeType = "VCF";
            }
            else if (odSupp.SuppTypeInd == ODOWConstants.PermitSupplementType.CANCEL_PERMIT)
            {
                FeeType = "RFF";
            }


            // The delivery method picks the extra fee: "F" gives AFF, while "E" and "M" give AFE.
            // Any other value leaves it empty, so only a row with an empty fee type could match
            // it.
            if (ElecDelDdl.SelectedValue.Trim() == "F")
            {
                FeeTypeEmailFax = "AFF";
            }
            else if (ElecDelDdl.SelectedValue.Trim() == "E" || ElecDelDdl.SelectedValue.Trim() == "M")
            {
                FeeTypeEmailFax = "AFE";
            }

            // With no fee type, the filter is skipped and every row from SetRowsIntoGrid stays in
            // the grid.
            if (FeeType != "")
            {
                lstOfFees = lstOfFees.Where(a => a.Adm_FeeType == FeeType || a.Adm_FeeType == FeeTypeEmailFax || a.Adm_FeeType == "TXF").ToList();
            }

            // The TXF base is the sum of all non-TXF rows after waivers, so it is zero when fees
            // were waived.
            decimal taxFee = lstOfFees.Where(a => a.Adm_FeeType != "TXF").Select(a => a.Adm_FeeAmount).Sum();



            // A blank adjustment counts as 0; text that is not a decimal makes Convert.ToDecimal
            // throw a FormatException.
            decimal manAdjAmt = (txtManualAdjAmt.Text.Trim().Length == 0) ? 0 : Convert.ToDecimal(txtManualAdjAmt.Text.Trim());


            lstOfFees.Where(a => a.Adm_FeeType == "TXF").ToList().ForEach(a =>
            {
                // Ori_FeeAmount divided by IdenticalPermits gives a percentage rate applied to the
                // base plus the manual adjustment. For example, with base 200, no adjustment,
                // Ori_FeeAmount 26 and IdenticalPermits 2, the rate is 13 and the TXF amount is
                // 26. On a waived supplement only the adjustment is taxed.
                a.Adm_FeeAmount = (taxFee * (a.Ori_FeeAmount / a.IdenticalPermits) / 100) + (manAdjAmt * (a.Ori_FeeAmount / a.IdenticalPermits) / 100);
            });


            // Totals are counted from the same final list that is bound, so they include the TXF
            // amounts computed above.
            countTotalFees(lstOfFees);
            FeeDetailsGrid.DataSource = lstOfFees;
            FeeDetailsGrid.DataBind();


            // The waive checkboxes exist only after DataBind, so this loop must follow it. They
            // are locked for non-internal users and after an automatic waiver.
            if (!context.IsInternal || suppFeeWaived)
            {
                foreach (GridViewRow row in FeeDetailsGrid.Rows)
                {
                    System.Web.UI.WebControls.CheckBox chk = ((System.Web.UI.WebControls.CheckBox)row.FindControl("GridWaiveChk"));
                    chk.Enabled = false;
                }
            }

            if ((context.IrpFunction.ToUpper().Trim() == "CPT".ToUpper()))
            {
                // For cancellations, every remaining row, TXF included, forms the admin fee passed
                // on. Any errors returned are shown through SetValidateMessage.
                decimal feeAdminFee = lstOfFees.Sum(a => a.Adm_FeeAmount);
                AppErrors appMsg = validateCancellation(context, feeAdminFee);
                SetValidateMessage(appMsg);
            }

        }

        /// <summary>
        /// Shows supplement 0's IndividualFee as the credit applied and writes the net amount due
        /// for a cancellation. For the SVC and VCE categories the net amount is 0. For other
        /// categories it depends on three dates: the issue date from the history of the previous
        /// supplement, the permit's effective date, and the latest supplement's effective date. The
        /// day window comes from the cancellation-days setting.
        /// </summary>
        public AppErrors validateCancellation(SessionContext context, decimal feeAdminFee)
        {
            AppErrors cancellationapper = new AppErrors();
            int accountNo = context.PermitAccountNo;
            string permitCode = context.PermitCd;
            short permitCCYY = context.PermitCcYy;
            short permitMM = context.PermitMm;
            int permitSupSeqNo = context.PermitSupSeqNo;
            short suppNbr = context.getSupplementNbr();
            decimal payableAmt = 0;
            ODSupplementDto odSupp1 = odowServiceLocator.getODSupplementService().getSupplement(accountNo, permitCode, permitCCYY, permitSupSeqNo,
                           0, permitMM);

            txtCreditApllied.Text = StringUtil.amtToString(odSupp1.IndividualFee);

            if (!StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.SVC, ODOWConstants.PermitCategory.VCE))
            {
                ODSupplementDto lastSupplement = odowServiceLocator.getODSupplementService().getSupplement(accountNo, permitCode, permitCCYY, permitSupSeqNo,
                     suppNbr, permitMM);


                ODPermitHistDto odPermitHistDto = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(accountNo, permitCode, permitCCYY, permitSupSeqNo,
                 permitMM, (short)(suppNbr - 1));
                DateTime issue = odPermitHistDto.PermitIssueTS.Date;
                DateTime effective = (StringUtil.ConvertToDateTime(odPermitHistDto.PermitEffDT)).Date;
                DateTime todaySupp = lastSupplement.SuppEffDate.Date;
                // The day window is read from settings on every call; a value that is not an
                // integer makes Convert.ToInt32 throw.
                int vceCanDays = Convert.ToInt32(ODOWSettings.permitVCECancellationDays);
                if (lastSupplement != null)
                {
                    // The first matching case sets the amount, so the order matters. PROJECT
                    // permits, unless the panel type is "OPT-1", get full credit only when their
                    // effective date is in the future. For other permits, one issued today is
                    // refunded its whole IndividualFee with no admin fee. When the latest
                    // supplement falls after the window, no credit is given.
                    if (context.PermitCategory == ODOWConstants.PermitCategory.PROJECT && (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-1") == false))
                    {
                        if (effective.Date > DateTime.Now.Date)
                        {
                            payableAmt = feeAdminFee - odSupp1.IndividualFee;
                        }
                        else
                        {
                            payableAmt = feeAdminFee;
                        }

                    }
                    else if (issue == DateTime.Now.Date)
                    {
                        payableAmt = (-1) * (odSupp1.IndividualFee);
                    }
                    else if (todaySupp > issue.AddDays(vceCanDays))
                    {
                        payableAmt = feeAdminFee;

                    }
                    else if (issue < DateTime.Now.Date && effective > DateTime.Now.Date && DateTime.Now.Date < issue.AddDays(vceCanDays))
                    {
                        // Inside the window, a permit not yet effective gets full credit, and one
                        // already effective gets half. With fee 50 and IndividualFee 300 the
                        // results are -250 and -100.
                        payableAmt = feeAdminFee - odSupp1.IndividualFee;

                    }
                    else if (issue < DateTime.Now.Date && effective <= DateTime.Now.Date && DateTime.Now.Date < issue.AddDays(vceCanDays))
                    {

                        payableAmt = feeAdminFee - (odSupp1.IndividualFee * 0.5M);
                    }
                    else
                    {
                        payableAmt = feeAdminFee;

                    }

                    txtNetAmountDue.Text = StringUtil.amtToString(payableAmt);

                }
            }
            else
            {
                // SVC and VCE permits always show a net amount of zero, whatever fees the grid
                // holds.
                txtNetAmountDue.Text = StringUtil.amtToString(payableAmt);
            }
            return cancellationapper;
        }

    }
}
