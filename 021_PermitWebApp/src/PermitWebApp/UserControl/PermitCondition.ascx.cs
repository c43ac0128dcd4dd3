/*
 * Shows the confirmation view of one permit's conditions: the account and permit header labels,
 * and the standard, non-standard, ad hoc and amendment condition grids. The host page calls
 * loadCondition with a separator-delimited key string. That method clears the view with SetBlank,
 * loads the supplement, permit and client records, fills the labels through fillAccountDetails,
 * then sorts condition rows into grids by category code and numbers them. For the VCE category,
 * rows that differ only by weight type are merged into one row carrying three flags, and the grid
 * layout changes. The RowDataBound handlers turn each row's hidden weight-type values into
 * localized labels. The only state kept between calls is the ad hoc grid width captured in OnInit.
 */
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.service;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitUICOutbound.Service;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using static GenServiceLayer.service.GenServiceFactory;

namespace PermitWebApp.UserControl
{
    public partial class PermitCondition : System.Web.UI.UserControl
    {
        private AppErrors appErrors = new AppErrors();


        private static AppLogger logger = new AppLogger(typeof(PermitCondition));

        // Width of the ad hoc grid as declared in markup, read before view state is loaded.
        private Unit adHocConfmDefaultWidth;

        /// <summary>
        /// base.OnInit runs first, then the width is captured. The non-VCE branch of loadCondition
        /// restores this value, so a width of 86% set for a VCE permit on an earlier load does not
        /// carry over.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            adHocConfmDefaultWidth = gvAdHocConfm.Width;
        }

