/*
 * Prepares the fleet page's form model and routes its posted buttons. It fills the fleet type,
 * commodity class, office location, document status and address jurisdiction select lists. It also
 * builds per-jurisdiction lists of fleet and vehicle documents. HandleFleetView binds a new
 * FleetModel from the request, normalizes posted zip codes, dispatches on the posted button name,
 * and then calls bindAllDropDowns on every path that does not throw. The list builders read
 * per-request state from webContext (intrastate and trailer flags, IrpFunction, language
 * preference, location) and from the configured base jurisdiction, so the same model renders
 * differently per deployment and per function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Http;
using Utility.Core.Extensions;
using Utility.Core.Models.Address;
using Utility.Core.Models.Fleet;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using SelectListItem = Microsoft.AspNetCore.Mvc.Rendering.SelectListItem;

namespace IRPMvc.Core.Controllers
{
    public partial class FleetController : BaseController
    {
        #region Private Members

        /// <summary>
        /// Reassigns every select list on the model from code tables and query services, mutating
        /// the model in place, so it can run more than once on the same model. Fleet types are
        /// loaded first and then pruned by function. Locations are filtered and keyed by id.
        /// Address entries are either created, three at indexes 0 to 2 when the collection is null,
        /// or have their jurisdiction lists rebuilt for whichever of the first three entries exist.
        /// </summary>
        private void bindAllDropDowns(FleetModel fleetModel)
        {
            Dictionary<string, string> dict;
            // Intrastate fleets read a different fleet type code table than other fleets; both
            // lookups use the user's language preference.
            if (webContext.IsIntrastateFleet)
            {
                dict = _iCodeTableQueryService.getAllCodeTable("FLTTYPEI", webContext.UserLanguagePref);
            }
            else
            {
                dict = _iCodeTableQueryService.getAllCodeTable("FLTTYPE", webContext.UserLanguagePref);
            }
            // The RemoveAll calls below match on Value, so they only remove entries whose Value
            // equals the given constant exactly as produced here.
            fleetModel.FleetTypeList = Constants.AppUtil.getSelectListItemsWithCode(dict, true, "").ToSelectListItems();
            fleetModel.FleetTypeList.Where(a => a.Value == "FOR").FirstOrDefault();
            // For IrpFunction "CFF" the four trailer fleet types are removed; this comparison is
            // case-sensitive, while the "RWC" check below ignores case.
            if (webContext.IrpFunction == "CFF")
            {
                fleetModel.FleetTypeList.RemoveAll(a => a.Value == CMVTrailerFleetTypes.Annual_Trailer_Fleet);
                fleetModel.FleetTypeList.RemoveAll(a => a.Value == CMVTrailerFleetTypes.Logo_Fleet_Type);
                fleetModel.FleetTypeList.RemoveAll(a => a.Value == CMVTrailerFleetTypes.Permanent_Trailer_Fleet);
                fleetModel.FleetTypeList.RemoveAll(a => a.Value == CMVTrailerFleetTypes.Rental_Trailer_Fleet);
            }
            // For "RWC" the choices depend on the trailer flag. A trailer fleet loses the
            // for-hire, private and for-hire rental types, and any other fleet loses the trailer
            // type. Neither side is offered the other's types.
            if (webContext.IrpFunction.equalsIgnoreCase("RWC"))
            {
                if (webContext.IsTrailerFleet)
                {
                    fleetModel.FleetTypeList.RemoveAll(a => a.Value.equalsIgnoreCaseOr(FleetTypes.For_Hire, FleetTypes.Private, FleetTypes.For_Hire_rental));
                }
                else
                {
                    fleetModel.FleetTypeList.RemoveAll(a => a.Value.equalsIgnoreCase(FleetTypes.Trailer));
                }
            }
            Dictionary<string, string> dictClass = _iCodeTableQueryService.getAllCodeTable("COMMCLS", webContext.UserLanguagePref);
            // Intrastate fleets get only the commodity class whose Value is "A", plus an empty
            // first entry so the view can show a blank option; all other fleets get the full
            // table.
            if (webContext.IsIntrastateFleet)
            {
                fleetModel.FleetCommodityClass = new List<SelectListItem>();
                fleetModel.FleetCommodityClass = Constants.AppUtil.getSelectListItemsWithCode(dictClass, true, "").Where(x => x.Value == "A").ToList().ToSelectListItems();
                fleetModel.FleetCommodityClass.Insert(0, new SelectListItem { Value = "", Text = "" });
            }
            else
            {
                fleetModel.FleetCommodityClass = Constants.AppUtil.getSelectListItemsWithCode(dictClass, true, "").ToSelectListItems();
            }
            List<CdLocationDto> cdLocationList = _iCdLocationQueryService.getCdLocationDtoList("F");

            Dictionary<string, string> dictLocation = new Dictionary<string, string>();
            // Keeps locations whose OffType is "I" or "B" and that either have no expiry
            // (DateTime.MinValue) or expire no earlier than now. The date part at midnight is
            // compared with the current time, so an entry expiring today is dropped once today is
            // under way, while one expiring tomorrow is kept.
            cdLocationList = cdLocationList.Where(a => a.OffType == "I" || a.OffType == "B").Where(x => x.CdExpDt == DateTime.MinValue || x.CdExpDt.Date >= DateTime.Now).Select(x => x).ToList();
            foreach (CdLocationDto cdloc in cdLocationList)
            {
                // Dictionary.Add throws ArgumentException on a repeated key, so LocId values must
                // be unique among the filtered locations.
                dictLocation.Add(cdloc.LocId.ToString(), cdloc.LocName);
            }
            string loc = fleetModel.SrvcLocation.isBlank() ? webContext.LocId : fleetModel.SrvcLocation;
            fleetModel.PrefOfficeLocation = Constants.AppUtil.getSelectListItemsWithCode(dictLocation, false, webContext.LocId).ToSelectListItems();
            var _iCodeTableQueryService1 = _iCodeTableQueryService;
            fleetModel.CdTblDocumentStatus = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService1.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref), false, "").ToSelectListItems();

            // A null collection means nothing was bound yet, so three addresses are created with
            // types "P", "M" and "S". Each entry gets its position and the collection's property
            // name.
            if (fleetModel.Addressess == null)
            {
                fleetModel.Addressess = new List<AddressVM>();
                fleetModel.Addressess.Add(new AddressVM { index = 0, ParentPropertyName = "Addressess", AddressType = "P" });

                // The first address lists only base jurisdictions and preselects the configured
                // BaseJuris. If that code is not in the list, nothing is flagged as selected.
                fleetModel.Addressess[0].JurList = _iCdJurQueryService.getBaseJur().ToList().ToSelectListItems();
                fleetModel.Addressess[0].Jur = Constants.UtilSettings.BaseJuris;
                fleetModel.Addressess[0].AddressType = "P";
                var selectedItem = fleetModel.Addressess[0].JurList.FirstOrDefault(a => a.Value == fleetModel.Addressess[0].Jur);
                if (selectedItem != null)
                {
                    selectedItem.Selected = true;
                }

                fleetModel.Addressess.Add(new AddressVM { index = 1, ParentPropertyName = "Addressess", AddressType = "M" });
                fleetModel.Addressess[1].JurList = _iCdJurQueryService.getJur().ToList().ToSelectListItems();

                // The blank leading entry is created with Selected set, so the blank option stays
                // flagged even when a matching Jur item is also marked below.
                fleetModel.Addressess[1].JurList.Insert(0, new SelectListItem { Selected = true, Text = "", Value = "" });
                var selectedItem2 = fleetModel.Addressess[1].JurList.FirstOrDefault(a => a.Value == fleetModel.Addressess[1].Jur);
                fleetModel.Addressess[1].AddressType = "M";
                if (selectedItem2 != null)
                {
                    selectedItem2.Selected = true;
                }

                fleetModel.Addressess.Add(new AddressVM { index = 2, ParentPropertyName = "Addressess", AddressType = "S" });
                fleetModel.Addressess[2].JurList = _iCdJurQueryService.getJur().ToList().ToSelectListItems();

                fleetModel.Addressess[2].JurList.Insert(0, new SelectListItem { Selected = true, Text = "", Value = "" });
                var selectedItem3 = fleetModel.Addressess[1].JurList.FirstOrDefault(a => a.Value == fleetModel.Addressess[1].Jur);

                fleetModel.Addressess[2].AddressType = "S";
                if (selectedItem3 != null)
                {
                    selectedItem3.Selected = true;
                }
            }
            else
            {
                // On an already bound collection, the entries keep their bound values and only the
                // jurisdiction list, parent name and address type are reset. Each index is touched
                // only if it exists, so one or two entries are handled without error.
                if (fleetModel.Addressess.Count >= 1)
                {
                    fleetModel.Addressess[0].JurList = _iCdJurQueryService.getBaseJur().ToList().ToSelectListItems();
                    var selectedItem = fleetModel.Addressess[0].JurList.FirstOrDefault(a => a.Value == fleetModel.Addressess[0].Jur);
                    if (selectedItem != null)
                    {
                        selectedItem.Selected = true;
                    }
                    fleetModel.Addressess[0].ParentPropertyName = "Addressess";
                    fleetModel.Addressess[0].AddressType = "P";
                }
                if (fleetModel.Addressess.Count >= 2)
                {

                    // Unlike the new-model path, the second and third lists come from getJur(true)
                    // and get no blank leading entry, so the selection rests solely on the bound
                    // Jur value.
                    fleetModel.Addressess[1].JurList = _iCdJurQueryService.getJur(true).ToList().ToSelectListItems();
                    var selectedItem2 = fleetModel.Addressess[1].JurList.FirstOrDefault(a => a.Value == fleetModel.Addressess[1].Jur);
                    if (selectedItem2 != null)
                    {
                        selectedItem2.Selected = true;
                    }
                    fleetModel.Addressess[1].ParentPropertyName = "Addressess";
                    fleetModel.Addressess[1].AddressType = "M";
                }
                if (fleetModel.Addressess.Count >= 3)
                {
                    fleetModel.Addressess[2].JurList = _iCdJurQueryService.getJur(true).ToList().ToSelectListItems();
                    var selectedItem2 = fleetModel.Addressess[2].JurList.FirstOrDefault(a => a.Value == fleetModel.Addressess[2].Jur);
                    if (selectedItem2 != null)
                    {
                        selectedItem2.Selected = true;
                    }
                    fleetModel.Addressess[2].ParentPropertyName = "Addressess";
                    fleetModel.Addressess[2].AddressType = "S";
                }
            }
        }
        #endregion Private Members

        /// <summary>
        /// Marked NonAction so MVC does not route to it; it returns whatever the base Quit produces
        /// and is reached from the Quit button in HandleFleetView.
        /// </summary>
        [NonAction]
        public ActionResult FleetDetails_Quit()
        {
            return Quit();
        }

        /// <summary>
        /// Binds a fresh FleetModel from the request and blocks until binding completes. The result
        /// is null for every button without a handler and for a first load without an "id" query
        /// value, so callers must accept a null result.
        /// </summary>
        [NonAction]
        private ActionResult HandleFleetView(IFormCollection incomingFormCollection)
        {
            var fleetModel = new FleetModel();
            ActionResult result = null;
            TryUpdateModelAsync(fleetModel).Wait();
            // Set after binding, so any posted value for this flag is discarded and every request
            // starts with it false.
            fleetModel.isOverridenAddrFlag = false;

            if (IsPostBack)
            {
                // Only the first two addresses are always normalized; the third is normalized only
                // when the base jurisdiction is ID, MO or ON. Null zips are skipped, so
                // convertZipCodeForDatabase never receives null here.
                if (fleetModel.Addressess.Count > 0)
                {
                    if (fleetModel.Addressess[0].Zip != null)
                    {
                        fleetModel.Addressess[0].Zip = Constants.AppUtil.convertZipCodeForDatabase(fleetModel.Addressess[0].Zip);
                    }
                    if (fleetModel.Addressess.Count > 1 && fleetModel.Addressess[1].Zip != null)
                    {
                        fleetModel.Addressess[1].Zip = Constants.AppUtil.convertZipCodeForDatabase(fleetModel.Addressess[1].Zip);
                    }
                    if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("ID", "MO", "ON"))
                    {
                        if (fleetModel.Addressess.Count > 2 && fleetModel.Addressess[2].Zip != null)
                        {
                            fleetModel.Addressess[2].Zip = Constants.AppUtil.convertZipCodeForDatabase(fleetModel.Addressess[2].Zip);
                        }
                    }
                }
                // The US DOT change address list may be absent, so it is null-checked before its
                // first two entries are normalized the same way.
                if (fleetModel.UsDotChangeAddress != null && fleetModel.UsDotChangeAddress.Count > 0)
                {
                    if (fleetModel.UsDotChangeAddress[0].Zip != null)
                    {
                        fleetModel.UsDotChangeAddress[0].Zip = Constants.AppUtil.convertZipCodeForDatabase(fleetModel.UsDotChangeAddress[0].Zip);
                    }
                    if (fleetModel.UsDotChangeAddress.Count > 1 && fleetModel.UsDotChangeAddress[1].Zip != null)
                    {
                        fleetModel.UsDotChangeAddress[1].Zip = Constants.AppUtil.convertZipCodeForDatabase(fleetModel.UsDotChangeAddress[1].Zip);
                    }
                }
                // Only Back, Proceed and Quit produce a result. Every other listed button, and any
                // unlisted name, leaves result null and falls through to the drop-down binding
                // below.
                switch (fleetModel.form_button_Name)
                {
                    case Buttons.Button_Cancel:
                        break;
                    case Buttons.Button_Back:
                        result = FleetView_Back(fleetModel, incomingFormCollection);
                        break;
                    case Buttons.Button_CreateFleetAssociateVehicles:
                        break;
                    case Buttons.Button_Resume:
                        break;
                    case Buttons.Button_CreateFleet:
                        break;
                    case Buttons.Button_RecalculateFleet:
                        break;
                    case Buttons.Button_PrepToPrintIFTA_Page_From_OS:
                        break;
                    case Buttons.Button_Proceed:
                        result = FleetView_Proceed(fleetModel, incomingFormCollection);
                        break;
                    case Buttons.Button_Quit:

                        result = FleetDetails_Quit();
                        break;
                    case Buttons.Button_IRPAAPage:
                        break;
                    case Buttons.Button_AddDriverstoFleetfromFleetMaintainance:
                        break;
                    case Buttons.Button_Copy:
                        break;
                    case Buttons.Button_CustomerInformation:
                        break;
                    case Buttons.Button_Delete:
                        break;
                    case Buttons.Button_FleetManualReview:
                        break;
                    case Buttons.Button_Maintainance:
                        break;
                    case Buttons.Button_NonCabApplication:
                        break;
                    case Buttons.Button_Duplicate:
                        break;
                    case Buttons.Button_Calculate:
                        break;
                }
            }
            else
            {
                string idExternal = Constants.AppUtil.getQueryStringValue("id");
                string searchType = Constants.AppUtil.getQueryStringValue("search");
                TryUpdateModelAsync(fleetModel).Wait();
                // A first load with an "id" query value goes to FleetDetailsConfirm; without one,
                // the method returns null after binding the drop-downs.
                if (idExternal.isNotBlank())
                {
                    result = FleetDetailsConfirm(fleetModel);
                }
            }
            // Runs after every branch. For Back, the returned view holds this same model object,
            // so its lists are reassigned again before the view renders.
            bindAllDropDowns(fleetModel);
            return result;
        }


        #region FleetView Methods

        /// <summary>
        /// Clears ModelState so the FleetDetails view is rendered from the model's values rather
        /// than the posted ones. Before building the view it copies the button name into
        /// reportingServices, which must therefore be non-null. It then calls diasableFields and
        /// rebinds the drop-downs.
        /// </summary>
        [NonAction]
        public ActionResult FleetView_Back(FleetModel model, IFormCollection formCollection)
        {
            ActionResult result = null;
            this.ModelState.Clear();

            if (ModelState.IsValid == true)
            {
                model.reportingServices.form_button_Name = model.form_button_Name;
                diasableFields(model, formCollection);

                bindAllDropDowns(model);

                result = View("FleetDetails", model);
                return result;
            }
            return result;
        }


        #region FleetDetails IFOS2015
        /// <summary>
        /// Builds the list of fleet-level documents for the configured base jurisdiction. Each
        /// entry comes from getMcsDocumentDto with a resource label, model fields and a fixed short
        /// code. The documents from DocumentNameArray are passed to showDocument first, when any
        /// exist.
        /// </summary>
        private List<McsDocumentDto> FillDocumentDtosFromMainPnl(FleetModel model)
        {
            if (webContext.DocumentNameArray.Count > 0)
            {
                showDocument(model);
            }
            //fill all the available documents for Jur.
            List<McsDocumentDto> docInfos = new List<McsDocumentDto>();
            // The first chain picks exactly one group: demo mode or ID, AB, BC, MO; DC; ON; CT;
            // otherwise the default pair. The WY/WV and MO checks below run independently and
            // append to that group. For example, a MO base with IrpFunction "RWC" yields IRF, SOU,
            // ITA, POA and POS, five entries.
            if (Utility.Standard.Util.Constants.IsDemo || Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("ID", "AB", "BC", "MO"))
            {
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblIRPRequirementsForm, model.IRPRequirementsFormDocNumber, model.IRPRequirementsForm, model.IRPRequirementsFormDocNbr, "IRF"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblStatementOfUnderstanding, model.StatementOfUnderstandingDocNumber, model.StatementOfUnderstanding, model.StatementOfUnderstandingDocNbr, "SOU"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblInstallmentAgreement, model.InstallmentAgreementDocNumber, model.InstallmentAgreement, model.InstallmentAgreementDocNbr, "ITA"));
            }
            else if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("DC"))
            {
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblPowerofAttoney, model.POADocNumber, model.PowerOfAttorney, model.POADBDocNbr, "POA"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblStatementOfUnderstanding, model.StatementOfUnderstandingDocNumber, model.StatementOfUnderstanding, model.StatementOfUnderstandingDocNbr, "SOU"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblDistanceCertification, model.DistanceCertificationDocNumber, model.DistanceCertification, model.DistanceCertification, "DIC"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblEldCertification, model.ELDCertificationDocNumber, model.ELDCertification, model.ELDCertification, "ELD"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblInsuranceDocument, model.InsuranceDocumentForFltDocNumber, model.InsuranceDocumentForFlt, model.InsuranceDocumentForFlt, "INSF"));
            }
            else if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("ON"))
            {
                // Blank statuses are defaulted to NOTREQUIRED on the model itself before the
                // entries are built. For "AAC" and "AFL" the place-of-business status is left as
                // is, while the other two still default.
                if (webContext.IrpFunction.equalsIgnoreCaseOr("AAC", "AFL"))
                {
                    model.BusRegDoc = model.BusRegDoc.isNotBlank() ? model.BusRegDoc : DocumentStatus.NOTREQUIRED;
                    model.LetterofAuthDoc = model.LetterofAuthDoc.isNotBlank() ? model.LetterofAuthDoc : DocumentStatus.NOTREQUIRED;
                }
                else
                {
                    model.PlaceofBusQuesDoc = model.PlaceofBusQuesDoc.isNotBlank() ? model.PlaceofBusQuesDoc : DocumentStatus.NOTREQUIRED;
                    model.BusRegDoc = model.BusRegDoc.isNotBlank() ? model.BusRegDoc : DocumentStatus.NOTREQUIRED;
                    model.LetterofAuthDoc = model.LetterofAuthDoc.isNotBlank() ? model.LetterofAuthDoc : DocumentStatus.NOTREQUIRED;
                }
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblPlaceOfBusQues, model.PlaceofBusQuesDocRefNbr, model.PlaceofBusQuesDoc, model.PlaceofBusQuesDocNbr, "PBQUE"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblBusReg, model.BusRegDocRefNbr, model.BusRegDoc, model.BusRegDocNbr, "BSREG"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblletterOfAuth, model.LetterofAuthDocRefNbr, model.LetterofAuthDoc, model.LetterofAuthDocNbr, "LAUTH"));
            }
            else if (Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("CT"))
            {
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblPowerofAttoney, model.POADocNumber, model.PowerOfAttorney, model.POADBDocNbr, "POA"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblirp31, model.IRP31DocNumber, model.IRP31, model.IRP31DocNbr, "IRP31"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblverificationofDOT, model.VerificationofDOTDocNumber, model.VerificationofDOT, model.VerificationofDOTDocNbr, "VDOT"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblverificationofsecretary, model.VerificationofSecretaryofStateDocNumber, model.VerificationofSecretaryofState, model.VerificationofSecretaryofStateDocNbr, "VOSOS"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblproofUCR, model.ProofofPaidUCRDocNumber, model.ProofofPaidUCR, model.ProofofPaidUCRDocNbr, "PPUCR"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lbldriverlicense, model.DriverlicenseofContactPersonDocNumber, model.DriverlicenseofContactPerson, model.DriverlicenseofContactPersonDocNbr, "IDOCP"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblInsuranceDocument, model.InsuranceDocumentForFltDocNumber, model.InsuranceDocumentForFlt, model.InsuranceDocumentForFlt, "INSF"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblIRPSchedule, model.IRPScheduleDocNumber, model.IRPSchedule, model.IRPScheduleDocNbr, "S15"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblPropertyTax, model.PropertyTaxDocNumber, model.PropertyTax, model.PropertyTaxDocNbr, "POS"));
            }
            else
            {
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblproofofIns, model.SGNDocNumber, model.SignaturePage, model.SGNDBDocNbr, "SGN"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblPowerofAttoney, model.POADocNumber, model.PowerOfAttorney, model.POADBDocNbr, "POA"));
            }
            // Separate from the chain above, so a WY or WV base gets these entries after its
            // default group.
            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("WY"))
            {
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblCertificationofPellavelEstablished, model.CertificationofPellavelDocNumber, model.CertificationofPellavel, model.CertificationofPellavelDocNbr, "CWR"));
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblAgreementMaintainRecord, model.AgreementMaintainRecordDocNumber, model.AgreementMaintainRecord, model.AgreementMaintainRecordDocNbr, "AMR"));
            }
            else if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("WV"))
            {
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblDesignatedAuthority, model.DesignatedAuthorityDocNumber, model.DesignatedAuthority, model.DesignatedAuthorityDocNbr, "DAU"));
            }
            // MO already received three entries from the first chain. Here it also gets a power of
            // attorney entry, and for "RWC" a property tax entry.
            if (Constants.UtilSettings.BaseJuris.equalsIgnoreCase("MO"))
            {
                docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblPowerofAttoney, model.POADocNumber, model.PowerOfAttorney, model.POADBDocNbr, "POA"));
                if (webContext.IrpFunction.equalsIgnoreCase("RWC"))
                {
                    docInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblPropertyTax, model.PropertyTaxDocNumber, model.PropertyTax, model.PropertyTaxDocNbr, "POS"));
                }
            }
            return docInfos;
        }

        /// <summary>
        /// Builds vehicle-level documents only in demo mode or for ID, AB or BC; any other base
        /// jurisdiction, MO included, gets an empty list. Like the fleet list, it first calls
        /// showDocument when DocumentNameArray has entries.
        /// </summary>
        private List<McsDocumentDto> FillVehicleDocumentDtosFromMainPnl(FleetModel model)
        {
            if (webContext.DocumentNameArray.Count > 0)
            {
                showDocument(model);
            }   //fill all the available documents for Jur.
            List<McsDocumentDto> docVehicleInfos = new List<McsDocumentDto>();

            if (Utility.Standard.Util.Constants.IsDemo || Constants.UtilSettings.BaseJuris.equalsIgnoreCaseOr("ID", "AB", "BC"))
            {
                docVehicleInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblTaxesPaid, model.HVUTDocNumber, model.HVUTForm2290, model.HVUTDocNumber, "HVUT"));
                docVehicleInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblSafetyResponsibilityForm, model.SafetyResponsibilityFormNbr, model.SafetyResponsibilityForm, model.SafetyResponsibilityFormNbr, "SRF"));
                docVehicleInfos.Add(getMcsDocumentDto(Utility.Standard.Resources.AppResources.lblOwnerPermissionToRegister, model.OwnerPermissionToRegisterNbr, model.OwnerPermissionToRegister, model.OwnerPermissionToRegisterNbr, "OPR"));
            }
            return docVehicleInfos;
        }
        #endregion
        #endregion
    }
}
