/*
 * Reads baseline record sets for T0019, T0020, T0021, T0022 and T0028 from T-SQL tables through an
 * injected IDao. It also looks up vehicle status and client or fleet addresses. All SQL lives in
 * static strings: schema names and constant lists are spliced into them once, when the fields are
 * initialized, and only row limits and lookup keys are bound as parameters. The list readers share
 * one pattern: get a connection, build a command, stream rows through a reader, map each row by
 * column alias onto a new CViewXMLBaseLineDto, and release everything in finally. The two vehicle
 * readers take a 1-based, inclusive row-number window, so a caller covers the whole set by
 * stepping that window. The status and address lookups instead fill a DataSet through an adapter
 * whose command comes from givePaged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements CViewXMLBaseLineDao on top of BasicDao. The query methods only read the fields
    /// set in the constructor and open and close their own connection on every call, so results do
    /// not depend on the order in which methods are called.
    /// </summary>
    public class CViewXMLBaseLineDaoSql : BasicDao, CViewXMLBaseLineDao
    {
        #region Constructor
        /// <summary>
        /// The IDao given here supplies every connection, command, parameter array and typed column
        /// getter used below. The class never opens a database connection by any other route, so
        /// swapping the IDao swaps the whole data access path.
        /// </summary>
        public CViewXMLBaseLineDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CViewXMLBaseLineDaoSql));
            // Set last, after _daoImpl and logger are both assigned.
            _isInitialized = true;
        }
        #endregion Constructor

        #region SQL String
        /// <summary>
        /// Each MCS_IF_FL row A is paired with the MCS_IF_SUP row of the same CAN and expiry year
        /// whose SUP_NBR is 0. It is also paired with only the MCS_CLIENT row carrying the highest
        /// UID1 for that CAN, so extra client rows don't multiply results. LICENSE_NO left-pads TIN
        /// to nine characters: TIN 12345 becomes '000000000' + '12345', and RIGHT(..., 9) keeps
        /// '000012345'. A TIN with more than nine digits keeps only its last nine. Schema names are
        /// spliced in once, when this static field is initialized.
        /// </summary>
        private static string T0019_SQL = $@"SELECT A.CAN                                           AS ACCOUNT_NBR,
                                                   B.USDOT_NBR                                     AS CARRIER_ID,
                                                   A.FL_STATUS_EFF_DT                              AS STATUS_EFF_DT,
                                                   A.FL_STATUS_IND                                 AS STATUS_CODE,
                                                   A.FL_EFF_DT                                     AS ISSUE_DT,
                                                   RIGHT('000000000' + CONVERT(VARCHAR, B.TIN), 9) AS LICENSE_NO,
                                                   A.FL_NBR,
                                                   A.FL_EXP_CCYY                                   AS EXP_YR,
                                                   A.LAST_UPD_TS                                   AS UPDATED_DT,
                                                   A.REGISTRANT_NAME                               AS ACCOUNTNAME,
                                                   A.FL_DBA_NAME                                   AS FLDBANAME,
                                                   B.LAST_UPD_TS                                   AS CLIENT_LAST_UPD_TS,
                                                   B.CLIENT_STATUS,
                                                   S.SUP_STAT_IND
                                            FROM   {IftaSCHEMA_TRANS}.MCS_IF_FL A,
                                                   {IftaSCHEMA_TRANS}.MCS_IF_SUP S,
                                                   {SCHEMA_TRANS}.MCS_CLIENT B
                                            WHERE  A.CAN = B.CAN
                                                   AND A.CAN = S.CAN
                                                   AND A.FL_EXP_CCYY = S.FL_EXP_CCYY
                                                   AND S.SUP_NBR = 0
                                                   AND B.UID1 = (SELECT Max(C.UID1)
                                                                 FROM   {SCHEMA_TRANS}.MCS_CLIENT C
                                                                 WHERE  C.CAN = A.CAN)
                                                   AND A.FL_STATUS_IND IN ( 'A', 'C', 'R' )
                                                   AND B.CLIENT_APP_TYPE LIKE '%F%'
                                                   AND ( A.FL_EXP_CCYY BETWEEN ( Year(Getdate()) - 1 ) AND ( Year(Getdate()) + 1 )
                                                          OR A.FL_STATUS_IND = 'R' )
                                                   AND ( A.FL_EXP_CCYY = (SELECT Max(FL_EXP_CCYY)
                                                                          FROM   {IftaSCHEMA_TRANS}.MCS_IF_FL
                                                                          WHERE  CAN = A.CAN
                                                                                 AND FL_NBR = A.FL_NBR
                                                                                 AND FL_EFF_DT > Getdate())
                                                          OR ( A.FL_EXP_CCYY = (SELECT Max(FL_EXP_CCYY)
                                                                                FROM   {IftaSCHEMA_TRANS}.MCS_IF_FL
                                                                                WHERE  CAN = A.CAN
                                                                                       AND FL_NBR = A.FL_NBR
                                                                                       AND FL_EFF_DT <= Getdate()) ) )
                                            ORDER  BY LICENSE_NO ASC,
                                                      EXP_YR DESC,
                                                      ACCOUNT_NBR ASC ";

        /// <summary>
        /// Each MCS_IR_CLIENT row is joined by CAN to the MCS_CLIENT row and to the MCS_BUS_CLIENT
        /// row with the highest UID1 for that CAN. IC is matched on CAN alone, so a CAN with
        /// several MCS_IR_CLIENT rows yields several rows. DISTINCT collapses only rows that are
        /// identical in every selected column. A CAN lacking a row in either client table drops
        /// out, because all joins are inner. The result is sorted by the CarrierAccountNumber
        /// alias, which T-SQL allows in ORDER BY.
        /// </summary>
        private static string T0020_SQL = $@"SELECT DISTINCT IC.ACCOUNT_NBR    AS CarrierAccountNumber,
                                            IC.AC_STAT_IND    AS IrpAccountStatus,
                                            IC.AC_STAT_EFF_DT AS IrpAccStatusDate,
                                            IC.LAST_UPD_TS    AS IrpAccLastUpdatdDate,
                                            MC.USDOT_NBR      AS AccountUsDotNumber,
                                            BC.BUS_NAME       AS AccountName,
                                            BC.DBA_NAME       AS DBA_NAME,
                                            MC.CAN,
                                            MC.LAST_UPD_TS    AS CLIENT_LAST_UPD_TS,
                                            MC.CLIENT_STATUS
                            FROM   {SCHEMA_TRANS}.MCS_CLIENT MC,
                                   {SCHEMA_TRANS}.MCS_IR_CLIENT IC,
                                   {SCHEMA_TRANS}.MCS_BUS_CLIENT BC
                            WHERE  MC.CAN = IC.CAN
                                   AND MC.UID1 = (SELECT Max(UID1)
                                                  FROM   {SCHEMA_TRANS}.MCS_CLIENT
                                                  WHERE  CAN = MC.CAN)
                                   AND MC.CAN = BC.CAN
                                   AND BC.UID1 = (SELECT Max(UID1)
                                                  FROM   {SCHEMA_TRANS}.MCS_BUS_CLIENT
                                                  WHERE  CAN = BC.CAN)
                            ORDER  BY CARRIERACCOUNTNUMBER";


        /// <summary>
        /// Lists fleets from MCS_IR_FL with CMV_FL_TYPE 'I', joined to the highest-UID1 MCS_CLIENT
        /// row and to the MCS_IR_CLIENT row sharing the fleet's ACCOUNT_NBR. A fleet year is kept
        /// only if, for that account and fleet, it is either the latest year among entries not yet
        /// effective, or the latest among entries effective strictly before now. In both cases only
        /// years having an MCS_IR_REG row with a temporary authority or cab card issue date count.
        /// A supplement 0 with status I, P, C or R must also exist for the fleet.
        /// </summary>
        private static string SQL_T0021 = $@"SELECT DISTINCT A.ACCOUNT_NBR         AS CarrierAccountNumber,
                                        A.USDOT_NBR           AS AccountUsDotNumber,
                                        A.FL_NBR              AS FleetNumber,
                                        A.FL_EXP_CCYY         AS FleetExpireYear,
                                        A.FL_EXP_MM           AS FleetExpireMonth,
                                        A.FL_EXP_DAY          AS FleetExpireDay,
                                        A.REGISTRANT_NAME     AS AccountName,
                                        A.FL_DBA_NAME         AS FleetDBAName,
                                        A.FL_STATUS_EFF_DT    AS FleetStatusDate,
                                        A.LAST_UPD_TS         AS FleetUpdateDate,
                                        A.FL_STATUS_IND       AS FleetStatus,
                                        A.FL_EFF_DT           AS FleetEffectiveDate,
                                        A.FL_CARRIER_TYPE_IND AS FLT_TYPE,
                                        MC.CLIENT_STATUS,
                                        MC.LAST_UPD_TS        AS CLIENT_LAST_UPD_TS,
                                        IC.AC_STAT_EFF_DT     AS IrpAccStatusDate,
                                        IC.AC_STAT_IND
                        FROM {SCHEMA_TRANS}.MCS_CLIENT MC,
                             {SCHEMA_TRANS}.MCS_IR_CLIENT IC,
                             {SCHEMA_TRANS}.MCS_IR_FL A
                        WHERE  MC.CAN = IC.CAN
                        AND A.CMV_FL_TYPE = 'I'
                               AND MC.UID1 = (SELECT Max(UID1)
                                              FROM {SCHEMA_TRANS}.MCS_CLIENT
                                              WHERE  CAN = MC.CAN)
                               AND IC.ACCOUNT_NBR = A.ACCOUNT_NBR
                               AND ( A.FL_EXP_CCYY = (SELECT Max(FL2.FL_EXP_CCYY)
                                                      FROM   {SCHEMA_TRANS}.MCS_IR_FL FL2
                                                      WHERE  FL2.ACCOUNT_NBR = A.ACCOUNT_NBR
                                                             AND FL2.FL_NBR = A.FL_NBR
                                                             AND FL2.FL_EFF_DT > Getdate()
                                                             AND EXISTS (SELECT 1
												FROM  {SCHEMA_TRANS}.MCS_IR_REG REG
												WHERE  REG.ACCOUNT_NBR = FL2.ACCOUNT_NBR
													AND REG.FL_NBR = FL2.FL_NBR
													AND REG.FL_EXP_CCYY = FL2.FL_EXP_CCYY
													AND REG.FL_EXP_MM = FL2.FL_EXP_MM
													AND ( REG.TMP_AUTH_ISSUE_DT IS NOT NULL
														OR  REG.CAB_CARD_ISSUE_DT IS NOT NULL  )))
                                      OR A.FL_EXP_CCYY = (SELECT Max(FL2.FL_EXP_CCYY)
                                                          FROM   {SCHEMA_TRANS}.MCS_IR_FL FL2
                                                          WHERE  FL2.ACCOUNT_NBR = A.ACCOUNT_NBR
                                                                 AND fl2.FL_NBR = A.FL_NBR
                                                                 AND fl2.FL_EFF_DT < Getdate()
                                                                 AND EXISTS (SELECT 1
												FROM  {SCHEMA_TRANS}.MCS_IR_REG REG
												WHERE  REG.ACCOUNT_NBR = FL2.ACCOUNT_NBR
													AND REG.FL_NBR = FL2.FL_NBR
													AND REG.FL_EXP_CCYY = FL2.FL_EXP_CCYY
													AND REG.FL_EXP_MM = FL2.FL_EXP_MM
													AND ( REG.TMP_AUTH_ISSUE_DT IS NOT NULL
														OR  REG.CAB_CARD_ISSUE_DT IS NOT NULL  ))) )
                               AND EXISTS (SELECT 1
                                           FROM   {SCHEMA_TRANS}.MCS_IR_SUP C
                                           WHERE  A.ACCOUNT_NBR = C.ACCOUNT_NBR
                                                  AND A.FL_NBR = C.FL_NBR
                                                  AND C.SUP_NBR = 0
                                                  AND C.SUP_STAT_IND IN ( 'I', 'P', 'C', 'R' ))
                                AND (A.FL_EXP_CCYY BETWEEN (Year(Getdate())- {Constants.UtilSettings.BaseLineSuspendedVehicleYear.ToString()}) AND (Year(Getdate()) + {Constants.UtilSettings.BaseLineSuspendedVehicleYear.ToString()}) 
                                     /* AND ( MC.CLIENT_STATUS in ('A','S')
                                            OR IC.AC_STAT_IND IN ( 'P', 'S','A' ) )*/
                                     )
                               
                        ORDER  BY A.ACCOUNT_NBR,
                                  A.FL_NBR,
                                  A.FL_EXP_CCYY
