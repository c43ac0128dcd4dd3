/*
 * Shows a read-only summary of one permit supplement: the account header, the permit number and
 * transaction type, load dimensions, the route stop grid and the 407 ETR vehicle details.
 * getRouteDetails splits a separator-joined key string, loads the permit, supplement, route, load
 * dimension and customer records through the service locators, writes them into labels, and calls
 * fillGrid to bind the stop list. It then turns every highlighted label black and calls
 * setFieldColor. For an amended supplement, setFieldColor compares each shown value with the
 * previous supplement's value and paints differences red. The grid comparison finds rows by
 * position, so fillGrid must bind the grid before setFieldColor runs.
 */
namespace PermitWebApp.UserControl
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using GenServiceLayer.service;
    using GenUtil.Dto.Enterprise;
    using GenUtil.Dto.OO;
    using GenUtil.Dto.OO.Vo;
    using GenUtil.Dto.Routing;
    using GenUtil.Dto.Routing.VO;
    using GenUtil.Util;
    using GenUtil.Util.OO;
    using PermitServiceLayer.Service;
    using PermitServiceLayer.Util;
    using PermitUICOutbound.Service;
    using Resources;


    public class RouteDetails : System.Web.UI.UserControl
    {
        /// <summary>
        /// These protected fields match controls declared in the markup by ID and are assigned by
        /// ASP.NET when the control is built. The code below sets Text or ForeColor on only some of
        /// the labels and binds gvRouteDetails.
        /// </summary>
        protected Panel MainPanel;
        protected Panel pnlAccountDetails;
        protected Panel PnlHdr;
        protected Label lblLeftHdr;
        protected Label lblRightHdr;
        protected Panel Panel1;
        protected Label AccountNo;
        protected Label lblAccountNbr;
        protected Label LegalName;
        protected Label lblLegalName;
        protected Label Label6;
        protected Label lblApplicationNbr;
        protected Label CVOR;
        protected Label lblCVOR;
        protected Label NscNumber;
        protected Label lblNscNumber;
        protected Label ExcemptionCode;
        protected Label lblExcemptionCode;
        protected Panel pnlPermitDtlConfirmGroup;
        protected Panel pnlPermitDtlConfirmHdr;
        protected Label lblPermitVCEDetails;
        protected Panel pnlPermitDtlConfirm;
        protected Label Label7;
        protected Label lblTransTypeConfm;
        protected Label PermitNoLbl;
        protected Label lblPermitNbr;
        protected Panel Panel4;
        protected Label lblLoadDimensionDeatils;
        protected Label lblBillingDt;
        protected Label lblOverallWidth;
        protected Label Label5;
        protected Label lblOverHeight;
        protected Label Label24;
        protected Label lblOverLength;
        protected Label label23;
        protected Label lblOverallWeight;
        protected Panel pnlHdrFees;
        protected Label lblHdrFeesSection;
        protected Panel pnlStops;
        protected Label lblStops;
        protected Panel pnlgrid;
        protected GridView gvRouteDetails;
        protected Panel pnlcomment;
        protected Label Label3;
        protected Label lblComment;
        protected Label Label4;
        protected Label lblWithinProvince;
        protected Label lblSubmit;
        protected Label lblViewSubmit;
        protected Label lblComent;
        protected Label lblViewComment;
        protected Panel pnlDocsCollection;
        protected Panel pnlPmtAttUploadHdr;
        protected Label lblETR;
        protected Panel pnlpmtAttUpload;
        protected Label Label1;
        protected Label lblTravellingETRF;
        protected Label Label25;
        protected Label lblTransponderno;
        protected Label Label26;
        protected Label lblTractorPlateNo;
        protected Label Label28;
        protected Label lblTrailerPlateNo1;
        protected Label Label30;
        protected Label lblTrailerPlateNo2;
        protected Label Label2;
        protected Label lblTrailerPlateNo3;

        /// <summary>
        /// Colours are set to black only on the first request. On a postback the page restores the
        /// colours from view state, so red highlights from an earlier getRouteDetails call stay
        /// until it runs again.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                resetColor();
            }
        }

        /// <summary>
        /// tempString must hold at least eight parts, in this order: account number, year,
        /// supplement number, permit category, revision number, sequence number, row number and row
        /// state. Fewer parts throw IndexOutOfRangeException. A non-numeric or empty numeric part
        /// throws FormatException, and a year above 32767 throws OverflowException.
        /// odSupplementDtoForRepl is read only when isEnquiry is false and the session IRP function
        /// matches "RPT".
        /// </summary>
        public void getRouteDetails(string tempString, string pageHeader, bool isEnquiry = true, ODSupplementDto odSupplementDtoForRepl = null)
        {
            var session = ODOWSettings.ChildSessionContext;
            char[] splitter = { ODOWConstants.CmndStrSep };

            // Splitting on a char array keeps empty entries, so every field stays at its fixed
            // position even when a field between separators is blank.
            var strArray = tempString.Split(splitter);

            var accNo = Convert.ToInt32(strArray[0]);
            var year = Convert.ToInt16(strArray[1]);
            var supplementNbr = Convert.ToInt16(strArray[2]);
            var permitCategoey = strArray[3];
            var revisionNo = Convert.ToInt16(strArray[4]);
            var seqNo = Convert.ToInt32(strArray[5]);
            var rowNumber = strArray[6];
            var rowState = strArray[7];
            // The permit and supplement lookups use the same key parts but in different argument
            // orders. The route lookup reads SupplementDto.RouteUid, so a supplement must exist
            // for these keys before this point.
            var PermitDto = odowServiceLocator.getPermitService().getPermitDto(accNo, permitCategoey, year, seqNo, supplementNbr);
            var SupplementDto = odowServiceLocator.getODSupplementService().getSupplement(accNo, permitCategoey, year, seqNo, revisionNo, supplementNbr);
            var RouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(SupplementDto.RouteUid);
            var EntDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accNo);

            // LoadDimDto stays null when no route record is found, and it is passed to
            // setFieldColor as null.
            McsPermitOdowLoadDimDto LoadDimDto = null;

            if (!isEnquiry)
            {
                // Only the left header changes outside enquiry mode. In enquiry mode it keeps
                // whatever text the markup gave it.
                lblLeftHdr.Text = Resources.Text.lblOOAccDetailsVer;
            }

            lblRightHdr.Text = pageHeader;

            if (EntDto != null)
            {
                lblAccountNbr.Text = EntDto.can.ToString();
                lblLegalName.Text = EntDto.bussClient.BussName.Trim();
                // The CVOR number is shown only when RinCoveInd is exactly "C". The custom format
                // pads ParentRin to nine digits, so 12345 becomes "000012345". Any other indicator
                // shows an empty string.
                lblCVOR.Text           = EntDto.RinCoveInd == "C" ? EntDto.ParentRin.ToString("000000000") : "";
                lblNscNumber.Text      = EntDto.NscNo;

                if (SupplementDto != null)
                {
                    // When the session function is RPT outside enquiry mode, the application
                    // number comes from the caller's replacement supplement rather than the one
                    // just loaded. In both branches a number of zero or less shows as blank.
                    if (!isEnquiry && StringUtil.equalsIgnoreCaseOr(session.IrpFunction, "RPT"))
                    {
                        lblApplicationNbr.Text =  odSupplementDtoForRepl.ApplicationNbr > 0 ? odSupplementDtoForRepl.ApplicationNbr.ToString(): string.Empty; 
                    }
                    else
                    {
                      lblApplicationNbr.Text = SupplementDto.ApplicationNbr > 0 ? SupplementDto.ApplicationNbr.ToString() : string.Empty;
                    }
                }
                if (PermitDto != null)
                {
                    lblExcemptionCode.Text = PermitDto.ExemptionCode;
                }
            }
            

            if (SupplementDto != null)
            {
                lblPermitNbr.Text = SupplementDto.PermitNbr;
                // The transaction type label shows the "PMTTRNS" code table description for
                // SuppTypeInd, not the raw indicator.
                lblTransTypeConfm.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", SupplementDto.SuppTypeInd);
            }
            
            // The grid, weight, dimensions, comment, border flag and ETR details are filled only
            // when a route record exists. Without one, those labels keep whatever text they
            // already had.
            if (RouteDto != null)
            {
            // fillGrid must run before setFieldColor, because setFieldColorfillGrid reads the grid
            // rows this call creates.
            fillGrid(RouteDto);

             odowServiceLocator.getPermitService().getPermitDto(accNo, SupplementDto.PermitCode, SupplementDto.PermitYear, SupplementDto.SupplimentSeqNbr, SupplementDto.PermitMm);
             // The load dimension record is found through the supplement's LdUid and supplies the
             // weight, plus the dimensions for OPT-1 permits.
             LoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(SupplementDto.LdUid);
            var PermitCategory = PermitServiceUtil.getPermitCategory(permitCategoey);
            
                lblOverallWeight.Text = LoadDimDto.GroupWeight.ToString();
            // The permit type is the PropertyValue of definition property 153 for this permit code
            // and definition sequence. "OPT-3" takes its dimensions from the load chart and
            // "OPT-1" takes them from the load dimension record. Any other value leaves the width,
            // height and length labels unchanged.
            var _permitType = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, SupplementDto.PermitCode, 153, SupplementDto.PermitDefSeqNbr).PropertyValue;

            if (StringUtil.equalsIgnoreCase(_permitType, "OPT-3"))
            {
                // The three HTA settings are used only as lower bounds, and only for a dimension
                // that has at least one chart row flagged HTA-only.
                decimal HTAWidth = Convert.ToDecimal(ODOWSettings.HTA_WIDTH);
                decimal HTAHeight = Convert.ToDecimal(ODOWSettings.HTA_HEIGHT);
                decimal HTALength = Convert.ToDecimal(ODOWSettings.HTA_LENGTH);
                decimal CurrWidth = 0;
                decimal CurrHeight = 0;
                decimal CurrLength = 0;
                //Gettting Load Chart values from database for length, width and height
                var chartValsListOption_Three = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, session.PermitCd, SupplementDto.PermitDefSeqNbr, LoadDimDto.LoadChartUid, session.UserLanguagePref);
                    // Width takes the larger of the two-lane and multi-lane maximums. For example,
                    // a two-lane maximum of 4.5 and a multi-lane maximum of 4.8 give 4.8. If a row
                    // has WidthHtaOnly "Y" and HTA_WIDTH is 5.0, the shown width becomes 5.0.
                    // An empty chart list gives 0 for each dimension.
                    decimal curWidthOne = 0;
                    decimal curWidthMul = 0;
                    curWidthOne = chartValsListOption_Three.Select(a => a.AllwdWidthTwoLane).DefaultIfEmpty().Max();

                    curWidthMul = chartValsListOption_Three.Select(a => a.AllwdWidthMultiLane).DefaultIfEmpty().Max();
                    CurrWidth = curWidthOne > curWidthMul ? curWidthOne : curWidthMul;
                // Height and length each take the largest allowed value across all chart rows,
                // while width also compares its two lane maximums.
                CurrHeight = chartValsListOption_Three.Select(a => a.AllwdHeight).DefaultIfEmpty().Max();
                CurrLength = chartValsListOption_Three.Select(a => a.AllwdLength).DefaultIfEmpty().Max();

                // One flagged row is enough to apply the HTA bound. The bound can only raise a
                // value, never lower it, so a chart height of 4.3 with HTA_HEIGHT 4.0 stays 4.3.
                if (chartValsListOption_Three.Where(a => a.WidthHtaOnly == "Y").Count() > 0)
                {
                    CurrWidth = CurrWidth > HTAWidth ? CurrWidth : HTAWidth;
                }
                if (chartValsListOption_Three.Where(a => a.HeightHtaOnly == "Y").Count() > 0)
                {
                    CurrHeight = CurrHeight > HTAHeight ? CurrHeight : HTAHeight;
                }

                if (chartValsListOption_Three.Where(a => a.LengthHtaOnly == "Y").Count() > 0)
                {
                    CurrLength = CurrLength > HTALength ? CurrLength : HTALength;
                }

                // decimal.ToString uses the current culture and keeps the value's scale, so a
                // chart value of 4.50 is shown as "4.50", not "4.5".
                lblOverallWidth.Text = CurrWidth.ToString();
                lblOverHeight.Text = CurrHeight.ToString();
                lblOverLength.Text = CurrLength.ToString();
            }
            else if (StringUtil.equalsIgnoreCase(_permitType, "OPT-1"))
            {
                lblOverallWidth.Text = LoadDimDto.OverAllWidth.ToString();
                lblOverHeight.Text = LoadDimDto.OverAllHeight.ToString();
                lblOverLength.Text = LoadDimDto.OverAllLength.ToString();
            }
            // The ETR flag, via route stops and border crossing flag are copied to the labels as
            // raw stored values, not as descriptions.
            lblTravellingETRF.Text = RouteDto.Etr407F;
            lblComment.Text = RouteDto.ViaRouteStops;
            lblWithinProvince.Text = RouteDto.BorderCrossingF;
            // The transponder and plate numbers are written only when the flag is exactly "Y",
            // which is a case-sensitive match. Otherwise those labels keep their earlier text.
            if (RouteDto.Etr407F == "Y")
            {
                lblTransponderno.Text = RouteDto.TransponderNbr;
                lblTractorPlateNo.Text = RouteDto.TractorPlateNbr;
                lblTrailerPlateNo1.Text = RouteDto.TrailerPlateNbr1;
                lblTrailerPlateNo2.Text = RouteDto.TrailerPlateNbr2;
                lblTrailerPlateNo3.Text = RouteDto.TrailerPlateNbr3;
            }
            }

            // Resetting first clears highlights left by an earlier call, so only differences for
            // this supplement end up red. For a supplement that is not an amendment, setFieldColor
            // changes nothing and every label stays black.
            resetColor();
            setFieldColor(RouteDto, LoadDimDto, PermitDto, SupplementDto);

        }


        /// <summary>
        /// ViaPoints is split on "{##}" with empty pieces dropped. The first piece is labelled
        /// origin, the last destination and any between them via stops. A total distance row is
        /// then added at the end. For example, "A{##}B{##}C" binds four rows: origin A, via B,
        /// destination C and the total. A single stop becomes only the origin, because the i == 0
        /// test comes first. An empty ViaPoints binds only the total row.
        /// </summary>
        public void fillGrid(McsPermitRouteDto RouteDto)
        {
            var RouteList = new System.Collections.Generic.List<RouteStopDto>();

            // The submit flag label shows "Y" when the trimmed RouteStatus matches "SUBMIT"
            // through StringUtil.equalsIgnoreCase, and "N" otherwise.
            lblViewSubmit.Text = StringUtil.equalsIgnoreCase(RouteDto.RouteStatus.Trim(), "SUBMIT") ? "Y" : "N";
            lblViewComment.Text = RouteDto.RouteReason.Trim();

            var arrRouteList = RouteDto.ViaPoints.Split(new string[] { "{##}" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < arrRouteList.Length; i++)
            {
                var newRoutedto = RouteStopDto.setStringObject(arrRouteList[i]);
                if (i == 0)
                {
                    newRoutedto.StopType = Text.lblOrigin;
                }
                else if (i == arrRouteList.Length - 1)
                {
                    newRoutedto.StopType = Text.lblDestination;
                }
                else
                {
                    newRoutedto.StopType = Text.lblViaStop;
                }

                RouteList.Add(newRoutedto);
            }
            // The summary row sets routetype and fullStopString instead of StopType, and it
            // carries the route's TotalDist as its text. setFieldColorfillGrid relies on this row
            // always being last.
            var routeLast = new RouteStopDto();
            routeLast.routetype = Text.lblTotalDistance;
            routeLast.fullStopString = RouteDto.TotalDist;
            RouteList.Add(routeLast);
            gvRouteDetails.DataSource = RouteList;
            gvRouteDetails.DataBind();
        }
        /// <summary>
        /// These are the labels whose Text is set from the route and load data and whose colour
        /// setFieldColor may turn red. Grid row labels are not touched here, because each DataBind
        /// creates new rows.
        /// </summary>
        private void resetColor()
        {
            lblOverallWidth.ForeColor = Color.Black;
            lblOverHeight.ForeColor = Color.Black;
            lblOverLength.ForeColor = Color.Black;
            lblComment.ForeColor = Color.Black;
            lblWithinProvince.ForeColor = Color.Black;
            lblViewSubmit.ForeColor = Color.Black;
            lblViewComment.ForeColor = Color.Black;
            lblTravellingETRF.ForeColor = Color.Black;
            lblTransponderno.ForeColor = Color.Black;
            lblTractorPlateNo.ForeColor = Color.Black;
            lblTrailerPlateNo1.ForeColor = Color.Black;
            lblTrailerPlateNo2.ForeColor = Color.Black;
            lblTrailerPlateNo3.ForeColor = Color.Black;
        }
        /// <summary>
        /// Highlighting happens only when the trimmed SuppTypeInd equals the AMEND_PERMIT constant,
        /// which is an ordinal, case-sensitive test. The method fetches the previous supplement,
        /// its route and its load dimension record, then compares each shown field with the current
        /// one. Equal values stay black and different values turn red. If RouteDto is null, nothing
        /// is painted.
        /// </summary>
        private void setFieldColor(GenUtil.Dto.Routing.McsPermitRouteDto RouteDto, McsPermitOdowLoadDimDto LoadDimDto, ODPermitDto permitdto, ODSupplementDto supplementDto)
        {
            if (supplementDto.SuppTypeInd.Trim().Equals(ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                var session = UtilSettings.SessionContext;
                var category = PermitServiceUtil.getPermitCategory(permitdto.PermitCD);

                var prevSupplementDto = odowServiceLocator.getODSupplementService().getPrevsupplement(supplementDto.AccountNbr, supplementDto.PermitCode, supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm, supplementDto.SuppNbr);

                // The previous route is looked up with the same max-route call as the current one,
                // so the latest route record of each supplement is compared.
                var prevRouteDto = odowServiceLocator.getMcsPermitRouteService().getMaxMcsPermitRouteDto(prevSupplementDto.RouteUid);
                if (RouteDto != null)
                {
                    var _permittype = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, supplementDto.PermitCode, 153, supplementDto.PermitDefSeqNbr).PropertyValue;

                    // The grid labels are compared before the single-value labels, using the rows
                    // fillGrid bound from the current route.
                    setFieldColorfillGrid(RouteDto, prevRouteDto);
                    McsPermitOdowLoadDimDto LoadDimDto1 = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(prevSupplementDto.LdUid);
                    lblOverallWeight.ForeColor = LoadDimDto.GroupWeight.Equals(LoadDimDto1.GroupWeight) ? Color.Black : Color.Red;

                    if (StringUtil.equalsIgnoreCase(_permittype, "OPT-3"))
                    {
                        decimal HTAWidth = Convert.ToDecimal(ODOWSettings.HTA_WIDTH);
                        decimal HTAHeight = Convert.ToDecimal(ODOWSettings.HTA_HEIGHT);
                        decimal HTALength = Convert.ToDecimal(ODOWSettings.HTA_LENGTH);
                        decimal PrevWidth = 0;
                        decimal PrevHeight = 0;
                        decimal PrevLength = 0;
                        decimal CurrWidth = 0;
                        decimal CurrHeight = 0;
                        decimal CurrLength = 0;

                        // The previous load chart uses the previous supplement's definition
                        // sequence and load chart ID. The current load chart below uses the
                        // current ones. Both go through the same maximum and HTA-floor steps as
                        // getRouteDetails, so the comparison is made on the derived values that
                        // are shown. For example, a previous width of 4.5 and a current width of
                        // 4.8 turn the width label red.
                        var prevchartValsListOption_Three = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, prevSupplementDto.PermitCode, prevSupplementDto.PermitDefSeqNbr, LoadDimDto1.LoadChartUid, session.UserLanguagePref);
                        decimal precurWidthOne = 0;
                        decimal precurWidthMul = 0;
                        precurWidthOne = prevchartValsListOption_Three.Select(a => a.AllwdWidthTwoLane).DefaultIfEmpty().Max();

                        precurWidthMul = prevchartValsListOption_Three.Select(a => a.AllwdWidthMultiLane).DefaultIfEmpty().Max();
                        PrevWidth = precurWidthOne > precurWidthMul ? precurWidthOne : precurWidthMul;

                        PrevHeight = prevchartValsListOption_Three.Select(a => a.AllwdHeight).DefaultIfEmpty().Max();

                        PrevLength = prevchartValsListOption_Three.Select(a => a.AllwdLength).DefaultIfEmpty().Max();

                        if (prevchartValsListOption_Three.Where(a => a.WidthHtaOnly == "Y").Count() > 0)
                        {
                            PrevWidth = PrevWidth > HTAWidth ? PrevWidth : HTAWidth;
                        }
                        if (prevchartValsListOption_Three.Where(a => a.HeightHtaOnly == "Y").Count() > 0)
                        {
                            PrevHeight = PrevHeight > HTAHeight ? PrevHeight : HTAHeight;
                        }

                        if (prevchartValsListOption_Three.Where(a => a.LengthHtaOnly == "Y").Count() > 0)
                        {
                            PrevLength = PrevLength > HTALength ? PrevLength : HTALength;
                        }
                        var currchartValsListOption_Three = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, prevSupplementDto.PermitCode, supplementDto.PermitDefSeqNbr, LoadDimDto.LoadChartUid, session.UserLanguagePref);
                        decimal curWidthOne = 0;
                        decimal curWidthMul = 0;
                        curWidthOne = currchartValsListOption_Three.Select(a => a.AllwdWidthTwoLane).DefaultIfEmpty().Max();

                        curWidthMul = currchartValsListOption_Three.Select(a => a.AllwdWidthMultiLane).DefaultIfEmpty().Max();
                        CurrWidth = curWidthOne > curWidthMul ? curWidthOne : curWidthMul;

                        CurrHeight = currchartValsListOption_Three.Select(a => a.AllwdHeight).DefaultIfEmpty().Max();

                        CurrLength = currchartValsListOption_Three.Select(a => a.AllwdLength).DefaultIfEmpty().Max();

                        if (currchartValsListOption_Three.Where(a => a.WidthHtaOnly == "Y").Count() > 0)
                        {
                            CurrWidth = CurrWidth > HTAWidth ? CurrWidth : HTAWidth;
                        }
                        if (currchartValsListOption_Three.Where(a => a.HeightHtaOnly == "Y").Count() > 0)
                        {
                            CurrHeight = CurrHeight > HTAHeight ? CurrHeight : HTAHeight;
                        }

                        if (currchartValsListOption_Three.Where(a => a.LengthHtaOnly == "Y").Count() > 0)
                        {
                            CurrLength = CurrLength > HTALength ? CurrLength : HTALength;
                        }

                        // decimal.Equals compares numeric value and ignores scale, so 4.5 and 4.50
                        // count as equal and stay black.
                        lblOverallWidth.ForeColor = CurrWidth.Equals(PrevWidth) ? Color.Black : Color.Red;
                        lblOverHeight.ForeColor = CurrHeight.Equals(PrevHeight) ? Color.Black : Color.Red;
                        lblOverLength.ForeColor = CurrLength.Equals(PrevLength) ? Color.Black : Color.Red;
                    }
                    else if (StringUtil.equalsIgnoreCase(_permittype, "OPT-1"))
                    {
                        // OPT-1 permits compare the stored overall dimensions directly. Any other
                        // permit type leaves the three dimension labels black after the reset.
                        lblOverallWidth.ForeColor = LoadDimDto.OverAllWidth.Equals(LoadDimDto1.OverAllWidth) ? Color.Black : Color.Red;
                        lblOverHeight.ForeColor = LoadDimDto.OverAllHeight.Equals(LoadDimDto1.OverAllHeight) ? Color.Black : Color.Red;
                        lblOverLength.ForeColor = LoadDimDto.OverAllLength.Equals(LoadDimDto1.OverAllLength) ? Color.Black : Color.Red;
                    }
                    // String.Equals here is ordinal and case-sensitive, so a flag that changes
                    // from "y" to "Y" is still shown in red.
                    lblComment.ForeColor = RouteDto.ViaRouteStops.Equals(prevRouteDto.ViaRouteStops) ? Color.Black : Color.Red;
                    lblWithinProvince.ForeColor = RouteDto.BorderCrossingF.Equals(prevRouteDto.BorderCrossingF) ? Color.Black : Color.Red;
                    lblViewSubmit.ForeColor = RouteDto.RouteStatus.Equals(prevRouteDto.RouteStatus) ? Color.Black : Color.Red;
                    lblViewComment.ForeColor = RouteDto.RouteReason.Equals(prevRouteDto.RouteReason) ? Color.Black : Color.Red;
                    lblTravellingETRF.ForeColor = RouteDto.Etr407F.Equals(prevRouteDto.Etr407F) ? Color.Black : Color.Red;
                    // The transponder and plate labels are compared only when the current route's
                    // ETR flag is "Y", which matches when getRouteDetails fills them.
                    if (RouteDto.Etr407F == "Y")
                    {
                        lblTransponderno.ForeColor = RouteDto.TransponderNbr.Equals(prevRouteDto.TransponderNbr) ? Color.Black : Color.Red;
                        lblTractorPlateNo.ForeColor = RouteDto.TractorPlateNbr.Equals(prevRouteDto.TractorPlateNbr) ? Color.Black : Color.Red;
                        lblTrailerPlateNo1.ForeColor = RouteDto.TrailerPlateNbr1.Equals(prevRouteDto.TrailerPlateNbr1) ? Color.Black : Color.Red;
                        lblTrailerPlateNo2.ForeColor = RouteDto.TrailerPlateNbr2.Equals(prevRouteDto.TrailerPlateNbr2) ? Color.Black : Color.Red;
                        lblTrailerPlateNo3.ForeColor = RouteDto.TrailerPlateNbr3.Equals(prevRouteDto.TrailerPlateNbr3) ? Color.Black : Color.Red;
                    }
                }
            }
        }

        /// <summary>
        /// Stops are compared by position, and the grid rows are read by index. Row 0 is the
        /// origin, the last row is the total distance and the row before it is the destination. The
        /// rows from 1 to Count - 3 are the via stops in order. The grid must already hold the
        /// current route as bound by fillGrid.
        /// </summary>
        private void setFieldColorfillGrid(GenUtil.Dto.Routing.McsPermitRouteDto RouteDto, GenUtil.Dto.Routing.McsPermitRouteDto prevRouteDto)
        {
            var arrPrevRouteList = prevRouteDto.ViaPoints.Split(new string[] { "{##}" }, StringSplitOptions.RemoveEmptyEntries);
            var arrCurRouteList = RouteDto.ViaPoints.Split(new string[] { "{##}" }, StringSplitOptions.RemoveEmptyEntries);

            var gvRows = gvRouteDetails.Rows;

            // If either route has fewer than two stops, no grid label is highlighted at all.
            if (arrPrevRouteList.Length >= 2 && arrCurRouteList.Length >= 2)
            {
                RouteStopDto prevStopDto = null;
                RouteStopDto currStopDto = null;

                //for origin
                prevStopDto = RouteStopDto.setStringObject(arrPrevRouteList[0]);
                currStopDto = RouteStopDto.setStringObject(arrCurRouteList[0]);
                ((Label)gvRows[0].FindControl("lblRoueType")).ForeColor = currStopDto.routetype.Equals(prevStopDto.routetype) ? Color.Black : Color.Red;

                ((Label)gvRows[0].FindControl("lblRoutetext")).ForeColor = currStopDto.fullStopString.Equals(prevStopDto.fullStopString) ? Color.Black : Color.Red;
                //for destination
                prevStopDto = RouteStopDto.setStringObject(arrPrevRouteList[arrPrevRouteList.Length - 1]);
                currStopDto = RouteStopDto.setStringObject(arrCurRouteList[arrCurRouteList.Length - 1]);
                ((Label)gvRows[gvRows.Count - 2].FindControl("lblRoueType")).ForeColor = currStopDto.routetype.Equals(prevStopDto.routetype) ? Color.Black : Color.Red;

                ((Label)gvRows[gvRows.Count - 2].FindControl("lblRoutetext")).ForeColor = currStopDto.fullStopString.Equals(prevStopDto.fullStopString) ? Color.Black : Color.Red;

                //Total Distance
                ((Label)gvRows[gvRows.Count - 1].FindControl("lblRoutetext")).ForeColor = RouteDto.TotalDist.Equals(prevRouteDto.TotalDist) ? Color.Black : Color.Red;

                // i is declared outside the loop so the added-stops loop below can continue from
                // the first via position the previous route did not have.
                int i = 0;
                // The loop compares only via positions that both routes share. For example, a
                // current route of five stops and a previous route of three compares position 1
                // only. Positions 2 and 3 are then painted red as added stops.
                for (i = 1; i < arrCurRouteList.Length - 1 && i < arrPrevRouteList.Length - 1; i++)
                {
                    prevStopDto = RouteStopDto.setStringObject(arrPrevRouteList[i]);
                    currStopDto = RouteStopDto.setStringObject(arrCurRouteList[i]);
                    ((Label)gvRows[i].FindControl("lblRoueType")).ForeColor = currStopDto.routetype.Equals(prevStopDto.routetype) ? Color.Black : Color.Red;

                    ((Label)gvRows[i].FindControl("lblRoutetext")).ForeColor = currStopDto.fullStopString.Equals(prevStopDto.fullStopString) ? Color.Black : Color.Red;

                }
                // Only a longer current route paints extra rows. When stops were removed, the grid
                // lists only the current stops, so nothing marks the removed ones.
                if (arrCurRouteList.Length > arrPrevRouteList.Length)
                {
                    for (; i < arrCurRouteList.Length - 1; i++)
                    {
                        currStopDto = RouteStopDto.setStringObject(arrCurRouteList[i]);
                        ((Label)gvRows[i].FindControl("lblRoueType")).ForeColor = Color.Red;
                        ((Label)gvRows[i].FindControl("lblRoutetext")).ForeColor = Color.Red;

                    }
                }

            }
        }
    }
}
