/*
 * Builds three PDF reports: a fee-code distribution journal for one deposit date, an expiring-bond
 * report for a run date and a revoked-carriers-with-bonds report for a license. Each method makes
 * a timestamped per-user output path, creates the target folder if it is missing, loads the shared
 * EntCrystal.xsd schema into a new DataSet and fills its ReportInfo table and one detail table. It
 * then passes the DataSet to reportLoadAndExportToDisk with the class's ElectronicDeliveryDetails.
 * When printing is requested, it writes a status text into the shared message field. The fee
 * journal collects fee rows through deposits, recons and carts, sums them by GL code and fee code,
 * maps fee codes to GL codes, sums again by GL code and then left-joins the totals onto every
 * effective GL code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Standard.Util;
using System.IO;
using System.Data;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Vo;

using Utility.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard.Dao;
using EntDataLayer.Standard.Dao;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        #region GenerateSoarReport
        /// <summary>
        /// Returns the generated report path and sets totalCount to the number of GL-code rows
        /// written to FeeCodeDistribution. Any failure is logged and rethrown wrapped in a plain
        /// Exception, with the original kept as the inner exception.
        /// </summary>
        public String GenerateSoarReport(DateTime DepositDate, ref int totalCount, SessionContext context)
        {
            logger.debug("Entering ENTGenerateReport.GenerateSoarReport()");
            string SoarPath = Constants.ReportFolderPath.Enterprise.SoarJournal;
            // The name ends with the current date and a time down to milliseconds, so runs in
            // different milliseconds get different names.
            String outReportPath = SoarPath + "ENT_SOAR_Journal_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // getReportFileName receives the PDF suffix and the caller's user id. Its result is
            // both the export target and the return value.
            outReportPath = Constants.AppUtil.getReportFileName(outReportPath, Constants.CredentialFileSuffix.PDF, ((BaseSessionContext)context).getUserId());
            logger.debug("Exiting ENTGenerateReport.GenerateSoarReport()");
            bool isPrint = false;
            AppErrors errors = new AppErrors();
            try
            {
                // Creating the folder before export keeps the write from failing on a missing
                // directory; CreateDirectory also creates any missing parent folders.
                if (!Directory.Exists(SoarPath))
                {
                    Directory.CreateDirectory(SoarPath);
                }
                DataSet EntReportDS = new DataSet();

                // The schema supplies the ReportInfo, FeeCodeDistribution and BondReport tables
                // used by name below. If a name is absent, the table indexer yields null, and the
                // later NewRow call throws into the catch block.
                EntReportDS.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                DataTable ReportInfo = EntReportDS.Tables["ReportInfo"];
                DataRow ReportInfoDr = ReportInfo.NewRow();
                // The configured watermark text goes into the report header row as it stands.
                string isWaterMarkRequired = Constants.IrpSettings.WaterMarkTxt;
                ReportInfoDr["Header1"] = "ENTERPRISE - " + AppResources.lblFeeCodeDistribution.ToUpper();
                ReportInfoDr["watermark"] = isWaterMarkRequired;
                // DepositDate.ToString() formats the date with the current culture.
                ReportInfoDr["FromDate"] = DepositDate.ToString();
                ReportInfo.Rows.Add(ReportInfoDr);

                List<CdSrvcFeeTypeDto> listTypeDtos = _CodeTableQueryService.getCdSrvcFeeTypeDtoList();


                DataTable FeeCodeDistribution = EntReportDS.Tables["FeeCodeDistribution"];
                DataRow FeeCodeDistributionDr = null;

                List<FeeCodeDistibutionVO> feeCodeDistibutionVOs = new List<FeeCodeDistibutionVO>();

                // Every deposit on the given date feeds the fee collection below.
                List<MvDepositDto> mvDepositDtos = _mvDepositDao.getMvDepositListByDepositDt(DepositDate);
                foreach (MvDepositDto mvDepositDto in mvDepositDtos)
                {
                    List<MvDepositPayTypeDto> mvDepositPayTypeDtoDtos = _mvDepositPayTypeDao.getMvDepositPayTypeDtosByDepId(mvDepositDto.DepId);
                    decimal ReconAmt = mvDepositPayTypeDtoDtos.Sum(a => a.TotalReconAmtUsd) - mvDepositPayTypeDtoDtos.Sum(a => a.TotalDepositAmtUsd);
                    List<MvCdReconDto> mvCdReconDtos = _mvCdReconDao.getReconDtoByDepID(mvDepositDto.DepId);
                    foreach (MvCdReconDto mvCdReconDto in mvCdReconDtos)
                    {
                        Dictionary<int, int> dictionaryMvCart = _MvCartDao.getDistictCartsFiancialTransByReconID(mvCdReconDto.ReconId);
                        decimal AdjAmt = _mvCdReconPayTypeDao.getMvCdreconPayTypebyReconId(mvCdReconDto.ReconId, new string[] { "R", "H" }).ToList().Sum(a => a.AdjAmt);
                        if (dictionaryMvCart.Count > 0)
                        {
                            // Only the dictionary's values are passed to the fee lookup; the keys
                            // just drive the loop. For example, an entry 5→12 fetches the fee rows
                            // for 12.
                            foreach (int transId in dictionaryMvCart.Keys)
                            {
                                List<FeeCodeDistibutionVO> feeCodeDistibutionVOsList = _mvTransFeeDistDao.getFeeTypeListFromFinancialTrans(dictionaryMvCart[transId]);
                                // A null result is skipped, because AddRange throws on a null
                                // collection.
                                if (feeCodeDistibutionVOsList != null)
                                    feeCodeDistibutionVOs.AddRange(feeCodeDistibutionVOsList);

                            }
                        }

                    }
                }

                // The staged lists start empty, so each Count check below can skip its stage. If
                // no fees were collected, the left join still emits every effective GL code with a
                // zero amount.
                List<FeeCodeDistibutionVO> feeCodeDistibutionVOs1 = new List<FeeCodeDistibutionVO>();
                List<FeeCodeDistibutionVO> feeCodeDistibutionVOs2 = new List<FeeCodeDistibutionVO>();
                List<FeeCodeDistibutionVO> feeCodeDistibutionVOs3 = new List<FeeCodeDistibutionVO>();
                List<FeeCodeDistibutionVO> final = new List<FeeCodeDistibutionVO>();

                // The current time is the effective date used to select GL codes.
                List<CdGlCodeSrvcTypeDto> cdGlCodeSrvcTypeDtos = _CdGlCodeSrvcTypeDao.getAllCdGlCodeSrvcTypeDtoList();
                List<CdGlCodeDto> cdGlCodeDtos = _CdGlCodeDao.getAllEffectiveCdGlCodeDtos(DateTime.Now);

                if (feeCodeDistibutionVOs.Count > 0)
                {
                    // First stage: this sums amounts per GL code and fee code pair. For example,
                    // (A, X, 10) and (A, X, 5) become (A, X, 15).
                    feeCodeDistibutionVOs1 = feeCodeDistibutionVOs.GroupBy(t1 => new { t1.GlCd, t1.FeeCode })
                     .Select(grp => new FeeCodeDistibutionVO { GlCd = grp.Key.GlCd, FeeCode = grp.Key.FeeCode, SrvcFeeAmt = grp.Sum(a => a.SrvcFeeAmt) }).ToList();
                }
                if (feeCodeDistibutionVOs1.Count > 0)
                {
                    // The inner join replaces each row's GL code with the one from the
                    // GL-code/service-type mapping. Fee codes without a mapping are dropped, and a
                    // fee code mapped to two GL codes yields two rows with the same amount.
                    feeCodeDistibutionVOs2 = (from t1 in feeCodeDistibutionVOs1
                                              join t2 in cdGlCodeSrvcTypeDtos
                                              on t1.FeeCode equals t2.SrvcFeeType
                                              select new FeeCodeDistibutionVO { GlCd = t2.GlCd, FeeCode = t2.SrvcFeeType, SrvcFeeAmt = t1.SrvcFeeAmt }).ToList();

                }

                if (feeCodeDistibutionVOs2.Count > 0)
                {
                    // This groups by GL code alone and leaves FeeCode unset. For example, (G1, X,
                    // 15) and (G1, Y, 5) become (G1, 20).
                    feeCodeDistibutionVOs3 = feeCodeDistibutionVOs2.GroupBy(t1 => new { t1.GlCd })
                        .Select(grp => new FeeCodeDistibutionVO { GlCd = grp.Key.GlCd, SrvcFeeAmt = grp.Sum(a => a.SrvcFeeAmt) }).ToList();
                }





                // In this left outer join, each effective GL code yields a row, with 0.00 when no
                // total matches. Totals for GL codes missing from the effective list are dropped.
                // Stage three has at most one row per GL code, so no effective code is duplicated
                // by the join.
                final = (from t1 in cdGlCodeDtos
                         join ps in feeCodeDistibutionVOs3
                         on t1.GlCd equals ps.GlCd into psTemp
                         from q in psTemp.DefaultIfEmpty()
                         select new FeeCodeDistibutionVO { GlCd = t1.GlCd, SrvcFeeAmt = q == null ? 0.00M : q.SrvcFeeAmt }).ToList();


                // Sorting by GL code fixes the order in which the running CartId numbers are
                // handed out.
                final = final.OrderBy(a => a.GlCd).ToList();

                int count = 0;
                if (final.Count > 0)
                {
                    foreach (FeeCodeDistibutionVO feeCodeDistibutionVO in final)
                    {
                        count++;
                        // The full GL-code record is fetched again for each row to fill the
                        // account-style columns below.
                        CdGlCodeDto cdGlCodeDto = _CdGlCodeDao.getCdGlCodeDtoByGlCd(feeCodeDistibutionVO.GlCd);

                        FeeCodeDistributionDr = FeeCodeDistribution.NewRow();


                        // The running count is padded to three digits, so 1 becomes "001" and 12
                        // becomes "012". Past 999 it simply grows to four digits.
                        FeeCodeDistributionDr["CartId"] = count.ToString("000");
                        // These fixed values are written identically into every detail row.
                        FeeCodeDistributionDr["PayTypeUs2"] = StringUtil.ConvertToInt("18");
                        FeeCodeDistributionDr["CashDrId"] = "KV0";
                        FeeCodeDistributionDr["PayTypeUs1"] = StringUtil.ConvertToInt("190");
                        FeeCodeDistributionDr["PayTypeUs3"] = StringUtil.ConvertToInt("0070");
                        FeeCodeDistributionDr["PayTypeUs4"] = StringUtil.ConvertToInt("3100");
                        FeeCodeDistributionDr["PayerAccNo"] = "74C";

                        // The column names are the ones the report layout binds to. The values
                        // come from the fetched GL-code record, and only FeeM carries the computed
                        // amount.
                        FeeCodeDistributionDr["FINANCIAL_TRANS"] = cdGlCodeDto.EvrevanAccount;
                        FeeCodeDistributionDr["GlCode"] = cdGlCodeDto.EvrevanFund;
                        FeeCodeDistributionDr["CCAdj"] = cdGlCodeDto.EvrevanOrg;
                        FeeCodeDistributionDr["PayRefId"] = cdGlCodeDto.EvrevanSubClass;
                        FeeCodeDistributionDr["FeeCode"] = cdGlCodeDto.EvrevanDesc;
                        FeeCodeDistributionDr["FeeM"] = feeCodeDistibutionVO.SrvcFeeAmt;


                        FeeCodeDistribution.Rows.Add(FeeCodeDistributionDr);
                    }
                }
                else
                {
                    // If the effective GL-code list is empty, one blank row is added so the detail
                    // table is not empty, and count stays 0.
                    FeeCodeDistributionDr = FeeCodeDistribution.NewRow();

                    FeeCodeDistribution.Rows.Add(FeeCodeDistributionDr);
                }

                // totalCount counts only real GL-code rows, so the blank-row case reports 0.
                totalCount = count;

                // This sets the shared IsPrintRequired field. The comparison with "P" uses == and
                // is case-sensitive.
                IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;

                // The same call exports the PDF and optionally prints it. Its boolean result
                // matters only in the print branch below.
                isPrint = Constants.AppUtil.reportLoadAndExportToDisk(
                                                                                                false,
                                                                                                false,
                                                                                                Constants.Urls.CrystalRepots.SoarJournal,
                                                                                                EntReportDS,
                                                                                                string.Empty,
                                                                                                string.Empty,
                                                                                                outReportPath,
                                                                                                IsPrintRequired,
                                                                                                ExportFormatType.PortableDocFormat,null, ElectronicDeliveryDetails);

                // The status message is set only when printing was requested. If no delivery
                // details are present, an error goes to the local error list and the message field
                // carries that error.
                if (IsPrintRequired)
                {
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        // The export result chooses between the two status texts, and each is
                        // formatted with the SOAR journal label.
                        if (isPrint)
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblSoarJournal);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblSoarJournal);
                        }
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                        message = utilSettings.ErrorMessages(ErrorMessages.IRPPAY67);
                    }
                }

            }
            catch (Exception ex)
            {
                // The log gets the full exception text with its stack trace, while the rethrown
                // message carries only ex.Message. Callers therefore catch a plain Exception.
                logger.fatal("Exception in ENTGenerateReport.GenerateSoarReport():" + ex.ToString());
                throw new Exception("Exception in ENTGenerateReport.GenerateSoarReport():" + ex.Message, ex);
            }
            // The path is returned whether or not printing succeeded. Whether the file exists
            // depends on the export call.
            return outReportPath; ;
        }
        #endregion GenerateSoarReport

        #region GenerateExpiringBondREport
        /// <summary>
        /// Returns the report path and overwrites totalCount with the number of bonds found for
        /// runDate. It also stores elecDelType in the instance field that the shared state carries.
        /// </summary>
        public String GenerateExpiringBondREport(DateTime runDate, ref int totalCount, string elecDelType, SessionContext context)
        {
            logger.debug("Entering ENTGenerateReport.GenerateExpiringBondREport()");
            string SoarPath = Constants.ReportFolderPath.Enterprise.ExpiringBondReport;
            String outReportPath = SoarPath + "Expiring_Bond_Report_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            outReportPath = Constants.AppUtil.getReportFileName(outReportPath, Constants.CredentialFileSuffix.PDF, ((BaseSessionContext)context).getUserId());
            logger.debug("Exiting ENTGenerateReport.GenerateExpiringBondREport()");
            bool isPrint = false;
            AppErrors errors = new AppErrors();
            try
            {
                if (!Directory.Exists(SoarPath))
                {
                    Directory.CreateDirectory(SoarPath);
                }


                DataSet bondReportDS = new DataSet();

                bondReportDS.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                DataTable ReportInfo = bondReportDS.Tables["ReportInfo"];
                DataRow ReportInfoDr = ReportInfo.NewRow();
                // Only the watermark is set here; this report's header row gets no title or date.
                string isWaterMarkRequired = Constants.IrpSettings.WaterMarkTxt;
                ReportInfoDr["watermark"] = isWaterMarkRequired;

                ReportInfo.Rows.Add(ReportInfoDr);
                DataTable BondReport = bondReportDS.Tables["BondReport"];
                List<McsBondDto> mcsBondDtoList = new List<McsBondDto>();
                // The empty list created on the line above is replaced straight away by the query
                // result.
                mcsBondDtoList = _mcsBondQueryService.getDataForExpiringBondReport(runDate);

                // The count is taken before any rows are added, so the trailing date-only row
                // added later is not included.
                totalCount = mcsBondDtoList.Count;

                if (mcsBondDtoList.Count > 0)
                {

                    foreach (McsBondDto mcsBondDto in mcsBondDtoList)
                    {
                        DataRow BondReportDr = BondReport.NewRow();
                        BondReportDr["Can"] = mcsBondDto.Can.ToString();
                        BondReportDr["BondReason"] = mcsBondDto.Uid.ToString();
                        BondReportDr["LegalNM"] = mcsBondDto.LegalName.ToString();
                        BondReportDr["DBA"] = mcsBondDto.Dba.ToString();
                        // Coded fields are turned into descriptions from the code table in the
                        // user's language preference.
                        BondReportDr["LicenseType"] = _CodeTableQueryService.getCodeTableDesc("LICENSETYPE",mcsBondDto.LicenseType, context.UserLanguagePref);
                        BondReportDr["LocNo"] = mcsBondDto.LocationNo.ToString();
                        BondReportDr["BondType"] = _CodeTableQueryService.getCodeTableDesc("BONDTYPE", mcsBondDto.BondType, context.UserLanguagePref);
                        BondReportDr["BondStatus"] = _CodeTableQueryService.getCodeTableDesc("BONDSTAT", mcsBondDto.BondStatus, context.UserLanguagePref);
                        BondReportDr["BondAmt"] = mcsBondDto.BondAmount.ToString();
                        // Dates go through StringUtil.DateToString, so their format comes from
                        // that helper.
                        BondReportDr["BondEffDt"] = StringUtil.DateToString(mcsBondDto.BondEffDate);
                        BondReportDr["BondExpDt"] = StringUtil.DateToString(mcsBondDto.BondExpDate);
                        // Each bond row also carries the run date.
                        BondReportDr["Date"] = StringUtil.DateToString(runDate);
                        BondReport.Rows.Add(BondReportDr);

                    }

                }
                // A row holding only the run date is always appended, even when bonds exist, so
                // the table is never empty. For example, 3 bonds give 4 rows with totalCount 3.
                DataRow BondReportDr1 = BondReport.NewRow();
                BondReportDr1["Date"] = StringUtil.DateToString(runDate);
                BondReport.Rows.Add(BondReportDr1);
                bool isPrintRequired = false;
                // Storing the value in the field makes it visible to other members of the class
                // after this call.
                this.elecDelType = elecDelType;
                // This check ignores case, so "p" also turns on printing, unlike the == check in
                // GenerateSoarReport.
                if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                {
                    isPrintRequired = true;
                }

                // The export is the same as in the fee journal, but with the expiring-bond layout
                // and the local print flag.
                isPrint = Constants.AppUtil.reportLoadAndExportToDisk(
                                                                                                false,
                                                                                                false,
                                                                                                Constants.Urls.CrystalRepots.BondExpiringReport,
                                                                                                bondReportDS,
                                                                                                string.Empty,
                                                                                                string.Empty,
                                                                                                outReportPath,
                                                                                                isPrintRequired,
                                                                                                ExportFormatType.PortableDocFormat,null,ElectronicDeliveryDetails);

                // The message logic matches the other reports, formatted with the expiring-bond
                // label.
                if (isPrintRequired)
                {
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (isPrint)
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblExpBondReport);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblExpBondReport);
                        }
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                        message = utilSettings.ErrorMessages(ErrorMessages.IRPPAY67);
                    }
                }
            }
            catch (Exception ex)
            {
                // The failure is logged in full and wrapped with the method name, keeping the
                // original as the inner exception.
                logger.fatal("Exception in ENTGenerateReport.GenerateExpiringBondREport():" + ex.ToString());
                throw new Exception("Exception in ENTGenerateReport.GenerateExpiringBondREport():" + ex.Message, ex);
            }
            return outReportPath; ;
        }
        #endregion GenerateExpiringBondREport

        #region GenerateRevokedCarrierBondREport
        /// <summary>
        /// Returns the report path. The license both filters the query and labels the empty-result
        /// row. Unlike the expiring-bond method, elecDelType is used only locally and is not stored
        /// in the field.
        /// </summary>
        public String GenerateRevokedCarrierBondREport(string license, ref int totalCount, string elecDelType, SessionContext context)
        {
            logger.debug("Entering ENTGenerateReport.GenerateRevokedCarrierBondREport()");
            string SoarPath = Constants.ReportFolderPath.Enterprise.RevokedCarriersWithBonds;
            String outReportPath = SoarPath + "Revoked_Carriers_With_Bond_Report_" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            outReportPath = Constants.AppUtil.getReportFileName(outReportPath, Constants.CredentialFileSuffix.PDF, ((BaseSessionContext)context).getUserId());
            logger.debug("Exiting ENTGenerateReport.GenerateRevokedCarrierBondREport()");
            bool isPrint = false;
            AppErrors errors = new AppErrors();
            try
            {
                if (!Directory.Exists(SoarPath))
                {
                    Directory.CreateDirectory(SoarPath);
                }


                DataSet bondReportDS = new DataSet();

                bondReportDS.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                DataTable ReportInfo = bondReportDS.Tables["ReportInfo"];
                DataRow ReportInfoDr = ReportInfo.NewRow();
                string isWaterMarkRequired = Constants.IrpSettings.WaterMarkTxt;
                ReportInfoDr["watermark"] = isWaterMarkRequired;

                ReportInfo.Rows.Add(ReportInfoDr);
                DataTable BondReport = bondReportDS.Tables["BondReport"];
                List<McsBondDto> mcsBondDtoList = new List<McsBondDto>();
                mcsBondDtoList = _mcsBondQueryService.getDataForRevokedCarrierBondReport(license);

                // totalCount is added to, not replaced, so the caller's incoming value carries
                // over. For example, passing 4 with 2 bonds found leaves 6.
                totalCount =totalCount+ mcsBondDtoList.Count;

                if (mcsBondDtoList.Count > 0)
                {

                    foreach (McsBondDto mcsBondDto in mcsBondDtoList)
                    {
                        DataRow BondReportDr = BondReport.NewRow();

                        BondReportDr["Can"] = mcsBondDto.Can.ToString();

                        BondReportDr["LegalNM"] = mcsBondDto.LegalName.ToString();
                        BondReportDr["BondStatus"] = mcsBondDto.Uid.ToString();
                        BondReportDr["DBA"] = mcsBondDto.Dba.ToString();

                        BondReportDr["LicenseType"] = _CodeTableQueryService.getCodeTableDesc("LICENSETYPE", mcsBondDto.LicenseType, context.UserLanguagePref);
                        BondReportDr["LocNo"] = mcsBondDto.LocationNo.ToString();
                        BondReportDr["BondType"] = _CodeTableQueryService.getCodeTableDesc("BONDTYPE", mcsBondDto.BondType, context.UserLanguagePref);
                        BondReportDr["BondAmt"] = mcsBondDto.BondAmount.ToString();
                        // This report fills the bond period from/to dates instead of the effective
                        // and expiry dates.
                        BondReportDr["BondPrdFrmDt"] = StringUtil.DateToString(mcsBondDto.BondPrdFrmDt);
                        BondReportDr["BondPrdToDt"] = StringUtil.DateToString(mcsBondDto.BondPrdToDt);
                        // The bond reason is shown as its code-table description in the user's
                        // language.
                        BondReportDr["BondReason"] = _CodeTableQueryService.getCodeTableDesc("BONDRSN", mcsBondDto.BondReason, context.UserLanguagePref);
                        BondReport.Rows.Add(BondReportDr);

                    }

                }
                else
                {
                    // With no bonds, a single row holding only the requested license's type
                    // description is added, so the output still identifies the license that was
                    // queried.
                    DataRow BondReportDr = BondReport.NewRow();
                    BondReportDr["LicenseType"] = _CodeTableQueryService.getCodeTableDesc("LICENSETYPE", license, context.UserLanguagePref);
                    BondReport.Rows.Add(BondReportDr);
                }
                bool isPrintRequired = false;
                // As in the expiring-bond report, "P" in any case turns on printing.
                if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                {
                    isPrintRequired = true;
                }

                // The export targets the revoked-carriers layout with the filled DataSet.
                isPrint = Constants.AppUtil.reportLoadAndExportToDisk(
                                                                                                false,
                                                                                                false,
                                                                                                Constants.Urls.CrystalRepots.BondRevokedCarriers,
                                                                                                bondReportDS,
                                                                                                string.Empty,
                                                                                                string.Empty,
                                                                                                outReportPath,
                                                                                                isPrintRequired,
                                                                                                ExportFormatType.PortableDocFormat,null,ElectronicDeliveryDetails);

                // The status texts are formatted with the revoked-carriers label. A missing
                // delivery detail sets the IRPPAY67 text instead.
                if (isPrintRequired)
                {
                    if (StringUtil.IsNotNull(ElectronicDeliveryDetails))
                    {
                        if (isPrint)
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblRevokedCarriersWithBond);
                        }
                        else
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblRevokedCarriersWithBond);
                        }
                    }
                    else
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                        message = utilSettings.ErrorMessages(ErrorMessages.IRPPAY67);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged in full and rethrown wrapped, with the original as
                // inner, so callers see this method's name in the message.
                logger.fatal("Exception in ENTGenerateReport.GenerateRevokedCarrierBondREport():" + ex.ToString());
                throw new Exception("Exception in ENTGenerateReport.GenerateRevokedCarrierBondREport():" + ex.Message, ex);
            }
            // The computed path is returned even when printing failed or was not requested.
            return outReportPath; ;
        }
        #endregion GenerateRevokedCarrierBondREport
    }
}
