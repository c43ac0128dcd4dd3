using log4net;
using OdFeeDllProject.constants;
using OdFeeDllProject.dao;
using OdFeeDllProject.dao.sql;
using OdFeeDllProject.dto;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;

namespace OdFeeDllProject
{
    /// <summary>
    /// Works out the fees of an OS/OW permit request, one amount per fee type:
    /// <list type="bullet">
    /// <item>the permit's own fee: the service fee rate (MCS_SRVC_FEE) of the fee type that goes
    /// with the permit code, once per permit;</item>
    /// <item>the transaction fee of a replace, hold or cancel transaction;</item>
    /// <item>the fax fee, once per fax;</item>
    /// <item>the fees of the permit definition in effect (MCS_PERMIT_DEF_FEE): a fixed fee type
    /// gives ADM_FEE once per permit, a dynamic one the value of its FEE_CAL_LOGIC expression.</item>
    /// </list>
    /// A FEE_CAL_LOGIC expression is arithmetic in the syntax of DataColumn expressions (IIF,
    /// comparisons, AND/OR, + - * / %), over the names Height, Width, Length, Weight,
    /// LegalHeight, LegalWidth, LegalLength, LegalWeight, TotalDistance, NoOfPermits, FaxCount,
    /// WeightHTA (1 when WeightHTA_F is "Y", else 0), AdminFee and FormulaFee (the row's ADM_FEE
    /// and FORMULA_FEE). For example "FormulaFee * TotalDistance" or
    /// "IIF(Weight > LegalWeight, (Weight - LegalWeight) / 1000 * FormulaFee, 0)".
    /// Amounts are rounded to cents; fee types met twice are added up.
    /// </summary>
    public class FeeCalculatorImpl : FeeCalculator
    {
        private static readonly ILog logger = LogManager.GetLogger(typeof(FeeCalculatorImpl));

        private readonly FeeDao feeDao;
        private readonly FeesPermitDefFeeDao feesPermitDefFeeDao;
        private readonly CdPermitFeeTypeDao cdPermitFeeTypeDao;

        public FeeCalculatorImpl()
            : this(new FeeDaoSql(), new FeesPermitDefFeeDaoSql(), new CdPermitFeeTypeDaoSql())
        {
        }

        /// <summary>
        /// Without the fee type table a definition fee is dynamic when it has FEE_CAL_LOGIC.
        /// </summary>
        public FeeCalculatorImpl(FeeDao feeDao, FeesPermitDefFeeDao feesPermitDefFeeDao)
            : this(feeDao, feesPermitDefFeeDao, null)
        {
        }

        internal FeeCalculatorImpl(FeeDao feeDao, FeesPermitDefFeeDao feesPermitDefFeeDao, CdPermitFeeTypeDao cdPermitFeeTypeDao)
        {
            this.feeDao = feeDao;
            this.feesPermitDefFeeDao = feesPermitDefFeeDao;
            this.cdPermitFeeTypeDao = cdPermitFeeTypeDao;
        }

