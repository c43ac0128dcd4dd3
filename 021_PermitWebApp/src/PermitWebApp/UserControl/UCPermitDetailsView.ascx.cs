/*
 * Shows a read-only confirmation view of one permit or certificate request, with its account,
 * addresses, service location, contact, dates, counts, comments, special fields and optional
 * vehicle axle images. initializeComponent reads the session context and permit definition
 * settings to decide which rows and labels are visible for the permit category, function and user
 * type. fillConfmPanel calls it first, then fills the labels from the permit, supplement and
 * client DTOs it is given, plus lookups through the service locators and code tables. When the
 * supplement is an amendment, setFieldColor compares each shown value with the previous supplement
 * and its permit history and turns changed values red. The flag field coordinates the
 * special-field control's BindUCUI call between Page_Load and fillConfmPanel.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PermitServiceLayer.Service;
using GenUtil.Util;
using GenUtil.Dto.OO;
using PermitUICOutbound.Service;
using GenUtil.Dto.Enterprise;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.vo;
using WebApp.UserControl;
using PermitServiceLayer.Util;
using System.Linq;
using GenUtil.Util.OO;
using GenUtil.Dto.OO.Vo;

namespace PermitWebApp.UserControl
{
    public partial class UCPermitDetailsView : System.Web.UI.UserControl
    {
        /// <summary>
        /// Tells whether UCSpecialFieldView1 still needs BindUCUI. It starts true and only
        /// fillConfmPanel clears it after binding. If Load runs first, it only binds and leaves the
        /// flag true, so fillConfmPanel binds again. If fillConfmPanel runs first, Load skips the
        /// second bind.
        /// </summary>
        private bool isUCSpecialFieldView1_BindUCUI = true;
        /// <summary>
        /// Optional end date from the caller. When it is left at DateTime.MinValue, fillConfmPanel
        /// falls back to the permit's expiry dates for the end-date label.
        /// </summary>
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Binds the special-field control's UI on each load unless fillConfmPanel has already
        /// bound it and cleared the flag.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (isUCSpecialFieldView1_BindUCUI)
            {
                UCSpecialFieldView1.BindUCUI();
            }
        }
        /// <summary>
        /// Hides rows that external users must not see. The issue panels are always hidden, and the
        /// farm-plated rows are hidden too for the VCE category. It runs inside initializeComponent
        /// after the category blocks, so its hiding wins over earlier settings for these controls,
        /// except the farm-plated number labels, whose visibility is set again later.
        /// </summary>
        private void doForExternalUser(SessionContext context)
        {
            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                lblFarmPlatedVehConfLbl.Visible = false;
                lblFarmPlatedVehConfCol.Visible = false;
                lblFarmPlatedVehConrm.Visible = false;
                lblFarmPlatedNbrConfirm.Visible = false;
                lblFarmPlatedNbrConfirmValue.Visible = false;
            }
            pnlIssueHConf.Visible = false;
            pnlIssueDConf.Visible = false;
        }

        /// <summary>
        /// Sets visibility and header texts only; it fills no data values. The steps run in order
        /// and later blocks can overwrite earlier ones. The UPDATE_PERMIT block replaces the header
        /// text set by the VCE or default branch. The permit-code list near the end decides the
        /// final visibility of the farm-plated number labels, whatever the category blocks or
        /// doForExternalUser set.
        /// </summary>
        private void initializeComponent()
        {
            SessionContext context = ODOWSettings.SessionContext;
            CommentView2.IsInquiry = "N";
            // Weekend-travel rows are shown only for the SINGLE category and explicitly hidden for
            // all others.
            if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
            {
                lblWeekendConfirmLabel.Visible = true;
                lblWeekendTravelConfirm.Visible = true;
                this.WeekendTravelRequestedConfirmColon.Visible = true;
            }
            else
            {
                lblWeekendConfirmLabel.Visible = false;
                lblWeekendTravelConfirm.Visible = false;
                this.WeekendTravelRequestedConfirmColon.Visible = false;
            }

            ODPermitDto permitDto = null;
            // Loads the permit from the session keys. Its IdenticalPermits count is needed for the
            // permit-selection check below.
            permitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(context.PermitAccountNo, context.PermitCd, (int)context.PermitCcYy, context.PermitSupSeqNo, context.PermitMm);

            // The permit-selection grid and panels are shown only for an amendment supplement
            // covering more than one identical permit, e.g. IdenticalPermits 3. With
            // IdenticalPermits 1, they keep their markup visibility.
            if (StringUtil.equalsIgnoreCase(odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm).SuppTypeInd, ODOWConstants.PermitSupplementType.AMEND_PERMIT) && permitDto.IdenticalPermits > 1)
            {
                gvPermitSelection.Visible = true;
                viewPermitSelection.Visible = true;
                PanelPermitSelection.Visible = true;
            }
            // GenericSVC is a comma-separated setting, and each entry is compared with the permit
            // code exactly, so the setting must list codes without surrounding spaces.
            if (ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd))
            {
                trSvcPnmConf.Visible = true;
            }
            // The fleet-permit row appears only when the definition property read with 124 exists
            // and is exactly "Y". A missing definition leaves the row as it is.
            CdPermitDefinitionDto cdPermitDefinitionDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd(), 124, context.PermitSeqNbr);
            if (cdPermitDefinitionDto != null && cdPermitDefinitionDto.PropertyValue == "Y")
            {
                trFleetPermitConf.Visible = true;
            }
            // VCE requests use request wording: the header gets a request prefix, the
            // evaluation-only row replaces the permit-count value, and the type, count and number
            // captions switch to VCE texts.
            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                lblRightHdrConfm.Text = Resources.Text.HdrRequest + " - " + PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
                this.trForCPermit.Visible = true;
                lblNoOfPmtReqConfm.Visible = false;
                lblConEvaluationOnly.Visible = true;
                this.hdrConPermitDtls.Text = Resources.Text.lblVCERequestDetails;
                lblConPermitType.Text = Resources.Text.lblVCEType;
                this.lblConNoOfPermitsReq.Text = Resources.Text.lblEvaluationOnly;
                this.lblPermitNoConf.Text = Resources.Text.lblVceNo;
            }
            else
            {
                lblRightHdrConfm.Text = PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
            }

            // For certificates, codes listed in SingleTripBatchCertificates only hide the
            // farm-plated rows. Any other certificate hides the C-permit and fleet rows and shows
            // both TT rows instead. Both cases relabel the count as certificates required.
            if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
            {
                // Same exact comma-split matching as GenericSVC.
                if (ODOWSettings.SingleTripBatchCertificates.Split(',').Contains(context.PermitCd))
                {
                    lblFarmPlatedVehConfLbl.Visible = false;
                    lblFarmPlatedVehConfCol.Visible = false;
                    lblFarmPlatedVehConrm.Visible = false;
                    lblFarmPlatedNbrConfirm.Visible = false;
                    lblFarmPlatedNbrConfirmValue.Visible = false;
                }
                else
                {
                    this.trForCPermit.Visible = false;
                    this.trFleetPermitConf.Visible = false;
                    this.trTT1Conf.Visible = true;
                    this.trTT2Conf.Visible = true;
                }
                this.lblConNoOfPermitsReq.Text = Resources.Text.lblNoOfCertificatesRequired;
            }
            else if (context.PermitCategory == ODOWConstants.PermitCategory.SVC)
            {
                // SVC permits never show the farm-plated vehicle rows, though the number labels
                // may be switched back on by the permit-code check further down.
                lblFarmPlatedVehConfLbl.Visible = false;
                lblFarmPlatedVehConfCol.Visible = false;
                lblFarmPlatedVehConrm.Visible = false;
                lblFarmPlatedNbrConfirm.Visible = false;
                lblFarmPlatedNbrConfirmValue.Visible = false;
            }

            // IrpFunction is compared case-sensitively, and a null value would throw here. Update
            // mode overrides the header text chosen above and reveals the permit-status row, which
            // later gates status filling and colouring.
            if (context.IrpFunction.Equals("UPDATE_PERMIT"))
            {
                lblRightHdrConfm.Text = Resources.Text.lblUpdatePermit;
                this.trConPermitStatus.Visible = true;
            }

            // Runs after the category blocks so that external-user hiding takes effect over them.
            if (!context.IsInternal)
            {
                doForExternalUser(context);
            }
            // The number-of-loads caption, colon and value are shown together when the property
            // read with 149 matches Constants.YES ignoring case, and hidden together otherwise,
            // including when no definition exists.
            CdPermitDefinitionDto noOfLoadsFlagVal = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 149, context.PermitSeqNbr);
            if (noOfLoadsFlagVal != null && StringUtil.equalsIgnoreCase(noOfLoadsFlagVal.PropertyValue, Constants.YES))
            {
                lblNoOfLoads.Visible = lblNoOfLoadsCol.Visible = lblNoOfLoadsConrm.Visible = true;
            }
            else
            {
                lblNoOfLoads.Visible = lblNoOfLoadsCol.Visible = lblNoOfLoadsConrm.Visible = false;
            }

            // Matching ignores case. For any of these six codes the three farm-plated number
            // labels are shown, even if a category block or doForExternalUser hid them. For every
            // other code they are hidden.
            if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, new[] {
                ODOWConstants.PermitCodes.ANNUAL,
                ODOWConstants.PermitCodes.ENHANCED,
                ODOWConstants.AnnualSubtypes.FARM,
                ODOWConstants.PermitCodes.SINGLE_TRIP,
                ODOWConstants.PermitCodes.PROJECT ,
                ODOWConstants.PermitCodes.ENHANCED_PROJECT }))
            {
                lblFarmPlatedNbrConfirm.Visible = true;
                FarmPlatedNbrConfirmColon.Visible = true;
                lblFarmPlatedNbrConfirmValue.Visible = true;
            }
            else
            {
                lblFarmPlatedNbrConfirm.Visible = false;
                FarmPlatedNbrConfirmColon.Visible = false;
                lblFarmPlatedNbrConfirmValue.Visible = false;
            }
            // Three cases for the percentage-variance, previous-purchases and active-permits rows.
            // No definition hides all nine controls. A definition with a yes value shows them to
            // internal users and hides them from external users. A definition with any other value
            // leaves them as the markup sets them.
            CdPermitDefinitionDto percentageFlagVal = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 150, context.PermitSeqNbr);
            if (percentageFlagVal != null)
            {
                if (StringUtil.equalsIgnoreCase(percentageFlagVal.PropertyValue, Constants.YES))
                {
                    if (context.IsInternal)
                    {
                        this.lblPercentageVariance.Visible = true;             
                        this.PercentageVarianceColon.Visible = true;            
                        this.lblPercentageVarianceConfirm.Visible = true;       
                        this.lblPreviousNbrOfPermitsPurchasedConfirm.Visible = true;      
                        this.PrevNbrOfPermitsPurchasedColon.Visible = true;     
                        this.PreviousNbrOfPermitsPurchasedConfirm.Visible = true;
                        this.lblNumberOfActivePermitsConfirm.Visible = true;    
                        this.NumberOfActivePermitsColon.Visible = true;         
                        this.lblNumberOfActivePermits.Visible = true;
                    }
                    else
                    {                        
                        this.lblPercentageVariance.Visible = false;             
                        this.PercentageVarianceColon.Visible = false;           
                        this.lblPercentageVarianceConfirm.Visible = false;      
                        this.lblPreviousNbrOfPermitsPurchasedConfirm.Visible = false;     
                        this.PrevNbrOfPermitsPurchasedColon.Visible = false;    
                        this.PreviousNbrOfPermitsPurchasedConfirm.Visible = false;
                        this.lblNumberOfActivePermitsConfirm.Visible = false;    
                        this.NumberOfActivePermitsColon.Visible = false;         
                        this.lblNumberOfActivePermits.Visible = false;
                    }
                }
            }
            else
            {
                this.lblPreviousNbrOfPermitsPurchasedConfirm.Visible = false;
                this.PrevNbrOfPermitsPurchasedColon.Visible = false;
                this.PreviousNbrOfPermitsPurchasedConfirm.Visible = false;
                this.lblPercentageVariance.Visible = false;             
                this.PercentageVarianceColon.Visible = false;           
                this.lblPercentageVarianceConfirm.Visible = false;
                this.lblNumberOfActivePermitsConfirm.Visible = false;
                this.NumberOfActivePermitsColon.Visible = false;
                this.lblNumberOfActivePermits.Visible = false;
            }
        }

        /// <summary>
        /// Fills the whole confirmation panel. Callers pass the loaded permit, current supplement,
        /// client, comments, special-field values and bulk rows. odSupplementDtoForRepl is used
        /// only for an RPT function where the permit's LessorName equals Constants.YES, so it must
        /// be supplied in that case. It reads the session context again, so the context must
        /// describe the same permit as the DTOs.
        /// </summary>
        public void fillConfmPanel(
                    ODPermitDto odPermitDto,
                    ODSupplementDto odSupplementDto,
                    EntClientDto entClientDto,
                    List<CommentDtoVO> commentList,
                    List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtosAXLDET,
                    List<BulkTransactionPermitsVO> bulkTransactionPermitsVOs,
                    ODSupplementDto odSupplementDtoForRepl = null)
        {
            UCSpecialFieldView uCSpecialFieldViewGeneral = null;
            SessionContext context = ODOWSettings.SessionContext;
            // Visibility must be settled before values are filled, because later steps check
            // trConPermitStatus.Visible.
            this.initializeComponent();

            // The condition compares a string literal with null, so this block runs on every call
            // and uCSpecialFieldViewGeneral is set before its use at the end. Screen id 301 and
            // control id 401 are set here so setFieldColor can load the previous special-field
            // values with the same ids.
            if ("~/UserControl/UCSpecialFieldView.ascx" != null)
            {
                uCSpecialFieldViewGeneral = (UCSpecialFieldView)this.UCSpecialFieldView1;
                uCSpecialFieldViewGeneral.ScreenId = 301;
                uCSpecialFieldViewGeneral.UserControlId = 401;
                uCSpecialFieldViewGeneral.ViewMode = PermitGenUtil.Util.CustomControls.UCViewMode.ViewOnly;
                uCSpecialFieldViewGeneral.PermitCode = odSupplementDto.PermitCode;
                uCSpecialFieldViewGeneral.PermitSequence = odSupplementDto.PermitDefSeqNbr;
                uCSpecialFieldViewGeneral.Data = McsPermitSpecialFieldValueDtosAXLDET;
                // Binds the control's UI once per instance and clears the flag so a later
                // Page_Load does not bind again.
                if (isUCSpecialFieldView1_BindUCUI)
                {
                    uCSpecialFieldViewGeneral.BindUCUI();
                    isUCSpecialFieldView1_BindUCUI = false;
                }
            }
            scrollingDiv.Visible = true;


            // More than ten bulk rows gives the grid container a fixed 280px height with vertical
            // scrolling. For example, 11 rows scroll and 10 rows grow to their natural height.
            // bulkTransactionPermitsVOs must not be null.
            if (bulkTransactionPermitsVOs.Count > 10)
            {
                scrollingDiv.Attributes["style"] = "position: relative; height: 280px; overflow: scroll; display: inline-block; margin: 0 145px; overflow-x: hidden; margin-top: 5px;";
            }
            else
            {
                scrollingDiv.Attributes["style"] = "position: relative; display: inline-block; margin: 0 145px; overflow-x: hidden; margin-top: 5px;";
            }


            // The grid is always bound, even when the selection panel was left hidden.
            gvPermitSelection.DataSource = bulkTransactionPermitsVOs;
            gvPermitSelection.DataBind();


            // Category-specific flags are copied straight from the permit: evaluation-only for
            // VCE, weekend travel for SINGLE.
            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                lblConEvaluationOnly.Text = odPermitDto.EvaluationOnlyF;
            }
            if (context.PermitCategory == ODOWConstants.PermitCategory.SINGLE)
            {
                this.lblWeekendTravelConfirm.Text = odPermitDto.WeekendTravelF;
            }
            // Generic SVC permit names come from the GENPMTNM code table. A stored name that
            // matches a table code shows that entry's text. Any other value is treated as free
            // text: the "OTH" entry's text is shown and the stored name goes into the other-name
            // row, which is made visible.
            if (context.PermitCategory == ODOWConstants.PermitCategory.SVC && ODOWSettings.GenericSVC.Split(',').Contains(context.PermitCd))
            {
                List<CodeTableDto> optionPermitList = GenServiceFactory.getCodeTableService().getAllCodeTable("GENPMTNM");
                if (optionPermitList.Where(a => a.TableCode == odSupplementDto.GenSvcPermitName).Count() > 0)
                {
                    // Only "E" selects the English column here, and every other preference gets
                    // the French column. This is the opposite default to the transaction-type
                    // label below, where only "F" selects French.
                    if (context.UserLanguagePref == "E")
                    {
                        lblPermitNameConf.Text = optionPermitList.Where(a => a.TableCode == odSupplementDto.GenSvcPermitName).FirstOrDefault().TableE;
                    }
                    else
                    {
                        lblPermitNameConf.Text = optionPermitList.Where(a => a.TableCode == odSupplementDto.GenSvcPermitName).FirstOrDefault().TableF;
                    }
                }
                else
                {
                    lblOthr.Visible = true;
                    spnColOthrConf.Visible = true;
                    lblOthrConf.Visible = true;
                    if (context.UserLanguagePref == "E")
                    {
                        lblPermitNameConf.Text = optionPermitList.Where(a => a.TableCode == "OTH").FirstOrDefault().TableE;
                    }
                    else
                    {
                        lblPermitNameConf.Text = optionPermitList.Where(a => a.TableCode == "OTH").FirstOrDefault().TableF;
                    }
                    lblOthrConf.Text = odSupplementDto.GenSvcPermitName;
                }
            }
            // Certificates show the referenced annual permit number. Its status and expiry are
            // filled only when that permit is found for the account, and otherwise keep their
            // previous text.
            if (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
            {
                this.lblAnnualPermitNoConf.Text = odSupplementDto.RefsAnPermitNbr;
                ODPermitDto refAnnualPermit = odowServiceLocator
                                             .getPermitService()
                                             .getPermitDtoByAnnualPermitNbr(odSupplementDto.RefsAnPermitNbr, context.PermitAccountNo);
                if (refAnnualPermit != null)
                {
                    this.lblAnnualPermitStatusConf.Text = GenServiceFactory
                                                          .getCodeTableService()
                                                          .getCodeTableDescNew("OOPMTSTS", refAnnualPermit.PermitStatus);
                    this.lblAnnualExpiryDateConf.Text = StringUtil.DateToString(refAnnualPermit.PermitExpDT);
                }
            }

            // Account details come from the client DTO. The CVOR value is shown only when
            // RinCoveInd is "C", padded to nine digits, so 12345 shows as "000012345". Any other
            // indicator gives an empty label.
            this.lblAccNoConfm.Text = entClientDto.can.ToString();
            this.lblLegalNameConfm.Text = entClientDto.bussClient.BussName;
            this.lblCvorConfm.Text = entClientDto.RinCoveInd == "C" ? entClientDto.ParentRin.ToString("000000000") : "";
            this.lblNcsNoConfm.Text = entClientDto.NscNo;
            this.lblExcemptuibCdConrm.Text = odPermitDto.ExemptionCode;

            // The farm-plate number is assigned here and again further down with the same value.
            this.lblFarmPlatedNbrConfirmValue.Text = odSupplementDto.FarmPlateNbr;

            // For an RPT function with LessorName equal to Constants.YES, the application number
            // comes from the replacement supplement; otherwise from the current one. A zero or
            // negative number shows as empty.
            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new[] { "RPT" })
                && odPermitDto.LessorName == Constants.YES)
            {
                lblConApplicationNo.Text = odSupplementDtoForRepl.ApplicationNbr > 0 ? odSupplementDtoForRepl.ApplicationNbr.ToString() : string.Empty;
            }
            else
            {
                this.lblConApplicationNo.Text = odSupplementDto.ApplicationNbr > 0 ? odSupplementDto.ApplicationNbr.ToString() : string.Empty;
            }
            // Status is looked up only when the status row was made visible by update mode. A null
            // PermitStatus would throw on Trim before the blank check.
            if (this.trConPermitStatus.Visible && StringUtil.isNotBlank(odPermitDto.PermitStatus.Trim()))
            {
                this.lblConPermitStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("OOPMTSTS", odPermitDto.PermitStatus.Trim());
            }
            // The permit address is the first "P" type address of the account returned by
            // context.getCan(), after trimming the type. When none exists, the permit-address
            // labels keep their previous text.
            List<McsPermitAddrDto> permitAddrList = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.getCan());
            McsPermitAddrDto mcsPermitAddrDto = permitAddrList.Find(a => a.AddrTypeInd.Trim() == "P");
            McsPermitAddrDto mailingAddr = null;
            JurisdictionDto[] jurisdictionDtoArray = GenServiceFactory.getJurisdictionService().getAllJurisdiction();
            // Each jurisdiction label is shown as "code-name" using the first matching entry in
            // the full jurisdiction list. The postal code is formatted for that jurisdiction.
            if (mcsPermitAddrDto != null)
            {
                this.lblAddrLine1PAConfm.Text = mcsPermitAddrDto.AddrLine1;
                this.lblAddrLine2PAConfm.Text = mcsPermitAddrDto.AddrLine2;
                this.lblCityPAConfm.Text = mcsPermitAddrDto.City;
                JurisdictionDto jurDto = jurisdictionDtoArray.Where(a => a.JuriCode == mcsPermitAddrDto.Jur).FirstOrDefault();
                this.lblJurPAConfm.Text = jurDto.JuriCode + "-" + jurDto.Jurisdiction;
                this.lblPostalZipPAConfm.Text = AppUtil.convertZipCode(mcsPermitAddrDto.Zip, mcsPermitAddrDto.Jur, "None");
                this.lblCountryPAConfm.Text = mcsPermitAddrDto.Country;
            }
            // A MailingAddrUid of 0 means no mailing address, so the mailing labels are left
            // untouched and mailingAddr stays null, which later stops the mailing-address
            // colouring.
            if (!odPermitDto.MailingAddrUid.ToString().Equals("0"))
            {
                // When the service-provider flag is yes, the address UID is resolved through the
                // enterprise customer service and converted. Otherwise it is looked up among the
                // permit account's own addresses.
                if (odPermitDto.SrvcProviderMailingAddF == Constants.YES)
                {

                    EntClientAddressDto entClientAddressDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getMcsClientAddByUid(odPermitDto.MailingAddrUid);
                    mcsPermitAddrDto = odowServiceLocator.getMcsPermitAddrService().convertToMcsPermitAddrDto(entClientAddressDto);
                }
                else
                {
                    permitAddrList = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.getPermitAccountNo());
                    mcsPermitAddrDto = permitAddrList.Find(a => a.AddrUid == odPermitDto.MailingAddrUid);
                }
                mailingAddr = mcsPermitAddrDto;
                if (mcsPermitAddrDto != null)
                {
                    // Builds a one-line summary as "Line1; Line2; City; Jur Zip; Country",
                    // dropping the second line and its separator when it is blank after trimming.
                    // Each part is trimmed, so null parts would throw.
                    string mailingAddress = mcsPermitAddrDto.AddrLine1.Trim() + "; ";
                    if (mcsPermitAddrDto.AddrLine2.Trim() != "")
                    {
                        mailingAddress = mailingAddress + mcsPermitAddrDto.AddrLine2.Trim() + "; ";
                    }
                    mailingAddress = mailingAddress +
                    mcsPermitAddrDto.City.Trim() + "; " +
                    mcsPermitAddrDto.Jur.Trim() + " " +
                    mcsPermitAddrDto.Zip.Trim() + "; " +
                    mcsPermitAddrDto.Country.Trim();
                    this.ConlblMailingAddr.Text = mailingAddress;
                    this.lblAddrLine1MAConfm.Text = mcsPermitAddrDto.AddrLine1;
                    this.lblAddrLine2MAConfm.Text = mcsPermitAddrDto.AddrLine2;
                    this.lblCityMAConfm.Text = mcsPermitAddrDto.City;
                    JurisdictionDto jurDto = jurisdictionDtoArray.Where(a => a.JuriCode == mcsPermitAddrDto.Jur).FirstOrDefault();
                    this.lblJurMAConfm.Text = jurDto.JuriCode + "-" + jurDto.Jurisdiction;
                    this.lblPostalZipMAConfm.Text = AppUtil.convertZipCode(mcsPermitAddrDto.Zip, jurDto.JuriCode, "None");
                    this.lblCountryMAConfm.Text = mcsPermitAddrDto.Country;
                }
            }

            // The service-location block runs only for internal users whose permit has a non-blank
            // location. Only locations with OffType "O" are candidates. If the stored id is not
            // among them, location "61" is used, and the block expects that id to exist.
            if (context.IsInternal && StringUtil.isNotBlank(odPermitDto.SrvcLocation))
            {
                List<CdLocationDto> cdLocationDtoList = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                cdLocationDtoList = cdLocationDtoList.Where(a => a.OffType == "O").ToList();
                String serviceLoc = "61";
                CdLocationDto cdLocDtoForLbl = null;
                cdLocDtoForLbl = cdLocationDtoList.Find(a => a.LocId == odPermitDto.SrvcLocation);
                if (cdLocDtoForLbl == null)
                {
                    cdLocDtoForLbl = cdLocationDtoList.Find(a => a.LocId == serviceLoc);
                }
                this.lblServiceLocationConfm.Text = cdLocDtoForLbl.LocId + "-" + cdLocDtoForLbl.LocName;
                this.lblAddrLine1IAConfm.Text = cdLocDtoForLbl.Address;
                // The location DTO supplies a single address line, so the second line is cleared.
                this.lblAddrLine2IAConfm.Text = String.Empty;
                this.lblCityIAConfm.Text = cdLocDtoForLbl.City;
                JurisdictionDto jurDto = jurisdictionDtoArray.Where(a => a.JuriCode == cdLocDtoForLbl.Jur).FirstOrDefault();
                this.lblJurIAConfm.Text = jurDto.JuriCode + "-" + jurDto.Jurisdiction;
                this.lblPostalZipIAConfm.Text = AppUtil.convertZipCode(cdLocDtoForLbl.PostCd, cdLocDtoForLbl.Jur, "None");
                this.lblCountryIAConfm.Text = AppUtil.getCountryCode(cdLocDtoForLbl.Jur);
            }

            // An empty permit code gives an empty type label. Otherwise the trimmed, upper-cased
            // code is used as the key into PermitCDWoCode.
            lblPermitTypeConfrm.Text = context.PermitCd != string.Empty ? PermitServiceUtil.PermitCDWoCode[context.PermitCd.Trim().ToUpper()] : string.Empty;
            CodeTableDto codetabledto = null;
            // The default transaction type is new request for VCE and new permit for others. The
            // IRP functions RWC, CPR and RPT then override it with renew, amend and RPT entries
            // from PMTTRNS.
            if (context.PermitCategory != ODOWConstants.PermitCategory.VCE)
            {
                codetabledto = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", ODOWConstants.PermitSupplementType.NEW_PERMIT);
            }
            else
            {
                codetabledto = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", ODOWConstants.PermitSupplementType.NEW_REQUEST);
            }
            if (context.getIrpFunction().Equals("RWC"))
            {
                codetabledto = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", ODOWConstants.PermitSupplementType.RENEW_PERMIT);
            }
            else if (context.getIrpFunction().Equals("CPR"))
            {
                codetabledto = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", ODOWConstants.PermitSupplementType.AMEND_PERMIT);
            }
            else if (context.getIrpFunction().Equals("RPT"))
            {
                codetabledto = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", "RPT");
            }
            // Only "F" selects French text, and any other preference shows English. A null
            // codetabledto from the lookup would throw here.
            if (context.UserLanguagePref.Equals("F"))
            {
                this.lblTransTypeConfm.Text = codetabledto.TableF;
            }
            else
            {
                this.lblTransTypeConfm.Text = codetabledto.TableE;
            }

            // The permit-count label is filled before the variance calculation below, which parses
            // this label text back into a number.
            this.lblNoOfPmtReqConfm.Text = odPermitDto.IdenticalPermits.ToString();
            this.lblBillingFormatConrm.Text = odPermitDto.BilingualF;
            // Application status text comes from the OOAPPSTS code table, picking the first entry
            // whose code matches the permit's status.
            List<CodeTableDto> applicationStatusList = GenServiceFactory.getCodeTableService().getAllCodeTable("OOAPPSTS");
            if (context.UserLanguagePref == "E")
            {
                this.lblAppStsConfrm.Text = applicationStatusList.Where(a => a.TableCode == odPermitDto.PermitAppStatus).FirstOrDefault().TableE;
            }
            else
            {
                this.lblAppStsConfrm.Text = applicationStatusList.Where(a => a.TableCode == odPermitDto.PermitAppStatus).FirstOrDefault().TableF;
            }
            // For an RPT function outside the SINGLE category, a start date already in the past is
            // shown as today. Every other case shows the permit's effective date.
            if ((!context.PermitCategory.Equals(ODOWConstants.PermitCategory.SINGLE)) &&
                context.IrpFunction == "RPT" && odPermitDto.PermitEffDT < DateTime.Now)
            {
                lblStartDateConfm.Text = StringUtil.DateToString(DateTime.Now);
            }
            else
            {
                lblStartDateConfm.Text = StringUtil.DateToString(odPermitDto.PermitEffDT);
            }

            // End-date precedence: the EndDate property if set, then PermitExpDt3, then
            // PermitExpDt2, then PermitExpDT. DateTime.MinValue counts as unset at each step. For
            // example, with EndDate unset and PermitExpDt3 unset but PermitExpDt2 set,
            // PermitExpDt2 is shown.
            this.lblEndDateConfm.Text = EndDate != DateTime.MinValue ? StringUtil.DateToString(EndDate) : odPermitDto.PermitExpDt3 != DateTime.MinValue ? StringUtil.DateToString(odPermitDto.PermitExpDt3) :
                                        odPermitDto.PermitExpDt2 != DateTime.MinValue ? StringUtil.DateToString(odPermitDto.PermitExpDt2) : StringUtil.DateToString(odPermitDto.PermitExpDT);

            this.lblAppStsDateConfm.Text = StringUtil.DateToString(odPermitDto.AppStatusDate);
            this.lblPermiNoConfm.Text = odSupplementDto.PermitNbr;
            this.lblFarmPlatedVehConrm.Text = odPermitDto.FarmPltVehF;

            this.lblFarmPlatedNbrConfirmValue.Text = odSupplementDto.FarmPlateNbr;

            // The previous-purchase label must be filled before the variance call, which reads it
            // back through ConvertToShort.
            this.PreviousNbrOfPermitsPurchasedConfirm.Text = odSupplementDto.PreviousNbrOfPermitPurchased.ToString();
            Int16 PermitsCreated = odSupplementDto.NoOfActivePermitsCreatedInPrevYear;
            this.lblNumberOfActivePermits.Text = PermitsCreated.ToString();
            // The variance is computed by the supplement service from previous purchases, permits
            // requested and active permits created in the previous year, then shown with a
            // trailing "%".
            this.lblPercentageVarianceConfirm.Text = odowServiceLocator.getODSupplementService()
                                                                       .GetPercentageValue(StringUtil.ConvertToShort(this.PreviousNbrOfPermitsPurchasedConfirm.Text),
                                                                                           StringUtil.ConvertToShort(this.lblNoOfPmtReqConfm.Text), PermitsCreated).ToString() + "%";


            // Same definition property as the fleet-row check. Any fleet flag other than "Y" is
            // shown as an individual permit, so the two labels always hold opposite values.
            CdPermitDefinitionDto indvPermitFlagDto = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 124, context.PermitSeqNbr);
            if (indvPermitFlagDto != null && indvPermitFlagDto.PropertyValue == "Y")
            {
                lblIndividualPermit.Text =
                   odSupplementDto.FleetPermitF == "Y" ? "N" : "Y";
                lblFleetPermit.Text = odSupplementDto.FleetPermitF == "Y" ? "Y" : "N";
            }
            // The load count is written only when the supplement has one, and otherwise keeps its
            // previous text.
            if (odSupplementDto.NoOfLoads != null)
            {
                lblNoOfLoadsConrm.Text = odSupplementDto.NoOfLoads.ToString();
            }
            // The comment view is bound either way, but its data source is replaced only when
            // there are comments. With an empty list, whatever FillDataSource already held is
            // bound.
            if (commentList.Count > 0)
            {
                CommentView2.FillDataSource = commentList;
                CommentView2.DataBind();
            }
            else
            {
                CommentView2.DataBind();
            }

            // Contact details are loaded by the permit's contact UID. Each phone or fax number is
            // formatted only when it has exactly ten characters; otherwise its label keeps its
            // previous text. The extension is set only together with a ten-character business
            // phone.
            McsPermitContactsDto contactDetAll = odowServiceLocator
                                            .getMcsPermitContactsService()
                                            .getMcsPermitContactsDtoByContactUid(odPermitDto.ContactUid);
            if (contactDetAll != null)
            {
                this.lblContactNameConfm.Text = contactDetAll.ContactName;
                if (contactDetAll.BusPhone != null && contactDetAll.BusPhone.Length == 10)
                {
                    PhoneFaxForm phoneForm = new PhoneFaxForm(contactDetAll.BusPhone);
                    this.lblBussPhConfm.Text = phoneForm.formatForConfirm();
                    this.lblExtensionConfm.Text = contactDetAll.BusPhoneExt;
                }
                this.lblEmailIdConfm.Text = contactDetAll.EmailId;
                if (contactDetAll.CellPhone != null && contactDetAll.CellPhone.Length == 10)
                {
                    PhoneFaxForm phoneForm = new PhoneFaxForm(contactDetAll.CellPhone);
                    this.lblCellPhConfm.Text = phoneForm.formatForConfirm();
                }
                if (contactDetAll.Fax != null && contactDetAll.Fax.Length == 10)
                {
                    PhoneFaxForm phoneForm = new PhoneFaxForm(contactDetAll.Fax);
                    this.lblFaxConfm.Text = phoneForm.formatForConfirm();
                }

            }

            // Axle images are prepared only when the supplement references a load-dimension
            // record.
            if (odSupplementDto.LdUid > 0)
            {
                setDataForVehicleImage(odSupplementDto);
            }


            // Colouring runs before the special-field control is bound, so its PrevData, set for
            // amendments, is present when DataBind runs.
            setFieldColor(uCSpecialFieldViewGeneral, mailingAddr, odPermitDto, odSupplementDto);

            uCSpecialFieldViewGeneral.DataBind();
        }

        /// <summary>
        /// Builds up to two axle-weight image descriptions for the supplement's load dimension and
        /// stores them in hidden fields for the page. The permit definition property read with 153
        /// selects how load-chart rows map to axle lists and reference ids. OPT-2 and OPT-3 produce
        /// a second image, and other values produce only the first.
        /// </summary>
        private void setDataForVehicleImage(ODSupplementDto odSupplementDto)
        {
            List<PermitAxleWgtDtoVo> permitAxleWgtDtos = new List<PermitAxleWgtDtoVo>();
            List<PermitAxleWgtDtoVo> permitAxleWgtDtos1 = new List<PermitAxleWgtDtoVo>();
            string axleWgtReferenceId = string.Empty;
            string axleWgtReferenceId1 = string.Empty;
            string axleWgtReferenceId2 = string.Empty;

            odowServiceLocator.getPermitSpecialFieldValueService();
            ODLoadDimensionService ODLoadDimensionService = odowServiceLocator.getODLoadDimensionService();

            // The property value is read without a null check, so a definition must exist for the
            // session permit.
            CdPermitDefinitionDto permitFamilyCode = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris,
                                                                                                                               ODOWSettings.SessionContext.PermitCd,
                                                                                                                               153,
                                                                                                                               ODOWSettings.SessionContext.PermitSeqNbr);
            // The load-dimension record supplies both the load-chart UID for the chart values and
            // the fallback axle UID.
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = ODLoadDimensionService.fetchLoadDimensionRecord(odSupplementDto.LdUid);
            List<PermitLoadChartValDtoVo> permitLoadChartValDtos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, odSupplementDto.PermitCode, odSupplementDto.PermitDefSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, UtilSettings.SessionContext.UserLanguagePref);

            // OPT-1 uses the first chart row's LoadType as reference, so at least one chart row is
            // required. OPT-2 takes the LoadCategory of the first and second weight-only rows,
            // leaving empty strings when there are fewer.
            if (StringUtil.equalsIgnoreCase(permitFamilyCode.PropertyValue, "OPT-1"))
            {
                axleWgtReferenceId = permitLoadChartValDtos[0].LoadType;
            }
            else if (StringUtil.equalsIgnoreCase(permitFamilyCode.PropertyValue, "OPT-2"))
            {
                var permitLoadChartValDtosLists = permitLoadChartValDtos.Where(a => a.WeightSpcOnly == "Y").ToList();
                axleWgtReferenceId = permitLoadChartValDtosLists.Count > 0 ? permitLoadChartValDtosLists[0].LoadCategory :
                    string.Empty;
                axleWgtReferenceId1 = permitLoadChartValDtosLists.Count > 1 ? permitLoadChartValDtosLists[1].LoadCategory :
                    string.Empty;
            }

            // For OPT-2 and OPT-3, axle lists come from the distinct axle UIDs of weight-only
            // chart rows. The first UID fills the first list and every later UID overwrites the
            // second list, so with three UIDs the second list holds the third UID's weights. With
            // no weight-only rows, both lists stay empty.
            if (StringUtil.equalsIgnoreCaseOr(permitFamilyCode.PropertyValue, "OPT-2", "OPT-3"))
            {
                List<int> axleUIds = permitLoadChartValDtos.Where(a => a.WeightSpcOnly == "Y").ToList().Select(a => a.AxleUid).Distinct().ToList();

                for (int i = 0; i < axleUIds.Count; i++)
                {
                    if (i == 0)
                        permitAxleWgtDtos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUIds[i]);
                    else
                        permitAxleWgtDtos1 = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUIds[i]);

                }

            }
            else
            {
                // Other option values use the single axle UID stored on the load-dimension record.
                permitAxleWgtDtos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
            }
            // The first description always goes to filePathHid1, with an empty reference pair
            // unless OPT-1 or OPT-2 set them.
            string imageSource = odowServiceLocator.getMcsPermitAxleWgtService().GetAxlesDescription(permitAxleWgtDtos, axleWgtReferenceId, axleWgtReferenceId1);

            filePathHid1.Value = imageSource;

            // The second image uses the first chart row's LoadType as its reference, so OPT-2 and
            // OPT-3 also need at least one chart row.
            if (StringUtil.equalsIgnoreCaseOr(permitFamilyCode.PropertyValue, "OPT-2", "OPT-3"))
            {
                string imageSource1 = odowServiceLocator.getMcsPermitAxleWgtService().GetAxlesDescription(permitAxleWgtDtos1, permitLoadChartValDtos[0].LoadType, axleWgtReferenceId2);
                filePathHid2.Value = imageSource1;
            }
        }

        /// <summary>
        /// Colours labels to show what an amendment changed. Values equal to the previous
        /// supplement or its first permit-history row turn black, and differing ones turn red. It
        /// does nothing for other supplement types. Labels it does not compare keep their current
        /// colour. For amendments it also hands the previous supplement's special-field values to
        /// the special-field control.
        /// </summary>
        private void setFieldColor(UCSpecialFieldView uCSpecialFieldViewGeneral, McsPermitAddrDto MailPermitAddrDto, ODPermitDto permitdto, ODSupplementDto supplementDto)
        {
            // The supplement type is trimmed before comparison, and a null SuppTypeInd would
            // throw.
            if (supplementDto.SuppTypeInd.Trim().Equals(ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                string permitCategory = PermitServiceUtil.getPermitCategory(permitdto.PermitCD);
                // The previous supplement is found from the current supplement's keys, and its
                // permit history gives the baseline permit values.
                ODSupplementDto supplementDt = odowServiceLocator.getODSupplementService().getPrevsupplement(supplementDto.AccountNbr, supplementDto.PermitCode,
                                         supplementDto.PermitYear, supplementDto.SupplimentSeqNbr, supplementDto.PermitMm, supplementDto.SuppNbr);

                List<ODPermitHistDto> permitHistDtoList = odowServiceLocator.getPermitService().getPermitHistDtos(supplementDt.AccountNbr, supplementDt.PermitCode,
                   supplementDt.PermitYear, supplementDt.SupplimentSeqNbr, supplementDt.PermitMm, supplementDt.SuppNbr);
                if (permitHistDtoList.Count > 0)
                {
                    // Only the first history row is used as the baseline. With no history rows, no
                    // label is coloured, though special-field previous data is still set below.
                    ODPermitHistDto permitHistDto = permitHistDtoList[0];
                    McsPermitAddrDto mrrPermitAddrDto = null;
                    // The previous mailing address is resolved the same way fillConfmPanel
                    // resolves the current one: through the enterprise service when the
                    // service-provider flag is yes and the previous supplement has a provider
                    // account, otherwise by UID. A zero UID leaves it null.
                    if (permitHistDto.MailingAddrUid != 0 && permitHistDto.SrvcProviderMailingAddF.Equals(Constants.YES) && supplementDt.SrvcProviderCan != null)
                    {
                        EntClientAddressDto entClientAddressDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getMcsClientAddByUid(permitHistDto.MailingAddrUid);
                        mrrPermitAddrDto = odowServiceLocator.getMcsPermitAddrService().convertToMcsPermitAddrDto(entClientAddressDto);
                    }
                    else if (permitHistDto.MailingAddrUid != 0)
                    {
                        mrrPermitAddrDto = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtoByUid(permitHistDto.MailingAddrUid);
                    }
                    // Mailing-address colouring needs a current mailing address. When
                    // fillConfmPanel found none, these labels stay uncoloured.
                    if (MailPermitAddrDto != null && permitHistDto != null)
                    {
                        // The summary line turns red when the address UID or the service-provider
                        // flag changed, even if the address text is the same.
                        this.ConlblMailingAddr.ForeColor = permitdto.MailingAddrUid.Equals(permitHistDto.MailingAddrUid) && permitdto.SrvcProviderMailingAddF.Equals(permitHistDto.SrvcProviderMailingAddF) ? Color.Black : Color.Red;

                        // With no previous mailing address, every mailing-address label counts as
                        // changed. Otherwise each field is compared by exact, case-sensitive
                        // string equality.
                        if (mrrPermitAddrDto == null)
                        {
                            this.lblAddrLine1MAConfm.ForeColor = Color.Red;
                            this.lblAddrLine2MAConfm.ForeColor = Color.Red;
                            this.lblCityMAConfm.ForeColor = Color.Red;
                            this.lblJurMAConfm.ForeColor = Color.Red;
                            this.lblPostalZipMAConfm.ForeColor = Color.Red;
                            this.lblCountryMAConfm.ForeColor = Color.Red;
                        }
                        else
                        {
                            this.lblAddrLine1MAConfm.ForeColor = MailPermitAddrDto.AddrLine1.Equals(mrrPermitAddrDto.AddrLine1) ? Color.Black : Color.Red;
                            this.lblAddrLine2MAConfm.ForeColor = MailPermitAddrDto.AddrLine2.Equals(mrrPermitAddrDto.AddrLine2) ? Color.Black : Color.Red;
                            this.lblCityMAConfm.ForeColor = MailPermitAddrDto.City.Equals(mrrPermitAddrDto.City) ? Color.Black : Color.Red;
                            this.lblJurMAConfm.ForeColor = MailPermitAddrDto.Jur.Equals(mrrPermitAddrDto.Jur) ? Color.Black : Color.Red;
                            this.lblPostalZipMAConfm.ForeColor = MailPermitAddrDto.Zip.Equals(mrrPermitAddrDto.Zip) ? Color.Black : Color.Red;
                            this.lblCountryMAConfm.ForeColor = MailPermitAddrDto.Country.Equals(mrrPermitAddrDto.Country) ? Color.Black : Color.Red;
                        }
                    }

                    // Any change of service location marks the whole location block red. When
                    // unchanged, these labels keep their current colour.
                    if (permitdto.SrvcLocation != permitHistDto.SrvcLocation)
                    {
                        this.lblServiceLocationConfm.ForeColor = Color.Red;
                        this.lblAddrLine1IAConfm.ForeColor = Color.Red;
                        this.lblAddrLine2IAConfm.ForeColor = Color.Red;
                        this.lblCityIAConfm.ForeColor = Color.Red;
                        this.lblJurIAConfm.ForeColor = Color.Red;
                        this.lblPostalZipIAConfm.ForeColor = Color.Red;
                        this.lblCountryIAConfm.ForeColor = Color.Red;
                    }

                    // Contact fields are compared one by one only when the current permit has a
                    // contact and both contacts load. Each compared field is expected to be
                    // non-null.
                    if (permitdto.ContactUid > 0)
                    {
                        McsPermitContactsDto lastDtos = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByContactUid(permitdto.ContactUid);
                        McsPermitContactsDto prevDtos = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByContactUid(permitHistDto.ContactUid);
                        if (lastDtos != null && prevDtos != null)
                        {
                            this.lblContactNameConfm.ForeColor = lastDtos.ContactName.Equals(prevDtos.ContactName) ? Color.Black : Color.Red;
                            this.lblBussPhConfm.ForeColor = lastDtos.BusPhone.Equals(prevDtos.BusPhone) ? Color.Black : Color.Red;
                            this.lblExtensionConfm.ForeColor = lastDtos.BusPhoneExt.Equals(prevDtos.BusPhoneExt) ? Color.Black : Color.Red;
                            this.lblEmailIdConfm.ForeColor = lastDtos.EmailId.Equals(prevDtos.EmailId) ? Color.Black : Color.Red;
                            this.lblCellPhConfm.ForeColor = lastDtos.CellPhone.Equals(prevDtos.CellPhone) ? Color.Black : Color.Red;
                            this.lblFaxConfm.ForeColor = lastDtos.Fax.Equals(prevDtos.Fax) ? Color.Black : Color.Red;
                        }
                    }

                    // Both fleet labels share one comparison of the fleet flag against the
                    // previous supplement, and it is done only for permits whose property 124 is
                    // "Y".
                    CdPermitDefinitionDto indvPermitFlagDto = odowServiceLocator
                                                              .getCdPermitDefinitionService()
                                                              .getCdPermitDefinitionDto(ODOWSettings.BaseJuris, supplementDto.PermitCode, 124, supplementDto.PermitDefSeqNbr);
                    if (indvPermitFlagDto != null && indvPermitFlagDto.PropertyValue == "Y")
                    {
                        this.lblIndividualPermit.ForeColor = supplementDto.FleetPermitF == supplementDt.FleetPermitF ? Color.Black : Color.Red;
                        this.lblFleetPermit.ForeColor = supplementDto.FleetPermitF == supplementDt.FleetPermitF ? Color.Black : Color.Red;
                    }

                    this.lblNoOfPmtReqConfm.ForeColor = permitdto.IdenticalPermits == permitHistDto.IdenticalPermits ? Color.Black : Color.Red;
                    this.lblConEvaluationOnly.ForeColor = permitdto.EvaluationOnlyF == permitHistDto.EvaluationOnlyF ? Color.Black : Color.Red;
                    this.lblBillingFormatConrm.ForeColor = permitdto.BilingualF == permitHistDto.BilingualF ? Color.Black : Color.Red;
                    this.lblAppStsConfrm.ForeColor = permitdto.PermitAppStatus == permitHistDto.PermitAppStatus ? Color.Black : Color.Red;
                    // Start dates are compared by date part only, so a time-of-day difference
                    // stays black.
                    this.lblStartDateConfm.ForeColor = permitdto.PermitEffDT.Date == permitHistDto.PermitEffDT.Date ? Color.Black : Color.Red;

                    // The same expiry precedence as the end-date label, without the EndDate
                    // override, is applied to both sides before comparing dates.
                    DateTime latestExpDate = permitdto.PermitExpDt3 != DateTime.MinValue ? permitdto.PermitExpDt3 : permitdto.PermitExpDt2 != DateTime.MinValue ? permitdto.PermitExpDt2 : permitdto.PermitExpDT;
                    DateTime latestExpDate1 = permitHistDto.PermitExpDt3 != DateTime.MinValue ? permitHistDto.PermitExpDt3 : permitHistDto.PermitExpDt2 != DateTime.MinValue ? permitHistDto.PermitExpDt2 : permitHistDto.PermitExpDT;

                    this.lblEndDateConfm.ForeColor = latestExpDate.Date == latestExpDate1.Date ? Color.Black : Color.Red;
                    // Application status dates are compared through their formatted strings.
                    this.lblAppStsDateConfm.ForeColor = StringUtil.DateToString(permitdto.AppStatusDate.Date) == StringUtil.DateToString(permitHistDto.AppStatusDate.Date) ? Color.Black : Color.Red;
                    this.lblPermiNoConfm.ForeColor = supplementDto.PermitNbr == supplementDt.PermitNbr ? Color.Black : Color.Red;
                    this.lblFarmPlatedVehConrm.ForeColor = permitdto.FarmPltVehF == permitHistDto.FarmPltVehF ? Color.Black : Color.Red;
                    this.lblWeekendTravelConfirm.ForeColor = permitdto.WeekendTravelF == permitHistDto.WeekendTravelF ? Color.Black : Color.Red;
                   

                    // For generic SVC permits, both name labels follow one case-insensitive
                    // comparison of the stored permit name.
                    if (permitCategory == ODOWConstants.PermitCategory.SVC && ODOWSettings.GenericSVC.Split(',').Contains(permitdto.PermitCD))
                    {
                        this.lblOthrConf.ForeColor = StringUtil.equalsIgnoreCase(supplementDto.GenSvcPermitName, supplementDt.GenSvcPermitName) ? Color.Black : Color.Red;
                        this.lblPermitNameConf.ForeColor = StringUtil.equalsIgnoreCase(supplementDto.GenSvcPermitName, supplementDt.GenSvcPermitName) ? Color.Black : Color.Red;
                    }
                    // For certificates, the referenced annual permit number is compared directly.
                    // Status and expiry are compared between the annual permits found for each
                    // supplement, and both turn red when the current one is not found.
                    if (permitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
                    {
                        this.lblAnnualPermitNoConf.ForeColor = supplementDto.RefsAnPermitNbr == supplementDt.RefsAnPermitNbr ? Color.Black : Color.Red;
                        ODPermitDto annualPermit = odowServiceLocator.getPermitService().getPermitDtoByAnnualPermitNbr(supplementDto.RefsAnPermitNbr, supplementDto.AccountNbr);
                        ODPermitDto annualPermit1 = odowServiceLocator.getPermitService().getPermitDtoByAnnualPermitNbr(supplementDt.RefsAnPermitNbr, supplementDt.AccountNbr);
                        if (annualPermit != null)
                        {
                            this.lblAnnualPermitStatusConf.ForeColor = annualPermit.PermitStatus == annualPermit1.PermitStatus ? Color.Black : Color.Red;
                            this.lblAnnualExpiryDateConf.ForeColor = StringUtil.DateToString(annualPermit.PermitExpDT) == StringUtil.DateToString(annualPermit1.PermitExpDT) ? Color.Black : Color.Red;
                        }
                        else
                        {
                            this.lblAnnualPermitStatusConf.ForeColor = Color.Red;
                            this.lblAnnualExpiryDateConf.ForeColor = Color.Red;
                        }
                    }
                    // Status is coloured only when update mode made the status row visible.
                    if (this.trConPermitStatus.Visible)
                    {
                        this.lblConPermitStatus.ForeColor = permitdto.PermitStatus == permitHistDto.PermitStatus ? Color.Black : Color.Red;
                    }
                    this.lblExcemptuibCdConrm.ForeColor = permitdto.ExemptionCode == permitHistDto.ExemptionCode ? Color.Black : Color.Red;

                    this.lblFarmPlatedNbrConfirmValue.ForeColor = supplementDto.FarmPlateNbr == supplementDt.FarmPlateNbr ? Color.Black : Color.Red;
                }
                // Previous special-field values are loaded for the same screen and control ids set
                // in fillConfmPanel, so the control can compare against them when it binds.
                if (uCSpecialFieldViewGeneral != null)
                {
                    List<McsPermitSpecialFieldValueDto> prevDataList =
                       odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(
                           supplementDt.AccountNbr, supplementDt.PermitCode, supplementDt.PermitYear,
                           supplementDt.SupplimentSeqNbr, supplementDt.SuppNbr, uCSpecialFieldViewGeneral.ScreenId, uCSpecialFieldViewGeneral.UserControlId,
                           supplementDt.PermitMm);
                    uCSpecialFieldViewGeneral.PrevData = prevDataList;
                }
            }
        }
    }
}
