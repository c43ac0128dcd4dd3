/*
 * Fills the DataSets behind several Crystal reports from the IRP data layer and query services.
 * Each private method reads the table layout from CrystalReport.xsd into the DataSet it is given,
 * runs one query, and copies each source row into named tables such as ReportInfo, FleetInfo,
 * TearSuspension, OriginalsNotPaid and UnitStatusInfo, formatting numbers with zero padding along
 * the way. The found-data flag passed by ref is only ever set to true, never reset, so callers
 * must start it at false. On an empty result the tear and both supplement methods add a
 * placeholder row carrying the period, the originals method still adds its ReportInfo row, and the
 * unit status method writes nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Dto;
using Utility.Standard.Resources;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
 
        namespace IRPServiceLayer.Standard.Util
        {
            public partial class GenerateReport
            {
        
        /// <summary>
        /// Builds the TearSuspension table from the registrants that the DAO returns for the date
        /// range, report type and both fleet type arguments, then adds one ReportInfo row with the
        /// header and watermark.
        /// </summary>
        private void getTearReportPaidNotBothDataSet (DataSet ds, DateTime fromDate, DateTime toDate, string reportType, 
           string fleetType, string Fleettype, ref bool isDataFound)
        {
            // Reading the schema creates the named tables, so the Tables["TearSuspension"] and
            // Tables["ReportInfo"] lookups depend on this running first; a name missing from the
            // xsd makes the lookup return null.
            ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            DataTable tearSuspension = ds.Tables["TearSuspension"];
            DataSet tearSuspDS = _registrantDao.getRegDetailsViaTMPissueDate(fromDate, toDate, reportType, fleetType, Fleettype);
            int regCount = tearSuspDS.Tables[0].Rows.Count;
            foreach (DataRow tearSuspDRow in tearSuspDS.Tables[0].Rows)
            {
                isDataFound = true;
                DataRow tearSuspRow = tearSuspension.NewRow();
                tearSuspRow["AccountNoT"] = tearSuspDRow["ACCOUNT_NBR"].ToString();
                // FL_NBR is padded to three digits, e.g. 7 becomes "007"; a DBNull value here
                // makes Convert.ToInt32 throw.
                tearSuspRow["FleetNoT"] = Convert.ToInt32(tearSuspDRow["FL_NBR"]).ToString("000");
                // For NON_BILLED reports the two expiry columns are repurposed: FleetExpMonT gets
                // month and year as "MM/CCYY", e.g. month 3 gives "03/" followed by the year, and
                // FleetExpYearT gets the registrant name; every other report type keeps the year
                // and the two-digit month in separate columns.
                if (!(reportType.Equals(Constants.TearReportTypes.NON_BILLED)))
                {
                    tearSuspRow["FleetExpYearT"] = tearSuspDRow["FL_EXP_CCYY"].ToString();
                    tearSuspRow["FleetExpMonT"] = Convert.ToInt32(tearSuspDRow["FL_EXP_MM"].ToString()).ToString("00");
                }
                else
                {
                    tearSuspRow["FleetExpMonT"] = Convert.ToInt32(tearSuspDRow["FL_EXP_MM"].ToString()).ToString("00") +
                                                  "/" + tearSuspDRow["FL_EXP_CCYY"];
                    tearSuspRow["FleetExpYearT"] = tearSuspDRow["REGISTRANT_NAME"];
                }

                tearSuspRow["SupNoT"] = Convert.ToInt32(tearSuspDRow["SUP_NBR"].ToString()).ToString("000");
                tearSuspRow["SupStatIndT"] = tearSuspDRow["SUP_STAT_IND"].ToString();
                tearSuspRow["VINT"] = tearSuspDRow["VIN_ID"].ToString();
                // Each of the three date columns becomes an empty string when the database value
                // is DBNull; otherwise the value is converted to a DateTime and formatted by
                // StringUtil.
                tearSuspRow["TearSupDate"] = (tearSuspDRow["PAYMENT_DT"] != System.DBNull.Value)
                    ? StringUtil.DateToString(StringUtil.ConvertToDateTime(tearSuspDRow["PAYMENT_DT"]))
                    : string.Empty;
                tearSuspRow["TearIssueDate"] = (tearSuspDRow["TMP_AUTH_ISSUE_DT"] != System.DBNull.Value)
                    ? StringUtil.DateToString(StringUtil.ConvertToDateTime(tearSuspDRow["TMP_AUTH_ISSUE_DT"]))
                    : string.Empty;
                tearSuspRow["TearExpDate"] = (tearSuspDRow["TMP_AUTH_EXP_DT"] != System.DBNull.Value)
                    ? StringUtil.DateToString(StringUtil.ConvertToDateTime(tearSuspDRow["TMP_AUTH_EXP_DT"]))
                    : string.Empty;
                // On data rows FromDateT and ToDateT both hold the same full "Period From ... To
                // ..." text.
                tearSuspRow["FromDateT"] = "Period From " + StringUtil.DateToString(fromDate) + " To " +
                                           StringUtil.DateToString(toDate);
                tearSuspRow["ToDateT"] = "Period From " + StringUtil.DateToString(fromDate) + " To " +
                                         StringUtil.DateToString(toDate);
                // OrderNumber is computed from the same two arguments, the report type and the
                // total row count, on every row of the run.
                tearSuspRow["OrderNumber"] =
                    getTotalNameforTearReport(reportType, tearSuspDS.Tables[0].Rows.Count);
                tearSuspRow["Name1T"] = tearSuspDRow["FL_DBA_NAME"].ToString();
                // The GENDER column carries the carrier type indicator, and is set to an empty
                // string when isEmptyTrim reports the indicator empty.
                if (!StringUtil.isEmptyTrim(tearSuspDRow["FL_CARRIER_TYPE_IND"].ToString()))
                    tearSuspRow["GENDER"] = tearSuspDRow["FL_CARRIER_TYPE_IND"].ToString();
                else
                { tearSuspRow["GENDER"] = string.Empty; }
                tearSuspension.Rows.Add(tearSuspRow);
            }
            // With no registrants, one placeholder row is added holding only OrderNumber and the
            // period; in this row ToDateT holds just the end date, not the full period text.
            if (tearSuspDS.Tables[0].Rows.Count == 0)
            {
                DataRow tearSuspRow = tearSuspension.NewRow();

                tearSuspRow["OrderNumber"] = getTotalNameforTearReport(reportType, tearSuspDS.Tables[0].Rows.Count);
                tearSuspRow["FromDateT"] = "Period From " + StringUtil.DateToString(fromDate) + " To " +
                                           StringUtil.DateToString(toDate);
                tearSuspRow["ToDateT"] = StringUtil.DateToString(toDate);
                tearSuspension.Rows.Add(tearSuspRow);
            }


            // ReportInfo receives exactly one row whether or not any data was found.
            DataTable tearReportInfo = ds.Tables["ReportInfo"];
            DataRow tearReportRow = tearReportInfo.NewRow();
            tearReportRow["Header1"] = utilSettings.CMVReportHeader;
            string waterMark = "";
            waterMark = irpSettings.WaterMarkTxt;
            tearReportRow["watermark"] = waterMark;
            tearReportInfo.Rows.Add(tearReportRow);
        }

        /// <summary>
        /// Builds one ReportInfo row and one FleetInfo row for each unpaid supplement for the given
        /// expiry year, month and fleet type, then one LargeAccountRpt row holding the total count.
        /// </summary>
        private void getSupplementNotPaidReportDataSet(DataSet dsT, short Year, short Month,
           string FlType, ref bool isDataFound, string userLanguagePref)
        {
            DataSet supplementNotPaid = new DataSet();
            supplementNotPaid = _iSupplementQueryService.getSupplementNotPaidReport(Year, Month, FlType);
            int suppNotPaidsCnt = 0;

            // The schema must be loaded before the ReportInfo, FleetInfo and LargeAccountRpt
            // tables are looked up by name below.
            dsT.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            if (supplementNotPaid.Tables[0].Rows.Count > 0)
            {

                foreach (DataRow supplementNotPaidDRow in supplementNotPaid.Tables[0].Rows)


                {
                    isDataFound = true;
                    suppNotPaidsCnt++;

                    // A separate ReportInfo row is added for every supplement; Key1 takes the
                    // running count (1, 2, 3, ...) and the matching FleetInfo row gets the same
                    // Key1, which pairs the two rows.
                    DataTable reportInfo = dsT.Tables["ReportInfo"];
                    DataRow reportInfoRow = reportInfo.NewRow();
                    string waterMark = "";
                    waterMark = irpSettings.WaterMarkTxt;
                    reportInfoRow["watermark"] = waterMark;
                    // Only a base jurisdiction of exactly "ID" selects the CRS header, since ==
                    // compares case-sensitively; any other value yields the IRP header.
                    if (utilSettings.BaseJuris == "ID")
                    {
                        reportInfoRow["Header1"] = "CRS - SUPPLEMENT NOT PAID ";
                    }
                    else
                    {
                        reportInfoRow["Header1"] = "IRP - SUPPLEMENT NOT PAID ";
                    }

                    reportInfoRow["Key1"] = suppNotPaidsCnt;
                    reportInfo.Rows.Add(reportInfoRow);


                    DataTable fleetInfo = dsT.Tables["FleetInfo"];
                    DataRow fleetRow = fleetInfo.NewRow();
                    fleetRow["FleetNo"] = Convert.ToInt32(supplementNotPaidDRow["FL_NBR"]).ToString("000");
                    fleetRow["FlYear"] = supplementNotPaidDRow["FL_EXP_CCYY"].ToString();
                    fleetRow["FlMonth"] = Convert.ToInt32(supplementNotPaidDRow["FL_EXP_MM"]).ToString("00");
                    fleetRow["Can"] = supplementNotPaidDRow["CAN"].ToString();
                    fleetRow["RegName"] = supplementNotPaidDRow["REGISTRANT_NAME"].ToString();
                    // The VehicleCount column receives the invoice amount due, converted to
                    // decimal and formatted by amtToString, not a vehicle count.
                    fleetRow["VehicleCount"] =
                        StringUtil.amtToString(StringUtil.ConvertToDecimal(supplementNotPaidDRow["INVOICE_AMT_DUE_USD"].ToString()), false);
                    fleetRow["SuppNo"] = Convert.ToInt32(supplementNotPaidDRow["SUP_NBR"]).ToString("000");
                    fleetRow["DBAName"] = supplementNotPaidDRow["FL_DBA_NAME"].ToString();
                    // Only carrier type "C" shows the USDOT number padded to nine digits, e.g.
                    // 12345 becomes "000012345"; every other type shows the other-carrier label.
                    if (supplementNotPaidDRow["CARRIER_TYPE"].ToString() == "C")
                    {
                        fleetRow["MCarrierUsDot"] =
                            Convert.ToInt32(supplementNotPaidDRow["USDOT_NBR"]).ToString("000000000");
                    }
                    else
                    {
                        fleetRow["MCarrierUsDot"] = AppResources.lblothercarrier;
                    }

                    // Correctiontype is filled in order of precedence: first the correction lookup
                    // for EOD, then EOU, then the SUPPTYPE code-table description as the fallback.
                    string Correctiontype = string.Empty;
                    // The fleet is fetched by account, fleet number and expiry year and month only
                    // to read its CMV fleet type, which is compared with the first character of
                    // the Trailer constant.
                    var fleet =
                        _iFleetQueryService.fetchFleetDto(Convert.ToInt32(supplementNotPaidDRow["CAN"]), Convert.ToInt16(supplementNotPaidDRow["FL_NBR"]), Convert.ToInt16(supplementNotPaidDRow["FL_EXP_CCYY"]), Convert.ToInt16(supplementNotPaidDRow["FL_EXP_MM"]));
                    if (fleet.CMVFleetType.Equals(Constants.FleetTypes.Trailer.Substring(0, 1)))
                    {
                        // For EOD supplements the supplement record is fetched to get its UId, and
                        // that record's correction decides the label: a Vehicle operation gives
                        // the upper-cased do-vehicle label and a Distance operation the
                        // do-distance label, while a null correction or any other operation leaves
                        // Correctiontype empty.
                        if (supplementNotPaidDRow["SUP_TYPE_IND"].ToString().Equals("EOD"))
                        {
                            int can = Convert.ToInt32(supplementNotPaidDRow["CAN"].ToString());
                            short fleetNo =
                                Convert.ToInt16(Convert.ToInt32(supplementNotPaidDRow["FL_NBR"]));
                            short fleetExpyear =
                                Convert.ToInt16(supplementNotPaidDRow["FL_EXP_CCYY"].ToString());
                            short fleetExpMonth =
                                Convert.ToInt16(supplementNotPaidDRow["FL_EXP_MM"].ToString());
                            short supNumber =
                                Convert.ToInt16(supplementNotPaidDRow["SUP_NBR"].ToString());
                            var supplementDto = _iSupplementQueryService.getSupplement(can,
                                fleetNo,
                                fleetExpyear,
                                fleetExpMonth,
                                supNumber);
                            // The OperationType comparison is done on upper-cased values, so a
                            // correction whose OperationType is null would throw at ToUpper.
                            CorrectionDto correctionDto = _iErrorCorrectionQueryService.getCorDetails(supplementDto.UId);
                            if (correctionDto != null)
                            {
                                if (StringUtil.equalsIgnoreCaseOr(correctionDto.OperationType.ToUpper(),
                                    new[] { Constants.ErrorCorrectionModule.Vehicle.ToUpper() }))
                                {
                                    Correctiontype = AppResources.lblErrorDoVehicle.ToUpper();
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(correctionDto.OperationType.ToUpper(),
                                    new[] { Constants.ErrorCorrectionModule.Distance.ToUpper() }))
                                {
                                    Correctiontype = AppResources.lblErrorDoDistance.ToUpper();
                                }
                            }
                        }

                        // EOU sets the undo-vehicle label as it is; it is upper-cased only when
                        // written to SuppType.
                        if (supplementNotPaidDRow["SUP_TYPE_IND"].ToString().Equals("EOU"))
                        {
                            Correctiontype = AppResources.lblErrorUndoVehicle;
                        }

                        // Any type still unresolved, including an EOD supplement without a
                        // matching correction, falls back to the SUPPTYPE code-table description
                        // in the user's language.
                        if (Correctiontype == string.Empty)
                        {
                            Correctiontype = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE",
                            StringUtil.trimToEmpty(supplementNotPaidDRow["SUP_TYPE_IND"].ToString()), userLanguagePref).ToUpper();
                        }
                        fleetRow["SuppType"] = Correctiontype.ToUpper();
                    }

                    else
                    {
                        // The non-trailer branch resolves the supplement type through the same
                        // EOD, EOU and code-table steps as the trailer branch.
                        if (supplementNotPaidDRow["SUP_TYPE_IND"].ToString().Equals("EOD"))
                        {
                            int can = Convert.ToInt32(supplementNotPaidDRow["CAN"].ToString());
                            short fleetNo =
                                Convert.ToInt16(Convert.ToInt32(supplementNotPaidDRow["FL_NBR"]));
                            short fleetExpyear =
                                Convert.ToInt16(supplementNotPaidDRow["FL_EXP_CCYY"].ToString());
                            short fleetExpMonth =
                                Convert.ToInt16(supplementNotPaidDRow["FL_EXP_MM"].ToString());
                            short supNumber =
                                Convert.ToInt16(supplementNotPaidDRow["SUP_NBR"].ToString());
                            var supplementDto = _iSupplementQueryService.getSupplement(can,
                                fleetNo,
                                fleetExpyear,
                                fleetExpMonth,
                                supNumber);
                            CorrectionDto correctionDto = _iErrorCorrectionQueryService.getCorDetails(supplementDto.UId);
                            if (correctionDto != null)
                            {
                                if (StringUtil.equalsIgnoreCaseOr(correctionDto.OperationType.ToUpper(),
                                    new[] { Constants.ErrorCorrectionModule.Vehicle.ToUpper() }))
                                {
                                    Correctiontype = AppResources.lblErrorDoVehicle.ToUpper();
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(correctionDto.OperationType.ToUpper(),
                                    new[] { Constants.ErrorCorrectionModule.Distance.ToUpper() }))
                                {
                                    Correctiontype = AppResources.lblErrorDoDistance.ToUpper();
                                }
                            }
                        }

                        if (supplementNotPaidDRow["SUP_TYPE_IND"].ToString().Equals("EOU"))
                        {
                            Correctiontype = AppResources.lblErrorUndoVehicle;
                        }

                        if (Correctiontype == string.Empty)
                        {
                            Correctiontype = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE",
                          StringUtil.trimToEmpty(supplementNotPaidDRow["SUP_TYPE_IND"].ToString()), userLanguagePref).ToUpper();
                        }
                        fleetRow["SuppType"] = Correctiontype.ToUpper();
                    }
                    fleetRow["CarrierType"] = supplementNotPaidDRow["FL_CARRIER_TYPE_IND"].ToString();
                    fleetRow["Key1"] = suppNotPaidsCnt;
                    fleetInfo.Rows.Add(fleetRow);

                }
            }

            else
            {
                // With no unpaid supplements, a single ReportInfo row and a single FleetInfo row
                // are added with Key1 0; the FleetInfo row holds only the requested year padded to
                // four digits and the month padded to two, e.g. Month 4 becomes "04".
                DataTable reportInfo = dsT.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfo.NewRow();
                string waterMark = "";
                waterMark = irpSettings.WaterMarkTxt;
                reportInfoRow["watermark"] = waterMark;
                if (utilSettings.BaseJuris == "ID")
                {
                    reportInfoRow["Header1"] = "CRS - SUPPLEMENT NOT PAID ";
                }
                else
                {
                    reportInfoRow["Header1"] = "IRP - SUPPLEMENT NOT PAID ";
                }

                reportInfoRow["Key1"] = suppNotPaidsCnt;
                reportInfo.Rows.Add(reportInfoRow);


                DataTable fleetInfo = dsT.Tables["FleetInfo"];
                DataRow fleetRow = fleetInfo.NewRow();
                fleetRow["FlYear"] = Year.ToString("0000");
                fleetRow["FlMonth"] = Month.ToString("00");
                fleetRow["Key1"] = suppNotPaidsCnt;
                fleetInfo.Rows.Add(fleetRow);
            }
            // LargeAccountRpt gets one row with the total padded to at least two digits: 5 becomes
            // "05", 0 becomes "00" and 123 stays "123".
            DataTable largeAccountRptInfo = dsT.Tables["LargeAccountRpt"];
            DataRow largeAccountRptInfoRow = largeAccountRptInfo.NewRow();
            largeAccountRptInfoRow["TotalAccounts"] = Convert.ToInt32(suppNotPaidsCnt).ToString("00");
            largeAccountRptInfo.Rows.Add(largeAccountRptInfoRow);
        }

        /// <summary>
        /// Uses the same table layout and Key1 pairing as the not-paid report, but for supplements
        /// that the paid-not-completed query returns.
        /// </summary>
        private void getSupplementPaidNotCompletedDataSet(DataSet dsT, short Year, short Month,
         string FlType, ref bool isDataFound, string userLanguagePref)
        {
            DataSet supplementPaidNotCmplt = new DataSet();
            supplementPaidNotCmplt = _iSupplementQueryService.getSupplementPaidNotCompletedReport(Year, Month, FlType);
            int suppPaidNotCompltCnt = 0;

            dsT.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            if (supplementPaidNotCmplt.Tables[0].Rows.Count > 0)
            {
                foreach (DataRow supplementPaidNotCmpltRow in supplementPaidNotCmplt.Tables[0].Rows)
                {
                    isDataFound = true;
                    suppPaidNotCompltCnt++;

                    DataTable reportInfo = dsT.Tables["ReportInfo"];
                    DataRow reportInfoRow = reportInfo.NewRow();
                    string waterMark = "";
                    waterMark = irpSettings.WaterMarkTxt;
                    reportInfoRow["watermark"] = waterMark;
                    if (utilSettings.BaseJuris == "ID")
                    {
                        reportInfoRow["Header1"] = "CRS - SUPPLEMENT PAID BUT NOT COMPLETED";
                    }
                    else
                    {
                        reportInfoRow["Header1"] = "IRP - SUPPLEMENT PAID BUT NOT COMPLETED";
                    }
                    reportInfoRow["Key1"] = suppPaidNotCompltCnt;
                    reportInfo.Rows.Add(reportInfoRow);


                    DataTable fleetInfo = dsT.Tables["FleetInfo"];
                    DataRow fleetRow = fleetInfo.NewRow();
                    fleetRow["FleetNo"] = Convert.ToInt32(supplementPaidNotCmpltRow["FL_NBR"]).ToString("000");
                    fleetRow["FlYear"] = supplementPaidNotCmpltRow["FL_EXP_CCYY"].ToString();
                    fleetRow["FlMonth"] = Convert.ToInt32(supplementPaidNotCmpltRow["FL_EXP_MM"]).ToString("00");
                    fleetRow["Can"] = supplementPaidNotCmpltRow["CAN"].ToString();
                    fleetRow["RegName"] = supplementPaidNotCmpltRow["REGISTRANT_NAME"].ToString();
                    fleetRow["VehicleCount"] =
                        StringUtil.amtToString(StringUtil.ConvertToDecimal(supplementPaidNotCmpltRow["INVOICE_AMT_DUE_USD"].ToString()), false);

                    // USDOT and SUP_NBR are parsed with StringUtil.ConvertToInt here instead of
                    // Convert.ToInt32, and are then padded to nine and three digits.
                    if (supplementPaidNotCmpltRow["CARRIER_TYPE"].ToString() == "C")
                    {
                        fleetRow["MCarrierUsDot"] =
                            StringUtil.ConvertToInt(supplementPaidNotCmpltRow["USDOT_NBR"].ToString()).ToString("000000000");
                    }
                    else
                    {
                        fleetRow["MCarrierUsDot"] = AppResources.lblothercarrier;
                    }

                    fleetRow["DBAName"] = supplementPaidNotCmpltRow["FL_DBA_NAME"].ToString();
                    fleetRow["SuppNo"] =
                        StringUtil.ConvertToInt(supplementPaidNotCmpltRow["SUP_NBR"].ToString()).ToString("000");


                    string Correctiontype = string.Empty;
                    var fleet =
                            _iFleetQueryService.fetchFleetDto(Convert.ToInt32(supplementPaidNotCmpltRow["CAN"]), Convert.ToInt16(supplementPaidNotCmpltRow["FL_NBR"]), Convert.ToInt16(supplementPaidNotCmpltRow["FL_EXP_CCYY"]), Convert.ToInt16(supplementPaidNotCmpltRow["FL_EXP_MM"]));
                    // Correctiontype is always empty when checked here, so both branches set
                    // SuppType to the upper-cased SUPPTYPE code-table description, and this report
                    // makes no correction lookup.
                    if (fleet.CMVFleetType.Equals(Constants.FleetTypes.Trailer.Substring(0, 1)))
                    {
                        if (Correctiontype == string.Empty)
                        {
                            Correctiontype = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE",
                            StringUtil.trimToEmpty(supplementPaidNotCmpltRow["SUP_TYPE_IND"].ToString()), userLanguagePref).ToUpper();
                        }
                        fleetRow["SuppType"] = Correctiontype.ToUpper();
                    }
                    else
                    {
                        fleetRow["SuppType"] = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE",
                      StringUtil.trimToEmpty(supplementPaidNotCmpltRow["SUP_TYPE_IND"].ToString()), userLanguagePref).ToUpper();
                    }

                    fleetRow["CarrierType"] = supplementPaidNotCmpltRow["FL_CARRIER_TYPE_IND"].ToString();
                    fleetRow["Key1"] = suppPaidNotCompltCnt;

                    fleetInfo.Rows.Add(fleetRow);
                }
            }


            else
            {
                // With no rows, the single ReportInfo and FleetInfo rows carry Key1 0 and only the
                // requested year and month, as in the not-paid report.
                DataTable reportInfo = dsT.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfo.NewRow();
                string waterMark = "";
                waterMark = irpSettings.WaterMarkTxt;
                reportInfoRow["watermark"] = waterMark;
                if (utilSettings.BaseJuris == "ID")
                {
                    reportInfoRow["Header1"] = "CRS - SUPPLEMENT PAID BUT NOT COMPLETED";
                }
                else
                {
                    reportInfoRow["Header1"] = "IRP - SUPPLEMENT PAID BUT NOT COMPLETED";
                }
                reportInfoRow["Key1"] = suppPaidNotCompltCnt;
                reportInfo.Rows.Add(reportInfoRow);


                DataTable fleetInfo = dsT.Tables["FleetInfo"];
                DataRow fleetRow = fleetInfo.NewRow();
                fleetRow["FlYear"] = Year.ToString("0000");
                fleetRow["FlMonth"] = Month.ToString("00");
                fleetRow["Key1"] = suppPaidNotCompltCnt;
                fleetInfo.Rows.Add(fleetRow);


            }
            // The total of paid but not completed supplements is padded to at least two digits,
            // e.g. 3 becomes "03".
            DataTable largeAccountRptInfo = dsT.Tables["LargeAccountRpt"];
            DataRow largeAccountRptInfoRow = largeAccountRptInfo.NewRow();
            largeAccountRptInfoRow["TotalAccounts"] = Convert.ToInt32(suppPaidNotCompltCnt).ToString("00");
            largeAccountRptInfo.Rows.Add(largeAccountRptInfoRow);
        }

        /// <summary>
        /// Fills OriginalsNotPaid from the DAO records for the given fleet expiry year, month and
        /// fleet type, plus one ReportInfo row in which FromDate holds the year, ToDate the
        /// two-digit month and count the number of records.
        /// </summary>
        private void getOriginalsNOtPaidReportDataSet(DataSet ds, short fleetExpYr, short fleetExpMM, string fltype, ref bool isDatafound,
            string userLanguagePref)
        {
            ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            var records = _fleetDao.getOriginalsNotPaidRecords(fleetExpYr, fleetExpMM, fltype);

            // This first ReportInfo row reaches the table only when there are no records; when
            // there are records the loop replaces it.
            var reportInfoT = ds.Tables["ReportInfo"];
            var reportInfoRow1 = reportInfoT.NewRow();

            reportInfoRow1["FromDate"] = fleetExpYr.ToString();
            reportInfoRow1["ToDate"] = fleetExpMM.ToString("00");
            reportInfoRow1["count"] = records.Count;
            string waterMark = "";
            waterMark = irpSettings.WaterMarkTxt;
            reportInfoRow1["Header1"] = utilSettings.CMVReportHeader;
            reportInfoRow1["watermark"] = waterMark;
            var originalsNotPaidT = ds.Tables["OriginalsNotPaid"];
            if (records.Count > 0)
            {
                isDatafound = true;

                // The CARRTYP dictionary is loaded once and used only to test whether a customer
                // type code exists before its description is fetched.
                Dictionary<string, string> carTypCodesAndDescription = _iCodeTableQueryService.getAllCodeTable("CARRTYP", userLanguagePref);

                foreach (var record in records)
                {
                    var originalsNotPaidRow = originalsNotPaidT.NewRow();
                    // Every iteration replaces reportInfoRow1 with a fresh, unfilled row, so the
                    // row created by the last iteration is the one filled and added after the
                    // loop.
                    reportInfoRow1 = reportInfoT.NewRow();

                    originalsNotPaidRow["AccountNo"] = record.AccountNbr;
                    originalsNotPaidRow["FleetNo"] = record.FleetNbr.ToString("000");
                    // Outside an ID base jurisdiction (compared ignoring case) the column shows
                    // the Trailer constant for trailer fleets and "IRP" otherwise; in ID it shows
                    // "IRP" for IRP CMV fleets and the intrastate description for anything else.
                    if (!StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "ID"))
                    {
                        originalsNotPaidRow["CMVFleetType"] =
                            (record.FltType == Constants.FleetTypes.Trailer ? Constants.FleetTypes.Trailer : "IRP");
                    }
                    else
                    {
                        originalsNotPaidRow["CMVFleetType"] = (record.CMVFleetType == Constants.CMV_FLEET_TYPES.IRP ? "IRP" : Constants.CMVFleetTypesDesc.INTRASTATE);
                    }
                    originalsNotPaidRow["InvoiceAmtDue"] = record.InvoiceAmtDue;
                    originalsNotPaidRow["LAST_UPD_USERID"] = record.UserId;
                    originalsNotPaidRow["RegName"] = record.RegistrantName;
                    // The FleetExpMonth column carries the DBA name.
                    originalsNotPaidRow["FleetExpMonth"] = record.DBA;

                    // When neither the USDOT nor the TIN number passes isNotNullAndGtZeroInt, the
                    // label comes from the customerType member: "C", compared ignoring case, gives
                    // "Without TIN/USDOT", and anything else gives "OTHER".
                    if (!(StringUtil.isNotNullAndGtZeroInt(record.UsdotNbr) || StringUtil.isNotNullAndGtZeroInt(record.TinNbr)))
                    {
                        if (StringUtil.equalsIgnoreCase(record.customerType, "C"))
                        {
                            originalsNotPaidRow["CustomerType"] = "Without TIN/USDOT";
                        }
                        else
                        {
                            originalsNotPaidRow["CustomerType"] = "OTHER";
                        }
                    }
                    else
                    {
                        // With a USDOT or TIN present, a CustomerType of exactly "C" shows the
                        // USDOT number without padding; other codes show their CARRTYP description
                        // if the code is known, otherwise an empty string.
                        if (record.CustomerType == "C")
                        {
                            originalsNotPaidRow["CustomerType"] = (record.UsdotNbr).ToString();
                        }
                        else
                        {
                            if (carTypCodesAndDescription.ContainsKey(record.CustomerType))
                            {
                                originalsNotPaidRow["CustomerType"] = _iCodeTableQueryService.getCodeTableDesc("CARRTYP", record.CustomerType, userLanguagePref);
                            }
                            else
                            {
                                originalsNotPaidRow["CustomerType"] = "";
                            }
                        }
                    }

                    originalsNotPaidT.Rows.Add(originalsNotPaidRow);
                }
                // Sets the period, count, header and watermark on the row that will be added after the loop.
                reportInfoRow1["Header1"] = utilSettings.CMVReportHeader;
                reportInfoRow1["watermark"] = waterMark;
                reportInfoRow1["FromDate"] = fleetExpYr.ToString();
                reportInfoRow1["ToDate"] = fleetExpMM.ToString("00");
                reportInfoRow1["count"] = records.Count;
            }

            else
            {
                reportInfoRow1["FromDate"] = fleetExpYr.ToString();
                reportInfoRow1["ToDate"] = fleetExpMM.ToString("00");
                reportInfoRow1["count"] = records.Count;
            }

            // Exactly one ReportInfo row is added on both paths.
            reportInfoT.Rows.Add(reportInfoRow1);
        }

        /// <summary>
        /// Builds one UnitStatusInfo row for each vehicle returned for the account, fleet, expiry
        /// and supplement number, plus one ReportInfo row and one FleetInfo row describing the
        /// fleet; when no units come back nothing is written, not even the schema, and flg keeps
        /// the caller's value.
        /// </summary>
        private void getUnitStatusReportDataSet(DataSet ds, Int32 accountNo, short fltNo, short fltExpYear, short fltExpMonth,
           short supNbr, string[] regstatus, string cmvfltType, ref bool flg, SessionContext context)
        {

            // Get data in an object array 
            UnitStatusReportDto[] unitsData = _vehicleSupplementDao.fetchDataForUnitStatusReport(accountNo, fltNo, fltExpYear, fltExpMonth,
               supNbr);

            // The fleet is fetched before the emptiness check, so this lookup runs even when there
            // are no units; its values fill the FleetInfo row.
            var fleetDto = _fleetDao.fetchFleet(accountNo, fltNo, fltExpYear, fltExpMonth);

            if (unitsData.Length != 0)
            {
                flg = true;
                DataSet dsTemp = new DataSet();
                ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                DataTable unitStatusInfo = ds.Tables["UnitStatusInfo"];

                for (int unitsCnt = 0; unitsCnt < unitsData.Length; unitsCnt++)
                {

                    DataRow unitStatusInfoDRow = unitStatusInfo.NewRow();

                    unitStatusInfoDRow["VehType"] = unitsData[unitsCnt].BodyStyleInd;
                    unitStatusInfoDRow["AccountNo"] = unitsData[unitsCnt].CustomerNo;
                    unitStatusInfoDRow["FleetNo"] = unitsData[unitsCnt].FlNbr.ToString("000");
                    unitStatusInfoDRow["ModelYear"] = unitsData[unitsCnt].ModelYear;
                    unitStatusInfoDRow["PlateNo"] = unitsData[unitsCnt].PlateNbr;
                    unitStatusInfoDRow["UnitNo"] = unitsData[unitsCnt].UnitNbr;
                    unitStatusInfoDRow["VIN"] = unitsData[unitsCnt].VinId;
                    unitStatusInfoDRow["WgtGrpInd"] = unitsData[unitsCnt].WgtGroupNbr;
                    unitStatusInfoDRow["VehMake"] = unitsData[unitsCnt].ModelMake;
                    string status = unitsData[unitsCnt].Status;
                    string registaration = unitsData[unitsCnt].RegStatus;
                    string wStatus = string.Empty;

                    // The shown status combines unit status and registration status, ignoring
                    // case: A with ACT gives "A", A with SUS gives "S", A with any other
                    // registration gives an empty string, D gives "D" whatever the registration,
                    // and any other unit status gives an empty string.
                    if (StringUtil.equalsIgnoreCase(status, "A"))
                    {
                        if (StringUtil.equalsIgnoreCase(registaration, "ACT"))
                        {
                            wStatus = status;
                        }
                        else
                        {
                            if (StringUtil.equalsIgnoreCase(registaration, "SUS"))
                            {
                                wStatus = "S";
                            }
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(status, "D"))
                    {
                        wStatus = "D";
                    }
                    unitStatusInfoDRow["VehicleStatus"] = wStatus;
                    // A USDOT of zero is shown empty; any other value is left-padded to nine
                    // digits, e.g. 4567 becomes "000004567".
                    unitStatusInfoDRow["UsDot"] = unitsData[unitsCnt].usdot == 0 ? "" : StringUtil.leftPad(unitsData[unitsCnt].usdot.ToString(), 9, '0');

                    unitStatusInfo.Rows.Add(unitStatusInfoDRow);
                }

                DataTable reportInfo = ds.Tables["ReportInfo"];
                DataRow reportInfoRow = reportInfo.NewRow();
                reportInfoRow["Header1"] = utilSettings.CMVReportHeader;
                reportInfoRow["Header2"] = AppResources.lblvehicleStatus;
                // RunDate is today's date formatted by StringUtil, independent of the fleet's
                // expiry.
                reportInfoRow["RunDate"] = StringUtil.DateToString(DateTime.Now.Date);
                string waterMark = "";
                waterMark = irpSettings.WaterMarkTxt;
                reportInfoRow["watermark"] = waterMark;
                reportInfo.Rows.Add(reportInfoRow);

                DataTable fleetInfo = ds.Tables["FleetInfo"];
                DataRow fleetRow = fleetInfo.NewRow();
                fleetRow["FleetNo"] = fleetDto.FleetNbr.ToString("000");
                fleetRow["RegName"] = fleetDto.RegistrantName;
                // A TIN of 0 is shown empty; any other value is padded to nine digits.
                fleetRow["TIN"] = (!StringUtil.equals(fleetDto.TinNbr.ToString(), "0") ? fleetDto.TinNbr.ToString("000000000") : string.Empty);
                fleetRow["FleetExpDt"] = fleetDto.FltExpYear;
                fleetRow["FlMonth"] = fleetDto.FltExpMonth.ToString("00");
                fleetRow["Can"] = fleetDto.AccountNbr;
                // Here VehicleCount is the number of units returned.
                fleetRow["VehicleCount"] = unitsData.Length.ToString();
                fleetRow["DBAName"] = fleetDto.DBA;

                // A supNbr of -1 shows a single space; any other value shows the first unit's
                // SupNbr padded to three digits, not the parameter itself.
                string supNbrT = ((supNbr).ToString().Equals("-1")) ? " " : unitsData[0].SupNbr.ToString("000");
                fleetRow["SuppNo"] = supNbrT;


                // Intrastate CMV fleets look up the fleet type description in FLTTYPEI and all
                // other fleets in FLTTYPE, using the session's language preference.
                fleetRow["FleetType"] = _iCodeTableQueryService.getCodeTableDescWithHyphen(StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) ? "FLTTYPEI" : "FLTTYPE", fleetDto.FltType, context.UserLanguagePref);
                fleetRow["CMVFleetType"] = fleetDto.CMVFleetType;
                fleetInfo.Rows.Add(fleetRow);
            }
        }

            }
        }
