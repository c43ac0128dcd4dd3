/*
 * Supplies the vehicle screens with their data: a paged JSON feed of fleet vehicles for a
 * data-table grid, copies of supplement header data taken from many vehicle view models, document
 * status updates, insurer-name lookups, required-document entries, and an administration fee
 * message. Request data comes from posted form fields and the session held in webContext, and the
 * injected vehicle, fleet and code-table query services supply the database results. The
 * CopySupplementVMData overloads share one pattern: if the model already carries a SupplementVM,
 * that instance is returned; otherwise a new one is built from the model's own fields. The other
 * methods run on their own and need no fixed call order.
 */
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Models;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Vehicle = Utility.Core.Models.Vehicle;
using Supplement = Utility.Core.Models.Supplement;
using Dto = Utility.Standard.Dto;

namespace IRPMvc.Core.Controllers
{   
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Serves one page of vehicles for a server-side data table. It reads the fleet key from
        /// the posted form, works out the sort field and which block of rows to fetch, turns each
        /// row into a string array, and returns the JSON shape that the grid's paging expects.
        /// </summary>
        public ActionResult fetchVehicleRecords(Utility.Core.Models.JQueryDataTableParamModel param)
        {
            // Local copy of the injected code-table service, used below to look up body-style
            // descriptions.
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService = this._iCodeTableQueryService;
            // A blank or whitespace-only field becomes -1 instead of a parsed number. Any other
            // text that is not an integer makes Convert throw a FormatException. The fleet number,
            // expiry month and year, and supplement number below follow the same rule as Int16
            // values.
            int AccountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? -1 : Convert.ToInt32(Request.Form["AccountNo"].ToString()); ;
            short fleetNO = this.Request.Form["FleetNo"].ToString().Trim() == string.Empty ? (( short)-1) : Convert.ToInt16(Request.Form["FleetNo"].ToString());
            short fltExpMonth = this.Request.Form["FleetExpMonth"].ToString().Trim() == string.Empty ? (( short)(-1)) : Convert.ToInt16(Request.Form["FleetExpMonth"].ToString());
            short fltExpYear = this.Request.Form["FleetExpYear"].ToString().Trim() == string.Empty ? (( short)(-1)) : Convert.ToInt16(Request.Form["FleetExpYear"].ToString());
            short supplementNo = this.Request.Form["SupplementNo"].ToString().Trim() == string.Empty ? (( short)(-1)) : Convert.ToInt16(Request.Form["SupplementNo"].ToString());

            DataSet dataSet = null;
            // Starts at -1 and is overwritten through the ref argument with the total row count
            // the service reports. That total drives the grid's record counts and the next-button
            // flag.
            int responseRecordCount = -1;
            string sortExpression = string.Empty;
            // These are out arguments, so the helper must assign both values; the initial values
            // here never reach the query.
            SortDirection sortDirection = SortDirection.Descending;
            string[] fieldNames = { "UNIT_NBR", "VIN_ID", "TITLE_NBR", "BODY_STYLE_IND", "GROSS_WGT_LBS", "MLG", "MLG_TYPE", "ACTUAL_MLG_VERIFIED_F", "DOC_TYPE", "VEH_ID" };

            // Works out the sort field and direction from the request and the data-table
            // parameters, choosing from the database column names listed above.
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, fieldNames, out sortExpression, out sortDirection);

