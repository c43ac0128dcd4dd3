/*
 * Handles the confirm-panel buttons of the load and dimension page. On Proceed, when page
 * validation passes, it builds one McsPermitOdowLoadDimDto and a list of load chart rows from the
 * layout that LoadPanelType selects: the single-load user controls, the load details grid, or the
 * VCE text fields. It then gathers the axle weight lists, comments and special field values and
 * hands them all to the load dimension service's insertLoadDimensionNew in a single call. After
 * the save it reads a permit definition property and the special condition links for the current
 * permit to choose the next page: automated routing (after storing a fresh security token), the
 * conditions page, or verification. Back only swaps which panel is visible.
 */
using GenServiceLayer.service;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using OdFeeDllProject;
using PermitUICOutbound;
using System;
using System.Collections.Generic;
using System.Configuration.Provider;
using System.Data;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Principal;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static System.Net.Mime.MediaTypeNames;
using TransLog = GenServiceLayer.Util.TransLog;
using System.Web.UI.HtmlControls;
using System.Transactions;

namespace PermitWebApp.LoadDimension {
    public partial class LoadDimensionDetails : McsPage {
        #region Page Buttons Event Handlers
        
        // CR#140314 Start 
        protected void btnConProceed_Click(object sender, EventArgs e)
        {
           
            // Nothing is built or saved when any validator on the page failed; the handler then
            // ends without redirecting.
            if (Page.IsValid == true)
            {
                SessionContext sessionContext = ODOWSettings.SessionContext;
                // The string and count fields below are set to empty or zero before the
                // layout-specific fill, so any field the chosen layout does not fill reaches the
                // service with a defined value.
                McsPermitOdowLoadDimDto dto = new McsPermitOdowLoadDimDto();
                List<PermitLoadChartValDtoVo> loadVolist = new List<PermitLoadChartValDtoVo>();
                dto.LoadCode = string.Empty;
                dto.LoadMfg = string.Empty;
                dto.SerialNo = string.Empty;
                dto.AxleSpacing = string.Empty;
                dto.AxleWeight = string.Empty;
                dto.Axles = 0;
                dto.TotalAxleSpacing = 0;
                dto.FNTDeckNotUsed = 0;
                dto.FNTDeckUsed = 0;
                dto.FNTOverhang = 0;
                dto.RARDeckNotUsed = 0;
                dto.RARDeckUsed = 0;
                dto.RAROverhang = 0;
                dto.NoOfTires = string.Empty;
                dto.TireRating = string.Empty;
                dto.TireWidth = string.Empty;
                // SpecialWgtF is the one dto field taken from a hidden field for every layout.
                dto.SpecialWgtF = hdfSWgtRequsted.Value;

                // Stays empty unless a grid layout runs. Its items are the same objects as those
                // in loadVolist, so the VCE and axle values set on them below are saved through
                // loadVolist.
                List<PermitLoadChartValDtoVo> groupVolist = new List<PermitLoadChartValDtoVo>();
                if (StringUtil.equalsIgnoreCase(LoadPanelType, "OPT-1"))
                {
                    // Single-load layout: the two user controls write their load and dimension
                    // fields into dto, and exactly one chart row is built by hand from the load
                    // control.
                    UCSingleLoadDetailsEdit.FillProceedConfirm(dto);
                    UCSingleDimensionDetailsEdit.FillProceedConfirm(dto);
                    PermitLoadChartValDtoVo loadvo = new PermitLoadChartValDtoVo();
                    loadvo.LoadType = UCSingleLoadDetailsEdit.SLoadType;
                    // A blank item count becomes 0; any other non-numeric text makes
                    // Convert.ToInt32 throw a FormatException.
                    loadvo.LoadTypeQuantity = (UCSingleLoadDetailsEdit.NoOfItems.Trim() == string.Empty ? 0 : Convert.ToInt32(UCSingleLoadDetailsEdit.NoOfItems.Trim()));
                    loadvo.LoadId = 132;
                    loadvo.LoadChartUid = -1;
                    // The other-category text is copied only when the load type is OTR in any
                    // letter case; for any other type OtherLdCat keeps its default.
                    if (loadvo.LoadType.ToUpper() == "OTR")
                    {
                        loadvo.OtherLdCat = UCSingleLoadDetailsEdit.SOther;
                    }
                    loadvo.IsCommercialVehicle = (rdoYes.Checked ? Constants.YES : Constants.NO);
                    loadVolist.Add(loadvo);
                    // The code type is marked as super load when SuperLoadThreshHold returns any
                    // entries, and it is cleared otherwise.
                    if (SuperLoadThreshHold().size() > 0)
                    {
                        dto.CodeType = ODOWConstants.CodeTypes.SUPER_LOAD;
                    }
                    else
                    {
                        dto.CodeType = string.Empty;
                    }
                    // This is set after loadvo was added to loadVolist; the list holds the same
                    // object, so the value still reaches the service.
                    loadvo.NbrOfAxlePwrUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                    UCSingleRGVWEdit.FillProceedConfirm(dto);
                    dto.VceFileNbr = txtSVceNO.Text.Trim();


                    // The VCE weight type radio choice is kept only when a VCE file number was
                    // typed. With a blank number it is sent as an empty string, even if a radio
                    // item is selected.
                    if (txtSVceNO.Text.Trim() != "")
                    {
                        dto.VceWeightType = rbtnListVceWeightType.SelectedValue;
                    }
                    else
                    {
                        dto.VceWeightType = "";
                    }
                }
                else if (
                        (StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
                        )
                {
                    // Grid layouts: rows come from the load details grid. The rows whose
                    // WeightSpcOnly is Y are then picked out to receive the VCE and power-unit
                    // axle data from the two axle panels.
                    loadVolist = GetRowsFromLoadDetailsGrid(false);
                    //#Story:89961 Start
                    groupVolist = loadVolist.Where(a => a.WeightSpcOnly == "Y").ToList();
                    //#Story:89961 END
                    if (!txtPlateNbrGroup.ReadOnly) { dto.PlateNbrGroup = txtPlateNbrGroup.Text.Trim(); }
                    // Like the plate box above, the VIN and unit number boxes are copied only
                    // while editable; a read-only box leaves its dto field unset.
                    if (!txtVinGroup.ReadOnly) { dto.VinGroup = txtVinGroup.Text.Trim(); }
                    if (!txtUnitNbrGroup.ReadOnly) { dto.UnitNbrGroup = txtUnitNbrGroup.Text.Trim(); }
                    // With exactly one weight-special row, the enabled panel decides whether the
                    // row takes the first or the second set of VCE and axle controls. If both
                    // panels or neither panel is enabled, the row is left unchanged.
                    if ((groupVolist.Count == 1) && (pnlAxleDtlGroup.Enabled == true) && (pnlAxleDtlGroup2.Enabled == false))
                    {
                        groupVolist.First().VceFileNbr = txtSVceNO.Text.Trim();
                        groupVolist.First().NbrOfAxlePwrUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                        if (txtSVceNO.Text.Trim() != "")
                        {
                            groupVolist.First().VceWeightType = rbtnListVceWeightType.SelectedValue;
                        }
                        else
                        {
                            groupVolist.First().VceWeightType = "";
                        }
                    }
                    else if ((groupVolist.Count == 1) && (pnlAxleDtlGroup.Enabled == false) && (pnlAxleDtlGroup2.Enabled == true))
                    {
                        groupVolist[0].VceFileNbr = txtSVceNO2.Text.Trim();
                        groupVolist[0].NbrOfAxlePwrUnit = UCAxleDescriptionEdit2.NoOfAxlesPowerUnit;
                        if (txtSVceNO2.Text.Trim() != "")
                        {
                            groupVolist[0].VceWeightType = rbtnListVceWeightType2.SelectedValue;
                        }
                        else
                        {
                            groupVolist[0].VceWeightType = "";
                        }

                    }
                    else if (groupVolist.Count == 2)
                    {
                        // With two rows, the first row takes the first panel's controls and the
                        // second row takes the second's, whatever the panels' enabled state. With
                        // zero rows, or three or more, no VCE data is assigned.
                        groupVolist[0].VceFileNbr = txtSVceNO.Text.Trim();
                        groupVolist[0].NbrOfAxlePwrUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                        if (txtSVceNO.Text.Trim() != "")
                        {
                            groupVolist[0].VceWeightType = rbtnListVceWeightType.SelectedValue;
                        }
                        else
                        {
                            groupVolist[0].VceWeightType = "";
                        }
                        groupVolist[1].VceFileNbr = txtSVceNO2.Text.Trim();
                        groupVolist[1].NbrOfAxlePwrUnit = UCAxleDescriptionEdit2.NoOfAxlesPowerUnit;
                        if (txtSVceNO2.Text.Trim() != "")
                        {
                            groupVolist[1].VceWeightType = rbtnListVceWeightType2.SelectedValue;
                        }
                        else
                        {
                            groupVolist[1].VceWeightType = "";
                        }

                    }
                    // For self-issuing single trip permit codes, the RGVW control also fills the
                    // dto in grid layouts, as it does in the single-load layout.
                    if (StringUtil.equalsIgnoreCaseOr(sessionContext.PermitCd, ODOWConstants.SELF_ISSUING_SINGLE_TRIP_PERMITS))
                    {
                        UCSingleRGVWEdit.FillProceedConfirm(dto);
                    }
                }
                else if (StringUtil.equalsIgnoreCase(sessionContext.PermitCategory, ODOWConstants.PermitCategory.VCE))
                {
                    dto.CarrriersIdentification = txtCarrierIdentification.Text;
                    dto.Make = txtMakeVCE.Text.Trim();
                    dto.ModelNbr = txtModel.Text.Trim();
                    dto.SerialNo = txtSerialNoVCE.Text.Trim();
                    dto.LoadWidth = txtWidth.Text.Trim() == "" ? 0 : Convert.ToDouble(txtWidth.Text.Trim());
                    dto.LoadLength = txtLength.Text.Trim() == "" ? 0 : Convert.ToDouble(txtLength.Text.Trim());
                    dto.VceAnPermitNbr = txtExstAPmtNo.Text.Trim();
                    dto.NbrOfAxlePwrUnit = UCAxleDescriptionEdit.NoOfAxlesPowerUnit;
                    // MobileCraneVCEApplication is split on commas into permit codes. An exact,
                    // case-sensitive match with the session permit code adds the mobile crane
                    // fields to the dto.
                    string[] permitCategory = ODOWSettings.MobileCraneVCEApplication.Split(',');
                    if (permitCategory.Contains(sessionContext.PermitCd))
                    {
                        UCMobileCraneVCEInfoEdit.FillDtoFromUC(dto);
                    }
                }

                // permitDto goes to the insert call with no fields set here.
                ODPermitDto permitDto = new ODPermitDto();
                List<CommentDtoVO> commentDtoVOList = CommentView1.getCommentList();
                List<List<PermitAxleWgtDtoVo>> permtAxleWgtDtoVOsList = new List<List<PermitAxleWgtDtoVo>>();
                // The first axle control is read for every layout; the second is read only for
                // grid layouts, so outside them its list stays empty.
                List<PermitAxleWgtDtoVo> PermitAxlewgtDtoVos = UCAxleDescriptionEdit.getPermitAxleWgtDtoVosConfirm(false);
                List<PermitAxleWgtDtoVo> PermitAxlewgtDtoVos2 = new List<PermitAxleWgtDtoVo>();
                if(StringUtil.equalsIgnoreCaseOr(LoadPanelType, "OPT-2", "OPT-3"))
                {
                PermitAxlewgtDtoVos2 = UCAxleDescriptionEdit2.getPermitAxleWgtDtoVosConfirm(false);
                }
                double PermitAxlewgtDtoVos_Sum = 0;
                double PermitAxlewgtDtoVos2_Sum = 0;
                if (PermitAxlewgtDtoVos.Count > 0)
                {
                    // Each total counts entries of -1 as zero. For example, requested weights of
                    // 8000, -1 and 9000 sum to 17000.
                    PermitAxlewgtDtoVos_Sum = Convert.ToDouble(PermitAxlewgtDtoVos.Sum(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).ToString());
                }
                if (PermitAxlewgtDtoVos2.Count > 0)
	            {
                    PermitAxlewgtDtoVos2_Sum = Convert.ToDouble(PermitAxlewgtDtoVos2.Sum(a => a.ReqWgtPerAxle.Equals(-1) ? 0 : a.ReqWgtPerAxle).ToString());
	            }
                // GroupWeight is the larger of the two totals, not their sum. Totals of 17000 and
                // 12000 give 17000, and when only one list has entries the other total stays 0.
                dto.GroupWeight = (PermitAxlewgtDtoVos_Sum > PermitAxlewgtDtoVos2_Sum ? PermitAxlewgtDtoVos_Sum : PermitAxlewgtDtoVos2_Sum);
                PermitServiceLayer.Service.PermitSpecialFieldValueService specialfildsvceobj =
                            PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldValueService();
                // Special field values from the axle, load and dimension sections are merged into
                // one list for the insert call.
                List<McsPermitSpecialFieldValueDto> specialFields = UCSpecialFieldViewEditAXLDET.GetMcsPermitSpecialFieldValueList();
                specialFields.AddRange(UCSpecialFieldViewEditLDDET.GetMcsPermitSpecialFieldValueList());
                specialFields.AddRange(UCSpecialFieldViewEditDimDET.GetMcsPermitSpecialFieldValueList());
                ODLoadDimensionService specialconditon = PermitServiceLayer.Service.odowServiceLocator.getODLoadDimensionService();
                // The reduced and exceptional load flags come from the first axle list only. Each
                // is true when any axle in that list has a positive value for it.
                bool ReduceFlag = PermitAxlewgtDtoVos.Where(a => a.ReducedLoad > 0).Count() > 0;
                // START CR#143154
                bool ExceptionalFlag = PermitAxlewgtDtoVos.Where(a => a.ExceptionalLoad > 0).Count() > 0;
                // The bridge formula is allowed only when the first list has at least two axles
                // and at least one of them has a positive requested weight, tire width and tire
                // rating. The result is stored on the control and also passed to the insert.
                UCAxleDescriptionEdit.AllowBridgeFormula = PermitAxlewgtDtoVos.Count > 1 && PermitAxlewgtDtoVos.Where(a => a.ReqWgtPerAxle > 0 && a.TireWidth > 0 && a.TireRating > 0).Count() > 0;
                // END CR#143154
                if(PermitAxlewgtDtoVos.Count > 0 )
                {
                    // Only non-empty axle lists are added, so the outer list holds zero, one or
                    // two lists, in first-then-second order.
                    permtAxleWgtDtoVOsList.Add(PermitAxlewgtDtoVos);
                }
                if (PermitAxlewgtDtoVos2.Count > 0)
	            {
                    permtAxleWgtDtoVOsList.Add(PermitAxlewgtDtoVos2);
	            }

                //CR-#140314 START
                //Defect ID#2081 Start  
                specialconditon.insertLoadDimensionNew(sessionContext, dto, permitDto,
           ((HttpContext.Current.Request.UserHostAddress)),
          commentDtoVOList, loadVolist, permtAxleWgtDtoVOsList, specialFields, UCAxleDescriptionEdit.AllowBridgeFormula, ReduceFlag, ExceptionalFlag, false, TransLog.BLANK);
                //Defect ID#2081 End  
                //CR-#140314 END
                List<McsPermitCondLnkDefDto> specialconditionsexists = PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService().getMcsPermitCondLnkDefDto
                        (sessionContext.getPermitCd().Trim(), sessionContext.PermitSeqNbr);
                // The definition property fetched here for the base jurisdiction, permit code and
                // sequence number decides between automated routing and the other two
                // destinations.
                var cdPermitDefinitionService = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService();
                CdPermitDefinitionDto permitDefinitionDto = cdPermitDefinitionService.getCdPermitDefinitionDto(ODOWSettings.BaseJuris, sessionContext.getPermitCd().Trim(),
                    118, sessionContext.PermitSeqNbr);

                // A property value of Y sends the user to automated routing. A null dto or any
                // other value falls through to the conditions or verification redirect.
                if (permitDefinitionDto != null && permitDefinitionDto.getPropertyValue().Equals("Y"))
                {
                    string CannedComments_Ids = sessionContext.getCan().ToString();
                    string accountNo = sessionContext.getPermitAccountNo().ToString();
                    string urlDotNO = sessionContext.getUsdotNo().ToString();
                    string permitType = sessionContext.getPermitCd();
                    string pmtYear = sessionContext.getPermitCcYy().ToString();
                    string supplementPmtSeqNo = sessionContext.getPermitSupSeqNo().ToString();
                    string supplementPmtNo = sessionContext.getSupplementNbr().ToString();
                    string queueId = sessionContext.QueueId.ToString();
                    string currentAction = sessionContext.CurrentAction;
                    string irpFunction = sessionContext.getIrpFunction();
                    // A new token is generated and stored as an active record (status A) for the
                    // current user and office before the redirect.
                    string token = GenServiceFactory.getSecurityTokenService().generateToken();
                    string userId1 = sessionContext.getUserId().Trim();
                    string officeId = sessionContext.getOfficeId().Trim();
                    string checkRoute = sessionContext.IsCheckRoute.Trim();
                    bool isADACompliant = sessionContext.IsADACompliant;
                    string theme = sessionContext.Theme;
                    bool isAsync = sessionContext.IsAync;
                    string permitCategory = sessionContext.PermitCategory.Trim();
                    bool isTripPermit = sessionContext.IsTripPermit;
                    SecurityTokenDto securityTokenDto = new SecurityTokenDto();
                    securityTokenDto.setUserId(userId1);
                    securityTokenDto.setTokenId(token);
                    securityTokenDto.setStatusInd("A");
                    securityTokenDto.setLastUpdUserId(userId1);
                    securityTokenDto.setLastUpdTs(DateTime.Now);
                    securityTokenDto.setOfficeId(officeId);

                    GenServiceFactory.getSecurityTokenService().insertSecurityTokenDto(securityTokenDto);
                    // FromProgram is cleared and ToProgram is set before every redirect in this
                    // handler.
                    Session["FromProgram"] = string.Empty;
                    sessionContext.setToProgram("LoadandDimension");
                    // The page key is passed through ServiceUtil.getCelticEncrypted before it is
                    // handed to the page controller.
                    PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("FORWARD_TO_ROUTING_AUTOMATED"), false, false, true);
                }
                else
                {
                    // When btnQuitSave raised the handler, it goes straight to verification.
                    // Response.Redirect with one argument ends the response, so the conditions
                    // check below is not reached in that case.
                    if (sender as Button != null)
                    {
                        if ((sender as Button).ID == "btnQuitSave")
                        {
                            Session["FromProgram"] = string.Empty;
                            sessionContext.setToProgram("Verification");
                            Response.Redirect("~/Permit/Verification.aspx");
                        }
                    }

                    // Otherwise, any special condition link for the permit sends the user to the
                    // conditions page, and none sends them to verification.
                    if (specialconditionsexists.Count > 0)
                    {
                        Session["FromProgram"] = string.Empty;
                        sessionContext.setToProgram("LoadandDimension");
                        Response.Redirect("~/Permit/PermitConditions.aspx");
                    }
                    else
                    {
                        Session["FromProgram"] = string.Empty;
                        sessionContext.setToProgram("Verification");
                        Response.Redirect("~/Permit/Verification.aspx");
                    }
                }
            }

        }

        /// <summary>
        /// Back returns from the confirm panel to the main panel and saves nothing.
        /// </summary>
        protected void btnConBack_Click(object sender, EventArgs e) {
            /* SOM7.2.1 code starts here */
            PnlMain.Visible = true;
            PnlConfirm.Visible = false;
            /* SOM7.2.1 code ends here */
        }
        #endregion
    }// class end
}
