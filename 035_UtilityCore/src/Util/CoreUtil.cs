/*
 * Gives an ASP.NET Core MVC web layer a set of shared helpers. It turns application errors into
 * ModelState entries keyed by a one-letter type code, serves files from disk, turns DataTables
 * sort fields into an ORDER BY fragment, builds drop-down option lists, renders Razor views to
 * strings and hands report requests to the service layer. The largest part, the two DoWebProLogic
 * methods, edits a view model in place according to the session's role and account: it fills the
 * account number and builds the lists of required and disabled field names. The class keeps only
 * its two injected helpers, so every call works on whatever the passed model and session hold at
 * that moment.
 */
using iTextSharp.text.pdf;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Primitives;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using GenServiceLayer.Standard.Interface;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.AddDecals;
using Utility.Core.Models.Audit;
using Utility.Core.Models.AuditTaxReturn;
using Utility.Core.Models.AuditTracking;
using Utility.Core.Models.CloseAccountQueue;
using Utility.Core.Models.Customer;
using Utility.Core.Models.Dashboard;
using Utility.Core.Models.Document;
using Utility.Core.Models.ErrorCorr;
using Utility.Core.Models.FTAXAccount;
using Utility.Core.Models.FTAXLocation;
using Utility.Core.Models.FTAXReprint;
using Utility.Core.Models.FTAXTaxReturn;
using Utility.Core.Models.Fleet;
using Utility.Core.Models.IRPAccount;
using Utility.Core.Models.IFTAAccount;
using Utility.Core.Models.IFTAFleet;
using Utility.Core.Models.IFTACredentialAssignment;
using Utility.Core.Models.IFTAReprint;
using Utility.Core.Models.IFTASupplement;
using Utility.Core.Models.JurisdictionFeeInquiry;
using Utility.Core.Models.Mileage;
using Utility.Core.Models.OO.Account;
using Utility.Core.Models.OO.Certificate;
using Utility.Core.Models.OO.Inquiry;
using Utility.Core.Models.OO.Permit;
using Utility.Core.Models.OO.Reprint;
using Utility.Core.Models.OO.Transaction;
using Utility.Core.Models.OO.Vehicle;
using Utility.Core.Models.OO.WIP;
using Utility.Core.Models.OO.WebProcessing;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Permit;
using Utility.Core.Models.Reprint;
using Utility.Core.Models.ReprintIrp;
using Utility.Core.Models.Supplement;
using Utility.Core.Models.TaxReturn;
using Utility.Core.Models.Vehicle;
using Utility.Core.Models.WIP;
using Utility.Core.Models.WeightGroup;
using Utility.Core.Models.WebProcessing;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Extensions;
using IRPAccount = Utility.Core.Models.IRPAccount;
using FTAXAccount = Utility.Core.Models.FTAXAccount;
using IFTAAccount = Utility.Core.Models.IFTAAccount;
using IFTAReprint = Utility.Core.Models.IFTAReprint;
using IFTACredentialAssignment = Utility.Core.Models.IFTACredentialAssignment;
using TaxReturn = Utility.Core.Models.TaxReturn;
using OO = Utility.Core.Models.OO;
using Permit = Utility.Core.Models.Permit;
using FTAXLocation = Utility.Core.Models.FTAXLocation;
using FTAXTaxReturn = Utility.Core.Models.FTAXTaxReturn;
using Fleet = Utility.Core.Models.Fleet;

namespace Utility.Core.Util
{
    /// <summary>
    /// Implements ICoreUtil. Apart from the two read-only helper references set in the constructor,
    /// no field is ever written, so every result depends only on the arguments and on those two
    /// helpers.
    /// </summary>
    public class CoreUtil : ICoreUtil
    {
        /// <summary>
        /// Supplies the jurisdiction and code-table option lists. The two WithOutCode methods take
        /// its items and rebuild them as SelectListItemVo lists.
        /// </summary>
        private readonly Utility.Standard.Interface.IAppUtil _AppUtil;

        /// <summary>
        /// Does the report work behind both ShowOrPrintReport overloads. This class only converts
        /// the session context before that call and copies values back after it.
        /// </summary>
        private readonly GenServiceLayer.Standard.Interface.IServiceUtil _ServiceUtil;

        

        #region construct  

        /// <summary>
        /// Stores both helpers without checking them. A null argument only shows up later, as a
        /// NullReferenceException in whichever method first uses that helper.
        /// </summary>
        public CoreUtil(Utility.Standard.Interface.IAppUtil appUtil, GenServiceLayer.Standard.Interface.IServiceUtil serviceUtil)
        {
            this._AppUtil = appUtil;
            this._ServiceUtil = serviceUtil;
            
        }

        #endregion        

        #region attribute


        #endregion 

        #region method site

        /// <summary>
        /// Copies each AppError returned by getIrpError into ModelState. The key is the one-letter
        /// type code from getErrorMessageType, not a property name. Several messages with the same
        /// code collect under one key: two hard errors and one warning give key "E" with two
        /// messages and key "W" with one. When mcsErrors has no entries, ModelState is left
        /// untouched.
        /// </summary>
        public void setModelErrors(Utility.Standard.Util.AppErrors mcsErrors, ModelStateDictionary modelState)
        {
            if (mcsErrors.size() > 0)
            {
               
                foreach (Utility.Standard.Util.AppError error in mcsErrors.getIrpError())
                {
                    string errorMessageType = null;
                    string message = error.getMessage();

                    // message is passed by ref because getErrorMessageType may rewrite it. The
                    // rewritten text, not the original, is what goes into ModelState.
                    errorMessageType = getErrorMessageType(error, ref message);
                    modelState.AddModelError(errorMessageType, message);
                }
            }
        }
        /// <summary>
        /// Classifies an error in a fixed order: overridable first, then hard error, then text
        /// markers in the message. An error that is both overridable and an error therefore gets
        /// "O", not "E". Only the last branch reads the message, and only that branch can change
        /// the ref argument.
        /// </summary>
        public string getErrorMessageType(AppError appError, ref string message)
        {
            string errorMessageType = null;
            if (appError.IsOverridable)
            {
                errorMessageType = "O";
            }
            else if (appError.isError())
            {
                errorMessageType = "E";
            }
            else
            {
                // A non-error message still tagged "[E]" is demoted: every "[E]" in the text
                // becomes "[W]" and the type is "W". For example, "[E] Weight missing" comes back
                // as "[W] Weight missing" with type "W", while "Fleet updated", which has neither
                // marker, gets "I". The message must not be null here, because Contains is called
                // on it.
                if (message.Contains("[E]"))
                {
                    errorMessageType = "W";
                    message = message.Replace("[E]", "[W]");
                }
                else if (message.Contains("[W]"))
                {
                    errorMessageType = "W";
                }
                else
                {
                    errorMessageType = "I";
                }
            }
            return errorMessageType;
        }

        #region download
        /// <summary>
        /// Chooses a content type from the file extension, reads the whole file into memory and
        /// returns it as a FileContentResult. Nothing is streamed. The whole byte array is built
        /// before the result exists.
        /// </summary>
        public ActionResult Download(FileInfo fileInfo)
        {
            string typeName = string.Empty; FileResult fresult = null;
            // Each test lowercases Extension first, so "Report.PDF" gives ".pdf" and maps to
            // application/pdf. An extension that is not listed, or a file with no extension, falls
            // to application/unknown. .xls and .xlsx share one Excel content type.
            if (StringUtil.equalsIgnoreCase(fileInfo.Extension.ToLower(), ".txt"))
            {
                typeName = "text/plain";
            }
            else if (StringUtil.equalsIgnoreCaseOr(fileInfo.Extension.ToLower(), ".xls", ".xlsx"))
            {
                typeName = "application/vnd.ms-excel";
            }
            else if (StringUtil.equalsIgnoreCase(fileInfo.Extension.ToLower(), ".pdf"))
            {
                typeName = "application/pdf";
            }
            else if (StringUtil.equalsIgnoreCase(fileInfo.Extension.ToLower(), ".xml"))
            {
                typeName = "text/xml";
            }
            else if (StringUtil.equalsIgnoreCase(fileInfo.Extension.ToLower(), ".png"))
            {
                typeName = "image/png";
            }
            else if (StringUtil.equalsIgnoreCaseOr(fileInfo.Extension.ToLower(), ".jpg", ".jpeg"))
            {
                typeName = "image/jpeg";
            }
            else
            {
                typeName = "application/unknown";
            }

            // ReadAllBytes loads the full file before anything is sent, so memory use grows with
            // file size. A missing file raises FileNotFoundException from this call, not a
            // not-found result.
            byte[] fileBytes = System.IO.File.ReadAllBytes(fileInfo.FullName);
            string fileName = fileInfo.Name;

            fresult = new FileContentResult(fileBytes, typeName);

            // Setting FileDownloadName makes ASP.NET Core send an attachment Content-Disposition
            // header. Text, Excel, XML and unknown files are therefore offered as downloads under
            // their own name. PDF and image files get no download name, so the browser may show
            // them inline.
            if (!StringUtil.equalsIgnoreCaseOr(fileInfo.Extension.ToLower(), ".pdf", ".png", ".jpg", ".jpeg"))
                fresult.FileDownloadName = fileName;
            return fresult;
        }

        /// <summary>
        /// Returns the model object carried by a ViewResult. Other result types fail the cast, and
        /// a null actionResult fails when ViewData is read. Both exceptions are caught and
        /// discarded, and the method returns null. So a PartialViewResult or a redirect gives null,
        /// just as a view with no model does, and a caller cannot tell these cases apart.
        /// </summary>
        public  object getModelNameFromActionResult(ActionResult actionResult) 
        {
            object result = null;
            try
            {
                ViewResult c = (ViewResult)actionResult;
                result = c.ViewData.Model;
            }
            catch (Exception e) 
            { }
            return result;
        }
        #endregion

        #region string parse

