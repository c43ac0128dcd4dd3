/*
 * Handles three jobs for the fleet controller. It syncs an enterprise client record with customer
 * data fetched from CMVS, opens a fleet chosen on the update-fleet search grid, and runs the fleet
 * inquiry page. Selecting a grid row parses the row argument, loads the fleet, and stores its
 * identity and type flags in webContext. It then either re-renders the search view with errors or
 * redirects to ProcessRequest with displayPage FleetEdit. Fleet inquiry binds a FleetModel,
 * dispatches on the posted button name, writes an audit event and validates before re-rendering.
 * Shared state is webContext, ModelState and the controller-level errors collection.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPMvc.Core.Models;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Interface;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Fleet;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.CMVS;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Core.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants.ErrorMessages;
using Utility.Core.MVC;
using Utility.Core.Extensions;
using IRPMvc.Core.Support;

namespace IRPMvc.Core.Controllers
{
    public partial class FleetController : BaseController
    {
        #region Model validation and modification
        /// <summary>
        /// Fetches the customer by the client's can and copies CMVS values onto entClientDto in
        /// place: escrow flag, names, short names, phones, email, status and addresses. Returns
        /// true when any field other than client status was changed. A null entClientDto, or a
        /// fetch that reports failure, returns false and leaves the client untouched.
        /// </summary>
        private bool CompareAndSetEntCustomerWithCommonCustomer(EntClientDto entClientDto)
        {
            // Starts false and is only ever raised, so one changed field is enough to make the
            // result true.
            var retVal = false;
            if (StringUtil.IsNotNull(entClientDto))
            {
                CmvsCustomerDto cmvsCustomerDto = null;
                List<CmvsMvCustAddrDto> mvCustAddrDtoList = null;
                CmvsCustomerIndividualResponseDto custIndividualInfoDto = null;
                CmvsCustomerOrganisationResponseDto custOrgInfoDto = null;
                var getCmvsCustStatus = false;
                // The four ref variables are read below only when this call returns true.
                getCmvsCustStatus = _iSupplementQueryService.GetCustomerInformationFromCMVS(
                    entClientDto.can, webContext.ToSessionContext(), ref cmvsCustomerDto, ref mvCustAddrDtoList, ref custIndividualInfoDto, ref custOrgInfoDto);
                if (getCmvsCustStatus)
                {
                    // The comparison ignores case, so "y" against "Y" counts as equal and is not
                    // rewritten.
                    if (!StringUtil.equalsIgnoreCase(entClientDto.ESCROW_ALLOWED_F, cmvsCustomerDto.EscrowAllowed))
                    {
                        entClientDto.ESCROW_ALLOWED_F = cmvsCustomerDto.EscrowAllowed;
                        retVal = true;
                    }
                    string custName = string.Empty;
                    string dbaName = string.Empty;
                    string conatctname = string.Empty;
                    // Organisation names are used only for business customers whose organisation
                    // record came back. Every other customer has the name built from the
                    // individual record.
                    if (StringUtil.equalsIgnoreCase(cmvsCustomerDto.CustType, BusinessTypeCode.BUSINESS)
                        && StringUtil.IsNotNull(custOrgInfoDto))
                    {
                        custName = StringUtil.trimToEmpty(custOrgInfoDto.BusName);
                        dbaName = StringUtil.trimToEmpty(custOrgInfoDto.DbaName);
                        conatctname = StringUtil.trimToEmpty(custOrgInfoDto.ContactName);
                    }
                    else
                    {
                        // Joins first, middle and last name with single spaces and skips blank
                        // parts, so no leading space appears. For example, a blank first name,
                        // middle "B" and last "LEE" give "B LEE", and "ANN", a blank middle and
                        // "LEE" give "ANN LEE".
                        if (StringUtil.isNotBlank(custIndividualInfoDto.FirstName))
                        {
                            custName = custIndividualInfoDto.FirstName;
                        }
                        if (StringUtil.isNotBlank(custIndividualInfoDto.MidName))
                        {
                            custName +=
                                (StringUtil.isNotBlank(custName) ? " " + custIndividualInfoDto.MidName : custIndividualInfoDto.MidName);
                        }
                        if (StringUtil.isNotBlank(custIndividualInfoDto.LastName))
                        {
                            custName +=
                                (StringUtil.isNotBlank(custName) ? " " + custIndividualInfoDto.LastName : custIndividualInfoDto.LastName);
                        }
                        // For individuals the DBA and contact name are the full built name.
                        dbaName = custName;
                        conatctname = custName;
                    }

                    // Caps the business and DBA names at 55 characters and the contact name at 60,
                    // so a 70-character name keeps its first 55. The comparisons below use these
                    // capped values.
                    if (custName.Length > 55)
                    {
                        custName = custName.Substring(0, 55);
                    }
                    if (dbaName.Length > 55)
                    {
                        dbaName = dbaName.Substring(0, 55);
                    }
                    if (conatctname.Length > 60)
                    {
                        conatctname = conatctname.Substring(0, 60);
                    }
                    if (!StringUtil.equalsIgnoreCase(entClientDto.bussClient.dbaName, dbaName))
                    {
                        entClientDto.bussClient.dbaName = dbaName;
                        // The short name splits the DBA name on commas, takes Acronym.getAcronymOf
                        // of each piece, and rejoins the results with commas. It is cut to 30
                        // characters and is recomputed only when the DBA name itself changed.
                        entClientDto.bussClient.DbaShortName = String.Join(",", StringUtil.trimToEmpty(entClientDto.bussClient.dbaName).Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray());
                        if (entClientDto.bussClient.DbaShortName.Length > 30)
                        {
                            entClientDto.bussClient.DbaShortName = entClientDto.bussClient.DbaShortName.Substring(0, 30);
                        }
                        retVal = true;
                    }
                    if (!StringUtil.equalsIgnoreCase(entClientDto.bussClient.BussName, custName))
                    {
                        entClientDto.bussClient.BussName = custName;
                        // Same comma-split acronym rule as the DBA short name, but capped at 20
                        // characters.
                        entClientDto.bussClient.busShortName = String.Join(",", StringUtil.trimToEmpty(entClientDto.bussClient.BussName).Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray());
                        if (entClientDto.bussClient.busShortName.Length > 20)
                        {
                            entClientDto.bussClient.busShortName = entClientDto.bussClient.busShortName.Substring(0, 20);
                        }
                        retVal = true;
                    }
                    if (!StringUtil.equalsIgnoreCase(entClientDto.bussClient.contactName, conatctname))
                    {
                        entClientDto.bussClient.contactName = conatctname;
                        retVal = true;
                    }
                    // The null-conditional access passes null to trimToEmpty when CMVS has no
                    // phone object instead of throwing. Cell and fax below follow the same
                    // pattern.
                    if (!StringUtil.equalsIgnoreCase(entClientDto.bussClient.busPhone, StringUtil.trimToEmpty(cmvsCustomerDto.Phone?.Number)))
                    {
                        entClientDto.bussClient.busPhone = StringUtil.trimToEmpty(cmvsCustomerDto.Phone?.Number);
                        retVal = true;
                    }
                    if (!StringUtil.equalsIgnoreCase(entClientDto.bussClient.busPhoneExt, StringUtil.trimToEmpty(cmvsCustomerDto.Phone?.Ext)))
                    {
                        entClientDto.bussClient.busPhoneExt = StringUtil.trimToEmpty(cmvsCustomerDto.Phone?.Ext);
                        retVal = true;
                    }
                    if (!StringUtil.equalsIgnoreCase(entClientDto.bussClient.cellNo, StringUtil.trimToEmpty(cmvsCustomerDto.Cell?.Number)))
                    {
                        entClientDto.bussClient.cellNo = StringUtil.trimToEmpty(cmvsCustomerDto.Cell?.Number);
                        retVal = true;
                    }
                    if (!StringUtil.equalsIgnoreCase(entClientDto.bussClient.busFax, StringUtil.trimToEmpty(cmvsCustomerDto.Fax?.Number)))
                    {
                        entClientDto.bussClient.busFax = StringUtil.trimToEmpty(cmvsCustomerDto.Fax?.Number);
                        retVal = true;
                    }
                    if (!StringUtil.equalsIgnoreCase(entClientDto.bussClient.emailId, StringUtil.trimToEmpty(cmvsCustomerDto.Email)))
                    {
                        entClientDto.bussClient.emailId = StringUtil.trimToEmpty(cmvsCustomerDto.Email);
                        retVal = true;
                    }
                    // Status is copied through setClientStatus, but this change alone does not
                    // raise the return value.
                    if (!StringUtil.equalsIgnoreCase(entClientDto.clientStatus, cmvsCustomerDto.CustStatInd))
                    {
                        entClientDto.setClientStatus(cmvsCustomerDto.CustStatInd);
                    }
                    // Uses only the first physical and the first mailing address from CMVS,
                    // matching the address type case-insensitively. When CMVS returns no
                    // addresses, the client's addresses are left as they are.
                    if (StringUtil.IsNotNull(mvCustAddrDtoList) && mvCustAddrDtoList.Count > 0)
                    {
                        var physicalAddress = mvCustAddrDtoList.FirstOrDefault(i => StringUtil.equalsIgnoreCase(i.AddrType, AddressTypeCode.PHYSICAL_ADDRESS));// Physical address
                        var mailAddress = mvCustAddrDtoList.FirstOrDefault(i => StringUtil.equalsIgnoreCase(i.AddrType, AddressTypeCode.MAILING_ADDRESS));// Mailing address
                        var entClientAddressDtoList = entClientDto.getAddress();
                        foreach (var address in entClientAddressDtoList)
                        {
                            if (address.getAddrType().Equals(AddressTypeCode.PHYSICAL_ADDRESS, StringComparison.OrdinalIgnoreCase) && StringUtil.IsNotNull(physicalAddress))
                            {

                                // A false result from the helper is taken as "the address was
                                // changed" and marks the client as modified.
                                if (!CheckAndSetClientaddressfromCMVSAddress(address, physicalAddress))
                                {
                                    retVal = true;
                                }
                            }
                            if (address.getAddrType().Equals(AddressTypeCode.MAILING_ADDRESS, StringComparison.OrdinalIgnoreCase) && StringUtil.IsNotNull(mailAddress))
                            {
                                if (!CheckAndSetClientaddressfromCMVSAddress(address, mailAddress))
                                {
                                    retVal = true;
                                }
                            }
                        }

                        // When the client has no mailing address but CMVS has one, a new address
                        // is filled from CMVS. It is appended only when the helper reports a
                        // change.
                        if (StringUtil.IsNotNull(entClientAddressDtoList) && !entClientAddressDtoList.Any(a => StringUtil.equalsIgnoreCase(a.addrType, AddressTypeCode.MAILING_ADDRESS)) && StringUtil.IsNotNull(mailAddress))
                        {
                            var addressDto = new EntClientAddressDto();
                            if (!CheckAndSetClientaddressfromCMVSAddress(addressDto, mailAddress))
                            {
                                retVal = true;
                                entClientAddressDtoList.Add(addressDto);
                            }
                        }
                        // Writes the list back, including any appended mailing address.
                        entClientDto.setAddress(entClientAddressDtoList);
                    }
                }

            }
            return retVal;
        }


        /// <summary>
        /// Returns an AppErrors holding ENTCLT105 only when all seven search fields are absent.
        /// Nullable numbers are tested with HasValue and strings only against null, so any non-null
        /// string counts as a given criterion.
        /// </summary>
        private AppErrors ValidateCutomerUpdateSearch(UpdateFleetSearchVM updateFleetSearchVM)
        {
            AppErrors errors = new AppErrors();
            //Step 1 : There should be atleast One value in Update Customer Search for further Search
            if (!updateFleetSearchVM.AccountNO.HasValue && !updateFleetSearchVM.FleetNo.HasValue && !updateFleetSearchVM.FleetExpiryYear.HasValue && updateFleetSearchVM.USDot == null
                && updateFleetSearchVM.Tin == null && updateFleetSearchVM.LegalName == null && updateFleetSearchVM.DBAName == null)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
            }
            return errors;
        }
        #endregion
        #region Comments
        /// <summary>
        /// Converts view comments into CommentDtoVO objects and drops the ones flagged as deleted.
        /// TempRowIndex is always 0, and the boolean DelAllowed becomes "Y" or "N" through
        /// setDelAllowed.
        /// </summary>
        public List<CommentDtoVO> getCommentList(IEnumerable<CommentsModel> commentList)
        {
            List<CommentDtoVO> commentDtoList = new List<CommentDtoVO>();
            CommentDtoVO commentDtoVO = null;
            foreach (var item in commentList)
            {
                commentDtoVO = new CommentDtoVO();
                if (!item.CmntDeleted)
                {
                    commentDtoVO.TempRowIndex = 0;
                    commentDtoVO.CommentTxt = item.CommentTxt;
                    commentDtoVO.CommentType = item.commentType;
                    commentDtoVO.AccessLevel = item.AccessLevel;
                    commentDtoVO.LastUpdTs = StringUtil.ConvertToDateTime(item.LastUpdTs);
                    commentDtoVO.LastUpdUserid = item.LastUpdUserid;
                    commentDtoVO.CommentNbr = Convert.ToInt32(item.CommentNbr);
                    commentDtoVO.setDelAllowed(item.DelAllowed ? "Y" : "N");
                    commentDtoList.Add(commentDtoVO);
                }
            }
            return commentDtoList;
        }
        #endregion
        #region Fleet Update Grid Select

        /// <summary>
        /// Select on a row of the update fleet grid: the row posts account#fleet#CCYY/MM#... as
        /// grid_argument (the grid's account, fleet and expiry columns), and the fleet it names is
        /// opened for update.
        /// </summary>
        private ActionResult UpdateFleetGrd_SelectedIndexChanged(UpdateFleetSearchVM model)
        {
            // grid_argument has the form account#fleet#year/month. A null argument is treated as
            // empty, and missing parts become 0 through the length checks. For example, "100#3"
            // gives account 100 and fleet 3, while expiry is the single empty piece, so the month
            // is 0.
            string[] row = (model.grid_argument ?? string.Empty).Split('#');
            string[] expiry = (row.Length > 2 ? row[2] : string.Empty).Split('/');
            int accountNo = row.Length > 0 ? StringUtil.ConvertToInt(row[0]) : 0;
            short fleetNo = row.Length > 1 ? StringUtil.ConvertToShort(row[1]) : (short)0;
            // Split always returns at least one element, so expiry[0] exists even when the third
            // part is missing.
            short fltExpYear = StringUtil.ConvertToShort(expiry[0]);
            short fltExpMonth = expiry.Length > 1 ? StringUtil.ConvertToShort(expiry[1]) : (short)0;
            // A null TIN or USDOT is passed on as -1. A present value is converted with
            // ConvertToInt.
            int tin = model.Tin == null ? -1 : StringUtil.ConvertToInt(model.Tin);
            int usdot = model.USDot == null ? -1 : StringUtil.ConvertToInt(model.USDot);
            return gotoUpdateFleetRedirection(accountNo, fleetNo, fltExpYear, fltExpMonth, tin, usdot, model.LegalName, model.DBAName, model);
        }

        #endregion
        #region Fleet Update Page Redirection

        private ActionResult gotoUpdateFleetRedirection(int accountNo, short fltNo, short fltExpYear,
            short fltExpMonth, int tin, int usdot, string regName, string dbaName, UpdateFleetSearchVM model)
        {
            // The route below carries only displayPage, so the fleet's identity and type flags
            // travel to the edit page through webContext.
            FleetDto fleetDto = _iFleetQueryService.getFleet(accountNo, fltNo, fltExpYear, fltExpMonth);
            webContext.AccountNumber = fleetDto.AccountNbr;
            webContext.FleetNumber = fleetDto.FleetNbr;
            webContext.FleetExpCcYy = fleetDto.FltExpYear;
            webContext.FleetExpMm = fleetDto.FltExpMonth;
            webContext.RegistrantName = fleetDto.RegistrantName;
            // Marks a trailer fleet when FltType equals the Trailer constant.
            webContext.IsTrailerFleet = fleetDto.FltType == Constants.FleetTypes.Trailer ? true : false;
            webContext.FleetType = fleetDto.CMVFleetType;

            // Queries with the values just stored in webContext, so it must run after the
            // assignments above.
            bool _isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            webContext.IsFRPFleet = _isFRPFleet;
            int fleet_accNo = webContext.AccountNumber;
            if (fleetDto != null && fleetDto.CMVFleetType == CMV_FLEET_TYPES.RESTRICTED)
            {
            }
            // Both branches assign IsIntrastateFleet, so a flag left from a previously opened
            // fleet is always replaced.
            if (fleetDto != null && fleetDto.CMVFleetType == CMV_FLEET_TYPES.INTRASTATE)
            {
                webContext.IsIntrastateFleet = true;
            }
            else
            {
                webContext.IsIntrastateFleet = false;
            }
            // Resolves the customer account number for the fleet's account, then loads the
            // enterprise client for it.
            int _iCan = _iAccountQueryService.getCan(webContext.AccountNumber);
            var entClientDto = _iCustomerQueryService.getEntClientDtoByCan(_iCan);
            long _customerID = entClientDto.GratisCustomerId;
            // A USDOT mismatch between the fleet and the client is added to webContext.AppErrors,
            // not to errors. It therefore never blocks the redirect and only travels with it.
            if (fleetDto.UsdotNbr != entClientDto.usdotNo)
            {
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH382));
            }
            // Merges the results of validateMceResponseDetails into the controller's errors. Any
            // extracted error keeps the user on the search view with the model's errors shown.
            // Otherwise the collected messages move to webContext and the request redirects.
            errors.addAppErrors(_iAccountQueryService.validateMceResponseDetails(entClientDto.can, entClientDto.OwnerRin, fleetDto.RegistrantName, fleetDto.DBA, errors, webContext.ToSessionContext(), "Fleet"));
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
                return View("~/Views/Fleet/UpdateFleetSearch.cshtml", model);
            }
            else
            {
                webContext.AppErrors.AddAppErrors(errors);
                // the fleet page by the name ProcessRequest switches on (as displayPage: nextPage FleetDetails reached no case)
                return RedirectToAction(nameof(ControllerConstants.DisplayPage.ProcessRequest), ControllerName, new
                {
                    displayPage = DisplayPage.FleetEdit
                });
            }
        }

        /// <summary>
        /// Fills commentsVM1 with the fleet-level ("FLT") comments for the account, fleet and
        /// expiry held on the model. It does so only when the fleet number is positive. When no
        /// comments remain after filtering, commentsVM1 is left as it was.
        /// </summary>
        private void BindCommentGrid(FleetModel model)
        {
            //create sessioncontext to bind Comment list
            int _commentNbr = -1;
            int cmntFleetNo = -1;


            // The session context is set from the model's values rather than from the current
            // webContext fleet, so the grid matches the page being shown.
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.AccountNumber = StringUtil.ConvertToInt(model.AccountNo);
            sessionContext.FleetNumber = StringUtil.ConvertToShort(model.FleetNbr);
            sessionContext.FleetExpCcYy = StringUtil.ConvertToShort(model.FltExpYear);
            sessionContext.FleetExpMm = StringUtil.ConvertToShort(model.FltExpMonth);
            if (sessionContext.FleetNumber > 0)
            {
                List<CommentDtoVO> comments = _iCommentQueryService.getCommentDtosForIRP(
               sessionContext, cmntFleetNo, "FLT", _commentNbr);

                // External users see only comments they last updated themselves or ones whose
                // access level is "P". Internal users see all comments.
                if (!sessionContext.IsInternal)
                    comments = comments
                        .Where(a => a.LastUpdUserid.Equals(sessionContext.UserId) || a.AccessLevel.Equals("P")).ToList();

                if (comments.Count > 0)
                {
                    //Initializing commentsVM
                    model.commentsVM1 = new CommentsVM
                    {
                        editComment = new CommentsModel { commentType = "ACT" },
                        CommentList = new List<CommentsModel>()
                    };
                    //Setting data for comments
                    model.commentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(comments).ToVMs();
                    // Shortens each displayed LastUpdUserid with TruncatedUserId after the list
                    // has been built.
                    for (int i = 0; i < model.commentsVM1.CommentList.Count; i++)
                    {
                        model.commentsVM1.CommentList[i].LastUpdUserid = Constants.AppUtil.TruncatedUserId(model.commentsVM1.CommentList[i].LastUpdUserid);
                    }
                }
            }
        }
        /// <summary>
        /// Binds the posted form onto the model before rendering FleetDetails, so the view shows
        /// the submitted values.
        /// </summary>
        private ActionResult loadDatafromFleetUpdateSearch(FleetModel model, IFormCollection incommingFormCollection)
        {
            bindValuesOnFleetPage(model, incommingFormCollection);
            return View("FleetDetails", model);
        }
        /// <summary>
        /// Builds the jurisdiction dropdown. When CType is "C" or empty (compared ignoring case),
        /// the list is limited to the codes in AllowedPhyscialJur. Any other type gets every
        /// jurisdiction.
        /// </summary>
        private List<SelectListItem> fillPPJurisdiction(String CType)
        {
            List<SelectListItem> pp_jurisdictionItemList = new List<SelectListItem>();
            pp_jurisdictionItemList.Clear();
            var cdJurDtoList = _iCdJurQueryService.getAllJurisdiction().ToArray();
            if (StringUtil.equalsIgnoreCase(CType, "C") || StringUtil.equalsIgnoreCase(CType, string.Empty))
            {
                cdJurDtoList = cdJurDtoList.Where(a => StringUtil.equalsIgnoreCaseOr(a.Jur, Constants.AllowedPhyscialJur)).ToArray();
            }
            pp_jurisdictionItemList = Constants.AppUtil.getJurisdictionSelectListItemsWithCode(cdJurDtoList).ToSelectListItems();
            return pp_jurisdictionItemList;
        }

        /// <summary>
        /// Returns every jurisdiction, unfiltered, in the same select-list format used by
        /// fillPPJurisdiction.
        /// </summary>
        private List<SelectListItem> fillPMJurisdiction()
        {
            List<SelectListItem> pmjurisdictionItemList = new List<SelectListItem>();
            CdJurDto[] cdJurDtoList = _iCdJurQueryService.getAllJurisdiction().ToArray();
            pmjurisdictionItemList.Clear();
            pmjurisdictionItemList = Constants.AppUtil.getJurisdictionSelectListItemsWithCode(cdJurDtoList).ToSelectListItems();
            return pmjurisdictionItemList;
        }
        #endregion

        #region Fleet Inquiry

        /// <summary>
        /// Not routable because of NonAction. It binds a FleetModel from the request by blocking on
        /// TryUpdateModelAsync. On a postback only Proceed, Quit and Refresh produce a result, and
        /// every other listed button leaves actionResult null. A first visit renders the empty
        /// inquiry page.
        /// </summary>
        [NonAction]
        public ActionResult HandleFleetInquiry(IFormCollection incommingFormCollection)
        {
            var fleetModel = new FleetModel();
            ActionResult actionResult = null;

            TryUpdateModelAsync<FleetModel>(fleetModel).Wait();
            if (IsPostBack)
            {
                switch (fleetModel.form_button_Name)
                {
                    case Buttons.Lien:
                        break;
                    case Buttons.Print:
                        break;
                    case Buttons.Save:
                        break;
                    case Buttons.Cancel:
                        break;
                    case Buttons.Back:
                        break;
                    case Buttons.Clear:
                        break;
                    case Buttons.Help:
                        break;
                    case Buttons.Proceed:
                        actionResult = FleetInquiry_Proceed(fleetModel, incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        actionResult = FleetInquiry_Quit();
                        break;
                    case Buttons.Refresh:
                        actionResult = FleetInquiry_Refresh();
                        break;
                    case Buttons.Update:
                        break;
                    case Buttons.Previous:
                        break;
                    case Buttons.Next:
                        break;
                    case Buttons.First:
                        break;
                    case Buttons.Last:
                        break;
                    case Buttons.New:
                        break;
                    case Buttons.Delete:
                        break;
                    case Buttons.Add:
                        break;
                    case Buttons.Vin_HelpButton:
                        break;
                }
            }
            else
            {
                actionResult = FleetInquiry();
            }
            // Runs after every branch, and the model name it receives is derived from whichever
            // result was chosen.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(actionResult), webContext);

            return actionResult;
        }

        /// <summary>
        /// Writes one FLEET_INQUIRY audit record describing the search. Missing account, fleet or
        /// year become 0, and a TIN that does not parse becomes 0 through TryParse. Any exception
        /// is logged as fatal and rethrown wrapped, which stops FleetInquiry_Proceed before it
        /// validates.
        /// </summary>
        public void SetMcsEventLog(FleetModel model)
        {
            logger.debug("Entering FleetController.SetMcsEventLog()");
            var mcsEventDto = new McsEventLogDto();
            try
            {
                int accNo = !model.AccountNo.HasValue ? 0 : Convert.ToInt32(model.AccountNo);
                short flNo = string.IsNullOrEmpty(model.FleetNbr) ? Convert.ToInt16(0) : Convert.ToInt16(model.FleetNbr);
                short flExpCcyy = !model.FltExpYear.HasValue ? Convert.ToInt16(0) : Convert.ToInt16(model.FltExpYear);
                int TinNbr = int.TryParse(model.TinNbr, out int parsedTin) ? parsedTin : 0;
                String RegistrantName = model.RegistrantName != null ? model.RegistrantName.Trim() : "";
                String FirstName = model.FirstName != null ? model.FirstName.Trim() : "";
                String LastName = model.LastName != null ? model.LastName.Trim() : "";
                int UsdotNbr = model.UsdotNbr == null ? 0 : Convert.ToInt32(model.UsdotNbr);
                String DBA = model.DBA != null ? model.DBA : string.Empty;

                mcsEventDto.AccountNbr = accNo;
                mcsEventDto.FlNbr = flNo;
                mcsEventDto.FlExpCcyy = flExpCcyy;
                // Fields joined by CmndStrSep, in order: "Inquiry", account, fleet, expiry year,
                // TIN, registrant, first name, last name, DBA and USDOT. The expiry month is not
                // included. The names are trimmed but DBA is not.
                mcsEventDto.Eventdata = "Inquiry" + Constants.CmndStrSep +
                    mcsEventDto.AccountNbr + Constants.CmndStrSep + mcsEventDto.FlNbr + Constants.CmndStrSep +
                    mcsEventDto.FlExpCcyy + Constants.CmndStrSep + TinNbr + Constants.CmndStrSep + RegistrantName + Constants.CmndStrSep +
                    FirstName + Constants.CmndStrSep + LastName + Constants.CmndStrSep + DBA + Constants.CmndStrSep + UsdotNbr;

                // Uses the server's local time.
                mcsEventDto.EventTs = System.DateTime.Now;
                mcsEventDto.EventType = Constants.EventLog.FLEET_INQUIRY;
                mcsEventDto.ApplicationType = "IRP";
                mcsEventDto.WorkStationId = webContext.WorkstationId;
                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventDto, webContext.ToSessionContext());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in FleetController.SetMcsEventLog(): " + e.Message, e);
                throw new Exception("Exception in FleetController.SetMcsEventLog(): " + e.Message, e);
            }
            finally
            {
            }
            logger.debug("Exiting FleetController.SetMcsEventLog()");
        }

        /// <summary>
        /// The audit event is written first, so submissions that fail validation are logged too.
        /// When ModelState is invalid, the view returns with isDisplayFlGrid unchanged.
        /// </summary>
        [NonAction]
        public ActionResult FleetInquiry_Proceed(FleetModel model, IFormCollection incommingFormCollection)
        {
            //Audit Log for Fleet Inquiry
            SetMcsEventLog(model);

            if (ModelState.IsValid)
            {
                SessionContext sessionContext = webContext.ToSessionContext();
                AppErrors appErrors = new AppErrors();
                //Start Validation for FleetInquiry Page
                appErrors = _iFleetQueryService.ValidateFleetInquiryPage(model.TofleetModelVo());

                if (!webContext.IsInternal)
                {
                    // External users must pass a service-provider check for the account, fleet and
                    // year, with null values sent as 0. A failure hides the grid and returns at
                    // once, so the TIN check below is skipped.
                    errors = _webUserUtilityIRP.checkForServiceProvider(model.AccountNo != null ? Convert.ToInt32(model.AccountNo) : 0, model.FleetNbr != null ? Convert.ToInt16(model.FleetNbr) : (short)0, model.FltExpYear != null ? Convert.ToInt16(model.FltExpYear) : (short)0, sessionContext);
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        model.isDisplayFlGrid = false;
                        _CoreUtil.setModelErrors(errors, ModelState);
                        return View(DisplayPage.FleetInquiry.ToString(), model);
                    }
                    else
                        model.isDisplayFlGrid = true;
                }

                string strTin = model.TinNbr;
                // The grid is shown only when neither the page validation nor the TIN validation
                // produced an extracted error.
                appErrors.addAppErrors(validateTin(strTin));
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    model.isDisplayFlGrid = true;
                }
                else
                {
                    model.isDisplayFlGrid = false;
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }

            return View(DisplayPage.FleetInquiry.ToString(), model);
        }

        [NonAction]
        public ActionResult FleetInquiry_Quit()
        {
            // Delegates to the base controller's Quit.
            return Quit();
        }

        [NonAction]
        public ActionResult FleetInquiry_Refresh()
        {
            FleetModel fleetModel = new FleetModel();
            // Clearing ModelState stops posted values stored there from repopulating the form, so
            // the page really renders blank.
            ModelState.Clear();
            return View(DisplayPage.FleetInquiry.ToString(), fleetModel);
        }

        [NonAction]
        public ActionResult FleetInquiry()
        {
            FleetModel fleetModel = new FleetModel();
            // Same blank-page rendering as Refresh, used when the request is not a postback.
            ModelState.Clear();
            return View(DisplayPage.FleetInquiry.ToString(), fleetModel);
        }
        #endregion
    }
}
