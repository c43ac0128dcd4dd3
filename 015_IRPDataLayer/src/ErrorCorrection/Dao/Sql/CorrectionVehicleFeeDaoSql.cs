/*
 * Reads and writes correction-time vehicle fee rows in the MCS_IR_COR_VEH_FEE table. Rows are
 * keyed by account, fleet number, fleet expiration year and month, correction UID, supplement,
 * vehicle and jurisdiction, and the class also clears rows from the related supplement-fee and
 * special-fee tables. Every database method follows one pattern: get a connection through the
 * injected IDao, build a command from one of the SQL constants below, bind named parameters,
 * execute, map the reader, and release everything in finally. Full rows become DTOs through
 * rsToDto, while aggregate queries fill only the fee, credit, vehicle and jurisdiction fields by
 * hand. Insert and update share setStatement, and several readers reorder their results so the
 * base jurisdiction comes first.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.Common;

using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{

    /// 
    /// Persistent class of Correction Vehicle Supplement IRP.
    /// 
    public class CorrectionVehicleFeeDaoSql : BasicDao, CorrectionVehicleFeeDao
    {

        #region declaration section

        private string FETCH_COR_VEH_FEE_DTO_FOR_VIN_CORRECTION = "Select * from " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
             where ACCOUNT_NBR = @ACCOUNT_NBR  
             and FL_NBR = @FL_NBR  
             and FL_EXP_CCYY = @FL_EXP_CCYY  
             and FL_EXP_MM = @FL_EXP_MM  
             and SUP_NBR >= @SUP_NBR_FROM  
             and SUP_NBR < @SUP_NBR_TO  
             and COR_UID = @COR_UID  
             and VEH_ID = @VEH_ID";

        /// <summary>
        /// Deletes exactly the rows that FETCH_COR_VEH_FEE_DTO_FOR_VIN_CORRECTION selects, because
        /// the WHERE clause and the half-open supplement range are identical. A caller can
        /// therefore read a vehicle's rows for a range and then remove the same set with the same
        /// arguments. If the two texts ever drift apart, a read followed by a delete would act on
        /// different rows, so any change to one must be made to the other.
        /// </summary>
        private string DELETE_COR_VEH_FEE_DTO_FOR_VIN_CORRECTION = "Delete " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
             where ACCOUNT_NBR = @ACCOUNT_NBR  
             and FL_NBR = @FL_NBR  
             and FL_EXP_CCYY = @FL_EXP_CCYY  
             and FL_EXP_MM = @FL_EXP_MM  
             and SUP_NBR >= @SUP_NBR_FROM  
             and SUP_NBR < @SUP_NBR_TO  
             and COR_UID = @COR_UID  
             and VEH_ID = @VEH_ID";

        /// <summary>
        /// Inserts one fee row with 25 columns. Each placeholder here needs a parameter of the same
        /// name, and setStatement creates exactly 25. Adding a column therefore means adding a
        /// placeholder, a PopulateIDbDataParameter call and one to the count passed to
        /// CreateIDbDataParameter. WORKSTATION_ID and the last six placeholders lack the _IN suffix
        /// the others carry, and the names bound in setStatement follow that same spelling.
        /// </summary>
        private static string SQL_IN_COR_VEH_FEE = @" INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
            (COR_UID,
            ACCOUNT_NBR,
            FL_NBR,
            FL_EXP_CCYY,
            FL_EXP_MM,
            SUP_NBR,
            VEH_ID,
            JUR,
            IRP_FEE_M,
            IRP_FEE_2ND_M,
            VEH_FULL_M,
            CREDIT_M,
            EXCESS_CREDIT_M,
            LAST_UPD_TS,
            LAST_UPD_USERID,
            OFFICE_ID,
            TAX_FEE_M,
            TAX_CREDIT_M,WORKSTATION_ID,
            ADVALOREM_TAX_M,BASE_EXTRA_M,BASE_M,PERMIT_CRD_FEE_M,PERMIT_FEE_M,TRAILER_FEE_F)
     VALUES
           ( @COR_UID_IN,
				@ACCOUNT_NBR_IN,
				@FL_NBR_IN,
				@FL_EXP_CCYY_IN,
				@FL_EXP_MM_IN,
				@SUP_NBR_IN,
				@VEH_ID_IN,
				@JUR_IN,
				@IRP_FEE_M_IN,
				@IRP_FEE_2ND_M_IN,
				@VEH_FULL_M_IN,
				@CREDIT_M_IN,
				@EXCESS_CREDIT_M_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@OFFICE_ID_IN,
				@TAX_FEE_M_IN,
				@TAX_CREDIT_M_IN, @WORKSTATION_ID,
				@ADVALOREM_TAX_M, @BASE_EXTRA_M, @BASE_M, @PERMIT_CRD_FEE_M, @PERMIT_FEE_M, @TRAILER_FEE_F)";

        /// <summary>
        /// Overwrites the amount, office, workstation and audit columns of one row identified by
        /// the full eight-column key, including JUR. The key columns are never changed, so moving a
        /// fee to another vehicle, supplement or jurisdiction needs a delete and an insert instead.
        /// It reuses the 25 parameters from setStatement, and all 25 placeholder names here match
        /// those; the tax, ad valorem, base, permit and trailer columns are therefore rewritten
        /// with the constants setStatement binds.
        /// </summary>
        private static string SQL_UP_COR_VEH_FEE = @" UPDATE " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE SET                     
                    CREDIT_M = @CREDIT_M_IN,
                    IRP_FEE_2ND_M = @IRP_FEE_2ND_M_IN,  
                    IRP_FEE_M = @IRP_FEE_M_IN,  
                    OFFICE_ID= @OFFICE_ID_IN,
                    VEH_FULL_M = @VEH_FULL_M_IN, 
                    EXCESS_CREDIT_M = @EXCESS_CREDIT_M_IN,
                    TAX_FEE_M = @TAX_FEE_M_IN,
                    TAX_CREDIT_M = @TAX_CREDIT_M_IN,
                    WORKSTATION_ID= @WORKSTATION_ID,
                    LAST_UPD_TS = @LAST_UPD_TS_IN,  
                    LAST_UPD_USERID = @LAST_UPD_USERID_IN,
                    ADVALOREM_TAX_M = @ADVALOREM_TAX_M,
                    BASE_EXTRA_M = @BASE_EXTRA_M,
                    BASE_M = @BASE_M,
                    PERMIT_CRD_FEE_M = @PERMIT_CRD_FEE_M,
                    PERMIT_FEE_M = @PERMIT_FEE_M,
                    TRAILER_FEE_F = @TRAILER_FEE_F
                         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                         AND FL_NBR = @FL_NBR_IN  
                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                         AND FL_EXP_MM = @FL_EXP_MM_IN  
                         AND COR_UID = @COR_UID_IN  
                         AND SUP_NBR = @SUP_NBR_IN  
                         AND VEH_ID = @VEH_ID_IN  
                         AND JUR = @JUR_IN ";

        /// <summary>
        /// Removes the row matching the full eight-column key, the same key used by the update and
        /// by SQL_GET_COR_VEH_FEE. It deletes one jurisdiction's fee for one vehicle on one
        /// supplement of one correction, and matching nothing is not an error.
        /// </summary>
        private static string SQL_DEL_COR_VEH_FEE = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                 AND FL_NBR = @FL_NBR_IN  
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                 AND FL_EXP_MM = @FL_EXP_MM_IN  
                 AND COR_UID = @COR_UID_IN  
                 AND SUP_NBR = @SUP_NBR_IN  
                 AND VEH_ID = @VEH_ID_IN  
                 AND JUR = @JUR_IN ";

        /// <summary>
        /// Removes every fee row of one correction for one fleet and expiration, across all
        /// supplements, vehicles and jurisdictions, because only five key columns are filtered.
        /// </summary>
        private static string SQL_DEL_COR_VEH_FEE_DETAILS = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
                         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                         AND FL_NBR = @FL_NBR_IN  
                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                         AND FL_EXP_MM = @FL_EXP_MM_IN  
                         AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Looks up one fee row by the full eight-column key; get reads only the first row returned
        /// and maps it through rsToDto.
        /// </summary>
        private static string SQL_GET_COR_VEH_FEE = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     AND COR_UID = @COR_UID_IN  
                     AND SUP_NBR = @SUP_NBR_IN  
                     AND VEH_ID = @VEH_ID_IN 
                     AND JUR = @JUR_IN ";

        /// <summary>
        /// Sums IRP fee, credit and BASE_EXTRA amount per jurisdiction for one correction, joined
        /// to CD_JUR. The correlated MAX(JUR_SRVC_TS) subquery keeps only the newest CD_JUR row per
        /// jurisdiction; otherwise each fee row would pair with every historical CD_JUR row, and
        /// two service timestamps would double every sum. The text deliberately ends without GROUP
        /// BY so getJurisFees can append an optional country filter first; the trailing space lets
        /// the appended text begin directly with AND.
        /// </summary>
        private static string SQL_FETCH_JURIS_FEE =
            @" SELECT VF.JUR,SUM(IRP_FEE_M) as JURIS_FEE, SUM(CREDIT_M) as CREDIT_FEE, SUM(BASE_EXTRA_M) as BASE_EXTRA_AMT  
             FROM " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEE VF, " + SCHEMA_CD + @".CD_JUR C 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                 AND FL_NBR = @FL_NBR_IN 
                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                 AND FL_EXP_MM = @FL_EXP_MM_IN  
                     AND COR_UID = @COR_UID_IN
                     and VF.JUR=C.JUR
                     and C.JUR_SRVC_TS = (SELECT MAX(JUR_SRVC_TS) FROM " + SCHEMA_CD + ".CD_JUR WHERE JUR= C.JUR) ";



        /// <summary>
        /// The inner query totals fee and credit per supplement for one jurisdiction of one
        /// correction. The outer query joins each total to its MCS_IR_COR_SUPAS row on six key
        /// columns, including SUP_NBR. SELECT * therefore also returns the supplement columns,
        /// which is where getCorrectionVehFeeForInterest finds SUP_EFF_DT, SUP_TYPE_IND and
        /// OFFICE_ID; the inner query selects none of them. A supplement total with no matching
        /// MCS_IR_COR_SUPAS row is dropped by the inner join.
        /// </summary>
        private static string SQL_FETCH_VEH_FEE_FOR_INTEREST = 
            " SELECT * FROM" + @" 
        	( SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, COR_UID, SUP_NBR, JUR, SUM(IRP_FEE_M) AS IRP_FEE_M, 
            SUM(CREDIT_M) AS CREDIT_M FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN AND FL_NBR = @FL_NBR_IN AND FL_EXP_CCYY  = @FL_EXP_CCYY_IN AND FL_EXP_MM = @FL_EXP_MM_IN AND COR_UID = @COR_UID_IN AND JUR = @JUR_IN  
            GROUP BY ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, COR_UID, SUP_NBR, JUR) AS MICVF  
            JOIN " + SCHEMA_TRANS +
            @".MCS_IR_COR_SUPAS MICS  
            ON (MICVF.ACCOUNT_NBR = MICS.ACCOUNT_NBR   
                 AND MICVF.FL_NBR = MICS.FL_NBR   
                 AND MICVF.FL_EXP_CCYY = MICS.FL_EXP_CCYY   
                 AND MICVF.FL_EXP_MM = MICS.FL_EXP_MM   
                 AND MICVF.COR_UID = MICS.COR_UID   
                 AND MICVF.SUP_NBR = MICS.SUP_NBR ) ";

        /// <summary>
        /// Returns all fee rows of one correction for one fleet and expiration; getDetailsForEc
        /// maps each through rsToDto, so the full column set is required.
        /// </summary>
        private static string SQL_ALL_VEH_FETCH_FEE = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
     AND FL_NBR = @FL_NBR_IN  
     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
     AND FL_EXP_MM = @FL_EXP_MM_IN 
     AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Returns every jurisdiction row for one vehicle on one supplement of one correction; the
        /// key leaves only JUR free, so there is at most one row per jurisdiction.
        /// </summary>
        private static string SQL_FETCH_FEE_FOR_VEH = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
             WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
             AND FL_NBR = @FL_NBR_IN 
             AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
             AND FL_EXP_MM = @FL_EXP_MM_IN 
             AND SUP_NBR = @SUP_NBR_IN 
             AND VEH_ID = @VEH_ID_IN 
             AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Totals fee, credit and BASE_EXTRA amount per jurisdiction and vehicle for the given
        /// supplement and every later one, because SUP_NBR uses &gt;=. With supplement 3, rows from
        /// supplements 3, 4, 5 and onward all fall into the same sums. ORDER BY JUR fixes only the
        /// jurisdiction order; the vehicle order within a jurisdiction is left to the database.
        /// </summary>
        private static string SQL_FETCH_JURIS_FEE_EC = @"SELECT cvf.VEH_ID, cvf.JUR,SUM(cvf.IRP_FEE_M) as JURIS_FEE, SUM(cvf.CREDIT_M) as CREDIT_FEE, SUM(cvf.BASE_EXTRA_M) as BASE_EXTRA_AMT 
                                 FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE cvf
                                 WHERE cvf.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                 AND cvf.FL_NBR = @FL_NBR_IN
                                 AND cvf.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                 AND cvf.FL_EXP_MM = @FL_EXP_MM_IN
                                 AND cvf.SUP_NBR >= @SUP_NBR_IN
                                 AND cvf.COR_UID = @COR_UID_IN
                                 GROUP BY JUR, VEH_ID
                                 ORDER BY JUR";

        private static string SQL_FETCH_JURIS_FEE_EC_VEH = @"SELECT cvf.VEH_ID, cvf.JUR,SUM(cvf.IRP_FEE_M) as JURIS_FEE, SUM(cvf.CREDIT_M) as CREDIT_FEE, SUM(cvf.BASE_EXTRA_M) as BASE_EXTRA_AMT 
                                 FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE cvf
                                 WHERE cvf.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                 AND cvf.FL_NBR = @FL_NBR_IN
                                 AND cvf.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                 AND cvf.FL_EXP_MM = @FL_EXP_MM_IN
                                 AND cvf.SUP_NBR >= @SUP_NBR_IN
                                 AND cvf.COR_UID = @COR_UID_IN
                                 and cvf.VEH_ID = @VEH_ID
                                 GROUP BY JUR, VEH_ID
                                 ORDER BY JUR";

        /// <summary>
        /// Totals fee and credit for one vehicle and jurisdiction across all supplements of a
        /// correction. As an aggregate without GROUP BY it yields exactly one row even when nothing
        /// matches, and both sums are then NULL.
        /// </summary>
        private static string SQL_FETCH_JURIS_FEE_FOR_TRANSMITTAL = @" SELECT SUM(IRP_FEE_M) as JURIS_FEE, SUM(CREDIT_M) as CREDIT_FEE 
                 FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR  
                     AND FL_NBR = @FL_NBR  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY  
                     AND FL_EXP_MM = @FL_EXP_MM  
                     AND COR_UID = @COR_UID  
                     AND VEH_ID = @VEH_ID  
                     AND JUR = @JUR ";

        private static String FETCH_COR_VEH_FEES_FOR_PENALTY =
            @"SELECT (IRP_FEE_M - CREDIT_M)as JURIS_FEE 
              FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE
              WHERE  
                         ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                         AND FL_NBR = @FL_NBR_IN  
                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                         AND FL_EXP_MM = @FL_EXP_MM_IN  
                         AND SUP_NBR= @SUP_NBR_IN 
                         AND VEH_ID= @VEH_ID_IN 
                         AND JUR = @JUR_IN 
                         AND COR_UID = @COR_UID";

        /// <summary>
        /// Lists vehicle, jurisdiction, fee and credit for every row of one supplement of a
        /// correction, with no aggregation, so each vehicle appears once per jurisdiction it has a
        /// fee in.
        /// </summary>
        private static String SQL_FETCH_COR_VEH_FEE =
            @"SELECT VEH_ID,JUR,IRP_FEE_M ,CREDIT_M 
              FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE
              WHERE  
                         ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                        AND FL_NBR = @FL_NBR_IN  
                        AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                        AND FL_EXP_MM = @FL_EXP_MM_IN  
                        AND SUP_NBR= @SUP_NBR_IN 
                        AND COR_UID = @COR_UID";

        /// <summary>
        /// Totals fee, credit and BASE_EXTRA amount per jurisdiction and vehicle for exactly one
        /// supplement. ACCOUNT_NBR is added to the grouping so it can be selected; because the
        /// account is fixed in the WHERE clause, that extra group never splits a total.
        /// </summary>
        private static string SQL_FETCH_JURIS_FEE_AUDIT =
            @" SELECT ACCOUNT_NBR,VEH_ID,JUR,SUM(IRP_FEE_M) as JURIS_FEE, SUM(CREDIT_M) as CREDIT_FEE, SUM(BASE_EXTRA_M) as BASE_EXTRA_AMT
                                 FROM " + SCHEMA_TRANS +
            @".MCS_IR_COR_VEH_FEE 
                                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                                 AND FL_NBR = @FL_NBR_IN  
                                 AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                                 AND FL_EXP_MM = @FL_EXP_MM_IN  
                                 AND SUP_NBR = @SUP_NBR_IN  
                                 AND COR_UID = @COR_UID_IN  
                                 GROUP BY JUR,VEH_ID,ACCOUNT_NBR";


        /// <summary>
        /// Cross-joins two one-row aggregates: BASE sums fee and credit for the given jurisdiction,
        /// and ALLF sums them over every jurisdiction of the correction. Neither has GROUP BY, so
        /// each yields one row and the result is always a single row, with NULL sums where nothing
        /// matches. Base rows of 100 and 50 plus another jurisdiction's 70 give BASEFEE 150 and
        /// ALLFEE 220.
        /// </summary>
        private static string FETCH_VEH_FEE =
            " SELECT BASEFEE,BASECRDT,ALLFEE,ALLCRDT FROM" +
            @" 
                         (SELECT SUM(IRP_FEE_M) BASEFEE ,SUM(CREDIT_M ) BASECRDT 
                         FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE  
                         WHERE COR_UID = @COR_UID 
                         AND ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                         AND FL_NBR = @FL_NBR_IN  
                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                         AND FL_EXP_MM = @FL_EXP_MM_IN   AND JUR = @JUR_IN) BASE," +
            @" 
                         (SELECT SUM(IRP_FEE_M) ALLFEE ,SUM(CREDIT_M ) ALLCRDT 
                         FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE   
                         WHERE COR_UID = @COR_UID  
                         AND ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                         AND FL_NBR = @FL_NBR_IN   
                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN   
                         AND FL_EXP_MM = @FL_EXP_MM_IN   )ALLF ";

        /// <summary>
        /// Returns total fee minus total credit for one correction; fetchTotalFee may append a
        /// jurisdiction clause to this WHERE. With no matching rows both sums are NULL, so the
        /// difference is NULL too, and the single aggregate row still comes back.
        /// </summary>
        private static string FETCH_TOTAL_FEE = @"SELECT SUM(IRP_FEE_M)-SUM(CREDIT_M) AS FEES FROM " + SCHEMA_TRANS +
                                                @".MCS_IR_COR_VEH_FEE WHERE ACCOUNT_NBR= @ACCOUNT_NBR AND FL_NBR= @FL_NBR AND FL_EXP_CCYY= @FL_EXP_CCYY AND FL_EXP_MM= @FL_EXP_MM AND COR_UID= @COR_UID";

        /// <summary>
        /// Net fee for one correction limited to jurisdictions whose newest CD_JUR row carries the
        /// given COUNTRY_CODE_IND. The MAX(JUR_SRVC_TS) subquery keeps one CD_JUR row per
        /// jurisdiction so each fee row is counted once.
        /// </summary>
        private static string SQL_FWTCH_VEH_FEE_ALL_ONE_FLAG = @"SELECT SUM(IRP_FEE_M)-SUM(CREDIT_M) AS FEES FROM " + SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEE CVF,  " + SCHEMA_CD + @".CD_JUR C
            WHERE CVF.JUR= C.JUR
            AND C.JUR_SRVC_TS = (SELECT MAX(JUR_SRVC_TS) FROM  " + SCHEMA_CD + @".CD_JUR WHERE JUR=C.JUR)
            AND ACCOUNT_NBR= @ACCOUNT_NBR
            AND FL_NBR= @FL_NBR
            AND FL_EXP_CCYY= @FL_EXP_CCYY
            AND FL_EXP_MM= @FL_EXP_MM
            AND COR_UID= @COR_UID
            AND C.COUNTRY_CODE_IND=@COUNTRY_CODE_IND";

        /// <summary>
        /// Composite format string with three slots, {0}, {1} and {2}, one at the end of each
        /// sub-select's WHERE clause, filled in by String.Format before use. BASE totals the base
        /// jurisdiction, CADALLF totals jurisdictions whose newest CD_JUR row has COUNTRY_CODE_IND
        /// 'C', and USDALLF those with 'U'. Each sub-select is an aggregate without GROUP BY, so
        /// the cross join always yields one row. Any literal brace added to this text must be
        /// doubled, or String.Format throws a FormatException.
        /// </summary>
        private static string FETCH_VEH_FEE_USD_CAD =
            "SELECT BASEFEE,BASECRDT,CADALLFEE,CADALLCRDT,USDALLFEE,USDALLCRDT FROM" +
            @" 
             (SELECT SUM(IRP_FEE_M) BASEFEE ,SUM(CREDIT_M ) BASECRDT 
             FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE VF
             WHERE VF.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
             AND VF.FL_NBR = @FL_NBR_IN 
             AND VF.FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND VF.FL_EXP_MM = @FL_EXP_MM_IN  
             AND VF.COR_UID= @COR_UID 
             AND VF.JUR = @JUR_IN
             {0}
             )BASE," +
             @" 
             (SELECT SUM(IRP_FEE_M) CADALLFEE ,SUM(CREDIT_M ) CADALLCRDT 
             FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE VF," +
             SCHEMA_CD + @".CD_JUR J
             WHERE VF.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
             AND VF.FL_NBR = @FL_NBR_IN  
             AND VF.FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND VF.FL_EXP_MM = @FL_EXP_MM_IN  
             AND VF.COR_UID= @COR_UID
             AND VF.JUR=J.JUR AND J.COUNTRY_CODE_IND='C' AND J.JUR_SRVC_TS=(SELECT MAX(JUR_SRVC_TS) FROM " + SCHEMA_CD + @".CD_JUR WHERE JUR=VF.JUR) 
             {1}
             )CADALLF,
            (SELECT SUM(IRP_FEE_M) USDALLFEE,SUM(CREDIT_M ) USDALLCRDT 
             FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE VF," +
             SCHEMA_CD + @".CD_JUR J
             WHERE VF.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
             AND VF.FL_NBR = @FL_NBR_IN  
             AND VF.FL_EXP_CCYY = @FL_EXP_CCYY_IN  
             AND VF.FL_EXP_MM = @FL_EXP_MM_IN  
             AND VF.COR_UID= @COR_UID
             AND VF.JUR=J.JUR AND J.COUNTRY_CODE_IND='U' AND J.JUR_SRVC_TS=(SELECT MAX(JUR_SRVC_TS) FROM " + SCHEMA_CD + @".CD_JUR WHERE JUR=VF.JUR) 
             {2}
             )USDALLF";

        /// <summary>
        /// Per-jurisdiction fee, credit and their difference, counting only fee rows that have a
        /// matching mcs_ir_cor_veh_sup row for the same vehicle and supplement; the key filters are
        /// applied to the vs columns. The fourth, unaliased column is not read by getJurisFees. The
        /// joined table name carries no schema prefix, so it resolves against the connection's
        /// default schema.
        /// </summary>
        private static string FETCH_JURIS_FEE =
            "SELECT vf.JUR,sum(vf.irp_fee_m) as IRP_FEE_M,sum(vf.CREDIT_M) as CREDIT_M, " +
            @"
            sum(vf.irp_fee_m)-sum(vf.credit_m)
            FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE vf, mcs_ir_cor_veh_sup vs
            WHERE vs.account_nbr=vf.account_nbr
            and vs.fl_nbr=vf.fl_nbr
            and vs.fl_exp_ccyy=vf.fl_exp_ccyy
            and vs.fl_exp_mm=vf.fl_exp_mm
            and vs.COR_UID=vf.COR_UID
            and vs.veh_id=vf.veh_id
            and vs.SUP_NBR = vf.SUP_NBR
            and vs.ACCOUNT_NBR = @ACCOUNT_NBR_IN                                      
            AND vs.FL_NBR = @FL_NBR_IN                                                
            AND vs.FL_EXP_CCYY = @FL_EXP_CCYY_IN                                      
            AND vs.FL_EXP_MM = @FL_EXP_MM_IN                                          
            AND vs.COR_UID= @COR_UID GROUP BY JUR ORDER BY JUR";


        /// <summary>
        /// All fee rows for one supplement of a correction, across every vehicle and jurisdiction;
        /// getFeeForAllVehiclesWithSupp maps them with rsToDto.
        /// </summary>
        private static string SQL_GET_FEE_FOR_ALL_VEH_WITH_SUPP = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     AND COR_UID = @COR_UID_IN  
                     AND SUP_NBR = @SUP_NBR_IN";

        /// <summary>
        /// All fee rows of a correction for one fleet and expiration, the same filter as
        /// SQL_ALL_VEH_FETCH_FEE, used by getFeeForAllVehicles.
        /// </summary>
        private static String SQL_GET_FEE_FOR_ALL_VEH =
            @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE 
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                     AND FL_NBR = @FL_NBR_IN  
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                     AND FL_EXP_MM = @FL_EXP_MM_IN  
                     AND COR_UID = @COR_UID_IN";

        /// <summary>
        /// Deletes from MCS_IR_COR_VEH_SUP_FEE, a different table from the one the rest of this
        /// class uses. deleteAllVehicleSuppFee may append an ADM_FEE_TYPE clause after the COR_UID
        /// filter, so the text must keep ending inside the WHERE clause.
        /// </summary>
        private static string DELETE_ALL_VEH_SUP_FEE_SQL = @"DELETE                                                    
                     FROM          " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP_FEE           
                     WHERE         ACCOUNT_NBR= @ACCOUNT_NBR_IN                 
                     AND           FL_NBR= @FL_NBR_IN                           
                     AND           FL_EXP_CCYY= @FL_EXP_CCYY_IN                 
                     AND           FL_EXP_MM= @FL_EXP_MM_IN                     
                     AND           COR_UID = @COR_UID_IN";

        /// <summary>
        /// Deletes every fee row of one supplement for a fleet and expiration. There is no COR_UID
        /// filter, so the rows of that supplement under every correction UID are removed together.
        /// </summary>
        private static string DELETE_ALL_VEH_FEE_SQL = @"DELETE                                                       
                          FROM             " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE              
                          WHERE            ACCOUNT_NBR= @ACCOUNT_NBR_IN                 
                          AND              FL_NBR= @FL_NBR_IN                           
                          AND              FL_EXP_CCYY= @FL_EXP_CCYY_IN                 
                          AND              FL_EXP_MM= @FL_EXP_MM_IN                     
                          AND              SUP_NBR= @SUP_NBR_IN";

        /// <summary>
        /// Sums fee and credit per jurisdiction over rows last updated in a half-open window, with
        /// the start inclusive and the end exclusive. A window from midnight on one day to midnight
        /// the next covers that whole day once, and consecutive windows never count a row twice.
        /// </summary>
        private static string SQL_GET_ALL_JURIS_FEES =
            @"SELECT Sum(IRP_FEE_M) AMT, SUM(CREDIT_M)CREDIT,
                                                                JUR
                                                         FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE
                                                         WHERE  LAST_UPD_TS >= @FROMDATE
                                                                AND LAST_UPD_TS < @TODATE
                                                         GROUP  BY JUR
                                                         ORDER  BY JUR DESC";

        /// <summary>
        /// Fee rows for an account, fleet and correction UID with no expiration filter, so rows for
        /// every expiration year and month under that correction come back.
        /// </summary>
        private static String SQL_GET_COR_VEH_FEES =
            " SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_FEE " +
            " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN " +
            " AND FL_NBR = @FL_NBR_IN " +
            " AND COR_UID = @COR_UID_IN ";

        /// <summary>
        /// Clears the MCS_IR_cor_VEH_SPECIAL_FEES rows of one correction using the same five-column
        /// filter as SQL_DEL_COR_VEH_FEE_DETAILS.
        /// </summary>
        private static string SQL_DEL_COR_VEH_SPECIAL_FEE_DETAILS = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_cor_VEH_SPECIAL_FEES 
                         WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN  
                         AND FL_NBR = @FL_NBR_IN  
                         AND FL_EXP_CCYY = @FL_EXP_CCYY_IN  
                         AND FL_EXP_MM = @FL_EXP_MM_IN  
                         AND COR_UID = @COR_UID_IN ";

        #endregion

        /// 
        /// This method is common for all methods.
        /// 
        /// 
        public CorrectionVehicleFeeDaoSql(IDao daoImpl)
        {
            // The IDao supplies connections, commands, parameters and typed column reads for every
            // method below. The class keeps no other state between calls, so each call works on
            // its own connection.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionVehicleFeeDaoSql));
            // Marks the instance as ready through the flag inherited from BasicDao, after the IDao
            // and the logger are in place.
            _isInitialized = true;
        }

        /// 
        ///  @Method - insert
        /// 
        ///  @Function - This method called from the Add function<br> 
        ///  This function will add the data into the database
        /// 
        ///  @param correctionVehicleFeeDto
        ///  @return void
        ///  @throws DbException
        /// 
        public void insert(CorrectionVehicleFeeDto correctionVehicleFeeDto)
        {
            // Binds the DTO to all 25 insert placeholders through setStatement and runs the insert
            // on its own connection. No method in this class starts or joins a transaction, so the
            // row is written independently of any other call made here.
            logger.debug("Entering CorrectionVehicleFeeDaoSql.insert()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_IN_COR_VEH_FEE);
                // Passing null as methodName selects the only branch of setStatement that actually
                // adds parameters; any other value would leave the command unbound.
                setStatement(null, stmt, correctionVehicleFeeDto);
                stmt.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                // On failure the DTO's contents and the message are logged, then wrapped in a new
                // Exception that keeps the original as InnerException, so callers see a plain
                // Exception whatever the provider raised.
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.insert()-Data[" +
                        SerializationUtil.InvokeMethods(correctionVehicleFeeDto)
                                + "]" + exp.Message);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.insert()@" + exp.Message, exp);
            }
            finally
            {
                // The command is disposed before its connection is closed, and both null checks
                // cover a failure that happened before either object was created.
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();

            }


            logger.debug("Exiting CorrectionVehicleFeeDaoSql.insert()");
        }

        /// 
        /// setStatement
        /// 
        private void setStatement(String methodName, IDbCommand pStmt, CorrectionVehicleFeeDto correctionVehicleFeeDto)
        {
            // A non-null methodName leaves the command with no parameters at all, so both callers
            // in this class pass null.
            if (methodName != null)
            {
                // do nothing for now.
            }
            else
            {
                // 25
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(pStmt, 25);
                // The running index fills the array in order. The count 25 given to
                // CreateIDbDataParameter must equal the number of calls below; one call too many
                // runs past the array, and one too few leaves an unfilled slot.
                int index = 0;
                // Key values come first, but this order differs from the column order of both the
                // insert and the update text, so binding depends on the parameter names, not on
                // their positions.
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "COR_UID_IN", correctionVehicleFeeDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "ACCOUNT_NBR_IN", correctionVehicleFeeDto.CarrierAcNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "FL_NBR_IN", correctionVehicleFeeDto.FltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "FL_EXP_CCYY_IN", correctionVehicleFeeDto.FltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "FL_EXP_MM_IN", correctionVehicleFeeDto.FltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "SUP_NBR_IN", correctionVehicleFeeDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "VEH_ID_IN", correctionVehicleFeeDto.VehId);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "JUR_IN", correctionVehicleFeeDto.Jur);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "LAST_UPD_TS_IN", correctionVehicleFeeDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "LAST_UPD_USERID_IN", correctionVehicleFeeDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "CREDIT_M_IN", correctionVehicleFeeDto.CreditM);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "IRP_FEE_2ND_M_IN", correctionVehicleFeeDto.IrpFee2ndM);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "IRP_FEE_M_IN", correctionVehicleFeeDto.IrpFeeM);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "OFFICE_ID_IN", correctionVehicleFeeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "VEH_FULL_M_IN", correctionVehicleFeeDto.VehFullM);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "EXCESS_CREDIT_M_IN", correctionVehicleFeeDto.ExcessCreditM);
                // The tax, ad valorem, base, permit and trailer values are constants, not read
                // from the DTO. Every insert and every update through this method stores zero in
                // those columns, whatever the DTO holds.
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "TAX_FEE_M_IN", 0.00);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "TAX_CREDIT_M_IN", 0.00);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "WORKSTATION_ID", correctionVehicleFeeDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "ADVALOREM_TAX_M", 0.00);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "BASE_EXTRA_M", 0.00);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "BASE_M", 0.00);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "PERMIT_CRD_FEE_M", 0.00);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "PERMIT_FEE_M", 0.00);
                // TRAILER_FEE_F is bound as the string "0", while the amounts above are numeric
                // zeros.
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "TRAILER_FEE_F", "0");
                // Only after all 25 slots are filled are they attached to the command.
                _daoImpl.AddRange(pStmt, daoParams);
            }
        }

        /// 
        ///  @Method - update
        /// 
        ///  @Function - This method called from the Update function<br> 
        ///  This function will update the database
        /// 
        ///  @param correctionVehicleFeeDto
        ///  @return void
        ///  @throws DbException
        /// 
        public void update(CorrectionVehicleFeeDto correctionVehicleFeeDto)
        {
            logger.debug("Entering CorrectionVehicleFeeDaoSql.update()");

            IDbConnection conn = null;
            IDbCommand stmt = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Uses the same 25 parameters as insert: eight key values feed the WHERE clause
                // and the rest the SET list. When the key matches no row nothing changes and no
                // error is raised, because the count from ExecuteNonQuery is not checked.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_UP_COR_VEH_FEE);
                setStatement(null, stmt, correctionVehicleFeeDto);
                stmt.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.update()-Data[" +
                        SerializationUtil.InvokeMethods(correctionVehicleFeeDto)
                                + "]" + exp.Message);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.update()@" + exp.Message, exp);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();

            }

            logger.debug("Exiting CorrectionVehicleFeeDaoSql.update()");

        }

        /// 
        ///  @Method - delete
        /// 
        ///  @Function - This method called from the Delete function<br> 
        ///  This function will delete the data from the database
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param corUid
        ///  @param suppNbr
        ///  @param vehId
        ///  @param jur
        ///  @return void
        ///  @throws DbException
        /// 
        public void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, short suppNbr, int vehId,
                 String jur)
        {
            logger.debug("Entering CorrectionVehicleFeeDaoSql.delete()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            // The dictionary feeds only the failure log through GiveStringOfParas and plays no
            // part in the query.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("corUid", corUid);
            data.Add("suppNbr", suppNbr);
            data.Add("vehId", vehId);
            data.Add("jur", jur);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_VEH_FEE);
                // Eight parameters for the eight-column key; because JUR is part of it, each call
                // removes at most one jurisdiction's row.
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 8);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[6], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(daoParams[7], "JUR_IN", jur);
                _daoImpl.AddRange(stmt, daoParams);
                stmt.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.delete()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]" + exp.Message);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.delete()@" + exp.Message, exp);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();

            }

            logger.debug("Exiting CorrectionVehicleFeeDaoSql.delete()");

        }

        /// 
        ///  @Method - deleteInitialValues
        /// 
        ///  @Function - This method called from the delete function<br> 
        ///  This function will delete the data from the database
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param corUid
        ///  @return void
        ///  @throws DbException
        /// 
        public void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm
            , int corUid)
        {

            logger.debug("Entering CorrectionVehicleFeeDaoSql.deleteInitialValues()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Removes the fee rows of one correction across all supplements, vehicles and
                // jurisdictions. deleteInitialSpecialValues clears the matching special-fee rows
                // with the same five keys.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_VEH_FEE_DETAILS);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, daoParams);
                stmt.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.deleteInitialValues()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]" + exp.Message);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.deleteInitialValues()@" + exp.Message, exp);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();

            }

            logger.debug("Exiting CorrectionVehicleFeeDaoSql.deleteInitialValues()");

        }

        /// 
        ///  @Method - get
        /// 
        ///  @Function - This method called from the Get function<br> 
        ///  This function will query the database
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param corUid
        ///  @param suppNbr
        ///  @param vehId
        ///  @param jur
        ///  @return CorrectionVehicleFeeDto
        ///  @throws DbException
        /// 
        public CorrectionVehicleFeeDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, short suppNbr, int vehId,
                              String jur)
        {
            logger.debug("Entering CorrectionVehicleFeeDaoSql.get()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            CorrectionVehicleFeeDto retDto = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("corUid", corUid);
            data.Add("suppNbr", suppNbr);
            data.Add("vehId", vehId);
            data.Add("jur", jur);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_VEH_FEE);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 8);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[6], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(daoParams[7], "JUR_IN", jur);
                _daoImpl.AddRange(stmt, daoParams);

                // Only the first row is read; the full key should match at most one, and null is
                // returned when nothing matches.
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    retDto = rsToDto(rs);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.get()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]" + exp.Message);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.get()@" + exp.Message, exp);
            }
            finally
            {
                // Reader, command and connection are released in that order, each guarded against
                // never having been created.
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CorrectionVehicleFeeDaoSql.get()");

            return retDto;
        }

        /// 
        /// Function - This method constructs a CorrectionVehicleFeeDto from a ResultSet
        /// This method takes in a result set from a sql query and constructs a
        /// CorrectionVehicleFeeDto based upon the data
        /// 
        /// @param rs   - a sql ResultSet
        /// @return     - the populated CorrectionVehicleFeeDto from the sql ResultSet
        /// 
        public CorrectionVehicleFeeDto rsToDto(IDataReader rs)
        {
            CorrectionVehicleFeeDto retDto = null;

            // A null reader yields a null DTO instead of an exception. The caller must already
            // have advanced the reader with Read, because this only copies the current row.
            if (rs != null)
            {
                retDto = new CorrectionVehicleFeeDto();
                // All 23 columns are read by name, so any query passed here must return every one
                // of them. The SELECT * texts do; aggregate queries that lack these columns are
                // mapped by hand elsewhere instead.
                retDto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));
                retDto.setCarrierAcNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                retDto.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                retDto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                retDto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                retDto.setSupNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
                retDto.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));
                retDto.setJur(_daoImpl.getStringValue(rs, "JUR"));
                retDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                retDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                retDto.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_M");
                retDto.IrpFee2ndM = _daoImpl.getDecimalValue(rs, "IRP_FEE_2ND_M");
                retDto.IrpFeeM = _daoImpl.getDecimalValue(rs, "IRP_FEE_M");
                retDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                retDto.VehFullM = _daoImpl.getDecimalValue(rs, "VEH_FULL_M");
                retDto.ExcessCreditM = _daoImpl.getDecimalValue(rs, "EXCESS_CREDIT_M");
                retDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                retDto.setAdvaloremTaxM(_daoImpl.getDecimalValue(rs, "ADVALOREM_TAX_M"));
                retDto.setBaseExtraM(_daoImpl.getDecimalValue(rs, "BASE_EXTRA_M"));
                retDto.setBaseM(_daoImpl.getDecimalValue(rs, "BASE_M"));
                retDto.setPermitCrdFeeM(_daoImpl.getDecimalValue(rs, "PERMIT_CRD_FEE_M"));
                retDto.setPermitFeeM(_daoImpl.getDecimalValue(rs, "PERMIT_FEE_M"));
                retDto.setTrailerFeeF(_daoImpl.getStringValue(rs, "TRAILER_FEE_F"));
            }
            return retDto;
        }

        /// 
        ///  @Method - getJurisFees
        /// 
        ///  @Function - This method called from the getJurisFees function<br> 
        ///  This function will query the database
        ///  (Used in VinCorrection Panel)
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param coruid
        ///  @param baseJuris
        ///  @param countryCode
        ///  @return CorrectionVehicleFeeDto[]
        ///  @throws DbException
        /// 
        public CorrectionVehicleFeeDto[] getJurisFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid,
                               String baseJuris, String countryCode)
        {
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<CorrectionVehicleFeeDto> vect = new List<CorrectionVehicleFeeDto>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("corUid", coruid);
            data.Add("baseJuris", baseJuris);
            data.Add("countryCode", countryCode);
            // Five parameters are always bound; a sixth is added only when a country filter is
            // appended, keeping the count equal to the number of Populate calls that run.
            int noOfParas = 5;
            try
            {
                String query = SQL_FETCH_JURIS_FEE;
                // The appended text finishes the query with either a country filter plus GROUP BY
                // or with GROUP BY alone; input that StringUtil judges blank means no filter.
                if (StringUtil.isNotBlank(countryCode))
                {
                    query += "AND COUNTRY_CODE_IND=@COUNTRY_CODE_IND GROUP BY VF.JUR";
                    noOfParas++;
                }
                else
                {
                    query += "GROUP BY VF.JUR";
                }
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, query);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, noOfParas);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "COR_UID_IN", coruid);
                // Repeats the same test so the sixth parameter exists exactly when the query text
                // names @COUNTRY_CODE_IND.
                if (StringUtil.isNotBlank(countryCode))
                {
                    _daoImpl.PopulateIDbDataParameter(daoParams[index++], "COUNTRY_CODE_IND", countryCode);
                }
                _daoImpl.AddRange(stmt, daoParams);

                rs = stmt.ExecuteReader();

                // Slot 0 holds an empty placeholder DTO so the base jurisdiction can take position
                // 0 whenever it arrives; i marks where the next other jurisdiction goes.
                int i = 1;
                var feeDtoTmp = new CorrectionVehicleFeeDto();
                vect.Insert(0, feeDtoTmp);
                Boolean isRecordFound = false;

                while (rs.Read())
                {
                    isRecordFound = true;
                    var feeDto = new CorrectionVehicleFeeDto();

                    feeDto.setJur(_daoImpl.getStringValue(rs, "JUR"));
                    feeDto.IrpFeeM = _daoImpl.getDecimalValue(rs, "JURIS_FEE");
                    feeDto.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_FEE");

                    // Example with rows AZ, CA and NV and base CA: [P] becomes [P, AZ] with i at
                    // 2, CA replaces the placeholder giving [CA, AZ], and NV goes to index 2,
                    // giving [CA, AZ, NV]. JUR is trimmed before a case-insensitive compare.
                    if (StringUtil.equalsIgnoreCase(feeDto.getJur().Trim(), baseJuris))
                    {
                        // Replacing slot 0 instead of inserting before it keeps the list length
                        // equal to i, and the other jurisdictions keep their arrival order after
                        // the base.
                        vect.RemoveAt(0);
                        vect.Insert(0, feeDto);
                    }
                    else
                    {
                        // Because i starts at 1 and the list always holds i entries before each
                        // insert, inserting at i appends after everything already present.
                        vect.Insert(i++, feeDto);
                    }
                }

                // With no rows only the placeholder would remain, so the list is reset and an
                // empty array is returned.
                if (!isRecordFound)
                {
                    vect = new List<CorrectionVehicleFeeDto>();
                }

                // When rows came back but none matched the base jurisdiction, slot 0 still holds
                // the placeholder, recognised by its Jur still being null, and it is dropped; rows
                // AZ and NV with no base give [AZ, NV].
                if (vect.Count > 0 && vect[0].Jur == null)
                {
                    vect.RemoveAt(0);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getJurisFees()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]" + exp.Message);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.getJurisFees()@" + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            return vect.ToArray();

        }

        /// 
        ///  @Method - getCorrectionVehFeeForInterest
        /// 
        ///  @Function - This method called from the getCorrectionVehFeeForInterest function<br> 
        ///  This function will query the database
        /// 
        ///  @param accountNo
        ///  @param fleetNo
        ///  @param fleetExpYear
        ///  @param fleetExpMonth
        ///  @param baseJuris
        ///  @param corUid
        ///  @return CorrectionVehicleFeeDto[]
        ///  @throws DbException
        /// 
        public CorrectionVehicleFeeDto[] getCorrectionVehFeeForInterest(int accountNo, short fleetNo, short fleetExpMonth, short fleetExpYear,
                               String baseJuris, int corUid)
        {
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<CorrectionVehicleFeeDto> vect = new List<CorrectionVehicleFeeDto>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("fleetNo", fleetNo);
            data.Add("fleetExpYear", fleetExpYear);
            data.Add("fleetExpMonth", fleetExpMonth);
            data.Add("corUid", corUid);
            data.Add("baseJuris", baseJuris);

            try
            {
                // In this method's signature month comes before year. The binding maps
                // fleetExpYear to FL_EXP_CCYY_IN and fleetExpMonth to FL_EXP_MM_IN, so callers
                // must pass the month in the third position and the year in the fourth.
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_VEH_FEE_FOR_INTEREST);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID_IN", corUid);
                // baseJuris fills JUR_IN, so only that one jurisdiction's supplement totals are
                // returned, one row per supplement that has a MCS_IR_COR_SUPAS row.
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "JUR_IN", baseJuris);
                _daoImpl.AddRange(stmt, daoParams);

                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    // Each supplement total gets a DTO filled by hand, because the joined row
                    // lacks many of the fee-table columns that rsToDto reads.
                    var feeDto = new CorrectionVehicleFeeDto();

                    feeDto.setCarrierAcNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    feeDto.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                    feeDto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                    feeDto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                    // COR_UID is read as an int, matching the other reads of this column.
                    feeDto.setCorUid(_daoImpl.getIntValue(rs, "COR_UID"));
                    feeDto.setSupNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
                    feeDto.setJur(_daoImpl.getStringValue(rs, "JUR"));
                    feeDto.IrpFeeM = _daoImpl.getDecimalValue(rs, "IRP_FEE_M");
                    feeDto.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_M");
                    // The supplement effective date, type and office come from the joined
                    // MCS_IR_COR_SUPAS columns, not from the fee table.
                    feeDto.setSuppEffectiveDate(_daoImpl.getDateTimeValue(rs, "SUP_EFF_DT"));
                    feeDto.setSupplementType(_daoImpl.getStringValue(rs, "SUP_TYPE_IND"));
                    feeDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                    vect.Add(feeDto);
                }

            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getCorrectionVehFeeForInterest()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]" + exp.Message, exp);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.getCorrectionVehFeeForInterest()@" + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            return vect.ToArray();
        }

        /// 
        ///  @Method - getDetailsForEc
        /// 
        ///  @Function - This method called from the getDetailsForEc function<br> 
        ///  This function will query the database
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param corUid
        ///  @return CorrectionVehicleFeeDto[]
        ///  @throws DbException
        /// 
        public CorrectionVehicleFeeDto[] getDetailsForEc(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {

            logger.debug("Entering getDetailsForEc()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            List<CorrectionVehicleFeeDto> vect = new List<CorrectionVehicleFeeDto>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNo", accountNbr);
            data.Add("fleetNo", fltNbr);
            data.Add("fleetExpYear", fltExpCcYy);
            data.Add("fleetExpMonth", fltExpMm);
            data.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Every row goes through rsToDto, so each DTO carries the fee table's full column
                // set.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_ALL_VEH_FETCH_FEE);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    var dto = rsToDto(rs);
                    vect.Add(dto);

                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getDetailsForEc() -Data[" +
                    SerializationUtil.GiveStringOfParas(data)
                    + "] Exception @ " + exp);
                throw new Exception("Exception CorrectionVehicleFeeDaoSql.getDetailsForEc()@ " + exp.Message, exp);

            }
            finally
            {
                // A failure while closing is rethrown from finally; the throw ex form restarts its
                // stack trace here and replaces any exception already leaving the try or catch.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            logger.debug("Exiting getDetailsForEc()");
            return vect.ToArray();
        }

        /// 
        ///  @Method - getDetailsForVehicle
        /// 
        ///  @Function - This method called from the getDetailsForVehicle function<br> 
        ///  This function will query the database
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param supNbr
        ///  @param corUid
        ///  @param vehId
        ///  @return CorrectionVehicleFeeDto[]
        ///  @throws DbException
        /// 
        public CorrectionVehicleFeeDto[] getDetailsForVehicle(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, int corUid,
                                 int vehId)
        {
            logger.debug("Entering getDetailsForVehicle()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            List<CorrectionVehicleFeeDto> vect = new List<CorrectionVehicleFeeDto>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNo", accountNbr);
            data.Add("fleetNo", fltNbr);
            data.Add("fleetExpYear", fltExpCcYy);
            data.Add("fleetExpMonth", fltExpMm);
            data.Add("corUid", corUid);
            data.Add("supNbr", supNbr);
            data.Add("vehId", vehId);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Returns one full DTO per jurisdiction row for that vehicle and supplement, or an
                // empty array when the vehicle has no fees there.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_FEE_FOR_VEH);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 7);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "SUP_NBR_IN", supNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(daoParams[6], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    var dto = rsToDto(rs);
                    vect.Add(dto);

                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getDetailsForVehicle() -Data[" +
                    SerializationUtil.GiveStringOfParas(data)
                    + "] Exception @ " + exp);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.getDetailsForVehicle() @ " + exp.Message, exp);

            }
            finally
            {
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
            logger.debug("exiting CorrectionVehicleFeeDaoSql.getDetailsForVehicle()");
            return vect.ToArray();
        }

        /// 
        ///  @Method - getJurisFeesForErrorCorrection
        /// 
        ///  @Function - This method called from the getJurisFeesForErrorCorrection function<br> 
        ///  This function will query the database
        /// 
        ///  @Returns jurisdiction fees with the base jurisdiction first
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param suppNbr
        ///  @param coruid
        ///  @param baseJuris
        ///  @param vehId
        ///  @return CorrectionVehicleFeeDto[]
        ///  @throws DbException
        /// 
        public CorrectionVehicleFeeDto[] getJurisFeesForErrorCorrection(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,
                                   short suppNbr, int coruid, String baseJuris, int vehId)
        {

            logger.debug("Entering CorrectionVehicleFeeDaoSql.getJurisFeesForErrorCorrection()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            List<CorrectionVehicleFeeDto> vect = new List<CorrectionVehicleFeeDto>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNo", accountNbr);
            data.Add("fleetNo", fltNbr);
            data.Add("fleetExpYear", fltExpCcYy);
            data.Add("fleetExpMonth", fltExpMm);
            data.Add("corUid", coruid);
            data.Add("baseJuris", baseJuris);

            IDbDataParameter[] daoParams = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // A vehId of -1 or below selects the all-vehicles query. Zero or more narrows the
                // sums to one vehicle and adds a seventh parameter, VEH_ID, without the _IN
                // suffix.
                if (vehId > -1)
                {
                    stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_JURIS_FEE_EC_VEH);
                    daoParams = _daoImpl.CreateIDbDataParameter(stmt, 7);
                    _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                    _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                    _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                    _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMm);
                    _daoImpl.PopulateIDbDataParameter(daoParams[4], "SUP_NBR_IN", suppNbr);
                    _daoImpl.PopulateIDbDataParameter(daoParams[5], "COR_UID_IN", coruid);
                    _daoImpl.PopulateIDbDataParameter(daoParams[6], "VEH_ID", vehId);
                }
                else
                {
                    stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_JURIS_FEE_EC);
                    daoParams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                    _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                    _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                    _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                    _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMm);
                    _daoImpl.PopulateIDbDataParameter(daoParams[4], "SUP_NBR_IN", suppNbr);
                    _daoImpl.PopulateIDbDataParameter(daoParams[5], "COR_UID_IN", coruid);
                }

                // Both branches leave daoParams filled to exactly the count created, so one
                // AddRange serves either.
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    var feeDto = new CorrectionVehicleFeeDto();

                    feeDto.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));
                    feeDto.setJur(_daoImpl.getStringValue(rs, "JUR"));
                    feeDto.IrpFeeM = _daoImpl.getDecimalValue(rs, "JURIS_FEE");
                    feeDto.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_FEE");

                    // Rows are grouped by jurisdiction and vehicle, so the base jurisdiction can
                    // appear once per vehicle. Each such row is inserted at the front, putting
                    // base rows ahead of all others in reverse arrival order: with base CA and
                    // rows AZ/10, CA/10, CA/11, NV/10 the result is CA/11, CA/10, AZ/10, NV/10.
                    if (StringUtil.equalsIgnoreCase(feeDto.getJur().Trim(), baseJuris))
                    {
                        vect.Insert(0, feeDto);
                    }
                    else
                    {
                        vect.Add(feeDto);
                    }
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getJurisFeesForErrorCorrection() -Data[" +
                    SerializationUtil.GiveStringOfParas(data)
                    + "] Exception @ " + exp);
                // GetBaseException puts the innermost exception's text into the message, while the
                // original stays attached as InnerException.
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql." +
                    "getJurisFeesForErrorCorrection() @ " + exp.GetBaseException(), exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exit from @ CorrectionVehicleFeeDaoSql.getJurisFeesForErrorCorrection()");
            return vect.ToArray();
        }

        /// 
        ///  @Method - getJurisFeesForTransmittal
        /// 
        ///  @Function - This method called from the getJurisFeesForTransmittal function<br> 
        ///  This function will query the database
        /// 
        ///  @Returns a jurisdiction fee DTO
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param corUid
        ///  @param vehId
        ///  @param juris
        ///  @return CorrectionVehicleFeeDto
        ///  @throws DbException
        /// 
        public CorrectionVehicleFeeDto getJurisFeesForTransmittal(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,
                                     int corUid, int vehId, String juris)
        {
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            CorrectionVehicleFeeDto feeDto = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNo", accountNbr);
            data.Add("fleetNo", fltNbr);
            data.Add("fleetExpYear", fltExpCcYy);
            data.Add("fleetExpMonth", fltExpMm);
            data.Add("corUid", corUid);
            data.Add("juris", juris);
            data.Add("vehId", vehId);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Seven parameters named without the _IN suffix, matching
                // SQL_FETCH_JURIS_FEE_FOR_TRANSMITTAL.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_JURIS_FEE_FOR_TRANSMITTAL);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 7);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "VEH_ID", vehId);
                _daoImpl.PopulateIDbDataParameter(daoParams[6], "JUR", juris);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();

                // The aggregate always returns one row, so a DTO is normally created even when the
                // vehicle has no fees for that jurisdiction; its amounts then depend on how
                // getDecimalValue reads the NULL sums. Only fee and credit are set, not the key
                // fields.
                if (rs.Read())
                {
                    feeDto = new CorrectionVehicleFeeDto();
                    feeDto.IrpFeeM = _daoImpl.getDecimalValue(rs, "JURIS_FEE");
                    feeDto.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_FEE");
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getJurisFeesForTransmittal() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("SQLException @ CorrectionVehicleFeeDaoSql" +
                        ".getJurisFeesForTransmittal() @ " + exp.Message, exp);
            }
            finally
            {
                // Errors while closing are swallowed, so a close failure never replaces the result
                // or an exception already thrown.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception)
                {
                }
            }

            logger.debug("Exit from @ CorrectionVehicleFeeDaoSql.getJurisFeesForTransmittal()");
            return feeDto;
        }

        /// 
        ///  @Method - getVehFeesForPenalty
        /// 
        ///  @Function - This method called from the getVehFeesForPenalty function<br> 
        ///  This function will query the database
        /// 
        /// 
        ///  @param accountNo
        ///  @param fltNbr
        ///  @param fltExpYear
        ///  @param fltExpMnth
        ///  @param suppNbr
        ///  @param vehId
        ///  @param baseJur
        ///  @param corUid
        ///  @return Newly added amount
        ///  @throws DbException
        /// 
        public decimal getVehFeesForPenalty(int accountNo, short fltNbr, short fltExpYear, short fltExpMnth,
                               short suppNbr, int vehId, String baseJur, int corUid)
        {
            logger.debug("Entering at VehicleFeeDaoDb2sp.getVehFeesForPenalty()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            decimal newlyAdded = 0;

            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpMnth", fltExpMnth);
            data.Add("fltExpYear", fltExpYear);
            data.Add("suppNbr", suppNbr);
            data.Add("vehId", vehId);
            data.Add("baseJur", baseJur);
            data.Add("corUid", corUid);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Returns the net fee of the first matching row, or 0 when none matches, because
                // newlyAdded starts at 0 and is set only inside the Read branch.
                stmt = _daoImpl.CreateIDbCommand(conn, FETCH_COR_VEH_FEES_FOR_PENALTY);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 8);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMnth);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(daoParams[6], "JUR_IN", baseJur);
                _daoImpl.PopulateIDbDataParameter(daoParams[7], "COR_UID", corUid);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    newlyAdded = _daoImpl.getDecimalValue(rs, "JURIS_FEE");
                }
            }
            catch (DbException e)
            {
                // Provider DbException failures get an "SQLException" message prefix. Every other
                // exception falls to the next catch and gets a generic prefix, and both wraps keep
                // the original exception inside.
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getVehFeesForPenalty() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + e);
                throw new Exception("SQLException @ CorrectionVehicleFeeDaoSql.getVehFeesForPenalty() @ " + e.Message, e);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getVehFeesForPenalty() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.getVehFeesForPenalty() @ " + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting from VehicleSuppFeeDaoDb2sp.getVehFeesForPenalty()");
            return newlyAdded;
        }


        /// 
        ///  @Method - getCorrectionVehiclesFees
        /// 
        ///  @Function - This method called from the getCorrectionVehiclesFees function<br> 
        ///  This function will query the database
        /// 
        ///  @Returns vehicle fee DTOs with the base jurisdiction first
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param supNbr
        ///  @param baseJuris
        ///  @param corUid
        ///  @return CorrectionVehicleFeeDto[]
        ///  @throws DbException
        ///  
        public CorrectionVehicleFeeDto[] getCorrectionVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr,
                               String baseJuris, int corUid)
        {
            logger.debug("Entering VehicleSuppFeeDaoDb2sp getCorrectionVehiclesFees()");
            CorrectionVehicleFeeDto vehicleFeeDto = null;

            var retList = new List<CorrectionVehicleFeeDto>();
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("supNbr", supNbr);
            data.Add("baseJuris", baseJuris);
            data.Add("corUid", corUid);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_COR_VEH_FEE);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                // Month and year are placed in the array in the reverse of the WHERE clause's
                // order; the names, not the positions, carry the binding.
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "SUP_NBR_IN", supNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "COR_UID", corUid);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    vehicleFeeDto = new CorrectionVehicleFeeDto();
                    // Key fields come from the arguments rather than the row, since
                    // SQL_FETCH_COR_VEH_FEE selects only vehicle, jurisdiction, fee and credit;
                    // the correction UID is not copied onto the DTO.
                    vehicleFeeDto.setCarrierAcNbr(accountNbr);
                    vehicleFeeDto.setFltNbr(fltNbr);
                    vehicleFeeDto.setFltExpCcYy(fltExpCcYy);
                    vehicleFeeDto.setFltExpMm(fltExpMm);
                    vehicleFeeDto.setSupNbr(supNbr);
                    vehicleFeeDto.setJur(_daoImpl.getStringValue(rs, "JUR"));
                    vehicleFeeDto.setVehId(_daoImpl.getIntValue(rs, "VEH_ID"));
                    vehicleFeeDto.IrpFeeM = _daoImpl.getDecimalValue(rs, "IRP_FEE_M");
                    vehicleFeeDto.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_M");
                    // Base-jurisdiction rows go to the front, each new one ahead of earlier ones,
                    // so with several vehicles the base rows appear in reverse arrival order.
                    // Unlike getJurisFeesForAudit, JUR is compared here without Trim.
                    if (StringUtil.equalsIgnoreCase(vehicleFeeDto.getJur(), baseJuris))
                    {
                        retList.Insert(0, vehicleFeeDto);
                    }
                    else if (vehicleFeeDto != null)
                    {
                        retList.Add(vehicleFeeDto);
                    }
                }
            }
            catch (DbException exp)
            {
                logger.fatal("Exception in CorrectionVehicleFeeDaoSql getCorrectionVehiclesFees() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception :CorrectionVehicleFeeDaoSql getCorrectionVehiclesFees() @ " + exp.Message, exp);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql getCorrectionVehiclesFees() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql getCorrectionVehiclesFees() @ " + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("exiting VehicleSuppFeeDaoDb2sp getCorrectionVehiclesFees()");
            return retList.ToArray();
        }

        /// 
        ///  @Method - fetchCorVehFeeDtoForVinCorrection
        /// 
        ///  @Function - Reads the fee rows of one vehicle for a range of supplements
        /// 
        ///  @param accountNo
        ///  @param fltNo
        ///  @param fltExpYear
        ///  @param fltExpMonth
        ///  @param supNoFrom
        ///  @param supNoTo
        ///  @param corUid
        ///  @param vehId
        ///  @return CorrectionVehicleFeeDto[]
        /// 
        public CorrectionVehicleFeeDto[] fetchCorVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth,
                 short supNoFrom, short supNoTo, int corUid, int vehId)
        {
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            List<CorrectionVehicleFeeDto> vect = new List<CorrectionVehicleFeeDto>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("fltNo", fltNo);
            data.Add("fltExpMonth", fltExpMonth);
            data.Add("fltExpYear", fltExpYear);
            data.Add("supNoFrom", supNoFrom);
            data.Add("supNoTo", supNoTo);
            data.Add("corUid", corUid);
            data.Add("vehId", vehId);
            logger.debug("Entering CorrectionVehicleFeeDaoSql.fetchCorVehFeeDtoForVinCorrection()");
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Maps whole rows through rsToDto for one vehicle over the supplement range
                // defined by the query.
                stmt = _daoImpl.CreateIDbCommand(conn, FETCH_COR_VEH_FEE_DTO_FOR_VIN_CORRECTION);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 8);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM", fltExpMonth);
                // supNoFrom is inclusive and supNoTo exclusive; to include supplement 5, pass 6 as
                // supNoTo.
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "SUP_NBR_FROM", supNoFrom);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "SUP_NBR_TO", supNoTo);
                _daoImpl.PopulateIDbDataParameter(daoParams[6], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(daoParams[7], "VEH_ID", vehId);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    vect.Add(rsToDto(rs));
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in CorrectionVehicleFeeDaoSql.fetchCorVehFeeDtoForVinCorrection()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]" + exp.Message, exp);
                throw new Exception("Exception in CorrectionVehicleFeeDaoSql.fetchCorVehFeeDtoForVinCorrection()@" + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CorrectionVehicleFeeDaoSql.fetchCorVehFeeDtoForVinCorrection()");
            return vect.ToArray();
        }

        /// 
        ///  @Method - deleteCorVehFeeDtoForVinCorrection
        /// 
        ///  @Function - Deletes the fee rows of one vehicle for a range of supplements
        /// 
        ///  @param accountNo
        ///  @param fltNo
        ///  @param fltExpYear
        ///  @param fltExpMonth
        ///  @param supNoFrom
        ///  @param supNoTo
        ///  @param corUid
        ///  @param vehId
        /// 
        public void deleteCorVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth,
                 short supNoFrom, short supNoTo, int corUid, int vehId)
        {
            // The command is disposed and the connection closed in finally.
            IDbConnection conn = null;
            IDbCommand stmt = null;
            logger.debug("Entering CorrectionVehicleFeeDaoSql.deleteCorVehFeeDtoForVinCorrection()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("fltNo", fltNo);
            data.Add("fltExpMonth", fltExpMonth);
            data.Add("fltExpYear", fltExpYear);
            data.Add("supNoFrom", supNoFrom);
            data.Add("supNoTo", supNoTo);
            data.Add("corUid", corUid);
            data.Add("vehId", vehId);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Deletes the exact set fetchCorVehFeeDtoForVinCorrection returns for the same
                // arguments. The affected-row count is not returned, so the caller cannot tell
                // whether anything was removed.
                stmt = _daoImpl.CreateIDbCommand(conn, DELETE_COR_VEH_FEE_DTO_FOR_VIN_CORRECTION);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 8);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR", fltNo);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "SUP_NBR_FROM", supNoFrom);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "SUP_NBR_TO", supNoTo);
                _daoImpl.PopulateIDbDataParameter(daoParams[6], "COR_UID", corUid);
                _daoImpl.PopulateIDbDataParameter(daoParams[7], "VEH_ID", vehId);
                _daoImpl.AddRange(stmt, daoParams);
                stmt.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in CorrectionVehicleFeeDaoSql.deleteCorVehFeeDtoForVinCorrection()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]" + exp.Message, exp);
                throw new Exception("Exception in CorrectionVehicleFeeDaoSql.deleteCorVehFeeDtoForVinCorrection()@" + exp.Message, exp);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CorrectionVehicleFeeDaoSql.deleteCorVehFeeDtoForVinCorrection()");
        }


        /// 
        ///  @Method - getJurisFeesForAudit
        /// 
        ///  @Function - This method called from the getJurisFeesForAudit function<br> 
        ///  This function will query the database
        /// 
        ///  @Returns jurisdiction fees with the base jurisdiction first
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param suppNbr
        ///  @param coruid
        ///  @param baseJuris
        ///  @return CorrectionVehicleFeeDto[]
        ///  @throws DbException
        /// 
        public CorrectionVehicleFeeDto[] getJurisFeesForAudit(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,
                                   short suppNbr, int coruid, String baseJuris)
        {
            logger.debug("Entering CorrectionVehicleFeeDaoSql.getJurisFeesForAudit()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            List<CorrectionVehicleFeeDto> vect = new List<CorrectionVehicleFeeDto>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNo", accountNbr);
            data.Add("fleetNo", fltNbr);
            data.Add("fleetExpYear", fltExpCcYy);
            data.Add("fleetExpMonth", fltExpMm);
            data.Add("corUid", coruid);
            data.Add("baseJuris", baseJuris);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // One DTO per jurisdiction and vehicle of the single supplement, carrying account,
                // vehicle, jurisdiction, fee and credit; BASE_EXTRA_AMT is selected but not read.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_JURIS_FEE_AUDIT);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "SUP_NBR_IN", suppNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "COR_UID_IN", coruid);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    var feeDto = new CorrectionVehicleFeeDto();

                    feeDto.setJur(_daoImpl.getStringValue(rs, "JUR"));
                    feeDto.CarrierAcNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                    feeDto.VehId = _daoImpl.getIntValue(rs, "VEH_ID");
                    feeDto.IrpFeeM = _daoImpl.getDecimalValue(rs, "JURIS_FEE");
                    feeDto.CreditM = _daoImpl.getDecimalValue(rs, "CREDIT_FEE");

                    // Same front insertion as getJurisFeesForErrorCorrection: each
                    // base-jurisdiction row, trimmed and compared without case, goes ahead of all
                    // earlier rows, and the rest are appended in query order.
                    if (StringUtil.equalsIgnoreCase(feeDto.getJur().Trim(), baseJuris))
                    {
                        vect.Insert(0, feeDto);
                    }
                    else
                    {
                        vect.Add(feeDto);
                    }
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getJurisFeesForAudit() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql" +
                        ".getJurisFeesForAudit() @ " + exp.GetBaseException(), exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exit from @ CorrectionVehicleFeeDaoSql.getJurisFeesForAudit()");
            return vect.ToArray();
        }

        /// 
        /// @Method - getVehiclesFees
        /// 
        ///  @Function - This method called from the getVehiclesFees function<br> 
        ///  This function will query the database
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param corUid
        ///  @param baseJur
        /// 
        public void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, String baseJur,
                 ref decimal baseFee, ref decimal baseCrdt, ref decimal allFee, ref decimal allCrdt)

        {
            logger.debug("Entering CorrectionVehicleFeeDaoSql getVehiclesFees()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("corUid", corUid);
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("baseJur", baseJur);
            // The ref values are logged as the caller passed them in, before the query replaces
            // them.
            data.Add("baseFee", baseFee);
            data.Add("baseCrdt", baseCrdt);
            data.Add("allFee", allFee);
            data.Add("allCrdt", allCrdt);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // FETCH_VEH_FEE always yields one row, so on success all four ref arguments are
                // overwritten. The base sums use JUR_IN; the all-jurisdiction sums ignore it.
                stmt = _daoImpl.CreateIDbCommand(conn, FETCH_VEH_FEE);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                // Month and year are bound in the reverse of the WHERE clause's order, relying on
                // name binding.
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "JUR_IN", baseJur);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "COR_UID", corUid);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    // Example: base jurisdiction rows totalling 100 fee and 10 credit, plus
                    // another jurisdiction's 60 fee and 5 credit, give baseFee 100, baseCrdt 10,
                    // allFee 160 and allCrdt 15.
                    baseFee = _daoImpl.getDecimalValue(rs, "BASEFEE");
                    baseCrdt = _daoImpl.getDecimalValue(rs, "BASECRDT");
                    allFee = _daoImpl.getDecimalValue(rs, "ALLFEE");
                    allCrdt = _daoImpl.getDecimalValue(rs, "ALLCRDT");
                }
            }
            catch (DbException exp)
            {
                logger.fatal("Exception in CorrectionVehicleFeeDaoSql getVehiclesFees() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception :CorrectionVehicleFeeDaoSql getVehiclesFees() @ " + exp.Message, exp);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql getVehiclesFees() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql getVehiclesFees() @ " + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("exiting CorrectionVehicleFeeDaoSql getVehiclesFees()");
        }



        /// 
        /// fetchTotalFee
        /// 
        ///  @Method - fetchTotalFee
        ///  @Function - This method called from the fetchTotalFee function<br> 
        ///  This function will query the database
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param corUid
        ///  @param jurisdictions
        ///  @param jurisdictionWithIn
        ///  @return fee(decimalType)
        /// 
        public decimal fetchTotalFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, String[] jurisdictions, bool jurisdictionWithIn)
        {
            logger.debug("Entering CorrectionVehicleFeeDaoSql.fetchTotalFee()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("corUid", corUid);
            decimal fee = 0.00m;
            // The jurisdiction clause is built before the try, so a null jurisdictions array
            // throws a NullReferenceException here that is neither logged nor wrapped. An empty
            // array leaves the sum unfiltered across all jurisdictions.
            String query = FETCH_TOTAL_FEE;
            if (jurisdictions.Length > 0)
            {
                // The fragment that addQueryArray builds from " AND JUR", the values and
                // jurisdictionWithIn is appended to the WHERE clause. Only five parameters are
                // created, so the fragment must not introduce placeholders of its own.
                query += _daoImpl.addQueryArray(" AND JUR", jurisdictions, jurisdictionWithIn);
            }
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, query);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_CCYY", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID", corUid);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();
                if (rs.Read())
                {
                    // fee stays 0.00 when no row is read. For a correction with rows, fees of 120
                    // and 80 and credits of 30 and 0 give 200 - 30 = 170; with no rows, the result
                    // depends on how getDecimalValue reads the NULL.
                    fee = _daoImpl.getDecimalValue(rs, "FEES");
                }
            }
            catch (Exception exp)
            {
                // Unlike the neighbouring methods, this log records only the message, not the
                // parameter values.
                logger.fatal("Exception in CorrectionVehicleFeeDaoSql.fetchTotalFee()@" + exp.Message, exp);
                throw new Exception("Exception in CorrectionVehicleFeeDaoSql.fetchTotalFee()@" + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionVehicleFeeDaoSql.fetchTotalFee()");
            return fee;
        }

        /// 
        /// @Method - getVehiclesFeesAllOneforCorrection
        /// 
        ///  @Function - This method called from the getVehiclesFeesAllOneforCorrection function<br> 
        ///  This function will query the database
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param coruid
        ///  @param contryCode
        ///  @param flag
        /// 
        public decimal getVehiclesFeesAllOneforCorrection(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,
                 short coruid, String contryCode, String flag)
        {
            logger.debug("Entering CorrectionVehicleFeeDaoSql.getVehiclesFeesAllOneforCorrection()");
            decimal fees = new decimal(0.0);
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("coruid", coruid);
            data.Add("contryCode", contryCode);
            try
            {
                // Every branch creates the command from SQL_FWTCH_VEH_FEE_ALL_ONE_FLAG, so neither
                // contryCode nor flag changes the query text; contryCode reaches the query only as
                // the COUNTRY_CODE_IND parameter. The == tests are ordinal, case-sensitive string
                // comparisons.
                if (contryCode == "C")
                {
                    if (flag == "Y")
                    {
                        conn = _daoImpl.getDatabaseConnection();
                        stmt = _daoImpl.CreateIDbCommand(conn, SQL_FWTCH_VEH_FEE_ALL_ONE_FLAG);
                    }
                    else
                    {
                        conn = _daoImpl.getDatabaseConnection();
                        stmt = _daoImpl.CreateIDbCommand(conn, SQL_FWTCH_VEH_FEE_ALL_ONE_FLAG);
                    }
                }
                else
                {
                    conn = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conn, SQL_FWTCH_VEH_FEE_ALL_ONE_FLAG);
                }

                // Six parameters: five correction keys plus the country code, which limits the sum
                // to jurisdictions with that indicator. coruid is a short here, where the other
                // methods take an int.
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_MM", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_CCYY", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID", coruid);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "COUNTRY_CODE_IND", contryCode);
                // Parameters are attached one by one through the command's Parameters collection
                // instead of through AddRange.
                for (int i = 0; i < daoParams.Length; i++)
                {
                    stmt.Parameters.Add(daoParams[i]);
                }
                rs = stmt.ExecuteReader();

                // fees stays 0 when no row is read. For fees of 300 and 200 with a credit of 50 in
                // jurisdictions with the requested indicator, the result is 450.
                if (rs.Read())
                    fees = _daoImpl.getDecimalValue(rs, "FEES");
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getVehiclesFeesAllOneforCorrection() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.getVehiclesFeesAllOneforCorrection() @ " + exp.Message, exp);
            }
            finally
            {

                // The connection is closed here before the reader and command are released, the
                // reverse of the order used by most methods in this class.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (stmt != null) stmt.Dispose();
            }

            logger.debug("exiting CorrectionVehicleFeeDaoSql.getVehiclesFeesAllOneforCorrection()");
            return fees;
        }

        /// 
        ///  @Method - getVehiclesFees
        /// 
        ///  @Function - This method called from the getVehiclesFees function<br> 
        ///  This function will query the database
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param coruid
        ///  @param baseJur
        /// 
        public void getVehiclesFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int coruid, String baseJur,
                 ref decimal baseFee, ref decimal baseCrdt,
                 ref decimal cadallFee, ref decimal cadallCrdt,
                 ref decimal usdallFee, ref decimal usdCreditM)
        {
            logger.debug("Entering VehicleFeeDaoSql getVehiclesFees()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            String CUSTOM_SQL = "";
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("COR_UID", coruid);
            data.Add("baseJur", baseJur);
            data.Add("baseFee", baseFee);
            data.Add("baseCrdt", baseCrdt);
            data.Add("allFee", cadallFee);
            data.Add("allCrdt", cadallCrdt);
            try
            {
                // All three slots receive empty strings, so the base, 'C' and 'U' sub-selects run
                // with only their built-in filters.
                CUSTOM_SQL = String.Format(FETCH_VEH_FEE_USD_CAD, "", "", "");

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, CUSTOM_SQL);
                // Each named parameter serves placeholders in more than one sub-select, so six
                // parameters cover every placeholder in the three sub-selects.
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID", coruid);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "JUR_IN", baseJur);
                for (int i = 0; i < daoParams.Length; i++)
                {
                    stmt.Parameters.Add(daoParams[i]);
                }
                rs = stmt.ExecuteReader();
                // One row always comes back. The six ref values take the base totals and the two
                // country-indicator totals; usdCreditM receives USDALLCRDT.
                if (rs.Read())
                {
                    baseFee = _daoImpl.getDecimalValue(rs, "BASEFEE");
                    baseCrdt = _daoImpl.getDecimalValue(rs, "BASECRDT");
                    cadallFee = _daoImpl.getDecimalValue(rs, "CADALLFEE");
                    cadallCrdt = _daoImpl.getDecimalValue(rs, "CADALLCRDT");
                    usdallFee = _daoImpl.getDecimalValue(rs, "USDALLFEE");
                    usdCreditM = _daoImpl.getDecimalValue(rs, "USDALLCRDT");
                }

            }
            catch (DbException exp)
            {
                logger.fatal("Exception in VehicleFeeDaoSql getVehiclesFees() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception :VehicleFeeDaoSql getVehiclesFees() @ " + exp.Message, exp);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql getVehiclesFees() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception @ VehicleFeeDaoSql getVehiclesFees() @ " + exp.Message, exp);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }

            logger.debug("exiting VehicleFeeDaoSql getVehiclesFees()");
        }

        /// 
        /// getJurisFees
        /// 
        public List<KeyValuePair<String, decimal[]>> getJurisFees(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, int coruid, String baseJuris, int result1)
        {
            logger.debug("Entering VehicleFeeDaoSql.getJurisFees()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            List<KeyValuePair<String, decimal[]>> retList = new List<KeyValuePair<String, decimal[]>>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("clientNo", clientNo);
            data.Add("fltNo", fltNo);
            data.Add("fltExpMm", fltExpMm);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("COR_UID", coruid);
            data.Add("baseJuris", baseJuris);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Returns jurisdiction-to-amount pairs with the base jurisdiction first. The
                // signature takes month before year, and the binding maps each by name to
                // FL_EXP_MM_IN and FL_EXP_CCYY_IN.
                stmt = _daoImpl.CreateIDbCommand(conn, FETCH_JURIS_FEE);

                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", clientNo);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNo);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID", coruid);
                for (int i = 0; i < daoParams.Length; i++)
                {
                    stmt.Parameters.Add(daoParams[i]);
                }
                rs = stmt.ExecuteReader();
                var feeDto = new CorrectionVehicleFeeDto();
                while (rs.Read())
                {
                    var juris = _daoImpl.getStringValue(rs, "JUR");
                    var creditFees = _daoImpl.getDecimalValue(rs, "CREDIT_M");
                    // Index 0 holds the summed IRP fee and index 1 the summed credit; the
                    // difference column the query also computes is not read.
                    decimal[] fees = { _daoImpl.getDecimalValue(rs, "IRP_FEE_M"), creditFees };
                    var pair = new KeyValuePair<String, decimal[]>(juris, fees);
                    // GROUP BY JUR gives at most one row per jurisdiction, so the base pair is
                    // inserted at the front once and the rest are appended in JUR order. A pair
                    // with a null key is kept only if the base test accepted it, and JUR is
                    // compared without Trim.
                    if (StringUtil.equalsIgnoreCase(pair.Key, baseJuris))
                    {
                        retList.Insert(0, pair);
                    }
                    else if (pair.Key != null)
                    {
                        retList.Add(pair);
                    }
                }
            }
            catch (DbException exp)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql.getJurisFees() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception @ VehicleFeeDaoSql.getJurisFees() @ " + exp.Message, exp);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  VehicleFeeDaoSql.getJurisFees() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception @ VehicleFeeDaoSql.getJurisFees() @ " + exp.Message, exp);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
            }

            logger.debug("Ending VehicleFeeDaoSql.getJurisFees()");
            return retList;
        }

        /// 
        ///  @Method - getFeeForAllVehiclesWithSupp
        /// 
        ///  @Function - This method called from the getFeeForAllVehiclesWithSupp function<br> 
        ///  This function will query the database
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param corUid
        ///  @param suppNbr
        ///  @return CorrectionVehicleFeeDto[]
        ///  @throws DbException
        /// 
        public CorrectionVehicleFeeDto[] getFeeForAllVehiclesWithSupp(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid,
                                  short suppNbr)
        {

            logger.debug("Entering CorrectionVehicleFeeDaoSql.getFeeForAllVehiclesWithSupp()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            CorrectionVehicleFeeDto vehicleFeeDto = null;
            ArrayList vehicleFeeDtoList = new ArrayList();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("corUid", corUid);
            data.Add("suppNbr", suppNbr);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // One full DTO per vehicle and jurisdiction of the given supplement, mapped
                // through rsToDto.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_FEE_FOR_ALL_VEH_WITH_SUPP);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 6);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(daoParams[5], "SUP_NBR_IN", suppNbr);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    vehicleFeeDto = new CorrectionVehicleFeeDto();
                    vehicleFeeDto = rsToDto(rs);
                    vehicleFeeDtoList.Add(vehicleFeeDto);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getFeeForAllVehiclesWithSupp()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]" + exp.Message);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.getFeeForAllVehiclesWithSupp()@" + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CorrectionVehicleFeeDaoSql.getFeeForAllVehiclesWithSupp()");
            // ToArray with the element type turns the untyped ArrayList into a
            // CorrectionVehicleFeeDto array; no rows give an empty array.
            return (CorrectionVehicleFeeDto[])vehicleFeeDtoList.ToArray(typeof(CorrectionVehicleFeeDto));
        }

        /// 
        ///  @Method - getFeeForAllVehicles
        /// 
        ///  @Function - This method called from the getFeeForAllVehicles function<br> 
        ///  This function will query the database
        /// 
        ///  @param accountNbr
        ///  @param fltNbr
        ///  @param fltExpCcYy
        ///  @param fltExpMm
        ///  @param corUid
        ///  @return CorrectionVehicleFeeDto[]
        ///  @throws DbException
        /// 
        public CorrectionVehicleFeeDto[] getFeeForAllVehicles(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid)
        {

            logger.debug("Entering CorrectionVehicleFeeDaoSql.getFeeForAllVehicles()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            CorrectionVehicleFeeDto vehicleFeeDto = null;
            ArrayList vehicleFeeDtoList = new ArrayList();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("corUid", corUid);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Same rows as getDetailsForEc, collected through an ArrayList instead of a typed
                // list.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_FEE_FOR_ALL_VEH);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    vehicleFeeDto = new CorrectionVehicleFeeDto();
                    vehicleFeeDto = rsToDto(rs);
                    vehicleFeeDtoList.Add(vehicleFeeDto);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getFeeForAllVehicles()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]" + exp.Message);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.getFeeForAllVehicles()@" + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();

            }

            logger.debug("Exiting CorrectionVehicleFeeDaoSql.getFeeForAllVehicles()");
            return (CorrectionVehicleFeeDto[])vehicleFeeDtoList.ToArray(typeof(CorrectionVehicleFeeDto));
        }

        /// 
        ///  @Method - deleteAllVehicleSuppFee
        /// 
        ///  @Function - This method called from the deleteAllVehicleSuppFee function<br> 
        ///  This function will delete the data from the database
        /// 
        ///  @param accountNumber
        ///  @param fleetNumber
        ///  @param fleetExpYear
        ///  @param fleetExpMonth
        ///  @param coruid
        ///  @param admFeeTypesToExclude
        ///  @return void
        ///  @throws DbException
        /// 
        public void deleteAllVehicleSuppFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, int coruid,
                                 String[] admFeeTypesToExclude)
        {
            logger.debug("Entering at CorrectionVehicleFeeDaoSql.deleteAllVehicleSuppFee()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNumber", accountNumber);
            data.Add("fleetNumber", fleetNumber);
            data.Add("fleetExpMonth", fleetExpMonth);
            data.Add("fleetExpYear", fleetExpYear);
            data.Add("coruid", coruid);
            try
            {
                // The base delete removes all supplement-fee rows of the correction; the optional
                // ADM_FEE_TYPE clause narrows which rows are removed. A null array throws inside
                // the try and is logged and wrapped.
                String query = DELETE_ALL_VEH_SUP_FEE_SQL;
                if (admFeeTypesToExclude.Length > 0)
                {
                    // false is passed as the flag that fetchTotalFee takes from its caller. The
                    // fragment adds no parameters, so the count stays at five.
                    query += _daoImpl.addQueryArray(" AND ADM_FEE_TYPE", admFeeTypesToExclude, false);
                }
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, query);

                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID_IN", coruid);
                for (int i = 0; i < daoParams.Length; i++)
                {
                    stmt.Parameters.Add(daoParams[i]);
                }
                stmt.ExecuteNonQuery();
            }
            catch (DbException exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.deleteAllVehicleSuppFee() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.deleteAllVehicleSuppFee() @ " + exp.Message, exp);
            }
            catch (Exception exp)
            {
                // This fallback log records the parameters but not the exception text, which
                // reaches the caller only through the wrapped exception.
                logger.fatal("Exception occured at CorrectionVehicleFeeDaoSql.deleteAllVehicleSuppFee()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]");
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.deleteAllVehicleSuppFee() @ " + exp.Message, exp);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (stmt != null)
                    stmt.Dispose();
            }

            logger.debug("Exiting from CorrectionVehicleFeeDaoSql.deleteAllVehicleSuppFee()");
        }


        #region deleteAllVehicleFee

        /// 
        ///  @Method - deleteAllVehicleFee
        /// 
        ///  @Function - Deletes all fee details for a Supp
        /// 
        ///  @param  accountNumber     int
        ///  @param  fleetNumber     short
        ///  @param  fleetExpYear     short
        ///  @param  fleetExpMonth     short
        ///  @param  suppNo     short
        /// 
        public void deleteAllVehicleFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth,
                 short suppNo)
        {
            logger.debug("Entering at CorrectionVehicleFeeDaoSql.deleteAllVehicleFee()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNumber", accountNumber);
            data.Add("fleetNumber", fleetNumber);
            data.Add("fleetExpMonth", fleetExpMonth);
            data.Add("fleetExpYear", fleetExpYear);
            data.Add("suppNo", suppNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Deletes every fee row of the given supplement for whatever correction UID it
                // belongs to, because DELETE_ALL_VEH_FEE_SQL has no COR_UID filter.
                stmt = _daoImpl.CreateIDbCommand(conn, DELETE_ALL_VEH_FEE_SQL);

                // Five parameters: the four fleet keys plus the supplement number.
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNumber);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "SUP_NBR_IN", suppNo);
                for (int i = 0; i < daoParams.Length; i++)
                {
                    stmt.Parameters.Add(daoParams[i]);
                }
                stmt.ExecuteNonQuery();
            }
            catch (DbException exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.deleteAllVehicleFee() -Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "] Exception @ " + exp);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.deleteAllVehicleFee() @ " + exp.Message, exp);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception occured at CorrectionVehicleFeeDaoSql.deleteAllVehicleFee()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]");
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.deleteAllVehicleFee() @ " + exp.Message, exp);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (stmt != null)
                    stmt.Dispose();
            }

            logger.debug("Exiting from CorrectionVehicleFeeDaoSql.deleteAllVehicleFee()");
        }
        #endregion


        #region getVehicleFeesForAllJuris

        /// 
        ///  @Method - getVehicleFeesForAllJuris
        /// 
        ///  @Function - This method called from the getVehicleFeesForAllJuris function<br> 
        ///  This function will query the database
        /// 
        ///  @param fromdate
        ///  @param todate
        ///  @throws DbException
        /// 
        public Dictionary<String, List<decimal>> getVehicleFeesForAllJuris(DateTime fromdate, DateTime todate)
        {
            logger.debug("Entering VehicleFeeDaoSql.getVehicleFeesForAllJuris()");
            var vehFeesList = new Dictionary<String, List<decimal>>();
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_ALL_JURIS_FEES);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 2);
                int daoParamsIndex = 0;
                // The two dates bind FROMDATE and TODATE for the half-open window on LAST_UPD_TS:
                // start included, end excluded.
                _daoImpl.PopulateIDbDataParameter(daoParams[daoParamsIndex++], "FROMDATE", fromdate);
                _daoImpl.PopulateIDbDataParameter(daoParams[daoParamsIndex++], "TODATE", todate);
                _daoImpl.AddRange(stmt, daoParams);
                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    List<decimal> list = new List<decimal>();
                    list.Add(_daoImpl.getDecimalValue(rs, "AMT"));
                    list.Add(_daoImpl.getDecimalValue(rs, "CREDIT"));
                    // Each jurisdiction maps to a two-element list, fee total then credit total.
                    // Dictionary.Add throws ArgumentException on a repeated key; GROUP BY JUR
                    // yields each value once, so a repeat arises only if getStringValue returns
                    // the same string for two distinct JUR values.
                    vehFeesList.Add(_daoImpl.getStringValue(rs, "JUR"), list);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in VehicleFeeDaoSql.getVehicleFeesForAllJuris():" + exp);
                throw new Exception("Exception in VehicleFeeDaoSql.getVehicleFeesForAllJuris():" + exp.Message, exp);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting VehicleFeeDaoSql.getVehicleFeesForAllJuris()");
            return vehFeesList;
        }
        #endregion

        /// <summary>
        /// Returns every fee row of an account, fleet and correction UID as full DTOs in a list,
        /// across all expiration years and months, because no expiration is filtered.
        /// </summary>
        public List<CorrectionVehicleFeeDto> getCorrectionVehicleFeeDtos(int accountNbr, short fltNbr, int corUid)
        {

            logger.debug("Entering CorrectionVehicleFeeDaoSql.getCorrectionVehicleFeeDtos()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            List<CorrectionVehicleFeeDto> vect = new List<CorrectionVehicleFeeDto>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("corUid", corUid);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // Three parameters for the three filters; an empty list is returned when nothing
                // matches.
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_VEH_FEES);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 3);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[index++], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, daoParams);

                rs = stmt.ExecuteReader();

                while (rs.Read())
                {
                    vect.Add(rsToDto(rs));
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.getCorrectionVehicleFeeDtos()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]" + exp.Message);
                throw new Exception("Exception : CorrectionVehicleFeeDaoSql.getCorrectionVehicleFeeDtos():" + exp.Message, exp);
            }
            finally
            {
                // Errors while closing are swallowed, so the list already built is still returned.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (stmt != null)
                        stmt.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception)
                {
                }
            }

            logger.debug("Exiting CorrectionVehicleFeeDaoSql.getCorrectionVehicleFeeDtos()");
            return vect;
        }

        /// <summary>
        /// Clears the special-fee rows of one correction for a fleet and expiration; it is the
        /// MCS_IR_cor_VEH_SPECIAL_FEES counterpart of deleteInitialValues.
        /// </summary>
        public void deleteInitialSpecialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm
            , int corUid)
        {

            logger.debug("Entering CorrectionVehicleFeeDaoSql.deleteInitialSpecialValues()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpCcYy", fltExpCcYy);
            data.Add("fltExpMm", fltExpMm);
            data.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_VEH_SPECIAL_FEE_DETAILS);
                IDbDataParameter[] daoParams = _daoImpl.CreateIDbDataParameter(stmt, 5);
                _daoImpl.PopulateIDbDataParameter(daoParams[0], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[1], "FL_NBR_IN", fltNbr);
                _daoImpl.PopulateIDbDataParameter(daoParams[2], "FL_EXP_CCYY_IN", fltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(daoParams[3], "FL_EXP_MM_IN", fltExpMm);
                _daoImpl.PopulateIDbDataParameter(daoParams[4], "COR_UID_IN", corUid);
                _daoImpl.AddRange(stmt, daoParams);
                // The affected-row count is discarded, so deleting nothing is not treated as an
                // error.
                stmt.ExecuteNonQuery();
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in  CorrectionVehicleFeeDaoSql.deleteInitialSpecialValues()-Data[" +
                        SerializationUtil.GiveStringOfParas(data)
                                + "]" + exp.Message);
                throw new Exception("Exception @ CorrectionVehicleFeeDaoSql.deleteInitialSpecialValues()@" + exp.Message, exp);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();
                if (conn != null)
                    conn.Close();

            }

            logger.debug("Exiting CorrectionVehicleFeeDaoSql.deleteInitialSpecialValues()");

        }

        
    }
}
