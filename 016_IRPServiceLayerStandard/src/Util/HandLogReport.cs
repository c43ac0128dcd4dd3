/*
 * Builds a three-sheet Excel workbook from the hand-calculation fee log records of one fleet
 * supplement, then saves it to the given path. getExcel asks the fee driver for the supplement's
 * jurisdictions and fetches the log records of the first one to fill a summary sheet. It then
 * walks every jurisdiction twice: once for a table of final fees, and once for detailed fee lines
 * placed under the fleet and vehicle blocks of the last sheet. Every log request is built by
 * SetHandCalcDAORequest from the same model fields plus one jurisdiction. Every cell is written
 * through GenerateCell or GenerateMergedCell on a single ExcelFileUtility whose current sheet and
 * cell are set by the calls before, so the order of writes decides where each value lands.
 */
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.IRP;
using static ExcelUtility.Excel.BaseExcelFileUtility;
using GenDataLayer.Standard.Dao;




using SupplementServiceTypes = Utility.Standard.Util.Constants.SupplementServiceTypes;
namespace IRPServiceLayer.Standard.Util
{
    /// <summary>
    /// Takes its three data-access collaborators through the constructor and keeps no other
    /// per-instance state; each getExcel call builds its own workbook, formats and fee drivers
    /// locally.
    /// </summary>
    public class HandLogReport
    {
        /// <summary>
        /// Shared by every instance; getExcel logs entry and exit at debug level and failures at
        /// fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(GenerateReport));

        /// <summary>
        /// Used only to look up the display name of the configured base jurisdiction, which appears
        /// on all three sheets.
        /// </summary>
        private readonly TransmittalDao _transmittalDao;

        /// <summary>
        /// Supplies the supplement record whose type indicator decides whether a renewal fee
        /// effective date is shown on the details sheet.
        /// </summary>
        private readonly ISupplementQueryService _iSupplementQueryService;

        /// <summary>
        /// Turns each jurisdiction code into the name written in the first column of the
        /// jurisdiction fees sheet.
        /// </summary>
        private readonly CdJurDao _cdJurDao;

        /// <summary>
        /// Stores the collaborators without checking them, so a null one only fails when getExcel
        /// reaches the call that uses it.
        /// </summary>
        public HandLogReport(TransmittalDao transmittalDao, ISupplementQueryService iSupplementQueryService, CdJurDao cdJurDao)
        {
            _cdJurDao = cdJurDao;
            _iSupplementQueryService = iSupplementQueryService;
            _transmittalDao = transmittalDao;
        }

