/*
 * Handles the load dimension page's Proceed, Cancel, Quit and Refresh buttons, and builds the
 * script that embeds a vehicle image for each axle group. Proceed validates in two passes. The
 * first pass checks special fields, VCE numbers, both axle groups, load details and crane data,
 * and is judged by SetValidateMessage. Only if that passes does it fill a load dimension DTO from
 * the user controls and run the page edits for each group, judged by SetErrorAndOverrideMessage.
 * Three AppErrors collections are passed into every service call and collect the results of both
 * passes. A successful Proceed then either continues straight to btnConProceed_Click or fills and
 * shows the confirm panel.
 */
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util.OO;
using GenServiceLayer.Util;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using PermitServiceLayer.Service;
using PermitWebApp.UserControl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebApp.LoadDimension;
using PermitUICOutbound.Service;

namespace PermitWebApp.LoadDimension
{
    public partial class LoadDimensionDetails : McsPage
    {
        /* 
         * This method does the validation of the fields entered in load details page
         * validate fields
         * validate permit rule
         * list the error w.r.t Each field
         */
        protected void btnProceed_Click(object sender, EventArgs e)
        {
            // The services append into these three collections rather than returning errors: field
            // errors, rule errors and overridable errors. They must live for the whole method,
            // because the second pass adds to the same instances and all three are read together
            // at the end.
            AppErrors irpErrorsField = new AppErrors();
            AppErrors irpErrorsRule = new AppErrors();
            AppErrors IrpOveridableErrors = new AppErrors();
            SessionContext sc = UtilSettings.SessionContext;
            // Values from the axle, load and dimension special-field controls are merged into one
            // list, so a single service call validates all of them into irpErrorsField.
            List<GenUtil.Dto.OO.Vo.PermitSpecialFieldValueDtoVO> permitSpecialFieldValueDtoVOList = new List<GenUtil.Dto.OO.Vo.PermitSpecialFieldValueDtoVO>();
            permitSpecialFieldValueDtoVOList.AddRange(UCSpecialFieldViewEditAXLDET.GetPermitSpecialFieldValueDtoVOList());
            permitSpecialFieldValueDtoVOList.AddRange(UCSpecialFieldViewEditLDDET.GetPermitSpecialFieldValueDtoVOList());
            permitSpecialFieldValueDtoVOList.AddRange(UCSpecialFieldViewEditDimDET.GetPermitSpecialFieldValueDtoVOList());
            odowServiceLocator.getPermitSpecialFieldValueService().ValidatePermitSpecialFieldValueDtoVO(permitSpecialFieldValueDtoVOList, irpErrorsField);
            List<PermitLoadChartValDtoVo> loadDetailsList;
            ODSupplementDto PLPermitDto;
            // Only the OPT-1 panel looks up a supplement by the entered VCE number here. If no
            // supplement is found, nothing is added at this step.
            if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-1") == true)
            {
                string SVceNO = txtSVceNO.Text.Trim();
                ODSupplementDto SuppDto = odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(SVceNO);
                if (SuppDto != null)
                {
                    // The VCE errors are added to the error set, so any special field errors
                    // found above are kept when a supplement is found.
                    irpErrorsField.addAppErrors(this.validateVCENbr(SuppDto));
                }
            }
            // The grid rows are read once and reused by both axle group validations and by the
            // later page edits.
            loadDetailsList = GetRowsFromLoadDetailsGrid(false);
            // The supplement for the session's permit keys is loaded once and passed to every
            // validation call below.
            PLPermitDto = odowServiceLocator.getODSupplementService().getSupplement(sc.PermitAccountNo, sc.PermitCd, sc.PermitCcYy, sc.PermitSupSeqNo, sc.SupplementNbr, sc.PermitMm);
            // Group 1 axle details are validated only while its panel is enabled.
            if (pnlAxleDtlGroup.Enabled == true)
            {
                string axleDesc = string.Empty;
                // For OPT-2 or OPT-3 the description becomes the group 1 label followed by " : ",
                // for example "label : ". For OPT-1 it stays an empty string.
                if (StringUtil.equalsIgnoreCaseOr(this.LoadPanelType, "OPT-2", "OPT-3"))
                {
                    axleDesc = Resources.Text.lblAxleDescription1 + " : ";
                }
                int numOfAxles = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                int numOfRows = UCAxleDescriptionEdit.NoOfRows;
                int axleGrpNbr = 1;
                // Both axle groups take the gross weight from the single dimension control, not
                // from their own controls.
                string grossWeight = UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value;
                string VceNo = this.txtSVceNO.Text.Trim();
                string loadtype = UCSingleLoadDetailsEdit.SLoadType.Trim();
                List<PermitAxleWgtDtoVo> axleWghtVOList = this.UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(false);
                // The rule parameter list is rebuilt from the three special-field controls for
                // each call, so each call gets its own list instance.
                List<PermitRuleParamVo> permitRuleParamUDFVOList = new List<PermitRuleParamVo>();
                permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
                permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
                permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());
                odowServiceLocator.getODLoadDimensionService().ValidateAxleDetails(irpErrorsField, irpErrorsRule, IrpOveridableErrors, true, axleDesc, numOfAxles, axleGrpNbr, loadDetailsList, grossWeight, VceNo, loadtype, permitRuleParamUDFVOList, numOfRows, axleWghtVOList, PLPermitDto);
            }
            // Group 2 is validated only when both conditions hold: the panel type is OPT-2 or
            // OPT-3, and the group 2 panel is enabled. It uses the group 2 controls and group
            // number 2.
            if (StringUtil.equalsIgnoreCaseOr(this.LoadPanelType, "OPT-2", "OPT-3") && pnlAxleDtlGroup2.Enabled == true)
            {
                string axleDesc = Resources.Text.lblAxleDescription2 + " : ";
                int numOfAxles = UCAxleDescriptionEdit2.NoOfAxlesPowerUnit;
                int numOfRows = UCAxleDescriptionEdit2.NoOfRows;
                int axleGrpNbr = 2;
                string grossWeight = UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value;
                // Group 2 is passed its own VCE number here; the group 2 number is also
                // matched against its hidden field further down.
                string VceNo = this.txtSVceNO2.Text.Trim();
                string loadtype = UCSingleLoadDetailsEdit.SLoadType.Trim();
                List<PermitAxleWgtDtoVo> axleWghtVOList = this.UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(false);
                List<PermitRuleParamVo> permitRuleParamUDFVOList = new List<PermitRuleParamVo>();
                permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
                permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
                permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());
                odowServiceLocator.getODLoadDimensionService().ValidateAxleDetails(irpErrorsField, irpErrorsRule, IrpOveridableErrors, true, axleDesc, numOfAxles, axleGrpNbr, loadDetailsList, grossWeight, VceNo, loadtype, permitRuleParamUDFVOList, numOfRows, axleWghtVOList, PLPermitDto);
            }
            // Load detail checks add to the field and overridable collections only.
            this.ValidateLoadDetails(irpErrorsField, IrpOveridableErrors);


