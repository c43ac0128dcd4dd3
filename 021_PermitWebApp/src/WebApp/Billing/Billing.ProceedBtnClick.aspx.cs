/*
 * Handles the billing page's Proceed button for a permit held in the session context. The flow has
 * four stages. First, for single-category permits it checks the format, order and changes of up to
 * three date ranges. Next, for heavy-haul tow truck RPT/RWC requests it checks the VCE special
 * field, then runs validateAll. Finally it converts the page into supplement and invoice DTOs,
 * decides workflow eligibility, gates date changes, manual adjustments and fee waivers behind
 * OverrideAuthenticator1, generates billing and redirects. Errors build up in the appErrors field
 * and several local AppErrors collections, and the SetValidateMessage/SetErrorAndOverrideMessage
 * gates decide whether each stage goes on.
 */
namespace WebApp.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using GenServiceLayer.service;

    using GenServiceLayer.Util;

    using GenUtil.dto;
    using GenUtil.Util;
    using GenUtil.Util.OO;
    using GenUtil.Dto.OO;
    using PermitServiceLayer.Util;
    using GenUtil.Dto.OO.Vo;
    using PermitServiceLayer.Service;
    using PermitWebApp.UserControl;
    using WebApp.UserControl;

    using Text = Resources.Text;


    public partial class Billing : McsPage
    {
        /// <summary>
        /// Each early return leaves the page showing CustomValidatorBilling's message or the
        /// authenticator; the successful paths end in generateBilling followed by a redirect or a
        /// reload of the same URL.
        /// </summary>
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;
            // The permit is loaded once from the session keys and reused for route evaluation,
            // validateAll, generateBilling and the PermitQueue redirect query.
            ODPermitDto permitDto = odowServiceLocator.getPermitService().getPermitDto(sessionContext.Can, sessionContext.getPermitCd(), (int)sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);
            // overridableErrors holds only the problems that OverrideAuthenticator1 can clear;
            // appErrorsOverridable and appErrors1 are filled by validateAll and later checked
            // together with appErrors.
            AppErrors overridableErrors = new AppErrors();
            AppErrors appErrorsOverridable = new AppErrors();
            AppErrors appErrors1 = new AppErrors();
            // isOverride carries a date override from the date stage into validateAll,
            // RedirectToEvaluateRoute and the later authenticator step.
            bool isOverride = false;
            bool isEffectiveDateChanged = false;
            // Only SINGLE-category permits go through date-range validation; other categories go
            // straight to the VCE and validateAll checks.
            if (sessionContext.PermitCategory.Equals(ODOWConstants.PermitCategory.SINGLE))
            {
                // Format checks are skipped for the HPT and RPT functions, compared without regard
                // to case; the ordering checks below still run on the raw text.
                if (!StringUtil.equalsIgnoreCaseOr(sessionContext.IrpFunction, new string[] { "HPT", "RPT" }))
                {
                    // Range 1 is always format-checked, so a blank range 1 is reported by
                    // ValidateDate.
                    appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblStartDate1, this.txtStartDate1.Text.Trim()));
                    appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblEndDate1, this.txtEndDate1.Text.Trim()));

                    // Ranges 2 and 3 are optional, but once either end is filled both ends are
                    // validated. For example, start 2 filled and end 2 blank runs both this check
                    // and the one below, so the blank end is reported.
                    if (this.txtStartDate2.Text.Trim().Length > 0 || this.txtEndDate2.Text.Trim().Length > 0)
                    {
                        appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblStartDate2, this.txtStartDate2.Text.Trim()));
                    }

                    if (this.txtEndDate2.Text.Trim().Length > 0 || this.txtStartDate2.Text.Trim().Length > 0)
                    {
                        appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblEndDate2, this.txtEndDate2.Text.Trim()));
                    }

                    if (this.txtStartDate3.Text.Trim().Length > 0 || this.txtEndDate3.Text.Trim().Length > 0)
                    {
                        appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblStartDate3, this.txtStartDate3.Text.Trim()));
                    }

                    if (this.txtEndDate3.Text.Trim().Length > 0 || this.txtStartDate3.Text.Trim().Length > 0)
                    {
                        appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblEndDate3, this.txtEndDate3.Text.Trim()));
                    }
                }
                // Ordering checks run only when the format errors collected so far pass the gate.
                if (SetValidateMessage(appErrors))
                {
                    // Within a range the end may equal the start, but it may not fall before it.
                    if (this.txtStartDate1.Text.Trim().Length > 0 && this.txtEndDate1.Text.Trim().Length > 0
                        && StringUtil.ConvertToDateTime(this.txtEndDate1.Text) < StringUtil.ConvertToDateTime(this.txtStartDate1.Text))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4287",
                            new string[] { Text.lblEndDate1, Text.lblStartDate1 }));
                    }

                    // Consecutive ranges may not touch or overlap: start 2 equal to end 1 (say
                    // both 03/10) is rejected, while 03/11 passes. Range 3 is compared only with
                    // end 2.
                    if (this.txtStartDate2.Text.Trim().Length > 0 && this.txtEndDate1.Text.Trim().Length > 0
                        && StringUtil.ConvertToDateTime(this.txtStartDate2.Text) <= StringUtil.ConvertToDateTime(this.txtEndDate1.Text))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4245",
                            new string[] { Text.lblStartDate2, Text.lblEndDate1 }));
                    }

                    if (this.txtStartDate2.Text.Trim().Length > 0 && this.txtEndDate2.Text.Trim().Length > 0
                        && StringUtil.ConvertToDateTime(this.txtEndDate2.Text) < StringUtil.ConvertToDateTime(this.txtStartDate2.Text))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4287",
                            new string[] { Text.lblEndDate2, Text.lblStartDate2 }));
                    }

                    if (this.txtStartDate3.Text.Trim().Length > 0 && this.txtEndDate2.Text.Trim().Length > 0
                        && StringUtil.ConvertToDateTime(this.txtStartDate3.Text) <= StringUtil.ConvertToDateTime(this.txtEndDate2.Text))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4245",
                            new string[] { Text.lblStartDate3, Text.lblEndDate2 }));
                    }

                    if (this.txtStartDate3.Text.Trim().Length > 0 && this.txtEndDate3.Text.Trim().Length > 0
                        && StringUtil.ConvertToDateTime(this.txtEndDate3.Text) < StringUtil.ConvertToDateTime(this.txtStartDate3.Text))
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4287",
                            new string[] { Text.lblEndDate3, Text.lblStartDate3 }));
                    }

                    // Change detection runs only when all ordering checks pass.
                    if (SetValidateMessage(appErrors))
                    {
                        // The hdf hidden fields hold the last accepted dates. A changed start date
                        // 1 alone only marks an effective-date change and needs no override.
                        if (this.txtStartDate1.Text.Trim() != this.hdfStartDate1.Value.Trim())
                        {
                            isEffectiveDateChanged = true;
                        }

                        // A change to any other date needs an override keyed "OVERRIDE END DATE".
                        // When the routing mode is "A" a GEN4309 message is added, and external
                        // users also get PERMITBILL21 in appErrors, which still blocks after
                        // authentication.
                        if (this.txtEndDate1.Text.Trim() != this.hdfEndDate1.Value.Trim()
                            || this.txtStartDate2.Text.Trim() != this.hdfStartDate2.Value.Trim()
                            || this.txtEndDate2.Text.Trim() != this.hdfEndDate2.Value.Trim()
                            || this.txtStartDate3.Text.Trim() != this.hdfStartDate3.Value.Trim()
                            || this.txtEndDate3.Text.Trim() != this.hdfEndDate3.Value.Trim())
                        {
                            overridableErrors.addAppError(new AppError("OVERRIDE END DATE", IrpSettings.ApplicationMessages("GEN4036",
                                new string[] { Resources.Text.lblUserId, Resources.Text.lblDates }).getMessage(), false, true));

                            // Internal users are judged by InternalRoutingMode and external users
                            // by ExternalRoutingMode. The value is upper-cased and then compared
                            // without regard to case with "A".
                            if ((sessionContext.IsInternal ? StringUtil.equalsIgnoreCase(ODOWSettings.InternalRoutingMode.ToUpper(), "A") :
                                StringUtil.equalsIgnoreCase(ODOWSettings.ExternalRoutingMode.ToUpper(), "A")))
                            {
                                overridableErrors.addAppError(IrpSettings.ApplicationMessages("GEN4309"));
                            }

                            isEffectiveDateChanged = true;

                            if (!sessionContext.IsInternal)
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages("PERMITBILL21"));
                            }

                        }

                        // extractOverridableErrors returning non-null means there is something to
                        // authenticate.
                        isOverride = AppUtil.extractOverridableErrors(overridableErrors) != null;
                        if (isOverride)
                        {
                            OverrideAuthenticator1.Errors = AppUtil.extractOverridableErrors(overridableErrors);
                            // When authenticated, blocking errors are shown, or else the route is
                            // evaluated in routing mode "A". In both cases execution goes on to
                            // the checks below.
                            if (OverrideAuthenticator1.IsAuthenticated)
                            {
                                this.OverrideAuthenticator1.Visible = false;
                                if (AppUtil.extractErrors(appErrors) != null)
                                {
                                    CustomValidatorBilling.IsValid = false;
                                    CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                                }
                                else if ((sessionContext.IsInternal ? StringUtil.equalsIgnoreCase(ODOWSettings.InternalRoutingMode.ToUpper(), "A") :
                                    StringUtil.equalsIgnoreCase(ODOWSettings.ExternalRoutingMode.ToUpper(), "A")))
                                {
                                    RedirectToEvaluateRoute(permitDto, sessionContext, appErrors, true, isOverride);
                                }
                            }
                            else
                            {
                                // Without authentication the authenticator is shown with the
                                // overridable messages, and processing stops until the user
                                // authenticates on a later postback.
                                CustomValidatorBilling.IsValid = false;
                                this.OverrideAuthenticator1.Visible = true;
                                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(overridableErrors);
                                CustomValidatorBilling.IsValid = false;
                                return;
                            }
                        }
                        else
                        {
                            // With no override needed, a changed start date 1 alone triggers route
                            // evaluation, but only in routing mode "A".
                            this.OverrideAuthenticator1.Visible = false;
                            if (isEffectiveDateChanged)
                            {
                                if ((sessionContext.IsInternal ? StringUtil.equalsIgnoreCase(ODOWSettings.InternalRoutingMode.ToUpper(), "A") :
                                    StringUtil.equalsIgnoreCase(ODOWSettings.ExternalRoutingMode.ToUpper(), "A")))
                                {
                                    RedirectToEvaluateRoute(permitDto, sessionContext, appErrors, true, isOverride);
                                }
                            }
                        }
                    }
                }
            }

            // Applies only to heavy-haul tow truck permits under the RPT or RWC function, compared
            // after upper-casing, and only when a permit number is entered.
            if (StringUtil.equalsIgnoreCase(sessionContext.PermitCd, ODOWConstants.SVCPermitTypes.HEAVY_HAUL_TOW_TRUCK)
                && StringUtil.equalsIgnoreCaseOr(sessionContext.IrpFunction.ToUpper(), new string[] { "RPT", "RWC" })
                && StringUtil.isNotBlank(PermitNoTxt.Text))
            {
                ODSupplementDto odSupplement = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.getPermitAccountNo(), sessionContext.getPermitCd()
                    , sessionContext.getPermitCcYy(), sessionContext.getPermitSupSeqNo(), sessionContext.getSupplementNbr(), sessionContext.PermitMm);
                // The ?. operator makes a missing "VCE" field give null, which the blank check
                // below treats as an error.
                var specialField = odowServiceLocator.getPermitSpecialFieldValueService().getPermitSpecialFieldValueVo(odSupplement.AccountNbr, odSupplement.PermitCode
                    , odSupplement.PermitYear, odSupplement.SupplimentSeqNbr, odSupplement.SuppNbr, 306, 412, odSupplement.PermitMm, odSupplement.PermitDefSeqNbr)
                    .FirstOrDefault(dto => dto.FieldName == "VCE")?.FieldValue;

                // GEN4251 is raised both when the VCE value is blank and when no supplement is
                // found for that VCE number.
                if (StringUtil.isNotBlank(specialField))
                {
                    if (odowServiceLocator.getODSupplementService().getSupplementDtoByVCENbr(specialField) == null)
                    {
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", new string[] { "VCE" }));
                    }
                }
                else
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", new string[] { "VCE" }));
                }
            }
            // validateAll sorts its findings into appErrors, appErrorsOverridable and appErrors1,
            // taking isOverride into account.
            validateAll(permitDto, appErrors, appErrorsOverridable, appErrors1, sessionContext, isOverride);
            // Billing goes on only when the combined error and override check passes.
            if (SetErrorAndOverrideMessage(appErrorsOverridable, appErrors, appErrors1))
            {
                Session["Flag"] = null;
                string userid = sessionContext.getUserId().ToString();
                // DocumentTracking only records the permit type and stops before any DTO
                // conversion or billing.
                if (sessionContext.getIrpFunction() == "DocumentTracking")
                {
                    sessionContext.setPermitType(PermitTypTxt.Text);
                    return;
                }

                // The supplement must be converted first, because the invoice conversion takes the
                // converted supplement as input.
                ODSupplementDto convertedSupplement = convertToODSupplementDto(sessionContext, userid);
                convertToEntInvoiceDto(sessionContext, convertedSupplement);

                MainPanel.Visible = true;

                // The supplement is read again with the same session keys used for the VCE check,
                // so its state indicator below reflects the stored record.
                ODSupplementDto supplement = odowServiceLocator.getODSupplementService().getSupplement(sessionContext.getPermitAccountNo(), sessionContext.getPermitCd(),
                    sessionContext.getPermitCcYy(), sessionContext.getPermitSupSeqNo(), sessionContext.getSupplementNbr(),
                    sessionContext.PermitMm);

                // Supplements in state "I" or "B" go to addToEnterpriseAndProceed and skip the
                // workflow, override and billing steps. A null supplement falls through to the
                // workflow.
                if (supplement != null
                    && (supplement.getSuppStateInd().Equals("I")
                    || supplement.getSuppStateInd().Equals("B")))
                {
                    addToEnterpriseAndProceed(true);
                    return;
                }
                bool isEligible = false;
                WorkflowParamVo paramVo = new WorkflowParamVo();
                List<McsWorkQueueReasonsDto> mcsWorkQueueReasonList = new List<McsWorkQueueReasonsDto>();
                bool isWorkFlow = false;
                // doWorkFlow decides eligibility and fills paramVo, the work-queue reason list and
                // isWorkFlow, which are later passed unchanged to generateBilling.
                isEligible = doWorkFlow(appErrors, sessionContext, supplement, permitDto, paramVo, ref mcsWorkQueueReasonList, ref isWorkFlow);
                // appErrors1 is merged only when appErrors already has errors, so appErrors1
                // entries alone do not block this gate; they are shown after billing instead.
                if (appErrors != null && appErrors.size() > 0)
                {
                    appErrors.addAppErrors(appErrors1);
                }
                if (SetValidateMessage(appErrors))
                {
                    // Manual adjustments and fee waivers need an override only for permits that
                    // are not eligible.
                    if (!isEligible)
                    {
                        // hfManualAdjAmt holds the last accepted amount. Any difference needs an
                        // override, and GEN4271 is raised when no comment has been entered.
                        if (txtManualAdjAmt.Text.Trim() != hfManualAdjAmt.Value.Trim())
                        {
                            overridableErrors.addAppError(new AppError("MANUAL ADJUSTMENT", IrpSettings.ApplicationMessages("GEN4036",
                               new string[] { Resources.Text.lblUserId, Resources.Text.lblManualAdjAmt }).getMessage(), false, true));

                            if (CommentView1.getCommentList().Count == 0)
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4271", new string[] { Resources.Text.lblComment, Resources.Text.lblManualAdjAmt }));
                            }
                        }

                        bool isAnyWaiveFeeChecked = false;
                        // Only boxes that are both checked and enabled count as a waiver, so
                        // checked but disabled rows never require an override.
                        foreach (GridViewRow gvr in this.FeeDetailsGrid.Rows)
                        {
                            CheckBox dWaiveChk = gvr.FindControl("GridWaiveChk") as CheckBox;
                            if (dWaiveChk.Checked && dWaiveChk.Enabled)
                            {
                                isAnyWaiveFeeChecked = true;
                            }
                        }
                        if (isAnyWaiveFeeChecked)
                        {
                            overridableErrors.addAppError(new AppError("WAIVE FEES", IrpSettings.ApplicationMessages("GEN4036",
                                  new string[] { Resources.Text.lblUserId, Resources.Text.lblWaivingFee }).getMessage(), false, true));
                            if (CommentView1.getCommentList().Count == 0)
                            {
                                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4271", new string[] { Resources.Text.lblComment, Resources.Text.lblWaivingFee }));
                            }
                        }
                    }
                    bool needToOverride = AppUtil.extractOverridableErrors(overridableErrors) != null;
                    // The authenticator is needed when a date override was carried forward, or
                    // when an ineligible permit has an adjustment or waiver to override.
                    if (isOverride || (needToOverride && !isEligible))
                    {
                        OverrideAuthenticator1.Errors = AppUtil.extractOverridableErrors(overridableErrors);
                        if (OverrideAuthenticator1.IsAuthenticated)
                        {
                            if (isOverride)
                            {
                                // After authentication the accepted dates are copied into the
                                // hidden fields, so the next postback no longer sees them as
                                // changed.
                                this.hdfEndDate1.Value = this.txtEndDate1.Text.Trim();
                                this.hdfStartDate2.Value = this.txtStartDate2.Text.Trim();
                                this.hdfEndDate2.Value = this.txtEndDate2.Text.Trim();
                                this.hdfStartDate3.Value = this.txtStartDate3.Text.Trim();
                                this.hdfEndDate3.Value = this.txtEndDate3.Text.Trim();
                            }
                            if (needToOverride && !isEligible)
                            {
                                // The accepted adjustment amount is recorded here only when
                                // appErrors holds errors, just before the error return below.
                                if (AppUtil.extractErrors(appErrors) != null)
                                {
                                    this.hfManualAdjAmt.Value = this.txtManualAdjAmt.Text.Trim();
                                }
                            }

                            // Blocking errors stop processing even after a successful override.
                            if (AppUtil.extractErrors(appErrors) != null)
                            {
                                CustomValidatorBilling.IsValid = false;
                                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                                return;
                            }

                            this.OverrideAuthenticator1.Visible = false;
                        }
                        else
                        {
                            // Blocking errors are appended to the overridable list so that one
                            // message shows both, next to the authenticator.
                            overridableErrors.addAppErrors(appErrors);
                            CustomValidatorBilling.IsValid = false;
                            this.OverrideAuthenticator1.Visible = true;
                            CustomValidatorBilling.ErrorMessage = AppUtil.extractString(overridableErrors);
                            CustomValidatorBilling.IsValid = false;
                            return;
                        }
                    }
                    else
                    {
                        this.OverrideAuthenticator1.Visible = false;
                    }
                    // Billing is generated with the eligibility and workflow results produced by
                    // doWorkFlow above.
                    generateBilling(sessionContext, userid, permitDto, isEligible, paramVo, mcsWorkQueueReasonList, isWorkFlow);

                    List<McsPermitDefDocDtoVo> mcsPermitDefDocList = new List<McsPermitDefDocDtoVo>();
                    // For external users, only document rows with Status "O" count; a non-empty
                    // list sends them to the web processing submit page.
                    if (!sessionContext.IsInternal)
                    {
                        mcsPermitDefDocList = UCDocumentCollection1.GetRowsFromDocumentGrid();
                        mcsPermitDefDocList = mcsPermitDefDocList.Where(a => a.Status == "O").ToList();
                    }

                    // appErrors1 is shown on the page and also copied into the session errors so
                    // it survives the redirects below.
                    SetValidateMessage(appErrors1);
                    sessionContext.AppErrors.addAppErrors(appErrors1);
                    this.UCDocumentCollection1.changeScanOptions(this.UCDocumentCollection1);
                    this.UCDocumentCollection1.loadScanDocuments();
                    // Eligible internal users go to the PermitQueue menu. Each query value is
                    // passed through the ServiceUtil helper and URL-encoded, and taken from the
                    // supplement, the session, its creator's user record and the permit status.
                    if (isEligible)
                    {
                        if (sessionContext.IsInternal)
                        {
                            OdowTabAction tabAction = new OdowTabAction();
                            string mainMenu = tabAction.GotoMenu("PermitQueue");

                            var mvUserDto = GenServiceFactory.getMvUserService().getMvUserDto(supplement.CreateUserId);
                            Response.Redirect(mainMenu + "?accountNbr=" + Server.UrlEncode(ServiceUtil.getCelticEncrypted(supplement.AccountNbr + "")) + "&applNbr="
                                + Server.UrlEncode(ServiceUtil.getCelticEncrypted(supplement.ApplicationNbr + "")) + "&queueId=" + Server.UrlEncode(ServiceUtil.getCelticEncrypted(sessionContext.QueueId + ""))
                                + "&permitCd=" + Server.UrlEncode(ServiceUtil.getCelticEncrypted(sessionContext.PermitCd + ""))
                                + "&userType=" + Server.UrlEncode(ServiceUtil.getCelticEncrypted(mvUserDto.UserType + ""))
                                + "&permitAppStatus=" + Server.UrlEncode(ServiceUtil.getCelticEncrypted(permitDto.PermitAppStatus + "")));
                            return;
                        }

                        // Each session message is tagged with the billing-screen label so that it
                        // reads as coming from this screen after the redirect.
                        if (mcsPermitDefDocList.Count > 0)
                        {
                            AppErrors sessionErrors = sessionContext.AppErrors;
                            if (sessionErrors != null && sessionErrors.IrpError != null)
                            {
                                foreach (AppError error in sessionErrors.IrpError)
                                {
                                    error.Message = error.Message + " (" + Resources.Text.lblForBillingScreen + ")";
                                }
                            }
                            sessionContext.AppErrors = sessionErrors;
                            Session["IsFromBilling"] = GenUtil.Util.Constants.YES;
                            Session["IsEligibleForQueue"] = isEligible ? GenUtil.Util.Constants.YES : GenUtil.Util.Constants.NO;
                            Response.Redirect("~/WebProcess/WebProcessingSubmit.aspx");
                            return;
                        }

                        // Eligible external users with no open documents get GEN4266 and return to
                        // the main menu.
                        sessionContext.AppErrors.addAppError(UtilSettings.ApplicationMessages("GEN4266"));
                        PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
                        return;
                    }

                    if (sessionContext.IsInternal)
                    {
                        // Ineligible internal users reload the same page; passing false does not
                        // end the response, so the return is needed.
                        Response.Redirect(Request.RawUrl, false);
                        return;
                    }

                    // This path is never eligible, so IsEligibleForQueue is always set to NO here.
                    if (mcsPermitDefDocList.Count > 0)
                    {
                        AppErrors sessionErrors = sessionContext.AppErrors;
                        if (sessionErrors != null && sessionErrors.IrpError != null)
                        {
                            foreach (AppError error in sessionErrors.IrpError)
                            {
                                error.Message = error.Message + " (" + Resources.Text.lblForBillingScreen + ")";
                            }
                        }
                        sessionContext.AppErrors = sessionErrors;
                        Session["IsFromBilling"] = GenUtil.Util.Constants.YES;
                        Session["IsEligibleForQueue"] = isEligible ? GenUtil.Util.Constants.YES : GenUtil.Util.Constants.NO;
                        Response.Redirect("~/WebProcess/WebProcessingSubmit.aspx");
                        return;
                    }

                    // Ineligible external users with no open documents reload the same page.
                    Response.Redirect(Request.RawUrl, false);
                }
            }
        }
    }
}
