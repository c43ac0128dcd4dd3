/*
 * Populates the permit conditions page on load. It first finds condition rows for the current
 * supplement, then falls back in turn to the previous supplement (amend or "RPT"), the copy-from
 * supplement on renew, and any copy-from permit set on the context. It then sets buttons, headers
 * and grid columns by function and permit category, drives the tab menu, and splits the rows by
 * category code. The rows are either bound straight to the grids or passed through
 * executeRuleForDefaultCondSelection and bindGrid. For VCE permits, rows that differ only in
 * weight type are merged into one row carrying three apply flags, and the end of the method sets
 * the shown permit number and locks the grids for external users.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitUICOutbound.Service;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

namespace PermitWebApp.Permit
{
    public partial class PermitConditions : McsPage
    {
        /// <summary>
        /// Reads the passed SessionContext, Session["FromProgram"] and the condition-category
        /// dropdown. Order matters here: each fallback lookup runs only while the list from the
        /// step before is still empty, and later blocks overwrite grid bindings made earlier.
        /// </summary>
        private void OnPageLoad(SessionContext context)
        {
            // The key is account, year, code, supplement sequence, supplement number, month and
            // permit sequence. The fallbacks below reuse this call with values taken from another
            // supplement.
            List<McsPermitOdowCondDtoVo> mcsPermitOdowConditions = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(context.getPermitAccountNo(), context.getPermitCcYy(), context.getPermitCd(), context.getPermitSupSeqNo(), context.getSupplementNbr(),context.PermitMm,context.PermitSeqNbr);

            if (mcsPermitOdowConditions.Count == 0)
            {
                // if this is the amend and existign conditions are not found get the previous supplement and its conditions.
                if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), ODOWConstants.PermitSupplementType.AMEND_PERMIT) || StringUtil.equalsIgnoreCase(context.getIrpFunction(), "RPT"))
                {
                    // Looks up the supplement before the current one by passing the current
                    // supplement keys. Its own keys then drive the second condition query, while
                    // the permit sequence still comes from the context.
                    ODSupplementDto prevsupplement = odowServiceLocator.getODSupplementService().getPrevsupplement(context.getPermitAccountNo(), context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm, context.SupplementNbr);
                    mcsPermitOdowConditions = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(prevsupplement.AccountNbr, prevsupplement.PermitYear, prevsupplement.PermitCode, prevsupplement.SupplimentSeqNbr, prevsupplement.SuppNbr,prevsupplement.PermitMm, context.PermitSeqNbr);
                }
            }

            // check if renew start with existing Conditions of previous suppelmenet.
            if (mcsPermitOdowConditions.Count == 0 )
            {
                // Reached only when neither the current nor the previous supplement gave rows. On
                // renew, the source supplement is found from the CopyFrm fields but with the
                // current permit code.
                if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), ODOWConstants.PermitSupplementType.RENEW_PERMIT))
                {
                    ODSupplementDto prevExpiredsupplement = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.CopyFrmPermitYear, context.CopyFrmPermitSupSeqNbr, context.CopyFrmPermitSupNbr, context.CopyFrmPermitMm);
                    // Unlike the first two queries, this one takes the permit sequence from the
                    // fetched supplement's PermitDefSeqNbr rather than from the context.
                    mcsPermitOdowConditions = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(prevExpiredsupplement.AccountNbr, prevExpiredsupplement.PermitYear, prevExpiredsupplement.PermitCode, prevExpiredsupplement.SupplimentSeqNbr, prevExpiredsupplement.SuppNbr,prevExpiredsupplement.PermitMm,prevExpiredsupplement.PermitDefSeqNbr);
                }
            }
           // if still not found
            if (mcsPermitOdowConditions.Count == 0)
            {
                // Last fallback, for any function. It needs a positive copy-from year and month, a
                // non-negative supplement sequence and number, and a non-blank copy-from code. For
                // example, a copy-from year of 0 skips it, the list stays empty, and control goes
                // to the no-rows branch further down.
                if (context.CopyFrmPermitYear > 0 && context.CopyFrmPermitSupSeqNbr >= 0 && context.CopyFrmPermitSupNbr >= 0 && context.CopyFrmPermitMm > 0 && !StringUtil.isEmptyTrim(context.CopyFrmPermitCd))
                {
                    // Same lookup as the renew case, but with the copy-from permit code, so a
                    // source permit with a different code can supply the conditions.
                    ODSupplementDto prevsupplementbefore = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.CopyFrmPermitCd, context.CopyFrmPermitYear, context.CopyFrmPermitSupSeqNbr, context.CopyFrmPermitSupNbr, context.CopyFrmPermitMm);
                    mcsPermitOdowConditions = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(prevsupplementbefore.AccountNbr, prevsupplementbefore.PermitYear, prevsupplementbefore.PermitCode, prevsupplementbefore.SupplimentSeqNbr, prevsupplementbefore.SuppNbr, prevsupplementbefore.PermitMm,prevsupplementbefore.PermitDefSeqNbr); ;
                }
            }

            // disable add/del standard and non standard contition button for read-only
            if (StringUtil.equalsIgnoreCase(context.getIrpFunction(), "RPT"))
            {
                // The buttons are only disabled here; they stay visible unless the external-user
                // block further down hides them.
                ibtnAddCond.Enabled = false;
                ibtnDelCond.Enabled = false;
            }

            //Disable when trying to renew from permit Conditions page. if previous supplement not found.
            if(StringUtil.equalsIgnoreCase(context.getIrpFunction(),ODOWConstants.PermitSupplementType.RENEW_PERMIT))
            {
                // Checks the current supplement, not the copy-from one. A null result disables
                // both navigation buttons and adds the PERMIT22 message to appErrors for
                // SetValidateMessage to show.
                if(odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm) ==  null)
                {
                    btnProceed.Enabled = false;
                    btnCancel.Enabled = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("PERMIT22").getMessage());
                }
            }

            // VCE permits get their own labels, show column 2 instead of column 1 in the
            // non-standard and ad-hoc grids, and show both pnlAgvwr panels. Other categories only
            // get the header text.
            if (context.PermitCategory == ODOWConstants.PermitCategory.VCE)
            {
                // Joins the conditions label to the header PermitServiceUtil builds from the
                // trimmed permit code and the permit sequence number.
                lblRightHdrMain.Text = Text.lblConditions + " - " + PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);
                hdrPermitDtls.Text = Text.lblVCERequestDetails;
                lblPermitNo.Text = Text.lblVceNo;
                gvConditonNonStandard.Columns[1].Visible = false;
                gvConditonNonStandard.Columns[2].Visible = true;
                gvConditonAdHoc.Columns[1].Visible = false;
                gvConditonAdHoc.Columns[2].Visible = true;
                pnlAgvwrHdr.Visible = true;
                pnlAgvwrDtls.Visible = true;
                
            }
            else
            {
               
                lblRightHdrMain.Text = PermitServiceUtil.getPageHeader(context.getPermitCd().Trim(), context.PermitSeqNbr);  //Ticket #836
            }

            // handle tabaction
            OdowTabAction odTabAct = new OdowTabAction();
            // Marks this page as the selected tab for the current function. OdowTabAction then
            // gets the next location, sets the tab action and shows or hides tabs, with all three
            // calls taking the same context in this order.
            this.TransactTabMenu.Select("PermitConditions", context.getIrpFunction());
            odTabAct.GetNextLocation(context, "PermitConditions");
            odTabAct.setTabAction(context);
            odTabAct.DoShowHide(this.TransactTabMenu, context);

            // The client is looked up by the context's CAN. When none is found, the account and
            // permit detail sections stay unfilled, but the conditions are still loaded.
            EntClientDto client = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getCan());
            if (client != null)
            {
                fillAccDetails(client);
                fillPermitDetails();
            }

            // Declared outside the branch because the VCE path fills it with merged ad-hoc rows,
            // while the no-rows branch passes it to the rule method still empty.
            var adhocConditions = new List<McsPermitOdowCondDtoVo>();
            if (mcsPermitOdowConditions.Count > 0)
            {
                List<McsPermitOdowCondDtoVo> mcsPermitOdowStandardCondEngFr = new List<McsPermitOdowCondDtoVo>();//#947
                List<McsPermitOdowCondDtoVo> mcsPermitOdowNonStandardCondEngFr = new List<McsPermitOdowCondDtoVo>();//#947
                List<McsPermitOdowCondDtoVo> mcsPermitOdowAdhocCondEngFr = new List<McsPermitOdowCondDtoVo>();//#947
                List<McsPermitOdowCondDtoVo> mcsPermitOdowAmendCondEngFr = new List<McsPermitOdowCondDtoVo>();//#947

                // Creatmia 1060 amendment condition category added below.
                mcsPermitOdowStandardCondEngFr = mcsPermitOdowConditions.Where(a => a.Category == "S").ToList();
                // Splits the rows by single-letter category code. A row whose Category matches
                // none of the four codes ends up in no list and is never shown.
                mcsPermitOdowNonStandardCondEngFr = mcsPermitOdowConditions.Where(a => a.Category == "N").ToList();
                mcsPermitOdowAdhocCondEngFr = mcsPermitOdowConditions.Where(a => a.Category == "A").ToList();
                mcsPermitOdowAmendCondEngFr = mcsPermitOdowConditions.Where(a => a.Category == "M").ToList();


                // Switches to the second tab when there are no standard rows, for annual, single
                // and project permits, or for certificate permits whose code is listed in
                // SingleTripBatchCertificates. Otherwise the active tab is left unchanged.
                if (mcsPermitOdowStandardCondEngFr.Count == 0 || StringUtil.equalsIgnoreCaseOr(context.PermitCategory, ODOWConstants.PermitCategory.ANNUAL, ODOWConstants.PermitCategory.SINGLE, ODOWConstants.PermitCategory.PROJECT)
                     || (context.PermitCategory == ODOWConstants.PermitCategory.CERTIFICATE && ODOWSettings.SingleTripBatchCertificates.Contains(context.PermitCd)))
                {
                    TabContainer1.ActiveTabIndex = 1;
                }

                #region VCE-Consolidate
                // In this branch, VCE rows that share text and notes but differ in weight type are
                // merged into one row per condition before binding.
                if (context.PermitCategory.Trim().Equals(ODOWConstants.PermitCategory.VCE))
                {
                    var mcsPermitOdowStandardCondEng = new List<McsPermitOdowCondDtoVo>();
                    var mcsPermitOdowNonStandardCondEng = new List<McsPermitOdowCondDtoVo>();

                    #region Standard condition
                    // Keeps the first row of each distinct condition, as decided by existSameCond
                    // against the rows already kept. Row 0 is always kept because the kept list is
                    // still empty at that point.
                    for (int rowIndex = 0; rowIndex < mcsPermitOdowStandardCondEngFr.Count; rowIndex++)
                    {
                        var dtoNew = new McsPermitOdowCondDtoVo();
                        if (rowIndex == 0 || !existSameCond(mcsPermitOdowStandardCondEng, mcsPermitOdowStandardCondEngFr[rowIndex]))  //diff  in eng 
                        {
                            // Clones the row so the flags below are set on a copy rather than on
                            // the fetched row. Each flag comes from the sibling row with the same
                            // trimmed English text, French text and notes and weight type N, R or
                            // E. Example: three rows for one condition with weight types N, R and
                            // E and apply flags a, b and c give one kept row with CondApplyF a,
                            // CondApplyReducedF b and CondApplyExceptionalF c.
                            dtoNew = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(mcsPermitOdowStandardCondEngFr[rowIndex], typeof(McsPermitOdowCondDtoVo));
                            dtoNew.CondApplyF = mcsPermitOdowStandardCondEngFr.Find(a => a.EnText.Trim() == dtoNew.EnText.Trim() && a.FrText.Trim() == dtoNew.FrText.Trim()  //#947
                                                                                   && a.Notes.Trim() == dtoNew.Notes.Trim() && a.WeightType.Trim() == "N").CondApplyF;
                            dtoNew.CondApplyReducedF = mcsPermitOdowStandardCondEngFr.Find(a => a.EnText.Trim() == dtoNew.EnText.Trim() && a.FrText.Trim() == dtoNew.FrText.Trim()  //#947
                                                                                    && a.Notes.Trim() == dtoNew.Notes.Trim() && a.WeightType.Trim() == "R").CondApplyF;
                            dtoNew.CondApplyExceptionalF = mcsPermitOdowStandardCondEngFr.Find(a => a.EnText.Trim() == dtoNew.EnText.Trim() && a.FrText.Trim() == dtoNew.FrText.Trim()  //#947
                                                                                    && a.Notes.Trim() == dtoNew.Notes.Trim() && a.WeightType.Trim() == "E").CondApplyF;
                            mcsPermitOdowStandardCondEng.Add(dtoNew);
                        }
                    }
                    #endregion Standard condition

                    #region Non standard condition
                    // Same merge as the standard loop, applied to the non-standard rows.
                    for (int rowIndex = 0; rowIndex < mcsPermitOdowNonStandardCondEngFr.Count; rowIndex++)
                    {
                        var dtoNew = new McsPermitOdowCondDtoVo();
                        if (rowIndex == 0 || !existSameCond(mcsPermitOdowNonStandardCondEng, mcsPermitOdowNonStandardCondEngFr[rowIndex]))  //diff  in eng 
                        {
                            dtoNew = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(mcsPermitOdowNonStandardCondEngFr[rowIndex], typeof(McsPermitOdowCondDtoVo));
                            dtoNew.CondApplyF = mcsPermitOdowNonStandardCondEngFr.Find(a => a.EnText.Trim() == dtoNew.EnText.Trim() && a.FrText.Trim() == dtoNew.FrText.Trim()  //#947
                                                                                    && a.Notes.Trim() == dtoNew.Notes.Trim() && a.WeightType.Trim() == "N").CondApplyF;
                            dtoNew.CondApplyReducedF = mcsPermitOdowNonStandardCondEngFr.Find(a => a.EnText.Trim() == dtoNew.EnText.Trim() && a.FrText.Trim() == dtoNew.FrText.Trim()  //#947
                                                                                    && a.Notes.Trim() == dtoNew.Notes.Trim() && a.WeightType.Trim() == "R").CondApplyF;
                            dtoNew.CondApplyExceptionalF = mcsPermitOdowNonStandardCondEngFr.Find(a => a.EnText.Trim() == dtoNew.EnText.Trim() && a.FrText.Trim() == dtoNew.FrText.Trim()  //#947
                                                                                    && a.Notes.Trim() == dtoNew.Notes.Trim() && a.WeightType.Trim() == "E").CondApplyF;
                            mcsPermitOdowNonStandardCondEng.Add(dtoNew);
                        }
                    }
                    #endregion Non standard condition

                    #region Ad-hoc condition
                    // Same merge again, but the results go into adhocConditions, declared outside
                    // this branch, so the rule method below receives the merged ad-hoc rows.
                    for (int rowIndex = 0; rowIndex < mcsPermitOdowAdhocCondEngFr.Count; rowIndex++)
                    {
                        var dtoNew = new McsPermitOdowCondDtoVo();
                        if ((rowIndex == 0 || !existSameCond(adhocConditions, mcsPermitOdowAdhocCondEngFr[rowIndex])))  //diff  in eng 
                        {
                            dtoNew = (McsPermitOdowCondDtoVo)AppUtil.MakeClone(mcsPermitOdowAdhocCondEngFr[rowIndex], typeof(McsPermitOdowCondDtoVo));
                            dtoNew.CondApplyF = mcsPermitOdowAdhocCondEngFr.Find(a => a.EnText.Trim() == dtoNew.EnText.Trim() && a.FrText.Trim() == dtoNew.FrText.Trim()  //#947
                                                                                    && a.Notes.Trim() == dtoNew.Notes.Trim() && a.WeightType.Trim() == "N").CondApplyF;
                            dtoNew.CondApplyReducedF = mcsPermitOdowAdhocCondEngFr.Find(a => a.EnText.Trim() == dtoNew.EnText.Trim() && a.FrText.Trim() == dtoNew.FrText.Trim()  //#947
                                                                                    && a.Notes.Trim() == dtoNew.Notes.Trim() && a.WeightType.Trim() == "R").CondApplyF;
                            dtoNew.CondApplyExceptionalF = mcsPermitOdowAdhocCondEngFr.Find(a => a.EnText.Trim() == dtoNew.EnText.Trim() && a.FrText.Trim() == dtoNew.FrText.Trim()  //#947
                                                                                    && a.Notes.Trim() == dtoNew.Notes.Trim() && a.WeightType.Trim() == "E").CondApplyF;
                            adhocConditions.Add(dtoNew);
                        }
                    }
                    #endregion Ad-hoc condition

                    // A Session["FromProgram"] of "Billing" or the "CPR" function binds the merged
                    // lists straight to the grids and skips the default-selection rule. The
                    // amendment grid is not bound on this path.
                    if (Session["FromProgram"].ToString() == "Billing" || context.IrpFunction == "CPR")
                    {
                      
                        gvCondition.DataSource = mcsPermitOdowStandardCondEng;
                        gvCondition.DataBind();
                        gvConditonNonStandard.DataSource = mcsPermitOdowNonStandardCondEng;
                        gvConditonNonStandard.DataBind();
                        gvConditonAdHoc.DataSource = adhocConditions;
                        gvConditonAdHoc.DataBind();
                    }
                    else
                    {
                        string condCategory = string.Empty;
                        // An "All" selection becomes an empty category string; any other dropdown
                        // value is passed as is.
                        if (ddlCondCategory.SelectedValue == "All")
                        {
                            condCategory = "";
                        }
                        else
                        {
                            condCategory = ddlCondCategory.SelectedValue;
                        }
                       
                        // Supplement for the current context keys, handed to both the rule method
                        // and bindGrid.
                        ODSupplementDto supplement = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm); //Creatmia#1116

                        var standardConditions = new List<McsPermitOdowCondDtoVo>();
                        var nonStandardConditions = new List<McsPermitOdowCondDtoVo>();
                        var amendConditions = new List<McsPermitOdowCondDtoVo>();
                        int rowsCopyFromOldConditions = 0;
                        // The rule method gets the merged ad-hoc rows and fills the standard,
                        // non-standard and amendment lists and the copied-row count through ref.
                        // True is passed on both branches where conditions were found, and false
                        // where none were.
                        odowServiceLocator.getMcsPermitOdowCondService().executeRuleForDefaultCondSelection(context, true,
                            adhocConditions, condCategory, supplement, ref standardConditions, ref nonStandardConditions, ref amendConditions, ref rowsCopyFromOldConditions);

                        // bindGrid gets the rule method's output. The merged standard and
                        // non-standard lists built above are used only by the direct-bind path.
                        bindGrid(supplement, standardConditions, nonStandardConditions, amendConditions, rowsCopyFromOldConditions);
                    }
                }
                #endregion VCE-Consolidate
                else
                {
                    // Non-VCE rows are bound unmerged. Here "RPT" rather than "CPR" selects the
                    // direct path, and that path also binds the amendment grid.
                    if (Session["FromProgram"].ToString() == "Billing" || StringUtil.equalsIgnoreCase(context.getIrpFunction(),"RPT"))
                    {
                        gvCondition.DataSource = mcsPermitOdowStandardCondEngFr;
                        gvCondition.DataBind();
                        gvConditonNonStandard.DataSource = mcsPermitOdowNonStandardCondEngFr;
                        gvConditonNonStandard.DataBind();
                        gvConditonAdHoc.DataSource = mcsPermitOdowAdhocCondEngFr;
                        gvConditonAdHoc.DataBind();
                        gvAmendment.DataSource = mcsPermitOdowAmendCondEngFr;
                        gvAmendment.DataBind();
                    }
                    else
                    {
                        string condCategory = string.Empty;
                        if (ddlCondCategory.SelectedValue == "All")
                        {
                            condCategory = "";
                        }
                        else
                        {
                            condCategory = ddlCondCategory.SelectedValue;
                        }

                        ODSupplementDto supplement = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);//Creatmia#1116

                        var standardConditions = new List<McsPermitOdowCondDtoVo>();
                        var nonStandardConditions = new List<McsPermitOdowCondDtoVo>();
                        var amendConditions = new List<McsPermitOdowCondDtoVo>();
                        int rowsCopyFromOldConditions = 0;
                        // Unlike the VCE path, the ad-hoc rows passed here are the raw category
                        // "A" rows, one per weight type.
                        odowServiceLocator.getMcsPermitOdowCondService().executeRuleForDefaultCondSelection(context, true,
                            mcsPermitOdowAdhocCondEngFr, condCategory, supplement, ref standardConditions, ref nonStandardConditions, ref amendConditions, ref rowsCopyFromOldConditions);

                        bindGrid(supplement, standardConditions, nonStandardConditions, amendConditions, rowsCopyFromOldConditions);
                    }
                }
                // Set only when conditions were found; the no-rows branch leaves the hidden field
                // as it was.
                hfASynch.Value = "Y";
            }
            else
            {
                string condCategory = string.Empty;
                if (ddlCondCategory.SelectedValue == "All")
                {
                    condCategory = "";
                }
                else
                {
                    condCategory = ddlCondCategory.SelectedValue;
                }
                ODSupplementDto supplement = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

                var standardConditions = new List<McsPermitOdowCondDtoVo>();
                var nonStandardConditions = new List<McsPermitOdowCondDtoVo>();
                var amendConditions = new List<McsPermitOdowCondDtoVo>();
                int rowsCopyFromOldConditions = 0;
                // No rows came from any source, so the rule method gets false and the still-empty
                // adhocConditions. Its ref outputs alone decide what bindGrid shows.
                odowServiceLocator.getMcsPermitOdowCondService().executeRuleForDefaultCondSelection(context, false,
                    adhocConditions, condCategory, supplement, ref standardConditions, ref nonStandardConditions, ref amendConditions, ref rowsCopyFromOldConditions);

                bindGrid(supplement, standardConditions, nonStandardConditions, amendConditions, rowsCopyFromOldConditions);
            }

            // For "RWC" on annual permits, the ad-hoc grid is rebound with the category "A" rows
            // of the permit returned by getPrevPermitDtoMaxEffDT. This replaces any ad-hoc binding
            // made above.
            if (context.getIrpFunction().Equals("RWC") && context.PermitCategory.Equals(ODOWConstants.PermitCategory.ANNUAL))   //Creatmia#870
            {
                var prevPermitDtoMaxEffDT = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPrevPermitDtoMaxEffDT(context.getCan(),
                            context.getPermitCd(), context.getPermitSupSeqNo(), context.SupplementNbr);
                mcsPermitOdowConditions = odowServiceLocator.getMcsPermitOdowCondService().getMcsPermitOdowCondDtos(prevPermitDtoMaxEffDT.AccountNbr,
                prevPermitDtoMaxEffDT.PermitCCYY, prevPermitDtoMaxEffDT.PermitCD, prevPermitDtoMaxEffDT.SeqNbr,
                prevPermitDtoMaxEffDT.SuppNbr, prevPermitDtoMaxEffDT.PermitMm,
                context.PermitSeqNbr);
                gvConditonAdHoc.DataSource = mcsPermitOdowConditions.Where(a => a.Category == "A").ToList();
                gvConditonAdHoc.DataBind();
            }

            if (context.getIrpFunction().Equals("RPT"))
            {
                gvCondition.Enabled = false;
                gvConditonNonStandard.Enabled = false;
                gvConditonAdHoc.Enabled = false;

                // Reads the supplement one below the current number and shows its permit number;
                // for example, supplement 3 reads supplement 2. The account comes from getCan(),
                // and the result of the subtraction is cast back to short.
                short readonly_supnbr = (short)(context.SupplementNbr - 1);
                ODSupplementDto supplement = odowServiceLocator.getODSupplementService().getSupplement(context.getCan(), context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, readonly_supnbr, context.PermitMm);
                txtPermitNo.Text = supplement.PermitNbr;
            }
            else if (context.getIrpFunction().Equals("RWC"))
            {
                // Same previous-permit lookup as the annual block above, but run here for every
                // permit category.
                var prevPermitDtoMaxEffDT = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPrevPermitDtoMaxEffDT(context.getCan(), context.getPermitCd(), context.getPermitSupSeqNo(), context.SupplementNbr);
                // The account, code, year, month, sequence and supplement numbers all come from
                // the previous permit.
                ODSupplementDto prevsupplement = odowServiceLocator.getODSupplementService().getSupplement(prevPermitDtoMaxEffDT.AccountNbr, prevPermitDtoMaxEffDT.PermitCD, prevPermitDtoMaxEffDT.PermitCCYY, prevPermitDtoMaxEffDT.SeqNbr, prevPermitDtoMaxEffDT.SuppNbr, prevPermitDtoMaxEffDT.PermitMm);
                txtPermitNo.Text = prevsupplement.PermitNbr;
            }

            // External users get a message and read-only grids. Checkboxes are disabled and text
            // boxes made read-only in every non-standard and ad-hoc row, the add and delete
            // buttons are hidden, and the last column of the standard and non-standard grids is
            // hidden.
            if (!context.IsInternal)
            {
                // Starts a new error collection that holds only the message added next.
                appErrors = new AppErrors();
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4059")); // Standard conditions cannot be changed. Please contact the respective authority.
                // The validator is marked invalid only when the collection yields errors or
                // messages, and it then shows their combined text.
                if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
                {
                    CustomValidator1.IsValid = false;
                    CustomValidator1.ErrorMessage = AppUtil.extractString(appErrors);
                }
                // Runs after all the binding above, so the rows locked here are the ones that were
                // last bound.
                foreach (GridViewRow row in gvConditonNonStandard.Rows)
                {
                    ((CheckBox)row.FindControl("chkSelectCondition")).Enabled = false;
                    ((TextBox)row.FindControl("txtEnglish")).ReadOnly = true;
                    ((TextBox)row.FindControl("txtFrench")).ReadOnly = true;
                }
                foreach (GridViewRow row in gvConditonAdHoc.Rows)
                {
                    ((CheckBox)row.FindControl("chkSelectCondition")).Enabled = false;
                    ((TextBox)row.FindControl("txtEnglish")).ReadOnly = true;
                    ((TextBox)row.FindControl("txtFrench")).ReadOnly = true;
                }
                ibtnAddCond.Visible = false;
                ibtnDelCond.Visible = false;
                // Hides the column by its index, so this relies on that column staying last in
                // each grid.
                gvCondition.Columns[gvCondition.Columns.Count - 1].Visible = false;
                gvConditonNonStandard.Columns[gvConditonNonStandard.Columns.Count - 1].Visible = false;
            }
            // Runs for every user and shows whatever appErrors holds at this point.
            SetValidateMessage(appErrors);

            if (!context.IsInternal)
            {
                // Called last, after the message and read-only state for external users have been
                // set.
                doForExternalUser(context);
            }
        }
    }
}