        public FeeResponse calculateFee(FeeRequest feeRequest)
        {
            logger.Debug("Entering FeeCalculatorImpl.calculateFee()");
            FeeResponse feeResponse = new FeeResponse();
            Dictionary<string, decimal> fees = feeResponse.FeeMByFeeType;
            // A request for no number of permits prices one permit.
            int noOfPermits = feeRequest.NoOfPermits > 0 ? feeRequest.NoOfPermits : 1;
            try
            {
                foreach (string feeType in getPermitFeeTypes(feeRequest.PermitCode))
                {
                    addFee(fees, feeType, getFeeRate(feeType, feeRequest) * noOfPermits);
                }

                string transactionFeeType = getTransactionFeeType(feeRequest.Function);
                if (transactionFeeType != null)
                {
                    addFee(fees, transactionFeeType, getFeeRate(transactionFeeType, feeRequest));
                }

                if (feeRequest.FaxCount > 0)
                {
                    addFee(fees, FeeConstants.FeeTypes.FAX, getFeeRate(FeeConstants.FeeTypes.FAX, feeRequest) * feeRequest.FaxCount);
                }

                List<FeesPermitDefFeeDto> defFees = feesPermitDefFeeDao.getFeesPermitDefFeeDtos(feeRequest.BaseJuris, feeRequest.PermitCode, feeRequest.FeeEffDt, 0);
                foreach (FeesPermitDefFeeDto defFee in defFees)
                {
                    if (isDynamic(feeRequest.BaseJuris, defFee))
                    {
                        addFee(fees, defFee.getFeeType(), evaluate(defFee.getFeeCalLogic(), feeRequest, noOfPermits, defFee));
                    }
                    else
                    {
                        addFee(fees, defFee.getFeeType(), defFee.getAdminFee() * noOfPermits);
                    }
                }
            }
            catch (Exception exception)
            {
                logger.Fatal("Exception in FeeCalculatorImpl.calculateFee() for permit " + feeRequest.PermitCode + ":" + exception);
                throw new Exception("Exception in FeeCalculatorImpl.calculateFee():" + exception.Message, exception);
            }
            logger.Debug("Exiting FeeCalculatorImpl.calculateFee()");
            return feeResponse;
        }

        /// <summary>
        /// The fee types of the permit itself. The trip permits carry their code as fee type; the
        /// annual over-dimension and over-weight permit carries both annual fees.
        /// </summary>
        private static List<string> getPermitFeeTypes(string permitCode)
        {
            List<string> feeTypes = new List<string>();
            switch ((permitCode ?? "").Trim().ToUpperInvariant())
            {
                case FeeConstants.PermitCode.SINGLE_TRIP:
                    feeTypes.Add(FeeConstants.FeeTypes.SINGLE_TRIP);
                    break;
                case FeeConstants.PermitCode.SINGLE_TRIP_SUPERLOAD:
                    feeTypes.Add(FeeConstants.FeeTypes.SINGLE_TRIP_SUPERLOAD);
                    break;
                case FeeConstants.PermitCode.ANNUAL_OVERDIMENSION:
                    feeTypes.Add(FeeConstants.FeeTypes.ANNUAL_OVERDIMENTION);
                    break;
                case FeeConstants.PermitCode.ANNUAL_OVERWEIGHT:
                    feeTypes.Add(FeeConstants.FeeTypes.ANNUAL_OVERWIEGHT);
                    break;
                case FeeConstants.PermitCode.ANNUAL_OVERDIMENSION_AND_OVERWEIGHT:
                    feeTypes.Add(FeeConstants.FeeTypes.ANNUAL_OVERDIMENTION);
                    feeTypes.Add(FeeConstants.FeeTypes.ANNUAL_OVERWIEGHT);
                    break;
                case FeeConstants.PermitCode.MULTI_TRIP:
                    feeTypes.Add(FeeConstants.FeeTypes.MULTI_TRIP);
                    break;
                case FeeConstants.PermitCode.IRP_TRIP_PERMIT:
                    feeTypes.Add(FeeConstants.FeeTypes.IRP_TRIP_PERMIT);
                    break;
                case FeeConstants.PermitCode.IFTA_TRIP_PERMIT:
                    feeTypes.Add(FeeConstants.FeeTypes.IFTA_TRIP_PERMIT);
                    break;
                case FeeConstants.PermitCode.HUNTER_TRIP_PERMIT:
                    feeTypes.Add(FeeConstants.FeeTypes.HUNTER_TRIP_PERMIT);
                    break;
                case FeeConstants.PermitCode.PILOT_VEHICLE_PERMIT:
                    feeTypes.Add(FeeConstants.FeeTypes.PILOT_VEHICLE_PERMIT);
                    break;
            }
            return feeTypes;
        }

