/*
 * Runs a monthly county fee distribution batch in two parts and writes progress messages to the
 * batch response log. The normal part copies any distribution rows already stored for the month to
 * history and deletes them. It then splits the distribution and remittance amounts across counties
 * by stored percentages, inserting one row per county plus three rows holding the raw input
 * amounts. The smart-county part archives and deletes the month's smart-county rows, then sums
 * four fee totals for each qualifying paid supplement and passes them as tuples to an insert step
 * that writes four rows per supplement and stamps the supplement. Each step returns a row count,
 * and the entry method adds these up.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class CountyMonthlyDistCommandService : ICountyMonthlyDistCommandService
    {
        private static AppLogger logger = new AppLogger(typeof(CountyMonthlyDistCommandService));

        /// <summary>
        /// Collaborators supplied through the constructor; the methods read from and write through
        /// these and keep no state of their own between calls.
        /// </summary>
        private readonly CdDistFactorDao _cdDistFactorDao;
        private readonly InitMonthlyDistributionDao _initMonthlyDistributionDao;
        private readonly McsSmartCountyDao _mcsSmartCountyDao;
        private readonly SupplementDao _supplementDao;
        private readonly VehicleFeeDao _vehicleFeeDao;
        private readonly IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly SuppFeeDao _suppFeeDao;
        private readonly ICdCountyQueryService _iCdCountyQueryService;
        /// <summary>
        /// Only stores the injected collaborators with no null checks, so a missing dependency
        /// shows up when a method first uses it.
        /// </summary>
        public CountyMonthlyDistCommandService(SupplementDao supplementDao, VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, SuppFeeDao suppFeeDao, CdDistFactorDao cdDistFactorDao, InitMonthlyDistributionDao initMonthlyDistributionDao, IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService, McsSmartCountyDao mcsSmartCountyDao, ICdCountyQueryService iCdCountyQueryService)
        {
            _iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
            _cdDistFactorDao = cdDistFactorDao;
            _initMonthlyDistributionDao = initMonthlyDistributionDao;
            _mcsSmartCountyDao = mcsSmartCountyDao;
            _supplementDao = supplementDao;
            _vehicleFeeDao = vehicleFeeDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _suppFeeDao = suppFeeDao;
            _iCdCountyQueryService = iCdCountyQueryService;
        }


        /// <summary>
        /// This method is used to execute County Distribution process. 
        /// </summary>
        /// <param name="context">The Transaction context</param>
        /// <param name="month">The Formated Month such as 04,05 </param>
        /// <param name="year">4 digit Year</param>
        /// <param name="distAmt">Distribution Amount</param>
        /// <param name="remAmt">Remittance Amount</param>
        /// <param name="addAmt">Clearing house amount</param>
        /// <param name="batchResponse">Batch Response Log</param>
        /// <seealso cref="InitMonthlyDistributionDao.getInitMonthlyDistributionDtoByDate"/>
        /// <seealso cref="InitMonthlyDistributionDao.insertInitMonthlyDistributionHistDto"/>
        /// <seealso cref="InitMonthlyDistributionDao.removeMonthlyDistDtosByDate"/>
        /// <seealso cref="CountyMonthlyDistCommandService.insertCountyDistributionFees"/>
        /// <seealso cref="McsSmartCountyDao.getMcsSmartCountyDtosByDate"/>
        /// <seealso cref="McsSmartCountyDao.insertMcsSmartCountyDtoToHist"/>
        /// <seealso cref="McsSmartCountyDao.deleteMcsSmartCountyDtosByDate"/>
        /// <seealso cref="CountyMonthlyDistCommandService.insertSamrtCountyDistributionFees"/>
        /// <seealso cref="VehicleFeeDao.getBaseVehFeesDtos"/>
        /// <seealso cref="VehicleSupplementDao.fetchVehicleSuppDetails"/>
        /// <seealso cref="IMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit"/>
        /// <seealso cref="SuppFeeDao.getSuppFeeFor"/>
        /// <seealso cref="VehicleFeeDao.getVehiclesFees"/>
        /// <returns>Returns the number of rows modified.</returns>
        /// <exception cref="SystemException">Thrown if there are any issues in this method or any methods thrown in this method.</exception> 
        public int executeCountyDistributionProcess(SessionContext context, string month, short year, decimal distAmt, decimal remAmt, decimal addAmt, BatchResponse batchResponse)
        {
            // Convert.ToInt16 turns a zero-padded month such as "04" into 4, and non-numeric text
            // throws before any data is touched. A null month becomes 0, which passes the
            // archiving steps but makes the DateTime constructor further down throw.
            short monthInShort = Convert.ToInt16(month);
            int rowCount = 0;
            batchResponse.Info.AppendLine("Process Satrted for Normal County Distribution");
            // Rows already stored for this month are copied to history one at a time and then
            // deleted in one call, so a rerun for the same month replaces earlier results instead
            // of adding to them.
            List<InitMonthlyDistributionDto> initMonths = _initMonthlyDistributionDao.getInitMonthlyDistributionDtoByDate(year, monthInShort);
            if (initMonths.Count > 0)
            {
                batchResponse.Info.AppendLine("Records Found For Month : " + month + " Year : " + year+ " into MCS_INIT_MNTH_DIST table. Transferring Records to MCS_INIT_MNTH_DIST_HIST Table.");
                int totalCount = 0;
                foreach (InitMonthlyDistributionDto item in initMonths)
                {
                    _initMonthlyDistributionDao.insertInitMonthlyDistributionHistDto(item);
                    totalCount++;
                }
                // The delete runs only after every row has been copied; if a history insert
                // throws, this line is not reached and the original rows stay.
                _initMonthlyDistributionDao.removeMonthlyDistDtosByDate(monthInShort, year);
                batchResponse.Info.AppendLine("Records are deleted from MCS_INIT_MNTH_DIST table.");
                batchResponse.Info.AppendLine("Total records moved to MCS_INIT_MNTH_DIST_HIST table: " + totalCount);
            }
 
            // The rows inserted by the normal distribution start the returned total, and the
            // smart-county count is added to it later.
            rowCount = insertCountyDistributionFees(context, monthInShort, year, distAmt, remAmt, addAmt, batchResponse);

            batchResponse.Info.AppendLine("Process Completed for Normal County Distribution");
            #region "Smart County"
            batchResponse.Info.AppendLine("Process Satrted for Smart County Distribution");

            // The smart-county part works on a date range instead of month and year. For month 4,
            // fromDate is day 1 and toDate is day 30 (the first of the next month minus one day),
            // which also handles month lengths and leap years. A month outside 1 to 12 throws
            // here, after the normal distribution has already been written.
            DateTime fromDate = new DateTime(year, monthInShort, 1);
            DateTime toDate = fromDate.AddMonths(1).AddDays(-1);

            // The same archive-then-delete pattern as above, keyed by the month's date range
            // instead of month and year.
            List<McsSmartCountyDto> mcsSmartCountyDtos = _mcsSmartCountyDao.getMcsSmartCountyDtosByDate(fromDate, toDate);

            if (mcsSmartCountyDtos.Count > 0)
            {
                batchResponse.Info.AppendLine("Records Found For Month : " + month + " Year : " + year+ " into MCS_SMART_COUNTY table. Transferring Records to MCS_SMART_COUNTY_HIST Table.");

                int totalCount = 0;
                foreach (McsSmartCountyDto item in mcsSmartCountyDtos)
                {
                    _mcsSmartCountyDao.insertMcsSmartCountyDtoToHist(item);
                    totalCount++;
                }
                _mcsSmartCountyDao.deleteMcsSmartCountyDtosByDate(fromDate, toDate);
                batchResponse.Info.AppendLine("Records are deleted from MCS_SMART_COUNTY table.");
                batchResponse.Info.AppendLine("Total records moved to MCS_SMART_COUNTY_HIST table: " + totalCount);
            }

            // Only supplements whose full payment falls inside the month and that match the code
            // passed here are distributed; each one produces exactly one tuple.
            List<SupplementDto> supplementDtos = _supplementDao.getSupplementDtosFullPayBtweenPaymentDate(fromDate, toDate, "CDB");
            List<Tuple<SupplementDto, decimal, decimal, decimal, decimal>> smartTuples = new List<Tuple<SupplementDto, decimal, decimal, decimal, decimal>>();
            foreach (var supplementDto in supplementDtos)
            {
                // Base fees, vehicle supplements and credits are all fetched by the same key of
                // account, fleet, expiration year, expiration month and supplement number.
                List<BaseVehFeesDto> baseVehFeesDtos = _vehicleFeeDao.getBaseVehFeesDtos(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);

                VehicleSupplementDto[] vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                // This first credit lookup asks for consumed county credits. Its total is used
                // only for the county fee below.
                List<McsIrVehCreditDto> mcsIrVehCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.CNTY_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplementDto.SuppNbr, supplementDto.InvoiceNbrInd, -1, -1, 0, 0);

                // Each Sum over an empty list or array gives 0, so a supplement with no matching
                // rows contributes zero rather than failing.
                decimal totalGrossM = baseVehFeesDtos.Sum(a => a.BaseCntyRegM - a.BaseCntyRegCreditM);
                decimal totalCountyCreditConsumedAmt = vehicleSupplementDtos.Sum(a => a.CountyCreditConsumedAmt);
                decimal totalCreditConAmount = mcsIrVehCreditDtos.Sum(a => a.ConCrdtM);

                // County fee net of all credits. Example: base county registration 120 with credit
                // 20 gives a gross of 100; with 10 consumed on vehicle supplements and 5 in
                // consumed credit records, totalCntyFeeM is 100 - (10 + 5) = 85.
                decimal totalCntyFeeM = totalGrossM - (totalCountyCreditConsumedAmt + totalCreditConAmount);

                // The credit list variable is reused for the county-state credit type. The county
                // credit total above must be computed before this reassignment, or it would sum
                // the wrong credits.
                mcsIrVehCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplementDto.SuppNbr, supplementDto.InvoiceNbrInd, -1, -1, 0, 0);

                // Same subtraction as the county fee, but using base fee minus base credit and the
                // county-state consumed amounts.
                decimal totalFeeM = baseVehFeesDtos.Sum(a => a.BaseM - a.BaseCreditM);
                decimal totalCountyStateCreditConsumedAmt = vehicleSupplementDtos.Sum(a => a.CntyStateCreditConAmt);
                decimal totalCntyStateCrditConAmt = mcsIrVehCreditDtos.Sum(a => a.ConCrdtM);

                decimal totalCntyStateFeeM = totalFeeM - (totalCountyStateCreditConsumedAmt + totalCntyStateCrditConAmt);

                decimal totalAdminM = 0;

                // Admin fee is the sum of AdmFeeM over supplemental fee rows whose WaiveFlag is
                // not "Y" in any letter case. Waived rows add nothing, and no rows gives 0.
                totalAdminM = _suppFeeDao.getSuppFeeFor(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr).Where(x => !StringUtil.equalsIgnoreCase(x.WaiveFlag, "Y")).ToList().Sum(x => x.AdmFeeM);   

                VehicleFeeDto[] VehicleFeeDtos = _vehicleFeeDao.getVehiclesFees(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);   

                // Foreign fees sum IrpFeeM minus CreditM only over vehicle fee rows whose
                // jurisdiction differs from the base jurisdiction; rows for the base jurisdiction
                // are left out.
                decimal totalForeignM = VehicleFeeDtos.Where(a => a.Jur != Constants.UtilSettings.BaseJuris).Sum(a => a.IrpFeeM - a.CreditM);    

                // Tuple order matters. Item2 is the county fee, Item3 the county-state fee, Item4
                // the admin fee and Item5 the foreign fees, and the insert method maps each
                // position to a fixed fee type.
                var tuple = new Tuple<SupplementDto, decimal, decimal, decimal, decimal>(supplementDto, totalCntyFeeM, totalCntyStateFeeM,
                    totalAdminM, totalForeignM);  

                smartTuples.Add(tuple);
            }

            // The insert step runs only when at least one supplement qualified. Otherwise the log
            // notes that nothing was found, and the count stays at the normal-distribution total.
            if (smartTuples.Count > 0)
            {
                rowCount += insertSamrtCountyDistributionFees(context, fromDate, toDate, smartTuples, batchResponse);
            }
            else
            {
                batchResponse.Info.AppendLine("No records found for Smart County Distribution");
            }

            batchResponse.Info.AppendLine("Process Completed for Smart County Distribution");
            #endregion
            // Combined count of normal distribution rows and smart-county rows.
            return rowCount;
        }

        /// <summary>
        /// This method is used to insert County Distribution Fees into MCS_INIT_MNTH_DIST table. 
        /// </summary>
        /// <param name="context">The Transaction context</param>
        /// <param name="month">The Formated Month such as 04,05 </param>
        /// <param name="year">4 digit Year</param>
        /// <param name="distAmt">Distribution Amount</param>
        /// <param name="remAmt">Remittance Amount</param>
        /// <param name="addAmt">Clearing house amount</param>
        /// <param name="batchResponse">Batch Response Log</param>
        /// <seealso cref="CdDistFactorDao.getCdDistFactorList"/>
        /// <seealso cref="InitMonthlyDistributionDao.getNewUID1"/>
        /// <seealso cref="InitMonthlyDistributionDao.insertInitMonthlyDistributionDto"/>
        /// <returns>Returns the number of rows modified.</returns>
        /// <exception cref="SystemException">Thrown if there are any issues in this method or any methods thrown in this method.</exception>     
        public int insertCountyDistributionFees(SessionContext context, short month, short year, decimal distAmt, decimal remAmt, decimal addAmt, BatchResponse batchResponse)
        {

            // All distribution factors are loaded once and split by fee type with a
            // case-insensitive match; factors of any other type are ignored.
            List<CdDistFactorDto> cdDistFactorDtos = _cdDistFactorDao.getCdDistFactorList();
            List<CdDistFactorDto> mobileMachineryDistAmtFees = cdDistFactorDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, Constants.CountyDistFactorType.MobileMachineryDistAmt)).ToList();
            List<CdDistFactorDto> remittanceAmtFees = cdDistFactorDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, Constants.CountyDistFactorType.IrpRemittanceAmt)).ToList();

            // Picks the county that absorbs rounding differences: among counties whose FipsJurCd
            // is not 2, the one that sorts first by VendorAccount. If no county qualifies, or it
            // has no factor row for a fee type, the remainder is not assigned and the county
            // amounts may not add up to the total.
            CdCountyDto firstCounty = _iCdCountyQueryService.getAllCountyDetails().Where(a => a.FipsJurCd != 2).OrderBy(a => a.VendorAccount).FirstOrDefault();

            List<InitMonthlyDistributionDto> monthlyDistributionDtos = new List<InitMonthlyDistributionDto>();

            // Running total of rounded county amounts and the leftover after rounding; both are
            // reset before the second pass.
            decimal totalMntryM = 0, remainMntryM = 0;
            int rowCount = 0;

            batchResponse.Info.AppendLine("Distribution started for Mobile Machinery Amount");
            //Distribution based on the distribution factor from CD_COUNTY_DIST_FACTOR table for fee type of  'MobileMachineryDistAmt'
            foreach (CdDistFactorDto item in mobileMachineryDistAmtFees)
            {
                // Each county's share is distAmt times its percentage, rounded to cents.
                // Math.Round on a decimal rounds midpoints to even by default.
                decimal eachCountyFeeM = Math.Round((distAmt * item.DistPercentage), 2);

                InitMonthlyDistributionDto initialMonthlyDistributionVo = new InitMonthlyDistributionDto();
                // Each row gets a fresh identifier from the DAO and is only queued here; inserting
                // waits until the remainder has been applied.
                initialMonthlyDistributionVo.Uid1 = _initMonthlyDistributionDao.getNewUID1();
                initialMonthlyDistributionVo.Month = month;
                initialMonthlyDistributionVo.Year = year;
                initialMonthlyDistributionVo.FipsCntyCd = item.FipsCntyCd;
                initialMonthlyDistributionVo.SrvcFeeType = Constants.CountyDistFactorType.MobileMachineryDistAmt;
                initialMonthlyDistributionVo.DistFeeM = eachCountyFeeM;
                initialMonthlyDistributionVo.WorkstationId = context.WorkstationId;
                initialMonthlyDistributionVo.CreateTs = DateTime.Now;
                initialMonthlyDistributionVo.CreateUserid = context.UserId;
                initialMonthlyDistributionVo.OfficeId = context.OfficeId;

                monthlyDistributionDtos.Add(initialMonthlyDistributionVo);
                totalMntryM += eachCountyFeeM;
            }
            // Example: distAmt 100 over three factors of 0.3333 gives 33.33 each and a total of
            // 99.99. remainMntryM is then 0.01, and the first county's row becomes 33.34. The
            // remainder can also be negative when rounding goes up.
            remainMntryM = distAmt - totalMntryM;
            if (firstCounty != null && monthlyDistributionDtos.Count != 0)
            {
                if (monthlyDistributionDtos.Any(a => a.FipsCntyCd == firstCounty.FipsCntyCd))
                {
                    // Only the first queued row with that county code receives the remainder, even
                    // if several factor rows share the code.
                    monthlyDistributionDtos.FirstOrDefault(a => a.FipsCntyCd == firstCounty.FipsCntyCd).DistFeeM += remainMntryM;
                }
            }

            // Rows are inserted only after the adjustment, so the stored amount of the first
            // county already includes the remainder.
            foreach (InitMonthlyDistributionDto item in monthlyDistributionDtos)
            {
                _initMonthlyDistributionDao.insertInitMonthlyDistributionDto(item);
                rowCount++;
            }
            batchResponse.Info.AppendLine("Distribution completed for Mobile Machinery Amount");


            // Totals are reset so the remittance pass starts from zero.
            totalMntryM = remainMntryM = 0;
            // Clearing the list is required: without it, the mobile machinery rows already
            // inserted above would be inserted a second time in the remittance loop.
            monthlyDistributionDtos.Clear();
            batchResponse.Info.AppendLine("Distribution started for Remittance Amount");
            //Distribution based on the distribution factor from CD_COUNTY_DIST_FACTOR table for fee type of  'ReimittanceAmt'
            foreach (CdDistFactorDto item in remittanceAmtFees)
            {
                // The remittance pool is the remittance plus the clearing house amount, scaled by
                // a configured factor, then split by each county's percentage and rounded.
                // Example: remAmt 900, addAmt 100 and a factor of 0.5 give a pool of 500, so a 0.2
                // share is 100.00.
                decimal eachCountyFeeM = Math.Round((((remAmt + addAmt) * Constants.UtilSettings.CountyDistributionFactor ) * item.DistPercentage), 2);

                InitMonthlyDistributionDto initialMonthlyDistributionVo = new InitMonthlyDistributionDto();
                initialMonthlyDistributionVo.Uid1 = _initMonthlyDistributionDao.getNewUID1();
                initialMonthlyDistributionVo.Month = month;
                initialMonthlyDistributionVo.Year = year;
                initialMonthlyDistributionVo.FipsCntyCd = item.FipsCntyCd;
                initialMonthlyDistributionVo.SrvcFeeType = Constants.CountyDistFactorType.IrpRemittanceAmt;
                initialMonthlyDistributionVo.DistFeeM = eachCountyFeeM;
                initialMonthlyDistributionVo.WorkstationId = context.WorkstationId;
                initialMonthlyDistributionVo.CreateTs = DateTime.Now;
                initialMonthlyDistributionVo.CreateUserid = context.UserId;
                initialMonthlyDistributionVo.OfficeId = context.OfficeId;

                totalMntryM += eachCountyFeeM;

                monthlyDistributionDtos.Add(initialMonthlyDistributionVo);
            }

            // The remainder is taken from the unrounded pool. The first county's row therefore
            // absorbs both rounding differences and any shortfall when the percentages do not sum
            // to one.
            remainMntryM = (remAmt + addAmt) * Constants.UtilSettings.CountyDistributionFactor - totalMntryM;
            if (firstCounty != null && monthlyDistributionDtos.Count != 0)
            {
                if (monthlyDistributionDtos.Any(a => a.FipsCntyCd == firstCounty.FipsCntyCd))
                {
                    monthlyDistributionDtos.FirstOrDefault(a => a.FipsCntyCd == firstCounty.FipsCntyCd).DistFeeM += remainMntryM;
                }
            }

            //Entering remaining beyond what factor already distributed to FirstCounty
            foreach (InitMonthlyDistributionDto item in monthlyDistributionDtos)
            {
                _initMonthlyDistributionDao.insertInitMonthlyDistributionDto(item);
                rowCount++;
            }

            // Add an FIPS_CNTY_CD=0 record for MOBILE_MACHINERY_AMT
            InitMonthlyDistributionDto initMonthlyDistributionVo3 = new InitMonthlyDistributionDto();
            // Three rows with county code 0 record the raw input amounts for the month, one per
            // input type. A single DTO is reused: before each insert its identifier, fee type and
            // amount are replaced, while month, year, audit fields and county code stay the same.
            initMonthlyDistributionVo3.Uid1 = _initMonthlyDistributionDao.getNewUID1();
            initMonthlyDistributionVo3.Month = month;
            initMonthlyDistributionVo3.Year = year;
            initMonthlyDistributionVo3.FipsCntyCd = 0;
            initMonthlyDistributionVo3.WorkstationId = context.WorkstationId;
            initMonthlyDistributionVo3.CreateTs = DateTime.Now;
            initMonthlyDistributionVo3.CreateUserid = context.UserId;
            initMonthlyDistributionVo3.OfficeId = context.OfficeId;
            initMonthlyDistributionVo3.Uid1 = _initMonthlyDistributionDao.getNewUID1();
            initMonthlyDistributionVo3.SrvcFeeType = Constants.CountyDistUserInputedFeeType.MobileMachineryAmt;//Entering record for F1 allocated Amount
            initMonthlyDistributionVo3.DistFeeM = distAmt;
            _initMonthlyDistributionDao.insertInitMonthlyDistributionDto(initMonthlyDistributionVo3);
            rowCount += 1;

            // A fresh identifier is taken for each insert so the three rows stay distinct.
            initMonthlyDistributionVo3.Uid1 = _initMonthlyDistributionDao.getNewUID1();
            initMonthlyDistributionVo3.SrvcFeeType = Constants.CountyDistUserInputedFeeType.RemittanceAmt;//Entering record for F1 allocated Amount
            initMonthlyDistributionVo3.DistFeeM = remAmt;
            _initMonthlyDistributionDao.insertInitMonthlyDistributionDto(initMonthlyDistributionVo3);
            rowCount += 1;

            initMonthlyDistributionVo3.Uid1 = _initMonthlyDistributionDao.getNewUID1();
            initMonthlyDistributionVo3.SrvcFeeType = Constants.CountyDistUserInputedFeeType.ClearingHouseAmt;//Entering record for F1 allocated Amount
            initMonthlyDistributionVo3.DistFeeM = addAmt;
            _initMonthlyDistributionDao.insertInitMonthlyDistributionDto(initMonthlyDistributionVo3);
            rowCount += 1;

            batchResponse.Info.AppendLine("Distribution completed for Remittance Amount");

            // The logged and returned count equals the mobile machinery rows plus the remittance
            // rows plus the three input rows.
            batchResponse.Info.AppendLine("Total recrods inserted into MCS_INIT_MNTH_DIST table : " + rowCount);
            return rowCount;
        }

        /// <summary>
        /// This method is used to insert Smart County Distribution Fees into MCS_SMART_COUNTY table. 
        /// </summary>
        /// <param name="context">The Transaction context</param>
        /// <param name="fromDate">The start date of the month.</param>
        /// <param name="toDate">The end date of the month</param>
        /// <param name="smartTuples">A list of tuples of supplementDto,TotalCntyFeeM,TotCntyStateFeeM,TotAdminM,TotForeignM</param> 
        /// <param name="batchResponse">Batch Response Log</param>
        /// <seealso cref="McsSmartCountyDao.insertMcsSmartCountyDto"/>
        /// <seealso cref="SupplementDao.updateSupplementFor"/>
        /// <returns>Returns the number of rows modified.</returns>
        /// <exception cref="SystemException">Thrown if there are any issues in this method or any methods thrown in this method.</exception>
        public int insertSamrtCountyDistributionFees(SessionContext context, DateTime fromDate, DateTime toDate, List<Tuple<SupplementDto, decimal, decimal, decimal, decimal>> smartTuples, BatchResponse batchResponse)
        {
            // Count of rows written, built up as four per tuple.
            int rowCount = 0;
            foreach (var item in smartTuples)
            {
                // One DTO per supplement carries the shared key, payment and audit data; only
                // AdmFeeType and AdmFeeM change between its four inserts.
                McsSmartCountyDto mcsSmartCountyDto = new McsSmartCountyDto();
                SupplementDto supplementDto = item.Item1;
                mcsSmartCountyDto.AccountNbr = supplementDto.AccountNbr;
                mcsSmartCountyDto.FlNbr = supplementDto.FltNbr;
                mcsSmartCountyDto.FlExpCcyy = supplementDto.FltExpCcYy;
                mcsSmartCountyDto.FlExpMm = supplementDto.FltExpMm;
                mcsSmartCountyDto.SupNbr = supplementDto.SuppNbr;
                mcsSmartCountyDto.PaymentDt = supplementDto.PaymentD;            
                // These two fields are set to empty strings and are not derived from the
                // supplement.
                mcsSmartCountyDto.CmvFlType = string.Empty;
                mcsSmartCountyDto.PayLocation = string.Empty;
                mcsSmartCountyDto.SrvcLocation = supplementDto.SrvcLocation;
                // Every row from one run carries the same month range passed in by the caller.
                mcsSmartCountyDto.FromDate = fromDate;
                mcsSmartCountyDto.ToDate = toDate;
                mcsSmartCountyDto.CreateTs = mcsSmartCountyDto.LastUpdTs = DateTime.Now;
                mcsSmartCountyDto.CreateUserid = mcsSmartCountyDto.LastUpdUserid = context.UserId;
                mcsSmartCountyDto.OfficeId = context.OfficeId;
                // The county fee from Item2 is written under the WyBased472 fee type. The
                // following blocks map Item3 to StateFee, Item4 to AdminFee and Item5 to
                // ForeignFees.
                mcsSmartCountyDto.AdmFeeType = Constants.CountyDistFeeType.WyBased472;
                mcsSmartCountyDto.AdmFeeM = item.Item2;
                //Inserting the total CntyFee
                _mcsSmartCountyDao.insertMcsSmartCountyDto(mcsSmartCountyDto);
                mcsSmartCountyDto.AdmFeeType = Constants.CountyDistFeeType.StateFee;
                mcsSmartCountyDto.AdmFeeM = item.Item3;
                //Inserting the total CntyStateFee
                _mcsSmartCountyDao.insertMcsSmartCountyDto(mcsSmartCountyDto);
                mcsSmartCountyDto.AdmFeeType = Constants.CountyDistFeeType.AdminFee;
                mcsSmartCountyDto.AdmFeeM = item.Item4;
                //Inserting the total AdmFee
                _mcsSmartCountyDao.insertMcsSmartCountyDto(mcsSmartCountyDto);
                mcsSmartCountyDto.AdmFeeType = Constants.CountyDistFeeType.ForeignFees;
                mcsSmartCountyDto.AdmFeeM = item.Item5;
                //Inserting the total ForeignFee
                _mcsSmartCountyDao.insertMcsSmartCountyDto(mcsSmartCountyDto);

                // After its four rows are written, the supplement gets CntySmartDt set to the
                // current time and is saved through the supplement DAO.
                supplementDto.CntySmartDt = DateTime.Now;
                _supplementDao.updateSupplementFor(supplementDto);

                // Adds four per supplement by construction, without checking what the insert calls
                // did.
                rowCount += 4;
            }

            // The logged count equals four times the number of tuples received.
            batchResponse.Info.AppendLine("Total recrods inserted into MCS_SMART_COUNTY table : " + rowCount);
            return rowCount;
        }
    }
}