        /// <summary>
        /// Writes the report for the supplement identified by the model's account number, fleet
        /// number, expiration year and month, and supplement number, with SelectedVehicle passed as
        /// the VIN on every log request. DisplayKeyValue controls which fee lines the details sheet
        /// lists. The sheets are built strictly in order: supplement details, jurisdiction fees,
        /// hand log details.
        /// </summary>
        public void getExcel(HandCalculatorVo model, string excelFileName)
        {
            // These lists first hold the first jurisdiction's records for the summary. The last
            // loop reassigns them per jurisdiction, so by the end they hold the records of the
            // last jurisdiction in the list.
            HandCalcDAORequest inputDaoJuris = null;
            List<LogRecordEntry> handLogRecords = null;
            // This driver serves both the summary fetch and the details-sheet loop; the fee sheet
            // uses a second instance created further down.
            MCSFeeDriverSql daoDriver = new MCSFeeDriverSql();
            List<LogRecordEntry> handLogRecordsEachJuris = null;
            List<LogRecordEntry> feeLogList = null;
            List<LogRecordEntry> vehLogList = null;

            logger.debug("Entering HandLogReport.getExcel()");

            try
            {
                // Fetched once up front and reused for the base jurisdiction cells on every sheet.
                string baseJurisdiction = _transmittalDao.getJurisdictionName(UtilSettings.BaseJuris);

                // The one workbook object that all three sheets are written to and that every cell
                // helper receives.
                ExcelFileUtility ef = new ExcelFileUtility("Hand Log Report");

                // The only format with an outline border; it is used for merged headings and for
                // the jurisdiction names on the fee sheet. All value cells use the right-aligned
                // formats instead.
                CustomCellFormat fmtStyleLeft = new CustomCellFormat();
                fmtStyleLeft.HAlignment = BaseExcelFileUtility.HAlign.Left;
                fmtStyleLeft.VAlignment = BaseExcelFileUtility.VAlign.Bottom;
                fmtStyleLeft.Border = CellBorder.Outline;

                CustomCellFormat fmtStyleRight = new CustomCellFormat();
                fmtStyleRight.HAlignment = BaseExcelFileUtility.HAlign.Right;
                fmtStyleRight.VAlignment = BaseExcelFileUtility.VAlign.Bottom;

                // Carries the Number data format and is applied only to the numeric fee amounts on
                // the jurisdiction fees sheet.
                CustomCellFormat fmtStyleRightNum = new CustomCellFormat();
                fmtStyleRightNum.HAlignment = BaseExcelFileUtility.HAlign.Right;
                fmtStyleRightNum.VAlignment = BaseExcelFileUtility.VAlign.Bottom;
                fmtStyleRightNum.DataFormat = CellDataFormat.Number;

                // Has the same settings as fontStyleBold but is used only for the final fee rows
                // of the details sheet, so those rows can be restyled on their own.
                CustomFont fontStyleHdrBold = new CustomFont();
                fontStyleHdrBold.Bold = true;
                fontStyleHdrBold.FontName = "Calibri";
                fontStyleHdrBold.FontSize = 11;

                CustomFont fontStyle = new CustomFont();
                fontStyle.Bold = false;
                fontStyle.FontName = "Calibri";
                fontStyle.FontSize = 11;

                CustomFont fontStyleBold = new CustomFont();
                fontStyleBold.Bold = true;
                fontStyleBold.FontName = "Calibri";
                fontStyleBold.FontSize = 11;


                // The seven columns 0 through 6 get equal width, matching the merged headings that
                // span columns 0 to 6.
                ef.InitializeSheet("Supplement Details", true);
                ef.setColumnWidth(0, 25);
                ef.setColumnWidth(1, 25);
                ef.setColumnWidth(2, 25);
                ef.setColumnWidth(3, 25);
                ef.setColumnWidth(4, 25);
                ef.setColumnWidth(5, 25);
                ef.setColumnWidth(6, 25);


                // The order of this list decides which jurisdiction feeds the summary and the row
                // order on the later sheets. With an empty list, the summary request carries
                // string.Empty as its jurisdiction and both per-jurisdiction loops write nothing.
                List<string> lstJurisdictions = GetJurisdictionList(model, daoDriver);
                string firstJuris = lstJurisdictions.Count() > 0 ? Convert.ToString(lstJurisdictions[0]) : string.Empty;
                SetHandCalcDAORequest(model, firstJuris, out inputDaoJuris);

                // One fetch returns account-, fee- and vehicle-level entries together; getRecords
                // splits them by level so each field below is read from the list that holds its
                // key. The account-level list of this first jurisdiction is also reused for the
                // exchange rate on the fee sheet.
                handLogRecords = daoDriver.getHandCalcLogRecords(inputDaoJuris);
                handLogRecordsEachJuris = HandLogViewUtil.getRecords(handLogRecords, HandCalcKeys.ACCOUNT_LEVEL);
                feeLogList = HandLogViewUtil.getRecords(handLogRecords, HandCalcKeys.FEE_LEVEL);
                vehLogList = HandLogViewUtil.getRecords(handLogRecords, HandCalcKeys.VEHICLE_LEVEL);

                // These hold keys, not values. The key chosen here is looked up in the vehicle
                // list for the effective date and total months cells further down.
                var effectivedate = HandCalcKeys.NEW_FEECOMPUTATIONDATE;
                var months = HandCalcKeys.NEW_MONTHS;
                // "&nbsp;" is the placeholder the log view returns for a missing value. With no
                // new vehicle id, the summary falls back to the old vehicle's computation date and
                // months.
                if (StringUtil.equalsIgnoreCase("&nbsp;", HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_VEHICLEID)))
                {
                    effectivedate = HandCalcKeys.OLD_FEECOMPUTATIONDATE;
                    months = HandCalcKeys.OLD_MONTHS;
                }

                // Rows are zero-based, and each block advances currentrow before writing. A label
                // sits in an odd column and its value in the next one (1/2, 3/4, 5/6), leaving
                // column 0 empty under the heading.
                int currentrow = 0;

                // The 6 is the last column index of the merge, not a count, so the heading covers
                // columns 0 through 6.
                GenerateMergedCell(ef, currentrow, 0, AppResources.hdrNewFleetDetails, 6, fontStyleBold, fmtStyleLeft);

                currentrow++;
                GenerateCell(ef, currentrow, 1, AppResources.lblBaseJurisdiction, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 2, baseJurisdiction, fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 3, AppResources.lblAccountNo, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 4, Convert.ToString(model.AccountNo), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 5, AppResources.lblFleetNumber, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 6, Convert.ToString(model.FleetNbr), fontStyle, fmtStyleRight);

                currentrow++;
                GenerateCell(ef, currentrow, 1, AppResources.lblFleetExpirationYear, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 2, Convert.ToString(model.FltExpYear), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 3, AppResources.lblFleetExpirationMonth, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 4, Convert.ToString(model.FltExpMonth), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 5, AppResources.lblSupplementNumber, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 6, Convert.ToString(model.SupplementNo), fontStyle, fmtStyleRight);

                currentrow++;
                GenerateCell(ef, currentrow, 1, AppResources.lblEffectiveDate, fontStyleBold, fmtStyleRight);
                // Uses the key picked above: the NEW computation date unless the vehicle list has
                // no new vehicle id.
                GenerateCell(ef, currentrow, 2, com.welvidex.feecalc.log.HandLogViewUtil.get(vehLogList, effectivedate), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 3, AppResources.lblCLRSupplementType, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 4, com.welvidex.feecalc.log.HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.SUPPLEMENT_TYPE), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 5, AppResources.lblFeeCompType, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.IMPLEMENTATION_TYPE), fontStyle, fmtStyleRight);

