/*
 * Builds the permit routing page and the parameter string its embedded routing client reads. On
 * the first request, Page_Load picks the automated or manual client path and registers a script
 * that sets the Mode and UserLanguage flashvars. It then loads the account, permit, supplement,
 * load-dimension and route records and derives the allowed dimensions, the HTA weight flag, the
 * permit dates and the route keys. These go into a semicolon-separated key=value string in the
 * hidden field filePathHid and into the read-only summary boxes. Envelope creation instead
 * registers one short client script. The button handlers back out the route transaction, redirect,
 * or pass the hidden-field string to the report viewer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using GenUtil.Dto.OO;
using GenServiceLayer.Util;
using RoutingUICOutbound.Service;
using GenUtil.Util;
using GenUtil.Util.OO;
using RoutingGenUtil.Util;
using GenUtil.Dto.OO.Vo;
using System.Web.UI.WebControls;
using GenUtil.Dto.Routing;
using GenUtil.Dto.Enterprise;
using RoutingServiceLayer.Service;
using RoutingServiceLayer.Util;
using GenUtil.Dto.Routing.VO;

namespace RoutingWebApp.AutomatedRouting
{
    public partial class Routing : GenUtil.Util.McsPage
    {

        public string helpDic;
        #region Protected variables
        #endregion

        #region Properties
        /// <summary>
        /// Shares the "RoutingMode" view state key with Page_Load, which writes the path directly
        /// instead of using this setter. If nothing has been stored yet, the getter saves and
        /// returns the automated client path, so it never returns null.
        /// </summary>
        protected string RouteSwfFilePath
        {
            get
            {
                if (this.ViewState["RoutingMode"] == null)
                {
                    this.ViewState["RoutingMode"] = "../Celticrouting-OO/Flex/CeltingRoutingNew.swf";
                }
                return this.ViewState["RoutingMode"].ToString();
            }
            set
            {
                this.ViewState["RoutingMode"] = (object)value;
            }
        }
        /// <summary>
        /// External users always get false. Internal users get true for every action except
        /// envelope creation.
        /// </summary>
        protected bool ShowRouteMode
        {
            get
            {
                if (!UtilSettings.SessionContext.IsInternal)
                    return false;
                return UtilSettings.SessionContext.CurrentAction != "ENVELOPE_CREATE";
            }
        }
        #endregion

        /// <summary>
        /// Reads the help text from the application-wide HttpRuntime cache, so all sessions share
        /// one entry per language.
        /// </summary>
        public string HelpDic
        {
            get
            {
                // The key joins the routing help page name and the user's language with an
                // underscore, for example the page name followed by "_EN" for language "EN".
                string key = RoutingUtil.OOHelpPageName.ROUTING + "_" + UtilSettings.SessionContext.UserLanguagePref;
                if (System.Web.HttpRuntime.Cache[key] == null)
                {
                    // On a cache miss the help cache is rebuilt and the same key is read again;
                    // the ToString call relies on that rebuild having added this key.
                    RoutingUtil.CreateOOHelpCatch();
                }
                return System.Web.HttpRuntime.Cache[key].ToString();
            }
        }

        #region Actions
        /// <summary>
        /// All the work happens only on the first, non-postback request. Button postbacks keep the
        /// filled controls and the hidden parameter string from view state instead of querying the
        /// services again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string newParam = String.Empty;
            SessionContext context = RoutingGenUtil.Settings.SessionContext;
            // No-cache is set on every request, postbacks included, so the browser fetches a fresh
            // copy rather than showing a stored one.
            Response.Cache.SetCacheability(System.Web.HttpCacheability.NoCache);
            if (!Page.IsPostBack)
            {
                HelpUtil.setHelpLink(btnHelp, context, "Routing");
                string addParam = string.Empty;
                string CurrentAction = context.CurrentAction;
                // Mode selection order: an explicit Mode query value wins, then a path already
                // held in view state, then the internal or external routing-mode setting. When a
                // path is already in view state and there is no Mode value, addParam stays empty
                // and an empty script is registered.
                if (CurrentAction != "ENVELOPE_CREATE")
                {
                    if (Request.QueryString["Mode"] != null)
                    {
                        // Only the exact value "M" selects the manual client. Any other Mode
                        // value, including lower-case "m", falls through to the automated client.
                        if (Request.QueryString["Mode"].ToString() == "M")
                        {
                            this.ViewState["RoutingMode"] = "../CelticroutingManual-OO/Flex/Celticrouting.swf";
                            // The registered text defines a client function,
                            // initializeRoutingPhaseOption, that sets Mode and UserLanguage on the
                            // flashvars object it receives. The user's language preference is
                            // inserted between single quotes.
                            addParam = "function initializeRoutingPhaseOption(flashvars) {flashvars.Mode='M';flashvars.UserLanguage='" + context.UserLanguagePref + "';}";
                        }
                        else
                        {
                            this.ViewState["RoutingMode"] = "../Celticrouting-OO/Flex/CeltingRoutingNew.swf";
                            addParam = "function initializeRoutingPhaseOption(flashvars) {flashvars.Mode='A';flashvars.UserLanguage='" + context.UserLanguagePref + "';}";
                        }
                    }
                    else
                    {
                        if (this.ViewState["RoutingMode"] == null)
                        {
                            if (context.IsInternal)
                            {
                                // The setting is upper-cased before the check, so "a" also selects
                                // automated. Any value other than "A" selects manual.
                                if (ODOWSettings.InternalRoutingMode.ToUpper() == "A")
                                {
                                    this.ViewState["RoutingMode"] = "../Celticrouting-OO/Flex/CeltingRoutingNew.swf";
                                    addParam = "function initializeRoutingPhaseOption(flashvars) {flashvars.Mode='A';flashvars.UserLanguage='" + context.UserLanguagePref + "';}";
                                }
                                else
                                {
                                    this.ViewState["RoutingMode"] = "../CelticroutingManual-OO/Flex/Celticrouting.swf";
                                    addParam = "function initializeRoutingPhaseOption(flashvars) {flashvars.Mode='M';flashvars.UserLanguage='" + context.UserLanguagePref + "';}";
                                }
                            }
                            else
                            {
                                if (ODOWSettings.ExternalRoutingMode.ToUpper() == "A")
                                {
                                    this.ViewState["RoutingMode"] = "../Celticrouting-OO/Flex/CeltingRoutingNew.swf";
                                    addParam = "function initializeRoutingPhaseOption(flashvars) {flashvars.Mode='A';flashvars.UserLanguage='" + context.UserLanguagePref + "';}";
                                }
                                else
                                {
                                    this.ViewState["RoutingMode"] = "../CelticroutingManual-OO/Flex/Celticrouting.swf";
                                    addParam = "function initializeRoutingPhaseOption(flashvars) {flashvars.Mode='M';flashvars.UserLanguage='" + context.UserLanguagePref + "';}";
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Envelope creation always uses the automated client, whatever the query
                    // string or settings say.
                    this.ViewState["RoutingMode"] = "../Celticrouting-OO/Flex/CeltingRoutingNew.swf";
                    addParam = "function initializeRoutingPhaseOption(flashvars) {flashvars.Mode='A';flashvars.UserLanguage='" + context.UserLanguagePref + "';}";
                }
                // Registered under the fixed key "modescript", so only one copy is emitted per
                // page even if this code ran again in the same request.
                this.Page.ClientScript.RegisterStartupScript(Page.GetType(), "modescript", addParam, true);
                // Runs before any data is loaded, so the session navigation fields show this page
                // as the current program.
                GetNextLocation(context, "Routing");
                string country = string.Empty;
                // The allowed dimensions start at 0. They are set either from the load chart or
                // from the load-dimension record, depending on the load entry option.
                decimal windshieldWidthAllowed = 0;
                decimal windshieldHeightAllowed = 0;
                decimal windshieldLengthAllowed = 0;
                decimal htaWidth = Convert.ToDecimal(ODOWSettings.HTA_WIDTH);
                decimal htaHeight = Convert.ToDecimal(ODOWSettings.HTA_HEIGHT);
                decimal htaLength = Convert.ToDecimal(ODOWSettings.HTA_LENGTH);
                string excemptionCode = string.Empty;
                string permitNumber = string.Empty;
                int applicationNbr = 0;
                if (CurrentAction != "ENVELOPE_CREATE")
                {
                    String appErr = "";
                    // Any pending errors or messages are flattened into one string and URL-encoded
                    // so they can travel inside the parameter string. They are then cleared so a
                    // later page does not show them again.
                    if (AppUtil.extractErrors(context.AppErrors) != null || AppUtil.extractMessages(context.AppErrors) != null)
                    {
                        appErr = AppUtil.extractString(context.AppErrors);
                        appErr = HttpUtility.UrlEncode(appErr);
                        context.AppErrors.clear();
                    }
                    var entCustomerService = RoutingUICFactory.getEntCustomerService(); var oOService = RoutingUICFactory.getOOServiceImpl();

                    EntClientDto entClientDtoParm = entCustomerService.getEntClientDtoByCan(context.PermitAccountNo);
                    ODPermitDto odPermitDtoParm = oOService.getPermitDto(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.PermitMm);
                    ODSupplementDto odSupplementDtoParm = oOService.getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

                    // Application number and exemption code are taken before the RWC branch below,
                    // so they always come from the current supplement and permit, even when that
                    // branch swaps in the previous permit.
                    applicationNbr = odSupplementDtoParm.ApplicationNbr;
                    excemptionCode = odPermitDtoParm.ExemptionCode;

                    // For RWC, the permit and supplement are replaced by the previous permit with
                    // the latest effective date and its supplement. The permit number, load
                    // dimensions, route and permit dates below then all come from that earlier
                    // record.
                    if (context.IrpFunction.Equals("RWC"))
                    {
                        odPermitDtoParm = oOService.getPrevPermitDtoMaxEffDT(context.PermitAccountNo, context.PermitCd, context.PermitSupSeqNo, context.SupplementNbr);
                        odSupplementDtoParm = oOService.getSupplement(odPermitDtoParm.AccountNbr, odPermitDtoParm.PermitCD, odPermitDtoParm.PermitCCYY, odPermitDtoParm.SeqNbr, odPermitDtoParm.SuppNbr, odPermitDtoParm.PermitMm);
                    }

                    permitNumber = odSupplementDtoParm.PermitNbr;

                    McsPermitOdowLoadDimDto prmLoadDim = oOService.fetchLoadDimensionRecord(odSupplementDtoParm.LdUid);

                    string isWithinHTA = string.Empty;
                    double maximumWeight = Convert.ToDouble(ODOWSettings.HTA_WEIGHT);
                    // The permit definition property value is compared, ignoring case, with
                    // "OPT-3" and "OPT-1" below. These values choose where the allowed dimensions
                    // and the HTA flag come from.
                    string loadEntryOption = oOService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr).PropertyValue;
                    // OPT-3 takes its limits from the load chart rows. Width is the largest
                    // allowed width across both two-lane and multi-lane columns. For example,
                    // two-lane widths 3.5 and 4.0 and a multi-lane width 4.2 give 4.2.
                    // DefaultIfEmpty makes an empty chart yield 0 instead of throwing from Max.
                    if (StringUtil.equalsIgnoreCase(loadEntryOption, "OPT-3"))
                    {
                        List<PermitLoadChartValDtoVo> listLoadChartValVo = oOService.getAllPermitLoadChartVos(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, ODOWSettings.BaseJuris, prmLoadDim.LoadChartUid, context.UserLanguagePref);
                        decimal maximumValueTwoLanes = listLoadChartValVo.Select(a => a.AllwdWidthTwoLane).DefaultIfEmpty().Max();
                        decimal maximumValueMultiLane = listLoadChartValVo.Select(a => a.AllwdWidthMultiLane).DefaultIfEmpty().Max();
                        windshieldWidthAllowed = maximumValueTwoLanes > maximumValueMultiLane ? maximumValueTwoLanes : maximumValueMultiLane;
                        windshieldHeightAllowed = listLoadChartValVo.Select(a => a.AllwdHeight).DefaultIfEmpty().Max();
                        windshieldLengthAllowed = listLoadChartValVo.Select(a => a.AllwdLength).DefaultIfEmpty().Max();

                        //Checking for Markings
                        if (listLoadChartValVo.Where(a => a.WidthHtaOnly == Constants.YES).Count() > 0)
                            windshieldWidthAllowed = windshieldWidthAllowed > htaWidth ? windshieldWidthAllowed : htaWidth;
                        // When any chart row flags a dimension as HTA-only, that dimension is
                        // raised to at least the configured HTA value but never lowered. For
                        // example, a chart height of 3.0 with an HTA height of 4.5 becomes 4.5,
                        // while 5.0 stays 5.0. Width, above, and length, below, follow the same
                        // rule.
                        if (listLoadChartValVo.Where(a => a.HeightHtaOnly == Constants.YES).Count() > 0)
                            windshieldHeightAllowed = windshieldHeightAllowed > htaHeight ? windshieldHeightAllowed : htaHeight;
                        if (listLoadChartValVo.Where(a => a.LengthHtaOnly == Constants.YES).Count() > 0)
                            windshieldLengthAllowed = windshieldLengthAllowed > htaLength ? windshieldLengthAllowed : htaLength;

                        // With OPT-3, an empty chart or a chart without any weight-special row
                        // counts as within HTA. Otherwise GroupWeight is compared with HTA_WEIGHT
                        // after Convert.ToInt32, which rounds to the nearest whole number. For
                        // example, 63000 against a limit of 63500 gives YES.
                        if (listLoadChartValVo.Count > 0)
                        {
                            if (listLoadChartValVo.Where(a => a.WeightSpcOnly == Constants.YES).Count() > 0)
                            {
                                isWithinHTA = prmLoadDim.GroupWeight <= Convert.ToInt32(maximumWeight) ? Constants.YES : Constants.NO;
                            }
                            else
                            {
                                isWithinHTA = Constants.YES;
                            }
                        }
                        else
                        {
                            isWithinHTA = Constants.YES;
                        }
                    }
                    else
                    {
                        // The other options use the overall dimensions stored on the load record.
                        // isWithinHTA is set only for OPT-1 when GrossWeightHtaF is not null; in
                        // every other case it stays an empty string and is sent empty.
                        windshieldWidthAllowed = prmLoadDim.OverAllWidth;
                        windshieldLengthAllowed = prmLoadDim.OverAllLength;
                        windshieldHeightAllowed = prmLoadDim.OverAllHeight;
                        if (prmLoadDim.GrossWeightHtaF != null && StringUtil.equalsIgnoreCase(loadEntryOption, "OPT-1"))
                        {
                            // A YES flag is kept. Any other flag value falls back to the weight
                            // comparison, so an unflagged load at or under the HTA weight still
                            // becomes YES.
                            isWithinHTA = prmLoadDim.GrossWeightHtaF == Constants.YES ? Constants.YES : Constants.NO;
                            if (isWithinHTA == Constants.NO)
                            {
                                isWithinHTA = prmLoadDim.GroupWeight <= Convert.ToInt32(maximumWeight) ? Constants.YES : Constants.NO;
                            }
                        }                        
                    }

                    int routeUid = odSupplementDtoParm.getRouteUid();
                    ODSupplementDto Oldsupplement = null;
                    bool isComRoute = false;
                    bool isReinstatement = false;
                    McsPermitRouteDto mcsPermitRouteDto = null;
                    // A route already linked to the current supplement is loaded now. Its presence
                    // changes how the CPR/RPT branch picks a route uid and how the keys are named
                    // at the end.
                    if (routeUid > 0)
                    {
                        mcsPermitRouteDto = oOService.getMaxMcsPermitRouteDto(routeUid);
                    }
                    //Complete Reinstatement flag
                    if (routeUid == 0 && context.CopyFrmPermitMm > 0 && context.CopyFrmPermitSupNbr >= 0 && context.CopyFrmPermitSupSeqNbr >= 0 && context.CopyFrmPermitYear > 0)
                    {
                        // With no linked route and a copy-from permit in the session (month and
                        // year above 0, supplement and sequence numbers 0 or more), the route uid
                        // comes from that copied supplement. The route is marked as copied, so it
                        // is later sent under the copyFrom keys.
                        routeUid = oOService.getSupplement(odSupplementDtoParm.AccountNbr, odSupplementDtoParm.PermitCode, context.CopyFrmPermitYear, context.CopyFrmPermitSupSeqNbr, context.CopyFrmPermitSupNbr, context.CopyFrmPermitMm).RouteUid;
                        isComRoute = true;
                    }
                    //Complete Reinstatement flag End

                    //Copy from previous permit or report a change flag
                    else if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "CPR") || StringUtil.equalsIgnoreCase(context.getIrpFunction(), "RPT"))
                    {
                        // CPR and RPT take the permit number from the previous supplement. They
                        // take its route uid only when the current supplement had no route record.
                        Oldsupplement = oOService.getPrevsupplement(odSupplementDtoParm.AccountNbr, odSupplementDtoParm.PermitCode, odSupplementDtoParm.PermitYear, odSupplementDtoParm.getSupplimentSeqNbr(), odSupplementDtoParm.PermitMm, odSupplementDtoParm.SuppNbr);
                        permitNumber = Oldsupplement.PermitNbr;
                        if (mcsPermitRouteDto == null)
                        {
                            routeUid = Oldsupplement.RouteUid;
                        }
                        if (context.IrpFunction == "CPR")
                        {
                            ODPermitHistDto odPermitHistoryDto = oOService.getPermitHistDtos(Oldsupplement.AccountNbr, Oldsupplement.PermitCode, Oldsupplement.PermitYear, Oldsupplement.SupplimentSeqNbr, Oldsupplement.PermitMm, Oldsupplement.SuppNbr);
                            // For CPR the route counts as copied only when at least one of the
                            // three effective or expiry dates differs by calendar date from the
                            // history record, and the current route is missing or has no status
                            // date (DateTime.MinValue). RPT always counts as copied.
                            if ((odPermitDtoParm.PermitEffDT.Date != odPermitHistoryDto.PermitEffDT.Date || odPermitDtoParm.PermitEffDt2.Date != odPermitHistoryDto.PermitEffDt2.Date || odPermitDtoParm.PermitEffDt3.Date != odPermitHistoryDto.PermitEffDt3.Date || odPermitDtoParm.PermitExpDT.Date != odPermitHistoryDto.PermitExpDT.Date || odPermitDtoParm.PermitExpDt2.Date != odPermitHistoryDto.PermitExpDt2.Date || odPermitDtoParm.PermitExpDt3.Date != odPermitHistoryDto.PermitExpDt3.Date) && (mcsPermitRouteDto == null || mcsPermitRouteDto.RouteStatusDate == DateTime.MinValue))
                            {
                                isComRoute = true;
                            }
                            else
                            {
                                isComRoute = false;
                            }
                        }
                        else
                        {
                            isComRoute = true;
                        }
                    }
                    //Copy from previous permit or report a change flag End
                    String pageHadder = RoutingServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
                    // country carries the metric-unit flag as "Y" or "N" in the MetricUnit pair;
                    // it does not hold a country value.
                    if (RoutingGenUtil.Settings.MetricUnit == "Y")
                    {
                        country = "Y";
                    }
                    else
                    {
                        country = "N";
                    }
                    // Takes the text after the first hyphen in the supplement description,
                    // trimmed; for example "X - New" gives "New". A description with no hyphen
                    // makes the [1] lookup throw IndexOutOfRangeException.
                    var transType = context.getSupplementDesc().Split('-')[1].Trim();
                    // Pairs are key=value separated by semicolons. Only appErrors and permitType
                    // are wrapped in double quotes. Apostrophes in the error text are doubled, and
                    // apostrophes in the business name are backslash-escaped. Decimal dimensions
                    // are formatted with the current culture by string concatenation.
                    newParam = "appErrors=\"" + appErr.Replace("'", "''") + "\";" + "transactionType=" + transType + ";"
                        + "UserLanguage=" + context.UserLanguagePref + ";" + "IsInternal=" + (context.IsInternal ? "Y" : "N") + ";" + "webserviceUrl=" + ODOWSettings.RoutingUrl + ";"
                        + "permitWebserviceUrl=" + ODOWSettings.PermitUrl + ";" + "permitAccountNbr=" + context.PermitAccountNo + ";" + "permitCd=" + context.PermitCd + ";"
                        + "permitCcYy=" + context.PermitCcYy + ";" + "PermitSupSeqNo=" + context.PermitSupSeqNo + ";" + "SupplementNbr=" + context.SupplementNbr + ";" + "permitMm=" + context.PermitMm + ";" + "PermitSeqNbr=" + context.PermitSeqNbr + ";"
                        + "SessionNbr=" + context.getSessionNbr() + ";" + "transId=" + context.getTransectionId() + ";" + "UserId=" + context.UserId + ";" + "OfficeId=" + context.OfficeId + ";" + "permitCategory=" + context.PermitCategory + ";"
                        + "permitType=\"" + pageHadder + "\";"
                        + "permitNbr=" + permitNumber + ";" + "width=" + windshieldWidthAllowed + ";" + "length=" + windshieldLengthAllowed + ";"
                        + "weight=" + prmLoadDim.GroupWeight + ";" + "height=" + windshieldHeightAllowed + ";" + "regName=" + entClientDtoParm.bussClient.BussName.Replace("'", "\\'") + ";"
                        + "overallBridge=" + prmLoadDim.getTotalAxleSpacing() + ";" + "LoadUID=" + prmLoadDim.LoadUID + ";" + "theme=" + context.UserThemePref + ";" + "MetricUnit=" + country + ";" + " ApplicationNbr=" + applicationNbr
                        + "; NscNo=" + entClientDtoParm.NscNo + "; ExemptionCode=" + excemptionCode + "; IsWithinHTA=" + isWithinHTA;
                    newParam += "; ";
                    // The CVOR value is sent only when RinCoveInd is "C", as ParentRin padded to
                    // nine digits (12345 becomes "000012345"). The txtCvor box below uses the same
                    // rule.
                    newParam += "cvor=" + (entClientDtoParm.RinCoveInd == "C" ? entClientDtoParm.ParentRin.ToString("000000000") : string.Empty);
                    newParam += ";";
                    // Appends the session's navigation and queue state, so the client can tell
                    // permit routing from an async or approval flow.
                    newParam = newParam + "permitFunction=Permit;" + "currentAction=" + context.CurrentAction + ";" + "isAsync=" + context.IsAync + ";" + "queueStatus=" + context.QueueStatus + ";" + "isFromApproval=" + context.IsFromApproval + ";";

                    lblRightHdrMain.Text = pageHadder;
                    txtAccNo.Text = entClientDtoParm.can.ToString();
                    txtLegalName.Text = entClientDtoParm.bussClient.BussName;
                    if (odSupplementDtoParm != null)
                    {
                        txtApplicationNo.Text = odSupplementDtoParm.ApplicationNbr.ToString();
                    }
                    txtCvor.Text = entClientDtoParm.RinCoveInd == "C" ? entClientDtoParm.ParentRin.ToString("000000000") : "";
                    txtNcsNo.Text = entClientDtoParm.NscNo;

                    if (odPermitDtoParm != null)
                    {
                        txtExcemptionCd.Text = odPermitDtoParm.ExemptionCode;
                    }
                    txtTransationType.Text = context.getSupplementDesc().Split('-')[1].Trim();
                    txtPermitNo.Text = context.PermitNo;
                    // The summary boxes show the derived allowed dimensions, which under OPT-3 can
                    // differ from the load record's overall values.
                    txtOverallWidth.Text = windshieldWidthAllowed.ToString();
                    txtOOverallHight.Text = windshieldHeightAllowed.ToString();
                    txtlblOverLength.Text = windshieldLengthAllowed.ToString();
                    txtlblOverallWeight.Text = prmLoadDim.GroupWeight.ToString();
                    // Date pairs for SINGLE permits, or for OPT-1, unless the permit is a
                    // CERTIFICATE. Restriction range dates held in the session take priority over
                    // the permit's own dates.
                    if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.SINGLE) || StringUtil.equalsIgnoreCase(loadEntryOption, "OPT-1"))
                    {
                        if (!StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.CERTIFICATE))
                        {
                            if (context.RestrictionRangeDates != null)
                            {
                                RestrictionRangeDatesVo datesVo = context.RestrictionRangeDates;
                                // The first start/end pair is always sent. The second and third
                                // pairs are sent only when StartDateList has that many entries,
                                // and EndDateList is read at the same index, so it must be at
                                // least as long. The time part prints as, for example, 020709PM
                                // for 2:07:09 PM.
                                newParam = newParam + "permitStartDate=" + AppUtil.stringToDateTime(datesVo.StartDateList[0]).ToString("dd/MM/yyyy hhmmsstt") + ";"
                                    + "permitEndDate=" + AppUtil.stringToDateTime(datesVo.EndDateList[0]).ToString("dd/MM/yyyy hhmmsstt") + ";";
                                if (datesVo.StartDateList.Count > 1)
                                {
                                    newParam = newParam + "permitStartDate2=" + AppUtil.stringToDateTime(datesVo.StartDateList[1]).ToString("dd/MM/yyyy hhmmsstt") + ";"
                                    + "permitEndDate2=" + AppUtil.stringToDateTime(datesVo.EndDateList[1]).ToString("dd/MM/yyyy hhmmsstt") + ";";
                                }
                                if (datesVo.StartDateList.Count > 2)
                                {
                                    newParam = newParam + "permitStartDate3=" + AppUtil.stringToDateTime(datesVo.StartDateList[2]).ToString("dd/MM/yyyy hhmmsstt") + ";"
                                    + "permitEndDate3=" + AppUtil.stringToDateTime(datesVo.EndDateList[2]).ToString("dd/MM/yyyy hhmmsstt") + ";";
                                }
                            }
                            else if (!isComRoute && !isReinstatement && !(mcsPermitRouteDto != null && mcsPermitRouteDto.RouteStatusDate == DateTime.MinValue && context.IrpFunction != "CPR"))
                            {
                                // Used when there are no restriction dates and the route is the
                                // permit's own: not copied, not reinstated, and not a route
                                // without a status date outside CPR. All three effective and
                                // expiry pairs are sent, and DateTime.MinValue values are sent as
                                // empty.
                                newParam = newParam + "permitStartDate=" + odPermitDtoParm.PermitEffDT.ToString("dd/MM/yyy hhmmsstt") + ";"
                                    + "permitEndDate=" + (odPermitDtoParm.PermitExpDT.Equals(DateTime.MinValue) ? "" : odPermitDtoParm.PermitExpDT.ToString("dd/MM/yyyy hhmmsstt")) + ";"
                                    + "permitStartDate2=" + (odPermitDtoParm.PermitEffDt2.Equals(DateTime.MinValue) ? "" : odPermitDtoParm.PermitEffDt2.ToString("dd/MM/yyyy hhmmsstt")) + ";"
                                    + "permitEndDate2=" + (odPermitDtoParm.PermitExpDt2.Equals(DateTime.MinValue) ? "" : odPermitDtoParm.PermitExpDt2.ToString("dd/MM/yyyy hhmmsstt")) + ";"
                                    + "permitStartDate3=" + (odPermitDtoParm.PermitEffDt3.Equals(DateTime.MinValue) ? "" : odPermitDtoParm.PermitEffDt3.ToString("dd/MM/yyyy hhmmsstt")) + ";"
                                    + "permitEndDate3=" + (odPermitDtoParm.PermitExpDt3.Equals(DateTime.MinValue) ? "" : odPermitDtoParm.PermitExpDt3.ToString("dd/MM/yyyy hhmmsstt")) + ";";
                            }
                            else
                            {
                                // Copied routes, and routes without a status date outside CPR, get
                                // only the start date and an empty end date.
                                newParam = newParam + "permitStartDate=" + odPermitDtoParm.PermitEffDT.ToString("dd/MM/yyy hhmmsstt") + ";"
                                    + "permitEndDate=;";
                            }
                        }
                        else
                        {
                            // Certificates send only the first effective date and expiry date,
                            // with a MinValue expiry sent as empty.
                            newParam = newParam + "permitStartDate=" + odPermitDtoParm.PermitEffDT.ToString("dd/MM/yyy hhmmsstt") + ";"
                                + "permitEndDate=" + (odPermitDtoParm.PermitExpDT.Equals(DateTime.MinValue) ? "" : odPermitDtoParm.PermitExpDT.ToString("dd/MM/yyyy hhmmsstt")) + ";";
                        }
                    }
                    else
                    {
                        newParam = newParam + "permitStartDate=" + odPermitDtoParm.PermitEffDT.ToString("dd/MM/yyy hhmmsstt") + ";"
                                    + "permitEndDate=" + (odPermitDtoParm.PermitExpDT.Equals(DateTime.MinValue) ? "" : odPermitDtoParm.PermitExpDT.ToString("dd/MM/yyyy hhmmsstt")) + ";";
                    }
                    // A route not loaded earlier is now looked up by the final routeUid, which may
                    // come from the copy-from permit or the previous supplement. bPopulateRouteUid
                    // records that it came from this later lookup.
                    bool bPopulateRouteUid = false;
                    if (mcsPermitRouteDto == null)
                    {
                        mcsPermitRouteDto = oOService.getMaxMcsPermitRouteDto(routeUid);
                        bPopulateRouteUid = true;
                    }
                    if (mcsPermitRouteDto != null)
                    {
                        // A copied route, or one found only by the later lookup, is sent under the
                        // copyFromRouteUID and copyFromRouteSeqNbr keys. A route linked to this
                        // supplement from the start is sent as routeUID and routeSeqNbr.
                        if (isComRoute || isReinstatement || bPopulateRouteUid == true)
                        {
                            newParam = newParam + "copyFromRouteUID=" + mcsPermitRouteDto.RouteUid.ToString() + ";" + "copyFromRouteSeqNbr="
                           + mcsPermitRouteDto.SeqNbr.ToString() + ";";
                        }
                        else
                        {
                            newParam = newParam + "routeUID=" + mcsPermitRouteDto.RouteUid.ToString() + ";" + "routeSeqNbr="
                           + mcsPermitRouteDto.SeqNbr.ToString() + ";";
                        }
                        // RPT and RWC add MakeReadOnly=Y only when a route record was found.
                        // Without a route the flag is not added.
                        if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "RPT") || StringUtil.equalsIgnoreCase(context.getIrpFunction(), "RWC"))
                        {
                            newParam += "MakeReadOnly=Y;";
                        }

                        txtTotalDistance.Text = mcsPermitRouteDto.TotalDist;
                        txtRoutingDetails.Text = mcsPermitRouteDto.ViaRouteStops;
                        // Each radio pair checks Yes only for exactly "Y". Any other value,
                        // including null, checks No.
                        rdBroderCrossingYes.Checked = mcsPermitRouteDto.BorderCrossingF == "Y" ? true : false;
                        rdBroderCrossingNo.Checked = mcsPermitRouteDto.BorderCrossingF == "Y" ? false : true;
                        rdETRYes.Checked = mcsPermitRouteDto.Etr407F == "Y" ? true : false;
                        rdETRNo.Checked = mcsPermitRouteDto.Etr407F == "Y" ? false : true;
                        txtTransponderNo.Text = mcsPermitRouteDto.TransponderNbr;
                        txtTractorPlateNo.Text = mcsPermitRouteDto.TractorPlateNbr;
                        txtTraillerPlateNo1.Text = mcsPermitRouteDto.TrailerPlateNbr1;
                        txtTraillerPlateNo2.Text = mcsPermitRouteDto.TrailerPlateNbr2;
                        txtTraillerPlateNo3.Text = mcsPermitRouteDto.TrailerPlateNbr3;
                    }
                    else
                    {
                        // With no route found, both radio pairs default to No, and the route text
                        // boxes keep whatever the markup gives them.
                        rdBroderCrossingYes.Checked = false;
                        rdBroderCrossingNo.Checked = true;
                        rdETRYes.Checked = false;
                        rdETRNo.Checked = true;
                    }
                }
                else if (CurrentAction == "ENVELOPE_CREATE")
                {
                    if (RoutingGenUtil.Settings.MetricUnit == "Y")
                    {
                        country = "Y";
                    }
                    else
                    {
                        country = "N";
                    }

                    // The envelope path sends only user, service and display settings, inside a
                    // client function named initialize. It is registered as a client script block
                    // instead of a startup script. newParam stays empty here, so the hidden field
                    // is set to an empty string.
                    string addParm = "function initialize(flashvars) {flashvars.UserLanguage='" + context.UserLanguagePref + "';flashvars.IsInternal='" + (context.IsInternal ? "Y" : "N") + "';flashvars.webserviceUrl='" + ODOWSettings.RoutingUrl + "';flashvars.permitWebserviceUrl='" + ODOWSettings.PermitUrl + "';flashvars.UserId='" + context.UserId + "';flashvars.OfficeId='" + context.OfficeId + "';flashvars.theme='" + context.UserThemePref + "';flashvars.MetricUnit='" + country + "'; ";
                    addParm += "flashvars.permitFunction='Envelope';" + "flashvars.currentAction='" + context.CurrentAction + "';";
                    addParm += "}";
                    this.Page.ClientScript.RegisterClientScriptBlock(Page.GetType(), "passPermitInfo", addParm, true);
                }
                // The hidden field carries the parameter string to the client and back on
                // postback, where GenerateBtn_Click reads it as the report data.
                filePathHid.Value = newParam;
            }
        }

        /// <summary>
        /// Updates the session navigation fields. FromProgram is overwritten before the comparison
        /// below, so the check really compares ToProgram with the CurrentAction argument. When not
        /// async, ToProgram is set to this page. When async and ToProgram already equals this page,
        /// async mode ends and HaveToForward is cleared. Otherwise HaveToForward gets the previous
        /// FromProgram.
        /// </summary>
        public void GetNextLocation(SessionContext Context, string CurrentAction)
        {
            string fromPage = Context.FromProgram;
            Context.FromProgram = CurrentAction;
            if (!Context.IsAync)
            {
                Context.ToProgram = CurrentAction;
                return;
            }
            if (Context.ToProgram == Context.FromProgram)
            {
                Context.IsAync = false;
                Context.HaveToForward = null;
                return;
            }
            Context.HaveToForward = fromPage;
        }
        /// <summary>
        /// Backs out the route transaction for the current supplement and returns to the "O/O"
        /// page. The supplement's SessionNbr is copied into the session before the older
        /// transaction id is looked up, and the back-out receives this updated context.
        /// </summary>
        protected void CancelBtn_Click(object sender, System.EventArgs e)
        {
            SessionContext context = RoutingGenUtil.Settings.SessionContext;
            AppErrors messageResult = new AppErrors();

            RoutingTransLogService transLogService = RoutingServiceLayer.Service.RoutingServiceLocator.getTransLogService();
            OOService oOService = RoutingUICFactory.getOOServiceImpl();
            int permitAccountNo = context.getPermitAccountNo();
            short year = context.getPermitCcYy();
            short mm = context.PermitMm;
            String permitCd = context.getPermitCd();
            int permitSupSeqNo = context.getPermitSupSeqNo();
            short supplementNbr = context.getSupplementNbr();
            long oldSessionNbr = 0;

            ODSupplementDto supplement = oOService.getSupplement(permitAccountNo, permitCd, year, permitSupSeqNo, supplementNbr, mm);
            context.SessionNbr = supplement.SessionNbr;
            oldSessionNbr = transLogService.getOldServiceTransId(supplement.SessionNbr);

            // Convert.ToInt32 throws OverflowException if the looked-up id is outside the int
            // range.
            messageResult = oOService.RouteTransBackOut(Convert.ToInt32(oldSessionNbr), TransLog.BLANK, context, string.Empty, ODOWSettings.BaseJuris, null);

            // On errors the handler returns without redirecting or showing the messages, so the
            // user stays on this page.
            if (AppUtil.extractErrors(messageResult) != null)
            {
                return;
            }
            context.IrpMessage = AppUtil.extractString(messageResult);
            PageControllerForAutomatedRouting.redirectToPage(ServiceUtil.getCelticEncrypted("O/O"), false, false);
        }

        protected void RefreshBtn_Click(Object sender, EventArgs e)
        {
            // Redirecting to the same URL, query string included, makes the next request a
            // non-postback, so Page_Load rebuilds everything and any Mode value still applies.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            // Goes to the same destination as a successful cancel, without backing out the route
            // transaction.
            PageControllerForAutomatedRouting.redirectToPage(ServiceUtil.getCelticEncrypted("O/O"), false, false);
        }

        protected void btnLoadAndDimension_Click(object sender, EventArgs e)
        {
            PageControllerForAutomatedRouting.redirectToPage(ServiceUtil.getCelticEncrypted("FORWARD_TO_LOAD_AND_DIMENSION"), false, false);
        }

        protected void btnConditions_Click(object sender, EventArgs e)
        {
            // Clearing RestrictionRangeDates here means Page_Load builds its dates from the permit
            // record unless they are set again before this page reloads. ToProgram is set to
            // "Routing", the page name GetNextLocation compares against.
            this.Session["FromProgram"] = string.Empty;
            UtilSettings.SessionContext.ToProgram = "Routing";
            UtilSettings.SessionContext.RestrictionRangeDates = null;
            PageControllerForAutomatedRouting.redirectToPage(ServiceUtil.getCelticEncrypted("FORWARD_TO_PERMIT_CONDITIONS"), false, false);
        }
        protected void btnTimeOut_Click(object sender, EventArgs e)
        {

        }
        protected void GenerateBtn_Click(Object sender, System.EventArgs e)
        {
            // The hidden field's current value is stored as the session's CurrentData whether or
            // not it is blank. The report is shown only when the value is not blank.
            string currentPermitData = filePathHid.Value;
            RoutingGenUtil.Settings.SessionContext.CurrentData = currentPermitData;
            if (StringUtil.isNotBlank(currentPermitData))
                AppUtil.ShowOrPrintReport(this.Page, currentPermitData, "Dire", "D", "../");
        }

        protected void btnAutomated_Click(object sender, EventArgs e)
        {
            // The Mode query value outranks the path stored in view state, so this always reloads
            // with the automated client.
            Response.Redirect("~/AutomatedRouting/Routing.aspx?Mode=A");
        }
        protected void btnManual_Click(object sender, EventArgs e)
        {
            // Reloads with Mode=M, the only value that selects the manual client.
            Response.Redirect("~/AutomatedRouting/Routing.aspx?Mode=M");
        }
        #endregion
    }
}
