/*
 * Reads and writes rows of the MCS_DENIAL_FEE_DETAIL table in the SCHEMA_TRANS schema, mapping
 * each column to a property of McsDenialFeeDetailDto. Every public method follows the same path:
 * get a connection from the injected IDao, build a command from one of the static SQL strings,
 * fill a fixed-size parameter array one slot at a time, execute, then dispose the command and
 * close the connection in a finally block. Read methods turn each result row into a DTO through
 * rsToDto, and getMaxUid returns the highest UID stored for one filing supplement. Any failure is
 * logged with the input values and rethrown wrapped, with the original exception kept as the inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Keeps no per-call state of its own; each method gets a connection from the IDao and closes
    /// it before returning, so separate calls do not share an open command or reader.
    /// </summary>
    public class McsDenialFeeDetailDaoSql : BasicDao, McsDenialFeeDetailDao
    {
        /// <summary>
        /// The IDao passed here supplies connections, commands, parameters and typed column reads
        /// for every method. A null daoImpl is stored as is; the first method call then fails
        /// inside its try block and reaches the caller as the wrapped exception.
        /// </summary>
        public McsDenialFeeDetailDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsDenialFeeDetailDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Lists 30 columns and 30 matching named placeholders. insertMcsDenialFeeDetailDto creates
        /// a parameter array of exactly that size, so a new column needs a placeholder here, a
        /// Populate call there and a larger array size, all together. UID is taken from the
        /// caller's value, not generated by the statement.
        /// </summary>
        private static string SQL_INSERT_MCS_DENIAL_FEE_DETAIL = "Insert into " + BasicDao.SCHEMA_TRANS + @".MCS_DENIAL_FEE_DETAIL
            (ACCOUNT_NBR,
             ADM_FEE_TYPE,
             CMCS_DENIAL_STATUS,
             CREATE_TS,
             CREATE_USERID,
             CURRENCY_TYPE,
             FL_EXP_CCYY,
             FL_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             SRVC_TRANS_ID,
             SUP_NBR,
             UID,
             XML_ACCOUNT,
             XML_ADMIN_AMOUNT,
             XML_AMOUNT,
             XML_AUTHORITY,
             XML_DENIAL_FEE_TYPE_DESC,
             XML_DENIAL_TYPE,
             XML_EFFECTIVE_DT,
             XML_IDENTIFIER_TYPE1,
             XML_IDENTIFIER_TYPE2,
             XML_IDENTIFIER_TYPE3,
             XML_IDENTIFIER_TYPE4,
             XML_NSF_NOTIF_DT,
             XML_PENALTY_AMOUNT,
             XML_REFERENCE,
			 SUPPORT_USERID,
			 WORKSTATION_ID)
            values
            (@ACCOUNT_NBR,
             @ADM_FEE_TYPE,
             @CMCS_DENIAL_STATUS,
             @CREATE_TS,
             @CREATE_USERID,
             @CURRENCY_TYPE,
             @FL_EXP_CCYY,
             @FL_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @SRVC_TRANS_ID,
             @SUP_NBR,
             @UID,
             @XML_ACCOUNT,
             @XML_ADMIN_AMOUNT,
             @XML_AMOUNT,
             @XML_AUTHORITY,
             @XML_DENIAL_FEE_TYPE_DESC,
             @XML_DENIAL_TYPE,
             @XML_EFFECTIVE_DT,
             @XML_IDENTIFIER_TYPE1,
             @XML_IDENTIFIER_TYPE2,
             @XML_IDENTIFIER_TYPE3,
             @XML_IDENTIFIER_TYPE4,
             @XML_NSF_NOTIF_DT,
             @XML_PENALTY_AMOUNT,
             @XML_REFERENCE,
			 @SUPPORT_USERID,
			 @WORKSTATION_ID)";
        /// <summary>
        /// Returns every row for one account, filing expiry year, filing number and supplement,
        /// whatever the fee type or denial status. The alias D lets the EXISTS clause appended in
        /// getMcsDenialFeeDetailDto correlate on this table's columns; without the alias that
        /// clause would not resolve.
        /// </summary>
        private static string SQL_GET_MCS_DENIAL_FEE_DETAIL = @"Select * from " + BasicDao.SCHEMA_TRANS + @".MCS_DENIAL_FEE_DETAIL D
           WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                       AND FL_EXP_CCYY = @FL_EXP_CCYY
                       AND FL_NBR = @FL_NBR
                       AND SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Rows are matched on account, fee type, filing expiry year, filing number, supplement
        /// number and UID, so one record receives the new values. ADM_FEE_TYPE
        /// and the key columns are never changed by this statement.
        /// </summary>
        private static string SQL_UPDATE_MCS_DENIAL_FEE_DETAIL = "Update " + BasicDao.SCHEMA_TRANS + @".MCS_DENIAL_FEE_DETAIL
            set CMCS_DENIAL_STATUS = @CMCS_DENIAL_STATUS,
				CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                CURRENCY_TYPE = @CURRENCY_TYPE,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                SRVC_TRANS_ID = @SRVC_TRANS_ID,
                XML_ACCOUNT = @XML_ACCOUNT,
                XML_ADMIN_AMOUNT = @XML_ADMIN_AMOUNT,
                XML_AMOUNT = @XML_AMOUNT,
                XML_AUTHORITY = @XML_AUTHORITY,
                XML_DENIAL_FEE_TYPE_DESC = @XML_DENIAL_FEE_TYPE_DESC,
                XML_DENIAL_TYPE = @XML_DENIAL_TYPE,
                XML_EFFECTIVE_DT = @XML_EFFECTIVE_DT,
                XML_IDENTIFIER_TYPE1 = @XML_IDENTIFIER_TYPE1,
                XML_IDENTIFIER_TYPE2 = @XML_IDENTIFIER_TYPE2,
                XML_IDENTIFIER_TYPE3 = @XML_IDENTIFIER_TYPE3,
                XML_IDENTIFIER_TYPE4 = @XML_IDENTIFIER_TYPE4,
                XML_NSF_NOTIF_DT = @XML_NSF_NOTIF_DT,
                XML_PENALTY_AMOUNT = @XML_PENALTY_AMOUNT,
                XML_REFERENCE = @XML_REFERENCE,
				SUPPORT_USERID=@SUPPORT_USERID,
				WORKSTATION_ID = @WORKSTATION_ID
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADM_FEE_TYPE = @ADM_FEE_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and UID = @UID
";
        /// <summary>
        /// Uses the same six-column match as the update statement, so only rows sharing all six
        /// values are removed; when none match, nothing is deleted and no error is raised.
        /// </summary>
        private static string SQL_DELETE_MCS_DENIAL_FEE_DETAIL = "Delete from " + BasicDao.SCHEMA_TRANS + @".MCS_DENIAL_FEE_DETAIL
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADM_FEE_TYPE = @ADM_FEE_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
              and UID = @UID";

        /// <summary>
        /// Matches only account, filing expiry year and filing number, so the result spans every
        /// supplement number, fee type and status of the filing; the blank lines inside the string
        /// are only whitespace.
        /// </summary>
        private static string SQL_GET_MCS_DENIAL_FEE_DETAIL_FOR_AUDIT = "Select * from " + BasicDao.SCHEMA_TRANS + @".MCS_DENIAL_FEE_DETAIL
            where ACCOUNT_NBR = @ACCOUNT_NBR
              
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              ";

        /// <summary>
        /// Adds the literal condition CMCS_DENIAL_STATUS='ACT' to a five-column match, so the
        /// overload using it never returns rows in any other status. The status value is part of
        /// the SQL text, not a bound parameter.
        /// </summary>
        private static string SQL_GET_MCS_DENIAL_FEE_DETAIL_TYPE = "Select * from " + BasicDao.SCHEMA_TRANS + @".MCS_DENIAL_FEE_DETAIL
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and ADM_FEE_TYPE = @ADM_FEE_TYPE
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR AND CMCS_DENIAL_STATUS='ACT'";
        /// <summary>
        /// Inserts one row built from all 30 DTO properties, adding values to the array in the same
        /// order as the column list in the statement. Any database error is logged with the DTO's
        /// serialized contents and rethrown wrapped; the affected-row count is not checked.
        /// </summary>
        public void insertMcsDenialFeeDetailDto(McsDenialFeeDetailDto mcsDenialFeeDetailDto)
        {
            logger.debug("Entering McsDenialFeeDetailDaoSql.insertMcsDenialFeeDetailDto()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_DENIAL_FEE_DETAIL);
                // The size 30 must equal the number of Populate calls below. Each call advances
                // paraIndex, so one call too many would throw IndexOutOfRangeException, and one
                // too few would leave a slot unpopulated when the array goes to AddRange.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(stmt, 30);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "ACCOUNT_NBR", mcsDenialFeeDetailDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "ADM_FEE_TYPE", mcsDenialFeeDetailDto.AdmFeeType);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "CMCS_DENIAL_STATUS", mcsDenialFeeDetailDto.CmcsDenialStatus);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "CREATE_TS", mcsDenialFeeDetailDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "CREATE_USERID", mcsDenialFeeDetailDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "CURRENCY_TYPE", mcsDenialFeeDetailDto.CurrencyType);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_EXP_CCYY", mcsDenialFeeDetailDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_NBR", mcsDenialFeeDetailDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "LAST_UPD_TS", mcsDenialFeeDetailDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "LAST_UPD_USERID", mcsDenialFeeDetailDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "OFFICE_ID", mcsDenialFeeDetailDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "SRVC_TRANS_ID", mcsDenialFeeDetailDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "SUP_NBR", mcsDenialFeeDetailDto.SupNbr);
                // The UID comes from the DTO as given; getMaxUid reports the highest UID already
                // stored for the same account, filing and supplement.
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "UID", mcsDenialFeeDetailDto.Uid);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_ACCOUNT", mcsDenialFeeDetailDto.XmlAccount);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_ADMIN_AMOUNT", mcsDenialFeeDetailDto.XmlAdminAmount);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_AMOUNT", mcsDenialFeeDetailDto.XmlAmount);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_AUTHORITY", mcsDenialFeeDetailDto.XmlAuthority);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_DENIAL_FEE_TYPE_DESC", mcsDenialFeeDetailDto.XmlDenialFeeTypeDesc);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_DENIAL_TYPE", mcsDenialFeeDetailDto.XmlDenialType);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_EFFECTIVE_DT", mcsDenialFeeDetailDto.XmlEffectiveDt);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_IDENTIFIER_TYPE1", mcsDenialFeeDetailDto.XmlIdentifierType1);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_IDENTIFIER_TYPE2", mcsDenialFeeDetailDto.XmlIdentifierType2);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_IDENTIFIER_TYPE3", mcsDenialFeeDetailDto.XmlIdentifierType3);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_IDENTIFIER_TYPE4", mcsDenialFeeDetailDto.XmlIdentifierType4);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_NSF_NOTIF_DT", mcsDenialFeeDetailDto.XmlNsfNotifDt);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_PENALTY_AMOUNT", mcsDenialFeeDetailDto.XmlPenaltyAmount);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_REFERENCE", mcsDenialFeeDetailDto.XmlReference);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "SUPPORT_USERID", mcsDenialFeeDetailDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "WORKSTATION_ID", mcsDenialFeeDetailDto.WorkStationId);

                // Parameters are attached only after every slot is populated. ExecuteNonQuery's
                // affected-row count is discarded.
                _daoImpl.AddRange(stmt, para);
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log line carries every DTO property value so a failed insert can be traced.
                // A new Exception then passes the original to the caller as its InnerException.
                logger.fatal("Exception in McsDenialFeeDetailDaoSql.insertMcsDenialFeeDetailDto()-Data[" + SerializationUtil.InvokeMethods(mcsDenialFeeDetailDto) + "]:" + e.Message);
                throw new Exception("Exception in McsDenialFeeDetailDaoSql.insertMcsDenialFeeDetailDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure. The command is disposed before its connection is
                // closed, and each null check covers a failure that happened before that object
                // was created.
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsDenialFeeDetailDaoSql.insertMcsDenialFeeDetailDto()");
        }

        /// <summary>
        /// Returns the rows of one filing supplement, or an empty list, never null, when nothing
        /// matches. When checkSuppFee is true, rows are kept only if MCS_IR_SUP_FEE holds at least
        /// one row for the same account, filing number, expiry year and supplement whose
        /// ADM_FEE_TYPE is one of five listed codes. The subquery never compares against
        /// D.ADM_FEE_TYPE, so the test passes or fails for the supplement as a whole, not for each
        /// detail row.
        /// </summary>
        public List<McsDenialFeeDetailDto> getMcsDenialFeeDetailDto(int accountNbr, short flExpCcyy, short flNbr, short supNbr,bool checkSuppFee)
        {
            logger.debug("Entering McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto()");
            // These entries only format the error log; the query gets its values from the bound
            // parameters below.
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("flExpCcyy", flExpCcyy);
            paras.Add("flNbr", flNbr);
            paras.Add("supNbr", supNbr);
            List<McsDenialFeeDetailDto> mcsDenialFeeDetailDtoList = new List<McsDenialFeeDetailDto>();


            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader reader = null;
            try
            {
                // A local copy is extended, so the shared static string stays the same for later
                // calls whatever checkSuppFee was.
                string sqlStmt = SQL_GET_MCS_DENIAL_FEE_DETAIL;
                if (checkSuppFee)
                {
                    // The leading space joins this clause onto the last WHERE condition, and the
                    // embedded line breaks are only whitespace. Example: for account 1001, filing
                    // 5, supplement 0 and a given expiry year, all detail rows of that supplement
                    // come back if a sup-fee row with those four values has type 'NSF', and none
                    // come back if its sup-fee rows carry only other types.
                    sqlStmt +=" AND EXISTS (SELECT 1\r\n                                   FROM   MCS_IR_SUP_FEE\r\n                                   WHERE  ACCOUNT_NBR = D.ACCOUNT_NBR\r\n                                          AND FL_NBR = D.FL_NBR\r\n                                          AND FL_EXP_CCYY = D.FL_EXP_CCYY\r\n                                          AND SUP_NBR = D.SUP_NBR\r\n                                          AND ADM_FEE_TYPE IN ( 'DFC', 'TLL', 'NSF', 'NSA', 'NSP' ))";
                }
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, sqlStmt);
                // Four parameters serve both forms of the statement, because the appended subquery
                // uses only correlated columns of D and adds no placeholders.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(stmt, 4);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "SUP_NBR", supNbr);
                _daoImpl.AddRange(stmt, para);
                reader = stmt.ExecuteReader();
                // Each row becomes a DTO through rsToDto. The reader is non-null here, so no null
                // entry is added to the list.
                while (reader.Read())
                {
                    mcsDenialFeeDetailDtoList.Add(rsToDto(reader));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                throw new Exception("Exception in McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed first, then the reader is closed, then the connection.
                // All three steps run whether or not the query failed.
                if (stmt != null) stmt.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto()");
            return mcsDenialFeeDetailDtoList;
        }

        /// <summary>
        /// Returns every row of a filing across all supplements, fee types and statuses, or an
        /// empty list when none match. This overload differs from the other two
        /// getMcsDenialFeeDetailDto overloads only by its three-parameter signature.
        /// </summary>
        public List<McsDenialFeeDetailDto> getMcsDenialFeeDetailDto(int accountNbr, short flExpCcyy, short flNbr)
        {
            logger.debug("Entering McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("flExpCcyy", flExpCcyy);
            paras.Add("flNbr", flNbr);
            List<McsDenialFeeDetailDto> mcsDenialFeeDetailDtoList = new List<McsDenialFeeDetailDto>();


            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_DENIAL_FEE_DETAIL_FOR_AUDIT);
                // Three parameters match the three placeholders of the audit statement. No SUP_NBR
                // is bound because that statement does not filter on it.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(stmt, 3);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_NBR", flNbr);
                _daoImpl.AddRange(stmt, para);
                reader = stmt.ExecuteReader();
                while (reader.Read())
                {
                    mcsDenialFeeDetailDtoList.Add(rsToDto(reader));
                }
            }
            catch (Exception e)
            {
                // The logged data holds the three filing values, not a DTO.
                logger.fatal("Exception in McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                throw new Exception("Exception in McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto()");
            return mcsDenialFeeDetailDtoList;
        }

        /// <summary>
        /// Returns the active rows of one fee type within a filing supplement. UID is not part of
        /// the match, so several rows come back when more than one active row shares these five
        /// values, and the list is empty when none is active; callers expecting a single record
        /// must handle both cases.
        /// </summary>
        public List<McsDenialFeeDetailDto> getMcsDenialFeeDetailDto(int accountNbr, string admFeeType, short flExpCcyy, short flNbr, short supNbr)
        {
            logger.debug("Entering McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("admFeeType", admFeeType);
            paras.Add("flExpCcyy", flExpCcyy);
            paras.Add("flNbr", flNbr);
            paras.Add("supNbr", supNbr);
            List<McsDenialFeeDetailDto> mcsDenialFeeDetailDtoList = new List<McsDenialFeeDetailDto>();


            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_DENIAL_FEE_DETAIL_TYPE);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(stmt, 5);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "ADM_FEE_TYPE", admFeeType);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "SUP_NBR", supNbr);
                _daoImpl.AddRange(stmt, para);
                reader = stmt.ExecuteReader();
                while (reader.Read())
                {
                    mcsDenialFeeDetailDtoList.Add(rsToDto(reader));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                throw new Exception("Exception in McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsDenialFeeDetailDaoSql.getMcsDenialFeeDetailDto()");
            return mcsDenialFeeDetailDtoList;
        }

        /// <summary>
        /// Overwrites the non-key columns of the row matching the DTO's account, fee type, filing,
        /// supplement and UID. CREATE_TS and CREATE_USERID are also rewritten from the DTO, so the
        /// caller must carry the original values to preserve them.
        /// </summary>
        public void updateMcsDenialFeeDetailDto(McsDenialFeeDetailDto mcsDenialFeeDetailDto)
        {
            // Both audit columns, SUPPORT_USERID and WORKSTATION_ID, are written from the DTO here
            // as well, so their current values on the DTO replace what the row held.
            logger.debug("Entering McsDenialFeeDetailDaoSql.updateMcsDenialFeeDetailDto()");

            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_DENIAL_FEE_DETAIL);
                // Thirty slots cover the 24 SET values and the six WHERE keys. They are filled in
                // a different order from the placeholders in the statement: key values follow the
                // SET values, and SUPPORT_USERID and WORKSTATION_ID come last. Each value carries
                // its placeholder's name.
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(stmt, 30);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "CMCS_DENIAL_STATUS", mcsDenialFeeDetailDto.CmcsDenialStatus);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "CREATE_TS", mcsDenialFeeDetailDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "CREATE_USERID", mcsDenialFeeDetailDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "CURRENCY_TYPE", mcsDenialFeeDetailDto.CurrencyType);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "LAST_UPD_TS", mcsDenialFeeDetailDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "LAST_UPD_USERID", mcsDenialFeeDetailDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "OFFICE_ID", mcsDenialFeeDetailDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "SRVC_TRANS_ID", mcsDenialFeeDetailDto.SrvcTransId);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_ACCOUNT", mcsDenialFeeDetailDto.XmlAccount);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_ADMIN_AMOUNT", mcsDenialFeeDetailDto.XmlAdminAmount);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_AMOUNT", mcsDenialFeeDetailDto.XmlAmount);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_AUTHORITY", mcsDenialFeeDetailDto.XmlAuthority);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_DENIAL_FEE_TYPE_DESC", mcsDenialFeeDetailDto.XmlDenialFeeTypeDesc);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_DENIAL_TYPE", mcsDenialFeeDetailDto.XmlDenialType);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_EFFECTIVE_DT", mcsDenialFeeDetailDto.XmlEffectiveDt);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_IDENTIFIER_TYPE1", mcsDenialFeeDetailDto.XmlIdentifierType1);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_IDENTIFIER_TYPE2", mcsDenialFeeDetailDto.XmlIdentifierType2);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_IDENTIFIER_TYPE3", mcsDenialFeeDetailDto.XmlIdentifierType3);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_IDENTIFIER_TYPE4", mcsDenialFeeDetailDto.XmlIdentifierType4);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_NSF_NOTIF_DT", mcsDenialFeeDetailDto.XmlNsfNotifDt);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_PENALTY_AMOUNT", mcsDenialFeeDetailDto.XmlPenaltyAmount);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "XML_REFERENCE", mcsDenialFeeDetailDto.XmlReference);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "ACCOUNT_NBR", mcsDenialFeeDetailDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "ADM_FEE_TYPE", mcsDenialFeeDetailDto.AdmFeeType);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_EXP_CCYY", mcsDenialFeeDetailDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_NBR", mcsDenialFeeDetailDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "SUP_NBR", mcsDenialFeeDetailDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "UID", mcsDenialFeeDetailDto.Uid);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "SUPPORT_USERID", mcsDenialFeeDetailDto.SupportUserId);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "WORKSTATION_ID", mcsDenialFeeDetailDto.WorkStationId);
                _daoImpl.AddRange(stmt, para);
                // A DTO whose six key values match no row updates nothing. The affected-row count
                // is discarded, so that case raises no error.
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsDenialFeeDetailDaoSql.updateMcsDenialFeeDetailDto()-Data[" + SerializationUtil.InvokeMethods(mcsDenialFeeDetailDto) + "]:" + e.Message);
                throw new Exception("Exception in McsDenialFeeDetailDaoSql.updateMcsDenialFeeDetailDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsDenialFeeDetailDaoSql.updateMcsDenialFeeDetailDto()");
        }

        /// <summary>
        /// Deletes the rows matching all six key values. The key is the same as in the update, so
        /// removing one record needs the UID read from that record. A key that no longer exists is
        /// deleted silently as zero rows.
        /// </summary>
        public void deleteMcsDenialFeeDetailDto(int accountNbr, string admFeeType, short flExpCcyy, short flNbr, short supNbr, short uid)
        {
            logger.debug("Entering McsDenialFeeDetailDaoSql.deleteMcsDenialFeeDetailDto()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("admFeeType", admFeeType);
            paras.Add("flExpCcyy", flExpCcyy);
            paras.Add("flNbr", flNbr);
            paras.Add("supNbr", supNbr);
            paras.Add("uid", uid);


            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_DENIAL_FEE_DETAIL);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(stmt, 6);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "ADM_FEE_TYPE", admFeeType);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "UID", uid);
                _daoImpl.AddRange(stmt, para);
                stmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The log holds the six key values from the dictionary, which lets a failed delete
                // be matched to its row.
                logger.fatal("Exception in McsDenialFeeDetailDaoSql.deleteMcsDenialFeeDetailDto()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                throw new Exception("Exception in McsDenialFeeDetailDaoSql.deleteMcsDenialFeeDetailDto():" + e.Message, e);
            }
            finally
            {
                if (stmt != null) stmt.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsDenialFeeDetailDaoSql.deleteMcsDenialFeeDetailDto()");
        }

        /// <summary>
        /// Builds a DTO from the reader's current row, reading each column by name, so the column
        /// order returned by Select * does not matter. It fills 28 properties. SupportUserId and
        /// WorkStationId are not read, so DTOs from the get methods keep whatever defaults the DTO
        /// type gives them. A null reader yields a null DTO.
        /// </summary>
        private McsDenialFeeDetailDto rsToDto(IDataReader reader)
        {
            McsDenialFeeDetailDto dto = null;
            if (reader != null)
            {
                dto = new McsDenialFeeDetailDto();
                dto.AccountNbr = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                dto.AdmFeeType = _daoImpl.getStringValue(reader, "ADM_FEE_TYPE");
                dto.CmcsDenialStatus = _daoImpl.getStringValue(reader, "CMCS_DENIAL_STATUS");
                dto.CreateTs = _daoImpl.getDateTimeValue(reader, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(reader, "CREATE_USERID");
                dto.CurrencyType = _daoImpl.getStringValue(reader, "CURRENCY_TYPE");
                dto.FlExpCcyy = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                dto.FlNbr = _daoImpl.getShortValue(reader, "FL_NBR");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(reader, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(reader, "LAST_UPD_USERID");
                dto.OfficeId = _daoImpl.getStringValue(reader, "OFFICE_ID");
                dto.SrvcTransId = _daoImpl.getIntValue(reader, "SRVC_TRANS_ID");
                dto.SupNbr = _daoImpl.getShortValue(reader, "SUP_NBR");
                dto.Uid = _daoImpl.getShortValue(reader, "UID");
                dto.XmlAccount = _daoImpl.getStringValue(reader, "XML_ACCOUNT");
                // The three amount columns are read through getDecimalValue, the identifiers
                // through getIntValue or getShortValue, and the rest as strings or date-times.
                dto.XmlAdminAmount = _daoImpl.getDecimalValue(reader, "XML_ADMIN_AMOUNT");
                dto.XmlAmount = _daoImpl.getDecimalValue(reader, "XML_AMOUNT");
                dto.XmlAuthority = _daoImpl.getStringValue(reader, "XML_AUTHORITY");
                dto.XmlDenialFeeTypeDesc = _daoImpl.getStringValue(reader, "XML_DENIAL_FEE_TYPE_DESC");
                dto.XmlDenialType = _daoImpl.getStringValue(reader, "XML_DENIAL_TYPE");
                // These two columns, named as dates, are read with getStringValue rather than
                // getDateTimeValue, so the DTO holds them as strings.
                dto.XmlEffectiveDt = _daoImpl.getStringValue(reader, "XML_EFFECTIVE_DT");
                dto.XmlIdentifierType1 = _daoImpl.getStringValue(reader, "XML_IDENTIFIER_TYPE1");
                dto.XmlIdentifierType2 = _daoImpl.getStringValue(reader, "XML_IDENTIFIER_TYPE2");
                dto.XmlIdentifierType3 = _daoImpl.getStringValue(reader, "XML_IDENTIFIER_TYPE3");
                dto.XmlIdentifierType4 = _daoImpl.getStringValue(reader, "XML_IDENTIFIER_TYPE4");
                dto.XmlNsfNotifDt = _daoImpl.getStringValue(reader, "XML_NSF_NOTIF_DT");
                dto.XmlPenaltyAmount = _daoImpl.getDecimalValue(reader, "XML_PENALTY_AMOUNT");
                dto.XmlReference = _daoImpl.getStringValue(reader, "XML_REFERENCE");
            }
            return dto;
        }

        /// <summary>
        /// MAX ignores fee type and status, so the result is the highest UID across all rows of one
        /// filing supplement. With no matching rows, MAX yields a single NULL rather than an empty
        /// result.
        /// </summary>
        private static string SQL_FETCH_MAX_UID = "SELECT MAX(UID) from " + BasicDao.SCHEMA_TRANS + @".MCS_DENIAL_FEE_DETAIL
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR ";
        /// <summary>
        /// Returns the highest UID for the supplement, or 0 when it has no rows. Example: with UIDs
        /// 1, 2 and 4 stored, the result is 4. A stored value outside the short range, such as
        /// 40000, makes Convert.ToInt16 throw OverflowException, which is logged and rethrown as a
        /// DaoException rather than the plain Exception the other methods use.
        /// </summary>
        public short getMaxUid(int accountNbr, short flExpCcyy, short flNbr, short supNbr)
        {
            logger.debug("Entering McsDenialFeeDetailDaoSql.getMaxUid()");
            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("accountNbr", accountNbr);
            paras.Add("flExpCcyy", flExpCcyy);
            paras.Add("flNbr", flNbr);
            paras.Add("supNbr", supNbr);
            // The result stays 0 if execution is never reached or no rows exist. Otherwise
            // the converted ExecuteScalar result replaces this value.
            short retVal = 0;


            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader reader = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_MAX_UID);
                IDbDataParameter[] para = _daoImpl.CreateIDbDataParameter(stmt, 4);
                int paraIndex = 0;
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(para[paraIndex++], "SUP_NBR", supNbr);
                _daoImpl.AddRange(stmt, para);
                object maxUid = stmt.ExecuteScalar();
                // Both checks are needed. ExecuteScalar gives DBNull for the NULL from MAX, and
                // Convert.ToInt16 on DBNull would throw InvalidCastException. A plain null,
                // returned when no row comes back at all, is also skipped.
                if (maxUid != null && maxUid != DBNull.Value) retVal = Convert.ToInt16(maxUid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsDenialFeeDetailDaoSql.getMaxUid()-Data[" + SerializationUtil.GiveStringOfParas(paras) + "]:" + e.Message);
                // The original exception stays as the inner exception of the DaoException, so
                // callers can still reach the database error.
                throw new DaoException("Exception in McsDenialFeeDetailDaoSql.getMaxUid():" + e.Message, e);
            }
            finally
            {
                // Closes in the same order as the read methods. The reader check is harmless here
                // because ExecuteScalar opens no reader that this method keeps.
                if (stmt != null) stmt.Dispose();
                if (reader != null) reader.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting McsDenialFeeDetailDaoSql.getMaxUid()");
            return retVal;
        }
    }
}
