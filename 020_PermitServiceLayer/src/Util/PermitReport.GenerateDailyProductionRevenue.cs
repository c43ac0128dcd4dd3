/*
 * Builds the daily permit production and revenue report for one region and payment date. It
 * exports the report as PDF or Excel through Crystal Reports, or writes it as a CSV file. Fee rows
 * are fetched per permit category and matched to offices, then grouped and pivoted so each
 * category gets its own count and fee column pair. They are then grouped again to one row per
 * region, office and transaction type. The CSV path adds office and region subtotal rows and its
 * own header. The other path hands a freshly loaded schema dataset to the report engine, and both
 * return the path of the written file.
 */
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

using PermitServiceLayer.Service;
using System.Collections.Generic;
using CrystalDecisions.Shared;


using System.Linq;
using GenServiceLayer.service;
using GenDataLayer.Dao;
using PermitGenUtil;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        /// <summary>
        /// region is matched case-insensitively against location region codes; officeId, issuer and
        /// paymentDate go to the data query. pdf picks PDF over Excel, and CSV overrides both.
        /// appErrors only receives a message when no data is found, and a file is produced anyway.
        /// </summary>
        public string generateDailyProductionRevenue(string region, string officeId, string issuer, DateTime paymentDate,bool pdf,bool CSV , GenUtil.Util.AppErrors appErrors)
        {
            logger.debug("Entering PermitReport.generateDailyProductionRevenue()");
            string fileName = ODOWConstants.ReportFolderPath.Permit.DailyProductionRevenue;
            // The name is the report folder plus a prefix and a timestamp down to seconds, so two
            // runs in the same second produce the same base name.
            string filePath = fileName + "OO_Daily_Production_Revenue_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // The suffix here matches the export format chosen at the end of the method, and an
            // empty user id is passed when there is no session; the CSV branch builds its own path
            // later.
            filePath = AppUtil.getReportFileName(filePath, (pdf) ? Constants.CredentialFileSuffix.PDF : Constants.CredentialFileSuffix.XLS, (System.Web.HttpContext.Current.Session == null) ? "" : UtilSettings.SessionContext.getUserId());
            // Created outside the try so that the finally block can dispose it on every exit,
            // including the early CSV return and exceptions.
            ReportDocument document = new ReportDocument();
            try
            {
                // The folder is created on demand; CreateDirectory also creates any missing parent
                // folders.
                if (!System.IO.Directory.Exists(fileName))
                {
                    System.IO.Directory.CreateDirectory(fileName);
                }

                DataSet crystalReportDs = new DataSet();
                // Every table looked up by name below (ProductionReport, DailyProdRevenue,
                // ReportInfo, SearchPara and the Header constant) comes from this schema.
                crystalReportDs.ReadXmlSchema(System.Web.HttpContext.Current.Server.MapPath("~/Permit Report/CrystalReport.xsd"));
                var allLoc = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                // Only locations of office type O or W are kept, ordered by LocId; that order
                // later decides the order in which rows are added.
                allLoc = allLoc.Where(a => a.OffType == "O" || a.OffType == "W").ToList().OrderBy(b => b.LocId).ToList();
                string[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray<string>();
                // The setting is a comma-separated list of location ids; locations matching any
                // entry are dropped through StringUtil.equalsIgnoreCaseOr.
                allLoc = allLoc.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();
                var codeTablelist = GenServiceFactory.getCodeTableService().getAllCodeTable("OOPMTCAT");
                // First throws when no VC entry exists, and that exception ends up in the catch
                // block and is rethrown wrapped. Each remaining category's TableE becomes
                // PermitName and is later compared with the ODOWConstants.PermitCategory values. A
                // category matching none of them adds only zeros.
                codeTablelist.Remove(codeTablelist.Where(a => a.TableCode == "VC").First());
                DataTable dt = crystalReportDs.Tables["ProductionReport"];
                // Set once any category query returns rows; it only decides whether the no-data
                // message is added.
                bool dataFoundFlag = false;
                for (int j = 0; j < codeTablelist.Count; j++)
                {
                    DataRow row = null;
                    // Resolves the permit codes belonging to this category description, which
                    // narrow the revenue query on the next line.
                    string permitcd = odowDaoFactory.getODSupplementDao().getPermitCodeListPermitWise(Constants.BASEJURIS, codeTablelist[j].TableE, false);
                    // One query per category, filtered by the permit codes, office, payment date,
                    // region and issuer; only its first table is read.
                    DataSet prodReport = odowDaoFactory.getODSupplementDao().getDataforDailyProdRevenue(permitcd, officeId, paymentDate, region, issuer);
                    if (!dataFoundFlag && prodReport.Tables[0].Rows.Count > 0)
                    {
                        dataFoundFlag = true;

                    }
                    // Locations form the outer loop, so rows are added in location order. A source
                    // row whose OFFICE matches no kept location is silently dropped. OFFICE is
                    // compared untrimmed here but stored trimmed below.
                    for (int i = 0; i < allLoc.Count; i++)
                    {
                        foreach (DataRow item in prodReport.Tables[0].Rows)
                        {
                            if (allLoc[i].LocId == item["OFFICE"].ToString())
                            {
                                decimal reveneuOntable;
                                reveneuOntable = default(decimal);
                                var tableRetrievalService = odowServiceLocator.getODSupplementService();
                                // One supplement lookup per matching row, keyed by account, permit
                                // code, year, sequence, supplement number and month; its
                                // IndividualFee is the default revenue.
                                var listBasicFeesSingle = tableRetrievalService.getSupplement(Convert.ToInt32(item["ACCOUNT_NBR"]), item["PERMIT_CD"].ToString(), Convert.ToInt16(item["PERMIT_CCYY"]), Convert.ToInt32(item["SEQ_NBR"]), Convert.ToInt16(item["SUP_NBR"]), Convert.ToInt16(item["PERMIT_MM"]));
                                reveneuOntable = listBasicFeesSingle.IndividualFee;
                                // For CPT rows the fee is replaced by the amount due on the linked
                                // invoice.
                                if (item["SUP_TYPE_IND"].ToString() == "CPT")
                                {
                                    reveneuOntable = GenDaoFactory.getEntInvoiceDao().fetchInvDtls(Convert.ToInt32(item["INVOICE_NBR"])).InvoiceAmtDueCad;
                                }

                                row = dt.NewRow();
                                row["OfficeID"] = item["OFFICE"].ToString().Trim();
                                row["Years"] = item["SUP_TYPE_IND"];
                                // Each source row counts as one permit, so summing this column in
                                // the grouping below yields the permit count.
                                row["PermitCount"] = 1;
                                row["PermitName"] = codeTablelist[j].TableE;
                                row["PermitFees"] = reveneuOntable;
                                // DataLabel holds the location's region code; it becomes REGION in
                                // the grouping and is what the region filter further down compares
                                // against.
                                row["DataLabel"] = allLoc[i].Region.Trim();
                                dt.Rows.Add(row);
                            }
                        }
                    }
                }
                // With no rows in any category the message is recorded but processing continues,
                // producing a report with no data rows.
                if (!dataFoundFlag)
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4032").getMessage());
                }
                // Groups by office, region, transaction type and category, summing counts and
                // fees. The key member dataLabel holds OfficeID and officeid holds DataLabel, and
                // the projection maps them back to OFFICE and REGION. Example: three CPT rows for
                // one office and category with fees 10, 20 and 30 become one row with PERMIT_COUNT
                // 3 and FEE 60.
                var SumAndcount = from b in dt.AsEnumerable()
                                  group b by new
                                  {
                                      dataLabel = b["OfficeID"],
                                      officeid = b["DataLabel"],
                                      tt = b["Years"],
                                      pCount = b["PermitName"]

                                  } into g
                                  select new
                                  {
                                      OFFICE = g.Key.dataLabel,
                                      REGION = g.Key.officeid,
                                      TRANSTYPE = g.Key.tt,
                                      PERMITNAME = g.Key.pCount,
                                      List = g.ToList()
                                  } into ValuesGrouped
                                  select new
                                  {
                                      ValuesGrouped.OFFICE,
                                      ValuesGrouped.REGION,
                                      ValuesGrouped.TRANSTYPE,
                                      ValuesGrouped.PERMITNAME,

                                      PERMIT_COUNT = ValuesGrouped.List.Sum(x => x.Field<int>("PermitCount")),
                                      FEE = ValuesGrouped.List.Sum(x => x.Field<decimal>("PermitFees"))
                                  };

                // The grouped rows are read below through the projected property names such as
                // REGION, OFFICE and PERMIT_COUNT.
                DataTable distinctWithCount = LINQToDataTable(SumAndcount);
                DataTable dt1 = crystalReportDs.Tables["DailyProdRevenue"];

                foreach (DataRow row in distinctWithCount.Rows)
                {
                    // Keeps only rows of the requested region, comparing codes case-insensitively.
                    if (row["REGION"].ToString().ToUpper() == region.ToString().ToUpper())
                    {
                        DataRow rw = dt1.NewRow();
                        // Region and TransType are replaced by their descriptions from the REGNOO
                        // and PMTTRNS code tables, so the second grouping keys on descriptions,
                        // not codes.
                        rw["Region"] = GenServiceFactory.getCodeTableService().getCodeTableDesc("REGNOO", row["REGION"].ToString().Trim()).TableE.ToString();
                        rw["OfficeId"] = row["OFFICE"];
                        rw["TransType"] = GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", row["TRANSTYPE"].ToString()).TableE.ToString();
                        // Pivots the category into its own column pair and fills the other pairs
                        // with zero. Example: an annual row with count 2 and fee 100 gives AnnualC
                        // 2, AnnualF 100 and zeros in the Single, Project, Certificate and SVC
                        // pairs.
                        rw["AnnualC"] = ODOWConstants.PermitCategory.ANNUAL.Equals(row["PERMITNAME"]) ? row["PERMIT_COUNT"] : 0;
                        rw["AnnualF"] = ODOWConstants.PermitCategory.ANNUAL.Equals(row["PERMITNAME"]) ? row["FEE"] : 0;
                        rw["SingleC"] = ODOWConstants.PermitCategory.SINGLE.Equals(row["PERMITNAME"]) ? row["PERMIT_COUNT"] : 0;
                        rw["SingleF"] = ODOWConstants.PermitCategory.SINGLE.Equals(row["PERMITNAME"]) ? row["FEE"] : 0;
                        rw["ProjectC"] = ODOWConstants.PermitCategory.PROJECT.Equals(row["PERMITNAME"]) ? row["PERMIT_COUNT"] : 0;
                        rw["ProjectF"] = ODOWConstants.PermitCategory.PROJECT.Equals(row["PERMITNAME"]) ? row["FEE"] : 0;
                        rw["CertificateC"] = ODOWConstants.PermitCategory.CERTIFICATE.Equals(row["PERMITNAME"]) ? row["PERMIT_COUNT"] : 0;
                        rw["CertificateF"] = ODOWConstants.PermitCategory.CERTIFICATE.Equals(row["PERMITNAME"]) ? row["FEE"] : 0;
                        rw["SVCC"] = ODOWConstants.PermitCategory.SVC.Equals(row["PERMITNAME"]) ? row["PERMIT_COUNT"] : 0;
                        rw["SVCF"] = ODOWConstants.PermitCategory.SVC.Equals(row["PERMITNAME"]) ? row["FEE"] : 0;
                        dt1.Rows.Add(rw);
                    }
                }



                // Collapses the per-category rows of one region, office and transaction type into
                // one row. Each input row is non-zero in only one column pair, so the sums just
                // merge them. Example: an annual row (2, 100) and a single row (1, 40) become
                // AnnualC 2, AnnualF 100, SingleC 1, SingleF 40.
                var SumAndcount1 = from b in dt1.AsEnumerable()
                                   group b by new
                                   {
                                       officeid = b["Region"],
                                       dataLabel = b["OfficeId"],
                                       tt = b["TransType"],

                                   } into g
                                   select new
                                   {
                                       REGION = g.Key.officeid,
                                       OFFICE = g.Key.dataLabel,
                                       TRANSTYPE = g.Key.tt,
                                       List = g.ToList()
                                   } into ValuesGrouped
                                   select new
                                   {
                                       ValuesGrouped.REGION,
                                       ValuesGrouped.OFFICE,
                                       ValuesGrouped.TRANSTYPE,
                                       AnnualC = ValuesGrouped.List.Sum(x => x.Field<int>("AnnualC")),
                                       AnnualF = ValuesGrouped.List.Sum(x => x.Field<decimal>("AnnualF")),
                                       SingleC = ValuesGrouped.List.Sum(x => x.Field<int>("SingleC")),
                                       SingleF = ValuesGrouped.List.Sum(x => x.Field<decimal>("SingleF")),
                                       ProjectC = ValuesGrouped.List.Sum(x => x.Field<int>("ProjectC")),
                                       ProjectF = ValuesGrouped.List.Sum(x => x.Field<decimal>("ProjectF")),
                                       CertificateC = ValuesGrouped.List.Sum(x => x.Field<int>("CertificateC")),
                                       CertificateF = ValuesGrouped.List.Sum(x => x.Field<decimal>("CertificateF")),
                                       SVCC = ValuesGrouped.List.Sum(x => x.Field<int>("SVCC")),
                                       SVCF = ValuesGrouped.List.Sum(x => x.Field<decimal>("SVCF")),

                                   };
                dt1 = null;
                DataTable distinctWithCount1 = LINQToDataTable(SumAndcount1);
                // A fresh dataset from the same schema. The data handed to the report engine or
                // the CSV writer therefore holds only ReportInfo and the final rows, not the
                // ProductionReport and intermediate DailyProdRevenue rows.
                crystalReportDs = new DataSet();
                crystalReportDs.ReadXmlSchema(System.Web.HttpContext.Current.Server.MapPath("~/Permit Report/CrystalReport.xsd"));
                DataTable dtReportinfo = crystalReportDs.Tables["ReportInfo"];
                DataRow reportinfoRwo = dtReportinfo.NewRow();
                reportinfoRwo["Header1"] = ODOWSettings.Header3;
                reportinfoRwo["Header2"] = ODOWSettings.ReportSubHeader;
                reportinfoRwo["Header3"] = ODOWSettings.ReportSubMostHeader;
                // FromDate carries the requested payment date, not the run date.
                reportinfoRwo["FromDate"] = StringUtil.DateToString(paymentDate);
                dtReportinfo.Rows.Add(reportinfoRwo);


                // This table belongs to the new dataset, so the rows added to it are what
                // SetDataSource passes to the report.
                DataTable dt2 = crystalReportDs.Tables["DailyProdRevenue"];

                foreach (DataRow row in distinctWithCount1.Rows)
                {
                    // Rows are already keyed by region description. The requested code is
                    // converted to its description before comparing. Both sides are
                    // upper-cased.
                    if (row["REGION"].ToString().ToUpper() == GenServiceFactory.getCodeTableService().getCodeTableDesc("REGNOO", region.ToString().ToUpper()).TableE.ToString().ToUpper())
                    {
                        DataRow rw1 = dt2.NewRow();
                        rw1["Region"] = row["REGION"];
                        rw1["OfficeId"] = row["OFFICE"];
                        rw1["TransType"] = row["TRANSTYPE"];
                        rw1["AnnualC"] = row["AnnualC"];
                        rw1["AnnualF"] = row["AnnualF"];
                        rw1["SingleC"] = row["SingleC"];
                        rw1["SingleF"] = row["SingleF"];
                        rw1["ProjectC"] = row["ProjectC"];
                        rw1["ProjectF"] = row["ProjectF"];
                        rw1["CertificateC"] = row["CertificateC"];
                        rw1["CertificateF"] = row["CertificateF"];
                        rw1["SVCC"] = row["SVCC"];
                        rw1["SVCF"] = row["SVCF"];
                        dt2.Rows.Add(rw1);
                    }

                }
                if (CSV)
                {
                    // CopyToDataTable throws on an empty sequence, hence the guard. Sorting by
                    // OfficeId keeps each office's rows together, which the subtotal loop below
                    // depends on. The sorted copy is detached from crystalReportDs, which the CSV
                    // path does not need.
                    if (dt2.Rows.Count > 0)
                    {
                        dt2 = (from a in dt2.AsEnumerable() orderby a.Field<string>("OfficeId") select a).CopyToDataTable();
                    }
                    var table = crystalReportDs.Tables[PermitCRTables.Header];
                    DataRow headerRow = table.NewRow();
                    headerRow["Header1"] = ODOWSettings.Header3;
                    // Unlike FromDate, the CSV header shows today's date as the run date.
                    headerRow["RunDate"] = ",,,,,,Run Date: " + StringUtil.DateToString(System.DateTime.Today);
                    headerRow["Header2"] = ODOWSettings.ReportSubHeader;
                    headerRow["Header3"] = ODOWSettings.ReportSubMostHeader;
                    headerRow["Header4"] = "DAILY PERMIT PRODUCTION AND REVENUE REPORT";
                    table.Rows.Add(headerRow);
                    DataTable searchPara = crystalReportDs.Tables["SearchPara"];
                    // SearchPara is cut down to Field1, which alone carries the payment date line.
                    searchPara.Columns.Remove("Field2");
                    searchPara.Columns.Remove("Field3");
                    searchPara.Columns.Remove("Field4");
                    searchPara.Columns.Remove("Field5");
                    searchPara.Columns.Remove("Field6");
                    searchPara.Columns.Remove("Field7");
                    DataRow rw2 = searchPara.NewRow();
                    rw2["Field1"] = " ,,,,Payment Date: " + StringUtil.DateToString(paymentDate);
                    searchPara.Rows.Add(rw2);

                    // A third fresh dataset supplies an empty output table; table and searchPara
                    // still refer to the previous dataset's tables and are handed to
                    // generateCSVFile.
                    crystalReportDs = new DataSet();
                    crystalReportDs.ReadXmlSchema(System.Web.HttpContext.Current.Server.MapPath("~/Permit Report/CrystalReport.xsd"));
                    DataTable newTable = crystalReportDs.Tables["DailyProdRevenue"];
                    // A column's DataType can only be changed while it holds no data, so rows are
                    // cleared and InvNo. is removed before every column is switched to string to
                    // hold labels and formatted values.
                    newTable.Rows.Clear();
                    newTable.Columns.Remove("InvNo.");
                    foreach (DataColumn item in newTable.Columns)
                    {
                        item.DataType = typeof(string);
                    }

                    // The OfficeId column is labelled TRANS TYPE and TransType is labelled OFFICE
                    // ID. This matches the data rows, which store the transaction type in OfficeId
                    // and the office id in TransType.
                    DataRow rwNew1 = newTable.NewRow();
                    rwNew1["Region"] = "REGION";

                    rwNew1["OfficeId"] = "TRANS TYPE";
                    rwNew1["TransType"] = "OFFICE ID";

                    rwNew1["AnnualC"] = "ANNUAL COUNT";
                    rwNew1["AnnualF"] = "$ANNUAL FEES";
                    rwNew1["SingleC"] = "SINGLE COUNT";
                    rwNew1["SingleF"] = "$SINGLE FEES";
                    rwNew1["ProjectC"] = "PROJECT COUNT";
                    rwNew1["ProjectF"] = "$PROJECT FEES";
                    rwNew1["CertificateC"] = "CERTIFICATE COUNT";
                    rwNew1["CertificateF"] = "$CERTIFICATE FEES";
                    rwNew1["SVCC"] = "SVC COUNT";
                    rwNew1["SVCF"] = "$SVC FEES";
                    newTable.Rows.Add(rwNew1);
                    // A row holding only a blank region separates the column labels from the data.
                    DataRow rwnl = newTable.NewRow();
                    rwnl["Region"] = @" ";
                    newTable.Rows.Add(rwnl);
                    // Subtotal state: j counts processed rows, ofcId holds the previous row's
                    // office, and flag marks the first row after an office change.
                    DataRow rwOfc = null;
                    int j = 0;
                    string ofcId = string.Empty;
                    bool flag = false;

                    int officeTotalAnnualC = 0;
                    decimal officeTotalAnnualF = 0;
                    int officeTotalSingleC = 0;
                    decimal officeTotalSingleF = 0;
                    int officeTotalProjectC = 0;
                    decimal officeTotalProjectF = 0;
                    int officeTotalCertC = 0;
                    decimal officeTotalCertF = 0;
                    int officeTotalSVCC = 0;
                    decimal officeTotalSVCF = 0;


                    int regionTotalAnnualC = 0;
                    decimal regionTotalAnnualF = 0;
                    int regionTotalSingleC = 0;
                    decimal regionTotalSingleF = 0;
                    int regionTotalProjectC = 0;
                    decimal regionTotalProjectF = 0;
                    int regionTotalCertC = 0;
                    decimal regionTotalCertF = 0;
                    int regionTotalSVCC = 0;
                    decimal regionTotalSVCF = 0;
                    // Example: rows for office A types X and Y, then office B type X. The first
                    // row shows region, A and X, and the second shows only Y. At the third row the
                    // office changes, so A's total is emitted and the row shows B. Because j then
                    // equals the row count, B's total follows, and the region total covers all
                    // three rows.
                    foreach (DataRow rwDT1 in dt2.Rows)
                    {
                        // An office change is detected against the previous row, skipping the
                        // first row; the pending office totals are emitted and reset before the
                        // new office's row.
                        if (j != 0 && ofcId.Trim() != rwDT1["OfficeId"].ToString().Trim())
                        {
                            flag = true;
                            rwOfc = newTable.NewRow();
                            rwOfc["Region"] = "OFFICE TOTAL: ";
                            rwOfc["AnnualC"] = officeTotalAnnualC;
                            rwOfc["AnnualF"] = officeTotalAnnualF;
                            rwOfc["SingleC"] = officeTotalSingleC;
                            rwOfc["SingleF"] = officeTotalSingleF;
                            rwOfc["ProjectC"] = officeTotalProjectC;
                            rwOfc["ProjectF"] = officeTotalProjectF;
                            rwOfc["CertificateC"] = officeTotalCertC;
                            rwOfc["CertificateF"] = officeTotalCertF;
                            rwOfc["SVCC"] = officeTotalSVCC;
                            rwOfc["SVCF"] = officeTotalSVCF;
                            newTable.Rows.Add(rwOfc);
                            officeTotalAnnualC = 0;
                            officeTotalAnnualF = 0;
                            officeTotalSingleC = 0;
                            officeTotalSingleF = 0;
                            officeTotalProjectC = 0;
                            officeTotalProjectF = 0;
                            officeTotalCertC = 0;
                            officeTotalCertF = 0;
                            officeTotalSVCC = 0;
                            officeTotalSVCF = 0;
                        }

                        ofcId = rwDT1["OfficeId"].ToString().Trim();

                        DataRow rw3 = newTable.NewRow();
                        // Only the first row shows the region; later rows of any office leave
                        // Region empty.
                        if (j == 0)
                        {
                            rw3["Region"] = rwDT1["Region"].ToString();
                            rw3["TransType"] = rwDT1["OfficeId"].ToString();
                        }
                        // After an office change the first row of the new office shows its office
                        // id; other rows of the same office leave it empty.
                        if (flag == true)
                        {
                            rw3["TransType"] = rwDT1["OfficeId"].ToString();
                            flag = false;
                        }
                        rw3["OfficeId"] = rwDT1["TransType"].ToString();
                        rw3["AnnualC"] = rwDT1["AnnualC"].ToString();
                        rw3["AnnualF"] = rwDT1["AnnualF"].ToString();
                        rw3["SingleC"] = rwDT1["SingleC"].ToString();
                        rw3["SingleF"] = rwDT1["SingleF"].ToString();
                        rw3["ProjectC"] = rwDT1["ProjectC"].ToString();
                        rw3["ProjectF"] = rwDT1["ProjectF"].ToString();
                        rw3["CertificateC"] = rwDT1["CertificateC"].ToString();
                        rw3["CertificateF"] = rwDT1["CertificateF"].ToString();
                        rw3["SVCC"] = rwDT1["SVCC"].ToString();
                        rw3["SVCF"] = rwDT1["SVCF"].ToString();
                        // These unboxing casts need the stored values to be exactly int and
                        // decimal; any other stored type throws InvalidCastException.
                        officeTotalAnnualC += (int)rwDT1["AnnualC"];
                        officeTotalSingleC += (int)rwDT1["SingleC"];
                        officeTotalProjectC += (int)rwDT1["ProjectC"];
                        officeTotalCertC += (int)rwDT1["CertificateC"];
                        officeTotalSVCC += (int)rwDT1["SVCC"];
                        officeTotalAnnualF += (decimal)rwDT1["AnnualF"];
                        officeTotalSingleF += (decimal)rwDT1["SingleF"];
                        officeTotalProjectF += (decimal)rwDT1["ProjectF"];
                        officeTotalCertF += (decimal)rwDT1["CertificateF"];
                        officeTotalSVCF += (decimal)rwDT1["SVCF"];
                        regionTotalAnnualC += (int)rwDT1["AnnualC"];
                        regionTotalSingleC += (int)rwDT1["SingleC"];
                        regionTotalProjectC += (int)rwDT1["ProjectC"];
                        regionTotalCertC += (int)rwDT1["CertificateC"];
                        regionTotalSVCC += (int)rwDT1["SVCC"];

                        regionTotalAnnualF += (decimal)rwDT1["AnnualF"];
                        regionTotalSingleF += (decimal)rwDT1["SingleF"];
                        regionTotalProjectF += (decimal)rwDT1["ProjectF"];
                        regionTotalCertF += (decimal)rwDT1["CertificateF"];
                        regionTotalSVCF += (decimal)rwDT1["SVCF"];

                        newTable.Rows.Add(rw3);
                        j++;
                        // The last row has no following office change to close its group, so its
                        // office total is emitted here.
                        if (j == dt2.Rows.Count)
                        {
                            rwOfc = newTable.NewRow();
                            rwOfc["Region"] = "OFFICE TOTAL: ";
                            rwOfc["AnnualC"] = officeTotalAnnualC;
                            rwOfc["AnnualF"] = officeTotalAnnualF;
                            rwOfc["SingleC"] = officeTotalSingleC;
                            rwOfc["SingleF"] = officeTotalSingleF;
                            rwOfc["ProjectC"] = officeTotalProjectC;
                            rwOfc["ProjectF"] = officeTotalProjectF;
                            rwOfc["CertificateC"] = officeTotalCertC;
                            rwOfc["CertificateF"] = officeTotalCertF;
                            rwOfc["SVCC"] = officeTotalSVCC;
                            rwOfc["SVCF"] = officeTotalSVCF;
                            newTable.Rows.Add(rwOfc);
                            officeTotalAnnualC = 0;
                            officeTotalAnnualF = 0;
                            officeTotalSingleC = 0;
                            officeTotalSingleF = 0;
                            officeTotalProjectC = 0;
                            officeTotalProjectF = 0;
                            officeTotalCertC = 0;
                            officeTotalCertF = 0;
                            officeTotalSVCC = 0;
                            officeTotalSVCF = 0;
                        }
                    }
                    // The region total is always added; with no data rows it shows all zeros after
                    // the header and blank rows.
                    DataRow rw4 = newTable.NewRow();
                    rw4["Region"] = "REGION TOTAL: ";
                    rw4["AnnualC"] = regionTotalAnnualC;
                    rw4["AnnualF"] = regionTotalAnnualF;
                    rw4["SingleC"] = regionTotalSingleC;
                    rw4["SingleF"] = regionTotalSingleF;
                    rw4["ProjectC"] = regionTotalProjectC;
                    rw4["ProjectF"] = regionTotalProjectF;
                    rw4["CertificateC"] = regionTotalCertC;
                    rw4["CertificateF"] = regionTotalCertF;
                    rw4["SVCC"] = regionTotalSVCC;
                    rw4["SVCF"] = regionTotalSVCF;
                    newTable.Rows.Add(rw4);
                    fileName = ODOWConstants.ReportFolderPath.Permit.DailyProductionRevenue;
                    // The CSV file gets its own name and suffix; the PDF or XLS path computed at
                    // the start is discarded on this branch.
                    filePath = fileName + "OO_Daily_Production_Revenue_CSV_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                    filePath = AppUtil.getReportFileName(filePath, (Constants.CredentialFileSuffix.CSV), (System.Web.HttpContext.Current.Session == null) ? "" : UtilSettings.SessionContext.getUserId());
                    List<DataTable> resultDataTableList = new List<DataTable>
                    {
                      newTable
                    };
                    generateCSVFile(resultDataTableList, table, searchPara, 1, new List<DataTable>(), filePath, false);
                    // Returns early; the finally block still disposes the never-loaded document,
                    // and the exit debug log is skipped.
                    return filePath;
                }
                // Reached only when CSV is false; the report is bound to the dataset holding
                // ReportInfo and the filtered DailyProdRevenue rows.
                document.Load(ODOWConstants.Urls.CrystalReports.DailyProductionRevenue);
                document.SetDataSource(crystalReportDs);
                // The export format matches the suffix chosen when filePath was built, PDF when
                // pdf is true and Excel otherwise.
                document.ExportToDisk(pdf == true ? ExportFormatType.PortableDocFormat : ExportFormatType.Excel, filePath);
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown as a plain Exception with the method name
                // prefixed and the original kept as the inner exception.
                logger.fatal("Exception in PermitReport.generateDailyProductionRevenue():" + ex);
                throw new Exception("Exception in PermitReport.generateDailyProductionRevenue():" + ex.Message, ex);
            }
            finally
            {
                // Runs on every exit, normal, early CSV return or exception.
                AppUtil.reportDispose(document);
            }
            logger.debug("Exiting PermitReport.generateDailyProductionRevenue()");

            return filePath;
        }
        
    }
}
