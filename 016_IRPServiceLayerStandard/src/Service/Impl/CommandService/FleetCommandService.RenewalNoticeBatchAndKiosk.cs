/*
 * Runs the renewal-notice batch for IRP fleets and the kiosk steps of a straight renewal.
 * fetchRenewalNoticeBatch loads the active fleets for an expiry month and customer range. Its
 * operation code then picks one task: archive old emission output and write a new emission file,
 * upload emission results, or build one renewal notice PDF per fleet, email it and merge the
 * notices into a batch copied to an SFTP drop folder. DoKIOSKStraightRWC branches on the request's
 * TRANS_STEP and writes fleet, supplement and session values into the shared SessionContext. The
 * mileage, weight group, billing and cancel services it calls next receive that context, so the
 * order of these steps matters.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using IRPDataLayer.Standard.Dao;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class FleetCommandService : IFleetCommandService
    {
        /// <summary>
        /// Returns a BatchResponse whose Info text, counters and SuccessFlag report the run. The
        /// three key inputs are echoed as response parameters. chkBox relaxes three emptiness
        /// checks: no fleets, no active vehicles, and no emission test rows. Any exception is
        /// logged into the response and rethrown wrapped, so on failure the caller gets the
        /// exception and never the response.
        /// </summary>
        public BatchResponse fetchRenewalNoticeBatch(Utility.Standard.Util.SessionContext context, int fromCustomerNbr, int toCustomerNbr,
            short fleetExpMonth, short fleetExpCcYy, int operationCode, bool chkBox, bool includeAccWithEmailNot)
        {
            BatchResponse response = new BatchResponse();
            response.AddPara("fleetExpMonth", fleetExpMonth);
            response.AddPara("fleetExpCcYy", fleetExpCcYy);
            response.AddPara("operationCode", operationCode);
            response.Info.Append("Entering FleetServiceImpl.fetchRenewalNoticeBatch():");

            // FileNumber lives outside the fleet loop and is passed by ref to every page
            // generator, so its value carries from one fleet to the next.
            int SuccessRecords = 0;
            int TotalRecordsInEmissionFile = 0;
            string debugObj = "";
            int FileNumber = 1;

            FleetDto[] fleetDtos = null;
            // Taken once, so every notice in the run carries the same generation date even if the
            // run crosses midnight.
            string RenewalGenerationDate = System.DateTime.Now.ToString("dd-MM-yyyy");

            try
            {
                AppErrors appErrors = new AppErrors();

                fleetDtos = _fleetDao.getActiveFleetsForRenewalNotice(fromCustomerNbr, toCustomerNbr, fleetExpCcYy, fleetExpMonth, "IRP");

                // A null list always ends the run as a success with the GEN1000 message. An empty
                // list ends it only when chkBox is false. With chkBox true and zero fleets,
                // TotalRecords becomes 0 and the chosen operation still runs; the upload in
                // operation 2 does not read the fleet list.
                if (fleetDtos == null || (fleetDtos.Length == 0 && !chkBox))
                {
                    response.SuccessFlag = true;
                    response.Info.Append(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1000)); // There are no records for the given criteria.
                }
                else
                {

                    // Operation 2 overwrites this with its own count.
                    response.TotalRecords = fleetDtos.Length;

                    List<string> fileList = new List<string>();
                    int fleetsWithNoActive = 0;
                    int maxUID = 0;

                    GenerateReport generator = _iUnityContainer.Resolve<GenerateReport>();
                    maxUID = _mcsIrEmmisionTestDao.getMaxUID();

                    if (operationCode.Equals(1)) // Emission file generation operation
                    {
                        // Both output files live in a folder named for today's date (dd-MM-yyyy),
                        // so a second run on the same day finds the first run's files at these
                        // paths.
                        string reportPath = Constants.ReportFolderPath.IRP.RENEWALUPOUT + System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + Constants.AppUtil.getReportFileName(Constants.Urls.RenewalNoticeFileName.RenewalUpOutFile, IFTAConstants.CredentialFileSuffix.TEXT, string.Empty);
                        string CtlreportPath = Constants.ReportFolderPath.IRP.RENEWALUPCTLOUT + System.DateTime.Now.ToString("dd-MM-yyyy") + "/" + Constants.AppUtil.getReportFileName(Constants.Urls.RenewalNoticeFileName.RenewalUpCtlOutFile, IFTAConstants.CredentialFileSuffix.TEXT, string.Empty);
                        // Moves an earlier run's file out of the way before the new file is
                        // written. The archive name is the base name, then a dd.MM.yyyy.HH.mm.ss
                        // timestamp, then the original extension. File.Copy here does not
                        // overwrite, so two archives made in the same second would throw and reach
                        // the outer catch.
                        if (System.IO.File.Exists(reportPath))
                        {
                            string fileNameWithDateTime = Path.GetFileNameWithoutExtension(reportPath)
                                               + @System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss")
                                                + Path.GetExtension(reportPath);
                            if (!System.IO.Directory.Exists(Constants.ReportFolderPath.IRP.RenewalBatchArchivePath))
                            {
                                System.IO.Directory.CreateDirectory(Constants.ReportFolderPath.IRP.RenewalBatchArchivePath);
                            }
                            System.IO.File.Copy(reportPath, Constants.ReportFolderPath.IRP.RenewalBatchArchivePath + fileNameWithDateTime);
                            System.IO.File.Delete(reportPath);
                        }
                        // Same archive-then-delete step for the control file, into the same
                        // archive folder.
                        if (System.IO.File.Exists(CtlreportPath))
                        {
                            string ctlfileNameWithDateTime = Path.GetFileNameWithoutExtension(CtlreportPath)
                                               + @System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss")
                                                + Path.GetExtension(CtlreportPath);
                            if (!System.IO.Directory.Exists(Constants.ReportFolderPath.IRP.RenewalBatchArchivePath))
                            {
                                System.IO.Directory.CreateDirectory(Constants.ReportFolderPath.IRP.RenewalBatchArchivePath);
                            }
                            System.IO.File.Copy(CtlreportPath, Constants.ReportFolderPath.IRP.RenewalBatchArchivePath + ctlfileNameWithDateTime);
                            System.IO.File.Delete(CtlreportPath);
                        }

                        RenewalReport report = _iUnityContainer.Resolve<RenewalReport>();
                        // The emission record count comes back by ref and becomes SuccessRecords.
                        // Errors gathered in appErrors are judged by the check after the operation
                        // branches.
                        report.generateRenewalEmissionReport(context, fleetDtos, ref TotalRecordsInEmissionFile, appErrors);

                        response.SuccessFlag = true;
                        response.SuccessRecords = TotalRecordsInEmissionFile;
                    }
                    else if (operationCode.Equals(2)) //Emission upload operation
                    {
                        RenewalReport report = _iUnityContainer.Resolve<RenewalReport>();

                        // The two ref counters map across: SuccessRecords fills TotalRecords, and
                        // TotalRecordsInEmissionFile fills SuccessRecords.
                        report.uploadEmissionReport(context, ref SuccessRecords, ref TotalRecordsInEmissionFile);
                        response.SuccessFlag = true;
                        response.TotalRecords = SuccessRecords;
                        response.SuccessRecords = TotalRecordsInEmissionFile;

                    }
                    else if (operationCode.Equals(3)) //Generate Renewal Notice operation
                    {
                        // Reassigned for each fleet that gets this far, so after the loop it holds
                        // the rows of the last such fleet. fleetDto gathers the fleets skipped for
                        // an open supplement, which are listed after the loop.
                        List<McsIrEmmisionTestDto> mcsIrEmisnTestDto = new List<McsIrEmmisionTestDto>();
                        FleetVehicleDto[] ActiveEmissionVhclDtos = null;
                        List<FleetDto> fleetDto = new List<FleetDto>();

                        for (int i = 0; fleetDtos != null && i < fleetDtos.Length; i++)
                        {
                            // allow generation of pdf only if there is no supplement except the zero supplement
                            SupplementDto tempSuppl = _iSupplementQueryService.getSupplement(fleetDtos[i].getAccountNbr(), fleetDtos[i].getFleetNbr(),
                                fleetDtos[i].getFltExpYear(), fleetDtos[i].getFltExpMonth(), 0);

                            // The zero supplement must be in state C or R. Any other state sends
                            // the fleet to the skipped list, and no notice is built for it.
                            if (!StringUtil.equalsIgnoreCaseOr(tempSuppl.SuppStateInd, "C", "R"))
                            {
                                fleetDto.Add(fleetDtos[i]); // counter for fleets with an outstanding supplement
                                continue;
                            }

                            ActiveEmissionVhclDtos = _fleetVehicleDao.fetchActiveVehicle(fleetDtos[i].getAccountNbr(),
                                 fleetDtos[i].getFleetNbr(), fleetDtos[i].getFltExpYear(), fleetDtos[i].getFltExpMonth());
                            // A null vehicle array always skips the fleet. An empty one skips it
                            // unless chkBox is set. Each skip adds to the count reported in Info.
                            if (ActiveEmissionVhclDtos == null || (ActiveEmissionVhclDtos.Length == 0 && !chkBox))
                            {
                                fleetsWithNoActive++;
                                continue; // checking whether fleet has vehicles or not
                            }

                            // Snapshot of the current fleet that the catch block writes to Info,
                            // so a failure shows which fleet was being processed.
                            debugObj = Constants.AppUtil.InvokeMethods(fleetDtos[i]);
                            // The report generators and Init receive this context, so it is
                            // pointed at the current fleet before any page is produced.
                            context.setAccountNumber(fleetDtos[i].getAccountNbr());
                            context.setFleetNumber(fleetDtos[i].getFleetNbr());
                            context.setFleetExpCcYy(fleetDtos[i].getFltExpYear());
                            context.setFleetExpMm(fleetDtos[i].getFltExpMonth());

                            // The suffix is precise to the second, so it tells apart notices for
                            // the same account, fleet and year only when they are made in
                            // different seconds.
                            var fileNameSuffix = "_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

                            // Reads the emission test rows for this account and fleet under the
                            // highest control UID.
                            var maxControlUID = _mcsIrEmmisionTestDao.getMaxControlUID();
                            mcsIrEmisnTestDto = _mcsIrEmmisionTestDao.getMcsIrEmisnTestDto(maxControlUID, fleetDtos[i].getAccountNbr(), (int)fleetDtos[i].getFleetNbr());
                            string mergedFilePath = null;
                            var accNo = fleetDtos[i].AccountNbr;
                            var fltNo = fleetDtos[i].FleetNbr;
                            // Send email
                            var acct1 = _accountDao.getCANAccount(fleetDtos[i].AccountNbr);
                            // Only an exact "Y" turns email on.
                            var emailInd = acct1.EmailInd == "Y";

                            // Creating new dataset variable
                            DataSet rptCommDS = new DataSet();
                            // A fresh DataSet with the report schema is built per fleet and handed
                            // to Init. Each notice therefore starts from empty report data.
                            rptCommDS.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd")); // to load ReportingCommon.xsd schema

                            // A notice is built when the fleet has emission test rows, or when
                            // chkBox forces it without them.
                            if (mcsIrEmisnTestDto.Count > 0 || chkBox)
                            {
                                RenewalReport renewalReport = _iUnityContainer.Resolve<RenewalReport>();
                                renewalReport.Init(context, RenewalGenerationDate, rptCommDS);

                                // The four page types are generated in this order, each adding its
                                // file to renewalReport.Files. The merge then joins the files in
                                // that list's order.
                                renewalReport.generateFirstPageReport(context, ref FileNumber, "D");
                                renewalReport.generateCoverPageReport(context, ref FileNumber, "D");
                                renewalReport.generateVehicleReport(context, ref FileNumber, "D");
                                renewalReport.generateMileageReport(context, ref FileNumber, "D", true);

                                // The name has the form ReprintRenewalNoticeBatch_ + account + "."
                                // + fleet + "." + expiry year + suffix, and getReportFileName then
                                // adds the PDF suffix and the user id.
                                var reportFileName = "ReprintRenewalNoticeBatch_" + fleetDtos[i].getAccountNbr() + "." + fleetDtos[i].getFleetNbr() + "." + fleetDtos[i].getFltExpYear()
                                    + fileNameSuffix;

                                reportFileName = Constants.AppUtil.getReportFileName(reportFileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                                // This per-fleet merged PDF is what the email below sends. When no
                                // notice is built, mergedFilePath stays null and that null is what
                                // sendEmail receives.
                                mergedFilePath = Constants.AppUtil.mergePdfFiles(renewalReport.Files,
                                    Constants.ReportFolderPath.IRP.RenewalMergedPath + System.DateTime.Now.ToString("dd-MM-yyyy") + "/Merged/", reportFileName, false);

                                // Decides whether this fleet's pages join the batch PDF. With
                                // includeAccWithEmailNot false, every fleet joins. With it true,
                                // only accounts whose EmailInd is "Y" join. Example:
                                // includeAccWithEmailNot true and EmailInd "N" still builds,
                                // merges and counts the notice, but leaves it out of the batch.
                                if ((includeAccWithEmailNot & emailInd) || (!includeAccWithEmailNot))
                                {
                                    foreach (var file in renewalReport.Files)
                                    {
                                        fileList.Add(file);
                                    }
                                }
                                // Counts notices built, including those kept out of the batch.
                                response.SuccessRecords++;
                            }
                            // The IRPBATCH24 message is added whenever emission rows are missing,
                            // even when chkBox still produced a notice.
                            if (mcsIrEmisnTestDto.Count == 0)
                            {
                                response.Info.AppendLine(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBATCH24), accNo, fltNo));
                            }
                            // Mail depends on the account's indicator, but it is sent only when
                            // the fleet has a non-blank address. Send results go into appErrs,
                            // which is then added to appErrors, so a failed send affects SuccessFlag.
                            if (emailInd)
                            {
                                AppErrors appErrs = new AppErrors();

                                EmailVo emailVo = new EmailVo();
                                emailVo.Subject = "IRP Renewal";
                                emailVo.AccountNbr = fleetDtos[i].AccountNbr;
                                // Zero-padded text: fleet 7 becomes "007", and in the next field
                                // month 3 becomes "03".
                                emailVo.FleetNoStr = fleetDtos[i].FleetNbr.ToString("000");
                                emailVo.FleetExpyr = fleetDtos[i].FltExpYear;
                                emailVo.FleetExpMonth = fleetDtos[i].FltExpMonth.ToString("00");
                                // The array cannot be null here because null arrays were skipped
                                // above, so this is the active vehicle count.
                                emailVo.noOfVehicle = ActiveEmissionVhclDtos == null ? "" : ActiveEmissionVhclDtos.Count().ToString(); ;
                                // Deployment url for the register this link is to be sent
                                emailVo.linkUrl = IrpSettings.DeploymentUrl;
                                var imageUrl = UtilSettings.AppUrl;
                                emailVo.imagePath = imageUrl + "/Content/themes/DefaultTheme/images/ON_Black.png";

                                if (StringUtil.isNotBlank(fleetDtos[i].EMailID))
                                {
                                    appErrs.addAppErrors(_iCorrespondenceQueryService.sendEmail(NotificationType.Renewal,
                                            "IRP", mergedFilePath, emailVo, fleetDtos[i].EMailID));
                                    appErrors.addAppErrors(appErrs);
                                }

                            }
                        }

                        // Header for the skipped-fleet summary. The summary is added to appErrors
                        // only when at least one fleet was skipped for an open supplement.
                        string renewalData = "\r\n For Following Supplement(s) Zero Supplement is not closed : \r\n";
                        if (fleetDto.Count > 0)
                        {
                            for (int i = 0; i < fleetDto.Count; i++)
                            {
                                renewalData = renewalData + String.Format(" Record fail for Account No. : {0},Fleet  No. : {1},Fleet Exp. yr : {2},Fleet Exp. Mnth : {3}", fleetDto[i].AccountNbr.ToString(), fleetDto[i].FleetNbr.ToString(), fleetDto[i].FltExpYear.ToString(), fleetDto[i].FltExpMonth.ToString()) + "\r\n"; // log of failed records
                            }
                            // Added to appErrors so the final check puts the text into Info. The
                            // line list has one entry per skipped fleet.
                            var appError = new AppError(renewalData, false); // log of supplements
                            appErrors.addAppError(appError);
                        }

                        string filepath = @Constants.ReportFolderPath.IRP.RenewalBatchFilePath + System.DateTime.Now.ToString("dd-MM-yyyy") + @"\";
                        // append file path for SFTP drop
                        string fileName = "RenewalNoticeBatch_" + System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

                        fileName = Constants.AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                        // Merges every collected page into one batch PDF in today's batch folder.
                        // This call runs even when fileList is empty.
                        var path = Constants.AppUtil.mergePdfFiles(fileList,
                            Constants.ReportFolderPath.IRP.RenewalBatchFilePath + System.DateTime.Now.ToString("dd-MM-yyyy") + "\\", fileName, false);

                        // The batch is copied to the SFTP drop folder only when pages were
                        // collected. The folder is created on demand, and the copy overwrites a
                        // same-named file.
                        if (fileList != null && fileList.Count != 0)
                        {
                            string destinationPath = "";
                            string destinationPathSFTP = Constants.ReportFolderPath.IRP.RenewalBatchFilePathSFTP;
                            if (!System.IO.Directory.Exists(destinationPathSFTP))
                            {
                                System.IO.Directory.CreateDirectory(destinationPathSFTP);
                            }

                            destinationPath = (destinationPathSFTP + Path.GetFileName(path));
                            System.IO.File.Copy(path, destinationPath, true);
                        }
                        response.SuccessFlag = true;

                        response.Info.AppendLine();
                        // Reported for every operation-3 run, including a zero count.
                        response.Info.AppendLine("Fleets with no active vehicles: " + fleetsWithNoActive.ToString());
                        if (response.SuccessRecords > 0)
                        {
                            response.Info.AppendLine("Path of Report is " + Constants.ReportFolderPath.IRP.RenewalBatchFilePath);
                        }

                        if (mcsIrEmisnTestDto == null)
                        {
                            response.Info.AppendLine(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBATCH24), fleetDtos[0].AccountNbr, fleetDtos[0].FleetNbr));
                        }
                    }

                    // Runs for all three operations. If any error is present, its text is appended
                    // and SuccessFlag becomes false, overriding the true set by the operation
                    // branch. Otherwise any plain messages are appended with their li tags
                    // removed.
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        response.Info.AppendLine(Constants.AppUtil.extractString(appErrors));
                        response.SuccessFlag = false;
                    }
                    else if (Constants.AppUtil.extractMessages(appErrors) != null)
                    {
                        response.Info.AppendLine(Constants.AppUtil.extractString(appErrors).Replace("<li>", "").Replace("</li>", ""));
                    }
                }
            }
            catch (System.Exception e)
            {
                // Info and the exception are recorded on the response, but the rethrow below means
                // the caller never receives it.
                response.Info.AppendLine("Data while error:" + debugObj);
                response.Info.AppendLine("Exception occured at FleetServiceImpl.fetchRenewalNoticeBatch() : " + e.Message);
                response.InsertException(e);
                throw new Exception("Expeption in FleetServiceImpl.fetchRenewalNoticeBatch():" + e.Message, e);
            }
            finally
            {
                // Runs on both the normal and the exception path.
                response.Info.Append("Exiting FleetServiceImpl.fetchRenewalNoticeBatch():");
            }

            return response;
        }

        // kiosk behaviour
        public AppErrors DoKIOSKStraightRWC(SessionContext context, MTranscationReqDto mTranscationReqDto, MTranscationRespDto mTranscationRespDto, SessionDocumentVo sessionDocumentVo)
        {
            var appErrors = new AppErrors();
            Applogger.debug("Entering FleetQueryService.DoKIOSKStraightRWC()");
            try
            {
                var accountDto = _iAccountQueryService.getAccount(context.AccountNumber);
                var fleetDto = _fleetDao.fetchFleet(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);

                // INIT_RWC is tested by its own if. When it matches, the chain below is still
                // checked, so INIT_RWC runs only this block as long as no later branch also
                // matches.
                if (StringUtil.equalsIgnoreCase(mTranscationReqDto.TRANS_STEP, "INIT_RWC"))
                {
                    /// Define Step
                    /// 
                    /// Mobile Flow : INIT_RWC--> EnterMileage --> DataEntry --> Invoice
                    /// IWR Flow    : INIT_RWC -> Reverse Registration -->EnterMileage:INIT_RWC_DIST -->  Customer Registration -- INIT_RWC_WGT --> DataEntry --> Invoice


                    FleetDto updFleetDto = new FleetDto();

                    // Reads three address records for the current term, by type codes P, M and S,
                    // and passes them to insertFleet4Renewal.
                    AddressDto newAddressDto = _iAddressQueryService.getAddress(fleetDto.getAccountNbr(), "P", "I", fleetDto.getFleetNbr(), fleetDto.getFltExpYear());
                    AddressDto newMailAddressDto = _iAddressQueryService.getAddress(fleetDto.getAccountNbr(), "M", "I", fleetDto.getFleetNbr(), fleetDto.getFltExpYear());
                    AddressDto newStateAddressDto = _iAddressQueryService.getAddress(fleetDto.getAccountNbr(), "S", "I", fleetDto.getFleetNbr(), fleetDto.getFltExpYear());

                    UsdotAddrChangeDto mcsIrUsdotAddrChangeDto = _usdotAddrChangeDao.getMcsIrUsdotAddrChangeDto(fleetDto.AccountNbr, fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FleetNbr, context.SupplementNbr, fleetDto.UsdotNbr);

                    McsEventLogDto fleetCorrespondenceCodeDto = null;

                    // The new term starts the day after the old expiry. Example: an expiry on day
                    // 30 of month 6 gives an effective date of day 1 of month 7. The new expiry
                    // date is then derived from that start date.
                    DateTime oldfltExpDate = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay).AddDays(1);
                    DateTime newFltExpDate = _iFleetSupplementQueryService.getFleetExpiryDate(oldfltExpDate, context, "");

                    // From here the context carries the new expiry year and month, so services
                    // called later see the renewed term.
                    context.setFleetNumber(fleetDto.getFleetNbr());
                    context.setRegistrantName(fleetDto.getRegistrationName());
                    context.DbaName = fleetDto.DBA;
                    context.setFleetExpCcYy((short)newFltExpDate.Year);
                    context.setFleetExpMm((short)newFltExpDate.Month);

                    // Reads the old expiry from fleetDto. This must happen before the assignments
                    // below overwrite those fields.
                    var isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(context.AccountNumber),
                        context.FleetNumber, fleetDto.FltExpYear, fleetDto.FltExpMonth);
                    context.IsFRPFleet = isFRPFleet;
                    var isBackDated = false;

                    // updFleetDto and fleetDto are now the same object. Every later read of
                    // fleetDto, including the document lookups below and the AbrInd check, sees
                    // the updated values.
                    updFleetDto = fleetDto;
                    updFleetDto.FltExpYear = (short)newFltExpDate.Year;
                    updFleetDto.FltExpMonth = (short)newFltExpDate.Month;
                    updFleetDto.FltExpDay = (short)newFltExpDate.Day;
                    updFleetDto.FltEffDate = oldfltExpDate;
                    updFleetDto.OfficeId = context.OfficeId;
                    updFleetDto.LastUpdTs = DateTime.Now;
                    updFleetDto.UserId = context.UserId;
                    updFleetDto.WorkstationId = context.WorkstationId;
                    // For RWC, identity and audit fields are copied from the prior term's record,
                    // found by the old expiry year and month held in the context.
                    if (StringUtil.equalsIgnoreCase(context.IrpFunction, "RWC"))
                    {
                        // This was done in WEB and replicating at same behaviour here
                        var oldFleetDto = _iFleetQueryService.fetchFleetDto(fleetDto.AccountNbr, fleetDto.FleetNbr, context.getOldFleetExpCcYy(), context.getOldFleetExpMm());
                        if (oldFleetDto != null)
                        {
                            updFleetDto.OldAccountNbr = oldFleetDto.AccountNbr;
                            updFleetDto.OldFltNbr = oldFleetDto.FleetNbr;
                            updFleetDto.LastAuditDate = oldFleetDto.LastAuditDate;
                            updFleetDto.AbrInd = oldFleetDto.AbrInd;
                            updFleetDto.NaicNbr = oldFleetDto.NaicNbr;
                            // Because fleetDto is the same object, this tests the AbrInd just
                            // copied from the old record. A null becomes an empty string.
                            if (fleetDto.AbrInd == null)
                            {
                                updFleetDto.AbrInd = string.Empty;
                            }

                            // IFTA changes for Back Dated Registrations
                            if (oldFleetDto.FltExpYear != newFltExpDate.Year && oldFleetDto.FltExpMonth != newFltExpDate.Month)
                            {
                                isBackDated = true;
                            }
                        }
                    }



                    // Documents linked to the fleet ("FLT") and to its vehicles ("VEH") are
                    // reloaded and marked OUTSTANDING for the new record. Because of the shared
                    // object, the lookup uses the new expiry year and month.
                    var accountDocumentDtos = new List<McsDocumentDto>();
                    var acctReltedDocList = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(fleetDto.AccountNbr,
                        fleetDto.FleetNbr, 0, fleetDto.FltExpYear, fleetDto.FltExpMonth, "FLT");
                    if (acctReltedDocList != null)
                    {
                        foreach (var mcsDocumentRelIrpDto in acctReltedDocList)
                        {
                            var doc = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                            doc.DocStatInd = DocumentStatus.OUTSTANDING;
                            accountDocumentDtos.Add(doc);
                        }

                    }

                    var vehicleDocumentDtos = new List<McsDocumentDto>();
                    var vhclReltedDocList = _iDocumentQueryService.getMcsDocumentRelIrpDtoList(fleetDto.AccountNbr,
                        fleetDto.FleetNbr, 0, fleetDto.FltExpYear, fleetDto.FltExpMonth, "VEH");
                    if (vhclReltedDocList != null)
                    {
                        foreach (
                             var mcsDocumentRelIrpDto in vhclReltedDocList)
                        {
                            var doc = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                            doc.DocStatInd = DocumentStatus.OUTSTANDING;
                            vehicleDocumentDtos.Add(doc);
                        }

                    }

                    // Creates the renewed fleet and its addresses and documents, writing its
                    // errors into appErrors. The mileage step then runs against the context set
                    // above.
                    insertFleet4Renewal(context, updFleetDto, context.IPAddress, null, newAddressDto,
                        newMailAddressDto, newStateAddressDto, null, new List<CommentDtoVO>(), accountDocumentDtos,
                        null, vehicleDocumentDtos, null, mcsIrUsdotAddrChangeDto, appErrors, fleetCorrespondenceCodeDto,
                        isBackDated, "N", "N", sessionDocumentVo);

                    //Start populate distancevo data

                    appErrors.addAppErrors(_iMileageCommandService.DoKIOSKStraightRWCMileage(context, mTranscationReqDto, mTranscationRespDto));

                    //End populate distancevo data

                }
                // This step keeps the stored expiry unchanged. It sets the supplement number from
                // the request text, then runs mileage and then weight group, both of which read
                // the context set here.
                if (StringUtil.equalsIgnoreCase(mTranscationReqDto.TRANS_STEP, "INIT_RWC_DIST"))
                {


                    context.setFleetNumber(fleetDto.getFleetNbr());
                    context.setRegistrantName(fleetDto.getRegistrationName());
                    context.DbaName = fleetDto.DBA;
                    context.setFleetExpCcYy(fleetDto.FltExpYear);
                    context.setFleetExpMm(fleetDto.FltExpMonth);

                    context.setSupplementNbr(StringUtil.ConvertToShort(mTranscationReqDto.SUPP_NBR));
                    var isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(context.AccountNumber),
                        context.FleetNumber, fleetDto.FltExpYear, fleetDto.FltExpMonth);
                    context.IsFRPFleet = isFRPFleet;
                    var tempMileageDto = mTranscationReqDto.MileageDto;

                    // Mileage is the next step in the signup process
                    appErrors.addAppErrors(_iMileageCommandService.DoKIOSKStraightRWCMileage(context, mTranscationReqDto, mTranscationRespDto));

                    // Weight Group is the next step in the signup process.
                    appErrors.addAppErrors(_iWeightGroupQueryService.DoKIOSKStraightRWCWeightGroup(context, mTranscationReqDto, mTranscationRespDto));

                }
                else if (StringUtil.equalsIgnoreCase(mTranscationReqDto.TRANS_STEP, "INIT_RWC_WGT"))
                {


                }
                else if (StringUtil.equalsIgnoreCase(mTranscationReqDto.TRANS_STEP, "INIT_INOICE"))
                {
                    // Billing receives the context, so the supplement, session number and
                    // transaction id are all set before BillingProcess runs.
                    context.setSupplementNbr(StringUtil.ConvertToShort(mTranscationReqDto.SUPP_NBR));
                    var supplDto = _iSupplementQueryService.getSupplement(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);
                    var serviceTransDto = _iWorkInProgressQueryService.getTransactionIdFor(supplDto.getSessionNbr());
                    context.setSessionNbr(supplDto.getSessionNbr());
                    context.setTransectionId(serviceTransDto.getServiceTransId());

                    // Step 1: Create an Invoice
                    EntInvoiceDto entInvoiceDto = null;
                    // entInvoiceDto is filled by ref. If billing leaves it null, the next line
                    // throws and the exception is wrapped by the catch below.
                    appErrors.addAppErrors(_iBillingCommandService.BillingProcess(context, sessionDocumentVo, ref entInvoiceDto));
                    mTranscationRespDto.InvoiceAmount = entInvoiceDto.InvoiceAmtDueUsd;
                    mTranscationRespDto.InvoiceNbr = entInvoiceDto.InvoiceNo;
                }
                else if (StringUtil.equalsIgnoreCaseOr(mTranscationReqDto.TRANS_STEP, "CANCEL", "REMOVE_FRM_CART"))
                {
                    // Handles both cancel and remove-from-cart.
                    _iSupplementCommandService.CancelKIOSKSupplement(context, mTranscationReqDto, mTranscationRespDto);
                }



            }
            catch (Exception e)
            {
                // Every exception type is logged as fatal and rethrown with the original as the
                // inner exception.
                Applogger.fatal("Exception occured in FleetQueryService.DoKIOSKStraightRWC()", e);
                throw new Exception("SQLException : FleetQueryService.DoKIOSKStraightRWC() : " + e.Message, e);
            }

            // Logged only when the method returns normally.
            Applogger.debug("Exiting FleetQueryService.DoKIOSKStraightRWC()");
            return appErrors;
        }

    }
}
