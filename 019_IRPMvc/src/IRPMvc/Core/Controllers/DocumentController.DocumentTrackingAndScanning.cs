/*
 * Handles the document-tracking search and the document-tracking page for one fleet supplement,
 * keeping the selected account, fleet, expiry and supplement in the shared webContext. The search
 * helpers check a fleet, store its keys in webContext, pick the sort column and direction from
 * data-table form fields, and pack or unpack search criteria as an encrypted, position-based
 * string. HandleDocumentTracking binds the posted model and either runs the pressed button or, on
 * first load, reads fleet keys from an encrypted "id" query value before loading the page.
 * DocumentTracking_Proceed saves edited document rows, records tracking entries for scanning, then
 * redirects by supplement state, using the webContext keys set earlier. getDocumentVos and
 * getDocumentStatues turn one vehicle's grid row into document items that share one status lookup.
 */
using Microsoft.AspNetCore.Authorization;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Document;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using Microsoft.AspNetCore.Http;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class DocumentController : BaseController
    {
        /// <summary>
        /// Decides whether the search may go on to document collection. A blocking supplement sets
        /// no flag and leaves goToCollection as the caller passed it, while the vehicle-count check
        /// at the end can force it back to false.
        /// </summary>
        [NonAction]
        private void DocumentTrackingSearchValidateGoToCollection(int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm,
                          short supplementNo, int vehId, bool outstandingF, bool checkForSupplement, ref bool goToCollection, AppErrors errors)
        {
            // The fleet must exist, because its registrant name, DBA and USDOT number are read
            // directly when the session context is filled.
            var fleet = _iFleetQueryService.getFleet(accountNo, fleetNo, fleetExpCcYy, fleetExpMm);
            bool isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(fleet);
            webContext.IsFRPFleet = isFRPFleet;
            DocumentTrackingSearchSetSessionContext(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, supplementNo, fleet.RegistrantName, fleet.DBA, fleet.UsdotNbr);
            if (checkForSupplement)
            {
                // IsTrailerFleet is set only on the supplement-check path, so on the other path it
                // keeps whatever value webContext already held.
                webContext.IsTrailerFleet = (fleet.CMVFleetType == Constants.CMV_FLEET_TYPES.RESTRICTED) ? true : false;

                // Looks for supplements of type EOD, EOU or AUD whose state is O or I; any match
                // blocks the search.
                List<SupplementDto> supplement = _iSupplementQueryService.fetchSupplementBySuppByStatus(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, new string[] { "EOD", "EOU", "AUD" }, new string[] { "O", "I" });
                if (supplement.Count > 0)
                {
                    // The message names only the first match: its type indicator and its state,
                    // looked up in Constants.SuppStatus and upper-cased.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH242, new string[] { supplement[0].getSuppTypeInd(), Constants.SuppStatus[supplement[0].getSuppStateInd()].ToUpper() }));
                }
                else
                {
                    goToCollection = true;
                }
            }
            else
            {
                goToCollection = true;
            }
            // Runs on both paths after goToCollection may have been set to true, so zero vehicles
            // overrides that result; with a blocking supplement and no vehicles, both messages are
            // added.
            int vehiclesCount = _iVehicleQueryService.getVehiclesCount(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, supplementNo);
            if (vehiclesCount <= 0)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPDOCT01));
                goToCollection = false;
            }
        }

        /// <summary>
        /// Copies the fleet and supplement keys into webContext, where DocumentTracking_Proceed and
        /// the lookups it makes read them later.
        /// </summary>
        [NonAction]
        private void DocumentTrackingSearchSetSessionContext(int accountNo, short fleetNo, short fleetExpCcYy, short fltExpMonth, short supplementNo, 
                                                             string registrantName, string dbaName,int USDOTNo)
        {
            webContext.AccountNumber = accountNo;
            webContext.FleetNumber = fleetNo;
            webContext.FleetExpCcYy = fleetExpCcYy;
            webContext.FleetExpMm = fltExpMonth;
            webContext.SupplementNbr = supplementNo;
            webContext.RegistrantName = registrantName;
            webContext.DbaName = dbaName;
            webContext.UsdotNo = USDOTNo;
        }


        /// <summary>
        /// The direction is the return value, and the column name comes back through sortingText.
        /// Sort column index 0, which is also used when the request is not a postback, leaves the
        /// caller's sortingText untouched.
        /// </summary>
        [NonAction]
        private SortDirection DocumentTrackingSearchSorting(JQueryDataTableParamModel param, ref String sortingText)
        {
            SortDirection sortingDirection;
            // Sorting
            var sortColumnIndex = IsPostBack ? StringUtil.ConvertToInt(Request.Form["iSortCol_0"]) : 0;
            var sortingDirectionString = IsPostBack ? Request.Form["sSortDir_0"] : StringValues.Empty;
            if (sortColumnIndex != 0)
            {
                // Picks the column name by position from the comma-separated sColumns list. For
                // example, with "ACCOUNT_NBR,FLEET_NBR,VIN" and iSortCol_0 = 2 the result is
                // "VIN". An index past the end of the list throws.
                sortingText = param == null ? "ACCOUNT_NBR" : param.sColumns.Split(',')[sortColumnIndex];
            }
            // A blank or missing column name, including one the caller passed in with index 0,
            // falls back to ACCOUNT_NBR.
            if (sortingText == null || sortingText.Trim() == String.Empty) 
            {
                sortingText = "ACCOUNT_NBR";
            }
            // Only a null string or a case-insensitive "asc" gives ascending; "desc" and any other
            // value give descending.
            if (sortingDirectionString.ToString() == null || StringUtil.equalsIgnoreCase(sortingDirectionString, "asc"))
            {
                sortingDirection = SortDirection.Ascending;
            }
            else
            {
                sortingDirection = SortDirection.Descending;
            }
            return sortingDirection;
        }

        /// <summary>
        /// Adds the account, fleet and expiry-year property names to the shared requiredProps
        /// collection, which HandleDocumentTracking hands to the model through setRequiredProps.
        /// </summary>
        [NonAction]
        private void DocumentTrackingSearchSetRequiredProps()
        {
            requiredProps.Add("AccountNo");
            requiredProps.Add("FleetNo");
            requiredProps.Add("FltExpYear");
        }

        /// <summary>
        /// Builds eleven positional fields, each followed by CmndStrSep: 0 account, 1 fleet, 2
        /// expiry year, 3 supplement, 4 unit, 5 VIN, 6 plate, 7 outstanding flag, 8 vehicle id, 9
        /// sequence number, 10 expiry month. DocumentTrackingSearchSetFromCollectionQueryString
        /// reads the same positions, so the two must change together.
        /// </summary>
        [NonAction]
        private void DocumentTrackingSearchSetSearchQueryString(Utility.Core.Models.Document.DocumentTrackingSearchVM documentTrackingSearchVM, int vehicleID, int seqNo)
        {
            StringBuilder queryBuilder = new StringBuilder();
            queryBuilder.Append(documentTrackingSearchVM.AccountNo.ToString() + Constants.CmndStrSep);
            queryBuilder.Append(documentTrackingSearchVM.FleetNo.ToString() + Constants.CmndStrSep);
            queryBuilder.Append(documentTrackingSearchVM.FltExpYear.ToString() + Constants.CmndStrSep);
            // A blank supplement is written as "-1", and the reader turns that back into null.
            queryBuilder.Append((StringUtil.isNotBlank(documentTrackingSearchVM.SupplementNo) ? documentTrackingSearchVM.SupplementNo : (-1).ToString()) + Constants.CmndStrSep);
            queryBuilder.Append(StringUtil.trimToEmpty(documentTrackingSearchVM.UnitNbr) + Constants.CmndStrSep);
            queryBuilder.Append(StringUtil.trimToEmpty(documentTrackingSearchVM.Vin) + Constants.CmndStrSep);
            queryBuilder.Append(StringUtil.trimToEmpty(documentTrackingSearchVM.PlateNbr) + Constants.CmndStrSep);
            // The outstanding flag travels as "Y" or "N"; the reader treats only an exact "Y" as
            // true.
            queryBuilder.Append((documentTrackingSearchVM.OutstandingF ? "Y" : "N") + Constants.CmndStrSep);
            queryBuilder.Append(vehicleID.ToString() + Constants.CmndStrSep);
            queryBuilder.Append(seqNo.ToString() + Constants.CmndStrSep);
            // The expiry month comes last, at index 10, even though the year is at index 2; a
            // blank month is written as "-1".
            queryBuilder.Append((StringUtil.isBlank(documentTrackingSearchVM.FltExpMonth) ? "-1" : documentTrackingSearchVM.FltExpMonth) + Constants.CmndStrSep);
            // The whole string, trailing separator included, is stored only in encrypted form in
            // QueryString.
            documentTrackingSearchVM.QueryString = _serviceUtil.getCelticEncrypted(queryBuilder.ToString());
        }

        /// <summary>
        /// Restores search fields from an encrypted string in the position layout built above. A
        /// string that has fewer than eleven fields throws when the indexes are read.
        /// </summary>
        [NonAction]
        private void DocumentTrackingSearchSetFromCollectionQueryString(Utility.Core.Models.Document.DocumentTrackingSearchVM documentTrackingSearchVM, string queryString)
        {
            string[] queryParams = null;
            string tempCommaSeparatedQueryStrings = _serviceUtil.getCelticDecryptionForUrl(queryString);
            // Strings carrying "submitSrc" or any '#' are treated as '#'-separated, the same form
            // HandleDocumentTracking reads from the "id" query value. All others split on
            // CmndStrSep. Both forms use the same field positions.
            if (tempCommaSeparatedQueryStrings.Contains("submitSrc") || tempCommaSeparatedQueryStrings.Contains("#"))
            {
                  queryParams = tempCommaSeparatedQueryStrings.Split('#');
            }
            else
            {
                  queryParams = tempCommaSeparatedQueryStrings.Split(Constants.CmndStrSep);
            }

            // Numeric fields are converted and turned back into strings so that the "0" and "-1"
            // checks below can be done by plain text comparison.
            documentTrackingSearchVM.AccountNo = new int? (StringUtil.ConvertToInt(queryParams[0]));
            documentTrackingSearchVM.FleetNo = StringUtil.ConvertToShort(queryParams[1]).ToString();
            documentTrackingSearchVM.FltExpYear = StringUtil.ConvertToShort(queryParams[2]).ToString();
            documentTrackingSearchVM.FltExpMonth = StringUtil.ConvertToShort(queryParams[10]).ToString();
            documentTrackingSearchVM.SupplementNo = StringUtil.ConvertToShort(queryParams[3]).ToString();
            // Only "-1" clears the supplement, so a supplement of "0" is kept, whereas "0" clears
            // the fleet, month, year and account below.
            if (documentTrackingSearchVM.SupplementNo == "-1") documentTrackingSearchVM.SupplementNo = null;
            if (documentTrackingSearchVM.FleetNo == null || documentTrackingSearchVM.FleetNo == "0" || documentTrackingSearchVM.FleetNo == "-1") documentTrackingSearchVM.FleetNo = null;
            if (documentTrackingSearchVM.FltExpMonth == null || documentTrackingSearchVM.FltExpMonth == "0" || documentTrackingSearchVM.FltExpMonth == "-1") documentTrackingSearchVM.FltExpMonth = null;
            if (documentTrackingSearchVM.FltExpYear == null || documentTrackingSearchVM.FltExpYear == "0" || documentTrackingSearchVM.FltExpYear == "-1") documentTrackingSearchVM.FltExpYear = null;
            if (documentTrackingSearchVM.AccountNo == null || documentTrackingSearchVM.AccountNo == 0 || documentTrackingSearchVM.AccountNo == -1) documentTrackingSearchVM.AccountNo = null;

            // Unit, VIN and plate are taken raw, with no trimming or conversion, so an empty field
            // stays an empty string rather than null.
            documentTrackingSearchVM.UnitNbr = queryParams[4];
            documentTrackingSearchVM.Vin = queryParams[5];
            documentTrackingSearchVM.PlateNbr = queryParams[6];
            documentTrackingSearchVM.OutstandingF = queryParams[7] == "Y" ? true : false;
            string vehicleIDStr = queryParams[8];
            string seqNoStr = queryParams[9];

        }

        /// <summary>
        /// On a postback it runs the handler for the pressed button. On a first load it starts a
        /// fresh model and may seed webContext from the encrypted "id" value. The replace-plate,
        /// replace-tab and update-details buttons, like any unmatched button, leave actionResult
        /// null.
        /// </summary>
        private ActionResult HandleDocumentTracking(IFormCollection incommingFormCollection)
        {
            ActionResult actionResult = null;
            DocumentTrackingVM model = new DocumentTrackingVM();
            // Waits synchronously on the async model binder and ignores its success flag; validity
            // is read later from ModelState.
            this.TryUpdateModelAsync<DocumentTrackingVM>(model).Wait();

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.BtnProceed:
                        actionResult = DocumentTracking_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.BtnBack:
                        actionResult = DocumentTracking_Back(model, incommingFormCollection);
                        break;
                    case Buttons.BtnRefresh:
                        actionResult = DocumentTracking_Refresh(model, incommingFormCollection);
                        break;
                    case Buttons.BtnQuit:
                        actionResult = this.Quit();
                        break;
                    case Buttons.BtnReplacePlateTag:
                        break;
                    case Buttons.BtnReplaceTabCab:
                        break;
                    case Buttons.BtnUpdateTRDetails:
                        break;
                }
            }
            else
            {
                // The bound QueryString is kept before the model is replaced, because the page
                // load receives the new empty model and would otherwise lose it.
                string tempQryString = model.QueryString;
                model = new DocumentTrackingVM();
                if (Constants.AppUtil.getQueryStringValue("id") != null && StringUtil.isNotBlank(Constants.AppUtil.getQueryStringValue("id")))
                {
                    string qryStringfromWeb = _serviceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("id"));
                    // Fields come from the '#'-separated form: 0 account, 1 fleet, 2 expiry year,
                    // 3 supplement, and 10 expiry month.
                    var queryParams = qryStringfromWeb.Split(new string[] { "#" }, StringSplitOptions.None);
                    if (qryStringfromWeb.Contains("submitSrc"))
                    {
                        // A "submitSrc" string marks the model as a submit, and
                        // DocumentTracking_Proceed later branches on isSubmit. Convert throws if
                        // any of these fields is not numeric.
                        model.isSubmit = true;
                        webContext.AccountNumber = Convert.ToInt32(queryParams[0]);
                        webContext.FleetNumber = Convert.ToInt16(queryParams[1]);
                        webContext.FleetExpCcYy = Convert.ToInt16(queryParams[2]);
                        webContext.SupplementNbr = Convert.ToInt16(queryParams[3]);
                        webContext.FleetExpMm = Convert.ToInt16(queryParams[10]);
                    }

                }
                actionResult = DocumentTrackingPageLoad(model, incommingFormCollection, tempQryString);
            }
            // Runs after the action result is built, on whichever model instance this branch ended
            // with.
            model.setRequiredProps(requiredProps);
            return actionResult;
        }

        /// <summary>
        /// The default result redisplays the posted model. Messages gathered in tmpErrors decide
        /// between redisplaying with errors and redirecting onward, and the fleet keys all come
        /// from webContext.
        /// </summary>
        private ActionResult DocumentTracking_Proceed(DocumentTrackingVM documentTrackingVM, IFormCollection incommingFormCollection)
        {
            ActionResult actionResult = View(ControllerConstants.DisplayPage.DocumentTracking.ToString(), documentTrackingVM);
            AppErrors tmpErrors = new AppErrors();
            DocumentTrackingVM incommingDocumentTrackingVM = new DocumentTrackingVM();

            //If ModelState is not valid do not proceed just return the page to display the errors.
            if (!this.ModelState.IsValid)
                RemoveErrorForPlateReturnDate(documentTrackingVM);
            if (this.ModelState.IsValid)
            {
                //Clear the current model sate and revalidate the incomming model to make sure that data entered is valid and not tampered otherwise throw validation errors
                this.ModelState.Clear();

                //De-serialization code to remove the Byte[] property, which is provinding the bad characters.
                string serializedString = SerializationUtil.serializeUsingDataContractSerializer(documentTrackingVM);
                // The deserialized copy, not the posted model, is what the error view shows
                // further down.
                incommingDocumentTrackingVM = SerializationUtil.deserializeUsingDataContractSerializer<DocumentTrackingVM>(serializedString, incommingDocumentTrackingVM);

                List<DocuTempDto> docuTempDtos = new List<DocuTempDto>();
                // saveCurrentDataToDocuTemp fills docuTempDtos by reference; only when it returns
                // true is each row saved and the IRPDOCT22 message added.
                if (saveCurrentDataToDocuTemp(documentTrackingVM, ref docuTempDtos))
                {
                    for (int count = 0; count < docuTempDtos.Count; count++)
                    {
                        _iVehicleCommandService.updateDocuTrackingDetails(webContext.ToSessionContext(), docuTempDtos[count], false, false, false);
                    }
                    tmpErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPDOCT22));
                }

                // The scanning and tracking block runs only when extractErrors finds nothing in
                // tmpErrors, including the IRPDOCT22 message that may have been added just above.
                if (Constants.AppUtil.extractErrors(tmpErrors) == null)
                {
                    List<McsDocumentTrackingVO> mcsDocumentTrackingVOs = new List<McsDocumentTrackingVO>();
                    string finalScanUrl = "";
                    // The scan option "Y" or "L", in any case, builds one tracking entry per
                    // related vehicle document. For example, two saved vehicles with three and one
                    // VEH documents give four entries. Any other option leaves the list empty for
                    // the insert below.
                    if (StringUtil.equalsIgnoreCaseOr(documentTrackingVM.scanDocumentNowOrLater, "Y", "L"))
                    {
                        #region Document Scanning Changes
                        foreach (var item in docuTempDtos)
                        {
                            RegistrantDto registrantDto= _iVehicleQueryService.fetchRegistrantDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, item.VehicleId);
                            // Document relations are fetched per vehicle and restricted to type
                            // "VEH", using the same webContext keys as the registrant lookup.
                            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(Convert.ToInt32(webContext.AccountNumber), (int)webContext.FleetNumber, (int)webContext.FleetExpCcYy, (int)webContext.FleetExpMm, (int)webContext.SupplementNbr, item.VehicleId, "VEH");
                            foreach (var item2 in mcsDocumentRelIrpDtoList)
                            {
                                McsDocumentDto mcsDocumentDto = _mcsDocumentDao.getMcsDocumentDto(item2.DocNbr);
                                McsDocumentTrackingVO tmpMcsDocumentTrackingVO = new McsDocumentTrackingVO();
                                tmpMcsDocumentTrackingVO.tin = registrantDto.TIN;
                                tmpMcsDocumentTrackingVO.usdotNo = registrantDto.UsdotNo;
                                tmpMcsDocumentTrackingVO.Vin = item.VinId;
                                tmpMcsDocumentTrackingVO.PlateNbr = item.PlateNo;
                                tmpMcsDocumentTrackingVO.TitleNo = item.TitleNbr;
                                tmpMcsDocumentTrackingVO.Unitno = item.UnitNo;
                                tmpMcsDocumentTrackingVO.DocNbr = item2.DocNbr;
                                // The reference number and status come from the document record,
                                // while the document number and type come from the relation row.
                                tmpMcsDocumentTrackingVO.DocRefNbr =Convert.ToInt32( mcsDocumentDto.DocRefNbr);
                                tmpMcsDocumentTrackingVO.DocType = item2.DocType;
                                tmpMcsDocumentTrackingVO.DocStatus = mcsDocumentDto.DocStatInd;
                                tmpMcsDocumentTrackingVO.AccountNbr = Convert.ToInt32(webContext.AccountNumber);
                                tmpMcsDocumentTrackingVO.FlExpCcyy = webContext.FleetExpCcYy;
                                tmpMcsDocumentTrackingVO.FlExpMm = webContext.FleetExpMm;
                                tmpMcsDocumentTrackingVO.FlNbr = webContext.FleetNumber;
                                tmpMcsDocumentTrackingVO.SupNbr = webContext.SupplementNbr;
                                tmpMcsDocumentTrackingVO.VehId = item.VehicleId;
                                mcsDocumentTrackingVOs.Add(tmpMcsDocumentTrackingVO);
                            }
                        }

                        webContext.ModuleName = "VEHICLE";
                        // ModuleName is set first so that the session context built for the call
                        // carries it. Messages the service returns go to webContext.AppErrors, not
                        // tmpErrors, so they do not force a redisplay here. The scan URL comes
                        // back through finalScanUrl.
                        webContext.AppErrors.AddAppErrors(_iDocumentQueryService.getDmsRedirectionUrlForScanUsingWebService(webContext.ToSessionContext(), out finalScanUrl, ref mcsDocumentTrackingVOs));

                        #endregion
                    }

                    // Only "Y" opens the scan URL now; with "L" the entries are still recorded but
                    // no URL is stored.
                    if (StringUtil.equalsIgnoreCaseOr(documentTrackingVM.scanDocumentNowOrLater, "Y") && StringUtil.isNotBlank(finalScanUrl))
                    {
                        webContext.OpenDMSUrl = finalScanUrl;
                    }
                    // Runs even when the scan option was neither "Y" nor "L", and then receives an
                    // empty list.
                    _iDocumentTrackingCommandService.insertMcsDocumentTrackingVos(mcsDocumentTrackingVOs, webContext.ToSessionContext(), false, false);
                    tmpErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPDOCT22));

                }
            }

            //If incoming data has any errors return appropriate action result with error message (for both model state and business errors) otherwise return quit
            if (Constants.AppUtil.extractErrors(tmpErrors) != null)
            {
                // The messages are copied into ModelState, and the drop-downs are rebound on the
                // copy so that the redisplayed page is complete.
                _CoreUtil.setModelErrors(tmpErrors, ModelState);
                DocumentTrackingBindDropDownLists(incommingDocumentTrackingVM);
                actionResult = View(ControllerConstants.DisplayPage.DocumentTracking.ToString(), incommingDocumentTrackingVM);
            }
            else
            {
                //get the current supplement and see the state of it and then redirect to the web processing
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                // The "P" test is case-sensitive. A null supplement falls to the else branch.
                if (supplementDto != null && supplementDto.SuppStateInd.Equals("P"))
                {
                    //move current invoice nbr from vehicle to pending supplement for further processing by pending Supplement Pr
                    List<int> InvoiceNumbers = webContext.InvoiceNbrs;
                    // The invoice list is read, extended and assigned back so that the updated
                    // list is stored through the webContext setter.
                    InvoiceNumbers.Add(supplementDto.InvoiceNbrInd);
                    webContext.InvoiceNbrs = InvoiceNumbers;
                    webContext.IrpFunction = "CREDENTIAL_ASSIGNMENT";

                    // OpenDMSUrl can be non-blank from this request's "Y" choice or from an
                    // earlier value in webContext. When set, the redirect also carries the
                    // encrypted invoice number and an encrypted true as urlStatus.
                    if (StringUtil.isNotBlank(webContext.OpenDMSUrl))
                    {
                        actionResult = RedirectToAction("ProcessRequest", "CredentialAssignment", new { displayPage = ControllerConstants.DisplayPage.CredentialAssignment, invoiceNbr = _serviceUtil.getCelticEncrypted(Convert.ToString(supplementDto.InvoiceNbrInd)), urlStatus = _serviceUtil.getCelticEncrypted(true.ToString()) });
                    }
                    else
                    {
                        actionResult = RedirectToAction("ProcessRequest", "CredentialAssignment", new { displayPage = ControllerConstants.DisplayPage.CredentialAssignment });
                    }
                }
                else
                {
                    if (documentTrackingVM.isSubmit)
                    {
                        int vndtmpAccountNo = webContext.AccountNumber;
                        short vndtmpFleetNo = webContext.FleetNumber;
                        short vndtmpFleetExpCcYy = webContext.FleetExpCcYy;
                        short vndtmpFleetExpMm = webContext.FleetExpMm;
                        short vndtmpSupplementNo = webContext.SupplementNbr;
                        webContext.AccountNumber = StringUtil.ConvertToInt(vndtmpAccountNo);
                        webContext.SupplementNbr = StringUtil.ConvertToShort(vndtmpSupplementNo);
                        // This query takes the expiry year before the fleet number, unlike the
                        // other lookups here.
                        string suppStateInd = _iMcsIrWebProcessingQueryService.getSupplementForPending(vndtmpAccountNo, vndtmpFleetExpCcYy, vndtmpFleetNo, Convert.ToInt32(vndtmpSupplementNo));
                        webContext.SupplementStatus = suppStateInd;
                        string queryString = string.Empty;
                        // Web processing receives an encrypted "fromDocUpdate" marker as its query
                        // string.
                        queryString = _serviceUtil.getCelticEncrypted("fromDocUpdate");
                        // Messages must be handed to webContext.AppErrors here, because this early
                        // return skips the same step after the branch.
                        if (webContext.AppErrors != null) webContext.AppErrors.AddAppErrors(tmpErrors);
                        return this.RedirectToAction(ControllerConstants.ProcessRequest, ControllerConstants.DisplayPage.WebProcessing.ToString(), new { displayPage = ControllerConstants.DisplayPage.WebProcessing.ToString(), queryString = queryString });
                    }
                    else
                    {
                        actionResult = this.Quit();
                    }
                }

                // Carries the messages in webContext so that the page reached by the redirect can
                // show them.
                if (webContext.AppErrors != null) webContext.AppErrors.AddAppErrors(tmpErrors);
            }
            return actionResult;
        }

        /// <summary>
        /// Builds one item per document on the single grid row whose Vin equals VinId. Single
        /// throws if no row or more than one row matches. Every item shares the same status
        /// dictionary instance.
        /// </summary>
        private List<DocumentsVo> getDocumentVos(DocumentTrackingVM documentTrackingVM, string VinId)
        {
            List<DocumentsVo> documentVos = new List<DocumentsVo>();
            Dictionary<string, string> docStatues = getDocumentStatues(documentTrackingVM);
            char[] splitter = { '-' };
            DocumentTrackingVM.DocumentTrackingGridRowVM rows = documentTrackingVM.DocumentTrackingGridRows.Where(a => a.Vin == VinId.ToString()).Single();
            foreach (var item in rows.Documents)
            {
                DocumentsVo eachItem = new DocumentsVo();
                eachItem.DocumentStatuses = docStatues;
                // The code is the text before the first '-', trimmed; a description such as "AB -
                // Something" gives "AB".
                eachItem.DocumentCode = item.DocumentDesc.Split(splitter)[0].Trim();
                String value = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", eachItem.DocumentCode.Trim(), webContext.UserLanguagePref);
                // French users see the code-table description alone; others see "code -
                // description", built from the value looked up above.
                if (StringUtil.equalsIgnoreCase(webContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                {
                    eachItem.DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP", eachItem.DocumentCode.Trim(), webContext.UserLanguagePref);
                }
                else
                {
                    eachItem.DocumentDesc = eachItem.DocumentCode + " - " + value;
                }
                // A document already named in DocumentNameArray (exact-case key, else upper case)
                // takes that entry's reference number and is marked "C" on the grid row itself.
                if (documentFound(webContext.DocumentNameArray, eachItem.DocumentDesc) != "0")
                {
                    eachItem.DocumentRefNo = documentFound(webContext.DocumentNameArray, eachItem.DocumentDesc);
                    // The row's status is changed before Status is copied at the end of the loop,
                    // so a found document is reported as "C".
                    item.DocStatInd = "C";
                }
                else
                {
                    // A document that is not found keeps the reference number from its own grid
                    // entry.
                    eachItem.DocumentRefNo = item.DocRefNbr.ToString();
                }
                eachItem.DocNo = item.DocNbr;
                eachItem.Status = item.DocStatInd;
                documentVos.Add(eachItem);
            }
            return documentVos;
        }

        /// <summary>
        /// Maps each DOCSTAT code-table value to its text in the user's language. An empty table
        /// gives an empty dictionary, and a repeated value makes Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, string> getDocumentStatues(DocumentTrackingVM documentTrackingVM)
        {
            Dictionary<string, string> statusDictionary = new Dictionary<string, string>();
            List<SelectListItem> selectListItmes = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref), false).ToSelectListItems();
            if (selectListItmes.Count > 0)
            {
                foreach (var item in selectListItmes)
                {
                    statusDictionary.Add(item.Value, item.Text);
                }
            }
            return statusDictionary;
        }
    }
}