        /// <summary>
        /// Reads the DataTables sort fields iSortCol_n and sSortDir_n from the posted form. It
        /// starts at n = 0 and stops at the first missing or empty iSortCol_n. Each index picks a
        /// name from param.sColumns, and only names listed in acolumns are accepted. sortTextStr
        /// gets the comma-separated sort text, and dir gets the direction of the last column read.
        /// With no sort fields at all, both keep their defaults: empty and ASC.
        /// </summary>
        public void getSortExpressionsForDataTable(HttpRequest Request, JQueryDataTableParamModel param, string[] acolumns,
            out string sortTextStr, out Utility.Standard.Vo.Enterprise.SortDirection dir)
        {
            //get sort conditions from page
            //need to know how many columns were sorted.
            //loop until no more sorting columns were defined
            StringBuilder sortText = new StringBuilder();
            // sColumns is split without trimming, so a name is appended to the sort text with any
            // spaces around it. Only the acolumns check below uses the trimmed name.
            string[] columns = param.sColumns.Split(',');

            int i = 0;
            string sortOrder = string.Empty;
            string sortDir = string.Empty;
            sortTextStr = string.Empty;
            dir = SortDirection.ASC;
            while (true)
            {
                // Request.Form returns StringValues. Converting an absent key to string gives
                // null, and that null is what ends the loop.
                sortOrder = Request.Form["iSortCol_" + i];
                sortDir = Request.Form["sSortDir_" + i];

                // Because the loop stops at the first empty index, the posted indices must run
                // consecutively from 0. If iSortCol_2 is missing, iSortCol_3 and every later
                // column are never read.
                if (sortOrder == null || sortOrder == "") break;

                // A non-numeric iSortCol_n makes Convert.ToInt32 throw FormatException. An index
                // at or beyond the number of sColumns entries throws IndexOutOfRangeException on
                // the next line. Neither exception is caught in this method.
                int intSortOrder = Convert.ToInt32(sortOrder); //column sorted

                string sortColumnName = columns[intSortOrder];

                // A column outside acolumns throws away everything built so far. sortText becomes
                // exactly six spaces, which the final cut reduces to an empty string. For example,
                // if "Name" is accepted and then "Secret" is rejected, sortTextStr is "" rather
                // than "Name ", and dir keeps the direction set for "Name".
                if (acolumns.Contains(StringUtil.trimToNull(sortColumnName)) == false)
                {
                    sortText = new StringBuilder("      ");//when empty payments,this is used to return empty result.        
                    break;
                }

                #region  Put the values into the Vo

                sortText.Append(sortColumnName);

                // Only the exact lowercase text "asc" counts as ascending. "ASC", an empty value
                // or any other text is treated as DESC, and that also sets dir to DESC.
                if (sortDir.ToString() == "asc")
                {
                    dir = SortDirection.ASC;
                    sortText.Append(" ASC,  ");
                }
                else
                {
                    dir = SortDirection.DESC;
                    sortText.Append(" DESC, ");
                }

                #endregion

                i++;//next

            }//end of while
            // Each column adds one of two seven-character separators, " ASC,  " or " DESC, ".
            // Cutting the last six characters removes the final direction word and its comma but
            // keeps one space. For example, sColumns "Name,Date" with iSortCol_0=0/"asc" and
            // iSortCol_1=1/"desc" builds "Name ASC,  Date DESC, " (22 characters), which is cut to
            // "Name ASC,  Date " (16), with dir set to DESC. The last column's direction travels
            // only in dir.
            sortTextStr = sortText.Length < 6 ? string.Empty : sortText.ToString().Substring(0, (sortText.Length - 6));

        }

        #endregion

        #region formate drop down list data

        #region Jurisdictions
        /// <summary>
        /// Used to dynamically setup options in the Jurisdictions combo box
        /// </summary>
        /// <param name="jurisdictionDtos">array of jurisdictions (CdJurDtos)</param>
        /// <param name="addEmptyEntry">boolean indicating whether there should be
        ///     an empty option in the combo box</param>
        /// <returns>List containing SelectListItems</returns>
        public List<SelectListItemVo> getJurisdictionSelectListItemsWithOutCode(Utility.Standard.Dto.Enterprise.CdJurDto[] jurisdictionDtos, bool addEmptyEntry, string EmptyEntryText = "")
        {
            // Delegates to _AppUtil. Each item's Text, Value and Selected are copied into a new
            // SelectListItem, then the list is converted with ToSelectListItemVos. Any other
            // property on the source items, such as Disabled or Group, takes its default value in
            // the copy.
            return _AppUtil.getJurisdictionSelectListItemsWithOutCode(jurisdictionDtos, addEmptyEntry, EmptyEntryText).Select(a => new SelectListItem(a.Text, a.Value, a.Selected)).ToList().ToSelectListItemVos();
        }
        #endregion

        #region getSelectListItemsWithCode
        /// <summary>
        /// Utility method used to return a list containing the CD table values in 
        /// SelectListItems for use in combo boxes with code
        /// </summary>
        /// <param name="cdTableData">dictionary with code table values</param>
        /// <param name="addEmptyEntry">boolean indicating whether there should be
        ///     an empty option in the combo box</param>
        /// <returns>List containing SelectListItems</returns>
        public List<SelectListItem> getSelectListItemsWithCode(Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "")
        {
            // The list is built fresh on each call. Options appear in the order the dictionary
            // enumerates its entries, after the optional blank option.
            List<SelectListItem> selectList = new List<SelectListItem>();

            // The blank option goes first, with empty Text and Value. It is never marked Selected,
            // whatever selectedValue holds.
            if (addEmptyEntry == true)
            {
                SelectListItem item = new SelectListItem();
                item.Text = "";
                item.Value = "";

                selectList.Add(item);
            }

            foreach (KeyValuePair<string, string> data in cdTableData)
            {
                SelectListItem item = new SelectListItem();
                // Text shows the code and its description, while Value keeps only the code. For
                // the entry "AB" -> "Alpha", the option reads "AB - Alpha" and posts "AB".
                item.Text = data.Key + " - " + data.Value;
                item.Value = data.Key;
                // Selection is an exact, case-sensitive match on the key. "ab" does not select the
                // "AB" option, and the key's description is never compared.
                if (selectedValue == data.Key)
                {
                    item.Selected = true;
                }
                else
                {
                    item.Selected = false;
                }
                selectList.Add(item);

            }

            return selectList;
        }
        #endregion

        #region getSelectListItemsWithOutCode
        /// <summary>
        /// Utility method used to return a list containing the CD table values in 
        /// SelectListItems for use in combo boxes without code
        /// </summary>
        /// <param name="cdTableData">dictionary with code table values</param>
        /// <param name="addEmptyEntry">boolean indicating whether there should be
        ///     an empty option in the combo box</param>
        /// <returns>List containing SelectListItems</returns>
        public List<SelectListItemVo> getSelectListItemsWithOutCode(Dictionary<string, string> cdTableData, bool addEmptyEntry, string selectedValue = "")
        {
            // Same conversion as the jurisdiction list. The _AppUtil items are copied field by
            // field (Text, Value, Selected) into SelectListItem and then turned into
            // SelectListItemVo objects.
            return _AppUtil.getSelectListItemsWithOutCode(cdTableData, addEmptyEntry, selectedValue).Select(a => new SelectListItem(a.Text, a.Value, a.Selected)).ToList().ToSelectListItemVos();
        }
        #endregion

        #endregion

        #region Render html file to string
        /// <summary>
        /// Renders a Razor view with the given model into a string, using the controller's own
        /// context, ViewData and TempData. isPartial true, the default, looks the view up as a
        /// partial; false looks it up as a main page. When no view is found, it returns an
        /// explanatory sentence instead of throwing. Callers that must detect that failure have to
        /// check the returned text.
        /// </summary>
        public string RenderViewToString(Controller controller, string viewName, object model, bool isPartial = true)
        {
            // A null or empty viewName falls back to the current action's name.
            // RenderViewToString(controller, null, m) therefore renders the view that matches the
            // running action.
            if (string.IsNullOrEmpty(viewName))
                viewName = controller.ControllerContext.ActionDescriptor.ActionName;

            // The model is written into the controller's own ViewData, not a copy. After this
            // call, the controller's view data still carries this model.
            controller.ViewData.Model = model;

            using (var sw = new StringWriter())
            {
                // The composite view engine is resolved from the request's service provider. If it
                // were not registered, the as-cast would give null and the FindView call would
                // throw NullReferenceException.
                var viewEngine = controller.HttpContext.RequestServices.GetService(typeof(ICompositeViewEngine)) as ICompositeViewEngine;
                // FindView's third argument is isMainPage, hence the negation: a partial render
                // passes false, and a full-page render passes true.
                var viewResult = viewEngine.FindView(controller.ControllerContext, viewName, !isPartial);

                if (!viewResult.Success)
                {
                    return "A view with the name " + viewName + " could not be found";
                }



                // The ViewContext writes into sw. RenderAsync is then waited on synchronously,
                // blocking the calling thread until rendering ends. The text collected in sw is
                // returned before the using block disposes the writer.
                var viewContext = new ViewContext(
                             controller.ControllerContext,
                             viewResult.View,
                             controller.ViewData,
                             controller.TempData,
                             sw,
                             new HtmlHelperOptions()
                             );

                // render
                viewResult.View.RenderAsync(viewContext).Wait();

                return sw.GetStringBuilder().ToString();
            }
        }
        #endregion
        /// <summary>
        /// Replaces the list's contents with a blank option followed by 2, 3 and 4, each number
        /// used as both text and value. Insert at index 0 on the just-cleared list works the same
        /// as Add, so the blank comes first and the list always ends with exactly four entries.
        /// </summary>
        public void FillInstallmentDdl(List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> InstallmentDdl)
        {
            InstallmentDdl.Clear();
            SelectListItem item = new SelectListItem();
            item = new SelectListItem { Text = string.Empty, Value = string.Empty };
            InstallmentDdl.Insert(0, item);
            InstallmentDdl.Add(new SelectListItem { Text = "2", Value = "2" });
            InstallmentDdl.Add(new SelectListItem { Text = "3", Value = "3" });
            InstallmentDdl.Add(new SelectListItem { Text = "4", Value = "4" });
        }

        /// <summary>
        /// Same pattern as FillInstallmentDdl. The passed list is cleared and refilled with a blank
        /// option, then "New" posting "N" and "Update" posting "U": three entries in all.
        /// </summary>
        public void FillCHStatusDdl(List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> InstallmentDdl)
        {
            InstallmentDdl.Clear();
            SelectListItem item = new SelectListItem();
            item = new SelectListItem { Text = string.Empty, Value = string.Empty };
            InstallmentDdl.Insert(0, item);
            InstallmentDdl.Add(new SelectListItem { Text = "New", Value = "N" });
            InstallmentDdl.Add(new SelectListItem { Text = "Update", Value = "U" });

        }
        /// <summary>
        /// Clears and refills the list with a blank option followed by ten two-letter codes, each
        /// used as both text and value. The result is eleven entries in this fixed order, and
        /// anything the list held before is gone.
        /// </summary>
        public void FillCHSupListDdl(List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> SupListDl)
        {
            SupListDl.Clear();
            SelectListItem item = new SelectListItem();
            item = new SelectListItem { Text = string.Empty, Value = string.Empty };
            SupListDl.Insert(0, item);
            SupListDl.Add(new SelectListItem { Text = "OR", Value = "OR" });
            SupListDl.Add(new SelectListItem { Text = "RE", Value = "RE" });
            SupListDl.Add(new SelectListItem { Text = "VC", Value = "VC" });
            SupListDl.Add(new SelectListItem { Text = "WC", Value = "WC" });
            SupListDl.Add(new SelectListItem { Text = "AV", Value = "AV" });
            SupListDl.Add(new SelectListItem { Text = "DV", Value = "DV" });
            SupListDl.Add(new SelectListItem { Text = "TV", Value = "TV" });
            SupListDl.Add(new SelectListItem { Text = "MV", Value = "MV" });
            SupListDl.Add(new SelectListItem { Text = "EC", Value = "EC" });
            SupListDl.Add(new SelectListItem { Text = "AU", Value = "AU" });
        }

        #region show or print report

