/*
 * Reads and writes insurance records for permit accounts through ADO.NET, against a main table, a
 * history table and a per-permit detail table whose SQL text is held in static strings. Each
 * data-access method opens its own connection with the inherited getDatabaseConnection, runs one
 * command and closes the connection in a finally block; all but getInsuranceUId bind named
 * parameters into a DbParameter array sized to the placeholders they fill. Rows are mapped to
 * ODInsuranceDto by rsToDto for the main table and by rsToDtoOfInsuranceDetail for the detail
 * table. Search methods append one clause per supplied filter and fill parameters under the same
 * tests, and every failure is logged and rethrown as DaoException.
 */
#region Using Directives

using System;
using System.Data;

using System.Text.RegularExpressions;

using System.Collections;

using GenUtil.Dto.OO;
using GenUtil.Util;

using System.Data.Common;

using System.Collections.Generic;
using System.Web.UI.WebControls;


#endregion

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Data-access class for insurance records. BasicDaoSql supplies the connection, command and
    /// parameter helpers and the typed reader getters used below, and ODInsuranceDao is the
    /// contract callers depend on. It declares no instance fields of its own; everything it keeps
    /// is static.
    /// </summary>
    public class ODInsuranceDaoSql : BasicDaoSql, ODInsuranceDao
    {
        #region Private Static Variables

        /// <summary>
        /// Shared by every method: entry and exit messages go out at debug level and failures at
        /// fatal level. The message text uses the prefix ODInsuranceDaoDb2sp rather than this class
        /// name, so log searches for these calls must use that prefix.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODInsuranceDaoSql));

        /// <summary>
        /// Appends a row to the history table. It is the only insert here that writes INS_UID,
        /// which insertInsuranceHist takes from the DTO's getUid. It has 17 placeholders, matching
        /// the 17 parameters that method creates; adding a column means adding a placeholder,
        /// adding a PopulateDBParameter call and raising that count together.
        /// </summary>
        private static string SQL_INS_HIST_TBL = " INSERT INTO coo.MCS_PERMIT_INSURANCE_HIST " +
                   "(ACCOUNT_NBR," +
                     "INS_UID," +
                     "INS_TYPE," +
                     "INS_M," +
                     "INS_COMPANY," +
                     "AGENT_TEL_NO," +
                     "CERTIFICATE_M," +
                     "PREMIUM_M," +
                     "INS_EFF_DT," +
                     "INS_EXP_DT, " +
                     "POLICY_NBR," +
                     "INS_DUE_DT," +
                     "MCS_COMMENT," +
                     "CREATE_TS," +
                     "CREATE_USERID," +
                     "LAST_UPD_TS," +
                     "LAST_UPD_USERID) VALUES(" +
                     "@ACCOUNT_NBR," +
                     "@INS_UID," +
                     "@INS_TYPE," +
                     "@INS_M," +
                     "@INS_COMPANY," +
                     "@AGENT_TEL_NO," +
                     "@CERTIFICATE_M," +
                     "@PREMIUM_M," +
                     "@INS_EFF_DT," +
                     "@INS_EXP_DT, " +
                     "@POLICY_NBR," +
                     "@INS_DUE_DT," +
                     "@MCS_COMMENT," +
                     "@CREATE_TS," +
                     "@CREATE_USERID," +
                     "@LAST_UPD_TS," +
                     "@LAST_UPD_USERID)";

        /// <summary>
        /// Inserts into the main insurance table with the history insert's columns minus INS_UID,
        /// 16 placeholders in all, matching the 16 parameters in insertInsurance. The update and
        /// delete statements below find these rows by ACCOUNT_NBR plus INS_TYPE.
        /// </summary>
        private static string SQL_INS_INS_TBL = " INSERT INTO coo.MCS_PERMIT_INSURANCE " +
                   "(ACCOUNT_NBR," +
                     "INS_TYPE," +
                     "INS_M," +
                     "INS_COMPANY," +
                     "AGENT_TEL_NO," +
                     "CERTIFICATE_M," +
                     "PREMIUM_M," +
                     "INS_EFF_DT," +
                     "INS_EXP_DT, " +
                     "POLICY_NBR," +
                     "INS_DUE_DT," +
                     "MCS_COMMENT," +
                     "CREATE_TS," +
                     "CREATE_USERID," +
                     "LAST_UPD_TS," +
                     "LAST_UPD_USERID) VALUES(" +
                     "@ACCOUNT_NBR," +
                     "@INS_TYPE," +
                     "@INS_M," +
                     "@INS_COMPANY," +
                     "@AGENT_TEL_NO," +
                     "@CERTIFICATE_M," +
                     "@PREMIUM_M," +
                     "@INS_EFF_DT," +
                     "@INS_EXP_DT, " +
                     "@POLICY_NBR," +
                     "@INS_DUE_DT," +
                     "@MCS_COMMENT," +
                     "@CREATE_TS," +
                     "@CREATE_USERID," +
                     "@LAST_UPD_TS," +
                     "@LAST_UPD_USERID)";


        /// <summary>
        /// Inserts into the per-permit detail table: the main table's 16 columns plus PERMIT_CD,
        /// PERMIT_CCYY and SEQ_NBR, giving the 19 placeholders that insertPermitInsurance fills.
        /// Those three plus ACCOUNT_NBR and INS_TYPE form the five-value match used by the detail
        /// select and delete further down.
        /// </summary>
        private static string SQL_INC_INS_DET_TBL = "INSERT INTO coo.MCS_PERMIT_INSURANCE_DETAIL " +
        "(ACCOUNT_NBR," +
    "PERMIT_CD," +
    "PERMIT_CCYY," +
    "SEQ_NBR," +
    "INS_TYPE," +
    "INS_M," +
    "INS_COMPANY," +
    "AGENT_TEL_NO," +
    "CERTIFICATE_M," +
    "PREMIUM_M," +
    "INS_EFF_DT,"  +
    "INS_EXP_DT," +
    "POLICY_NBR," +
    "INS_DUE_DT,"  +
    "MCS_COMMENT," +
	"CREATE_TS,"  +
	"CREATE_USERID," +
	"LAST_UPD_TS," +
	"LAST_UPD_USERID) VALUES(" +
    "@ACCOUNT_NBR," +
    "@PERMIT_CD," +
    "@PERMIT_CCYY," +
    "@SEQ_NBR," +
	"@INS_TYPE,"+
    "@INS_M," +
    "@INS_COMPANY," +
    "@AGENT_TEL_NO," +
    "@CERTIFICATE_M," +
    "@PREMIUM_M, " +
   "@INS_EFF_DT," +
     "@INS_EXP_DT,"+
    "@POLICY_NBR," +
    "@INS_DUE_DT," +
    "@MCS_COMMENT," +
    "@CREATE_TS," +
    "@CREATE_USERID," +
    "@LAST_UPD_TS," +
    "@LAST_UPD_USERID)";


        /// <summary>
        /// Base query for getInsuranceDetail. It ends with the account predicate and a trailing
        /// space so that callers can append " AND ..." clauses directly. SELECT * returns every
        /// column of the main table, and rsToDto picks out the ones it maps by name.
        /// </summary>
        private static string SQL_SELECT_INS_DATA = " SELECT * "+
                                                    "FROM coo.MCS_PERMIT_INSURANCE " +
                                                    "WHERE ACCOUNT_NBR = @ACCOUNT_NBR ";

        /// <summary>
        /// Rewrites every column of the main-table row matched by ACCOUNT_NBR and INS_TYPE. The two
        /// match columns are set to the same values they are matched on, so they never change here,
        /// while CREATE_TS and CREATE_USERID are overwritten with whatever the DTO holds.
        /// </summary>
        private static string SQL_UPDATE_INS_TBL = " UPDATE coo.MCS_PERMIT_INSURANCE  " +
                                               "SET  " +
                                               "ACCOUNT_NBR = @ACCOUNT_NBR,  " + 
                                               "INS_TYPE = @INS_TYPE,  " + 
                                               "INS_M = @INS_M, "+
                                               "INS_COMPANY = @INS_COMPANY " +
                                               ", AGENT_TEL_NO = @AGENT_TEL_NO,  " +
                                               "CERTIFICATE_M = @CERTIFICATE_M, " + 
                                               "PREMIUM_M = @PREMIUM_M, " +
                                               "INS_EFF_DT = @INS_EFF_DT " +
                                               ", INS_EXP_DT = @INS_EXP_DT, " + 
                                               "POLICY_NBR = @POLICY_NBR, " + 
                                               "INS_DUE_DT = @INS_DUE_DT, " + 
                                               "MCS_COMMENT = @MCS_COMMENT, " + 
                                               "CREATE_TS = @CREATE_TS, " +  
                                               "CREATE_USERID = @CREATE_USERID, " +  
                                               "LAST_UPD_TS = @LAST_UPD_TS, " +  
                                               "LAST_UPD_USERID = @LAST_UPD_USERID " +  
                                               " WHERE ACCOUNT_NBR = @ACCOUNT_NBR " +
                                               " AND INS_TYPE = @INS_TYPE ";
      /// <summary>
      /// Finds main-table rows by policy number alone, across all accounts; getPolicyNo keeps only
      /// the first row returned.
      /// </summary>
      private static string SQL_FETCH_POLICY_NO = " SELECT * FROM coo.MCS_PERMIT_INSURANCE "+
                                                   "WHERE POLICY_NBR = @POLICY_NBR";

      /// <summary>
      /// Same text as SQL_SELECT_INS_DATA; used by both getInsuranceInfo overloads, which append
      /// optional POLICY_NBR and INS_TYPE clauses after the trailing space.
      /// </summary>
      private static string SQL_FETCH_INS_DATA = " SELECT * FROM coo.MCS_PERMIT_INSURANCE " +
                                               "WHERE ACCOUNT_NBR = @ACCOUNT_NBR ";



	  /// <summary>
	  /// A stored procedure name rather than SQL text: getInsuranceUId runs it with
	  /// CommandType.StoredProcedure and reads back one scalar value as the new UID.
	  /// </summary>
	  private static  string PERMIT_INS_UID_SEQUENCE ="coo.PERMIT_INS_UID_SEQUENCE";

      /// <summary>
      /// Removes every main-table row for the account and insurance type; if none match, the
      /// statement affects zero rows and no error is raised.
      /// </summary>
      private static string SQL_DELETE_INS = " DELETE " +
                                            "FROM coo.MCS_PERMIT_INSURANCE " +
                                            " WHERE ACCOUNT_NBR = @ACCOUNT_NBR " +
                                            " AND INS_TYPE = @INS_TYPE ";

    /// <summary>
    /// Reads a detail row by the five-value match. Columns are listed explicitly rather than with
    /// SELECT *, and every listed name is one that rsToDtoOfInsuranceDetail reads, so a column
    /// added to that mapper must also be added here. The embedded CRLF pairs and spaces are layout
    /// inside the SQL text only.
    /// </summary>
    private static string GET_MCS_PERMIT_INSURANCE_DETAIL_DTO =
    "SELECT ACCOUNT_NBR,\r\n" +
                         "                         PERMIT_CD,\r\n" +
                         "                         PERMIT_CCYY,\r\n" +
                         "                         SEQ_NBR,\r\n" +
                         "                         INS_TYPE,\r\n" +
                         "                         INS_M,\r\n" +
                         "                         INS_COMPANY,\r\n" +
                         "                         AGENT_TEL_NO,\r\n" +
                         "                         CERTIFICATE_M,\r\n" +
                         "                         PREMIUM_M, \r\n" +
                         "                         INS_EFF_DT,\r\n" +
                         "                         INS_EXP_DT,\r\n" +
                         "                         POLICY_NBR,\r\n" +
                         "                         INS_DUE_DT,\r\n" +
                         "                         MCS_COMMENT,\r\n" +
                         "                         CREATE_TS,\r\n" +
                         "                         CREATE_USERID,\r\n" +
                         "                         LAST_UPD_TS,\r\n" +
                         "                         LAST_UPD_USERID\r\n" +
                  "                  FROM coo.MCS_PERMIT_INSURANCE_DETAIL\r\n" +
                  "                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND\r\n" +
                        "                        PERMIT_CD   = @PERMIT_CD AND   \r\n" +
                        "                        PERMIT_CCYY = @PERMIT_CCYY AND\r\n" +
                        "                        SEQ_NBR     = @SEQ_NBR AND\r\n" +
                        "                        INS_TYPE    = @INS_TYPE ";

    /// <summary>
    /// Deletes detail rows that match all five values; its WHERE clause matches the one in
    /// GET_MCS_PERMIT_INSURANCE_DETAIL_DTO, so any row getInsuranceDetailDto can read is one this
    /// statement removes.
    /// </summary>
    private static string DELETE_MCS_PERMIT_INSURANCE_DETAIL_DTO =
    "DELETE FROM coo.MCS_PERMIT_INSURANCE_DETAIL\r\n" +
                   "                   WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND\r\n" +
                         "                         PERMIT_CD    = @PERMIT_CD AND   \r\n" +
                         "                         PERMIT_CCYY  = @PERMIT_CCYY AND\r\n" +
                         "                         SEQ_NBR      = @SEQ_NBR AND\r\n" +
                         "                         INS_TYPE     = @INS_TYPE ";


        #endregion            
            
        #region Methods

        /// <summary>
        /// Does no setup; the SQL text and the logger are static, so every instance runs the same
        /// statements.
        /// </summary>
        public ODInsuranceDaoSql()
        {
        }

        /// <summary>
        /// Maps the reader's current row to a main-table DTO. It does not advance the reader, so
        /// the caller must already have called Read() and got true. Returns null only when the
        /// reader itself is null. PERMIT_CD, PERMIT_CCYY, SEQ_NBR and INS_UID are not read, so DTOs
        /// built here leave those fields at the defaults of ODInsuranceDto.
        /// </summary>
        public ODInsuranceDto rsToDto(DbDataReader rs)
        {
            ODInsuranceDto odins = null;
            if (rs != null)
            {
                odins = new ODInsuranceDto();
                odins.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                odins.setAgentTelNo(getStringValue(rs, "AGENT_TEL_NO"));
                odins.setCertificateM(getDecimalValue(rs, "CERTIFICATE_M"));
                odins.setComment(getStringValue(rs, "MCS_COMMENT"));
                odins.setCreateTs(getDateTimeValue(rs, "CREATE_TS"));
                odins.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                odins.setInsCompany(getStringValue(rs, "INS_COMPANY"));
                odins.setInsDueDate(getDateTimeValue(rs, "INS_DUE_DT"));
                odins.setInsEffDate(getDateTimeValue(rs, "INS_EFF_DT"));
                odins.setInsExpDate(getDateTimeValue(rs, "INS_EXP_DT"));
                odins.setInsM(getDecimalValue(rs, "INS_M"));
                odins.setInsType(getStringValue(rs, "INS_TYPE"));
                odins.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                odins.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                odins.setPolicyNo(getStringValue(rs, "POLICY_NBR"));
                odins.setPremiumM(getDecimalValue(rs, "PREMIUM_M"));
                
            }
            return odins;
        }

        /// <summary>
        /// Writes one history row from the DTO, including its UID. It opens and closes its own
        /// connection, so it shares no connection with insertInsurance or UpdateInsRecord even when
        /// called right after them.
        /// </summary>
        public void insertInsuranceHist(ODInsuranceHistDto oDInsuranceHistDto)
        {

            logger.debug("Entering in ODInsuranceDaoDb2sp.insertInsuranceHist()");
            #region Variables Declaration
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            #endregion

            try
            {
                dbConnection = getDatabaseConnection();
                // CreateDBCommand ties the SQL text to this connection; the command lives only for
                // this call.
                dbCommand = CreateDBCommand(dbConnection, SQL_INS_HIST_TBL);
                
                // The array size must equal the number of PopulateDBParameter calls below: a
                // smaller size throws IndexOutOfRangeException at the first extra index, and a
                // larger one leaves slots that no call fills but that AddRange still attaches.
                DbParameter[] parameters = CreateDBParameter(dbCommand,17);
                
                int index = 0;

                // The fill order here differs from the column order in SQL_INS_HIST_TBL; each
                // parameter carries its placeholder's name, and that name is what ties it to the
                // SQL text.
                PopulateDBParameter(parameters[index++], "ACCOUNT_NBR", oDInsuranceHistDto.getAccountNbr());
                PopulateDBParameter(parameters[index++], "AGENT_TEL_NO", oDInsuranceHistDto.getAgentTelNo());
                PopulateDBParameter(parameters[index++], "CERTIFICATE_M", oDInsuranceHistDto.getCertificateM());
                PopulateDBParameter(parameters[index++], "MCS_COMMENT", oDInsuranceHistDto.getComment());
                PopulateDBParameter(parameters[index++], "CREATE_TS", oDInsuranceHistDto.getCreateTs());
                PopulateDBParameter(parameters[index++], "CREATE_USERID", oDInsuranceHistDto.getCreateUserId());
                PopulateDBParameter(parameters[index++], "INS_COMPANY", oDInsuranceHistDto.getInsCompany());
                PopulateDBParameter(parameters[index++], "INS_DUE_DT", oDInsuranceHistDto.getInsDueDate());
                PopulateDBParameter(parameters[index++], "INS_EFF_DT", oDInsuranceHistDto.getInsEffDate());
                PopulateDBParameter(parameters[index++], "INS_EXP_DT", oDInsuranceHistDto.getInsExpDate());
                PopulateDBParameter(parameters[index++], "INS_M", oDInsuranceHistDto.getInsM());
                PopulateDBParameter(parameters[index++], "INS_TYPE", oDInsuranceHistDto.getInsType());
                PopulateDBParameter(parameters[index++], "LAST_UPD_TS", oDInsuranceHistDto.getLastUpdTs());
                PopulateDBParameter(parameters[index++], "LAST_UPD_USERID", oDInsuranceHistDto.getLastUpdUserId());
                PopulateDBParameter(parameters[index++], "POLICY_NBR", oDInsuranceHistDto.getPolicyNo());
                PopulateDBParameter(parameters[index++], "PREMIUM_M", oDInsuranceHistDto.getPremiumM());
                PopulateDBParameter(parameters[index++], "INS_UID", oDInsuranceHistDto.getUid());

                // Parameters are attached only after all of them are filled. ExecuteNonQuery then
                // inserts one row, and its affected-row count is discarded.
                dbCommand.Parameters.AddRange(parameters);
                
                dbCommand.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                // Logs the DTO's values as rendered by StringUtil.InvokeMethods together with the
                // error message, then wraps the error in DaoException with the original as inner
                // exception, so callers catch one type but can still reach the provider's error.
                logger.fatal("Exception in ODInsuranceDaoDb2sp.insertInsuranceHist()" +
                    "-Data[" + StringUtil.InvokeMethods(oDInsuranceHistDto) + "]" + " Exception :" + e.Message, e);
                throw new DaoException("Exception : ODInsuranceDaoDb2sp.insertInsuranceHist(): " + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure alike: the command is cancelled and the
                // connection closed before any DaoException leaves the method.
                if (dbCommand != null) dbCommand.Cancel();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Ending of ODInsuranceDaoDb2sp.insertInsuranceHist()");


        }

        /// <summary>
        /// Inserts the main-table row for an account and insurance type. INS_UID and the DTO's
        /// permit fields are not written. If the database rejects the row, the error reaches the
        /// caller as a DaoException.
        /// </summary>
        public void insertInsurance(ODInsuranceDto oDInsuranceDto)
        {
            logger.debug("Entering in ODInsuranceDaoDb2sp.insertInsurance()");
            #region Variables Declaration
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            #endregion

            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_INS_INS_TBL);

                // 16 matches the 16 placeholders in SQL_INS_INS_TBL.
                DbParameter[] parameters = CreateDBParameter(dbCommand, 16);
                
                int index = 0;

                PopulateDBParameter(parameters[index++], "ACCOUNT_NBR", oDInsuranceDto.getAccountNbr());
                PopulateDBParameter(parameters[index++], "AGENT_TEL_NO", oDInsuranceDto.getAgentTelNo());
                PopulateDBParameter(parameters[index++], "CERTIFICATE_M", oDInsuranceDto.getCertificateM());
                PopulateDBParameter(parameters[index++], "MCS_COMMENT", oDInsuranceDto.getComment());
                PopulateDBParameter(parameters[index++], "CREATE_TS", oDInsuranceDto.getCreateTs());
                PopulateDBParameter(parameters[index++], "CREATE_USERID", oDInsuranceDto.getCreateUserId());
                PopulateDBParameter(parameters[index++], "INS_COMPANY", oDInsuranceDto.getInsCompany());
                PopulateDBParameter(parameters[index++], "INS_DUE_DT", oDInsuranceDto.getInsDueDate());
                PopulateDBParameter(parameters[index++], "INS_EFF_DT", oDInsuranceDto.getInsEffDate());
                PopulateDBParameter(parameters[index++], "INS_EXP_DT", oDInsuranceDto.getInsExpDate());
                PopulateDBParameter(parameters[index++], "INS_M", oDInsuranceDto.getInsM());
                PopulateDBParameter(parameters[index++], "INS_TYPE", oDInsuranceDto.getInsType());
                PopulateDBParameter(parameters[index++], "LAST_UPD_TS", oDInsuranceDto.getLastUpdTs());
                PopulateDBParameter(parameters[index++], "LAST_UPD_USERID", oDInsuranceDto.getLastUpdUserId());
                PopulateDBParameter(parameters[index++], "POLICY_NBR", oDInsuranceDto.getPolicyNo());
                PopulateDBParameter(parameters[index++], "PREMIUM_M", oDInsuranceDto.getPremiumM());
                

                dbCommand.Parameters.AddRange(parameters);
                
                dbCommand.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODInsuranceDaoDb2sp.insertInsurance()" +
                    "-Data[" + StringUtil.InvokeMethods(oDInsuranceDto) + "]" + " Exception :" + e.Message, e);
                throw new DaoException("Exception : ODInsuranceDaoDb2sp.insertInsurance(): " + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Cancel();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Ending of ODInsuranceDaoDb2sp.insertInsurance()");
        }

        /// <summary>
        /// Writes an insurance DTO into the detail table for one permit, using the DTO's PERMIT_CD,
        /// PERMIT_CCYY and SEQ_NBR together with its insurance fields. Unlike the other inserts,
        /// its parameters are filled in the same order as the column list.
        /// </summary>
        public void insertPermitInsurance(ODInsuranceDto oDInsuranceDto)
        {
            logger.debug("Entering in ODInsuranceDaoDb2sp.insertPermitInsurance()");

			#region Variables Declaration
			DbConnection dbConnection = null;
			DbCommand dbCommand = null;
			#endregion

			try
			{
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_INC_INS_DET_TBL);

                // 19 is the 16 main-table columns plus the three permit columns.
                DbParameter[] parameters = CreateDBParameter(dbCommand, 19);
                
                int index = 0;

               PopulateDBParameter(parameters[index++], "ACCOUNT_NBR", oDInsuranceDto.getAccountNbr());
               PopulateDBParameter(parameters[index++], "PERMIT_CD", oDInsuranceDto.getPermitCd());
               PopulateDBParameter(parameters[index++], "PERMIT_CCYY", oDInsuranceDto.getPermitCcyy());
               PopulateDBParameter(parameters[index++], "SEQ_NBR", oDInsuranceDto.getSeqNbr());
               PopulateDBParameter(parameters[index++], "INS_TYPE", oDInsuranceDto.getInsType());
               PopulateDBParameter(parameters[index++], "INS_M", oDInsuranceDto.getInsM());
               PopulateDBParameter(parameters[index++], "INS_COMPANY", oDInsuranceDto.getInsCompany());
               PopulateDBParameter(parameters[index++], "AGENT_TEL_NO", oDInsuranceDto.getAgentTelNo());
               PopulateDBParameter(parameters[index++], "CERTIFICATE_M", oDInsuranceDto.getCertificateM());
               PopulateDBParameter(parameters[index++], "PREMIUM_M", oDInsuranceDto.getPremiumM());
               PopulateDBParameter(parameters[index++], "INS_EFF_DT", oDInsuranceDto.getInsEffDate());
               PopulateDBParameter(parameters[index++], "INS_EXP_DT", oDInsuranceDto.getInsExpDate());
               PopulateDBParameter(parameters[index++], "POLICY_NBR", oDInsuranceDto.getPolicyNo());
               PopulateDBParameter(parameters[index++], "INS_DUE_DT", oDInsuranceDto.getInsDueDate());
               PopulateDBParameter(parameters[index++], "MCS_COMMENT", oDInsuranceDto.getComment());
               PopulateDBParameter(parameters[index++], "CREATE_TS", oDInsuranceDto.getCreateTs());
               PopulateDBParameter(parameters[index++], "CREATE_USERID", oDInsuranceDto.getCreateUserId());
               PopulateDBParameter(parameters[index++], "LAST_UPD_TS", oDInsuranceDto.getLastUpdTs());
               PopulateDBParameter(parameters[index++], "LAST_UPD_USERID", oDInsuranceDto.getLastUpdUserId());
               

                dbCommand.Parameters.AddRange(parameters);

                dbCommand.ExecuteNonQuery();
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODInsuranceDaoDb2sp.insertPermitInsurance()" +
                    "-Data[" + StringUtil.InvokeMethods(oDInsuranceDto) + "]" + " Exception :" + e.Message, e);
                throw new DaoException("Exception : ODInsuranceDaoDb2sp.insertPermitInsurance(): " + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Cancel();
                if (dbConnection != null) dbConnection.Close();               
            }
            logger.debug("Ending of ODInsuranceDaoDb2sp.insertPermitInsurance()");

        }

        /// <summary>
        /// Returns the first main-table row for the account, narrowed to one insurance type when
        /// insType is not blank, or null when nothing matches. With a blank type, an account with
        /// several types yields whichever row the database returns first, because the query has no
        /// ORDER BY.
        /// </summary>
        public ODInsuranceDto getInsuranceDetail(int accountno, string insType)
        {
            logger.debug("Entering in ODInsuranceDaoDb2sp.getInsuranceDetail()");

            #region Variables Declaration
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            ODInsuranceDto oDInsuranceDto = null;
            // Copy of the inputs used only to describe the call in the failure log.
            Dictionary<string, object> queryParameter = new Dictionary<string, object>();
            queryParameter.Add("accountno", accountno);
            queryParameter.Add("insType", insType);
            #endregion

            try
            {
				   dbConnection = getDatabaseConnection();
                   string insSql = "";

                // count indexes the next parameter slot to fill. countObjectProj starts at 1 for
                // the account filter, which is always present, and grows by one for each optional
                // clause, so the array can be sized before any slot is filled.
                int count = 0;
                int countObjectProj = 1;
                insSql = SQL_SELECT_INS_DATA;
                
                

                // The same isNotBlank test is repeated when filling parameters, and both tests
                // must stay identical: otherwise the SQL names a placeholder with no parameter
                // behind it, or a slot is left unfilled. Example: insType "X1" gives two
                // placeholders and countObjectProj 2, while a blank insType gives one of each.
                if (StringUtil.isNotBlank(insType))
                {
                    insSql = insSql + " AND INS_TYPE = @INS_TYPE ";
                    countObjectProj++;
                }

                // The command is created only once the SQL text is final, after the optional
                // clause has been appended.
                dbCommand = CreateDBCommand(dbConnection, insSql);
                DbParameter[] parameters = CreateDBParameter(dbCommand, countObjectProj);
                PopulateDBParameter(parameters[count++], "ACCOUNT_NBR", accountno);

                if (StringUtil.isNotBlank(insType))
                {
                    PopulateDBParameter(parameters[count++], "INS_TYPE", insType);
                }

                dbCommand.Parameters.AddRange(parameters);
                dbDataReader = dbCommand.ExecuteReader();
            
                // Only the first row is mapped; any further rows are ignored, and the reader is
                // closed in the finally block.
                if (dbDataReader.Read())
                    oDInsuranceDto = rsToDto(dbDataReader);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODInsuranceDaoDb2sp.getInsuranceDetail()" +
                    "-Data[" + StringUtil.GiveStringOfParas(queryParameter) + "]" + " Exception :" + e.Message, e);
                throw new DaoException("Exception : ODInsuranceDaoDb2sp.getInsuranceDetail(): " + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Cancel();
                if (dbConnection != null) dbConnection.Close();               
                if (dbDataReader != null) dbDataReader.Close();
            }
            logger.debug("Ending of ODInsuranceDaoDb2sp.getInsuranceDetail()");
            return oDInsuranceDto;
        }

        /// <summary>
        /// Overwrites the main-table row matched by the DTO's account number and insurance type. It
        /// returns 0 whether one row, several or none were updated, because ExecuteNonQuery's row
        /// count is not kept; the return value cannot show that a row was missing.
        /// </summary>
        public int UpdateInsRecord(ODInsuranceDto oDInsuranceDto)
        {
            logger.debug("Entering in ODInsuranceDaoDb2sp.UpdateInsRecord()");
            #region Variables Declaration
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            #endregion

            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_UPDATE_INS_TBL);
               
                // 16 parameters for 16 distinct placeholder names; @ACCOUNT_NBR and @INS_TYPE each
                // appear twice in the SQL text, once in SET and once in WHERE.
                DbParameter[] parameters = CreateDBParameter(dbCommand,16);
                
                int index = 0;

                PopulateDBParameter(parameters[index++], "ACCOUNT_NBR", oDInsuranceDto.getAccountNbr());
                PopulateDBParameter(parameters[index++], "AGENT_TEL_NO", oDInsuranceDto.getAgentTelNo());
                PopulateDBParameter(parameters[index++], "CERTIFICATE_M", oDInsuranceDto.getCertificateM());
                PopulateDBParameter(parameters[index++], "MCS_COMMENT", oDInsuranceDto.getComment());
                PopulateDBParameter(parameters[index++], "CREATE_TS", oDInsuranceDto.getCreateTs());
                PopulateDBParameter(parameters[index++], "CREATE_USERID", oDInsuranceDto.getCreateUserId());
                PopulateDBParameter(parameters[index++], "INS_COMPANY", oDInsuranceDto.getInsCompany());
                PopulateDBParameter(parameters[index++], "INS_DUE_DT", oDInsuranceDto.getInsDueDate());
                PopulateDBParameter(parameters[index++], "INS_EFF_DT", oDInsuranceDto.getInsEffDate());
                PopulateDBParameter(parameters[index++], "INS_EXP_DT", oDInsuranceDto.getInsExpDate());
                PopulateDBParameter(parameters[index++], "INS_M", oDInsuranceDto.getInsM());
                PopulateDBParameter(parameters[index++], "INS_TYPE", oDInsuranceDto.getInsType());
                PopulateDBParameter(parameters[index++], "LAST_UPD_TS", oDInsuranceDto.getLastUpdTs());
                PopulateDBParameter(parameters[index++], "LAST_UPD_USERID", oDInsuranceDto.getLastUpdUserId());
                PopulateDBParameter(parameters[index++], "POLICY_NBR", oDInsuranceDto.getPolicyNo());
                PopulateDBParameter(parameters[index++], "PREMIUM_M", oDInsuranceDto.getPremiumM());


                dbCommand.Parameters.AddRange(parameters);

                dbCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODInsuranceDaoDb2sp.UpdateInsRecord()" +
                    "-Data[" + StringUtil.InvokeMethods(oDInsuranceDto) + "]" + " Exception :" + e.Message, e);
                throw new DaoException("Exception : ODInsuranceDaoDb2sp.UpdateInsRecord(): " + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Cancel();
                if (dbConnection != null) dbConnection.Close();
            }
            logger.debug("Ending of ODInsuranceDaoDb2sp.UpdateInsRecord()");
            return 0;
        }

        /// <summary>
        /// Looks up a main-table row by policy number only, regardless of account, and returns the
        /// first match or null. If several accounts share the number, the row returned is not
        /// fixed, because the query has no ORDER BY.
        /// </summary>
        public ODInsuranceDto getPolicyNo(string policyno)
        {
            logger.debug("Entering in ODInsuranceDaoDb2sp.getPolicyNo()");
            #region Variables Declaration
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            ODInsuranceDto oDInsuranceDto = null;
            Dictionary<string, object> queryParameter = new Dictionary<string, object>();
            queryParameter.Add("policyno", policyno);
            #endregion

            try
            {
				   dbConnection = getDatabaseConnection();
                
                dbCommand = CreateDBCommand(dbConnection, SQL_FETCH_POLICY_NO);
                // The SQL has exactly one placeholder, so a one-element array filled at index 0 is
                // enough.
                DbParameter[] parameters = CreateDBParameter(dbCommand, 1);
                PopulateDBParameter(parameters[0], "POLICY_NBR", policyno);

                dbCommand.Parameters.AddRange(parameters);
                dbDataReader = dbCommand.ExecuteReader();

                if (dbDataReader.Read())
                    oDInsuranceDto = rsToDto(dbDataReader);
                
                

            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODInsuranceDaoDb2sp.getPolicyNo()" +
                    "-Data[" + StringUtil.GiveStringOfParas(queryParameter) + "]" + " Exception :" + e.Message, e);
                throw new DaoException("Exception : ODInsuranceDaoDb2sp.getPolicyNo(): " + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Cancel();
                if (dbConnection != null) dbConnection.Close();               
                if (dbDataReader != null) dbDataReader.Close();
            }
            logger.debug("Ending of ODInsuranceDaoDb2sp.getPolicyNo()");
            return oDInsuranceDto;
        }

        /// <summary>
        /// Returns every main-table row for the account, optionally narrowed to one policy number,
        /// as a typed array; on success, no match gives an empty array rather than null. A blank
        /// policyno drops the policy clause instead of matching empty policy numbers.
        /// </summary>
        public ODInsuranceDto[] getInsuranceInfo(int accountno, string policyno)
        {
            logger.debug("Entering in ODInsuranceDaoDb2sp.getInsuranceInfo()");

            #region Variables Declaration
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            ArrayList insuranceArray = new ArrayList();
            ODInsuranceDto oDInsuranceDto = null;
            Dictionary<string, object> queryParameter = new Dictionary<string, object>();
            queryParameter.Add("accountno", accountno);
            queryParameter.Add("policyno", policyno);
            #endregion

            try
            {
				   dbConnection = getDatabaseConnection();
                   string insSql = "";

                int count = 0;
                // Starts at 1 for the account parameter, and the policy clause adds one, so the
                // array has 1 or 2 slots, matching the placeholders in insSql.
                int countObjectProj = 1;
                insSql = SQL_FETCH_INS_DATA;
                
                if (StringUtil.isNotBlank(policyno))
                {
                    insSql = insSql + " AND POLICY_NBR = @POLICY_NBR";
                    countObjectProj++;
                }

                dbCommand = CreateDBCommand(dbConnection, insSql);
                DbParameter[] parameters = CreateDBParameter(dbCommand, countObjectProj);
                PopulateDBParameter(parameters[count++], "ACCOUNT_NBR", accountno);

                if (StringUtil.isNotBlank(policyno))
                {
                    PopulateDBParameter(parameters[count++], "POLICY_NBR", policyno);
                }

                dbCommand.Parameters.AddRange(parameters);
                dbDataReader = dbCommand.ExecuteReader();

                // Each row read becomes a new DTO; rows arrive in database order, since insSql has
                // no ORDER BY.
                while (dbDataReader.Read())
                {
                    oDInsuranceDto = rsToDto(dbDataReader);
                    insuranceArray.Add(oDInsuranceDto);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODInsuranceDaoDb2sp.getInsuranceInfo()" +
                    "-Data[" + StringUtil.GiveStringOfParas(queryParameter) + "]" + " Exception :" + e.Message, e);
                throw new DaoException("Exception : ODInsuranceDaoDb2sp.getInsuranceInfo(): " + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Cancel();
                if (dbConnection != null) dbConnection.Close();               
                if (dbDataReader != null) dbDataReader.Close();
            }
            // Reached only on success, after the finally block. ToArray(typeof(ODInsuranceDto))
            // builds a typed array from the untyped ArrayList, and the cast holds because only
            // ODInsuranceDto instances were added.
            insuranceArray.TrimToSize();
            logger.debug("Ending of ODInsuranceDaoDb2sp.getInsuranceInfo()");
            return (ODInsuranceDto[])insuranceArray.ToArray(typeof(ODInsuranceDto));

        }

        /// <summary>
        /// Same search as the array overload with an extra optional INS_TYPE filter, but it returns
        /// only the first matching row or null. Clauses and parameters follow the same order,
        /// account then policy then type, and count advances by one slot for each parameter filled.
        /// </summary>
        public ODInsuranceDto getInsuranceInfo(int accountno, string policyno, string insType)
        {
            logger.debug("Entering in ODInsuranceDaoDb2sp.getInsuranceInfo()");

            #region Variables Declaration
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            ODInsuranceDto oDInsuranceDto = null;
			Dictionary<string, object> queryParameter = new Dictionary<string, object>();
            queryParameter.Add("policyno", policyno);
            queryParameter.Add("accountno", accountno);
            queryParameter.Add("insType", insType);
            #endregion

            try
            {

                dbConnection = getDatabaseConnection();

                string insSql = "";

                int count = 0;
                // Example: policyno "P1" with a blank insType gives SQL ending in " AND POLICY_NBR
                // = @POLICY_NBR" and countObjectProj 2; with both filled, the type clause follows
                // and the count is 3.
                int countObjectProj = 1;
                insSql = SQL_FETCH_INS_DATA;
                
                if (StringUtil.isNotBlank(policyno))
                {
                    insSql = insSql + " AND POLICY_NBR = @POLICY_NBR";
                    countObjectProj++;
                }

            
                if (StringUtil.isNotBlank(insType))
                {
                    insSql = insSql + " AND INS_TYPE = @INS_TYPE ";
                    countObjectProj++;
                }

                dbCommand = CreateDBCommand(dbConnection, insSql);
                DbParameter[] parameters = CreateDBParameter(dbCommand,countObjectProj);
                PopulateDBParameter(parameters[count++], "ACCOUNT_NBR", accountno);

                if (StringUtil.isNotBlank(policyno))
                {
                    PopulateDBParameter(parameters[count++], "POLICY_NBR", policyno);
                }
   
                if (StringUtil.isNotBlank(insType))
                {
                    PopulateDBParameter(parameters[count++], "INS_TYPE", insType);
                }

                dbCommand.Parameters.AddRange(parameters);
                dbDataReader = dbCommand.ExecuteReader();

                if (dbDataReader.Read())
                    oDInsuranceDto = rsToDto(dbDataReader);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODInsuranceDaoDb2sp.getInsuranceInfo()" +
                    "-Data[" + StringUtil.GiveStringOfParas(queryParameter) + "]" + " Exception :" + e.Message, e);
                throw new DaoException("Exception : ODInsuranceDaoDb2sp.getInsuranceInfo(): " + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Cancel();
                if (dbConnection != null) dbConnection.Close();               
                if (dbDataReader != null) dbDataReader.Close();
            }
            logger.debug("Ending of ODInsuranceDaoDb2sp.getInsuranceInfo()");
            return oDInsuranceDto;

        }

        /// <summary>
        /// Obtains a new insurance UID by running the PERMIT_INS_UID_SEQUENCE stored procedure and
        /// returning the first column of the first row it yields, converted to int.
        /// </summary>
        public int getInsuranceUId()
        {
            logger.debug("Entering in ODInsuranceDaoDb2sp.getInsuranceUId()");
           #region Variables Declaration
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            int retVal = 1;
            #endregion
            

            try
            {
				   dbConnection = getDatabaseConnection();

                   // The command text is a procedure name, so CommandType must be StoredProcedure;
                   // without it the name would be sent as SQL text. No parameters are sent.
                   dbCommand = dbConnection.CreateCommand();
                   dbCommand.CommandText = PERMIT_INS_UID_SEQUENCE;
                   dbCommand.CommandType = CommandType.StoredProcedure;

                   // Convert.ToInt32 turns a null scalar, which is what ExecuteScalar gives when
                   // there are no rows, into 0, and throws for DBNull or for a value outside the
                   // int range; any such exception is rethrown as DaoException.
                   retVal = Convert.ToInt32(dbCommand.ExecuteScalar());

            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODInsuranceDaoDb2sp.getInsuranceUId():" 
                + e.Message, e);
                throw new DaoException("Exception : ODInsuranceDaoDb2sp.getInsuranceUId():" 
                + e.Message, e);
            }
            finally
            {
            
                if(dbDataReader != null ) dbDataReader.Close();
                if(dbCommand != null ) dbCommand.Cancel();
                if(dbConnection != null ) dbConnection.Close();
               
            }
            logger.debug("Ending of ODInsuranceDaoDb2sp.getInsuranceUId()");
            return retVal;

        }

         /// <summary>
         /// Deletes the main-table rows for the account and insurance type, leaving detail-table
         /// rows for the same account in place; zero matched rows is not an error. Unlike the
         /// search methods, a blank instype is not treated as any type but is bound exactly as
         /// given.
         /// </summary>
         public void deleteRecord(int accountno, string instype)
        {
            logger.debug("Entering in ODInsuranceDaoDb2sp.deleteRecord()");
            
                #region Variables Declaration
                DbConnection dbConnection = null;
                DbCommand dbCommand = null;
                Dictionary<string, object> queryParameter = new Dictionary<string, object>();
                queryParameter.Add("accountno", accountno);
                queryParameter.Add("instype", instype);
                                
                #endregion

                try
                {
                dbConnection = getDatabaseConnection();
                
                dbCommand = CreateDBCommand(dbConnection, SQL_DELETE_INS);
                DbParameter[] parameters = CreateDBParameter(dbCommand, 2);
                PopulateDBParameter(parameters[0], "ACCOUNT_NBR", accountno);
                PopulateDBParameter(parameters[1], "INS_TYPE", instype);

                dbCommand.Parameters.AddRange(parameters);
                dbCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODInsuranceDaoDb2sp.deleteRecord()" +
                    "-Data[" + StringUtil.GiveStringOfParas(queryParameter) + "]" + e.Message, e);
                throw new DaoException("Exception in ODInsuranceDaoDb2sp.deleteRecord():" + e.Message, e);
            }
            finally
            {
					if(dbCommand != null) dbCommand.Cancel();
                if(dbConnection != null) dbConnection.Close();
            }
            logger.debug("Ending of ODInsuranceDaoDb2sp.deleteRecord()");
        }

        /// <summary>
        /// Counts main-table rows that match every supplied filter, giving the total for the paged
        /// getDsDtosForInsuranceInquiry. An accountno of -1 means no account filter, and a blank
        /// policyno, instype or inscompany drops that filter; with none supplied, every row is
        /// counted. Filters and their order must stay aligned with the paged query so that the
        /// count and the pages describe the same rows.
        /// </summary>
        public int getDsDtosForInsuranceCountInquiry(int accountno, string policyno, string instype, string inscompany)
        {
            logger.debug("Entering in ODInsuranceDaoDb2sp.getDsDtosForInsuranceCountInquiry()");
            #region Variables Declaration
            Dictionary<string, object> queryParameter = new Dictionary<string, object>();
            queryParameter.Add("accountno", accountno);
            queryParameter.Add("policyno", policyno);
            queryParameter.Add("instype", instype);            
            queryParameter.Add("inscompany", inscompany);

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dbDataReader = null;
            int retVal = 0;
            string _selectCondition = "";

            // The select is wrapped in a parenthesis that is closed when SQL_INS_SELECT is
            // assembled below.
            string sqlSelectClause = "(SELECT COUNT (*) AS RecordCount ";
            string sqlFromClause = "FROM coo.MCS_PERMIT_INSURANCE A";
            string SQL_INS_SELECT = "";
            #endregion

            try
            {
					dbConnection = getDatabaseConnection();

                // Starts at 0 because every filter here is optional, so with no filters the
                // parameter array is empty.
                int countObjectProj = 0;

                if (accountno != -1)
                {
                    // _selectCondition is passed to ConcateSqlQueryUtil.concateSqlQuery as an
                    // empty string for the first filter added and as a single space for every
                    // later one, so the helper gets different input for the first condition than
                    // for the rest. Every block sets it to a space, whichever filter happens to
                    // come first.
                    sqlFromClause = sqlFromClause + ConcateSqlQueryUtil.concateSqlQuery(_selectCondition, "A.ACCOUNT_NBR = @ACCOUNT_NBR");
                    _selectCondition = " ";
                    countObjectProj++;
                }

                if (StringUtil.isNotBlank(policyno))
                {
                    sqlFromClause = sqlFromClause + ConcateSqlQueryUtil.concateSqlQuery(_selectCondition, "A.POLICY_NBR = @POLICY_NBR");
                    _selectCondition = " ";
                    countObjectProj++;
                }

                if (StringUtil.isNotBlank(instype))
                {
                    sqlFromClause = sqlFromClause + ConcateSqlQueryUtil.concateSqlQuery(_selectCondition, "A.INS_TYPE = @INS_TYPE");
                    _selectCondition = " ";
                    countObjectProj++;
                }

                if (StringUtil.isNotBlank(inscompany))
                {
                    sqlFromClause = sqlFromClause + ConcateSqlQueryUtil.concateSqlQuery(_selectCondition, "A.INS_COMPANY = @INS_COMPANY");
                    _selectCondition = " ";
                    countObjectProj++;
                }

               
                // Example: with only accountno 7 supplied, the text is the select clause, then the
                // FROM clause with the helper's output for the account condition, then the closing
                // parenthesis.
                SQL_INS_SELECT = sqlSelectClause + sqlFromClause + ")";
                dbCommand = CreateDBCommand(dbConnection, SQL_INS_SELECT);

                // Sized to countObjectProj; the fill blocks below repeat the four tests in the
                // same order, so each slot created gets exactly one parameter. Example: accountno
                // 7 and instype "X1" with the other filters blank give 2 slots, filled with
                // ACCOUNT_NBR and then INS_TYPE.
                DbParameter[] parameters = CreateDBParameter(dbCommand,countObjectProj);
                
                int count = 0;

                if (accountno != -1)
                {
                    PopulateDBParameter(parameters[count++], "ACCOUNT_NBR", accountno);
                }

                if (StringUtil.isNotBlank(policyno))
                {
                    PopulateDBParameter(parameters[count++], "POLICY_NBR", policyno);
                }

                if (StringUtil.isNotBlank(instype))
                {
                    PopulateDBParameter(parameters[count++], "INS_TYPE", instype);
                }


                if (StringUtil.isNotBlank(inscompany))
                {
                    PopulateDBParameter(parameters[count++], "INS_COMPANY", inscompany);
                }


                dbCommand.Parameters.AddRange(parameters);
                dbDataReader = dbCommand.ExecuteReader();

                // COUNT(*) yields a single row, so the loop body runs once; a DBNull RecordCount
                // is read as 0.
                while (dbDataReader.Read())
                {
                    retVal = (dbDataReader["RecordCount"] == DBNull.Value) ? 0 : Convert.ToInt32(dbDataReader["RecordCount"]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODInsuranceDaoDb2sp.getDsDtosForInsuranceCountInquiry()" +
                    "-Data[" + StringUtil.GiveStringOfParas(queryParameter) + "]" + " Exception : " + e.Message, e);
                throw new DaoException("Exception : ODInsuranceDaoDb2sp.getDsDtosForInsuranceCountInquiry(): " + e.Message, e);
            }
            finally
            {
                // Only the connection is released here, and only when it is not already closed.
                if (dbConnection != null && dbConnection.State != ConnectionState.Closed) dbConnection.Close();
            }
            logger.debug("Ending of ODInsuranceDaoDb2sp.getDsDtosForInsuranceCountInquiry()");
            return retVal;
        }

        /// <summary>
        /// Returns one page of main-table rows matching the same optional filters as
        /// getDsDtosForInsuranceCountInquiry, as a DataSet whose table holds a Row number plus
        /// ACCOUNT_NBR, INS_TYPE and POLICY_NBR. Rows are numbered with ROW_NUMBER over the chosen
        /// sort and then cut down to the requested Row range. pageindex is 1-based, and pagesize is
        /// the number of rows per page.
        /// </summary>
        public DataSet getDsDtosForInsuranceInquiry(int accountno, string policyno, string instype, string inscompany, string sortexpression, SortDirection direction, int pagesize, int pageindex)
        {
            logger.debug("Entering in ODInsuranceDaoDb2sp.getDsDtosForInsuranceInquiry()");
            #region Variables Declaration
            Dictionary<string, object> queryParameter = new Dictionary<string, object>();
            queryParameter.Add("accountno", accountno);
            queryParameter.Add("policyno", policyno);
            queryParameter.Add("instype", instype);
            queryParameter.Add("inscompany", inscompany);
            queryParameter.Add("sortexpression", sortexpression);
            queryParameter.Add("direction", direction);
            queryParameter.Add("pageindex", pageindex);
            queryParameter.Add("pagesize", pagesize);
            
            DbConnection dbConnection = null;
            // Ascending gives ASC; any other SortDirection value gives DESC.
            DbCommand dbCommand = null;
            DataSet dataSet = new DataSet();
            string _selectCondition = "";

            string _direction = (direction == SortDirection.Ascending)? "ASC" : "DESC";

            // The sort expression names a column and goes straight into the ORDER BY text, so it
            // is limited to letters, digits, underscores and dots; null, an empty string or
            // anything else becomes ACCOUNT_NBR. Example: "INS TYPE" contains a space, so the sort
            // falls back to ACCOUNT_NBR.
            if (sortexpression == null || !Regex.IsMatch(sortexpression, "^[A-Za-z0-9_.]+$"))
            {
                sortexpression = "ACCOUNT_NBR";
            }

            // Names matched against this list by StringUtil.equalsIgnoreCaseOr get the table alias
            // A; any other accepted name, such as "A.INS_COMPANY", is used as given. Example:
            // "POLICY_NBR" becomes "A.POLICY_NBR".
            if (StringUtil.equalsIgnoreCaseOr(sortexpression, new string[]{"ACCOUNT_NBR", "INS_TYPE", "POLICY_NBR"}))
            {
                sortexpression= "A." + sortexpression;
            }

            string SQL_INS_SELECT = "";
            // ROW_NUMBER numbers the filtered rows 1, 2, 3 and so on in sort order under the
            // column name Row. The CTE selects only these three columns, so a page carries no
            // amounts, dates or company.
            string _sqlPart1 = "WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + sortexpression + " " + _direction + ")Row,A.ACCOUNT_NBR,A.INS_TYPE,A.POLICY_NBR";
            string _sqlPart2 = " FROM coo.MCS_PERMIT_INSURANCE A ";
            #endregion

            try
            {
				
					dbConnection = getDatabaseConnection();

                // The adapter is created through DbProviderFactories using the provider name from
                // getProviderName; Fill later runs the select command and loads the page into
                // dataSet.
                DbDataAdapter dbDataAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

                int countObjectProj = 0;
                
                if (accountno != -1)
                {
                    _sqlPart2 = _sqlPart2 + ConcateSqlQueryUtil.concateSqlQuery(_selectCondition, "A.ACCOUNT_NBR = @ACCOUNT_NBR");
                    _selectCondition = " ";
                    countObjectProj++;
                }

                if (StringUtil.isNotBlank(policyno))
                {
                    _sqlPart2 = _sqlPart2 + ConcateSqlQueryUtil.concateSqlQuery(_selectCondition, "A.POLICY_NBR = @POLICY_NBR");
                    _selectCondition = " ";
                    countObjectProj++;
                }

                if (StringUtil.isNotBlank(instype))
                {
                    _sqlPart2 = _sqlPart2 + ConcateSqlQueryUtil.concateSqlQuery(_selectCondition, "A.INS_TYPE = @INS_TYPE");
                    _selectCondition = " ";
                    countObjectProj++;
                }

                if (StringUtil.isNotBlank(inscompany))
                {
                    _sqlPart2 = _sqlPart2 + ConcateSqlQueryUtil.concateSqlQuery(_selectCondition, "A.INS_COMPANY = @INS_COMPANY");
                    _selectCondition = " ";
                    countObjectProj++;
                }

               
                // Closes the CTE's parenthesis; the page select appended next reads from
                // TempEntries.
                SQL_INS_SELECT = _sqlPart1 + _sqlPart2 + ")";
                // Example: pageindex 3 with pagesize 10 keeps Row 21 through 30, and pageindex 1
                // keeps 1 through 10. A pageindex of 0 or less, or a pagesize of 0, yields an
                // empty page rather than an error.
                SQL_INS_SELECT = SQL_INS_SELECT + " SELECT *  FROM TempEntries  WHERE Row between (@PageIndex - 1) * @PageSize + 1 and @PageIndex * @PageSize; ";
                dbCommand = CreateDBCommand(dbConnection, SQL_INS_SELECT);

                // Two more slots for @PageIndex and @PageSize, which are always present and are
                // filled last, after the optional filter parameters.
                countObjectProj = countObjectProj + 2;

                DbParameter[] parameters = CreateDBParameter(dbCommand,countObjectProj);
                
                int count = 0;

                if (accountno != -1)
                {
                    PopulateDBParameter(parameters[count++], "ACCOUNT_NBR", accountno);
                }

                if (StringUtil.isNotBlank(policyno))
                {
                    PopulateDBParameter(parameters[count++], "POLICY_NBR", policyno);
                }

                if (StringUtil.isNotBlank(instype))
                {
                    PopulateDBParameter(parameters[count++], "INS_TYPE", instype);
                }


                if (StringUtil.isNotBlank(inscompany))
                {
                    PopulateDBParameter(parameters[count++], "INS_COMPANY", inscompany);
                }

                // PageIndex and PageSize each appear twice in the range condition but are bound
                // once each, by name.
                PopulateDBParameter(parameters[count++], "PageIndex", pageindex);
                PopulateDBParameter(parameters[count++], "PageSize", pagesize);

                dbCommand.Parameters.AddRange(parameters);
                dbDataAdapter.SelectCommand = dbCommand;
                dbDataAdapter.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODInsuranceDaoDb2sp.getDsDtosForInsuranceInquiry()" +
                    "-Data[" + StringUtil.GiveStringOfParas(queryParameter) + "]" + " : " + e.Message, e);
                throw new DaoException("Exception : ODInsuranceDaoDb2sp.getDsDtosForInsuranceInquiry(): " + e.Message, e);
            }
            finally
            {
                if (dbConnection != null && dbConnection.State != ConnectionState.Closed) dbConnection.Close();
            }
            logger.debug("Ending of ODInsuranceDaoDb2sp.getDsDtosForInsuranceInquiry()");
            return dataSet;
        }

        /// <summary>
        /// Reads one detail-table row by account, permit code, permit year, sequence number and
        /// insurance type, mapping it with rsToDtoOfInsuranceDetail so that the permit fields are
        /// filled; returns null when no row matches.
        /// </summary>
        public ODInsuranceDto getInsuranceDetailDto(int accountNbr,string permitCode,int permitYear,int seqNbr ,string insType)
        {
			logger.debug("Entering in ODInsuranceDaoDb2sp.getInsuranceDetailDto()");

			#region Variables Declaration
			DbConnection dbConnection = null;
			DbCommand dbCommand = null;
			DbDataReader dbDataReader = null;
			ODInsuranceDto insuranceDto = null;
			Dictionary<string, object> queryParameter = new Dictionary<string, object>();
			queryParameter.Add("accountNbr",accountNbr);
			queryParameter.Add("permitCode",permitCode);
			queryParameter.Add("permitYear",permitYear);
			queryParameter.Add("seqNbr",seqNbr);
            queryParameter.Add("insType", insType);
			#endregion

			try
			{
				dbConnection = getDatabaseConnection();

				dbCommand = CreateDBCommand(dbConnection,GET_MCS_PERMIT_INSURANCE_DETAIL_DTO);
				DbParameter[] parameters = CreateDBParameter(dbCommand, 5);
				int cnt = 0;
				PopulateDBParameter(parameters[cnt++], "ACCOUNT_NBR",accountNbr);
				PopulateDBParameter(parameters[cnt++], "PERMIT_CD",permitCode);
				// permitYear is bound as an int here, while the mapper reads PERMIT_CCYY back with
				// getShortValue.
				PopulateDBParameter(parameters[cnt++], "PERMIT_CCYY",permitYear);
				PopulateDBParameter(parameters[cnt++], "SEQ_NBR",seqNbr);
                PopulateDBParameter(parameters[cnt++], "INS_TYPE", insType);

				dbCommand.Parameters.AddRange(parameters);
				dbDataReader = dbCommand.ExecuteReader();
				// Only the first row is mapped; any further rows are ignored.
				if(dbDataReader.Read())
				{
				   insuranceDto = rsToDtoOfInsuranceDetail(dbDataReader);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in ODInsuranceDaoDb2sp.getInsuranceDetailDto()" +
					"-Data[" + StringUtil.GiveStringOfParas(queryParameter) + "]" + " Exception :" + e.Message, e);
				throw new DaoException("Exception in ODInsuranceDaoDb2sp.getInsuranceDetailDto(): " + e.Message, e);
			}
			finally
			{
				if (dbCommand != null) dbCommand.Cancel();
				if (dbConnection != null) dbConnection.Close();               
				if (dbDataReader != null) dbDataReader.Close();
			}
			logger.debug("Ending of ODInsuranceDaoDb2sp.getInsuranceDetailDto()");
			return insuranceDto;
        }

		/// <summary>
		/// Detail-table counterpart of rsToDto: maps the current row including PERMIT_CD,
		/// PERMIT_CCYY and SEQ_NBR, so it needs every column listed in
		/// GET_MCS_PERMIT_INSURANCE_DETAIL_DTO. The caller must already have advanced the reader
		/// with Read(); it returns null only for a null reader. INS_UID is not read.
		/// </summary>
		public ODInsuranceDto rsToDtoOfInsuranceDetail(DbDataReader rs)
        {
            ODInsuranceDto odins = null;
            if (rs != null)
            {
                odins = new ODInsuranceDto();
    
                odins.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
                odins.setPermitCd(getStringValue(rs, "PERMIT_CD"));
                odins.setPermitCcyy(getShortValue(rs, "PERMIT_CCYY"));
                odins.setSeqNbr(getIntValue(rs, "SEQ_NBR"));
                odins.setInsType(getStringValue(rs, "INS_TYPE"));
                odins.setInsM(getDecimalValue(rs, "INS_M"));
                odins.setInsCompany(getStringValue(rs, "INS_COMPANY"));
                odins.setAgentTelNo(getStringValue(rs, "AGENT_TEL_NO"));
                odins.setCertificateM(getDecimalValue(rs, "CERTIFICATE_M"));
                odins.setPremiumM(getDecimalValue(rs, "PREMIUM_M"));
                odins.setInsEffDate(getDateTimeValue(rs, "INS_EFF_DT"));
                odins.setInsExpDate(getDateTimeValue(rs, "INS_EXP_DT"));
                odins.setPolicyNo(getStringValue(rs, "POLICY_NBR"));
                odins.setInsDueDate(getDateTimeValue(rs, "INS_DUE_DT"));
                odins.setComment(getStringValue(rs, "MCS_COMMENT"));
                odins.setCreateTs(getDateTimeValue(rs, "CREATE_TS"));
                odins.setCreateUserId(getStringValue(rs, "CREATE_USERID"));
                odins.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                odins.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
            }
            return odins;
        }

		/// <summary>
		/// Removes the detail rows that match all five values. Every value, insType included, is
		/// always bound, so none of them acts as a wildcard, and zero matched rows is not an error.
		/// The main-table row for the account is left untouched.
		/// </summary>
		public void deleteInsuranceDetailDto(int accountNbr,string permitCode,int permitYear,int seqNbr, string insType)
		{
			logger.debug("Entering in ODInsuranceDaoDb2sp.deleteInsuranceDetailDto()");

			#region Variables Declaration
			DbConnection dbConnection = null;
			DbCommand dbCommand = null;
			Dictionary<string, object> queryParameter = new Dictionary<string, object>();
			queryParameter.Add("accountNbr",accountNbr);
			queryParameter.Add("permitCode",permitCode);
			queryParameter.Add("permitYear",permitYear);
			queryParameter.Add("seqNbr",seqNbr);
            queryParameter.Add("insType", insType);
            #endregion

			try
			{
				dbConnection = getDatabaseConnection();
				dbCommand = CreateDBCommand(dbConnection, DELETE_MCS_PERMIT_INSURANCE_DETAIL_DTO);
				DbParameter[] parameters = CreateDBParameter(dbCommand, 5);
				int index = 0;
				PopulateDBParameter(parameters[index++], "ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(parameters[index++], "PERMIT_CD", permitCode);
				PopulateDBParameter(parameters[index++], "PERMIT_CCYY", permitYear);
				PopulateDBParameter(parameters[index++], "SEQ_NBR", seqNbr);
                PopulateDBParameter(parameters[index++], "INS_TYPE", insType);
				dbCommand.Parameters.AddRange(parameters);
				dbCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in ODInsuranceDaoDb2sp.deleteInsuranceDetailDto()" +
					"-Data[" + StringUtil.GiveStringOfParas(queryParameter) + "]" + e.Message, e);
				throw new DaoException("Exception in ODInsuranceDaoDb2sp.deleteInsuranceDetailDto():" + e.Message, e);
			}
			finally
			{
				if(dbCommand != null) dbCommand.Cancel();
				if(dbConnection != null) dbConnection.Close();
			}
			logger.debug("Ending of ODInsuranceDaoDb2sp.deleteInsuranceDetailDto()");
        }

        #endregion
    
    }
}
