/*
 * Reads and writes rows of the MCS_IR_PHX_REG_FAIL table through an IDao helper that supplies
 * connections, commands, parameters and typed column readers. Each public method opens its own
 * connection from _daoImpl, builds a command from one of the static SQL strings, binds named
 * parameters, executes, and releases the reader, command and connection in a finally block. insert
 * and update share setDbCommand, which binds all 23 columns including UID1, so a row's key comes
 * from the DTO; getUid supplies a sequence value for it. Every read path maps rows through
 * rsToDto, and every failure is logged at fatal level and rethrown as a plain Exception wrapping
 * the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Holds no per-call state beyond the IDao and logger set in the constructor. Each method opens
    /// and closes its own connection, so no connection or transaction scope set in this class spans
    /// two calls.
    /// </summary>
    public class PhxRegFailDaoSql : BasicDao, PhxRegFailDao
    {
        #region SQLs
        /// <summary>
        /// The column list and the VALUES list follow the order in which setDbCommand binds its
        /// parameters. A new column needs a placeholder here, a populate call there and a larger
        /// count passed to CreateIDbDataParameter. UID1 is written from the DTO, not generated by
        /// this statement, so the DTO must already carry a key, for example one taken from getUid.
        /// SCHEMA_TRANS is interpolated once, when the static field is initialized.
        /// </summary>
        private static String INSERT_QUERY = $@"INSERT INTO {SCHEMA_TRANS}.MCS_IR_PHX_REG_FAIL
    (ACCOUNT_NBR,
    ENTRY_DT,
    FL_EXP_CCYY,
    FL_EXP_MM,
    FL_NBR,
    LAST_UPD_TS,
    LAST_UPD_USERID,
    MCS_COMMENT,
    OPERATION_TYPE,
    PAY_REF_NBR,
    PHX_RG_CODE,
    REG_STATUS,
    REG_STATUS_DT,
    RG_ERROR_CODE,
    RG_ERROR_DESC,
    SUP_NBR,
    TIN,
    UID1,
    USDOT_NBR,
    VEH_ID,
    VIN_ID,
    OFFICE_ID,WORKSTATION_ID)
    VALUES
    ( @ACCOUNT_NBR,
				@ENTRY_DT,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@FL_NBR,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@MCS_COMMENT,
				@OPERATION_TYPE,
				@PAY_REF_NBR,
				@PHX_RG_CODE,
				@REG_STATUS,
				@REG_STATUS_DT,
				@RG_ERROR_CODE,
				@RG_ERROR_DESC,
				@SUP_NBR,
				@TIN,
				@UID1,
				@USDOT_NBR,
				@VEH_ID,
				@VIN_ID,
				@OFFICE_ID, @WORKSTATION_ID)";

        /// <summary>
        /// Returns one row with one column, the next value of the table's UID sequence; getUid
        /// reads it by ordinal 0, so the alias is not relied on.
        /// </summary>
        private static string SQL_GET_UID_SEQ =
            $@"SELECT NEXT VALUE FOR {SCHEMA_TRANS}.SEQ_MCS_IR_PHX_REG_FAIL__UID1 AS seq";
        
        /// <summary>
        /// The subquery finds the highest UID1 among rows with the same account, fleet, expiry
        /// year, expiry month, supplement and vehicle, and the outer query returns the row or rows
        /// with that UID1. Example: rows with UID1 7, 12 and 9 for one vehicle give only the row
        /// with 12. Each _IN placeholder appears twice, once in each WHERE clause, and each is
        /// bound once by name.
        /// </summary>
        private static string SQL_SELECT_REG_FAIL_RECORD = $@"SELECT * FROM {SCHEMA_TRANS}.MCS_IR_PHX_REG_FAIL WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN
                    AND FL_NBR = @FL_NBR_IN
                    AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                    AND FL_EXP_MM = @FL_EXP_MM_IN
                    AND SUP_NBR = @SUP_NBR_IN
                    AND VEH_ID = @VEH_ID_IN
                    AND UID1 = (SELECT MAX(UID1) FROM {SCHEMA_TRANS}.MCS_IR_PHX_REG_FAIL
                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN
                    AND FL_NBR = @FL_NBR_IN
                    AND FL_EXP_CCYY = @FL_EXP_CCYY_IN
                    AND FL_EXP_MM = @FL_EXP_MM_IN
                    AND SUP_NBR = @SUP_NBR_IN
                    AND VEH_ID = @VEH_ID_IN)";

        //		retrieve the registration failed record with the specified UID
        private static string SQL_SELECT_REG_FAIL_RECORD_BY_UID = $@"SELECT *
                FROM {SCHEMA_TRANS}.MCS_IR_PHX_REG_FAIL WHERE UID1 = @UID1_IN";

        //		The sql statement to delete mcs_ir_phx_reg_fail 

        private static String SQL_DEL_PHX_REG_FAIL = $@"DELETE 
                                                     FROM {SCHEMA_TRANS}.MCS_IR_PHX_REG_FAIL 
                                                      WHERE 
                                                      UID1 = @UID1_IN";

        //		The sql statement to update mcs_ir_phx_reg_fail 	
        private static string UPDATE_PHX_REG_FAIL = $"UPDATE                                                {SCHEMA_TRANS}.MCS_IR_PHX_REG_FAIL            SET                                                   ACCOUNT_NBR = @ACCOUNT_NBR,                       ENTRY_DT = @ENTRY_DT,                             FL_EXP_CCYY = @FL_EXP_CCYY,                       FL_EXP_MM = @FL_EXP_MM,                           FL_NBR = @FL_NBR,                                 LAST_UPD_TS = @LAST_UPD_TS,                       LAST_UPD_USERID = @LAST_UPD_USERID,               MCS_COMMENT = @MCS_COMMENT,                       OPERATION_TYPE = @OPERATION_TYPE,                 PAY_REF_NBR = @PAY_REF_NBR,                       PHX_RG_CODE = @PHX_RG_CODE,                       REG_STATUS = @REG_STATUS,                         REG_STATUS_DT = @REG_STATUS_DT,                   RG_ERROR_CODE = @RG_ERROR_CODE,                   RG_ERROR_DESC = @RG_ERROR_DESC,                   SUP_NBR = @SUP_NBR,                               TIN = @TIN,                                       USDOT_NBR = @USDOT_NBR,                           VEH_ID = @VEH_ID,                                 VIN_ID = @VIN_ID,                                 OFFICE_ID = @OFFICE_ID ,WORKSTATION_ID= @WORKSTATION_ID         WHERE                                                UID1 = @UID1                                  ";

        //		retrieve the registration failed records with the specified account and fleet supplement
        private static String SQL_GET_PHX_REG_FAIL_DTO_LIST = $@"Select * from {SCHEMA_TRANS}.MCS_IR_PHX_REG_FAIL A,{SCHEMA_TRANS}.MCS_IR_VEH_SUP B
           where A.ACCOUNT_NBR=B.ACCOUNT_NBR AND
			A.FL_NBR=B.FL_NBR AND  
			A.FL_EXP_CCYY=B.FL_EXP_CCYY AND
			A.FL_EXP_MM=B.FL_EXP_MM AND
			A.SUP_NBR=B.SUP_NBR AND
			A.VEH_ID=B.VEH_ID AND
			B.SRVC_TYPE_IND not in ('AXF','VCF','AFF')
            AND A.ACCOUNT_NBR = @ACCOUNT_NBR
            AND A.FL_NBR= @FL_NBR
            AND A.FL_EXP_CCYY= @FL_EXP_CCYY
            AND A.FL_EXP_MM= @FL_EXP_MM
            AND A.SUP_NBR= @SUP_NBR AND REG_STATUS in ('',' ','F')";

        //		retrieve the failed registration records with the specified account and fleet supplement, ordered by UID
        private static String SQL_GET_FIRST_FAIL_PHX_REG_FAIL_DTO = $@"Select * from {SCHEMA_TRANS}.MCS_IR_PHX_REG_FAIL
            where ACCOUNT_NBR = @ACCOUNT_NBR
            AND FL_NBR= @FL_NBR
            AND FL_EXP_CCYY= @FL_EXP_CCYY
            AND FL_EXP_MM= @FL_EXP_MM
            AND SUP_NBR= @SUP_NBR AND REG_STATUS='F' ORDER BY UID1";

        //		retrieve the registration failed records with the specified account and fleet supplement
        private static String SQL_GET_PHX_REG_FAIL_DTO_LIST_FOR_SHIPPING = $@"Select * from {SCHEMA_TRANS}.MCS_IR_PHX_REG_FAIL A,{SCHEMA_TRANS}.MCS_IR_VEH_SUP B
           where A.ACCOUNT_NBR=B.ACCOUNT_NBR AND
			A.FL_NBR=B.FL_NBR AND  
			A.FL_EXP_CCYY=B.FL_EXP_CCYY AND
			A.FL_EXP_MM=B.FL_EXP_MM AND
			A.SUP_NBR=B.SUP_NBR AND
			A.VEH_ID=B.VEH_ID 
            AND A.ACCOUNT_NBR = @ACCOUNT_NBR
            AND A.FL_NBR= @FL_NBR
            AND A.FL_EXP_CCYY= @FL_EXP_CCYY
            AND A.FL_EXP_MM= @FL_EXP_MM
            AND A.SUP_NBR= @SUP_NBR AND REG_STATUS in ('',' ','F')";
        #endregion
        /// <summary>
        /// _daoImpl, logger and _isInitialized are not declared in this class, so they come from
        /// BasicDao. A null daoImpl is not rejected here; it first fails inside a method's try
        /// block and is rethrown there wrapped.
        /// </summary>
        public PhxRegFailDaoSql(IDao daoImpl)
            {
                _daoImpl = daoImpl;
                logger = new AppLogger(typeof(PhxRegFailDaoSql));
                _isInitialized = true;
            }
    
            /// <summary>
            /// Inserts the phxRegFailDto into the database.
            /// </summary>
            /// <param name="phxRegFailDto"> The input phxRegFailDto that needs to be inserted. </param>		
            public void insert( PhxRegFailDto phxRegFailDto) 
            {
                logger.debug("Entering PhxRegFailDaoSql.insert()");
                 	IDbConnection connection = null;
				IDbCommand pStmt = null;
				IDataReader dbReader = null;
                try
                {
                    // The connection is opened for this call only and is closed in finally whether
                    // ExecuteNonQuery succeeds or throws.
                    connection = _daoImpl.getDatabaseConnection();
                    pStmt = _daoImpl.CreateIDbCommand(connection, INSERT_QUERY);
                    // Binds all 23 parameters from the DTO, including UID1, which becomes the new
                    // row's key, so the DTO's UID has to be assigned before insert is called.
                    setDbCommand(pStmt, phxRegFailDto);
                    // Only RG_ERROR_DESC is shortened before binding; every other value goes to
                    // the database as the DTO holds it, and any constraint or duplicate-key
                    // rejection raises here and lands in the catch.
                    pStmt.ExecuteNonQuery();
                }
                catch (Exception e) {
                 		// The whole DTO is serialized into the log line so that the failing row's
                 		// values can be seen. The exception is concatenated into the text, so its
                 		// ToString output, stack trace included, becomes part of the message.
                 		logger.fatal("Exception in PhxRegFailDaoSql.insert()" + "-Data[" + SerializationUtil.InvokeMethods(phxRegFailDto) + "] Exception @ " + e);
				    // Callers receive a plain Exception whose InnerException is the original
				    // provider error. Code that must react to a specific database error has to
				    // inspect InnerException.
				    throw new Exception("Exception @ PhxRegFailDaoSql.insert()" + "@ " + e.Message, e);
		        }
		        finally{
                    // Each object is null-checked because the failure can happen before it is
                    // created. Example: if getDatabaseConnection throws, both connection and pStmt
                    // are still null here.
                    if (connection != null)
                    	    connection.Close();
		            if (dbReader != null)
		         	    dbReader.Close();
            		if (pStmt != null)
                  	    pStmt.Dispose();
                }
		        logger.debug("Exiting PhxRegFailDaoSql.insert()");
            }		//end of insert
    
    
            /// <summary>
            /// get a UID unique number from Database Sequence
            /// </summary>
            /// <returns>The newly generated UID number</returns>
            ///
            public int getUid() 
            {
                logger.debug("Entering PhxRegFailDaoSql.getUid()");
                // -1 is returned only when the sequence query yields no row, and a NULL value
                // gives 0. Any other value is converted, so a sequence value of 1045 returns 1045.
                // A value above Int32.MaxValue makes Convert.ToInt32 throw OverflowException,
                // which the catch wraps.
                int uid = -1;
                IDbConnection con = null; 
                IDbCommand pStmt = null;
                IDataReader rs = null;
                try{
                    con = _daoImpl.getDatabaseConnection();
                    pStmt = _daoImpl.CreateIDbCommand(con, SQL_GET_UID_SEQ);
                
                    // Each call consumes one sequence value even if the caller never inserts with
                    // it, so UID1 values can have gaps.
                    rs = pStmt.ExecuteReader();

                    if (rs.Read()){                   
                        uid = rs[0] == DBNull.Value? 0 : Convert.ToInt32(rs[0]);
                    }
                }		
                catch (Exception e) {
                    // No input values are logged here because the query takes no parameters; the
                    // exception is passed to the logger as a separate argument.
                    logger.fatal("Exception in PhxRegFailDaoSql.getUid()" + e.Message, e);
                    throw new Exception("Exception in PhxRegFailDaoSql.getUid()" + e.Message, e);
                }
		finally{
                    if (rs!=null)
                        rs.Close();
                    if (pStmt!=null)
                        pStmt.Dispose();
                    if (con!=null)
                        con.Close();
                 }
                logger.debug("Exiting PhxRegFailDaoSql.getUid()");
                return uid;
            }
    
                /*
                * This is an internal function that is used to populate
                * SQL statement input paramters from a PhxRegFailDto data
                * transfer object.
                * @param pStmt The SQL statement that needs to be populated.
                * @param phxRegFailDto The PhxRegFailDto used to populate SQL
                *              statement.
                */
            private void setDbCommand( IDbCommand pStmt, PhxRegFailDto phxRegFailDto) 
            {
                // The array size must equal the number of PopulateIDbDataParameter calls below,
                // 23. One call too many throws IndexOutOfRangeException at parameters[index++], so
                // the count and the calls must change together.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(pStmt, 23);
		        // Each name given below must match an @ placeholder in both INSERT_QUERY and
		        // UPDATE_PHX_REG_FAIL. The calls follow the INSERT column order, while the UPDATE
		        // puts UID1 last, in its WHERE clause.
		        int index = 0;
        		
		        // Values are passed exactly as the DTO getters return them. No null, range or
		        // length checks happen here, so how empty values are converted is left to
		        // PopulateIDbDataParameter.
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"ACCOUNT_NBR", phxRegFailDto.getAccountNo());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"ENTRY_DT", phxRegFailDto.getEntryDt()); ;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"FL_EXP_CCYY", phxRegFailDto.getFltExpCcYy());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"FL_EXP_MM", phxRegFailDto.getFltExpMm());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"FL_NBR", phxRegFailDto.getFleetNo());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"LAST_UPD_TS", phxRegFailDto.getLastUpdTs());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"LAST_UPD_USERID", phxRegFailDto.getLastUpdUserid());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++], "MCS_COMMENT", phxRegFailDto.getMcsComment());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"OPERATION_TYPE", phxRegFailDto.getOperationType());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"PAY_REF_NBR", phxRegFailDto.getPayRefNbr());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"PHX_RG_CODE",phxRegFailDto.getPhxRegCode());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"REG_STATUS", phxRegFailDto.getRegStatus());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++], "REG_STATUS_DT",phxRegFailDto.getRegStatusDt());;
		        // The RG_ERROR_DESC binding that follows removes every occurrence of the
		        // 24-character text "MESSAGE FROM MAINFRAME :", not only a leading one, and then
		        // keeps at most the first 250 characters. A 300-character description starting
		        // with that text becomes 276 characters and is cut to 250. A 100-character one
		        // becomes 76 and is kept whole. A null description binds null. The space after the
		        // colon stays, so "MESSAGE FROM MAINFRAME : BAD VIN" is stored as " BAD VIN".
		        _daoImpl.PopulateIDbDataParameter(parameters[index++], "RG_ERROR_CODE",phxRegFailDto.getRgErrorCode());;

                //Since the MSG coming from the Mainframe doesn't relate to message and field length of database table,
                //just use them to verify the population of MSG is successful
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "RG_ERROR_DESC",
                                                    phxRegFailDto.getRgErrorDesc() != null ? 
                                                        phxRegFailDto.getRgErrorDesc().Replace("MESSAGE FROM MAINFRAME :", "").Length > 250 ? 
                                                         phxRegFailDto.getRgErrorDesc().Replace("MESSAGE FROM MAINFRAME :", "").Substring(0, 250)
                                                        : phxRegFailDto.getRgErrorDesc().Replace("MESSAGE FROM MAINFRAME :", "")
                                                        : null);

		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"SUP_NBR", phxRegFailDto.getSupNo());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"TIN", phxRegFailDto.getTin());;
		        // UID1 does different work in the two statements. In the INSERT it is the new
		        // row's key; in the UPDATE it only selects which row changes, because the SET list
		        // does not include it.
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"UID1", phxRegFailDto.getUId());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"USDOT_NBR", phxRegFailDto.getUsdotNo());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"VEH_ID", phxRegFailDto.getVehId());;
		        _daoImpl.PopulateIDbDataParameter(parameters[index++],"VIN_ID",phxRegFailDto.getVinId());
                // OfficeId and WorkStationId are read through properties rather than getter
                // methods, and they fill the last two columns of both statements.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OFFICE_ID", phxRegFailDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WORKSTATION_ID", phxRegFailDto.WorkStationId);

                // The populated parameters are attached in one step, so the command carries no
                // parameters until this line runs.
                _daoImpl.AddRange(pStmt, parameters);
            }		
    
    
    		/// <summary>
            /// Returns the latest PhxRegFailDto that is mapped to the
            /// specified account, fleet, supplement and vehicle.
            /// </summary>
            /// <param name="accountnumber">The account number of the phxRegFailDto.</param>
            /// <returns>PhxRegFailDto The phxRegFailDto that needs to be fetched.</returns>

            public PhxRegFailDto getPhxRegFailDto(int accountnumber, short fleetNumber, short fleetExpYear, short fleetMonth,short suppNbr,int vehId)
            {
                logger.debug("Entering PhxRegFailDaoSql.getPhxRegFailDto()");

                PhxRegFailDto phxRegFailDto = null;

                IDbConnection connection = null;
                IDbCommand command = null;
                IDataReader dbReader = null;
 
                // inputDict exists only to put the search values into the fatal log line when the
                // query fails. Its keys are not the SQL parameter names.
                Dictionary<string, object> inputDict = new Dictionary<string, object>();
                inputDict.Add("accountnumber", accountnumber);
                inputDict.Add("fleetNumber", fleetNumber);
                inputDict.Add("fleetYear", fleetExpYear);
                inputDict.Add("fleetMonth", fleetMonth);
                inputDict.Add("suppNbr", suppNbr);
                inputDict.Add("vehId", vehId);

                try{
                     connection = _daoImpl.getDatabaseConnection();
                     command = _daoImpl.CreateIDbCommand(connection, SQL_SELECT_REG_FAIL_RECORD);

                    // Six parameters serve SQL_SELECT_REG_FAIL_RECORD, and each of them is
                    // referenced in both the outer filter and the MAX(UID1) subquery.
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 6);
		    _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR_IN", accountnumber);
                    _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR_IN", fleetNumber);
                    _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY_IN", fleetExpYear);
                    _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM_IN", fleetMonth);
                    _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR_IN", suppNbr);
                    _daoImpl.PopulateIDbDataParameter(parameters[5], "VEH_ID_IN", vehId);
		    _daoImpl.AddRange(command, parameters);

                    dbReader = command.ExecuteReader();
                
                    // Only the first row is mapped. The MAX(UID1) filter narrows the result to the
                    // newest UID for the key, and no match leaves phxRegFailDto null.
                    if (dbReader.Read()){
                        phxRegFailDto = rsToDto(dbReader);
                    } 
                 }		
                 catch (Exception e){
                    logger.fatal("Exception in  MileageDaoSql.getPhxRegFailDto()" + " -Data["+SerializationUtil.GiveStringOfParas(inputDict)+"] Exception @ " +e.Message ,e);
                    throw new Exception("Exception @ PhxRegFailDaoSql.getPhxRegFailDto() @ " + e.Message, e);
                 }
                finally{
                    if (connection != null)
                        connection.Close();
                    if (dbReader != null)
                        dbReader.Close();
                    if (command != null)
                        command.Dispose();
                    }
                    logger.debug("Exiting PhxRegFailDaoSql.getPhxRegFailDto()");

                // null means no failure row exists for that account, fleet, expiry year and month,
                // supplement and vehicle.
                return phxRegFailDto;
            }

        /// <summary>
        /// Return a PhxRegFailDto Object populated with the data from the specified resultset.
        /// </summary>
        /// <param name="rs">The resultset containg the data used to populate the PhxRegFailDto object.</param>
        /// <returns>A Populated PhxRegFailDto object</returns>
        private PhxRegFailDto rsToDto( IDataReader rs) 
        {
            logger.debug("Entering PhxRegFailDaoSql.rsToDto()");
        
            PhxRegFailDto phxRegFailDto = null;
            // rs is only null-checked, not advanced. Callers must already have called Read() and
            // got true, and each call copies the reader's current row into a new DTO.
            if (rs != null) {
                phxRegFailDto = new PhxRegFailDto();
                // Columns are read by name through the IDao typed getters, so the column order of
                // SELECT * does not matter, and NULL handling depends on those getters. For the
                // two join queries the result also holds MCS_IR_VEH_SUP columns; the six key
                // columns read here are equal in both tables because of the join condition.
                phxRegFailDto.setAccountNo(_daoImpl.getIntValue(rs,"ACCOUNT_NBR"));
                phxRegFailDto.setFleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
                phxRegFailDto.setFltExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                phxRegFailDto.setFltExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                phxRegFailDto.setEntryDt(_daoImpl.getDateTimeValue(rs, "ENTRY_DT"));
                phxRegFailDto.setMcsComment(_daoImpl.getStringValue(rs, "MCS_COMMENT"));
                phxRegFailDto.setOperationType(_daoImpl.getStringValue(rs, "OPERATION_TYPE"));
                phxRegFailDto.setPayRefNbr(_daoImpl.getIntValue(rs,"PAY_REF_NBR"));
                phxRegFailDto.setSupNo(_daoImpl.getShortValue(rs,"SUP_NBR"));
                phxRegFailDto.setPhxRegCode(_daoImpl.getStringValue(rs, "PHX_RG_CODE"));
                phxRegFailDto.setRegStatus(_daoImpl.getStringValue(rs, "REG_STATUS"));
                phxRegFailDto.setRegStatusDt(_daoImpl.getDateTimeValue(rs, "REG_STATUS_DT"));
                phxRegFailDto.setRgErrorCode(_daoImpl.getStringValue(rs,"RG_ERROR_CODE"));
                phxRegFailDto.setRgErrorDesc(_daoImpl.getStringValue(rs, "RG_ERROR_DESC"));
                phxRegFailDto.setTin(_daoImpl.getIntValue(rs,"TIN"));
                // UID1 fills the DTO's UId, which update uses as its WHERE key. A DTO read here
                // can therefore be changed and written back with update.
                phxRegFailDto.setUId (_daoImpl.getIntValue(rs,"UID1"));
                phxRegFailDto.setUsdotNo (_daoImpl.getIntValue(rs,"USDOT_NBR"));
                phxRegFailDto.setVehId (_daoImpl.getIntValue(rs,"VEH_ID"));
                phxRegFailDto.setVinId (_daoImpl.getStringValue(rs, "VIN_ID"));
                phxRegFailDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                phxRegFailDto.setLastUpdUserid(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                // OFFICE_ID and WORKSTATION_ID are set through properties, matching how
                // setDbCommand reads them.
                phxRegFailDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                phxRegFailDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            } //end of if
            logger.debug("Exiting PhxRegFailDaoSql.rsToDto()");
            return phxRegFailDto;
        }		//end of rsToDto

        /// <summary>
        /// Returns the PhxRegFailDto that is mapped to the UID.
        /// </summary>
        /// <param name="UID">The UID of the phxRegFailDto.</param>
        /// <returns>PhxRegFailDto The phxRegFailDto that needs to be fetched.</returns>

        public PhxRegFailDto getPhxRegFailDtoByUID(int UID)
        {
            logger.debug("Entering PhxRegFailDaoSql.getPhxRegFailDtoByUID()");

            PhxRegFailDto phxRegFailDto = null;

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dbReader = null;

            Dictionary<string, object> inputDict = new Dictionary<string, object>();
            // Used only for the fatal log line if the lookup fails.
            inputDict.Add("UID", UID);
             
            try
            {
                 connection = _daoImpl.getDatabaseConnection();
                 command = _daoImpl.CreateIDbCommand(connection, SQL_SELECT_REG_FAIL_RECORD_BY_UID);

                 // A single parameter, UID1_IN, is bound for SQL_SELECT_REG_FAIL_RECORD_BY_UID.
                 IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);             
                _daoImpl.PopulateIDbDataParameter(parameters[0], "UID1_IN", UID);  
                _daoImpl.AddRange(command, parameters);

                dbReader = command.ExecuteReader();
                
                // Only the first row is mapped; if several rows shared the UID, the rest would be
                // ignored.
                if (dbReader.Read()){
                    phxRegFailDto = rsToDto(dbReader);
                 } 
             }		
             catch (Exception e){
                logger.fatal("Exception in  MileageDaoSql.getPhxRegFailDtoByUID()" + " -Data["+SerializationUtil.GiveStringOfParas(inputDict)+"] Exception @ " +e.Message ,e);
                throw new Exception("Exception @ PhxRegFailDaoSql.getPhxRegFailDtoByUID() @ " + e.Message, e);
             }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dbReader != null)
                    dbReader.Close();
                if (command != null)
                    command.Dispose();
            }

            logger.debug("Exiting PhxRegFailDaoSql.getPhxRegFailDtoByUID()");

            // null when no row has this UID, for example after deletePhxRegFailDto removed it.
            return phxRegFailDto;
        }

        /// <summary>
        /// Deletes the phxRegFailDto in the database
        /// </summary>
        /// <param name="UID1">The UID1 that must be matched to delete</param>
        public void deletePhxRegFailDto(int UID1) 
        {
            // Removes every row whose UID1 equals the argument. The affected-row count from
            // ExecuteNonQuery is discarded, so deleting a UID that does not exist completes
            // without error.
            logger.debug("Entering PhxRegFailDaoSql.deletePhxRegFailDto()");
            IDbConnection connection = null;
            IDbCommand command = null;

            Dictionary<string, object> inputDict = new Dictionary<string, object>();
            inputDict.Add("UID1", UID1);
            
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DEL_PHX_REG_FAIL);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 1);             
                // The same UID1_IN placeholder name is used as in the by-UID select.
                _daoImpl.PopulateIDbDataParameter(parameters[0], "UID1_IN", UID1);  
                _daoImpl.AddRange(command, parameters);

                // Runs outside any transaction set in this class, so the delete stands on its own
                // once the statement completes.
                command.ExecuteNonQuery();
           }
	    catch (Exception e)
            {
                logger.fatal("Excepton PhxRegFailDaoSql.deletePhxRegFailDto()" + " -Data["+ SerializationUtil.GiveStringOfParas(inputDict) +"] Exception @ " +e.Message ,e);
               throw new Exception("Exception @ PhxRegFailDaoSql.deletePhxRegFailDto() @ " + e.Message, e);
           }
	    finally
           {
               if (connection != null)
                   connection.Close();
               if (command != null)
                   command.Dispose();

           }
            logger.debug("Exiting PhxRegFailDaoSql.deletePhxRegFailDto()");
       }	//end of delete

         /// <summary>
         /// Updates the phxRegFailDto in the database
         /// </summary>
         /// <param name="phxRegFailDto">The updated information.</param>
        public void update(PhxRegFailDto phxRegFailDto)
        {
            logger.debug("Entering PhxRegFailDaoSql.update()");

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dbReader = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                // UPDATE_PHX_REG_FAIL sets every column except UID1 from the DTO, so any field the
                // DTO leaves unset overwrites the stored value with whatever the DTO holds.
                // Loading the row first, for example with getPhxRegFailDtoByUID, and changing only
                // the needed fields keeps the other columns intact.
                command = _daoImpl.CreateIDbCommand(connection, UPDATE_PHX_REG_FAIL);

                // This is the same binder insert uses, so RG_ERROR_DESC is stripped and cut to 250
                // characters on update as well.
                setDbCommand(command, phxRegFailDto);

                // If no row has the DTO's UID the statement changes nothing, and since the row
                // count is discarded no exception is raised.
                command.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PhxRegFailDaoSql.update()" + "-Data[" + SerializationUtil.InvokeMethods(phxRegFailDto) + "] Exception @ " + e);

                throw new Exception("Exception @ PhxRegFailDaoSql.update()" + "@ " + e.Message, e);
            }
            finally
            {
                if (connection != null)
                    connection.Close();
                if (dbReader != null)
                    dbReader.Close();
                if (command != null)
                    command.Dispose();

            }
            logger.debug("Exiting PhxRegFailDaoSql.update()");

        }			//end of update

        /// <summary>
        /// Get Phoenix Registration Failure Record List based on Account Number, Fleet Number, Fleet Expire Year,
        /// Month and Supplement Number.
        /// </summary>
        /// <param name="accountnbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYr"></param>
        /// <param name="fltExpMn"></param>
        /// <param name="suppNo"></param>
        /// <returns>List of Phoenix Registration Failure Records</returns>
        public List<PhxRegFailDto> getPhxRegFailDtoList(int accountnbr, short fltNbr, short fltExpYr, short fltExpMn, int suppNo)
        {
            // Joins to MCS_IR_VEH_SUP on account, fleet, expiry year, expiry month, supplement and
            // vehicle, so a failure row comes back only if a matching vehicle-supplement row
            // exists, and once for each such row. Rows whose SRVC_TYPE_IND is one of the three
            // listed codes are left out, as are rows where it is NULL, because NOT IN never holds
            // for NULL. REG_STATUS must be empty, a single space or F. All vehicles of the
            // supplement are included, and with no ORDER BY the list order is whatever the
            // database returns.
            logger.debug("Entering PhxRegFailDaoSql.getPhxRegFailDtoList()");
            List<PhxRegFailDto> dtoList = new List<PhxRegFailDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            try
            {
                // create connection and command
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_PHX_REG_FAIL_DTO_LIST);

                // Setting Parameters
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 5);
                // i counts the five parameters. Their names carry no _IN suffix, matching the
                // plain placeholders of this query.
                int i = 0;

                // Populate values and place it in parameter array and add it to command
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountnbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", fltExpMn);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", suppNo);
                _daoImpl.AddRange(command, parameters);

                // Get data from database
                dataReader = command.ExecuteReader();
                
                // Populate read objects to list
                while (dataReader.Read())
                {
                        // Calling a method this is written in instead of retyped code for converting result into POCO object
                        dtoList.Add(this.rsToDto(dataReader));
                }
            }
            catch (Exception e)
            {
                // Unlike getPhxRegFailDto, the search values are not written to the log, only the
                // exception.
                logger.fatal("Exception in PhxRegFailDaoSql.getPhxRegFailDtoList():" + e);
                throw new Exception("Exception in PhxRegFailDaoSql.getPhxRegFailDtoList():" + e.Message, e);
            }
            finally
            {
                // Release any resources associated with this session
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            // An empty list, never null, is returned when nothing matches.
            logger.debug("Exiting PhxRegFailDaoSql.getPhxRegFailDtoList()");

            // return value, maybe empty list
            return dtoList;
        }

        /// <summary>
        /// Get  first(having least UID) Phoenix Registration Failure Record based on Account Number, Fleet Number, 
        /// Fleet Expire Year, Month and Supplement Number.
        /// </summary>
        /// <param name="accountnbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYr"></param>
        /// <param name="fltExpMn"></param>
        /// <param name="suppNo"></param>
        /// <returns>First Phoenix Registration Failure Record</returns>
        public PhxRegFailDto getFirstFailPhxRegFailDto(int accountnbr, short fltNbr, short fltExpYr, short fltExpMn, int suppNo)
        {
            // Reads the table alone, with no join and no service-type filter, and counts only rows
            // whose REG_STATUS is exactly F.
            logger.debug("Entering PhxRegFailDaoSql.getFirstFailPhxRegFailDto()");
            PhxRegFailDto dto = null;
            
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            try
            {
                // create connection and command
                connection = _daoImpl.getDatabaseConnection();
                // ORDER BY UID1 is ascending, so the first row read has the smallest UID. Example:
                // failed rows with UID1 30, 12 and 25 return the row with 12.
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_FIRST_FAIL_PHX_REG_FAIL_DTO);

                // Setting Parameters
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 5);
                int i = 0;

                // Populate values and place it in parameter array and add it to command
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountnbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", fltExpMn);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", suppNo);
                // The five parameter names match those of getPhxRegFailDtoList, but this query's
                // WHERE clause is unqualified because it has no join.
                _daoImpl.AddRange(command, parameters);

                // Get data from database
                dataReader = command.ExecuteReader();

                // Read the first record
                if (dataReader.Read())
                {
                    // Calling a method this is written in instead of retyped code for converting result into POCO object
                    dto = this.rsToDto(dataReader);
                }

            }
            catch (Exception e)
            {
                // The search values are not logged here either, only the exception text and stack
                // trace.
                logger.fatal("Exception in PhxRegFailDaoSql.getFirstFailPhxRegFailDto():"+e);
                throw new Exception("Exception in PhxRegFailDaoSql.getFirstFailPhxRegFailDto():" + e.Message, e);
            }
            finally
            {
                // Release any resources associated with this session
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            // Only the first row is mapped; any later failed rows for the supplement are not read.
            logger.debug("Exiting PhxRegFailDaoSql.getFirstFailPhxRegFailDto()");

            // return value, may be null
            return dto;
        }

        /// <summary>
        /// Get shipping related Phoenix Registration Failure Record List based on Account Number, Fleet Number,
        /// Fleet Expire Year,Month and Supplement Number.
        /// </summary>
        /// <param name="accountnbr"></param>
        /// <param name="fltNbr"></param>
        /// <param name="fltExpYr"></param>
        /// <param name="fltExpMn"></param>
        /// <param name="suppNo"></param>
        /// <returns>List of Phoenix Registration Failure Records</returns>
        public List<PhxRegFailDto> getPhxRegFailDtoListForShipping(int accountnbr, short fltNbr, short fltExpYr, short fltExpMn, int suppNo)
        {
            // Uses the same join and REG_STATUS filter as getPhxRegFailDtoList but drops the
            // SRVC_TYPE_IND exclusion. For the same arguments its result therefore contains
            // everything that method returns, plus rows whose vehicle-supplement row carries one
            // of the three excluded codes or a NULL service type.
            logger.debug("Entering PhxRegFailDaoSql.getPhxRegFailDtoListForShipping()");
            List<PhxRegFailDto> dtoList = new List<PhxRegFailDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;

            try
            {
                // create connection and command
                connection = _daoImpl.getDatabaseConnection();
                // The join still requires a matching MCS_IR_VEH_SUP row, so failure rows with no
                // vehicle-supplement row are left out here too.
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_PHX_REG_FAIL_DTO_LIST_FOR_SHIPPING);

                // Setting Parameters
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, 5);
                int i = 0;
                // Populate values and place it in parameter array and add it to command
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountnbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", fltExpYr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", fltExpMn);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", suppNo);
                // The parameter names and order are identical to getPhxRegFailDtoList, so the two
                // methods can be called with the same arguments.
                _daoImpl.AddRange(command, parameters);

                // Get data from database
                dataReader = command.ExecuteReader();

                // Populate read objects to list
                while (dataReader.Read())
                {
                    // Calling a method this is written in instead of retyped code for converting result into POCO object
                    dtoList.Add(this.rsToDto(dataReader));
                }
            }
            catch (Exception e)
            {
                // As in the other list method, a failure is logged without the search values.
                logger.fatal("Exception in PhxRegFailDaoSql.getPhxRegFailDtoListForShipping():" + e);
                throw new Exception("Exception in PhxRegFailDaoSql.getPhxRegFailDtoListForShipping():" + e.Message, e);
            }
            finally
            {
                // Release any resources associated with this session
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            // Like getPhxRegFailDtoList, an empty list is returned when nothing matches, and the
            // order is unspecified because the query has no ORDER BY.
            logger.debug("Exiting PhxRegFailDaoSql.getPhxRegFailDtoListForShipping()");

            // return value, maybe empty list
            return dtoList;
        }

    }
}
