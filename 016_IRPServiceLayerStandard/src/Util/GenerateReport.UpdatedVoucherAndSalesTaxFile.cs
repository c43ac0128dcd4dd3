/*
 * Builds IRP installment-payment voucher PDFs and a fixed-width sales tax batch file. Both voucher
 * methods load a DataSet schema from an XSD, fill one row in each of the fleet, account, fees,
 * report and user tables plus an invoice row, and pass the DataSet to
 * appUtil.reportLoadAndExportToDisk to render the voucher report as a PDF. They decide whether a
 * fleet is on an installment plan in the same way, and both write the shared _entInvoiceDto field,
 * which is then read for the invoice number. The sales tax method stamps the queried rows with a
 * new sequence number, re-reads them, writes header, detail and trailer lines, copies the file to
 * the SFTP folder and then inserts the header and trailer records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using GenDataLayer.Standard.Dao;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Resources;
using Utility.Standard.Dto;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;



namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {

        /// <summary>
        /// Returns the merged PDF path, or an empty string when the fleet does not qualify for
        /// installments or has no unpaid installment beyond plan 1. One voucher PDF is rendered per
        /// remaining installment, and those PDFs are then merged into one file.
        /// </summary>
        public string generateUpdatedVoucherReport(SessionContext context, SupplementDto supplementDto)
        {
            // These session values feed the address lookup and the file names; the fleet, vehicle
            // and invoice lookups use the keys on supplementDto instead.
            int accNbr = Convert.ToInt32(context.getAccountNumber());
            short fleetNbr = context.getFleetNumber();
            short expCC = context.getSupplementNbr();
            short expYY = context.getFleetExpCcYy();
            short expMM = context.getFleetExpMm();
            short suppNo = context.getSupplementNbr();
            try
            {
                logger.debug("Entering GenerateReport.generateVoucherReport()");

                // Creating the folder first means the PDF export below does not fail on a missing
                // directory.
                if (!Directory.Exists(ReportFolderPath.IRP.InvoicepdfReportFilePath))
                    Directory.CreateDirectory(ReportFolderPath.IRP.InvoicepdfReportFilePath);

                FleetDto fleet = null;
                DataSet ds = new DataSet();
                // The XSD supplies every table looked up by name below. Rows made with NewRow only
                // join a table when Rows.Add is called, so a row that is filled but never added is
                // left out of the report.
                ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                DataTable fleetData = ds.Tables["FleetInfo"];
                DataRow dr = fleetData.NewRow();

                DataTable dtAcct = ds.Tables["AccountInfo"];
                DataRow drAcct = dtAcct.NewRow();

                DataTable dtFeesProd = ds.Tables["FeesInfoProd"];
                DataRow drFeesProd = dtFeesProd.NewRow();

                DataTable width = ds.Tables["ReportInfo"];
                DataRow dr1 = width.NewRow();

                DataTable dtUsr = ds.Tables["UserInfo"];
                DataRow drUser = dtUsr.NewRow();

                String invoiceUpdatedReportFileName = "";
                Boolean isInstallmentPaymentPlan = false;

                SupplementDto suppDto = null;

                fleet = _fleetDao.fetchFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                List<VehicleSupplementDto> vehicles = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr).ToList();

                EntInvoiceDto entInvoiceDtoSupp = null;

                // Annual, logo, permanent and rental trailer fleets never use installments, so the
                // vehicle scan is skipped for them.
                if (StringUtil.equalsIgnoreCaseOr(fleet.FltType, CMVTrailerFleetTypes.Annual_Trailer_Fleet, CMVTrailerFleetTypes.Logo_Fleet_Type, CMVTrailerFleetTypes.Permanent_Trailer_Fleet, CMVTrailerFleetTypes.Rental_Trailer_Fleet))
                {
                    isInstallmentPaymentPlan = false;
                }
                else
                {
                    // For each vehicle, the supplement returned for its add record is checked. The
                    // first one with the installment payment option stops the loop, so suppDto
                    // holds that supplement. Without a match, suppDto is left as the last
                    // supplement examined and the flag stays false.
                    foreach (VehicleSupplementDto vehSupp in vehicles)
                    {
                        VehicleSupplementDto vehSuppWhereAdded =
                                _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(vehSupp.AccountNo, vehSupp.FleetNo, vehSupp.VehID);
                        suppDto = _iSupplementQueryService.getSupplement(vehSuppWhereAdded.AccountNo, vehSuppWhereAdded.FleetNo, vehSuppWhereAdded.FltExpYr, vehSuppWhereAdded.FltExpM, vehSuppWhereAdded.SuppNo);

                        if (suppDto.PaymentOption == PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE)
                        {
                            isInstallmentPaymentPlan = true;
                            break;
                        }
                    }
                }

                if (isInstallmentPaymentPlan)
                {

                    CdLocationDto cdLocation = null;
                    String officeId = string.Empty;

                    // Internal users take the office from the session; other users take the
                    // service location recorded on the supplement.
                    if (context.IsInternal)
                    {
                        officeId = context.OfficeId.Trim();
                    }
                    else
                    {
                        if (supplementDto != null) officeId = supplementDto.SrvcLocation.Trim();
                    }

                    if (StringUtil.isNotBlank(officeId))
                        cdLocation = _cdLocationDao.getCdLocationDto(officeId.Trim());

                    if (suppDto != null)
                    {
                        // _entInvoiceDto is a class field. It is set from the installment
                        // supplement and later supplies the invoice number, while
                        // entInvoiceDtoSupp, taken from the passed supplement, supplies the
                        // invoice date and the Payer suffix.
                        _entInvoiceDto = _entInvoiceDao.fetchInvDtls(suppDto.getInvoiceNbrInd(), "");
                        drUser["UserName"] = suppDto.CreateUserId;
                    }
                    if (supplementDto != null)
                    {
                        entInvoiceDtoSupp = _entInvoiceDao.fetchInvDtls(supplementDto.getInvoiceNbrInd(), "");
                    }

                    // The UserInfo row is only added when a location is found. Without one, the
                    // UserName set above never reaches the report.
                    if (cdLocation != null)
                    {
                        String userName = string.Empty;
                        // The county name is preferred; when it is null or empty, the location
                        // name is used instead.
                        if (cdLocation.CntyName == null || cdLocation.CntyName == string.Empty)
                            userName = cdLocation.LocName;
                        else
                            userName = cdLocation.CntyName;

                        drUser["UserName"] = userName;
                        drUser["Street"] = cdLocation.Address;
                        drUser["City"] = cdLocation.City;
                        drUser["Jurisdiction"] = cdLocation.Jur;
                        drUser["Zipcode"] = appUtil.convertZipCode(cdLocation.PostCd, cdLocation.Jur);
                        drUser["PhoneNo."] = cdLocation.PhoneNo;
                        dtUsr.Rows.Add(drUser);
                    }

                    String phoneNoAfterFormat = string.Empty;
                    String address = string.Empty;


                    // The "P" address is the default, and the "M" address replaces it whenever one
                    // exists.
                    AddressDto addr = _addressDao.getAddress(accNbr, "P", "I", fleetNbr, expYY);
                    AddressDto alternateAddress = _addressDao.getAddress(accNbr, "M", "I", fleetNbr, expYY);
                    if (alternateAddress != null)
                        addr = alternateAddress;

                    // The chosen address's Line1 goes to PhAddr1. PhAddr2 holds city, jurisdiction
                    // and formatted zip, joined by two spaces.
                    phoneNoAfterFormat = addr.Line1;
                    address = addr.CityDesc + "  " + addr.JUR + "  " + appUtil.convertZipCode(addr.ZIP, addr.JUR);

                    drAcct["AccountInfoCan"] = fleet.getAccountNbr();
                    drAcct["PhAddr1"] = phoneNoAfterFormat;
                    drAcct["PhAddr2"] = address;
                    drAcct["Key1"] = "Y";
                    // Intrastate CMV fleets are labelled "Full Fee"; every other fleet type is
                    // labelled "IRP".
                    drAcct["CVOR"] = StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) ? "Full Fee" : "IRP";
                    dtAcct.Rows.Add(drAcct);

                    // The fleet number is zero-padded to three digits, so 7 becomes "007".
                    dr["FleetNo"] = fleet.getFleetNbr().ToString("000");
                    dr["SuppNo"] = supplementDto.getSuppNbr();
                    dr["RegYear"] = fleet.FltExpYear;
                    dr["RegName"] = fleet.RegistrantName;
                    fleetData.Rows.Add(dr);

                    String prompt = "";
                    prompt = irpSettings.WaterMarkTxt;
                    dr1["watermark"] = prompt;
                    width.Rows.Add(dr1);

                    List<McsPaymentPlanDto> mcsPaymentPlanDtoList = new List<McsPaymentPlanDto>();
                    // Plans are fetched with the installment supplement's keys, not with the keys
                    // of the supplement that was passed in.
                    List<McsPaymentPlanDto> mcsPaymentPlanDtos = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos(suppDto.AccountNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.FltNbr, suppDto.SuppNbr);
                    foreach (McsPaymentPlanDto mcsPaymentPlan in mcsPaymentPlanDtos)
                    {
                        // Paid plans and plan 1 are dropped. For example, plans 1 to 4 with plan 2
                        // paid leave plans 3 and 4.
                        if (mcsPaymentPlan.PayPlanStatus.Trim() != Constants.InvoiceStatus.PAID && mcsPaymentPlan.PlanNo != 1)
                        {
                            mcsPaymentPlanDtoList.Add(mcsPaymentPlan);
                        }
                    }

                    // An empty fees row is added so that the FeesInfoProd table holds exactly one
                    // row.
                    dtFeesProd.Rows.Add(drFeesProd);

                    List<String> pdfFiles = new List<String>();

                    String mergedPdfFilePath = irpSettings.MergeFilePath;

                    int mcsPaymentDtoCount = mcsPaymentPlanDtoList.Count;

                    string performDate = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");

                    // i counts from 1 through the filtered list, so the Q number in the file name
                    // is a position in that list, not the plan number. With plans 3 and 4 left,
                    // the files are Q1 and Q2, while Key1 shows 3 and 4.
                    for (int i = 1; i <= mcsPaymentDtoCount; i++)
                    {
                        // InvoiceInfo is emptied on each pass so that each PDF carries only its
                        // own installment row. The other tables keep their single rows across
                        // passes.
                        ds.Tables["InvoiceInfo"].Clear();

                        DataTable invoiceData = ds.Tables["InvoiceInfo"];
                        DataRow dr2 = invoiceData.NewRow();

                        Int16 paymentPlanNo = Convert.ToInt16(i);

                        McsPaymentPlanDto mcsPaymentPlanDto = mcsPaymentPlanDtoList[i - 1];

                        dr2["InvoiceNo"] = _entInvoiceDto.getInvoiceNo();


                        dr2["InvoiceDt"] = StringUtil.DateToString(entInvoiceDtoSupp.getInvoiceDt());
                        dr2["Commend"] = fleet.FltEffDate.ToString("MM/yyyy");
                        dr2["IsQuaterlyPay"] = _iCodeTableQueryService.getCodeTableDesc("YES&NO", suppDto.QuatPaymF, context.UserLanguagePref);
                        // The amount printed is the amount due less the credit, so 500.00 due with
                        // 120.00 credit prints "380.00".
                        decimal totalPmtProcessor = mcsPaymentPlanDto.AmountDue - mcsPaymentPlanDto.CreditM;
                        dr2["Processor"] = totalPmtProcessor.ToString();

                        // The timestamp is refreshed on each pass with milliseconds, which keeps
                        // the PDF names apart within one run.
                        performDate = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                        String pdfName = "Installment_Voucher_Q" + i.ToString() + "_" + accNbr.ToString() + "." + fleetNbr.ToString() + "." + expYY.ToString() + "." + fleet.getFltExpMonth().ToString() + "." + suppNo.ToString() + "." + performDate;
                        pdfName = appUtil.getReportFileName(pdfName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                        String physicalPath = ReportFolderPath.IRP.InvoicepdfReportFilePath + pdfName;

                        dr2["Key1"] = mcsPaymentPlanDto.PlanNo.ToString();
                        dr2["PaidDate"] = StringUtil.DateToString(mcsPaymentPlanDto.PayDueDate);
                        // Payer joins the account number, the effective date as MMyy, the plan
                        // number and the supplement invoice date as MMddyy with hyphens; account
                        // 12345 with plan 3 gives "12345-MMyy-3-MMddyy".
                        dr2["Payer"] = fleet.getAccountNbr().ToString() + "-" + fleet.FltEffDate.ToString("MMyy") + "-" + mcsPaymentPlanDto.PlanNo.ToString() + "-" + entInvoiceDtoSupp.getInvoiceDt().ToString("MMddyy");
                        invoiceData.Rows.Add(dr2);

                        // Renders the voucher report from the current DataSet contents to a PDF at
                        // physicalPath.
                        appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.VoucherReport,
                            ds, string.Empty, string.Empty, physicalPath, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, null, null);

                        printReport(physicalPath, AppResources.hdrInvoiceDetails, context);
                        // The paths are collected in loop order, and that order becomes the page
                        // order of the merged file.
                        pdfFiles.Add(physicalPath);
                    }

                    // Merging only happens when at least one voucher was written; otherwise the
                    // method returns an empty string.
                    if (mcsPaymentDtoCount > 0)
                    {
                        performDate = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                        String mergedPdfName = "Invoice_Voucher_" + accNbr.ToString() + "." + fleetNbr.ToString() + "." + expYY.ToString() + "." + fleet.getFltExpMonth().ToString() + "." + suppNo.ToString() + "." + performDate;
                        mergedPdfName = appUtil.getReportFileName(mergedPdfName, Constants.CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                        invoiceUpdatedReportFileName = appUtil.mergePdfFiles(pdfFiles, mergedPdfFilePath, mergedPdfName, false);
                    }
                }

                return invoiceUpdatedReportFileName;

            }
            catch (Exception ex)
            {
                // The error is logged and rethrown wrapped, with the original exception kept as
                // the inner exception.
                logger.fatal("Exception in GenerateReport.generateUpdatedVoucherReport()." + ex.Message, ex);
                throw new Exception("Exception at GenerateReport.generateUpdatedVoucherReport() : " + ex.Message, ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Renders one voucher for the given payment plan into a folder named by dateForFolder and
        /// returns its path. The path is returned even when the fleet does not qualify, in which
        /// case no file is written and nothing is added to VoucherReportsForInstallmentNotice.
        /// </summary>
        public string generateVoucherReportInstallmentPlanPaymentNotice(SessionContext context, string dateForFolder, DateTime Rundate, McsPaymentPlanDto paymentPlanDto)
        {
            // All keys come from the payment plan record rather than from the session.
            int accNbr = paymentPlanDto.AccountNbr;
            short fleetNbr = paymentPlanDto.FlNbr;
            short expCC = paymentPlanDto.SupNbr;
            short expYY = paymentPlanDto.FlExpCcyy;
            short expMM = paymentPlanDto.FlExpMm;
            short suppNo = paymentPlanDto.SupNbr;
            try
            {
                logger.debug("Entering GenerateReport.generateVoucherReport()");

                if (!Directory.Exists(ReportFolderPath.IRP.InvoicepdfReportFilePath))
                    Directory.CreateDirectory(ReportFolderPath.IRP.InvoicepdfReportFilePath);

                FleetDto fleet = null;
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                DataTable fleetData = ds.Tables["FleetInfo"];
                DataRow dr = fleetData.NewRow();

                DataTable dtAcct = ds.Tables["AccountInfo"];
                DataRow drAcct = dtAcct.NewRow();

                DataTable dtFeesProd = ds.Tables["FeesInfoProd"];
                DataRow drFeesProd = dtFeesProd.NewRow();

                DataTable width = ds.Tables["ReportInfo"];
                DataRow dr1 = width.NewRow();

                DataTable dtUsr = ds.Tables["UserInfo"];
                DataRow drUser = dtUsr.NewRow();

                Boolean isInstallmentPaymentPlan = false;

                SupplementDto suppDto = null;

                short paymentPlanNo = paymentPlanDto.PlanNo;
                string performDate = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");

                fleet = _fleetDao.fetchFleet(paymentPlanDto.AccountNbr, paymentPlanDto.FlNbr, paymentPlanDto.FlExpCcyy, paymentPlanDto.FlExpMm);
                List<VehicleSupplementDto> vehicles = _iVehicleQueryService.fetchVehicleSuppDetails(paymentPlanDto.AccountNbr, paymentPlanDto.FlNbr, paymentPlanDto.FlExpCcyy, paymentPlanDto.FlExpMm, paymentPlanDto.SupNbr).ToList();

                // The name is built before the installment check. Here the Q number is the plan's
                // own PlanNo, unlike the position index used in generateUpdatedVoucherReport.
                String pdfName = "Installment_Voucher_Q" + paymentPlanNo.ToString() + "_" + accNbr.ToString() + "." + fleetNbr.ToString() + "." + expYY.ToString() + "." + fleet.getFltExpMonth().ToString() + "." + suppNo.ToString() + "." + performDate;
                pdfName = appUtil.getReportFileName(pdfName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                // Each run date gets its own subfolder under the notice folder, created on demand.
                String path = ReportFolderPath.IRP.InstallmentPlanNoticeVoucherFilePath + dateForFolder + "\\";
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                String physicalPath = path + pdfName;

                // Uses the same trailer-fleet exclusion and first-installment-supplement scan as
                // generateUpdatedVoucherReport.
                if (StringUtil.equalsIgnoreCaseOr(fleet.FltType, CMVTrailerFleetTypes.Annual_Trailer_Fleet, CMVTrailerFleetTypes.Logo_Fleet_Type, CMVTrailerFleetTypes.Permanent_Trailer_Fleet, CMVTrailerFleetTypes.Rental_Trailer_Fleet))
                {
                    isInstallmentPaymentPlan = false;
                }
                else
                {
                    foreach (VehicleSupplementDto vehSupp in vehicles)
                    {
                        VehicleSupplementDto vehSuppWhereAdded =
                                _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(vehSupp.AccountNo, vehSupp.FleetNo, vehSupp.VehID);
                        suppDto = _iSupplementQueryService.getSupplement(vehSuppWhereAdded.AccountNo, vehSuppWhereAdded.FleetNo, vehSuppWhereAdded.FltExpYr, vehSuppWhereAdded.FltExpM, vehSuppWhereAdded.SuppNo);

                        if (suppDto.PaymentOption == PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE)
                        {
                            isInstallmentPaymentPlan = true;
                            break;
                        }
                    }
                }

                if (isInstallmentPaymentPlan)
                {

                    if (suppDto != null)
                    {
                        _entInvoiceDto = _entInvoiceDao.fetchInvDtls(suppDto.getInvoiceNbrInd(), "");
                        drUser["UserName"] = suppDto.CreateUserId;
                    }

                    drAcct["AccountInfoCan"] = fleet.getAccountNbr();
                    // PhAddr1 carries the application URL for email notification, and PhAddr2 is
                    // left unset in this notice layout.
                    drAcct["PhAddr1"] = utilSettings.AppUrlPathForEmailNotification;
                    drAcct["Key1"] = "Y";
                    drAcct["CVOR"] = StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) ? "Full Fee" : "IRP";
                    dtAcct.Rows.Add(drAcct);

                    // No SuppNo is written to the fleet row in this variant.
                    dr["FleetNo"] = fleet.getFleetNbr().ToString("000");
                    dr["RegYear"] = fleet.FltExpYear;
                    dr["RegName"] = fleet.RegistrantName;
                    fleetData.Rows.Add(dr);

                    String prompt = "";
                    prompt = irpSettings.WaterMarkTxt;
                    dr1["watermark"] = prompt;
                    width.Rows.Add(dr1);

                    dtFeesProd.Rows.Add(drFeesProd);

                    String mergedPdfFilePath = irpSettings.MergeFilePath;

                    // The DataSet is new on each call, so this clear leaves an empty table before
                    // the single installment row is added.
                    ds.Tables["InvoiceInfo"].Clear();

                    DataTable invoiceData = ds.Tables["InvoiceInfo"];
                    DataRow dr2 = invoiceData.NewRow();

                    McsPaymentPlanDto mcsPaymentPlanDto = paymentPlanDto;

                    dr2["InvoiceNo"] = _entInvoiceDto.getInvoiceNo();

                    // Both the invoice date and the Payer date suffix use Rundate, not the invoice
                    // record's date.
                    dr2["InvoiceDt"] = StringUtil.DateToString(Rundate);
                    dr2["Commend"] = fleet.FltEffDate.ToString("MM/yyyy");
                    dr2["IsQuaterlyPay"] = _iCodeTableQueryService.getCodeTableDesc("YES&NO", suppDto.QuatPaymF, context.UserLanguagePref);
                    // The amount is the amount due less the credit, computed the same way as in
                    // generateUpdatedVoucherReport.
                    decimal totalPmtProcessor = mcsPaymentPlanDto.AmountDue - mcsPaymentPlanDto.CreditM;
                    dr2["Processor"] = totalPmtProcessor.ToString();

                    dr2["Key1"] = mcsPaymentPlanDto.PlanNo.ToString();
                    dr2["PaidDate"] = StringUtil.DateToString(mcsPaymentPlanDto.PayDueDate);
                    dr2["Payer"] = fleet.getAccountNbr().ToString() + "-" + fleet.FltEffDate.ToString("MMyy") + "-" + mcsPaymentPlanDto.PlanNo.ToString() + "-" + Rundate.ToString("MMddyy");

                    invoiceData.Rows.Add(dr2);

                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.VoucherReport,
                        ds, string.Empty, string.Empty, physicalPath, false, Utility.Standard.Vo.ExportFormatType.PortableDocFormat, null, null);

                    // Only paths of PDFs that were actually rendered are added to this shared
                    // list.
                    VoucherReportsForInstallmentNotice.Add(physicalPath);
                }
                return physicalPath;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateVoucherReportInstallmentPlanPaymentNotice()." + ex.Message, ex);
                throw new Exception("Exception at GenerateReport.generateVoucherReportInstallmentPlanPaymentNotice() : " + ex.Message, ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Writes the sales tax batch file for the date range, stores a copy in the SFTP folder and
        /// returns the copy's path. recordCount receives the number of detail lines written.
        /// </summary>
        public string GeneratetaxfileforSalestax(DateTime startDate, DateTime enddate, SessionContext context, ref int recordCount)
        {


            // Output goes into a per-day folder named dd-MM-yyyy.
            string physicalPath = Constants.ReportFolderPath.IRP.SalestaxBatchProcessFilePath + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            string sftppath = Constants.ReportFolderPath.IRP.SalesTaxBatchProcessFilePathSFTP;
            List<McsIrSalesTaxDto> listMcsIrSalesTaxDto = _mcsIrSalesTaxDao.getMcsIrSalesTaxDtoS(startDate, enddate);
            List<McsIrSalesTaxDto> listMcsIrSalesTaxDtoUpdated = new List<McsIrSalesTaxDto>();
            McsSalesBatchHeaderDefDto mcsSalesBatchHeaderDefDto = new McsSalesBatchHeaderDefDto();
            McsSalesBatchTrailerDefDto Setmcssalesbatchtrailerdefdto = new McsSalesBatchTrailerDefDto();
            // Each branch yields one more than the stored maximum (41 becomes 42, and 0 becomes
            // 1), so the new batch gets the next sequence number.
            int seqnbr = _mcsSalesBatchHeaderDefDao.getMaxSeqNbr();
            int Fnumber = _mcsSalesBatchHeaderDefDao.getMaxRunNo();
            if (seqnbr != 0)
            {
                seqnbr = seqnbr + 1;
            }
            else
            {
                seqnbr = 1;
            }
            mcsSalesBatchHeaderDefDto.SeqNbr = seqnbr;
            // The run number likewise steps one past the highest recorded run.
            mcsSalesBatchHeaderDefDto.RunNumber = Fnumber + 1;
            // Record ids mark the line kind: 1 for the header, 2 for detail lines and 9 for the
            // trailer.
            mcsSalesBatchHeaderDefDto.RecordId = 1;
            mcsSalesBatchHeaderDefDto.SystemDt = StringUtil.ConvertToDateTime(DateTime.Now.Date);
            mcsSalesBatchHeaderDefDto.StartDt = StringUtil.ConvertToDateTime(startDate);
            mcsSalesBatchHeaderDefDto.EndDt = StringUtil.ConvertToDateTime(enddate);
            mcsSalesBatchHeaderDefDto.FileId = "SALELOGS";
            mcsSalesBatchHeaderDefDto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
            mcsSalesBatchHeaderDefDto.LastUpdUserid = context.UserId;
            if (listMcsIrSalesTaxDto.Count > 0)
            {
                // Each row in range is updated in the database with record id 2 and the new
                // sequence number before any file line is written.
                foreach (McsIrSalesTaxDto mcsIrSalesTaxDto in listMcsIrSalesTaxDto)
                {
                    mcsIrSalesTaxDto.RecordId = 2;
                    mcsIrSalesTaxDto.SeqNbr = mcsSalesBatchHeaderDefDto.SeqNbr;
                    listMcsIrSalesTaxDtoUpdated.Add(mcsIrSalesTaxDto);
                    _mcsIrSalesTaxDao.updateMcsIrSalesTaxDto(mcsIrSalesTaxDto);
                }

            }
            // The detail lines are written from this second read of the same range, not from the
            // list updated above.
            List<McsIrSalesTaxDto> listMcsIrSalesTaxDtoDat = _mcsIrSalesTaxDao.getMcsIrSalesTaxDtoS(startDate, enddate);
            int datCount = listMcsIrSalesTaxDtoDat.Count;

            if (!Directory.Exists(physicalPath))
                Directory.CreateDirectory(physicalPath);

            if (!Directory.Exists(sftppath))
                Directory.CreateDirectory(sftppath);
            // The file name uses the 24-hour clock (HH), so runs twelve hours apart on the same
            // day get different names.
            string path = physicalPath + "SalesTaxInfo_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".txt";
            // The SFTP copy always has the same name and is overwritten on each run.
            string sftppath_ = sftppath + "SalesTaxInfo.txt";
            using (StreamWriter writer = new StreamWriter(path))
            {
                // The header uses padded widths of 1, 9, 9, 10, 10, 10 and 8. Run number and
                // sequence are zero-padded, so run 7 is written as "000000007", and the three
                // dates are written as yyyy/MM/dd.
                string header = StringUtil.rightPad(mcsSalesBatchHeaderDefDto.RecordId.ToString(), 1) + StringUtil.leftPad(mcsSalesBatchHeaderDefDto.RunNumber.ToString(), 9, '0') + StringUtil.leftPad(mcsSalesBatchHeaderDefDto.SeqNbr.ToString(), 9, '0') + StringUtil.rightPad(mcsSalesBatchHeaderDefDto.SystemDt.ToString("yyyy/MM/dd"), 10) + StringUtil.rightPad(mcsSalesBatchHeaderDefDto.StartDt.ToString("yyyy/MM/dd"), 10) + StringUtil.rightPad(mcsSalesBatchHeaderDefDto.EndDt.ToString("yyyy/MM/dd"), 10) + StringUtil.rightPad(mcsSalesBatchHeaderDefDto.FileId.ToString(), 8);
                writer.WriteLine(header);
                foreach (McsIrSalesTaxDto mcsIrSalesTaxDto in listMcsIrSalesTaxDtoDat)
                {

                    string selnr = "-";
                    string RIN = "";
                    string Fleettype = "";
                    string LCSVEHSTATElen = "";
                    // Body type "BU" maps to fleet type "BUS"; any other body type maps to "COM".
                    if (mcsIrSalesTaxDto.LcsBodyType.Equals("BU"))
                    {
                        Fleettype = "BUS";
                    }
                    else
                    {
                        Fleettype = "COM";
                    }
                    // A seller RIN of zero becomes a blank, which is later written as nine spaces;
                    // any other RIN is zero-padded to nine digits.
                    if (mcsIrSalesTaxDto.SellerRin == 0)
                    {
                        RIN = " ";
                    }
                    else
                    {
                        RIN = mcsIrSalesTaxDto.SellerRin.ToString();
                    }
                    mcsIrSalesTaxDto.PurchLoc = mcsIrSalesTaxDto.PurchLoc.Trim();
                    // "OT" is written as "OT" followed by three spaces. Otherwise, the last two
                    // characters are kept behind "CA-", so "XYZ" becomes "CA-YZ". A value shorter
                    // than two characters leaves the field empty.
                    if (StringUtil.equalsIgnoreCase(mcsIrSalesTaxDto.PurchLoc, "OT"))
                    {
                        LCSVEHSTATElen = "OT   ";
                    }
                    else if (mcsIrSalesTaxDto.PurchLoc.Length >= 2)
                    {
                        LCSVEHSTATElen = "CA-" + mcsIrSalesTaxDto.PurchLoc.Substring(mcsIrSalesTaxDto.PurchLoc.Length - 2);

                    }
                    // "I" is rewritten to "N" on the record itself before the line is built. Later
                    // in the line, "R" is written as "H" and every other value is written as "R".
                    if (StringUtil.equalsIgnoreCase(mcsIrSalesTaxDto.HstSalesTypeInd, "I"))
                    {
                        mcsIrSalesTaxDto.HstSalesTypeInd = "N";
                    }
                    // Amounts lose their decimal point and are then zero-padded to eight
                    // characters, so 1234.50 becomes "00123450". A blank lease flag becomes "N", a
                    // blank MV number becomes eight zeros and a blank GL code becomes "000". MV1
                    // maps to "MV", MV2 to "MX" and anything else to two spaces. A fixed "000"
                    // comes before the location field, and the supplement effective date appears
                    // twice, as yyyyMMdd padded to ten characters.
                    string detail = StringUtil.rightPad(mcsIrSalesTaxDto.RecordId.ToString(), 1) + StringUtil.rightPad(mcsIrSalesTaxDto.HstSalesTypeInd.ToString(), 1) + StringUtil.leftPad(mcsIrSalesTaxDto.OfficeId.ToString(), 3, '0') + StringUtil.rightPad(mcsIrSalesTaxDto.OperatorId.ToString(), 1) + StringUtil.leftPad(mcsIrSalesTaxDto.Vin.ToString(), 17, ' ') + StringUtil.rightPad(mcsIrSalesTaxDto.MakeInd.ToString(), 4) + StringUtil.rightPad(mcsIrSalesTaxDto.ModelInd.ToString(), 3) + StringUtil.rightPad(mcsIrSalesTaxDto.VehCcyy.ToString(), 4) + StringUtil.rightPad(mcsIrSalesTaxDto.FuelTypeInd.ToString(), 1) + StringUtil.rightPad(mcsIrSalesTaxDto.LcsBodyType.ToString(), 2) + StringUtil.rightPad(Fleettype.ToString(), 3) + StringUtil.rightPad(mcsIrSalesTaxDto.LcsVehicleStatus.ToString(), 3)
                              + StringUtil.rightPad((StringUtil.isBlank(mcsIrSalesTaxDto.LeaseInd.ToString())) ? "N" : mcsIrSalesTaxDto.LeaseInd.ToString(), 1)
                              + StringUtil.rightPad(mcsIrSalesTaxDto.PlateNbr.ToString(), 12, ' ') + StringUtil.rightPad(mcsIrSalesTaxDto.SupEffDt.ToString("yyyyMMdd"), 10)
                              + StringUtil.leftPad(" ", 1)
                              + StringUtil.leftPad(mcsIrSalesTaxDto.SellPrice.ToString().Replace(".", ""), 8, '0') + StringUtil.leftPad(mcsIrSalesTaxDto.TaxAmt.ToString().Replace(".", ""), 8, '0')
                              + StringUtil.rightPad((StringUtil.isBlank(mcsIrSalesTaxDto.MvNbr.ToString()) ? "00000000" : mcsIrSalesTaxDto.MvNbr.ToString()), 8)
                              + StringUtil.rightPad((StringUtil.equalsIgnoreCase(mcsIrSalesTaxDto.MvType.Trim(), "MV1")) ? "MV" : (StringUtil.equalsIgnoreCase(mcsIrSalesTaxDto.MvType.Trim(), "MV2")) ? "MX" : "", 2)
                              + StringUtil.rightPad(mcsIrSalesTaxDto.SalesTaxRsn.ToString(), 2) + StringUtil.leftPad(mcsIrSalesTaxDto.BuyerRin.ToString(), 9, '0') + StringUtil.rightPad(mcsIrSalesTaxDto.BuyerRegTypeInd.ToString(), 1) + StringUtil.rightPad(mcsIrSalesTaxDto.BuyerName.ToString(), 50) + StringUtil.rightPad(mcsIrSalesTaxDto.BuyerAddr.ToString(), 40) + StringUtil.rightPad(mcsIrSalesTaxDto.BuyerPostcode.ToString(), 6) + (RIN.Trim() == "" ? StringUtil.leftPad("", 9, ' ') : StringUtil.leftPad(RIN.Trim(), 9, '0')) + StringUtil.rightPad(mcsIrSalesTaxDto.SellerRegTypeInd.ToString(), 1) + StringUtil.rightPad(mcsIrSalesTaxDto.SellerName.ToString(), 50) + StringUtil.rightPad(mcsIrSalesTaxDto.SellerAddr.ToString(), 40) + StringUtil.rightPad(mcsIrSalesTaxDto.SellerPostcode.ToString(), 6)
                              + StringUtil.leftPad(mcsIrSalesTaxDto.TaxRateInd.ToString(), 2, '0') + "000" + LCSVEHSTATElen +
                              StringUtil.leftPad((StringUtil.isBlank(mcsIrSalesTaxDto.GlCode.ToString()) ? "000" : mcsIrSalesTaxDto.GlCode.ToString()), 3, '0')
                              + StringUtil.leftPad((mcsIrSalesTaxDto.HstSalesTypeInd.ToString().Equals("R")) ? "H" : "R", 1) + StringUtil.leftPad(mcsIrSalesTaxDto.HstBuyerDealerNbr.ToString(), 8, '0') + StringUtil.leftPad(mcsIrSalesTaxDto.HstBuyerDealerOvrNbr.ToString(), 7, '0') + StringUtil.leftPad(mcsIrSalesTaxDto.HstSellDealerNbr.ToString(), 8, '0') + StringUtil.leftPad(mcsIrSalesTaxDto.HstSellDealerOvrNbr.ToString(), 7, '0') + StringUtil.rightPad(mcsIrSalesTaxDto.SupEffDt.ToString("yyyyMMdd"), 10, ' ');
                    writer.WriteLine(detail);
                }
                // The trailer shares the header's sequence number so that the two records can be
                // matched.
                Setmcssalesbatchtrailerdefdto.SeqNbr = mcsSalesBatchHeaderDefDto.SeqNbr;
                recordCount = listMcsIrSalesTaxDtoDat.Count;
                // The trailer count includes the header and the trailer themselves, so 10 details
                // are written as "000000012".
                Setmcssalesbatchtrailerdefdto.RecordCount = listMcsIrSalesTaxDtoDat.Count + 2;
                Setmcssalesbatchtrailerdefdto.RecordId = 9;
                Setmcssalesbatchtrailerdefdto.LastUpdTs = StringUtil.ConvertToDateTime(DateTime.Now);
                Setmcssalesbatchtrailerdefdto.LastUpdUserid = context.UserId;
                string trailer = StringUtil.rightPad(Setmcssalesbatchtrailerdefdto.RecordId.ToString(), 1) + StringUtil.leftPad(Setmcssalesbatchtrailerdefdto.RecordCount.ToString(), 9, '0');
                writer.WriteLine(trailer);
                // Closing here flushes the file before it is copied below.
                writer.Close();

                // The header and trailer rows are inserted only after the file has been written
                // and copied. If the copy fails, they are not inserted, although the detail rows
                // were already updated.
                File.Copy(path, sftppath_, true);
                _mcsSalesBatchHeaderDefDao.insertMcsSalesBatchHeaderDefDto(mcsSalesBatchHeaderDefDto);
                _mcsSalesBatchTrailerDefDao.insertMcsSalesBatchTrailerDefDto(Setmcssalesbatchtrailerdefdto);
                // The SFTP copy's path is returned, not the path of the dated file.
                return sftppath_;
            }
        }
    }
}
