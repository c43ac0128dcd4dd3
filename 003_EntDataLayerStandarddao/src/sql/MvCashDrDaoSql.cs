/*
 * Reads and writes cash drawer rows in MV_CASH_DR and runs the inquiries built around them:
 * payment lines, invoice payments, supplements, fee totals and per-day deposit summaries. Each
 * public method starts from a fixed SQL string and appends one AND clause per filter it was given.
 * It collects the matching name/value pairs in one flat list and hands text and pairs to a shared
 * reader (readDrawers, readInquiry, readCount or readPaged) or to its own reader loop. Values
 * always reach the database as bound parameters; the only caller text spliced into SQL is the
 * paged sort expression, and only after a character check. All database work goes through the IDao
 * given to the constructor, and failures inside the query code are logged as fatal and rethrown as
 * an Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data access for MV_CASH_DR, one cash drawer of one user at one location for one business
    /// day. DR_STAT is 'O' (open), 'H' (on hold), 'R' (reconciled) or 'C' (closed). A drawer's
    /// payments are the MV_FIN_PAY rows carrying its CASH_DR_ID; its reconciliations are the
    /// MV_CD_RECON rows, which also carry the deposit id once deposited. Every method opens its
    /// own connection and closes it before returning.
    /// </summary>
    public class MvCashDrDaoSql : BasicDao, MvCashDrDao
    {
        /// <summary>
        /// The IDao supplies every connection, command, parameter, data adapter and typed column
        /// read in this class. _daoImpl, logger and _isInitialized are not declared in this class;
        /// it sets them as members it inherits.
        /// </summary>
        public MvCashDrDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvCashDrDaoSql));
            this._isInitialized = true;
        }

        #region "Sql queries"
        /// <summary>
        /// Sixteen columns and sixteen named placeholders. setDtoParameters with withCreate set
        /// binds exactly these names, the two CREATE_ ones included. A new column has to be added
        /// here, in the update statement if it may change, in setDtoParameters and in rsToDto.
        /// </summary>
        private static string SQL_INSERT_MV_CASH_DR = "Insert into " + SCHEMA_TRANS + ".MV_CASH_DR\r\n "
                + "           (BUS_DT,\r\n"
                + "            CASH_DR_ID,\r\n"
                + "            CREATE_TS,\r\n"
                + "            CREATE_USERID,\r\n"
                + "            DR_STAT,\r\n"
                + "            END_FL_AMT_CAD,\r\n"
                + "            LAST_UPD_TS,\r\n"
                + "            LAST_UPD_USERID,\r\n"
                + "            LOC_ID,\r\n"
                + "            START_FL_AMT_CAD,\r\n"
                + "            USER_ID,\r\n"
                + "            WORKSTATION_ID,\r\n"
                + "            OFFICE_ID,\r\n"
                + "            END_FL_AMT_USD,\r\n"
                + "            START_FL_AMT_USD,\r\n"
                + "            BANK_CD)\r\n"
                + "           values\r\n"
                + "           ( @BUS_DT, @CASH_DR_ID, @CREATE_TS, @CREATE_USERID, @DR_STAT, @END_FL_AMT_CAD, @LAST_UPD_TS,\r\n"
                + "             @LAST_UPD_USERID, @LOC_ID, @START_FL_AMT_CAD, @USER_ID, @WORKSTATION_ID, @OFFICE_ID,\r\n"
                + "             @END_FL_AMT_USD, @START_FL_AMT_USD, @BANK_CD)";

        /// <summary>
        /// Select * is read through rsToDto, which picks the drawer columns out of the result by
        /// name.
        /// </summary>
        private static string SQL_GET_MV_CASH_DR = "Select * from " + SCHEMA_TRANS + ".MV_CASH_DR where CASH_DR_ID = @CASH_DR_ID";

        /// <summary>
        /// CASH_DR_ID and the CREATE_ columns keep their inserted values.
        /// </summary>
        private static string SQL_UPDATE_MV_CASH_DR = "Update " + SCHEMA_TRANS + ".MV_CASH_DR\r\n "
                + "           set BUS_DT = @BUS_DT,\r\n"
                + "               DR_STAT = @DR_STAT,\r\n"
                + "               END_FL_AMT_CAD = @END_FL_AMT_CAD,\r\n"
                + "               LAST_UPD_TS = @LAST_UPD_TS,\r\n"
                + "               LAST_UPD_USERID = @LAST_UPD_USERID,\r\n"
                + "               LOC_ID = @LOC_ID,\r\n"
                + "               START_FL_AMT_CAD = @START_FL_AMT_CAD,\r\n"
                + "               USER_ID = @USER_ID,\r\n"
                + "               WORKSTATION_ID = @WORKSTATION_ID,\r\n"
                + "               OFFICE_ID = @OFFICE_ID,\r\n"
                + "               END_FL_AMT_USD = @END_FL_AMT_USD,\r\n"
                + "               START_FL_AMT_USD = @START_FL_AMT_USD,\r\n"
                + "               BANK_CD = @BANK_CD\r\n"
                + "           where CASH_DR_ID = @CASH_DR_ID";

        /// <summary>
        /// Keyed on the id alone, with no test on DR_STAT, so an open, reconciled or closed drawer
        /// is deleted alike.
        /// </summary>
        private static string SQL_DELETE_MV_CASH_DR = "Delete from " + SCHEMA_TRANS + ".MV_CASH_DR where CASH_DR_ID = @CASH_DR_ID";

        /// <summary>
        /// NEXT VALUE FOR draws from a database sequence, so concurrent inserts each get their own
        /// number without reading max(CASH_DR_ID). The value comes back in a column named seq,
        /// which getCashDrIdSeq reads through readCount.
        /// </summary>
        private static string GET_CASH_DR_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MV_CASH_DR__CASH_DR_ID AS seq";

        /// <summary>
        /// Base of the drawer lists; every filter is appended with AND and the newest drawer
        /// comes first.
        /// </summary>
        private static string SQL_SEARCH_MV_CASH_DR = "Select C.* from " + SCHEMA_TRANS + ".MV_CASH_DR C where C.CASH_DR_ID > 0";

        /// <summary>
        /// The single-result lookups rely on this descending order: they take list[0], which is
        /// therefore the drawer with the highest id. The leading space keeps it apart from the
        /// clause before it.
        /// </summary>
        private const string ORDER_NEWEST_FIRST = " order by C.CASH_DR_ID desc";

        /// <summary>
        /// The drawers of a location with their reconciliation (if any) and the business day's
        /// start and end times.
        /// </summary>
        private static string SQL_SEARCH_CASH_DR_INQ = "Select C.*, R.RECON_ID, CONVERT(VARCHAR(10), R.LAST_UPD_TS, 101) AS RECONCILE_DT,\r\n"
                + "       B.START_TS, B.END_TS\r\n"
                + "  from " + SCHEMA_TRANS + ".MV_CASH_DR C\r\n"
                + "       left outer join " + SCHEMA_TRANS + ".MV_CD_RECON R on R.CASH_DR_ID = C.CASH_DR_ID\r\n"
                + "       left outer join " + SCHEMA_TRANS + ".MV_BUSINESS_DAY B on B.LOC_ID = C.LOC_ID and B.BUS_DT = C.BUS_DT\r\n"
                + " where C.LOC_ID = @LOC_ID";

        /// <summary>
        /// Drawer search grid: drawers with the location name.
        /// </summary>
        private static string SQL_SEARCH_CASH_DR_GRID = "Select C.CASH_DR_ID, C.USER_ID, C.LOC_ID, C.BUS_DT, C.DR_STAT, C.START_FL_AMT_CAD, C.START_FL_AMT_USD,\r\n"
                + "       C.END_FL_AMT_CAD, C.END_FL_AMT_USD, C.OFFICE_ID, C.BANK_CD, C.LAST_UPD_TS, C.LAST_UPD_USERID, L.LOC_NAME\r\n"
                + "  from " + SCHEMA_TRANS + ".MV_CASH_DR C\r\n"
                + "       left outer join " + SCHEMA_CD + ".CD_LOCATION L on L.LOC_ID = C.LOC_ID\r\n"
                + " where C.CASH_DR_ID > 0";

        /// <summary>
        /// The invoice payments whose financial payment was taken in the drawer.
        /// </summary>
        private static string SQL_GET_INV_PAY_BY_CASH_DR = "Select distinct P.* from " + SCHEMA_TRANS + ".MV_INVOICE_PAY P, " + SCHEMA_TRANS + ".MV_FIN_PAY F\r\n"
                + " where F.PAY_REF_ID = P.PAY_REF_ID and F.CASH_DR_ID = @CASH_DR_ID";

        /// <summary>
        /// The payment lines (check number, amount, pay type) of the drawers, with the payer's name
        /// (latest MCS_BUS_CLIENT row) and the pay type's description. The caller appends its
        /// filters with AND.
        /// </summary>
        private static string SQL_GET_PAY_TYPE_DETAILS = "Select F.PAY_CAN, CL.BUS_NAME, M.PAY_REF_NBR, M.PAY_AMT, F.FIN_PAY_DT, C.USER_ID, M.PAY_TYPE,\r\n"
                + "       M.WORKSTATION_ID, M.CREATE_TS, M.CREATE_USERID, M.LAST_UPD_TS, M.LAST_UPD_USERID, PT.PAY_TYPE_DESC\r\n"
                + "  from " + SCHEMA_TRANS + ".MV_FIN_PAY F\r\n"
                + "       inner join " + SCHEMA_TRANS + ".MV_FIN_PAY_METHOD M on M.FINANCIAL_TRANS = F.FINANCIAL_TRANS\r\n"
                + "       inner join " + SCHEMA_TRANS + ".MV_CASH_DR C on C.CASH_DR_ID = F.CASH_DR_ID\r\n"
                + "       left outer join " + SCHEMA_TRANS + ".MV_CD_RECON R on R.RECON_ID = F.RECON_ID\r\n"
                + "       left outer join " + SCHEMA_TRANS + ".MCS_BUS_CLIENT CL on CL.CAN = F.PAY_CAN\r\n"
                + "            and CL.UID1 = (select max(T1.UID1) from " + SCHEMA_TRANS + ".MCS_BUS_CLIENT T1 where T1.CAN = CL.CAN)\r\n"
                + "       left outer join " + SCHEMA_CD + ".CD_PAY_TYPE PT on PT.PAY_TYPE = M.PAY_TYPE\r\n"
                + "            and PT.CD_EFF_DT = (select max(T2.CD_EFF_DT) from " + SCHEMA_CD + ".CD_PAY_TYPE T2 where T2.PAY_TYPE = PT.PAY_TYPE)\r\n"
                + " where 1 = 1";

        /// <summary>
        /// The number of payment lines of one pay type in the drawers of one location and business
        /// day. The caller appends its filters with AND.
        /// </summary>
        private static string SQL_GET_DEPOSIT_COUNT = "Select count(*) as count\r\n"
                + "  from " + SCHEMA_TRANS + ".MV_FIN_PAY F\r\n"
                + "       inner join " + SCHEMA_TRANS + ".MV_FIN_PAY_METHOD M on M.FINANCIAL_TRANS = F.FINANCIAL_TRANS\r\n"
                + "       inner join " + SCHEMA_TRANS + ".MV_CASH_DR C on C.CASH_DR_ID = F.CASH_DR_ID\r\n"
                + " where C.LOC_ID = @LOC_ID and C.BUS_DT = @BUS_DT and M.PAY_TYPE = @PAY_TYPE";

        /// <summary>
        /// Reconciled drawers of a location with a reconciliation not yet deposited.
        /// </summary>
        private static string SQL_GET_RECON_ADJUST_CASH_DRS = "Select C.* from " + SCHEMA_TRANS + ".MV_CASH_DR C\r\n"
                + " where C.LOC_ID = @LOC_ID and C.DR_STAT = 'R'\r\n"
                + "   and exists (select 1 from " + SCHEMA_TRANS + ".MV_CD_RECON R where R.CASH_DR_ID = C.CASH_DR_ID and R.DEP_ID is null)"
                + ORDER_NEWEST_FIRST;

        /// <summary>
        /// The number of business days in the range on which the office had a drawer.
        /// </summary>
        private static string SQL_GET_TOTAL_BUSINESS_DAYS = "Select count(distinct C.BUS_DT) as count from " + SCHEMA_TRANS + ".MV_CASH_DR C\r\n"
                + " where C.OFFICE_ID = @OFFICE_ID and C.BUS_DT >= @START_DT and C.BUS_DT <= @END_DT";

        /// <summary>
        /// The supplements paid through one drawer: financial payment, invoice payment, invoice
        /// and the IRP supplement that carries the invoice.
        /// </summary>
        private static string SQL_GET_SUPPLEMENTS_FOR_CASH_DR = "Select distinct S.ACCOUNT_NBR, S.FL_NBR, S.FL_EXP_CCYY, S.FL_EXP_MM, S.SUP_NBR, S.SUP_TYPE_IND,\r\n"
                + "       I.INVOICE_NBR, I.INVOICE_DT, F.FINANCIAL_TRANS, F.FIN_PAY_DT, F.CASH_DR_ID\r\n"
                + "  from " + SCHEMA_TRANS + ".MV_FIN_PAY F\r\n"
                + "       inner join " + SCHEMA_TRANS + ".MV_INVOICE_PAY P on P.PAY_REF_ID = F.PAY_REF_ID\r\n"
                + "       inner join " + SCHEMA_TRANS + ".MCS_INVOICE I on I.INVOICE_NBR = P.INV_ID\r\n"
                + "       inner join " + SCHEMA_TRANS + ".MCS_IR_SUP S on S.INV_NBR_IND = I.INVOICE_NBR and S.ACCOUNT_NBR = I.CAN\r\n"
                + " where F.CASH_DR_ID = @CASH_DR_ID";

        /// <summary>
        /// The vehicle supplement fees paid through one drawer, totalled per fee GL code.
        /// </summary>
        private static string SQL_GET_VEH_SUPP_FEE_GL_CODES = "Select G.FEE_GL_CD, G.CD_DESC, sum(VF.ADM_FEE_M) as FEE_AMT, count(distinct VF.VEH_ID) as VEH_COUNT\r\n"
                + "  from " + SCHEMA_TRANS + ".MV_FIN_PAY F\r\n"
                + "       inner join " + SCHEMA_TRANS + ".MV_INVOICE_PAY P on P.PAY_REF_ID = F.PAY_REF_ID\r\n"
                + "       inner join " + SCHEMA_TRANS + ".MCS_IR_SUP S on S.INVOICE_NBR = P.INV_ID\r\n"
                + "       inner join " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP_FEE VF on VF.ACCOUNT_NBR = S.ACCOUNT_NBR and VF.FL_NBR = S.FL_NBR\r\n"
                + "            and VF.FL_EXP_CCYY = S.FL_EXP_CCYY and VF.FL_EXP_MM = S.FL_EXP_MM and VF.SUP_NBR = S.SUP_NBR\r\n"
                + "       inner join " + SCHEMA_CD + ".CD_SRVC_FEE_TYPE G on G.SRVC_FEE_TYPE = VF.ADM_FEE_TYPE\r\n"
                + "            and G.SRVC_FEE_TYPE_EFF_DT = (select max(H.SRVC_FEE_TYPE_EFF_DT) from " + SCHEMA_CD + ".CD_SRVC_FEE_TYPE H where H.SRVC_FEE_TYPE = G.SRVC_FEE_TYPE)\r\n"
                + " where F.CASH_DR_ID = @CASH_DR_ID\r\n"
                + " group by G.FEE_GL_CD, G.CD_DESC";

        /// <summary>
        /// Per business day of a location, how many drawers are open, on hold and reconciled.
        /// </summary>
        private static string SQL_GET_BUSINESS_DATES_FOR_DEPOSIT = "Select C.BUS_DT, C.LOC_ID, L.LOC_NAME,\r\n"
                + "       sum(case when C.DR_STAT = 'O' then 1 else 0 end) as OPEN_CNT,\r\n"
                + "       sum(case when C.DR_STAT = 'H' then 1 else 0 end) as HOLD_CNT,\r\n"
                + "       sum(case when C.DR_STAT = 'R' then 1 else 0 end) as RECON_CNT\r\n"
                + "  from " + SCHEMA_TRANS + ".MV_CASH_DR C\r\n"
                + "       left outer join " + SCHEMA_CD + ".CD_LOCATION L on L.LOC_ID = C.LOC_ID\r\n"
                + " where C.LOC_ID = @LOC_ID and C.BUS_DT >= @BUS_DT_FROM and C.BUS_DT <= @BUS_DT_TO\r\n"
                + " group by C.BUS_DT, C.LOC_ID, L.LOC_NAME\r\n"
                + " order by C.BUS_DT";

        /// <summary>
        /// The drawers whose reconciliation went into one deposit.
        /// </summary>
        private static string SQL_GET_CASH_DRS_BY_DEPOSIT = "Select distinct C.* from " + SCHEMA_TRANS + ".MV_CASH_DR C, " + SCHEMA_TRANS + ".MV_CD_RECON R\r\n"
                + " where R.CASH_DR_ID = C.CASH_DR_ID and R.DEP_ID = @DEP_ID";
        #endregion

        #region CRUD
        /// <summary>
        /// Inserts one drawer. A CashDrId of zero is replaced by the next value of the sequence
        /// and written back into the DTO.
        /// </summary>
        public void insertMvCashDrDto(MvCashDrDto mvCashDrDto)
        {
            logger.debug("Entering MvCashDrDaoSql.insertMvCashDrDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                // Zero is the "no id yet" marker. Example: a new DTO with CashDrId 0 gets, say,
                // 1042 from the sequence, the row is written with 1042, and the caller's DTO now
                // holds 1042; a nonzero id is inserted as given. The sequence is read on its own
                // connection before this method opens one. A later failed insert therefore still
                // uses up the number and leaves it on the DTO.
                if (mvCashDrDto.CashDrId == 0)
                {
                    mvCashDrDto.CashDrId = getCashDrIdSeq();
                }
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MV_CASH_DR);
                // withCreate true adds CREATE_TS and CREATE_USERID, the two placeholders that only
                // the insert statement has.
                setDtoParameters(command, mvCashDrDto, true);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The DTO's values are written to the log through SerializationUtil.InvokeMethods.
                // The rethrown Exception carries this method's name in its message and keeps e as
                // its inner exception, so callers can still reach the original error.
                logger.fatal("Exception in MvCashDrDaoSql.insertMvCashDrDto()-Data[" + SerializationUtil.InvokeMethods(mvCashDrDto) + "]:" + e.Message, e);
                throw new Exception("Exception in MvCashDrDaoSql.insertMvCashDrDto():" + e.Message, e);
            }
            finally
            {
                // Released in finally so the connection is closed even when ExecuteNonQuery
                // throws; the command is disposed first, then the connection is closed.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCashDrDaoSql.insertMvCashDrDto()");
        }

        /// <summary>
        /// Returns the drawer with this id, or null.
        /// </summary>
        public MvCashDrDto getMvCashDrDto(int cashDrId)
        {
            logger.debug("Entering MvCashDrDaoSql.getMvCashDrDto()");
            // readDrawers does the whole read on its own connection; the id is bound as CASH_DR_ID
            // and only the first row is used.
            List<MvCashDrDto> list = readDrawers(SQL_GET_MV_CASH_DR, new object[] { "CASH_DR_ID", cashDrId });
            logger.debug("Exiting MvCashDrDaoSql.getMvCashDrDto()");
            // No match gives null rather than an empty DTO, so callers have to check before use.
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// Same lookup as getMvCashDrDto.
        /// </summary>
        public MvCashDrDto getByKey(int cashDrId)
        {
            // Only forwards, so any change to the lookup belongs in getMvCashDrDto and the two
            // stay the same.
            return getMvCashDrDto(cashDrId);
        }

        /// <summary>
        /// Keyed on CashDrId. If no row matches, nothing changes.
        /// </summary>
        public void updateMvCashDrDto(MvCashDrDto mvCashDrDto)
        {
            logger.debug("Entering MvCashDrDaoSql.updateMvCashDrDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MV_CASH_DR);
                // withCreate false leaves out the CREATE_ pair, since the update text has no
                // placeholders for it. The row count that ExecuteNonQuery returns is ignored,
                // which is why a missing row passes without error.
                setDtoParameters(command, mvCashDrDto, false);
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Same log-and-wrap pattern as the insert: the DTO's values go to the log, and the
                // caller gets an Exception with e inside.
                logger.fatal("Exception in MvCashDrDaoSql.updateMvCashDrDto()-Data[" + SerializationUtil.InvokeMethods(mvCashDrDto) + "]:" + e.Message, e);
                throw new Exception("Exception in MvCashDrDaoSql.updateMvCashDrDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCashDrDaoSql.updateMvCashDrDto()");
        }

        /// <summary>
        /// Deleting an id that does not exist is not an error.
        /// </summary>
        public void deleteMvCashDrDto(int cashDrId)
        {
            logger.debug("Entering MvCashDrDaoSql.deleteMvCashDrDto()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_MV_CASH_DR);
                // One name/value pair gives one parameter. The affected-row count is ignored
                // below, so deleting nothing returns normally.
                bind(command, new object[] { "CASH_DR_ID", cashDrId });
                command.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // Only the id is logged, as there is no DTO here.
                logger.fatal("Exception in MvCashDrDaoSql.deleteMvCashDrDto()-Data[cashDrId=" + cashDrId + "]:" + e.Message, e);
                throw new Exception("Exception in MvCashDrDaoSql.deleteMvCashDrDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCashDrDaoSql.deleteMvCashDrDto()");
        }

        /// <summary>
        /// The next value of the drawer id sequence; every call consumes a number.
        /// </summary>
        public int getCashDrIdSeq()
        {
            logger.debug("Entering MvCashDrDaoSql.getCashDrIdSeq()");
            // readCount opens its own connection and runs the statement with an empty pair array,
            // so no parameter is bound, then reads the seq column as an int. If no row came back,
            // readCount's default of 0 would be returned.
            int id = readCount(GET_CASH_DR_ID_SEQ, new object[0], "seq");
            logger.debug("Exiting MvCashDrDaoSql.getCashDrIdSeq()");
            return id;
        }
        #endregion

        #region Lookups
        /// <summary>
        /// The user's open drawer (DR_STAT 'O'), the newest if there are several; null when the
        /// user has none.
        /// </summary>
        public MvCashDrDto getOpenInprocessCashDrByUserId(string userId)
        {
            // The status 'O' is a literal in the SQL while the user id is bound. All of the user's
            // open drawers are read, and only the first, the one with the highest id, is kept.
            List<MvCashDrDto> list = readDrawers(SQL_SEARCH_MV_CASH_DR + " and C.USER_ID = @USER_ID and C.DR_STAT = 'O'" + ORDER_NEWEST_FIRST,
                new object[] { "USER_ID", userId });
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// The user's drawers of one business day.
        /// </summary>
        public List<MvCashDrDto> searchByUserIdDrDt(string userId, DateTime drDt)
        {
            // drDt.Date drops the time of day before binding, so any time on the same day gives
            // the same query, an equality test on BUS_DT with the newest drawer first.
            return readDrawers(SQL_SEARCH_MV_CASH_DR + " and C.USER_ID = @USER_ID and C.BUS_DT = @BUS_DT" + ORDER_NEWEST_FIRST,
                new object[] { "USER_ID", userId, "BUS_DT", drDt.Date });
        }

        /// <summary>
        /// The user's newest drawer with this status at this location, or null.
        /// </summary>
        public MvCashDrDto getCashDrByUserId(string userId, string status, string locId)
        {
            // All three values are bound, so status can be any code, not only 'O'. list[0] is the
            // match with the highest id.
            List<MvCashDrDto> list = readDrawers(SQL_SEARCH_MV_CASH_DR + " and C.USER_ID = @USER_ID and C.DR_STAT = @DR_STAT and C.LOC_ID = @LOC_ID" + ORDER_NEWEST_FIRST,
                new object[] { "USER_ID", userId, "DR_STAT", status, "LOC_ID", locId });
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// The drawers of a location whose status is one of the given ones; an empty or null
        /// array means any status.
        /// </summary>
        public List<MvCashDrDto> getCashDrByLocId(string locId, string[] status)
        {
            // The pair list starts with the location, and inList appends its numbered pairs after
            // it. Example: status {"O","H"} adds DR_STAT0="O" and DR_STAT1="H", and the SQL gains
            // " and C.DR_STAT in (@DR_STAT0, @DR_STAT1)". A null or empty array adds nothing, so
            // every status of the location is returned.
            List<object> parms = new List<object> { "LOC_ID", locId };
            // The in-list text has to sit between the location clause and the order by, because
            // all three are joined into one string.
            string sql = SQL_SEARCH_MV_CASH_DR + " and C.LOC_ID = @LOC_ID" + inList("C.DR_STAT", "DR_STAT", status, parms) + ORDER_NEWEST_FIRST;
            return readDrawers(sql, parms.ToArray());
        }

        /// <summary>
        /// The drawers of a location with one status.
        /// </summary>
        public List<MvCashDrDto> getCashDrByLocId(string locId, string status)
        {
            // The wrapping array always has length one, so inList always adds a status clause
            // here. Only the array overload, given an empty or null array, turns the status filter
            // off.
            return getCashDrByLocId(locId, new string[] { status });
        }

        /// <summary>
        /// The user's newest drawer of any status, or null.
        /// </summary>
        public MvCashDrDto getMaxCashDrByUserId(string userId)
        {
            // Reads every drawer of the user just to keep the first, which the descending order
            // makes the highest CASH_DR_ID.
            List<MvCashDrDto> list = readDrawers(SQL_SEARCH_MV_CASH_DR + " and C.USER_ID = @USER_ID" + ORDER_NEWEST_FIRST,
                new object[] { "USER_ID", userId });
            return list.Count > 0 ? list[0] : null;
        }

        /// <summary>
        /// Drawers filtered by user, business day, location and status; a blank string or
        /// DateTime.MinValue leaves that filter off.
        /// </summary>
        public List<MvCashDrDto> searchByUserIdLocIdBusDtStatus(string userId, DateTime busDt, string locId, string cashDrStatus)
        {
            // Each filter adds its clause and its pair together, which keeps the SQL placeholders
            // and the bound names in step. With no filter set, every drawer with CASH_DR_ID above
            // zero is returned. Unlike the paged searches, "ALL" gets no special handling here and
            // would be matched literally.
            List<object> parms = new List<object>();
            string sql = SQL_SEARCH_MV_CASH_DR;
            if (StringUtil.isNotBlank(userId))
            {
                sql += " and C.USER_ID = @USER_ID";
                parms.Add("USER_ID"); parms.Add(userId);
            }
            // DateTime.MinValue is the "no date" marker. Any other value is cut to its date and
            // compared for equality.
            if (busDt != DateTime.MinValue)
            {
                sql += " and C.BUS_DT = @BUS_DT";
                parms.Add("BUS_DT"); parms.Add(busDt.Date);
            }
            if (StringUtil.isNotBlank(locId))
            {
                sql += " and C.LOC_ID = @LOC_ID";
                parms.Add("LOC_ID"); parms.Add(locId);
            }
            if (StringUtil.isNotBlank(cashDrStatus))
            {
                sql += " and C.DR_STAT = @DR_STAT";
                parms.Add("DR_STAT"); parms.Add(cashDrStatus);
            }
            return readDrawers(sql + ORDER_NEWEST_FIRST, parms.ToArray());
        }

        /// <summary>
        /// Reconciled drawers of a location that still have an undeposited reconciliation.
        /// </summary>
        public List<MvCashDrDto> getReconAdjustCashDrDtosByLocId(string locId)
        {
            // The status 'R' and the undeposited test are written into the SQL. exists keeps each
            // drawer once, however many undeposited reconciliations it has, and the constant
            // already ends with the newest-first order.
            return readDrawers(SQL_GET_RECON_ADJUST_CASH_DRS, new object[] { "LOC_ID", locId });
        }

        /// <summary>
        /// The drawer with this id, as a list (empty when none or when the id is not a number).
        /// </summary>
        public List<MvCashDrDto> getByCashDrwID(string cashDrId)
        {
            int id;
            // null becomes "" and surrounding spaces are trimmed before parsing, so " 42 " finds
            // drawer 42. null, "" or "abc" return an empty list without touching the database.
            if (!int.TryParse((cashDrId ?? "").Trim(), out id))
            {
                return new List<MvCashDrDto>();
            }
            return readDrawers(SQL_GET_MV_CASH_DR, new object[] { "CASH_DR_ID", id });
        }

        /// <summary>
        /// The drawers whose reconciliation went into this deposit.
        /// </summary>
        public List<MvCashDrDto> getCashDrsByDepositIdForEvrevan(int depositId)
        {
            // distinct in the SQL keeps a drawer once even if several of its reconciliation rows
            // belong to the same deposit.
            return readDrawers(SQL_GET_CASH_DRS_BY_DEPOSIT, new object[] { "DEP_ID", depositId });
        }

        /// <summary>
        /// The invoice payments taken in the drawer.
        /// </summary>
        public List<MvInvPayDto> getInvPayDtosByCashDrId(int cashDrId)
        {
            logger.debug("Entering MvCashDrDaoSql.getInvPayDtosByCashDrId()");
            List<MvInvPayDto> list = new List<MvInvPayDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_INV_PAY_BY_CASH_DR);
                // The drawer id is the only parameter. distinct in the SQL keeps one row per
                // invoice payment even when several financial payments share its PAY_REF_ID.
                bind(command, new object[] { "CASH_DR_ID", cashDrId });
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    MvInvPayDto mvInvPayDto = new MvInvPayDto();
                    mvInvPayDto.CartId = _daoImpl.getIntValue(dr, "CART_ID");
                    mvInvPayDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                    mvInvPayDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                    // FINANCIAL_TRANS is read with the nullable getter, unlike the other integer
                    // columns of the row.
                    mvInvPayDto.FinTransId = _daoImpl.getIntValueNullable(dr, "FINANCIAL_TRANS");
                    mvInvPayDto.InvId = _daoImpl.getIntValue(dr, "INV_ID");
                    mvInvPayDto.InvPayStat = _daoImpl.getStringValue(dr, "INV_PAY_STAT");
                    mvInvPayDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                    mvInvPayDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                    mvInvPayDto.PayRefId = _daoImpl.getIntValue(dr, "PAY_REF_ID");
                    mvInvPayDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                    mvInvPayDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                    list.Add(mvInvPayDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCashDrDaoSql.getInvPayDtosByCashDrId()-Data[cashDrId=" + cashDrId + "]:" + e.Message, e);
                throw new Exception("Exception in MvCashDrDaoSql.getInvPayDtosByCashDrId():" + e.Message, e);
            }
            finally
            {
                // The reader is closed first, then the command and the connection, the reverse of
                // the order they were opened in.
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCashDrDaoSql.getInvPayDtosByCashDrId()");
            return list;
        }
        #endregion

        #region Inquiries
        /// <summary>
        /// The drawers of a location and business day with their reconciliation, filtered by
        /// drawer statuses and reconciliation statuses; a null or empty array leaves that filter
        /// off.
        /// </summary>
        public List<CashDrawerInqVO> searchByLocIdBusDtStatus(DateTime busDt, string locId, string[] cashDrStatus, string[] reconStatStr)
        {
            // The location is always a filter here; only the business day and the two status lists
            // are optional.
            List<object> parms = new List<object> { "LOC_ID", locId };
            string sql = SQL_SEARCH_CASH_DR_INQ;
            if (busDt != DateTime.MinValue)
            {
                sql += " and C.BUS_DT = @BUS_DT";
                parms.Add("BUS_DT"); parms.Add(busDt.Date);
            }
            // The two in-lists use different prefixes, DR_STAT and CD_STAT_IND, so their numbered
            // names cannot collide in the one parameter list. R comes from a left outer join, so a
            // reconciliation-status filter drops drawers without a reconciliation: their
            // CD_STAT_IND is null and matches no list entry.
            sql += inList("C.DR_STAT", "DR_STAT", cashDrStatus, parms);
            sql += inList("R.CD_STAT_IND", "CD_STAT_IND", reconStatStr, parms);
            // Because of the left join, a drawer with two reconciliation rows appears twice, and
            // readInquiry maps each row to its own CashDrawerInqVO.
            return readInquiry(sql + ORDER_NEWEST_FIRST, parms.ToArray());
        }

        /// <summary>
        /// As the array form, with one drawer status and one reconciliation status (blank means
        /// any) and, when depositId is above zero, only reconciliations of that deposit.
        /// </summary>
        public List<CashDrawerInqVO> searchByLocIdBusDtStatus(DateTime busDt, string locId, string cashDrStatus, string reconStatStr, int depositId)
        {
            List<object> parms = new List<object> { "LOC_ID", locId };
            string sql = SQL_SEARCH_CASH_DR_INQ;
            if (busDt != DateTime.MinValue)
            {
                sql += " and C.BUS_DT = @BUS_DT";
                parms.Add("BUS_DT"); parms.Add(busDt.Date);
            }
            // isNotBlank is used here, not isFilter, so "ALL" is compared literally in this
            // overload.
            if (StringUtil.isNotBlank(cashDrStatus))
            {
                sql += " and C.DR_STAT = @DR_STAT";
                parms.Add("DR_STAT"); parms.Add(cashDrStatus);
            }
            if (StringUtil.isNotBlank(reconStatStr))
            {
                sql += " and R.CD_STAT_IND = @CD_STAT_IND";
                parms.Add("CD_STAT_IND"); parms.Add(reconStatStr);
            }
            // Zero or a negative id leaves the deposit filter off. Like the reconciliation status,
            // a positive id keeps only drawers that have a matching reconciliation row.
            if (depositId > 0)
            {
                sql += " and R.DEP_ID = @DEP_ID";
                parms.Add("DEP_ID"); parms.Add(depositId);
            }
            return readInquiry(sql + ORDER_NEWEST_FIRST, parms.ToArray());
        }

        /// <summary>
        /// Paged drawer search. A blank user, location or status, "ALL", or DateTime.MinValue
        /// leaves that filter off; toDt includes its whole day. totalCount of -1 asks for a fresh
        /// count.
        /// </summary>
        public DataSet searchByUserIdDrDtLocIdDrStatus(string userId, DateTime drDt, DateTime toDt, string locId, string cashDrStatus,
            int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            // isFilter treats "ALL" the same as blank, so either one leaves that filter off.
            List<object> parms = new List<object>();
            string sql = SQL_SEARCH_CASH_DR_GRID;
            if (isFilter(userId))
            {
                sql += " and C.USER_ID = @USER_ID";
                parms.Add("USER_ID"); parms.Add(userId);
            }
            if (drDt != DateTime.MinValue)
            {
                // drDt is cut to midnight and compared with >=, so its whole day is included.
                sql += " and C.BUS_DT >= @BUS_DT_FROM";
                parms.Add("BUS_DT_FROM"); parms.Add(drDt.Date);
            }
            if (toDt != DateTime.MinValue)
            {
                // The upper bound becomes exclusive at midnight after toDt. Example: toDt at 09:15
                // on some day becomes midnight of the next day, so any BUS_DT on toDt itself
                // passes, whatever its time. This runs before readPaged, so a toDt of
                // DateTime.MaxValue throws ArgumentOutOfRangeException unwrapped.
                sql += " and C.BUS_DT < @BUS_DT_TO";
                parms.Add("BUS_DT_TO"); parms.Add(toDt.Date.AddDays(1));
            }
            if (isFilter(locId))
            {
                sql += " and C.LOC_ID = @LOC_ID";
                parms.Add("LOC_ID"); parms.Add(locId);
            }
            if (isFilter(cashDrStatus))
            {
                sql += " and C.DR_STAT = @DR_STAT";
                parms.Add("DR_STAT"); parms.Add(cashDrStatus);
            }
            // totalCount is passed by ref. With -1, readPaged counts the rows and writes the count
            // back; any other value is reused as is. A caller whose filters change needs to pass
            // -1 again to get a matching total.
            return readPaged(sql, parms.ToArray(), currentindex, sortExpression, SortDirection, count, ref totalCount);
        }

        /// <summary>
        /// Paged drawer search by drawer id, user, business day range and office. A cashDrId of
        /// zero or less, a blank user or office, or DateTime.MinValue leaves that filter off.
        /// </summary>
        public DataSet searchByCashDrIdUserId(int cashDrId, string userId, DateTime busDateFrom, DateTime busDateTo, string officeId,
            int currentindex, string sortExpression, SortDirection SortDirection, int count, ref int totalCount)
        {
            List<object> parms = new List<object>();
            string sql = SQL_SEARCH_CASH_DR_GRID;
            // Zero or a negative id leaves the id filter off.
            if (cashDrId > 0)
            {
                sql += " and C.CASH_DR_ID = @CASH_DR_ID";
                parms.Add("CASH_DR_ID"); parms.Add(cashDrId);
            }
            if (isFilter(userId))
            {
                sql += " and C.USER_ID = @USER_ID";
                parms.Add("USER_ID"); parms.Add(userId);
            }
            if (busDateFrom != DateTime.MinValue)
            {
                sql += " and C.BUS_DT >= @BUS_DT_FROM";
                parms.Add("BUS_DT_FROM"); parms.Add(busDateFrom.Date);
            }
            if (busDateTo != DateTime.MinValue)
            {
                sql += " and C.BUS_DT < @BUS_DT_TO";
                // Same exclusive next-day upper bound as in searchByUserIdDrDtLocIdDrStatus.
                parms.Add("BUS_DT_TO"); parms.Add(busDateTo.Date.AddDays(1));
            }
            if (isFilter(officeId))
            {
                // The office value is compared with C.LOC_ID, the location column, not with
                // OFFICE_ID.
                sql += " and C.LOC_ID = @LOC_ID";
                parms.Add("LOC_ID"); parms.Add(officeId);
            }
            return readPaged(sql, parms.ToArray(), currentindex, sortExpression, SortDirection, count, ref totalCount);
        }

        /// <summary>
        /// Paged list of the supplements paid through one drawer.
        /// </summary>
        public DataSet getAllsupplementforTransactionInquiry(int cashDrId, int currentIndex, string sortingText,
            SortDirection sortDirection, int Count, ref int totalCount)
        {
            // When sortingText is blank, readPaged sorts by CASH_DR_ID, which this query selects
            // as F.CASH_DR_ID. Any other sort text has to pass readPaged's character check.
            return readPaged(SQL_GET_SUPPLEMENTS_FOR_CASH_DR, new object[] { "CASH_DR_ID", cashDrId },
                currentIndex, sortingText, sortDirection, Count, ref totalCount);
        }

        /// <summary>
        /// The vehicle supplement fees of one drawer, totalled per fee GL code.
        /// </summary>
        public DataSet getVehicelSuppFeeGLCodeForCashDrawerId(int cashDrId)
        {
            logger.debug("Entering MvCashDrDaoSql.getVehicelSuppFeeGLCodeForCashDrawerId()");
            DataSet ds = new DataSet();
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                // The adapter is created first, then given the bound command as its SelectCommand.
                // Fill puts the single result, with columns FEE_GL_CD, CD_DESC, FEE_AMT and
                // VEH_COUNT, into the returned DataSet.
                IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_VEH_SUPP_FEE_GL_CODES);
                bind(command, new object[] { "CASH_DR_ID", cashDrId });
                adapter.SelectCommand = command;
                // Each fee type's GL code and description come from its row with the latest
                // effective date. FEE_AMT sums every fee row in the group, while VEH_COUNT counts
                // each vehicle once per GL code.
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCashDrDaoSql.getVehicelSuppFeeGLCodeForCashDrawerId()-Data[cashDrId=" + cashDrId + "]:" + e.Message, e);
                throw new Exception("Exception in MvCashDrDaoSql.getVehicelSuppFeeGLCodeForCashDrawerId():" + e.Message, e);
            }
            finally
            {
                // There is no reader here, so only the command and the connection need releasing.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCashDrDaoSql.getVehicelSuppFeeGLCodeForCashDrawerId()");
            return ds;
        }

        /// <summary>
        /// The payment lines of the pay types (joined by ',' or "','") in the drawers. A location, a
        /// business day, a cashDrId above zero, drawer statuses and recon ids (joined so too) and a
        /// deposit id above zero narrow the list; blank values leave those filters off.
        /// </summary>
        public List<CheckDetailVO> getPayTypeDetails(int cashDrId, string locId, DateTime busDt, string drStat, string payType, string reconIdArr, int depId = -1)
        {
            logger.debug("Entering MvCashDrDaoSql.getPayTypeDetails()");
            List<object> parms = new List<object>();
            string sql = SQL_GET_PAY_TYPE_DETAILS;
            // isFilter applies to the location, so blank or "ALL" spans every location.
            if (isFilter(locId))
            {
                sql += " and C.LOC_ID = @LOC_ID";
                parms.Add("LOC_ID"); parms.Add(locId);
            }
            if (busDt != DateTime.MinValue)
            {
                sql += " and C.BUS_DT = @BUS_DT";
                parms.Add("BUS_DT"); parms.Add(busDt.Date);
            }
            // Zero or a negative cashDrId leaves the drawer filter off. With no location or day
            // either, the query spans all drawers.
            if (cashDrId > 0)
            {
                sql += " and C.CASH_DR_ID = @CASH_DR_ID";
                parms.Add("CASH_DR_ID"); parms.Add(cashDrId);
            }
            // splitIds turns each joined string into an array before inList numbers it. Example:
            // payType "A','B" loses its apostrophes, becomes {"A","B"} and yields " and M.PAY_TYPE
            // in (@PAY_TYPE0, @PAY_TYPE1)". A blank string gives an empty array and no clause. The
            // three prefixes differ, so the names stay apart.
            sql += inList("C.DR_STAT", "DR_STAT", splitIds(drStat), parms);
            sql += inList("M.PAY_TYPE", "PAY_TYPE", splitIds(payType), parms);
            // Recon ids stay strings after splitting and are bound as strings against F.RECON_ID.
            sql += inList("F.RECON_ID", "RECON_ID", splitIds(reconIdArr), parms);
            // The default -1 keeps the deposit filter off. A positive depId tests the left-joined
            // R, so payments without a reconciliation drop out.
            if (depId > 0)
            {
                sql += " and R.DEP_ID = @DEP_ID";
                parms.Add("DEP_ID"); parms.Add(depId);
            }
            // The ordering is appended last, after every filter clause, so the lines come in
            // payment-date order.
            sql += " order by F.FIN_PAY_DT";

            List<CheckDetailVO> list = new List<CheckDetailVO>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                bind(command, parms.ToArray());
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    CheckDetailVO vo = new CheckDetailVO();
                    // Payer name and pay type description come from left joins, so a missing match
                    // leaves them empty without dropping the line. The max(UID1) and
                    // max(CD_EFF_DT) subqueries pick the latest client row and the latest pay type
                    // row.
                    vo.PayerCan = _daoImpl.getIntValue(dr, "PAY_CAN");
                    vo.PayerCustName = _daoImpl.getStringValue(dr, "BUS_NAME");
                    vo.CheckNbr = _daoImpl.getStringValue(dr, "PAY_REF_NBR");
                    // The decimal becomes text with two decimals; for example 12.5 becomes
                    // "12.50", with the decimal separator of the current culture.
                    vo.CheckAmt = _daoImpl.getDecimalValue(dr, "PAY_AMT").ToString("0.00");
                    vo.PayDt = _daoImpl.getDateTimeValue(dr, "FIN_PAY_DT");
                    vo.UserId = _daoImpl.getStringValue(dr, "USER_ID");
                    vo.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
                    vo.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                    vo.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                    vo.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                    vo.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                    vo.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                    vo.PayTypeDesc = _daoImpl.getStringValue(dr, "PAY_TYPE_DESC");
                    list.Add(vo);
                }
            }
            catch (Exception e)
            {
                // Only the main inputs are logged; drStat, reconIdArr and depId do not appear in
                // the message.
                logger.fatal("Exception in MvCashDrDaoSql.getPayTypeDetails()-Data[cashDrId=" + cashDrId + ",locId=" + locId + ",busDt=" + busDt + ",payType=" + payType + "]:" + e.Message, e);
                throw new Exception("Exception in MvCashDrDaoSql.getPayTypeDetails():" + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCashDrDaoSql.getPayTypeDetails()");
            return list;
        }

        /// <summary>
        /// The number of payment lines of one pay type in the drawers of a location and business
        /// day, narrowed by recon ids and drawer statuses when given.
        /// </summary>
        public int getDepositCount(string payType, string locId, DateTime busDt, string[] reconIdArray, string[] drStat)
        {
            // Location, day and pay type are always bound, and busDt is cut to its date because
            // the SQL tests BUS_DT for equality. The recon and status prefixes differ, so both
            // lists can be given together.
            List<object> parms = new List<object> { "LOC_ID", locId, "BUS_DT", busDt.Date, "PAY_TYPE", payType };
            string sql = SQL_GET_DEPOSIT_COUNT;
            sql += inList("F.RECON_ID", "RECON_ID", reconIdArray, parms);
            sql += inList("C.DR_STAT", "DR_STAT", drStat, parms);
            // count(*) without grouping returns one row even with no matches, so 0 comes from the
            // query itself; readCount's own 0 applies only if no row comes back.
            return readCount(sql, parms.ToArray(), "count");
        }

        /// <summary>
        /// The number of business days between startdt and enddt (both included) on which the
        /// office had a drawer.
        /// </summary>
        public int getTotalbuisnessdayforMV185(DateTime startdt, DateTime enddt, string officeid)
        {
            // Both bounds are cut to midnight and compared with >= and <=; unlike the grid
            // searches, the end bound is not moved to the next day. distinct counts each BUS_DT
            // value once, however many drawers share it.
            return readCount(SQL_GET_TOTAL_BUSINESS_DAYS,
                new object[] { "OFFICE_ID", officeid, "START_DT", startdt.Date, "END_DT", enddt.Date }, "count");
        }

        /// <summary>
        /// Per business day of the location in the range, how many drawers are open, on hold and
        /// reconciled.
        /// </summary>
        public List<DepositSearchVo> getListOfBusinessDateForDeposit(string LocId, DateTime BusDtFrom, DateTime BusDtTo)
        {
            logger.debug("Entering MvCashDrDaoSql.getListOfBusinessDateForDeposit()");
            List<DepositSearchVo> list = new List<DepositSearchVo>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_GET_BUSINESS_DATES_FOR_DEPOSIT);
                // Both ends of the range are inclusive after cutting to dates. Only days with at
                // least one drawer at the location come back, in date order.
                bind(command, new object[] { "LOC_ID", LocId, "BUS_DT_FROM", BusDtFrom.Date, "BUS_DT_TO", BusDtTo.Date });
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    DepositSearchVo vo = new DepositSearchVo();
                    vo.BusDt = _daoImpl.getDateTimeValue(dr, "BUS_DT");
                    // The caller's from and to values go into every row unchanged, time of day
                    // included.
                    vo.BusDtFrom = BusDtFrom;
                    vo.BusDtTo = BusDtTo;
                    vo.ServiceLoc = _daoImpl.getStringValue(dr, "LOC_ID");
                    vo.LocName = _daoImpl.getStringValue(dr, "LOC_NAME");
                    // The three counts come from case sums in the SQL. A drawer with status 'C' or
                    // any other code adds to none of them, so the three need not add up to the
                    // day's drawer total.
                    vo.NooOfOpencashDrawers = _daoImpl.getIntValue(dr, "OPEN_CNT");
                    vo.NooOfHoldcashDrawers = _daoImpl.getIntValue(dr, "HOLD_CNT");
                    vo.NooOfReconcilecashDrawers = _daoImpl.getIntValue(dr, "RECON_CNT");
                    list.Add(vo);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCashDrDaoSql.getListOfBusinessDateForDeposit()-Data[LocId=" + LocId + "]:" + e.Message, e);
                throw new Exception("Exception in MvCashDrDaoSql.getListOfBusinessDateForDeposit():" + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting MvCashDrDaoSql.getListOfBusinessDateForDeposit()");
            return list;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// A filter applies when the value is neither blank nor "ALL".
        /// </summary>
        private static bool isFilter(string value)
        {
            // The blank test comes first, so the comparison with "ALL" only ever sees non-blank
            // text.
            return StringUtil.isNotBlank(value) && !StringUtil.equalsIgnoreCase(value, "ALL");
        }

        /// <summary>
        /// Splits recon ids written as "1,2" or "1','2" into their parts; blank gives none.
        /// </summary>
        private static string[] splitIds(string ids)
        {
            // Blank input gives an empty array, which inList turns into no clause at all.
            if (StringUtil.isBlank(ids))
            {
                return new string[0];
            }
            List<string> parts = new List<string>();
            // Every apostrophe is removed before splitting on commas, so both joined forms reduce
            // to the same list. Example: " 1','2 ,," becomes " 1,2 ,," and then {"1","2"}, because
            // pieces that are empty after trimming are dropped. An apostrophe inside a value is
            // removed with the rest.
            foreach (string part in ids.Replace("'", "").Split(','))
            {
                if (part.Trim().Length > 0)
                {
                    parts.Add(part.Trim());
                }
            }
            return parts.ToArray();
        }

        /// <summary>
        /// " and column in (@PREFIX0, @PREFIX1, ...)" with one bound parameter per value, the
        /// names and values added to parms; "" for a null or empty array.
        /// </summary>
        private static string inList(string column, string prefix, string[] values, List<object> parms)
        {
            // Returns "" so callers can append the result without a check of their own.
            if (values == null || values.Length == 0)
            {
                return "";
            }
            string[] names = new string[values.Length];
            for (int i = 0; i < values.Length; i++)
            {
                // Names are prefix plus index, unique within one call, so two calls on the same
                // list need different prefixes. The names put into parms carry no "@" and reach
                // PopulateIDbDataParameter as they are.
                names[i] = "@" + prefix + i;
                parms.Add(prefix + i);
                parms.Add(values[i]);
            }
            // Example: column "C.DR_STAT", prefix "DR_STAT" and two values give " and C.DR_STAT in
            // (@DR_STAT0, @DR_STAT1)".
            return " and " + column + " in (" + string.Join(", ", names) + ")";
        }

        /// <summary>
        /// Binds name/value pairs (name at even positions) to the command.
        /// </summary>
        private void bind(IDbCommand command, object[] nameValues)
        {
            // The parameter count is the pair array's length divided by two: a six-element array
            // makes three parameters. Names sit at even positions and are cast to string, and each
            // value follows at the next odd position.
            IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, nameValues.Length / 2);
            for (int i = 0; i < parameters.Length; i++)
            {
                _daoImpl.PopulateIDbDataParameter(parameters[i], (string)nameValues[2 * i], nameValues[2 * i + 1]);
            }
            // The parameters are added to the command only after all of them are filled.
            _daoImpl.AddRange(command, parameters);
        }

        /// <summary>
        /// Shared by insert and update, so both write the same fourteen DTO columns. withCreate
        /// adds the CREATE_ pair, which only the insert text uses.
        /// </summary>
        private void setDtoParameters(IDbCommand command, MvCashDrDto dto, bool withCreate)
        {
            List<object> parms = new List<object> {
                "BUS_DT", dto.BusDt, "CASH_DR_ID", dto.CashDrId, "DR_STAT", dto.DrStat, "END_FL_AMT_CAD", dto.EndFlAmtCad,
                "LAST_UPD_TS", dto.LastUpdTs, "LAST_UPD_USERID", dto.LastUpdUserid, "LOC_ID", dto.LocId,
                "START_FL_AMT_CAD", dto.StartFlAmtCad, "USER_ID", dto.UserId, "WORKSTATION_ID", dto.WorkstationId,
                "OFFICE_ID", dto.OfficeId, "END_FL_AMT_USD", dto.EndFlAmtUsd, "START_FL_AMT_USD", dto.StartFlAmtUsd, "BANK_CD", dto.BankCd };
            if (withCreate)
            {
                parms.Add("CREATE_TS"); parms.Add(dto.CreateTs);
                parms.Add("CREATE_USERID"); parms.Add(dto.CreateUserid);
            }
            bind(command, parms.ToArray());
        }

        /// <summary>
        /// Runs a query expected to return one row and reads one integer column from it; it serves
        /// the sequence, the deposit count and the business day count. With no row it returns 0,
        /// and any rows after the first are not read.
        /// </summary>
        private int readCount(string sql, object[] nameValues, string column)
        {
            int result = 0;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                bind(command, nameValues);
                dr = command.ExecuteReader();
                if (dr.Read())
                {
                    result = _daoImpl.getIntValue(dr, column);
                }
            }
            catch (Exception e)
            {
                // The SQL text is logged, not the bound values.
                logger.fatal("Exception in MvCashDrDaoSql.readCount()-Data[" + sql + "]:" + e.Message, e);
                throw new Exception("Exception in MvCashDrDaoSql.readCount():" + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            return result;
        }

        /// <summary>
        /// Shared reader for the queries over MV_CASH_DR alone. Each row goes through rsToDto, so
        /// the query has to return the drawer columns under their table names, as C.* does.
        /// </summary>
        private List<MvCashDrDto> readDrawers(string sql, object[] nameValues)
        {
            List<MvCashDrDto> list = new List<MvCashDrDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                bind(command, nameValues);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    MvCashDrDto dto = new MvCashDrDto();
                    rsToDto(dr, dto);
                    list.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCashDrDaoSql.readDrawers()-Data[" + sql + "]:" + e.Message, e);
                throw new Exception("Exception in MvCashDrDaoSql.readDrawers():" + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            return list;
        }

        /// <summary>
        /// Works like readDrawers for the inquiry join. rsToDto fills the drawer part of each
        /// CashDrawerInqVO, which it can take because that type converts to MvCashDrDto, and the
        /// four joined columns are then read on top.
        /// </summary>
        private List<CashDrawerInqVO> readInquiry(string sql, object[] nameValues)
        {
            List<CashDrawerInqVO> list = new List<CashDrawerInqVO>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                bind(command, nameValues);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    CashDrawerInqVO vo = new CashDrawerInqVO();
                    rsToDto(dr, vo);
                    vo.ReconId = _daoImpl.getIntValue(dr, "RECON_ID");
                    // RECONCILE_DT is already text, formatted by CONVERT style 101 (mm/dd/yyyy) in
                    // the SQL, so it is read as a string.
                    vo.ReconcileDate = _daoImpl.getStringValue(dr, "RECONCILE_DT");
                    vo.BusdateStartTs = _daoImpl.getDateTimeValue(dr, "START_TS");
                    vo.BusdateEndTs = _daoImpl.getDateTimeValue(dr, "END_TS");
                    list.Add(vo);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCashDrDaoSql.readInquiry()-Data[" + sql + "]:" + e.Message, e);
                throw new Exception("Exception in MvCashDrDaoSql.readInquiry():" + e.Message, e);
            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            return list;
        }

        /// <summary>
        /// One page of the query through givePaged. The sort column is spliced into the SQL, so
        /// only identifier characters are accepted; a blank sort falls back to CASH_DR_ID.
        /// </summary>
        private DataSet readPaged(string sql, object[] nameValues, int currentIndex, string sortExpression,
            SortDirection sortDirection, int count, ref int totalCount)
        {
            DataSet ds = new DataSet();
            IDbConnection connection = null;
            // Any direction other than Ascending sorts descending.
            string sortDir = sortDirection == SortDirection.Ascending ? "ASC" : "DESC";
            try
            {
                if (StringUtil.isBlank(sortExpression))
                {
                    sortExpression = "CASH_DR_ID";
                }
                // The pattern allows letters, digits, underscore, dot, comma and whitespace, so
                // "BUS_DT desc" or "C.USER_ID, BUS_DT" pass while quotes, brackets or semicolons
                // do not. The ArgumentException is thrown inside the try, so the caller receives
                // it wrapped in readPaged's Exception.
                if (!System.Text.RegularExpressions.Regex.IsMatch(sortExpression, @"^[A-Za-z0-9_.,\s]*$"))
                {
                    throw new ArgumentException("Invalid sort expression");
                }
                IDbDataAdapter adapter = _daoImpl.CreateIDbDataAdapter();
                connection = _daoImpl.getDatabaseConnection();
                IDbCommand command = _daoImpl.CreateIDbCommand(connection, sql);
                // The parameters are created against this command and filled, but they are not
                // added to it. Together with the base SQL, they are handed to givePagedCount and
                // givePaged, and the command givePaged returns is the one that runs.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(command, nameValues.Length / 2);
                for (int i = 0; i < parameters.Length; i++)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[i], (string)nameValues[2 * i], nameValues[2 * i + 1]);
                }
                // Only -1 triggers a count, so a caller that passes the previous total skips that
                // query on later pages. The total, new or reused, goes to givePaged along with the
                // page index and the page size.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(connection, parameters, sql);
                }
                adapter.SelectCommand = _daoImpl.givePaged(connection, parameters, sql, currentIndex, count, sortExpression, sortDir, totalCount);
                adapter.Fill(ds);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvCashDrDaoSql.readPaged()-Data[" + sql + "]:" + e.Message, e);
                throw new Exception("Exception in MvCashDrDaoSql.readPaged():" + e.Message, e);
            }
            finally
            {
                // Only the connection is closed here.
                if (connection != null)
                    connection.Close();
            }
            return ds;
        }

        /// <summary>
        /// Maps one row into a drawer DTO by column name, the same sixteen columns as the insert
        /// list. readDrawers and readInquiry both call it, so a new drawer column has to be added
        /// here to be read back anywhere.
        /// </summary>
        private void rsToDto(IDataReader dr, MvCashDrDto mvCashDrDto)
        {
            mvCashDrDto.BusDt = _daoImpl.getDateTimeValue(dr, "BUS_DT");
            mvCashDrDto.CashDrId = _daoImpl.getIntValue(dr, "CASH_DR_ID");
            mvCashDrDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
            mvCashDrDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
            mvCashDrDto.DrStat = _daoImpl.getStringValue(dr, "DR_STAT");
            mvCashDrDto.EndFlAmtCad = _daoImpl.getDecimalValue(dr, "END_FL_AMT_CAD");
            mvCashDrDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
            mvCashDrDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
            mvCashDrDto.LocId = _daoImpl.getStringValue(dr, "LOC_ID");
            mvCashDrDto.StartFlAmtCad = _daoImpl.getDecimalValue(dr, "START_FL_AMT_CAD");
            mvCashDrDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
            mvCashDrDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            mvCashDrDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            mvCashDrDto.EndFlAmtUsd = _daoImpl.getDecimalValue(dr, "END_FL_AMT_USD");
            mvCashDrDto.StartFlAmtUsd = _daoImpl.getDecimalValue(dr, "START_FL_AMT_USD");
            mvCashDrDto.BankCd = _daoImpl.getStringValue(dr, "BANK_CD");
        }
        #endregion
    }
}
