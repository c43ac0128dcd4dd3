/*
 * Reads and inserts rows of the coo.CD_PERMIT_DEF_TXT table through the connection, command and
 * parameter helpers inherited from BasicDaoSql. Each public method opens its own connection with
 * getDatabaseConnection, builds a command from one of the static SQL strings, binds its values as
 * named parameters, and closes the connection in a finally block. The two list queries turn every
 * row into a CdPermitDefTextDto through rsToDto, and getMaxPermitDefTextSeqNbr reads a single
 * aggregate value. Caught exceptions are logged at fatal level with the input values and rethrown
 * as DaoException. The only shared state is the static logger and the static SQL strings, so calls
 * need no particular order.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Collections.Generic;
using PermitGenUtil.Util;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    public class CdPermitDefTextDaoDb2sp : BasicDaoSql,CdPermitDefTextDao
    {
        /// <summary>
        /// One logger shared by every instance; each public method writes a debug line on entry and
        /// on normal exit, and a fatal line before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CdPermitDefTextDaoDb2sp));

        /// <summary>
        /// The placeholder names here must match the names bound in insertCdPermitDefText, which
        /// supplies all ten columns, including LAST_UPD_TS, from the dto rather than letting the
        /// database set them.
        /// </summary>
        private static string INSERT_CD_PERMIT_DEF_TXT = @"INSERT INTO coo.CD_PERMIT_DEF_TXT
                (BASE_JUR,
                 PERMIT_CD,
                 PERMIT_SEQ_NBR,
                 PROP_ID,
                 DEF_SEQ_NBR,
                 DEF_TXT_VAL,
                 LAST_UPD_TS,
                 LAST_UPD_USERID,
                 SPL_CONDITION,OFFICE_ID)
                VALUES
                (@BASE_JUR,
                 @PERMIT_CD,
                 @PERMIT_SEQ_NBR,
                 @PROP_ID,
                 @DEF_SEQ_NBR,
                 @DEF_TXT_VAL,
                 @LAST_UPD_TS,
                 @LAST_UPD_USERID,
                 @SPL_CONDITION,@OFFICE_ID)";

        /// <summary>
        /// MAX returns one row even when nothing matches, with SEQ_NBR set to NULL;
        /// getMaxPermitDefTextSeqNbr turns that NULL into -1.
        /// </summary>
        private static string GET_MAX_DEF_SEQ_NBR = @"SELECT MAX(DEF_SEQ_NBR) AS SEQ_NBR FROM CD_PERMIT_DEF_TXT 
                  WHERE BASE_JUR = @BASE_JUR AND
                        PERMIT_CD = @PERMIT_CD AND
                        PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR AND
                        PROP_ID = @PROP_ID";

        /// <summary>
        /// Filters on jurisdiction, permit code and permit sequence but not on PROP_ID, so rows for
        /// every property of that permit version come back; with no ORDER BY the row order is
        /// whatever the database returns.
        /// </summary>
        private static string GET_CD_PERMIT_DEF_TXT = @"SELECT BASE_JUR,
                         PERMIT_CD,
                         PERMIT_SEQ_NBR,
                         PROP_ID,
                         DEF_SEQ_NBR,
                         DEF_TXT_VAL,
                         LAST_UPD_TS,
                         LAST_UPD_USERID, 
                         SPL_CONDITION,OFFICE_ID
                  FROM coo.CD_PERMIT_DEF_TXT
                  WHERE BASE_JUR = @BASE_JUR AND
                        PERMIT_CD = @PERMIT_CD AND
                        PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";



        /// <summary>
        /// getPermitSPConditionDtoList.
        /// </summary>
        /// <param name="baseJuris"></param>
        /// <param name="permitCode"></param>
        /// <param name="permitSeqNbr"></param>
        public List<CdPermitDefTextDto> getPermitSPConditionDtoList(String baseJuris, String permitCode, int permitSeqNbr)
        {
            logger.debug("Entering in CdPermitDefTextDaoDb2sp.getPermitSPConditionDtoList()");

            // Stays empty and is still returned when no rows match.
            List<CdPermitDefTextDto> list = new List<CdPermitDefTextDto>();

            DbConnection conn = null;
            DbCommand cmd = null;

            DbDataReader dr = null;

            // Used only to print the inputs in the fatal log entry if the query fails.
            Dictionary<string, object> fieldValues = new Dictionary<string, object>();
            fieldValues.Add("baseJuris", baseJuris);
            fieldValues.Add("permitCode", permitCode);
            fieldValues.Add("permitSeqNbr", permitSeqNbr);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, GET_CD_PERMIT_DEF_TXT);

                // Three slots, one for each placeholder in GET_CD_PERMIT_DEF_TXT.
                DbParameter[] dbParams = CreateDBParameter(cmd, 3);
                PopulateDBParameter(dbParams[0], "BASE_JUR", baseJuris); ;
                PopulateDBParameter(dbParams[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(dbParams[2], "PERMIT_SEQ_NBR", permitSeqNbr);

                cmd.Parameters.AddRange(dbParams);

                dr = cmd.ExecuteReader();

                // rsToDto receives a live reader here, so it never adds a null entry to the list.
                while (dr.Read())
                {
                    list.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdPermitDefTextDaoDb2sp.getPermitSPConditionDtoList()-Data[" + StringUtil.GiveStringOfParas(fieldValues) + "] " + e.Message, e);

                // Any exception, including one thrown while mapping a row, reaches the caller as a
                // DaoException that wraps the original.
                throw new DaoException("Exception in CdPermitDefTextDaoDb2sp.getPermitSPConditionDtoList()" + e.Message, e);
            }
            finally
            {
                // The reader is closed before its connection.
                if (dr != null) dr.Close();

                if (conn != null) conn.Close();
            }

            logger.debug("Ending of CdPermitDefTextDaoDb2sp.getPermitSPConditionDtoList()");

            return list;
        }

        /// <summary>
        /// insertCdPermitDefText.
        /// </summary>
        /// <param name="cdPermitDefTextDto"></param>
        public void insertCdPermitDefText(CdPermitDefTextDto cdPermitDefTextDto)
        {
            logger.debug("Entering in CdPermitDefTextDaoDb2sp.insertCdPermitDefText()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, INSERT_CD_PERMIT_DEF_TXT);

                // The count passed here must equal the number of populate calls below; loopCntr
                // moves one slot per call, so adding a column means raising this count and adding
                // a call.
                DbParameter[] dbParams = CreateDBParameter(cmd, 10);
                int loopCntr = 0;
                PopulateDBParameter(dbParams[loopCntr++], "BASE_JUR", cdPermitDefTextDto.getBaseJur());
                PopulateDBParameter(dbParams[loopCntr++], "PERMIT_CD", cdPermitDefTextDto.getPermitCd());
                PopulateDBParameter(dbParams[loopCntr++], "PERMIT_SEQ_NBR", cdPermitDefTextDto.getPermitSeqNbr());
                PopulateDBParameter(dbParams[loopCntr++], "PROP_ID", cdPermitDefTextDto.getPropertyId());
                PopulateDBParameter(dbParams[loopCntr++], "DEF_SEQ_NBR", cdPermitDefTextDto.getDefinitionSeqNbr());
                PopulateDBParameter(dbParams[loopCntr++], "DEF_TXT_VAL", cdPermitDefTextDto.getDefTextValue());
                PopulateDBParameter(dbParams[loopCntr++], "LAST_UPD_TS", cdPermitDefTextDto.getLastUpdTs());
                // The user id is upper-cased as it is bound, unlike the other string values.
                PopulateDBParameterToUpper(dbParams[loopCntr++], "LAST_UPD_USERID", cdPermitDefTextDto.getLastUpdUserid());
                PopulateDBParameter(dbParams[loopCntr++], "SPL_CONDITION", cdPermitDefTextDto.getSplCondition());
                PopulateDBParameter(dbParams[loopCntr++], "OFFICE_ID", cdPermitDefTextDto.getOffice_id());


                cmd.Parameters.AddRange(dbParams);

                // The affected row count is not checked.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is caught; any other exception, such as the one a null dto
                // raises at the first getter, leaves the method without the fatal log or the
                // DaoException wrapper, though the finally block still closes the connection.
                logger.fatal("Exception in CdPermitDefTextDaoDb2sp.insertCdPermitDefText()-Data[" + StringUtil.InvokeMethods(cdPermitDefTextDto) + "]" + e.Message, e);

                throw new DaoException("Exception in CdPermitDefTextDaoDb2sp.insertCdPermitDefText():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the connection is closed.
                if (cmd != null) cmd.Dispose();

                if (conn != null) conn.Close();
            }

            logger.debug("Ending of CdPermitDefTextDaoDb2sp.insertCdPermitDefText()");
        }

        /// <summary>
        /// rsToDto method
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private CdPermitDefTextDto rsToDto(DbDataReader dr)
        {
            // Stays null only when the reader itself is null; otherwise a new dto is filled from
            // the current row.
            CdPermitDefTextDto cdPermitDefTextDto = null;

            if (dr != null)
            {
                cdPermitDefTextDto = new CdPermitDefTextDto();

                // These column names must appear in the SELECT list of both queries that use this
                // mapper, since each value is read by name.
                cdPermitDefTextDto.setBaseJur(getStringValue(dr, "BASE_JUR"));
                cdPermitDefTextDto.setPermitCd(getStringValue(dr, "PERMIT_CD"));
                cdPermitDefTextDto.setPermitSeqNbr(getIntValue(dr, "PERMIT_SEQ_NBR"));
                cdPermitDefTextDto.setPropertyId(getIntValue(dr, "PROP_ID"));
                cdPermitDefTextDto.setDefinitionSeqNbr(getIntValue(dr, "DEF_SEQ_NBR"));
                cdPermitDefTextDto.setDefTextValue(getStringValue(dr, "DEF_TXT_VAL"));
                cdPermitDefTextDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                cdPermitDefTextDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                cdPermitDefTextDto.setSplCondition(getStringValue(dr, "SPL_CONDITION"));
                cdPermitDefTextDto.setOffice_id(getStringValue(dr, "OFFICE_ID"));
            }

            return cdPermitDefTextDto;
        }

        /// <summary>
        /// The correlated subquery keeps only text rows whose PERMIT_SEQ_NBR is the highest one in
        /// coo.CD_PERMIT_DEF for the same jurisdiction and permit code; for example, if that table
        /// holds sequences 1, 2 and 3 for a permit code, only its text rows with sequence 3 are
        /// returned, and a permit code with no CD_PERMIT_DEF row gets NULL from MAX and so returns
        /// no rows.
        /// </summary>
        private static string GET_ALL_SP_CONDITIONS = @"SELECT PDT.BASE_JUR,
                         PDT.PERMIT_CD,
                         PDT.PERMIT_SEQ_NBR,
                         PDT.PROP_ID,
                         PDT.DEF_SEQ_NBR,
                         PDT.DEF_TXT_VAL,
                         PDT.LAST_UPD_TS,
                         PDT.LAST_UPD_USERID,
                         PDT.SPL_CONDITION,OFFICE_ID
                  FROM coo.CD_PERMIT_DEF_TXT PDT
                  WHERE PDT.BASE_JUR = @BASE_JUR AND
                        PDT.PERMIT_SEQ_NBR = (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_DEF
                                              WHERE BASE_JUR  = PDT.BASE_JUR AND
                                              PERMIT_CD = PDT.PERMIT_CD
                                             )";

        /// <summary>
        /// Gets Cd Permit Def Text dto list
        /// </summary>
        /// <param name="baseJuris"></param>
        /// <returns></returns>
        public List<CdPermitDefTextDto> getAllPermitSPConditions(string baseJuris)
        {
            logger.debug("Entering in CdPermitDefTextDaoDb2sp.getAllPermitSPConditions()");

            // Covers every permit code in the jurisdiction at once, each at its latest sequence,
            // and is empty when none qualify.
            List<CdPermitDefTextDto> list = new List<CdPermitDefTextDto>();

            DbConnection conn = null;
            DbCommand cmd = null;

            DbDataReader dr = null;

            Dictionary<string, object> fieldValues = new Dictionary<string, object>();
            fieldValues.Add("baseJuris", baseJuris);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, GET_ALL_SP_CONDITIONS);

                // A single slot for the one placeholder in GET_ALL_SP_CONDITIONS.
                DbParameter[] dbParams = CreateDBParameter(cmd, 1);
                PopulateDBParameter(dbParams[0], "BASE_JUR", baseJuris);

                cmd.Parameters.AddRange(dbParams);

                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    list.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                // Logs the jurisdiction along with the error message before wrapping the
                // exception.
                logger.fatal("Exception in CdPermitDefTextDaoDb2sp.getAllPermitSPConditions()-Data[" + StringUtil.GiveStringOfParas(fieldValues) + "] " + e.Message, e);

                throw new DaoException("Exception in CdPermitDefTextDaoDb2sp.getAllPermitSPConditions()" + e.Message, e);
            }
            finally
            {
                if (dr != null) dr.Close();

                if (conn != null) conn.Close();
            }

            logger.debug("Ending of CdPermitDefTextDaoDb2sp.getAllPermitSPConditions()");

            return list;
        }//End of getAllPermitSPConditions

        /// <summary>
        /// Gets Max Permit Def Text Seq Nbr
        /// </summary>
        /// <param name="baseJuris"></param>
        /// <param name="permitCode"></param>
        /// <param name="permitSeqNbr"></param>
        /// <param name="propertyId"></param>
        /// <returns></returns>
        public int getMaxPermitDefTextSeqNbr(string baseJuris, string permitCode, int permitSeqNbr, int propertyId)
        {
            logger.debug("Entering in CdPermitDefTextDaoDb2sp.getMaxPermitDefTextSeqNbr()");

            DbConnection conn = null;
            DbCommand dbCmd = null;

            DbDataReader dr = null;
            // -1 is the result when no text row exists for the key, because the query then yields
            // NULL and the assignment below is skipped.
            int defSeqNbr = -1;

            Dictionary<string, object> fieldValues = new Dictionary<string, object>();
            fieldValues.Add("baseJuris", baseJuris);
            fieldValues.Add("permitCode", permitCode);
            fieldValues.Add("permitSeqNbr", permitSeqNbr);
            fieldValues.Add("propertyId", propertyId);

            try
            {
                conn = getDatabaseConnection();
                dbCmd = CreateDBCommand(conn, GET_MAX_DEF_SEQ_NBR);

                DbParameter[] dbParams = CreateDBParameter(dbCmd, 4);
                PopulateDBParameter(dbParams[0], "BASE_JUR", baseJuris);
                PopulateDBParameter(dbParams[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(dbParams[2], "PERMIT_SEQ_NBR", permitSeqNbr);
                PopulateDBParameter(dbParams[3], "PROP_ID", propertyId);

                dbCmd.Parameters.AddRange(dbParams);

                dr = dbCmd.ExecuteReader();
                // For stored DEF_SEQ_NBR values 1, 4 and 2 under this key the reader yields 4;
                // with no matching rows it yields NULL, the DBNull check fails, and -1 is kept.
                if (dr.Read() && dr["SEQ_NBR"] != DBNull.Value)
                {
                    defSeqNbr = getIntValue(dr, "SEQ_NBR");
                }
            }
            catch (Exception e)
            {
                // The whole exception is concatenated here, rather than just its Message as the
                // other methods log.
                logger.fatal("Exception in CdPermitDefTextDaoDb2sp.getMaxPermitDefTextSeqNbr()-Data[" + StringUtil.GiveStringOfParas(fieldValues) + "] " + e);

                throw new DaoException("Exception in CdPermitDefTextDaoDb2sp.getMaxPermitDefTextSeqNbr(): " + e.Message, e);
            }
            finally
            {
                if (dr != null) dr.Close();

                // This method disposes its command as well as closing the reader and the
                // connection.
                if (dbCmd != null) dbCmd.Dispose();

                if (conn != null) conn.Close();
            }
            
            logger.debug("Ending of CdPermitDefTextDaoDb2sp.getMaxPermitDefTextSeqNbr()");

            return defSeqNbr;
        }//End of getMaxPermitDefTextSeqNbr
    }
}