";



        private static string SQL_T0022 =
        $@"SELECT *
                            FROM   (SELECT Row_number()
                                             OVER (
                                               ORDER BY B.ACCOUNT_NBR, B.FL_NBR, B.FL_EXP_CCYY DESC, B.FL_EXP_MM, B.VEH_ID, B.SEQ_NBR, B.REG_ID, VS.FL_EXP_CCYY, VS.FL_EXP_MM, VS.SUP_NBR) AS ROW_NUM_IS,
                                           FL.ACCOUNT_NBR                                            AS CARRIER_ACCT_NBR,
                                           FL.FL_EXP_CCYY                                            AS FLT_EXP_CCYY,
                                           FL.FL_EXP_MM                                              AS FLT_EXP_MM,
                                           FL.FL_EXP_DAY                                             AS FLT_EXP_DAY,
                                           FL.FL_NBR                                                 AS FLT_NBR,
                                           FL.FL_STATUS_IND                                          AS FLEETSTATUS,
                                           FL.FL_STATUS_EFF_DT,
                                           FL.USDOT_NBR                                              AS IRP_CARRIER_ID_NUMBER,
                                           FL.FL_CARRIER_TYPE_IND                                    AS FLT_TYPE,
                                           IC.AC_STAT_IND,
                                           IC.AC_STAT_EFF_DT,
                                           MC.CLIENT_STATUS,
                                           MC.LAST_UPD_TS                                            AS CLIENT_LAST_UPD_TS,
                                           B.REG_ID                                                  AS REG_ID,
                                           A.PLATE_NBR                                               AS LICENSE_PLATE_NUMBER,
                                           A.USDOT_NBR                                               AS SAFETY_CARRIER,
                                           A.UNIT_NBR                                                AS UNIT_NUMBER,
                                           A.OWNER_NAME                                              AS OPERATOR_NAME,
                                           A.TITLE_NBR                                               AS TITLE_NUMBER,
                                           A.TITLE_JUR                                               AS TITLE_JURISDICTION,
                                           A.WGT_GROUP_NBR                                           AS WEIGHT_GROUP_NBR,
                                           A.GROSS_WGT_LBS                                           AS GVW,
                                           A.LAST_UPD_TS                                             AS LAST_UPD_TS,
                                           A.REG_STATUS_CD                                           AS REG_STATUS_CD,
                                           A.REG_EFF_DT                                              AS REG_EFF_DT,
                                           A.TMP_AUTH_NBR                                            AS TEAR_NUMBER,
                                           A.TMP_AUTH_ISSUE_DT                                       AS TEAR_ISSUE_DATE,
                                           A.TMP_AUTH_EFF_DT                                         AS TEAR_EFF_DATE,
                                           A.TMP_AUTH_EXP_DT                                         AS TEAR_EXP_DATE,
                                           A.CAB_CARD_ISSUE_DT                                       AS CAB_CARD_ISSUE_DT,
                                           A.REG_STATUS_DT                                           AS REG_STATUS_DT,
                                           D.VIN_ID                                                  AS VIN,
                                           D.MODEL_CCYY                                              AS MODEL_YEAR,
                                           D.MODEL_MAKE_IND                                          AS MAKE,
                                           D.MODEL_MODEL_IND										 AS MODEL_MODEL_IND,
                                           D.BODY_STYLE_IND                                          AS MTYPE,
                                           D.FUEL_TYPE_IND                                           AS FUEL,
                                           D.UNLADEN_WGT                                             AS UNLADEN_WEIGHT,
                                           D.SEATS                                                   AS SEATS,
                                           D.AXLES                                                   AS NUMBER_OF_AXLES,
                                           D.COMBINED_AXLES                                          AS COMBINED_AXLES,
                                           D.VIN_ID                                                  AS VIN_ID,
                                           B.VEH_ID                                                  AS VEH_ID,
                                           B.SEQ_NBR                                                 AS SEQ_NBR,
                                           B.VEH_STATUS_IND,
                                           B.VEH_SRVC_TS,
                                           VS.SRVC_TYPE_IND                                          AS VEH_SRVC_TYPE,
                                           VS.DELETE_DT,
                                           S.SUP_NBR,
                                           S.SUP_EFF_DT,
                                           S.CREATE_TS                                               AS SUP_CREATE_TS,
                                           S.SUP_TYPE_IND                                            AS SUP_TYPE,
                                           S.SUP_STAT_IND                                            AS SUP_STAT,
                                           S.INVOICE_DT                                              AS INVOICE_DATE,
                                           S.PAYMENT_DT                                              AS PAYMENT_DATE,
                                           S.SESSION_NBR                                             AS TRANSACTION_ID
                                    FROM   {SCHEMA_TRANS}.MCS_IR_REG A,
                                           {SCHEMA_TRANS}.MCS_IR_FL_VEH B,
                                           {SCHEMA_TRANS}.MCS_IR_VEH D,
                                           {SCHEMA_TRANS}.MCS_IR_FL FL,
                                           {SCHEMA_TRANS}.MCS_IR_SUP S,
                                           {SCHEMA_TRANS}.MCS_IR_VEH_SUP VS,
                                           {SCHEMA_TRANS}.MCS_IR_CLIENT IC,
                                           {SCHEMA_TRANS}.MCS_CLIENT MC
                                    WHERE  A.REG_ID = B.REG_ID
                                           AND IC.CAN = MC.CAN
                                           AND MC.UID1 = (SELECT Max(UID1)
                                                          FROM   {SCHEMA_TRANS}.MCS_CLIENT
                                                          WHERE  CAN = MC.CAN)
                                           AND B.ACCOUNT_NBR = IC.ACCOUNT_NBR
                                           AND B.ACCOUNT_NBR = FL.ACCOUNT_NBR
                                           AND B.FL_NBR = FL.FL_NBR
                                           AND B.FL_EXP_CCYY = FL.FL_EXP_CCYY
                                           AND B.FL_EXP_MM = FL.FL_EXP_MM
                                           AND B.VEH_ID = D.VEH_ID
                                           AND B.SEQ_NBR = D.SEQ_NBR
                                           AND B.REG_ID = VS.REG_ID
                                           AND B.VEH_STATUS_IND = 'A'
                                           AND ( ( VS.FL_EXP_CCYY = (SELECT Max(Q.FL_EXP_CCYY)
                                                                     FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH Q,
                                                                           {SCHEMA_TRANS}.MCS_IR_FL F
                                                                     WHERE  VS.ACCOUNT_NBR = Q.ACCOUNT_NBR
                                                                            AND VS.VEH_ID = Q.VEH_ID
                                                                            AND F.ACCOUNT_NBR = Q.ACCOUNT_NBR
                                                                            AND F.FL_NBR = Q.FL_NBR
                                                                            AND F.FL_EXP_CCYY = Q.FL_EXP_CCYY
                                                                            AND F.FL_EXP_MM = Q.FL_EXP_MM
                                                                            AND F.FL_EFF_DT > Getdate()) )
                                                 OR ( VS.FL_EXP_CCYY = (SELECT Max(Q.FL_EXP_CCYY)
                                                                     FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH Q,
                                                                           {SCHEMA_TRANS}.MCS_IR_FL F
                                                                     WHERE  VS.ACCOUNT_NBR = Q.ACCOUNT_NBR
                                                                            AND VS.VEH_ID = Q.VEH_ID
                                                                            AND F.ACCOUNT_NBR = Q.ACCOUNT_NBR
                                                                            AND F.FL_NBR = Q.FL_NBR
                                                                            AND F.FL_EXP_CCYY = Q.FL_EXP_CCYY
                                                                            AND F.FL_EXP_MM = Q.FL_EXP_MM
                                                                            AND F.FL_EFF_DT < Getdate()) ) )
                                           AND S.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                           AND S.FL_NBR = VS.FL_NBR
                                           AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                           AND S.FL_EXP_MM = VS.FL_EXP_MM
                                           AND S.SUP_NBR = VS.SUP_NBR
                                           AND VS.SUP_NBR = (SELECT Max(VSI.SUP_NBR)
                                                             FROM   {SCHEMA_TRANS}.MCS_IR_SUP SI,
                                                                    {SCHEMA_TRANS}.MCS_IR_VEH_SUP VSI,
                                                                    {SCHEMA_TRANS}.MCS_IR_REG R2 
                                                             WHERE  VSI.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                                    AND VSI.FL_NBR = VS.FL_NBR
                                                                    AND VSI.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                                                    AND VSI.FL_EXP_MM = VS.FL_EXP_MM
                                                                    AND VSI.VEH_ID = VS.VEH_ID
                                                                    AND VSI.ACCOUNT_NBR = SI.ACCOUNT_NBR
                                                                    AND VSI.FL_NBR = SI.FL_NBR
                                                                    AND VSI.FL_EXP_CCYY = SI.FL_EXP_CCYY
                                                                    AND VSI.FL_EXP_MM = SI.FL_EXP_MM
                                                                    AND VSI.SUP_NBR = SI.SUP_NBR
                                                                    AND VSI.REG_ID = R2.REG_ID
                                                                    AND (R2.TMP_AUTH_ISSUE_DT IS NOT NULL OR R2.CAB_CARD_ISSUE_DT IS NOT NULL)
                                                                    AND SI.SUP_STAT_IND IN ( 'I', 'P', 'C', 'R' )
                                                                    AND SI.SUP_TYPE_IND <> 'AUD')
                                           AND S.SUP_STAT_IND IN ( 'I', 'P', 'C', 'R' )
                                           AND ( ( A.PLATE_NBR <> ''
                                                   AND A.CAB_CARD_ISSUE_DT IS NOT NULL )
                                                  OR (A.TMP_AUTH_NBR <> ''
                                                       AND A.TMP_AUTH_ISSUE_DT IS NOT NULL ) )
                                           AND FL.CMV_FL_TYPE IN ('I')
                                           AND D.BODY_STYLE_IND IN ({StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray())}, {StringUtil.getCommaSeparatedStringFromArray(Constants.TrailerFleetBodyTypes.ToArray())})
                                           AND S.SUP_TYPE_IND NOT IN ( 'AUD' )
                                           AND (A.FL_EXP_CCYY BETWEEN ( Year(Getdate()) - {Constants.UtilSettings.BaseLineSuspendedVehicleYear.ToString()} ) AND ( Year(Getdate()) + {Constants.UtilSettings.BaseLineSuspendedVehicleYear.ToString()} ) 
                                                /*AND (MC.CLIENT_STATUS in ('S','A') OR IC.AC_STAT_IND IN ('A','P','S') OR A.REG_STATUS_CD in ('ACT','SUS'))*/
                                                )) X
                            WHERE  ROW_NUM_IS BETWEEN @LOWERLIMIT AND @UPPERLIMIT
                            ORDER  BY X.CARRIER_ACCT_NBR,
                                      X.FLT_NBR,
                                      X.FLT_EXP_CCYY,
                                      X.VEH_ID ASC ";


        /// <summary>
        /// Differs from SQL_T0022 in four ways. The fleet type comes from
        /// Constants.CMV_FLEET_TYPES.INTRASTATE, quoted as a literal, instead of the literal 'I'.
        /// Fleets whose FL_CARRIER_TYPE_IND equals the Foreign_Power_Fleet constant are excluded; a
        /// NULL carrier type also drops out, because NULL != 'x' is not true. The query also
        /// returns the fleet's REGISTRANT_NAME, FL_DBA_NAME and a nine-character zero-padded TIN as
        /// LICENSE_NO. It does not select SESSION_NBR.
        /// </summary>
        private static string SQL_T0028 =
        $@"SELECT *
                            FROM   (SELECT Row_number()
                                             OVER (
                                               ORDER BY B.ACCOUNT_NBR, B.FL_NBR, B.FL_EXP_CCYY DESC, B.FL_EXP_MM, B.VEH_ID, B.SEQ_NBR, B.REG_ID, VS.FL_EXP_CCYY, VS.FL_EXP_MM, VS.SUP_NBR) AS ROW_NUM_IS,
                                           FL.ACCOUNT_NBR                                            AS CARRIER_ACCT_NBR,
                                           FL.FL_EXP_CCYY                                            AS FLT_EXP_CCYY,
                                           FL.FL_EXP_MM                                              AS FLT_EXP_MM,
                                           FL.FL_EXP_DAY                                             AS FLT_EXP_DAY,
                                           FL.FL_NBR                                                 AS FLT_NBR,
                                           FL.FL_STATUS_IND                                          AS FLEETSTATUS,
                                           FL.FL_STATUS_EFF_DT,
                                           FL.USDOT_NBR                                              AS IRP_CARRIER_ID_NUMBER,
                                           FL.FL_CARRIER_TYPE_IND                                    AS FLT_TYPE,
                                           IC.AC_STAT_IND,
                                           IC.AC_STAT_EFF_DT,
                                           MC.CLIENT_STATUS,
                                           MC.LAST_UPD_TS                                            AS CLIENT_LAST_UPD_TS,
                                           B.REG_ID                                                  AS REG_ID,
                                           A.PLATE_NBR                                               AS LICENSE_PLATE_NUMBER,
                                           A.USDOT_NBR                                               AS SAFETY_CARRIER,
                                           A.UNIT_NBR                                                AS UNIT_NUMBER,
                                           A.OWNER_NAME                                              AS OPERATOR_NAME,
                                           A.TITLE_NBR                                               AS TITLE_NUMBER,
                                           A.TITLE_JUR                                               AS TITLE_JURISDICTION,
                                           A.WGT_GROUP_NBR                                           AS WEIGHT_GROUP_NBR,
                                           A.GROSS_WGT_LBS                                           AS GVW,
                                           A.LAST_UPD_TS                                             AS LAST_UPD_TS,
                                           A.REG_STATUS_CD                                           AS REG_STATUS_CD,
                                           A.REG_EFF_DT                                              AS REG_EFF_DT,
                                           A.TMP_AUTH_NBR                                            AS TEAR_NUMBER,
                                           A.TMP_AUTH_ISSUE_DT                                       AS TEAR_ISSUE_DATE,
                                           A.TMP_AUTH_EFF_DT                                         AS TEAR_EFF_DATE,
                                           A.TMP_AUTH_EXP_DT                                         AS TEAR_EXP_DATE,
                                           A.CAB_CARD_ISSUE_DT                                       AS CAB_CARD_ISSUE_DT,
                                           A.REG_STATUS_DT                                           AS REG_STATUS_DT,
                                           D.VIN_ID                                                  AS VIN,
                                           D.MODEL_CCYY                                              AS MODEL_YEAR,
                                           D.MODEL_MAKE_IND                                          AS MAKE,
                                           D.MODEL_MODEL_IND										 AS MODEL_MODEL_IND,
                                           D.BODY_STYLE_IND                                          AS MTYPE,
                                           D.FUEL_TYPE_IND                                           AS FUEL,
                                           D.UNLADEN_WGT                                             AS UNLADEN_WEIGHT,
                                           D.SEATS                                                   AS SEATS,
                                           D.AXLES                                                   AS NUMBER_OF_AXLES,
                                           D.COMBINED_AXLES                                          AS COMBINED_AXLES,
                                           D.VIN_ID                                                  AS VIN_ID,
                                           B.VEH_ID                                                  AS VEH_ID,
                                           B.SEQ_NBR                                                 AS SEQ_NBR,
                                           B.VEH_STATUS_IND,
                                           B.VEH_SRVC_TS,
                                           VS.SRVC_TYPE_IND                                          AS VEH_SRVC_TYPE,
                                           VS.DELETE_DT,
                                           S.SUP_NBR,
                                           S.SUP_EFF_DT,
                                           S.CREATE_TS                                               AS SUP_CREATE_TS,
                                           S.SUP_TYPE_IND                                            AS SUP_TYPE,
                                           S.SUP_STAT_IND                                            AS SUP_STAT,
                                           S.INVOICE_DT                                              AS INVOICE_DATE,
                                           S.PAYMENT_DT                                              AS PAYMENT_DATE,
                                           FL.REGISTRANT_NAME                                        AS AccountName,
                                           FL.FL_DBA_NAME                                            AS FleetDBA,
                                           RIGHT('000000000' + CONVERT(VARCHAR, FL.TIN), 9)          AS LICENSE_NO
                                    FROM   {SCHEMA_TRANS}.MCS_IR_REG A,
                                           {SCHEMA_TRANS}.MCS_IR_FL_VEH B,
                                           {SCHEMA_TRANS}.MCS_IR_VEH D,
                                           {SCHEMA_TRANS}.MCS_IR_FL FL,
                                           {SCHEMA_TRANS}.MCS_IR_SUP S,
                                           {SCHEMA_TRANS}.MCS_IR_VEH_SUP VS,
                                           {SCHEMA_TRANS}.MCS_IR_CLIENT IC,
                                           {SCHEMA_TRANS}.MCS_CLIENT MC
                                    WHERE  A.REG_ID = B.REG_ID
                                           AND IC.CAN = MC.CAN
                                           AND MC.UID1 = (SELECT Max(UID1)
                                                          FROM   {SCHEMA_TRANS}.MCS_CLIENT
                                                          WHERE  CAN = MC.CAN)
                                           AND B.ACCOUNT_NBR = IC.ACCOUNT_NBR
                                           AND B.ACCOUNT_NBR = FL.ACCOUNT_NBR
                                           AND B.FL_NBR = FL.FL_NBR
                                           AND B.FL_EXP_CCYY = FL.FL_EXP_CCYY
                                           AND B.FL_EXP_MM = FL.FL_EXP_MM
                                           AND B.VEH_ID = D.VEH_ID
                                           AND B.SEQ_NBR = D.SEQ_NBR
                                           AND B.REG_ID = VS.REG_ID
                                           AND B.VEH_STATUS_IND = 'A'
                                           AND ( ( VS.FL_EXP_CCYY = (SELECT Max(Q.FL_EXP_CCYY)
                                                                     FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH Q,
                                                                           {SCHEMA_TRANS}.MCS_IR_FL F
                                                                     WHERE  VS.ACCOUNT_NBR = Q.ACCOUNT_NBR
                                                                            AND VS.VEH_ID = Q.VEH_ID
                                                                            AND F.ACCOUNT_NBR = Q.ACCOUNT_NBR
                                                                            AND F.FL_NBR = Q.FL_NBR
                                                                            AND F.FL_EXP_CCYY = Q.FL_EXP_CCYY
                                                                            AND F.FL_EXP_MM = Q.FL_EXP_MM
                                                                            AND F.FL_EFF_DT > Getdate()) )
                                                 OR ( VS.FL_EXP_CCYY = (SELECT Max(Q.FL_EXP_CCYY)
                                                                     FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH Q,
                                                                           {SCHEMA_TRANS}.MCS_IR_FL F
                                                                     WHERE  VS.ACCOUNT_NBR = Q.ACCOUNT_NBR
                                                                            AND VS.VEH_ID = Q.VEH_ID
                                                                            AND F.ACCOUNT_NBR = Q.ACCOUNT_NBR
                                                                            AND F.FL_NBR = Q.FL_NBR
                                                                            AND F.FL_EXP_CCYY = Q.FL_EXP_CCYY
                                                                            AND F.FL_EXP_MM = Q.FL_EXP_MM
                                                                            AND F.FL_EFF_DT < Getdate()) ) )
                                           AND S.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                           AND S.FL_NBR = VS.FL_NBR
                                           AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                           AND S.FL_EXP_MM = VS.FL_EXP_MM
                                           AND S.SUP_NBR = VS.SUP_NBR
                                           AND VS.SUP_NBR = (SELECT Max(VSI.SUP_NBR)
                                                             FROM   {SCHEMA_TRANS}.MCS_IR_SUP SI,
                                                                    {SCHEMA_TRANS}.MCS_IR_VEH_SUP VSI,
                                                                    {SCHEMA_TRANS}.MCS_IR_REG R2 
                                                             WHERE  VSI.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                                                    AND VSI.FL_NBR = VS.FL_NBR
                                                                    AND VSI.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                                                    AND VSI.FL_EXP_MM = VS.FL_EXP_MM
                                                                    AND VSI.VEH_ID = VS.VEH_ID
                                                                    AND VSI.ACCOUNT_NBR = SI.ACCOUNT_NBR
                                                                    AND VSI.FL_NBR = SI.FL_NBR
                                                                    AND VSI.FL_EXP_CCYY = SI.FL_EXP_CCYY
                                                                    AND VSI.FL_EXP_MM = SI.FL_EXP_MM
                                                                    AND VSI.SUP_NBR = SI.SUP_NBR
                                                                    AND VSI.REG_ID = R2.REG_ID
                                                                    AND (R2.TMP_AUTH_ISSUE_DT IS NOT NULL OR R2.CAB_CARD_ISSUE_DT IS NOT NULL)
                                                                    AND SI.SUP_STAT_IND IN ( 'I', 'P', 'C', 'R' )
                                                                    AND SI.SUP_TYPE_IND <> 'AUD')
                                           AND S.SUP_STAT_IND IN ( 'I', 'P', 'C', 'R' )
                                           AND ( ( A.PLATE_NBR <> ''
                                                   AND A.CAB_CARD_ISSUE_DT IS NOT NULL )
                                                  OR (A.TMP_AUTH_NBR <> ''
                                                       AND A.TMP_AUTH_ISSUE_DT IS NOT NULL ) )
                                            AND FL.CMV_FL_TYPE IN ('{Constants.CMV_FLEET_TYPES.INTRASTATE}')
                                            AND FL.FL_CARRIER_TYPE_IND != ('{Constants.CMVFleetTypes.Foreign_Power_Fleet}')
                                           AND D.BODY_STYLE_IND IN ({StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray())}, {StringUtil.getCommaSeparatedStringFromArray(Constants.TrailerFleetBodyTypes.ToArray())})
                                           AND S.SUP_TYPE_IND NOT IN ( 'AUD' )
                                           AND (A.FL_EXP_CCYY BETWEEN ( Year(Getdate()) - { Constants.UtilSettings.BaseLineSuspendedVehicleYear.ToString()} ) AND ( Year(Getdate()) + { Constants.UtilSettings.BaseLineSuspendedVehicleYear.ToString()} ) 
                                                 /*AND (MC.CLIENT_STATUS in ('S','A') OR IC.AC_STAT_IND IN ('A','P','S') OR A.REG_STATUS_CD in ('ACT','SUS'))*/
                                                 OR (A.FL_EXP_CCYY > (Year(Getdate()) + 1) AND FL_CARRIER_TYPE_IND in ('{Constants.CMVFleetTypes.Rental_Trailer_Fleet}','{Constants.CMVFleetTypes.Permanent_Trailer_Fleet}','{Constants.CMVFleetTypes.Logo_Fleet_Type}'))) ) X
                            WHERE  ROW_NUM_IS BETWEEN @LOWERLIMIT AND @UPPERLIMIT
                            ORDER  BY X.CARRIER_ACCT_NBR,
                                      X.FLT_NBR,
                                      X.FLT_EXP_CCYY,
                                      X.VEH_ID ASC ";

        private static string CHECKVEHICLESTATUS = $@"SELECT 'OOS',
        COALESCE(REG_STATUS_DT, last_upd_ts)
        FROM   {SCHEMA_TRANS}.MCS_IR_REG R
            WHERE  REG_STATUS_CD IN ('SUS', 'SUP')
            AND REG_ID = (SELECT Max(REG_ID)
                     FROM   {SCHEMA_TRANS}.MCS_IR_REG RI
                     WHERE  RI.VEH_ID = R.VEH_ID)
            AND R.USDOT_NBR = @USDOT_NBR";

        private static string clientAddress = $@"SELECT ADDR_TYPE AS AddressType, 
		ADDR_LINE1 AS Address1 , 
		ADDR_LINE2 AS Address2, 
		CITY AS City , 
		JUR AS Juris, 
		ZIP AS Zip, 
		CNTY AS CountyCode, 
		COUNTRY   
	    FROM  {SCHEMA_TRANS}.MCS_CLIENT_ADDR A  
	    WHERE A.ADDR_TYPE IN ('P', 'M') 
	       AND A.UID1 = (SELECT MAX(UID1) FROM  {SCHEMA_TRANS}.MCS_CLIENT_ADDR 
	    		WHERE ADDR_TYPE=A.ADDR_TYPE  
	    		AND CAN= A.CAN )  
	    AND A.CAN= @ACCOUNT_NBR";
        private static string T0021Address = $@"SELECT ADDR.ADDR_TYPE_IND              AS AddressType,
       ADDR.ADDR_LINE1                 AS Address1,
       ADDR.ADDR_LINE2                 AS Address2,
       ADDR.CITY                       AS City,
       ADDR.CNTY_CD                    AS CountyCode,
       ADDR.JUR                        AS Juris,
       ADDR.ZIP                        AS Zip,
       ADDR.COUNTRY                    AS COUNTRY,
       (SELECT TOP 1 CNTY_NAME
        FROM   {SCHEMA_CD}.CD_COUNTY
        WHERE  CNTY_ABBR = ADDR.CNTY_CD ) AS CountyDesc
