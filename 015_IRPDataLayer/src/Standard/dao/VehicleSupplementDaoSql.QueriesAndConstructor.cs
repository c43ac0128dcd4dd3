/*
 * Holds the SQL text that the vehicle-supplement data access class runs against the MCS_IR_VEH_SUP
 * table and the tables it joins, along with the constructor that wires up that class. Each string
 * is built once per instance by prefixing the table names with SCHEMA_TRANS. Each string carries
 * named parameters such as @ACCOUNT_NBR, which the executing code must bind using the same
 * spellings, including the _IN suffixes and mixed-case names. The constructor stores the injected
 * IDao and SupplementDao, sets up the logger and marks the instance initialized.
 */
using Utility.Standard.DataLayer.Abstract;
using System;
using System.Data.SqlClient;
using Utility.Standard.Util;
using Utility.Standard.Interface;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        private string VEHICLE_EXISTS_IN_FUTURE_SUPPLEMENT = "SELECT *                \r\n                FROM                                             \r\n                       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP             \r\n                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR                \r\n                 AND   FL_NBR = @FL_NBR                          \r\n                 AND   FL_EXP_CCYY = @FL_EXP_CCYY                \r\n                 AND   FL_EXP_MM = @FL_EXP_MM                    \r\n                 AND   SUP_NBR > @SUP_NBR                        \r\n                 AND   VEH_ID = @VEH_ID";

        /// <summary>
        /// COUNT(*) always yields exactly one row, holding 0 when the supplement has no vehicle
        /// rows, so the reader never has to handle an empty result.
        /// </summary>
        private string SQL_FETCH_VEHICLE_COUNT_FOR_BILLING = " SELECT COUNT(*) AS CNT \r\n          FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n          WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n             AND FL_NBR = @FL_NBR_IN \r\n             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n             AND FL_EXP_MM = @FL_EXP_MM_IN \r\n             AND SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// Returns vehicles that are active ('A') in the fleet-vehicle table and belong to the
        /// given weight group. For each vehicle, the correlated subquery takes the highest
        /// supplement number among supplements whose MCS_IR_SUP status is not 'O'. The outer row is
        /// kept only when it is that supplement, so a vehicle appears at its latest qualifying
        /// supplement.
        /// </summary>
        private string FETCH_ACTIVE_VEHICLE_BY_WGT_NO = "Select vs.*\r\n             from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs, " + SCHEMA_TRANS + ".MCS_IR_FL_VEH fv, "
          + SCHEMA_TRANS + ".MCS_IR_REG reg\r\n             where vs.account_nbr=fv.account_nbr\r\n             and vs.fl_nbr=fv.fl_nbr\r\n             and vs.fl_exp_ccyy=fv.fl_exp_ccyy\r\n             and vs.fl_exp_mm=fv.fl_exp_mm\r\n             and vs.veh_id=fv.veh_id\r\n             and vs.reg_id=reg.reg_id\r\n             and vs.account_nbr= @Account_nbr\r\n             and vs.fl_nbr= @Fl_nbr\r\n             and vs.fl_exp_ccyy= @Fl_exp_ccyy\r\n             and vs.fl_exp_mm= @Fl_exp_mm\r\n             and reg.wgt_group_nbr= @Wgt_group_nbr\r\n             and fv.veh_status_ind='A'\r\n             and vs.sup_nbr= (Select max(a.sup_nbr) from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP a,"
          + SCHEMA_TRANS + ".MCS_IR_SUP b\r\n                 where a.account_nbr=b.account_nbr\r\n                 and a.fl_nbr=b.fl_nbr\r\n                 and a.fl_exp_ccyy=b.fl_exp_ccyy\r\n                 and a.fl_exp_mm=b.fl_exp_mm\r\n                 and a.veh_id=vs.veh_id\r\n                 and a.sup_nbr=b.sup_nbr\r\n                 and a.account_nbr=vs.account_nbr \r\n                 and a.fl_nbr=vs.fl_nbr \r\n                 and a.fl_exp_ccyy=vs.fl_exp_ccyy \r\n                 and a.fl_exp_mm = vs.fl_exp_mm \r\n                 and b.sup_stat_ind !='O')";

        /// <summary>
        /// Selects only key columns, DEL_REASON_IND and VEH_ID for one exact row key, so a mapper
        /// reading this result must not expect any other column.
        /// </summary>
        private string SQL_GET_VEH_SUP_DTO = "SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,SUP_NBR,DEL_REASON_IND,VEH_ID\r\n            FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP WHERE ACCOUNT_NBR= @ACCOUNT_NBR AND FL_NBR= @FL_NBR AND FL_EXP_CCYY= @FL_EXP_CCYY\r\n            AND FL_EXP_MM= @FL_EXP_MM AND SUP_NBR= @SUP_NBR AND VEH_ID= @VEH_ID";

        /// <summary>
        /// Filters on account, fleet, expiration year and supplement number. DISTINCT collapses the
        /// per-vehicle rows into one row per service transaction id.
        /// </summary>
        private string FETCH_SRVC_TRANS_ID_FOR_SUPP = "Select distinct SRVC_TRANS_ID from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n             where ACCOUNT_NBR = @ACCOUNT_NBR \r\n             and FL_NBR = @FL_NBR \r\n             and FL_EXP_CCYY = @FL_EXP_CCYY \r\n             and SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Restricts rows of one supplement and one service transaction to the service types 'VCF'
        /// and 'VCT'.
        /// </summary>
        private string FETCH_VEH_SUPP_DTO_FOR_VIN_CORRECTION = "SELECT *\r\n                FROM                                           \r\n                       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP           \r\n                 WHERE ACCOUNT_NBR= @ACCOUNT_NBR                \r\n                 AND   FL_NBR= @FL_NBR                          \r\n                 AND   FL_EXP_CCYY= @FL_EXP_CCYY                \r\n                 AND   SUP_NBR = @SUP_NBR                      \r\n                 AND   SRVC_TRANS_ID = @SRVC_TRANS_ID          \r\n                 AND   SRVC_TYPE_IND in ('VCF','VCT')";

        private string SQL_GET_VEH_SUP_FOR_SECONDHALF_PAYMENT = "SELECT A.* \r\n            FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A \r\n            WHERE A.ACCOUNT_NBR= @ACCOUNT_NBR_IN AND A.FL_NBR= @FL_NBR_IN AND A.FL_EXP_CCYY= @FL_EXP_CCYY_IN AND \r\n             A.FL_EXP_MM= @FL_EXP_MM_IN AND A.SUP_NBR=( SELECT MAX(B.SUP_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP B , " + SCHEMA_TRANS + ".MCS_IR_SUP C \r\n             WHERE B.ACCOUNT_NBR=A.ACCOUNT_NBR AND B.FL_NBR=A.FL_NBR AND B.FL_EXP_CCYY=A.FL_EXP_CCYY AND B.FL_EXP_MM=A.FL_EXP_MM AND \r\n             B.VEH_ID=A.VEH_ID AND B.ACCOUNT_NBR=C.ACCOUNT_NBR AND B.FL_NBR=C.FL_NBR AND B.FL_EXP_CCYY=C.FL_EXP_CCYY AND B.FL_EXP_MM=C.FL_EXP_MM AND\r\n             B.SUP_NBR=C.SUP_NBR AND  B.SUP_NBR >= @SUP_NBR_IN ";

        /// <summary>
        /// "Latest" here means the greatest VEH_SRVC_TS for the vehicle within the expiration year.
        /// Because IN is compared against MAX, two rows that share the same top timestamp are both
        /// returned.
        /// </summary>
        private string FETCH_VEH_SUPP_DTOS = "SELECT A.*\r\n            FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A \r\n             WHERE A.FL_EXP_CCYY = @FL_EXP_CCYY \r\n             AND A.VEH_ID = @VEH_ID \r\n             AND A.VEH_SRVC_TS IN (SELECT MAX(VEH_SRVC_TS) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n                 WHERE FL_EXP_CCYY = A.FL_EXP_CCYY \r\n                 AND VEH_ID = A.VEH_ID)";

        /// <summary>
        /// Same timestamp rule as the year-scoped query, but across every expiration year for the
        /// vehicle id. Ties on the maximum timestamp still produce several rows.
        /// </summary>
        private string FETCH_VEH_SUPP_DTOS_VEH_ID = "Select A.*\r\n             from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A \r\n             where A.veh_id = @Veh_id \r\n             and A.veh_srvc_ts in (Select max(veh_srvc_ts) from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n                 where veh_id = A.veh_id)";

        /// <summary>
        /// Looks up the vehicle by VIN through MCS_IR_VEH, joined on both VEH_ID and SEQ_NBR. The
        /// maximum timestamp is computed per vehicle id and sequence pair within the year, so a VIN
        /// with several sequence records can return one latest row for each of them.
        /// </summary>
        private string FETCH_VEH_SUPP_DTOS_YEAR_VIN = "SELECT A.*\r\n             FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B \r\n             WHERE A.VEH_ID=B.VEH_ID \r\n             AND A.SEQ_NBR= B.SEQ_NBR \r\n             AND A.FL_EXP_CCYY = @FL_EXP_CCYY \r\n             AND B.VIN_ID = @VIN_ID\r\n             AND A.VEH_SRVC_TS IN (SELECT MAX(VEH_SRVC_TS) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n                 WHERE FL_EXP_CCYY = A.FL_EXP_CCYY \r\n                 AND VEH_ID = A.VEH_ID AND SEQ_NBR = A.SEQ_NBR)";
        
        /// <summary>
        /// Same VIN join as the year-scoped query, without the year filter. The latest timestamp is
        /// taken per VEH_ID and SEQ_NBR across all years.
        /// </summary>
        private string FETCH_VEH_SUPP_DTOS_VIN = "SELECT A.*\r\n            FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A,  " + SCHEMA_TRANS + ".MCS_IR_VEH B \r\n             WHERE A.VEH_ID = B.VEH_ID \r\n             AND A.SEQ_NBR=B.SEQ_NBR \r\n             AND B.VIN_ID = @VIN_ID \r\n             AND A.VEH_SRVC_TS IN (SELECT MAX(VEH_SRVC_TS) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n             WHERE VEH_ID = A.VEH_ID AND SEQ_NBR = A.SEQ_NBR)";

        /// <summary>
        /// Same "later supplement" test as VEHICLE_EXISTS_IN_FUTURE_SUPPLEMENT, but it identifies
        /// the vehicle by VIN via the MCS_IR_VEH join on VEH_ID and SEQ_NBR instead of by VEH_ID.
        /// </summary>
        private String VEHICLE_EXISTS_IN_FUTURE_SUPPLEMENT_BY_VIN = "Select A.*\r\n  \r\n            from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH b\r\n             where A.veh_id = b.veh_id \r\n             and A.seq_nbr = b.seq_nbr \r\n             and A.ACCOUNT_NBR = @ACCOUNT_NBR\r\n             and A.FL_NBR = @FL_NBR\r\n             and A.FL_EXP_CCYY = @FL_EXP_CCYY\r\n             and A.FL_EXP_MM = @FL_EXP_MM\r\n             and A.SUP_NBR > @SUP_NBR \r\n             and b.vin_id = @Vin_id";

        /// <summary>
        /// Returns every vehicle row of one supplement, one row per vehicle entry, with no
        /// service-type or vehicle filter.
        /// </summary>
        private String FETCH_VEH_SUP_DTOS_SRVC_TYPE = "SELECT *                \r\n                FROM                                             \r\n                       " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP             \r\n                 WHERE ACCOUNT_NBR= @ACCOUNT_NBR                  \r\n                 AND   FL_NBR= @FL_NBR                            \r\n                 AND   FL_EXP_CCYY= @FL_EXP_CCYY                  \r\n                 AND   FL_EXP_MM= @FL_EXP_MM                      \r\n                 AND   SUP_NBR= @SUP_NBR";

        /// <summary>
        /// The outer filters name one vehicle in one fleet period. Its SUP_NBR is compared with the
        /// maximum supplement number taken from vehicle-supplement rows that have a matching
        /// MCS_IR_SUP header for the same keys.
        /// </summary>
        private String FETCH_VEH_SUPP_DTO_WITH_MAX_SUP_NBR_SRVC_TYPE = "Select A.*\r\n            from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A\r\n             where ACCOUNT_NBR = @ACCOUNT_NBR\r\n             and FL_NBR= @FL_NBR\r\n             and FL_EXP_CCYY= @FL_EXP_CCYY\r\n             and FL_EXP_MM= @FL_EXP_MM\r\n             and VEH_ID= @VEH_ID\r\n             and SUP_NBR in (Select Max(vs.sup_nbr) from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs, " + SCHEMA_TRANS + ".MCS_IR_SUP sup\r\n                 where vs.account_nbr=sup.account_nbr\r\n                 and vs.fl_nbr=sup.fl_nbr\r\n                 and vs.fl_exp_ccyy=sup.fl_exp_ccyy\r\n                 and vs.fl_exp_mm=sup.fl_exp_mm\r\n                 and vs.sup_nbr=sup.sup_nbr\r\n                 and vs.account_nbr= @ACCOUNT_NBR\r\n                 and vs.fl_nbr= @FL_NBR\r\n                 and vs.fl_exp_ccyy= @FL_EXP_CCYY\r\n                 and vs.fl_exp_MM= @FL_EXP_MM\r\n                 and vs.veh_id= @VEH_ID";

        /// <summary>
        /// Counts vehicle-supplement rows whose supplement header has status 'C' and whose service
        /// type is one of 'AVE', 'AXT', 'AFL' or 'AAC'. It also requires the fleet to have the
        /// given CMV_FL_TYPE and the header to carry the given user, port and badge. NOT EXISTS
        /// drops any supplement whose UID1 has a 'DISTANCE' correction row.
        /// </summary>
        private string FETCH_VEH_COUNT_AVE_SUPP = "select count(*) as COUNT from " + SCHEMA_TRANS + ".MCS_IR_SUP SUP, " + SCHEMA_TRANS + ".MCS_IR_FL FLT, " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VSP\r\n            WHERE VSP.ACCOUNT_NBR = SUP.ACCOUNT_NBR\r\n            AND VSP.FL_NBR = SUP.FL_NBR\r\n            AND VSP.FL_EXP_CCYY = SUP.FL_EXP_CCYY\r\n            AND VSP.FL_EXP_MM = SUP.FL_EXP_MM\r\n            AND VSP.SUP_NBR = SUP.SUP_NBR\r\n            AND FLT.ACCOUNT_NBR = SUP.ACCOUNT_NBR\r\n            AND FLT.FL_NBR = SUP.FL_NBR\r\n            AND FLT.FL_EXP_CCYY = SUP.FL_EXP_CCYY\r\n            AND FLT.FL_EXP_MM = SUP.FL_EXP_MM\r\n            AND SUP.SUP_STAT_IND = 'C'\r\n            AND VSP.SRVC_TYPE_IND IN ( 'AVE', 'AXT','AFL','AAC') \r\n\t        AND NOT EXISTS (select 1 from " + SCHEMA_TRANS + ".MCS_IR_CORRECTION WHERE COR_UID = SUP.UID1 AND OPERATION_TYPE = 'DISTANCE')\r\n            AND FLT.CMV_FL_TYPE = @CMV_FL_TYPE\r\n            AND SUP.LAST_UPD_USERID = @LAST_UPD_USERID\r\n            AND SUP.PORT_LOCATION = @PORT_LOCATION\r\n            AND SUP.BADGE_NBR = @BADGE_NBR";

        /// <summary>
        /// Counts registrations with status 'SUS' for one user, port and badge. MCS_IR_REG has no
        /// SCHEMA_TRANS prefix, so SQL Server resolves it through the connection's default schema.
        /// </summary>
        private string FETCH_VEH_COUNT_SUSPENDED = "SELECT  count(*) as COUNT FROM MCS_IR_REG \r\n                    WHERE REG_STATUS_CD = 'SUS'\r\n                    AND LAST_UPD_USERID = @LAST_UPD_USERID\r\n                    AND PORT_LOCATION = @PORT_LOCATION\r\n                    AND BADGE_NBR = @BADGE_NBR";

        private string VEHICLE_EXISTS_IN_PREVIOUS_SUPPLEMENT = "Select *                       \r\n            from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n             where ACCOUNT_NBR = @ACCOUNT_NBR\r\n             and FL_NBR = @FL_NBR\r\n             and FL_EXP_CCYY = @FL_EXP_CCYY\r\n             and FL_EXP_MM = @FL_EXP_MM\r\n             and SUP_NBR < @SUP_NBR \r\n             and VEH_ID = @VEH_ID";

        /// <summary>
        /// Like the billing count, but the inner join to MCS_IR_VEH on VEH_ID and SEQ_NBR leaves
        /// out supplement rows without a matching vehicle record. The two counts can therefore
        /// differ for the same supplement.
        /// </summary>
        private string SQL_FETCH_VEHICLE_COUNT_FOR_INVOICE = " SELECT COUNT(*) AS CNT \r\n          FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n               " + SCHEMA_TRANS + ".MCS_IR_VEH V\r\n           WHERE VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n             AND VS.FL_NBR = @FL_NBR_IN \r\n             AND VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n             AND VS.FL_EXP_MM = @FL_EXP_MM_IN \r\n             AND VS.SUP_NBR = @SUP_NBR_IN\r\n             AND VS.VEH_ID= V.VEH_ID\r\n             AND VS.SEQ_NBR= V.SEQ_NBR ";

        private string VEHICLE_EXISTS_IN_PREVIOUS_MAX_SUPPLEMENT = "Select *                       \r\n            from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n                     where ACCOUNT_NBR = @ACCOUNT_NBR\r\n                     and FL_NBR = @FL_NBR\r\n                     and FL_EXP_CCYY = @FL_EXP_CCYY\r\n                     and FL_EXP_MM = @FL_EXP_MM\r\n                     and VEH_ID = @VEH_ID\r\n                     and SUP_NBR = (SELECT MAX(SUP_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n            WHERE ACCOUNT_NBR = @ACCOUNT_NBR\r\n                     and FL_NBR = @FL_NBR\r\n                     and FL_EXP_CCYY = @FL_EXP_CCYY\r\n                     and FL_EXP_MM = @FL_EXP_MM\r\n                     and VEH_ID = @VEH_ID\r\n                     and SUP_NBR < @SUP_NBR)";



        /// <summary>
        /// A composite-format template: {0} must be filled, for example with string.Format, with an
        /// extra predicate or an empty string before the text is executed. Sorting by SUP_NBR
        /// descending puts the nearest earlier supplement first.
        /// </summary>
        private string SQL_FETCH_PREV_VEH_SUPP_DETAILS =
            "SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\nWHERE  ACCOUNT_NBR = @ACCOUNT_NBR\r\n       AND FL_NBR = @FL_NBR\r\n       AND FL_EXP_CCYY = @FL_EXP_CCYY\r\n       AND FL_EXP_MM = @FL_EXP_MM\r\n       AND SUP_NBR < @SUP_NBR\r\n       AND VEH_ID = @VEH_ID\r\n       {0}\r\nORDER  BY SUP_NBR DESC \r\n";

        /// <summary>
        /// Sums county credit consumed over all of the account's rows that have a matching
        /// MCS_IR_VEH record. SQL SUM over zero rows returns NULL rather than 0, so a reader of
        /// CNTY_CREDIT_CON_AMT may receive DBNull.
        /// </summary>
        private string SQL_FETCH_TOTAL_COUNTY_CREDIT_CONSUME = "SELECT SUM(A.CNTY_CREDIT_CON_AMT) as CNTY_CREDIT_CON_AMT" + "\r\n                                                                FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A\r\n                                                                       INNER JOIN " + SCHEMA_TRANS + ".MCS_IR_VEH B\r\n                                                                               ON ( A.VEH_ID = B.VEH_ID AND A.SEQ_NBR=B.SEQ_NBR)\r\n                                                                WHERE  A.ACCOUNT_NBR = @ACCOUNT_NBR ";


        /// <summary>
        /// Produces one row per vehicle entry in the supplement that has both a vehicle record and
        /// a registration record, combining supplement keys, vehicle attributes and registration or
        /// credential fields. The VH.SEQ_NBR = V.SEQ_NBR test sits in the registration join's ON
        /// clause. For inner joins this filters the same way as placing it in WHERE.
        /// </summary>
        private string SQL_TO_GET_VEH_SUP_DATA_IN_DATASE =
            @"SELECT 
                                                                        	VH.ACCOUNT_NBR,
																								VH.FL_NBR,
																								VH.FL_EXP_CCYY,
																								VH.FL_EXP_MM,
																								VH.SUP_NBR,
                                                                        	R.OWNER_NAME,
																								R.TITLE_JUR,
																								R.GROSS_WGT_LBS,
																								R.PLATE_TYPE,
																								R.PURCH_DT,
                                                                        	VH.VEH_ID, 
                                                                        	V.VIN_ID, 
																								V.COLOR,
																								V.BODY_STYLE_IND,
																								V.AXLES,
																								V.SEATS,
																								V.UNLADEN_WGT,
																								V.COMBINED_AXLES,
																								V.FUEL_TYPE_IND,
																								V.MODEL_CCYY,
                                                                            V.MODEL_MAKE_IND,
                                                                            V.MODEL_MODEL_IND,
                                                                            R.REG_ID,
                                                                        	R.REG_STATUS_CD, 
                                                                        	R.REG_EFF_DT, 
                                                                        	R.REG_ISSUE_DT, 
                                                                        	R.CAB_CARD_ISSUE_DT, 
                                                                        	R.CAB_CARD_NBR, 
                                                                        	R.TMP_AUTH_NBR, 
                                                                        	R.TMP_AUTH_ISSUE_DT,
                                                                        	R.TMP_AUTH_EXP_DT,
                                                                        	R.PLATE_NBR,
                                                                        	R.PLATE_CCYY,
                                                                        	R.STKR_NBR,
                                                                        	R.STKR_CCYY,
                                                                        	R.UNIT_NBR
                                                                        FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VH 
                                                                         	INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_VEH V
                                                                         	ON V.VEH_ID = VH.VEH_ID
																						    INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_REG R
																								ON R.REG_ID = VH.REG_ID
																								AND VH.SEQ_NBR = V.SEQ_NBR
                                                                         WHERE 
                                                                            VH.ACCOUNT_NBR = @ACCOUNT_NBR                                                                            
																						    	AND VH.FL_NBR = @FL_NBR
																						    	AND VH.FL_EXP_CCYY = @FL_EXP_CCYY
																						    	AND VH.FL_EXP_MM = @FL_EXP_MM
																						    	AND VH.SUP_NBR = @SUP_NBR";

		/// <summary>
		/// The three fleet-type constants are spliced in as quoted literals, so their values become
		/// part of the SQL text rather than parameters. Rows are kept only when the vehicle's
		/// highest supplement number has status 'C' or 'P', gross weight is at least 62000, and the
		/// fleet-vehicle status is not 'D'. The MAX subquery ignores status, so if a vehicle's
		/// newest supplement has another status that vehicle drops out instead of falling back to
		/// an older one.
		/// </summary>
		private string SQL_TO_GET_VEH_DATA_FOR_INTRASTATE_AUDIT =
			"SELECT VS.ACCOUNT_NBR,\r\n       VS.FL_NBR,\r\n       VS.FL_EXP_CCYY,\r\n       VS.FL_EXP_MM,\r\n       VS.VEH_ID,\r\n       V.VIN_ID,\r\n       R.PLATE_NBR,\r\n       R.UNIT_NBR,\r\n       R.TITLE_NBR,\r\n       R.GROSS_WGT_LBS,\r\n       VS.MLG\r\nFROM   " +
			SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n       " +
			SCHEMA_TRANS + ".MCS_IR_REG R,\r\n       " +
			SCHEMA_TRANS + ".MCS_IR_VEH V,\r\n       " +
			SCHEMA_TRANS + ".MCS_IR_FL F,\r\n\t   " +
			SCHEMA_TRANS +
			".MCS_IR_FL_VEH FV,\r\n\t   " + SCHEMA_TRANS + ".MCS_IR_SUP S\r\nWHERE  F.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n       AND F.FL_NBR = VS.FL_NBR\r\n       AND F.FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n       AND F.FL_EXP_MM = VS.FL_EXP_MM\r\n\t   AND VS.REG_ID = R.REG_ID\r\n\t   AND VS.VEH_ID = V.VEH_ID\r\n\t   AND VS.SEQ_NBR = V.SEQ_NBR\r\n\t   AND VS.ACCOUNT_NBR = FV.ACCOUNT_NBR\r\n       AND VS.FL_NBR = FV.FL_NBR\r\n       AND VS.FL_EXP_CCYY = FV.FL_EXP_CCYY\r\n       AND VS.FL_EXP_MM = FV.FL_EXP_MM\r\n\t   AND VS.VEH_ID = FV.VEH_ID\r\n       AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n\t   AND VS.FL_NBR = S.FL_NBR\r\n\t   AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n\t   AND VS.FL_EXP_MM = S.FL_EXP_MM\r\n\t   AND VS.SUP_NBR = S.SUP_NBR\r\n       AND F.FL_CARRIER_TYPE_IND IN ('" +
			Constants.CMVFleetTypes.Full_Fee_Fleet + "','" + Constants.CMVFleetTypes.Foreign_Power_Fleet + "','" +
			Constants.CMVFleetTypes.Full_Fee_Power +
			"')\r\n       AND S.SUP_STAT_IND IN ('C','P')\r\n       AND VS.SUP_NBR = (SELECT Max(VS2.SUP_NBR)\r\n                         FROM   " +
			SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS2\r\n                         WHERE  VS2.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n                                AND VS2.FL_NBR = VS.FL_NBR\r\n                                AND VS2.FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n                                AND VS2.FL_EXP_MM = VS.FL_EXP_MM\r\n                                AND VS2.VEH_ID = VS.VEH_ID)\r\n\t\t\r\n       AND R.GROSS_WGT_LBS >= 62000\r\n\t   AND FV.VEH_STATUS_IND NOT IN ('D')\r\n\t\tAND VS.ACCOUNT_NBR = @ACCOUNT_NBR\r\n        AND VS.FL_NBR = @FL_NBR\r\n        AND VS.FL_EXP_CCYY = @FL_EXP_CCYY\r\n        AND VS.FL_EXP_MM = @FL_EXP_MM ";

		/// <summary>
		/// Joins each 'RWC' vehicle row with weight of at least 62000 to its 'EDS' document for
		/// module 'VEH', returning the document status as EDS. The vehicle record used is the one
		/// with the highest SEQ_NBR among the supplement's rows for that vehicle. The ORDER BY
		/// sorts by weight, then by the leading digits of UNIT_NBR read as a number: '12A' gives 12
		/// and '7' gives 7, so 7 precedes 12A. The full UNIT_NBR then breaks ties.
		/// </summary>
		private string SQL_TO_GET_VEHICLE_INFORMATION =
			"SELECT VS.ACCOUNT_NBR, \r\n       VS.FL_NBR, \r\n       VS.FL_EXP_CCYY, \r\n       VS.FL_EXP_MM, \r\n       VS.VEH_ID, \r\n       VS.REG_ID, \r\n       R.UNIT_NBR, \r\n       V.VIN_ID, \r\n       R.TITLE_NBR, \r\n       R.PLATE_NBR, \r\n       V.BODY_STYLE_IND, \r\n       R.GROSS_WGT_LBS, \r\n       VS.MLG, \r\n       VS.MLG_TYPE_IND, \r\n       VS.ACTUAL_MLG_VERIFIED_F, \r\n       D.DOC_STAT_IND AS EDS,\r\n\t   DR.DOC_NBR\r\nFROM " +
			SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, \r\n     " +
			SCHEMA_TRANS + ".MCS_IR_REG R, \r\n     " + SCHEMA_TRANS + ".MCS_IR_VEH V, \r\n     " +
			SCHEMA_TRANS + ".MCS_IR_FL F, \r\n     " + SCHEMA_TRANS + ".MCS_IR_SUP S, \r\n     " +
			SCHEMA_TRANS + ".MCS_DOCUMENT_REL_IRP DR, \r\n     " + SCHEMA_TRANS + ".MCS_DOCUMENT D\r\nWHERE VS.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n      AND VS.FL_NBR = S.FL_NBR\r\n      AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n      AND VS.FL_EXP_MM = S.FL_EXP_MM\r\n      AND VS.SUP_NBR = S.SUP_NBR\r\n      AND F.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n      AND F.FL_NBR = S.FL_NBR\r\n      AND F.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n      AND F.FL_EXP_MM = S.FL_EXP_MM\r\n      AND VS.REG_ID = R.REG_ID\r\n      AND VS.VEH_ID = R.VEH_ID\r\n      AND VS.VEH_ID = V.VEH_ID\r\n      AND V.SEQ_NBR IN\r\n(\r\n    SELECT MAX(SEQ_NBR)\r\n    FROM " +
			SCHEMA_TRANS + ".MCS_IR_VEH_SUP\r\n    WHERE ACCOUNT_NBR = @ACCOUNT_NBR\r\n          AND FL_NBR = @FL_NBR\r\n          AND FL_EXP_CCYY = @FL_EXP_CCYY\r\n          AND FL_EXP_MM = @FL_EXP_MM\r\n          AND SUP_NBR = @SUP_NBR\r\n          AND VEH_ID = V.VEH_ID\r\n)\r\n      AND DR.DOC_NBR IN\r\n(\r\n    SELECT DOC_NBR\r\n    FROM " +
			SCHEMA_TRANS + ".MCS_DOCUMENT_REL_IRP\r\n    WHERE VS.ACCOUNT_NBR = DR.ACCOUNT_NBR\r\n          AND VS.FL_NBR = DR.FL_NBR\r\n          AND VS.FL_EXP_CCYY = DR.FL_EXP_CCYY\r\n          AND VS.FL_EXP_MM = DR.FL_EXP_MM\r\n          AND VS.SUP_NBR = DR.SUP_NBR\r\n          AND VS.VEH_ID = DR.VEH_ID\r\n          AND DOC_TYPE = 'EDS'\r\n          AND MODULE_NAME = 'VEH'\r\n)\r\n      AND D.DOC_STAT_IND IN\r\n(\r\n    SELECT DOC_STAT_IND\r\n    FROM " +
			SCHEMA_TRANS + ".MCS_DOCUMENT\r\n    WHERE D.DOC_NBR = DR.DOC_NBR\r\n)\r\n      AND VS.SRVC_TYPE_IND IN('RWC')\r\nAND R.GROSS_WGT_LBS >= 62000\r\nAND S.ACCOUNT_NBR = @ACCOUNT_NBR\r\nAND S.FL_NBR = @FL_NBR\r\nAND S.FL_EXP_CCYY = @FL_EXP_CCYY\r\nAND S.FL_EXP_MM = @FL_EXP_MM\r\nAND S.SUP_NBR = @SUP_NBR\r\nORDER BY R.GROSS_WGT_LBS, cast(SUBSTRING(R.UNIT_NBR, 1, case when patindex('%[^0-9]%',R.UNIT_NBR) > 0 then patindex('%[^0-9]%',R.UNIT_NBR) - 1 else LEN(R.UNIT_NBR) end) as bigint), UNIT_NBR";

        /// <summary>
        /// The field initializers above have already run when this body executes. They can read
        /// SCHEMA_TRANS only because an initializer may use static or constant members and not
        /// instance ones.
        /// </summary>
        public VehicleSupplementDaoSql(IDao daoImpl, SupplementDao supplementDao)
        {
            _daoImpl = daoImpl;
            // typeof names this class explicitly, so log entries are attributed to
            // VehicleSupplementDaoSql even when the runtime instance is a subclass.
            logger = new AppLogger(typeof(VehicleSupplementDaoSql));
            // Set after _daoImpl and the logger are assigned, so any later check of the flag sees
            // both already in place.
            _isInitialized = true;
            this.supplementDao = supplementDao;
        }
    }
}
