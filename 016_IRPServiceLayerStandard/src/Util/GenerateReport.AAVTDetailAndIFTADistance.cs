/*
 * Builds two report outputs from fleet data. generateAAVTDetailReport sorts AAVT summary rows by
 * source jurisdiction, account, fleet and supplement, copies each into an AAVTInfo row with
 * running totals at three levels, and exports the filled DataSet to PDF.
 * GenerateIRPVSIFTADistanceReport lists a fleet's IRP distance per jurisdiction, adds IFTA
 * distance summed over a half-year window picked from the fleet effective month, merges both by
 * jurisdiction and passes the list to the Excel writer. Both load the same XML schema into a fresh
 * DataSet, fill one ReportInfo header row, and log then rethrow any failure wrapped in a new
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Constants = Utility.Standard.Util.Constants;
using System.Data;
using Utility.Standard.Interface;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        #region Public Methods
        /// <summary>
        /// Returns the PDF path built below; the path is returned only when the export succeeds,
        /// since every failure is rethrown. The input list is re-sorted here, so callers need not
        /// pass it in any order.
        /// </summary>
        public String generateAAVTDetailReport(List<AAVTSummaryReportDto> aavtSummaryReportDtos, int month, int year, String jur, String userId)
        {
            logger.debug("Entering GenerateReport.generateAAVTDetailReport()");
            String path = Constants.ReportFolderPath.IRP.ClearingHouseReportPath;
            // The jurisdiction code and the current date and time down to milliseconds go into the
            // name, so two runs for the same jurisdiction get different names.
            // appUtil.getReportFileName then finishes the name using the PDF suffix and the user
            // id.
            String pdfFileName = path + "IRP_Clearinghouse_Detailed_Report_" + jur + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            pdfFileName = appUtil.getReportFileName(pdfFileName, Constants.CredentialFileSuffix.PDF, userId);

            try
            {
                // The export at the end writes into this folder, so it is created first when
                // absent.
                if (!System.IO.Directory.Exists(path))
                {
                    System.IO.Directory.CreateDirectory(path);
                }

                DataSet dataSet = new DataSet();
                // The schema defines the AAVTInfo and ReportInfo tables used below; without it the
                // Tables lookups return null and the first NewRow call fails.
                dataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                DataTable dtAAVTInfo = dataSet.Tables["AAVTInfo"];

                DataTable dtReportInfo = dataSet.Tables["ReportInfo"];

                DataRow drReportInfo = dtReportInfo.NewRow();
                List<CdJurDto> cdJurList = null;

                //Header1
                drReportInfo["Header1"] = utilSettings.CMVReportHeader;

                //Key1
                String sKey1 = String.Empty;
                // Loaded once and reused for the header and for every detail row's jurisdiction
                // name.
                cdJurList = _iCdJurQueryService.getAllJurisdiction();

                // "All" in any letter case gives the header "ALL"; otherwise the header is the
                // name of the last jurisdiction whose code matches, or null when none matches.
                if (StringUtil.equalsIgnoreCase(jur, "All"))
                    sKey1 = "All".ToUpper();
                else
                {
                    sKey1 = cdJurList.Where(x => x.Jur == jur).Select(x => x.JurName).LastOrDefault();

                }

                drReportInfo["Key1"] = sKey1;

                //watermark
                String sWaterMarkText = "";
                sWaterMarkText = irpSettings.WaterMarkTxt;

                drReportInfo["watermark"] = sWaterMarkText;

                // Month is padded to two digits, so month 3 gives "03/" followed by the year.
                drReportInfo["RunDate"] = month.ToString("00") + "/" + year;

                // ReportInfo holds exactly one header row for the whole report.
                dtReportInfo.Rows.Add(drReportInfo);


                // Group totals for one account, fleet and supplement within one source
                // jurisdiction; reset at each new group and added to within it.
                decimal recdReg = new decimal(0.00);
                decimal recdAAVT = new decimal(0.00);
                decimal recdRegAAVT = new decimal(0.00);

                // Totals for one source jurisdiction; reset when the jurisdiction code changes.
                decimal juriRecdReg = new decimal(0.00);
                decimal juriRecdAAVT = new decimal(0.00);
                decimal juriRecdRegAAVT = new decimal(0.00);

                // Grand totals over every row, never reset.
                decimal allocReg = new decimal(0.00);
                decimal allocAAVT = new decimal(0.00);
                decimal allocRegAAVT = new decimal(0.00);

                // The prev* fields hold the keys of the group last seen; they start at zero and
                // empty, so the first row normally opens a new group.
                int prevAccNo = 0;
                int prevFltNo = 0;
                int prevSuppNo = 0;
                String prevSrcJur = string.Empty;
                int count = 0;
                // The final order is source jurisdiction, then account, fleet and supplement. The
                // running totals below depend on it, because they reset only when the key of a row
                // differs from the one just before it.
                aavtSummaryReportDtos = aavtSummaryReportDtos.GroupBy(x => x.WS_PREV_SRC_JUR_CD)
                    .SelectMany(x => x).OrderBy(x => x.WS_PREV_SRC_JUR_CD).ThenBy(x => x.AccountNbr).ThenBy(x => x.FleetNbr)
                    .ThenBy(x => x.SuppNbr).ToList();

                foreach (AAVTSummaryReportDto aavtSummaryReportDto in aavtSummaryReportDtos)
                {
                    DataRow drAAVTInfo = dtAAVTInfo.NewRow();
                    //Jur
                    var jurisdiction = cdJurList.Where(x => x.Jur == aavtSummaryReportDto.WS_PREV_SRC_JUR_CD)
                    .Select(x => x.JurName).LastOrDefault();
                    drAAVTInfo["Jur"] = jurisdiction;

                    //AAVT_Carrier
                    drAAVTInfo["AAVT_Carrier"] = aavtSummaryReportDto.RegistrantName;

                    //AAVT_Account
                    drAAVTInfo["AAVT_Account"] = aavtSummaryReportDto.WS_PREV_ACCT_NBR;

                    //AAVT_Fleet
                    drAAVTInfo["AAVT_Fleet"] = aavtSummaryReportDto.WS_PREV_FLT_NBR.ToString("000");

                    //AAVT_Supplement
                    drAAVTInfo["AAVT_Supplement"] = aavtSummaryReportDto.WS_PREV_SUPP_NBR.ToString("000");

                    //AAVT_RegYrMo
                    drAAVTInfo["AAVT_RegYrMo"] = aavtSummaryReportDto.FleetExpMM.ToString("00") + "/" + aavtSummaryReportDto.FleetExpCCYY;

                    //AAVT_EffectiveDt
                    drAAVTInfo["AAVT_EffectiveDt"] = aavtSummaryReportDto.WS_SUPP_EFCTV_DT == DateTime.MinValue ? string.Empty : aavtSummaryReportDto.WS_SUPP_EFCTV_DT.Month.ToString("00") + "/" + aavtSummaryReportDto.WS_SUPP_EFCTV_DT.Year;

                    //AAVT_CarrierType
                    var sFleetType = String.Empty;
                    // "F" and "P" in any case map to the two named fleet types; any other value is
                    // shown as it stands.
                    if (StringUtil.equalsIgnoreCase(aavtSummaryReportDto.FleetType, "F"))
                    {
                        sFleetType = Constants.FleetTypes.For_Hire;
                    }
                    else if (StringUtil.equalsIgnoreCase(aavtSummaryReportDto.FleetType, "P"))
                    {
                        sFleetType = Constants.FleetTypes.Private;
                    }
                    else
                    {
                        sFleetType = aavtSummaryReportDto.FleetType;
                    }
                    drAAVTInfo["AAVT_CarrierType"] = sFleetType;

                    //AAVT_NoOfMonths
                    drAAVTInfo["AAVT_NoOfMonths"] = aavtSummaryReportDto.RegNbrMM.ToString("00");

                    //AAVT_GAApportioned
                    drAAVTInfo["AAVT_GAApportioned"] = aavtSummaryReportDto.MLGPercent;

                    //AAVT_VehType
                    drAAVTInfo["AAVT_VehType"] = aavtSummaryReportDto.VehType;

                    //AAVT_GrossWeight
                    drAAVTInfo["AAVT_GrossWeight"] = aavtSummaryReportDto.MaxGrossWgt;

                    //AAVT_UnladenWeight
                    drAAVTInfo["AAVT_UnladenWeight"] = aavtSummaryReportDto.UnladenWgt;

                    //AAVT_VIN
                    drAAVTInfo["AAVT_VIN"] = aavtSummaryReportDto.VIN;

                    //AAVT_GATotal
                    drAAVTInfo["AAVT_GATotal"] = aavtSummaryReportDto.SrcRegFee;

                    // Rows with error indicator "6" (the code getErrorDesc maps to "OTHER") show
                    // zero calculated amounts instead of the DTO values.
                    if (!StringUtil.equalsIgnoreCase(aavtSummaryReportDto.ErrorInd, "6"))
                    {
                        //AAVT_CalculatedReg
                        drAAVTInfo["AAVT_CalculatedReg"] = aavtSummaryReportDto.CALCRegFee;

                        //AAVT_CalculatedAAVT
                        drAAVTInfo["AAVT_CalculatedAAVT"] = aavtSummaryReportDto.CALCAAVTFee;
                    }
                    else
                    {
                        drAAVTInfo["AAVT_CalculatedReg"] = new decimal(0.00);
                        drAAVTInfo["AAVT_CalculatedAAVT"] = new decimal(0.00);
                    }

                    //AAVT_AllocatedReg
                    drAAVTInfo["AAVT_AllocatedReg"] = aavtSummaryReportDto.WS_ADJUSTED_REG_AMT;

                    //AAVT_AllocatedAAVT
                    drAAVTInfo["AAVT_AllocatedAAVT"] = aavtSummaryReportDto.WS_ADJUSTED_AAVT_AMT;

                    //AAVT_FinalAAVT
                    drAAVTInfo["AAVT_FinalAAVT"] = aavtSummaryReportDto.WS_FINAL_AAVT_AMT;

                    //AAVT_FinalReg
                    drAAVTInfo["AAVT_FinalReg"] = aavtSummaryReportDto.WS_FINAL_REG_AMT;

                    //AAVT_Error
                    drAAVTInfo["AAVT_Error"] = getErrorDesc(aavtSummaryReportDto.ErrorInd);

                    // Same account, fleet, supplement and source jurisdiction as the previous row
                    // means the row continues the current group, so its account-level final
                    // amounts are added; any difference starts the group again from this row's
                    // amounts. prevSrcJur is updated only further down, so on the first row of a
                    // new jurisdiction this test fails and the group resets.
                    if (prevAccNo == aavtSummaryReportDto.WS_PREV_ACCT_NBR &&
                        prevFltNo == aavtSummaryReportDto.WS_PREV_FLT_NBR &&
                        prevSuppNo == aavtSummaryReportDto.WS_PREV_SUPP_NBR &&
                        StringUtil.equalsIgnoreCase(prevSrcJur, aavtSummaryReportDto.WS_PREV_SRC_JUR_CD))
                    {
                        recdReg = recdReg + aavtSummaryReportDto.WS_ACCT_FINAL_REG_AMT;
                        recdAAVT = recdAAVT + aavtSummaryReportDto.WS_ACCT_FINAL_AAVT_AMT;
                        recdRegAAVT = recdRegAAVT + aavtSummaryReportDto.WS_ACCT_FINAL_TOT_AMT;
                    }
                    else
                    {
                        prevAccNo = aavtSummaryReportDto.WS_PREV_ACCT_NBR;
                        prevFltNo = aavtSummaryReportDto.WS_PREV_FLT_NBR;
                        prevSuppNo = aavtSummaryReportDto.WS_PREV_SUPP_NBR;
                        recdReg = aavtSummaryReportDto.WS_ACCT_FINAL_REG_AMT;
                        recdAAVT = aavtSummaryReportDto.WS_ACCT_FINAL_AAVT_AMT;
                        recdRegAAVT = aavtSummaryReportDto.WS_ACCT_FINAL_TOT_AMT;
                    }

                    // The three keys are joined with no separator, e.g. account 123, fleet 4,
                    // supplement 5 gives "12345".
                    drAAVTInfo["Key1"] = prevAccNo.ToString() + prevFltNo.ToString() + prevSuppNo.ToString();
                    // Jurisdiction totals follow the same pattern: add while the code matches,
                    // else restart from this row and record the new code.
                    if (StringUtil.equalsIgnoreCase(prevSrcJur, aavtSummaryReportDto.WS_PREV_SRC_JUR_CD))
                    {
                        juriRecdReg = juriRecdReg + aavtSummaryReportDto.WS_JURIS_FINAL_REG_AMT;
                        juriRecdAAVT = juriRecdAAVT + aavtSummaryReportDto.WS_JURIS_FINAL_AAVT_AMT;
                        juriRecdRegAAVT = juriRecdRegAAVT + aavtSummaryReportDto.WS_JURIS_FINAL_TOT_AMT;
                    }
                    else
                    {
                        juriRecdReg = aavtSummaryReportDto.WS_JURIS_FINAL_REG_AMT;
                        juriRecdAAVT = aavtSummaryReportDto.WS_JURIS_FINAL_AAVT_AMT;
                        juriRecdRegAAVT = aavtSummaryReportDto.WS_JURIS_FINAL_TOT_AMT;
                        prevSrcJur = aavtSummaryReportDto.WS_PREV_SRC_JUR_CD;
                    }

                    allocReg = allocReg + aavtSummaryReportDto.WS_GRAND_FINAL_REG_AMT;
                    allocAAVT = allocAAVT + aavtSummaryReportDto.WS_GRAND_FINAL_AAVT_AMT;
                    allocRegAAVT = allocRegAAVT + aavtSummaryReportDto.WS_GRAND_FINAL_TOT_AMT;

                    #region totals

                    // Each row carries the totals up to and including itself, so the last row of a
                    // group, a jurisdiction or the whole list holds that level's full total.
                    drAAVTInfo["TotalReceivedReg"] = recdReg;
                    drAAVTInfo["TotalReceivedAAVT"] = recdAAVT;

                    drAAVTInfo["TotalReceivedRegAAVT"] = recdRegAAVT;

                    drAAVTInfo["TotalCalcReg"] = juriRecdReg;

                    drAAVTInfo["TotalCalcAAVT"] = juriRecdAAVT;

                    drAAVTInfo["TotalCalcRegAndAAVT"] = juriRecdRegAAVT;

                    drAAVTInfo["TotalAllocatedAAVT"] = allocAAVT;

                    drAAVTInfo["TotalAllocatedReg"] = allocReg;

                    drAAVTInfo["TotalAllocatedRegAAVT"] = allocRegAAVT;


                    #endregion totals

                    //Add Row
                    dtAAVTInfo.Rows.Add(drAAVTInfo);

                    count++;
                }

                // The DataSet is handed to the clearinghouse detail report and written as PDF to
                // pdfFileName.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.ClearingHouseDetailReport, dataSet, String.Empty, string.Empty, pdfFileName,
                        false, ExportFormatType.PortableDocFormat, null, null);
            }
            catch (Exception esx)
            {
                logger.fatal("Exception in GenerateReport.generateAAVTDetailReport():" + esx);
                // The original exception is kept as the inner exception; its message is appended
                // to the new one.
                throw new Exception("Exception in GenerateReport.generateAAVTDetailReport():" + esx.Message, esx);
            }
            finally
            {

            }
            return pdfFileName;
        }

        /// <summary>
        /// Maps error indicators "1" to "6" to message keys; any other value, null included, falls
        /// through the switch and returns String.Empty.
        /// </summary>
        private String getErrorDesc(String errorCode)
        {
            String messageKey = String.Empty;
            switch (errorCode)
            {
                case "4":
                    messageKey = "AMOUNT";
                    break;
                case "6":
                    messageKey = "OTHER";
                    break;
                case "1":
                    messageKey = "NOAAVT";
                    break;
                case "2":
                    messageKey = "FLTUPDT";
                    break;
                case "5":
                    messageKey = "MONTH";
                    break;
                case "3":
                    messageKey = "NOAAVT-FLTUPDT";
                    break;
            }

            return messageKey;
        }

        /// <summary>
        /// Returns the path of the Excel file from generateExcelIRPVSIFTAReport. isRecordFound is
        /// set only from whether the fleet lookup succeeds; IRP distance rows are still listed when
        /// the fleet is missing.
        /// </summary>
        public String GenerateIRPVSIFTADistanceReport(int accountNO, short fleetNO, short fleetExpYear,
              short fleetExpMonth, String distanceType, ref bool isRecordFound, string userId)
        {
            logger.debug("Entering GenerateReport.GenerateIRPVSIFTADistanceReport()");
            String path = String.Empty;
            try
            {
                DataSet dataSet = new DataSet();
                dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                DataTable dtableRptInfo = dataSet.Tables["ReportInfo"];
                DataRow drRptInfo = dtableRptInfo.NewRow();

                String sWaterMarkText = "";
                sWaterMarkText = irpSettings.WaterMarkTxt;

                drRptInfo["watermark"] = sWaterMarkText;

                // Unlike the AAVT report, the run date here is today's date, not a report month.
                drRptInfo["RunDate"] = StringUtil.DateToString(DateTime.Now.Date);

                dtableRptInfo.Rows.Add(drRptInfo);

                DataTable dtable = dataSet.Tables["AccountPaidReport"];

                List<AuditReportVO> auditReportFleetList = new List<AuditReportVO>();

                // IRP distance rows for the fleet, filtered by distance type; one report row is
                // built per entry.
                List<MileageDto> irpMiles = _mileageDao.getMileageDtosForFleet(accountNO, fleetNO, fleetExpYear, fleetExpMonth, distanceType);

                FleetDto irpFleet = _iFleetQueryService.getFleet(accountNO, fleetNO, fleetExpYear, fleetExpMonth);

                // Stay zero when the fleet is missing; the IFTA window below is then never
                // computed, since no IFTA data is fetched.
                int regMMIrp = 0;
                int yrIrp = 0;

                if (irpFleet == null)
                {
                    isRecordFound = false;
                }
                else
                {
                    isRecordFound = true;
                    regMMIrp = irpFleet.FltEffDate.Month; // IRP Fleet Effective Date Month
                    yrIrp = irpFleet.FltEffDate.Year; // IRP Fleet Effective Date Year
                }

                /************* IRP***********/
                for (int i = 0; i < irpMiles.Count; i++)
                {
                    // IRP-only rows get "-" in every IFTA column; the IFTA pass below may fill in
                    // the distance later.
                    AuditReportVO audit = new AuditReportVO();
                    audit.setAccountName(irpFleet != null ? irpFleet.RegistrantName : null);
                    audit.setAccountNo(irpMiles[i].getAccountNumber());
                    audit.setFleetNo(irpMiles[i].getFleetNumber());
                    audit.setFleetExpYr(irpMiles[i].getFltExpYear());
                    audit.setFleetExpMm(irpMiles[i].getFltExpMonth());
                    audit.setJuris(irpMiles[i].getJur());
                    audit.setIrpMiles(irpMiles[i].getMileageNumber().ToString());
                    audit.setIrpProrated(irpMiles[i].getMileagePlan());
                    audit.setIrpMileageType(irpMiles[i].getMileageType());
                    audit.setIrpMileagePer(irpMiles[i].getMileagePercentage().ToString());
                    audit.setIftaMileageType("-");
                    audit.setIftaMilagePer("-");
                    audit.setIftaMiles("-");
                    audit.setIftaProrated("-");
                    auditReportFleetList.Add(audit);
                }
                /*************IRP END***********/
                /*************IFTA START***********/
                IfMileageDto[] ifMlgDto = null;
                var uniqueIFTAJurs = new List<string>();
                Dictionary<String, MileageDto> ifJurMileageMap = new Dictionary<string, MileageDto>();

                // IFTA data is fetched only for distance types other than "ES" and only when the
                // fleet exists, since the lookup needs the fleet's TIN.
                if (!StringUtil.equalsIgnoreCase(distanceType, "ES"))
                {
                    if (irpFleet != null)
                    {
                        ifMlgDto = _iMileageQueryService.getIfMlgDetailsForRenewal(irpFleet.TinNbr, fleetExpYear, 0);
                    }
                }


                // An "is" test is false for null, so this block runs only when IFTA data was
                // fetched.
                if (ifMlgDto is IfMileageDto[])
                {
                    uniqueIFTAJurs = getDistinctIFTAJuris(ifMlgDto);
                    List<String> jurList = new List<String>();
                    for (int i = 0; i < uniqueIFTAJurs.Count; i++)
                    {
                        MileageDto mlgDto = new MileageDto();
                        Int64 totalMiles = 0;
                        for (int j = 0; j < ifMlgDto.Length; j++)
                        {
                            long calQ1, calQ2, calQ3, calQ4;
                            calQ1 = calQ2 = calQ3 = calQ4 = 0;
                            long totalCurrentYrMiles, totalPreviousYrMiles;
                            totalCurrentYrMiles = totalPreviousYrMiles = 0;
                            // JurCode is compared without trimming or upper-casing, while the
                            // distinct list holds trimmed upper-case codes, so only records whose
                            // code is already in that form are summed.
                            if (uniqueIFTAJurs[i].ToUpper() == ifMlgDto[j].JurCode &&
                                !jurList.Contains(ifMlgDto[j].JurCode.Trim().ToUpper()))
                            {
                                calQ1 = ifMlgDto[j].Q1TotalMil;
                                calQ2 = ifMlgDto[j].Q2TotalMil;
                                calQ3 = ifMlgDto[j].Q3TotalMil;
                                calQ4 = ifMlgDto[j].Q4TotalMil;

                                // Picks a half-year window from the fleet effective month. Months
                                // 10 to 12 use Q3+Q4 of the previous year plus Q1+Q2 of the
                                // effective year; other months move the window back one year.
                                // Example: effective month 11 of year Y sums Y-1 Q3+Q4 and Y
                                // Q1+Q2; month 4 of year Y sums Y-2 Q3+Q4 and Y-1 Q1+Q2. Months 1
                                // to 9 give one-digit strings, so they never match "10", "11" or
                                // "12".
                                if (StringUtil.equalsIgnoreCaseOr(regMMIrp.ToString(), "10", "11", "12"))
                                {
                                    if (ifMlgDto[j].Reg_YR_CCYY == yrIrp - 1)
                                    {
                                        totalPreviousYrMiles = (calQ3 + calQ4);
                                    }
                                    else if (ifMlgDto[j].Reg_YR_CCYY == yrIrp)
                                    {
                                        totalCurrentYrMiles = (calQ1 + calQ2);

                                    }
                                }
                                else
                                {
                                    if (ifMlgDto[j].Reg_YR_CCYY == yrIrp - 2)
                                    {
                                        totalPreviousYrMiles = (calQ3 + calQ4);
                                    }
                                    else if (ifMlgDto[j].Reg_YR_CCYY == yrIrp - 1)
                                    {
                                        totalCurrentYrMiles = (calQ1 + calQ2);
                                    }
                                }

                                // Records from years outside the window add zero, because both
                                // partial totals are reset to zero for each record.
                                totalMiles = totalMiles + (totalCurrentYrMiles + totalPreviousYrMiles);
                            }
                        }
                        mlgDto.Jur = uniqueIFTAJurs[i].Trim().ToString();
                        mlgDto.MileageNumber = Convert.ToInt64(totalMiles);

                        // A jurisdiction with a non-zero total is marked "A"; a zero total,
                        // including one with no record in the window, is marked "E".
                        if (totalMiles != 0)
                        {
                            mlgDto.MileageType = "A";
                            mlgDto.MileageTypeString = "A";
                        }
                        else
                        {
                            mlgDto.MileageType = "E";
                            mlgDto.MileageTypeString = "E";
                        }
                        jurList.Add(mlgDto.Jur);
                        // Keys come from the distinct list, so Dictionary.Add never meets a
                        // duplicate key here.
                        ifJurMileageMap.Add(mlgDto.Jur, mlgDto);
                    }


                }

                // Merges IFTA totals into the IRP rows by jurisdiction code, using the first IRP
                // row whose code is equal as a string. A match gets only its IFTA miles set; its
                // other IFTA columns keep "-".
                foreach (String item in ifJurMileageMap.Keys)
                {
                    var audit = auditReportFleetList.Where(a => a.getJuris() == item).ToList().FirstOrDefault();
                    if (audit != null)
                    {
                        audit.setIftaMiles(ifJurMileageMap[item].MileageNumber.ToString());
                        continue;
                    }

                    // A jurisdiction with IFTA distance but no IRP row gets a new row using the
                    // method's fleet keys, "-" in every IRP column and no account name.
                    audit = new AuditReportVO();
                    audit.setAccountNo(accountNO);
                    audit.setFleetNo(fleetNO);
                    audit.setFleetExpYr(fleetExpYear);
                    audit.setFleetExpMm(fleetExpMonth);
                    audit.setJuris(ifJurMileageMap[item].getJur());
                    audit.setIrpMiles("-");
                    audit.setIrpProrated("-");
                    audit.setIrpMileageType("-");
                    audit.setIrpMileagePer("-");
                    audit.setIftaMileageType(ifJurMileageMap[item].getMileageType());
                    audit.setIftaMilagePer(ifJurMileageMap[item].getMileagePercentage().ToString());
                    audit.setIftaMiles(ifJurMileageMap[item].getMileageNumber().ToString());
                    audit.setIftaProrated(ifJurMileageMap[item].getMileagePlan());
                    auditReportFleetList.Add(audit);
                }

                /*************IFTA END***********/

                path = generateExcelIRPVSIFTAReport(auditReportFleetList, accountNO, fleetNO, fleetExpYear, fleetExpMonth, distanceType, userId);
                logger.debug("Exit from -- AuditEntryAction.GenerateIRPVSIFTADistanceReport()");

            }
            catch (Exception ely)
            {
                logger.fatal("Exception in GenerateReport.GenerateIRPVSIFTADistanceReport():" + ely);
                // Wrapped and rethrown like the AAVT report; path is never returned on failure.
                throw new Exception("Exception in GenerateReport.GenerateIRPVSIFTADistanceReport():" + ely.Message, ely);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.GenerateIRPVSIFTADistanceReport()");
            return path;
        }

        /// <summary>
        /// Returns each JurCode trimmed and upper-cased, once each, in the order first seen; e.g.
        /// "ny", "NY " and "NY" yield the single entry "NY".
        /// </summary>
        private List<String> getDistinctIFTAJuris(IfMileageDto[] ifMlgDto)
        {
            List<String> uniqueJurList = new List<String>();
            String jurStr = "";
            for (int i = 0; i < ifMlgDto.Length; i++)
            {
                jurStr = ifMlgDto[i].JurCode.Trim().ToUpper();
                if (!uniqueJurList.Contains(jurStr))
                {
                    uniqueJurList.Add(jurStr);
                }
            }
            return uniqueJurList;
        }
        #endregion Public methods
    }
}
