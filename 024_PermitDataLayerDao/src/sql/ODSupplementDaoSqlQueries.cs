using System;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// The SQL text of the supplement queries of ODSupplementDaoSql.2 to .8. Values are bound by
    /// name (@NAME) by the methods that use them; optional filters, GROUP BY and format slots are
    /// appended or filled there.
    /// </summary>
    public partial class ODSupplementDaoSql
    {
        #region ODSupplementDaoSql.2

        /// <summary>
        /// Keys, LD_UID, comment and last-update stamp of one supplement (updatePermitODOWSup).
        /// </summary>
        private static string SQL_UPDATE_PERMIT_ODOW_SUPP = @"UPDATE coo.MCS_PERMIT_ODOW_SUP
            SET    LD_UID = @LD_UID, MCS_COMMENT = @MCS_COMMENT, LAST_UPD_TS = @LAST_UPD_TS, LAST_UPD_USERID = @LAST_UPD_USERID
            WHERE  ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY
                   AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR AND PERMIT_MM = @PERMIT_MM";

        /// <summary>
        /// Every column that setStatement binds, by the six-part key.
        /// </summary>
        private static string SQL_UPDATE_PERMIT_SUP = @"UPDATE coo.MCS_PERMIT_ODOW_SUP
            SET    SUP_TYPE_IND = @SUP_TYPE_IND,
                   SUP_STAT_IND = @SUP_STAT_IND,
                   STATUS_EFF_DT = @STATUS_EFF_DT,
                   SUP_EFF_DT = @SUP_EFF_DT,
                   FINANCIAL_TRANS = @FINANCIAL_TRANS,
                   SESSION_NBR = @SESSION_NBR,
                   BILL_DT = @BILL_DT,
                   INVOICE_NBR = @INVOICE_NBR,
                   INVOICE_DT = @INVOICE_DT,
                   ADMIN_FEE_AMT = @ADMIN_FEE_AMT,
                   WAIVER_F = @WAIVER_F,
                   PAYMENT_MODE = @PAYMENT_MODE,
                   PAYMENT_DT = @PAYMENT_DT,
                   SHIPMENT_DT = @SHIPMENT_DT,
                   DELIVERY_TYPE = @DELIVERY_TYPE,
                   LPD_INSURANCE_F = @LPD_INSURANCE_F,
                   FINANCIAL_STATEMENT_F = @FINANCIAL_STATEMENT_F,
                   TARIFF_F = @TARIFF_F,
                   MC_ID_REPORT_F = @MC_ID_REPORT_F,
                   SAFETY_SELF_CERT_F = @SAFETY_SELF_CERT_F,
                   LD_UID = @LD_UID,
                   ROUTE_UID = @ROUTE_UID,
                   TRIP_PERMIT = @TRIP_PERMIT,
                   PERMIT_COUNT = @PERMIT_COUNT,
                   START_PERMIT_NBR = @START_PERMIT_NBR,
                   END_PERMIT_NBR = @END_PERMIT_NBR,
                   MCS_COMMENT = @MCS_COMMENT,
                   LAST_UPD_TS = @LAST_UPD_TS,
                   LAST_UPD_USERID = @LAST_UPD_USERID,
                   OFFICE_ID = @OFFICE_ID,
                   QUEUE_ID = @QUEUE_ID,
                   DELIVERY_METHOD = @DELIVERY_METHOD,
                   COURIER_N = @COURIER_N,
                   COURIER_ACCT_NBR = @COURIER_ACCT_NBR,
                   COURIER_PHONE = @COURIER_PHONE,
                   COURIER_PHONE_EXT = @COURIER_PHONE_EXT,
                   PICKUP_LOCATION = @PICKUP_LOCATION,
                   PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR,
                   APPLICATION_NBR = @APPLICATION_NBR,
                   INDVIDUAL_FEE = @INDVIDUAL_FEE,
                   PERMIT_NBR = @PERMIT_NBR,
                   GENSVC_PERMIT_NAME = @GENSVC_PERMIT_NAME,
                   FLEET_PERMIT_F = @FLEET_PERMIT_F,
                   REFS_AN_PERMIT_NBR = @REFS_AN_PERMIT_NBR,
                   TOW_TRUCK_CERTIFICATE_PATH = @TOW_TRUCK_CERTIFICATE_PATH,
                   AUTH_MVNT_E = @AUTH_MVNT_E,
                   AUTH_MVNT_F = @AUTH_MVNT_F,
                   HOLD_START_DATE = @HOLD_START_DATE,
                   HOLD_END_DATE = @HOLD_END_DATE,
                   DELIVERY_TYPE_VALUE = @DELIVERY_TYPE_VALUE,
                   SRVC_PROVIDER_CAN = @SRVC_PROVIDER_CAN,
                   NO_OF_LOADS = @NO_OF_LOADS,
                   FARM_PLATE_NBR = @FARM_PLATE_NBR,
                   PRV_NBR_PUR_PERMIT = @PRV_NBR_PUR_PERMIT,
                   NO_ACTIVE_PERMITS_PRV_YEAR = @NO_ACTIVE_PERMITS_PRV_YEAR
            WHERE  ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY
                   AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR AND PERMIT_MM = @PERMIT_MM";

        /// <summary>
        /// Monthly-billed (PAYMENT_MODE 'M') supplements of the account that are not yet closed.
        /// </summary>
        private static string SQL_GET_SUPP_MONTHLYBILL = @"SELECT * FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PAYMENT_MODE = 'M' AND SUP_STAT_IND NOT IN ('C','R','D')
            ORDER BY PERMIT_CCYY, PERMIT_MM, SEQ_NBR, SUP_NBR";

        /// <summary>
        /// Every monthly-billed supplement of the account, for the inquiry screen.
        /// </summary>
        private static string SQL_GET_SUPP_MONTHLYBILLINQUIRY = @"SELECT * FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PAYMENT_MODE = 'M'
            ORDER BY PERMIT_CCYY DESC, PERMIT_MM DESC, SEQ_NBR, SUP_NBR";

        private static string GET_SUPPLEMENT_DETAILS = @"SELECT * FROM coo.MCS_PERMIT_ODOW_SUP WHERE INVOICE_NBR = @INVOICE_NBR";

        private static string GET_SUPPLEMENT_DETAILS_BY_QUEUEID = @"SELECT * FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND QUEUE_ID = @QUEUE_ID";

        #endregion

        #region ODSupplementDaoSql.3

        /// <summary>
        /// The first supplement of the same permit in a later permit year (the renewal), given the
        /// supplement @SUP_NO it was renewed from.
        /// </summary>
        private static string SQL_FETCH_SUPPLEMENT_FOR_NEXT_YEAR = @"SELECT TOP 1 * FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN AND PERMIT_CD = @PERMIT_CD AND SEQ_NBR = @SEQ_NBR
                  AND (PERMIT_CCYY > @PERMIT_CCYY OR (PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM > @PERMIT_MM))
                  AND SUP_NBR = 0
            ORDER BY PERMIT_CCYY, PERMIT_MM";

        /// <summary>
        /// Billed supplements of a permit that a cancelled bill backs out: the supplement and its
        /// invoice; the permit number and permit code filters are appended.
        /// </summary>
        private static string GET_DATA_FOR_CANCEL_BILL = @"SELECT A.*, P.PERMIT_STATUS FROM coo.MCS_PERMIT_ODOW_SUP A
            INNER JOIN coo.MCS_PERMIT_ODOW P ON A.ACCOUNT_NBR = P.ACCOUNT_NBR AND A.PERMIT_CD = P.PERMIT_CD AND A.PERMIT_CCYY = P.PERMIT_CCYY
                   AND A.SEQ_NBR = P.SEQ_NBR AND A.SUP_NBR = P.SUP_NBR AND A.PERMIT_MM = P.PERMIT_MM
            WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN AND A.PERMIT_CCYY = @PERMIT_CCYY_IN AND A.SEQ_NBR = @SEQ_NBR_IN
                  AND A.SUP_NBR = @SUP_NBR_IN AND A.PERMIT_MM = @PERMIT_MM AND A.INVOICE_NBR > 0";

        private static string SQL_GET_SUPP_FOR_FINANCALTRANS = @"SELECT TOP 1 * FROM coo.MCS_PERMIT_ODOW_SUP WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS_IN ORDER BY SUP_NBR DESC";

        private static string SQL_GET_SUPPS_BY_FINANCALTRANS = @"SELECT ACCOUNT_NBR, PERMIT_CD, PERMIT_CCYY, SEQ_NBR, SUP_NBR, SUP_TYPE_IND, SUP_STAT_IND, FINANCIAL_TRANS,
                   SESSION_NBR, INVOICE_NBR, ADMIN_FEE_AMT, WAIVER_F, CREATE_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID,
                   APPLICATION_NBR, INDVIDUAL_FEE, PERMIT_NBR, PERMIT_MM, PERMIT_COUNT, NO_OF_LOADS, FARM_PLATE_NBR
            FROM coo.MCS_PERMIT_ODOW_SUP WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS_IN";

        #endregion

        #region ODSupplementDaoSql.4

        /// <summary>
        /// Supplements per permit code (PERMITCOUNT); the filters and GROUP BY P.PERMIT_CD are
        /// appended.
        /// </summary>
        private static string SQL_GET_SUPPLEMENTS_COUNT = @"SELECT P.PERMIT_CD, COUNT(*) AS PERMITCOUNT
            FROM coo.MCS_PERMIT_ODOW_SUP S
            INNER JOIN coo.MCS_PERMIT_ODOW P ON S.ACCOUNT_NBR = P.ACCOUNT_NBR AND S.PERMIT_CD = P.PERMIT_CD AND S.PERMIT_CCYY = P.PERMIT_CCYY AND S.SEQ_NBR = P.SEQ_NBR AND S.SUP_NBR = P.SUP_NBR AND S.PERMIT_MM = P.PERMIT_MM
            LEFT JOIN coo.MCS_PERMIT_BUS_CLIENT BC ON BC.ACCOUNT_NBR = S.ACCOUNT_NBR
                   AND BC.BUS_UID = (SELECT MAX(BUS_UID) FROM coo.MCS_PERMIT_BUS_CLIENT WHERE ACCOUNT_NBR = S.ACCOUNT_NBR)
            WHERE 1 = 1";

        /// <summary>
        /// Supplements last updated per user in [@fromdate, @todate).
        /// </summary>
        private static string SQL_GET_COUNT_BY_USER_ID = @"SELECT LAST_UPD_USERID, COUNT(*) AS noOfTrans FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE LAST_UPD_TS >= @fromdate AND LAST_UPD_TS < @todate
            GROUP BY LAST_UPD_USERID";

        /// <summary>
        /// Open (not completed, rejected or deleted) supplements per user.
        /// </summary>
        private static string GET_OPEN_TRANS = @"SELECT LAST_UPD_USERID, COUNT(*) AS TOT_TRANS FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE SUP_STAT_IND NOT IN ('C','R','D')
            GROUP BY LAST_UPD_USERID";

        private static string GET_ODOW_SUPPLIMENT_COUNT = @"SELECT * FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_NBR = @PERMIT_NBR AND PERMIT_CD = @PERMIT_CD AND SEQ_NBR = @SEQ_NBR
                  AND SUP_TYPE_IND = @SUP_TYPE_IND AND PERMIT_MM = @PERMIT_MM";

        /// <summary>
        /// Permit codes of the jurisdiction in effect on @CURRENT_DT.
        /// </summary>
        private static string GET_PERMIT_CD_STRING = @"SELECT DISTINCT PERMIT_CD FROM coo.CD_PERMIT_TYPE
            WHERE BASE_JUR = @BASE_JUR AND PERMIT_STAT_IND = 'A'
                  AND (PERMIT_EFF_DT IS NULL OR PERMIT_EFF_DT <= @CURRENT_DT)
                  AND (PERMIT_EXP_DT IS NULL OR PERMIT_EXP_DT >= @CURRENT_DT)";

        /// <summary>
        /// Every column that setPopulateDBParameter binds, by the six-part key.
        /// </summary>
        private static string UPDATE_MCS_PERMIT_ODOW_SUP = @"UPDATE coo.MCS_PERMIT_ODOW_SUP
            SET    SUP_TYPE_IND = @SUP_TYPE_IND,
                   SUP_STAT_IND = @SUP_STAT_IND,
                   STATUS_EFF_DT = @STATUS_EFF_DT,
                   SUP_EFF_DT = @SUP_EFF_DT,
                   FINANCIAL_TRANS = @FINANCIAL_TRANS,
                   SESSION_NBR = @SESSION_NBR,
                   BILL_DT = @BILL_DT,
                   INVOICE_NBR = @INVOICE_NBR,
                   INVOICE_DT = @INVOICE_DT,
                   ADMIN_FEE_AMT = @ADMIN_FEE_AMT,
                   WAIVER_F = @WAIVER_F,
                   PAYMENT_MODE = @PAYMENT_MODE,
                   PAYMENT_DT = @PAYMENT_DT,
                   SHIPMENT_DT = @SHIPMENT_DT,
                   DELIVERY_TYPE = @DELIVERY_TYPE,
                   LPD_INSURANCE_F = @LPD_INSURANCE_F,
                   FINANCIAL_STATEMENT_F = @FINANCIAL_STATEMENT_F,
                   TARIFF_F = @TARIFF_F,
                   MC_ID_REPORT_F = @MC_ID_REPORT_F,
                   SAFETY_SELF_CERT_F = @SAFETY_SELF_CERT_F,
                   LD_UID = @LD_UID,
                   ROUTE_UID = @ROUTE_UID,
                   MCS_COMMENT = @MCS_COMMENT,
                   LAST_UPD_TS = @LAST_UPD_TS,
                   LAST_UPD_USERID = @LAST_UPD_USERID,
                   QUEUE_ID = @QUEUE_ID,
                   PERMIT_COUNT = @PERMIT_COUNT,
                   START_PERMIT_NBR = @START_PERMIT_NBR,
                   END_PERMIT_NBR = @END_PERMIT_NBR,
                   TRIP_PERMIT = @TRIP_PERMIT,
                   OFFICE_ID = @OFFICE_ID,
                   DELIVERY_METHOD = @DELIVERY_METHOD,
                   COURIER_N = @COURIER_N,
                   COURIER_ACCT_NBR = @COURIER_ACCT_NBR,
                   COURIER_PHONE = @COURIER_PHONE,
                   COURIER_PHONE_EXT = @COURIER_PHONE_EXT,
                   PICKUP_LOCATION = @PICKUP_LOCATION,
                   APPLICATION_NBR = @APPLICATION_NBR,
                   INDVIDUAL_FEE = @INDVIDUAL_FEE,
                   GENSVC_PERMIT_NAME = @GENSVC_PERMIT_NAME,
                   FLEET_PERMIT_F = @FLEET_PERMIT_F,
                   REFS_AN_PERMIT_NBR = @REFS_AN_PERMIT_NBR,
                   TOW_TRUCK_CERTIFICATE_PATH = @TOW_TRUCK_CERTIFICATE_PATH,
                   AUTH_MVNT_E = @AUTH_MVNT_E,
                   AUTH_MVNT_F = @AUTH_MVNT_F,
                   HOLD_START_DATE = @HOLD_START_DATE,
                   HOLD_END_DATE = @HOLD_END_DATE,
                   DELIVERY_TYPE_VALUE = @DELIVERY_TYPE_VALUE,
                   SRVC_PROVIDER_CAN = @SRVC_PROVIDER_CAN,
                   NO_OF_LOADS = @NO_OF_LOADS,
                   FARM_PLATE_NBR = @FARM_PLATE_NBR,
                   PRV_NBR_PUR_PERMIT = @PRV_NBR_PUR_PERMIT,
                   NO_ACTIVE_PERMITS_PRV_YEAR = @NO_ACTIVE_PERMITS_PRV_YEAR
            WHERE  ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY
                   AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR AND PERMIT_MM = @PERMIT_MM";

        private static string SQL_GET_PERMIT_DESC = @"SELECT TOP 1 PERMIT_DESC FROM coo.CD_PERMIT_TYPE WHERE PERMIT_CD = @PERMIT_CD ORDER BY PERMIT_SEQ_NBR DESC";

        private static string UPDATE_QUEUEID_MCS_PERMIT_ODOW_SUP = @"UPDATE coo.MCS_PERMIT_ODOW_SUP
            SET    QUEUE_ID = @QUEUE_ID, LAST_UPD_TS = @LAST_UPD_TS, LAST_UPD_USERID = @LAST_UPD_USERID
            WHERE  ACCOUNT_NBR = @ACCOUNT_NBR AND APPLICATION_NBR = @APPLICATION_NBR AND SEQ_NBR = @SEQ_NBR";

        /// <summary>
        /// Number of annual (AN..) supplements that carry the permit number.
        /// </summary>
        private static string CHECK_EXISTING_ANNUAL_PERMIT_NBR = @"SELECT COUNT(*) FROM coo.MCS_PERMIT_ODOW_SUP WHERE PERMIT_NBR = @PERMIT_NBR AND PERMIT_CD LIKE 'AN%'";

        /// <summary>
        /// The new-request (VCE) supplement with the permit number.
        /// </summary>
        private static string GET_SUPP_DETAILS_BY_VCE_NBR = @"SELECT TOP 1 * FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE PERMIT_NBR = @PERMIT_NBR AND SUP_TYPE_IND = 'VCE' ORDER BY SUP_NBR DESC";

        /// <summary>
        /// The latest supplement with the permit number.
        /// </summary>
        private static string SQL_GET_PERMIT_DTO_BY_VCE_FILE_NBR = @"SELECT TOP 1 * FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE PERMIT_NBR = @PERMIT_NBR ORDER BY PERMIT_CCYY DESC, PERMIT_MM DESC, SUP_NBR DESC";

        #endregion

        #region ODSupplementDaoSql.5

        /// <summary>
        /// The new-request supplement with the permit number whose permit is issued.
        /// </summary>
        private static string SQL_GET_ISSUED_VCE_DTO_BY_VCE_NBR = @"SELECT TOP 1 S.* FROM coo.MCS_PERMIT_ODOW_SUP S
            INNER JOIN coo.MCS_PERMIT_ODOW P ON S.ACCOUNT_NBR = P.ACCOUNT_NBR AND S.PERMIT_CD = P.PERMIT_CD AND S.PERMIT_CCYY = P.PERMIT_CCYY AND S.SEQ_NBR = P.SEQ_NBR AND S.SUP_NBR = P.SUP_NBR AND S.PERMIT_MM = P.PERMIT_MM
            WHERE S.PERMIT_NBR = @PERMIT_NBR AND S.SUP_TYPE_IND = 'VCE' AND P.PERMIT_STATUS = 'I'
            ORDER BY S.SUP_NBR DESC";

        /// <summary>
        /// Supplements of an application with their permits, for choosing the permits of a bulk
        /// transaction.
        /// </summary>
        private static string SQL_GET_PERMIT_DTO_FOR_BULK_TRANSACTION_BY_APP_NBR = @"SELECT S.ACCOUNT_NBR, S.PERMIT_CD, S.PERMIT_CCYY, S.PERMIT_MM, S.SEQ_NBR, S.SUP_NBR,
                   S.SUP_TYPE_IND, S.SUP_STAT_IND, S.PERMIT_NBR, S.APPLICATION_NBR, P.PERMIT_STATUS, P.PERMIT_EFF_DT, P.PERMIT_EXP_DT
            FROM coo.MCS_PERMIT_ODOW_SUP S
            INNER JOIN coo.MCS_PERMIT_ODOW P ON S.ACCOUNT_NBR = P.ACCOUNT_NBR AND S.PERMIT_CD = P.PERMIT_CD AND S.PERMIT_CCYY = P.PERMIT_CCYY AND S.SEQ_NBR = P.SEQ_NBR AND S.SUP_NBR = P.SUP_NBR AND S.PERMIT_MM = P.PERMIT_MM
            WHERE S.APPLICATION_NBR = @APPLICATION_NBR";

        private static string SQL_FETCH_TOTAL_SUPPLEMENT = @"SELECT * FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND SEQ_NBR = @SEQ_NBR
                  AND SUP_TYPE_IND = @SUP_TYPE_IND AND PERMIT_MM = @PERMIT_MM
            ORDER BY SUP_NBR";

        /// <summary>
        /// The supplement before @SUP_NBR on the same permit.
        /// </summary>
        private static string SQL_FETCH_PREV_SUPPLEMENT = @"SELECT TOP 1 * FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND SEQ_NBR = @SEQ_NBR
                  AND PERMIT_MM = @PERMIT_MM AND SUP_NBR < @SUP_NBR
            ORDER BY SUP_NBR DESC";

        #endregion

        #region ODSupplementDaoSql.6

        /// <summary>
        /// Paid supplements with their payment (F), invoice (I), permit (W) and fees; the date,
        /// office and user filters and the GROUP BY are appended.
        /// </summary>
        private static string SQL_SEARCH_FOR_DAILY_DETAIL = @"SELECT F.FIN_PAY_DT AS PAYMENT_DATE, F.OFFICE_ID AS OFFICE_IDL, F.LAST_UPD_USERID AS USERID, I.INV_ID,
                   S.INDVIDUAL_FEE, S.ACCOUNT_NBR, S.PERMIT_CCYY, S.PERMIT_MM, S.SUP_NBR, S.PAYMENT_DT, S.SUP_TYPE_IND, S.SEQ_NBR, S.PERMIT_CD,
                   W.ORIGINAL_APPLICATION_F, W.NBR_OF_IDENTICAL_PERMIT, ISNULL(SUM(SF.ADM_FEE_M), 0) AS TOTAL_FEES
            FROM dbo.MV_FIN_PAY F
            INNER JOIN dbo.MV_INVOICE_PAY I ON F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
            INNER JOIN coo.MCS_PERMIT_ODOW_SUP S ON I.INV_ID = S.INVOICE_NBR
            INNER JOIN coo.MCS_PERMIT_ODOW W ON S.ACCOUNT_NBR = W.ACCOUNT_NBR AND S.PERMIT_CD = W.PERMIT_CD AND S.PERMIT_CCYY = W.PERMIT_CCYY
                   AND S.SEQ_NBR = W.SEQ_NBR AND S.SUP_NBR = W.SUP_NBR AND S.PERMIT_MM = W.PERMIT_MM
            LEFT JOIN coo.MCS_PERMIT_ODOW_SUP_FEE SF ON SF.ACCOUNT_NBR = S.ACCOUNT_NBR AND SF.PERMIT_CD = S.PERMIT_CD AND SF.PERMIT_CCYY = S.PERMIT_CCYY
                   AND SF.SEQ_NBR = S.SEQ_NBR AND SF.SUP_NBR = S.SUP_NBR AND SF.PERMIT_MM = S.PERMIT_MM
            WHERE S.SUP_STAT_IND IN ('P','C')";

        /// <summary>
        /// The detail rows as derived table A, regrouped by the caller on original applications.
        /// </summary>
        private static string SQL_SEARCH_FOR_SUMMARY_DAILY_RECEIPT = @"SELECT A.PAYMENT_DATE, A.OFFICE_IDL, A.USERID, A.INV_ID, A.INDVIDUAL_FEE, A.ACCOUNT_NBR, A.PERMIT_CCYY,
                   A.PERMIT_MM, A.SUP_NBR, A.PAYMENT_DT, A.SUP_TYPE_IND, A.SEQ_NBR, A.PERMIT_CD, A.ORIGINAL_APPLICATION_F, A.NBR_OF_IDENTICAL_PERMIT,
                   SUM(A.TOTAL_FEES) AS TOTAL_FEES
            FROM ( " + SQL_SEARCH_FOR_DAILY_DETAIL;

        #endregion

        #region ODSupplementDaoSql.7

        /// <summary>
        /// Carts paid from the day @FROM_DATE through the day @TO_DATE (both whole days, as the page's
        /// payment start and end dates) that hold supplements; account, provider, permit code and
        /// office filters are appended.
        /// </summary>
        private static string SQL_GET_LIST_OF_CART_ID = @"SELECT DISTINCT inv.CART_ID
            FROM (SELECT CART_ID, INV_ID, FINANCIAL_TRANS FROM dbo.MV_INVOICE_PAY) inv
            INNER JOIN (SELECT FINANCIAL_TRANS, FIN_PAY_DT, OFFICE_ID FROM dbo.MV_FIN_PAY) finpay ON finpay.FINANCIAL_TRANS = inv.FINANCIAL_TRANS
            INNER JOIN coo.MCS_PERMIT_ODOW_SUP Sup ON Sup.INVOICE_NBR = inv.INV_ID
            WHERE finpay.FIN_PAY_DT >= @FROM_DATE AND finpay.FIN_PAY_DT < DATEADD(DAY, 1, @TO_DATE)";

        /// <summary>
        /// Permit codes of the jurisdiction in effect on @CURRENT_DT with their permit category
        /// (PD.PROP_VAL of property 101); the category filters are appended.
        /// </summary>
        private static string GET_PERMIT_CD_STRING_PERMIT_WISE = @"SELECT DISTINCT PT.PERMIT_CD FROM coo.CD_PERMIT_TYPE PT
            INNER JOIN coo.CD_PERMIT_DEF PD ON PD.PERMIT_CD = PT.PERMIT_CD AND PD.PROP_ID = 101
            WHERE PT.BASE_JUR = @BASE_JUR AND PT.PERMIT_STAT_IND = 'A'
                  AND (PT.PERMIT_EFF_DT IS NULL OR PT.PERMIT_EFF_DT <= @CURRENT_DT)
                  AND (PT.PERMIT_EXP_DT IS NULL OR PT.PERMIT_EXP_DT >= @CURRENT_DT)";

        /// <summary>
        /// Paid supplements per payment year and office; filters and GROUP BY are appended.
        /// </summary>
        private static string GET_GROUP_DATA_BY_YEAR_DATE = @"SELECT YEAR(F.FIN_PAY_DT) AS YEARS, F.OFFICE_ID AS OFFICE, COUNT(*) AS PERMIT_COUNT,
                   ISNULL(SUM(S.ADMIN_FEE_AMT), 0) AS TOTAL_FEES
            FROM dbo.MV_FIN_PAY F
            INNER JOIN dbo.MV_INVOICE_PAY I ON F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
            INNER JOIN coo.MCS_PERMIT_ODOW_SUP S ON I.INV_ID = S.INVOICE_NBR
            WHERE S.SUP_STAT_IND IN ('P','C')";

        /// <summary>
        /// Paid supplements per office, supplement and payment year; filters and GROUP BY are
        /// appended.
        /// </summary>
        private static string GET_DATA_REVENUE_REPORTS = @"SELECT F.OFFICE_ID AS OFFICE, S.ACCOUNT_NBR, S.PERMIT_CD, S.PERMIT_CCYY, S.PERMIT_MM, S.SEQ_NBR, S.SUP_NBR,
                   YEAR(F.FIN_PAY_DT) AS YEARS, S.INVOICE_NBR, S.SUP_TYPE_IND
            FROM dbo.MV_FIN_PAY F
            INNER JOIN dbo.MV_INVOICE_PAY I ON F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
            INNER JOIN coo.MCS_PERMIT_ODOW_SUP S ON I.INV_ID = S.INVOICE_NBR
            WHERE S.SUP_STAT_IND IN ('P','C')";

        #endregion

        #region ODSupplementDaoSql.8

        /// <summary>
        /// Sum of the individual fees of a permit (SUP_SUM); the key filters are appended.
        /// </summary>
        private static string SQL_SUM_SUPPLEMENT = @"SELECT ISNULL(SUM(INDVIDUAL_FEE), 0) AS SUP_SUM FROM coo.MCS_PERMIT_ODOW_SUP WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN";

        /// <summary>
        /// Paid supplements per office and supplement, for the daily production revenue report;
        /// filters and GROUP BY are appended.
        /// </summary>
        private static string GET_DATA_PRODCTION_REVENUE = @"SELECT F.OFFICE_ID AS OFFICE, S.ACCOUNT_NBR, S.PERMIT_CD, S.PERMIT_CCYY, S.PERMIT_MM, S.SEQ_NBR, S.SUP_NBR,
                   S.INVOICE_NBR, S.SUP_TYPE_IND
            FROM dbo.MV_FIN_PAY F
            INNER JOIN dbo.MV_INVOICE_PAY I ON F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
            INNER JOIN coo.MCS_PERMIT_ODOW_SUP S ON I.INV_ID = S.INVOICE_NBR
            WHERE S.SUP_STAT_IND IN ('P','C')";

        private static string SQL_GET_SUPPLEMENT_DTO_APPLICATION = @"SELECT * FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN AND PERMIT_CD = @PERMIT_CD_IN AND PERMIT_CCYY = @PERMIT_CCYY_IN
                  AND APPLICATION_NBR = @APPLICATION_NBR AND SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// Carts of web payments with status {0} holding supplements with status {1}; date,
        /// office and user filters are appended.
        /// </summary>
        private static string SQL_GET_SUPP_FOR_WEB_LEDGER = @"SELECT DISTINCT I.CART_ID
            FROM dbo.MV_WEB_PAY WB
            INNER JOIN dbo.MV_INVOICE_PAY I ON I.PAY_REF_ID = WB.PAY_REF_ID
            INNER JOIN coo.MCS_PERMIT_ODOW_SUP S ON S.INVOICE_NBR = I.INV_ID
            LEFT JOIN dbo.MV_FIN_PAY F ON F.FINANCIAL_TRANS = I.FINANCIAL_TRANS
            WHERE WB.PAY_STAT_IND {0} AND S.SUP_STAT_IND {1}";

        /// <summary>
        /// Amendments (CPR) made to the permit after the given supplement (AMD_COUNT).
        /// </summary>
        private static string GET_AMENDMENT_COUNT = @"SELECT COUNT(*) AS AMD_COUNT FROM coo.MCS_PERMIT_ODOW_SUP
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND SEQ_NBR = @SEQ_NBR
                  AND PERMIT_MM = @PERMIT_MM AND SUP_NBR > @SUP_NBR AND SUP_TYPE_IND = 'CPR'";

        /// <summary>
        /// Supplements whose work queue item is assigned to the user; the queue status filter is
        /// appended.
        /// </summary>
        private static string SQL_GET_SUPPLEMENT_DTO_BY_ASSIGNEDUSERDID = @"SELECT S.* FROM coo.MCS_PERMIT_ODOW_SUP S
            INNER JOIN coo.MCS_WORK_QUEUE QUEUE ON QUEUE.QUEUE_ID = S.QUEUE_ID
            INNER JOIN coo.MCS_WORK_QUEUE_ASSIGN WQA ON WQA.QUEUE_ID = QUEUE.QUEUE_ID
            WHERE WQA.ASSIGN_TO_USER = @AssignedUserId";

        private static string SQL_GET_SUPPLEMENT_DTO_BY_SRVC_PRVDR_CAN = @"SELECT * FROM coo.MCS_PERMIT_ODOW_SUP WHERE SRVC_PROVIDER_CAN = @SRVC_PROVIDER_CAN";

        /// <summary>
        /// Number of the account's supplements that are still open.
        /// </summary>
        private static string SQL_GET_OPEN_SUPP_LIST = @"SELECT COUNT(1) FROM coo.MCS_PERMIT_ODOW_SUP WHERE SUP_STAT_IND NOT IN ('C','R','D') AND ACCOUNT_NBR = @ACCOUNT_NBR";

        /// <summary>
        /// Status of each application (GetSupplimentByApplicationNbrs): its supplements with their
        /// permits, the latest supplement first. The IN list {0} is filled with one
        /// @APPLICATION_NBR_n parameter per application number.
        /// </summary>
        private static string SQL_GET_SUPPLEMENT_BY_APPLICATION_NBRS = @"SELECT S.APPLICATION_NBR AS APPLICATION_NO, S.ACCOUNT_NBR, S.PERMIT_NBR AS PERMIT_NO, S.PERMIT_CD,
                   S.GENSVC_PERMIT_NAME AS PERMIT_TYPE, S.CREATE_USERID, S.CREATE_TS AS SUBMISSION_DATE, P.PERMIT_ISSUE_TS AS ISSUED_DATE,
                   P.PERMIT_EFF_DT AS START_DATE, P.PERMIT_STATUS AS PERMIT_VCE_STATUS, P.PERMIT_EXP_DT AS END_DATE, P.PERMIT_APP_STATUS AS APPLICATION_STATUS
            FROM coo.MCS_PERMIT_ODOW_SUP S
            LEFT JOIN coo.MCS_PERMIT_ODOW P ON S.ACCOUNT_NBR = P.ACCOUNT_NBR AND S.PERMIT_CD = P.PERMIT_CD AND S.PERMIT_CCYY = P.PERMIT_CCYY AND S.SEQ_NBR = P.SEQ_NBR AND S.SUP_NBR = P.SUP_NBR AND S.PERMIT_MM = P.PERMIT_MM
            WHERE S.APPLICATION_NBR IN ({0})
            ORDER BY S.APPLICATION_NBR, S.SUP_NBR DESC";

        #endregion
    }
}
