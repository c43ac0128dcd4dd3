/*
 * Builds permit PDF reports with Crystal Reports and writes a multi-section CSV file. Each report
 * method follows the same steps: build a timestamped destination name, make sure the folder
 * exists, and read the CrystalReport.xsd schema into an empty DataSet. It then adds one ReportInfo
 * header row and the detail rows, loads the .rpt template, binds the DataSet, exports to disk and
 * disposes the ReportDocument in finally. The shipping report gathers its data from services keyed
 * by the session context. The expired, reminder and stale-dated reports map rows from the first
 * table of a DataSet passed in by the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Web;
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitServiceLayer.Service;
using PermitUICOutbound.Service;
using System.IO;

using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        /// <summary>
        /// Builds the shipping document PDF for the permit and supplement held in the session
        /// context and returns the destination path. When fromReprint is true, the permit list
        /// holds only this supplement's permit number and the identical-permits count is printed as
        /// 1.
        /// </summary>
        public String generateShippingReport(SessionContext context, bool fromReprint)
        {
            logger.debug("Entering PermitReport.generateShippingReport()");

            /* To create a printable permit using Crystal Report on Temporary Data */
            String reportDestinationPath = ODOWConstants.ReportFolderPath.Permit.PrintPermitPdfPath;
            String reportDestinationFilePath = ODOWConstants.ReportFolderPath.Permit.ShippingReportPdfPath;
            // The name is the shipping folder path plus "OO_Shipping " and the current time as
            // day.month.year.hour.minute.second. Two calls within the same second therefore
            // produce the same base name.
            String reportDestinationFile = reportDestinationFilePath + "OO_Shipping " + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            // The upper-cased, trimmed user id is passed only while an HTTP request is active.
            // Outside a request an empty string is passed and context.UserId is not read.
            reportDestinationFile = AppUtil.getReportFileName(reportDestinationFile, Constants.CredentialFileSuffix.PDF, HttpContext.Current == null ? "" : context.UserId.ToUpper().Trim());

            // Created before the try so that the finally block can dispose it on every path,
            // including a failed load or export.
            ReportDocument rpt = new ReportDocument();
            try
            {
                if (!Directory.Exists(reportDestinationFilePath))
                {
                    // CreateDirectory also creates any missing parent folders, so the export below
                    // has a folder to write into.
                    Directory.CreateDirectory(reportDestinationFilePath);
                }

                // Get Permit
                int accountId = context.getPermitAccountNo();
                // Together these session values identify the permit and supplement. The month
                // value mm travels with them into each permit and supplement lookup.
                string cd = context.getPermitCd();
                short ccyy = context.getPermitCcYy();
                short suppNbr = context.getSupplementNbr();
                int seqNo = context.getPermitSupSeqNo();
                var permitNbr = context.getPermitNo();
                var qryPermitNbr = string.Empty;
                var mm = context.PermitMm;

                /* For Setting Permit Report details */
                DataSet dsPermitReport = new DataSet();
                // The schema path is resolved through the current request's Server.MapPath. The
                // batch reports below use AppUtil.getServerMapPathForAsync instead.
                dsPermitReport.ReadXmlSchema(HttpContext.Current.Server.MapPath("~/Permit Report/CrystalReport.xsd"));

                // Loads the permit as currently stored and the specific supplement being printed.
                var odPermit = odowServiceLocator.getPermitService().getPermitDto(accountId, cd, ccyy, seqNo,mm);
                var odSupplement = odowServiceLocator.getODSupplementService().getSupplement(accountId, cd, ccyy, seqNo, suppNbr,mm);

                // if printing from History
                if (odSupplement.SuppNbr != odPermit.SuppNbr)
                {
                    // The supplement's number differs from the permit's current one, so an older
                    // supplement is being printed. The permit DTO is rebuilt from that
                    // supplement's history record, so flags such as BilingualF and
                    // IdenticalPermits come from that version.
                    ODPermitHistDto odPermitHist = odowServiceLocator.getPermitService().getPermitHistDtoForEnq(odSupplement.AccountNbr,
                    odSupplement.PermitCode, odSupplement.PermitYear, odSupplement.SupplimentSeqNbr, odSupplement.PermitMm, odSupplement.SuppNbr);
                    odPermit = odowServiceLocator.getPermitService().convertToPermitDto(odPermitHist);
                }
                // The enterprise client found by account number supplies the legal and operating
                // names used further down.
                var eclDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(context.getPermitAccountNo());
                // Looked up by the base jurisdiction and the session permit code; it supplies the
                // English and French permit type names.
                var cdPermitTypes = odowServiceLocator.getCdPermitTypesService().getCdPermitTypesDtoCompleteStatus(ODOWSettings.BaseJuris, cd);

                // get Permit Nbr List for normal printing
                if ((StringUtil.equalsIgnoreCaseOr(context.IrpFunction.Trim().ToUpper(), new string[] { "RPT", "CPR", "HPT", "CPT" }) | fromReprint))
                {
                    // For the RPT, CPR, HPT and CPT functions, or for a reprint, only this
                    // supplement's permit number is listed. The condition uses the
                    // non-short-circuit |, so IrpFunction is trimmed even when fromReprint is
                    // true.
                    qryPermitNbr = odSupplement.PermitNbr;
                }
                else
                {
                    // Otherwise every permit that shares the requester number is listed, each by
                    // its supplement's permit number.
                    List<ODPermitDto> permits = odowServiceLocator.getPermitService().getPemitDtosByRequestNo(odPermit.RequesterNbr);
                    // The loop runs from 1 so that i == permits.Count marks the last entry; items
                    // are read at index i - 1.
                    for (int i = 1; i <= permits.Count; i++)
                    {
                        var odSupplement1 = odowServiceLocator.getODSupplementService().getSupplement(permits[i - 1].AccountNbr, permits[i - 1].PermitCD, permits[i - 1].PermitCCYY, permits[i - 1].SeqNbr, permits[i - 1].SuppNbr, permits[i - 1].PermitMm);
                        // The separator is skipped for the last item. For three permits with
                        // numbers A, B and C this builds "A, B, C". An empty permits list leaves
                        // the string empty.
                        qryPermitNbr += odSupplement1.PermitNbr + (permits.Count == i ? string.Empty : ", ");
                    }
                }

                McsPermitAddrDto mailingAddr = null;
                // When the service-provider mailing flag is YES, the address comes from the
                // enterprise customer record with the permit's mailing address UID, converted to a
                // McsPermitAddrDto.
                if (odPermit.SrvcProviderMailingAddF == Constants.YES)
                {
                    var mcsClientAdd = PermitUICFactory.getEntCustomerService().getMcsClientAddByUid(odPermit.MailingAddrUid);
                    mailingAddr = odowServiceLocator.getMcsPermitAddrService().convertToMcsPermitAddrDto(mcsClientAdd);
                }
                else
                {
                    // Otherwise the account's own permit addresses are searched: first for the
                    // permit's mailing UID, then for the first address of type "P".
                    List<McsPermitAddrDto> mcsPermitAddrDtos = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtosByAccountNbr(context.getPermitAccountNo());
                    //default
                    mailingAddr = mcsPermitAddrDtos.Find(a => a.AddrUid == odPermit.MailingAddrUid);
                    if (mailingAddr == null)
                    {
                        // Find returns null when nothing matches. If neither search succeeds,
                        // mailingAddr stays null and the Add1 to Add3 columns are left unset.
                        mailingAddr = mcsPermitAddrDtos.Find(a => a.AddrTypeInd.Trim() == "P");
                    }
                }

                /* Both Info required for each pages */
                DataTable reportInfoTable = dsPermitReport.Tables["ReportInfo"];
                // A single ReportInfo row supplies the page headers. When BilingualF is YES, each
                // header is the English setting, then " / ", then the French setting.
                DataRow dr0 = reportInfoTable.NewRow();
                dr0["Header1"] = ODOWSettings.Header3 + (odPermit.BilingualF == Constants.YES ? " / " + ODOWSettings.Header3_Fr : string.Empty);
                dr0["Header2"] = ODOWSettings.ReportSubHeader + (odPermit.BilingualF == Constants.YES ? " / " + ODOWSettings.ReportSubHeader_Fr : string.Empty);
                dr0["Header3"] = ODOWSettings.Header2 + (odPermit.BilingualF == Constants.YES ? " / " + ODOWSettings.Header2_FR : string.Empty);
                reportInfoTable.Rows.Add(dr0);

                // The report uses exactly one ShippingInfo row, filled field by field and added
                // after the comment text is built.
                DataTable shippingInfoTable = dsPermitReport.Tables[PermitCRTables.ShippingInfo];
                DataRow dr = shippingInfoTable.NewRow();

                dr["AccountNo"] = accountId;

                dr["LegalName"] = eclDto.bussClient.BussName;
                // The issuing clerk shown is the user who last updated the supplement.
                dr["IssuingClerk"] = odSupplement.LastUpdUserId;
                dr["OperatingAs"] = eclDto.bussClient.dbaName;
                dr["ApplicationNo"] = odSupplement.ApplicationNbr;
                // The bilingual pattern is the same as the headers: English name, " / ", then
                // French name when BilingualF is YES.
                dr["PermitType"] = cdPermitTypes.PermitName + (odPermit.BilingualF == Constants.YES ? " / " + cdPermitTypes.PermitNameFr : string.Empty);
                dr["ReportTitle"] = "SHIPPING DOCUMENT" + (odPermit.BilingualF == Constants.YES ? " / DOCUMENT D'EXPÉDITION" : string.Empty); ;

                if (fromReprint)
                {
                    // A reprint always shows one copy, whatever IdenticalPermits holds.
                    dr["NoIfIdenticalPermits"] = "1";
                }
                else
                {
                    dr["NoIfIdenticalPermits"] = odPermit.IdenticalPermits.ToString();
                }

                // This is the number list built earlier: either the single supplement number or
                // the comma-joined request list.
                dr["PermitNoList"] = qryPermitNbr;

                // Shipping Addr Set
                if (mailingAddr != null)
                {
                    // The jurisdiction name, followed by two spaces, goes between the city and the
                    // formatted zip. If the code is unknown, the country part is empty. For city
                    // X, a jurisdiction named Y and zip Z, Add3 becomes "X, Y  Z" (or "X, Z" when
                    // no jurisdiction is found).
                    var juris = GenServiceFactory.getJurisdictionService().getJurisDtoByJurisCode(mailingAddr.Jur.Trim());
                    string country = (juris != null ? juris.Jurisdiction.Trim() + "  " : string.Empty);

                    dr["Add1"] = mailingAddr.AddrLine1;
                    dr["Add2"] = mailingAddr.AddrLine2;
                    dr["Add3"] = mailingAddr.City + ", " + country + AppUtil.convertZipCode(mailingAddr.Zip, mailingAddr.Jur.Trim(), "None");
                }

                dr["IsBilingual"] = odPermit.BilingualF;

                dr["DeliveryMethodCd"] = odSupplement.DeliveryMethod;
                // The delivery method is stored both as its raw code and as the ODELVMTH
                // code-table description in the user's preferred language.
                dr["DeliveryMethod"] = GenServiceFactory.getCodeTableService().getCodeTableDescNew("ODELVMTH", odSupplement.DeliveryMethod, context.UserLanguagePref);
                dr["CourierName"] = odSupplement.CourierN;

                dr["CourierAccountNo"] = odSupplement.CourierAcctNbr;
                // " extension " and the extension value are appended even when the extension is
                // empty.
                dr["CourierPhoneNo"] = AppUtil.convertPhoneNo(odSupplement.CourierPhone) + " extension " + odSupplement.CourierPhoneExt;
                dr["PickUpLocation"] = odSupplement.PickupLocation;

                string comment = string.Empty;
                // Reads the BILLING comments attached to this supplement.
                List<CommentDtoVO> listArch = GenServiceFactory.getCommentService().getCommentVOList(odSupplement.AccountNbr, odSupplement.PermitYear, odSupplement.getSupplimentSeqNbr(),
                    odSupplement.SuppNbr, odSupplement.PermitNbr, context.PermitCd, "BILLING", odSupplement.PermitMm);

                if (listArch.Count > 0)
                {
                    // Each distinct author is looked up once, and only comments by users of type
                    // "W" are kept. Comments are HTML-encoded and joined with "\n", grouped by
                    // author in order of first appearance. For example, W-user comments "a<b" and
                    // "c" give "a&lt;b\nc".
                    foreach (var userId in listArch.Select(a => a.LastUpdUserid).Distinct().ToList())
                    {
                        if (GenServiceFactory.getMvUserService().getMvUserDto(userId).UserType == "W")
                            listArch.Where(a => StringUtil.equalsIgnoreCase(a.LastUpdUserid, userId)).ToList().ForEach(a => comment = comment + (comment != "" ? "\n" : "") + HttpUtility.HtmlEncode(a.CommentTxt));
                    }
                }

                // An empty comment list, or one with no type "W" authors, leaves Comment as an
                // empty string.
                dr["Comment"] = comment;
                shippingInfoTable.Rows.Add(dr);

                // The template is loaded only after the DataSet is fully built. Each subreport is
                // bound to the same DataSet, because binding the main report alone does not feed
                // its subreports.
                rpt.Load(ODOWConstants.Urls.CrystalReports.ShippingReport);
                foreach (ReportDocument subReport in rpt.Subreports)
                {
                    subReport.SetDataSource(dsPermitReport);
                }

                rpt.SetDataSource(dsPermitReport);
                // Unlike the batch reports, the export goes through AppUtil.reportExportToDisk
                // with ExportFormatType.NoFormat rather than a direct PDF ExportToDisk call.
                AppUtil.reportExportToDisk(rpt, reportDestinationFile, ExportFormatType.NoFormat);
            }
            catch (Exception e)
            {
                // The full exception is logged, then rethrown wrapped with the method name; the
                // original stays as InnerException and the finally block still disposes the
                // report.
                logger.fatal("Exception in PermitReport.generateShippingReport():" + e);
                throw new Exception("Exception in PermitReport.generateShippingReport():" + e.Message, e);
            }
            finally
            {
                AppUtil.reportDispose(rpt);
            }

            logger.debug("Exiting PermitReport.generateShippingReport()");
            // The path is returned only when the export did not throw.
            return reportDestinationFile;
        }

        /// <summary>
        /// Writes the sections in a fixed order: header rows, search criteria, group tables, then
        /// data tables, with blank lines between them. The precondition is that
        /// noOfcolumnsinsearchCriteriaTable is non-zero whenever the criteria table has more than
        /// one column, because it is used as a modulus.
        /// </summary>
        public void generateCSVFile(List<DataTable> listOfDataTables, DataTable HeaderTable, DataTable searchCriteriaTable, int noOfcolumnsinsearchCriteriaTable, List<DataTable> groupTables, string mergedFilePath, bool writeTableCoumn)
        {
            // The append argument is false, so an existing file at mergedFilePath is overwritten.
            StreamWriter sw = new StreamWriter(mergedFilePath, false);

            // Counts data tables as they are written, so the last one can be recognised for the
            // optional column-name line.
            int count = 0;

            foreach (DataRow dr in HeaderTable.Rows)
            {
                // Column 0 is indented by four commas and followed by a comma, so columns 0 and 1
                // share a line. Columns 2 to 4 are each indented by five commas on their own line.
                // For values A to E one row writes ",,,,A,B", then ",,,,,C", ",,,,,D" and ",,,,,E"
                // on separate lines, then a blank line.
                for (int outer = 0; outer < HeaderTable.Columns.Count; outer++)
                {
                    if (outer == 0)
                        sw.Write(",,,,");
                    else if (outer == 2 || outer == 3 || outer == 4)
                        sw.Write(",,,,,");

                    // A DBNull cell writes nothing, but its indent and line break are still
                    // written, so the layout is kept.
                    if (!Convert.IsDBNull(dr[outer]))
                    {
                        sw.Write(dr[outer].ToString());
                    }

                    if (outer < HeaderTable.Columns.Count - 1 && outer == 0)
                    {
                        sw.Write(",");
                    }
                    else
                    {
                        sw.Write(sw.NewLine);
                    }
                }
                sw.Write(sw.NewLine);
            }

            foreach (DataRow dr in searchCriteriaTable.Rows)
            {
                // Each non-null value is followed by its own comma. Columns are separated by a
                // further comma, and a line break is used instead at every multiple of the given
                // column count. With a count of 2 and values a, b, c, d this writes "a,,b," then
                // "c,,d,", followed by two blank lines.
                for (int i = 0; i < searchCriteriaTable.Columns.Count; i++)
                {
                    if (i != 0)
                    {
                        if (i % noOfcolumnsinsearchCriteriaTable == 0)
                        {
                            sw.Write(sw.NewLine);
                        }
                        else
                        {
                            sw.Write(",");
                        }
                    }
                    if (!Convert.IsDBNull(dr[i]))
                    {
                        // A DBNull value writes neither the value nor its trailing comma, so later
                        // values on that line shift left by one column.
                        sw.Write(dr[i].ToString() + ",");
                    }
                }
                sw.Write(sw.NewLine);
                sw.Write(sw.NewLine);
            }

            for (int groupIndex = 0; groupIndex < groupTables.Count; groupIndex++)
            {
                int currentGroupColumnCount = groupTables[groupIndex].Columns.Count;
                // Column names are written only before odd-indexed groups (1, 3, 5 and so on);
                // group 0 and other even groups start directly with data.
                if (groupIndex != 0 && groupIndex % 2 != 0)
                {
                    for (int j = 0; j < currentGroupColumnCount; j++)
                    {
                        sw.Write(groupTables[groupIndex].Columns[j]);
                        if (j < currentGroupColumnCount - 1)
                        {
                            // Group columns are separated by ",,", so each value is followed by an
                            // empty CSV column.
                            sw.Write(",,");
                        }
                    }
                    sw.Write(sw.NewLine);
                }

                foreach (DataRow dr in groupTables[groupIndex].Rows)
                {
                    for (int j = 0; j < currentGroupColumnCount; j++)
                    {
                        if (!Convert.IsDBNull(dr[j]))
                        {
                            sw.Write(dr[j].ToString());
                        }
                        if (j < currentGroupColumnCount - 1)
                        {
                            sw.Write(",,");
                        }
                    }
                    sw.Write(sw.NewLine);
                }
                // A blank line follows each group, even one with no rows.
                sw.Write(sw.NewLine);
            }

            foreach (DataTable table in listOfDataTables)
            {
                count++;
                int TotalColumnCount = table.Columns.Count;
                // Column names are written only above the last data table, and only when
                // writeTableCoumn is true.
                if (writeTableCoumn && count == listOfDataTables.Count)
                {
                    for (int j = 0; j < TotalColumnCount; j++)
                    {
                        sw.Write(table.Columns[j]);
                        if (j < TotalColumnCount - 1)
                        {
                            sw.Write(",");
                        }
                    }
                    sw.Write(sw.NewLine);
                }

                foreach (DataRow dr in table.Rows)
                {
                    for (int j = 0; j < TotalColumnCount; j++)
                    {
                        // When writeTableCoumn is false, a DBNull cell becomes "0%" in
                        // ALL_DATA_PERC, stays blank in DailyProdRevenue and becomes "0"
                        // elsewhere. When it is true, the cell stays blank.
                        if (!Convert.IsDBNull(dr[j]))
                        {
                            sw.Write(dr[j].ToString());
                        }
                        else if (!writeTableCoumn)
                        {
                            if (table.TableName == "ALL_DATA_PERC")
                                sw.Write("0%");
                            else if (table.TableName == "DailyProdRevenue")
                            { }
                            else
                                sw.Write("0");
                        }
                        if (j < TotalColumnCount - 1)
                        {
                            sw.Write(",");
                        }
                    }

                    sw.Write(sw.NewLine);
                }
                // Two blank lines follow each data table.
                sw.Write(sw.NewLine);
                sw.Write(sw.NewLine);
            }

            // Closing flushes the buffered output to the file.
            sw.Close();
        }

        /// <summary>
        /// Builds the expired-permit PDF from the first table of expiredDS and returns its path.
        /// The run date printed comes from processDate, but the file name uses the current clock.
        /// </summary>
        public String generateExpiredPermitReport(SessionContext context, DateTime processDate, DataSet expiredDS)
        {
            logger.debug("Entering PermitReport.generateExpiredPermitReport()");

            /* To create a printable permit using Crystal Report on Temporary Data */
            string reportDestinationPath = ODOWConstants.ReportFolderPath.Permit.ExpiredPermitReportPath;
            // The name carries the current time as year.month.day_hour.minute.second, in the
            // opposite date order to the shipping and stale-dated names.
            string reportDestinationFile = reportDestinationPath + "Expired_Permit_" + DateTime.Now.ToString("yyyy.MM.dd") + "_" + DateTime.Now.ToString("HH.mm.ss");
            reportDestinationFile = AppUtil.getReportFileName(reportDestinationFile, Constants.CredentialFileSuffix.PDF, HttpContext.Current == null ? "" : context.UserId.ToUpper().Trim());

            ReportDocument rpt = new ReportDocument();
            try
            {
                if (!Directory.Exists(reportDestinationPath))
                {
                    Directory.CreateDirectory(reportDestinationPath);
                }

                /* For Setting Permit Report details */
                DataSet dsPermitReport = new DataSet();
                // The schema path is resolved through AppUtil.getServerMapPathForAsync rather than
                // the request's Server.MapPath.
                dsPermitReport.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));
                DataTable reportInfoTable = dsPermitReport.Tables["ReportInfo"];
                DataRow dr0 = reportInfoTable.NewRow();
                dr0["Header1"] = ODOWSettings.Header3;
                dr0["Header2"] = ODOWSettings.ReportSubHeader;
                // These batch headers are English only. RunDate uses only the date part of
                // processDate.
                dr0["Header3"] = ODOWSettings.ReportSubMostHeader;

                dr0["RunDate"] = StringUtil.DateToString(processDate.Date);
                reportInfoTable.Rows.Add(dr0);

                DataTable permitInfoTable = dsPermitReport.Tables["PermitInfo"];
                DataRow drsba = null;

                // When the input table is empty, one all-empty PermitInfo row is added, so the
                // report still gets a detail row instead of none.
                if (expiredDS.Tables[0].Rows.Count == 0)
                {
                    drsba = permitInfoTable.NewRow();
                    permitInfoTable.Rows.Add(drsba);
                }

                foreach (DataRow eachRow in expiredDS.Tables[0].Rows)
                {
                    drsba = permitInfoTable.NewRow();
                    // BUS_NAME is placed in Key1 and APPLICATION_NBR in Key2; all text values are
                    // trimmed.
                    drsba["AccountNbr"] = eachRow["ACCOUNT_NBR"].ToString().Trim();
                    drsba["Key1"] = eachRow["BUS_NAME"].ToString().Trim();
                    drsba["Key2"] = eachRow["APPLICATION_NBR"].ToString().Trim();
                    drsba["PermitNbr"] = eachRow["PERMIT_NBR"].ToString().Trim();
                    var permitFullName = string.Empty;
                    // The raw, untrimmed permit code is looked up in PermitServiceUtil.PermitType.
                    // The full name is used when found, otherwise the code itself, and the result
                    // is trimmed either way.
                    drsba["PermitType"] = (PermitServiceUtil.PermitType.TryGetValue(eachRow["PERMIT_CD"].ToString(), out permitFullName) ? permitFullName : eachRow["PERMIT_CD"].ToString()).Trim();
                    drsba["PermitEffDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(eachRow["PERMIT_EFF_DT"]));
                    // The expiry date is the first non-null of PERMIT_EXP_DT3, PERMIT_EXP_DT2 and
                    // PERMIT_EXP_DT. For example, when DT3 is null and DT2 is set, DT2 is printed.
                    drsba["PermitExpDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime((eachRow["PERMIT_EXP_DT3"] == DBNull.Value ? (eachRow["PERMIT_EXP_DT2"] == DBNull.Value ? eachRow["PERMIT_EXP_DT"] : eachRow["PERMIT_EXP_DT2"]) : eachRow["PERMIT_EXP_DT3"])));

                    permitInfoTable.Rows.Add(drsba);
                }

                rpt.Load(ODOWConstants.Urls.CrystalReports.ExpiredPermitBatchProcess);
                rpt.SetDataSource(dsPermitReport);
                // The batch reports export straight to PDF through the report document itself.
                rpt.ExportToDisk(ExportFormatType.PortableDocFormat, reportDestinationFile);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitReport.generateExpiredPermitReport():" + e);
                throw new Exception("Exception in PermitReport.generateExpiredPermitReport():" + e.Message, e);
            }
            finally
            {
                AppUtil.reportDispose(rpt);
            }

            logger.debug("Exiting PermitReport.generateExpiredPermitReport()");
            return reportDestinationFile;
        }

        /// <summary>
        /// Builds the expiration reminder notice PDF from the first table of expirationDS. No path
        /// is returned, so callers must locate the file themselves.
        /// </summary>
        public void generateExpirationReminderReport(SessionContext context, DateTime processDate, DataSet expirationDS)
        {
            logger.debug("Entering PermitReport.generateExpirationReminderReport()");

            /* To create a printable permit using Crystal Report on Temporary Data */
            string reportDestinationPath = ODOWConstants.ReportFolderPath.Permit.ExpirationReminderNoticeReportPath;
            // Unlike the other reports, this file name is stamped with processDate rather than the
            // current clock.
            string reportDestinationFile = reportDestinationPath + "Expiration_Reminder_Notice_" + processDate.ToString("yyyy.MM.dd") + "_" + processDate.ToString("HH.mm.ss");
            reportDestinationFile = AppUtil.getReportFileName(reportDestinationFile, Constants.CredentialFileSuffix.PDF, HttpContext.Current == null ? "" : context.UserId.ToUpper().Trim());

            ReportDocument rpt = new ReportDocument();
            try
            {
                if (!Directory.Exists(reportDestinationPath))
                {
                    Directory.CreateDirectory(reportDestinationPath);
                }

                /* For Setting Permit Report details */
                DataSet dsPermitReport = new DataSet();
                dsPermitReport.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));
                DataTable reportInfoTable = dsPermitReport.Tables["ReportInfo"];
                DataRow dr0 = reportInfoTable.NewRow();
                dr0["Header1"] = ODOWSettings.Header3;
                dr0["Header2"] = ODOWSettings.ReportSubHeader;
                dr0["Header3"] = ODOWSettings.ReportSubMostHeader;

                dr0["RunDate"] = StringUtil.DateToString(processDate.Date);
                reportInfoTable.Rows.Add(dr0);

                DataTable permitInfoTable = dsPermitReport.Tables["PermitInfo"];
                DataRow drsba = null;

                // The blank placeholder row is added only when the input is empty. If the input
                // has rows but the filter below rejects all of them, PermitInfo ends up with no
                // rows.
                if (expirationDS.Tables[0].Rows.Count == 0)
                {
                    drsba = permitInfoTable.NewRow();
                    permitInfoTable.Rows.Add(drsba);
                }

                foreach (DataRow eachRow in expirationDS.Tables[0].Rows)
                {
                    // A row is kept only when the first two characters of its permit code match
                    // AN, PR or SV and the full code is not in
                    // EXPIRATION_REMINDER_NOT_ALLOW_PERMITS. A code shorter than two characters
                    // makes Substring throw, which is logged and rethrown below.
                    if (StringUtil.equalsIgnoreCaseOr(eachRow["PERMIT_CD"].ToString().Substring(0, 2), new string[] { "AN", "PR", "SV" }) && !StringUtil.equalsIgnoreCaseOr(eachRow["PERMIT_CD"].ToString(), ODOWConstants.EXPIRATION_REMINDER_NOT_ALLOW_PERMITS))
                    {
                        drsba = permitInfoTable.NewRow();
                        drsba["AccountNbr"] = eachRow["ACCOUNT_NBR"].ToString().Trim();
                        drsba["Key1"] = eachRow["BUS_NAME"].ToString().Trim();
                        drsba["Key2"] = eachRow["APPLICATION_NBR"].ToString().Trim();
                        drsba["PermitNbr"] = eachRow["PERMIT_NBR"].ToString().Trim();
                        var permitFullName = string.Empty;
                        drsba["PermitType"] = (PermitServiceUtil.PermitType.TryGetValue(eachRow["PERMIT_CD"].ToString(), out permitFullName) ? permitFullName : eachRow["PERMIT_CD"].ToString()).Trim();
                        drsba["PermitEffDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(eachRow["PERMIT_EFF_DT"]));
                        // The expiry date uses the same DT3, DT2, DT fallback order as the
                        // expired-permit report.
                        drsba["PermitExpDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime((eachRow["PERMIT_EXP_DT3"] == DBNull.Value ? (eachRow["PERMIT_EXP_DT2"] == DBNull.Value ? eachRow["PERMIT_EXP_DT"] : eachRow["PERMIT_EXP_DT2"]) : eachRow["PERMIT_EXP_DT3"])));

                        permitInfoTable.Rows.Add(drsba);
                    }
                }

                rpt.Load(ODOWConstants.Urls.CrystalReports.ExpirationReminderNoticeReport);
                rpt.SetDataSource(dsPermitReport);
                rpt.ExportToDisk(ExportFormatType.PortableDocFormat, reportDestinationFile);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitReport.generateExpirationReminderReport():" + e);
                throw new Exception("Exception in PermitReport.generateExpirationReminderReport():" + e.Message, e);
            }
            finally
            {
                AppUtil.reportDispose(rpt);
            }

            logger.debug("Exiting PermitReport.generateExpirationReminderReport()");
        }


        /// <summary>
        /// Builds the stale-dated permit PDF from the first table of staleDatedDS and returns its
        /// path, following the same steps as the expired-permit report.
        /// </summary>
        public String generateStaleDatedPermitReport(SessionContext context, DateTime processDate, DataSet staleDatedDS)
        {
            logger.debug("Entering PermitReport.generateStaleDatedPermitReport()");

            /* To create a printable permit using Crystal Report on Temporary Data */
            string reportDestinationPath = ODOWConstants.ReportFolderPath.Permit.StaleDatedPermitReportPath;
            // The name uses the shipping-report timestamp format:
            // day.month.year.hour.minute.second from the current clock.
            string reportDestinationFile = reportDestinationPath + "Stale_Dated_Permit " + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            reportDestinationFile = AppUtil.getReportFileName(reportDestinationFile, Constants.CredentialFileSuffix.PDF, HttpContext.Current == null ? "" : context.UserId.ToUpper().Trim());

            ReportDocument rpt = new ReportDocument();
            try
            {
                if (!Directory.Exists(reportDestinationPath))
                {
                    Directory.CreateDirectory(reportDestinationPath);
                }

                /* For Setting Permit Report details */
                DataSet dsPermitReport = new DataSet();
                dsPermitReport.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Permit Report/CrystalReport.xsd"));
                DataTable reportInfoTable = dsPermitReport.Tables["ReportInfo"];
                DataRow dr0 = reportInfoTable.NewRow();
                dr0["Header1"] = ODOWSettings.Header3;
                dr0["Header2"] = ODOWSettings.ReportSubHeader;
                dr0["Header3"] = ODOWSettings.ReportSubMostHeader;

                dr0["RunDate"] = StringUtil.DateToString(processDate.Date);
                reportInfoTable.Rows.Add(dr0);

                DataTable permitInfoTable = dsPermitReport.Tables["PermitInfo"];
                DataRow drsba = null;

                // As in the other batch reports, an empty input produces one empty PermitInfo row.
                if (staleDatedDS.Tables[0].Rows.Count == 0)
                {
                    drsba = permitInfoTable.NewRow();
                    permitInfoTable.Rows.Add(drsba);
                }

                foreach (DataRow eachRow in staleDatedDS.Tables[0].Rows)
                {
                    drsba = permitInfoTable.NewRow();
                    drsba["AccountNbr"] = eachRow["ACCOUNT_NBR"].ToString().Trim();
                    drsba["Key1"] = eachRow["BUS_NAME"].ToString().Trim();
                    drsba["Key2"] = eachRow["APPLICATION_NBR"].ToString().Trim();
                    drsba["PermitNbr"] = eachRow["PERMIT_NBR"].ToString().Trim();
                    var permitFullName = string.Empty;
                    drsba["PermitType"] = (PermitServiceUtil.PermitType.TryGetValue(eachRow["PERMIT_CD"].ToString(), out permitFullName) ? permitFullName : eachRow["PERMIT_CD"].ToString()).Trim();
                    drsba["PermitEffDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(eachRow["PERMIT_EFF_DT"]));
                    // Only PERMIT_EXP_DT is consulted here, with no DT3 or DT2 fallback. A null
                    // date prints as an empty string, while PermitEffDt has no such null check.
                    drsba["PermitExpDt"] = (eachRow["PERMIT_EXP_DT"] == DBNull.Value ? "" : StringUtil.DateToString(StringUtil.ConvertToDateTime(eachRow["PERMIT_EXP_DT"])));

                    permitInfoTable.Rows.Add(drsba);
                }

                rpt.Load(ODOWConstants.Urls.CrystalReports.StaleDatedPermitBatchProcess);
                rpt.SetDataSource(dsPermitReport);
                rpt.ExportToDisk(ExportFormatType.PortableDocFormat, reportDestinationFile);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PermitReport.generateStaleDatedPermitReport():" + e);
                throw new Exception("Exception in PermitReport.generateStaleDatedPermitReport():" + e.Message, e);
            }
            finally
            {
                AppUtil.reportDispose(rpt);
            }

            logger.debug("Exiting PermitReport.generateStaleDatedPermitReport()");
            // The path is returned only when the export did not throw.
            return reportDestinationFile;
        }
    }
}