        /// <summary>
        /// Converts the web session into the service layer's SessionContext, lets _ServiceUtil
        /// build the report and its javascript, then copies CurrentData and ReportTitle back. The
        /// copy-back must follow the call, because these are the values the service may set;
        /// without it, the web session would keep its old values. No other field of sessionContext
        /// is copied back.
        /// </summary>
        public Utility.Standard.Util.AppErrors ShowOrPrintReport(string fileFullPath, string reportTitle, string pdfOrPrint, string DisplayPageRelativeDirectory, string Printddl, out string javascript, WebSessionContext webContext, Dictionary<string, Object> extraParam = null)
        {
            Utility.Standard.Util.SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors mcsErrors = this._ServiceUtil.ShowOrPrintReport(fileFullPath, reportTitle, pdfOrPrint, DisplayPageRelativeDirectory, Printddl, out javascript, sessionContext, extraParam);
            webContext.CurrentData = sessionContext.CurrentData;
            webContext.ReportTitle = sessionContext.ReportTitle;
            return mcsErrors;
        }

        /// <summary>
        /// Overload without a print selection. It forwards to the main overload with Printddl null
        /// and returns that call's errors and javascript unchanged.
        /// </summary>
        public Utility.Standard.Util.AppErrors ShowOrPrintReport(string fileFullPath, string reportTitle, string pdfOrPrint, string DisplayPageRelativeDirectory, out string javascript, WebSessionContext context, Dictionary<string, Object> extraParam = null)
        {
            AppErrors appErrors = null;
            appErrors = this.ShowOrPrintReport(fileFullPath, reportTitle, pdfOrPrint, DisplayPageRelativeDirectory, null, out javascript, context, extraParam);
            return appErrors;
        }
        #endregion

