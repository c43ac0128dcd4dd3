/*
 * Reads and writes rows of the MCS_IR_CLIENT_AUDIT_PERCENT table, keyed by account, FL number,
 * expiry year, expiry month and supplement number, and reads the adjustment reasons stored in
 * MCS_IR_AUDIT_FEE_ADJUSTMENT. Each public method asks the injected IDao for a connection, builds
 * a command from one of the static SQL strings, binds named parameters, executes, and releases the
 * command, reader and connection in a finally block. The single-row lookup and the list query
 * share rsToDto to turn reader rows into DTOs. The list query builds its WHERE clause at run time
 * and treats -1 in any key argument as "no filter", and getIrClientAuditPercentFor is a thin array
 * wrapper over it. Every failure is logged at fatal level and rethrown as a plain Exception whose
 * InnerException is the original error.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements McsIrClientAuditPercentDao on top of BasicDao; logger, _daoImpl, _isInitialized
    /// and SCHEMA_TRANS are not declared in this class and come from the base.
    /// </summary>
    public class McsIrClientAuditPercentDaoSql : BasicDao, McsIrClientAuditPercentDao
    {
        /**
         * Constructor
         */
        public McsIrClientAuditPercentDaoSql(IDao daoImpl) : base()
        {
            // Every database action below goes through this IDao: it hands out connections,
            // creates commands and parameter arrays, binds values and reads typed column values. A
            // null here is not checked; it surfaces as a NullReferenceException on the first call,
            // which that method logs and rethrows wrapped.
            this._daoImpl = daoImpl;

            // The logger is typed on this class, so its entries are attributed here; each method
            // writes entry and exit debug lines and a fatal line on failure.
            logger = new AppLogger(typeof(McsIrClientAuditPercentDaoSql));
            _isInitialized = true;
        }

        //Sql statement prepared for insertion
        private static string SQL_INSERT_MCS_IR_CLIENT_AUDIT_PERCENT =
            "Insert into " + SCHEMA_TRANS + ".MCS_IR_CLIENT_AUDIT_PERCENT" +
            @"
            (ACCOUNT_NBR,
             FL_EXP_CCYY,
             FL_EXP_MM,
             FL_NBR,
             INVOICE_DT,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             PERCENT_ASSESSED,
             SUP_NBR,
             OFFICE_ID,
             WORKSTATION_ID)
            values
            ( @ACCOUNT_NBR,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@FL_NBR,
				@INVOICE_DT,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@PERCENT_ASSESSED,
				@SUP_NBR,
				@OFFICE_ID,
				@WORKSTATION_ID)";

        //Sql statement prepared for retrieval
        private static string SQL_GET_MCS_IR_CLIENT_AUDIT_PERCENT =
            "Select * from " + SCHEMA_TRANS + ".MCS_IR_CLIENT_AUDIT_PERCENT" +
            @"
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR";

        //Sql statement prepared for update
        private static String SQL_UPDATE_MCS_IR_CLIENT_AUDIT_PERCENT =
            "Update " + SCHEMA_TRANS + ".MCS_IR_CLIENT_AUDIT_PERCENT" +
            @"
            set INVOICE_DT = @INVOICE_DT,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                PERCENT_ASSESSED = @PERCENT_ASSESSED,
                OFFICE_ID = @OFFICE_ID,
                WORKSTATION_ID = @WORKSTATION_ID
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR
";


        //Sql statement prepared for delete
        private static String SQL_DELETE_MCS_IR_CLIENT_AUDIT_PERCENT =
            "Delete from " + SCHEMA_TRANS + ".MCS_IR_CLIENT_AUDIT_PERCENT" +
            @"
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and FL_EXP_MM = @FL_EXP_MM
              and FL_NBR = @FL_NBR
              and SUP_NBR = @SUP_NBR";


        //SQL statement to retrieve all MCS_IR_CLIENT_AUDIT_PERCENT records
        private static string SQL_GET_CLIENT_AUDIT_PERCENT_DTOS = "SELECT * FROM " + SCHEMA_TRANS +
            ".MCS_IR_CLIENT_AUDIT_PERCENT ";

        //SQL statement to retrieve all adjustment reasons
        private static string SQL_GET_ADJ_REASONS_LIST = "SELECT UNIQUE(ADJUSTMENT_REASON) AS ADJ_REASON FROM " + SCHEMA_TRANS +
            ".MCS_IR_AUDIT_FEE_ADJUSTMENT ";

        /**
         * Inserts a record into MCS_IR_CLIENT_AUDIT_PERCENT.
         * @mcsIrClientAuditPercentDto a McsIrClientAuditPercentDto object
         * @throws Exception
         */
        public void insertMcsIrClientAuditPercentDto(McsIrClientAuditPercentDto mcsIrClientAuditPercentDto)
        {
            // Writes one new row. All eleven columns, key and non-key, are taken straight from the
            // DTO with no defaults filled in here, so LAST_UPD_TS and LAST_UPD_USERID are stored
            // exactly as the caller set them. A duplicate key or constraint error raised by the
            // database ends up in the catch below.
            logger.debug("Entering McsIrClientAuditPercentDaoSql.insertMcsIrClientAuditPercentDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_CLIENT_AUDIT_PERCENT);

                // The array size must equal the number of binding calls that follow, here 11 and
                // 11; adding a column to the INSERT without raising this count makes parms[i++]
                // run past the end of the array.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 11);

                int i = 0;
                // Each name is the SQL placeholder without its @ prefix; a name that matches no
                // placeholder in SQL_INSERT_MCS_IR_CLIENT_AUDIT_PERCENT leaves that value unbound.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", mcsIrClientAuditPercentDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", mcsIrClientAuditPercentDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", mcsIrClientAuditPercentDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", mcsIrClientAuditPercentDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_DT", mcsIrClientAuditPercentDto.InvoiceDt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsIrClientAuditPercentDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsIrClientAuditPercentDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PERCENT_ASSESSED", mcsIrClientAuditPercentDto.PercentAssessed);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", mcsIrClientAuditPercentDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsIrClientAuditPercentDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsIrClientAuditPercentDto.WorkstationId);

                _daoImpl.AddRange(cmd, parms);
                // The affected-row count is discarded, so success means only that the database
                // raised no error.
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                // The whole DTO is serialised into the fatal log so the failing values can be
                // traced; the rethrown Exception keeps exc as InnerException, so callers can still
                // reach the provider's own error.
                logger.fatal("Exception in McsIrClientAuditPercentDaoSql.insertMcsIrClientAuditPercentDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrClientAuditPercentDto) + "]:" + exc.Message);
                throw new Exception("Exception in McsIrClientAuditPercentDaoSql.insertMcsIrClientAuditPercentDto():" + exc.Message, exc);
            }
            finally
            {
                // Each resource is released only if it was created, so a failure in
                // getDatabaseConnection or CreateIDbCommand reaches here with nulls and skips
                // them; the connection is closed on every path, including after the rethrow above.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrClientAuditPercentDaoSql.insertMcsIrClientAuditPercentDto()");
        }

        /**
         * Gets a McsIrClientAuditPercentDto using the given key values from the Database.
         * @return	Requested McsIrClientAuditPercentDto or null if no record was found
         * for the given key values.
         * @throws Exception
         */
        public McsIrClientAuditPercentDto getMcsIrClientAuditPercentDto(int accountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr)
        {
            // Looks up one row by the full five-column key. The argument order is account, FL
            // number, expiry year, expiry month, supplement, and the last four are all short, so a
            // caller that swaps two of them still compiles and silently queries the wrong key.
            logger.debug("Entering McsIrClientAuditPercentDaoSql.getMcsIrClientAuditPercentDto()");

            // paramMap is used only to put the key values into the fatal log if the lookup fails;
            // it plays no part in the query.
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("flExpCcyy", flExpCcyy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("supNbr", supNbr);

            McsIrClientAuditPercentDto mcsIrClientAuditPercentDto = null;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_CLIENT_AUDIT_PERCENT);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 5);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();
                // Any further matching rows are ignored; with no match the DTO stays null and null
                // is returned instead of an exception.
                if (dr.Read())
                {
                    // rsToDto reads whichever row the reader is positioned on, so it may only be
                    // called after Read() has returned true.
                    mcsIrClientAuditPercentDto = rsToDto(dr);
                }
            }
            catch (Exception exc)
            {
                logger.fatal("Exception in McsIrClientAuditPercentDaoSql.getMcsIrClientAuditPercentDto()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + exc.Message);
                throw new Exception("Exception in McsIrClientAuditPercentDaoSql.getMcsIrClientAuditPercentDto():" + exc.Message, exc);
            }
            finally
            {
                // All three are null-checked because any of the creating calls may have thrown
                // before the later ones ran.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrClientAuditPercentDaoSql.getMcsIrClientAuditPercentDto()");
            return mcsIrClientAuditPercentDto;
        }

        /**
          * Updates the database record with the new object.
          * @param McsIrClientAuditPercentDto
          * @throws Exception
          */
        public void updateMcsIrClientAuditPercentDto(McsIrClientAuditPercentDto mcsIrClientAuditPercentDto)
        {
            // Rewrites the six non-key columns of the row whose five key columns match the DTO.
            // The key columns are never changed by this statement, so altering a key property on
            // the DTO points the update at a different row rather than moving the row.
            logger.debug("Entering McsIrClientAuditPercentDaoSql.updateMcsIrClientAuditPercentDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_CLIENT_AUDIT_PERCENT);

                // Eleven slots for eleven bindings: the six SET values plus the five key values
                // used by the WHERE clause.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 11);

                int i = 0;
                // The same DTO supplies both the new values and the key that selects the row to
                // change.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "INVOICE_DT", mcsIrClientAuditPercentDto.InvoiceDt);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_TS", mcsIrClientAuditPercentDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LAST_UPD_USERID", mcsIrClientAuditPercentDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PERCENT_ASSESSED", mcsIrClientAuditPercentDto.PercentAssessed);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", mcsIrClientAuditPercentDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", mcsIrClientAuditPercentDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", mcsIrClientAuditPercentDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", mcsIrClientAuditPercentDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", mcsIrClientAuditPercentDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", mcsIrClientAuditPercentDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "WORKSTATION_ID", mcsIrClientAuditPercentDto.WorkstationId);

                _daoImpl.AddRange(cmd, parms);
                // The row count is ignored, so an update whose key matches no row finishes without
                // error, and callers cannot tell from this method whether anything changed.
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                // As in the insert, the whole DTO is serialised into the fatal log before the
                // wrapped rethrow.
                logger.fatal("Exception in McsIrClientAuditPercentDaoSql.updateMcsIrClientAuditPercentDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrClientAuditPercentDto) + "]:" + exc.Message);
                throw new Exception("Exception in McsIrClientAuditPercentDaoSql.updateMcsIrClientAuditPercentDto():" + exc.Message, exc);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrClientAuditPercentDaoSql.updateMcsIrClientAuditPercentDto()");
        }

        /**
         * Deletes the record with the given key values.
         * @throws Exception
         */
        public void deleteMcsIrClientAuditPercentDto(int accountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr)
        {
            // Removes the row matching the full five-column key, taking arguments in the same
            // order as getMcsIrClientAuditPercentDto. The affected-row count is discarded, so
            // deleting a key that does not exist is not reported.
            logger.debug("Entering McsIrClientAuditPercentDaoSql.deleteMcsIrClientAuditPercentDto()");
            // Used only to record the key values in the fatal log on failure.
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("flExpCcyy", flExpCcyy);
            paramMap.Add("flExpMm", flExpMm);
            paramMap.Add("flNbr", flNbr);
            paramMap.Add("supNbr", supNbr);

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_CLIENT_AUDIT_PERCENT);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, 5);

                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", flExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", flExpMm);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", flNbr);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", supNbr);

                _daoImpl.AddRange(cmd, parms);
                cmd.ExecuteNonQuery();
            }
            catch (Exception exc)
            {
                logger.fatal("Exception in McsIrClientAuditPercentDaoSql.deleteMcsIrClientAuditPercentDto()-Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "]:" + exc.Message);
                throw new Exception("Exception in McsIrClientAuditPercentDaoSql.deleteMcsIrClientAuditPercentDto():" + exc.Message, exc);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrClientAuditPercentDaoSql.deleteMcsIrClientAuditPercentDto()");
        }

        //Get the MCS_IR_CLIENT_AUDIT_PERCENT from ResultSet
        private McsIrClientAuditPercentDto rsToDto(IDataReader dr)
        {
            // Maps the current reader row to a new DTO one column at a time through the IDao's
            // typed getters, so how a NULL column is converted is decided by those getters, not
            // here. A null reader yields a null DTO; both callers in this class pass a reader that
            // has just returned true from Read().
            logger.debug("Entering McsIrClientAuditPercentDaoSql.rsToDto()");

            McsIrClientAuditPercentDto mcsIrClientAuditPercentDto = null;

            if (dr != null)
            {
                mcsIrClientAuditPercentDto = new McsIrClientAuditPercentDto();
                // The queries use SELECT *, and each getter is given a column name, so these names
                // must match the table's columns. PERCENT_ASSESSED is read as an int, and the
                // expiry and number fields as shorts, matching the key types of the public
                // methods.
                mcsIrClientAuditPercentDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsIrClientAuditPercentDto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                mcsIrClientAuditPercentDto.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                mcsIrClientAuditPercentDto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                mcsIrClientAuditPercentDto.InvoiceDt = _daoImpl.getDateTimeValue(dr, "INVOICE_DT");
                mcsIrClientAuditPercentDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrClientAuditPercentDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrClientAuditPercentDto.PercentAssessed = _daoImpl.getIntValue(dr, "PERCENT_ASSESSED");
                mcsIrClientAuditPercentDto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                mcsIrClientAuditPercentDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrClientAuditPercentDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }

            logger.debug("Exiting McsIrClientAuditPercentDaoSql.rsToDto()");
            return mcsIrClientAuditPercentDto;
        }

        /**
        * Gets all or the filtered list of MCS_IR_CLIENT_AUDIT_PERCENT from the database
        * @throws Exception
        */
        public List<McsIrClientAuditPercentDto> getClientAuditPercentDtos(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr)
        {
            // Returns every row that matches the key arguments that are not -1; a -1 argument
            // drops that column from the filter, so passing -1 for all five returns the whole
            // table. When nothing matches, the result is an empty list, never null.
            logger.debug("Entering McsIrClientAuditPercentDaoSql.getClientAuditPercentDtos()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            McsIrClientAuditPercentDto mcsIrClientAuditPercentDto = null;

            // Stays empty when every argument is -1, in which case the SELECT runs with no WHERE
            // clause at all.
            string whereClause = "";
            List<McsIrClientAuditPercentDto> mcsIrClientAuditPercentDtos = new List<McsIrClientAuditPercentDto>();

            //number of parameters in the query to get MCS_IR_CLIENT_AUDIT_PERCENT
            int parmCounter = 0;

            try
            {

                // First pass: each argument other than -1 appends one condition through
                // ConcateSqlQueryUtil and raises parmCounter by one. For example, accountNbr 1234
                // and supNbr 2 with the rest -1 give two conditions and parmCounter 2.
                if (accountNbr != -1)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " ACCOUNT_NBR = @ACCOUNT_NBR ");
                    parmCounter += 1;
                }

                if (flNbr != -1)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " FL_NBR = @FL_NBR ");
                    parmCounter += 1;
                }

                if (flExpCcYy != -1)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " FL_EXP_CCYY = @FL_EXP_CCYY ");
                    parmCounter += 1;
                }

                if (flExpMm != -1)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " FL_EXP_MM = @FL_EXP_MM ");
                    parmCounter += 1;
                }

                if (supNbr != -1)
                {
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, " SUP_NBR = @SUP_NBR ");
                    parmCounter += 1;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_CLIENT_AUDIT_PERCENT_DTOS + whereClause);
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(cmd, parmCounter);

                // The array was sized from parmCounter, so this second pass must test the same
                // arguments with the same -1 checks in the same order. With the example above it
                // fills parms[0] with ACCOUNT_NBR and parms[1] with SUP_NBR; if one pass gained a
                // condition the other lacked, i would either run past the array or leave a slot
                // unfilled.
                int i = 0;

                if (accountNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", accountNbr);
                }

                if (flNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_NBR", flNbr);
                }

                if (flExpCcYy != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_CCYY", flExpCcYy);
                }

                if (flExpMm != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "FL_EXP_MM", flExpMm);
                }

                if (supNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_NBR", supNbr);
                }

                _daoImpl.AddRange(cmd, parms);
                dr = cmd.ExecuteReader();

                // Each matching row becomes its own DTO; rows come in whatever order the database
                // returns them, because the query has no ORDER BY.
                while (dr.Read())
                {
                    mcsIrClientAuditPercentDto = rsToDto(dr);
                    mcsIrClientAuditPercentDtos.Add(mcsIrClientAuditPercentDto);
                }
            }
            catch (Exception exc)
            {
                // Unlike the single-row methods, this log line does not record the filter values;
                // concatenating exc writes its full ToString(), stack trace included.
                logger.fatal("Exception in  McsIrClientAuditPercentDaoSql.getClientAuditPercentDtos() - Exception : " + exc);
                throw new Exception("Exception : McsIrClientAuditPercentDaoSql.getClientAuditPercentDtos() : " + exc.Message, exc);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting McsIrClientAuditPercentDaoSql.getClientAuditPercentDtos()");

            return mcsIrClientAuditPercentDtos;
        }

        /// <summary>
        /// transactionNbr is the supplement number of the audit transaction; the rows come from
        /// getClientAuditPercentDtos for that supplement.
        /// </summary>
        public McsIrClientAuditPercentDto[] getIrClientAuditPercentFor(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int transactionNbr)
        {
            // transactionNbr is narrowed to short and passed as the SUP_NBR filter, so -1 still
            // means "no supplement filter". The cast is unchecked by default in C#, so a value
            // outside -32768..32767 wraps around: 70000 becomes 4464 (70000 − 65536) and filters
            // on that supplement instead. The list is copied into a new array, so an empty result
            // gives a zero-length array.
            return getClientAuditPercentDtos(accountNbr, fltNbr, fltExpCcYy, fltExpMm, (short)transactionNbr).ToArray();
        }

        /**
        * Gets all the list of Adjustment Reasons from the database
        * @throws Exception
        */
        public List<string> getAdjustmentReasonList()
        {
            // Reads from MCS_IR_AUDIT_FEE_ADJUSTMENT, a different table from the rest of this
            // class. UNIQUE makes the query return each distinct reason once, and no parameters
            // are bound because the statement has no placeholders.
            logger.debug("Entering McsIrClientAuditPercentDaoSql.getAdjustmentReasonList()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            //stores the adjustment reasons
            List<string> adjustmentReasons = new List<string>();

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ADJ_REASONS_LIST);

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    // The column is read by its alias ADJ_REASON from the SELECT, not by
                    // ADJUSTMENT_REASON, so the alias and this lookup must change together; how a
                    // NULL reason comes back is decided by getStringValue.
                    adjustmentReasons.Add(_daoImpl.getStringValue(dr, "ADJ_REASON"));
                }
            }
            catch (Exception exc)
            {
                logger.fatal("Exception in  McsIrClientAuditPercentDaoSql.getAdjustmentReasonList() - Exception : " + exc);
                throw new Exception("Exception : McsIrClientAuditPercentDaoSql.getAdjustmentReasonList() : " + exc.Message, exc);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            // The list keeps the order the reader returned, since the query has no ORDER BY, and
            // is empty rather than null when the table holds no reasons.
            logger.debug("Exiting McsIrClientAuditPercentDaoSql.getAdjustmentReasonList()");

            return adjustmentReasons;
        }

    }
}
