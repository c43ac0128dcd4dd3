/*
 * Builds typed DataSets that feed report templates and, for the invoice and service provider
 * account list, exports them to PDF files on disk. Each DataSet builder reads the EntCrystal.xsd
 * schema into the target DataSet, adds one ReportInfo header row (date range, filter labels,
 * watermark) and then copies query rows into a detail table, adding a single blank detail row when
 * nothing is copied so the report still renders. The public generators build a timestamped file
 * name under a report folder, create the folder if needed, fill the DataSet, hand it to
 * AppUtil.reportLoadAndExportToDisk and return the path. Found data is reported through a ref
 * isDataFound flag, and the invoice generator reads and sets instance members such as
 * ElectronicDeliveryType, ElectronicDeliveryDetails, IsPrintRequired and message.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Vo = Utility.Standard.Vo.Enterprise;
using Resources = Utility.Standard.Resources;
using Constants = Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Fills dsT with a ReportInfo header and one MiscFee row per query row. isDataFound is
        /// only ever set to true here and never reset, so a caller that passes true keeps true even
        /// when no rows are found.
        /// </summary>
        private void MiscellaneousFeeReportDataSet(DataSet dsT, DateTime startDate,DateTime endDate,string locId,string userID,string feeType, AppErrors errors, ref bool isDataFound)
        {
            // The location lookup is used only to build the ServiceLocation label.
            CdLocationDto cdLocation = _CdLocationDao.getCdLocationDto(Convert.ToString(locId));

            // Stays null when feeType is blank, and may also be null when no record matches;
            // either way the Country label falls back to the raw fee type code.
            CdSrvcFeeTypeDto IACSrvcFeeTypeDto = null;
            if (StringUtil.isNotBlank(feeType))
            {
                IACSrvcFeeTypeDto = _CodeTableQueryService.FetchRecordByAdminFeeType(feeType);
            }
            DataSet ds = new DataSet();
            ds = _MiscellaneousFeeQueryService.getMiscellaneousDtoForReport(startDate, endDate, locId, userID, feeType);
           
            // The schema must be read before the table lookups below, because Tables["ReportInfo"]
            // and Tables["MiscFee"] exist only once the schema has defined them.
            dsT.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            DataTable dt = dsT.Tables["ReportInfo"];
            DataRow dwr = dt.NewRow();
            dwr["FromDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(startDate));
            // The displayed To date is one day earlier than endDate, while From shows startDate
            // unchanged.
            dwr["ToDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(endDate).AddDays(-1));

            // Blank locId gives an empty label and "O" gives the all-offices text. Any other value
            // is shown as "code - name" when the location exists, for example "12" with name
            // "North" becomes "12 - North", or the bare code otherwise.
            dwr["ServiceLocation"] = StringUtil.isNotBlank(locId) ? (locId.Equals("O") ? Resources.AppResources.txtAllOffice : (cdLocation!=null?locId + " - " + cdLocation.LocName:locId)) : string.Empty;
            // The Country column carries the fee type label, built the same way as the location
            // label: code plus description when the fee type record was found.
            dwr["Country"] = StringUtil.isNotBlank(feeType) ? ((IACSrvcFeeTypeDto!=null)?feeType + " - " + IACSrvcFeeTypeDto.CdDesc:feeType) : string.Empty;
            dwr["UserId"] = StringUtil.isNotBlank(userID )? userID : string.Empty;
            string txt = "";            
            txt = Constants.IrpSettings.WaterMarkTxt;
            dwr["watermark"] = txt;
            dt.Rows.Add(dwr);

            // Assumes the query always returns at least one table; an empty table takes the else
            // branch.
            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow MFdr in ds.Tables[0].Rows)
                {
                    isDataFound = true;
                    DataTable dtTotal = dsT.Tables["MiscFee"];
                    DataRow MFdwr = dtTotal.NewRow();

                    MFdwr["InvoiceNo"] = MFdr["INVOICE_NBR"].ToString();
                    MFdwr["AccountNo"] = MFdr["ACCOUNT_NBR"].ToString();
                    MFdwr["LegalName"] =MFdr["BUS_NAME"].ToString();
                    MFdwr["DBAName"] = MFdr["DBA_NAME"].ToString();
                    MFdwr["FeeType"] = MFdr["CD_DESC"].ToString();
                    MFdwr["GLCode"] = MFdr["FEE_GL_CD"].ToString();
                    MFdwr["Quantity"] = MFdr["QUANTITY"].ToString();
                    MFdwr["Amount"] =MFdr["FEE_AMT"].ToString();
                    MFdwr["LocationPaid"] = MFdr["OFFICE_ID"].ToString();
                    
                    dtTotal.Rows.Add(MFdwr);
                }

            }
            else
            {
                // Adds one empty MiscFee row so the report has a detail row to render when the
                // query returns nothing.
                DataTable dtTotal = dsT.Tables["MiscFee"];
                DataRow dwr1 = dtTotal.NewRow();

                dtTotal.Rows.Add(dwr1);
            }
        }

        /// <summary>
        /// Fills dsT with a ReportInfo header and one CancelPaymentFeesInfo row per financial
        /// transaction that has at least one recognised fee line. Each transaction needs a second
        /// query for its fee lines.
        /// </summary>
        private void CancelpaymentFeeCodeReportDataSet(DataSet dsT,DateTime startDate,DateTime endDate,string locId,string userID,string appType, AppErrors errors, ref bool isDataFound)
        {
            DataSet ds = new DataSet();            
            
            dsT.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            DataTable dtMaster = dsT.Tables["ReportInfo"];
            DataRow dwrMaster = dtMaster.NewRow();
            dwrMaster["FromDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(startDate));
            dwrMaster["ToDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(endDate).AddDays(-1));
            string txt = "";            
            txt = Constants.IrpSettings.WaterMarkTxt;
            dwrMaster["watermark"] = txt;
            // Reset to false for each transaction before its fee lines are scanned, so one
            // transaction's fees never make another transaction's row count.
            bool isExistsTransFees = false;

            dtMaster.Rows.Add(dwrMaster);

            // When appType matches the localised "All" label, ignoring case, an empty filter is
            // passed to the query. The original appType is still written to the ApplicationType
            // column.
            string appTypes=(!StringUtil.equalsIgnoreCase(appType,Resources.AppResources.lblAll))?appType:string.Empty;

            ds = _CancelPaymentFeeCodeDistribution.getCancelPaymentFeeCodeDtoForReport(startDate, endDate, locId, userID, appTypes);

            DataTable dt = dsT.Tables["CancelPaymentFeesInfo"];            
            DataSet transDs = new DataSet();

            // Assumes the query returns at least one table. With no rows the loop is skipped and
            // the placeholder below is added.
            if (ds.Tables[0].Rows.Count > 0)
            {                
                foreach (DataRow itemfinanData in ds.Tables[0].Rows)
                {                
                    // These accumulators are declared inside the loop, so every transaction starts
                    // from zero and a fee missing from its lines shows as 0.00.
                    decimal rFees = 0.00M;
                    decimal bf1Fees = 0.00M;
                    decimal bf2Fees = 0.00M;
                    decimal jrfFees = 0.00M;
                    decimal late1Fees = 0.00M;
                    decimal late2Fees = 0.00M;
                    decimal botFees = 0.00M;
                    decimal curFees = 0.00M;
                    decimal repFees = 0.00M;
                    decimal secFees = 0.00M;
                    decimal trnsFees = 0.00M;
                    decimal levyFees = 0.00M;
                    decimal wireFees = 0.00M;

                    DataRow dwr = dt.NewRow();
                    // Fetches the fee lines for this transaction using its FINANCIAL_TRANS and
                    // APP_TYPE values, so the work grows with the number of transactions.
                    transDs = _CancelPaymentFeeCodeDistribution.getSrvcTransFeeDtoForReport(startDate, endDate, itemfinanData["FINANCIAL_TRANS"].ToString(), userID, itemfinanData["APP_TYPE"].ToString());
                    if (transDs.Tables[0].Rows.Count > 0)
                    {                        
                        // Writes the filter value, possibly the "All" label, rather than the row's
                        // own APP_TYPE.
                        dwr["ApplicationType"] = appType;

                        // Invoice number and cancel date come only from the first fee line, and
                        // stay empty when the column is missing from the result.
                        string invoiceNo = transDs.Tables[0].Columns.Contains("INV_ID") ? transDs.Tables[0].Rows[0]["INV_ID"].ToString() : string.Empty;
                        string cancelDate = transDs.Tables[0].Columns.Contains("CANCEL_DT") ? StringUtil.DateToString(StringUtil.ConvertToDateTime(transDs.Tables[0].Rows[0]["CANCEL_DT"].ToString())) : string.Empty;

                        dwr["InvoiceNo"] = invoiceNo;
                        dwr["CancelDate"] = cancelDate;
                        isExistsTransFees = false;
                        // Each recognised fee name maps to exactly one column. If a name repeats,
                        // the last amount overwrites the earlier one instead of adding to it, so
                        // JRB 10 followed by JRB 5 gives 5. Names that match no branch are ignored
                        // and do not set isExistsTransFees.
                        foreach (DataRow drItemTransFee in transDs.Tables[0].Rows)
                        {
                            if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), "JRB"))
                            {
                                isExistsTransFees = true;
                                // Convert.ToDecimal on a string throws FormatException for an
                                // empty or non-numeric value, which includes a DBNull amount,
                                // because DBNull converts to an empty string.
                                rFees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
                            else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), "BF1"))
                            {
                                isExistsTransFees = true;
                                bf1Fees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
                            else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), "BF2"))
                            {
                                isExistsTransFees = true;
                                bf2Fees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
                            else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), "JRF"))
                            {
                                isExistsTransFees = true;
                                jrfFees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
                            else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), AdminFeesTypes.BicentennialFees))
                            {
                                isExistsTransFees = true;
                                botFees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
                            else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), AdminFeesTypes.GradeCrossingFees))
                            {
                                isExistsTransFees = true;
                                curFees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
                            else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), AdminFeesTypes.ReplacementPlateFee))
                            {
                                isExistsTransFees = true;
                                repFees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
                            else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), AdminFeesTypes.SecondPlateFee))
                            {
                                isExistsTransFees = true;
                                secFees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
                            else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), "RLFPTY"))
                            {
                                isExistsTransFees = true;
                                late1Fees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
                            else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), "LPP"))
                            {
                                isExistsTransFees = true;
                                late2Fees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
                            else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), AdminFeesTypes.TransferFees))
                            {
                                isExistsTransFees = true;
                                trnsFees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
                            else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), AdminFeesTypes.TransferRevenueFee))
                            {
                                isExistsTransFees = true;
                                levyFees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }
							else if (StringUtil.equalsIgnoreCase(drItemTransFee["SRVC_TRANS_FEE_NM"].ToString(), AdminFeesTypes.USD_WIRE_TRANSFER))
                            {
                                isExistsTransFees = true;
                                wireFees = Convert.ToDecimal(drItemTransFee["SRVC_FEE_AMT"].ToString());
                            }

                        }

                        // Every fee column is written, with 0.00 for fee names absent from the
                        // lines, so the template never sees null fee amounts on a kept row.
                        dwr["RegistrationFees"] = rFees;
                        dwr["BaseFee1"] = bf1Fees;
                        dwr["BaseFee2"] = bf2Fees;
                        dwr["ForeignJuridictionFee"] = jrfFees;
                        // The RLFPTY amount goes to LateFillingPenalty and the LPP amount to
                        // LatePayPenalty.
                        dwr["LateFillingPenalty"] = late1Fees;
                        dwr["LatePayPenalty"] = late2Fees;
                        dwr["BicentennialFee"] = botFees;
                        dwr["GradeCrossingFee"] = curFees;
                        dwr["ReplacementPlateFee"] = repFees;
                        dwr["SecondPlateFee"] = secFees;
                        dwr["TransferFee"] = trnsFees;
                        dwr["TransferRevenueFee"] = levyFees;
                        dwr["WireTransferFee"] = wireFees;

                        // A transaction whose fee lines are all unrecognised, or that has no
                        // lines, produces no row, and isDataFound is left unchanged for it.
                        if (isExistsTransFees)
                        {
                            isDataFound = true;
                            dt.Rows.Add(dwr);
                        }
                    }
                }
            }


            // The check runs on the target table, so the placeholder is added only when no
            // transaction produced a row. It carries the ApplicationType label so the header can
            // still show the filter.
            if (dt.Rows.Count == 0)
            {
                DataRow dwr1 = dt.NewRow();
                dwr1["ApplicationType"] = appType;
                dt.Rows.Add(dwr1);
            }
        }

        /// <summary>
        /// Builds the invoice DataSet for one account and invoice, exports it as a PDF and returns
        /// the file path. When printing is requested, it also sets the instance message from the
        /// print outcome.
        /// </summary>
        public string generateMiscellaneousFeeInvoice(McsMiscellaneousDto mcsMiscellaneousdto, List<Vo.CommentDtoVO> commentList, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateMiscellaneousFeeInvoice()");
            AppErrors errorList = new AppErrors();
            string path = Constants.ReportFolderPath.Enterprise.MiscellaneousFeeInvoice;
            // "HH" is the 24-hour clock, with milliseconds appended. The final name also passes
            // through getReportFileName together with the user id.
            string filePath = path + "MISCELLANEOUS_FEE_INVOICE_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            filePath = Constants.AppUtil.getReportFileName(filePath, Constants.CredentialFileSuffix.PDF, context.getUserId());
            string Header1 = "";
            string Header2 = "";
            string Header3 = "";
            string Country = "";
            string ZipCode = "";
            EntClientDto cltDto=null;
            EntClientAddressDto mailAddressDto = null;
            EntClientAddressDto physicalAddressDto = null;
            EntClientAddressDto addrDto = null;
            bool IsPrintSuccess = false;
            try
            {
                // Creates the report folder on first use so the export has somewhere to write.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                DataSet ds = new DataSet();
                int accountNumber = mcsMiscellaneousdto.AccountNbr;
                // Invoice fee lines selected by account, invoice and session number.
                ds = _MiscellaneousFeeQueryService.getMcsMiscellaneousDataSet(mcsMiscellaneousdto.AccountNbr, mcsMiscellaneousdto.InvoiceNbr,mcsMiscellaneousdto.SessionNbr);
                // A null client result would throw at the address check below, and the catch block
                // would then wrap that exception.
                cltDto = _entClientQueryService.getEntDetalsByCAN(accountNumber);
                // With no address list, both addresses stay null, so addrDto is null below and the
                // address headers stay empty. A list with no "P" entry leaves the physical address null.
                if (cltDto.address != null)
                {
                    // Find and FirstOrDefault both return the first entry of the given type, or
                    // null when there is none. addrType.Equals throws if any entry has a null
                    // type.
                    mailAddressDto = cltDto.address.Find(a => a.addrType.Equals("M"));
                    physicalAddressDto = cltDto.address.Where(a => a.addrType.Equals("P")).FirstOrDefault();
                }
                // The mailing address is preferred only when its first line is not blank.
                // Otherwise the physical address is used, which may itself be null.
                if (mailAddressDto!=null && !StringUtil.isEmptyTrim(mailAddressDto.addrlineOne))
                {
                    addrDto = mailAddressDto;
                    Country = mailAddressDto.country == "CA" ? Resources.AppResources.lblCanada.ToUpper() : "";
                }
                else
                {
                    addrDto = physicalAddressDto;
                }

                if (addrDto != null)
                {
                    Header1 = addrDto.addrlineOne;
                    Header2 = addrDto.addrlineTwo;
                    // Builds the city line as city, a space, jurisdiction, two spaces and the zip
                    // code formatted for that jurisdiction.
                    Header3 = addrDto.city + " " + addrDto.juris + "  " + AppUtil.convertZipCode(addrDto.zip, addrDto.juris);
                    ZipCode = addrDto.zip;
                }


                DataSet dsT = new DataSet();

                dsT.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                DataTable dt = dsT.Tables["ReportInfo"];
                DataRow dwr = dt.NewRow();

                dwr["Header1"] = Header1;
                // The Header2 column receives the city/jurisdiction/zip line built in Header3; the
                // second address line is not written to the header.
                dwr["Header2"] = Header3;
                // FromDate and UserID are taken from the first fee line only, as invoice date and
                // creating user, and are empty when there are no lines.
                dwr["FromDate"] = ds.Tables[0].Rows.Count > 0 ? StringUtil.DateToString(StringUtil.ConvertToDateTime(ds.Tables[0].Rows[0]["INVOICE_DT"].ToString())) : string.Empty;
                dwr["UserID"] = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0]["CREATE_USERID"].ToString() : string.Empty;
                string txt = "";
                txt = Constants.IrpSettings.WaterMarkTxt;
                dwr["watermark"] = txt;
                dt.Rows.Add(dwr);

                DataTable dtInv = dsT.Tables["MiscFeeInvoice"];
                // This row is separate from the fee rows. It is added only when there is a
                // comment, so without comments it never enters the table.
                DataRow dwrInv = dtInv.NewRow();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Skips lines whose amount text is exactly "0.00". A zero amount formatted
                        // any other way, such as "0", still produces a row.
                        if(dr["Fee_AMT"].ToString() != "0.00")
                        {
                            DataTable dtTotal = dsT.Tables["MiscFeeInvoice"];
                            DataRow dwrFee = dtTotal.NewRow();
                            // The business name comes from the client record and is the same on
                            // every row; a client without business details throws here.
                            dwrFee["BUS_NAME"] = cltDto.bussClient.BussName;
                            dwrFee["SRVC_FEE_TYPE"] = dr["SRVC_FEE_TYPE_DESC"].ToString();
                            dwrFee["QUANTITY"] = dr["QUANTITY"].ToString();
                            dwrFee["ADJUSTMENT"] = dr["ADJUSTMENT"].ToString();
                            dwrFee["Fee_AMT"] = dr["Fee_AMT"].ToString();
                            dwrFee["InvoiceNo"] = dr["INVOICE_NBR"];
                            dwrFee["AccountNo"] = dr["ACCOUNT_NBR"].ToString();

                            dtTotal.Rows.Add(dwrFee);
                        }
                        
                    }
                }else
                {
                    // Adds one empty MiscFeeInvoice row when the invoice has no fee lines. A
                    // result that has lines, all of them "0.00", gets no placeholder.
                    DataTable dtTotal = dsT.Tables["MiscFeeInvoice"];
                    DataRow dwr1 = dtTotal.NewRow();                    
                    dtTotal.Rows.Add(dwr1);
                }

                if (commentList !=null && commentList.Count>0)
                {
                    int commentCount = commentList.Count();
                    // Only the last comment in the list is printed on the invoice.
                    dwrInv["Comment"]= commentList[commentCount - 1].CommentTxt;
                    dtInv.Rows.Add(dwrInv);
                }

                // Printing is requested only when the delivery type is "P".
                IsPrintRequired = (this.ElectronicDeliveryType == "P") ? true : false;

                // The returned flag reports the export or print outcome, and it is consulted only
                // when printing was requested.
                IsPrintSuccess = AppUtil.reportLoadAndExportToDisk(false, false,
               Constants.Urls.CrystalRepots.MiscellaneousFeeInvoice, dsT, string.Empty,
               string.Empty, filePath, IsPrintRequired, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);

                // The user message is set only for print requests. It reflects success or failure
                // when delivery details exist, and IRPPAY67 when they are missing.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(this.ElectronicDeliveryDetails))
                    {
                        if (IsPrintSuccess)
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), Resources.AppResources.lblMiscellaneousFeeReport);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), Resources.AppResources.lblMiscellaneousFeeReport);
                        }
                    }
                    else
                    {
                        errorList.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                        message = utilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY67);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.GenerateMiscellaneousFeeInvoice():" + ex);
                // Any failure is logged and rethrown with the original as inner exception, so no
                // path is returned when generation fails.
                throw new Exception("Exception in GenerateReport.GenerateMiscellaneousFeeInvoice():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.GenerateMiscellaneousFeeInvoice()");            
            // The path is returned even when the print step reported failure.
            return filePath;
        }


        /// <summary>
        /// Generates the service provider account list PDF for an account number and expiry year
        /// filter and returns its path.
        /// </summary>
        public string GenerateServiceProviderAccountReport(string AccNo,string FlExpCCYY, AppErrors errors, ref bool isDataFound, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateServiceProviderAccountReport()");

            AppErrors errorList = new AppErrors();
            string path = Constants.ReportFolderPath.Enterprise.ServiceProviderAccountReport;

            // Reset before the fill, so on return the flag reflects only this report's rows.
            isDataFound = false;

            string filePath = path + "SERVICE_PROVIDER_ACCOUNT_LIST_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

            filePath = Constants.AppUtil.getReportFileName(filePath, Constants.CredentialFileSuffix.PDF, context.getUserId());

            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                DataSet ds = new DataSet();

                ServiceProviderAccountReportDataSet(ds, AccNo,FlExpCCYY, errors, ref isDataFound);

                // Always passes true for the print argument and ignores the returned success flag.
                Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.ServiceProviderAccount, ds, string.Empty, string.Empty, filePath, true, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.GenerateServiceProviderAccountReport():" + ex);
                throw new Exception("Exception in GenerateReport.GenerateServiceProviderAccountReport():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.GenerateServiceProviderAccountReport()");
            return filePath;
        }


        /// <summary>
        /// Fills dsT with a ReportInfo header carrying the filters and one SPAccountList row per
        /// query row, or a single blank row when the query finds nothing.
        /// </summary>
        private void ServiceProviderAccountReportDataSet(DataSet dsT,string AccNo,string FlExpCCYY, AppErrors errors, ref bool isDataFound)
        {
            DataSet ds = new DataSet();           

            // Assumes the result has at least one table, since Tables[0] is read below without a
            // check.
            ds = _entClientDao.getServiceProviderAccountService(AccNo, FlExpCCYY);

            dsT.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            DataTable dt = dsT.Tables["ReportInfo"];

            DataRow dwrWM = dt.NewRow();
            string txt = "";            
            txt = Constants.IrpSettings.WaterMarkTxt;
            dwrWM["watermark"] = txt;

            // The UserId header column carries the account number filter and ServiceLocation
            // carries the expiry year filter; each is empty when its filter is null or blank.
            dwrWM["UserId"] = !(AccNo == null || !StringUtil.isNotBlank(AccNo)) ? AccNo : string.Empty;
            dwrWM["ServiceLocation"] = !(FlExpCCYY == null || !StringUtil.isNotBlank(FlExpCCYY)) ? FlExpCCYY : string.Empty;
            dt.Rows.Add(dwrWM);

            if (ds.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // Set to true for each copied row. With no rows it keeps the false value
                    // assigned by the public generator.
                    isDataFound = true;
                    DataTable dtTotal = dsT.Tables["SPAccountList"];
                    DataRow dwr = dtTotal.NewRow();
                    // SPAccNo holds the service provider id, while AccountNo holds the account
                    // number of the listed registrant.
                    dwr["SPAccNo"] = dr["SRVC_PRVDR_ID"].ToString();
                    dwr["SPLegalNAme"] = dr["BUS_NAME"].ToString();
                    dwr["AccountNo"] = dr["ACCOUNT_NBR"].ToString();
                    
                    dwr["FlNbr"] = dr["FL_NBR"].ToString();
                    dwr["FlExpCCYY"] = dr["FL_EXP_CCYY"].ToString();
                    dwr["LegalName"] = dr["REGISTRANT_NAME"].ToString();
                    dwr["DBAName"] = dr["FL_DBA_NAME"].ToString();

                    dtTotal.Rows.Add(dwr);


                }

            }
            else
            {
                // Adds one empty SPAccountList row so the report has a detail row to render when
                // the query returns nothing.
                DataTable dtTotal = dsT.Tables["SPAccountList"];
                DataRow dwr = dtTotal.NewRow();

                dtTotal.Rows.Add(dwr);
            }
        }
    }
}
