/*
 * Builds the fleet document records and the document-tracking search screen for the document
 * controller. FillFleetDocumentDtosFromMainPnl and FillFleetDocumentDtoRelIrpDtosFromMainPnl turn
 * the document panel into McsDocumentDto and McsDocumentRelIrpDto lists, stamping each record with
 * account, fleet, office and user values from webContext. HandleDocumentTrackingSearch dispatches
 * a page load or a posted button to the page-load, search, select-record, clear or quit handlers.
 * Both the posted search and the grid's JSON endpoint DocumentTrackingSearchFetchRecords run
 * through DocumentTrackingSearchFetchRowsFromDatabase. That method either lists supplements or
 * resolves one vehicle's supplement, and may send the user to the collection page through a query
 * string set on the view model.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Document;
using Utility.Core.Models.Supplement;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using PageType = Utility.Standard.Util.ControllerConstants.DisplayPage;
using static GenServiceLayer.Standard.Util.ServiceUtil;
using IRPDataLayer.Standard;
using static Utility.Standard.Util.Constants;



namespace IRPMvc.Core.Controllers

{
    public partial class DocumentController : BaseController
    {
        #region Private Methods

        /// <summary>
        /// Calls showDocument on the model before reading it, then adds one McsDocumentDto for each
        /// document property that is not null, pairing it with a fixed type code. The list follows
        /// the order of the checks below. Properties that are null add nothing, so a panel with no
        /// documents gives an empty list.
        /// </summary>
        private List<McsDocumentDto> FillFleetDocumentDtosFromMainPnl(SupplementDocumentsDetailsVM mdlSupplementDocumentsDetails)
        {
            var mdlMcsDocumentDtos = new List<McsDocumentDto>();
            showDocument(mdlSupplementDocumentsDetails);
            if (mdlSupplementDocumentsDetails.ProofOfInsurance != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.ProofOfInsurance, "SGN"));
            }
            if (mdlSupplementDocumentsDetails.PlaceofBusQuesDoc != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.PlaceofBusQuesDoc, "PBQUE"));
            }
            if (mdlSupplementDocumentsDetails.LetterofAuthDoc != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.LetterofAuthDoc, "LAUTH"));
            }
            if (mdlSupplementDocumentsDetails.BusRegDoc != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.BusRegDoc, "BSREG"));
            }
            if (mdlSupplementDocumentsDetails.PowerOfAttony != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.PowerOfAttony, "POA"));
            }
            if (mdlSupplementDocumentsDetails.AgreementMaintainRecord != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.AgreementMaintainRecord, "AMR"));
            }
            if (mdlSupplementDocumentsDetails.IRPSchedule != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.IRPSchedule, "S15"));
            }
            if (mdlSupplementDocumentsDetails.PropertyTax != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.PropertyTax, "POS"));
            }

			if (mdlSupplementDocumentsDetails.CertificationofPellavel != null)
			{
				mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.CertificationofPellavel, "CWR"));
			}

			if (mdlSupplementDocumentsDetails.DesignatedAuthority != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.DesignatedAuthority, "DAU"));
            }
            if (mdlSupplementDocumentsDetails.IRPRequirementsForm != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.IRPRequirementsForm, "IRF"));
            }

            if (mdlSupplementDocumentsDetails.StatementOfUnderstanding != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.StatementOfUnderstanding, "SOU"));
            }
            if (mdlSupplementDocumentsDetails.InstallmentAgreement != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.InstallmentAgreement, "ITA"));
            }
            if (mdlSupplementDocumentsDetails.DistanceCertification != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.DistanceCertification, "DIC"));
            }
            if (mdlSupplementDocumentsDetails.InsuranceDocumentForFlt != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.InsuranceDocumentForFlt, "INSF"));
            }
            if (mdlSupplementDocumentsDetails.ELDCertification != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.ELDCertification, "ELD"));
            }

            if (mdlSupplementDocumentsDetails.IRP31 != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.IRP31, "IRP31"));
            }

            if (mdlSupplementDocumentsDetails.VerificationofDOT != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.VerificationofDOT, "VDOT"));
            }

            if (mdlSupplementDocumentsDetails.VerificationofSecretaryofState != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.VerificationofSecretaryofState, "VOSOS"));
            }

            if (mdlSupplementDocumentsDetails.ProofofPaidUCR != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.ProofofPaidUCR, "PPUCR"));
            }

            if (mdlSupplementDocumentsDetails.DriverlicenseofContactPerson != null)
            {
                mdlMcsDocumentDtos.Add(getMcsDocumentDto(mdlSupplementDocumentsDetails.DriverlicenseofContactPerson, "IDOCP"));
            }



            return mdlMcsDocumentDtos;
        }

        /// <summary>
        /// Copies the reference number, status and document number from the panel document and
        /// takes every other field from webContext, so the record belongs to the current account,
        /// office, user and workstation.
        /// </summary>
        private McsDocumentDto getMcsDocumentDto(DocumentVM mdlDoc, string DocType)
        {
            var mcsDocumentDto = new McsDocumentDto();
            mcsDocumentDto.AccountNbr = webContext.AccountNumber;
            mcsDocumentDto.ApplicationType = "IRP";
            // When the document is null, DocRefNbr, DocStatInd and DocNbr keep their defaults. The
            // callers in this file only pass documents they have already checked for null.
            if (mdlDoc != null)
            {
                // DocRefNbr is held as a string on the view model and is converted to a long here.
                mcsDocumentDto.DocRefNbr = StringUtil.ConvertToLongInt(mdlDoc.DocRefNbr);
                mcsDocumentDto.DocStatInd = mdlDoc.DocStatInd;
                mcsDocumentDto.DocNbr = mdlDoc.DocNbr;
            }
            mcsDocumentDto.DocType = DocType;
            mcsDocumentDto.OfficeId = webContext.OfficeId;
            // The timestamp is local server time, taken when the DTO is built rather than when it
            // is saved.
            mcsDocumentDto.LastUpdTs = DateTime.Now;
            mcsDocumentDto.LastUpdUserid = webContext.UserId;
            mcsDocumentDto.WorkStationId = webContext.WorkstationId;
            return mcsDocumentDto;
        }

        /// <summary>
        /// Chooses which document types to link to the current fleet from configuration alone: the
        /// base jurisdiction and the demo flag. The uploaded documents play no part, so every type
        /// chosen gets a record. Three separate checks run in sequence. The first picks the base
        /// set, the second can add WV or WY extras, and the third can add MO extras. For example,
        /// MO gives IRF, SOU, ITA, POA and POS.
        /// </summary>
        private List<McsDocumentRelIrpDto> FillFleetDocumentDtoRelIrpDtosFromMainPnl()
        {
            var mcsDocumentRelIrpDtos = new List<McsDocumentRelIrpDto>();
            // Demo mode takes this branch whatever the jurisdiction. For example, with demo on and
            // base WV, the result is IRF, SOU and ITA, plus DAU from the check further down.
            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "FL", "MO"))
            {
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("IRF"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("SOU"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("ITA"));
            }
            else if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "DC"))
            {
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("POA"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("SOU"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("DIC"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("INSF"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("ELD"));
            }
            else if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "CT"))
            {
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("POA"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("S15"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("POS"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("INSF"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("IRP31"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("VDOT"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("VOSOS"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("PPUCR"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("IDOCP"));
            }
            else
            {
                // This is the set used for any jurisdiction not named above. WY also lands here
                // and then gets four more types below, giving nine records in all.
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("SGN"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("POA"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("BSREG"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("LAUTH"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("PBQUE"));
            }
            // This check is separate from the chain above, so its types are added after the base
            // set, not instead of it.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
            {
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("DAU"));
            }
            else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
            {
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("AMR"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("S15"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("POS"));
				mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("CWR"));
            }
            // MO already got IRF, SOU and ITA from the first branch. This adds POA and POS on top,
            // and neither of them is in that first set.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("POA"));
                mcsDocumentRelIrpDtos.Add(GetMcsDocumentRelIrpDtoFromMainPnl("POS"));
            }

            return mcsDocumentRelIrpDtos;
        }

        /// <summary>
        /// Builds one link record for a document type. The fleet key (number, expiry month and
        /// expiry year) comes from webContext, so the fleet must already be selected in the session
        /// before this is called.
        /// </summary>
        private McsDocumentRelIrpDto GetMcsDocumentRelIrpDtoFromMainPnl(string DocType)
        {
            var mcsDocumentRelIrpDto = new McsDocumentRelIrpDto();
            mcsDocumentRelIrpDto.AccountNbr = webContext.AccountNumber;
            mcsDocumentRelIrpDto.DocType = DocType;
            // The module is fixed to FLT, which ties the link to the fleet rather than to another
            // module.
            mcsDocumentRelIrpDto.ModuleName = "FLT";
            mcsDocumentRelIrpDto.OfficeId = webContext.OfficeId;
            mcsDocumentRelIrpDto.FlNbr = webContext.FleetNumber;
            mcsDocumentRelIrpDto.FlExpMm = webContext.FleetExpMm;
            mcsDocumentRelIrpDto.FlExpCcyy = webContext.FleetExpCcYy; ;
            mcsDocumentRelIrpDto.LastUpdTs = DateTime.Now;
            mcsDocumentRelIrpDto.LastUpdUserid = webContext.UserId;
            mcsDocumentRelIrpDto.WorkStationId = webContext.WorkstationId;
            return mcsDocumentRelIrpDto;
        }

        #endregion Private Methods



		#region Document Tracking Search


		/// <summary>
		/// Document Tracking Search Handle Document Tracking Search By Account Events
		/// </summary>
		/// <param name="incommingFormCollection"></param>
		/// <returns></returns>
		[NonAction]
        private ActionResult HandleDocumentTrackingSearch(IFormCollection incommingFormCollection)
        {
            // The value stays null for the help button and for any button not listed in the
            // switch, and that null is what this method returns.
            ActionResult returnToView = null;
            var documentTrackingSearchVM = new DocumentTrackingSearchVM();
            // A GET shows the empty search page. Only a postback binds the form and looks at which
            // button was pressed.
            if (IsPostBack)
            {
                // Binding is waited on synchronously, so the view model is filled before the
                // switch reads form_button_Name.
                TryUpdateModelAsync(documentTrackingSearchVM).Wait();
                switch (documentTrackingSearchVM.form_button_Name)
                {
                    case Buttons.LIST:
                    case Buttons.ViewURLButton:
                        returnToView = DocumentTrackingSearchSelectRecord(documentTrackingSearchVM, incommingFormCollection);
                        break;
                    case Buttons.SearchButton:
                        returnToView = DocumentTrackingSearchProceedButton(documentTrackingSearchVM, incommingFormCollection);
                        break;
                    case Buttons.BTNCLEAR:
                    case Buttons.ClearFields:   // the search page's Clear
                        // Clear swaps in a fresh view model. Because the variable itself is
                        // replaced, setRequiredProps below also runs on the new instance.
                        documentTrackingSearchVM = new DocumentTrackingSearchVM();
                        returnToView = DocumentTrackingSearchPageLoad(documentTrackingSearchVM, incommingFormCollection);
                        break;
                    case Buttons.BTNCANCEL:
                    case Buttons.BreadCrumbMenu:   // the search page's Menu
                        returnToView = Quit();
                        break;
                    case Buttons.BTNHELP:
                        break;
                }
            }
            else
            {
                returnToView = DocumentTrackingSearchPageLoad(documentTrackingSearchVM, incommingFormCollection);
            }
            // This runs after every branch, including quit and help, so the view model always
            // carries the required-field settings.
            documentTrackingSearchVM.setRequiredProps(requiredProps);
            // The model name passed here is read from whichever result the branch produced, so it
            // depends on the page being returned.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(returnToView), webContext);
            return returnToView;
        }

        
        /// <summary>
        /// Handles a click on a grid row. It turns the row's encoded key back into the account,
        /// fleet, expiry, supplement and outstanding flag. If the checks allow it, it redirects to
        /// the collection page; otherwise it shows the search page again with any errors.
        /// </summary>
        [NonAction]
        private ActionResult DocumentTrackingSearchSelectRecord(DocumentTrackingSearchVM documentTrackingSearchVM, IFormCollection incommingFormCollection)
        {
            // The search view is the fallback result. Only a passed collection check replaces it
            // with a redirect.
            ActionResult returnToView = View(PageType.IRPDocT.ToString(), documentTrackingSearchVM);
            var errors = new AppErrors();
            if (ModelState.IsValid)
            {
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // The grid's key comes URL-encoded (getZenleVikForUrl). The decrypted text is
                    // "account#fleet#year#month#supplement#Y|N", as built in
                    // DocumentTrackingSearchFetchRecords. The indexes below depend on that order,
                    // e.g. "1234#1#2024#6#3#Y".
                    string args = _serviceUtil.getCelticDecryptionForUrl(System.Web.HttpUtility.UrlDecode(documentTrackingSearchVM.grid_argument));
                    // The six parts are used by position. Index 5 holds the outstanding flag as Y
                    // or N, so the search's Outstanding setting carries over into the selection.
                    var selectedVehicleRecord = args.Split('#');
                    int accountNo = StringUtil.ConvertToInt(selectedVehicleRecord[0]);
                    short fleetNo = StringUtil.ConvertToShort(selectedVehicleRecord[1]);
                    short fleetExpCcYy = StringUtil.ConvertToShort(selectedVehicleRecord[2]);
                    short fleetExpMm = StringUtil.ConvertToShort(selectedVehicleRecord[3]);
                    short supplementNo = StringUtil.ConvertToShort(selectedVehicleRecord[4]);
                    bool outstandingF = StringUtil.equalsIgnoreCase(selectedVehicleRecord[5], "Y");

                    // A vehicle id of 0 is passed because a grid row names a supplement, not a
                    // vehicle. The true flag matches what the no-vehicle search path passes.
                    bool goToCollection = false;
					DocumentTrackingSearchValidateGoToCollection(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, supplementNo, 0, outstandingF, true, ref goToCollection, errors);
					if (goToCollection)
					{
						// Both the vehicle id and the sequence number are 0, so the collection
						// query string names only the supplement.
						DocumentTrackingSearchSetSearchQueryString(documentTrackingSearchVM, 0, 0);
						returnToView = RedirectToAction("ProcessRequest", new { displayPage = PageType.IRPDocTSRCHCollection.ToString(), documentTrackingSearchVM.QueryString });
					}
					else
						DocumentTrackingSearchSetRequiredProps();
				}

				// Errors from the collection check are moved into ModelState so the redisplayed
				// search page can show them.
				if (Constants.AppUtil.extractErrors(errors) != null)
					_CoreUtil.setModelErrors(errors, ModelState);
			}
            return returnToView;
        }

        /// <summary>
        /// Runs the search typed into the form. It can redirect straight to the collection page
        /// when the search resolves to a single target, or it shows the search page with the grid
        /// or with errors.
        /// </summary>
        [NonAction]
        private ActionResult DocumentTrackingSearchProceedButton(DocumentTrackingSearchVM documentTrackingVM, IFormCollection incommingFormCollection)
        {
            ActionResult returnToView = null;
            var errors = new AppErrors();
            if (ModelState.IsValid)
            {
                //to remove any unwanted errors that is not required at this stage: for this screen the CL path reconstructed with vehicleid so the path validation error
                ModelState.Clear();

                // A blank month or supplement becomes -1. The fetch method treats -1 as "not
                // given", and it rejects a vehicle search whose supplement is -1.
                int accountNo = StringUtil.ConvertToInt(documentTrackingVM.AccountNo);
                short fleetNo = StringUtil.ConvertToShort(documentTrackingVM.FleetNo);
                short fleetExpCcYy = StringUtil.ConvertToShort(documentTrackingVM.FltExpYear);
                short fleetExpMm = (documentTrackingVM.FltExpMonth == null) ? StringUtil.ConvertToShort((short)-1) : StringUtil.ConvertToShort(documentTrackingVM.FltExpMonth);
                short supplementNo = (documentTrackingVM.SupplementNo == null) ? Convert.ToInt16(-1) : StringUtil.ConvertToShort(documentTrackingVM.SupplementNo);
                string unitNo = StringUtil.trimToNull(documentTrackingVM.UnitNbr);
                string vin = StringUtil.trimToNull(documentTrackingVM.Vin);
                string plateNo = StringUtil.trimToNull(documentTrackingVM.PlateNbr);
                bool outstandingF = documentTrackingVM.OutstandingF;
                // A posted search always starts on the first page. Later pages come through
                // DocumentTrackingSearchFetchRecords.
                int pageNo = 1;
                int totalcount = -1;
                bool goToCollection = false;
                // The view model is passed in so the fetch can set DisplayGrid and the collection
                // query string on it.
                DocumentTrackingSearchFetchRowsFromDatabase(null, accountNo, fleetNo, fleetExpCcYy, fleetExpMm, supplementNo, unitNo, vin, plateNo, outstandingF, pageNo, ref totalcount, ref goToCollection, ref errors, documentTrackingVM);

                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // The redirect is skipped when the request carries an "id" query value. That
                    // is the case when DocumentTrackingSearchPageLoad restores a search from the
                    // collection page, so the user sees the grid instead of being sent straight
                    // back.
                    if (goToCollection && StringUtil.isBlank(Constants.AppUtil.getQueryStringValue("id")))
                    {
                        returnToView = RedirectToAction("ProcessRequest", new { displayPage = PageType.IRPDocTSRCHCollection.ToString(), documentTrackingVM.QueryString });
                    }
                    else
                    {
                        DocumentTrackingSearchSetRequiredProps();
                    }
                }
                else
                {
                    DocumentTrackingSearchSetRequiredProps();
                }
            }
            // With errors the grid is hidden, even though the no-vehicle path may already have set
            // DisplayGrid to true before it found zero rows.
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
                documentTrackingVM.DisplayGrid = false;
            }
            // Every outcome that is not a redirect, including an invalid ModelState, ends on the
            // search view.
            if (returnToView == null)
            {
                returnToView = View(PageType.IRPDocT.ToString(), documentTrackingVM);
            }
            return returnToView;
        }
        
        /// <summary>
        /// Prepares the search page for a first visit or for a return from the collection page, and
        /// shows any errors carried over in webContext.
        /// </summary>
        [NonAction]
        private ActionResult DocumentTrackingSearchPageLoad(DocumentTrackingSearchVM documentTrackingVM, IFormCollection incommingFormCollection)
        {
            ActionResult returnToView = null;
            var errors = new AppErrors();
            // to remove any unwanted errors that is not required at this stage: for this screen the CL path reconstructed with vehicleid so the path validation error
            ModelState.Clear();
            // Paging restarts at page 1 on every load.
            documentTrackingVM.CurrentPage = "1";
            // Errors left in webContext by an earlier request are moved into the local list and
            // then cleared, so they show once and do not come back on later requests.
            if (webContext.AppErrors != null)
            {
                errors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }
            // Without an "id" value this is a fresh visit. The Outstanding filter is on by default
            // and no search is run.
            if (StringUtil.isBlank(Constants.AppUtil.getQueryStringValue("id")))
            {
                DocumentTrackingSearchSetRequiredProps();
                documentTrackingVM.OutstandingF = true;
                returnToView = View(PageType.IRPDocT.ToString(), documentTrackingVM);
            }
            else
            {
                // The form fields are filled from the "id" value, and the search is run at once.
                // The "id" check in DocumentTrackingSearchProceedButton then stops it from
                // redirecting again.
                DocumentTrackingSearchSetFromCollectionQueryString(documentTrackingVM, Constants.AppUtil.getQueryStringValue("id"));
                returnToView = DocumentTrackingSearchProceedButton(documentTrackingVM, incommingFormCollection);
            }
            // This adds the errors carried over from webContext to ModelState, after any errors
            // the search may have added.
            _CoreUtil.setModelErrors(errors, ModelState);

            return returnToView;
        }

        /// <summary>
        /// Serves the grid's paged data as JSON in the jQuery DataTables format. It reads the
        /// filters from the posted form, runs the same fetch as the search button without a view
        /// model, and returns one string array per supplement row.
        /// </summary>
        public ActionResult DocumentTrackingSearchFetchRecords(JQueryDataTableParamModel param)
        {
            var codeTableQueryService = _iCodeTableQueryService;

            var errors = new AppErrors();
            // Each filter is read from Request.Form rather than from param. The field names here
            // must match what the page posts.
            int accountNo = StringUtil.ConvertToInt(StringUtil.trimToEmpty(Request.Form["AccountNo"].ToString()));
            short fleetNo = StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetNo"].ToString()));
            short fleetExpCcYy = StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetExpYear"].ToString()));
            // As in the posted search, a blank month or supplement becomes -1, meaning "not
            // given".
            short fleetExpMm = (StringUtil.isNotBlank(Request.Form["FleetExpMonth"].ToString())) ? StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetExpMonth"].ToString())) : Convert.ToInt16(-1);
            short supplementNo = (StringUtil.isNotBlank(Request.Form["SupplementNo"].ToString())) ? StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["SupplementNo"].ToString())) : Convert.ToInt16(-1);
            string unitNo = StringUtil.trimToNull(Request.Form["UnitNo"].ToString());
            string vin = StringUtil.trimToNull(Request.Form["VIN"].ToString());
            string plateNo = StringUtil.trimToNull(Request.Form["PlateNo"].ToString());
            bool outstandingF = StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(Request.Form["OutstandingF"].ToString()), "Y");
            // The grid's start row is turned into a 1-based page number. For example, if
            // BLOCK_SIZE is 25, a start row of 50 gives 50 / 25 + 1 = 3.
            int pageNo = StringUtil.ConvertToInt(Request.Form["StartRecordNo"].ToString()) / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            int totalCount = -1; bool goToCollection = false;
            // Passing no view model means the fetch cannot set a redirect query string here, so a
            // single match is only returned as rows.
            DataSet ds = DocumentTrackingSearchFetchRowsFromDatabase(param, accountNo, fleetNo, fleetExpCcYy, fleetExpMm, supplementNo,
                    unitNo, vin, plateNo, outstandingF, pageNo, ref totalCount, ref goToCollection, ref errors, null);

            var outStringList = new List<string[]>();
            // The fetch returns null when validation stops it or when the vehicle path does not
            // query, and then aaData is empty. In the vehicle path with no query, totalCount keeps
            // its starting value of -1.
            if (ds != null)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The key joins six values with '#', in the order that
                    // DocumentTrackingSearchSelectRecord splits them by position. For example,
                    // "1234#1#2024#6#3#Y". The last value repeats the current Outstanding filter,
                    // not data from the row.
                    var contentArgument = dr["ACCOUNT_NBR"].ToString() + "#" + dr["FL_NBR"].ToString() + "#" + dr["FL_EXP_CCYY"].ToString() + "#" + dr["FL_EXP_MM"].ToString() + "#" + dr["SUP_NBR"].ToString() + "#" + (outstandingF ? "Y" : "N");
                    var arrString = new List<string>();
                    // The key goes in column 0 in encoded form. The next seven columns are the
                    // plain row values, in the same order as the sortFields list used for
                    // server-side sorting.
                    arrString.Add(_serviceUtil.getZenleVikForUrl(contentArgument));
                    arrString.Add(dr["ACCOUNT_NBR"].ToString());
                    arrString.Add(dr["FL_NBR"].ToString());
                    arrString.Add(dr["FL_EXP_CCYY"].ToString());
                    arrString.Add(dr["FL_EXP_MM"].ToString());
                    arrString.Add(dr["SUP_NBR"] + string.Empty);
                    arrString.Add(dr["SUP_TYPE_IND"] + string.Empty);
                    // The status column shows the description of the trimmed status code from the
                    // SUPPSTS code table, in the user's preferred language.
                    arrString.Add(codeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", dr["SUP_STAT_IND"].ToString().Trim() + string.Empty, webContext.UserLanguagePref));
                    outStringList.Add(arrString.ToArray());
                }
            }

            // isServerSide tells the page whether the total is above CLIENT_SIDE_MAX_RECORDS, so
            // it can choose between paging on the server and handling every row in the browser.
            return Json(new { param.sEcho, iTotalRecords = totalCount, iTotalDisplayRecords = totalCount, aaData = outStringList, isServerSide = (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)), pageNo });
        }

        
        /// <summary>
        /// Runs the search in one of two ways. With no unit, VIN or plate, it lists matching
        /// supplements. With any of them, it checks the fleet and supplement and looks for the
        /// single matching vehicle. Errors go into errors, and a single match sets goToCollection,
        /// plus the view-model query string when a view model is given.
        /// </summary>
        [NonAction]
        private DataSet DocumentTrackingSearchFetchRowsFromDatabase(JQueryDataTableParamModel param, int accountNo, short fleetNo, 
            short fleetExpCcYy, short fleetExpMm, short supplementNo, string unitNo, string vin, string plateNo, bool outstandingF, 
            int pageNo, ref int totalcount, ref bool goToCollection, ref AppErrors errors, DocumentTrackingSearchVM documentTrackingSearchVM)
        {
            DataSet ds = null;

            // A vehicle search needs a supplement number. If any vehicle field is given while the
            // supplement is -1, the search stops with error IRPDOCT21.
            if ((StringUtil.isNotBlank(unitNo) || StringUtil.isNotBlank(vin)) || StringUtil.isNotBlank(plateNo))
            {
                if (supplementNo == -1)
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT21));
            }

            // Any error added above skips both query paths, so the method returns null.
            if (Constants.AppUtil.extractErrors(errors) == null)
            {
                // Determine sort
                string sortExp = string.Empty;
                SortDirection sortDir;
                // A grid request reads its sort from the DataTables parameters and falls back to
                // ACCOUNT_NBR when none is given. A posted search, which has no param, uses
                // DocumentTrackingSearchSorting.
                if (param != null)
                {
                    sortDir = SortDirection.ASC;
                    // These names are in the same order as the data columns returned by
                    // DocumentTrackingSearchFetchRecords after the key column.
                    string[] sortFields = { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "FL_EXP_MM", "SUP_NBR", "SUP_TYPE_IND", "SUP_STAT_IND" };
                    _CoreUtil.getSortExpressionsForDataTable(Request, param, sortFields, out sortExp, out sortDir);
                    if (StringUtil.isBlank(sortExp))
                    {
                        sortExp = sortFields[0];
                    }
                }
                else
                {
                    sortDir = DocumentTrackingSearchSorting(param, ref sortExp);
                }

                // This is the supplement listing path. totalcount is filled by reference from the
                // query, and the page size is BlockSize.
                if (StringUtil.isBlank(unitNo) && StringUtil.isBlank(vin) && StringUtil.isBlank(plateNo))
                {

                    ds = _iVehicleQueryService.checkDocuTrackingDetails(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, supplementNo, 
                        outstandingF, sortExp, sortDir, pageNo, Constants.UtilSettings.BlockSize, ref totalcount);
                    // Zero rows adds IRPDOCT03. totalcount is then not 1, so the else branch below
                    // still sets DisplayGrid, and the caller clears it again because of the error.
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPDOCT03));
                    }
                    // Exactly one match is checked for the collection page using that row's own
                    // key values, with a vehicle id of 0.
                    if (totalcount == 1)
                    {
                        DocumentTrackingSearchValidateGoToCollection(Convert.ToInt32(ds.Tables[0].Rows[0]["ACCOUNT_NBR"]), Convert.ToInt16(ds.Tables[0].Rows[0]["FL_NBR"]), 
                            Convert.ToInt16(ds.Tables[0].Rows[0]["FL_EXP_CCYY"]), Convert.ToInt16(ds.Tables[0].Rows[0]["FL_EXP_MM"]), 
                            Convert.ToInt16(ds.Tables[0].Rows[0]["SUP_NBR"]), 0, outstandingF, true, ref goToCollection, errors);
                        if (goToCollection && documentTrackingSearchVM != null)
                        {
                            documentTrackingSearchVM.DisplayGrid = true;
                            DocumentTrackingSearchSetSearchQueryString(documentTrackingSearchVM, 0, 0);
                        }
                    }
                    else
                    {
                        // With more than one row, the grid is shown. The grid request passes no
                        // view model, so it skips this.
                        if(documentTrackingSearchVM != null)
                        documentTrackingSearchVM.DisplayGrid = true;
                    }
                }
                else
                {
                    var vehicleQueryService = _iVehicleQueryService;
                    // The vehicle path first looks up the fleet with the month as given. If the
                    // fleet or its supplement is not found, the search stops with GEN1100.
                    var fleet = _iFleetQueryService.getFleet(accountNo, fleetNo, fleetExpCcYy, fleetExpMm);
                    if (fleet != null)
                    {
                        var supplement = _iSupplementQueryService.getSupplement(fleet.getAccountNbr(), fleet.getFleetNbr(), fleet.getFltExpYear(), fleet.getFltExpMonth(), supplementNo);
                        // AFF and DEV supplements cannot be searched by vehicle, and they get the
                        // same GEN1100 error as a missing supplement.
                        if (supplement != null && !StringUtil.equalsIgnoreCaseOr(supplement.getSuppTypeInd(), "AFF", "DEV"))
                        {
                            var tempSuppList = _iSupplementQueryService.fetchSupplementBySuppByStatus(fleet.getAccountNbr(), fleet.getFleetNbr(), fleet.getFltExpYear(), fleet.getFltExpMonth(), new string[] { "EOD", "EOU", "AUD" }, new string[] { "O", "I" });
                            if (tempSuppList.Count > 0)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH242, tempSuppList[0].getSuppTypeInd(), Constants.SuppStatus[tempSuppList[0].getSuppStateInd()].ToUpper()));
                                return ds;
                            }

                            // The vehicle search uses the month stored on the fleet record, not
                            // the month parameter, so a month of -1 from a blank field still
                            // searches the right fleet.
                            var vehicleSuppForSearch = vehicleQueryService.searchVehicleSupp(accountNo, fleetNo, fleetExpCcYy, fleet.FltExpMonth, supplementNo, vin, plateNo, unitNo, "");
                            // No matching vehicle adds IRPVEH000. More than one match adds no
                            // error and runs no query, so the method returns null with
                            // goToCollection still false.
                            if (vehicleSuppForSearch.Length == 0)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH000));
                            }
                            else if (vehicleSuppForSearch.Length == 1)
                            {
                                // The single match's own expiry month and supplement number
                                // replace the inputs, so both the collection check and the query
                                // use the values from the vehicle record.
                                fleetExpMm = vehicleSuppForSearch[0].FltExpM;
                                supplementNo = vehicleSuppForSearch[0].SuppNo;
                                // The vehicle id is passed here, with the flag false, unlike the
                                // supplement-list path, which passes 0 and true.
                                DocumentTrackingSearchValidateGoToCollection(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, supplementNo, 
                                    vehicleSuppForSearch[0].VehID, outstandingF, false, ref goToCollection, errors);
                                // A posted search gets a query string that names the vehicle id
                                // and sequence number, for the redirect in
                                // DocumentTrackingSearchProceedButton.
                                if (goToCollection && documentTrackingSearchVM != null)
                                {
                                    documentTrackingSearchVM.DisplayGrid = true;
                                    DocumentTrackingSearchSetSearchQueryString(documentTrackingSearchVM, vehicleSuppForSearch[0].VehID, vehicleSuppForSearch[0].SeqNo);
                                }
                                else if (goToCollection)
                                {
                                    // A grid request has no view model to redirect with, so it
                                    // queries the one supplement and returns it as rows instead.
                                    ds = _iVehicleQueryService.checkDocuTrackingDetails(accountNo, fleetNo, fleetExpCcYy, fleetExpMm, 
                                        supplementNo, outstandingF, sortExp, sortDir, pageNo, Constants.UtilSettings.BlockSize, ref totalcount);
                                }
                            }
                        }
                        else
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1100));
                        }
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1100));

                    }
                }
            }
            // The result is null whenever an error stops the search or the vehicle path does not
            // query. Callers must check for null before reading Tables.
            return ds;
        }
		#endregion
    }
}
