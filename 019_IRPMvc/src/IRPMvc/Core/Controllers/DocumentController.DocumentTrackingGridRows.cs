/*
 * Builds the data for a document-tracking page for the fleet and supplement held in webContext:
 * header fields, a grid of document statuses with one row per vehicle, and dropdown lists.
 * DocumentTrackingSetModelFromSessionContext fills the header from webContext and from fleet,
 * supplement and code-table lookups. DocumentTrackingFetchGridRows works out a sort column and
 * direction from the DataTables request, queries _docuTempDao, and then folds the rows into one
 * grid row per vehicle, each with a fixed set of document entries. The select-list properties
 * query code tables every time they are read, and CopySupplementVMData turns a documents-details
 * model into a SupplementVM.
 */
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Document;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Document = Utility.Core.Models.Document;

namespace IRPMvc.Core.Controllers
{
    public partial class DocumentController : BaseController
    {
        #region MCS
        /// <summary>
        /// Setter for properties of a DocumentTrackingVM instance. 
        /// An assumption is made that the SessionContext object 
        /// has been fully and accurately populated previous to passing it into this method.
        /// </summary>
        /// <param name="documentTrackingVM"></param>
        private void DocumentTrackingSetModelFromSessionContext(DocumentTrackingVM documentTrackingVM)
        {
            documentTrackingVM.AccountNo = webContext.AccountNumber.ToString();
            documentTrackingVM.LegalName = webContext.RegistrantName;
            documentTrackingVM.DbaName = webContext.DbaName;
            // A USDOT number above zero is zero-padded to nine digits, so 1234 becomes
            // "000001234"; zero or below shows as an empty string.
            documentTrackingVM.USDot = webContext.UsdotNo > 0 ? webContext.UsdotNo.ToString().PadLeft(9, '0') : "";
            // Fleet and supplement numbers are zero-padded to three digits, so fleet 5 shows as
            // "005".
            documentTrackingVM.FleetNo = webContext.FleetNumber.ToString("000");
            // The month is padded to two digits and the year is used as stored, so month 3 of 2024
            // gives "03/2024".
            documentTrackingVM.ExpirationMonthYear = webContext.FleetExpMm.ToString("00") + "/" + webContext.FleetExpCcYy.ToString();
            documentTrackingVM.SupplementNo = webContext.SupplementNbr.ToString("000");
            // The fleet-type label depends only on IsTrailerFleet: trailer fleets show the CMV
            // label and all others show the IRP label.
            documentTrackingVM.CMVFleetType = webContext.IsTrailerFleet ? AppResources.lblCmv : AppResources.lblIRP;
            // The fleet record supplies the TIN and the CMV fleet type. That fleet type picks the
            // code table that names the fleet type and decides whether supplement types are
            // relabelled further down.
            FleetDto fleetDto = this._iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            documentTrackingVM.Tin = fleetDto.TinNbr;
            documentTrackingVM.FleetExpiryMonth = webContext.FleetExpMm;
            documentTrackingVM.FleetExpiryYear = webContext.FleetExpCcYy;
            // A non-blank header description takes priority over the plain supplement description,
            // and whichever is chosen is upper-cased.
            documentTrackingVM.SupplementDesc =
            StringUtil.trimToEmpty((webContext.SupplementDescHeader)) == "" ?
            webContext.SupplementDesc.ToUpper() : webContext.SupplementDescHeader.ToUpper();

            // Intrastate CMV fleets look up their fleet type in the FLTTYPEI table and all others
            // in FLTTYPE; both lookups use the user's language preference.
            if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                documentTrackingVM.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleetDto.FltType, webContext.UserLanguagePref).ToUpper();
            else
                documentTrackingVM.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref).ToUpper();
            // The supplement record supplies the effective date and the type indicator that
            // chooses the SuppType text.
            var SupplementDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            if (SupplementDto != null)
            {
                documentTrackingVM.SupplementEffDate = SupplementDto.SuppEffDate;
            }
            // Without a supplement the method stops here, so SupplementEffDate and SuppType are
            // left unset.
            if (SupplementDto == null)
                return;
            // The EOD and EOU indicators are compared case-insensitively, and both skip the
            // SUPPTYPE code table.
            if (StringUtil.equalsIgnoreCase(SupplementDto.SuppTypeInd, "EOD"))
            {
                // For EOD, the error-correction details of the supplement's UId choose the label:
                // an OperationType of exactly "VEHICLE" gives the vehicle label and any other
                // value gives the distance label. When no details come back, SuppType stays unset.
                var errorDetails = _iErrorCorrectionQueryService.getCorDetails(SupplementDto.UId);
                if (errorDetails != null)
                {
                    if (errorDetails.OperationType == "VEHICLE")
                        documentTrackingVM.SuppType = AppResources.lblErrorDoVehicle.ToUpper();
                    else
                        documentTrackingVM.SuppType = AppResources.lblErrorDoDistance.ToUpper();
                }
            }
            else if (StringUtil.equalsIgnoreCase(SupplementDto.SuppTypeInd, "EOU"))
            {
                documentTrackingVM.SuppType = AppResources.lblErrorUndoVehicle.ToUpper();
            }
            else
            {
                // Any other indicator takes its description from the SUPPTYPE code table in the
                // user's language.
                documentTrackingVM.SuppType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", SupplementDto.getSuppTypeInd(), webContext.UserLanguagePref).ToUpper();

                // Intrastate fleets swap two generic descriptions for CMV wording, both matched
                // case-insensitively: a description matching hdrNewFleet becomes the
                // intrastate-fleet label, and one matching lblNewAccount becomes the
                // new-CMV-account label. Any other description is only upper-cased.
                if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    documentTrackingVM.SuppType = StringUtil.equalsIgnoreCaseOr(documentTrackingVM.SuppType, AppResources.hdrNewFleet, AppResources.lblNewAccount) ?
                        (StringUtil.equalsIgnoreCaseOr(documentTrackingVM.SuppType, AppResources.hdrNewFleet) ? AppResources.lblintrastatefleet.ToUpper() : AppResources.lblNewCMVAccount.ToUpper()) : documentTrackingVM.SuppType.ToUpper();
            }
        }
        /// <summary>
        /// Loads the Grid up with data appropriate to the current state of the View. 
        /// </summary>
        /// <param name="param"> the datatable into Grid </param>
        /// <param name="accountNo"> the Account number </param>
        /// <param name="fleetExpCcyy"> the Expiry date of the fleet (yyyy) </param>
        /// <param name="fleetExpMm"> the Expiry Month of the fleet (mm) </param>
        /// <param name="fleetNo"> the Number of the fleet </param>
        /// <param name="supplementNo"> the Supplement Number</param>
        /// <param name="vehicleId"> the Id of the vehicle</param>
        /// <param name="pageNo"> the page being loaded</param>
        /// <param name="totalcount"></param>
        private List<DocumentTrackingVM.DocumentTrackingGridRowVM> DocumentTrackingFetchGridRows(JQueryDataTableParamModel param
        , int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, short supplementNo, int vehicleId, int pageNo, ref int totalcount)
        {
            // Fetches the raw rows, sorted as the DataTables request asks, and then reshapes them
            // into one grid row per vehicle.
            List<DocuTempDto> documentTrackingVos = DocumentTrackingFetchMcsDocumentTrackingVosFromDatabase(param
            , accountNo, fleetNo, fleetExpCcYy, fleetExpMm, supplementNo, vehicleId, pageNo, ref totalcount);
            List<DocumentTrackingVM.DocumentTrackingGridRowVM> documentTrackingVMs
                = DocumentTrackingConvertDocTrackVoToDocTrackVm(documentTrackingVos);
            return documentTrackingVMs;
        }//end method DocumentTrackingFetchGridRows

        /// <summary>
        /// It converts documentTrackingVOs in documentTrackingVMs
        /// </summary>
        /// <param name="documentTrackingVos"></param>
        private List<DocumentTrackingVM.DocumentTrackingGridRowVM>
                DocumentTrackingConvertDocTrackVoToDocTrackVm(List<DocuTempDto> documentTrackingVos)
        {

            // Rows are collapsed by VehicleId, so the result holds one entry per distinct
            // VehicleId, and an empty input gives an empty list.
            List<DocumentTrackingVM.DocumentTrackingGridRowVM> documentTrackingViewModels
                        = new List<DocumentTrackingVM.DocumentTrackingGridRowVM>();
            
            foreach (var vehId in documentTrackingVos.Select(a => a.VehicleId).Distinct())
            {
                DocumentTrackingVM.DocumentTrackingGridRowVM documentTrackingViewModel = new DocumentTrackingVM.DocumentTrackingGridRowVM();
                // Vehicle identity fields are read from the first row carrying this VehicleId; any
                // later rows for the same vehicle are never read.
                documentTrackingViewModel.Vin = documentTrackingVos.First(a => a.VehicleId == vehId).VinId;
                documentTrackingViewModel.PlateNbr = documentTrackingVos.First(a => a.VehicleId == vehId).PlateNo;
                documentTrackingViewModel.unitNumber = documentTrackingVos.First(a => a.VehicleId == vehId).UnitNo;
                documentTrackingViewModel.vehId = documentTrackingVos.First(a => a.VehicleId == vehId).VehicleId;
                
                // Every vehicle gets the same 22 document entries in this fixed order. Each entry
                // carries its DocType, its code as the description, and the status from the
                // matching column of that first row. Adding a document type means adding another
                // column read here.
                documentTrackingViewModel.Documents = new List<DocumentVM>();
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.LAPV, DocumentDesc = "LAPV", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).LAPV });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.BOSL, DocumentDesc = "BOSL", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).BOSL });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.OPOAT, DocumentDesc = "OPOAT", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).OPOAT });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.OOSP, DocumentDesc = "OOSP", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).OOSP });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.OSSCF, DocumentDesc = "OSSCF", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).OSSCF });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.EMTST, DocumentDesc = "EMTST", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).EMTST });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.ONVIS, DocumentDesc = "ONVIS", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).ONVIS });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.OOPRV, DocumentDesc = "OOPRV", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).OOPRV });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.OTLE, DocumentDesc = "OTLE", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).OTLE });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.OCFO, DocumentDesc = "OCFO", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).OCFO });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.OPCNL, DocumentDesc = "OPCNL", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).OPCNL });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.LRELS, DocumentDesc = "LRELS", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).LRELS });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.SRLV6, DocumentDesc = "SRLV6", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).SRLV6 });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.OCSTF, DocumentDesc = "OCSTF", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).OCSTF });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.IRPPL, DocumentDesc = "IRPPL", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).IRPPL });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.PLCRP, DocumentDesc = "PLCRP", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).PLCRP });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.PRSZP, DocumentDesc = "PRSZP", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).PRSZP });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.STFMG, DocumentDesc = "STFMG", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).STFMG });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.STRNU, DocumentDesc = "STRNU", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).STRNU });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.ADENS, DocumentDesc = "ADENS", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).ADENS });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.B3CSF, DocumentDesc = "B3CSF", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).B3CSF });
                documentTrackingViewModel.Documents.Add(new DocumentVM() { DocType = Document.DocType.OWGTS, DocumentDesc = "OWGTS", DocStatInd = documentTrackingVos.First(a => a.VehicleId == vehId).OWGTS });
                    
                documentTrackingViewModels.Add(documentTrackingViewModel);
            }//end looping through Vehicle Documents statuses       
            return documentTrackingViewModels;
        }//end method DocumentTrackingConvertDocTrackVoToDocTrackVm

        /// <summary>
        /// Fetches document tracking data from the database and copies the data into Mcs VOs.
        /// </summary>
        /// <param name="param"> the datatble whose data is to be sorted thus dictating
        ///                     which previously retrieved data is to be retrieved </param>
        /// <param name="accountNo"> the number of the account </param>
        /// <param name="fleetExpCcyy"> the expiry date of the fleet (yyyy) </param>
        /// <param name="fleetExpMm"> the expiry month of the fleet (mm) </param>
        /// <param name="fleetNo"> the number of the fleet </param>
        /// <param name="supplementNo"> the supplement number</param>
        /// <param name="totalcount"></param>
        /// <returns></returns>
        private List<DocuTempDto> DocumentTrackingFetchMcsDocumentTrackingVosFromDatabase(JQueryDataTableParamModel param
            , int accountNo, short fleetNo, short fleetExpCcYy, short fleetExpMm, short supplementNo, int vehicleId, int pageNo, ref int totalcount)
        {
            // sortingdir is only the variable that DocumentTrackingSorting writes its column
            // choice into; the column actually passed to the DAO is sortingText.
            string sortingText = string.Empty;
            string sortingdir = String.Empty;
            SortDirection sortingDirection;
            if (param != null)
            {
                // With a request model, the helper maps the request onto the two sortable fields
                // PLATE_NBR and VIN_ID and returns both the column and the direction. Because
                // those are out parameters, the Descending value set here is always overwritten.
                sortingDirection = SortDirection.Descending;
                string[] sortFields = new string[2];
                sortFields[0] = "PLATE_NBR";
                sortFields[1] = "VIN_ID";
                _CoreUtil.getSortExpressionsForDataTable(Request, param
                , sortFields
                , out sortingText // <-- output
                , out sortingDirection); // <-- output
                // A blank column from the helper falls back to PLATE_NBR.
                if (StringUtil.isBlank(sortingText))
                {
                    sortingText = "PLATE_NBR"; // default
                }
            }
            else
            {
                // Without a request model the column is fixed to PLATE_NBR.
                // DocumentTrackingSorting writes its own column choice into sortingdir, so only
                // the direction it reads from the posted form is used.
                sortingText = "PLATE_NBR";
                sortingDirection = this.DocumentTrackingSorting(param, ref sortingdir);
            }
            // calltype is set to "A", so the branch below always runs and the returned rows come
            // from fetchAllCollectedDocuTempDto. fetchDocuTrackingToFill is still called first,
            // with the same sort and fleet keys.
            string calltype =  "A";
            List<DocuTempDto> fetchedVehicles = _docuTempDao.fetchDocuTrackingToFill(sortingText
                   , sortingDirection
                   , accountNo, fleetNo
                   , fleetExpCcYy
                   , fleetExpMm
                   , supplementNo).ToList();
            if (calltype == "A")
            {
                // A vehicleId of 0 passes an empty string as the vehicle filter; any other id
                // passes its decimal text, so 1234 becomes "1234".
                fetchedVehicles = _docuTempDao.fetchAllCollectedDocuTempDto(sortingText
                        , sortingDirection
                        , accountNo
                        , fleetNo
                        , fleetExpCcYy
                        , fleetExpMm
                        , supplementNo
                        , vehicleId == 0 ? "" : vehicleId.ToString()).ToList();
            }

            // The fetched rows are copied one by one into a new list, in the same order.
            List<DocuTempDto> documentTrackingVOs = new List<DocuTempDto>();
            foreach (DocuTempDto selectedVo in fetchedVehicles)
            {
                documentTrackingVOs.Add(selectedVo);

            }//end looping through fetchedVehicles
            return documentTrackingVOs;
        }//end method DocumentTrackingFetchMcsDocumentTrackingVosFromDatabase

        /// <summary>
        /// Takes a single MCS Document Tracking vo and wraps it in a MCS Document View Model. 
        /// </summary>
        /// <param name="mcsDocumentTrackingVO"> the data taken </param>
        /// <param name="docType"> the type of the document it is </param>
        /// <returns></returns>
        private DocumentVM DocumentTrackingGetDocumentVmFromMcsDocumentTrackingVo(McsDocumentTrackingVO mcsDocumentTrackingVO, Document.DocType docType)
        {
            // A missing VO still produces an entry, with status OUTSTANDING and DocNbr and
            // DocRefNbr left at their defaults, so every requested document type appears.
            DocumentVM documentViewModel = new DocumentVM();
            if (mcsDocumentTrackingVO != null)
            {
                documentViewModel.DocNbr = mcsDocumentTrackingVO.DocNbr;
                documentViewModel.DocRefNbr = mcsDocumentTrackingVO.DocRefNbr;
                documentViewModel.DocStatInd = mcsDocumentTrackingVO.DocStatus;
            }
            else
            {
                documentViewModel.DocStatInd = Constants.DocumentStatus.OUTSTANDING;
            }
            documentViewModel.DocType = docType;
            return documentViewModel;
        }//end method DocumentTrackingGetDocumentVmFromMcsDocumentTrackingVo

        /// <summary>
        /// Returns the column the User wants to sort by on the Grid, with a default data value of "PLATE_NBR" allocated.
        /// </summary>
        /// <param name="sortingText"></param>
        /// <returns></returns>
        private SortDirection DocumentTrackingSorting(JQueryDataTableParamModel param, ref string sortingText)
        {
            SortDirection sortingDirection;
            // The column index and direction come from the posted form fields iSortCol_0 and
            // sSortDir_0, not from param.
            int col = StringUtil.ConvertToInt(Request.Form["iSortCol_0"]);
            var direction = Request.Form["sSortDir_0"];
            // A non-zero index selects a name from the comma-separated param.sColumns, so index 2
            // of "PLATE_NBR,VIN_ID,UNIT_NO" gives UNIT_NO. Index 0 keeps whatever column the
            // caller passed in, and a null param gives PLATE_NBR.
            if (col != 0)
            {
                sortingText = (param == null) ? "PLATE_NBR" : param.sColumns.Split(',')[col];
            }//end if Redundant since default is in column "PLATE_NBR"
            // A null or whitespace column falls back to PLATE_NBR, whether it came from the caller
            // or from sColumns.
            if (sortingText == null || sortingText.Trim() == string.Empty)
            {
                sortingText = "PLATE_NBR"; // default
            }//end if
            // "asc" in any case, or no direction, sorts ascending; every other value sorts descending.
            if (string.IsNullOrEmpty(direction) || StringUtil.equalsIgnoreCase(direction, "asc"))
            {
                sortingDirection = SortDirection.Ascending;
            }//end if
            else
            {
                sortingDirection = SortDirection.Descending;
            }//end else (direction.ToString() == null || StringUtil.equalsIgnoreCase(direction, "asc"));
            return sortingDirection;
        }//end method DocumentTrackingSorting
        #endregion
        #region UI Equivalents
        public List<SelectListItem> ElectronicDeliveryTypes
        {
            get
            {
                // Each read queries the DELTYPE code table in the user's language and then keeps
                // only the items whose value is "D".
                List<SelectListItem> deliType = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref), false, "").ToSelectListItems();
                deliType = deliType.Where(a => a.Value == "D").ToList();
                return deliType;
            }
        }

        public List<SelectListItem> DocumentStatus
        {
            get
            {
                // Each read queries the whole DOCSTAT code table in the user's language. Unlike
                // ElectronicDeliveryTypes, it passes true to getSelectListItemsWithCode and
                // applies no filter.
                List<SelectListItem> documentStatus = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref), true, "").ToSelectListItems();
                return documentStatus;
            }
        }
        public static SupplementVM CopySupplementVMData(SupplementDocumentsDetailsVM model)
        {
            // An existing supplementVM is returned as the same instance, so changes made to the
            // result also show on model.
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            else
            {
                SupplementVM supplementVM = new SupplementVM();
                // Otherwise a new SupplementVM is built from the model's text fields, using the
                // ConvertToInt, ConvertToShort and DateToString extensions.
                supplementVM.AccountNO = model.AccountNo.ConvertToInt();
                supplementVM.FleetNo = model.FleetNo.ConvertToShort();
                supplementVM.FleetExpiryMonth = model.FleetExpMonth.ConvertToShort();
                supplementVM.FleetExpiryYear = model.FleetExpYear.ConvertToShort();
                supplementVM.SupplementNo = model.SupplementNo.ConvertToShort();
                supplementVM.Tin = model.Tin;
                supplementVM.USDOTNo = model.USDot.ConvertToInt();
                supplementVM.DBA = model.DBA;
                supplementVM.FleetType = model.FleetType;
                supplementVM.SupplementEffDate = model.SupplementEffDate.DateToString();
                supplementVM.SupplementDesc = model.SupplementDesc;
                supplementVM.RegistrantName = model.LegalName;
                // ModulesName is set to "VEHICLE" whenever the SupplementVM is built here rather
                // than taken from the model.
                supplementVM.ModulesName = "VEHICLE";
                return supplementVM;

            }
        }
        #endregion
    }//end class DocumentController
}
