/*
 * Shows a read-only confirmation of one permit supplement's load and dimension data and, for
 * amendments, paints red the values that differ from the previous supplement. loadLoadAndDimension
 * splits the command string, loads the supplement, stores category and definition sequence in
 * ODOWSettings.ChildSessionContext and reads the panel type; it then runs InitFormControls to pick
 * visible panels, FillConfirmPanel to bind data, and setFieldColor, which must come last because
 * it reads bound grid rows and the SingleLoad field set during the fill. The bridge-formula
 * handlers rebuild axle rows from the session context, validate them and open the bridge formula
 * page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Dto.vo;
using PermitServiceLayer.Service;
using GenUtil.Dto.Enterprise;
using PermitUICOutbound.Service;
using GenServiceLayer.service;
using GenUtil.Util.OO;
using GenUtil.Dto.OO.Vo;
using PermitServiceLayer.Util;
using System.Drawing;
using PermitGenUtil.Util.CustomControls;
using PermitGenUtil.Util;
using GenServiceLayer.Util;

namespace PermitWebApp.UserControl
{
    public partial class LoadAndDimension : System.Web.UI.UserControl
    {
        /// <summary>
        /// Dynamically loaded single-load view, assigned only by ReloadSingleLoadControl when
        /// FillLoadDetails takes the OPT-1 path with a non-null record. For every other panel type,
        /// or when no record exists, it stays null in this request, which is why setFieldColor
        /// checks it before use.
        /// </summary>
        UCSingleLoadDetails SingleLoad;
        /// <summary>
        /// Colours are reset only on the first request; on postbacks the label colours set earlier
        /// are left as they are. The two event subscriptions below run on every request, postbacks
        /// included, because handlers attached in one request are not kept for the next, and the
        /// click events arrive on a postback.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                resetFieldColor();
                UCSingleDimensionDetailsView.resetFieldColor();
                UCSingleRGVWView.resetFieldColor();                
                UCMobileCraneVCEInfoCnfim.resetFieldColor();

            }
            // Each axle description control gets its own handler: the first works on the first
            // axle set of an OPT-2 or OPT-3 load chart, the second on the second set. For other
            // panel types both handlers use the single axle set of the load record.
            UCAxleDescriptionConfirm.BridgeFormulaClicked += new UCAxleDescription.BridgeFormulaClickedDelegate(UCAxleDescriptionEdit_BridgeFormulaClicked);
            UCAxleDescriptionConfirm2.BridgeFormulaClicked += new UCAxleDescription.BridgeFormulaClickedDelegate(UCAxleDescriptionEdit2_BridgeFormulaClicked);
        }




        /// <summary>
        /// Puts back to black every label that setFieldColor may paint red, plus the grid's own
        /// text colour, so a new view starts with no highlighted values. The child controls have
        /// their own resetFieldColor, called from Page_Load.
        /// </summary>
        private void resetFieldColor()
        {
            lblConCarrierIdentification.ForeColor = Color.Black;
            lblConMakeVCE.ForeColor = Color.Black;
            lblConModel.ForeColor = Color.Black;
            lblConSerialNoVCE.ForeColor = Color.Black;
            lblConWidth.ForeColor = Color.Black;
            lblConLength.ForeColor = Color.Black;
            lblConExstAPmtNo.ForeColor = Color.Black;
            lblUnitNbrGroup.ForeColor = Color.Black;
            lblVinGroup.ForeColor = Color.Black;
            lblPlateNbrGroup.ForeColor = Color.Black;
            lblSVceNoConfirm.ForeColor = Color.Black;
            lblSVceWeightType.ForeColor = Color.Black;
            lblSVceNoConfirm2.ForeColor = Color.Black;
            lblSVceWeightType2.ForeColor = Color.Black;
            gvLoadDetailsConfirm.ForeColor = Color.Black;
        }

        /// <summary>
        /// Sets panel visibility, label wording, grid column headers and allowed axle load types
        /// from the permit category in the session context and the given panel type. Every optional
        /// panel is hidden first and then only the ones that apply are shown again, so the result
        /// does not depend on what an earlier call left visible. The later panel-type blocks can
        /// override load flags set by the category block, so the order of the two blocks matters.
        /// </summary>
        private void InitFormControls(string loadPanelType)
        {
            // PermitCategory and PermitSeqNbr are set by loadLoadAndDimension before this call;
            // PermitCd is read here as well and must already hold the code of the permit being
            // shown, since this method never sets it.
            SessionContext context = ODOWSettings.ChildSessionContext;
            // FillConfirmPanel passes this same CommentType as the filter when it fetches
            // comments, so it has to be set here, before that method runs.
            CommentViewConfirm.CommentType = "LOADDIM";
            PnlConfirm.Visible = true;

            UCAxleDescriptionConfirm.isFromEnquiry = true;
            UCAxleDescriptionConfirm2.isFromEnquiry = true;

            pnlLDConfirmGroup.Visible = false;
            pnlAnnualLoadDtlConfirm.Visible = false;
            pnlSingleLoadDtlConfirm.Visible = false;
            pnlDimensionDtlGroupConfirm.Visible = false;
            pnlConVehicleDetailsVCE.Visible = false;
            pnlAnnualAxleDtlConfirm.Visible = false;
            pnlSingleAxleDtlConfirm.Visible = false;
            pnlAxleDtlConfirmGroup2.Visible = false;
            pnlSingleAxleDtlConfirm2.Visible = false;
            UCSingleRGVWView.Visible = false;
            UCMobileCraneVCEInfoCnfim.Visible = false;

            tr2Con.Visible = false;
            tr3Con.Visible = false;


            // VCE permits switch the type, number and details labels to VCE wording and show the
            // vehicle details panel, while pnlLDConfirmGroup stays hidden; non-VCE permits do the
            // opposite in the else branch.
            if (StringUtil.equalsIgnoreCase(context.PermitCategory, ODOWConstants.PermitCategory.VCE))
            {
                PermitTypLbl.Text = Resources.Text.lblVCEType;
                PermitNoLbl.Text = Resources.Text.lblVceNo;

                lblPermitVCEDetails.Text = Resources.Text.lblVCEDetails;

                pnlConVehicleDetailsVCE.Visible = true;

                // External users on a mobile crane or road-building machine code get normal and
                // reduced loads only; every other VCE case, internal users included, gets all
                // three load types.
                if (!context.IsInternal)
                {
                    // Each setting is a comma-separated list and Contains on the split array
                    // compares whole entries exactly, so with a setting of "A,B" the code "B"
                    // matches, while an entry written as " B" or a code in different case would
                    // not.
                    if(ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd) || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(context.PermitCd)) {
                        UCAxleDescriptionConfirm.NormalLoad = true;
                        UCAxleDescriptionConfirm.ReducedLoad = true;
                        UCAxleDescriptionConfirm.ExceptionalLoad = false;
                        
                    } else {
                        UCAxleDescriptionConfirm.NormalLoad = true;
                        UCAxleDescriptionConfirm.ReducedLoad = true;
                        UCAxleDescriptionConfirm.ExceptionalLoad = true;
                    }
                }
                else
                {
                    UCAxleDescriptionConfirm.NormalLoad = true;
                    UCAxleDescriptionConfirm.ReducedLoad = true;
                    UCAxleDescriptionConfirm.ExceptionalLoad = true;
                }

                // Both special VCE groups show the two extra confirmation rows; only the mobile
                // crane group also shows the crane information control.
                if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd) || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(context.PermitCd))
                {
                    tr2Con.Visible = true;
                    tr3Con.Visible = true;
                    
                    if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd))
                    {
                        UCMobileCraneVCEInfoCnfim.Visible = true;
                    }
                }
            }
            else
            {
                // Non-VCE permits start with the normal load column only; for OPT-2 and OPT-3 the
                // blocks further down turn reduced load back on, because they run after this
                // assignment.
                PermitTypLbl.Text = Resources.Text.lblPermitType;
                PermitNoLbl.Text = Resources.Text.lblPermitNo;

                lblPermitVCEDetails.Text = Resources.Text.hdrPermitDtls;

                pnlLDConfirmGroup.Visible = true;

                UCAxleDescriptionConfirm.NormalLoad = true;
                UCAxleDescriptionConfirm.ReducedLoad = false;
                UCAxleDescriptionConfirm.ExceptionalLoad = false;
            }

            // The definition property fetched with id 147 controls grid column 15, and its value
            // is compared with Constants.YES using a case-sensitive ==. This method only ever
            // shows the column and does not hide it, so its hidden state comes from elsewhere.
            CdPermitDefinitionDto trucksVehicle = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 147, context.PermitSeqNbr);
            if (trucksVehicle != null 
                && trucksVehicle.PropertyValue == Constants.YES)
            {
                gvLoadDetailsConfirm.Columns[15].Visible = true;   
            }

            // Same pattern for property 154 and column 14, except that here the comparison ignores
            // case.
            CdPermitDefinitionDto newLoadRecordLocation = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 154, context.PermitSeqNbr);
            if (newLoadRecordLocation != null 
                && StringUtil.equalsIgnoreCase(newLoadRecordLocation.PropertyValue,Constants.YES))
            {
                gvLoadDetailsConfirm.Columns[14].Visible = true;
            }

            // Property 115 shows or hides both single-axle detail panels together; its value is
            // compared with the literal "Y", and the permit code is trimmed for this lookup only.
            CdPermitDefinitionDto mailingAxleDesc = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.getPermitCd().Trim(), 115, context.PermitSeqNbr);
            if(mailingAxleDesc!=null && mailingAxleDesc.PropertyValue == "Y")
            {
                pnlSingleAxleDtlConfirm.Visible = true;
                pnlSingleAxleDtlConfirm2.Visible = true;
            }
            else
            {
                pnlSingleAxleDtlConfirm.Visible = false;
                pnlSingleAxleDtlConfirm2.Visible = false;
            }
            // The panel type picks the load layout: OPT-1 shows the single-load and dimension
            // panels, OPT-2 and OPT-3 show the annual load grid. Any other value leaves all load
            // panels hidden from the reset block above.
            if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
            {
                pnlSingleLoadDtlConfirm.Visible = true;
                pnlDimensionDtlGroupConfirm.Visible = true;
                // UCSingleRGVWView appears for OPT-1 only when the permit code is not in
                // SELF_ISSUING_SINGLE_TRIP_PERMITS, and for OPT-2 only when it is; OPT-3 does not
                // show it here.
                if (!StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    UCSingleRGVWView.Visible = true;
                }
            }
            else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-2"))
            {
                pnlAnnualLoadDtlConfirm.Visible = true;

                // Columns are addressed by position, so these indexes follow the column order in
                // the grid markup; inserting or moving a column there shifts every index used in
                // this method. OPT-2 and OPT-3 set the same columns (0, 2, 6, 7, 13) to their own
                // headers and visibility, so the grid always reflects the panel type just loaded.
                gvLoadDetailsConfirm.Columns[0].HeaderText = Resources.Text.lblLoadCategory;
                gvLoadDetailsConfirm.Columns[2].Visible = true;

                gvLoadDetailsConfirm.Columns[6].HeaderText = Resources.Text.lblTwoLane;
                gvLoadDetailsConfirm.Columns[7].Visible = true;

                gvLoadDetailsConfirm.Columns[13].HeaderText = Resources.Text.lblStdAnnual;
                // Only OPT-2 shows the annual axle panel; both OPT-2 and OPT-3 show the second
                // axle description group and rename the first axle header.
                pnlAnnualAxleDtlConfirm.Visible = true;

                lblAxleDes1cHeader.Text = Resources.Text.lblAxleDescription1;
                pnlAxleDtlConfirmGroup2.Visible = true;

                // Turns reduced load on for both axle controls, overriding the false set for
                // non-VCE permits above.
                UCAxleDescriptionConfirm.ReducedLoad = true;
                UCAxleDescriptionConfirm2.ReducedLoad = true;

                if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    UCSingleRGVWView.Visible = true;
                }
            }
            else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-3"))
            {
                pnlAnnualLoadDtlConfirm.Visible = true;

                gvLoadDetailsConfirm.Columns[0].HeaderText = Resources.Text.lblLoadDescription;
                gvLoadDetailsConfirm.Columns[2].Visible = false;

                gvLoadDetailsConfirm.Columns[6].HeaderText = Resources.Text.lblMaxWidth;
                gvLoadDetailsConfirm.Columns[7].Visible = false;

                gvLoadDetailsConfirm.Columns[13].HeaderText = Resources.Text.lblStdProject;

                lblAxleDes1cHeader.Text = Resources.Text.lblAxleDescription1;
                pnlAxleDtlConfirmGroup2.Visible = true;
                UCAxleDescriptionConfirm.ReducedLoad = true;
                UCAxleDescriptionConfirm2.ReducedLoad = true;
            }

            // Only the first axle control is bound here, before it has data; FillLoadDetails or
            // bindAnnProjAxleDtls later sets Data and binds both controls again.
            UCAxleDescriptionConfirm.DataBind();
        }
        
        /// <summary>
        /// Compares the current supplement's load record with the one on the supplement whose
        /// number is one lower and sets label colours to red where they differ, black where they
        /// match. For example, SuppNbr 3 is compared with supplement 2 of the same account, code,
        /// year, sequence and month. If either load record is missing nothing is changed. It has to
        /// run after FillConfirmPanel, because the grid comparison reads the bound rows and the
        /// single-load comparison needs SingleLoad.
        /// </summary>
        private void setFieldColor(SessionContext context, ODSupplementDto supdto , string loadPanelType)
        {
            var permitCategory = PermitServiceUtil.getPermitCategory(supdto.PermitCode);
            // The previous supplement is looked up with the same key fields and SuppNbr minus one,
            // cast back to short because the subtraction yields an int.
            ODSupplementDto prevSupDto = odowServiceLocator.getODSupplementService().getSupplement(supdto.AccountNbr , supdto.PermitCode ,supdto.PermitYear , supdto.SupplimentSeqNbr , (short) (supdto.SuppNbr - 1) , supdto.PermitMm);
            
            McsPermitOdowLoadDimDto curLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(supdto.LdUid);
            McsPermitOdowLoadDimDto prevLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(prevSupDto.LdUid);

            if (curLoadDimDto != null && prevLoadDimDto != null)
            {
                // Previous load chart rows are fetched with the current supplement's definition
                // sequence and the previous record's LoadChartUid, so they can be matched row by
                // row against the rows now in the grid.
                List<PermitLoadChartValDtoVo> prevLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, supdto.PermitCode, supdto.PermitDefSeqNbr, prevLoadDimDto.LoadChartUid, context.UserLanguagePref);

                // Only the category is upper-cased here, so the match relies on
                // ODOWConstants.PermitCategory.VCE being written in upper case.
                if (permitCategory.Trim().ToUpper().Equals(ODOWConstants.PermitCategory.VCE))
                {
                    if(ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(supdto.PermitCode)){
                        UCMobileCraneVCEInfoCnfim.setFieldColor(curLoadDimDto, prevLoadDimDto);
                    }

                    // In the VCE case the first axle control receives the previous rows
                    // unfiltered, with index 1.
                    UCAxleDescriptionConfirm.SetFieldColor(prevLoadChartValDtoVos, 1 , curLoadDimDto, supdto, loadPanelType);
                }
                else if(StringUtil.equalsIgnoreCaseOr(loadPanelType, "OPT-2" , "OPT-3")) {
                    // Field color in view mode
                    setFieldColorInGrid(prevLoadChartValDtoVos);

                    
                    List<List<PermitAxleWgtDtoVo>> mcsPermitAxleWgtDtoss = new List<List<PermitAxleWgtDtoVo>>();
                    // The grid above is coloured against all previous rows; only then is the list
                    // narrowed to rows with WeightSpcOnly "Y", the same rows bindAnnProjAxleDtls
                    // uses to build the two axle sets, so indexes 1 and 2 here line up with the
                    // two axle controls.
                    prevLoadChartValDtoVos = prevLoadChartValDtoVos.Where(a => a.WeightSpcOnly == "Y").ToList();
                    UCAxleDescriptionConfirm.SetFieldColor(prevLoadChartValDtoVos, 1, curLoadDimDto, supdto, loadPanelType);
                    UCAxleDescriptionConfirm2.SetFieldColor(prevLoadChartValDtoVos, 2, curLoadDimDto, supdto, loadPanelType);
                    if (StringUtil.equalsIgnoreCaseOr(context.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                    {
                        UCSingleRGVWView.setFieldColor(curLoadDimDto, prevLoadDimDto);
                    }
                }
                else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
                {
                    
                    // SingleLoad is set only when the OPT-1 fill ran in this request; the
                    // dimension and RGVW views are compared whatever its state.
                    if (SingleLoad != null) { SingleLoad.setFieldColor(curLoadDimDto, supdto); }
                    UCSingleDimensionDetailsView.setFieldColor(curLoadDimDto, prevLoadDimDto);
                    UCSingleRGVWView.setFieldColor(curLoadDimDto, prevLoadDimDto);
                    UCAxleDescriptionConfirm.SetFieldColor(prevLoadChartValDtoVos, 1, curLoadDimDto, supdto, loadPanelType);
                    
                }

                // These comparisons run for every permit category and panel type, not only VCE, so
                // labels on hidden panels still get a colour. Values are compared with
                // object.Equals, so a null field compares without error.
                lblConCarrierIdentification.ForeColor = !object.Equals(curLoadDimDto.CarrriersIdentification, prevLoadDimDto.CarrriersIdentification) ? Color.Red : Color.Black;
                lblConMakeVCE.ForeColor = !object.Equals(curLoadDimDto.Make, prevLoadDimDto.Make) ? Color.Red : Color.Black;
                lblConModel.ForeColor = !object.Equals(curLoadDimDto.ModelNbr, prevLoadDimDto.ModelNbr) ? Color.Red : Color.Black;
                lblConSerialNoVCE.ForeColor = !object.Equals(curLoadDimDto.SerialNo, prevLoadDimDto.SerialNo) ? Color.Red : Color.Black;
                lblConWidth.ForeColor = !object.Equals(curLoadDimDto.LoadWidth, prevLoadDimDto.LoadWidth) ? Color.Red : Color.Black;
                lblConLength.ForeColor = !object.Equals(curLoadDimDto.LoadLength, prevLoadDimDto.LoadLength) ? Color.Red : Color.Black;
                lblConExstAPmtNo.ForeColor = !object.Equals(curLoadDimDto.VceAnPermitNbr, prevLoadDimDto.VceAnPermitNbr) ? Color.Red : Color.Black;
                lblUnitNbrGroup.ForeColor = !object.Equals(curLoadDimDto.UnitNbrGroup, prevLoadDimDto.UnitNbrGroup) ? Color.Red : Color.Black;
                lblVinGroup.ForeColor = !object.Equals(curLoadDimDto.VinGroup, prevLoadDimDto.VinGroup) ? Color.Red : Color.Black;
                lblPlateNbrGroup.ForeColor = !object.Equals(curLoadDimDto.PlateNbrGroup, prevLoadDimDto.PlateNbrGroup) ? Color.Red : Color.Black;
                lblSVceNoConfirm.ForeColor = !object.Equals(curLoadDimDto.VceFileNbr, prevLoadDimDto.VceFileNbr) ? Color.Red : Color.Black;
                lblSVceWeightType.ForeColor = !object.Equals(curLoadDimDto.VceWeightType, prevLoadDimDto.VceWeightType) ? Color.Red : Color.Black;
            }
        }


        /// <summary>
        /// Entry point. tempString holds at least eight parts split on ODOWConstants.CmndStrSep,
        /// read by position: 0 account, 1 year, 2 cc, 3 permit code, 4 mm, 5 sequence, 6 original
        /// page, 7 modify flag. Fewer parts throw an index error and a non-numeric part in a
        /// numeric position makes Convert throw a FormatException. pageHeader becomes the
        /// right-hand header text.
        /// </summary>
        public void loadLoadAndDimension(String tempString, string pageHeader)
        {
            SessionContext context = ODOWSettings.ChildSessionContext;
            char[] sep = { ODOWConstants.CmndStrSep };
            string sepStr = ODOWConstants.CmndStrSep.ToString();
            string[] inputs = tempString.Split(sep);
            // The year is at index 1 and cc at index 2, the reverse of the order in which the
            // variables are declared; the special-field and single-load methods parse the same
            // string by the same positions.
            Int32 accountNo = Convert.ToInt32(inputs[0]);
            short cc = Convert.ToInt16(inputs[2]);
            short year = Convert.ToInt16(inputs[1]);
            string permitCode = inputs[3];
            short mm = Convert.ToInt16(inputs[4]);
            Int32 seq = Convert.ToInt32(inputs[5]);
            string origPage = inputs[6];
            string modify = inputs[7];

            // Clearing runs first so values from an earlier call do not survive; it also hides the
            // second axle group and restores the first axle header, which InitFormControls can
            // turn on or change again for OPT-2 and OPT-3.
            setBlank();

            lblRightHdr.Text = pageHeader;
            // Category and supplement sequence come from this string, and the definition sequence
            // from the fetched supplement, but the permit code used by later lookups is
            // context.PermitCd, which this method does not set.
            context.PermitCategory = PermitServiceUtil.getPermitCategory(permitCode);
            context.PermitSupSeqNo = seq;
            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(accountNo, permitCode, year, seq, mm, cc);
            // PermitSeqNbr must be stored before the panel-type lookup on the next lines and
            // before InitFormControls, since both read it from the context.
            context.PermitSeqNbr = odSupplementDto.PermitDefSeqNbr;
            //fetch permit
            ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(accountNo, permitCode, year, seq, cc);
            // The definition record fetched with id 153 gives the panel type string compared later
            // against "OPT-1", "OPT-2" and "OPT-3"; PropertyValue is read directly, so this needs
            // a record to exist for the permit code and sequence.
            string loadPanelType = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr).PropertyValue;
            // InitFormControls must run before FillConfirmPanel: the fill hides the annual load
            // panel when there are no chart rows, and running the visibility setup afterwards
            // would show it again.
            InitFormControls(loadPanelType);
            FillConfirmPanel(tempString, odSupplementDto, odPermitDto, loadPanelType);

            // Highlighting applies only to amendments (supplement type, trimmed, equal to
            // AMEND_PERMIT) that have a load record, i.e. LdUid above zero.
            if (odSupplementDto.SuppTypeInd.Trim().Equals(ODOWConstants.PermitSupplementType.AMEND_PERMIT) && odSupplementDto.LdUid > 0)
            {
                setFieldColor(context, odSupplementDto, loadPanelType);                
            }
            
        }

        /// <summary>
        /// Fills the load labels, the annual grid and the axle controls from one load record. A
        /// null record clears the grid and hides the annual panel. Otherwise VCE labels are filled
        /// first, then either the OPT-2/OPT-3 path (grid plus two axle sets) or the single path,
        /// which binds one axle set and, for OPT-1, the single-load views.
        /// </summary>
        private void FillLoadDetails(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, string tempString, string loadPanelType)
        {
            SessionContext sessionContext = ODOWSettings.ChildSessionContext;
            
            if (mcsPermitOdowLoadDimDto != null)
            {
                if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    lblConCarrierIdentification.Text = mcsPermitOdowLoadDimDto.CarrriersIdentification;
                    lblConMakeVCE.Text = mcsPermitOdowLoadDimDto.Make;
                    lblConModel.Text = mcsPermitOdowLoadDimDto.ModelNbr;
                    lblConSerialNoVCE.Text = mcsPermitOdowLoadDimDto.SerialNo.ToString();
                    lblConWidth.Text = mcsPermitOdowLoadDimDto.LoadWidth.ToString();
                    lblConLength.Text = mcsPermitOdowLoadDimDto.LoadLength.ToString();
                    lblConExstAPmtNo.Text = mcsPermitOdowLoadDimDto.VceAnPermitNbr;

                    // The power-unit axle field is disabled here and re-enabled for VCE codes
                    // outside the mobile crane and road-building lists; the branches below call
                    // setEnableNbrOfAxlePwrUnit again, and the last call made decides the final
                    // state.
                    UCAxleDescriptionConfirm.setEnableNbrOfAxlePwrUnit(false);

                    if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd))
                    {
                        // Only mobile crane codes fill the crane information control, matching the
                        // visibility chosen in InitFormControls.
                        UCMobileCraneVCEInfoCnfim.FillEdit(mcsPermitOdowLoadDimDto);
                    }

                    if (!ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd)
                        && !ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext.PermitCd))
                    {
                        UCAxleDescriptionConfirm.setEnableNbrOfAxlePwrUnit(true);
                    }
                }

                if (StringUtil.equalsIgnoreCaseOr(loadPanelType, new string[]{"OPT-2" , "OPT-3"}))
                {
                    var mcsPermitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, sessionContext.PermitCd, sessionContext.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, sessionContext.UserLanguagePref);

                    // With no chart rows the grid is bound to null so no rows remain from an
                    // earlier binding, and the annual panel is hidden.
                    if (mcsPermitLoadChartValDtoVos.Count > 0)
                    {
                        gvLoadDetailsConfirm.DataSource = mcsPermitLoadChartValDtoVos;
                        gvLoadDetailsConfirm.DataBind();
                    }
                    else
                    {
                        pnlAnnualLoadDtlConfirm.Visible = false;
                        gvLoadDetailsConfirm.DataSource = null;
                        gvLoadDetailsConfirm.DataBind();
                    }

                    // The unit, VIN and plate group labels are filled only on the OPT-2 and OPT-3
                    // path.
                    lblUnitNbrGroup.Text = mcsPermitOdowLoadDimDto.UnitNbrGroup;
                    lblVinGroup.Text = mcsPermitOdowLoadDimDto.VinGroup;
                    lblPlateNbrGroup.Text = mcsPermitOdowLoadDimDto.PlateNbrGroup;


                    // The RGVW view is filled here only for self-issuing single-trip codes, the
                    // same case in which InitFormControls shows it for OPT-2.
                    if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                    {
                        UCSingleRGVWView.FillEdit(mcsPermitOdowLoadDimDto);
                    }

                    // The same chart rows bound to the grid are passed on, so the axle sets match
                    // what the grid shows; the power-unit field is then disabled for this path.
                    bindAnnProjAxleDtls(mcsPermitLoadChartValDtoVos);

                    UCAxleDescriptionConfirm.setEnableNbrOfAxlePwrUnit(false);
                }
                else
                {
                    var mcsPermitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, sessionContext.PermitCd, sessionContext.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, sessionContext.UserLanguagePref);

                    // On the single path one axle set is fetched through the record's AxleUid; its
                    // row count becomes NoOfRows of the first axle control.
                    List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
                    int axleCnt = mcsPermitAxleWgtDtos.Count;
                    if (axleCnt > 0)
                    {
                        // This checks the record's own file number, which is shown in the label
                        // further below.
                        if (StringUtil.isNotBlank(mcsPermitOdowLoadDimDto.VceFileNbr))
                        {

                            UCAxleDescriptionConfirm.setEnable = false;
                        }

                        // NoOfRows and Data are set before DataBind so the control binds with the
                        // new rows.
                        UCAxleDescriptionConfirm.NoOfRows = axleCnt;
                        UCAxleDescriptionConfirm.Data = mcsPermitAxleWgtDtos;
                        UCAxleDescriptionConfirm.DataBind();
                        if (mcsPermitLoadChartValDtoVos.Count > 0)
                        {
                            // The power-unit axle count first comes from the first chart row; for
                            // VCE codes outside both special lists the assignment below replaces
                            // it with the load record's own value, so that one wins.
                            UCAxleDescriptionConfirm.NoOfAxlesPowerUnit = mcsPermitLoadChartValDtoVos[0].NbrOfAxlePwrUnit;
                            UCAxleDescriptionConfirm.setEnableNbrOfAxlePwrUnit(true);
                        }

                        if (sessionContext.PermitCategory.Trim().ToUpper() == ODOWConstants.PermitCategory.VCE.ToUpper()
                            && !ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(sessionContext.PermitCd)
                            && !ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(sessionContext.PermitCd))
                        {
                            UCAxleDescriptionConfirm.NoOfAxlesPowerUnit = mcsPermitOdowLoadDimDto.NbrOfAxlePwrUnit;
                        }
                    }
                    else
                    {
                        // With no axle rows the control is bound to null so it shows no rows from
                        // an earlier binding.
                        UCAxleDescriptionConfirm.Data = null;
                        UCAxleDescriptionConfirm.DataBind();
                    }
                    lblSVceNoConfirm.Text = mcsPermitOdowLoadDimDto.VceFileNbr;
                    // A non-blank weight type code is replaced by its display text from
                    // ODOWConstants.WeightType; a blank one shows as empty.
                    if (StringUtil.isNotBlank(mcsPermitOdowLoadDimDto.VceWeightType))
                    {
                        lblSVceWeightType.Text = ODOWConstants.WeightType[mcsPermitOdowLoadDimDto.VceWeightType];
                    }
                    else
                    {
                        lblSVceWeightType.Text = string.Empty;
                    }
                    // Only OPT-1 builds the single-load control and fills the dimension and RGVW
                    // views; this is where SingleLoad gets its value for setFieldColor.
                    if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
                    {
                        ReloadSingleLoadControl(mcsPermitOdowLoadDimDto, tempString);
                        UCSingleDimensionDetailsView.FillEdit(mcsPermitOdowLoadDimDto);
                        UCSingleRGVWView.FillEdit(mcsPermitOdowLoadDimDto);
                    }
                }
            }
            else
            {
                gvLoadDetailsConfirm.DataSource = null;
                gvLoadDetailsConfirm.DataBind();
                pnlAnnualLoadDtlConfirm.Visible = false;
            }
        }

        /// <summary>
        /// Builds up to two axle descriptions from the load chart. Only rows with WeightSpcOnly
        /// equal to Constants.YES count, each distinct AxleUid is fetched once, and only the first
        /// two sets are bound. Example: filtered rows with AxleUid 10, 10, 20, 30 give three
        /// fetches; control 1 gets the set for 10, control 2 the set for 20, and its labels come
        /// from the first row with uid 20.
        /// </summary>
        private void bindAnnProjAxleDtls(List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos)
        {
            SessionContext context = ODOWSettings.ChildSessionContext;

            //AxleDescription, axle reduced exceptional
            List<List<PermitAxleWgtDtoVo>> mcsPermitAxleWgtDtoss = new List<List<PermitAxleWgtDtoVo>>();
            List<PermitLoadChartValDtoVo> permitLoadChartValDtoVo2s =
                permitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == Constants.YES).ToList();
            foreach (var axleUid in permitLoadChartValDtoVo2s.Select(a => a.AxleUid)
                .Distinct().ToList())
            {
                List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid);
                mcsPermitAxleWgtDtoss.Add(mcsPermitAxleWgtDtos);
            }

            // The file number and weight type for the first description come from the first
            // filtered row. Those for the second come from the first filtered row whose AxleUid
            // differs from the first row's, which is the row that gave the second axle set.
            var secondAxleRow = permitLoadChartValDtoVo2s.FirstOrDefault(a => a.AxleUid != permitLoadChartValDtoVo2s[0].AxleUid);
            // On an empty filtered list FirstOrDefault above has nothing to test, so the [0]
            // inside its predicate is not evaluated and secondAxleRow is null; these guards then
            // give empty strings.
            var permitLoadChartDto = permitLoadChartValDtoVo2s.Count > 0 ? permitLoadChartValDtoVo2s[0].VceFileNbr : string.Empty;
            var permitLoadChartDto2 = secondAxleRow != null ? secondAxleRow.VceFileNbr : string.Empty;
            var weightType = permitLoadChartValDtoVo2s.Count > 0 ? permitLoadChartValDtoVo2s[0].VceWeightType : string.Empty;
            var weightType2 = secondAxleRow != null ? secondAxleRow.VceWeightType : string.Empty;

            // Blank weight codes are left as they are; others are replaced by their display text.
            if (StringUtil.isNotBlank(weightType))
            {
                weightType = ODOWConstants.WeightType[weightType];
            }

            if (StringUtil.isNotBlank(weightType2))
            {
                weightType2 = ODOWConstants.WeightType[weightType2];
            }

            // Both controls lose their data first, so a control with no axle set binds empty
            // instead of keeping rows from an earlier binding.
            UCAxleDescriptionConfirm.Data = null;
            UCAxleDescriptionConfirm2.Data = null;

            // The labels for a set are written only when that set exists; otherwise they keep the
            // empty text from setBlank.
            if (mcsPermitAxleWgtDtoss.Count > 0)
            {
                lblSVceNoConfirm.Text = permitLoadChartDto;
                lblSVceWeightType.Text = weightType;

                UCAxleDescriptionConfirm.NoOfRows = mcsPermitAxleWgtDtoss[0].Count;
                UCAxleDescriptionConfirm.Data = mcsPermitAxleWgtDtoss[0];
            }

            if (mcsPermitAxleWgtDtoss.Count > 1)
            {
                lblSVceNoConfirm2.Text = permitLoadChartDto2;
                lblSVceWeightType2.Text = weightType2;

                UCAxleDescriptionConfirm2.NoOfRows = mcsPermitAxleWgtDtoss[1].Count;
                UCAxleDescriptionConfirm2.Data = mcsPermitAxleWgtDtoss[1];
            }

            // Both controls are bound whether or not they received a set.
            UCAxleDescriptionConfirm.DataBind();
            UCAxleDescriptionConfirm2.DataBind();
        }

        protected void Page_PreInit(object sender, EventArgs e)
        {
            SessionContext context = ODOWSettings.ChildSessionContext;
            int accountNo = context.PermitAccountNo;
            string permitCode = context.PermitCd;
            short year = context.PermitCcYy;
            short supplementNbr = context.getSupplementNbr();

            int supplementNo = context.PermitSupSeqNo;
        }

        /// <summary>
        /// Fills the header labels from the client record, fetches comments, then fills load
        /// details and the two special-field controls. Account, code, year, sequence, supplement
        /// number and month are read from the session context rather than from tempString, so the
        /// context must describe the same supplement that was passed in.
        /// </summary>
        private void FillConfirmPanel(string tempString, ODSupplementDto odSupplementDto, ODPermitDto odPermitDto, string loadPanelType)
        {
            SessionContext context = ODOWSettings.ChildSessionContext;
            int accountNo = context.getPermitAccountNo();
            string permitCode = context.PermitCd;
            short year = context.PermitCcYy;
            int supplementNo = context.PermitSupSeqNo;
            short supplementNbr = context.getSupplementNbr();

            int PermitNo = StringUtil.ConvertToInt(context.PermitNo);
            short mm = context.PermitMm;
            List<CommentDtoVO> lstCommentDtoVO = null;

            // The client is found by account number; when none is found the header labels keep the
            // empty text from setBlank.
            EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountNo);
            if (entClientDto != null)
            {
                lblAccountNbr.Text = entClientDto.can.ToString();
                lblLegalName.Text = entClientDto.bussClient.BussName;
                lblApplicationNbr.Text = odSupplementDto.ApplicationNbr.ToString();
                // The CVOR label is shown only when RinCoveInd is CVOR; ParentRin is padded to
                // nine digits, so 12345 shows as 000012345.
                lblCVOR.Text = ((entClientDto.RinCoveInd == Constants.RinCvorInd.CVOR) ? entClientDto.ParentRin.ToString("000000000") : string.Empty);
                lblNscNumber.Text = entClientDto.NscNo;
                lblExcemptionCode.Text = odPermitDto.ExemptionCode;
                lblPermitNbr.Text = odSupplementDto.PermitNbr;
                // Permit type text is looked up by the trimmed permit code.
                lblPermitType.Text = PermitServiceUtil.PermitCDWoCode[permitCode.Trim()];
                // Status and transaction type are code table descriptions; the state code is
                // trimmed before the lookup, the type code is not.
                lblTransStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("SUPPSTS", odSupplementDto.SuppStateInd.Trim());
                lblTransTypeConfm.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", odSupplementDto.SuppTypeInd);
            }
            // The comment type set in InitFormControls filters the comments; the Count check
            // further down expects the service to return a list.
            lstCommentDtoVO = GenServiceFactory.getCommentService().getCommentVOList(accountNo, (int)year, supplementNo, supplementNbr, context.PermitNo, permitCode, CommentViewConfirm.CommentType, mm);

            // The load record is fetched through the supplement's LdUid and may be null, which
            // FillLoadDetails handles by clearing the grid.
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);

            FillLoadDetails(mcsPermitOdowLoadDimDto, tempString, loadPanelType);

            ReloadSpclFieldAXLDETControl(tempString);
            ReloadSpclFieldLDDETControl(tempString);
            // The comment view is shown only when there is at least one comment.
            if (lstCommentDtoVO.Count > 0)
            {
                CommentViewConfirm.Visible = true;
                CommentViewConfirm.FillDataSource = lstCommentDtoVO;
                CommentViewConfirm.DataBind();
            }
            else { CommentViewConfirm.Visible = false; }
        }

        /// <summary>
        /// Loads a special-field view for the axle details and adds it to its container. Controls
        /// created with LoadControl are not rebuilt by ASP.NET on a postback, so this one exists
        /// only in requests where the method runs. The command string is split again and the
        /// supplement fetched again, because only the string is passed in.
        /// </summary>
        private void ReloadSpclFieldAXLDETControl(string tempString)
        {
            string filePath = "~/UserControl/UCSpecialFieldView.ascx";
            SessionContext context = ODOWSettings.ChildSessionContext;
            char[] sep = { ODOWConstants.CmndStrSep };
            string sepStr = ODOWConstants.CmndStrSep.ToString();
            string[] inputs = tempString.Split(sep);
            Int32 accountNo = Convert.ToInt32(inputs[0]);
            short cc = Convert.ToInt16(inputs[2]);
            short year = Convert.ToInt16(inputs[1]);
            string permitCode = inputs[3];
            short mm = Convert.ToInt16(inputs[4]);
            Int32 seq = Convert.ToInt32(inputs[5]);
            string origPage = inputs[6];
            string modify = inputs[7];

            if (filePath != null)
            {
                ODSupplementDto odSupplementDto =
                      odowServiceLocator.getODSupplementService().getSupplement(accountNo, permitCode, year, seq, mm, cc);

                UCSpecialFieldView userControl =
                      (UCSpecialFieldView)LoadControl(filePath);
                // The screen id and user control id pair selects which stored special-field values
                // are fetched below; the load-details view uses 405 in place of 407.
                userControl.ScreenId = 302;
                userControl.UserControlId = 407;
                userControl.ViewMode = UCViewMode.View;
                userControl.PermitCode = odSupplementDto.PermitCode;
                userControl.PermitSequence = odSupplementDto.PermitDefSeqNbr;

                // The control joins the page's control tree before its data is set and bound.
                SpecialFieldViewConfirmAXLDET.Controls.Add(userControl);
                List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueDtoList =
                    odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(
                        accountNo, permitCode, year, seq, mm, userControl.ScreenId, userControl.UserControlId, cc);
                userControl.Data = mcsPermitSpecialFieldValueDtoList;
                userControl.DataBind();
            }
        }

        /// <summary>
        /// Same steps as the axle details view, with control id 405 and the load-details container.
        /// </summary>
        private void ReloadSpclFieldLDDETControl(string tempString)
        {
            string filePath = "~/UserControl/UCSpecialFieldView.ascx";
            SessionContext context = ODOWSettings.ChildSessionContext;
            char[] sep = { ODOWConstants.CmndStrSep };
            string sepStr = ODOWConstants.CmndStrSep.ToString();
            string[] inputs = tempString.Split(sep);
            Int32 accountNo = Convert.ToInt32(inputs[0]);
            short cc = Convert.ToInt16(inputs[2]);
            short year = Convert.ToInt16(inputs[1]);
            string permitCode = inputs[3];
            short mm = Convert.ToInt16(inputs[4]);
            Int32 seq = Convert.ToInt32(inputs[5]);
            string origPage = inputs[6];
            string modify = inputs[7];

            if (filePath != null)
            {
                ODSupplementDto odSupplementDto =
                      odowServiceLocator.getODSupplementService().getSupplement(accountNo, permitCode, year, seq, mm, cc);

                UCSpecialFieldView userControl =
                      (UCSpecialFieldView)LoadControl(filePath);
                userControl.ScreenId = 302;
                userControl.UserControlId = 405;
                userControl.ViewMode = UCViewMode.View;
                userControl.PermitCode = odSupplementDto.PermitCode;
                userControl.PermitSequence = odSupplementDto.PermitDefSeqNbr;

                SpecialFieldViewConfirmLDDET.Controls.Add(userControl);
                List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueDtoList =
                    odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueList(
                        accountNo, permitCode, year, seq, mm, userControl.ScreenId, userControl.UserControlId, cc);
                userControl.Data = mcsPermitSpecialFieldValueDtoList;
                userControl.DataBind();
            }
        }
              
        /// <summary>
        /// Creates the single-load view and keeps it in SingleLoad for setFieldColor. The order is:
        /// add to the container, initialise its controls, fill from the load record, then set type,
        /// item count and other category from the first load chart row. With no chart rows those
        /// three properties are not set.
        /// </summary>
        private void ReloadSingleLoadControl(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto, string tempString)
        {
            string filePath = "~/UserControl/UCSingleLoadDetails.ascx";
            SessionContext context = ODOWSettings.ChildSessionContext;
            char[] sep = { ODOWConstants.CmndStrSep };
            string sepStr = ODOWConstants.CmndStrSep.ToString();
            string[] inputs = tempString.Split(sep);
            Int32 accountNo = Convert.ToInt32(inputs[0]);
            short cc = Convert.ToInt16(inputs[2]);
            short year = Convert.ToInt16(inputs[1]);
            string permitCode = inputs[3];
            short mm = Convert.ToInt16(inputs[4]);
            Int32 seq = Convert.ToInt32(inputs[5]);
            string origPage = inputs[6];
            string modify = inputs[7];

            if (filePath != null)
            {
                ODSupplementDto odSupplementDto =
                      odowServiceLocator.getODSupplementService().getSupplement(accountNo, permitCode, year, seq, mm, cc);

                SingleLoad = (UCSingleLoadDetails)LoadControl(filePath);
                SingleLoad.ViewMode = UCViewMode.View;
                
                SingleLoad.PermitCode = odSupplementDto.PermitCode;
                SingleLoad.PermitSequence = odSupplementDto.PermitDefSeqNbr;

                SingleLoadDetailsView.Controls.Add(SingleLoad);
                SingleLoad.InitPageControls();
                SingleLoad.FillEdit(mcsPermitOdowLoadDimDto);

                List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);
                if (permitLoadChartValDtoVos.Count > 0)
                {
                    // The load type is trimmed and the quantity turned into text before they go to
                    // the single-load view.
                    SingleLoad.SLoadType = permitLoadChartValDtoVos[0].LoadType.Trim();
                    SingleLoad.NoOfItems = permitLoadChartValDtoVos[0].LoadTypeQuantity.ToString();
                    SingleLoad.SOther = permitLoadChartValDtoVos[0].OtherLdCat;
                }
            }
        }

        /// <summary>
        /// Each data row shows the English or the French description stored in its hidden fields,
        /// chosen by the user's language; any preference other than ENGLISH gets the French text.
        /// This reads UtilSettings.SessionContext, not the child context used elsewhere.
        /// </summary>
        protected void gvLoadDetailsConfirm_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;

                Label lblAuthMvtOf = e.Row.FindControl("lblAuthMvtOf") as Label;
                HiddenField hfAuthMvtOfE = e.Row.FindControl("hfAuthMvtOfE") as HiddenField;
                HiddenField hfAuthMvtOfF = e.Row.FindControl("hfAuthMvtOfF") as HiddenField;

                if (sessionContext.UserLanguagePref == Constants.LanguagePreferences.ENGLISH)
                {
                    lblAuthMvtOf.Text = hfAuthMvtOfE.Value;
                }
                else
                {
                    lblAuthMvtOf.Text = hfAuthMvtOfF.Value;
                }
            }
        }

        /// <summary>
        /// Empties every header and load label and resets the second axle group and the first axle
        /// header, so one call to loadLoadAndDimension does not show values from the last.
        /// </summary>
        private void setBlank()
        {
            lblAccountNbr.Text = "";
            lblLegalName.Text = "";
            lblApplicationNbr.Text = "";
            lblCVOR.Text = "";
            lblNscNumber.Text = "";
            lblExcemptionCode.Text = "";
            lblPermitNbr.Text = "";
            lblPermitType.Text = "";
            lblTransTypeConfm.Text = "";
            lblTransStatus.Text = "";
            lblConCarrierIdentification.Text = "";
            lblConMakeVCE.Text = "";
            lblConModel.Text = "";
            lblConSerialNoVCE.Text = "";
            lblConWidth.Text = "";
            lblConLength.Text = "";
            lblConExstAPmtNo.Text = "";

            lblUnitNbrGroup.Text = "";
            lblVinGroup.Text = "";
            lblPlateNbrGroup.Text = "";


            lblSVceNoConfirm.Text = "";
            lblSVceWeightType.Text = "";

            lblSVceNoConfirm2.Text = "";
            lblSVceWeightType2.Text = "";
            pnlAxleDtlConfirmGroup2.Visible = false;
            lblAxleDes1cHeader.Text = Resources.Text.lblAxleDescription;
        }

        /// <summary>
        /// Colours each bound grid row against the previous supplement's rows, matched by the
        /// LoadId in the row's hidden field. A row whose id is absent from the previous list is a
        /// new load and turns red as a whole. For a matching row each label's current text is
        /// compared with the previous value: equal gives black, different gives red. The labels are
        /// read as text, so the grid must already be bound.
        /// </summary>
        private void setFieldColorInGrid(List<PermitLoadChartValDtoVo> prevLoadChartValDtos)
        {
            SessionContext context = UtilSettings.SessionContext;

            //User can add some load detail, there for have to scan again the grid
            foreach (GridViewRow row in gvLoadDetailsConfirm.Rows)
            {
                HiddenField hfLoadId = (HiddenField)row.FindControl("hdfLoadId") as HiddenField;
                int LoadId = Convert.ToInt32(hfLoadId.Value);

                // When several previous rows share a LoadId, Find uses the first one.
                if (prevLoadChartValDtos.Select(a => a.LoadId).ToList().Contains(LoadId))
                {
                    PermitLoadChartValDtoVo prevLoadChartValDto = prevLoadChartValDtos.Find(a => a.LoadId == LoadId);
                    Label lblAuthMvtOf = (Label)row.FindControl("lblAuthMvtOf") as Label;
                    Label lblWidthHtaOnly = (Label)row.FindControl("lblWidthHtaOnly") as Label;
                    Label lblAllwdWidthTwoLane = (Label)row.FindControl("lblAllwdWidthTwoLane") as Label;
                    Label lblAllwdWidthMultiLane = (Label)row.FindControl("lblAllwdWidthMultiLane") as Label;
                    Label lblHeightHtaOnly = (Label)row.FindControl("lblHeightHtaOnly") as Label;
                    Label lblAllwdHeight = (Label)row.FindControl("lblAllwdHeight") as Label;
                    Label lblLengthHtaOnly = (Label)row.FindControl("lblLengthHtaOnly") as Label;
                    Label lblAllwdLength = (Label)row.FindControl("lblAllwdLength") as Label;
                    Label lblWeightHtaOnly = (Label)row.FindControl("lblWeightHtaOnly") as Label;
                    Label lblWeightStdOnly = (Label)row.FindControl("lblWeightStdOnly") as Label;
                    Label lblWeightSpcOnly = (Label)row.FindControl("lblWeightSpcOnly") as Label;
                    Label lblWeightEnhOnly = (Label)row.FindControl("lblWeightEnhOnly") as Label;
                    Label lblMake = (Label)row.FindControl("lblMake") as Label;
                    Label lblModelNO = (Label)row.FindControl("lblModelNO") as Label;
                    Label lblSerialNo = (Label)row.FindControl("lblSerialNo") as Label;
                    Label lblUnitNo = (Label)row.FindControl("lblUnitNo") as Label;
                    Label lblVin = (Label)row.FindControl("lblVin") as Label;
                    Label lblNoAxlePerVehicle = (Label)row.FindControl("lblNoAxlePerVehicle") as Label;
                    Label lblRearOverhang = (Label)row.FindControl("lblRearOverhang") as Label;
                    Label lblNoOfAxleOfBoomDolly = (Label)row.FindControl("lblNoOfAxleOfBoomDolly") as Label;

                    // The description compared here follows the language preference; the literal
                    // "E" is used in place of the constant used in RowDataBound.
                    if (context.UserLanguagePref == "E")
                    {
                        lblAuthMvtOf.ForeColor = lblAuthMvtOf.Text.Trim().Equals(prevLoadChartValDto.AuthorizingLoadDescE.Trim()) ? Color.Black : Color.Red;
                    }
                    else
                    {
                        lblAuthMvtOf.ForeColor = lblAuthMvtOf.Text.Trim().Equals(prevLoadChartValDto.AuthorizingLoadDescF.Trim()) ? Color.Black : Color.Red;
                    }
                    lblWidthHtaOnly.ForeColor = lblWidthHtaOnly.Text.Trim().Equals(prevLoadChartValDto.WidthHtaOnly.Trim()) ? Color.Black : Color.Red;
                    // A label reading "N/A" matches a previous value of 0; any other text is
                    // parsed as a decimal with the current culture, and decimal equality ignores
                    // trailing zeros, so text "3.5" matches a previous 3.50.
                    if (lblAllwdWidthTwoLane.Text.Trim().Equals("N/A"))
                    {
                        lblAllwdWidthTwoLane.ForeColor = prevLoadChartValDto.AllwdWidthTwoLane == 0 ? Color.Black : Color.Red;
                    }
                    else
                    {
                        lblAllwdWidthTwoLane.ForeColor = Convert.ToDecimal(lblAllwdWidthTwoLane.Text).Equals(prevLoadChartValDto.AllwdWidthTwoLane) ? Color.Black : Color.Red;
                    }
                    if (lblAllwdWidthMultiLane.Text.Trim().Equals("N/A"))
                    {
                        lblAllwdWidthMultiLane.ForeColor = prevLoadChartValDto.AllwdWidthMultiLane == 0 ? Color.Black : Color.Red;
                    }
                    else
                    {
                        lblAllwdWidthMultiLane.ForeColor = Convert.ToDecimal(lblAllwdWidthMultiLane.Text).Equals(prevLoadChartValDto.AllwdWidthMultiLane) ? Color.Black : Color.Red;
                    }
                    lblHeightHtaOnly.ForeColor = lblHeightHtaOnly.Text.Trim().Equals(prevLoadChartValDto.HeightHtaOnly.Trim()) ? Color.Black : Color.Red;
                    if (lblAllwdHeight.Text.Trim().Equals("N/A"))
                    {
                        lblAllwdHeight.ForeColor = prevLoadChartValDto.AllwdHeight == 0 ? Color.Black : Color.Red;
                    }
                    else
                    {
                        lblAllwdHeight.ForeColor = Convert.ToDecimal(lblAllwdHeight.Text).Equals(prevLoadChartValDto.AllwdHeight) ? Color.Black : Color.Red;
                    }
                    lblLengthHtaOnly.ForeColor = lblLengthHtaOnly.Text.Trim().Equals(prevLoadChartValDto.LengthHtaOnly.Trim()) ? Color.Black : Color.Red;
                    if (lblAllwdLength.Text.Trim().Equals("N/A"))
                    {
                        lblAllwdLength.ForeColor = prevLoadChartValDto.AllwdLength == 0 ? Color.Black : Color.Red;
                    }
                    else
                    {
                        lblAllwdLength.ForeColor = Convert.ToDecimal(lblAllwdLength.Text).Equals(prevLoadChartValDto.AllwdLength) ? Color.Black : Color.Red;
                    }
                    // The weight, make, model, serial, unit and VIN fields are compared as strings
                    // with only the label trimmed; a null previous value never equals the text, so
                    // it shows red.
                    lblWeightHtaOnly.ForeColor = lblWeightHtaOnly.Text.Trim().Equals(prevLoadChartValDto.WeightHtaOnly) ? Color.Black : Color.Red;
                    lblWeightStdOnly.ForeColor = lblWeightStdOnly.Text.Trim().Equals(prevLoadChartValDto.WeightStdOnly) ? Color.Black : Color.Red;
                    lblWeightSpcOnly.ForeColor = lblWeightSpcOnly.Text.Trim().Equals(prevLoadChartValDto.WeightSpcOnly) ? Color.Black : Color.Red;
                    lblWeightEnhOnly.ForeColor = lblWeightEnhOnly.Text.Trim().Equals(prevLoadChartValDto.WeightEnhOnly) ? Color.Black : Color.Red;
                    lblMake.ForeColor = lblMake.Text.Trim().Equals(prevLoadChartValDto.Make) ? Color.Black : Color.Red;
                    lblModelNO.ForeColor = lblModelNO.Text.Trim().Equals(prevLoadChartValDto.ModelNbr) ? Color.Black : Color.Red;
                    lblSerialNo.ForeColor = lblSerialNo.Text.Trim().Equals(prevLoadChartValDto.SerialNbr) ? Color.Black : Color.Red;
                    lblUnitNo.ForeColor = lblUnitNo.Text.Trim().Equals(prevLoadChartValDto.UnitNbr) ? Color.Black : Color.Red;
                    lblVin.ForeColor = lblVin.Text.Trim().Equals(prevLoadChartValDto.Vin) ? Color.Black : Color.Red;
                    // These counts and the overhang are parsed from the label text, so the labels
                    // must hold plain numbers.
                    lblNoAxlePerVehicle.ForeColor = Convert.ToInt32(lblNoAxlePerVehicle.Text).Equals(prevLoadChartValDto.NbrOfAxle) ? Color.Black : Color.Red;
                    lblRearOverhang.ForeColor = Convert.ToDecimal(lblRearOverhang.Text).Equals(prevLoadChartValDto.RearOverhang) ? Color.Black : Color.Red;
                    lblNoOfAxleOfBoomDolly.ForeColor = Convert.ToInt32(lblNoOfAxleOfBoomDolly.Text).Equals(prevLoadChartValDto.NbrOfAxleBoomDly) ? Color.Black : Color.Red;
                }
                else
                {
                    // Red on the whole row marks a load that the previous supplement did not have.
                    row.ForeColor = Color.Red;
                }
            }
        }

        /// <summary>
        /// Handles the bridge formula button of the first axle control. It rebuilds that control's
        /// axle rows from the stored supplement, checks them, and when they pass hands the rows and
        /// allowed load types to the bridge formula page through the session context and opens that
        /// page in a new window. When a check fails, the messages go to the validator and no window
        /// opens.
        /// </summary>
        private void UCAxleDescriptionEdit_BridgeFormulaClicked(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            AppErrors appMessages = new AppErrors();
            
            SessionContext context = ODOWSettings.ChildSessionContext;

            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = new List<PermitAxleWgtDtoVo>();

            // The click arrives on a postback without the command string, so the supplement is
            // found again from values kept in the session context by the earlier load.
            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
            // The panel type comes from the same definition record as in loadLoadAndDimension and
            // has the same need for that record to exist.
            string loadPanelType = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr).PropertyValue;
            string actionDesc = null;

            if (StringUtil.equalsIgnoreCaseOr(loadPanelType, new string[] { "OPT-2", "OPT-3" }))
            {
                actionDesc = Resources.Text.lblAxleDescription1 + " : ";
                var permitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);

                List<List<PermitAxleWgtDtoVo>> mcsPermitAxleWgtDtoss = new List<List<PermitAxleWgtDtoVo>>();
                // The rows picked here, WeightSpcOnly "Y" and distinct AxleUid, match the ones
                // bindAnnProjAxleDtls used, so the first set is the one shown in the first axle
                // control.
                foreach (var axleUid in permitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == "Y").Select(a => a.AxleUid)
                    .Distinct().ToList())
                {
                    List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid);
                    mcsPermitAxleWgtDtoss.Add(mcsPermitAxleWgtDtos);
                }

                // With no axle set the list stays empty and both checks below fail.
                if (mcsPermitAxleWgtDtoss.Count > 0)
                {
                    permitAxleWgtDtoVos = mcsPermitAxleWgtDtoss[0];
                }
            }
            else
            {
                actionDesc = Resources.Text.lblAxleDescription + " : ";
                permitAxleWgtDtoVos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
            }

            // Fewer than two axle rows give message GEN4080; one row is enough to trigger it.
            if (permitAxleWgtDtoVos.Count < 2)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4080", new string[] { actionDesc }));
            }

            // Normal loads of -1 count as zero in this sum: values -1, 0, 5 sum to 5 and pass,
            // while -1, -1 sum to 0 and give GEN4151. Both messages can be added for the same
            // click.
            if (permitAxleWgtDtoVos.Sum(n => n.NormalLoad.Equals(-1) ? 0 : n.NormalLoad) <= 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4151", new string[] { actionDesc }));
            }

            // The axle data is passed on only when neither errors nor messages were collected.
            if (SetValidateMessage(appErrors))
            {

                // The URL below carries only the encrypted isFromEnquiry flag, so the axle rows
                // and allowed load types travel through the session context; CurrentData is
                // cleared first so a value from an earlier click does not remain.
                context.CurrentData2 = SerializationUtil.JsonSerializeObject<List<PermitAxleWgtDtoVo>>(permitAxleWgtDtoVos);
                context.CurrentData = null;

                // Allowed load letters: internal VCE gets N, R, E; external VCE on a mobile crane
                // or road-building code gets N, R; other external VCE leaves CurrentData null;
                // non-VCE OPT-1 gets N; every other non-VCE case gets N, R. The category is
                // compared case-sensitively here.
                if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    if (!context.IsInternal)
                    {                       
                        //Some VCE use various bridge calculator
                        if(ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd) || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(context.PermitCd)){
                            context.CurrentData = SerializationUtil.JsonSerializeObject<char[]>(new char[] { 'N', 'R' });
                        }
                    }
                    else
                    {
                        context.CurrentData = SerializationUtil.JsonSerializeObject<char[]>(new char[] { 'N', 'R', 'E' });
                    }
                }
                else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
                {
                    context.CurrentData = SerializationUtil.JsonSerializeObject<char[]>(new char[] { 'N' });
                }
                else
                {
                    context.CurrentData = SerializationUtil.JsonSerializeObject<char[]>(new char[] { 'N', 'R' });
                }

                // UrlEncode keeps the encrypted flag intact inside the query string.
                string href1 = UtilSettings.AppUrl + "LoadDimension/BridgeFormula.aspx?isFromEnquiry=" + HttpContext.Current.Server.UrlEncode(ServiceUtil.getCelticEncrypted("Y"));

                string htmlOutput = string.Empty;

                // The script measures the viewport height and width, trying window.innerHeight and
                // innerWidth first and falling back to the parent document's sizes and then the
                // body's.
                string getScreenHeightFunction =
                    "var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; "
                        + "if (typeof window.innerHeight != 'undefined') { viewportheight = window.innerHeight; } else if (typeof window.parent.document.documentElement != 'undefined' "
                        + "&& typeof window.parent.document.documentElement.offsetHeight != 'undefined' && window.parent.document.documentElement.offsetHeight != 0) { "
                        + "viewportheight = window.parent.document.documentElement.offsetHeight-40; } "
                        + "else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";

                string getScreenWidthFunction =
                    "var viewportwidth = window.parent.document.documentElement.clientWidth; "
                        + "if (typeof window.innerWidth != 'undefined') { viewportwidth = window.innerWidth; } "
                        + "else if (typeof window.parent.document.documentElement != 'undefined' "
                        + "&& typeof window.parent.document.documentElement.clientWidth != 'undefined' "
                        + "&& window.parent.document.documentElement.clientWidth != 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } "
                        + "else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";

                htmlOutput = "<script language='javascript' type='text/javascript'>" + getScreenHeightFunction + " " + getScreenWidthFunction + " " + htmlOutput;

                // The new window is 100 pixels shorter and 10 narrower than the viewport, so a 900
                // by 1200 viewport gives 800 by 1190; where navigator.appName is "Netscape", as
                // most current browsers report, height is viewport minus 85 and position follows
                // the parent window.
                htmlOutput = htmlOutput + "var vH = viewportheight - 100; var vW = viewportwidth - 10; " +
                    " var vT = 0; var vL = 0;";

                //FOR FIREFOX WINDOW IS POP UP IN A DEFAULT BROWSER (IE or CHROME) BECAUSE OF THAT WINDOW IS NOT LOADED AS OPTIMAL DIMENSION WHICH PRODUCE ERROR OR CONTENT LOOKS STRANGE
                htmlOutput = htmlOutput + "if (browser == 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } " +
                    "else if (browser == 'Microsoft Internet Explorer') { vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
                //END FOR FIREFOX

                htmlOutput = htmlOutput + "setTimeout(function(){window.open('" + href1 + "','_blank','height='+ vH +',width='+ vW +',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes').focus();},1000);</script>";

                // The script carries its own script tags, hence the final false, and opens the
                // window after a one-second delay. Both handlers register under the same type and
                // key, and ScriptManager ignores a second block with a key already used in the
                // request.
                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "NewScriptForReport", htmlOutput, false);
            }
        }

        /// <summary>
        /// Same steps as the first handler, but for the second axle control: on OPT-2 and OPT-3 it
        /// takes the second axle set and its message names the second description, and with fewer
        /// than two sets the list stays empty so both checks fail. Other panel types use the
        /// record's single axle set, as the first handler does.
        /// </summary>
        private void UCAxleDescriptionEdit2_BridgeFormulaClicked(object sender, EventArgs e)
        {
            AppErrors appErrors = new AppErrors();
            AppErrors appMessages = new AppErrors();

            SessionContext context = ODOWSettings.ChildSessionContext;

            List<PermitAxleWgtDtoVo> permitAxleWgtDtoVos = new List<PermitAxleWgtDtoVo>();

            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(odSupplementDto.LdUid);
            string loadPanelType = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, context.PermitCd, 153, context.PermitSeqNbr).PropertyValue;
            string actionDesc = null;

            if (StringUtil.equalsIgnoreCaseOr(loadPanelType, new string[] { "OPT-2", "OPT-3" }))
            {
                actionDesc = Resources.Text.lblAxleDescription2 + " : ";
                var permitLoadChartValDtoVos = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, mcsPermitOdowLoadDimDto.LoadChartUid, context.UserLanguagePref);

                List<List<PermitAxleWgtDtoVo>> mcsPermitAxleWgtDtoss = new List<List<PermitAxleWgtDtoVo>>();
                foreach (var axleUid in permitLoadChartValDtoVos.Where(a => a.WeightSpcOnly == "Y").Select(a => a.AxleUid)
                    .Distinct().ToList())
                {
                    List<PermitAxleWgtDtoVo> mcsPermitAxleWgtDtos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(axleUid);
                    mcsPermitAxleWgtDtoss.Add(mcsPermitAxleWgtDtos);
                }

                if (mcsPermitAxleWgtDtoss.Count > 1)
                {
                    permitAxleWgtDtoVos = mcsPermitAxleWgtDtoss[1];
                }
            }
            else
            {
                actionDesc = Resources.Text.lblAxleDescription + " : ";
                permitAxleWgtDtoVos = odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(mcsPermitOdowLoadDimDto.AxleUid);
            }

            if (permitAxleWgtDtoVos.Count < 2)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4080", new string[] { actionDesc }));
            }

            if (permitAxleWgtDtoVos.Sum(n => n.NormalLoad.Equals(-1) ? 0 : n.NormalLoad) <= 0)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4151", new string[] { actionDesc }));
            }

            if (SetValidateMessage(appErrors))
            {

                context.CurrentData2 = SerializationUtil.JsonSerializeObject<List<PermitAxleWgtDtoVo>>(permitAxleWgtDtoVos);
                context.CurrentData = null;

                if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    if (!context.IsInternal)
                    {
                        //Some VCE use various bridge calculator
                        if (ODOWSettings.MobileCraneVCEApplication.Split(',').Contains(context.PermitCd) || ODOWSettings.RoadBuildingMachineVCEApplication.Split(',').Contains(context.PermitCd))
                        {
                            context.CurrentData = SerializationUtil.JsonSerializeObject<char[]>(new char[] { 'N', 'R' });
                        }
                    }
                    else
                    {
                        context.CurrentData = SerializationUtil.JsonSerializeObject<char[]>(new char[] { 'N', 'R', 'E' });
                    }
                }
                else if (StringUtil.equalsIgnoreCase(loadPanelType, "OPT-1"))
                {
                    context.CurrentData = SerializationUtil.JsonSerializeObject<char[]>(new char[] { 'N' });
                }
                else
                {
                    context.CurrentData = SerializationUtil.JsonSerializeObject<char[]>(new char[] { 'N', 'R' });
                }

                string href1 = UtilSettings.AppUrl + "LoadDimension/BridgeFormula.aspx?isFromEnquiry=" + HttpContext.Current.Server.UrlEncode(ServiceUtil.getCelticEncrypted("Y"));

                string htmlOutput = string.Empty;

                string getScreenHeightFunction =
                    "var browser = navigator.appName; var viewportheight = window.parent.document.documentElement.clientHeight; "
                        + "if (typeof window.innerHeight != 'undefined') { viewportheight = window.innerHeight; } else if (typeof window.parent.document.documentElement != 'undefined' "
                        + "&& typeof window.parent.document.documentElement.offsetHeight != 'undefined' && window.parent.document.documentElement.offsetHeight != 0) { "
                        + "viewportheight = window.parent.document.documentElement.offsetHeight-40; } "
                        + "else { viewportheight = document.getElementsByTagName('body')[0].clientHeight; }";

                string getScreenWidthFunction =
                    "var viewportwidth = window.parent.document.documentElement.clientWidth; "
                        + "if (typeof window.innerWidth != 'undefined') { viewportwidth = window.innerWidth; } "
                        + "else if (typeof window.parent.document.documentElement != 'undefined' "
                        + "&& typeof window.parent.document.documentElement.clientWidth != 'undefined' "
                        + "&& window.parent.document.documentElement.clientWidth != 0) { viewportwidth = window.parent.document.documentElement.clientWidth; } "
                        + "else { viewportwidth = document.getElementsByTagName('body')[0].clientWidth; }";

                htmlOutput = "<script language='javascript' type='text/javascript'>" + getScreenHeightFunction + " " + getScreenWidthFunction + " " + htmlOutput;

                htmlOutput = htmlOutput + "var vH = viewportheight - 100; var vW = viewportwidth - 10; " +
                    " var vT = 0; var vL = 0;";

                //FOR FIREFOX WINDOW IS POP UP IN A DEFAULT BROWSER (IE or CHROME) BECAUSE OF THAT WINDOW IS NOT LOADED AS OPTIMAL DIMENSION WHICH PRODUCE ERROR OR CONTENT LOOKS STRANGE
                htmlOutput = htmlOutput + "if (browser == 'Netscape') { var vH = viewportheight - 85; vT = window.parent.document.defaultView.screenY + 185; vL = window.parent.document.defaultView.screenX; } " +
                    "else if (browser == 'Microsoft Internet Explorer') { vT = document.parentWindow.screenTop + 25; vL = document.parentWindow.screenLeft; }";
                //END FOR FIREFOX

                htmlOutput = htmlOutput + "setTimeout(function(){window.open('" + href1 + "','_blank','height='+ vH +',width='+ vW +',scrollbars=yes,status=yes,left=' + vL + ',top=' + vT + ', toolbar=no,menubar=no,location=center,resizable=yes').focus();},1000);</script>";

                ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), "NewScriptForReport", htmlOutput, false);
            }
        }

        /// <summary>
        /// Returns true only when both extractErrors and extractMessages return null; otherwise it
        /// marks CustomValidator1 invalid with the combined message text so the page shows it, and
        /// returns false.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool isValid = true;
            if (AppUtil.extractErrors(appErrors) != null
                || AppUtil.extractMessages(appErrors) != null)
            {
                isValid = false;
                CustomValidator1.IsValid = false;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return isValid;
        }
    }
}
