/*
 * Builds one IRP fee notice PDF for the account, fleet and supplement held in the session context
 * and returns the PDF's path. It loads the account, fleet, supplement, invoice and mailing
 * address, then fills rows of a DataSet whose tables come from an XSD schema. It totals
 * per-jurisdiction fees and credits separately in CAD and USD, and adds administrative fees to the
 * CAD total. A Crystal report template chosen by language preference renders the DataSet to disk.
 * The PDF path is then added to taCabCardFiles, totReportGenerated is incremented, and the PDF's
 * page count is added to the caller's running page total.
 */
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.IO;
using Utility.Standard.Vo;
using static Utility.Standard.Util.Constants;
using Ionic.Zip;
using Newtonsoft.Json;
using Utility.Standard.Dto.Enterprise;
using System.Web;
using System.Data;
using NPOI.HSSF.UserModel;
using iTextSharp.text.pdf;
using Utility.Standard.Interface;
using System.Reflection.Emit;
using DataTable = System.Data.DataTable;


namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// totanNoOfPages is a running total owned by the caller, and this method only adds to it.
        /// Each SuppTypeFees entry is a comma-separated string whose second field is an amount
        /// added to the administrative fees. A null SuppTypeFees also changes which supplement fees
        /// are counted.
        /// </summary>
        public string generateUnitJurisFeesReport(SessionContext context, ref int totanNoOfPages, string[] SuppTypeFees, bool isDisplayPageNbr = true)
        {
            int noPowerVehicle = 0;
            int noBus = 0;
            int vehicleCount = 0;
            string invoiceDate = null;
            decimal feeDueCad = 0;
            decimal feeDueUsd = 0;
            decimal feeNetDueUsd = 0;
            decimal total = 0.00M;
            decimal totalFeesCad = 0.00M;
            decimal totalFeesUsd = 0.00M;
            decimal totalBaseJurCad = 0.00M;
            decimal totalBaseJurUsd = 0.00M;
            decimal totalCreditCad = 0.00M;
            decimal totalCreditUsd = 0.00M;
            decimal totalTaxAmt = 0.00M;
            decimal totalFees = 0.00M;
            decimal netAmt = 0.00M;
            decimal feesOwed = 0.0M;
            decimal supfeesCad = 0.0M;
            decimal supfeesUsd = 0.0M;
            decimal adjustAmt = 0;
            string baseJuris = utilSettings.BaseJuris;
            string mailingAddr1 = null;
            string mailingAddr2 = null;
            string mailingAddr3 = null;
            string regName = null;
            string dbaName = null;
            string suppEffDate = null;

            // This conversion sits before the try block, so non-numeric account text throws a
            // FormatException that is neither logged nor wrapped here.
            int acctNo = Convert.ToInt32(context.getAccountNumber());
            short fleetNo = context.getFleetNumber();
            short suppNo = context.getSupplementNbr();
            short expYear = context.getFleetExpCcYy();
            int noOfBus = 0;
            int invNo = 0;
            string responseFile1 = "";
            var creditRecordVoided = string.Empty;
            string httpReqPath = irpSettings.InvoiceXmlPath;
            string saveFilePath = "";
            saveFilePath = Utility.Standard.Util.Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath;
            string responseFile = string.Empty;
            string crvru = "";
            short dbaMonths = 0;
            decimal fees = 0;

            // Both folders are created on demand so that the file writes below do not fail on a
            // fresh server.
            if (!System.IO.Directory.Exists(httpReqPath))
            {
                System.IO.Directory.CreateDirectory(httpReqPath);
            }
            if (!System.IO.Directory.Exists(saveFilePath))
            {
                System.IO.Directory.CreateDirectory(saveFilePath);
            }
            // The millisecond timestamp keeps names distinct when the same supplement is reported
            // more than once.
            string formattedDate = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            // Numbers are zero-padded to fixed widths. For example, account 1234, fleet 7 and
            // supplement 2 become 0000001234 and 00007 and 00002.
            string fileName = httpReqPath +
                   "Invoice3_" + acctNo.ToString("0000000000") + "." + fleetNo.ToString("00000") + "." + expYear.ToString("0000") + "." + suppNo.ToString("00000") + "." + formattedDate;
            fileName = appUtil.getReportFileName(fileName, Utility.Standard.Util.Constants.CredentialFileSuffix.XML, context == null ? "" : context.getUserId());


            string lastModifiedBy = null;

            EntInvoiceDto entInvoice = null;
            SuppFeeDto[] suppFees = null;
            MileageDto jurInfoBase = null;
            try
            {
                // These assign instance fields rather than locals, so every later step in this
                // method reads the account, fleet and supplement through them.
                _accountDto = _iAccountQueryService.getAccount(acctNo);
                _fleetDto = _iFleetQueryService.getFleet(acctNo, fleetNo, expYear, context.getFleetExpMm());


                if (_fleetDto != null)
                {
                    dbaName = _fleetDto.getDba().ToUpper();
                    _supplementDto = _iSupplementQueryService.getSupplement(acctNo,
                        fleetNo, expYear, _fleetDto.getFltExpMonth(), suppNo);
                    if (_supplementDto != null)
                    {
                        invNo = _supplementDto.getInvoiceNbrInd();
                        entInvoice = _iBillingQueryService.fetchInvoiceFor(invNo);
                        if (entInvoice != null)
                        {
                            invoiceDate = (entInvoice.getInvoiceDt()).ToString("dd/MM/yyyy");
                        }


                        suppEffDate = _supplementDto.getSuppEffDate().ToString("dd/MM/yyyy");
                    }


                    // Both vehicle counts pass the same two-code list. The first counts vehicles
                    // of the four listed types, and the second reuses the call with only "BS".
                    string[] suppType = new string[4] {
                        "TK", "TR", "TT", "WR"
                    };

                    var ays = new List<string>();
                    ays.Add("AXF");
                    ays.Add("DEV");

                    noPowerVehicle = _vehicleSupplementDao.fetchVehicleSuppCountInv(acctNo, fleetNo, expYear,
                        _fleetDto.getFltExpMonth(), suppNo, ays, null, null, suppType);
                    suppType = new string[1] { "BS" };
                    noOfBus = _vehicleSupplementDao.fetchVehicleSuppCountInv(acctNo, fleetNo, expYear,
                                               _fleetDto.getFltExpMonth(), suppNo, ays, null, null, suppType);
                    // The NoPowerVehicle value written to the report comes from this call, which
                    // takes no type list. It replaces the filtered count from above.
                    noPowerVehicle = _vehicleSupplementDao.fetchVehicleSuppCount(acctNo, fleetNo, expYear,
                        _fleetDto.getFltExpMonth(), suppNo);
                }
                regName = _fleetDto.getRegistrationName();
                // The "M" address is tried first and the "P" address is used only when none
                // exists. With neither, all three mailing lines stay null.
                AddressDto addressDto = _addressDao.getAddress(acctNo, "M", "I", fleetNo, expYear);
                string coverLetterDt = "";
                if (addressDto == null)
                {
                    addressDto = _addressDao.getAddress(acctNo, "P", "I", fleetNo, expYear);
                }
                if (addressDto != null)
                {
                    mailingAddr1 = addressDto.Line1;
                    if (addressDto.Line2 == null || addressDto.Line2 == "")
                    {
                        mailingAddr2 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + StringUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                        mailingAddr3 = "";
                    }
                    else
                    {
                        mailingAddr2 = addressDto.Line2.Trim();
                        mailingAddr3 = addressDto.CityDesc + "  " + addressDto.JUR + "  " + StringUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                    }
                }


                if (_fleetDto != null && _supplementDto != null)
                {
                    // For supplement states P, C or R, the invoice is reloaded through
                    // fetchInvDtls, and that result replaces entInvoice for every invoice field
                    // written below.
                    if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppStateInd, "P", "C", "R"))
                    {
                        entInvoice = _entInvoiceDao.fetchInvDtls(_supplementDto.getInvoiceNbrInd(), "");
                        lastModifiedBy = _entInvoiceDto.getLastUpdUserId();
                    }
                    crvru = _supplementDto.getCreateUserId();
                    short year = Convert.ToInt16(_fleetDto.getFltExpYear().ToString());
                    short month = Convert.ToInt16(_fleetDto.getFltExpMonth().ToString());
                    short day = Convert.ToInt16(_fleetDto.getFltExpDay().ToString());

                    short suppYear = Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("yyyy"));
                    short suppMonth = Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("MM"));

                    // DateTime throws ArgumentOutOfRangeException if the stored expiry day does
                    // not exist in that month, and the catch block wraps it.
                    DateTime expDate = new DateTime(year, month, day);
                    coverLetterDt = StringUtil.DateToString(expDate);

                    // Months are counted inclusively from the supplement month to the expiry
                    // month. For example, a supplement in month 10 of one year and expiry in month
                    // 3 of the next gives yearDiff 12 and dbaMonths 3 + 13 - 10 = 6.
                    short yearDiff = Convert.ToInt16((year - suppYear) * 12);
                    dbaMonths = Convert.ToInt16((month) + (yearDiff + 1) - suppMonth);
                }
                // The same inclusive month count is computed again here, and this value is the one
                // written to NumberRegMonths.
                int noOfMonths = (_fleetDto.getFltExpYear() - Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("yyyy"))) * 12;
                int noOfMonth = Convert.ToInt32(_fleetDto.getFltExpMonth() + (noOfMonths + 1) - Convert.ToInt16(_supplementDto.getSuppEffDate().ToString("MM")));

                DataSet myDataSet = new DataSet();
                // Table names below must exist in this schema. A missing table returns null, and
                // NewRow then throws.
                myDataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                DataTable ReportInfo = myDataSet.Tables["ReportInfo"];
                DataRow ReportInfoRow = ReportInfo.NewRow();

                DataTable AccountInfo = myDataSet.Tables["AccountInfo"];
                DataRow AccountInfoRow = AccountInfo.NewRow();

                DataTable FleetInfo = myDataSet.Tables["FleetInfo"];
                DataRow FleetInfoRow = FleetInfo.NewRow();

                DataTable JurInfo = myDataSet.Tables["JurInfo"];
                DataTable InvoiceInfo = myDataSet.Tables["InvoiceInfo"];

                DataRow InvoiceInfoRow = InvoiceInfo.NewRow();


                DataTable FeesInfoProd = myDataSet.Tables["FeesInfoProd"];
                DataRow FeesInfoRowProd = FeesInfoProd.NewRow();

                // Both headings switch on LanguagePreferences.FRENCH, while the template choice
                // further down compares against "F".
                ReportInfoRow["Header1"] = StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, LanguagePreferences.FRENCH) ? "AVIS CONCERNANT LES FRAIS DE l'IRP À ELRERIA" : "ELRERIA IRP FEE NOTICE";
                ReportInfoRow["Header2"] = StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, LanguagePreferences.FRENCH) ? "SERVICES AUX TRANSPORTEURS ROUTIERS" : "MOTOR CARRIER SERVICES";

                ReportInfoRow["Hst"] = Utility.Standard.Util.Constants.UtilSettings.ONHstNumber;
                ReportInfo.Rows.Add(ReportInfoRow);

                AccountInfoRow["MailingAddr1"] = mailingAddr1;
                AccountInfoRow["MailingAddr2"] = mailingAddr2;
                AccountInfoRow["MailingAddr3"] = mailingAddr3;
                AccountInfoRow["AccountInfoCan"] = _accountDto.AccountNbr.ToString();
                AccountInfoRow["DBAName"] = _fleetDto.getDba();
                

                AccountInfo.Rows.Add(AccountInfoRow);

                FleetInfoRow["FleetNo"] = _fleetDto.getFleetNbr().ToString("000");
                FleetInfoRow["FlRin"] = _fleetDto.FlFleetRin.ToString("000000000");
                FleetInfoRow["SuppNo"] = _supplementDto.getSuppNbr();
                DateTime fleetExpDt = new DateTime(_fleetDto.getFltExpYear(), _fleetDto.getFltExpMonth(), _fleetDto.getFltExpDay());
                FleetInfoRow["FleetExpDt"] = StringUtil.DateToString(fleetExpDt);
                FleetInfoRow["SuppEffDate"] = StringUtil.DateToString(_supplementDto.getSuppEffDate());
                FleetInfoRow["RegName"] = _fleetDto.getRegistrationName();
                FleetInfoRow["SuppType"] = _supplementDto.getSuppTypeInd();
                FleetInfoRow["NumberRegMonths"] = noOfMonth;
                FleetInfoRow["NoPowerVehicle"] = noPowerVehicle;

                // A nonzero ExchangeRate is used as is. When it is zero, BaseTrlFeeM is shown
                // instead, unless its text is blank.
                FleetInfoRow["ExchangeRate"] = (_supplementDto.ExchangeRate != 0.000000M || !StringUtil.isNotBlank(_supplementDto.BaseTrlFeeM.ToString())) ? _supplementDto.ExchangeRate : _supplementDto.BaseTrlFeeM;
                FleetInfoRow["NoBuses"] = noOfBus;
                FleetInfoRow["RegYear"] = context.getFleetExpCcYy();
                // This reads the invoice loaded above, so a supplement without an invoice throws
                // here and the report is not produced.
                FleetInfoRow["OfficeId"] = entInvoice.OfficeId;              

                FleetInfo.Rows.Add(FleetInfoRow);

                #region Invoice Details
                InvoiceInfoRow["InvoiceNo"] = entInvoice.getInvoiceNo();
                InvoiceInfoRow["InvoiceDt"] = StringUtil.DateToString(entInvoice.getInvoiceDt());
                InvoiceInfoRow["Processor"] = _supplementDto.getCreateUserId();
                InvoiceInfo.Rows.Add(InvoiceInfoRow);
                #endregion

                #region Fee Calculation

                List<KeyValuePair<string, decimal[]>> fee = new List<KeyValuePair<string, decimal[]>>();
                string fileName2 = "";

                if (_fleetDto != null)
                {
                    // The converted-data flag is passed through to the fee query, which returns
                    // one entry per jurisdiction. In each entry, Value[0] is the fee and Value[1]
                    // is the credit.
                    bool isConverted = _supplementDao.isAXVinConvertedData(acctNo, fleetNo, expYear, _fleetDto.getFltExpMonth(), suppNo);
                    fee = _vehicleFeeDao.getJurisFeesWithOutRefundAmt(acctNo, fleetNo, _fleetDto.
                        getFltExpMonth(), expYear, suppNo, baseJuris, isConverted);

                    // A jurisdiction contributes to the totals only when a mileage record exists
                    // for it. Entries without mileage are skipped entirely.
                    for (int i = 0; fee != null && i < fee.Count; i++)
                    {
                        jurInfoBase = _mileageDao.fetchMileage(acctNo, fleetNo, expYear, _fleetDto.
                            getFltExpMonth(), fee[i].Key);
                        if (jurInfoBase != null)
                        {
                            // The currency bucket is chosen by the jurisdiction's country code.
                            // "CA" jurisdictions go to CAD and every other code goes to USD.
                            if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.AppUtil.getCountryCode(fee[i].Key), "CA"))
                            {
                                totalBaseJurCad = totalBaseJurCad + fee[i].Value[0];
                                totalCreditCad = totalCreditCad + fee[i].Value[1];
                            }
                            else
                            {
                                totalBaseJurUsd = totalBaseJurUsd + Convert.ToDecimal(fee[i].Value[0]);
                                totalCreditUsd = totalCreditUsd + Convert.ToDecimal(fee[i].Value[1]);
                            }
                        }
                    }

                    suppFees = _iBillingQueryService.getSuppFeeFor(acctNo, fleetNo,
                        expYear, _fleetDto.getFltExpMonth(), suppNo);

                    if (suppFees != null)
                    {
                        for (int h = 0; h < suppFees.Length; h++)
                        {
                            // Supplement fees of the six listed types are excluded from the
                            // administrative fees. When SuppTypeFees is null, every supplement fee
                            // is included, listed types too.
                            if (!StringUtil.equalsIgnoreCaseOr(suppFees[h].getAdmFeeType().Trim(),
                                    "NSF", "NSA", "NSC", "NSP", "DFC", "TLL") || SuppTypeFees == null)
                            {
                                adjustAmt = adjustAmt + suppFees[h].getAdmFeeM();
                            }
                        }
                    }
                    // The invoice's CAD adjustment amount is folded into the same administrative
                    // total.
                    adjustAmt = adjustAmt +
                                Convert.ToDecimal(entInvoice.InvoiceAdjAmtCad);
                    // Only the first "NSF" row is used, and its amount is printed as Tax. It is
                    // not added to either fee total.
                    var rows = _iMcsIrSuppFeeUsdDao.getMcsIrSupFeeUsdDtos(acctNo, "NSF",
                                expYear, _fleetDto.getFltExpMonth(), fleetNo, suppNo);
                    if (rows.Count > 0)
                    {
                        fees = rows[0].AdmFeeM;
                        totalTaxAmt = totalTaxAmt + fees;
                    }

                    if (SuppTypeFees != null)
                    {
                        foreach (string feeTypeAmt in SuppTypeFees)
                        {
                            // Entries without a comma are ignored. A non-numeric second field
                            // throws FormatException, and Convert.ToDecimal parses using the
                            // current culture.
                            string[] values = feeTypeAmt.Split(',');
                            if (values.Length > 1)
                            {
                                adjustAmt = adjustAmt + Convert.ToDecimal(values[1]);
                            }
                        }
                    }

                    // Only the CAD total carries administrative fees. For example, CAD fees 500,
                    // credits 100 and adjustments 30 give totalFeesCad 400 and totalFees 430,
                    // while USD stays fees minus credits.
                    totalFeesCad = totalBaseJurCad - totalCreditCad;
                    totalFeesUsd = totalBaseJurUsd - totalCreditUsd;
                    totalFees = totalFeesCad + adjustAmt;


                    feesOwed = totalFeesUsd;


                    var i1 = 2;
                    string[][] AdminFeeAndTax = new string[4][];
                    for (int i = 0; i < 4; i++)
                    {
                        AdminFeeAndTax[i] = new string[i1];
                    }
                    
                    // JurInfo gets exactly one summary row. The two grand totals are prefixed with
                    // an asterisk for display.
                    DataRow JurInfoRow = JurInfo.NewRow();

                    JurInfoRow["FeesCad"] = StringUtil.amtToString(totalBaseJurCad, true);
                    JurInfoRow["FeesUsd"] = StringUtil.amtToString(totalBaseJurUsd, true);
                    JurInfoRow["CreditCad"] = StringUtil.amtToString(totalCreditCad, true);
                    JurInfoRow["CreditUsd"] = StringUtil.amtToString(totalCreditUsd, true);
                    JurInfoRow["FeeDueCad"] = StringUtil.amtToString(totalFeesCad, true);
                    JurInfoRow["FeeDueUsd"] = StringUtil.amtToString(totalFeesUsd, true);
                    JurInfoRow["AdminFees"] = StringUtil.amtToString(adjustAmt, true);
                    JurInfoRow["Tax"] = StringUtil.amtToString(fees, true);
                    JurInfoRow["TotalFeesCad"] = "*" + StringUtil.amtToString(totalFees, true);
                    JurInfoRow["TotalFeesUsd"] = "*" + StringUtil.amtToString(feesOwed, true);
                    JurInfo.Rows.Add(JurInfoRow);

                    // The USD amount is rounded to whole units with ties away from zero. For
                    // example, 12.50 becomes 13 and 12.49 becomes 12.
                    FeesInfoRowProd["NetAmtDueUsRound"] = Math.Round(feesOwed, MidpointRounding.AwayFromZero);

                    FeesInfoProd.Rows.Add(FeesInfoRowProd);

                    // Unlike the XML name above, the numbers in this PDF name are not zero-padded.
                    fileName2 = "InvoiceAdminJurFees" + _accountDto.AccountNbr.ToString() + "." + _fleetDto.FleetNbr.ToString() + "." + _fleetDto.getFltExpYear().ToString() +
                                   "." + _fleetDto.getFltExpMonth().ToString() + "." + suppNo.ToString() + "." + formattedDate;
                    fileName2 = appUtil.getReportFileName(fileName2, Utility.Standard.Util.Constants.CredentialFileSuffix.PDF,
                        context == null ? "" : context.getUserId());
                    responseFile1 = Utility.Standard.Util.Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath + fileName2;

                    if (!System.IO.Directory.Exists(Utility.Standard.Util.Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath))
                    {
                        System.IO.Directory.CreateDirectory(Utility.Standard.Util.Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath);
                    }
                    // The template switches on the literal "F" for French. The DataSet filled
                    // above is exported straight to responseFile1.
                    appUtil.reportLoadAndExportToDisk(false, false,
                        StringUtil.equalsIgnoreCase(_fleetDto.CredLangPref, "F") ? Urls.CrystalRepots.InvoiceAdminjurFeesFrench : Urls.CrystalRepots.InvoiceAdminjurFees, myDataSet
                       , string.Empty, string.Empty, responseFile1, false);


                    // The PDF is printed first and then reopened to count its pages.
                    printReport(responseFile1, Utility.Standard.Resources.AppResources.hdrInvoiceDetails, context);
                    // A result of -1 means the page count could not be read, and in that case
                    // nothing is added to the caller's total.
                    int noOfPagesOfPdfReport = XmlFileUtility.getNoOfPagesOfPdfReport(responseFile1);
                    int reportCountForPdf = 0;
                    if (noOfPagesOfPdfReport != -1)
                    {
                        reportCountForPdf += noOfPagesOfPdfReport;
                    }
                    // taCabCardFiles and totReportGenerated are shared with the other report
                    // methods of GenerateReport and accumulate across calls.
                    taCabCardFiles.Add(responseFile1);
                    totReportGenerated++;
                    if (noOfPagesOfPdfReport != -1) { reportCountForPdf += noOfPagesOfPdfReport; }
                    if (noOfPagesOfPdfReport != -1) totanNoOfPages += noOfPagesOfPdfReport;
                }
                #endregion

                // responseFile1 is assigned only inside the fee block, so it is the exported PDF
                // path whenever a fleet was found.
                return responseFile1;
            }
            catch (Exception ex)
            {
                // The failure is logged at fatal level and rethrown as a new Exception that keeps
                // the original as its inner exception, so callers see one exception type.
                logger.fatal("Exception in GenerateReport.generateUnitJurisFeesReport()." +
                                ex.Message, ex);
                throw new Exception("Exception at GenerateReport.generateUnitJurisFeesReport() : " + ex.Message, ex);
            }
            finally
            {
            }
        }
    }
}
