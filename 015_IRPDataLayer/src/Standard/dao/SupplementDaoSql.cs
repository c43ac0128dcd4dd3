/*
 * Holds the SQL text used to read and write IRP supplement rows in MCS_IR_SUP and related fleet,
 * client, invoice, registration, document and suspension-letter tables, with each table qualified
 * by SCHEMA_TRANS. The one method shown, FetchRecords4ScFeesReport, runs a fee report query
 * through the injected IDao helper, which opens the connection, builds the command and parameters,
 * and reads typed column values. Several queries exclude supplements that already have a matching
 * MCS_IR_SUSP_LETTERS row, and INSERT_SUSP_LETTER writes such rows, so once a letter is recorded
 * for a supplement and invoice, those queries no longer return it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.IRP;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// ***********************************************************
    /// <summary>
    /// Provide the concrete Data Access for Supplement DTO, This Dao Can be Used
    /// for insert, update , delete and get the Supplement information from database
    /// </summary>
    /// ***********************************************************
    public partial class SupplementDaoSql : BasicDao, SupplementDao
    {
        /// <summary>
        /// Selects every column of every supplement row, with no filter.
        /// </summary>
        private string SEARCH_SUPP =
              @" SELECT                                              
                    *                                    
            FROM "
              + SCHEMA_TRANS + ".MCS_IR_SUP";

        /// <summary>
        /// Returns supplements for one account, fleet and expiry year whose status is not P, C or
        /// R; expiry month is not matched, so every month of that year is included, and rows with a
        /// NULL status are also dropped because NOT IN never matches NULL.
        /// </summary>
        private string SEARCH_NON_PAID_SUPPLEMENT =
               @" Select                                               
                    *                                     
            from " + SCHEMA_TRANS + @".MCS_IR_SUP                         
                     where ACCOUNT_NBR = @ACCOUNT_NBR_IN and       
                     FL_NBR = @FL_NBR_IN and                       
                     FL_EXP_CCYY= @FL_EXP_CCYY_IN and               
                    SUP_STAT_IND not in ('P','C','R')";

        private string FETCH_SUPP_FOR_DELIQUENCY =
                    @"    SELECT S.*
                    FROM " + SCHEMA_TRANS + @".MCS_IR_SUP S,
                      " + SCHEMA_TRANS + @".MCS_IR_CLIENT C,
                      " + SCHEMA_TRANS + @".MCS_CLIENT CL,
                      " + SCHEMA_TRANS + @".MCS_IR_FL F,
                      " + SCHEMA_TRANS + @".MCS_INVOICE I
                    WHERE S.ACCOUNT_NBR = F.ACCOUNT_NBR
                    AND S.FL_NBR        =F.FL_NBR
                    AND S.FL_EXP_CCYY   =F.FL_EXP_CCYY
                    AND S.FL_EXP_MM     =F.FL_EXP_MM
                    AND S.ACCOUNT_NBR   = C.ACCOUNT_NBR
                    AND CL.CAN          = C.ACCOUNT_NBR
                    AND CL.UID1         =
                      (SELECT MAX(UID1)
                      FROM " + SCHEMA_TRANS + @".MCS_CLIENT MCNT
                      WHERE MCNT.CAN = C.ACCOUNT_NBR
                      )
                    AND S.INVOICE_NBR = I.INVOICE_NBR
                    AND (S.TMP_AUTH_F = 'Y' OR EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS
                        WHERE VS.ACCOUNT_NBR=S.ACCOUNT_NBR
                        AND VS.FL_NBR=S.FL_NBR
                        AND VS.FL_EXP_CCYY=S.FL_EXP_CCYY
                        AND VS.FL_EXP_MM=S.FL_EXP_MM
                        AND VS.SUP_NBR=S.SUP_NBR
                        AND VS.TMP_AUTH_F='Y'))
                    AND EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS,  " + SCHEMA_TRANS + @".MCS_IR_REG R
                        WHERE VS.ACCOUNT_NBR=S.ACCOUNT_NBR
                        AND VS.FL_NBR=S.FL_NBR
                        AND VS.FL_EXP_CCYY=S.FL_EXP_CCYY
                        AND VS.FL_EXP_MM=S.FL_EXP_MM
                        AND VS.SUP_NBR=S.SUP_NBR
                        AND VS.REG_ID=R.REG_ID
                        AND VS.SRVC_TYPE_IND <> 'AXF'  
                        AND R.TMP_AUTH_EXP_DT IS NOT NULL
                        AND R.TMP_AUTH_EXP_DT <= @RUN_DATE )
                    AND NOT EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MCS_IR_SUSP_LETTERS WHERE 
                    ACCOUNT_NBR=S.ACCOUNT_NBR
                        AND FL_NBR=S.FL_NBR
                        AND FL_EXP_CCYY=S.FL_EXP_CCYY
                        AND FL_EXP_MM=S.FL_EXP_MM
                        AND SUP_NBR=S.SUP_NBR
                        AND INVOICE_NBR=S.INVOICE_NBR)
                    AND C.NO_SUSP_F <> 'Y'
                    AND C.AC_STAT_IND          <> 'S'
                    AND (SUP_STAT_IND           = 'I')
                    AND CL.CLIENT_STATUS        = 'A'
                    AND C.AC_STAT_IND           ='A'
                    AND F.FL_STATUS_IND         ='A'";



        private string FETCH_SUPP_FOR_SUSPENSION_2290 =
                                        @"
                                                        SELECT DISTINCT S.* 
                                                        FROM " + SCHEMA_TRANS + @".MCS_IR_SUP S 
                                                        INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_CLIENT C ON S.ACCOUNT_NBR = C.ACCOUNT_NBR 
                                                                AND C.AC_STAT_IND != 'S' 
                                                                AND C.AC_STAT_IND = 'A' 
                                                                AND C.NO_SUSP_F IN ('N',' ') 
                                                                AND C.No_Lock_F != 'Y' 
                                                        INNER JOIN " + SCHEMA_TRANS + @".MCS_CLIENT CL ON CL.CAN = C.CAN 
                                                                AND CL.CLIENT_STATUS = 'A' 
                                                                AND CL.UID1 = 
                                                                    (SELECT Max(UID1)
                                                                    FROM " + SCHEMA_TRANS + @".MCS_CLIENT MCNT 
                                                                    WHERE MCNT.CAN = C.CAN) 
                                                        INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL F ON S.ACCOUNT_NBR = F.ACCOUNT_NBR 
                                                                AND S.FL_NBR = F.FL_NBR 
                                                                AND S.FL_EXP_CCYY = F.FL_EXP_CCYY 
                                                                AND S.FL_EXP_MM = F.FL_EXP_MM 
                                                                AND F.FL_STATUS_IND = 'A' 
                                                        INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_REG R ON R.ACCOUNT_NBR = S.ACCOUNT_NBR 
                                                                AND R.FL_NBR = S.FL_NBR 
                                                                AND R.FL_EXP_CCYY = S.FL_EXP_CCYY 
                                                                AND R.FL_EXP_MM = S.FL_EXP_MM 
                                                                AND R.SUP_NBR = s.sup_nbr 
                                                                AND R.GROSS_WGT_LBS > @GROSS_WGT_LBS 
                                                                AND DATEADD(day, @NOOFDAYSAFTERINVOICE, R.purch_dt)  < @RUNDATE 
                                                        INNER JOIN " + SCHEMA_TRANS + @".MCS_DOCUMENT_REL_IRP DI ON DI.ACCOUNT_NBR = R.ACCOUNT_NBR 
                                                                AND DI.FL_NBR = R.FL_NBR 
                                                                AND DI.FL_EXP_CCYY = R.FL_EXP_CCYY 
                                                                AND DI.FL_EXP_MM = R.FL_EXP_MM 
                                                                AND DI.SUP_NBR = R.SUP_NBR 
                                                                AND DI.VEH_ID = R.VEH_ID                                                                    
                                                                AND DI.DOC_TYPE = 'HVUT' 
                                                        INNER JOIN " + SCHEMA_TRANS + @". MCS_DOCUMENT D ON D.DOC_NBR = DI.DOC_NBR 
                                                                AND D.DOC_STAT_IND IN ('N','O') 
WHERE (SUP_STAT_IND IN ('I','P', 'C', 'R'))
                                                        
                                                                AND S.SUP_TYPE_IND IN ('AXV','AAC','AFL','AVE')";


        /// <summary>
        /// Selects supplements of active, lockable, suspendable clients on active fleets whose
        /// invoice still has an amount due above zero. The left outer join to MCS_IR_SUSP_LETTERS
        /// keeps supplements whether or not a letter exists. DISTINCT S.* then returns a supplement
        /// only once even when several letters match it.
        /// </summary>
        private string FETCH_SUPP_FOR_SUSPENSION =
                                      @"SELECT DISTINCT S.*
                                                        FROM   "
                                      + SCHEMA_TRANS + @".MCS_IR_SUP S
                                                               INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_CLIENT C
                                                                       ON S.ACCOUNT_NBR = C.ACCOUNT_NBR
                                                                          AND C.AC_STAT_IND != 'S'
                                                                          AND C.AC_STAT_IND = 'A'
                                                                          AND C.NO_SUSP_F IN ('N',' ')
                                                                          --AND C.Ac_Lock_F IN ('N',' ')
                                                                          AND C.No_Lock_F != 'Y'
                                                               INNER JOIN " + SCHEMA_TRANS + @".MCS_CLIENT CL
                                                                       ON CL.CAN = C.CAN
                                                                          AND CL.CLIENT_STATUS = 'A'
                                                                          AND CL.UID1 = (SELECT Max(UID1)
                                                                                         FROM   " + SCHEMA_TRANS + @".MCS_CLIENT MCNT
                                                                                         WHERE  MCNT.CAN = C.CAN)
                                                               INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL F
                                                                       ON S.ACCOUNT_NBR = F.ACCOUNT_NBR
                                                                          AND S.FL_NBR = F.FL_NBR
                                                                          AND S.FL_EXP_CCYY = F.FL_EXP_CCYY
                                                                          AND S.FL_EXP_MM = F.FL_EXP_MM
                                                                          AND F.FL_STATUS_IND = 'A'
                                                               INNER JOIN " + SCHEMA_TRANS + @".MCS_INVOICE I
                                                                       ON S.INVOICE_NBR = I.INVOICE_NBR
                                                                          AND I.INVOICE_AMT_DUE_USD > 0
                                                               LEFT OUTER JOIN " + SCHEMA_TRANS + @".MCS_IR_SUSP_LETTERS SUS
                                                                            ON SUS.ACCOUNT_NBR = S.ACCOUNT_NBR
                                                                               AND SUS.FL_EXP_CCYY = S.FL_EXP_CCYY
                                                                               AND SUS.FL_EXP_MM = S.FL_EXP_MM
                                                                               AND SUS.FL_NBR = S.FL_NBR
                                                                               AND SUS.SUP_NBR = S.SUP_NBR
                                                                               AND SUS.INVOICE_NBR = S.INVOICE_NBR";




        /// <summary>
        /// Selects pay-option 'H' supplements on fleets expiring six months after the run month.
        /// Rows are kept only where the original invoice amount is above zero, the supplement is
        /// not under appeal, the client, client master and fleet are active, and the bankruptcy
        /// test passes. The supplement also must not have a linked SHP supplement that is already
        /// P, C or R, or an existing suspension letter for the same invoice.
        /// </summary>
        private string FETCH_SHP_SUPP_FOR_DELIQUENCY =
            @"SELECT S.*
FROM " + SCHEMA_TRANS + @".MCS_IR_SUP S, " + SCHEMA_TRANS + @".MCS_IR_CLIENT C, " + SCHEMA_TRANS + @".MCS_CLIENT CL, " + SCHEMA_TRANS + @".MCS_IR_FL F," + SCHEMA_TRANS + @".MCS_INVOICE I
WHERE S.ACCOUNT_NBR = F.ACCOUNT_NBR
AND S.FL_NBR        =F.FL_NBR
AND S.FL_EXP_CCYY   =F.FL_EXP_CCYY
AND S.FL_EXP_MM     =F.FL_EXP_MM
AND S.ACCOUNT_NBR   = C.ACCOUNT_NBR
AND CL.CAN          = C.ACCOUNT_NBR
AND CL.UID1         =
  (SELECT MAX(UID1) FROM " + SCHEMA_TRANS + @".MCS_CLIENT MCNT WHERE MCNT.CAN = C.ACCOUNT_NBR
  )
AND S.INVOICE_NBR = I.INVOICE_NBR
AND C.AC_STAT_IND          <> 'S'
AND I.ORIGINAL_INVOICE_AMT > 0
AND APPEAL_F               <> 'Y'
AND C.AC_STAT_IND          <>'S'
AND ((CL.BANKRPTCY_F       <> 'Y')
OR (CL.BANKRPTCY_F          = 'Y'
AND (CL.BANKRPTCY_END_DT   IS NOT NULL)
AND ( CL.BANKRPTCY_END_DT   < @RUN_DATE))
OR(CL.BANKRPTCY_F           = 'Y'
AND (CL.BANKRPTCY_START_DT IS NOT NULL)
AND ( CL.BANKRPTCY_START_DT > @RUN_DATE)))
AND CL.CLIENT_STATUS        = 'A'
AND C.AC_STAT_IND           ='A'
AND F.FL_STATUS_IND         ='A'
AND F.FL_EXP_CCYY =  YEAR(DATEADD( month,6,DATEADD(s,-1,DATEADD(mm, DATEDIFF(m,0,@RUN_DATE)+1,0))))
AND F.FL_EXP_MM = month(DATEADD( month,6,DATEADD(s,-1,DATEADD(mm, DATEDIFF(m,0,@RUN_DATE)+1,0))))
AND NOT EXISTS
  (SELECT 1
  FROM " + SCHEMA_TRANS + @".MCS_IR_SUP
  WHERE ACCOUNT_NBR =S.ACCOUNT_NBR
  AND FL_NBR        =S.FL_NBR
  AND FL_EXP_CCYY   =S.FL_EXP_CCYY
  AND SUP_NBR_XREF  = S.SUP_NBR
  AND SUP_TYPE_IND  ='SHP'
  AND SUP_STAT_IND IN ('P','C','R')
  )
AND NOT EXISTS (SELECT 1 FROM " + SCHEMA_TRANS + @".MCS_IR_SUSP_LETTERS WHERE ACCOUNT_NBR=S.ACCOUNT_NBR
                        AND FL_NBR=S.FL_NBR
                        AND FL_EXP_CCYY=S.FL_EXP_CCYY
                        AND FL_EXP_MM=S.FL_EXP_MM
                        AND SUP_NBR=S.SUP_NBR
                        AND INVOICE_NBR=S.INVOICE_NBR)
AND S.PAY_OPTION='H'";

        /// <summary>
        /// Returns supplements with pay option 'S' that reference the given supplement number
        /// through SUP_NBR_XREF within one fleet and expiry year and month.
        /// </summary>
        private string FETCH_SUP_DTO_FOR_REF_SUP_NO =
                    @" Select                                           
                    *                                 
            from " + SCHEMA_TRANS + @".MCS_IR_SUP                     
                    where ACCOUNT_NBR = @ACCOUNT_NBR           
                    and FL_NBR = @FL_NBR                       
                    and FL_EXP_CCYY = @FL_EXP_CCYY             
                    and FL_EXP_MM = @FL_EXP_MM                 
                    and SUP_NBR_XREF = @SUP_NBR_XREF  and PAY_OPTION = 'S'";

        /// <summary>
        /// Filters on ACCOUNT_NBR alone, so every supplement of the account is returned regardless
        /// of status or year.
        /// </summary>
        private string FETCH_SUPPLEMENT_BY_SUPP_BY_STATUS = "SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_SUP                       
                   WHERE ACCOUNT_NBR= @ACCOUNT_NBR ";

        /// <summary>
        /// Selects every paid or closed (P or C) supplement that has no REMITTED_DT yet.
        /// </summary>
        private string FETCH_SUPP_FOR_PAY_CANCEL =
              @"Select          
                    *                                     
            from " + SCHEMA_TRANS + @".MCS_IR_SUP                         
                        where SUP_STAT_IND in ('P','C')   AND REMITTED_DT IS NULL ";

        /// <summary>
        /// Also filters only on the account number, returning all of that account's supplements
        /// across every expiry year.
        /// </summary>
        private string FETCH_SUPPLEMENT_BY_SUPP_BY_STATUS_FOR_ALL_YEARS =
              @"Select  
                    *                                   
            from " + SCHEMA_TRANS + @".MCS_IR_SUP                       
                   where account_nbr= @Account_nbr                
                   ";




        /// <summary>
        /// Inserts one suspension-letter row from seventeen parameters, one per column. Its key
        /// columns (account, fleet, expiry year and month, supplement and invoice) are the ones
        /// that the delinquency queries and the LATE_PAYMENT test in GET_SUPPLEMENT_FOR_ACCOUNT
        /// match against.
        /// </summary>
        private string INSERT_SUSP_LETTER =
          @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_SUSP_LETTERS  
            (ACCOUNT_NBR,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             INVOICE_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LETTER_DT,
             LETTER_TYPE,
             LETTER_VARIABLE1,
             LETTER_VARIABLE2,
             LETTER_VARIABLE3,
             LETTER_VARIABLE4,
             OFFICE_ID,
             SUP_NBR,
             TOTAL_AMT_DUE,
             WORKSTATION_ID)
            values
            ( @ACCOUNT_NBR,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@FL_NBR,
				@INVOICE_NBR,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@LETTER_DT,
				@LETTER_TYPE,
				@LETTER_VARIABLE1,
				@LETTER_VARIABLE2,
				@LETTER_VARIABLE3,
				@LETTER_VARIABLE4,
				@OFFICE_ID,
				@SUP_NBR,
				@TOTAL_AMT_DUE,
                @WORKSTATION_ID)";

        /// <summary>
        /// Returns the AFF-type supplements created in a given session number.
        /// </summary>
        private string SQL_AFF_SUPPLEMENT =
            @"SELECT *
                                                FROM " + SCHEMA_TRANS + @".MCS_IR_SUP
                                                WHERE  SESSION_NBR = @SESSION_NBR
                                                       AND SUP_TYPE_IND = 'AFF' ";

        /// <summary>
        /// Returns the fleet columns plus the invoice number for each supplement; the inner joins
        /// drop supplements without a fleet or invoice, and a fleet appears once for each of its
        /// supplements.
        /// </summary>
        private string SQL_SUP_FOR_THIRD_PARTY = 
            @" SELECT Fl.*,I.INVOICE_NBR
          FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP S
                 INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL FL
                         ON S.ACCOUNT_NBR = FL.ACCOUNT_NBR
                         AND S.FL_NBR = FL.FL_NBR
                        AND S.FL_EXP_CCYY = FL.FL_EXP_CCYY
                        AND S.FL_EXP_MM=FL.FL_EXP_MM
                            
                 INNER JOIN " + SCHEMA_TRANS + @".MCS_INVOICE I
                         ON I.INVOICE_NBR = S.INVOICE_NBR ";


        /// <summary>
        /// Lists an account's supplements in an expiry-year range together with fleet status and
        /// type, on fleets whose status is not 'I'. The {0} is a composite format item, so the text
        /// must be formatted with an extra condition, or an empty string, before it is executed.
        /// The rows are ordered within each fleet by newest expiry and then by highest supplement
        /// number.
        /// </summary>
        private string GET_SUPPLEMENT_FOR_ACCOUNT =
            @"
                                                        SELECT 
		                                                    S.UID1,
                                                            S.ACCOUNT_NBR, 
                                                            S.FL_NBR, 
                                                            S.FL_EXP_CCYY, 
                                                            S.FL_EXP_MM, 
                                                            S.SUP_NBR,
															F.FL_STATUS_IND,
                                                            S.SUP_TYPE_IND,
                                                            S.SUP_STAT_IND,
                                                            S.INVOICE_NBR,
                                                            S.TMP_AUTH_F,
                                                            S.TMP_AUTH_DAYS_NBR,
                                                            S.SUP_EFF_DT,
                                                            S.PAY_RECEIPT_DT,
                                                            S.PAYMENT_DT,
                                                            S.INVOICE_DT,
                                                            S.TVR_ISSUE_DT,
															F.CMV_FL_TYPE,
															F.FL_CARRIER_TYPE_IND,
															S.FINANCIAL_TRANS,
		                                                    ISNULL((CASE WHEN ((SELECT TOP(1) COUNT(*) FROM " + SCHEMA_TRANS + @".MCS_IR_SUSP_LETTERS SS WHERE SS.ACCOUNT_NBR = S.ACCOUNT_NBR
		                                                                            AND SS.FL_NBR = S.FL_NBR
		                                                                            AND SS.FL_EXP_CCYY = S.FL_EXP_CCYY
		                                                                            AND SS.FL_EXP_MM = S.FL_EXP_MM
		                                                                            AND SS.SUP_NBR = S.SUP_NBR
		                                                                            AND SS.INVOICE_NBR = S.INVOICE_NBR
		                                                                            AND S.SUP_STAT_IND NOT IN  ('P', 'C', 'O')) > 0) 
                                                            THEN 'Y' END), 'N') AS LATE_PAYMENT
                                                            /*ISNULL(CASE
                                                            	WHEN (ISNULL(SS.LETTER_TYPE, '' ) != ''
                                                            			AND S.SUP_STAT_IND NOT IN ('P', 'C', 'O')
                                                            	) THEN 'Y'
                                                            END, 'N') AS LATE_PAYMENT,
                                                            SS.LETTER_TYPE,
                                                            SS.LETTER_DT*/
                                                        FROM " + SCHEMA_TRANS + @".MCS_IR_SUP S
                                                        INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL F
                                                        	ON F.ACCOUNT_NBR = S.ACCOUNT_NBR
                                                        		AND F.FL_NBR = S.FL_NBR
                                                        		AND F.FL_EXP_CCYY = S.FL_EXP_CCYY
                                                        		AND F.FL_EXP_MM = S.FL_EXP_MM
                                                                AND F.FL_STATUS_IND NOT IN ('I')
                                                        /*LEFT JOIN MCS_IR_SUSP_LETTERS SS
                                                        	ON SS.ACCOUNT_NBR = S.ACCOUNT_NBR
                                                        		AND SS.FL_NBR = S.FL_NBR
                                                        		AND SS.FL_EXP_CCYY = S.FL_EXP_CCYY
                                                        		AND SS.FL_EXP_MM = S.FL_EXP_MM
                                                        		AND SS.SUP_NBR = S.SUP_NBR
                                                        		AND SS.INVOICE_NBR = S.INVOICE_NBR*/
                                                        WHERE 
                                                        	S.FL_EXP_CCYY BETWEEN @FROM_FL_EXP_CCYY AND @TO_FL_EXP_CCYY
                                                        	AND S.ACCOUNT_NBR = @ACCOUNT_NBR
                                                            AND (S.FL_EXP_CCYY > @CURRENT_YEAR OR (S.FL_EXP_CCYY = @CURRENT_YEAR AND S.FL_EXP_MM >= @CURRENT_MONTH))
                                                            {0}
                                                        ORDER BY 
                                                        	S.ACCOUNT_NBR, 
                                                        	S.FL_NBR, 
                                                        	S.FL_EXP_CCYY DESC, 
                                                        	S.FL_EXP_MM DESC, 
                                                        	S.SUP_NBR  DESC
                                                        ";

        #region FETCH_SUPP_FOR_BATCH_MAIL
        private string FETCH_SUPP_FOR_BATCH_MAIL_CRED =
            @"SELECT DISTINCT SUP.* 
                                                          FROM    " + SCHEMA_TRANS + @".MCS_IR_SUP SUP, 
                                                                  " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP VSP, 
                                                                  " + SCHEMA_TRANS + @".MCS_IR_REG REG, 
                                                                  " + SCHEMA_TRANS + @".MV_FIN_PAY FPY 
                                                          WHERE  VSP.ACCOUNT_NBR = SUP.ACCOUNT_NBR 
                                                                 AND VSP.FL_NBR = SUP.FL_NBR 
                                                                 AND VSP.FL_EXP_CCYY = SUP.FL_EXP_CCYY 
                                                                 AND VSP.FL_EXP_MM = SUP.FL_EXP_MM 
                                                                 AND VSP.SUP_NBR = SUP.SUP_NBR 
                                                                 AND REG.REG_ID = VSP.REG_ID 
                                                                 AND FPY.FINANCIAL_TRANS = SUP.FINANCIAL_TRANS 
                                                                 AND SUP.SUP_STAT_IND IN( 'P', 'C' ) 
                                                                 AND ( ( REG.TMP_AUTH_ISSUE_DT = @RUN_DT
                                                                         AND SUP.ELEC_DELIVERY_TYPE = 'M' ) 
                                                                        OR ( REG.CAB_CARD_ISSUE_DT = @RUN_DT 
                                                                             AND SUP.ELEC_DELIVERY_TYPE = 'M' ) 
                                                                        OR ( FPY.FIN_PAY_DT = @RUN_DT 
                                                                             AND FPY.ELEC_DEL_TYPE_IND = 'M' ) ); ";
        private string FETCH_SUPP_FOR_BATCH_MAIL_Invoice =
            @"SELECT SUP.* 
                                                          FROM " + SCHEMA_TRANS + @".MCS_IR_SUP SUP
                                                          WHERE  SUP.INVOICE_DT = @RUN_DT and SUP.INVOICE_DELIVERY_F = 'M'";
        #endregion
        #region constructor
        /// constructor
        public SupplementDaoSql(IDao daoImpl)
        {
            // Every query method depends on this IDao for connections, commands, parameters and
            // typed reads.
            this._daoImpl = daoImpl;
            // The logger is tagged with this type, so entries made inside the methods are
            // attributed to SupplementDaoSql.
            logger = new AppLogger(typeof(SupplementDaoSql));
            this._isInitialized = true;
        }
        #endregion constructor

        /// <summary>
        /// Supplements paid (receipt date in the half-open range) at the office, with the fleet's
        /// DBA and registrant name, the payment option and, as PrepayM, the total of the
        /// supplement's fees in MCS_IR_SUP_FEE.
        /// </summary>
        private static string SQL_FETCH_RECORDS_4_SC_FEES_REPORT = @"SELECT S.ACCOUNT_NBR, S.FL_NBR, S.FL_EXP_CCYY, S.FL_EXP_MM, S.SUP_NBR,
                       S.PAY_RECEIPT_DT, S.PAY_OPTION, S.OFFICE_ID, F.FL_DBA_NAME, F.REGISTRANT_NAME,
                       (SELECT SUM(SF.ADM_FEE_M) FROM " + SCHEMA_TRANS + @".MCS_IR_SUP_FEE SF
                         WHERE SF.ACCOUNT_NBR = S.ACCOUNT_NBR AND SF.FL_NBR = S.FL_NBR AND SF.FL_EXP_CCYY = S.FL_EXP_CCYY
                           AND SF.FL_EXP_MM = S.FL_EXP_MM AND SF.SUP_NBR = S.SUP_NBR) AS PREPAY_M
                FROM   " + SCHEMA_TRANS + @".MCS_IR_SUP S
                       INNER JOIN " + SCHEMA_TRANS + @".MCS_IR_FL F
                               ON F.ACCOUNT_NBR = S.ACCOUNT_NBR AND F.FL_NBR = S.FL_NBR
                                  AND F.FL_EXP_CCYY = S.FL_EXP_CCYY AND F.FL_EXP_MM = S.FL_EXP_MM
                WHERE  S.PAY_RECEIPT_DT >= @START_DATE
                       AND S.PAY_RECEIPT_DT < @END_DATE
                       AND S.OFFICE_ID = @OFFICE_ID
                ORDER BY S.PAY_RECEIPT_DT, S.ACCOUNT_NBR";

        /// <summary>
        /// Runs the fee report query for one office and a half-open receipt-date range and maps
        /// each row to an SCFeesReportDto. It returns an empty array, not null, when nothing
        /// matches, and wraps any failure in a DaoException.
        /// </summary>
        public SCFeesReportDto[] FetchRecords4ScFeesReport(DateTime startDate, DateTime endDate, string office_ID)
        {
            logger.debug("Entering SupplementDaoSql.FetchRecords4ScFeesReport()");
            // The inputs are collected only so they can be written into the fatal log entry if the
            // query fails.
            Dictionary<string, object> inputData = new Dictionary<string, object>();
            inputData.Add("startDate", startDate);
            inputData.Add("endDate", endDate);
            inputData.Add("office_ID", office_ID);
            List<SCFeesReportDto> dtos = new List<SCFeesReportDto>();
            // Connection, command and reader are declared before the try so the finally block can
            // release whichever of them was actually created.
            IDbConnection conn = null;
            IDbCommand statement = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                statement = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_RECORDS_4_SC_FEES_REPORT);
                // Three parameters are created, one for each placeholder; the names given to them
                // below must match @START_DATE, @END_DATE and @OFFICE_ID in the SQL text.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(statement, 3);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "START_DATE", startDate);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "END_DATE", endDate);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "OFFICE_ID", office_ID);
                _daoImpl.AddRange(statement, parameters);
                rs = statement.ExecuteReader();
                // Each row becomes one DTO; the column names read here must match the aliases in
                // the SELECT, including PREPAY_M for the fee subquery.
                while (rs.Read())
                {
                    SCFeesReportDto dto = new SCFeesReportDto();
                    dto.setAccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    // Fleet number, expiry year and month, and supplement number are read as short
                    // values, while the account number is read as an int.
                    dto.setFltNbr(_daoImpl.getShortValue(rs, "FL_NBR"));
                    dto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                    dto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                    dto.setSuppNbr(_daoImpl.getShortValue(rs, "SUP_NBR"));
                    dto.setPayReceiptDt(_daoImpl.getDateTimeValue(rs, "PAY_RECEIPT_DT"));
                    dto.setPaymentOption(_daoImpl.getStringValue(rs, "PAY_OPTION"));
                    dto.setOfficeId(_daoImpl.getStringValue(rs, "OFFICE_ID"));
                    dto.setDba(_daoImpl.getStringValue(rs, "FL_DBA_NAME"));
                    dto.setRegistrationName(_daoImpl.getStringValue(rs, "REGISTRANT_NAME"));
                    dto.setPrepayM(_daoImpl.getDecimalValue(rs, "PREPAY_M"));
                    dtos.Add(dto);
                }
            }
            catch (Exception e)
            {
                // The log entry includes the input values and the exception, and the rethrown
                // DaoException keeps the original exception as its inner cause.
                logger.fatal("Exception in SupplementDaoSql.FetchRecords4ScFeesReport()-Data[" + SerializationUtil.GiveStringOfParas(inputData) + "] " + e);
                throw new DaoException("Exception @ SupplementDaoSql.FetchRecords4ScFeesReport() @ " + e.Message, e);
            }
            finally
            {
                // The reader is closed first, then the command is disposed and the connection
                // closed, so resources are released in the reverse order of their creation,
                // whether the query succeeded or failed.
                if (rs != null)
                    rs.Close();
                if (statement != null)
                    statement.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting SupplementDaoSql.FetchRecords4ScFeesReport()");
            // The list is converted to an array only after the loop has read every row, so callers
            // receive all the rows or, through the exception, nothing.
            return dtos.ToArray();
        }
    }
}
