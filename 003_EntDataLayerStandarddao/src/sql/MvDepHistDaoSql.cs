/*
 * Reads and writes rows of the MV_DEPOSIT_HIST table in the SCHEMA_TRANS schema, where each row is
 * identified by the pair DEP_ID and UID1, and draws new UID1 values from a database sequence. Each
 * public method gets its own connection from the injected IDao and builds a parameterized command
 * from one of the static SQL strings. It fills the parameters from a MvDepHistDto or from key
 * arguments, runs the command, then disposes the command and closes the connection in a finally
 * block. When the DTO's Uid is 0, the insert first calls the sequence method, which opens and
 * closes a separate connection. Read rows are mapped back to a DTO by rsToDto, and every failure
 * is logged as fatal and rethrown wrapped, with the original as the inner exception.
 */
using System;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;

namespace EntDataLayer.Standard.Dao.Sql
{
  /// <summary>
  ///  This class is a record access class for MvDepHistDto.
  /// </summary>
  public class MvDepHistDaoSql : BasicDao, MvDepHistDao
  {
    /// <summary>
    /// The insert names 17 columns, and insertMvDepHistDto asks CreateIDbDataParameter for exactly
    /// 17 slots, so adding a column means adding a placeholder here, one more Populate call and a
    /// larger count there.
    /// </summary>
    private static string SQL_INSERT_MV_DEP_HIST
      = "Insert into " + SCHEMA_TRANS + @".MV_DEPOSIT_HIST
            (CREATE_TS,
             CREATE_USERID,
             DEP_ID,
             DEPOSIT_DT,
             END_FL_AMT_CAD,
             END_FL_AMT_USD,
             HIST_TS,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LOC_ID,
             BUS_DT,
             UID1,
             WORKSTATION_ID,
             OFFICE_ID,
             DEP_STAT_IND,
        
             EVREVAN_ACCOUNTING_DT,
             EVREVAN_BATCH_ID)
            values
            ( @CREATE_TS,
                    @CREATE_USERID,
                    @DEP_ID,
                    @DEPOSIT_DT,
                    @END_FL_AMT_CAD,
                    @END_FL_AMT_USD,
                    @HIST_TS,
                    @LAST_UPD_TS,
                    @LAST_UPD_USERID,
                    @LOC_ID,
                    @BUS_DT,
                    @UID1,
                    @WORKSTATION_ID,
                    @OFFICE_ID,
                    @DEP_STAT_IND, 
                    @EVREVAN_ACCOUNTING_DT,
                    @EVREVAN_BATCH_ID)";
    
    /// <summary>
    /// Select * returns every column, but rsToDto reads values by column name, so columns it does
    /// not name are ignored.
    /// </summary>
    private static string SQL_GET_MV_DEP_HIST
      = "Select * from " + SCHEMA_TRANS + @".MV_DEPOSIT_HIST
            where DEP_ID = @DEP_ID
              and UID1 = @UID1";
    /// <summary>
    /// The SET list holds 14 columns and the WHERE clause holds the two key columns, giving the 16
    /// parameters bound in updateMvDepHistDto. DEP_STAT_IND is not in the SET list, so an update
    /// leaves the stored status as it was.
    /// </summary>
    private static string SQL_UPDATE_MV_DEP_HIST 
      = "Update " + SCHEMA_TRANS + @".MV_DEPOSIT_HIST
            set CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                DEPOSIT_DT = @DEPOSIT_DT,
                END_FL_AMT_CAD = @END_FL_AMT_CAD,
                END_FL_AMT_USD = @END_FL_AMT_USD,
                HIST_TS = @HIST_TS,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LOC_ID = @LOC_ID,
                BUS_DT = @BUS_DT,
                WORKSTATION_ID = @WORKSTATION_ID,
                OFFICE_ID= @OFFICE_ID,
                EVREVAN_ACCOUNTING_DT = @EVREVAN_ACCOUNTING_DT,
                EVREVAN_BATCH_ID = @EVREVAN_BATCH_ID
            where DEP_ID = @DEP_ID
              and UID1 = @UID1
";
    /// <summary>
    /// If no row matches the key pair, the delete affects nothing and raises no error.
    /// </summary>
    private static string SQL_DELETE_MV_DEP_HIST
      = "Delete from " + SCHEMA_TRANS + @".MV_DEPOSIT_HIST
            where DEP_ID = @DEP_ID
              and UID1 = @UID1";
    /// <summary>
    /// NEXT VALUE FOR advances the sequence on every execution, even if the insert that follows
    /// fails, so UID1 values can have gaps. The alias seq is the name getMvDepHistUidSeq reads.
    /// </summary>
    private static string GET_MV_DEP_HIST_UID_SEQUENCE 
      = "SELECT NEXT VALUE FOR "+SCHEMA_TRANS+@".SEQ_MV_DEPOSIT_HIST__UID1 AS seq";

