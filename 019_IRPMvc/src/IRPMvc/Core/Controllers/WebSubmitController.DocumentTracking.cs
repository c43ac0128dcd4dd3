/*
 * Builds the rows of a paged document-tracking grid for one fleet supplement and returns them as
 * jQuery DataTables JSON, and separately maps document-tracking value objects into grid row view
 * models. The fetch action reads the account, fleet and supplement keys from the posted form and
 * pulls one block of vehicles. For each vehicle it gathers the related documents, fills in missing
 * types with NOTREQUIRED placeholders, puts them in a fixed type order, and serializes each into a
 * JSON cell whose action flags come from the web process document records. The two private helpers
 * work as a pair: the converter groups value objects by vehicle and calls the document mapper once
 * per DocumentsOrder member.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Linq;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.Models;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Unity;
using Utility.Core.Models;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Core.Models.Document;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Vo.IRP;
using static IRPMvc.Core.Controllers.WebSubmitController;
using static Utility.Core.Models.Document.DocumentTrackingVM;
using System.Web;

#endregion Imports

namespace IRPMvc.Core.Controllers
{
    public partial class WebSubmitController : BaseController
    {
        /// <summary>
        /// Returns one block of vehicle rows. Each row is a string array: a running index, the VIN,
        /// the unit number, one JSON string per ordered document, the string from
        /// getZenleVikForUrl, and the literal "True". The client must rely on this column position,
        /// so adding or reordering cells shifts every later column.
        /// </summary>
        public ActionResult DocumentTrackingFetchRecords(JQueryDataTableParamModel param)
       {
            SessionContext sessionContext = webContext.ToSessionContext();

            // Collects one string array per vehicle; it becomes the data property of the response.
            List<string[]> documentsArray = new List<string[]>();
            // Row counter for the first cell of each row. It starts at 0 on every request, so
            // indexes restart with each block rather than continuing across pages.
            int indexToConvertToString = 0;

            // Blank or non-numeric form values are passed through StringUtil conversion, so the
            // keys that reach the services depend on how those helpers handle such input.
            int accountNo = StringUtil.ConvertToInt(StringUtil.trimToEmpty(Request.Form["AccountNo"].ToString()));
            short fleetNo = StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetNo"].ToString()));
            short fleetCcyy = StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetExpYear"].ToString()));
            short fleetMm = StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["FleetExpMonth"].ToString()));
            // An empty SupplementNo becomes -1 rather than 0, and that -1 is passed to every later
            // service call as the supplement number.
            short suppNo = StringUtil.isNotBlank(Request.Form["SupplementNo"].ToString()) ? StringUtil.ConvertToShort(StringUtil.trimToEmpty(Request.Form["SupplementNo"].ToString())) : Convert.ToInt16(-1);
            // Passed by ref to fetchVehicleSuppDetails, which sets it. It is then reported as both
            // recordsFiltered and recordsTotal.
            int pagingLength = -1;

            SupplementDto supplement = _iSupplementQueryService.getSupplement(accountNo, fleetNo, fleetCcyy, fleetMm, suppNo);

            int startRecordNbr = 0;
            if (param.iDisplayStart > 0)
            {
                // Turns the grid's record offset into a 1-based block number. For example, with a
                // block size of 500, an offset of 1000 gives 1000 / 500 + 1 = 3.
                startRecordNbr = param.iDisplayStart / Convert.ToInt32(UtilSettings.BLOCK_SIZE) + 1;
            }
            else if (StringUtil.ConvertToInt(Request.Form["StartRecordNo"].ToString()) > 0)
            {
                // When the grid sends no offset, a StartRecordNo posted by the page is used as the
                // block number directly.
                startRecordNbr = StringUtil.ConvertToInt(Request.Form["StartRecordNo"].ToString());
            }
            // Zero or negative results fall back to the first block, so the service never receives
            // a block number below 1.
            if (!(startRecordNbr > 0)) startRecordNbr = 1;
            // Fetches only the vehicles of the chosen block, using UtilSettings.BlockSize as the
            // block length.
            VehicleSupplementDto[] vehicleSupps = _iVehicleQueryService.fetchVehicleSuppDetails(accountNo, fleetNo, fleetCcyy, fleetMm, suppNo, startRecordNbr, UtilSettings.BlockSize, ref pagingLength);


            foreach(VehicleSupplementDto vehicleSupp in vehicleSupps)
            {
                // Built per vehicle, so documents from one vehicle never leak into the next row.
                List<McsDocumentRelIrpDto> docRelIrpDtoListVEH = new List<McsDocumentRelIrpDto>();
                List<string> document = new List<string>();
                string vin = string.Empty;
                VehicleDto vehDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSupp.VehID);
                // Web process document records for this vehicle's VIN. The variable is reassigned
                // further down while documents are processed, and the narrowed list carries over
                // to later documents of the same vehicle.
                List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNo, fleetCcyy, fleetNo, suppNo, -1, string.Empty, fleetMm, vehDto.VIN, false);

                // Post-increment, so the first row gets "0", the next "1", and so on.
                document.Add((indexToConvertToString++).ToString());
                // Only documents linked to this vehicle under the "VEH" relation are loaded here.
                docRelIrpDtoListVEH.AddRange(_iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(accountNo, fleetNo, fleetCcyy, fleetMm, suppNo, vehicleSupp.VehID, "VEH").ToList());

                RegistrantDto registrant = _iVehicleQueryService.fetchRegistrantDetails(accountNo, fleetNo, fleetCcyy, fleetMm, suppNo, vehicleSupp.VehID);

                document.Add(vehDto.VIN);
                vin = vehDto.VIN;
                // Rows without a registrant get an empty unit number, which keeps the column count
                // the same.
                document.Add(registrant != null ? registrant.UnitNo : "");

                // Placeholders are added only when fewer than six documents are linked. With six
                // or more, missing types simply produce no cell for that vehicle.
                if (docRelIrpDtoListVEH.Count < 6)
                {

                    // Seven placeholder types, all NOTREQUIRED. BOS is not among them, so a
                    // vehicle without a BOS document gets no BOS cell even though the non-Missouri
                    // order below includes it.
                    List<McsDocumentDto> mcsDocumentDtosNotRequired = new List<McsDocumentDto>()
                    {
                        new McsDocumentDto
                        {
                            DocType = "HVUT",
                            DocStatInd = Constants.DocumentStatus.NOTREQUIRED
                        },
                        new McsDocumentDto
                        {
                            DocType = "LSC",
                            DocStatInd = Constants.DocumentStatus.NOTREQUIRED
                        },
                        new McsDocumentDto
                        {
                            DocType = "OPR",
                            DocStatInd = Constants.DocumentStatus.NOTREQUIRED
                        },
                        new McsDocumentDto
                        {
                            DocType = "SRF",
                            DocStatInd = Constants.DocumentStatus.NOTREQUIRED
                        },
                        new McsDocumentDto
                        {
                            DocType = "TTL",
                            DocStatInd = Constants.DocumentStatus.NOTREQUIRED
                        },
                        new McsDocumentDto
                        {
                            DocType = "INS",
                            DocStatInd = Constants.DocumentStatus.NOTREQUIRED
                        },
                        new McsDocumentDto
                        {
                            DocType = "POW",
                            DocStatInd = Constants.DocumentStatus.NOTREQUIRED
                        }
                    };

                    // Selects placeholder types for which the vehicle has no linked document of
                    // the same DocType. A type that is already present is never duplicated.
                    IEnumerable<McsDocumentDto> reqDocsNotInDto = mcsDocumentDtosNotRequired.Where(a => !docRelIrpDtoListVEH.Any(b => b.DocType == a.DocType));
                    foreach (McsDocumentDto mcsDocumentReq in reqDocsNotInDto)
                    {
                        // Placeholders carry only DocType and DocStatus. DocNbr and the key fields
                        // keep their defaults, and they feed the config lookup and the parameter
                        // string below.
                        docRelIrpDtoListVEH.Add(new McsDocumentRelIrpDto
                        {
                            DocType = mcsDocumentReq.DocType,
                            DocStatus = Constants.DocumentStatus.NOTREQUIRED
                        });
                    }
                }

                List<McsDocumentRelIrpDto> docRelIrpDtoList = new List<McsDocumentRelIrpDto>();
                // The jurisdiction decides which document columns exist. Missouri shows three
                // types and every other jurisdiction shows eight.
                if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, Constants.IrpJurisdictionCode.Missouri))
                {
                    docRelIrpDtoList.AddRange(docRelIrpDtoListVEH.Where(a => a.DocType == "HVUT"));
                    docRelIrpDtoList.AddRange(docRelIrpDtoListVEH.Where(a => a.DocType == "TTL"));
                    docRelIrpDtoList.AddRange(docRelIrpDtoListVEH.Where(a => a.DocType == "LSC"));
                }
                else
                {
                    // Appends by type in this fixed order, which is the column order on the
                    // client. Several documents of one type all go in side by side, and types not
                    // listed are dropped.
                    docRelIrpDtoList.AddRange(docRelIrpDtoListVEH.Where(a => a.DocType == "HVUT"));
                    docRelIrpDtoList.AddRange(docRelIrpDtoListVEH.Where(a => a.DocType == "TTL"));
                    docRelIrpDtoList.AddRange(docRelIrpDtoListVEH.Where(a => a.DocType == "LSC"));
                    docRelIrpDtoList.AddRange(docRelIrpDtoListVEH.Where(a => a.DocType == "SRF"));
                    docRelIrpDtoList.AddRange(docRelIrpDtoListVEH.Where(a => a.DocType == "OPR"));
                    docRelIrpDtoList.AddRange(docRelIrpDtoListVEH.Where(a => a.DocType == "BOS"));
                    docRelIrpDtoList.AddRange(docRelIrpDtoListVEH.Where(a => a.DocType == "INS"));
                    docRelIrpDtoList.AddRange(docRelIrpDtoListVEH.Where(a => a.DocType == "POW"));
                }

                // Emits one JSON cell per ordered document. The three flags start false for each
                // document and are set only in the process-record branch.
                foreach (McsDocumentRelIrpDto item in docRelIrpDtoList)
                {
                    string parameter = string.Empty;
                    bool nonCollected = false;
                    bool saveUpload = false;
                    bool cancel = false;
                    // Reads the configured document by number. A null result means no configured
                    // record, which is handled in the final else.
                    McsDocumentDto mcsDocDtoConfig = _iDocumentQueryService.getMcsDocumentDto(item.DocNbr);
                    // Joins the VIN and the item's key fields with the command separator, ending
                    // with the DocType. Placeholder items contribute their default key values.
                    parameter = vin + Constants.CmndStrSep + item.AccountNbr + Constants.CmndStrSep + item.FlNbr + Constants.CmndStrSep + item.FlExpCcyy + Constants.CmndStrSep + item.FlExpMm + Constants.CmndStrSep + item.SupNbr + Constants.CmndStrSep + item.DocType;
                    if (mcsDocDtoConfig != null)
                    {
                        // NOTREQUIRED, SATISFIED and SYSTEMCOLLECTED documents all produce the
                        // same cell shape with every action flag false. Only the Document
                        // check-mark flag depends on the item's status.
                        if (StringUtil.equalsIgnoreCaseOr(mcsDocDtoConfig.DocStatInd, Constants.DocumentStatus.NOTREQUIRED))
                            document.Add(JsonConvert.SerializeObject(new
                            {
                                DocNbr = mcsDocDtoConfig.DocNbr,
                                DocRefNbr = mcsDocDtoConfig.DocRefNbr,
                                DocStatus = mcsDocDtoConfig.DocStatInd,
                                DocType = item.DocType.ToString(),
                                Document = item.DocStatus == Constants.DocumentStatus.SATISFIED || item.DocStatus == Constants.DocumentStatus.SYSTEMCOLLECTED, //When a document is status of SATISFIED or SYSTEMCOLLECTED, the doc image column will be flagged with a check mark
                                NonCollected = nonCollected,
                                Save_Upload = saveUpload,
                                Cancel = cancel,
                                parameterString = parameter
                            }));
                        else if (StringUtil.equalsIgnoreCaseOr(mcsDocDtoConfig.DocStatInd, Constants.DocumentStatus.SATISFIED, Constants.DocumentStatus.SYSTEMCOLLECTED))
                            document.Add(JsonConvert.SerializeObject(new
                            {
                                DocNbr = mcsDocDtoConfig.DocNbr,
                                DocRefNbr = mcsDocDtoConfig.DocRefNbr,
                                DocStatus = mcsDocDtoConfig.DocStatInd,
                                DocType = item.DocType.ToString(),
                                Document = item.DocStatus == Constants.DocumentStatus.SATISFIED || item.DocStatus == Constants.DocumentStatus.SYSTEMCOLLECTED, //When a document is status of SATISFIED or SYSTEMCOLLECTED, the doc image column will be flagged with a check mark
                                NonCollected = nonCollected,
                                Save_Upload = saveUpload,
                                Cancel = cancel,
                                parameterString = parameter
                            }));
                        else
                        {
                            // Holds whichever subset of process records is used to choose the flag
                            // for this document.
                            List<McsIrWebProcessDocDto> irWebProcessDocDtoDropDownFields = new List<McsIrWebProcessDocDto>();
                            // If nothing is recorded for this VIN, it retries with an empty VIN.
                            // The wider list then replaces the per-vehicle list for the rest of
                            // this vehicle's documents.
                            if (mcsIrWebProcessDocDtos.Count == 0)
                            {
                                mcsIrWebProcessDocDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNo, fleetCcyy, fleetNo, suppNo, -1, string.Empty, fleetMm, "", false);
                            }

                            if (mcsIrWebProcessDocDtos.Count > 0)
                            {
                                // A record whose VinId and DocType both equal the all-vehicles
                                // label sets NonCollected, and no further lookup is made.
                                irWebProcessDocDtoDropDownFields = mcsIrWebProcessDocDtos.Where(a => a.VinId == AppResources.lblForAllVehicle && a.DocType == AppResources.lblForAllVehicle).ToList();
                                if (irWebProcessDocDtoDropDownFields.Count == 0)
                                {
                                    // Re-queries for this document's type only, still with an
                                    // empty VIN. The result also replaces the shared list.
                                    mcsIrWebProcessDocDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(accountNo, fleetCcyy, fleetNo, suppNo, -1, item.DocType, fleetMm, "", false);
                                    irWebProcessDocDtoDropDownFields = mcsIrWebProcessDocDtos.Where(a => a.VinId == AppResources.lblForAllVehicle).ToList();
                                    if (irWebProcessDocDtoDropDownFields.Count == 0)
                                    {
                                        // A type-specific record for this exact VIN sets Cancel.
                                        // All-vehicle records for the type take precedence and set
                                        // Save_Upload instead, so at most one of the three flags
                                        // is ever true.
                                        irWebProcessDocDtoDropDownFields = mcsIrWebProcessDocDtos.Where(a => a.DocType == item.DocType && a.VinId == vehDto.VIN).ToList();
                                        if (irWebProcessDocDtoDropDownFields.Count > 0)
                                        {
                                            cancel = true;
                                        }
                                    }
                                    else
                                    {
                                        saveUpload = true;
                                    }
                                }
                                else
                                {
                                    nonCollected = true;
                                }
                                // Serialized after the flag decision, so the client receives
                                // whichever single flag was chosen, or none.
                                document.Add(JsonConvert.SerializeObject(new
                                {
                                    DocNbr = mcsDocDtoConfig.DocNbr,
                                    DocRefNbr = mcsDocDtoConfig.DocRefNbr,
                                    DocStatus = mcsDocDtoConfig.DocStatInd,
                                    DocType = item.DocType.ToString(),
                                    Document = item.DocStatus == Constants.DocumentStatus.SATISFIED || item.DocStatus == Constants.DocumentStatus.SYSTEMCOLLECTED, //When a document is status of SATISFIED or SYSTEMCOLLECTED, the doc image column will be flagged with a check mark
                                    NonCollected = nonCollected,
                                    Save_Upload = saveUpload,
                                    Cancel = cancel,
                                    parameterString = parameter
                                }));
                            }
                            else
                                document.Add(JsonConvert.SerializeObject(new
                                {
                                    DocNbr = mcsDocDtoConfig.DocNbr,
                                    DocRefNbr = mcsDocDtoConfig.DocRefNbr,
                                    DocStatus = mcsDocDtoConfig.DocStatInd,
                                    DocType = item.DocType.ToString(),
                                    Document = item.DocStatus == Constants.DocumentStatus.SATISFIED || item.DocStatus == Constants.DocumentStatus.SYSTEMCOLLECTED, //When a document is status of SATISFIED or SYSTEMCOLLECTED, the doc image column will be flagged with a check mark
                                    NonCollected = nonCollected,
                                    Save_Upload = saveUpload,
                                    Cancel = cancel,
                                    parameterString = parameter
                                }));
                        }
                    }
                    else
                    {
                        // Without a configured record, the status shown is NOTREQUIRED and the
                        // document number and reference come from the linked item rather than the
                        // config.
                        mcsDocDtoConfig = new McsDocumentDto
                        {
                            DocStatInd = Constants.DocumentStatus.NOTREQUIRED
                        };
                        document.Add(JsonConvert.SerializeObject(new
                        {
                            DocNbr = item.DocNbr,
                            DocRefNbr = item.DocRefNbr,
                            DocStatus = mcsDocDtoConfig.DocStatInd,
                            DocType = item.DocType.ToString(),
                            Document = false,
                            NonCollected = false,
                            Save_Upload = false,
                            Cancel = false,
                            parameterString = parameter
                        }));
                    }
                }
                // The last-but-one cell. It is built from the registrantInfo page name and the
                // vehicle's keys, joined with the command separator. Note that here the month
                // comes before the year, the reverse of the parameter string above.
                document.Add(_serviceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.registrantInfo.ToString() + Constants.CmndStrSep + vehicleSupp.AccountNo + Constants.CmndStrSep + vehicleSupp.FleetNo + Constants.CmndStrSep + vehicleSupp.FltExpM + Constants.CmndStrSep + vehicleSupp.FltExpYr + Constants.CmndStrSep + vehicleSupp.SuppNo + Constants.CmndStrSep + vehicleSupp.VehID + Constants.CmndStrSep + (registrant != null ? registrant.UnitNo : "")));
                // Always the string "True", because bool.ToString capitalizes it.
                document.Add(true.ToString());
                documentsArray.Add(document.ToArray());
            }

            // sEcho is echoed back so the grid can match this response to its request.
            var JsonObj = Json(new
            {
                sEcho = param.sEcho,
                recordsFiltered = pagingLength,
                recordsTotal = pagingLength,
                data = documentsArray,
                isTooManyRecords = pagingLength > Convert.ToInt32(UtilSettings.CLIENT_SIDE_MAX_RECORDS),
                blockStartRecordNo = startRecordNbr,
            });
            return JsonObj;
        }

        #region Submit Websubmit Doc Tracking
        /// <summary>
        /// Produces one row per distinct VehId, in the order each VehId first appears. Each row
        /// holds exactly one DocumentVM per DocumentsOrder member, even when the vehicle has no
        /// value object of that type.
        /// </summary>
        private List<DocumentTrackingGridRowVM> DocumentTrackingConvertDocTrackVoToDocTrackVm(List<McsDocumentTrackingVO> documentTrackingVos)
        {
            List<DocumentTrackingGridRowVM> documentTrackings = new List<DocumentTrackingGridRowVM>();
            // Enum.GetNames returns the names sorted by their underlying values, and that sort
            // sets the document column order.
            string[] documentsOrderString = Enum.GetNames(typeof(DocumentsOrder));
            foreach (int vehId in documentTrackingVos.Select(a => a.VehId).Distinct())
            {
                DocumentTrackingGridRowVM documentTracking = new DocumentTrackingGridRowVM();
                // The VIN, plate and plate return date are taken from the first value object of
                // the vehicle; any others are assumed to agree.
                documentTracking.Vin = documentTrackingVos.First(a => a.VehId == vehId).Vin;
                documentTracking.PlateNbr = documentTrackingVos.First(a => a.VehId == vehId).PlateNbr;
                documentTracking.vehId = vehId;
                documentTracking.PlateReturnDate = documentTrackingVos.First(a => a.VehId == vehId).PlateReturnDate;
                documentTracking.PlateReturnDate = Convert.ToDateTime(documentTracking.PlateReturnDate);
                documentTracking.Documents = new List<DocumentVM>();
                for (int i = 0; i <= documentsOrderString.Length - 1; i++)
                {
                    // Each DocumentsOrder name is mapped through DocumentsEnumToConstants to a
                    // stored DocType code to find the first matching value object. The same name
                    // is parsed case-insensitively into DocType. So every DocumentsOrder name must
                    // be a key of that dictionary and a DocType name, or this line throws.
                    documentTracking.Documents.Add(DocumentTrackingGetDocumentVmFromMcsDocumentTrackingVo(documentTrackingVos.FirstOrDefault(a => a.VehId == vehId && a.DocType == DocumentsEnumToConstants[documentsOrderString[i]]), (DocType)Enum.Parse(typeof(DocType), documentsOrderString[i], true)));
                }
                documentTrackings.Add(documentTracking);
            }
            return documentTrackings;
        }

        /// <summary>
        /// Copies number, reference and status from the value object when there is one. DocType is
        /// always set from the argument.
        /// </summary>
        private DocumentVM DocumentTrackingGetDocumentVmFromMcsDocumentTrackingVo(McsDocumentTrackingVO mcsDocumentTrackingVO, DocType docType)
        {
            DocumentVM document = new DocumentVM();
            // A null value object leaves number, reference and status at their defaults, so a
            // vehicle missing that document still gets a typed empty cell.
            if (mcsDocumentTrackingVO != null)
            {
                document.DocNbr = mcsDocumentTrackingVO.DocNbr;
                document.DocRefNbr = mcsDocumentTrackingVO.DocRefNbr;
                document.DocStatInd = mcsDocumentTrackingVO.DocStatus;
            }

            document.DocType = docType;
            return document;
        }
        #endregion Documents
    }
}
