/*
 * Runs county monthly distribution, a fixed-width vehicle extract, a tax file built from uploaded
 * PrePass text files, and the closing of fleets found for an expiry year and month, plus two entry
 * points that unpack an object array for other jobs. The jobs share one frame:
 * batchProcessStartTask opens a batch record, and insertBatchProcessDetail writes progress and
 * error rows against it. The work runs in a try block, and the finally block writes total,
 * successful and failed counts before batchProcessEndTask closes the batch with the final success
 * flag. Each job also keeps its own BatchLogger, which is flushed with DisplayLog at the end. The
 * PrePass job relies on two protected helpers: one reads the qualifying lines from a file and one
 * fills an upload-audit record.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Linq;
using Newtonsoft.Json;
using Ionic.Zip;
using iTextSharp.text;
using iTextSharp.text.pdf;
using IRPServiceLayer.Standard.Enterprise.Service.Impl;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using System.Data;
using Microsoft.AspNetCore.Hosting;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class OnlineBatchProcessCommandService : IOnlineBatchProcessCommandService
    {

        /// <summary>
        /// Hands the distribution itself to executeCountyDistributionProcess, passing batchResponse
        /// along, and takes its return value as the success count. The five inputs are recorded
        /// twice, once as detail rows and once as response parameters. Unlike the other jobs here,
        /// this one does not rethrow an exception: it logs it, sets SuccessFlag false and returns
        /// the response. The finally block closes the batch and then calls Mailsender on every
        /// path, success or failure.
        /// </summary>
        public BatchResponse executeCountyMonthlyDist(SessionContext context, string month, short year, decimal distAmt, decimal remAmt, decimal addAmt)
        {
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = false;
            batchResponse.SuccessRecords = 0;
            string isMailUserFlag;
            BatchLogger bacthlogger = new BatchLogger("CountyMonthlyDistribution");
            bacthlogger.CommonProcess("Entering executeCountyMonthlyDist()." + "");
            // "CDB" is the code used to open this batch, to close it in the finally block and to
            // select the mail sent by Mailsender, so all three uses must stay the same.
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, "CDB", "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeCountyMonthlyDist()");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Year : " + year);
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Month : " + month);
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Mobile Machinery Distribution Amount : " + distAmt.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "IRP Remittance Amount : " + remAmt.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Additional Money Received Outside the Clearinghouse : " + addAmt.ToString());

            try
            {
                bacthlogger.CommonProcess("Start - executeCountyMonthlyDist()");
                batchResponse.AddPara("YEAR", year.ToString());
                batchResponse.AddPara("MONTH", month);
                batchResponse.AddPara("Mobile Machinery Distribution Amount", distAmt.ToString());
                batchResponse.AddPara("IRP Remittance Amount", remAmt.ToString());
                batchResponse.AddPara("Additional Money Received Outside the Clearinghouse", addAmt.ToString());

                batchResponse.SuccessRecords = _iCountyMonthlyDistCommandService.executeCountyDistributionProcess(context, month, year, distAmt, remAmt, addAmt, batchResponse);

                // A count of zero still ends as a successful run, and only an exception leaves
                // SuccessFlag false. TotalRecords is set equal to the success count, so on this
                // path the failure figure written in finally is 0.
                if (batchResponse.SuccessRecords > 0)
                {
                    batchResponse.SuccessFlag = true;
                    batchResponse.TotalRecords = batchResponse.SuccessRecords;
                }
                else
                {
                    batchResponse.SuccessFlag = true;
                    batchResponse.TotalRecords = 0;
                }


                bacthlogger.CommonProcess(batchResponse.toString());
                bacthlogger.CommonProcess("End - executeCountyMonthlyDist.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successfully Completed.");
            }
            catch (System.Exception e)
            {
                // Detail rows keep at most the first 190 characters of the message. A
                // 250-character message is stored as "Error :" plus its first 190 characters,
                // while the full text and the stack trace go to the BatchLogger below. The other
                // jobs apply the same cut.
                if (e.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message);
                batchResponse.SuccessFlag = false;

                bacthlogger.CommonProcess("Exception in executeCountyMonthlyDist()");
                bacthlogger.CommonProcess("Exception Message:" + e.Message);
                bacthlogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
            }
            finally
            {
                // Failure Record is never counted directly. It is derived as TotalRecords minus
                // SuccessRecords, so it is only as accurate as the two values set in the try
                // block.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successful Records :" + batchResponse.SuccessRecords);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords));

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeCountyMonthlyDist()");
                bacthlogger.CommonProcess("Exiting executeCountyMonthlyDist()." + "");
                if (bacthlogger != null)
                {
                    bacthlogger.DisplayLog();
                }
                // This overload of batchProcessEndTask takes the context first, while the other
                // jobs call the overload that takes it last.
                batchProcessEndTask(context, batchResponse.SuccessFlag, "CDB", onlineBatchProcessDto.BatchId);
                isMailUserFlag = "CDB";
                // Mailsender runs from the finally block after the batch is closed, so mail is
                // sent after a failure too. Nothing catches an exception raised here, so it would
                // leave the method.
                Mailsender(isMailUserFlag, bacthlogger, batchResponse, context);

            }

            return batchResponse;
        }


        /// <summary>
        /// Writes one fixed-width text line for each row that getVehiclesDetailForMOVRS returns for
        /// runDate with 'P'. The file goes into a folder named for today's date under
        /// MovrsBatchPath. Each row costs several service calls: getCan for the account, the
        /// business name for that can, a GVW lookup and up to three code-table lookups. Errors are
        /// logged, counted in finally and rethrown wrapped, so callers see an exception rather than
        /// just a false SuccessFlag.
        /// </summary>
        public Utility.Standard.Vo.Enterprise.BatchResponse executeMOVRSBatch(DateTime runDate, SessionContext context)
        {
            Utility.Standard.Vo.Enterprise.BatchResponse batchResponse = new Utility.Standard.Vo.Enterprise.BatchResponse();
            batchResponse.SuccessFlag = false;
            batchResponse.SuccessRecords = 0;
            string userId = context.getUserId();
            BatchLogger batchLogger = new BatchLogger("MovrsBatch");
            batchLogger.CommonProcess("Entering executeMOVRSBatch().");
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, "MVR", "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering in executeMOVRSBatch()");
            try
            {
                batchLogger.CommonProcess("Start - executeMOVRSBatch.");
                // The folder name uses dashes and the file name uses dots. Both take today's date,
                // not runDate, so a run for an older runDate is still filed under today.
                string path = irpSettings.MovrsBatchPath + DateTime.Now.ToString("MM-dd-yyyy") + "/";
                int movrcount = 0;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // "HH" is the 24-hour clock, so runs twelve hours apart on the same day get
                // different time parts.
                string fileName = path + "MOVRS_" + DateTime.Now.ToString("MM.dd.yyyy") + "_" + userId + "_" + DateTime.Now.ToString("HH.mm.ss") + ".txt";

                DataTable dt = _iVehicleQueryService.getVehiclesDetailForMOVRS(runDate, 'P');
                // When the query returns null, no file is created and the run ends as a success
                // with 0 records. A table with no rows still creates an empty file.
                if (dt != null)
                {
                    using (StreamWriter sw = new StreamWriter(fileName))
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            movrcount = movrcount + 1;
                            // The cast to int here and the casts to short below unbox the column
                            // values, so they need exactly those column types. Any other type, or
                            // a DBNull, throws InvalidCastException, and the catch block then
                            // aborts the whole extract.
                            int can = _iAccountQueryService.getCan((int)dt.Rows[i]["ACCOUNT_NBR"]);
                            string busName = _iCustomerQueryService.getEntClientDtoByCan(can).bussClient.getBusName();
                          
                            // This call passes the literal "KS" as the last argument, where the
                            // PrePass job passes UtilSettings.BaseJuris.
                            int idlingWt = _iVehicleSupplementCommandSevice.getGVW((int)dt.Rows[i]["ACCOUNT_NBR"],
                                                                                   (short)dt.Rows[i]["FL_NBR"], (short)dt.Rows[i]["FL_EXP_CCYY"],
                                                                                   (short)dt.Rows[i]["FL_EXP_MM"], (short)dt.Rows[i]["SUP_NBR"],
                                                                                   (short)dt.Rows[i]["WGT_GROUP_NBR"], "KS");
                            // A blank code becomes a single space without a code-table lookup, and
                            // a non-blank code gets its English description. Status and fuel type
                            // below follow the same rule.
                            string colorDesc = string.IsNullOrEmpty(dt.Rows[i]["COLOR"].ToString()) ? " " : _iCodeTableQueryService.getCodeTableDesc("COLOUR", dt.Rows[i]["COLOR"].ToString(), Constants.LanguagePreferences.ENGLISH);
                            // Only the RESTRICTED code maps to the restricted label. Every other
                            // value, blank included, maps to the IRP label.
                            string fleetType = dt.Rows[i]["CMV_FL_TYPE"].ToString() == Constants.CMV_FLEET_TYPES.RESTRICTED ? Constants.getFleetType[Constants.CMV_FLEET_TYPES.RESTRICTED] : Constants.getFleetType[Constants.CMV_FLEET_TYPES.IRP];
                            string flStatusDesc = string.IsNullOrEmpty(dt.Rows[i]["FL_STATUS_IND"].ToString()) ? " " : _iCodeTableQueryService.getCodeTableDesc("FLTSTS", dt.Rows[i]["FL_STATUS_IND"].ToString(), Constants.LanguagePreferences.ENGLISH);
                            string fuelTypeDesc = string.IsNullOrEmpty(dt.Rows[i]["FUEL_TYPE_IND"].ToString()) ? " " : _iCodeTableQueryService.getCodeTableDesc("FUELTYPE", dt.Rows[i]["FUEL_TYPE_IND"].ToString(), Constants.LanguagePreferences.ENGLISH);

                            // Fields are joined in a fixed order, each with its width given as the
                            // pad argument. The order is expiry year, account zero-filled to 8,
                            // fleet to 4, fleet type 20, 8 blanks, status 10 and status date 8.
                            // Then come the business, registrant and owner names at 36, address,
                            // city, jurisdiction and zip, phone 12, USDOT 8, TIN 9, and the
                            // vehicle fields, ending with the weight zero-filled to 6 and the
                            // last-update date. Dates are built from "MM", "dd" and "yyyy" with no
                            // separators, giving eight characters. The phone is cut after its
                            // third and sixth characters and rejoined with spaces, so 1234567890
                            // becomes 123 456 7890.
                            sw.WriteLine(dt.Rows[i]["FL_EXP_CCYY"].ToString() +
                                 StringUtil.leftPad(dt.Rows[i]["ACCOUNT_NBR"].ToString(), 8, '0', true) +
                                 StringUtil.leftPad(dt.Rows[i]["FL_NBR"].ToString(), 4, '0', true) + StringUtil.rightPad(fleetType, 20, ' ', true) +
                                 StringUtil.rightPad("", 8, ' ', true) + StringUtil.rightPad(flStatusDesc, 10, ' ', true) +
                                 StringUtil.rightPad(((DateTime)dt.Rows[i]["FL_STATUS_EFF_DT"]).ToString("MM") +
                            ((DateTime)dt.Rows[i]["FL_STATUS_EFF_DT"]).ToString("dd") +
                             ((DateTime)dt.Rows[i]["FL_STATUS_EFF_DT"]).ToString("yyyy"), 8, ' ', true)
                               + StringUtil.rightPad(busName.Trim(), 36, ' ', true) +
                                StringUtil.rightPad(dt.Rows[i]["REGISTRANT_NAME"].ToString().Trim(), 36, ' ', true) +
                                StringUtil.rightPad(dt.Rows[i]["ADDR_LINE1"].ToString().Trim(), 36, ' ', true) +
                                StringUtil.rightPad(dt.Rows[i]["CITY"].ToString().Trim(), 20, ' ', true) + StringUtil.rightPad(dt.Rows[i]["JUR"].ToString().Trim(), 2, ' ', true) +
                                StringUtil.rightPad(dt.Rows[i]["ZIP"].ToString(), 10, ' ', true)
                             + StringUtil.rightPad(StringUtil.substring(dt.Rows[i]["FL_PHONE"].ToString(), 0, 3) + " " +
                                 StringUtil.substring(dt.Rows[i]["FL_PHONE"].ToString(), 3, 3) + " " +
                                 StringUtil.substring(dt.Rows[i]["FL_PHONE"].ToString(), 6), 12, ' ', true) +
                                 StringUtil.leftPad(dt.Rows[i]["USDOT_NBR"].ToString(), 8, '0', true) +
                                 StringUtil.leftPad(dt.Rows[i]["TIN"].ToString(), 9, '0', true) +
                                 StringUtil.rightPad(dt.Rows[i]["OWNER_NAME"].ToString().Trim(), 36, ' ', true) +
                                 StringUtil.rightPad(dt.Rows[i]["VIN_ID"].ToString(), 20, ' ', true) +
                                 StringUtil.rightPad(dt.Rows[i]["PLATE_NBR"].ToString(), 9, ' ', true) +
                                 StringUtil.rightPad(dt.Rows[i]["MODEL_CCYY"].ToString(), 4, ' ', true) +
                            StringUtil.rightPad(dt.Rows[i]["MODEL_MAKE_IND"].ToString(), 4, ' ', true) +
                            StringUtil.rightPad(fuelTypeDesc, 15, ' ', true) + StringUtil.leftPad(dt.Rows[i]["AXLES"].ToString(), 2, '0', true) +
                            StringUtil.rightPad(colorDesc, 15, ' ', true) + StringUtil.leftPad(idlingWt.ToString(), 6, '0', true)
                            + ((DateTime)dt.Rows[i]["LAST_UPD_TS"]).ToString("MM") +
                             ((DateTime)dt.Rows[i]["LAST_UPD_TS"]).ToString("dd") +
                              ((DateTime)dt.Rows[i]["LAST_UPD_TS"]).ToString("yyyy")
                            );
                        }
                        sw.Close();
                    }
                }

                // SuccessRecords is set only here, after the loop. If a row throws partway through
                // the file, finally reports 0 successes even though earlier lines were already
                // written.
                if (movrcount != 0)
                {
                    batchResponse.SuccessRecords = movrcount;
                    batchResponse.SuccessFlag = true;
                    batchResponse.TotalRecords = batchResponse.SuccessRecords;
                }
                else
                {
                    batchResponse.SuccessFlag = true;
                    batchResponse.TotalRecords = 0;
                }
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - executeMOVRSBatch().");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successfully Completed executeMOVRSBatch().");
            }
            catch (Exception e)
            {
                if (e.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message);
                batchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in executeMOVRSBatch()");
                batchLogger.CommonProcess("Exception Message:" + e.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                // The exception is kept as InnerException. The finally block still writes the
                // counts and closes the batch as failed before the exception leaves the method.
                throw new Exception("Exception in  OnlineBatchProcessSevice.executeMOVRSBatch() " + e.Message, e);
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successful Records :" + batchResponse.SuccessRecords);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords));

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeMOVRSBatch()");
                batchLogger.CommonProcess("Exiting from executeMOVRSBatch().");
                if (batchLogger != null)
                    batchLogger.DisplayLog();
                batchProcessEndTask(batchResponse.SuccessFlag, "MVR", onlineBatchProcessDto.BatchId, context);
            }
            return batchResponse;
        }


        /// <summary>
        /// Reads every file in the PrePass read folder under CurrentDirectory and looks up the VIN
        /// in each qualifying line. For each fleet-vehicle record found, it writes one line into a
        /// single timestamped file under PrePassBatchProcessPath. Validation problems are added to
        /// errors and end the run early with SuccessFlag false, without throwing, while any later
        /// exception is rethrown wrapped. An upload-audit row is inserted for each input file that
        /// is read.
        /// </summary>
        public BatchResponse generateTaxFileForPrePass(AppErrors errors, SessionContext context)
        {
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = false;
            batchResponse.SuccessRecords = 0;
            BatchLogger batchLogger = new BatchLogger("PrePassBatchProcess");
            batchLogger.CommonProcess("Entering generateTaxFileForPrePass().");
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, "PRE", "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering in generateTaxFileForPrePass()");
            try
            {
                batchLogger.CommonProcess("Start - generateTaxFileForPrePass.");
                string path = irpSettings.PrePassBatchProcessPath + DateTime.Now.ToString("MM-dd-yyyy") + "/";
                String fileLoadDirectory = irpSettings.CurrentDirectory + irpSettings.PrePassReadFiles;
                String directory = fileLoadDirectory;

                string[] fileNames = null;
                // A missing or unreadable folder is handled here rather than by the outer catch.
                // The error is logged, GEN1300 is added and the method returns, and the outer
                // finally still runs and closes the batch as failed.
                try
                {
                    fileNames = Directory.GetFiles(directory);
                }
                catch (Exception e)
                {
                    if (e.Message.Length > 190)
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                    else
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message);
                    batchResponse.SuccessFlag = false;
                    batchLogger.CommonProcess("Exception in generateTaxFileForPrePass()");
                    batchLogger.CommonProcess("Exception Message:" + e.Message);
                    batchLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1300));
                    batchLogger.CommonProcess("File not found.");
                    return batchResponse;
                }
                // An empty folder adds GEN1291. The message logged is errors.IrpError[0], the
                // first entry in the collection, so it is the one just added only when errors was
                // empty on entry.
                if (fileNames.Length == 0)
                {
                    errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1291));
                    string message = errors.IrpError[0].Message;
                    batchLogger.CommonProcess(message);
                    return batchResponse;
                }
                // Every file is checked before any is read. A single file whose extension is not
                // .txt in any letter case, such as data.csv, rejects the whole run with GEN1327,
                // and no output folder or file is created.
                for (int f = 0; f < fileNames.Length; f++)
                {
                    if (Path.GetExtension(fileNames[f]).ToUpper() != ".TXT")
                    {
                        errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1327));
                        string message = errors.IrpError[0].Message;
                        batchLogger.CommonProcess(message);
                        return batchResponse;
                    }
                }
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // The timestamp uses "HH", the 24-hour clock, as in the MOVRS file name.
                string fileName = path + "PrePassInfo_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".txt";
                int totalCount = 0;
                List<string> readFileList = new List<string>();
                for (int f = 0; f < fileNames.Length; f++)
                {
                    // No upload row is looked up by file name, so every file in the folder is read.
                    McsFileUploadDto mcsfileUploadDto = null;
                    if (mcsfileUploadDto != null)
                    {
                        batchResponse.Info.AppendLine("Duplicate file to read : " + Path.GetFileName(fileNames[f]));
                    }
                    else
                    {
                        readFileList.Add(fileNames[f]);
                    }
                }

                // Both counters run across all input files rather than per file. foundVehicleCount
                // counts fleet-vehicle rows, not VINs, so a VIN with two matching rows adds 2.
                int notFoundVehicleCount = 0;
                int foundVehicleCount = 0;
                using (StreamWriter sw = new StreamWriter(fileName))
                {
                    for (int f = 0; f < readFileList.Count; f++)
                    {
                        // sb collects the output lines of one input file and is written to the
                        // shared output file once that file is done, so the output keeps the
                        // input-file order.
                        StringBuilder sb = new StringBuilder();
                        List<string> vinMilage = new List<string>();
                        vinMilage = getLineFromtheTextFilePrePass(readFileList[f].ToString());

                        McsFileUploadDto mcsfileUploadDto = new McsFileUploadDto();
                        // One upload-audit row is prepared per input file, with status "U", and
                        // inserted after its lines are processed.
                        getMcsFileUploadDto(mcsfileUploadDto, readFileList[f].ToString(), context.UserId, context.WorkstationId);

                        for (int t = 0; t < vinMilage.Count; t++)
                        {
                            // Each kept line is exactly 30 characters long, so Substring(10, 20)
                            // takes characters 10 through 29 and Trim drops the padding. The first
                            // 10 characters are not split out here, but the whole line is copied
                            // into the output line below.
                            string VIN = vinMilage[t].Substring(10, 20).Trim();
                            VehicleDto vehDto = _vehicleDao.getVehicleDetails(VIN);
                            // Two cases give the same Info message and add 1 to
                            // notFoundVehicleCount: a VIN with no vehicle, and a vehicle with no
                            // fleet-vehicle rows.
                            if (vehDto != null)
                            {
                                List<FleetVehicleDto> fltVehSuppDto = _fleetVehicleDao.fetchfleetVehSuppDtosbyVehIdForPrePass(vehDto.VehicleID);
                                if (fltVehSuppDto.Count == 0)
                                {
                                    batchResponse.Info.AppendLine("No active vehicle found for vin : " + VIN);
                                    notFoundVehicleCount = notFoundVehicleCount + 1;
                                }
                                for (int k = 0; k < fltVehSuppDto.Count; k++)
                                {
                                    foundVehicleCount = foundVehicleCount + 1;
                                    RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(fltVehSuppDto[k].RegId);
                                    string inCabDevice = "N";
                                    if (StringUtil.isNotBlank(registrantDto.PlateNbr))
                                    {
                                        inCabDevice = "A";
                                    }
                                    // Each output line holds the 30-character input line, the unit
                                    // number at width 10, the VIN at 20 and the plate at 10. Then
                                    // come the account zero-filled to 20, the one-letter indicator
                                    // ("A" when the plate is non-blank, else "N"), the fleet
                                    // zero-filled to 3 and the weight zero-filled to 5. Last comes
                                    // one jurisdiction-plus-weight pair per mileage row, with no
                                    // separator and no fixed width.
                                    sb.Append(StringUtil.leftPad(vinMilage[t], 30, ' '));
                                    sb.Append(StringUtil.leftPad(registrantDto.UnitNo, 10, ' '));
                                    sb.Append(StringUtil.rightPad(VIN, 20, ' '));
                                    sb.Append(StringUtil.rightPad(registrantDto.PlateNbr, 10, ' '));
                                    sb.Append(StringUtil.leftPad(fltVehSuppDto[k].AccountNo.ToString(), 20, '0'));
                                    sb.Append(inCabDevice);
                                    sb.Append(StringUtil.leftPad(fltVehSuppDto[k].FltNbr.ToString(), 3, '0'));

                                    var idlingWt = _iVehicleSupplementCommandSevice.getGVW(fltVehSuppDto[k].AccountNo, fltVehSuppDto[k].FltNbr, fltVehSuppDto[k].FltExpCcYy, fltVehSuppDto[k].FltExpMm,
                                                                                           registrantDto.SupNo, registrantDto.WeightGroupNo, UtilSettings.BaseJuris);
                                    sb.Append(StringUtil.leftPad(idlingWt.ToString(), 5, '0'));

                                    // The weight group is fetched once per fleet-vehicle row. It
                                    // supplies both the group number for the per-jurisdiction
                                    // lookup and the fallback weight.
                                    WeightGroupDto weigtGrpDto = _weightGroupDao.fetchWeightGroup(fltVehSuppDto[k].AccountNo, fltVehSuppDto[k].FltNbr, registrantDto.WeightGroupNo, fltVehSuppDto[k].FltExpCcYy, fltVehSuppDto[k].FltExpMm, registrantDto.SupNo);
                                    MileageDto[] mileageDto = _mileageDao.getMileageFor(fltVehSuppDto[k].AccountNo, fltVehSuppDto[k].FltNbr, fltVehSuppDto[k].FltExpCcYy, fltVehSuppDto[k].FltExpMm, registrantDto.SupNo);
                                    for (int i = 0; i < mileageDto.Length; i++)
                                    {
                                        WeightDto weightQTabDto = _weightGroupSelectionDao.fetchWeightByMaxSuppNbr(fltVehSuppDto[k].AccountNo, fltVehSuppDto[k].FltNbr, fltVehSuppDto[k].FltExpCcYy, fltVehSuppDto[k].FltExpMm, mileageDto[i].Jur, weigtGrpDto.WgtGroupNbr);
                                        // When no weight is found for a jurisdiction, the group's
                                        // MaxGrossWgtQ is written instead, so every mileage
                                        // jurisdiction still gets a weight.
                                        if (weightQTabDto != null)
                                        {
                                            sb.Append(mileageDto[i].Jur + weightQTabDto.WgtQ.ToString());
                                        }
                                        else
                                        {
                                            String weight = "";
                                            weight = weigtGrpDto.MaxGrossWgtQ.ToString();
                                            sb.Append(mileageDto[i].Jur + weight);
                                        }
                                    }
                                    sb.AppendLine();
                                }
                            }
                            else
                            {
                                batchResponse.Info.AppendLine("No active vehicle found for vin : " + VIN);
                                notFoundVehicleCount = notFoundVehicleCount + 1;
                            }
                        }
                        sw.Write(sb.ToString());
                        // The audit status becomes "S" only while no VIN has been missed so far in
                        // the run and at least one row has been found. Otherwise it keeps the "U"
                        // set by getMcsFileUploadDto. The row is inserted either way.
                        if (foundVehicleCount != 0 && notFoundVehicleCount == 0)
                        {
                            mcsfileUploadDto.FileStatInd = "S";
                        }
                        _iAuditCommandService.insertMcsFileUploadDto(mcsfileUploadDto, context);

                    }

                    sw.Close();
                }

                // Take three VINs: one matches two fleet-vehicle rows, one matches a single row
                // and one is missing. That gives found 3, not found 1 and total 4, so SuccessFlag
                // is false, SuccessRecords is 3, TotalRecords is 4 and finally logs 1 failure. A
                // single miss fails the run even though the output file was written.
                totalCount = foundVehicleCount + notFoundVehicleCount;
                if (totalCount != 0 && notFoundVehicleCount == 0)
                {
                    batchResponse.SuccessRecords = totalCount;
                    batchResponse.SuccessFlag = true;
                    batchResponse.TotalRecords = batchResponse.SuccessRecords;
                }
                else
                {
                    batchResponse.SuccessFlag = false;
                    if (totalCount == 0)
                    {
                        batchResponse.TotalRecords = 0;
                        batchResponse.Info.AppendLine("No record found for vin");
                    }
                    else
                    {
                        batchResponse.SuccessRecords = foundVehicleCount;
                        batchResponse.TotalRecords = totalCount;
                    }
                }
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - generateTaxFileForPrePass().");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successfully Completed generateTaxFileForPrePass().");
            }
            catch (System.Exception e)
            {
                if (e.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message);
                batchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in generateTaxFileForPrePass()");
                batchLogger.CommonProcess("Exception Message:" + e.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                // As in the MOVRS job, the exception is wrapped with the original as
                // InnerException, and finally closes the batch before the exception leaves the
                // method.
                throw new Exception("Exception in  OnlineBatchProcessSevice.generateTaxFileForPrePass() " + e.Message, e);
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successful Records :" + batchResponse.SuccessRecords);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords));

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting generateTaxFileForPrePass()");
                batchLogger.CommonProcess("Exiting from generateTaxFileForPrePass().");
                if (batchLogger != null)
                    batchLogger.DisplayLog();

                batchProcessEndTask(batchResponse.SuccessFlag, "PRE", onlineBatchProcessDto.BatchId, context);
            }
            return batchResponse;
        }


        /// <summary>
        /// Returns, in file order, only the lines that are exactly 30 characters long. Shorter or
        /// longer lines, blank ones included, are dropped without notice, so a file with none of
        /// the right length yields an empty list. The Substring keeps the whole line. The catch
        /// only rethrows, and finally closes the reader on both paths.
        /// </summary>
        protected List<string> getLineFromtheTextFilePrePass(string path)
        {

            TextReader tr = null;
            List<string> data = new List<string>();
            try
            {
                tr = new StreamReader(path);
                String line = "";

                while ((line = tr.ReadLine()) != null)
                {
                    if (line.Length == 30)
                    {
                        String str = line.Substring(0, 30);
                        data.Add(str);
                    }

                }
            }
            catch
            {
                throw;
            }
            finally
            {
                if (tr != null)
                    tr.Close();
            }
            return data;
        }


        /// <summary>
        /// Fills the given record in place and returns that same instance, so the caller can ignore
        /// the return value. The status starts as "U" and the upload code is "PRE". LoadId joins
        /// the user id, DateTime.Now.ToString() in the current culture's format and the current
        /// millisecond, so it varies only with the user and the current time.
        /// </summary>
        protected McsFileUploadDto getMcsFileUploadDto(McsFileUploadDto mcsFileUploadDto, string path, string UserId, string WorkstationId)
        {
            mcsFileUploadDto.FileNm = System.IO.Path.GetFileName(path);
            mcsFileUploadDto.FilePath = path;
            mcsFileUploadDto.FileStatInd = "U";
            mcsFileUploadDto.LoadDt = DateTime.Today;
            mcsFileUploadDto.LoadId = UserId + DateTime.Now.ToString() + DateTime.Now.Millisecond.ToString();
            mcsFileUploadDto.LogFilePath = " ";
            mcsFileUploadDto.UploadCd = "PRE";
            mcsFileUploadDto.WorkStationId = WorkstationId;
            return mcsFileUploadDto;
        }


        /// <summary>
        /// Finds fleets through searchFleetToClose for the given expiry year and month and sets
        /// TotalRecords to how many there are. Mode "U" calls closeFleet for each fleet. Any other
        /// mode changes nothing and reports every fleet found as successful. Exceptions are logged,
        /// counted in finally and rethrown wrapped.
        /// </summary>
        public BatchResponse executeFleetCloseProcess(short flExpYear, short flExpMon, string mode, SessionContext context)
        {

            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = false;
            batchResponse.SuccessRecords = 0;
            GenerateReport genReportCommand = _iUnityContainer.Resolve<GenerateReport>();
            BatchLogger batchLogger = new BatchLogger("FleetCloseProcess");
            batchLogger.CommonProcess("Entering executeFleetCloseProcess().");
            // This job passes mode as the fourth argument to batchProcessStartTask, where the
            // other jobs here pass "".
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, Constants.IRPBatchProcessCode.CLOSE_NON_RENEWED_FLEETS, "", mode);
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeFleetCloseProcess()");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Year : " + flExpYear);
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Month: " + flExpMon);
            bool isCloseRenewed = false;
            // Exception lines go to this second logger, named "FleetClose", rather than to
            // batchLogger, which is the one whose DisplayLog runs in finally.
            BatchLogger retry = new BatchLogger("FleetClose");

            try
            {
                batchLogger.CommonProcess("Start - executeFleetCloseProcess.");

                List<FleetDto> flList = _fleetDao.searchFleetToClose(flExpYear, flExpMon);
                batchResponse.TotalRecords = flList.Count;

                if (mode == "U")
                {
                    foreach (FleetDto flDto in flList)
                    {
                        isCloseRenewed = _fleetDao.closeFleet(flDto.AccountNbr, flDto.FleetNbr, flDto.FltExpYear, flDto.FltExpMonth);
                        // SuccessRecords rises once for each closeFleet call that returns. If a
                        // call throws partway through, the fleets handled before it stay counted,
                        // and finally reports the rest of TotalRecords as failures.
                        batchResponse.SuccessRecords++;
                    }
                }
                else
                {
                    batchResponse.SuccessRecords = batchResponse.TotalRecords;
                }

                batchResponse.SuccessFlag = true;

                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - executeFleetCloseProcess.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successfully Completed.");
            }
            catch (Exception e)
            {
                if (e.Message.Length > 190)
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                else
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message);
                batchResponse.SuccessFlag = false;
                retry.CommonProcess("Exception in executeFleetCloseProcess()");
                retry.CommonProcess("Exception Message:" + e.Message);
                retry.CommonProcess("Exception StackTrace:" + e.StackTrace);
                throw new Exception("Exception in   OnlineBatchProcessSevice.executeFleetCloseProcess() " + e.Message, e);
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successful Records :" + batchResponse.SuccessRecords);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords));

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeFleetCloseProcess()");
                batchLogger.CommonProcess("Exiting executeFleetCloseProcess().");
                if (batchLogger != null)
                    batchLogger.DisplayLog();
                batchProcessEndTask(batchResponse.SuccessFlag, Constants.IRPBatchProcessCode.CLOSE_NON_RENEWED_FLEETS, onlineBatchProcessDto.BatchId, context);
            }

            return batchResponse;
        }




        /// <summary>
        /// Takes one object, which must be an object array whose first element is an ArrayList. The
        /// list holds, in order, the SessionContext, a boxed Int16 of idle days, the user id string
        /// and a boxed Int16 process id. The unboxing casts need exactly Int16, so a boxed int
        /// throws InvalidCastException. The response from insertEstimatedMileage is not passed back
        /// to the caller.
        /// </summary>
        public void executeEstimatedDistanceAsync(object obj)
        {
            ArrayList passedArray;
            object[] parameters = (object[])obj;
            passedArray = (ArrayList)parameters[0];
            SessionContext context = (SessionContext)passedArray[0];
            Int16 idleDays = (Int16)passedArray[1];
            string userID = (string)passedArray[2];
            Int16 processId = (Int16)passedArray[3];
            AppErrors errors = new AppErrors();

            BatchResponse batchResponse;
            batchResponse = insertEstimatedMileage(context, idleDays, userID, processId);
        }


        /// <summary>
        /// Takes the same kind of argument as executeEstimatedDistanceAsync. Here the ArrayList
        /// holds the SessionContext, a boxed Int16 batch process id and a boxed int user request
        /// batch id, in that order. The casts need exactly those types, and the response from
        /// executeVINACheck is not passed back to the caller.
        /// </summary>
        public void executeVINACheckAsync(object obj)
        {
            ArrayList passedArray;
            object[] parameters = (object[])obj;
            passedArray = (ArrayList)parameters[0];
            SessionContext context = (SessionContext)passedArray[0];
            Int16 batchProcessId = (Int16)passedArray[1];
            int userRequestBatchId = (int)passedArray[2];
            AppErrors errors = new AppErrors();

            BatchResponse batchResponse;
            batchResponse = executeVINACheck(context, batchProcessId, userRequestBatchId);
        }
    }
}
