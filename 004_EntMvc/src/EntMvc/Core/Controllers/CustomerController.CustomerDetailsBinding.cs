/*
 * Serves a customer search grid and prepares the customer-details form. getCustListForSearch reads
 * filters from the posted form, works out sort order and a 1-based page from the DataTables
 * parameters, and queries client rows. It returns them as JSON rows, using showApplicationType to
 * build the application-type column. bindDdlCustomerDetials fills the view model's dropdowns from
 * code tables and jurisdiction lists in the user's language and makes sure the address list is set
 * up. SetRequiredProp gathers required field ids into the model, and
 * ValidateCustomerDetailDocument checks the USDOT number of an "A"-status customer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using System.Linq.Expressions;
using System.Web;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Customer;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Html;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.UserSecrets;
using Serilog;
using Utility.Standard.Resources;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        public ActionResult getCustListForSearch(JQueryDataTableParamModel param)
        {
            // Retrieve search parameters from request form
            int accountNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);
            // A blank numeric filter becomes 0, meaning no filter on that field; a non-blank value
            // that isn't a whole number makes Convert.ToInt32 throw FormatException.
            int iUSDOT = Request.Form["USDOT"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["USDOT"]);
            int iBN = Request.Form["BN"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["BN"]);
            int parentRin = Request.Form["ParentRin"].ToString().Trim() == string.Empty? 0 : Convert.ToInt32(Request.Form["ParentRin"]);
            string nscNumber = Request.Form["NscNumber"].ToString().Trim();
            string legalName = Request.Form["LegalName"].ToString().Trim();
            string clientType = Request.Form["ClientType"].ToString().Trim();
            string dbaName = Request.Form["DbaName"].ToString().Trim();
            bool includeInactive = true;
            // History is included only when the field is exactly "True" after trimming, case
            // included; any other value, or a missing field, gives false.
            bool includeHistory = Request.Form["HistCheck"].ToString().Trim() == "True";
            // Passed by ref to the query, so the query can replace the -1 with the match count;
            // the JSON reports whatever value it holds afterwards.
            int totalRecords = -1;

            // Default sort expression
            string sortExpression;
            // Database column names handed to getSortExpressionsForDataTable, which assigns both
            // sortExpression and sortDirection through out parameters, so the Desc set here never
            // survives that call.
            string[] arrNames = { "CAN", "TIN", "USDOT_NBR", "BUS_NAME", "DBA_NAME", "CLIENT_APP_TYPE", "CLIENT_STATUS" };
            SortDirection sortDirection = SortDirection.Desc;
            _CoreUtil.getSortExpressionsForDataTable(Request, param, arrNames, out sortExpression, out sortDirection);
            // When the grid asks for no usable sort, rows are ordered by CAN.
            if (StringUtil.isBlank(sortExpression))
                sortExpression = "CAN";

            // Integer division turns the row offset into a 1-based page: offset 0 gives page 1,
            // and with a block size of 100 an offset of 200 gives page 3. The fetch size comes
            // from the separate BlockSize setting.
            int pageNumber = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            int fetchSize = StringUtil.ConvertToInt(Constants.UtilSettings.BlockSize);

            // Retrieve data
            DataSet ds = _entClientQueryService.getDsClientDtoFor(accountNo, parentRin, iUSDOT, iBN, nscNumber,
            legalName, clientType, pageNumber, sortExpression, sortDirection, fetchSize, ref totalRecords, dbaName, "", includeHistory, 0, false);

            // Stays empty unless the search matches exactly one row. In that case it carries that
            // customer's page URL, so the grid can open it directly.
            string EinURL = string.Empty;
            if (ds.Tables[0].Rows.Count == 1)
            {
                // The command string is the CustomerEIN page name, the command separator and the
                // row's CAN. getZenleVikForUrl processes it and the result is URL-decoded; each
                // grid row builds its link column the same way.
                EinURL = HttpUtility.UrlDecode(_ServiceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.CustomerEIN.ToString() + Constants.CmndStrSep + ds.Tables[0].Rows[0]["CAN"].ToString()));
            }
            // Load CodeTables
            Dictionary<string, string> AllItems = _CodeTableQueryService.getAllCodeTable("ENTCLSTS", webContext.UserLanguagePref);
            // Create display records
            var EntClientList = ds.Tables[0].AsEnumerable().Select(t => new string[8]
            {
                HttpUtility.UrlDecode(_ServiceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.CustomerEIN.ToString() +  Constants.CmndStrSep + ((t.Field<object>("CAN")) ?? 0).ToString())),   //0
                (t.Field<object>("CAN")??string.Empty).ToString(),                                                                  //1
                (StringUtil.ConvertToInt((t.Field<object>("PARENT_RIN")??string.Empty).ToString()) > 0 ? StringUtil.leftPad(t.Field<object>("PARENT_RIN").ToString(), 9, '0') : ""),//2
                (t.Field<object>("TIN")??0).ToString()=="0"?string.Empty:t.Field<object>("TIN").ToString().PadLeft(8, '0'),                //3
                (t.Field<object>("NSC")??string.Empty).ToString(),
                (t.Field<object>("BUS_NAME") ?? string.Empty).ToString(),                                                             //5
                showApplicationType((t.Field<object>("CLIENT_APP_TYPE")??string.Empty).ToString(),(t.Field<object>("CLIENT_TYPE")??string.Empty).ToString()),        //6
                t.Field<object>("CLIENT_STATUS").ToString() + " - " + AllItems[t.Field<object>("CLIENT_STATUS").ToString()],       //7
            });

            // Each row holds 8 strings: 0 the link, 1 CAN, 2 PARENT_RIN padded to 9 digits or
            // empty when not above 0, 3 TIN padded to 8 digits or empty when 0, 4 NSC, 5 business
            // name, 6 the application-type label, 7 status code plus its ENTCLSTS description.
            // Every CLIENT_STATUS value must be a key of that code table, because the indexer
            // lookup throws otherwise.
            var JSonReturnList = new
            {
                sEcho = param.sEcho,                //0
                recordsFiltered = totalRecords,     //1 
                recordsTotal = totalRecords,        //2 
                aaData = EntClientList,             //3
                blockMode = totalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS),
                searchAutoDisplayUrl = EinURL
            };

            // Follows the DataTables server-side reply shape: sEcho is echoed back and both counts
            // carry totalRecords. blockMode is true once the total exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(JSonReturnList);
        }

        /// <summary>
        /// Builds the label by substring tests in a fixed order: the IRP fleet code, then F, then
        /// T, then the OO fleet code. The first match sets the label and later ones append ", "
        /// plus their name. For input holding F and T but neither fleet code, the result is "IFTA,
        /// FTAX" whatever their order in the input. ApplicationType must not be null; the grid
        /// passes an empty string instead.
        /// </summary>
        public string showApplicationType(string ApplicationType, string clientType)
        {
            string ClientAppType = string.Empty;
            if (ApplicationType.Contains(Constants.CMV_FLEET_TYPES.IRP))
            {
                if (StringUtil.isEmptyTrim(ClientAppType))
                {
                    ClientAppType = Constants.CMVFleetTypesDesc.IRP;
                }
                else
                {
                    ClientAppType = ClientAppType + ", " + Constants.CMVFleetTypesDesc.IRP;
                }
            }
            if (ApplicationType.Contains("F"))
            {
                if (StringUtil.isEmptyTrim(ClientAppType))
                {
                    ClientAppType = "IFTA";
                }
                else
                {
                    ClientAppType = ClientAppType + ", IFTA";
                }
            }
            if (ApplicationType.Contains("T"))
            {
                if (StringUtil.isEmptyTrim(ClientAppType))
                {
                    ClientAppType = "FTAX";
                }
                else
                {
                    ClientAppType = ClientAppType + ", FTAX";
                }
            }
            if (ApplicationType.Contains(Constants.CMV_FLEET_TYPES.OO))
            {
                if (StringUtil.isEmptyTrim(ClientAppType))
                {
                    ClientAppType = Constants.CMVFleetTypesDesc.OO;
                }
                else
                {
                    ClientAppType = ClientAppType + ", " + Constants.CMVFleetTypesDesc.OO;
                }
            }
            // A service-provider client type, compared ignoring case, replaces the whole label
            // with the upper-cased service-provider caption.
            if (StringUtil.equalsIgnoreCase(clientType, Constants.ClientType.ServiceProvider))
            {
                ClientAppType = AppResources.lblServiceProvider.ToUpper();
            }
            return ClientAppType;
        }

        #region "Methods"

        /// <summary>
        /// Every dropdown comes from a code table read in the user's language preference. The
        /// second argument to getSelectListItemsWithCode is true for most lists and false for the
        /// status, document-status and language lists.
        /// </summary>
        private void bindDdlCustomerDetials(CustomerDetailsVM model)
        {


            logger.debug("Entering CustomerController.bindDdlCustomerDetials()");

            //Populate Entity Type Combo
            Dictionary<string, string> dicLoadedEntitytype = _CodeTableQueryService.getAllCodeTable("REGTYP", webContext.UserLanguagePref);
            model.RegistrantTypeList = Constants.AppUtil.getSelectListItemsWithCode(dicLoadedEntitytype, true, "").ToSelectListItems();

            Dictionary<string, string> dicLoadedCvorIndtype = _CodeTableQueryService.getAllCodeTable("CVORIND", webContext.UserLanguagePref);
            model.CvorRinTypeList = Constants.AppUtil.getSelectListItemsWithCode(dicLoadedCvorIndtype, true, "").ToSelectListItems();

            Dictionary<string, string> dicLoadedMcsStatusCode = _CodeTableQueryService.getAllCodeTable("ENTCLSTS", webContext.UserLanguagePref);
            model.McsStatusList = Constants.AppUtil.getSelectListItemsWithCode(dicLoadedMcsStatusCode, false, "").ToSelectListItems();

            Dictionary<string, string> dicLoadedCodeEnt = _CodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref);
            model.DocumentStatusList = Constants.AppUtil.getSelectListItemsWithCode(dicLoadedCodeEnt, false, "").ToSelectListItems();

            Dictionary<string, string> dicLoadledCodeEntity = _CodeTableQueryService.getAllCodeTable("ENTITYTYP", webContext.UserLanguagePref);
            model.EntityTypeList = Constants.AppUtil.getSelectListItemsWithCode(dicLoadledCodeEntity, true, "").ToSelectListItems();

            Dictionary<string, string> dicLoadedCodeOverrideReasonCd = _CodeTableQueryService.getAllCodeTable(CdTableNames.OVERRIDE_REASON_CD, webContext.UserLanguagePref);
            model.OverrideReasonList = Constants.AppUtil.getSelectListItemsWithCode(dicLoadedCodeOverrideReasonCd, true, "").ToSelectListItems();

            Dictionary<string, string> dicLoadedCodeCellProvider = _CodeTableQueryService.getAllCodeTable("CELLPRVDR", webContext.UserLanguagePref);
            model.CellproviderTypeList = Constants.AppUtil.getSelectListItemsWithCode(dicLoadedCodeCellProvider, true, "").ToSelectListItems();

            //Load  IRP Jurisdiction Dropdown List
            Dictionary<string, string> dicLoadedIRPJurisdictions = new Dictionary<string, string>();
            Dictionary<string, string> dicLoadedIFTAJurisdictions = new Dictionary<string, string>();

            // One jurisdiction list feeds both the IRP and IFTA dropdowns, filtered by their
            // flags.
            List<CdJurDto> DicAllJurList = _cdJurQueryService.getAllJurisdiction();

            //Display the home jurisdiction at the top of the drop down,
            //followed by the remaining jurisdictions.

            var baseJur = DicAllJurList.Single(m => m.Jur == Constants.UtilSettings.BaseJuris);
            // The Single call above requires exactly one entry equal to BaseJuris and throws
            // otherwise. That entry is removed here and reinserted at the front, so it is listed
            // once and leads both filtered lists when its flag is "Y".
            DicAllJurList = DicAllJurList.Where(m => m.Jur != Constants.UtilSettings.BaseJuris).ToList();

            List<CdJurDto> joinedList = new List<CdJurDto>();
            joinedList.Insert(0, baseJur);
            joinedList.AddRange(DicAllJurList); 
            var filteredIRPList = joinedList.Where(a => a.IrpJurF == "Y").ToList();
            var filteredIFTAList = joinedList.Where(a => a.IftaJurF == "Y").ToList();

            // Jur is the dictionary key, so two entries with the same code would make Add throw.
            foreach (CdJurDto jurObj in filteredIRPList)
            {
                dicLoadedIRPJurisdictions.Add(jurObj.Jur, jurObj.JurName);
            }
            foreach (CdJurDto jurObj in filteredIFTAList)
            {
                dicLoadedIFTAJurisdictions.Add(jurObj.Jur, jurObj.JurName);
            }
            model.IRPJurList = Constants.AppUtil.getSelectListItemsWithCode(dicLoadedIRPJurisdictions, true, "").ToSelectListItems();
            model.IFTAJurList = Constants.AppUtil.getSelectListItemsWithCode(dicLoadedIFTAJurisdictions, true, "").ToSelectListItems();

            // A model with no addresses gets two new ones: index 0 with type "P" and index 1 with
            // type "M", each with the getJur(true) list.
            if (model.Addressess == null)
            {
                model.Addressess = new List<AddressVM>();

                //Load Addresses
                model.Addressess.Add(new AddressVM { index = 0, ParentPropertyName = "Addressess", AddressType = "P" });
                model.Addressess[0].JurList = _cdJurQueryService.getJur(true).ToSelectListItems();

                model.Addressess.Add(new AddressVM { index = 1, ParentPropertyName = "Addressess", AddressType = "M" });
                model.Addressess[1].JurList = _cdJurQueryService.getJur(true).ToSelectListItems();
            }
            else
            {
                // A model that already has addresses keeps their values but gets fresh dropdown
                // lists and has index and ParentPropertyName reset to its list position. Entry 0
                // gets the getPhyJur list, and this branch expects at least two entries, since
                // indexing [1] on a shorter list throws.
                if (model.Addressess[0] != null)
                {
                    model.Addressess[0].JurList = _cdJurQueryService.getPhyJur().ToSelectListItems();
                    model.Addressess[0].index = 0;
                    model.Addressess[0].ParentPropertyName = "Addressess";
                }

                if (model.Addressess[1] != null)
                {
                    model.Addressess[1].JurList = _cdJurQueryService.getJur(true).ToSelectListItems();
                    model.Addressess[1].index = 1;
                    model.Addressess[1].ParentPropertyName = "Addressess";

                }
            }

            // Runs after both branches. For a service-provider client type or the "New Service
            // Provider" function, address 0 gets the getJur(true) list instead of getPhyJur, which
            // needs Addressess[0] to be non-null.
            if (StringUtil.equalsIgnoreCase(model.ClientType, "S") || StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider")) //Defect #3201
            {
                model.Addressess[0].JurList = _cdJurQueryService.getJur(true).ToSelectListItems();
                model.Addressess[0].index = 0;
            }

            //Load Communication Preferences
            Dictionary<string, string> dicLoadedCommunicationPref = _CodeTableQueryService.getAllCodeTable("LANGPREF", webContext.UserLanguagePref);
            model.CredLangPrefList = Constants.AppUtil.getSelectListItemsWithCode(dicLoadedCommunicationPref, false, "").ToSelectListItems();

            logger.debug("Exiting CustomerController.bindDdlCustomerDetials()");
            int Rin;
            int.TryParse(model.ParentRin, out Rin);

            return;

        }

        /// <summary>
        /// Returns an empty AppErrors when nothing fails. The only check applies when McsStatusID
        /// is "A" and a USDOT number is given: a value converting to 0 adds GEN1225 with the USDOT
        /// label and the range 1 to 999999999. A non-numeric USDOTNo makes Convert.ToInt32 throw.
        /// </summary>
        private AppErrors ValidateCustomerDetailDocument(CustomerDetailsVM customerModel, EntClientDto Mainclient)
        {
            AppErrors appErrors = new AppErrors();

            if (customerModel.McsStatusID == "A")
            {
                if (customerModel.USDOTNo != null && Convert.ToInt32(customerModel.USDOTNo) == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblUSDotNo, "1", "999999999" }));
                }
                if (StringUtil.equalsIgnoreCase(Mainclient.clientType, ClientType.ServiceProvider))
                {
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Appends field ids to the caller's list, so entries already in it stay, then passes the
        /// whole list to model.setRequiredProps. clientAppType only affects whether the county is
        /// required.
        /// </summary>
        private void SetRequiredProp(CustomerDetailsVM model, List<string> requiredProps, string clientAppType = "")
        {
            logger.debug("Entering CustomerController.SetRequiredProp()");

            // Email is required unless the base jurisdiction is CT, ID or ON, compared ignoring
            // case.
            if (!StringUtil.equalsIgnoreCaseOr(model.BaseJuris, new string[] { "CT", "ID", "ON" }))
            {
                //Email address required for base registration now not required if base juris is above
                requiredProps.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperCustomerDetailsVM, x => x.EmailID).ToString());
            }

            //Credential prefs required
            requiredProps.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperCustomerDetailsVM, x => x.CredLangPref).ToString());

            //Required Address
            requiredProps.Add("Addressess[0].AddrLine1");
            requiredProps.Add("Addressess[0].City");
            requiredProps.Add("Addressess[0].Zip");

            requiredProps.Add("Addressess[0].Jur");
            if (Constants.IS_CUSTOMER_COUNTY_REQUIRED) // County is NOT required for Border State customers
            {
                // County is required when the address list is null, address 0 has a blank
                // jurisdiction, or that jurisdiction equals BaseJuris. With a null list the left
                // operand is already true, so the right-hand Addressess[0] access is never
                // reached.
                if (!(model.Addressess != null && !StringUtil.isBlank(model.Addressess[0].Jur)) || StringUtil.equalsIgnoreCase(model.Addressess[0].Jur, Constants.UtilSettings.BaseJuris))
                {
                    // -- if we are creating a new profile for a Partner, Jurisdiction should be provided but Not Counties.
                    if (StringUtil.isNotBlank(clientAppType) && StringUtil.equalsIgnoreCase(clientAppType, "P")) 
                    {
                        // -- no functionality needed, there is no County field for Partner       
                    }
                    else
                    { 
                        requiredProps.Add("Addressess[0].County");
                    }
                }
            }

            // Setting Required for TIN
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider") || StringUtil.equalsIgnoreCase(model.ClientType, "S"))
            {
                // Required Surety Information and Remove TIN in case of Service Provider FAC-675
                requiredProps.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperCustomerDetailsVM, x => x.SuretyBondAmount).ToString());
                // Service providers must give surety bond amount, expiry date, flag and number
                // plus the legal name, and TIN is not made required for them.
                requiredProps.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperCustomerDetailsVM, x => x.SuretyBondExpiryDate).ToString());
                requiredProps.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperCustomerDetailsVM, x => x.SuretyBondFlag).ToString());
                requiredProps.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperCustomerDetailsVM, x => x.SuretyBondNo).ToString());
                //Required Legal Name
                requiredProps.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString());
            }
            else
            {
                // Defect 4318 -- The Add New will be the only user type that will be expected to enter TIN as a required field on the  Initial View for a New Registration. 
                // Defect 4318 -- all other users wont' have this requirement.
                if (!StringUtil.equalsIgnoreCase(webContext.UserType, "I"))
                {
                    // Users whose type is not "I" must give a TIN only when TIN or USDOT converts
                    // to a non-zero number. For example, a blank TIN with USDOT "123" makes TIN
                    // required.
                    if (StringUtil.ConvertToInt(model.TIN) != 0 || StringUtil.ConvertToInt(model.USDOTNo) != 0) //FAC-675
                        requiredProps.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperCustomerDetailsVM, x => x.TIN).ToString());
                }

            }
            // The customer number field is required only when isCustomerNoEnable is set.
            if (Constants.isCustomerNoEnable)
            {
                requiredProps.Add(WelvidexGenericHtmlHelper.cIdForController(_HtmlHelperCustomerDetailsVM, x => x.Can).ToString());
            }
            // Called once, after every rule above has run, so the model receives the complete
            // list.
            model.setRequiredProps(requiredProps);
            logger.debug("Exiting CustomerController.SetRequiredProp()");
        }
        #endregion
    }
}
