/*
 * Reads and writes the per-vehicle credit, fee and history rows that a fee computation consults,
 * each keyed by account, fleet, fleet expiry year and month, supplement and vehicle. Most methods
 * build a flat name/value array with vehKeyValues and pick either the regular SQL or the
 * correction SQL, which adds COR_UID to the key. They then hand both to runQuery or runUpdate,
 * which open a connection, bind the pairs, run the statement and disconnect in a finally block.
 * Most reads fall back to zero, DateTime.MinValue, an empty collection, "~" or false when no row
 * comes back, rather than throwing. logVehicleCorBaseFee and getJurisWeightMapInKg call stored
 * procedures with their own connection handling but follow the same log, rethrow and disconnect
 * pattern.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// Base versions of the supplement credit, base-fee and vehicle-history reads and writes. The
    /// jurisdiction DAOs override them where their jurisdiction keeps its own columns; here every
    /// amount is read for the configured base jurisdiction. Values are bound as parameters.
    /// </summary>
    public partial class MCSFeeDriverDAOSql
    {
        /// <summary>
        /// Shared WHERE fragment naming the six key parameters. It starts with a space because each
        /// query appends it straight after the word WHERE; without the space the SQL would read
        /// WHEREACCOUNT_NBR. Every statement that uses it needs all six names bound, which one
        /// vehKeyValues call supplies.
        /// </summary>
        private static readonly String VEH_KEY = " ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY"
                                               + " AND FL_EXP_MM = @FL_EXP_MM AND SUP_NBR = @SUP_NBR AND VEH_ID = @VEH_ID";
        private static readonly String COR_VEH_KEY = VEH_KEY + " AND COR_UID = @COR_UID";

        /// <summary>
        /// Schema-qualified procedure name that logVehicleCorBaseFee runs with
        /// CommandType.StoredProcedure.
        /// </summary>
        private static readonly String INSERTVEHICLECORBASEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLECORBASEFEE";

        /// <summary>
        /// Sums fee less credit over every fee row of the vehicle in one jurisdiction. For example,
        /// rows of 120 fee/20 credit and 50 fee/0 credit give 150. SUM over no matching rows still
        /// returns one row holding NULL, so readDecimal's no-row fallback of zero is not what
        /// applies there; the result comes from getDecimalValue.
        /// </summary>
        private static readonly String GET_TOTAL_VEH_FEES = "SELECT SUM(IRP_FEE_M - CREDIT_M) AS AMT_TO_CONSUME FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_FEES WHERE" + VEH_KEY + " AND JUR = @JUR";
        /// <summary>
        /// Same sum over the correction fee table, narrowed by COR_UID as well as by jurisdiction.
        /// </summary>
        private static readonly String E_GET_TOTAL_VEH_FEES = "SELECT SUM(IRP_FEE_M - CREDIT_M) AS AMT_TO_CONSUME FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEES WHERE" + COR_VEH_KEY + " AND JUR = @JUR";
        /// <summary>
        /// No SUM here: each base fee row yields its own weight fee less weight credit. readDecimal
        /// reads only the first row returned.
        /// </summary>
        private static readonly String GET_TOTAL_VEH_REG_FEES_2 = "SELECT (WEIGHT_FEE_M - WEIGHT_CREDIT_M) AS REG_2_AMT_TO_CONSUME FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES WHERE" + VEH_KEY;
        /// <summary>
        /// Correction-table form of the weight remainder, keyed with COR_UID.
        /// </summary>
        private static readonly String E_GET_TOTAL_VEH_REG_FEES_2 = "SELECT (WEIGHT_FEE_M - WEIGHT_CREDIT_M) AS REG_2_AMT_TO_CONSUME FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_BASE_VEH_FEES WHERE" + COR_VEH_KEY;
        /// <summary>
        /// The base amount less its base credit. It is the amount the state plate reads treat as
        /// still available to consume.
        /// </summary>
        private static readonly String GET_TOTAL_VEH_FEES_STATE_PLATE = "SELECT (BASE_M - BASE_CREDIT_M) AS AMT_TO_CONSUME FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES WHERE" + VEH_KEY;
        /// <summary>
        /// Correction-table form of the base remainder.
        /// </summary>
        private static readonly String E_GET_TOTAL_VEH_FEES_STATE_PLATE = "SELECT (BASE_M - BASE_CREDIT_M) AS AMT_TO_CONSUME FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_BASE_VEH_FEES WHERE" + COR_VEH_KEY;
        /// <summary>
        /// Returns four remainders in one row under the aliases FPY, FPT, FPX and FPZ. readBaseFees
        /// reads them by those aliases into the matching FeeTypes keys: weight to FPY, base to FPT,
        /// light vehicle to FPX and age to FPZ. A row with BASE_M 300 and BASE_CREDIT_M 100 yields
        /// FPT = 200.
        /// </summary>
        private static readonly String GET_BASE_VEH_FEE_DISTRIBUTED = "SELECT (WEIGHT_FEE_M - WEIGHT_CREDIT_M) FPY, (BASE_M - BASE_CREDIT_M) FPT, (LIGHT_VEH_FEE_M - LIGHT_VEH_CREDIT_M) FPX, (AGE_FEE_M - AGE_CREDIT_M) FPZ FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES WHERE" + VEH_KEY;
        /// <summary>
        /// Correction form of the four-way remainder, same aliases, keyed with COR_UID.
        /// </summary>
        private static readonly String E_GET_BASE_VEH_FEE_DISTRIBUTED = "SELECT (WEIGHT_FEE_M - WEIGHT_CREDIT_M) FPY, (BASE_M - BASE_CREDIT_M) FPT, (LIGHT_VEH_FEE_M - LIGHT_VEH_CREDIT_M) FPX, (AGE_FEE_M - AGE_CREDIT_M) FPZ FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_BASE_VEH_FEES WHERE" + COR_VEH_KEY;

        /// <summary>
        /// One column of the vehicle supplement row (MCS_IR_VEH_SUP, or MCS_IR_COR_VEH_SUP for an
        /// error correction); {0} is the column.
        /// </summary>
        private static readonly String GET_VEH_SUP_COLUMN = "SELECT {0} FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE" + VEH_KEY;
        /// <summary>
        /// {0} is filled by String.Format with a column name, not bound as a parameter. Callers
        /// pass a fixed literal and read the result back under that same name, so both strings must
        /// match the column.
        /// </summary>
        private static readonly String E_GET_VEH_SUP_COLUMN = "SELECT {0} FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP WHERE" + COR_VEH_KEY;
        private static readonly String UPDATE_VEH_SUP_COLUMN = "UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP SET {0} = @AMOUNT WHERE" + VEH_KEY;
        private static readonly String E_UPDATE_VEH_SUP_COLUMN = "UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP SET {0} = @AMOUNT WHERE" + COR_VEH_KEY;

        /// <summary>
        /// {0} is the vehicle supplement table and {1} the county info table, joined on the six key
        /// columns. The string ends on a plain condition, so the correction methods can append
        /// their COR_UID conditions straight onto it.
        /// </summary>
        private static readonly String CNTY_CREDIT_DISTRIBUTED = "SELECT CNTY.CNTY_CREDIT_FPT_AMT, CNTY.CNTY_CREDIT_FPX_AMT, CNTY.CNTY_CREDIT_FPY_AMT, CNTY.CNTY_CREDIT_FPZ_AMT FROM {0} VS, {1} CNTY"
                + " WHERE VS.ACCOUNT_NBR = CNTY.ACCOUNT_NBR AND VS.FL_NBR = CNTY.FL_NBR AND VS.FL_EXP_CCYY = CNTY.FL_EXP_CCYY AND VS.FL_EXP_MM = CNTY.FL_EXP_MM AND VS.SUP_NBR = CNTY.SUP_NBR AND VS.VEH_ID = CNTY.VEH_ID"
                + " AND VS.ACCOUNT_NBR = @ACCOUNT_NBR AND VS.FL_NBR = @FL_NBR AND VS.FL_EXP_CCYY = @FL_EXP_CCYY AND VS.FL_EXP_MM = @FL_EXP_MM AND VS.SUP_NBR = @SUP_NBR AND VS.VEH_ID = @VEH_ID";
        private static readonly String UPDATE_CNTY_CREDIT_DISTRIBUTED = "UPDATE CNTY SET CNTY_CREDIT_FPT_CON_AMT = @FPT, CNTY_CREDIT_FPX_CON_AMT = @FPX, CNTY_CREDIT_FPY_CON_AMT = @FPY, CNTY_CREDIT_FPZ_CON_AMT = @FPZ FROM {0} VS, {1} CNTY"
                + " WHERE VS.ACCOUNT_NBR = CNTY.ACCOUNT_NBR AND VS.FL_NBR = CNTY.FL_NBR AND VS.FL_EXP_CCYY = CNTY.FL_EXP_CCYY AND VS.FL_EXP_MM = CNTY.FL_EXP_MM AND VS.SUP_NBR = CNTY.SUP_NBR AND VS.VEH_ID = CNTY.VEH_ID"
                + " AND VS.ACCOUNT_NBR = @ACCOUNT_NBR AND VS.FL_NBR = @FL_NBR AND VS.FL_EXP_CCYY = @FL_EXP_CCYY AND VS.FL_EXP_MM = @FL_EXP_MM AND VS.SUP_NBR = @SUP_NBR AND VS.VEH_ID = @VEH_ID";

        /// <summary>
        /// Joins the fleet address to the county code table by abbreviation and returns the HUT
        /// code and the abbreviation. The subquery keeps only the physical address row with the
        /// highest UID1 for that fleet and expiry. If that abbreviation has no county code row, the
        /// inner join drops it and the caller gets "~".
        /// </summary>
        private static readonly String GET_FLEET_PHY_ADDR_COUNTY = "SELECT County.HUT_CNTY_CD, FlAddr.CNTY_CD FROM " + BasicDao.SCHEMA_TRANS + ".MCS_FL_ADDR FlAddr"
                + " INNER JOIN " + BasicDao.SCHEMA_CD + ".CD_COUNTY County ON County.CNTY_ABBR = FlAddr.CNTY_CD"
                + " WHERE FlAddr.CAN = @ACCOUNT_NBR AND FlAddr.FL_NBR = @FL_NBR AND FlAddr.FL_EXP_CCYY = @FL_EXP_CCYY AND FlAddr.FL_EXP_MM = @FL_EXP_MM AND FlAddr.ADDR_TYPE_IND = 'P'"
                + " AND FlAddr.UID1 = (SELECT MAX(UID1) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_FL_ADDR FlUidAddr WHERE FlUidAddr.CAN = @ACCOUNT_NBR AND FlUidAddr.FL_NBR = @FL_NBR"
                + " AND FlUidAddr.FL_EXP_CCYY = @FL_EXP_CCYY AND FlUidAddr.FL_EXP_MM = @FL_EXP_MM AND FlUidAddr.ADDR_TYPE_IND = 'P')";

        /// <summary>
        /// Matches on CON_SUP_NBR and CON_VEH_ID, the supplement and vehicle that consume the
        /// credit. They are still bound under the names SUP_NBR and VEH_ID, so vehKeyValues can
        /// supply them.
        /// </summary>
        private static readonly String GET_INTERNAL_CREDIT = "SELECT ORIG_CRDT_M, CRDT_START_DT, CRDT_END_DT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_CREDIT"
                + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND CON_SUP_NBR = @SUP_NBR AND CON_VEH_ID = @VEH_ID";
        /// <summary>
        /// Writes the consumed amount and the time it was consumed onto the same
        /// consuming-supplement row that GET_INTERNAL_CREDIT reads.
        /// </summary>
        private static readonly String UPDATE_INTERNAL_CREDIT = "UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_CREDIT SET CON_CRDT_M = @AMOUNT, CON_DT = @CON_DT"
                + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND CON_SUP_NBR = @SUP_NBR AND CON_VEH_ID = @VEH_ID";
        /// <summary>
        /// A supplement-level fee row; the amount is stored negative, as credit taken against the
        /// supplement.
        /// </summary>
        private static readonly String INSERT_SUPP_FEE = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP_FEE"
                + " VALUES (@ACCOUNT_NBR, @FL_NBR, @FL_EXP_CCYY, @FL_EXP_MM, @SUP_NBR, @ADM_FEE_TYPE, -@AMOUNT, 0.00, 'N', @LAST_UPD_TS, @LAST_UPD_USERID, ' ')";

        /// <summary>
        /// One row per permit carrying credit for the vehicle; readPermitCredits turns them into a
        /// permit-number map.
        /// </summary>
        private static readonly String GET_PERMIT_CREDIT_LIST = "SELECT PERMIT_NUMBER, PERMIT_CREDIT_AMT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_PMT_CREDIT WHERE" + VEH_KEY;
        private static readonly String E_GET_PERMIT_CREDIT_LIST = "SELECT PERMIT_NUMBER, PERMIT_CREDIT_AMT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_PMT_CREDIT WHERE" + COR_VEH_KEY;
        /// <summary>
        /// Narrows the vehicle key by PERMIT_NUMBER, so only that permit's consumed amount changes.
        /// </summary>
        private static readonly String UPDATE_PERMIT_CREDIT = "UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_PMT_CREDIT SET PERMIT_CREDIT_CON_AMT = @AMOUNT WHERE" + VEH_KEY + " AND PERMIT_NUMBER = @PERMIT_NUMBER";
        /// <summary>
        /// Correction form of the permit update, keyed with COR_UID and the permit number.
        /// </summary>
        private static readonly String E_UPDATE_PERMIT_CREDIT = "UPDATE " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_PMT_CREDIT SET PERMIT_CREDIT_CON_AMT = @AMOUNT WHERE" + COR_VEH_KEY + " AND PERMIT_NUMBER = @PERMIT_NUMBER";

        /// <summary>
        /// Supplement-level read with no vehicle column, so only five key values are bound.
        /// </summary>
        private static readonly String GET_BASE_JUR_FEE_COMP_DATE = "SELECT REG_SMART_DT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP"
                + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND SUP_NBR = @SUP_NBR";
        /// <summary>
        /// A single code-table lookup by town id; readDecimal gives zero when the id has no row.
        /// </summary>
        private static readonly String GET_DISTRICT_TAX = "SELECT PERMISSIVE_TAX_M FROM " + BasicDao.SCHEMA_CD + ".CD_TAX_TOWNSHIP WHERE ADDR_TOWN_ID = @ADDR_TOWN_ID";
        private static readonly String GET_MLG_DETAILS = "SELECT MLG_PERCENT AS PERCENT_Q FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_MLG"
                + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND SUP_NBR <= @SUP_NBR"
                + " AND JUR = @JUR AND MLG_PLAN_F <> 'R' AND MLG_TYPE_IND <> 'N' ORDER BY SUP_NBR";

        /// <summary>
        /// Compares the title on this supplement's registration with the one on the latest earlier
        /// supplement that carried the vehicle. If either subquery finds nothing, the &lt;&gt; test
        /// is not true and the CASE yields 0, so a vehicle with no earlier supplement reads as
        /// unchanged.
        /// </summary>
        private static readonly String IS_TITLE_CHANGED = "SELECT CASE WHEN (SELECT TITLE_NBR FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG WHERE" + VEH_KEY + ")"
                + " <> (SELECT TITLE_NBR FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND VEH_ID = @VEH_ID"
                + " AND SUP_NBR = (SELECT MAX(S.SUP_NBR) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP S WHERE S.ACCOUNT_NBR = @ACCOUNT_NBR AND S.FL_NBR = @FL_NBR"
                + " AND S.FL_EXP_CCYY = @FL_EXP_CCYY AND S.FL_EXP_MM = @FL_EXP_MM AND S.SUP_NBR < @SUP_NBR AND S.VEH_ID = @VEH_ID)) THEN 1 ELSE 0 END AS RESULT";
        /// <summary>
        /// {0} is the registration table, regular or correction. A rate matches when its name
        /// equals the city or county of a physical address, the registration was updated after that
        /// address, and today falls within the rate's effective range. TOP 1 keeps the result to
        /// one value.
        /// </summary>
        private static readonly String GET_CITY_TAX_RATE = "SELECT TOP 1 taxRate.TAX_RATE FROM " + BasicDao.SCHEMA_CD + ".CD_CITY_COUNTY_TAX_RATE taxRate"
                + " INNER JOIN " + BasicDao.SCHEMA_TRANS + ".MCS_FL_ADDR FL ON FL.CITY = taxRate.CITY_COUNTY_NAME OR FL.CNTY = taxRate.CITY_COUNTY_NAME"
                + " INNER JOIN " + BasicDao.SCHEMA_TRANS + ".{0} REG ON REG.ACCOUNT_NBR = FL.CAN"
                + " WHERE REG.ACCOUNT_NBR = @ACCOUNT_NBR AND REG.FL_NBR = @FL_NBR AND REG.FL_EXP_CCYY = @FL_EXP_CCYY AND REG.FL_EXP_MM = @FL_EXP_MM AND REG.SUP_NBR = @SUP_NBR AND REG.VEH_ID = @VEH_ID"
                + " AND REG.LAST_UPD_TS > FL.LAST_UPD_TS AND FL.ADDR_TYPE_IND = 'P' AND FL.APP_TYPE_IND = 'I' AND GETDATE() BETWEEN taxRate.CD_EFF_DT AND taxRate.CD_EXP_DT";

        /// <summary>
        /// Joins fleet vehicle, vehicle supplement and supplement rows for an active vehicle whose
        /// supplement has one of the listed statuses. The expiry month is not part of this filter,
        /// so any month within the year counts. Only the existence of a row matters to the caller.
        /// </summary>
        private static readonly String IS_PAID_SUPP_FOUND_FOR_VEH = "SELECT 1 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH FV, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S"
                + " WHERE FV.ACCOUNT_NBR = VS.ACCOUNT_NBR AND FV.FL_NBR = VS.FL_NBR AND FV.FL_EXP_CCYY = VS.FL_EXP_CCYY AND FV.FL_EXP_MM = VS.FL_EXP_MM AND FV.VEH_ID = VS.VEH_ID"
                + " AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR AND VS.FL_NBR = S.FL_NBR AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY AND VS.FL_EXP_MM = S.FL_EXP_MM AND VS.SUP_NBR = S.SUP_NBR"
                + " AND FV.ACCOUNT_NBR = @ACCOUNT_NBR AND FV.FL_NBR = @FL_NBR AND FV.FL_EXP_CCYY = @FL_EXP_CCYY AND FV.VEH_ID = @VEH_ID"
                + " AND FV.VEH_STATUS_IND = 'A' AND S.SUP_STAT_IND IN ('P', 'C')";
        /// <summary>
        /// Takes the heaviest registration across the whole account for the expiry year, skipping
        /// the listed body styles. Each vehicle is judged by its highest SEQ_NBR row only.
        /// </summary>
        private static readonly String GET_POWER_UNITS_WEIGHT = "SELECT MAX(GROSS_WGT_LBS) AS GVW FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG r"
                + " INNER JOIN " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH v ON v.VEH_ID = r.VEH_ID AND v.BODY_STYLE_IND NOT IN ('ST', 'UTS', 'UTL', 'SMT')"
                + " AND v.SEQ_NBR = (SELECT MAX(SEQ_NBR) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH v1 WHERE v1.VEH_ID = v.VEH_ID)"
                + " WHERE r.ACCOUNT_NBR = @ACCOUNT_NBR AND r.FL_EXP_CCYY = @FL_EXP_CCYY";

        /// <summary>
        /// The registration row of the supplement that last added the vehicle before this one.
        /// </summary>
        private static readonly String GET_VEH_INFO_WHEN_ADDED = "SELECT R.* FROM {0} VS, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG R WHERE VS.REG_ID = R.REG_ID"
                + " AND VS.ACCOUNT_NBR = @ACCOUNT_NBR AND VS.FL_NBR = @FL_NBR AND VS.FL_EXP_CCYY = @FL_EXP_CCYY AND VS.FL_EXP_MM = @FL_EXP_MM AND VS.VEH_ID = @VEH_ID{1}"
                + " AND VS.SUP_NBR = (SELECT ISNULL(MAX(SUP_NBR), 0) FROM {0} WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND VEH_ID = @VEH_ID{1}"
                + " AND SUP_NBR < @SUP_NBR AND (SRVC_TYPE_IND IN ('AVE', 'RWC', 'RNC', 'AFT', 'AXT', 'AAC', 'AFL') OR (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR = 0)))";
        /// <summary>
        /// Filtered by expiry year and vehicle, not by account, with {0} either empty or an owner
        /// filter. Rows are ordered by vehicle effective date, so the earliest add comes first.
        /// </summary>
        private static readonly String GET_VEH_INFO_WHEN_ADDED_FOR_YEAR = "SELECT VS.ACCOUNT_NBR, VS.FL_NBR, VS.FL_EXP_CCYY, VS.FL_EXP_MM, VS.SUP_NBR, VS.SRVC_TYPE_IND, VS.VEH_ID, VS.VEH_SUP_EFF_DT, R.OWNER_CUST_NBR"
                + " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG R WHERE VS.REG_ID = R.REG_ID AND VS.FL_EXP_CCYY = @FL_EXP_CCYY AND VS.VEH_ID = @VEH_ID"
                + " AND VS.SRVC_TYPE_IND IN ('AVE', 'RWC', 'RNC', 'AFT', 'AXT', 'AAC', 'AFL', 'CVF'){0} ORDER BY VS.VEH_SUP_EFF_DT";
        /// <summary>
        /// The first later supplement that deleted the vehicle or moved it out of the fleet.
        /// </summary>
        private static readonly String GET_VEH_INFO_WHEN_DELETED = "SELECT FL_EXP_CCYY, FL_EXP_MM, VEH_SUP_EFF_DT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP"
                + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND VEH_ID = @VEH_ID"
                + " AND SUP_NBR > @SUP_NBR AND SRVC_TYPE_IND IN ('DEV', 'AXF') ORDER BY SUP_NBR";
        /// <summary>
        /// Descending SUP_NBR with TOP 1 yields the latest earlier supplement that included the
        /// vehicle and is of one of the listed supplement types, or a listed RWC combination.
        /// </summary>
        private static readonly String GET_OLD_BILL_RECEIPT_DATE = "SELECT TOP 1 S.ACCOUNT_NBR, S.FL_NBR, S.FL_EXP_CCYY, S.FL_EXP_MM, S.SUP_NBR, VS.VEH_ID, S.BILL_RECEIPT_DT"
                + " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP S, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS"
                + " WHERE S.ACCOUNT_NBR = VS.ACCOUNT_NBR AND S.FL_NBR = VS.FL_NBR AND S.FL_EXP_MM = VS.FL_EXP_MM AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY AND S.SUP_NBR = VS.SUP_NBR"
                + " AND S.ACCOUNT_NBR = @ACCOUNT_NBR AND S.FL_NBR = @FL_NBR AND S.FL_EXP_CCYY = @FL_EXP_CCYY AND S.FL_EXP_MM = @FL_EXP_MM AND VS.VEH_ID = @VEH_ID AND S.SUP_NBR < @SUP_NBR"
                + " AND (S.SUP_TYPE_IND IN ('AAC', 'AFL', 'AVE', 'AXV', 'VCV', 'CMB') OR (S.SUP_TYPE_IND = 'RWC' AND VS.SRVC_TYPE_IND IN ('RWC', 'AVE', 'CVF')))"
                + " ORDER BY S.SUP_NBR DESC";

        /// <summary>
        /// Fees and credits of the last earlier supplement that charged the vehicle in the given
        /// jurisdiction.
        /// </summary>
        private static readonly String GET_PREVIOUS_SUPP_CMV_FEES = "SELECT bvf.CMV_FEE, bvf.CLEAR_AIR_CR_M FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES bvf"
                + " WHERE vs.ACCOUNT_NBR = bvf.ACCOUNT_NBR AND vs.FL_NBR = bvf.FL_NBR AND vs.FL_EXP_CCYY = bvf.FL_EXP_CCYY AND vs.FL_EXP_MM = bvf.FL_EXP_MM AND vs.SUP_NBR = bvf.SUP_NBR AND vs.VEH_ID = bvf.VEH_ID"
                + " AND vs.ACCOUNT_NBR = @ACCOUNT_NBR AND vs.FL_NBR = @FL_NBR AND vs.FL_EXP_CCYY = @FL_EXP_CCYY AND vs.FL_EXP_MM = @FL_EXP_MM AND vs.VEH_ID = @VEH_ID"
                + " AND vs.SUP_NBR = (SELECT MAX(vs1.SUP_NBR) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs1, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_FEES vf"
                + " WHERE vs1.ACCOUNT_NBR = vs.ACCOUNT_NBR AND vs1.FL_NBR = vs.FL_NBR AND vs1.FL_EXP_CCYY = vs.FL_EXP_CCYY AND vs1.FL_EXP_MM = vs.FL_EXP_MM AND vs1.VEH_ID = vs.VEH_ID"
                + " AND vs1.SUP_NBR < @SUP_NBR AND vs1.SRVC_TYPE_IND IN ('AAC', 'AFL', 'AVE', 'AXT', 'AFT', 'RWC', 'CVF', 'CFF', 'CWT')"
                + " AND vf.ACCOUNT_NBR = vs1.ACCOUNT_NBR AND vf.FL_NBR = vs1.FL_NBR AND vf.FL_EXP_CCYY = vs1.FL_EXP_CCYY AND vf.FL_EXP_MM = vs1.FL_EXP_MM AND vf.SUP_NBR = vs1.SUP_NBR AND vf.VEH_ID = vs1.VEH_ID"
                + " {0}AND (vf.IRP_FEE_M != 0 OR vf.CREDIT_M != 0))";
        /// <summary>
        /// {0} is the supplement table, {1} the base fee table, and {2} either empty or the COR_UID
        /// conditions. The subquery picks the latest earlier supplement whose base fee is non-zero,
        /// and the outer query returns that supplement's row.
        /// </summary>
        private static readonly String GET_PREVIOUS_SUPP_BASE_VEH_FEE = "SELECT bvf.BASE_M, vs.VEH_SUP_EFF_DT, vs.FL_EXP_CCYY, vs.FL_EXP_MM, vs.CNTY_CREDIT_CON_AMT FROM {0} vs, {1} bvf"
                + " WHERE vs.ACCOUNT_NBR = bvf.ACCOUNT_NBR AND vs.FL_NBR = bvf.FL_NBR AND vs.FL_EXP_CCYY = bvf.FL_EXP_CCYY AND vs.FL_EXP_MM = bvf.FL_EXP_MM AND vs.SUP_NBR = bvf.SUP_NBR AND vs.VEH_ID = bvf.VEH_ID{2}"
                + " AND vs.ACCOUNT_NBR = @ACCOUNT_NBR AND vs.FL_NBR = @FL_NBR AND vs.FL_EXP_CCYY = @FL_EXP_CCYY AND vs.FL_EXP_MM = @FL_EXP_MM AND vs.VEH_ID = @VEH_ID"
                + " AND vs.SUP_NBR = (SELECT MAX(vs1.SUP_NBR) FROM {0} vs1, {1} bvf1 WHERE vs1.ACCOUNT_NBR = bvf1.ACCOUNT_NBR AND vs1.FL_NBR = bvf1.FL_NBR AND vs1.FL_EXP_CCYY = bvf1.FL_EXP_CCYY"
                + " AND vs1.FL_EXP_MM = bvf1.FL_EXP_MM AND vs1.SUP_NBR = bvf1.SUP_NBR AND vs1.VEH_ID = bvf1.VEH_ID AND vs1.ACCOUNT_NBR = vs.ACCOUNT_NBR AND vs1.FL_NBR = vs.FL_NBR"
                + " AND vs1.FL_EXP_CCYY = vs.FL_EXP_CCYY AND vs1.FL_EXP_MM = vs.FL_EXP_MM AND vs1.VEH_ID = vs.VEH_ID AND vs1.SUP_NBR < @SUP_NBR AND bvf1.BASE_M != 0)";
        /// <summary>
        /// Sums the consumed credit of the listed status and type rows in one jurisdiction for
        /// exactly the supplement passed in, not for any earlier ones.
        /// </summary>
        private static readonly String GET_PREVIOUS_SUPP_VEH_CREDIT_CONSUMED = "SELECT SUM(CON_CRDT_M) AS CONSUMEDCREDIT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_CREDIT"
                + " WHERE JUR = @JUR AND CRDT_STATUS_IND = 'CON' AND CRDT_TYPE_IND IN ('MJV', 'RSD')"
                + " AND ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM AND SUP_NBR = @SUP_NBR AND VEH_ID = @VEH_ID";

        #region helpers

        /// <summary>
        /// Builds a flat array of alternating names and values, with the six key pairs first and
        /// any extras appended as given. Extras must therefore be name/value pairs too. For
        /// example, vehKeyValues(a, f, y, m, s, v, "JUR", j) gives 14 items, which runCommand binds
        /// as 7 parameters.
        /// </summary>
        private object[] vehKeyValues(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, params object[] more)
        {
            // The names must match the @ names used in VEH_KEY and the other key-based statements.
            List<object> values = new List<object> { "ACCOUNT_NBR", accountNo, "FL_NBR", fleetNo, "FL_EXP_CCYY", flExpYear,
                                                     "FL_EXP_MM", flExpMonth, "SUP_NBR", supNbr, "VEH_ID", vehId };
            // With no extras, params yields an empty array, so only the twelve key items remain.
            values.AddRange(more);
            return values.ToArray();
        }

        /// <summary>
        /// Runs one text statement with its parameters given as name, value pairs. The connection
        /// is closed before returning.
        /// </summary>
        private T runCommand<T>(String sql, Func<DbCommand, T> run, object[] nameValues)
        {
            // Every helper-based read and write logs ENTRY here and EXIT in the finally block.
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand cmd = null;
            try
            {
                conn = getDatabaseConnectionSql();
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                // Creates half as many parameters as there are array items, by integer division.
                // An odd-length array therefore has its trailing item ignored: 15 items bind 7
                // parameters.
                DbParameter[] parameters = CreateDBParameter(cmd, nameValues.Length / 2);
                for (int i = 0; i < parameters.Length; i++)
                {
                    // Even slots are cast to string as names. A non-string in a name slot throws
                    // InvalidCastException, which the general catch below turns into the wrapped
                    // exception.
                    PopulateDBParameter(parameters[i], (string)nameValues[2 * i], nameValues[2 * i + 1]);
                }
                cmd.Parameters.AddRange(parameters);
                // The delegate runs while the connection is still open, so any reader must be
                // fully consumed inside it; the finally block closes the connection right after.
                T result = run(cmd);
                // The result is logged through ToString, so a list or dictionary shows only its
                // type name.
                logger.Debug("Query Result = " + result);
                return result;
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                // A bare throw keeps the DbException type and its stack for callers.
                throw;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Any other failure is replaced by a plain Exception naming the SQL text. The
                // original exception appears only in the warning log, not as an inner exception.
                throw new Exception("Exception while executing the query :: " + sql);
            }
            finally
            {
                // Runs on success, database failure and wrapped failure alike, after the result
                // has already been computed.
                disConnect(null, cmd, conn);
                logger.Debug("EXIT");
            }
        }

        private T runQuery<T>(String sql, Func<DbDataReader, T> read, params object[] nameValues)
        {
            // The using block disposes the reader before runCommand's finally block closes the
            // connection.
            return runCommand(sql, cmd =>
            {
                using (DbDataReader rs = cmd.ExecuteReader())
                {
                    return read(rs);
                }
            }, nameValues);
        }

        private int runUpdate(String sql, params object[] nameValues)
        {
            // Returns the affected-row count from ExecuteNonQuery.
            return runCommand(sql, cmd => cmd.ExecuteNonQuery(), nameValues);
        }

        private decimal readDecimal(String sql, String column, params object[] nameValues)
        {
            // Reads only the first row; when no row comes back the result is 0m.
            return runQuery(sql, rs => rs.Read() ? getDecimalValue(rs, column) : 0m, nameValues);
        }

        private DateTime readDate(String sql, String column, params object[] nameValues)
        {
            // DateTime.MinValue marks "no row", so callers compare against it rather than against
            // null.
            return runQuery(sql, rs => rs.Read() ? getDateTimeValue(rs, column) : DateTime.MinValue, nameValues);
        }

        private Dictionary<string, object> readRow(DbDataReader rs)
        {
            Dictionary<string, object> row = new Dictionary<string, object>();
            for (int i = 0; i < rs.FieldCount; i++)
            {
                // DBNull becomes null so consumers can test for null. Keys are the result column
                // names, and a repeated name keeps the value of its last column.
                row[rs.GetName(i)] = rs.IsDBNull(i) ? null : rs.GetValue(i);
            }
            return row;
        }

        private static bool isErrorCorrection(Query query)
        {
            // Both AUDIT and ERROR_CORRECTION computations, matched without regard to case, route
            // the reads to the correction tables.
            return StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION);
        }

        #endregion helpers

        public virtual bool isTitleChanged(Query query, string vehId)
        {
            // Convert.ToInt32(vehId) runs while the arguments are built, before runQuery, so a
            // non-numeric id throws FormatException without being wrapped. A missing row gives
            // false.
            return runQuery(IS_TITLE_CHANGED, rs => rs.Read() && getIntValue(rs, "RESULT") == 1,
                vehKeyValues(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehId)));
        }

        public virtual decimal getCityTaxRate(Query query, string vehId)
        {
            // Chooses the registration table that fills {0} in GET_CITY_TAX_RATE.
            String sql = String.Format(GET_CITY_TAX_RATE, isErrorCorrection(query) ? "MCS_IR_COR_REG" : "MCS_IR_REG");
            return readDecimal(sql, "TAX_RATE",
                vehKeyValues(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehId)));
        }

        /// <summary>
        /// The county of the fleet's latest physical address, as "HUT county code~county".
        /// </summary>
        public virtual String getFleetPhyAddrCounty(int accountNo, int fleetNo, int flExpYear, int flExpMonth)
        {
            // With no row the result is "~". A NULL column converts to an empty half, so callers
            // splitting on "~" always get two parts.
            return runQuery(GET_FLEET_PHY_ADDR_COUNTY, rs => rs.Read() ? Convert.ToString(rs.GetValue(0)) + "~" + Convert.ToString(rs.GetValue(1)) : "~",
                "ACCOUNT_NBR", accountNo, "FL_NBR", fleetNo, "FL_EXP_CCYY", flExpYear, "FL_EXP_MM", flExpMonth);
        }

        public virtual decimal getCountyCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // The column name both fills the SELECT and names the reader column that readDecimal
            // reads.
            return readDecimal(String.Format(GET_VEH_SUP_COLUMN, "CNTY_CREDIT_AMT"), "CNTY_CREDIT_AMT", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId));
        }

        public virtual decimal getCountyCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Correction form: the column comes from the correction supplement row matched by
            // COR_UID.
            return readDecimal(String.Format(E_GET_VEH_SUP_COLUMN, "CNTY_CREDIT_AMT"), "CNTY_CREDIT_AMT", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid));
        }

        public virtual decimal getTotalVehFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // The jurisdiction is always Settings.BaseJur, so only base-jurisdiction fee rows are
            // summed.
            return readDecimal(GET_TOTAL_VEH_FEES, "AMT_TO_CONSUME", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "JUR", Settings.BaseJur));
        }

        public virtual decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Binds COR_UID and then JUR after the key, matching the two extra conditions in
            // E_GET_TOTAL_VEH_FEES.
            return readDecimal(E_GET_TOTAL_VEH_FEES, "AMT_TO_CONSUME", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid, "JUR", Settings.BaseJur));
        }

        public virtual decimal getTotalVehRegFees2(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Weight remainder of the vehicle's base fee row for this supplement.
            return readDecimal(GET_TOTAL_VEH_REG_FEES_2, "REG_2_AMT_TO_CONSUME", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId));
        }

        public virtual decimal getTotalVehRegFees2ForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Correction form of the weight remainder, keyed with COR_UID.
            return readDecimal(E_GET_TOTAL_VEH_REG_FEES_2, "REG_2_AMT_TO_CONSUME", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid));
        }

        public virtual void updateVehSuppForExternalCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0)
        {
            // Writes the amount into CNTY_CREDIT_CON_AMT of the vehicle supplement row.
            runUpdate(String.Format(UPDATE_VEH_SUP_COLUMN, "CNTY_CREDIT_CON_AMT"), vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "AMOUNT", amountToUpdate));
        }

        public virtual void updateVehSuppForExternalCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0)
        {
            // Correction form: writes CNTY_CREDIT_CON_AMT on the correction supplement row.
            runUpdate(String.Format(E_UPDATE_VEH_SUP_COLUMN, "CNTY_CREDIT_CON_AMT"), vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid, "AMOUNT", amountToUpdate));
        }

        public virtual VehicleCredit getInternalCreditAmount(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Returns an empty VehicleCredit when no credit row exists. Only the first row is
            // copied when several match.
            return runQuery(GET_INTERNAL_CREDIT, rs =>
            {
                VehicleCredit credit = new VehicleCredit();
                if (rs.Read())
                {
                    credit.OriginalCredit = getDecimalValue(rs, "ORIG_CRDT_M");
                    credit.CrdtStartDt = getDateTimeValue(rs, "CRDT_START_DT");
                    credit.CrdtEndDt = getDateTimeValue(rs, "CRDT_END_DT");
                }
                return credit;
            }, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId));
        }

        /// <summary>
        /// Internal credits are kept on MCS_IR_VEH_CREDIT only, so the correction reads the same
        /// row.
        /// </summary>
        public virtual VehicleCredit getInternalCreditAmountForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return getInternalCreditAmount(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId);
        }

        public virtual void updateInternalCreditAmount(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate)
        {
            // CON_DT takes the local time of the calling process, not the database server's time.
            runUpdate(UPDATE_INTERNAL_CREDIT, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "AMOUNT", amountToUpdate, "CON_DT", DateTime.Now));
        }

        public virtual void insertIntoSuppFee(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, String adminFeeType, decimal amountToUpdate, String userId)
        {
            // The vehicle id is accepted but not bound, because INSERT_SUPP_FEE is
            // supplement-level. Null text arguments become empty strings. The SQL negates the
            // amount, so passing 25 stores -25. Values are positional, so they follow the table's
            // column order.
            runUpdate(INSERT_SUPP_FEE, "ACCOUNT_NBR", accountNo, "FL_NBR", fleetNo, "FL_EXP_CCYY", flExpYear, "FL_EXP_MM", flExpMonth, "SUP_NBR", supNbr,
                "ADM_FEE_TYPE", adminFeeType ?? "", "AMOUNT", amountToUpdate, "LAST_UPD_TS", DateTime.Now, "LAST_UPD_USERID", userId ?? "");
        }

        /// <summary>
        /// Same call as logVehicleBaseFee, into the correction table, with the correction id placed
        /// just before OUT_SQLCODE.
        /// </summary>
        public virtual int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            // Opens its own connection instead of using runCommand, because the call is a stored
            // procedure with an output parameter.
            logger.Debug("ENTRY");
            Query query = record.getQuery();
            int result = 0;
            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                dbConn = getDatabaseConnectionSql();
                cmd = dbConn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandText = INSERTVEHICLECORBASEFEE;
                // The count of 17 must match the number of p++ populations below: sixteen inputs
                // and OUT_SQLCODE. Adding a parameter without raising it overruns the array.
                DbParameter[] param = CreateDBParameter(cmd, 17);
                int p = 0;
                PopulateDBParameter(param[p++], "qid", query.getQueryId());
                PopulateDBParameter(param[p++], "carrAcctNum", query.getCarrierAccountNumber());
                PopulateDBParameter(param[p++], "fltNbr", query.getFleetNumber());
                PopulateDBParameter(param[p++], "fleetExpCCYY", query.getRegYear());
                PopulateDBParameter(param[p++], "fleetExpMM", query.getRegMonth());
                PopulateDBParameter(param[p++], "supNbr", query.getSupplementNumber());
                // Vehicle ids are sent as one '|'-joined string for the procedure to take apart.
                PopulateDBParameter(param[p++], "in_vinlist", getListAsString(record.getVehicleIds(), '|'));
                PopulateDBParameter(param[p++], "IRP_FEE_2ND_M", Convert.ToDecimal(record.getIrpFeeSecondM()));
                PopulateDBParameter(param[p++], "TRAILER_FEE_F", record.getTrailerFeeFlag() ?? "");
                PopulateDBParameter(param[p++], "PERMIT_CRD_FEE_M", Convert.ToDecimal(record.getPermitCreditFeeM()));
                PopulateDBParameter(param[p++], "ADVALOREM_TAX_M", Convert.ToDecimal(record.getAdvaloremTaxM()));
                PopulateDBParameter(param[p++], "BASE_M", Convert.ToDecimal(record.getBaseM()));
                PopulateDBParameter(param[p++], "BASE_EXTRA_M", Convert.ToDecimal(record.getBaseExtraM()));
                PopulateDBParameter(param[p++], "TAG_CREDIT_M", Convert.ToDecimal(record.getTagCreditM()));
                // Every row written through this call carries the fixed user id "FeeCalc".
                PopulateDBParameter(param[p++], "lastUpdtUserId", "FeeCalc");
                // The correction id goes in as a decimal, just before the output parameter.
                PopulateDBParameter(param[p++], "COR_UID", Convert.ToDecimal(query.getCorUid()));
                PopulateDBParameterForOutput(param[p++], "OUT_SQLCODE", DbType.Int32);
                cmd.Parameters.AddRange(param);
                // The method returns ExecuteNonQuery's affected-row count. The OUT_SQLCODE value
                // is not read back.
                result = cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // The message names the procedure rather than SQL text; the original exception is
                // only logged.
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLECORBASEFEE);
            }
            finally
            {
                disConnect(null, cmd, dbConn);
            }
            // EXIT is logged only on success, because both catch blocks throw past it.
            logger.Debug("EXIT");
            return result;
        }

        /// <summary>
        /// True when the heaviest current power unit of the account in the expiry year weighs
        /// 54000 lb or more.
        /// </summary>
        public virtual bool getPowerUnitsWeight(int accountNo, int flExpYear)
        {
            // With no row the result is false; otherwise the heaviest weight is compared with the
            // limit.
            return runQuery(GET_POWER_UNITS_WEIGHT, rs => rs.Read() && getIntValue(rs, "GVW") >= 54000,
                "ACCOUNT_NBR", accountNo, "FL_EXP_CCYY", flExpYear);
        }

        public virtual Dictionary<string, object> getVehInfoWhenAdded(Query query, string vehId)
        {
            // A correction switches the supplement table and adds COR_UID conditions to both the
            // outer query and the subquery through {1}.
            bool correction = isErrorCorrection(query);
            String sql = String.Format(GET_VEH_INFO_WHEN_ADDED, BasicDao.SCHEMA_TRANS + (correction ? ".MCS_IR_COR_VEH_SUP" : ".MCS_IR_VEH_SUP"), correction ? " AND COR_UID = @COR_UID" : "");
            // Key values without COR_UID, used as they are for the regular table.
            object[] values = vehKeyValues(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehId));
            if (correction)
            {
                // Rebuilt with the COR_UID pair so that the @COR_UID added through {1} is bound.
                values = vehKeyValues(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehId), "COR_UID", query.getCorUid());
            }
            // ISNULL(MAX, 0) turns "no earlier add" into supplement 0, so the row of supplement 0
            // is returned if one exists. Otherwise the result is an empty dictionary.
            return runQuery(sql, rs => rs.Read() ? readRow(rs) : new Dictionary<string, object>(), values);
        }

        public virtual List<Dictionary<string, object>> getVehInfoWhenAdded(int flExpYear, string vehId, string vehOwnerNbr)
        {
            // Only year and vehicle are bound here; no account or fleet key is used.
            List<object> values = new List<object> { "FL_EXP_CCYY", flExpYear, "VEH_ID", Convert.ToInt32(vehId) };
            String ownerFilter = "";
            // The owner filter and its parameter are added together, so the SQL and the values
            // stay in step; an empty owner searches across all owners.
            if (StringUtils.isNotEmpty(vehOwnerNbr))
            {
                ownerFilter = " AND R.OWNER_CUST_NBR = @OWNER_CUST_NBR";
                values.Add("OWNER_CUST_NBR");
                values.Add(vehOwnerNbr);
            }
            return runQuery(String.Format(GET_VEH_INFO_WHEN_ADDED_FOR_YEAR, ownerFilter), rs =>
            {
                List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
                // Collects every row, earliest vehicle effective date first; an empty list when
                // none.
                while (rs.Read())
                {
                    rows.Add(readRow(rs));
                }
                return rows;
            }, values.ToArray());
        }

        public virtual Dictionary<string, object> getVehInfoWhenDeleted(int account_nbr, int fl_Nbr, int fl_exp_year, int fl_exp_mm, int sup_nbr, string veh_id)
        {
            // The first row read has the lowest later SUP_NBR, that is, the earliest later
            // deletion. An empty dictionary means the vehicle was not deleted after this
            // supplement.
            return runQuery(GET_VEH_INFO_WHEN_DELETED, rs => rs.Read() ? readRow(rs) : new Dictionary<string, object>(),
                vehKeyValues(account_nbr, fl_Nbr, fl_exp_year, fl_exp_mm, sup_nbr, Convert.ToInt32(veh_id)));
        }

        /// <summary>
        /// The CMV fee and clean-air credit of the last earlier supplement that charged the
        /// vehicle in baseJuris; an empty list when there is none.
        /// </summary>
        public virtual List<double> getPreviousSupplementCMVFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, string baseJuris)
        {
            // {0} adds the jurisdiction filter into the subquery so that only supplements with a
            // non-zero fee or credit in baseJuris count. Its trailing space is needed because the
            // template continues with "AND".
            return runQuery(String.Format(GET_PREVIOUS_SUPP_CMV_FEES, "AND vf.JUR = @JUR "), readCmvFees,
                vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "JUR", baseJuris));
        }

        private List<double> readCmvFees(DbDataReader rs)
        {
            List<double> fees = new List<double>();
            // Index 0 holds the CMV fee and index 1 the clean-air credit; with no row both are
            // absent.
            if (rs.Read())
            {
                fees.Add(getDoubleValue(rs, "CMV_FEE"));
                fees.Add(getDoubleValue(rs, "CLEAR_AIR_CR_M"));
            }
            return fees;
        }

        public virtual bool isPaidSupplementFoundForVehicle(int accountNbr, int fltNbr, int fltExpYear, int vehId)
        {
            // True as soon as any row exists.
            return runQuery(IS_PAID_SUPP_FOUND_FOR_VEH, rs => rs.Read(),
                "ACCOUNT_NBR", accountNbr, "FL_NBR", fltNbr, "FL_EXP_CCYY", fltExpYear, "VEH_ID", vehId);
        }

        public virtual decimal getTotalVehFeesStatePlate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Base remainder used as the state plate amount available to consume.
            return readDecimal(GET_TOTAL_VEH_FEES_STATE_PLATE, "AMT_TO_CONSUME", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId));
        }

        public virtual decimal getTotalVehFeesForErrorCorrectionStatePlate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Correction form of the base remainder, keyed with COR_UID.
            return readDecimal(E_GET_TOTAL_VEH_FEES_STATE_PLATE, "AMT_TO_CONSUME", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid));
        }

        public virtual decimal getStatePlateCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // State plate credit recorded on the vehicle supplement row, or zero when there is no
            // row.
            return readDecimal(String.Format(GET_VEH_SUP_COLUMN, "STATE_PLATE_CREDIT_AMT"), "STATE_PLATE_CREDIT_AMT", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId));
        }

        public virtual decimal getStatePlateCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Correction form of the state plate credit read.
            return readDecimal(String.Format(E_GET_VEH_SUP_COLUMN, "STATE_PLATE_CREDIT_AMT"), "STATE_PLATE_CREDIT_AMT", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid));
        }

        public virtual void updateVehSuppForStatePlateCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate)
        {
            // Writes the consumed state plate credit into STATE_PLATE_CREDIT_CON_AMT.
            runUpdate(String.Format(UPDATE_VEH_SUP_COLUMN, "STATE_PLATE_CREDIT_CON_AMT"), vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "AMOUNT", amountToUpdate));
        }

        public virtual void updateVehSuppForStatePlateCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate)
        {
            // Correction form: writes STATE_PLATE_CREDIT_CON_AMT on the correction row.
            runUpdate(String.Format(E_UPDATE_VEH_SUP_COLUMN, "STATE_PLATE_CREDIT_CON_AMT"), vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid, "AMOUNT", amountToUpdate));
        }

        public virtual DateTime getBaseJurFeeCompDate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr)
        {
            // REG_SMART_DT of the supplement, or DateTime.MinValue when the supplement row is
            // missing.
            return readDate(GET_BASE_JUR_FEE_COMP_DATE, "REG_SMART_DT",
                "ACCOUNT_NBR", accountNo, "FL_NBR", fleetNo, "FL_EXP_CCYY", flExpYear, "FL_EXP_MM", flExpMonth, "SUP_NBR", supNbr);
        }

        public virtual DateTime getCountyPlateExpDate(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // County plate expiry from the vehicle supplement row; DateTime.MinValue when there is
            // no row.
            return readDate(String.Format(GET_VEH_SUP_COLUMN, "CNTY_PLATE_EXP_DT"), "CNTY_PLATE_EXP_DT", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId));
        }

        public virtual DateTime getCountyPlateExpDateForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Correction form of the county plate expiry read.
            return readDate(String.Format(E_GET_VEH_SUP_COLUMN, "CNTY_PLATE_EXP_DT"), "CNTY_PLATE_EXP_DT", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid));
        }

        public virtual decimal getPermitCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Single PERMIT_CREDIT_AMT column of the supplement row, as against the per-permit
            // rows read by getPermitCreditVehSupDictionary.
            return readDecimal(String.Format(GET_VEH_SUP_COLUMN, "PERMIT_CREDIT_AMT"), "PERMIT_CREDIT_AMT", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId));
        }

        public virtual decimal getPermitCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            return readDecimal(String.Format(E_GET_VEH_SUP_COLUMN, "PERMIT_CREDIT_AMT"), "PERMIT_CREDIT_AMT", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid));
        }

        public virtual Dictionary<string, decimal> getPermitCreditVehSupDictionary(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Per-permit credits; an empty dictionary when the vehicle has none.
            return runQuery(GET_PERMIT_CREDIT_LIST, readPermitCredits, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId));
        }

        public virtual Dictionary<string, decimal> getPermitCreditVehSupDictionaryForErroCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Correction form of the per-permit map, keyed with COR_UID.
            return runQuery(E_GET_PERMIT_CREDIT_LIST, readPermitCredits, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid));
        }

        private Dictionary<string, decimal> readPermitCredits(DbDataReader rs)
        {
            Dictionary<string, decimal> credits = new Dictionary<string, decimal>();
            while (rs.Read())
            {
                // A null permit number is stored under the key "". A repeated permit number keeps
                // the amount of its last row.
                credits[getStringValue(rs, "PERMIT_NUMBER") ?? ""] = getDecimalValue(rs, "PERMIT_CREDIT_AMT");
            }
            return credits;
        }

        public virtual void updateVehSuppForPermitCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, string permitNumber = "")
        {
            // With the default empty permit number, only rows whose PERMIT_NUMBER is an empty
            // string are updated.
            runUpdate(UPDATE_PERMIT_CREDIT, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "AMOUNT", amountToUpdate, "PERMIT_NUMBER", permitNumber ?? ""));
        }

        public virtual void updateVehSuppForPermitCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, string permitNumber = "")
        {
            // Correction form of the per-permit update, keyed with COR_UID and the permit number.
            runUpdate(E_UPDATE_PERMIT_CREDIT, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid, "AMOUNT", amountToUpdate, "PERMIT_NUMBER", permitNumber ?? ""));
        }

        public virtual decimal getDistrictTax(int taxDistrictId)
        {
            // Binds only the town id.
            return readDecimal(GET_DISTRICT_TAX, "PERMISSIVE_TAX_M", "ADDR_TOWN_ID", taxDistrictId);
        }

        /// <summary>
        /// Reads the weight group through the same procedures as getJurisWeightMap. Canadian
        /// jurisdictions (country code C) get the weight in kilograms, the others in pounds.
        /// </summary>
        public virtual JurisWeightMap getJurisWeightMapInKg(Query query, int wgtGrpNbr, string type)
        {
            logger.Debug("ENTRY");
            // The old fleet key is used only when the type is exactly "OLD" (case-sensitive), the
            // supplement is a fleet transfer and an old fleet base exists. Otherwise even an "OLD"
            // request reads with the current fleet's key.
            bool oldFleet = "OLD".Equals(type) && StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.FLEET_TRANSFER) && query.getOldFleetBase() != null;
            int fleetNbr = oldFleet ? query.getOldFleetBase().getFleetNumber() : query.getFleetNumber();
            int fleetExpCCYY = oldFleet ? query.getOldFleetBase().getFleetExpiryYear() : query.getRegYear();
            int fleetExpMM = oldFleet ? query.getOldFleetBase().getFleetExpiryMonth() : query.getRegMonth();
            int supplementNbr = oldFleet ? query.getOldFleetBase().getSupplementNumber() : query.getSupplementNumber();
            bool correction = isErrorCorrection(query);
            JurisWeightMap jurisWeightMap = new JurisWeightMap();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            try
            {
                conn = getDatabaseConnectionSql();
                cmd = conn.CreateCommand();
                cmd.CommandType = CommandType.StoredProcedure;
                if (correction)
                {
                    // Correction computations use the E_ procedures, and "OLD" picks the old
                    // weight-group procedure in either branch.
                    cmd.CommandText = "OLD".Equals(type) ? E_OLD_WEIGHT_GROUP_INFO_AUDIT : E_WEIGHT_GROUP_INFO;
                }
                else
                {
                    cmd.CommandText = "OLD".Equals(type) ? OLD_WEIGHT_GROUP_INFO_AUDIT : WEIGHT_GROUP_INFO;
                }
                // The 7 or 8 slots match the six inputs, the optional corUid and OUT_SQLCODE.
                DbParameter[] param = CreateDBParameter(cmd, correction ? 8 : 7);
                int p = 0;
                PopulateDBParameter(param[p++], "carrAcctNum", query.getCarrierAccountNumber());
                PopulateDBParameter(param[p++], "fleetNum", fleetNbr);
                PopulateDBParameter(param[p++], "fleetMonth", fleetExpMM);
                PopulateDBParameter(param[p++], "fleetCCYY", fleetExpCCYY);
                PopulateDBParameter(param[p++], "suppNum", supplementNbr);
                PopulateDBParameter(param[p++], "wgtGrpNbr", wgtGrpNbr);
                if (correction)
                {
                    PopulateDBParameter(param[p++], "corUid", query.getCorUid());
                }
                PopulateDBParameterForOutput(param[p++], "OUT_SQLCODE", DbType.Int32);
                cmd.Parameters.AddRange(param);
                // The procedure returns up to three result sets, which are read in order.
                rs = cmd.ExecuteReader();
                int maxGvwtLbs = 0;
                int maxGvwtKgs = 0;
                // First set: the maximum gross weights. If it has several rows, the last one wins.
                while (rs.Read())
                {
                    maxGvwtLbs = getIntValue(rs, "MAX_GROSS_WEIGHT_LBS");
                    maxGvwtKgs = getIntValue(rs, "MAX_GROSS_WEIGHT_KGS");
                }
                // Second set: each jurisdiction gets its country and a default weight. For
                // example, with 80000 lb and 36287 kg maxima, a "C" jurisdiction gets 36287 and
                // the others get 80000.
                if (rs.NextResult())
                {
                    while (rs.Read())
                    {
                        String juris = getStringValue(rs, "JURIS");
                        String countryCode = getStringValue(rs, "COUNTRY_CODE");
                        jurisWeightMap.setJurisCountry(juris, countryCode);
                        jurisWeightMap.setJurisWeight(juris, countryCode == "C" ? maxGvwtKgs : maxGvwtLbs);
                    }
                }
                // Third set: per-jurisdiction overrides, whose unit is chosen from the country
                // recorded in the second set.
                if (rs.NextResult())
                {
                    while (rs.Read())
                    {
                        String juris = getStringValue(rs, "JURIS");
                        int weight = jurisWeightMap.getJurisCountry(juris) == "C" ? getIntValue(rs, "WEIGHT_KGS") : getIntValue(rs, "WEIGHT_LBS");
                        // A zero or negative weight or a null jurisdiction leaves the default from
                        // the second set in place.
                        if (weight > 0 && juris != null)
                        {
                            // The default entry is deleted before the override is set, so the map
                            // ends holding only the override for that jurisdiction.
                            jurisWeightMap.deleteFromMap(juris);
                            jurisWeightMap.setJurisWeight(juris, weight);
                        }
                    }
                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // cmd is null if the connection failed, and the null-conditional then leaves the
                // procedure name out of the message.
                throw new Exception("Exception while executing the query :: " + cmd?.CommandText);
            }
            finally
            {
                // Also closes the reader, which here lives outside any using block.
                disConnect(rs, cmd, conn);
            }
            logger.Debug("EXIT");
            return jurisWeightMap;
        }

        public virtual decimal getCountyStateCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // County state credit recorded on the vehicle supplement row.
            return readDecimal(String.Format(GET_VEH_SUP_COLUMN, "CNTY_STATE_CREDIT_AMT"), "CNTY_STATE_CREDIT_AMT", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId));
        }

        public virtual decimal getCountyStateCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Correction form of the county state credit read.
            return readDecimal(String.Format(E_GET_VEH_SUP_COLUMN, "CNTY_STATE_CREDIT_AMT"), "CNTY_STATE_CREDIT_AMT", vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid));
        }

        public virtual void updateVehSuppForExternalStateCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0)
        {
            // Writes the consumed amount into CNTY_STATE_CREDIT_CON_AMT.
            runUpdate(String.Format(UPDATE_VEH_SUP_COLUMN, "CNTY_STATE_CREDIT_CON_AMT"), vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "AMOUNT", amountToUpdate));
        }

        public virtual void updateVehSuppForExternalStateCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0)
        {
            // Correction form: writes CNTY_STATE_CREDIT_CON_AMT on the correction row.
            runUpdate(String.Format(E_UPDATE_VEH_SUP_COLUMN, "CNTY_STATE_CREDIT_CON_AMT"), vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid, "AMOUNT", amountToUpdate));
        }

        /// <summary>
        /// The base jurisdiction's mileage percentage of the latest supplement up to supNbr.
        /// </summary>
        public virtual decimal getMlgDetails(int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr)
        {
            // Keeps the last row's percentage. With supplements 0 and 2 at 40 and 55 and a request
            // for supplement 3, the result is 55; with no rows it is 0.
            return runQuery(GET_MLG_DETAILS, rs =>
            {
                decimal percent = 0m;
                while (rs.Read())
                {
                    percent = getDecimalValue(rs, "PERCENT_Q");
                }
                return percent;
            }, "ACCOUNT_NBR", accountNbr, "FL_NBR", fleetNbr, "FL_EXP_CCYY", fleetExpiryCCYY, "FL_EXP_MM", fleetExpiryMonth, "SUP_NBR", supplementNbr, "JUR", Settings.BaseJur);
        }

        /// <summary>
        /// The base fee of the last earlier supplement that charged one; the list receives that
        /// supplement's vehicle effective date, expiry year, expiry month and consumed county
        /// credit, in that order.
        /// </summary>
        public virtual decimal getPrevSuppBaseVehFee(Query query, int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr, string vehId, out List<object> lstPrevSupVehEffExpDt)
        {
            bool correction = isErrorCorrection(query);
            // Fills the three placeholders: the supplement table, the base fee table, and the
            // correction join plus COR_UID or an empty string.
            String sql = String.Format(GET_PREVIOUS_SUPP_BASE_VEH_FEE,
                BasicDao.SCHEMA_TRANS + (correction ? ".MCS_IR_COR_VEH_SUP" : ".MCS_IR_VEH_SUP"),
                BasicDao.SCHEMA_TRANS + (correction ? ".MCS_IR_COR_BASE_VEH_FEES" : ".MCS_IR_BASE_VEH_FEES"),
                correction ? " AND vs.COR_UID = bvf.COR_UID AND vs.COR_UID = @COR_UID" : "");
            // The array is copied into a list so that the COR_UID pair can be appended.
            List<object> values = new List<object>(vehKeyValues(accountNbr, fleetNbr, fleetExpiryCCYY, fleetExpiryMonth, supplementNbr, Convert.ToInt32(vehId)));
            if (correction)
            {
                values.Add("COR_UID");
                values.Add(query.getCorUid());
            }
            // Captured by the lambda and filled while the reader is open, then handed out through
            // the out parameter.
            List<object> supplementInfo = new List<object>();
            decimal baseFee = runQuery(sql, rs =>
            {
                decimal fee = 0m;
                while (rs.Read())
                {
                    fee = getDecimalValue(rs, "BASE_M");
                    // Cleared on every row, so the list always describes the same row as the
                    // returned fee.
                    supplementInfo.Clear();
                    supplementInfo.Add(getDateTimeValue(rs, "VEH_SUP_EFF_DT"));
                    // The year and month are stored as boxed shorts, so callers must unbox them as
                    // short.
                    supplementInfo.Add(getShortValue(rs, "FL_EXP_CCYY"));
                    supplementInfo.Add(getShortValue(rs, "FL_EXP_MM"));
                    supplementInfo.Add(getDecimalValue(rs, "CNTY_CREDIT_CON_AMT"));
                }
                return fee;
            }, values.ToArray());
            // The out parameter is always assigned; with no row the list is empty and the fee is
            // 0.
            lstPrevSupVehEffExpDt = supplementInfo;
            return baseFee;
        }

        public virtual decimal getPrevSuppVehCreditConsumed(int accountNbr, int fleetNbr, int fleetExpiryCCYY, int fleetExpiryMonth, int supplementNbr, string vehId)
        {
            // The jurisdiction is always Settings.BaseJur.
            return readDecimal(GET_PREVIOUS_SUPP_VEH_CREDIT_CONSUMED, "CONSUMEDCREDIT",
                vehKeyValues(accountNbr, fleetNbr, fleetExpiryCCYY, fleetExpiryMonth, supplementNbr, Convert.ToInt32(vehId), "JUR", Settings.BaseJur));
        }

        public virtual Dictionary<string, decimal> getCountyCreditVehSupDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Regular tables only; no COR_UID condition is added.
            String sql = String.Format(CNTY_CREDIT_DISTRIBUTED, BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP", BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP_CNTY_INFO");
            return runQuery(sql, readCountyCredits, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId));
        }

        public virtual Dictionary<string, decimal> getCountyCreditVehSupForErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // The appended text joins the correction rows on COR_UID and binds it, relying on the
            // template ending in a plain condition.
            String sql = String.Format(CNTY_CREDIT_DISTRIBUTED, BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP", BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP_CNTY_INFO")
                + " AND VS.COR_UID = CNTY.COR_UID AND VS.COR_UID = @COR_UID";
            return runQuery(sql, readCountyCredits, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid));
        }

        private Dictionary<string, decimal> readCountyCredits(DbDataReader rs)
        {
            Dictionary<string, decimal> credits = new Dictionary<string, decimal>();
            // Only the first row is read; with no row the dictionary is empty.
            if (rs.Read())
            {
                credits.Add(FeeTypes.FPT, getDecimalValue(rs, "CNTY_CREDIT_FPT_AMT"));
                credits.Add(FeeTypes.FPX, getDecimalValue(rs, "CNTY_CREDIT_FPX_AMT"));
                credits.Add(FeeTypes.FPY, getDecimalValue(rs, "CNTY_CREDIT_FPY_AMT"));
                credits.Add(FeeTypes.FPZ, getDecimalValue(rs, "CNTY_CREDIT_FPZ_AMT"));
            }
            return credits;
        }

        public virtual Dictionary<string, decimal> getBaseVehFeeDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            // Four base remainders for the vehicle, keyed by fee type.
            return runQuery(GET_BASE_VEH_FEE_DISTRIBUTED, readBaseFees, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId));
        }

        public virtual Dictionary<string, decimal> getBaseVehFeeErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            // Correction form of the four base remainders, keyed with COR_UID.
            return runQuery(E_GET_BASE_VEH_FEE_DISTRIBUTED, readBaseFees, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid));
        }

        private Dictionary<string, decimal> readBaseFees(DbDataReader rs)
        {
            Dictionary<string, decimal> fees = new Dictionary<string, decimal>();
            // With no row the map is empty, so callers indexing a fee type then get
            // KeyNotFoundException.
            if (rs.Read())
            {
                fees.Add(FeeTypes.FPY, getDecimalValue(rs, "FPY"));
                fees.Add(FeeTypes.FPT, getDecimalValue(rs, "FPT"));
                fees.Add(FeeTypes.FPX, getDecimalValue(rs, "FPX"));
                fees.Add(FeeTypes.FPZ, getDecimalValue(rs, "FPZ"));
            }
            return fees;
        }

        public virtual void updateVehSuppForExternalCreditDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, Dictionary<string, decimal> amountsToUpdate)
        {
            // Regular supplement and county info tables fill the two placeholders.
            String sql = String.Format(UPDATE_CNTY_CREDIT_DISTRIBUTED, BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP", BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP_CNTY_INFO");
            // All four fee types must be present. A missing key throws KeyNotFoundException while
            // the arguments are built, before any connection is opened, so an empty map from
            // readCountyCredits cannot be passed straight in.
            runUpdate(sql, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId,
                "FPT", amountsToUpdate[FeeTypes.FPT], "FPX", amountsToUpdate[FeeTypes.FPX], "FPY", amountsToUpdate[FeeTypes.FPY], "FPZ", amountsToUpdate[FeeTypes.FPZ]));
        }

        public virtual void updateVehSuppForExternalCreditForErrorCorrectionDistributed(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, Dictionary<string, decimal> amountsToUpdate)
        {
            // Appends the COR_UID join and binding to the correction form of the distributed
            // update.
            String sql = String.Format(UPDATE_CNTY_CREDIT_DISTRIBUTED, BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP", BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP_CNTY_INFO")
                + " AND VS.COR_UID = CNTY.COR_UID AND VS.COR_UID = @COR_UID";
            // COR_UID is bound after the key and before the four amounts; the same all-four-keys
            // rule applies.
            runUpdate(sql, vehKeyValues(accountNo, fleetNo, flExpYear, flExpMonth, supNbr, vehId, "COR_UID", corUid,
                "FPT", amountsToUpdate[FeeTypes.FPT], "FPX", amountsToUpdate[FeeTypes.FPX], "FPY", amountsToUpdate[FeeTypes.FPY], "FPZ", amountsToUpdate[FeeTypes.FPZ]));
        }

        public virtual Dictionary<string, object> getOldBillReceiptDate(Query query, string vehId)
        {
            // The first row of the descending query is the latest qualifying earlier supplement;
            // an empty dictionary means none was found.
            return runQuery(GET_OLD_BILL_RECEIPT_DATE, rs => rs.Read() ? readRow(rs) : new Dictionary<string, object>(),
                vehKeyValues(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehId)));
        }
    }
}
