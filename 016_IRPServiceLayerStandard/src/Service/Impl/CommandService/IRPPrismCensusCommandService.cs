/*
 * Builds a fixed-width text report of vehicle records for a date range, emails it, and stamps each
 * record as run. executeVehicleSafetyBatchForVOLPE loads the records, passes them to
 * generateReportFile, and then updates every record in the database. generateReportFile writes a
 * header, then two lines per vehicle. The first line uses registrant details looked up by the
 * record's keys. The second line can use carrier data from a connector call, and the record can
 * also trigger a notification email. The column widths in safetyReportHeader, writeFirstLine and
 * writeSecondLine must stay in step, or the columns will not line up.
 */
using System.Collections.Generic;
using System;
using System.IO;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.IRP;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.UIC;
using GenServiceLayer.Standard.Service.ICommand;


namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class IRPPrismCensusCommandService : IIRPPrismCensusCommandService
    {
        /// <summary>
        /// Data access objects and services are supplied through the constructor and used by
        /// generateReportFile and the batch method. None of them is null-checked here.
        /// </summary>
        private readonly McsIrVehVolpeDao _mcsIrVehVolpeDao;
        private readonly RegistrantDao _registrantDao;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly AddressDao _addressDao;
        private readonly ICorrespondenceCommandService _iCorrespondenceCommandService;

        /// <summary>
        /// One static logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(IRPPrismCensusCommandService));

        public IRPPrismCensusCommandService(McsIrVehVolpeDao mcsIrVehVolpeDao, RegistrantDao registrantDao, IUICConnectorQueryService iUICConnectorQueryService, ICorrespondenceCommandService iCorrespondenceCommandService, AddressDao addressDao)
        {
            this._iCorrespondenceCommandService = iCorrespondenceCommandService;
            this._iUICConnectorQueryService = iUICConnectorQueryService;
            this._addressDao = addressDao;

            this._mcsIrVehVolpeDao = mcsIrVehVolpeDao;
            this._registrantDao = registrantDao;
        }

        /// <summary>
        /// Returns a BatchResponse whose Info log records each step. Records are stamped with
        /// today's run date after the file and email steps, whatever the email outcome. Any
        /// exception is logged and rethrown wrapped, so no response is returned on failure.
        /// </summary>
        public BatchResponse executeVehicleSafetyBatchForVOLPE(SessionContext context, DateTime fromDt, DateTime toDt, bool EmailToPrismTechSupportF)
        {
            logger.debug("Entering PrismCensusServiceImpl.executeVehicleSafetyBatchForVOLPE()");

            BatchResponse batchResponseDto = new BatchResponse();
            batchResponseDto.AddPara("fromDt", fromDt.ToString(Constants.DateFormat));
            batchResponseDto.AddPara("toDt", toDt.ToString(Constants.DateFormat));
            batchResponseDto.AddPara("EmailToPrismTechSupport", EmailToPrismTechSupportF.ToString());
            batchResponseDto.Info.AppendLine("Entering PrismCensusServiceImpl.executeVehicleSafetyBatchForVOLPE()");
            BatchLogger batchLogger = new BatchLogger("VehicleSafetyBatchForVOLPE");

            try
            {
                // The list is read once and reused for the file, the counts and the update loop. A
                // count of zero yields a null file path further down.
                List<McsIrVehVolpeDto> vehVolpeDtos = _mcsIrVehVolpeDao.getMcsIrVehVolpeDtos(fromDt, toDt);
                batchResponseDto.TotalRecords = vehVolpeDtos.Count;

                String filePath = generateReportFile(context, vehVolpeDtos, batchLogger, EmailToPrismTechSupportF);
                // The email goes out only when a file was generated and a recipient is configured.
                // Otherwise the else branch logs "No record found.", even when a file exists but
                // the address setting is blank.
                if (filePath != null && StringUtil.isNotBlank(Constants.IrpSettings.VolpeEmailAddress))
                {
                    batchResponseDto.Info.AppendLine("The vehicle safety file for VOLPE is generated: " + filePath);
                    // The configured address is used both as the first and second MailSender
                    // argument, and an empty string is passed as the third.
                    MailSender mailSender = new MailSender(Constants.IrpSettings.VolpeEmailAddress, Constants.IrpSettings.VolpeEmailAddress, "");
                    mailSender.attachFile(filePath);
                    mailSender.setSubject(Constants.IrpSettings.VolpeEmailSubject);
                    mailSender.setBody(Constants.IrpSettings.VolpeEmailBody);
                    // A failed send is only noted in Info. It does not change SuccessFlag and does
                    // not stop the records from being stamped below.
                    bool emailSent = mailSender.send();
                    if (emailSent)
                    {
                        batchResponseDto.Info.AppendLine("Email successfully sent to " + Constants.IrpSettings.VolpeEmailAddress);
                    }
                    else
                    {
                        batchResponseDto.Info.AppendLine("Failed to send email to " + Constants.IrpSettings.VolpeEmailAddress);
                    }
                }
                else
                {
                    batchResponseDto.Info.AppendLine("No record found.");
                }

                // Each record is updated one by one with the same run date and user id. An
                // exception partway through leaves earlier records already updated.
                foreach (McsIrVehVolpeDto vehVolpeDto in vehVolpeDtos)
                {
                    vehVolpeDto.RunDt = DateTime.Today;
                    vehVolpeDto.LastUpdTs = DateTime.Now;
                    vehVolpeDto.LastUpdUserid = context.getUserId();
                    _mcsIrVehVolpeDao.updateMcsIrVehVolpeDto(vehVolpeDto);
                }

                // SuccessRecords is set to the full list size because any failing record would
                // have thrown before reaching this point.
                batchResponseDto.SuccessRecords = vehVolpeDtos.Count;
                batchResponseDto.SuccessFlag = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.executeVehicleSafetyBatchForVOLPE() from database.", e);
                throw new Exception("Exception while fetching PrismCensusServiceImpl.executeVehicleSafetyBatchForVOLPE() from database." + e.Message, e);
            }
            finally
            {
                batchResponseDto.Info.Append("Exiting PrismCensusServiceImpl.executeVehicleSafetyBatchForVOLPE()");
            }

            logger.debug("Exiting PrismCensusServiceImpl.executeVehicleSafetyBatchForVOLPE()");
            return batchResponseDto;
        }


        /// <summary>
        /// Returns the path of the written file, or null when the list is empty, in which case no
        /// file or directory is touched. When the flag and the setting allow it, a notification
        /// email is also sent per vehicle. The writer is always closed in finally, so an exception
        /// can leave a partially written file on disk.
        /// </summary>
        private String generateReportFile(SessionContext context, List<McsIrVehVolpeDto> vehVolpeDtos, BatchLogger batchLogger, bool EmailToPrismTechSupportF)
        {
            logger.debug("Entering PrismCensusServiceImpl.generateReportFile()");

            TextWriter textWriter = null;
            String filePath = null;

            try
            {
                if (vehVolpeDtos.Count > 0)
                {
                    // The folder constant is concatenated directly with the name, so it must end
                    // with its own path separator. The second-resolution timestamp means two runs
                    // in the same second reuse one file name.
                    filePath = Constants.ReportFolderPath.IRP.VehicleSafetyVolpe + "VehicleSafetyVolpe_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".txt";

                    if (!Directory.Exists(Constants.ReportFolderPath.IRP.VehicleSafetyVolpe))
                    {
                        Directory.CreateDirectory(Constants.ReportFolderPath.IRP.VehicleSafetyVolpe);
                    }

                    textWriter = new StreamWriter(filePath);
                    // The header is written once before any vehicle rows. It includes the column
                    // titles for both per-vehicle lines.
                    safetyReportHeader(textWriter);

                    for (int i = 0; i < vehVolpeDtos.Count; i++)
                    {
                        // write registration report
                        textWriter.Write(StringUtil.rightPad("", 230, "-"));
                        textWriter.WriteLine();

                        // The registrant is looked up with the same six keys that identify the
                        // record. writeFirstLine reads its fields without a null check, so a
                        // missing registrant raises an exception that aborts the whole file.
                        RegistrantDto registrantDto = _registrantDao.getAllRegDetailsByVin(vehVolpeDtos[i].AccountNbr, vehVolpeDtos[i].FlNbr, vehVolpeDtos[i].FlExpCcyy, vehVolpeDtos[i].FlExpMm, vehVolpeDtos[i].SupNbr, vehVolpeDtos[i].VinId);
                        writeFirstLine(textWriter, vehVolpeDtos[i], registrantDto);
                        textWriter.WriteLine();

                        //get ciview connector data
                        CVIEWSingleUSDOTSearch cviewResponseDto = null;
                        // The connector is queried only for a positive USDOT number. For zero or
                        // negative numbers, cviewResponseDto stays null and the second line gets
                        // blank carrier columns.
                        if (vehVolpeDtos[i].UsdotNbr > 0)
                        {
                            int usdotNbr = vehVolpeDtos[i].UsdotNbr;
                            CviewRequestObj requestObj = new CviewRequestObj();
                            requestObj.USDOT = usdotNbr > 0 ? usdotNbr.ToString() : string.Empty;
                            requestObj.TIN = string.Empty;
                            requestObj.VIN = string.Empty;
                            requestObj.APPTYPE = "IRP";
                            requestObj.OFFICEID = context.OfficeId;
                            UICInput uicInput = new UICInput() { ParameterDto = requestObj, InterfaceName = "CVIEW", UNAME = context.UserId, OperationName = "GetSingleUSDOTSearchData", Enitity = Constants.Entity.VEHICLE };
                            // The connector is called only when the availability setting matches
                            // "Y" or the PROXY constant. Otherwise the record is written without
                            // carrier data.
                            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable
                                                            , "Y"
                                                            , Constants.PROXY))
                            {
                                // The function is switched to "VOLP" only around the connector
                                // call. It is restored even if execute throws.
                                context.setIrpFunction("VOLP");
                                try
                                {
                                    UICOutput uicResponse = _iUICConnectorQueryService.execute(uicInput, context);
                                    if (uicResponse != null && uicResponse.ResponseDto != null)
                                    {
                                        // The response is cast directly, so a ResponseDto of
                                        // another type throws InvalidCastException and aborts the
                                        // report.
                                        cviewResponseDto = (CVIEWSingleUSDOTSearch)uicResponse.ResponseDto;
                                    }
                                }
                                finally
                                {
                                    // The function is reset to the fixed value "Batch Process",
                                    // not to whatever value the context held before the call.
                                    context.setIrpFunction("Batch Process");
                                }
                            }
                        }

                        writeSecondLine(textWriter, vehVolpeDtos[i], cviewResponseDto);
                        textWriter.WriteLine();

                        // Both the caller's flag and a configured recipient setting are required.
                        // The email is sent once per vehicle, inside the same loop, so a send
                        // failure aborts the report.
                        if (EmailToPrismTechSupportF && StringUtil.isNotBlank(Constants.UtilSettings.EmailToPrismTechSupport))
                        {
                            // The address lookup uses the record's account, fleet number and fleet
                            // expiry year. A missing address only blanks the jurisdiction field.
                            AddressDto addressDto = _addressDao.getAddress(vehVolpeDtos[i].AccountNbr, "P", "I", vehVolpeDtos[i].FlNbr, vehVolpeDtos[i].FlExpCcyy);
                            EmailVo emailVo = new EmailVo();
                            emailVo.Subject = Utility.Standard.Resources.AppResources.lblPrismTechSupportEmailSubjectLine;
                            emailVo.VIN = vehVolpeDtos[i].VinId;
                            // Both USDOT numbers are zero-padded to nine digits. For example,
                            // 12345 becomes "000012345".
                            emailVo.NewUSDOT = vehVolpeDtos[i].UsdotNbr.ToString("000000000");
                            emailVo.Jur = addressDto == null ? string.Empty : addressDto.JUR;
                            emailVo.PlateNbr = vehVolpeDtos[i].PlateNbr;
                            emailVo.OldUSDOT = vehVolpeDtos[i].OldUsdotNbr.ToString("000000000");
                            emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                            string notificationTemplateCode = Constants.NotificationType.TGTFILEVINOVERRIDE;
                            _iCorrespondenceCommandService.sendEmailForAllApp(context, "IRP", new List<String>() { "" }, emailVo, Constants.UtilSettings.EmailToPrismTechSupport, notificationTemplateCode, "Email", null);
                        }
                    }
                    // Ten blank lines close the report after the last vehicle block.
                    for (int j = 0; j < 10; j++)
                    {
                        textWriter.WriteLine();
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PrismCensusServiceImpl.generateReportFile():" + e.Message, e);
                throw new Exception("Exception in PrismCensusServiceImpl.generateReportFile():" + e.Message, e);
            }
            finally
            {
                if (textWriter != null)
                {
                    textWriter.Close();
                }
            }

            logger.debug("Exiting PrismCensusServiceImpl.generateReportFile()");
            return filePath;
        }


        /// <summary>
        /// Writes the first row of a vehicle block with column widths 20, 15, 18, 14, 15, 15, 20,
        /// 20 and 20, 157 characters in all. These widths match the first header row in
        /// safetyReportHeader. regDto must not be null.
        /// </summary>
        private void writeFirstLine(TextWriter textWriter, McsIrVehVolpeDto vehVolpeDto, RegistrantDto regDto)
        {
            // The VIN is trimmed before padding, so surrounding whitespace does not shift the
            // later columns.
            textWriter.Write(StringUtil.rightPad(StringUtil.trimToEmpty(vehVolpeDto.VinId) ?? "", 20, " "));
            textWriter.Write(StringUtil.rightPad(regDto.PlateNbr ?? "", 15, " "));
            textWriter.Write(StringUtil.rightPad(StringUtil.DateToString(regDto.RegIssueDate), 18, " "));
            textWriter.Write(StringUtil.rightPad(vehVolpeDto.UsdotNbr.ToString() ?? "", 14, " "));
            textWriter.Write(StringUtil.rightPad(vehVolpeDto.AccountNbr.ToString() ?? "", 15, " "));
            textWriter.Write(StringUtil.rightPad(vehVolpeDto.FlNbr.ToString() ?? "", 15, " "));
            textWriter.Write(StringUtil.rightPad(vehVolpeDto.FlExpMm.ToString() ?? "", 20, " "));
            textWriter.Write(StringUtil.rightPad(vehVolpeDto.FlExpCcyy.ToString() ?? "", 20, " "));
            textWriter.Write(StringUtil.rightPad(vehVolpeDto.SupNbr.ToString() ?? "", 20, " "));
        }


        /// <summary>
        /// Writes the second row of a vehicle block, 155 characters wide. The blank first column of
        /// 20 places the values under the VIN column, as in the second header row.
        /// </summary>
        private void writeSecondLine(TextWriter textWriter, McsIrVehVolpeDto vehVolpeDto, CVIEWSingleUSDOTSearch cviewResponseDto)
        {
            string intraStateFlag = "";
            string carrierStatus = "";
            // Without carrier data, the status and flag stay empty and the date stays
            // DateTime.MinValue. That value is still formatted by DateToString in the last column.
            DateTime lastUpdatedDate = DateTime.MinValue;

            if (cviewResponseDto != null && cviewResponseDto.CVIEWSingleUSDOTSearchData != null)
            {
                intraStateFlag = cviewResponseDto.CVIEWSingleUSDOTSearchData.IntraStateFlag;
                carrierStatus = cviewResponseDto.CVIEWSingleUSDOTSearchData.CarrierStatus;
                // The date arrives as a string and is converted here. The conversion's handling of
                // bad input belongs to StringUtil.
                lastUpdatedDate = StringUtil.ConvertToDateTime(cviewResponseDto.CVIEWSingleUSDOTSearchData.Last_Update_Date);
            }

            textWriter.Write(StringUtil.center("", 20, " "));
            textWriter.Write(StringUtil.rightPad(vehVolpeDto.UsdotNbr.ToString() ?? "", 20, " "));
            textWriter.Write(StringUtil.rightPad(vehVolpeDto.Tin.ToString() ?? "", 20, " "));
            textWriter.Write(StringUtil.rightPad(vehVolpeDto.McsipLevel.ToString() ?? "", 15, " "));
            textWriter.Write(StringUtil.rightPad(vehVolpeDto.EntityType ?? "", 20, " "));

            textWriter.Write(StringUtil.rightPad(carrierStatus ?? "", 20, " "));
            textWriter.Write(StringUtil.rightPad(intraStateFlag ?? "", 20, " "));
            textWriter.Write(StringUtil.rightPad(StringUtil.DateToString( lastUpdatedDate), 20, " "));
        }


        /// <summary>
        /// Writes the title block, each title line centered in 150 characters, and then two rows of
        /// column titles separated by a line of 230 dashes. These are the same widths that the
        /// per-vehicle rows and separators use.
        /// </summary>
        private void safetyReportHeader(TextWriter textWriter)
        {
            // leftPad pushes the date text to the right edge of the 150-character line.
            textWriter.WriteLine(StringUtil.leftPad("Date: " + StringUtil.DateToString(DateTime.Today), 150, " "));
            textWriter.WriteLine(StringUtil.center("STATE HIGHWAY AUTHORITY", 150, " "));
            textWriter.WriteLine(StringUtil.center("DEPARTMENT OF MOTOR VEHICLES IRP ", 150, " "));
            textWriter.WriteLine(StringUtil.center("Vehicle Safety Report", 150, " "));
            textWriter.WriteLine(StringUtil.center("Vehicles Identified Unsafe", 150, " "));

            textWriter.WriteLine();
            textWriter.Write(StringUtil.rightPad("VIN", 20, " "));
            textWriter.Write(StringUtil.rightPad("Plate No.", 15, " "));
            textWriter.Write(StringUtil.rightPad("Reg. Issue Date", 18, " "));
            textWriter.Write(StringUtil.rightPad("USDOT No.", 14, " "));
            textWriter.Write(StringUtil.rightPad("Customer No.", 15, " "));
            textWriter.Write(StringUtil.rightPad("Fleet No.", 15, " "));
            textWriter.Write(StringUtil.rightPad("Fleet Exp Mm", 20, " "));
            textWriter.Write(StringUtil.rightPad("Fleet Exp Yr", 20, " "));
            textWriter.Write(StringUtil.rightPad("Supplement No.", 20, " "));

            textWriter.WriteLine();
            textWriter.Write(StringUtil.rightPad("", 230, "-"));
            textWriter.WriteLine();

            // The 20 blank characters line this header row up with the empty first column written
            // by writeSecondLine.
            textWriter.Write(StringUtil.rightPad("", 20, " "));
            textWriter.Write(StringUtil.rightPad("Carrier Id No.", 20, " "));
            textWriter.Write(StringUtil.rightPad("TIN", 20, " "));
            textWriter.Write(StringUtil.rightPad("MCSIP Level", 15, " "));
            textWriter.Write(StringUtil.rightPad("Carrier Type", 20, " "));

            textWriter.Write(StringUtil.rightPad("Carrier Status", 20, " "));
            textWriter.Write(StringUtil.rightPad("Intrastate Flag", 20, " "));
            textWriter.Write(StringUtil.rightPad("Last Updated Date", 20, " "));
            textWriter.WriteLine();
        }
    }
}
