/*
 * Runs a batch renewal from a fixed-width text file. Each line of record type 4 becomes vehicle,
 * registrant and vehicle-supplement DTOs, and its one-letter transaction code decides whether the
 * vehicle is counted as renewed, deleted, added or amended within the fleet's renewal supplement.
 * processRenewalOnBatchMode reads the file and loads one shared SessionContext with each record's
 * account and fleet plus the given expiry. It then looks up the supplement and hands the record to
 * processBatchForVehicle. That method validates the record, calls the vehicle command service,
 * tallies outcomes per account, fleet and year in a dictionary and collects failed records as
 * comma-joined strings. After the last line, generateReportForBatchRenewalOption2 writes both
 * collections into a text report.
 */
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Text;
using System.Transactions;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard;
using Utility.Standard;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Fields are set only in the constructor. Per-run state (the response, the report dictionary
    /// and the error list) lives in locals of processRenewalOnBatchMode and is passed down, so
    /// nothing carries over between runs through the instance.
    /// </summary>
    public class BatchRenewalCommandService : IBatchRenewalCommandService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance. It receives only the debug entry and
        /// exit traces; per-run messages go into BatchResponse.Info instead.
        /// </summary>
        private static readonly AppLogger Applogger = new AppLogger(typeof(BatchRenewalCommandService));
        /// <summary>
        /// Read only by validateForDeletVeh, to get the fleet's effective and expiry dates that
        /// bound a vehicle's delete date.
        /// </summary>
        private readonly FleetDao _fleetDao;
        /// <summary>
        /// Used by the D and C paths to load the stored registrant that belongs to a vehicle
        /// supplement's RegId.
        /// </summary>
        private readonly RegistrantDao _registrantDao;
        private readonly VehicleDao _vehicleDao;
        /// <summary>
        /// Used by the D and C paths to find the stored vehicle supplement for a file record's
        /// vehicle id within the current account, fleet, expiry and supplement number.
        /// </summary>
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly WeightGroupDao _weightGroupDao;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao;
        /// <summary>
        /// Supplies the renewal supplement for each record. Its type, state and session number
        /// decide whether D, A and C records may be applied at all.
        /// </summary>
        private readonly SupplementDao _supplementDao;
        /// <summary>
        /// Maps the supplement's session number to the service transaction id that the command
        /// calls read from the session context.
        /// </summary>
        private readonly ServiceTransDao _serviceTransDao;
        /// <summary>
        /// Its validate method checks add and amend records before any command runs.
        /// </summary>
        private readonly IVehicleQueryService _iVehicleQueryService;
        /// <summary>
        /// Performs the actual delete, insert and amend against the supplement.
        /// </summary>
        private readonly IVehicleCommandService _iVehicleCommandService;
        /// <summary>
        /// All collaborators are injected. The constructor only stores them and does no work.
        /// </summary>
        public BatchRenewalCommandService(FleetDao fleetDao,
            RegistrantDao registrantDao, VehicleDao vehicleDao,
            VehicleSupplementDao vehicleSupplementDao, WeightGroupDao weightGroupDao,
            WeightGroupSelectionDao weightGroupSelectionDao,IVehicleQueryService iVehicleQueryService, SupplementDao supplementDao,
            ServiceTransDao serviceTransDao, IVehicleCommandService iVehicleCommandService)
        {
            this._serviceTransDao = serviceTransDao;
            this._iVehicleCommandService = iVehicleCommandService;
            this._iVehicleQueryService = iVehicleQueryService;
            this._supplementDao = supplementDao;
            this._fleetDao = fleetDao;
            this._registrantDao = registrantDao;
            this._vehicleDao = vehicleDao;
            this._vehicleSupplementDao = vehicleSupplementDao;
            this._weightGroupSelectionDao = weightGroupSelectionDao;
            this._weightGroupDao = weightGroupDao;
        }

        /// <summary>
        /// Returns the response with counters and log text. A record that fails validation is added
        /// to the report's failure list and does not stop the run. The run stops early only when
        /// the caller's errors object reports errors, and it throws when any step raises an
        /// exception.
        /// </summary>
        public BatchResponse processRenewalOnBatchMode(string inTxtFile, short fleetExpMonth, short fleetExpYear, AppErrors errors, SessionContext irpSessionContext)
        {
            // The inputs are recorded on the response with AddPara so they travel with the result.
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.AddPara("inTxtFile", inTxtFile);
            batchResponse.AddPara("fleetExpMonth", fleetExpMonth);
            batchResponse.AddPara("fleetExpYear", fleetExpYear);
            batchResponse.Info.AppendLine("Entered in BatchRenewalQueryService.processRenewalOnBatchMode()");
            // Holds the raw text and, once parsed, the serialized values of the line being worked
            // on, so the catch block can show which record was in progress.
            string currentLine = "";
            // Both collections grow across all lines and are only written out at the end. Report
            // keys look like "000012345,007,2024" and are built in processBatchForVehicle.
            Dictionary<string, BatchRenewalReportDto> reportDict = new Dictionary<string, BatchRenewalReportDto>();
            List<string> errorlist = new List<string>();
            try
            {
                // A blank name is only logged here. File.Exists returns false for a null or empty
                // path, so such a name falls into the missing-file branch below.
                if (StringUtil.isBlank(inTxtFile))
                    batchResponse.Info.AppendLine("File name is null");
                // With no file there is no report, and SuccessFlag is set false; the method still
                // returns normally.
                if (!System.IO.File.Exists(inTxtFile))
                {
                    batchResponse.Info.AppendLine("ERROR : FILE DOES NOT EXIST");
                    batchResponse.SuccessFlag = false;
                
                }
                else
                {
                    // The using block disposes the reader even on the early return or an
                    // exception.
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(inTxtFile))
                    {
                        batchResponse.Info.AppendLine("Following Vehicles could not be processed......");
                        while (!sr.EndOfStream)
                        {
                            string line = sr.ReadLine();
                            // Empty or whitespace-only lines are skipped before parsing and are
                            // not counted in TotalRecords.
                            if (line == null || line.Trim().Length == 0) continue;
                            currentLine = " Raw Data:" + line;
                            // Returns null for any record type other than 4, so header or trailer
                            // lines are passed over without a count or an error entry.
                            BatchRenewalVehicleDto batchRenewalVehicleDto = readBatchTextFile(line);
                            if (batchRenewalVehicleDto is not null)
                            {
                                // The parsed values are appended to currentLine only after a
                                // successful parse, so a parse failure reports just the raw text.
                                currentLine = currentLine + " Data:" + SerializationUtil.InvokeMethods(batchRenewalVehicleDto);
                                // The same session context is overwritten for every record. Its
                                // account, fleet and expiry therefore always describe the current
                                // line, and the command services read them from here.
                                irpSessionContext.setAccountNumber(batchRenewalVehicleDto.getVehicleSupplementDto().getAccountNo());
                                irpSessionContext.setFleetNumber(batchRenewalVehicleDto.getVehicleSupplementDto().getFleetNo());
                                irpSessionContext.setFleetExpCcYy(fleetExpYear);
                                irpSessionContext.setFleetExpMm(fleetExpMonth);
                                // The supplement number is 0 for every record. It feeds the
                                // supplement lookups and the Sup column of the failure list.
                                irpSessionContext.setSupplementNbr(0);
                                irpSessionContext.setUserId(Constants.UserId.BatchProcess);
                                irpSessionContext.setIrpFunction("RWC");

                                // The empty default stays in place if neither lookup branch runs,
                                // so supplementDto is not null at that point unless a lookup
                                // itself returns null.
                                SupplementDto supplementDto = new SupplementDto();
                                // Since the supplement number was just set to 0, the choice rests
                                // on the month alone. For example, fleetExpMonth 6 calls
                                // getSupplement with month 6 and supplement 0, while fleetExpMonth
                                // -1 calls searchSupplementsFor.
                                if (irpSessionContext.getFleetExpMm() != -1 && irpSessionContext.getSupplementNbr() != -1)
                                    supplementDto = _supplementDao.getSupplement(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                                else if (irpSessionContext.getFleetExpMm() == -1 && irpSessionContext.getSupplementNbr() != -1)
                                    supplementDto = _supplementDao.searchSupplementsFor(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());

                                processBatchForVehicle(batchRenewalVehicleDto, fleetExpMonth, fleetExpYear, supplementDto, irpSessionContext, batchResponse, reportDict, errorlist, errors);
                                // When AppUtil.extractErrors finds errors on the caller's errors
                                // object, the method returns at once. No report is written and
                                // SuccessFlag keeps its initial value.
                                if (AppUtil.extractErrors(errors) != null)
                                {
                                    return batchResponse;
                                }
                            }
                        }
                        sr.Close();
                    }
                    // The report is written only when every line was read without an early return
                    // or an exception. A file with no type-4 records still produces a report
                    // holding just the headers.
                    generateReportForBatchRenewalOption2(reportDict, errorlist);
                    batchResponse.SuccessFlag = true;
                }
            }
            catch (Exception e)
            {
                // The logged data is whatever currentLine held when the failure happened, so the
                // record that failed can be identified.
                batchResponse.Info.AppendLine("Data before error:" + currentLine);
                batchResponse.Info.Append("Exception while BatchRenewalQueryService.processRenewalOnBatchMode()" + e.Message);
                batchResponse.InsertException(e);
                // The original exception is kept as the inner exception. On this path the caller
                // receives the exception and not batchResponse, although the finally block below
                // still appends to it.
                throw new Exception("Expeption in BatchRenewalQueryService.processRenewalOnBatchMode():" + e.Message, e);
            }
            finally
            {
                batchResponse.Info.AppendLine("Exiting from BatchRenewalQueryService.processRenewalOnBatchMode()");
            }
            return batchResponse;
        }

        /// <summary>
        /// Reads the record type from the first character and the transaction code from the second.
        /// Only type 4 is turned into a DTO.
        /// </summary>
        public BatchRenewalVehicleDto readBatchTextFile(string currentLine)
        {
            Applogger.debug("Entered BatchRenewalQueryService.readBatchTextFile()");
            BatchRenewalVehicleDto batchRenewalVehicleDto = null;
            // The first character must be a digit: Convert.ToInt32 throws a FormatException for a
            // letter or a space, and Substring throws for a line shorter than two characters.
            // Either exception ends the whole batch through the caller's catch.
            int recordType = Convert.ToInt32(currentLine.Substring(0, 1));
            string transactionCode = currentLine.Substring(1, 1);
            if (recordType == 4)
            {
                //Vehicle Data Record
                batchRenewalVehicleDto = new BatchRenewalVehicleDto();
                batchRenewalVehicleDto.setTransactionCode(transactionCode);
                batchRenewalVehicleDto = setBatchRenewalVehicleDto(batchRenewalVehicleDto, currentLine);
            }

            Applogger.debug("Exiting BatchRenewalQueryService.readBatchTextFile()");
            return batchRenewalVehicleDto;
        }

        /// <summary>
        /// Parses one fixed-width vehicle record. nextLoc is a running offset that each
        /// fetchRecordFromString call advances by the field width, and each "nextLoc +=" step skips
        /// columns that are not read. It then fills every other DTO field with fixed defaults so
        /// the command services receive fully populated objects.
        /// </summary>
        private BatchRenewalVehicleDto setBatchRenewalVehicleDto(BatchRenewalVehicleDto batchRenewalVehicleDto, string readRec)
        {
            Applogger.debug("Entering BatchRenewalQueryService.setBatchRenewalVehicleDto()");
            VehicleSupplementDto vehicleSupplementDto = new VehicleSupplementDto();
            VehicleDto vehicleDto = new VehicleDto();
            RegistrantDto registrantDto = new RegistrantDto();
            // Parsing starts at offset 8, so characters 2 through 7 are never read. The account
            // field then covers offsets 8 to 22, and the fleet field starts at 23.
            int nextLoc = 8;
            // A blank account field throws a FormatException, because Convert.ToInt32 rejects an
            // empty string, and a value above the int range throws an OverflowException. The same
            // holds for the other required numeric fields below.
            int accountNumber = Convert.ToInt32(fetchRecordFromString(ref nextLoc, 15, readRec));
            vehicleSupplementDto.setAccountNo(accountNumber);
            registrantDto.setAccountNo(accountNumber);

            // The field is 12 characters wide but is converted to a short, so any value above
            // 32767 throws an OverflowException.
            short fleetNumber = Convert.ToInt16(fetchRecordFromString(ref nextLoc, 12, readRec));
            vehicleSupplementDto.setFleetNo(fleetNumber);
            registrantDto.setFleetNo(fleetNumber);

            registrantDto.setTin(Convert.ToInt32(fetchRecordFromString(ref nextLoc, 9, readRec)));
            // Skips three unread columns, so the unit number starts at offset 47.
            nextLoc += 3;
            registrantDto.setUnitNo(fetchRecordFromString(ref nextLoc, 9, readRec));
            var wgtGrpNo = fetchRecordFromString(ref nextLoc, 3, readRec);
            // The weight group is optional: after trimming, a blank field becomes 0 instead of
            // failing conversion.
            if (wgtGrpNo.Trim() == "")
            {
                registrantDto.setWgtGrpNo(0);
            }
            else
            {
                registrantDto.setWgtGrpNo(Convert.ToInt32(wgtGrpNo.Trim()));
            }

            // The VIN occupies offsets 59 to 75. It is also used for the VIN column of the failure
            // list.
            vehicleDto.setVin(fetchRecordFromString(ref nextLoc, 17, readRec));
            registrantDto.setPlateNbr(fetchRecordFromString(ref nextLoc, 9, readRec));
            registrantDto.setStkrNbr(fetchRecordFromString(ref nextLoc, 10, readRec));
            vehicleDto.setModelCcYy(fetchRecordFromString(ref nextLoc, 4, readRec));
            vehicleDto.setModelMakeInd(fetchRecordFromString(ref nextLoc, 4, readRec));
            // Skips four unread columns, so the body style starts at offset 107.
            nextLoc += 4;
            vehicleDto.setBodyStyleInd(fetchRecordFromString(ref nextLoc, 2, readRec));
            vehicleDto.setAxles(Convert.ToInt16(fetchRecordFromString(ref nextLoc, 2, readRec)));
            vehicleDto.setSeats(Convert.ToInt16(fetchRecordFromString(ref nextLoc, 2, readRec)));
            vehicleDto.setFuelTypeInd(fetchRecordFromString(ref nextLoc, 1, readRec));
            vehicleSupplementDto.setVehUsedF(fetchRecordFromString(ref nextLoc, 1, readRec));
            // The unladen weight (offsets 115 to 123) and the gross weight (offsets 124 to 132)
            // are both required. A blank value throws.
            vehicleDto.setUnladenWgt(Convert.ToInt32(fetchRecordFromString(ref nextLoc, 9, readRec)));
            registrantDto.setGrossWgtQ(Convert.ToInt32(fetchRecordFromString(ref nextLoc, 9, readRec)));
            // Skips nine unread columns, so the purchase price starts at offset 142.
            nextLoc += 9;
            // The purchase price is required and is parsed with Convert.ToDecimal under the
            // current culture, while the factory price that follows may be blank and then becomes
            // zero.
            registrantDto.PurchaseMUsd = Convert.ToDecimal(fetchRecordFromString(ref nextLoc, 6, readRec));
            var factoryPrice = fetchRecordFromString(ref nextLoc, 6, readRec);
            if (factoryPrice != null && factoryPrice != "" && !factoryPrice.isBlank() && !factoryPrice.isEmpty())
            {
                registrantDto.setFactoryPrice(Convert.ToDecimal(factoryPrice));
            }
            else
            {
                registrantDto.setFactoryPrice(0.0m);
            }

            // Dates in this layout are eight characters, read as year (positions 0 to 3), month (4
            // and 5) and day (6 and 7). A non-blank value must be exactly eight digits forming a
            // real date, or Substring or the DateTime constructor throws.
            var purchaseDate = fetchRecordFromString(ref nextLoc, 8, readRec);
            DateTime purchaseDt;
            if (purchaseDate != "" && purchaseDate != null && !purchaseDate.isEmpty() && !purchaseDate.isBlank())
            {
                purchaseDt = new DateTime(Convert.ToInt32(purchaseDate.Substring(0, 4)),
                                                            Convert.ToInt32(purchaseDate.Substring(4, 2)),
                                                            Convert.ToInt32(purchaseDate.Substring(6, 2)));
            }
            else
            {
                // DateTime.MinValue stands for no date throughout these DTOs. validateForDeletVeh
                // relies on this for the delete date.
                purchaseDt = DateTime.MinValue;
            }

            registrantDto.setPurDt(purchaseDt);

            // The lease date occupies offsets 162 to 169 and follows the same rule as the purchase
            // date.
            var leaseEffDate = fetchRecordFromString(ref nextLoc, 8, readRec);
            DateTime leaseDt;
            if (leaseEffDate != "" && leaseEffDate != null && !leaseEffDate.isEmpty() && !leaseEffDate.isBlank())
            {
                leaseDt = new DateTime(Convert.ToInt32(leaseEffDate.Substring(0, 4)),
                                                            Convert.ToInt32(leaseEffDate.Substring(4, 2)),
                                                            Convert.ToInt32(leaseEffDate.Substring(6, 2)));
            }
            else
            {
                leaseDt = DateTime.MinValue;
            }
            registrantDto.setLeaseDt(leaseDt);
            // Skips ten unread columns, so the sales tax flag starts at offset 180.
            nextLoc += 10;
            vehicleSupplementDto.setSalesTaxF(fetchRecordFromString(ref nextLoc, 2, readRec));
            nextLoc += 3;
            // The registration effective date occupies offsets 185 to 192.
            var regEffDate = fetchRecordFromString(ref nextLoc, 8, readRec);
            DateTime regEffDt;
            if (regEffDate != "" && regEffDate != null && !regEffDate.isEmpty() && !regEffDate.isBlank())
            {
                regEffDt = new DateTime(Convert.ToInt32(regEffDate.Substring(0, 4)),
                                                            Convert.ToInt32(regEffDate.Substring(4, 2)),
                                                            Convert.ToInt32(regEffDate.Substring(6, 2)));
            }
            else
            {
                regEffDt = DateTime.MinValue;
            }
            registrantDto.setRegEffDt(regEffDt);
            nextLoc += 3;
            // The title number occupies offsets 196 to 212. The ten columns after it are skipped.
            registrantDto.setTitleNo(fetchRecordFromString(ref nextLoc, 17, readRec));
            nextLoc += 10;
            // The USDOT number occupies offsets 223 to 234 and is required, so a blank field
            // throws. The extra Trim has no effect because the fetched value is already trimmed.
            registrantDto.setUsdotNo(Convert.ToInt32(fetchRecordFromString(ref nextLoc, 12, readRec).Trim()));
            nextLoc += 1;
            vehicleSupplementDto.setTmpAuthF(fetchRecordFromString(ref nextLoc, 1, readRec));
            nextLoc += 2;
            registrantDto.setTitleJur(fetchRecordFromString(ref nextLoc, 2, readRec));
            // The owner name takes 35 characters, from offset 241 to 275.
            registrantDto.OwnerName = fetchRecordFromString(ref nextLoc, 35, readRec);
            vehicleSupplementDto.setCalrarioF(fetchRecordFromString(ref nextLoc, 1, readRec));
            vehicleSupplementDto.setCalrarioTrlF(fetchRecordFromString(ref nextLoc, 1, readRec));
            vehicleSupplementDto.setRalrorelSpecialTrkInd(fetchRecordFromString(ref nextLoc, 1, readRec));
            // The vehicle id at offsets 279 to 288 may be blank and then becomes 0. The D and C
            // paths use it to find the stored vehicle supplement.
            var vehId = fetchRecordFromString(ref nextLoc, 10, readRec);
            if (vehId != null && vehId != "" && !vehId.isEmpty() && !vehId.isBlank())
            {
                vehicleDto.setVehId(Convert.ToInt32(vehId.Trim()));
                vehicleSupplementDto.setVehId(Convert.ToInt32(vehId.Trim()));
                registrantDto.setVehId(Convert.ToInt32(vehId.Trim()));
            }
            else
            {
                vehicleDto.setVehId(0);
                vehicleSupplementDto.setVehId(0);
                registrantDto.setVehId(0);
            }

            // Skips nine unread columns, so the delete date starts at offset 298.
            nextLoc += 9;
            var delDate = fetchRecordFromString(ref nextLoc, 10, readRec);
            DateTime delDt;
            if (delDate != "" && delDate != null && !delDate.isEmpty() && !delDate.isBlank())
            {
                // Unlike the eight-digit dates above, the delete date is ten characters wide and
                // is parsed by StringUtil.ConvertToDateTime, whose accepted format is defined
                // there.
                delDt = StringUtil.ConvertToDateTime(delDate);
            }
            else
            {
                delDt = DateTime.MinValue;
            }
            vehicleSupplementDto.setDelDt(delDt);

            vehicleSupplementDto.setDelReasonInd(fetchRecordFromString(ref nextLoc, 1, readRec));

            // The combined-axle count at offsets 309 and 310 is trimmed before the length check,
            // so both an all-space field and an empty one take the default.
            var combinedAxles = fetchRecordFromString(ref nextLoc, 2, readRec).Trim();
            combinedAxles = combinedAxles.Length == 0 ? "6" : combinedAxles; // default value
            vehicleDto.setCombinedAxles(Convert.ToInt16(combinedAxles));

            // Color takes every character from offset 311 to the end of the line. Any line shorter
            // than 311 characters has already thrown in an earlier fetch, and a line of exactly
            // 311 characters gives an empty color.
            vehicleDto.setColor(fetchRecordFromString(ref nextLoc, readRec.Length - nextLoc, readRec));
            // The fields from here on do not come from the file. Timestamps use the current time,
            // the issue and effective dates use today, and text fields are set empty so no field
            // reaches the services unset.
            vehicleDto.setLastUpdUserId("");
            vehicleDto.setLastUpdTs(DateTime.Now);
            vehicleDto.setVehicleSrvcTs(DateTime.Now);
            registrantDto.setRegIssDt(DateTime.Now.Date);
            registrantDto.setTmpAuthIssDt(DateTime.Now.Date);
            registrantDto.setTmpAuthEffDt(DateTime.Now.Date);
            registrantDto.setTmpAuthExpDt(DateTime.Now.Date);
            registrantDto.setFirstOperatedDt(DateTime.Now.Date);
            registrantDto.setOutOfStateDt(DateTime.Now.Date);
            registrantDto.setDealerDt(DateTime.Now.Date);
            registrantDto.setCabCardIssDt(DateTime.Now.Date);
            registrantDto.setShipmentDt(DateTime.Now.Date);
            registrantDto.setStkrCcYy("");
            registrantDto.setRegSttsCd("");
            registrantDto.setLastUpdUserId("");
            registrantDto.setLastUpdTs(DateTime.Now);
            registrantDto.setTaxIdType("");

            // The supplement flags start out blank except for MCO, override and more-docs (N) and
            // the title flag (O). The sequence number starts at 1; only the add path sends these
            // defaults on as they are.
            vehicleSupplementDto.setCabCardF("");
            vehicleSupplementDto.setCabCardPrintf("");
            vehicleSupplementDto.setInvAssignf("");
            vehicleSupplementDto.setAdmF("");
            vehicleSupplementDto.setPlateReturnedF("");
            vehicleSupplementDto.setTfrPlateType("");
            vehicleSupplementDto.setTfrPlateCcYy("");
            vehicleSupplementDto.setTfrFrmFleetCcYy(0);
            vehicleSupplementDto.setTfrFrmFleetMm(0);
            vehicleSupplementDto.setNewPlateF("");
            vehicleSupplementDto.setNewStkrF("");
            vehicleSupplementDto.setPersonalizedF("");
            vehicleSupplementDto.setMfrmUpdtF("");
            vehicleSupplementDto.setMfrmPayId("");
            vehicleSupplementDto.setOldMfrmPayId("");
            vehicleSupplementDto.setDistinctiveTagF("");
            vehicleSupplementDto.setWgtIncrsF("");
            vehicleSupplementDto.setTfr180DayF("");
            vehicleSupplementDto.setTfrPlateNbr("");
            vehicleSupplementDto.setTfrFrmAcNbr(0);
            vehicleSupplementDto.setTfrFrmFleetNbr(0);
            vehicleSupplementDto.setTfrFrmSupNbr(0);
            vehicleSupplementDto.setCntyPlateNbr("");
            vehicleSupplementDto.setCntyPlateType("");
            vehicleSupplementDto.setSrvcTypeInd("");
            vehicleSupplementDto.setVehSupEffDt(DateTime.Now.Date);
            vehicleSupplementDto.setCreateTs(DateTime.Now);
            vehicleSupplementDto.setCreateUserId("");
            vehicleSupplementDto.setLastUpdTs(DateTime.Now);
            vehicleSupplementDto.setLastUpdUserId("");
            vehicleSupplementDto.setMcoF("N");
            vehicleSupplementDto.setOverrideF("N");
            vehicleSupplementDto.setMoreDocsF("N");
            vehicleSupplementDto.setComments("");
            vehicleSupplementDto.setBackRegExpCcYyMm(DateTime.MinValue);
            vehicleSupplementDto.setBackWgt(0);
            vehicleSupplementDto.setBackMonthQ(0);
            vehicleSupplementDto.setRegExpCcYyMm("");
            vehicleSupplementDto.setRegMonthQ(0);
            vehicleSupplementDto.setCntyWgt(0);
            vehicleSupplementDto.setSafeF("");
            vehicleSupplementDto.setAdvalorenF("");
            vehicleSupplementDto.setNonUseF("");
            vehicleSupplementDto.setCitationF("");
            vehicleSupplementDto.setChngOwnerF("");
            vehicleSupplementDto.setTitleF("O");
            vehicleSupplementDto.setFedVehUseTaxF("");
            vehicleSupplementDto.setChngSupEffDTF("");
            vehicleSupplementDto.setOtherDocF("");
            vehicleSupplementDto.setTmpAuthDaysNbr(0);
            vehicleSupplementDto.setCreditMm(0);
            vehicleSupplementDto.setSeqNo(1);
            vehicleSupplementDto.setFeeCompInd("");
            vehicleSupplementDto.setCabCardReturnF("");

            // The three DTOs are attached only after all parsing has succeeded. An exception
            // part-way through leaves the caller with no DTO at all.
            batchRenewalVehicleDto.setVehicleSupplementDto(vehicleSupplementDto);
            batchRenewalVehicleDto.setVehicleDto(vehicleDto);
            batchRenewalVehicleDto.setRegistrantDto(registrantDto);

            Applogger.debug("Exiting BatchRenewalQueryService.setBatchRenewalVehicleDto()");
            return batchRenewalVehicleDto;
        }

        /// <summary>
        /// Builds the report as a list of lines: a summary table with one row per account, fleet
        /// and year key, then a failure table when any record failed. It writes them in one call.
        /// </summary>
        private void generateReportForBatchRenewalOption2(Dictionary<string, BatchRenewalReportDto> reportDict, List<string> errorList)
        {
            // The base path comes from settings. The report goes under BatchRenewal in a subfolder
            // named for the current day.
            string outputPath = Constants.UtilSettings.OutPutPath;
            // Reports go into one folder per day. The file name uses a 24-hour clock (HH) to the
            // second, so two runs in the same second produce the same name. WriteAllLines then
            // overwrites the earlier file.
            string filePath = outputPath + "/BatchRenewal/" + DateTime.Now.ToString("MM-dd-yyyy");
            string fileName = "BatchRenewalReport_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".txt";
            if (!System.IO.Directory.Exists(filePath))
            {
                // CreateDirectory also creates any missing parent folders, so the BatchRenewal
                // folder need not exist beforehand.
                System.IO.Directory.CreateDirectory(filePath);
            }
            string fullFilePath = filePath + "/" + fileName;

            //write to file logic
            StringBuilder sb = new StringBuilder();
            List<string> writeList = new List<string>();

            writeList.Add(("Summary Report"));
            // Each header is right-aligned to the same width as its data column below, with single
            // spaces between, so rows line up as long as the values fit. PadLeft never truncates,
            // so a longer value shifts the rest of that row.
            sb.Append("Acc Nbr".PadLeft(9));
            sb.Append(" ".PadLeft(1));
            sb.Append("Fl Nbr".PadLeft(6));
            sb.Append(" ".PadLeft(1));
            sb.Append("Year".PadLeft(4));
            sb.Append(" ".PadLeft(1));
            sb.Append("Renewed".PadLeft(7));
            sb.Append(" ".PadLeft(1));
            sb.Append("Add".PadLeft(3));
            sb.Append(" ".PadLeft(1));
            sb.Append("Del".PadLeft(3));
            sb.Append(" ".PadLeft(1));
            sb.Append("Amend".PadLeft(5));
            sb.Append(" ".PadLeft(1));
            sb.Append("AddFail".PadLeft(7));
            sb.Append(" ".PadLeft(1));
            sb.Append("DelFail".PadLeft(7));
            sb.Append(" ".PadLeft(1));
            sb.Append("AmendFail".PadLeft(9));
            sb.Append(" ".PadLeft(1));

            writeList.Add((sb.ToString()));
            // The key's three parts are already zero-padded, for example "000012345,007,2024", so
            // the account fills its nine-character column exactly and the fleet's three digits are
            // right-aligned in six.
            foreach (KeyValuePair<string, BatchRenewalReportDto> kvp in reportDict)
            {
                sb = new StringBuilder();
                var arr = kvp.Key.Split(',');
                sb.Append(arr[0].PadLeft(9));
                sb.Append(" ".PadLeft(1));
                sb.Append(arr[1].PadLeft(6));
                sb.Append(" ".PadLeft(1));
                sb.Append(arr[2].PadLeft(4));
                sb.Append(" ".PadLeft(1));
                // Renewed counts R records. The other six columns come from
                // IncrementFailedOrSuccess, so together they show each code's successes and
                // failures for the key.
                sb.Append(kvp.Value.Renewed.ToString().PadLeft(7));
                sb.Append(" ".PadLeft(1));
                sb.Append(kvp.Value.Added.ToString().PadLeft(3));
                sb.Append(" ".PadLeft(1));
                sb.Append(kvp.Value.Deleted.ToString().PadLeft(3));
                sb.Append(" ".PadLeft(1));
                sb.Append(kvp.Value.Amended.ToString().PadLeft(5));
                sb.Append(" ".PadLeft(1));
                sb.Append(kvp.Value.FailAdd.ToString().PadLeft(7));
                sb.Append(" ".PadLeft(1));
                sb.Append(kvp.Value.FailDelete.ToString().PadLeft(7));
                sb.Append(" ".PadLeft(1));
                sb.Append(kvp.Value.FailAmend.ToString().PadLeft(9));
                sb.Append(" ".PadLeft(1));
                writeList.Add((sb.ToString()));
            }

            // The failure section, including its blank separator line and headers, appears only
            // when at least one record failed.
            if (errorList.Count is not 0)
            {
                writeList.Add(("").ToString());
                writeList.Add(("Follwing records failed.").ToString());
                sb = new StringBuilder();
                sb.Append("Acc Nbr".PadLeft(9));
                sb.Append(" ".PadLeft(1));
                sb.Append("Fl Nbr".PadLeft(6));
                sb.Append(" ".PadLeft(1));
                sb.Append("Year".PadLeft(4));
                sb.Append(" ".PadLeft(1));
                sb.Append("Sup".PadLeft(3));
                sb.Append(" ".PadLeft(1));
                sb.Append("VIN".PadLeft(17));
                sb.Append(" ".PadLeft(1));
                sb.Append("Unit".PadLeft(9));
                sb.Append(" ".PadLeft(1));
                sb.Append("Opp".PadLeft(3));
                sb.Append(" ".PadLeft(1));
                // Reason is the only left-aligned column. PadRight keeps the header text at the
                // start of its column.
                sb.Append("Reason".PadRight(15));
                writeList.Add((sb.ToString()));
                foreach (var line in errorList)
                {
                    sb = new StringBuilder();
                    // Error entries are built with eight comma-separated fields, the last being
                    // the reason. The split stops at eight parts, so a reason that itself contains
                    // commas is kept whole.
                    var arr = line.Split(new[] { ',' }, 8);

                    sb.Append(arr[0].PadLeft(9));
                    sb.Append(" ".PadLeft(1));
                    sb.Append(arr[1].PadLeft(6));
                    sb.Append(" ".PadLeft(1));
                    sb.Append(arr[2].PadLeft(4));
                    sb.Append(" ".PadLeft(1));
                    sb.Append(arr[3].PadLeft(3));
                    sb.Append(" ".PadLeft(1));
                    sb.Append(arr[4].PadLeft(17));
                    sb.Append(" ".PadLeft(1));
                    sb.Append(arr[5].PadLeft(9));
                    sb.Append(" ".PadLeft(1));
                    sb.Append(arr[6].PadLeft(3));
                    sb.Append(" ".PadLeft(1));
                    sb.Append(arr[7].PadRight(15));
                    writeList.Add((sb.ToString()));
                }
            }
            // WriteAllLines creates the file or replaces its contents and closes it before
            // returning.
            System.IO.File.WriteAllLines(fullFilePath, writeList.ToArray());
        }

        /// <summary>
        /// Applies one parsed record to the fleet's renewal supplement and records the outcome. R
        /// is counted directly, while D, A and C first require a supplement that exists, has type
        /// RWC and state O. Any non-blank failedReason at the end turns the record into a failure
        /// entry.
        /// </summary>
        private void processBatchForVehicle(BatchRenewalVehicleDto batchRenewalVehicleDto,
            short fleetExpMonth, short fleetExpYear,
            SupplementDto supplementDto, SessionContext irpSessionContext,
            BatchResponse batchResponse, Dictionary<string, BatchRenewalReportDto> reportDict,
            List<string> errorlist, AppErrors irpErrors)
        {
            Applogger.debug("Entered in BatchRenewalQueryService.processBatchForVehicle()");
            // Both lists stay null and are passed as they are to the insert and amend commands.
            List<CommentDtoVO> comments = null;
            List<VehiclePermitCreditDto> addlCreditVec = null;

            // The key groups records by account, fleet and expiry year. For example, account
            // 12345, fleet 7 and year 2024 give "000012345,007,2024".
            // generateReportForBatchRenewalOption2 splits on these commas to fill the first three
            // columns.
            var key = $"{batchRenewalVehicleDto.getVehicleSupplementDto().getAccountNo().ToString("000000000")},"
                + $"{batchRenewalVehicleDto.getVehicleSupplementDto().getFleetNo().ToString("000")},{fleetExpYear.ToString("0000")}";

            // The first record for a key creates its counter object, and later records with the
            // same key add to it.
            var value = reportDict.ContainsKey(key) ? reportDict[key] : null;

            if (value is null)
            {
                value = new BatchRenewalReportDto();
                reportDict.Add(key, value);
            }
            // Every record that reaches this method is counted, whether it succeeds, fails or has
            // an unknown code.
            batchResponse.TotalRecords++;
            // The comparison ignores case here and for A, D and C below. IncrementFailedOrSuccess
            // also ignores case, so a lower-case a, d or c is counted in the per-type columns.
            if (batchRenewalVehicleDto.getTransactionCode().EqualsIgnoreCase("R"))
            {
                // A renewal record is counted as a success without checking the supplement or
                // calling any service. It never appears in the failure list.
                value.Renewed++;
                batchResponse.SuccessRecords++;
            }
            else
            {
                // Stays empty on success. Each check or service failure below sets it, and a later
                // assignment replaces an earlier one.
                string failedReason = "";
                if (supplementDto is null)
                    failedReason = "Sup not found";
                else if (false == supplementDto.getSuppTypeInd().EqualsIgnoreCase("RWC"))
                    failedReason = "Sup type not renewal";
                else if (false == supplementDto.getSuppStateInd().EqualsIgnoreCase("O"))
                    failedReason = "Sup is not open";
                else
                {
                    // The session number and the transaction id derived from it are stored on the
                    // shared session context, where the command services read them.
                    irpSessionContext.setSessionNbr(supplementDto.getSessionNbr());
                    int transactionId = _serviceTransDao.getOldServiceTransId(irpSessionContext.getSessionNbr());
                    irpSessionContext.setTransectionId(transactionId);

                    // The supplement's effective date is written into the parsed DTO. Only the add
                    // path passes this DTO on, because delete and amend load the stored vehicle
                    // supplement instead.
                    batchRenewalVehicleDto.getVehicleSupplementDto().setVehSupEffDt(supplementDto.getSuppEffDate());

                    if (batchRenewalVehicleDto.getTransactionCode().EqualsIgnoreCase("D"))
                    {
                        irpSessionContext.setVehSupp("DEV");
                        // The stored record is found by the session's account, fleet, expiry and
                        // supplement number plus the vehicle id from the file. A blank id in the
                        // file was parsed as 0.
                        VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(irpSessionContext.getAccountNumber(),
                                irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(),
                                irpSessionContext.getSupplementNbr(), batchRenewalVehicleDto.getVehicleSupplementDto().getVehId());

                        RegistrantDto registrantDto = null;
                        VehicleDto vehicleDto = null;
                        // The registrant and vehicle are loaded only when the vehicle supplement
                        // exists. The file's delete date and reason then replace the stored ones
                        // before validation.
                        if(vehicleSupplementDto != null)
                        {
                            registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                            vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());
                            vehicleSupplementDto.setDelDt(batchRenewalVehicleDto.getVehicleSupplementDto().getDelDt());
                            vehicleSupplementDto.setDelReasonInd(batchRenewalVehicleDto.getVehicleSupplementDto().getDelReasonInd());
                        }
                        
                        // Validation can change the vehicle supplement before the delete: it fills
                        // in a blank reason and a missing delete date.
                        irpErrors = validateForDeletVeh(vehicleSupplementDto, supplementDto, vehicleDto, registrantDto);
                        if (irpErrors.extractErrors() != null)
                        {
                            failedReason = irpErrors.extractErrors().extractStringWithComma();
                        }
                        else
                        {
                            // Runs only when validation reported nothing. The same errors object
                            // is passed in so the command can add its own errors, which are
                            // checked next.
                            _iVehicleCommandService.devSupplementForRenewal(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto, "", irpErrors);

                            if(irpErrors.extractErrors() != null)
                            {
                                // The command's errors become the failed reason, so the record
                                // is listed and counted as a failed delete.
                                failedReason = irpErrors.extractErrors().extractStringWithComma();
                            }
                        }
                    }
                    else if (batchRenewalVehicleDto.getTransactionCode().EqualsIgnoreCase("A"))
                    {
                        irpSessionContext.setVehSupp("AVE");
                        // The add path works on the DTOs parsed from the file, stamped with the
                        // run's fleet expiry and supplement number 0.
                        VehicleSupplementDto vehicleSupplementDto = batchRenewalVehicleDto.getVehicleSupplementDto();
                        vehicleSupplementDto.setFltExpCcYy(fleetExpYear);
                        vehicleSupplementDto.setFltExpMm(fleetExpMonth);

                        RegistrantDto registrantDto = batchRenewalVehicleDto.getRegistrantDto();
                        registrantDto.setFltExpCcYy(fleetExpYear);
                        registrantDto.setFltExpMm(fleetExpMonth);
                        registrantDto.setSupNo(0);

                        irpErrors = _iVehicleQueryService.validate(batchRenewalVehicleDto.getVehicleDto(), registrantDto, vehicleSupplementDto, irpSessionContext, "N", "");
                        // The add fails only when errors are extracted and the error array is
                        // non-empty.
                        if (irpErrors.extractErrors() != null && irpErrors.getIrpError().Length != 0)
                        {
                            failedReason = irpErrors.extractErrors().extractStringWithComma();
                        }
                        else
                        {
                            List<DocumentsVo> documentsList = new List<DocumentsVo>();
                            // Nothing is read back from insertVehicle. The record counts as added
                            // unless the call throws, and a throw ends the whole batch through the
                            // caller's catch.
                            _iVehicleCommandService.insertVehicle(irpSessionContext, batchRenewalVehicleDto.getVehicleDto(), registrantDto, vehicleSupplementDto, addlCreditVec, irpSessionContext.IPAddress,
                          comments, new List<McsIrRegOwnerAddrDto>(), new VehicleSuppFeeDto(), documentsList, null, null, string.Empty);
                        }

                    }
                    else if (batchRenewalVehicleDto.getTransactionCode().EqualsIgnoreCase("C"))
                    {
                        irpSessionContext.setVehSupp("CVF");
                        VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(irpSessionContext.getAccountNumber(),
                                irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(),
                                irpSessionContext.getSupplementNbr(), batchRenewalVehicleDto.getVehicleSupplementDto().getVehId());

                        // Without a stored vehicle supplement the amend stops here, and no
                        // registrant or vehicle lookup is made.
                        if (vehicleSupplementDto is null)
                        {
                            failedReason = "Vehicle not found.";
                        }
                        else
                        {
                            // Only the flags read from the file and the supplement's expiry year
                            // are copied onto the stored record. Its other stored values stay as
                            // they were.
                            vehicleSupplementDto.setFltExpCcYy(supplementDto.getFltExpCcYy());
                            vehicleSupplementDto.setVehUsedF(batchRenewalVehicleDto.getVehicleSupplementDto().getVehUsedF());
                            vehicleSupplementDto.setSalesTaxF(batchRenewalVehicleDto.getVehicleSupplementDto().getSalesTaxF());
                            vehicleSupplementDto.setTmpAuthF(batchRenewalVehicleDto.getVehicleSupplementDto().getTmpAuthF());
                            vehicleSupplementDto.setCalrarioF(batchRenewalVehicleDto.getVehicleSupplementDto().getCalrarioF());
                            vehicleSupplementDto.setCalrarioTrlF(batchRenewalVehicleDto.getVehicleSupplementDto().getCalrarioTrlF());
                            vehicleSupplementDto.setRalrorelSpecialTrkInd(batchRenewalVehicleDto.getVehicleSupplementDto().getRalrorelSpecialTrkInd());
                            vehicleSupplementDto.setLastUpdTs(DateTime.Now);

                            // The registrant fields taken from the file replace the stored ones,
                            // while the registrant's other stored values stay as loaded.
                            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                            if (registrantDto != null)
                            {
                                registrantDto.setFltExpCcYy(supplementDto.getFltExpCcYy());
                                registrantDto.setPlateNbr(batchRenewalVehicleDto.getRegistrantDto().getPlateNbr());
                                registrantDto.setStkrNbr(batchRenewalVehicleDto.getRegistrantDto().getStkrNbr());
                                registrantDto.setGrossWgtQ(batchRenewalVehicleDto.getRegistrantDto().getGrossWgtQ());
                                registrantDto.PurchaseMUsd = batchRenewalVehicleDto.getRegistrantDto().PurchaseMUsd;
                                registrantDto.setFactoryPrice(batchRenewalVehicleDto.getRegistrantDto().getFactoryPrice());
                                registrantDto.setPurDt(batchRenewalVehicleDto.getRegistrantDto().getPurDt());
                                registrantDto.setLeaseDt(batchRenewalVehicleDto.getRegistrantDto().getLeaseDt());
                                registrantDto.setRegEffDt(batchRenewalVehicleDto.getRegistrantDto().getRegEffDt());
                                registrantDto.setTitleNo(batchRenewalVehicleDto.getRegistrantDto().getTitleNo());
                                registrantDto.setUnitNo(batchRenewalVehicleDto.getRegistrantDto().getUnitNo());
                                registrantDto.setUsdotNo(batchRenewalVehicleDto.getRegistrantDto().getUsdotNo());
                                registrantDto.setTin(batchRenewalVehicleDto.getRegistrantDto().getTin());
                                registrantDto.setOwnerName(batchRenewalVehicleDto.getRegistrantDto().getOwnerName());
                                registrantDto.GrossWgtKgs = batchRenewalVehicleDto.getRegistrantDto().GrossWgtKgs;
                                registrantDto.setLastUpdTs(DateTime.Now);
                            }
                            else
                            {
                                failedReason = "Could not found RegistrantDto for RegId: " + vehicleSupplementDto.getRegId();
                            }

                            // The vehicle is loaded by the stored record's id and sequence number,
                            // and only the descriptive fields from the file replace the stored
                            // values.
                            VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());
                            if (vehicleDto != null)
                            {
                                vehicleDto.setModelCcYy(batchRenewalVehicleDto.getVehicleDto().getModelCcYy());
                                vehicleDto.setModelMakeInd(batchRenewalVehicleDto.getVehicleDto().getModelMakeInd());
                                vehicleDto.setBodyStyleInd(batchRenewalVehicleDto.getVehicleDto().getBodyStyleInd());
                                vehicleDto.setAxles(batchRenewalVehicleDto.getVehicleDto().getAxles());
                                vehicleDto.setSeats(batchRenewalVehicleDto.getVehicleDto().getSeats());
                                vehicleDto.setFuelTypeInd(batchRenewalVehicleDto.getVehicleDto().getFuelTypeInd());
                                vehicleDto.setUnladenWgt(batchRenewalVehicleDto.getVehicleDto().getUnladenWgt());
                                vehicleDto.setCombinedAxles(batchRenewalVehicleDto.getVehicleDto().getCombinedAxles());
                                vehicleDto.setColor(batchRenewalVehicleDto.getVehicleDto().getColor().Trim());
                                vehicleDto.setLastUpdTs(DateTime.Now);
                            }
                            else
                            {
                                failedReason = "Could not found VehicleDto for VehId: "
                                        + vehicleSupplementDto.getVehId()
                                        + " and SeqNo: " + vehicleSupplementDto.getSeqNo();
                            }


                            // Validation runs whether or not the lookups above succeeded. When it
                            // reports errors, its message replaces any earlier failed reason.
                            irpErrors = _iVehicleQueryService.validate(vehicleDto, registrantDto, vehicleSupplementDto, irpSessionContext, "N", "");
                            if (irpErrors.extractErrors() != null)
                            {
                                failedReason = irpErrors.extractErrors().extractStringWithComma();
                            }
                            else
                            {
                                List<DocumentsVo> documentsList = new List<DocumentsVo>();
                                VehicleSuppFeeDto vehicleSuppFeeDto = new VehicleSuppFeeDto();
                                // As with insert, the amend command's outcome is not checked here.
                                // Only an exception would stop the batch.
                                _iVehicleCommandService.amfSupplementForRenewal(irpSessionContext, vehicleDto, registrantDto, vehicleSupplementDto, vehicleSuppFeeDto,
                                    irpSessionContext.IPAddress, comments, documentsList, null, null, null, string.Empty);
                            }
                        }
                    }
                    else
                    {
                        // Any code other than R, D, A or C, in either case, fails with this
                        // reason. IncrementFailedOrSuccess changes no counter for such a code, so
                        // the record shows only in the failure list.
                        failedReason = "Invalid transaction code";
                    }

                }

                // A reason made only of spaces counts as no failure.
                if (failedReason.Trim() != "")
                {
                    // Builds the eight comma-separated fields that the report splits. The
                    // supplement number comes from the session context and is always 0 here, so it
                    // prints as "000".
                    errorlist.Add($"{irpSessionContext.getAccountNumber().ToString("000000000")},{irpSessionContext.getFleetNumber().ToString("000")},"
                        + $"{irpSessionContext.getFleetExpCcYy().ToString("0000")},{irpSessionContext.getSupplementNbr().ToString("000")},"
                        + $"{batchRenewalVehicleDto.getVehicleDto().getVin().PadLeft(17)},{batchRenewalVehicleDto.getRegistrantDto().getUnitNo().PadLeft(9)},{batchRenewalVehicleDto.getTransactionCode()},{failedReason}");

                    // Fails are counted per code. SuccessRecords is raised only on the success
                    // branch, so TotalRecords minus SuccessRecords gives the failures.
                    IncrementFailedOrSuccess(batchRenewalVehicleDto, value, false);
                }
                else
                {
                    IncrementFailedOrSuccess(batchRenewalVehicleDto, value, true);
                    batchResponse.SuccessRecords++;
                }

                // Sits inside the non-R branch, so renewal records produce only the entry trace.
                Applogger.debug("Exiting from BatchRenewalQueryService.processBatchForVehicle()");
            }
        }

        /// <summary>
        /// Returns the field of width toBeAdd starting at offset i, trimmed, and advances i by the
        /// full width regardless of trimming. For example, i = 8 and width 15 read offsets 8 to 22
        /// and leave i at 23.
        /// </summary>
        private string fetchRecordFromString(ref int i, int toBeAdd, string parentString)
        {
            string fetched = "";
            // Substring throws an ArgumentOutOfRangeException when the line ends before the field
            // does, so every record must reach at least the last fixed field.
            fetched = parentString.Substring(i, toBeAdd).Trim();
            i = i + toBeAdd;
            return fetched;
        }

        /// <summary>
        /// Collects every problem in one AppErrors instead of stopping at the first. It also fills
        /// in defaults on the vehicle supplement that the delete command then uses.
        /// </summary>
        private AppErrors validateForDeletVeh(VehicleSupplementDto vehicleSupplementDto, 
            SupplementDto supplementDto, VehicleDto vehicleDto, RegistrantDto registrantDto)
        {
            AppErrors appErrors = new AppErrors();
            FleetDto fleetDto = null;
            // A missing vehicle supplement gives a single error, and no other check runs.
            if (vehicleSupplementDto is null)
            {
                appErrors.addAppError(new AppError("Vehicle not found"));
            }
            else
            {
                // The fleet is fetched with the supplement's account, fleet and expiry. Its dates
                // bound the allowed delete date.
                fleetDto = _fleetDao.fetchFleet(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm());
                // A blank reason from the file becomes N.
                if (vehicleSupplementDto.getDelReasonInd() is null || vehicleSupplementDto.getDelReasonInd() == "")
                {
                    vehicleSupplementDto.setDelReasonInd("N");
                }
                // A missing delete date is replaced by the fleet's effective date, which makes it
                // valid. A given date must fall between the fleet's effective date and its expiry
                // date, built from the fleet's year, month and day, with both ends allowed.
                if (vehicleSupplementDto.getDelDt() == DateTime.MinValue)
                {
                    vehicleSupplementDto.setDelDt(fleetDto.getFltEffDate());
                }
                else if (vehicleSupplementDto.getDelDt() < fleetDto.getFltEffDate())
                {
                    appErrors.addAppError(new AppError("Delete date can not be before fleet effective date."));
                }
                else if (vehicleSupplementDto.getDelDt() > new DateTime(fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), fleetDto.getFltExpDay()))
                {
                    appErrors.addAppError(new AppError("Delete date can not be after fleet expiry date."));
                }
                // The vehicle and registrant checks run independently of the date checks, so one
                // call can return several errors.
                if (vehicleDto is null)
                {
                    appErrors.addAppError(new AppError("Could not found VehicleDto for VehId: "
                                    + vehicleSupplementDto.getVehId()
                                    + " and SeqNo: " + vehicleSupplementDto.getSeqNo()));
                }
                if (registrantDto is null)
                {
                    appErrors.addAppError(new AppError("Could not found RegistrantDto for RegId: " + vehicleSupplementDto.getRegId()));
                }
            }
            // extractStringWithComma, used by the caller, turns these errors into a single
            // comma-joined failed reason.
            return appErrors;
        }

        /// <summary>
        /// Only A, D and C, in either case, are counted. Any other code, including R, changes no
        /// per-type counter.
        /// </summary>
        private static void IncrementFailedOrSuccess(BatchRenewalVehicleDto batchRenewalVehicleDto, BatchRenewalReportDto reportDto, bool isSuccess)
        {
            // Upper-casing makes a lower-case a, d or c match the same case label. For a single
            // ASCII letter, the invariant culture gives the same result on any machine locale.
            switch (batchRenewalVehicleDto.getTransactionCode().ToUpperInvariant())
            {
                case "A":
                    if(!isSuccess)
                        reportDto.FailAdd++;
                    else reportDto.Added++;
                    break;
                case "D":
                    if (!isSuccess)
                        reportDto.FailDelete++;
                    else reportDto.Deleted++;
                    break;
                case "C":
                    if (!isSuccess)
                        reportDto.FailAmend++;
                    else reportDto.Amended++;
                    break;
            }
        }
    }
}