    /// <summary>
    /// The IDao supplies connections, commands, parameters and typed column readers for every
    /// method here. The logger and the initialized flag are fields this class does not declare
    /// itself.
    /// </summary>
    public MvDepHistDaoSql(IDao daoImpl)
    {
      _daoImpl = daoImpl;
      logger = new AppLogger(typeof(MvDepHistDaoSql));
      _isInitialized = true;
    }

    /// <summary>
    /// This method is to insert data into mv_dep_hist table.
    /// </summary>
    /// <param name="mvDepHistDto"></param>
    public void insertMvDepHistDto(MvDepHistDto mvDepHistDto)
    {
      logger.debug("Entering MvDepHistDaoSql.insertMvDepHistDto()");
      IDbConnection dbConn = null;
      IDbCommand dbCmd = null;

      try
      {
        // A Uid of 0 means no key has been assigned yet, while any other value is inserted as
        // given. The generated key is written back into the caller's DTO. For example, if the
        // sequence yields 1042, the DTO's Uid becomes 1042 and the row is stored with UID1 = 1042.
        if (mvDepHistDto.Uid == 0)
        {
          mvDepHistDto.Uid = getMvDepHistUidSeq();
        }
        // The connection is opened only after the sequence value is fetched, so the two never
        // share a connection.
        dbConn = _daoImpl.getDatabaseConnection();

        dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_INSERT_MV_DEP_HIST);
        IDbDataParameter[] insCmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 17);

