/*
 * Reads and writes MCS_PERMIT_DEF_FEE rows, each identified by BASE_JUR, FEE_TYPE, PERMIT_CD and
 * PERMIT_SEQ_NBR, and lists the fee rows that apply to a permit code on a given date. Each public
 * method opens its own connection through BasicDaoSql helpers, binds values by parameter name,
 * runs one statement and closes the connection in finally, so calls share no state and need no set
 * order. The DTO is reached through get and set methods, and rsToDto builds one from each row the
 * reader is on. A DbException is logged at Fatal level and rethrown as Exception with the original
 * as InnerException.
 */
using log4net;
using OdFeeDllProject.dto;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace OdFeeDllProject.dao.sql
{
    public class FeesPermitDefFeeDaoSql : BasicDaoSql, FeesPermitDefFeeDao
    {
        private static ILog logger = LogManager.GetLogger(typeof(FeesPermitDefFeeDaoSql));

        /// <summary>
        /// Twelve columns and twelve placeholders pair up by position within the statement, and the
        /// @ names must match those bound in insertFeesPermitDefFeeDto.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_DEF_FEE =
            @"Insert into " + SCHEMA + @".MCS_PERMIT_DEF_FEE
            (ADM_FEE,
             BASE_JUR,
             DEF_FEE_EFF_DT,
             DEF_FEE_EXP_DT,
             FEE_CAL_LOGIC,
             FEE_TYPE,
             FORMULA_FEE,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             PERMIT_CD,
             PERMIT_SEQ_NBR,
             OFFICE_ID)
            values
            (@ADM_FEE,
             @BASE_JUR,
             @DEF_FEE_EFF_DT,
             @DEF_FEE_EXP_DT,
             @FEE_CAL_LOGIC,
             @FEE_TYPE,
             @FORMULA_FEE,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @PERMIT_CD,
             @PERMIT_SEQ_NBR,
             @OFFICE_ID)";

        /// <summary>
        /// Matches one row on the full four-part key, and getFeesPermitDefFeeDto maps only the
        /// first row returned.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_DEF_FEE =
            @"Select * from " + SCHEMA + @".MCS_PERMIT_DEF_FEE
            where BASE_JUR = @BASE_JUR
              and FEE_TYPE = @FEE_TYPE
              and PERMIT_CD = @PERMIT_CD
              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

        /// <summary>
        /// The four key columns appear only in WHERE, so an update can change a row's amounts,
        /// dates, calculation logic or office but never its key. A DTO whose key matches no row
        /// changes nothing and raises no error.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_DEF_FEE =
            @"Update " + SCHEMA + @".MCS_PERMIT_DEF_FEE
            set ADM_FEE = @ADM_FEE,
                DEF_FEE_EFF_DT = @DEF_FEE_EFF_DT,
                DEF_FEE_EXP_DT = @DEF_FEE_EXP_DT,
                FEE_CAL_LOGIC = @FEE_CAL_LOGIC,
                FORMULA_FEE = @FORMULA_FEE,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID
            where BASE_JUR = @BASE_JUR
              and FEE_TYPE = @FEE_TYPE
              and PERMIT_CD = @PERMIT_CD
              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR
";

        private static string SQL_GET_MCS_PERMIT_DEF_FEES =
            "WITH MYTABLE\r\n     AS (SELECT PT1.*\r\n         FROM   " + SCHEMA + @".MCS_PERMIT_DEF_FEE PT1,
                " + SCHEMA + @".CD_PERMIT_TYPE PT2
         WHERE  PT1.PERMIT_CD = PT2.PERMIT_CD
                AND PT1.PERMIT_SEQ_NBR = PT2.PERMIT_SEQ_NBR
                AND PT1.BASE_JUR = PT2.BASE_JUR
                AND PT1.BASE_JUR = @BASE_JUR
                AND PT1.PERMIT_CD = @PERMIT_CD
                AND ( PT1.DEF_FEE_EFF_DT IS NULL
                       OR DEF_FEE_EFF_DT <= @CURRENT_DATE )
                AND ( PT1.DEF_FEE_EXP_DT IS NULL
                       OR PT1.DEF_FEE_EXP_DT >= @CURRENT_DATE )
                AND PT1.PERMIT_SEQ_NBR IN (SELECT PT3.PERMIT_SEQ_NBR
                                           FROM   " + SCHEMA + @".CD_PERMIT_TYPE PT3
                                           WHERE  PT3.BASE_JUR = PT2.BASE_JUR
                                                  AND PT3.PERMIT_CD = PT2.PERMIT_CD
                                                  AND PT3.TRANS_STAT_IND = 'C'
                                                  AND ( PT3.PERMIT_EFF_DT IS NULL
                                                         OR PT3.PERMIT_EFF_DT <= @CURRENT_DATE ))
                AND PT2.PERMIT_STAT_IND = 'A'
                AND ( PT2.PERMIT_EXP_DT IS NULL
                       OR PERMIT_EXP_DT >= @CURRENT_DATE ))
                SELECT *
                FROM   MYTABLE A
                WHERE  A.PERMIT_SEQ_NBR = (SELECT Max(PERMIT_SEQ_NBR)
                                            FROM   MYTABLE B
                                            WHERE  B.FEE_TYPE = A.FEE_TYPE) AND EXISTS(SELECT * FROM coo.MCS_PERMIT_DEF_FEE C WHERE C.FEE_TYPE = A.FEE_TYPE and C.PERMIT_CD= A.PERMIT_CD AND C.PERMIT_SEQ_NBR = 
                                            (SELECT MAX(D.PERMIT_SEQ_NBR) FROM coo."+ "CD_PERMIT_TYPE D where D.BASE_JUR=@BASE_JUR and D.PERMIT_CD=@PERMIT_CD and D.TRANS_STAT_IND='C')) ";

        /// <summary>
        /// Inserts into database for the provided DTO
        /// the DTO needs to consists of data to be
        /// inserted into the table
        /// </summary>
        /// <param name="feesPermitDefFeeDto">
        /// DTO consists of data to be inserted
        /// </param>
        public void insertFeesPermitDefFeeDto(FeesPermitDefFeeDto feesPermitDefFeeDto)
        {
            logger.Debug("Entering FeesPermitDefFeeDaoSql.insertFeesPermitDefFeeDto()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            // A null DTO fails with NullReferenceException while the values are bound, which is
            // not a DbException and so is not wrapped, although the finally block still closes the
            // connection.
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_INSERT_MCS_PERMIT_DEF_FEE);
                // The count of twelve must match the PopulateDBParameter calls below, which
                // param++ fills in order, so adding a column means changing the SQL, this count
                // and the bindings together.
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 12);
                int param = 0;
                // getAdminFee feeds ADM_FEE and getOffice_id feeds OFFICE_ID, and every other
                // getter shares its column's name.
                PopulateDBParameter(dbParams[param++], "ADM_FEE", feesPermitDefFeeDto.getAdminFee());
                PopulateDBParameter(dbParams[param++], "BASE_JUR", feesPermitDefFeeDto.getBaseJur());
                PopulateDBParameter(dbParams[param++], "DEF_FEE_EFF_DT", feesPermitDefFeeDto.getDefFeeEffDt());
                PopulateDBParameter(dbParams[param++], "DEF_FEE_EXP_DT", feesPermitDefFeeDto.getDefFeeExpDt());
                PopulateDBParameter(dbParams[param++], "FEE_CAL_LOGIC", feesPermitDefFeeDto.getFeeCalLogic());
                PopulateDBParameter(dbParams[param++], "FEE_TYPE", feesPermitDefFeeDto.getFeeType());
                PopulateDBParameter(dbParams[param++], "FORMULA_FEE", feesPermitDefFeeDto.getFormulaFee());
                PopulateDBParameter(dbParams[param++], "LAST_UPD_TS", feesPermitDefFeeDto.getLastUpdTs());
                PopulateDBParameter(dbParams[param++], "LAST_UPD_USERID", feesPermitDefFeeDto.getLastUpdUserid());
                PopulateDBParameter(dbParams[param++], "PERMIT_CD", feesPermitDefFeeDto.getPermitCd());
                PopulateDBParameter(dbParams[param++], "PERMIT_SEQ_NBR", feesPermitDefFeeDto.getPermitSeqNbr());
                PopulateDBParameter(dbParams[param++], "OFFICE_ID", feesPermitDefFeeDto.getOffice_id());
                dbCommand.Parameters.AddRange(dbParams);

                dbCommand.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.Fatal("Exception in FeesPermitDefFeeDaoSql.insertFeesPermitDefFeeDto():" + e);
                throw new Exception("Exception in FeesPermitDefFeeDaoSql.insertFeesPermitDefFeeDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover a failure inside getDatabaseConnection or CreateDBCommand,
                // which happens before the variable is assigned.
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.Debug("Exiting FeesPermitDefFeeDaoSql.insertFeesPermitDefFeeDto()");
        }

        /// <summary>
        /// gets details for the provided baseJur,feeType,permitCd,permitSeqNbr
        /// </summary>
        /// <param name="baseJur"></param>
        /// <param name="feeType"></param>
        /// <param name="permitCd"></param>
        /// <param name="permitSeqNbr"></param>
        /// <returns>
        /// DTO consists of data for the provided parameter values if it exists
        /// else return null
        /// </returns>
        public FeesPermitDefFeeDto getFeesPermitDefFeeDto(String baseJur, String feeType, String permitCd, int permitSeqNbr)
        {
            logger.Debug("Entering FeesPermitDefFeeDaoSql.getFeesPermitDefFeeDto()");

            FeesPermitDefFeeDto mcsPermitDefFeeDto = null;

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dr = null;
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_MCS_PERMIT_DEF_FEE);
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 4);
                int param = 0;
                PopulateDBParameter(dbParams[param++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParams[param++], "FEE_TYPE", feeType);
                PopulateDBParameter(dbParams[param++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParams[param++], "PERMIT_SEQ_NBR", permitSeqNbr);
                dbCommand.Parameters.AddRange(dbParams);

                // The reader stays open until rsToDto has copied the row, and it is closed only in
                // the finally block.
                dr = dbCommand.ExecuteReader();
                if (dr.Read())
                {
                    mcsPermitDefFeeDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.Fatal("Exception in FeesPermitDefFeeDaoSql.getFeesPermitDefFeeDto():" + e);
                throw new Exception("Exception in FeesPermitDefFeeDaoSql.getFeesPermitDefFeeDto():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dr != null) dr.Close();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.Debug("Exiting FeesPermitDefFeeDaoSql.getFeesPermitDefFeeDto()");

            return mcsPermitDefFeeDto;
        }

        /// <summary>
        /// gets List of DTO's with baseJur,permitCd,currentDt
        /// </summary>
        /// <param name="baseJur"></param>
        /// <param name="permitCd"></param>
        /// <param name="currentDt"></param>
        /// <param name="permitDefSeqNbr"></param>
        /// <returns></returns>
        public List<FeesPermitDefFeeDto> getFeesPermitDefFeeDtos(String baseJur, String permitCd, DateTime currentDt, int permitDefSeqNbr)
        {
            logger.Debug("Entering FeesPermitDefFeeDaoSql.getFeesPermitDefFeeDtos()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dr = null;
            // The list is created before the try, so a query with no matching rows returns an
            // empty list, not null.
            List<FeesPermitDefFeeDto> mcsPermitDefFeeDtos = new List<FeesPermitDefFeeDto>();
            try
            {
                dbConnection = getDatabaseConnection();
                // For example, if fee type X has current rows at sequences 1 and 2, only the
                // sequence-2 row is kept. If the newest 'C' version is 3 but not yet in effect, X
                // is still returned from sequence 2 only when a row for X exists at sequence 3,
                // and is dropped otherwise.
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_MCS_PERMIT_DEF_FEES);
                // Only three parameters are bound, although the SQL uses @CURRENT_DATE four times
                // and @BASE_JUR and @PERMIT_CD twice each, so one named parameter serves every use
                // of its name.
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 3);
                int param = 0;
                PopulateDBParameter(dbParams[param++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParams[param++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParams[param++], "CURRENT_DATE", currentDt);
                dbCommand.Parameters.AddRange(dbParams);

                dr = dbCommand.ExecuteReader();
                // Each row that passes the per-fee-type filter becomes one DTO, in the order the
                // database returns them, and with no ORDER BY in the SQL that order is not fixed.
                while (dr.Read())
                {
                    mcsPermitDefFeeDtos.Add(rsToDto(dr));
                }
            }
            catch (DbException e)
            {
                logger.Fatal("Exception in FeesPermitDefFeeDaoSql.getFeesPermitDefFeeDtos():" + e);
                throw new Exception("Exception in FeesPermitDefFeeDaoSql.getFeesPermitDefFeeDtos():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dr != null) dr.Close();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.Debug("Exiting FeesPermitDefFeeDaoSql.getFeesPermitDefFeeDtos()");

            return mcsPermitDefFeeDtos;
        }

        /// <summary>
        /// update the values of the provided DTO
        /// </summary>
        /// <param name="mcsPermitDefFeeDto">
        /// DTO consists of data to be updated
        /// </param>
        public void updateFeesPermitDefFeeDto(FeesPermitDefFeeDto mcsPermitDefFeeDto)
        {
            logger.Debug("Entering FeesPermitDefFeeDaoSql.updateFeesPermitDefFeeDto()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_UPDATE_MCS_PERMIT_DEF_FEE);
                // Twelve values are bound, four of them used only in the WHERE clause, and their
                // order here differs from the SQL text, so each name must match its @ placeholder
                // exactly.
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 12);
                int param = 0;
                PopulateDBParameter(dbParams[param++], "ADM_FEE", mcsPermitDefFeeDto.getAdminFee());
                PopulateDBParameter(dbParams[param++], "DEF_FEE_EFF_DT", mcsPermitDefFeeDto.getDefFeeEffDt());
                PopulateDBParameter(dbParams[param++], "DEF_FEE_EXP_DT", mcsPermitDefFeeDto.getDefFeeExpDt());
                PopulateDBParameter(dbParams[param++], "FEE_CAL_LOGIC", mcsPermitDefFeeDto.getFeeCalLogic());
                PopulateDBParameter(dbParams[param++], "FORMULA_FEE", mcsPermitDefFeeDto.getFormulaFee());
                PopulateDBParameter(dbParams[param++], "LAST_UPD_TS", mcsPermitDefFeeDto.getLastUpdTs());
                PopulateDBParameter(dbParams[param++], "LAST_UPD_USERID", mcsPermitDefFeeDto.getLastUpdUserid());
                PopulateDBParameter(dbParams[param++], "BASE_JUR", mcsPermitDefFeeDto.getBaseJur());
                PopulateDBParameter(dbParams[param++], "FEE_TYPE", mcsPermitDefFeeDto.getFeeType());
                PopulateDBParameter(dbParams[param++], "PERMIT_CD", mcsPermitDefFeeDto.getPermitCd());
                PopulateDBParameter(dbParams[param++], "PERMIT_SEQ_NBR", mcsPermitDefFeeDto.getPermitSeqNbr());
                PopulateDBParameter(dbParams[param++], "OFFICE_ID", mcsPermitDefFeeDto.getOffice_id());
                dbCommand.Parameters.AddRange(dbParams);

                dbCommand.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.Fatal("Exception in FeesPermitDefFeeDaoSql.updateFeesPermitDefFeeDto():" + e);
                throw new Exception("Exception in FeesPermitDefFeeDaoSql.updateFeesPermitDefFeeDto():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.Debug("Exiting FeesPermitDefFeeDaoSql.updateFeesPermitDefFeeDto()");
        }

        /// <summary>
        /// Copies the current row by column name, using the decimal helper for ADM_FEE and
        /// FORMULA_FEE, the DateTime helper for the three date columns and the int helper for
        /// PERMIT_SEQ_NBR. A null reader gives null.
        /// </summary>
        private FeesPermitDefFeeDto rsToDto(DbDataReader dr)
        {
            FeesPermitDefFeeDto mcsPermitDefFeeDto = null;

            if (dr != null)
            {
                mcsPermitDefFeeDto = new FeesPermitDefFeeDto();
                mcsPermitDefFeeDto.setAdminFee(getDecimalValue(dr, "ADM_FEE"));
                mcsPermitDefFeeDto.setBaseJur(getStringValue(dr, "BASE_JUR"));
                mcsPermitDefFeeDto.setDefFeeEffDt(getDateTimeValue(dr, "DEF_FEE_EFF_DT"));
                mcsPermitDefFeeDto.setDefFeeExpDt(getDateTimeValue(dr, "DEF_FEE_EXP_DT"));
                mcsPermitDefFeeDto.setFeeCalLogic(getStringValue(dr, "FEE_CAL_LOGIC"));
                mcsPermitDefFeeDto.setFeeType(getStringValue(dr, "FEE_TYPE"));
                mcsPermitDefFeeDto.setFormulaFee(getDecimalValue(dr, "FORMULA_FEE"));
                mcsPermitDefFeeDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsPermitDefFeeDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                mcsPermitDefFeeDto.setPermitCd(getStringValue(dr, "PERMIT_CD"));
                // PERMIT_SEQ_NBR is the value the list query ranks on for each fee type, so it
                // tells a caller which permit version a fee row came from.
                mcsPermitDefFeeDto.setPermitSeqNbr(getIntValue(dr, "PERMIT_SEQ_NBR"));
                mcsPermitDefFeeDto.setOffice_id(getStringValue(dr, "OFFICE_ID"));
            }
            return mcsPermitDefFeeDto;
        }
    }
}
