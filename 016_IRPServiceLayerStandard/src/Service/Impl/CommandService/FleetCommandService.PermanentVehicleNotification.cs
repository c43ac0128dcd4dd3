/*
 * Runs a batch that emails verification letters for vehicles on active permanent-trailer fleets,
 * records each outcome, and can also produce a report of all unverified vehicles. The operation
 * code chooses the letter phase, the report phase, or both. The letter phase reads notification
 * rows from the fleet DAO and groups them by account and fleet. It builds one letter file per
 * group through GenerateReport, emails it, and stores a notification record plus a result tuple
 * for every vehicle. Log text, counts and the success flag build up in one BatchResponse that is
 * returned, and the partial class also holds an insurance-expiry lookup and reflection helpers
 * that list and count differing fleet or address properties.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPUICOutbound.Standard.Service.IQuery;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class FleetCommandService : IFleetCommandService
    {

        /// <summary>
        /// Results reach the caller in two ways: the returned BatchResponse carries log text,
        /// counts and SuccessFlag, and processAccDetails is filled in place with one tuple per
        /// vehicle processed. ALL runs the letter phase and then the unverified-vehicle report, the
        /// letter operation runs only the first, and the incomplete-report operation runs only the
        /// second. An exception that escapes the letter phase is rethrown wrapped, so the report
        /// phase does not run and no BatchResponse is returned.
        /// </summary>
        public BatchResponse fetchNotificationForPermanentVehicleVerificationBatch(SessionContext context, short Year, short Month, string OprationCode, List<Tuple<string, string, string, string, string, string, string, Tuple<string>>> processAccDetails)
        {
            BatchResponse batchResponse = new BatchResponse();
            AppLogger applogger = new AppLogger(typeof(FleetCommandService));
            // Resolved once, so letter generation and the unverified-vehicle report use the same
            // instance.
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            // Month-day-year text used as the name of today's output folder.
            string currentDate = DateTime.Now.ToString("MM-dd-yyyy");
            // Year and Month are recorded as parameters except for the incomplete-report run.
            if (!OprationCode.equalsIgnoreCaseOr(PermanentVehicleNotificationOperations.INCOMPLETE_VERIFICATION_REPORT))
            {
                batchResponse.AddPara("Year", Year);
                batchResponse.AddPara("Month", Month);
            }
            // The operation is recorded by its English description from the PTNOPR code table
            // rather than by the raw code.
            batchResponse.AddPara("operationCode", _iCodeTableQueryService.getCodeTableDesc("PTNOPR", OprationCode, LanguagePreferences.ENGLISH));
            batchResponse.Info.Append("Running Notification to Permanent Trailers.");
            applogger.info("Running Notification to Permanent Trailers.");
            batchResponse.Info.AppendLine();
            batchResponse.Info.AppendLine("Entering FleetQueryService.fetchNotificationForPermanentVehicleVerificationBatch():");
            // Holds the serialized form of the last row that reached the send step; the outer
            // catch prints it to show where the batch stopped.
            string errorData = "";
            string FileName = string.Empty;
            int SuccessCount = 0;
            // Latches to true at the first row whose AppErrors carries errors, and both phases
            // derive SuccessFlag from it, so one failure keeps the whole batch marked failed.
            bool letterPhaseFailed = false;
            // Collects the notification record of every vehicle that was not mailed, for the table
            // printed after the loop.
            List<MCSNotificationDto> fleetNotVehicleList = new List<MCSNotificationDto>();
            MCSNotificationDto[] vehicleVerificationNotifications = null;
            List<MCSNotificationDto> vehicleVerificationNotificationsList = new List<MCSNotificationDto>();
            string statusCode, emailStatus, failureReason;
            string permanentTrailerFleetExpirationMonthThreshold;
            short day;
            if (OprationCode.equalsIgnoreCaseOr(PermanentVehicleNotificationOperations.ALL, PermanentVehicleNotificationOperations.GENETATE_NOTIFICATION_LETTER))
            {
                // The letter-only operation writes under the notification batch path, while ALL
                // writes under the incomplete-notification path; either way a subfolder named by
                // today's date is used.
                string path = (OprationCode.equalsIgnoreCase(PermanentVehicleNotificationOperations.GENETATE_NOTIFICATION_LETTER) ? ReportFolderPath.IRP.PermanentVehicleNotificationBatchFilePath :
                ReportFolderPath.IRP.IncompletePermanentVehicleNotificationBatchFilePath) + "\\" + currentDate;
                statusCode = "";
                emailStatus = "";
                failureReason = "";
                permanentTrailerFleetExpirationMonthThreshold = UtilSettings.NotificationForPermanentVehicleVerification.ToString();
                // The configured setting goes to the DAO as its third argument next to Year and
                // Month; the same setting also supplies the period wording in each email.
                day = permanentTrailerFleetExpirationMonthThreshold.ConvertToShort();
                try
                {
                    AppErrors appErrors = new AppErrors();
                    vehicleVerificationNotifications = _fleetDao.getActivePermanentTrailerFleetsForVerification(Year, Month, day);
                    // Grouping on the anonymous key compares both fields by value, so all rows of
                    // one account and fleet land together; groups come out in the order each key
                    // first appears.
                    var vehicleVerificationNotificationsGrouping = vehicleVerificationNotifications.GroupBy(m => new { m.AccountNbr, m.FleetNbr });
                    DirectoryInfo dirInfo = new DirectoryInfo(path);
                    // An existing folder for today is moved aside so that this run starts with an
                    // empty folder.
                    if (dirInfo.Exists)
                    {
                        DirectoryInfo archivePath = new DirectoryInfo((OprationCode.equalsIgnoreCase(PermanentVehicleNotificationOperations.GENETATE_NOTIFICATION_LETTER) ? ReportFolderPath.IRP.PermanentVehicleNotificationBatchFilePath :
                            ReportFolderPath.IRP.IncompletePermanentVehicleNotificationBatchFilePath) + "\\Archive");
                        if (!archivePath.Exists)
                        {
                            archivePath.Create();
                        }
                        // The millisecond timestamp keeps repeated same-day runs from colliding in
                        // Archive. MoveTo repoints dirInfo at the moved folder, which is why a
                        // fresh instance for the original path is made before Create.
                        dirInfo.MoveTo(archivePath.FullName + "\\" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff"));
                        dirInfo = new DirectoryInfo(path);
                        dirInfo.Create();
                    }
                    else
                    {
                        dirInfo.Create();
                    }
                    if (vehicleVerificationNotifications != null || vehicleVerificationNotifications.Length != 0)
                    {

                        List<KeyValuePair<int, string>> reasons = new List<KeyValuePair<int, string>>();
                        List<FleetDto> fleetsWithUnVerifiedVehicles = new List<FleetDto>();
                        SupplementDto supplement = new SupplementDto();
                        // Both start at zero and track the key of the group whose letter FileName
                        // currently holds.
                        int pastAccountNbr = 0, pastFleetNbr = 0;

                        foreach (var vehicleVerificationNotification in vehicleVerificationNotificationsGrouping)
                        {
                            // Each row of the group is handled in turn, but the whole group list
                            // feeds the letter.
                            vehicleVerificationNotificationsList = vehicleVerificationNotification.ToList();
                            foreach (MCSNotificationDto fleetMCSNotification in vehicleVerificationNotificationsList)
                            {
                                // Counts vehicles (rows), not fleets, so the closing totals are
                                // per vehicle.
                                batchResponse.TotalRecords++;
                                if (vehicleVerificationNotificationsList.Count > 0)
                                {
                                    AddressDto address = null;
                                    // need to take CAN account number from each row ids
                                    AccountDto accountData = _accountDao.getCANAccount(fleetMCSNotification.AccountNbr);
                                    EntClientDto client = _iEntCustomerQueryService.getEntClientDtoByCan(accountData.AccountNbr);
                                    // Mailing address type "M" is preferred; the next check falls
                                    // back to type "P" when it is absent or its first line is
                                    // blank.
                                    EntClientAddressDto clientAddress = client.address.FirstOrDefault(a => a.addrType == "M");

                                    FleetDto resultFleet = _fleetDao.fetchFleet(fleetMCSNotification.getAccountNbr(), fleetMCSNotification.getFleetNbr(), fleetMCSNotification.getFltExpYear(), fleetMCSNotification.getFltExpMonth());
                                    address = _addressDao.getAddress(fleetMCSNotification.getAccountNbr(), "M", "I", fleetMCSNotification.getFleetNbr(), fleetMCSNotification.getFltExpYear());

                                    if (clientAddress == null || clientAddress.addrlineOne.isBlank())
                                    {
                                        clientAddress = client.address.FirstOrDefault(a => a.addrType == "P");
                                    }
                                    // Each group key is unique, so this is true only on a group's
                                    // first row: one letter file is generated per account and
                                    // fleet from all its vehicles and reused for its other rows.
                                    // Example: rows keyed (100,1), (100,1), (100,2) give two
                                    // letters. A first group keyed 0 and 0 would match the
                                    // starting values and keep the empty FileName.
                                    if (pastAccountNbr != fleetMCSNotification.AccountNbr || pastFleetNbr != fleetMCSNotification.FleetNbr)
                                    {
                                        pastAccountNbr = fleetMCSNotification.AccountNbr;
                                        pastFleetNbr = fleetMCSNotification.FleetNbr;
                                        FileName = generateReport.generateReprotForVehicleOwnershipLetter(vehicleVerificationNotificationsList, Year, Month);
                                    }
                                    // An empty FileName skips sending, and the vehicle is then
                                    // reported as not sent.
                                    emailStatus = "E";
                                    failureReason = "Letter file was not generated.";
                                    if (FileName != "")
                                    {
                                        try
                                        {
                                            supplement = _iSupplementQueryService.getSupplement(fleetMCSNotification.getAccountNbr(), fleetMCSNotification.getFleetNbr(), fleetMCSNotification.getFltExpYear(), fleetMCSNotification.getFltExpMonth(), 0);
                                            // Serialized before sending, so the outer catch can
                                            // report this row if a later step fails outside the
                                            // per-row handler.
                                            errorData = SerializationUtil.InvokeMethods(fleetMCSNotification);
                                            string logSuffix = "_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.ffff");
                                            applogger.info("Started from =======================================================================");
                                            // The reason is set to the address first, so on a
                                            // successful send the last tuple slot carries the
                                            // email address instead of a failure text.
                                            failureReason = fleetMCSNotification.EmailID;
                                            EmailVo var = new EmailVo();
                                            string runDate = System.DateTime.Today.ToString("MMMM dd, yyyy");
                                            var.rundate = runDate;
                                            var.Subject = AppResources.lblNotificationForPermanentTrailers;
                                            var.LegalName = fleetMCSNotification.LegalName;
                                            var.AccountNbr = fleetMCSNotification.AccountNbr;
                                            var.setAccountNbr(fleetMCSNotification.AccountNbr);
                                            var.ExtIntUserName = fleetMCSNotification.Firstname;
                                            var.FleetNo = fleetMCSNotification.FleetNbr.ToString();
                                            var.FleetExpyr = fleetMCSNotification.FltExpYear;
                                            var.FleetExpMonth = fleetMCSNotification.FltExpMonth.ToString();
                                            var.AddressLine = clientAddress.addrlineOne.ToString();
                                            var.Juris = clientAddress.juris.ToString();
                                            var.City = clientAddress.city.ToString();
                                            // RAgvwr1 and RAgvwr2 carry the raw settings; NAgvwr1
                                            // spells the first one in words and NAgvwr2 picks its
                                            // unit.
                                            var.RAgvwr1 = UtilSettings.NotificationForPermanentVehicleVerification.ToString();
                                            var.RAgvwr2 = UtilSettings.PermanentVehicleNotificaitonLetterReturned.ToString(); ;
                                            var.NAgvwr1 = StringUtil.AmountInWords(UtilSettings.NotificationForPermanentVehicleVerification.ConvertToInt());
                                            // Example: a setting of 2 gives "years", while 1 or
                                            // less gives "year".
                                            if (UtilSettings.NotificationForPermanentVehicleVerification.ConvertToInt() > 1)
                                                var.NAgvwr2 = AppResources.hdrYears.lowerCase();
                                            else
                                                var.NAgvwr2 = AppResources.lblYear.lowerCase();
                                            var.ZipCode = clientAddress.zip.ToString();
                                            string notificationType = EmailTemplateTxt.PERMANENTVEHICLENOTIFICATION;
                                            // With no address no send is attempted, and appErrors
                                            // keeps whatever value it held before.
                                            if (fleetMCSNotification.EmailID != "")
                                            {
                                                appErrors = _iCorrespondenceCommandService.sendEmailForAllApp(context, "IRP",
                                                    new List<string> { FileName },
                                                    var,
                                                    fleetMCSNotification.EmailID, notificationType, "Email", null
                                                    );

                                            }
                                            // Status "M" needs both an address and an error-free
                                            // send; otherwise the status is "E" with the
                                            // missing-address text or the collected error text.
                                            if (fleetMCSNotification.EmailID != "" && appErrors.extractErrors() == null)
                                            {
                                                emailStatus = "M";
                                                // SuccessRecords and SuccessCount count only sends
                                                // without errors.
                                                batchResponse.SuccessRecords++;
                                                SuccessCount++;
                                            }
                                            else
                                            {
                                                emailStatus = "E";
                                                failureReason = fleetMCSNotification.EmailID == "" ? "Email address is missing." : appErrors.extractString();
                                            }

                                            applogger.info("Finished from =======================================================================");
                                        }
                                        catch (Exception e)
                                        {
                                            // A row-level exception is logged with the row's keys
                                            // and marks only this vehicle "E" with the exception
                                            // message; the loop then goes on to the next row.
                                            batchResponse.Info.AppendLine("Data while error: Account No. : " + fleetMCSNotification.AccountNbr + " Fleet No. : " + fleetMCSNotification.FleetNbr + " Fleet Expiration Year : " + fleetMCSNotification.FltExpYear + " Fleet Expiration Month : " + fleetMCSNotification.FltExpMonth);

                                            batchResponse.Info.AppendLine("Exception occured at FleetQueryService.fetchNotificationForPermanentVehicleVerificationBatch() : " + e.Message);
                                            failureReason = e.Message;
                                            emailStatus = "E";

                                        }
                                    }
                                }
                                // Every row, mailed or not, gets a result tuple and a stored
                                // notification record.
                                if (fleetMCSNotification != null)
                                {
                                    // Tuple order is account padded with zeros to 9, fleet to 3,
                                    // expiry month to 2, then year, fleet type, legal name and
                                    // status, with the reason in the nested rest tuple. Example:
                                    // account 1234, fleet 5 and month 3 give "000001234", "005"
                                    // and "03".
                                    var responseStatus = new Tuple<string, string, string, string, string, string, string, Tuple<string>>
                                    (fleetMCSNotification.AccountNbr.ToString().leftPad(9, '0'),
                                    fleetMCSNotification.FleetNbr.ToString().leftPad(3, '0'),
                                    fleetMCSNotification.FltExpMonth.ToString().leftPad(2, '0'),
                                    fleetMCSNotification.FltExpYear.ToString(),
                                    fleetMCSNotification.FltType,
                                    fleetMCSNotification.LegalName,
                                    emailStatus,
                                    new Tuple<string>(failureReason)
                                    );
                                    processAccDetails.Add(
                                        responseStatus
                                        );
                                    MCSNotificationDto data = new MCSNotificationDto();
                                    // The new ID is the value read from the DAO plus one, read
                                    // again for each row just before its insert.
                                    int NofiticationID = _fleetDao.GetVerificationNotificationID();
                                    data.NofiticationID = NofiticationID + 1;
                                    data.NotificationType = fleetMCSNotification.CMVFleetType;
                                    data.AccountNbr = fleetMCSNotification.AccountNbr;
                                    data.FleetNbr = fleetMCSNotification.FleetNbr;
                                    data.FltExpYear = fleetMCSNotification.FltExpYear;
                                    data.FltExpMonth = fleetMCSNotification.FltExpMonth;
                                    data.DBA = fleetMCSNotification.DBA;
                                    data.FltStatus = fleetMCSNotification.FltStatus;
                                    data.FltStatus = fleetMCSNotification.FltType;
                                    data.UsdotNbr = 0;
                                    data.RegistrantName = fleetMCSNotification.RegistrantName;
                                    data.SuppNumber = fleetMCSNotification.SuppNumber;
                                    data.CMVFleetType = fleetMCSNotification.CMVFleetType;
                                    data.VehNbr = fleetMCSNotification.VehNbr; ;
                                    data.VINNbr = fleetMCSNotification.VINNbr;
                                    data.CMVFleetType = fleetMCSNotification.CMVFleetType;
                                    data.CreatedUpdTs = System.DateTime.Now;
                                    data.CreatedUserID = context.UserId; ;
                                    data.WorkstationId = context.WorkstationId;
                                    data.SupportUserID = fleetMCSNotification.SupportUserID;
                                    data.OfficeId = context.OfficeId;
                                    // Mailed vehicles are only logged; all others go to the
                                    // not-sent table.
                                    if (emailStatus == "M")
                                    {
                                        if (data != null)
                                        {
                                            batchResponse.Info.AppendLine(string.Format(" Verification letter mailed for Account No. : {0},Fleet  No. : {1},Fleet Exp. yr : {2},Fleet Exp. Mnth : {3},Vehicle Number: {4}", data.AccountNbr.ToString(), data.FleetNbr.ToString(),
                                            data.FltExpYear.ToString(), data.FltExpMonth.ToString(), data.VehNbr.ToString()));
                                        }

                                    }
                                    else
                                    {
                                        fleetNotVehicleList.Add(data);
                                    }
                                    // The record is stored whatever the email status.
                                    _fleetDao.insertMCSNotificationDetails(data);
                                }

                                // Reset on every row from the latch, so a later success does not
                                // clear an earlier row's failure.
                                batchResponse.SuccessFlag = !letterPhaseFailed;
                                // appErrors is shared across rows and changes only when a send
                                // runs, so this reflects the latest send.
                                if (appErrors.extractErrors() != null)
                                {
                                    batchResponse.Info.AppendLine(appErrors.extractString());
                                    batchResponse.SuccessFlag = false;
                                    letterPhaseFailed = true;

                                }
                            }
                        }
                        // The path line appears only when at least one vehicle was mailed.
                        if (batchResponse.SuccessRecords > 0)
                        {
                            batchResponse.Info.AppendLine();
                            batchResponse.Info.AppendLine(@"Path of reminder file is " + ReportFolderPath.IRP.PermanentVehicleNotificationBatchFilePath);
                        }
                        // Builds a fixed-width table, 120 characters wide, listing every vehicle
                        // that was not mailed.
                        if (fleetNotVehicleList.Count > 0)
                        {
                            StringBuilder sb = new StringBuilder();
                            int total = 120;
                            batchResponse.Info.AppendLine();
                            // sb is empty at this point, so boarder is exactly 120 dashes.
                            string boarder = sb.Append('-', total).ToString();
                            batchResponse.Info.AppendLine(boarder);
                            batchResponse.Info.AppendLine(
                                "For Following Vehicles Email is not sent:".center(120));
                            batchResponse.Info.AppendLine(boarder);
                            batchResponse.Info.AppendLine(
                                "ACCOUNT NO.".rightPad(13) +
                                "FLEET NO.".center(13) +
                                 "FL REG YEAR".center(14) +
                                     "FL REG MONTH".center(14) +
                                     "SUPP NO.".center(15) +
                                  "VIN ID".center(16));
                            batchResponse.Info.AppendLine(
                                   "___________".rightPad(13) +
                                    "_________".center(12) +
                                    "___________".center(14) +
                                    "___________".center(14) +
                                    "___________".center(15) +
                                    "_________________".center(16));
                            for (int i = 0; fleetNotVehicleList != null && i < fleetNotVehicleList.Count(); i++)
                            {
                                string money =
                                (fleetNotVehicleList[i].AccountNbr.ToString().rightPad(13)) +
                                    (fleetNotVehicleList[i].FleetNbr.ToString().center(14)) +
                                        (fleetNotVehicleList[i].FltExpYear.ToString().center(14)) +
                                        (fleetNotVehicleList[i].FltExpMonth.ToString().center(14)) +
                                        (fleetNotVehicleList[i].SuppNumber.ToString().center(16)) +
                                        ((fleetNotVehicleList[i].VINNbr.ToString().center(17)));
                                batchResponse.Info.AppendLine(money);
                            }

                        }
                    }
                    // Failed is derived as total minus success, so missing addresses, send errors
                    // and row exceptions all count as failures. Example: 10 rows with 7 mailed
                    // reports 3 failed.
                    batchResponse.Info.AppendLine("Total Vehicles for Generate Notification Letter:" + batchResponse.TotalRecords);
                    batchResponse.Info.AppendLine("Total Success Vehicles:" + batchResponse.SuccessRecords);
                    batchResponse.Info.AppendLine("Total Failed Vehicles:" + (batchResponse.TotalRecords - batchResponse.SuccessRecords));

                }
                catch (Exception e)
                {
                    // Catches failures outside the per-row handler, such as DAO reads, folder
                    // moves or record inserts. It logs the last serialized row, records the
                    // exception on batchResponse and rethrows it wrapped, with the original as the
                    // inner exception.
                    batchResponse.Info.AppendLine("Data while error:" + errorData);
                    batchResponse.Info.AppendLine("Exception occured at FleetQueryService.fetchNotificationForPermanentVehicleVerificationBatch() : " + e.Message);
                    batchResponse.InsertException(e);
                    throw new Exception("Expeption in FleetQueryService.fetchNotificationForPermanentVehicleVerificationBatch():" + e.Message, e);
                }
            }
            if (OprationCode.equalsIgnoreCaseOr(PermanentVehicleNotificationOperations.ALL, PermanentVehicleNotificationOperations.INCOMPLETE_VERIFICATION_REPORT))
            {
                // The report writes its own results into the same batchResponse, using the session
                // context.
                generateReport.generateReprotForAllUnVerifiedVehicle(batchResponse, context);
                // Keeps a letter-phase failure from an ALL run visible after the report; for the
                // report-only operation the latch is still false.
                batchResponse.SuccessFlag = !letterPhaseFailed;
                // This AppErrors is new and empty, so SuccessFlag stays as set above.
                AppErrors appErrors = new AppErrors();
                if (appErrors.extractErrors() != null)
                {
                    batchResponse.Info.AppendLine(appErrors.extractString());
                    batchResponse.SuccessFlag = false;
                }
            }
            batchResponse.Info.Append("Exiting FleetQueryService.fetchNotificationForPermanentVehicleVerificationBatch():");
            batchResponse.Info.AppendLine();
            return batchResponse;
        }

        /// <summary>
        /// Reads fleets whose insurance has expired as of today and, for each, looks up any
        /// existing "INS_EXP" letter notification for its account, fleet, expiry and supplement 0.
        /// Any exception is logged as fatal and rethrown wrapped, with the original as the inner
        /// exception.
        /// </summary>
        public void InsertNotificationForFleetWithInsuranceExpired()
        {
            Applogger.debug("Entering FleetServiceImpl.InsertNotificationForFleetWithInsuranceExpired()");
            List<FleetDto> fleetDtos = new List<FleetDto>();
            try
            {
                SessionContext context = new SessionContext();

                context.WorkstationId = " ";
                context.OfficeId = " ";
                context.UserId = UserId.BatchProcess;
                // The status filter holds only ACTIVE, so fleets in other statuses are not read.
                fleetDtos = _fleetDao.getFleetDtosWithInsuranceExpired(DateTime.Today, new string[] { FleetStatusCodes.ACTIVE });
                foreach (var fleet in fleetDtos)
                {
                    LetterNotificationDto letterNotificationDto = _iCorrespondenceQueryService.getLetterNotificationDto(fleet.AccountNbr, fleet.FleetNbr, fleet.FltExpYear,
                            fleet.FltExpMonth, 0, "INS_EXP");

                    if (letterNotificationDto == null)
                    {
                        if (!fleet.EMailID.isEmpty())
                        {

                        }

                    }
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetServiceImpl.InsertNotificationForFleetWithInsuranceExpired():" + e);
                throw new Exception("Exception in FleetServiceImpl.InsertNotificationForFleetWithInsuranceExpired():" + e.Message, e);
            }
            finally
            {
            }
            Applogger.debug("Exiting FleetServiceImpl.InsertNotificationForFleetWithInsuranceExpired()");

        }


        /// <summary>
        /// Returns the PropertyInfo of each public property of dto1 whose value differs from the
        /// same-named property of dto2. Differences are kept only for a fixed list of fleet fields
        /// when dto1 is a FleetDto and of address fields when it is an AddressDto; any other type
        /// yields an empty list. dto2 must expose a property for every name dto1 has, since
        /// GetProperty's result is used directly.
        /// </summary>
        private IList Compare(Object dto1, Object dto2)
        {
            IList allDifferentPropertyList = new System.Collections.ArrayList();
            PropertyInfo[] properties = dto1.GetType().GetProperties();
            foreach (PropertyInfo property in properties)
            {
                // The static object.Equals treats two nulls as equal and compares boxed value
                // types by value, so only a real change in value is counted.
                if (!Equals(property.GetValue(dto1, null), dto2.GetType().GetProperty(property.Name)
                    .GetValue(dto2, null)))
                {
                    switch (dto1)
                    {
                        case FleetDto _:

                            // Names match case-insensitively through equalsIgnoreCaseOr; differing
                            // properties not named in the list are dropped.
                            if (property.Name.equalsIgnoreCaseOr("DBA",
                                "ContactName", "EMailID", "PhoneNumber",
                                "FlCellNbr", "FaxNo", "FlCvor", "TinNbr", "UsdotNbr", "FltType", "CommodityClass",
                                "SrvcLocation", "InsuaranceComCode", "InsuranceComName",
                                "InsurancePolicyNo", "InsExpDt", "IftaAcctNbr"))

                                allDifferentPropertyList.Add(property);
                            break;
                        case AddressDto _:
                            if (property.Name.equalsIgnoreCaseOr("Line1", "Line2",
                                "CityDesc", "JUR", "ZIP"))
                                allDifferentPropertyList.Add(property);
                            break;
                        default: break;
                    }

                }
            }
            return allDifferentPropertyList;

        }


        /// <summary>
        /// Sorts each differing property from Compare into counters passed by ref, which it only
        /// adds to, so callers can accumulate totals over several DTOs. Fleet fields and contact
        /// fields count as added when the old value was blank or zero and as updated otherwise; any
        /// insurance field counts as updated.
        /// </summary>
        private void GetDtoChangesCount(IList diffPropertiesOfDto, FleetDto oldFleetDto, ref int fleetDtoAdded,
            ref int fleetDtoUpdated, ref int contactDetailsAdded, ref int contactDetailsUpdated, ref int insuranceDetailsUpdated)
        {
            for (int i = 0; i < diffPropertiesOfDto.Count; i++)
            {
                // PropertyInfo.ToString gives the type and the name separated by a space, so index
                // 1 is the property name. Example: "System.String DBA" splits into "System.String"
                // and "DBA".
                string[] diffTresult = diffPropertiesOfDto[i].ToString().Split();
                if (diffTresult[1].equalsIgnoreCaseOr("DBA", "FlCvor", "TinNbr",
                    "UsdotNbr", "FltType", "CommodityClass", "SrvcLocation",
                    "IftaAcctNbr"))
                {
                    // && binds tighter than ||, so each name check pairs with its own emptiness
                    // test. Example: a differing DBA whose old value is blank counts as added, and
                    // a differing TinNbr whose old value is 42 counts as updated.
                    if (diffTresult[1].equalsIgnoreCase("DBA") &&
                        oldFleetDto.DBA.isBlank() ||
                        diffTresult[1].equalsIgnoreCase("FlCvor") &&
                        oldFleetDto.FlCvor == 0 ||
                        diffTresult[1].equalsIgnoreCase("TinNbr") &&
                        oldFleetDto.TinNbr == 0 ||
                        diffTresult[1].equalsIgnoreCase("UsdotNbr") &&
                        oldFleetDto.UsdotNbr == 0 ||
                        diffTresult[1].equalsIgnoreCase("FltType") &&
                        oldFleetDto.FltType.isBlank() ||
                        diffTresult[1].equalsIgnoreCase("CommodityClass") &&
                        oldFleetDto.CommodityClass.isBlank() ||
                        diffTresult[1].equalsIgnoreCase("SrvcLocation") &&
                        oldFleetDto.SrvcLocation.isBlank() ||
                        diffTresult[1].equalsIgnoreCase("IftaAcctNbr") &&
                        oldFleetDto.IftaAcctNbr.isBlank()) fleetDtoAdded++;
                    else fleetDtoUpdated++;
                }
                // The three name lists do not overlap, so each property adds to at most one
                // counter.
                if (diffTresult[1].equalsIgnoreCaseOr("ContactName", "EMailID",
                    "PhoneNumber", "FlCellNbr", "FaxNo"))
                {
                    if (diffTresult[1].equalsIgnoreCase("ContactName") &&
                        oldFleetDto.ContactName.isBlank() ||
                        diffTresult[1].equalsIgnoreCase("EMailID") &&
                        oldFleetDto.EMailID.isBlank() ||
                        diffTresult[1].equalsIgnoreCase("PhoneNumber") &&
                        oldFleetDto.PhoneNumber.isBlank() ||
                        diffTresult[1].equalsIgnoreCase("FlCellNbr") &&
                        oldFleetDto.FlCellNbr.isBlank() ||
                        diffTresult[1].equalsIgnoreCase("FaxNo") &&
                        oldFleetDto.FaxNo.isBlank()) contactDetailsAdded++;
                    else contactDetailsUpdated++;
                }
                // Insurance changes always count as updates, whatever the old value was.
                if (diffTresult[1].equalsIgnoreCaseOr("InsuaranceComCode",
                    "InsuranceComName", "InsurancePolicyNo", "InsExpDt"))
                {
                    insuranceDetailsUpdated++;
                }
            }
        }


        /// <summary>
        /// Every element must be a PropertyInfo, as Compare returns, because foreach casts each
        /// item and throws on anything else. The names are joined in list order by StringUtil into
        /// one comma-separated string; an empty list passes an empty array.
        /// </summary>
        private String getCommaSeperatedString(IList list)
        {
            List<String> valueList = new List<String>();
            foreach (PropertyInfo prop in list)
            {
                valueList.Add(prop.Name);
            }
            return StringUtil.getCommaSeparatedStringFromArray(valueList.ToArray());
        }

    }

}