        // Each call uses the next slot in the array. The calls follow the column order of the
        // insert, and all 17 slots are filled.
        int i = 0;
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "CREATE_TS", mvDepHistDto.CreateTs);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "CREATE_USERID", mvDepHistDto.CreateUserid);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "DEP_ID", mvDepHistDto.DepId);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "DEPOSIT_DT", mvDepHistDto.DepositDt);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "END_FL_AMT_CAD", mvDepHistDto.EndFlAmtCad);
        // The DTO property USEndFlAmt maps to the END_FL_AMT_USD column, both here and in rsToDto.
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "END_FL_AMT_USD", mvDepHistDto.USEndFlAmt);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "HIST_TS", mvDepHistDto.HistTs);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "LAST_UPD_TS", mvDepHistDto.LastUpdTs);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "LAST_UPD_USERID", mvDepHistDto.LastUpdUserid);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "LOC_ID", mvDepHistDto.LocId);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "BUS_DT", mvDepHistDto.BusDt);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "UID1", mvDepHistDto.Uid);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "WORKSTATION_ID", mvDepHistDto.WorkstationId);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "OFFICE_ID", mvDepHistDto.OfficeId);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "DEP_STAT_IND", mvDepHistDto.DepStatInd);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "EVREVAN_ACCOUNTING_DT", mvDepHistDto.EvrevanAccountingDt);
        _daoImpl.PopulateIDbDataParameter(insCmdParams[i++], "EVREVAN_BATCH_ID", mvDepHistDto.EvrevanBatchId);

        _daoImpl.AddRange(dbCmd, insCmdParams);
        // The returned row count is not checked.
        dbCmd.ExecuteNonQuery();

      }
      catch (Exception e)
      {
        logger.fatal("Exception in MvDepHistDaoSql.insertMvDepHistDto():" + e.Message);
        // The new message keeps the original text, and the inner exception keeps its stack trace.
        // Because of the throw, the exit debug line is not logged on failure.
        throw new Exception("Exception in MvDepHistDaoSql.insertMvDepHistDto():" + e.Message, e);
      }
      finally
      {
        // This runs on both success and failure. The null-conditional calls cover a failure that
        // happens before the command or connection was created.
        dbCmd?.Dispose();
        dbConn?.Close();
      }

      logger.debug("Exiting MvDepHistDaoSql.insertMvDepHistDto()");

    }

    //MvDepHist PrimaryKey stucture.
    //The structure for the primary key DepId, Uid

    /// <summary>
    /// This method  get MvDepHistDto.
    /// </summary>
    /// <param name="depId"></param>
    /// <param name="uid"></param>
    /// <return>mvDepHistDto</return>
    public MvDepHistDto getMvDepHistDto(int depId, int uid)
    {
      logger.debug("Entering MvDepHistDaoSql.getMvDepHistDto()");


      // The method returns null when no row matches the key pair.
      MvDepHistDto mvDepHistDto = null;

      IDbConnection dbConn = null;
      IDbCommand dbCmd = null;
      IDataReader rdr = null;

      try
      {
        dbConn = _daoImpl.getDatabaseConnection();
        dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_GET_MV_DEP_HIST);
        IDbDataParameter[] selectCmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);

        int k = 0;
        _daoImpl.PopulateIDbDataParameter(selectCmdParams[k++], "DEP_ID", depId);
        _daoImpl.PopulateIDbDataParameter(selectCmdParams[k++], "UID1", uid);

        _daoImpl.AddRange(dbCmd, selectCmdParams);

        rdr = dbCmd.ExecuteReader();

        // Only the first row is mapped, and any further rows are ignored.
        if (rdr.Read())
        {
          mvDepHistDto = rsToDto(rdr);
        }
      }
      catch (Exception e)
      {
        logger.fatal("Exception in MvDepHistDaoSql.getMvDepHistDto():" + e.Message);
        throw new Exception("Exception in MvDepHistDaoSql.getMvDepHistDto():" + e.Message, e);
      }
      finally
      {
        dbCmd?.Dispose();
        // The reader is closed before the connection, and the command is disposed first.
        rdr?.Close();
        dbConn?.Close();
      }

      logger.debug("Exiting MvDepHistDaoSql.getMvDepHistDto()");

      return mvDepHistDto;

    }

    /// <summary>
    /// This method is to update data in mv_dep_hist table.
    /// </summary>
    /// <param name="mvDepHistDto"></param>
    public void updateMvDepHistDto(MvDepHistDto mvDepHistDto)
    {
      logger.debug("Entering MvDepHistDaoSql.updateMvDepHistDto()");
      IDbConnection dbConn = null;
      IDbCommand dbCmd = null;

      try
      {
        dbConn = _daoImpl.getDatabaseConnection();

        dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_UPDATE_MV_DEP_HIST);
        // There are 16 slots: 14 for the SET list and 2 for the key in the WHERE clause.
        IDbDataParameter[] updCmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 16);

        int i = 0;
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "CREATE_TS", mvDepHistDto.CreateTs);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "CREATE_USERID", mvDepHistDto.CreateUserid);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "DEPOSIT_DT", mvDepHistDto.DepositDt);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "HIST_TS", mvDepHistDto.HistTs);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "LAST_UPD_TS", mvDepHistDto.LastUpdTs);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "LAST_UPD_USERID", mvDepHistDto.LastUpdUserid);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "LOC_ID", mvDepHistDto.LocId);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "BUS_DT", mvDepHistDto.BusDt);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "WORKSTATION_ID", mvDepHistDto.WorkstationId);
        // DEP_ID and UID1 only fill the WHERE clause, so this method cannot change a row's key. If
        // no row matches, nothing is updated and no error is raised.
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "DEP_ID", mvDepHistDto.DepId);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "UID1", mvDepHistDto.Uid);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "END_FL_AMT_CAD", mvDepHistDto.EndFlAmtCad);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "END_FL_AMT_USD", mvDepHistDto.USEndFlAmt);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "OFFICE_ID", mvDepHistDto.OfficeId);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "EVREVAN_ACCOUNTING_DT", mvDepHistDto.EvrevanAccountingDt);
        _daoImpl.PopulateIDbDataParameter(updCmdParams[i++], "EVREVAN_BATCH_ID", mvDepHistDto.EvrevanBatchId);

        _daoImpl.AddRange(dbCmd, updCmdParams);
        // The number of affected rows is ignored, so an update that matched nothing looks the same
        // as a successful one.
        dbCmd.ExecuteNonQuery();

      }
      catch (Exception e)
      {
        logger.fatal("Exception in MvDepHistDaoSql.updateMvDepHistDto():" + e.Message);
        throw new Exception("Exception in MvDepHistDaoSql.updateMvDepHistDto():" + e.Message, e);
      }
      finally
      {
        dbCmd?.Dispose();
        dbConn?.Close();
      }

      logger.debug("Exiting MvDepHistDaoSql.updateMvDepHistDto()");

    }

    /// <summary>
    /// This method is to delete data in mv_dep_hist table.
    /// </summary>
    /// <param name="depId"></param>
    /// <param name="uid"></param>
    public void deleteMvDepHistDto(int depId, int uid)
    {
      logger.debug("Entering MvDepHistDaoSql.deleteMvDepHistDto()");
      IDbConnection dbConn = null;
      IDbCommand dbCmd = null;

      try
      {
        dbConn = _daoImpl.getDatabaseConnection();
        dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_DELETE_MV_DEP_HIST);
        IDbDataParameter[] delCmdParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);

        // Only the two key values are bound, and they match the placeholders in the delete
        // statement.
        int l = 0;
        _daoImpl.PopulateIDbDataParameter(delCmdParams[l++], "DEP_ID", depId);
        _daoImpl.PopulateIDbDataParameter(delCmdParams[l++], "UID1", uid);

        _daoImpl.AddRange(dbCmd, delCmdParams);
        // A key pair with no matching row affects zero rows and still completes normally.
        dbCmd.ExecuteNonQuery();

      }
      catch (Exception e)
      {
        logger.fatal("Exception in MvDepHistDaoSql.deleteMvDepHistDto():" + e.Message);
        throw new Exception("Exception in MvDepHistDaoSql.deleteMvDepHistDto():" + e.Message, e);
      }
      finally
      {
        dbCmd?.Dispose();
        dbConn?.Close();
      }

      logger.debug("Exiting MvDepHistDaoSql.deleteMvDepHistDto()");

    }

    /// <summary>
    /// This method populates mvDepHistDto from DataReader
    /// </summary>
    /// <returns>mvDepHistDto</returns>
    private MvDepHistDto rsToDto(IDataReader dr)
    {

      MvDepHistDto mvDepHistDto = null;

      // A null reader gives a null DTO. Otherwise the mapping reads from the reader's current row,
      // so the caller must already have called Read and had it return true.
      if (dr != null)
      {
        // Each property is read by column name through a typed helper on the IDao, so the column
        // order of the select does not matter.
        mvDepHistDto = new MvDepHistDto
        {
          CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS"),
          CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID"),
          DepId = _daoImpl.getIntValue(dr, "DEP_ID"),
          DepositDt = _daoImpl.getDateTimeValue(dr, "DEPOSIT_DT"),
          EndFlAmtCad = _daoImpl.getDecimalValue(dr, "END_FL_AMT_CAD"),
          USEndFlAmt = _daoImpl.getDecimalValue(dr, "END_FL_AMT_USD"),
          HistTs = _daoImpl.getDateTimeValue(dr, "HIST_TS"),
          LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS"),
          LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID"),
          LocId = _daoImpl.getStringValue(dr, "LOC_ID"),
          BusDt = _daoImpl.getDateTimeValue(dr, "BUS_DT"),
          Uid = _daoImpl.getIntValue(dr, "UID1"),
          WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID"),
          OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID"),
          DepStatInd = _daoImpl.getStringValue(dr, "DEP_STAT_IND"),
          
          EvrevanAccountingDt = _daoImpl.getDateTimeValue(dr, "EVREVAN_ACCOUNTING_DT"),
          EvrevanBatchId = _daoImpl.getIntValue(dr, "EVREVAN_BATCH_ID"),
        };
      }
      return mvDepHistDto;
    }

    /// <summary>
    /// This method is to retreive data from SEQ_MV_DEPOSIT_HIST__UID1 sequence.
    /// </summary>
    /// <returns>uid</returns>
    public Int32 getMvDepHistUidSeq()
    {
      logger.debug("Entering MvCashDrDaoSql.getMvDepHistUidSeq()");

      // If the reader yields no row, 0 is returned, and insertMvDepHistDto would then bind 0 as
      // UID1.
      Int32 uid = 0;

      IDbConnection dbConn = null;
      IDbCommand dbCmd = null;
      IDataReader rdr = null;

      try
      {
        dbConn = _daoImpl.getDatabaseConnection();
        // The command takes no parameters, because the sequence name is fixed in the SQL text.
        dbCmd = _daoImpl.CreateIDbCommand(dbConn, GET_MV_DEP_HIST_UID_SEQUENCE);
       
        rdr = dbCmd.ExecuteReader();

        if (rdr.Read())
        {
          // Convert.ToInt32 throws an OverflowException if the sequence value exceeds the Int32
          // range. That exception is caught and wrapped below like any other failure.
          uid = Convert.ToInt32(rdr["seq"]);
        }



      }
      catch (Exception e)
      {
        // This handler logs the full exception, including its stack trace, rather than only the
        // message.
        logger.fatal("Exception in MvCashDrDaoSql.getMvDepHistUidSeq():" + e?.ToString());
        throw new Exception("Exception in MvCashDrDaoSql.getMvDepHistUidSeq():" + e.Message, e);
      }
      finally
      {
        dbCmd?.Dispose();
        dbConn?.Close();
        // The reader is closed here after its connection, which is the opposite order from
        // getMvDepHistDto.
        rdr?.Close();
      }

      logger.debug("Exiting MvCashDrDaoSql.getMvDepHistUidSeq()");

      // The value is returned after cleanup, so the caller receives the key with this method's
      // connection already closed.
      return uid;
    }
  }
}
