/*
 * Builds the account detail and account inquiry page models from account, client, comment and
 * document data. IRPAccountDetail reads the current function and flags from webContext and gets an
 * EntClientDto from one of several sources: UIC connector calls when the base jurisdiction is MO,
 * CMVS common-customer calls, or the local customer query service. It then layers account data,
 * code-table descriptions, comments, the IFTA number and document checkboxes onto one
 * AccountDetailVM. HandleIRPAccountView binds the posted form, converts zip codes for storage and
 * dispatches on the pressed button. On first load it calls ViewAccountDetails, which turns the
 * "id" query value into an account number and an optional history user before
 * FillIRPAccountInquiryDetails fills the model.
 */
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using IRPMvc.Core.Util;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Core.Models.IRPAccount;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Http;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Core.Models.Account;
using Utility.Core.MVC;
using Utility.Core.Models.Comments;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.CMVS;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.MCE;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IFTA;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class IRPAccountController : BaseController
    {
        /// <summary>
        /// Builds the AccountDetail page model. When webContext.IrpFunction is null, all the
        /// function-specific loading is skipped, and only the IFTA lookup, the error merge and the
        /// document section run on a fresh model.
        /// </summary>
        private ActionResult IRPAccountDetail()
        {
            // Created up front so that every later step can write to it even when no client or
            // account is found.
            AccountDetailVM mdlAccountDetail = new AccountDetailVM();
            // Collects errors raised in this method. They are copied into ModelState only in the
            // error merge near the end.
            var appErrors = new AppErrors();
            EntClientDto entClientDto = null;
            if (webContext.IrpFunction != null && webContext.IrpFunction != null)
            {
                // For ACTION_AAC, the client comes from one of three sources, chosen by base
                // jurisdiction, IsAync and IsCommonCustomerAllowed. Every other function first
                // maps the account number to a CAN.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, IRPBusObject.ACTION_AAC))
                {
                    // in case of mo and internal ( ENQ) call mce
                    if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO") && !webContext.IsAync)
                    {
                        entClientDto = null;
                        // One session context is built and passed to the connector call.
                        SessionContext sessionContext = webContext.ToSessionContext();
                        CustomerInfoResponseVo mceResponseVo = null;
                        // The inquiry searches by client RIN, using webContext.CurrentData as its
                        // text value.
                        CustomerInfoRequestVo customerInfoRequestVo = new CustomerInfoRequestVo()
                        {
                            SearchType = MCECustomerInquirySearchTypes.ClientRIN,
                            SearchValue = webContext.CurrentData.ToString()
                        };
                        // The connector routes the call by InterfaceName and OperationName. UNAME
                        // and Enitity travel with the request.
                        UICInput uicInput = new UICInput
                        {
                            ParameterDto = customerInfoRequestVo,
                            InterfaceName = "CustService",
                            OperationName = "CustomerInfo",
                            UNAME = webContext.UserId,
                            Enitity = Utility.Standard.Util.Constants.Entity.ACCOUNT_CREATE
                        };
                        var result = _iUICConnectorQueryService.execute(uicInput, sessionContext);
                        // ResponseDto is cast straight to CustomerInfoResponseVo. A null
                        // ResponseDto gives null, which the next check handles.
                        mceResponseVo = (CustomerInfoResponseVo)result.ResponseDto;
                        if (mceResponseVo != null)
                        {
                            // When IsMCEServiceCallAvailable is "N" in any case, the customer ID
                            // in the response is overwritten with CurrentData. The client then
                            // carries the searched value as its ID.
                            if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.IsMCEServiceCallAvailable, "N"))
                            {
                                mceResponseVo.customer.CustomerID = webContext.CurrentData.ToString();
                            }
                        }
                        // Converts the connector response into the EntClientDto that the rest of
                        // the method reads.
                        entClientDto = FillFromInfoVo(mceResponseVo);
                    }
                    else if (!webContext.IsAync && Utility.Standard.Util.Constants.IsCommonCustomerAllowed)
                    {
                        // Common-customer path. The local client table is checked first, and the
                        // CMVS service is called only when no local client exists for this CAN.
                        entClientDto = _iCustomerQueryService.getEntClientDtoByCan(webContext.AccountNumber);
                        var sessionContext = webContext.ToSessionContext();
                        if (entClientDto == null)
                        {
                            // The same request object, keyed only by Can, is reused for all four
                            // CMVS operations below.
                            var customerRequest = new CmvsGetCustomerDtoRequest { Can = webContext.AccountNumber };
                            var responseFromcommmonCustomer = _iUICConnectorQueryService.execute(new UICInput { ParameterDto = customerRequest, InterfaceName = "CMVSCustomerService", OperationName = "GetCustomerByCan", UNAME = webContext.UserId, Enitity = Utility.Standard.Util.Constants.Entity.ACCOUNT_CREATE }, sessionContext);
                            var commonCustomer = (CmvsCustomerDto)responseFromcommmonCustomer.ResponseDto;
                            if (commonCustomer != null)
                            {
                                // Addresses are fetched only after the base customer record has
                                // been found.
                                var responseFromcommmonCustomerAddress = _iUICConnectorQueryService.execute(new UICInput { ParameterDto = customerRequest, InterfaceName = "CMVSCustomerService", OperationName = "GetCustomerAddressDetails", UNAME = webContext.UserId, Enitity = Utility.Standard.Util.Constants.Entity.ACCOUNT_CREATE }, sessionContext);
                                var commonCustomerAddList = (List<CmvsMvCustAddrDto>)responseFromcommmonCustomerAddress.ResponseDto;
                                CmvsCustomerIndividualResponseDto commonCustomerIndResDto = null;
                                CmvsCustomerOrganisationResponseDto commonCustomerOrgResDto = null;
                                // CustType "B" in any case selects the organisation call. Any
                                // other value, including null, selects the individual call. Only
                                // one of the two response DTOs is fetched; the other stays null.
                                if (StringUtil.equalsIgnoreCase(commonCustomer.CustType, "B"))
                                {
                                    var responseFromcommmonCustomerOrganisation = _iUICConnectorQueryService.execute(new UICInput { ParameterDto = customerRequest, InterfaceName = "CMVSCustomerService", OperationName = "GetCustomerOrganisation", UNAME = webContext.UserId, Enitity = Utility.Standard.Util.Constants.Entity.ACCOUNT_CREATE }, sessionContext);
                                    commonCustomerOrgResDto = (CmvsCustomerOrganisationResponseDto)responseFromcommmonCustomerOrganisation.ResponseDto;
                                }
                                else
                                {
                                    var responseFromcommmonCustomerInd = _iUICConnectorQueryService.execute(new UICInput { ParameterDto = customerRequest, InterfaceName = "CMVSCustomerService", OperationName = "GetCustomerIndividual", UNAME = webContext.UserId, Enitity = Utility.Standard.Util.Constants.Entity.ACCOUNT_CREATE }, sessionContext);
                                    commonCustomerIndResDto = (CmvsCustomerIndividualResponseDto)responseFromcommmonCustomerInd.ResponseDto;
                                }
                                // Merges the customer, its addresses and whichever detail DTO was
                                // fetched into one EntClientDto. When commonCustomer is null,
                                // entClientDto stays null and the model keeps its defaults.
                                entClientDto = FillEntClientDtoFromCmvs(commonCustomer, commonCustomerAddList, commonCustomerIndResDto, commonCustomerOrgResDto);
                            }
                        }
                    }
                    else
                    {
                        // Default ACTION_AAC path, used for async requests or when common
                        // customers are not allowed: local lookup only.
                        entClientDto = _iCustomerQueryService.getEntClientDtoByCan(webContext.AccountNumber);
                    }
                }
                else
                {
                    // Outside ACTION_AAC, webContext.AccountNumber is treated as an account number
                    // and converted to its CAN before the client lookup. ACTION_AAC uses
                    // AccountNumber directly as the CAN.
                    int Can = _iAccountQueryService.getCan(webContext.AccountNumber);
                    entClientDto = _iCustomerQueryService.getEntClientDtoByCan(Can);
                }
                // Client fields are copied only when a client was found. MCECustomerID is taken
                // from OwnerRin.
                if (entClientDto != null)
                {
                    mdlAccountDetail = mdlAccountDetail.setModelFromEntClientDto(entClientDto, webContext.AccountNumber);
                    mdlAccountDetail.MCECustomerID = entClientDto.OwnerRin;
                }
                // Set for every function that reaches here. update_account sets it again.
                mdlAccountDetail.RecordRetention = true;
                // Each code-table call turns a raw code into its description in the user's
                // preferred language. Four of the calls overwrite their own code field. The CVOR
                // call keeps CvorRinTypeID and writes the description to CvorRinTypeIDDesc.
                mdlAccountDetail.RegistrantType = _iCodeTableQueryService.getCodeTableDescWithHyphen("REGTYP", mdlAccountDetail.RegistrantType, webContext.UserLanguagePref);
                mdlAccountDetail.ClientStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("ENTCLSTS", mdlAccountDetail.ClientStatus, webContext.UserLanguagePref);
                mdlAccountDetail.CvorRinTypeIDDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("CVORIND", mdlAccountDetail.CvorRinTypeID, webContext.UserLanguagePref);
                mdlAccountDetail.CellPhoneCarrier = _iCodeTableQueryService.getCodeTableDescWithHyphen("CELLPRVDR", mdlAccountDetail.CellPhoneCarrier, webContext.UserLanguagePref);
                mdlAccountDetail.CredLangPref = _iCodeTableQueryService.getCodeTableDescWithHyphen("LANGPREF", mdlAccountDetail.CredLangPref, webContext.UserLanguagePref);
                // Runs after the code descriptions are filled. bindDropdownsForAccopuntDetail is
                // called again in the ACTION_AAC and update_account branches.
                mdlAccountDetail = diasableFields(mdlAccountDetail);
                mdlAccountDetail = bindDropdownsForAccopuntDetail(mdlAccountDetail);
                // Proof of residency starts as OUTSTANDING for every function that reaches this
                // point.
                mdlAccountDetail.Document.ProofOfResidency = Utility.Standard.Util.Constants.DocumentStatus.OUTSTANDING;
                // For ACTION_RWC or ACTION_RNC in any case, account data is loaded by account
                // number, or by TIN when the number is 0 or below (see GetAccObjFromDatabase).
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { IRPBusObject.ACTION_RWC, IRPBusObject.ACTION_RNC }))
                {
                    long accountNo = webContext.AccountNumber;
                    AccountDto clientDto = new AccountDto();
                    clientDto = GetAccObjFromDatabase(StringUtil.ConvertToInt((int)accountNo), webContext.Tin);
                    if (clientDto != null)
                        mdlAccountDetail = FillMainPnl(clientDto, mdlAccountDetail);
                    // Marks async renewals on the model for the view.
                    if (webContext.IsAync)
                    {
                        mdlAccountDetail.isRenewalAsync = true;
                    }

                }
                // ACTION_AAC settings are applied after the shared ones. AccountStatus "A" and
                // NoPurge therefore replace whatever setModelFromEntClientDto put there.
                if (StringUtil.equals(webContext.IrpFunction, IRPBusObject.ACTION_AAC))
                {
                    // A missing business email adds IRPACC53 to appErrors. That list reaches
                    // ModelState at the merge near the end.
                    if (StringUtil.isEmpty(entClientDto.bussClient.emailId))
                    {
                        appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPACC53));
                    }
                    mdlAccountDetail = bindDropdownsForAccopuntDetail(mdlAccountDetail);
                    mdlAccountDetail.AccountStatus = "A";
                    mdlAccountDetail.NoPurge = true;

                    // Async ACTION_AAC loads the account by CAN through getCANAccount and overlays
                    // it on the client data.
                    if (webContext.IsAync)
                    {
                        int canNo = webContext.AccountNumber;
                        AccountDto clientDto = _iAccountQueryService.getCANAccount(canNo);
                        if (clientDto != null)
                        {
                            mdlAccountDetail = FillMainPnl(clientDto, mdlAccountDetail);
                        }
                    }
                }
                // update_account keeps the stored status and its effective date as the "old"
                // values. It then loads the account panel and maps the cheque flags.
                if (StringUtil.equals(webContext.IrpFunction, "update_account"))
                {
                    int accountNo = webContext.AccountNumber;
                    int tin = webContext.Tin;
                    mdlAccountDetail.RecordRetention = true;
                    mdlAccountDetail = bindDropdownsForAccopuntDetail(mdlAccountDetail);

                    AccountDto clientDto = GetAccObjFromDatabase(accountNo, tin);//fetch Account details 
                    if (clientDto != null)
                    {
                    mdlAccountDetail.oldAccountStatus = clientDto.AcStatusInd;
                    // ToShortDateString formats with the current culture.
                    mdlAccountDetail.OldStatusEffectiveDate = clientDto.AcStatEffDt.ToShortDateString();
                    // These flags are true only when the stored value equals CHECKBOX_VALUE_Y. The
                    // == comparison is case-sensitive; the next line ignores case.
                    // DelinquentTaxHold is read from AcPrivacyInd.
                    mdlAccountDetail.DelinquentTaxHold = clientDto.AcPrivacyInd == Utility.Standard.Util.Constants.CHECKBOX_VALUE_Y ? true : false;
                    mdlAccountDetail.SelfIssuanceInventory = StringUtil.equalsIgnoreCase(clientDto.SelfIssuanceInventory, Utility.Standard.Util.Constants.CHECKBOX_VALUE_Y) ? true : false;
                    }

                    if (clientDto != null)
                    {
                        // Overlays the full account panel after the old-status fields have been
                        // captured.
                        mdlAccountDetail = FillMainPnl(clientDto, mdlAccountDetail);
                    }
                    if (clientDto != null)
                    {
                        // CertifiedCheque comes from NsfF and NsfUS from NsfUsFlag, each true only
                        // for CHECKBOX_VALUE_Y.
                        mdlAccountDetail.CertifiedCheque = clientDto.NsfF == Utility.Standard.Util.Constants.CHECKBOX_VALUE_Y ? true : false;
                        // In the application's date format (the one the page's date check reads);
                        // no bad cheque date (DateTime.MinValue) gives an empty field.
                        mdlAccountDetail.CertifiedChequeDate = StringUtil.DateToString(clientDto.BadCheckLastDt);
                        mdlAccountDetail.NsfUS = clientDto.NsfUsFlag == Utility.Standard.Util.Constants.CHECKBOX_VALUE_Y ? true : false;

                    }
                }
                // Account comments are loaded for every function except ACTION_AAC, compared
                // ignoring case.
                if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, IRPBusObject.ACTION_AAC))
                {
                    // Fetches comments of type "ACT" for the current account number.
                    List<CommentDtoVO> CommentDtos = _iCommentQueryService.getCommentDtosForIRP(-1, webContext.AccountNumber, -1, -1, -1, -1, -1, "ACT", string.Empty, -1);
                    // External users see only comments they last updated or that have AccessLevel
                    // "P"; internal users see all of them. Example: user U1 with comments
                    // (U1,"I"), (U2,"P") and (U2,"I") sees the first two.
                    if (!webContext.IsInternal)
                        CommentDtos = CommentDtos.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
                    // When no comments remain after filtering, commentsVM1 is left unset.
                    if (CommentDtos.Count > 0)
                    {
                        // The empty CommentList is a placeholder; it is replaced once the loop
                        // finishes.
                        mdlAccountDetail.commentsVM1 = new CommentsVM()
                        {
                            editComment = new CommentsModel { commentType = "ACT" },
                            CommentList = new List<CommentsModel>(),
                        };
                        List<CommentsModel> commentView = new List<CommentsModel>();
                        foreach (var item in CommentDtos)
                        {
                            // Copies each DTO into a view comment. DelAllowed becomes true only
                            // for CHECKBOX_VALUE_Y in any case, and LastUpdTs is formatted as a
                            // string.
                            CommentsModel comment = new CommentsModel();
                            comment.AccessLevel = item.AccessLevel;
                            comment.ApplicationType = item.ApplicationType;
                            comment.commentType = item.CommentType;
                            comment.CommentNbr = item.CommentNbr;
                            comment.CommentTxt = item.CommentTxt;
                            comment.DelAllowed = StringUtil.equalsIgnoreCase(item.DelAllowed, Utility.Standard.Util.Constants.CHECKBOX_VALUE_Y) ? true : false;
                            comment.LastUpdTs = StringUtil.DateTimeToString(item.LastUpdTs);
                            comment.LastUpdUserid = item.LastUpdUserid;
                            comment.OfficeId = item.OfficeId;
                            comment.WorkstationId = item.WorkstationId;
                            commentView.Add(comment);
                        }
                        mdlAccountDetail.commentsVM1.CommentList = commentView;
                    }
                }
            }

            // Fills the IFTA account number only when the model has none (blank or whitespace),
            // the request is not async and CallIFTAService is on. The value is the CAN of the
            // returned IfClientDto.
            if (StringUtil.isEmptyTrim(mdlAccountDetail.IFTAAccountNo) && !webContext.IsAync)
            {
                if (Utility.Standard.Util.Constants.UtilSettings.CallIFTAService)
                {
                    IfClientDto entClient = _iCustomerQueryService.getCANAccount(webContext.AccountNumber);
                    if (entClient != null)
                    {
                        mdlAccountDetail.IFTAAccountNo = entClient.Can.ToString();
                    }
                }
            }
            // Errors or messages left in webContext by an earlier step are merged with the local
            // ones and put into ModelState. Both the stored errors and IrpMessage are then
            // cleared, so they show only once.
            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Utility.Standard.Util.Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                appErrors.addAppErrors(webContext.AppErrors.Get());
                _CoreUtil.setModelErrors(appErrors, ModelState);
                webContext.AppErrors.Clear();
                webContext.IrpMessage = string.Empty;
            }

            // The client is looked up again with AccountNumber as the CAN, whichever path ran
            // above. When none is found, an empty list skips the document section.
            EntClientDto dealerEntClientDto = _iCustomerQueryService.getEntClientDtoByCan(webContext.AccountNumber);
            List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = dealerEntClientDto != null ? _iDocumentQueryService.getMcsDocumentRelIrpDtoList(dealerEntClientDto.can, 0, 0, 0, 0, Utility.Standard.Util.Constants.CLIENT_IRPCODE_CST) :new List<McsDocumentRelIrpDto>();
            if (mcsDocumentRelIrpDtos.Count > 0)
            {
                FillDocumentSection(mcsDocumentRelIrpDtos, mdlAccountDetail);
                if(dealerEntClientDto.bussClient != null && dealerEntClientDto.bussClient.DocsCollected != null)
                {
                    // DocsCollected is a comma-separated list of codes. Each code is trimmed and
                    // sets one checkbox; unknown codes are ignored. Example: "UTLBILL, TTL" sets
                    // chkUtilityBills and chkTitle. This runs only when document rows exist.
                    string[] docsCollectedCodes = dealerEntClientDto.bussClient.DocsCollected.Split(',');
                    foreach (string docCode in docsCollectedCodes)
                    {
                        switch (docCode.Trim())
                        {
                            case "UTLBILL":
                                mdlAccountDetail.Document.chkUtilityBills = true;
                                break;
                            case "TAXFILL":
                                mdlAccountDetail.Document.chkTaxFilling = true;
                                break;
                            case "ITAXFILL":
                                mdlAccountDetail.Document.chkIncomeTaxDocs = true;
                                break;
                            case "DRVLIC":
                                mdlAccountDetail.Document.chkDriversLicense = true;
                                break;
                            case "TTL":
                                mdlAccountDetail.Document.chkTitle = true;
                                break;
                            case "CORP":
                                mdlAccountDetail.Document.chkCorporationDocs = true;
                                break;
                        }
                    }
                }
                
            }


            // Renders the AccountDetail page with the assembled model.
            return View(ControllerConstants.DisplayPage.AccountDetail.ToString(), mdlAccountDetail);
        }

        /// <summary>
        /// A positive account number takes priority; otherwise the account is found by TIN.
        /// Example: accountNbr 0 with tin 123 calls getTINAccount(123).
        /// </summary>
        private AccountDto GetAccObjFromDatabase(int accountNbr, int tin)
        {
            var accountQueryService = _iAccountQueryService;
            AccountDto clientDto = null;
            {
                if (accountNbr > 0)
                    clientDto = accountQueryService.fetchAccount(accountNbr);
                else
                    clientDto = accountQueryService.getTINAccount(tin);
            }
            return clientDto;
        }
        /// <summary>
        /// setModelFromAccountDto writes into the model it is given. That same instance is returned
        /// so callers can keep the assign-and-chain style.
        /// </summary>
        private AccountDetailVM FillMainPnl(AccountDto clientDto, AccountDetailVM mdlAccountDetail)
        {
            mdlAccountDetail.setModelFromAccountDto(clientDto, mdlAccountDetail);
            return mdlAccountDetail;
        }

        /// <summary>
        /// Entry point for the inquiry page. ModelState is cleared before binding, so earlier
        /// validation results are dropped. The binding task is waited on synchronously.
        /// </summary>
        public ActionResult HandleIRPAccountView(IFormCollection incommingFormCollection)
        {
            AccountDetailVM mdlAccountDetail = new AccountDetailVM();
            ActionResult actionResult = null;
            ModelState.Clear();
            TryUpdateModelAsync(mdlAccountDetail).Wait();
            if (IsPostBack)
            {
                // Zips of the first two addresses are converted to storage form before any button
                // runs. ViewAccountDetails converts them back to display form.
                if (mdlAccountDetail.Addressess.Count > 0)
                {
                    if (mdlAccountDetail.Addressess[0].Zip != null)
                    {
                        mdlAccountDetail.Addressess[0].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCodeForDatabase(mdlAccountDetail.Addressess[0].Zip);
                    }
                    if (mdlAccountDetail.Addressess.Count > 1 && mdlAccountDetail.Addressess[1].Zip != null)
                    {
                        mdlAccountDetail.Addressess[1].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCodeForDatabase(mdlAccountDetail.Addressess[1].Zip);
                    }
                }
                // Only Back, Proceed and Quit produce a result. View Account, View History, Print
                // and unmatched names leave actionResult null.
                switch (mdlAccountDetail.form_button_Name)
                {
                    case Buttons.BUTTON_BACK:
                        actionResult = IRPAccountView_Back(mdlAccountDetail);
                        break;
                    case Buttons.BUTTON_VIEW_ACCT:
                        break;
                    case Buttons.BUTTON_VIEW_HISTORY:
                        break;
                    case Buttons.BUTTON_PROCEED:
                        actionResult = IRPAccountView_Proceed(mdlAccountDetail);
                        break;
                    case Buttons.BUTTON_QUIT:
                        // Quit returns at once, bypassing the shared return below.
                        return Quit();
                    case Buttons.BUTTON_PRINT:
                        break;
                }
            }
            else
            {
                // First load (no postback) builds the inquiry page from the query string.
                actionResult = ViewAccountDetails(mdlAccountDetail);
            }
            return actionResult;
        }

        public ActionResult ViewAccountDetails(AccountDetailVM mdlAccountDetail)
        {
            // The "id" value is passed through _serviceUtil and split on CmndStrSep to give the
            // account fields.
            string strQueryStringValue = Utility.Standard.Util.Constants.AppUtil.getQueryStringValue("id");
            string strSearchType = Utility.Standard.Util.Constants.AppUtil.getQueryStringValue("search");
            TryUpdateModelAsync(mdlAccountDetail).Wait();

            if (StringUtil.isNotBlank(strQueryStringValue))
            {
                string welvidexValue = _serviceUtil.getCelticDecryptionForUrl(strQueryStringValue);
                // Position 1 holds the account number, 2 a user id and 3 a page name; position 0
                // is not read. Example: fields [x, 1001, 55, AccountHistoryInquiry] give AccountNo
                // 1001 and UserId 55, which selects the history path.
                string[] accountDetailArray = welvidexValue.Split(Utility.Standard.Util.Constants.CmndStrSep);
                int UserId = 0;

                if (accountDetailArray != null && accountDetailArray.Length > 0)
                {
                    int intAccountNo = StringUtil.ConvertToInt(accountDetailArray[1]);
                    mdlAccountDetail.AccountNo = StringUtil.ConvertToInt(accountDetailArray[1]);
                    if (accountDetailArray.Length > 3)
                    {
                        // The user id is read only when the fourth field names
                        // AccountHistoryInquiry, ignoring case and surrounding spaces. Otherwise
                        // UserId stays 0 and current data is loaded.
                        if (StringUtil.equalsIgnoreCase(ControllerConstants.DisplayPage.AccountHistoryInquiry.ToString(), accountDetailArray[3].Trim()))
                        {
                            mdlAccountDetail.IrpFunction = (accountDetailArray[3] ?? string.Empty).Trim();
                            UserId = StringUtil.ConvertToInt(accountDetailArray[2]);

                        }
                    }
                    //in case of History UserId will be sent
                    FillIRPAccountInquiryDetails(ref mdlAccountDetail, UserId);
                }
            }
            // Converts the first two addresses' zips to display form, each using its own
            // jurisdiction.
            if (mdlAccountDetail.Addressess.Count > 0)
            {
                if (mdlAccountDetail.Addressess[0].Zip != null)
                {
                    mdlAccountDetail.Addressess[0].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCode(mdlAccountDetail.Addressess[0].Zip, mdlAccountDetail.Addressess[0].Jur);
                }
                if (mdlAccountDetail.Addressess.Count > 1 && mdlAccountDetail.Addressess[1].Zip != null)
                {
                    mdlAccountDetail.Addressess[1].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCode(mdlAccountDetail.Addressess[1].Zip, mdlAccountDetail.Addressess[1].Jur);
                }
            }

            // The full last-update user id goes to ViewBag before the model field is shortened for
            // display.
            ViewBag.LastAccountUpdateUserId = mdlAccountDetail.LastUpdUserId;
            mdlAccountDetail.LastUpdUserId = Utility.Standard.Util.Constants.AppUtil.TruncatedUserId(mdlAccountDetail.LastUpdUserId);
            return View(ControllerConstants.DisplayPage.AccountInquiryDetail.ToString(), mdlAccountDetail);
        }


        /// <summary>
        /// This method fetches the data from various tables to show the data
        /// on the screen, using the account number as key in all the tables
        /// </summary>
        /// <param name="mdlAccountDetail"></param>
        /// <param name="Uid">the User id for which details are needed</param>
        public void FillIRPAccountInquiryDetails(ref AccountDetailVM mdlAccountDetail, int Uid = 0)
        {
            // With Uid 0, current account data is read. Otherwise the historical record for that
            // user is used, and the client row is matched by CAN and that record's LastUpdTs, so
            // both describe the same point in time.
            AccountDto clientDto = null;
            EntClientDto entClientDto = null;

            if (Uid == 0)
            {
                clientDto = _iAccountQueryService.getAccount(StringUtil.ConvertToInt(mdlAccountDetail.AccountNo));
                // The account's AccountNbr is used as the CAN key for the client lookup.
                entClientDto = _iCustomerQueryService.getEntClientDtoByCan(StringUtil.ConvertToInt(clientDto.AccountNbr));
            }
            else
            {
                clientDto = _iAccountQueryService.fetchHistAccounts(mdlAccountDetail.AccountNo.Value, Uid).ToAccountDto();
                entClientDto = _iCustomerQueryService.getEntClientDtoByCanAndLastUpdTs(StringUtil.ConvertToInt(clientDto.AccountNbr), clientDto.LastUpdTs);
            }
            // FillClientDetails writes both DTOs into the model passed by reference.
            FillClientDetails(ref mdlAccountDetail, clientDto, entClientDto);

            // Same document step as in IRPAccountDetail, but it reuses the client loaded above
            // instead of a fresh lookup.
            List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = entClientDto != null ? _iDocumentQueryService.getMcsDocumentRelIrpDtoList(entClientDto.can, 0, 0, 0, 0, Utility.Standard.Util.Constants.CLIENT_IRPCODE_CST) : new List<Utility.Standard.Dto.IRP.McsDocumentRelIrpDto>();
            if (mcsDocumentRelIrpDtos.Count > 0)
            {
                FillDocumentSection(mcsDocumentRelIrpDtos, mdlAccountDetail);
                if (entClientDto.bussClient != null && entClientDto.bussClient.DocsCollected != null)
                {
                    // Same code-to-checkbox mapping as the account detail page: each trimmed code
                    // sets one flag, and unknown codes are ignored.
                    string[] docsCollectedCodes = entClientDto.bussClient.DocsCollected.Split(',');
                    foreach (string docCode in docsCollectedCodes)
                    {
                        switch (docCode.Trim())
                        {
                            case "UTLBILL":
                                mdlAccountDetail.Document.chkUtilityBills = true;
                                break;
                            case "TAXFILL":
                                mdlAccountDetail.Document.chkTaxFilling = true;
                                break;
                            case "ITAXFILL":
                                mdlAccountDetail.Document.chkIncomeTaxDocs = true;
                                break;
                            case "DRVLIC":
                                mdlAccountDetail.Document.chkDriversLicense = true;
                                break;
                            case "TTL":
                                mdlAccountDetail.Document.chkTitle = true;
                                break;
                            case "CORP":
                                mdlAccountDetail.Document.chkCorporationDocs = true;
                                break;
                        }
                    }
                }
            }
        }
    }
}
