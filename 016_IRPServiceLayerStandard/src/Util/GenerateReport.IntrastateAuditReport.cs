/*
 * Builds the intrastate audit report as a PDF and returns its path, along with small helpers for
 * sorting, summing and naming report data. generateIntrastateAuditReport reads the fleet, account,
 * client and supplement, picks a display address, counts vehicles by body style, and fills the
 * ReportInfo, FleetInfo, AccountInfo, VehicleInfo and InvoiceInfo tables of a DataSet built from
 * an XSD schema. It adds one fee row per audited vehicle and, when enabled, installment fee rows,
 * then exports the DataSet through the AuditInvJurCMV template and writes the PDF page count back
 * through the ref parameter. The helpers share the injected DAOs, utilSettings and the _fleetDto
 * field with the rest of the partial class.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Vo;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Errorcorrection;
using IRPDataLayer.ErrorCorrection.Dao;
using System.Linq;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        // Added For Intrastate audit Report 
        public string generateIntrastateAuditReport(SessionContext irpSessionContext, ref int totalNoOfPages)
        {
            int accountNumber = irpSessionContext.getAccountNumber();
            short fleetNumber = irpSessionContext.getFleetNumber();
            short fleetExpMm = irpSessionContext.getFleetExpMm();
            short fleetExpCcYy = irpSessionContext.getFleetExpCcYy();
            short supplementNbr = irpSessionContext.getSupplementNbr();
            int corUid = irpSessionContext.getCorUid();
            string suppNo = "";
            string filePath = "";
            SupplementDto supplementDto = null;
            AccountDto accountDto = null;
            EntClientDto clientDto = null;
            // The fleet lookup and FRP check run before the try, so a failure here reaches the
            // caller unlogged and unwrapped. _fleetDto is a shared field that later lines read for
            // dates, names and TIN.
            _fleetDto = _iFleetQueryService.getFleet(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm);
            bool isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(_fleetDto);
            string zipCode = "";

            try
            {
                accountDto = _iAccountQueryService.getAccount(accountNumber);
                clientDto = _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can);
                supplementDto = _iSupplementQueryService.getSupplement(accountNumber, fleetNumber, fleetExpCcYy,
                    fleetExpMm, supplementNbr);

                string pdfPath = Constants.ReportFolderPath.IRP.AuditReportpdfFilePath;
                string pdfReportFileDateTimeFormat =
                    DateTime.Now.ToString(".MM.dd.yyyy.HH.mm.ss");
                
                DataSet dataSet = new DataSet();
                // The name is built from the timestamp format above, so every run writes a new
                // file, ending in the pattern ".MM.dd.yyyy.HH.mm.ss.pdf".
                string pdfFileName = "Intrastate Audit Report" + pdfReportFileDateTimeFormat + ".pdf";

                DateTime fleetExpDate = new DateTime(_fleetDto.FltExpYear, _fleetDto.FltExpMonth, _fleetDto.FltExpDay);
                DateTime mileagePeriodFrom = DateTime.MinValue;
                DateTime mileagePeriodTo = DateTime.MinValue;
                // The mileage period bounds come back through the ref arguments and later fill the
                // PaidDate and Key1 columns of InvoiceInfo.
                _iMileageQueryService.setMileagePeriod(fleetExpDate, ref mileagePeriodFrom, ref mileagePeriodTo);

                string attention = string.Empty;
                string addressLine1 = "";
                string addressLine2 = "";
                string addressLine3 = "";
                EntClientAddressDto mailingAddressDto = null,
                    physicalAddressDto = null,
                    addressDtoToDisplay = null;

                // set the percentage of amount of number of records to bill if not 100
                int percentAssessed = 0;
                if (clientDto.address != null)
                {
                    mailingAddressDto = clientDto.address.Find(a => a.addrType.Equals("M"));
                    // Find returns null when a client address list has no "P" entry, as it does
                    // on the line above when there is no "M" entry, instead of throwing.
                    physicalAddressDto = clientDto.address.Find(a => a.addrType.Equals("P"));
                }
                // The mailing address wins only when its first line has text. Otherwise the
                // physical address is used, and the attention line stays empty because it is only
                // taken from the mailing address.
                if (mailingAddressDto != null && !mailingAddressDto.addrlineOne.isEmptyTrim())
                {
                    if (mailingAddressDto.AttnTo != null && StringUtil.isNotBlank(mailingAddressDto.AttnTo))
                        attention = AppResources.lblAttn + mailingAddressDto.AttnTo;
                    addressDtoToDisplay = mailingAddressDto;
                }
                else
                {
                    addressDtoToDisplay = physicalAddressDto;
                }
                // If the client has neither a usable mailing address nor a physical address,
                // addressDtoToDisplay is null here, and the resulting exception is logged and
                // wrapped by the catch below.
                addressLine1 = addressDtoToDisplay.addrlineOne;
                addressLine2 = addressDtoToDisplay.addrlineTwo;
                addressLine3 = addressDtoToDisplay.city + " " + addressDtoToDisplay.juris + "  " + appUtil.convertZipCode(addressDtoToDisplay.zip, addressDtoToDisplay.juris);
                zipCode = addressDtoToDisplay.zip;
                string path = Utility.Standard.Util.Constants.ReportFolderPath.IRP.AuditReportpdfFilePath;
                // The barcode image name joins the account, fleet number and supplement number
                // with dots and adds a second-resolution timestamp. For example, account 12345,
                // fleet 1 and supplement 3 give "IntrastateAuditReport__AddressBarcode12345.1.3."
                // followed by the timestamp and ".jpg".
                string fileName = "IntrastateAuditReport__AddressBarcode" + accountNumber.ToString() + "." + supplementDto.FltNbr.ToString() + "." + supplementDto.SuppNbr.ToString() + "." + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg";
                var mcsIrClientAuditPercentDto = _mcsIrClientAuditPercentDao.getMcsIrClientAuditPercentDto(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr);
                if (mcsIrClientAuditPercentDto != null) {
                    percentAssessed = mcsIrClientAuditPercentDto.PercentAssessed;
                }
                List<McsIrAuditFeeAdjustmentDto> feeAdjustmentDtos = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr);
                List<CorrectionVehicleFeeDto> correctionVehicleFeeDtos = _correctionVehicleFeeDao.getCorrectionVehicleFeeDtos(accountNumber, fleetNumber, supplementDto.UId);
                int tractorTotalCount = 0, truckTotalCount = 0, tractorTruckTotalCount = 0, busTotalCount = 0, specialTrailerTotalCount = 0, publicTotalCount = 0, otherTotalCount = 0;
                // The setting is compared case-insensitively. "Y" counts correction vehicle rows
                // of supplement 0 and labels the supplement "0". Any other value counts vehicle
                // supplement rows through getCountOnBodyStyle with -1 and labels the report with a
                // supplement range.
                if (irpSettings.AuditZeroSupplementOnly.equalsIgnoreCase("Y"))
                {
                    // The tractor count covers two body style codes, "TR" and "TT", in one query.
                    // Each of the other counts covers a single code.
                    List<CorrectionVehicleSupplementDto> tractorTotalCountVehs = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)0, supplementDto.getUId(), new string[] { "TR", "TT" });
                    List<CorrectionVehicleSupplementDto> truckTotalCountVehs = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)0, supplementDto.getUId(), new string[] { "TK" });
                    List<CorrectionVehicleSupplementDto> busTotalCountVehs = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)0, supplementDto.getUId(), new string[] { "BS" });
                    List<CorrectionVehicleSupplementDto> specialTrailerTotalCountVehs = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)0, supplementDto.getUId(), new string[] { "WR" });
                    List<CorrectionVehicleSupplementDto> publicTotalCountVehs = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)0, supplementDto.getUId(), new string[] { "MT" });
                    List<CorrectionVehicleSupplementDto> otherTotalCountVehs = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)0, supplementDto.getUId(), new string[] { "PC" });
                    tractorTotalCount = tractorTotalCountVehs.Count;
                    truckTotalCount = truckTotalCountVehs.Count;
                    busTotalCount = busTotalCountVehs.Count;
                    specialTrailerTotalCount = specialTrailerTotalCountVehs.Count;
                    publicTotalCount = publicTotalCountVehs.Count;
                    otherTotalCount = otherTotalCountVehs.Count;
                    suppNo = "0";
                }
                else 
                {
                    tractorTotalCount = _vehicleSupplementDao.getCountOnBodyStyle(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)(-1), "TR");
                    tractorTotalCount += _vehicleSupplementDao.getCountOnBodyStyle(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)(-1), "TT");
                    truckTotalCount = _vehicleSupplementDao.getCountOnBodyStyle(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)(-1), "TK");
                    busTotalCount = _vehicleSupplementDao.getCountOnBodyStyle(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)(-1), "BS");
                    specialTrailerTotalCount = _vehicleSupplementDao.getCountOnBodyStyle(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)(-1), "WR");
                    publicTotalCount = _vehicleSupplementDao.getCountOnBodyStyle(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)(-1), "MT");
                    otherTotalCount = _vehicleSupplementDao.getCountOnBodyStyle(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), (short)(-1), "PC");
                    // The result is a single number or a "min-max" range; see
                    // getSupplementNbrRange.
                    suppNo = this.getSupplementNbrRange(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());
                }
                // The total is the plain sum of the per-style counts. For example, 4 tractors, 2
                // trucks and 1 bus give NumVeh "7".
                int totalRecords = tractorTotalCount + truckTotalCount + tractorTruckTotalCount + busTotalCount + specialTrailerTotalCount + publicTotalCount + otherTotalCount;
                CorrectionDto correctionDto = _correctionDao.get(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(),supplementDto.getUId());

                // The table names looked up below must exist in this schema. A missing name
                // returns a null table, and the NewRow call on it throws.
                dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable reportInfo = dataSet.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfo.NewRow();

                DataTable accountInfo = dataSet.Tables["AccountInfo"];
                DataRow accountInfoRow = accountInfo.NewRow();

                DataTable fleetInfo = dataSet.Tables["FleetInfo"];
                DataRow fleetInfoRow = fleetInfo.NewRow();

                DataTable vehicleInfo = dataSet.Tables["VehicleInfo"];

                DataTable invoiceInfo = dataSet.Tables["InvoiceInfo"];
                DataRow invoiceInfoRow = invoiceInfo.NewRow();

                reportInfoRow["Header1"] = "";
                reportInfoRow["FromDate"] = _fleetDto.getFltEffDate().ToString(Constants.DateFormat);
                reportInfoRow["ToDate"] = (new DateTime(_fleetDto.getFltExpYear(), _fleetDto.getFltExpMonth(), _fleetDto.getFltExpDay())).ToString(Constants.DateFormat);
                reportInfoRow["Key1"] = Constants.IsCanadianJurisdiction ? "Y" : "N";
                // This receives whatever page count the caller passed in, before the value is
                // overwritten after export.
                reportInfoRow["TotalDue"] = totalNoOfPages;
				#region--Added for Watermark--

				reportInfoRow["watermark"] = irpSettings.WaterMarkTxt; 
				#endregion

				reportInfo.Rows.Add(reportInfoRow);
                // The row has already been added to the table, so this assignment still lands in
                // the table's copy of the row. The barcode is generated from the display address's
                // jurisdiction and zip code into the audit report folder.
                reportInfoRow["AddressBarcodeImage"] = appUtil.generateAddressBarcode(addressDtoToDisplay.juris, zipCode, path, fileName);

                fleetInfoRow["Can"] = _fleetDto.AccountNbr.ToString();
                fleetInfoRow["Name1"] = _fleetDto.RegistrantName;
                // The "000" format zero-pads the fleet number, so fleet 7 prints as "007".
                fleetInfoRow["FleetNo"] = _fleetDto.getFleetNbr().ToString("000");
                fleetInfoRow["SuppNo"] = suppNo;
                // The month is padded to two digits and the year to four, so month 3 prints as
                // "03/" followed by the year.
                fleetInfoRow["FleetExpDt"] = _fleetDto.getFltExpMonth().ToString().PadLeft(2, '0') + "/" + _fleetDto.getFltExpYear().ToString("0000");
                // The assessed percentage is printed with a trailing " %", so 25 prints as "25 %".
                fleetInfoRow["BN"] = percentAssessed.ToString() + " %";
                fleetInfoRow["Key1"] = string.Empty;
                fleetInfoRow["CarrierType"] = "FRP";
                decimal exchangeRate = 0;
                // When the supplement's exchange rate is exactly zero, BaseTrlFeeM is used
                // instead, provided its text form is not blank. For example, a rate of 0 with
                // BaseTrlFeeM 1.30 gives 1.30, while a rate of 1.25 is used as is.
                exchangeRate = exchangeRate + ((supplementDto.ExchangeRate == 0.000000M) && StringUtil.isNotBlank(supplementDto.BaseTrlFeeM.ToString()) ? supplementDto.BaseTrlFeeM : supplementDto.ExchangeRate);
                fleetInfoRow["ExchangeRate"] = exchangeRate.ToString();
                fleetInfoRow["DBAName"] = _fleetDto.DBA;
                CorrectionFleetDto correctionFleetDto = _correctionFleetDao.getCorrFlDetails(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.UId);
                fleetInfoRow["TEAR"] = getTierValue(correctionFleetDto.FlCvor);
                fleetInfo.Rows.Add(fleetInfoRow);

                accountInfoRow["Name2"] = attention;
                accountInfoRow["PhAddr1"] = addressLine1;
                accountInfoRow["PhAddr2"] = addressLine2;
                accountInfoRow["PhAddr3"] = addressLine3;
                accountInfoRow["TIN"] = _fleetDto.getTinNbr().ToString();
                accountInfoRow["Key1"] = string.Empty;
                // The correction case number goes into this column, or an empty string when no
                // correction record exists for the supplement.
                accountInfoRow["BussPhone"] = correctionDto != null ? correctionDto.getCaseNbr() : "";
                accountInfoRow["Account_Status"] = isFRPFleet ? "Y" : "N";

                accountInfo.Rows.Add(accountInfoRow);
                // This first VehicleInfo row holds only the counts. The per-vehicle and
                // installment rows added later go into the same table.
                DataRow vehicleInfoRow = vehicleInfo.NewRow();
                vehicleInfoRow["NumVeh"] = totalRecords.ToString();
                vehicleInfoRow["TracktorCount"] = tractorTotalCount.ToString();
                vehicleInfoRow["TruckCount"] = truckTotalCount.ToString();
                vehicleInfoRow["BusCount"] = busTotalCount.ToString();
                vehicleInfoRow["Key1"] = string.Empty;
                vehicleInfo.Rows.Add(vehicleInfoRow);

                invoiceInfoRow["InvoiceDt"] = supplementDto.InvoiceD.ToString(Constants.DateFormat);
                invoiceInfoRow["PaidDate"] = StringUtil.DateToString(mileagePeriodTo);
                // Key1 carries the start of the mileage period, and PaidDate above carries its
                // end.
                invoiceInfoRow["Key1"] = StringUtil.DateToString(mileagePeriodFrom);
                invoiceInfo.Rows.Add(invoiceInfoRow);
                #region For Vehicle Details
                CorrectionVehicleSupplementDto[] vehs =
                _correctionVehicleSupplementDao.fetchCorrVehDetailsforAuditInvoice(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, corUid);
                for (int i = 0; i < vehs.Length; i++)
                {
                   
                    // Vehicles whose service type is "AXF", in any letter case, get no detail row.
                    if (!StringUtil.equalsIgnoreCase(vehs[i].SrvcTypeInd, "AXF"))
                    {
                        RegistrantDto _correctionRegistrantDto = _correctionRegistrantDao.get(corUid, vehs[i].RegId);
                        VehicleDto _correctionVehicleDto = _correctionVehicleDao.get(corUid, vehs[i].VehID, vehs[i].SeqNo);
                        // Only the base jurisdiction's fees are fetched for the audited amount,
                        // and the original fees are filtered to the same jurisdiction just below,
                        // so both sides compare the same jurisdiction.
                        CorrectionVehicleFeeDto _correctionBaseVehicleFeeDto = _correctionVehicleFeeDao.getJurisFeesForTransmittal(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, corUid, vehs[i].VehID, utilSettings.BaseJuris);

                        //Code for Original Fees 
                        CorrectionVehicleFeeDto[] _originalCorrFeesForAuditFleet = _correctionOriginalVehicleFeeDao.getFeesDetailsForVehicle(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, corUid, vehs[i].VehID);
                        _originalCorrFeesForAuditFleet = _originalCorrFeesForAuditFleet.Where(x => x.Jur == utilSettings.BaseJuris).ToArray();

                        //Original Mileage
                        CorrectionVehicleSupplementDto vehicleSupplementOriginal = _correctionOriginalVehicleSupplementDao.get(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, vehs[i].SuppNo, corUid, vehs[i].VehID);

                        decimal mileageFees = _correctionBaseVehicleFeeDto.IrpFeeM;
                        decimal mileageCredits = _correctionBaseVehicleFeeDto.CreditM;
                        // Audited net equals IRP fees minus credits. For example, 500 minus 100
                        // gives 400.
                        decimal auditFees = mileageFees - mileageCredits;


                        //Calculate Original Fees 
                        decimal baseIRPFees = _originalCorrFeesForAuditFleet.Sum(x => x.IrpFeeM);
                        decimal baseCreditFees = _originalCorrFeesForAuditFleet.Sum(x => x.CreditM);
                        decimal originalFees = baseIRPFees - baseCreditFees;
                        // The assessment is the assessed percentage of the original net, rounded
                        // to cents with halves going away from zero. For example, originals of 300
                        // minus 50 give 250, and at 25 percent that is 62.50. With no original fee
                        // rows, both sums are 0 and so is the fee.
                        decimal assessmentFee = Math.Round(originalFees * percentAssessed / 100, 2, MidpointRounding.AwayFromZero);
                        // The original net is added here and subtracted again on the next line.
                        // Continuing the example, AuditedFees is 650 and QuaterlyPmt is 400, the
                        // audited net before the addition.
                        auditFees = auditFees + originalFees;
                        decimal quaterlyPayment = auditFees - originalFees;

                        vehicleInfoRow = vehicleInfo.NewRow();
                        vehicleInfoRow["VIN"] = _correctionVehicleDto.VIN;
                        vehicleInfoRow["UnitNo"] = _correctionRegistrantDto.UnitNo;
                        vehicleInfoRow["PlateNo"] = _correctionRegistrantDto.PlateNbr;
                        vehicleInfoRow["TitleNo"] = _correctionRegistrantDto.TitleNo;
                        vehicleInfoRow["GrossVehWeight"] = _correctionRegistrantDto.GrossWgtQ;
                        vehicleInfoRow["CountGroup"] = vehicleSupplementOriginal.Mileage;
                        vehicleInfoRow["VehType"] = vehs[i].MileageType;
                        vehicleInfoRow["OriFees"] = originalFees;                        
                        vehicleInfoRow["AxlesNo"] = vehs[i].Mileage;
                        vehicleInfoRow["AuditedFees"] = auditFees;
                        vehicleInfoRow["QuaterlyPmt"] = quaterlyPayment;
                        vehicleInfoRow["AssessmentFee"] = assessmentFee;
                        // SeatsNo shows the tier of the original mileage and CoFl the tier of the
                        // audited mileage, so the report can print both side by side.
                        vehicleInfoRow["SeatsNo"] = _iBillingCommandService.getTierValue(vehicleSupplementOriginal.Mileage);
                        vehicleInfoRow["CoFl"] = _iBillingCommandService.getTierValue(vehs[i].Mileage);
                        vehicleInfo.Rows.Add(vehicleInfoRow);
                    }
                }
                #endregion
                #region For Installment Fees

                // Installment fee rows are added only when the base jurisdiction is "ID" and the
                // supplement's quarterly payment flag is exactly "Y"; that flag comparison is
                // case-sensitive.
                if (StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID" })
                && supplementDto.QuatPaymF == "Y")
                {
                    CorrectionSupplementFeeDto[] corrSupfeeDtos = _correctionSupplementFeeDao.getSupplementFeeDetail(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, corUid);
                    
                    foreach (CorrectionSupplementFeeDto corrSupfeeDto in corrSupfeeDtos)
                    {
                        vehicleInfoRow = vehicleInfo.NewRow();
                        vehicleInfoRow["ownerName"] = " " + AppResources.hdrInstallmentPlanSetUpFee;
                        // Negative or zero administrative fees print as 0.00, and only positive
                        // amounts pass through.
                        if (corrSupfeeDto.AdmFeeM > 0)
                            vehicleInfoRow["AuditedFees"] = corrSupfeeDto.AdmFeeM;
                        else
                            vehicleInfoRow["AuditedFees"] = 0.00M;
                        vehicleInfo.Rows.Add(vehicleInfoRow);
                    }
                    

                }
                #endregion

                filePath = pdfPath + pdfFileName;
                // The folder is created before export so that writing the PDF into a missing
                // directory does not fail.
                if (!Directory.Exists(pdfPath))
                {
                    Directory.CreateDirectory(pdfPath);
                }

                appUtil.reportLoadAndExportToDisk(false, false,
                     Constants.Urls.CrystalRepots.AuditInvJurCMV, dataSet, null,
                     null, filePath, true, ExportFormatType.PortableDocFormat, null, null);
                // A result of -1 from the page counter leaves the ref count at 0 instead of adding
                // -1. Otherwise the count becomes exactly this PDF's page count.
                int totalPages = XmlFileUtility.getNoOfPagesOfPdfReport(filePath);
                totalNoOfPages = 0;
                if (!(totalPages == -1))
                {
                    totalNoOfPages = totalNoOfPages + totalPages;
                }
            }
            catch (Exception exception)
            {
                logger.fatal
                    ("Exception in GenerateReport.generateIntrastateAuditReport() from database." + exception.Message,
                        exception);
                throw new
                   Exception("Exception at GenerateReport.generateIntrastateAuditReport() : " + exception.Message,
                        exception);
            }
            return filePath;
        }
        
        /// <summary>
        /// Comparison that sorts rows with the base jurisdiction's name first and all others by
        /// string.Compare on JurName. Two base rows compare equal. For example, with base "ID", the
        /// names WA, ID, OR sort as ID, OR, WA.
        /// </summary>
        public int SortMileageDataDtos(DataRow obj1, DataRow obj2) {
            if (obj1["JurName"].ToString() == utilSettings.BaseJuris && obj2["JurName"].ToString() == utilSettings.BaseJuris) return 0;
            else if (obj1["JurName"].ToString() == utilSettings.BaseJuris) return -1;
            else if (obj2["JurName"].ToString() == utilSettings.BaseJuris) return 1;
            else return string.Compare(obj1["JurName"].ToString(), obj2["JurName"].ToString());
        }

        /// <summary>
        /// Builds prefix_month_day_year_USER followed by the suffix. Month and day are not
        /// zero-padded, so month 3 gives "_3". Only the part of userId before the first '@' is kept
        /// and upper-cased, so "abc@x" gives "ABC", and an id without '@' is used whole.
        /// </summary>
        public string getFileName(string prefix, DateTime runDt, string suffix, string userId)
        {
            StringBuilder fileName = new StringBuilder(prefix);
            int month = runDt.Month;
            int day = runDt.Day;
            int year = runDt.Year;
            string[] uid = userId.Split('@');
            fileName.Append("_").Append(month);
            fileName.Append("_").Append(day);
            fileName.Append("_").Append(year);
            fileName.Append("_").Append(uid[0].ToUpper());
            fileName.Append(suffix);
            return fileName.ToString();
        }

        /// <summary>
        /// Orders ascending by Can converted to int. When either argument is null, none of the
        /// checks match and the result is 0, so nulls compare equal to everything.
        /// </summary>
        private int CompareTaxObjectsByClient(DailyDetailReportSearchDto x, DailyDetailReportSearchDto y)
        {

            int dateComparison = 0;
            if (x != null && y != null && Convert.ToInt32(x.Can) == Convert.ToInt32(y.Can)) { dateComparison = 0; }
            if (x != null && y != null && Convert.ToInt32(x.Can) < Convert.ToInt32(y.Can)) { dateComparison = -1; }
            if (x != null && y != null && Convert.ToInt32(x.Can) > Convert.ToInt32(y.Can)) { dateComparison = +1; }

            return dateComparison;
        }

        /// <summary>
        /// Orders by paid amount in descending order, since a smaller amount returns 1 and a larger
        /// one returns -1. As with the Can comparison, a null on either side gives 0.
        /// </summary>
        private int ComparePaidAmountByClient(DailyDetailReportSearchDto x, DailyDetailReportSearchDto y)
        {

            int dateComparison = 0;
            if (x != null && y != null && Convert.ToDecimal(x.PhoenixPaidAmt) == Convert.ToDecimal(y.PhoenixPaidAmt)) { dateComparison = 0; }
            if (x != null && y != null && Convert.ToDecimal(x.PhoenixPaidAmt) < Convert.ToDecimal(y.PhoenixPaidAmt)) { dateComparison = 1; }
            if (x != null && y != null && Convert.ToDecimal(x.PhoenixPaidAmt) > Convert.ToDecimal(y.PhoenixPaidAmt)) { dateComparison = -1; }

            return dateComparison;
        }

        /// <summary>
        /// Adds up the administrative fee amounts of entries whose fee type matches "LPP", "LVR" or
        /// "LRR" through equalsIgnoreCaseOr. An empty array gives 0.00.
        /// </summary>
        private decimal getLatePenaltyFees(SuppFeeDto[] suppFeeDtos)
        {
            decimal latePenaltyFees = 0.00M;
            for (int i = 0; i < suppFeeDtos.Length; i++)
            {
                if (StringUtil.equalsIgnoreCaseOr(suppFeeDtos[i].getAdmFeeType(), new string[] { "LPP", "LVR", "LRR" }))
                {
                    latePenaltyFees += suppFeeDtos[i].getAdmFeeM();
                }
            }
            return latePenaltyFees;
        }

        /// <summary>
        /// Labels the supplements found before beforeSuppNbr with the given status codes. The
        /// result is "0" when either lookup finds nothing, the single number when the max and min
        /// lookups agree, and "min-max" otherwise, such as "2-5".
        /// </summary>
        private string getSupplementNbrRange(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short beforeSuppNbr)
        {
            string suppNbr = "0";
            SupplementDto maxSuppDto = _supplementDao.getMaxOrMinSupplement(accountNbr, fltNbr, fltExpYear, fltExpMonth, new string[0], new string[] { "I", "P", "C", "R" }, true, beforeSuppNbr);
            SupplementDto minSuppDto = _supplementDao.getMaxOrMinSupplement(accountNbr, fltNbr, fltExpYear, fltExpMonth, new string[0], new string[] { "I", "P", "C", "R" }, false, beforeSuppNbr);
            if (maxSuppDto != null && minSuppDto != null)
            {
                if (maxSuppDto.SuppNbr == minSuppDto.SuppNbr)
                {
                    suppNbr = maxSuppDto.SuppNbr.ToString();
                }
                else
                {
                    suppNbr = minSuppDto.SuppNbr.ToString() + "-" + maxSuppDto.SuppNbr.ToString();
                }
               

            }
            return suppNbr;
        }
        #region For IRP audit Download Report
        private string GenerateIRPAuditDownloadReport(IrpAuditDownloadDto irpAuditDownloadDto)
        {
            string pdfFileName = "";

            return pdfFileName;
        }
        #endregion

        #region For IRP late plate mileage and fee report
        /// <summary>
        /// Sums DISTANCE over the details whose MILEAGE_TYPE matches one of the given types through
        /// equalsIgnoreCaseOr. The total is accumulated in a long, and an empty array gives 0.
        /// </summary>
        private long getMileageTotalByType(JURISDICTION_DETAILS[] jurisdictionDetails, List<string> mileageTypes)
        {
            long totalDistance = 0;
            for (int x = 0; x < jurisdictionDetails.Length; x++)
            {
                if (jurisdictionDetails[x].MILEAGE_TYPE.equalsIgnoreCaseOr(mileageTypes))
                {
                    totalDistance += jurisdictionDetails[x].DISTANCE;
                }
            }
            return totalDistance;
        }

        /// <summary>
        /// Applies the same type filter as the distance total but sums PERCENTAGE, so the result is
        /// a percentage for the chosen types only.
        /// </summary>
        private decimal getPercentageTotalByType(JURISDICTION_DETAILS[] jurisdictionDetails, List<string> mileageTypes)
        {
            decimal totalPercentage = 0.00M;
            for (int x = 0; x < jurisdictionDetails.Length; x++)
            {
                if (jurisdictionDetails[x].MILEAGE_TYPE.equalsIgnoreCaseOr(mileageTypes))
                {
                    totalPercentage += jurisdictionDetails[x].PERCENTAGE;
                }
            }
            return totalPercentage;
        }

        /// <summary>
        /// Applies the same type filter again and sums JURISDICTION_FEES, starting from 0.00 so
        /// that no match returns zero.
        /// </summary>
        private decimal getFeesTotalByType(JURISDICTION_DETAILS[] jurisdictionDetails, List<string> mileageTypes)
        {
            decimal totalFees = 0.00M;
            for (int x = 0; x < jurisdictionDetails.Length; x++)
            {
                if (jurisdictionDetails[x].MILEAGE_TYPE.equalsIgnoreCaseOr(mileageTypes))
                {
                    totalFees += jurisdictionDetails[x].JURISDICTION_FEES;
                }
            }
            return totalFees;
        }
        #endregion
    }
}
