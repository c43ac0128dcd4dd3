/*
 * Handles the billing page's date-period editing, its hand-off to automated routing, and a small
 * email list kept in a grid. doReadOnlyStartDateEndDate saves the date boxes into hidden fields,
 * and RedirectToEvaluateRoute later compares the boxes with those copies to decide which end dates
 * to take as typed and which to take from the pre-override values. Validation results go through
 * SetValidateMessage, which decides whether overridable errors block the action. The email grid's
 * rows are the list itself: each add or remove reads the labels back out of the grid and rebinds
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using System.Resources;
using GenUtil.dto;
using GenUtil.Dto;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using GenUtil.Util;
using System.Web.UI.WebControls;
using System.Web;
using GenUtil.Dto.Routing.VO;

namespace WebApp.Billing
{
    /// <summary>
    /// This page is used to display the billing information of the permit. 
    /// </summary>
    public partial class Billing : McsPage
    {
        #region Page Works
        
        /// <summary>
        /// To make start date 1 , end date 1 , start date 2 , end date 2 , start date 3 , end date 3 as Read only if requirement is satisfied .
        /// </summary>
        /// <param name="context"> Object containing Session Context </param>
        /// <param name="odPermitDto"> ODPermitDto object </param>
        public void doReadOnlyStartDateEndDate(SessionContext context, ODPermitDto odPermitDto)
        {
            // Only single-category permits get the copying and unlocking below; for other
            // categories the text boxes keep whatever read-only state they already have.
            if (context.PermitCategory.Equals(ODOWConstants.PermitCategory.SINGLE))
            {
                ODSupplementDto supplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(context.Can, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
                // The current values of five date boxes are saved into hidden fields so
                // RedirectToEvaluateRoute can tell on a later postback whether an end date was
                // changed; start date 1 is not saved here.
                hdfEndDate1.Value = txtEndDate1.Text.Trim();
                hdfStartDate2.Value = txtStartDate2.Text.Trim();
                hdfEndDate2.Value = txtEndDate2.Text.Trim();
                hdfStartDate3.Value = txtStartDate3.Text.Trim();
                hdfEndDate3.Value = txtEndDate3.Text.Trim();
                // The boxes are made editable only when all three hold: the supplement state is
                // not "I", the IRP function is neither HPT nor RPT (ignoring case), and the
                // application status is not "A". Otherwise their read-only setting is left as it
                // is. Start date 1 is never unlocked here.
                if (supplementDto.SuppStateInd != "I" && (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, new string[] { "HPT", "RPT" })) && odPermitDto.PermitAppStatus != "A")
                {
                    txtEndDate1.ReadOnly = false;
                    txtStartDate2.ReadOnly = false;
                    txtEndDate2.ReadOnly = false;
                    txtStartDate3.ReadOnly = false;
                    txtEndDate3.ReadOnly = false;
                }
            }
        }
        
        /// <summary>
        /// To set Weekend Flag
        /// </summary>
        /// <param name="StaticpermitRuleParamVoList"> Objects containing Permit Rule Param Vo List </param>
        /// <param name="odPermitDto"> Object containing ODPermitDto object </param>
        private void setParamerFromPageData(List<PermitRuleParamVo> StaticpermitRuleParamVoList, ODPermitDto odPermitDto)
        {
            // Every entry named ISWEEKEND gets its own weekend check. Its value is set to "Y" when
            // the check returns true and is otherwise left unchanged, never reset to another
            // value.
            foreach (PermitRuleParamVo permitRuleParamVo in StaticpermitRuleParamVoList)
            {
                if ("ISWEEKEND" == permitRuleParamVo.ParamName)
                    if (PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService().ckeckdatesinWeekend(odPermitDto))
                        permitRuleParamVo.ParamValue = "Y";

            }
            
        }
        #endregion

        #region Redirect Methods

        /// <summary>
        /// To redirect to the automated routing page
        /// </summary>
        /// <param name="odPermitDto"> Objects containing ODPermitDto Object </param>
        /// <param name="context"> Objects containing Session Context </param>
        /// <param name="appErrors"> Object containing App Errors </param>
        private void RedirectToEvaluateRoute(ODPermitDto odPermitDto, SessionContext context, AppErrors appErrors, bool skipDateCalculation, bool isDateOverride)
        {
            #region Billing Page Validation
            // A start date 1 that differs from its hidden copy adds GEN4309, so the first period's
            // start is expected to stay as recorded.
            if (hdfStartDate1.Value.Trim() != txtStartDate1.Text.Trim())
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4309"));
            }
            validatePermitDate(odPermitDto, context, appErrors, true, isDateOverride);
            #endregion

            // The routing hand-off happens only when SetValidateMessage returns true, which
            // includes overridable errors once the override has been authenticated.
            if (SetValidateMessage(appErrors))
            { 
                List<DateTime> dateListStartDate = new List<DateTime>();
                List<DateTime> dateListEndDate = new List<DateTime>();
                // A blank box becomes DateTime.MinValue instead of being parsed.
                DateTime startDate1 = !StringUtil.isNotBlank(txtStartDate1.Text) ? DateTime.MinValue : StringUtil.ConvertToDateTime(txtStartDate1.Text.Trim());
                DateTime endDate1 = !StringUtil.isNotBlank(txtEndDate1.Text) ? DateTime.MinValue : StringUtil.ConvertToDateTime(txtEndDate1.Text.Trim());
                DateTime startDate2 = !StringUtil.isNotBlank(txtStartDate2.Text) ? DateTime.MinValue : StringUtil.ConvertToDateTime(txtStartDate2.Text.Trim());
                DateTime endDate2 = !StringUtil.isNotBlank(txtEndDate2.Text) ? DateTime.MinValue : StringUtil.ConvertToDateTime(txtEndDate2.Text.Trim());
                DateTime startDate3 = !StringUtil.isNotBlank(txtStartDate3.Text) ? DateTime.MinValue : StringUtil.ConvertToDateTime(txtStartDate3.Text.Trim());
                DateTime endDate3 = !StringUtil.isNotBlank(txtEndDate3.Text) ? DateTime.MinValue : StringUtil.ConvertToDateTime(txtEndDate3.Text.Trim());

                // An end date equal to its hidden copy counts as unchanged and is replaced by the
                // value held before any override. A changed end date is moved to the end of its
                // day: AddHours(23.99) gives 23:59:24, so 15 March becomes 15 March 23:59:24. The
                // hidden value is trimmed but the box text is not, so surrounding spaces make the
                // date count as changed.
                if (hdfEndDate1.Value.Trim() == txtEndDate1.Text)
                    endDate1 = !StringUtil.isNotBlank(hdfEndDate1BefOverride.Value) ? DateTime.MinValue : StringUtil.ConvertToDateTime(hdfEndDate1BefOverride.Value);
                else
                    endDate1 = endDate1.Date.AddHours(23.99);
                if (hdfEndDate2.Value.Trim() == txtEndDate2.Text)
                    endDate2 = !StringUtil.isNotBlank(hdfEndDate2BefOverride.Value) ? DateTime.MinValue : StringUtil.ConvertToDateTime(hdfEndDate2BefOverride.Value);
                else
                    endDate2 = endDate2.Date.AddHours(23.99);
                if (hdfEndDate3.Value.Trim() == txtEndDate3.Text)
                    endDate3 = !StringUtil.isNotBlank(hdfEndDate3BefOverride.Value) ? DateTime.MinValue : StringUtil.ConvertToDateTime(hdfEndDate3BefOverride.Value);
                else
                    endDate3 = endDate3.Date.AddHours(23.99);

                // Start dates are also set to 23:59:24 of their day. The first period is always
                // added, even when its box is blank, which gives MinValue's date at that time.
                // Periods 2 and 3 are added only when their start box has text, so the two lists
                // stay the same length and index-aligned.
                dateListStartDate.Add(startDate1.Date.AddHours(23.99));
                dateListEndDate.Add(endDate1);
                if (StringUtil.isNotBlank(txtStartDate2.Text.Trim()))
                {
                    dateListStartDate.Add(startDate2.Date.AddHours(23.99));
                    dateListEndDate.Add(endDate2);
                }
                if (StringUtil.isNotBlank(txtStartDate3.Text.Trim()))
                {
                    dateListStartDate.Add(startDate3.Date.AddHours(23.99));
                    dateListEndDate.Add(endDate3);
                }

                List<string> startDateListInString = new List<string>();
                List<string> endDateListInString = new List<string>();

                // Both lists are turned into strings and stored on the session context as
                // RestrictionRangeDates before the redirect, so the dates are set whenever the
                // redirect runs.
                for (int i = 0; i < dateListStartDate.Count; i++)
                {
                    startDateListInString.Add(AppUtil.DateTimeToString(dateListStartDate[i]));
                }
                for (int j = 0; j < dateListEndDate.Count; j++)
                {
                    endDateListInString.Add(AppUtil.DateTimeToString(dateListEndDate[j]));
                }
                RestrictionRangeDatesVo restrictionRangeDateToSave = new RestrictionRangeDatesVo();
                restrictionRangeDateToSave.StartDateList = startDateListInString;
                restrictionRangeDateToSave.EndDateList = endDateListInString;
                context.RestrictionRangeDates = restrictionRangeDateToSave;

                GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("FORWARD_TO_ROUTING_AUTOMATED"), false, false, true);
            }
        }

        #endregion


        #region Add Email to Grid
        /// <summary>
        /// To Add Email Id to the Gridview
        /// </summary>
        /// <param name="sender"> Object containing the sender </param>
        /// <param name="e"> Event Argument </param>
        protected void btnAddEmail_Click(object sender, EventArgs e)
        {

            // A blank entry gets the required-field message; only non-blank text is checked for
            // email format, so the two kinds of message never appear together.
            if (EmailTxt.Text.Trim() == "")
            { appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblEmail })); }
            else
            {
                appErrors.addAppErrors(AppUtil.ValidateEmailId(Resources.Text.lblEmail, EmailTxt.Text.Trim()));
            }

            // Format errors stop here before the grid is read, so the duplicate and limit checks
            // run only on a well-formed address.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidatorBilling.IsValid = false;
                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
            List<string> itemList = GetEmailList(false);
            // Addresses are stored upper-case, so the typed address is upper-cased before the
            // duplicate check, and a match that differs only in case is still caught.
            if (itemList.Contains(EmailTxt.Text.Trim().ToUpper()))
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4315"));
            }
            // The limit is five: with five rows already present the add is refused. Duplicate and
            // limit errors can both be reported at once.
            if (itemList.Count == 5)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4316", new string[] { "5" }));
            }
            if (AppUtil.extractErrors(appErrors) != null)
            {
                CustomValidatorBilling.IsValid = false;
                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                return;
            }
            // Appending to the list read from the grid and rebinding is how the new address is
            // kept. The text box is cleared only on success, so a rejected address stays in it for
            // correction.
            itemList.Add(EmailTxt.Text.Trim().ToUpper());
            gvEmail.DataSource = itemList;
            gvEmail.DataBind();
            EmailTxt.Text = string.Empty;

        }

        /// <summary>
        /// To get Email list from the grid
        /// </summary>
        /// <param name="skepselected"> Object containing the skepselected </param>
        /// <returns> Return list of Email </returns>
        private List<string> GetEmailList(bool skepselected)
        {
            // Rebuilds the list from each row's lblEmailAddr label in grid order. With
            // skepselected true, the row at the grid's SelectedIndex is left out; a grid with no
            // rows gives an empty list.
            List<string> itemList = new List<string>();
            foreach (GridViewRow gr in gvEmail.Rows)
            {
                if (skepselected && gr.RowIndex == gvEmail.SelectedIndex)
                {
                    continue;
                }
                Label label = (Label)gr.FindControl("lblEmailAddr");
                string itemname = label.Text;
                itemList.Add(itemname);
            }
            return itemList;
        }

        /// <summary>
        /// Select a particular row in the Gridview
        /// </summary>
        /// <param name="sender"> Object containing the sender </param>
        /// <param name="e"> Event Argument </param>
        protected void gvEmail_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selecting a row removes it: the list is rebuilt without the selected row and the
            // grid is rebound to that list.
            List<string> itemList = GetEmailList(true);
            gvEmail.DataSource = itemList;
            gvEmail.DataBind();

        }
        #endregion

        #region Error Message Handling
        /// <summary>
        /// Errors collected during one request; the field is created with each page instance, so
        /// errors from earlier postbacks do not carry over.
        /// </summary>
        private AppErrors appErrors = new AppErrors();
        private bool SetErrorAndOverrideMessage(AppErrors appErrorsOverridable, AppErrors appErrors, AppErrors appWarnings)
        {
            // Merges the three collections in the order errors, overridable errors, warnings, and
            // returns whatever SetValidateMessage decides for the merged set.
            AppErrors appErrorList = new AppErrors();
            appErrorList.addAppErrors(appErrors);
            appErrorList.addAppErrors(appErrorsOverridable);
            appErrorList.addAppErrors(appWarnings);
            return SetValidateMessage(appErrorList);
        }
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool isvalid = true;
            // The override control is hidden first and shown again only when unauthenticated
            // overridable errors are present.
            OverrideAuthenticator1.Visible = false;

            // Unauthenticated overridable errors block the action and show every message in the
            // collection, including non-overridable ones, together with the override control.
            if (AppUtil.extractOverridableErrors(appErrors) != null && !OverrideAuthenticator1.IsAuthenticated)
            {
                isvalid = false;
                OverrideAuthenticator1.Visible = true;

                CustomValidatorBilling.ErrorMessage = AppUtil.extractString(appErrors);
                CustomValidatorBilling.IsValid = false;
            }
            else
            {
                // Once overridden, or with no overridable errors, only the other messages count,
                // and any error among them blocks the action.
                AppErrors nonOverridableapperror = AppUtil.extractMessagesExceptOverridable(appErrors);
                if (AppUtil.extractErrors(nonOverridableapperror) != null)
                {
                    isvalid = false;

                    CustomValidatorBilling.ErrorMessage = AppUtil.extractString(nonOverridableapperror);
                    CustomValidatorBilling.IsValid = false;
                }
                else if (AppUtil.extractMessages(nonOverridableapperror) != null)
                {
                    // Remaining messages with no error, such as warnings, are still shown through
                    // the validator, yet isvalid stays true, so the caller goes ahead.
                    CustomValidatorBilling.ErrorMessage = AppUtil.extractString(nonOverridableapperror);
                    CustomValidatorBilling.IsValid = false;
                }
            }
            return isvalid;

        }
        #endregion

    }
}