        /// <summary>
        /// Empty: nothing is shown until the containing page calls loadCondition.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// tempString needs at least eight fields split on ODOWConstants.CmndStrSep. Fields 0 to 5
        /// become paraCan, paraAppNo, paraPmtNo, paraPmtCd, paraCat and paraSupNo, and pageHeader
        /// goes to lblRightHdr. With fewer than eight fields the method throws
        /// IndexOutOfRangeException before anything is fetched.
        /// </summary>
        public void loadCondition(string tempString, String pageHeader)
        {
            // Clearing comes first because later steps may not touch some labels or grids. For
            // example, fillAccountDetails writes nothing when the client is null, and without this
            // the values from the previous call would stay on screen.
            SetBlank(); //empty
            SessionContext context = ODOWSettings.ChildSessionContext;

            char[] sep = {ODOWConstants.CmndStrSep};
            string cmdStrSep = ODOWConstants.CmndStrSep.ToString();

            string[] cmndArray = tempString.Split(sep);

            // Convert throws FormatException on non-numeric text and OverflowException out of
            // range. The Int16 fields fail above 32767, so "40000" in field 1 stops the load here.
            int paraCan = Convert.ToInt32(cmndArray[0]);
            short paraAppNo = Convert.ToInt16(cmndArray[1]);
            short paraPmtNo = Convert.ToInt16(cmndArray[2]);
            string paraPmtCd = cmndArray[3];
            short paraCat = Convert.ToInt16(cmndArray[4]);
            int paraSupNo = Convert.ToInt32(cmndArray[5]);
            // Fields 6 and 7 are not used, but reading them is what makes a string of seven fields
            // fail.
            _ = cmndArray[6];
            _ = cmndArray[7];

            // The category is stored on the shared session context, and later steps read
            // context.PermitCategory rather than this local: the amendment test, the
            // NbrOfFixCondOnReport lookup and fillAccountDetails.
            string permitCategory = PermitServiceUtil.getPermitCategory(paraPmtCd);
            context.PermitCategory = permitCategory;

            lblRightHdr.Text = pageHeader;

            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(paraCan, paraPmtCd, paraAppNo, paraSupNo, paraCat, paraPmtNo);

            // This test ignores case and surrounding spaces. Both branches set the same columns
            // and panels to opposite values, so neither layout depends on the previous call.
            if (permitCategory.Trim().ToUpper().Equals(ODOWConstants.PermitCategory.VCE.Trim().ToUpper()))
            {

                // Column indexes 1 and 2 refer to the column order in the markup. Reordering
                // columns there changes which ones each branch shows or hides.
                gvStandardConfm.Columns[2].Visible = true;
                gvNonStandardConfm.Columns[2].Visible = true;
                gvAdHocConfm.Columns[2].Visible = true;

                gvStandardConfm.Columns[1].Visible = false;
                gvNonStandardConfm.Columns[1].Visible = false;
                gvAdHocConfm.Columns[1].Visible = false;
                pnlAgvwrHdrConf.Visible = true;
                pnlAgvwrDtlsConf.Visible = true;


                // The VCE layout narrows the ad hoc grid to 86% and fixes column 2 at 20% of that
                // width.
                gvAdHocConfm.Width = Unit.Percentage(86);
                gvAdHocConfm.Columns[2].ItemStyle.Width = Unit.Percentage(20);
                gvAdHocConfm.Columns[2].HeaderStyle.Width = Unit.Percentage(20);

            }
            else
            {
                gvStandardConfm.Columns[2].Visible = false;
                gvNonStandardConfm.Columns[2].Visible = false;
                gvAdHocConfm.Columns[2].Visible = false;

                gvStandardConfm.Columns[1].Visible = true;
                gvNonStandardConfm.Columns[1].Visible = true;
                gvAdHocConfm.Columns[1].Visible = true;
                pnlAgvwrHdrConf.Visible = false;
                pnlAgvwrDtlsConf.Visible = false;
                gvAdHocConfm.Width = adHocConfmDefaultWidth;
            }

            ODPermitDto odPermitDto = odowServiceLocator.getPermitService().getPermitDto(paraCan, paraPmtCd, paraAppNo, paraSupNo, paraPmtNo);
            EntClientDto entClientDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(paraCan);
            fillAccountDetails(entClientDto, odSupplementDto, odPermitDto, context);

            // Conditions are fetched by the supplement's SupplimentSeqNbr and PermitDefSeqNbr, not
            // by the parsed paraSupNo. A null odSupplementDto therefore throws
            // NullReferenceException here.
            List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(paraCan, paraAppNo, paraPmtCd, odSupplementDto.SupplimentSeqNbr, paraCat, paraPmtNo, odSupplementDto.PermitDefSeqNbr);

            // With no condition rows, the else branch binds null to all four grids, so each
            // renders empty.
            if (mcsPermitOdowCondDtoVos.Count > 0)
            {
                List<McsPermitOdowCondDtoVo> stdPermitOdowCondVos = new List<McsPermitOdowCondDtoVo>();
                List<McsPermitOdowCondDtoVo> nonStdPermitOdowCondVos = new List<McsPermitOdowCondDtoVo>();
                List<McsPermitOdowCondDtoVo> adhocPermitOdowCondVos = new List<McsPermitOdowCondDtoVo>();

                // Category codes S, N and A select the three main grids. Rows with any other code,
                // such as the M rows used for amendments, appear in none of these lists.
                stdPermitOdowCondVos = mcsPermitOdowCondDtoVos.Where(a => (a as McsPermitOdowCondDto).Category == "S").ToList();
                nonStdPermitOdowCondVos = mcsPermitOdowCondDtoVos.Where(a => (a as McsPermitOdowCondDto).Category == "N").ToList();
                adhocPermitOdowCondVos = mcsPermitOdowCondDtoVos.Where(a => (a as McsPermitOdowCondDto).Category == "A").ToList();

                // The amendment grid is filled only for a non-VCE supplement whose type is
                // AMEND_PERMIT. It shows M rows whose CondApplyF equals Constants.YES. The same
                // test at the end of the method makes its panels visible.
                if (!StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.VCE }) && StringUtil.equalsIgnoreCase(odSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
                {
                    gvAmendmentConfm.DataSource =
                        mcsPermitOdowCondDtoVos.Where(
                            a => (a as McsPermitOdowCondDto).Category == "M" && (a as McsPermitOdowCondDto).CondApplyF == Constants.YES).ToList();
                    gvAmendmentConfm.DataBind();
                }
                // In the VCE branch, each condition arrives as separate rows, one per weight type
                // N, R and E, and each group is collapsed into one display row.
                if (context.PermitCategory.Trim().Equals(ODOWConstants.PermitCategory.VCE))
                {

                    List<McsPermitOdowCondDtoVo> tempResult = new List<McsPermitOdowCondDtoVo>();

                    List<McsPermitOdowCondDtoVo> tempResult2 = new List<McsPermitOdowCondDtoVo>();

                    List<McsPermitOdowCondDtoVo> tempResult3 = new List<McsPermitOdowCondDtoVo>();

                    // A row is kept only if no row in tempResult has the same trimmed EnText,
                    // FrText, Notes and Category. The clone then takes its three flags from the
                    // sibling rows whose WeightType is N, R and E, matched ignoring case. Example:
                    // rows (X, N, Y), (X, R, N) and (X, E, Y) give one row with CondApplyF Y,
                    // CondApplyReducedF N and CondApplyExceptionalF Y. A condition that lacks a
                    // row for one of the three weight types makes Find return null, and the flag
                    // read throws NullReferenceException.
                    for (int j = 0; j < stdPermitOdowCondVos.Count; j++)
                    {
                        McsPermitOdowCondDtoVo dto = new McsPermitOdowCondDtoVo();
                        if ((j == 0 || !existSameCond(tempResult, stdPermitOdowCondVos[j])))
                        {
                            dto = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(stdPermitOdowCondVos[j], typeof(McsPermitOdowCondDtoVo));
                            (dto as McsPermitOdowCondDto).CondApplyF = (stdPermitOdowCondVos.Find(a => ((a as McsPermitOdowCondDto).EnText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).EnText.Trim().ToUpper()) && (a as McsPermitOdowCondDto).FrText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).FrText.Trim().ToUpper() && (a as McsPermitOdowCondDto).Notes.Trim().ToUpper() == (dto as McsPermitOdowCondDto).Notes.Trim().ToUpper() && (a as McsPermitOdowCondDto).WeightType.Trim().ToUpper() == "N") as McsPermitOdowCondDto).CondApplyF;
                            dto.CondApplyReducedF = (stdPermitOdowCondVos.Find(a => ((a as McsPermitOdowCondDto).EnText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).EnText.Trim().ToUpper()) && (a as McsPermitOdowCondDto).FrText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).FrText.Trim().ToUpper() && (a as McsPermitOdowCondDto).Notes.Trim().ToUpper() == (dto as McsPermitOdowCondDto).Notes.Trim().ToUpper() && (a as McsPermitOdowCondDto).WeightType.Trim().ToUpper() == "R") as McsPermitOdowCondDto).CondApplyF;
                            dto.CondApplyExceptionalF = (stdPermitOdowCondVos.Find(a => ((a as McsPermitOdowCondDto).EnText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).EnText.Trim().ToUpper()) && (a as McsPermitOdowCondDto).FrText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).FrText.Trim().ToUpper() && (a as McsPermitOdowCondDto).Notes.Trim().ToUpper() == (dto as McsPermitOdowCondDto).Notes.Trim().ToUpper() && (a as McsPermitOdowCondDto).WeightType.Trim().ToUpper() == "E") as McsPermitOdowCondDto).CondApplyF;
                            tempResult.Add(dto);
                        }

                    }




                    // Same merge as for standard rows, applied to non-standard rows and collected
                    // in tempResult2.
                    for (int j = 0; j < nonStdPermitOdowCondVos.Count; j++)
                    {
                        McsPermitOdowCondDtoVo dto = new McsPermitOdowCondDtoVo();
                        if ((j == 0 || !existSameCond(tempResult2, nonStdPermitOdowCondVos[j])))
                        {
                            dto = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(nonStdPermitOdowCondVos[j], typeof(McsPermitOdowCondDtoVo));
                            (dto as McsPermitOdowCondDto).CondApplyF = (nonStdPermitOdowCondVos.Find(a => ((a as McsPermitOdowCondDto).EnText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).EnText.Trim().ToUpper()) && (a as McsPermitOdowCondDto).FrText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).FrText.Trim().ToUpper() && (a as McsPermitOdowCondDto).Notes.Trim().ToUpper() == (dto as McsPermitOdowCondDto).Notes.Trim().ToUpper() && (a as McsPermitOdowCondDto).WeightType.Trim().ToUpper() == "N") as McsPermitOdowCondDto).CondApplyF;
                            dto.CondApplyReducedF = (nonStdPermitOdowCondVos.Find(a => ((a as McsPermitOdowCondDto).EnText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).EnText.Trim().ToUpper()) && (a as McsPermitOdowCondDto).FrText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).FrText.Trim().ToUpper() && (a as McsPermitOdowCondDto).Notes.Trim().ToUpper() == (dto as McsPermitOdowCondDto).Notes.Trim().ToUpper() && (a as McsPermitOdowCondDto).WeightType.Trim().ToUpper() == "R") as McsPermitOdowCondDto).CondApplyF;
                            dto.CondApplyExceptionalF = (nonStdPermitOdowCondVos.Find(a => ((a as McsPermitOdowCondDto).EnText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).EnText.Trim().ToUpper()) && (a as McsPermitOdowCondDto).FrText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).FrText.Trim().ToUpper() && (a as McsPermitOdowCondDto).Notes.Trim().ToUpper() == (dto as McsPermitOdowCondDto).Notes.Trim().ToUpper() && (a as McsPermitOdowCondDto).WeightType.Trim().ToUpper() == "E") as McsPermitOdowCondDto).CondApplyF;
                            tempResult2.Add(dto);
                        }
                    }

                    // Same merge again for ad hoc rows, collected in tempResult3.
                    for (int j = 0; j < adhocPermitOdowCondVos.Count; j++)
                    {
                        McsPermitOdowCondDtoVo dto = new McsPermitOdowCondDtoVo();
                        if ((j == 0 || !existSameCond(tempResult3, adhocPermitOdowCondVos[j])))
                        {
                            dto = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(adhocPermitOdowCondVos[j], typeof(McsPermitOdowCondDtoVo));
                            (dto as McsPermitOdowCondDto).CondApplyF = (adhocPermitOdowCondVos.Find(a => ((a as McsPermitOdowCondDto).EnText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).EnText.Trim().ToUpper()) && (a as McsPermitOdowCondDto).FrText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).FrText.Trim().ToUpper() && (a as McsPermitOdowCondDto).Notes.Trim().ToUpper() == (dto as McsPermitOdowCondDto).Notes.Trim().ToUpper() && (a as McsPermitOdowCondDto).WeightType.Trim().ToUpper() == "N") as McsPermitOdowCondDto).CondApplyF;
                            dto.CondApplyReducedF = (adhocPermitOdowCondVos.Find(a => ((a as McsPermitOdowCondDto).EnText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).EnText.Trim().ToUpper()) && (a as McsPermitOdowCondDto).FrText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).FrText.Trim().ToUpper() && (a as McsPermitOdowCondDto).Notes.Trim().ToUpper() == (dto as McsPermitOdowCondDto).Notes.Trim().ToUpper() && (a as McsPermitOdowCondDto).WeightType.Trim().ToUpper() == "R") as McsPermitOdowCondDto).CondApplyF;
                            dto.CondApplyExceptionalF = (adhocPermitOdowCondVos.Find(a => ((a as McsPermitOdowCondDto).EnText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).EnText.Trim().ToUpper()) && (a as McsPermitOdowCondDto).FrText.Trim().ToUpper() == (dto as McsPermitOdowCondDto).FrText.Trim().ToUpper() && (a as McsPermitOdowCondDto).Notes.Trim().ToUpper() == (dto as McsPermitOdowCondDto).Notes.Trim().ToUpper() && (a as McsPermitOdowCondDto).WeightType.Trim().ToUpper() == "E") as McsPermitOdowCondDto).CondApplyF;
                            tempResult3.Add(dto);
                        }
                    }

                    int rowSeqNbr = 0;
                    // The count of fixed conditions is looked up by the session's permit category.
                    // Numbering of these rows starts after that count.
                    int fixNbrOfCond = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];

                    List<McsPermitOdowCondDtoVo> tempResultS = new List<McsPermitOdowCondDtoVo>();
                    // Only merged rows with at least one flag equal to Constants.YES are kept.
                    // Adding them in the order standard, non-standard, ad hoc fixes their
                    // numbering order across the three grids.
                    tempResultS.AddRange(tempResult.Where(a => (a as McsPermitOdowCondDto).CondApplyF == Constants.YES || a.CondApplyReducedF == Constants.YES || a.CondApplyExceptionalF == Constants.YES));
                    tempResultS.AddRange(tempResult2.Where(a => (a as McsPermitOdowCondDto).CondApplyF == Constants.YES || a.CondApplyReducedF == Constants.YES || a.CondApplyExceptionalF == Constants.YES));
                    tempResultS.AddRange(tempResult3.Where(a => (a as McsPermitOdowCondDto).CondApplyF == Constants.YES || a.CondApplyReducedF == Constants.YES || a.CondApplyExceptionalF == Constants.YES));

                    // substituteCond receives the combined list and the fixed count before any row
                    // numbers are assigned.
                    odowServiceLocator.getMcsPermitOdowCondService().substituteCond(tempResultS, fixNbrOfCond);




                    // The rows in tempResultS are the same objects the grids bind to next, so
                    // these numbers appear in the grids. Example: with fixNbrOfCond 5 and three
                    // kept rows, RowSeqNbr becomes 6, 7 and 8.
                    tempResultS.ForEach(a => (a as McsPermitOdowCondDto).RowSeqNbr = ++rowSeqNbr + fixNbrOfCond);

                    // The data source is a deferred Where using the same flag filter as
                    // tempResultS. DataBind enumerates it, so each grid shows exactly the rows
                    // that were numbered.
                    gvStandardConfm.DataSource = tempResult.Where(a => (a as McsPermitOdowCondDto).CondApplyF == Constants.YES || a.CondApplyReducedF == Constants.YES || a.CondApplyExceptionalF == Constants.YES);
                    gvStandardConfm.DataBind();

                    gvNonStandardConfm.DataSource = tempResult2.Where(a => (a as McsPermitOdowCondDto).CondApplyF == Constants.YES || a.CondApplyReducedF == Constants.YES || a.CondApplyExceptionalF == Constants.YES);
                    gvNonStandardConfm.DataBind();

                    gvAdHocConfm.DataSource = tempResult3.Where(a => (a as McsPermitOdowCondDto).CondApplyF == Constants.YES || a.CondApplyReducedF == Constants.YES || a.CondApplyExceptionalF == Constants.YES);
                    gvAdHocConfm.DataBind();

                }
                else
                {
                    // Outside VCE, a row is kept when its CondApplyF, upper-cased and trimmed,
                    // equals Constants.YES. No merging by weight type happens here.
                    stdPermitOdowCondVos = stdPermitOdowCondVos.Where(a => (a as McsPermitOdowCondDto).CondApplyF.ToUpper().Trim() == Constants.YES).ToList();
                    nonStdPermitOdowCondVos = nonStdPermitOdowCondVos.Where(a => (a as McsPermitOdowCondDto).CondApplyF.ToUpper().Trim() == Constants.YES).ToList();
                    adhocPermitOdowCondVos = adhocPermitOdowCondVos.Where(a => (a as McsPermitOdowCondDto).CondApplyF.ToUpper().Trim() == Constants.YES).ToList();

                    int rowSeqNbr = 0;
                    int fixNbrOfCond = ODOWConstants.NbrOfFixCondOnReport[context.PermitCategory];

                    List<McsPermitOdowCondDtoVo> tempResult = new List<McsPermitOdowCondDtoVo>();
                    tempResult.AddRange(stdPermitOdowCondVos);
                    tempResult.AddRange(nonStdPermitOdowCondVos);
                    tempResult.AddRange(adhocPermitOdowCondVos);
                    // Same order as the VCE branch: combine standard, non-standard and ad hoc
                    // rows, call substituteCond, then number from fixNbrOfCond + 1. The grids bind
                    // to the filtered lists themselves, so they show these numbers.
                    odowServiceLocator.getMcsPermitOdowCondService().substituteCond(tempResult, fixNbrOfCond);

                    tempResult.ForEach(a => (a as McsPermitOdowCondDto).RowSeqNbr = ++rowSeqNbr + fixNbrOfCond);

                    gvStandardConfm.DataSource = stdPermitOdowCondVos;
                    gvStandardConfm.DataBind();

                    gvNonStandardConfm.DataSource = nonStdPermitOdowCondVos;
                    gvNonStandardConfm.DataBind();

                    gvAdHocConfm.DataSource = adhocPermitOdowCondVos;
                    gvAdHocConfm.DataBind();
                }
            }
            else
            {
                gvStandardConfm.DataSource = null;
                gvStandardConfm.DataBind();

                gvNonStandardConfm.DataSource = null;
                gvNonStandardConfm.DataBind();

                gvAdHocConfm.DataSource = null;
                gvAdHocConfm.DataBind();

                gvAmendmentConfm.DataSource = null;
                gvAmendmentConfm.DataBind();
            }

            // This comparison is exact, unlike the case-insensitive test above. Only a category
            // equal to ODOWConstants.PermitCategory.VCE hides the standard details panel.
            if (permitCategory == ODOWConstants.PermitCategory.VCE)
            {
                pnlStandardDetails.Visible = false;
            }
            else
            {
                pnlStandardDetails.Visible = true;
            }

            // When the context is not internal, the last column of the standard and non-standard
            // grids is hidden. The ad hoc grid keeps all its columns.
            if (!context.IsInternal)
            {
                gvStandardConfm.Columns[gvStandardConfm.Columns.Count - 1].Visible = false;
                gvNonStandardConfm.Columns[gvNonStandardConfm.Columns.Count - 1].Visible = false;
            }
            // Amendment columns 2, 3 and 6 are hidden only in this case. SetBlank makes them
            // visible again at the start of each load.
            if (!StringUtil.equalsIgnoreCaseOr(context.PermitCategory, new string[] { ODOWConstants.PermitCategory.VCE }) && StringUtil.equalsIgnoreCase(odSupplementDto.SuppTypeInd, ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                pnlAmendmentHdrConfm.Visible = true;
                pnlAmendmentBodyConfm.Visible = true;
                gvAmendmentConfm.Columns[2].Visible = false;
                gvAmendmentConfm.Columns[3].Visible = false;
                gvAmendmentConfm.Columns[6].Visible = false;
            }

        }

        /// <summary>
        /// Runs only for data rows. When all three hidden weight-type fields exist in the row, each
        /// label gets the hidden value followed by " : " and a localized weight name. Example: a
        /// hidden N value of "Y" gives "Y : " plus Resources.Text.lblNormal. Rows that have the
        /// hidden fields but lack a matching label throw NullReferenceException.
        /// </summary>
        protected void gvCondition_RowDataBound(object sender, GridViewRowEventArgs e)
        {

            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                HiddenField hdfConditionId = (HiddenField)e.Row.FindControl("hdfConditionId");
                CheckBox chkSelectCondition = (CheckBox)e.Row.FindControl("chkSelectCondition");
                HiddenField hdfSelectConditionN = (HiddenField)e.Row.FindControl("hdfSelectConditionN");
                HiddenField hdfSelectConditionR = (HiddenField)e.Row.FindControl("hdfSelectConditionR");
                HiddenField hdfSelectConditionE = (HiddenField)e.Row.FindControl("hdfSelectConditionE");
                if (hdfSelectConditionN != null && hdfSelectConditionR != null && hdfSelectConditionE != null)
                {
                    Label lblWeightTypeN = (Label)e.Row.FindControl("lblWeightTypeN");
                    Label lblWeightTypeR = (Label)e.Row.FindControl("lblWeightTypeR");
                    Label lblWeightTypeE = (Label)e.Row.FindControl("lblWeightTypeE");
                    lblWeightTypeN.Text = hdfSelectConditionN.Value + " : " + Resources.Text.lblNormal;
                    lblWeightTypeR.Text = hdfSelectConditionR.Value + " : " + Resources.Text.lblReduced;
                    lblWeightTypeE.Text = hdfSelectConditionE.Value + " : " + Resources.Text.lblExceptional;
                }
            }
        }

        /// <summary>
        /// This is a linear scan that compares trimmed EnText, FrText, Notes and Category, with
        /// case mattering. WeightType is not compared, so rows that differ only by weight type
        /// count as the same condition, which is what lets the merge loops collapse them. A null
        /// text field throws NullReferenceException.
        /// </summary>
        private bool existSameCond(List<McsPermitOdowCondDtoVo> mcsPermitOdowCondDtoVos, McsPermitOdowCondDtoVo dto)
        {

            foreach (McsPermitOdowCondDtoVo tempDto in mcsPermitOdowCondDtoVos)
            {
                if ((dto as McsPermitOdowCondDto).EnText.Trim() == (tempDto as McsPermitOdowCondDto).EnText.Trim() && (dto as McsPermitOdowCondDto).FrText.Trim() == (tempDto as McsPermitOdowCondDto).FrText.Trim() && (dto as McsPermitOdowCondDto).Notes.Trim() == (tempDto as McsPermitOdowCondDto).Notes.Trim() && (dto as McsPermitOdowCondDto).Category.Trim() == (tempDto as McsPermitOdowCondDto).Category.Trim())
                    return true;
            }
            return false;

        }

        /// <summary>
        /// Fills the three weight-type labels of each standard-grid data row from its hidden
        /// fields. The labels are changed only when all three hidden fields are found.
        /// </summary>
        protected void gvStandardConfm_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                HiddenField hdfSelectConditionN = (HiddenField)e.Row.FindControl("hdfSelectConditionN");
                HiddenField hdfSelectConditionR = (HiddenField)e.Row.FindControl("hdfSelectConditionR");
                HiddenField hdfSelectConditionE = (HiddenField)e.Row.FindControl("hdfSelectConditionE");
                if (hdfSelectConditionN != null && hdfSelectConditionR != null && hdfSelectConditionE != null)
                {
                    Label lblWeightTypeN = (Label)e.Row.FindControl("lblWeightTypeN");
                    Label lblWeightTypeR = (Label)e.Row.FindControl("lblWeightTypeR");
                    Label lblWeightTypeE = (Label)e.Row.FindControl("lblWeightTypeE");

                    lblWeightTypeN.Text = hdfSelectConditionN.Value + " : " + Resources.Text.lblNormal;
                    lblWeightTypeR.Text = hdfSelectConditionR.Value + " : " + Resources.Text.lblReduced;
                    lblWeightTypeE.Text = hdfSelectConditionE.Value + " : " + Resources.Text.lblExceptional;
                }

            }
        }

        /// <summary>
        /// Same label filling for the non-standard grid.
        /// </summary>
        protected void gvNonStandardConfm_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                HiddenField hdfSelectConditionN = (HiddenField)e.Row.FindControl("hdfSelectConditionN");
                HiddenField hdfSelectConditionR = (HiddenField)e.Row.FindControl("hdfSelectConditionR");
                HiddenField hdfSelectConditionE = (HiddenField)e.Row.FindControl("hdfSelectConditionE");
                if (hdfSelectConditionN != null && hdfSelectConditionR != null && hdfSelectConditionE != null)
                {
                    Label lblWeightTypeN = (Label)e.Row.FindControl("lblWeightTypeN");
                    Label lblWeightTypeR = (Label)e.Row.FindControl("lblWeightTypeR");
                    Label lblWeightTypeE = (Label)e.Row.FindControl("lblWeightTypeE");

                    lblWeightTypeN.Text = hdfSelectConditionN.Value + " : " + Resources.Text.lblNormal;
                    lblWeightTypeR.Text = hdfSelectConditionR.Value + " : " + Resources.Text.lblReduced;
                    lblWeightTypeE.Text = hdfSelectConditionE.Value + " : " + Resources.Text.lblExceptional;
                }
            }
        }

        /// <summary>
        /// Same label filling for the ad hoc grid.
        /// </summary>
        protected void gvAdHocConfm_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                HiddenField hdfSelectConditionN = (HiddenField)e.Row.FindControl("hdfSelectConditionN");
                HiddenField hdfSelectConditionR = (HiddenField)e.Row.FindControl("hdfSelectConditionR");
                HiddenField hdfSelectConditionE = (HiddenField)e.Row.FindControl("hdfSelectConditionE");
                if (hdfSelectConditionN != null && hdfSelectConditionR != null && hdfSelectConditionE != null)
                {
                    Label lblWeightTypeN = (Label)e.Row.FindControl("lblWeightTypeN");
                    Label lblWeightTypeR = (Label)e.Row.FindControl("lblWeightTypeR");
                    Label lblWeightTypeE = (Label)e.Row.FindControl("lblWeightTypeE");

                    lblWeightTypeN.Text = hdfSelectConditionN.Value + " : " + Resources.Text.lblNormal;
                    lblWeightTypeR.Text = hdfSelectConditionR.Value + " : " + Resources.Text.lblReduced;
                    lblWeightTypeE.Text = hdfSelectConditionE.Value + " : " + Resources.Text.lblExceptional;
                }
            }
        }

        /// <summary>
        /// Writes nothing when entClientDto is null, so the blanks set by SetBlank remain. When the
        /// client exists, odSupplementDto and odPermitDto are dereferenced without checks.
        /// </summary>
        private void fillAccountDetails(EntClientDto entClientDto, ODSupplementDto odSupplementDto, ODPermitDto odPermitDto, SessionContext context)
        {
            if (entClientDto != null)
            {
                lblAccountNbr.Text = entClientDto.can.ToString();
                lblLegalName.Text = entClientDto.bussClient.BussName;
                lblApplicationNbr.Text = odSupplementDto.ApplicationNbr.ToString();
                lblExcemptionCode.Text = odPermitDto.ExemptionCode;
                lblNscNumber.Text = entClientDto.NscNo;
                // CVOR is shown only when RinCoveInd equals Constants.RinCvorInd.CVOR. ParentRin
                // is zero-padded to nine digits, so 12345 becomes "000012345". Otherwise the label
                // is empty.
                lblCVOR.Text = entClientDto.RinCoveInd == Constants.RinCvorInd.CVOR ? entClientDto.ParentRin.ToString("000000000") : "";


                lblPermitNbr.Text = odSupplementDto.PermitNbr;
                // The permit type text is looked up in PermitServiceUtil.PermitCDWoCode by the
                // trimmed PermitCD.
                lblPermitType.Text = PermitServiceUtil.PermitCDWoCode[odPermitDto.PermitCD.Trim()];
                // Status and transaction type come from the code tables "SUPPSTS" and "PMTTRNS".
                // SuppStateInd is trimmed before the lookup; SuppTypeInd is passed as it is.
                lblTransStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("SUPPSTS", odSupplementDto.SuppStateInd.Trim());
                lblTransTypeConfm.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", odSupplementDto.SuppTypeInd);
                // For VCE, the headings change and the three weight values come from the bridge
                // calculation linked through the load dimension record. If either record is
                // missing, those three labels keep the blanks set by SetBlank.
                if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    PermitTypLbl.Text = Resources.Text.lblVCEType;
                    PermitNoLbl.Text = Resources.Text.lblVceNo;
                    lblPermitVCEDetails.Text = Resources.Text.lblVCEDetails;
                    int ldUid = odSupplementDto.getLdUid();
                    ODLoadDimensionService odLoadDimensionService = odowServiceLocator.getODLoadDimensionService();
                    McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = null;

                    mcsPermitOdowLoadDimDto = odLoadDimensionService.fetchLoadDimensionRecord(ldUid);
                    if (mcsPermitOdowLoadDimDto != null)
                    {
                        McsPermitBridgeCalcDto mcsPermitBridgeCalcDto = odowServiceLocator.getMcsPermitBridgeCalcService().getBridgeCalcResultDto(mcsPermitOdowLoadDimDto.AxleUid);
                        if (mcsPermitBridgeCalcDto != null)
                        {
                            // Each value is shown with four decimals, so 1.5 becomes "1.5000".
                            lblNormalAgvwrConf.Text = mcsPermitBridgeCalcDto.NAgvwr.ToString("0.0000");
                            lblReducedAgvwrConf.Text = mcsPermitBridgeCalcDto.RAgvwr.ToString("0.0000");
                            lblExceptionalAgvwrConf.Text = mcsPermitBridgeCalcDto.EAgvwr.ToString("0.0000");
                        }
                    }
                }
                else
                {
                    // For other categories only the headings change. The weight-value labels stay
                    // blank, and their panels are hidden by loadCondition.
                    PermitTypLbl.Text = Resources.Text.lblPermitType;
                    PermitNoLbl.Text = Resources.Text.lblPermitNo;
                    lblPermitVCEDetails.Text = Resources.Text.hdrPermitDtls;
                }

            }

        }

        /// <summary>
        /// Clears the header labels and weight values, binds null to all four grids, hides the
        /// amendment panels and re-shows amendment columns 2, 3 and 6. loadCondition calls it
        /// first, so every load starts from this state. Column visibility of the three main grids
        /// and the weight-value panels are not reset here; loadCondition sets them in both
        /// branches.
        /// </summary>
        private void SetBlank()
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
            lblNormalAgvwrConf.Text = "";
            lblReducedAgvwrConf.Text = "";
            lblExceptionalAgvwrConf.Text = "";
            gvStandardConfm.DataSource = null;
            gvStandardConfm.DataBind();
            gvNonStandardConfm.DataSource = null;
            gvNonStandardConfm.DataBind();
            gvAdHocConfm.DataSource = null;
            gvAdHocConfm.DataBind();
            gvAmendmentConfm.DataSource = null;
            gvAmendmentConfm.DataBind();
            pnlAmendmentHdrConfm.Visible = false;
            pnlAmendmentBodyConfm.Visible = false;
            gvAmendmentConfm.Columns[2].Visible = true;
            gvAmendmentConfm.Columns[3].Visible = true;
            gvAmendmentConfm.Columns[6].Visible = true;
        }
    }
}
