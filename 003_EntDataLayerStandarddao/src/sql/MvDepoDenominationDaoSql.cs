/*
 * Reads and writes rows of the MV_DEPOSIT_DENOMINATION table through the injected IDao helper,
 * mapping each row to and from MvDepoDenominationDto. Every public method follows the same path:
 * get a connection, build a command from one of the static SQL strings, create as many parameters
 * as the statement has placeholders, fill them, execute, then release the command, reader and
 * connection in finally. Single-row get, update and delete address a row by BILL_COIN, DEPO_ID,
 * PAY_TYPE and UPD_CNT together. The list and max queries work per deposit and pick its highest
 * UPD_CNT. Failures are logged at fatal level and rethrown wrapped in a new Exception that keeps
 * the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace EntDataLayer.Standard.Dao.Sql {
    /// <summary>
    /// Implements MvDepoDenominationDao on top of BasicDao. All database work goes through the
    /// inherited _daoImpl, so an instance holds no connection of its own between calls.
    /// </summary>
    public class MvDepoDenominationDaoSql : BasicDao, MvDepoDenominationDao {


        /// <summary>
        /// Stores the IDao that every method uses for connections, commands, parameters and column
        /// reads. The logger and _isInitialized fields are inherited and set here, so the instance
        /// is ready as soon as it is built.
        /// </summary>
        public MvDepoDenominationDaoSql(IDao daoImpl) {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvDepoDenominationDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// Inserts all twelve columns. The placeholder names must match the names passed to
        /// PopulateIDbDataParameter in insertMvDepoDenominationDto, and the parameter count of
        /// twelve there must match the placeholders here. SCHEMA_TRANS is concatenated in once,
        /// when the static field is initialized.
        /// </summary>
        private static string SQL_INSERT_MV_DEPO_DENOMINATION = "Insert into " + SCHEMA_TRANS + ".MV_DEPOSIT_DENOMINATION\r\n" +
            "            (BILL_CNT,\r\n" +
            "             BILL_COIN,\r\n" +
            "             CREATE_TS,\r\n" +
            "             CREATE_USERID,\r\n" +
            "             DEN_TOT,\r\n" +
            "             DEPO_ID,\r\n" +
            "             LAST_UPD_TS,\r\n" +
            "             LAST_UPD_USERID,\r\n" +
            "             OFFICE_ID,\r\n" +
            "             PAY_TYPE,\r\n" +
            "             UPD_CNT,\r\n" +
            "             WORKSTATION_ID)\r\n" +
            "            values\r\n" +
            "            ( @BILL_CNT,\r\n" +
            "                    @BILL_COIN,\r\n" +
            "                    @CREATE_TS,\r\n" +
            "                    @CREATE_USERID,\r\n" +
            "                    @DEN_TOT,\r\n" +
            "                    @DEPO_ID,\r\n" +
            "                    @LAST_UPD_TS,\r\n" +
            "                    @LAST_UPD_USERID,\r\n" +
            "                    @OFFICE_ID,\r\n" +
            "                    @PAY_TYPE,\r\n" +
            "                    @UPD_CNT,\r\n" +
            "                    @WORKSTATION_ID)"
            ;
        /// <summary>
        /// Fetches the row identified by all four of BILL_COIN, DEPO_ID, PAY_TYPE and UPD_CNT. The
        /// update and delete statements below repeat the same four-column filter, so a change to
        /// how a row is addressed has to be made in all three.
        /// </summary>
        private static string SQL_GET_MV_DEPO_DENOMINATION = "Select * from " + SCHEMA_TRANS + ".MV_DEPOSIT_DENOMINATION\r\n" +
            "            where BILL_COIN = @BILL_COIN\r\n" +
            "              and DEPO_ID = @DEPO_ID\r\n" +
            "              and PAY_TYPE = @PAY_TYPE\r\n" +
            "              and UPD_CNT = @UPD_CNT"
            ;
        /// <summary>
        /// Rewrites every non-filter column. The four filter columns are never changed here, so
        /// moving a row to another bill/coin, pay type or UPD_CNT needs a delete followed by an
        /// insert.
        /// </summary>
        private static string SQL_UPDATE_MV_DEPO_DENOMINATION = "Update " + SCHEMA_TRANS + ".MV_DEPOSIT_DENOMINATION\r\n" +
            "            set BILL_CNT = @BILL_CNT,\r\n" +
            "                CREATE_TS = @CREATE_TS,\r\n" +
            "                CREATE_USERID = @CREATE_USERID,\r\n" +
            "                DEN_TOT = @DEN_TOT,\r\n" +
            "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
            "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
            "                OFFICE_ID = @OFFICE_ID,\r\n" +
            "                WORKSTATION_ID = @WORKSTATION_ID\r\n" +
            "            where BILL_COIN = @BILL_COIN\r\n" +
            "              and DEPO_ID = @DEPO_ID\r\n" +
            "              and PAY_TYPE = @PAY_TYPE\r\n" +
            "              and UPD_CNT = @UPD_CNT\r\n";
        /// <summary>
        /// Removes the rows matching the full four-column filter. The caller ignores the
        /// affected-row count, so deleting a row that does not exist completes without error.
        /// </summary>
        private static string SQL_DELETE_MV_DEPO_DENOMINATION = "Delete from " + SCHEMA_TRANS + ".MV_DEPOSIT_DENOMINATION\r\n" +
            "            where BILL_COIN = @BILL_COIN\r\n" +
            "              and DEPO_ID = @DEPO_ID\r\n" +
            "              and PAY_TYPE = @PAY_TYPE\r\n" +
            "              and UPD_CNT = @UPD_CNT"
            ;
        /// <summary>
        /// Joins each denomination row to CD_PAY_TYPE in SCHEMA_CD to pick up CURRENCY_TYPE, and
        /// keeps only rows of the deposit's highest UPD_CNT. A row whose PAY_TYPE has no
        /// CD_PAY_TYPE match is left out by the join. It sorts by BILL_COIN as a number, so every
        /// BILL_COIN must convert to decimal. For example, values 5, 20 and 100 come back in that
        /// order, whereas text order would give 100, 20, 5.
        /// </summary>
        private static string SQL_GET_CASHINFO = "select p.*, c.CURRENCY_TYPE from " + SCHEMA_TRANS + ".MV_DEPOSIT_DENOMINATION p,\r\n        "
            + SCHEMA_CD + ".CD_PAY_TYPE c  where p.PAY_TYPE = c.PAY_TYPE and DEPO_ID = @DEPO_ID\r\n        " +
            "and UPD_CNT=(select MAX(UPD_CNT) from " + SCHEMA_TRANS + ".MV_DEPOSIT_DENOMINATION where DEPO_ID = @DEPO_ID ) and p.BILL_COIN ! = p.PAY_TYPE\r\n        " +
            "order by  CAST(p.BILL_COIN as Decimal) "
            ;

        /// <summary>
        /// Gets the highest UPD_CNT recorded for one deposit, aliased CNT so the reader can fetch
        /// it by name. When the deposit has no rows, SQL MAX still returns one row, and that row
        /// holds NULL.
        /// </summary>
        private static string SQL_MAX_UPD_CNT = "Select MAX(UPD_CNT) as CNT from " + SCHEMA_TRANS + ".MV_DEPOSIT_DENOMINATION\r\n" +
            "            where DEPO_ID = @DEPO_ID";

        /// <summary>
        /// Returns the rows of the deposit's highest UPD_CNT for one pay type. The MAX subquery
        /// looks across all pay types of the deposit. For example, if revision 2 holds only pay
        /// type B rows, asking for pay type A returns nothing even when revision 1 has A rows.
        /// </summary>
        private static string SQL_GET_DENOMINATION = "Select * from " +SCHEMA_TRANS+".MV_DEPOSIT_DENOMINATION\r\n" +
            "            where DEPO_ID = @DEPO_ID and UPD_CNT=(SELECT MAX(UPD_CNT) from "+SCHEMA_TRANS + ".MV_DEPOSIT_DENOMINATION where DEPO_ID= @DEPO_ID) and\r\n            PAY_TYPE= @PAY_TYPE";

        /// <summary>
        /// Writes one DTO as a new row, filling parameters in the same order as the column list in
        /// the statement. On failure the whole DTO is rendered into the fatal log through
        /// SerializationUtil.InvokeMethods before the wrapped exception is thrown.
        /// </summary>
        public void insertMvDepoDenominationDto(MvDepoDenominationDto mvDepoDenominationDto) {
            logger.debug("Entering MvDepoDenominationDaoSql.insertMvDepoDenominationDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MV_DEPO_DENOMINATION);
                // Creates twelve slots, one per placeholder. The count++ indexing walks them in
                // turn, so adding a column means raising this number, or the extra
                // PopulateIDbDataParameter call will index past the end of the array.
                IDbDataParameter[] dbParameter = _daoImpl.CreateIDbDataParameter(command, 12);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "BILL_CNT", mvDepoDenominationDto.BillCnt);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "BILL_COIN", mvDepoDenominationDto.BillCoin);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "CREATE_TS", mvDepoDenominationDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "CREATE_USERID", mvDepoDenominationDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "DEN_TOT", mvDepoDenominationDto.DenTot);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "DEPO_ID", mvDepoDenominationDto.DepoId);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "LAST_UPD_TS", mvDepoDenominationDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "LAST_UPD_USERID", mvDepoDenominationDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "OFFICE_ID", mvDepoDenominationDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "PAY_TYPE", mvDepoDenominationDto.PayType);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "UPD_CNT", mvDepoDenominationDto.UpdCnt);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "WORKSTATION_ID", mvDepoDenominationDto.WorkstationId);

                _daoImpl.AddRange(command, dbParameter);
                // The insert runs on the connection returned by getDatabaseConnection for this
                // call only. That connection is closed in finally whether the insert succeeds or
                // fails.
                command.ExecuteNonQuery();
            }
            catch (Exception e) {
                logger.fatal("Exception in MvDepoDenominationDaoSql.insertMvDepoDenominationDto()-Data[" + SerializationUtil.InvokeMethods(mvDepoDenominationDto) + "]:" + e.Message);
                // The new Exception keeps the provider's exception as InnerException, and its
                // message names the method so callers can see where the failure happened.
                throw new Exception("Exception in MvDepoDenominationDaoSql.insertMvDepoDenominationDto():" + e.Message, e);
            }
            finally {
                // The null checks cover a failure inside getDatabaseConnection or
                // CreateIDbCommand, before the command or connection exists. The command is
                // disposed before the connection is closed.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvDepoDenominationDaoSql.insertMvDepoDenominationDto()");
        }

        /// <summary>
        /// Returns the latest-revision denominations of one deposit with their currency type, or an
        /// empty list when no row matches. Rows are mapped inline instead of through rsToDto
        /// because this query also returns CURRENCY_TYPE, which rsToDto does not read.
        /// </summary>
        public List<MvDepoDenominationDto> getMvDepoDenominationDtosByDepId(int Depo_Id) {
            logger.debug("Entering MvDepoDenominationDaoSql.getMvDepoDenominationDtosByDepId()");
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            List<MvDepoDenominationDto> mvDepoDenominationDtos = new List<MvDepoDenominationDto>();
            try {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_CASHINFO);
                IDbDataParameter[] dbParameter = _daoImpl.CreateIDbDataParameter(command, 1);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "DEPO_ID", Depo_Id);

                _daoImpl.AddRange(command, dbParameter);
                dataReader = command.ExecuteReader();
                // Each row read becomes a new DTO appended in turn, so the list keeps the query's
                // numeric BILL_COIN order.
                while (dataReader.Read()) {
                    MvDepoDenominationDto mvDepoDenominationDto = new MvDepoDenominationDto();
                    mvDepoDenominationDto.BillCnt = _daoImpl.getIntValue(dataReader, "BILL_CNT");
                    mvDepoDenominationDto.BillCoin = _daoImpl.getStringValue(dataReader, "BILL_COIN");
                    mvDepoDenominationDto.CreateTs = _daoImpl.getDateTimeValue(dataReader, "CREATE_TS");
                    mvDepoDenominationDto.CreateUserid = _daoImpl.getStringValue(dataReader, "CREATE_USERID");
                    mvDepoDenominationDto.DenTot = _daoImpl.getDecimalValue(dataReader, "DEN_TOT");
                    mvDepoDenominationDto.DepoId = _daoImpl.getIntValue(dataReader, "DEPO_ID");
                    mvDepoDenominationDto.LastUpdTs = _daoImpl.getDateTimeValue(dataReader, "LAST_UPD_TS");
                    mvDepoDenominationDto.LastUpdUserid = _daoImpl.getStringValue(dataReader, "LAST_UPD_USERID");
                    mvDepoDenominationDto.OfficeId = _daoImpl.getStringValue(dataReader, "OFFICE_ID");
                    mvDepoDenominationDto.PayType = _daoImpl.getStringValue(dataReader, "PAY_TYPE");
                    // UPD_CNT is read as a short, the same Int16 width that
                    // getMvDepoDenominationDto and deleteMvDepoDenominationDto take as their
                    // revision argument.
                    mvDepoDenominationDto.UpdCnt = _daoImpl.getShortValue(dataReader, "UPD_CNT");
                    mvDepoDenominationDto.WorkstationId = _daoImpl.getStringValue(dataReader, "WORKSTATION_ID");
                    // CurrType is filled only by this method. DTOs from the other read methods
                    // leave it at its default.
                    mvDepoDenominationDto.CurrType = _daoImpl.getStringValue(dataReader, "CURRENCY_TYPE");
                    mvDepoDenominationDtos.Add(mvDepoDenominationDto);
                }
            }
            catch (Exception e) {
                // Unlike the other methods, this fatal log line carries neither the deposit id nor
                // the error message. The message survives only in the rethrown exception.
                logger.fatal("Exception in MvDepoDenominationDaoSql.getMvDepoDenominationDtosByDepId()" );
                throw new Exception("Exception in MvDepoDenominationDaoSql.getMvDepoDenominationDtosByDepId():" + e.Message, e);
            }
            finally {
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvDepoDenominationDaoSql.getMvDepoDenominationDtosByDepId()");
            return mvDepoDenominationDtos;

        }

        /// <summary>
        /// Looks up one row by its four filter values and returns null when no row matches. If
        /// several rows matched, only the first one read would be returned.
        /// </summary>
        public MvDepoDenominationDto getMvDepoDenominationDto(string billCoin, int depoId, string payType, Int16 updCnt) {
            logger.debug("Entering MvDepoDenominationDaoSql.getMvDepoDenominationDto()");
            // Collects the arguments only for the failure log, where
            // SerializationUtil.GiveStringOfParas turns them into text.
            Dictionary<string, Object> paraList = new Dictionary<string, Object>();
            paraList.Add("billCoin", billCoin);
            paraList.Add("depoId", depoId);
            paraList.Add("payType", payType);
            paraList.Add("updCnt", updCnt);
            MvDepoDenominationDto mvDepoDenominationDto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_MV_DEPO_DENOMINATION);
                IDbDataParameter[] dbParameter = _daoImpl.CreateIDbDataParameter(command, 4);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "BILL_COIN", billCoin);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "DEPO_ID", depoId);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "PAY_TYPE", payType);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "UPD_CNT", updCnt);

                _daoImpl.AddRange(command, dbParameter);
                dataReader = command.ExecuteReader();
                // Read moves to the first row. rsToDto must only be called after a successful
                // Read, because it takes its columns from the reader's current row.
                if (dataReader.Read()) {
                    mvDepoDenominationDto = rsToDto(dataReader);
                }
            }
            catch (Exception e) {
                logger.fatal("Exception in MvDepoDenominationDaoSql.getMvDepoDenominationDto()-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]:" + e.Message);
                throw new Exception("Exception in MvDepoDenominationDaoSql.getMvDepoDenominationDto():" + e.Message, e);
            }
            finally {
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvDepoDenominationDaoSql.getMvDepoDenominationDto()");
            return mvDepoDenominationDto;
        }

        /// <summary>
        /// Overwrites the non-filter columns of the row that matches the DTO's BillCoin, DepoId,
        /// PayType and UpdCnt. If no row matches, nothing changes and no error is raised, because
        /// the affected-row count is not checked.
        /// </summary>
        public void updateMvDepoDenominationDto(MvDepoDenominationDto mvDepoDenominationDto) {
            logger.debug("Entering MvDepoDenominationDaoSql.updateMvDepoDenominationDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MV_DEPO_DENOMINATION);
                IDbDataParameter[] dbParameter = _daoImpl.CreateIDbDataParameter(command, 12);
                int count = 0;
                // Parameters follow the statement's placeholder order: the eight SET values first,
                // then the four WHERE values.
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "BILL_CNT", mvDepoDenominationDto.BillCnt);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "CREATE_TS", mvDepoDenominationDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "CREATE_USERID", mvDepoDenominationDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "DEN_TOT", mvDepoDenominationDto.DenTot);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "LAST_UPD_TS", mvDepoDenominationDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "LAST_UPD_USERID", mvDepoDenominationDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "OFFICE_ID", mvDepoDenominationDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "WORKSTATION_ID", mvDepoDenominationDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "BILL_COIN", mvDepoDenominationDto.BillCoin);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "DEPO_ID", mvDepoDenominationDto.DepoId);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "PAY_TYPE", mvDepoDenominationDto.PayType);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "UPD_CNT", mvDepoDenominationDto.UpdCnt);


                _daoImpl.AddRange(command, dbParameter);
                command.ExecuteNonQuery();
            }
            catch (Exception e) {
                logger.fatal("Exception in MvDepoDenominationDaoSql.updateMvDepoDenominationDto()-Data[" + SerializationUtil.InvokeMethods(mvDepoDenominationDto) + "]:" + e.Message);
                throw new Exception("Exception in MvDepoDenominationDaoSql.updateMvDepoDenominationDto():" + e.Message, e);
            }
            finally {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvDepoDenominationDaoSql.updateMvDepoDenominationDto()");
        }

        /// <summary>
        /// Deletes by the same four values that getMvDepoDenominationDto takes. Here too, paraList
        /// exists only to feed the fatal log line.
        /// </summary>
        public void deleteMvDepoDenominationDto(string billCoin, int depoId, string payType, Int16 updCnt) {
            logger.debug("Entering MvDepoDenominationDaoSql.deleteMvDepoDenominationDto()");
            Dictionary<string, Object> paraList = new Dictionary<string, Object>();
            paraList.Add("billCoin", billCoin);
            paraList.Add("depoId", depoId);
            paraList.Add("payType", payType);
            paraList.Add("updCnt", updCnt);
            IDbConnection connection = null;
            IDbCommand command = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MV_DEPO_DENOMINATION);
                IDbDataParameter[] dbParameter = _daoImpl.CreateIDbDataParameter(command, 4);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "BILL_COIN", billCoin);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "DEPO_ID", depoId);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "PAY_TYPE", payType);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "UPD_CNT", updCnt);

                _daoImpl.AddRange(command, dbParameter);
                command.ExecuteNonQuery();
            }
            catch (Exception e) {
                logger.fatal("Exception in MvDepoDenominationDaoSql.deleteMvDepoDenominationDto()-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]:" + e.Message);
                throw new Exception("Exception in MvDepoDenominationDaoSql.deleteMvDepoDenominationDto():" + e.Message, e);
            }
            finally {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvDepoDenominationDaoSql.deleteMvDepoDenominationDto()");
        }

        /// <summary>
        /// Copies the twelve table columns of the reader's current row into a new DTO, or returns
        /// null for a null reader. CurrType is not set, because the queries that call this method
        /// select only the table's own columns.
        /// </summary>
        private MvDepoDenominationDto rsToDto(IDataReader dr) {
            MvDepoDenominationDto mvDepoDenominationDto = null;
            if (dr != null) {
                mvDepoDenominationDto = new MvDepoDenominationDto();
                mvDepoDenominationDto.BillCnt = _daoImpl.getIntValue(dr, "BILL_CNT");
                mvDepoDenominationDto.BillCoin = _daoImpl.getStringValue(dr, "BILL_COIN");
                mvDepoDenominationDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mvDepoDenominationDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mvDepoDenominationDto.DenTot = _daoImpl.getDecimalValue(dr, "DEN_TOT");
                mvDepoDenominationDto.DepoId = _daoImpl.getIntValue(dr, "DEPO_ID");
                mvDepoDenominationDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvDepoDenominationDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mvDepoDenominationDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mvDepoDenominationDto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
                mvDepoDenominationDto.UpdCnt = _daoImpl.getShortValue(dr, "UPD_CNT");
                mvDepoDenominationDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return mvDepoDenominationDto;
        }

        /// <summary>
        /// Returns the deposit's highest UPD_CNT as an int, or the initial 0 only if the reader
        /// yields no row at all. MAX returns a NULL row instead of no row for a deposit with no
        /// entries, so the result in that case depends on how getIntValue treats a null column.
        /// </summary>
        public int fetchMaxPaySeqNbrforMvDepositDenomination(int depId) {
            logger.debug("Entering MvDepoDenominationDaoSql().fetchMaxPaySeqNbrforMvDepositDenomination()");
            int maxNumber = 0;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_MAX_UPD_CNT);
                IDbDataParameter[] dbParameter = _daoImpl.CreateIDbDataParameter(command, 1);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "DEPO_ID", depId);

                _daoImpl.AddRange(command, dbParameter);
                dataReader = command.ExecuteReader();
                if (dataReader.Read()) {
                    // The value is read by the alias CNT given in SQL_MAX_UPD_CNT, so renaming
                    // that alias means changing this column name as well.
                    maxNumber = _daoImpl.getIntValue(dataReader, "CNT");

                }
            }
            catch (Exception e) {
                logger.fatal("Exception in MvDepoDenominationDaoSql().fetchMaxPaySeqNbrforMvDepositDenomination():" + e);
                throw new Exception("Exception in MvDepoDenominationDaoSql().fetchMaxPaySeqNbrforMvDepositDenomination():" + e.Message, e);
            }
            finally {
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvDepoDenominationDaoSql().fetchMaxPaySeqNbrforMvDepositDenomination()");
            return maxNumber;
        }
        /// <summary>
        /// Collects the rows of the deposit's latest UPD_CNT for the given pay type and returns an
        /// empty list when nothing matches. Rows are mapped through rsToDto, so CurrType stays
        /// unset on every returned DTO.
        /// </summary>
        public List<MvDepoDenominationDto> getDenominationForAdjustDiscardDeposit(int depId,string PayType) {
            logger.debug("Entering MvDepoDenominationDaoSql().getDenominationForAdjustDiscardDeposit()");
            List<MvDepoDenominationDto> DepoDenominationList = new List<MvDepoDenominationDto>();

            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dataReader = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_DENOMINATION);
                IDbDataParameter[] dbParameter = _daoImpl.CreateIDbDataParameter(command, 2);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "DEPO_ID", depId);
                _daoImpl.PopulateIDbDataParameter(dbParameter[count++], "PAY_TYPE", PayType);

                _daoImpl.AddRange(command, dbParameter);
                dataReader = command.ExecuteReader();
                while (dataReader.Read()) {
                    // Each row is mapped while the reader is positioned on it. Holding the reader
                    // to read it after the loop would not work, because it is closed in finally.
                    DepoDenominationList.Add(rsToDto(dataReader));

                }
            }
            catch (Exception e) {
                // The whole exception, not only its message, is written into this log line, as it
                // is in fetchMaxPaySeqNbrforMvDepositDenomination.
                logger.fatal("Exception in MvDepoDenominationDaoSql().getDenominationForAdjustDiscardDeposit():" + e);
                throw new Exception("Exception in MvDepoDenominationDaoSql().getDenominationForAdjustDiscardDeposit():" + e.Message, e);
            }
            finally {
                if (command != null)
                    command.Dispose();
                if (dataReader != null)
                    dataReader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvDepoDenominationDaoSql().getDenominationForAdjustDiscardDeposit()");
            return DepoDenominationList;
        }

    }
}
