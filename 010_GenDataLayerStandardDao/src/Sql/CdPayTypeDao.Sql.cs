/*
 * Maps rows of the CD_PAY_TYPE table in the SCHEMA_CD schema to and from CdPayTypeDto objects
 * through an injected IDao helper. Every public method follows the same sequence: open a
 * connection from the helper, build a command from one of the static SQL strings, attach named
 * parameters in the order they are populated, execute, then dispose the command and close the
 * reader and connection in a finally block. Single-row lookups and the full-row list queries share
 * rsToDto to turn the current reader row into a DTO. Failures are logged at fatal level with the
 * input data and rethrown as a plain Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using Util = Utility.Standard.Util;
using Dto = Utility.Standard.Dto.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using System.Data;
using System.Data.Common;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data access class for pay type rows; the key used by lookup, update and delete is the pair
    /// CD_EFF_DT and PAY_TYPE, so one pay type can have several rows with different effective
    /// dates.
    /// </summary>
    public class CdPayTypeDaoSql : BasicDao , CdPayTypeDao{

        /// <summary>
        /// Stores the helper that supplies connections, commands, parameters and typed column
        /// reads, creates a logger for this type and marks the base object as initialized; every
        /// method below depends on the helper being non-null.
        /// </summary>
        public CdPayTypeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new Util.AppLogger(typeof(CdPayTypeDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Insert of all sixteen written columns; the @ names in the values list must match the
        /// names given to PopulateIDbDataParameter in insertCdPayTypeDto. PAY_TYPE_DESC_F is not
        /// among the columns written here.
        /// </summary>
        private static String SQL_INSERT_CD_PAY_TYPE =
        "Insert into " + SCHEMA_CD + ".CD_PAY_TYPE(ALLOW_AMT_RETURN_F, CD_EFF_DT, CD_EXP_DT, CREATE_TS, CREATE_USERID, CURRENCY_TYPE, LAST_UPD_TS, LAST_UPD_USERID, LOC_ID, MAX_AMT_RETURN, PAY_TYPE, PAY_TYPE_DESC, SKIP_BANK_DEPOSIT_F, WEB_USE_F, WORKSTATION_ID,PRIORITY_ORDER)values(@ALLOW_AMT_RETURN_F, @CD_EFF_DT, @CD_EXP_DT, @CREATE_TS, @CREATE_USERID, @CURRENCY_TYPE, @LAST_UPD_TS, @LAST_UPD_USERID, @LOC_ID, @MAX_AMT_RETURN, @PAY_TYPE, @PAY_TYPE_DESC, @SKIP_BANK_DEPOSIT_F, @WEB_USE_F, @WORKSTATION_ID,@PRIORITY_ORDER)";

        /// <summary>
        /// Exact lookup on both key columns, returning every column so rsToDto can read all of
        /// them.
        /// </summary>
        private static String SQL_GET_CD_PAY_TYPE =
            "Select * from " + SCHEMA_CD + ".CD_PAY_TYPE where CD_EFF_DT =@CD_EFF_DT and PAY_TYPE =@PAY_TYPE";

        /// <summary>
        /// The SET list leaves out CD_EFF_DT and PAY_TYPE because they form the WHERE key, so this
        /// statement cannot change a row's key; every other written column, including CREATE_TS and
        /// CREATE_USERID, is overwritten from the DTO.
        /// </summary>
        private static String SQL_UPDATE_CD_PAY_TYPE =
        "Update " + SCHEMA_CD + @".CD_PAY_TYPE set ALLOW_AMT_RETURN_F = @ALLOW_AMT_RETURN_F, CD_EXP_DT = @CD_EXP_DT, CREATE_TS = @CREATE_TS, CREATE_USERID = @CREATE_USERID, CURRENCY_TYPE = @CURRENCY_TYPE, LAST_UPD_TS = @LAST_UPD_TS, LAST_UPD_USERID = @LAST_UPD_USERID, LOC_ID = @LOC_ID, MAX_AMT_RETURN = @MAX_AMT_RETURN, PAY_TYPE_DESC = @PAY_TYPE_DESC, SKIP_BANK_DEPOSIT_F = @SKIP_BANK_DEPOSIT_F, WEB_USE_F = @WEB_USE_F, WORKSTATION_ID = @WORKSTATION_ID, PRIORITY_ORDER =@PRIORITY_ORDER" +
        @" where CD_EFF_DT = @CD_EFF_DT and PAY_TYPE = @PAY_TYPE
";

        /// <summary>
        /// Deletes only the row whose effective date and pay type both match exactly.
        /// </summary>
        private static String SQL_DELETE_CD_PAY_TYPE =
            "Delete from " + SCHEMA_CD + ".CD_PAY_TYPE where CD_EFF_DT =@CD_EFF_DT and PAY_TYPE =@PAY_TYPE";


        /// <summary>
        /// The correlated subquery keeps, for each pay type, only the rows whose CD_EFF_DT equals
        /// the latest effective date stored for that pay type. For example, if a pay type has rows
        /// effective at D1 and a later D2, only the D2 row is returned; results are sorted by
        /// PRIORITY_ORDER.
        /// </summary>
        private static String GET_PAY_TYPE = "Select P.* from " + SCHEMA_CD + ".CD_PAY_TYPE P where P.CD_EFF_DT=(select MAX(CD_EFF_DT) from " + SCHEMA_CD + ".CD_PAY_TYPE  where PAY_TYPE=P.PAY_TYPE) order by PRIORITY_ORDER";
        /// <summary>
        /// Same latest-effective-date filter as GET_PAY_TYPE with no ORDER BY, so the row order is
        /// left to the database.
        /// </summary>
        private static String GET_PAY_TYPE_WITHOUT_ORDERBY = "Select P.* from " + SCHEMA_CD + ".CD_PAY_TYPE P where P.CD_EFF_DT=(select MAX(CD_EFF_DT) from " + SCHEMA_CD + ".CD_PAY_TYPE  where PAY_TYPE=P.PAY_TYPE)";

        /// <summary>
        /// Matches on pay type alone, so it can return one row per effective date stored for that
        /// pay type.
        /// </summary>
        private static String SQL_GET_CD_PAY_TYPE_BY_PAY_TYPE =
         "Select * from " + SCHEMA_CD + ".CD_PAY_TYPE where PAY_TYPE =@PAY_TYPE";


        /// <summary>
        /// Returns the first row read for the pay type, or null when none exists; because the query
        /// has no ORDER BY, which row comes first when several effective dates exist is decided by
        /// the database.
        /// </summary>
        public Dto.CdPayTypeDto getCdPayTypeDto(string payType)
        {
            logger.debug("Entering CdPayTypeDaoSql.getCdPayTypeDto()");

            // This dictionary only feeds the failure log message; the query parameters are built
            // separately below.
            Dictionary<string, object> CdPayTypeDaoParams = new Dictionary<string, object>();
            CdPayTypeDaoParams.Add("payType", (object) payType);

            Dto.CdPayTypeDto cdPayTypeDto= null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_CD_PAY_TYPE_BY_PAY_TYPE);

                // The count passed here must equal the number of PopulateIDbDataParameter calls
                // that follow, since index walks the returned array one slot per call.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "PAY_TYPE", payType);
                _daoImpl.AddRange(cmd, dbParams);
                dr = cmd.ExecuteReader();

                // Only one Read is done, so any further rows are ignored.
                if (dr.Read())
                {
                    cdPayTypeDto = rsToDto(dr);                    
                }

            }
            catch (DbException sqlException)
            {
                // Only DbException is caught, logged and wrapped; any other exception leaves the
                // method unlogged and unwrapped, though the finally block still releases the
                // resources.
                logger.fatal("Exception in CdPayTypeDaoSql.getCdPayTypeDto()-Data[" +
                  Util.SerializationUtil.GiveStringOfParas(CdPayTypeDaoParams) +
                    "]:" + sqlException.Message);
                throw new Exception("Exception in CdPayTypeDaoSql.getCdPayTypeDto():" + sqlException.Message,
                   sqlException);
            }
            finally
            {
                // Runs on success and on failure; each resource is null-checked because an
                // exception can occur before it was assigned.
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CdPayTypeDaoSql.getCdPayTypeDto()");
            return cdPayTypeDto;
        }





        /// <summary>
        /// Writes one new row from every written DTO property; the DTO must be non-null, since its
        /// properties are read before any database call can fail, and the row count returned by the
        /// database is not checked.
        /// </summary>
        public void insertCdPayTypeDto(Dto.CdPayTypeDto cdPayTypeDto)
        {
            logger.debug("Entering CdPayTypeDaoSql.insertCdPayTypeDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_CD_PAY_TYPE);

                // Sixteen slots, one for each populate call below; adding a column means changing
                // this count, the SQL text and the populate list together.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 16);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "ALLOW_AMT_RETURN_F", cdPayTypeDto.AllowAmtReturnF);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CD_EFF_DT", cdPayTypeDto.CdEffDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CD_EXP_DT", cdPayTypeDto.CdExpDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CREATE_TS", cdPayTypeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CREATE_USERID", cdPayTypeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CURRENCY_TYPE", cdPayTypeDto.CurrencyType);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LAST_UPD_TS", cdPayTypeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LAST_UPD_USERID", cdPayTypeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LOC_ID", cdPayTypeDto.LocId);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "MAX_AMT_RETURN", cdPayTypeDto.MaxAmtReturn);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "PAY_TYPE", cdPayTypeDto.PayType);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "PAY_TYPE_DESC", cdPayTypeDto.PayTypeDesc);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "SKIP_BANK_DEPOSIT_F", cdPayTypeDto.SkipBankDepositF);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WEB_USE_F", cdPayTypeDto.WebUseF);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WORKSTATION_ID", cdPayTypeDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "PRIORITY_ORDER", cdPayTypeDto.Priority_Order);
                _daoImpl.AddRange(cmd, dbParams);

                // A key or constraint error from the database surfaces as a DbException and goes
                // to the catch below.
                cmd.ExecuteNonQuery();
            }
            catch (DbException sqlException)
            {
                // Logs the DTO's contents, as produced by SerializationUtil.InvokeMethods, rather
                // than the parameter dictionary the lookups use.
                logger.fatal("Exception in CdPayTypeDaoSql.insertCdPayTypeDto()-Data[" +
                     Util.SerializationUtil.InvokeMethods(cdPayTypeDto) +
                    "]:" + sqlException.Message);
                throw new Exception("Exception in CdPayTypeDaoSql.insertCdPayTypeDto():" + sqlException.Message,
                   sqlException);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CdPayTypeDaoSql.insertCdPayTypeDto()");
        }

        /// <summary>
        /// Exact-key lookup: returns the DTO for the row with this effective date and pay type, or
        /// null when no row matches.
        /// </summary>
        public Dto.CdPayTypeDto getCdPayTypeDto(DateTime cdEffDt, String payType)
        {
            logger.debug("Entering CdPayTypeDaoSql.getCdPayTypeDto()");

            Dictionary<string, object> CdPayTypeDaoParams = new Dictionary<string, object>();
            CdPayTypeDaoParams.Add("cdEffDt", (object) cdEffDt);
            CdPayTypeDaoParams.Add("payType", (object) payType);

            Dto.CdPayTypeDto cdPayTypeDto= null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_CD_PAY_TYPE);

                // Two slots for the two key parameters populated below.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CD_EFF_DT", cdEffDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "PAY_TYPE", payType);
                _daoImpl.AddRange(cmd, dbParams);
                dr = cmd.ExecuteReader();

                // With both key columns matched, a single Read is enough to pick up the row.
                if (dr.Read())
                {
                    cdPayTypeDto = rsToDto(dr);                    
                }

            }
            catch (DbException sqlException)
            {
                logger.fatal("Exception in CdPayTypeDaoSql.getCdPayTypeDto()-Data[" +
                  Util.SerializationUtil.GiveStringOfParas(CdPayTypeDaoParams) +
                    "]:" + sqlException.Message);
                throw new Exception("Exception in CdPayTypeDaoSql.getCdPayTypeDto():" + sqlException.Message,
                   sqlException);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CdPayTypeDaoSql.getCdPayTypeDto()");
            return cdPayTypeDto;
        }


        /// <summary>
        /// Updates the row whose key equals the DTO's CdEffDt and PayType; when no row has that
        /// key, nothing changes and no error is raised, because the affected-row count from
        /// ExecuteNonQuery is discarded.
        /// </summary>
        public void updateCdPayTypeDto(Dto.CdPayTypeDto cdPayTypeDto)
        {
            logger.debug("Entering CdPayTypeDaoSql.updateCdPayTypeDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_CD_PAY_TYPE);

                // Sixteen slots: fourteen SET values followed by the two key values.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 16);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "ALLOW_AMT_RETURN_F", cdPayTypeDto.AllowAmtReturnF);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CD_EXP_DT", cdPayTypeDto.CdExpDt);
                // CREATE_TS and CREATE_USERID are written from the DTO as well, so a caller that
                // builds a fresh DTO rather than one read back via getCdPayTypeDto replaces the
                // stored creation values.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CREATE_TS", cdPayTypeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CREATE_USERID", cdPayTypeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CURRENCY_TYPE", cdPayTypeDto.CurrencyType);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LAST_UPD_TS", cdPayTypeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LAST_UPD_USERID", cdPayTypeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "LOC_ID", cdPayTypeDto.LocId);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "MAX_AMT_RETURN", cdPayTypeDto.MaxAmtReturn);                
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "PAY_TYPE_DESC", cdPayTypeDto.PayTypeDesc);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "SKIP_BANK_DEPOSIT_F", cdPayTypeDto.SkipBankDepositF);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WEB_USE_F", cdPayTypeDto.WebUseF);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "WORKSTATION_ID", cdPayTypeDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "PRIORITY_ORDER", cdPayTypeDto.Priority_Order);
                // The key parameters are added last; they feed the WHERE clause and are never
                // assigned by the SET list.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CD_EFF_DT", cdPayTypeDto.CdEffDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "PAY_TYPE", cdPayTypeDto.PayType);
                _daoImpl.AddRange(cmd, dbParams);

                // The affected-row count is discarded, so zero matched rows and one matched row
                // both return normally.
                cmd.ExecuteNonQuery();
            }
            catch (DbException sqlException)
            {
                logger.fatal("Exception in CdPayTypeDaoSql.updateCdPayTypeDto()-Data[" +
                     Util.SerializationUtil.InvokeMethods(cdPayTypeDto) +
                    "]:" + sqlException.Message);
                throw new Exception("Exception in CdPayTypeDaoSql.updateCdPayTypeDto():" + sqlException.Message,
                   sqlException);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CdPayTypeDaoSql.updateCdPayTypeDto()");
        }


        /// <summary>
        /// Removes the row with this exact key; deleting a key that does not exist completes
        /// without error because the affected count is not checked.
        /// </summary>
        public void deleteCdPayTypeDto(DateTime cdEffDt, String payType)
        {
            logger.debug("Entering CdPayTypeDaoSql.deleteCdPayTypeDto()");

            // Kept only so the failure log can show which key was being deleted.
            Dictionary<string, object> CdPayTypeDaoParams = new Dictionary<string, object>();
            CdPayTypeDaoParams.Add("cdEffDt", (object) cdEffDt);
            CdPayTypeDaoParams.Add("payType", (object) payType);

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_CD_PAY_TYPE);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int index = 0;
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CD_EFF_DT", cdEffDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "PAY_TYPE", payType);
                _daoImpl.AddRange(cmd, dbParams);

                // Deletes are keyed on both columns, so other effective-date rows for the same pay
                // type are left in place.
                cmd.ExecuteNonQuery();
            }
            catch (DbException sqlException)
            {
                logger.fatal("Exception in CdPayTypeDaoSql.deleteCdPayTypeDto()-Data[" +
                  Util.SerializationUtil.GiveStringOfParas(CdPayTypeDaoParams) +
                    "]:" + sqlException.Message);
                throw new Exception("Exception in CdPayTypeDaoSql.deleteCdPayTypeDto():" + sqlException.Message,
                   sqlException);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CdPayTypeDaoSql.deleteCdPayTypeDto()");
        }


        /// <summary>
        /// Builds a DTO from the reader's current row and returns null only when the reader itself
        /// is null; callers invoke it only after Read has returned true, so a row is always
        /// positioned.
        /// </summary>
        private Dto.CdPayTypeDto rsToDto(IDataReader dr)
        {
            Dto.CdPayTypeDto cdPayTypeDto = null;

            // Each getter looks up its column by name, so the result set must contain every column
            // listed here; the SELECT * queries in this class supply them.
            if (dr != null)
            {
                cdPayTypeDto = new Dto.CdPayTypeDto();
                cdPayTypeDto.AllowAmtReturnF = _daoImpl.getStringValue(dr, "ALLOW_AMT_RETURN_F");
                cdPayTypeDto.CdEffDt = _daoImpl.getDateTimeValue(dr, "CD_EFF_DT");
                cdPayTypeDto.CdExpDt = _daoImpl.getDateTimeValue(dr, "CD_EXP_DT");
                cdPayTypeDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                cdPayTypeDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                cdPayTypeDto.CurrencyType = _daoImpl.getStringValue(dr, "CURRENCY_TYPE");
                cdPayTypeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                cdPayTypeDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                cdPayTypeDto.LocId = _daoImpl.getStringValue(dr, "LOC_ID");
                cdPayTypeDto.MaxAmtReturn = _daoImpl.getDecimalValue(dr, "MAX_AMT_RETURN");
                cdPayTypeDto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
                cdPayTypeDto.PayTypeDesc = _daoImpl.getStringValue(dr, "PAY_TYPE_DESC");
                cdPayTypeDto.SkipBankDepositF = _daoImpl.getStringValue(dr, "SKIP_BANK_DEPOSIT_F");
                cdPayTypeDto.WebUseF = _daoImpl.getStringValue(dr, "WEB_USE_F");
                cdPayTypeDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                // PAY_TYPE_DESC_F is read back here even though insert and update do not write it,
                // so its value comes from whatever the table already holds.
                cdPayTypeDto.PayTypeDescF = _daoImpl.getStringValue(dr, "PAY_TYPE_DESC_F");
                cdPayTypeDto.Priority_Order = _daoImpl.getIntValue(dr, "PRIORITY_ORDER");
            }
            return cdPayTypeDto;
        }


        /// <summary>
        /// Returns the latest-effective row of each pay type ordered by PRIORITY_ORDER, or an empty
        /// list when the table has no rows.
        /// </summary>
        public List<Dto.CdPayTypeDto> getpayTypeDtos()
        {
            logger.debug("Entering CdPayTypeDaoSql.getpayTypeDtos()");
            List<Dto.CdPayTypeDto> allCdPayTypeDtos = new List<Dto.CdPayTypeDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_PAY_TYPE);
                dr = cmd.ExecuteReader();
                // Each row goes through rsToDto, so every list entry is a fully populated DTO.
                while (dr.Read())
                {
                    allCdPayTypeDtos.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                // Unlike the single-row methods, this catches every exception type and wraps it,
                // so callers always receive a plain Exception with the original as its inner
                // exception.
                logger.fatal("Exception in CdPayTypeDaoSql.getpayTypeDtos():" + e);
                throw new Exception("Exception in CdPayTypeDaoSql.getpayTypeDtos():" + e.Message,
                   e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CdPayTypeDaoSql.getpayTypeDtos()");
            return allCdPayTypeDtos;
        }


        /// <summary>
        /// Same rows as getpayTypeDtos without the sort; use it when the caller does its own
        /// ordering or does not need one.
        /// </summary>
        public List<Dto.CdPayTypeDto> getpayTypeWithoutOrderByDtos()
        {
            logger.debug("Entering CdPayTypeDaoSql.getpayTypeWithoutOrderByDtos()");
            List<Dto.CdPayTypeDto> allCdPayTypeDtos = new List<Dto.CdPayTypeDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_PAY_TYPE_WITHOUT_ORDERBY);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    allCdPayTypeDtos.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdPayTypeDaoSql.getpayTypeWithoutOrderByDtos():" + e);
                throw new Exception("Exception in CdPayTypeDaoSql.getpayTypeWithoutOrderByDtos():" + e.Message,
                   e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting CdPayTypeDaoSql.getpayTypeWithoutOrderByDtos()");
            return allCdPayTypeDtos;
        }


        /// <summary>
        /// A row passes only when its effective date is on or before the first parameter and its
        /// expiry date is strictly after the second. Passing the same date T for both returns the
        /// rows in effect on T: a row effective at T and expiring after T is included, while a row
        /// expiring exactly at T is not. Rows with a null CD_EXP_DT never satisfy the comparison,
        /// following SQL null rules.
        /// </summary>
        public static string FETCH_CD_PAY_TYPE =
            "SELECT * FROM " + SCHEMA_CD + ".CD_PAY_TYPE"
            + " WHERE CD_EFF_DT <=@CD_EFF_DT AND CD_EXP_DT > @CD_EXP_DT"
            + " ORDER BY PRIORITY_ORDER";

        /// <summary>
        /// Runs FETCH_CD_PAY_TYPE with effDate bound to the effective-date bound and expDate to the
        /// expiry bound, returning full DTOs ordered by PRIORITY_ORDER, or an empty list when
        /// nothing matches.
        /// </summary>
        public List<Dto.CdPayTypeDto> getCdPayTypes(DateTime effDate, DateTime expDate)
        {
            logger.debug("Entering CdPayTypeDaoSql().getCdPayTypes()");

            List<Dto.CdPayTypeDto> CdPayTypeDtoes = new List<Dto.CdPayTypeDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_CD_PAY_TYPE);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int index = 0;
                // Parameter names match the placeholders even though the values are range bounds,
                // not key values.
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CD_EFF_DT", effDate);
                _daoImpl.PopulateIDbDataParameter(dbParams[index++], "CD_EXP_DT", expDate);
                _daoImpl.AddRange(cmd, dbParams);

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    CdPayTypeDtoes.Add(rsToDto(dr));
                }
            }

            catch (Exception e)
            {
                logger.fatal("Exception in CdPayTypeDaoSql().getCdPayTypes():" + e);
                throw new Exception("Exception in CdPayTypeDaoSql().getCdPayTypes():" + e.Message,
                    e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting CdPayTypeDaoSql().getCdPayTypes()");
            return CdPayTypeDtoes;
        }


        /// <summary>
        /// Selects only four columns for pay types whose description contains "pre" or "stored"
        /// anywhere, with no effective-date filter, so every stored effective-date row of a
        /// matching pay type is returned; whether the match is case-sensitive depends on the
        /// database collation.
        /// </summary>
        public static String FETCH_CD_PAY_TYPE_DESC = "SELECT PAY_TYPE_DESC,PAY_TYPE_DESC_F,CURRENCY_TYPE,PAY_TYPE" +
          " FROM " + SCHEMA_CD + ".CD_PAY_TYPE WHERE PAY_TYPE_DESC like '%pre%' or PAY_TYPE_DESC like '%stored%' ";

        /// <summary>
        /// Returns a lightweight DTO per matching row, built by hand because rsToDto would ask for
        /// columns this query does not select.
        /// </summary>
        public List<Dto.CdPayTypeDto> getPayTypeDescForPrepaid()
        {
            logger.debug("Entering CdPayTypeDaoSql().getPayTypeDescForPrepaid()");

            List<Dto.CdPayTypeDto> CdPayTypeDtoes = new List<Dto.CdPayTypeDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_CD_PAY_TYPE_DESC);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // Only the four selected columns are copied; every other DTO property keeps
                    // its default value, so these objects are not suitable to pass to
                    // updateCdPayTypeDto.
                    Dto.CdPayTypeDto cdPayTypeDto = new Dto.CdPayTypeDto();

                    cdPayTypeDto.PayTypeDesc = _daoImpl.getStringValue(dr, "PAY_TYPE_DESC");
                    cdPayTypeDto.PayTypeDescF = _daoImpl.getStringValue(dr, "PAY_TYPE_DESC_F");
                    cdPayTypeDto.CurrencyType = _daoImpl.getStringValue(dr, "CURRENCY_TYPE");
                    cdPayTypeDto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");

                    // Rows are added in reader order; the query has no ORDER BY, so that order is
                    // left to the database.
                    CdPayTypeDtoes.Add(cdPayTypeDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdPayTypeDaoSql().getPayTypeDescForPrepaid():" + e);
                throw new Exception("Exception in CdPayTypeDaoSql().getPayTypeDescForPrepaid():" + e.Message,
                    e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting CdPayTypeDaoSql().getPayTypeDescForPrepaid()");
            return CdPayTypeDtoes;
        }
    }
}
