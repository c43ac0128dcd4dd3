/*
 * Builds an audit mileage report as an Excel sheet from a DataSet, saves it under a name made from
 * fileName, the XLS suffix and userId, and returns that path. A fixed header block is written
 * first: the print date, centred title lines and the listing title. If the FleetInfo table has
 * rows, one block is written per fleet row, with the rows grouped and ordered by their FleetExpDt
 * text. Otherwise a single block of labels with no values is written. Each fleet block joins
 * AccountInfo, JurInfo, VehicleInfo and TotalInfo rows to the fleet through its Key1 value. One
 * rowIndex counter, advanced by every section, decides where each line lands, and the workbook is
 * saved only after every row is written.
 */
#nullable disable
using Ionic.Zip;
using NPOI.SS.Util;
using System;
using System.Data;
using System.Linq;
using static ExcelUtility.Excel.BaseExcelFileUtility;
using Constants = Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the path from appUtil.getReportFileName, which saveFile writes at the end of the
        /// try block. When FleetInfo has rows, the AccountInfo, JurInfo, VehicleInfo and TotalInfo
        /// tables are also read by name. If one of them is absent from ds, the indexer yields null
        /// and the next Select call throws. The catch block turns any exception raised inside the
        /// try into a new Exception that keeps the original as its inner exception.
        /// </summary>
        private string generateExcelAuditMileageReport(string fileName, DataSet ds, string userId)
        {
            // This entry log pairs with the ending log before the return. The ending message
            // appears only on success, because the catch block rethrows.
            logger.debug("Entering GenerateReport.generateExcelAuditMileageReport()");
            Utility.Standard.Util.AppErrors errors = new Utility.Standard.Util.AppErrors();
            string filePath = string.Empty;
            // The path is computed before the try block, so an exception from getReportFileName
            // reaches the caller without being logged or wrapped here. An empty userId is passed
            // as an empty string, and any other value is passed unchanged.
            filePath = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.XLS, userId == string.Empty ? "" : userId);
            try
            {
                // One ExcelFileUtility instance holds the whole sheet. Every later getCell,
                // setCellValue, merge and style call acts on it, and saveFile writes it to disk at
                // the end.
                Utility.Standard.Util.ExcelFileUtility excelUtil = new Utility.Standard.Util.ExcelFileUtility(Utility.Standard.Resources.AppResources.hdrAuditApportionedVehListng);
                excelUtil.InitializeSheet(Utility.Standard.Resources.AppResources.hdrAuditApportionedVehListng, true);
                // Three alignment formats and three fonts are built once and reused for every
                // cell. Labels mostly use boldFont right-aligned, values use normFont
                // left-aligned, and the centred title lines use boldFontBig with cellFormatCenter,
                // the only format whose DataFormat is set to String.
                CustomCellFormat cellFormatLeftVCenter = new CustomCellFormat();
                cellFormatLeftVCenter.HAlignment = HAlign.Left;
                cellFormatLeftVCenter.VAlignment = VAlign.Center;
                CustomCellFormat cellFormatRightVCenter = new CustomCellFormat();
                cellFormatRightVCenter.HAlignment = HAlign.Right;
                cellFormatRightVCenter.VAlignment = VAlign.Center;
                CustomCellFormat cellFormatCenter = new CustomCellFormat();
                cellFormatCenter.HAlignment = HAlign.Center;
                cellFormatCenter.VAlignment = VAlign.Center;
                cellFormatCenter.DataFormat = CellDataFormat.String;
                CustomFont boldFont = new CustomFont();
                boldFont.Bold = true;
                boldFont.FontName = "Arial";
                boldFont.FontSize = 10;
                CustomFont normFont = new CustomFont();
                normFont.Bold = false;
                normFont.FontName = "Arial";
                normFont.FontSize = 10;
                CustomFont boldFontBig = new CustomFont();
                boldFontBig.Bold = true;
                boldFontBig.FontName = "Arial";
                boldFontBig.FontSize = 11;
                // Seven columns, 0 to 6, are sized here, and every merge in the sheet stays inside
                // that range. Title lines span all seven columns, while value and total cells are
                // merged in pairs such as 1–2, 5–6, 0–1 or 4–5.
                excelUtil.setColumnWidth(0, 30);
                excelUtil.setColumnWidth(1, 15);
                excelUtil.setColumnWidth(2, 15);
                excelUtil.setColumnWidth(3, 20);
                excelUtil.setColumnWidth(4, 30);
                excelUtil.setColumnWidth(5, 20);
                excelUtil.setColumnWidth(6, 20);
                // Tracing the header: the date sits on row 1, the four centred lines on rows 3 to
                // 6 and the listing title on row 8. rowIndex then reaches 10, so the first block's
                // first label row is 11.
                int rowIndex = 1;
                // Each cell is written as getCell, then setCellValue, then a style call, so the
                // value and style land on whichever cell the last getCell chose. Reordering these
                // calls would put text or style on the wrong cell.
                excelUtil.getCell(rowIndex, 5);
                // The date label and colon are joined before Trim and ToUpper, so spaces around
                // the joined text are dropped and the whole label is upper-cased. It goes in
                // column 5, with the value in column 6.
                excelUtil.setCellValue((Utility.Standard.Resources.AppResources.lblDate + Utility.Standard.Resources.AppResources.lblcolon).Trim().ToUpper());
                excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                excelUtil.getCell(rowIndex, 6);
                // DateTime.Now is the server's local time, formatted by StringUtil.DateToString.
                // The printed date is therefore the generation time, not any date taken from ds.
                excelUtil.setCellValue(Utility.Standard.Util.StringUtil.DateToString(DateTime.Now));
                excelUtil.setCellStyle(normFont, cellFormatLeftVCenter);
                rowIndex = rowIndex + 2;
                excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblsynevel);
                // The text is written into column 0 before the merge, so the top-left cell of the
                // merged range 0–6 holds it. The style is then applied to the whole region that
                // mergeCell returns.
                CellRangeAddress region = excelUtil.mergeCell(rowIndex, 0, rowIndex, 6);
                excelUtil.setCellStyleToMergedCell(region, boldFontBig, cellFormatCenter);

                // The next three centred lines are literal strings rather than resources, each
                // written and merged across columns 0 to 6 in the same way as the line above.
                rowIndex++;
                excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue("AUDIT SERVICES");
                region = excelUtil.mergeCell(rowIndex, 0, rowIndex, 6);
                excelUtil.setCellStyleToMergedCell(region, boldFontBig, cellFormatCenter);

                rowIndex++;
                excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue("PO BOX 100000, SAMPLETOWN XX 00000-0000");
                region = excelUtil.mergeCell(rowIndex, 0, rowIndex, 6);
                excelUtil.setCellStyleToMergedCell(region, boldFontBig, cellFormatCenter);

                rowIndex++;
                excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue("TEL: (555) 555-0100, FAX: (555) 555-0101");
                region = excelUtil.mergeCell(rowIndex, 0, rowIndex, 6);
                excelUtil.setCellStyleToMergedCell(region, boldFontBig, cellFormatCenter);

                // Stepping two rows leaves one blank row before the listing title. The title joins
                // lblAudit and hdrJurDistFeeListing with a space.
                rowIndex = rowIndex + 2;
                excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblAudit + " " + Utility.Standard.Resources.AppResources.hdrJurDistFeeListing);
                region = excelUtil.mergeCell(rowIndex, 0, rowIndex, 6);
                excelUtil.setCellStyleToMergedCell(region, boldFontBig, cellFormatCenter);

                // This two-row step leaves another blank row. Both branches below begin with
                // rowIndex++, so their first label row is one further down, for example row 11
                // after a header ending on 10.
                rowIndex = rowIndex + 2;
                // A missing FleetInfo table and an empty one both take the else branch. That
                // branch writes only the labels of one block, with no values.
                if (ds.Tables["FleetInfo"] != null && ds.Tables["FleetInfo"].Rows.Count > 0)
                {
                    // Rows are grouped by their FleetExpDt text, and the groups are sorted by that
                    // text with the default string comparer. This matches date order only when the
                    // text is in a sortable form. A DBNull value becomes a null key, which OrderBy
                    // places first. Field<String> needs a string column here; any other column
                    // type throws InvalidCastException.
                    var distinctFleetExpirationIds = ds.Tables["FleetInfo"].AsEnumerable()
                        .GroupBy(a => a.Field<String>("FleetExpDt")).OrderBy(b => b.Key);
                    // Inside a group, rows keep their FleetInfo order, and each row produces one
                    // complete block. A group of three rows therefore yields three consecutive
                    // blocks that show the same registration end date.
                    foreach (var fleetId in distinctFleetExpirationIds)
                    {
                        // mileageInfo is the same JurInfo table that jurInfo is drawn from below.
                        // It supplies the per-jurisdiction rows that are copied for the distance
                        // table of each block.
                        DataTable mileageInfo = ds.Tables["JurInfo"];
                        foreach (DataRow fleetInfo in fleetId)
                        {
                            // Each related table is filtered with "Key1 = " followed by the
                            // fleet's Key1 text, and only the first match is kept. acctInfo and
                            // vehicleInfo are used without a null check, so each fleet key needs a
                            // matching AccountInfo and VehicleInfo row. If a match is absent, the
                            // later Field call throws and the catch block wraps the exception.
                            DataRow acctInfo = ds.Tables["AccountInfo"].Select("Key1 = " + fleetInfo["Key1"]?.ToString()).FirstOrDefault();
                            // jurInfo is the first JurInfo row for the key and feeds only the
                            // distance start and end dates. Because it is read through ?., a fleet
                            // without JurInfo rows shows those dates as empty instead of throwing.
                            DataRow jurInfo = ds.Tables["JurInfo"].Select("Key1 = " + fleetInfo["Key1"]?.ToString()).FirstOrDefault();
                            DataRow vehicleInfo = ds.Tables["VehicleInfo"].Select("Key1 = " + fleetInfo["Key1"]?.ToString()).FirstOrDefault();
                            // Block layout from its first label row r: account on r, legal name
                            // and fleet number on r+1, and contact and phone on r+2. Addresses
                            // take r+3 and r+4, created date r+5, registration dates r+6 and
                            // distance dates r+7. Status and carrier are on r+8, commodity and
                            // vehicle count on r+9, and registration year on r+10. The distance
                            // heading is on r+11, followed by one row per jurisdiction; with r =
                            // 11 the heading lands on 22.
                            rowIndex++;
                            excelUtil.getCell(rowIndex, 0);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblAccountNumber + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 1);
                            // Every value follows the same rule: Field<string> gives null for
                            // DBNull, and the conditional writes an empty string instead. A
                            // missing value therefore shows as a blank cell rather than passing
                            // null to setCellValue.
                            excelUtil.setCellValue((acctInfo.Field<string>("AccountInfoCan") == null ? string.Empty : acctInfo.Field<string>("AccountInfoCan")));
                            // Labels sit in column 0 or 4, and their values are merged across
                            // columns 1–2 or 5–6. This gives each row a left and right label/value
                            // pair that fits the seven column widths set above.
                            region = excelUtil.mergeCell(rowIndex, 1, rowIndex, 2);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);

                            rowIndex++;
                            excelUtil.getCell(rowIndex, 0);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblLegalName + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 1);
                            excelUtil.setCellValue((acctInfo.Field<string>("Name1") == null ? string.Empty : acctInfo.Field<string>("Name1")));
                            region = excelUtil.mergeCell(rowIndex, 1, rowIndex, 2);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);
                            // The fleet number comes from the fleet row, while the legal name
                            // beside it comes from acctInfo. A single row can therefore mix the
                            // two sources.
                            excelUtil.getCell(rowIndex, 4);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblFleetNumber + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 5);
                            excelUtil.setCellValue((fleetInfo.Field<string>("FleetNo") == null ? string.Empty : fleetInfo.Field<string>("FleetNo")));
                            region = excelUtil.mergeCell(rowIndex, 5, rowIndex, 6);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);

                            rowIndex++;
                            excelUtil.getCell(rowIndex, 0);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblContactName + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 1);
                            // Contact name and phone number are read from the fleet row, not from
                            // acctInfo. Two fleets of one account can therefore show different
                            // contacts.
                            excelUtil.setCellValue((fleetInfo.Field<string>("contactName") == null ? string.Empty : fleetInfo.Field<string>("contactName")));
                            region = excelUtil.mergeCell(rowIndex, 1, rowIndex, 2);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);
                            excelUtil.getCell(rowIndex, 4);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblPhoneNo);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 5);
                            excelUtil.setCellValue((fleetInfo.Field<string>("PhoneNumber") == null ? string.Empty : fleetInfo.Field<string>("PhoneNumber")));
                            region = excelUtil.mergeCell(rowIndex, 5, rowIndex, 6);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);

                            rowIndex++;
                            excelUtil.getCell(rowIndex, 0);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblPhysicalAddress + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 1);
                            excelUtil.setCellValue((acctInfo.Field<string>("PhAddr1") == null ? string.Empty : acctInfo.Field<string>("PhAddr1")));
                            region = excelUtil.mergeCell(rowIndex, 1, rowIndex, 2);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);
                            // The second address lines are written at rowIndex + 1 without moving
                            // rowIndex. For example, the first lines land on 14 and the second
                            // lines on 15.
                            excelUtil.getCell(rowIndex + 1, 1);
                            excelUtil.setCellValue((acctInfo.Field<string>("PhAddr2") == null ? string.Empty : acctInfo.Field<string>("PhAddr2")));
                            region = excelUtil.mergeCell(rowIndex + 1, 1, rowIndex + 1, 2);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);
                            excelUtil.getCell(rowIndex, 4);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblMailingAddress);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 5);
                            excelUtil.setCellValue((acctInfo.Field<string>("MailingAddr1") == null ? string.Empty : acctInfo.Field<string>("MailingAddr1")));
                            region = excelUtil.mergeCell(rowIndex, 5, rowIndex, 6);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);
                            excelUtil.getCell(rowIndex + 1, 5);
                            excelUtil.setCellValue((acctInfo.Field<string>("MailingAddr2") == null ? string.Empty : acctInfo.Field<string>("MailingAddr2")));
                            region = excelUtil.mergeCell(rowIndex + 1, 5, rowIndex + 1, 6);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);

                            // Stepping by two here moves past the row that holds PhAddr2 and
                            // MailingAddr2. The created date then lands on 16 instead of
                            // overwriting those second address lines on 15.
                            rowIndex = rowIndex + 2;
                            excelUtil.getCell(rowIndex, 0);
                            // These three date labels are literal English text with lblcolon
                            // appended. The surrounding labels come from resources.
                            excelUtil.setCellValue("Account Created Date" + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 1);
                            excelUtil.setCellValue((acctInfo.Field<string>("AccCreatedDate") == null ? string.Empty : acctInfo.Field<string>("AccCreatedDate")));
                            region = excelUtil.mergeCell(rowIndex, 1, rowIndex, 2);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);

                            rowIndex++;
                            excelUtil.getCell(rowIndex, 0);
                            excelUtil.setCellValue("Registration Start Date" + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 1);
                            excelUtil.setCellValue((fleetInfo.Field<string>("FleetEffDt") == null ? string.Empty : fleetInfo.Field<string>("FleetEffDt")));
                            region = excelUtil.mergeCell(rowIndex, 1, rowIndex, 2);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);
                            excelUtil.getCell(rowIndex, 4);
                            excelUtil.setCellValue("Registration End Date" + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 5);
                            // The end date is the group key, which is the FleetExpDt value shared
                            // by every row in this group. It is therefore the same text as
                            // fleetInfo's own FleetExpDt.
                            excelUtil.setCellValue(fleetId.Key);
                            region = excelUtil.mergeCell(rowIndex, 5, rowIndex, 6);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);

                            rowIndex++;
                            excelUtil.getCell(rowIndex, 0);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblDistanceStartDate + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 1);
                            // The second read of jurInfo happens only when the ?. read returned a
                            // non-null string. jurInfo is known to be non-null at that point.
                            excelUtil.setCellValue((jurInfo?.Field<string>("MileageStartDate") == null ? string.Empty : jurInfo.Field<string>("MileageStartDate")));
                            region = excelUtil.mergeCell(rowIndex, 1, rowIndex, 2);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);
                            excelUtil.getCell(rowIndex, 4);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblDistanceEndDate + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 5);
                            excelUtil.setCellValue((jurInfo?.Field<string>("MileageEndDate") == null ? string.Empty : jurInfo.Field<string>("MileageEndDate")));
                            region = excelUtil.mergeCell(rowIndex, 5, rowIndex, 6);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);

                            rowIndex++;
                            excelUtil.getCell(rowIndex, 0);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblFleetStatus + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 1);
                            excelUtil.setCellValue((fleetInfo.Field<string>("FleetStatus") == null ? string.Empty : fleetInfo.Field<string>("FleetStatus")));
                            region = excelUtil.mergeCell(rowIndex, 1, rowIndex, 2);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);
                            excelUtil.getCell(rowIndex, 4);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblCarrierType + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 5);
                            excelUtil.setCellValue((fleetInfo.Field<string>("CarrierType") == null ? string.Empty : fleetInfo.Field<string>("CarrierType")));
                            region = excelUtil.mergeCell(rowIndex, 5, rowIndex, 6);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);

                            rowIndex++;
                            excelUtil.getCell(rowIndex, 0);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblCommodityClass + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 1);
                            excelUtil.setCellValue((fleetInfo.Field<string>("CommodityClass") == null ? string.Empty : fleetInfo.Field<string>("CommodityClass")));
                            region = excelUtil.mergeCell(rowIndex, 1, rowIndex, 2);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);
                            excelUtil.getCell(rowIndex, 4);
                            // The vehicle count is read as a string from vehicleInfo's NumVeh
                            // column. VehicleInfo must carry that column as text for Field<string>
                            // to succeed.
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblTotal + " " + Utility.Standard.Resources.AppResources.lblNumberofVehicles + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 5);
                            excelUtil.setCellValue((vehicleInfo.Field<string>("NumVeh") == null ? string.Empty : vehicleInfo.Field<string>("NumVeh")));
                            region = excelUtil.mergeCell(rowIndex, 5, rowIndex, 6);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);

                            rowIndex++;
                            excelUtil.getCell(rowIndex, 0);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblRegistrationYear + Utility.Standard.Resources.AppResources.lblcolon);
                            excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                            excelUtil.getCell(rowIndex, 1);
                            excelUtil.setCellValue((fleetInfo.Field<string>("RegYear") == null ? string.Empty : fleetInfo.Field<string>("RegYear")));
                            region = excelUtil.mergeCell(rowIndex, 1, rowIndex, 2);
                            excelUtil.setCellStyleToMergedCell(region, normFont, cellFormatLeftVCenter);

                            rowIndex++;
                            // The heading row names the seven columns 0 to 6, matching the seven
                            // fields written for each JurInfo row below. Headings in columns 0, 2
                            // and 5 get boldFont left-aligned; the others get setCellStyle(null,
                            // null, false).
                            excelUtil.getCell(rowIndex, 0);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblJurisdiction);
                            excelUtil.setCellStyle(boldFont, cellFormatLeftVCenter);
                            excelUtil.getCell(rowIndex, 1);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblDistanceType);
                            excelUtil.setCellStyle(null, null, false);
                            excelUtil.getCell(rowIndex, 2);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblDistance);
                            excelUtil.setCellStyle(boldFont, cellFormatLeftVCenter);
                            excelUtil.getCell(rowIndex, 3);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblPercentageWithSign);
                            excelUtil.setCellStyle(null, null, false);
                            excelUtil.getCell(rowIndex, 4);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblFeesPaid);
                            excelUtil.setCellStyle(null, null, false);
                            excelUtil.getCell(rowIndex, 5);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblDistanceYear);
                            excelUtil.setCellStyle(boldFont, cellFormatLeftVCenter);
                            excelUtil.getCell(rowIndex, 6);
                            excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblSupplementNumber);
                            excelUtil.setCellStyle(null, null, false);

                            // A fleet key with no JurInfo rows gets an empty copy of the table
                            // schema, so the distance table is left empty. The Select
                            // filter is built by pasting the raw Key1 text after "Key1 = ", so the
                            // key must be a value the DataTable expression parser accepts
                            // unquoted, for example 42.
                            DataRow[] jurRows = mileageInfo.Select("Key1 = " + fleetInfo["Key1"]?.ToString());
                            // The length check is needed because CopyToDataTable throws
                            // InvalidOperationException on an empty array. An empty result
                            // therefore takes the Clone path, which has no rows, and the loop
                            // below writes nothing.
                            DataTable jurInfo1 = jurRows.Length > 0 ? jurRows.CopyToDataTable() : mileageInfo.Clone();
                            if (jurInfo1 != null && jurInfo1.Rows.Count > 0)
                            {
                                // Rows are written in the order Select returned them, one sheet
                                // row each. With two JurInfo rows and the heading on 22, they land
                                // on 23 and 24.
                                foreach (DataRow tbRow in jurInfo1.Rows)
                                {
                                    rowIndex++;
                                    excelUtil.getCell(rowIndex, 0);
                                    excelUtil.setCellValue((tbRow.Field<string>("JurName") == null ? string.Empty : tbRow.Field<string>("JurName")));
                                    excelUtil.setCellStyle(normFont, cellFormatLeftVCenter);
                                    excelUtil.getCell(rowIndex, 1);
                                    excelUtil.setCellValue((tbRow.Field<string>("DistanceType") == null ? string.Empty : tbRow.Field<string>("DistanceType")));
                                    excelUtil.setCellStyle(null, null, false);
                                    excelUtil.getCell(rowIndex, 2);
                                    // All seven fields, including distance, percentage and fee,
                                    // are read with Field<string>, so JurInfo must hold them as
                                    // string columns. The code does no arithmetic on them and
                                    // writes them as the data source supplied them.
                                    excelUtil.setCellValue((tbRow.Field<string>("Distance") == null ? string.Empty : tbRow.Field<string>("Distance")));
                                    excelUtil.setCellStyle(normFont, cellFormatLeftVCenter);
                                    excelUtil.getCell(rowIndex, 3);
                                    excelUtil.setCellValue((tbRow.Field<string>("MlgPer") == null ? string.Empty : tbRow.Field<string>("MlgPer")));
                                    excelUtil.setCellStyle(null, null, false);
                                    excelUtil.getCell(rowIndex, 4);
                                    excelUtil.setCellValue((tbRow.Field<string>("Fee") == null ? string.Empty : tbRow.Field<string>("Fee")));
                                    excelUtil.setCellStyle(null, null, false);
                                    excelUtil.getCell(rowIndex, 5);
                                    excelUtil.setCellValue((tbRow.Field<string>("MileageYear") == null ? string.Empty : tbRow.Field<string>("MileageYear")));
                                    excelUtil.setCellStyle(normFont, cellFormatLeftVCenter);
                                    excelUtil.getCell(rowIndex, 6);
                                    excelUtil.setCellValue((tbRow.Field<string>("SuppNo") == null ? string.Empty : tbRow.Field<string>("SuppNo")));
                                    excelUtil.setCellStyle(null, null, false);
                                }
                            }

                            // This step runs whether or not totals follow. With jurisdiction rows
                            // ending on 24, it moves rowIndex to 25, leaving that row blank.
                            rowIndex++;
                            // Only the first TotalInfo row for the key is used. When none matches,
                            // the totals section is skipped, and the increments before and after
                            // this test leave two blank rows, 25 and 26 in the running example.
                            DataRow dtTotal = ds.Tables["TotalInfo"].Select("Key1 = " + fleetInfo["Key1"]?.ToString())?.FirstOrDefault();
                            if (dtTotal != null)
                            {
                                // Three total rows follow: used distance with the second-year
                                // estimate, actual distance with fees paid, then first-year
                                // distance alone. Labels are merged over columns 0–1 or 4–5, and
                                // values sit right-aligned in column 2 or 6. After the blank row
                                // 25, the totals occupy rows 26 to 28.
                                rowIndex++;
                                excelUtil.getCell(rowIndex, 0);
                                excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblTotalDistanceforExcel + Utility.Standard.Resources.AppResources.lblcolon);
                                region = excelUtil.mergeCell(rowIndex, 0, rowIndex, 1);
                                excelUtil.setCellStyleToMergedCell(region, boldFont, cellFormatLeftVCenter);
                                excelUtil.getCell(rowIndex, 2);
                                excelUtil.setCellValue((dtTotal.Field<string>("TUsedDistance") == null ? string.Empty : dtTotal.Field<string>("TUsedDistance")));
                                excelUtil.setCellStyle(normFont, cellFormatRightVCenter);
                                excelUtil.getCell(rowIndex, 4);
                                excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblTotalEstimation2ndYear + Utility.Standard.Resources.AppResources.lblcolon);
                                region = excelUtil.mergeCell(rowIndex, 4, rowIndex, 5);
                                excelUtil.setCellStyleToMergedCell(region, boldFont, cellFormatLeftVCenter);
                                excelUtil.getCell(rowIndex, 6);
                                excelUtil.setCellValue((dtTotal.Field<string>("Total2ndYrMiles") == null ? string.Empty : dtTotal.Field<string>("Total2ndYrMiles")));
                                excelUtil.setCellStyle(normFont, cellFormatRightVCenter);

                                rowIndex++;
                                excelUtil.getCell(rowIndex, 0);
                                excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblTotalActualDistance + Utility.Standard.Resources.AppResources.lblcolon);
                                region = excelUtil.mergeCell(rowIndex, 0, rowIndex, 1);
                                excelUtil.setCellStyleToMergedCell(region, boldFont, cellFormatLeftVCenter);
                                excelUtil.getCell(rowIndex, 2);
                                excelUtil.setCellValue((dtTotal.Field<string>("TotalActualMiles") == null ? string.Empty : dtTotal.Field<string>("TotalActualMiles")));
                                excelUtil.setCellStyle(normFont, cellFormatRightVCenter);
                                excelUtil.getCell(rowIndex, 4);
                                excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblTotalFeesPaid + Utility.Standard.Resources.AppResources.lblcolon);
                                region = excelUtil.mergeCell(rowIndex, 4, rowIndex, 5);
                                excelUtil.setCellStyleToMergedCell(region, boldFont, cellFormatLeftVCenter);
                                excelUtil.getCell(rowIndex, 6);
                                excelUtil.setCellValue((dtTotal.Field<string>("TotalNetAmount") == null ? string.Empty : dtTotal.Field<string>("TotalNetAmount")));
                                excelUtil.setCellStyle(normFont, cellFormatRightVCenter);

                                rowIndex++;
                                excelUtil.getCell(rowIndex, 0);
                                // The label resource lblSctualEstimatedDistance is paired with
                                // Total1stYrMiles. This is the only total row with no right-hand
                                // label or value.
                                excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblSctualEstimatedDistance + Utility.Standard.Resources.AppResources.lblcolon);
                                region = excelUtil.mergeCell(rowIndex, 0, rowIndex, 1);
                                excelUtil.setCellStyleToMergedCell(region, boldFont, cellFormatLeftVCenter);
                                excelUtil.getCell(rowIndex, 2);
                                excelUtil.setCellValue((dtTotal.Field<string>("Total1stYrMiles") == null ? string.Empty : dtTotal.Field<string>("Total1stYrMiles")));
                                excelUtil.setCellStyle(normFont, cellFormatRightVCenter);
                            }
                            // This closing step ends every block. With totals ending on 28,
                            // rowIndex becomes 29, and the next block's account label lands on 30,
                            // leaving one blank row between blocks.
                            rowIndex++;
                        }
                    }
                }
                else
                {
                    // This fallback writes one block of labels without values, so the sheet still
                    // shows the layout when there is no fleet data. Its rows differ from a detail
                    // block. A customer name row sits beside the fleet number, and the legal name
                    // shares its row with the phone label. There is no contact name label and no
                    // second address row. The totals have labels only.
                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblAccountNumber + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblCustomerName + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                    excelUtil.getCell(rowIndex, 4);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblFleetNumber + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);

                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblLegalName + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                    excelUtil.getCell(rowIndex, 4);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblPhoneNo);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);

                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblPhysicalAddress + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                    excelUtil.getCell(rowIndex, 4);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblMailingAddress);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                    // Only one step is taken here, since no second address lines exist to skip.
                    // The created-date label therefore follows the address labels directly, on 15
                    // when the account label is on 11.
                    rowIndex++;

                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue("Account Created Date" + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);

                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue("Registration Start Date" + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                    excelUtil.getCell(rowIndex, 4);
                    excelUtil.setCellValue("Registration End Date" + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);

                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblDistanceStartDate + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                    excelUtil.getCell(rowIndex, 4);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblDistanceEndDate + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);

                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblFleetStatus + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                    excelUtil.getCell(rowIndex, 4);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblCarrierType + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);

                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblCommodityClass + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                    excelUtil.getCell(rowIndex, 4);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblTotal + " " + Utility.Standard.Resources.AppResources.lblNumberofVehicles + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);

                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblRegistrationYear + Utility.Standard.Resources.AppResources.lblcolon);
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);

                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblJurisdiction);
                    excelUtil.setCellStyle(boldFont, cellFormatLeftVCenter);
                    excelUtil.getCell(rowIndex, 1);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblDistanceType);
                    excelUtil.setCellStyle(null, null, false);
                    excelUtil.getCell(rowIndex, 2);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblDistance);
                    // In this branch the distance heading is right-aligned, whereas the detail
                    // branch left-aligns it. The other six headings match the detail branch.
                    excelUtil.setCellStyle(boldFont, cellFormatRightVCenter);
                    excelUtil.getCell(rowIndex, 3);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblPercentageWithSign);
                    excelUtil.setCellStyle(null, null, false);
                    excelUtil.getCell(rowIndex, 4);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblFeesPaid);
                    excelUtil.setCellStyle(null, null, false);
                    excelUtil.getCell(rowIndex, 5);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblDistanceYear);
                    excelUtil.setCellStyle(boldFont, cellFormatLeftVCenter);
                    excelUtil.getCell(rowIndex, 6);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblSupplementNumber);
                    excelUtil.setCellStyle(null, null, false);

                    // The total labels follow the heading row directly, with no jurisdiction rows
                    // or blank row in between. For example, with the heading on 21, the three
                    // total rows land on 22 to 24.
                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblTotalDistanceforExcel + Utility.Standard.Resources.AppResources.lblcolon);
                    region = excelUtil.mergeCell(rowIndex, 0, rowIndex, 1);
                    excelUtil.setCellStyleToMergedCell(region, boldFont, cellFormatLeftVCenter);
                    excelUtil.getCell(rowIndex, 4);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblTotalEstimation2ndYear + Utility.Standard.Resources.AppResources.lblcolon);
                    region = excelUtil.mergeCell(rowIndex, 4, rowIndex, 5);
                    excelUtil.setCellStyleToMergedCell(region, boldFont, cellFormatLeftVCenter);

                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblTotalActualDistance + Utility.Standard.Resources.AppResources.lblcolon);
                    region = excelUtil.mergeCell(rowIndex, 0, rowIndex, 1);
                    excelUtil.setCellStyleToMergedCell(region, boldFont, cellFormatLeftVCenter);
                    excelUtil.getCell(rowIndex, 4);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblTotalFeesPaid + Utility.Standard.Resources.AppResources.lblcolon);
                    region = excelUtil.mergeCell(rowIndex, 4, rowIndex, 5);
                    excelUtil.setCellStyleToMergedCell(region, boldFont, cellFormatLeftVCenter);

                    rowIndex++;
                    excelUtil.getCell(rowIndex, 0);
                    excelUtil.setCellValue(Utility.Standard.Resources.AppResources.lblSctualEstimatedDistance + Utility.Standard.Resources.AppResources.lblcolon);
                    region = excelUtil.mergeCell(rowIndex, 0, rowIndex, 1);
                    excelUtil.setCellStyleToMergedCell(region, boldFont, cellFormatLeftVCenter);
                }
                // The sheet is written to disk only after every row above is written. An exception
                // before this point means the file is not saved, and the catch block rethrows
                // instead of returning a path.
                excelUtil.saveFile(filePath);
            }
            catch (Exception exc)
            {
                // The fatal log records exc through string concatenation, which includes its type
                // and stack trace. The rethrown Exception has only exc.Message in its own message
                // but keeps exc as InnerException. Callers see a plain Exception and must inspect
                // InnerException to get the original type.
                logger.fatal("Exception in GenerateReport.generateExcelAuditMileageReport():" + exc);
                throw new Exception("Exception in GenerateReport.generateExcelAuditMileageReport():" + exc.Message, exc);
            }
            logger.debug("Ending GenerateReport.generateExcelAuditMileageReport()");
            // The returned value is the path computed before the try block, the same one saveFile
            // wrote to.
            return filePath;
        }
    }
}