FROM   {SCHEMA_TRANS}.MCS_FL_ADDR ADDR
WHERE  ADDR.CAN = @ACCOUNT_NBR
       AND ADDR.FL_NBR = @FL_NBR
       AND ADDR.FL_EXP_CCYY = @FL_EXP_CCYY
       AND ADDR.ADDR_TYPE_IND IN ( 'P', 'M' )
       AND ADDR.APP_TYPE_IND = @APP_TYPE_IND
       AND ADDR.ADDR_SRVC_TS = (SELECT Max(ADDR_SRVC_TS)
                                FROM   {SCHEMA_TRANS}.MCS_FL_ADDR
                                WHERE  CAN = ADDR.CAN
                                       AND FL_NBR = ADDR.FL_NBR
                                       AND FL_EXP_CCYY = ADDR.FL_EXP_CCYY
                                       AND FL_EXP_MM = ADDR.FL_EXP_MM
                                       AND APP_TYPE_IND = @APP_TYPE_IND
                                       AND ADDR_TYPE_IND = ADDR.ADDR_TYPE_IND)";

        #endregion SQL String

        #region T0019

        /// <summary>
        /// Runs T0019_SQL with no parameters and maps each row onto a new DTO by column alias, so
        /// renaming an alias in the SQL requires changing the matching string here. Only
        /// DbException is caught and rewrapped as DaoException after a fatal log. Any other
        /// exception leaves unwrapped, though finally still releases what was opened. A query with
        /// no matching rows returns an empty list rather than null.
        /// </summary>
        public List<CViewXMLBaseLineDto> getT0019Records()
        {
            // Entry and exit are logged at debug level; the exit line appears only when the method
            // returns normally, because the catch block rethrows.
            logger.debug("Entering CViewXMLBaseLineDaoSql.getT0019Records()");
            List<CViewXMLBaseLineDto> list = new List<CViewXMLBaseLineDto>();
            // Declared outside try so that finally can release whichever of the three were created
            // before a failure.
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, T0019_SQL);
                // Rows pass only with FL_STATUS_IND A, C or R and a CLIENT_APP_TYPE containing F.
                // The expiry year must lie within one year of the current year Y (Y-1 through Y+1)
                // unless the status is R. Per CAN and FL_NBR, a row survives if its year equals
                // the latest year among entries not yet effective, or the latest among those
                // effective at or before now. So a fleet can appear twice, for example an
                // effective year Y and a pending year Y+1. Rows come sorted by LICENSE_NO, newest
                // year first, then CAN.
                reader = command.ExecuteReader();
                // Read advances the forward-only reader one row at a time. Each pass creates a
                // fresh DTO, so no values carry over from the previous row.
                while (reader.Read())
                {
                    CViewXMLBaseLineDto dto = new CViewXMLBaseLineDto();
                    // The ACCOUNT_NBR alias is A.CAN renamed in the SQL, so the DTO's CAN holds
                    // the fleet's CAN, not an IRP account number.
                    dto.CAN = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                    dto.Usdot = _daoImpl.getIntValue(reader, "CARRIER_ID");
                    dto.FleetStatusEffDt = _daoImpl.getDateTimeValue(reader, "STATUS_EFF_DT");
                    dto.IFTAStatusCode = _daoImpl.getStringValue(reader, "STATUS_CODE");
                    dto.IFTAIssueDate = _daoImpl.getDateTimeValue(reader, "ISSUE_DT");
                    // LICENSE_NO is the zero-padded text built in T0019_SQL, but it is stored here
                    // through getIntValue. Whatever the DTO keeps is therefore a number without
                    // the padding's leading zeros.
                    dto.IFTALicenseNo = _daoImpl.getIntValue(reader, "LICENSE_NO");
                    dto.FleetNumber = _daoImpl.getIntValue(reader, "FL_NBR");
                    dto.FleetExpCCYY = _daoImpl.getShortValue(reader, "EXP_YR");
                    dto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "UPDATED_DT");
                    dto.AccountName = _daoImpl.getStringValue(reader, "ACCOUNTNAME");
                    dto.FleetDBA = _daoImpl.getStringValue(reader, "FLDBANAME");
                    dto.ClientStatus = _daoImpl.getStringValue(reader, "CLIENT_STATUS");
                    dto.ClientLastUpdts = _daoImpl.getDateTimeValue(reader, "CLIENT_LAST_UPD_TS");
                    // SUP_STAT_IND comes from the supplement 0 row the query joins for the same
                    // CAN and expiry year.
                    dto.SupStatusInd = _daoImpl.getStringValue(reader, "SUP_STAT_IND");
                    list.Add(dto);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CViewXMLBaseLineDaoSql.getT0019Records():" + ex.Message);
                // The original DbException is kept as the inner exception, so callers catching
                // DaoException still reach the database error details.
                throw new DaoException("Exception in CViewXMLBaseLineDaoSql.getT0019Records():" + ex.Message, ex);
            }
            finally
            {
                // Runs whether the loop finished or an exception left the try block. Each object
                // is released only if it was created, so a failure inside getDatabaseConnection
                // leaves all three null and nothing here is touched.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                // No connection outlives a call; every method gets its own from
                // getDatabaseConnection and closes it before returning.
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting CViewXMLBaseLineDaoSql.getT0019Records()");
            return list;
        }
        #endregion

        #region T0020
        /// <summary>
        /// Same read, map and release pattern as getT0019Records, over T0020_SQL with no
        /// parameters. Each DTO receives account, client and business-name fields only; the fleet
        /// and vehicle properties are left unassigned.
        /// </summary>
        public List<CViewXMLBaseLineDto> getT0020Records()
        {
            logger.debug("Entering CViewXMLBaseLineDaoSql.getT0020Records()");
            List<CViewXMLBaseLineDto> list = new List<CViewXMLBaseLineDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, T0020_SQL);
                reader = command.ExecuteReader();
                // One DTO is added per row T0020_SQL returns after DISTINCT, so a CAN appears more
                // than once when its MCS_IR_CLIENT rows differ in any selected column.
                while (reader.Read())
                {
                    CViewXMLBaseLineDto dto = new CViewXMLBaseLineDto();
                    // CarrierAccountNo is read as a string from IC.ACCOUNT_NBR, while CAN on the
                    // same row is read as an int from MC.CAN; the two come from different columns.
                    dto.CarrierAccountNo = _daoImpl.getStringValue(reader, "CarrierAccountNumber");
                    dto.IrpAccountStatus = _daoImpl.getStringValue(reader, "IrpAccountStatus");
                    dto.AccountStatusEffDt = _daoImpl.getDateTimeValue(reader, "IrpAccStatusDate");
                    dto.IrpAccountLastUpdDate = _daoImpl.getDateTimeValue(reader, "IrpAccLastUpdatdDate");
                    dto.AccountUsdotNo = _daoImpl.getIntValue(reader, "AccountUsDotNumber");
                    dto.AccountName = _daoImpl.getStringValue(reader, "AccountName");
                    dto.ClientStatus = _daoImpl.getStringValue(reader, "CLIENT_STATUS");
                    dto.ClientLastUpdts = _daoImpl.getDateTimeValue(reader, "CLIENT_LAST_UPD_TS");
                    dto.CAN = _daoImpl.getIntValue(reader, "CAN");
                    // DBA_NAME comes from the highest-UID1 MCS_BUS_CLIENT row for the CAN, not
                    // from any fleet record.
                    dto.DBAName = _daoImpl.getStringValue(reader, "DBA_NAME");
                    list.Add(dto);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CViewXMLBaseLineDaoSql.getT0020Records():" + ex.Message);
                // The rethrown DaoException wraps the original database error as its inner
                // exception.
                throw new DaoException("Exception in CViewXMLBaseLineDaoSql.getT0020Records():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting CViewXMLBaseLineDaoSql.getT0020Records()");
            return list;
        }

        #endregion

        #region T0021
        /// <summary>
        /// Reads SQL_T0021 in full into memory, one DTO per account, fleet and expiry year that
        /// passed the query's filters, in account, fleet and ascending-year order. Like
        /// getT0019Records and getT0020Records, it takes no arguments and does no paging.
        /// </summary>
        public List<CViewXMLBaseLineDto> getT0021Records()
        {
            logger.debug("Entering CViewXMLBaseLineDaoSql.getT0021Records()");
            List<CViewXMLBaseLineDto> list = new List<CViewXMLBaseLineDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            string sql = SQL_T0021;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                // The expiry year must also fall within BaseLineSuspendedVehicleYear years of the
                // current year on either side. With a setting of 2 and current year Y, years Y-2
                // through Y+2 pass. The setting is read once, when SQL_T0021 is initialized, so
                // changing it afterwards does not alter this query.
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    CViewXMLBaseLineDto dto = new CViewXMLBaseLineDto();
                    dto.CarrierAccountNo = _daoImpl.getStringValue(reader, "CarrierAccountNumber");
                    dto.AccountUsdotNo = _daoImpl.getIntValue(reader, "AccountUsDotNumber");
                    dto.ClientStatus = _daoImpl.getStringValue(reader, "CLIENT_STATUS");
                    dto.ClientLastUpdts = _daoImpl.getDateTimeValue(reader, "CLIENT_LAST_UPD_TS");
                    // IrpAccountStatus is read here from the unaliased AC_STAT_IND column, while
                    // getT0020Records fills the same property from the IrpAccountStatus alias; the
                    // names must match each query's own SELECT list.
                    dto.IrpAccountStatus = _daoImpl.getStringValue(reader, "AC_STAT_IND");
                    dto.AccountStatusEffDt = _daoImpl.getDateTimeValue(reader, "IrpAccStatusDate");
                    dto.FleetStatus = _daoImpl.getStringValue(reader, "FleetStatus");
                    dto.FleetNumber = _daoImpl.getIntValue(reader, "FleetNumber");
                    // Expiry year, month and day arrive as three separate shorts; nothing here
                    // combines them into a date.
                    dto.FleetExpCCYY = _daoImpl.getShortValue(reader, "FleetExpireYear");
                    dto.FleetExpMM = _daoImpl.getShortValue(reader, "FleetExpireMonth");
                    dto.FleetExpDay = _daoImpl.getShortValue(reader, "FleetExpireDay");
                    dto.AccountName = _daoImpl.getStringValue(reader, "AccountName");
                    dto.FleetDBA = _daoImpl.getStringValue(reader, "FleetDBAName");
                    dto.FleetStatusEffDt = _daoImpl.getDateTimeValue(reader, "FleetStatusDate");
                    dto.FleetUpdateDate = _daoImpl.getDateTimeValue(reader, "FleetUpdateDate");
                    dto.FleetEffDate = _daoImpl.getDateTimeValue(reader, "FleetEffectiveDate");
                    // FLT_TYPE is the fleet's FL_CARRIER_TYPE_IND under its alias.
                    dto.FleetType = _daoImpl.getStringValue(reader, "FLT_TYPE");

                    list.Add(dto);
                }
            }
            catch (DbException ex)
            {
                // Logged as fatal with the database message, then rethrown as DaoException with
                // the original as inner exception.
                logger.fatal("Exception in CViewXMLBaseLineDaoSql.getT0021Records():" + ex.Message);
                throw new DaoException("Exception in CViewXMLBaseLineDaoSql.getT0021Records():" + ex.Message, ex);
            }
            finally
            {
                // Each object is released only if it was created before the failure or return.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting CViewXMLBaseLineDaoSql.getT0021Records()");
            return list;
        }

        #endregion

        #region T0022

        /// <summary>
        /// Returns one window of the SQL_T0022 result: rows whose ROW_NUMBER lies between
        /// fromRowIndex and toRowIndex inclusive, numbered from 1. The method keeps no cursor, so a
        /// caller pages by calling again with the next range. An empty list comes back once the
        /// range starts past the last row. Each call reruns the full inner query, so rows added or
        /// removed between calls can shift which rows later windows contain.
        /// </summary>
        public List<CViewXMLBaseLineDto> getT0022Records(int fromRowIndex, int toRowIndex)
        {
            logger.debug("Entering CViewXMLBaseLineDaoSql.getT0022Records()");
            List<CViewXMLBaseLineDto> list = new List<CViewXMLBaseLineDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // VS is limited to the vehicle's latest expiry year among fleets not yet effective
                // or among fleets effective before now. It is also limited to the highest SUP_NBR
                // whose registration has an issue date, whose status is I, P, C or R, and whose
                // type isn't AUD. A registration must show either a non-empty plate with a cab
                // card issue date, or a non-empty temporary authority number with its issue date.
                // A NULL plate fails, because NULL <> '' is not true. The registration's expiry
                // year must lie within BaseLineSuspendedVehicleYear years of now.
                command = _daoImpl.CreateIDbCommand(connection, SQL_T0022);

                // The array size must equal the number of parameters filled below, and each name
                // must match a placeholder in the SQL text.
                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(command, 2);
                int i = 0;
                // ROW_NUMBER starts at 1 and BETWEEN includes both ends, so fromRowIndex 1 and
                // toRowIndex 500 return rows 1 through 500 and the next window starts at 501. A
                // fromRowIndex greater than toRowIndex returns an empty list.
                _daoImpl.PopulateIDbDataParameter(dataParameter[i++], "LOWERLIMIT", fromRowIndex);
                _daoImpl.PopulateIDbDataParameter(dataParameter[i++], "UPPERLIMIT", toRowIndex);
                _daoImpl.AddRange(command, dataParameter);

                // Page membership follows the window ordering, which sorts FL_EXP_CCYY descending.
                // The outer ORDER BY then re-sorts only the rows inside the page by account,
                // fleet, ascending expiry year and VEH_ID. A row's page is therefore fixed by the
                // first order, and its position within the page by the second.
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    CViewXMLBaseLineDto dto = new CViewXMLBaseLineDto();
                    // IrpAccountNumber takes FL.ACCOUNT_NBR as an int, whereas getT0021Records
                    // stores the account number as a string in CarrierAccountNo.
                    dto.IrpAccountNumber = _daoImpl.getIntValue(reader, "CARRIER_ACCT_NBR");
                    dto.FleetExpCCYY = _daoImpl.getShortValue(reader, "FLT_EXP_CCYY");
                    dto.FleetExpMM = _daoImpl.getShortValue(reader, "FLT_EXP_MM");
                    dto.FleetExpDay = _daoImpl.getShortValue(reader, "FLT_EXP_DAY");
                    dto.FleetNumber = _daoImpl.getIntValue(reader, "FLT_NBR");
                    // IRP_CARRIER_ID_NUMBER is the fleet's USDOT_NBR. It is read twice, as text
                    // into IrpCarrierIDNumber and as an int into Usdot a few lines below.
                    dto.IrpCarrierIDNumber = _daoImpl.getStringValue(reader, "IRP_CARRIER_ID_NUMBER");
                    dto.VehId = _daoImpl.getIntValue(reader, "VEH_ID");
                    dto.IrpAccountStatus = _daoImpl.getStringValue(reader, "AC_STAT_IND");
                    dto.FleetStatus = _daoImpl.getStringValue(reader, "FLEETSTATUS");
                    dto.ClientStatus = _daoImpl.getStringValue(reader, "CLIENT_STATUS");
                    dto.PlateNbr = _daoImpl.getStringValue(reader, "LICENSE_PLATE_NUMBER");
                    dto.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NUMBER");
                    // OPERATOR_NAME is the registration's OWNER_NAME under its alias, stored in
                    // LessorNm.
                    dto.LessorNm = _daoImpl.getStringValue(reader, "OPERATOR_NAME");
                    dto.Usdot = _daoImpl.getIntValue(reader, "IRP_CARRIER_ID_NUMBER");

                    dto.TitleNo = _daoImpl.getStringValue(reader, "TITLE_NUMBER");
                    dto.TitleJur = _daoImpl.getStringValue(reader, "TITLE_JURISDICTION");
                    dto.WgtGrpNo = _daoImpl.getShortValue(reader, "WEIGHT_GROUP_NBR");
                    // GVW is the registration's GROSS_WGT_LBS, so the value is in pounds as
                    // stored.
                    dto.GrossWgtQ = _daoImpl.getIntValue(reader, "GVW");
                    dto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                    dto.RegStatusCode = _daoImpl.getStringValue(reader, "REG_STATUS_CD");
                    dto.RegEffDt = _daoImpl.getDateTimeValue(reader, "REG_EFF_DT");

                    dto.VIN = _daoImpl.getStringValue(reader, "VIN");
                    dto.ModelCCYY = _daoImpl.getStringValue(reader, "MODEL_YEAR");
                    dto.ModelmakeInd = _daoImpl.getStringValue(reader, "MAKE");
                    dto.BodyStyle = _daoImpl.getStringValue(reader, "MTYPE");
                    dto.FuelTypeInd = _daoImpl.getStringValue(reader, "FUEL");
                    dto.UnladenWeight = _daoImpl.getIntValue(reader, "UNLADEN_WEIGHT");
                    dto.Axles = _daoImpl.getShortValue(reader, "NUMBER_OF_AXLES");
                    dto.CombinedAxles = _daoImpl.getShortValue(reader, "COMBINED_AXLES");
                    dto.NoOfSeats = _daoImpl.getShortValue(reader, "SEATS");

                    dto.FleetVehicleStatus = _daoImpl.getStringValue(reader, "VEH_STATUS_IND");
                    dto.ClientLastUpdts = _daoImpl.getDateTimeValue(reader, "CLIENT_LAST_UPD_TS");
                    dto.AccountStatusEffDt = _daoImpl.getDateTimeValue(reader, "AC_STAT_EFF_DT");
                    dto.FleetStatusEffDt = _daoImpl.getDateTimeValue(reader, "FL_STATUS_EFF_DT");
                    // SAFETY_CARRIER is the registration's own USDOT_NBR, which can differ from
                    // the fleet-level number read into Usdot above.
                    dto.SafetyCarrier = _daoImpl.getIntValue(reader, "SAFETY_CARRIER");
                    dto.WgtGrpNo = _daoImpl.getShortValue(reader, "WEIGHT_GROUP_NBR");
                    // DELETE_DT comes from the vehicle supplement row picked by the highest
                    // qualifying SUP_NBR.
                    dto.VehDeletedDate = _daoImpl.getDateTimeValue(reader, "DELETE_DT");
                    dto.SuppNbr = _daoImpl.getIntValue(reader, "SUP_NBR");
                    // RegistrationDate takes the supplement's SUP_EFF_DT; the registration's
                    // REG_EFF_DT is stored separately in RegEffDt.
                    dto.RegistrationDate = _daoImpl.getDateTimeValue(reader, "SUP_EFF_DT");
                    dto.ServiceTypeI = _daoImpl.getStringValue(reader, "VEH_SRVC_TYPE");
                    dto.SupCreateTs = _daoImpl.getDateTimeValue(reader, "SUP_CREATE_TS");
                    dto.SuppTypeI = _daoImpl.getStringValue(reader, "SUP_TYPE");
                    dto.SupStatusInd = _daoImpl.getStringValue(reader, "SUP_STAT");
                    dto.Invoicedate = _daoImpl.getDateTimeValue(reader, "INVOICE_DATE");

                    dto.Model = _daoImpl.getStringValue(reader, "MODEL_MODEL_IND");

                    dto.PaymentDate = _daoImpl.getDateTimeValue(reader, "PAYMENT_DATE");
                    // The TEAR_* aliases carry the registration's TMP_AUTH_* columns: number,
                    // issue, effective and expiry dates.
                    dto.TearNo = _daoImpl.getStringValue(reader, "TEAR_NUMBER");
                    dto.TAEffectivedate = _daoImpl.getDateTimeValue(reader, "TEAR_EFF_DATE");
                    dto.TAIssueDt = _daoImpl.getDateTimeValue(reader, "TEAR_ISSUE_DATE");
                    dto.TAExpiredate = _daoImpl.getDateTimeValue(reader, "TEAR_EXP_DATE");
                    dto.CabCardIssueDt = _daoImpl.getDateTimeValue(reader, "CAB_CARD_ISSUE_DT");
                    dto.FleetType = _daoImpl.getStringValue(reader, "FLT_TYPE");
                    // TRANSACTION_ID is S.SESSION_NBR. getT0028Records does not map it, because
                    // SQL_T0028 does not select that column.
                    dto.TransactionID = _daoImpl.getIntValue(reader, "TRANSACTION_ID");
                    list.Add(dto);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CViewXMLBaseLineDaoSql.getT0022Records():" + ex.Message);
                // Rethrown as DaoException with the original database exception kept inside.
                throw new DaoException("Exception in CViewXMLBaseLineDaoSql.getT0022Records():" + ex.Message, ex);
            }
            finally
            {
                // Releases only the objects created before the failure or the normal end of the
                // loop.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting CViewXMLBaseLineDaoSql.getT0022Records()");
            return list;
        }

        #endregion

        #region T0028

        /// <summary>
        /// Same windowed read as getT0022Records, but over SQL_T0028. Row numbering and ordering
        /// are identical, so the same fromRowIndex and toRowIndex stepping applies. On top of the
        /// shared fields, it fills DBAName, AccountName and TIN; TransactionID is left unassigned.
        /// </summary>
        public List<CViewXMLBaseLineDto> getT0028Records(int fromRowIndex, int toRowIndex)
        {
            logger.debug("Entering CViewXMLBaseLineDaoOracle.getT0028Records()");
            List<CViewXMLBaseLineDto> list = new List<CViewXMLBaseLineDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // The year test here has an extra alternative. A registration whose expiry year is
                // beyond the current year plus one still passes when the fleet's carrier type
                // equals the Rental_Trailer_Fleet, Permanent_Trailer_Fleet or Logo_Fleet_Type
                // constant, even outside the BaseLineSuspendedVehicleYear window. For example,
                // with current year Y and a setting of 1, a year Y+3 registration passes only for
                // those three carrier types.
                command = _daoImpl.CreateIDbCommand(connection, SQL_T0028);

                // Only these two limits vary between calls; everything else in the query was fixed
                // when SQL_T0028 was built.
                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(command, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameter[i++], "LOWERLIMIT", fromRowIndex);
                _daoImpl.PopulateIDbDataParameter(dataParameter[i++], "UPPERLIMIT", toRowIndex);
                _daoImpl.AddRange(command, dataParameter);

                reader = command.ExecuteReader();
                // As in getT0022Records, one DTO is built per vehicle registration row in the
                // requested window.
                while (reader.Read())
                {
                    CViewXMLBaseLineDto dto = new CViewXMLBaseLineDto();
                    dto.IrpAccountNumber = _daoImpl.getIntValue(reader, "CARRIER_ACCT_NBR");
                    dto.FleetExpCCYY = _daoImpl.getShortValue(reader, "FLT_EXP_CCYY");
                    dto.FleetExpMM = _daoImpl.getShortValue(reader, "FLT_EXP_MM");
                    dto.FleetExpDay = _daoImpl.getShortValue(reader, "FLT_EXP_DAY");
                    dto.FleetNumber = _daoImpl.getIntValue(reader, "FLT_NBR");
                    dto.IrpCarrierIDNumber = _daoImpl.getStringValue(reader, "IRP_CARRIER_ID_NUMBER");
                    dto.VehId = _daoImpl.getIntValue(reader, "VEH_ID");
                    dto.IrpAccountStatus = _daoImpl.getStringValue(reader, "AC_STAT_IND");
                    dto.FleetStatus = _daoImpl.getStringValue(reader, "FLEETSTATUS");
                    dto.ClientStatus = _daoImpl.getStringValue(reader, "CLIENT_STATUS");
                    dto.PlateNbr = _daoImpl.getStringValue(reader, "LICENSE_PLATE_NUMBER");
                    dto.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NUMBER");
                    dto.LessorNm = _daoImpl.getStringValue(reader, "OPERATOR_NAME");
                    dto.Usdot = _daoImpl.getIntValue(reader, "IRP_CARRIER_ID_NUMBER");

                    dto.TitleNo = _daoImpl.getStringValue(reader, "TITLE_NUMBER");
                    dto.TitleJur = _daoImpl.getStringValue(reader, "TITLE_JURISDICTION");
                    dto.WgtGrpNo = _daoImpl.getShortValue(reader, "WEIGHT_GROUP_NBR");
                    dto.GrossWgtQ = _daoImpl.getIntValue(reader, "GVW");
                    dto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                    dto.RegStatusCode = _daoImpl.getStringValue(reader, "REG_STATUS_CD");
                    dto.RegEffDt = _daoImpl.getDateTimeValue(reader, "REG_EFF_DT");

                    dto.VIN = _daoImpl.getStringValue(reader, "VIN");
                    dto.ModelCCYY = _daoImpl.getStringValue(reader, "MODEL_YEAR");
                    dto.ModelmakeInd = _daoImpl.getStringValue(reader, "MAKE");
                    dto.BodyStyle = _daoImpl.getStringValue(reader, "MTYPE");
                    dto.FuelTypeInd = _daoImpl.getStringValue(reader, "FUEL");
                    dto.UnladenWeight = _daoImpl.getIntValue(reader, "UNLADEN_WEIGHT");
                    dto.Axles = _daoImpl.getShortValue(reader, "NUMBER_OF_AXLES");
                    dto.CombinedAxles = _daoImpl.getShortValue(reader, "COMBINED_AXLES");
                    dto.NoOfSeats = _daoImpl.getShortValue(reader, "SEATS");

                    dto.FleetVehicleStatus = _daoImpl.getStringValue(reader, "VEH_STATUS_IND");
                    dto.ClientLastUpdts = _daoImpl.getDateTimeValue(reader, "CLIENT_LAST_UPD_TS");
                    dto.AccountStatusEffDt = _daoImpl.getDateTimeValue(reader, "AC_STAT_EFF_DT");
                    dto.FleetStatusEffDt = _daoImpl.getDateTimeValue(reader, "FL_STATUS_EFF_DT");
                    dto.SafetyCarrier = _daoImpl.getIntValue(reader, "SAFETY_CARRIER");
                    dto.WgtGrpNo = _daoImpl.getShortValue(reader, "WEIGHT_GROUP_NBR");
                    dto.VehDeletedDate = _daoImpl.getDateTimeValue(reader, "DELETE_DT");
                    dto.SuppNbr = _daoImpl.getIntValue(reader, "SUP_NBR");
                    dto.RegistrationDate = _daoImpl.getDateTimeValue(reader, "SUP_EFF_DT");
                    dto.ServiceTypeI = _daoImpl.getStringValue(reader, "VEH_SRVC_TYPE");
                    dto.SupCreateTs = _daoImpl.getDateTimeValue(reader, "SUP_CREATE_TS");
                    dto.SuppTypeI = _daoImpl.getStringValue(reader, "SUP_TYPE");
                    dto.SupStatusInd = _daoImpl.getStringValue(reader, "SUP_STAT");
                    dto.Invoicedate = _daoImpl.getDateTimeValue(reader, "INVOICE_DATE");

                    dto.Model = _daoImpl.getStringValue(reader, "MODEL_MODEL_IND");

                    dto.PaymentDate = _daoImpl.getDateTimeValue(reader, "PAYMENT_DATE");
                    dto.TearNo = _daoImpl.getStringValue(reader, "TEAR_NUMBER");
                    dto.TAEffectivedate = _daoImpl.getDateTimeValue(reader, "TEAR_EFF_DATE");
                    dto.TAIssueDt = _daoImpl.getDateTimeValue(reader, "TEAR_ISSUE_DATE");
                    dto.TAExpiredate = _daoImpl.getDateTimeValue(reader, "TEAR_EXP_DATE");
                    dto.CabCardIssueDt = _daoImpl.getDateTimeValue(reader, "CAB_CARD_ISSUE_DT");
                    dto.FleetType = _daoImpl.getStringValue(reader, "FLT_TYPE");
                    // DBAName, AccountName and TIN come from the fleet row. TIN receives
                    // LICENSE_NO as text, so the zero padding survives: a TIN of 4567 arrives as
                    // '000004567'.
                    dto.DBAName = _daoImpl.getStringValue(reader, "FleetDBA");
                    dto.AccountName = _daoImpl.getStringValue(reader, "AccountName");
                    dto.TIN = _daoImpl.getStringValue(reader, "LICENSE_NO");

                    list.Add(dto);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CViewXMLBaseLineDaoOracle.getT0028Records():" + ex.Message);
                // Rethrown as DaoException with the database exception as inner exception.
                throw new DaoException("Exception in CViewXMLBaseLineDaoOracle.getT0028Records():" + ex.Message, ex);
            }
            finally
            {
                // Same release rules as the other list readers: each object is released only if it
                // was created.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting CViewXMLBaseLineDaoOracle.getT0028Records()");
            return list;
        }

        #endregion

        /// <summary>
        /// Returns a two-element array for the first row CHECKVEHICLESTATUS yields for usdotNumber,
        /// or null when no registration qualifies. Element 0 is the literal status text from the
        /// query, and element 1 the status date reformatted by StringUtil.DateTimeToString. Unlike
        /// the list readers, it goes through a DataSet filled by an adapter. It catches every
        /// exception, not just DbException, and rethrows it as a plain Exception after logging it
        /// with the inputs.
        /// </summary>
        public string[] checkVehicleStatus(string usdotNumber)
        {
            logger.debug("Entering at CviewBaselineDaoSql.checkVehicleStatus()");
            IDbDataAdapter sqlAdapter = null;
            DataSet sqlDataSet = new DataSet();
            IDbConnection sqlConnection = null;
            IDbCommand sqlCommand = null;
            // Passed to givePaged as its final argument.
            int paginationTotalRecords = 1;
            string[] rvalue = null;

            // Holds the inputs only so that the catch block can log them; the query itself
            // receives them through the parameter array.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("usdotNumber", usdotNumber);
            try
            {
                sqlAdapter = _daoImpl.CreateIDbDataAdapter();
                sqlConnection = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, CHECKVEHICLESTATUS);
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(sqlCommand, 1);
                int paramIndex = 0;
                // Binds @USDOT_NBR as a string, while the query compares it with R.USDOT_NBR, so
                // any type conversion is left to the database.
                _daoImpl.PopulateIDbDataParameter(dataParameters[paramIndex++], "USDOT_NBR", usdotNumber);

                if (paginationTotalRecords == -1)
                {
                    paginationTotalRecords = _daoImpl.givePagedCount(sqlConnection, dataParameters, CHECKVEHICLESTATUS);
                }
                // The adapter runs whatever command givePaged returns, built from this connection,
                // the bound parameters and the raw SQL text, with zero paging arguments and empty
                // sort strings.
                sqlAdapter.SelectCommand = _daoImpl.givePaged(sqlConnection, dataParameters, CHECKVEHICLESTATUS, 0, 0, string.Empty, string.Empty, paginationTotalRecords);
                sqlAdapter.Fill(sqlDataSet);
                // Guards against an adapter that adds no table, or a table with no rows. Either
                // case leaves rvalue null, which is the method's result for no match.
                if (sqlDataSet != null && sqlDataSet.Tables.Count > 0 && sqlDataSet.Tables[0].Rows.Count > 0)
                {
                    rvalue = new string[2];
                    // Only row 0 is read; further matching vehicles are ignored.
                    rvalue[0] = sqlDataSet.Tables[0].Rows[0][0].ToString();
                    // The date is turned to text, parsed back with Convert.ToDateTime, then
                    // formatted by StringUtil.DateTimeToString. Thanks to COALESCE in the query,
                    // it is non-null unless both REG_STATUS_DT and last_upd_ts are NULL. In that
                    // case ToString gives an empty string, Convert.ToDateTime throws, and the
                    // catch block rewraps the error.
                    rvalue[1] = StringUtil.DateTimeToString((Convert.ToDateTime(sqlDataSet.Tables[0].Rows[0][1].ToString().ToString())));
                }
            }
            catch (Exception ex)
            {
                // Logs the serialized inputs with the exception, then rethrows a plain Exception
                // wrapping it, so callers catching only DaoException do not catch failures from
                // this method.
                logger.fatal("Exception occured in CviewBaselineDaoSql.checkVehicleStatus()-Data[" + SerializationUtil.GiveStringOfParas(data) + "] @ " + ex.Message, ex);
                throw new Exception("Exception @ CviewBaselineDaoSql.checkVehicleStatus() @ " + ex.Message, ex);
            }
            finally
            {
                // The connection is closed before the command is disposed, whether the method
                // succeeded or threw.
                if (sqlConnection != null)
                    sqlConnection.Close();
                if (sqlCommand != null)
                    sqlCommand.Dispose();
            }
            logger.debug("Exiting from CviewBaselineDaoSql.checkVehicleStatus()");
            return rvalue;
        }

        /// <summary>
        /// Returns the DataSet filled from clientAddress for accountNbr, which the SQL compares
        /// with A.CAN. Callers read the first table directly, using the aliases AddressType,
        /// Address1, Address2, City, Juris, Zip, CountyCode and COUNTRY. An account with no P or M
        /// address yields no rows. Failures of any kind are logged with the account number and
        /// rethrown as a plain Exception.
        /// </summary>
        public DataSet getClientAddress(int accountNbr)
        {
            logger.debug("Entering at CviewBaselineDaoSql.getClientAddress()");
            IDbDataAdapter sqlAdapter = null;
            DataSet sqlDataSet = new DataSet();
            IDbConnection sqlConnection = null;
            IDbCommand sqlCommand = null;
            int paginationTotalRecords = 1;
            Dictionary<string, object> data = new Dictionary<string, object>();
            // Used only to serialize the input into the fatal log line in the catch block.
            data.Add("accountNbr", accountNbr);
            try
            {
                sqlAdapter = _daoImpl.CreateIDbDataAdapter();
                sqlConnection = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, clientAddress);
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(sqlCommand, 1);
                int paramIndex = 0;
                // Binds the int account number to @ACCOUNT_NBR, which the query compares with CAN.
                _daoImpl.PopulateIDbDataParameter(dataParameters[paramIndex++], "ACCOUNT_NBR", accountNbr);

                if (paginationTotalRecords == -1)
                {
                    paginationTotalRecords = _daoImpl.givePagedCount(sqlConnection, dataParameters, clientAddress);
                }
                // Same adapter setup as checkVehicleStatus: givePaged gets the raw clientAddress
                // text, the bound parameter, zero paging arguments and empty sort strings.
                sqlAdapter.SelectCommand = _daoImpl.givePaged(sqlConnection, dataParameters, clientAddress, 0, 0, string.Empty, string.Empty, paginationTotalRecords);
                sqlAdapter.Fill(sqlDataSet);
            }
            catch (Exception ex)
            {
                // The inner exception keeps the original error; the message adds the serialized
                // account number.
                logger.fatal("Exception occured in CviewBaselineDaoSql.getClientAddress()-Data[" + SerializationUtil.GiveStringOfParas(data) + "] @ " + ex.Message, ex);
                throw new Exception("Exception @ CviewBaselineDaoSql.getClientAddress() @ " + ex.Message, ex);
            }
            finally
            {
                // Runs on both the success and failure paths; the filled DataSet itself is
                // returned to the caller.
                if (sqlConnection != null)
                    sqlConnection.Close();
                if (sqlCommand != null)
                    sqlCommand.Dispose();
            }
            logger.debug("Exiting from CviewBaselineDaoSql.getClientAddress()");
            return sqlDataSet;
        }
        /// <summary>
        /// Fills a DataSet from T0021Address for one account, fleet, expiry year and application
        /// type. Only when appType equals "I" exactly does it also filter on the expiry month, by
        /// appending a clause and a fifth parameter; C# string == is ordinal and case-sensitive, so
        /// "i" takes the other path. For any other value, fltExpmm is accepted but not used, and
        /// the rows can come from several expiry months of the year, one per type and month.
        /// </summary>
        public DataSet getFleetAddress(int accountNbr, int fltNbr, int fltExpyy, int fltExpmm, string appType)
        {
            logger.debug("Entering at CviewBaselineDaoSql.getFleetAddress()");
            IDbDataAdapter sqlAdapter = null;
            DataSet sqlDataSet = new DataSet();
            IDbConnection sqlConnection = null;
            IDbCommand sqlCommand = null;
            int paginationTotalRecords = 1;

            // Every input, including fltExpmm when it is not used, is recorded only for the fatal
            // log line.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpyy", fltExpyy);
            data.Add("fltExpmm", fltExpmm);
            data.Add("appType", appType);
            // strSql and paramCount start as the four-parameter base and grow together. The
            // parameter array is sized from paramCount, so any clause added to strSql needs a
            // matching increment and a matching Populate call.
            string strSql = T0021Address;
            int paramCount = 4;

            try
            {
                sqlAdapter = _daoImpl.CreateIDbDataAdapter();
                // The append works because T0021Address ends after the correlated subquery's
                // closing parenthesis, so the new AND filters the outer ADDR rows. For example,
                // with appType "I" and fltExpmm 6, only addresses whose FL_EXP_MM is 6 come back,
                // and five parameters are created.
                if (appType == "I")
                {
                    strSql = strSql + " AND ADDR.FL_EXP_MM = @FL_EXP_MM";
                    paramCount = paramCount + 1;
                }
                sqlConnection = _daoImpl.getDatabaseConnection();
                sqlCommand = _daoImpl.CreateIDbCommand(sqlConnection, strSql);
                IDbDataParameter[] dataParameters = _daoImpl.CreateIDbDataParameter(sqlCommand, paramCount);
                int paramIndex = 0;
                // Parameters are filled in the fixed order ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY,
                // APP_TYPE_IND, with FL_EXP_MM fifth only on the "I" path. So paramIndex ends
                // equal to paramCount in both cases, at 4 or 5.
                _daoImpl.PopulateIDbDataParameter(dataParameters[paramIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameters[paramIndex++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(dataParameters[paramIndex++], "FL_EXP_CCYY", fltExpyy);
                _daoImpl.PopulateIDbDataParameter(dataParameters[paramIndex++], "APP_TYPE_IND", appType);
                // Repeats the earlier appType test. The two checks must stay in step, or the array
                // would hold an unfilled slot, or indexing would run past its end.
                if (appType == "I")
                {
                    _daoImpl.PopulateIDbDataParameter(dataParameters[paramIndex++], "FL_EXP_MM", fltExpmm);
                }
                if (paginationTotalRecords == -1)
                {
                    paginationTotalRecords = _daoImpl.givePagedCount(sqlConnection, dataParameters, strSql);
                }
                // The adapter receives strSql, which may carry the appended month filter, rather
                // than T0021Address, so the filter reaches the executed query.
                sqlAdapter.SelectCommand = _daoImpl.givePaged(sqlConnection, dataParameters, strSql, 0, 0, string.Empty, string.Empty, paginationTotalRecords);
                sqlAdapter.Fill(sqlDataSet);
            }
            catch (Exception ex)
            {
                // Logs all five inputs with the error and rethrows a plain Exception wrapping it.
                logger.fatal("Exception occured in CviewBaselineDaoSql.getFleetAddress()-Data[" + SerializationUtil.GiveStringOfParas(data) + "] @ " + ex.Message, ex);
                throw new Exception("Exception @ CviewBaselineDaoSql.getFleetAddress() @ " + ex.Message, ex);
            }
            finally
            {
                // Closes the connection, then disposes the command, on both the success and
                // failure paths.
                if (sqlConnection != null)
                    sqlConnection.Close();
                if (sqlCommand != null)
                    sqlCommand.Dispose();
            }
            logger.debug("Exiting from CviewBaselineDaoSql.getFleetAddress()");
            return sqlDataSet;
        }
    }
}
