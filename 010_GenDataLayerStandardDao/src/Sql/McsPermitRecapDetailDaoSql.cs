/*
 * Reads and writes rows of the MCS_PERMIT_RECAP_DETAIL table, in the schema named by the inherited
 * OOSCHEMA_TRANS, as McsPermitRecapDetailDto objects. Each public method runs the same steps: it
 * gets a fresh connection from the injected IDao, builds a command from one of the static SQL
 * strings, fills named parameters through IDao helpers, executes, and closes the command and
 * connection in a finally block. Rows come back through rsToDto, which maps columns by name to DTO
 * properties. A DbException is logged and rethrown as a DaoException; between calls the class
 * keeps only the IDao and logger set by the constructor.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.OO;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql {
    /// <summary>
    /// The class itself declares no fields: _daoImpl, logger, _isInitialized and OOSCHEMA_TRANS
    /// come from BasicDao. Every SQL string below is built once, when the type is initialized, by
    /// joining the schema prefix to fixed text, so the prefix is fixed for the life of the process.
    /// </summary>
    public class McsPermitRecapDetailDaoSql : BasicDao, McsPermitRecapDetailDao {
        /// <summary>
        /// Names all thirteen columns, and each @ placeholder is bound by name in
        /// insertMcsPermitRecapDetailDto. Adding or removing a column means changing this text, the
        /// parameter count passed to CreateIDbDataParameter and the list of Populate calls
        /// together.
        /// </summary>
        static private string SQL_INSERT_MCS_PERMIT_RECAP_DETAIL =
            "Insert into " + OOSCHEMA_TRANS + @".MCS_PERMIT_RECAP_DETAIL
            (ACCOUNT_NBR,
             ADM_FEE_TYPE,
             FEE_M,
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             PERMIT_CCYY,
             PERMIT_CD,
             PERMIT_MM,
             SEQ_NBR,
             SUP_NBR,
             WORKSTATION_ID)
            values
            (@ACCOUNT_NBR,
             @ADM_FEE_TYPE,
             @FEE_M,
             @JUR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @PERMIT_CCYY,
             @PERMIT_CD,
             @PERMIT_MM,
             @SEQ_NBR,
             @SUP_NBR,
             @WORKSTATION_ID)";
        
        /// <summary>
        /// The WHERE clause filters on six columns and leaves out ADM_FEE_TYPE, while update and
        /// delete filter on seven. Rows that differ only in ADM_FEE_TYPE therefore all match this
        /// query. Select * means rsToDto depends on the column names, not on their order.
        /// </summary>
        static private string SQL_GET_MCS_PERMIT_RECAP_DETAIL =
            "Select * from " + OOSCHEMA_TRANS + @".MCS_PERMIT_RECAP_DETAIL
            where ACCOUNT_NBR = @ACCOUNT_NBR              
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and PERMIT_MM = @PERMIT_MM
              and SEQ_NBR = @SEQ_NBR
              and SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Only the six non-key columns are set. The seven columns in the WHERE clause are never
        /// changed by this statement, so moving a row to a new key takes a delete followed by an
        /// insert.
        /// </summary>
        static private string SQL_UPDATE_MCS_PERMIT_RECAP_DETAIL =
            "Update " + OOSCHEMA_TRANS + @".MCS_PERMIT_RECAP_DETAIL
             set FEE_M = @FEE_M,
                JUR = @JUR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                WORKSTATION_ID = @WORKSTATION_ID
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADM_FEE_TYPE = @ADM_FEE_TYPE
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and PERMIT_MM = @PERMIT_MM
              and SEQ_NBR = @SEQ_NBR
              and SUP_NBR = @SUP_NBR
";

        /// <summary>
        /// Uses the same seven-column predicate as the update, so it targets at most the one row
        /// with that full key.
        /// </summary>
        static private string SQL_DELETE_MCS_PERMIT_RECAP_DETAIL =
            "Delete from " + OOSCHEMA_TRANS + @".MCS_PERMIT_RECAP_DETAIL
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADM_FEE_TYPE = @ADM_FEE_TYPE
              and PERMIT_CCYY = @PERMIT_CCYY
              and PERMIT_CD = @PERMIT_CD
              and PERMIT_MM = @PERMIT_MM
              and SEQ_NBR = @SEQ_NBR
              and SUP_NBR = @SUP_NBR";

        /// <summary>
        /// TRUNCATE has no WHERE clause, so it empties the whole table for every account, not only
        /// the rows of one key.
        /// </summary>
        static private string SQL_DELETE_MCS_PERMIT_RECAP_DETAIL_ALL =
            "truncate table  "
            + OOSCHEMA_TRANS
            + ".MCS_PERMIT_RECAP_DETAIL";

        /// <summary>
        /// There is no filter and no ORDER BY, so rows come back in whatever order the database
        /// chooses.
        /// </summary>
        static private string SQL_GET_MCS_PERMIT_RECAP_DETAIL_ALL =
            "Select * from " + OOSCHEMA_TRANS + ".MCS_PERMIT_RECAP_DETAIL";

        /// <summary>
        /// Stores the IDao through which every method gets its connections, commands, parameters
        /// and typed column reads, and creates the logger that the methods use before they do
        /// anything else.
        /// </summary>
        public McsPermitRecapDetailDaoSql(IDao daoImpl) {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsPermitRecapDetailDaoSql));
            _isInitialized = true;
        } // End McsPermitRecapDetailDaoSql()

        // Methods start here

        /*
        * Insert the McsPermitRecapDetail definition.
        *
		* @param mcsPermitRecapDetailDto Object to be inserted.
        */
        public void insertMcsPermitRecapDetailDto(McsPermitRecapDetailDto mcsPermitRecapDetailDto) {
            logger.debug("Entering McsPermitRecapDetailDaoSql.insertMcsPermitRecapDetailDto()");
            IDbConnection con = null;
            IDbCommand cmd = null;
            try {
                // A new connection is requested for each call and closed in the finally block.
                // Nothing here opens a transaction, so the insert stands on its own.
                con = _daoImpl.getDatabaseConnection();           
                cmd = _daoImpl.CreateIDbCommand(con, SQL_INSERT_MCS_PERMIT_RECAP_DETAIL);
                // The 13 slots match the 13 Populate calls below, with i++ moving one slot per
                // call. A fourteenth call without raising this count would throw
                // IndexOutOfRangeException. That is not a DbException, so the catch below would
                // not wrap it.
                IDbDataParameter[] logParameter = _daoImpl.CreateIDbDataParameter(cmd, 13);
                int i = 0;
                // A null DTO fails at this first property read with a NullReferenceException. The
                // catch does not turn that into a DaoException.
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "ACCOUNT_NBR", mcsPermitRecapDetailDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "ADM_FEE_TYPE", mcsPermitRecapDetailDto.AdmFeeType);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "FEE_M", mcsPermitRecapDetailDto.FeeM);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "JUR", mcsPermitRecapDetailDto.Jur);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "LAST_UPD_TS", mcsPermitRecapDetailDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "LAST_UPD_USERID", mcsPermitRecapDetailDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "OFFICE_ID", mcsPermitRecapDetailDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "PERMIT_CCYY", mcsPermitRecapDetailDto.PermitCcyy);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "PERMIT_CD", mcsPermitRecapDetailDto.PermitCd);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "PERMIT_MM", mcsPermitRecapDetailDto.PermitMm);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "SEQ_NBR", mcsPermitRecapDetailDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "SUP_NBR", mcsPermitRecapDetailDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "WORKSTATION_ID", mcsPermitRecapDetailDto.WorkstationId);                                                                      
                // The parameters are attached to the command only after every slot has been
                // filled.
                _daoImpl.AddRange(cmd, logParameter);
                cmd.ExecuteNonQuery();

            } // End try
            catch (DbException e) {
                // Only DbException is caught. It is logged at fatal level and rethrown as a
                // DaoException that keeps the original exception as its inner exception and adds
                // its message to the text.
                logger.fatal("Exception in McsPermitRecapDetailDaoSql.insertMcsPermitRecapDetailDto()" + e.Message);
                throw new DaoException("Exception in McsPermitRecapDetailDaoSql.insertMcsPermitRecapDetailDto():" + e.Message, e);
            }
            finally {
                // Runs on success and on failure alike. The null checks cover a failure before the
                // command or connection was assigned, for example when getDatabaseConnection
                // throws.
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsPermitRecapDetailDaoSql.insertMcsPermitRecapDetailDto()");
        } // End insertMcsPermitRecapDetailDto()

        /*
        * Get the McsPermitRecapDetailDto.
        *
		* @param AccountNbr Key field of object to be retrieved.
		* @param PermitCcyy Key field of object to be retrieved.
		* @param PermitCd Key field of object to be retrieved.
		* @param PermitMm Key field of object to be retrieved.
		* @param SeqNbr Key field of object to be retrieved.
		* @param SupNbr Key field of object to be retrieved.
        *
        * @returns List of McsPermitRecapDetailDto
        */
        public List<McsPermitRecapDetailDto> getMcsPermitRecapDetailDto(int accountNbr, short permitCcyy, string permitCd, short permitMm, int seqNbr, short supNbr) {
            logger.debug("Entering McsPermitRecapDetailDaoSql.getMcsPermitRecapDetailDto()");
			Dictionary<string, object> searchArgsDictionary = new Dictionary<string, object>
            {
                { "accountNbr", accountNbr },
                { "permitCcyy", permitCcyy },
                { "permitCd", permitCd },
                { "permitMm", permitMm },
                { "seqNbr", seqNbr },
                { "supNbr", supNbr },
                                                                              
			};

            // The list is created before the try block, so a key that matches no row gives back an
            // empty list, not null.
            List<McsPermitRecapDetailDto> mcsPermitRecapDetailDtos = new List<McsPermitRecapDetailDto>();
            IDbConnection con = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try {
                con = _daoImpl.getDatabaseConnection();           
                cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_MCS_PERMIT_RECAP_DETAIL);
                // Six slots for the six placeholders of SQL_GET_MCS_PERMIT_RECAP_DETAIL.
                // ADM_FEE_TYPE is not bound because the query does not use it.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PERMIT_CCYY", permitCcyy);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PERMIT_CD", permitCd);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "PERMIT_MM", permitMm);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SEQ_NBR", seqNbr);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "SUP_NBR", supNbr);
                                                                            
                _daoImpl.AddRange(cmd, paramArray);
                dr = cmd.ExecuteReader();
                // Reads at most one row, so the list holds zero or one element. For example, if
                // two rows share all six key values and differ only in ADM_FEE_TYPE, only the
                // first row the reader returns is added. With no ORDER BY, which row comes first
                // is up to the database.
                if (dr.Read()) {
                    mcsPermitRecapDetailDtos.Add(rsToDto(dr));
                } // End if
                   
            } // End try
            catch (DbException e) {
                logger.fatal("Exception in McsPermitRecapDetailDaoSql.getMcsPermitRecapDetailDto()" + e.Message);
                throw new DaoException("Exception in McsPermitRecapDetailDaoSql.getMcsPermitRecapDetailDto():" + e.Message, e);
            }
            finally {
                if (cmd != null) cmd.Dispose();
                // The reader is closed before the connection it reads from.
                if (dr != null) dr.Close();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsPermitRecapDetailDaoSql.getMcsPermitRecapDetailDto()");
            return mcsPermitRecapDetailDtos;
        } // End getMcsPermitRecapDetailDto()

        /*
        * Update the McsPermitRecapDetailDto.
        *
		* @param mcsPermitRecapDetailDto Object to be updated.
        */
        public void updateMcsPermitRecapDetailDto(McsPermitRecapDetailDto mcsPermitRecapDetailDto) {
            logger.debug("Entering McsPermitRecapDetailDaoSql.updateMcsPermitRecapDetailDto()");
             
            IDbConnection con = null;
            IDbCommand cmd = null;
            try {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_UPDATE_MCS_PERMIT_RECAP_DETAIL);
                // 13 slots: the six SET columns plus the seven WHERE columns of
                // SQL_UPDATE_MCS_PERMIT_RECAP_DETAIL.
                IDbDataParameter[] logParameter = _daoImpl.CreateIDbDataParameter(cmd, 13);
                int i = 0;
                // The fill order here does not follow the placeholder order in the SQL text. Each
                // name passed must match its @ placeholder exactly.
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "FEE_M", mcsPermitRecapDetailDto.FeeM);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "JUR", mcsPermitRecapDetailDto.Jur);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "LAST_UPD_TS", mcsPermitRecapDetailDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "LAST_UPD_USERID", mcsPermitRecapDetailDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "OFFICE_ID", mcsPermitRecapDetailDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "ACCOUNT_NBR", mcsPermitRecapDetailDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "ADM_FEE_TYPE", mcsPermitRecapDetailDto.AdmFeeType);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "PERMIT_CCYY", mcsPermitRecapDetailDto.PermitCcyy);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "PERMIT_CD", mcsPermitRecapDetailDto.PermitCd);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "PERMIT_MM", mcsPermitRecapDetailDto.PermitMm);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "SEQ_NBR", mcsPermitRecapDetailDto.SeqNbr);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "SUP_NBR", mcsPermitRecapDetailDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "WORKSTATION_ID", mcsPermitRecapDetailDto.WorkstationId);
                _daoImpl.AddRange(cmd, logParameter);
                        
                // The count of affected rows is thrown away, so a DTO whose seven key values match
                // no row changes nothing and raises no error.
                cmd.ExecuteNonQuery();

            } // End try
            catch (DbException e) {
                // Wrapped the same way as in the insert: only a DbException becomes a
                // DaoException, and a null DTO surfaces as a NullReferenceException from the first
                // property read.
                logger.fatal("Exception in McsPermitRecapDetailDaoSql.updateMcsPermitRecapDetailDto()" + e.Message);
                throw new DaoException("Exception in McsPermitRecapDetailDaoSql.updateMcsPermitRecapDetailDto():" + e.Message, e);
            }
            finally {
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsPermitRecapDetailDaoSql.updateMcsPermitRecapDetailDto()");
        } // End updateMcsPermitRecapDetailDto()

        /*
        * Delete the McsPermitRecapDetailDto.
        *
        * @param AccountNbr Key field of object to be deleted.
        * @param AdmFeeType Key field of object to be deleted.
        * @param PermitCcyy Key field of object to be deleted.
        * @param PermitCd Key field of object to be deleted.
        * @param PermitMm Key field of object to be deleted.
        * @param SeqNbr Key field of object to be deleted.
        * @param SupNbr Key field of object to be deleted.
        */
        public void deleteMcsPermitRecapDetailDto(int accountNbr, string admFeeType, short permitCcyy, string permitCd, short permitMm, int seqNbr, short supNbr) {
            logger.debug("Entering McsPermitRecapDetailDaoSql.deleteMcsPermitRecapDetailDto()");
			Dictionary<string, object> searchArgsDictionary = new Dictionary<string, object>
            {
                { "accountNbr", accountNbr },
                { "admFeeType", admFeeType },
                { "permitCcyy", permitCcyy },
                { "permitCd", permitCd },
                { "permitMm", permitMm },
                { "seqNbr", seqNbr },
                { "supNbr", supNbr },
                                                                              
            };
            
            IDbConnection con = null;
            IDbCommand cmd = null;
            try {
                con = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(con, SQL_DELETE_MCS_PERMIT_RECAP_DETAIL);
                // Seven slots for the seven predicates of SQL_DELETE_MCS_PERMIT_RECAP_DETAIL,
                // including ADM_FEE_TYPE, which the single-row read leaves out.
                IDbDataParameter[] logParameter = _daoImpl.CreateIDbDataParameter(cmd, 7);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "ADM_FEE_TYPE", admFeeType);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "PERMIT_CCYY", permitCcyy);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "PERMIT_CD", permitCd);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "PERMIT_MM", permitMm);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "SEQ_NBR", seqNbr);
                _daoImpl.PopulateIDbDataParameter(logParameter[i++], "SUP_NBR", supNbr);
                                                                
                _daoImpl.AddRange(cmd, logParameter);
                // As with the update, the row count is not checked. Deleting a key that does not
                // exist completes without error.
                cmd.ExecuteNonQuery();
                
            } // End try
            catch (DbException e) {
                logger.fatal("Exception in McsPermitRecapDetailDaoSql.deleteMcsPermitRecapDetailDto()" + e.Message);
                throw new DaoException("Exception in McsPermitRecapDetailDaoSql.deleteMcsPermitRecapDetailDto():" + e.Message, e);
            }
            finally {
                if (cmd != null) cmd.Dispose();
                if (con != null) con.Close();
            }
            logger.debug("Exiting McsPermitRecapDetailDaoSql.deleteMcsPermitRecapDetailDto()");
        } // End deleteMcsPermitRecapDetailDto()

        /*
         * Delete All the McsPermitRecapDetailDto.
         *
         */
    public void deleteRecapDetail() {
      logger.debug("Entering McsPermitRecapDetailDaoSql.deleteRecapDetail()");

      IDbConnection con = null;
      IDbCommand cmd = null;
      try {
        con = _daoImpl.getDatabaseConnection();
        // The TRUNCATE statement has no placeholders, so no parameters are created or attached
        // before it runs.
        cmd = _daoImpl.CreateIDbCommand(con, SQL_DELETE_MCS_PERMIT_RECAP_DETAIL_ALL);      
        // Clears the table in one statement with no key and no row count to check. It runs on its
        // own connection, with no transaction around it in this class.
        cmd.ExecuteNonQuery();

      } // End try
      catch (DbException e) {
        logger.fatal("Exception in McsPermitRecapDetailDaoSql.deleteRecapDetail()" + e.Message);
        throw new DaoException("Exception in McsPermitRecapDetailDaoSql.deleteRecapDetail():" + e.Message, e);
      }
      finally {
        if (cmd != null) cmd.Dispose();
        if (con != null) con.Close();
      }
      logger.debug("Exiting McsPermitRecapDetailDaoSql.deleteRecapDetail()");
    } // End deleteRecapDetail()
    
    /*
    * Get all the McsPermitRecapDetailDto.
    */    
    public List<McsPermitRecapDetailDto> getMcsPermitRecapDetailDtos()
    {
        logger.debug("Entering McsPermitRecapDetailDaoSql.getMcsPermitRecapDetailDtos()");
        List<McsPermitRecapDetailDto> mcsPermitRecapDetailDtos = new List<McsPermitRecapDetailDto>();

        IDbConnection con = null;
        IDbCommand cmd = null;
        IDataReader dr = null;
        try
        {
            con = _daoImpl.getDatabaseConnection();
            // Unlike the keyed read, this command runs with no parameters, since the query has no
            // placeholders.
            cmd = _daoImpl.CreateIDbCommand(con, SQL_GET_MCS_PERMIT_RECAP_DETAIL_ALL);

            dr = cmd.ExecuteReader();

            // Loops over every row, so the whole table is loaded into memory as DTOs. An empty
            // table gives back an empty list.
            while (dr.Read())
            {
                mcsPermitRecapDetailDtos.Add(rsToDto(dr));
            } // End while
           
        } // End try
        catch (DbException e)
        {
            logger.fatal("Exception in McsPermitRecapDetailDaoSql.getMcsPermitRecapDetailDtos()" + e.Message);
            throw new DaoException("Exception in McsPermitRecapDetailDaoSql.getMcsPermitRecapDetailDtos():" + e.Message, e);
        }
        finally
        {
            // Uses the same cleanup order as the keyed read: command, then reader, then
            // connection, each guarded against a failure before it was assigned.
            if (cmd != null) cmd.Dispose();
            if (dr != null) dr.Close();
            if (con != null) con.Close();
        }
        logger.debug("Exiting McsPermitRecapDetailDaoSql.getMcsPermitRecapDetailDtos()");
        return mcsPermitRecapDetailDtos;
    } // End getMcsPermitRecapDetailDtos()

    // Helper methods

    /*
	* Method to populate the dto from the result set.
	*
	* @param dr Data reader DTO.
	*/
    private McsPermitRecapDetailDto rsToDto(IDataReader dr) {
        // Gives back null only when the reader is null. Both callers pass it only after Read() has
        // returned true, so the reader is always on a row when it gets here.
        McsPermitRecapDetailDto mcsPermitRecapDetailDto = null;
        if(dr != null) {
            mcsPermitRecapDetailDto = new McsPermitRecapDetailDto ();
            // Each column is read by name through a typed IDao getter whose type matches the DTO
            // property: int, string, decimal, DateTime or short. Changing a column type in the
            // table means changing the getter used for it here.
            mcsPermitRecapDetailDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
            mcsPermitRecapDetailDto.AdmFeeType = _daoImpl.getStringValue(dr, "ADM_FEE_TYPE");
            mcsPermitRecapDetailDto.FeeM = _daoImpl.getDecimalValue(dr, "FEE_M");
            mcsPermitRecapDetailDto.Jur = _daoImpl.getStringValue(dr, "JUR");
            mcsPermitRecapDetailDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
            mcsPermitRecapDetailDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
            mcsPermitRecapDetailDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            mcsPermitRecapDetailDto.PermitCcyy = _daoImpl.getShortValue(dr, "PERMIT_CCYY");
            mcsPermitRecapDetailDto.PermitCd = _daoImpl.getStringValue(dr, "PERMIT_CD");
            mcsPermitRecapDetailDto.PermitMm = _daoImpl.getShortValue(dr, "PERMIT_MM");
            mcsPermitRecapDetailDto.SeqNbr = _daoImpl.getIntValue(dr, "SEQ_NBR");
            mcsPermitRecapDetailDto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
            mcsPermitRecapDetailDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
        } // End if
        return mcsPermitRecapDetailDto;
    } // End rsToDto()
    }
} // End McsPermitRecapDetailDaoSql
