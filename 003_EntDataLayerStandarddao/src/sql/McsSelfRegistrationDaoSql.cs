/*
 * Reads and writes rows of the MCS_SELF_REGISTRATION table as McsSelfRegistrationDto objects,
 * using the injected IDao for connections, commands, parameters and typed column reads. Each
 * public method opens its own connection, builds a parameterized command from one of the static
 * SQL strings, runs it and closes the connection in a finally block, so calls share no connection,
 * command or reader. Row-returning methods turn each row into a DTO through rsToDto, and every
 * failure is logged with the call's inputs and rethrown wrapped in a plain Exception. Insert takes
 * SELF_REG_UID1 from the DTO rather than generating it, so callers fill that key first, for
 * example from the sequence value returned by getSelfRegUIDSeqId. The queue method builds a
 * filtered, sorted and paged query from optional criteria and returns it as a DataSet.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.DataLayer.Abstract;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data-access implementation of McsSelfRegistrationDao on top of BasicDao, keeping no per-call
    /// state of its own; everything that differs between calls lives in locals, while the SQL text
    /// is held in static strings shared by all instances.
    /// </summary>
    public class McsSelfRegistrationDaoSql : BasicDao, McsSelfRegistrationDao
    {
        /// <summary>
        /// All database work goes through daoImpl, so every method depends on this constructor
        /// having stored it; the logger is created for this type and the object is marked
        /// initialized at once, with no connection opened here.
        /// </summary>
        public McsSelfRegistrationDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new Utility.Standard.Util.AppLogger(typeof(McsSelfRegistrationDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Insert of all 29 columns, including the SELF_REG_UID1 key, with one named placeholder
        /// per column; the schema name is concatenated in once when the static strings are
        /// initialized, so each statement always targets the schema in effect at that time.
        /// </summary>
        private static String SQL_INSERT_MCS_SELF_REGISTRATION = "Insert into " + McsSelfRegistrationDaoSql.SCHEMA_CD + @".MCS_SELF_REGISTRATION
            (BUSS_NAME,
             BUSS_TYPE,
             BUS_FAX,
             BUS_PHONE,
             BUS_PHONE_EXT,
             CELL_PHONE,
             COMB_LIABILITY,
             CONTACT_NAME,
             CREATE_TS,
             CREATE_USERID,
             CRED_LANG_PREF,
             DBA_NAME,
             EMAIL_ADDR,
             INS_COMPANY_NAME,
             INS_EXP_DT,
             INS_POLICY_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             REG_TYPE,
             REQUEST_TYPE,
             SELF_REG_UID1,
             SRVC_PRVDR_F,
             SRVC_PRVDR_ID,
             STATUS_IND,
             TIN,
             USDOT_NBR,
             WORKSTATION_ID,CELL_PHONE_CARRIER)
            values
            (@BUSS_NAME,
             @BUSS_TYPE,
             @BUS_FAX,
             @BUS_PHONE,
             @BUS_PHONE_EXT,
             @CELL_PHONE,
             @COMB_LIABILITY,
             @CONTACT_NAME,
             @CREATE_TS,
             @CREATE_USERID,
             @CRED_LANG_PREF,
             @DBA_NAME,
             @EMAIL_ADDR,
             @INS_COMPANY_NAME,
             @INS_EXP_DT,
             @INS_POLICY_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @REG_TYPE,
             @REQUEST_TYPE,
             @SELF_REG_UID1,
             @SRVC_PRVDR_F,
             @SRVC_PRVDR_ID,
             @STATUS_IND,
             @TIN,
             @USDOT_NBR,
             @WORKSTATION_ID,@CELL_PHONE_CARRIER)";

        /// <summary>
        /// Asks the database sequence for its next value under the alias seq; each execution
        /// consumes a value, so a call that is not followed by an insert leaves a gap in the ids.
        /// </summary>
        private static String SQL_GET_MCS_SELF_REG_UID = "SELECT NEXT VALUE FOR " + McsSelfRegistrationDaoSql.SCHEMA_CD + ".SEQ_MCS_SELF_REGISTRATION__SELF_REG_UID1 AS seq";

        /// <summary>
        /// Looks up a row by its SELF_REG_UID1 key; getMcsSelfRegistrationDto reads at most the
        /// first row it returns.
        /// </summary>
        private static String SQL_GET_MCS_SELF_REGISTRATION = "Select * from " + McsSelfRegistrationDaoSql.SCHEMA_CD + @".MCS_SELF_REGISTRATION
            where SELF_REG_UID1 = @SELF_REG_UID1";

        /// <summary>
        /// Overwrites every non-key column, including the CREATE_TS and CREATE_USERID creation
        /// fields, with the values from the DTO; only SELF_REG_UID1 stays out of the SET list and
        /// picks the row instead.
        /// </summary>
        private static String SQL_UPDATE_MCS_SELF_REGISTRATION = "Update " + McsSelfRegistrationDaoSql.SCHEMA_CD + @".MCS_SELF_REGISTRATION
            set BUSS_NAME = @BUSS_NAME,
                BUSS_TYPE = @BUSS_TYPE,
                BUS_FAX = @BUS_FAX,
                BUS_PHONE = @BUS_PHONE,
                BUS_PHONE_EXT = @BUS_PHONE_EXT,
                CELL_PHONE = @CELL_PHONE,
                COMB_LIABILITY = @COMB_LIABILITY,
                CONTACT_NAME = @CONTACT_NAME,
                CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                CRED_LANG_PREF = @CRED_LANG_PREF,
                DBA_NAME = @DBA_NAME,
                EMAIL_ADDR = @EMAIL_ADDR,
                INS_COMPANY_NAME = @INS_COMPANY_NAME,
                INS_EXP_DT = @INS_EXP_DT,
                INS_POLICY_NBR = @INS_POLICY_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                REG_TYPE = @REG_TYPE,
                REQUEST_TYPE =  @REQUEST_TYPE,
                SRVC_PRVDR_F = @SRVC_PRVDR_F,
                SRVC_PRVDR_ID = @SRVC_PRVDR_ID,
                STATUS_IND = @STATUS_IND,
                TIN = @TIN,
                USDOT_NBR = @USDOT_NBR,
                WORKSTATION_ID = @WORKSTATION_ID,CELL_PHONE_CARRIER=@CELL_PHONE_CARRIER
            where SELF_REG_UID1 = @SELF_REG_UID1
";

        /// <summary>
        /// Removes the row whose key matches; a key with no row deletes nothing and raises no
        /// error.
        /// </summary>
        private static String SQL_DELETE_MCS_SELF_REGISTRATION = "Delete from " + McsSelfRegistrationDaoSql.SCHEMA_CD + @".MCS_SELF_REGISTRATION
            where SELF_REG_UID1 = @SELF_REG_UID1";

        /// <summary>
        /// Writes one new row from the DTO; the DTO's key, audit timestamps and user ids are stored
        /// exactly as given, since nothing here fills them in.
        /// </summary>
        public void insertMcsSelfRegistrationDto(McsSelfRegistrationDto mcsSelfRegistrationDto)
        {
            logger.debug("Entering McsSelfRegistrationDaoSql.insertMcsSelfRegistrationDto()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_SELF_REGISTRATION);
                // The 29 requested slots match the 29 populate calls below, which walk the array
                // with parameterCount++; adding a column means changing the SQL, this count and
                // the list together, or the index runs past the array's end.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(stmt, 29);
                int parameterCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "BUSS_NAME", mcsSelfRegistrationDto.BussName);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "BUSS_TYPE", mcsSelfRegistrationDto.BussType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "BUS_FAX", mcsSelfRegistrationDto.BusFax);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "BUS_PHONE", mcsSelfRegistrationDto.BusPhone);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "BUS_PHONE_EXT", mcsSelfRegistrationDto.BusPhoneExt);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CELL_PHONE", mcsSelfRegistrationDto.CellPhone);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "COMB_LIABILITY", mcsSelfRegistrationDto.CombLiability);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CONTACT_NAME", mcsSelfRegistrationDto.ContactName);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CREATE_TS", mcsSelfRegistrationDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CREATE_USERID", mcsSelfRegistrationDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CRED_LANG_PREF", mcsSelfRegistrationDto.CredLangPref);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "DBA_NAME", mcsSelfRegistrationDto.DbaName);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "EMAIL_ADDR", mcsSelfRegistrationDto.EmailAddr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "INS_COMPANY_NAME", mcsSelfRegistrationDto.InsCompanyName);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "INS_EXP_DT", mcsSelfRegistrationDto.InsExpDt);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "INS_POLICY_NBR", mcsSelfRegistrationDto.InsPolicyNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "LAST_UPD_TS", mcsSelfRegistrationDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "LAST_UPD_USERID", mcsSelfRegistrationDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "OFFICE_ID", mcsSelfRegistrationDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "REG_TYPE", mcsSelfRegistrationDto.RegType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "REQUEST_TYPE", mcsSelfRegistrationDto.RequestType);
                // The key comes from the DTO, so it must already hold a value that is not in use,
                // typically one taken from getSelfRegUIDSeqId.
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "SELF_REG_UID1", mcsSelfRegistrationDto.SelfRegUid1);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "SRVC_PRVDR_F", mcsSelfRegistrationDto.SrvcPrvdrF);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "SRVC_PRVDR_ID", mcsSelfRegistrationDto.SrvcPrvdrId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "STATUS_IND", mcsSelfRegistrationDto.StatusInd);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "TIN", mcsSelfRegistrationDto.Tin);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "USDOT_NBR", mcsSelfRegistrationDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "WORKSTATION_ID", mcsSelfRegistrationDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CELL_PHONE_CARRIER", mcsSelfRegistrationDto.CellPhoneCarrier);
                // Attaches the filled parameters to the command; values set on the array after
                // this call would not be part of the statement that runs.
                _daoImpl.AddRange(stmt, parameters);

                // The affected-row count is discarded; success is signalled only by the absence of
                // an exception.
                stmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // The failure log includes the DTO's data as rendered by SerializationUtil, so the
                // rejected values can be seen without a debugger.
                logger.fatal("Exception in McsSelfRegistrationDaoSql.insertMcsSelfRegistrationDto()-Data[" + SerializationUtil.InvokeMethods(mcsSelfRegistrationDto) + "]:" + ex.Message);
                // Rethrows as a plain Exception whose message names this method, keeping the
                // original as the inner exception so the provider's error stays reachable.
                throw new Exception("Exception in McsSelfRegistrationDaoSql.insertMcsSelfRegistrationDto():" + ex.Message, ex);
            }
            finally
            {
                // Runs on success and failure alike, so a failed insert still releases its command
                // and connection.
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSelfRegistrationDaoSql.insertMcsSelfRegistrationDto()");
        }
        /// <summary>
        /// Returns the next value of the registration sequence as an int, read through a command
        /// built straight from the connection because the query takes no parameters.
        /// </summary>
        public int getSelfRegUIDSeqId()
        {
            logger.debug("Entering in McsSelfRegistrationDaoSql.getSelfRegUIDSeqId()");


            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader dr = null;
            // The starting value of 1 is never returned, because success overwrites it and failure
            // throws.
            Int32 returnId = 1;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = conn.CreateCommand();
                stmt.CommandText = SQL_GET_MCS_SELF_REG_UID;

                // ExecuteScalar returns the seq column of the first row; Convert.ToInt32 turns the
                // provider's numeric type into an int, and throws if the value does not fit in 32
                // bits.
                returnId = Convert.ToInt32(stmt.ExecuteScalar());
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegistrationDaoSql.getSelfRegUIDSeqId():" + ex.Message, ex);
                throw new Exception("Exception : McsSelfRegistrationDaoSql.getSelfRegUIDSeqId():" + ex.Message, ex);
            }
            finally
            {
                if (dr != null) dr.Close();
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of McsSelfRegistrationDaoSql.getSelfRegUIDSeqId()");
            return returnId;
        }

        /// <summary>
        /// Returns the row with the given key as a DTO, or null when no row matches, so callers
        /// need to check for null before using the result.
        /// </summary>
        public McsSelfRegistrationDto getMcsSelfRegistrationDto(int selfRegUid1)
        {
            logger.debug("Entering McsSelfRegistrationDaoSql.getMcsSelfRegistrationDto()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            // These name and value pairs exist only for the failure log, not for the query.
            paras.Add("selfRegUid1", selfRegUid1);
            McsSelfRegistrationDto mcsSelfRegistrationDto = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_SELF_REGISTRATION);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(stmt, 1);
                int parameterCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "SELF_REG_UID1", selfRegUid1);
                _daoImpl.AddRange(stmt, parameters);

                dr = stmt.ExecuteReader();
                // Only the first row is read; since the lookup is by key, at most one row is
                // expected.
                if (dr.Read())
                {
                    // rsToDto reads the row the reader is currently positioned on, which is why
                    // Read must succeed first.
                    mcsSelfRegistrationDto = rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationDto():" + ex.Message, ex);
            }
            finally
            {
                // The command is disposed before the reader is closed, and both run whether or not
                // the query succeeded.
                if (stmt != null) stmt.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSelfRegistrationDaoSql.getMcsSelfRegistrationDto()");
            return mcsSelfRegistrationDto;
        }

        /// <summary>
        /// Rewrites the stored row whose key equals the DTO's SelfRegUid1 with every other field of
        /// the DTO; a key with no row updates nothing and raises no error.
        /// </summary>
        public void updateMcsSelfRegistrationDto(McsSelfRegistrationDto mcsSelfRegistrationDto)
        {
            logger.debug("Entering McsSelfRegistrationDaoSql.updateMcsSelfRegistrationDto()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_SELF_REGISTRATION);
                // Again 29 slots: 28 SET values plus the key used in the WHERE clause, matching
                // the 29 populate calls below.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(stmt, 29);
                int parameterCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "BUSS_NAME", mcsSelfRegistrationDto.BussName);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "BUSS_TYPE", mcsSelfRegistrationDto.BussType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "BUS_FAX", mcsSelfRegistrationDto.BusFax);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "BUS_PHONE", mcsSelfRegistrationDto.BusPhone);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "BUS_PHONE_EXT", mcsSelfRegistrationDto.BusPhoneExt);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CELL_PHONE", mcsSelfRegistrationDto.CellPhone);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "COMB_LIABILITY", mcsSelfRegistrationDto.CombLiability);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CONTACT_NAME", mcsSelfRegistrationDto.ContactName);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CREATE_TS", mcsSelfRegistrationDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CREATE_USERID", mcsSelfRegistrationDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CRED_LANG_PREF", mcsSelfRegistrationDto.CredLangPref);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "DBA_NAME", mcsSelfRegistrationDto.DbaName);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "EMAIL_ADDR", mcsSelfRegistrationDto.EmailAddr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "INS_COMPANY_NAME", mcsSelfRegistrationDto.InsCompanyName);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "INS_EXP_DT", mcsSelfRegistrationDto.InsExpDt);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "INS_POLICY_NBR", mcsSelfRegistrationDto.InsPolicyNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "LAST_UPD_TS", mcsSelfRegistrationDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "LAST_UPD_USERID", mcsSelfRegistrationDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "OFFICE_ID", mcsSelfRegistrationDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "REG_TYPE", mcsSelfRegistrationDto.RegType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "REQUEST_TYPE", mcsSelfRegistrationDto.RequestType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "SRVC_PRVDR_F", mcsSelfRegistrationDto.SrvcPrvdrF);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "SRVC_PRVDR_ID", mcsSelfRegistrationDto.SrvcPrvdrId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "STATUS_IND", mcsSelfRegistrationDto.StatusInd);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "TIN", mcsSelfRegistrationDto.Tin);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "USDOT_NBR", mcsSelfRegistrationDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "WORKSTATION_ID", mcsSelfRegistrationDto.WorkstationId);
                // The key sits near the end of this list but is bound by the name SELF_REG_UID1,
                // so it fills the WHERE placeholder wherever it appears in the array.
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "SELF_REG_UID1", mcsSelfRegistrationDto.SelfRegUid1);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "CELL_PHONE_CARRIER", mcsSelfRegistrationDto.CellPhoneCarrier);
                _daoImpl.AddRange(stmt, parameters);

                // Fields left unset on the DTO are written as they stand, so callers must pass a
                // fully loaded DTO, usually one read back first with getMcsSelfRegistrationDto.
                stmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegistrationDaoSql.updateMcsSelfRegistrationDto()-Data[" + SerializationUtil.InvokeMethods(mcsSelfRegistrationDto) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegistrationDaoSql.updateMcsSelfRegistrationDto():" + ex.Message, ex);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSelfRegistrationDaoSql.updateMcsSelfRegistrationDto()");
        }

        /// <summary>
        /// Deletes by key through the same open, bind, execute and close sequence as the other
        /// writes, logging the key if the delete fails.
        /// </summary>
        public void deleteMcsSelfRegistrationDto(int selfRegUid1)
        {
            logger.debug("Entering McsSelfRegistrationDaoSql.deleteMcsSelfRegistrationDto()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("selfRegUid1", selfRegUid1);
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_SELF_REGISTRATION);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(stmt, 1);
                int parameterCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "SELF_REG_UID1", selfRegUid1);
                _daoImpl.AddRange(stmt, parameters);

                // Whether a row was removed is not reported, because the affected-row count is
                // ignored.
                stmt.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegistrationDaoSql.deleteMcsSelfRegistrationDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegistrationDaoSql.deleteMcsSelfRegistrationDto():" + ex.Message, ex);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSelfRegistrationDaoSql.deleteMcsSelfRegistrationDto()");
        }
        /// <summary>
        /// Builds a DTO from the reader's current row by column name, so it works for any query
        /// here that selects all columns, and returns null only when given a null reader; the
        /// caller owns the reader and must have positioned it with Read.
        /// </summary>
        public McsSelfRegistrationDto rsToDto(IDataReader dr)
        {
            McsSelfRegistrationDto mcsSelfRegistrationDto = null;
            if (dr != null)
            {
                mcsSelfRegistrationDto = new McsSelfRegistrationDto();
                mcsSelfRegistrationDto.BussName = _daoImpl.getStringValue(dr, "BUSS_NAME");
                mcsSelfRegistrationDto.BussType = _daoImpl.getStringValue(dr, "BUSS_TYPE");
                mcsSelfRegistrationDto.BusFax = _daoImpl.getStringValue(dr, "BUS_FAX");
                mcsSelfRegistrationDto.BusPhone = _daoImpl.getStringValue(dr, "BUS_PHONE");
                mcsSelfRegistrationDto.BusPhoneExt = _daoImpl.getStringValue(dr, "BUS_PHONE_EXT");
                mcsSelfRegistrationDto.CellPhone = _daoImpl.getStringValue(dr, "CELL_PHONE");
                // Liability is the only column read as a decimal; the other non-text columns are
                // dates or ints.
                mcsSelfRegistrationDto.CombLiability = _daoImpl.getDecimalValue(dr, "COMB_LIABILITY");
                mcsSelfRegistrationDto.ContactName = _daoImpl.getStringValue(dr, "CONTACT_NAME");
                mcsSelfRegistrationDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsSelfRegistrationDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsSelfRegistrationDto.CredLangPref = _daoImpl.getStringValue(dr, "CRED_LANG_PREF");
                mcsSelfRegistrationDto.DbaName = _daoImpl.getStringValue(dr, "DBA_NAME");
                mcsSelfRegistrationDto.EmailAddr = _daoImpl.getStringValue(dr, "EMAIL_ADDR");
                mcsSelfRegistrationDto.InsCompanyName = _daoImpl.getStringValue(dr, "INS_COMPANY_NAME");
                mcsSelfRegistrationDto.InsExpDt = _daoImpl.getDateTimeValue(dr, "INS_EXP_DT");
                mcsSelfRegistrationDto.InsPolicyNbr = _daoImpl.getStringValue(dr, "INS_POLICY_NBR");
                mcsSelfRegistrationDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsSelfRegistrationDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsSelfRegistrationDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsSelfRegistrationDto.RegType = _daoImpl.getStringValue(dr, "REG_TYPE");
                mcsSelfRegistrationDto.RequestType = _daoImpl.getStringValue(dr, "REQUEST_TYPE");
                // The key, service provider id, TIN and USDOT number are read as ints through
                // getIntValue, so their columns must hold values that fit in that type.
                mcsSelfRegistrationDto.SelfRegUid1 = _daoImpl.getIntValue(dr, "SELF_REG_UID1");
                mcsSelfRegistrationDto.SrvcPrvdrF = _daoImpl.getStringValue(dr, "SRVC_PRVDR_F");
                mcsSelfRegistrationDto.SrvcPrvdrId = _daoImpl.getIntValue(dr, "SRVC_PRVDR_ID");
                mcsSelfRegistrationDto.StatusInd = _daoImpl.getStringValue(dr, "STATUS_IND");
                mcsSelfRegistrationDto.Tin = _daoImpl.getIntValue(dr, "TIN");
                mcsSelfRegistrationDto.UsdotNbr = _daoImpl.getIntValue(dr, "USDOT_NBR");
                mcsSelfRegistrationDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsSelfRegistrationDto.CellPhoneCarrier = _daoImpl.getStringValue(dr, "CELL_PHONE_CARRIER");
            }
            return mcsSelfRegistrationDto;
        }

        /// <summary>
        /// Matches on TIN alone, so several rows can qualify; the order is left to the database.
        /// </summary>
        private static String SQL_GET_MCS_SELF_REGISTRATION_BY_TIN = "Select * from "
                    + McsSelfRegistrationDaoSql.SCHEMA_CD + ".MCS_SELF_REGISTRATION where TIN = @TIN";
        /// <summary>
        /// Returns the first row the database yields for the TIN, or null when none match; if
        /// several registrations share the TIN, which one comes back is not fixed by the query.
        /// </summary>
        public McsSelfRegistrationDto getMcsSelfRegistrationDtoByTin(int tin)
        {
            logger.debug("Entering McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByTin()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("tin", tin);
            McsSelfRegistrationDto mcsSelfRegistrationDto = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_SELF_REGISTRATION_BY_TIN);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(stmt, 1);
                int parameterCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "TIN", tin);
                _daoImpl.AddRange(stmt, parameters);

                dr = stmt.ExecuteReader();
                // Only one row is taken even when more match, unlike the TIN-and-status query,
                // which collects them all.
                if (dr.Read())
                {
                    mcsSelfRegistrationDto = rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByTin()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByTin():" + ex.Message, ex);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByTin()");
            return mcsSelfRegistrationDto;
        }

        /// <summary>
        /// Filters on TIN and status together, both bound as parameters, and may match many rows.
        /// </summary>
        private static String SQL_GET_MCS_SELF_REGISTRATION_BY_TIN_AND_STATUS = "Select * from "
                + McsSelfRegistrationDaoSql.SCHEMA_CD + ".MCS_SELF_REGISTRATION where TIN = @TIN" + "  AND STATUS_IND = @STATUS_IND";
        /// <summary>
        /// Returns every registration with the given TIN and status; the list is created before the
        /// query runs, so a call with no matches returns an empty list rather than null.
        /// </summary>
        public List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByTinAndStatus(int tin, string status)
        {
            logger.debug("Entering McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByTin()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("tin", tin);
            paras.Add("status", status);
            List<McsSelfRegistrationDto> mcsSelfRegistrationDtoList = new List<McsSelfRegistrationDto>();
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_SELF_REGISTRATION_BY_TIN_AND_STATUS);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(stmt, 2);
                int parameterCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "TIN", tin);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "STATUS_IND", status);
                _daoImpl.AddRange(stmt, parameters);

                dr = stmt.ExecuteReader();
                // Each row becomes a new DTO appended in reader order, so the list keeps the order
                // the database returns.
                while (dr.Read())
                {
                    McsSelfRegistrationDto mcsSelfRegistrationDto = rsToDto(dr);
                    mcsSelfRegistrationDtoList.Add(mcsSelfRegistrationDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByTin()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByTin():" + ex.Message, ex);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByTin()");
            return mcsSelfRegistrationDtoList;
        }

        /// <summary>
        /// Same shape as the TIN-and-status query but keyed on USDOT_NBR.
        /// </summary>
        private static String SQL_GET_MCS_SELF_REGISTRATION_BY_USDOT_AND_STATUS = "Select * from "
                + McsSelfRegistrationDaoSql.SCHEMA_CD + ".MCS_SELF_REGISTRATION where USDOT_NBR = @USDOT_NBR" + "  AND STATUS_IND = @STATUS_IND";
        /// <summary>
        /// Returns all registrations for a USDOT number with the given status, or an empty list
        /// when none match, built the same way as the TIN-and-status lookup.
        /// </summary>
        public List<McsSelfRegistrationDto> getMcsSelfRegistrationDtoByUsdotAndStatus(int usdot, string status)
        {
            logger.debug("Entering McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByUsdotAndStatus()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("usdot", usdot);
            paras.Add("status", status);
            List<McsSelfRegistrationDto> mcsSelfRegistrationDtoList = new List<McsSelfRegistrationDto>();
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_SELF_REGISTRATION_BY_USDOT_AND_STATUS);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(stmt, 2);
                int parameterCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "USDOT_NBR", usdot);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "STATUS_IND", status);
                _daoImpl.AddRange(stmt, parameters);

                dr = stmt.ExecuteReader();
                while (dr.Read())
                {
                    McsSelfRegistrationDto mcsSelfRegistrationDto = rsToDto(dr);
                    mcsSelfRegistrationDtoList.Add(mcsSelfRegistrationDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByUsdotAndStatus()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByUsdotAndStatus():" + ex.Message, ex);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSelfRegistrationDaoSql.getMcsSelfRegistrationDtoByUsdotAndStatus()");
            return mcsSelfRegistrationDtoList;
        }

        /// <summary>
        /// TOP 1 with descending SELF_REG_UID1 picks the rejected row (status 'R') with the highest
        /// key; with keys from the ascending sequence that is the one inserted last, for example
        /// keys 12 and 40 both rejected give 40.
        /// </summary>
        private static String SQL_GET_MCS_SELF_REGISTRATION_REJECTED_BY_TIN = "Select TOP 1 * from "
                    + McsSelfRegistrationDaoSql.SCHEMA_CD + ".MCS_SELF_REGISTRATION where TIN = @TIN AND STATUS_IND = 'R' order by SELF_REG_UID1 desc";
        /// <summary>
        /// Returns the latest rejected registration for a TIN; when none exists it returns an empty
        /// DTO rather than null, so callers have to check its fields, not null, to tell whether a
        /// rejection was found.
        /// </summary>
        public McsSelfRegistrationDto getMcsSelfRegistrationRejectedDtoByTin(int tin)
        {
            logger.debug("Entering McsSelfRegistrationDaoSql.getMcsSelfRegistrationRejectedDtoByTin()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("tin", tin);
            // Pre-creating the DTO is what makes a call with no matching row return an empty
            // object instead of null.
            McsSelfRegistrationDto mcsSelfRegistrationDto = new McsSelfRegistrationDto();
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_SELF_REGISTRATION_REJECTED_BY_TIN);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(stmt, 1);
                int parameterCount = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "TIN", tin);
                _daoImpl.AddRange(stmt, parameters);

                dr = stmt.ExecuteReader();
                // TOP 1 limits the result to one row, so this loop runs at most once.
                while (dr.Read())
                {
                    mcsSelfRegistrationDto = rsToDto(dr);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationRejectedDtoByTin()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationRejectedDtoByTin():" + ex.Message, ex);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSelfRegistrationDaoSql.getMcsSelfRegistrationRejectedDtoByTin()");
            return mcsSelfRegistrationDto;
        }

        /// <summary>
        /// WHERE 1=1 gives a WHERE clause that every optional filter below can follow, so the base
        /// query stays valid when no filter applies.
        /// </summary>
        private static String SQL_GET_MCS_SELF_REGISTRATION_FOR_QUEUE = "Select * from " + McsSelfRegistrationDaoSql.SCHEMA_CD + @".MCS_SELF_REGISTRATION WHERE 1=1";

        /// <summary>
        /// Builds a search over the registration table from optional filters, fetches one page of
        /// rows sorted as asked, and returns it as a DataSet; totalCount is an in-out value that
        /// the caller sets to -1 to have the matching row count computed and written back.
        /// </summary>
        public DataSet getMcsSelfRegistrationQueueDto(DateTime fromDate, DateTime todate, string status, string AppliedBy, string RequestFor, Int32 Tin, int CurrentIndex, string SortExpression, SortDirection sortDirection, ref Int32 totalCount)
        {
            logger.debug("Entering McsSelfRegistrationDaoSql.getMcsSelfRegistrationQueueDto()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("fromDate", fromDate);
            paras.Add("todate", todate);
            paras.Add("status", status);
            paras.Add("AppliedBy", AppliedBy);
            paras.Add("RequestFor", RequestFor);
            paras.Add("Tin", Tin);
            DataSet tableList = new DataSet();
            // Any direction other than Ascending, including none set, sorts descending.
            String sortDir = sortDirection == SortDirection.Ascending ? "ASC" : "DESC";
            // Page size comes from the BLOCK_SIZE setting, so every page of the queue holds the
            // same number of rows.
            int numberofrecords = StringUtil.ConvertToInt(UtilSettings.BLOCK_SIZE);
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDbDataAdapter adapter = null;
            // parameterLength counts only the filters that bind placeholders (from date, to date,
            // status, TIN); the request-type and applied-by filters embed literal values and take
            // no parameter.
            int parameterLength = 0;
            int parameterCount = 0;

            try
            {
                String newSQL = SQL_GET_MCS_SELF_REGISTRATION_FOR_QUEUE;

                // DateTime.MinValue means no lower bound, so a default DateTime leaves creation
                // dates unfiltered.
                if (fromDate != DateTime.MinValue)
                {
                    newSQL = ConcateSqlQueryUtil.concateSqlQuery(newSQL, " CREATE_TS >= @FROM_DATE ");
                    parameterLength++;
                }
                if (todate != DateTime.MinValue)
                {
                    newSQL = ConcateSqlQueryUtil.concateSqlQuery(newSQL, " CREATE_TS <= @TO_DATE ");
                    parameterLength++;
                }
                if (StringUtil.isNotBlank(status))
                {
                    newSQL = ConcateSqlQueryUtil.concateSqlQuery(newSQL, " STATUS_IND = @STATUS ");
                    parameterLength++;
                }
                // Only a positive TIN filters; 0 or a negative value returns rows for all TINs.
                if (Tin > 0)
                {
                    newSQL = ConcateSqlQueryUtil.concateSqlQuery(newSQL, " TIN = @TIN ");
                    parameterLength++;
                }
                // RequestFor picks a request-type filter: C, A or S each add a condition, and any
                // other non-blank value adds none.
                if (StringUtil.isNotBlank(RequestFor))
                {
                    if (StringUtil.equalsIgnoreCase(RequestFor, "C"))
                    {
                        // C matches rows whose REQUEST_TYPE contains the owner-operator fleet type
                        // anywhere, through a LIKE with wildcards on both sides.
                        newSQL = ConcateSqlQueryUtil.concateSqlQuery(newSQL, " REQUEST_TYPE LIKE '%" + Utility.Standard.Util.Constants.CMV_FLEET_TYPES.OO + "%'");
                    }
                    else if (StringUtil.equalsIgnoreCase(RequestFor, "A"))
                    {
                        // A matches rows whose REQUEST_TYPE contains either the intrastate or the
                        // IRP fleet type; the parentheses keep the OR from mixing with the other
                        // conditions.
                        newSQL = ConcateSqlQueryUtil.concateSqlQuery(newSQL, " (REQUEST_TYPE LIKE '%" + Utility.Standard.Util.Constants.CMV_FLEET_TYPES.INTRASTATE + "%' or " +
                            " REQUEST_TYPE LIKE '%" + Utility.Standard.Util.Constants.CMV_FLEET_TYPES.IRP + "%')");
                    }
                    else if (StringUtil.equalsIgnoreCase(RequestFor, "S"))
                    {
                        // S is a direct equality test on the stored code 3, not a contains match
                        // like the other two.
                        newSQL = ConcateSqlQueryUtil.concateSqlQuery(newSQL, " REQUEST_TYPE = '3'");
                    }
                }
                // AppliedBy selects by the service-provider flag: ServiceProvider keeps Y rows,
                // Customer keeps N rows, and any other value leaves the flag unfiltered.
                if (StringUtil.isNotBlank(AppliedBy))
                {
                    if (StringUtil.equalsIgnoreCase(AppliedBy, ClientType.ServiceProvider))
                    {
                        newSQL = ConcateSqlQueryUtil.concateSqlQuery(newSQL, " SRVC_PRVDR_F = 'Y'");
                    }
                    else if (StringUtil.equalsIgnoreCase(AppliedBy, ClientType.Customer))
                    {
                        newSQL = ConcateSqlQueryUtil.concateSqlQuery(newSQL, " SRVC_PRVDR_F = 'N'");
                    }
                }


                // The connection is opened only after the SQL text is complete, so errors while
                // building the filters never hold a connection.
                conn = _daoImpl.getDatabaseConnection();
                adapter = _daoImpl.CreateIDbDataAdapter();
                stmt = _daoImpl.CreateIDbCommand(conn, newSQL);
                // The array is sized to the placeholder count found above; for example, a from
                // date and a status with no to date and a TIN of 0 give 2 slots, filled FROM_DATE
                // then STATUS.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(stmt, parameterLength);

                // These checks must repeat the earlier ones exactly, so that each placeholder in
                // the SQL gets a value and the fill count matches the array size.
                if (fromDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "FROM_DATE", fromDate);
                }
                if (todate != DateTime.MinValue)
                {
                    // One day is added to the to date, so a to date at midnight becomes midnight
                    // of the next day and rows created at any time on the chosen day pass
                    // CREATE_TS <= @TO_DATE.
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "TO_DATE", todate.AddDays(1));
                }
                if (StringUtil.isNotBlank(status))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "STATUS", status);
                }
                if (Tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[parameterCount++], "TIN", Tin);
                }

                // With -1 the total is counted once and written back through ref; a later page
                // request that passes that total skips the count query.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, parameters, newSQL);
                }

                // The paging helper gets the same connection, parameters and SQL plus the page
                // index, page size, sort column and direction, and returns the command the adapter
                // will run.
                adapter.SelectCommand = _daoImpl.givePaged(conn, parameters, newSQL, CurrentIndex, numberofrecords, SortExpression, sortDir, totalCount);
                // Fill runs the paged command and adds its result as a table in the returned
                // DataSet, which stays empty if filling fails before any rows arrive.
                adapter.Fill(tableList);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationQueueDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + ex.Message);
                throw new Exception("Exception in McsSelfRegistrationDaoSql.getMcsSelfRegistrationQueueDto():" + ex.Message, ex);
            }
            finally
            {
                // Only the command and connection are released here; the adapter is not closed,
                // and the filled DataSet holds its rows without needing the connection.
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsSelfRegistrationDaoSql.getMcsSelfRegistrationQueueDto()");
            return tableList;
        }
    }
}