                currentrow++;
                GenerateCell(ef, currentrow, 1, AppResources.lblCarrierType, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.NEW_CARRIERTYPE), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 3, AppResources.lblCommodityClass, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.NEW_COMMADITYCLASS), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 5, AppResources.lblExchRate, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.EXCHANGE_RATE), fontStyle, fmtStyleRight);


                currentrow++;
                GenerateCell(ef, currentrow, 1, AppResources.lblTotalMonths, fontStyleBold, fmtStyleRight);
                // Months come from the same NEW or OLD choice as the effective date, so both cells
                // always describe the same vehicle.
                GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(vehLogList, months), fontStyle, fmtStyleRight);

                // jurisdiction sheet information
                List<LogRecordEntry> handLogRecordsForJurisdictionSheet = null;
                // A separate driver instance that only the fee-sheet loop uses.
                MCSFeeDriverSql daoDriverForJurisdictionSheet = new MCSFeeDriverSql();

                // Layout of this sheet: column 0 holds the jurisdiction name, column 1 the US
                // amount and column 2 the Canadian amount.
                ef.InitializeSheet("Jurisdiction Fees", true);

                ef.setColumnWidth(0, 20);
                ef.setColumnWidth(1, 20);
                ef.setColumnWidth(2, 20);

                // Every sheet starts at row 0, so the counter from the previous sheet is
                // discarded.
                currentrow = 0;

                GenerateCell(ef, currentrow, 0, AppResources.lblJurisdiction, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 1, baseJurisdiction, fontStyleBold, fmtStyleRight);

                currentrow++;
                // The US invoice label is merged across columns 0 and 1, and the CAD label goes
                // alone in column 2.
                GenerateMergedCell(ef, currentrow, 0, AppResources.lblUS + " " + AppResources.lblInvoice, 1, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 2, AppResources.lblCADprefixForCanadianBaseJur + " " + AppResources.lblInvoice, fontStyleBold, fmtStyleRight);

                // jurisdiction loop
                for (var k = 0; k < lstJurisdictions.Count; k++)
                {
                    // Each jurisdiction gets a fresh request and fetch. Only the fee-level records
                    // are read here; feeLogList is overwritten, and the summary's fee list is not
                    // needed after the first sheet.
                    SetHandCalcDAORequest(model, Convert.ToString(lstJurisdictions[k]), out inputDaoJuris);
                    handLogRecordsForJurisdictionSheet = daoDriverForJurisdictionSheet.getHandCalcLogRecords(inputDaoJuris);
                    // Jurisdiction rows start at row 2, one row each, with no blank rows between
                    // them.
                    currentrow++;
                    feeLogList = HandLogViewUtil.getRecords(handLogRecordsForJurisdictionSheet, HandCalcKeys.FEE_LEVEL);

                    // Writes the name from the jurisdiction table rather than the code; the
                    // fee-calculator headings on the details sheet show the raw code.
                    GenerateCell(ef, currentrow, 0, _cdJurDao.getJurisDtoByJurisCode(Convert.ToString(lstJurisdictions[k])).JurName, fontStyle, fmtStyleLeft);

                    var strfinalfee = HandLogViewUtil.get(feeLogList, HandCalcKeys.FINAL_FEE_AFTER_ROUND);
                    // A missing final fee is written as 0 so the amount column stays numeric
                    // instead of holding placeholder text.
                    double finalfee = strfinalfee == "&nbsp;" ? 0 : StringUtil.ConvertToDouble(strfinalfee);
                    // For Canadian jurisdictions, the fee itself goes in the CAD column and its
                    // converted amount in the US column. For all others, the fee goes in the US
                    // column and the CAD cell stays empty.
                    if (StringUtil.IsCanadianJur(Convert.ToString(lstJurisdictions[k])))
                    {
                        // The rate comes from the account-level list of the first jurisdiction,
                        // fetched for the summary, not from the records of the jurisdiction in
                        // this iteration.
                        var exchangeRate = HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.EXCHANGE_RATE);
                        // The product is rounded to two decimals away from zero; for example, a
                        // fee of 100.5 at rate 0.75 gives 75.375, written as 75.38. A missing rate
                        // writes 0.
                        decimal conversionRate = exchangeRate == "&nbsp;" ? 0 : decimal.Round((decimal)(finalfee * StringUtil.ConvertToDouble(exchangeRate)), 2, MidpointRounding.AwayFromZero);
                        GenerateCell(ef, currentrow, 1, conversionRate, fontStyle, fmtStyleRightNum);
                        GenerateCell(ef, currentrow, 2, finalfee, fontStyle, fmtStyleRightNum);
                    }
                    else
                    {
                        GenerateCell(ef, currentrow, 1, finalfee, fontStyle, fmtStyleRightNum);
                    }


                }


                // Columns 0 and 1 are wider here because the per-jurisdiction fee lines put long
                // key names and their values in them.
                ef.InitializeSheet("HandLog Details", true);

                ef.setColumnWidth(0, 50);
                ef.setColumnWidth(1, 50);
                ef.setColumnWidth(2, 25);
                ef.setColumnWidth(3, 25);
                ef.setColumnWidth(4, 25);
                ef.setColumnWidth(5, 25);
                ef.setColumnWidth(6, 25);


                // Looked up by the same five identifiers used for the log requests; the result may
                // be null and is checked before use.
                SupplementDto suppdto = _iSupplementQueryService.getSupplement(model.AccountNo, model.FleetNbr, model.FltExpYear, model.FltExpMonth, model.SupplementNo);

                currentrow = 0;

                // The first rows of this sheet repeat the fleet identifiers from the summary. The
                // effective date, exchange rate and total months are not repeated, and the
                // remaining fields are packed into fewer rows.
                GenerateMergedCell(ef, currentrow, 0, AppResources.hdrNewFleetDetails, 6, fontStyleBold, fmtStyleLeft);

                currentrow++;
                GenerateCell(ef, currentrow, 1, AppResources.lblBaseJurisdiction, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 2, baseJurisdiction, fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 3, AppResources.lblAccountNo, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 4, Convert.ToString(model.AccountNo), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 5, AppResources.lblFleetNumber, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 6, Convert.ToString(model.FleetNbr), fontStyle, fmtStyleRight);

                currentrow++;
                GenerateCell(ef, currentrow, 1, AppResources.lblFleetExpirationYear, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 2, Convert.ToString(model.FltExpYear), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 3, AppResources.lblFleetExpirationMonth, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 4, Convert.ToString(model.FltExpMonth), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 5, AppResources.lblSupplementNumber, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 6, Convert.ToString(model.SupplementNo), fontStyle, fmtStyleRight);

                currentrow++;
                GenerateCell(ef, currentrow, 1, AppResources.lblCLRSupplementType, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.SUPPLEMENT_TYPE), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 3, AppResources.lblFeeCompType, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 4, com.welvidex.feecalc.log.HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.IMPLEMENTATION_TYPE), fontStyle, fmtStyleRight);
                GenerateCell(ef, currentrow, 5, AppResources.lblCarrierType, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.NEW_CARRIERTYPE), fontStyle, fmtStyleRight);

                currentrow++;
                GenerateCell(ef, currentrow, 1, AppResources.lblCommodityClass, fontStyleBold, fmtStyleRight);
                GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.NEW_COMMADITYCLASS), fontStyle, fmtStyleRight);

                // The renewal effective date fills columns 3–4 of the commodity class row only
                // when a supplement was found and its type indicator equals RWC, ignoring case.
                // Otherwise those two cells stay empty.
                if (suppdto != null)
                {
                    if (StringUtil.equalsIgnoreCase(suppdto.SuppTypeInd, "RWC"))
                    {
                        GenerateCell(ef, currentrow, 3, AppResources.lblRenewalFeeEffectiveDate, fontStyleBold, fmtStyleRight);
                        GenerateCell(ef, currentrow, 4, StringUtil.DateToString(suppdto.AAVTSmartDt), fontStyle, fmtStyleRight);
                    }
                }

                // Adding 3 leaves two blank rows before the next block; the same spacing follows
                // the old fleet and new vehicle blocks.
                currentrow += 3;

                // The comparison is exact and case-sensitive, so any other value, including the
                // placeholder, skips the whole old fleet block. The row gap after it is still
                // added.
                if ("YES".Equals(HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.OLD_FLEET_EXISTS)))
                {
                    GenerateMergedCell(ef, currentrow, 0, AppResources.lblOldFleetDetails, 6, fontStyleBold, fmtStyleLeft);

                    // Together with the inner test, this means the old fleet number, year, month
                    // and supplement rows appear only when the implementation type starts with
                    // FLEET_TRANSFER and the supplement type is not CHANGE_CARRIER_TYPE. For a
                    // carrier type change, only the carrier type and commodity class row follows
                    // the heading.
                    if (SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.SUPPLEMENT_TYPE)) || HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.IMPLEMENTATION_TYPE).StartsWith(SupplementServiceTypes.FLEET_TRANSFER))
                    {
                        if (!SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.SUPPLEMENT_TYPE)))
                        {
                            currentrow++;
                            GenerateCell(ef, currentrow, 1, AppResources.lblOldFleetNo, fontStyleBold, fmtStyleRight);
                            GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.OLD_FLEETNUMBER), fontStyle, fmtStyleRight);
                            GenerateCell(ef, currentrow, 3, AppResources.lblOldFleetExpYear, fontStyleBold, fmtStyleRight);
                            GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.OLD_REGYEAR), fontStyle, fmtStyleRight);
                            currentrow++;
                            GenerateCell(ef, currentrow, 1, AppResources.lblOldFleetExpMonth, fontStyleBold, fmtStyleRight);
                            GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.OLD_REGMONTH), fontStyle, fmtStyleRight);
                            GenerateCell(ef, currentrow, 3, AppResources.lblOldSuppNo, fontStyleBold, fmtStyleRight);
                            GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.OLD_SUPPLEMENTNUMBER), fontStyle, fmtStyleRight);
                        }
                    }

                    // This row is written in every case where the old fleet block is shown.
                    currentrow++;
                    GenerateCell(ef, currentrow, 1, AppResources.lblOldCarrierType, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.OLD_CARRIERTYPE), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 3, AppResources.lblOldCommodityClass, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.OLD_COMMADITYCLASS), fontStyle, fmtStyleRight);
                }

                currentrow += 3;

                

                // The block appears only when the first jurisdiction's vehicle list has a new
                // vehicle id; all of its values come from that same list.
                if (!"&nbsp;".Equals(HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_VEHICLEID)))
                {
                    GenerateMergedCell(ef, currentrow, 0, AppResources.hdrNewVehicleDetails, 6, fontStyleBold, fmtStyleLeft);
                    currentrow++;
                    GenerateCell(ef, currentrow, 1, AppResources.lblVehicleId, fontStyleBold, fmtStyleRight);                    
                    GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_VEHICLEID), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 3, AppResources.lblVin, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_VIN), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 5, AppResources.lblServiceType, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(vehLogList, HandCalcKeys.SERVICE_TYPE), fontStyle, fmtStyleRight);
                    currentrow++;
                    GenerateCell(ef, currentrow, 1, AppResources.lblModelYear, fontStyleBold, fmtStyleRight);                    
                    GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_MODELYEAR), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 3, AppResources.lblUnladenWeight, fontStyleBold, fmtStyleRight);                    
                    GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_UNLADENWEIGHT), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 5, AppResources.lblFactoryPrice, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_FACTORYPRICE), fontStyle, fmtStyleRight);
                    currentrow++;
                    GenerateCell(ef, currentrow, 1, AppResources.lblAxles, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_AXELS), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 3, AppResources.lblNoOfSeats, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_SEATS), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 5, AppResources.lblEffectiveDate, fontStyleBold, fmtStyleRight);
                    // This cell always uses the NEW computation date key, regardless of the
                    // NEW/OLD fallback used on the summary sheet.
                    GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_FEECOMPUTATIONDATE), fontStyle, fmtStyleRight);
                    currentrow++;
                    GenerateCell(ef, currentrow, 1, AppResources.lblFuelType, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_FUELTYPE), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 3, AppResources.lblVehicleType, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_VEHICLETYPE), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 5, AppResources.lblWeightGroupNo, fontStyleBold, fmtStyleRight);                    
                    GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_WEIGHTGROUPNUMBER), fontStyle, fmtStyleRight);
                    currentrow++;
                    GenerateCell(ef, currentrow, 1, AppResources.lblPurchaseDate, fontStyleBold, fmtStyleRight);                    
                    GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_PURCHASEDATE), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 3, AppResources.lblNoOfMonths, fontStyleBold, fmtStyleRight);                    
                    GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_MONTHS), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 5, AppResources.lblCombineAxles, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_COMBINED_AXELS), fontStyle, fmtStyleRight);
                }

                currentrow += 3;

                // The extra increment before the heading leaves three blank rows above this block
                // instead of the usual two.
                if (!"&nbsp;".Equals(HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_VEHICLEID)))
                {
                    currentrow++;
                    GenerateMergedCell(ef, currentrow, 0, AppResources.lblOldVehicleDetails, 6, fontStyleBold, fmtStyleLeft);
                    currentrow++;
                    GenerateCell(ef, currentrow, 1, AppResources.lblVehicleId, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_VEHICLEID), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 3, AppResources.lblVin, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_VIN), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 5, AppResources.lblModelYear, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_MODELYEAR), fontStyle, fmtStyleRight);
                    currentrow++;
                    GenerateCell(ef, currentrow, 1, AppResources.lblUnladenWeight, fontStyleBold, fmtStyleRight);
                    
                    GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_UNLADENWEIGHT), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 3, AppResources.lblFactoryPrice, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_FACTORYPRICE), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 5, AppResources.lblAxles, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_AXELS), fontStyle, fmtStyleRight);
                    currentrow++;
                    GenerateCell(ef, currentrow, 1, AppResources.lblNoOfSeats, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_SEATS), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 3, AppResources.lblEffectiveDate, fontStyleBold, fmtStyleRight);                    
                    GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_FEECOMPUTATIONDATE), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 5, AppResources.lblFuelType, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_FUELTYPE), fontStyle, fmtStyleRight);
                    currentrow++;
                    GenerateCell(ef, currentrow, 1, AppResources.lblVehicleType, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 2, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_VEHICLETYPE), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 3, AppResources.lblWeightGroupNo, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_WEIGHTGROUPNUMBER), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 5, AppResources.lblPurchaseDate, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_PURCHASEDATE), fontStyle, fmtStyleRight);
                    // The last row of the old vehicle block starts at column 3, leaving columns 1
                    // and 2 empty.
                    currentrow++;
                    GenerateCell(ef, currentrow, 3, AppResources.lblNoOfMonths, fontStyleBold, fmtStyleRight);                    
                    GenerateCell(ef, currentrow, 4, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_MONTHS), fontStyle, fmtStyleRight);
                    GenerateCell(ef, currentrow, 5, AppResources.lblCombineAxles, fontStyleBold, fmtStyleRight);
                    GenerateCell(ef, currentrow, 6, HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_COMBINED_AXELS), fontStyle, fmtStyleRight);
                }

                currentrow += 2;

                // Second pass over the jurisdictions, appending each one's fee lines below the
                // vehicle blocks. The increment at the top of each iteration leaves a blank row
                // between jurisdictions.
                var strJuris = string.Empty;
                List<LogRecordEntry> hclre = null;
                for (var k = 0; k < lstJurisdictions.Count; k++)
                {
                    currentrow++;
                    strJuris = Convert.ToString(lstJurisdictions[k]);

                    SetHandCalcDAORequest(model, strJuris, out inputDaoJuris);

                    // Reassigns all three lists with this jurisdiction's records, so every
                    // condition in this iteration tests the current jurisdiction rather than the
                    // first.
                    hclre = daoDriver.getHandCalcLogRecords(inputDaoJuris);
                    handLogRecordsEachJuris = HandLogViewUtil.getRecords(hclre, HandCalcKeys.ACCOUNT_LEVEL);
                    feeLogList = HandLogViewUtil.getRecords(hclre, HandCalcKeys.FEE_LEVEL);
                    vehLogList = HandLogViewUtil.getRecords(hclre, HandCalcKeys.VEHICLE_LEVEL);

                    // The new fee block is written only for jurisdictions whose own vehicle list
                    // carries a new vehicle id.
                    if (!"&nbsp;".Equals(HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_VEHICLEID)))
                    {
                        currentrow++;
                        // The heading joins the jurisdiction code with the calculator label and is
                        // merged over the key and value columns 0–1.
                        GenerateMergedCell(ef, currentrow, 0, string.Format("{0} {1}", strJuris, AppResources.hdrFeeCalculator), 1, fontStyleBold, fmtStyleLeft);
                        currentrow++;
                        GenerateMergedCell(ef, currentrow, 0, AppResources.hdrNewFeeDetails, 1, fontStyleBold, fmtStyleLeft);
                        // Each fee record is read as a pair: record[0] is the key name, written to
                        // column 0, and record[1] is the value, written to column 1. Lines keep
                        // the order of the log.
                        for (int i = 0; i < feeLogList.Count; i++)
                        {
                            string[] record = HandLogViewUtil.getRecord(feeLogList, i);
                            // Only the exact string "No" hides keys ending in KEY and leaves out
                            // DISC lines. Any other value, including null, lists both.
                            if ("No".Equals(model.DisplayKeyValue))
                            {
                                if (!record[0].EndsWith("KEY"))
                                {
                                    // A NEW key is listed only if its value is not the placeholder
                                    // and the key is at least 10 characters long, so shorter NEW
                                    // keys are never shown. The length check also keeps the
                                    // eight-character Substring below in range.
                                    if (record[0].StartsWith("NEW") && !record[1].Equals("&nbsp;"))
                                    {
                                        if (record[0].Length > 9)
                                        {
                                            if (record[0].Substring(0, 8).Equals("NEW_LAST"))
                                            {
                                                // Drops the leading four characters; for example,
                                                // "NEW_LAST_FEE" (12 characters) becomes
                                                // Substring(4, 8), which is "LAST_FEE". Other NEW
                                                // keys keep their full name.
                                                record[0] = record[0].Substring(4, record[0].Length - 4);
                                            }
                                            currentrow++;
                                            GenerateCell(ef, currentrow, 0, Convert.ToString(record[0]), fontStyle, fmtStyleRight);
                                            GenerateCell(ef, currentrow, 1, Convert.ToString(record[1]), fontStyle, fmtStyleRight);

                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (record[0].StartsWith("NEW") && !record[1].Equals("&nbsp;"))
                                {
                                    if (record[0].Length > 9)
                                    {
                                        if (record[0].Substring(0, 8).Equals("NEW_LAST"))
                                        {
                                            record[0] = record[0].Substring(4, record[0].Length - 4);
                                        }
                                        currentrow++;
                                        GenerateCell(ef, currentrow, 0, Convert.ToString(record[0]), fontStyle, fmtStyleRight);
                                        GenerateCell(ef, currentrow, 1, Convert.ToString(record[1]), fontStyle, fmtStyleRight);

                                    }
                                }
                                // DISC lines skip the length check and are listed in log order,
                                // mixed with the NEW lines.
                                if (record[0].StartsWith("DISC") && !record[1].Equals("&nbsp;"))
                                {
                                    currentrow++;
                                    GenerateCell(ef, currentrow, 0, Convert.ToString(record[0]), fontStyle, fmtStyleRight);
                                    GenerateCell(ef, currentrow, 1, Convert.ToString(record[1]), fontStyle, fmtStyleRight);

                                }
                            }
                        }
                    }

                    // The old fee block depends only on an old vehicle id or a carrier type
                    // change, not on the new fee block, so a jurisdiction can show old fee lines
                    // without new ones.
                    if (!"&nbsp;".Equals(HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_VEHICLEID))
                        || SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.SUPPLEMENT_TYPE)))
                    {
                        currentrow++;
                        GenerateMergedCell(ef, currentrow, 0, string.Format("{0} {1}", strJuris, AppResources.hdrFeeCalcOldFeeDetails), 1, fontStyleBold, fmtStyleLeft);
                        for (int i = 0; i < feeLogList.Count; i++)
                        {
                            string[] record = HandLogViewUtil.getRecord(feeLogList, i);
                            if ("No".Equals(model.DisplayKeyValue))
                            {
                                if (!record[0].EndsWith("KEY"))
                                {
                                    // OLD and CREDIT keys follow the same value and length rules
                                    // as the NEW lines. Only an OLD_LAST prefix is shortened, for
                                    // example "OLD_LAST_FEE" to "LAST_FEE"; CREDIT keys keep their
                                    // full name.
                                    if ((record[0].StartsWith("OLD") || record[0].StartsWith("CREDIT")) && !record[1].Equals("&nbsp;"))
                                    {
                                        if (record[0].Length > 9)
                                        {
                                            if (record[0].Substring(0, 8).Equals("OLD_LAST"))
                                            {
                                                record[0] = record[0].Substring(4, record[0].Length - 4);
                                            }
                                            currentrow++;
                                            GenerateCell(ef, currentrow, 0, Convert.ToString(record[0]), fontStyle, fmtStyleRight);
                                            GenerateCell(ef, currentrow, 1, Convert.ToString(record[1]), fontStyle, fmtStyleRight);

                                        }
                                    }
                                }
                            }
                            else
                            {
                                if ((record[0].StartsWith("OLD") || record[0].StartsWith("CREDIT")) && !record[1].Equals("&nbsp;"))
                                {
                                    if (record[0].Length > 9)
                                    {
                                        if (record[0].Substring(0, 8).Equals("OLD_LAST"))
                                        {
                                            record[0] = record[0].Substring(4, record[0].Length - 4);
                                        }
                                        currentrow++;
                                        GenerateCell(ef, currentrow, 0, Convert.ToString(record[0]), fontStyle, fmtStyleRight);
                                        GenerateCell(ef, currentrow, 1, Convert.ToString(record[1]), fontStyle, fmtStyleRight);

                                    }
                                }
                            }
                        }
                    }


                    // The FINAL rows need both a new vehicle id and either an old vehicle id or a
                    // carrier type change.
                    if (!"&nbsp;".Equals(HandLogViewUtil.get(vehLogList, HandCalcKeys.NEW_VEHICLEID)))
                    {
                        if (!"&nbsp;".Equals(HandLogViewUtil.get(vehLogList, HandCalcKeys.OLD_VEHICLEID)) || SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(HandLogViewUtil.get(handLogRecordsEachJuris, HandCalcKeys.SUPPLEMENT_TYPE)))
                        {
                            for (int i = 0; i < feeLogList.Count; i++)
                            {
                                string[] record = HandLogViewUtil.getRecord(feeLogList, i);
                                // Lists every FINAL key except the three that get labelled rows
                                // below. Unlike the fee lines, these rows do not filter
                                // placeholder values.
                                if (record[0].StartsWith("FINAL") && !record[0].Equals(HandCalcKeys.FINAL_FEE_COMPUTE) && !record[0].Equals(HandCalcKeys.FINAL_FEE_BEFORE_ROUND) && !record[0].Equals(HandCalcKeys.FINAL_FEE_AFTER_ROUND))
                                {
                                    
                                    currentrow++;
                                    GenerateCell(ef, currentrow, 0, Convert.ToString(record[0]), fontStyleHdrBold, fmtStyleRight);
                                    GenerateCell(ef, currentrow, 1, Convert.ToString(record[1]), fontStyleHdrBold, fmtStyleRight);

                                }
                            }

                            currentrow++;
                            GenerateCell(ef, currentrow, 0, AppResources.hdrFinalFeeComp, fontStyleHdrBold, fmtStyleRight);
                            var finalFeeComp = HandLogViewUtil.get(feeLogList, HandCalcKeys.FINAL_FEE_COMPUTE);
                            // A missing value is shown as an empty cell here, not as "&nbsp;".
                            finalFeeComp = StringUtil.equalsIgnoreCase(finalFeeComp, "&nbsp;") ? "" : finalFeeComp;
                            GenerateCell(ef, currentrow, 1, finalFeeComp, fontStyleHdrBold, fmtStyleRight);
                            currentrow++;
                            GenerateCell(ef, currentrow, 0, AppResources.hdrFinalFeeCompBeforeRound, fontStyleHdrBold, fmtStyleRight);
                            var finalFeeCompBeforeRound = HandLogViewUtil.get(feeLogList, HandCalcKeys.FINAL_FEE_BEFORE_ROUND);
                            // Same empty-cell rule as the computed final fee just above.
                            finalFeeCompBeforeRound = StringUtil.equalsIgnoreCase(finalFeeCompBeforeRound, "&nbsp;") ? "" : finalFeeCompBeforeRound;
                            GenerateCell(ef, currentrow, 1, finalFeeCompBeforeRound, fontStyleHdrBold, fmtStyleRight);
                        }
                    }

                    // Written for every jurisdiction whatever the blocks above showed. A missing
                    // value appears as "0" rather than empty, matching the 0 used on the fee
                    // sheet.
                    currentrow++;
                    GenerateCell(ef, currentrow, 0, AppResources.hdrFinalFeeAfterRound, fontStyleHdrBold, fmtStyleRight);
                    var finalFeeAftRound = HandLogViewUtil.get(feeLogList, HandCalcKeys.FINAL_FEE_AFTER_ROUND);
                    finalFeeAftRound = StringUtil.equalsIgnoreCase(finalFeeAftRound, "&nbsp;") ? "0" : finalFeeAftRound;
                    GenerateCell(ef, currentrow, 1, finalFeeAftRound, fontStyleHdrBold, fmtStyleRight);
                }

                // For a bare file name the directory part is empty and no folder is created;
                // otherwise any missing folder levels are created before saveFile writes the
                // workbook.
                string reportDir = Path.GetDirectoryName(excelFileName);
                if (!string.IsNullOrEmpty(reportDir) && !Directory.Exists(reportDir))
                {
                    Directory.CreateDirectory(reportDir);
                }
                ef.saveFile(excelFileName);
            }
            catch (Exception e)
            {
                // The full exception text is logged at fatal level. Callers then receive a plain
                // Exception with the original as InnerException, and the exit debug line is not
                // written on failure.
                logger.fatal("Exception in HandLogReport.getExcel():" + e);

                throw new Exception("Exception in HandLogReport.getExcel():" + e.Message, e);
            }

            logger.debug("Exiting HandLogReport.getExcel()");
        }

        /// <summary>
        /// The request carries the five supplement identifiers but no jurisdiction or VIN. The
        /// returned list is used as is, and its order drives every jurisdiction loop in getExcel.
        /// </summary>
        private static List<string> GetJurisdictionList(HandCalculatorVo model, MCSFeeDriverSql dao)
        {
            HandCalcJurisVinDAORequest jurisInputVinSQL = new HandCalcJurisVinDAORequest();
            jurisInputVinSQL.setCarrierAcctNumber(model.AccountNo);
            jurisInputVinSQL.setFleetExpCCYY(model.FltExpYear);
            jurisInputVinSQL.setFleetExpMM(model.FltExpMonth);
            jurisInputVinSQL.setFleetNumber(model.FleetNbr);
            jurisInputVinSQL.setSupplementNumber(model.SupplementNo);
            return dao.getHandCalcJurisVinInfo(jurisInputVinSQL).getJurisdictionList();
        }

        /// <summary>
        /// Creates a new request on each call, so no request object is shared between fetches. It
        /// sets the same five identifiers as GetJurisdictionList plus the given jurisdiction, with
        /// model.SelectedVehicle as the VIN.
        /// </summary>
        private static void SetHandCalcDAORequest(HandCalculatorVo model, string jurisdiction, out HandCalcDAORequest inputDaoJuris)
        {
            inputDaoJuris = new HandCalcDAORequest();
            inputDaoJuris.setCarrierAcctNumber(model.AccountNo);
            inputDaoJuris.setFleetExpCCYY(model.FltExpYear);
            inputDaoJuris.setFleetExpMM(model.FltExpMonth);
            inputDaoJuris.setFleetNumber(model.FleetNbr);
            inputDaoJuris.setSupplementNumber(model.SupplementNo);
            inputDaoJuris.setJuris(jurisdiction);
            inputDaoJuris.setVin(model.SelectedVehicle);
        }

        /// <summary>
        /// The value goes into the first cell, then columns colNumber through colMerge of that
        /// single row are merged and the style is applied to the whole region; for example,
        /// colNumber 0 and colMerge 6 span seven columns.
        /// </summary>
        private static void GenerateMergedCell(ExcelFileUtility excelFileUtility, int currentrow, int colNumber,
            string cellValue, int colMerge, BaseExcelFileUtility.CustomFont fontStyle, BaseExcelFileUtility.CustomCellFormat customCellFormat)
        {
            excelFileUtility.getCell(currentrow, colNumber);
            excelFileUtility.setCellValue(cellValue);
            var mergeRegionAddress = excelFileUtility.mergeCell(currentrow, colNumber, currentrow, colMerge);
            excelFileUtility.setCellStyleToMergedCell(mergeRegionAddress, fontStyle, customCellFormat, true);

        }

        /// <summary>
        /// getCell selects the cell, and setCellValue and setCellStyle take no cell argument, so
        /// they act on that selection. The three calls must stay together and in this order.
        /// </summary>
        private static void GenerateCell(ExcelFileUtility excelFileUtility, int currentrow, int colNumber,
            object cellValue, BaseExcelFileUtility.CustomFont fontStyle, BaseExcelFileUtility.CustomCellFormat customCellFormat)
        {
            excelFileUtility.getCell(currentrow, colNumber);
            excelFileUtility.setCellValue(cellValue);
            excelFileUtility.setCellStyle(fontStyle, customCellFormat, true);
        }
    }
}
