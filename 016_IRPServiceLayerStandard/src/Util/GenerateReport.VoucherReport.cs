/*
 * Builds an invoice voucher PDF for the fleet supplement held in the session and returns the path
 * of the merged file. It reads the report schema into a DataSet and fills its FleetInfo,
 * AccountInfo, UserInfo, ReportInfo and FeesInfoProd rows from fleet, supplement, office, address,
 * fee and payment-plan lookups. Supplements of type "AUD" take their vehicle, fee and credit data
 * from the error-correction services, and all others use the regular supplement services. A loop
 * then refills InvoiceInfo for each payment sequence, exports and prints one PDF per sequence, and
 * merges those PDFs in loop order. The class fields _supplementDto and _entInvoiceDto are assigned
 * here before the fee and invoice code reads them, and any exception is logged and rethrown
 * wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Unity;
using Utility.Standard.Interface;
using Utility.Standard.Dto;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPDataLayer.ErrorCorrection.Dao;
using Utility.Standard.Vo;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Errorcorrection;


namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the merged PDF path; isOnlyFirstPage cuts the voucher loop down to the first
        /// payment sequence alone.
        /// </summary>
        public string generateVoucherReport(SessionContext context,ref int totalNoOfPages, bool isOnlyFirstPage = false)
        {
            // Convert.ToInt32 throws on a non-numeric account number, and the catch block at the
            // end wraps that exception like any other failure.
            int accNo = Convert.ToInt32(context.getAccountNumber());
            short fltNo = context.getFleetNumber();
            short suppNbr = context.getSupplementNbr();
            short fltExpYear = context.getFleetExpCcYy();
            short fltExpMonth = context.getFleetExpMm();

            // These start empty so they are never null; vehSuppDtos is replaced below, and the
            // correction list is only fetched for "AUD" supplements.
            VehicleSupplementDto[] vehSuppDtos = { };
            CorrectionVehicleSupplementDto[] corrVehicleSupplementDtos = { };            
            CorrectionDto corrDto = null;

            try
            {
            logger.debug("Entering GenerateReport.generateVoucherReport()");

            // The per-sequence PDFs are written into this folder, so it must exist before the
            // export step in the loop.
            if (!System.IO.Directory.Exists(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath))
            {
                System.IO.Directory.CreateDirectory(Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath);
            }

            FleetDto fleet = null;

            DataSet dataSet = new DataSet();
            // The table names looked up below come from this schema, and a name it lacks makes
            // Tables[...] return null.
            dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

            var dtFleetInfo = dataSet.Tables["FleetInfo"];
            // NewRow only shapes a row to the table's columns; the row reaches the report only
            // once Rows.Add is called.
            var dRowFleetInfo = dtFleetInfo.NewRow();

            var dtAccountInfo = dataSet.Tables["AccountInfo"];
            var dRowAccountInfo = dtAccountInfo.NewRow();

            var dtFeesInfo = dataSet.Tables["FeesInfoProd"];
            var dRowFeesInfo = dtFeesInfo.NewRow();

            var dtReportInfo = dataSet.Tables["ReportInfo"];
            var dRowReportInfo = dtReportInfo.NewRow();

            var dtUserInfo = dataSet.Tables["UserInfo"];
            var dRowUserInfo = dtUserInfo.NewRow();


            // The fleet is looked up with the session's expiry month, but the supplement uses the
            // fleet's own expiry month.
            fleet = _fleetDao.fetchFleet(accNo, fltNo, fltExpYear, fltExpMonth);
            if (fleet != null)
            {
                // _supplementDto is a class field, and it is reassigned only when a fleet is
                // found.
                _supplementDto = _iSupplementQueryService.getSupplement(accNo, fltNo, fltExpYear, fleet.getFltExpMonth(), suppNbr);
            }

            CdLocationDto officeDto = null;

            string officeCode = string.Empty;

            // Internal users print under their own office, and other users under the supplement's
            // service location.
            if (context.IsInternal)
            {
                officeCode = context.OfficeId.Trim();
            }
            else
            {
                if (_supplementDto != null)
                {
                    officeCode = _supplementDto.SrvcLocation.Trim();
                }
            }

            // A blank office code skips the lookup, which leaves officeDto null and the UserInfo
            // table empty.
            if (StringUtil.isNotBlank(officeCode))
            {
                officeDto = _cdLocationDao.getCdLocationDto(officeCode.Trim());
            }

            if (_supplementDto != null)
            {
                // The invoice fetched here supplies the invoice number and date in the loop and
                // the adjustment amount in the net due.
                _entInvoiceDto = _entInvoiceDao.fetchInvDtls(_supplementDto.getInvoiceNbrInd(), "");
                dRowUserInfo["UserName"] = _supplementDto.CreateUserId;                
            }

            if (officeDto != null)
            {
                string subDivName = string.Empty;
                // County name is preferred; for example, a null or empty CntyName with LocName
                // "Central" gives "Central".
                if (officeDto.CntyName == null || officeDto.CntyName == string.Empty) subDivName = officeDto.LocName; else subDivName = officeDto.CntyName;
                dRowUserInfo["UserName"] = subDivName;

                dRowUserInfo["Street"] = officeDto.Address;
                dRowUserInfo["City"] = officeDto.City;
                dRowUserInfo["Jurisdiction"] = officeDto.Jur;
                dRowUserInfo["Zipcode"] = appUtil.convertZipCode(officeDto.PostCd, officeDto.Jur);
                dRowUserInfo["PhoneNo."] = officeDto.PhoneNo;
                
                // The UserInfo row is added only in this branch, so the report gets office details
                // only when an office was found.
                dtUserInfo.Rows.Add(dRowUserInfo);
            }



            
            string phAddrCity = String.Empty;
            // A mailing address, when one exists, replaces the physical address on the voucher.
            AddressDto physAddressDto = _addressDao.getAddress(accNo, "P", "I", fltNo, fltExpYear);
            AddressDto mailAddressDto = _addressDao.getAddress(accNo, "M", "I", fltNo, fltExpYear);
            if (mailAddressDto != null)
                physAddressDto = mailAddressDto;
            // City, jurisdiction and converted ZIP are joined with two spaces, e.g. "Springfield",
            // "MO" and a ZIP give "Springfield  MO  " followed by the converted ZIP.
            phAddrCity = physAddressDto.CityDesc + "  " + physAddressDto.JUR + "  " + appUtil.convertZipCode(physAddressDto.ZIP, physAddressDto.JUR);
            


            dRowAccountInfo["AccountInfoCan"] = fleet.getAccountNbr();
            dRowAccountInfo["PhAddr1"] = physAddressDto.Line1;
            dRowAccountInfo["PhAddr2"] = phAddrCity;
            // Fleets of the intrastate CMV type are labelled "Full Fee", and every other fleet
            // type is labelled "IRP".
            dRowAccountInfo["CVOR"] = StringUtil.equalsIgnoreCase(fleet.CMVFleetType,Constants.CMV_FLEET_TYPES.INTRASTATE) ? "Full Fee" : "IRP" ;
            dtAccountInfo.Rows.Add(dRowAccountInfo);

            // The "000" format pads the fleet number to three digits, so 7 becomes "007".
            dRowFleetInfo["FleetNo"] = fleet.getFleetNbr().ToString("000");
            dRowFleetInfo["SuppNo"] = _supplementDto.getSuppNbr();
            
            dRowFleetInfo["RegYear"] = fleet.FltExpYear;
            dRowFleetInfo["RegName"] = fleet.RegistrantName;
            
            dtFleetInfo.Rows.Add(dRowFleetInfo);

            string waterMark = "";
            waterMark = irpSettings.WaterMarkTxt;
            dRowReportInfo["watermark"] = waterMark;
            dtReportInfo.Rows.Add(dRowReportInfo);

            // Calculation from here

            decimal adminFee = 0.0M;
            // Every total starts at zero and later steps only add to it, so an amount that no
            // branch sets contributes nothing to the net due.
            decimal baseCntyRegFee = 0.00M;
            decimal baseCntyRegCredit = 0.00M;
            decimal electricFee = 0.00M;
            decimal electricCredit = 0.00M;
            decimal hybridFee = 0.00M;
            decimal hybridCredit = 0.00M;
            decimal equalHwyFee = 0.00M;
            decimal equalHwyCredit = 0.00M;
            decimal regFee = 0.00M;
            decimal regCredit = 0.00M;
            decimal newVinFeeTotal = 0.00M;
            decimal newVinCreditTotal = 0.00M;
            decimal origFeeTotal = 0.00M;
            decimal origCreditTotal = 0.00M;
            decimal cntyStateFee = 0.00M;
            decimal cntyStateCredit = 0.00M;
            decimal newVinFee = 0.00M;
            decimal newVinCredit = 0.00M;
            decimal origFee = 0.00M;
            decimal origCredit = 0.00M;
            decimal calculatedFee = 0.00M;
            decimal calculatedCredit = 0.00M;
            decimal deductionRegTotal = 0.00M;
            decimal deductionCousTotal = 0.00M;
            decimal extraAmt1 = 0.00M;
            decimal extraAmt2 = 0.00M;
            decimal extraAmt3 = 0.00M;
            decimal extraAmt4 = 0.00M;

            // This flag is combined with Constants.DisplayDeleteVehicleCredit and passed into the
            // regular vehicle-fee query further down.
            bool isAxVinConvertedData = _iSupplementQueryService.isAXVinConvertedData(accNo, fltNo, fltExpYear, fleet.getFltExpMonth(), suppNbr);

            vehSuppDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(_supplementDto.getAccountNbr(), _supplementDto.getFltNbr(), _supplementDto.getFltExpCcYy(), _supplementDto.getFltExpMm(), _supplementDto.getSuppNbr());

            // The "AUD" supplement type switches this method to the error-correction data sources
            // here and again for fees, credits, weight fees and supplement fees.
            if (StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "AUD"))
            {
                corrDto = _iErrorCorrectionQueryService.getCorDetails(_supplementDto.UId);
                corrVehicleSupplementDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(_supplementDto.getAccountNbr(), _supplementDto.getFltNbr(), _supplementDto.getFltExpCcYy(), _supplementDto.getFltExpMm(), corrDto.getCorSuppNbr(), _supplementDto.UId);

                // When the correction supplement number returns no vehicles, the query is repeated
                // with the correction record's SuppNo.
                if (corrVehicleSupplementDtos == null || corrVehicleSupplementDtos.Length == 0)
                {
                    corrVehicleSupplementDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(_supplementDto.getAccountNbr(), _supplementDto.getFltNbr(), _supplementDto.getFltExpCcYy(), _supplementDto.getFltExpMm(), corrDto.SuppNo, _supplementDto.UId);
                }


                if ((corrVehicleSupplementDtos == null || (corrVehicleSupplementDtos.Length == 0) || StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "AUD")))
                {
                    corrVehicleSupplementDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(_supplementDto.getAccountNbr(), _supplementDto.getFltNbr(), _supplementDto.getFltExpCcYy(), _supplementDto.getFltExpMm(), -1, _supplementDto.UId);
                }
            }

            var baseVehFees = new List<BaseVehFeesDto>();
            var correctBaseVehFees = new List<CorrectionBaseVehFeesDto>();

            if (StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "AUD"))
            {

                // Intrastate fleets skip this query, so their registration amounts come from the
                // base vehicle fee sums instead.
                if (!StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    // The six totals are filled through ref parameters, and the correction UID
                    // from the session selects the correction data.
                    _iVehicleErrorCorrectionQueryService.getVehiclesFees(accNo, fltNo, fltExpYear, fleet.getFltExpMonth(), context.getCorUid(), utilSettings.BaseJuris, ref regFee, ref regCredit, ref origFee, ref origCredit, ref newVinFee, ref newVinCredit);
                }
                correctBaseVehFees = _iErrorCorrectionPaymentQueryService.getCorBaseVehFee(accNo, fltNo, fltExpYear, fleet.getFltExpMonth(), context.getCorUid());

            }
            else
            {
                if (baseVehFees.Count == 0)
                {
                    if (!StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        // The regular path fills the same six ref totals as the correction path,
                        // keyed by supplement number instead of correction UID.
                        _iVehicleQueryService.getVehiclesFees(accNo, fltNo, fltExpYear, fleet.getFltExpMonth(), suppNbr, utilSettings.BaseJuris, ref regFee, ref regCredit, ref origFee, ref origCredit, ref newVinFee, ref newVinCredit, isAxVinConvertedData || Constants.DisplayDeleteVehicleCredit);
                    }
                    baseVehFees = _iVehicleQueryService.getBaseVehFeesDtos(accNo, fltNo, fltExpYear, fleet.getFltExpMonth(), suppNbr);
                }
            }

            // Both the regular list and the correction list feed these sums. For "AUD"
            // supplements baseVehFees stays empty, so the correction list supplies the amounts.
            if (baseVehFees.Count > 0 || correctBaseVehFees.Count > 0)
            {
                // Each category adds the regular and the correction sums, so an empty list adds
                // zero and mixed input still totals correctly.
                baseCntyRegFee += baseVehFees.Sum(a => a.BaseCntyRegM) + correctBaseVehFees.Sum(a => a.BaseCntyRegM);
                baseCntyRegCredit += baseVehFees.Sum(a => a.BaseCntyRegCreditM) + correctBaseVehFees.Sum(a => a.BaseCntyRegCreditM);
                electricFee += baseVehFees.Sum(a => a.ElectricFeeM) + correctBaseVehFees.Sum(a => a.ElectricFeeM);
                electricCredit += baseVehFees.Sum(a => a.ElectricCreditM) + correctBaseVehFees.Sum(a => a.ElectricCreditM);
                hybridFee += baseVehFees.Sum(a => a.HybridFeeM) + correctBaseVehFees.Sum(a => a.HybridFeeM);
                hybridCredit += baseVehFees.Sum(a => a.HybridCreditM) + correctBaseVehFees.Sum(a => a.HybridCreditM);
                equalHwyFee += baseVehFees.Sum(a => a.EqualHWYFeeM) + correctBaseVehFees.Sum(a => a.EqualHWYFeeM);
                equalHwyCredit += baseVehFees.Sum(a => a.EqualHWYFeeCreditM) + correctBaseVehFees.Sum(a => a.EqualHWYFeeCreditM);
                
                // For intrastate fleets the registration fee is the base fee plus the weight fee
                // summed over the regular list.
                if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    regFee += baseVehFees.Sum(a => a.BaseM + a.WeightFeeM);
                    regCredit += baseVehFees.Sum(a => a.BaseCreditM + a.WeightCreditM);
                }
            }

            // The totals are still zero here, so these lines copy the service results into the
            // totals.
            newVinFeeTotal += newVinFee;
            newVinCreditTotal += newVinCredit;
            origFeeTotal += origFee;
            origCreditTotal += origCredit;


            // Intrastate fleets keep a county/state fee and credit of zero.
            if (!StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                if (Constants.IsCanadianJurisdiction)
                {
                    // This gives the same result as the other branch but reduces the original
                    // totals first; e.g. new VIN 100, original 500 and reg 300 give 300 in both.
                    origFeeTotal -= regFee;
                    origCreditTotal -= regCredit;
                    cntyStateFee = newVinFeeTotal + origFeeTotal;
                    cntyStateCredit = newVinCreditTotal + origCreditTotal;
                }
                else
                {
                    cntyStateFee = newVinFeeTotal + origFeeTotal - regFee;
                    cntyStateCredit = newVinCreditTotal + origCreditTotal - regCredit;
                }
            }

            decimal adjustmentFee = 0.00M;
            decimal adjustmentCredit = 0.00M;
            decimal deductionReg = 0.00M;
            decimal deductionCous = 0.00M;

            if (StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "AUD"))
            {
                // Correction vehicle permit credits are fetched for the same fleet key and
                // correction UID, with the supplement number passed as -1.
                var correctVehicleCredits =  _iErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList(_supplementDto.getAccountNbr(), _supplementDto.getFltNbr(), _supplementDto.getFltExpCcYy(), _supplementDto.getFltExpMm(), -1, 0, _supplementDto.getUId());
                // The audit calculation receives regFee and regCredit by ref together with the
                // calculated, adjustment, deduction and extra amounts that it sets.
                _iAuditBillingQueryService.CalculateRegandCreditForQuaterPaymentForAudit(fleet, _supplementDto, corrVehicleSupplementDtos,correctBaseVehFees, correctVehicleCredits, ref regFee, ref regCredit, ref calculatedFee, ref calculatedCredit, ref adjustmentFee, ref adjustmentCredit, ref deductionReg, ref deductionCous


                , ref extraAmt1
                , ref extraAmt2
                , ref extraAmt3
                , ref extraAmt4,context.CorUid);
               
            }
            else
            {
                // The regular path gathers per-vehicle fees and permit credits for this supplement
                // number and passes them to the billing calculation.
                VehicleFeeDto[] vehicleFeeDtos = _iVehicleQueryService.getVehiclesFees(_supplementDto.AccountNbr, _supplementDto.FltNbr, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.SuppNbr);
                var vehiclePermitCredits = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(_supplementDto.AccountNbr, _supplementDto.FltNbr, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.SuppNbr, 0);
                _iBillingCommandService.CalculateRegandCreditForQuaterPayment(fleet, _supplementDto, vehSuppDtos, baseVehFees, vehiclePermitCredits, vehicleFeeDtos, ref regFee, ref regCredit, ref calculatedFee, ref calculatedCredit, ref adjustmentFee, ref adjustmentCredit, ref deductionReg, ref deductionCous

           , ref extraAmt1
           , ref extraAmt2
           , ref extraAmt3
           , ref extraAmt4);
            }

            

            // Calculated and adjustment amounts from the quarter-payment step are added to the
            // registration totals.
            regFee += calculatedFee;
            regFee += adjustmentFee;
            // Weight fees come from the correction list for "AUD" supplements and from the regular
            // list otherwise; the other list is empty in each case.
            regFee += StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "AUD") ? correctBaseVehFees.Sum(a => a.WeightFeeM) : baseVehFees.Sum(a => a.WeightFeeM);
            regCredit += calculatedCredit;
            regCredit += adjustmentCredit;
            regCredit += StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "AUD") ? correctBaseVehFees.Sum(a => a.WeightCreditM) : baseVehFees.Sum(a => a.WeightCreditM);
            deductionRegTotal += deductionReg;
            deductionCousTotal += deductionCous;

            SuppFeeDto[] suppFeeDtos = null;

            if (StringUtil.equalsIgnoreCase(_supplementDto.SuppTypeInd, "AUD"))
            {
                // Correction supplement fees are keyed by the session's correction UID, not by the
                // supplement number.
                var supplementFeeDtos = _correctionSupplementFeeDao.getSupplementFeeDetail(accNo, fltNo, fltExpYear, fleet.getFltExpMonth(), context.getCorUid());
                suppFeeDtos = supplementFeeDtos;
            }
            else
            {
                var supplementFeeDtos = _suppFeeDao.getSuppFeeFor(accNo, fltNo, fltExpYear, fleet.getFltExpMonth(), suppNbr);
                suppFeeDtos = supplementFeeDtos.ToArray();
            }



            // The admin fee is the sum of AdmFeeM over every supplement fee row, and it stays zero
            // when no fee rows are returned.
            if (suppFeeDtos != null)
            {
                for (int i = 0; i < suppFeeDtos.Length; i++)
                {
                    adminFee += suppFeeDtos[i].AdmFeeM;
                }
            }

            // Fees plus the invoice adjustment minus credits and deductions; e.g. fees 1000,
            // adjustment 50 and credits 200 give 850, and a negative adjustment lowers the result.
            decimal netAmtDue = (regFee + cntyStateFee + baseCntyRegFee + electricFee + hybridFee + equalHwyFee + adminFee + _entInvoiceDto.InvoiceAdjAmtUsd) - (regCredit + cntyStateCredit + deductionRegTotal + baseCntyRegCredit + electricCredit + hybridCredit + equalHwyCredit + deductionCousTotal);
             
            decimal semiAnnualAmt = 0.0M;
            decimal quarterlyAmt = 0.0M;

            McsPaymentPlanDto mcsPaymentPlanDtoSemi = _mcsPaymentPlanDao.getMcsPaymentPlanDto(accNo, fltExpYear, fleet.getFltExpMonth(), fltNo, 1, suppNbr);

            semiAnnualAmt = mcsPaymentPlanDtoSemi != null ? mcsPaymentPlanDtoSemi.AmountDue : 0.0M ;

            // The amount due on payment-plan sequence 2 becomes QuarterlyAmt, or 0 when that plan
            // row is absent.
            McsPaymentPlanDto mcsPaymentPlanDtoQtr = _mcsPaymentPlanDao.getMcsPaymentPlanDto(accNo, fltExpYear, fleet.getFltExpMonth(), fltNo, 2, suppNbr);
            quarterlyAmt = mcsPaymentPlanDtoQtr != null ? mcsPaymentPlanDtoQtr.AmountDue : 0.0M;
            dRowFeesInfo["NetAmtDue"] = netAmtDue;
            dRowFeesInfo["QuarterlyAmt"] = quarterlyAmt;
            dtFeesInfo.Rows.Add(dRowFeesInfo);
            //Calculation done here

            List<string> filePathCollection = new List<string>();
            string mergeFilePath = irpSettings.MergeFilePath;
            // Two vouchers are made for base jurisdiction "MO" and four otherwise, and the loop
            // index doubles as the payment-plan sequence.
            int loopCount = StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO") ? 2 : 4;
            if (isOnlyFirstPage) { loopCount = 1; }
            string number = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");


            for (int i = 1; i <= loopCount; i++)
            {
                // Clearing the table means each exported PDF carries only this sequence's
                // InvoiceInfo row, while the other tables keep their rows across passes.
                dataSet.Tables["InvoiceInfo"].Clear();
                
                var dtInvoiceInfo = dataSet.Tables["InvoiceInfo"];
                var dRowInvoiceInfo = dtInvoiceInfo.NewRow();

                short loopCountSeq = Convert.ToInt16(i);

                // The payment plan for this sequence supplies the due date shown on the voucher.
                McsPaymentPlanDto mcsPaymentPlanDto = _mcsPaymentPlanDao.getMcsPaymentPlanDto(accNo, fltExpYear, fleet.getFltExpMonth(), fltNo, loopCountSeq, suppNbr);

                dRowInvoiceInfo["InvoiceNo"] = _entInvoiceDto.getInvoiceNo();
                dRowInvoiceInfo["InvoiceDt"] = StringUtil.DateToString(_entInvoiceDto.getInvoiceDt());

                dRowInvoiceInfo["Commend"] = fleet.FltEffDate.ToString("MM/yyyy");
                dRowInvoiceInfo["IsQuaterlyPay"] = _iCodeTableQueryService.getCodeTableDesc("YES&NO", _supplementDto.QuatPaymF, context.UserLanguagePref);

                // A millisecond timestamp together with "Q" and the sequence number keeps each
                // pass's file name distinct, e.g. account 12345, fleet 1 and supplement 3 give
                // "Invoice_Voucher_Q2_12345.1.<year>.<month>.3.<timestamp>".
                number = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");                
                string customerLastName = "Invoice_Voucher_Q"+i.ToString()+"_" + accNo.ToString() + "." + fltNo.ToString() + "." + fltExpYear.ToString() + "." + fleet.getFltExpMonth().ToString() + "." + suppNbr.ToString() + "."+ number;
                customerLastName = appUtil.getReportFileName(customerLastName, Constants.CredentialFileSuffix.PDF, context == null ? string.Empty : context.getUserId());
                string filePath = Constants.ReportFolderPath.IRP.InvoicepdfReportFilePath + customerLastName;

                dRowInvoiceInfo["Key1"] = i.ToString() ;
                dRowInvoiceInfo["PaidDate"] = StringUtil.DateToString(mcsPaymentPlanDto.PayDueDate);
                // Payer joins the account, the effective date as MMyy, the sequence and the
                // invoice date as MMddyy, e.g. "12345-MMyy-2-MMddyy".
                dRowInvoiceInfo["Payer"] = fleet.getAccountNbr() + "-" + fleet.FltEffDate.ToString("MMyy") + "-" + loopCountSeq + "-" +  _entInvoiceDto.getInvoiceDt().ToString("MMddyy");


                                
                dtInvoiceInfo.Rows.Add(dRowInvoiceInfo);

                // The whole DataSet is exported through the voucher report to filePath as a PDF,
                // so every table filled earlier appears on each page.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.VoucherReport, dataSet, string.Empty, string.Empty, filePath, false, ExportFormatType.PortableDocFormat, null);

                // The exported file is handed to printReport under the invoice-details header
                // before it is collected for merging.
                printReport(filePath, AppResources.hdrInvoiceDetails, context);
                                
                // Paths are collected in sequence order, and the merged PDF follows that order.
                filePathCollection.Add(filePath);
            }

            number = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            string customerLastName1 = "Invoice_Voucher_" + accNo.ToString() + "." + fltNo.ToString() + "." + fltExpYear.ToString() + "." + fleet.getFltExpMonth().ToString() + "." + suppNbr.ToString() + "." + number;
            customerLastName1 = appUtil.getReportFileName(customerLastName1, Constants.CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
            // The per-sequence PDFs are merged into the merge folder under the new name, and the
            // resulting path is what the caller receives.
            string filePath1 = appUtil.mergePdfFiles(filePathCollection, mergeFilePath, customerLastName1, false);

            return filePath1;
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateVoucherReport()." + ex.Message, ex);
                // The exception is logged as fatal first and then rethrown with a method prefix,
                // keeping the original as the inner exception.
                throw new Exception("Exception at GenerateReport.generateVoucherReport() : " + ex.Message, ex);
            }

        }
    }
}
