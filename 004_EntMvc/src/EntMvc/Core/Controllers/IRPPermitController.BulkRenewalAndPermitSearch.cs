/*
 * Serves two IRP permit screens on this controller: bulk permit renewal search and permit search.
 * The Handle methods bind the posted form into a view model and dispatch on the pressed button
 * name to Load, Proceed, GridSelect or Quit helpers, then pass the chosen result's model name to
 * _CoreUtil.DoWebProLogicForIrpOO. Two JSON endpoints serve paged rows in the DataTables format
 * for the bulk renewal grids, one per account and one per permit. Each row carries a '#'-joined
 * key passed through getZenleVikForUrl. The GridSelect handlers reverse it with
 * getCelticDecrypted, copy its fields into webContext and redirect through ProcessRequest.
 * Validation writes into the controller's shared appErrors field, which each Validate method
 * clears before use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System.Text.Json;

using System.Linq.Expressions;

using Utility.Core.MVC;

using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;

using Utility.Core.Util;
using Utility.Core.Extensions;
using Utility.Standard.Dto;
using Utility.Standard.Dto.OO;
using Utility.Standard.Vo;
using Utility.Standard.Util;

using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models.Permit;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Core.Models.OO;
using Utility.Standard.Extensions;
using Utility.Standard.Vo.Enterprise;

using EntUICOutbound.Standard.Service.IQuery;

namespace EntMvc.Core.Controllers
{
   public partial class IRPPermitController : BaseController
   {
      #region" Permit Renewal"///////
      /// <summary>
      /// Returns one page of permit rows for the bulk renewal detail grid as JSON. It reads the
      /// filters from the posted form, fetches one block from the query service, marks repeated
      /// values in column 0, and turns each row into a string array whose last cell is the encoded
      /// row key.
      /// </summary>
      public ActionResult getDataForBulkRenewalPermitDetails(JQueryDataTableParamModel param)
      {
         BulkRenewalPermitDetailsVM model = new BulkRenewalPermitDetailsVM();
         AppErrors appErrors = new AppErrors();
         // A blank filter becomes -1 for numbers or an empty string for text. A non-blank value
         // that is not an integer makes Convert.ToInt32 throw FormatException.
         int AccountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
         string LegalName = Request.Form["LegalName"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["LegalName"]);
         int PermitYear = Request.Form["PermitYear"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["PermitYear"]);
         string PermitType = Request.Form["PermitType"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["PermitType"]);
         int ExpYear = Request.Form["PermitExpYear"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["PermitExpYear"]);
        
         int totalElements = -1;
         SortDirection sortDirection = (SortDirection)1;
         string sortExpression = string.Empty;
         // These are the candidate sort columns handed to _CoreUtil. If it yields a blank
         // expression, the query falls back to PERMIT_NBR just below.
         string[] sortFields = { "PERMIT_NBR", "PERMIT_ISSUE_TS", "VIN_ID", "MAKE", "MODEL_CCYY", "PERMIT_EFF_DT" };
         this._CoreUtil.getSortExpressionsForDataTable(Request, param, sortFields, out sortExpression, out sortDirection);
         if (StringUtil.isBlank(sortExpression))
         {
            sortExpression = "PERMIT_NBR";
         }
            // Turns the zero-based row offset into a one-based page number. If BLOCK_SIZE were 25,
            // an offset of 50 gives 50/25+1 = 3. Integer division rounds an offset that is not a
            // multiple of the block size down to the page containing it.
            int val = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            int recordCount = -1;

            // This endpoint and getDataForBulkRenewalPermit call the same query method. They
            // differ in the year argument and in the resource label passed last. recordCount comes
            // back by ref and becomes the grid's total.
            DataSet ds3 = this._PermitQueryService.getDataForPermitBulkRenewal(AccountNo,
                  PermitType, ExpYear, LegalName, val, sortExpression,
                   sortDirection, int.Parse(Constants.UtilSettings.BLOCK_SIZE), ref recordCount, AppResources.lblDetails);

            DataSet ds = new DataSet();
            // Distinct PERMIT_NBR values of this page, one row each, which serve as the keys for
            // the duplicate pass below.
            ds.Tables.Add(ds3.Tables[0].DefaultView.ToTable(true, "PERMIT_NBR"));

            // For each distinct value, the first row of ds3 whose column 0 matches is left alone,
            // since j moves from 0 to 1. Every later match has column 0 overwritten with -1.
            // Example: column 0 values A, A, B, A become A, -1, B, -1.
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
               for (int j = 0, n = 0; n < ds3.Tables[0].Rows.Count; n++)
               {
                  if (ds3.Tables[0].Rows[n][0].ToString() == ds.Tables[0].Rows[i][0].ToString())
                  {
                     if (j == 0)
                     {
                        j = j + 1;
                        continue;

                     }
                     else
                     {
                        ds3.Tables[0].Rows[n][0] = -1;
                     }
                  }
               }
            }
            // Commits the -1 edits so every row reads as unchanged before projection.
            ds3.AcceptChanges();

            var modelData = new object();
            if (ds3 != null)
            {
               // Each row becomes an empty first cell, the display fields, then the encoded key
               // CAN#PERMIT_NBR#SUP_NBR#PERMIT_EFF_DT. A DBNull date converts to
               // DateTime.MinValue, while a DBNull in a field read with a bare ToString throws.
               // The Select is deferred, so such exceptions surface while Json serializes the
               // result.
               modelData = ds3.Tables[0].AsEnumerable()
                     .Select(t => new[]
                     {
                       "",
                       t.Field<object>("PERMIT_NBR").ToString(),
                       Convert.ToDateTime(t.Field<object>("PERMIT_ISSUE_TS")).ToString(Constants.FullDateFormat),
                       t.Field<object>("VIN_ID").ToString(),
                       t.Field<object>("MAKE").ToString(),
                       t.Field<object>("MODEL_CCYY").ToString(),
                       Convert.ToDateTime(t.Field<object>("PERMIT_EFF_DT")).ToString(Constants.FullDateFormat),

                       _ServiceUtil.getZenleVikForUrl(t.Field<object>("CAN").ToString()
                               + "#" + t.Field<object>("PERMIT_NBR").ToString()
                               + "#" + (t.Field<object>("SUP_NBR") ?? string.Empty).ToString()
                               + "#" + (t.Field<object>("PERMIT_EFF_DT") ?? string.Empty).ToString())
                  });
            }
            // totalElements stays -1 unless the service reports a positive count, and that -1 is
            // then sent as both totals.
            if (recordCount > 0)
            {
               totalElements = recordCount;
            }
            // sEcho is returned unchanged so the grid can pair the reply with its request.
            // IsOverSideLimit is true only when the total exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
               sEcho = param.sEcho,
               iTotalRecords = totalElements,
               iTotalDisplayRecords = totalElements,
               aaData = modelData,
               IsOverSideLimit = (totalElements > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });

         
     }
     /// <summary>
     /// Entry point for the bulk renewal search page. It binds the posted form into a new view
     /// model, blocking on the async binder with Wait. On postback it dispatches on the button
     /// name; otherwise it reloads the page with the bound model. BACK and any unlisted button
     /// leave the result null, and that null is still handed to getModelNameFromActionResult.
     /// </summary>
     private ActionResult HandlePermitBulkRenewalSearch(IFormCollection incommingFormCollection)
     {
        PermitBulkRenewalSearchVM model = new PermitBulkRenewalSearchVM();
       
        ActionResult redirectResult = null;
        this.TryUpdateModelAsync<PermitBulkRenewalSearchVM>(model).Wait();

           if (this.IsPostBack)
           {
            switch (model.form_button_Name)
            {
               case Buttons.PROCEED:
                  redirectResult = this.PermitBulkRenewalSearch_Proceed(model);
                  break;

               case Buttons.RESET:
                  // Reset discards the bound values by loading a brand-new model with the grid
                  // hidden.
                  PermitBulkRenewalSearchVM permitBulkRenewSearch = new PermitBulkRenewalSearchVM();
                  permitBulkRenewSearch.IsDisplayGrid = false;
                  redirectResult = this.PermitBulkRenewalSearch_Load(permitBulkRenewSearch);
                  break;

               case Buttons.GRID_SELECT:
                  redirectResult = this.PermitBulkRenewalSearch_GridSelect(model);
                  break;
               case Buttons.QUIT:
                  redirectResult = this.Quit();
                  break;

               case Buttons.BACK:
                  break;
            }

            }
            else
           { // for refreshing bulk renewal
               redirectResult = this.PermitBulkRenewalSearch_Load(model);
           }
         // Runs after every branch, using the model name taken from whichever result was chosen.
         this._CoreUtil.DoWebProLogicForIrpOO(false, false,  this._CoreUtil.getModelNameFromActionResult(redirectResult),this.webContext);

         return redirectResult;
     }
      /// <summary>
      /// Clears ModelState so earlier posted values and errors do not override the model when the
      /// view renders. It also refills the permit type list on each render.
      /// </summary>
      private ActionResult PermitBulkRenewalSearch_Load(PermitBulkRenewalSearchVM model)
      {
         this.ModelState.Clear();
         model.PermitTypeList = this.BindDropDownBulkRenewal();
                  
              return View(DisplayPage.PermitRenewal.ToString(), model);
      }
      /// <summary>
      /// Keeps only the permit types from GetPermitTypes whose RenewalF equals Y, ignoring case.
      /// </summary>
      private List<SelectListItem> BindDropDownBulkRenewal()
      {
         CdPmtTypeDto[] cdPmtTypeDtoArr = this.GetPermitTypes(false, false);
         cdPmtTypeDtoArr = cdPmtTypeDtoArr.Where(p => StringUtil.equalsIgnoreCase(p.RenewalF, "Y")).ToArray();
         return Constants.AppUtil.getPermitTypeSelectListItemsWithCode(cdPmtTypeDtoArr, true, "").ToSelectListItems();
      }     
      /// <summary>
      /// Validates the bulk renewal criteria and re-renders the same page. The grid is switched on
      /// only when no error was found.
      /// </summary>
      private ActionResult PermitBulkRenewalSearch_Proceed(PermitBulkRenewalSearchVM model)
      {
         this.ModelState.Clear();
         model.PermitTypeList = this.BindDropDownBulkRenewal();
         AppErrors appErrors = new AppErrors();
         int AccountNo = -1;
         // A given account number is stored in webContext.AccountNumber before validation, so it
         // stays set even when validation fails. webContext.PermitType is stored the same way, as
         // an empty string when absent.
         if (model.AccountNo != null)
         {
            AccountNo = StringUtil.ConvertToInt(model.AccountNo);
            this.webContext.AccountNumber = AccountNo;
         }
         int PermitYear = -1;
         if (model.PermitYear != null)  PermitYear = StringUtil.ConvertToInt(model.PermitYear);         
         string LegalName = model.LegalName ?? string.Empty;
         string PermitType = model.PermitType ?? string.Empty;
         this.webContext.PermitType = PermitType;
         int iVehicleSearch;
         iVehicleSearch = Constants.UtilSettings.BlockSize;
         string from = model.AccountNo==null ? "0": model.AccountNo;
         // With no account, year, legal name or permit type, ENTCLT105 is added and account
         // validation is skipped. Otherwise the errors come only from
         // ValidateBulkRenewalPermitSearch.
         if ((AccountNo == -1 && PermitYear == -1 && StringUtil.isEmptyTrim(LegalName) && StringUtil.isEmptyTrim(PermitType)))
         {
            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
         }
         else
         {
            appErrors = this.ValidateBulkRenewalPermitSearch(model);

         }     
         // A null from extractErrors is treated as no errors. Any errors are copied into
         // ModelState for display next to the fields.
         if ((Constants.AppUtil.extractErrors(appErrors) != null))
         {
            this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            model.IsDisplayGrid = false;
         }
         else
         {
            model.IsDisplayGrid = true;
         }
         return View(DisplayPage.PermitRenewal.ToString(), (object) model);
      }
      /// <summary>
      /// Clears the controller's shared appErrors field, refills it from ValidatePermitAdminSearch
      /// on the account number, and returns that field.
      /// </summary>
      private AppErrors ValidateBulkRenewalPermitSearch(PermitBulkRenewalSearchVM model)
      {
         this.appErrors.clear();
         this.appErrors = this.ValidatePermitAdminSearch(model.AccountNo,this.appErrors);
         return this.appErrors;
      }
      private ActionResult PermitBulkRenewalSearch_GridSelect(PermitBulkRenewalSearchVM model)
      {
         // called on clicking the registrant name in bulk renewal grid.. move to the next page..
         ActionResult redirectResult = null;
         // With invalid ModelState the page is redrawn and webContext is left untouched.
         if (this.ModelState.IsValid)
         {
            // Expects the key built in getDataForBulkRenewalPermit:
            // CAN#PERMIT_CCYY#PERMIT_TYPE#BUS_NAME#PERMIT_EXP_DT, encrypted for a URL (so URL-decoded
            // first). A key with fewer than five fields throws IndexOutOfRange below.
            string[] decryptedStrings = _ServiceUtil.getCelticDecrypted(System.Web.HttpUtility.UrlDecode(model.grid_argument)).ToString().Split('#');

            // A non-numeric account field makes Convert.ToInt32 throw. Both PermitCcYy and
            // FleetExpCcYy take the second key field, and PermitYear takes the fifth.
            this.webContext.AccountNumber = Convert.ToInt32(Convert.ToString(decryptedStrings[0]));
            this.webContext.AccountNumber = Convert.ToInt32(Convert.ToString(decryptedStrings[0]));
            this.webContext.PermitCcYy = StringUtil.ConvertToShort(Convert.ToString(decryptedStrings[1]));
            this.webContext.FleetExpCcYy = StringUtil.ConvertToShort(Convert.ToString(decryptedStrings[1]));
            this.webContext.PermitType = Convert.ToString(decryptedStrings[2]);
            this.webContext.RegistrantName = Convert.ToString(decryptedStrings[3]);
            this.webContext.PermitYear = StringUtil.ConvertToShort(Convert.ToString(decryptedStrings[4]));   
            // The account taken from the key is checked again through ValidatePermitAdminSearch,
            // using the shared appErrors field.
            this.appErrors = ValidatePermitAdminSearch(Convert.ToString(this.webContext.AccountNumber), appErrors);
            if ((Constants.AppUtil.extractErrors(this.appErrors) == null))
            {
               // On success the page redirects to ProcessRequest with the detail page name. The
               // selected row's values travel to that page only through webContext.
               redirectResult = this.RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.PermitRenewal_df_IRPMULTIPLERENEWALDET.ToString() });
            }
            // On errors the search page is redrawn with the grid kept visible.
            if ((Constants.AppUtil.extractErrors(this.appErrors) != null))
            {
               this._CoreUtil.setModelErrors(this.appErrors, this.ModelState);
               model.IsDisplayGrid = true;
               redirectResult = View(DisplayPage.PermitRenewal.ToString(), (object) model);
            }
         }
         else
         {
            redirectResult = View(DisplayPage.PermitRenewal.ToString(), (object) model);
         }
         return redirectResult;
      }

      #endregion"

      #region" Permit Bulk Renewal Details"///////
      /// <summary>
      /// Serves the account-level bulk renewal grid. Paging, totals and duplicate marking match
      /// getDataForBulkRenewalPermitDetails, but duplicates are keyed on CAN. This endpoint passes
      /// the permit year instead of the expiry year and applies no default sort column when none is
      /// sent.
      /// </summary>
      public ActionResult getDataForBulkRenewalPermit(JQueryDataTableParamModel param)
      {
         PermitBulkRenewalSearchVM model = new PermitBulkRenewalSearchVM();
         AppErrors appErrors = new AppErrors();
         int AccountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["AccountNo"]);
         string LegalName = Request.Form["LegalName"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["LegalName"]);
         int PermitYear = Request.Form["PermitYear"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["PermitYear"]);
         string PermitType = Request.Form["PermitType"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["PermitType"]);
         string ExpYear = Request.Form["PermitExpYear"].ToString().Trim() == string.Empty ? string.Empty : Convert.ToString(Request.Form["PermitExpYear"]);

         int totalElements = -1;
         SortDirection sortDirection = (SortDirection)1;
         string sortExpression = string.Empty;

         string[] sortFields = { "CAN", "BUS_NAME", "PERMIT_TYPE", "PERMIT_CCYY", "PERMIT_EXP_DT" };
         this._CoreUtil.getSortExpressionsForDataTable(Request, param, sortFields, out sortExpression, out sortDirection);

         int val = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
         int recordCount = -1;

         DataSet ds3 = this._PermitQueryService.getDataForPermitBulkRenewal(AccountNo,
               PermitType, PermitYear, LegalName, val, sortExpression,
                sortDirection, int.Parse(Constants.UtilSettings.BLOCK_SIZE), ref recordCount, AppResources.btnSearch);

         DataSet ds = new DataSet();
         // Distinct CAN values. The loop below leaves the first row of each account as it is and
         // sets column 0 of that account's later rows to -1.
         ds.Tables.Add(ds3.Tables[0].DefaultView.ToTable(true, "CAN"));

         for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
         {
            for (int j = 0, n = 0; n < ds3.Tables[0].Rows.Count; n++)
            {
               if (ds3.Tables[0].Rows[n][0].ToString() == ds.Tables[0].Rows[i][0].ToString())
               {
                  if (j == 0)
                  {
                     j = j + 1;
                     continue;

                  }
                  else
                  {
                     ds3.Tables[0].Rows[n][0] = -1;
                  }
               }
            }
         }
         ds3.AcceptChanges();

         var modelData = new object();
         if (ds3 != null)
         {
            // PERMIT_EXP_DT is shown with its default ToString rather than a fixed date format.
            // The last cell encodes the five-field key that PermitBulkRenewalSearch_GridSelect
            // splits on '#'. A '#' inside BUS_NAME adds an extra field, so the fifth field read
            // there would no longer be PERMIT_EXP_DT.
            modelData = ds3.Tables[0].AsEnumerable()
                  .Select(t => new[]
                  {
                       "",
                       t.Field<object>("CAN").ToString(),
                       t.Field<object>("BUS_NAME").ToString(),
                       t.Field<object>("PERMIT_TYPE").ToString(),
                       t.Field<object>("PERMIT_CCYY").ToString(),
                       t.Field<object>("PERMIT_EXP_DT").ToString(),

                       _ServiceUtil.getZenleVikForUrl(t.Field<object>("CAN").ToString()
                               + "#" + t.Field<object>("PERMIT_CCYY").ToString()
                               + "#" + (t.Field<object>("PERMIT_TYPE") ?? string.Empty).ToString()
                               + "#" + (t.Field<object>("BUS_NAME") ?? string.Empty).ToString()
                               + "#" + t.Field<object>("PERMIT_EXP_DT").ToString())
                  });
         }

         // Uses the same -1 fallback for the totals as the detail grid.
         if (recordCount > 0)
         {
            totalElements = recordCount;
         }
         return Json(new
         {
            sEcho = param.sEcho,
            iTotalRecords = totalElements,
            iTotalDisplayRecords = totalElements,
            aaData = modelData,
            IsOverSideLimit = (totalElements > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
         });

      }
      #endregion"
      #region" Permit Search"///////
      /// <summary>
      /// Entry point for the permit search page, shaped like HandlePermitBulkRenewalSearch. On
      /// postback the bound model is dispatched by button name; a first visit gets an empty page
      /// with its required fields marked.
      /// </summary>
      private ActionResult HandlePermitSearch(IFormCollection incommingFormCollection)
      {
         PermitSearchVM model = new PermitSearchVM();
         ActionResult redirectResult = null;
         this.TryUpdateModelAsync<PermitSearchVM>(model).Wait();

            if (this.IsPostBack)
            {
               switch (model.form_button_Name)
               {
                  case Buttons.PROCEED:
                     redirectResult = this.PermitSearch_Proceed(model);
                     break;
                  case Buttons.RESET:
                     // Reset redirects to ProcessRequest for the search page instead of rendering,
                     // so the next request starts over from that action.
                     redirectResult = this.PermitSearch_Refresh();
                     break;
                  case Buttons.QUIT:
                     redirectResult = this.Quit();
                     break;
                  case Buttons.BACK:
                     break;
                  case Buttons.GRID_SELECT:
                     redirectResult = this.PermitSearch_GridSelect(model);
                     break;
               }

            }
            else
            { //initial navigation..
               redirectResult = this.PermitSearch();
            }
         this._CoreUtil.DoWebProLogicForIrpOO(false, false, this._CoreUtil.getModelNameFromActionResult(redirectResult), this.webContext);


         return redirectResult;
      }
      /// <summary>
      /// Not routable as an action. The passed model is replaced by a new one, so the page always
      /// opens empty. Both paths render the same view; the only extra step runs for
      /// IRPUNLADENWGTPERMIT and passes the new model's AccountNo.
      /// </summary>
      [NonAction]
      public ActionResult PermitSearch_Load(PermitSearchVM model)
      {
         model = new PermitSearchVM();

         ActionResult mainSchemaPage = View(DisplayPage.PermitSearch.ToString(), model);

         if (this.ModelState.IsValid)
         {
            AppErrors appErrors = new AppErrors();
            this.ModelState.Clear();
            if (this.webContext.SupplementDesc == "IRPUNLADENWGTPERMIT")
            {
               this._CoreUtil.DoWebProLogicForIrpOO(false, false, model.AccountNo, this.webContext);
            }
            

            if (!this.IsPostBack)
            {
               mainSchemaPage = View(DisplayPage.PermitSearch.ToString(), model);
            }
         }
         return mainSchemaPage;
      }
      /// <summary>
      /// Validates the criteria and looks up matching clients. For a single match on one of three
      /// supplement types, it stores the account and goes straight to permit issuance. Every other
      /// outcome renders the search page.
      /// </summary>
      [NonAction]
      private ActionResult PermitSearch_Proceed(PermitSearchVM model)
      {
         logger.debug("Entering in PermitSearchPage.PermitSearch_Proceed()");
         // Built first from the same model instance, so the isDisplayGrid value set near the end
         // still reaches the rendered page.
         ActionResult displayPage = View(DisplayPage.PermitSearch.ToString(), (object) model);
         AppErrors appErrors = new AppErrors();
         if (this.ModelState.IsValid)
         {
            this.ModelState.Clear();
            appErrors.clear();
            // Errors left in webContext.AppErrors by an earlier step are shown here once and then
            // cleared.
            appErrors.addAppErrors(this.webContext.AppErrors.Get());
            this.webContext.AppErrors.Clear();
            // ValidatePermitSearch returns the shared appErrors, whose errors are added to
            // whatever was collected just above.
            appErrors.addAppErrors(ValidatePermitSearch(model));
            string tinAsString = model.TIN;
            // validateTin returns its own new AppErrors, so its errors are added to the ones
            // already gathered.
            appErrors.addAppErrors(this.validateTin(tinAsString));
            if ((Constants.AppUtil.extractErrors(appErrors) != null))
            {
               this._CoreUtil.setModelErrors(appErrors, this.ModelState);
               return View(DisplayPage.PermitSearch.ToString(), (object)model);
            }
            int tin = model.USDOTNo != null ? Convert.ToInt32(model.USDOTNo) : 0;
            int usdot = model.TIN != null ? Convert.ToInt32(model.TIN) : 0;
            int can = model.AccountNo != null ? Convert.ToInt32(model.AccountNo) : 0;
            string legalName = model.LegalName != null ? model.LegalName.Trim() : "";
            string dba = model.DBA!=null ? model.DBA.Trim() : string.Empty;
            // FEIN is passed as -1, the value this file uses for a blank numeric filter. The query
            // asks for page 1, sorted by CAN, with BLOCK_SIZE rows.
            long fein = -1;
            int recordCount = -1;
            DataSet dsClientList = this._entClientQueryService.getDsClientDtoFor(can, usdot, tin, fein, legalName, dba, "","",1,
              "CAN", (SortDirection)1, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE),ref recordCount);
            if (dsClientList.Tables[0].Rows.Count == 1)
            {
               if ((Constants.AppUtil.extractErrors(appErrors) == null))
               {
                  this.webContext.PermitType = "I";
                  int canPermitSearch = Convert.ToInt32(dsClientList.Tables[0].Rows[0]["CAN"]);
                  // For IRPUNLADENWGTPERMIT, IRPHAZARDOUSMATERIALSPERMIT or
                  // IRPHAZARDOUSWASTEPERMIT, matched ignoring case, the found CAN becomes
                  // webContext.AccountNumber and the user is sent to issuance.
                  if (StringUtil.equalsIgnoreCaseOr(this.webContext.SupplementDesc, new []{ "IRPUNLADENWGTPERMIT",  "IRPHAZARDOUSMATERIALSPERMIT" , "IRPHAZARDOUSWASTEPERMIT" }))
                  {
                     this.webContext.AccountNumber = Convert.ToInt32(canPermitSearch);
                      displayPage = RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.PermitIssuance.ToString() });

                  }

               }

            }
            if ((Constants.AppUtil.extractErrors(appErrors) != null))
            {
               this._CoreUtil.setModelErrors(appErrors, this.ModelState);
               model.isDisplayGrid = false;
               return View(DisplayPage.PermitSearch_df_IRRQUICK.ToString(), (object)model);
            }
            // Zero matches, several matches, or a single match on another supplement type all end
            // here with the grid shown.
            model.isDisplayGrid = true;
         }
         logger.debug("Ending PermitSearchPage.PermitSearch_Proceed()");
         return displayPage;        
      }
      /// <summary>
      /// Builds the first-visit page: an empty model, the grid hidden, and AccountNo and FleetNo
      /// flagged as required.
      /// </summary>
      private ActionResult PermitSearch()
      {
         PermitSearchVM model = new PermitSearchVM();
         model.isDisplayGrid = false;
         this.ModelState.Clear();
         PermitSearch_SetRequiredFieldValidation(model);
         return View(DisplayPage.PermitSearch.ToString(), (object)model);
      }
      private void PermitSearch_SetRequiredFieldValidation(PermitSearchVM model)
      {
         List<string> requiredFields = new List<string>();
         // Property names come from lambda selectors through _PermitSearchVM.cNameFor.
         requiredFields.Add(_PermitSearchVM.cNameFor(a => a.AccountNo).ToString());
         requiredFields.Add(_PermitSearchVM.cNameFor(a => a.FleetNo).ToString());
         model.setRequiredProps(requiredFields);
      }
      private ActionResult PermitSearch_Refresh()
      {
         return this.RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.PermitSearch.ToString() });
      }
      
      private void PermitSearch_InitModelState(PermitSearchVM model)
      {
         this.RequiredPropList[_PermitSearchVM.cIdForController(m => m.AccountNo).ToString()] = true;
      }     
      private ActionResult returnPermitsearch(PermitSearchVM model)
      {
         return View("~/Views/IRPPermit/PermitSearch.cshtml", (object)model);
      }
      /// <summary>
      /// Collects every failing rule rather than stopping at the first. Errors go into the
      /// controller's shared appErrors field, which is cleared at the start.
      /// </summary>
      private AppErrors ValidatePermitSearch(PermitSearchVM model)
      {
         
         this.appErrors.clear();
         // A USDOT number that converts to 0 gets the range message with bounds 1 and 999999999;
         // the account number check below works the same way.
         if (model.USDOTNo != null && StringUtil.ConvertToInt(model.USDOTNo)==0)
         {
            this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, AppResources.lblUSDotNo, "1", "999999999"));
         }
         // ENTCLT105 is added only when all five criteria are null. Only null counts as absent in
         // this check.
         if (model.TIN == null  && model.USDOTNo == null && model.AccountNo ==null && model.LegalName == null && model.DBA==null)
         {
            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
         }
         if (model.AccountNo != null)
         {
            if (StringUtil.ConvertToInt(model.AccountNo) == 0)
            {
               this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, AppResources.lblAccountNo, "1", "999999999"));
            }
         }

         AccountDto account = new AccountDto();
         // IRPUNLADENWGTPERMIT requires an account. A missing client adds ENTPERMIT20, and client
         // type S adds IRPACC30 with the client's Can1. The account record is fetched either way
         // for the status check below.
         if (this.webContext.SupplementDesc == "IRPUNLADENWGTPERMIT")
         {
            if (StringUtil.isBlank(model.AccountNo))
            {
               this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT00"));
            }
            else
            {
               EntClientDto entClientDto = this._entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(model.AccountNo));
               if (entClientDto == null)
                  this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT20"));
               else if (StringUtil.equalsIgnoreCase(entClientDto.getClientType(), "S"))
               {
                  this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC30, entClientDto.Can1.ToString()));
               }
               account = _searchVehForPermitQuery.fetchAccount(StringUtil.ConvertToInt(model.AccountNo));
               
            }
         }
         // TEMPORARY BREAKDOWN PERMIT also requires an account, without the client type check, and
         // additionally requires FleetNo.
         if (this.webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
         {
            if (StringUtil.isBlank(model.AccountNo))
            {
               this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT00"));
            }
            else {
               EntClientDto entClientDto = this._entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(model.AccountNo));
               if (entClientDto == null)
                  this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT20"));

               account = _searchVehForPermitQuery.fetchAccount(StringUtil.ConvertToInt(model.AccountNo));
            }
            if (StringUtil.isBlank(model.FleetNo))
            {
               this.appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT18"));
            }
         }
         // Runs for every search. account starts as a new AccountDto and is replaced only in the
         // two supplement branches; a null from fetchAccount skips the check. Status L adds
         // ENTPERMIT17.
         if (account != null && StringUtil.equalsIgnoreCase(account.AcStatusInd, "L"))
         {
            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT17"));
         }
         return appErrors;
      }
      /// <summary>
      /// Checks an optional TIN. Null or blank adds nothing; otherwise the TIN must be exactly nine
      /// characters and must not convert to 0, and both errors can be reported together. Example:
      /// 12345 gets the length error, while a nine-character value converting to 0 gets only the
      /// range error.
      /// </summary>
      public AppErrors validateTin(string TIN)
      {
         AppErrors errors = new AppErrors();
         TIN = TIN ?? string.Empty;
         if (TIN != null)
         {
            if (!StringUtil.isEmptyTrim(TIN))
            {
               if (TIN.Length != 9)
               {
                  errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1352, AppResources.lblTin));
               }
               if (StringUtil.ConvertToInt(TIN) == 0)
               {
                  errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, AppResources.lblTin, "000000001", "999999999"));
               }
            }
         }
         return errors;
      }
      /// <summary>
      /// Handles a row click in PermitSearchGrid. Any other grid target leaves the result null.
      /// </summary>
      private ActionResult PermitSearch_GridSelect(PermitSearchVM model)
      {
         ActionResult redirectResult = null;
         if (this.ModelState.IsValid)
         {
             switch (model.grid_target)
             {
                 case "PermitSearchGrid":
                     // The row key is decrypted as given, without URL decoding, and split on '#'.
                     // It needs at least seven fields, or an IndexOutOfRangeException follows.
                     // Indexes 0, 1, 2, 4, 5 and 6 are copied into webContext; index 3 is not
                     // read.
                     string decryptedString = _ServiceUtil.getCelticDecrypted(model.grid_argument);
                     string[] splittedRowData = decryptedString.Split('#');
                     int? canNo = StringUtil.ConvertToInt(splittedRowData[0]);
                     this.webContext.AccountNumber = StringUtil.ConvertToInt(splittedRowData[0]);
                     this.webContext.FleetNumber = StringUtil.ConvertToShort(splittedRowData[1]);
                     this.webContext.OldFleetExpCcYy = StringUtil.ConvertToShort(splittedRowData[2]);
                     this.webContext.OldVehId = splittedRowData[4];
                     this.webContext.OldVinId = splittedRowData[5];
                     this.webContext.OldFleetExpMm = StringUtil.ConvertToShort(splittedRowData[6]);
                     // When IrpFunction is NEW_OPA, ignoring case, the flow goes to
                     // PermitRenewalOPAInquiryD4. Otherwise it goes to permit issuance.
                     if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "NEW_OPA"))
                     {
                         redirectResult = RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.PermitRenewalOPAInquiryD4.ToString() });

                     } else
                     {
                         redirectResult = RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.PermitIssuance.ToString() });   
                     }
                   break;
                 default:
                     break;
             }
         }
         else
         {
             // With invalid ModelState, the quick-search view variant is redrawn with the posted
             // values.
             redirectResult = View(DisplayPage.PermitSearch_df_IRRQUICK.ToString(),(object)model);
         }
         return redirectResult;
      }      
      #endregion"

   }//EOF
}//EON
