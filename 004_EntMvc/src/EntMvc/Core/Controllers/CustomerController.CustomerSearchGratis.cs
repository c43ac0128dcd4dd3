/*
 * Handles the customer search page's postback actions and the customer details refresh actions for
 * the CustomerController. Grid selection and add-new both take the grid state string in
 * webContext.CurrentData and pass it through getCelticDecrypted. They overwrite its fourth field
 * with the chosen customer type and append the legal name. They re-encode the result and redirect
 * to ProcessRequest with the CustomerDetails display page. Proceed only validates and redisplays
 * the search view, while the details actions either redirect or rebuild the details view from the
 * parent RIN.
 */
using Microsoft.AspNetCore.Mvc;

using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Http.Extensions;
using Serilog;
using EntUICOutbound.Standard.Service;
using System.Security.Cryptography;
using Utility.Core.MVC;
using Utility.Core.Models;
using Microsoft.AspNetCore.Http;
using System.Data.Common;
using EntServiceLayer.Standard.Service.IQuery;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// Returns null, not a view, when ModelState is invalid, so the caller must handle a
        /// missing result.
        /// </summary>
        private ActionResult CustomerSearchGratis_GridCustomerSelection(Utility.Core.Models.Customer.CustomerSearchVM model)
        {
            ActionResult action = null;
            

            if (ModelState.IsValid)
            {

                webContext.CurrentData = model.grid_argument;



                if ((StringUtil.isNotBlank(model.USDOTNo)))
                {
                    // Convert.ToInt32 is used here without a TryParse guard, unlike in the add-new
                    // path.
                    webContext.UsdotNo = Convert.ToInt32(model.USDOTNo);
                }

                if ((StringUtil.isNotEmpty(webContext.CurrentData)))
                {
                    if (webContext.CurrentData.Length > 0)
                    {

                        // The decoded string must split into at least four fields, or the write to
                        // index 3 throws.
                        string[] arrGridParams = _ServiceUtil.getCelticDecrypted(webContext.CurrentData).Split(Constants.CmndStrSep);

                        arrGridParams[3] = model.CustomerTypeID;

                        string NewGridParams = string.Empty;

                        // Every field is followed by a separator, so the legal name becomes one
                        // extra field. For example, fields a,b,c,d with type C and name ACME
                        // become a,b,c,C,ACME.
                        foreach (string arrspl in arrGridParams)
                        {
                            NewGridParams = NewGridParams + arrspl + Constants.CmndStrSep;
                        }
                        NewGridParams += model.LegalName;

                        webContext.CurrentData = _ServiceUtil.getCelticEncrypted(NewGridParams);
                    }
                }



                action = RedirectToAction("ProcessRequest", ControllerName,
                    new { displayPage = ControllerConstants.DisplayPage.CustomerDetails.ToString() });
            }
            return action;
        }

        private ActionResult CustomerSearchGratis_Proceed(Utility.Core.Models.Customer.CustomerSearchVM model)
        {
            if (ModelState.IsValid)
            {
                AppErrors err = new AppErrors();
                // Service validation runs first, then the TIN errors are merged into the same
                // AppErrors.
                err = _entClientQueryService.ValidateCustomerSearchPage(ModelToDto(model), webContext.ToSessionContext());
                string TIN = model.TIN;
                err.addAppErrors(validateTin(TIN));
                // A present but empty USDOTNo is rejected with message GEN1225, which is given the
                // label and the range 1 to 999999999. A null value passes.
                if (model.USDOTNo != null && model.USDOTNo == "")
                {
                    err.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, new string[] { Utility.Standard.Resources.AppResources.lblUSDotNo, "1", "999999999" }));
                }
                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(err) != null)
                {
                    _CoreUtil.setModelErrors(err, ModelState);
                }
            }
            // The search view is returned whether or not errors were found, so this action never
            // navigates away.
            return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), model);

        }

        private ActionResult CustomerSearchGratis_AddNewCustomer(Utility.Core.Models.Customer.CustomerSearchVM model)
        {
            if ((model.USDOTNo != null) && (StringUtil.isNotBlank(model.USDOTNo.ToString())))
            {
                int usdotNo;
                // A non-numeric or out-of-range USDOTNo stops here with the search view, before
                // webContext or the grid state is touched.
                if (!Int32.TryParse(model.USDOTNo.ToString(), out usdotNo))
                {
                    AppErrors err = new AppErrors();
                    err.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1225, new string[] { Utility.Standard.Resources.AppResources.lblUSDotNo, "1", "999999999" }));
                    _CoreUtil.setModelErrors(err, ModelState);
                    return View(ControllerConstants.DisplayPage.CustomerSearch.ToString(), model);
                }
                webContext.UsdotNo = usdotNo;
            }

            if ((StringUtil.isNotEmpty(webContext.CurrentData)))
            {
                if (webContext.CurrentData.Length > 0)
                {

                    string[] arrGridParams = _ServiceUtil.getCelticDecrypted(webContext.CurrentData).Split(Constants.CmndStrSep);

                    arrGridParams[3] = model.CustomerTypeID;

                    string NewGridParams = string.Empty;

                    foreach (string arrspl in arrGridParams)
                    {
                        NewGridParams = NewGridParams + arrspl + Constants.CmndStrSep;
                    }
                    NewGridParams += model.LegalName;

                    webContext.CurrentData = _ServiceUtil.getCelticEncrypted(NewGridParams);
                }
            }

            // Account name is set in upper case only for customer types other than I, and only
            // when a legal name was given.
            if (((model.LegalName != null) && (model.CustomerTypeID != "I")))
            {
                webContext.AccountName = model.LegalName.ToUpper();
            }
            return RedirectToAction("ProcessRequest", ControllerName, 
                new { displayPage = ControllerConstants.DisplayPage.CustomerDetails.ToString() });
        }

        /// <summary>
        /// Marks the TIN, Can and USDOTNo inputs as disabled on the search view model.
        /// </summary>
        private static void SetDisabledProp(Utility.Core.Models.Customer.CustomerSearchVM model)
        {
            List<string> lstProps = new List<string>();
            lstProps.Add("TIN");
            lstProps.Add("Can");
            lstProps.Add("USDOTNo");
            model.setDisableProp(lstProps);
        }

        private ActionResult CustomerDetails_Refresh() {
                    return RedirectToAction("ProcessRequest", ControllerName, new { 
                        displayPage = ControllerConstants.DisplayPage.CustomerDetails.ToString() });
        }

        private ActionResult CustomerDetails_RefreshwithRin(Utility.Core.Models.Customer.CustomerDetailsVM model) {
            AppErrors err = new AppErrors();
            int lcs_Rin;
            // If ParentRin is not a valid integer, the RIN passed on below is 0.
            Int32.TryParse(model.ParentRin, out lcs_Rin);
           
            bindDdlCustomerDetials(model);
            // The verified flag is cleared before setLcsValues, so the refreshed RIN starts out
            // unverified.
            model.isRinVerified = false;
            setLcsValues(model, lcs_Rin);
            return View(ControllerConstants.DisplayPage.CustomerDetails.ToString(), model);
        
        }
    }
}
