/*
 * Code-behind for the permit conditions page. It reads condition rows back out of the four grids
 * gvCondition, gvConditonNonStandard, gvConditonAdHoc and gvAmendment, validates them on the
 * server, and lets the user add or remove rows in the ad hoc grid. GetMcsPermitOdowCondDto builds
 * each data row into a DTO through GetGridRowMcsPermitOdowCondDto and merges all rows into one
 * list sorted by RowSeqNbr. That merged list feeds both the validator and the next sequence number
 * for an added row. Adding and deleting rebuild only the ad hoc grid from its posted rows and
 * rebind it, and proceeding calls ProceeConfrm only after a postback has validated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using Resources;
using static GenUtil.Util.Constants;

namespace PermitWebApp.Permit
{
    public partial class PermitConditions : McsPage
    {
        /// <summary>
        /// Server-side check of the posted conditions. Each row needs English text and, under the
        /// rules below, French text. Any applied row whose English text cites another row as
        /// "Condition &lt;number&gt;" fails if the cited row is not applied.
        /// </summary>
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            SessionContext context = UtilSettings.SessionContext;
            // permitDto is used only for its BilingualF flag in the French-text rule.
            var permitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(context.getCan(),
                context.getPermitCd(), (int)context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);

            List<McsPermitOdowCondDtoVo> permitConditionsDtoVos = GetMcsPermitOdowCondDto();
            // count is the number of fixed conditions for the session's permit category. It only
            // offsets the row position shown in GEN4162 messages.
            int count = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];

            foreach (McsPermitOdowCondDtoVo conditionsDtoVo in permitConditionsDtoVos)
            {
                int possion = 0;
                // possion is the zero-based index, in the sorted merged list, of the first row
                // with this RowSeqNbr. With unique sequence numbers that is the row's own index.
                // The row comes from the same list, so the match count is at least one.
                var conditionsDtoVo_b = permitConditionsDtoVos.Where(a => a.RowSeqNbr == conditionsDtoVo.RowSeqNbr);
                if (conditionsDtoVo_b.Count() > 0)
                {
                    possion = permitConditionsDtoVos.IndexOf(conditionsDtoVo_b.FirstOrDefault());
                }

                // EnText was trimmed when read from the grid, so a box holding only spaces counts
                // as blank and raises GEN4058 with the row number and the English label.
                if (conditionsDtoVo.EnText.Trim() == "")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4058",
                        new[] { Text.lblCondition, conditionsDtoVo.RowSeqNbr.ToString(), Text.lblMsgEng }));
                }

                if (conditionsDtoVo.FrText.Trim() == "")
                {
                    // Rows whose Category is "A" or "M" may leave French blank, except on a VCE
                    // permit with BilingualF "Y". Every other category always needs French. For
                    // example, an "A" row with no French fails only on a bilingual VCE permit.
                    if ((conditionsDtoVo.Category != "A" && //ignore the additional condition
                         conditionsDtoVo.Category != "M") 
                        || (context.PermitCategory.Equals(ODOWConstants.PermitCategory.VCE) && permitDto.BilingualF == "Y")) //check that BilingualF is Y for VCE
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4058",
                            new[] { Text.lblCondition, conditionsDtoVo.RowSeqNbr.ToString(), Text.lblMsgFrench }));
                    }
                }

                // The cross-reference check runs only for rows applied under at least one flag.
                // The reduced and exceptional flags are set only in the VCE three-checkbox layout
                // and can otherwise be unassigned, hence the null checks.
                if (conditionsDtoVo.CondApplyF.Equals("Y") || (conditionsDtoVo.CondApplyReducedF != null && conditionsDtoVo.CondApplyReducedF.Equals("Y")) || (conditionsDtoVo.CondApplyExceptionalF != null && conditionsDtoVo.CondApplyExceptionalF.Equals("Y")))
                {
                    string pattern = string.Empty;
                    int index = 1;
                    // Matches "Condition" followed by one whitespace character and one or more
                    // digits. After splitting on whitespace, element 1 is the number.
                    pattern = @"Condition[\s][\d][\d]*";

                    // The pattern has no anchors, so RegexOptions.Multiline changes nothing.
                    // Matching is case-sensitive, so "condition 3" and "Conditions 3" are not
                    // picked up.
                    var trimVales = Regex.Matches(conditionsDtoVo.EnText, pattern,
                        RegexOptions.Multiline);

                    for (int i = 0; i < trimVales.Count; i++)
                    {
                        var no = trimVales[i].Value.ToString().Split((char[])null)[index].Trim();
                        // For example, English text "see Condition 12" yields "12". If a row with
                        // RowSeqNbr 12 exists and its CondApplyF is "N", an error is raised. A
                        // number that matches no row is ignored, and only the cited row's
                        // CondApplyF is checked, not its reduced or exceptional flags. A digit run
                        // too large for an int makes Convert.ToInt32 throw.
                        conditionsDtoVo_b = permitConditionsDtoVos.Where(a => a.RowSeqNbr == Convert.ToInt32(no));
                        if (conditionsDtoVo_b.Count() > 0)
                        {
                            if (conditionsDtoVo_b.FirstOrDefault().CondApplyF.Equals("N"))
                            {
                                // The second argument is the citing row's displayed position: its
                                // index plus one plus the fixed-condition count. For example,
                                // possion 2 with count 5 gives 8.
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4162",
                                    new[] { no, (possion + 1 + count).ToString() }));
                            }
                        }
                    }
                }
            }

            // The whole appErrors collection is checked, so an entry already in it also fails
            // validation. The validator message is the combined text of everything collected.
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                args.IsValid = false;
                CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
        }

        /// <summary>
        /// For data rows that carry all three hidden weight fields, captions each weight label as
        /// the hidden value followed by the localized Normal, Reduced or Exceptional text. The
        /// three labels are cast and used without a null check, so a row template with the hidden
        /// fields must also contain those labels.
        /// </summary>
        protected void gvCondition_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                var n = (HiddenField)e.Row.FindControl("hdfSelectConditionN");//Normal text
                var r = (HiddenField)e.Row.FindControl("hdfSelectConditionR");//Reduced text
                var x = (HiddenField)e.Row.FindControl("hdfSelectConditionE");//Exceptional text

                if (n != null && r != null && x != null)
                {
                    var lblWeightTypeN = (Label) e.Row.FindControl("lblWeightTypeN");
                    var lblWeightTypeR = (Label)e.Row.FindControl("lblWeightTypeR");
                    var lblWeightTypeE = (Label)e.Row.FindControl("lblWeightTypeE");

                    lblWeightTypeN.Text = n.Value + " : " + Text.lblNormal;
                    lblWeightTypeR.Text = r.Value + " : " + Text.lblReduced;
                    lblWeightTypeE.Text = x.Value + " : " + Text.lblExceptional;
                }
            }
        }

        /// <summary>
        /// Merges rows from the four grids in the order gvCondition, non-standard, ad hoc and
        /// amendment, then sorts by RowSeqNbr. OrderBy is stable, so rows with equal numbers keep
        /// that grid order.
        /// </summary>
        private List<McsPermitOdowCondDtoVo> GetMcsPermitOdowCondDto()
        {
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDto = new List<McsPermitOdowCondDtoVo>();
            SessionContext cfg = UtilSettings.SessionContext;
            mcsPermitOdowCondDto.AddRange(GetMcsPermitOdowCondDtoS());
            mcsPermitOdowCondDto.AddRange(GetMcsPermitOdowCondDtoN());
            mcsPermitOdowCondDto.AddRange(GetMcsPermitOdowCondDtoA());
            mcsPermitOdowCondDto.AddRange(GetMcsPermitOdowCondDtoM());
            return mcsPermitOdowCondDto.OrderBy(a => a.RowSeqNbr).ToList();
        }
        /// <summary>
        /// Collects the data rows of gvCondition. Header, footer and pager rows are skipped.
        /// </summary>
        private List<McsPermitOdowCondDtoVo> GetMcsPermitOdowCondDtoS()
        {
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDto = new List<McsPermitOdowCondDtoVo>();
            SessionContext cfg = UtilSettings.SessionContext;
            foreach (GridViewRow row in gvCondition.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    McsPermitOdowCondDtoVo gridRowMcsPermitOdowCondDto = GetGridRowMcsPermitOdowCondDto(row, cfg);
                    if (gridRowMcsPermitOdowCondDto != null)
                    {
                        mcsPermitOdowCondDto.Add(gridRowMcsPermitOdowCondDto);
                    }
                }
            }
            return mcsPermitOdowCondDto;
        }
        /// <summary>
        /// Collects the data rows of gvConditonNonStandard the same way.
        /// </summary>
        private List<McsPermitOdowCondDtoVo> GetMcsPermitOdowCondDtoN()
        {
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDto = new List<McsPermitOdowCondDtoVo>();
            SessionContext cfg = UtilSettings.SessionContext;
            foreach (GridViewRow row in gvConditonNonStandard.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    McsPermitOdowCondDtoVo gridRowMcsPermitOdowCondDto = GetGridRowMcsPermitOdowCondDto(row, cfg);
                    if (gridRowMcsPermitOdowCondDto != null)
                    {
                        mcsPermitOdowCondDto.Add(gridRowMcsPermitOdowCondDto);
                    }
                }
            }
            return mcsPermitOdowCondDto;
        }
        /// <summary>
        /// Collects the data rows of gvConditonAdHoc. The add and delete handlers use this list on
        /// its own to rebuild that grid.
        /// </summary>
        private List<McsPermitOdowCondDtoVo> GetMcsPermitOdowCondDtoA()
        {
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDto = new List<McsPermitOdowCondDtoVo>();
            SessionContext cfg = UtilSettings.SessionContext;
            foreach (GridViewRow row in gvConditonAdHoc.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    McsPermitOdowCondDtoVo gridRowMcsPermitOdowCondDto = GetGridRowMcsPermitOdowCondDto(row, cfg);
                    if (gridRowMcsPermitOdowCondDto != null)
                    {
                        mcsPermitOdowCondDto.Add(gridRowMcsPermitOdowCondDto);
                    }
                }
            }
            return mcsPermitOdowCondDto;
        }
        /// <summary>
        /// Collects the data rows of gvAmendment the same way.
        /// </summary>
        private List<McsPermitOdowCondDtoVo> GetMcsPermitOdowCondDtoM()
        {
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDto = new List<McsPermitOdowCondDtoVo>();
            SessionContext cfg = UtilSettings.SessionContext;
            foreach (GridViewRow row in gvAmendment.Rows)
            {
                if (row.RowType == DataControlRowType.DataRow)
                {
                    McsPermitOdowCondDtoVo gridRowMcsPermitOdowCondDto = GetGridRowMcsPermitOdowCondDto(row, cfg);
                    if (gridRowMcsPermitOdowCondDto != null)
                    {
                        mcsPermitOdowCondDto.Add(gridRowMcsPermitOdowCondDto);
                    }
                }
            }
            return mcsPermitOdowCondDto;
        }

        /// <summary>
        /// Builds one DTO from the controls posted in a grid row. It returns null for anything
        /// other than a data row. The sequence label, the hidden fields, and the English and French
        /// text boxes must exist in every row template, because they are used without null checks.
        /// </summary>
        private McsPermitOdowCondDtoVo GetGridRowMcsPermitOdowCondDto(GridViewRow row, SessionContext context)
        {
            McsPermitOdowCondDtoVo mcsPermitOdowCondDto = null;

            if (row.RowType == DataControlRowType.DataRow)
            {
                mcsPermitOdowCondDto = new McsPermitOdowCondDtoVo();

                Label lblSequenceNO = (Label)row.FindControl("lblSequenceNO");
                // lblSequenceNO must hold an integer. Non-numeric or empty text makes
                // Convert.ToInt32 throw a FormatException.
                mcsPermitOdowCondDto.RowSeqNbr = Convert.ToInt32(lblSequenceNO.Text);

                Label lblCondCategory = (Label)row.FindControl("lblCondCategory");
                if (lblCondCategory != null)
                {
                    mcsPermitOdowCondDto.CondCategory = lblCondCategory.Text;
                }
                else
                {
                    mcsPermitOdowCondDto.CondCategory = "";
                }
                
                HiddenField hdfConditionId = (HiddenField)row.FindControl("hdfConditionId");
                // A blank hidden id or version becomes 0, for example on a newly added ad hoc row
                // that has no stored condition yet.
                mcsPermitOdowCondDto.CondId = Convert.ToInt32(StringUtil.isBlank(hdfConditionId.Value) ? "0" : hdfConditionId.Value.Trim());
                HiddenField hdfConditionVersion = (HiddenField)row.FindControl("hdfConditionVersion");
                mcsPermitOdowCondDto.CondVersion = Convert.ToInt32(StringUtil.isBlank(hdfConditionVersion.Value) ? "0" : hdfConditionVersion.Value.Trim());
                mcsPermitOdowCondDto.EnText = ((TextBox)row.FindControl("txtEnglish")).Text.Trim();
                mcsPermitOdowCondDto.FrText = ((TextBox)row.FindControl("txtFrench")).Text.Trim();
                mcsPermitOdowCondDto.Notes = row.FindControl("txtNotes") == null ? "" : ((TextBox)row.FindControl("txtNotes")).Text.Trim();
                // This hidden Category value drives the "A"/"M" French-text exemption in the
                // validator. It is separate from CondCategory read above.
                mcsPermitOdowCondDto.Category = ((HiddenField)row.FindControl("hdfConditionCategory")).Value;

                var n = (CheckBox)row.FindControl("chkSelectConditionN");
                var r = (CheckBox)row.FindControl("chkSelectConditionR");
                var x = (CheckBox)row.FindControl("chkSelectConditionE");

                // The three weight checkboxes are read only on a VCE permit whose row has all
                // three. Otherwise the single chkSelectCondition box sets CondApplyF, and the
                // reduced and exceptional flags are left unassigned.
                if (n != null && r != null && x != null && context.PermitCategory.Trim().Equals(ODOWConstants.PermitCategory.VCE))
                {
                    mcsPermitOdowCondDto.CondApplyF = n.Checked ? YES : NO;
                    mcsPermitOdowCondDto.CondApplyReducedF = r.Checked ? YES : NO;
                    mcsPermitOdowCondDto.CondApplyExceptionalF = x.Checked ? YES : NO;
                }
                else
                {
                    mcsPermitOdowCondDto.CondApplyF = ((CheckBox)row.FindControl("chkSelectCondition")).Checked ? YES : NO;
                }
                HiddenField hdfEscortType = (HiddenField)row.FindControl("hdfEscortType");
                // A blank escort type is stored as null rather than an empty string.
                mcsPermitOdowCondDto.EscortType = StringUtil.isBlank(hdfEscortType.Value) ? null : hdfEscortType.Value.Trim();

                HiddenField hdfPrismCondId = (HiddenField)row.FindControl("hdfPrismCondId");
                mcsPermitOdowCondDto.PrismCondId = hdfPrismCondId.Value;
            }

            return mcsPermitOdowCondDto;
        }

        /// <summary>
        /// Maps PermitConditionsDtoVo items to grid DTOs, turning each DeleteChk flag into a
        /// "Y"/"N" apply flag and OrderNo into OrderNbr. RowSeqNbr is not assigned here.
        /// </summary>
        private List<McsPermitOdowCondDtoVo> PermitConditionsDtoVoToMcsPermitOdowCondDto(List<PermitConditionsDtoVo> permitConditionsDtoVos)
        {
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDto = new List<McsPermitOdowCondDtoVo>();
            SessionContext cfg = ODOWSettings.SessionContext;

            foreach (PermitConditionsDtoVo conditionsDtoVo in permitConditionsDtoVos)
            {
                McsPermitOdowCondDtoVo itemN = new McsPermitOdowCondDtoVo();

                itemN.CondId = conditionsDtoVo.CondId;
                itemN.CondVersion = conditionsDtoVo.CondVersion;
                itemN.EnText = conditionsDtoVo.EnText;
                itemN.FrText = conditionsDtoVo.FrText;
                itemN.Category = conditionsDtoVo.Category;
                itemN.EscortType = conditionsDtoVo.EscortType;
                itemN.CondApplyF = conditionsDtoVo.DeleteChk ? "Y" : "N";
                itemN.CondApplyReducedF = conditionsDtoVo.DeleteChkR ? "Y" : "N";
                itemN.CondApplyExceptionalF = conditionsDtoVo.DeleteChkE ? "Y" : "N";
                itemN.WeightType = conditionsDtoVo.WeightType;
                itemN.Notes = conditionsDtoVo.Notes;
                itemN.OrderNbr = conditionsDtoVo.OrderNo;
                itemN.PrismCondId = conditionsDtoVo.PrismCondID;
                itemN.CondCategory = conditionsDtoVo.CondCategory;

                mcsPermitOdowCondDto.Add(itemN);
            }
            return mcsPermitOdowCondDto;
        }

        protected void ibtnAddCond_Click(object sender, ImageClickEventArgs e)
        {
            List<McsPermitOdowCondDtoVo> MCSPermitOdowCondDtoS
        = GetMcsPermitOdowCondDto();
            List<McsPermitOdowCondDtoVo> MCSPermitOdowCondDtoA
                = GetMcsPermitOdowCondDtoA();
            // The new ad hoc row starts applied under all three weights with category "A". Its
            // RowSeqNbr is one past the highest across all four grids, or 1 when every grid is
            // empty. For example, rows numbered 1 to 7 give the new row 8.
            var defaultCond = new McsPermitOdowCondDtoVo
            {
                CondApplyF = YES,
                Category = "A",
                WeightType = "N",
                WeightTypeR = "R",
                WeightTypeE = "E",
                CondApplyReducedF = "Y",
                CondApplyExceptionalF = "Y",
                RowSeqNbr = MCSPermitOdowCondDtoS.Count > 0 ? (MCSPermitOdowCondDtoS.Select(a => a.RowSeqNbr).ToList().Max() + 1) : 1
            };

            // The new row is appended to the ad hoc rows read back from the postback, so text
            // already typed into that grid survives the rebind.
            MCSPermitOdowCondDtoA.Add(defaultCond);
            gvConditonAdHoc.DataSource = MCSPermitOdowCondDtoA;
            gvConditonAdHoc.DataBind();
        }

        /// <summary>
        /// Removes ad hoc rows the user has ticked by keeping only unticked ones. Survivors keep
        /// their RowSeqNbr without renumbering. For example, deleting 9 from 8, 9 and 10 leaves 8
        /// and 10, and the next add gives 11.
        /// </summary>
        protected void ibtnDelCond_Click(object sender, ImageClickEventArgs e)
        {
            List<McsPermitOdowCondDtoVo> MCSPermitOdowCondDtoA
                = GetMcsPermitOdowCondDtoA();

            if (UtilSettings.SessionContext.PermitCategory.Trim().Equals(ODOWConstants.PermitCategory.VCE))
            {
                //Keep only the conditions where all below are N
                //CondApplyF
                //CondApplyReducedF
                //CondApplyExceptionalF
                MCSPermitOdowCondDtoA = MCSPermitOdowCondDtoA.Where(a => a.CondApplyF == "N"
                && a.CondApplyReducedF == "N"
                && a.CondApplyExceptionalF == "N").ToList();
            }
            else
            {
                MCSPermitOdowCondDtoA = MCSPermitOdowCondDtoA.Where(a => a.CondApplyF == "N").ToList();
            }

            gvConditonAdHoc.DataSource = MCSPermitOdowCondDtoA;
            gvConditonAdHoc.DataBind();
        }

        protected void btnProceeConfrm_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in PermitConditions.btnProceeConfrm_Click()");
            SessionContext context = ODOWSettings.SessionContext;
            // On a postback, ProceeConfrm runs only when Page.IsValid holds, so a failing
            // validator such as the server check above blocks it. Outside a postback it runs with
            // no validation check.
            if (this.Page.IsPostBack)
            {
                if (Page.IsValid)
                {
                    ProceeConfrm();
                }
            }
            else
            {
                ProceeConfrm();
            }

            logger.debug("Ending in PermitConditions.btnProceeConfrm_Click()");
        }
    }
}
