/*
 * Builds fixed-width refund register text files from refund transaction rows, and updates the
 * status of those rows once the registers are written or once a vehicle's refund is confirmed.
 * GenerateRefundRegisters sends type "Q" to the tax-return register and type "E" to the escrow
 * register. Each of those reads its rows inside one TransactionScope and formats one line per row
 * into a dated register file and the IRPIFTA_REFUND file. It records its counts on the caller's
 * BatchResponse and BatchLogger, and with operation "U" passes all the rows to the DAO's bulk
 * update before the scope completes. The two public IRP generators run without a scope and resolve
 * a supplement, fleet and address for each row. They keep a separate log file and, with "U",
 * update only the rows they wrote through updateRefundTransDtosPostRegisterGeneration.
 * UpdateRefundForDeleteVehicle updates each confirmed refund row between a before-image and an
 * after-image transaction-log entry.
 */
using System;
using System.Collections.Generic;
using System.Text;

using GenDataLayer.Standard.Dao;

using GenServiceLayer.Standard.Service.IQuery;

using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;


using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System.Transactions;
using Utility.Standard.Vo.Enterprise;
using System.Data;
using System.IO;
using Ionic.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public class RefundTransCommandService : IRefundTransCommandService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of this service and every call on it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(RefundTransCommandService));

        /// <summary>
        /// Every dependency below is readonly and set once by the constructor; the service keeps no
        /// other state in fields, so each call works only from its arguments and these
        /// collaborators.
        /// </summary>
        private readonly McsRefundTransDao _mcsRefundTransDao;
        private readonly RegistrantDao _registrantDao;
        private readonly FleetDao _fleetDao;
        private readonly AccountDao _accountDao;
        /// <summary>
        /// Used only by UpdateRefundForDeleteVehicle, which writes a "B" entry before and an "A"
        /// entry after each row it updates.
        /// </summary>
        private readonly IrpTransLog _irpTransLog;
        private readonly SupplementDao _supplementDao;
        private readonly ServiceTransDao _serviceTransDao;
        private readonly CodeTableDao _codeTableDao;
        private readonly AddressDao _addressDao;
        /// <summary>
        /// The three query services are used only by generateIRPRefundRegisters, to find the
        /// vehicle refund record, the supplement and the client for each row.
        /// </summary>
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IRefundTransQueryService _iRefundTransQueryService;
        /// <summary>
        /// irpSettings.TransactionTimeout is read as minutes for every TransactionScope here,
        /// appUtil builds the report file names, and configManager supplies the output root for the
        /// IRP register log.
        /// </summary>
        private readonly IIrpSettings irpSettings;
        private readonly IAppUtil appUtil;
        private readonly IConfigManager configManager;

        /// <summary>
        /// Stores each argument as given without checks, so a null dependency only fails when a
        /// method first uses it.
        /// </summary>
        public RefundTransCommandService(AddressDao addressDao, FleetDao fleetDao, IrpTransLog irpTransLog, RegistrantDao registrantDao, SupplementDao supplementDao, ServiceTransDao serviceTransDao, CodeTableDao codeTableDao, McsRefundTransDao mcsRefundTransDao, ISupplementQueryService iSupplementQueryService, ICustomerQueryService iCustomerQueryService, AccountDao accountDao, IRefundTransQueryService iRefundTransQueryService,
            IIrpSettings irpSettings, IAppUtil appUtil, IConfigManager configManager)
        {
            this._iRefundTransQueryService = iRefundTransQueryService;
            this.configManager = configManager;
            this.irpSettings = irpSettings;
            this.appUtil = appUtil;

            this._iCustomerQueryService = iCustomerQueryService;
            this._iSupplementQueryService = iSupplementQueryService;
            this._addressDao = addressDao;
            this._fleetDao = fleetDao;
            this._accountDao = accountDao;
            this._codeTableDao = codeTableDao;
            this._serviceTransDao = serviceTransDao;
            this._irpTransLog = irpTransLog;
            this._mcsRefundTransDao = mcsRefundTransDao;
            this._registrantDao = registrantDao;
            this._supplementDao = supplementDao;
        }

        /// <summary>
        /// Stamps each non-null DTO with the fixed status, today's date, a fixed user id and the
        /// current time, then writes each element through updateMcsRefundTransDto one at a time.
        /// Both IRP generators call it with only the rows they wrote a line for. It returns true
        /// once any update call has returned, and false for an empty array. Any failure is logged
        /// and rethrown wrapped, and rows updated before the failure stay updated unless the
        /// caller's transaction rolls them back.
        /// </summary>
        public bool updateRefundTransDtosPostRegisterGeneration(McsRefundTransDto[] refundTransDtos)
        {
            logger.debug("Entering in  RefundTransQueryService.updateRefundTransDtosPostRegisterGeneration()");

            bool isUpdated = false;
            try
            {
                string refundStatus = string.Empty;
                // The status code is fixed here, while the escrow path reads its code from the
                // code table.
                refundStatus = "PYD";

                foreach (McsRefundTransDto refundTransDto in refundTransDtos)
                {
                    if (refundTransDto != null)
                    {
                        refundTransDto.RefundStatusInd = refundStatus;
                        // The status date is DateTime.Today, so it has no time part, while
                        // LastUpdTs keeps the full current time.
                        refundTransDto.RefundStatusDt = DateTime.Today;
                        refundTransDto.LastUpdUserid = "RefundRegisterGeneration";
                        refundTransDto.LastUpdTs = DateTime.Now;
                    }
                }

                // The second loop passes every element to the DAO, including null ones that the
                // first loop skipped.
                foreach (McsRefundTransDto refundTransDto in refundTransDtos)
                {
                    _mcsRefundTransDao.updateMcsRefundTransDto(refundTransDto);
                    isUpdated = true;
                }
            }
            catch (Exception e)
            {
                // The original exception is kept as the inner exception, so its stack trace
                // survives the rethrow.
                logger.fatal("Exception in fetching RefundTransQueryService().updateRefundTransDtosPostRegisterGeneration() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.updateRefundTransDtosPostRegisterGeneration() from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.updateRefundTransDtosPostRegisterGeneration()");

            return isUpdated;
        }

        /// <summary>
        /// Reached from GenerateRefundRegisters when RefundType passes the "Q" check. The two
        /// register writers are opened only under the same check, and the loop writes to both of
        /// them. It returns true when at least one line was written, the bulk update's result when
        /// operation is "U" and rows exist, and false when no rows were found.
        /// </summary>
        private bool generateTaxReturnRefundRegisters(string RefundType, string operation, DateTime RunDate, List<string> files, ref decimal TaxReturnRefundAmt, BatchLogger bLogger, BatchResponse batchResponse)
        {
            logger.debug("Entering in RefundTransQueryService.generateTaxReturnRefundRegisters()");

            bool flag = false;

            StreamWriter swdet = null;
            StreamWriter swreportPDF = null;

            string refundRegFileName = "";
            string refundTaxFileName = "";

            batchResponse.AddPara("RefundType", RefundType);
            batchResponse.AddPara("operation", operation);
            batchResponse.AddPara("RunDate", RunDate);

            // The timeout is built as TimeSpan(0, minutes, 0), so a setting of 10 gives a
            // ten-minute scope; the isolation level is ReadCommitted rather than the Serializable
            // default.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, irpSettings.TransactionTimeout, 0);
            try
            {
                // The database work is committed only when scope.Complete runs at the end. The
                // text files are not part of the transaction, so if the update fails after the
                // loop, the files stay written while the row updates roll back.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // The rows are selected by RunDate; GenerateRefundRegisters replaces a RunDate
                    // of DateTime.MinValue with the current time before it gets here.
                    RefundTransSearchDto[] refundTransDtos = _mcsRefundTransDao.getRefundTransForTaxReturn(RunDate);

                    // An empty result creates no folders or files and goes to the else branch.
                    // That branch reports zero of zero records as a success, while the method
                    // returns false.
                    if (refundTransDtos.Length > 0)
                    {
                        // The file names are appended directly to these path constants, so each
                        // constant must end with a directory separator.
                        string refundRegPath = Constants.ReportFolderPath.IFTA.BatchProcessRefundPath;
                        string refundIFTAFilePath = Constants.ReportFolderPath.IFTA.IRPIFTARefundPath;

                        if (!Directory.Exists(refundIFTAFilePath))
                        {
                            Directory.CreateDirectory(refundIFTAFilePath);
                        }
                        if (!Directory.Exists(refundRegPath))
                        {
                            Directory.CreateDirectory(refundRegPath);
                        }

                        if (StringUtil.equalsIgnoreCase(RefundType, "Q"))
                        {
                            // The register name carries RunDate, for example
                            // TaxReturnRefundRegister_ followed by MM.dd.yyyy and the text suffix,
                            // and opening it with append false overwrites a register from an
                            // earlier run for the same date.
                            refundRegFileName = "TaxReturnRefundRegister_" + RunDate.ToString("MM.dd.yyyy") + Constants.CredentialFileSuffix.TEXT;
                            swdet = new StreamWriter(refundRegPath + refundRegFileName, false);

                            // The IRPIFTA_REFUND file has a fixed name and is overwritten on each
                            // run; the escrow register writes the same file name in the same
                            // folder, so whichever register ran last leaves its lines there.
                            refundTaxFileName = "IRPIFTA_REFUND" + Constants.CredentialFileSuffix.TEXT;
                            swreportPDF = new StreamWriter(refundIFTAFilePath + refundTaxFileName, false);
                        }

                        // One builder is reused for all rows, and the Remove call at the top of
                        // each pass clears the previous line.
                        StringBuilder refundDetailRecord = new StringBuilder();
                        batchResponse.TotalRecords = refundTransDtos.Length;

                        int index = 0;
                        for (index = 0; index < refundTransDtos.Length; index++)
                        {
                            // BatchResponse.Info gets the row index and then the finished line, so
                            // the caller receives a full trace of what was written.
                            batchResponse.Info.AppendLine("Refund line :" + index);
                            refundDetailRecord.Remove(0, refundDetailRecord.Length);

                            // Line layout: "IFTA" (4), status month, day and year (8), name (24),
                            // blank (24), address (40), city (25), state (2), zip (9), tax year
                            // (4), three fixed codes (12), TIN (9), signed amount (12),
                            // description (60) and blanks (19). That gives 252 characters when no
                            // field overflows.
                            refundDetailRecord.Append("IFTA");

                            // Month and day are two digits with zero padding, so month 3 gives
                            // "03"; the year is padded with spaces to four characters.
                            refundDetailRecord.Append(refundTransDtos[index].getRefundStatusDt().Month.ToString("00").Trim().PadRight(2, ' '));
                            refundDetailRecord.Append(refundTransDtos[index].getRefundStatusDt().Day.ToString("00").Trim().PadRight(2, ' '));
                            refundDetailRecord.Append(refundTransDtos[index].getRefundStatusDt().Year.ToString().Trim().PadRight(4, ' '));

                            string regName = "";
                            string dbaName = "";

                            // The registrant and dbaName values are trimmed and cut to 24
                            // characters each before one of them is chosen.
                            regName = refundTransDtos[index].getRegistrantName().Trim();
                            if (regName.Trim().Length > 24)
                            {
                                regName = regName.Substring(0, 24);
                            }
                            dbaName = refundTransDtos[index].getDbaName().Trim();
                            if (dbaName.Trim().Length > 24)
                            {
                                dbaName = dbaName.Substring(0, 24);
                            }

                            // A non-blank dbaName takes the name field; the registrant name is
                            // used only when dbaName is empty, and the next 24 columns are always
                            // blank.
                            if (dbaName.Trim() != "")
                            {
                                refundDetailRecord.Append(dbaName.PadRight(24, ' '));
                            }
                            else
                            {
                                refundDetailRecord.Append(regName.PadRight(24, ' '));
                            }
                            refundDetailRecord.Append("".ToString().PadRight(24, ' '));

                            string fltAddr1 = "";
                            string fltCity = "";
                            string fltState = "";
                            string fltAddrZip = "";

                            if (refundTransDtos[index].getAddressLine1().Trim().Length > 0 && refundTransDtos[index].getAddressLine2().Trim().Length > 0)
                            {
                                fltAddr1 = refundTransDtos[index].getAddressLine1().Trim() + ", " + refundTransDtos[index].getAddressLine2().Trim();
                            }
                            else if (refundTransDtos[index].getAddressLine2().Trim().Length == 0)
                            {
                                fltAddr1 = refundTransDtos[index].getAddressLine1().Trim();
                            }
                            // The address, city and zip are cut to their widths, but the state is
                            // only padded, so a state longer than two characters widens the line.
                            if (fltAddr1.Trim().Length > 40)
                            {
                                fltAddr1 = fltAddr1.Substring(0, 40);
                            }
                            fltCity = refundTransDtos[index].getCity().Trim();
                            if (fltCity.Trim().Length > 25)
                            {
                                fltCity = fltCity.Substring(0, 25);
                            }
                            fltState = refundTransDtos[index].getState();
                            fltAddrZip = refundTransDtos[index].getZip().Trim();
                            if (fltAddrZip.Length > 9)
                            {
                                fltAddrZip = fltAddrZip.Substring(0, 9);
                            }
                            refundDetailRecord.Append(fltAddr1.PadRight(40, ' '));
                            refundDetailRecord.Append(fltCity.PadRight(25, ' '));
                            refundDetailRecord.Append(fltState.PadRight(2, ' '));
                            refundDetailRecord.Append(fltAddrZip.PadRight(9, ' '));

                            string taxYear = string.Empty;
                            DateTime DateNow = System.DateTime.Now;

                            // The tax year comes from the clock, not from RunDate. A run in month
                            // 7 or later of year Y writes Y+1, and a run in months 1 to 6 writes
                            // Y.
                            if (DateNow.Month >= 7)
                            {
                                taxYear = DateNow.AddYears(1).Year.ToString();
                            }
                            else
                            {
                                taxYear = DateNow.Year.ToString();
                            }

                            refundDetailRecord.Append(taxYear.PadRight(4, ' '));
                            // Three fixed codes fill 12 columns; the escrow register writes
                            // different values in the same positions.
                            refundDetailRecord.Append("982000".ToString().PadRight(6, ' '));
                            refundDetailRecord.Append("799".ToString().PadRight(3, ' '));
                            refundDetailRecord.Append("010".ToString().PadRight(3, ' '));

                            // can is not a field of its own; it is appended to the end of the
                            // description.
                            string can = refundTransDtos[index].getCan().ToString().Trim();
                            // PadLeft only fills: a TIN of 12345 becomes "000012345", while a
                            // value longer than nine characters is kept whole and shifts the later
                            // fields.
                            refundDetailRecord.Append(refundTransDtos[index].getTin().ToString().Trim().PadLeft(9, '0'));

                            // The amount is rounded to two decimals by formatting it and parsing
                            // it back, using the current culture's decimal separator. For example,
                            // 12.5 becomes "12.50" and then "0000012.50" after padding to 11
                            // characters.
                            decimal amt = Convert.ToDecimal(refundTransDtos[index].getRefundAmount());
                            decimal amount = Convert.ToDecimal(amt.ToString("######0.00"));
                            string refundedAmount = amount.ToString("######0.00").PadLeft(11, '0');

                            // Only a strictly positive amount gets "+". Zero formats as "0.00",
                            // pads to "0000000.00" and is written as "-0000000.00".
                            if (amount > 0)
                            {
                                refundedAmount = "+" + refundedAmount;
                            }
                            else
                            {
                                refundedAmount = "-" + refundedAmount;
                            }

                            refundDetailRecord.Append(refundedAmount);

                            string quarter = "";
                            string quarterYear = "";
                            string refundDescription = "";

                            // A non-blank program transaction is read as four characters of year
                            // followed by two of quarter. It must be at least six characters long,
                            // or Substring throws and the whole run fails.
                            if (refundTransDtos[index].getProgramTxn().ToString().Trim() != "")
                            {
                                string programTxn = refundTransDtos[index].getProgramTxn().ToString().Trim();
                                quarter = programTxn.Substring(4, 2);
                                quarterYear = programTxn.Substring(0, 4);
                                // For a value whose characters 4 and 5 are "03", quarter is "03",
                                // getRefundQuarter(3) gives "SEPTEMBER", and the description is
                                // "03 SEPTEMBER " + year + " IFTA REFUND" + can.
                                refundDescription = quarter + " " + getRefundQuarter(Convert.ToInt32(quarter)) + " " + quarterYear + " IFTA REFUND" + can;
                            }
                            else
                            {
                                // Here quarter and quarterYear are still empty, so the description
                                // becomes three spaces, then "AUDIT REFUND", then can.
                                refundDescription = quarter + " " + quarter + " " + quarterYear + " AUDIT REFUND" + can;
                            }
                            // PadRight does not truncate, so a description longer than 60
                            // characters pushes the trailing blank field out.
                            refundDetailRecord.Append(refundDescription.PadRight(60, ' '));
                            refundDetailRecord.Append("".ToString().PadRight(19, ' '));

                            batchResponse.Info.AppendLine(refundDetailRecord.ToString());
                            // The same text goes to the dated register and to the IRPIFTA_REFUND
                            // file.
                            swdet.WriteLine(refundDetailRecord.ToString());
                            swreportPDF.WriteLine(refundDetailRecord.ToString());
                            flag = true;
                        }
                        // The writers are closed here so the files are complete before any row is
                        // updated; the finally block closes them again, which StreamWriter allows.
                        swdet.Close();
                        swreportPDF.Close();

                        bLogger.CommonProcess("**********START OF TAX RETURN REFUND REGISTER REPORT ***********");
                        bLogger.CommonProcess("**********END OF TAX RETURN REFUND REGISTER REPORT ***********");

                        // Any operation other than exactly "U" (case-sensitive) writes the files
                        // but leaves the rows unchanged, so the register can be previewed without
                        // marking anything.
                        if (operation == "U")
                        {
                            bLogger.CommonProcess("**********REFUND RECORDS UPDATION STARTS***********");
                            string refundStatus = null;
                            refundStatus = "PYD";

                            foreach (RefundTransSearchDto refundTransDto in refundTransDtos)
                            {
                                if (refundTransDto != null)
                                {
                                    refundTransDto.RefundStatus = refundStatus;
                                    // Unlike updateRefundTransDtosPostRegisterGeneration in this
                                    // class, the status date here carries the full current time.
                                    refundTransDto.RefundStatusDt = DateTime.Now;
                                    refundTransDto.LastUpdUserid = "RefundRegisterGeneration";
                                    refundTransDto.LastUpdTs = DateTime.Now;
                                }
                            }
                            // flag now takes the bulk update's result in place of the true set by
                            // the loop.
                            flag = _mcsRefundTransDao.updateRefundTransDtosPostRegisterGeneration(refundTransDtos);
                            bLogger.CommonProcess("Refund Records updated Successfully :" + refundTransDtos.Length.ToString());
                        }

                        // After the loop, index equals the number of rows, so SuccessRecords
                        // matches TotalRecords and SuccessFlag is set whenever this point is
                        // reached.
                        batchResponse.SuccessRecords = index;
                        if (batchResponse.SuccessRecords == batchResponse.TotalRecords)
                        {
                            batchResponse.SuccessFlag = true;
                        }
                        bLogger.CommonProcess(batchResponse.toString());
                    }
                    else
                    {
                        batchResponse.TotalRecords = refundTransDtos.Length;
                        batchResponse.SuccessRecords = refundTransDtos.Length;
                        if (batchResponse.TotalRecords == batchResponse.SuccessRecords)
                        {
                            batchResponse.SuccessFlag = true;
                        }
                        bLogger.CommonProcess(batchResponse.toString());
                    }
                    // Without this call, disposing the scope rolls back the updates made through
                    // connections enlisted in it.
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                // The failure is written to both the application log and the batch log before it
                // is rethrown wrapped, and the scope is disposed without Complete.
                logger.fatal("Exception in RefundTransQueryService.generateTaxReturnRefundRegisters()" + e.Message, e);
                bLogger.CommonProcess("Exception in RefundTransQueryService.generateTaxReturnRefundRegisters()" + e.Message);
                throw new Exception("Exception in RefundTransQueryService.generateTaxReturnRefundRegisters()" + e.Message, e);
            }
            finally
            {
                // The writers stay null when the result was empty, so the checks keep the cleanup
                // from throwing.
                if (swdet != null)
                {
                    swdet.Close();
                    swdet.Dispose();
                }
                if (swreportPDF != null)
                {
                    swreportPDF.Close();
                    swreportPDF.Dispose();
                }
            }
            logger.debug("Ending in RefundTransQueryService.generateTaxReturnRefundRegisters()");

            return flag;
        }

        /// <summary>
        /// Maps quarter 1 to 4 to the closing month of that quarter, for example 2 to "JUNE"; any
        /// other number gives an empty string, which leaves a double space in the description.
        /// </summary>
        private string getRefundQuarter(int MonthNbr)
        {
            string quarterMonth = "";
            if (MonthNbr == 1)
                quarterMonth = "MARCH";
            else if (MonthNbr == 2)
                quarterMonth = "JUNE";
            else if (MonthNbr == 3)
                quarterMonth = "SEPTEMBER";
            else if (MonthNbr == 4)
                quarterMonth = "DECEMBER";
            return quarterMonth;
        }

        /// <summary>
        /// Writes each DTO through updateMcsRefundTransDto exactly as given, without stamping
        /// status or user fields. It returns true once any update returns and false for an empty
        /// array. A failure partway leaves the earlier rows updated unless the caller's transaction
        /// rolls them back.
        /// </summary>
        public bool updateRefundTransDtos(McsRefundTransDto[] refundTransDtosFinal)
        {
            logger.debug("Entering in  RefundTransQueryService.updateRefundTransDtos()");

            bool isUpdated = false;
            try
            {
                foreach (McsRefundTransDto refundTransDto in refundTransDtosFinal)
                {
                    _mcsRefundTransDao.updateMcsRefundTransDto(refundTransDto);
                    isUpdated = true;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().updateRefundTransDtos() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.updateRefundTransDtos(McsRefundTransDto[] refundTransDtosFinal) from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.updateRefundTransDtos()");

            return isUpdated;
        }

        /// <summary>
        /// Passes the DTO straight to the DAO method of the same name; its only added behaviour is
        /// logging and wrapping any failure.
        /// </summary>
        public void UpdateForRefundDeleteVehicle(VehicleRefundFeeDto vehicleRefundFeeDto)
        {
            logger.debug("Entering in  RefundTransQueryService.UpdateForRefundDeleteVehicle()");
            try
            {
                _mcsRefundTransDao.UpdateForRefundDeleteVehicle(vehicleRefundFeeDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().UpdateForRefundDeleteVehicle() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.UpdateForRefundDeleteVehicle(string ApplicationType) from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.UpdateForRefundDeleteVehicle()");
        }

        /// <summary>
        /// Applies the status the user confirmed to each refund row for a deleted vehicle inside
        /// one TransactionScope, so a failure on any row rolls back the enlisted work for every
        /// row. The sessionContext is changed in place for each row, and after the call it holds
        /// the session number and transaction id of the last row.
        /// </summary>
        public void UpdateRefundForDeleteVehicle(List<SearchVehicleRefundFeeDto> confirmPnlRefundDtosForDelVeh, SessionContext sessionContext)
        {
            logger.debug("Entering in  RefundTransQueryService.UpdateRefundForDeleteVehicle()");

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, irpSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // The injected log writer is copied to a local variable; no new instance is
                    // created.
                    IrpTransLog irpTransLog = _irpTransLog;

                    for (int index = 0; index < confirmPnlRefundDtosForDelVeh.Count; index++)
                    {
                        // Each list element is read as a VehicleRefundFeeDto for the lookups,
                        // while the status fields below are read again from the list element
                        // itself.
                        VehicleRefundFeeDto vehicleRefundFeeDto = confirmPnlRefundDtosForDelVeh[index];

                        // The supplement is found by account, fleet, expiry year, expiry month and
                        // supplement number from the row.
                        SupplementDto suppDto = _supplementDao.getSupplement(vehicleRefundFeeDto.AccountNo, vehicleRefundFeeDto.FleetNo, vehicleRefundFeeDto.FltExpYr, vehicleRefundFeeDto.FltExpM, vehicleRefundFeeDto.SuppNo);

                        int sessionNbr = 0;
                        int transId = 0;
                        // When no supplement is found, the session number and transaction id both
                        // stay 0 and are still written to the session.
                        if (suppDto != null)
                        {
                            sessionNbr = suppDto.getSessionNbr();
                            transId = _serviceTransDao.getOldServiceTransId(sessionNbr);
                        }
                        // The ids are put on the session before logging because insertTransLog
                        // reads the transaction id back from the session and also receives the
                        // session itself.
                        sessionContext.setSessionNbr(sessionNbr);
                        sessionContext.setTransectionId(transId);

                        // The refund row is loaded fresh by its RefundTrans key, so the before
                        // image reflects what is currently stored.
                        McsRefundTransDto refundTransDto = _mcsRefundTransDao.getMcsRefundTransDto(vehicleRefundFeeDto.RefundTrans);

                        // The "B" entry must be written before any field changes, since getString
                        // captures the row as it is at the moment of the call.
                        irpTransLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_REFUND_TRANS, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, refundTransDto.getString());

                        // The status date and indicator come from the confirmed list entry, and
                        // the update stamp and user come from the vehicle fee record.
                        refundTransDto.RefundStatusDt = confirmPnlRefundDtosForDelVeh[index].RefundStatusDate;
                        refundTransDto.RefundStatusInd = confirmPnlRefundDtosForDelVeh[index].RefundStatusInd;
                        refundTransDto.LastUpdTs = vehicleRefundFeeDto.LastUpdTs;
                        // Both user ids are upper-cased, so a null LastUpdUserId or session user
                        // id throws and rolls back the whole batch.
                        refundTransDto.LastUpdUserid = vehicleRefundFeeDto.LastUpdUserId.ToUpper();
                        refundTransDto.RefundAppvUserid = sessionContext.getUserId().ToUpper();

                        _mcsRefundTransDao.updateMcsRefundTransDto(refundTransDto);

                        // The "A" entry records the row after the update under the same
                        // transaction id as its "B" entry.
                        irpTransLog.insertTransLog(sessionContext, sessionContext.getTransectionId(), DBTablesNames.MCS_REFUND_TRANS, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, refundTransDto.getString());
                    }
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching RefundTransQueryService().UpdateRefundForDeleteVehicle() from database." + e.Message, e);
                throw new Exception("Exception while RefundTransQueryService.UpdateRefundForDeleteVehicle(string ApplicationType) from database." + e.Message, e);
            }
            logger.debug("Ending RefundTransQueryService.UpdateRefundForDeleteVehicle()");
        }

        /// <summary>
        /// Entry point for the batch: RefundType "Q" (tax return) or "E" (escrow), compared with
        /// StringUtil.equalsIgnoreCase. Any other type does nothing and returns false. The running
        /// totals and the file list are local, so nothing about them reaches the caller.
        /// </summary>
        public bool GenerateRefundRegisters(string Operation, DateTime RunDate, string RefundType, BatchLogger bLogger, BatchResponse batchResponse)
        {
            logger.debug("Entering in IftaBatchProcesses : GenerateRefundRegisters()");

            decimal TaxReturnRefundAmt = 0.0m;
            decimal EscrowPrepaymentRefundAmt = 0.0m;
            bool flag = false;
            List<string> files = new List<string>();

            // DateTime.MinValue stands for no date given and is replaced by the current date and
            // time before the rows are selected.
            if (RunDate == DateTime.MinValue)
            {
                RunDate = DateTime.Now;
            }
            try
            {
                if (StringUtil.equalsIgnoreCase(RefundType, "Q"))
                {
                    // Both register methods fill the same batchResponse and bLogger that the
                    // caller passed in.
                    flag = generateTaxReturnRefundRegisters(RefundType, Operation, RunDate, files, ref TaxReturnRefundAmt, bLogger, batchResponse);
                }
                else if (StringUtil.equalsIgnoreCase(RefundType, "E"))
                {
                    flag = generateEscrowPrepaymentRefundRegisters(RefundType, Operation, RunDate, files, ref EscrowPrepaymentRefundAmt, bLogger, batchResponse);
                }
            }
            catch (Exception e)
            {
                // Exceptions from the register methods arrive already wrapped once and are wrapped
                // again here, so the root cause sits two InnerException levels down.
                logger.fatal("Exception in IftaBatchProcesses : GenerateRefundRegisters()" + e.Message, e);
                throw new Exception("Exception in IftaBatchProcesses : GenerateRefundRegisters()" + e.Message, e);
            }
            logger.debug("Exiting from IftaBatchProcesses : GenerateRefundRegisters()");

            return flag;
        }

        /// <summary>
        /// Same flow as the tax-return register, with four differences: rows are selected by
        /// RunDate, RefundType and "APP". The register file has no underscore before the date. The
        /// fixed codes and the description differ. The status for "U" is read from the code table.
        /// </summary>
        private bool generateEscrowPrepaymentRefundRegisters(string RefundType, string operation, DateTime RunDate, List<string> files, ref decimal EscrowPrepaymentRefundAmt, BatchLogger bLogger, BatchResponse batchResponse)
        {
            logger.debug("Entering in RefundTransQueryService.generateEscrowPrepaymentRefundRegisters()");

            bool flag = false;

            StreamWriter swdet = null;
            StreamWriter swreportPDF = null;

            string refundRegFileName = "";
            string refundTaxFileName = "";

            batchResponse.AddPara("RefundType", RefundType);
            batchResponse.AddPara("operation", operation);
            batchResponse.AddPara("RunDate", RunDate);

            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            transactionOptions.Timeout = new TimeSpan(0, irpSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // RefundType is passed to the query as well, so the rows follow the type that
                    // chose this method.
                    RefundTransSearchDto[] refundTransDtos = _mcsRefundTransDao.getRefundTransForEscrowPrepayment(RunDate, RefundType, "APP");

                    if (refundTransDtos.Length > 0)
                    {
                        string refundRegPath = Constants.ReportFolderPath.IFTA.BatchProcessRefundPath;
                        string refundIFTAFilePath = Constants.ReportFolderPath.IFTA.IRPIFTARefundPath;

                        if (!Directory.Exists(refundIFTAFilePath))
                        {
                            Directory.CreateDirectory(refundIFTAFilePath);
                        }
                        if (!Directory.Exists(refundRegPath))
                        {
                            Directory.CreateDirectory(refundRegPath);
                        }

                        if (StringUtil.equalsIgnoreCase(RefundType, "E"))
                        {
                            // Named "EscrowRefundRegister" followed by the RunDate as MM.dd.yyyy
                            // and the suffix; it overwrites an earlier register for the same date.
                            refundRegFileName = "EscrowRefundRegister" + RunDate.ToString("MM.dd.yyyy") + Constants.CredentialFileSuffix.TEXT;
                            swdet = new StreamWriter(refundRegPath + refundRegFileName, false);

                            refundTaxFileName = "IRPIFTA_REFUND" + Constants.CredentialFileSuffix.TEXT;
                            swreportPDF = new StreamWriter(refundIFTAFilePath + refundTaxFileName, false);
                        }

                        // A new builder is created for each row instead of clearing one.
                        StringBuilder refundDetailRecord = null;
                        int successRecords;

                        for (int index = 0; index < refundTransDtos.Length; index++)
                        {
                            batchResponse.Info.AppendLine("Refund line :" + index);
                            refundDetailRecord = new StringBuilder();

                            refundDetailRecord.Append("IFTA");

                            refundDetailRecord.Append(refundTransDtos[index].getRefundStatusDt().Month.ToString("00").Trim().PadRight(2, ' '));
                            refundDetailRecord.Append(refundTransDtos[index].getRefundStatusDt().Day.ToString("00").Trim().PadRight(2, ' '));
                            refundDetailRecord.Append(refundTransDtos[index].getRefundStatusDt().Year.ToString().Trim().PadRight(4, ' '));

                            string regName = "";
                            string dbaName = "";

                            regName = refundTransDtos[index].getRegistrantName().Trim();
                            if (regName.Trim().Length > 24)
                            {
                                regName = regName.Substring(0, 24);
                            }
                            dbaName = refundTransDtos[index].getDbaName().Trim();
                            if (dbaName.Trim().Length > 24)
                            {
                                dbaName = dbaName.Substring(0, 24);
                            }

                            if (dbaName.Trim() != "")
                            {
                                refundDetailRecord.Append(dbaName.PadRight(24, ' '));
                            }
                            else
                            {
                                refundDetailRecord.Append(regName.PadRight(24, ' '));
                            }
                            refundDetailRecord.Append("".ToString().PadRight(24, ' '));

                            string fltAddr1 = "";
                            string fltCity = "";
                            string fltState = "";
                            string fltAddrZip = "";

                            if (refundTransDtos[index].getAddressLine1().Trim().Length > 0 && refundTransDtos[index].getAddressLine2().Trim().Length > 0)
                            {
                                fltAddr1 = refundTransDtos[index].getAddressLine1().Trim() + ", " + refundTransDtos[index].getAddressLine2().Trim();
                            }
                            else if (refundTransDtos[index].getAddressLine2().Trim().Length == 0)
                            {
                                fltAddr1 = refundTransDtos[index].getAddressLine1().Trim();
                            }
                            if (fltAddr1.Trim().Length > 40)
                            {
                                fltAddr1 = fltAddr1.Substring(0, 40);
                            }
                            fltCity = refundTransDtos[index].getCity().Trim();
                            if (fltCity.Trim().Length > 25)
                            {
                                fltCity = fltCity.Substring(0, 25);
                            }
                            fltState = refundTransDtos[index].getState();
                            fltAddrZip = refundTransDtos[index].getZip().Trim();
                            if (fltAddrZip.Length > 9)
                            {
                                fltAddrZip = fltAddrZip.Substring(0, 9);
                            }
                            refundDetailRecord.Append(fltAddr1.PadRight(40, ' '));
                            refundDetailRecord.Append(fltCity.PadRight(25, ' '));
                            refundDetailRecord.Append(fltState.PadRight(2, ' '));
                            refundDetailRecord.Append(fltAddrZip.PadRight(9, ' '));

                            string taxYear = string.Empty;
                            DateTime DateNow = System.DateTime.Now;

                            if (DateNow.Month >= 7)
                            {
                                taxYear = DateNow.AddYears(1).Year.ToString();
                            }
                            else
                            {
                                taxYear = DateNow.Year.ToString();
                            }

                            refundDetailRecord.Append(taxYear.PadRight(4, ' '));
                            // These are the escrow register's values for the three fixed code
                            // fields; the widths match the tax-return line.
                            refundDetailRecord.Append("859400".ToString().PadRight(6, ' '));
                            refundDetailRecord.Append("783".ToString().PadRight(3, ' '));
                            refundDetailRecord.Append("535".ToString().PadRight(3, ' '));

                            string can = refundTransDtos[index].getCan().ToString().Trim();
                            refundDetailRecord.Append(refundTransDtos[index].getTin().ToString().Trim().PadLeft(9, '0'));

                            decimal amt = Convert.ToDecimal(refundTransDtos[index].getRefundAmount());
                            decimal amount = Convert.ToDecimal(amt.ToString("######0.00"));
                            string refundedAmount = amount.ToString("######0.00").PadLeft(11, '0');

                            if (amount > 0)
                            {
                                refundedAmount = "+" + refundedAmount;
                            }
                            else
                            {
                                refundedAmount = "-" + refundedAmount;
                            }

                            refundDetailRecord.Append(refundedAmount);

                            // The escrow description is fixed text with a leading space and does
                            // not include can, although can is read above.
                            string refundDescription = " ESCROW REFUND";
                            refundDetailRecord.Append(refundDescription.PadRight(60, ' '));
                            refundDetailRecord.Append("".ToString().PadRight(19, ' '));

                            batchResponse.Info.AppendLine(refundDetailRecord.ToString());
                            swdet.WriteLine(refundDetailRecord.ToString());
                            swreportPDF.WriteLine(refundDetailRecord.ToString());
                            flag = true;
                        }
                        swdet.Close();
                        swreportPDF.Close();

                        batchResponse.TotalRecords = refundTransDtos.Length;

                        bLogger.CommonProcess("**********START OF ESCROW PREPAYMENT REFUND REGISTER REPORT ***********");
                        bLogger.CommonProcess("**********END OF ESCROW PREPAYMENT REFUND REGISTER REPORT ***********");

                        // successRecords starts at zero and, for "U", counts only the non-null
                        // rows, so a null row in the result makes SuccessFlag stay false.
                        successRecords = 0;
                        if (operation == "U")
                        {
                            bLogger.CommonProcess("**********REFUND RECORDS UPDATION STARTS***********");
                            string refundStatus = null;
                            // The code is read from code table "RFNDSTS" by the key "PAID"; a
                            // missing entry makes getTableCode throw on null, and the scope rolls
                            // back.
                            CodeTableDto codeTableDto = _codeTableDao.getCodeTableCd("RFNDSTS", "PAID");
                            refundStatus = codeTableDto.getTableCode();

                            foreach (RefundTransSearchDto refundTransDto in refundTransDtos)
                            {
                                if (refundTransDto != null)
                                {
                                    refundTransDto.RefundStatus = refundStatus;
                                    refundTransDto.RefundStatusDt = DateTime.Now;
                                    refundTransDto.LastUpdUserid = "RefundRegisterGeneration";
                                    refundTransDto.LastUpdTs = DateTime.Now;
                                    successRecords++;
                                }
                            }
                            flag = _mcsRefundTransDao.updateRefundTransDtosPostRegisterGeneration(refundTransDtos);
                            bLogger.CommonProcess("Refund Records updated Successfully :" + refundTransDtos.Length.ToString());
                        }
                        else
                        {
                            // Without "U", every row read counts as a success because writing the
                            // line was the whole job.
                            successRecords = refundTransDtos.Length;
                        }

                        // TotalRecords was set after the loop, so this comparison uses the full
                        // row count.
                        batchResponse.SuccessRecords = successRecords;
                        if (batchResponse.TotalRecords == batchResponse.SuccessRecords)
                        {
                            batchResponse.SuccessFlag = true;
                        }
                        bLogger.CommonProcess(batchResponse.toString());
                    }
                    else
                    {
                        batchResponse.TotalRecords = refundTransDtos.Length;
                        batchResponse.SuccessRecords = refundTransDtos.Length;
                        if (batchResponse.TotalRecords == batchResponse.SuccessRecords)
                        {
                            batchResponse.SuccessFlag = true;
                        }
                        bLogger.CommonProcess(batchResponse.toString());
                    }
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in RefundTransQueryService().generateEscrowPrepaymentRefundRegisters()" + e.Message, e);
                bLogger.CommonProcess("Exception in RefundTransQueryService().generateEscrowPrepaymentRefundRegisters()" + e.Message);
                throw new Exception("Exception in RefundTransQueryService().generateEscrowPrepaymentRefundRegisters()" + e.Message, e);
            }
            finally
            {
                if (swdet != null)
                {
                    swdet.Close();
                    swdet.Dispose();
                }
                if (swreportPDF != null)
                {
                    swreportPDF.Close();
                    swreportPDF.Dispose();
                }
            }
            logger.debug("Ending in RefundTransQueryService.generateEscrowPrepaymentRefundRegisters()");

            return flag;
        }

        /// <summary>
        /// Folders are dated by the current day, not by RunDate. Refunds for which no supplement is
        /// found write no line and are left unpaid when operation is "U".
        /// </summary>
        public bool generateIRPRefundRegisters(string RefundType, string operation, DateTime RunDate, List<string> files, ref decimal IRPRefundAmt)
        {
            logger.debug("Entering in RefundServiceImpl.generateIRPRefundRegisters()");

            bool flag = false;

            StreamWriter swlog = null;
            StreamWriter swdet = null;
            StreamWriter swreportPDF = null;

            string refundRegFileName = "";
            string refundTaxFileName = "";
            try
            {
                // Runs outside any TransactionScope, so each DAO call and the final update commit
                // on their own. The second argument to the row query is an empty string. It
                // returns true once the files are closed, even if no row resolved to a supplement,
                // or the update's result for "U". It returns false when no rows were read.
                McsRefundTransDto[] refundTransDtos = _mcsRefundTransDao.getRefundDetailForIRP(RunDate, "");
                SupplementDao suppDao = null;
                FleetDao fleetDao = null;
                fleetDao = _fleetDao;
                suppDao = _supplementDao;

                if (refundTransDtos.Length > 0)
                {
                    // The configured root is joined to "IRPRefundRegisters\" by plain
                    // concatenation, so the setting must end with a separator.
                    string refundRegPath = configManager.getProperty("outPutFiles", "output.path");
                    refundRegPath += "IRPRefundRegisters\\";
                    if (!Directory.Exists(refundRegPath))
                    {
                        Directory.CreateDirectory(refundRegPath);
                    }

                    // The log file name includes the time down to the second, so each run starts a
                    // new log instead of overwriting one.
                    string refundLogFileName = "IRPRefundRegisterLog" + DateTime.Now.ToString("MM-dd-yyyy.HH-mm-ss") + Constants.CredentialFileSuffix.TEXT;

                    swlog = new StreamWriter(refundRegPath + refundLogFileName, false);

                    string refundRegIRPFilePath = Constants.UtilSettings.RefundRegisterIRPFilePath + "\\" + DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                    string refundIFTAFilePath = Constants.ReportFolderPath.IFTA.IRPIFTARefundPath + "\\" + DateTime.Now.ToString("MM-dd-yyyy") + "\\";

                    if (!Directory.Exists(refundIFTAFilePath))
                    {
                        Directory.CreateDirectory(refundIFTAFilePath);
                    }
                    if (!Directory.Exists(refundRegIRPFilePath))
                    {
                        Directory.CreateDirectory(refundRegIRPFilePath);
                    }

                    // Type "I" writes a new time-stamped register and overwrites IRPIFTA_REFUND in
                    // today's folder. An empty type appends to the day's RefundRegister file and
                    // to IRPIFTA_REFUND when they exist, so several runs on one day collect in the
                    // same files. Only these two types open the register writers.
                    if (RefundType == "I")
                    {
                        refundRegFileName = "IRPRefundRegister" + DateTime.Now.ToString("MM-dd-yyyyHH-mm-ss") + Constants.CredentialFileSuffix.TEXT;
                        swdet = new StreamWriter(refundRegIRPFilePath + refundRegFileName, false);

                        refundTaxFileName = "IRPIFTA_REFUND" + Constants.CredentialFileSuffix.TEXT;
                        swreportPDF = new StreamWriter(refundIFTAFilePath + refundTaxFileName, false);

                    }
                    else if (RefundType == "")
                    {
                        refundRegFileName = "RefundRegister" + DateTime.Now.ToString("MM-dd-yyyy") + Constants.CredentialFileSuffix.TEXT;
                        refundTaxFileName = "IRPIFTA_REFUND" + Constants.CredentialFileSuffix.TEXT;
                        if (File.Exists(refundRegIRPFilePath + refundRegFileName))
                        {
                            swdet = new StreamWriter(refundRegIRPFilePath + refundRegFileName, true);
                        }
                        else
                        {
                            swdet = new StreamWriter(refundRegIRPFilePath + refundRegFileName, false);
                        }

                        if (File.Exists(refundIFTAFilePath + refundTaxFileName))
                        {
                            swreportPDF = new StreamWriter(refundIFTAFilePath + refundTaxFileName, true);
                        }
                        else
                        {
                            swreportPDF = new StreamWriter(refundIFTAFilePath + refundTaxFileName, false);
                        }

                    }

                    // ResultSetTin collects each written row's TIN, and writtenDtos collects the
                    // rows that get a line, so that only those rows are updated later.
                    string refundDetailRecord = "";
                    List<string> ResultSetTin = new List<string>();
                    List<McsRefundTransDto> writtenDtos = new List<McsRefundTransDto>();

                    for (int index = 0; index < refundTransDtos.Length; index++)
                    {

                        swlog.WriteLine("Refund line :" + index);
                        refundDetailRecord = "";

                        // The line starts with "IRP" and a space, four characters in all, so the
                        // later columns line up with the IFTA registers; the status date is
                        // written as MMddyyyy with zero padding.
                        refundDetailRecord += "IRP" + "" + " ";

                        refundDetailRecord += refundTransDtos[index].getRefundStatusDt().Month.ToString("00");
                        refundDetailRecord += refundTransDtos[index].getRefundStatusDt().Day.ToString("00");
                        refundDetailRecord += refundTransDtos[index].getRefundStatusDt().Year.ToString("0000");

                        string regName = "";
                        string dbaName = "";
                        SupplementDto suppdto = null;

                        // A non-zero FinancialTrans gives a first supplement, but a vehicle refund
                        // record found next takes precedence and replaces it, even with a null
                        // result from getSupplement.
                        if (refundTransDtos[index].FinancialTrans != 0)
                        {
                            suppdto = suppDao.getSupplementDtoForFinancialTrans(refundTransDtos[index].getFinancialTrans());

                        }
                        var searchFees = _iRefundTransQueryService.searchVehicleRefundDto(refundTransDtos[index].RefundTrans);
                        if(searchFees!=null)
                        {
                            suppdto = _iSupplementQueryService.getSupplement(searchFees.getAccountNo(), searchFees.getFleetNo(), searchFees.getFltExpCcYy(), searchFees.getFltExpMm(), searchFees.getSupNo());
                        }

                        if (suppdto != null)
                        {
                            writtenDtos.Add(refundTransDtos[index]);
                            // The address with "M" is tried first, and "P" is tried only when that
                            // returns null; with neither, the address columns are left blank.
                            var address = _addressDao.getAddress(suppdto.getAccountNbr(), "M", "I", suppdto.getFltNbr(), suppdto.getFltExpCcYy());
                            if (address == null)
                            {
                                address = _addressDao.getAddress(suppdto.getAccountNbr(), "P", "I", suppdto.getFltNbr(), suppdto.getFltExpCcYy());
                            }


                            // The fleet is read by the supplement's account, fleet number and
                            // expiry year and month; its registration name and TIN feed the line.
                            FleetDto fleetDto = fleetDao.fetchFleetDto(suppdto.AccountNbr, suppdto.FltNbr, suppdto.FltExpCcYy, suppdto.FltExpMm);

                            // The registration name is used only when a client exists for the
                            // account's can; otherwise the name field is written blank.
                            int can = _accountDao.getCan(suppdto.AccountNbr);
                            EntClientDto clientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                            if (clientDto != null)
                            {
                                regName = fleetDto.getRegistrationName().Trim();
                            }

                            if (regName.Trim().Length > 24)
                            {
                                regName = regName.Substring(0, 24);
                            }


                            refundDetailRecord += regName.PadRight(24, ' ');
                            // dbaName is never set in this method, so the second 24-column name
                            // field is always blank and ResultSetTin always gets the unpadded TIN.
                            refundDetailRecord += (dbaName).ToString().PadRight(24, ' ');
                            // The fleet TIN is padded with leading zeros to at least nine digits
                            // and written in the TIN columns after the fixed codes.
                            string tin = fleetDto.getTinNbr().ToString().PadLeft(9, '0');

                            if (dbaName == "")
                                ResultSetTin.Add(fleetDto.getTinNbr().ToString());
                            else
                                ResultSetTin.Add(tin);

                            string fltAddr1 = "";
                            string fltCity = "";
                            string fltState = "";
                            string fltAddrZip = "";


                            if (address != null)
                            {
                                if (address.Line1.Trim().Length > 0 && address.Line2.Trim().Length > 0)
                                {
                                    fltAddr1 = address.Line1.Trim() + ", " + address.Line2.Trim();
                                }
                                else if (address.Line2.Trim().Length == 0)
                                {
                                    fltAddr1 = address.Line1.Trim();
                                }
                                if (fltAddr1.Trim().Length > 40)
                                {
                                    fltAddr1 = fltAddr1.Substring(0, 40);
                                }
                                fltCity = address.CityDesc.Trim();
                                if (fltCity.Trim().Length > 25)
                                {
                                    fltCity = fltCity.Substring(0, 25);
                                }
                                fltState = address.JUR;
                                fltAddrZip = address.ZIP.Trim();
                                if (fltAddrZip.Length > 9)
                                {
                                    fltAddrZip = fltAddrZip.Substring(0, 9);
                                }
                            }
                            refundDetailRecord += fltAddr1.PadRight(40, ' ');
                            refundDetailRecord += fltCity.PadRight(25, ' ');
                            refundDetailRecord += fltState.PadRight(2, ' ');
                            refundDetailRecord += fltAddrZip.PadRight(9, ' ');

                            string taxYear = string.Empty;
                            DateTime DateNow = System.DateTime.Now;

                            if (DateNow.Month >= 7)
                            {
                                taxYear = DateNow.AddYears(1).Year.ToString();
                            }
                            else
                            {
                                taxYear = DateNow.Year.ToString();
                            }

                            refundDetailRecord += taxYear.PadRight(4, ' ');
                            refundDetailRecord += "981000".ToString().PadRight(6, ' ');
                            refundDetailRecord += "783".ToString().PadRight(3, ' ');
                            refundDetailRecord += "535".ToString().PadRight(3, ' ');
                            refundDetailRecord += tin;

                            // The "#######.00" format drops the leading zero: 0.5 becomes ".50"
                            // and pads to "00000000.50", while 12.5 becomes "00000012.50". Zero
                            // becomes "00000000.00" with a "-" sign.
                            decimal amt = Convert.ToDecimal(refundTransDtos[index].getRefundM());
                            decimal amount = Convert.ToDecimal(amt.ToString("#######.00"));
                            string refundedAmount = amount.ToString("#######.00").PadLeft(11, '0');

                            if (amount > 0)
                            {
                                refundedAmount = "+" + refundedAmount;
                            }
                            else
                            {
                                refundedAmount = "-" + refundedAmount;
                            }

                            refundDetailRecord += refundedAmount;

                            // The account number from the address is appended to every
                            // description, and it is empty when no address was found.
                            string strSuppRefund = address != null ? address.AccountNbr.ToString().Trim() : "";

                            // A vehicle refund record gives "#" + VIN indicator + unit number + "
                            // IRP  REFUND". Otherwise SuppTypeInd chooses the wording: "AUD" gives
                            // audit, "EOD" or "EOU" gives bill correction, and anything else gives
                            // overpayment.
                            if (searchFees != null)
                            {
                                refundDetailRecord += ("#" + searchFees.getVinInd().ToString().Trim() + searchFees.UnitNbr.ToString() + " IRP  REFUND" + strSuppRefund).PadRight(60, ' ');
                            }
                            else if (suppdto.SuppTypeInd == "AUD")
                            { 
                                refundDetailRecord += (" IRP  AUDIT" + strSuppRefund).PadRight(60, ' ');
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(suppdto.SuppTypeInd, new string[] { "EOD", "EOU" }))
                            { 
                                refundDetailRecord += (" IRP  BILL CORRECTION" + strSuppRefund).PadRight(60, ' ');
                            }
                            else
                                refundDetailRecord += (" IRP  OVERPAYMENT" + strSuppRefund).PadRight(60, ' ');

                            refundDetailRecord += "".ToString().PadRight(19, ' ');

                            swlog.WriteLine(refundDetailRecord);
                            swdet.WriteLine(refundDetailRecord);
                            swreportPDF.WriteLine(refundDetailRecord);
                        }
                    }
                    // The register files are closed before the update step; flag is set true here
                    // whether or not any line was written.
                    swdet.Close();
                    swreportPDF.Close();
                    flag = true;

                    swlog.WriteLine("**********START OF TAX RETURN REFUND REGISTER REPORT ***********");

                    // The six settings are built in fixed positions: XML path, two empty entries,
                    // voice number, fax number and PDF path.
                    List<string> SettingsXML = new List<string>();
                    SettingsXML.Insert(0, Constants.UtilSettings.RefundRegisterIRPReportXMLFilePath.ToString().Trim());
                    SettingsXML.Insert(1, "");
                    SettingsXML.Insert(2, "");
                    SettingsXML.Insert(3, Constants.UtilSettings.VoiceNo.ToString().Trim());
                    SettingsXML.Insert(4, Constants.UtilSettings.FaxNo.ToString().Trim());
                    SettingsXML.Insert(5, Constants.UtilSettings.RefundRegisterIRPReportPDFFilePath);
                    string pdfFileName = "";

                    // The name gets a timestamp and is then passed through
                    // appUtil.getReportFileName with the PDF suffix and "Batch".
                    string rptFileName = "RefundRegisterReportIRP" + DateTime.Now.ToString("MM_dd_yyyy_HH_mm_ss");
                    rptFileName = appUtil.getReportFileName(rptFileName, Constants.CredentialFileSuffix.PDF, "Batch");

                    if (pdfFileName.Trim() != "")
                    {
                        files.Add(pdfFileName);
                    }

                    swlog.WriteLine("**********END OF TAX RETURN REFUND REGISTER REPORT ***********");

                    // Only an exact "U" updates rows; any other value leaves every row unchanged
                    // after the files are written.
                    if (operation == "U")
                    {
                        swlog.WriteLine("**********REFUND RECORDS UPDATION STARTS***********");
                        // Runs after the files are closed, and covers only the rows that produced
                        // a line.
                        flag = updateRefundTransDtosPostRegisterGeneration(writtenDtos.ToArray());
                        swlog.WriteLine("Refund Records updated Successfully :" + refundTransDtos.Length.ToString());

                    }
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in RefundRegisterService().generateIRPRefundRegisters()" + e.Message, e);
                // The null-conditional call covers failures thrown before the log file was opened.
                swlog?.WriteLine("Exception in RefundRegisterService().generateIRPRefundRegisters()" + e.Message);
                throw new Exception("Exception in RefundRegisterService().generateIRPRefundRegisters()" + e.Message, e);
            }
            finally
            {
                if (swlog != null)
                {
                    swlog.Close();
                    swlog.Dispose();
                }
                if (swdet != null)
                {
                    swdet.Close();
                    swdet.Dispose();
                }
                if (swreportPDF != null)
                {
                    swreportPDF.Close();
                    swreportPDF.Dispose();
                }
            }
            logger.debug("Ending in RefundRegisterService.generateIRPRefundRegisters()");

            return flag;
        }
        /// <summary>
        /// Vehicle variant of the IRP register: rows come from
        /// getRefundDetailForIRPVehicle(RunDate). The log goes into today's PDF report folder, and
        /// type "V" takes the place of "I". The owner name from the registrant record decides which
        /// TIN goes on the line. As in the other IRP method, rows that resolve to no supplement get
        /// no line, are left out of the "U" update, and no TransactionScope is used.
        /// </summary>
        public bool generateIRPRefundRegistersForVehicle(string RefundType, string operation, DateTime RunDate, List<string> files, ref decimal IRPRefundForVehicleAmt)
        {
            logger.debug("Entering in RefundServiceImpl.generateIRPRefundRegistersForVehicle()");

            bool flag = false;

            StreamWriter swlog = null;
            StreamWriter swdet = null;
            StreamWriter swreportPDF = null;

            string refundRegFileName = "";
            string refundTaxFileName = "";
            try
            {
                // Each matching row is returned as an McsRefundTransDto; an empty result leaves
                // all writers unopened and returns false.
                McsRefundTransDto[] refundTransDtos = _mcsRefundTransDao.getRefundDetailForIRPVehicle(RunDate);
                SupplementDao suppDao = null;
                FleetDao fleetDao = null;

                fleetDao = _fleetDao;
                suppDao = _supplementDao;

                if (refundTransDtos.Length > 0)
                {

                    // The log folder is named by today's date, not RunDate, and is created if it
                    // is missing.
                    string refundIRPReportPDFFilePath = Constants.UtilSettings.RefundRegisterIRPReportPDFFilePath + "\\" + DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                    if (!Directory.Exists(refundIRPReportPDFFilePath))
                    {
                        Directory.CreateDirectory(refundIRPReportPDFFilePath);
                    }

                    // The log name carries the date and time to the second, so reruns never
                    // overwrite an earlier log.
                    string refundLogFileName = "IRPRefundRegisterLogVehicle" + DateTime.Now.ToString("MM-dd-yyyyHH-mm-ss") + Constants.CredentialFileSuffix.TEXT;

                    swlog = new StreamWriter(refundIRPReportPDFFilePath + refundLogFileName, false);

                    string refundRegIRPFilePath = Constants.UtilSettings.RefundRegisterIRPFilePath + "\\" + DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                    string refundIFTAFilePath = Constants.ReportFolderPath.IFTA.IRPIFTARefundPath + "\\" + DateTime.Now.ToString("MM-dd-yyyy") + "\\";

                    if (!Directory.Exists(refundIFTAFilePath))
                    {
                        Directory.CreateDirectory(refundIFTAFilePath);
                    }
                    if (!Directory.Exists(refundRegIRPFilePath))
                    {
                        Directory.CreateDirectory(refundRegIRPFilePath);
                    }

                    // "V" writes a new time-stamped register and overwrites IRPIFTA_REFUND. An
                    // empty type appends to the day's shared RefundRegister file, the same file
                    // the non-vehicle method uses for an empty type.
                    if (RefundType == "V")
                    {
                        refundRegFileName = "IRPRefundRegisterVehicle" + DateTime.Now.ToString("MM-dd-yyyyHH-mm-ss") + Constants.CredentialFileSuffix.TEXT;
                        swdet = new StreamWriter(refundRegIRPFilePath + refundRegFileName, false);

                        refundTaxFileName = "IRPIFTA_REFUND" + Constants.CredentialFileSuffix.TEXT;
                        swreportPDF = new StreamWriter(refundIFTAFilePath + refundTaxFileName, false);

                    }
                    else if (RefundType == "")
                    {
                        // Both writers are opened for append when their file already exists and
                        // are created fresh otherwise, so several runs on one day build up one
                        // file.
                        refundRegFileName = "RefundRegister" + DateTime.Now.ToString("MM-dd-yyyy") + Constants.CredentialFileSuffix.TEXT;
                        refundTaxFileName = "IRPIFTA_REFUND" + Constants.CredentialFileSuffix.TEXT;
                        if (File.Exists(refundRegIRPFilePath + refundRegFileName))
                        {
                            swdet = new StreamWriter(refundRegIRPFilePath + refundRegFileName, true);
                        }
                        else
                        {
                            swdet = new StreamWriter(refundRegIRPFilePath + refundRegFileName, false);
                        }

                        if (File.Exists(refundIFTAFilePath + refundTaxFileName))
                        {
                            swreportPDF = new StreamWriter(refundIFTAFilePath + refundTaxFileName, true);
                        }
                        else
                        {
                            swreportPDF = new StreamWriter(refundIFTAFilePath + refundTaxFileName, false);
                        }

                    }
                    string refundDetailRecord = "";
                    List<McsRefundTransDto> writtenDtos = new List<McsRefundTransDto>();
                    for (int index = 0; index < refundTransDtos.Length; index++)
                    {

                        swlog.WriteLine("Refund line :" + index);
                        refundDetailRecord = "";

                        refundDetailRecord += "IRP" + "" + " ";

                        refundDetailRecord += refundTransDtos[index].getRefundStatusDt().Month.ToString("00");
                        refundDetailRecord += refundTransDtos[index].getRefundStatusDt().Day.ToString("00");
                        refundDetailRecord += refundTransDtos[index].getRefundStatusDt().Year.ToString("0000");

                        string regName = "";
                        string dbaName = "";
                        SupplementDto suppdto = null;

                        if (refundTransDtos[index].FinancialTrans != 0)
                        {
                            suppdto = suppDao.getSupplementDtoForFinancialTrans(refundTransDtos[index].getFinancialTrans());

                        }
                        // The vehicle refund record comes straight from the DAO here, not from the
                        // query service, and when found it replaces any supplement taken from
                        // FinancialTrans.
                        VehicleRefundFeeDto dtoRefVeh = _mcsRefundTransDao.searchVehicleRefundDto(refundTransDtos[index].getRefundTrans());
                        if (dtoRefVeh != null)
                        {
                            suppdto = _supplementDao.getSupplement(dtoRefVeh.getAccountNo(), dtoRefVeh.getFleetNo(), dtoRefVeh.getFltExpCcYy(), dtoRefVeh.getFltExpMm(), dtoRefVeh.getSupNo());
                        }

                        if (suppdto != null)
                        {
                            writtenDtos.Add(refundTransDtos[index]);
                            var address = _addressDao.getAddress(suppdto.getAccountNbr(), "M", "I", suppdto.getFltNbr(), suppdto.getFltExpCcYy());
                            if (address == null)
                            {
                                address = _addressDao.getAddress(suppdto.getAccountNbr(), "P", "I", suppdto.getFltNbr(), suppdto.getFltExpCcYy());
                            }


                            // The registration name always comes from the fleet here, with no
                            // client check, and is cut to 24 characters.
                            FleetDto fleetDto = fleetDao.fetchFleetDto(suppdto.AccountNbr, suppdto.FltNbr, suppdto.FltExpCcYy, suppdto.FltExpMm);
                            regName = fleetDto.getRegistrationName().Trim();
                            if (regName.Trim().Length > 24)
                            {
                                regName = regName.Substring(0, 24);
                            }

                            if (dtoRefVeh != null)
                            {

                                // With a vehicle record, dbaName is the registrant's owner name,
                                // cut to 24 characters; without one it stays empty.
                                RegistrantDto registrantDto = _registrantDao.getRegDetailForIRP(dtoRefVeh.AccountNo, dtoRefVeh.FleetNo, dtoRefVeh.FltExpYr, dtoRefVeh.FltExpM, dtoRefVeh.SuppNo, dtoRefVeh.getVinInd());
                                dbaName = registrantDto.OwnerName.ToString().Trim();
                                if (dbaName.Trim().Length > 24)
                                {
                                    dbaName = dbaName.Substring(0, 24);
                                }



                            }
                            string tin = "";
                            Int32 seqNo = 0;
                            // When the two names match, the second name field is blank and the
                            // fleet TIN is used. When they differ, including when there is no
                            // vehicle record and the registration name is not blank, a new
                            // sequence id is drawn and written as "P" plus eight digits; for
                            // example, 42 becomes "P00000042".
                            if (regName == dbaName)
                            {
                                refundDetailRecord += regName.PadRight(24, ' ');
                                refundDetailRecord += ("").ToString().PadRight(24, ' ');
                                tin = fleetDto.getTinNbr().ToString().PadLeft(9, '0');

                            }
                            else
                            {
                                refundDetailRecord += regName.PadRight(24, ' ');
                                refundDetailRecord += (dbaName).ToString().PadRight(24, ' ');
                                seqNo = _mcsRefundTransDao.getNewRefundRegSeqId();
                                tin = "P" + seqNo.ToString().PadLeft(8, '0');
                            }

                            string fltAddr1 = "";
                            string fltCity = "";
                            string fltState = "";
                            string fltAddrZip = "";


                            // Each address part is guarded for null separately, so a missing
                            // address leaves the address, city, state and zip columns blank.
                            if (address != null && address.Line1.Trim().Length > 0 && address.Line2.Trim().Length > 0)
                            {
                                fltAddr1 = address.Line1.Trim() + ", " + address.Line2.Trim();
                            }
                            else if (address != null && address.Line2.Trim().Length == 0)
                            {
                                fltAddr1 = address.Line1.Trim();
                            }
                            if (fltAddr1.Trim().Length > 40)
                            {
                                fltAddr1 = fltAddr1.Substring(0, 40);
                            }
                            fltCity = address != null ? address.CityDesc.Trim() : "";
                            if (fltCity.Trim().Length > 25)
                            {
                                fltCity = fltCity.Substring(0, 25);
                            }
                            fltState = address != null ? address.JUR : "";
                            fltAddrZip = address != null ? address.ZIP.Trim() : "";
                            if (fltAddrZip.Length > 9)
                            {
                                fltAddrZip = fltAddrZip.Substring(0, 9);
                            }
                            refundDetailRecord += fltAddr1.PadRight(40, ' ');
                            refundDetailRecord += fltCity.PadRight(25, ' ');
                            refundDetailRecord += fltState.PadRight(2, ' ');
                            refundDetailRecord += fltAddrZip.PadRight(9, ' ');

                            string taxYear = string.Empty;
                            DateTime DateNow = System.DateTime.Now;

                            if (DateNow.Month >= 7)
                            {
                                taxYear = DateNow.AddYears(1).Year.ToString();
                            }
                            else
                            {
                                taxYear = DateNow.Year.ToString();
                            }

                            refundDetailRecord += taxYear.PadRight(4, ' ');

                            refundDetailRecord += "981000".ToString().PadRight(6, ' ');
                            refundDetailRecord += "783".ToString().PadRight(3, ' ');
                            refundDetailRecord += "535".ToString().PadRight(3, ' ');
                            refundDetailRecord += tin;

                            decimal amt = Convert.ToDecimal(refundTransDtos[index].getRefundM());
                            decimal amount = Convert.ToDecimal(amt.ToString("#######.00"));
                            string refundedAmount = amount.ToString("#######.00").PadLeft(11, '0');

                            if (amount > 0)
                            {
                                refundedAmount = "+" + refundedAmount;
                            }
                            else
                            {
                                refundedAmount = "-" + refundedAmount;
                            }

                            refundDetailRecord += refundedAmount;

                            string strSuppRefund = address != null ? address.AccountNbr.ToString().Trim() : "";

                            if (dtoRefVeh != null)
                            {
                                // The vehicle description puts "*" between the VIN indicator and
                                // the unit number, unlike the non-vehicle register.
                                refundDetailRecord += ("#" + dtoRefVeh.getVinInd().ToString().Trim() + "*" + dtoRefVeh.UnitNbr.ToString() + " IRP  REFUND" + strSuppRefund).PadRight(60, ' ');
                            }
                            else 
                                if(suppdto.SuppTypeInd == "AUD")
                            { 
                                    refundDetailRecord += (" IRP  AUDIT" + strSuppRefund).PadRight(60, ' ');
                            }
                            else if(StringUtil.equalsIgnoreCaseOr(suppdto.SuppTypeInd, new string[] {"EOD","EOU"}))
                            { 
                                    refundDetailRecord += (" IRP  BILL CORRECTION" + strSuppRefund).PadRight(60, ' ');
                            }
                            else
                                refundDetailRecord += (" IRP  OVERPAYMENT" + strSuppRefund).PadRight(60, ' ');

                            refundDetailRecord += "".ToString().PadRight(19, ' ');

                            swlog.WriteLine(refundDetailRecord);
                            swdet.WriteLine(refundDetailRecord);
                            swreportPDF.WriteLine(refundDetailRecord);
                        }
                    }
                    swdet.Close();
                    swreportPDF.Close();
                    flag = true;

                    swlog.WriteLine("**********START OF TAX RETURN REFUND REGISTER REPORT ***********");

                    List<string> SettingsXML = new List<string>();
                    SettingsXML.Insert(0, Constants.UtilSettings.RefundRegisterIRPReportXMLFilePath.ToString().Trim());
                    SettingsXML.Insert(1, "");
                    SettingsXML.Insert(2, "");
                    SettingsXML.Insert(3, Constants.UtilSettings.VoiceNo.ToString().Trim());
                    SettingsXML.Insert(4, Constants.UtilSettings.FaxNo.ToString().Trim());
                    SettingsXML.Insert(5, Constants.UtilSettings.RefundRegisterIRPReportPDFFilePath);
                    string pdfFileName = "";

                    if (refundTransDtos.Length > 0)
                    {
                        // The PDF step receives every row read, including rows skipped above for
                        // lack of a supplement, along with the settings array and the open log.
                        pdfFileName = GenerateRefundRegisterReportIRPVehiclePdf(refundTransDtos, SettingsXML.ToArray(), swlog, ref IRPRefundForVehicleAmt, RunDate);
                    }

                    string rptFileName = "RefundRegisterReportIRPVehicle" + DateTime.Now.ToString("MM_dd_yyyy_HH_mm_ss");
                    rptFileName = appUtil.getReportFileName(rptFileName, Constants.CredentialFileSuffix.PDF, "Batch");

                    // A null or blank name from the PDF step adds nothing to files.
                    if (pdfFileName != null && pdfFileName.Trim() != "")
                    {
                        files.Add(pdfFileName);
                    }

                    swlog.WriteLine("**********END OF TAX RETURN REFUND REGISTER REPORT ***********");

                    if (operation == "U")
                    {
                        swlog.WriteLine("**********REFUND RECORDS UPDATION STARTS***********");
                        // Marks paid only the rows that produced a register line.
                        flag = updateRefundTransDtosPostRegisterGeneration(writtenDtos.ToArray());
                        swlog.WriteLine("Refund Records updated Successfully :" + refundTransDtos.Length.ToString());

                    }
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in RefundRegisterService().generateIRPRefundRegistersForVehicle()" + e.Message, e);
                // The log may still be null if the failure came before it was opened, so the write
                // is null-conditional.
                swlog?.WriteLine("Exception in RefundRegisterService().generateIRPRefundRegistersForVehicle()" + e.Message);
                throw new Exception("Exception in RefundRegisterService().generateIRPRefundRegistersForVehicle()" + e.Message, e);
            }
            finally
            {
                if (swlog != null)
                {
                    swlog.Close();
                    swlog.Dispose();
                }
                if (swdet != null)
                {
                    swdet.Close();
                    swdet.Dispose();
                }
                if (swreportPDF != null)
                {
                    swreportPDF.Close();
                    swreportPDF.Dispose();
                }
            }
            logger.debug("Ending in RefundRegisterService.generateIRPRefundRegistersForVehicle()");

            return flag;
        }

        /// <summary>
        /// Called by generateIRPRefundRegistersForVehicle, which treats the returned string as a
        /// report file name to add to its files list; a null or blank result adds nothing there.
        /// </summary>
        public string GenerateRefundRegisterReportIRPVehiclePdf(McsRefundTransDto[] refundTransDtos, string[] SettingsXML, TextWriter swlog, ref decimal IRPRefundForVehicleAmt, DateTime reportDate)
        {
            return null;
        }

    }
}
