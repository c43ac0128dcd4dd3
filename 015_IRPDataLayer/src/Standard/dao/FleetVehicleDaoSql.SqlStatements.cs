/*
 * Holds, as static strings of the partial FleetVehicleDaoSql class, the SQL text for reading,
 * inserting, updating, deleting and counting rows of MCS_IR_FL_VEH, often joined to the
 * supplement, registration, vehicle, fleet, document and audit-selection tables. Each string is
 * built once, when the class's static fields are first initialised, with the transaction schema
 * and, for some, body-style lists or fleet type codes, so later changes to those values are not
 * seen. Every @-named parameter must be supplied by the code that runs a string. Several strings
 * end open, so the runner must append a value list and the closing bracket or quote first.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPDataLayer.Standard.Dao
{
    public partial class FleetVehicleDaoSql : BasicDao, FleetVehicleDao
    {
        /// <summary>
        /// One row per vehicle sequence in a fleet period. The key is account, fleet, expiry year,
        /// expiry month, vehicle and sequence.
        /// </summary>
        private static string SQL_INS_Fl_VEH_TBL = $@"INSERT INTO {SCHEMA_TRANS}.MCS_IR_FL_VEH       
                          (ACCOUNT_NBR,                              
                           FL_EXP_CCYY,                              
                           FL_EXP_MM,                                
                           FL_NBR,                                   
                           LAST_UPD_TS,                              
                           LAST_UPD_USERID,                          
                           REG_ID,                                   
                           SEQ_NBR,                                  
                           VEH_ID,                                   
                           VEH_SRVC_TS,                              
                           VEH_STATUS_IND,OFFICE_ID,WORKSTATION_ID)                           
                    VALUES                                           
                          ( @ACCOUNT_NBR,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@FL_NBR,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@REG_ID,
				@SEQ_NBR,
				@VEH_ID,
				@VEH_SRVC_TS,
				@VEH_STATUS_IND, @OFFICE_ID, @WORKSTATION_ID)";

        /// <summary>
        /// Returns every sequence row of the vehicle in the period, in any order.
        /// </summary>
        private static string SQL_GET_Fl_VEH = $@"SELECT *                       
                    FROM                                            
                           {SCHEMA_TRANS}.MCS_IR_FL_VEH             
                     WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN            
                     AND   FL_NBR = @FL_NBR_IN                      
                     AND   FL_EXP_CCYY = @FL_EXP_CCYY_IN            
                     AND   FL_EXP_MM = @FL_EXP_MM_IN                
                     AND   VEH_ID = @VEH_ID_IN";


        /// <summary>
        /// Count over the full key, sequence included. A result of 0 means the exact row is absent.
        /// </summary>
        private static string SQL_FETCH_FLEET_VEH = $@" SELECT COUNT(*) AS CNT 
                 FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH 
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                     AND FL_NBR = @FL_NBR_IN 
                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                     AND FL_EXP_MM = @FL_EXP_MM_IN 
                     AND VEH_ID = @VEH_ID_IN 
                     AND SEQ_NBR = @SEQ_NBR_IN";


        /// <summary>
        /// Matches every sequence row of the vehicle in the period and gives them all the same
        /// SEQ_NBR and status.
        /// </summary>
        private static string SQL_UPD_Fl_VEH_TBL = $@" UPDATE  {SCHEMA_TRANS}.MCS_IR_FL_VEH                             
                    SET    VEH_STATUS_IND= @VEH_STATUS_IND_IN,                          
                           VEH_SRVC_TS= @VEH_SRVC_TS_IN,                                
                           LAST_UPD_TS= @LAST_UPD_TS_IN,                                
                           LAST_UPD_USERID= @LAST_UPD_USERID_IN,                        
                           REG_ID = @REG_ID_IN,                                         
                           SEQ_NBR= @SEQ_NBR_IN,WORKSTATION_ID= @WORKSTATION_ID                                         
                    WHERE  ACCOUNT_NBR= @ACCOUNT_NBR_IN                                 
                    AND    FL_NBR= @FL_NBR_IN                                           
                    AND    FL_EXP_CCYY= @FL_EXP_CCYY_IN                                
                    AND    FL_EXP_MM= @FL_EXP_MM_IN                                    
                    AND    VEH_ID= @VEH_ID_IN";

        /// <summary>
        /// Changes only the row with the highest SEQ_NBR for the vehicle, so earlier sequences keep
        /// their status. The subquery takes its own copies of the key parameters, and each must be
        /// given the same value as its outer twin, or a different row is matched or nothing is
        /// updated.
        /// </summary>
        private static string SQL_UPD_Fl_SUP_VEH_TBL = $@" UPDATE  {SCHEMA_TRANS}.MCS_IR_FL_VEH 
                SET VEH_STATUS_IND= @VEH_STATUS_IND_IN, VEH_SRVC_TS= @VEH_SRVC_TS_IN,
                LAST_UPD_TS= @LAST_UPD_TS_IN, LAST_UPD_USERID= @LAST_UPD_USERID_IN, REG_ID = @REG_ID_IN 
                WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN
                AND FL_NBR= @FL_NBR_IN 
                AND FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                AND FL_EXP_MM= @FL_EXP_MM_IN 
                AND VEH_ID= @VEH_ID_IN 
                AND SEQ_NBR=
               ( SELECT MAX(SEQ_NBR) 
                FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH 
                WHERE ACCOUNT_NBR= @ACCOUNT_NBR2_IN 
                AND FL_NBR= @FL_NBR2_IN 
                AND FL_EXP_CCYY= @FL_EXP_CCYY2_IN 
                AND FL_EXP_MM= @FL_EXP_MM2_IN 
                AND VEH_ID= @VEH_ID2_IN)";

        /// <summary>
        /// Deletes one sequence row only; other sequences of the vehicle stay.
        /// </summary>
        private static string SQL_DEL_Fl_VEH_TBL = $@" DELETE FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH 
                 WHERE ACCOUNT_NBR= @ACCOUNT_NBR_IN 
                 AND FL_NBR= @FL_NBR_IN 
                 AND FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                 AND FL_EXP_MM= @FL_EXP_MM_IN 
                 AND VEH_ID= @VEH_ID_IN 
                 AND SEQ_NBR= @SEQ_NBR_IN ";

        /// <summary>
        /// Same key as the fleet vehicle lookup and also returns rows of every status.
        /// </summary>
        private static string SQL_FETCH_ACTIVE_VEH6 = $@"SELECT * FROM                                            
                           {SCHEMA_TRANS}.MCS_IR_FL_VEH             
                     WHERE                      
                        ACCOUNT_NBR = @ACCOUNT_NBR_IN             
                     AND   FL_NBR = @FL_NBR_IN                       
                     AND   FL_EXP_CCYY = @FL_EXP_CCYY_IN             
                     AND   FL_EXP_MM = @FL_EXP_MM_IN AND VEH_ID = @VEH_ID_IN ";

        /// <summary>
        /// Only status 'A' rows of one fleet period.
        /// </summary>
        private static string SQL_FETCH_ACTIVE_VEH = $@"SELECT ACCOUNT_NBR,                           
                           FL_EXP_CCYY,                             
                           FL_EXP_MM,                               
                           FL_NBR,                                  
                           LAST_UPD_TS,                             
                           LAST_UPD_USERID,                         
                           REG_ID,                                  
                           SEQ_NBR,                                 
                           VEH_ID,                                  
                           VEH_SRVC_TS,                             
                           VEH_STATUS_IND ,WORKSTATION_ID                          
                    FROM                                            
                           {SCHEMA_TRANS}.MCS_IR_FL_VEH             
                    WHERE  VEH_STATUS_IND ='A'                      
                    AND    ACCOUNT_NBR = @ACCOUNT_NBR_IN             
                    AND    FL_NBR = @FL_NBR_IN                       
                    AND    FL_EXP_CCYY = @FL_EXP_CCYY_IN             
                    AND    FL_EXP_MM = @FL_EXP_MM_IN";

        /// <summary>
        /// Treats CCYY and MM as one ordered period. With 2024 and 6 it returns active rows from
        /// 2024-06 onward and any row in 2025 or later, across all of the account's fleets.
        /// </summary>
        private static string SQL_FETCH_ACTIVE_VEH_FOR_CURRENT_REGISTRATION_PERIOD = $@"SELECT ACCOUNT_NBR,                           
                           FL_EXP_CCYY,                             
                           FL_EXP_MM,                               
                           FL_NBR,                                  
                           LAST_UPD_TS,                             
                           LAST_UPD_USERID,                         
                           REG_ID,                                  
                           SEQ_NBR,                                 
                           VEH_ID,                                  
                           VEH_SRVC_TS,                             
                           VEH_STATUS_IND ,WORKSTATION_ID                          
                    FROM                                            
                           {SCHEMA_TRANS}.MCS_IR_FL_VEH             
                    WHERE  VEH_STATUS_IND ='A'                      
                    AND    ACCOUNT_NBR = @ACCOUNT_NBR_IN
                    AND    (FL_EXP_CCYY > @FL_EXP_CCYY_IN OR (FL_EXP_CCYY = @FL_EXP_CCYY_IN AND FL_EXP_MM >= @FL_EXP_MM_IN))";

        /// <summary>
        /// Has no fleet number filter, so one vehicle can return rows from several fleets of the
        /// account.
        /// </summary>
        private static string SQL_GET_VEH = $@"SELECT ACCOUNT_NBR,                          
                           FL_EXP_CCYY,                            
                           FL_EXP_MM,                              
                           FL_NBR,                                 
                           LAST_UPD_TS,                            
                           LAST_UPD_USERID,                        
                           REG_ID,                                 
                           SEQ_NBR,                                
                           VEH_ID,                                 
                           VEH_SRVC_TS,                            
                           VEH_STATUS_IND,WORKSTATION_ID                          
                    FROM                                           
                           {SCHEMA_TRANS}.MCS_IR_FL_VEH            
                    WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN           
                    AND    FL_EXP_CCYY = @FL_EXP_CCYY_IN           
                    AND    FL_EXP_MM = @FL_EXP_MM_IN       
                    AND    VEH_ID = @VEH_ID_IN";

        private static string SQL_FETCH_ACTIVE_VEH1 ="SELECT A.ACCOUNT_NBR,                           \r\n"+
                        "           A.FL_EXP_CCYY,                             \r\n"+
                        "           A.FL_EXP_MM,                               \r\n"+
                        "           A.FL_NBR,                                  \r\n"+
                        "           A.LAST_UPD_TS,                             \r\n"+
                        "           A.LAST_UPD_USERID,                         \r\n"+
                        "           A.REG_ID,                                  \r\n"+
                        "           A.SEQ_NBR,                                 \r\n"+
                        "           A.VEH_ID,                                  \r\n"+
                        "           A.VEH_SRVC_TS,                             \r\n" +
                        "           A.VEH_STATUS_IND ,WORKSTATION_ID                          \r\n"+
                        "    FROM                                              \r\n"+
                        "           "+ SCHEMA_TRANS + ".MCS_IR_FL_VEH  A            \r\n"+
                        "     WHERE  A.VEH_STATUS_IND ='A'                     \r\n"+
                        "     AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN               \r\n"+
                        "     AND A.FL_NBR = @FL_NBR_IN                         \r\n"+
                        "     AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN               \r\n"+
                        "     AND A.FL_EXP_MM = @FL_EXP_MM_IN                   \r\n"+
                        "     AND A.VEH_ID NOT IN                              \r\n"+
                        "    ( SELECT B.VEH_ID                                 \r\n"+
                        "     FROM "+ SCHEMA_TRANS + ".MCS_IR_VEH_SUP B             \r\n"+
                        "     WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR              \r\n"+
                        "     AND B.FL_NBR = A.FL_NBR                          \r\n"+
                        "     AND B.FL_EXP_CCYY = A.FL_EXP_CCYY                \r\n"+
                        "     AND B.FL_EXP_MM=A.FL_EXP_MM                      \r\n"+
                        "     AND B.SUP_NBR= @SUP_NBR_IN)";

        /// <summary>
        /// Applies the same active-row and supplement exclusion as the query above, but also joins
        /// MCS_IR_REG on REG_ID. SELECT * therefore returns the columns of both tables, so REG_ID
        /// appears twice. The text ends open at "not in( ". The runner must append a quoted,
        /// comma-separated list of registration status codes to exclude and then ")". Until that is
        /// done, the statement is not valid SQL.
        /// </summary>
        private static string SQL_FETCH_ACTIVE_VEH_NEW = $@" SELECT * 
                FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH A ,{SCHEMA_TRANS}.MCS_IR_REG R
                WHERE  A.VEH_STATUS_IND ='A' 
                    AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                    AND A.FL_NBR = @FL_NBR_IN 
                    AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                    AND A.FL_EXP_MM = @FL_EXP_MM_IN 
                    AND A.REG_ID=R.REG_ID 
                    AND A.VEH_ID NOT IN
                                 ( SELECT B.VEH_ID 
                                   FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP B 
                                   WHERE B.ACCOUNT_NBR = A.ACCOUNT_NBR 
                                       AND B.FL_NBR = A.FL_NBR 
                                       AND B.FL_EXP_CCYY = A.FL_EXP_CCYY 
                                       AND B.FL_EXP_MM=A.FL_EXP_MM 
                                       AND B.SUP_NBR= @SUP_NBR_IN) AND R.REG_STATUS_CD not in( ";


        /// <summary>
        /// Ends open at "VEH_ID IN(", so the caller appends the vehicle id list and ")". An empty
        /// list leaves invalid SQL.
        /// </summary>
        public static string GET_ACTIVE_VEH_DUP_PLATE = $@"SELECT ACCOUNT_NBR,                           
                            FL_EXP_CCYY,                             
                            FL_EXP_MM,                               
                            FL_NBR,                                  
                            LAST_UPD_TS,                             
                            LAST_UPD_USERID,                         
                            REG_ID,                                  
                            SEQ_NBR,                                 
                            VEH_ID,                                  
                            VEH_SRVC_TS,                             
                            VEH_STATUS_IND ,WORKSTATION_ID                          
                     FROM                                            
                            {SCHEMA_TRANS}.MCS_IR_FL_VEH             
                      WHERE VEH_STATUS_IND ='A' AND                  
                     	     ACCOUNT_NBR = @ACCOUNT_NBR_IN and        
                     	     FL_NBR = @FL_NBR_IN and                  
                     	     FL_EXP_CCYY = @FL_EXP_CCYY_IN AND        
                     	     FL_EXP_MM = @FL_EXP_MM_IN AND            
                     	     VEH_ID IN(";

        /// <summary>
        /// Ends inside a quoted literal, so the caller appends the service type code and the
        /// closing quote.
        /// </summary>
        private static string SQL_FETCH_ACTIVE_VEH2 = $@"SELECT     A.VEH_ID AS VEH_ID,                                          
                                  B.REG_ID AS REG_ID,                                
                                  A.SEQ_NBR AS SEQ_NBR                               
                       FROM       {SCHEMA_TRANS}.MCS_IR_VEH_SUP A,                   
                                  {SCHEMA_TRANS}.MCS_IR_REG B                        
                       WHERE      A.REG_ID=B.REG_ID                                  
                       AND        A.ACCOUNT_NBR= @ACCOUNT_NBR_IN                      
                       AND        A.FL_NBR = @FL_NBR_IN                               
                       AND        A.FL_EXP_CCYY= @FL_EXP_CCYY_IN                      
                       AND        A.FL_EXP_MM= @FL_EXP_MM_IN                          
                       AND        A.SRVC_TYPE_IND ='";

        /// <summary>
        /// Limited to 'RWC' service rows of one vehicle.
        /// </summary>
        private static string SQL_FETCH_ACTIVE_VEH3 = $@"SELECT A.VEH_ID AS VEH_ID,                                        
                                 B.REG_ID AS REG_ID,                                          
                                 A.SEQ_NBR AS SEQ_NBR                                         
                      FROM       {SCHEMA_TRANS}.MCS_IR_VEH_SUP A,                             
                                 {SCHEMA_TRANS}.MCS_IR_REG B                                  
                      WHERE      A.REG_ID=B.REG_ID                                            
                      AND        A.ACCOUNT_NBR= @ACCOUNT_NBR_IN                                
                      AND        A.FL_NBR = @FL_NBR_IN                                         
                      AND        A.FL_EXP_CCYY= @FL_EXP_CCYY_IN                                
                      AND        A.FL_EXP_MM= @FL_EXP_MM_IN                                    
                      AND        A.VEH_ID= @VEH_ID_IN                                          
                      AND        A.SRVC_TYPE_IND ='RWC'";

        private static string SQL_FETCH_ACTIVE_VEH4 = $@" SELECT A.VEH_ID AS VEH_ID,B.REG_ID AS REG_ID,A.SEQ_NBR AS SEQ_NBR 
                   FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH A ,{SCHEMA_TRANS}.MCS_IR_VEH_SUP B 
                   WHERE A.ACCOUNT_NBR=B.ACCOUNT_NBR 
                       AND A.FL_EXP_CCYY=B.FL_EXP_CCYY 
                       AND A.FL_NBR=B.FL_NBR 
                       AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                       AND A.FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                       AND A.VEH_STATUS_IND='A' 
                       AND A.FL_NBR NOT IN 
                                      ( SELECT FL_NBR 
                                      FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP 
                                      WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR2_IN 
                                         AND FL_EXP_CCYY= @FL_EXP_CCYY2_IN) ";

        /// <summary>
        /// Ends open at "not in ( ", so the caller appends the excluded registration statuses and
        /// ")". The supplement subquery uses its own "2" parameters, which must match the outer key
        /// values.
        /// </summary>
        private static string SQL_FETCH_ACTIVE_VEH5 = $@" SELECT A.VEH_ID ,A.REG_ID ,A.SEQ_NBR 
                 FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH A ,  {SCHEMA_TRANS}.MCS_IR_REG R
                 WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                       AND A.FL_NBR = @FL_NBR_IN 
                       AND A.FL_EXP_CCYY= @FL_EXP_CCYY_IN 
                       AND A.FL_EXP_MM= @FL_EXP_MM_IN 
                       AND A.VEH_STATUS_IND='A'
                       AND A.REG_ID=R.REG_ID 
                       AND A.VEH_ID NOT IN 
                                      ( SELECT B.VEH_ID 
                                          FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP B 
                                          WHERE B.ACCOUNT_NBR = @ACCOUNT_NBR2_IN 
                                              AND B.FL_NBR = @FL_NBR2_IN 
                                              AND B.FL_EXP_CCYY= @FL_EXP_CCYY2_IN 
                                              AND B.FL_EXP_MM= @FL_EXP_MM2_IN 
                                              AND B.SUP_NBR= @SUP_NBR2_IN ) AND R.REG_STATUS_CD not in ( ";

        /// <summary>
        /// Finds active vehicles of the period that carry the given unit number, to detect a unit
        /// number that is already taken.
        /// </summary>
        private static string SQL_FL_VEH = $@"SELECT A.VEH_ID ,B.UNIT_NBR ,B.REG_ID
             FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH A ,{SCHEMA_TRANS}.MCS_IR_REG B
             WHERE A.REG_ID = B.REG_ID 
             And A.ACCOUNT_NBR = @ACCOUNT_NBR_IN
             And A.FL_NBR = @FL_NBR_IN
             And A.FL_EXP_CCYY = @FL_EXP_CCYY_IN
             And A.FL_EXP_MM = @FL_EXP_MM_IN 
             and A.VEH_STATUS_IND ='A'
             AND B.UNIT_NBR = @UNIT_NBR_IN ";

        /// <summary>
        /// Returns rows of every status, unlike the active fetches.
        /// </summary>
        private static string SQL_GET_Fl_VEH_FOR_AUDIT_REPORT = $@"SELECT ACCOUNT_NBR,
                                               FL_EXP_CCYY,                              
                                               FL_EXP_MM,                                
                                               FL_NBR,                                   
                                               LAST_UPD_TS,                              
                                               LAST_UPD_USERID,                          
                                               REG_ID,                                   
                                               SEQ_NBR,                                  
                                               VEH_ID,                                   
                                               VEH_SRVC_TS,                              
                                               VEH_STATUS_IND   ,WORKSTATION_ID                         
                                FROM                                                     
                                               {SCHEMA_TRANS}.MCS_IR_FL_VEH              
                                WHERE          ACCOUNT_NBR = @ACCOUNT_NBR_IN             
                                AND            FL_NBR = @FL_NBR_IN                       
                                AND            FL_EXP_CCYY = @FL_EXP_CCYY_IN             
                                AND            FL_EXP_MM = @FL_EXP_MM_IN";

        public static string GET_ACTIVE_VEHICLES = $@" WITH ALLVEHDATA AS(SELECT A.VEH_ID,B.SEQ_NBR,B.VIN_ID,C.UNIT_NBR,C.PLATE_NBR,C.REG_ID, 
                                                                     ROW_NUMBER() OVER(order by A.VEH_ID ASC)  AS RN 
                                             FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH A, 
                                              {SCHEMA_TRANS}.MCS_IR_VEH B, {SCHEMA_TRANS}.MCS_IR_REG C 
                                             WHERE  A.VEH_ID           = B.VEH_ID  
                                             AND A.SEQ_NBR          = B.SEQ_NBR
                                             AND A.REG_ID           = C.REG_ID 
                                             AND A.ACCOUNT_NBR 	   = @ACCOUNT_NBR 
                                             AND A.FL_NBR           = @FL_NBR 
                                             AND A.FL_EXP_CCYY      = @FL_EXP_CCYY  
                                             AND A.FL_EXP_MM        = @FL_EXP_MM  
                                             AND C.PLATE_NBR LIKE @PLATE_NBR 
                                             AND C.UNIT_NBR LIKE @UNIT_NBR 
                                             AND B.VIN_ID   LIKE @VIN_ID 
                                             AND C.PLATE_NBR != ' '  
                                             AND A.VEH_STATUS_IND ='A' 
                                             AND A.VEH_ID  IN ( 
                                                     SELECT D.VEH_ID FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP D 
                                                 WHERE D.ACCOUNT_NBR 	 = @ACCOUNT_NBR 
                                                     AND	D.FL_NBR     	 = @FL_NBR 
                                                     AND  D.FL_EXP_CCYY     = @FL_EXP_CCYY 
                                                     AND  D.FL_EXP_MM       = @FL_EXP_MM 
                                                     AND  (D.SUP_NBR     	 = ( SELECT MAX(E.SUP_NBR ) FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP E 
                                                 WHERE E.ACCOUNT_NBR 	 = @ACCOUNT_NBR 
                                                     AND	E.FL_NBR     	 = @FL_NBR 
                                                     AND  E.FL_EXP_CCYY     = @FL_EXP_CCYY 
                                                     AND  E.FL_EXP_MM       = @FL_EXP_MM 
                                                     AND  E.SUP_NBR     	 <= @SUP_NBR AND D.VEH_ID=E.VEH_ID ) 
                                                     AND   D.PERSONALIZED_F  ='N')) ) 
                              SELECT RN, VEH_ID,SEQ_NBR,VIN_ID,UNIT_NBR,PLATE_NBR,REG_ID 
                              FROM ALLVEHDATA WHERE RN BETWEEN @Startindex   AND @Endindex ";

        /// <summary>
        /// Same filters as the paged query but returns every row, ordered by unit number, with the
        /// temporary-authority flags from the chosen supplement row. The MCS_IR_FL join only
        /// requires that the fleet row exists.
        /// </summary>
        public static string GET_ALL_ACTIVE_VEHICLES_FOR_DUPLICATE_PLATE = $@"SELECT A.VEH_ID,B.SEQ_NBR,B.VIN_ID,C.UNIT_NBR,C.PLATE_NBR,C.REG_ID,C.TRL_LST_FEE_CCYY
                                                                            ,D.TMP_AUTH_F,D.TEMP_AUTH_FEE_OVERRIDE_F 
                                                                          FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH A, 
                                                     {SCHEMA_TRANS}.MCS_IR_VEH B, {SCHEMA_TRANS}.MCS_IR_REG C, {SCHEMA_TRANS}.MCS_IR_VEH_SUP D , {SCHEMA_TRANS}.MCS_IR_FL F
                                                   WHERE  A.VEH_ID           = B.VEH_ID  
                                                     AND A.SEQ_NBR          = B.SEQ_NBR
                                                   AND A.REG_ID           = C.REG_ID 
                                                   AND A.ACCOUNT_NBR 	   = @ACCOUNT_NBR
                                                   AND A.FL_NBR           = @FL_NBR 
                                                   AND A.FL_EXP_CCYY      = @FL_EXP_CCYY  
                                                   AND A.FL_EXP_MM        = @FL_EXP_MM  
                                                   AND F.ACCOUNT_NBR = A.ACCOUNT_NBR
                                                   AND F.FL_NBR = A.FL_NBR
                                                   AND F.FL_EXP_CCYY = A.FL_EXP_CCYY
                                                   AND F.FL_EXP_MM = A.FL_EXP_MM
                                                   AND C.PLATE_NBR LIKE @PLATE_NBR 
                                                   AND C.UNIT_NBR LIKE @UNIT_NBR 
                                                   AND B.VIN_ID   LIKE @VIN_ID  
                                                   AND C.PLATE_NBR != ' ' AND A.VEH_STATUS_IND ='A' 
                                                   AND A.VEH_ID  = D.VEH_ID 
                                                           AND D.ACCOUNT_NBR 	 = @ACCOUNT_NBR 
                                                           AND	D.FL_NBR     	 = @FL_NBR 
                                                           AND  D.FL_EXP_CCYY     = @FL_EXP_CCYY 
                                                           AND  D.FL_EXP_MM       = @FL_EXP_MM 
                                                           AND  (D.SUP_NBR     	 = ( SELECT MAX(E.SUP_NBR ) FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP E 
                                                       WHERE E.ACCOUNT_NBR 	 = @ACCOUNT_NBR 
                                                           AND	E.FL_NBR     	 = @FL_NBR 
                                                           AND  E.FL_EXP_CCYY     = @FL_EXP_CCYY 
                                                           AND  E.FL_EXP_MM       = @FL_EXP_MM 
                                                           AND  E.SUP_NBR     	 <= @SUP_NBR AND D.VEH_ID=E.VEH_ID ) 
                                                           )  order by C.UNIT_NBR ASC ";


        /// <summary>
        /// Like the duplicate-plate list, but it also drops registrations whose sticker number is a
        /// single blank.
        /// </summary>
        public static string GET_ALL_ACTIVE_VEHICLES_FOR_DUPLICATE_STICKER = $@"SELECT A.VEH_ID,B.SEQ_NBR,B.VIN_ID,C.UNIT_NBR,C.PLATE_NBR,C.REG_ID 
                                                                   FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH A, 
                                              {SCHEMA_TRANS}.MCS_IR_VEH B, {SCHEMA_TRANS}.MCS_IR_REG C 
                                            WHERE  A.VEH_ID           = B.VEH_ID  
                                              AND A.SEQ_NBR          = B.SEQ_NBR
                                            AND A.REG_ID           = C.REG_ID 
                                            AND A.ACCOUNT_NBR 	   = @ACCOUNT_NBR 
                                            AND A.FL_NBR           = @FL_NBR 
                                            AND A.FL_EXP_CCYY      = @FL_EXP_CCYY  
                                            AND A.FL_EXP_MM        = @FL_EXP_MM  
                                            AND C.PLATE_NBR LIKE @PLATE_NBR 
                                            AND C.UNIT_NBR LIKE @UNIT_NBR 
                                            AND B.VIN_ID   LIKE @VIN_ID  
                                            AND C.PLATE_NBR != ' '  
                                            AND C.STKR_NBR != ' '  
                                            AND A.VEH_STATUS_IND ='A' 
                                            AND A.VEH_ID  IN ( 
                                                    SELECT D.VEH_ID FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP D 
                                                WHERE D.ACCOUNT_NBR 	 = @ACCOUNT_NBR 
                                                    AND	D.FL_NBR     	 = @FL_NBR 
                                                    AND  D.FL_EXP_CCYY     = @FL_EXP_CCYY 
                                                    AND  D.FL_EXP_MM       = @FL_EXP_MM 
                                                    AND  (D.SUP_NBR     	 = ( SELECT MAX(E.SUP_NBR ) FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP E 
                                                WHERE E.ACCOUNT_NBR 	 = @ACCOUNT_NBR 
                                                    AND	E.FL_NBR     	 = @FL_NBR 
                                                    AND  E.FL_EXP_CCYY     = @FL_EXP_CCYY 
                                                    AND  E.FL_EXP_MM       = @FL_EXP_MM 
                                                    AND  E.SUP_NBR     	 <= @SUP_NBR AND D.VEH_ID=E.VEH_ID ) 
                                                    ))  order by A.VEH_ID ASC ";

        /// <summary>
        /// CONVERT to INT makes county codes compare by number, so '007' matches 7. A non-numeric
        /// CNTY_CD makes the whole query fail. Only physical addresses, type 'P', are joined.
        /// </summary>
        private static string SQL_FETCH_ACCOUNT_PER_COUNTY = $@" SELECT  DISTINCT FV.ACCOUNT_NBR, FV.FL_NBR, FV.FL_EXP_CCYY FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH FV,
{SCHEMA_TRANS}.MCS_FL_ADDR A WHERE 
     FV.ACCOUNT_NBR =A.ACCOUNT_NBR AND FV.FL_EXP_CCYY= @FL_EXP_CCYY AND FV.VEH_STATUS_IND='A' AND 
     CONVERT(INT,A.CNTY_CD) = @CNTY_CD AND A.ADDR_TYPE_ind ='P'  ORDER BY FV.ACCOUNT_NBR ";


        /// <summary>
        /// The body-style list is built into the text once, when the class is first used. A change
        /// to PowerUnitFleetBodyTypes after that is not seen. Counts only active rows whose vehicle
        /// sequence matches MCS_IR_VEH.
        /// </summary>
        private static string SQL_FETCH_POWERUNITS_COUNT = $@"SELECT COUNT(*) AS CNT FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH F, {SCHEMA_TRANS}.MCS_IR_VEH V 
                        WHERE (F.ACCOUNT_NBR = @ACCOUNT_NBR) AND (F.FL_NBR = @FL_NBR) AND (F.FL_EXP_CCYY = @FL_EXP_CCYY)  
                        AND (F.FL_EXP_MM = @FL_EXP_MM)
                        AND  F.VEH_ID=V.VEH_ID AND F.SEQ_NBR=V.SEQ_NBR AND (F.VEH_STATUS_IND = 'A')
                        AND V.BODY_STYLE_IND IN ( {StringUtil.getCommaSeparatedStringFromArray(PowerUnitFleetBodyTypes.ToArray())})";

        /// <summary>
        /// Built like the power-unit count but uses TrailerFleetBodyTypes, fixed when the class is
        /// first used.
        /// </summary>
        private static string SQL_FETCH_TRAILERUNITS_COUNT = $@"SELECT COUNT(*) AS CNT FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH F, {SCHEMA_TRANS}.MCS_IR_VEH V 
                WHERE (F.ACCOUNT_NBR = @ACCOUNT_NBR) AND (F.FL_NBR = @FL_NBR) AND (F.FL_EXP_CCYY = @FL_EXP_CCYY) 
                AND (F.FL_EXP_MM = @FL_EXP_MM) 
                AND  F.VEH_ID=V.VEH_ID AND F.SEQ_NBR=V.SEQ_NBR AND (F.VEH_STATUS_IND = 'A')
                AND V.BODY_STYLE_IND  IN ( {StringUtil.getCommaSeparatedStringFromArray(TrailerFleetBodyTypes.ToArray()) })";

        /// <summary>
        /// Query to fetch the fleet vehicle with the given VIN in the given account and fleet
        /// </summary>
        private static string FETCH_FLTVEH_FOR_VIN = $@" SELECT 
                A.ACCOUNT_NBR,
                A.FL_EXP_CCYY,
                A.FL_EXP_MM,
                A.FL_NBR,
                A.LAST_UPD_TS,
                A.LAST_UPD_USERID,
                A.REG_ID,
                A.SEQ_NBR,
                A.VEH_ID,
                A.VEH_SRVC_TS,
                A.VEH_STATUS_IND,
                A.OFFICE_ID,A.WORKSTATION_ID
                FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH A, {SCHEMA_TRANS}.MCS_IR_VEH B 
                WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR 
                    AND A.FL_NBR = @FL_NBR 
                    AND A.FL_EXP_CCYY = @FL_EXP_CCYY 
                    AND A.FL_EXP_MM = @FL_EXP_MM 
                    AND A.VEH_ID=B.VEH_ID AND A.SEQ_NBR=B.SEQ_NBR AND B.VIN_ID= @VIN_ID ";

        /// <summary>
        /// Query to fetch the deleted vehicle details of a supplement with the latest document statuses
        /// </summary>
        private static readonly string FETCH_DEL_VEH_FOR_RWC = $@"Select A.PLATE_RETURN_F, A.CAB_CARD_RETURN_F, A.DEL_REASON_IND, A.DELETE_DT, 
                                                                 A.MCS_COMMENT, B.VIN_ID, C.UNIT_NBR, C.PLATE_NBR, A.VEH_ID, A.SEQ_NBR, C.USDOT_NBR ,A.REFUND_IND, A.NON_USE_F, A.PLATE_RETURN_DT, A.BASE_JUR_CREDIT_WAIVE_F
                                                                            , ( SELECT TOP 1 DOC_STAT_IND FROM 
                                                                                {SCHEMA_TRANS}.MCS_DOCUMENT D,
                                                                                 {SCHEMA_TRANS}.MCS_DOCUMENT_REL_IRP MD
                                                                          WHERE  D.DOC_NBR = MD.DOC_NBR
                                                                                 AND MD.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                                                 AND MD.FL_NBR = @FL_NBR_IN 
                                                                                 AND MD.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                                                 AND MD.FL_EXP_MM = @FL_EXP_MM_IN
                                                                                 AND MD.SUP_NBR = @SUP_NBR_IN 
                                                                                 AND MD.VEH_ID = A.VEH_ID
                                                                                 AND MD.DOC_TYPE ='BOS' ORDER BY MD.DOC_NBR DESC) AS BOS,
                                                                         ( SELECT TOP 1 DOC_STAT_IND FROM 
                                                                             {SCHEMA_TRANS}.MCS_DOCUMENT D,
                                                                                 {SCHEMA_TRANS}.MCS_DOCUMENT_REL_IRP MD
                                                                          WHERE  D.DOC_NBR = MD.DOC_NBR
                                                                                 AND MD.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                                                 AND MD.FL_NBR = @FL_NBR_IN 
                                                                                 AND MD.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                                                 AND MD.FL_EXP_MM = @FL_EXP_MM_IN
                                                                                 AND MD.SUP_NBR = @SUP_NBR_IN 
                                                                                 AND MD.VEH_ID = A.VEH_ID
                                                                                 AND MD.DOC_TYPE = 'REG'
                                                                                 ORDER BY MD.DOC_NBR DESC) AS REG,
                                                                         ( SELECT TOP 1 DOC_STAT_IND FROM 
                                                                             {SCHEMA_TRANS}.MCS_DOCUMENT D,
                                                                                 {SCHEMA_TRANS}.MCS_DOCUMENT_REL_IRP MD
                                                                          WHERE  D.DOC_NBR = MD.DOC_NBR
                                                                                 AND MD.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                                                 AND MD.FL_NBR = @FL_NBR_IN 
                                                                                 AND MD.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                                                 AND MD.FL_EXP_MM = @FL_EXP_MM_IN
                                                                                 AND MD.SUP_NBR = @SUP_NBR_IN 
                                                                                 AND MD.VEH_ID = A.VEH_ID
                                                                                 AND MD.DOC_TYPE = 'POS'
                                                                                 ORDER BY MD.DOC_NBR DESC) AS POS,
                                                                         ( SELECT TOP 1 DOC_STAT_IND FROM 
                                                                             {SCHEMA_TRANS}.MCS_DOCUMENT D,
                                                                                 {SCHEMA_TRANS}.MCS_DOCUMENT_REL_IRP MD
                                                                          WHERE  D.DOC_NBR = MD.DOC_NBR
                                                                                 AND MD.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                                                 AND MD.FL_NBR = @FL_NBR_IN 
                                                                                 AND MD.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                                                 AND MD.FL_EXP_MM = @FL_EXP_MM_IN
                                                                                 AND MD.SUP_NBR = @SUP_NBR_IN 
                                                                                 AND MD.VEH_ID = A.VEH_ID
                                                                                 AND MD.DOC_TYPE = 'POT'
                                                                                 ORDER BY MD.DOC_NBR DESC) AS POT,
                                                                         ( SELECT TOP 1 DOC_STAT_IND FROM 
                                                                             {SCHEMA_TRANS}.MCS_DOCUMENT D,
                                                                                 {SCHEMA_TRANS}.MCS_DOCUMENT_REL_IRP MD
                                                                          WHERE  D.DOC_NBR = MD.DOC_NBR
                                                                                 AND MD.ACCOUNT_NBR = @ACCOUNT_NBR_IN
                                                                                 AND MD.FL_NBR = @FL_NBR_IN 
                                                                                 AND MD.FL_EXP_CCYY = @FL_EXP_CCYY_IN
                                                                                 AND MD.FL_EXP_MM = @FL_EXP_MM_IN
                                                                                 AND MD.SUP_NBR = @SUP_NBR_IN 
                                                                                 AND MD.VEH_ID = A.VEH_ID
                                                                                 AND MD.DOC_TYPE = 'TRL'
                                                                                 ORDER BY MD.DOC_NBR DESC) AS TRL
                                                                 from {SCHEMA_TRANS}.MCS_IR_VEH_SUP A, {SCHEMA_TRANS}.MCS_IR_VEH B, {SCHEMA_TRANS}.MCS_IR_REG C 
                                                                 WHERE A.VEH_ID = B.VEH_ID 
                                                                 AND A.SEQ_NBR = B.SEQ_NBR 
                                                                 AND A.REG_ID = C.REG_ID 
                                                                 AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN 
                                                                 AND A.FL_NBR = @FL_NBR_IN 
                                                                 AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN 
                                                                 AND A.FL_EXP_MM = @FL_EXP_MM_IN 
                                                                 AND A.SUP_NBR = @SUP_NBR_IN ";
        /// <summary>
        ///QUERY FOR  Get power units
        /// </summary>
        private static string GET_TOT_POWERUNITS = $@"SELECT COUNT(*) FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH FV,{SCHEMA_TRANS}. MCS_IR_FL F,{SCHEMA_TRANS}.MCS_IR_VEH V, {SCHEMA_TRANS}.MCS_IR_SUP FS
          WHERE  FV.ACCOUNT_NBR = F.ACCOUNT_NBR
       AND FV.FL_NBR = F.FL_NBR
       AND FV.FL_EXP_CCYY = F.FL_EXP_CCYY
       AND FV.FL_EXP_MM = F.FL_EXP_MM
       AND FV.VEH_ID = V.VEH_ID
       AND FV.SEQ_NBR = V.SEQ_NBR
       AND F.ACCOUNT_NBR = FS.ACCOUNT_NBR
       AND F.FL_NBR = FS.FL_NBR
       AND F.FL_EXP_CCYY = FS.FL_EXP_CCYY
       AND F.FL_EXP_MM = FS.FL_EXP_MM
       AND FS.SUP_NBR = 0
       AND V.BODY_STYLE_IND IN ({StringUtil.getCommaSeparatedStringFromArray(PowerUnitFleetBodyTypes.ToArray())})
       AND YEAR(F.FL_EFF_DT) = @RUN_YEAR
       AND FS.SUP_STAT_IND IN ( 'P', 'C', 'R' )
       AND FV.VEH_STATUS_IND = 'A'
       AND  f.FL_CARRIER_TYPE_IND not in ('{FleetTypes.Trailer}')";

        /// <summary>
        /// Total active vehicles for an account's fleet
        /// </summary>
        private static string TPU_FOR_ACC_BY_COUNTY = $@"SELECT COUNT(*) as NoOfVeh FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH FV,{SCHEMA_TRANS}.MCS_IR_VEH V 
          WHERE FV.VEH_ID = V.VEH_ID
          AND FV.SEQ_NBR = V.SEQ_NBR
          AND FV.ACCOUNT_NBR= @ACCOUNT_NBR
          AND FV.FL_NBR= @FL_NBR
          AND FV.FL_EXP_CCYY= @FL_EXP_CCYY
          AND FV.FL_EXP_MM= @FL_EXP_MM
          AND FV.VEH_STATUS_IND='A'";

        /// <summary>
        /// Query to get fleet vehicle details for the audit report based on the account, fleet number
        /// and a range of registration years
        /// </summary>
        private static string GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT = $@"SELECT A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_MM, A.FL_EXP_CCYY, A.VEH_ID, A.VEH_SUP_EFF_DT, B.UNIT_NBR FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP A, {SCHEMA_TRANS}.MCS_IR_REG B WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR AND A.FL_NBR = @FL_NBR AND A.FL_EXP_MM = @FL_EXP_MM AND A.FL_EXP_CCYY >= @FL_EXP_CCYY1 AND A.FL_EXP_CCYY <= @FL_EXP_CCYY2 AND A.SRVC_TYPE_IND IN ('RWC','AVE','AXT','RNC','AFL','AAC','AFT') AND A.REG_ID = B.REG_ID ORDER BY FL_EXP_CCYY, UNIT_NBR ASC";
        private static string GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT_new = $@"SELECT TOP (@COUNT) A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_MM, A.FL_EXP_CCYY, A.VEH_ID, A.VEH_SUP_EFF_DT, B.UNIT_NBR ,B.USDOT_NBR , c.MAX_GROSS_WGT_LBS , v.VIN_ID,
v.MODEL_CCYY,v.BODY_STYLE_IND,v.MODEL_MAKE_IND , v.FUEL_TYPE_IND ,
 (SELECT VEH_SUP_EFF_DT 
               FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP VS 
           WHERE VS.ACCOUNT_NBR = A.ACCOUNT_NBR
                 AND VS.FL_NBR = A.FL_NBR 
                 AND VS.FL_EXP_CCYY = A.FL_EXP_CCYY 
                 AND VS.FL_EXP_MM = A.FL_EXP_MM 
                 AND VS.VEH_ID=A.VEH_ID 
                 and VS.SUP_NBR = (SELECT MAX(A.SUP_NBR) FROM {SCHEMA_TRANS}.MCS_IR_VEH_SUP A, {SCHEMA_TRANS}.MCS_IR_SUP B 
                       WHERE A.ACCOUNT_NBR=B.ACCOUNT_NBR 
                       AND A.FL_NBR=B.FL_NBR 
                       AND A.FL_EXP_CCYY=B.FL_EXP_CCYY 
                       AND A.FL_EXP_MM=B.FL_EXP_MM 
                       AND A.SUP_NBR=B.SUP_NBR 
                       AND A.ACCOUNT_NBR=VS.ACCOUNT_NBR 
                       AND A.FL_NBR=VS.FL_NBR 
                       AND A.FL_EXP_CCYY=VS.FL_EXP_CCYY 
                       AND A.FL_EXP_MM=VS.FL_EXP_MM 
                       AND A.VEH_ID=VS.VEH_ID 
                       AND A.SRVC_TYPE_IND IN ('AVE','RWC','AAC','AFL','RNC','AXT','VCT','AFT') 
                       AND B.SUP_STAT_IND NOT IN ('O'))) added_date,
(SELECT VEH_SUP_EFF_DT
            FROM   {SCHEMA_TRANS}.MCS_IR_VEH_SUP
            WHERE  ACCOUNT_NBR = A.ACCOUNT_NBR
                   AND FL_NBR =  A.FL_NBR
                   AND FL_EXP_CCYY =  A.FL_EXP_CCYY
                   AND FL_EXP_MM = A.FL_EXP_MM
                   AND VEH_ID = A.VEH_ID
                   AND SRVC_TYPE_IND = 'DEV' ) delete_date
      FROM   {SCHEMA_TRANS}.MCS_IR_VEH_SUP A, 
             {SCHEMA_TRANS}.MCS_IR_REG B ,
                 {SCHEMA_TRANS}.MCS_IR_WGT_GROUP c,
                 {SCHEMA_TRANS}.MCS_IR_VEH v
     WHERE A.ACCOUNT_NBR = @ACCOUNT_NBR 
          AND A.FL_NBR = @FL_NBR 
          AND A.FL_EXP_MM = @FL_EXP_MM 
          AND A.FL_EXP_CCYY >= @FL_EXP_CCYY1 
          AND A.FL_EXP_CCYY <= @FL_EXP_CCYY2 
          AND A.SRVC_TYPE_IND IN ('RWC','AVE','AXT','RNC','AFL','AAC','AFT') 
          AND A.REG_ID = B.REG_ID
          AND A.ACCOUNT_NBR = C.ACCOUNT_NBR
          AND A.FL_NBR = C.FL_NBR
          AND B.WGT_GROUP_NBR = C.WGT_GROUP_NBR
          AND A.VEH_ID = v.VEH_ID
          AND A.SEQ_NBR = v.SEQ_NBR          
          ORDER BY FL_EXP_CCYY, UNIT_NBR ASC";
        private static string GET_FL_VEH_DETAILS_FOR_AUDIT_REPORT_new2 = $@"SELECT TOP (@COUNT) A.ACCOUNT_NBR,
       A.FL_NBR,
       A.FL_EXP_MM,
       A.FL_EXP_CCYY,
       A.VEH_ID,
       A.VEH_SUP_EFF_DT,
       B.UNIT_NBR,
       B.USDOT_NBR,
       c.MAX_GROSS_WGT_LBS,
       v.VIN_ID,
       v.MODEL_CCYY,
       v.BODY_STYLE_IND,
       v.MODEL_MAKE_IND,
       v.FUEL_TYPE_IND,
       (SELECT VEH_SUP_EFF_DT
        FROM   {SCHEMA_TRANS}.MCS_IR_VEH_SUP VS
        WHERE  VS.ACCOUNT_NBR = A.ACCOUNT_NBR
               AND VS.FL_NBR = A.FL_NBR
               AND VS.FL_EXP_CCYY = A.FL_EXP_CCYY
               AND VS.FL_EXP_MM = A.FL_EXP_MM
               AND VS.VEH_ID = A.VEH_ID
               AND VS.SUP_NBR = (SELECT Max(A.SUP_NBR)
                                 FROM   {SCHEMA_TRANS}.MCS_IR_VEH_SUP A,
                                        {SCHEMA_TRANS}.MCS_IR_SUP B
                                 WHERE  A.ACCOUNT_NBR = B.ACCOUNT_NBR
                                        AND A.FL_NBR = B.FL_NBR
                                        AND A.FL_EXP_CCYY = B.FL_EXP_CCYY
                                        AND A.FL_EXP_MM = B.FL_EXP_MM
                                        AND A.SUP_NBR = B.SUP_NBR
                                        AND A.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                        AND A.FL_NBR = VS.FL_NBR
                                        AND A.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                        AND A.FL_EXP_MM = VS.FL_EXP_MM
                                        AND A.VEH_ID = VS.VEH_ID
                                        AND A.SRVC_TYPE_IND IN ( 'AVE', 'RWC', 'AAC', 'AFL',
                                                                 'RNC', 'AXT', 'VCT', 'AFT' )
                                        AND B.SUP_STAT_IND NOT IN ( 'O' ))) added_date,
       (SELECT VEH_SUP_EFF_DT
        FROM   {SCHEMA_TRANS}.MCS_IR_VEH_SUP
        WHERE  ACCOUNT_NBR = A.ACCOUNT_NBR
               AND FL_NBR = A.FL_NBR
               AND FL_EXP_CCYY = A.FL_EXP_CCYY
               AND FL_EXP_MM = A.FL_EXP_MM
               AND VEH_ID = A.VEH_ID
               AND SRVC_TYPE_IND = 'DEV')                                   delete_date
FROM   (SELECT temp.*
        FROM   (SELECT ROW_NUMBER() OVER (ORDER BY Sum(WGT_POINT) desc,IRP.SIZE_F ASC) as ROWNUM,ACCOUNT_NBR,
                       FL_NBR,
                       FL_EXP_CCYY,
                       FL_EXP_MM,
                       SIZE_F
                FROM   {SCHEMA_TRANS}.MCS_AUDIT_SELECTION_IRP_DTLS IRP,
                       {SCHEMA_TRANS}.MCS_AUDIT_SELECTION_CALC_DTLS CALC
                WHERE  IRP.SAMPLE_ID = CALC.SAMPLE_ID
                       AND IRP.DETAIL_ID = CALC.DETAIL_ID
                       AND CALC.ANALYSIS_ID = (SELECT Max(ANALYSIS_ID)
                                               FROM   {SCHEMA_TRANS}.MCS_AUDIT_SELECTION_ANALYSIS
                                               WHERE  SAMPLE_ID = @SAMPLE_ID)
                GROUP  BY IRP.SAMPLE_ID,
                          ACCOUNT_NBR,
                          FL_NBR,
                          FL_EXP_CCYY,
                          FL_EXP_MM,
                          IRP.DETAIL_ID,
                          SIZE_F,
                          IRP.MLG_Q
                HAVING IRP.SAMPLE_ID = @SAMPLE_ID
                       AND Sum(UN_WGT_POINT) > 0
                ) temp where ROWNUM <= ( CASE
                             WHEN temp.SIZE_F = 'L' THEN @LARGE
                             WHEN temp.SIZE_F = 'M' THEN @MEDIUM
                             WHEN temp.SIZE_F = 'S' THEN @SMALL
                           END )
        ) P,
       {SCHEMA_TRANS}.MCS_IR_VEH_SUP A,
       {SCHEMA_TRANS}.MCS_IR_REG B,
       {SCHEMA_TRANS}.MCS_IR_WGT_GROUP c,
       {SCHEMA_TRANS}.MCS_IR_VEH v
WHERE  A.FL_EXP_CCYY >= ( CASE
                            WHEN P.FL_EXP_MM IN ( 9, 10, 11, 12 ) THEN P.FL_EXP_CCYY - 2
                            ELSE P.FL_EXP_CCYY - 3
                          END )
       AND A.FL_EXP_CCYY <= ( CASE
                                WHEN P.FL_EXP_MM IN ( 9, 10, 11, 12 ) THEN P.FL_EXP_CCYY - 1
                                ELSE P.FL_EXP_CCYY - 2
                              END )
       AND A.ACCOUNT_NBR = P.ACCOUNT_NBR
       AND A.FL_NBR = P.FL_NBR
       AND A.FL_EXP_MM = P.FL_EXP_MM
       AND A.SRVC_TYPE_IND IN ( 'RWC', 'AVE', 'AXT', 'RNC',
                                'AFL', 'AAC', 'AFT' )
       AND A.REG_ID = B.REG_ID
       AND A.ACCOUNT_NBR = C.ACCOUNT_NBR
       AND A.FL_NBR = C.FL_NBR
       AND B.WGT_GROUP_NBR = C.WGT_GROUP_NBR
       AND A.VEH_ID = v.VEH_ID
       AND A.SEQ_NBR = v.SEQ_NBR
       
ORDER  BY FL_EXP_CCYY,
          UNIT_NBR ASC 
";

        /// <summary>
        /// The newest expiry comes first, so the caller's first row is the most recent period for
        /// the plate. Rows of every status are returned.
        /// </summary>
        private static string GET_MAXIMUM_EXP_FLEET_VEH_FOR_GIVEN_PLATE = $@"SELECT VEH.*
                                                                          FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH VEH,
                                                                            {SCHEMA_TRANS}.MCS_IR_REG REG
                                                                          WHERE VEH.REG_ID    = REG.REG_ID
                                                                          AND VEH.ACCOUNT_NBR = @ACCOUNT_NBR
                                                                          AND REG.PLATE_NBR   = @PLATE_NBR
                                                                          ORDER BY VEH.FL_EXP_CCYY DESC,
                                                                            VEH.FL_EXP_MM DESC";

        /// <summary>
        /// Keeps, for each account, fleet and vehicle, only the highest expiry year. The inner MAX
        /// ignores status, so a later inactive row removes the active row from the result.
        /// </summary>
        private static string GET_FLEET_VEH_FOR_GIVEN_PLATE = $@"SELECT * FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH FV, {SCHEMA_TRANS}.MCS_IR_REG R
                                                                        WHERE PLATE_NBR = @PLATE_NBR
                                                                            AND FV.REG_ID = R.REG_ID
                                                                            AND FV.VEH_STATUS_IND = 'A'
                                                                            AND FV.FL_EXP_CCYY = (SELECT MAX(FL_EXP_CCYY) 
                                                                                                    FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH 
                                                                                                    WHERE ACCOUNT_NBR = FV.ACCOUNT_NBR 
                                                                                                    AND FL_NBR = FV.FL_NBR 
                                                                                                    AND VEH_ID=FV.VEH_ID)";

        //Fetching the Fleet Vehicle Information for Non Renewed Cab Card and Renewed Backup List - CMV Fleets.
        private static string SQL_FETCH_NON_RENEWED_FL_VEH_FOR_CVW_BL = $@"SELECT * 
                                                                          FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH FV, 
                                                                                 {SCHEMA_TRANS}.MCS_IR_FL F 
                                                                          WHERE  FV.ACCOUNT_NBR = F.ACCOUNT_NBR 
                                                                                  AND FV.FL_NBR = F.FL_NBR 
                                                                                  AND FV.FL_EXP_CCYY = F.FL_EXP_CCYY 
                                                                                  AND FV.FL_EXP_MM = F.FL_EXP_MM 
                                                                                  AND F.CMV_FL_TYPE = 'I' 
                                                                                  AND ( FV.FL_EXP_CCYY = ( Year(Getdate()) - 1 ) 
                                                                                          OR ( FV.FL_EXP_CCYY = Year(Getdate()) 
                                                                                              AND FV.FL_EXP_MM < Month(Getdate()) ) ) 
                                                                                  AND FV.VEH_STATUS_IND = 'A' 
                                                                                  AND FV.FL_EXP_CCYY = (SELECT Max(FVT.FL_EXP_CCYY) 
                                                                                                          FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH FVT, 
                                                                                                              {SCHEMA_TRANS}.MCS_IR_FL FT,
                                                                                                              {SCHEMA_TRANS}.MCS_IR_REG REG
                                                                                                          WHERE  FVT.ACCOUNT_NBR = FT.ACCOUNT_NBR 
                                                                                                              AND FVT.FL_NBR = FT.FL_NBR 
                                                                                                              AND FVT.FL_EXP_CCYY = FT.FL_EXP_CCYY 
                                                                                                              AND FVT.FL_EXP_MM = FT.FL_EXP_MM 
                                                                                                              AND FT.CMV_FL_TYPE = 'I' 
                                                                                                              AND REG.REG_ID = FVT.REG_ID
                                                                                                              AND FVT.ACCOUNT_NBR = FV.ACCOUNT_NBR 
                                                                                                              AND FV.VEH_ID = FVT.VEH_ID 
                                                                                                              AND ( FVT.FL_EXP_CCYY = ( Year(Getdate()) - 1 ) 
                                                                                                                      OR ( FVT.FL_EXP_CCYY = Year(Getdate()) 
                                                                                                                          AND FVT.FL_EXP_MM < Month(Getdate()) ) )
                                                                                                                    AND ( ( REG.REG_STATUS_CD = 'ACT'
                                                                                                                            AND REG.CAB_CARD_ISSUE_DT IS NOT NULL )
                                                                                                                            OR ( REG.TMP_AUTH_ISSUE_DT IS NOT NULL ) ) ) 
                                                                                  AND NOT EXISTS (SELECT 1 
                                                                                                  FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH FV2, 
                                                                                                          {SCHEMA_TRANS}.MCS_IR_REG R2, 
                                                                                                          {SCHEMA_TRANS}.MCS_IR_FL F1 
                                                                                                  WHERE  FV2.ACCOUNT_NBR = F1.ACCOUNT_NBR 
                                                                                                          AND FV2.FL_NBR = F1.FL_NBR 
                                                                                                          AND FV2.FL_EXP_CCYY = F1.FL_EXP_CCYY 
                                                                                                          AND FV2.FL_EXP_MM = F1.FL_EXP_MM 
                                                                                                          AND FV2.ACCOUNT_NBR = FV.ACCOUNT_NBR 
                                                                                                          AND F1.CMV_FL_TYPE = 'I' 
                                                                                                          AND FV.VEH_ID = FV2.VEH_ID 
                                                                                                          AND ( FV2.FL_EXP_CCYY > Year(Getdate()) 
                                                                                                                  OR ( FV2.FL_EXP_CCYY = Year(Getdate()) 
                                                                                                                      AND FV2.FL_EXP_MM >= Month(Getdate()) ) ) 
                                                                                                          AND FV2.VEH_STATUS_IND = 'A' 
                                                                                                          AND FV2.REG_ID = R2.REG_ID 
                                                                                                          AND ( (R2.REG_STATUS_CD IN ( 'ACT', 'SUS' ) 
                                                                                                                    AND R2.CAB_CARD_ISSUE_DT IS NOT NULL )
                                                                                                                    OR (R2.TMP_AUTH_ISSUE_DT IS NOT NULL ) )) ";


        //Fetching the Not Renewed Cab Card - CMV Fleets.
        private static string SQL_FETCH_NON_RENEWED_FL_VEH_FOR_CVW_DAILY = $@"SELECT * 
                                                                                FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH FV, 
                                                                                       {SCHEMA_TRANS}.MCS_IR_FL F 
                                                                                WHERE  FV.ACCOUNT_NBR = F.ACCOUNT_NBR 
                                                                                       AND FV.FL_NBR = F.FL_NBR 
                                                                                       AND FV.FL_EXP_CCYY = F.FL_EXP_CCYY 
                                                                                       AND FV.FL_EXP_MM = F.FL_EXP_MM 
                                                                                       AND F.CMV_FL_TYPE = 'I' 
                                                                                       AND ( FV.FL_EXP_CCYY = @FL_EXP_CCYY 
                                                                                             AND FV.FL_EXP_MM = @FL_EXP_MM ) 
                                                                                       AND FV.VEH_STATUS_IND = 'A' 
                                                                                       AND FV.FL_EXP_CCYY = (SELECT Max(A1.FL_EXP_CCYY) 
                                                                                                             FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH A1, 
                                                                                                                    {SCHEMA_TRANS}.MCS_IR_REG R2, 
                                                                                                                    {SCHEMA_TRANS}.MCS_IR_FL FT 
                                                                                                             WHERE  A1.ACCOUNT_NBR = FT.ACCOUNT_NBR 
                                                                                                                    AND A1.FL_NBR = FT.FL_NBR 
                                                                                                                    AND A1.FL_EXP_CCYY = FT.FL_EXP_CCYY 
                                                                                                                    AND A1.FL_EXP_MM = FT.FL_EXP_MM 
                                                                                                                    AND FT.CMV_FL_TYPE = 'I' 
                                                                                                                    AND A1.ACCOUNT_NBR = FV.ACCOUNT_NBR 
                                                                                                                    AND FV.VEH_ID = A1.VEH_ID 
                                                                                                                    AND A1.VEH_STATUS_IND = 'A' 
                                                                                                                    AND A1.REG_ID = R2.REG_ID 
                                                                                                                    AND ( ( R2.REG_STATUS_CD = 'ACT' 
                                                                                                                            AND R2.CAB_CARD_ISSUE_DT IS NOT NULL ) 
                                                                                                                           OR ( R2.TMP_AUTH_ISSUE_DT IS NOT NULL ) )) 
                                                                                       AND NOT EXISTS (SELECT 1 
                                                                                                       FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH FV2, 
                                                                                                              {SCHEMA_TRANS}.MCS_IR_REG R2, 
                                                                                                              {SCHEMA_TRANS}.MCS_IR_FL F1 
                                                                                                       WHERE  FV2.ACCOUNT_NBR = F1.ACCOUNT_NBR 
                                                                                                              AND FV2.FL_NBR = F1.FL_NBR 
                                                                                                              AND FV2.FL_EXP_CCYY = F1.FL_EXP_CCYY 
                                                                                                              AND FV2.FL_EXP_MM = F1.FL_EXP_MM 
                                                                                                              AND F1.CMV_FL_TYPE = 'I' 
                                                                                                              AND FV2.ACCOUNT_NBR = FV.ACCOUNT_NBR 
                                                                                                              AND FV.VEH_ID = FV2.VEH_ID 
                                                                                                              AND ( FV2.FL_EXP_CCYY > @FL_EXP_CCYY 
                                                                                                                     OR ( FV2.FL_EXP_CCYY = @FL_EXP_CCYY 
                                                                                                                          AND FV2.FL_EXP_MM > @FL_EXP_MM ) ) 
                                                                                                              AND FV2.VEH_STATUS_IND = 'A' 
                                                                                                              AND FV2.REG_ID = R2.REG_ID 
                                                                                                              AND ( R2.REG_STATUS_CD = 'ACT' 
                                                                                                                    AND R2.CAB_CARD_ISSUE_DT IS NOT NULL 
                                                                                                                     OR ( R2.TMP_AUTH_ISSUE_DT IS NOT NULL ) )) ";


        //Fetching the Fleet Vehicle Information for Non Renewed Cab Card and Renewed Backup List - CMV Fleets.
        private static string SQL_FETCH_NON_RENEWED_FL_VEH_FOR_CVW_BL_CMV = $@"SELECT * 
                                                                          FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH FV, 
                                                                                 {SCHEMA_TRANS}.MCS_IR_FL F 
                                                                          WHERE  FV.ACCOUNT_NBR = F.ACCOUNT_NBR 
                                                                                  AND FV.FL_NBR = F.FL_NBR 
                                                                                  AND FV.FL_EXP_CCYY = F.FL_EXP_CCYY 
                                                                                  AND FV.FL_EXP_MM = F.FL_EXP_MM 
                                                                                  AND F.CMV_FL_TYPE = 'C' 
                                                                                  AND F.FL_CARRIER_TYPE_IND != ('{CMVFleetTypes.Foreign_Power_Fleet}')
                                                                                  AND ( FV.FL_EXP_CCYY = ( Year(Getdate()) - 1 ) 
                                                                                          OR ( FV.FL_EXP_CCYY = Year(Getdate()) 
                                                                                              AND FV.FL_EXP_MM < Month(Getdate()) ) ) 
                                                                                  AND FV.VEH_STATUS_IND = 'A' 
                                                                                  AND FV.FL_EXP_CCYY = (SELECT Max(FVT.FL_EXP_CCYY) 
                                                                                                          FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH FVT, 
                                                                                                              {SCHEMA_TRANS}.MCS_IR_FL FT,
                                                                                                              {SCHEMA_TRANS}.MCS_IR_REG REG
                                                                                                          WHERE  FVT.ACCOUNT_NBR = FT.ACCOUNT_NBR 
                                                                                                              AND FVT.FL_NBR = FT.FL_NBR 
                                                                                                              AND FVT.FL_EXP_CCYY = FT.FL_EXP_CCYY 
                                                                                                              AND FVT.FL_EXP_MM = FT.FL_EXP_MM 
                                                                                                              AND FT.CMV_FL_TYPE = 'C'  
                                                                                                              AND FT.FL_CARRIER_TYPE_IND != ('{CMVFleetTypes.Foreign_Power_Fleet}')
                                                                                                              AND REG.REG_ID = FVT.REG_ID
                                                                                                              AND FVT.ACCOUNT_NBR = FV.ACCOUNT_NBR 
                                                                                                              AND FV.VEH_ID = FVT.VEH_ID 
                                                                                                              AND ( FVT.FL_EXP_CCYY = ( Year(Getdate()) - 1 ) 
                                                                                                                      OR ( FVT.FL_EXP_CCYY = Year(Getdate()) 
                                                                                                                          AND FVT.FL_EXP_MM < Month(Getdate()) ) )
                                                                                                                    AND ( ( REG.REG_STATUS_CD = 'ACT'
                                                                                                                            AND REG.CAB_CARD_ISSUE_DT IS NOT NULL )
                                                                                                                            OR ( REG.TMP_AUTH_ISSUE_DT IS NOT NULL )) ) 
                                                                                  AND NOT EXISTS (SELECT 1 
                                                                                                  FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH FV2, 
                                                                                                          {SCHEMA_TRANS}.MCS_IR_REG R2, 
                                                                                                          {SCHEMA_TRANS}.MCS_IR_FL F1 
                                                                                                  WHERE  FV2.ACCOUNT_NBR = F1.ACCOUNT_NBR 
                                                                                                          AND FV2.FL_NBR = F1.FL_NBR 
                                                                                                          AND FV2.FL_EXP_CCYY = F1.FL_EXP_CCYY 
                                                                                                          AND FV2.FL_EXP_MM = F1.FL_EXP_MM 
                                                                                                          AND FV2.ACCOUNT_NBR = FV.ACCOUNT_NBR 
                                                                                                          AND F1.CMV_FL_TYPE = 'C' 
                                                                                                          AND F1.FL_CARRIER_TYPE_IND != ('{CMVFleetTypes.Foreign_Power_Fleet}')
                                                                                                          AND FV.VEH_ID = FV2.VEH_ID 
                                                                                                          AND ( FV2.FL_EXP_CCYY > Year(Getdate()) 
                                                                                                                  OR ( FV2.FL_EXP_CCYY = Year(Getdate()) 
                                                                                                                      AND FV2.FL_EXP_MM >= Month(Getdate()) ) ) 
                                                                                                          AND FV2.VEH_STATUS_IND = 'A' 
                                                                                                          AND FV2.REG_ID = R2.REG_ID 
                                                                                                          AND ( (R2.REG_STATUS_CD IN ( 'ACT', 'SUS' ) 
                                                                                                                    AND R2.CAB_CARD_ISSUE_DT IS NOT NULL )
                                                                                                                    OR (R2.TMP_AUTH_ISSUE_DT IS NOT NULL ) )) ";
        //Fetching the Not Renewed Cab Card - CMV Fleets.
        private static string SQL_FETCH_NON_RENEWED_FL_VEH_FOR_CVW_DAILY_CMV = $@"SELECT * 
                                                                                FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH FV, 
                                                                                       {SCHEMA_TRANS}.MCS_IR_FL F 
                                                                                WHERE  FV.ACCOUNT_NBR = F.ACCOUNT_NBR 
                                                                                       AND FV.FL_NBR = F.FL_NBR 
                                                                                       AND FV.FL_EXP_CCYY = F.FL_EXP_CCYY 
                                                                                       AND FV.FL_EXP_MM = F.FL_EXP_MM 
                                                                                       AND F.CMV_FL_TYPE = 'C' 
                                                                                       AND F.FL_CARRIER_TYPE_IND != ('{CMVFleetTypes.Foreign_Power_Fleet}')
                                                                                       AND ( FV.FL_EXP_CCYY = @FL_EXP_CCYY 
                                                                                             AND FV.FL_EXP_MM = @FL_EXP_MM ) 
                                                                                       AND FV.VEH_STATUS_IND = 'A' 
                                                                                       AND FV.FL_EXP_CCYY = (SELECT Max(A1.FL_EXP_CCYY) 
                                                                                                             FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH A1, 
                                                                                                                    {SCHEMA_TRANS}.MCS_IR_REG R2, 
                                                                                                                    {SCHEMA_TRANS}.MCS_IR_FL FT 
                                                                                                             WHERE  A1.ACCOUNT_NBR = FT.ACCOUNT_NBR 
                                                                                                                    AND A1.FL_NBR = FT.FL_NBR 
                                                                                                                    AND A1.FL_EXP_CCYY = FT.FL_EXP_CCYY 
                                                                                                                    AND A1.FL_EXP_MM = FT.FL_EXP_MM 
                                                                                                                    AND FT.CMV_FL_TYPE = 'C' 
                                                                                                                    AND FT.FL_CARRIER_TYPE_IND != ('{CMVFleetTypes.Foreign_Power_Fleet}')
                                                                                                                    AND A1.ACCOUNT_NBR = FV.ACCOUNT_NBR 
                                                                                                                    AND FV.VEH_ID = A1.VEH_ID 
                                                                                                                    AND A1.VEH_STATUS_IND = 'A' 
                                                                                                                    AND A1.REG_ID = R2.REG_ID 
                                                                                                                    AND ( ( R2.REG_STATUS_CD = 'ACT' 
                                                                                                                            AND R2.CAB_CARD_ISSUE_DT IS NOT NULL ) 
                                                                                                                           OR ( R2.TMP_AUTH_ISSUE_DT IS NOT NULL ) )) 
                                                                                       AND NOT EXISTS (SELECT 1 
                                                                                                       FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH FV2, 
                                                                                                              {SCHEMA_TRANS}.MCS_IR_REG R2, 
                                                                                                              {SCHEMA_TRANS}.MCS_IR_FL F1 
                                                                                                       WHERE  FV2.ACCOUNT_NBR = F1.ACCOUNT_NBR 
                                                                                                              AND FV2.FL_NBR = F1.FL_NBR 
                                                                                                              AND FV2.FL_EXP_CCYY = F1.FL_EXP_CCYY 
                                                                                                              AND FV2.FL_EXP_MM = F1.FL_EXP_MM 
                                                                                                              AND F1.CMV_FL_TYPE = 'C' 
                                                                                                              AND F1.FL_CARRIER_TYPE_IND != ('{CMVFleetTypes.Foreign_Power_Fleet}')
                                                                                                              AND FV2.ACCOUNT_NBR = FV.ACCOUNT_NBR 
                                                                                                              AND FV.VEH_ID = FV2.VEH_ID 
                                                                                                              AND ( FV2.FL_EXP_CCYY > @FL_EXP_CCYY 
                                                                                                                     OR ( FV2.FL_EXP_CCYY = @FL_EXP_CCYY 
                                                                                                                          AND FV2.FL_EXP_MM > @FL_EXP_MM ) ) 
                                                                                                              AND FV2.VEH_STATUS_IND = 'A' 
                                                                                                              AND FV2.REG_ID = R2.REG_ID 
                                                                                                              AND ( R2.REG_STATUS_CD = 'ACT' 
                                                                                                                    AND R2.CAB_CARD_ISSUE_DT IS NOT NULL 
                                                                                                                     OR ( R2.TMP_AUTH_ISSUE_DT IS NOT NULL ) )) ";
        //Query to get vehicle inquiry detials for DOJ
        private static string GET_VEHICLE_INQUIRY_FOR_DOJ = $@"SELECT *
FROM   {SCHEMA_TRANS}.MCS_IR_FL_VEH FV,
       {SCHEMA_TRANS}.MCS_IR_REG R,
       {SCHEMA_TRANS}.MCS_IR_VEH V,
       {SCHEMA_TRANS}.MCS_IR_VEH_SUP VS,
       {SCHEMA_TRANS}.MCS_IR_FL F,
       {SCHEMA_TRANS}.MCS_IR_SUP S
WHERE  FV.VEH_ID = V.VEH_ID
       AND FV.SEQ_NBR = V.SEQ_NBR
       AND FV.REG_ID = R.REG_ID
       AND VS.ACCOUNT_NBR = FV.ACCOUNT_NBR
       AND VS.FL_NBR = FV.FL_NBR
       AND VS.FL_EXP_CCYY = FV.FL_EXP_CCYY
       AND VS.FL_EXP_MM = FV.FL_EXP_MM
       AND VS.VEH_ID = FV.VEH_ID
       AND F.ACCOUNT_NBR = VS.ACCOUNT_NBR
       AND F.FL_NBR = VS.FL_NBR
       AND F.FL_EXP_CCYY = VS.FL_EXP_CCYY
       AND F.FL_EXP_MM = VS.FL_EXP_MM
       AND S.ACCOUNT_NBR = VS.ACCOUNT_NBR
       AND S.FL_NBR = VS.FL_NBR
       AND S.FL_EXP_CCYY = VS.FL_EXP_CCYY
       AND S.FL_EXP_MM = VS.FL_EXP_MM
       AND S.SUP_NBR = VS.SUP_NBR
       AND S.SUP_STAT_IND IN ( 'I', 'P', 'C' )
       AND S.FL_EXP_CCYY = (SELECT Max(SUP.FL_EXP_CCYY)
                            FROM   {SCHEMA_TRANS}.MCS_IR_SUP SUP
                            WHERE  SUP.ACCOUNT_NBR = S.ACCOUNT_NBR
                                   AND SUP.FL_NBR = S.FL_NBR
                                   AND SUP.SUP_STAT_IND IN ( 'I', 'P', 'C' ))
       AND VS.SUP_NBR = (SELECT Max(VH.SUP_NBR)
                         FROM   {SCHEMA_TRANS}.MCS_IR_VEH_SUP VH
                                INNER JOIN {SCHEMA_TRANS}.MCS_IR_sup SU
                                        ON SU.ACCOUNT_NBR = VH.ACCOUNT_NBR
                                           AND SU.FL_NBR = VH.FL_NBR
                                           AND SU.FL_EXP_CCYY = VH.FL_EXP_CCYY
                                           AND SU.FL_EXP_MM = VH.FL_EXP_MM
                                           AND su.SUP_NBR = VH.SUP_NBR
                                           AND SU.SUP_STAT_IND NOT IN ( 'O' )
                         WHERE  VH.ACCOUNT_NBR = VS.ACCOUNT_NBR
                                AND VH.FL_NBR = VS.FL_NBR
                                AND VH.FL_EXP_CCYY = VS.FL_EXP_CCYY
                                AND VH.FL_EXP_MM = VS.FL_EXP_MM
                                AND VH.VEH_ID = VS.VEH_ID)
                                AND ( V.VIN_ID = @VIN
                                       OR @VIN = '' )
                                AND ( R.PLATE_NBR = @PLATE_NBR
                                       OR @PLATE_NBR = '' )
                                AND ( R.USDOT_NBR = @USDOT_NBR
                                       OR @USDOT_NBR = '' )
                                AND ( F.REGISTRANT_NAME LIKE '%' + @REGISTRANT_NAME + '%'
                                    OR @REGISTRANT_NAME = '' )";
        /// <summary>
        /// Counts active vehicles across every expiry month of the year, because FL_EXP_MM is not
        /// filtered.
        /// </summary>
        private static string SQL_GET_NO_OF_ACTIVE_VEHICLES =$@"Select count(1) from {SCHEMA_TRANS}.MCS_IR_FL_VEH FV, {SCHEMA_TRANS}.MCS_IR_VEH V
            where FV.VEH_ID=V.VEH_ID
                and FV.SEQ_NBR=V.SEQ_NBR
                and FV.ACCOUNT_NBR=@ACCOUNT_NBR
                and FV.FL_NBR=@FL_NBR
                and FV.FL_EXP_CCYY=@FL_EXP_CCYY
                and FV.VEH_STATUS_IND='A'";
    }
}
