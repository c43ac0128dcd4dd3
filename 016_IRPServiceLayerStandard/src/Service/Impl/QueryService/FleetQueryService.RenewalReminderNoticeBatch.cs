/*
 * Builds the renewal reminder batch. It loads the fleets that expire in a given month within a
 * customer number range and prepares a dated output folder, archiving any earlier folder from the
 * same day. For each fleet it checks the zero supplement state and the active vehicles before
 * emailing the reminder. Each emailed or failed fleet is appended as a tuple to the caller's
 * processAccDetails list, marked "M" or "E"; skipped fleets are only counted or listed in the
 * response Info. generateControlFileForRenewalReminderNotice reads SuccessRecords from the
 * BatchResponse after the loop, so it must run last. Most remaining methods are thin wrappers that
 * call one DAO, log failures as fatal and rethrow them wrapped.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using StringUtil = Utility.Standard.Util.StringUtil;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class FleetQueryService : IFleetQueryService
    {
        /* Fetch Renewal Reminder Notice(M13-1) Batch processing */
        public BatchResponse fetchRenewalReminderNoticeBatch(SessionContext context, int fromCustomerNbr, int toCustomerNbr, short fleetExpMonth, short fleetExpCcYy, int operationCode, bool chkBox, string eleDelType, List<Tuple<string, string, string, string, string, string, string, Tuple<string>>> processAccDetails, string applicationType)
        {
            // The response carries the parameters, the running Info text, the record counts and
            // SuccessFlag back to the caller. It is also the only way the success count reaches
            // the control file writer.
            BatchResponse batchResponse = new BatchResponse();

			AppLogger loggResoult = new AppLogger(typeof(FleetQueryService));
            // The run date in MM-dd-yyyy form names today's output folder. Every run on the same
            // calendar day therefore targets the same folder and triggers the archive step below.
            string rundate = System.DateTime.Now.ToString("MM-dd-yyyy");
            batchResponse.AddPara("fleetExpMonth", fleetExpMonth);
            batchResponse.AddPara("fleetExpCcYy", fleetExpCcYy);
            batchResponse.AddPara("processMode", operationCode);
            // The value stored under "operationCode" is the code table description for the
            // reminder letter operation. The numeric operationCode parameter is stored under
            // "processMode" instead.
            string renewOprDesc = _iCodeTableQueryService.getCodeTableDesc("RENOPR", Constants.RenewalBatchOperations.REMINDER_LETTER, Constants.LanguagePreferences.ENGLISH);
            batchResponse.AddPara("operationCode", renewOprDesc);
            batchResponse.Info.Append("Running Renewal Notice Batch Process for generating Renewal Reminder Letter.");
            loggResoult.info("Running Renewal Notice Batch Process for generating Renewal Reminder Letter.");

            batchResponse.Info.Append("Entering FleetQueryService.fetchRenewalReminderNoticeBatch():");
	        // Holds the serialized form of the last fleet that got past the supplement and vehicle
	        // checks. The outer catch prints it, so it identifies the failing record only when the
	        // failure came after that point.
	        string LogdtoFinal = "";
	        FleetDto[] fleetRenewalDetailsFile = null;
	        // The base folder depends on applicationType: IRP, compared ignoring case, uses the
	        // IRP reminder path, and any other value uses the intrastate path. The run date
	        // subfolder is then appended after a backslash.
	        string batchFilePath = ((StringUtil.equalsIgnoreCase(applicationType, Constants.CMV_FLEET_TYPES.IRP)) ? Constants.ReportFolderPath.IRP.RenewalIRPReminderBatchFilePath : Constants.ReportFolderPath.IRP.RenewalIntrastateReminderBatchFilePath) + "\\" + rundate;
	        string reminderNoticeControlFileName = "Reminder.Notice.Control.txt";
	        string reminderNoticeDataFileName = "Reminder.Notice.Data.txt";
            // secondRecord and EmailAddress are reused across loop iterations. Each fleet that
            // reaches the tuple step sets both in its own iteration, either on success or in the
            // per-record catch, so no value carries over from the previous fleet.
            string secondRecord = "";
            string EmailAddress = "";
	        try
	        {
	            // Collects the not-closed zero supplement report built after the loop.
	            // extractErrors and extractMessages on this object decide the final SuccessFlag
	            // and the extra Info text.
	            AppErrors appErrors = new AppErrors();
	            // Fleets are selected by customer number range, expiration year and month, and
	            // application type. Below, a null result and an empty result are handled
	            // differently, depending on chkBox.
	            fleetRenewalDetailsFile = _fleetDao.getActiveFleetsForRenewalNotice(fromCustomerNbr, toCustomerNbr,
	                fleetExpCcYy, fleetExpMonth, applicationType);

	            // Archiving Old Data In Data Folder
	            DirectoryInfo di = new DirectoryInfo(batchFilePath);

	            // A folder that already exists for today is moved whole into a sibling Archive
	            // folder and then recreated empty. The archived copy is named with a millisecond
	            // timestamp, so repeated runs on one day keep their earlier outputs under distinct
	            // names.
	            if (di.Exists) // Move old files into archive

	            {
	                DirectoryInfo diArchive = new DirectoryInfo(((StringUtil.equalsIgnoreCase(applicationType, Constants.CMV_FLEET_TYPES.IRP)) ? Constants.ReportFolderPath.IRP.RenewalIRPReminderBatchFilePath : Constants.ReportFolderPath.IRP.RenewalIntrastateReminderBatchFilePath) + "\\Archive");
	                if (!diArchive.Exists) //if the archive folder doesn't exist, create it
	                    diArchive.Create();

	                // After MoveTo, this DirectoryInfo points at the archived location. That is
	                // why a new instance for batchFilePath is built before Create.
	                di.MoveTo(diArchive.FullName + "\\" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff"));
	                di = new DirectoryInfo(batchFilePath);
	                di.Create();
	            }
	            else
	            {
	                di.Create();
	            }

	            //delete any files from other batch runs
	            foreach (FileInfo file in di.EnumerateFiles())
	            {
	                if (StringUtil.equalsIgnoreCaseOr(file.Name, reminderNoticeControlFileName,
	                    reminderNoticeDataFileName))
	                {
	                    file.Delete();
	                }
	            }


                // Because && binds tighter than ||, this branch is taken when the query returned
                // null, or when it returned no fleets and chkBox is false. An empty result with
                // chkBox true falls to the else branch, where the loop runs zero times and only
                // the counters and the control file are produced.
                if ((fleetRenewalDetailsFile == null || (fleetRenewalDetailsFile.Length == 0) && !chkBox)) //711
	            {
	                // An empty selection still counts as success. The GEN1000 message goes to
	                // Info, and a data file holding one blank line is written; the control file is
	                // added after this branch.
	                batchResponse.SuccessFlag = true;
	                batchResponse.Info.AppendLine(
	                    Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1000));
	                //Empty Data File 
	                FileInfo dataFile = new FileInfo(batchFilePath + "\\" + reminderNoticeDataFileName);

	                if (!dataFile.Exists)
	                {
	                    using (dataFile.Create())
	                    {
	                    }
	                }

	                TextWriter tw = null;
	                {
	                    // AppendText opens the file for appending. The using block disposes the
	                    // writer, which flushes the single blank line to disk.
	                    StreamWriter writer = dataFile.AppendText();
	                    tw = writer;
	                    using (writer)
	                    {
	                        tw.WriteLine(string.Empty);
	                    }
	                }
	                //empty data

	            }
	            else
	            {

	                // TotalRecords is the number of fleets selected, while SuccessRecords counts
	                // only the fleets whose email call returned. Skipped and failed fleets make up
	                // the difference.
	                batchResponse.TotalRecords = fleetRenewalDetailsFile.Length;
	                int noOfFleetsWithNoActiveVeh = 0;
	                FleetVehicleDto[] FleetRenewalVehDetailsFile = null;
	                List<FleetDto> fleetsWithZeroSuppNbr = new List<FleetDto>();
	                // Starts as an empty SupplementDto but is reassigned on every iteration, since
	                // the month is either -1 or not.
	                var fleetUnderAudit = new SupplementDto();



                    // Each fleet runs inside its own try, so an exception marks only that fleet
                    // "E" and the loop carries on. The continue statements skip the tuple step, so
                    // fleets rejected by the checks get no entry in processAccDetails.
                    for (int modelRecord = 0; modelRecord < fleetRenewalDetailsFile?.Length; modelRecord++)
	                {

	                    try
	                    {
	                        // An expiration month of -1 switches the zero supplement lookup from
	                        // getSupplement to searchSupplementsFor. Both calls ask for supplement
	                        // number 0 with the same account, fleet and year.
	                        if (fleetRenewalDetailsFile[modelRecord].getFltExpMonth() != -1)
	                        {
	                            fleetUnderAudit = _supplementDao.getSupplement(
	                                fleetRenewalDetailsFile[modelRecord].getAccountNbr(),
	                                fleetRenewalDetailsFile[modelRecord].getFleetNbr(),
	                                fleetRenewalDetailsFile[modelRecord].getFltExpYear(),
	                                fleetRenewalDetailsFile[modelRecord].getFltExpMonth(), 0);
	                        }
	                        else if (fleetRenewalDetailsFile[modelRecord].getFltExpMonth() == -1)
	                        {
	                            fleetUnderAudit = _supplementDao.searchSupplementsFor(
	                                fleetRenewalDetailsFile[modelRecord].getAccountNbr(),
	                                fleetRenewalDetailsFile[modelRecord].getFleetNbr(),
	                                fleetRenewalDetailsFile[modelRecord].getFltExpYear(),
	                                fleetRenewalDetailsFile[modelRecord].getFltExpMonth(),
	                                0);
	                        }

	                        // Only a zero supplement whose state is C or R, ignoring case, lets
	                        // the fleet go on. Any other state lists the fleet in
	                        // fleetsWithZeroSuppNbr for the not-closed report. A null supplement
	                        // would throw here instead and be logged by the per-record catch.
	                        if (!StringUtil.equalsIgnoreCaseOr(fleetUnderAudit.SuppStateInd, "C", "R"))
	                        {
	                            fleetsWithZeroSuppNbr.Add(fleetRenewalDetailsFile[modelRecord]);
	                            continue;
	                        }

	                        // Active vehicles are fetched by account, fleet, expiration year and
	                        // month. The result is only tested for null or empty, never iterated.
	                        FleetRenewalVehDetailsFile = _fleetVehicleDao.fetchActiveVehicle(
	                            fleetRenewalDetailsFile[modelRecord].getAccountNbr(),
	                            fleetRenewalDetailsFile[modelRecord].getFleetNbr(),
	                            fleetRenewalDetailsFile[modelRecord].getFltExpYear(),
	                            fleetRenewalDetailsFile[modelRecord].getFltExpMonth());
	                        
	                        // The same precedence applies as in the fleet check. A null vehicle
	                        // array always counts the fleet as having no active vehicles, but an
	                        // empty array does so only when chkBox is false. With chkBox true, the
	                        // reminder is sent even without active vehicles.
	                        if ((FleetRenewalVehDetailsFile == null || (FleetRenewalVehDetailsFile.Length == 0) && !chkBox))
	                        {
		                        noOfFleetsWithNoActiveVeh++;
	                            continue;
	                        }
	                        AddressDto address = null;
	                        address = _addressDao.getAddress(fleetRenewalDetailsFile[modelRecord].getAccountNbr(), "M", "I",
	                            fleetRenewalDetailsFile[modelRecord].getFleetNbr(), fleetRenewalDetailsFile[modelRecord].getFltExpYear());//760
	                        if (address == null)
	                        {
	                            address = _addressDao.getAddress(fleetRenewalDetailsFile[modelRecord].getAccountNbr(), "P", "I",
	                                fleetRenewalDetailsFile[modelRecord].getFleetNbr(), fleetRenewalDetailsFile[modelRecord].getFltExpYear());//760
	                        }

	                        LogdtoFinal = SerializationUtil.InvokeMethods(fleetRenewalDetailsFile[modelRecord]);
	                        //Send EMail

	                        
	                        loggResoult.info("Started from " + modelRecord.ToString() + "=======================================================================");
	                        // The address printed in the email comes from the enterprise client
	                        // record, reached through the CAN account.
	                        var accountDto = _accountDao.getCANAccount(fleetRenewalDetailsFile[modelRecord].AccountNbr);
	                        var entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(accountDto.AccountNbr);
	                        // A mailing address of type M is preferred; type P is used when no M
	                        // address exists or its first line is blank. If neither exists,
	                        // entClientAddressDto stays null and the field reads below throw,
	                        // which the per-record catch records as an "E" line.
	                        var entClientAddressDto = entClientDto.address.FirstOrDefault(a => a.addrType == "M");
	                        if (entClientAddressDto == null || StringUtil.isBlank(entClientAddressDto.addrlineOne))
	                        {
	                            entClientAddressDto = entClientDto.address.FirstOrDefault(a => a.addrType == "P");
	                        }
	                        // On success the tuple carries the fleet's email address; the catch
	                        // replaces it with the exception message.
	                        EmailAddress = fleetRenewalDetailsFile[modelRecord].EMailID;
	                        EmailVo elmail = new EmailVo();
	                        // The email's run date spells out the full month name, unlike the
	                        // numeric folder date.
	                        String dateString = DateTime.Today.ToString("MMMM dd, yyyy");
	                        elmail.rundate = dateString;
	                        elmail.Subject = AppResources.hdrrenewal;
	                        elmail.LegalName = fleetRenewalDetailsFile[modelRecord].AccountName;
	                        elmail.AccountNbr = fleetRenewalDetailsFile[modelRecord].AccountNbr;
	                        elmail.setAccountNbr(fleetRenewalDetailsFile[modelRecord].AccountNbr);
	                        elmail.ExtIntUserName = fleetRenewalDetailsFile[modelRecord].FirstName;
	                        elmail.FleetNo = fleetRenewalDetailsFile[modelRecord].FleetNbr.ToString();
	                        elmail.FleetExpyr = fleetRenewalDetailsFile[modelRecord].FltExpYear;
	                        elmail.FleetExpMonth = fleetRenewalDetailsFile[modelRecord].FltExpMonth.ToString();
	                        elmail.AddressLine = entClientAddressDto.addrlineOne.ToString();
	                        elmail.Juris = entClientAddressDto.juris.ToString();
	                        elmail.City = entClientAddressDto.city.ToString();
	                        elmail.ZipCode = entClientAddressDto.zip.ToString();
	                        // Each email goes out as soon as it is built. A failure in a later
	                        // fleet therefore does not undo reminders already sent.
	                        _iCorrespondenceQueryService.sendEmail(Constants.NotificationType.Renewal, "IRP", "", elmail, fleetRenewalDetailsFile[modelRecord].EMailID);

							secondRecord = "M";

	                        // Incremented only after sendEmail returns. This count later fills
	                        // both count fields of the control file.
	                        batchResponse.SuccessRecords = batchResponse.SuccessRecords + 1;
	                        loggResoult.info("Finished from " + modelRecord.ToString() + "=======================================================================");
	                    }

	                    catch (Exception ex)
	                    {
	                        // The failing fleet's keys are read straight from the array, since the
	                        // exception may have come before any per-fleet variable was set.
	                        batchResponse.Info.AppendLine("Data while error: Account No. : " + fleetRenewalDetailsFile[modelRecord].AccountNbr + " Fleet No. : " + fleetRenewalDetailsFile[modelRecord].FleetNbr + " Fleet Expiration Year : " + fleetRenewalDetailsFile[modelRecord].FltExpYear + " Fleet Expiration Month : " + fleetRenewalDetailsFile[modelRecord].FltExpMonth);
	                        batchResponse.Info.AppendLine("Exception occured at FleetQueryService.fetchRenewalReminderNoticeBatch() : " + ex.Message);

							EmailAddress = ex.Message;
							secondRecord = "E";
	                    }
	                    // One tuple per emailed or failed fleet. Account, fleet and month go
	                    // through leftPad with widths 9, 3 and 2 and '0'; year, fleet type and
	                    // account name are passed unchanged. The status letter follows, and the
	                    // eighth slot holds a nested Tuple with the email address or error text,
	                    // because an eight-item Tuple takes its last item as a tuple.
	                    var txtLine = new Tuple<String, String, String, String, String, String, String, Tuple<String>>(
							(fleetRenewalDetailsFile[modelRecord].AccountNbr).ToString().leftPad(9, '0'),
							(fleetRenewalDetailsFile[modelRecord].FleetNbr).ToString().leftPad(3, '0'),
							(fleetRenewalDetailsFile[modelRecord].FltExpMonth).ToString().leftPad(2, '0'),
							(fleetRenewalDetailsFile[modelRecord].FltExpYear).ToString() + "", 
							(fleetRenewalDetailsFile[modelRecord].FltType),
							(fleetRenewalDetailsFile[modelRecord].AccountName),
							(secondRecord), 
							new Tuple<String>(EmailAddress));
	                    // processAccDetails belongs to the caller, which receives the per-fleet
	                    // entries here rather than in the BatchResponse.
	                    processAccDetails.Add(txtLine);
	                }

                    #region 749
                    // Fleets whose zero supplement is not closed are reported together as one
                    // AppError, with each account, fleet, year and month on its own line. When
                    // there are none, nothing is added.
                    String accNotClosed = "\r\n For Following Supplement(s) Zero Supplement is not closed : \r\n";
                    if (fleetsWithZeroSuppNbr.Count > 0)
                    {
                        for (var i = 0; i < fleetsWithZeroSuppNbr.Count; i++)
                        {
                            accNotClosed = accNotClosed + string.Format(" Record fail for Account No. : {0},Fleet  No. : {1},Fleet Exp. yr : {2},Fleet Exp. Mnth : {3}" + "\r\n",
                                fleetsWithZeroSuppNbr[i].AccountNbr.ToString(), fleetsWithZeroSuppNbr[i].FleetNbr.ToString(), fleetsWithZeroSuppNbr[i].FltExpYear.ToString(), fleetsWithZeroSuppNbr[i].FltExpMonth.ToString());
                        }
                        appErrors.addAppError(new AppError(accNotClosed, false));
                    }
                    #endregion

                    // SuccessFlag is set true here and can be reset only by the error check below.
                    // Per-record failures alone leave it true.
                    batchResponse.SuccessFlag = true;
	                batchResponse.Info.AppendLine();
	                // Fleets skipped for lacking active vehicles are only counted here; zero
	                // supplement rejections are reported by key through appErrors instead.
	                batchResponse.Info.AppendLine("Fleets with no active vehicles: " + noOfFleetsWithNoActiveVeh);

	                // The folder path is reported only when at least one email was sent, and it is
	                // the base path without the run date subfolder.
	                if (batchResponse.SuccessRecords > 0)
	                    batchResponse.Info.AppendLine("Path of reminder file is " +
	                                                  ((StringUtil.equalsIgnoreCase(applicationType,
	                                                      Constants.CMV_FLEET_TYPES.IRP))
	                                                      ? Constants.ReportFolderPath.IRP.RenewalIRPReminderBatchFilePath
	                                                      : Constants.ReportFolderPath.IRP.RenewalIntrastateReminderBatchFilePath));
	                // If appErrors yields errors, their text goes to Info and the batch is flagged
	                // as failed. Otherwise any messages are only added to Info.
	                if (Constants.AppUtil.extractErrors(appErrors) != null)
	                {
	                    batchResponse.Info.AppendLine(Constants.AppUtil.extractString(appErrors));
	                    batchResponse.SuccessFlag = false;
	                }else if (Constants.AppUtil.extractMessages(appErrors) != null)
	                {
	                    batchResponse.Info.AppendLine(Constants.AppUtil.extractString(appErrors));
	                }
	            }

	            //Generate Control file
	                generateControlFileForRenewalReminderNotice(batchResponse, batchFilePath, reminderNoticeControlFileName);
	        }

	        catch (Exception ex)
	        {
	            // Any failure outside the per-record handler, including folder and control file
	            // errors, is recorded in the response and then rethrown wrapped. The caller
	            // therefore gets the exception rather than the response, though the finally block
	            // still appends the exit text to it.
	            batchResponse.Info.AppendLine("Data while error:" + LogdtoFinal);
	            batchResponse.Info.AppendLine("Exception occured at FleetQueryService.fetchRenewalReminderNoticeBatch() : " + ex.Message);
	            batchResponse.InsertException(ex);
	            throw new Exception("Expeption in FleetQueryService.fetchRenewalReminderNoticeBatch():" + ex.Message, ex);
	        }
	        finally
	        {
	            batchResponse.Info.Append("Exiting FleetQueryService.fetchRenewalReminderNoticeBatch():");
	        }

	        return batchResponse;
        }

        /// <summary>
        /// Appends one fixed-width line to the control file: run date as MMddyyyy, time as HHmmss,
        /// and two counts passed to leftPad with width 9 and '0'. Pad fields of widths 2, 4, 5 and
        /// a trailing 5 separate them, so the given widths sum to 48 characters. Both counts are
        /// SuccessRecords, so with 37 emails sent each count field carries 37. Because the folder
        /// is recreated each run, the file normally holds just this line.
        /// </summary>
        private void generateControlFileForRenewalReminderNotice(BatchResponse batchResponse, String renewalReminderBatchFilePath, String reminderNoticeControlFileName)
        {

            try
            {

                int totalRecords = batchResponse.SuccessRecords;
                int processedRecords = batchResponse.SuccessRecords;
                //Empty Control File 
                FileInfo controlFile = new FileInfo(renewalReminderBatchFilePath + "\\" + reminderNoticeControlFileName);

                // Creating the file and disposing its stream at once leaves an empty file. The
                // using block releases the handle before AppendText opens the file again.
                if (!controlFile.Exists)
                {
                    using (controlFile.Create())
                    {
                    }
                }

                TextWriter tw = null;
                {
                    StreamWriter writer = controlFile.AppendText();
                    tw = writer;
                    using (writer)
                    {
                        var strBdr = new StringBuilder();
                        strBdr.Append(DateTime.Now.ToString("MMddyyyy").leftPad(8));
                        strBdr.Append("".leftPad(2));
                        strBdr.Append(DateTime.Now.ToString("HHmmss").leftPad(6));
                        strBdr.Append("".leftPad(4));
                        strBdr.Append(totalRecords.ToString().leftPad(9, '0'));
                        strBdr.Append("".leftPad(5));
                        strBdr.Append(processedRecords.ToString().leftPad(9, '0'));
                        strBdr.Append("".leftPad(5));
                        tw.WriteLine(strBdr.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are written to Info and stored in the response before being rethrown
                // wrapped, so the caller's outer handler sees them a second time.
                batchResponse.Info.AppendLine(
                    "Exception while generating control file for Renwal Notice.");
                batchResponse.Info.AppendLine(
                    "Exception occured at FleetQueryService.generateControlFileForRenewalReminderNotice() : " +
                    ex.Message);
                batchResponse.InsertException(ex);
                throw new Exception(
                    "Exception in FleetQueryService.generateControlFileForRenewalReminderNotice():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Fetch power unit fleet with number of active vehicle count.
        /// </summary>
        /// <param name="accountNbr">The 'Account Number'</param>
        /// <param name="fleetExpYear">The 'Fleet Expiration Year'</param>
        /// <returns><code>List<Tuple<FleetDto, int, int>></code> if successful, <code>null</code> otherwise.</returns>
        public List<Tuple<FleetDto, int, int>> getPowerUnitFleetWithActiveVehicleCount(int accountNbr, int fleetExpYear)
        {
            // The DAO list replaces the preallocated empty one. Any exception is logged as fatal
            // and rethrown wrapped, with the original kept as the inner exception.
            Applogger.debug("Entering FleetQueryService.getPowerUnitFleetWithActiveVehicleCount()");
            List<Tuple<FleetDto, int, int>> powerUnitFleetWithActiveVehicles = new List<Tuple<FleetDto, int, int>>();
            try
            {
                powerUnitFleetWithActiveVehicles = _fleetDao.getPowerUnitFleetWithActiveVehicleCount(accountNbr, fleetExpYear);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.getPowerUnitFleetWithActiveVehicleCount():" + e?.ToString());
                throw new Exception("Exception in FleetQueryService.getPowerUnitFleetWithActiveVehicleCount():" + e.Message, e);
            }
            finally
            {
            }
            Applogger.debug("Exiting FleetQueryService.getPowerUnitFleetWithActiveVehicleCount()");
            return powerUnitFleetWithActiveVehicles;
        }

        /// <summary>
        /// Fetch Gas vehicles for fleet.
        /// </summary>
        /// <param name="accNo">The 'Account Number'</param>
        /// <param name="flNo">The 'Fleet Number'</param>
        /// <param name="fltYr">The 'Fleet Year'</param>
        /// <returns><code>int</code>.</returns>
        public int FetchedGasVehiclesForFleet(int accNo, short flNo, short fltYr)
        {
            // Returns the DAO's count unchanged. On an exception nothing is returned; the error is
            // logged as fatal and rethrown wrapped.
            Applogger.debug("Entering FleetQueryService.FetchedGasVehiclesForFleet()");
            int noOfVehicles = 0;
            try
            {
                noOfVehicles = _fleetDao.FetchedGasVehiclesForFleet(accNo,flNo,fltYr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.FetchedGasVehiclesForFleet():" + e?.ToString());
                throw new Exception("Exception in FleetQueryService.FetchedGasVehiclesForFleet():" + e.Message, e);
            }
            finally
            {
            }
            Applogger.debug("Exiting FleetQueryService.FetchedGasVehiclesForFleet()");
            return noOfVehicles;
        }



        /// <summary>
        /// Check if a fleet exists for a give audit selection range.
        /// </summary>
        /// <param name="accList">The Account List</param>
        /// <param name="year">The 'Year'</param>
        /// <returns><code>List<Tuple<int, string>></code> if successful, <code>null</code> otherwise.</returns>
        public List<Tuple<int, string>> chkFleetExistForAuditStartification(List<int> accList, short year)
        {
            // For each account, fetches its power unit fleets and marks the account "Y" when any
            // fleet expires strictly after year, otherwise "N". For a year Y, a fleet expiring in
            // Y gives "N" and one expiring in Y+1 gives "Y". Results follow the order of accList,
            // duplicate accounts produce duplicate entries, and an empty list gives an empty
            // result.
            Applogger.debug("Entering FleetQueryService.chkFleetExistForAuditStartification()");
            List<Tuple<int, string>> accoIndicator = new List<Tuple<int, string>>();
            try
            {
                foreach (var accNbr in accList)
                {
                    List<FleetDto> PowerUnitfleet = new List<FleetDto>();

                    PowerUnitfleet = _fleetDao.getPowerUnitFleetWithActiveVehiclefORaUDIT(accNbr);
                    PowerUnitfleet = PowerUnitfleet.Where(a => a.FltExpYear > year).ToList();
                    if (PowerUnitfleet.Count > 0)
                    {
                        accoIndicator.Add(new Tuple<int, string>(accNbr, "Y"));
                    }
                    else
                    {
                        accoIndicator.Add(new Tuple<int, string>(accNbr, "N"));
                    }

                }

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at FleetQueryService.chkFleetExistForAuditStartification()", e);
                throw new Exception("Exception at FleetQueryService.chkFleetExistForAuditStartification()" + e.Message, e);
            }
            finally
            {
                // sessionAbandon runs whether the lookups succeed or throw: either after the
                // result is complete or while the wrapped exception is leaving the method.
                _iSessionQueryService.sessionAbandon();
            }
            Applogger.debug("Exiting FleetQueryService.chkFleetExistForAuditStartification()");
            return accoIndicator;
        }
		
		 /// <summary>
        /// Fetches the fleet details for generating shipping document
        /// </summary>
        /// <param name="can">The 'Can.</param>
        /// <param name="flNbr">The 'Fleet number.</param>
        /// <param name="flExpYear">The 'Fleet Expiration Year.</param>
        /// <returns><code>FleetDto</code>.
        ///           if successful, <code>null</code> otherwise.
        /// </returns>
        public FleetDto getShippingDocData(int can, short flNbr, short flExpYear, short flExpMm)
        {
            // Delegates to the DAO with CAN, fleet number, expiration year and month. Exceptions
            // are logged as fatal and rethrown wrapped.
            Applogger.debug("Entering FleetQueryService.getShippingDocData()");
            FleetDto fleetDto = null;
            try
            {
                fleetDto = _fleetDao.getShippingDocData(can, flNbr, flExpYear, flExpMm);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.getShippingDocData():" + e?.ToString());
                throw new Exception("Exception in FleetQueryService.getShippingDocData():" + e.Message, e);
            }
            finally
            {
            }
            Applogger.debug("Exiting FleetQueryService.getShippingDocData()");
            return fleetDto;
        }

        /// <summary>
        /// Fetch fleet vehicle for given plate nbr & jurisdiction.
        /// </summary>
        /// <param name="plateNbr">The 'Plate Number'</param>
        /// <returns>FleetVehicleDto</returns>
        public FleetVehicleDto getFleetVehicleForGivenPlate(string plateNbr)
        {
            // Looks up the vehicle by plate number alone and returns the DAO result as is.
            FleetVehicleDto fleetVehicleDto = null;
            Applogger.debug("Entering FleetQueryService.getFleetVehicleForGivenPlate()");
            try
            {
                fleetVehicleDto = _fleetVehicleDao.getFleetVehicleForGivenPlate(plateNbr);

            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception occured in FleetQueryService.getFleetVehicleForGivenPlate()", exception);
                throw new Exception("SQLException : FleetQueryService.getFleetVehicleForGivenPlate() : " + exception.Message, exception);
                 

            }
            Applogger.debug("Exiting FleetQueryService.getFleetVehicleForGivenPlate()");
            return fleetVehicleDto;
        }
        /// <summary>
        /// Get Non Renewed Fleets....
        /// </summary>
        /// <param name="AccountNo"></param>
        /// <param name="flExpYear"></param>
        /// <param name="flExpMonth"></param>
        /// <param name="FleetNbr"></param>
        /// <returns>Fleet</returns>
        public List<FleetDto> getNonRenewedFleets(int AccountNo, short flExpYear, short flExpMonth, int FleetNbr)
        {
            // Delegates to the DAO. A failure is logged as fatal and rethrown wrapped, so callers
            // never receive the preallocated empty list.
            Applogger.debug("Entering FleetQueryService.getNonRenewedFleets()");
            List<FleetDto> fleetDto = new List<FleetDto>();
            try
            {
                fleetDto = _fleetDao.getNonRenewedFleets(AccountNo, flExpYear, flExpMonth, FleetNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching FleetQueryService.getNonRenewedFleets() from database.", e);
                throw new Exception("Exception while Fetching FleetQueryService.getNonRenewedFleets() from database." + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getNonRenewedFleets()");
            return fleetDto;
        }

        /* 
             * Control File creation for Notification For Permanent Vehicle Verification Batch.//1090
             */
        private void generateControlFileForPermanentVehicleNotification(BatchResponse batchResponse, String PermanentVehicleNotificationBatchFilePath, String permanentVehicleNotificationFileName)
        {

            // Writes the same 48-character layout as the reminder control file, with both counts
            // taken from SuccessRecords, under the given notification file name. Errors are added
            // to Info, stored in the response and rethrown wrapped.
            try
            {

                int totalRecords = batchResponse.SuccessRecords;
                int processedRecords = batchResponse.SuccessRecords;
                //Empty Control File 
                FileInfo controlFile = new FileInfo(PermanentVehicleNotificationBatchFilePath + "\\" + permanentVehicleNotificationFileName);

                if (!controlFile.Exists)
                {
                    using (controlFile.Create())
                    {
                    }
                }

                TextWriter tw = null;
                {
                    StreamWriter writer = controlFile.AppendText();
                    tw = writer;
                    using (writer)
                    {
                        var strBdr = new StringBuilder();
                        strBdr.Append(DateTime.Now.ToString("MMddyyyy").leftPad(8));
                        strBdr.Append("".leftPad(2));
                        strBdr.Append(DateTime.Now.ToString("HHmmss").leftPad(6));
                        strBdr.Append("".leftPad(4));
                        strBdr.Append(totalRecords.ToString().leftPad(9, '0'));
                        strBdr.Append("".leftPad(5));
                        strBdr.Append(processedRecords.ToString().leftPad(9, '0'));
                        strBdr.Append("".leftPad(5));
                        tw.WriteLine(strBdr.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                batchResponse.Info.AppendLine(
                    "Exception while generating control file for Notification For Permanent Vehicle Verification.");
                batchResponse.Info.AppendLine(
                    "Exception occured at FleetQueryService.generateControlFileForPermanentVehicleNotification() : " +
                    ex.Message);
                batchResponse.InsertException(ex);
                throw new Exception(
                    "Exception in FleetQueryService.generateControlFileForPermanentVehicleNotification():" + ex.Message, ex);
            }
        }
        /// <summary>
        /// Get Active Fleet For External User....
        /// </summary>
        /// <param name="accountNumber"></param>
        /// <param name="flType"></param>
        /// <param name="ApplicationType"></param>
        /// <returns>Fleet</returns>
        public List<FleetDto> GetActiveFleetForExternalUser(int accountNumber, string flType, string ApplicationType)
        {
            // Delegates to the DAO with account number, fleet type and application type, and
            // returns its list.
            List<FleetDto> fleetDto = new List<FleetDto>();
            Applogger.debug("Entering FleetQueryService.getFleetVehicleForGivenPlate()");
            try
            {
                fleetDto = _fleetDao.GetActiveFleetForExternalUser(accountNumber, flType, ApplicationType);

            }
            catch (Exception exception)
            {
                Applogger.fatal("Exception occured in FleetQueryService.getFleetVehicleForGivenPlate()", exception);
                throw new Exception("SQLException : FleetQueryService.getFleetVehicleForGivenPlate() : " + exception.Message, exception);

            }
            Applogger.debug("Exiting FleetQueryService.getFleetVehicleForGivenPlate()");
            return fleetDto;
        }
        /// <summary>
        /// Method to check account is permanently closed or not.
        /// </summary>
        /// <param name="accNbr">The 'Account Number'</param>
        /// <returns>String</returns>
        public string getIRPAccountStatus(int? accNbr)
        {
            // Returns the account's status indicator only when it equals "A" ignoring case,
            // keeping the stored casing. A missing account or any other status gives an empty
            // string: a stored "a" returns "a", while "C" returns "".
            string ispermanentlyclosed = "";
            Applogger.debug("Entering FleetQueryService.getIRPAccountStatus()");
            try
            {
                AccountDto accD = _iAccountQueryService.getAccount(StringUtil.ConvertToLongInt((long?)accNbr));
                if ((accD != null))
                {
                    if (StringUtil.equalsIgnoreCase(accD.AcStatusInd, "A"))
                    {
                        ispermanentlyclosed = accD.AcStatusInd;
                    }
                }
            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception in FleetQueryService.getIRPAccountStatus():" + ex.Message, ex);
                throw new Exception("Exception in FleetQueryService.getIRPAccountStatus():" + ex.Message, ex);
            }
            Applogger.debug("Exiting FleetQueryService.getIRPAccountStatus()");
            return ispermanentlyclosed;
        }

        /// <summary>
        /// Get Power Of Attorneys List By Can,FltNo,FltExpYr (868)....
        /// </summary>
        /// <param name="can"></param>
        /// <param name="fltNo"></param>
        /// <param name="flExpYr"></param>
        /// <param name="appType"></param>
        /// <returns>List of PwrOfAttorneyDto[]</returns>
        public List<PwrOfAttorneyDto> getPwrOfAttorneys(int can , int fltNo, int flExpYr, string appType)
        {
            // Delegates to the DAO by CAN, fleet number, expiration year and application type.
            // Failures are logged as fatal and rethrown wrapped.
            Applogger.debug("Entering FleetQueryService.getPwrOfAttorneys()");
            List<PwrOfAttorneyDto> pwrOfAttorneyDto = new List<PwrOfAttorneyDto>();
            try
            {
                pwrOfAttorneyDto = _pwrOfAttorneyDao.getPwrOfAttorneys(can, fltNo, flExpYr, appType);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching FleetQueryService.getPwrOfAttorneys() from database.", e);
                throw new Exception("Exception while Fetching FleetQueryService.getPwrOfAttorneys() from database." + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getPwrOfAttorneys()");
            return pwrOfAttorneyDto;
        }

        /// <summary>
        /// IRPFLT144
        /// Validation for exemption.
        /// </summary>
        /// <param name="context">The 'SessionContext'</param>
        /// <returns><code>AppErrors</code> if successful, <code>null</code> otherwise.
        /// </returns>
        public AppErrors validateForExemptedFleet(SessionContext context)
        {
            // There is no try block, so lookup failures propagate unwrapped. A fleet with a
            // nonzero FlCvor returns this empty AppErrors without further checks.
            AppErrors appErrors = new AppErrors();
            // Get Fleet Details
            FleetDto dto = getFleet(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(), context.getExtFleetExpMm());
            // Only when FlCvor is 0 is each vehicle in the context's supplement weighed. Each GVW
            // comes from the vehicle's registrant weight group and the base jurisdiction, and it
            // is compared strictly with the configured limit, so a GVW equal to the limit passes.
            if(dto.FlCvor == 0)
            {
                // Fetch Supplement Vehicle
                VehicleSupplementDto[] dtos = _vehicleSupplementDao.fetchVehicleSuppDetails(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());

                // Iterate Vehicles
                foreach (var vsDto in dtos)
                {
                    // Fetch Registrant
                    RegistrantDto RecordDto = _registrantDao.fetchRegistrantDetails(vsDto.RegId);

                    // Compute GVW
                    int gvw = _iVehicleSupplementCommandSevice.getGVW(vsDto.AccountNo, vsDto.FleetNo, vsDto.FltExpYr, vsDto.FltExpM, vsDto.SuppNo, RecordDto.WeightGroupNo, Constants.UtilSettings.BaseJuris); // 639

                    // Checking the Weight 
                    if (gvw > StringUtil.ConvertToInt(Constants.UtilSettings.WeightLimitForExemptedFleet))
                    {
                        // Adding Error Message
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT167, Constants.UtilSettings.WeightLimitForExemptedFleet));
                        // Returning on the first overweight vehicle means later vehicles are not
                        // weighed, so the result holds at most one IRPFLT167 error.
                        return appErrors;
                    }
                }
            }
            return appErrors;
        }
    }
}