            // If the request gives no usable sort column, rows are ordered by VIN so paging stays
            // deterministic.
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "VIN_ID";
            }

            // Turns the grid's zero-based row offset into a one-based block number using integer
            // division. For example, with a block size of 100, iDisplayStart 250 gives 250 / 100 +
            // 1 = 3, and iDisplayStart 0 gives block 1.
            int blockNo = (param.iDisplayStart / StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE)) + 1;

            int arrayRecords = StringUtil.ConvertToInt(Constants.UtilSettings.BlockSize);

            // Returns the rows for the requested block and fills responseRecordCount with the
            // total. Rows are read from the first table of the returned DataSet.
            dataSet = _iVehicleQueryService.fetchVehicleDataForIntrastateRenewal(AccountNo, fleetNO,
                                                                 fltExpYear, fltExpMonth, supplementNo, blockNo,
                                                                 sortDirection, arrayRecords, sortExpression, ref responseRecordCount);
            // Maps body-style codes to descriptions in the user's language. Every BODY_STYLE_IND
            // value in the result must be a key here, because the dictionary indexer throws
            // KeyNotFoundException for a missing code.
            Dictionary<string, string> bodyType = _iCodeTableQueryService.getAllCodeTable("BDYSTYL", webContext.UserLanguagePref);
            // Builds eleven columns per row. Body style is shown as code plus description, for
            // example "TR - " followed by its description. A mileage of exactly "0" is shown as
            // blank. The query is deferred, so the projection runs when the JSON result is
            // serialized.
            var records = from t in dataSet.Tables[0].AsEnumerable()
                          select new string[]
                          {
                                                     t["UNIT_NBR"].ToString(),
                                                     t["VIN_ID"].ToString(),
                                                     t["TITLE_NBR"].ToString(),
                        t["BODY_STYLE_IND"].ToString()+" - "+ bodyType[ t.Field<object>("BODY_STYLE_IND").ToString()],
                                                     t["GROSS_WGT_LBS"].ToString(),
                                                     t["MLG"].ToString()=="0"?string.Empty:t["MLG"].ToString(),
                                                     t["MLG_TYPE_IND"].ToString(),
                                                     t["ACTUAL_MLG_VERIFIED_F"].ToString(),
                                                     t["EDS"].ToString(),
                                                     t["VEH_ID"].ToString(),
                                                     t["DOC_NBR"].ToString()
                                                 };

            // Both total fields carry the same service count. bShowNextButton is true only when
            // that count exceeds the client-side maximum, and blockNumber lets the client ask for
            // the next block.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = responseRecordCount,
                iTotalDisplayRecords = responseRecordCount,
                aaData = records,
                bShowNextButton = (responseRecordCount > StringUtil.ConvertToInt(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                blockNumber = blockNo
            });
        }
        /// <summary>
        /// Each overload returns the SupplementVM for one vehicle view model. An existing
        /// model.supplementVM is returned as the same instance, so changes made by the caller show
        /// up on the model. A null model throws when supplementVM is read.
        /// </summary>
        public static SupplementVM CopySupplementVMData(Vehicle.VehicleDetailsVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            // When no supplement object exists yet, the header fields are copied from the model.
            // Numeric strings pass through StringUtil converters into int and short fields.
            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.ExpirationMonth);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.ExpirationYear);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            // In this overload the Tin comes from the model's Cvor field, not from a field named
            // Tin.
            supplementVM.Tin = model.Cvor;
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.USDOT);
            supplementVM.DBA = (model.DbaName);
            supplementVM.FleetType = model.FleetType;
            // The effective date is copied unchanged here, while most other overloads format it
            // with StringUtil.DateToString.
            supplementVM.SupplementEffDate = model.SuppEffectiveDate;
            supplementVM.SupplementDesc = model.SupplementDescription;
            supplementVM.RegistrantName = model.LegalName;
            // Every overload labels the result with the module name "VEHICLE".
            supplementVM.ModulesName = "VEHICLE";
            return supplementVM;
        }
        /// <summary>
        /// Same copy pattern for the fleet vehicle model. Its expiry fields are FltExpMonth and
        /// FltExpYear, and its fleet type comes from CMVFleetType.
        /// </summary>
        public static SupplementVM CopySupplementVMData(Vehicle.FleetVehicleVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.FltExpMonth);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.FltExpYear);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            supplementVM.Tin = model.Tin;
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.USDOTNo);
            supplementVM.DBA = (model.DbaName);
            supplementVM.FleetType = model.CMVFleetType;
            // The model holds a date value that is formatted into the string date field of
            // SupplementVM.
            supplementVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            supplementVM.SupplementDesc = model.SupplementDesc;
            supplementVM.RegistrantName = model.RegistrantName;
            supplementVM.ModulesName = "VEHICLE";
            return supplementVM;
        }

        /// <summary>
        /// Same copy pattern for the renewal entry model, which takes its description from SuppDesc
        /// and its registrant name from LegalName.
        /// </summary>
        public static SupplementVM CopySupplementVMData(Vehicle.VehicleRenewalEntryVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.ExpirationMonth);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.ExpirationYear);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            supplementVM.Tin = model.Tin;
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.USDOT);
            supplementVM.DBA = (model.DbaName);
            supplementVM.FleetType = model.FleetType;
            supplementVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            supplementVM.SupplementDesc = model.SuppDesc;
            supplementVM.RegistrantName = model.LegalName;
            supplementVM.ModulesName = "VEHICLE";
            return supplementVM;
        }
        /// <summary>
        /// Same copy pattern for the delete-vehicle model from the Supplement namespace.
        /// </summary>
        public static SupplementVM CopySupplementVMData(Supplement.DeleteVehicleVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.FltExpMonth);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.FltExpYear);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            supplementVM.Tin = model.Tin;
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.USDOT);
            supplementVM.DBA = (model.DbaName);
            supplementVM.FleetType = model.CMVFleetType;
            supplementVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            supplementVM.SupplementDesc = model.SupplementDesc;
            supplementVM.RegistrantName = model.RegistrantName;
            supplementVM.ModulesName = "VEHICLE";
            return supplementVM;
        }
        /// <summary>
        /// Same copy pattern for the vehicle selection model, using UsdotNo and FltType.
        /// </summary>
        public static SupplementVM CopySupplementVMData(Vehicle.VehicleSelectionVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.ExpirationMonth);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.ExpirationYear);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            supplementVM.Tin = model.Tin;
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.UsdotNo);
            supplementVM.DBA = (model.DbaName);
            supplementVM.FleetType = model.FltType;
            supplementVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            supplementVM.SupplementDesc = model.SupplementDescription;
            supplementVM.RegistrantName = model.LegalName;
            supplementVM.ModulesName = "VEHICLE";
            return supplementVM;
        }

        /// <summary>
        /// Same copy pattern for the replace-tag model, using UsdotNbr for the USDOT number.
        /// </summary>
        public static SupplementVM CopySupplementVMData(Vehicle.ReplaceTagVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.FltExpMonth);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.FltExpYear);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            supplementVM.Tin = model.Tin;
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.UsdotNbr);
            supplementVM.DBA = (model.DbaName);
            supplementVM.FleetType = model.CMVFleetType;
            supplementVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            supplementVM.SupplementDesc = model.SupplementDesc;
            supplementVM.RegistrantName = model.RegistrantName;
            supplementVM.ModulesName = "VEHICLE";
            return supplementVM;
        }
        /// <summary>
        /// Same copy pattern for the VIN correction selection model, whose DBA and fleet type come
        /// from DBA and CmvFlType.
        /// </summary>
        public static SupplementVM CopySupplementVMData(Vehicle.VinCorrectionVehSelVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.FleetExpiryMonth);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.FleetExpiryYear);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            supplementVM.Tin = model.Tin;
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.USDOTNo);
            supplementVM.DBA = (model.DBA);
            supplementVM.FleetType = model.CmvFlType;
            supplementVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            supplementVM.SupplementDesc = model.SupplementDesc;
            supplementVM.RegistrantName = model.RegistrantName;
            supplementVM.ModulesName = "VEHICLE";
            return supplementVM;
        }

        /// <summary>
        /// Same copy pattern for fleet-to-fleet moves, with the date copied unchanged as in the
        /// vehicle details overload.
        /// </summary>
        public static SupplementVM CopySupplementVMData(Vehicle.FleetToFleetVehicleSelectionVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            // Fleet number comes from FleetToNo, so the supplement describes the destination fleet
            // of the move.
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetToNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.ExpirationMonth);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.ExpirationYear);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            supplementVM.Tin = model.Tin;
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.UsdotNbr);
            supplementVM.DBA = (model.DbaName);
            supplementVM.FleetType = model.CMVFleetType;
            supplementVM.SupplementEffDate = model.SuppEffectiveDate;
            supplementVM.SupplementDesc = model.SupplementDescription;
            supplementVM.RegistrantName = model.LegalName;
            supplementVM.ModulesName = "VEHICLE";
            return supplementVM;
        }
        /// <summary>
        /// Same copy pattern for the error-correction search model, whose expiry fields are
        /// FleetExpirationMonth and FleetExpirationYear.
        /// </summary>
        public static SupplementVM CopySupplementVMData(Vehicle.ErrorCorrectionVehicleSearchVM model)
        {
            if (model.supplementVM != null) {
                return model.supplementVM;
            }
            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.FleetExpirationMonth);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.FleetExpirationYear);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            supplementVM.Tin = model.Tin;
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.UsdotNbr);
            supplementVM.DBA = (model.DBA);
            supplementVM.FleetType = model.FleetType;
            supplementVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            supplementVM.SupplementDesc = model.SupplementDesc;
            supplementVM.RegistrantName = model.RegistrantName;
            supplementVM.ModulesName = "VEHICLE";
            return supplementVM;
        }

        /// <summary>
        /// Same copy pattern for the error-correction selection model.
        /// </summary>
        public static SupplementVM CopySupplementVMData(Vehicle.ErrorCorrectionVehicleSelectionVM model)
        {
            if (model.supplementVM != null) {
                return model.supplementVM;
            }
            SupplementVM supplementVM = new SupplementVM();
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.ExpirationMonth);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.ExpirationYear);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            supplementVM.Tin = model.Tin;
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.USDOTNo);
            supplementVM.DBA = (model.DbaName);
            supplementVM.FleetType = model.FltType;
            supplementVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            supplementVM.SupplementDesc = model.SupplementDescription;
            supplementVM.RegistrantName = model.LegalName;
            supplementVM.ModulesName = "VEHICLE";
            return supplementVM;
        }

        /// <summary>
        /// Sets each of the four document statuses to system-collected when it is currently
        /// outstanding, comparing without regard to case. Any other status, including null, is
        /// kept. The method changes the object it was given and returns that same object.
        /// </summary>
        private Vehicle.VehicleDetailsVM updateTheOutstandingDocumentsToSystemCollcted(
        Vehicle.VehicleDetailsVM vehicleDetailsVM
    )
        {
            vehicleDetailsVM.HVUTForm2290 = StringUtil.equalsIgnoreCase(vehicleDetailsVM.HVUTForm2290, Constants.DocumentStatus.OUTSTANDING) ? Constants.DocumentStatus.SYSTEMCOLLECTED : vehicleDetailsVM.HVUTForm2290;
            vehicleDetailsVM.LeaseContract = StringUtil.equalsIgnoreCase(vehicleDetailsVM.LeaseContract, Constants.DocumentStatus.OUTSTANDING) ? Constants.DocumentStatus.SYSTEMCOLLECTED : vehicleDetailsVM.LeaseContract;
            vehicleDetailsVM.TitleDocument = StringUtil.equalsIgnoreCase(vehicleDetailsVM.TitleDocument, Constants.DocumentStatus.OUTSTANDING) ? Constants.DocumentStatus.SYSTEMCOLLECTED : vehicleDetailsVM.TitleDocument;
            vehicleDetailsVM.VinInspection = StringUtil.equalsIgnoreCase(vehicleDetailsVM.VinInspection, Constants.DocumentStatus.OUTSTANDING) ? Constants.DocumentStatus.SYSTEMCOLLECTED : vehicleDetailsVM.VinInspection;
            return vehicleDetailsVM;
        }
        /// <summary>
        /// Lookup for insurer names that start with prefixText, returned as a JSON string array. A
        /// count of 0 is replaced by 10; any other value, including a negative one, is passed to
        /// the fleet service unchanged.
        /// </summary>
        public ActionResult GetInsurerName(string prefixText, int count)
        {
            List<string> referenceText = new List<string>();
            if (count == 0)
                count = 10;
            referenceText = _iFleetQueryService.getInsuranceCompanyName(prefixText, count);
            return Json(referenceText.ToArray());
        }
        /// <summary>
        /// Adds outstanding required-document entries to the vehicle details model when a purchase
        /// location is set. A code is skipped if it already appears in the list returned by
        /// getDocumentVos. Fleet keys come from the session in webContext, not from the model.
        /// </summary>
        public void AddRequiredDocuments(Vehicle.VehicleDetailsVM vehicleDetailsVM)
        {
             List<DocumentsVo> documentsVosList = getDocumentVos(vehicleDetailsVM);

            DocumentsVo documentVO = new DocumentsVo();

            // The session account number is converted with Convert.ToInt32, so a non-numeric value
            // throws here.
            Int32 accountNo = Convert.ToInt32(webContext.AccountNumber);
            Int16 fleetNo = webContext.FleetNumber;
            Int16 expMonth = webContext.FleetExpMm;
            Int16 expYear = webContext.FleetExpCcYy;
            String unitNo = vehicleDetailsVM.VehDtlUnitNo;
            String vinNo = vehicleDetailsVM.VehDtlVin;

            Dto.IRP.VehicleSupplementDto vehicleSummaryDto = null;
            Dto.IRP.VehicleDto vehicleDto = null;
            List<string> vinList = new List<string>();
            string str = string.Empty;

            //"Find in Supplement to locate Purchase Location 
            if (!StringUtil.isBlank(vinNo)) {
                // The VIN list holds at most one trimmed VIN, and str becomes "V" only when a VIN
                // is present. Both values are passed to the registration lookups below.
                vinList.Add(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlVin));
                str += "V";
            }

            // For the matching IRP function, this loads the active registration, then the
            // vehicle's supplement with the highest supplement number, then the vehicle details
            // for that supplement's vehicle id and sequence number.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction,
             "CVN")
        ) {
                Dto.IRP.RegistrantDto regDto = null;

                // An exact, case-sensitive match on "RWC" uses the renewal lookup. Any other value
                // uses the standard lookup with false as its last argument.
                if (webContext.IrpFunction == "RWC") {
                    regDto = _iVehicleQueryService.fetchActiveRegDetailsRenewal(Convert.ToInt32(accountNo),
                                                                                    fleetNo,
                                                                                    expYear,
                                                                                    expMonth,
                                                                                    vinList,
                                                                                    str);
                }
                else {
                    regDto = _iVehicleQueryService.fetchActiveRegDetails(Convert.ToInt32(accountNo),
                                                                                    fleetNo,
                                                                                    expYear,
                                                                                    expMonth,
                                                                                    vinList,
                                                                                    str,
                                                                                    false);
                }
                // The supplement lookup is keyed entirely by the account, fleet, expiry and
                // vehicle id of the registration found above.
                vehicleSummaryDto = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(regDto.getAccountNo(),
                                                                      regDto.getFleetNo(),
                                                                      regDto.getFltExpCcYy(),
                                                                      regDto.getFltExpMm(),
                                                                      regDto.getVehId());
                // In case Supplement is there.. 
                if (vehicleSummaryDto != null) {
                    // If it is a new Fleet..supplement will not be there...
                    vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSummaryDto.getVehId(),
                                                                       vehicleSummaryDto.getSeqNo());
                }

            }

            // Required documents are added only when a purchase location has been entered;
            // otherwise the document list is left untouched.
            if (!StringUtil.isBlank(vehicleDetailsVM.PurchLocation))
            {
                // Creates the list on first use so the Add calls below cannot fail on a null list.
                if (vehicleDetailsVM.documents == null) {
                    vehicleDetailsVM.documents = new List<DocumentsVo>();
                }
                string docRefNo = null;
                string docStatus = Constants.DocumentStatus.OUTSTANDING;
                
                // Each entry gets its description from the VDOCTYP code table in the user's
                // language, a null reference number and outstanding status. The same rule applies
                // to the four codes added for any purchase location.
                if(!documentsVosList.Any(a=>a.DocumentCode=="EMTST")){
                    documentVO = new DocumentsVo {
                        DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP","EMTST",webContext.UserLanguagePref),
                        DocumentCode = "EMTST",
                        DocumentRefNo = docRefNo,
                        Status = docStatus
                    };
                
                    vehicleDetailsVM.documents.Add(documentVO);// For EMission test certificate
                }
                if(!documentsVosList.Any(a=>a.DocumentCode=="OSSCF")){
                    documentVO = new DocumentsVo {
                        DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP","OSSCF",webContext.UserLanguagePref),
                        DocumentCode = "OSSCF",
                        DocumentRefNo = docRefNo,
                        Status = docStatus
                    };
                vehicleDetailsVM.documents.Add(documentVO);// For Out of State Sales confirmation
                }
                if(!documentsVosList.Any(a=>a.DocumentCode=="OOSP"))
                {
                    documentVO = new DocumentsVo {
                        DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP","OOSP",webContext.UserLanguagePref),
                        DocumentCode = "OOSP",
                        DocumentRefNo = docRefNo,
                        Status = docStatus
                    };
                
                    vehicleDetailsVM.documents.Add(documentVO);// For Out of State Ownership Form
                }
                if(!documentsVosList.Any(a=>a.DocumentCode=="BOSL"))
                {
                    documentVO = new DocumentsVo
                    {
                        DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP","BOSL",webContext.UserLanguagePref),
                        DocumentCode = "BOSL",
                        DocumentRefNo = docRefNo,
                        Status = docStatus
                    };
                    vehicleDetailsVM.documents.Add(documentVO);// For Bill of Sale (Leased)
                }

                // A purchase location of "OT", matched without regard to case, adds two more
                // codes, B3CSF and OCSTF, under the same skip-if-present rule.
                if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.PurchLocation,
                        "OT")) {
                    if(!documentsVosList.Any(a=>a.DocumentCode=="B3CSF")){
                        vehicleDetailsVM.documents.Add(new DocumentsVo
                        {
                            DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP","B3CSF",webContext.UserLanguagePref),
                            DocumentCode = "B3CSF",
                            DocumentRefNo = docRefNo,
                            Status = docStatus
                        });
                    }
                    if(!documentsVosList.Any(a=>a.DocumentCode=="OCSTF"))
                    {
                    vehicleDetailsVM.documents.Add(new DocumentsVo
                    {
                        DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("VDOCTYP","OCSTF",webContext.UserLanguagePref),
                        DocumentCode = "OCSTF",
                        DocumentRefNo = docRefNo,
                        Status = docStatus
                    });
                    }
                

                }
            }
        }

        /// <summary>
        /// Adds a non-blocking application message that reports the administration fee on a
        /// correction supplement, giving the amount and a readable fee label.
        /// </summary>
        private void setMessageForHSTRSTFee(SessionContext context, Dto.Errorcorrection.CorrectionVehicleSuppFeeDto corrVehicleSuppFeeDto)
        {
            // Nothing is added when there is no fee record or when the fee amount is zero or
            // negative.
            if (corrVehicleSuppFeeDto != null && corrVehicleSuppFeeDto.AdmFeeM > 0)
            {
                string feeDescription = "";
                // Fee types 01H and 08H, matched without regard to case, get the labels "HST 1%"
                // and "HST 8%". Any other type code is shown as it is.
                if (StringUtil.equalsIgnoreCase(corrVehicleSuppFeeDto.AdmFeeType, "01H"))
                {
                    feeDescription = "HST 1%";
                }
                else if (StringUtil.equalsIgnoreCase(corrVehicleSuppFeeDto.AdmFeeType, "08H"))
                {
                    feeDescription = "HST 8%";
                }
                else
                {
                    feeDescription = corrVehicleSuppFeeDto.AdmFeeType;
                }
                // The amount is formatted with two decimals in the current culture, so 12.5 is
                // shown as "12.50". The amount and the label fill the two placeholders of the
                // IRPVEH275 message text.
                context.AppErrors.addAppError(new AppError((string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH275), corrVehicleSuppFeeDto.AdmFeeM.ToString("0.00"), feeDescription)), false));
            }
        }
    }
}
