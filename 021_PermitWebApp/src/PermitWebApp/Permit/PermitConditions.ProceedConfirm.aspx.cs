/*
 * Handles the confirm step of the permit conditions page, along with two helpers it uses and two
 * other page handlers. ProceeConfrm gathers the selected conditions and, for the VCE category,
 * triples them into "N", "R" and "E" weight-type sets. If conditions already exist for the permit
 * it first backs out the earlier transaction, then saves the DTOs and redirects. setEscorttype
 * runs escort rulesets against a condition's PrismCondID, and ddlCondCategory_SelectedIndexChanged
 * filters both condition grids by category, switching tabs when the active one has no visible
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Xml.Linq;
using AjaxControlToolkit;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;

namespace PermitWebApp.Permit {
    public partial class PermitConditions : McsPage {
        /// <summary>
        /// Saves the conditions and moves on only when the back-out step reports no errors;
        /// otherwise the error text is shown on CustomValidator1 and the user stays on the page.
        /// </summary>
        private void ProceeConfrm() {
            SessionContext context = ODOWSettings.SessionContext;
            appErrors = new AppErrors();
            List<McsPermitOdowCondDtoVo> finalConditions = new List<McsPermitOdowCondDtoVo>();
            finalConditions = GetMcsPermitOdowCondDto();

            if (context.PermitCategory.Trim().Equals(ODOWConstants.PermitCategory.VCE)) {
                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVosN = new List<McsPermitOdowCondDtoVo>();
                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVosR = new List<McsPermitOdowCondDtoVo>();
                List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVosE = new List<McsPermitOdowCondDtoVo>();

                // Each condition gets three separate VO objects, one per weight-type list, so
                // setting a property on one list's item leaves the other two untouched.
                finalConditions.ForEach(delegate(McsPermitOdowCondDtoVo mcsPermitOdowCondDtoVo) {
                    mcsPermitOdowCondDtoVosN.Add(new McsPermitOdowCondDtoVo(mcsPermitOdowCondDtoVo));
                    mcsPermitOdowCondDtoVosR.Add(new McsPermitOdowCondDtoVo(mcsPermitOdowCondDtoVo));
                    mcsPermitOdowCondDtoVosE.Add(new McsPermitOdowCondDtoVo(mcsPermitOdowCondDtoVo));
                });

                mcsPermitOdowCondDtoVosN.ForEach(condVo => condVo.WeightType = "N");
                // "R" copies take their apply flag from CondApplyReducedF and "E" copies from
                // CondApplyExceptionalF, while "N" keeps its original CondApplyF and CondId.
                // Zeroing CondId on R and E means only the N rows carry the existing id.
                mcsPermitOdowCondDtoVosR.ForEach(condVo => { condVo.WeightType = "R"; condVo.CondId = 0; condVo.CondApplyF = condVo.CondApplyReducedF; });
                mcsPermitOdowCondDtoVosE.ForEach(condVo => { condVo.WeightType = "E"; condVo.CondId = 0; condVo.CondApplyF = condVo.CondApplyExceptionalF; });

                // The result is ordered by set: with 3 input conditions this gives 9 entries, the
                // 3 N copies first, then the 3 R copies, then the 3 E copies.
                finalConditions = mcsPermitOdowCondDtoVosN;
                finalConditions.AddRange(mcsPermitOdowCondDtoVosR);
                finalConditions.AddRange(mcsPermitOdowCondDtoVosE);
            }

            List<McsPermitOdowCondDto> mcsPermitOdowCondDtos = McsPermitOdowCondDtoVosToDtos(finalConditions);

            int accountNbr = context.getPermitAccountNo();
            short permitYear = context.getPermitCcYy();
            short permitMonth = context.PermitMm;
            string permitCd = context.getPermitCd();
            int supplementNbr = context.getPermitSupSeqNo();
            short supSeqNo = context.getSupplementNbr();

            // If any conditions are already stored for this permit, the earlier transaction is
            // backed out before the new set is inserted.
            if (odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(accountNbr, permitYear, permitCd, supplementNbr, supSeqNo, context.PermitMm, context.PermitSeqNbr).Count > 0) {
                long outPermitTransId = 0;
                PermitTransLogService transLogService = odowServiceLocator.getTransLogService();
                ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, permitCd, permitYear, supplementNbr, supSeqNo, permitMonth);
                // With no supplement found, outPermitTransId stays 0 and backOutOdow is still
                // called with that value.
                if (odSupplementDto != null) {
                    outPermitTransId = transLogService.getOldServiceTransId(odSupplementDto.getSessionNbr());
                }
                // Convert.ToInt32 throws OverflowException if the long transaction id is outside
                // the Int32 range.
                appErrors = transLogService.backOutOdow(Convert.ToInt32(outPermitTransId), PermitTransLog.CONDITIONS_PROGRAM_ID, context, "", ODOWSettings.BaseJuris, null);

            }

            // When no back-out ran, appErrors is still the fresh instance created at the start of
            // the method.
            if (AppUtil.extractErrors(appErrors) == null) {
                odowServiceLocator.getMcsPermitOdowCondService()
                .insertMcsPermitOdowCondDtos(mcsPermitOdowCondDtos, context, Request.UserHostAddress, PermitTransLog.CONDITIONS_PROGRAM_ID);
            }
            else {
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                CustomValidator1.IsValid = false;
                return;
            }

            // ToProgram is set only after a successful insert, because the error branch returns
            // first.
            context.ToProgram = "PermitConditions";

            if (ODOWSettings.IsDisplayViewPage == Constants.NO)
                Response.Redirect("~/Permit/Verification.aspx");
            else
                Response.Redirect("~/Billing/Billing.aspx");
        }

        /// <summary>
        /// Builds one McsPermitOdowCondDto per VO through its VO constructor, keeping the input
        /// order; an empty list gives an empty result.
        /// </summary>
        public List<McsPermitOdowCondDto> McsPermitOdowCondDtoVosToDtos(List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos) {
            List<McsPermitOdowCondDto> mcsPermitOdowCondDtos = new List<McsPermitOdowCondDto>();
            foreach (McsPermitOdowCondDtoVo odowCondDtoVo in mcsPermitOdowCondDtoVos) {
                mcsPermitOdowCondDtos.Add(new McsPermitOdowCondDto(odowCondDtoVo));
            }
            return mcsPermitOdowCondDtos;
        }

        /// <summary>
        /// Returns from the confirmation panel to the main panel without saving anything.
        /// </summary>
        protected void btnBackConfrm_Click(object sender, EventArgs e) {
            pnlMain.Visible = true;
            pnlConfirm.Visible = false;
        }

        /// <summary>
        /// Runs the operator, private and PC escort rulesets against the condition's PrismCondID.
        /// Evaluation stops at the first ruleset that sets an escort type, so a later failing rule
        /// does not clear an earlier match.
        /// </summary>
        public void setEscorttype(PermitConditionsDtoVo permitConditionsDtoVo, SessionContext context) {
            SpecialConditionService specialService = odowServiceLocator.GetSpecialConditionService();
            List<PermitRuleParamVo> paramVos = new List<PermitRuleParamVo>();
            PermitRuleParamVo prismCondVo = new PermitRuleParamVo();
            prismCondVo.DataType = PermitProcessingConstants.ParamDataType.TEXT;
            prismCondVo.ParamName = PermitProcessingConstants.RuleParameter.PRISM_COND_ID;
            prismCondVo.ParamValue = permitConditionsDtoVo.PrismCondID;
            paramVos.Add(prismCondVo);

            List<XElement> rulesets = new List<XElement>();
            rulesets.AddRange(specialService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.ColA, SpecConditionConstants.XmlValidation.ExecutionType.Q, PermitProcessingConstants.SpecialCondition.EscortLic.OP_ESCRT_REQ, false));
            rulesets.AddRange(specialService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.ColA, SpecConditionConstants.XmlValidation.ExecutionType.Q, PermitProcessingConstants.SpecialCondition.EscortLic.PRIV_ESCRT_REQ, false));
            rulesets.AddRange(specialService.GetRulsetCollection(SpecConditionConstants.XmlValidation.XmlCollectionElement.ColA, SpecConditionConstants.XmlValidation.ExecutionType.Q, PermitProcessingConstants.SpecialCondition.EscortLic.PC_ESCRT_REQ, false));

            // The loop stops at the first valid ruleset whose Id maps to OP, PR or PC. A failing
            // or unmapped ruleset sets EscortType to "", so the value ends as "" when nothing
            // matches. If there are no rulesets at all, EscortType keeps whatever it had before.
            foreach (XElement ruleset in rulesets) {
                bool isValid = false;
                XMLCondBussinessRuleVO xMLCondBussinessRuleVO = specialService.XEelementToXMLCondBussinessRuleVO(ruleset, context);
                specialService.ValidateXMLCondBussinessRuleVO(xMLCondBussinessRuleVO, paramVos, out isValid);
                if (isValid) {
                    switch (xMLCondBussinessRuleVO.Id) {
                        case PermitProcessingConstants.SpecialCondition.EscortLic.OP_ESCRT_REQ:
                            permitConditionsDtoVo.EscortType = "OP";
                            break;
                        case PermitProcessingConstants.SpecialCondition.EscortLic.PRIV_ESCRT_REQ:
                            permitConditionsDtoVo.EscortType = "PR";
                            break;
                        case PermitProcessingConstants.SpecialCondition.EscortLic.PC_ESCRT_REQ:
                            permitConditionsDtoVo.EscortType = "PC";
                            break;
                        default:
                            permitConditionsDtoVo.EscortType = "";
                            break;
                    }
                    if (permitConditionsDtoVo.EscortType != "") break;
                }
                else {
                    permitConditionsDtoVo.EscortType = "";
                }
            }

        }

        /// <summary>
        /// Treats informational messages the same as errors: either one makes the result false and
        /// puts the combined text on CustomValidator1.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors) {
            bool isValid = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null) {
                isValid = false;
                CustomValidator1.IsValid = false;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
            }

            return isValid;
        }


        /// <summary>
        /// The selected item's display text is compared with each row's trimmed lblCondCategory
        /// label, and "All" is the one value that matches every row.
        /// </summary>
        protected void ddlCondCategory_SelectedIndexChanged(object sender, EventArgs e) {
            string selCategory = ddlCondCategory.SelectedItem.Text;
            ResetGvwConditions(gvCondition);
            bool cntStandRow = false;
            bool cntNonStandRow = false;
            foreach (GridViewRow row in gvCondition.Rows) {
                String rowCat = ((Label)row.FindControl("lblCondCategory")).Text.Trim();
                // A row whose category matches a specific selection is left as it is after
                // ResetGvwConditions. Only "All" explicitly makes hidden rows visible again.
                if (selCategory != rowCat && selCategory != "All") {
                    row.Visible = false;
                }
                else if (selCategory == "All" && !row.Visible) {
                    row.Visible = true;
                }
                // cntStandRow becomes true if at least one standard row is still visible after
                // filtering.
                if (row.Visible) {
                    cntStandRow = true;
                }
            }
            // The non-standard grid gets the same reset and filter, tracked separately in
            // cntNonStandRow.
            ResetGvwConditions(gvConditonNonStandard);
            foreach (GridViewRow row in gvConditonNonStandard.Rows) {
                String rowCat = ((Label)row.FindControl("lblCondCategory")).Text.Trim();
                if (selCategory != rowCat && selCategory != "All") {
                    row.Visible = false;
                }
                else if (selCategory == "All" && !row.Visible) {
                    row.Visible = true;
                }
                if (row.Visible) {
                    cntNonStandRow = true;
                }
            }

            // Switches away from an active tab that has no visible rows. The other tab is chosen
            // even if it is also empty, and only one switch is made per selection.
            if (TabContainer1.ActiveTab == tabpnlStandard && !cntStandRow)
                TabContainer1.ActiveTab = tabpnlNonStandard;
            else if (TabContainer1.ActiveTab == tabpnlNonStandard && !cntNonStandRow)
                TabContainer1.ActiveTab = tabpnlStandard;
        }
    }
}
