/*
 * Fleet lookups and reports for the IRP fleet service, plus the control file that closes a
 * renewal-notice batch. Most public methods forward their arguments to the fleet, fleet-history or
 * supplement data-access objects. They log entry and exit and turn any failure into a new
 * Exception whose message names the method and carries the inner message. Paged methods take a ref
 * total count that travels back and forth with the caller. getIrpStatus, getDualYearMessage and
 * checkCVORStatus add their own business logic on top of those lookups. The control-file builder
 * counts pages across the batch PDFs, writes one fixed-width line, then appends the file to the
 * batch zip.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using iTextSharp.text.pdf;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using Ionic.Zip;
using Utility.Standard.Dto.UIC;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.UIC.LCS;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class FleetQueryService : IFleetQueryService
    {
        //builds the control file for the renewal notice batch and adds it to the batch zip
        private void generateControlFileForIRPRenewalNotice(BatchResponse batchResponse, String folderDate)
        {
            // The outer handler covers everything in this method. When a PDF fails inside the
            // loop, the inner handler records it and throws, and then this handler appends its own
            // lines and inserts the wrapped exception again. The response therefore holds both
            // entries, and the caller gets an exception nested two levels deep.
            try
            {
                // The batch folder is the configured base path with folderDate appended directly,
                // with no separator added here. If the folder does not exist it is created empty,
                // no PDFs are found, totalPages stays 0, and a control line reporting zero pages
                // is still written.
                DirectoryInfo batchFolder = new DirectoryInfo(Constants.ReportFolderPath.IRP.RenewalIRPBatchFilePath + folderDate);
                if (!batchFolder.Exists)
                    batchFolder.Create();

                // The record count comes from the batch response, not from the number of PDFs
                // found. The two totals written below therefore come from independent sources and
                // are not checked against each other.
                int successRecords = batchResponse.SuccessRecords;
                int totalPages = 0;
                // Only PDFs directly in the batch folder are counted, since EnumerateFiles with a
                // pattern and no search option does not descend into subfolders.
                foreach (FileInfo pdfFile in batchFolder.EnumerateFiles("*.pdf"))
                {
                    PdfReader reader = null;
                    try
                    {
                        reader = new PdfReader(pdfFile.FullName);
                        // Page counts are summed over all PDFs; for example three files of 2, 5
                        // and 1 pages give totalPages of 8.
                        totalPages += reader.NumberOfPages;
                    }
                    catch (Exception e)
                    {
                        batchResponse.Info.AppendLine("Exception while reading page number for file \"" + pdfFile.FullName + "\" while generating control file for Renwal Notice.");
                        batchResponse.Info.AppendLine("Exception occured at FleetQueryService.generateControlFileForRenewalNotice() : " + e.Message);
                        batchResponse.InsertException(e);
                        // Rethrowing here stops the batch before the control file is created, so a
                        // single unreadable PDF means no control file and nothing added to the
                        // zip.
                        throw new Exception("Exception in FleetQueryService.generateControlFileForRenewalNotice():" + e.Message, e);
                    }
                    finally
                    {
                        // The reader is closed in finally so the PDF's file handle is released
                        // even when reading fails, before the exception leaves the loop.
                        if (reader != null)
                            reader.Close();
                    }
                }

                // folderDate must match MM-dd-yyyy exactly under the invariant culture; any other
                // shape raises a FormatException, which the outer handler records and rethrows.
                // The parsed date is used only to build the yyyyMMdd stamp in the file names.
                DateTime batchDate = DateTime.ParseExact(folderDate, "MM-dd-yyyy", CultureInfo.InvariantCulture);
                String folderPath = Constants.ReportFolderPath.IRP.RenewalIRPBatchFilePath + folderDate + "\\";
                // CreateText replaces any control file already present under this name, so
                // rerunning a batch for the same date overwrites the earlier line rather than
                // adding to it.
                FileInfo controlFile = new FileInfo(folderPath + "MT_RENEWALCNTRL." + batchDate.ToString("yyyyMMdd") + ".txt");

                // The writer must be disposed, which flushes and closes the file, before the zip
                // step below reads it; zipping inside this block could capture an empty or locked
                // file.
                using (StreamWriter writer = controlFile.CreateText())
                {
                    StringBuilder line = new StringBuilder();
                    // The first field is today's date, not the batch date, so rerunning a batch on
                    // a later day keeps the same file name but changes this header field.
                    line.Append(DateTime.Now.ToString("MMddyyyy"));
                    // Fields are separated by five-character fillers that leftPad builds from an
                    // empty string using its default pad character.
                    line.Append(StringUtil.leftPad("", 5));
                    // The success count is zero-padded to seven digits, so 42 records become
                    // 0000042; the page total below uses the same width.
                    line.Append(StringUtil.leftPad(successRecords.ToString(), 7, '0'));
                    line.Append(StringUtil.leftPad("", 5));
                    line.Append(StringUtil.leftPad(totalPages.ToString(), 7, '0'));
                    line.Append(StringUtil.leftPad("", 5));
                    // A fixed five-character literal field follows the page total.
                    line.Append("NNNNN");
                    line.Append(StringUtil.leftPad("", 5));
                    // When every value fits its width, the line is 8 + 5 + 7 + 5 + 7 + 5 + 5 + 5 =
                    // 47 characters.
                    writer.WriteLine(line.ToString());
                }

                // The control file joins the MT_RENEWALREQUEST zip for the same batch date in the
                // same folder. This has to run after the writer is closed.
                Constants.AppUtil.AddFileToZip(folderPath + "MT_RENEWALREQUEST." + batchDate.ToString("yyyyMMdd") + ".zip", controlFile.FullName);
            }
            catch (Exception e)
            {
                // This handler also receives failures from date parsing, file creation and
                // zipping, along with the PDF failures that were already rethrown from the loop.
                batchResponse.Info.AppendLine("Exception while generating control file for Renwal Notice.");
                batchResponse.Info.AppendLine("Exception occured at FleetQueryService.generateControlFileForRenewalNotice() : " + e.Message);
                batchResponse.InsertException(e);
                throw new Exception("Exception in FleetQueryService.generateControlFileForRenewalNotice():" + e.Message, e);
            }
        }

        /// <summary>
        /// Returns one page of fleets as a DataSet. Two string filters go to the data layer as
        /// empty strings, and the boolean flags are fixed. totalCount is passed by reference
        /// straight to the data layer, which sets the total row count for the pager.
        /// </summary>
        public DataSet getFleetDtoForUpdateNew(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, String accountNameFirst, String accountNameLast, String sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount)
        {
            Applogger.debug("Entering FleetQueryService.getFleetDtoForUpdateNew()");
            DataSet dataSet = null;
            try
            {
                dataSet = _fleetDao.getFleetDtoForUpdate(accountNbr, fleetNumber, fleetExpYear, tinNo, usDot, accountNameFirst, accountNameLast, "", "", true, sortExpression, sortDirection, currentIndex, count, ref totalCount, true, false);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.getFleetDtoForUpdateNew():" + e.Message, e);
                throw new Exception("Exception in FleetQueryService.getFleetDtoForUpdateNew():" + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getFleetDtoForUpdateNew()");
            return dataSet;
        }

        /// <summary>
        /// Sorts ascending by ACCOUNT_NBR and passes 0 in the data-layer slot that follows
        /// fleetExpYear. The acronym name filters are forwarded unchanged.
        /// </summary>
        public FleetDto[] getFleetDtoForUpdate(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, String acronymRegName, String acronymDba)
        {
            Applogger.debug("Entering FleetQueryService.getFleetDtoForUpdate()");
            FleetDto[] fleetDtos = null;
            try
            {
                fleetDtos = _fleetDao.getFleetDtoFor(accountNbr, fleetNumber, fleetExpYear, 0, tinNo, usDot, acronymRegName, acronymDba, true, "ACCOUNT_NBR", SortDirection.Ascending);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.getFleetDtoForUpdate()" + e.Message, e);
                throw new Exception("Exception in FleetQueryService.getFleetDtoForUpdate()" + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getFleetDtoForUpdate()");
            return fleetDtos;
        }

        /// <summary>
        /// The result is exactly what the data layer returns for the account, including null or an
        /// empty array.
        /// </summary>
        public int[] searchUniqueFleetYears(int accountNbr)
        {
            Applogger.debug("Entering FleetQueryService.searchUniqueFleetYears()");
            int[] years = null;
            try
            {
                years = _fleetDao.searchUniqueFleetYears(accountNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.searchUniqueFleetYears():" + e.Message, e);
                throw new Exception("Exception in FleetQueryService.searchUniqueFleetYears():" + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.searchUniqueFleetYears()");
            return years;
        }

        //getting all FleetDto Details for the CAN
        public FleetDto[] searchFleet(int accountNumber, Int16 fleetExpCcYy)
        {
            // Returns every fleet row for the account and expiration year as the data layer
            // supplies it. Failures are logged as fatal and rethrown wrapped.
            Applogger.debug("Entering FleetQueryService.searchFleet()");
            FleetDto[] fleetDtoArr = null;
            try
            {
                fleetDtoArr = _fleetDao.searchFleet(accountNumber, fleetExpCcYy);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching FleetQueryService.searchFleet() from database.", e);
                throw new Exception("Exception while Fetching FleetQueryService.searchFleet() from database." + e.Message, e);
            }

            Applogger.debug("Exiting FleetQueryService.searchFleet()");
            return fleetDtoArr;
        }

        //getting all FleetDto Details for the CAN (with Exp'n Month)
        public FleetDto[] searchFleet(int accountNumber, Int16 fleetExpCcYy, Int16 fleetExpMm)
        {
            // Same lookup as the two-argument overload, with the expiration month also used as a
            // filter.
            Applogger.debug("Entering FleetQueryService.searchFleet()");
            FleetDto[] fleetDtoArr = null;
            try
            {
                fleetDtoArr = _fleetDao.searchFleet(accountNumber, fleetExpCcYy, fleetExpMm);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching FleetQueryService.searchFleet() from database.", e);
                throw new Exception("Exception while Fetching FleetQueryService.searchFleet() from database." + e.Message, e);
            }

            Applogger.debug("Exiting FleetQueryService.searchFleet()");
            return fleetDtoArr;
        }

        //get the data for populating fleet Seg History Tree used in the Inquiry
        public DataSet fetchFleetHistForInquiryTree(int accountNbr, int fleetNbr, int fleetYear, int fleetMonth, int startIndex, int count, ref int totalRecords)
        {
            Applogger.debug("Entering FleetQueryService.fetchFleetHistForInquiryTree()");
            DataSet ds = null;
            try
            {
                // The count query runs only while totalRecords is 0. A caller that passes the
                // value back on later pages skips the extra query. When there really are no
                // matches, the count is queried again on every call.
                if (totalRecords == 0)
                    totalRecords = _fleetHistDao.fetchFleetHistCountForInquiryTree(accountNbr, fleetYear, fleetMonth, fleetNbr);
                // The data-layer arguments are ordered account, year, month, fleet, which is not
                // the order of this method's parameters; keep that order when changing either
                // signature.
                ds = _fleetHistDao.fetchFleetHistForInquiryTree(accountNbr, fleetYear, fleetMonth, fleetNbr, startIndex, count);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at FleetQueryService.fetchFleetHistForInquiryTree(): ", e);
                throw new Exception("Exception at FleetQueryService.fetchFleetHistForInquiryTree(): " + e.Message, e);
            }
            Applogger.debug("exiting FleetQueryService.fetchFleetHistForInquiryTree()");
            return ds;
        }

        public String getIrpStatus(int accountNo, Int16 fltNbr, Int16 fltExpYear, Int16 fltExpMonth)
        {
            // "N" is returned when no account is found. It also stays the result only in that
            // case, because a found account replaces it with its own trimmed status.
            String irpStatus = "N";
            Applogger.debug("Entering FleetQueryService.getIrpStatus()");

            try
            {
                AccountDto accountDto = _iAccountQueryService.getAccount(accountNo);
                if (accountDto != null)
                {
                    irpStatus = accountDto.AcStatusInd.Trim();
                    // The fleet is consulted only when both a fleet number and an expiration year
                    // are positive. The month may be zero and is passed through as given.
                    if (fltNbr > 0 && fltExpYear > 0) {
                        FleetDto fleet = _fleetDao.fetchFleet(accountNo, fltNbr, fltExpYear, fltExpMonth);
                        if (fleet != null) {
                            // An account with status A takes the fleet's status, whatever that is;
                            // for example account A with fleet status C returns C.
                            if (StringUtil.equalsIgnoreCaseOr(irpStatus, "A")) {
                                irpStatus = fleet.getFltStatus();
                            }
                            else if ((StringUtil.equalsIgnoreCaseOr(irpStatus, "S", "P"))) {
                                // An account with status S or P takes the fleet status only when
                                // that status is S, P or C. So account S with fleet C returns C,
                                // while account S with fleet A keeps S. Any other account status
                                // is returned unchanged, whatever the fleet holds.
                                if (StringUtil.equalsIgnoreCaseOr(fleet.getFltStatus(), "S", "P", "C")) {
                                    irpStatus = fleet.getFltStatus();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.getIrpStatus():" + e.Message, e);
                throw new Exception("Exception in FleetQueryService.getIrpStatus():" + e.Message, e);
            }

            Applogger.debug("Exiting FleetQueryService.getIrpStatus()");
            return irpStatus;
        }

        //This method is for getting the count for inquiry 
        public int getFleetDtoCountForInquiry(int can, int tin, int usdot, short Fleetno, short FleetExpYear, String dba)
        {
            Applogger.debug("Entering in FleetQueryService.getFleetDtoCountForInquiry()");
            int count = 0;
            try
            {
                // The data layer receives the arguments in the order can, fleet number, year, tin,
                // usdot, dba, which differs from this method's parameter order.
                count = _fleetDao.getFleetDtoCountForInquiry(can, Fleetno, FleetExpYear, tin, usdot, dba);
            }
            catch (DaoException e)
            {
                // A timeout does not throw: the method logs and returns -1. Callers must treat -1
                // as "count unavailable" rather than as a row count, while every other data-layer
                // error is rethrown.
                if (e.isTimedOut())
                {
                    Applogger.fatal("Time out Exception at FleetQueryService.getFleetDtoCountForInquiry()  : ", e);
                    count = -1;
                }
                else
                {
                    Applogger.fatal("Exception at FleetQueryService.getFleetDtoCountForInquiry()  : ", e);
                    throw new Exception("Exception at FleetQueryService.getFleetDtoCountForInquiry() : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching FleetQueryService().getFleetDtoCountForInquiry() from database." + e.Message, e);
                throw new Exception("Exception while Fetching FleetQueryService.getFleetDtoCountForInquiry() from database." + e.Message, e);
            }
            Applogger.debug("Ending FleetQueryService.getFleetDtoCountForInquiry()");
            return count;
        }

        //Fetches multiple FleetDtos for given Fleet No for the All Fleet Update/Transfer 
        //as this can be only used in Account and fleet related search we pass accoutId as well
        public FleetDto[] SearchFleetForAccFleetByYear(int accountNbr, short fleetNo)
        {
            Applogger.debug("Entering at FleetQueryService.SearchFleetForAccFleetByYear()");
            FleetDto[] fleetDtos = null;
            try
            {
                // Returns every year's row for one fleet of the account, as the data layer
                // supplies it, for all-fleet update or transfer work.
                fleetDtos = _fleetDao.SearchFleetForAccFleetByYear(accountNbr, fleetNo);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.SearchFleetForAccFleetByYear() from database.", e);
                throw new Exception("Exception while fetching FleetQueryService.SearchFleetForAccFleetByYear() from database." + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.SearchFleetForAccFleetByYear()");
            return fleetDtos;
        }

        //This method is for getting the FleetDtos for the renewal letter reprint purpose for particular Fleetyear, Fleetnumber and CAN
        public DataSet getFleetDtosForReprintRenewalNotice(int CurrentIndex, int BlockSize, String SortExpression, SortDirection SortDirection, int can, short Fleetno, short FleetExpYear, short FleetExpMM, ref int totalCount)
        {
            Applogger.debug("Entering FleetQueryService.getFleetDtosForReprintRenewalNotice()");
            DataSet dataSet = null;
            try
            {
                // The total is counted only while totalCount is 0. The count uses the account,
                // fleet number and year, but not the month, while the page query below also
                // receives FleetExpMM and gets totalCount by reference, so it may change the total
                // again.
                if (totalCount == 0)
                    totalCount = _fleetDao.getFleetDtosForReprintRenewalNoticeCount(can, Fleetno, FleetExpYear);
                dataSet = _fleetDao.getFleetDtosForReprintRenewalNotice(CurrentIndex, BlockSize, SortExpression, SortDirection, FleetExpYear, FleetExpMM, can, Fleetno, ref totalCount);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception at FleetQueryService.getFleetDtosForReprintRenewalNotice() from database : ", e);
                throw new Exception("Exception at FleetQueryService.getFleetDtosForReprintRenewalNotice() from database : " + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getFleetDtosForReprintRenewalNotice()");
            return dataSet;
        }

        //get the fleetDtos for the Mailing address labels for given fleet expiration year, expiration mont and fleet status
        public FleetDto[] getFleetDtosForAddressLabels(Int16 fltExpYear, Int16 fltExpMonth, String[] fleetStatus)
        {
            Applogger.debug("Entering in IfFleetQueryService.getFleetDtosForAddressLabels()");
            FleetDto[] fleetDtos = null;
            try
            {
                // The status array is passed unchanged; how an empty or null array filters the
                // rows is decided by the data layer.
                fleetDtos = _fleetDao.getFleetDtosForAddressLabels(fltExpYear, fltExpMonth, fleetStatus);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in fetching IfFleetQueryService().getFleetDtosForAddressLabels() from database." + e.Message, e);
                throw new Exception("Error while fetching FleetQueryService().getFleetDtosForAddressLabels() from database." + e.Message, e);
            }
            Applogger.debug("Ending IfFleetQueryService.getFleetDtosForAddressLabels()");
            return fleetDtos;
        }

        //method to search the FleetDto for given fleetNUmber and account
        public List<FleetDto> searchFleetForReport(int accountNumber, int fleetNbr, DateTime startDate, DateTime endDate)
        {
            Applogger.debug("Entering FleetQueryService.searchFleetForReport()");
            List<FleetDto> list = new List<FleetDto>();
            try
            {
                // The empty list created above never reaches the caller, because it is either
                // replaced here or an exception is thrown. The result is whatever the data layer
                // returns, null included.
                list = _fleetDao.searchFleetForReport(accountNumber, fleetNbr, startDate, endDate);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching FleetQueryService.searchFleetForReport() from database.", e);
                throw new Exception("Exception while Fetching FleetQueryService.searchFleetForReport() from database." + e.Message, e);
            }

            Applogger.debug("Exiting FleetQueryService.searchFleetForReport()");
            return list;
        }

        //method to retrieve fleetDto record by filtering FlExpYear, FlexpMonth And FleetStatus
        public List<FleetDto> getFleetForNonRenewedReport(short flExpYear, short flExpMm, String fltype)
        {
            Applogger.debug("Entering fleetQueryService.getFleetForNonRenewedReport()");
            List<FleetDto> list = new List<FleetDto>();
            try
            {
                // fltype is passed as the status filter alongside the expiration year and month.
                list = _fleetDao.getFleetForNonRenewedReport(flExpYear, flExpMm, fltype);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.getFleetForNonRenewedReport() from database.", e);
                throw new Exception("Exception while fetching FleetQueryService.getFleetForNonRenewedReport() from database." + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getFleetForNonRenewedReport()");
            return list;
        }

        //method to retrieve fleetDto record by filtering FlExpYear
        public List<FleetDto> getMisMatchReportData(short year)
        {
            Applogger.debug("Entering fleetQueryService.getMisMatchReportData()");
            List<FleetDto> list = new List<FleetDto>();
            try
            {
                // Every fleet row for the given expiration year that the data layer reports as a
                // mismatch is returned as is.
                list = _fleetDao.getMisMatchReportData(year);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.getMisMatchReportData() from database.", e);
                throw new Exception("Exception while fetching FleetQueryService.getMisMatchReportData() from database." + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getMisMatchReportData()");
            return list;
        }

        public int fetchActiveAccountsForActivity(DateTime fromDate, DateTime toDate)
        {
            Applogger.debug("Entering FleetQueryService.fetchActiveAccountsForActivity()");
            int count = 0;
            try
            {
                // Returns the data layer's count for the date range unchanged; any failure is
                // rethrown wrapped, never turned into 0.
                count = _fleetDao.fetchActiveAccountsForActivity(fromDate, toDate);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.fetchActiveAccountsForActivity()" + e.Message, e);
                throw new Exception("Exception in FleetQueryService.fetchActiveAccountsForActivity()" + e.Message, e);
            }
            Applogger.debug("Exiting from FleetQueryService.fetchActiveAccountsForActivity()");
            return count;
        }

        //get the Fleetdtos for the given account and fleet for year range
        public List<FleetDto> getFleetDtosInYearRange(int accountNbr, short fltNbr, short fromYear, short toYear)
        {
            Applogger.debug("Entering FleetQueryService.getFleetDtosInYearRange()");
            List<FleetDto> fldtos = new List<FleetDto>();
            try
            {
                // Both year bounds go to the data layer as given; whether the range includes its
                // ends is set there.
                fldtos = _fleetDao.getFleetDtosInYearRange(accountNbr, fltNbr, fromYear, toYear);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.getFleetDtosInYearRange()" + e.Message, e);
                throw new Exception("Exception in FleetQueryService.getFleetDtosInYearRange()" + e.Message, e);
            }
            Applogger.debug("Exiting from FleetQueryService.getFleetDtosInYearRange()");
            return fldtos;
        }

        //getting all FleetNbr-FleetYear for the CAN
        public List<string> searchFleetNoNYearForAcc(int accountNbr, int srvcProviderId)
        {
            Applogger.debug("Entering FleetQueryService.searchFleetNoNYearForAcc()");
            List<string> list = new List<string>();
            try
            {
                // Each entry is a string built by the data layer from a fleet number and year for
                // the account and service provider.
                list = _fleetDao.searchFleetNoNYearForAcc(accountNbr, srvcProviderId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching FleetQueryService.searchFleetNoNYearForAcc() from database.", e);
                throw new Exception("Exception while Fetching FleetQueryService.searchFleetNoNYearForAcc() from database." + e.Message, e);
            }

            Applogger.debug("Exiting FleetQueryService.searchFleetNoNYearForAcc()");
            return list;
        }

        public AppErrors getDualYearMessage(SessionContext Context)
        {
            Applogger.debug("Entering FleetQueryService.getDualYearMessage()");
            AppErrors retVal = new AppErrors();
            try
            {
                // The supplement is taken from the session's account, fleet, expiration year,
                // month and supplement number. If none is found, reading its type throws, and the
                // method wraps and rethrows that instead of returning an empty result.
                SupplementDto supplementDto = _supplementDao.getSupplement(StringUtil.ConvertToInt(Context.AccountNumber), Context.FleetNumber,
                        Context.FleetExpCcYy, Context.FleetExpMm, Context.SupplementNbr);
                // For AVE, CVF or DEV supplements, any renewal supplement for the following year
                // makes the method add message GEN1116.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), "AVE", "CVF", "DEV")) {
                    SupplementDto nextYearRenewalSupplmentDto = _supplementDao.getNextYearRenewalSupplement(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                    if (nextYearRenewalSupplmentDto != null) {
                        retVal.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1116));
                    }
                }
                else if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AJU")) {
                    // For AJU supplements, the lookup uses the same fleet and month one year later
                    // with supplement number 0. For example, expiration year Y becomes Y + 1, and
                    // a match adds GEN1118. Any other supplement type returns an empty AppErrors.
                    SupplementDto nextSupp = _supplementDao.getSupplement(supplementDto.AccountNbr, supplementDto.FltNbr, (short)(supplementDto.FltExpCcYy + 1), supplementDto.FltExpMm, (short)0);
                    if (nextSupp != null) {
                        retVal.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1118));
                    }
                }
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.getDualYearMessage():" + e.Message, e);
                throw new Exception("Exception in FleetQueryService.getDualYearMessage():" + e.Message, e);
            }
            finally
            {
            }
            return retVal;
        }

        public List<FleetDto> searchFleetToClose(Int16 flExpYear, Int16 flExpMon)
        {
            Applogger.debug("Entering FleetQueryService.searchFleetToClose()");
            List<FleetDto> list = null;
            try
            {
                // Starts as null, so the caller gets whatever the data layer returns for that year
                // and month, with no empty-list default.
                list = _fleetDao.searchFleetToClose(flExpYear, flExpMon);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.searchFleetToClose()" + e.Message, e);
                throw new Exception("Exception in FleetQueryService.searchFleetToClose()" + e.Message, e);
            }
            finally
            {
            }
            return list;
        }

        public bool closeFleet(int accountNbr, Int16 flNbr, Int16 flExpYear, Int16 flExpMon)
        {
            Applogger.debug("Entering FleetQueryService.closeFleet()");
            bool flag = false;
            try
            {
                // The returned flag is the data layer's own result for closing that fleet year and
                // month; a failure throws instead of returning false.
                flag = _fleetDao.closeFleet(accountNbr, flNbr, flExpYear, flExpMon);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.closeFleet()" + e.Message, e);
                throw new Exception("Exception in FleetQueryService.closeFleet()" + e.Message, e);
            }
            finally
            {
            }
            return flag;
        }

        //Method to get FleetDtos where the Exprenewal is greatest for given account number.
        public List<FleetDto> getFleetWithMaxYear(int accountNbr)
        {
            Applogger.debug("Entering FleetQueryService.getFleetWithMaxYear()");
            List<FleetDto> fleetDtos = new List<FleetDto>();
            try
            {
                // Rows come back for the account's fleets at their greatest expiration year, as
                // the data layer selects them.
                fleetDtos = _fleetDao.getFleetWithMaxYear(accountNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.getFleetWithMaxYear():", e);
                throw new Exception("Exception in FleetQueryService.getFleetWithMaxYear():" + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getFleetWithMaxYear()");
            return fleetDtos;
        }

        public bool isFleetExist(int accountNbr, Int16 flNbr)
        {
            Applogger.debug("Entering FleetQueryService.isFleetExist()");
            bool fleetExist = false;
            try
            {
                // Returns the data layer's answer for whether the account has that fleet number in
                // any form.
                fleetExist = _fleetDao.isFleetExist(accountNbr, flNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.isFleetExist()" + e.Message, e);
                throw new Exception("Exception in FleetQueryService.isFleetExist()" + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.isFleetExist()");
            return fleetExist;
        }

        public FleetDto getFleetDtobyFleetNbr(int fleetNbr, int accounNbr)
        {
            Applogger.debug("Entering FleetQueryService.getFleetDtobyFleetNbr()");
            FleetDto fleetDto = new FleetDto();
            try
            {
                // The fleet number comes before the account number here and in the data-layer
                // call. Swapping them still compiles, because both are ints.
                fleetDto = _fleetDao.getFleetDtobyFleetNbr(fleetNbr, accounNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.getFleetDtobyFleetNbr():" + e);
                throw new Exception("Exception in FleetQueryService.getFleetDtobyFleetNbr():" + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getFleetDtobyFleetNbr()");
            return fleetDto;
        }

        public List<FleetDto> getFleetDtosbyFleetNbr(int fleetNbr, int accounNbr)
        {
            Applogger.debug("Entering FleetQueryService.getFleetDtosbyFleetNbr()");
            List<FleetDto> fleetDto = new List<FleetDto>();
            try
            {
                // Same argument order as the single-fleet lookup above, returning every matching
                // row instead of one.
                fleetDto = _fleetDao.getFleetDtosbyFleetNbr(fleetNbr, accounNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.getFleetDtosbyFleetNbr():" + e);
                throw new Exception("Exception in FleetQueryService.getFleetDtosbyFleetNbr():" + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getFleetDtosbyFleetNbr()");
            return fleetDto;
        }

        public AppErrors checkCVORStatus(SessionContext context)
        {
            AppErrors tmpAppErrors = new AppErrors();
            int accountNumber = context.AccountNumber;
            // This method has no try/catch, so failures from the fleet fetch or the connector call
            // reach the caller unwrapped. A missing fleet, or a CVOR value of 0 or less, yields an
            // empty AppErrors.
            FleetDto flDto = fetchFleetDto(accountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());
            if (flDto is not null) {
                if (flDto.FlCvor > 0) {
                    UICInput input = null;
                    UICOutput output = null;
                    // The comparison is exact and case-sensitive. When the session function is
                    // CFN, no request is sent, output stays null and the result is empty.
                    if (!(context.IrpFunction == "CFN"))
                    {
                        // The request carries the fleet's CVOR value as rin and an empty dl.
                        GetCvorInfoRequest cvorRequest = new GetCvorInfoRequest
                        {
                            rin = flDto.FlCvor,
                            dl = "",
                            messageType = Constants.MessageType.REQUEST
                        };
                        input = new UICInput
                        {
                            ParameterDto = cvorRequest,
                            InterfaceName = "VELLENOService",
                            UNAME = context.UserId,
                            OperationName = "CheckCVORStatus"
                        };
                        // The call goes through the UIC connector to the VELLENOService interface,
                        // using the operation CheckCVORStatus and the session user.
                        output = _iUICConnectorQueryService.execute(input, context);
                    }

                    if (output is not null) {
                        // The connector's AppErrors are copied only when at least one of errors,
                        // messages or overridable errors can be extracted from them; otherwise the
                        // result stays empty.
                        if (output.AppErrors is not null && (AppUtil.extractErrors(output.AppErrors) is not null ||
                                AppUtil.extractMessages(output.AppErrors) is not null || AppUtil.extractOverridableErrors(output.AppErrors) is not null)) {
                            tmpAppErrors.addAppErrors(output.AppErrors);
                        }
                    }
                }
            }

            return tmpAppErrors;
        }

        public DataSet GetDtosByFlExpYrandFlExpMnth(int flExpYr, int flExpMnth, int CurrentIndex, int BlockSize, String SortExpression, SortDirection SortDirection, ref int totalCount)
        {
            Applogger.debug("Entering FleetQueryService.GetDtosByFlExpYrandFlExpMnth()");

            DataSet dataSet = null;
            try
            {
                // Unlike the other paged lookups, this one does not check for zero first;
                // totalCount goes straight by reference to the data layer, which handles all
                // counting.
                dataSet = _fleetDao.getFleetDtobyExpyYearAndMonth(flExpYr, flExpMnth, CurrentIndex, BlockSize, SortExpression, SortDirection, ref totalCount);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.GetDtosByFlExpYrandFlExpMnth():" + e);
                throw new Exception("Exception in FleetQueryService.GetDtosByFlExpYrandFlExpMnth():" + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.GetDtosByFlExpYrandFlExpMnth()");
            return dataSet;
        }

        public List<FleetDto> GetDtosByFlExpYrandFlExpMnth(int flExpYr, int flExpMnth)
        {
            Applogger.debug("Entering FleetQueryService.GetDtosByFlExpYrandFlExpMnth()");

            List<FleetDto> fleetDto = new List<FleetDto>();
            try
            {
                // Unpaged overload returning every fleet for the expiration year and month as a
                // list.
                fleetDto = _fleetDao.getFleetDtobyExpyYearAndMonth(flExpYr, flExpMnth);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.GetDtosByFlExpYrandFlExpMnth():" + e);
                throw new Exception("Exception in FleetQueryService.GetDtosByFlExpYrandFlExpMnth():" + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.GetDtosByFlExpYrandFlExpMnth()");
            return fleetDto;
        }

        public FleetDto fetchFleetDtoPreviousYear(int accountNbr, Int16 fleetNbr, Int16 fleetExpCcYy, Int16 fleetExpMm)
        {
            Applogger.debug("Entering FleetQueryService.fetchFleetDtoPreviousYear()");
            FleetDto fleetDto = null;

            try
            {
                // The previous-year row is picked by the data layer from the given fleet key. When
                // nothing matches, the caller receives what the data layer returns in place of the
                // initial null.
                fleetDto = _fleetDao.fetchFleetDtoPreviousYear(accountNbr, fleetNbr, fleetExpCcYy, fleetExpMm);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.fetchFleetDtoPreviousYear():" + e);
                throw new Exception("Exception in FleetQueryService.fetchFleetDtoPreviousYear():" + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.fetchFleetDtoPreviousYear()");
            return fleetDto;
        }
    }
}
