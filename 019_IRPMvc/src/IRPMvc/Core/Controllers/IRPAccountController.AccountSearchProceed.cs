/*
 * Handles the submit of the IRP account search. It checks the posted account number, MVID, NSC and
 * MCE customer id, and looks up the matching client through the customer query services. It also
 * runs an LCS registrant lookup through the UIC connector, and gathers every problem into one
 * AppErrors collection. Depending on that collection, the action redisplays the IRPAccount view
 * with model errors, shows a client-selection grid, redirects to client search, or stores the
 * found account in webContext and continues to IRPAccountDetail. A private helper compares the LCS
 * registrant data with the client's business name and addresses. State is shared through
 * webContext (IrpFunction, AccountNumber, CurrentData, Tin, AppErrors, IrpMessage) and ModelState,
 * and errors are copied into ModelState before each error return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Utility.Core;
using Utility.Core.Models.IRPAccount;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.Constants.ErrorMessages;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.UIC;
using System.Data;
using Utility.Core.MVC;
using GenOutbound.Standard.UICService.Service.IQuery;
using Microsoft.Extensions.Primitives;
using Utility.Core.Interface;
using Utility.Standard.Dto.CMVS;
using System.Linq.Expressions;

namespace IRPMvc.Core.Controllers
{
    public partial class IRPAccountController : BaseController
    {
        /// <summary>
        /// T17 Migration Note: Search account on Search button click new method to Add for T17 MethodName- IRPAccountSearch_Proceed starts.
        /// </summary>

        /// <MetaDataID>{4b4fa522-c276-4a04-9db7-f20e84e42113}</MetaDataID>
        public ActionResult IRPAccountSearch_Proceed(AccountSearchVM mdlAccountSearch)
        {
            // Clearing first discards model-binding errors for the posted search model. The errors
            // shown on the page therefore come only from the AppErrors built below and copied in
            // through setModelErrors.
            ModelState.Clear();
            // This stays null unless the client-search redirect branch sets it. Only that path, or
            // a model state that is already invalid, ends at the final return.
            ActionResult actionResult = null;
            // This is set only on the MO add-account path from the owner RIN lookup. If set, it
            // replaces accountNo and drives the second validateMceResponseDetails call near the
            // end.
            EntClientDto retClient = null;
            if (ModelState.IsValid)
            { 
                // This collects every validation and lookup message for the request. Errors in it
                // decide each early return, and non-error messages are passed to webContext or
                // sessionContext.
                AppErrors appErrors = new AppErrors();
                SessionContext sessionContext = webContext.ToSessionContext();
                // This is an early exit before any other check. If a positive account number
                // already exists according to IsAccountNumberExist, IRPACC28 is shown on the
                // search page at once.
                if (mdlAccountSearch.AccountNo > 0)
                {
                    bool isAccountExist = this._iAccountCommandService.IsAccountNumberExist(Convert.ToInt32(mdlAccountSearch.AccountNo));
                    if (isAccountExist)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(IRPACC28));
                        if (AppUtil.extractErrors(appErrors) != null)
                        {
                            this.ModelState.Clear();
                            this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                            return View(DisplayPage.IRPAccount.ToString(), mdlAccountSearch);
                        }
                    }
                }
                // The same early exit applies to an MVID. If it parses as an integer and
                // getDsAccountDtosFor returns rows in its first table, IRPACC28 is shown. A
                // non-numeric MVID skips this query and leaves dsAccounts null.
                if (StringUtil.isNotBlank(mdlAccountSearch.MVID))
                {
                    DataSet dsAccounts = int.TryParse(mdlAccountSearch.MVID, out int mvidNo) ? this._iAccountQueryService.getDsAccountDtosFor(-1, mvidNo, -1) : null;
                    if (dsAccounts != null && dsAccounts.Tables[0].Rows.Count > 0)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(IRPACC28));
                        if (AppUtil.extractErrors(appErrors) != null)
                        {
                            this.ModelState.Clear();
                            this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                            return View(DisplayPage.IRPAccount.ToString(), mdlAccountSearch);
                        }
                    }
                }
                // The NEW ACCOUNT function is renamed to AAC here, so the AAC-specific branches
                // further down also handle it.
                if (webContext.IrpFunction == "NEW ACCOUNT")
                {
                    webContext.IrpFunction = "AAC";
                }
                bool isContinue = true;
                // User-info errors go into the same collection. They block the search later
                // because every later branch tests extractErrors on this collection.
                appErrors.addAppErrors(this._iMvUserQueryService.validateUserInfo(sessionContext));
                // -1 marks the account number as not supplied; 0 is kept and reported as out of
                // range below.
                int accountNo = mdlAccountSearch.AccountNo ?? -1;

                // In the MO base jurisdiction, a positive MCE customer id takes the place of the
                // account number. For example, MCECustomerID "123" with no account number gives
                // accountNo 123. Outside MO, or with an empty id (converted as "-1"), accountNo
                // keeps the form value.
                int mceCustomerId = StringUtil.ConvertToInt(string.IsNullOrEmpty(mdlAccountSearch.MCECustomerID) ? "-1" : mdlAccountSearch.MCECustomerID);
                if (mceCustomerId > 0 && StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, JurisTypes.MO))
                {
                    accountNo = mceCustomerId;
                }

                // The MVID is used as the TIN search key. An empty MVID becomes -1, meaning not
                // supplied.
                int tin = StringUtil.ConvertToInt(string.IsNullOrEmpty(mdlAccountSearch.MVID) ? "-1" : mdlAccountSearch.MVID);
                int nsc = mdlAccountSearch.NSCNu ?? -1;
                // External users in the service-provider role may not start an add-account style
                // function. Internal users of the same role are not blocked by this check.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL", "NEW ACCOUNT"))
                {
                    if (!webContext.IsInternal && StringUtil.equalsIgnoreCase(webContext.Role, CustomRoles.ServiceProvider))
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(IRPWEBP35));
                    }
                }

                appErrors.addAppErrors(validateErrors(mdlAccountSearch));
                // At least one of account number (or the MO MCE customer id) and MVID must be
                // given. When both are -1, only IRPACC65 is added and no client or LCS lookup
                // runs.
                if (accountNo == -1 && tin == -1)
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(IRPACC65));
                }
                else
                {
                    //new code to display error for invalid account number .
                    if (accountNo == 0)
                    {
                        // Account number 0 is outside the allowed 1 to 999999999 range. The lookup
                        // below still runs with it.
                        appErrors.addAppError(UtilSettings.ApplicationMessages(GEN1225, new string[] { AppResources.lblAccountNo, "1", "999999999" }));
                    }


                    // A single client is looked up by account number, TIN and NSC. A null result
                    // means no record, reported as IRPACC66.
                    EntClientDto entClientDto = this._iCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot(accountNo, tin, nsc);
                    if (entClientDto == null)
                    {
                        // new error code for Global search, No records found
                        appErrors.addAppError(UtilSettings.ApplicationMessages(IRPACC66));
                    }
                    else
                    {
                        // Any client status other than "A" is reported as IRPACC29, with the
                        // account number and the ENTCLSTS code-table description in the user's
                        // language. The service-provider check is reached only for active clients.
                        if (!StringUtil.equalsIgnoreCase(entClientDto.clientStatus, "A"))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(IRPACC29,
                                entClientDto.can.ToString(), this._iCodeTableQueryService.getCodeTableDescWithHyphen("ENTCLSTS", entClientDto.clientStatus, webContext.UserLanguagePref)));
                        }
                        else if (StringUtil.equalsIgnoreCase(entClientDto.clientType, ClientType.ServiceProvider))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(IRPACC30, entClientDto.can.ToString()));
                        }
                    }

                    // A client with no parent RIN and a blank RinCoveInd gets IRPACC64. This is
                    // independent of the status checks above.
                    if (entClientDto != null && entClientDto.ParentRin == 0 && string.IsNullOrWhiteSpace(entClientDto.RinCoveInd)) appErrors.addAppError(UtilSettings.ApplicationMessages("IRPACC64"));

                    // this method taken from the LcsControll and modified it for the purpose of IRP

                    UICInput inputUIC = null;
                    UICOutput outputUIC = null;
                    if (entClientDto != null)
                    {
                        // The LCS registrant request is keyed by the client's parent RIN and sent
                        // through the UIC connector as the GetRegistrantInfo operation. Errors the
                        // connector returns are merged into appErrors.
                        LcsGetRegistrantInfoRequest lcsInput = new LcsGetRegistrantInfoRequest()
                        {
                            rin = entClientDto.ParentRin,
                            dl = string.Empty,
                            messageType = MessageType.Form,

                        };

                        inputUIC = new UICInput()
                        {
                            ParameterDto = lcsInput,
                            InterfaceName = "VELLENOService",
                            UNAME = webContext.UserId,
                            OperationName = "GetRegistrantInfo"
                        };

                        outputUIC = this._iUICConnectorQueryService.execute(inputUIC, webContext.ToSessionContext());
                        if (outputUIC != null)
                        {
                            if (outputUIC.AppErrors != null)
                            {
                                appErrors.addAppErrors(outputUIC.AppErrors);
                            }
                        }
                    }

                    // When the collection holds messages, they are copied into the session context
                    // together with a flattened IrpMessage string. This happens before the LCS
                    // comparison below assigns a new collection to appErrors.
                    if (AppUtil.extractMessages(appErrors) != null)
                    {

                        sessionContext.AppErrors.addAppErrors(appErrors);
                        sessionContext.IrpMessage = AppUtil.extractString(appErrors);
                    }
                    // The LCS comparison runs only when the connector returned a response body.
                    // The body is cast to LcsRegDto.
                    if (outputUIC != null)
                    {
                        if (outputUIC.ResponseDto != null)

                        {
                            LcsRegDto lcsRegDto = (LcsRegDto)outputUIC.ResponseDto;
                            if (lcsRegDto != null)
                            {
                                appErrors = CheckingWithLcsSystem(lcsRegDto, entClientDto);
                            }
                        }
                    }

                    //new code to display error for invalid nsc number.
                    if (nsc == 0)
                    {
                        // NSC 0 is reported with the same range message as account number 0. An
                        // NSC that was not supplied stays -1 and is not reported.
                        appErrors.addAppError(UtilSettings.ApplicationMessages(GEN1225, new string[] { AppResources.lblNSCNu, "1", "999999999" }));
                    }
                }
                // The search continues only when no error-level entry is present; informational
                // messages do not stop it.
                if (AppUtil.extractErrors(appErrors) == null)
                {
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AAC"))
                    {
                        List<EntClientDto> clients = null;

                        if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AAC"))
                        {
                            // In MO, the AAC search is routed through the MCE customer id service.
                            // validateMCECustSearch rejects conflicting MVID and MCE customer id
                            // input before any MCE lookup is made.
                            if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, JurisTypes.MO))
                            {
                                //added check for MVID,MCECustomerID search and throwing error message if both are entered in IRP MO registration.
                                appErrors.addAppErrors(this._iAccountQueryService.validateMCECustSearch(mdlAccountSearch.NSCNu.ToString(), mdlAccountSearch.MVID, mdlAccountSearch.MCECustomerID));
                                if (AppUtil.extractErrors(appErrors) == null)
                                {
                                    //Call Company which is MCECustId type
                                    MCECustomerInquirySearch mceCustSearch = this.MceCustInquirySearchTypes(mdlAccountSearch);
                                    // MceCustInquirySearchTypes chooses which of the entered
                                    // fields drives the MCE lookup. The lookup runs only when both
                                    // the type and the value are set.
                                    if (StringUtil.IsNotNull(mceCustSearch.custSearchType) && StringUtil.IsNotNull(mceCustSearch.custSearchValue))
                                    {
                                        //Do the search
                                        Dictionary<string, AppErrors> appResults = this._iAccountQueryService.validateAndGetMceCustomerId(mceCustSearch.custSearchType, mceCustSearch.custSearchValue, webContext.ToSessionContext());
                                        // The first dictionary key is taken as the owner RIN, and
                                        // its value holds the lookup errors. When the dictionary
                                        // is empty, owner_rin stays "-1".
                                        string owner_rin = "-1";

                                        if (appResults.Count > 0)
                                        {

                                            owner_rin = appResults.Keys.First();
                                            appErrors.addAppErrors(appResults.Values.First<AppErrors>());

                                        }

                                        if (AppUtil.extractErrors(appErrors) == null)
                                        {
                                            //Call client search - UIC and Gen
                                            //vFinal Decide to GetBy company that has stored in IRPDb. Beacuse it could bee that company had ben changed.
                                            retClient = this._iCustomerQueryService.getSearchClientByOwnerRin(StringUtil.ConvertToInt(owner_rin));
                                            webContext.CurrentData = owner_rin;
                                            webContext.AccountNumber = 0;

                                            // No IRP client exists for this owner RIN. If
                                            // validateMceResponseDetails with account 0 adds no
                                            // errors, the action goes straight to the account
                                            // detail page.
                                            if (retClient == null)
                                            {
                                                appErrors.addAppErrors(this._iAccountQueryService.validateMceResponseDetails(0, StringUtil.ConvertToInt(owner_rin), string.Empty, string.Empty, appErrors, webContext.ToSessionContext(), "IRPAccount"));
                                                if (AppUtil.extractErrors(appErrors) == null)
                                                {
                                                    return this.IRPAccountDetail();
                                                }
                                            }
                                            else
                                            {
                                                //Check registration already exist in IRP DB.
                                                EntClientDto irpClient = this._iCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot(retClient.can, StringUtil.ConvertToInt(mdlAccountSearch.MVID), StringUtil.ConvertToInt(mdlAccountSearch.NSCNu));
                                                if (irpClient == null)
                                                {
                                                    appErrors.addAppError(new AppError(string.Format(UtilSettings.MTInterfacesErrorMessages(ErrorMessages.MCEGEN08, true), "IRP", owner_rin), true)); //new error message  for Global search, No records found in IRP

                                                }


                                            }
                                        }
                                    }
                                }


                                if (AppUtil.extractErrors(appErrors) != null)
                                {
                                    this.ModelState.Clear();
                                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                                    return View(DisplayPage.IRPAccount.ToString(), mdlAccountSearch);
                                }
                                // Later lookups use the account number of the client found by
                                // owner RIN, not the entered value.
                                if (retClient != null) accountNo = retClient.can;
                            }
                            else if (Constants.IsCommonCustomerAllowed) // Logic needs for those states which use do not use Carrier ID's. For Ex: MO and OK
                            {
                                clients = this._iCustomerQueryService.getClientsDetByMultiFields(tin, mdlAccountSearch.NSCNu ?? -1, accountNo, "", "");

                                if ((clients == null || clients.Count == 0) && Constants.IsCMVSAppPresent)
                                {
                                    UICOutput uicOutput = null;
                                    CmvsGetCustomerDtoRequest cmvsCustomerRequestDto = new CmvsGetCustomerDtoRequest { Can = accountNo };
                                    UICInput inputUIC = new UICInput()
                                    {
                                        ParameterDto = cmvsCustomerRequestDto,
                                        InterfaceName = "CMVSCustomerService",
                                        OperationName = "GetCustomerByCan",
                                        UNAME = webContext.UserId,
                                        Enitity = Constants.Entity.ACCOUNT_CREATE
                                    };
                                    uicOutput = this._iUICConnectorQueryService.execute(inputUIC, sessionContext);
                                    CmvsCustomerDto cmvsCustomerDto = (CmvsCustomerDto)uicOutput.ResponseDto;
                                    if (cmvsCustomerDto != null)
                                    {
                                        webContext.AccountNumber = cmvsCustomerDto.Can;
                                        return IRPAccountDetail();
                                    }
                                    else
                                    {
                                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN6031));
                                    }
                                }
                                if (AppUtil.extractErrors(appErrors) != null)
                                {
                                    this.ModelState.Clear();
                                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                                    return View(DisplayPage.IRPAccount.ToString(), mdlAccountSearch);
                                }
                            }
                            // Every AAC path that reaches this line replaces clients with the
                            // parent-RIN search. The list from the common-customer branch is used
                            // only for the CMVS fallback above.
                            clients = this._iCustomerQueryService.getClientsDetByMultiFieldsWithParentRin(tin, StringUtil.ConvertToInt(mdlAccountSearch.NSCNu), accountNo, "", "", "");
                        }
                        else 
                        {
                          // For non-AAC functions, the account number is first passed through
                          // getCan, and that result is used as the search key.
                          var canval = this._iAccountQueryService.getCan(accountNo);
                          clients = this._iCustomerQueryService.getClientsDetByMultiFieldsWithParentRin(tin, StringUtil.ConvertToInt(mdlAccountSearch.NSCNu), canval, "", "", "");
                        }

                        
                        EntClientDto client = null;

                        // Several matches send the user back to the search page with the client
                        // grid enabled, so a client can be picked there. Exactly one match becomes
                        // the client, and zero leaves client null.
                        if (clients.Count > 1) // when client is greater than 1. That is diplaying client grid popup.
                        {
                            #region IRP <T17Fix  #7 Unexpected server error when click on continue button.When user search client and got Multi found error message
                            mdlAccountSearch.isDisplayCustGrid = true;
                            return View(DisplayPage.IRPAccount.ToString(), mdlAccountSearch);
                            #endregion
                        }
                        else if (clients.Count == 1)
                        {
                            client = clients.First<EntClientDto>();
                        }
                        // A client whose last update came from an INTRA user id is rejected with
                        // GEN1376 immediately. No other client checks run in that case.
                        if (client != null && client.lastUpdUserId.Contains("INTRA")) // new code to check Intra agent client registration
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(GEN1376));
                            isContinue = false;
                            this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                            return View(DisplayPage.IRPAccount.ToString(), mdlAccountSearch);
                        }
                        //new requirement GI_6 supplement Statistics Supported Only for those clients with renewal type Fleet
                        if (client != null)
                        {
                            // Clients with registration type "U" get ENTCLT220, and the remaining
                            // checks still run.
                            if (client != null && client.regType == "U")
                            {
                                appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT220"));
                            }
                            List<McsDocumentRelIrpDto> docRelIrpDtoList = this._iDocumentQueryService.getMcsDocumentRelIrpDtoList(client.can, 0, 0, 0, 0, "CST");
                            docRelIrpDtoList = docRelIrpDtoList.Where(a => a.DocType == "POR").ToList();
                            McsDocumentDto mcsDocumentDto = new McsDocumentDto();
                            if (docRelIrpDtoList.Count > 0)
                            {
                                mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(docRelIrpDtoList[0].DocNbr);
                            }

                            //New requirement to Show an Alert message to the users that the customer is inactive and has Physical non base jurisdiction.
                            if (client.address != null)
                            {
                                // Only the first physical ("P") address with a non-blank first
                                // line is checked against the allowed physical jurisdictions. The
                                // stop with ENTCLT219 happens only when the list
                                // NonBaseJurAllwedForIRPFleetTypes is empty.
                                List<EntClientAddressDto> clientAddress = client.address.Where(a => a.addrType == "P" && a.addrlineOne.Trim() != "").ToList();
                                if (clientAddress != null && clientAddress.Count > 0)
                                {

                                    if (!StringUtil.equalsIgnoreCaseOr(clientAddress[0].juris, Constants.AllowedPhyscialJur))
                                    {

                                        if (Constants.NonBaseJurAllwedForIRPFleetTypes.Count() == 0)
                                        {
                                            appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT219"));
                                            isContinue = false;
                                            this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                                            return View(DisplayPage.IRPAccount.ToString(), mdlAccountSearch);
                                        }
                                    }
                                }

                            }
                            // Current NSF check errors for the client are added to the same
                            // collection.
                            appErrors.addAppErrors(this._iSupplementQueryService.CheckCustomerforCurrentNSFCheck(client)); //This method will check weather passed customer is valid for Nsf check ot not and return the error if exits.
                        }
                        if (client != null)
                        {
                            // An existing account for the client's account number is reported as
                            // IRPACC28. A client without a parent RIN gets IRPACC64 here, whether
                            // or not RinCoveInd is set.
                            AccountDto accountDto = this._iAccountQueryService.getAccount(client.can);
                            if (accountDto != null)
                            {
                                //new error message as item_27 in Jira IRP-1996-->This is an IRP Renewal Account, use the navigation links to check 4 the account.
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPACC28));
                            }
                            if (client.ParentRin == 0)
                            {
                                //new error message as item_26 in Jira IRP-1996-->This account cannot be processed for IRP Renewal.
                                appErrors.addAppError(UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPACC64));
                            }                          

                        }
                        else if (client == null && !StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, JurisTypes.MO))
                        {
                            if (mdlAccountSearch.AccountNo == null && mdlAccountSearch.MVID == null)
                            {
                                #region IN not  FOUND
                                // Convert.ToInt32 on a null string returns 0, so webContext.Tin is
                                // set to 0 on this path.
                                webContext.Tin = Convert.ToInt32(mdlAccountSearch.MVID);
                                actionResult = this._pageControllerForIRP.redirectToPage(this._serviceUtil.getCelticEncrypted("FORWARDTOENTCLIENTSEARCHINSERT"), "IRP", false, false);
                                return actionResult;
                                #endregion
                            }

                        }

                    }
                }
                if (AppUtil.extractErrors(appErrors) != null)
                {
                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    return View(DisplayPage.IRPAccount.ToString(), mdlAccountSearch);
                }
                if (isContinue)
                {
                    if (AppUtil.extractErrors(appErrors) != null)
                    {
                        this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                        return View(DisplayPage.IRPAccount.ToString(), mdlAccountSearch);
                    }
                    // A second client search sets the session account number. In AAC mode it uses
                    // the raw form account number, not the accountNo that the MCE customer id or
                    // owner-RIN client may have replaced above.
                    string Mvid = mdlAccountSearch.MVID ?? string.Empty;
                    List<EntClientDto> myClients = new List<EntClientDto>();
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AAC"))
                    {
                        myClients = this._iCustomerQueryService.getClientsDetByMultiFieldsWithParentRin(StringUtil.ConvertToInt(Mvid), StringUtil.ConvertToInt(mdlAccountSearch.NSCNu), StringUtil.ConvertToInt(mdlAccountSearch.AccountNo), string.Empty, string.Empty, string.Empty);
                    }
                    else 
                    {
                       // Outside AAC, a positive accountNo is passed through getCan. Otherwise the
                       // raw form account number is used.
                       var canval =  this._iAccountQueryService.getCan(accountNo);
                        myClients = this._iCustomerQueryService.getClientsDetByMultiFieldsWithParentRin(StringUtil.ConvertToInt(Mvid), StringUtil.ConvertToInt(mdlAccountSearch.NSCNu), accountNo > 0 ? canval : StringUtil.ConvertToInt(mdlAccountSearch.AccountNo), string.Empty, string.Empty, string.Empty);
                    }
                    // No client from the second search means GEN1003. This also blocks the
                    // myClients[0] access below, because that access needs an error-free
                    // collection.
                    if (myClients == null || myClients.Count == 0)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(GEN1003));
                        this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    }
                    if (AppUtil.extractErrors(appErrors) == null)
                    {

                        if (myClients != null)
                        {
                            // The first client's account number becomes the current account for
                            // the detail page. With several matches, only the first is used.
                            webContext.AccountNumber = myClients[0].can;
                        }
                        // T17Fix  item #10.IRP Account-The message is "appearing" in the materials distributed flow.Blank API error showing, no message though
                        if (AppUtil.extractMessages(appErrors) != null || AppUtil.extractString(appErrors) != null)
                        {
                            webContext.AppErrors.AddAppErrors(appErrors);
                            webContext.IrpMessage = AppUtil.extractString(appErrors);
                            if (AppUtil.extractMessages(appErrors) != null)
                            {
                                webContext.AppErrors.AddAppErrors(appErrors);
                                webContext.IrpMessage = AppUtil.extractString(appErrors);
                            }
                        }
                    }


                    // On the MO path, the MCE response details are checked again with the found
                    // client's account number, owner RIN, business name and DBA name.
                    if (retClient != null)
                    {
                        appErrors.addAppErrors(this._iAccountQueryService.validateMceResponseDetails(retClient.can, retClient.OwnerRin, retClient.bussClient.BussName, retClient.bussClient.dbaName, appErrors, webContext.ToSessionContext(), "IRPAccount"));
                    }

                    // Errors go into a freshly cleared ModelState. Otherwise the remaining
                    // messages are appended to webContext.AppErrors.
                    if (AppUtil.extractErrors(appErrors) != null)
                    {
                        this.ModelState.Clear();
                        this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    }
                    else
                    {
                        webContext.AppErrors.AddAppErrors(appErrors);
                    }

                    // ModelState validity, set only through setModelErrors above, decides between
                    // the detail page and redisplaying the search view.
                    if (this.ModelState.IsValid)
                    {
                        this.ModelState.Clear();     
                        return this.IRPAccountDetail();
                    }
                    else
                    {
                        return View(DisplayPage.IRPAccount.ToString(), mdlAccountSearch);
                    }
                }
            }
            return actionResult;

        }
        #region IRP <T17Fix <line41> Account Page - Change LCS messages>
        /// <summary>
        /// Check data with LCS System.
        /// </summary>
        /// <param name="lcsRegDto"></param>
        /// <param name="entClientDto"></param>
        /// <returns></returns>
        private AppErrors CheckingWithLcsSystem(LcsRegDto lcsRegDto, Utility.Standard.Dto.Enterprise.EntClientDto entClientDto)
        {
            // Every address of the client is compared against the LCS registrant, so two addresses
            // of the same type each produce their own mismatch errors.
            List<EntClientAddressDto> addresses = entClientDto.address;
            // A new collection is returned. The caller assigns it directly to its own appErrors.
            AppErrors appErrors = new AppErrors();
            // The comparison runs only when the ValidateAccountInfoFromLCS setting is "Y",
            // compared without case. Otherwise an empty collection is returned.
            if (StringUtil.equalsIgnoreCase(IrpSettings.ValidateAccountInfoFromLCS, "Y"))
            {
                // The LCS name is checked with equalsIgnoreCaseOr against a one-element array
                // holding the business name. A mismatch is reported as IRPACC27 with the LCS name.
                if (!StringUtil.equalsIgnoreCaseOr(lcsRegDto.Name, new string[] { entClientDto.bussClient.BussName }))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages(IRPACC27, new string[] { AppResources.lblClientBusinessName, AppResources.lblClientBusinessName, lcsRegDto.Name }));
                }


                foreach (EntClientAddressDto address in addresses)
                {
                    // For physical addresses, street line one and postal code are compared without
                    // trimming. Each mismatch adds IRPACC27 with the address label, field label
                    // and LCS value.
                    if (address.getAddrType().Trim() == "P")
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(lcsRegDto.AddrLine1, new string[] { address.addrlineOne }))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(IRPACC27, new string[] { AppResources.lblPhysicalAddress, AppResources.lblStreet1, lcsRegDto.AddrLine1 }));
                        }
                        if (!StringUtil.equalsIgnoreCaseOr(lcsRegDto.PostalCode, new string[] { address.zip }))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(IRPACC27, new string[] { AppResources.lblPhysicalAddress, AppResources.lblZipCode, lcsRegDto.PostalCode }));
                        }
                    }


                    else if (address.getAddrType().Trim() == "M")
                    {
                        // For mailing addresses, null LCS values become "" and both sides are
                        // trimmed before comparing. For example, a null LCS mailing line against
                        // "12 MAIN ST" gives "" versus "12 MAIN ST", which adds IRPACC27 with the
                        // untrimmed LCS value.
                        string _MailAddrLine1 = (lcsRegDto.MailAddrLine1 == null) ? "" : lcsRegDto.MailAddrLine1;
                        if (!StringUtil.equalsIgnoreCaseOr(_MailAddrLine1.Trim(), new string[] { address.addrlineOne.Trim() }))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(IRPACC27, new string[] { AppResources.lblMailingAddress, AppResources.lblStreet1, lcsRegDto.MailAddrLine1 }));
                        }

                        string _MailPostalCode = (lcsRegDto.MailPostalCode == null) ? "" : lcsRegDto.MailPostalCode;

                        if (!StringUtil.equalsIgnoreCaseOr(_MailPostalCode.Trim(), new string[] { address.zip.Trim() }))
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(IRPACC27, new string[] { AppResources.lblMailingAddress, AppResources.lblZipCode, lcsRegDto.MailPostalCode }));
                        }

                    }
                }
            }
            // Addresses with types other than "P" or "M" add nothing, and every collected mismatch
            // is returned together.
            return appErrors;
        }
        #endregion

    }
}