        /// <summary>
        /// The fee type of a replace, hold or cancel transaction; null for any other function.
        /// </summary>
        private static string getTransactionFeeType(string function)
        {
            switch ((function ?? "").Trim().ToUpperInvariant())
            {
                case FeeConstants.Transactions.REPLACE_PERMIT:
                    return FeeConstants.FeeTypes.REPLACE_PERMIT;
                case FeeConstants.Transactions.HOLD_PERMIT:
                    return FeeConstants.FeeTypes.HOLD_PERMIT;
                case FeeConstants.Transactions.CANCEL_PERMIT:
                    return FeeConstants.FeeTypes.CANCEL_PERMIT;
            }
            return null;
        }

        private decimal getFeeRate(string feeType, FeeRequest feeRequest)
        {
            return feeDao.getFeeRate(feeType, feeRequest.BaseJuris, feeRequest.FeeEffDt);
        }

        /// <summary>
        /// A fee type of category Dynamic in CD_PERMIT_FEE_TYPE is worked out from its logic, one
        /// of category Fixed from ADM_FEE; a fee type the table does not hold is dynamic when it
        /// has logic.
        /// </summary>
        private bool isDynamic(string baseJuris, FeesPermitDefFeeDto defFee)
        {
            bool hasLogic = !string.IsNullOrWhiteSpace(defFee.getFeeCalLogic());
            if (cdPermitFeeTypeDao != null)
            {
                CdPermitFeeTypeDto feeTypeDto = cdPermitFeeTypeDao.getCdPermitFeeTypeDto(baseJuris, defFee.getFeeType());
                if (feeTypeDto != null && FeeConstants.FeeCategory.Fixed.Equals((feeTypeDto.FeeCat ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
                if (feeTypeDto != null && FeeConstants.FeeCategory.Dynamic.Equals((feeTypeDto.FeeCat ?? "").Trim(), StringComparison.OrdinalIgnoreCase))
                {
                    return hasLogic;
                }
            }
            return hasLogic;
        }

        private static readonly Regex NAME = new Regex(@"\b[A-Za-z_][A-Za-z0-9_]*\b");

        /// <summary>
        /// Replaces the request's names in the expression by their values and computes it.
        /// </summary>
        internal static decimal evaluate(string feeCalLogic, FeeRequest feeRequest, int noOfPermits, FeesPermitDefFeeDto defFee)
        {
            Dictionary<string, double> values = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase)
            {
                { "Height", feeRequest.Height },
                { "Width", feeRequest.Width },
                { "Length", feeRequest.Length },
                { "Weight", feeRequest.Weight },
                { "LegalHeight", feeRequest.LegalHeight },
                { "LegalWidth", feeRequest.LegalWidth },
                { "LegalLength", feeRequest.LegalLength },
                { "LegalWeight", feeRequest.LegalWeight },
                { "TotalDistance", feeRequest.TotalDistance },
                { "NoOfPermits", noOfPermits },
                { "FaxCount", feeRequest.FaxCount },
                { "WeightHTA", "Y".Equals((feeRequest.WeightHTA_F ?? "").Trim(), StringComparison.OrdinalIgnoreCase) ? 1 : 0 },
                { "AdminFee", (double)defFee.getAdminFee() },
                { "FormulaFee", (double)defFee.getFormulaFee() },
            };
            string expression = NAME.Replace(feeCalLogic, match =>
            {
                double value;
                return values.TryGetValue(match.Value, out value)
                    ? "CONVERT(" + value.ToString("R", CultureInfo.InvariantCulture) + ", 'System.Decimal')"
                    : match.Value;
            });
            using (DataTable table = new DataTable())
            {
                table.Locale = CultureInfo.InvariantCulture;
                object result = table.Compute(expression, "");
                decimal amount = result == null || result == DBNull.Value ? 0m : Convert.ToDecimal(result, CultureInfo.InvariantCulture);
                return Math.Round(amount, 2, MidpointRounding.AwayFromZero);
            }
        }

        private static void addFee(Dictionary<string, decimal> fees, string feeType, decimal amount)
        {
            decimal existing;
            fees.TryGetValue(feeType, out existing);
            fees[feeType] = existing + amount;
        }
    }
}