            // The setting is a comma-separated list of permit codes. Split followed by Contains
            // needs an exact, case-sensitive match of a whole entry. For example, "A,B" matches
            // code "B", but "A, B" does not, because that entry is " B".
            if (Enumerable.Contains(ODOWSettings.MobileCraneVCEApplication.Split(new char[] { ',' }), sc.PermitCd))
            {
                // The crane control receives the field errors collected so far, and what it
                // returns is added to the same collection.
                irpErrorsField.addAppErrors(UCMobileCraneVCEInfoEdit.validateFields(irpErrorsField));
            }
            // The entered group 1 VCE number is compared with its hidden field value, ignoring
            // case. On a mismatch, message GEN4121 is added, built from the group 1 label and
            // Label31's text.
            if (pnlAxleDtlGroup.Enabled)
            {
                if (!StringUtil.equalsIgnoreCase(txtSVceNO.Text, hfSVceNo.Value))
                {
                    irpErrorsField.addAppError(IrpSettings.ApplicationMessages("GEN4121", Resources.Text.lblAxleDescription1, Label31.Text));
                } 
            }
            // Same check for group 2, using its own text box, hidden field and label.
            if (pnlAxleDtlGroup2.Enabled)
            {
                if (!StringUtil.equalsIgnoreCase(txtSVceNO2.Text, hfSVceNo2.Value))
                {
                    irpErrorsField.addAppError(IrpSettings.ApplicationMessages("GEN4121", Resources.Text.lblAxleDescription2, Label31.Text));
                }
            }
            // First gate. SetValidateMessage receives only the field errors, so rule and
            // overridable errors gathered so far cannot stop the page at this point.
            IsValid = SetValidateMessage(irpErrorsField);
            if (this.IsValid == true)
            {
                // The DTO starts empty and is filled from the single-entry controls only for
                // OPT-1. For other panel types pGrossWeightHta and noOfItems stay empty strings
                // when they are passed to the edits.
                McsPermitOdowLoadDimDto loadDimDto = new McsPermitOdowLoadDimDto();
                string pGrossWeightHta = string.Empty;
                string noOfItems = string.Empty;
                if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-1") == true)
                {
                    UCSingleLoadDetailsEdit.FillProceedConfirm(loadDimDto);
                    UCSingleDimensionDetailsEdit.FillProceedConfirm(loadDimDto);
                    UCSingleRGVWEdit.FillProceedConfirm(loadDimDto);
                    pGrossWeightHta = UCSingleDimensionDetailsEdit.GrossWeightHtaF.Value;
                    noOfItems = UCSingleLoadDetailsEdit.NoOfItems.Trim();
                }
                // For codes in the self-issuing single trip list, the RGVW control fills the DTO
                // whatever the panel type is.
                if (StringUtil.equalsIgnoreCaseOr(sc.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    UCSingleRGVWEdit.FillProceedConfirm(loadDimDto);
                }
                // In this pass the group 1 page edits run without checking
                // pnlAxleDtlGroup.Enabled, unlike the first pass.
                List<PermitAxleWgtDtoVo> axleDtoList = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(false);
                int axleGrpNbr = 1;
                string vceno = txtSVceNO.Text;
                int NoOfAxlesPowerUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                List<PermitRuleParamVo> permitRuleParamUDFVOList = new List<PermitRuleParamVo>();
                permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
                permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
                permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());
                // Both hidden total-weight values are passed to the edits. After an authenticated
                // override they hold "Y", so a later submit sends "Y".
                odowServiceLocator.getODLoadDimensionService().validateEditsForLoadDimensionPage(irpErrorsField, IrpOveridableErrors, ODOWSettings.SessionContext, axleGrpNbr, irpErrorsRule, vceno, pGrossWeightHta, loadDimDto, permitRuleParamUDFVOList, axleDtoList, loadDetailsList, NoOfAxlesPowerUnit, noOfItems, hdfTotalReqWeight1.Value, hdfTotalReqWeight2.Value, PLPermitDto);
                // Group 2 reuses the same DTO, gross weight and item count. Only the axle list,
                // axle count, group number, VCE text and a fresh rule parameter list change.
                if (StringUtil.equalsIgnoreCaseOr(this.LoadPanelType, "OPT-2", "OPT-3") == true && pnlAxleDtlGroup2.Enabled == true)
                {
                    axleDtoList = UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(false);
                    NoOfAxlesPowerUnit = UCAxleDescriptionEdit2.NoOfAxlesPowerUnit;
                    axleGrpNbr = 2;
                    vceno = txtSVceNO2.Text;
                    permitRuleParamUDFVOList = new List<PermitRuleParamVo>();
                    permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditAXLDET.GetPermitRuleParamVoList());
                    permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditLDDET.GetPermitRuleParamVoList());
                    permitRuleParamUDFVOList.AddRange(this.UCSpecialFieldViewEditDimDET.GetPermitRuleParamVoList());
                    odowServiceLocator.getODLoadDimensionService().validateEditsForLoadDimensionPage(irpErrorsField, IrpOveridableErrors, ODOWSettings.SessionContext, axleGrpNbr, irpErrorsRule, vceno, pGrossWeightHta, loadDimDto, permitRuleParamUDFVOList, axleDtoList, loadDetailsList, NoOfAxlesPowerUnit, noOfItems, hdfTotalReqWeight1.Value, hdfTotalReqWeight2.Value, PLPermitDto);
                }

                // Second gate. The result depends on all three collections together.
                IsValid = SetErrorAndOverrideMessage(irpErrorsRule, irpErrorsField, IrpOveridableErrors);

                if (this.IsValid == true)
                {
                    // A stale validator message from an earlier postback is cleared before the
                    // page moves on.
                    CustomValidator1.ErrorMessage = string.Empty;
                    CustomValidator1.IsValid = true;
                    // Both hidden values are set to "Y" only when both hold: the rule errors
                    // contain overridable entries, and the override authenticator reports success.
                    if (AppUtil.extractOverridableErrors(irpErrorsRule) != null && OverrideAuthenticator1.IsAuthenticated)
                    {
                        hdfTotalReqWeight1.Value = "Y".Trim().ToUpper();
                        hdfTotalReqWeight2.Value = "Y".Trim().ToUpper();
                    }
                    // When the sender is btnQuitSave, the method ends here after validation and
                    // the hidden-field update, without navigating or showing the confirm panel.
                    if ((sender as System.Web.UI.WebControls.Button).ID != "btnQuitSave")
                    {
                        // When the view page is not displayed, the confirm panel is skipped
                        // entirely.
                        if (StringUtil.equalsIgnoreCase(ODOWSettings.IsDisplayViewPage, Constants.NO))
                        {
                            if (IrpOveridableErrors != null && IrpOveridableErrors.IrpError != null)
                            {
                                // Each overridable message gets the screen label in parentheses
                                // appended. For example, "Weight exceeded" becomes "Weight
                                // exceeded (label)". This identifies the messages once they sit
                                // among the session errors.
                                foreach (AppError appError in IrpOveridableErrors.IrpError)
                                {
                                    appError.Message = appError.Message + " (" + Resources.Text.lblForLDScreen + ")";
                                }
                            }
                            // The messages are stored in the session's AppErrors so they carry
                            // over to the next step. btnConProceed_Click is then called directly
                            // with a placeholder sender.
                            sc.AppErrors.addAppErrors(IrpOveridableErrors);
                            btnConProceed_Click(new object(), new EventArgs());
                        }
                        else
                        {
                            // Otherwise the confirm panel is filled from the current control
                            // values, the main panel is hidden, and focus moves to the confirm
                            // panel.
                            this.FillConfirmPanel();
                            PnlMain.Visible = false;
                            PnlConfirm.Visible = true;
                            PnlConfirm.Focus();
                        }



                    }
                }
            }
        }

        #region Region for Image
        /// <summary>
        /// Builds the JavaScript that embeds the vehicle image movie in the given image control.
        /// The side number is 1 for the first axle control and 2 for any other control. The image
        /// is shown only when the control has more than one axle weight row. The file name joins
        /// permit code, account, year, requester number, application number and side with
        /// underscores. For example, code P, account 10, year value 20, requester 3, application 7
        /// and side 2 give "P_10_20_3_7_2".
        /// </summary>
        public void DrawVehicle(UCAxleDescription uCAxleDescriptionEdi, VehicleImageUC vehicleImmage1)
        {
            int showImageleftside = 0;

            if (uCAxleDescriptionEdi == UCAxleDescriptionEdit)
            {
                // The value 1 reflects the side of the vehicle to show. 1 is for left hand side and 2 is for the right side of the vehicle
                showImageleftside = 1;
            }
            else { showImageleftside = 2; }

            SessionContext sessionContext = UtilSettings.SessionContext;
            // The permit and supplement are loaded only for RequesterNbr and ApplicationNbr in the
            // file name. They are loaded even when the image ends up hidden.
            ODPermitDto pPermitDto = odowServiceLocator.getPermitService().getPermitDto(sessionContext.PermitAccountNo, sessionContext.getPermitCd(), sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
            ODSupplementDto supplement = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.PermitAccountNo, sessionContext.getPermitCd(), sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.SupplementNbr, sessionContext.PermitMm);
            if (uCAxleDescriptionEdi.getPermitAxleWgtDtoVosConfirm(false).Count > 1)
            {
                string str = uCAxleDescriptionEdi.GetAxlesDescription();
                // Every script variable and function name has the control's ID appended. This
                // keeps two image controls on one page from overwriting each other's flashvars,
                // params and attributes.
                this.initialize = "  \r\n                                      var flashvars" + vehicleImmage1.ID + "  = {};\r\n                                      var attributes" + vehicleImmage1.ID + " = {};\r\n                                      var params" + vehicleImmage1.ID + " = {};\r\n                                      function initialize" + vehicleImmage1.ID + " (flashvars,params,attributes) {\r\n                                      flashvars.AxlesinGrid='" + str + "';\r\n                                      flashvars.webserviceUrl='" + ODOWSettings.RoutingUrl + "';flashvars.permitWebserviceUrl='" + ODOWSettings.PermitUrl + "';\r\n                                      flashvars.UploadImage='true';\r\n                                      flashvars.filename='" + sessionContext.getPermitCd().ToString() + "_" + sessionContext.getPermitAccountNo().ToString() + "_" + sessionContext.getPermitCcYy().ToString() + "_" + pPermitDto.RequesterNbr.ToString() + "_" + supplement.ApplicationNbr.ToString() + "_" + showImageleftside.ToString() + "';\r\n                                     params.quality = 'high';\r\n                                     params.bgcolor = '#ffffff';\r\n                                     params.allowscriptaccess = 'sameDomain';\r\n                                     params.allowfullscreen = 'true';\r\n    \r\n                                     attributes.id = '" + vehicleImmage1.ID + "';\r\n                                     attributes.name = '" + vehicleImmage1.ID + "';\r\n                                     attributes.align = 'middle';\r\n\r\n            }" + " initialize" + vehicleImmage1.ID + " (flashvars" + vehicleImmage1.ID + ",params" + vehicleImmage1.ID + ",attributes" + vehicleImmage1.ID + ");\r\n               \r\n            \r\n                     swfobject.embedSWF(\r\n                '../Flex/VehicleConfirmImage.swf', 'FC" + vehicleImmage1.ID + "',\r\n                '100%', '296',\r\n                swfVersionStr, xiSwfUrlStr,\r\n                 flashvars" + vehicleImmage1.ID + ", params" + vehicleImmage1.ID + ", attributes" + vehicleImmage1.ID + ");";
                vehicleImmage1.Visible = true;
                // The script is stored both in this.initialize and on the control, and the
                // control's flashvars field receives only its ID.
                vehicleImmage1.initializeFlexFunction = this.initialize;
                vehicleImmage1.flashvars = vehicleImmage1.ID;


            }
            else
            {
                // With one row or none, the control is hidden and no script is assigned to it.
                vehicleImmage1.Visible = false;
            }

        }
        #endregion

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same raw URL makes the browser issue a fresh GET, so the posted
            // form values are dropped.
            this.Response.Redirect(Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            // CurrentAction is cleared before leaving, so the session carries no action into the
            // main menu. The target page name is passed through getCelticEncrypted before the
            // redirect.
            ODOWSettings.SessionContext.CurrentAction = "";
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// Builds display-only DTOs from what is currently in the controls, not from stored
        /// records, and passes them all to the view control. The application number text must hold
        /// an integer, because Convert.ToInt32 throws on empty or non-numeric text.
        /// </summary>
        private void FillConfirmPanel()
        {

            SessionContext sessionContext = ODOWSettings.SessionContext;
            EntClientDto clientName = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(sessionContext.getCan());
            ODPermitDto permitDtoPL = new ODPermitDto();
            ODSupplementDto supplement = new ODSupplementDto();
            McsPermitOdowLoadDimDto loadDimDtoPL = new McsPermitOdowLoadDimDto();
            supplement.ApplicationNbr = Convert.ToInt32(txtApplicationNo.Text.Trim());
            permitDtoPL.ExemptionCode = txtExcemptionCd.Text;
            permitDtoPL.PermitNbr = txtPermitNo.Text;
            List<CommentDtoVO> commentList = CommentView1.getCommentList();
            // Carrier identification is copied only while the VCE vehicle panel is visible. Crane
            // and road-building machine codes also copy make, model, serial number and sizes. A
            // blank width or length becomes 0; any other text must parse as a double.
            if (pnlVehicleDetailsVCE.Visible)
            {
                loadDimDtoPL.CarrriersIdentification = txtCarrierIdentification.Text.Trim();
                if (Enumerable.Contains(ODOWSettings.MobileCraneVCEApplication.Split(new char[] { ',' }), sessionContext.PermitCd) || Enumerable.Contains(ODOWSettings.RoadBuildingMachineVCEApplication.Split(new char[] { ',' }), sessionContext.PermitCd))
                {
                    loadDimDtoPL.Make = txtMakeVCE.Text.Trim();
                    loadDimDtoPL.ModelNbr = txtModel.Text.Trim();
                    loadDimDtoPL.SerialNo = txtSerialNoVCE.Text.Trim();
                    loadDimDtoPL.LoadWidth = txtWidth.Text.Trim() == string.Empty ? 0 : Convert.ToDouble(txtWidth.Text.Trim());
                    loadDimDtoPL.LoadLength = txtLength.Text.Trim() == string.Empty ? 0 : Convert.ToDouble(txtLength.Text.Trim());
                    loadDimDtoPL.VceAnPermitNbr = txtExstAPmtNo.Text.Trim();
                    loadDimDtoPL.NbrOfAxlePwrUnit = this.UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                }
            }
            List<PermitAxleWgtDtoVo> axleWghtVOList = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(true);
            int NoOfAxlesPowerUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
            List<PermitAxleWgtDtoVo> axleWghtVOList2 = new List<PermitAxleWgtDtoVo>();
            int axleGrpNbr = 0;
            List<McsPermitSpecialFieldValueDto> permitSpecialFieldValueList = UCSpecialFieldViewEditLDDET.GetMcsPermitSpecialFieldValueList();
            List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueListAXLDET = UCSpecialFieldViewEditAXLDET.GetMcsPermitSpecialFieldValueList();
            List<McsPermitSpecialFieldValueDto> mcsPermitSpecialFieldValueListDimDET = UCSpecialFieldViewEditDimDET.GetMcsPermitSpecialFieldValueList();
            List<PermitLoadChartValDtoVo> loadDetailsListPL = new List<PermitLoadChartValDtoVo>();
            // The three branches are exclusive and are tried in order: OPT-2/OPT-3 first, then VCE
            // category, then OPT-1. So an OPT-1 page whose permit category is VCE takes only the
            // VCE branch and gets no synthetic load row.
            if (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
            {
                axleWghtVOList2 = UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(true);
                NoOfAxlesPowerUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                loadDetailsListPL = GetRowsFromLoadDetailsGrid(false);
                loadDimDtoPL.UnitNbrGroup = txtUnitNbrGroup.Text;
                loadDimDtoPL.VinGroup = txtVinGroup.Text;
                loadDimDtoPL.PlateNbrGroup = txtPlateNbrGroup.Text;
                // Only grid rows flagged WeightSpcOnly "Y" receive VCE numbers. The first flagged
                // row gets the group 1 number. The second gets the group 2 number only when
                // exactly two rows are flagged; with three flagged rows, only the first is set.
                List<PermitLoadChartValDtoVo> viceLdList = loadDetailsListPL.Where(a => a.WeightSpcOnly == "Y").ToList();
                if (viceLdList.Count() > 0)
                {
                    viceLdList[0].VceFileNbr = txtSVceNO.Text;
                    if (txtSVceNO.Text.Trim() != string.Empty)
                    {
                        // A weight type is read from the radio list only when a VCE number was
                        // entered for that group.
                        viceLdList[0].VceWeightType = rbtnListVceWeightType.SelectedItem.Text;
                    }
                }
                if (viceLdList.Count() == 2)
                {
                    viceLdList[1].VceFileNbr = txtSVceNO2.Text;
                    if (txtSVceNO2.Text.Trim() != string.Empty)
                    {
                        viceLdList[1].VceWeightType = rbtnListVceWeightType2.SelectedItem.Text;
                    }
                }
                // Self-issuing single trip codes also fill the DTO from the RGVW control in this
                // branch.
                if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                {
                    UCSingleRGVWEdit.FillProceedConfirm(loadDimDtoPL);
                }
            }

            else if (sessionContext.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                // Within the VCE category, only mobile crane codes copy their data from the crane
                // control.
                if (Enumerable.Contains(ODOWSettings.MobileCraneVCEApplication.Split(new char[] { ',' }), sessionContext.PermitCd))
                {
                    UCMobileCraneVCEInfoEdit.FillDtoFromUC(loadDimDtoPL);
                }
            }
            else if (StringUtil.equalsIgnoreCase(this.LoadPanelType, "OPT-1") == true)
            {
                UCSingleLoadDetailsEdit.FillProceedConfirm(loadDimDtoPL);
                UCSingleDimensionDetailsEdit.FillProceedConfirm(loadDimDtoPL);
                UCSingleDimensionDetailsEdit.FillProceedConfirm(loadDimDtoPL);
                UCSingleRGVWEdit.FillProceedConfirm(loadDimDtoPL);
                loadDimDtoPL.VceFileNbr = txtSVceNO.Text;
                if (txtSVceNO.Text.Trim() != string.Empty)
                {
                    loadDimDtoPL.VceWeightType = rbtnListVceWeightType.SelectedItem.Text;
                }
                // OPT-1 has no load grid, so one load row is built from the single load control. A
                // blank item count becomes 0, and any other text must parse as an integer.
                PermitLoadChartValDtoVo vo = new PermitLoadChartValDtoVo();
                vo.LoadType = UCSingleLoadDetailsEdit.SLoadType;
                vo.LoadTypeQuantity = UCSingleLoadDetailsEdit.NoOfItems.Trim() == string.Empty ? 0 : Convert.ToInt32(UCSingleLoadDetailsEdit.NoOfItems.Trim());
                vo.LoadId = 132;
                vo.LoadChartUid = -1;
                // The load type is upper-cased before the comparison, so "otr" also carries the
                // other-category text.
                if (vo.LoadType.ToUpper() == "OTR")
                {
                    vo.OtherLdCat = UCSingleLoadDetailsEdit.SOther;
                }
                vo.NbrOfAxlePwrUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                loadDetailsListPL.Add(vo);
            }

            // The permit code and definition sequence come from the session, not from the
            // controls. Group number 0 and a null last argument are passed to the view.
            supplement.PermitCode = sessionContext.PermitCd;
            supplement.PermitDefSeqNbr = sessionContext.PermitSeqNbr;
            UCLoadDimensionDetailsView1.FillConfirmPanel(clientName, permitDtoPL, supplement, commentList, loadDimDtoPL, axleWghtVOList, NoOfAxlesPowerUnit, axleWghtVOList2, axleGrpNbr, permitSpecialFieldValueList, mcsPermitSpecialFieldValueListAXLDET, mcsPermitSpecialFieldValueListDimDET, loadDetailsListPL, null);
        }

        /// <summary>
        /// Backs out the current supplement's transaction. The supplement's session number is
        /// mapped to an old transaction id, which is then passed to backOutOdow. Convert.ToInt32 on
        /// the long id throws an OverflowException if the id exceeds the int range.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            AppErrors appErrorsPL = new AppErrors();
            SessionContext sessionContext = ODOWSettings.SessionContext;
            PermitTransLogService permitTLService = odowServiceLocator.getTransLogService();
            int acctNbr = sessionContext.getPermitAccountNo();
            Int16 ccyy = sessionContext.getPermitCcYy();
            Int16 mm = sessionContext.PermitMm;
            string permitcd = sessionContext.getPermitCd();
            int seqno = sessionContext.getPermitSupSeqNo();
            Int16 supNumber = sessionContext.getSupplementNbr();
            long transId = 0;
            ODSupplementDto odSuppDto = odowServiceLocator.getODSupplementService().getSupplement(acctNbr, permitcd, ccyy, seqno, supNumber, mm);
            transId = permitTLService.getOldServiceTransId(odSuppDto.getSessionNbr());
            appErrorsPL = permitTLService.backOutOdow(Convert.ToInt32(transId), TransLog.BLANK, sessionContext, "", ODOWSettings.BaseJuris, (Hashtable)null);
            // If the back-out returns errors, the validator shows them and the user stays on the
            // page. Otherwise the returned message text is stored in the session's IrpMessage and
            // the user is sent to the main menu.
            if (AppUtil.extractErrors(appErrorsPL) != null)
            {
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrorsPL);
                CustomValidator1.IsValid = false;
            }
            else
            {
                sessionContext.IrpMessage = AppUtil.extractString(appErrorsPL);
                PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
            }

        }
    }
}
