/*
 * Builds the data behind a cash-drawer transaction inquiry. It produces per-vehicle payment rows
 * and per-vehicle general-ledger fee lines, either for one drawer or for every drawer listed in a
 * user data set. Each public method walks rows returned by a DAO query and loads the supplement
 * named by the row's id, then the client, invoice, vehicle links and fee records through the
 * injected DAOs and query services. It then prices each vehicle from jurisdiction fees less
 * credits, admin fees and a trailer charge: a full-payment supplement adds everything, while a
 * quarterly one splits only the base-jurisdiction fee into rounded quarters. Results go into newly
 * built DataTables, which are either returned or written to a file by a GenerateReport resolved
 * from the Unity container, and every failure is logged and rethrown wrapped with the method name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Unity;
using Utility.Standard.Dto;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using GenDataLayer.Standard.Dao;
using IRPUICOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;


using IEntCustomerQueryService = IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService;
namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService
{
    /// <summary>
    /// Apart from the injected collaborators and the static logger, the class keeps no state: every
    /// list, flag, accumulator and table used by the inquiry methods is local to one call.
    /// </summary>
    public class TransactionQueryService : ITransactionQueryService
    {
        /// <summary>
        /// Used only to resolve GenerateReport at the point where a result must be written to a
        /// file; no other collaborator is taken from the container.
        /// </summary>
        private IUnityContainer _iUnityContainer;
        /// <summary>
        /// Data-access objects read fleet, supplement, vehicle and fee records directly. The
        /// methods below mix these with service-level calls for the same kinds of records, for
        /// example _vehicleDao.getAllVehicleDetails and _iVehicleQueryService.fetchVehicleDetails.
        /// </summary>
        private readonly FleetDao _fleetDao;
        private readonly SupplementDao _supplementDao;
        private readonly VehicleDao _vehicleDao;
        private readonly VehicleFeeDao _vehicleFeeDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly VehSupFeeDao _vehSupFeeDao;
        private readonly SuppFeeDao _suppFeeDao;
        private readonly IPaymentQueryService _iPaymentQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IErrorCorrectionQueryService _iErrorCorrectionQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IIRPUICPaymentQueryService _iIRPUICPaymentQueryService;
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly MvSrvcTransFeeDao _mvSrvcTransFeeDao;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        /// <summary>
        /// Supplies NoOfRowsToDisplayInTransactionInq. When a vehicle-detail result has more rows
        /// than this, the methods write an Excel file instead of returning the rows.
        /// </summary>
        private readonly IIrpSettings irpSettings;
        /// <summary>
        /// A single logger is shared by all instances. Each public method logs entry and exit at
        /// debug level and any exception at fatal level before rethrowing it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(TransactionQueryService));

        /// <summary>
        /// Each argument is stored in its field exactly as given, with no null checks; the inquiry
        /// methods dereference these fields directly.
        /// </summary>
        public TransactionQueryService(FleetDao fleetDao, SupplementDao supplementDao, VehicleDao vehicleDao, VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, VehSupFeeDao vehSupFeeDao, SuppFeeDao suppFeeDao, IPaymentQueryService iPaymentQueryService, IVehicleQueryService iVehicleQueryService, ISupplementQueryService iSupplementQueryService, IFleetQueryService iFleetQueryService, IErrorCorrectionQueryService iErrorCorrectionQueryService, IEntCustomerQueryService iEntCustomerQueryService, IIRPUICPaymentQueryService iRPUICPaymentQueryService, EntInvoiceDao entInvoiceDao, MvSrvcTransFeeDao mvSrvcTransFeeDao, ICodeTableQueryService iCodeTableQueryService, IIrpSettings irpSettings, IUnityContainer _iUnityContainer)
        {
            this._iUnityContainer = _iUnityContainer;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this.irpSettings = irpSettings;

            _mvSrvcTransFeeDao = mvSrvcTransFeeDao;
            _entInvoiceDao = entInvoiceDao;
            _iIRPUICPaymentQueryService = iRPUICPaymentQueryService;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iErrorCorrectionQueryService = iErrorCorrectionQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iFleetQueryService = iFleetQueryService;
            _supplementDao = supplementDao;
            _fleetDao = fleetDao;
            _vehicleDao = vehicleDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _vehicleFeeDao = vehicleFeeDao;
            _suppFeeDao = suppFeeDao;
            _vehSupFeeDao = vehSupFeeDao;
            _iPaymentQueryService = iPaymentQueryService;
            _iVehicleQueryService = iVehicleQueryService;
        }

        /// <summary>
        /// Writes the display amount into the row column for the payment type and adds its numeric
        /// value to that type's running total, which is passed by ref. The amount must carry a
        /// one-character prefix that Substring(1) drops before conversion, so "$12.50" adds 12.50.
        /// An empty string makes Substring(1) throw ArgumentOutOfRangeException. A payType not
        /// listed below matches no case and leaves both the row and all totals unchanged.
        /// </summary>
        protected void setAmountAccordingToPaymentType(string amount, string payType, DataRow row, ref decimal userUIVCH, ref decimal userUIMOR, ref decimal userUIISC, ref decimal userUIECH, ref decimal userUICSH, ref decimal userUICRD, ref decimal userUICHK, ref decimal userUICEF)
        {
            switch (payType)
            {
                case "UICHK":
                    row["UICHK"] = amount;
                    // The other cases use the same pattern, some written as +=, so each total
                    // grows by exactly one parsed amount per call.
                    userUICHK = userUICHK + amount.Substring(1).ConvertToDecimal();

                    break;

                case "UICEF":
                    row["UICEF"] = amount;
                    userUICEF += amount.Substring(1).ConvertToDecimal();

                    break;

                case "UICRD":
                    row["UICRD"] = amount;
                    userUICRD = userUICRD + amount.Substring(1).ConvertToDecimal();

                    break;

                case "UIECH":
                    row["UIECH"] = amount;
                    userUIECH = userUIECH + amount.Substring(1).ConvertToDecimal();
                    break;

                // This is the only case whose label differs from its column: the UIESCIRP payment
                // type is stored under UIISC and totalled in userUIISC.
                case "UIESCIRP":
                    row["UIISC"] = amount;
                    userUIISC = userUIISC + amount.Substring(1).ConvertToDecimal();
                    break;

                case "UIMOR":
                    row["UIMOR"] = amount;
                    userUIMOR = userUIMOR + amount.Substring(1).ConvertToDecimal();

                    break;

                case "UIVCH":
                    row["UIVCH"] = amount;
                    userUIVCH = userUIVCH + amount.Substring(1).ConvertToDecimal();
                    break;

                case "UICSH":
                    row["UICSH"] = amount;
                    userUICSH = userUICSH + amount.Substring(1).ConvertToDecimal();
                    break;
            }
        }

        /// <summary>
        /// Fills seven payment columns with "$0.00", so any type that
        /// setAmountAccordingToPaymentType does not later overwrite shows zero. UICEF is not in
        /// this list and keeps whatever value the row already holds.
        /// </summary>
        protected void setDefaultValuesInAmountColumns(DataRow row)
        {
            row["UICHK"] = "$0.00";
            row["UICRD"] = "$0.00";
            row["UIECH"] = "$0.00";
            row["UIISC"] = "$0.00";
            row["UIMOR"] = "$0.00";
            row["UIVCH"] = "$0.00";
            row["UICSH"] = "$0.00";
        }

        /// <summary>
        /// Expects the first table of userDetailDataSet to carry USER_ID and CASH_DR_ID. For each
        /// row whose drawer id is non-zero, it lists that drawer's supplements and adds one
        /// VehicleDetail row per non-DEV vehicle. Returns the data set, a file path (empty unless a
        /// file was written) and an AppErrors holding any message for the user.
        /// </summary>
        public Tuple<DataSet, string, AppErrors> getTransactionDetailForVehicelsForAllUser(DataSet userDetailDataSet, bool isExcel = false)
        {
            logger.debug("Entering PaymentServiceImpl.getTransactionDetailForVehicelsForAllUser()");

            DataTable dataTable = userDetailDataSet.Tables[0];

            // The DataView plus ToTable produces a new table sorted by USER_ID, so output rows
            // come out grouped by user in ascending order. The caller's table keeps its own order.
            DataView dView = new DataView(dataTable);
            dView.Sort = "USER_ID ASC";
            dataTable = dView.ToTable();

            string Path = string.Empty;
            AppErrors appErrors = new AppErrors();

            SupplementDto supplement = null;

            DataSet vehicleDetailsDs = new DataSet();
            // CASH_DR_USER is filled from the input row's USER_ID, while CSH_DR_User is filled
            // from the UserId on the loaded drawer record, so the two columns come from different
            // sources.
            DataTable userLevelVehicleDt1 = new DataTable("VehicleDetail");

            userLevelVehicleDt1.Columns.Add("CASH_DR_USER", typeof(string));
            userLevelVehicleDt1.Columns.Add("Payer_CAN", typeof(string));
            userLevelVehicleDt1.Columns.Add("SUP_NBR", typeof(string));
            userLevelVehicleDt1.Columns.Add("INV_NBR", typeof(string));
            userLevelVehicleDt1.Columns.Add("PAY_DT", typeof(string));
            userLevelVehicleDt1.Columns.Add("PAY_NAME", typeof(string));
            userLevelVehicleDt1.Columns.Add("TRANSACTION_DESC", typeof(string));
            userLevelVehicleDt1.Columns.Add("VEH_DESC", typeof(string));
            userLevelVehicleDt1.Columns.Add("VIN", typeof(string));
            userLevelVehicleDt1.Columns.Add("TRANSACTION_KEY", typeof(string));
            userLevelVehicleDt1.Columns.Add("TRANSACTION_TOTAL", typeof(string));
            userLevelVehicleDt1.Columns.Add("CSH_DR_User", typeof(string));
            userLevelVehicleDt1.Columns.Add("PAY_TYPE", typeof(string));

            decimal enttAgcyAmounts = decimal.Zero;
            // asSent and enttAgcyAmounts are declared once for the whole call, but the quarterly
            // path reassigns both before adding to them, so no amount carries over from one
            // vehicle to the next.
            decimal asSent = decimal.Zero;
            bool restricted = false;
            string tranKey = string.Empty;
            // Reset for each supplement row and set to true after that row's first non-DEV
            // vehicle. This gives the registration penalty to exactly one vehicle per supplement
            // row.
            bool isExemptPrinctpalOrAgency = false;
            Tuple<DataSet, string, AppErrors> outputValue = null;
            try
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // A drawer id of 0 (what ConvertToInt yields for an empty cell, among others)
                    // marks a user row without a drawer, which produces no output.
                    int cashDrId = StringUtil.ConvertToInt(row["CASH_DR_ID"].ToString());

                    if (cashDrId != 0)
                    {
                        // The drawer record supplies the CashDrId for the supplement query and the
                        // UserId written into CSH_DR_User for every row built from this drawer.
                        MvCashDrDto mvCashDrDto = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(cashDrId);

                        // Each row of this result is read by position, with column 4 used as the
                        // supplement id, and by name: PAYMENT_DATE feeds PAY_DT, and CAN, FL_NBR,
                        // SUP_NBR, SUP_TYPE, FL_EXP_MM and FL_EXP_CCYY are written back.
                        DataSet allSupplementsDataSet = _suppFeeDao.getAllsupplementforTransactionInquiry(mvCashDrDto.CashDrId);
                        // Holds the supplement keys (account, fleet, expiry year, expiry month,
                        // supplement number) already seen for this drawer. Tuple equality is by
                        // value, so Contains finds a repeat key. Supplement fees load only on a
                        // key's first appearance, so a later row for the same supplement gets an
                        // empty list and no registration penalty.
                        List<Tuple<int, short, short, short, short>> supInstSups = new List<Tuple<int, short, short, short, short>>();

                        DataTable tblAllVehicles = allSupplementsDataSet.Tables[0];

                        // Sorting by INV_ID processes rows of the same invoice consecutively and
                        // in ascending order. It also orders this drawer's output rows the same
                        // way under its user.
                        DataView tmpView = new DataView(tblAllVehicles);
                        tmpView.Sort = "INV_ID ASC";
                        tblAllVehicles = tmpView.ToTable();

                        foreach (DataRow item in tblAllVehicles.Rows)
                        {
                            // The fifth column is taken as a supplement id. When no supplement is
                            // found, the row falls to the else branch below, which looks the same
                            // id up as an invoice.
                            SupplementDto supInstSup = _supplementDao.getSupplement(StringUtil.ConvertToInt(item[4].ToString()));
                            List<SuppFeeDto> supFeeDtos = new List<SuppFeeDto>();
                            decimal vehFeeAmnt = decimal.Zero;
                            decimal supAdmFeeAmnt = 0.0m;

                            isExemptPrinctpalOrAgency = false;
                            if (supInstSup != null)
                            {
                                // The client supplies PAY_NAME, taken as its business name trimmed
                                // of surrounding spaces.
                                EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(supInstSup.AccountNbr);

                                // The invoice is found by the supplement's InvoiceNbrInd together
                                // with its account number. Its ProgramTxn becomes TRANSACTION_KEY
                                // for every vehicle row of this supplement.
                                EntInvoiceDto entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(supInstSup.InvoiceNbrInd, supInstSup.AccountNbr);
                                // Vehicle links of this supplement, keyed by account, fleet,
                                // expiry year and month, and supplement number. They are re-sorted
                                // by VehID below.
                                VehicleSupplementDto[] VehicleSuppListInst = _vehicleSupplementDao
                                       .fetchVehicleSuppDetails(supInstSup.AccountNbr, supInstSup.FltNbr,
                                           supInstSup.FltExpCcYy, supInstSup.FltExpMm, supInstSup.SuppNbr).ToArray();

                                FleetDto fleetDto = _fleetDao.fetchFleet(supInstSup.AccountNbr, supInstSup.getFltNbr(),
                                            supInstSup.getFltExpCcYy(),
                                            supInstSup.getFltExpMm());
                                restricted = fleetDto.CMVFleetType.Trim() == CMV_FLEET_TYPES.RESTRICTED ? true : false;

                                // A second supplement is loaded using InvoiceNbrInd as its id. Its
                                // SuppTypeInd, not that of supInstSup, selects the transaction
                                // description, and its account, fleet and expiry feed the
                                // error-correction lookup.
                                supplement = _supplementDao.getSupplement(supInstSup.InvoiceNbrInd);
                                // These writes go into the sorted copy of the query result. That
                                // copy must have columns with these names, otherwise the DataRow
                                // indexer throws ArgumentException.
                                item["CAN"] = supInstSup.AccountNbr;
                                item["FL_NBR"] = supInstSup.FltNbr;
                                item["SUP_NBR"] = supInstSup.SuppNbr;
                                item["SUP_TYPE"] = supInstSup.SuppTypeInd;
                                item["FL_EXP_MM"] = supInstSup.FltExpMm;
                                item["FL_EXP_CCYY"] = supInstSup.FltExpCcYy;

                                // Same five-part key as recorded in supInstSups. Matching it
                                // exactly is what limits the supplement-fee fetch to the first row
                                // per supplement within this drawer.
                                var supp = new Tuple<int, short, short, short, short>(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr);
                                if (!supInstSups.Contains(supp))
                                {
                                    supFeeDtos = _suppFeeDao.getSuppFeeFor(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr);
                                    supInstSups.Add(supp);
                                }
                                List<McsPaymentPlanDto> mcsPaymentPlanDtos = new List<McsPaymentPlanDto>();
                                // Ordering by VehID fixes the output order and makes the lowest-id
                                // non-DEV vehicle the one that receives the registration penalty.
                                VehicleSuppListInst = VehicleSuppListInst.OrderBy(x => x.VehID).ToArray();

                                string eodOrEou = supplement.SuppTypeInd;


                                string transactiontype = string.Empty;
                                // The choice of description depends on the supplement type. "EOD"
                                // is matched case-sensitively and goes to the correction record,
                                // "EOU" is matched ignoring case and gets the undo label, and any
                                // other type is looked up in the code table.
                                if (eodOrEou == "EOD")
                                {
                                    // For an error-correction supplement, the correction record
                                    // decides the label. An OperationType equal to
                                    // ErrorCorrectionModule.Vehicle (ignoring case) gives the
                                    // vehicle label, and any other value gives the distance label.
                                    CorrectionDto errorCorrectionDto = _iErrorCorrectionQueryService.getCorrectionDetails(
                                        supplement.AccountNbr, supplement.FltNbr,
                                        supplement.FltExpCcYy, supplement.FltExpMm);
                                    if (StringUtil.equalsIgnoreCase(errorCorrectionDto.OperationType,
                                        ErrorCorrectionModule.Vehicle))
                                    {
                                        transactiontype = AppResources.lblErrorDoVehicle;
                                    }
                                    else
                                    {
                                        transactiontype = AppResources.lblErrorDoDistance;
                                    }

                                }
                                else if (StringUtil.equalsIgnoreCase(eodOrEou, "EOU"))
                                {
                                    transactiontype = AppResources.lblErrorUndoVehicle;
                                }
                                else
                                {
                                    // Other supplement types are described through the SUPPTYPE
                                    // code table, always in English regardless of the requesting
                                    // user.
                                    transactiontype = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", eodOrEou,
                                       LanguagePreferences.ENGLISH);
                                }

                                foreach (VehicleSupplementDto vehicleSupplementDto in VehicleSuppListInst)
                                {
                                    // Both per-vehicle amounts restart at zero, so each output row
                                    // carries only its own vehicle's total.
                                    vehFeeAmnt = decimal.Zero;
                                    supAdmFeeAmnt = decimal.Zero;

                                    // Vehicles with service type DEV produce no row and do not use
                                    // up the one-time registration penalty, which then goes to the
                                    // next qualifying vehicle.
                                    if (vehicleSupplementDto.SrvcTypeInd != "DEV")
                                    {
                                        DataRow dataRow = userLevelVehicleDt1.NewRow();

                                        dataRow["CASH_DR_USER"] = row["USER_ID"];
                                        dataRow["Payer_CAN"] = supInstSup.AccountNbr.ToString();
                                        dataRow["SUP_NBR"] = supInstSup.SuppNbr.ToString();
                                        dataRow["TRANSACTION_DESC"] = transactiontype;
                                        dataRow["INV_NBR"] = supInstSup.InvoiceNbrInd.ToString();
                                        // PAYMENT_DATE is copied in its raw string form. The
                                        // single-drawer method instead parses it and reformats it
                                        // through StringUtil.
                                        dataRow["PAY_DT"] = item["PAYMENT_DATE"].ToString();
                                        dataRow["PAY_NAME"] = entClientDto.bussClient.BussName.Trim();
                                        // Each separator in ProgramTxn gets a trailing space, so
                                        // "12;34" becomes "12; 34". A null ProgramTxn is stored as
                                        // null.
                                        dataRow["TRANSACTION_KEY"] = entInvoiceDto.getProgramTxn() != null ? entInvoiceDto.getProgramTxn().Replace(";", "; ") : entInvoiceDto.getProgramTxn();
                                        // Only the first non-DEV vehicle of this supplement row
                                        // sums the REGPTY supplement fees. For example, with
                                        // REGPTY fees of 50 and three vehicles, the first total
                                        // gets +50 and the other two +0; fees of other types are
                                        // not summed here.
                                        if (!isExemptPrinctpalOrAgency)
                                        {
                                            supAdmFeeAmnt = supFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "REGPTY" }))
                                                 .Sum(y => y.AdmFeeM);
                                            isExemptPrinctpalOrAgency = true;
                                        }

                                        VehicleDto vehicleDto = _vehicleDao.getAllVehicleDetails(vehicleSupplementDto.VehID);
                                        dataRow["VIN"] = vehicleDto.VIN;
                                        // Body style text comes from the constant map.
                                        // LastOrDefault returns the last matching value, or null
                                        // when the vehicle's style has no entry.
                                        dataRow["VEH_DESC"] = Constants.BodystyleFullName.Where(x => x.Key.Equals(vehicleDto.BodyStyleInd)).Select(a => a.Value).LastOrDefault();
                                        // These are the per-jurisdiction IRP fees and the
                                        // vehicle-level admin fees for this one vehicle within
                                        // this supplement.
                                        List<VehicleFeeDto> vehFeeDtoList = _vehicleFeeDao.getVehicleFeesForVehicle(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr, vehicleSupplementDto.VehID).ToList();
                                        List<VehicleSuppFeeDto> vehSuppFeeDtos = _vehSupFeeDao.getVehicleSupplementFeeDtosForVehicle(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr, vehicleSupplementDto.VehID).ToList();
                                        // Supplement fees are fetched again for each vehicle,
                                        // separately from supFeeDtos above, and waived ones
                                        // (WaiveFlag "Y") are dropped.
                                        SuppFeeDto[] suppFeeDtos = _suppFeeDao.getSuppFeeFor(supInstSup.AccountNbr, supInstSup.FltNbr, supInstSup.FltExpCcYy, supInstSup.FltExpMm, supInstSup.SuppNbr).ToArray();
                                        suppFeeDtos = suppFeeDtos.Where(a => !a.WaiveFlag.Equals("Y")).ToArray();
                                        // A vehicle admin fee is kept only if some unwaived
                                        // supplement fee has the same AdmFeeType. For example,
                                        // with supplement types A (waived) and B, vehicle fees A
                                        // 10 and B 15 keep only B 15.
                                        vehSuppFeeDtos = vehSuppFeeDtos.Where(a => suppFeeDtos.Any(b => b.AdmFeeType == a.AdmFeeType)).ToList();

                                        // The full-payment path applies when QuatPaymF is not "Y"
                                        // (ignoring case), or when it is "Y" and PaymentOption is
                                        // "F". So N/any and Y/F are priced in full, and Y/Q goes
                                        // to the quarterly path.
                                        if (!StringUtil.equalsIgnoreCase(supInstSup.QuatPaymF, "Y") || (StringUtil.equalsIgnoreCase(supInstSup.QuatPaymF, "Y") && StringUtil.equalsIgnoreCase(supInstSup.PaymentOption, "F")))
                                        {
                                            // The full total is the sum of IrpFeeM minus CreditM
                                            // over every jurisdiction, plus the kept vehicle admin
                                            // fees, plus any REGPTY share. Example: fees 300−50
                                            // and 200−0, admin 25, REGPTY 10 give 250+200+25+10 =
                                            // 485.
                                            foreach (VehicleFeeDto irp in vehFeeDtoList)
                                            {
                                                vehFeeAmnt += irp.IrpFeeM - irp.CreditM;
                                            }
                                            foreach (VehicleSuppFeeDto penaltyVeh in vehSuppFeeDtos)
                                            {
                                                vehFeeAmnt += penaltyVeh.AdmFeeM;
                                            }
                                            vehFeeAmnt += supAdmFeeAmnt;
                                        }
                                        else
                                        {
                                            // In the quarterly path only base-jurisdiction fees
                                            // are split, with Jur compared to
                                            // UtilSettings.BaseJuris after trimming and
                                            // upper-casing both. Foreign jurisdictions are added
                                            // in full further down.
                                            asSent = vehFeeDtoList.Where(y => y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();
                                            // calculating the fees for trailer/semi
                                            decimal amountOfTheFee = 0.0m;

                                            // The trailer charge from the payment service is kept
                                            // out of the quarterly split and added back whole.
                                            amountOfTheFee += _iPaymentQueryService.GetTrailerFeesCalculation(vehicleSupplementDto);


                                            // The rounding remainder is taken from the full base
                                            // amount, trailer included. The remainder is the total
                                            // minus four times its rounded quarter, so the cents
                                            // lost by splitting are added back to this share.
                                            var totalFees = asSent;
                                            var irpTotl = totalFees;
                                            // AwayFromZero rounds a midpoint up in magnitude, so
                                            // 50.005 becomes 50.01 rather than the
                                            // banker's-rounding 50.00.
                                            var irpFeeNextLc = Math.Round(totalFees / 4, 2, MidpointRounding.AwayFromZero) * 4;
                                            var specialRounding = irpTotl - irpFeeNextLc;
                                            // Example: base 100.01 and trailer 20. A quarter of
                                            // 100.01 rounds to 25.00, times 4 is 100.00, so the
                                            // remainder is 0.01. Then (100.01−20)/4 = 20.0025
                                            // rounds to 20.00, plus 20 gives 40.00, plus 0.01
                                            // gives 40.01.
                                            asSent = Math.Round((totalFees - amountOfTheFee) / 4, 2, MidpointRounding.AwayFromZero) + amountOfTheFee;
                                            asSent += specialRounding;

                                            // Foreign-jurisdiction fees are added at their full
                                            // net amount (IrpFeeM minus CreditM), not split.
                                            asSent += vehFeeDtoList.Where(y => !y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();
                                            // In this path all kept vehicle admin fees are added
                                            // in full, and the REGPTY share is added on top in the
                                            // total below.
                                            enttAgcyAmounts = vehSuppFeeDtos.Select(x => x.AdmFeeM).Sum();


                                            int i = 0;
                                            foreach (McsPaymentPlanDto item1 in mcsPaymentPlanDtos)
                                            {
                                                i++;
                                                MvSrvcTransFeeDto mvSrvcTransFeeDto = _mvSrvcTransFeeDao.getMvSrvcTransFeeDto("QTRPTY", item1.SrvcTransId);
                                                if (mvSrvcTransFeeDto != null && i == 1)
                                                    asSent += mvSrvcTransFeeDto.SrvcFeeAmt;

                                            }
                                            // The quarterly total is the adjusted base share plus
                                            // foreign fees plus vehicle admin fees plus this
                                            // vehicle's REGPTY share, which is zero except on the
                                            // first vehicle.
                                            vehFeeAmnt = asSent + enttAgcyAmounts + supAdmFeeAmnt;
                                        }
                                        // The total is stored as formatted text, so the column
                                        // type stays string like every other VehicleDetail column.
                                        dataRow["TRANSACTION_TOTAL"] = StringUtil.amtToString(vehFeeAmnt, true);
                                        dataRow["CSH_DR_User"] = mvCashDrDto.UserId.ToString();
                                        // The row is added only after every column is set. A
                                        // failure in any lookup above throws before the row
                                        // reaches the table.
                                        userLevelVehicleDt1.Rows.Add(dataRow);
                                    }
                                }
                            }
                            else//for quarterly supplement paid 
                            {
                                // When column 4 does not resolve to a supplement, the same id is
                                // used to fetch invoice details, with an empty second argument.
                                EntInvoiceDto entInvoiceDto = _entInvoiceDao.fetchInvDtls(StringUtil.ConvertToInt(item[4].ToString()), string.Empty);
                                List<McsPaymentPlanDto> mcsPaymentPlanDtos1 = new List<McsPaymentPlanDto>();


                                if (mcsPaymentPlanDtos1.Count > 0)
                                {


                                    FleetDto fleetDto = _fleetDao.fetchFleet(mcsPaymentPlanDtos1[0].AccountNbr, mcsPaymentPlanDtos1[0].FlNbr, mcsPaymentPlanDtos1[0].FlExpCcyy,
                                        mcsPaymentPlanDtos1[0].FlExpMm);
                                    restricted = fleetDto.CMVFleetType.Trim() == CMV_FLEET_TYPES.RESTRICTED ? true : false;


                                    SupplementDto supDto = _iSupplementQueryService
                                            .getSupplement(mcsPaymentPlanDtos1[0].AccountNbr,
                                                mcsPaymentPlanDtos1[0].FlNbr, mcsPaymentPlanDtos1[0].FlExpCcyy,
                                                mcsPaymentPlanDtos1[0].getFlExpMm(), mcsPaymentPlanDtos1[0].SupNbr);



                                    VehicleSupplementDto[] vehicleSupp = _vehicleSupplementDao
                                        .fetchVehicleSuppDetails(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy,
                                            supDto.FltExpMm, supDto.SuppNbr).ToArray();


                                    EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(supDto.AccountNbr);

                                    supFeeDtos = _suppFeeDao.getSuppFeeFor(mcsPaymentPlanDtos1[0].AccountNbr, mcsPaymentPlanDtos1[0].FlNbr, mcsPaymentPlanDtos1[0].FlExpCcyy,
                                            mcsPaymentPlanDtos1[0].getFlExpMm(), mcsPaymentPlanDtos1[0].SupNbr);
                                    bool quarterlyFeeApplied = false;


                                    vehicleSupp = vehicleSupp.OrderBy(x => x.VehID).ToArray();

                                    string eodOrEou = supplement.SuppTypeInd;


                                    string transactionType = string.Empty;
                                    if (eodOrEou == "EOD")
                                    {
                                        CorrectionDto errorCorrectionDto = _iErrorCorrectionQueryService.getCorrectionDetails(
                                            supplement.AccountNbr, supplement.FltNbr,
                                            supplement.FltExpCcYy, supplement.FltExpMm);
                                        if (StringUtil.equalsIgnoreCase(errorCorrectionDto.OperationType,
                                            ErrorCorrectionModule.Vehicle))
                                        {
                                            transactionType = AppResources.lblErrorDoVehicle;
                                        }
                                        else
                                        {
                                            transactionType = AppResources.lblErrorDoDistance;
                                        }

                                    }
                                    else if (StringUtil.equalsIgnoreCase(eodOrEou, "EOU"))
                                    {
                                        transactionType = AppResources.lblErrorUndoVehicle;
                                    }
                                    else
                                    {
                                        transactionType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", eodOrEou,
                                           LanguagePreferences.ENGLISH);
                                    }
                                    foreach (VehicleSupplementDto vehicleSupplementDto in vehicleSupp)
                                    {
                                        vehFeeAmnt = decimal.Zero;
                                        supAdmFeeAmnt = decimal.Zero;

                                        if (vehicleSupplementDto.SrvcTypeInd != "DEV")
                                        {
                                            DataRow dataRow = userLevelVehicleDt1.NewRow();
                                            dataRow["CASH_DR_USER"] = row["USER_ID"];
                                            dataRow["Payer_CAN"] = supDto.AccountNbr.ToString();
                                            dataRow["SUP_NBR"] = supDto.SuppNbr.ToString();
                                            dataRow["TRANSACTION_DESC"] = transactionType;
                                            dataRow["INV_NBR"] = mcsPaymentPlanDtos1.LastOrDefault().InvoiceNbr.ToString();
                                            dataRow["PAY_DT"] = item["PAYMENT_DATE"].ToString();
                                            dataRow["PAY_NAME"] = entClientDto.bussClient.BussName.Trim();
                                            dataRow["TRANSACTION_KEY"] = entInvoiceDto.getProgramTxn() != null ? entInvoiceDto.getProgramTxn().Replace(";", "; ") : entInvoiceDto.getProgramTxn();
                                            if (!isExemptPrinctpalOrAgency)
                                            {

                                                supAdmFeeAmnt = supFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "REGPTY" }))
                                               .Sum(y => y.AdmFeeM);
                                                isExemptPrinctpalOrAgency = true;
                                            }
                                            VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSupplementDto.VehID);
                                            dataRow["VIN"] = vehicleDto.VIN.Trim();
                                            dataRow["VEH_DESC"] = Constants.BodystyleFullName.Where(x => x.Key.Equals(vehicleDto.BodyStyleInd)).Select(a => a.Value).LastOrDefault();

                                            var vehFeeDtoList = _vehicleFeeDao
                                                .getVehicleFeesForVehicle(supDto.AccountNbr,
                                                    supDto.getFltNbr(),
                                                    supDto.getFltExpCcYy(),
                                                    supDto.getFltExpMm(),
                                                    supDto.SuppNbr,
                                                    vehicleSupplementDto.VehID).ToList();

                                            //------------------------------------------------BASE SERVICE FLAT FEE

                                            asSent = vehFeeDtoList.Where(y => y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();
                                            // calculating the fees for trailer/semi
                                            decimal amountOfTheFee = 0.0m;
                                            amountOfTheFee += _iPaymentQueryService.GetTrailerFeesCalculation(vehicleSupplementDto);


                                            asSent = Math.Round((asSent - amountOfTheFee) / 4, 2, MidpointRounding.AwayFromZero);


                                            asSent = asSent * mcsPaymentPlanDtos1.Count;

                                            int i = 0;
                                            if (!quarterlyFeeApplied)
                                            {
                                                foreach (McsPaymentPlanDto item1 in mcsPaymentPlanDtos1)
                                                {
                                                    i++;
                                                    tranKey = tranKey + item1.PlanNo.ToString() + (i == mcsPaymentPlanDtos1.Count ? " " : ", ");
                                                    MvSrvcTransFeeDto mvSrvcTransFeeDto = _mvSrvcTransFeeDao.getMvSrvcTransFeeDto("QTRPTY", item1.SrvcTransId);
                                                    if (mvSrvcTransFeeDto != null && i == 1)
                                                    {
                                                        asSent += mvSrvcTransFeeDto.SrvcFeeAmt;
                                                        quarterlyFeeApplied = true;
                                                    }
                                                }
                                            }
                                            vehFeeAmnt = asSent + supAdmFeeAmnt;
                                            dataRow["TRANSACTION_TOTAL"] = StringUtil.amtToString(vehFeeAmnt, true);
                                            dataRow["CSH_DR_User"] = mvCashDrDto.UserId.ToString();
                                            userLevelVehicleDt1.Rows.Add(dataRow);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The table is added even when empty, so callers can always read Tables[0].
                vehicleDetailsDs.Tables.Add(userLevelVehicleDt1);
                // A file is written when the row count exceeds the configured limit or when an
                // export is requested explicitly. With a limit of 500, 501 rows produce a file
                // while 500 rows are returned as they are.
                if (vehicleDetailsDs.Tables[0].Rows.Count > irpSettings.NoOfRowsToDisplayInTransactionInq || isExcel)
                {
                    GenerateReport generateReport =
                        _iUnityContainer.Resolve<GenerateReport>();
                    // Passes true as the second argument; the single-drawer method passes false
                    // for the same call.
                    Path = generateReport.generateTransactionVehicleDetailInExcelFormat(vehicleDetailsDs, true);
                    // Clear removes the rows but keeps the VehicleDetail table and its columns.
                    // After a file is written, the caller receives an empty table together with
                    // the path.
                    vehicleDetailsDs.Clear();
                    if (!isExcel)
                    {
                        // Only on-screen requests that exceeded the limit get the ENTPAY124
                        // message, formatted with the limit; an explicit export returns no
                        // message.
                        appErrors.addAppError(string.Format(UtilSettings.ErrorMessages("ENTPAY124"), irpSettings.NoOfRowsToDisplayInTransactionInq.ToString()));
                    }
                }
                // The result is built inside the try block. Because any exception is rethrown, the
                // method never returns null for a failed call.
                outputValue = new Tuple<DataSet, string, AppErrors>(vehicleDetailsDs, Path, appErrors);
            }
            catch (Exception ex)
            {
                // The full exception text is logged before the wrap. The rethrown exception keeps
                // the original as InnerException and prefixes its message with the method name.
                logger.fatal("Exception occured in PaymentServiceImpl.getTransactionDetailForVehicelsForAllUser()-Data[" + ex?.ToString());
                throw new Exception("Exception @ PaymentServiceImpl.getTransactionDetailForVehicelsForAllUser() @ " + ex.Message, ex);
            }

            logger.debug("Exiting PaymentServiceImpl.getTransactionDetailForVehicelsForAllUser()");

            return outputValue;
        }

        /// <summary>
        /// Builds VehicleDetail rows for one drawer. dataSet's first table lists the drawer's
        /// supplements, with the id in column 4 and a PAYMENT_DATE column. mvCashDrDto supplies the
        /// UserId for every row, and userLanguagePref picks the language of the body-style
        /// description. The return shape and file rules are the same as in the all-user method.
        /// </summary>
        public Tuple<DataSet, string, AppErrors> getTransactionDetailForVehicels(DataSet dataSet, MvCashDrDto mvCashDrDto, string userLanguagePref, bool isExcel = false)
        {
            logger.debug("Entering PaymentServiceImpl.getTransactionDetailForVehicels()");

            DataTable dataTable = dataSet.Tables[0];

            // A new table sorted by INV_ID, so rows of one invoice are handled together and the
            // caller's table keeps its order.
            DataView dView = new DataView(dataTable);
            dView.Sort = "INV_ID ASC";
            dataTable = dView.ToTable();

            AppErrors appErrors = new AppErrors();

            SupplementDto supplement = null;

            string Path = string.Empty;


            DataSet vehicleDetailsDs = new DataSet();
            // Same columns as the all-user output except that CSH_DR_User is absent; CASH_DR_USER
            // carries the drawer's UserId.
            DataTable userLevelVehicleDt1 = new DataTable("VehicleDetail");
            userLevelVehicleDt1.Columns.Add("Payer_CAN", typeof(string));
            userLevelVehicleDt1.Columns.Add("SUP_NBR", typeof(string));
            userLevelVehicleDt1.Columns.Add("INV_NBR", typeof(string));
            userLevelVehicleDt1.Columns.Add("PAY_DT", typeof(string));
            userLevelVehicleDt1.Columns.Add("PAY_NAME", typeof(string));
            userLevelVehicleDt1.Columns.Add("TRANSACTION_DESC", typeof(string));
            userLevelVehicleDt1.Columns.Add("VEH_DESC", typeof(string));
            userLevelVehicleDt1.Columns.Add("VIN", typeof(string));
            userLevelVehicleDt1.Columns.Add("TRANSACTION_KEY", typeof(string));
            userLevelVehicleDt1.Columns.Add("TRANSACTION_TOTAL", typeof(string));
            userLevelVehicleDt1.Columns.Add("CASH_DR_USER", typeof(string));
            userLevelVehicleDt1.Columns.Add("PAY_TYPE", typeof(string));

            decimal enttAgcyAmounts = decimal.Zero;
            decimal asSent = decimal.Zero;
            decimal totaldelinqfee = 0.0m;
            bool restricted = false;
            string tranKey = string.Empty;
            bool isExemptPrinctpalOrAgency = false;
            // Unlike the all-user method, this key list spans the whole call. A supplement that
            // appears in two source rows has its REGPTY fee counted only at the first of them.
            List<Tuple<int, short, short, short, short>> supInstSups = new List<Tuple<int, short, short, short, short>>();
            try
            {
                foreach (DataRow row in dataTable.Rows)
                {
                    // Column 4 is taken as a supplement id. A null result sends the row to the
                    // invoice lookup in the else branch.
                    SupplementDto supInstSup = _supplementDao.getSupplement(StringUtil.ConvertToInt(row[4].ToString()));

                    List<SuppFeeDto> supFeeDtos = new List<SuppFeeDto>();
                    decimal vehFeeAmnt = decimal.Zero;
                    decimal supAdmFeeAmnt = 0.0m;

                    // Reset for every source row, so each supplement row can give the penalty
                    // once, but only if its key has not been seen before.
                    isExemptPrinctpalOrAgency = false;
                    if (supInstSup != null)
                    {
                        EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(supInstSup.AccountNbr);

                        // The invoice is matched on InvoiceNbrInd and account; its ProgramTxn
                        // fills TRANSACTION_KEY on both branches below.
                        EntInvoiceDto entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(supInstSup.InvoiceNbrInd, supInstSup.AccountNbr);
                        VehicleSupplementDto[] VehicleSuppListInst = _vehicleSupplementDao
                               .fetchVehicleSuppDetails(supInstSup.AccountNbr, supInstSup.FltNbr,
                                   supInstSup.FltExpCcYy, supInstSup.FltExpMm, supInstSup.SuppNbr).ToArray();

                        FleetDto fleetDto = _fleetDao.fetchFleet(supInstSup.AccountNbr, supInstSup.getFltNbr(),
                                    supInstSup.getFltExpCcYy(),
                                    supInstSup.getFltExpMm());
                        restricted = fleetDto.CMVFleetType.Trim() == CMV_FLEET_TYPES.RESTRICTED ? true : false;

                        // As in the all-user method, a second supplement loaded by InvoiceNbrInd
                        // decides the transaction description.
                        supplement = _supplementDao.getSupplement(supInstSup.InvoiceNbrInd);
                        // These writes go into the sorted copy. The named columns must exist in
                        // the query result, otherwise the assignment throws.
                        row["CAN"] = supInstSup.AccountNbr;
                        row["FL_NBR"] = supInstSup.FltNbr;
                        row["SUP_NBR"] = supInstSup.SuppNbr;
                        row["SUP_TYPE"] = supInstSup.SuppTypeInd;
                        row["FL_EXP_MM"] = supInstSup.FltExpMm;
                        row["FL_EXP_CCYY"] = supInstSup.FltExpCcYy;

                        string eodOrEou = supplement.SuppTypeInd;
                        string transactionType = string.Empty;
                        // "EOD" is compared case-sensitively, while "EOU" below is compared
                        // ignoring case. Any other type is described from the SUPPTYPE code table
                        // in English.
                        if (eodOrEou == "EOD")
                        {
                            CorrectionDto errorCorrectionDto = _iErrorCorrectionQueryService.getCorrectionDetails(
                                supplement.AccountNbr, supplement.FltNbr,
                                supplement.FltExpCcYy, supplement.FltExpMm);
                            if (StringUtil.equalsIgnoreCase(errorCorrectionDto.OperationType,
                                ErrorCorrectionModule.Vehicle))
                            {
                                transactionType = AppResources.lblErrorDoVehicle;
                            }
                            else
                            {
                                transactionType = AppResources.lblErrorDoDistance;
                            }
                        }
                        else if (StringUtil.equalsIgnoreCase(eodOrEou, "EOU"))
                        {
                            transactionType = AppResources.lblErrorUndoVehicle;
                        }
                        else
                        {
                            transactionType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", eodOrEou,
                               LanguagePreferences.ENGLISH);
                        }

                        List<McsPaymentPlanDto> mcsPaymentPlanDtos = new List<McsPaymentPlanDto>();
                        // Sorting by VehID puts the output in vehicle order and makes the
                        // lowest-id non-DEV vehicle the one that gets the penalty.
                        VehicleSuppListInst = VehicleSuppListInst.OrderBy(x => x.VehID).ToArray();
                        foreach (VehicleSupplementDto vehicleSupplementDto in VehicleSuppListInst)
                        {
                            vehFeeAmnt = decimal.Zero;
                            supAdmFeeAmnt = decimal.Zero;

                            // DEV vehicles are skipped without touching the penalty flag.
                            if (vehicleSupplementDto.SrvcTypeInd != "DEV")
                            {

                                DataRow dataRow = userLevelVehicleDt1.NewRow();

                                // Both branches fill the same descriptive columns. Only the first
                                // non-DEV vehicle also loads the supplement fees for a new key and
                                // sums the REGPTY amount.
                                if (!isExemptPrinctpalOrAgency)
                                {
                                    dataRow["Payer_CAN"] = supInstSup.AccountNbr.ToString();
                                    dataRow["SUP_NBR"] = supInstSup.SuppNbr.ToString();
                                    dataRow["TRANSACTION_DESC"] = transactionType;
                                    dataRow["INV_NBR"] = supInstSup.InvoiceNbrInd.ToString();
                                    // The raw PAYMENT_DATE text is parsed and reformatted through
                                    // StringUtil, so PAY_DT follows that utility's date format.
                                    dataRow["PAY_DT"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(row["PAYMENT_DATE"].ToString()));
                                    dataRow["PAY_NAME"] = entClientDto.bussClient.BussName.Trim();
                                    dataRow["TRANSACTION_KEY"] = entInvoiceDto.getProgramTxn() != null ? entInvoiceDto.getProgramTxn().Replace(";", "; ") : entInvoiceDto.getProgramTxn();

                                    var supp = new Tuple<int, short, short, short, short>(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr);
                                    // The fetch happens only for a key not yet seen in this call.
                                    // For a repeat, supFeeDtos stays empty and the REGPTY sum
                                    // below is 0.
                                    if (!supInstSups.Contains(supp))
                                    {
                                        supFeeDtos = _suppFeeDao.getSuppFeeFor(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr);
                                        supInstSups.Add(supp);
                                    }
                                    // The sum is 0 when no fee of type REGPTY exists or when the
                                    // list stayed empty.
                                    supAdmFeeAmnt = supFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "REGPTY" }))
                                          .Sum(y => y.AdmFeeM);
                                    isExemptPrinctpalOrAgency = true;
                                }
                                else
                                {
                                    dataRow["Payer_CAN"] = supInstSup.AccountNbr.ToString();
                                    dataRow["SUP_NBR"] = supInstSup.SuppNbr.ToString();
                                    dataRow["TRANSACTION_DESC"] = transactionType;
                                    dataRow["INV_NBR"] = supInstSup.InvoiceNbrInd.ToString();
                                    dataRow["PAY_DT"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(row["PAYMENT_DATE"].ToString()));
                                    dataRow["PAY_NAME"] = entClientDto.bussClient.BussName.Trim();
                                    dataRow["TRANSACTION_KEY"] = entInvoiceDto.getProgramTxn() != null ? entInvoiceDto.getProgramTxn().Replace(";", "; ") : entInvoiceDto.getProgramTxn();
                                }

                                VehicleDto vehicleDto = _vehicleDao.getAllVehicleDetails(vehicleSupplementDto.VehID);
                                dataRow["VIN"] = vehicleDto.VIN;
                                // Here the body style is described by the BDYSTYL code table in
                                // the user's language, not by the constant map used by the other
                                // methods.
                                dataRow["VEH_DESC"] = _iCodeTableQueryService.getCodeTableDesc("BDYSTYL", vehicleDto.BodyStyleInd, userLanguagePref);
                                List<VehicleFeeDto> vehFeeDtoList = _vehicleFeeDao.getVehicleFeesForVehicle(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr, vehicleSupplementDto.VehID).ToList();
                                List<VehicleSuppFeeDto> vehSuppFeeDtos = _vehSupFeeDao.getVehicleSupplementFeeDtosForVehicle(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr, vehicleSupplementDto.VehID).ToList();
                                // Supplement fees are fetched again for each vehicle and waived
                                // ones removed. Vehicle admin fees survive only where an unwaived
                                // supplement fee has the same AdmFeeType.
                                SuppFeeDto[] suppFeeDtos = _suppFeeDao.getSuppFeeFor(supInstSup.AccountNbr, supInstSup.FltNbr, supInstSup.FltExpCcYy, supInstSup.FltExpMm, supInstSup.SuppNbr).ToArray();
                                suppFeeDtos = suppFeeDtos.Where(a => !a.WaiveFlag.Equals("Y")).ToArray();
                                vehSuppFeeDtos = vehSuppFeeDtos.Where(a => suppFeeDtos.Any(b => b.AdmFeeType == a.AdmFeeType)).ToList();

                                // Same rule as the all-user method: pricing is full unless
                                // QuatPaymF is "Y" and PaymentOption is not "F".
                                if (!StringUtil.equalsIgnoreCase(supInstSup.QuatPaymF, "Y") || (StringUtil.equalsIgnoreCase(supInstSup.QuatPaymF, "Y") && StringUtil.equalsIgnoreCase(supInstSup.PaymentOption, "F")))
                                {
                                    // The full total is the net fee of every jurisdiction, plus
                                    // the kept vehicle admin fees, plus this vehicle's REGPTY
                                    // share.
                                    foreach (VehicleFeeDto irp in vehFeeDtoList)
                                    {
                                        vehFeeAmnt += irp.IrpFeeM - irp.CreditM;
                                    }
                                    foreach (VehicleSuppFeeDto penaltyVeh in vehSuppFeeDtos)
                                    {
                                        vehFeeAmnt += penaltyVeh.AdmFeeM;
                                    }
                                    vehFeeAmnt += supAdmFeeAmnt;
                                }
                                else
                                {
                                    // Only base-jurisdiction fees (trimmed, case-insensitive match
                                    // with BaseJuris) enter the quarterly split.
                                    asSent = vehFeeDtoList.Where(y => y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();

                                    // calculating the fees for trailer/semi
                                    decimal amountOfTheFee = 0.0m;
                                    amountOfTheFee += _iPaymentQueryService.GetTrailerFeesCalculation(vehicleSupplementDto);

                                    var totalFees = asSent;
                                    var irpTotl = totalFees;
                                    // Example with a negative remainder: base 200.02, trailer 0. A
                                    // quarter is 50.005, which rounds to 50.01, times 4 gives
                                    // 200.04, so the remainder is −0.02. The share becomes 50.01 −
                                    // 0.02 = 49.99.
                                    var irpFeeNextLc = Math.Round(totalFees / 4, 2, MidpointRounding.AwayFromZero) * 4;
                                    var specialRounding = irpTotl - irpFeeNextLc;
                                    // The trailer charge is removed before dividing by four and
                                    // added back whole after rounding to cents.
                                    asSent = Math.Round((totalFees - amountOfTheFee) / 4, 2, MidpointRounding.AwayFromZero) + amountOfTheFee;
                                    asSent += specialRounding;

                                    // Foreign fees at full net amount, then all kept vehicle admin
                                    // fees, go on top of the base share.
                                    asSent += vehFeeDtoList.Where(y => !y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();
                                    enttAgcyAmounts = vehSuppFeeDtos.Select(x => x.AdmFeeM).Sum();

                                    int i = 0;

                                    foreach (McsPaymentPlanDto item in mcsPaymentPlanDtos)
                                    {
                                        i++;
                                        MvSrvcTransFeeDto mvSrvcTransFeeDto = _mvSrvcTransFeeDao.getMvSrvcTransFeeDto("QTRPTY", item.SrvcTransId);
                                        if (mvSrvcTransFeeDto != null && i == 1)
                                            asSent += mvSrvcTransFeeDto.SrvcFeeAmt;

                                    }
                                    // The final quarterly amount adds the REGPTY share, which is
                                    // non-zero only on the first vehicle of a new supplement.
                                    vehFeeAmnt = asSent + enttAgcyAmounts + supAdmFeeAmnt;
                                }

                                // The total is stored as text. CASH_DR_USER is the drawer's
                                // UserId, so every row of the result names the same user.
                                dataRow["TRANSACTION_TOTAL"] = StringUtil.amtToString(vehFeeAmnt, true);
                                dataRow["CASH_DR_USER"] = mvCashDrDto.UserId.ToString();
                                userLevelVehicleDt1.Rows.Add(dataRow);
                            }
                        }
                    }
                    else
                    {
                        // When no supplement matches column 4, the id is looked up as an invoice
                        // instead, with an empty second argument.
                        EntInvoiceDto entInvoiceDto = _entInvoiceDao.fetchInvDtls(StringUtil.ConvertToInt(row[4].ToString()), string.Empty);
                        List<McsPaymentPlanDto> mcsPaymentPlanDtos1 = new List<McsPaymentPlanDto>();

                        if (mcsPaymentPlanDtos1.Count > 0)
                        {
                            FleetDto fleetDto = _iFleetQueryService.getFleet(mcsPaymentPlanDtos1[0].AccountNbr, mcsPaymentPlanDtos1[0].FlNbr, mcsPaymentPlanDtos1[0].FlExpCcyy, mcsPaymentPlanDtos1[0].FlExpMm);
                            restricted = fleetDto.CMVFleetType.Trim() == CMV_FLEET_TYPES.RESTRICTED ? true : false;

                            SupplementDto supDto = _iSupplementQueryService
                                    .getSupplement(mcsPaymentPlanDtos1[0].AccountNbr, mcsPaymentPlanDtos1[0].FlNbr, mcsPaymentPlanDtos1[0].FlExpCcyy,
                                        mcsPaymentPlanDtos1[0].getFlExpMm(), mcsPaymentPlanDtos1[0].SupNbr);

                            VehicleSupplementDto[] vehicleSupp = _iVehicleQueryService
                                .fetchVehicleSuppDetails(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy,
                                    supDto.FltExpMm, supDto.SuppNbr).ToArray();

                            EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(supDto.AccountNbr);
                            supFeeDtos = _suppFeeDao.getSuppFeeFor(mcsPaymentPlanDtos1[0].AccountNbr, mcsPaymentPlanDtos1[0].FlNbr, mcsPaymentPlanDtos1[0].FlExpCcyy,
                                    mcsPaymentPlanDtos1[0].getFlExpMm(), mcsPaymentPlanDtos1[0].SupNbr);
                            bool quarterlyFeeApplied = false;

                            vehicleSupp = vehicleSupp.OrderBy(x => x.VehID).ToArray();

                            string eodOrEou = supplement.SuppTypeInd;
                            string transactionType = string.Empty;
                            if (eodOrEou == "EOD")
                            {
                                CorrectionDto errorCorrectionDto = _iErrorCorrectionQueryService.getCorrectionDetails(
                                    supplement.AccountNbr, supplement.FltNbr,
                                    supplement.FltExpCcYy, supplement.FltExpMm);
                                if (StringUtil.equalsIgnoreCase(errorCorrectionDto.OperationType,
                                    ErrorCorrectionModule.Vehicle))
                                {
                                    transactionType = AppResources.lblErrorDoVehicle;
                                }
                                else
                                {
                                    transactionType = AppResources.lblErrorDoDistance;
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(eodOrEou, "EOU"))
                            {
                                transactionType = AppResources.lblErrorUndoVehicle;
                            }
                            else
                            {
                                transactionType = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", eodOrEou,
                                   LanguagePreferences.ENGLISH);
                            }

                            foreach (VehicleSupplementDto vehicleSupplementDto in vehicleSupp)
                            {
                                vehFeeAmnt = decimal.Zero;
                                supAdmFeeAmnt = decimal.Zero;

                                if (vehicleSupplementDto.SrvcTypeInd != "DEV")
                                {
                                    DataRow dataRow = userLevelVehicleDt1.NewRow();
                                    if (!isExemptPrinctpalOrAgency)
                                    {
                                        dataRow["Payer_CAN"] = supDto.AccountNbr.ToString();
                                        dataRow["SUP_NBR"] = supDto.SuppNbr.ToString();
                                        dataRow["TRANSACTION_DESC"] = transactionType;
                                        dataRow["INV_NBR"] = mcsPaymentPlanDtos1.LastOrDefault().InvoiceNbr.ToString();
                                        dataRow["PAY_DT"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(row["PAYMENT_DATE"].ToString()));
                                        dataRow["PAY_NAME"] = entClientDto.bussClient.BussName.Trim();
                                        dataRow["TRANSACTION_KEY"] = entInvoiceDto.getProgramTxn();
                                        supAdmFeeAmnt = supFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "REGPTY" }))
                                              .Sum(y => y.AdmFeeM);
                                        isExemptPrinctpalOrAgency = true;
                                    }
                                    else
                                    {
                                        dataRow["Payer_CAN"] = supDto.AccountNbr.ToString();
                                        dataRow["SUP_NBR"] = supDto.SuppNbr.ToString();
                                        dataRow["TRANSACTION_DESC"] = transactionType;
                                        dataRow["INV_NBR"] = supDto.InvoiceNbrInd.ToString();
                                        dataRow["PAY_DT"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(row["PAYMENT_DATE"].ToString()));
                                        dataRow["PAY_NAME"] = entClientDto.bussClient.BussName.Trim();
                                        dataRow["TRANSACTION_KEY"] = entInvoiceDto.getProgramTxn();
                                    }

                                    VehicleDto vehicleDto = _vehicleDao.getAllVehicleDetails(vehicleSupplementDto.VehID);
                                    dataRow["VIN"] = vehicleDto.VIN.Trim();
                                    dataRow["VEH_DESC"] = Constants.BodystyleFullName.Where(x => x.Key.Equals(vehicleDto.BodyStyleInd)).Select(a => a.Value).LastOrDefault();

                                    BaseVehFeesDto baseVehFeesDto = _vehicleFeeDao.getBaseVehFeesDtosByVehicle(supDto.AccountNbr, supDto.getFltNbr(), supDto.getFltExpCcYy(), supDto.getFltExpMm(), supDto.SuppNbr, vehicleSupplementDto.VehID);
                                    List<VehicleFeeDto> vehFeeDtoList = _vehicleFeeDao.getVehicleFeesForVehicle(supDto.AccountNbr, supDto.getFltNbr(), supDto.getFltExpCcYy(), supDto.getFltExpMm(), supDto.SuppNbr, vehicleSupplementDto.VehID).ToList();

                                    asSent = vehFeeDtoList.Where(y => y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();
                                    // calculating the fees for trailer/semi
                                    decimal amountOfTheFee = 0.0m;
                                    amountOfTheFee += _iPaymentQueryService.GetTrailerFeesCalculation(vehicleSupplementDto);
                                    asSent = Math.Round((asSent - amountOfTheFee) / 4, 2, MidpointRounding.AwayFromZero);
                                    asSent = asSent * mcsPaymentPlanDtos1.Count;

                                    int i = 0;
                                    if (!quarterlyFeeApplied)
                                    {
                                        foreach (McsPaymentPlanDto item1 in mcsPaymentPlanDtos1)
                                        {
                                            i++;
                                            tranKey = tranKey + item1.PlanNo.ToString() + (i == mcsPaymentPlanDtos1.Count ? " " : ", ");
                                            MvSrvcTransFeeDto mvSrvcTransFeeDto = _mvSrvcTransFeeDao.getMvSrvcTransFeeDto("QTRPTY", item1.SrvcTransId);
                                            if (mvSrvcTransFeeDto != null && i == 1)
                                            {
                                                asSent += mvSrvcTransFeeDto.SrvcFeeAmt;
                                                quarterlyFeeApplied = true;
                                            }
                                        }
                                    }
                                    vehFeeAmnt = asSent + totaldelinqfee;
                                    dataRow["TRANSACTION_TOTAL"] = StringUtil.amtToString(vehFeeAmnt, true);
                                    dataRow["CSH_DR_User"] = mvCashDrDto.UserId.ToString();
                                    userLevelVehicleDt1.Rows.Add(dataRow);
                                }
                            }
                        }
                    }
                }

                // The table is added even when it has no rows, so Tables[0] always exists for the
                // caller.
                vehicleDetailsDs.Tables.Add(userLevelVehicleDt1);
                // Same threshold rule as the all-user method: more rows than the configured limit,
                // or an explicit export, sends the data to a file.
                if (vehicleDetailsDs.Tables[0].Rows.Count > irpSettings.NoOfRowsToDisplayInTransactionInq || isExcel)
                {
                    GenerateReport generateReport =
                          _iUnityContainer.Resolve<GenerateReport>();
                    // Passes false as the second argument; the all-user method passes true.
                    Path = generateReport.generateTransactionVehicleDetailInExcelFormat(vehicleDetailsDs, false);
                    // The ENTPAY124 message is added only when the limit, not an export request,
                    // caused the file. The rows are then cleared, leaving the empty table and the
                    // path.
                    if (!isExcel)
                    {
                        appErrors.addAppError(string.Format(UtilSettings.ErrorMessages("ENTPAY124"), irpSettings.NoOfRowsToDisplayInTransactionInq.ToString()));
                    }
                    vehicleDetailsDs.Clear();

                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in PaymentServiceImpl.getTransactionDetailForVehicels()-Data[" + ex?.ToString());
                throw new Exception("Exception @ PaymentServiceImpl.getTransactionDetailForVehicels() @ " + ex.Message, ex);
            }

            // Built after the try block. It is reached only when no exception was thrown, since
            // every exception is rethrown.
            var outputValue = new Tuple<DataSet, string, AppErrors>(vehicleDetailsDs, Path, appErrors);

            logger.debug("Exiting PaymentServiceImpl.getTransactionDetailForVehicels()");

            return outputValue;
        }

        /// <summary>
        /// Produces a general-ledger fee breakdown for one drawer and writes it through
        /// generateTransactionGLCode, returning the file path. recordfound becomes true when any
        /// fee line was computed. It is otherwise left at the caller's value, since the method
        /// never sets it to false.
        /// </summary>
        public string getAllsupplementforTransactionInquiry(int cashDrId, ref bool recordfound)
        {
            logger.debug("Entering PaymentServiceImpl.getAllsupplementforTransactionInquiry()");
            string Path = string.Empty;

            // This initial schema is kept only when the query returns no table. Otherwise the
            // output is replaced by a copy of the filtered query table further down.
            DataTable userLevelVehicleDt1 = new DataTable("VehicleDetail");

            userLevelVehicleDt1.Columns.Add("INV_ID", typeof(string));
            userLevelVehicleDt1.Columns.Add("GL_CD", typeof(string));
            userLevelVehicleDt1.Columns.Add("CD_DESC", typeof(string));
            userLevelVehicleDt1.Columns.Add("ADM_FEE_M", typeof(string));
            userLevelVehicleDt1.Columns.Add("VEH_ID", typeof(string));
            userLevelVehicleDt1.Columns.Add("VIN_ID", typeof(string));
            try
            {
                // One row per fee item for a vehicle on an invoice, read through the INV_ID,
                // VEH_ID, VIN_ID and ADM_FEE_M columns.
                DataSet allSupplementsDataSet = _suppFeeDao.getVehicelSuppFeeGLCodeForCashDrawerId(cashDrId);

                if (allSupplementsDataSet.Tables.Count > 0)
                {
                    DataTable tblAllVehicles = allSupplementsDataSet.Tables[0];
                    DataView tmpView = new DataView(tblAllVehicles);
                    // Sorting by invoice and then vehicle makes the computed fee lines come out in
                    // that order as well.
                    tmpView.Sort = "INV_ID ASC,VEH_ID ASC";
                    tblAllVehicles = tmpView.ToTable();

                    userLevelVehicleDt1.DefaultView.Sort = "INV_ID ASC";

                    // processSupInv holds (invoice id, vehicle id) pairs already priced, so a
                    // vehicle with several fee rows gets one set of computed lines.
                    // processSupInsInv holds pairs whose id matched no supplement; all source rows
                    // of those invoices are deleted later.
                    List<Tuple<string, string>> processSupInv = new List<Tuple<string, string>>();
                    List<Tuple<string, string>> processSupInsInv = new List<Tuple<string, string>>();
                    List<int> processSupInv1 = new List<int>();

                    // Fields of each computed line, in order: description, amount text, GL code,
                    // invoice id, vehicle id, VIN. The write-out loop maps them to CD_DESC,
                    // ADM_FEE_M, GL_CD, INV_ID, VEH_ID and VIN_ID.
                    List<Tuple<string, string, string, string, string, string>> tempRowLst = new List<Tuple<string, string, string, string, string, string>>();
                    // Spans the whole call, so the REGPTY penalty line appears only for the first
                    // priced vehicle of each supplement.
                    List<Tuple<int, short, short, short, short>> supInstSups = new List<Tuple<int, short, short, short, short>>();
                    foreach (DataRow row in tblAllVehicles.Rows)
                    {
                        decimal cmvFeeAmnt = 0.0m;
                        decimal vehFeeAmnt = 0.0m;
                        decimal baseVehFeeAmnt = 0.0m;
                        decimal supAdmFeeAmnt = 0.0m;

                        int invId = StringUtil.ConvertToInt(row["INV_ID"].ToString());
                        int vehId = StringUtil.ConvertToInt(row["VEH_ID"].ToString());
                        string vin = row["VIN_ID"].ToString();

                        var tuple = new Tuple<string, string>(invId.ToString(), vehId.ToString());

                        // Only the first source row for a given invoice and vehicle pair is
                        // priced. Later rows for the same pair are kept as source rows but add no
                        // computed lines.
                        if (!processSupInv.Contains(tuple))
                        {
                            processSupInv.Add(tuple);
                            SupplementDto supInstSup = _supplementDao.getSupplement(invId);
                            if (supInstSup != null)
                            {

                                // Fees for the one vehicle of this row, re-read from VEH_ID,
                                // within the supplement's account, fleet, expiry and supplement
                                // number.
                                List<VehicleFeeDto> vehicleFeeDtos = _vehicleFeeDao.getVehicleFeesForVehicle(supInstSup.AccountNbr
                                          , supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(),
                                          supInstSup.getFltExpMm(),
                                          supInstSup.SuppNbr, StringUtil.ConvertToInt(row["VEH_ID"].ToString())).ToList();


                                List<McsPaymentPlanDto> mcsPaymentPlanDto = new List<McsPaymentPlanDto>();

                                List<SuppFeeDto> supFeeDtos = new List<SuppFeeDto>();
                                var supp = new Tuple<int, short, short, short, short>(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr);
                                // A repeat key leaves supFeeDtos as the new empty list, so
                                // supAdmFeeAmnt becomes 0 and no penalty line is emitted.
                                if (!supInstSups.Contains(supp))
                                {
                                    supFeeDtos = _suppFeeDao.getSuppFeeFor(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr);
                                    supInstSups.Add(supp);
                                }
                                supAdmFeeAmnt = supFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "REGPTY" }))
                                      .Sum(y => y.AdmFeeM);
                                // The list is local to this source row, so clearing it after
                                // summing affects nothing else.
                                supFeeDtos.Clear();

                                // Full versus quarterly pricing uses the same QuatPaymF and
                                // PaymentOption test as the detail methods.
                                if (!StringUtil.equalsIgnoreCase(supInstSup.QuatPaymF, "Y") || (StringUtil.equalsIgnoreCase(supInstSup.QuatPaymF, "Y") && StringUtil.equalsIgnoreCase(supInstSup.PaymentOption, "F")))
                                {
                                    // Full pricing splits net fees by exact equality of Jur with
                                    // BaseJuris. Equal codes go to the base line (GL 1001) and all
                                    // others to the foreign line (GL 1002). Example: base 120,
                                    // foreign 40 and 60 give lines of 120 and 100. Jur must match
                                    // character for character here, with no trimming or case
                                    // folding.
                                    vehFeeAmnt = vehicleFeeDtos.Where(x => x.Jur != UtilSettings.BaseJuris).Sum(y => y.IrpFeeM - y.CreditM);
                                    baseVehFeeAmnt = vehicleFeeDtos.Where(x => x.Jur == UtilSettings.BaseJuris).Sum(y => y.IrpFeeM - y.CreditM);
                                    // The penalty line (GL 1023) is added only for a positive
                                    // amount; the other lines are always queued, and zero amounts
                                    // are dropped at write time.
                                    if (supAdmFeeAmnt > decimal.Zero)
                                    {
                                        tempRowLst.Add(new Tuple<string, string, string, string, string, string>("Registration Penalty Fee", supAdmFeeAmnt.ToString(), "1023", invId.ToString(), vehId.ToString(), vin));

                                    }

                                    // Base (1001), foreign (1002) and a 1051 line are queued for
                                    // this vehicle. A line whose amount converts to zero is never
                                    // written.
                                    tempRowLst.Add(new Tuple<string, string, string, string, string, string>("Base Jurisdiction Fee", baseVehFeeAmnt.ToString(), "1001", invId.ToString(), vehId.ToString(), vin));
                                    tempRowLst.Add(new Tuple<string, string, string, string, string, string>("Foreign Jurisdiction Fee", vehFeeAmnt.ToString(), "1002", invId.ToString(), vehId.ToString(), vin));
                                    tempRowLst.Add(new Tuple<string, string, string, string, string, string>("AAVT  Fee", cmvFeeAmnt.ToString(), "1051", invId.ToString(), vehId.ToString(), vin));
                                }
                                else
                                {
                                    // The quarterly path loads this vehicle's supplement link
                                    // because the trailer-charge calculation takes it as input.
                                    VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(supInstSup.AccountNbr, supInstSup.FltNbr, supInstSup.FltExpCcYy, supInstSup.FltExpMm, supInstSup.SuppNbr, vehId);

                                    var amountOfTheFee = 0.0m;

                                    amountOfTheFee += _iPaymentQueryService.GetTrailerFeesCalculation(vehicleSupplementDto);

                                    // Same formula as the detail methods' quarterly base share:
                                    // the trimmed, case-insensitive base match, the trailer held
                                    // out of the split, and the rounding remainder added back.
                                    baseVehFeeAmnt = vehicleFeeDtos.Where(y => y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();

                                    var totalFees = baseVehFeeAmnt;
                                    var irpTotl = totalFees;
                                    // Example: base 100.01, no trailer. The quarter 25.0025 rounds
                                    // to 25.00, times 4 is 100.00, remainder 0.01. The share is
                                    // 25.00 + 0.01 = 25.01.
                                    var irpFeeNextLc = Math.Round(totalFees / 4, 2, MidpointRounding.AwayFromZero) * 4;
                                    var specialRounding = irpTotl - irpFeeNextLc;
                                    baseVehFeeAmnt = Math.Round((totalFees - amountOfTheFee) / 4, 2, MidpointRounding.AwayFromZero) + amountOfTheFee;
                                    baseVehFeeAmnt = baseVehFeeAmnt + specialRounding;

                                    // Foreign-jurisdiction fees are not split; the 1002 line
                                    // carries their full net amount.
                                    var dolFees = vehicleFeeDtos.Where(y => !y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();

                                    int i = 0;
                                    decimal quartelyAmt = 0.0m;
                                    foreach (McsPaymentPlanDto item in mcsPaymentPlanDto)
                                    {

                                        i++;
                                        MvSrvcTransFeeDto mvSrvcTransFeeDto = _mvSrvcTransFeeDao.getMvSrvcTransFeeDto("QTRPTY", item.SrvcTransId);
                                        if (mvSrvcTransFeeDto != null && i == 1)
                                            quartelyAmt += mvSrvcTransFeeDto.SrvcFeeAmt;

                                    }

                                    if (supAdmFeeAmnt > decimal.Zero)
                                    {
                                        tempRowLst.Add(new Tuple<string, string, string, string, string, string>("Registration Penalty Fee", supAdmFeeAmnt.ToString(), "1023", invId.ToString(), vehId.ToString(), vin));
                                    }
                                    // Base (1001), foreign (1002) and CMV (1026) lines for the
                                    // quarterly vehicle. Zero amounts are filtered out when the
                                    // table is built.
                                    tempRowLst.Add(new Tuple<string, string, string, string, string, string>("Base Jurisdiction Fee", baseVehFeeAmnt.ToString(), "1001", invId.ToString(), vehId.ToString(), vin));
                                    tempRowLst.Add(new Tuple<string, string, string, string, string, string>("Foreign Jurisdiction Fee", dolFees.ToString(), "1002", invId.ToString(), vehId.ToString(), vin));
                                    tempRowLst.Add(new Tuple<string, string, string, string, string, string>("CMV Fee", cmvFeeAmnt.ToString(), "1026", invId.ToString(), vehId.ToString(), vin));
                                    if (quartelyAmt > decimal.Zero)
                                    {
                                        tempRowLst.Add(new Tuple<string, string, string, string, string, string>("Quarterly Penalty Fee", quartelyAmt.ToString(), "1022", invId.ToString(), vehicleSupplementDto.VehID.ToString(), vin));
                                    }

                                }
                            }
                            else
                            {
                                List<McsPaymentPlanDto> mcsPaymentPlanDtos = new List<McsPaymentPlanDto>();
                                // Records the pair when the id matched no supplement. After the
                                // loop, every source row with this invoice id is removed from the
                                // output.
                                processSupInsInv.Add(tuple);

                                if (mcsPaymentPlanDtos.Count > 0)
                                {
                                    VehicleSupplementDto[] vehSupPlanDto = _iVehicleQueryService.fetchVehicleSuppDetails(mcsPaymentPlanDtos[0].AccountNbr, mcsPaymentPlanDtos[0].FlNbr,
                                        mcsPaymentPlanDtos[0].FlExpCcyy,
                                        mcsPaymentPlanDtos[0].getFlExpMm(), mcsPaymentPlanDtos[0].SupNbr).ToArray();
                                    vehSupPlanDto = vehSupPlanDto.Where(x => x.SrvcTypeInd != "DEV").ToArray();
                                    bool quarterlyFeeApplied = false;

                                    List<SuppFeeDto> supFeeDtos = _suppFeeDao.getSuppFeeFor(mcsPaymentPlanDtos[0].AccountNbr, mcsPaymentPlanDtos[0].FlNbr, mcsPaymentPlanDtos[0].FlExpCcyy,
                                        mcsPaymentPlanDtos[0].getFlExpMm(), mcsPaymentPlanDtos[0].SupNbr);
                                    foreach (VehicleSupplementDto vehicleSup in vehSupPlanDto)
                                    {
                                        VehicleDto veh = _iVehicleQueryService.fetchVehicleDetails(vehicleSup.VehID); //For vehicle details

                                        List<VehicleFeeDto> vehFeeDtoList = _vehicleFeeDao.getVehicleFeesForVehicle(mcsPaymentPlanDtos[0].AccountNbr, mcsPaymentPlanDtos[0].FlNbr, mcsPaymentPlanDtos[0].FlExpCcyy,
                                        mcsPaymentPlanDtos[0].getFlExpMm(), mcsPaymentPlanDtos[0].SupNbr, vehicleSup.VehID).ToList();
                                        supAdmFeeAmnt = supFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "REGPTY" }))
                                              .Sum(y => y.AdmFeeM);
                                        supFeeDtos.Clear();

                                        baseVehFeeAmnt = vehFeeDtoList.Where(y => y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();
                                        decimal amountOfTheFee = 0.0m;

                                        amountOfTheFee += _iPaymentQueryService.GetTrailerFeesCalculation(vehicleSup);

                                        baseVehFeeAmnt = Math.Round((baseVehFeeAmnt - amountOfTheFee) / 4, 2, MidpointRounding.AwayFromZero);
                                        baseVehFeeAmnt = baseVehFeeAmnt * mcsPaymentPlanDtos.Count;

                                        int i = 0;
                                        decimal quartelyAmt = 0.0m;
                                        if (!quarterlyFeeApplied)
                                        {
                                            foreach (McsPaymentPlanDto item in mcsPaymentPlanDtos)
                                            {
                                                i++;
                                                MvSrvcTransFeeDto mvSrvcTransFeeDto = _mvSrvcTransFeeDao.getMvSrvcTransFeeDto("QTRPTY", item.SrvcTransId);
                                                if (mvSrvcTransFeeDto != null && i == 1)
                                                {
                                                    quartelyAmt += mvSrvcTransFeeDto.SrvcFeeAmt;
                                                    quarterlyFeeApplied = true;
                                                }
                                            }
                                        }

                                        if (supAdmFeeAmnt > decimal.Zero)
                                        {
                                            tempRowLst.Add(new Tuple<string, string, string, string, string, string>("Registration Penalty Fee", supAdmFeeAmnt.ToString(), "1023", invId.ToString(), vehId.ToString(), vin));

                                        }

                                        tempRowLst.Add(new Tuple<string, string, string, string, string, string>("Base Jurisdiction Fee", baseVehFeeAmnt.ToString(), "1001", invId.ToString(), vehicleSup.VehID.ToString(), veh.VIN));
                                        tempRowLst.Add(new Tuple<string, string, string, string, string, string>("CMV Fee", cmvFeeAmnt.ToString(), "1026", invId.ToString(), vehicleSup.VehID.ToString(), veh.VIN));

                                        if (quartelyAmt > decimal.Zero)
                                        {
                                            tempRowLst.Add(new Tuple<string, string, string, string, string, string>("Quarterly Penalty Fee", quartelyAmt.ToString(), "1022", invId.ToString(), vehicleSup.VehID.ToString(), veh.VIN));
                                        }

                                    }
                                }
                            }

                        }
                    }

                    // Removes all rows of each unmatched invoice, not only the row of the recorded
                    // vehicle. The rows are collected into a list first, so removing them does not
                    // disturb the enumeration.
                    foreach (Tuple<string, string> invDetail in processSupInsInv)
                    {
                        // Field<int> requires INV_ID to be an int column in the query result; any
                        // other column type makes this cast throw.
                        var dr1 = tblAllVehicles.AsEnumerable()
                     .Where(r => r.Field<int>("INV_ID") == StringUtil.ConvertToInt(invDetail.Item1)).ToList();

                        for (int inv1 = 0; inv1 < dr1.Count(); inv1++)
                        {
                            tblAllVehicles.Rows.Remove(dr1[inv1]);
                        }
                    }

                    // Source rows without an ADM_FEE_M value are dropped, so the surviving source
                    // rows all carry an amount beside the computed lines.
                    List<DataRow> rowToRemove = tblAllVehicles.AsEnumerable().
                         Where(r => r["ADM_FEE_M"] == DBNull.Value).ToList();
                    for (int i = 0; i < rowToRemove.Count(); i++)
                    {
                        tblAllVehicles.Rows.Remove(rowToRemove[i]);
                    }

                    foreach (int invId in processSupInv1.Distinct())
                    {
                        List<McsPaymentPlanDto> mcsPaymentPlanDtos = new List<McsPaymentPlanDto>();

                        //
                        // For quarterly service
                        //
                        decimal totalQtlyBaseFee = 0.0m;
                        decimal irpTotl = 0.0m;

                        if (mcsPaymentPlanDtos.Count > 0)
                        {
                            VehicleSupplementDto[] vehSupPlanDto = _vehicleSupplementDao.fetchVehicleSuppDetails(mcsPaymentPlanDtos[0].AccountNbr, mcsPaymentPlanDtos[0].FlNbr,
                                    mcsPaymentPlanDtos[0].FlExpCcyy,
                                    mcsPaymentPlanDtos[0].getFlExpMm(), mcsPaymentPlanDtos[0].SupNbr).ToArray();
                            vehSupPlanDto = vehSupPlanDto.Where(x => x.SrvcTypeInd != "DEV").ToArray();

                            var quarterlyFeeApplied = false;
                            foreach (VehicleSupplementDto vehicleSupplementDto in vehSupPlanDto)
                            {

                                VehicleDto veh11 = _iVehicleQueryService.fetchVehicleDetails(vehicleSupplementDto.VehID); //For vehicle details
                                List<VehicleFeeDto> vehFeeDtoList11 = _vehicleFeeDao.getVehicleFeesForVehicle(mcsPaymentPlanDtos[0].AccountNbr, mcsPaymentPlanDtos[0].FlNbr, mcsPaymentPlanDtos[0].FlExpCcyy,
                        mcsPaymentPlanDtos[0].getFlExpMm(), mcsPaymentPlanDtos[0].SupNbr, vehicleSupplementDto.VehID).ToList();

                                irpTotl = vehFeeDtoList11.Where(y => y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();

                                var excessFeeChargeForOverWeigntTrailerSemi = 0.0m;

                                excessFeeChargeForOverWeigntTrailerSemi += _iPaymentQueryService.GetTrailerFeesCalculation(vehicleSupplementDto);

                                irpTotl = Math.Round((irpTotl - excessFeeChargeForOverWeigntTrailerSemi) / 4, 2, MidpointRounding.AwayFromZero);

                                //for quarterly based fee 
                                irpTotl = irpTotl * mcsPaymentPlanDtos.Count;

                                int i = 0;
                                if (!quarterlyFeeApplied)
                                {
                                    foreach (McsPaymentPlanDto item in mcsPaymentPlanDtos)
                                    {
                                        i++;
                                        MvSrvcTransFeeDto mvSrvcTransFeeDto = _mvSrvcTransFeeDao.getMvSrvcTransFeeDto("QTRPTY", item.SrvcTransId);
                                        if (mvSrvcTransFeeDto != null && i == 1)
                                        {
                                            irpTotl += mvSrvcTransFeeDto.SrvcFeeAmt;
                                            quarterlyFeeApplied = true;
                                        }
                                    }
                                }
                                tempRowLst.Add(new Tuple<string, string, string, string, string, string>("Base Jurisdiction Fee", irpTotl.ToString(), "1001", invId.ToString(), vehicleSupplementDto.VehID.ToString(), veh11.VIN));
                                tempRowLst.Add(new Tuple<string, string, string, string, string, string>("CMV Fee", totalQtlyBaseFee.ToString(), "1026", invId.ToString(), vehicleSupplementDto.VehID.ToString(), veh11.VIN));
                            }
                        }

                    }

                    // The output table becomes a copy of the filtered query rows, with the query's
                    // schema. The computed lines added below therefore need INV_ID, GL_CD,
                    // CD_DESC, ADM_FEE_M, VEH_ID and VIN_ID to exist in that schema.
                    userLevelVehicleDt1 = tblAllVehicles.Copy();

                    // recordfound depends on computed lines only. With none, a blank row is
                    // appended so the report still receives a row even if all source rows were
                    // removed.
                    if (tempRowLst.Count > 0)
                    {
                        recordfound = true;
                    }
                    else
                    {
                        DataRow emptyRow = userLevelVehicleDt1.NewRow();
                        userLevelVehicleDt1.Rows.Add(emptyRow);
                    }

                    foreach (Tuple<string, string, string, string, string, string> item in tempRowLst)
                    {
                        // Lines whose amount text converts to zero are skipped. For example, a
                        // foreign line of "0" or a CMV line of "0.0" never reaches the report.
                        if (StringUtil.ConvertToDecimal(item.Item2) != decimal.Zero)
                        {
                            DataRow row11 = userLevelVehicleDt1.NewRow();
                            row11["INV_ID"] = item.Item4;
                            row11["GL_CD"] = item.Item3;
                            row11["CD_DESC"] = item.Item1;
                            row11["ADM_FEE_M"] = item.Item2;
                            row11["VEH_ID"] = item.Item5;
                            row11["VIN_ID"] = item.Item6;

                            userLevelVehicleDt1.Rows.Add(row11);
                        }
                    }
                }
                else
                {
                    // When the query returns no table at all, the report gets a single blank row
                    // and recordfound is left unchanged.
                    DataRow row = userLevelVehicleDt1.NewRow();
                    userLevelVehicleDt1.Rows.Add(row);
                }

                if (userLevelVehicleDt1.Rows.Count > 0)
                {
                    // GroupBy keeps groups in order of each VIN's first appearance and rows within
                    // a group in source order, so rows of one VIN become adjacent. VIN_ID must be
                    // a string column for Field<string>.
                    userLevelVehicleDt1 = userLevelVehicleDt1.AsEnumerable()
                                 .GroupBy(r => r.Field<string>("VIN_ID"))
                                 .SelectMany(y => y)
                                 .CopyToDataTable();
                    DataView tmpView1 = new DataView(userLevelVehicleDt1);
                    // The final order is set by this sort on invoice and then vehicle, applied
                    // after the VIN grouping.
                    tmpView1.Sort = "INV_ID ASC, VEH_ID ASC";
                    userLevelVehicleDt1 = tmpView1.ToTable();


                }

                // The report is generated whenever at least one row, blank or real, exists, and
                // its path is what the method returns.
                if (userLevelVehicleDt1.Rows.Count > 0)
                {
                    GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
                    Path = generateReport.generateTransactionGLCode(userLevelVehicleDt1);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in PaymentServiceImpl.getAllsupplementforTransactionInquiry()-Data[" + ex?.ToString());
                // The original exception is kept as InnerException under a message prefixed with
                // the method name; no path is returned on failure.
                throw new Exception("Exception @ PaymentServiceImpl.getAllsupplementforTransactionInquiry() @ " + ex.Message, ex);
            }
            finally
            {

            }

            logger.debug("Exiting PaymentServiceImpl.getAllsupplementforTransactionInquiry()");

            return Path;

        }


        /// <summary>
        /// Produces one combined general-ledger fee breakdown for every drawer in the first table
        /// of mvCashDrDtoDataSet (USER_ID and CASH_DR_ID columns) and writes it through
        /// generateTransactionGLCodeForAll. Compared with the single-drawer method, the
        /// de-duplication lists restart for each drawer, each line carries USER_ID, and source rows
        /// with a null ADM_FEE_M are kept.
        /// </summary>
        public string getAllsupplementforTransactionInquiryForAllUser(DataSet mvCashDrDtoDataSet, ref bool recordFound)
        {
            logger.debug("Entering PaymentServiceImpl.getAllsupplementforTransactionInquiryForAllUser()");

            DataTable dataTable = mvCashDrDtoDataSet.Tables[0];

            // Users are processed in ascending USER_ID order on a new sorted table, so each
            // drawer's lines are appended in that order.
            DataView dView = new DataView(dataTable);
            dView.Sort = "USER_ID ASC";
            dataTable = dView.ToTable();

            string Path = string.Empty;

            // A fixed seven-column schema for all drawers. Unlike the single-drawer method, it is
            // never replaced by a copy of a query table.
            DataTable userLevelVehicleDt1 = new DataTable("VehicleDetail");

            userLevelVehicleDt1.Columns.Add("INV_ID", typeof(string));
            userLevelVehicleDt1.Columns.Add("GL_CD", typeof(string));
            userLevelVehicleDt1.Columns.Add("CD_DESC", typeof(string));
            userLevelVehicleDt1.Columns.Add("ADM_FEE_M", typeof(string));
            userLevelVehicleDt1.Columns.Add("VEH_ID", typeof(string));
            userLevelVehicleDt1.Columns.Add("USER_ID", typeof(string));
            userLevelVehicleDt1.Columns.Add("VIN_ID", typeof(string));

            try
            {
                int cashDrId;
                string userId;
                foreach (DataRow row1 in dataTable.Rows)
                {
                    cashDrId = StringUtil.ConvertToInt(row1["CASH_DR_ID"].ToString());
                    userId = row1["USER_ID"].ToString();

                    // A drawer id of 0 skips the user entirely, so that user contributes no rows.
                    if (cashDrId != 0)
                    {
                        // The drawer record is loaded and its CashDrId drives the fee query below.
                        MvCashDrDto mvCashDrDto = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(cashDrId);
                        //
                        // For unused supplements
                        //
                        DataSet allSupplementsDataSet = _suppFeeDao.getVehicelSuppFeeGLCodeForCashDrawerId(mvCashDrDto.CashDrId);
                        // A drawer whose query returns no table adds nothing. Blank-row handling
                        // happens only once, after every drawer.
                        if (allSupplementsDataSet.Tables.Count > 0)
                        {
                            DataTable tblAllVehicles = allSupplementsDataSet.Tables[0];
                            DataView tmpView = new DataView(tblAllVehicles);
                            tmpView.Sort = "INV_ID ASC,VEH_ID ASC";
                            // A new table ordered by invoice and then vehicle, local to this
                            // drawer.
                            tblAllVehicles = tmpView.ToTable();

                            userLevelVehicleDt1.DefaultView.Sort = "INV_ID ASC,VEH_ID ASC";

                            // These lists are created for each drawer, so pair de-duplication,
                            // invoice removal and the once-per-supplement penalty apply within one
                            // drawer only.
                            List<Tuple<string, string>> processSupInv = new List<Tuple<string, string>>();
                            List<Tuple<string, string>> processSupInsInv = new List<Tuple<string, string>>();
                            List<int> processSupInv1 = new List<int>();
                            // Computed lines carry seven fields: description, amount text, GL
                            // code, invoice id, vehicle id, user id and VIN.
                            List<Tuple<string, string, string, string, string, string, string>> tempRowLst = new List<Tuple<string, string, string, string, string, string, string>>();
                            List<Tuple<int, short, short, short, short>> supInstSups = new List<Tuple<int, short, short, short, short>>();
                            foreach (DataRow row in tblAllVehicles.Rows)
                            {
                                decimal cmvFeeAmnt = 0.0m;
                                decimal vehFeeAmnt = 0.0m;
                                decimal baseVehFeeAmnt = 0.0m;
                                decimal supAdmFeeAmnt = 0.0m;

                                int invId = StringUtil.ConvertToInt(row["INV_ID"].ToString());
                                int vehId = StringUtil.ConvertToInt(row["VEH_ID"].ToString());
                                string vin = row["VIN_ID"].ToString();

                                var tuple = new Tuple<string, string>(invId.ToString(), vehId.ToString());

                                // Only the first source row of each invoice and vehicle pair
                                // within this drawer is priced.
                                if (!processSupInv.Contains(tuple))
                                {
                                    processSupInv.Add(tuple);
                                    SupplementDto supInstSup = _supplementDao.getSupplement(invId);
                                    if (supInstSup != null)
                                    {

                                        List<VehicleFeeDto> vehicleFeeDtos = _vehicleFeeDao.getVehicleFeesForVehicle(supInstSup.AccountNbr
                                                  , supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(),
                                                  supInstSup.getFltExpMm(),
                                                  supInstSup.SuppNbr, StringUtil.ConvertToInt(row["VEH_ID"].ToString())).ToList();


                                        List<McsPaymentPlanDto> mcsPaymentPlanDto = new List<McsPaymentPlanDto>();

                                        List<SuppFeeDto> supFeeDtos = new List<SuppFeeDto>();
                                        var supp = new Tuple<int, short, short, short, short>(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr);
                                        // The fee fetch happens on a key's first appearance in
                                        // this drawer. A repeat key leaves supFeeDtos empty and
                                        // the penalty at 0.
                                        if (!supInstSups.Contains(supp))
                                        {
                                            supFeeDtos = _suppFeeDao.getSuppFeeFor(supInstSup.AccountNbr, supInstSup.getFltNbr(), supInstSup.getFltExpCcYy(), supInstSup.getFltExpMm(), supInstSup.SuppNbr);
                                            supInstSups.Add(supp);

                                        }
                                        supAdmFeeAmnt = supFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "REGPTY" }))
                                              .Sum(y => y.AdmFeeM);

                                        // The same full-versus-quarterly test as the other
                                        // methods: full unless QuatPaymF is "Y" and PaymentOption
                                        // is not "F".
                                        if (!StringUtil.equalsIgnoreCase(supInstSup.QuatPaymF, "Y") || (StringUtil.equalsIgnoreCase(supInstSup.QuatPaymF, "Y") && StringUtil.equalsIgnoreCase(supInstSup.PaymentOption, "F")))
                                        {
                                            // An exact Jur comparison sorts net fees into foreign
                                            // (this sum) and base (the next sum); a code that
                                            // differs only by padding or case counts as foreign.
                                            vehFeeAmnt = vehicleFeeDtos.Where(x => x.Jur != UtilSettings.BaseJuris).Sum(y => y.IrpFeeM - y.CreditM);

                                            baseVehFeeAmnt = vehicleFeeDtos.Where(x => x.Jur == UtilSettings.BaseJuris).Sum(y => y.IrpFeeM - y.CreditM);
                                            // A penalty line is queued only when positive. Base,
                                            // foreign and CMV lines follow, and zero amounts are
                                            // dropped when written.
                                            if (supAdmFeeAmnt > decimal.Zero)
                                            {
                                                tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("Registration Penalty Fee", supAdmFeeAmnt.ToString(), "1023", invId.ToString(), vehId.ToString(), userId, vin));

                                            }

                                            tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("Base Jurisdiction Fee", baseVehFeeAmnt.ToString(), "1001", invId.ToString(), vehId.ToString(), userId, vin));
                                            tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("Foreign Jurisdiction Fee", vehFeeAmnt.ToString(), "1002", invId.ToString(), vehId.ToString(), userId, vin));
                                            tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("CMV Fee", cmvFeeAmnt.ToString(), "1026", invId.ToString(), vehId.ToString(), userId, vin));
                                        }
                                        else
                                        {
                                            // The vehicle's supplement link is loaded to feed the
                                            // trailer-charge calculation of the quarterly split.
                                            VehicleSupplementDto vehAllDto = _vehicleSupplementDao.getVehicleSupplementDetails(supInstSup.AccountNbr, supInstSup.FltNbr, supInstSup.FltExpCcYy, supInstSup.FltExpMm, supInstSup.SuppNbr, vehId);

                                            var excessFeeChargeForOverWeigntTrailerSemi = 0.0m;

                                            excessFeeChargeForOverWeigntTrailerSemi += _iPaymentQueryService.GetTrailerFeesCalculation(vehAllDto);

                                            // Base-jurisdiction fees are matched after trimming
                                            // and upper-casing, then split into a rounded quarter
                                            // plus the whole trailer charge plus the rounding
                                            // remainder.
                                            baseVehFeeAmnt = vehicleFeeDtos.Where(y => y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();

                                            var totalFees = baseVehFeeAmnt;
                                            var irpTotl = totalFees;
                                            // Example: base 200.02, trailer 0. A quarter is
                                            // 50.005, which rounds away from zero to 50.01, times
                                            // 4 is 200.04, so the remainder is −0.02. The line
                                            // becomes 50.01 − 0.02 = 49.99.
                                            var irpFeeNextLc = Math.Round(totalFees / 4, 2, MidpointRounding.AwayFromZero) * 4;
                                            var specialRounding = irpTotl - irpFeeNextLc;
                                            baseVehFeeAmnt = Math.Round((totalFees - excessFeeChargeForOverWeigntTrailerSemi) / 4, 2, MidpointRounding.AwayFromZero) + excessFeeChargeForOverWeigntTrailerSemi;
                                            baseVehFeeAmnt = baseVehFeeAmnt + specialRounding;

                                            // Foreign-jurisdiction fees go to the 1002 line at
                                            // their full net amount.
                                            var dolFees = vehicleFeeDtos.Where(y => !y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();

                                            int i = 0;
                                            decimal quartelyAmt = 0.0m;
                                            foreach (McsPaymentPlanDto item in mcsPaymentPlanDto)
                                            {

                                                i++;
                                                MvSrvcTransFeeDto mvSrvcTransFeeDto = _mvSrvcTransFeeDao.getMvSrvcTransFeeDto("QTRPTY", item.SrvcTransId);
                                                if (mvSrvcTransFeeDto != null && i == 1)
                                                    quartelyAmt += mvSrvcTransFeeDto.SrvcFeeAmt;

                                            }

                                            if (supAdmFeeAmnt > decimal.Zero)
                                            {
                                                tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("Registration Penalty Fee", supAdmFeeAmnt.ToString(), "1023", invId.ToString(), vehId.ToString(), userId, vin));

                                            }

                                            // Each line carries this drawer's user id, so after
                                            // the later regrouping by VIN it can still be traced
                                            // to the user.
                                            tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("Base Jurisdiction Fee", baseVehFeeAmnt.ToString(), "1001", invId.ToString(), vehId.ToString(), userId, vin));
                                            tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("Foreign Jurisdiction Fee", dolFees.ToString(), "1002", invId.ToString(), vehId.ToString(), userId, vin));
                                            tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("CMV Fee", cmvFeeAmnt.ToString(), "1026", invId.ToString(), vehId.ToString(), userId, vin));
                                            if (quartelyAmt > decimal.Zero)
                                            {
                                                tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("Quarterly Penalty Fee", quartelyAmt.ToString(), "1022", invId.ToString(), vehId.ToString(), userId, vin));
                                            }
                                        }



                                    }
                                    else
                                    {
                                        List<McsPaymentPlanDto> mcsPaymentPlanDtos = new List<McsPaymentPlanDto>();
                                        // An id with no supplement is recorded, and all of this
                                        // drawer's source rows with that invoice id are removed
                                        // below.
                                        processSupInsInv.Add(tuple);

                                        if (mcsPaymentPlanDtos.Count > 0)
                                        {
                                            VehicleSupplementDto[] vehSupPlanDto = _vehicleSupplementDao.fetchVehicleSuppDetails(mcsPaymentPlanDtos[0].AccountNbr, mcsPaymentPlanDtos[0].FlNbr,
                                                mcsPaymentPlanDtos[0].FlExpCcyy,
                                                mcsPaymentPlanDtos[0].getFlExpMm(), mcsPaymentPlanDtos[0].SupNbr).ToArray();
                                            vehSupPlanDto = vehSupPlanDto.Where(x => x.SrvcTypeInd != "DEV").ToArray();
                                            bool quarterlyFeeApplied = false;

                                            List<SuppFeeDto> supFeeDtos = _suppFeeDao.getSuppFeeFor(mcsPaymentPlanDtos[0].AccountNbr, mcsPaymentPlanDtos[0].FlNbr, mcsPaymentPlanDtos[0].FlExpCcyy,
                                                mcsPaymentPlanDtos[0].getFlExpMm(), mcsPaymentPlanDtos[0].SupNbr);
                                            foreach (VehicleSupplementDto vehicleSup in vehSupPlanDto)
                                            {
                                                VehicleDto veh = _vehicleDao.getAllVehicleDetails(vehicleSup.VehID); //For vehicle details

                                                List<VehicleFeeDto> vehFeeDtoList = _vehicleFeeDao.getVehicleFeesForVehicle(mcsPaymentPlanDtos[0].AccountNbr, mcsPaymentPlanDtos[0].FlNbr, mcsPaymentPlanDtos[0].FlExpCcyy,
                                                mcsPaymentPlanDtos[0].getFlExpMm(), mcsPaymentPlanDtos[0].SupNbr, vehicleSup.VehID).ToList();

                                                supAdmFeeAmnt = supFeeDtos.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "REGPTY" }))
                                                      .Sum(y => y.AdmFeeM);
                                                supFeeDtos.Clear();

                                                baseVehFeeAmnt = vehFeeDtoList.Where(y => y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();
                                                decimal amountOfTheFee = 0.0m;

                                                amountOfTheFee += _iPaymentQueryService.GetTrailerFeesCalculation(vehicleSup);

                                                baseVehFeeAmnt = Math.Round((baseVehFeeAmnt - amountOfTheFee) / 4, 2, MidpointRounding.AwayFromZero);
                                                baseVehFeeAmnt = baseVehFeeAmnt * mcsPaymentPlanDtos.Count;

                                                int i = 0;
                                                decimal quartelyAmt = 0.0m;
                                                if (!quarterlyFeeApplied)
                                                {
                                                    foreach (McsPaymentPlanDto item in mcsPaymentPlanDtos)
                                                    {
                                                        i++;
                                                        MvSrvcTransFeeDto mvSrvcTransFeeDto = _mvSrvcTransFeeDao.getMvSrvcTransFeeDto("QTRPTY", item.SrvcTransId);
                                                        if (mvSrvcTransFeeDto != null && i == 1)
                                                        {
                                                            quartelyAmt += mvSrvcTransFeeDto.SrvcFeeAmt;
                                                            quarterlyFeeApplied = true;
                                                        }
                                                    }
                                                }

                                                if (supAdmFeeAmnt > decimal.Zero)
                                                {
                                                    tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("Registration Penalty Fee", supAdmFeeAmnt.ToString(), "1023", invId.ToString(), vehId.ToString(), userId, vin));

                                                }

                                                tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("Base Jurisdiction Fee", baseVehFeeAmnt.ToString(), "1001", invId.ToString(), vehicleSup.VehID.ToString(), userId, veh.VIN));
                                                tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("CMV Fee", cmvFeeAmnt.ToString(), "1026", invId.ToString(), vehicleSup.VehID.ToString(), userId, veh.VIN));

                                                if (quartelyAmt > decimal.Zero)
                                                {
                                                    tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("Quarterly Penalty Fee", quartelyAmt.ToString(), "1022", invId.ToString(), vehId.ToString(), userId, veh.VIN));
                                                }

                                            }
                                        }
                                    }
                                }
                            }

                            // The matching rows are collected into a list before any removal, so
                            // deleting from tblAllVehicles inside the loop does not break the
                            // enumeration.
                            foreach (Tuple<string, string> invDetail in processSupInsInv)
                            {
                                // INV_ID must be an int column for Field<int>; any other column
                                // type throws an InvalidCastException here.
                                var dr1 = tblAllVehicles.AsEnumerable()
                             .Where(r => r.Field<int>("INV_ID") == StringUtil.ConvertToInt(invDetail.Item1)).ToList();

                                for (int inv1 = 0; inv1 < dr1.Count(); inv1++)
                                {
                                    tblAllVehicles.Rows.Remove(dr1[inv1]);
                                }
                            }

                            foreach (int invId in processSupInv1.Distinct())
                            {
                                EntInvoiceDto entInvoiceDto = _entInvoiceDao.fetchInvDtls(invId, string.Empty);
                                List<McsPaymentPlanDto> mcsPaymentPlanDtos = new List<McsPaymentPlanDto>();

                                //
                                // For quarterly service:
                                //
                                decimal totalQtlyBaseFee = 0.0m;
                                decimal irpTotl = 0.0m;

                                if (mcsPaymentPlanDtos.Count > 0)
                                {
                                    FleetDto fleetDto = _fleetDao.fetchFleet(mcsPaymentPlanDtos[0].AccountNbr, mcsPaymentPlanDtos[0].FlNbr, mcsPaymentPlanDtos[0].FlExpCcyy,
                                        mcsPaymentPlanDtos[0].FlExpMm);

                                    VehicleSupplementDto[] vehSupPlanDto = _vehicleSupplementDao.fetchVehicleSuppDetails(mcsPaymentPlanDtos[0].AccountNbr, mcsPaymentPlanDtos[0].FlNbr,
                                        mcsPaymentPlanDtos[0].FlExpCcyy,
                                        mcsPaymentPlanDtos[0].getFlExpMm(), mcsPaymentPlanDtos[0].SupNbr).ToArray();
                                    vehSupPlanDto = vehSupPlanDto.Where(x => x.SrvcTypeInd != "DEV").ToArray();

                                    var quarterlyFeeApplied = false;

                                    foreach (VehicleSupplementDto vehicleSupplementDto in vehSupPlanDto)
                                    {

                                        VehicleDto veh11 = _vehicleDao.getAllVehicleDetails(vehicleSupplementDto.VehID); //For vehicle details
                                        List<VehicleFeeDto> vehFeeDtoList11 = _vehicleFeeDao.getVehicleFeesForVehicle(mcsPaymentPlanDtos[0].AccountNbr, mcsPaymentPlanDtos[0].FlNbr, mcsPaymentPlanDtos[0].FlExpCcyy,
                                            mcsPaymentPlanDtos[0].getFlExpMm(), mcsPaymentPlanDtos[0].SupNbr, vehicleSupplementDto.VehID).ToList();

                                        irpTotl = vehFeeDtoList11.Where(y => y.getJur().Trim().ToUpper().Equals(UtilSettings.BaseJuris.Trim().ToUpper())).Select(y => y.IrpFeeM - y.CreditM).ToList().Sum();

                                        var excessFeeChargeForOverWeigntTrailerSemi = 0.0m;

                                        excessFeeChargeForOverWeigntTrailerSemi += _iPaymentQueryService.GetTrailerFeesCalculation(vehicleSupplementDto);

                                        irpTotl = Math.Round((irpTotl - excessFeeChargeForOverWeigntTrailerSemi) / 4, 2, MidpointRounding.AwayFromZero);

                                        //for quarterly based fee 
                                        irpTotl = irpTotl * mcsPaymentPlanDtos.Count;

                                        int i = 0;
                                        if (!quarterlyFeeApplied)
                                        {
                                            foreach (McsPaymentPlanDto item in mcsPaymentPlanDtos)
                                            {
                                                i++;
                                                MvSrvcTransFeeDto mvSrvcTransFeeDto = _mvSrvcTransFeeDao.getMvSrvcTransFeeDto("QTRPTY", item.SrvcTransId);
                                                if (mvSrvcTransFeeDto != null && i == 1)
                                                {
                                                    irpTotl += mvSrvcTransFeeDto.SrvcFeeAmt;
                                                    quarterlyFeeApplied = true;
                                                }
                                            }
                                        }

                                        tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("Base Jurisdiction Fee", irpTotl.ToString(), "1001", invId.ToString(), vehicleSupplementDto.VehID.ToString(), userId, veh11.VIN));
                                        tempRowLst.Add(new Tuple<string, string, string, string, string, string, string>("CMV Fee", totalQtlyBaseFee.ToString(), "1026", invId.ToString(), vehicleSupplementDto.VehID.ToString(), userId, veh11.VIN));
                                    }
                                }

                            }

                            // recordFound is set from the surviving source rows, not from the
                            // computed lines as in the single-drawer method. It is never set back
                            // to false.
                            if (tblAllVehicles.Rows.Count > 0)
                            {
                                // ImportRow copies values into columns with matching names. A
                                // query column without a counterpart in the seven-column schema is
                                // not carried over.
                                foreach (DataRow item in tblAllVehicles.Rows) userLevelVehicleDt1.ImportRow(item);
                                recordFound = true;
                            }

                            // This drawer's computed lines are appended after its imported source
                            // rows, skipping any whose amount converts to zero.
                            foreach (Tuple<string, string, string, string, string, string, string> item in tempRowLst)
                            {
                                if (StringUtil.ConvertToDecimal(item.Item2) != decimal.Zero)
                                {
                                    DataRow row11 = userLevelVehicleDt1.NewRow();
                                    row11["INV_ID"] = item.Item4;
                                    row11["GL_CD"] = item.Item3;
                                    row11["CD_DESC"] = item.Item1;
                                    row11["ADM_FEE_M"] = item.Item2;
                                    row11["VEH_ID"] = item.Item5;
                                    // USER_ID is filled only on computed lines from the tuple;
                                    // imported source rows have a USER_ID value only if the query
                                    // result had that column.
                                    row11["USER_ID"] = item.Item6;
                                    row11["VIN_ID"] = item.Item7;
                                    userLevelVehicleDt1.Rows.Add(row11);
                                }
                            }
                        }
                    }

                }
                // Rows from all drawers that share a VIN become adjacent, with groups in order of
                // first appearance. No later sort is applied here, unlike the single-drawer
                // method.
                if (userLevelVehicleDt1.Rows.Count > 0)
                {
                    userLevelVehicleDt1 = userLevelVehicleDt1.AsEnumerable()
                                 .GroupBy(r => r.Field<string>("VIN_ID"))
                                 .SelectMany(y => y)
                                 .CopyToDataTable();
                }
                else
                {
                    // With no rows from any drawer, a single blank row is added so the report call
                    // below still runs.
                    userLevelVehicleDt1.Rows.Add(userLevelVehicleDt1.NewRow());
                }
                if (userLevelVehicleDt1.Rows.Count > 0)
                {
                    GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
                    // The row-count check always passes at this point, since the table holds
                    // either real rows or the blank row, so a report path is produced for every
                    // call that does not throw.
                    Path = generateReport.generateTransactionGLCodeForAll(userLevelVehicleDt1);
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured in PaymentServiceImpl.getAllsupplementforTransactionInquiryForAllUser()-" + ex?.ToString());
                // The full exception is logged first, then rethrown wrapped with a method-name
                // prefix and the original as InnerException.
                throw new Exception("Exception @ PaymentServiceImpl.getAllsupplementforTransactionInquiryForAllUser() @ " + ex.Message, ex);
            }
            finally
            {

            }

            logger.debug("Exiting PaymentServiceImpl.getAllsupplementforTransactionInquiryForAllUser()");

            return Path;
        }
    }
}
