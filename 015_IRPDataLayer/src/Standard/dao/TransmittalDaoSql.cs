using System;
using System.Data.SqlClient;

namespace IRPDataLayer.Standard.Dao
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using Utility.Standard;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Util;
    using Utility.Standard.Interface;
    using Utility.Standard.DataLayer.Abstract;

    /// <summary> Class TransmittalDaoSql inherits abstract class BasicDao and
    /// implements TransmittalDao interface. Use this class to perform
    /// database related activities for transmittal related activities.
    /// It is used by Business layer - classes TransmittalBz,
    /// TransmittalSupplementBz
    /// </summary>
    public class TransmittalDaoSql : BasicDao, TransmittalDao
    {
        /// <summary> Constructor </summary>
        /// <param name="daoImpl">A Data Access Object</param>
        [ExcludeFromCodeCoverage]
        public TransmittalDaoSql(IDao daoImpl)
        {
            // These three fields are not declared in this class, so they come from BasicDao. Every
            // database call in the class goes through _daoImpl, so a null passed in is not caught
            // here and only shows up when the first method tries to get a connection, inside that
            // method's try block, where it is logged and rethrown wrapped.
            _daoImpl = daoImpl;
            // The logger is created per instance and tagged with this type, so every debug and
            // fatal line written below is attributed to TransmittalDaoSql.
            logger = new AppLogger(typeof(TransmittalDaoSql));
            _isInitialized = true;
        }
        
        #region SQL DECLARATIONS
        /// <summary>
        /// Selects every header column for one supplement in one jurisdiction, matched on all six
        /// key columns. getTransmittalHeaderDetailDto binds these parameters without the _IN suffix
        /// that most of the other statements use, and hands the row to rsToHeaderDto, which reads
        /// columns by name, so the header table must keep every column that mapper reads.
        /// </summary>
        private string SQL_GET_TRANSMITTAL_HEADER_DETAIL = "Select * from " + SCHEMA_TRANS +
            ".MCS_IR_RECAP_HEADER where ACCOUNT_NBR = @ACCOUNT_NBR\r\n                and FL_NBR= @FL_NBR\r\n                and FL_EXP_CCYY = @FL_EXP_CCYY\r\n                and FL_EXP_MM= @FL_EXP_MM\r\n                and SUP_NBR= @SUP_NBR\r\n                and JUR= @JUR";

        /// <summary>
        /// Same six-column key as the header lookup, but against the detail table; the row it
        /// returns is mapped by rsToDetailDto, which reads MLG_TOTAL, MLG_PERCENT and the audit
        /// columns by name.
        /// </summary>
        private string SQL_GET_TRANSMITTAL_DETAIL_DTO = "Select * from " + SCHEMA_TRANS +
            ".MCS_IR_RECAP_DETAIL where ACCOUNT_NBR = @ACCOUNT_NBR\r\n                and FL_NBR= @FL_NBR\r\n                and FL_EXP_CCYY = @FL_EXP_CCYY\r\n                and FL_EXP_MM= @FL_EXP_MM\r\n                and SUP_NBR= @SUP_NBR\r\n                and JUR= @JUR";

        /// <summary>
        /// Mileage rows need a seventh key column, DETAIL_JUR, on top of JUR, because one
        /// supplement in one jurisdiction can hold a mileage row for each detail jurisdiction;
        /// without it the lookup could match several rows and getTransmittalMileageDto would keep
        /// only the first.
        /// </summary>
        private string SQL_GET_TRANSMITTAL_MILEAGE = "Select * from " + SCHEMA_TRANS +
            ".MCS_IR_RECAP_MLG where ACCOUNT_NBR = @ACCOUNT_NBR\r\n                and FL_NBR= @FL_NBR\r\n                and FL_EXP_CCYY = @FL_EXP_CCYY\r\n                and FL_EXP_MM= @FL_EXP_MM\r\n                and SUP_NBR= @SUP_NBR\r\n                and DETAIL_JUR= @DETAIL_JUR\r\n                and JUR= @JUR";

        /// <summary>
        /// Narrows the vehicle table to a single vehicle by adding VEH_ID to the six supplement key
        /// columns; getTransmittalVehicleDto binds seven parameters to match.
        /// </summary>
        private string SQL_GET_TRANSMITTAL_VEHICLE = "Select * from " + SCHEMA_TRANS +
            ".MCS_IR_RECAP_VEH where ACCOUNT_NBR = @ACCOUNT_NBR\r\n                and FL_NBR= @FL_NBR\r\n                and FL_EXP_CCYY = @FL_EXP_CCYY\r\n                and FL_EXP_MM= @FL_EXP_MM\r\n                and SUP_NBR= @SUP_NBR\r\n                and JUR= @JUR\r\n                and VEH_ID= @VEH_ID";

        /// <summary>
        /// Rewrites only MLG_TOTAL and MLG_PERCENT; every other detail column, including the audit
        /// columns, is left as it was. The WHERE clause uses the same six key columns as the
        /// insert, so it touches every row that shares that key.
        /// </summary>
        private string SQL_UPDATE_TRANSMITTAL_DETAIL = "UPDATE " + SCHEMA_TRANS +
            ".MCS_IR_RECAP_DETAIL\r\n                SET MLG_TOTAL= @MLG_TOTAL,\r\n                    MLG_PERCENT= @MLG_PERCENT\r\n                where ACCOUNT_NBR = @ACCOUNT_NBR\r\n                    and FL_NBR= @FL_NBR\r\n                    and FL_EXP_CCYY = @FL_EXP_CCYY\r\n                    and FL_EXP_MM= @FL_EXP_MM\r\n                    and SUP_NBR= @SUP_NBR\r\n                    and JUR= @JUR";

        /// <summary>
        /// Rewrites only DETAIL_MLG and DETAIL_PERCENT on the mileage row matched by the seven key
        /// columns, including DETAIL_JUR; the mileage type, plan and audit columns keep their
        /// inserted values.
        /// </summary>
        private string SQL_UPDATE_TRANSMITTAL_MILEAGE = "Update " + SCHEMA_TRANS +
            ".MCS_IR_RECAP_MLG\r\n                SET DETAIL_MLG= @DETAIL_MLG,\r\n                    DETAIL_PERCENT= @DETAIL_PERCENT\r\n                where ACCOUNT_NBR = @ACCOUNT_NBR\r\n                and FL_NBR= @FL_NBR\r\n                and FL_EXP_CCYY = @FL_EXP_CCYY\r\n                and FL_EXP_MM= @FL_EXP_MM\r\n                and SUP_NBR= @SUP_NBR\r\n                and DETAIL_JUR= @DETAIL_JUR\r\n                and JUR= @JUR";

        /// <summary>
        /// Rewrites only the two money columns IRP_FEE_M and CREDIT_M for one vehicle, matched on
        /// the six supplement key columns plus VEH_ID.
        /// </summary>
        private string SQL_UPDATE_TRANSMITTAL_VEHICLE = "UPDATE " + SCHEMA_TRANS +
            ".MCS_IR_RECAP_VEH\r\n                SET IRP_FEE_M= @IRP_FEE_M,\r\n                    CREDIT_M= @CREDIT_M\r\n                where ACCOUNT_NBR = @ACCOUNT_NBR\r\n                and FL_NBR= @FL_NBR\r\n                and FL_EXP_CCYY = @FL_EXP_CCYY\r\n                and FL_EXP_MM= @FL_EXP_MM\r\n                and SUP_NBR= @SUP_NBR\r\n                and JUR= @JUR\r\n                and VEH_ID= @VEH_ID";

        /// <summary>
        /// Same filter as the single-vehicle lookup minus VEH_ID, so it returns every vehicle row
        /// of the supplement in that jurisdiction; getTransmittalVehicleDtos maps each one through
        /// rsToVehicleDto.
        /// </summary>
        private string SQL_GET_TRANSMITTAL_VEHICLES = "Select * from " + SCHEMA_TRANS +
            ".MCS_IR_RECAP_VEH where ACCOUNT_NBR = @ACCOUNT_NBR\r\n                and FL_NBR= @FL_NBR\r\n                and FL_EXP_CCYY = @FL_EXP_CCYY\r\n                and FL_EXP_MM= @FL_EXP_MM\r\n                and SUP_NBR= @SUP_NBR\r\n                and JUR= @JUR";

        /// <summary>
        /// DISTINCT runs over all seven listed columns and there is no JUR filter, so a supplement
        /// stored under several jurisdictions collapses to one row when SUP_TYPE and
        /// LAST_INVOICE_NBR agree. If the same supplement key carries two different
        /// LAST_INVOICE_NBR values, for example two headers with invoice numbers 101 and 102, two
        /// rows come back for it.
        /// </summary>
        private static string SQL_GET_DISTINCT_ACCOUNTS =
            "SELECT DISTINCT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR,SUP_TYPE,LAST_INVOICE_NBR  \r\n          FROM   "
            + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER \r\n          ";

        /// <summary>
        /// Thirty-four columns paired one-to-one with thirty-four named parameters. Key and address
        /// parameters carry an _IN suffix while the six trailing columns from OFFICE_ID onward do
        /// not, and insertTrasmittalHeader must use exactly these spellings, because a parameter
        /// name that does not appear in the text leaves its placeholder unbound and the statement
        /// fails.
        /// </summary>
        private static string SQL_INS_RECAP_HEADER_TBL = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_RECAP_HEADER
                          (ACCOUNT_NBR,
                           FL_NBR,
                           FL_EXP_CCYY,
                           FL_EXP_MM,
                           SUP_NBR,
                           P_ADDR_LINE1,
                           JUR,
                           P_ADDR_LINE2,
                           P_CITY,
                           P_CNTY_IND,
                           P_ZIP,
                           P_JUR,
                           M_ADDR_LINE1,
                           M_ADDR_LINE2,
                           M_CITY,
                           M_CNTY_IND,
                           M_ZIP,
                           M_JUR,
                           FL_DBA_NAME,
                           NO_OF_MONTH,
                           RPT_FROM_DT,
                           RPT_TO_DT,
                           LAST_INVOICE_NBR,
                           LAST_PAYMENT_DT,
                           LAST_REMIT_DT,
                           FL_CARRIER_TYPE_IND,
                           SUP_TYPE,
                           PAID_DT,
                           OFFICE_ID,
                           WORKSTATION_ID,
                           LAST_UPD_TS,
                           LAST_UPD_USERID,
                           EXCHANGE_RATE,
                           INVOICE_DT)
              VALUES     ( @ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@SUP_NBR_IN,
				@P_ADDR_LINE1_IN,
				@JUR_IN,
				@P_ADDR_LINE2_IN,
				@P_CITY_IN,
				@P_CNTY_IND_IN,
				@P_ZIP_IN,
				@P_JUR_IN,
				@M_ADDR_LINE1_IN,
				@M_ADDR_LINE2_IN,
				@M_CITY_IN,
				@M_CNTY_IND_IN,
				@M_ZIP_IN,
				@M_JUR_IN,
				@FL_DBA_NAME_IN,
				@NO_OF_MONTH_IN,
				@RPT_FROM_DT_IN,
				@RPT_TO_DT_IN,
				@LAST_INVOICE_NBR_IN,
				@LAST_PAYMENT_DT_IN,
				@LAST_REMIT_DT_IN,
				@FL_CARRIER_TYPE_IND_IN,
				@SUP_TYPE_IN,
				@PAID_DT_IN,
				@OFFICE_ID, 
                @WORKSTATION_ID, 
                @LAST_UPD_TS, 
                @LAST_UPD_USERID,
                @EXCHANGE_RATE,
                @INVOICE_DT)";

        public static string
            SQL_RECAP_DETAIL_FOR_ERRORCORRECTION = "INSERT INTO " + SCHEMA_TRANS +
                                                   ".MCS_IR_RECAP_DETAIL(ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, JUR, MLG_TOTAL, MLG_PERCENT) select sup.account_nbr,sup.fl_nbr, sup.fl_exp_ccyy,sup.fl_exp_mm,sup.sup_nbr,cmlg.jur,cmlg.mlg,cmlg.mlg_percent" +
                                                   "  from " + SCHEMA_TRANS + ".MCS_IR_SUP sup" +
                                                   "  inner join (( select * from " + SCHEMA_TRANS +
                                                   ".mcs_ir_cor_mlg where  mlg_type_ind != 'N' )union(select * from " +
                                                   SCHEMA_TRANS +
                                                   ".mcs_ir_cor_ori_mlg omlg where  omlg.mlg_type_ind != 'N' and omlg.jur not in (select jur from " +
                                                   SCHEMA_TRANS +
                                                   ".mcs_ir_cor_mlg where account_nbr=omlg.account_nbr and fl_nbr=omlg.fl_nbr and fl_exp_ccyy=omlg.fl_exp_ccyy and cor_uid =omlg.cor_uid and mlg_type_ind != 'N') )) cmlg on cmlg.account_nbr=sup.account_nbr and cmlg.fl_nbr=sup.fl_nbr and cmlg.fl_exp_ccyy=sup.fl_exp_ccyy and cmlg.cor_uid =sup.uid1" +
                                                   " Where  sup.REMITTED_DT IS NULL" +
                                                   " and sup.PAYMENT_DT >= @FROM_DT" +
                                                   " and sup.PAYMENT_DT <= @TO_DT" +
                                                   " and sup.SUP_STAT_IND NOT IN ('O','I')" +
                                                   " and sup.SUP_TYPE_IND IN ('EOD','EOU')" +
                                                   " and cmlg.MLG_TYPE_IND != 'N'";

        /// <summary>
        /// Copies one detail row per jurisdiction from MCS_IR_COR_MLG for each unremitted
        /// supplement of type AUD paid inside the range, joining on account, fleet, expiry year,
        /// expiry month and cor_uid = uid1. The comparisons != 'N' and NOT IN ('O','I') are false
        /// for NULL values under SQL rules, so rows whose mileage type or status is NULL are
        /// skipped too. Workstation and user come from the supplement row, while LAST_UPD_TS comes
        /// from the caller.
        /// </summary>
        public static string SQL_RECAP_DETAIL_FOR_AUDIT = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_RECAP_DETAIL
                          (WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID,ACCOUNT_NBR,
                           FL_NBR,
                           FL_EXP_CCYY,
                           FL_EXP_MM,
                           SUP_NBR,
                           JUR,
                           MLG_TOTAL,
                           MLG_PERCENT)
              SELECT sup.WORKSTATION_ID,@LAST_UPD_TS,sup.LAST_UPD_USERID, sup.account_nbr,
                     sup.fl_nbr,
                     sup.fl_exp_ccyy,
                     sup.fl_exp_mm,
                     sup.sup_nbr,
                     cmlg.jur,
                     cmlg.mlg,
                     cmlg.mlg_percent
              FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP sup
                     INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_COR_MLG cmlg
                             ON cmlg.account_nbr = sup.account_nbr
                                AND cmlg.fl_nbr = sup.fl_nbr
                                AND cmlg.fl_exp_ccyy = sup.fl_exp_ccyy
                                AND cmlg.fl_exp_mm = sup.fl_exp_mm
                                AND cmlg.cor_uid = sup.uid1
              WHERE  sup.REMITTED_DT IS NULL
                     AND sup.PAYMENT_DT >= @FROM_DT
                     AND sup.PAYMENT_DT <= @TO_DT
                     AND sup.SUP_STAT_IND NOT IN ( 'O', 'I' )
                     AND sup.SUP_TYPE_IND IN ( 'AUD' )
                     AND cmlg.mlg_type_ind != 'N' 
              ";

        private static string SQL_INS_RECAP_DETAIL_TBL = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_RECAP_DETAIL
                          (ACCOUNT_NBR,
                           FL_NBR,
                           FL_EXP_CCYY,
                           FL_EXP_MM,
                           SUP_NBR,
                           JUR,
                           MLG_TOTAL,
                           MLG_PERCENT,
                           OFFICE_ID,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID)
              VALUES     ( @ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@SUP_NBR_IN,
				@JUR_IN,
				@TOTAL_MLG_IN,
				@PERCENT_IN,
				@OFFICE_ID, @WORKSTATION_ID, @LAST_UPD_TS, @LAST_UPD_USERID) 
              ";

        /// <summary>
        /// Fifteen columns for one mileage row: the five supplement key columns, DETAIL_JUR and
        /// JUR, the three detail values, DETAIL_PLAN and the four audit columns.
        /// insertTransmittalMileageDetail binds the fifteen parameters, and
        /// bulkinsertTransmitalMilage maps the same fifteen destination columns.
        /// </summary>
        private static string SQL_INS_MILEAGE_DETAIL_TBL = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_RECAP_MLG
                          (ACCOUNT_NBR,
                           FL_NBR,
                           FL_EXP_CCYY,
                           FL_EXP_MM,
                           SUP_NBR,
                           DETAIL_JUR,
                           JUR,
                           DETAIL_MLG,
                           DETAIL_PERCENT,
                           DETAIL_MLG_TYPE,
                           DETAIL_PLAN,
                           OFFICE_ID,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID)
              VALUES     ( @ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@SUP_NBR_IN,
				@DETAIL_JUR_IN,
				@JUR_IN,
				@DETAIL_MLG_IN,
				@DETAIL_PERCENT_IN,
				@DETAIL_MLG_TYPE_IN,
				@DETAIL_PLAN_IN,
				@OFFICE_ID, @WORKSTATION_ID, @LAST_UPD_TS, @LAST_UPD_USERID) 
              ";

        /// <summary>
        /// Thirty-one columns per vehicle row. HST_RST_M and EXCESS_CREDIT_M, like the audit
        /// columns, are placeholders without the _IN suffix, and insertTransmittalVehicleDetail
        /// binds them under those exact names; the same thirty-one destination columns appear in
        /// the SqlBulkCopy mappings of bulkinsertTransmitalVehicle.
        /// </summary>
        private static string SQL_INS_VEHICLE_DETAIL_TBL = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_RECAP_VEH
                          (ACCOUNT_NBR,
                           FL_NBR,
                           FL_EXP_CCYY,
                           FL_EXP_MM,
                           SUP_NBR,
                           VEH_ID,
                           MODEL_CCYY,
                           AXLES,
                           COMBINED_AXLES,
                           SEATS,
                           UNLADEN_WGT,
                           GROSS_WGT,
                           GROSS_WGT_OLD,
                           PURCH_M,
                           FACTORY_M,
                           IRP_FEE_M,
                           MODEL_MAKE_IND,
                           CREDIT_M,
                           BODY_STYLE_IND,
                           SRVC_TYPE_IND,
                           JUR,
                           CALRARIO_F,
                           PURCHASE_DT,
                           VEH_FULL_M,
                           FUEL_TYPE_IND,
                           HST_RST_M,
                           OFFICE_ID,
                           EXCESS_CREDIT_M,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID)
              VALUES      ( @ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@SUP_NBR_IN,
				@VEH_ID_IN,
				@MODEL_CCYY_IN,
				@AXLES_IN,
				@COMBINED_AXLES_IN,
				@SEATS_IN,
				@UNLADEN_WGT_IN,
				@GROSS_WGT_IN,
				@GROSS_WGT_OLD_IN,
				@PURCH_M_IN,
				@FACTORY_M_IN,
				@IRP_FEE_M_IN,
				@MODEL_MAKE_IND_IN,
				@CREDIT_M_IN,
				@BODY_STYLE_IND_IN,
				@SRVC_TYPE_IND_IN,
				@JUR_IN,
				@CALRARIO_F_IN,
				@PURCHASE_DT_IN,
				@VEH_FULL_M_IN,
				@FUEL_TYPE_IND_IN,
				@HST_RST_M,
				@OFFICE_ID,
				@EXCESS_CREDIT_M, @WORKSTATION_ID, @LAST_UPD_TS, @LAST_UPD_USERID) 
              ";

        /// <summary>
        /// One row per supplement header in the requested jurisdiction, joined to its vehicles and
        /// to MCS_IR_FL for the registrant name, excluding AUD, EOD and EOU types. Vehicle money is
        /// summed per group, and AMOUNTS_PAID is the summed fee less the summed credit: vehicles
        /// with fees 300 and 200 and credits 50 and 0 give IRP_FEE_M 500, CREDIT_M 50, AMOUNTS_PAID
        /// 450. A header with no vehicle rows, or no MCS_IR_FL row, drops out because these are
        /// inner joins.
        /// </summary>
        private static string
            SQL_GET_TRANS_NOTICE_DETAIL = "SELECT A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM, A.SUP_NBR, SUM(C.IRP_FEE_M) AS IRP_FEE_M,SUM(C.CREDIT_M) AS CREDIT_M,SUM(C.IRP_FEE_M)-SUM(C.CREDIT_M) AS AMOUNTS_PAID, A.LAST_PAYMENT_DT, A.P_ADDR_LINE1, A.P_ADDR_LINE2, A.P_CITY, A.P_CNTY_IND, A.P_ZIP, A.P_JUR, A.FL_DBA_NAME,A.LAST_INVOICE_NBR, F.REGISTRANT_NAME "
                                          + "FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER A, " + SCHEMA_TRANS +
                                          ".MCS_IR_RECAP_VEH C, " + SCHEMA_TRANS + ".MCS_IR_FL F "
                                          + "WHERE A.ACCOUNT_NBR     = C.ACCOUNT_NBR "
                                          + "AND A.FL_NBR      = C.FL_NBR "
                                          + "AND A.FL_EXP_CCYY = C.FL_EXP_CCYY "
                                          + "AND A.FL_EXP_MM   = C.FL_EXP_MM "
                                          + "AND A.SUP_NBR     = C.SUP_NBR "
                                          + "AND A.JUR         = C.JUR  "
                                          + "AND A.ACCOUNT_NBR= F.ACCOUNT_NBR "
                                          + "AND A.FL_NBR = F.FL_NBR "
                                          + "AND A.FL_EXP_CCYY = F.FL_EXP_CCYY "
                                          + "AND A.FL_EXP_MM = F.FL_EXP_MM "
                                          + "AND A.SUP_TYPE NOT IN('AUD','EOD','EOU') "
                                          + "AND A.JUR         = @JUR_IN "
                                          +
                                         "GROUP BY A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_CCYY, A.FL_EXP_MM, A.SUP_NBR,A.LAST_PAYMENT_DT, A.P_ADDR_LINE1, A.P_ADDR_LINE2,A.P_CITY,A.P_CNTY_IND,A.P_ZIP,A.P_JUR, A.FL_DBA_NAME,A.LAST_INVOICE_NBR, F.REGISTRANT_NAME ";

        /// <summary>
        /// Lists audit figures per jurisdiction for AUD headers: the header's LAST_INVOICE_NBR must
        /// equal the audit id and its JUR the audit's jurisdiction code, and only jurisdictions
        /// whose fee row has AUDITACTION 'CLOSED' qualify. The FEE table is used only as a filter.
        /// Aliases such as DETAIL_MLG, ORI_FEES and AUDITAMT are the names the reader in
        /// getAuditUniformTransmittalNoticeDetailsByJur expects.
        /// </summary>
        private static string SQL_GET_AUDIT_TRANS_NOTICE_DETAIL = @"SELECT A.ACCOUNT_NBR,
                A.FL_NBR,
                A.FL_EXP_CCYY,
                A.FL_EXP_MM,
                A.P_ADDR_LINE1,
                A.P_ADDR_LINE2,
                A.P_CITY,
                A.P_CNTY_IND,
                A.P_ZIP,
                A.P_JUR,
                A.FL_DBA_NAME,
                A.JUR,
                A.SUP_NBR,
                A.LAST_INVOICE_NBR AS AUDIT_ID,
                AJUR.REPORTEDDISTANCE AS ORI_MLG,
                AJUR.REPORTEDPRORATEPCT AS ORI_PERCENT,
                AJUR.AUDITEDDISTANCE AS DETAIL_MLG,
                AJUR.ADJUSTEDPRORATEPCT AS DETAIL_PERCENT,
                AJUR.AUDITEDFEES AS AUDITAMT,
                AJUR.ORIGINALFEES AS ORI_FEES
         FROM   dbo.MCS_IR_RECAP_HEADER A,
				dbo.MCS_IR_AUDITJURISDICTIONS AJUR,
                dbo.MCS_IR_AUDITFEES FEE
         WHERE  A.JUR = @JUR_IN
                AND A.SUP_TYPE = 'AUD'  
				AND A.LAST_INVOICE_NBR = AJUR.AUDITID  
				AND A.JUR = AJUR.JURISDICTIONCODE 
				AND A.JUR = @JUR_IN
                    AND FEE.ID = AJUR.AUDITFEEID 
					AND FEE.AUDITACTION ='CLOSED'";

        private static string
            SQL_GET_TRANSMITTAL_DETAIL = "WITH TEST AS(" +
                                        " SELECT DISTINCT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM,SUP_NBR,JUR,BODY_STYLE_IND AS VEHTYPE,GROSS_WGT FROM " +
                                        SCHEMA_TRANS + ".MCS_IR_RECAP_VEH" +
                                        " WHERE JUR= @JUR_IN" +
                                        ") " +
                                        " SELECT A.*,B.FL_DBA_NAME,B.NO_OF_MONTH AS NO_OF_MONTH,C.DETAIL_MLG AS JURIS_MILES,C.DETAIL_PERCENT AS MIL_PERCENT, B.SUP_TYPE, "
                                        +
                                        " ( SELECT COUNT(*)" +
                                        " FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_VEH D" +
                                        " WHERE A.ACCOUNT_NBR    = D.ACCOUNT_NBR" +
                                        " AND A.FL_NBR         = D.FL_NBR " +
                                        " AND A.FL_EXP_CCYY    = D.FL_EXP_CCYY " +
                                        " AND A.FL_EXP_MM      = D.FL_EXP_MM" +
                                        " AND A.SUP_NBR        = D.SUP_NBR " +
                                        " AND A.JUR            = D.JUR " +
                                        " AND A.VEHTYPE        = D.BODY_STYLE_IND " +
                                        " AND A.GROSS_WGT      = D.GROSS_WGT" +
                                        ") AS TOT_VEH, " +
                                        " ( SELECT  (SUM(IRP_FEE_M)-SUM(CREDIT_M)) " +
                                        " FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_VEH D" +
                                        " WHERE A.ACCOUNT_NBR    = D.ACCOUNT_NBR" +
                                        " AND A.FL_NBR         = D.FL_NBR " +
                                        " AND A.FL_EXP_CCYY    = D.FL_EXP_CCYY " +
                                        " AND A.FL_EXP_MM      = D.FL_EXP_MM" +
                                        " AND A.SUP_NBR        = D.SUP_NBR " +
                                        " AND A.JUR            = D.JUR " +
                                        " AND A.VEHTYPE        = D.BODY_STYLE_IND " +
                                        " AND A.GROSS_WGT      = D.GROSS_WGT" +
                                        ") AS AMOUNTS_PAID, " +
                                        " ( SELECT  (SUM(VEH_FULL_M)) " +
                                        " FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_VEH D" +
                                        " WHERE A.ACCOUNT_NBR    = D.ACCOUNT_NBR" +
                                        " " +
                                        " AND A.FL_NBR         = D.FL_NBR " +
                                        " AND A.FL_EXP_CCYY    = D.FL_EXP_CCYY " +
                                        " AND A.FL_EXP_MM      = D.FL_EXP_MM" +
                                        " AND A.SUP_NBR        = D.SUP_NBR " +
                                        " AND A.JUR            = D.JUR " +
                                        " AND A.VEHTYPE        = D.BODY_STYLE_IND " +
                                        " AND A.GROSS_WGT      = D.GROSS_WGT" +
                                        ") AS VEH_FULL_M, " +
                                        " ( SELECT  (SUM(CREDIT_M))" +
                                        " FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_VEH D" +
                                        " WHERE A.ACCOUNT_NBR    = D.ACCOUNT_NBR AND A.FL_NBR         = D.FL_NBR AND A.FL_EXP_CCYY    = D.FL_EXP_CCYY AND A.FL_EXP_MM      = D.FL_EXP_MM " +
                                        "AND A.SUP_NBR        = D.SUP_NBR AND A.JUR            = D.JUR" +
                                        " AND A.VEHTYPE        = D.BODY_STYLE_IND" +
                                        " AND A.GROSS_WGT      = D.GROSS_WGT) CREDIT_M" +
                                        " FROM TEST A, " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER B, " + SCHEMA_TRANS +
                                        ".MCS_IR_RECAP_MLG C " +
                                        " WHERE  A.ACCOUNT_NBR = B.ACCOUNT_NBR" +
                                        " AND A.FL_NBR      = B.FL_NBR" +
                                        " AND A.FL_EXP_CCYY = B.FL_EXP_CCYY " +
                                        " AND A.FL_EXP_MM   = B.FL_EXP_MM" +
                                        " AND A.SUP_NBR     = B.SUP_NBR " +
                                        " AND A.JUR         = B.JUR " +
                                        " AND B.SUP_TYPE  NOT IN('AUD','EOD','EOU') " +
                                        " AND A.ACCOUNT_NBR = C.ACCOUNT_NBR " +
                                        " AND A.FL_NBR      = C.FL_NBR" +
                                        " AND A.FL_EXP_CCYY = C.FL_EXP_CCYY " +
                                        " AND A.FL_EXP_MM   = C.FL_EXP_MM" +
                                        " AND A.SUP_NBR     = C.SUP_NBR " +
                                        " AND A.JUR         = C.JUR " +
                                        " AND A.JUR         = C.DETAIL_JUR " +
                                        " ORDER BY A.ACCOUNT_NBR,A.FL_EXP_CCYY DESC,A.FL_NBR,A.SUP_NBR ";

        /// <summary>
        /// COUNT(DISTINCT VEH_ID) counts each vehicle once even if it appears on several rows for
        /// the supplement, and an aggregate without GROUP BY always returns one row, so the count
        /// is 0 rather than missing when nothing matches.
        /// </summary>
        private static string
            SQL_GET_TOT_NO_OF_VEH =
                "SELECT COUNT(DISTINCT VEH_ID) AS TOT_VEH FROM " + SCHEMA_TRANS +
                ".MCS_IR_RECAP_VEH WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN AND FL_EXP_MM = @FL_EXP_MM_IN AND SUP_NBR = @SUP_NBR_IN AND JUR= @JUR_IN";

        /// <summary>
        /// Adds up DETAIL_MLG only on the mileage row where DETAIL_JUR equals JUR, so mileage that
        /// one jurisdiction records for other jurisdictions is left out. The CAST to DECIMAL makes
        /// the sum numeric whatever type the column holds; with no matching rows SUM yields NULL.
        /// </summary>
        private static string
            SQL_GET_TOT_MILEAGE =
                "SELECT SUM(CAST(DETAIL_MLG AS DECIMAL)) AS TOTMILEAGE FROM " + SCHEMA_TRANS +
                ".MCS_IR_RECAP_MLG " +
                " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN AND FL_EXP_MM = @FL_EXP_MM_IN AND SUP_NBR = @SUP_NBR_IN AND JUR = @JUR_IN AND DETAIL_JUR = @JUR_IN";

        private static string SQL_GET_RECAP_MILEAGE_DETAIL =
            "SELECT ACCOUNT_NBR,\r\n                " +
            "DETAIL_JUR,\r\n                " +
            "DETAIL_MLG,\r\n                " +
            "DETAIL_MLG_TYPE,\r\n                " +
            "DETAIL_PERCENT,\r\n                " +
            "DETAIL_PLAN,\r\n                " +
            "FL_EXP_CCYY,\r\n                " +
            "FL_EXP_MM,\r\n                " +
            "FL_NBR,\r\n                " +
            "JUR,\r\n                " +
            "SUP_NBR,\r\n                " +
            "OFFICE_ID,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID\r\n                " +
            "FROM " + SCHEMA_TRANS +
            ".MCS_IR_RECAP_MLG" +
            " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY = @FL_EXP_CCYY_IN AND FL_EXP_MM = @FL_EXP_MM_IN AND SUP_NBR = @SUP_NBR_IN AND JUR = @JUR_IN";

        /// <summary>
        /// Adds a computed TOTAPPVEHFEE to the full vehicle row, the vehicle's fee less its credit:
        /// IRP_FEE_M 250 and CREDIT_M 40 give 210. A NULL in either column makes the result NULL,
        /// as SQL subtraction does.
        /// </summary>
        private static string
            SQL_GET_RECAP_VEH_DETAIL = "SELECT  A.*,\r\n                (A.IRP_FEE_M - A.CREDIT_M) AS TOTAPPVEHFEE " +
                                       "FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_VEH A " +
                                       "WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN  " +
                                       "AND A.FL_NBR = @FL_NBR_IN " +
                                       "AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN  " +
                                       "AND A.FL_EXP_MM = @FL_EXP_MM_IN " +
                                       "AND A.SUP_NBR = @SUP_NBR_IN " +
                                       "AND A.JUR = @JUR_IN";

        /// <summary>
        /// All header rows for one jurisdiction regardless of SUP_TYPE, chosen by
        /// getHeaderDetailsByJur for action code 'C'. The column list is the set rsToHeaderDto
        /// reads, so any column added to that mapper has to be added here and in the five other
        /// header queries.
        /// </summary>
        private static string
            SQL_GET_RECAP_HEADER = "SELECT \r\n                " +
                                      "ACCOUNT_NBR,\r\n                " +
                                      "FL_CARRIER_TYPE_IND,\r\n                " +
                                      "FL_DBA_NAME,\r\n                " +
                                      "FL_EXP_CCYY,\r\n                " +
                                      "FL_EXP_MM,\r\n                " +
                                      "FL_NBR,\r\n                " +
                                      "JUR,\r\n                " +
                                      "LAST_INVOICE_NBR,\r\n                " +
                                      "LAST_PAYMENT_DT,\r\n                " +
                                      "LAST_REMIT_DT,\r\n                " +
                                      "M_ADDR_LINE1,\r\n                " +
                                      "M_ADDR_LINE2,\r\n                " +
                                      "M_CITY,\r\n                " +
                                      "M_CNTY_IND,\r\n                " +
                                      "M_JUR,\r\n                " +
                                      "M_ZIP,\r\n                " +
                                      "NO_OF_MONTH,\r\n                " +
                                      "PAID_DT,\r\n                " +
                                      "P_ADDR_LINE1,\r\n                " +
                                      "P_ADDR_LINE2,\r\n                " +
                                      "P_CITY,\r\n                " +
                                      "P_CNTY_IND,\r\n                " +
                                      "P_JUR,\r\n                " +
                                     "P_ZIP,\r\n                " +
                                      "RPT_FROM_DT,\r\n                " +
                                      "RPT_TO_DT,\r\n                " +
                                      "SUP_NBR,\r\n                " +
                                      "SUP_TYPE,\r\n                " +
                                      "OFFICE_ID,\r\n                " +
                                      "WORKSTATION_ID,\r\n                " +
                                      "LAST_UPD_TS,\r\n                " +
                                      "LAST_UPD_USERID,\r\n                " +
                                      "EXCHANGE_RATE,\r\n                " +
                                      "INVOICE_DT\r\n                " +
                                      "FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER " +
                                      "WHERE JUR = @JUR_IN ";

        /// <summary>
        /// Same columns as SQL_GET_RECAP_HEADER but drops AUD, EOD and EOU headers; chosen for
        /// action code 'S'. NOT IN also drops headers whose SUP_TYPE is NULL.
        /// </summary>
        private static string
            SQL_GET_RECAP_HEADER_FOR_SUP = "SELECT \r\n            " +
                                             "ACCOUNT_NBR,\r\n                " +
                                             "FL_CARRIER_TYPE_IND,\r\n                " +
                                             "FL_DBA_NAME,\r\n                " +
                                             "FL_EXP_CCYY,\r\n                " +
                                             "FL_EXP_MM,\r\n                " +
                                             "FL_NBR,\r\n                " +
                                             "JUR,\r\n                " +
                                             "LAST_INVOICE_NBR,\r\n                " +
                                             "LAST_PAYMENT_DT,\r\n                " +
                                             "LAST_REMIT_DT,\r\n                " +
                                             "M_ADDR_LINE1,\r\n                " +
                                             "M_ADDR_LINE2,\r\n                " +
                                             "M_CITY,\r\n                " +
                                             "M_CNTY_IND,\r\n                " +
                                             "M_JUR,\r\n                " +
                                             "M_ZIP,\r\n                " +
                                             "NO_OF_MONTH,\r\n                " +
                                             "PAID_DT,\r\n                " +
                                             "P_ADDR_LINE1,\r\n                " +
                                             "P_ADDR_LINE2,\r\n                " +
                                             "P_CITY,\r\n                " +
                                             "P_CNTY_IND,\r\n                " +
                                             "P_JUR,\r\n                " +
                                             "P_ZIP,\r\n                " +
                                             "RPT_FROM_DT,\r\n                " +
                                             "RPT_TO_DT,\r\n                " +
                                             "SUP_NBR,\r\n                " +
                                             "SUP_TYPE,\r\n                " +
                                             "OFFICE_ID,\r\n                " +
                                             "WORKSTATION_ID,\r\n                " +
                                             "LAST_UPD_TS,\r\n                " +
                                             "LAST_UPD_USERID,\r\n                " +
                                             "EXCHANGE_RATE, \r\n                " +
                                             "INVOICE_DT\r\n           " +
                                             "FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER " +
                                             "WHERE SUP_TYPE NOT IN('AUD','EOD','EOU') " + "AND JUR = @JUR_IN ";

        /// <summary>
        /// The reverse filter of the 'S' query, keeping only EOD and EOU headers for the
        /// jurisdiction; chosen for action code 'E'.
        /// </summary>
        private static string
            SQL_GET_RECAP_HEADER_FOR_ERR_CORR = "SELECT ACCOUNT_NBR,\r\n                " +
                                                    "FL_CARRIER_TYPE_IND,\r\n                " +
                                                    "FL_DBA_NAME,\r\n                " +
                                                    "FL_EXP_CCYY,\r\n                " +
                                                    "FL_EXP_MM,\r\n                " +
                                                    "FL_NBR,\r\n                " +
                                                    "JUR,\r\n                " +
                                                    "LAST_INVOICE_NBR,\r\n                " +
                                                    "LAST_PAYMENT_DT,\r\n                " +
                                                    "LAST_REMIT_DT,\r\n                " +
                                                    "M_ADDR_LINE1,\r\n                " +
                                                    "M_ADDR_LINE2,\r\n                " +
                                                    "M_CITY,\r\n                " +
                                                    "M_CNTY_IND,\r\n                " +
                                                    "M_JUR,\r\n                " +
                                                    "M_ZIP,\r\n                " +
                                                    "NO_OF_MONTH,\r\n                " +
                                                    "PAID_DT,\r\n                " +
                                                    "P_ADDR_LINE1,\r\n                " +
                                                    "P_ADDR_LINE2,\r\n                " +
                                                    "P_CITY,\r\n                " +
                                                    "P_CNTY_IND,\r\n                " +
                                                    "P_JUR,\r\n                " +
                                                    "P_ZIP,\r\n                " +
                                                    "RPT_FROM_DT,\r\n                " +
                                                    "RPT_TO_DT,\r\n                " +
                                                    "SUP_NBR,\r\n                " +
                                                    "SUP_TYPE,\r\n                " +
                                                    "OFFICE_ID,\r\n                " +
                                                    "WORKSTATION_ID,\r\n                " +
                                                    "LAST_UPD_TS,\r\n                " +
                                                    "LAST_UPD_USERID,\r\n                " +
                                                    "EXCHANGE_RATE, \r\n                " +
                                                    "INVOICE_DT\r\n                " +
                                                    "FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER " +
                                                    "WHERE SUP_TYPE IN( 'EOD','EOU') " + "AND JUR = @JUR_IN ";


        /// <summary>
        /// Takes no parameter; for each supplement key it keeps only the header whose JUR is the
        /// largest under the database's string ordering, so a supplement with headers under AZ and
        /// TX returns just the TX row. Two headers with the same key and the same largest JUR would
        /// both be returned.
        /// </summary>
        private static string
            SQL_GET_RECAP_HEADER2 = "SELECT \r\n                " +
                                    "ACCOUNT_NBR,\r\n                " +
                                    "FL_CARRIER_TYPE_IND,\r\n                " +
                                    "FL_DBA_NAME,\r\n                " +
                                    "FL_EXP_CCYY,\r\n                " +
                                    "FL_EXP_MM,\r\n                " +
                                    "FL_NBR,\r\n                " +
                                    "JUR,\r\n                " +
                                    "LAST_INVOICE_NBR,\r\n                " +
                                    "LAST_PAYMENT_DT,\r\n                " +
                                    "LAST_REMIT_DT,\r\n                " +
                                    "M_ADDR_LINE1,\r\n                " +
                                    "M_ADDR_LINE2,\r\n                " +
                                    "M_CITY,\r\n                " +
                                    "M_CNTY_IND,\r\n                " +
                                    "M_JUR,\r\n                " +
                                    "M_ZIP,\r\n                " +
                                    "NO_OF_MONTH,\r\n                " +
                                    "PAID_DT,\r\n                " +
                                    "P_ADDR_LINE1,\r\n                " +
                                    "P_ADDR_LINE2,\r\n                " +
                                    "P_CITY,\r\n                " +
                                    "P_CNTY_IND,\r\n                " +
                                    "P_JUR,\r\n                " +
                                    "P_ZIP,\r\n                " +
                                    "RPT_FROM_DT,\r\n                " +
                                    "RPT_TO_DT,\r\n                " +
                                    "SUP_NBR,\r\n                " +
                                    "SUP_TYPE,\r\n                " +
                                    "OFFICE_ID,\r\n                " +
                                    "WORKSTATION_ID,\r\n                " +
                                    "LAST_UPD_TS,\r\n                " +
                                    "LAST_UPD_USERID,\r\n                " +
                                    "EXCHANGE_RATE, \r\n                " +
                                    "INVOICE_DT\r\n                " +
                                    "FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER A " +
                                    "WHERE JUR = (SELECT MAX(JUR) FROM " + SCHEMA_TRANS +
                                    ".MCS_IR_RECAP_HEADER WHERE ACCOUNT_NBR = A.ACCOUNT_NBR AND FL_NBR = A.FL_NBR AND FL_EXP_CCYY = A.FL_EXP_CCYY AND FL_EXP_MM = A.FL_EXP_MM AND SUP_NBR = A.SUP_NBR)";


        /// <summary>
        /// The MAX(JUR) subquery looks at headers of every type while the outer filter drops AUD,
        /// EOD and EOU, so when a supplement's highest JUR belongs to an excluded header, no row
        /// comes back for that supplement even if it has a qualifying header under a lower JUR.
        /// </summary>
        private static string
            SQL_GET_RECAP_HEADER_FOR_SUP2 = "SELECT \r\n            " +
                                            "ACCOUNT_NBR,\r\n                " +
                                            "FL_CARRIER_TYPE_IND,\r\n                " +
                                            "FL_DBA_NAME,\r\n                " +
                                            "FL_EXP_CCYY,\r\n                " +
                                            "FL_EXP_MM,\r\n                " +
                                            "FL_NBR,\r\n                " +
                                            "JUR,\r\n                " +
                                            "LAST_INVOICE_NBR,\r\n                " +
                                            "LAST_PAYMENT_DT,\r\n                " +
                                            "LAST_REMIT_DT,\r\n                " +
                                            "M_ADDR_LINE1,\r\n                " +
                                            "M_ADDR_LINE2,\r\n                " +
                                            "M_CITY,\r\n                " +
                                            "M_CNTY_IND,\r\n                " +
                                            "M_JUR,\r\n                " +
                                            "M_ZIP,\r\n                " +
                                            "NO_OF_MONTH,\r\n                " +
                                            "PAID_DT,\r\n                " +
                                            "P_ADDR_LINE1,\r\n                " +
                                            "P_ADDR_LINE2,\r\n                " +
                                            "P_CITY,\r\n                " +
                                            "P_CNTY_IND,\r\n                " +
                                            "P_JUR,\r\n                " +
                                            "P_ZIP,\r\n                " +
                                            "RPT_FROM_DT,\r\n                " +
                                            "RPT_TO_DT,\r\n                " +
                                            "SUP_NBR,\r\n                " +
                                            "SUP_TYPE,\r\n                " +
                                            "OFFICE_ID,\r\n                " +
                                            "WORKSTATION_ID,\r\n                " +
                                            "LAST_UPD_TS,\r\n                " +
                                            "LAST_UPD_USERID,\r\n                " +
                                            "EXCHANGE_RATE, \r\n                " +
                                            "INVOICE_DT \r\n           " +
                                            "FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER A " +
                                            "WHERE SUP_TYPE NOT IN('AUD','EOD','EOU') " + "AND JUR = (SELECT MAX(JUR) FROM " +
                                            SCHEMA_TRANS +
                                            ".MCS_IR_RECAP_HEADER WHERE ACCOUNT_NBR = A.ACCOUNT_NBR AND FL_NBR = A.FL_NBR AND FL_EXP_CCYY = A.FL_EXP_CCYY AND FL_EXP_MM = A.FL_EXP_MM AND SUP_NBR = A.SUP_NBR)";

        /// <summary>
        /// EOD and EOU counterpart of the 'S' variant; the same rule applies, with the MAX taken
        /// over every header type before the type filter is applied.
        /// </summary>
        private static string
            SQL_GET_RECAP_HEADER_FOR_ERR_CORR2 = "SELECT ACCOUNT_NBR,\r\n                " +
                                                 "FL_CARRIER_TYPE_IND,\r\n                " +
                                                 "FL_DBA_NAME,\r\n                " +
                                                 "FL_EXP_CCYY,\r\n                " +
                                                 "FL_EXP_MM,\r\n                " +
                                                 "FL_NBR,\r\n                " +
                                                 "JUR,\r\n                " +
                                                 "LAST_INVOICE_NBR,\r\n                " +
                                                 "LAST_PAYMENT_DT,\r\n                " +
                                                 "LAST_REMIT_DT,\r\n                " +
                                                 "M_ADDR_LINE1,\r\n                " +
                                                 "M_ADDR_LINE2,\r\n                " +
                                                 "M_CITY,\r\n                " +
                                                 "M_CNTY_IND,\r\n                " +
                                                 "M_JUR,\r\n                " +
                                                 "M_ZIP,\r\n                " +
                                                 "NO_OF_MONTH,\r\n                " +
                                                 "PAID_DT,\r\n                " +
                                                 "P_ADDR_LINE1,\r\n                " +
                                                 "P_ADDR_LINE2,\r\n                " +
                                                 "P_CITY,\r\n                " +
                                                 "P_CNTY_IND,\r\n                " +
                                                 "P_JUR,\r\n                " +
                                                 "P_ZIP,\r\n                " +
                                                 "RPT_FROM_DT,\r\n                " +
                                                 "RPT_TO_DT,\r\n                " +
                                                 "SUP_NBR,\r\n                " +
                                                 "SUP_TYPE,\r\n                " +
                                                 "OFFICE_ID,\r\n                " +
                                                 "WORKSTATION_ID,\r\n                " +
                                                 "LAST_UPD_TS,\r\n                " +
                                                 "LAST_UPD_USERID,\r\n                " +
                                                 "EXCHANGE_RATE, \r\n                " +
                                                 "INVOICE_DT \r\n                " +
                                                 "FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER A " +
                                                 "WHERE SUP_TYPE IN( 'EOD','EOU') " + "AND JUR = (SELECT MAX(JUR) FROM " +
                                                 SCHEMA_TRANS +
                                                 ".MCS_IR_RECAP_HEADER WHERE ACCOUNT_NBR = A.ACCOUNT_NBR AND FL_NBR = A.FL_NBR AND FL_EXP_CCYY = A.FL_EXP_CCYY AND FL_EXP_MM = A.FL_EXP_MM AND SUP_NBR = A.SUP_NBR)";

        /// <summary>
        /// One row per supplement key, ignoring jurisdiction, read by getDistinctsSupplement.
        /// </summary>
        private static string SQL_GET_DISTINCT_SUPPLEMENT = "SELECT DISTINCT ACCOUNT_NBR, FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER";

        /// <summary>
        /// Sorted list of every jurisdiction that has at least one header row, read by
        /// getDistinctJur.
        /// </summary>
        private static string SQL_GET_DISTINCT_JUR = "SELECT DISTINCT(JUR) FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER ORDER BY JUR";

        private static string SQL_GET_SUMMARY_REPORT_DETAILS_FOR_IRPAMT = "SELECT SUM(B.IRP_FEE_M)-SUM(B.CREDIT_M) AS AMOUNT FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER A, " + SCHEMA_TRANS + ".MCS_IR_RECAP_VEH B WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR AND A.FL_NBR      = B.FL_NBR AND A.FL_EXP_CCYY = B.FL_EXP_CCYY AND A.FL_EXP_MM   = B.FL_EXP_MM AND A.SUP_NBR     = B.SUP_NBR AND A.JUR         = @JUR_IN AND B.JUR         = @JUR_IN2 AND A.SUP_TYPE  NOT IN('AUD','EOD','EOU') ";
        /// <summary>
        /// Same sum as the IRP query but only over EOD and EOU headers.
        /// </summary>
        private static string SQL_GET_SUMMARY_REPORT_DETAILS_FOR_ERRCORR_AMT = "SELECT SUM(B.IRP_FEE_M)-SUM(B.CREDIT_M) AS AMOUNT FROM " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER A, " + SCHEMA_TRANS + ".MCS_IR_RECAP_VEH B WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR AND A.FL_NBR      = B.FL_NBR AND A.FL_EXP_CCYY = B.FL_EXP_CCYY AND A.FL_EXP_MM   = B.FL_EXP_MM AND A.SUP_NBR     = B.SUP_NBR AND A.JUR         = @JUR_IN AND B.JUR         = @JUR_IN2 AND A.SUP_TYPE IN('EOD','EOU') ";

        private static string SQL_GET_SUMMARY_REPORT_DETAILS_FOR_AUDIT_AMT = @"SELECT SUM(AJUR.AUDITEDFEES)-SUM(AJUR.ORIGINALFEES) AS AMOUNT
         FROM   dbo.MCS_IR_RECAP_HEADER A,
				dbo.MCS_IR_AUDITJURISDICTIONS AJUR,
                dbo.MCS_IR_AUDITFEES FEE
         WHERE  A.JUR = @JUR_IN
                AND A.SUP_TYPE = 'AUD'  
				AND A.LAST_INVOICE_NBR = AJUR.AUDITID  
				AND A.JUR = AJUR.JURISDICTIONCODE 
                    AND FEE.ID = AJUR.AUDITFEEID 
					AND FEE.AUDITACTION ='CLOSED'";

        /// <summary>
        /// {0} is a placeholder filled by String.Format in getDetailsForNonIRPJurSummaryReportForAP
        /// with the clause returned by addQueryArray. Rows are grouped by jurisdiction and
        /// reporting period, and HAVING drops groups whose net of fees minus credits is not
        /// positive: fees 100 and credits 100 give 0, so that group does not appear. Because the
        /// text goes through String.Format, any literal brace added here must be doubled.
        /// </summary>
        private static string SQL_GET_SUMMARY_REPORT_DETAILS_FOR_AP = "SELECT A.JUR,\r\n                                                                           A.RPT_FROM_DT,\r\n                                                                           A.RPT_TO_DT,\r\n                                                                           Sum(B.IRP_FEE_M - B.CREDIT_M) AS AMOUNT\r\n                                                                    FROM   " +
                                                                      SCHEMA_TRANS +
                                                                      ".MCS_IR_RECAP_HEADER A,\r\n                                                                           " +
                                                                      SCHEMA_TRANS +
                                                                      ".MCS_IR_RECAP_VEH B\r\n                                                                    WHERE  A.ACCOUNT_NBR = B.ACCOUNT_NBR\r\n                                                                           AND A.FL_NBR = B.FL_NBR\r\n                                                                           AND A.FL_EXP_CCYY = B.FL_EXP_CCYY\r\n                                                                           AND A.FL_EXP_MM = B.FL_EXP_MM\r\n                                                                           AND A.SUP_NBR = B.SUP_NBR\r\n                                                                           AND A.JUR = B.JUR\r\n                                                                           {0}                                                                           \r\n                                                                    GROUP  BY A.JUR,\r\n                                                                              A.RPT_FROM_DT,\r\n                                                                              A.RPT_TO_DT having Sum(B.IRP_FEE_M - B.CREDIT_M) > 0 ";

        /// <summary>
        /// CD_JUR can hold several rows per code; the subquery keeps the row with the latest
        /// JUR_SRVC_TS, so the name in force most recently is returned.
        /// </summary>
        private static string
            SQL_GET_JURISDICTION_NAME = " SELECT JUR_NAME " +
                                        " FROM " + SCHEMA_CD + ".CD_JUR A WHERE JUR = @JUR_IN" +
                                        " AND JUR_SRVC_TS = (SELECT MAX(JUR_SRVC_TS) FROM " +
                                        SCHEMA_CD + ".CD_JUR WHERE JUR =A.JUR)";

        private static string
            SQL_GET_AUDIT_TRANS_DIFF_AMT =
                "SELECT \r\n                AJUR.AUDITEDFEES AS AUDITED_FEES,\r\n                AJUR.ORIGINALFEES AS ORI_FEES\r\n " +
                "        FROM   " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER A,\r\n\t\t\t\t" +
                SCHEMA_TRANS +
                ".MCS_IR_AUDITJURISDICTIONS AJUR,\r\n                " + SCHEMA_TRANS +
                ".MCS_IR_AUDITFEES FEE\r\n         " +
                "WHERE  A.JUR = @DETAIL_JUR_IN\r\n                " +
                "AND A.SUP_TYPE ='AUD' " +
                "AND  A.ACCOUNT_NBR = @ACCOUNT_NBR_IN" +
                " AND A.FL_NBR      = @FL_NBR_IN" +
                " AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN " +
                "AND A.FL_EXP_MM   = @FL_EXP_MM_IN " +
                "AND A.SUP_NBR     = @SUP_NBR_IN  " +
                "AND A.LAST_INVOICE_NBR = AJUR.AUDITID  " +
                "AND A.JUR = AJUR.JURISDICTIONCODE \r\n                    " +
                "AND FEE.ID = AJUR.AUDITFEEID " +
                "AND FEE.AUDITACTION ='CLOSED'";

        private static string
            SQL_GET_CREDITAMT_FOR_CLEARINGHOUSE = "SELECT SUM(A.CREDIT_M) AS SUM_CREDIT FROM " +
                                                  SCHEMA_TRANS + ".MCS_IR_RECAP_VEH A " +
                                                  "WHERE A.ACCOUNT_NBR    = @ACCOUNT_NBR_IN " +
                                                  "AND A.FL_NBR         = @FL_NBR_IN " +
                                                  "AND A.FL_EXP_CCYY    = @FL_EXP_CCYY_IN " +
                                                  "AND A.FL_EXP_MM      = @FL_EXP_MM_IN " +
                                                  "AND A.SUP_NBR        = @SUP_NBR_IN " +
                                                  "AND A.JUR            = @DETAIL_JUR_IN ";

        /// <summary>
        /// TRUNCATE has no WHERE clause, so every detail row goes, not just one supplement's. On
        /// SQL Server it also needs ALTER permission on the table and is refused for a table
        /// referenced by a foreign key.
        /// </summary>
        private static string DELETE_RECAP_DETAIL = @"truncate table " + SCHEMA_TRANS + ".MCS_IR_RECAP_DETAIL";

        /// <summary>
        /// Empties the whole header table; the readers of the other three tables that join to
        /// headers return nothing for rows left without a header.
        /// </summary>
        private static string DELETE_RECAP_HEADER = @"truncate table " + SCHEMA_TRANS + ".MCS_IR_RECAP_HEADER";

        /// <summary>
        /// Empties the whole mileage table in one statement.
        /// </summary>
        private static string DELETE_RECAP_MLG = @"truncate table " + SCHEMA_TRANS + ".MCS_IR_RECAP_MLG";

        /// <summary>
        /// Empties the whole vehicle table in one statement.
        /// </summary>
        private static string DELETE_RECAP_VEH = @"truncate table " + SCHEMA_TRANS + ".MCS_IR_RECAP_VEH";

        /// <summary>
        /// No WHERE or ORDER BY, so every header row is returned; getFromToDate reads only the
        /// first of them.
        /// </summary>
        private static string SQL_GET_FROM_TO_DT = "SELECT RPT_FROM_DT, RPT_TO_DT FROM " + SCHEMA_TRANS +
                                                   ".MCS_IR_RECAP_HEADER";

        private static string
            SQL_INS_RECAP_DETAIL_TBL2 = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_RECAP_DETAIL
                                  (ACCOUNT_NBR,
                                   FL_NBR,
                                   FL_EXP_CCYY,
                                   FL_EXP_MM,
                                   SUP_NBR,
                                   JUR,
                                   MLG_TOTAL,
                                   MLG_PERCENT,
                                   OFFICE_ID,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID)
                      VALUES     ( @ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@SUP_NBR_IN,
				@JUR_IN,
				@MLG_TOTAL_IN,
				@MLG_PERCENT_IN,
				@OFFICE_ID, @WORKSTATION_ID, @LAST_UPD_TS, @LAST_UPD_USERID) 
                      ";

        #endregion

        #region insertRecapDetailforAudit
        /// <summary>
        /// This method inserts data into RECAP_DETAIL table
        /// </summary>
        public void insertRecapDetailforAudit(DateTime fromdate, DateTime todate)
        {
            logger.debug("Entering TransmittalDaoSql.insertRecapDetailforAudit");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            int i = 0;
            // Holds the inputs only so they can be written into the log and exception text if the
            // insert fails.
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("fromdate", fromdate);
            log.Add("todate", todate);
            try
            {
                // getDatabaseConnection is used without any Open call, so the connection it
                // returns must already be usable for the command below.
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_RECAP_DETAIL_FOR_AUDIT);
                // Three slots for FROM_DT, TO_DT and LAST_UPD_TS, the three placeholders in
                // SQL_RECAP_DETAIL_FOR_AUDIT.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 3);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "FROM_DT", fromdate);
                _daoImpl.PopulateIDbDataParameter(paramArray[1], "TO_DT", todate);
                // DateTime.Now is read once, so every row copied by this one statement gets the
                // same local-time timestamp.
                _daoImpl.PopulateIDbDataParameter(paramArray[2], "LAST_UPD_TS", DateTime.Now);
                _daoImpl.AddRange(dbCommand, paramArray);
                // The statement copies every qualifying row at once; the affected-row count stored
                // in i is not returned to the caller.
                i = dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                // Logs the inputs and the full exception, then throws a new System.Exception
                // carrying the original as InnerException, so callers see one exception type
                // whatever failed.
                logger.fatal("Exception in  TransmittalDaoSql.insertRecapDetailforAudit - [Data-" + SerializationUtil.GiveStringOfParas(log) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.insertRecapDetailforAudit [Data-" + SerializationUtil.GiveStringOfParas(log) + "] @ " + ex.Message, ex);
            }
            finally
            {
                // Runs on success and on failure, so the connection obtained above is closed
                // either way.
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }

            logger.debug("Exiting TransmittalDaoSql.insertRecapDetailforAudit");
        }
        #endregion

        #region insertRecapDetailforErrorCorrection
        /// <summary>
        /// This method inserts data into RECAP_DETAIL table
        /// </summary>
        public void insertRecapDetailforErrorCorrection(DateTime fromdate, DateTime todate)
        {
            logger.debug("Entering TransmittalDaoSql.insertRecapDetailforErrorCorrection");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            int i = 0;
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("fromdate", fromdate);
            log.Add("todate", todate);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_RECAP_DETAIL_FOR_ERRORCORRECTION);
                // Only FROM_DT and TO_DT are bound; the error-correction statement sets no
                // timestamp or user columns.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "FROM_DT", fromdate);
                _daoImpl.PopulateIDbDataParameter(paramArray[1], "TO_DT", todate);
                _daoImpl.AddRange(dbCommand, paramArray);
                // All qualifying correction rows are copied in this single statement, each time it
                // is called.
                i = dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.insertRecapDetailforErrorCorrection - [Data-" + SerializationUtil.GiveStringOfParas(log) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.insertRecapDetailforErrorCorrection [Data-" + SerializationUtil.GiveStringOfParas(log) + "] @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.insertRecapDetailforErrorCorrection");
        }
        #endregion

        #region insertTrasmittalHeader
        /// <summary>
        /// This method inserts data into RECAP_HEADER table
        /// </summary>
        public int insertTrasmittalHeader(TransmittalHeaderDetailDto transmittalHeaderDto)
        {
            logger.debug("Entering TransmittalDaoSql.insertTrasmittalHeader");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            int i = 0;
            try
            {
                // j walks the parameter slots in the same order as the calls below; the array is
                // sized 34, so a new column needs a new placeholder in SQL_INS_RECAP_HEADER_TBL, a
                // new Populate call and a larger size here, otherwise paramArray[j++] runs past
                // the end and the insert fails inside the try.
                int j = 0;
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_INS_RECAP_HEADER_TBL);
                // Thirty-four slots, one per placeholder in SQL_INS_RECAP_HEADER_TBL.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 34);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "ACCOUNT_NBR_IN", transmittalHeaderDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_NBR_IN", transmittalHeaderDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_EXP_CCYY_IN", transmittalHeaderDto.FleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_EXP_MM_IN", transmittalHeaderDto.FleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "SUP_NBR_IN", transmittalHeaderDto.SupNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "P_ADDR_LINE1_IN", transmittalHeaderDto.PhyAddrLineOne);
                // JUR_IN sits seventh in both the column list and the VALUES list of the header
                // insert, between the first physical address line and the second.
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "JUR_IN", transmittalHeaderDto.Juris);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "P_ADDR_LINE2_IN", transmittalHeaderDto.PhyAddrLineTwo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "P_CITY_IN", transmittalHeaderDto.PhyAddrCity);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "P_CNTY_IND_IN", transmittalHeaderDto.PhyAddrCountyCd);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "P_ZIP_IN", transmittalHeaderDto.PhyAddrZip);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "P_JUR_IN", transmittalHeaderDto.PhyAddrJur);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "M_ADDR_LINE1_IN", transmittalHeaderDto.MailAddrLineOne);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "M_ADDR_LINE2_IN", transmittalHeaderDto.MailAddrLineTwo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "M_CITY_IN", transmittalHeaderDto.MailAddrCity);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "M_CNTY_IND_IN", transmittalHeaderDto.MailAddrCountyCd);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "M_ZIP_IN", transmittalHeaderDto.MailAddrZip);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "M_JUR_IN", transmittalHeaderDto.MailAddrJur);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_DBA_NAME_IN", transmittalHeaderDto.FlDbaName);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "NO_OF_MONTH_IN", transmittalHeaderDto.NoOfMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "RPT_FROM_DT_IN", transmittalHeaderDto.RptFromDate);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "RPT_TO_DT_IN", transmittalHeaderDto.RptToDate);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_INVOICE_NBR_IN", transmittalHeaderDto.InvoiceNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_PAYMENT_DT_IN", transmittalHeaderDto.LastPaymentDate);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_REMIT_DT_IN", transmittalHeaderDto.LastRemmittedDate);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_CARRIER_TYPE_IND_IN", transmittalHeaderDto.CarrierType);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "SUP_TYPE_IN", transmittalHeaderDto.SupType);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "PAID_DT_IN", transmittalHeaderDto.PaidDate);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "OFFICE_ID", transmittalHeaderDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "WORKSTATION_ID", transmittalHeaderDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_UPD_TS", transmittalHeaderDto.LAST_UPD_TS);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_UPD_USERID", transmittalHeaderDto.LAST_UPD_USERID);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "EXCHANGE_RATE", transmittalHeaderDto.ExchangeRate);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "INVOICE_DT", transmittalHeaderDto.InvoiceDate);
                _daoImpl.AddRange(dbCommand, paramArray);
                // Returns the number of rows inserted, which is normally 1 for this single-row
                // VALUES statement.
                i = dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                // InvokeMethods puts the DTO's values into both the log line and the rethrown
                // message, so a failed insert can be traced to its data.
                logger.fatal("Exception in  TransmittalDaoSql.insertTrasmittalHeader - [Data-" + SerializationUtil.InvokeMethods(transmittalHeaderDto) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.insertTrasmittalHeader [Data-" + SerializationUtil.InvokeMethods(transmittalHeaderDto) + "] @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.insertTrasmittalHeader");
            return i;
        }
        #endregion

        #region insertTransmittalDetail
        /// <summary>
        /// This method inserts data into RECAP_DETAIL table
        /// </summary>
        public int insertTransmittalDetail(TransmittalHeaderDetailDto transmittalDetailDto)
        {
            logger.debug("Entering TransmittalDaoSql.insertTransmittalDetail");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            int i = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_INS_RECAP_DETAIL_TBL);
                // Twelve slots; this overload fills TOTAL_MLG_IN and PERCENT_IN, the names
                // SQL_INS_RECAP_DETAIL_TBL uses.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 12);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "ACCOUNT_NBR_IN", transmittalDetailDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_NBR_IN", transmittalDetailDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_EXP_CCYY_IN", transmittalDetailDto.FleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_EXP_MM_IN", transmittalDetailDto.FleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "SUP_NBR_IN", transmittalDetailDto.SupNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "JUR_IN", transmittalDetailDto.Juris);
                // The header DTO's TotMileage and Percent supply the detail row's MLG_TOTAL and
                // MLG_PERCENT.
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "TOTAL_MLG_IN", transmittalDetailDto.TotMileage);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "PERCENT_IN", transmittalDetailDto.Percent);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "OFFICE_ID", transmittalDetailDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "WORKSTATION_ID", transmittalDetailDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_UPD_TS", transmittalDetailDto.LAST_UPD_TS);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_UPD_USERID", transmittalDetailDto.LAST_UPD_USERID);
                _daoImpl.AddRange(dbCommand, paramArray);
                i = dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.insertTransmittalDetail - [Data-" + SerializationUtil.InvokeMethods(transmittalDetailDto) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.insertTransmittalDetail [Data-" + SerializationUtil.InvokeMethods(transmittalDetailDto) + "] @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.insertTransmittalDetail");
            return i;
        }
        #endregion

        #region insertTransmittalMileageDetail
        /// <summary>
        /// This method inserts data into RECAP_MLG table
        /// </summary>
        public int insertTransmittalMileageDetail(
            TransmittalMileageDto transmittalMileageDto)
        {
            logger.debug("Entering TransmittalDaoSql.insertTransmittalMileageDetail");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            int i = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_INS_MILEAGE_DETAIL_TBL);
                // Fifteen slots, one per column in SQL_INS_MILEAGE_DETAIL_TBL.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 15);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "ACCOUNT_NBR_IN", transmittalMileageDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_NBR_IN", transmittalMileageDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_EXP_CCYY_IN", transmittalMileageDto.FleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_EXP_MM_IN", transmittalMileageDto.FleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "SUP_NBR_IN", transmittalMileageDto.SupNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "DETAIL_JUR_IN", transmittalMileageDto.DetailJuris);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "JUR_IN", transmittalMileageDto.Juris);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "DETAIL_MLG_IN", transmittalMileageDto.DetailMileage);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "DETAIL_PERCENT_IN", transmittalMileageDto.DetailPercent);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "DETAIL_MLG_TYPE_IN", transmittalMileageDto.DetailMileageType);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "DETAIL_PLAN_IN", transmittalMileageDto.DetailPlan);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "OFFICE_ID", transmittalMileageDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "WORKSTATION_ID", transmittalMileageDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_UPD_TS", transmittalMileageDto.LAST_UPD_TS);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_UPD_USERID", transmittalMileageDto.LAST_UPD_USERID);
                _daoImpl.AddRange(dbCommand, paramArray);
                i = dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.insertTransmittalMileageDetail - [Data-" + SerializationUtil.InvokeMethods(transmittalMileageDto) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.insertTransmittalMileageDetail [Data-" + SerializationUtil.InvokeMethods(transmittalMileageDto) + "] @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.insertTransmittalMileageDetail");
            return i;
        }
        #endregion

        #region insertTransmittalVehicleDetail
        /// <summary>
        /// This method inserts data into RECAP_VEH table
        /// </summary>
        public int insertTransmittalVehicleDetail(
            TransmittalVehicleDto transmittalVehicleDto)
        {
            logger.debug("Entering TransmittalDaoSql.insertTransmittalVehicleDetail");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            int i = 0;
            // j starts at 0 and advances with each Populate call below.
            int j = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_INS_VEHICLE_DETAIL_TBL);
                // Thirty-one slots, matching the thirty-one columns of SQL_INS_VEHICLE_DETAIL_TBL.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 31);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "ACCOUNT_NBR_IN", transmittalVehicleDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_NBR_IN", transmittalVehicleDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_EXP_CCYY_IN", transmittalVehicleDto.FleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_EXP_MM_IN", transmittalVehicleDto.FleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "SUP_NBR_IN", transmittalVehicleDto.SupNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "VEH_ID_IN", transmittalVehicleDto.VehId);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "MODEL_CCYY_IN", transmittalVehicleDto.ModelCcYy);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "AXLES_IN", transmittalVehicleDto.Axles);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "COMBINED_AXLES_IN", transmittalVehicleDto.CombinedAxles);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "SEATS_IN", transmittalVehicleDto.Seats);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "UNLADEN_WGT_IN", transmittalVehicleDto.UnladenWgt);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "GROSS_WGT_IN", transmittalVehicleDto.GrossWgt);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "GROSS_WGT_OLD_IN", transmittalVehicleDto.OldGrossWgt);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "PURCH_M_IN", transmittalVehicleDto.PurchM);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FACTORY_M_IN", transmittalVehicleDto.FactoryPriceM);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "IRP_FEE_M_IN", transmittalVehicleDto.IrpFeeM);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "MODEL_MAKE_IND_IN", transmittalVehicleDto.ModelMakeInd);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "CREDIT_M_IN", transmittalVehicleDto.CreditM);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "BODY_STYLE_IND_IN", transmittalVehicleDto.BodyStyleInd);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "SRVC_TYPE_IND_IN", transmittalVehicleDto.SrvcType);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "JUR_IN", transmittalVehicleDto.Juris);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "CALRARIO_F_IN", transmittalVehicleDto.CalrarioFlag);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "PURCHASE_DT_IN", transmittalVehicleDto.PurchaseDate);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "VEH_FULL_M_IN", transmittalVehicleDto.VehFullM);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FUEL_TYPE_IND_IN", transmittalVehicleDto.FuelTypeInd);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "HST_RST_M", transmittalVehicleDto.HstRstM);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "OFFICE_ID", transmittalVehicleDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "EXCESS_CREDIT_M", transmittalVehicleDto.ExcessCreditM);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "WORKSTATION_ID", transmittalVehicleDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_UPD_USERID", transmittalVehicleDto.LAST_UPD_USERID);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_UPD_TS", transmittalVehicleDto.LAST_UPD_TS);
                _daoImpl.AddRange(dbCommand, paramArray);
                i = dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.insertTransmittalVehicleDetail - [Data-" + SerializationUtil.InvokeMethods(transmittalVehicleDto) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.insertTransmittalVehicleDetail  - [Data-" + SerializationUtil.InvokeMethods(transmittalVehicleDto) + "] @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.insertTransmittalVehicleDetail");
            return i;
        }
        #endregion

        #region getUniformTransmittalNoticeDetailsByJur
        /// <summary>
        /// This method returns an array of UniformTransmittalNoticeDto
        /// objects which have all the information for a Uniform
        /// Transmittal Notice
        /// The array is created based on juris
        /// </summary>
        /// <param name="juris"> Jurisdiction</param>
        /// <returns> Array of UniformTransmittalNoticeDto </returns>
        public UniformTransmittalNoticeDto[] getUniformTransmittalNoticeDetailsByJur(string juris)
        {
            logger.debug("Entering TransmittalDaoSql.getUniformTransmittalNoticeDetailsByJur");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            UniformTransmittalNoticeDto transDto = null;
            // Rows are gathered in an untyped ArrayList and turned into a typed array at the end.
            ArrayList _transDto = new ArrayList();
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("juris", juris);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_TRANS_NOTICE_DETAIL);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "JUR_IN", juris);
                _daoImpl.AddRange(dbCommand, paramArray);
                // One reader row per supplement header group in the jurisdiction, as produced by
                // the GROUP BY in SQL_GET_TRANS_NOTICE_DETAIL.
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    // A fresh DTO per row, so no values carry over from one row to the next.
                    transDto = new UniformTransmittalNoticeDto();
                    transDto.AccountNo = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                    transDto.FleetNo = _daoImpl.getShortValue(dr, "FL_NBR");
                    transDto.FleetExpYear = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                    transDto.FleetExpMonth = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                    transDto.SupNo = _daoImpl.getShortValue(dr, "SUP_NBR");
                    transDto.PhyAddrLineOne = _daoImpl.getStringValue(dr, "P_ADDR_LINE1");
                    transDto.PhyAddrLineTwo = _daoImpl.getStringValue(dr, "P_ADDR_LINE2");
                    transDto.PhyAddrCity = _daoImpl.getStringValue(dr, "P_CITY");
                    transDto.PhyAddrCountyCd = _daoImpl.getStringValue(dr, "P_CNTY_IND");
                    transDto.PhyAddrZip = _daoImpl.getStringValue(dr, "P_ZIP");
                    transDto.PhyAddrJur = _daoImpl.getStringValue(dr, "P_JUR");
                    transDto.RegistrantName = _daoImpl.getStringValue(dr, "REGISTRANT_NAME");
                    transDto.FlDbaName = _daoImpl.getStringValue(dr, "FL_DBA_NAME");
                    transDto.InvoiceNbr = _daoImpl.getStringValue(dr, "LAST_INVOICE_NBR");
                    // The payment date is read through the string helper, so the DTO carries it as
                    // text rather than as a DateTime.
                    transDto.LastPaymentDate = _daoImpl.getStringValue(dr, "LAST_PAYMENT_DT");
                    transDto.IrpFeeM = _daoImpl.getDecimalValue(dr, "IRP_FEE_M");
                    transDto.CreditM = _daoImpl.getDecimalValue(dr, "CREDIT_M");
                    // AmountPaid is the computed AMOUNTS_PAID column, the group's summed fees less
                    // its summed credits, not a stored value.
                    transDto.AmountPaid = _daoImpl.getDecimalValue(dr, "AMOUNTS_PAID");
                    // The query does not select JUR, so the jurisdiction is copied from the
                    // argument; every DTO returned has the same Juris.
                    transDto.Juris = juris;
                    _transDto.Add(transDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getUniformTransmittalNoticeDetailsByJur " + " -Data[ " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getUniformTransmittalNoticeDetailsByJur @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            // ToArray with the element type yields a UniformTransmittalNoticeDto[]; when the query
            // finds nothing the result is an empty array, not null.
            _transDto.TrimToSize();
            logger.debug("Exiting TransmittalDaoSql.getUniformTransmittalNoticeDetailsByJur");
            return
                (UniformTransmittalNoticeDto[])_transDto.ToArray(typeof(UniformTransmittalNoticeDto));
        }
        #endregion

        #region getAuditUniformTransmittalNoticeDetailsByJur
        /// <summary>
        /// This method returns an array of UniformTransmittalNoticeDto
        /// objects which have all the information for a Uniform
        /// Transmittal Notice but for audit type supplements
        /// The array is created based on juris
        /// </summary>
        /// <param name="juris"> Jurisdiction</param>
        /// <returns> Array of UniformTransmittalNoticeDto </returns>
        public UniformTransmittalNoticeDto[] getAuditUniformTransmittalNoticeDetailsByJur(
            string juris)
        {
            logger.debug(
                "Entering TransmittalDaoSql.getAuditUniformTransmittalNoticeDetailsByJur");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            UniformTransmittalNoticeDto transDto = null;
            ArrayList _transDto = new ArrayList();
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("juris", juris);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand =
                    _daoImpl.CreateIDbCommand(connection, SQL_GET_AUDIT_TRANS_NOTICE_DETAIL);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "JUR_IN", juris);
                _daoImpl.AddRange(dbCommand, paramArray);
                // One row per closed audit jurisdiction entry for AUD headers in this
                // jurisdiction.
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    transDto = new UniformTransmittalNoticeDto();
                    transDto.AccountNo = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                    transDto.FleetNo = _daoImpl.getShortValue(dr, "FL_NBR");
                    transDto.FleetExpYear = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                    transDto.FleetExpMonth = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                    transDto.SupNo = _daoImpl.getShortValue(dr, "SUP_NBR");
                    transDto.PhyAddrLineOne = _daoImpl.getStringValue(dr, "P_ADDR_LINE1");
                    transDto.PhyAddrLineTwo = _daoImpl.getStringValue(dr, "P_ADDR_LINE2");
                    transDto.PhyAddrCity = _daoImpl.getStringValue(dr, "P_CITY");
                    transDto.PhyAddrCountyCd = _daoImpl.getStringValue(dr, "P_CNTY_IND");
                    transDto.PhyAddrZip = _daoImpl.getStringValue(dr, "P_ZIP");
                    transDto.PhyAddrJur = _daoImpl.getStringValue(dr, "P_JUR");
                    transDto.FlDbaName = _daoImpl.getStringValue(dr, "FL_DBA_NAME");
                    // DetailMileage receives the audited distance, through its DETAIL_MLG alias,
                    // read as a string.
                    transDto.DetailMileage = _daoImpl.getStringValue(dr, "DETAIL_MLG");
                    transDto.AuditPercent = _daoImpl.getDecimalValue(dr, "DETAIL_PERCENT");
                    // IrpFeeM is filled with the audited fees under the alias AUDITAMT, so for
                    // audit notices this field holds audited fees rather than a vehicle fee sum.
                    transDto.IrpFeeM = _daoImpl.getDecimalValue(dr, "AUDITAMT");
                    // The reported distance arrives as ORI_MLG and is read with the integer
                    // helper.
                    transDto.OriginalMileage = _daoImpl.getIntValue(dr, "ORI_MLG");
                    transDto.OriginalPercent = _daoImpl.getDecimalValue(dr, "ORI_PERCENT");
                    transDto.OriginalFees = _daoImpl.getDecimalValue(dr, "ORI_FEES");
                    _transDto.Add(transDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getAuditUniformTransmittalNoticeDetailsByJur" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getAuditUniformTransmittalNoticeDetailsByJur @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            _transDto.TrimToSize();
            logger.debug("Exiting TransmittalDaoSql.getAuditUniformTransmittalNoticeDetailsByJur");
            return (UniformTransmittalNoticeDto[])_transDto.ToArray(typeof(UniformTransmittalNoticeDto));
        }
        #endregion

        #region getTransmittalDetailsByJur
        /// <summary>
        /// This method returns an array of TransmittalDetailDto objects
        /// The array is created based on juris
        /// </summary>
        /// <param name="juris"> Jurisdiction</param>
        /// <returns> Array of TransmittalDetailDto </returns>
        public TransmittalDetailDto[] getTransmittalDetailsByJur(string juris)
        {
            logger.debug("Entering TransmittalDaoSql.getTransmittalDetailsByJur");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            TransmittalDetailDto transDto = null;
            ArrayList _transDto = new ArrayList();
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("juris", juris);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // The query's correlated subqueries compute the per-group totals on the server;
                // this method only copies them into DTOs.
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_TRANSMITTAL_DETAIL);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "JUR_IN", juris);
                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();
                // One row per supplement, body style and gross weight combination, ordered by
                // account, expiry year descending, fleet and supplement number.
                while (dr.Read())
                {
                    transDto = new TransmittalDetailDto();
                    transDto.AccountNo = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                    transDto.FleetNo = _daoImpl.getShortValue(dr, "FL_NBR");
                    transDto.FleetExpYear = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                    transDto.FleetExpMonth = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                    transDto.SupNo = _daoImpl.getShortValue(dr, "SUP_NBR");
                    transDto.FlDbaName = _daoImpl.getStringValue(dr, "FL_DBA_NAME");
                    transDto.ActivityType = _daoImpl.getStringValue(dr, "SUP_TYPE");
                    transDto.JurisMiles = _daoImpl.getStringValue(dr, "JURIS_MILES");
                    transDto.MileagePercent = _daoImpl.getDecimalValue(dr, "MIL_PERCENT");
                    transDto.VehicleFullM = _daoImpl.getDecimalValue(dr, "VEH_FULL_M");
                    transDto.CreditM = _daoImpl.getDecimalValue(dr, "CREDIT_M");
                    // AmountDue takes the AMOUNTS_PAID column, summed fees minus summed credits
                    // for the group.
                    transDto.AmountDue = _daoImpl.getDecimalValue(dr, "AMOUNTS_PAID");
                    transDto.VehType = _daoImpl.getStringValue(dr, "VEHTYPE");
                    transDto.RegMonths = _daoImpl.getStringValue(dr, "NO_OF_MONTH");
                    // RegWgt is the gross weight that defines the group, read as an integer.
                    transDto.RegWgt = _daoImpl.getIntValue(dr, "GROSS_WGT");
                    // The vehicle count of the group is read as a string.
                    transDto.NoOfVeh = _daoImpl.getStringValue(dr, "TOT_VEH");
                    _transDto.Add(transDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getTransmittalDetailsByJur" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("SQLException @ TransmittalDaoSql.getTransmittalDetailsByJur @ " + ex.Message, ex);
            }
            finally
            {
                // This finally block also disposes the command, on top of closing the connection
                // and reader.
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            _transDto.TrimToSize();
            logger.debug("Exiting TransmittalDaoSql.getTransmittalDetailsByJur");
            return
                (TransmittalDetailDto[])_transDto.ToArray(typeof(TransmittalDetailDto));
        }
        #endregion

        #region getTotNoOfVehForCurrSupp
        /// <summary>
        /// This method returns total number of vehicles for
        /// the current supplement
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="fleetNo">fleetNo</param>
        /// <param name="fleetExpyr">fleetExpyr</param>
        /// <param name="fleetExpMnth">fleetExpMnth</param>
        /// <param name="supNo">supNo</param>
        /// <param name="juris">juris</param>
        /// <returns>int with total</returns>
        public int getTotNoOfVehForCurrSupp(
            int accountNo,
            short fleetNo,
            short fleetExpyr,
            short fleetExpMnth,
            short supNo,
            string juris)
        {
            logger.debug("Entering TransmittalDaoSql.getTotNoOfVehForCurrSupp");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            int noOfVeh = 0;
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("accountNo", accountNo);
            log.Add("fleetNo", fleetNo);
            log.Add("fleetExpyr", fleetExpyr);
            log.Add("fleetExpMnth", fleetExpMnth);
            log.Add("supNo", supNo);
            log.Add("juris", juris);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_TOT_NO_OF_VEH);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 6);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY_IN", fleetExpyr);
                _daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM_IN", fleetExpMnth);
                _daoImpl.PopulateIDbDataParameter(paramArray[4], "SUP_NBR_IN", supNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[5], "JUR_IN", juris);
                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();
                // An aggregate query returns a single row, so one Read is enough; noOfVeh stays 0
                // only if no row comes back at all.
                if (dr.Read())
                {
                    noOfVeh = _daoImpl.getIntValue(dr, "TOT_VEH");
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getTotNoOfVehForCurrSupp" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("SQLException @ TransmittalDaoSql.getTotNoOfVehForCurrSupp @ " + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getTotNoOfVehForCurrSupp");
            return noOfVeh;
        }
        #endregion getTotNoOfVehForCurrSupp

        #region getTotMileageForCurrSupp
        /// <summary>
        /// This method returns total mileage for the current supplement
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="fleetNo">fleetNo</param>
        /// <param name="fleetExpYr">fleetExpYr</param>
        /// <param name="fleetExpMnth">fleetExpMnth</param>
        /// <param name="supNo">supNo</param>
        /// <param name="juris">juris</param>
        /// <returns>Total mileage</returns>
        public decimal getTotMileageForCurrSupp(
            int accountNo,
            short fleetNo,
            short fleetExpYr,
            short fleetExpMnth,
            short supNo,
            string juris)
        {
            logger.debug("Entering TransmittalDaoSql.getTotMileageForCurrSupp");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            // Returned unchanged if the reader yields no row.
            decimal totMileage = 0.00M;
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("accountNo", accountNo);
            log.Add("fleetNo", fleetNo);
            log.Add("fleetExpyr", fleetExpYr);
            log.Add("fleetExpMnth", fleetExpMnth);
            log.Add("supNo", supNo);
            log.Add("juris", juris);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_TOT_MILEAGE);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 6);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY_IN", fleetExpYr);
                _daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM_IN", fleetExpMnth);
                _daoImpl.PopulateIDbDataParameter(paramArray[4], "SUP_NBR_IN", supNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[5], "JUR_IN", juris);
                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();
                // SUM without GROUP BY always yields exactly one row, so this Read succeeds
                // whenever the query runs.
                if (dr.Read())
                {
                    totMileage = (decimal)_daoImpl.getIntValue(dr, "TOTMILEAGE");
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getTotMileageForCurrSupp" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getTotMileageForCurrSupp @ " + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getTotMileageForCurrSupp");
            return totMileage;
        }
        #endregion getTotMileageForCurrSupp

        #region getMileageDetailsForCurrentSupp
        /// <summary>
        /// This method returns the mileage details for the current supplement
        /// done for a jurisdiction
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="fleetNo">fleetNo</param>
        /// <param name="fleetExpYr">fleetExpYr</param>
        /// <param name="fleetExpMnth">fleetExpMnth</param>
        /// <param name="supNo">supNo</param>
        /// <param name="juris">juris</param>
        /// <returns>TransmittalMileageDto objects</returns>
        public TransmittalMileageDto[] getMileageDetailsForCurrentSupp(
            int accountNo,
            short fleetNo,
            short fleetExpYr,
            short fleetExpMnth,
            short supNo,
            string juris)
        {
            logger.debug("Entering TransmittalDaoSql.getMileageDetailsForCurrentSupp");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            TransmittalMileageDto transDto = null;
            ArrayList _transDto = new ArrayList();
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("accountNo", accountNo);
            log.Add("fleetNo", fleetNo);
            log.Add("fleetExpyr", fleetExpYr);
            log.Add("fleetExpMnth", fleetExpMnth);
            log.Add("supNo", supNo);
            log.Add("juris", juris);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand =
                    _daoImpl.CreateIDbCommand(connection, SQL_GET_RECAP_MILEAGE_DETAIL);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 6);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY_IN", fleetExpYr);
                _daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM_IN", fleetExpMnth);
                _daoImpl.PopulateIDbDataParameter(paramArray[4], "SUP_NBR_IN", supNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[5], "JUR_IN", juris);
                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();
                // Each reader row becomes one TransmittalMileageDto, one per DETAIL_JUR of the
                // supplement.
                while (dr.Read())
                {
                    transDto = rsToMileageDto(dr);
                    _transDto.Add(transDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getMileageDetailsForCurrentSupp" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("SQLException @ TransmittalDaoSql.getMileageDetailsForCurrentSupp @ " + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            _transDto.TrimToSize();
            logger.debug("Exiting TransmittalDaoSql.getMileageDetailsForCurrentSupp");
            return
                (TransmittalMileageDto[])_transDto.ToArray(typeof(TransmittalMileageDto));
        }
        #endregion

        #region getVehicleDetailsForCurrentSupp
        /// <summary>
        /// This method returns the vehicle details for the current supplement
        /// done for a jurisdiction
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="fleetNo">fleetNo</param>
        /// <param name="fleetExpYr">fleetExpYr</param>
        /// <param name="fleetExpMnth">fleetExpMnth</param>
        /// <param name="supNo">supNo</param>
        /// <param name="juris">juris</param>
        /// <returns>TransmittalVehicleDto objects</returns>
        public TransmittalVehicleDto[] getVehicleDetailsForCurrentSupp(
            int accountNo,
            short fleetNo,
            short fleetExpYr,
            short fleetExpMnth,
            short supNo,
            string juris)
        {
            logger.debug("Entering TransmittalDaoSql.getVehicleDetailsForCurrentSupp");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            TransmittalVehicleDto transDto = null;
            ArrayList _transDto = new ArrayList();
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("accountNo", accountNo);
            log.Add("fleetNo", fleetNo);
            log.Add("fleetExpyr", fleetExpYr);
            log.Add("fleetExpMnth", fleetExpMnth);
            log.Add("supNo", supNo);
            log.Add("juris", juris);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_RECAP_VEH_DETAIL);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 6);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY_IN", fleetExpYr);
                _daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM_IN", fleetExpMnth);
                _daoImpl.PopulateIDbDataParameter(paramArray[4], "SUP_NBR_IN", supNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[5], "JUR_IN", juris);
                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    // rsToVehicleDto maps the stored columns; TOTAPPVEHFEE exists only in
                    // SQL_GET_RECAP_VEH_DETAIL, so it is read here rather than in the mapper,
                    // which is also used with queries that lack that column.
                    transDto = rsToVehicleDto(dr);
                    transDto.TotAppVehFee = _daoImpl.getDecimalValue(dr, "TOTAPPVEHFEE");
                    _transDto.Add(transDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getVehicleDetailsForCurrentSupp" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getVehicleDetailsForCurrentSupp @ " + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            _transDto.TrimToSize();
            logger.debug("Exiting TransmittalDaoSql.getVehicleDetailsForCurrentSupp");
            return
                (TransmittalVehicleDto[])_transDto.ToArray(typeof(TransmittalVehicleDto));
        }
        #endregion

        #region getHeaderDetailsByJur
        /// <summary>
        /// This method returns an array of TransmittalHeaderDetailDto objects
        /// The array is created based on juris
        /// </summary>
        /// <param name="juris"> Jurisdiction</param>
        /// <param name="actionCode"> Action code</param>
        /// <returns> Array of TransmittalHeaderDetailDto </returns>
        public TransmittalHeaderDetailDto[] getHeaderDetailsByJur(string juris, char actionCode)
        {
            logger.debug("Entering TransmittalDaoSql.getHeaderDetailsByJur");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            TransmittalHeaderDetailDto transHDto = null;
            ArrayList transHDtos = new ArrayList();
            Dictionary<string, object> log = new Dictionary<string, object>();
            // Trim is called before the try block, so a null juris throws here without being
            // logged or wrapped, unlike failures further on.
            log.Add("juris", juris.Trim());
            log.Add("actionCode", actionCode.ToString());
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                // 'C' selects every header for the jurisdiction, 'S' the
                // SQL_GET_RECAP_HEADER_FOR_SUP filter and 'E' the
                // SQL_GET_RECAP_HEADER_FOR_ERR_CORR filter.
                if (actionCode == 'C')
                    dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_RECAP_HEADER);
                else if (actionCode == 'S')
                    dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_RECAP_HEADER_FOR_SUP);
                else if (actionCode == 'E')
                    dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_RECAP_HEADER_FOR_ERR_CORR);

                // All three header queries take a single @JUR_IN parameter, so one slot covers
                // whichever was chosen.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "JUR_IN", juris);
                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    // Each row goes through rsToHeaderDto, so the DTO carries the same fields
                    // whichever query was chosen.
                    transHDto = rsToHeaderDto(dr);
                    transHDtos.Add(transHDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getHeaderDetailsByJur" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getHeaderDetailsByJur @ " + ex.Message, ex);
            }
            finally
            {
                // Disposes the command, then closes the reader before the connection.
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            transHDtos.TrimToSize();
            logger.debug("Exiting TransmittalDaoSql.getHeaderDetailsByJur");
            return
                (TransmittalHeaderDetailDto[])transHDtos.ToArray(typeof(TransmittalHeaderDetailDto));
        }
        #endregion

        #region getHeaderDetailsByMaxJur
        /// <summary>
        /// This method returns an array of TransmittalHeaderDetailDto objects
        /// The array is created based on latest juris
        /// </summary>
        /// <param name="actionCode"> Action code</param>
        /// <returns> Array of TransmittalHeaderDetailDto </returns>
        public TransmittalHeaderDetailDto[] getHeaderDetailsByMaxJur(
            char actionCode)
        {
            logger.debug("Entering TransmittalDaoSql.getHeaderDetailsByMaxJur");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            TransmittalHeaderDetailDto transHDto = null;
            ArrayList transHDtos = new ArrayList();
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("actionCode", actionCode.ToString());
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                // Same three codes as getHeaderDetailsByJur, but the queries pick each
                // supplement's highest JUR instead of filtering on a given one.
                if (actionCode == 'C')
                    dbCommand =
                        _daoImpl.CreateIDbCommand(connection, SQL_GET_RECAP_HEADER2);
                else if (actionCode == 'S')
                    dbCommand =
                        _daoImpl.CreateIDbCommand(connection, SQL_GET_RECAP_HEADER_FOR_SUP2);
                else if (actionCode == 'E')
                    dbCommand =
                        _daoImpl.CreateIDbCommand(connection, SQL_GET_RECAP_HEADER_FOR_ERR_CORR2);

                // These three queries contain no placeholders, so the command runs without any
                // bound parameters.
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    transHDto = rsToHeaderDto(dr);
                    transHDtos.Add(transHDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getHeaderDetailsByMaxJur" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getHeaderDetailsByMaxJur @ " + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            transHDtos.TrimToSize();
            logger.debug("Exiting TransmittalDaoSql.getHeaderDetailsByMaxJur");
            return
                (TransmittalHeaderDetailDto[])transHDtos.ToArray(typeof(TransmittalHeaderDetailDto));
        }
        #endregion

        #region rsToHeaderDto
        /// <summary>
        /// An internal function to create and populate a TransmittalHeaderDetailDto
        /// object from a rec set object
        /// </summary>
        /// <param name="rs"> An open data reader positioned on a row</param>
        /// <returns> TransmittalHeaderDetailDto object </returns>
        private TransmittalHeaderDetailDto rsToHeaderDto(IDataReader rs)
        {
            logger.debug("Entering TransmittalDaoSql.rsToHeaderDto");
            TransmittalHeaderDetailDto transHDto = null;

            // Columns are read by name, so the row may come from any query that supplies all of
            // them, whether from Select * or from the explicit header column lists.
            transHDto = new TransmittalHeaderDetailDto();
            transHDto.AccountNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
            transHDto.FleetNo = _daoImpl.getShortValue(rs, "FL_NBR");
            transHDto.FleetExpYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
            transHDto.FleetExpMonth = _daoImpl.getShortValue(rs, "FL_EXP_MM");
            transHDto.SupNo = _daoImpl.getShortValue(rs, "SUP_NBR");
            transHDto.Juris = _daoImpl.getStringValue(rs, "JUR");
            transHDto.PhyAddrLineOne = _daoImpl.getStringValue(rs, "P_ADDR_LINE1");
            transHDto.PhyAddrLineTwo = _daoImpl.getStringValue(rs, "P_ADDR_LINE2");
            transHDto.PhyAddrCity = _daoImpl.getStringValue(rs, "P_CITY");
            transHDto.PhyAddrCountyCd = _daoImpl.getStringValue(rs, "P_CNTY_IND");
            transHDto.PhyAddrZip = _daoImpl.getStringValue(rs, "P_ZIP");
            transHDto.PhyAddrJur = _daoImpl.getStringValue(rs, "P_JUR");
            transHDto.MailAddrLineOne = _daoImpl.getStringValue(rs, "M_ADDR_LINE1");
            transHDto.MailAddrLineTwo = _daoImpl.getStringValue(rs, "M_ADDR_LINE2");
            transHDto.MailAddrCity = _daoImpl.getStringValue(rs, "M_CITY");
            transHDto.MailAddrCountyCd = _daoImpl.getStringValue(rs, "M_CNTY_IND");
            transHDto.MailAddrZip = _daoImpl.getStringValue(rs, "M_ZIP");
            transHDto.MailAddrJur = _daoImpl.getStringValue(rs, "M_JUR");
            transHDto.FlDbaName = _daoImpl.getStringValue(rs, "FL_DBA_NAME");
            transHDto.NoOfMonth = _daoImpl.getStringValue(rs, "NO_OF_MONTH");
            // The reporting dates and payment date are read as strings, while LAST_UPD_TS and
            // INVOICE_DT below go through the DateTime helper.
            transHDto.RptFromDate = _daoImpl.getStringValue(rs, "RPT_FROM_DT");
            transHDto.RptToDate = _daoImpl.getStringValue(rs, "RPT_TO_DT");
            transHDto.LastPaymentDate = _daoImpl.getStringValue(rs, "LAST_PAYMENT_DT");
            transHDto.CarrierType = _daoImpl.getStringValue(rs, "FL_CARRIER_TYPE_IND");
            transHDto.SupType = _daoImpl.getStringValue(rs, "SUP_TYPE");
            transHDto.PaidDate = _daoImpl.getStringValue(rs, "PAID_DT");
            transHDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            transHDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            transHDto.LAST_UPD_TS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            transHDto.LAST_UPD_USERID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
            // EXCHANGE_RATE is read as a decimal; every header query in this class selects it.
            transHDto.ExchangeRate = _daoImpl.getDecimalValue(rs, "EXCHANGE_RATE");
            transHDto.InvoiceDate = _daoImpl.getDateTimeValue(rs, "INVOICE_DT");
            logger.debug("Exiting TransmittalDaoSql.rsToHeaderDto");
            return transHDto;
        }
        #endregion

        #region rsToMileageDto

        /// <summary>
        /// An internal function to create and populate a
        /// TransmittalMileageDto object from a rec set object
        /// </summary>
        /// <param name="rs"> An open data reader positioned on a row</param>
        /// <returns> TransmittalMileageDto object </returns>
        private TransmittalMileageDto rsToMileageDto(IDataReader rs)
        {
            logger.debug("Entering TransmittalDaoSql.rsToMileageDto");
            TransmittalMileageDto transMDto = null;

            // Reads the fifteen mileage columns by name; both SQL_GET_RECAP_MILEAGE_DETAIL and the
            // Select * of SQL_GET_TRANSMITTAL_MILEAGE supply them.
            transMDto = new TransmittalMileageDto();
            transMDto.AccountNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
            transMDto.FleetNo = _daoImpl.getShortValue(rs, "FL_NBR");
            transMDto.FleetExpYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
            transMDto.FleetExpMonth = _daoImpl.getShortValue(rs, "FL_EXP_MM");
            transMDto.SupNo = _daoImpl.getShortValue(rs, "SUP_NBR");
            transMDto.DetailJuris = _daoImpl.getStringValue(rs, "DETAIL_JUR");
            transMDto.Juris = _daoImpl.getStringValue(rs, "JUR");
            // DETAIL_MLG is carried as a string, the same form updateTransmittalMileageDto writes
            // back.
            transMDto.DetailMileage = _daoImpl.getStringValue(rs, "DETAIL_MLG");
            transMDto.DetailPercent = _daoImpl.getDecimalValue(rs, "DETAIL_PERCENT");
            transMDto.DetailMileageType =
                _daoImpl.getStringValue(rs, "DETAIL_MLG_TYPE");
            transMDto.DetailPlan = _daoImpl.getStringValue(rs, "DETAIL_PLAN");
            transMDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            transMDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            transMDto.LAST_UPD_TS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            transMDto.LAST_UPD_USERID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
            logger.debug("Exiting TransmittalDaoSql.rsToMileageDto");
            return transMDto;
        }
        #endregion

        #region rsToVehicleDto

        /// <summary>
        /// An internal function to create and populate a
        /// TransmittalVehicleDto object from a rec set object
        /// </summary>
        /// <param name="rs"> An open data reader positioned on a row</param>
        /// <returns> TransmittalVehicleDto object </returns>
        private TransmittalVehicleDto rsToVehicleDto(IDataReader rs)
        {
            logger.debug("Entering TransmittalDaoSql.rsToVehicleDto");
            TransmittalVehicleDto transMDto = null;

            // Reads the thirty-one stored vehicle columns by name, so it serves the Select *
            // vehicle queries and SQL_GET_RECAP_VEH_DETAIL alike.
            transMDto = new TransmittalVehicleDto();
            transMDto.AccountNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
            transMDto.FleetNo = _daoImpl.getShortValue(rs, "FL_NBR");
            transMDto.FleetExpYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
            transMDto.FleetExpMonth = _daoImpl.getShortValue(rs, "FL_EXP_MM");
            transMDto.SupNo = _daoImpl.getShortValue(rs, "SUP_NBR");
            // VEH_ID is read as an integer, the same type getTransmittalVehicleDto binds when
            // looking up one vehicle.
            transMDto.VehId = _daoImpl.getIntValue(rs, "VEH_ID");
            transMDto.ModelCcYy = _daoImpl.getStringValue(rs, "MODEL_CCYY");
            transMDto.Axles = _daoImpl.getShortValue(rs, "AXLES");
            transMDto.CombinedAxles = _daoImpl.getShortValue(rs, "COMBINED_AXLES");
            transMDto.Seats = _daoImpl.getShortValue(rs, "SEATS");
            transMDto.UnladenWgt = _daoImpl.getIntValue(rs, "UNLADEN_WGT");
            transMDto.GrossWgt = _daoImpl.getIntValue(rs, "GROSS_WGT");
            transMDto.OldGrossWgt = _daoImpl.getIntValue(rs, "GROSS_WGT_OLD");
            transMDto.PurchM = _daoImpl.getDecimalValue(rs, "PURCH_M");
            transMDto.FactoryPriceM = _daoImpl.getDecimalValue(rs, "FACTORY_M");
            transMDto.IrpFeeM = _daoImpl.getDecimalValue(rs, "IRP_FEE_M");
            transMDto.ModelMakeInd = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND");
            transMDto.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_M");
            transMDto.BodyStyleInd = _daoImpl.getStringValue(rs, "BODY_STYLE_IND");
            transMDto.SrvcType = _daoImpl.getStringValue(rs, "SRVC_TYPE_IND");
            transMDto.Juris = _daoImpl.getStringValue(rs, "JUR");
            transMDto.CalrarioFlag = _daoImpl.getStringValue(rs, "CALRARIO_F");
            transMDto.PurchaseDate = _daoImpl.getStringValue(rs, "PURCHASE_DT");
            transMDto.VehFullM = _daoImpl.getDecimalValue(rs, "VEH_FULL_M");
            transMDto.FuelTypeInd = _daoImpl.getStringValue(rs, "FUEL_TYPE_IND");
            transMDto.HstRstM = _daoImpl.getDecimalValue(rs, "HST_RST_M");
            transMDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
            transMDto.ExcessCreditM = _daoImpl.getDecimalValue(rs, "EXCESS_CREDIT_M");
            transMDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            transMDto.LAST_UPD_TS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
            transMDto.LAST_UPD_USERID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
            logger.debug("Exiting TransmittalDaoSql.rsToVehicleDto");
            return transMDto;
        }
        #endregion

        #region getDistinctsSupplement()
        /// <summary>
        /// This method returns an List of SupplementDto
        /// objects based on selection
        /// </summary>
        /// <returns> List of SupplementDto </returns>
        public List<SupplementDto> getDistinctsSupplement()
        {
            logger.debug("Entering TransmittalDaoSql.getDistinctsSupplement()");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            List<SupplementDto> supDtoList = new List<SupplementDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // No parameters; the query returns every distinct supplement key in the header
                // table.
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_DISTINCT_SUPPLEMENT);
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    // Only the five key fields are set; the rest of each SupplementDto keeps its
                    // defaults.
                    SupplementDto supDto = new SupplementDto();
                    supDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                    supDto.FltNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                    supDto.FltExpCcYy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                    supDto.FltExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                    supDto.SuppNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                    supDtoList.Add(supDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in TransmittalDaoSql.getDistinctsSupplement():" + ex.Message, ex);
                throw new System.Exception("Exception in TransmittalDaoSql.getDistinctsSupplement():" + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getDistinctsSupplement()");
            // A List is returned, empty when the header table has no rows.
            return supDtoList;
        }
        #endregion

        #region getDistinctJur
        /// <summary>
        /// This method returns an array of TransmittalHeaderDetailDto
        /// objects holding the distinct jurisdictions
        /// </summary>
        /// <returns> Array of TransmittalHeaderDetailDto </returns>
        public TransmittalHeaderDetailDto[] getDistinctJur()
        {
            logger.debug("Entering TransmittalDaoSql.getDistinctJur");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            TransmittalHeaderDetailDto transDto = null;
            ArrayList _transDto = new ArrayList();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand =
                    _daoImpl.CreateIDbCommand(connection, SQL_GET_DISTINCT_JUR);
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    // Only Juris is filled; the header DTO is used here just as a carrier for the
                    // code.
                    transDto = new TransmittalHeaderDetailDto();
                    transDto.Juris = _daoImpl.getStringValue(dr, "JUR");
                    _transDto.Add(transDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getDistinctJur" + " - Exception @ " + ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getDistinctJur @ " + ex.Message, ex);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            _transDto.TrimToSize();
            logger.debug("Exiting TransmittalDaoSql.getDistinctJur");
            return
                (TransmittalHeaderDetailDto[])_transDto.ToArray(typeof(TransmittalHeaderDetailDto));
        }
        #endregion

        #region getDetailsForSummaryReport
        /// <summary>
        /// This method returns the amount based on values passed
        /// </summary>
        /// <param name="actionCode">actionCode</param>
        /// <param name="juris">juris</param>
        /// <returns>decimal with value</returns>
        public decimal getDetailsForSummaryReport(char actionCode, string juris)
        {
            logger.debug(
                "Entering TransmittalDaoSql.getDetailsForSummaryReport");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            decimal _amount = 0.0M;
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("actionCode", actionCode.ToString());
            log.Add("juris", juris);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // 'I' chooses the IRP amount query, 'E' the EOD/EOU query and 'A' the audit query.
                if (actionCode == 'I')
                    dbCommand =
                         _daoImpl.CreateIDbCommand(connection, SQL_GET_SUMMARY_REPORT_DETAILS_FOR_IRPAMT);
                else if (actionCode == 'E')
                    dbCommand =
                        _daoImpl.CreateIDbCommand(connection, SQL_GET_SUMMARY_REPORT_DETAILS_FOR_ERRCORR_AMT);
                else if (actionCode == 'A')
                    dbCommand =
                        _daoImpl.CreateIDbCommand(connection, SQL_GET_SUMMARY_REPORT_DETAILS_FOR_AUDIT_AMT);
                // Both parameters get the same jurisdiction; the IRP and error-correction queries
                // filter the header on @JUR_IN and the vehicle on @JUR_IN2, while the audit text
                // uses only @JUR_IN.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "JUR_IN", juris);
                _daoImpl.PopulateIDbDataParameter(paramArray[1], "JUR_IN2", juris);
                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();

                // For 'I' and 'E' the single aggregate row holds the answer, so one Read is taken.
                if (actionCode != 'A')
                {
                    if (dr.Read())
                    {
                        _amount = _daoImpl.getDecimalValue(dr, "AMOUNT");
                    }
                }
                else
                {
                    // The audit query is also an aggregate without GROUP BY, so this loop adds its
                    // one row to the starting 0.
                    while (dr.Read())
                    {
                        _amount = _amount + _daoImpl.getDecimalValue(dr, "AMOUNT");
                    }
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getDetailsForSummaryReport" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getDetailsForSummaryReport @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getDetailsForSummaryReport");
            return _amount;
        }
        #endregion

        #region getDetailsForNonIRPJurSummaryReportForAP
        /// <summary>
        /// This method returns List of TransmittalHeaderDetailDto which are non IRP jurisdictions based on array passed
        /// </summary> 
        public List<TransmittalHeaderDetailDto> getDetailsForNonIRPJurSummaryReportForAP(string[] nonclearingHouseJur)
        {
            logger.debug("Entering TransmittalDaoSql.getDetailsForNonIRPJurSummaryReportForAP");

            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            // The placeholder is filled before the try block, so an exception from addQueryArray
            // or String.Format is neither logged nor wrapped by this method.
            String sql = String.Format(SQL_GET_SUMMARY_REPORT_DETAILS_FOR_AP, _daoImpl.addQueryArray(" AND B.JUR ", nonclearingHouseJur, true));
            List<TransmittalHeaderDetailDto> transDtoList = new List<TransmittalHeaderDetailDto>();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, sql);
                // The finished text carries no placeholders of its own, so no parameters are
                // bound.
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    TransmittalHeaderDetailDto transDto = new TransmittalHeaderDetailDto();
                    transDto.RptFromDate = _daoImpl.getStringValue(dr, "RPT_FROM_DT");
                    transDto.RptToDate = _daoImpl.getStringValue(dr, "RPT_TO_DT");
                    // The group's net amount is placed in the Percent field; callers must read it
                    // from there.
                    transDto.Percent = _daoImpl.getDecimalValue(dr, "AMOUNT");
                    transDto.Juris = _daoImpl.getStringValue(dr, "JUR");
                    transDtoList.Add(transDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getDetailsForNonIRPJurSummaryReportForAP Exception @ " + ex.Message, ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getDetailsForNonIRPJurSummaryReportForAP @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getDetailsForNonIRPJurSummaryReportForAP");

            return transDtoList;
        }
        #endregion

        #region getJurisdictionName
        /// <summary>
        /// This method returns the jurisdiction name
        /// based on passed jurisdiction code
        /// </summary>
        /// <param name="jurisCode">jurisCode</param>
        /// <returns>string with value</returns>
        public string getJurisdictionName(string jurisCode)
        {
            logger.debug("Entering TransmittalDaoSql.getJurisdictionName");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            // Returned as the empty string when no CD_JUR row matches the code.
            string _jurName = "";
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("jurisCode", jurisCode);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand =
                         _daoImpl.CreateIDbCommand(connection, SQL_GET_JURISDICTION_NAME);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "JUR_IN", jurisCode);
                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();
                // The latest-timestamp subquery normally leaves one row; only the first is read.
                if (dr.Read())
                {
                    _jurName = _daoImpl.getStringValue(dr, "JUR_NAME");
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getJurisdictionName" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getJurisdictionName @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getJurisdictionName");
            return _jurName;
        }
        #endregion

        #region getDiffAuditedFeeAndOriginalFees
        /// <summary>
        /// This method returns the difference of audited fees and original fees based on values passed
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="fleetNo">fleetNo</param>
        /// <param name="fleetExpyr">fleetExpyr</param>
        /// <param name="fleetExpMnth">fleetExpMnth</param>
        /// <param name="supNo">supNo</param>
        /// <param name="detailJuris">detailJuris</param>
        /// <returns>decimal with diffrence</returns>
        public decimal getDiffAuditedFeeAndOriginalFees(int accountNo, short fleetNo, short fleetExpyr, short fleetExpMnth, short supNo, string detailJuris)
        {
            logger.debug("Entering TransmittalDaoSql.getDiffAuditedFeeAndOriginalFees");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            decimal diffAmt = 0.0M;
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("accountNo", accountNo);
            log.Add("fleetNo", fleetNo);
            log.Add("fleetExpyr", fleetExpyr);
            log.Add("fleetExpMnth", fleetExpMnth);
            log.Add("supNo", supNo);
            log.Add("detailJuris", detailJuris);
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                dbCommand =
                         _daoImpl.CreateIDbCommand(connection, SQL_GET_AUDIT_TRANS_DIFF_AMT);
                // Six slots; DETAIL_JUR_IN carries detailJuris, which the query compares with the
                // header's JUR.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 6);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY_IN", fleetExpyr);
                _daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM_IN", fleetExpMnth);
                _daoImpl.PopulateIDbDataParameter(paramArray[4], "SUP_NBR_IN", supNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[5], "DETAIL_JUR_IN", detailJuris);

                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();
                // Only the first row is used; if several closed audit fee rows match, the rest are
                // ignored.
                if (dr.Read())
                {
                    decimal diffAuditedFees = _daoImpl.getDecimalValue(dr, "AUDITED_FEES");
                    decimal originalFees = _daoImpl.getDecimalValue(dr, "ORI_FEES");
                    // Audited 1500 and original 1200 give 300; a lower audited figure gives a
                    // negative result.
                    diffAmt = diffAuditedFees - originalFees;
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getDiffAuditedFeeAndOriginalFees" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getDiffAuditedFeeAndOriginalFees @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getDiffAuditedFeeAndOriginalFees");
            return diffAmt;
        }
        #endregion

        #region getTotCreditAmtForCurrDetailJuris
        /// <summary>
        /// This method returns total credit amount for the 
        /// current supplement to a detailjurisdiction
        /// </summary>
        /// <param name="accountNo">accountNo</param>
        /// <param name="fleetNo">fleetNo</param>
        /// <param name="fleetExpyr">fleetExpyr</param>
        /// <param name="fleetExpMnth">fleetExpMnth</param>
        /// <param name="supNo">supNo</param>
        /// <param name="juris">juris</param> 
        /// <param name="detailJuris">detailJuris</param>
        /// <returns>decimal with total</returns>
        public decimal getTotCreditAmtForCurrDetailJuris(int accountNo, short fleetNo, short fleetExpyr, short fleetExpMnth, short supNo, string juris, string detailJuris)
        {
            logger.debug("Entering TransmittalDaoSql.getTotCreditAmtForCurrDetailJuris");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            decimal creditAmt = 0.0M;
            Dictionary<string, object> log = new Dictionary<string, object>();
            log.Add("accountNo", accountNo);
            log.Add("fleetNo", fleetNo);
            log.Add("fleetExpyr", fleetExpyr);
            log.Add("fleetExpMnth", fleetExpMnth);
            log.Add("supNo", supNo);
            log.Add("juris", juris);
            log.Add("detailJuris", detailJuris);
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand =
                         _daoImpl.CreateIDbCommand(connection, SQL_GET_CREDITAMT_FOR_CLEARINGHOUSE);
                // Six parameters; the vehicle JUR is matched against detailJuris through
                // DETAIL_JUR_IN.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 6);
                _daoImpl.PopulateIDbDataParameter(paramArray[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[2], "FL_EXP_CCYY_IN", fleetExpyr);
                _daoImpl.PopulateIDbDataParameter(paramArray[3], "FL_EXP_MM_IN", fleetExpMnth);
                _daoImpl.PopulateIDbDataParameter(paramArray[4], "SUP_NBR_IN", supNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[5], "DETAIL_JUR_IN", detailJuris);

                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();
                // The SUM query always returns one row, so creditAmt is replaced by whatever the
                // helper makes of the sum.
                if (dr.Read())
                {
                    creditAmt = _daoImpl.getDecimalValue(dr, "SUM_CREDIT");
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getTotCreditAmtForCurrDetailJuris" + " -Data[  " + SerializationUtil.GiveStringOfParas(log).ToString() + "] Exception @ " + ex.Message, ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getTotCreditAmtForCurrDetailJuris @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getTotCreditAmtForCurrDetailJuris");
            return creditAmt;
        }
        #endregion

        #region deleteRecapDetail()
        /// <summary> This method deletes all the records in MCS_IR_RECAP_DETAIL </summary>
        public void deleteRecapDetail()
        {
            logger.debug("Entering TransmittalDaoSql.deleteRecapDetail()");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // Runs the TRUNCATE text; no parameters and no filter.
                dbCommand = _daoImpl.CreateIDbCommand(connection, DELETE_RECAP_DETAIL);
                dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in TransmittalDaoSql.deleteRecapDetail()@" + ex.Message);
                throw new System.Exception("Exception in TransmittalDaoSql.deleteRecapDetail()@" + ex.Message, ex);
            }
            finally
            {
                // The connection is closed before the command is disposed; both run whether or not
                // the truncate succeeded.
                if (connection != null)
                    connection.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            logger.debug("Exiting TransmittalDaoSql.deleteRecapDetail()");
        }
        #endregion

        #region deleteRecapHeader()
        /// <summary> This method deletes all the records in MCS_IR_RECAP_HEADER </summary>
        public void deleteRecapHeader()
        {
            logger.debug("Entering TransmittalDaoSql.deleteRecapHeader()");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // Empties the whole header table.
                dbCommand = _daoImpl.CreateIDbCommand(connection, DELETE_RECAP_HEADER);
                dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in TransmittalDaoSql.deleteRecapHeader()" + ex.Message);
                throw new System.Exception("Exception in TransmittalDaoSql.deleteRecapHeader()@" + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            logger.debug("Exiting TransmittalDaoSql.deleteRecapHeader()");
        }
        #endregion

        #region deleteRecapMlg()
        /// <summary> This method deletes all the records in MCS_IR_RECAP_MLG </summary>
        public void deleteRecapMlg()
        {
            logger.debug("Entering TransmittalDaoSql.deleteRecapMlg()");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // Empties the whole mileage table.
                dbCommand = _daoImpl.CreateIDbCommand(connection, DELETE_RECAP_MLG);
                dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in TransmittalDaoSql.deleteRecapMlg()@" + ex.Message, ex);
                throw new System.Exception("Exception in TransmittalDaoSql.deleteRecapMlg()@" + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            logger.debug("Exiting TransmittalDaoSql.deleteRecapMlg()");
        }
        #endregion

        #region deleteRecapVeh()
        /// <summary> This method deletes all the records in MCS_IR_RECAP_VEH </summary>
        public void deleteRecapVeh()
        {
            logger.debug("Entering TransmittalDaoSql.deleteRecapVeh()");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // Empties the whole vehicle table.
                dbCommand = _daoImpl.CreateIDbCommand(connection, DELETE_RECAP_VEH);
                dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in TransmittalDaoSql.deleteRecapVeh()@" + ex.Message);
                throw new System.Exception("Exception in TransmittalDaoSql.deleteRecapVeh()@" + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
            }
            logger.debug("Exiting TransmittalDaoSql.deleteRecapVeh()");
        }
        #endregion

        #region getDistinctAccountsForRemittedBatch
        /// <summary>
        /// This method returns an array of TransmittalHeaderDetailDto
        /// objects which have AccountNo,FleetNo and SupplementNo
        /// The array is created based on select condition
        /// </summary>
        /// <returns> Array of TransmittalHeaderDetailDto </returns>
        public TransmittalHeaderDetailDto[] getDistinctAccountsForRemittedBatch()
        {
            logger.debug("Entering TransmittalDaoSql.getDistinctAccountsForRemittedBatch");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            TransmittalHeaderDetailDto transDto = null;
            ArrayList _transDto = new ArrayList();
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand =
                    _daoImpl.CreateIDbCommand(connection, SQL_GET_DISTINCT_ACCOUNTS);
                // One DTO per distinct combination of key, SUP_TYPE and LAST_INVOICE_NBR, in
                // whatever order the server returns.
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    transDto = new TransmittalHeaderDetailDto();
                    transDto.AccountNo = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                    transDto.FleetNo = _daoImpl.getShortValue(dr, "FL_NBR");
                    transDto.FleetExpYear = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                    transDto.FleetExpMonth = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                    transDto.SupNo = _daoImpl.getShortValue(dr, "SUP_NBR");
                    transDto.SupType = _daoImpl.getStringValue(dr, "SUP_TYPE");
                    // The invoice number is part of the DISTINCT, so two invoices on one
                    // supplement produce two DTOs here.
                    transDto.InvoiceNbr = _daoImpl.getStringValue(dr, "LAST_INVOICE_NBR");
                    _transDto.Add(transDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getDistinctAccountsForRemittedBatch" + " - Exception @ " + ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.getDistinctAccountsForRemittedBatch @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dr != null)
                    dr.Close();
            }
            // Empty array, not null, when the header table is empty.
            _transDto.TrimToSize();
            logger.debug("Exiting TransmittalDaoSql.getDistinctAccountsForRemittedBatch");
            return
                (TransmittalHeaderDetailDto[])_transDto.ToArray(typeof(TransmittalHeaderDetailDto));
        }
        #endregion

        #region getFromToDate()
        /// <summary>
        /// This method gets the fromDate and toDate from RECAP_HEADER
        /// </summary>
        /// <returns>Dictionary with dates</returns>
        public Dictionary<string, DateTime> getFromToDate()
        {
            logger.debug("Entering TransmittalDaoSql.getFromToDate()");
            Dictionary<string, DateTime> Dates = new Dictionary<string, DateTime>();
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_GET_FROM_TO_DT);
                dr = dbCommand.ExecuteReader();
                // Only the first header row is read, and with no ORDER BY that is whichever row
                // the server returns first; when the table is empty the dictionary comes back
                // empty, and indexing "FROM_DATE" then throws KeyNotFoundException.
                if (dr.Read())
                {
                    // Values are read by column name and converted by StringUtil.ConvertToDateTime
                    // rather than through the IDao helpers.
                    Dates.Add("FROM_DATE", StringUtil.ConvertToDateTime(dr["RPT_FROM_DT"]));
                    Dates.Add("TO_DATE", StringUtil.ConvertToDateTime(dr["RPT_TO_DT"]));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in TransmittalDaoSql.getFromToDate()" + ex.Message, ex);
                throw new Exception("Exception in TransmittalDaoSql.getFromToDate()" + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting from TransmittalDaoSql.getFromToDate()");
            return Dates;
        }
        #endregion getFromToDate

        #region getTransmittalHeaderDetailDto()
        /// <summary>
        /// This method retrieves the TransmittalHeaderDetailDto based on input values
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="fltNbr">fltNbr</param>
        /// <param name="fltExpYear">fltExpYear</param>
        /// <param name="fltExpMonth">fltExpMonth</param>
        /// <param name="supNbr">supNbr</param>
        /// <param name="jur">jur</param>
        /// <returns>TransmittalHeaderDetailDto</returns>
        public TransmittalHeaderDetailDto getTransmittalHeaderDetailDto(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string jur)
        {
            logger.debug("Entering TransmittalDaoSql.getTransmittalHeaderDetailDto");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            TransmittalHeaderDetailDto transHDto = null;

            try
            {

                connection = _daoImpl.getDatabaseConnection();
                dbCommand =
                    _daoImpl.CreateIDbCommand(connection, SQL_GET_TRANSMITTAL_HEADER_DETAIL);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 6);

                // i advances over the six slots in the order of the placeholders in
                // SQL_GET_TRANSMITTAL_HEADER_DETAIL.
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "JUR", jur);

                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();

                // Only the first matching row is mapped; transHDto stays null when the key matches
                // no header, so callers must check for null.
                if (dr.Read())
                {
                    transHDto = rsToHeaderDto(dr);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getTransmittalHeaderDetailDto" + " - Exception : " + ex);
                throw new System.Exception("Exception : TransmittalDaoSql.getTransmittalHeaderDetailDto : " + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getTransmittalHeaderDetailDto");
            return transHDto;
        }
        #endregion

        #region getTransmittalDetailDto()
        /// <summary>
        /// This method retrieves the TransmittalDetailDto based on input values
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="fltNbr">fltNbr</param>
        /// <param name="fltExpYear">fltExpYear</param>
        /// <param name="fltExpMonth">fltExpMonth</param>
        /// <param name="supNbr">supNbr</param>
        /// <param name="jur">jur</param>
        /// <returns>TransmittalDetailDto</returns>
        public TransmittalDetailDto getTransmittalDetailDto(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string jur)
        {
            logger.debug("Entering TransmittalDaoSql.getTransmittalDetailDto");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            TransmittalDetailDto transDto = null;

            try
            {

                connection = _daoImpl.getDatabaseConnection();
                dbCommand =
                    _daoImpl.CreateIDbCommand(connection, SQL_GET_TRANSMITTAL_DETAIL_DTO);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 6);

                int i = 0;

                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "JUR", jur);

                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();

                if (dr.Read())
                {
                    // Null is returned when no detail row matches the key.
                    transDto = rsToDetailDto(dr);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getTransmittalDetailDto" + " - Exception : " + ex);
                throw new System.Exception("Exception : TransmittalDaoSql.getTransmittalDetailDto : " + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getTransmittalDetailDto");
            return transDto;
        }
        #endregion

        #region getTransmittalMileageDto()
        /// <summary>
        /// This method retrieves the TransmittalMileageDto based on input values
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="fltNbr">fltNbr</param>
        /// <param name="fltExpYear">fltExpYear</param>
        /// <param name="fltExpMonth">fltExpMonth</param>
        /// <param name="supNbr">supNbr</param>
        /// <param name="detailJur">detailJur</param>
        /// <param name="jur">jur</param>
        /// <returns>TransmittalMileageDto</returns>
        public TransmittalMileageDto getTransmittalMileageDto(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string detailJur, string jur)
        {
            logger.debug("Entering TransmittalDaoSql.getTransmittalMileageDto");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            TransmittalMileageDto transDto = null;

            try
            {

                connection = _daoImpl.getDatabaseConnection();
                dbCommand =
                    _daoImpl.CreateIDbCommand(connection, SQL_GET_TRANSMITTAL_MILEAGE);
                // Seven slots, because the mileage lookup also needs DETAIL_JUR.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 7);

                int i = 0;

                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "DETAIL_JUR", detailJur);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "JUR", jur);

                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();

                if (dr.Read())
                {
                    // The first matching mileage row only, mapped by rsToMileageDto; null when
                    // none match.
                    transDto = rsToMileageDto(dr);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getTransmittalMileageDto" + " - Exception : " + ex);
                throw new System.Exception("Exception : TransmittalDaoSql.getTransmittalMileageDto : " + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getTransmittalMileageDto");
            return transDto;
        }
        #endregion

        #region getTransmittalVehicleDto()
        /// <summary>
        /// This method retrieves the TransmittalVehicleDto based on input values
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="fltNbr">fltNbr</param>
        /// <param name="fltExpYear">fltExpYear</param>
        /// <param name="fltExpMonth">fltExpMonth</param>
        /// <param name="supNbr">supNbr</param>
        /// <param name="jur">jur</param>
        /// <param name="vehId">vehId</param>
        /// <returns>TransmittalVehicleDto</returns>
        public TransmittalVehicleDto getTransmittalVehicleDto(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string jur, int vehId)
        {
            logger.debug("Entering TransmittalDaoSql.getTransmittalVehicleDto");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            TransmittalVehicleDto transDto = null;

            try
            {

                connection = _daoImpl.getDatabaseConnection();
                dbCommand =
                    _daoImpl.CreateIDbCommand(connection, SQL_GET_TRANSMITTAL_VEHICLE);
                // Seven slots, with VEH_ID as the last.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 7);

                int i = 0;

                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "JUR", jur);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_ID", vehId);


                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();

                if (dr.Read())
                {
                    // The first matching vehicle row only; null when none match.
                    transDto = rsToVehicleDto(dr);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getTransmittalVehicleDto" + " - Exception : " + ex);
                throw new System.Exception("Exception : TransmittalDaoSql.getTransmittalVehicleDto : " + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getTransmittalVehicleDto");
            return transDto;
        }
        #endregion

        #region updateTransmittalDetailDto()
        /// <summary>
        /// This method updates the TransmittalDetailDto mileage values based on input values
        /// </summary>
        /// <param name="transmittalHeaderDto">transmittalHeaderDto</param>
        public void updateTransmittalDetailDto(TransmittalDetailDto transmittalHeaderDto)
        {
            logger.debug("Entering TransmittalDaoSql.updateTransmittalDetailDto");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_TRANSMITTAL_DETAIL);
                // Eight slots: six key values for the WHERE clause and the two mileage values for
                // SET.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 8);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR", transmittalHeaderDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR", transmittalHeaderDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY", transmittalHeaderDto.FleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM", transmittalHeaderDto.FleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SUP_NBR", transmittalHeaderDto.SupNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "JUR", transmittalHeaderDto.Juris);
                // TotMileage and MileagePercent become MLG_TOTAL and MLG_PERCENT; every other
                // column stays as it was.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "MLG_TOTAL", transmittalHeaderDto.TotMileage);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "MLG_PERCENT", transmittalHeaderDto.MileagePercent);


                _daoImpl.AddRange(dbCommand, paramArray);
                // The affected-row count is discarded, so a key that matches nothing completes
                // without error and changes nothing.
                dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.updateTransmittalDetailDto" + " - Exception : " + ex);
                throw new System.Exception("Exception : TransmittalDaoSql.updateTransmittalDetailDto : " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.updateTransmittalDetailDto");
        }
        #endregion

        #region updateTransmittalMileageDto()
        /// <summary>
        /// This method updates the TransmittalMileageDto mileage values based on input values
        /// </summary>
        /// <param name="transmittalMileageDto">transmittalMileageDto</param>
        public void updateTransmittalMileageDto(TransmittalMileageDto transmittalMileageDto)
        {
            logger.debug("Entering TransmittalDaoSql.updateTransmittalMileageDto");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_TRANSMITTAL_MILEAGE);
                // Nine slots: seven key values, DETAIL_JUR included, plus DETAIL_MLG and
                // DETAIL_PERCENT.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 9);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR", transmittalMileageDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR", transmittalMileageDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY", transmittalMileageDto.FleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM", transmittalMileageDto.FleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SUP_NBR", transmittalMileageDto.SupNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "DETAIL_JUR", transmittalMileageDto.DetailJuris);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "JUR", transmittalMileageDto.Juris);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "DETAIL_MLG", transmittalMileageDto.DetailMileage);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "DETAIL_PERCENT", transmittalMileageDto.DetailPercent);

                _daoImpl.AddRange(dbCommand, paramArray);
                // Result count is discarded, as in the other update methods.
                dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.updateTransmittalMileageDto" + " - Exception : " + ex);
                throw new System.Exception("Exception : TransmittalDaoSql.updateTransmittalMileageDto : " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.updateTransmittalMileageDto");
        }
        #endregion

        #region updateTransmittalVehicleDto()
        /// <summary>
        /// This method updates the TransmittalVehicleDto fee values based on input values
        /// </summary>
        /// <param name="transmittalVehicleDto">transmittalVehicleDto</param>
        public void updateTransmittalVehicleDto(TransmittalVehicleDto transmittalVehicleDto)
        {
            logger.debug("Entering TransmittalDaoSql.updateTransmittalVehicleDto");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_TRANSMITTAL_VEHICLE);
                // Nine slots: six supplement key values, VEH_ID, and the two money columns.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 9);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR", transmittalVehicleDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR", transmittalVehicleDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY", transmittalVehicleDto.FleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM", transmittalVehicleDto.FleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SUP_NBR", transmittalVehicleDto.SupNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "JUR", transmittalVehicleDto.Juris);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "VEH_ID", transmittalVehicleDto.VehId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "IRP_FEE_M", transmittalVehicleDto.IrpFeeM);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CREDIT_M", transmittalVehicleDto.CreditM);

                _daoImpl.AddRange(dbCommand, paramArray);
                // No row count is returned; a vehicle key that matches nothing leaves the table
                // unchanged without an error.
                dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.updateTransmittalVehicleDto" + " - Exception : " + ex);
                throw new System.Exception("Exception : TransmittalDaoSql.updateTransmittalVehicleDto : " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.updateTransmittalVehicleDto");
        }
        #endregion

        #region getTransmittalVehicleDtos()
        /// <summary>
        /// This method retrieves the list of TransmittalVehicleDto as per the parameters
        /// </summary>
        /// <param name="accountNbr">accountNbr</param>
        /// <param name="fltNbr">fltNbr</param>
        /// <param name="fltExpYear">fltExpYear</param>
        /// <param name="fltExpMonth">fltExpMonth</param>
        /// <param name="supNbr">supNbr</param>
        /// <param name="jur">jur</param>
        /// <returns>List of TransmittalVehicleDto</returns>
        public List<TransmittalVehicleDto> getTransmittalVehicleDtos(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr, string jur)
        {
            logger.debug("Entering TransmittalDaoSql.getTransmittalVehicleDtos");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            List<TransmittalVehicleDto> transVehDtos = new List<TransmittalVehicleDto>();

            try
            {

                connection = _daoImpl.getDatabaseConnection();
                dbCommand =
                    _daoImpl.CreateIDbCommand(connection, SQL_GET_TRANSMITTAL_VEHICLES);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 6);

                int i = 0;

                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "JUR", jur);



                _daoImpl.AddRange(dbCommand, paramArray);
                dr = dbCommand.ExecuteReader();

                // Every vehicle of the supplement in this jurisdiction becomes one DTO; the list
                // is empty when none exist.
                while (dr.Read())
                {
                    transVehDtos.Add(rsToVehicleDto(dr));
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.getTransmittalVehicleDtos" + " - Exception : " + ex);
                throw new System.Exception("Exception : TransmittalDaoSql.getTransmittalVehicleDtos : " + ex.Message, ex);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting TransmittalDaoSql.getTransmittalVehicleDtos");
            return transVehDtos;
        }
        #endregion

        #region insertTransmittalDetail
        /// <summary>
        /// This method inserts data into RECAP_DETAIL table
        /// </summary>
        public int insertTransmittalDetail(TransmittalDetailDto transmittalDetailDto)
        {
            logger.debug("Entering TransmittalDaoSql.insertTransmittalDetail");
            IDbConnection connection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            int i = 0;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // This overload uses SQL_INS_RECAP_DETAIL_TBL2, whose mileage placeholders are
                // MLG_TOTAL_IN and MLG_PERCENT_IN.
                dbCommand = _daoImpl.CreateIDbCommand(connection, SQL_INS_RECAP_DETAIL_TBL2);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(dbCommand, 12);
                int j = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "ACCOUNT_NBR_IN", transmittalDetailDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_NBR_IN", transmittalDetailDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_EXP_CCYY_IN", transmittalDetailDto.FleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "FL_EXP_MM_IN", transmittalDetailDto.FleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "SUP_NBR_IN", transmittalDetailDto.SupNo);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "JUR_IN", transmittalDetailDto.Juris);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "MLG_TOTAL_IN", transmittalDetailDto.TotMileage);
                // MileagePercent, not a Percent field, supplies MLG_PERCENT for this DTO type.
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "MLG_PERCENT_IN", transmittalDetailDto.MileagePercent);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "OFFICE_ID", transmittalDetailDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "WORKSTATION_ID", transmittalDetailDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_UPD_TS", transmittalDetailDto.LAST_UPD_TS);
                _daoImpl.PopulateIDbDataParameter(paramArray[j++], "LAST_UPD_USERID", transmittalDetailDto.LAST_UPD_USERID);

                _daoImpl.AddRange(dbCommand, paramArray);
                i = dbCommand.ExecuteNonQuery();
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.insertTransmittalDetail - [Data-" + SerializationUtil.InvokeMethods(transmittalDetailDto) + "] Exception : " + ex);
                throw new System.Exception("Exception : TransmittalDaoSql.insertTransmittalDetail [Data-" + SerializationUtil.InvokeMethods(transmittalDetailDto) + "] : " + ex.Message, ex);
            }
            finally
            {
                // The inner try swallows any error from closing, so a failed close cannot replace
                // an exception already thrown from the insert.
                try
                {
                    if (dr != null)
                    {
                        dr.Close();
                    }
                    if (connection != null)
                    {
                        connection.Close();
                    }
                }
                catch (Exception)
                {
                }
            }
            logger.debug("Exiting TransmittalDaoSql.insertTransmittalDetail");
            return i;
        }
        #endregion

        #region bulkinsertTransmitalMilage
        /// <summary>
        /// This method inserts data into RECAP_MLG table
        /// </summary>
        /// <param name="transmittalMileageDto">rows to insert</param>
        public void bulkinsertTransmitalMilage(
            DataTable transmittalMileageDto)
        {
            logger.debug("Entering TransmittalDaoSql.bulkinsertTransmitalMilage");
            SqlConnection connection = null;
            try
            {
                // SqlBulkCopy needs a SqlConnection, so a new one is built from the connection
                // string of the IDao's closed connection and opened here instead of going through
                // getDatabaseConnection.
                connection = new SqlConnection(this._daoImpl.getClosedDatabaseConnection().ConnectionString);
                connection.Open();
                // The using block disposes the bulk copy object once the rows are written or an
                // exception leaves the block.
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection))
                {
                    // Each mapping ties a DataTable column name to a destination column; the
                    // DataTable must contain every source column listed, or WriteToServer fails,
                    // and SqlBulkCopy compares these names case-sensitively.
                    bulkCopy.ColumnMappings.Add("AccountNo", "ACCOUNT_NBR");
                    bulkCopy.ColumnMappings.Add("FleetNo", "FL_NBR");
                    bulkCopy.ColumnMappings.Add("FleetExpYear", "FL_EXP_CCYY");
                    bulkCopy.ColumnMappings.Add("FleetExpMonth", "FL_EXP_MM");
                    bulkCopy.ColumnMappings.Add("SupNo", "SUP_NBR");
                    bulkCopy.ColumnMappings.Add("DetailJuris", "DETAIL_JUR");
                    bulkCopy.ColumnMappings.Add("Juris", "JUR");
                    bulkCopy.ColumnMappings.Add("DetailMileage", "DETAIL_MLG");
                    bulkCopy.ColumnMappings.Add("DetailPercent", "DETAIL_PERCENT");
                    bulkCopy.ColumnMappings.Add("DetailMileageType", "DETAIL_MLG_TYPE");
                    bulkCopy.ColumnMappings.Add("DetailPlan", "DETAIL_PLAN");
                    bulkCopy.ColumnMappings.Add("OfficeId", "OFFICE_ID");
                    bulkCopy.ColumnMappings.Add("WorkStationId", "WORKSTATION_ID");
                    bulkCopy.ColumnMappings.Add("LAST_UPD_TS", "LAST_UPD_TS");
                    bulkCopy.ColumnMappings.Add("LAST_UPD_USERID", "LAST_UPD_USERID");
                    // The destination name is built from SCHEMA, not from SCHEMA_TRANS as the SQL
                    // strings above are.
                    bulkCopy.DestinationTableName = SCHEMA + ".MCS_IR_RECAP_MLG";
                    // Sends every row of the DataTable in one WriteToServer call, with the default
                    // SqlBulkCopy options.
                    bulkCopy.WriteToServer(transmittalMileageDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.bulkinsertTransmitalMilage - [Data-" + SerializationUtil.InvokeMethods(transmittalMileageDto) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.bulkinsertTransmitalMilage [Data-" + SerializationUtil.InvokeMethods(transmittalMileageDto) + "] @ " + ex.Message, ex);
            }
            finally
            {
                // Dispose closes the hand-built SqlConnection, whether or not the copy succeeded.
                if (connection != null)
                    connection.Dispose();
            }
            logger.debug("Exiting TransmittalDaoSql.bulkinsertTransmitalMilage");
        }
        #endregion

        #region bulkinsertTransmitalVehicle
        /// <summary>
        /// This method inserts data into RECAP_VEH table
        /// </summary>
        /// <param name="transmittalVehicleDto">rows to insert</param>
        public void bulkinsertTransmitalVehicle(
            DataTable transmittalVehicleDto)
        {
            logger.debug("Entering TransmittalDaoSql.bulkinsertTransmitalVehicle");
            SqlConnection connection = null;
            try
            {
                // As in the mileage bulk insert, a separate SqlConnection is opened from the
                // IDao's connection string because SqlBulkCopy cannot use an IDbConnection.
                connection = new SqlConnection(this._daoImpl.getClosedDatabaseConnection().ConnectionString);
                connection.Open();
                using (SqlBulkCopy bulkCopy = new SqlBulkCopy(connection))
                {
                    // Thirty-one mappings, one per column of the vehicle table; the source names
                    // are the TransmittalVehicleDto property names, so the DataTable must be built
                    // with those column names.
                    bulkCopy.ColumnMappings.Add("AccountNo", "ACCOUNT_NBR");
                    bulkCopy.ColumnMappings.Add("FleetNo", "FL_NBR");
                    bulkCopy.ColumnMappings.Add("FleetExpYear", "FL_EXP_CCYY");
                    bulkCopy.ColumnMappings.Add("FleetExpMonth", "FL_EXP_MM");
                    bulkCopy.ColumnMappings.Add("SupNo", "SUP_NBR");
                    bulkCopy.ColumnMappings.Add("VehId", "VEH_ID");
                    bulkCopy.ColumnMappings.Add("ModelCcYy", "MODEL_CCYY");
                    bulkCopy.ColumnMappings.Add("Axles", "AXLES");
                    bulkCopy.ColumnMappings.Add("CombinedAxles", "COMBINED_AXLES");
                    bulkCopy.ColumnMappings.Add("Seats", "SEATS");
                    bulkCopy.ColumnMappings.Add("UnladenWgt", "UNLADEN_WGT");
                    bulkCopy.ColumnMappings.Add("GrossWgt", "GROSS_WGT");
                    bulkCopy.ColumnMappings.Add("OldGrossWgt", "GROSS_WGT_OLD");
                    bulkCopy.ColumnMappings.Add("PurchM", "PURCH_M");
                    bulkCopy.ColumnMappings.Add("FactoryPriceM", "FACTORY_M");
                    bulkCopy.ColumnMappings.Add("IrpFeeM", "IRP_FEE_M");
                    bulkCopy.ColumnMappings.Add("ModelMakeInd", "MODEL_MAKE_IND");
                    bulkCopy.ColumnMappings.Add("CreditM", "CREDIT_M");
                    bulkCopy.ColumnMappings.Add("BodyStyleInd", "BODY_STYLE_IND");
                    bulkCopy.ColumnMappings.Add("SrvcType", "SRVC_TYPE_IND");
                    bulkCopy.ColumnMappings.Add("Juris", "JUR");
                    bulkCopy.ColumnMappings.Add("CalrarioFlag", "CALRARIO_F");
                    bulkCopy.ColumnMappings.Add("PurchaseDate", "PURCHASE_DT");
                    bulkCopy.ColumnMappings.Add("VehFullM", "VEH_FULL_M");
                    bulkCopy.ColumnMappings.Add("FuelTypeInd", "FUEL_TYPE_IND");
                    bulkCopy.ColumnMappings.Add("HstRstM", "HST_RST_M");
                    bulkCopy.ColumnMappings.Add("OfficeId", "OFFICE_ID");
                    bulkCopy.ColumnMappings.Add("ExcessCreditM", "EXCESS_CREDIT_M");
                    bulkCopy.ColumnMappings.Add("WorkStationId", "WORKSTATION_ID");
                    bulkCopy.ColumnMappings.Add("LAST_UPD_USERID", "LAST_UPD_USERID");
                    bulkCopy.ColumnMappings.Add("LAST_UPD_TS", "LAST_UPD_TS");
                    // Destination uses SCHEMA, like the mileage bulk insert.
                    bulkCopy.DestinationTableName = SCHEMA + ".MCS_IR_RECAP_VEH";
                    bulkCopy.WriteToServer(transmittalVehicleDto);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in  TransmittalDaoSql.bulkinsertTransmitalVehicle - [Data-" + SerializationUtil.InvokeMethods(transmittalVehicleDto) + "] Exception @ " + ex);
                throw new System.Exception("Exception @ TransmittalDaoSql.bulkinsertTransmitalVehicle [Data-" + SerializationUtil.InvokeMethods(transmittalVehicleDto) + "] @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                    connection.Dispose();
            }
            logger.debug("Exiting TransmittalDaoSql.bulkinsertTransmitalVehicle");
        }
        #endregion

        #region rsToDetailDto
        /// <summary>
        /// An internal function to create and populate a
        /// TransmittalDetailDto object from a rec set object
        /// </summary>
        /// <param name="rs"> An open data reader positioned on a row</param>
        /// <returns> TransmittalDetailDto object </returns>
        private TransmittalDetailDto rsToDetailDto(IDataReader rs)
        {
            TransmittalDetailDto transDto = null;
            logger.debug("Entering TransmittalDaoSql.rsToDetailDto");
            // A null reader gives a null result instead of an exception.
            if (rs != null)
            {
                transDto = new TransmittalDetailDto();
                transDto.AccountNo = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                transDto.FleetNo = _daoImpl.getShortValue(rs, "FL_NBR");
                transDto.FleetExpYear = _daoImpl.getShortValue(rs, "FL_EXP_CCYY");
                transDto.FleetExpMonth = _daoImpl.getShortValue(rs, "FL_EXP_MM");
                transDto.SupNo = _daoImpl.getShortValue(rs, "SUP_NBR");
                transDto.Juris = _daoImpl.getStringValue(rs, "JUR");
                // MLG_TOTAL is read through the integer helper before being stored in TotMileage.
                transDto.TotMileage = _daoImpl.getIntValue(rs, "MLG_TOTAL");
                transDto.MileagePercent = _daoImpl.getDecimalValue(rs, "MLG_PERCENT");
                transDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                transDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                transDto.LAST_UPD_TS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                transDto.LAST_UPD_USERID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
            }
            logger.debug("Exiting TransmittalDaoSql.rsToDetailDto");
            return transDto;
        }
        #endregion
    }
}
