/*
 * Turns activity-log entries for a date range into report rows in a DataSet built from a shared
 * schema. It then either exports those rows as a Crystal PDF or hands them to an Excel writer, and
 * returns the path of the produced file. The activity query runs first, and its result picks one
 * of three fillers: per-group rows for the daily summary ("DLS"), a single aggregated total row
 * plus a ReportInfo row for the internal or external summaries, or one placeholder row when no
 * entries come back. Delivery always runs after the filling and branches on the flag and on
 * delType. The method reads ElectronicDeliveryType and writes IsPrintRequired and message on the
 * instance, so its outcome depends on state set before the call and leaves state behind for the
 * caller.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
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
        /// Builds the daily (flag "DLS"), internal (flag "SIU") or external user summary and
        /// returns the path of the generated file. The path is empty when nothing was exported.
        /// isDataFound is set to true once any row carries real activity. Any exception is logged
        /// and rethrown wrapped, so callers see one exception type.
        /// </summary>
        public String generateSummaryIntExtUser(DateTime fromDate, DateTime toDate, String locId, String appType, String flag, String delType, string printer, ref Boolean isDataFound, SessionContext context)
        {
            // Stays null until the query call inside the try. Every later branch reads it through
            // Count() or Length, so a null result from the service surfaces as an exception in the
            // catch block.
            ActivityLogDto[] objActivityLogDto = null;
            // Reset on entry so only rows built in this call can raise it. In the daily branch it
            // stays false when every group sums to zero, and that is what triggers the placeholder
            // row after the entry loop.
            isDataFound = false;
            // Holds the return value of the Crystal export. It is read only to choose between the
            // two print status messages and has no effect on the returned path.
            Boolean blnReportError = false;
            // The error added here is not returned or stored on the instance, so the caller sees a
            // missing printer only through the text copied into message.
            AppErrors appError = new AppErrors();

            // A fresh DataSet per call, so rows from one report run never leak into the next. The
            // same instance is passed to the export or the Excel writer at the end.
            DataSet ds = new DataSet();
            // The table and column layout comes from this schema. Every column name written below
            // must exist in it, or the indexer throws at run time.
            ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            // Holds the report folder, not a file. It is assigned only in the aggregated branch
            // and in the delivery branches, and is used there for the folder check and as the file
            // name prefix.
            string reportPath = "";
            // Despite its name this is the full output file path and the method's return value. It
            // stays empty unless a PDF or Excel branch assigns it.
            string targetDirectory = "";
            // Set in the aggregated branch and overwritten in the delivery branches. In the
            // no-data branch it is never set, so it is still empty when delivery reaches it.
            string outputFileName = "";

            // The try covers the query, the row building and the export. Any failure in any of
            // them ends in the same logging and rethrow.
            try
            {
                DateTime frmDate = fromDate;
                // The upper bound is moved one day past toDate so activity logged during toDate is
                // included. For example, 1 to 3 March becomes the range 1 to 4 March.
                DateTime todate = toDate.AddDays(1);
                // The same flag passed to the query also selects the branch below. The query's
                // upper bound is the shifted date, while every row written later shows the
                // unshifted toDate.
                objActivityLogDto = _ActivityLogQueryService.getSummActivitiesForIntOrExtUser(fromDate, todate, locId, appType, flag);
                // Both the daily group rows and the no-data placeholder go into this table. The
                // aggregated branch fetches the same table again under another name.
                DataTable dt = ds.Tables["Summary_Int_Ext_user"];

                // An empty string means not found. Each marker is only ever set to one fixed
                // token, and the copy loop in the daily PDF branch tests for string.Empty to
                // decide whether to spread it.
                string irpfound = string.Empty;
                string intrafound = string.Empty;
                string iftafound = string.Empty;
                string entfound = string.Empty;
                string ftaxfound = string.Empty;
                string permitfound = string.Empty;
                string entpermitfound = string.Empty;

                // Count() throws if the query service returns null rather than an empty array, so
                // only an empty array reaches the "no data" branch.
                if (objActivityLogDto.Count() > 0)
                {
                    // In the daily summary every log entry can add up to six rows, one per
                    // application group that has non-zero activity. The other flags collapse all
                    // entries into a single total row.
                    if (flag == "DLS")
                    {
                        // Rows are appended in entry order. Within one entry the group order is
                        // IRP, enterprise permits, enterprise, IFTA, permits, fuel tax, so a busy
                        // entry under "ALL" can produce six consecutive rows.
                        for (int i = 0; i < objActivityLogDto.Length; i++)
                        {
                            #region User Info

                            CdLocationDto locDto = new CdLocationDto();
                            // locDto is fetched for every entry but not read afterwards. Each
                            // group looks its office up again through _CdLocationDao.
                            locDto = _CdLocationQueryService.getCdLocationDto(objActivityLogDto[i].OfficeId);

                            #endregion User Info

                            // "ALL" selects every group. A single code selects one group: "I" is
                            // IRP, "E" is both enterprise groups, "F" is IFTA, "P" or "O" is
                            // permits, and "T" is fuel tax.
                            if (StringUtil.equalsIgnoreCaseOr(appType, "I", "ALL"))
                            {
                                // IRP and CMV counts are summed into one IRP row. The row is
                                // skipped only when all fourteen counts add to zero.
                                if ((objActivityLogDto[i].getTotIrpActivities() +
                                  objActivityLogDto[i].getTotIrpAccounts() +
                                  objActivityLogDto[i].getTotIrpInvoices() +
                                  objActivityLogDto[i].getTotPostPayments() +
                                  objActivityLogDto[i].getTotIrpSupplements() +
                                  objActivityLogDto[i].getTotFleets() +
                                  objActivityLogDto[i].getTotVehicles() +
                                  objActivityLogDto[i].TotalCMVActivities +
                                  objActivityLogDto[i].TotalCMVAccounts +
                                  objActivityLogDto[i].TotalCMVInvoices +
                                  objActivityLogDto[i].TotalCMVPostPaymnets +
                                  objActivityLogDto[i].TotalCMVSupplements +
                                  objActivityLogDto[i].TotalCMVFleets +
                                  objActivityLogDto[i].TotalCMVVehicles) > 0)
                                {
                                    // Set only when a row is actually added. An entry whose groups
                                    // all sum to zero leaves the flag untouched.
                                    isDataFound = true;
                                    // The found markers stay set after the entry loop ends. They
                                    // are copied onto every row later, so the report can show a
                                    // section whenever any entry had data for it.
                                    irpfound = "IRPFOUND";
                                    // NewRow only creates the row with the table's columns. It
                                    // joins the table at Rows.Add, and any column not assigned
                                    // here keeps its column default.
                                    DataRow dr = dt.NewRow();

                                    // Entries from the web user location are labelled external;
                                    // every other office is labelled internal.
                                    if (objActivityLogDto[i].getOfficeId() == UtilSettings.WebUserLocation)
                                        dr["UserType"] = (AppResources.lblExternal).ToUpper();
                                    else
                                        dr["UserType"] = (AppResources.lblInternal).ToUpper();

                                    // The user id is written as a string. Daily rows carry the
                                    // per-entry user, unlike the aggregated branch, which has no
                                    // per-user column.
                                    dr["USER_ID"] = Convert.ToString(objActivityLogDto[i].getUserId());
                                    // One DAO lookup per added row. With the lookup through the
                                    // query service above, an entry that fills the IRP, both
                                    // enterprise and permit rows causes five location lookups.
                                    CdLocationDto loctionDto = _CdLocationDao.getCdLocationDto(Convert.ToString(objActivityLogDto[i].getOfficeId()));
                                    // The office shows as "id-name" when the location is known and
                                    // as the bare id otherwise. The permit group uses " - " with
                                    // spaces instead.
                                    dr["OFFICE_ID"] = loctionDto != null ? objActivityLogDto[i].getOfficeId() + "-" + loctionDto.LocName : objActivityLogDto[i].getOfficeId();

                                    // The same literal is used as the placeholder label for "I",
                                    // so IRP rows and an empty IRP report show the same section
                                    // name.
                                    dr["AppType"] = "IRP";
                                    // ACCOUNT_NBR and Invoices are given strings here while most
                                    // other counts are given numbers. The DataRow converts each
                                    // value to the column type in the schema. For example, 3 IRP
                                    // plus 2 CMV accounts is written as "5".
                                    dr["ACCOUNT_NBR"] = (objActivityLogDto[i].getTotIrpAccounts() + objActivityLogDto[i].TotalCMVAccounts).ToString();
                                    dr["Invoices"] = (objActivityLogDto[i].getTotIrpInvoices() + objActivityLogDto[i].TotalCMVInvoices).ToString();
                                    // These columns are reused with per-group meanings. In this
                                    // row AUTH_CD holds post payments and flag holds vehicles, not
                                    // their column names.
                                    dr["AUTH_CD"] = (objActivityLogDto[i].getTotPostPayments() + objActivityLogDto[i].TotalCMVPostPaymnets);
                                    // Supplements, fleets and vehicles each combine IRP and CMV
                                    // counts. For example, 1 IRP fleet and 4 CMV fleets show as 5
                                    // in Fleets.
                                    dr["Supplements"] = (objActivityLogDto[i].getTotIrpSupplements() + objActivityLogDto[i].TotalCMVSupplements);
                                    dr["Fleets"] = (objActivityLogDto[i].getTotFleets() + objActivityLogDto[i].TotalCMVFleets);
                                    dr["flag"] = (objActivityLogDto[i].getTotVehicles() + objActivityLogDto[i].TotalCMVVehicles);
                                    // Header carries the requested code, such as "ALL", not the
                                    // group of this row. Every row of one run therefore has the
                                    // same Header value.
                                    dr["Header"] = appType;
                                    // Daily rows carry only the from date. ToDt is never set on
                                    // them, and the daily report has no ReportInfo row.
                                    dr["FrmDate"] = (StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date)));
                                    // The watermark is copied onto each row because the daily path
                                    // adds no ReportInfo row to hold it once.
                                    dr["watermark"] = (IrpSettings.WaterMarkTxt);
                                    // Activities also combines IRP and CMV counts, matching the
                                    // fourteen-term total that admitted the row.
                                    dr["Activities"] = (objActivityLogDto[i].getTotIrpActivities() + objActivityLogDto[i].TotalCMVActivities);
                                    // Each row gets its own group's marker at creation. Only the
                                    // PDF delivery path later copies the other markers onto it, so
                                    // with delType "X" a row keeps just this one.
                                    dr["IsIrpFound"] = irpfound;

                                    dt.Rows.Add(dr);
                                }
                            }
                            // "E" or "ALL" produces up to two rows: this enterprise-permit row and
                            // the enterprise row that follows.
                            if (StringUtil.equalsIgnoreCaseOr(appType, "E", "ALL"))
                            {
                                // The row appears when the six enterprise-permit counts add to
                                // more than zero. All six are written to the row below except the
                                // total check itself.
                                if ((objActivityLogDto[i].TotalEntPmtActivities +
                                 objActivityLogDto[i].TotalEntPmtAccounts +
                                 objActivityLogDto[i].TotalEntPmtInvoices +
                                 objActivityLogDto[i].TotalEntPmtPostPaymnets +
                                 objActivityLogDto[i].TotalEntPmtSupplements +
                                  objActivityLogDto[i].TotalEntPmtVehicles) > 0)
                                {
                                    // Raised here so that a run whose only data is enterprise
                                    // permits still counts as having data.
                                    isDataFound = true;
                                    entpermitfound = "ENTPERMITFOUND";
                                    DataRow dr = dt.NewRow();

                                    if (objActivityLogDto[i].getOfficeId() == UtilSettings.WebUserLocation)
                                        dr["UserType"] = (AppResources.lblExternal).ToUpper();
                                    else
                                        dr["UserType"] = (AppResources.lblInternal).ToUpper();

                                    dr["USER_ID"] = Convert.ToString(objActivityLogDto[i].getUserId());
                                    CdLocationDto loctionDto = _CdLocationDao.getCdLocationDto(Convert.ToString(objActivityLogDto[i].getOfficeId()));
                                    dr["OFFICE_ID"] = loctionDto != null ? objActivityLogDto[i].getOfficeId() + "-" + loctionDto.LocName : objActivityLogDto[i].getOfficeId();
                                    // A fixed code label is used for this group, unlike the
                                    // enterprise and fuel tax rows, which take their labels from
                                    // resources.
                                    dr["AppType"] = "ENTPERMITS";
                                    // As in the IRP row, accounts and invoices are written as
                                    // strings and the remaining counts as numbers.
                                    dr["ACCOUNT_NBR"] = objActivityLogDto[i].TotalEntPmtAccounts.ToString();
                                    dr["Invoices"] = objActivityLogDto[i].TotalEntPmtInvoices.ToString();
                                    // AUTH_CD carries enterprise-permit post payments and flag
                                    // carries enterprise-permit vehicles, following the same
                                    // column reuse as the IRP row.
                                    dr["AUTH_CD"] = (objActivityLogDto[i].TotalEntPmtPostPaymnets);
                                    dr["Supplements"] = (objActivityLogDto[i].TotalEntPmtSupplements);
                                    // Enterprise permits have no fleet count, so the column is set
                                    // to zero rather than left empty.
                                    dr["Fleets"] = 0;
                                    dr["flag"] = objActivityLogDto[i].TotalEntPmtVehicles;
                                    dr["Header"] = appType;
                                    dr["FrmDate"] = (StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date)));
                                    dr["watermark"] = (IrpSettings.WaterMarkTxt);
                                    dr["Activities"] = (objActivityLogDto[i].TotalEntPmtActivities);
                                    // This is the only place the enterprise-permit marker goes
                                    // onto a data row directly. The other rows get it only through
                                    // the PDF copy loop.
                                    dr["IsEntPermitFound"] = entpermitfound;

                                    dt.Rows.Add(dr);
                                }
                            }
                            // The enterprise row decides whether to appear using activities,
                            // accounts, signons, payments and cancelled payments. It then displays
                            // clients in place of accounts, so a row can appear with zero
                            // customers.
                            if (StringUtil.equalsIgnoreCaseOr(appType, "E", "ALL"))
                            {
                                if ((objActivityLogDto[i].getTotActivities() +
                                 objActivityLogDto[i].getTotAccounts() +
                                 objActivityLogDto[i].getTotSignons() +
                                 objActivityLogDto[i].getTotPayments() +
                                 objActivityLogDto[i].getTotPaymentsCancel()) > 0)
                                {
                                    // The marker is set before the flag here and after it in the
                                    // IRP row. The order has no effect because neither is read
                                    // until after the loop.
                                    entfound = "ENTFOUND";
                                    isDataFound = true;
                                    DataRow dr = dt.NewRow();

                                    if (objActivityLogDto[i].getOfficeId() == UtilSettings.WebUserLocation)
                                        dr["UserType"] = (AppResources.lblExternal).ToUpper();
                                    else
                                        dr["UserType"] = (AppResources.lblInternal).ToUpper();

                                    dr["USER_ID"] = Convert.ToString(objActivityLogDto[i].getUserId());
                                    CdLocationDto loctionDto = _CdLocationDao.getCdLocationDto(Convert.ToString(objActivityLogDto[i].getOfficeId()));
                                    dr["OFFICE_ID"] = loctionDto != null ? objActivityLogDto[i].getOfficeId() + "-" + loctionDto.LocName : objActivityLogDto[i].getOfficeId();

                                    // The enterprise title is trimmed and upper-cased. The
                                    // placeholder for "E" and "H" upper-cases the same resource
                                    // without trimming.
                                    dr["AppType"] = AppResources.lblDefaultTitleEnterprise.Trim().ToUpper();
                                    dr["Activities"] = objActivityLogDto[i].getTotActivities();
                                    // Customers takes the client count, which is not part of the
                                    // total that admitted this row.
                                    dr["Customers"] = objActivityLogDto[i].getTotClients();
                                    // Signons and Payments are written from the same counts that
                                    // took part in the admission total.
                                    dr["Signons"] = objActivityLogDto[i].getTotSignons();
                                    dr["Payments"] = objActivityLogDto[i].getTotPayments();
                                    // TotUser is reused here to carry cancelled payments.
                                    dr["TotUser"] = objActivityLogDto[i].getTotPaymentsCancel();
                                    dr["Header"] = appType;
                                    dr["FrmDate"] = (StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date)));
                                    dr["watermark"] = (IrpSettings.WaterMarkTxt);
                                    // The marker column for this group is spelled isEntFound, with
                                    // a lower-case "is", and must match the schema exactly.
                                    dr["isEntFound"] = entfound;
                                    dt.Rows.Add(dr);
                                }
                            }

                            if (StringUtil.equalsIgnoreCaseOr(appType, "F", "ALL"))
                            {
                                // Eight IFTA counts decide whether the row appears. Corrections
                                // and audits count toward the total and are written to SUP_NBR and
                                // FL_NBR.
                                if ((objActivityLogDto[i].getTotIftaActivities() +
                                 objActivityLogDto[i].getTotalCorrections() +
                                 objActivityLogDto[i].getTotalAudits() +
                                 objActivityLogDto[i].getTotIftaAccounts() +
                                 objActivityLogDto[i].getTotIftaInvoices() +
                                 objActivityLogDto[i].getToIftatPostPayments() +
                                 objActivityLogDto[i].getTotIftaSupplements() +
                                 objActivityLogDto[i].getTotLicenses()) > 0)
                                {
                                    // The IFTA marker is set here and again in the no-data branch
                                    // for "F". Both use the same token.
                                    iftafound = "IFTAFOUND";
                                    isDataFound = true;
                                    DataRow dr = dt.NewRow();
                                    if (objActivityLogDto[i].getOfficeId() == UtilSettings.WebUserLocation)
                                        dr["UserType"] = (AppResources.lblExternal).ToUpper();
                                    else
                                        dr["UserType"] = (AppResources.lblInternal).ToUpper();

                                    // The user id goes out as a string, the same way as in every
                                    // other group row.
                                    dr["USER_ID"] = Convert.ToString(objActivityLogDto[i].getUserId());
                                    // The IFTA and fuel tax rows show the bare office id without a
                                    // location lookup.
                                    dr["OFFICE_ID"] = objActivityLogDto[i].getOfficeId();
                                    dr["AppType"] = "IFTA";
                                    // In the IFTA row SUP_NBR holds corrections and FL_NBR holds
                                    // audits. In the fuel tax row SUP_NBR holds fuel tax
                                    // corrections instead.
                                    dr["SUP_NBR"] = objActivityLogDto[i].getTotalCorrections();
                                    dr["FL_NBR"] = objActivityLogDto[i].getTotalAudits();
                                    dr["ACCOUNT_NBR"] = objActivityLogDto[i].getTotIftaAccounts();
                                    dr["Invoices"] = objActivityLogDto[i].getTotIftaInvoices();
                                    // AUTH_CD carries IFTA post payments here, matching its
                                    // post-payment use in the IRP and permit rows.
                                    dr["AUTH_CD"] = objActivityLogDto[i].getToIftatPostPayments();
                                    dr["Supplements"] = objActivityLogDto[i].getTotIftaSupplements();
                                    // Fleets holds IFTA licenses here. The column's meaning
                                    // depends on the AppType of the row.
                                    dr["Fleets"] = objActivityLogDto[i].getTotLicenses();
                                    dr["Header"] = appType;
                                    dr["FrmDate"] = (StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date)));
                                    dr["watermark"] = (IrpSettings.WaterMarkTxt);
                                    dr["Activities"] = objActivityLogDto[i].getTotIftaActivities();
                                    // Tax returns and amendments are written to the row but are
                                    // not part of the total that decides whether the row appears.
                                    dr["TaxReturn"] = objActivityLogDto[i].getTotalTaxReturns();
                                    dr["Amendments"] = objActivityLogDto[i].getTotalAmendments();
                                    dr["IsIftaFound"] = iftafound;

                                    dt.Rows.Add(dr);
                                }
                            }

                            // "P" and "O" select the same row, and both label it with
                            // lblAppTypeOO, so the daily report cannot tell them apart.
                            if (StringUtil.equalsIgnoreCaseOr(appType, "P", "O", "ALL"))
                            {
                                // Six permit counts decide whether the row appears. The total
                                // includes permits, which are then written to Fleets.
                                if ((objActivityLogDto[i].getTotPermitActivities() +
                                objActivityLogDto[i].getTotPermitsAccounts() +
                                objActivityLogDto[i].getTotPermits() +
                                objActivityLogDto[i].getToPermitstPostPayments() +
                                objActivityLogDto[i].getTotPermitInvoices() +
                                 objActivityLogDto[i].getTotPemitSupplements()) > 0)
                                {
                                    // This marker is also set for both "P" and "O" in the no-data
                                    // branch.
                                    permitfound = "PERMITFOUND";
                                    isDataFound = true;
                                    DataRow dr = dt.NewRow();
                                    if (objActivityLogDto[i].getOfficeId() == UtilSettings.WebUserLocation)
                                        dr["UserType"] = (AppResources.lblExternal).ToUpper();
                                    else
                                        dr["UserType"] = (AppResources.lblInternal).ToUpper();

                                    dr["USER_ID"] = Convert.ToString(objActivityLogDto[i].getUserId());
                                    CdLocationDto loctionDto = _CdLocationDao.getCdLocationDto(Convert.ToString(objActivityLogDto[i].getOfficeId()));

                                    dr["OFFICE_ID"] = loctionDto != null ? objActivityLogDto[i].getOfficeId() + " - " + loctionDto.LocName : objActivityLogDto[i].getOfficeId();
                                    dr["AppType"] = (AppResources.lblAppTypeOO).ToUpper();
                                    // In the permit row Fleets holds the permit count, not fleets.
                                    dr["Fleets"] = objActivityLogDto[i].getTotPermits();
                                    dr["ACCOUNT_NBR"] = objActivityLogDto[i].getTotPermitsAccounts();
                                    dr["Invoices"] = objActivityLogDto[i].getTotPermitInvoices();
                                    // AUTH_CD holds permit post payments, continuing the reuse of
                                    // AUTH_CD for post payments in each group.
                                    dr["AUTH_CD"] = objActivityLogDto[i].getToPermitstPostPayments();
                                    dr["Supplements"] = objActivityLogDto[i].getTotPemitSupplements();
                                    dr["Header"] = appType;
                                    dr["FrmDate"] = (StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date)));
                                    dr["watermark"] = (IrpSettings.WaterMarkTxt);
                                    dr["Activities"] = objActivityLogDto[i].getTotPermitActivities();
                                    // The marker column is spelled isPermitFound, with a
                                    // lower-case "is", as the schema requires.
                                    dr["isPermitFound"] = permitfound;
                                    dt.Rows.Add(dr);
                                }
                            }
                            if (StringUtil.equalsIgnoreCaseOr(appType, "T", "ALL"))
                            {
                                // Fuel tax invoices are written to the row but are not part of the
                                // total that decides whether it appears. A row with only invoices
                                // is therefore left out.
                                if ((objActivityLogDto[i].getTotFtaxActivities() +
                                 objActivityLogDto[i].getTotalFtaxAccounts() +
                                 objActivityLogDto[i].getTotFtaxLicenses() +
                                 objActivityLogDto[i].getToFtaxtPostPayments() +
                                 objActivityLogDto[i].getTotalFtaxCorrections() +
                                 objActivityLogDto[i].getTotalFtaxTaxReturns()) > 0)
                                {
                                    // The fuel tax marker is set only when the admission total
                                    // passes zero.
                                    ftaxfound = "FTAXFOUND";
                                    isDataFound = true;
                                    DataRow dr = dt.NewRow();
                                    if (objActivityLogDto[i].getOfficeId() == UtilSettings.WebUserLocation)
                                        dr["UserType"] = (AppResources.lblExternal).ToUpper();
                                    else
                                        dr["UserType"] = (AppResources.lblInternal).ToUpper();

                                    dr["USER_ID"] = Convert.ToString(objActivityLogDto[i].getUserId());
                                    // The bare office id is written here, as in the IFTA row, so
                                    // no location name lookup takes place.
                                    dr["OFFICE_ID"] = objActivityLogDto[i].getOfficeId();
                                    dr["AppType"] = AppResources.lblDefaultTitleFuelTax.ToUpper();
                                    // SUP_NBR holds fuel tax corrections and Fleets holds fuel tax
                                    // licenses, both counted in the admission total.
                                    dr["SUP_NBR"] = objActivityLogDto[i].getTotalFtaxCorrections();
                                    dr["ACCOUNT_NBR"] = objActivityLogDto[i].getTotalFtaxAccounts();
                                    // Invoices is written even though it did not take part in the
                                    // admission total, as described above.
                                    dr["Invoices"] = objActivityLogDto[i].getTotFtaxInvoices();
                                    dr["AUTH_CD"] = objActivityLogDto[i].getToFtaxtPostPayments();
                                    dr["Fleets"] = objActivityLogDto[i].getTotFtaxLicenses();
                                    // TaxReturn holds fuel tax returns here and IFTA tax returns
                                    // in the IFTA row.
                                    dr["TaxReturn"] = objActivityLogDto[i].getTotalFtaxTaxReturns();
                                    dr["Header"] = appType;
                                    dr["FrmDate"] = (StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date)));
                                    dr["watermark"] = (IrpSettings.WaterMarkTxt);
                                    dr["Activities"] = objActivityLogDto[i].getTotFtaxActivities();
                                    dr["isFtaxFound"] = ftaxfound;

                                    dt.Rows.Add(dr);
                                }
                            }
                        }
                        // This adds a placeholder row when entries exist but every group summed to
                        // zero. The report then still has a date, a watermark and a title for the
                        // requested type.
                        if ((objActivityLogDto.Count() > 0) && (!isDataFound))
                        {
                            // The placeholder carries only the from date, the watermark, the
                            // header and a label. User, office and every count are left at the
                            // column default.
                            DataRow dr = dt.NewRow();
                            dr["FrmDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date));
                            dr["watermark"] = IrpSettings.WaterMarkTxt;
                            dr["Header"] = appType;

                            // The label list differs from the group blocks. For example, with "C"
                            // or "H" no group block above ever runs, so any run with entries ends
                            // here with the CMV or enterprise label. Any code not listed,
                            // including "ALL", falls through to lblAll.
                            if (StringUtil.equalsIgnoreCase(appType, "P") || StringUtil.equalsIgnoreCase(appType, "O"))
                                dr["AppType"] = AppResources.lblAppTypeOO.ToUpper();
                            else if (StringUtil.equalsIgnoreCase(appType, "I"))
                                dr["AppType"] = "IRP";
                            else if (StringUtil.equalsIgnoreCase(appType, "C"))
                                dr["AppType"] = CMVFleetTypesDesc.IRP;
                            else if (StringUtil.equalsIgnoreCase(appType, "F"))
                                dr["AppType"] = "IFTA";
                            else if (StringUtil.equalsIgnoreCase(appType, "T"))
                                dr["AppType"] = AppResources.lblDefaultTitleFuelTax.ToUpper();
                            else if (StringUtil.equalsIgnoreCase(appType, "E"))
                                dr["AppType"] = AppResources.lblDefaultTitleEnterprise.ToUpper();
                            else if (StringUtil.equalsIgnoreCase(appType, "H"))
                                dr["AppType"] = AppResources.lblDefaultTitleEnterprise.ToUpper();
                            else
                                dr["AppType"] = AppResources.lblAll.ToUpper();

                            // At most one placeholder is added, after all entries have been
                            // examined.
                            dt.Rows.Add(dr);
                        }
                    }
                    else
                    {

                        // The same table as dt, fetched again under another name.
                        DataTable dt1 = ds.Tables["Summary_Int_Ext_user"];
                        // ReportInfo gets a row only in this branch. The daily path and the
                        // no-data path leave it empty.
                        DataTable dt2 = ds.Tables["ReportInfo"];
                        // Internal and external summaries also fill the ReportInfo table, which
                        // holds the full date range and the watermark.
                        DataRow drSummary = dt2.NewRow();
                        // Both dates come from the unshifted parameters. For 1 to 3 March the
                        // header shows 1 to 3 March although the query ran to 4 March.
                        drSummary["FromDate"] = (StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate)));
                        drSummary["ToDate"] = (StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate)));

                        string wmTxt = "";
                        wmTxt = IrpSettings.WaterMarkTxt;

                        drSummary["watermark"] = wmTxt;
                        dt2.Rows.Add(drSummary);
                        // The totals are summed across all entries into int counters. Several
                        // counter names differ from what they hold, so the getter each one adds is
                        // what decides the content.
                        int irpInactTot = 0;
                        int irpAcctTot = 0;
                        int irpFleetTot = 0;
                        int irpSuppTot = 0;
                        int irpWebTot = 0;
                        int irpTotPmt = 0;
                        int intActTot = 0;
                        int intPymtTot = 0;
                        int intCanPmtTot = 0;
                        int intUsrTot = 0;
                        int intWebPmtTot = 0;
                        int intWebUsrTot = 0;
                        int iftaAcctTot = 0;
                        int iftaAmdmntTot = 0;
                        int iftaTrTot = 0;
                        int iftaSuppTot = 0;
                        int iftaPayAmtTot = 0;

                        int ftaxTrTot = 0;
                        int ftaxAmdmntTot = 0;

                        int ftaxPayAmtTot = 0;

                        int Entlstsignon = 0;
                        int invTot = 0;
                        int pmtTot = 0;

                        int ftaxLicTot = 0;

                        int permitPayAmntTot = 0;
                        int permitTot = 0;
                        int permitSuppTot = 0;

                        int CMVFleetTot = 0;
                        int CMVSuppTot = 0;
                        int CMVInvTot = 0;
                        int CMVVehTot = 0;
                        int CMVPayAmntTot = 0;

                        int ENTPMTSUPPTot = 0;
                        int ENTPMTINVTot = 0;
                        int ENTPMTVEHTot = 0;
                        int ENTPMTPAYAMTTot = 0;

                        // The report folder is fixed before the loop. It is used for the folder
                        // check and as the prefix of the file name below.
                        reportPath = ReportFolderPath.Enterprise.SummaryIntExtUserpdf;

                        // Any returned entry marks data as found, even when all of its counts are
                        // zero.
                        foreach (ActivityLogDto objActivityLog in objActivityLogDto)
                        {
                            // Raised on the first entry. With at least one entry the flag is
                            // therefore always true on this path.
                            isDataFound = true;
                            // For example, two entries with 4 and 6 activities give a total of 10
                            // here, written later to Activities.
                            irpInactTot = irpInactTot + objActivityLog.getTotActivities();
                            // intActTot adds client counts and is written to Customers.
                            intActTot = intActTot + objActivityLog.getTotClients();
                            irpAcctTot = irpAcctTot + objActivityLog.getTotAccounts();
                            irpFleetTot = irpFleetTot + objActivityLog.getTotFleets();
                            // This total adds getTotSupplements, which the daily rows do not use.
                            irpSuppTot = irpSuppTot + objActivityLog.getTotSupplements();
                            iftaSuppTot = iftaSuppTot + objActivityLog.getTotIftaSupplements();
                            // irpWebTot adds vehicle counts. The total row shows them combined
                            // with CMV vehicles in Users.
                            irpWebTot = irpWebTot + objActivityLog.getTotVehicles();
                            irpTotPmt = irpTotPmt + objActivityLog.getTotPostPayments();
                            iftaAcctTot = iftaAcctTot + objActivityLog.getTotIftaAccounts();

                            ftaxLicTot = ftaxLicTot + objActivityLog.getTotFtaxLicenses();
                            //Tax Return
                            iftaTrTot = iftaTrTot + objActivityLog.getTotalTaxReturns();
                            ftaxTrTot = ftaxTrTot + objActivityLog.getTotalFtaxTaxReturns();
                            //Amendments
                            iftaAmdmntTot = iftaAmdmntTot + objActivityLog.getTotalAmendments();
                            ftaxAmdmntTot = ftaxAmdmntTot + objActivityLog.getTotalFtaxAmendments();
                            //Users
                            intUsrTot = intUsrTot + objActivityLog.getTotSignons();
                            //Invoices
                            invTot = invTot + objActivityLog.getTotInvoices();
                            //Payments
                            pmtTot = pmtTot + objActivityLog.getTotPayments();
                            // intPymtTot adds cancelled payments and is written to both FL_EXP_MM
                            // and FUEL_TYPE.
                            intPymtTot = intPymtTot + objActivityLog.TotPaymentsCancel;
                            iftaPayAmtTot = iftaPayAmtTot + objActivityLog.TotIftaPostPaymnets;
                            ftaxPayAmtTot = ftaxPayAmtTot + objActivityLog.TotFtaxPostPaymnets;

                            // intWebUsrTot adds IFTA invoices, which reach WebPayId.
                            intWebUsrTot = intWebUsrTot + objActivityLog.TotIftaInvoices;
                            // intWebPmtTot adds fuel tax invoices. The PAY_REF_ID column it is
                            // written to is overwritten later.
                            intWebPmtTot = intWebPmtTot + objActivityLog.TotFtaxInvoices;

                            // intCanPmtTot adds permit post payments and is written to FL_NBR.
                            intCanPmtTot = intCanPmtTot + objActivityLog.TotPermitsPostPaymnets;

                            permitSuppTot = permitSuppTot + objActivityLog.TotalPermitSupplements;
                            // permitTot adds permit vehicles and reaches CrdAuthNo.
                            // permitPayAmntTot adds total permits and reaches Amendments.
                            permitTot = permitTot + objActivityLog.TotalPermitVehicles;
                            permitPayAmntTot = permitPayAmntTot + objActivityLog.TotalPermits;

                            // Each CMV total is added to its IRP counterpart when written, for
                            // fleets, supplements, invoices, vehicles and post payments.
                            CMVFleetTot = CMVFleetTot + objActivityLog.TotalCMVFleets;
                            CMVSuppTot = CMVSuppTot + objActivityLog.TotalCMVSupplements;
                            CMVInvTot = CMVInvTot + objActivityLog.TotalCMVInvoices;
                            CMVVehTot = CMVVehTot + objActivityLog.TotalCMVVehicles;
                            CMVPayAmntTot = CMVPayAmntTot + objActivityLog.TotalCMVPostPaymnets;
                            // The four enterprise-permit totals are written unmixed to
                            // PaymentAmtCAD, WEB_PAY_UID, PAY_REF_ID and FINANCIAL_TRANS.
                            ENTPMTSUPPTot = ENTPMTSUPPTot + objActivityLog.TotalEntPmtSupplements;
                            ENTPMTINVTot = ENTPMTINVTot + objActivityLog.TotalEntPmtInvoices;
                            ENTPMTVEHTot = ENTPMTVEHTot + objActivityLog.TotalEntPmtVehicles;
                            ENTPMTPAYAMTTot = ENTPMTPAYAMTTot + objActivityLog.TotalEntPmtPostPaymnets;
                            // This keeps the last entry's user count, not a sum, so the result
                            // depends on the order of entries.
                            Entlstsignon = objActivityLog.TotUsers;
                        }

                        #region "Added row for output report."

                        // One total row covers the whole range and every entry. With at least one
                        // entry this is the only data row in the table.
                        DataRow drSummaryIntrastate = dt1.NewRow();
                        // Unlike the daily rows, this row carries both dates, taken from the
                        // unshifted parameters.
                        drSummaryIntrastate["FrmDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date));
                        drSummaryIntrastate["ToDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate.Date));

                        // The user-type label gets a colon appended after it is upper-cased, so
                        // the colon keeps its resource casing.
                        drSummaryIntrastate["Labelnm"] = (AppResources.lblUserType.ToUpper()) + AppResources.lblcolon;
                        // The user-type label is written to both Labelnm and USER_ID.
                        drSummaryIntrastate["USER_ID"] = (AppResources.lblUserType.ToUpper()) + AppResources.lblcolon;

                        // Only "SIU" is treated as internal here. Any other flag that reaches this
                        // branch, "SEU" or an unknown one, gets the external title and type.
                        if (flag == "SIU")
                        {

                            // UserType is written without upper-casing in this branch, while the
                            // no-data branch upper-cases it.
                            drSummaryIntrastate["UserType"] = AppResources.lblInternal;
                            drSummaryIntrastate["USER_TS"] = (AppResources.lblEnterprise + " - " + AppResources.hdrSummaryInternalUser).ToUpper(); ;

                        }

                        else

                        {
                            drSummaryIntrastate["USER_TS"] = (AppResources.lblEnterprise + " - " + AppResources.hdrSummaryExternalUser).ToUpper();
                            drSummaryIntrastate["UserType"] = AppResources.lblExternal;
                        }



                        //Checking for Export Option 
                        if (!Directory.Exists(reportPath))
                        {
                            Directory.CreateDirectory(reportPath);
                        }
                        // The timestamp has millisecond precision so that repeated runs produce
                        // distinct file names. This name is replaced later when the export is PDF.
                        if (flag == "SIU")
                        {
                            // For example, an internal run gets a base name starting
                            // "SummaryInternalUserReport_" followed by the timestamp. The PDF
                            // branch replaces it with a shorter name.
                            outputFileName = reportPath + "SummaryInternalUserReport_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff");
                        }
                        else
                            outputFileName = reportPath + "SummaryExternalUserReport_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff");

                        // The report reads totals from reused columns. For example, Users carries
                        // IRP plus CMV vehicles and SUP_NBR carries IRP plus CMV post payments.
                        drSummaryIntrastate["Activities"] = irpInactTot;
                        // Customers receives the client total, not a customer count of its own.
                        drSummaryIntrastate["Customers"] = intActTot;
                        drSummaryIntrastate["ACCOUNT_NBR"] = irpAcctTot;
                        // Fleets and Supplements each combine IRP and CMV. For example, 2 IRP and
                        // 3 CMV supplements give 5.
                        drSummaryIntrastate["Fleets"] = irpFleetTot + CMVFleetTot;
                        drSummaryIntrastate["Supplements"] = irpSuppTot + CMVSuppTot;
                        // WEB_USER carries IFTA supplements.
                        drSummaryIntrastate["WEB_USER"] = iftaSuppTot;
                        drSummaryIntrastate["Users"] = irpWebTot + CMVVehTot;
                        drSummaryIntrastate["SUP_NBR"] = irpTotPmt + CMVPayAmntTot;

                        // AppType is overwritten further down by the IFTA post-payment total. That
                        // later value is the one kept.
                        drSummaryIntrastate["AppType"] = iftaAcctTot;
                        // TaxReturn carries IFTA tax returns and IP_ADDR carries fuel tax returns,
                        // so both kinds are kept apart.
                        drSummaryIntrastate["TaxReturn"] = iftaTrTot;
                        // Amendments carries the total number of permits, not IFTA amendments.
                        drSummaryIntrastate["Amendments"] = permitPayAmntTot;
                        drSummaryIntrastate["Signons"] = intUsrTot;
                        // Invoices combines getTotInvoices with CMV invoices.
                        drSummaryIntrastate["Invoices"] = invTot + CMVInvTot;
                        drSummaryIntrastate["Payments"] = pmtTot;

                        // FL_EXP_MM and FUEL_TYPE both receive the cancelled-payment total.
                        drSummaryIntrastate["FL_EXP_MM"] = intPymtTot;

                        // CrdAuthNo carries permit vehicles.
                        drSummaryIntrastate["CrdAuthNo"] = permitTot;
                        drSummaryIntrastate["WebPayId"] = intWebUsrTot;
                        drSummaryIntrastate["FUEL_TYPE"] = intPymtTot;
                        // FL_NBR carries permit post payments.
                        drSummaryIntrastate["FL_NBR"] = intCanPmtTot;
                        drSummaryIntrastate["AppType"] = iftaPayAmtTot;
                        // FL_EXP_CCYY carries fuel tax licenses.
                        drSummaryIntrastate["FL_EXP_CCYY"] = ftaxLicTot;
                        // PAY_REF_ID is overwritten a few lines later by the enterprise-permit
                        // vehicle total. That later value is the one kept.
                        drSummaryIntrastate["PAY_REF_ID"] = intWebPmtTot;
                        drSummaryIntrastate["IP_ADDR"] = ftaxTrTot;
                        drSummaryIntrastate["TotUser"] = Entlstsignon;

                        // The enterprise-permit totals fill the last four reused columns, and the
                        // value written to PAY_REF_ID here is the one kept.
                        drSummaryIntrastate["PaymentAmtCAD"] = ENTPMTSUPPTot;
                        drSummaryIntrastate["WEB_PAY_UID"] = ENTPMTINVTot;
                        drSummaryIntrastate["PAY_REF_ID"] = ENTPMTVEHTot;

                        drSummaryIntrastate["FINANCIAL_TRANS"] = ENTPMTPAYAMTTot;
                        // The row carries the flag itself so the shared template can tell an
                        // internal total from an external one.
                        drSummaryIntrastate["flag"] = flag;
                        dt1.Rows.Add(drSummaryIntrastate);

                        #endregion "Added row for output report."
                    }
                }
                else
                {
                    #region "Added row for output report datafound no"

                    // With no entries at all, a single row is added so the report can still render
                    // headers for the requested flag and type.
                    DataRow drSummaryIntrastate = dt.NewRow();
                    // The flag is stored on the placeholder so the template can pick the layout
                    // even when no entries came back.
                    drSummaryIntrastate["flag"] = flag;
                    drSummaryIntrastate["FrmDate"] = (StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date)));
                    // Both dates are written here for every flag, including the daily layout.
                    drSummaryIntrastate["ToDt"] = (StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate.Date)));

                    // Labelnm gets the plain resource text, while USER_ID gets it upper-cased with
                    // a colon.
                    drSummaryIntrastate["Labelnm"] = AppResources.lblUserType;
                    drSummaryIntrastate["USER_ID"] = (AppResources.lblUserType.ToUpper()) + AppResources.lblcolon;
                    // The title depends on the flag. Any flag other than "DLS" or "SIU" gets the
                    // external title, as in the aggregated branch.
                    if (flag == "DLS")
                    {
                        drSummaryIntrastate["USER_TS"] = AppResources.lblDailysummaryReport.ToUpper();
                        drSummaryIntrastate["UserType"] = "";
                    }
                    else if (flag == "SIU")
                    {
                        drSummaryIntrastate["USER_TS"] = AppResources.hdrSummaryInternalUser.ToUpper();
                        drSummaryIntrastate["UserType"] = AppResources.lblInternal.ToUpper();
                    }
                    else
                    {
                        drSummaryIntrastate["USER_TS"] = AppResources.hdrSummaryExternalUser.ToUpper();
                        drSummaryIntrastate["UserType"] = AppResources.lblExternal.ToUpper();
                    }

                    // For a single requested type, the matching found marker is set so that the
                    // daily report shows an empty section for it. "ALL" keeps the raw code and
                    // sets no marker.
                    string tmpAppType = appType;
                    // Only "E" is matched without regard to case. The later codes are compared
                    // with Equals, so they must be upper case to set a marker; otherwise the raw
                    // code stays in AppType.
                    if (StringUtil.equalsIgnoreCaseOr(tmpAppType, "E"))
                    {
                        entfound = "ENTFOUND";
                        tmpAppType = AppResources.lblDefaultTitleEnterprise.ToUpper();
                    }

                    else if (tmpAppType.Equals("H"))
                    {
                        // "H" is handled only here. With data present the daily branch has no "H"
                        // group block, so "H" reaches a marker only when no entries come back.
                        entpermitfound = "ENTPERMITFOUND";
                        tmpAppType = "PMT";
                    }
                    else if (tmpAppType.Equals("I"))
                    {
                        irpfound = "IRPFOUND";
                        tmpAppType = "IRP";
                    }
                    else if (tmpAppType.Equals("C") || appType.Equals("R"))
                    {
                        // intrafound is set only here. IsIntrastateFound therefore gets a value
                        // only on the no-data path.
                        intrafound = "INTRAFOUND";

                        tmpAppType = "CMV";
                    }
                    else if (tmpAppType.Equals("F"))
                    {
                        iftafound = "IFTAFOUND";

                        tmpAppType = "IFTA";
                    }
                    else if (tmpAppType.Equals("P"))
                    {
                        // "P" and "O" set the same marker but different labels: lblPermits for "P"
                        // and lblAppTypeOO for "O".
                        permitfound = "PERMITFOUND";

                        tmpAppType = AppResources.lblPermits.ToUpper();
                    }
                    else if (tmpAppType.Equals("O"))
                    {
                        permitfound = "PERMITFOUND";

                        tmpAppType = AppResources.lblAppTypeOO.ToUpper();
                    }
                    else if (tmpAppType.Equals("T"))
                    {
                        ftaxfound = "FTAXFOUND";

                        tmpAppType = AppResources.lblDefaultTitleFuelTax.ToUpper();
                    }

                    // The label chosen above only survives for the daily layout, because the
                    // zeroing block below replaces it for the other flags.
                    drSummaryIntrastate["AppType"] = tmpAppType;

                    // Header keeps the raw requested code, as in the daily group rows.
                    drSummaryIntrastate["Header"] = appType;
                    // OFFICE_ID takes the requested location filter, since there is no entry to
                    // read an office from.
                    drSummaryIntrastate["OFFICE_ID"] = locId;
                    // The internal and external layouts expect numeric totals, so they are zeroed.
                    // The daily layout leaves them empty.
                    if (!flag.Equals("DLS"))
                    {
                        // Columns such as Amendments and PAY_REF_ID are zeroed twice below, so the
                        // second write has no further effect.
                        drSummaryIntrastate["Activities"] = 0;
                        drSummaryIntrastate["Customers"] = 0;
                        drSummaryIntrastate["ACCOUNT_NBR"] = 0;
                        drSummaryIntrastate["Fleets"] = 0;
                        drSummaryIntrastate["Supplements"] = 0;
                        drSummaryIntrastate["WEB_USER"] = 0;
                        drSummaryIntrastate["Users"] = 0;
                        drSummaryIntrastate["SUP_NBR"] = 0;

                        // This replaces the label set above with 0 for the internal and external
                        // layouts.
                        drSummaryIntrastate["AppType"] = 0;
                        drSummaryIntrastate["TaxReturn"] = 0;
                        drSummaryIntrastate["Amendments"] = 0;
                        drSummaryIntrastate["Signons"] = 0;
                        drSummaryIntrastate["Invoices"] = 0;
                        drSummaryIntrastate["Payments"] = 0;

                        drSummaryIntrastate["FL_EXP_MM"] = 0;

                        drSummaryIntrastate["CrdAuthNo"] = 0;
                        drSummaryIntrastate["WebPayId"] = 0;
                        drSummaryIntrastate["FUEL_TYPE"] = 0;

                        drSummaryIntrastate["FL_EXP_CCYY"] = 0;
                        drSummaryIntrastate["PAY_REF_ID"] = 0;
                        drSummaryIntrastate["IP_ADDR"] = 0;
                        drSummaryIntrastate["TotUser"] = 0;

                        drSummaryIntrastate["Amendments"] = 0;
                        // CrdAmount, FIN_PAY_AMT_CAD, PAY_AMT and PaymentAmtUSD are set only on
                        // this path. Rows built with data leave them at the column default.
                        drSummaryIntrastate["CrdAmount"] = 0;
                        drSummaryIntrastate["FIN_PAY_AMT_CAD"] = 0;
                        drSummaryIntrastate["PAY_AMT"] = 0;

                        drSummaryIntrastate["PaymentAmtUSD"] = 0;
                        drSummaryIntrastate["PaymentAmtCAD"] = 0;
                        drSummaryIntrastate["WEB_PAY_UID"] = 0;
                        drSummaryIntrastate["PAY_REF_ID"] = 0;

                        drSummaryIntrastate["FINANCIAL_TRANS"] = 0;
                    }

                    // The markers are written directly here because the later copy loop requires
                    // isDataFound, which is always false on this path. Without these lines the
                    // empty section would never be flagged.
                    if (flag.Equals("DLS"))
                    {
                        drSummaryIntrastate["IsIrpFound"] = irpfound;
                        drSummaryIntrastate["IsIntrastateFound"] = intrafound;
                        drSummaryIntrastate["IsIftaFound"] = iftafound;
                        drSummaryIntrastate["isEntFound"] = entfound;
                        drSummaryIntrastate["isFtaxFound"] = ftaxfound;
                        drSummaryIntrastate["isPermitFound"] = permitfound;
                        drSummaryIntrastate["IsEntPermitFound"] = entpermitfound;
                    }

                    dt.Rows.Add(drSummaryIntrastate);

                    #endregion "Added row for output report datafound no"
                }
                // Delivery runs for every path above, including the no-data placeholder, so an
                // empty report is still exported.
                if (flag == "DLS")
                {

                    // "D", "E" and "P" all export a PDF. Printing additionally depends on
                    // ElectronicDeliveryType being "P", not on delType.
                    if (delType == "D" || delType == "E" || delType == "P")
                    {
                        // The folder and the timestamped name are rebuilt here, so any name from
                        // the fill stage is replaced for the daily PDF.
                        reportPath = ReportFolderPath.Enterprise.SummaryIntExtUserpdf;
                        string todaysdate = System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff");
                        // For example, the base name is "DailySummaryReport_" followed by a
                        // timestamp to the millisecond, before the user id and suffix are added.
                        outputFileName = reportPath + "DailySummaryReport_" + todaysdate;
                        // The returned file name includes the current user id, which separates
                        // exports made by different users.
                        targetDirectory = AppUtil.getReportFileName(outputFileName, CredentialFileSuffix.PDF, context.getUserId());

                        //Checking for Export Option 
                        if (!Directory.Exists(reportPath))
                        {
                            // The folder check runs after the name is built but before the export,
                            // which is when the file is written.
                            Directory.CreateDirectory(reportPath);
                        }
                        // Each row gets every found marker so that sections can be shown or hidden
                        // from any row. Markers are copied only when real data was found.
                        if (ds.Tables["Summary_Int_Ext_user"] != null && ds.Tables["Summary_Int_Ext_user"].Rows.Count > 0)
                        {
                            // For example, if one row was added for IRP and another for IFTA,
                            // after this loop both rows carry IsIrpFound and IsIftaFound.
                            foreach (DataRow dr in ds.Tables["Summary_Int_Ext_user"].Rows)
                            {
                                if (isDataFound && irpfound != string.Empty)
                                {
                                    dr["IsIrpFound"] = irpfound;
                                }
                                if (isDataFound && intrafound != string.Empty)
                                {
                                    dr["IsIntrastateFound"] = intrafound;
                                }
                                if (isDataFound && entpermitfound != string.Empty)
                                {
                                    dr["IsEntPermitFound"] = entpermitfound;
                                }
                                if (isDataFound && iftafound != string.Empty)
                                {
                                    dr["IsIftaFound"] = iftafound;
                                }
                                if (isDataFound && entfound != string.Empty)
                                {
                                    dr["isEntFound"] = entfound;
                                }
                                if (isDataFound && permitfound != string.Empty)
                                {
                                    dr["isPermitFound"] = permitfound;
                                }
                                if (isDataFound && ftaxfound != string.Empty)
                                {
                                    dr["isFtaxFound"] = ftaxfound;
                                }
                            }
                        }
                        IsPrintRequired = (ElectronicDeliveryType == "P" ? true : false);
                        // For the daily report the DataSet is passed a second time as the
                        // subreport source.
                        blnReportError = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.DailySummaryReport, ds, string.Empty, string.Empty, targetDirectory, IsPrintRequired, ExportFormatType.PortableDocFormat, ds, printer);
                        // Status messages are set only when printing is requested. A plain D or E
                        // export leaves message unchanged.
                        if (IsPrintRequired)
                        {
                            if (StringUtil.IsNotNull(printer))
                            {
                                // blnReportError drives the choice between the two messages shown
                                // after a print attempt.
                                if (blnReportError)
                                {
                                    message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.hdrDailySummaryReport);
                                }
                                else
                                {
                                    message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.hdrDailySummaryReport);
                                }
                            }
                            else
                            {
                                // Printing was requested but no printer was given. The error is
                                // added to a local collection and set as the message.
                                appError.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                                // The message text comes from the same application message that
                                // was added to the local error collection.
                                message = UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67).Message;
                            }
                        }
                    }

                    else if (delType == "X")
                    {
                        // For Excel output the path comes from the Excel writer, and no PDF is
                        // produced.
                        targetDirectory = gererateExcelDailySummaryReport(ds, fromDate, appType, locId, isDataFound, context);
                    }
                }
                else
                {
                    // The non-daily flags use the same three PDF codes.
                    if (delType == "D" || delType == "E" || delType == "P")
                    {
                        // The folder is reset to the same location used by the aggregated branch.
                        reportPath = ReportFolderPath.Enterprise.SummaryIntExtUserpdf;
                        string todaysdate = System.DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff");
                        // If the flag is neither "SIU" nor "SEU", outputFileName keeps the name
                        // set earlier. That earlier name is empty when the no-data branch ran.
                        if (flag == "SIU")
                            outputFileName = reportPath + "SummaryInternalReport" + todaysdate;
                        else if (flag == "SEU")
                            outputFileName = reportPath + "SummaryExternalReport" + todaysdate;
                        // The PDF file name combines the base name, the PDF suffix and the current
                        // user id. With the SIU flag it starts "SummaryInternalReport" directly
                        // followed by the timestamp, with no separator.
                        targetDirectory = AppUtil.getReportFileName(outputFileName, CredentialFileSuffix.PDF, context.getUserId());

                        //Checking for Export Option 
                        if (!Directory.Exists(reportPath))
                        {
                            // Created before the export, so the first run against a new folder can
                            // still write its file.
                            Directory.CreateDirectory(reportPath);
                        }
                        // As in the daily branch, printing follows ElectronicDeliveryType, not
                        // delType.
                        IsPrintRequired = (ElectronicDeliveryType == "P" ? true : false);
                        // The internal and external report has no subreport data, so null is
                        // passed for that argument.
                        blnReportError = AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.SummaryIntExtUser, ds, string.Empty, string.Empty, targetDirectory, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printer);
                        // itemdesc stays empty for any flag other than "SEU" or "SIU", so the
                        // formatted message then has an empty report description.
                        string itemdesc = string.Empty;
                        if (flag == "SEU")
                            itemdesc = AppResources.lblSummary4ExternalUser + " " + AppResources.hdrReports;
                        else if (flag == "SIU")
                            itemdesc = AppResources.lblSummary4InternalUser + " " + AppResources.hdrReports;

                        if (IsPrintRequired)
                        {
                            if (StringUtil.IsNotNull(printer))
                            {
                                if (blnReportError)
                                {
                                    message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), itemdesc);
                                }
                                else
                                {
                                    message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), itemdesc);
                                }
                            }
                            else
                            {
                                // As in the daily branch, a missing printer adds IRPPAY67 to the
                                // local collection and copies its text into message.
                                appError.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                                message = UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67).Message;
                            }
                        }
                    }
                    else if (delType == "X")
                    {
                        // The Excel path reuses outputFileName as built earlier. This branch does
                        // not add the user-id suffix that the PDF path gets.
                        targetDirectory = generateExcelSummaryIntExtUserReport(ds, outputFileName, flag, context);
                    }
                }
                // Logged only when the whole try body completes. A failure skips this line and
                // goes straight to the fatal log.
                logger.debug("Exiting EntGenerateReport.generateSummaryIntExtUser()");
            }
            catch (Exception ex)
            {
                // ex.ToString() includes the exception type and stack trace in the log entry,
                // while the rethrown message carries only ex.Message.
                logger.fatal("Exception in EntGenerateReport.generateSummaryIntExtUser():" + ex.ToString());
                // The new exception keeps the original as its inner exception, and its message is
                // the method name followed by the original message.
                throw new Exception("Exception in EntGenerateReport.generateSummaryIntExtUser():" + ex.Message, ex);
            }
            // Empty when delType matches none of the handled codes.
            return targetDirectory;
        }
    }   
}
