/*
 * Reads and writes cash-drawer reconciliation rows in the MV_CD_RECON table and runs reporting
 * queries that join them to pay-type, cash-drawer, deposit and invoice tables. Every public method
 * follows the same pattern: open a connection from the injected IDao, build a command from one of
 * the static SQL strings, bind named parameters, execute, map each row with rsToDto or rsToVo, and
 * close the command, reader and connection in a finally block. Queries with a variable IN list
 * build their placeholders with buildParamList, and the same prefix is used when binding them. Any
 * failure is logged at fatal level and rethrown as a plain Exception that wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntDataLayer.Standard.Dao.Sql {
/// <summary>
/// Data access class for reconciliation rows; it keeps no per-call state, so each method opens and
/// closes its own connection and calls do not depend on one another except insertMvCdReconDto,
/// which calls getReconIdSeq on a separate connection.
/// </summary>
public class MvCdReconDaoSql : BasicDao, MvCdReconDao {
    /// <summary>
    /// Inserts all thirteen columns, including RECON_ID, so the key must be known before the
    /// insert; insertMvCdReconDto takes it from the sequence when the DTO carries zero.
    /// </summary>
    private static String SQL_INSERT_MV_CD_RECON = "Insert into " + SCHEMA_TRANS +
        ".MV_CD_RECON\r\n" +
        "            (APPROVER_USERID,\r\n" +
        "             BUS_DT,\r\n" +
        "             CASH_DR_ID,\r\n" +
        "             CD_STAT_IND,\r\n" +
        "             CREATE_TS,\r\n" +
        "             CREATE_USERID,\r\n" +
        "             DEP_ID,\r\n" +
        "             LAST_UPD_TS,\r\n" +
        "             LAST_UPD_USERID,\r\n" +
        "             RECON_ID,\r\n" +
        "             USER_ID,\r\n" +
        "             WORKSTATION_ID,\r\n" +
        "             OFFICE_ID)\r\n" +
        "            values\r\n" +
        "            ( @APPROVER_USERID,\r\n" +
        "                    @BUS_DT,\r\n" +
        "                    @CASH_DR_ID,\r\n" +
        "                    @CD_STAT_IND,\r\n" +
        "                    @CREATE_TS,\r\n" +
        "                    @CREATE_USERID,\r\n" +
        "                    @DEP_ID,\r\n" +
        "                    @LAST_UPD_TS,\r\n" +
        "                    @LAST_UPD_USERID,\r\n" +
        "                    @RECON_ID,\r\n" +
        "                    @USER_ID,\r\n" +
        "                    @WORKSTATION_ID,\r\n" +
        "                    @OFFICE_ID)";
    /// <summary>
    /// Selects one row by its key; getMvCdReconDto reads only the first row returned.
    /// </summary>
    private static String SQL_GET_MV_CD_RECON = "Select * from " + SCHEMA_TRANS +
        ".MV_CD_RECON\r\n" +
        "            where RECON_ID = @RECON_ID";
    /// <summary>
    /// Overwrites every column except the key, including CREATE_TS and CREATE_USERID, so the
    /// caller's DTO must still hold the original creation values or they are replaced.
    /// </summary>
    private static String SQL_UPDATE_MV_CD_RECON = "Update " + SCHEMA_TRANS + ".MV_CD_RECON\r\n" +
        "            set APPROVER_USERID = @APPROVER_USERID,\r\n" +
        "                BUS_DT = @BUS_DT,\r\n" +
        "                CASH_DR_ID = @CASH_DR_ID,\r\n" +
        "                CD_STAT_IND = @CD_STAT_IND,\r\n" +
        "                CREATE_TS = @CREATE_TS,\r\n" +
        "                CREATE_USERID = @CREATE_USERID,\r\n" +
        "                DEP_ID = @DEP_ID,\r\n" +
        "                LAST_UPD_TS = @LAST_UPD_TS,\r\n" +
        "                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n" +
        "                USER_ID = @USER_ID,\r\n" +
        "                WORKSTATION_ID = @WORKSTATION_ID,\r\n" +
        "                OFFICE_ID = @OFFICE_ID\r\n" +
        "            where RECON_ID = @RECON_ID\r\n";
    /// <summary>
    /// Deletes at most the row with the given key; a missing key deletes nothing and raises no
    /// error.
    /// </summary>
    private static String SQL_DELETE_MV_CD_RECON = "Delete from " + SCHEMA_TRANS + ".MV_CD_RECON\r\n" +
        "            where RECON_ID = @RECON_ID";
    /// <summary>
    /// Draws the next value from the database sequence with NEXT VALUE FOR; each execution consumes
    /// a value whether or not the caller goes on to use it.
    /// </summary>
    private static String GET_RECON_ID_SEQ = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MV_CD_RECON__RECON_ID AS seq";

    /// <summary>
    /// Finds the highest RECON_ID for the drawer, then joins back to that row and keeps it only if
    /// it has no deposit (DEP_ID null or 0). If the newest row is already tied to a deposit, the
    /// result is empty rather than falling back to an older undeposited row. For example, with
    /// recon ids 10 (DEP_ID null) and 11 (DEP_ID 5), the maximum is 11, its deposit filter fails,
    /// and no row comes back.
    /// </summary>
    private static String GET_MAX_RECON_FOR_CASH_DR = "Select * from (Select MAX(RECON_ID) RECON_ID FROM " +
                                                      SCHEMA_TRANS +
                                                      ".MV_CD_RECON " +
                                                      " WHERE CASH_DR_ID = @CASH_DR_ID) A ," + SCHEMA_TRANS + ".MV_CD_RECON B\r\n" +
        "            where A.RECON_ID = B.RECON_ID AND (B.DEP_ID IS NULL OR B.DEP_ID = 0)";

    /// <summary>
    /// Same key lookup as SQL_GET_MV_CD_RECON, used by getByKeyReconId.
    /// </summary>
    private static String GET_CD_RECON_DTO = " SELECT * FROM " + SCHEMA_TRANS + ".MV_CD_RECON " +
                                             " WHERE RECON_ID = @RECON_ID ";

    /// <summary>
    /// Same maximum-RECON_ID join as GET_MAX_RECON_FOR_CASH_DR but without the deposit filter, so
    /// it returns the drawer's newest row whatever its DEP_ID.
    /// </summary>
    private static String SQL_GET_MAX_RECON_ADJUST_FOR_CASH_DR = "SELECT * FROM " +
                                                                 " (SELECT MAX(RECON_ID) RECON_ID FROM " +
                                                                 SCHEMA_TRANS +
                                                                 ".MV_CD_RECON " +
                                                                 " WHERE CASH_DR_ID = @CASH_DR_ID) A, " +
                                                                 SCHEMA_TRANS +
                                                                 ".MV_CD_RECON " +
                                                                 " B " +
                                                                 " WHERE " +
                                                                 " A.RECON_ID = B.RECON_ID ";

    /// <summary>
    /// Takes the maximum RECON_ID among the drawer's rows whose DEP_ID is null, so, unlike
    /// GET_MAX_RECON_FOR_CASH_DR, a row with DEP_ID 0 is not treated as undeposited here. With ids
    /// 10 (DEP_ID null) and 11 (DEP_ID 5), this returns row 10.
    /// </summary>
    private static String GET_RECON_DTO = " SELECT * FROM " + SCHEMA_TRANS + ".MV_CD_RECON " +
                                          " WHERE RECON_ID = (SELECT MAX(RECON_ID) FROM " + SCHEMA_TRANS +
                                          ".MV_CD_RECON " + 
        "		WHERE CASH_DR_ID = @CASH_DR_ID AND DEP_ID is null)";
    /// <summary>
    /// Returns one row per pay-type amount for reconciliations of a location whose business date
    /// falls in [FROM_DT, TO_DT), filtered by transaction type and reconciliation status. The IN
    /// subquery keeps a pay-type row only when its UPD_CNT equals the maximum UPD_CNT for its
    /// RECON_ID. For example, if recon 7 has pay-type rows at UPD_CNT 1 and 2, only the UPD_CNT 2
    /// rows are returned. The statement ends in a condition, so callers can append further AND
    /// clauses.
    /// </summary>
    private static String GET_RECONCILE_CASH_DRAWER_VO =  
        "SELECT A.RECON_ID,A.AMT,A.PAY_TYPE, D.BUS_DT ,E.USER_ID, E.CASH_DR_ID ,E.LOC_ID, E.END_FL_AMT_CAD,E.END_FL_AMT_USD ,D.DEP_ID\r\n" +
        "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tFROM " + SCHEMA_TRANS +
        ".MV_CD_RECON_PAY_TYPE A," + SCHEMA_TRANS +
        ".MV_CD_RECON D," + SCHEMA_TRANS + ".MV_CASH_DR E WHERE A.RECON_ID IN \r\n" +
        "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t(SELECT DISTINCT(RECON_ID) FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE B\r\n"
        +
        "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t WHERE A.UPD_CNT = (SELECT MAX(UPD_CNT) FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE C " +
        " WHERE B.RECON_ID=C.RECON_ID))\r\n" +
        "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t AND D.CASH_DR_ID = E.CASH_DR_ID AND A.RECON_ID = D.RECON_ID AND A.TXN_TYPE= @TXN_TYPE" +
        " AND E.LOC_ID = @LOC_ID \r\n" +
        "                                                                 AND D.CD_STAT_IND = @CD_STAT_IND AND D.BUS_DT >= @FROM_DT AND D.BUS_DT< @TO_DT ";

    /// <summary>
    /// Same column list and latest-UPD_CNT rule as GET_RECONCILE_CASH_DRAWER_VO, but it selects
    /// reconciliations whose deposit has the status bound to DEP_STAT_IND, and has no transaction
    /// type or reconciliation status filter. The column list must stay identical in order and type
    /// to the other query because the two are combined with UNION.
    /// </summary>
    private static String GET_DISCARDED_CASH_DRAWER_VO = 
        "SELECT A.RECON_ID,A.AMT,A.PAY_TYPE, D.BUS_DT ,E.USER_ID, E.CASH_DR_ID ,E.LOC_ID, E.END_FL_AMT_CAD,E.END_FL_AMT_USD ,D.DEP_ID" +
        " FROM " + SCHEMA_TRANS +
        ".MV_CD_RECON_PAY_TYPE A," + SCHEMA_TRANS +
        ".MV_CD_RECON D," + SCHEMA_TRANS + ".MV_CASH_DR E, " + SCHEMA_TRANS +
        ".MV_DEPOSIT DP" +
        " WHERE A.RECON_ID IN (SELECT DISTINCT(RECON_ID) FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE B " +
        " WHERE A.UPD_CNT = (SELECT MAX(UPD_CNT) FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE C " +
        " WHERE B.RECON_ID=C.RECON_ID)) AND D.CASH_DR_ID = E.CASH_DR_ID " +
        " AND A.RECON_ID = D.RECON_ID " +
        " AND DP.DEP_ID = D.DEP_ID " +
        " AND E.LOC_ID = @LOC_ID " +
        " AND DP.DEP_STAT_IND= @DEP_STAT_IND " +
        " AND D.BUS_DT >= @FROM_DT AND D.BUS_DT< @TO_DT ";

    /// <summary>
    /// Same shape as GET_DISCARDED_CASH_DRAWER_VO but narrowed to one deposit and an exact BUS_DT
    /// match instead of a date range and deposit status; the equality means a BUS_DT value with a
    /// time part matches only that exact timestamp.
    /// </summary>
    private static String GET_ADJUST_DISCARDED_CASH_DRAWER_VO =
        "SELECT A.RECON_ID,A.AMT,A.PAY_TYPE, D.BUS_DT ,E.USER_ID, E.CASH_DR_ID ,E.LOC_ID, E.END_FL_AMT_CAD ,E.END_FL_AMT_USD,D.DEP_ID" +
        " FROM " + SCHEMA_TRANS +
        ".MV_CD_RECON_PAY_TYPE A," + SCHEMA_TRANS +
        ".MV_CD_RECON D," + SCHEMA_TRANS + ".MV_CASH_DR E, " + SCHEMA_TRANS + ".MV_DEPOSIT DP" +
        " WHERE A.RECON_ID IN (SELECT DISTINCT(RECON_ID) FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE B " +
        " WHERE A.UPD_CNT = (SELECT MAX(UPD_CNT) FROM " + SCHEMA_TRANS + ".MV_CD_RECON_PAY_TYPE C " +
        " WHERE B.RECON_ID=C.RECON_ID)) AND D.CASH_DR_ID = E.CASH_DR_ID " +
        " AND A.RECON_ID = D.RECON_ID " +
        " AND DP.DEP_ID = D.DEP_ID " +
        " AND E.LOC_ID = @LOC_ID " +
        " AND D.BUS_DT = @BUS_DT " +
        " AND D.DEP_ID = @DEP_ID";

    /// <summary>
    /// Resolves a cart to reconciliation rows in three steps: the highest PAY_REF_ID for the cart
    /// in MV_INVOICE_PAY, then every RECON_ID in MV_FIN_PAY carrying that payment reference, then
    /// the MV_CD_RECON rows with those ids. CART_ID is used twice but is bound once, by name.
    /// </summary>
    private static String GET_CD_RECON_DTO_GIVEN_CART_ID =
        " SELECT * FROM " + SCHEMA_TRANS + ".MV_CD_RECON " +
        "WHERE RECON_ID " +
        " In (SELECT DISTINCT(A.RECON_ID) FROM " + SCHEMA_TRANS +
        ".MV_FIN_PAY A WHERE " +
        "A.PAY_REF_ID= " +
        "(SELECT DISTINCT(B.PAY_REF_ID) FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY B WHERE B.CART_ID= " +
        " @CART_ID AND B.PAY_REF_ID = (SELECT MAX(C.PAY_REF_ID) FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY C " +
        " WHERE C.CART_ID = @CART_ID) " +
        ")) ";

    /// <summary>
    /// Newest row for the drawer by RECON_ID with no DEP_ID condition, so it can return a row
    /// already tied to a deposit.
    /// </summary>
    private static String GET_RECON_FOR_DEP_DTO = " SELECT * FROM " + SCHEMA_TRANS + ".MV_CD_RECON " +
                                                  " WHERE RECON_ID = (SELECT MAX(RECON_ID) FROM " + SCHEMA_TRANS +
                                                  ".MV_CD_RECON " + 
                                                  "		WHERE CASH_DR_ID = @CASH_DR_ID)";

    /// <summary>
    /// All reconciliation rows attached to one deposit; several drawers can share a deposit, so the
    /// result can hold many rows.
    /// </summary>
    private static String GET_CD_RECON_DTO_BY_DEP_ID = " SELECT * FROM " + SCHEMA_TRANS + ".MV_CD_RECON " +
                                                       " WHERE DEP_ID = @DEP_ID ";

    /// <summary>
    /// Joins reconciliations to their deposits and filters on the deposit date; rows without a
    /// DEP_ID never match the join.
    /// </summary>
    private static String GET_CD_RECON_DTO_BY_Date = "select * from " + SCHEMA_TRANS + ".MV_CD_RECON c, " + SCHEMA_TRANS + ".MV_DEPOSIT d where c.DEP_ID = d.DEP_ID and DEPOSIT_DT = @DEPOSIT_DT";

    /// <summary>
    /// Like GET_CD_RECON_DTO_BY_Date but selects only A.* and also requires the deposit's BUS_DT to
    /// match.
    /// </summary>
    private static String GET_CD_RECON_DTO_BY_DEP_DT = "select A.* from " + SCHEMA_TRANS + ".MV_CD_RECON A, " +
                                                       SCHEMA_TRANS +
                                                       ".MV_DEPOSIT B" +
                                                       " where A.DEP_ID = B.DEP_ID and B.DEPOSIT_DT = @DEPOSIT_DT" +
                                                       " and B.BUS_DT = @BUS_DT";

    /// <summary>
    /// The IN list holds one placeholder, so it compares CASH_DR_ID with the single bound value.
    /// </summary>
    private static String GET_CD_RECON_DTO_BY_CSH_DRW_ID = "SELECT * from " +
                                                           SCHEMA_TRANS +
                                                           ".MV_CD_RECON " +
        "                                                               where CASH_DR_ID in ( @CASH_DR_ID)";

    /// <summary>
    /// Stores the injected IDao, which supplies connections, commands, parameters and typed column
    /// readers for every method; the fields set here are declared in BasicDao.
    /// </summary>
    public MvCdReconDaoSql(IDao daoImpl) {
        _daoImpl = daoImpl;
        logger = new AppLogger(typeof(MvCdReconDaoSql));
        _isInitialized = true;
    }

    /// <summary>
    /// Inserts one reconciliation row, assigning the key from the sequence first when ReconId is
    /// zero, so the caller sees the new key in the same DTO object after the call.
    /// </summary>
    public void insertMvCdReconDto(MvCdReconDto mvCdReconDto) {
        logger.debug("Entering MvCdReconDaoSql.insertMvCdReconDto()");

        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        try {
            // The sequence is read on its own connection before the insert connection opens; if
            // the insert then fails, the drawn sequence value is not reused and the DTO keeps the
            // assigned ReconId.
            if (mvCdReconDto.ReconId == 0) {
                mvCdReconDto.ReconId =
                    getReconIdSeq();
            }

            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MV_CD_RECON);
            // Thirteen parameters, one per column in SQL_INSERT_MV_CD_RECON; adding a column means
            // raising this count and adding a matching Populate line, or the index runs past the
            // array.
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 13);
            int i = 0;

            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "APPROVER_USERID", mvCdReconDto.ApproverUserid);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "BUS_DT", mvCdReconDto.BusDt);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CASH_DR_ID", mvCdReconDto.CashDrId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CD_STAT_IND", mvCdReconDto.CdStatInd);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CREATE_TS", mvCdReconDto.CreateTs);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CREATE_USERID", mvCdReconDto.CreateUserid);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "DEP_ID", mvCdReconDto.DepId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "LAST_UPD_TS", mvCdReconDto.LastUpdTs);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "LAST_UPD_USERID", mvCdReconDto.LastUpdUserid);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "RECON_ID", mvCdReconDto.ReconId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "USER_ID", mvCdReconDto.UserId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "WORKSTATION_ID", mvCdReconDto.WorkstationId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "OFFICE_ID", mvCdReconDto.OfficeId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dbCmd.ExecuteNonQuery();
        } catch (Exception ex) {
            logger.fatal("Exception in MvCdReconDaoSql.insertMvCdReconDto()-Data[" +
                         SerializationUtil.InvokeMethods(mvCdReconDto) + "]:" + ex.Message);
            throw new Exception("Exception in MvCdReconDaoSql.insertMvCdReconDto():" + ex.Message, ex);

        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql.insertMvCdReconDto()");

    }

    /// <summary>
    /// Returns the next key from the reconciliation sequence; if the query returns no row, the
    /// method returns 0.
    /// </summary>
    public int getReconIdSeq() {
        logger.debug("Entering MvCdReconDaoSql.getReconIdSeq()");
        int reconIdRet = 0;
        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_RECON_ID_SEQ);
            dr = dbCmd.ExecuteReader();
            if (dr.Read()) {
                // Convert.ToInt32 turns the provider's numeric type into an int and throws
                // OverflowException if the value exceeds Int32.MaxValue, which the catch block
                // wraps.
                reconIdRet = Convert.ToInt32(dr["seq"]);
            }
        } catch (Exception ex) {
            logger.fatal("Exception in MvCdReconDaoSql.getReconIdSeq():" + ex);
            throw new
                Exception("Exception in MvCdReconDaoSql.getReconIdSeq():" + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql.getReconIdSeq()");
        return reconIdRet;
    }

    /// <summary>
    /// Looks up one row by key and returns null when no row matches; getByKeyReconId runs the same
    /// lookup but returns an empty DTO instead.
    /// </summary>
    public MvCdReconDto getMvCdReconDto(int reconId) {
        logger.debug("Entering MvCdReconDaoSql.getMvCdReconDto()");
        // The dictionary exists only so the fatal log can print the requested key.
        Dictionary<String, Object> debugMap = new Dictionary<String, Object>();
        debugMap.Add("reconId", reconId);

        MvCdReconDto returnDto = null;

        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MV_CD_RECON);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "RECON_ID", reconId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();
            if (dr.Read()) {
                returnDto = rsToDto(dr);
            }
        } catch (Exception ex) {
            logger.fatal("Exception in MvCdReconDaoSql.getMvCdReconDto()-Data[" +
                         SerializationUtil.GiveStringOfParas(debugMap) + "]:" + ex.Message);
            throw new Exception("Exception in MvCdReconDaoSql.getMvCdReconDto():" + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql.getMvCdReconDto()");
        return returnDto;

    }

    /// <summary>
    /// Rewrites every non-key column of the row identified by mvCdReconDto.ReconId; a key that
    /// matches no row updates nothing and raises no error.
    /// </summary>
    public void updateMvCdReconDto(MvCdReconDto mvCdReconDto) {
        logger.debug("Entering MvCdReconDaoSql.updateMvCdReconDto()");

        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MV_CD_RECON);
            // Thirteen parameters: twelve SET columns plus RECON_ID for the WHERE clause.
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 13);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "APPROVER_USERID", mvCdReconDto.ApproverUserid);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "BUS_DT", mvCdReconDto.BusDt);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CASH_DR_ID", mvCdReconDto.CashDrId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CD_STAT_IND", mvCdReconDto.CdStatInd);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CREATE_TS", mvCdReconDto.CreateTs);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CREATE_USERID", mvCdReconDto.CreateUserid);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "DEP_ID", mvCdReconDto.DepId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "LAST_UPD_TS", mvCdReconDto.LastUpdTs);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "LAST_UPD_USERID", mvCdReconDto.LastUpdUserid);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "USER_ID", mvCdReconDto.UserId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "WORKSTATION_ID", mvCdReconDto.WorkstationId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "RECON_ID", mvCdReconDto.ReconId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "OFFICE_ID", mvCdReconDto.OfficeId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dbCmd.ExecuteNonQuery();
        } catch (Exception ex) {
            logger.fatal("Exception in MvCdReconDaoSql.updateMvCdReconDto()-Data[" +
                         SerializationUtil.InvokeMethods(mvCdReconDto) + "]:" + ex.Message);
            throw new
                Exception("Exception in MvCdReconDaoSql.updateMvCdReconDto():" + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql.updateMvCdReconDto()");

    }

    /// <summary>
    /// Deletes the row with the given key; the key is also kept in debugMap so a failure log shows
    /// which row was targeted.
    /// </summary>
    public void deleteMvCdReconDto(int reconId) {
        logger.debug("Entering MvCdReconDaoSql.deleteMvCdReconDto()");
        Dictionary<String, Object> debugMap = new Dictionary<String, Object>();
        debugMap.Add("reconId", reconId);

        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MV_CD_RECON);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "RECON_ID", reconId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dbCmd.ExecuteNonQuery();
        } catch (Exception ex) {
            logger.fatal("Exception in MvCdReconDaoSql.deleteMvCdReconDto()-Data[" +
                         SerializationUtil.GiveStringOfParas(debugMap) + "]:" + ex.Message);
            throw new
                Exception("Exception in MvCdReconDaoSql.deleteMvCdReconDto():" + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql.deleteMvCdReconDto()");

    }

    /// <summary>
    /// Maps the current reader row to a new DTO by column name; callers pass an open reader
    /// positioned on a row, so this returns a populated object in every call made in this class.
    /// </summary>
    private MvCdReconDto rsToDto(IDataReader dr) {
        MvCdReconDto aMvCdReconDto = null;
        if (dr != null) {
            aMvCdReconDto = new MvCdReconDto();

            aMvCdReconDto.ApproverUserid = _daoImpl.getStringValue(dr, "APPROVER_USERID");
            aMvCdReconDto.BusDt = _daoImpl.getDateTimeValue(dr, "BUS_DT");
            aMvCdReconDto.CashDrId = _daoImpl.getIntValue(dr, "CASH_DR_ID");
            aMvCdReconDto.CdStatInd = _daoImpl.getStringValue(dr, "CD_STAT_IND");
            aMvCdReconDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
            aMvCdReconDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
            // DEP_ID is read with the nullable getter so an undeposited row keeps a null DepId
            // instead of a number.
            aMvCdReconDto.DepId = _daoImpl.getIntValueNullable(dr, "DEP_ID");
            aMvCdReconDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
            aMvCdReconDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
            aMvCdReconDto.ReconId = _daoImpl.getIntValue(dr, "RECON_ID");
            aMvCdReconDto.UserId = _daoImpl.getStringValue(dr, "USER_ID");
            aMvCdReconDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            aMvCdReconDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
        }
        return aMvCdReconDto;
    }

    /// <summary>
    /// Returns the drawer's newest reconciliation only if it has no deposit, otherwise null (see
    /// GET_MAX_RECON_FOR_CASH_DR).
    /// </summary>
    public MvCdReconDto getMaxNonDepMvCdReconDto(int cshDrId) {
        logger.debug("Entering MvCdReconDaoSql.getMaxNonDepMvCdReconDto()");

        MvCdReconDto returnDto = null;

        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_MAX_RECON_FOR_CASH_DR);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CASH_DR_ID", cshDrId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();
            // The loop keeps the last row read; the join on the single maximum RECON_ID gives at
            // most one row when RECON_ID is unique.
            while (dr.Read()) {
                returnDto = rsToDto(dr);
            }
        } catch (Exception ex) {
            logger.fatal("Exception in MvCdReconDaoSql.getMaxNonDepMvCdReconDto():" + ex);
            throw new
                Exception("Exception in MvCdReconDaoSql.getMaxNonDepMvCdReconDto():" + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql.getMaxNonDepMvCdReconDto()");
        return returnDto;
    }

    /// <summary>
    /// Key lookup that never returns null: when no row matches, the caller gets a freshly
    /// constructed, unfilled DTO, so callers must check a field such as ReconId rather than testing
    /// for null.
    /// </summary>
    public MvCdReconDto getByKeyReconId(int reconId) {
        logger.debug("Entering MvCdReconDaoSql().getByKeyReconId()");

        MvCdReconDto mvCdReconDto = new MvCdReconDto();
        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_CD_RECON_DTO);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "RECON_ID", reconId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();

            if (dr.Read()) {
                mvCdReconDto = rsToDto(dr);
            }
        } catch (Exception ex) {
            logger.fatal("Exception in MvCdReconDaoSql().getByKeyReconId():" + ex);
            throw new
                Exception("Exception in MvCdReconDaoSql().getByKeyReconId():" + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql().getByKeyReconId()");
        return mvCdReconDto;
    }

    /// <summary>
    /// Returns the drawer's newest reconciliation regardless of deposit, or null when the drawer
    /// has none.
    /// </summary>
    public MvCdReconDto getMaxNonDepReconDtoForReconAdjust(int cashDrId) {
        logger.debug("Entering MvCashDrDaoSql().getMaxNonDepReconDtoForReconAdjust()");
        MvCdReconDto mvCdReconDto = null;
        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MAX_RECON_ADJUST_FOR_CASH_DR);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CASH_DR_ID", cashDrId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();
            if (dr.Read()) {
                mvCdReconDto = rsToDto(dr);
            }
        } catch (Exception ex) {
            logger.fatal("Exception in MvCashDrDaoSql().getMaxNonDepReconDtoForReconAdjust():" + ex);
            throw new
                Exception("Exception in MvCashDrDaoSql().getMaxNonDepReconDtoForReconAdjust():" + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }

        logger.debug("Exiting MvCashDrDaoSql().getMaxNonDepReconDtoForReconAdjust()");
        return mvCdReconDto;
    }

    /// <summary>
    /// Counts MV_CASH_DR rows joined to their MV_CD_RECON rows for a location whose drawer status
    /// is in the given list, so a drawer with three reconciliation rows contributes three to the
    /// count.
    /// </summary>
    public int countOpenCashDrawers(string locId,string status) {
        int count = 0;

        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        // The status list arrives as one string joined by quote-comma-quote; splitting on that
        // three-character sequence turns "O','P" into "O" and "P". A null status becomes an empty
        // string, which still yields one element and so one parameter.
        string[] statuses = (status ?? "").Split(new[] { "','" }, StringSplitOptions.None);

        // The SQL is built per call because the number of @DR_STATn placeholders depends on how
        // many statuses were passed; the names made here must match the "DR_STAT" + n names bound
        // below.
        string sql = "Select count(*) as count from " + SCHEMA_TRANS +
                     ".MV_CASH_DR C, " + SCHEMA_TRANS +
                     ".MV_CD_RECON R \r\n" +
                     "                                WHERE C.CASH_DR_ID = R.CASH_DR_ID  AND C.DR_STAT in (" + buildParamList("DR_STAT", statuses.Length) + " )\r\n" +
                     "                                AND C.LOC_ID = @LOC_ID ";

        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, sql);
            // One slot for LOC_ID plus one per status; the LOC_ID parameter is bound first, but
            // the placeholders are matched by name.
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1 + statuses.Length);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "LOC_ID", locId);
            for (int n = 0; n < statuses.Length; n++)
                _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "DR_STAT" + n, statuses[n]);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();
            if (dr.Read()) {
                count = _daoImpl.getIntValue(dr, "count");
            }
        } catch (Exception ex) {
            logger.fatal("Exception while fetching MvBusinessDayDaoImpl.countOpenCashDrawers() from database.", ex);
            throw new Exception("Exception while MvBusinessDayDaoImpl.countOpenCashDrawers() from database." + ex.Message,
                ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        return count;
    }

    /// <summary>
    /// Newest reconciliation for the drawer whose DEP_ID is null; returns an empty DTO, not null,
    /// when none exists.
    /// </summary>
    public MvCdReconDto getMaxReconDtoForChDrId(int cashDrawerId) {
        logger.debug("Entering MvCdReconDaoSql().getMaxReconDtoForChDrId()");

        MvCdReconDto mvCdReconDto = new MvCdReconDto();
        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_RECON_DTO);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CASH_DR_ID", cashDrawerId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();

            if (dr.Read()) {

                mvCdReconDto = rsToDto(dr);

            }
        } catch (Exception ex) {
            logger.fatal("Exception in MvCdReconDaoSql().getMaxReconDtoForChDrId():" + ex);
            throw new
                Exception("Exception in MvCdReconDaoSql().getMaxReconDtoForChDrId():" + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql().getMaxReconDtoForChDrId()");
        return mvCdReconDto;
    }

    /// <summary>
    /// Returns pay-type amounts for one location and business day from two sources combined with
    /// UNION: reconciliations with the given transaction type and status, and reconciliations whose
    /// deposit has status "D". An optional comma-separated pay-type list narrows both halves the
    /// same way. UNION also removes rows that are identical in both halves.
    /// </summary>
    public List<ReconcileCashDrawerVO> recocileDiscardDepositVOByTxnTypeStatInd(string transactionType,
        string cdStatusInd, string locId, DateTime busDt, string payTypes) {
        List<ReconcileCashDrawerVO> tempList =
            new List<ReconcileCashDrawerVO>();
        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            // The deposit status is fixed here rather than taken from a parameter, so the second
            // half of the UNION always selects deposits with this status.
            var depStatInd = "D";
            var getReconcileCashDrawerVOStatement = GET_RECONCILE_CASH_DRAWER_VO;
            var getDiscardedCashDrawerStatement = GET_DISCARDED_CASH_DRAWER_VO;
            List<string> payTypeList = new List<string>();
            // A blank payTypes adds no pay-type filter and leaves payTypeList empty, so the
            // parameter count below stays at six.
            if (StringUtil.isNotBlank(payTypes)) {
                payTypeList = splitPayTypes(payTypes);
                // The placeholder list is built once and appended to both statements, so
                // @PAY_TYPE0 and the rest are each bound once and used in both halves of the
                // UNION.
                string payTypeParams = buildParamList("PAY_TYPE", payTypeList.Count);
                getReconcileCashDrawerVOStatement = getReconcileCashDrawerVOStatement + 
                    " AND A.PAY_TYPE IN ( " +
                                                    payTypeParams + " ) ";
                getDiscardedCashDrawerStatement = getDiscardedCashDrawerStatement + 
                    " AND A.PAY_TYPE IN ( " +
                                                  payTypeParams + " ) ";
            }

            String sql = getReconcileCashDrawerVOStatement + " UNION " +
                         getDiscardedCashDrawerStatement;
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, sql);
            // Six fixed parameters (LOC_ID, DEP_STAT_IND, FROM_DT, TO_DT, TXN_TYPE, CD_STAT_IND)
            // plus one per pay type; shared names such as LOC_ID serve both halves of the query.
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 6 + payTypeList.Count);
            int i = 0;

            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "LOC_ID", locId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "DEP_STAT_IND", depStatInd);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "FROM_DT", busDt);
            // The window is [busDt, busDt + 1 day). With busDt at midnight it covers that whole
            // calendar day and excludes the next midnight; if busDt carries a time of day, the
            // window starts there instead.
            DateTime toDate = busDt.AddDays(1);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "TO_DT", toDate);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "TXN_TYPE", transactionType);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CD_STAT_IND", cdStatusInd);
            for (int n = 0; n < payTypeList.Count; n++)
                _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "PAY_TYPE" + n, payTypeList[n]);

            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();
            while (dr.Read()) {
                tempList.Add(rsToVo(dr));
            }
        } catch (Exception ex) {
            logger.fatal("Exception while fetching MvCdReconDaoSql.recocileDiscardDepositVOByTxnTypeStatInd() from database.", ex);
            throw new Exception("Exception while MvCdReconDaoSql.recocileDiscardDepositVOByTxnTypeStatInd() from database."
                                + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        return tempList;
    }

    /// <summary>
    /// Maps a reporting row to a VO by column name; the query's BUS_DT fills ReconDt, AMT fills
    /// TotSysAmt, and END_FL_AMT_CAD fills EndFlAmt.
    /// </summary>
    private ReconcileCashDrawerVO rsToVo(IDataReader dr) {
        ReconcileCashDrawerVO aMvCdReconPopupVO = null;
        if (dr != null) {
            aMvCdReconPopupVO = new ReconcileCashDrawerVO();

            aMvCdReconPopupVO.CashDrId = _daoImpl.getIntValue(dr, "CASH_DR_ID");
            aMvCdReconPopupVO.ReconDt = _daoImpl.getDateTimeValue(dr, "BUS_DT");
            aMvCdReconPopupVO.LocId = _daoImpl.getStringValue(dr, "LOC_ID");
            aMvCdReconPopupVO.DepId = _daoImpl.getIntValue(dr, "DEP_ID");
            aMvCdReconPopupVO.ReconcileId = _daoImpl.getIntValue(dr, "RECON_ID");
            aMvCdReconPopupVO.UserId = _daoImpl.getStringValue(dr, "USER_ID");
            aMvCdReconPopupVO.TotSysAmt = _daoImpl.getDecimalValue(dr, "AMT");
            aMvCdReconPopupVO.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
            aMvCdReconPopupVO.EndFlAmt = _daoImpl.getDecimalValue(dr, "END_FL_AMT_CAD");
            aMvCdReconPopupVO.EndFlAmtUsd = _daoImpl.getDecimalValue(dr, "END_FL_AMT_USD");
        }
        return aMvCdReconPopupVO;
    }

    /// <summary>
    /// Returns pay-type amounts for one deposit, location and exact business date, optionally
    /// narrowed by a comma-separated pay-type list, ordered by cash drawer.
    /// </summary>
    public List<ReconcileCashDrawerVO> getAdjustDiscardVOsByLocDepId(string locId, DateTime busDt, string payTypes, int depositId) {
        List<ReconcileCashDrawerVO> tempList =
            new List<ReconcileCashDrawerVO>();
        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            var getAdjustDiscardedCashDrawerVOStatement = GET_ADJUST_DISCARDED_CASH_DRAWER_VO;
            List<string> payTypeList = new List<string>();

            if (StringUtil.isNotBlank(payTypes)) {
                payTypeList = splitPayTypes(payTypes);
                getAdjustDiscardedCashDrawerVOStatement = getAdjustDiscardedCashDrawerVOStatement + " AND A.PAY_TYPE IN ( " +
                                           buildParamList("PAY_TYPE", payTypeList.Count) + " ) ";
            }

            // ORDER BY is appended after any pay-type filter because it must come last in the
            // statement; appending a filter after this line would produce invalid SQL.
            String sql = getAdjustDiscardedCashDrawerVOStatement + " ORDER BY CASH_DR_ID";
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, sql);
            // Three fixed parameters (LOC_ID, DEP_ID, BUS_DT) plus one per pay type.
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 3 + payTypeList.Count);
            int i = 0;

            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "LOC_ID", locId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "DEP_ID", depositId);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "BUS_DT", busDt);
            for (int n = 0; n < payTypeList.Count; n++)
                _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "PAY_TYPE" + n, payTypeList[n]);
            
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();
            while (dr.Read()) {
                tempList.Add(rsToVo(dr));
            }
        } catch (Exception ex) {
            logger.fatal("Exception while fetching MvCdReconDaoSpringImpl.getAdjustDiscardVOsByLocDepId() from database.", ex);
            throw new Exception("Exception while MvCdReconDaoSpringImpl.getAdjustDiscardVOsByLocDepId() from database." +
                                ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        return tempList;
    }

    /// <summary>
    /// Splits on commas and strips surrounding spaces, then single quotes, so "'X', 'Y'" becomes
    /// "X" and "Y". Spaces inside the quotes are kept, because trimming happens before the quotes
    /// are removed.
    /// </summary>
    private static List<string> splitPayTypes(string payTypes) {
        return payTypes.Split(',').Select(p => p.Trim().Trim('\'')).ToList();
    }

    private static string buildParamList(string prefix, int count) {
        return string.Join(",", Enumerable.Range(0, count).Select(n => "@" + prefix + n));
    }

    /// <summary>
    /// Returns the first reconciliation row tied to the cart's latest payment reference, or null
    /// when the cart has none; if that payment spans several reconciliations, only the first row
    /// returned is mapped.
    /// </summary>
    public MvCdReconDto getDtosGivenCartId(int cartId) {
        MvCdReconDto tempDto = null;
        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            var getCdReconDtoGivenCartId = GET_CD_RECON_DTO_GIVEN_CART_ID;

            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, getCdReconDtoGivenCartId);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
            int i = 0;

            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CART_ID", cartId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();
            if (dr.Read()) {
                tempDto = rsToDto(dr);
            }
        } catch (Exception ex) {
            logger.fatal("Exception while fetching MvCdReconDaoSpringImpl.getDtosGivenCartId() from database.", ex);
            throw new Exception("Exception while MvCdReconDaoSpringImpl.getDtosGivenCartId() from database." + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        return tempDto;
    }

    /// <summary>
    /// Newest reconciliation for the drawer whatever its deposit state; returns an empty DTO, not
    /// null, when the drawer has none.
    /// </summary>
    public MvCdReconDto getMaxReconDtoForChDrIdForDeposit(int cashDrawerId) {
        logger.debug("Entering MvCdReconDaoSql().getMaxReconDtoForChDrIdForDeposit()");

        MvCdReconDto mvCdReconDto = new MvCdReconDto();
        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_RECON_FOR_DEP_DTO);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CASH_DR_ID", cashDrawerId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();

            if (dr.Read()) {
                mvCdReconDto = rsToDto(dr);
            }
        } catch (Exception ex) {
            logger.fatal("Exception in MvCdReconDaoSql().getMaxReconDtoForChDrIdForDeposit():" + ex);
            throw new
                Exception("Exception in MvCdReconDaoSql().getMaxReconDtoForChDrIdForDeposit():" + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql().getMaxReconDtoForChDrIdForDeposit()");
        return mvCdReconDto;
    }

    /// <summary>
    /// Returns every reconciliation attached to the deposit, or an empty list when there are none.
    /// </summary>
    public List<MvCdReconDto> getReconDtoByDepID(int depId) {
        logger.debug("Entering MvCdReconDaoSql().getReconDtoByDepID()");
        List<MvCdReconDto> mvCdReconDtoList =
            new List<MvCdReconDto>();

        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_CD_RECON_DTO_BY_DEP_ID);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "DEP_ID", depId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();
            while (dr.Read()) {
                mvCdReconDtoList.Add(rsToDto(dr));
            }
        } catch (Exception ex) {
            logger.fatal("Exception in MvCdReconDaoSql().getReconDtoByDepID():" + ex);
            throw new
                Exception("Exception in MvCdReconDaoSql().getReconDtoByDepID():" + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql().getReconDtoByDepID()");
        return mvCdReconDtoList;
    }

    /// <summary>
    /// Returns reconciliations whose deposit has the given deposit date; the date is bound as a
    /// string, so the database converts it to the column's date type.
    /// </summary>
    public List<MvCdReconDto> getReconDtoByDate(string Date) {
        logger.debug("Entering MvCdReconDaoSql().getReconDtoByDepID()");
        List<MvCdReconDto> mvCdReconDtoList =
            new List<MvCdReconDto>();

        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_CD_RECON_DTO_BY_Date);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
            int i = 0;
            // The string value is passed through unchanged, so its format must be one the database
            // can convert to DEPOSIT_DT's type.
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "DEPOSIT_DT", Date);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();
            while (dr.Read()) {
                mvCdReconDtoList.Add(rsToDto(dr));
            }
        } catch (Exception ex) {
            logger.fatal("Exception in MvCdReconDaoSql().getReconDtoByDepID():" + ex);
            throw new
                Exception("Exception in MvCdReconDaoSql().getReconDtoByDepID():" + ex.Message, ex);
        } finally {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql().getReconDtoByDepID()");
        return mvCdReconDtoList;
    }

    /// <summary>
    /// Returns reconciliations whose deposit matches both the deposit date and the business date;
    /// both values are compared for equality, so a time part on either DateTime must match the
    /// stored value.
    /// </summary>
    public List<MvCdReconDto> getMvCdReconListByDepositDate(DateTime depositDt, DateTime busdate)
    {
        logger.debug("Entering MvCdReconDaoSql().getMvCdReconListByDepositDate()");
        List<MvCdReconDto> mvCdReconDtoList =
            new List<MvCdReconDto>();

        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try
        {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_CD_RECON_DTO_BY_DEP_DT);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "DEPOSIT_DT", depositDt);
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "BUS_DT", busdate);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();
            while (dr.Read())
            {
                mvCdReconDtoList.Add(rsToDto(dr));
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in MvCdReconDaoSql().getMvCdReconListByDepositDate():" + ex);
            throw new
                Exception("Exception in MvCdReconDaoSql().getMvCdReconListByDepositDate():" + ex.Message, ex);
        }
        finally
        {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql().getMvCdReconListByDepositDate()");
        return mvCdReconDtoList;
    }

    /// <summary>
    /// Returns every reconciliation row for the drawer id, which is bound as a single string value,
    /// or an empty list when nothing matches.
    /// </summary>
    public List<MvCdReconDto> getReconDtoByCshDrwID(string cashDrawerId)
    {
        logger.debug("Entering MvCdReconDaoSql().getReconDtoByCshDrwID()");
        List<MvCdReconDto> mvCdReconDtoList =
            new List<MvCdReconDto>();

        IDbConnection dbConn = null;
        IDbCommand dbCmd = null;
        IDataReader dr = null;

        try
        {
            dbConn = _daoImpl.getDatabaseConnection();
            dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_CD_RECON_DTO_BY_CSH_DRW_ID);
            var cmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
            int i = 0;
            _daoImpl.PopulateIDbDataParameter(cmdParams[i++], "CASH_DR_ID", cashDrawerId);
            _daoImpl.AddRange(dbCmd, cmdParams);
            dr = dbCmd.ExecuteReader();
            while (dr.Read())
            {
                mvCdReconDtoList.Add(rsToDto(dr));
            }
        }
        catch (Exception ex)
        {
            logger.fatal("Exception in MvCdReconDaoSql().getReconDtoByCshDrwID():" + ex);
            throw new
                Exception("Exception in MvCdReconDaoSql().getReconDtoByCshDrwID():" + ex.Message, ex);
        }
        finally
        {
            if (dbCmd != null)
                dbCmd.Dispose();
            if (dr != null)
                dr.Close();
            if (dbConn != null)
                dbConn.Close();
        }
        logger.debug("Exiting MvCdReconDaoSql().getReconDtoByCshDrwID()");
        return mvCdReconDtoList;
    }
}
}
