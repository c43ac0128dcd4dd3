/*
 * Reads and writes rows of the MCS_IF_WEB_PROCESS_DOC table, which records a document path, file
 * name and audit data under a CAN, fleet, return year, quarter, amendment, fuel type, document
 * type and application type key. Every method goes through the injected IDao to get a connection,
 * build a command, create a fixed-size parameter array, fill it slot by slot and run the SQL. Each
 * method opens and closes its own connection, so no connection or transaction is shared between
 * calls. Database failures are logged and rethrown as wrapped exceptions. Query methods build
 * their WHERE clause from optional filters, and the number of parameters must match the
 * placeholders appended.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Interface;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;


namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Keeps no state between calls beyond the injected IDao and the logger, and the SQL text is
    /// built once from the schema prefixes when the class is loaded or an instance is created.
    /// </summary>
    public class McsIfWebProcessDocDaoSql : BasicDao, McsIfWebProcessDocDao
    {
        /// <summary>
        /// ISNULL turns the MAX of an empty table into 0, so the scalar read by getMaxUid is always
        /// a number and never DBNull.
        /// </summary>
        private string GET_MAX_UID = "SELECT ISNULL( MAX(UID1) , 0) maxid FROM " + IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS_DOC ";
        /// <summary>
        /// Joins each document row to its fleet row on the four fleet key columns and to its
        /// supplement row on those plus SUP_NBR, leaving out SUP_TYPE_IND 'AFF'. The left join to
        /// CD_TABLE_OF keeps rows whose status has no 'SUPPSTS' description. The client join keeps
        /// only the client row with the highest UID1 for the account. The text ends inside a WHERE
        /// clause, so any filter appended to it must start with AND.
        /// </summary>
        private string GET_DTO_LIST = "SELECT a.*,  s.SUP_STAT_IND,  b.FL_CARRIER_TYPE_IND,   cli.BUS_NAME,  C.TABLE_E AS SUP_DESC FROM " + IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS_DOC a INNER JOIN " + IftaSCHEMA_TRANS + ".MCS_IF_FL b ON a.ACCOUNT_NBR  =b.ACCOUNT_NBR AND a.FL_NBR      =b.FL_NBR AND a.FL_EXP_CCYY =b.FL_EXP_CCYY AND a.FL_EXP_MM   =b.FL_EXP_MM INNER JOIN " + SCHEMA_TRANS + ".MCS_IR_SUP s ON a.ACCOUNT_NBR        =s.ACCOUNT_NBR AND a.FL_NBR            =s.FL_NBR AND a.FL_EXP_CCYY       =s.FL_EXP_CCYY AND a.FL_EXP_MM         =s.FL_EXP_MM AND a.SUP_NBR           =s.SUP_NBR AND a.SUP_TYPE_IND NOT IN ('AFF') LEFT OUTER JOIN " + SCHEMA_CD + ".CD_TABLE_OF C ON C.TABLE_NAME     ='SUPPSTS' AND s.SUP_STAT_IND  =C.TABLE_CD   INNER JOIN " + SCHEMA_TRANS + ".MCS_BUS_CLIENT cli on a.ACCOUNT_NBR=cli.CAN where cli.UID1 in(select MAX(UID1)from " + SCHEMA_TRANS + ".MCS_BUS_CLIENT where CAN=a.ACCOUNT_NBR)";
        /// <summary>
        /// Names 17 placeholders; insertMcsIfWebProcessDocDto creates exactly 17 parameters and
        /// binds each one by the same name, so adding a column means changing both places.
        /// </summary>
        private static string SQL_INSERT_MCS_IF_WEB_PROCESS_DOC =
            "Insert into " + IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS_DOC"
            + @"
            (CAN,
            FL_NBR,
            RETURN_YEAR,
            RETURN_QTR,
            AMENDMENT_NBR,            
            FUEL_TYPE,
            APP_TYPE_IND,
            DOC_TYPE,            
            UID1,            
            PATH,
            FILE_NAME,            
            WORKSTATION_ID,
            CREATE_TS,
            CREATE_USERID,
            LAST_UPD_TS,
            LAST_UPD_USERID,
            OFFICE_ID)
            values
            (@CAN, @FL_NBR, @RETURN_YEAR, @RETURN_QTR, @AMENDMENT_NBR, @FUEL_TYPE,@APP_TYPE_IND, @DOC_TYPE,  @UID1,  @PATH, @FILE_NAME, @WORKSTATION_ID, @CREATE_TS, @CREATE_USERID, @LAST_UPD_TS, @LAST_UPD_USERID, @OFFICE_ID)"
        ;

        /// <summary>
        /// Matches by the five return key columns plus APP_TYPE_IND and UID1.
        /// </summary>
        private static string SQL_GET_MCS_IF_WEB_PROCESS_DOC1 =
            "Select * from " + IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS_DOC"
            + @"
            WHERE CAN = @CAN
                AND FL_NBR = @FL_NBR
                AND RETURN_YEAR = @RETURN_YEAR
                AND RETURN_QTR = @RETURN_QTR
                AND AMENDMENT_NBR = @AMENDMENT_NBR
                AND APP_TYPE_IND = @APP_TYPE_IND
                AND UID1 = @UID1 "
        ;

        /// <summary>
        /// Filters by the account, fleet expiry year, fleet number and supplement number columns.
        /// </summary>
        private static string SQL_GET_MCS_IF_WEB_PROCESS_DOC2 =
            "Select * from " + IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS_DOC"
            + @"
            where ACCOUNT_NBR =@ACCOUNT_NBR             
              and FL_EXP_CCYY =@FL_EXP_CCYY            
              and FL_NBR =@FL_NBR
              and SUP_NBR =@SUP_NBR            
             "
        ;

        /// <summary>
        /// Overwrites the nine file and audit columns, CREATE_TS and CREATE_USERID included, for
        /// every row that matches all eight key columns, APP_TYPE_IND among them.
        /// </summary>
        private static string SQL_UPDATE_MCS_IF_WEB_PROCESS_DOC =
            "Update " + IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS_DOC"
            + @"            
            SET PATH = @PATH,
                FILE_NAME = @FILE_NAME,
                WORKSTATION_ID = @WORKSTATION_ID,
                CREATE_USERID = @CREATE_USERID,
                CREATE_TS = @CREATE_TS,            
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                SUPPORT_USERID = @SUPPORT_USERID,
                OFFICE_ID = @OFFICE_ID
             WHERE CAN = @CAN
                AND FL_NBR = @FL_NBR
                AND RETURN_YEAR = @RETURN_YEAR
                AND RETURN_QTR = @RETURN_QTR
                AND AMENDMENT_NBR = @AMENDMENT_NBR    
                AND DOC_TYPE = @DOC_TYPE
                AND FUEL_TYPE = @FUEL_TYPE
                AND APP_TYPE_IND = @APP_TYPE_IND"
        ;

        /// <summary>
        /// The key here is seven columns with no APP_TYPE_IND, so one delete removes the matching
        /// rows of every application type.
        /// </summary>
        private static string SQL_DELETE_MCS_IF_WEB_PROCESS_DOC =
            "Delete from " + IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS_DOC"
            + @"
            WHERE CAN = @CAN
                AND FL_NBR = @FL_NBR
                AND RETURN_YEAR = @RETURN_YEAR
                AND RETURN_QTR = @RETURN_QTR
                AND AMENDMENT_NBR = @AMENDMENT_NBR
                AND DOC_TYPE = @DOC_TYPE
                AND FUEL_TYPE = @FUEL_TYPE"
        ;

        /// <summary>
        /// Takes the next number from a database sequence; each execution advances the sequence,
        /// even if the value is never stored.
        /// </summary>
        private static string SQL_GET_UID1_FOR_WEB_PROC =
            "SELECT NEXT VALUE FOR " + IftaSCHEMA_TRANS + ".SEQ_MCS_IF_WEB_PROC_DOC__UID1 AS seq";

        /// <summary>
        /// Base query on the five return key columns; getMcsIfWebProcessDocDtos appends optional
        /// AND clauses to it.
        /// </summary>
        private static string SQL_GET_MCS_IF_WEB_PROCESS_DOC =
            "Select * from " + IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS_DOC"
            + @"
            WHERE CAN = @CAN
                AND FL_NBR = @FL_NBR
                AND RETURN_YEAR = @RETURN_YEAR
                AND RETURN_QTR = @RETURN_QTR
                AND AMENDMENT_NBR = @AMENDMENT_NBR";

        /// <summary>
        /// Uses comma joins with the join conditions in WHERE, so a document row comes back only if
        /// a matching MCS_DOCUMENT_REL_IFTA row exists on all seven key columns and that row's
        /// DOC_NBR exists in MCS_DOCUMENT. A document row linked to two documents appears twice.
        /// </summary>
        private static string SQL_GET_MCS_IF_WEB_PROCESS_DOC_VO_FOR_IFTA =
            "Select WP.*, DOC.DOC_REF_NBR, DOC.QUEUE_ID, DOC.DOC_NBR from " + IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS_DOC WP,  " + SCHEMA_TRANS + ".MCS_DOCUMENT DOC,"
            + @"
            " + IftaSCHEMA_TRANS + @".MCS_DOCUMENT_REL_IFTA DOCREL
            where WP.CAN = DOCREL.CAN            
              and WP.FL_NBR = DOCREL.FL_NBR
              and WP.RETURN_YEAR = DOCREL.RETURN_YEAR
              and WP.RETURN_QTR = DOCREL.RETURN_QTR
              and WP.AMENDMENT_NBR = DOCREL.AMENDMENT_NBR
              and WP.FUEL_TYPE = DOCREL.FUEL_TYPE
              and WP.DOC_TYPE = DOCREL.DOC_TYPE
              and DOCREL.DOC_NBR = DOC.DOC_NBR
              and WP.CAN = @CAN            
              and WP.FL_NBR = @FL_NBR
              and WP.RETURN_YEAR = @RETURN_YEAR
              and WP.RETURN_QTR = @RETURN_QTR
              and WP.AMENDMENT_NBR = @AMENDMENT_NBR"
        ;

        /// <summary>
        /// Counts on the same five key columns as the base select; getMcsIfWebProcessDocDtosCount
        /// appends the same optional filters, so count and list agree when given the same
        /// arguments.
        /// </summary>
        private static string SQL_GET_MCS_IF_WEB_PROCESS_DOC_COUNT =
            "Select COUNT(1) from " + IftaSCHEMA_TRANS + ".MCS_IF_WEB_PROCESS_DOC" +
            @"
             WHERE CAN = @CAN
                AND FL_NBR = @FL_NBR
                AND RETURN_YEAR = @RETURN_YEAR
                AND RETURN_QTR = @RETURN_QTR
                AND AMENDMENT_NBR = @AMENDMENT_NBR";

        #region public methods

        /// <summary>
        /// The IDao passed in provides every connection, command, parameter and column read used by
        /// this class.
        /// </summary>
        public McsIfWebProcessDocDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            this.logger = new AppLogger(typeof(McsIfWebProcessDocDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// Returns the next value of the UID1 sequence, read from the "seq" column.
        /// </summary>
        public int getUid()
        {
            logger.debug("Entering McsIfWebProcessDaoSql.getUid()");
            // Stays -1 if the reader returns no row, and the caller gets that value rather than an
            // error.
            int uid = -1;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn,SQL_GET_UID1_FOR_WEB_PROC);
                reader = cmd.ExecuteReader();
                // Only the first row is read; the sequence query returns one row.
                if (reader.Read())
                {
                    uid = Convert.ToInt32(reader["seq"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIfWebProcessDaoSql.getUid()" + e.Message, e);
                // Wraps the error as a plain Exception, not a DaoException as the other write
                // methods do.
                throw (new Exception("Exception in McsIfWebProcessDaoSql.getUid()" + e.Message, e));
            }
            finally
            {
                // Resources are released in reverse order of creation: reader, then command, then
                // connection.
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIfWebProcessDaoSql.getUid()");
            return uid;
        }
        /// <summary>
        /// Returns the highest UID1 in the table, or 0 when the table is empty.
        /// </summary>
        public int getMaxUid()
        {
            logger.debug("Entering in McsIfWebProcessDaoSql.getMaxUid()");
            int maxUid = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, this.GET_MAX_UID);
                // ExecuteScalar reads the single maxid value; ISNULL in the query keeps it from
                // being DBNull.
                maxUid = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  McsIfWebProcessDaoSql.getMaxUid()-" +
                   e.Message, e);
                throw (new System.Exception("Exception in McsIfWebProcessDaoSql.getMaxUid()-" + e.Message, e));
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting of McsIfWebProcessDaoSql.getMaxUid() ");
            return maxUid;
        }//end of method getMaxUid

        /// <summary>
        /// Inserts one row built from the DTO. When Uid is 0 it first draws a new UID1 from the
        /// sequence and stores it back in the DTO, so the caller can read the assigned id after the
        /// call.
        /// </summary>
        public void insertMcsIfWebProcessDocDto(McsIfWebProcessDocDto mcsIfWebProcessDocDto)
        {
            logger.debug("Entering McsIfWebProcessDaoSql.insertMcsIfWebProcessDocDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            try
            {
                // getUid opens and closes its own connection before the insert connection opens.
                // If that read returns no row, Uid becomes -1 and the row is inserted with -1.
                if (mcsIfWebProcessDocDto.Uid == 0)
                    mcsIfWebProcessDocDto.Uid = getUid();
                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IF_WEB_PROCESS_DOC);
                // Slots are filled in order through iparam; binding is by parameter name, so the
                // order need not match the column list, but all 17 slots must be filled.
                IDbDataParameter[] dbParams = this._daoImpl.CreateIDbDataParameter(cmd, 17);
                int iparam = 0;
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "CAN", mcsIfWebProcessDocDto.Can);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FL_NBR", mcsIfWebProcessDocDto.FleetNo);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_YEAR", mcsIfWebProcessDocDto.ReturnYear);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_QTR", mcsIfWebProcessDocDto.ReturnQtr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "AMENDMENT_NBR", mcsIfWebProcessDocDto.AmendNbr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FUEL_TYPE", mcsIfWebProcessDocDto.FuelType);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "APP_TYPE_IND", mcsIfWebProcessDocDto.AppTypeInd);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "DOC_TYPE", mcsIfWebProcessDocDto.DocType);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "UID1", mcsIfWebProcessDocDto.Uid);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "PATH", mcsIfWebProcessDocDto.Path);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FILE_NAME", mcsIfWebProcessDocDto.FileName);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "WORKSTATION_ID", mcsIfWebProcessDocDto.WorkstationId);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "CREATE_TS", mcsIfWebProcessDocDto.CreatedTs);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "CREATE_USERID", mcsIfWebProcessDocDto.CreatedUserId);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "LAST_UPD_TS", mcsIfWebProcessDocDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "LAST_UPD_USERID", mcsIfWebProcessDocDto.LastUpdUserId);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "OFFICE_ID", mcsIfWebProcessDocDto.OfficeId);
                // The parameters are attached only after all are populated, then the insert runs.
                this._daoImpl.AddRange(cmd, dbParams);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The failing DTO's values are written to the log to help trace the row that
                // failed.
                logger.fatal("Exception in McsIfWebProcessDaoSql.insertMcsIfWebProcessDocDto()-Data[" + SerializationUtil.InvokeMethods(mcsIfWebProcessDocDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.insertMcsIfWebProcessDocDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIfWebProcessDaoSql.insertMcsIfWebProcessDocDto()");
        }//end of method insertMcsIfWebProcessDocDto

        /// <summary>
        /// Updates the file and audit columns of the rows keyed by the DTO's eight key fields. The
        /// number of affected rows is not checked, so a key that matches nothing completes without
        /// error.
        /// </summary>
        public void updateMcsIfWebProcessDocDto(McsIfWebProcessDocDto mcsIfWebProcessDocDto)
        {
            logger.debug("Entering McsIfWebProcessDaoSql.updateMcsIfWebProcessDocDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IF_WEB_PROCESS_DOC);
                IDbDataParameter[] dbParams = this._daoImpl.CreateIDbDataParameter(cmd, 17);
                int iparam = 0;
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "PATH", mcsIfWebProcessDocDto.Path);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FILE_NAME", mcsIfWebProcessDocDto.FileName);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "WORKSTATION_ID", mcsIfWebProcessDocDto.WorkstationId);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "CREATE_USERID", mcsIfWebProcessDocDto.CreatedUserId);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "CREATE_TS", mcsIfWebProcessDocDto.CreatedTs);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "LAST_UPD_TS", mcsIfWebProcessDocDto.LastUpdTs);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "LAST_UPD_USERID", mcsIfWebProcessDocDto.LastUpdUserId);
                // SUPPORT_USERID is filled from LastUpdUserId, the same value bound to
                // LAST_UPD_USERID.
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "SUPPORT_USERID", mcsIfWebProcessDocDto.LastUpdUserId);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "OFFICE_ID", mcsIfWebProcessDocDto.OfficeId);
                // The remaining eight parameters are the WHERE key; a wrong value in any of them
                // leaves the intended row untouched.
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "CAN", mcsIfWebProcessDocDto.Can);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FL_NBR", mcsIfWebProcessDocDto.FleetNo);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_YEAR", mcsIfWebProcessDocDto.ReturnYear);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_QTR", mcsIfWebProcessDocDto.ReturnQtr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "AMENDMENT_NBR", mcsIfWebProcessDocDto.AmendNbr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "DOC_TYPE", mcsIfWebProcessDocDto.DocType);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FUEL_TYPE", mcsIfWebProcessDocDto.FuelType);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "APP_TYPE_IND", mcsIfWebProcessDocDto.AppTypeInd);
                this._daoImpl.AddRange(cmd, dbParams);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIfWebProcessDaoSql.updateMcsIfWebProcessDocDto()-Data[" + SerializationUtil.InvokeMethods(mcsIfWebProcessDocDto) + "]:" + e.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.updateMcsIfWebProcessDocDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIfWebProcessDaoSql.updateMcsIfWebProcessDocDto()");
        }//end of method updateMcsIfWebProcessDocDto

        /// <summary>
        /// Deletes by the seven key values passed in; like update, it does not check how many rows
        /// were removed.
        /// </summary>
        public void deleteMcsIfWebProcessDocDto(
    int can,
short flNbr,
short returnYear,
short returnQtr,
short amendNbr,
string docType,
string fuelType
    )
        {
            logger.debug("Entering McsIfWebProcessDaoSql.deleteMcsIfWebProcessDocDto()");
            // These values are only used to write the call's arguments into the log when the
            // delete fails.
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("can", can);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("returnYear", returnYear);
            paramMap.Add("returnQtr", returnQtr);
            paramMap.Add("amendNbr", amendNbr);
            paramMap.Add("docType", docType);
            paramMap.Add("fuelType", fuelType);

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IF_WEB_PROCESS_DOC);
                // Seven slots, one for each placeholder in the delete SQL.
                IDbDataParameter[] dbParams = this._daoImpl.CreateIDbDataParameter(cmd, 7);
                int iparam = 0;
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "CAN", can);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FL_NBR", flNbr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_YEAR", returnYear);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_QTR", returnQtr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "AMENDMENT_NBR", amendNbr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "DOC_TYPE", docType);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FUEL_TYPE", fuelType);
                this._daoImpl.AddRange(cmd, dbParams);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIfWebProcessDaoSql.deleteMcsIfWebProcessDocDto()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.deleteMcsIfWebProcessDocDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIfWebProcessDaoSql.deleteMcsIfWebProcessDocDto()");
        }//end of method deleteMcsIfWebProcessDocDto
        #endregion
        #region private methods

        /// <summary>
        /// Copies one reader row into a new DTO by column name; it returns null only when the
        /// reader itself is null. The caller must have called Read first so the reader is on a row.
        /// </summary>
        private McsIfWebProcessDocDto rsToDto(IDataReader dr)
        {
            McsIfWebProcessDocDto dto = null;
            if (dr != null)
            {
                dto = new McsIfWebProcessDocDto();
                // Column reads go through the IDao helpers, which convert each named column to the
                // DTO's field type.
                dto.Can = _daoImpl.getIntValue(dr, "CAN");
                // FL_NBR is read as a short, while RETURN_YEAR, RETURN_QTR and AMENDMENT_NBR are
                // read as ints even though the methods take them as shorts.
                dto.FleetNo = _daoImpl.getShortValue(dr, "FL_NBR");
                dto.ReturnYear = _daoImpl.getIntValue(dr, "RETURN_YEAR");
                dto.ReturnQtr = _daoImpl.getIntValue(dr, "RETURN_QTR");
                dto.AmendNbr = _daoImpl.getIntValue(dr, "AMENDMENT_NBR");
                dto.FuelType = _daoImpl.getStringValue(dr, "FUEL_TYPE");
                dto.DocType = _daoImpl.getStringValue(dr, "DOC_TYPE");
                dto.Uid = _daoImpl.getIntValue(dr, "UID1");
                dto.Path = _daoImpl.getStringValue(dr, "PATH");
                dto.FileName = _daoImpl.getStringValue(dr, "FILE_NAME");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.CreatedTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreatedUserId = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserId = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }
            return dto;
        }

        /// <summary>
        /// Get a paged list of web process documents with the supplement status and business name.
        /// </summary>
        public DataSet getMcsIfWebProcessDocDtoList(int CurrentIndex, int BlockSize, string SortExpression, SortDirection SortDirection, int accountNbr, short fleetNbr, short fleetCcyy, short flExpMm, short supNbr, string legalName, ref int totalCount)
        {
            // Returns one page of rows as a DataSet. Pass totalCount as -1 to have the full match
            // count computed and returned through the ref; any other value is reused unchanged,
            // which saves a count query when moving between pages.
            logger.debug("Entering McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtoList()");
            //Setting sort parameters
            string _sortDirection = (SortDirection == SortDirection.ASC) ? "ASC" : "DESC";

            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("CurrentIndex", CurrentIndex);
            paramMap.Add("BlockSize", BlockSize);
            paramMap.Add("SortExpression", SortExpression);
            paramMap.Add("SortDirection", SortDirection);
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("fleetNbr", fleetNbr);
            paramMap.Add("fleetCcyy", fleetCcyy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("supNbr", supNbr);

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            // The adapter is created before the try block; if this call throws, the exception is
            // not wrapped as a DaoException.
            IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
            DataSet dataset = new DataSet();

            try
            {
                // GET_DTO_LIST already ends inside a WHERE clause, so the condition text is
                // appended straight onto it.
                string fitler = GET_DTO_LIST;
                // Default condition used when no account filter is given, so the text appended
                // after it always follows an existing predicate.
                string cond = " AND 1=1";

                int noOfParams = 0;

                // The account filter replaces the default text rather than being appended to it.
                if (accountNbr > 0)
                {
                    cond = " AND a.ACCOUNT_NBR = @ACCOUNT_NBR";
                    noOfParams++;
                }

                if (fleetNbr > 0)
                {
                    // Each further filter is joined onto the condition text through
                    // ConcateSqlQueryUtil.
                    cond = ConcateSqlQueryUtil.concateSqlQuery(cond, " a.FL_NBR =@FL_NBR");
                    noOfParams++;
                }
                if (fleetCcyy > 0)
                {
                    cond = ConcateSqlQueryUtil.concateSqlQuery(cond, " a.FL_EXP_CCYY =@FL_EXP_CCYY");
                    noOfParams++;
                }
                if (flExpMm > 0)
                {
                    cond = ConcateSqlQueryUtil.concateSqlQuery(cond, " a.FL_EXP_MM =@FL_EXP_MM");
                    noOfParams++;
                }
                // Uses > -1 instead of > 0, so supplement number 0 is a real filter value and only
                // a negative value means no filter.
                if (supNbr > -1)
                {
                    cond = ConcateSqlQueryUtil.concateSqlQuery(cond, " a.SUP_NBR =@SUP_NBR");
                    noOfParams++;
                }
                if (StringUtil.isNotBlank(legalName))
                {
                    // The name filter uses LIKE; the bound value is the wildcard pattern that
                    // getNameSearchWildCard builds from legalName.
                    cond = ConcateSqlQueryUtil.concateSqlQuery(cond, " cli.BUS_NAME like @REGISTRANT_NAME");
                    noOfParams++;
                }
                // The finished SQL is used both for the count and for the page query.
                fitler = fitler + cond;


                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, fitler);


                // noOfParams equals the number of filters switched on. For example, accountNbr 0,
                // fleetNbr 5, fleetCcyy 2020, flExpMm 0, supNbr -1 and a blank name give a count
                // of 2, with @FL_NBR and @FL_EXP_CCYY in the SQL.
                IDbDataParameter[] dbParams = this._daoImpl.CreateIDbDataParameter(cmd, noOfParams);
                int iparam = 0;
                // These checks repeat the ones above in the same order; the two sets must stay the
                // same, or a slot stays empty or the index runs past the array.
                if (accountNbr > 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "ACCOUNT_NBR", accountNbr);
                }

                if (fleetNbr > 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FL_NBR", fleetNbr);
                }
                if (fleetCcyy > 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FL_EXP_CCYY", fleetCcyy);
                }
                if (flExpMm > 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FL_EXP_MM", flExpMm);
                }
                if (supNbr > -1)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "SUP_NBR", supNbr);
                }
                if (StringUtil.isNotBlank(legalName))
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "REGISTRANT_NAME", _daoImpl.getNameSearchWildCard(legalName));
                }

                // The count runs over the whole filtered query on the same connection, before
                // paging is applied.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, dbParams, fitler);
                }

                // givePaged returns the command that selects only the rows for CurrentIndex and
                // BlockSize, sorted by SortExpression in the chosen direction; totalCount is
                // passed in as well.
                adapter.SelectCommand = _daoImpl.givePaged(
                            conn,
                            dbParams,
                            fitler,
                            CurrentIndex,
                            BlockSize,
                            SortExpression,
                            _sortDirection,
                            totalCount);

                //execute query and fill dataset  
                adapter.Fill(dataset);

            }
            catch (Exception e)
            {
                // The log line here has no message text or argument values; the cause is carried
                // only in the thrown DaoException.
                logger.fatal("Exception occured at McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtoList() ");
                throw new DaoException("Exception @ McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtoList() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null)
                    conn.Close();
                if (reader != null)
                    reader.Close();
                if (cmd != null)
                    cmd.Dispose();
            }

            logger.debug("Exiting from McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtoList()");
            return dataset;
        }

        /// <summary>
        /// Lists documents for one return key. docType, fuelType and appTypeInd act as optional
        /// filters, and an empty list comes back when nothing matches.
        /// </summary>
        public List<McsIfWebProcessDocDto> getMcsIfWebProcessDocDtos(
    int can,
 short flNbr,
 short returnYear,
 short returnQtr,
 short amendNbr,
 string docType,
 string fuelType,
 string appTypeInd
    )
        {
            logger.debug("Entering McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtos()");
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("can", can);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("returnYear", returnYear);
            paramMap.Add("returnQtr", returnQtr);
            paramMap.Add("amendNbr", amendNbr);
            paramMap.Add("docType", docType);
            paramMap.Add("fuelType", fuelType);
            paramMap.Add("appTypeInd", appTypeInd);

            List<McsIfWebProcessDocDto> dtoList = new List<McsIfWebProcessDocDto>();
            McsIfWebProcessDocDto dto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            // Five parameters are always bound, one for each key column in the base select.
            int noOfParams = 5;
            String filterString = SQL_GET_MCS_IF_WEB_PROCESS_DOC;

            try
            {


                // A null, empty or whitespace-only value means no filter; for example, a docType
                // of "  " trims to empty and adds no DOC_TYPE clause.
                if (docType != null && docType.Trim() != String.Empty)
                {
                    noOfParams++;
                    filterString += " and DOC_TYPE = @DOC_TYPE ";
                }
                if (fuelType != null && fuelType.Trim() != String.Empty)
                {
                    noOfParams++;
                    filterString += "  and FUEL_TYPE = @FUEL_TYPE ";
                }
                if (appTypeInd != null && appTypeInd.Trim() != String.Empty)
                {
                    noOfParams++;
                    filterString += "  and APP_TYPE_IND = @APP_TYPE_IND ";
                }

                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, filterString);


                // The array size counts the base parameters plus each optional filter that was
                // added, for example 5 + 2 when docType and appTypeInd are set.
                IDbDataParameter[] dbParams = this._daoImpl.CreateIDbDataParameter(cmd, noOfParams);
                int iparam = 0;
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "CAN", can);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FL_NBR", flNbr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_YEAR", returnYear);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_QTR", returnQtr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "AMENDMENT_NBR", amendNbr);
                // The same three checks as above, in the same order, fill the optional slots after
                // the five fixed ones.
                if (docType != null && docType.Trim() != String.Empty)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "DOC_TYPE", docType);
                }
                if (fuelType != null && fuelType.Trim() != String.Empty)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FUEL_TYPE", fuelType);
                }
                if (appTypeInd != null && appTypeInd.Trim() != String.Empty)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "APP_TYPE_IND", appTypeInd);
                }
                this._daoImpl.AddRange(cmd, dbParams);
                reader = cmd.ExecuteReader();
                // Each row becomes its own new DTO, so list entries never share an instance.
                while (reader.Read())
                {
                    dto = rsToDto(reader);
                    dtoList.Add(dto);
                }
            }
            catch (DbException e)
            {
                // Only DbException is wrapped here; any other exception passes to the caller
                // unchanged.
                logger.fatal("Exception in McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtos()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtos():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtos()");
            return dtoList;
        }

        /// <summary>
        /// Like getMcsIfWebProcessDocDtos, but it returns only documents linked to a related
        /// document record, and each DTO also carries that record's reference number, queue id and
        /// document number. Only fuelType is optional.
        /// </summary>
        public List<McsIfWebProcessDocDto> getMcsIfWebProcessDocDtosForIfta(
int can,
short flNbr,
short returnYear,
short returnQtr,
short amendNbr,
string fuelType
)
        {
            logger.debug("Entering McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtosForIfta()");
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("can", can);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("returnYear", returnYear);
            paramMap.Add("returnQtr", returnQtr);
            paramMap.Add("amendNbr", amendNbr);
            paramMap.Add("fuelType", fuelType);


            List<McsIfWebProcessDocDto> dtoList = new List<McsIfWebProcessDocDto>();
            McsIfWebProcessDocDto dto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            int noOfParams = 5;
            String filterString = SQL_GET_MCS_IF_WEB_PROCESS_DOC_VO_FOR_IFTA;

            try
            {


                // A blank fuelType means no filter; WP. is needed because FUEL_TYPE also exists in
                // the joined relation table.
                if (fuelType != null && fuelType.Trim() != String.Empty)
                {
                    noOfParams++;
                    filterString += "  and WP.FUEL_TYPE = @FUEL_TYPE ";
                }

                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, filterString);


                // Five fixed slots, plus one when the fuel filter was added.
                IDbDataParameter[] dbParams = this._daoImpl.CreateIDbDataParameter(cmd, noOfParams);
                int iparam = 0;
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "CAN", can);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FL_NBR", flNbr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_YEAR", returnYear);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_QTR", returnQtr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "AMENDMENT_NBR", amendNbr);

                if (fuelType != null && fuelType.Trim() != String.Empty)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FUEL_TYPE", fuelType);
                }

                this._daoImpl.AddRange(cmd, dbParams);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // rsToDto fills the base columns from WP.*; the three extra columns come from
                    // MCS_DOCUMENT and are read as longs.
                    dto = rsToDto(reader);
                    dto.DocRefNbr = _daoImpl.getLongValue(reader, "DOC_REF_NBR");
                    dto.QueueId = _daoImpl.getLongValue(reader, "QUEUE_ID");
                    dto.DocNbr = _daoImpl.getLongValue(reader, "DOC_NBR");

                    dtoList.Add(dto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtosForIfta()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtosForIfta():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtosForIfta()");
            return dtoList;
        }

        /// <summary>
        /// Counts the rows that getMcsIfWebProcessDocDtos would return for the same arguments,
        /// using the same optional-filter rules; 0 when nothing matches.
        /// </summary>
        public int getMcsIfWebProcessDocDtosCount(
int can,
short flNbr,
short returnYear,
short returnQtr,
short amendNbr,
string docType,
string fuelType,
string appTypeInd
)
        {
            logger.debug("Entering McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtosCount()");
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("can", can);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("returnYear", returnYear);
            paramMap.Add("returnQtr", returnQtr);
            paramMap.Add("amendNbr", amendNbr);
            paramMap.Add("docType", docType);
            paramMap.Add("fuelType", fuelType);
            paramMap.Add("appTypeInd", appTypeInd);
            int count = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            int noOfParams = 5;
            String filterString = SQL_GET_MCS_IF_WEB_PROCESS_DOC_COUNT;

            try
            {


                // Blank or whitespace-only filter values add no clause and no parameter, the same
                // as in the list query.
                if (docType != null && docType.Trim() != String.Empty)
                {
                    noOfParams++;
                    filterString += " and DOC_TYPE = @DOC_TYPE ";
                }
                if (fuelType != null && fuelType.Trim() != String.Empty)
                {
                    noOfParams++;
                    filterString += "  and FUEL_TYPE = @FUEL_TYPE ";
                }
                if (appTypeInd != null && appTypeInd.Trim() != String.Empty)
                {
                    noOfParams++;
                    filterString += "  and APP_TYPE_IND = @APP_TYPE_IND ";
                }

                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, filterString);


                // The parameter count must equal the placeholders in the finished SQL: five plus
                // one for each optional filter set.
                IDbDataParameter[] dbParams = this._daoImpl.CreateIDbDataParameter(cmd, noOfParams);
                int iparam = 0;
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "CAN", can);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FL_NBR", flNbr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_YEAR", returnYear);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "RETURN_QTR", returnQtr);
                this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "AMENDMENT_NBR", amendNbr);
                if (docType != null && docType.Trim() != String.Empty)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "DOC_TYPE", docType);
                }
                if (fuelType != null && fuelType.Trim() != String.Empty)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "FUEL_TYPE", fuelType);
                }
                if (appTypeInd != null && appTypeInd.Trim() != String.Empty)
                {
                    this._daoImpl.PopulateIDbDataParameter(dbParams[iparam++], "APP_TYPE_IND", appTypeInd);
                }

                this._daoImpl.AddRange(cmd, dbParams);

                // COUNT returns a number even when no rows match; the DBNull check still turns a
                // null scalar into 0 instead of a conversion error.
                Object countValue = cmd.ExecuteScalar();
                count = (countValue == DBNull.Value) ? 0 : Convert.ToInt32(countValue);

            }
            catch (DbException e)
            {
                // Only DbException is wrapped; other exceptions reach the caller as they are.
                logger.fatal("Exception in McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtosCount()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + e.Message);
                throw new DaoException("Exception in McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtosCount():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIfWebProcessDaoSql.getMcsIfWebProcessDocDtosCount()");
            return count;
        }
        #endregion
    }
}
