/*
 * Builds the detail and summary fee code distribution PDF reports for one deposit by filling a
 * DataSet, whose tables come from a report schema, and handing it to a report exporter. Both
 * methods share the same path: they derive a file name, write one header row, then walk the
 * deposit's reconciliation records and each record's carts, turning every cart's non-zero fee
 * lines into report rows. A constant flag chooses between GL distribution rows joined with
 * effective GL codes and the cart's own fee lines, described from the service fee type table. Both
 * read and set the shared delivery state (ElectronicDeliveryType, ElectronicDeliveryDetails,
 * IsPrintRequired, message), add to the caller's totalCount, and return the output path.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Builds the detail report, where each cart's fee rows share a group key and only the
        /// group's first row shows the financial transaction and invoice descriptions. totalCount
        /// is passed by ref and only incremented, so the caller's starting value is kept and one is
        /// added per cart and per adjustment row. Any failure is logged and rethrown wrapped, so a
        /// path is returned only after the export call has run.
        /// </summary>
        public string GenerateFeeCodeDistributionDetail(int DepositID, string LocId, string DepositDate, ref int totalCount, SessionContext context)
        {
            logger.debug("Entering ENTGenerateReport.GenerateFeeCodeDistributionDetail()");
            string ReportFolderPath = Constants.ReportFolderPath.Enterprise.FeeCodeDistributionDetail;
            // The name is the folder, a fixed prefix, the deposit id, the current date and the
            // time down to milliseconds; for deposit 42 at 14:05:09.123 the tail reads
            // "_42_<yyyyMMdd>_140509123".
            string outFile = ReportFolderPath + "ENT_Fee_Code_Distribution_Detail_" + DepositID.ToString() + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The final path comes from AppUtil.getReportFileName, given the PDF suffix and the
            // user id; that result is both the export target and the return value.
            outFile = Constants.AppUtil.getReportFileName(outFile, CredentialFileSuffix.PDF, context.getUserId());
            logger.debug("Exiting ENTGenerateReport.GenerateFeeCodeDistributionDetail()");
            bool isFileCreated = false;
            AppErrors appErrors = new AppErrors();
            try
            {
                // The export writes into this folder, so it is created first when absent.
                if (!System.IO.Directory.Exists(ReportFolderPath))
                {
                    System.IO.Directory.CreateDirectory(ReportFolderPath);
                }
                DataSet generalCashDrawerDS = new DataSet();
                // The schema defines the ReportInfo and FeeCodeDistribution tables and their
                // columns; every column name written below must exist in it, or the DataRow
                // indexer throws ArgumentException.
                generalCashDrawerDS.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                DataTable generalCashDrawerReportInfoDT = generalCashDrawerDS.Tables["ReportInfo"];
                // ReportInfo gets exactly one row carrying the title, watermark, location and
                // deposit date.
                DataRow infoRow = generalCashDrawerReportInfoDT.NewRow();
                string watermark = IrpSettings.WaterMarkTxt;
                infoRow["Header1"] = "ENTERPRISE - " + AppResources.lblFeeCodeDistributionDetail.ToUpper();
                infoRow["watermark"] = watermark;
                infoRow["Header3"] = LocId;
                infoRow["FromDate"] = DepositDate;
                generalCashDrawerReportInfoDT.Rows.Add(infoRow);
                // Loaded once and searched per fee line in the non-third-party branch to append a
                // fee type description.
                List<CdSrvcFeeTypeDto> FeeTypeDtos = _CodeTableQueryService.getCdSrvcFeeTypeDtoList();
                DataTable feeCodeDistributionDT = generalCashDrawerDS.Tables["FeeCodeDistribution"];

                DataRow feeCodeDistributionRow = null;
                List<MvDepositPayTypeDto> depositPayTypeDtoList = _mvDepositPayTypeDao.getMvDepositPayTypeDtosByDepId(DepositID);
                // Total reconciled minus total deposited across the deposit's pay types; it is
                // negated when written, so reconciled 1000 against deposited 990 gives 10 here and
                // -10 on the report.
                var totalReconcileAdjustAmt = depositPayTypeDtoList.Sum(a => a.TotalReconAmtUsd) - depositPayTypeDtoList.Sum(a => a.TotalDepositAmtUsd);
                var mvCdReconDtoList = _mvCdReconDao.getReconDtoByDepID(DepositID);
                // Counter behind the "KeyN" group labels; it runs across all reconciliation
                // records, so labels stay unique for the whole report.
                int grpItemKey = 0;
                // Becomes true once any fee row has been added; until then each newly opened cart
                // row receives the deposit-wide adjustment total.
                bool isFeeCodeFirstRow = false;
                foreach (var mvCdReconDto in mvCdReconDtoList)
                {
                    // Keys are cart ids and values are the financial transaction ids used for the
                    // fee and GL lookups and shown in FINANCIAL_TRANS.
                    Dictionary<int, int> cartsDictionary = _MvCartDao.getDistictCartsFiancialTransByReconID(mvCdReconDto.ReconId);
                    // Sums AdjAmt over this reconciliation's pay type records for the codes "R"
                    // and "H"; a non-zero sum adds an adjustment row after the record's cart rows.
                    var adjAmt = _mvCdReconPayTypeDao.getMvCdreconPayTypebyReconId(mvCdReconDto.ReconId, new string[] { "R", "H" }).ToList().Sum(a => a.AdjAmt);

                    if (cartsDictionary.Count > 0)
                    {
                        string grpItem = "";
                        foreach (int cart in cartsDictionary.Keys)
                        {
                            // Counted before the fee check, so carts whose fees are all zero still
                            // add one.
                            totalCount++;
                            List<FeeCodeDistibutionVO> FeeCodeDistibutionVOCartWise = _mvTransFeeDistDao.getFeeTypeListFromFinancialTrans(cartsDictionary[cart]);
                            // Zero fee lines are dropped, so a cart whose fees are all zero takes
                            // the empty branch and adds no row.
                            FeeCodeDistibutionVOCartWise = FeeCodeDistibutionVOCartWise.Where(x => x.SrvcFeeAmt != 0).ToList();
                            var finalAmt = FeeCodeDistibutionVOCartWise.Sum(a => a.SrvcFeeAmt);

                            if (FeeCodeDistibutionVOCartWise.Count > 0)
                            {
                                // This row becomes the first row of the cart's group; it is added
                                // only inside the loops below, once they have an item to fill it.
                                feeCodeDistributionRow = feeCodeDistributionDT.NewRow();
                                feeCodeDistributionRow["CartId"] = cart.ToString();
                                feeCodeDistributionRow["TotalAmountDue"] = finalAmt.ToString();
                                if (!isFeeCodeFirstRow)
                                {
                                    // If the third-party join yields nothing for this cart, the
                                    // row is never added, the flag stays false, and the next
                                    // cart's row carries the total instead.
                                    feeCodeDistributionRow["TotalReconcileAdjustAmt"] = totalReconcileAdjustAmt * -1;
                                }
                                if (Constants.IsFeeCodeDistributionUsingThirdParty)
                                {
                                    var results = _cashDrawerQueryService.getMvEvrevanGlDistDtosByFinancialTrans(cartsDictionary[cart]);
                                    // The effective GL codes are read as of now, again for each
                                    // cart.
                                    var glCodeDtos = _CodeTableQueryService.getAllEffectiveCdGlCodeDtos(DateTime.Now);
                                    // Inner join on GL code: distribution lines without an
                                    // effective GL code drop out, and a code matching several GL
                                    // code records yields one row per match.
                                    var glCodeDistibutionDto = results.Join(glCodeDtos,
                                                                            evrevanGlDist => evrevanGlDist.GlCd,
                                                                            glCode => glCode.GlCd,
                                                                            (evrevanGlDist, glCode) => new GLCodeDistibution()
                                                                            {
                                                                                FeeType = evrevanGlDist.SrvcFeeType,
                                                                                Description = glCode.EvrevanDesc,
                                                                                EVREVANAccountCode = glCode.EvrevanAccount,
                                                                                EVREVANAccountFund = glCode.EvrevanFund,
                                                                                EVREVANOrg = glCode.EvrevanOrg,
                                                                                FeeAmt = StringUtil.ConvertToDecimal(StringUtil.amtToString(evrevanGlDist.GlAmt, false))
                                                                            });
                                    // Keeps only GL lines whose fee type is among the cart's
                                    // non-zero fee codes; the query is lazy and runs when the loop
                                    // below enumerates it.
                                    glCodeDistibutionDto = glCodeDistibutionDto.Where(a => FeeCodeDistibutionVOCartWise.Any(b => a.FeeType == b.FeeCode));
                                    // Reset per cart so each cart's first GL line fills the row
                                    // opened above.
                                    bool isPayerAccNoFirstRow = true;
                                    foreach (var item in glCodeDistibutionDto)
                                    {
                                        string payRefIdDescription = string.Empty;
                                        // Invoices are fetched by cart id, so the description list
                                        // is the same for every GL line of the cart.
                                        List<MvInvPayDto> invPayDtosGivenCartId = _cashDrawerQueryService.getInvPayDtosGivenCartId(cart, true); // true fetch cart wise invoices
                                        foreach (var invPayDto in invPayDtosGivenCartId)
                                        {
                                            var invDtls = _EntInvoiceDao.fetchInvDtls(invPayDto.InvId, "");
                                            if (invDtls != null)
                                            {
                                                // Joins descriptions with ", " and no leading
                                                // separator: "A" then "B" gives "A, B". While the
                                                // text so far is blank, the next description is
                                                // appended without a comma.
                                                payRefIdDescription += payRefIdDescription.Trim() == "" ? invDtls.Description : ", " + invDtls.Description;
                                            }
                                        }
                                        if (isPayerAccNoFirstRow)
                                        {
                                            // The first GL line takes a fresh group key, so with
                                            // two carts of three lines each the rows read Key1
                                            // three times, then Key2 three times.
                                            feeCodeDistributionRow["FINANCIAL_TRANS"] = cartsDictionary[cart].ToString();
                                            grpItem = "Key" + ++grpItemKey;
                                            feeCodeDistributionRow["GlCode"] = grpItem;
                                            feeCodeDistributionRow["PayRefId"] = payRefIdDescription;
                                            isPayerAccNoFirstRow = false;
                                        }
                                        else
                                        {
                                            // Later lines open their own row, keep the cart's
                                            // group key so the report groups them, and leave the
                                            // header columns empty.
                                            feeCodeDistributionRow = feeCodeDistributionDT.NewRow();
                                            feeCodeDistributionRow["FINANCIAL_TRANS"] = "";
                                            feeCodeDistributionRow["GlCode"] = grpItem;
                                            feeCodeDistributionRow["PayerAccNo"] = "";
                                            feeCodeDistributionRow["PayRefId"] = "";
                                        }

                                        // Every added row carries the cash drawer of its
                                        // reconciliation record.
                                        feeCodeDistributionRow["CashDrId"] = mvCdReconDto.CashDrId;
                                        feeCodeDistributionRow["FeeM"] = item.FeeAmt;
                                        feeCodeDistributionRow["FeeCode"] = item.EVREVANAccountCode + " " + item.Description;
                                        feeCodeDistributionDT.Rows.Add(feeCodeDistributionRow);
                                        // From now on no newly opened cart row receives the
                                        // adjustment total.
                                        isFeeCodeFirstRow = true;
                                    }
                                }
                                else
                                {
                                    foreach (var itemInv in FeeCodeDistibutionVOCartWise)
                                    {
                                        string payRefIdDescription = string.Empty;
                                        // In this branch invoices are found by each fee line's own
                                        // PayRefId rather than by cart.
                                        List<MvInvPayDto> invPayDtosGivenCartId = _MvInvPayDao.getInvPayDtosGivenPayRefId(itemInv.PayRefId);
                                        foreach (var invPayDto in invPayDtosGivenCartId)
                                        {
                                            var invDtls = _EntInvoiceDao.fetchInvDtls(invPayDto.InvId, "");
                                            if (invDtls != null)
                                            {
                                                payRefIdDescription += payRefIdDescription.Trim() == "" ? invDtls.Description : ", " + invDtls.Description;
                                            }
                                        }

                                        // Only the list's first element reuses the row opened for
                                        // the cart; every later fee line opens a new row.
                                        if (itemInv == FeeCodeDistibutionVOCartWise.First())
                                        {
                                            feeCodeDistributionRow["FINANCIAL_TRANS"] = cartsDictionary[cart].ToString();
                                            grpItem = "Key" + ++grpItemKey;
                                            feeCodeDistributionRow["GlCode"] = grpItem;
                                            // The payer account number comes from the first fee
                                            // line only.
                                            feeCodeDistributionRow["PayerAccNo"] = itemInv.Can;
                                            feeCodeDistributionRow["PayRefId"] = payRefIdDescription;
                                        }
                                        else
                                        {
                                            feeCodeDistributionRow = feeCodeDistributionDT.NewRow();
                                            feeCodeDistributionRow["FINANCIAL_TRANS"] = "";
                                            feeCodeDistributionRow["GlCode"] = grpItem;
                                            feeCodeDistributionRow["PayerAccNo"] = "";
                                            feeCodeDistributionRow["PayRefId"] = "";
                                        }

                                        feeCodeDistributionRow["CashDrId"] = mvCdReconDto.CashDrId;
                                        feeCodeDistributionRow["FeeM"] = itemInv.SrvcFeeAmt;
                                        // A fee code missing from the fee type table leaves only
                                        // the GL code in FeeCode, with no " - description" suffix.
                                        var serviceType = FeeTypeDtos.Where(a => a.SrvcFeeType.Equals(itemInv.FeeCode)).FirstOrDefault();
                                        var glynCodeAndDesc = serviceType != null ? " - " + serviceType.CdDesc : string.Empty;
                                        feeCodeDistributionRow["FeeCode"] = itemInv.GlCd + glynCodeAndDesc;
                                        feeCodeDistributionDT.Rows.Add(feeCodeDistributionRow);
                                        isFeeCodeFirstRow = true;
                                    }

                                }
                            }
                            else
                            {
                                feeCodeDistributionRow = feeCodeDistributionDT.NewRow();

                                // The row opened here is never added, but a group key is still
                                // consumed, so the next cart's label skips one number.
                                grpItem = "Key" + ++grpItemKey;
                            }
                        }
                    }
                    else
                    {
                        // A reconciliation record with no carts still gets one row with zero
                        // amounts, so its cash drawer appears on the report.
                        feeCodeDistributionRow = feeCodeDistributionDT.NewRow();
                        feeCodeDistributionRow["CashDrId"] = mvCdReconDto.CashDrId;
                        feeCodeDistributionRow["TotalReconcileAdjustAmt"] = 0.0M;
                        feeCodeDistributionRow["FeeM"] = 0.0M;
                        feeCodeDistributionDT.Rows.Add(feeCodeDistributionRow);
                    }
                    // Runs for every reconciliation record, with or without carts, and the
                    // adjustment row takes its own group key.
                    if (adjAmt != 0.0M)
                    {
                        feeCodeDistributionRow = feeCodeDistributionDT.NewRow();
                        feeCodeDistributionRow["GlCode"] = "Key" + ++grpItemKey;
                        feeCodeDistributionRow["FeeM"] = adjAmt;
                        feeCodeDistributionRow["CashDrId"] = mvCdReconDto.CashDrId;
                        feeCodeDistributionRow["FINANCIAL_TRANS"] = "Adjustment";
                        feeCodeDistributionRow["FeeCode"] = "0923 - Adjustment";
                        feeCodeDistributionDT.Rows.Add(feeCodeDistributionRow);
                        // Adjustment rows add to the caller's count just as carts do.
                        totalCount++;
                    }
                }
                // Only delivery type "P" counts as a print, and the flag is stored on the shared
                // instance.
                IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
                // Exports the filled DataSet to PDF at outFile; the returned flag only decides
                // which message is chosen below.
                isFileCreated = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.FeeCodeDistributionDetail, generalCashDrawerDS, string.Empty, string.Empty, outFile, IsPrintRequired, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);

                if (IsPrintRequired)
                {
                    // A print needs delivery details. Without them an error is recorded and its
                    // text becomes the message.
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (isFileCreated)
                        {
                            // A created file gives the GEN1238 message and a failed one gives
                            // GEN1134, both filled with the fee code distribution label.
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblFeeCodeDistribution);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblFeeCodeDistribution);
                        }
                    }
                    else
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                        message = utilSettings.ErrorMessages(ErrorMessages.IRPPAY67);
                    }
                }

            }
            catch (Exception ex)
            {
                // The full exception is logged, then rethrown with its message and the original as
                // inner exception, so the caller gets no path.
                logger.fatal("Exception in ENTGenerateReport.GenerateFeeCodeDistributionDetail():" + ex);
                throw new Exception("Exception in ENTGenerateReport.GenerateFeeCodeDistributionDetail():" + ex.Message, ex);
            }
            return outFile;

        }

        /// <summary>
        /// Builds the summary report: one flat row per fee or GL line with no group keys, invoice
        /// descriptions or adjustment rows, and totalCount grows by one per cart only.
        /// </summary>
        public string GenerateFeeCodeDistributionSummary(int DepositID, string LocId, string DepositDate, ref int totalCount , SessionContext context)
        {
            logger.debug("Entering ENTGenerateReport.GenerateFeeCodeDistributionSummary()");
            string ReportFolderPath = Constants.ReportFolderPath.Enterprise.FeeCodeDistributionSummary;
            // Same naming as the detail report apart from the prefix and the folder.
            string outFile = ReportFolderPath + "ENT_Fee_Code_Distribution_Summary_" + DepositID.ToString() + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            outFile = Constants.AppUtil.getReportFileName(outFile, CredentialFileSuffix.PDF, context.getUserId());
            logger.debug("Exiting ENTGenerateReport.GenerateFeeCodeDistributionSummary()");
            bool isFileCreated = false;
            AppErrors appErrors = new AppErrors();
            try
            {
                if (!System.IO.Directory.Exists(ReportFolderPath))
                {
                    System.IO.Directory.CreateDirectory(ReportFolderPath);
                }
                DataSet generalCashDrawerDS = new DataSet();
                // Uses the same schema and tables as the detail report, so its column names apply
                // here too.
                generalCashDrawerDS.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                DataTable generalCashDrawerReportInfoDT = generalCashDrawerDS.Tables["ReportInfo"];
                DataRow infoRow = generalCashDrawerReportInfoDT.NewRow();
                string watermark = IrpSettings.WaterMarkTxt;
                infoRow["Header1"] = "ENTERPRISE - " + AppResources.lblFeeCodeDistributionSummary.ToUpper();
                infoRow["watermark"] = watermark;
                infoRow["Header3"] = LocId;
                infoRow["FromDate"] = DepositDate;
                generalCashDrawerReportInfoDT.Rows.Add(infoRow);
                List<CdSrvcFeeTypeDto> feeTypeDtos = _CodeTableQueryService.getCdSrvcFeeTypeDtoList();
                DataTable FeeCodeDistributionDT = generalCashDrawerDS.Tables["FeeCodeDistribution"];

                DataRow feeCodeSummaryRow = null;
                List<MvDepositPayTypeDto> depositPayTypeDtoList = _mvDepositPayTypeDao.getMvDepositPayTypeDtosByDepId(DepositID);
                // Computed as in the detail report, but no summary row writes it.
                var totalReconcileAdjustAmt = depositPayTypeDtoList.Sum(a => a.TotalReconAmtUsd) - depositPayTypeDtoList.Sum(a => a.TotalDepositAmtUsd);
                var mvCdReconDtoList = _mvCdReconDao.getReconDtoByDepID(DepositID);
                foreach (var mvCdReconDto in mvCdReconDtoList)
                {
                    // Keys are cart ids and values are the financial transaction ids that the
                    // lookups below take.
                    Dictionary<int, int> cartsDictionary = _MvCartDao.getDistictCartsFiancialTransByReconID(mvCdReconDto.ReconId);
                    if (cartsDictionary.Count > 0)
                    {
                        foreach (int cart in cartsDictionary.Keys)
                        {
                            // Counted before the fee check, so all-zero carts still add one.
                            totalCount++;
                            List<FeeCodeDistibutionVO> FeeCodeDistibutionVOCartWise = _mvTransFeeDistDao.getFeeTypeListFromFinancialTrans(cartsDictionary[cart]);
                            // Zero fee lines are dropped, and a cart with only zero fees adds no
                            // row.
                            FeeCodeDistibutionVOCartWise = FeeCodeDistibutionVOCartWise.Where(x => x.SrvcFeeAmt != 0).ToList();
                            var finalAmt = FeeCodeDistibutionVOCartWise.Sum(a => a.SrvcFeeAmt);
                            if (FeeCodeDistibutionVOCartWise.Count > 0)
                            {

                                if (Constants.IsFeeCodeDistributionUsingThirdParty)
                                {
                                    var results = _cashDrawerQueryService.getMvEvrevanGlDistDtosByFinancialTrans(cartsDictionary[cart]);
                                    // The effective GL codes are read as of now, once per cart.
                                    var glCodeDtos = _CodeTableQueryService.getAllEffectiveCdGlCodeDtos(DateTime.Now);
                                    // Inner join: GL lines without an effective code drop out, and
                                    // several matches give several rows.
                                    var glCodeDistibutionDto = results.Join(glCodeDtos,
                                                                            evrevanGlDist => evrevanGlDist.GlCd,
                                                                            glCode => glCode.GlCd,
                                                                            (evrevanGlDist, glCode) => new GLCodeDistibution()
                                                                            {
                                                                                FeeType = evrevanGlDist.SrvcFeeType,
                                                                                Description = glCode.EvrevanDesc,
                                                                                EVREVANAccountCode = glCode.EvrevanAccount,
                                                                                EVREVANAccountFund = glCode.EvrevanFund,
                                                                                EVREVANOrg = glCode.EvrevanOrg,
                                                                                FeeAmt = StringUtil.ConvertToDecimal(StringUtil.amtToString(evrevanGlDist.GlAmt, false))
                                                                            });
                                    // Keeps only GL lines whose fee type matches a non-zero fee
                                    // code of the cart.
                                    glCodeDistibutionDto = glCodeDistibutionDto.Where(a => FeeCodeDistibutionVOCartWise.Any(b => a.FeeType == b.FeeCode));
                                    foreach (var item in glCodeDistibutionDto)
                                    {
                                        feeCodeSummaryRow = FeeCodeDistributionDT.NewRow();
                                        // FeeCode holds the account code and FINANCIAL_TRANS holds
                                        // the GL description, unlike the detail report's use of
                                        // these columns.
                                        feeCodeSummaryRow["FeeCode"] = item.EVREVANAccountCode;
                                        feeCodeSummaryRow["FINANCIAL_TRANS"] = item.Description;
                                        feeCodeSummaryRow["FeeM"] = item.FeeAmt;
                                        FeeCodeDistributionDT.Rows.Add(feeCodeSummaryRow);
                                    }
                                }
                                else
                                {
                                    foreach (var item in FeeCodeDistibutionVOCartWise)
                                    {
                                        feeCodeSummaryRow = FeeCodeDistributionDT.NewRow();
                                        // A fee code absent from the fee type table leaves the
                                        // description empty.
                                        var serviceType = feeTypeDtos.Where(a => a.SrvcFeeType.Equals(item.FeeCode)).FirstOrDefault();
                                        var glynCodeAndDesc = serviceType != null ? " - " + serviceType.CdDesc : string.Empty;
                                        feeCodeSummaryRow["FeeCode"] = item.GlCd + glynCodeAndDesc;
                                        // FINANCIAL_TRANS gets the " - description" text alone, or
                                        // an empty string when no fee type matched.
                                        feeCodeSummaryRow["FINANCIAL_TRANS"] = glynCodeAndDesc;
                                        feeCodeSummaryRow["FeeM"] = item.SrvcFeeAmt;
                                        FeeCodeDistributionDT.Rows.Add(feeCodeSummaryRow);
                                    }
                                }
                            }
                            else
                            {
                                // This row is opened but never added, so an all-zero cart leaves
                                // no trace in the summary.
                                feeCodeSummaryRow = FeeCodeDistributionDT.NewRow();
                            }
                        }
                    }
                    else
                    {
                        // A reconciliation record without carts still adds one empty row.
                        feeCodeSummaryRow = FeeCodeDistributionDT.NewRow();
                        FeeCodeDistributionDT.Rows.Add(feeCodeSummaryRow);
                    }
                }
                IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
                // Exports to PDF with the summary report template and the same delivery settings.
                isFileCreated = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.FeeCodeDistributionSummary, generalCashDrawerDS, string.Empty, string.Empty, outFile, IsPrintRequired, ExportFormatType.PortableDocFormat, null, ElectronicDeliveryDetails);

                if (IsPrintRequired)
                {
                    // A print needs delivery details. Without them an error is recorded and its
                    // text becomes the message.
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (isFileCreated)
                        {
                            // As in the detail report, GEN1238 marks a created file and GEN1134 a
                            // failed one.
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblFeeCodeDistribution);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblFeeCodeDistribution);
                        }
                    }
                    else
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                        message = utilSettings.ErrorMessages(ErrorMessages.IRPPAY67);
                    }
                }

            }
            catch (Exception ex)
            {
                // Logged and rethrown wrapped, so the caller gets no path on failure.
                logger.fatal("Exception in ENTGenerateReport.GenerateFeeCodeDistributionSummary():" + ex);
                throw new Exception("Exception in ENTGenerateReport.GenerateFeeCodeDistributionSummary():" + ex.Message, ex);
            }
            return outFile;

        }
    }
}
