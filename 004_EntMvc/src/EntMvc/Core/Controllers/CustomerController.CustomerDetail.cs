/*
 * Builds the customer detail page for the current customer function by filling the view model and
 * collecting the names of the fields the page must show as locked. The choices depend on
 * webContext: the IRP function, the user type, the role, the account number, the parent RIN and
 * any encrypted search data. When an account number is present, the stored client record is loaded
 * into the model, and some locks are added or lifted to match that record. Data from search
 * results or linked documents is then merged in, pending app errors are moved into ModelState,
 * required fields are set, and the lock list is written to the model before the view is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Customer;
using Utility.Core.Models.Document;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Mvc.Routing;

namespace EntMvc.Core.Controllers
{
    #region "CLASS CustomerController"
    public partial class CustomerController : BaseController
    {


        #region "METHOD: CustomerDetail"
        /// <summary>
        /// Builds Disabled by adding and removing names in a fixed order, so a later step can undo
        /// an earlier one. List.Remove drops only the first matching entry, so a name added twice
        /// stays locked after a single Remove.
        /// </summary>
        private ActionResult CustomerDetail(CustomerDetailsVM model)
        {
            logger.debug("Entering CustomerController.CustomerDetails()");
            // Names of the fields that SetRequiredProp treats as required. It starts empty and
            // gets LegalName further down.
            List<string> reachableRqrmt = new List<string>();

            // Holds the model-binding names of the locked fields. Most come from cNameFor lambdas
            // and the address ones are literal strings. Duplicates are allowed and only matter
            // when a Remove runs.
            List<string> Disabled = new List<string>();

            List<string> allowedCollectionRole = Constants.UtilSettings.CollectionRoles.Split(',').ToList();
            // Split on an empty setting gives one empty entry, so Count is at least 1 and the
            // Count check below is always met.
            List<string> allowedNSFRole = Constants.UtilSettings.FinanceRolesToChangeNSF.Split(',').ToList();
            // Stays empty unless a stored client is loaded. It is then passed to both the model
            // and SetRequiredProp.
            string clientAppType = string.Empty;
            // Starts with no entries. It only gets content when the pending webContext errors are
            // merged into it near the end.
            AppErrors parseError = new AppErrors();

            // Runs first so that lists such as RegistrantTypeList exist before the later steps
            // filter them.
            bindDdlCustomerDetials(model);


            model.scanDocumentNowOrLater = "N";

            // The status field is locked by default. It is unlocked again when an account number
            // is present and locked once more for external account updates.
            Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.McsStatusID).ToString());
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
            {
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.IRPJur).ToString());
            }
            // For service providers, all contact fields, the parent RIN, the link-clear button and
            // the create-client button are locked. Buttons are identified by their rendered
            // cButton markup, not by a field name.
            if (StringUtil.equalsIgnoreCase(model.ClientType, Constants.ClientType.ServiceProvider) || StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider"))
            {
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.Name).ToString());
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.PhoneNo).ToString());
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.Ext).ToString());
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.Email).ToString());
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.CellPhoneNo).ToString());
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ContactDetail.FaxNo).ToString());
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                Disabled.Add(CelticHtmlHelper.cButton(_HtmlHelperCustomerDetailsVM, Buttons.BUTTON_LINK_CLEAR).ToString());
                Disabled.Add(CelticHtmlHelper.cButton(_HtmlHelperCustomerDetailsVM, Buttons.BUTTON_CREATE_NEW_CLIENT).ToString());
            }
            // The customer number can't be changed once the account exists.
            if (webContext.IrpFunction == "UPDATE CLIENT" || StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider"))
            {
                if (webContext.AccountNumber > 0)
                {
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, int?>(_HtmlHelperCustomerDetailsVM, x => x.Can).ToString());
                }
            }
            // With the customer number feature turned off, Can is always locked, whatever the
            // function.
            if (!Constants.isCustomerNoEnable)
            {
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, int?>(_HtmlHelperCustomerDetailsVM, x => x.Can).ToString());
            }
            // A parent RIN already posted in the model is copied through setLcsValues before any
            // context-based steps run.
            if (StringUtil.ConvertToInt(model.ParentRin) > 0)
            {
                setLcsValues(model, StringUtil.ConvertToInt(model.ParentRin));
            }
            // This block is skipped for the service-provider function, so none of these prefills
            // or locks apply there.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "New Service Provider") == false)
            {//To supress for Service Provider
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "NEW_CLIENT_WITHOUT_TIN_USDOT") == false && webContext.Tin > 0)
                {
                    // Formats the TIN as nine digits with leading zeros, so 12345 becomes
                    // "000012345".
                    model.TIN = webContext.Tin.ToString("000000000");

                }
                // When the context already carries an account name, it is taken as the legal name
                // and locked.
                if (webContext.AccountName != null)
                {
                    model.LegalName = webContext.AccountName;
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString());
                }
                // The TIN stays editable only when UserType is "I" and the function isn't the
                // no-TIN/USDOT one. Otherwise it is locked here, and it may be unlocked again at
                // the account-number step.
                if (StringUtil.equalsIgnoreCase(webContext.UserType, "I") == false || StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "NEW_CLIENT_WITHOUT_TIN_USDOT"))
                {
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.TIN).ToString());
                }
                // Can is added a second time here. One Remove later would not be enough to unlock
                // it.
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, int?>(_HtmlHelperCustomerDetailsVM, y => y.Can).ToString());
            }
            // Vendor and AP address fields are locked on customer updates unless the base
            // jurisdiction is ID.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer") && StringUtil.equalsIgnoreCase(model.BaseJuris, "ID") == false)
            {
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ApVendorId).ToString());
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, int?>(_HtmlHelperCustomerDetailsVM, x => x.ApAddressId).ToString());
            }

            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                // The NSF flag is editable only for roles listed in FinanceRolesToChangeNSF.
                if (allowedNSFRole.Count > 0 && StringUtil.equalsIgnoreCaseOr(webContext.Role, allowedNSFRole) == false)
                {
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, bool>(_HtmlHelperCustomerDetailsVM, x => x.currentNSF).ToString());
                }
            }
            // Forces the client type for this function before the checks at the account-number
            // step read it.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider"))
            {
                model.ClientType = "S";
            }
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "NEW_CLIENT_WITHOUT_TIN_USDOT"))
            {
                Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.USDOTNo).ToString());

            }

            // When the context links a parent RIN, its values are copied in, and the names and
            // both addresses are locked. The literal names must match how the Addressess list is
            // bound on the page: index 0 and index 1.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "Update Customer", "New Client"))
            {
                if (webContext.ParentRin > 0)
                {
                    setLcsValues(model, webContext.ParentRin);
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.DBA).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                    Disabled.Add("Addressess[0].Jur");
                    Disabled.Add("Addressess[0].AddrLine1");
                    Disabled.Add("Addressess[0].AddrLine2");
                    Disabled.Add("Addressess[0].Zip");
                    Disabled.Add("Addressess[0].City");
                    Disabled.Add("Addressess[1].AddrLine1");
                    Disabled.Add("Addressess[1].AddrLine2");
                    Disabled.Add("Addressess[1].City");
                    Disabled.Add("Addressess[1].Jur");
                    Disabled.Add("Addressess[1].Zip");
                    Disabled.Add("Addressess[1].Country");
                }
            }
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Client"))
            {
                // A new client without a parent from the context can't enter one.
                if (webContext.ParentRin == 0)
                {
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                }
            }

            // These three fields are locked for every function. The NSC block below adds some of
            // them again.
            Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.NscNumber).ToString());

            Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, bool>(_HtmlHelperCustomerDetailsVM, x => x.ChkExempCode).ToString());

            Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.CvorRinTypeID).ToString());
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Client"))
            {
                // Prefills the NSC number and the registrant name from the context. The exemption
                // box is ticked only when NscExempCode is exactly "Y". Matching is case-sensitive,
                // so "y" leaves it unticked.
                if (!string.IsNullOrEmpty(webContext.NscNumber) || !string.IsNullOrEmpty(webContext.RegistrantName))
                {
                    model.NscNumber = webContext.NscNumber;
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.NscNumber).ToString());
                    if (!string.IsNullOrEmpty(webContext.RegistrantName))
                        model.LegalName = webContext.RegistrantName;
                    if (!string.IsNullOrEmpty(webContext.NscExempCode) && webContext.NscExempCode == "Y")
                    {
                        model.ChkExempCode = true;
                    }
                    else
                    {
                        model.ChkExempCode = false;
                    }
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, bool>(_HtmlHelperCustomerDetailsVM, x => x.ChkExempCode).ToString());
                }
            }
            if (webContext.AccountNumber > 0)
            {
                // Loads the stored client. From here on, the record drives the locks, and
                // FillCustomerDetailForUpdate overwrites the model fields.
                EntClientDto entClient = CollectEntFromDatabase(webContext.AccountNumber);
                clientAppType = entClient.clientAppType;

                List<CommentDtoVO> commentHistoryList = new List<CommentDtoVO>();
                // Removes the default status lock and the first TIN lock added above, so both can
                // be edited for an existing account.
                Disabled.Remove(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.McsStatusID).ToString()); // MCS
                Disabled.Remove(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.TIN).ToString());

                

                // For a client of type S, one LegalName lock is removed. For a client with a
                // parent, the name stays locked.
                if (StringUtil.equalsIgnoreCase(entClient.clientType, "S"))
                {
                    Disabled.Remove(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString()); // LegalName
                }
                else if (entClient.ParentRin > 0)//ParentRin
                {
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString()); // LegalName
                }
                // If the stored TIN and USDOT number both convert to 0, both fields are locked,
                // except under Update Customer.
                if (StringUtil.ConvertToInt(entClient.tin) == 0 && StringUtil.ConvertToInt(entClient.usdotNo) == 0 && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer") == false)
                {
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.TIN).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.USDOTNo).ToString());
                }
                // Only a client without a parent gets its parent RIN field unlocked. Any client
                // with a parent gets it locked again.
                if (entClient.ParentRin == 0)
                {
                    Disabled.Remove(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                }
                else
                { // Parent Rin > 0
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                }

                // The model is filled from the stored record before the values that depend on it
                // are read. The parent copy below uses model.ParentRin, so it has to come after
                // this call.
                FillCustomerDetailForUpdate(model, entClient);

                // The parent RIN is tried first and the owner RIN is the fallback. If neither is
                // greater than 0, nothing is copied.
                if (entClient.ParentRin > 0)
                    setLcsValues(model, StringUtil.ConvertToInt(model.ParentRin));
                else if (entClient.OwnerRin > 0)
                    setLcsValues(model, StringUtil.ConvertToInt(entClient.OwnerRin));

                // A stored parent RIN of "0" is blanked. This happens before the padding at the
                // end, so the page shows an empty box and not "000000000".
                if (model.ParentRin == "0")
                {
                    model.ParentRin = string.Empty;
                }
                if (StringUtil.equalsIgnoreCase(model.ClientType, Constants.ClientType.ServiceProvider) || StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider"))
                {
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ParentRin).ToString());
                }
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer")) //Update in CELTIC-C Site
                {
                    // For base jurisdiction ID, the no-physical-address checkbox is ticked on
                    // every physical ("P") address whose first line holds the placeholder text.
                    if (StringUtil.equalsIgnoreCase(model.BaseJuris, "ID"))
                    {
                        if (model.Addressess != null && model.Addressess.Count > 0)
                        {
                            for (var dto = 0; dto < model.Addressess.Count; dto++)
                            {
                                if (StringUtil.equalsIgnoreCase(model.Addressess[dto].AddressType, "P"))
                                {
                                    if (StringUtil.equalsIgnoreCase(model.Addressess[dto].AddrLine1, "**NO PHYSICAL ADDRESS**"))
                                    {
                                        model.Addressess[dto].NoPhyAddr = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Uses the list from getJur(true) for the first address. This assumes Addressess
                // has at least one entry.
                if (StringUtil.equalsIgnoreCase(model.ClientType, "S"))
                {
                    model.Addressess[0].JurList = _cdJurQueryService.getJur(true).ToSelectListItems();
                }
            }

            else if (StringUtil.isNotEmpty(webContext.CurrentData)) // Search Criteria Gratis id validation no account number
            {
                if (webContext.CurrentData.Length > 0)
                {
                    // The decrypted search data must split into at least 21 fields, and Addressess
                    // needs two entries, or the indexing throws. Field 0 is a marker. Fields 1 to
                    // 7 are the IDs and names, 8 to 12 the first address, 13 to 17 the second
                    // address, 18 the USDOT number, 19 the DBA and 20 the TIN.
                    string[] itm = _ServiceUtil.getCelticDecrypted(webContext.CurrentData).Split(new char[] { Constants.CmndStrSep });
                    model.GRATISCustomerID = itm[1];
                    model.LegalName = itm[2];
                    model.RegistrantTypeID = itm[3];
                    model.FirstName = itm[4];
                    model.MiddleName = itm[5];
                    model.LastName = itm[6];
                    model.SufixName = itm[7];
                    
                    model.DBA = itm[19];
                    model.Addressess[0].AddrLine1 = itm[8];
                    model.Addressess[0].City = itm[9];
                    model.Addressess[0].Jur = itm[10];
                    // Hyphens are removed from the ZIP, so "12345-6789" becomes "123456789".
                    model.Addressess[0].Zip = itm[11].Replace("-", "");
                    model.Addressess[0].CountyCode = itm[12];
                    // The county name is looked up only when a county code is present. A
                    // non-numeric code goes through ConvertToInt first.
                    if (model.Addressess[0].CountyCode != null && model.Addressess[0].CountyCode.Length > 0)
                    {
                        var cntCode = model.Addressess[0].CountyCode;
                        string county = _cdCountyQueryService.getCntyNameByCntyCd(StringUtil.ConvertToInt(cntCode));
                        model.Addressess[0].County = county;
                    }


                    model.Addressess[1].AddrLine1 = itm[13];
                    model.Addressess[1].City = itm[14];
                    model.Addressess[1].Jur = itm[15];
                    model.Addressess[1].Zip = itm[16].Replace("-", "");
                    model.Addressess[1].CountyCode = itm[17];
                    if (model.Addressess[1].CountyCode != null && model.Addressess[1].CountyCode.Length > 0)
                    {
                        var cntCode = model.Addressess[1].CountyCode;
                        string county = _cdCountyQueryService.getCntyNameByCntyCd(StringUtil.ConvertToInt(cntCode));
                        model.Addressess[1].County = county;
                    }
                    // An empty USDOT field keeps the value the model already has and doesn't clear
                    // it.
                    model.USDOTNo = StringUtil.equalsIgnoreCase(itm[18], string.Empty) ? model.USDOTNo : itm[18];
                    if (webContext.IsInternal)
                    {
                        // Only internal users take the TIN from the search data.
                        model.TIN = StringUtil.equalsIgnoreCase(itm[20], string.Empty) ? model.TIN : itm[20];
                    }
                    // The marker in field 0 decides whether the legal name and the registrant type
                    // are locked to the values found.
                    if (itm[0] == "GratisObject")
                    {
                        Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString());
                        if (model.RegistrantTypeID == "I")
                        {
                            // Narrows the registrant type choices to individual only. It then
                            // queues the ENTCLT190 message with the formatted name, which the
                            // error step below copies into ModelState.
                            model.RegistrantTypeList = model.RegistrantTypeList.Where(a => a.Value == "I").ToList();
                            webContext.AppErrors.AddAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT190"), Constants.AppUtil.getIndividualCustomerName(model.FirstName, model.LastName, model.MiddleName, model.SufixName)), false));
                            Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.RegistrantTypeID).ToString());
                        }
                        else if (model.RegistrantTypeID == "B")
                        {
                            // A business registrant can pick any type except individual.
                            model.RegistrantTypeList = model.RegistrantTypeList.Where(a => a.Value != "I").ToList();
                        }
                    }
                }

            }

            // Documents listed in the context are added to the model for display.
            if (webContext.DocumentNameArray.Count > 0)
            {
                showDocument(model);
            }

            if (webContext.AccountNumber > 0)
            {
                // Linked documents of type "CST" for this account. Nothing is filled when the list
                // is empty.
                List<McsDocumentRelIrpDto> mcsDocList = _DocumentQueryService.getMcsDocumentRelIrpDtoList(webContext.AccountNumber, 0, 0, 0, 0, "CST");
                if (mcsDocList.Count > 0)
                {
                    FillDocumentSection(mcsDocList, model);
                }
            }

            // The transfer runs unless all three extractions return null. It also runs whenever
            // parseError yields messages. The context errors are merged, put into ModelState and
            // then cleared, so the same entries aren't copied again.
            if (!(Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) == null &&
            Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) == null &&
            Constants.AppUtil.extractErrors(parseError) == null) ||
            Constants.AppUtil.extractMessages(parseError) != null)
            {
                parseError.addAppErrors(webContext.AppErrors.Get());
                _CoreUtil.setModelErrors(parseError, ModelState);
                webContext.AppErrors.Clear();
            }

            // LegalName is required for the first SetRequiredProp call. The call after the Update
            // Customer step passes the list without it.
            reachableRqrmt.Add("LegalName");

            model.ClientAppType = clientAppType;
            SetRequiredProp(model, reachableRqrmt, clientAppType);
            //modified for Web portal [CELTIC Issue CI-129]
            if (!webContext.IsInternal)
            {
                // For non-internal users updating an account, nearly every identity, contact and
                // billing field is locked, including fields unlocked earlier.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "UPDATE CLIENT") ||
                    StringUtil.equalsIgnoreCase(webContext.CurrentAction, "Update Customer"))
                {
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.LegalName).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.DBA).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.CvorRinTypeID).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.RegistrantTypeID).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.McsStatusID).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.ApVendorId).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, int?>(_HtmlHelperCustomerDetailsVM, x => x.ApAddressId).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.CredLangPref).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, bool>(_HtmlHelperCustomerDetailsVM, x => x.EscrowAllowed).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.TIN).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.USDOTNo).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.PrimaryContactName).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.EmailID).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.BusinessPhone).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.BusinessPhoneExt).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.CellPhoneCarrier).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.CellNo).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.FaxNo).ToString());
                    Disabled.Add(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, string>(_HtmlHelperCustomerDetailsVM, x => x.IRPJur).ToString());

                }
            }
            //END OF MODIFICATION [CELTIC Issue CI-129]

            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer") && string.IsNullOrEmpty(model.DisableProp) == false)
            {
                if (model.DisableProp.Contains("ParentRin") == false)
                {
                    Disabled.Add("Addressess[0].Jur");
                    Disabled.Add("Addressess[0].AddrLine1");
                    Disabled.Add("Addressess[0].AddrLine2");
                    Disabled.Add("Addressess[0].Zip");
                    Disabled.Add("Addressess[0].City");
                    Disabled.Add("Addressess[1].AddrLine1");
                    Disabled.Add("Addressess[1].AddrLine2");
                    Disabled.Add("Addressess[1].City");
                    Disabled.Add("Addressess[1].Jur");
                    Disabled.Add("Addressess[1].Zip");
                    Disabled.Add("Addressess[1].Country");
                    Disabled.Remove(CelticGenericHtmlHelper.cNameFor<CustomerDetailsVM, bool>(_HtmlHelperCustomerDetailsVM, x => x.EscrowAllowed).ToString());
                }
            }

            if (!string.IsNullOrEmpty(model.ParentRin))
            {
                // Pads a non-empty parent RIN to nine digits, so "1234" becomes "000001234".
                model.ParentRin = model.ParentRin.PadLeft(9, '0');
            }
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                if (string.IsNullOrEmpty(model.ParentRin) == false)
                {
                    // Under Update Customer, any parent RIN locks both addresses. This can add the
                    // same names a second time, which has no effect since nothing is removed
                    // afterwards.
                    Disabled.Add("Addressess[0].Jur");
                    Disabled.Add("Addressess[0].AddrLine1");
                    Disabled.Add("Addressess[0].AddrLine2");
                    Disabled.Add("Addressess[0].Zip");
                    Disabled.Add("Addressess[0].City");
                    Disabled.Add("Addressess[1].AddrLine1");
                    Disabled.Add("Addressess[1].AddrLine2");
                    Disabled.Add("Addressess[1].City");
                    Disabled.Add("Addressess[1].Jur");
                    Disabled.Add("Addressess[1].Zip");
                    Disabled.Add("Addressess[1].Country");
                }
                // Calls SetRequiredProp again without LegalName. For Update Customer, this call
                // comes last and so carries the final required list.
                reachableRqrmt.Remove("LegalName");
                SetRequiredProp(model, reachableRqrmt, clientAppType);
            }


            // Must run after every Add and Remove. Changes made to Disabled after this call would
            // not reach the model.
            model.setDisableProp(Disabled);


            logger.debug("Exiting CustomerController.CustomerDetails()");
            return View(ControllerConstants.DisplayPage.CustomerDetails.ToString(), model);
        }
        #endregion
    }
    #endregion
}
