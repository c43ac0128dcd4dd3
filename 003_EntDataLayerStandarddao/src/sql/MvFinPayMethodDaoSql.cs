/*
 * Reads and writes payment-method rows in the MV_FIN_PAY_METHOD table and runs a few related
 * aggregate and report queries. The constructor stores an IDao helper that every method uses to
 * open a connection, build a command, create its parameters and read typed column values. Each
 * method opens its own connection, runs one statement and closes the connection in a finally
 * block, so no connection or transaction is shared between calls. On any failure, each public
 * method logs at fatal level and rethrows a System.Exception whose message carries the method
 * name, with the original exception kept as the inner exception.
 */
using Utility.Standard.Dto.Enterprise;
using EntDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Extensions;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;

namespace EntDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements MvFinPayMethodDao on top of BasicDao, which provides the _daoImpl, logger and
    /// _isInitialized members set in the constructor.
    /// </summary>
    public class MvFinPayMethodDaoSql : BasicDao, MvFinPayMethodDao
  {
    /// <summary>
    /// The IDao passed in supplies all database access for the whole lifetime of the instance; none
    /// of the methods open a connection any other way.
    /// </summary>
    public MvFinPayMethodDaoSql(IDao daoImpl)
    {
      _daoImpl = daoImpl;
      logger = new AppLogger(typeof(MvFinPayMethodDaoSql));
      // The flag is set only after the helper and logger have been assigned.
      _isInitialized = true;
    }

    /// <summary>
    /// UID1 is part of the insert column list, but the insert method always binds it to 0, so the
    /// DTO has no say over that column.
    /// </summary>
    private static string SQL_INSERT_MV_FIN_PAY_METHOD = "Insert into " + SCHEMA_TRANS + @".MV_FIN_PAY_METHOD
            (UID,
             CREATE_TS,
             CREATE_USERID,
             FINANCIAL_TRANS,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             PAY_AMT,
             PAY_REF_NBR,
             PAY_TYPE,
             UID1,
             WORKSTATION_ID,OFFICE_ID)
            values
            (@UID,
          @CREATE_TS,
          @CREATE_USERID,
          @FINANCIAL_TRANS,
          @LAST_UPD_TS,
          @LAST_UPD_USERID,
          @PAY_AMT,
          @PAY_REF_NBR,
          @PAY_TYPE,
          @UID1,
          @WORKSTATION_ID, @OFFICE_ID)";

    /// <summary>
    /// Selects all columns so that rsToDto can read every field it maps by name.
    /// </summary>
    private static string SQL_GET_MV_FIN_PAY_METHOD = "Select * from " + SCHEMA_TRANS + @".MV_FIN_PAY_METHOD
            where UID = @UID";

    /// <summary>
    /// UID appears only in the WHERE clause and UID1 is not in the SET list, so an update never
    /// changes a row's key or its UID1 value.
    /// </summary>
    private static string SQL_UPDATE_MV_FIN_PAY_METHOD = "Update " + SCHEMA_TRANS + @".MV_FIN_PAY_METHOD
            set CREATE_TS = @CREATE_TS,
                CREATE_USERID = @CREATE_USERID,
                FINANCIAL_TRANS = @FINANCIAL_TRANS,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                PAY_AMT = @PAY_AMT,
                PAY_REF_NBR = @PAY_REF_NBR,
                PAY_TYPE = @PAY_TYPE,
                WORKSTATION_ID = @WORKSTATION_ID,
OFFICE_ID= @OFFICE_ID
            where UID = @UID
";

    /// <summary>
    /// Deletes by UID.
    /// </summary>
    private static string SQL_DELETE_MV_FIN_PAY_METHOD = "Delete from " + SCHEMA_TRANS + @".MV_FIN_PAY_METHOD
            where UID = @UID";

        /// <summary>
        /// This holds only a schema-qualified name and no SELECT text; getfinpaymethodUIdSeq runs
        /// it through CreateIDbCommand and reads a column named "seq" from the first row that comes
        /// back.
        /// </summary>
        private static string GET_FIN_METHOD_UID_SEQ = SCHEMA + ".MV_FIN_PAY_METHOD_SEQUENCE";

        /// <summary>
        /// Inner query C keeps only the financial transactions that have at least one
        /// MV_INVOICE_PAY row whose INV_PAY_STAT is not U or D; DISTINCT keeps a transaction with
        /// several such invoice rows from being counted more than once in the sum. Filtering on a
        /// single RECON_ID and a single PAY_TYPE and grouping on both columns yields at most one
        /// row.
        /// </summary>
        private static string COLLECTED_AMOUNT_FOR_TYPE = " SELECT " +
            "   A.RECON_ID, " +
            "   B.PAY_TYPE, " +
            "   SUM(PAY_AMT) AMT " +
            " FROM " +
            SCHEMA_TRANS + ".MV_FIN_PAY A, " +
             SCHEMA_TRANS + ".MV_FIN_PAY_METHOD B," +
            "       ( " +
            " SELECT   Distinct " +
            "       FP.FINANCIAL_TRANS AS FINANCIAL_TRANS " +
            " FROM  " +
            SCHEMA_TRANS + ".MV_FIN_PAY FP, " +
            SCHEMA_TRANS + ".MV_INVOICE_PAY IP " +
            " WHERE FP.FINANCIAL_TRANS = IP.FINANCIAL_TRANS " +
            @"     AND      IP.INV_PAY_STAT NOT IN ('U','D')) C 
            WHERE    A.FINANCIAL_TRANS = B.FINANCIAL_TRANS 
            AND A.FINANCIAL_TRANS = C.FINANCIAL_TRANS
            AND A.RECON_ID = @RECON_ID 
            AND B.PAY_TYPE = @PAY_TYPE 
            GROUP BY A.RECON_ID, 
            B.PAY_TYPE ";

        /// <summary>
        /// Grouping by PAY_TYPE returns one row per pay type with that type's summed amount for the
        /// given financial transaction.
        /// </summary>
        private static string GET_MV_PAY_TYPE_LIST_BY_FIN_ID = @"SELECT PAY_TYPE,SUM(PAY_AMT) As TOT_PAY FROM " + SCHEMA_TRANS + ".MV_FIN_PAY_METHOD WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS GROUP BY PAY_TYPE";

        /// <summary>
        /// Matches on PAY_REF_ID in MV_FIN_PAY and returns every payment-method row of each
        /// financial transaction that carries that reference.
        /// </summary>
        private static string GET_FIN_PAY_METHOD_BY_PAY_REF_ID = @"SELECT FPM.* FROM " +
                                               SCHEMA_TRANS + " .MV_FIN_PAY FP," +
                                               SCHEMA_TRANS + @".MV_FIN_PAY_METHOD FPM 
                                               WHERE 
                                               FP.FINANCIAL_TRANS = FPM.FINANCIAL_TRANS 
                                               AND 
                                               FP.PAY_REF_ID = @PAY_REF_ID ";


        /// <summary>
        /// Adds up payment amounts for every financial transaction linked to the cart through
        /// MV_INVOICE_PAY, keeping only pay types whose CD_PAY_TYPE row has the requested
        /// CURRENCY_TYPE. There is no GROUP BY, so the query returns a single aggregate row.
        /// </summary>
        private static string GET_PAY_AMT_BY_CARTID = "SELECT " +
                                                      " SUM(PAY_AMT) AS AMT " +
                                                      "FROM "
                                                      + SCHEMA_TRANS + ".MV_FIN_PAY_METHOD F " +
                                                        " WHERE F.FINANCIAL_TRANS in ( " +
                                                        " SELECT " +
                                                      " DISTINCT (FINANCIAL_TRANS) " +
                                                      " FROM " + SCHEMA_TRANS + ".MV_INVOICE_PAY " +
                                                      " WHERE CART_ID = @CART_ID  AND FINANCIAL_TRANS IS NOT NULL ) " +
                                                      " AND F.PAY_TYPE in (SELECT PAY_TYPE from " + SCHEMA_CD +
                                                      ".CD_PAY_TYPE WHERE PAY_TYPE=F.PAY_TYPE AND CURRENCY_TYPE= @CURRENCY_TYPE)";


        /// <summary>
        /// Returns every payment-method row for one financial transaction, in whatever order the
        /// database gives them.
        /// </summary>
        private static string GET_MV_FIN_TRANS_DTOS = "SELECT * FROM " + SCHEMA_TRANS + ".MV_FIN_PAY_METHOD WHERE FINANCIAL_TRANS = @FINANCIAL_TRANS ";

        /// <summary>
        /// Looks up FL_NBR and SUP_NBR by account and invoice number.
        /// </summary>
        private static string GET_SUPPDTO_FOR_PAYMENT = "SELECT FL_NBR, SUP_NBR FROM " + SCHEMA_TRANS +
                                                        ".MCS_IR_SUP " + @"  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND INVOICE_NBR= @INVOICE_NBR ";

        /// <summary>
        /// The inner query joins each payment method of the transaction to the CD_PAY_TYPE row with
        /// the latest CD_EFF_DT for its pay type. PIVOT then turns CURRENCY_TYPE into CAD and USD
        /// columns that hold summed PAY_AMT, grouped by the remaining columns. This text is passed
        /// to the paging helpers, which receive the count and sort settings separately.
        /// </summary>
        private static string GET_DATASET_FOR_PAYMENT = @" select " +
                                                   " FINANCIAL_TRANS, " +
                                                   " CAD, " +
                                                   " USD, " +
                                                   " PAY_TYPE_DESC,PAY_TYPE_DESC_F " +
                                                    " from(select  " +
                                                    " finpaym.FINANCIAL_TRANS, " +
                                                    " finpaym.PAY_AMT, " +
                                                    " paytyp.PAY_TYPE_DESC, " +
                                                   " paytyp.PAY_TYPE_DESC_F, " +
                                                    " paytyp.CURRENCY_TYPE " +
                                                    " from " + SCHEMA_TRANS + " .MV_FIN_PAY_METHOD finpaym inner join " + SCHEMA_CD + ".CD_PAY_TYPE paytyp on " +
                                                    " paytyp.PAY_TYPE = finpaym.PAY_TYPE where " +
                                                        " FINANCIAL_TRANS = @FINANCIAL_TRANS" +
                                                    "  AND paytyp.CD_EFF_DT = (select MAX(pay.CD_EFF_DT) from " +
                                                        SCHEMA_CD + ".CD_PAY_TYPE pay where pay.PAY_TYPE = paytyp.PAY_TYPE)) dt " +
                                                        " Pivot (SUM(PAY_AMT) FOR dt.CURRENCY_TYPE IN ([CAD] ,[USD],[dt.PAY_TYPE_DESC],[dt.PAY_TYPE_DESC_F])) pt ";

    /// <summary>
    /// Inserts one row built from the DTO. A caller that leaves Uid at 0 gets a sequence-generated
    /// key, and that key is written back into the DTO.
    /// </summary>
    public void insertMvFinPayMethodDto(MvFinPayMethodDto mvFinPayMethodDto)
    {
      logger.debug("Entering MvFinPayMethodDaoSql.insertMvFinPayMethodDto()");
      IDbConnection conn = null;
      IDbCommand cmd = null;
      try
      {
        //Populate the parameters
        int counter = 0;
                // This runs before this method opens its connection, and getfinpaymethodUIdSeq
                // opens and closes a separate connection of its own. Example: a DTO with Uid 0 is
                // given the returned sequence value, say 5012, and that value is bound as the UID
                // parameter below.
                if (mvFinPayMethodDto.Uid == 0)
                {
                    mvFinPayMethodDto.Uid = getfinpaymethodUIdSeq();
                }
                conn = _daoImpl.getDatabaseConnection();
        cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MV_FIN_PAY_METHOD);
        // The array size has to match the number of PopulateIDbDataParameter calls that follow;
        // one more call would index past the end of the array.
        IDbDataParameter[] p = _daoImpl.CreateIDbDataParameter(cmd, 12);

        _daoImpl.PopulateIDbDataParameter(p[counter++], "UID", (object)mvFinPayMethodDto.Uid);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "CREATE_TS", (object)mvFinPayMethodDto.CreateTs);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "CREATE_USERID", (object)mvFinPayMethodDto.CreateUserid);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "FINANCIAL_TRANS", (object)mvFinPayMethodDto.FinTransId);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "LAST_UPD_TS", (object)mvFinPayMethodDto.LastUpdTs);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "LAST_UPD_USERID", (object)mvFinPayMethodDto.LastUpdUserid);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "PAY_AMT", (object)mvFinPayMethodDto.PayAmt);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "PAY_REF_NBR", (object)mvFinPayMethodDto.PayRefNbr);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "PAY_TYPE", (object)mvFinPayMethodDto.PayType);
        // UID1 is always inserted as 0, whatever the DTO contains.
        _daoImpl.PopulateIDbDataParameter(p[counter++], "UID1", (object)0);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "WORKSTATION_ID", (object)mvFinPayMethodDto.WorkstationId);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "OFFICE_ID", (object)mvFinPayMethodDto.OfficeId);
        // Parameters are bound by name, so the order of the array does not have to follow the
        // column order in the SQL.
        _daoImpl.AddRange(cmd, p);

        cmd.ExecuteNonQuery();
       


      }
      catch (System.Exception ex)
      {
        // The log entry includes a serialized copy of the DTO, so the failing row's values can be
        // seen next to the error.
        logger.fatal("Exception in MvFinPayMethodDaoSql.insertMvFinPayMethodDto()-Data[" +
            SerializationUtil.InvokeMethods(mvFinPayMethodDto)
            + "]:" + ex.Message);
        throw new System.Exception("Exception in MvFinPayMethodDaoSql.insertMvFinPayMethodDto():"
            + ex.Message, ex);
      }
      finally
      {
        // Cleanup runs on both success and failure, which closes the connection even when the
        // insert throws.
        if (cmd != null)
          cmd.Dispose();
        if (conn != null)
          conn.Close();
      }
      logger.debug("Exiting MvFinPayMethodDaoSql.insertMvFinPayMethodDto()");
    }
        // get latest sequence
    public int getfinpaymethodUIdSeq()
        {
            // Returns 0 when the command produces no row. The value is read from a column that
            // must be named "seq".
            logger.debug("Entering MvFinPayDaoSql.getfinpaymethodUIdSeq()");
            int sequenceNbr = 0;
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, GET_FIN_METHOD_UID_SEQ);

                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // Convert.ToInt32 accepts numeric database types wider than int, but it throws
                    // if the value does not fit in an int.
                    sequenceNbr = Convert.ToInt32(rs["seq"]);
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvFinPayDaoSql.getfinpaymethodUIdSeq():" + ex);
                throw new System.Exception("Exception in MvFinPayDaoSql.getfinpaymethodUIdSeq():"
                    + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting MvFinPayDaoSql.getfinpaymethodUIdSeq()");
            return sequenceNbr;
        }
    

    /// <summary>
    /// Returns null when no row has the given UID; otherwise it returns the first row, mapped by
    /// rsToDto.
    /// </summary>
    public MvFinPayMethodDto getMvFinPayMethodDto(int uid)
    {
      logger.debug("Entering MvFinPayMethodDaoSql.getMvFinPayMethodDto()");

      // This dictionary only feeds the error log, so the failing uid can be seen there.
      Dictionary<string, object> debugInfo = new Dictionary<string, object>();
      debugInfo.Add("uid", uid);
      MvFinPayMethodDto dto = null;
      IDbConnection conn = null;
      IDbCommand cmd = null;
      IDataReader rs = null;
      try
      {
        conn = _daoImpl.getDatabaseConnection();
        cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_FIN_PAY_METHOD);

        //Populate the parameters
        int counter = 0;
        IDbDataParameter[] p = _daoImpl.CreateIDbDataParameter(cmd, 1);

        _daoImpl.PopulateIDbDataParameter(p[counter++], "UID", (object)uid);

        _daoImpl.AddRange(cmd, p);

        rs = cmd.ExecuteReader();


        // Only the first row is read; UID is treated as unique.
        if (rs.Read())
        {
          dto = rsToDto(rs);
        }
      }
      catch (System.Exception ex)
      {
        logger.fatal("Exception in MvFinPayMethodDaoSql.getMvFinPayMethodDto()-Data["
            + SerializationUtil.GiveStringOfParas(debugInfo)
            + "]:" + ex.Message);
        throw new System.Exception("Exception in MvFinPayMethodDaoSql.getMvFinPayMethodDto():"
            + ex.Message, ex);
      }
      finally
      {
        if (cmd != null)
          cmd.Dispose();
        if (rs != null)
          rs.Close();
        if (conn != null)
          conn.Close();
      }
      logger.debug("Exiting MvFinPayMethodDaoSql.getMvFinPayMethodDto()");
      return dto;
    }

    /// <summary>
    /// Overwrites every non-key column of the row whose UID equals the DTO's Uid. No existence
    /// check is made, so an unmatched Uid updates nothing and raises no error.
    /// </summary>
    public void updateMvFinPayMethodDto(MvFinPayMethodDto mvFinPayMethodDto)
    {
      logger.debug("Entering MvFinPayMethodDaoSql.updateMvFinPayMethodDto()");

      IDbConnection conn = null;
      IDbCommand cmd = null;
      try
      {
        conn = _daoImpl.getDatabaseConnection();
        cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MV_FIN_PAY_METHOD);

        //Populate the parameters
        int counter = 0;
        // Eleven parameters: ten SET columns plus UID for the WHERE clause. This count has to stay
        // in step with the calls below.
        IDbDataParameter[] p = _daoImpl.CreateIDbDataParameter(cmd, 11);

        _daoImpl.PopulateIDbDataParameter(p[counter++], "CREATE_TS", (object)mvFinPayMethodDto.CreateTs);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "CREATE_USERID", (object)mvFinPayMethodDto.CreateUserid);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "FINANCIAL_TRANS", (object)mvFinPayMethodDto.FinTransId);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "LAST_UPD_TS", (object)mvFinPayMethodDto.LastUpdTs);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "LAST_UPD_USERID", (object)mvFinPayMethodDto.LastUpdUserid);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "PAY_AMT", (object)mvFinPayMethodDto.PayAmt);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "PAY_REF_NBR", (object)mvFinPayMethodDto.PayRefNbr);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "PAY_TYPE", (object)mvFinPayMethodDto.PayType);

        _daoImpl.PopulateIDbDataParameter(p[counter++], "WORKSTATION_ID", (object)mvFinPayMethodDto.WorkstationId);
        _daoImpl.PopulateIDbDataParameter(p[counter++], "OFFICE_ID", (object)mvFinPayMethodDto.OfficeId);
        // UID is bound last, but binding by name makes its position irrelevant.
        _daoImpl.PopulateIDbDataParameter(p[counter++], "UID", (object)mvFinPayMethodDto.Uid);

        _daoImpl.AddRange(cmd, p);

        cmd.ExecuteNonQuery();
      }
      catch (System.Exception ex)
      {
        logger.fatal("Exception in MvFinPayMethodDaoSql.updateMvFinPayMethodDto()-Data["
            + SerializationUtil.InvokeMethods(mvFinPayMethodDto)
            + "]:" + ex.Message);
        throw new System.Exception("Exception in MvFinPayMethodDaoSql.updateMvFinPayMethodDto():"
            + ex.Message, ex);
      }
      finally
      {
        if (cmd != null)
          cmd.Dispose();
        if (conn != null)
          conn.Close();
      }
      logger.debug("Exiting MvFinPayMethodDaoSql.updateMvFinPayMethodDto()");
    }

    /// <summary>
    /// Rows are removed by UID, so the argument is matched against the UID column.
    /// Any number of rows may be deleted, including none.
    /// </summary>
    public void deleteMvFinPayMethodDto(int uid)
    {
      logger.debug("Entering MvFinPayMethodDaoSql.deleteMvFinPayMethodDto()");

      Dictionary<string, object> debugInfo = new Dictionary<string, object>();
      debugInfo.Add("uid", uid);

      IDbConnection conn = null;
      IDbCommand cmd = null;
      try
      {
        conn = _daoImpl.getDatabaseConnection();
        cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MV_FIN_PAY_METHOD);

        //Populate the parameters
        int counter = 0;
        IDbDataParameter[] p = _daoImpl.CreateIDbDataParameter(cmd, 1);

        // The value is bound as UID and matches the WHERE clause of SQL_DELETE_MV_FIN_PAY_METHOD.
        _daoImpl.PopulateIDbDataParameter(p[counter++], "UID", (object)uid);

        _daoImpl.AddRange(cmd, p);

        cmd.ExecuteNonQuery();
      }
      catch (System.Exception ex)
      {
        logger.fatal("Exception in MvFinPayMethodDaoSql.deleteMvFinPayMethodDto()-Data["
            + SerializationUtil.GiveStringOfParas(debugInfo)
            + "]:" + ex.Message);
        throw new System.Exception("Exception in MvFinPayMethodDaoSql.deleteMvFinPayMethodDto():"
            + ex.Message, ex);
      }
      finally
      {
        if (cmd != null)
          cmd.Dispose();
        if (conn != null)
          conn.Close();
      }
      logger.debug("Exiting MvFinPayMethodDaoSql.deleteMvFinPayMethodDto()");
    }

    /// <summary>
    /// Maps the reader's current row to a new DTO, so the caller must already have called Read and
    /// got true. A null reader yields null, and UID1 is never read back.
    /// </summary>
    private MvFinPayMethodDto rsToDto(IDataReader dr)
    {
      MvFinPayMethodDto mvFinPayMethodDto = null;
      if (dr != null)
      {
        mvFinPayMethodDto = new MvFinPayMethodDto();
        mvFinPayMethodDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
        mvFinPayMethodDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
        mvFinPayMethodDto.FinTransId = _daoImpl.getIntValue(dr, "FINANCIAL_TRANS");
        mvFinPayMethodDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
        mvFinPayMethodDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
        mvFinPayMethodDto.PayAmt = _daoImpl.getDecimalValue(dr, "PAY_AMT");
        mvFinPayMethodDto.PayRefNbr = _daoImpl.getStringValue(dr, "PAY_REF_NBR");
        mvFinPayMethodDto.PayType = _daoImpl.getStringValue(dr, "PAY_TYPE");
        // Column lookups go by name, so the SELECT lists used with this method must include every
        // column read here, which is why its callers use SELECT * or FPM.*.
        mvFinPayMethodDto.Uid = _daoImpl.getIntValue(dr, "UID");

        mvFinPayMethodDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
        mvFinPayMethodDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
      }
      return mvFinPayMethodDto;
    }
        // settting he object with colected amount and payment type for specific reon.
        public CollectedAmountByTypeVo getCollectedAmoutByType( int reconId, string  type)
        {
            logger.debug("Entering MvFinPayMethodDaoSql().getCollectedAmoutByType()");
            // The VO is created before the query runs, so a recon and type with no matching rows
            // returns a VO left with its default values instead of null.
            CollectedAmountByTypeVo collectedAmountByTypeVo = new CollectedAmountByTypeVo();
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, COLLECTED_AMOUNT_FOR_TYPE);
                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameter[count++], "RECON_ID", (object)reconId);
                _daoImpl.PopulateIDbDataParameter(dataParameter[count++], "PAY_TYPE", (object)type);
                _daoImpl.AddRange(cmd, dataParameter);  
                reader = cmd.ExecuteReader();
                // The query groups on the two filtered columns, so one Read is enough. Example:
                // payment methods of type X for 50 and 25 on qualifying transactions in recon 7
                // give PayAmt 75, PayType X and ReconId 7.
                if (reader.Read())
                {
                    collectedAmountByTypeVo.PayAmt = _daoImpl.getDecimalValue(reader, "AMT");
                    collectedAmountByTypeVo.PayType = _daoImpl.getStringValue(reader, "PAY_TYPE");
                    collectedAmountByTypeVo.ReconId = _daoImpl.getIntValue(reader , "RECON_ID");
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvFinPayMethodDaoSql().getCollectedAmoutByType():" + ex);
                throw new System.Exception("Exception in MvFinPayMethodDaoSql().getCollectedAmoutByType():"
                    + ex.Message, ex);
            }
            finally     
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Exiting MvFinPayMethodDaoSql().getCollectedAmoutByType()");
            return  collectedAmountByTypeVo;
        }

        /// <summary>
        /// Builds a map from pay type to total amount for one financial transaction. A transaction
        /// with no payment methods gives an empty dictionary.
        /// </summary>
        public Dictionary<string, decimal> getPayTypeDtosByFinId(int finTransId)
        {
            logger.debug("Entering MvFinPayMethodDaoSql().getPayTypeDtosByFinId()");
            Dictionary<string, decimal> dict = new Dictionary<string, decimal>(); ;
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, GET_MV_PAY_TYPE_LIST_BY_FIN_ID);
                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameter[count++], "FINANCIAL_TRANS", (object)finTransId);
                
                _daoImpl.AddRange(cmd, dataParameter);
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    // GROUP BY makes each PAY_TYPE come back once, so Add does not meet a
                    // duplicate key. Example: rows CASH 10, CASH 5 and VISA 20 produce {CASH: 15,
                    // VISA: 20}.
                    dict.Add(_daoImpl.getStringValue(reader, "PAY_TYPE"), _daoImpl.getDecimalValue(reader, "TOT_PAY"));
                }
            }
            catch (System.Exception ex)
            {
                logger.fatal("Exception in MvFinPayMethodDaoSql().getPayTypeDtosByFinId():" + ex);
                throw new System.Exception("Exception in MvFinPayMethodDaoSql().getPayTypeDtosByFinId():"
                    + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Exiting MvFinPayMethodDaoSql().getPayTypeDtosByFinId()");
            return dict;
        }

        /// <summary>
        /// Despite the method name, the argument is bound to PAY_REF_ID, not to a financial
        /// transaction id.
        /// </summary>
        public List<MvFinPayMethodDto> getPaymentListByFinTransId(int payRefId)
        {
            logger.debug("Entering MvFinPayMethodDaoSql.getPaymentListByFinTransId()");
            List<MvFinPayMethodDto> mvFinPayMethodDtos = new List<MvFinPayMethodDto>();
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, GET_FIN_PAY_METHOD_BY_PAY_REF_ID);
                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameter[count++], "PAY_REF_ID", (object)payRefId);
                _daoImpl.AddRange(cmd, dataParameter);
                reader = cmd.ExecuteReader();
                // Each joined row is mapped with rsToDto; GET_FIN_PAY_METHOD_BY_PAY_REF_ID selects
                // FPM.* so all the mapped columns are present. No match gives an empty list.
                while (reader.Read())
                {
                    mvFinPayMethodDtos.Add(rsToDto(reader));
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvFinPayMethodDaoSql.getPaymentListByFinTransId():" + ex);
                throw new System.Exception("Exception in MvFinPayMethodDaoSql.getPaymentListByFinTransId():"
                    + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Exiting MvFinPayMethodDaoSql.getPaymentListByFinTransId()");
            return mvFinPayMethodDtos;
        }

        /// <summary>
        /// Sums payment amounts for a cart, limited to pay types in the given currency. The result
        /// starts at 0 and keeps that value when the reader returns no row.
        /// </summary>
        public decimal getTotalPayAmountByCartId(int cartId, string  currencyType)
        {
            decimal totalAmt = 0.0M;
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, GET_PAY_AMT_BY_CARTID);
                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameter[count++], "CART_ID", (object)cartId);
                _daoImpl.PopulateIDbDataParameter(dataParameter[count++], "CURRENCY_TYPE", (object)currencyType);
              
                _daoImpl.AddRange(cmd, dataParameter);
                reader = cmd.ExecuteReader();
                // The aggregate without GROUP BY returns at most one row. Example: a cart linked
                // to transactions 100 and 101 that hold CAD 30, USD 20 and CAD 10 gives 40 for
                // currency CAD.
                if (reader.Read())
                {
                    totalAmt = _daoImpl.getDecimalValue(reader, "AMT");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching MvFinPayMethodDaoSql.getTotalPayAmountByCartId() from database.", ex);
                throw new System.Exception("Exception while MvFinPayMethodDaoSql.getTotalPayAmountByCartId() from database."
               + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            return totalAmt;

        }

        /// <summary>
        /// Returns all payment-method rows of a financial transaction as DTOs, or an empty list
        /// when there are none.
        /// </summary>
        public List<MvFinPayMethodDto> getMvFinPayMethodDtos(int finTransId)
        {
            List<MvFinPayMethodDto> dtos = new List<MvFinPayMethodDto>();

            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, GET_MV_FIN_TRANS_DTOS);
                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameter[count++], "FINANCIAL_TRANS", (object)finTransId);
                
                _daoImpl.AddRange(cmd, dataParameter);
                reader = cmd.ExecuteReader();
                // Every row is mapped, so the list has as many entries as the table has rows for
                // that transaction.
                while (reader.Read())
                {
                    dtos.Add(rsToDto(reader));
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching MvFinPayMethodDaoSql.getMvFinPayMethodDtos() from database.", ex);
                throw new System.Exception("Exception while  MvFinPayMethodDaoSql.getMvFinPayMethodDtos() from database."
               + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }

            return dtos;
        }
        /// <summary>
        /// Fetches the FL_NBR and SUP_NBR values for an account and invoice into a SupplementDto.
        /// </summary>
        public SupplementDto getSuppDtoFprPaymentReport(int accountNo, string invoiceNo)
        {
            logger.debug("Entering MvFinPayMethodDaoSql.getSuppDtoFprPaymentReport()");
            // A new DTO is always returned; when no row matches, its fields keep their default
            // values.
            SupplementDto dto = new SupplementDto();
            IDbConnection dbConnection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(dbConnection, GET_SUPPDTO_FOR_PAYMENT);
                IDbDataParameter[] dataParameter = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int count = 0;
                _daoImpl.PopulateIDbDataParameter(dataParameter[count++], "ACCOUNT_NBR", (object)accountNo);
                _daoImpl.PopulateIDbDataParameter(dataParameter[count++], "INVOICE_NBR", (object)invoiceNo);

                _daoImpl.AddRange(cmd, dataParameter);
                reader = cmd.ExecuteReader();
                if (reader.Read())
                {
                    // Both columns are read as short values, and only the first matching row is
                    // used.
                    dto.FltNbr = _daoImpl.getShortValue(reader, "FL_NBR");
                    dto.SuppNbr = _daoImpl.getShortValue(reader, "SUP_NBR");
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvFinPayMethodDaoSql.getSuppDtoFprPaymentReport():" + ex);
                throw new System.Exception("Exception in MvFinPayMethodDaoSql.getSuppDtoFprPaymentReport():"
                    + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (reader != null)
                    reader.Close();
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Exiting MvFinPayMethodDaoSql.getSuppDtoFprPaymentReport()");
            return dto;
        }

        /// <summary>
        /// Fills a DataSet with one page of the pivoted payment report for a financial transaction.
        /// totalCount works as an in/out cache: passing -1 makes the method count the rows and
        /// write the count back, and any other value is reused as given.
        /// </summary>
        public  DataSet getDatasetForPaymentReport(int finTranId, int currentindex, string sortExpression,
                                                    SortDirection SortDirection, ref int totalCount)
        {
            
            logger.debug("Entering in MvFinPayMethodDaoSql.getDatasetForPaymentReport()");
            DataSet dataSet = new DataSet();
            IDbCommand cmd = null;
            IDbConnection dbConnection = null;
            IDbDataAdapter dataAdapter = null;
            Dictionary<string, Object> debugInfo = new Dictionary<string, Object>();

            // Any value other than Ascending, including Descending, maps to "DESC".
            string sortDir = SortDirection == SortDirection.Ascending ? "ASC" : "DESC";

            debugInfo.Add("finTranId", finTranId);
            try
            {
                dbConnection = _daoImpl.getDatabaseConnection();


                dataAdapter = _daoImpl.CreateIDbDataAdapter();


                cmd = _daoImpl.CreateIDbCommand(dbConnection, GET_DATASET_FOR_PAYMENT);
                // The parameter array is handed to the paging helpers rather than added to this
                // command, so those helpers bind it to the commands they build.
                IDbDataParameter[] sqlParams = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(sqlParams[0], "FINANCIAL_TRANS", (object)finTranId);

                // Example: on the first page request the caller passes -1 and gets back, say, 37.
                // Later page requests pass 37, which skips the count query.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(dbConnection, sqlParams, GET_DATASET_FOR_PAYMENT);

                }

                // The page size comes from UtilSettings.BLOCK_SIZE; Convert.ToInt32 throws if that
                // setting is not numeric. currentindex, the sort column and the direction are
                // passed through unchanged to the helper that builds the paged command.
                dataAdapter.SelectCommand = _daoImpl.givePaged(dbConnection,
                                                                    sqlParams,
                                                                    GET_DATASET_FOR_PAYMENT,
                                                                    currentindex,
                                                                    Convert.ToInt32(UtilSettings.BLOCK_SIZE),
                                                                    sortExpression,
                                                                    sortDir,
                                                                    totalCount);

                // Fill uses the adapter's SelectCommand and opens the connection on its own if it
                // is closed.
                dataAdapter.Fill(dataSet);
            

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvFinPayMethodDaoSql.getDatasetForPaymentReport()" + ex.Message, ex);
                throw new System.Exception("Exception@ MvFinPayMethodDaoSql.getDatasetForPaymentReport()" + ex.Message, ex);
            }
            finally
            {
                // Only the connection is closed here.
                if (dbConnection != null)
                    dbConnection.Close();
            }

        return dataSet;
        }
        

  }

}
