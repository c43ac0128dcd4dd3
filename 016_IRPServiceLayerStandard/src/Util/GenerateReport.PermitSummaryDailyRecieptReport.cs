/*
 * Builds a permit summary ledger PDF for a date range. Ledger records are grouped by office, then
 * permit type, then the user who last updated them, and for each record that has permit
 * supplements the admin fees are summed into nine report columns. GetFeeTypeList derives the fee
 * types for a permit, and CalCombinationPmtTypesFees, for SFT and CFT supplements, replaces a fee
 * row's type and amount with the total over those fee types before the switch sorts it into a
 * column. Rows go into a DataSet shaped by an XSD schema, holding one ReportInfo header row,
 * SummaryLedger detail rows and one FeesInfoProd totals row, which is then exported to disk. The
 * method also writes the shared fields _entInvoiceDto and elecDelDetails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Constants = Utility.Standard.Util.Constants;
using Utility.Standard.Interface;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the exported report's file name and sets totalCount to the number of real detail
        /// rows, which excludes the placeholder row added when there are none. Any failure,
        /// including directory creation or export, is logged and rethrown wrapped in a new
        /// Exception, so on error no name is returned and totalCount keeps its incoming value.
        /// </summary>
        public string GeneratePermitSummaryDailyRecieptReport(string officeID, DateTime fromDate, DateTime toDate, ref int totalCount, string printerName, string reportByOption, string ledgerReportOption, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GeneratePermitSummaryDailyRecieptReport()");

            // The folder constant seeds both the directory check below and the start of the file
            // name.
            string filePath = Constants.ReportFolderPath.IRP.LegderDailyReport;
            string filename = filePath;
            // "HH" is a 24-hour clock, so the same minute in the morning and the afternoon yields
            // different time parts. Together with the date and the milliseconds, that mostly keeps
            // the names distinct.
            filename = filename + "PERMIT_SUMMARY_LEDGER" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            try
            {
                // The stamped base name goes in with the PDF suffix and the user id, or an empty
                // string when UserId is null. The returned value is the name used for the export
                // and returned to the caller.
                filename = appUtil.getReportFileName(filename, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);

                // Only the folder constant is checked here, not the final file name, so this holds
                // only if the name from getReportFileName stays inside that folder.
                if (!System.IO.Directory.Exists(filePath))
                {
                    System.IO.Directory.CreateDirectory(filePath);
                }

                DataSet dsRptData = new DataSet();
                // The schema supplies the ReportInfo, SummaryLedger, SummaryRefund and
                // FeesInfoProd tables used below. DataSet.Tables[name] returns null for a table
                // the schema lacks, which would surface as a wrapped exception when the first row
                // is created.
                dsRptData.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                string userName = string.Empty;
                // Only the Clerk role, compared case-insensitively, passes its own user id to the
                // ledger query. For any other role userName stays string.Empty.
                if ((context.Role.ToUpper()).Equals("Clerk".ToUpper()))
                {
                    userName = context.UserId;
                }

                #region filling the reportInfo Table
                DataTable dtReportInfo = dsRptData.Tables["ReportInfo"];
                DataRow drReportInfo = dtReportInfo.NewRow();

                drReportInfo["Header1"] = utilSettings.CMVReportHeader;

                ////to print watermark in all the copies
                string watermarkText = "";
                watermarkText = irpSettings.WaterMarkTxt;

                drReportInfo["watermark"] = watermarkText;
                // The run-date label is built from the dates as passed in, before they are
                // converted below.
                drReportInfo["RunDate"] = getLedgerReportName(ledgerReportOption, fromDate, toDate);
                dtReportInfo.Rows.Add(drReportInfo);
                #endregion filling the reportInfo Table

                #region filling the ProdPermit Table and child tables
                DataTable dtPermitTrips = dsRptData.Tables["SummaryLedger"];
                DataTable dtSummaryRefund = dsRptData.Tables["SummaryRefund"];
                DataTable dtFeesInfoProd = dsRptData.Tables["FeesInfoProd"];
                // The converted dates, not the original arguments, are what the ledger query
                // receives.
                fromDate = StringUtil.ConvertToDateTime(fromDate);
                toDate = StringUtil.ConvertToDateTime(toDate);

                DataRow drPermitTrip = null;
                DataRow drFeesInfo = null;
                decimal gaCreditAmt = 0.00m;
                decimal mmGACreditAmt = 0.00m;
                decimal feesTotalpayment = 0.00m;
                decimal feesTotalpaymentLine = 0.00m;
                // The results drive every detail row. If the list is empty, the loops are skipped
                // and the placeholder path below runs.
                var lstLedgerReport = _supplementDao.getAllHuntersupplementforLedgerReport(fromDate, toDate, DateTime.MinValue, userName, officeID, true, true, ledgerReportOption);
                if (lstLedgerReport.Count > 0)
                {
                    // GroupBy in LINQ to Objects keeps the order in which keys first appear, so
                    // detail rows are written office by office in the order the query returned
                    // them, then by permit type and user within each office.
                    var lstRepoEmp = lstLedgerReport.GroupBy(y => y.OfficeId).ToList();
                    foreach (var office_IDS in lstRepoEmp)
                    {
                        // Each level filters its parent list again by the group key instead of
                        // using the group's own elements. The effect is the same set of records in
                        // source order.
                        var lstFilOfficeId = lstLedgerReport.Where(y => y.OfficeId.Equals(office_IDS.Key)).ToList();
                        List<int> lstFinTranID = new List<int>();
                        var lstFilPermitType = lstFilOfficeId.GroupBy(y => y.permittype).ToList();
                        foreach (var permit in lstFilPermitType)
                        {
                            var lstFilteredPermitType = lstFilOfficeId.Where(y => y.permittype.Equals(permit.Key)).ToList();
                            var lstFilteredUser = lstFilteredPermitType.GroupBy(y => y.LastUpdUserid).ToList();
                            foreach (var user in lstFilteredUser)
                            {
                                var lstFilLastUpdUser = lstFilteredPermitType.Where(y => y.LastUpdUserid.Equals(user.Key)).ToList();

                                // Every fee variable below is reset for each ledger record, so
                                // each detail row shows only that record's own fees.
                                foreach (var uu in lstFilLastUpdUser)
                                {
                                    decimal certiStdUsdAmt = 0.00m;
                                    decimal certiStdCadAmt = 0.00m;
                                    decimal feesReiss = 0.00m;
                                    decimal feesInspection = 0.00m;
                                    decimal feesRInspection = 0.00m;
                                    decimal feesLatefee = 0.00m;
                                    decimal feesSubcarrier = 0.00m;
                                    decimal feesKstcmv = 0.00m;
                                    decimal feesKstinter = 0.00m;
                                    decimal feesKstinterCmv = 0.00m;
                                    decimal feesKstinterReg = 0.00m;

                                    // The invoice is looked up by invoice number and account and
                                    // stored in the shared _entInvoiceDto field, overwriting the
                                    // last one. With no invoice, CertiAmt for this record stays 0.
                                    _entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(uu.InvoiceNbr, uu.AccountNbr);
                                    if (_entInvoiceDto != null)
                                    {
                                        decimal invoiceAmt = 0.00m;
                                        decimal invoiceAmtCad = 0.00m;

                                        invoiceAmt = _entInvoiceDto.InvoiceAmtDueUsd;
                                        invoiceAmtCad = _entInvoiceDto.InvoiceAmtDueCad;

                                        certiStdUsdAmt = certiStdUsdAmt + invoiceAmt;
                                        certiStdCadAmt = certiStdCadAmt + invoiceAmtCad;

                                        // The grand GA credit adds each found invoice's USD amount
                                        // due, even for records that end up writing no detail row
                                        // because they have no permit supplements.
                                        mmGACreditAmt += invoiceAmt;
                                    }

                                    #region SummaryFee
                                    // The session number and financial transaction are passed as
                                    // strings. An empty result means no fees and no detail row for
                                    // this record.
                                    var lstPermitDtos = _iPermitSuppQueryService.getPermitDtosForPermitLedgerReport(uu.SessionNbr.ToString(), uu.FinTrans.ToString());
                                    if (lstPermitDtos.Count > 0)
                                    {
                                        foreach (var perfee in lstPermitDtos)
                                        {
                                            // The enterprise permit for the supplement's start
                                            // permit number drives the fee-type list. Without it,
                                            // this supplement adds no fee.
                                            Utility.Standard.Dto.Enterprise.PermitDto permitdto = _iPermitQueryService.getPermitDto(perfee.getStartPermitNbr());
                                            if (permitdto != null)
                                            {
                                                List<string> lstFeeType = GetFeeTypeList(permitdto,perfee.SupTypeInd);

                                                // The fee row is keyed by customer account, fleet
                                                // expiry year, fleet number and supplement number,
                                                // each narrowed to short.
                                                var mcsPmtSupFeeDto = _iPermitSupFeeQueryService.getMcsPmtSupFeeDtoForLedger(perfee.Can, (short)perfee.FleetExpCcyy, (short)perfee.FleetNbr, (short)(perfee.SupNo));

                                                if (mcsPmtSupFeeDto != null)
                                                {
                                                    // This runs before the switch because for SFT and
                                                    // CFT supplements it can overwrite AdmFeeType and
                                                    // AdmFeeM on this object. The switch then reads the
                                                    // combined values.
                                                    this.CalCombinationPmtTypesFees(perfee, lstFeeType, mcsPmtSupFeeDto);

                                                    // Each fee type code adds AdmFeeM to one column
                                                    // bucket, and any code not listed adds nothing.
                                                    // Because CalCombinationPmtTypesFees sets the type
                                                    // to "SFT" or "CFT", combined fees land in
                                                    // feesLatefee, which is written to
                                                    // LateInspectionFee. For example, combined fees of
                                                    // 10 and 25 add 35 there.
                                                    switch (mcsPmtSupFeeDto.AdmFeeType)
                                                    {
                                                        case "HMP":
                                                        case "HMP_D":
                                                        case "HMP_R":
                                                        case "HMP_U":
                                                            feesReiss = feesReiss + mcsPmtSupFeeDto.AdmFeeM;
                                                            break;
                                                        case "HAP":
                                                        case "HAP_D":
                                                        case "HAP_R":
                                                        case "HAP_U":
                                                            feesInspection = feesInspection + mcsPmtSupFeeDto.AdmFeeM;
                                                            break;
                                                        case "HSP_1":
                                                        case "HSP_2":
                                                        case "HSP_D_1":
                                                        case "HSP_D_2":
                                                        case "HSP_U_1":
                                                        case "HSP_U_2":
                                                            feesRInspection = feesRInspection + mcsPmtSupFeeDto.AdmFeeM;
                                                            break;
                                                        case "FTP":
                                                        case "FTP_D":
                                                        case "FTP_U":
                                                        case "CFT":
                                                        case "CFT_D":
                                                        case "CFT_U":
                                                        case "SFT":
                                                        case "SFT_D":
                                                        case "SFT_U":
                                                            feesLatefee = feesLatefee + mcsPmtSupFeeDto.AdmFeeM;
                                                            break;
                                                        case "WIP":
                                                        case "WIP_D":
                                                        case "WIP_U":
                                                        case "W30_1":
                                                        case "W30_2":
                                                        case "W30_3":
                                                        case "W30_4":
                                                        case "W30_5":
                                                        case "W30_6":
                                                        case "W30_D_1":
                                                        case "W30_D_2":
                                                        case "W30_D_3":
                                                        case "W30_D_4":
                                                        case "W30_D_5":
                                                        case "W30_D_6":
                                                        case "W30_U_1":
                                                        case "W30_U_2":
                                                        case "W30_U_3":
                                                        case "W30_U_4":
                                                        case "W30_U_5":
                                                        case "W30_U_6":
                                                            // The feesKstcmv bucket is written to the PenaltyFee
                                                            // column, not to KSCMVFee.
                                                            feesKstcmv = feesKstcmv + mcsPmtSupFeeDto.AdmFeeM;
                                                            break;
                                                        case "CVT":
                                                        case "CVT_D":
                                                        case "CVT_U":
                                                            feesSubcarrier = feesSubcarrier + mcsPmtSupFeeDto.AdmFeeM;
                                                            break;
                                                        case "SVT":
                                                        case "SVT_D":
                                                        case "SVT_U":
                                                            // The feesKstinter bucket is written to the KSCMVFee
                                                            // column.
                                                            feesKstinter = feesKstinter + mcsPmtSupFeeDto.AdmFeeM;
                                                            break;
                                                        case "UWT":
                                                        case "UWT_D":
                                                        case "UWT_U":
                                                            feesKstinterCmv = feesKstinterCmv + mcsPmtSupFeeDto.AdmFeeM;
                                                            break;
                                                        case "DLT":
                                                        case "DLT_D":
                                                        case "DLT_U":
                                                        case "OTA":
                                                        case "OTA_D":
                                                        case "OTA_U":
                                                        case "TTP":
                                                        case "TTP_D":
                                                        case "TTP_U":
                                                        case "WTP":
                                                        case "WTP_D":
                                                        case "WTP_U":
                                                            feesKstinterReg = feesKstinterReg + mcsPmtSupFeeDto.AdmFeeM;
                                                            break;
                                                    }
                                                }
                                            }
                                        }
                                        // This is the sum of the nine buckets for the current
                                        // record, after all of its supplements are processed. For
                                        // example, a reinstatement fee of 15 and an inspection fee
                                        // of 20 give 35, which is added to the grand admin total.
                                        // The per-record figure itself is not written to the row.
                                        feesTotalpaymentLine = feesReiss + feesInspection + feesRInspection + feesKstcmv + feesLatefee + feesSubcarrier + feesKstinter + feesKstinterCmv + feesKstinterReg;
                                        feesTotalpayment += feesTotalpaymentLine;
                                    }
                                    #endregion summarfee

                                    // A detail row is written only for records with at least one
                                    // permit supplement, even if none of them found a fee row, in
                                    // which case every fee column is 0.
                                    if (lstPermitDtos.Count > 0)
                                    {
                                        drPermitTrip = dtPermitTrips.NewRow();
                                        // The office, user and permit type come from the group
                                        // keys, and the remaining columns come from the ledger
                                        // record and its accumulated fees.
                                        drPermitTrip["OFFICEIDL"] = office_IDS.Key;
                                        drPermitTrip["UserIdL"] = user.Key;
                                        drPermitTrip["PermittypeL"] = permit.Key;

                                        drPermitTrip["ReInstatementFee"] = feesReiss;
                                        drPermitTrip["InspectionFee"] = feesInspection;
                                        drPermitTrip["ReInspectionFee"] = feesRInspection;
                                        drPermitTrip["PenaltyFee"] = feesKstcmv;
                                        drPermitTrip["LateInspectionFee"] = feesLatefee;
                                        drPermitTrip["Subragefee"] = feesSubcarrier;
                                        drPermitTrip["KSCMVFee"] = feesKstinter;
                                        drPermitTrip["KSInterCMV"] = feesKstinterCmv;
                                        drPermitTrip["KSInterReg"] = feesKstinterReg;
                                        drPermitTrip["SuppTypeL"] = uu.SupType;
                                        drPermitTrip["AccountNoL"] = uu.AccountNbr;
                                        drPermitTrip["InvoiceNO"] = uu.InvoiceNbr;
                                        drPermitTrip["PermitnoL"] = uu.Permitno;
                                        drPermitTrip["CertiAmt"] = certiStdUsdAmt;
                                        dtPermitTrips.Rows.Add(drPermitTrip);
                                    }
                                }
                            }
                        }
                    }
                }
                // This is counted before the placeholder row is added, so a report with no data
                // reports 0.
                totalCount = dtPermitTrips.Rows.Count;

                // A single placeholder row keeps the report's detail section non-empty, carrying
                // only the office id, which is blank when officeID is "O".
                if (dtPermitTrips.Rows.Count == 0)
                {
                    drPermitTrip = dtPermitTrips.NewRow();
                    drPermitTrip["OFFICEIDL"] = (officeID.Equals("O") ? string.Empty : officeID);
                    dtPermitTrips.Rows.Add(drPermitTrip);
                }
                // Exactly one totals row is always added, holding the GA credit and admin-fee
                // grand totals, which are 0 when there were no records.
                drFeesInfo = dtFeesInfoProd.NewRow();
                drFeesInfo["GACreditAmt"] = mmGACreditAmt;
                drFeesInfo["TotAdminFee"] = feesTotalpayment;
                dtFeesInfoProd.Rows.Add(drFeesInfo);

                #endregion filling the ProdPermit Table and child tables

                // The filled data set is rendered through the named Crystal report layout and
                // written as a PDF to filename.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PERMITSummaryLedgerReport, dsRptData, string.Empty, string.Empty, filename, true, ExportFormatType.PortableDocFormat, dsRptData);
                // The printer name is stored in the shared field only after the export succeeds.
                elecDelDetails = printerName;
            }
            catch (Exception iex)
            {
                logger.fatal("Exception in GenerateReport.GeneratePermitSummaryDailyRecieptReport():" + iex);
                throw new Exception("Exception in GenerateReport.GeneratePermitSummaryDailyRecieptReport():" + iex.Message, iex);
            }

            logger.debug("Exiting GenerateReport.GeneratePermitSummaryDailyRecieptReport()");
            return filename;
        }
        
        /// <summary>
        /// Acts only when the supplement's permit type is SFT or CFT, ignoring case, and the query
        /// returns at least one fee row for the fee types given. It then modifies the passed-in fee
        /// object in place. AdmFeeType becomes the permit type and AdmFeeM becomes the sum over the
        /// returned rows, for example 10 + 25 = 35. Otherwise the object is left as the single-row
        /// lookup returned it, and feeTypeList goes unused.
        /// </summary>
        private void CalCombinationPmtTypesFees(PermitSuppDto PERMITFee, List<string> feeTypeList, McsPmtSupFeeDto mcsPmtSupFeeDto)
        {
            if (StringUtil.equalsIgnoreCaseOr(PERMITFee.PermitType, "SFT", "CFT"))
            {
                List<McsPmtSupFeeDto> lstMcsPmtSupFeeDto = new List<McsPmtSupFeeDto>();

                // The fee rows use the same account, fleet expiry year, fleet number and
                // supplement number as the single-row lookup, limited to the listed fee types.
                lstMcsPmtSupFeeDto = this._iPermitSupFeeQueryService.getMcsPmtSupFeeDtos(PERMITFee.getCan(), feeTypeList, (short)PERMITFee.getFleetExpCcyy(), (short)PERMITFee.getFleetNbr(), (short)PERMITFee.SupNo);
                if (lstMcsPmtSupFeeDto.Count > 0)
                {
                    mcsPmtSupFeeDto.AdmFeeType = PERMITFee.PermitType;
                    mcsPmtSupFeeDto.AdmFeeM = lstMcsPmtSupFeeDto.Sum(p => p.AdmFeeM);
                }

            }
        }

        /// <summary>
        /// Maps the enterprise permit's type to the fee types to query. CFT yields the types
        /// derived from "FTP" and "CVT", SFT yields those from "FTP" and "SVT", and any other type
        /// yields one fee type from the permit's own type. Each lookup also receives the increased
        /// weight as a string, whether VendorF equals "Y" ignoring case, and the supplement type.
        /// </summary>
        private List<string> GetFeeTypeList(PermitDto permitdto , string pmtSupType)
        {
            List<string> lstFeeTypes = new List<string>();
            // The check here is on the enterprise permit's type, whereas
            // CalCombinationPmtTypesFees checks the supplement's own PermitType, so the two-entry
            // lists are used only when both say SFT or CFT.
            if (StringUtil.equalsIgnoreCase(permitdto.PermitType, "CFT"))
            {
                lstFeeTypes.Add(_iPermitSupFeeQueryService.getFeeTypeByPermitType("FTP",
                    Convert.ToString(permitdto.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType));
                lstFeeTypes.Add(_iPermitSupFeeQueryService.getFeeTypeByPermitType("CVT",
                    Convert.ToString(permitdto.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType));
            }
            else if (StringUtil.equalsIgnoreCase(permitdto.PermitType, "SFT"))
            {
                lstFeeTypes.Add(_iPermitSupFeeQueryService.getFeeTypeByPermitType("FTP",
                    Convert.ToString(permitdto.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType));
                lstFeeTypes.Add(_iPermitSupFeeQueryService.getFeeTypeByPermitType("SVT",
                    Convert.ToString(permitdto.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType));
            }
            else
            {
                lstFeeTypes.Add(_iPermitSupFeeQueryService.getFeeTypeByPermitType(permitdto.PermitType,
                    Convert.ToString(permitdto.WgtIncreasedTo), StringUtil.equalsIgnoreCase(permitdto.VendorF, "Y"), pmtSupType));
            }

            return lstFeeTypes;
        }


    }
}
