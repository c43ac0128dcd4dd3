/*
 * Builds a fixed-width export of vehicle registration records for a date range and saves each
 * exported row. generateFileForDestiny reads source rows, groups them by carrier account, fleet
 * number, fleet expiry year and month and supplement number, and loads enterprise, fleet, address,
 * invoice and supplement data once per group. For every row in a group it then gathers fees,
 * mileage and weights, sets the flag fields and formats one record, and it closes each group with
 * one carrier record. The private helpers supply the transaction codes, the jurisdiction-weight
 * block and the admin-fee block. All records share one batch number; the text goes to a dated file
 * and a fixed-name file, and only then are the rows inserted through insertDestinyDtos.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using System.IO;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using System.Linq;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;

using IAddressQueryService = IRPServiceLayer.Standard.Enterprise.Service.IQuery.IAddressQueryService;
using static Utility.Standard.Util.Constants;
namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Command service that turns daily view rows into the export file and the saved batch rows. It
    /// keeps no state between calls apart from the injected DAOs and query services, so each call
    /// to generateFileForDestiny builds its own batch from scratch.
    /// </summary>
    public class DestinyCommandService : IDestinyCommandService
    {
        /// <summary>
        /// Supplies the batch number shared by every record of a run and performs the per-row
        /// inserts once the files are written.
        /// </summary>
        private readonly IRPDataLayer.Standard.Dao.DestinyDao _destinyDao;
        /// <summary>
        /// Source of the rows to export; generateFileForDestiny queries it once per run with the
        /// caller's date range.
        /// </summary>
        private readonly CviewDailyDao _cviewDailyDao;
        private readonly MileageDao _mileageDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        /// <summary>
        /// The null initializer is replaced by the constructor argument, because a readonly field
        /// may still be assigned in the constructor.
        /// </summary>
        private readonly VehSupFeeDao _vehSupFeeDao = null;
        private readonly WeightGroupDao _weightGroupDao;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao;
        private readonly IPaymentQueryService _iPaymentQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IMileageQueryService _iMileageQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IErrorCorrectionPaymentQueryService _iErrorCorrectionPaymentQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IAddressQueryService _iAddressQueryService;
        private readonly ICdJurQueryService _iCdJurQueryService;

        /// <summary>
        /// One static logger is shared by all instances; every helper below logs an entering and an
        /// exiting message through it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(DestinyCommandService));

        /// <summary>
        /// Stores each injected dependency and does nothing else, so a null argument is only
        /// noticed later, when the method that uses that field runs.
        /// </summary>
        public DestinyCommandService(
            CviewDailyDao cviewDailyDao,
            MileageDao mileageDao,
            VehicleSupplementDao vehicleSupplementDao,
            VehSupFeeDao vehSupFeeDao,
            WeightGroupDao weightGroupDao,
            WeightGroupSelectionDao weightGroupSelectionDao,
            DestinyDao destinyDao,
            IPaymentQueryService iPaymentQueryService,
            IVehicleQueryService iVehicleQueryService,
            IMileageQueryService iMileageQueryService,
            ISupplementQueryService iSupplementQueryService,
            IFleetQueryService iFleetQueryService,
            IErrorCorrectionPaymentQueryService iErrorCorrectionPaymentQueryService,
            IEntCustomerQueryService iEntCustomerQueryService,
            IAddressQueryService iAddressQueryService,
            ICdJurQueryService iCdJurQueryService

        )
        {
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iErrorCorrectionPaymentQueryService = iErrorCorrectionPaymentQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iPaymentQueryService = iPaymentQueryService;
            _iMileageQueryService = iMileageQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _cviewDailyDao = cviewDailyDao;
            _mileageDao = mileageDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _vehSupFeeDao = vehSupFeeDao;
            _weightGroupDao = weightGroupDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _destinyDao = destinyDao;
            _iVehicleQueryService = iVehicleQueryService;
            _iAddressQueryService = iAddressQueryService;
            _iCdJurQueryService = iCdJurQueryService;
        }

        /// <summary>
        /// Inserts the rows one at a time, in list order, through the DAO. An empty list inserts
        /// nothing, a null list throws when the loop starts, and a failure partway leaves the
        /// earlier rows inserted because no transaction is opened here.
        /// </summary>
        public void insertDestinyDtos(List<DestinyDto> destinyDtos)
        {
            logger.info("Entering DestinyServiceImpl.insertDestinyDtos()");

            foreach (DestinyDto destinyDto in destinyDtos)
            {
                _destinyDao.insertDestinyDto(destinyDto);
            }
            logger.info("Entering DestinyServiceImpl.insertDestinyDtos()");
        }

        /// <summary>
        /// Runs one whole export for rows between fromDate and toDate. Progress text is appended to
        /// batchResponse.Info and the record counts are written to it; any exception is recorded on
        /// batchResponse and then rethrown wrapped, so the caller sees the failure and the exiting
        /// messages are skipped.
        /// </summary>
        public void generateFileForDestiny(SessionContext context, DateTime fromDate, DateTime toDate, BatchResponse batchResponse)
        {
            logger.info("Entering DestinyServiceImpl.generateFileForDestiny()");
            batchResponse.Info.Append("Entering DestinyServiceImpl.generateFileForDestiny()");

            // Base report folder; a subfolder named after today's date is appended to it just
            // before the file is written.
            String tempFilePath = Constants.ReportFolderPath.IRP.DESTINYFilePath;
            string filePath = string.Empty;
            int totCount = 0;
            int batchNumber = 0;

            // Holds the rows read from the source; the second list collects the rows that have
            // been formatted and now carry their audit fields, ready for insertion.
            List<DestinyDto> destinyDtos = new List<DestinyDto>();
            List<DestinyDto> destinyDtosSaveError = new List<DestinyDto>();

            try
            {
                totCount = 0;
                // The query result is copied into a list because it is enumerated once for
                // grouping and counted again later.
                destinyDtos = _cviewDailyDao.getDataForDestiny(fromDate, toDate, true).ToList();

                // Groups rows by a text key built from five fields joined with '#'. For example
                // account 12345, fleet 1, expiry month 3 and supplement 2 give a key of the form
                // "12345#1#<year>#3#2", and every row with that key lands in the same list,
                // keeping the order the query returned.
                Dictionary<string, List<DestinyDto>> dictionalDestinyDto = new Dictionary<string, List<DestinyDto>>();
                foreach (DestinyDto d in destinyDtos)
                {
                    if (dictionalDestinyDto.ContainsKey(d.CarrierAcctNbr.ToString() + "#" + d.FlNbr.ToString() + "#" + d.FlExpCcyy.ToString() + "#" + d.FlExpMm.ToString() + "#" + d.SupNbr.ToString()))
                    {
                        dictionalDestinyDto[d.CarrierAcctNbr.ToString() + "#" + d.FlNbr.ToString() + "#" + d.FlExpCcyy.ToString() + "#" + d.FlExpMm.ToString() + "#" + d.SupNbr.ToString()].Add(d);
                    }
                    else
                    {
                        dictionalDestinyDto.Add(d.CarrierAcctNbr.ToString() + "#" + d.FlNbr.ToString() + "#" + d.FlExpCcyy.ToString() + "#" + d.FlExpMm.ToString() + "#" + d.SupNbr.ToString(), new List<DestinyDto>() { d });
                    }
                }

                // The dictionary is created just above and is never null, so the branch depends
                // only on whether any rows were grouped; an empty source leads to the "No Recoreds
                // found" message and no file is written.
                if (dictionalDestinyDto != null && dictionalDestinyDto.Count > 0)
                {
                    // The count reported back is the number of source rows, which is the number of
                    // vehicle records; the carrier records added per group are not counted.
                    totCount = destinyDtos.Count;
                    // Fetched once, before any record is built, so every vehicle and carrier
                    // record in this run carries the same batch number.
                    batchNumber = _destinyDao.getBatchNbr();

                    StringBuilder b = new StringBuilder();

                    foreach (string s in dictionalDestinyDto.Keys)
                    {
                        // Splits the grouping key back into its five parts and parses them in the
                        // order they were joined: account, fleet, expiry year, expiry month,
                        // supplement.
                        string[] key = s.Split('#');
                        int carCan = StringUtil.ConvertToInt(key[0]);
                        short fleetNum = StringUtil.ConvertToShort(key[1]);
                        short flExpYear = StringUtil.ConvertToShort(key[2]);
                        short flExpMnth = StringUtil.ConvertToShort(key[3]);
                        short suppNum = StringUtil.ConvertToShort(key[4]);

                        // getting enterprise details
                        EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(carCan);

                        // getting fleet details
                        FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(carCan, fleetNum, flExpYear, flExpMnth);

                        //getting physical address
                        AddressDto physAdd = _iAddressQueryService.getAddress(carCan, "P", "I", fleetNum, flExpYear);
                        //getting mailing address details
                        AddressDto mailAdd = _iAddressQueryService.getAddress(carCan, "M", "I", fleetNum, flExpYear);

                        // getting original invoice details
                        EntInvoiceDto invoice = _iErrorCorrectionPaymentQueryService.getInvoiceDetails(carCan, fleetNum, flExpYear, flExpMnth, suppNum);

                        // getting original supplement details
                        SupplementDto supp = _iSupplementQueryService.getSupplement(carCan, fleetNum, flExpYear, flExpMnth, suppNum);

                        // Keeps the last five digits of the account number. For example 1234567
                        // becomes "34567", while 123 stays "123" and is later left-padded to
                        // "00123".
                        string acctString = carCan.ToString().Length > 5 ? carCan.ToString().Substring(carCan.ToString().Length - 5) : carCan.ToString();
                        // The fleet's own expiry year, month and day give the expiry date used for
                        // both record types and for every month-difference calculation below.
                        DateTime flExpDt = StringUtil.ConvertToDateTime(new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay));
                        string phsLn1 = string.Empty;
                        string phsLn2 = string.Empty;
                        if (physAdd.Line1.Length > 35 && StringUtil.isBlank(physAdd.Line2))
                        {
                            phsLn1 = physAdd.Line1.Substring(0, 35);
                            phsLn2 = physAdd.Line1.Substring(35);
                        }
                        else
                        {
                            phsLn1 = physAdd.Line1.Length > 35 ? physAdd.Line1.Substring(0, 35) : physAdd.Line1;
                            phsLn2 = physAdd.Line2.Length > 35 ? physAdd.Line2.Substring(0, 35) : physAdd.Line2;
                        }
                        // City is cut to 20 characters and ZIP to 9, matching the widths these
                        // values are padded to in both records.
                        string phsCity = physAdd.CityDesc.Length > 20 ? physAdd.CityDesc.Substring(0, 20) : physAdd.CityDesc;
                        string phsZip = physAdd.ZIP.Length > 9 ? physAdd.ZIP.Substring(0, 9) : physAdd.ZIP;
                        string phsStac = physAdd.JUR;

                        string mailLn1 = string.Empty;
                        string mailLn2 = string.Empty;
                        string mailCity = string.Empty;
                        string mailZip = string.Empty;
                        string mailStac = string.Empty;
                        // The mailing address is optional: without it every mailing field stays an
                        // empty string and is padded to blanks or zeros in the records.
                        if (mailAdd != null)
                        {
                            if (mailAdd.Line1.Length > 35 && StringUtil.isBlank(mailAdd.Line2))
                            {
                                mailLn1 = mailAdd.Line1.Substring(0, 35);
                                mailLn2 = mailAdd.Line1.Substring(35);
                            }
                            else
                            {
                                mailLn1 = mailAdd.Line1.Length > 35 ? mailAdd.Line1.Substring(0, 35) : mailAdd.Line1;
                                mailLn2 = mailAdd.Line2.Length > 35 ? mailAdd.Line2.Substring(0, 35) : mailAdd.Line2;
                            }
                            mailCity = mailAdd.CityDesc.Length > 20 ? mailAdd.CityDesc.Substring(0, 20) : mailAdd.CityDesc;
                            mailZip = mailAdd.ZIP.Length > 9 ? mailAdd.ZIP.Substring(0, 9) : mailAdd.ZIP;
                            mailStac = mailAdd.JUR;
                        }

                        // Whole months from the supplement effective date to fleet expiry,
                        // ignoring days; DEV supplements get 0. For example, effective in month 10
                        // with expiry in month 3 of the next year gives 12 × 1 + (3 − 10) = 5.
                        int monthsProrated = StringUtil.equalsIgnoreCase(supp.SuppTypeInd, SuppTypeCode.DEV) ? 0 : ((flExpDt.Year - supp.SuppEffDate.Year) * 12) + (flExpDt.Month - supp.SuppEffDate.Month);
                        // Seventy blank jurisdiction entries of 9 characters each, 630 characters
                        // in all, which fill the weight block of the carrier record.
                        String dataBag = GetBlankJurandWeightString(70);
                        // Without an invoice every invoice field becomes 0. The paid amount is due
                        // minus adjustment, so 500.00 due with 50.00 adjustment gives 450.00.
                        int invoiceNo = invoice != null ? invoice.InvoiceNo : 0;
                        decimal invoiceAmtDueUsd = invoice != null ? invoice.InvoiceAmtDueUsd : 0;
                        decimal invoiceAdjAmtUsd = invoice != null ? invoice.InvoiceAdjAmtUsd : 0;
                        decimal invoiceAmtPaid = invoice != null ? invoice.InvoiceAmtDueUsd - invoice.InvoiceAdjAmtUsd : 0;

                        // Builds one vehicle record per row of the group, filling the row's
                        // derived fields first and then formatting them.
                        foreach (DestinyDto destinyDto in dictionalDestinyDto[s])
                        {
                            // Resets all 26 flag fields to "N" so only the flags set below can
                            // carry "Y".
                            SetDefaultFlags(destinyDto);

                            // Every row of the run shares the one batch number fetched before the
                            // loop.
                            destinyDto.BatchNbr = batchNumber;
                            decimal totalAdmAmt = 0.00M;
                            decimal totalJurAmt = 0.00M;
                            decimal totalOtherJurAmt = 0.00M;
                            decimal totJurCreditAmt = 0.00M;
                            decimal totOtherJurCreditAmt = 0.00M;
                            decimal totalVehFee = 0.00M;
                            string supplmntCode = string.Empty;
                            // Each pair maps a jurisdiction code to a two-element array: index 0
                            // is a fee amount and index 1 a credit amount, as the loop below reads
                            // them.
                            List<KeyValuePair<string, decimal[]>> jurisPercentage = new List<KeyValuePair<string, decimal[]>>();

                            bool isAXVinConvertedData = _iSupplementQueryService.isAXVinConvertedData(destinyDto.CarrierAcctNbr, destinyDto.FlNbr, destinyDto.FlExpCcyy, destinyDto.FlExpMm, destinyDto.SupNbr);
                            // The per-vehicle lookups below all use the row's five-part key; the
                            // fee lookups also add the vehicle id and the weight lookups the
                            // weight group number.
                            MileageDto[] mlgDtos = _mileageDao.getMileageDtoFor(destinyDto.CarrierAcctNbr, destinyDto.FlNbr, destinyDto.FlExpCcyy, destinyDto.FlExpMm, destinyDto.SupNbr);
                            WeightDto[] weightDtos = _weightGroupSelectionDao.fetchWeightDtos(destinyDto.CarrierAcctNbr, destinyDto.FlNbr, destinyDto.FlExpCcyy, destinyDto.FlExpMm, destinyDto.SupNbr, (int)destinyDto.WgtGroupNbr);
                            WeightGroupDto weightGroupDto = _weightGroupDao.fetchWeightGroup(destinyDto.CarrierAcctNbr, destinyDto.FlNbr, (int)destinyDto.WgtGroupNbr, destinyDto.FlExpCcyy, destinyDto.FlExpMm, destinyDto.SupNbr);
                            SuppFeeDto[] suppFeeDtos = _iPaymentQueryService.getSuppFeeFor(destinyDto.CarrierAcctNbr, destinyDto.FlNbr, destinyDto.FlExpCcyy, destinyDto.FlExpMm, destinyDto.SupNbr);
                            List<VehicleSuppFeeDto> VehsuppFeeDtos = _vehSupFeeDao.getVehicleSupplementFeeDtosForVehicle(destinyDto.CarrierAcctNbr, destinyDto.FlNbr, destinyDto.FlExpCcyy, destinyDto.FlExpMm, destinyDto.SupNbr, destinyDto.VehId).ToList();
                            jurisPercentage = _iVehicleQueryService.getFeeByVehId(destinyDto.CarrierAcctNbr, destinyDto.FlNbr, destinyDto.FlExpCcyy, destinyDto.FlExpMm, destinyDto.SupNbr, destinyDto.VehId, destinyDto.SuppTypeInd);

                            //Determining jurisdiction percentage and base percentage
                            foreach (KeyValuePair<string, decimal[]> item in jurisPercentage)
                            {
                                // Both sides are trimmed before the comparison, so padded
                                // jurisdiction codes still match the base jurisdiction setting;
                                // all other codes add into the other-jurisdiction totals.
                                if (item.Key.Trim() == Constants.UtilSettings.BaseJuris.Trim())
                                {
                                    totalJurAmt += item.Value[0];
                                    totJurCreditAmt += item.Value[1];
                                }
                                else
                                {
                                    totalOtherJurAmt += item.Value[0];
                                    totOtherJurCreditAmt += item.Value[1];
                                }
                            }

                            //Determining total fee.
                            foreach (VehicleSuppFeeDto item in VehsuppFeeDtos.Where(a => StringUtil.equalsIgnoreCase(a.WaiveFlag, "N") && suppFeeDtos.Any(b => StringUtil.equalsIgnoreCase(a.AdmFeeType, b.AdmFeeType) && StringUtil.equalsIgnoreCase(b.WaiveFlag, "Y"))))
                            {
                                item.AdmFeeM = 0.0M;
                                item.WaiveFlag = "Y";
                            }
                            if (VehsuppFeeDtos != null)
                                totalAdmAmt = VehsuppFeeDtos.Sum((a) => a.AdmFeeM);
                            // Registration fee is base fee minus base credit, and the total adds
                            // the admin fees. For example base fee 500.00, base credit 120.00 and
                            // admin fees 25.00 and 10.00 give RegFees 380.00 and TotVehFees
                            // 415.00.
                            totalVehFee = totalJurAmt - totJurCreditAmt;
                            destinyDto.RegFees = totalVehFee;
                            destinyDto.AdmFeesInfo = GetAdmFeeString(VehsuppFeeDtos);
                            destinyDto.TotVehFees = totalVehFee + totalAdmAmt;
                            destinyDto.CarrierType = entClientDto.carrierType;



                            //Determining the renewal reason.
                            bool vriHF = false;//Weight Change
                            bool vriBF = false;//Mileage change - Lower Mileage
                            bool vriCF = false;//Upper Mileage
                            bool vriEF = false;//Weight change 
                            bool vriNF = false;//Cab Card

                            #region renewalreason
                            //check for weight change (HF)
                            if (StringUtil.equalsIgnoreCase(destinyDto.SuppTypeInd, SuppTypeCode.RWC))
                            {
                                FleetDto prevFlt = _iFleetQueryService.fetchFleetDtoPreviousYear(destinyDto.CarrierAcctNbr, destinyDto.FlNbr, destinyDto.FlExpCcyy, destinyDto.FlExpMm);
                                if (prevFlt != null)
                                {
                                    VehicleSupplementDto vehSupDto = _vehicleSupplementDao.vehicleExistsInPreviousMaxSupplement(prevFlt.AccountNbr, prevFlt.FleetNbr, prevFlt.FltExpYear, prevFlt.FltExpMonth, 9999, destinyDto.VehId);
                                    if (vehSupDto != null)
                                    {
                                        RegistrantDto registrantDto = this._iVehicleQueryService.fetchRegistrantDetails(vehSupDto.RegId);
                                        if (registrantDto != null)
                                        {
                                            // True when the row's weight group differs from the
                                            // weight group of the registrant found for the
                                            // vehicle; false when they match or nothing is found.
                                            vriHF = destinyDto.WgtGroupNbr == registrantDto.WeightGroupNo ? false : true;
                                        }
                                    }

                                    //mileage check
                                    MileageDto[] prevMlgDtos = _iMileageQueryService.searchMileageForRenewal(prevFlt.AccountNbr, prevFlt.FleetNbr, prevFlt.FltExpYear, prevFlt.FltExpMonth);
                                    if (prevMlgDtos != null)
                                    {
                                        //Mileage change - Lower Mileage
                                        vriBF = prevMlgDtos.Any(a => a.MileageNumber == 0 && mlgDtos.Where(b => b.Jur == a.Jur && b.MileageNumber > a.MileageNumber).Count() > 0);
                                        //upper mileage
                                        vriCF = prevMlgDtos.Any(a => mlgDtos.Where(b => b.Jur == a.Jur && b.MileageNumber != a.MileageNumber).Count() > 0);
                                    }
                                }
                            }
                            else//just check for the reg entry of the vehicle for HF flag.
                            {
                                // Other supplement types look the vehicle up within the same fleet
                                // year instead, using the row's own supplement number, and set
                                // only the weight-group flag.
                                VehicleSupplementDto vehSupDto = _vehicleSupplementDao.vehicleExistsInPreviousMaxSupplement(destinyDto.CarrierAcctNbr, destinyDto.FlNbr, destinyDto.FlExpCcyy, destinyDto.FlExpMm, destinyDto.SupNbr, destinyDto.VehId);
                                if (vehSupDto != null)
                                {
                                    RegistrantDto registrantDto = this._iVehicleQueryService.fetchRegistrantDetails(vehSupDto.RegId);
                                    if (registrantDto != null)
                                    {
                                        vriHF = destinyDto.WgtGroupNbr == registrantDto.WeightGroupNo ? false : true;
                                    }
                                }

                            }

                            //checking for weight change / EF flag
                            vriEF = weightDtos.Length > 0 ? weightDtos.Any(weightDto => weightDto.OldWgtQ > 0) : false;
                            //checking for new cabCard //NF flag
                            vriNF = destinyDto.SuppTypeInd == "DEV" ? false : StringUtil.isNotBlank(destinyDto.CabCardIssueDt.ToString()) ? true : false;



                            //checking for base cert with waive update flag
                            bool vriDf_ = StringUtil.equalsIgnoreCase(destinyDto.SuppTypeInd, SuppTypeCode.XFF) ? (totJurCreditAmt + totOtherJurCreditAmt) > 0 ? true : false : false;

                            // VriEF receives the weight-group comparison result, while VriCF is
                            // "Y" when the mileage, weight-group or old-weight check is true, so
                            // one weight-group change can set both fields.
                            destinyDto.VriDF = vriDf_ ? "Y" : "N";
                            destinyDto.VriEF = vriHF ? "Y" : "N";
                            destinyDto.VriNF = vriNF ? "Y" : "N";
                            destinyDto.VriBF = vriBF ? "Y" : "N";
                            destinyDto.VriCF = vriCF ? "Y" : vriHF ? "Y" : vriEF ? "Y" : "N";

                            #endregion renewalreason
                            // Invoice and address values come from the group-level lookups, so
                            // every vehicle row in the group carries the same invoice and
                            // addresses.
                            destinyDto.InvoiceNbr = invoiceNo;
                            destinyDto.InvoiceAmtDueUsd = invoiceAmtDueUsd;
                            destinyDto.InvoiceAdjAmtUsd = invoiceAdjAmtUsd;
                            destinyDto.InvoiceAmtPaid = invoiceAmtPaid;
                            destinyDto.PhyAddrLine1 = phsLn1;
                            destinyDto.PhyAddrLine2 = phsLn2;
                            destinyDto.PhyCity = phsCity;
                            destinyDto.PhyZip = phsZip;
                            destinyDto.PhyJur = physAdd.JUR;
                            destinyDto.MaAddrLine1 = mailLn1;
                            destinyDto.MaAddrLine2 = mailLn2;
                            destinyDto.MaCity = mailCity;
                            destinyDto.MaZip = mailZip;
                            destinyDto.MaJur = mailStac;
                            // For rows whose service type is DEV the registration effective date
                            // is replaced by the vehicle delete date, which then drives the month
                            // difference, the year fields and the dates in the record.
                            if (StringUtil.equalsIgnoreCase(destinyDto.ServiceTypeInd, "DEV"))
                            {
                                destinyDto.RegEffDt = destinyDto.VehDeleteDate;
                            }
                            string vehicleType = Constants.getVehicleType(destinyDto.BodyStyleInd);
                            // Body style "BS" reports seats in this two-character field; every
                            // other body style reports combined axles.
                            string seats = StringUtil.equalsIgnoreCase(destinyDto.BodyStyleInd, "BS") ? destinyDto.Seats.ToString() : destinyDto.CombinedAxles.ToString();
                            // Keeps the last 9 characters of the title number for one field and
                            // the last 10 for another. For example "ABC1234567890" gives
                            // "234567890" and "1234567890"; a blank title gives empty strings.
                            string titleNo = StringUtil.isNotBlank(destinyDto.TitleNbr) ? destinyDto.TitleNbr.Length > 9 ? destinyDto.TitleNbr.Substring(destinyDto.TitleNbr.Length - 9) : destinyDto.TitleNbr : string.Empty;
                            string titleNo_ = StringUtil.isNotBlank(destinyDto.TitleNbr) ? destinyDto.TitleNbr.Length > 10 ? destinyDto.TitleNbr.Substring(destinyDto.TitleNbr.Length - 10) : destinyDto.TitleNbr : string.Empty;

                           // Builds the 630-character jurisdiction-weight block from this
                           // vehicle's mileage and weight rows.
                           string weight = GetJurandWeightString(mlgDtos, weightDtos, weightGroupDto, destinyDto.CombinedAxles);
                            destinyDto.JurWgtInfo = weight;

                            destinyDto.FlExpDt = flExpDt;
                            destinyDto.RegExpDt = flExpDt;
                            // Same month arithmetic as for the carrier record, from registration
                            // effective date to fleet expiry; DEV service type gives 0. An
                            // effective date in month 4 with expiry in month 3 of the next year
                            // gives 11.
                            int diff = StringUtil.equalsIgnoreCase(destinyDto.ServiceTypeInd, "DEV") ? 0 : ((flExpDt.Year - destinyDto.RegEffDt.Year) * 12) + (flExpDt.Month - destinyDto.RegEffDt.Month);
                            destinyDto.RegDffMm = diff;


                            // The percentage of the first mileage row for the base jurisdiction;
                            // with no such row FirstOrDefault yields 0.
                            decimal BaseMlgPercent = mlgDtos != null ? mlgDtos.Where(a => a.Jur == Constants.UtilSettings.BaseJuris).Select(b => b.getMileagePercentage()).FirstOrDefault() : 0.00M;
                            destinyDto.BaseMlgPercent = BaseMlgPercent;
                            // Maps the service type to a one-letter code; an unmapped type gives
                            // an empty string that is padded to two spaces in the record.
                            destinyDto.TransCode = GetTransCodeForDestiny(destinyDto.ServiceTypeInd);
                            destinyDto.RegCcyy = destinyDto.RegEffDt.Year;

                            // A deleted fleet vehicle is reported as deleted, an active one keeps
                            // suspended if it already had it and otherwise becomes active; any
                            // other fleet status leaves VehStatusInd as it was read.
                            if (StringUtil.equalsIgnoreCase(destinyDto.FlvehStatus, Constants.FleetVehicleStatus.DELETED))
                            {
                                destinyDto.VehStatusInd = Constants.VehicleStatus.DELETED;
                            }
                            else if (StringUtil.equalsIgnoreCase(destinyDto.FlvehStatus, Constants.FleetVehicleStatus.ACTIVE) && StringUtil.equalsIgnoreCase(destinyDto.VehStatusInd, Constants.VehicleStatus.SUSPENDED))
                            {
                                destinyDto.VehStatusInd = Constants.VehicleStatus.SUSPENDED;
                            }
                            else if (StringUtil.equalsIgnoreCase(destinyDto.FlvehStatus, Constants.FleetVehicleStatus.ACTIVE) && !StringUtil.equalsIgnoreCase(destinyDto.VehStatusInd, Constants.VehicleStatus.SUSPENDED))
                            {
                                destinyDto.VehStatusInd = Constants.VehicleStatus.ACTIVE;
                            }

                            //writing the record to final file
                            supplmntCode = StringUtil.rightPad(destinyDto.TransCode, 2)
                                                + StringUtil.leftPad(destinyDto.TransDate.ToString("MMddyy"), 6, '0')
                                                + StringUtil.rightPad(titleNo, 9, ' ', true)
                                                + StringUtil.rightPad(destinyDto.PlateNbr, 10)
                                                + StringUtil.rightPad(destinyDto.VinId, 18)
                                                + StringUtil.leftPad(destinyDto.ModelCcyy.Substring(2), 2, '0')
                                                + StringUtil.leftPad(destinyDto.UnladenWgt.ToString(), 6, '0', true)
                                                + StringUtil.leftPad(destinyDto.GrossWgtLbs.ToString(), 6, '0', true)
                                                + StringUtil.leftPad(destinyDto.FlExpDt.ToString("MMddyy"), 6, '0')
                                                + StringUtil.rightPad(destinyDto.OwnerName, 70, ' ', true)
                                                + StringUtil.rightPad(destinyDto.RegistrantName, 70, ' ', true)
                                                + StringUtil.rightPad(destinyDto.PhyAddrLine1, 35, ' ', true)
                                                + StringUtil.rightPad(destinyDto.PhyAddrLine2, 35, ' ', true)
                                                + StringUtil.rightPad(destinyDto.PhyCity, 20, ' ', true)
                                                + StringUtil.rightPad(destinyDto.PhyJur, 2)
                                                + StringUtil.rightPad(destinyDto.PhyZip, 9, '0')
                                                + StringUtil.rightPad(destinyDto.ModelMakeInd, 4, ' ', true)
                                                + StringUtil.rightPad(destinyDto.BodyStyleInd, 2, ' ', true)
                                                + StringUtil.leftPad(acctString, 5, '0')
                                                + StringUtil.rightPad(destinyDto.FlNbr.ToString("000"), 3)
                                                + StringUtil.rightPad(destinyDto.UnitNbr, 9, ' ', true)
                                                + StringUtil.leftPad(seats, 2, '0', true)
                                                + StringUtil.rightPad(destinyDto.JurWgtInfo, 630)
                                                + StringUtil.leftPad(destinyDto.RegFees.ToString("00000.00").Replace(".", ""), 7, '0', true)
                                                + StringUtil.rightPad(destinyDto.AdmFeesInfo, 200)
                                                + StringUtil.leftPad(destinyDto.TotVehFees.ToString("00000.00").Replace(".", ""), 7, '0', true)
                                                 + StringUtil.rightPad("0", 5, "0")
                                                + StringUtil.rightPad(destinyDto.BatchNbr.ToString(), 10)
                                                + StringUtil.rightPad(destinyDto.CarrierType, 2)

                                                + StringUtil.rightPad("0", 3, "0") // Unknown Here
                                                + StringUtil.rightPad(string.Empty, 1)

                                                + StringUtil.leftPad(destinyDto.RegDffMm.ToString(), 2, '0', true)
                                                + StringUtil.rightPad(string.Empty, 4)  //Filler
                                                + StringUtil.rightPad(string.Empty, 10) // Unknown Code here
                                                + StringUtil.leftPad(destinyDto.WgtGroupNbr > 999 ? StringUtil.substring(destinyDto.WgtGroupNbr.ToString(), 1) : destinyDto.WgtGroupNbr.ToString("000"), 3, '0', true)
                                                + StringUtil.rightPad(destinyDto.VehStatusInd, 3)
                                                + StringUtil.rightPad(string.Empty, 2) // Unknown Code here
                                                 + StringUtil.rightPad(string.Empty, 2) // Unknown Code here
                                                  + StringUtil.rightPad(string.Empty, 2) // Unknown Code here
                                                + StringUtil.rightPad(destinyDto.SupNbr.ToString("000"), 3)
                                                  + StringUtil.rightPad("N", 1) // VriAF
                                                  + StringUtil.rightPad(destinyDto.VriBF, 1) // VriBF
                                                  + StringUtil.rightPad(destinyDto.VriCF, 1) // VriCF

                                                  + StringUtil.rightPad(destinyDto.VriDF, 1)
                                                  + StringUtil.rightPad(destinyDto.VriEF, 1)
                                                  + StringUtil.rightPad("N", 1)// VriFF
                                                  + StringUtil.rightPad("N", 1)// VriGF

                                                  + StringUtil.rightPad("N", 1)// VriHF
                                                  + StringUtil.rightPad("N", 1)// VriIF
                                                  + StringUtil.rightPad("N", 1)// VriJF
                                                  + StringUtil.rightPad("N", 1)// VriKF


                                                  + StringUtil.rightPad("N", 1)// VriLF
                                                  + StringUtil.rightPad("N", 1)// VriMF
                                                  + StringUtil.rightPad(destinyDto.VriNF, 1)
                                                  + StringUtil.rightPad("N", 1)// VriOF

                                                  + StringUtil.rightPad("N", 1)// VriPF
                                                  + StringUtil.rightPad("N", 1)// VriQF
                                                  + StringUtil.rightPad("N", 1)// VriRF
                                                  + StringUtil.rightPad("N", 1)// VriSF

                                                  + StringUtil.rightPad("N", 1)// VriTF
                                                  + StringUtil.rightPad("N", 1)// VriUF
                                                  + StringUtil.rightPad("N", 1)// VriVF
                                                  + StringUtil.rightPad("N", 1)// VriWF

                                                  + StringUtil.rightPad("N", 1)// VriXF
                                                  + StringUtil.rightPad("N", 1)// VriYF
                                                  + StringUtil.rightPad("N", 1)// VriZF

                                                + StringUtil.leftPad(destinyDto.InvoiceNbr.ToString(), 9, '0', true)
                                                + StringUtil.leftPad(destinyDto.InvoiceAmtDueUsd.ToString("000000000.00").Replace(".", ""), 11, '0', true)
                                                + StringUtil.leftPad(destinyDto.InvoiceAdjAmtUsd.ToString("000000000.00").Replace(".", ""), 11, '0', true)
                                                + StringUtil.leftPad(destinyDto.InvoiceAmtPaid.ToString("000000000.00").Replace(".", ""), 11, '0', true)
                                                + StringUtil.leftPad(destinyDto.RegEffDt.ToString("0MMddyyyy00"), 11, '0', true)
                                                 + StringUtil.leftPad(destinyDto.FlExpDt.ToString("0MMddyyyy00"), 11, '0', true)
                                                  + StringUtil.rightPad(destinyDto.RegCcyy.ToString(), 4)// Unknown code here
                                                + StringUtil.rightPad(string.Empty, 13) // Unknown Code here
                                                + StringUtil.rightPad(destinyDto.MaAddrLine1, 35)
                                                + StringUtil.rightPad(destinyDto.MaAddrLine2, 35)
                                                + StringUtil.rightPad(destinyDto.MaCity, 20)
                                                + StringUtil.rightPad(destinyDto.MaJur, 2)
                                                + StringUtil.rightPad(destinyDto.MaZip, 9, '0')

                                            + StringUtil.rightPad(destinyDto.ModelMakeInd, 4)
                                                + StringUtil.rightPad(string.Empty, 1) //Unknown
                                                + StringUtil.rightPad(string.Empty, 20) //Unknown
                                                  + StringUtil.rightPad(string.Empty, 35) //Unknown
                                                  + StringUtil.rightPad(string.Empty, 5) //Unknown
                                                  + StringUtil.rightPad(string.Empty, 6) //Unknown
                                                  + StringUtil.rightPad(string.Empty, 6) //Unknown

                                            + StringUtil.rightPad(StringUtil.trimToEmpty(destinyDto.StkrNbr), 10)
                                                + StringUtil.leftPad(destinyDto.BaseMlgPercent.ToString("0.00000").Replace(".", ""), 6, '0', true)
                                                +StringUtil.leftPad(destinyDto.PurchMUsd.ToString("000000"), 6, '0', true)
                                                + StringUtil.rightPad(destinyDto.PurchDt.ToString("MMddyy"), 6)

                                                + StringUtil.leftPad(destinyDto.FactoryM.ToString("000000"), 6, '0', true)
                                                + StringUtil.rightPad(destinyDto.FuelTypeInd, 1)
                                                + StringUtil.leftPad(destinyDto.HorsePower.ToString(), 3, '0', true)
                                                + StringUtil.rightPad(destinyDto.SupUserid, 6, ' ', true)
                                                 + StringUtil.rightPad(string.Empty, 1)//Unknown here
                                                + StringUtil.rightPad(titleNo_, 10, ' ', true)
                                                + StringUtil.rightPad(destinyDto.ModelCcyy, 4)  // ModelYear
                                                + StringUtil.leftPad("0", 3, '0') // OtherJurisdictionMiles
                                                + StringUtil.rightPad(string.Empty, 8) // Reserved

                                                + StringUtil.rightPad(destinyDto.Color, 4)
                                                + StringUtil.rightPad(string.Empty, 1)
                                                + StringUtil.rightPad(string.Empty, 1)
                                                + StringUtil.rightPad(string.Empty, 9)
                                                + StringUtil.rightPad("1", 1)
                                                + StringUtil.leftPad(destinyDto.RegEffDt.ToString("yy"), 2, '0', true);


                            // The record just appended is fixed-width: each value is padded to its
                            // field width, and amounts drop the decimal point, so 123.45 formatted
                            // "00000.00" becomes "0012345" in 7 digits. Dates use "0MMddyyyy00",
                            // which wraps month, day and four-digit year in literal zeros to make
                            // 11 characters. Flag fields appear A to Z in order, with only BF, CF,
                            // DF, EF and NF taken from the row.
                            b.AppendLine(supplmntCode);
                            // Audit fields are stamped per row with the current time and the
                            // session's user, office and workstation, and the row joins the list
                            // that is inserted after both files are written.
                            destinyDto.FileGenTs = DateTime.Now;
                            destinyDto.CreateUserid = context.getUserId();
                            destinyDto.CreateTs = DateTime.Now;
                            destinyDto.LastUpdUserid = context.getUserId();
                            destinyDto.LastUpdTs = DateTime.Now;
                            destinyDto.OfficeId = context.getOfficeId();
                            destinyDto.WorkstationId = context.getWorkstationId();
                            destinyDtosSaveError.Add(destinyDto);
                        }

                        // writing for carriers
                        string carrCode = StringUtil.rightPad(GetTransCodeForCarrier(supp.SuppTypeInd), 2)
                                          + StringUtil.leftPad(supp.SuppEffDate.ToString("MMddyy"), 6, '0')
                                          + StringUtil.rightPad(string.Empty, 9, ' ', true)
                                          + StringUtil.rightPad("CARRIERREC", 10)
                                          + StringUtil.rightPad(string.Empty, 18)
                                          + StringUtil.leftPad("00", 2, '0')// yearbuilt
                                          + StringUtil.leftPad("0", 6, '0', true) // Purchase price
                                          + StringUtil.leftPad("0", 6, '0', true) // Purchase mileage
                                          + StringUtil.leftPad("0", 6, '0') // Factory mileage
                                          + StringUtil.rightPad(entClientDto.bussClient.BussName, 70, ' ', true)
                                          + StringUtil.rightPad(fleetDto.RegistrantName, 70, ' ', true)
                                          + StringUtil.rightPad(phsLn1, 35, ' ', true)
                                          + StringUtil.rightPad(phsLn2, 35, ' ', true)
                                          + StringUtil.rightPad(phsCity, 20, ' ', true)
                                          + StringUtil.rightPad(phsStac, 2)
                                          + StringUtil.rightPad(phsZip, 9, '0')
                                          + StringUtil.rightPad(string.Empty, 4, ' ', true) //makeModelInd
                                          + StringUtil.rightPad(string.Empty, 2, ' ', true) //bodyStyleInd
                                          + StringUtil.leftPad(acctString, 5, '0')
                                          + StringUtil.rightPad(fleetNum.ToString("000"), 3) // FLEETid
                                          + StringUtil.rightPad(string.Empty, 9, ' ', true) //unitnumber
                                          + StringUtil.leftPad("0", 2, '0', true)
                                          + StringUtil.rightPad(dataBag, 630) // Jur Weight
                                          + StringUtil.leftPad("0", 7, '0', true) // Total Veh Fee
                                          + StringUtil.rightPad("0", 200, '0') // Admin Fee
                                          + StringUtil.leftPad("0", 7, '0', true)//total fee
                                          + StringUtil.rightPad("0", 5, "0") // filler
                                          + StringUtil.rightPad(batchNumber.ToString(), 10)
                                          + StringUtil.rightPad(entClientDto.carrierType, 2)
                                          + StringUtil.rightPad("0", 3, "0") // Unknown Here

                                          + StringUtil.rightPad(string.Empty, 1)
                                          + StringUtil.leftPad(monthsProrated.ToString(), 2, '0', true) // supp effective date
                                          + StringUtil.rightPad(string.Empty, 4) // filler
                                          + StringUtil.rightPad(string.Empty, 10) // Unknown
                                          + StringUtil.leftPad("0", 3, '0', true) // wgt group nbr
                                          + StringUtil.rightPad(string.Empty, 3)

                                          + StringUtil.rightPad(string.Empty, 2)
                                          + StringUtil.rightPad(string.Empty, 2)

                                          + StringUtil.rightPad(string.Empty, 2)

                                          + StringUtil.rightPad(suppNum.ToString("000"), 3)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)

                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)

                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)

                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)

                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)

                                          + StringUtil.rightPad("N", 1)
                                          + StringUtil.rightPad("N", 1)

                                          + StringUtil.leftPad(invoiceNo.ToString(), 9, '0', true)
                                          + StringUtil.leftPad(invoiceAmtDueUsd.ToString("000000000.00").Replace(".", ""), 11, '0', true)
                                          + StringUtil.leftPad(invoiceAdjAmtUsd.ToString("000000000.00").Replace(".", ""), 11, '0', true)
                                          + StringUtil.leftPad(invoiceAmtPaid.ToString("000000000.00").Replace(".", ""), 11, '0', true)
                                          + StringUtil.leftPad(supp.SuppEffDate.ToString("0MMddyyyy00"), 11, ' ', true)
                                          + StringUtil.leftPad(flExpDt.ToString("0MMddyyyy00"), 11, '0', true)
                                          + StringUtil.rightPad(supp.SuppEffDate.ToString("yyyy"), 4, '0') // can supplement year
                                          + StringUtil.rightPad(string.Empty, 13)
                                          + StringUtil.rightPad(mailLn1, 35)
                                          + StringUtil.rightPad(mailLn2, 35)
                                          + StringUtil.rightPad(mailCity, 20)
                                          + StringUtil.rightPad(mailStac, 2)
                                          + StringUtil.rightPad(mailZip, 9, '0')
                                          + StringUtil.rightPad(string.Empty, 4)
                                          + StringUtil.rightPad(string.Empty, 1) //Unknown
                                          + StringUtil.rightPad(string.Empty, 20)
                                          + StringUtil.rightPad(string.Empty, 35)
                                          + StringUtil.rightPad(string.Empty, 5)
                                          + StringUtil.rightPad(string.Empty, 6)
                                          + StringUtil.rightPad(string.Empty, 6)
                                          + StringUtil.rightPad(string.Empty, 10, ' ') // Update only sticker Nbr
                                          + StringUtil.leftPad("0", 6, '0', true)
                                          + StringUtil.leftPad("0", 6, '0', true)

                                          + StringUtil.rightPad(string.Empty, 6, ' ')
                                          + StringUtil.leftPad("0", 6, '0', true)

                                          + StringUtil.rightPad(string.Empty, 1)
                                          + StringUtil.leftPad("0", 3, '0', true)
                                          + StringUtil.rightPad(supp.CreateUserId, 6, ' ', true)
                                          + StringUtil.rightPad(string.Empty, 1)//Unknown

                                          + StringUtil.rightPad(string.Empty, 10, ' ', true)
                                          + StringUtil.rightPad(string.Empty, 4)
                                          + StringUtil.leftPad("0", 3, '0') // other jurisdiction mileage
                                          + StringUtil.rightPad(string.Empty, 8)
                                          + StringUtil.rightPad(string.Empty, 4)
                                          + StringUtil.rightPad(string.Empty, 1)
                                          + StringUtil.rightPad(string.Empty, 1)
                                          + StringUtil.rightPad(string.Empty, 9)
                                          + StringUtil.rightPad("1", 1)
                                          + StringUtil.leftPad(supp.SuppEffDate.ToString("yy"), 2, ' ', true);

                        // The carrier record follows the vehicle records of its group and uses the
                        // same field layout: "CARRIERREC" in the plate field, the business and
                        // registrant names, the group's physical and mailing addresses, the blank
                        // weight block, zero fees, every flag "N", and the supplement effective
                        // date, year and creating user where vehicle data would be.
                        b.AppendLine(carrCode);
                    }

                    // Success and total are both set to the vehicle row count; a failure throws
                    // before this point, so partial counts are never reported.
                    batchResponse.SuccessRecords = totCount;
                    batchResponse.TotalRecords = totCount;
                    // Adds a date-named subfolder ending in a backslash, and the folder is created
                    // if absent.
                    tempFilePath += DateTime.Now.ToString("MM-dd-yyyy") + "\\";

                    if (!Directory.Exists(tempFilePath))
                    {
                        Directory.CreateDirectory(tempFilePath);
                    }

                    // The timestamp down to ten-thousandths of a second makes each run's file name
                    // distinct within the dated folder.
                    string fileName = "DESTINY_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.ffff") + ".text";
                    filePath = tempFilePath + fileName;
                    // TrimEnd removes the newline after the last record, so the file ends without
                    // a trailing line break.
                    StreamWriter writer = new StreamWriter(filePath);
                    writer.Write(b.ToString().TrimEnd());
                    writer.Close();

                    #region For output file to develop in other directory
                    // The same text is also written under the path from the DestinyFilePathForSFTP
                    // setting.
                    String tempFilePathnew = Constants.UtilSettings.DestinyFilePathForSFTP + "\\";
                    if (!Directory.Exists(tempFilePathnew))
                    {
                        Directory.CreateDirectory(tempFilePathnew);
                    }
                    // This name never changes, so each run overwrites the previous copy in that
                    // folder.
                    string fileName1 = "vistamprt.txt";
                    fileName1 = tempFilePathnew + fileName1;
                    StreamWriter writer1 = new StreamWriter(fileName1);
                    writer1.Write(b.ToString().TrimEnd());
                    writer1.Close();
                    #endregion
                    // Rows are inserted only after both files are written, so an exception during
                    // file writing leaves no rows inserted for this batch.
                    if (destinyDtosSaveError.Count > 0)
                    {
                        insertDestinyDtos(destinyDtosSaveError);
                    }
                }
                else
                {
                    batchResponse.Info.Append("No Recoreds found");
                }
            }
            catch (Exception e)
            {
                // The message is recorded on batchResponse before the exception is wrapped and
                // rethrown with the original as inner exception.
                batchResponse.Info.Append("Exception occured at DestinyServiceImpl.generateFileForDestiny() : " + e.Message);
                batchResponse.InsertException(e);
                throw new Exception("Exception in DestinyServiceImpl.generateFileForDestiny():" + e.Message, e);
            }
            batchResponse.Info.Append("Exiting DestinyServiceImpl.generateFileForDestiny():");
            logger.info("Exiting DestinyServiceImpl.generateFileForDestiny()");
            return;
        }

        /// <summary>
        /// Sets all 26 flag fields, VriAF through VriZF, to "N" on the given row. It runs before
        /// any flag is derived so a row's flags never depend on values it arrived with.
        /// </summary>
        private void SetDefaultFlags(DestinyDto destinyDto)
        {
            logger.info("Entering DestinyServiceImpl.SetDefaultFlags()");

            destinyDto.VriAF = "N";
            destinyDto.VriBF = "N";
            destinyDto.VriCF = "N";
            destinyDto.VriDF = "N";
            destinyDto.VriEF = "N";
            destinyDto.VriFF = "N";
            destinyDto.VriGF = "N";
            destinyDto.VriHF = "N";
            destinyDto.VriIF = "N";
            destinyDto.VriJF = "N";
            destinyDto.VriKF = "N";
            destinyDto.VriLF = "N";
            destinyDto.VriMF = "N";
            destinyDto.VriNF = "N";
            destinyDto.VriOF = "N";
            destinyDto.VriPF = "N";
            destinyDto.VriQF = "N";
            destinyDto.VriRF = "N";
            destinyDto.VriSF = "N";
            destinyDto.VriTF = "N";
            destinyDto.VriUF = "N";
            destinyDto.VriVF = "N";
            destinyDto.VriWF = "N";
            destinyDto.VriXF = "N";
            destinyDto.VriYF = "N";
            destinyDto.VriZF = "N";
            logger.info("Entering DestinyServiceImpl.SetDefaultFlags()");
        }

        /// <summary>
        /// Maps a vehicle service type to a one-letter transaction code, comparing without case:
        /// additions to "A", changes to "C", DEV and VCF to "D", AFF and AXF to "T", CWT to "W".
        /// Any other value, including null, gives an empty string.
        /// </summary>
        private string GetTransCodeForDestiny(string vehServiceType)
        {
            logger.info("Entering DestinyServiceImpl.GetTransCodeForDestiny()");
            string vehCode = string.Empty;

            if (StringUtil.equalsIgnoreCaseOr(vehServiceType, new string[] { "AAC", "AFL", "AFT", "AVE", "AXT", "VCT" }))
            {
                vehCode = "A";
            }
            else if (StringUtil.equalsIgnoreCaseOr(vehServiceType, new string[] { "RCC", "RST", "RTG", "CFF", "CFN", "CVF", "CVN", "RWC" }))
            {
                vehCode = "C";
            }
            else if (StringUtil.equalsIgnoreCaseOr(vehServiceType, new string[] { "DEV", "VCF" }))
            {
                vehCode = "D";
            }
            else if (StringUtil.equalsIgnoreCaseOr(vehServiceType, new string[] { "AFF", "AXF" }))
            {
                vehCode = "T";
            }
            else if (StringUtil.equalsIgnoreCaseOr(vehServiceType, new string[] { "CWT" }))
            {
                vehCode = "W";
            }
            else
            {
                vehCode = string.Empty;
            }
            logger.info("Exiting from DestinyServiceImpl.GetTransCodeForDestiny()");
            return vehCode;
        }

        /// <summary>
        /// Same mapping as GetTransCodeForDestiny but applied to the supplement type of the carrier
        /// record, with extra codes: XFF, CMB, AXV, EOD and VCV also map to "A", and EOU also maps
        /// to "D".
        /// </summary>
        private string GetTransCodeForCarrier(string suppTypeInd)
        {
            logger.info("Entering DestinyServiceImpl.GetTransCodeForCarrier()");
            string vehCode = string.Empty;

            if (StringUtil.equalsIgnoreCaseOr(suppTypeInd, new string[] { "AAC", "AFL", "AFT", "XFF", "AVE", "CMB", "AXT", "AXV", "VCT", "EOD", "VCV" }))
            {
                vehCode = "A";
            }
            else if (StringUtil.equalsIgnoreCaseOr(suppTypeInd, new string[] { "RCC", "RST", "RTG", "CFF", "CFN", "CVF", "CVN", "RWC" }))
            {
                vehCode = "C";
            }
            else if (StringUtil.equalsIgnoreCaseOr(suppTypeInd, new string[] { "DEV", "EOU", "VCF" }))
            {
                vehCode = "D";
            }
            else if (StringUtil.equalsIgnoreCaseOr(suppTypeInd, new string[] { "AFF", "AXF" }))
            {
                vehCode = "T";
            }
            else if (StringUtil.equalsIgnoreCaseOr(suppTypeInd, new string[] { "CWT" }))
            {
                vehCode = "W";
            }
            else
            {
                vehCode = string.Empty;
            }
            logger.info("Exiting from DestinyServiceImpl.GetTransCodeForCarrier()");
            return vehCode;
        }

        /// <summary>
        /// Builds the jurisdiction-weight block: one entry per jurisdiction, each the jurisdiction
        /// code followed by a 7-digit weight, then blank entries up to 70 in total. With two-letter
        /// codes each entry is 9 characters, so 3 real entries give 27 characters plus 67 blank
        /// entries of 9, 630 in all.
        /// </summary>
        private string GetJurandWeightString(MileageDto[] mileageDtos, WeightDto[] weightDtos, WeightGroupDto weightGroupDto, short combinedAxles)
        {
            logger.info("Entering DestinyServiceImpl.GetJurandWeightString()");
            string jurWgtCode = string.Empty;
            int count = 0;
            List<string> rwJuris = null;

            // getting and sorting juris in alphabetical order
            rwJuris = _iCdJurQueryService.getIRPJurisdiction().Select(a => a.Jur).ToList();
            // Sorted with the default string comparer, so entries appear in alphabetical order of
            // code whatever order the query returned.
            rwJuris.Sort();

            foreach (string rwJur in rwJuris)
            {
                //assigning mileage type
                MileageDto mileageDto = mileageDtos.FirstOrDefault(a => StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(a.Jur), rwJur));

                // A jurisdiction is written only when the vehicle has a mileage row for it,
                // matched after trimming and without case, whose type is not "N"; all others are
                // skipped and count toward the blank padding.
                if (mileageDto != null && mileageDto.MileageType != "N")
                {
                    //assigning weight timings.
                    WeightDto weightDto = weightDtos.FirstOrDefault(a => StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(a.Juris), rwJur));
                    string countryCode = Constants.AppUtil.getCountryCode(mileageDto.Jur);
                    string weight = "0";
                    // A non-zero jurisdiction-specific weight wins; otherwise the weight group's
                    // maximum gross weight is used, formatted as 7 digits, so 80000 becomes
                    // "0080000".
                    if (weightDto != null && weightDto.getWgtQ() != 0)
                    {
                        weight = weightDto.getWgtQ().ToString("0000000");
                    }
                    else
                    {
                        weight = weightGroupDto.getMaxGrossWgtQ().ToString("0000000");
                    }
                    // For QC the combined axle count replaces the weight, so 5 axles gives
                    // "0000005".
                    if (mileageDto.Jur == "QC")
                    {
                        weight = combinedAxles.ToString("0000000");
                    }
                    else if (countryCode.Equals("CA"))
                    {
                        //converting lb to kgs.
                        weight = ((Convert.ToInt32(weight)) * 0.45359237M).ToString("0000000");
                    }
                    jurWgtCode = jurWgtCode + rwJur + weight;
                    count++;
                }
            }
            // Padding is added only below 70 entries; with more the block is longer than 630
            // characters and the record's right-pad leaves it as it is.
            if (count < 70)
            {
                int length = 70 - count;
                string blankValues = GetBlankJurandWeightString(length);
                jurWgtCode = jurWgtCode + blankValues;
            }
            logger.info("Exiting from DestinyServiceImpl.GetJurandWeightString()");
            return jurWgtCode;
        }

        /// <summary>
        /// Returns length copies of a 9-character blank entry, two spaces and seven zeros; a length
        /// of 0 or less returns an empty string.
        /// </summary>
        private string GetBlankJurandWeightString(int length)
        {
            logger.info("Entering DestinyServiceImpl.GetBlankJurandWeightString()");
            string blankValues = string.Empty;
            int allTotalCount = length;
            for (int i = 0; i < allTotalCount; i++)
            {
                blankValues = blankValues + "  0000000";
            }
            logger.info("Exiting from DestinyServiceImpl.GetBlankJurandWeightString()");
            return blankValues;
        }

        /// <summary>
        /// Concatenates each fee type with its amount as 6 digits; amounts are rounded to whole
        /// units by the format, so 15 gives "000015". An empty list returns an empty string.
        /// </summary>
        private string GetAdmFeeString(List<SuppFeeDto> suppFeeDtos)
        {
            logger.info("Entering DestinyServiceImpl.GetAdmFeeString()");
            string admFeeString = string.Empty;
            foreach (SuppFeeDto suppFeeDto in suppFeeDtos)
            {
                admFeeString = admFeeString + suppFeeDto.AdmFeeType + suppFeeDto.AdmFeeM.ToString("000000");
            }
            logger.info("Exiting from DestinyServiceImpl.GetAdmFeeString()");
            return admFeeString;
        }
        /// <summary>
        /// Same format for vehicle-level fees; waived fees were set to 0 before this is called and
        /// appear as "000000". The result is padded to 200 characters in the vehicle record.
        /// </summary>
        private string GetAdmFeeString(List<VehicleSuppFeeDto> VehsuppFeeDtos)
        {
            logger.info("Entering DestinyServiceImpl.GetAdmFeeString()");
            string admFeeString = string.Empty;
            foreach (VehicleSuppFeeDto suppFeeDto in VehsuppFeeDtos)
            {
                admFeeString = admFeeString + suppFeeDto.AdmFeeType + suppFeeDto.AdmFeeM.ToString("000000");
            }
            logger.info("Exiting from DestinyServiceImpl.GetAdmFeeString()");
            return admFeeString;
        }
    }
}
