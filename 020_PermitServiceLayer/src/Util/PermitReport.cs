/*
 * Builds a permit invoice PDF for the permit named by the session context. It reads the Crystal
 * Reports dataset schema, then fills the header, customer, permit, invoice, fee and total tables
 * from the account, supplement, permit, fee and address services. The permit's bilingual flag
 * picks French or English header texts, permit type name and report template. The dataset is bound
 * to the report and each subreport, exported to a timestamped PDF and protected; any failure is
 * logged and rethrown as a BusinessException, and the report is disposed in all cases. The output,
 * printer, fax, print, cover-sheet, permit-list and error properties are plain holders that
 * generateInvoiceReport never reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenServiceLayer.service;
using GenUtil;
using PermitGenUtil.Util;
using GenUtil.Dto.OO;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using PermitServiceLayer.Service;
using System.Linq;
using PermitUICOutbound.Service;
using PermitServiceLayer.Service.Impl;

namespace PermitServiceLayer.Util
{
	/// <summary>
	/// Generates permit invoice reports
	/// </summary>
	public partial class PermitReport
	{
		private int outPutMode;
		private string printerName= null;
		private string faxNo=null;
		private string faxSubject = null;
		private string faxToName = null;
		private string faxNoForFax = null;
		private string faxToCompany = null;
		private bool isprint = false;

        /// <summary>
        /// Plain accessor over isprint, which starts as false; setting it has no other effect.
        /// </summary>
        public bool Isprint
        {
            get
            {
                return isprint;
            }
            set
            {
                isprint = value;
            }
        }
        #region genrateInvoiceReportPermit

        
        /// <summary>
        /// Plain get/set with no validation or side effects; generateInvoiceReport does not consult
        /// it.
        /// </summary>
        public bool GenerateCoverSheetReport
        {
            get
            {
                return generateCoverSheetReport;
            }
                set
                {
                    generateCoverSheetReport = value;
                }
            }            
        

        /// <summary>
        /// Plain get/set wrapper; the invoice generation below identifies the permit from the
        /// session context, not from this list.
        /// </summary>
        public String PermitNosList
        {
            get
            {
                return permitNosList;
            }
            set
            {
                permitNosList = value;
            }
        }
        /// <summary>
        /// Generates the permit invoice report (English or French) as a PDF file
        /// </summary>
        /// <returns>The file name of the generated PDF</returns>
        public string generateInvoiceReport(GenUtil.Util.SessionContext context, ref int totalNoOfPages)
        {
            logger.debug("Entering in PermitReport.generateInvoiceReport()");
            // This map is only used to add the incoming page count to the failure log;
            // totalNoOfPages is read here and never assigned, so the caller's variable comes back
            // unchanged.
            System.Collections.Generic.Dictionary<string, Object> parametersMap = new System.Collections.Generic.Dictionary<string, Object>();
            parametersMap.Add("totalNoOfPages", totalNoOfPages);

            ODAccountDto accountDto = new ODAccountDto();

            EntClientDto customerDto = new EntClientDto();

            string fileName = "";

            // Created before the try so the finally block can dispose it even when loading or
            // export fails.
            ReportDocument crystalReport = new ReportDocument();

            try
            {
                // Account, permit code, year, month, supplement number and sequence together key
                // every supplement, permit and fee lookup below.
                int accountNbr = context.PermitAccountNo;
                string PermitCode = context.PermitCd;
                short PermitYear = context.PermitCcYy;
                short MonthNbr = context.PermitMm;
                short SupplementNo = context.getSupplementNbr();
                int supplementSeqNbr = context.PermitSupSeqNo;
                string permitNo = context.PermitNo;

                DataSet ds = new DataSet();

                int noOfPermitsTobePrinted = 0;

                // The schema creates empty tables whose names and columns must match the report's
                // fields; the path is resolved through the current HTTP request, so this only
                // works while a request is being served.
                ds.ReadXmlSchema(System.Web.HttpContext.Current.Server.MapPath("~/Permit Report/CrystalReport.xsd"));

                // DataTableCollection returns null for a name the schema lacks, which would
                // surface as an exception at the first NewRow on that table.
                DataTable addressesTable = ds.Tables["CustomerInfo"];
                DataTable invoiceTable = ds.Tables["Invoice"];
                DataTable reportInfoTable = ds.Tables["ReportInfo"];
                DataTable PermitInfoTable = ds.Tables["PermitInfo"];
                DataTable feesinfoTable = ds.Tables["FeesInfo"];
                DataTable OldDocsTable = ds.Tables[PermitCRTables.PermitDef_OldDocsList];
                DataTable InvoiceTotal = ds.Tables["InvoiceTotal"];
                //Code added line for improvent
                PermitConfigManager manager = new PermitConfigManager("~/XML/", PermitConfigPropertiesKeys.ODOW_CONFIG_FILE_NAME);
                #region Invoice settings
				var poBox = manager.getProperty("invoicesetting", PermitConfigPropertiesKeys.POBOX_KEY);
				var addr = manager.getProperty("invoicesetting", PermitConfigPropertiesKeys.DES_IA_KEY);
				var Telephone = manager.getProperty("invoicesetting", PermitConfigPropertiesKeys.TEL_NO);
				//code ended line for improvement
                #endregion


                if (accountNbr != 0)
                {
                    odowServiceLocator.getAccountService().getODAccountDtoByAccountNbr(accountNbr);
                    customerDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(accountNbr);
                }

                // The supplement may be null; the invoice row and the permit row are only added to
                // their tables when it is found.
                ODSupplementDto supplementDto = odowServiceLocator.getODSupplementService().getSupplement(accountNbr, PermitCode, PermitYear, supplementSeqNbr, SupplementNo, MonthNbr);

                // Its BilingualF flag drives the header texts, permit type name and template
                // choice, and MailingAddrUid drives the address lookup.
                ODPermitDto permitDto = odowServiceLocator.getPermitService().getPermitDto(context.PermitAccountNo, context.getPermitCd(),
                                        context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);

                DataRow reportRow = reportInfoTable.NewRow();
                // When BilingualF equals Constants.YES all three headers take their French
                // settings; any other value gives the English ones.
                reportRow["Header1"] = permitDto.BilingualF == GenUtil.Util.Constants.YES ? ODOWSettings.Header3_Fr : ODOWSettings.Header3;
                reportRow["Header2"] = permitDto.BilingualF == GenUtil.Util.Constants.YES ? ODOWSettings.ReportSubHeader_Fr : ODOWSettings.ReportSubHeader;
                reportRow["Header3"] = permitDto.BilingualF == GenUtil.Util.Constants.YES ? ODOWSettings.ReportSubMostHeader_FR : ODOWSettings.ReportSubMostHeader;                
                reportRow["RunDate"] = StringUtil.DateToString(DateTime.Now);

                // The customer row is completed with mailing address lines further down and only
                // added to its table after that.
                DataRow custRow = addressesTable.NewRow();
                custRow["AccountNbr"] = accountNbr.ToString();
                custRow["RegistrantName"] = customerDto.bussClient.BussName.Trim();

                // Filled partly here and partly from the supplement; if the supplement is missing
                // this row is never added.
                DataRow permitRow = PermitInfoTable.NewRow();
                permitRow["PermitYear"] = PermitYear.ToString();
                permitRow["SuppNo"] = SupplementNo.ToString();

                //Ticket OF-58 changes starts - Mailing address code added here bcz Mailing address is now optional
                string addr1 = "", addr2 = "", addr3 = "";
                // Address lines start empty, so the report prints blanks when no mailing address
                // can be resolved.
                McsPermitAddrDto mailingAddDto = null;
                
                if (supplementDto != null)
                {
                    int cInvoiceNbr = supplementDto.getInvoiceNbr();
                    string scInvDate = StringUtil.DateToString(supplementDto.getInvoiceD());
                    string scEffectD = StringUtil.DateToString(supplementDto.getSuppEffDate());
                    double invAmtDue = supplementDto.getAdminFeeAmount();
                    string comment = supplementDto.getMcsComment();
                    string supplType = supplementDto.getSuppTypeInd();
                    string permCode = supplementDto.getPermitCode().Trim();
                    ODPermitDto permitDto2 = odowServiceLocator.getPermitService().getPermitDto(accountNbr, PermitCode, context.getPermitCcYy(),
                        context.getPermitSupSeqNo(), context.PermitMm);
                    // Looks up the supplement type code in the "PMTTRNS" code table; the English
                    // description becomes the transaction type.
                    CodeTableDto codeTableDto = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", supplType);

                    DataRow InvoiceRow = invoiceTable.NewRow();
                    InvoiceRow["InvoiceNbr"] = cInvoiceNbr.ToString();
                    InvoiceRow["InvoiceDt"] = scInvDate;
                    // The "00.00" format pads to two integer digits: 5.5 prints as "$05.50" and
                    // 123.4 as "$123.40", unlike the "0.00" used for fee lines.
                    InvoiceRow["InvoiceAmtDue"] = "$" + invAmtDue.ToString("00.00");
                    InvoiceRow["ApplicationNo"] = supplementDto.ApplicationNbr.ToString();
                    permitRow["SuppEffDt"] = StringUtil.DateToString(supplementDto.getSuppEffDate());
                    permitRow["PermitNbr"] = supplementDto.PermitNbr;
                    permitRow["TransactionType"] = codeTableDto.getTableE();
                    //Ticket #-139                    
                    CdPermitTypesDto cdPermitTypesDto = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, PermitCode);
                    if (permitDto.BilingualF.Equals(GenUtil.Util.Constants.YES))
                    {
                        permitRow["PermitType"] = cdPermitTypesDto.PermitNameFr;
                    }
                    else
                    {
                        permitRow["PermitType"] = cdPermitTypesDto.PermitName;
                    }

                    //Ticket OF-78 Start

                    InvoiceRow["ManAdjAmt"] = String.Empty;
                    // Only the first fee whose type is exactly "ADJ" is shown; its amount is
                    // concatenated with the default string conversion, not a fixed format.
                    ODSuppFeeDto suppFeeDto = odowServiceLocator.getODSupplementFeeService().getSupplementFeeList(
                                               accountNbr, PermitCode, PermitYear, supplementSeqNbr, SupplementNo, MonthNbr
                                               ).Where(a => a.Adm_FeeType == "ADJ").FirstOrDefault();
                    if (suppFeeDto != null)
                    {
                        InvoiceRow["ManAdjAmt"] = "$" + suppFeeDto.Adm_FeeAmount;
                    }
                    //Ticket OF-78 End

                    invoiceTable.Rows.Add(InvoiceRow);
                    PermitInfoTable.Rows.Add(permitRow);
                }
                //**Ticket OF-58: Primary or Forwarding address should be picked as Mailing address.
                //** at the time of Permit registration, selected 'MailingAddrUid' is set in ODPermit instance. we'll use that.
                int mailingAddrUid = permitDto.MailingAddrUid;

                // A YES flag resolves the UID among client addresses and converts the result;
                // otherwise the account's permit addresses are searched by UID, falling back to
                // the first whose trimmed type is "P".
                if (permitDto.SrvcProviderMailingAddF == GenUtil.Util.Constants.YES)
                {
                    //** Ticket OF-290 - find the address by Uid in EntClientAddress
                    EntClientAddressDto clientAddDto = PermitUICFactory.getEntCustomerService().getMcsClientAddByUid(permitDto.MailingAddrUid);
                    mailingAddDto = odowServiceLocator.getMcsPermitAddrService().convertToMcsPermitAddrDto(clientAddDto);
                }
                else
                {
                    List<McsPermitAddrDto> mailingAddrList = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(accountNbr);
                    // List.Find returns the first match or null, which triggers the fallback
                    // search.
                    mailingAddDto = mailingAddrList.Find(a => a.AddrUid == mailingAddrUid);
                    if (mailingAddDto == null)
                    {
                        mailingAddDto = mailingAddrList.Find(a => a.AddrTypeInd.Trim() == "P");//If not found using UID then Search for Primary
                    }
                }
                if (mailingAddDto != null)
                {
                    addr1 = mailingAddDto.AddrLine1;
                    addr2 = mailingAddDto.AddrLine2;
                    //** Ticket OF-75 print the jurisdiction name for the jurisdiction code

                    JurisdictionDto jurisdictionDto = GenServiceFactory.getJurisdictionService().getJurisDtoByJurisCode(mailingAddDto.Jur.Trim());
                    // Yields the jurisdiction name followed by ", ", or nothing when the code is
                    // not found, so the city line reads "City, Zip".
                    string jurveriction = jurisdictionDto != null ? jurisdictionDto.Jurisdiction.Trim() + ", " : string.Empty;
                    // With no second line, city/jurisdiction/zip move up: for city "Metro",
                    // jurisdiction "North", zip "A1A 1A1" addr2 becomes "Metro, North, A1A 1A1"
                    // and addr3 stays empty; otherwise that text goes in addr3.
                    if (mailingAddDto.AddrLine2 == null || mailingAddDto.AddrLine2 == "")
                    {
                        addr3 = "";
                        addr2 = mailingAddDto.City + ", " + jurveriction + mailingAddDto.Zip;
                    }
                    else
                    {
                        addr2 = mailingAddDto.AddrLine2;
                        addr3 = mailingAddDto.City + ", " + jurveriction + mailingAddDto.Zip;
                    }
                    //** Ticket OF-75 - end
                }
                // Column names are used as spelled and must match the schema exactly.
                custRow["MailingAdderss1"] = addr1;
                custRow["MailingAdderss2"] = addr2;
                custRow["MailingAdderss3"] = addr3;
                //Ticket OF-58 changes end

                //Fees info table contents
                List<ODSuppFeeDto> suppFeeDtoList = odowServiceLocator.getODSupplementFeeService().getSupplementFeeList(
                                               accountNbr, PermitCode, PermitYear, supplementSeqNbr, SupplementNo, MonthNbr);

                Decimal total = 0;

                if (permitDto != null)
                {
                    //Do not show the Identical Permits number if the permit is Cargo
                    if (supplementDto == null || !StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "CPT", "HPT"))
                    {
                        noOfPermitsTobePrinted = permitDto.IdenticalPermits;
                    }
                }

                foreach (ODSuppFeeDto feeDto in suppFeeDtoList)
                {
                    //Ticket OF-87 Start Fee Breakup issue
                    if (feeDto.Adm_FeeType != "ADJ")
                    {

                        ////Ticket OF-87 EnD Fee Breakup issue
                        DataRow feesDetailsRow = feesinfoTable.NewRow();
                        // The fee description comes from the fee type table, keyed by the trimmed
                        // fee type code.
                        CdPermitFeeTypeDto feeTypeDto = odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDto(feeDto.getAdm_FeeType().Trim());
                        feesDetailsRow["FeeType"] = feeTypeDto.FeeDescE;
                        feesDetailsRow["FeeAmount"] = "$" + feeDto.getAdm_FeeAmount().ToString("0.00");
                        feesDetailsRow["GLCode"] = feeDto.getGlCode();
                        // A count of 0 prints as 1, so every fee line shows at least one permit; a
                        // count of 3 prints as "3".
                        feesDetailsRow["NoOfPermitsReq"] = (noOfPermitsTobePrinted == 0 ? 1 : noOfPermitsTobePrinted).ToString();
                        feesDetailsRow["Waive"] = feeDto.getWaiverF();

                        // Every non-"ADJ" fee is added, whatever its waiver flag; the flag is only
                        // copied to the Waive column.
                        total = total + feeDto.getAdm_FeeAmount();

                        feesinfoTable.Rows.Add(feesDetailsRow);
                    }
                }

                // Exactly one total row is written, even when no fee lines were added, in which
                // case it shows "$0.00".
                DataRow totalRow = InvoiceTotal.NewRow();
                totalRow["TotalDue"] = "$" + total.ToString("0.00");
                InvoiceTotal.Rows.Add(totalRow);

                addressesTable.Rows.Add(custRow);
                reportInfoTable.Rows.Add(reportRow);

                string directoryPath = ODOWConstants.ReportFolderPath.Permit.InvoicePdfPath;

                // The timestamp has one-second resolution and forms the last part of the base file
                // name.
                string timeStamp = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                // Creates the output folder on first use so the export does not fail on a missing
                // directory.
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }
                if (permitDto.BilingualF == "Y")
                {
                    // Base name follows Invoice_Fr_<account>.<year>.<code>.<sequence>.<timestamp>;
                    // the PDF suffix and the user id (empty when there is no session) are handed
                    // to getReportFileName to form the final path.
                    string fileName1 = OdowUtil.getReportFileName(directoryPath + "Invoice_Fr_" + accountNbr.ToString() + "." + PermitYear.ToString() + "." + PermitCode.ToString() + "." + supplementSeqNbr.ToString() + "." + timeStamp, ODOWConstants.CredentialFileSuffix.PDF, System.Web.HttpContext.Current.Session == null ? "" : ODOWSettings.SessionContext.getUserId());
                    crystalReport.Load(ODOWConstants.Urls.CrystalReports.PermitInvoiceReport_Fr);
                    fileName = fileName1;
                }
                else
                {
                    // Same naming pattern with the "Invoice_En_" prefix, paired with the English
                    // report template.
                    string fileName2 = OdowUtil.getReportFileName(directoryPath + "Invoice_En_" + accountNbr.ToString() + "." + PermitYear.ToString() + "." + PermitCode.ToString() + "." + supplementSeqNbr.ToString() + "." + timeStamp, ODOWConstants.CredentialFileSuffix.PDF, System.Web.HttpContext.Current.Session == null ? "" : ODOWSettings.SessionContext.getUserId());
                    crystalReport.Load(ODOWConstants.Urls.CrystalReports.PermitInvoiceReport);
                    fileName = fileName2;
                }
                // Each subreport is bound to the same dataset, as binding only the main report
                // does not feed its subreports.
                foreach (ReportDocument subreport in crystalReport.Subreports)
                {
                    subreport.SetDataSource(ds);
                }

                crystalReport.SetDataSource(ds);
                // Writes the PDF to the computed path; this name is what the method returns.
                crystalReport.ExportToDisk(ExportFormatType.PortableDocFormat, fileName);

                // Applied after export, so the file on disk is only protected once it is complete.
                AppUtil.protectPdfFile(fileName);
            }
            catch (Exception e)
            {
                // The log line includes the context's method values and the parameter map to
                // identify the failing permit.
                logger.fatal("Exception in PermitReport.generateInvoiceReport() -Data[" + GenUtil.Util.StringUtil.InvokeMethods(context) + "," + GenUtil.Util.StringUtil.GiveStringOfParas(parametersMap) + "]" + e.        Message, e);
                // Callers receive a BusinessException wrapping the original exception, never the
                // raw one.
                throw new BusinessException("Exception at PermitReport.generateInvoiceReport() : " + e.Message, e);
            }
            finally
            {
                // Runs on success and failure alike, releasing the Crystal report resources.
                AppUtil.reportDispose(crystalReport);
            }
            // Reached only when no exception occurred, so the returned name always points at the
            // exported PDF.
            return fileName;
        }
        #endregion
        /// <summary>
        /// Plain holder for the output mode value; nothing here interprets it.
        /// </summary>
        public int OutPutMode
		{
			set {outPutMode=value;}
			get{return outPutMode;}
		}

		/// <summary>
		/// Stores the printer name as given, null by default.
		/// </summary>
		public string PrinterName
		{
			set {printerName=value;}
			get {return printerName;}

		}

		/// <summary>
		/// Reads and writes faxNoForFax, null by default.
		/// </summary>
		public string FaxNo
		{
			set {faxNoForFax=value;}
			get{return faxNoForFax;}
		}

		/// <summary>
		/// Plain accessor over faxSubject with no validation.
		/// </summary>
		public string FaxSubject
		{
			set{faxSubject=value;}
			get{return faxSubject;}
		}

		/// <summary>
		/// Exposes the appErrors field directly, in both directions.
		/// </summary>
		public  GenUtil.Util.AppErrors IrpErrors
		{
			
			get{return appErrors;}

			set {appErrors=value;}
		}

	}
}
