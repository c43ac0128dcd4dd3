/*
 * Handles the fleet search screens of the fleet controller: starting a new fleet from an account,
 * and searching fleets to update. btnProceedFleetSearch binds the posted form and runs a chain of
 * checks on the account. These cover the service-provider check, the account number, the account
 * and client lookups, the status check, the physical jurisdiction, NSF, a registrant lookup
 * through the UIC connector and the account lock flags. Each check adds to one AppErrors
 * collection. Only when that collection holds no errors does it store the account and next fleet
 * number in webContext, fill the model with client data and code lists, and run MCE validation
 * before redirecting to ProcessRequest. HandleUpdateFleetSearch sends the update search postback
 * to a handler chosen by the pressed button, and UpdateFleetSearch_Proceed reports through the
 * controller's shared errors field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Web;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.Models;
using Newtonsoft.Json;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Core.Models;
using Utility.Core.Models.Fleet;
using IRPMvc.Core.Util;
using Utility.Core.Models.Address;
using Utility.Core.Models.PwrOfAttorney;
using static Utility.Standard.Util.ControllerConstants;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Http;

namespace IRPMvc.Core.Controllers
{

    public partial class FleetController : BaseController
    {
        #region btnProceedFleetSearch_Click
        /// <summary>
        /// Posted values are bound only when ModelState is valid; otherwise an empty FleetModel
        /// goes back to the FleetSearch view. On full success, webContext gets the account number,
        /// the new fleet number and IrpFunction "AFL", and the result is a redirect to
        /// ProcessRequest.
        /// </summary>
        [NonAction]
        public ActionResult btnProceedFleetSearch(IFormCollection incommingFormCollection)
        {
            FleetModel viewModel = new FleetModel();
            ActionResult returnAction = default(ActionResult);

            SessionContext sessionContext = webContext.ToSessionContext();

            if (ModelState.IsValid)
            {
                TryUpdateModelAsync(viewModel).Wait();
                AppErrors errors      = new AppErrors();

                if (!webContext.IsInternal)
                {
                    WebUserUtilityIRP irputil = _webUserUtilityIRP;
                    // Missing values become 0 for the account and -1 for fleet and year before the
                    // service-provider check. UpdateFleetSearch_Proceed uses 0 for all three.
                    int accountno = (viewModel.AccountNo != null) ? Convert.ToInt32(viewModel.AccountNo) : 0;
                    short fleetno = (viewModel.FleetNbr != null) ? Convert.ToInt16(viewModel.FleetNbr) : Convert.ToInt16(-1);
                    short year    = (viewModel.FltExpYear != null) ? Convert.ToInt16(viewModel.FltExpYear) : Convert.ToInt16(-1);

                    // For external users a service-provider failure returns the search page at
                    // once, with the grid hidden, before any other validation runs.
                    errors = irputil.checkForServiceProvider(accountno, fleetno, year, sessionContext);
                    if (Utility.Standard.Util.Constants.AppUtil.extractErrors(errors) != null)
                    {
                        viewModel.isDisplayFlGrid = false;
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                        return View(ControllerConstants.DisplayPage.FleetSearch.ToString(), viewModel);
                    }
                    else
                    {
                        viewModel.isDisplayFlGrid = true;
                    }
                }

                errors.addAppErrors(Utility.Standard.Util.Constants.AppUtil.Validate9DigitNumber(viewModel.AccountNo.ToString(), AppResources.lblAccountNo));

                // External users in the ServiceProvider role get IRPWEBP35 while the function is
                // AAC or AFL. The check ignores case.
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AAC", "AFL" }))
                {
                    if (!webContext.IsInternal)
                    {
                        if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.Role, CustomRoles.ServiceProvider))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP35));
                        }
                    }
                }
                int accountNo = Convert.ToInt32(viewModel.AccountNo);

                //Populate account object based on accountNbr read from screen
                webContext.AccountNumber = accountNo;
                // Only the account number comes from the form. The fleet lookup uses the fleet
                // number and expiry values already held in webContext.
                AccountDto account = _iAccountQueryService.getAccount(accountNo);
                FleetDto fleet = _iFleetQueryService.getFleet(webContext.AccountNumber,webContext.FleetNumber,webContext.FleetExpCcYy,webContext.FleetExpMm);

                EntClientDto entClientDto = null;
                // The client is looked up by the account's CAN only when the account exists. A
                // missing account therefore leaves entClientDto null and is reported by the
                // GEN1199 branch.
                if (account != null)
                {
                    entClientDto = _iCustomerQueryService.getEntClientDtoByCan(account.Can);
                }

                if (entClientDto == null)
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1199));
                }
                else if (account == null)
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1012));
                }
                else
                {
                    MT_Status_Check mtStatusCheck = _MT_Status_Check;
                    // The status result is added to the collection built so far, so earlier
                    // errors still reach the checks below.
                    AppErrors statusErrors = mtStatusCheck.getStatusForIRP(sessionContext, "ISUP");
                    errors.addAppErrors(statusErrors);
                    // Account validation runs only when the status check itself produced no
                    // errors. Earlier errors in the collection do not stop it.
                    if (Utility.Standard.Util.Constants.AppUtil.extractErrors(statusErrors) == null)
                    {
                        errors.addAppErrors(_iAccountQueryService.validateAccount(accountNo));
                    }

                    if (entClientDto.address != null)
                    {
                        // Only the first physical ("P") address with a non-blank first line is
                        // tested. ENTCLT219 is added when its jurisdiction is outside
                        // AllowedPhyscialJur and NonBaseJurAllwedForIRPFleetTypes is empty.
                        var phyAddresses = entClientDto.address.Where(a => a.addrType == "P" && a.addrlineOne.Trim() != "").ToList();
                        if (phyAddresses != null && phyAddresses.Count > 0)
                        {
                            if (!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(phyAddresses[0].juris, Constants.AllowedPhyscialJur))
                            {
                                if (Constants.NonBaseJurAllwedForIRPFleetTypes.Count() == 0)
                                {
                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT219"));
                                }
                            }
                        }
                    }

                    errors.addAppErrors(_iSupplementQueryService.CheckCustomerforCurrentNSFCheck(entClientDto));

                    if (entClientDto != null)
                    {
                        // The registrant is requested from the UIC connector by the client's
                        // ParentRin, with an empty dl value. The operation is GetRegistrantInfo on
                        // the VELLENOService interface.
                        var acc_inqpartone = entClientDto.ParentRin;

                        var cbEntInqInq = true;
                        UICInput uicInput = null;
                        UICOutput uicOutput = null;

                        LcsGetRegistrantInfoRequest reqDto = new LcsGetRegistrantInfoRequest();

                        reqDto.rin = acc_inqpartone;
                        reqDto.dl = "";
                        reqDto.messageType = MessageType.REQUEST;

                        uicInput = new UICInput();
                        uicInput.ParameterDto = reqDto;
                        uicInput.InterfaceName = "VELLENOService";
                        uicInput.UNAME = webContext.UserId;
                        uicInput.OperationName = "GetRegistrantInfo";

                        uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());

                        if (uicOutput != null)
                        {
                            if (uicOutput.ResponseDto != null)
                            {
                                // A non-null response is cast directly to LcsRegDto and compared
                                // with the client and the fleet record through
                                // checkingwithLcssystemForBusinessName.
                                var userDetails2 = (LcsRegDto)uicOutput.ResponseDto;
                                if (userDetails2 != null)
                                {
                                    errors.addAppErrors(checkingwithLcssystemForBusinessName(entClientDto, userDetails2, cbEntInqInq, fleet));
                                }
                                else
                                {
                                    this.errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT93), acc_inqpartone.ToString())));
                                }
                            }
                            // The connector's AppErrors are copied whenever that collection is
                            // non-null, whether or not it holds errors.
                            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null || uicOutput.AppErrors != null)
                            {
                                errors.addAppErrors(uicOutput.AppErrors);
                            }
                        }
                    }
                }

                // The lock flags are checked only when nothing failed so far. Each flag set to "Y"
                // adds its own message, so several locks can be reported together.
                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(errors) == null)
                {
                    if (account != null && account.AuditLockF == "Y")
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1390, new string[] { AppResources.lblLockForAudit }));
                    }
                    if (account != null && account.AcOtherLockF == "Y")
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPGEN002, new string[] { AppResources.lblOther }));
                    }
                    if (account != null && account.AcLockF == "Y")
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1390, new string[] { AppResources.lblAccLock }));
                    }
                    if (account != null && account.AccountLockLatePF == "Y")
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1390, new string[] { AppResources.lblLockForLatePayment }));
                    }
                    if (account != null && Utility.Standard.Util.StringUtil.equalsIgnoreCase(account.ContactSupervisorF, "Y"))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1179));
                    }
                    if (account != null && Utility.Standard.Util.StringUtil.equalsIgnoreCase(account.AcPrivacyInd, "Y"))
                    {
                        errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1390), new string[] { AppResources.lblDelinquentTaxHold }));
                    }
                }

                // Every step from here on runs only when the collection holds no errors after the
                // lock checks. Otherwise the FleetSearch view is shown with all gathered errors.
                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(errors) == null)
                {
                    AppErrors appe = new AppErrors();
                    appe.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1179), false));
                    // A GEN1179 entry is placed in ModelState here. The MCE failure path clears
                    // ModelState, which removes it again.
                    ModelState.AddModelError("", Utility.Standard.Util.Constants.AppUtil.extractString(appe));

                    if (warningCounter == 0)
                    {
                        warningCounter++;
                    }

                    webContext.AccountNumber = accountNo;
                    webContext.FleetNumber = 0;

                    webContext.IrpFunction = "AFL";

                    // Whatever its value before, warningCounter is 0 once this step runs.
                    warningCounter = 0;

                    if (Constants.IsCommonCustomerAllowed)
                    {
                        // The enterprise client is saved back only when the comparison with the
                        // common customer reports that it changed something.
                        bool isUpdated = CompareAndSetEntCustomerWithCommonCustomer(entClientDto);
                        if (isUpdated == true)
                        {
                            _iAccountCommandService.updateEntClientAccount(entClientDto, webContext.ToSessionContext());
                        }
                    }
                    List<EntClientAddressDto> resList = entClientDto.address;
                    // The value from maxFleetNo becomes the new fleet number. Padding to three
                    // digits is lost in the short conversion and applied again for the model, so 7
                    // becomes "007".
                    var newFltNo = Convert.ToString(_iFleetQueryService.maxFleetNo(Convert.ToInt32(webContext.AccountNumber))).PadLeft(3, '0');
                    webContext.FleetNumber = Convert.ToInt16(newFltNo);
                    viewModel.FleetNbr = webContext.FleetNumber.ToString().PadLeft(3, '0');
                    viewModel.ContactName = entClientDto.bussClient.contactName;
                    string bussinessName = string.Empty;
                    bussinessName = entClientDto.bussClient.BussName;
                    viewModel.RegistrantName = bussinessName;
                    // Name parts are copied only for registrant type "I". Other types show just
                    // the business name and DBA.
                    if (entClientDto.regType == "I")
                    {
                        viewModel.FirstName = entClientDto.bussClient.FirstName;
                        viewModel.LastName = entClientDto.bussClient.LastName;
                        viewModel.MiddleName = entClientDto.bussClient.MiddleName;
                        viewModel.NameSuffix = entClientDto.bussClient.NameSuffix;
                    }
                    viewModel.DBA = entClientDto.bussClient.dbaName;
                    viewModel.CarrierType = entClientDto.carrierType;
                    viewModel.Email = entClientDto.bussClient.emailId;

                    viewModel.PhoneNumber = entClientDto.bussClient.busPhone;
                    viewModel.ExtensionNumber = entClientDto.bussClient.busPhoneExt;
                    viewModel.FaxNo = entClientDto.bussClient.busFax;
                    // TIN and USDOT are shown as nine zero-padded digits, so 12345 becomes
                    // "000012345". The GRATIS id is padded to twelve digits.
                    viewModel.TinNbr = entClientDto.tin.ToString("000000000");
                    viewModel.UsdotNbr = entClientDto.usdotNo.ToString().PadLeft(9, '0');
                    viewModel.FltEffDate = Utility.Standard.Util.StringUtil.DateToString(System.DateTime.Now);
                    viewModel.FirstOperationDate = Utility.Standard.Util.StringUtil.DateToString(System.DateTime.Now);

                    // The fleet expiry date is derived by the supplement service from today's
                    // date. The effective and first operation dates are today.
                    DateTime expiryDate = _iFleetSupplementQueryService.getFleetExpiryDate(System.DateTime.Now.Date, webContext.ToSessionContext(), "");
                    viewModel.FltExpDate = Utility.Standard.Util.StringUtil.DateToString(expiryDate);

                    viewModel.GRATISCustomerId = entClientDto.GratisCustomerId.ToString().PadLeft(12, '0');
                    viewModel.CustomerType = entClientDto.custType != null ? entClientDto.custType : "";
                    // Fleet types and commodity classes come from the FLTTYPE and COMMCLS code
                    // tables, in the user's preferred language.
                    Dictionary<string, string> fleetTypelist = _iCodeTableQueryService.getAllCodeTable("FLTTYPE", webContext.UserLanguagePref);

                    viewModel.FleetTypeList = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(fleetTypelist, true, string.Empty).ToSelectListItems();

                    viewModel.PrefOfficeLocation = new List<SelectListItem>();
                    Dictionary<string, string> commoditylist = _iCodeTableQueryService.getAllCodeTable("COMMCLS", webContext.UserLanguagePref);
                    viewModel.FleetCommodityClass = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(commoditylist, true, string.Empty).ToSelectListItems();

                    // Each preferred office location of type "F" is listed with LocId as its value
                    // and "LocId-LocName" as its text.
                    List<CdLocationDto> locationlist = _iCdLocationQueryService.getCdLocationDtoList("F");
                    foreach (CdLocationDto dto in locationlist)
                    {
                        viewModel.PrefOfficeLocation.Add(new SelectListItem { Value = dto.LocId, Text = dto.LocId + "-" + dto.LocName });
                    }
                    if (resList.Count > 0)
                    {
                        viewModel.Addressess = new List<AddressVM>();

                        // Each client address becomes an AddressVM with a fixed index by type: P
                        // is 0, M is 1 and S is 2. Two addresses of one type get the same index,
                        // and other types keep the default index with no jurisdiction list.
                        for (int i = 0; i < resList.Count; i++)
                        {
                            AddressVM addressmodel = new AddressVM();
                            addressmodel.AddressType = resList[i].addrType;

                            if (resList[i].addrType.Equals("P"))
                            {
                                // The physical address list comes from fillPPJurisdiction with
                                // "C". Unlike the mailing and "S" addresses, no entry is marked as
                                // the client's current jurisdiction.
                                string renewalJur = "C";

                                addressmodel.index = 0;
                                addressmodel.ParentPropertyName = "Addressess";
                                addressmodel.JurList = fillPPJurisdiction(renewalJur);
                            }
                            if (resList[i].addrType.Equals("M"))
                            {
                                addressmodel.index = 1;
                                addressmodel.ParentPropertyName = "Addressess";
                                addressmodel.JurList = _iCdJurQueryService.getJur().ToSelectListItems();
                                // Only the mailing address carries AttnTo. Its jurisdiction list
                                // preselects the entry whose value equals the stored jurisdiction.
                                addressmodel.AttnTo = resList[i].AttnTo;
                                var item = addressmodel.JurList.FirstOrDefault(a => a.Value == resList[i].juris);
                                if (item != null)
                                {
                                    item.Selected = true;
                                }
                            }
                            if (resList[i].addrType.Equals("S"))
                            {
                                addressmodel.index = 2;
                                addressmodel.ParentPropertyName = "Addressess";
                                addressmodel.JurList = _iCdJurQueryService.getJur().ToSelectListItems();
                                var item = addressmodel.JurList.FirstOrDefault(a => a.Value == resList[i].juris);
                                if (item != null)
                                {
                                    item.Selected = true;
                                }
                            }

                            addressmodel.AddrLine1 = resList[i].addrlineOne;
                            addressmodel.Jur = resList[i].juris;
                            addressmodel.City = resList[i].city;
                            addressmodel.Zip = resList[i].zip;
                            addressmodel.County = resList[i].country;
                            viewModel.Addressess.Add(addressmodel);
                        }
                    }
                    // A single blank USDOT change address with index 0 is added, with a
                    // jurisdiction list from getJur(true). Authorized representatives are set up
                    // for editing.
                    viewModel.UsDotChangeAddress = new List<AddressVM>();
                    viewModel.UsDotChangeAddress.Add(new AddressVM { index = 0, ParentPropertyName = "UsDotChangeAddress" });
                    viewModel.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();
                    viewModel.AuthorizedRepresentatives = new PwrOfAttorneyVM();
                    viewModel.AuthorizedRepresentatives.IsViewMode = false;


                    // Validating Against MCE
                    if (Utility.Standard.Util.Constants.AppUtil.extractErrors(errors) != null)
                    {
                        if (Utility.Standard.Util.Constants.AppUtil.extractString(errors) != null)
                        {
                            if (!webContext.IsInternal)
                            {
                                _CoreUtil.setModelErrors(errors, this.ModelState);
                                returnAction = View(ControllerConstants.DisplayPage.FleetSearch.ToString(), viewModel);
                            }
                        }
                    }

                    // MCE validation receives the CAN, the owner RIN, and the registrant and DBA
                    // names just placed in the model, along with the current collection. Its
                    // result is added to that collection.
                    errors.addAppErrors(_iAccountQueryService.validateMceResponseDetails(entClientDto.can, entClientDto.OwnerRin, viewModel.RegistrantName, viewModel.DBA, errors, webContext.ToSessionContext(), "Fleet"));
                    if (Utility.Standard.Util.Constants.AppUtil.extractErrors(errors) != null)
                    {
                        // ModelState is cleared first so that only the MCE and earlier errors
                        // appear on the redisplayed search page.
                        ModelState.Clear();
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                        returnAction = View(DisplayPage.FleetSearch.ToString(), viewModel);
                    }
                    else
                    {
                        // With no errors, any remaining entries travel in webContext.AppErrors to
                        // the ProcessRequest action.
                        webContext.AppErrors.AddAppErrors(errors);
                        returnAction = RedirectToAction("ProcessRequest", ControllerName, new { displayPage = ControllerConstants.DisplayPage.ProcessWebRequest });
                    }
                    if (webContext.IsInternal)
                    {
                        // For internal users, non-empty messages are also copied into
                        // webContext.AppErrors after the view or redirect is chosen.
                        if (Utility.Standard.Util.Constants.AppUtil.extractString(errors) != null)
                        {
                            webContext.AppErrors.AddAppErrors(errors);
                        }
                    }
                }
                else
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    returnAction = View("FleetSearch", viewModel);
                }
            }
            else
            {
                returnAction = View(ControllerConstants.DisplayPage.FleetSearch.ToString(), viewModel);
            }
            return returnAction;
        }


        /// <summary>
        /// Returns mismatch errors and never stops at the first one. Name and address checks run
        /// only when ValidateAccountInfoFromLCS is "Y", while the fleet registrant check runs
        /// either way.
        /// </summary>
        private AppErrors checkingwithLcssystemForBusinessName(EntClientDto entclientDto, LcsRegDto lcsRegDto, bool isAddressCheck, FleetDto fleetDto)
        {

            AppErrors lcserrors = new AppErrors();
            if (lcsRegDto != null)
            {
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Constants.IrpSettings.ValidateAccountInfoFromLCS, "Y"))
                {
                    // The business names are compared exactly after trimming, so a difference only
                    // in case still counts as a mismatch.
                    if (!lcsRegDto.Name.Trim().Equals(entclientDto.bussClient.BussName.Trim()))
                    {
                        lcserrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT85, new string[] { entclientDto.bussClient.BussName, lcsRegDto.Name }));
                    }

                    var addressess = entclientDto.address;

                    if (addressess.Count > 0)
                    {
                        foreach (var addr in addressess)
                        {
                            if (addr.getAddrType().Trim() == "P")
                            {
                                if (!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(lcsRegDto.AddrLine1, new string[] { addr.addrlineOne }))
                                {
                                    lcserrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new string[] { AppResources.lblPhysicalAddress, AppResources.lblAddressLine1, lcsRegDto.AddrLine1 }));
                                }

                                if (!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(lcsRegDto.PostalCode, new string[] { addr.zip }))
                                {
                                    lcserrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new string[] { AppResources.lblPhysicalAddress, AppResources.lblPostalZipCode, lcsRegDto.PostalCode }));
                                }
                            }
                            else if (addr.getAddrType().Trim() == "M")
                            {
                                // The mailing check runs only when the LCS record has all four
                                // mailing fields. City and jurisdiction are required to be present
                                // but are not compared.
                                if ((lcsRegDto.MailAddrLine1 != null) && (lcsRegDto.MailCity != null) && (lcsRegDto.MailJur != null) && (lcsRegDto.MailPostalCode != null))
                                {
                                    if (!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(lcsRegDto.MailAddrLine1, new string[] { addr.addrlineOne }))
                                    {
                                        lcserrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new string[] { AppResources.lblMailingAddress, AppResources.lblAddressLine1, lcsRegDto.MailAddrLine1 }));
                                    }

                                    if (!Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(lcsRegDto.MailPostalCode, new string[] { addr.zip }))
                                    {
                                        lcserrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new string[] { AppResources.lblMailingAddress, AppResources.lblPostalZipCode, lcsRegDto.MailPostalCode }));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A missing LCS record gives IRPACC36 and skips all name and address comparisons.
                lcserrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC36));
            }

            if (fleetDto != null)
            {
                // When a fleet record exists, its registrant name must equal the business name
                // exactly, without trimming or case folding, or IRPACC37 is added.
                if (entclientDto.bussClient.BussName != fleetDto.RegistrantName)
                {
                    lcserrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC37));
                }
            }
            return lcserrors;
        }


        /// <summary>
        /// Reports at most one error. As a side effect it stores accountNo in
        /// webContext.AccountNumber.
        /// </summary>
        private AppErrors CheckStatus(int accountNo)
        {
            AppErrors checkStatusErrors = new AppErrors();
            string link = string.Empty;
            string processYearMonth = string.Empty;
            string oppositeApp = string.Empty;
            string csaLink = string.Empty;
            var sessionContext=webContext.ToSessionContext();
            webContext.AccountNumber = accountNo;
            AccountDto account = _iAccountQueryService.getAccount(accountNo);

            // Allow_IRP_Processing fills the process year-month, opposite application and CSA link
            // through ref. All of them feed the GEN1403 message.
            if (!_statusCheck.Allow_IRP_Processing(sessionContext, ref processYearMonth, ref oppositeApp, ref csaLink))
            {
                if (Utility.Standard.Util.StringUtil.isNotBlank(oppositeApp))
                {
                    // The "/IFTA" link is placed in the message only when an opposite application
                    // is named.
                    link = "/IFTA";
                }
                checkStatusErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1403), link, csaLink, processYearMonth, oppositeApp)));
            }
            else if ((account != null) && (account.AcStatusInd != "A"))
            {
                string status = _iCodeTableQueryService.getCodeTableDesc("IACCSTS", account.AcStatusInd, webContext.UserLanguagePref);
                checkStatusErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1269, new string[] { status }));
            }
            return checkStatusErrors;
        }

        #endregion


        #region FleetSearch_FormBounded

        /// <summary>
        /// Returns null when ModelState is invalid, so the caller has to handle that result.
        /// </summary>
        [NonAction]
        public ActionResult FleetSearch(FleetModel model)
        {
            if (ModelState.IsValid)
            {
                // Clearing ModelState and marking only AccountNo as required limits validation on
                // this page to the account number.
                ModelState.Clear();

                // We use this method to Clear all values in our model state, so that we control which model properties get validated / which ones don't get validated
                List<string> propNames = new List<string>();
                propNames.Add("AccountNo");
                model.setRequiredProps(propNames);

                if (!webContext.IsInternal)
                {
                    // External users see GENWEBP13, created with false as its second argument, on
                    // the initial search page.
                    AppErrors errors = new AppErrors();
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GENWEBP13), false));
                    if (Utility.Standard.Util.Constants.AppUtil.extractMessages(errors) != null)
                    {
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                    }
                }
                return View("FleetSearch", model);
            }
            return null;
        }
        #endregion

        #region     Update Fleet Search

        #region Proceed Buttion Action
        /// <summary>
        /// The pressed button, bound as form_button_Name, picks the handler. An unknown button
        /// leaves returnAction at its default before DoWebProLogicForIrpOO runs.
        /// </summary>
        [NonAction]
        public ActionResult HandleUpdateFleetSearch(IFormCollection incommingFormCollection)
        {
            FleetModel viewModel = new FleetModel();
            UpdateFleetSearchVM uptmodel = new UpdateFleetSearchVM();
            ActionResult returnAction = default(ActionResult);
            if (IsPostBack)
            {
                TryUpdateModelAsync(uptmodel).Wait();
                switch (uptmodel.form_button_Name)
                {
                    case Buttons.Proceed:
                        returnAction = UpdateFleetSearch_Proceed(uptmodel);
                        break;
                    case Buttons.FleetSelect:
                        returnAction = UpdateFleetGrd_SelectedIndexChanged(uptmodel);
                        break;
                    case Buttons.RefreshUpdFlt:
                        returnAction = UpdateFleetSearch_Refresh(uptmodel, incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        // Quit returns directly and so skips the DoWebProLogicForIrpOO step that
                        // the other buttons pass through.
                        return Quit();
                }
            }
            else
            {
                // A first visit shows the empty update search page with the default message.
                SetDefaultInfoMessage();
                returnAction = View("~/Views/Fleet/UpdateFleetSearch.cshtml", uptmodel);
            }

            // The model name taken from the chosen result is passed to DoWebProLogicForIrpOO
            // before that result is returned.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(returnAction), webContext);
            return returnAction;
        }

        [NonAction]
        private void SetDefaultInfoMessage()
        {
            // Internal users get no default message. For external users the collection starts
            // empty, so GENWEBP13 is always added and shown.
            if (!webContext.IsInternal)
            {
                AppErrors errors = new AppErrors();
                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(errors) == null)
                {
                    errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GENWEBP13), false));
                }
                if (Utility.Standard.Util.Constants.AppUtil.extractMessages(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
            }
        }

        /// <summary>
        /// Works on the controller's errors field. Internal users skip the service-provider check,
        /// so the field keeps any existing contents before page and TIN validation add to it.
        /// </summary>
        [NonAction]
        public ActionResult UpdateFleetSearch_Proceed(UpdateFleetSearchVM model)
        {
            if (ModelState.IsValid)
            {
                if (!webContext.IsInternal)
                {
                    WebUserUtilityIRP irputil = _webUserUtilityIRP;
                    var sessionContext = webContext.ToSessionContext();
                    int accountno = model.AccountNO.HasValue ? Convert.ToInt32(model.AccountNO) : 0;
                    short fleetno = model.FleetNo.HasValue ? Convert.ToInt16(model.FleetNo) : (short)0;
                    short year = model.FleetExpiryYear.HasValue ? Convert.ToInt16(model.FleetExpiryYear) : (short)0;

                    errors = irputil.checkForServiceProvider(accountno, fleetno, year, sessionContext);

                    if (Utility.Standard.Util.Constants.AppUtil.extractErrors(errors) != null)
                    {
                        // For external users the customer grid is hidden after a service-provider
                        // error and shown otherwise. Page and TIN errors found later can still
                        // return the page with errors.
                        model.isDisplayCustGrid = false;
                    }
                    else
                    {
                        model.isDisplayCustGrid = true;
                    }
                }

                // The update search fields are checked by the fleet service on a value object
                // built from the model. validateTin then checks the TIN text.
                errors.addAppErrors(_iFleetQueryService.validateUpdateFleetPage(model.ToUpdateFleetSearchVO()));

                errors.addAppErrors(validateTin(model.Tin));


                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);

                    return View("UpdateFleetSearch", model);
                }
                else
                {
                    // The grid flag is set only when the collection is completely empty. Entries
                    // that are not errors leave the flag as it was.
                    if (errors.size() == 0)
                    {
                        int _accountNo = (model.AccountNO == null) ? -1 : model.AccountNO.Value;
                        short _fleetNo = (model.FleetNo == null) ? (short)-1 : model.FleetNo.Value;
                        short _fleetExpiryYear = (model.FleetExpiryYear == null) ? (short)-1 : model.FleetExpiryYear.Value;
                        int _tin = (model.Tin == null) ? -1 : Utility.Standard.Util.StringUtil.ConvertToInt(model.Tin);
                        int _usDot = (model.USDot == null) ? -1 : Utility.Standard.Util.StringUtil.ConvertToInt(model.USDot);
                        string _legalName = model.LegalName;
                        string _dbaName = model.DBAName;
                        string _firstName = (model.FirstName == null) ? "" : model.FirstName;
                        string _lastName = (model.LastName == null) ? "" : model.LastName;

                        model.isDisplayCustGrid = true;
                    }

                    return View("~/Views/Fleet/UpdateFleetSearch.cshtml", model);
                }
            }
            else
            {
                // When ModelState is invalid, the page is shown again with no service validation
                // at all.
                return View("~/Views/Fleet/UpdateFleetSearch.cshtml", model);
            }
        }

        #endregion
        #endregion  // Update Fleet Search

    }
}
