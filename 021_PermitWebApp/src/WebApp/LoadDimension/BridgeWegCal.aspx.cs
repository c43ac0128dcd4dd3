/*
 * Runs a popup that works out a maximum weight from the distance between axles and the number of
 * axles. On the first request, Page_Load fills the feet, inch and axle boxes from session values.
 * On a postback, the DisAxlVal server validator checks the inputs before CalBtn_Click relies on
 * Page.IsValid and applies the weight formula. Refresh reloads the page from its own URL, and Quit
 * closes the window.
 */
using System;
using System.Web.UI.WebControls;
using GenUtil.Util;
using Resources;
using PermitServiceLayer.Util.framework;


/// <summary>
/// BridgeWegCal class contains all events associated with BridgeWegCal.aspx page
/// </summary>
namespace WebApp.LoadDimension
{
    public partial class BridgeWegCal : PermitMcsPageForPopUps {


        #region Press Events

        /// <summary>
        /// Page Load method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack) {
                setPageTitle(Text.ttlBridgeWegCal);

                // Session "totalAxelS" holds the distance as feet with two decimal digits of
                // inches, and "totalAxel" holds the axle count; both are read only on the first
                // request.
                if (Session["totalAxelS"] != null)
                {
                    double totalAxel = Convert.ToDouble(Session["totalAxelS"]);

                    if (totalAxel > 0)
                    {
                        // Here -1 means "not set", so the branches below fall back to the raw feet
                        // and inch values when no carry happens.
                        int inInchs = -1;
                        int inft = -1;
                        int quoInch = -1;
                        int reminderInch = -1;
                        int totalFeet = Convert.ToInt32(Math.Truncate(totalAxel));
                        // For 40.14 this gives totalFeet 40 and totalInch 14, since
                        // Convert.ToInt32 rounds the scaled fraction to the nearest integer.
                        int totalInch = Convert.ToInt32((totalAxel - Math.Truncate(totalAxel)) * 100);

                        // Inches above 11 carry into feet: 14 gives quoInch 1 and reminderInch 2,
                        // so the boxes show 41 ft 2 in, while 0 to 11 stay unchanged.
                        if (totalInch > 11) {
                            quoInch = totalInch / 12;
                            reminderInch = totalInch % 12;
                        }

                        if (reminderInch > -1) {
                            inInchs = reminderInch;

                        } else {
                            inInchs = totalInch;
                        }

                        if (quoInch > -1) {
                            inft = totalFeet + quoInch;
                        } else {
                            inft = totalFeet;
                        }

                        DisInTxt.Text = inInchs.ToString();
                        DisFtTxt.Text = inft.ToString();
                    }

                    // This check is nested inside the "totalAxelS" check, so the axle count is
                    // prefilled only when the distance key is also present.
                    if (Session["totalAxel"] != null)
                    {

                        AxleTxt.Text = Convert.ToString(Session["totalAxel"]);
                    }
                }
            
            }
        }

        /// <summary>
        /// The distance needs at least one filled box and a positive value, and the axle count must
        /// be present and above zero; every error is gathered so that one message lists them all.
        /// </summary>
        protected void DisAxlVal_ServerValidate(object source, ServerValidateEventArgs args)
        {
            AppErrors errs = new AppErrors();
            int feet = 0;
            int inch = 0;


            if (DisFtTxt.Text.Trim().Length == 0 && DisInTxt.Text.Trim().Length == 0)
            { errs.addAppError(IrpSettings.ApplicationMessages("PERMITLD44")); }

            else
            {
                if (DisFtTxt.Text.Trim().Length != 0) { feet = Convert.ToInt32(DisFtTxt.Text.Trim()); }
                if (DisInTxt.Text.Trim().Length != 0) { inch = Convert.ToInt32(DisInTxt.Text.Trim()); }

                if (convertFeetInchToDouble(feet, inch) <= 0) {
                    errs.addAppError(IrpSettings.ApplicationMessages("PERMITLD44"));
                }
            }


            if (AxleTxt.Text.Trim().Length == 0) {
                errs.addAppError(IrpSettings.ApplicationMessages("PERMITVEH101"));
            } else if (Convert.ToInt32(AxleTxt.Text.Trim()) <= 0) {
                errs.addAppError(IrpSettings.ApplicationMessages("PERMITVEH164"));
            }

            // When there are no errors, args.IsValid keeps its default of true.
            if (AppUtil.extractErrors(errs) != null)
            {
                args.IsValid = false;
                DisAxlVal.ErrorMessage = AppUtil.extractString(errs);
                return;
            }

        }

        /// <summary>
        /// Converts feet & inch to double based on Bridge Weight requirement
        /// </summary>
        /// <param name="feet"></param>
        /// <param name="inch"></param>
        /// <returns></returns>
        protected double convertFeetInchToDouble(int feet, int inch) {
            double result = 0;

            // Feet and inches are combined as feet plus inches/100, so 12 ft 6 in becomes 12.06;
            // the result is used only to test that the distance is above zero.
            result = result + feet + (Convert.ToDouble(inch) / 100);

            return result;
        }


        /// <summary>
        /// CalBtn Click Method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void CalBtn_Click(object sender, EventArgs e)
        {
            // Page.IsValid includes DisAxlVal, so the integer parsing below depends on that
            // validator having passed.
            if (Page.IsValid) {
                double maxWeight = 0;

                int totalAxel = 0;
                totalAxel = Convert.ToInt32(AxleTxt.Text.Trim());

                // A blank inch or feet box is set to 0 so that it parses as a number below.
                if (DisInTxt.Text.Trim().Length == 0) { DisInTxt.Text = "0"; }
                if (DisFtTxt.Text.Trim().Length == 0) { DisFtTxt.Text = "0"; }

                // Fewer than two axles, or zero feet, is rejected before the formula, which also
                // keeps totalAxel - 1 from being zero.
                if (Convert.ToInt32(AxleTxt.Text.Trim()) <= 1 || Convert.ToInt32(DisFtTxt.Text.Trim()) == 0)
                {
                   MaxWgTxt.Text = "Unrealistic Configuration";
                   return;
                }

                // The distance is converted to decimal feet, so 40 ft 6 in becomes 40.5
                // and 40 ft 10 in becomes about 40.83.
                double totalDis = Convert.ToDouble(DisFtTxt.Text.Trim()) + Convert.ToDouble(DisInTxt.Text.Trim()) / 12;

                // For 40 ft 6 in and 5 axles: 40.5*5/4 = 50.625, plus 60, plus 36 = 146.625, times
                // 500 = 73312.5.
                maxWeight = 500 * (totalDis * totalAxel / (totalAxel -1) + 12 * totalAxel + 36);

                MaxWgTxt.Text = Convert.ToString(maxWeight);
            }
        }

        /// <summary>
        /// RefreshBtn Click Method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL makes a fresh non-postback request, so Page_Load refills
            // the boxes from session again.
            Response.Redirect(Request.RawUrl);
        }

        /// <summary>
        /// QuitBtn Click Method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            // The emitted script reopens the current window as _self and closes it, which ends the
            // popup in the browser.
            Response.Write("<script type='text/javascript'>javascript:window.open('','_self','');window.close();</script>");
        }

        #endregion

    }
}