        #region setting default read only fields
        /// <summary>
        /// Adjusts one view model for an external user before it is shown. It picks a branch by the
        /// model's runtime type, then by the session role. A service-provider role mostly gets
        /// fields added to the required list. A web-user role gets the session's account number
        /// written into the model, with that field disabled. Internal users and model types not
        /// listed are left as they are.
        /// </summary>
        public void DoWebProLogicForIrpOO(bool ispopup, bool isOO, object model, WebSessionContext context)
        {

            // A null model returns at once, before context is read.
            if (model == null)
            {
                return;
            }
            // Session values are read once here. The fleet number and expiry values are used only
            // in the MileageVM and AddDecalsVM branches, and CarrierId only on the tax-upload
            // entry page.
            string role = context.Role;
            int acctNbr = context.AccountNumber;
            Int16 fleetNbr = context.ExtFleetNumber;
            Int16 fltExpYear = context.ExtFleetExpCcYy;
            Int16 fltExpMonth = context.ExtFleetExpMm;
            int CarrierId = context.SrvcProviderCan;
            Int16 FltExpYear = context.ExtFleetExpCcYy;

            // Both lists start empty on every call. In branches that read the model's DisableProp
            // only inside the web-user case, a service-provider call passes setDisableProp a list
            // without the model's earlier entries. How that affects DisableProp depends on
            // setDisableProp.
            List<string> disabledProps = new List<string>();
            List<string> requiredProps = new List<string>();

            // Each branch below compares model.GetType() with typeof(...), which is an exact type
            // match. A subclass of a listed model matches no branch, and nothing is changed for
            // it.
            if (!context.IsInternal)
            {
                if (model.GetType() == typeof(SupplementSearchViewModel))
                {
                    SupplementSearchViewModel SupplementSearchModel = (SupplementSearchViewModel)model;
                    // Role membership splits the configured comma-separated setting and needs an
                    // exact, case-sensitive match with context.Role. Trim strips only the ends of
                    // the whole setting, so "A, B" splits into "A" and " B". Only this first
                    // branch checks the web-user role with equalsIgnoreCaseOr, which ignores case.
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FltExpYear");
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(context.Role, Constants.UtilSettings.WebUserRole.Split(',')))
                    {
                        SupplementSearchModel.AccountNo = acctNbr;
                        // An existing DisableProp is split on commas and kept, then AccountNo is
                        // appended. A model arriving with DisableProp "FleetNbr" therefore ends
                        // with both FleetNbr and AccountNo disabled.
                        if (SupplementSearchModel.DisableProp != null && SupplementSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = SupplementSearchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    // Service providers must fill AccountNo, FleetNbr and FltExpYear themselves.
                    // Web users get only the account, prefilled and disabled, with no required
                    // fields.
                    SupplementSearchModel.setRequiredProps(requiredProps);
                    SupplementSearchModel.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(DocumentTrackingSearchVM))
                {
                    // Unlike the supplement search above, the web-user branch here also marks
                    // AccountNo as required, so the prefilled field is both required and disabled.
                    DocumentTrackingSearchVM DocumentTrackingSearchModel = (DocumentTrackingSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FltExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        DocumentTrackingSearchModel.AccountNo = acctNbr;
                        if (DocumentTrackingSearchModel.DisableProp != null && DocumentTrackingSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = DocumentTrackingSearchModel.DisableProp.Split(',').ToList();
                        }
                        requiredProps.Add("AccountNo");
                        disabledProps.Add("AccountNo");
                    }
                    DocumentTrackingSearchModel.setRequiredProps(requiredProps);
                    DocumentTrackingSearchModel.setDisableProp(disabledProps);

                }
                else if (model.GetType() == typeof(ErrorCorrectionSearchVM))
                {
                    // This model's property is AccountNO, and the strings added to both lists use
                    // that same spelling. The names in these lists have to match each model's own
                    // property names.
                    ErrorCorrectionSearchVM ErrorCorrectionSearchModel = (ErrorCorrectionSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNO");
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FltExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        ErrorCorrectionSearchModel.AccountNO = acctNbr;
                        if (ErrorCorrectionSearchModel.DisableProp != null && ErrorCorrectionSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = ErrorCorrectionSearchModel.DisableProp.Split(',').ToList();
                        }
                        requiredProps.Add("AccountNO");
                        disabledProps.Add("AccountNO");
                    }
                    ErrorCorrectionSearchModel.setRequiredProps(requiredProps);
                    ErrorCorrectionSearchModel.setDisableProp(disabledProps);

                }
                else if (model.GetType() == typeof(ErrorCorrectionVehicleSearchVM))
                {
                    // ECModel.AccountNo holds text on this model, so the session number is
                    // converted: account 1234 becomes "1234".
                    ErrorCorrectionVehicleSearchVM ECModel = (ErrorCorrectionVehicleSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {

                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FltExpYear");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        ECModel.AccountNo = acctNbr.ToString();
                        if (ECModel.DisableProp != null && ECModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = ECModel.DisableProp.Split(',').ToList();
                        }
                        requiredProps.Add("AccountNo");
                        disabledProps.Add("AccountNo");
                    }
                    ECModel.setRequiredProps(requiredProps);
                    ECModel.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(JurisdictionFeeInquiryVM))
                {
                    // This model's lists use FleetNo and FleetExpYear where the searches above use
                    // FleetNbr and FltExpYear.
                    JurisdictionFeeInquiryVM JFModel = (JurisdictionFeeInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                        requiredProps.Add("FleetExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        JFModel.AccountNo = acctNbr;
                        if (JFModel.DisableProp != null && JFModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = JFModel.DisableProp.Split(',').ToList();
                        }
                        requiredProps.Add("AccountNo");
                        disabledProps.Add("AccountNo");
                    }
                    JFModel.setRequiredProps(requiredProps);
                    JFModel.setDisableProp(disabledProps);

                }
                else if (model.GetType() == typeof(AuditProcessSearchVM))
                {
                    // Same rules as the document tracking search. Service providers must give
                    // account, fleet and expiry year, and web users get AccountNo prefilled,
                    // required and disabled.
                    AuditProcessSearchVM ApsearchModel = (AuditProcessSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FltExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        ApsearchModel.AccountNo = acctNbr;
                        if (ApsearchModel.DisableProp != null && ApsearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = ApsearchModel.DisableProp.Split(',').ToList();
                        }
                        requiredProps.Add("AccountNo");
                        disabledProps.Add("AccountNo");
                    }
                    ApsearchModel.setRequiredProps(requiredProps);
                    ApsearchModel.setDisableProp(disabledProps);

                }
                else if (model.GetType() == typeof(SupplementDocumentsSearchVM))
                {
                    // Supplement document search follows the same pattern, including marking
                    // AccountNo as both required and disabled for web users.
                    SupplementDocumentsSearchVM suppDocModel = (SupplementDocumentsSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FltExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        suppDocModel.AccountNo = acctNbr;
                        if (suppDocModel.DisableProp != null && suppDocModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = suppDocModel.DisableProp.Split(',').ToList();
                        }
                        requiredProps.Add("AccountNo");
                        disabledProps.Add("AccountNo");
                    }
                    suppDocModel.setRequiredProps(requiredProps);
                    suppDocModel.setDisableProp(disabledProps);

                }
                else if (model.GetType() == typeof(IRPAccount.AccountSearchVM))
                {
                    // The account searches require only AccountNo from a service provider, with no
                    // fleet or year fields.
                    IRPAccount.AccountSearchVM IRPActSrchModel = (IRPAccount.AccountSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        IRPActSrchModel.AccountNo = acctNbr;
                        if (IRPActSrchModel.DisableProp != null && IRPActSrchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = IRPActSrchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    IRPActSrchModel.setDisableProp(disabledProps);
                    IRPActSrchModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(FTAXAccount.AccountSearchVM))
                {
                    FTAXAccount.AccountSearchVM FTActSrchModel = (FTAXAccount.AccountSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        FTActSrchModel.AccountNo = acctNbr;
                        if (FTActSrchModel.DisableProp != null && FTActSrchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = FTActSrchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    FTActSrchModel.setDisableProp(disabledProps);
                    FTActSrchModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(IFTAAccount.AccountSearchVM))
                {
                    IFTAAccount.AccountSearchVM IFTAActSrchModel = (IFTAAccount.AccountSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        IFTAActSrchModel.AccountNo = acctNbr;
                        if (IFTAActSrchModel.DisableProp != null && IFTAActSrchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = IFTAActSrchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    IFTAActSrchModel.setDisableProp(disabledProps);
                    IFTAActSrchModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(IRPAccount.AccountDetailVM))
                {
                    // Here the account is written and disabled for every external role, not only
                    // web users. The existing DisableProp is always kept, and no required list is
                    // set.
                    IRPAccount.AccountDetailVM actDetailVM = (IRPAccount.AccountDetailVM)model;
                    actDetailVM.AccountNo = acctNbr;
                    if (actDetailVM.DisableProp != null && actDetailVM.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = actDetailVM.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");

                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    actDetailVM.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(IRPAccount.AccountInquiryVM))
                {
                    // Account inquiry: a service provider must give the account number, and a web
                    // user gets it prefilled and locked.
                    IRPAccount.AccountInquiryVM AutoRenewalModel = (IRPAccount.AccountInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        AutoRenewalModel.AccountNo = acctNbr;
                        if (AutoRenewalModel.DisableProp != null && AutoRenewalModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = AutoRenewalModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    AutoRenewalModel.setDisableProp(disabledProps);
                    AutoRenewalModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(WeightGroupInquiryVM))
                {
                    // Service providers must give AccountNo and FleetNo but, unlike the
                    // supplement-base inquiry below, no expiration year.
                    WeightGroupInquiryVM irp401Model = (WeightGroupInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        irp401Model.AccountNo = acctNbr;
                        if (irp401Model.DisableProp != null && irp401Model.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = irp401Model.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    irp401Model.setDisableProp(disabledProps);
                    irp401Model.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(WeightGroupSupplementBaseInquiryVM))
                {
                    // Service providers must give account, fleet and FleetExpYear. Web users get
                    // only the account prefilled and disabled, with nothing required.
                    WeightGroupSupplementBaseInquiryVM supplementBaseInquiryModel = (WeightGroupSupplementBaseInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                        requiredProps.Add("FleetExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        supplementBaseInquiryModel.AccountNo = acctNbr;
                        if (supplementBaseInquiryModel.DisableProp != null && supplementBaseInquiryModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = supplementBaseInquiryModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    supplementBaseInquiryModel.setDisableProp(disabledProps);
                    supplementBaseInquiryModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(IRPAccount.UpdateAccountSearchVM))
                {
                    // Same rules as the IRP account search: only AccountNo is required for service
                    // providers.
                    IRPAccount.UpdateAccountSearchVM AccountDetailModel = (IRPAccount.UpdateAccountSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        AccountDetailModel.AccountNo = acctNbr;
                        if (AccountDetailModel.DisableProp != null && AccountDetailModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = AccountDetailModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    AccountDetailModel.setDisableProp(disabledProps);
                    AccountDetailModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(FleetModel))
                {
                    // Fleet model: service providers must give AccountNo, FleetNbr and FltExpYear.
                    // Web users have the account locked to the session.
                    FleetModel FleetDetailModel = (FleetModel)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FltExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        FleetDetailModel.AccountNo = acctNbr;
                        if (FleetDetailModel.DisableProp != null && FleetDetailModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = FleetDetailModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    FleetDetailModel.setDisableProp(disabledProps);
                    FleetDetailModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(Fleet.UpdateFleetSearchVM))
                {
                    // This fleet search spells its fields AccountNO and FleetExpiryYear, and the
                    // list entries follow that spelling.
                    Fleet.UpdateFleetSearchVM FleetSearchModel = (Fleet.UpdateFleetSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNO");
                        requiredProps.Add("FleetNo");
                        requiredProps.Add("FleetExpiryYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        FleetSearchModel.AccountNO = acctNbr;
                        if (FleetSearchModel.DisableProp != null && FleetSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = FleetSearchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNO");
                    }
                    FleetSearchModel.setDisableProp(disabledProps);
                    FleetSearchModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(CustomerSearchVM))
                {
                    // The session account goes into the model's Can property, so "Can" is the
                    // disabled name for web users. Service providers get no required fields here.
                    CustomerSearchVM custSearchModel = (CustomerSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        custSearchModel.Can = acctNbr;
                        if (custSearchModel.DisableProp != null && custSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = custSearchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("Can");
                    }
                    custSearchModel.setDisableProp(disabledProps);
                    custSearchModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(MileageInquiryVM))
                {
                    // Mileage inquiry follows the common pattern, with FleetNo and FleetExpYear as
                    // its fleet field names.
                    MileageInquiryVM mileageInquiryModel = (MileageInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                        requiredProps.Add("FleetExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        mileageInquiryModel.AccountNo = acctNbr;
                        if (mileageInquiryModel.DisableProp != null && mileageInquiryModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = mileageInquiryModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    mileageInquiryModel.setDisableProp(disabledProps);
                    mileageInquiryModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(MileageVM))
                {
                    // The account is written as text for every external role, and the model's
                    // existing disabled entries are always kept. Only the service-provider branch
                    // prefills fleet details from the session.
                    MileageVM mileageInqueryModel = (MileageVM)model;
                    mileageInqueryModel.AccountNo = acctNbr.ToString();
                    if (mileageInqueryModel.DisableProp != null && mileageInqueryModel.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = mileageInqueryModel.DisableProp.Split(',').ToList();
                    }
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {

                        // A zero in the session leaves the model's own fleet value in place.
                        // Otherwise the fleet number is zero-padded to three digits, so 7 gives
                        // "007"; the month is padded to two, so 3 gives "03"; and the year is
                        // written without padding.
                        if (fleetNbr != 0)
                        {
                            mileageInqueryModel.FleetNo = fleetNbr.ToString("000");
                        }
                        if (fltExpYear != 0)
                        {
                            mileageInqueryModel.FltExpYear = fltExpYear.ToString();
                        }
                        if (fltExpMonth != 0)
                        {
                            mileageInqueryModel.FltExpMonth = fltExpMonth.ToString("00");
                        }
                        // For service providers the prefilled account stays editable. AccountNo is
                        // added to disabledProps only in the else branch, which covers every role
                        // that is not a service provider.
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                        requiredProps.Add("ExpirationYear");
                    }
                    else
                    {
                        disabledProps.Add("AccountNo");
                    }
                    mileageInqueryModel.setDisableProp(disabledProps);
                    mileageInqueryModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(VehicleDetailsVM))
                {
                    // VehicleDetailsVM stores the account as text. Its service-provider required
                    // names are FleetNo and ExpirationYear.
                    VehicleDetailsVM VehDetailModel = (VehicleDetailsVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                        requiredProps.Add("ExpirationYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        VehDetailModel.AccountNo = acctNbr.ToString();
                        if (VehDetailModel.DisableProp != null && VehDetailModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = VehDetailModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    VehDetailModel.setDisableProp(disabledProps);
                    VehDetailModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(VehicleTransactionInquiryVM))
                {
                    // Vehicle transaction inquiry follows the common pattern with a numeric
                    // AccountNo.
                    VehicleTransactionInquiryVM vehicleInquiryModel = (VehicleTransactionInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                        requiredProps.Add("FleetExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        vehicleInquiryModel.AccountNo = acctNbr;
                        if (vehicleInquiryModel.DisableProp != null && vehicleInquiryModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = vehicleInquiryModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    vehicleInquiryModel.setDisableProp(disabledProps);
                    vehicleInquiryModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(DeleteVehGVWInqVM))
                {
                    // Delete-vehicle inquiry: service providers must give AccountNo, FleetNo and
                    // ExpirationYear.
                    DeleteVehGVWInqVM deleteVehGWVModel = (DeleteVehGVWInqVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                        requiredProps.Add("ExpirationYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        deleteVehGWVModel.AccountNo = acctNbr;
                        if (deleteVehGWVModel.DisableProp != null && deleteVehGWVModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = deleteVehGWVModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    deleteVehGWVModel.setDisableProp(disabledProps);
                    deleteVehGWVModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(USDOTVehicleInquiryVM))
                {
                    // Only the model's existing disabled entries are passed back. No account is
                    // written and no required list is set, whatever the role.
                    USDOTVehicleInquiryVM USDOTModel = (USDOTVehicleInquiryVM)model;
                    if (USDOTModel.DisableProp != null && USDOTModel.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = USDOTModel.DisableProp.Split(',').ToList();
                    }
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    USDOTModel.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(VehicleCabCardFailInquiryVM))
                {
                    // This model names its fields AccountNbr, FleetNbr and FleetExpirationYear,
                    // and its AccountNbr holds text.
                    VehicleCabCardFailInquiryVM vehicleCabCardFailInquiryModel = (VehicleCabCardFailInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNbr");
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FleetExpirationYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        vehicleCabCardFailInquiryModel.AccountNbr = acctNbr.ToString();
                        if (vehicleCabCardFailInquiryModel.DisableProp != null && vehicleCabCardFailInquiryModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = vehicleCabCardFailInquiryModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNbr");
                    }
                    vehicleCabCardFailInquiryModel.setDisableProp(disabledProps);
                    vehicleCabCardFailInquiryModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(TAInquiryVM))
                {
                    // Same field names and text account as the cab-card failure inquiry above.
                    TAInquiryVM taInquiryModel = (TAInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNbr");
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FleetExpirationYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        taInquiryModel.AccountNbr = acctNbr.ToString();
                        if (taInquiryModel.DisableProp != null && taInquiryModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = taInquiryModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNbr");
                    }
                    taInquiryModel.setDisableProp(disabledProps);
                    taInquiryModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(CustomerInquirySearchVM))
                {
                    // The account case is a plain else, not a web-user check. Every external role
                    // other than a service provider gets the account written and disabled, and
                    // only the disabled list is set.
                    CustomerInquirySearchVM customerInquirySearchModel = (CustomerInquirySearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    else
                    {
                        customerInquirySearchModel.AccountNo = acctNbr;
                        if (customerInquirySearchModel.DisableProp != null && customerInquirySearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = customerInquirySearchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    customerInquirySearchModel.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(WIPVM))
                {
                    // WIP search: service providers must give account, fleet and FleetExpYear. Web
                    // users get the account locked.
                    WIPVM WIPSearchModel = (WIPVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                        requiredProps.Add("FleetExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        WIPSearchModel.AccountNo = acctNbr;
                        if (WIPSearchModel.DisableProp != null && WIPSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = WIPSearchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    WIPSearchModel.setDisableProp(disabledProps);
                    WIPSearchModel.setRequiredProps(requiredProps);

                }
                else if (model.GetType() == typeof(SupplementInquiryVM))
                {
                    // Supplement inquiry uses AccountNO and FleetExpiryYear as its field names.
                    SupplementInquiryVM AutoRenewalModel = (SupplementInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNO");
                        requiredProps.Add("FleetNo");
                        requiredProps.Add("FleetExpiryYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        AutoRenewalModel.AccountNO = acctNbr;
                        if (AutoRenewalModel.DisableProp != null && AutoRenewalModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = AutoRenewalModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNO");
                    }
                    AutoRenewalModel.setDisableProp(disabledProps);
                    AutoRenewalModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(RenewalSelectionVM))
                {

                    // AccountNo and FltExpYear are required for every external role, and the
                    // model's DisableProp is always kept. Service providers must also give
                    // FleetNbr, so they have three required fields. Web users have two, with the
                    // account prefilled and disabled.
                    RenewalSelectionVM renewalSelectModel = (RenewalSelectionVM)model;
                    requiredProps.Add("AccountNo");
                    requiredProps.Add("FltExpYear");
                    if (renewalSelectModel.DisableProp != null && renewalSelectModel.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = renewalSelectModel.DisableProp.Split(',').ToList();
                    }
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("FleetNbr");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        renewalSelectModel.AccountNo = acctNbr;
                        disabledProps.Add("AccountNo");
                    }
                    renewalSelectModel.setDisableProp(disabledProps);
                    renewalSelectModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(ReprintInvoiceVM))
                {
                    // AccountNo is required for every role. Service providers also need FleetNbr
                    // and FltExpYear, while web users get the account locked.
                    ReprintInvoiceVM reprintInvoiceModel = (ReprintInvoiceVM)model;
                    requiredProps.Add("AccountNo");
                    if (reprintInvoiceModel.DisableProp != null && reprintInvoiceModel.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = reprintInvoiceModel.DisableProp.Split(',').ToList();
                    }
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FltExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        reprintInvoiceModel.AccountNo = acctNbr;
                        disabledProps.Add("AccountNo");
                    }
                    reprintInvoiceModel.setDisableProp(disabledProps);
                    reprintInvoiceModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(ReprintcabcardVM))
                {
                    // FleetNbr and FltExpYear are added after the role branch, so they are
                    // required for service providers and web users alike.
                    ReprintcabcardVM reprintCabSrchModel = (ReprintcabcardVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        reprintCabSrchModel.AccountNo = acctNbr;
                        if (reprintCabSrchModel.DisableProp != null && reprintCabSrchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = reprintCabSrchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    requiredProps.Add("FleetNbr");
                    requiredProps.Add("FltExpYear");

                    // The DisableProp text read before setDisableProp is appended to whatever
                    // DisableProp holds afterwards, joined with a comma. For example, an earlier
                    // "LicenseYear" becomes a trailing ",LicenseYear".
                    string tempDisableProp = reprintCabSrchModel.DisableProp;
                    reprintCabSrchModel.setDisableProp(disabledProps);
                    if (StringUtil.isNotBlank(tempDisableProp))
                    {
                        reprintCabSrchModel.DisableProp = reprintCabSrchModel.DisableProp + ("," + tempDisableProp);
                    }
                    reprintCabSrchModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(ReprintShippingVM))
                {
                    // As with the cab-card reprint, the fleet and year requirements apply to every
                    // role after the branch.
                    ReprintShippingVM reprintShippingModel = (ReprintShippingVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        reprintShippingModel.AccountNo = acctNbr;
                        if (reprintShippingModel.DisableProp != null && reprintShippingModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = reprintShippingModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    requiredProps.Add("FleetNbr");
                    requiredProps.Add("FltExpYear");
                    reprintShippingModel.setDisableProp(disabledProps);
                    reprintShippingModel.setRequiredProps(requiredProps);
                }
 
                else if (model.GetType() == typeof(ReprintTAVM))
                {
                    // Both roles must give FleetNbr and FltExpYear. Only service providers must
                    // also give AccountNo, because web users have it filled from the session.
                    ReprintTAVM reprintTaSrchModel = (ReprintTAVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FltExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FltExpYear");
                        reprintTaSrchModel.AccountNo = acctNbr;
                        if (reprintTaSrchModel.DisableProp != null && reprintTaSrchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = reprintTaSrchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    reprintTaSrchModel.setDisableProp(disabledProps);
                    reprintTaSrchModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(CartPaymentModel))
                {
                    // Service providers must fill account, payer account, payer name and receipt
                    // date. Web users have AccountNo set and get AccountNo, payerAccountNo and
                    // recieptDate disabled; payerName stays editable for them.
                    CartPaymentModel Pmodel = (CartPaymentModel)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("payerAccountNo");
                        requiredProps.Add("payerName");
                        requiredProps.Add("recieptDate");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        Pmodel.AccountNo = acctNbr;
                        if (Pmodel.DisableProp != null && Pmodel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = Pmodel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                        disabledProps.Add("payerAccountNo");
                        disabledProps.Add("recieptDate");
                    }
                    Pmodel.setDisableProp(disabledProps);
                    Pmodel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(PostPaymentSearchVM))
                {
                    // Payment posting search: service providers must give the account, and web
                    // users have it filled and locked.
                    PostPaymentSearchVM payPostVM = (PostPaymentSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        payPostVM.AccountNo = acctNbr;
                        if (payPostVM.DisableProp != null && payPostVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = payPostVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    payPostVM.setDisableProp(disabledProps);
                    payPostVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(ReprintSuspension))
                {
                    // Suspension reprint: service providers must give AccountNo, FleetNbr and
                    // FltExpYear.
                    ReprintSuspension payPostVM = (ReprintSuspension)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNbr");
                        requiredProps.Add("FltExpYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        payPostVM.AccountNo = acctNbr;
                        if (payPostVM.DisableProp != null && payPostVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = payPostVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    payPostVM.setDisableProp(disabledProps);
                    payPostVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(ReprintDeleteVehicleVM))
                {
                    // FleetNbr and FltExpYear are required for every role, added after the branch
                    // as in the other reprint models.
                    ReprintDeleteVehicleVM payPostVM = (ReprintDeleteVehicleVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        payPostVM.AccountNo = acctNbr;
                        if (payPostVM.DisableProp != null && payPostVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = payPostVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    requiredProps.Add("FleetNbr");
                    requiredProps.Add("FltExpYear");
                    payPostVM.setDisableProp(disabledProps);
                    payPostVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(ReprintPaymentReceiptVM))
                {
                    // Payment receipt reprint requires only the account from service providers.
                    ReprintPaymentReceiptVM payPostVM = (ReprintPaymentReceiptVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        payPostVM.AccountNo = acctNbr;
                        if (payPostVM.DisableProp != null && payPostVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = payPostVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    payPostVM.setDisableProp(disabledProps);
                    payPostVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(VinCorrectionSuppSearchVM))
                {
                    // VIN correction search uses FleetNo and ExpirationYear as its required fleet
                    // fields.
                    VinCorrectionSuppSearchVM vinCorrModel = (VinCorrectionSuppSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                        requiredProps.Add("ExpirationYear");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        vinCorrModel.AccountNo = acctNbr;

                        if (vinCorrModel.DisableProp != null && vinCorrModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = vinCorrModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    vinCorrModel.setDisableProp(disabledProps);
                    vinCorrModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(CancelReinstatementVM))
                {
                    // Only the disabled list is set here. Service providers get no changes to the
                    // model beyond that call.
                    CancelReinstatementVM cancelModel = (CancelReinstatementVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        cancelModel.AccountNo = acctNbr.ToString();
                        if (cancelModel.DisableProp != null && cancelModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = cancelModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    cancelModel.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(Utility.Core.Models.WebProcessing.SubmitVM))
                {
                    // Web users get both AccountNo and LegalName disabled, and the account is
                    // filled from the session.
                    Utility.Core.Models.WebProcessing.SubmitVM WPSubmtModel = (Utility.Core.Models.WebProcessing.SubmitVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        disabledProps.Remove("AccountNo");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        WPSubmtModel.AccountNo = acctNbr;
                        disabledProps.Add("AccountNo");
                        disabledProps.Add("LegalName");
                    }
                    if (WPSubmtModel.DisableProp != null && WPSubmtModel.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        // Unlike other branches, the existing entries are added for every role and
                        // placed before the new ones. DisableProp "X,Y" for a web user gives the
                        // order X, Y, AccountNo, LegalName.
                        disabledProps.InsertRange(0, WPSubmtModel.DisableProp.Split(',').ToList());
                    }
                    WPSubmtModel.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(IFTAAccount.AccountInquiryVM))
                {
                    // IFTA account inquiry: service providers must give only the account number.
                    IFTAAccount.AccountInquiryVM IFTAActInqryModel = (IFTAAccount.AccountInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        IFTAActInqryModel.AccountNo = acctNbr;
                        if (IFTAActInqryModel.DisableProp != null && IFTAActInqryModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = IFTAActInqryModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    IFTAActInqryModel.setDisableProp(disabledProps);
                    IFTAActInqryModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(IFTAFleetVM))
                {
                    // IFTA fleet: service providers must give AccountNo and FleetNo, with no
                    // expiry year.
                    IFTAFleetVM IFTAFltModel = (IFTAFleetVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        IFTAFltModel.AccountNo = acctNbr;
                        if (IFTAFltModel.DisableProp != null && IFTAFltModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = IFTAFltModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    IFTAFltModel.setDisableProp(disabledProps);
                    IFTAFltModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(IFTASupplementSearchVM))
                {
                    // IFTA supplement search names its year field LicenseYear and its account
                    // AccountNO.
                    IFTASupplementSearchVM IFTASuppModel = (IFTASupplementSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNO");
                        requiredProps.Add("LicenseYear");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        IFTASuppModel.AccountNO = acctNbr;
                        if (IFTASuppModel.DisableProp != null && IFTASuppModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = IFTASuppModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNO");
                    }
                    IFTASuppModel.setDisableProp(disabledProps);
                    IFTASuppModel.setRequiredProps(requiredProps);

                }
                else if (model.GetType() == typeof(TaxReturnPaymentSearchVM))
                {
                    // The account is written and disabled for every external role, the existing
                    // DisableProp is always kept, and no required list is set.
                    TaxReturnPaymentSearchVM TRPSvm = (TaxReturnPaymentSearchVM)model;
                    TRPSvm.AccountNo = acctNbr;
                    if (TRPSvm.DisableProp != null && TRPSvm.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = TRPSvm.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    TRPSvm.setDisableProp(disabledProps);

                }
                else if (model.GetType() == typeof(AuditTaxEntrySearchPageVM))
                {
                    // Service providers must give the account, fleet and a full period: StartYear,
                    // StartQtr, EndYear and EndQtr.
                    AuditTaxEntrySearchPageVM ATESPVM = (AuditTaxEntrySearchPageVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("StartYear");
                        requiredProps.Add("EndQtr");
                        requiredProps.Add("StartQtr");
                        requiredProps.Add("EndYear");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        ATESPVM.AccountNo = acctNbr.ToString();
                        if (ATESPVM.DisableProp != null && ATESPVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = ATESPVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    ATESPVM.setDisableProp(disabledProps);
                    ATESPVM.setRequiredProps(requiredProps);

                }
                else if (model.GetType() == typeof(AuditTaxReturnPaymentSearchVM))
                {
                    // Every external role gets the account written as text and disabled. Service
                    // providers must additionally give FleetNo.
                    AuditTaxReturnPaymentSearchVM ATRPSvm = (AuditTaxReturnPaymentSearchVM)model;
                    ATRPSvm.AccountNo = acctNbr.ToString();
                    if (ATRPSvm.DisableProp != null && ATRPSvm.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = ATRPSvm.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("FleetNo");
                    }
                    ATRPSvm.setDisableProp(disabledProps);
                    ATRPSvm.setRequiredProps(requiredProps);

                }
                else if (model.GetType() == typeof(AuditDownloadSearchVM))
                {
                    // Same handling as the audit tax return payment search: the account is always
                    // locked, and FleetNo is required for service providers.
                    AuditDownloadSearchVM ADSvm = (AuditDownloadSearchVM)model;
                    ADSvm.AccountNo = acctNbr.ToString();
                    if (ADSvm.DisableProp != null && ADSvm.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = ADSvm.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("FleetNo");
                    }
                    ADSvm.setDisableProp(disabledProps);
                    ADSvm.setRequiredProps(requiredProps);

                }
                else if (model.GetType() == typeof(IftaWIPVM))
                {
                    // IFTA WIP search: service providers must give AccountNo, FleetExpYear and
                    // FleetNo.
                    IftaWIPVM IftaWIPSearchModel = (IftaWIPVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetExpYear");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        IftaWIPSearchModel.AccountNo = acctNbr;
                        if (IftaWIPSearchModel.DisableProp != null && IftaWIPSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = IftaWIPSearchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    IftaWIPSearchModel.setDisableProp(disabledProps);
                    IftaWIPSearchModel.setRequiredProps(requiredProps);

                }
                else if (model.GetType() == typeof(Utility.Core.Models.IFTAAccount.UpdateAccountSearchVM))
                {
                    // IFTA update-account search: only AccountNo is required for service
                    // providers.
                    Utility.Core.Models.IFTAAccount.UpdateAccountSearchVM AccountDetailModel = (Utility.Core.Models.IFTAAccount.UpdateAccountSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        AccountDetailModel.AccountNo = acctNbr;
                        if (AccountDetailModel.DisableProp != null && AccountDetailModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = AccountDetailModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    AccountDetailModel.setDisableProp(disabledProps);
                    AccountDetailModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(Utility.Core.Models.IFTAFleet.UpdateFleetSearchVM))
                {
                    // IFTA update-fleet search uses AccountNO and FleetExpYear.
                    Utility.Core.Models.IFTAFleet.UpdateFleetSearchVM FleetSearchModel = (Utility.Core.Models.IFTAFleet.UpdateFleetSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNO");
                        requiredProps.Add("FleetExpYear");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        FleetSearchModel.AccountNO = acctNbr;
                        if (FleetSearchModel.DisableProp != null && FleetSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = FleetSearchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNO");
                    }
                    FleetSearchModel.setDisableProp(disabledProps);
                    FleetSearchModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(TaxReturn.TaxEntrySearchVM))
                {
                    TaxReturn.TaxEntrySearchVM TSVM = (TaxReturn.TaxEntrySearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {

                        // Service providers keep every name already in the model's RequiredProps,
                        // then ReturnYear and AccountNo are appended. Existing "FuelType" thus
                        // yields FuelType, ReturnYear, AccountNo.
                        if (TSVM.RequiredProps != null && TSVM.RequiredProps.Split(',').ToList().Count() > 0)
                        {
                            for (int j = 0; j < TSVM.RequiredProps.Split(',').ToList().Count(); j++)
                            {
                                requiredProps.Add(TSVM.RequiredProps.Split(',')[j]);
                            }
                        }
                        requiredProps.Add("ReturnYear");
                        requiredProps.Add("AccountNo");
                        // FleetNo becomes required only when the session's IrpFunction is exactly
                        // "OriginTaxReturn" or "ErrorCorrection".
                        if (context.IrpFunction == "OriginTaxReturn" || context.IrpFunction == "ErrorCorrection")
                        {
                            requiredProps.Add("FleetNo");
                        }
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        TSVM.AccountNo = acctNbr;
                        if (TSVM.DisableProp != null && TSVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = TSVM.DisableProp.Split(',').ToList();
                        }
                        // For web users those same two functions add FuelType, Qtr, ReturnYear and
                        // FleetNo as required. Any other function leaves them with no required
                        // fields.
                        if (context.IrpFunction == "OriginTaxReturn" || context.IrpFunction == "ErrorCorrection")
                        {
                            requiredProps.Add("FuelType");
                            requiredProps.Add("Qtr");
                            requiredProps.Add("ReturnYear");
                            requiredProps.Add("FleetNo");
                        }
                        disabledProps.Add("AccountNo");
                    }
                    TSVM.setDisableProp(disabledProps);
                    TSVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(TaxReturnInquiryVM))
                {
                    TaxReturnInquiryVM TRIVM = (TaxReturnInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("ReturnYear");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        TRIVM.AccountNo = acctNbr.ToString();
                        if (TRIVM.DisableProp != null && TRIVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = TRIVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    TRIVM.setDisableProp(disabledProps);
                    TRIVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(AddDecalsVM))
                {
                    // Every external role gets the account written and disabled. Service providers
                    // must also give FleetNo.
                    AddDecalsVM ADvm = (AddDecalsVM)model;
                    ADvm.AccountNo = acctNbr;
                    if (ADvm.DisableProp != null && ADvm.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = ADvm.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("FleetNo");
                        // When the session carries a non-zero fleet number, it is written
                        // zero-padded (12 gives "012") and FleetNo is also disabled, so the field
                        // is both required and locked. A non-zero expiry year likewise fills and
                        // locks LicenseYear.
                        if (fleetNbr != 0)
                        {
                            ADvm.FleetNo = fleetNbr.ToString("000");
                            disabledProps.Add("FleetNo");
                        }
                        if (FltExpYear != 0)
                        {
                            ADvm.LicenseYear = FltExpYear;
                            disabledProps.Add("LicenseYear");
                        }
                    }
                    ADvm.setDisableProp(disabledProps);
                    ADvm.setRequiredProps(requiredProps);

                }
                else if (model.GetType() == typeof(IFTASupplementInquiryVM))
                {
                    // Same rules as the IFTA supplement search above.
                    IFTASupplementInquiryVM IFTASuppModel = (IFTASupplementInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNO");
                        requiredProps.Add("LicenseYear");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        IFTASuppModel.AccountNO = acctNbr;
                        if (IFTASuppModel.DisableProp != null && IFTASuppModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = IFTASuppModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNO");
                    }
                    IFTASuppModel.setDisableProp(disabledProps);
                    IFTASuppModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(IFTAReprint.ReprintSearchPageVM))
                {
                    // Search requirements follow the role as usual. The delivery-type handling
                    // below then applies to every external role.
                    IFTAReprint.ReprintSearchPageVM searchModel = (IFTAReprint.ReprintSearchPageVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("LicenseYear");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        searchModel.AccountNo = acctNbr.ToString();
                        if (searchModel.DisableProp != null && searchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = searchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    // The delivery type is forced to "D", the option list is cut to entries whose
                    // Value is "D", and the field is disabled. A list of three options keeps only
                    // that one.
                    searchModel.ElectronicDeliveryType = "D";
                    if (searchModel.ElectronicDeliveryTypeList != null && searchModel.ElectronicDeliveryTypeList.Count > 0)
                    {
                        searchModel.ElectronicDeliveryTypeList.RemoveAll(a => a.Value != "D");
                    }
                    disabledProps.Add("ElectronicDeliveryType");

                    searchModel.setDisableProp(disabledProps);
                    searchModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(IFTAReprint.ReprintQtrTaxReturnVM))
                {
                    // Service providers must give only FleetNo here. The account is not required
                    // of them.
                    IFTAReprint.ReprintQtrTaxReturnVM ReprintQtrTaxReturnVM = (IFTAReprint.ReprintQtrTaxReturnVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {                       
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        ReprintQtrTaxReturnVM.AccountNo = acctNbr.ToString();
                        if (ReprintQtrTaxReturnVM.DisableProp != null && ReprintQtrTaxReturnVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = ReprintQtrTaxReturnVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    ReprintQtrTaxReturnVM.ElectronicDeliveryType = "D";
                    if (ReprintQtrTaxReturnVM.ElectronicDeliveryTypeList != null && ReprintQtrTaxReturnVM.ElectronicDeliveryTypeList.Count > 0)
                    {
                        ReprintQtrTaxReturnVM.ElectronicDeliveryTypeList.RemoveAll(a => a.Value != "D");
                    }
                    disabledProps.Add("ElectronicDeliveryType");
                    ReprintQtrTaxReturnVM.setDisableProp(disabledProps);
                    ReprintQtrTaxReturnVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(IFTAReprint.ReprintRenewalNoticeVM))
                {
                    // This model's required fleet name is written "fleetNo", lowercase.
                    IFTAReprint.ReprintRenewalNoticeVM ReprintRenewalVM = (IFTAReprint.ReprintRenewalNoticeVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("fleetNo");
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {                      
                        ReprintRenewalVM.AccountNo = acctNbr.ToString();
                        if (ReprintRenewalVM.DisableProp != null && ReprintRenewalVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = ReprintRenewalVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    ReprintRenewalVM.ElectronicDeliveryType = "D";
                    if(ReprintRenewalVM.ElectronicDeliveryTypeList!=null && ReprintRenewalVM.ElectronicDeliveryTypeList.Count >0)
                    {
                        ReprintRenewalVM.ElectronicDeliveryTypeList.RemoveAll(a => a.Value != "D");
                    }
                    disabledProps.Add("ElectronicDeliveryType");
                    ReprintRenewalVM.setDisableProp(disabledProps);
                    ReprintRenewalVM.setRequiredProps(requiredProps);
                }
               
                else if (model.GetType() == typeof(IFTAReprint.ReprintAuditInvoiceVM))
                {
                    // Service providers must give the account, fleet and a start and end year and
                    // quarter, six fields in all.
                    IFTAReprint.ReprintAuditInvoiceVM AuditInvoRpVM = (IFTAReprint.ReprintAuditInvoiceVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("StartYear");
                        requiredProps.Add("EndYear");
                        requiredProps.Add("StartQtr");
                        requiredProps.Add("EndQtr");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        AuditInvoRpVM.AccountNo = acctNbr.ToString();
                        if (AuditInvoRpVM.DisableProp != null && AuditInvoRpVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = AuditInvoRpVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    AuditInvoRpVM.ElectronicDeliveryType = "D";
                    if (AuditInvoRpVM.ElectronicDeliveryTypeList != null && AuditInvoRpVM.ElectronicDeliveryTypeList.Count > 0)
                    {
                        AuditInvoRpVM.ElectronicDeliveryTypeList.RemoveAll(a => a.Value != "D");
                    }
                    disabledProps.Add("ElectronicDeliveryType");
                    AuditInvoRpVM.setDisableProp(disabledProps);
                    AuditInvoRpVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(IFTAReprint.ReprintTaxReturnVM))
                {
                    // Tax return reprint: service providers need AccountNo, ReturnYear and
                    // FleetNo, and delivery is locked to "D" below.
                    IFTAReprint.ReprintTaxReturnVM ReprintTaxReturnVM = (IFTAReprint.ReprintTaxReturnVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("ReturnYear");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        ReprintTaxReturnVM.AccountNo = acctNbr.ToString();
                        if (ReprintTaxReturnVM.DisableProp != null && ReprintTaxReturnVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = ReprintTaxReturnVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    ReprintTaxReturnVM.ElectronicDeliveryType = "D";
                    if (ReprintTaxReturnVM.ElectronicDeliveryTypeList != null && ReprintTaxReturnVM.ElectronicDeliveryTypeList.Count > 0)
                    {
                        ReprintTaxReturnVM.ElectronicDeliveryTypeList.RemoveAll(a => a.Value != "D");
                    }
                    disabledProps.Add("ElectronicDeliveryType");
                    ReprintTaxReturnVM.setDisableProp(disabledProps);
                    ReprintTaxReturnVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(IFTAReprint.ReprintRevocationLettersVM))
                {
                    // Revocation letter reprint uses the same required fields as the tax return
                    // reprint.
                    IFTAReprint.ReprintRevocationLettersVM RevocationLettersVM = (IFTAReprint.ReprintRevocationLettersVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("ReturnYear");
                        requiredProps.Add("FleetNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        RevocationLettersVM.AccountNo = acctNbr.ToString();
                        if (RevocationLettersVM.DisableProp != null && RevocationLettersVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = RevocationLettersVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    RevocationLettersVM.ElectronicDeliveryType = "D";
                    if (RevocationLettersVM.ElectronicDeliveryTypeList != null && RevocationLettersVM.ElectronicDeliveryTypeList.Count > 0)
                    {
                        RevocationLettersVM.ElectronicDeliveryTypeList.RemoveAll(a => a.Value != "D");
                    }
                    disabledProps.Add("ElectronicDeliveryType");
                    RevocationLettersVM.setDisableProp(disabledProps);
                    RevocationLettersVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(IFTACredentialAssignment.IFTACredentialAssignmentVM))
                {
                    // No role check at all: every external user gets AccountNo and
                    // ElectronicDeliveryType disabled, and the delivery type is fixed to "D". The
                    // account value itself is not written.
                    IFTACredentialAssignment.IFTACredentialAssignmentVM DisvVM = (IFTACredentialAssignment.IFTACredentialAssignmentVM)model;
                    if (DisvVM.DisableProp != null && DisvVM.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = DisvVM.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    DisvVM.ElectronicDeliveryType = "D";
                    if (DisvVM.ElectronicDeliveryTypeList != null && DisvVM.ElectronicDeliveryTypeList.Count > 0)
                    {
                        DisvVM.ElectronicDeliveryTypeList.RemoveAll(a => a.Value != "D");
                    }
                    disabledProps.Add("ElectronicDeliveryType");
                    DisvVM.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(TaxReturn.InitPaymentVM))
                {
                    // Same handling as the credential assignment model: for every external role,
                    // AccountNo and the delivery type are disabled and delivery is set to "D".
                    TaxReturn.InitPaymentVM IPVM = (TaxReturn.InitPaymentVM)model;
                    if (IPVM.DisableProp != null && IPVM.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = IPVM.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    IPVM.ElectronicDeliveryType = "D";
                    if (IPVM.ElectronicDeliveryTypeList != null && IPVM.ElectronicDeliveryTypeList.Count > 0)
                    {
                        IPVM.ElectronicDeliveryTypeList.RemoveAll(a => a.Value != "D");
                    }
                    disabledProps.Add("ElectronicDeliveryType");
                    IPVM.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(PendingVM))
                {
                    // Pending search: service providers must give the account, and web users have
                    // it locked.
                    PendingVM PendingSearchModel = (PendingVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        PendingSearchModel.AccountNo = acctNbr;
                        if (PendingSearchModel.DisableProp != null && PendingSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = PendingSearchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    PendingSearchModel.setDisableProp(disabledProps);
                    PendingSearchModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(CloseAccountQueueSearchVM))
                {
                    // The two role checks are separate ifs, not if/else. A role listed in both
                    // settings gets the required fields and the locked, prefilled account.
                    CloseAccountQueueSearchVM IRPCAQSearch = (CloseAccountQueueSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("FleetNo");
                    }
                    if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        IRPCAQSearch.AccountNo = acctNbr.ToString();
                        if (IRPCAQSearch.DisableProp != null && IRPCAQSearch.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = IRPCAQSearch.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    IRPCAQSearch.setDisableProp(disabledProps);
                    IRPCAQSearch.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(TaxReturnUploadEntryPageVM))
                {
                    // The model's existing disabled entries are kept for every role. Web users get
                    // no changes besides that.
                    TaxReturnUploadEntryPageVM taxUploadVM = (TaxReturnUploadEntryPageVM)model;
                    if (taxUploadVM.DisableProp != null && taxUploadVM.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = taxUploadVM.DisableProp.Split(',').ToList();
                    }
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        // Service providers have their own provider number from the session
                        // written into ThirdPartyAccountNo, which is then locked.
                        taxUploadVM.ThirdPartyAccountNo = CarrierId;
                        disabledProps.Add("ThirdPartyAccountNo");
                    }
                    taxUploadVM.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(TaxReturnUploadWipSearchVM))
                {
                    TaxReturnUploadWipSearchVM taxUploadVM = (TaxReturnUploadWipSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                        requiredProps.Add("ReturnYear");
                        requiredProps.Add("FleetNo");
                        // Here ThirdPartyAccountNo is disabled but not filled, whatever value the
                        // model already carries.
                        disabledProps.Add("ThirdPartyAccountNo");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        taxUploadVM.AccountNo = acctNbr;
                        if (taxUploadVM.DisableProp != null && taxUploadVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = taxUploadVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    taxUploadVM.setDisableProp(disabledProps);
                    taxUploadVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(OO.WebProcessing.SubmitVM))
                {
                    // OO submit: only web users are affected. The account is filled and locked,
                    // and no required list is set.
                    OO.WebProcessing.SubmitVM WPSubmtModel = (OO.WebProcessing.SubmitVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        WPSubmtModel.AccountNo = acctNbr;
                        if (WPSubmtModel.DisableProp != null && WPSubmtModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = WPSubmtModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    WPSubmtModel.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(OO.Account.NewAccountSearchVM))
                {
                    // OO new account search stores the account as text.
                    OO.Account.NewAccountSearchVM OOAccount = (OO.Account.NewAccountSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        OOAccount.AccountNo = acctNbr.ToString();
                        if (OOAccount.DisableProp != null && OOAccount.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = OOAccount.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    OOAccount.setDisableProp(disabledProps);
                    OOAccount.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(OO.Account.AccountInquirySearchVM))
                {
                    // Only web users are handled. Along with the account, Cvor and NscNumber are
                    // disabled. Other roles get empty lists.
                    OO.Account.AccountInquirySearchVM OOAccountInquiry = (OO.Account.AccountInquirySearchVM)model;
                    if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        OOAccountInquiry.AccountNo = acctNbr.ToString();
                        if (OOAccountInquiry.DisableProp != null && OOAccountInquiry.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = OOAccountInquiry.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                        disabledProps.Add("Cvor");
                        disabledProps.Add("NscNumber");
                    }
                    OOAccountInquiry.setDisableProp(disabledProps);
                    OOAccountInquiry.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(OO.Transaction.TransactionSearchVM))
                {
                    OO.Transaction.TransactionSearchVM OOTransaction = (OO.Transaction.TransactionSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        OOTransaction.AccountNo = acctNbr.ToString();
                        if (OOTransaction.DisableProp != null && OOTransaction.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = OOTransaction.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    OOTransaction.setDisableProp(disabledProps);
                    OOTransaction.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(OO.Certificate.CertificatesSearchVM))
                {
                    // Every external role gets the account written as text and disabled.
                    OO.Certificate.CertificatesSearchVM OOCertificate = (OO.Certificate.CertificatesSearchVM)model;

                    OOCertificate.AccountNo = acctNbr.ToString();
                    if (OOCertificate.DisableProp != null && OOCertificate.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = OOCertificate.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    OOCertificate.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(OO.Inquiry.ApplicationInquirySearchVM))
                {
                    // OO application inquiry: the account is required for service providers and
                    // locked for web users.
                    OO.Inquiry.ApplicationInquirySearchVM OOApplnInquiry = (OO.Inquiry.ApplicationInquirySearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        OOApplnInquiry.AccountNo = acctNbr.ToString();
                        if (OOApplnInquiry.DisableProp != null && OOApplnInquiry.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = OOApplnInquiry.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    OOApplnInquiry.setDisableProp(disabledProps);
                    OOApplnInquiry.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(OO.Inquiry.TransactionInquirySearchVM))
                {
                    // OO transaction inquiry follows the same pattern as the application inquiry.
                    OO.Inquiry.TransactionInquirySearchVM OOAccountInquiry = (OO.Inquiry.TransactionInquirySearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        OOAccountInquiry.AccountNo = acctNbr.ToString();
                        if (OOAccountInquiry.DisableProp != null && OOAccountInquiry.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = OOAccountInquiry.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    OOAccountInquiry.setDisableProp(disabledProps);
                    OOAccountInquiry.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(OO.WIP.ResumeApplicationVM))
                {
                    // This model's property is lowercase accountNo, and the list entries use that
                    // spelling.
                    OO.WIP.ResumeApplicationVM OOAccountInquiry = (OO.WIP.ResumeApplicationVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("accountNo");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        OOAccountInquiry.accountNo = acctNbr.ToString();
                        if (OOAccountInquiry.DisableProp != null && OOAccountInquiry.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = OOAccountInquiry.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("accountNo");
                    }
                    OOAccountInquiry.setDisableProp(disabledProps);
                    OOAccountInquiry.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(OO.Permit.PermitSearchVM))
                {
                    // OO permit search also uses lowercase accountNo.
                    OO.Permit.PermitSearchVM OOAccountInquiry = (OO.Permit.PermitSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("accountNo");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        OOAccountInquiry.accountNo = acctNbr.ToString();
                        if (OOAccountInquiry.DisableProp != null && OOAccountInquiry.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = OOAccountInquiry.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("accountNo");
                    }
                    OOAccountInquiry.setDisableProp(disabledProps);
                    OOAccountInquiry.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(OO.Reprint.ReprintVM))
                {
                    // OO reprint stores a numeric AccountNo, so the session number is assigned
                    // directly.
                    OO.Reprint.ReprintVM reprintVM = (OO.Reprint.ReprintVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        reprintVM.AccountNo = acctNbr;
                        if (reprintVM.DisableProp != null && reprintVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = reprintVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    reprintVM.setDisableProp(disabledProps);
                    reprintVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(OO.Vehicle.VehicleSearchVM))
                {
                    // OO vehicle search stores the account as text.
                    OO.Vehicle.VehicleSearchVM vehSearchmodel = (OO.Vehicle.VehicleSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");

                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        vehSearchmodel.AccountNo = acctNbr.ToString();
                        if (vehSearchmodel.DisableProp != null && vehSearchmodel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = vehSearchmodel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    vehSearchmodel.setDisableProp(disabledProps);
                    vehSearchmodel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(Customer360ViewVM))
                {
                    Customer360ViewVM CSvm = (Customer360ViewVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                }
                else if (model.GetType() == typeof(Permit.PermitSearchVM))
                {
                    // Service providers get no required fields for the permit search. Web users
                    // have the account filled and locked.
                    Permit.PermitSearchVM searchModel = (Permit.PermitSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        searchModel.AccountNo = acctNbr.ToString();
                        if (searchModel.DisableProp != null && searchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = searchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    searchModel.setDisableProp(disabledProps);
                    searchModel.setRequiredProps(requiredProps);
                 
                }
                else if (model.GetType() == typeof(Permit.PermitWIPVM))
                {
                    // Permit WIP: service providers must give the account.
                    Permit.PermitWIPVM searchModel = (Permit.PermitWIPVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        searchModel.AccountNo = acctNbr;
                        if (searchModel.DisableProp != null && searchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = searchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    searchModel.setDisableProp(disabledProps);
                    searchModel.setRequiredProps(requiredProps);

                }
                else if (model.GetType() == typeof(Permit.PermitReprintSearchVM))
                {
                    // Permit reprint search follows the same pattern as the permit WIP search.
                    Permit.PermitReprintSearchVM searchModel = (Permit.PermitReprintSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        searchModel.AccountNo = acctNbr;
                        if (searchModel.DisableProp != null && searchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = searchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    searchModel.setDisableProp(disabledProps);
                    searchModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(Permit.PermitInquiryVM))
                {
                    // Permit inquiry stores the account as text.
                    Permit.PermitInquiryVM permitInquiryModel = (Permit.PermitInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        permitInquiryModel.AccountNo = acctNbr.ToString();
                        if (permitInquiryModel.DisableProp != null && permitInquiryModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = permitInquiryModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    permitInquiryModel.setDisableProp(disabledProps);
                    permitInquiryModel.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(FTAXAccount.AccountInquiryVM))
                {
                    // From here through FuelLicenseVM, FTAX models get the account written and
                    // disabled for every external role, with no required list.
                    FTAXAccount.AccountInquiryVM FTActInqryModel = (FTAXAccount.AccountInquiryVM)model;
                    FTActInqryModel.AccountNo = acctNbr;
                    if (FTActInqryModel.DisableProp != null && FTActInqryModel.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = FTActInqryModel.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    FTActInqryModel.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(FTAXLocation.LocationSearchVM))
                {
                    // Location search: the same every-role handling as the FTAX account inquiry.
                    FTAXLocation.LocationSearchVM FTAXSearchModel = (FTAXLocation.LocationSearchVM)model;
                    FTAXSearchModel.AccountNo = acctNbr;
                    if (FTAXSearchModel.DisableProp != null && FTAXSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = FTAXSearchModel.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    FTAXSearchModel.setDisableProp(disabledProps);

                }
                else if (model.GetType() == typeof(FTAXTaxReturn.TaxEntrySearchVM))
                {
                    // FTAX tax entry search: account always written and locked.
                    FTAXTaxReturn.TaxEntrySearchVM FTAXSearchModel = (FTAXTaxReturn.TaxEntrySearchVM)model;
                    FTAXSearchModel.AccountNo = acctNbr;
                    if (FTAXSearchModel.DisableProp != null && FTAXSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = FTAXSearchModel.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    FTAXSearchModel.setDisableProp(disabledProps);

                }
                else if (model.GetType() == typeof(FTAXTaxReturn.TaxReturnEntryVM))
                {
                    // FTAX tax return entry: account always written and locked.
                    FTAXTaxReturn.TaxReturnEntryVM taxReturnVM = (FTAXTaxReturn.TaxReturnEntryVM)model;
                    taxReturnVM.AccountNo = acctNbr;
                    if (taxReturnVM.DisableProp != null && taxReturnVM.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = taxReturnVM.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    taxReturnVM.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(FTReprintTaxReturn))
                {
                    // Convert.ToString turns the int account into text, so 5678 becomes "5678".
                    FTReprintTaxReturn taxReturnVM = (FTReprintTaxReturn)model;
                    taxReturnVM.AccountNo = Convert.ToString(acctNbr);
                    if (taxReturnVM.DisableProp != null && taxReturnVM.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = taxReturnVM.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    taxReturnVM.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(FuelLicenseVM))
                {
                    // Fuel license: account always written as text and locked.
                    FuelLicenseVM taxReturnVM = (FuelLicenseVM)model;
                    taxReturnVM.AccountNo = Convert.ToString(acctNbr);
                    if (taxReturnVM.DisableProp != null && taxReturnVM.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = taxReturnVM.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    taxReturnVM.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(FTAXAccount.UpdateAccountSearchVM))
                {
                    // FTAX update-account search: account always written and locked.
                    FTAXAccount.UpdateAccountSearchVM AccountDetailModel = (FTAXAccount.UpdateAccountSearchVM)model;
                    AccountDetailModel.AccountNo = acctNbr;
                    if (AccountDetailModel.DisableProp != null && AccountDetailModel.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = AccountDetailModel.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    AccountDetailModel.setDisableProp(disabledProps);
                }
                else if (model.GetType() == typeof(FTReprintQtrTaxReturnVM))
                {
                    // The account is always filled and locked. Service providers must also give
                    // FleetNo.
                    FTReprintQtrTaxReturnVM ReprintQtrTaxReturnVM = (FTReprintQtrTaxReturnVM)model;
                    ReprintQtrTaxReturnVM.AccountNo = acctNbr.ToString();
                    if (ReprintQtrTaxReturnVM.DisableProp != null && ReprintQtrTaxReturnVM.DisableProp.Split(',').ToList().Count() > 0)
                    {
                        disabledProps = ReprintQtrTaxReturnVM.DisableProp.Split(',').ToList();
                    }
                    disabledProps.Add("AccountNo");
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("FleetNo");
                    }
                    ReprintQtrTaxReturnVM.setDisableProp(disabledProps);
                    ReprintQtrTaxReturnVM.setRequiredProps(requiredProps);
                }
                else if (model.GetType() == typeof(EscrowInquiryVM))
                {
                    // Every role other than service provider gets the account written, through a
                    // plain else rather than a web-user check.
                    EscrowInquiryVM EIVM = (EscrowInquiryVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                    }
                    else
                    {
                        EIVM.AccountNo = acctNbr;
                    }
                    // The same condition, repeated, decides the disabled list. The existing
                    // entries plus AccountNo apply to every non-service-provider role.
                    if (!Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        if (EIVM.DisableProp != null && EIVM.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = EIVM.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }

                    EIVM.setDisableProp(disabledProps);

                }
                else if (model.GetType() == typeof(CancelPaymentModel))
                {
                    // As with escrow, every non-service-provider role gets the account filled and
                    // locked. Service providers must give AccountNo.
                    CancelPaymentModel cnlPmodel = (CancelPaymentModel)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else
                    {
                        cnlPmodel.AccountNo = acctNbr;
                        if (cnlPmodel.DisableProp != null && cnlPmodel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = cnlPmodel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }

                    cnlPmodel.setDisableProp(disabledProps);
                    cnlPmodel.setRequiredProps(requiredProps);

                }
                else if (model.GetType() == typeof(PermitBulkRenewalSearchVM))
                {
                    // Bulk renewal search stores the account as text.
                    PermitBulkRenewalSearchVM bulkRenewalSearchModel = (PermitBulkRenewalSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNo");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        bulkRenewalSearchModel.AccountNo = acctNbr.ToString();
                        if (bulkRenewalSearchModel.DisableProp != null && bulkRenewalSearchModel.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = bulkRenewalSearchModel.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNo");
                    }
                    bulkRenewalSearchModel.setDisableProp(disabledProps);
                    bulkRenewalSearchModel.setRequiredProps(requiredProps);
                }
            }
        }


        /// <summary>
        /// Edits audit-tracking view models in place. External users are handled only for the web
        /// audit search. Internal users are handled only for the supervisor review, where the
        /// session role decides which review sections are locked and which status fields are
        /// required.
        /// </summary>
        public void DoWebProLogicForAuditTracking(object model, WebSessionContext context)
        {
            if (model == null)
            {
                return;
            }
            string role = context.Role;
            int acctNbr = context.AccountNumber;
            Int16 fleetNbr = context.ExtFleetNumber;
            Int16 fltExpYear = context.ExtFleetExpCcYy;
            Int16 fltExpMonth = context.ExtFleetExpMm;
            int CarrierId = context.SrvcProviderCan;
            Int16 FltExpYear = context.ExtFleetExpCcYy;
            List<string> disabledProps = new List<string>();
            List<string> requiredProps = new List<string>();

            // The else-if below is reached only when IsInternal is true, so each call takes
            // exactly one of the two paths.
            if (!context.IsInternal)
            {
                // Service providers must give AccountNbr and ApplicationType. Web users have
                // AccountNbr written as text and disabled.
                if (model.GetType() == typeof(WebAuditSearchVM))
                {
                    WebAuditSearchVM WebAudit = (WebAuditSearchVM)model;
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        requiredProps.Add("AccountNbr");
                        requiredProps.Add("ApplicationType");
                    }
                    else if (Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role))
                    {
                        WebAudit.AccountNbr = acctNbr.ToString();
                        if (WebAudit.DisableProp != null && WebAudit.DisableProp.Split(',').ToList().Count() > 0)
                        {
                            disabledProps = WebAudit.DisableProp.Split(',').ToList();
                        }
                        disabledProps.Add("AccountNbr");
                    }
                    WebAudit.setDisableProp(disabledProps);
                    WebAudit.setRequiredProps(requiredProps);
                }
            }
            else if (context.IsInternal)
            {
                if (model.GetType() == typeof(SupervisorReviewVM))
                {
                    SupervisorReviewVM SuperVM = (SupervisorReviewVM)model;
                    // These role comparisons ignore case, unlike the comma-list checks above.
                    // Dotted names point at properties of nested objects. A supervisor gets the
                    // QCR and administrator status fields and the QCR interest and penalty amounts
                    // locked, and must set the supervisor status.
                    if (StringUtil.equalsIgnoreCase(context.Role, CustomRoles.Supervisor))
                    {
                        disabledProps.Add("QCRReview.QCRReviewAuditStatus");
                        disabledProps.Add("AdmReview.AdmReviewAuditStatus");
                        disabledProps.Add("QCRReview.IRPInterest");
                        disabledProps.Add("QCRReview.IRPPenalty");
                        disabledProps.Add("QCRReview.IFTAInterest");
                        disabledProps.Add("QCRReview.IFTAPenalty");
                        requiredProps.Add("Review.SupReviewAuditStatus");
                    }
                    else if (StringUtil.equalsIgnoreCase(context.Role, "QCR"))
                    {
                        // A QCR user gets the supervisor and administrator statuses and the
                        // reviewer assignment locked, and must set the QCR status.
                        disabledProps.Add("Review.SupReviewAuditStatus");
                        disabledProps.Add("AdmReview.AdmReviewAuditStatus");
                        disabledProps.Add("Review.AssignQcrReviewer");

                        requiredProps.Add("QCRReview.QCRReviewAuditStatus");
                    }
                    else if (!StringUtil.equalsIgnoreCase(context.Role, CustomRoles.Administrator))
                    {
                        // Any other internal role except Administrator must set all three
                        // statuses. An administrator gets both lists empty.
                        requiredProps.Add("Review.SupReviewAuditStatus");
                        requiredProps.Add("QCRReview.QCRReviewAuditStatus");
                        requiredProps.Add("AdmReview.AdmReviewAuditStatus");
                    }
                    SuperVM.setDisableProp(disabledProps);
                    SuperVM.setRequiredProps(requiredProps);
                }
            }

        }
        #endregion
        #endregion
    }
}
