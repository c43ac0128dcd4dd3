/*
 * Handles the Proceed step of the weight group details form. When model state is valid,
 * validateWeightGroup decides the path. With no errors, the entered maximum gross weights are
 * turned into numbers and used to build weight DTOs and to flag grid rows. The type list is
 * reloaded and the details page is shown. With errors, the weight group page is rebuilt with a
 * list of control ids to disable, and the Delete button and grid state are set from query service
 * lookups and the IRP function code in webContext. The shared checkWgtInKgs flag decides whether
 * Canadian weights are handled alongside US weights.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Formatters;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.VisualBasic;
using System.Linq;
using System.Text.Json;
using Serilog;
using System.Collections.Generic;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using System;
using System.Web;
using IRPMvc.Core.Models;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using MessagesLib = Utility.Standard.Resources;
using static Utility.Standard.Util.Constants.ConstantVariables;
using static Utility.Standard.Util.Constants.MessageType;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Standard.Resources;
using Utility.Core.Extensions;
using Microsoft.Extensions.Options;
using Utility.Core.Util;
using static Utility.Core.Util.WelvidexGenericHtmlHelper;
using Utility.Core.Models.WeightGroup;
using IRPServiceLayer.Standard.Service.IQuery;
using static Utility.Core.Util.CelticGenericHtmlHelper;
using Constants = Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class WeightGroupController : BaseController
    {
        #region WeightGroupDertails_btnProceed
        /// <summary>
        /// NonAction keeps routing from exposing this method as an endpoint, so it runs only when
        /// another controller method calls it and returns its result.
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupDertails_btnProceed(WeightGroupVM mdlWgtGroup, IFormCollection incommingFormCollection)
        {
            // The flag starts false, so the check below always runs validateWeightGroup; a true
            // return from it means validation failed.
            bool dtlError = false;
            if (ModelState.IsValid)
            {
                // Clearing ModelState makes the re-rendered view read values from the model, not
                // from the posted form, so the changes made to mdlWgtGroup below are the ones
                // displayed.
                this.ModelState.Clear();
                AppErrors jobErrors = new AppErrors();
                // The same list is passed first to validateWeightGroup and then to
                // ConvertDatalistToWeightDtos.
                List<WeightDto> weightDtls = new List<WeightDto>();

                if (dtlError == false)
                    dtlError = validateWeightGroup(weightDtls, mdlWgtGroup);
                if (dtlError == false)
                {
                    // CAmaxweight stays 0 when checkWgtInKgs is false, so no Canadian value
                    // reaches ConvertDatalistToWeightDtos in that case.
                    int CAmaxweight = 0, maxweight = 0;

                    // "O" is the Other choice, whose number comes from the free-text box. For
                    // example, MaxGrossWeight "O" with WgtGroupTxt "80000" gives 80000, while
                    // MaxGrossWeight "80000" is converted directly.
                    if (mdlWgtGroup.MaxGrossWeight == "O" && mdlWgtGroup.WgtGroupTxt != "")
                    {
                        maxweight = StringUtil.ConvertToInt(mdlWgtGroup.WgtGroupTxt);
                    }
                    else
                    {
                        maxweight = StringUtil.ConvertToInt(mdlWgtGroup.MaxGrossWeight);
                    }

                    if (checkWgtInKgs)
                    {

                        if (mdlWgtGroup.MaxGrossWeightCA == "O" && mdlWgtGroup.WgtGroupTxtCA != "")
                        {
                            CAmaxweight = StringUtil.ConvertToInt(mdlWgtGroup.WgtGroupTxtCA);
                        }
                        else
                        {
                            CAmaxweight = StringUtil.ConvertToInt(mdlWgtGroup.MaxGrossWeightCA);
                        }
                    }
                    ConvertDatalistToWeightDtos(weightDtls, maxweight, CAmaxweight, 1, mdlWgtGroup);
                    colourGridLabelforDiffWeight(mdlWgtGroup);
                    // The type drop-down is not posted back, so its items are rebuilt from the
                    // WGTTYPE code table in the user's language before the page is rendered again.
                    Dictionary<string, string> map = _iCodeTableQueryService.getAllCodeTable("WGTTYPE", webContext.UserLanguagePref);
                    mdlWgtGroup.WgtGroupTypes = Constants.AppUtil.getSelectListItemsWithCode(map, false, "").ToSelectListItems();
                    // This has to run after the numeric conversions and
                    // colourGridLabelforDiffWeight, because they test for the raw "O" value that
                    // this line replaces with the display label.
                    mdlWgtGroup.MaxGrossWeight = mdlWgtGroup.MaxGrossWeight == "O" ? AppResources.lblOther : mdlWgtGroup.MaxGrossWeight;
                    if (checkWgtInKgs)
                        mdlWgtGroup.MaxGrossWeightCA = mdlWgtGroup.MaxGrossWeightCA == "O" ? AppResources.lblOther : mdlWgtGroup.MaxGrossWeightCA;
                    return View(DisplayPage.WeightGroupDeatailPage.ToString(), mdlWgtGroup);
                }
                else
                {
                    // The header fields (account, fleet, supplement, names, expiration and
                    // description) are always put on the disabled list. Further ids are added
                    // below depending on the lookups.
                    List<string> disabledList = new List<string>();
                    disabledList.Add((cIdForController(_HtmlHelperWeightGroupVM, m => m.AccountNo)).ToString());
                    disabledList.Add((cIdForController(_HtmlHelperWeightGroupVM, m => m.FleetNo)).ToString());
                    disabledList.Add((cIdForController(_HtmlHelperWeightGroupVM, m => m.SupplementNo)).ToString());
                    disabledList.Add((cIdForController(_HtmlHelperWeightGroupVM, m => m.LegalName)).ToString());
                    disabledList.Add((cIdForController(_HtmlHelperWeightGroupVM, m => m.DBA)).ToString());
                    disabledList.Add((cIdForController(_HtmlHelperWeightGroupVM, m => m.FleetExpYear)).ToString());
                    disabledList.Add((cIdForController(_HtmlHelperWeightGroupVM, m => m.FleetExpMonth)).ToString());
                    disabledList.Add((cIdForController(_HtmlHelperWeightGroupVM, m => m.SupplementDesc)).ToString());
                    // The WeightGroupNo query string value is decrypted here. A non-empty result
                    // selects the first branch below, and an empty one falls back to the number
                    // posted in the model.
                    string wgtGroupDelStr = _serviceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("WeightGroupNo"));

                    if (wgtGroupDelStr.Trim() == "")
                    {
                    }

                    if (wgtGroupDelStr != null && !wgtGroupDelStr.Equals(string.Empty))
                    {
                        // The decrypted text is split on '#' and its first part is the group
                        // number. For example, "12#..." sets WgtGroupNo to 12. Convert.ToInt32
                        // throws if that part is not numeric.
                        string[] incString = wgtGroupDelStr.ToString().Split('#');
                        mdlWgtGroup.WgtGroupNo = Convert.ToInt32(incString[0]);
                        // TempData is emptied before the number is stored, so only WeightGroupNo
                        // is carried into the next request.
                        TempData.Clear();
                        TempData.Add("WeightGroupNo", Convert.ToInt32(incString[0]));
                        // A Refresh post always hides and disables Delete. Any other button looks
                        // the group up first.
                        if (!mdlWgtGroup.form_button_Name.Equals("Refresh"))
                        {
                            // Convert.ToInt16 throws OverflowException for fleet, year, month or
                            // supplement values above 32767.
                            WeightGroupDto wg = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo),
                                Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo),
                                Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth),
                                Convert.ToInt16(mdlWgtGroup.SupplementNo));
                            // Delete is shown when the group already exists, or when the function
                            // is RWC even if it does not.
                            if (wg != null)
                            {
                                mdlWgtGroup.ShowBtnSelectionNDelete = true;
                            }
                            else if (webContext.IrpFunction == "RWC")
                            {
                                mdlWgtGroup.ShowBtnSelectionNDelete = true;
                            }
                            else
                            {
                                disabledList.Add("btnDeleteWeightGroup");
                                mdlWgtGroup.ShowBtnSelectionNDelete = false;
                            }
                        }
                        else
                        {
                            disabledList.Add("btnDeleteWeightGroup");
                            mdlWgtGroup.ShowBtnSelectionNDelete = false;
                        }
                    }
                    else
                    {
                        // Without a decrypted number, the group number posted in the model is used
                        // for the same lookup. A null WgtGroupNo is passed as 0, because
                        // Convert.ToInt32 of a null object returns 0.
                        WeightGroupDto wg = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo),
                                Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo),
                                Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth),
                                Convert.ToInt16(mdlWgtGroup.SupplementNo));
                        if (wg != null)
                        {
                            mdlWgtGroup.ShowBtnSelectionNDelete = true;
                        }
                        else if (webContext.IrpFunction == "RWC")
                        {
                            mdlWgtGroup.ShowBtnSelectionNDelete = true;
                        }
                        else
                        {
                            disabledList.Add("btnDeleteWeightGroup");
                            mdlWgtGroup.ShowBtnSelectionNDelete = true;
                        }


                        // Only the AJU function passes the disabled list to editViewFunction here.
                        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU"))
                        {
                            editViewFunction(mdlWgtGroup, disabledList, true);
                        }
                    }

                    // When the fleet has no weight groups for this expiration, the button that
                    // goes to weight group selection is disabled.
                    List<WeightGroupDto> wgroupdtos = _iWeightGroupQueryService.fetchWeightGroupdtosOfFleet(Convert.ToInt32(mdlWgtGroup.AccountNo),
                        Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt16(mdlWgtGroup.FleetExpYear),
                        Convert.ToInt16(mdlWgtGroup.FleetExpMonth));
                    if (wgroupdtos.Count() == 0)
                    {
                        disabledList.Add("btnGoToWeightGroupSelection");
                    }
                    // An empty WgtGroupNo skips the lookup. A group found only in the current
                    // supplements, or numbered -1, gets its Juris field and grid enabled unless
                    // its type is "T".
                    if ((mdlWgtGroup.WgtGroupNo.HasValue && _iWeightGroupQueryService.isWeightGroupExistsOnlyInCurrentSupplements(Convert.ToInt32(webContext.AccountNumber),
                           webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, mdlWgtGroup.WgtGroupNo.Value)) || mdlWgtGroup.WgtGroupNo == -1)
                    {
                        if (!StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "T"))
                        {
                            // "Juris" is removed only if an earlier step put it on the list, which
                            // is what the Contains guard checks.
                            if (disabledList.Contains("Juris"))
                            {
                                disabledList.Remove("Juris");
                            }
                            if (mdlWgtGroup.disableGrid)
                            {
                                mdlWgtGroup.disableGrid = false;
                            }
                        }
                    }
                    else
                    {
                        // For a group that is not limited to the current supplements, the grid is
                        // locked only when the group exists and the function is none of AJU, CWT
                        // or RWC. In every other case the grid stays editable.
                        WeightGroupDto wgs = _iWeightGroupQueryService.fetchWeightGroup(Convert.ToInt32(mdlWgtGroup.AccountNo),
                               Convert.ToInt16(mdlWgtGroup.FleetNo), Convert.ToInt32(mdlWgtGroup.WgtGroupNo),
                               Convert.ToInt16(mdlWgtGroup.FleetExpYear), Convert.ToInt16(mdlWgtGroup.FleetExpMonth),
                               Convert.ToInt16(mdlWgtGroup.SupplementNo));

                        if (wgs != null && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU", "CWT", "RWC"))
                        {
                            mdlWgtGroup.disableGrid = true;
                        }
                        else
                        {
                            mdlWgtGroup.disableGrid = false;
                        }
                    }
                    // The lookups above use the decrypted or posted number, but the view gets
                    // OldWgtGroupNo back whenever it has a value.
                    if (mdlWgtGroup.OldWgtGroupNo.HasValue)
                    {
                        mdlWgtGroup.WgtGroupNo = mdlWgtGroup.OldWgtGroupNo;
                    }
                    // For type "T", the group number and max weight are also disabled, and the
                    // whole list is applied to the model through setDisableProp.
                    if (StringUtil.equalsIgnoreCase(mdlWgtGroup.WgtGroupType, "T"))
                    {
                        disabledList.Add((cIdForController(_HtmlHelperWeightGroupVM, m => m.WgtGroupNo)).ToString());
                        disabledList.Add((cIdForController(_HtmlHelperWeightGroupVM, m => m.MaxGrossWeight)).ToString());
                        mdlWgtGroup.setDisableProp(disabledList);
                    }
                    return View(DisplayPage.WeightGroupPage.ToString(), mdlWgtGroup);
                }
            }
            else
                return View(DisplayPage.WeightGroupPage.ToString(), mdlWgtGroup);
        }

        /// <summary>
        /// To clor grid labels if more than on weight is there 
        /// </summary>
        /// <param name="mdlWgtGroup"></param>
        private void colourGridLabelforDiffWeight(WeightGroupVM mdlWgtGroup)
        {
            // The US and Canadian maxima are worked out the same way as in
            // WeightGroupDertails_btnProceed, with the Other text used in place of "O". Without
            // the kg check, maxWeightCA is never computed.
            int maxWeightUS = 0;
            int maxWeightCA = 0;
            string cntryCode = string.Empty;
            if (checkWgtInKgs)
            {
                if (mdlWgtGroup.MaxGrossWeight == "O" && StringUtil.isNotBlank(mdlWgtGroup.WgtGroupTxt.Trim()))
                {
                    maxWeightUS = StringUtil.ConvertToInt(mdlWgtGroup.WgtGroupTxt);
                }
                else
                {
                    maxWeightUS = StringUtil.ConvertToInt(mdlWgtGroup.MaxGrossWeight);
                }

                if (mdlWgtGroup.MaxGrossWeightCA == "O" && StringUtil.isNotBlank(mdlWgtGroup.WgtGroupTxtCA.Trim()))
                {
                    maxWeightCA = StringUtil.ConvertToInt(mdlWgtGroup.WgtGroupTxtCA);
                }
                else
                {
                    maxWeightCA = StringUtil.ConvertToInt(mdlWgtGroup.MaxGrossWeightCA);

                }
            }
            else
            {
                if (mdlWgtGroup.MaxGrossWeight == "O" && StringUtil.isNotBlank(mdlWgtGroup.WgtGroupTxt.Trim()))
                {
                    maxWeightUS = StringUtil.ConvertToInt(mdlWgtGroup.WgtGroupTxt);
                }
                else
                {
                    maxWeightUS = StringUtil.ConvertToInt(mdlWgtGroup.MaxGrossWeight);
                }
            }
            // Each grid row whose weight differs from its country's maximum gets setJurColor set
            // to true. Rows that match are left as they are, not reset to false.
            foreach (WeightVM wvm in mdlWgtGroup.WeightList)
            {
                // The country comes from the trimmed jurisdiction code. Only "US" and "CA" results
                // are compared when the kg check is on, so rows from any other country are never
                // flagged in that mode.
                cntryCode = Constants.AppUtil.getCountryCode(wvm.Juris.Trim());
                if (checkWgtInKgs)
                {
                    if (cntryCode == "US")
                    {
                        // US rows compare the WeightQ text converted to a number. For example, a
                        // maximum of 80000 against WeightQ "78000" flags the row, and "80000"
                        // leaves it unflagged.
                        if (maxWeightUS != StringUtil.ConvertToInt(wvm.WeightQ))
                        {
                            wvm.setJurColor = true;
                        }
                    }
                    else if (cntryCode == "CA")
                    {
                        // Canadian rows are compared in kilograms through WeightKgs, not WeightQ.
                        if (maxWeightCA != Convert.ToInt32(wvm.WeightKgs))
                        {
                            wvm.setJurColor = true;
                        }
                    }
                }
                else
                {
                    // Without the kg check, every row is compared with the US maximum, whatever
                    // its jurisdiction.
                    if (maxWeightUS != StringUtil.ConvertToInt(wvm.WeightQ))
                    {
                        wvm.setJurColor = true;
                    }
                }
            }
        }
        #endregion
    }
}
