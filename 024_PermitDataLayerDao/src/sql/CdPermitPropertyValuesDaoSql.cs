/*
 * Maps rows of coo.CD_PERMIT_PROPERTY_VALUES, identified by the three-part key PERMIT_CD,
 * PROPERTY_ID and SEQ_NBR, to CdPermitPropertyValuesDto objects. Each public method obtains a
 * connection from the base class, creates a command for one static SQL string, binds named
 * parameters from the DTO or the key arguments, executes it, and then disposes the command and
 * closes the connection in finally. The retrieve path turns one row into a DTO through rsToDto. A
 * DbException in any method is logged at fatal level with the input data and rethrown as
 * DaoException; other exception types propagate unchanged. The statements use SEQ_NBR alongside
 * permit and property, so rows sharing a permit and property are told apart by their sequence
 * number.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Util;
using PermitDataLayer.Dao;
using logger = GenUtil.Util.AppLogger;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements CdPermitPropertyValuesDao on top of the BasicDaoSql helpers for connections,
    /// commands, parameters and typed column reads.
    /// </summary>
    public class CdPermitPropertyValuesDaoSql : BasicDaoSql, CdPermitPropertyValuesDao
    {
        private static logger logger = new logger(typeof(CdPermitPropertyValuesDaoSql));

        #region SQL - Misc
        /// <summary>
        /// The key values come entirely from the DTO; nothing here generates a sequence number, so
        /// the caller supplies PERMIT_CD, PROPERTY_ID and SEQ_NBR along with VALUE and the audit
        /// fields.
        /// </summary>
        private static string SQL_INSERT_CD_PERMIT_PROPERTY_VALUES = @"Insert into coo.CD_PERMIT_PROPERTY_VALUES
            (LAST_UPD_TS,
             LAST_UPD_USERID,
             PERMIT_CD,
             PROPERTY_ID,
             SEQ_NBR,
             VALUE)
            values
            (@LAST_UPD_TS,
             @LAST_UPD_USERID,
             @PERMIT_CD,
             @PROPERTY_ID,
             @SEQ_NBR,
             @VALUE)";

        /// <summary>
        /// All three key columns must match; rsToDto reads the selected columns by the names it
        /// passes, so the * list need not be in any order.
        /// </summary>
        private static string SQL_GET_CD_PERMIT_PROPERTY_VALUES = @"Select * from coo.CD_PERMIT_PROPERTY_VALUES
            where PERMIT_CD = @PERMIT_CD
              and PROPERTY_ID = @PROPERTY_ID
              and SEQ_NBR = @SEQ_NBR";

        /// <summary>
        /// Only the audit columns and VALUE change; the three key columns sit in the WHERE clause,
        /// so this statement cannot move a row to another permit, property or sequence number.
        /// </summary>
        private static string SQL_UPDATE_CD_PERMIT_PROPERTY_VALUES = @"Update coo.CD_PERMIT_PROPERTY_VALUES
            set LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                VALUE = @VALUE
            where PERMIT_CD = @PERMIT_CD
              and PROPERTY_ID = @PROPERTY_ID
              and SEQ_NBR = @SEQ_NBR
";
        #endregion SQL - Misc


        #region insert
        /// <summary>
        /// Inserts a CdPermitPropertyValuesDto object into database.
        /// </summary>
        /// <return> void </return>
        public void insertCdPermitPropertyValuesDto(CdPermitPropertyValuesDto cdPermitPropertyValuesDto)
        {
            logger.debug("Entering CdPermitPropertyValuesDaoDb2sp.insertCdPermitPropertyValuesDto()");

            // Declared before the try so finally can release whatever was created before a
            // failure.
            DbConnection connection = null;
            DbCommand cmd = null;

            try
            {
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_INSERT_CD_PERMIT_PROPERTY_VALUES);
                // Six slots for six PopulateDBParameter calls; parmCount runs from 0 to 5, and an
                // extra call without raising this count would throw IndexOutOfRangeException.
                DbParameter[] dbParms = CreateDBParameter(cmd, 6);
                int parmCount = 0;
                // The binding order differs from the column order in the SQL, so matching values
                // to placeholders rests on the parameter names.
                PopulateDBParameter(dbParms[parmCount++], "LAST_UPD_TS", cdPermitPropertyValuesDto.getLastUpdTs());
                PopulateDBParameter(dbParms[parmCount++], "LAST_UPD_USERID", cdPermitPropertyValuesDto.getLastUpdUserid());
                PopulateDBParameter(dbParms[parmCount++], "PERMIT_CD", cdPermitPropertyValuesDto.getPermitCd());
                PopulateDBParameter(dbParms[parmCount++], "PROPERTY_ID", cdPermitPropertyValuesDto.getPropertyId());
                PopulateDBParameter(dbParms[parmCount++], "SEQ_NBR", cdPermitPropertyValuesDto.getSeqNbr());
                PopulateDBParameter(dbParms[parmCount++], "VALUE", cdPermitPropertyValuesDto.getValue());
                cmd.Parameters.AddRange(dbParms);

                // A DbException from the database here, such as a key violation, is logged with
                // the DTO's data and rewrapped below.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdPermitPropertyValuesDaoDb2sp.insertCdPermitPropertyValuesDto()"
                     + "-Data[" + StringUtil.InvokeMethods(cdPermitPropertyValuesDto) + "]" +e.Message, e);
                throw new DaoException
                     ("Exception in CdPermitPropertyValuesDaoDb2sp.insertCdPermitPropertyValuesDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null && connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }
            
            logger.debug("Exiting CdPermitPropertyValuesDaoDb2sp.insertCdPermitPropertyValuesDto()");
        }
        #endregion


        #region retrieve
        /// <summary>
        /// Gets a CdPermitPropertyValuesDto object from database.
        /// </summary>
        /// <return> CdPermitPropertyValuesDto </return>
        public CdPermitPropertyValuesDto getCdPermitPropertyValuesDto(string permitCd,
            int propertyId,
            int seqNbr)
        {
            logger.debug("Entering CdPermitPropertyValuesDaoDb2sp.getCdPermitPropertyValuesDto()");
            // These entries serve only the error log, recording the key that was being looked up.
            Dictionary<string, object> searchParams = new Dictionary<string, object>();
            searchParams.Add("permitCd", permitCd);
            searchParams.Add("propertyId", propertyId);
            searchParams.Add("seqNbr", seqNbr);
            CdPermitPropertyValuesDto cdPermitPropertyValuesDto = null;

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_GET_CD_PERMIT_PROPERTY_VALUES);
                // Three parameters, one for each key column in the WHERE clause.
                DbParameter[] dbParms = CreateDBParameter(cmd, 3);
                int parmCount = 0;
                PopulateDBParameter(dbParms[parmCount++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParms[parmCount++], "PROPERTY_ID", propertyId);
                PopulateDBParameter(dbParms[parmCount++], "SEQ_NBR", seqNbr);

                cmd.Parameters.AddRange(dbParms);

                // At most one row becomes a DTO; with no match, null is returned, so a lookup with
                // propertyId 4 and seqNbr 2 for a permit that has no such row leaves the result
                // null.
                dr = cmd.ExecuteReader();
                if (dr.Read())
                    cdPermitPropertyValuesDto = rsToDto(dr);
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdPermitPropertyValuesDaoDb2sp.getCdPermitPropertyValuesDto()"
                     + "-Data[" + StringUtil.GiveStringOfParas(searchParams) + "]" +e.Message, e);
                throw new DaoException
                     ("Exception in CdPermitPropertyValuesDaoDb2sp.getCdPermitPropertyValuesDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed and the reader and connection closed on every path,
                // including after a DaoException is thrown.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null && connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }
            logger.debug("Exiting CdPermitPropertyValuesDaoDb2sp.getCdPermitPropertyValuesDto()");
            return cdPermitPropertyValuesDto;
        }
        #endregion


        #region update
        /// <summary>
        /// Updates a CdPermitPropertyValuesDto object to database.
        /// </summary>
        /// <return> void </return>
        public void updateCdPermitPropertyValuesDto(CdPermitPropertyValuesDto cdPermitPropertyValuesDto)
        {
            logger.debug("Entering CdPermitPropertyValuesDaoDb2sp.updateCdPermitPropertyValuesDto()");

            DbConnection connection = null;
            DbCommand cmd = null;

            try
            {
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_UPDATE_CD_PERMIT_PROPERTY_VALUES);
                // Six parameters: three new values for the SET list and three key values for the
                // WHERE clause.
                DbParameter[] dbParms = CreateDBParameter(cmd, 6);
                int parmCount = 0;
                PopulateDBParameter(dbParms[parmCount++], "LAST_UPD_TS", cdPermitPropertyValuesDto.getLastUpdTs());
                PopulateDBParameter(dbParms[parmCount++], "LAST_UPD_USERID", cdPermitPropertyValuesDto.getLastUpdUserid());
                PopulateDBParameter(dbParms[parmCount++], "VALUE", cdPermitPropertyValuesDto.getValue());
                PopulateDBParameter(dbParms[parmCount++], "PERMIT_CD", cdPermitPropertyValuesDto.getPermitCd());
                PopulateDBParameter(dbParms[parmCount++], "PROPERTY_ID", cdPermitPropertyValuesDto.getPropertyId());
                PopulateDBParameter(dbParms[parmCount++], "SEQ_NBR", cdPermitPropertyValuesDto.getSeqNbr());

                cmd.Parameters.AddRange(dbParms);
                // The affected row count is ignored, so a key that matches no row leaves the table
                // unchanged without an error.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdPermitPropertyValuesDaoDb2sp.updateCdPermitPropertyValuesDto()"
                     + "-Data[" + StringUtil.InvokeMethods(cdPermitPropertyValuesDto) + "]" +e.Message, e);
                throw new DaoException
                     ("Exception in CdPermitPropertyValuesDaoDb2sp.updateCdPermitPropertyValuesDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null && connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }
            
            logger.debug("Exiting CdPermitPropertyValuesDaoDb2sp.updateCdPermitPropertyValuesDto()");
        }
        #endregion


        #region helpers
        /// <summary>
        /// Populate CdPermitPropertyValuesDto Data Transfer Object from ResultSet
        /// </summary>
        /// <return> CdPermitPropertyValuesDto </return>
        private CdPermitPropertyValuesDto rsToDto(DbDataReader dr)
        {
            CdPermitPropertyValuesDto cdPermitPropertyValuesDto = null;
            // Returns null for a null reader; otherwise the reader must already sit on a row,
            // which the retrieve method ensures by calling Read first.
            if (dr != null)
            {
                cdPermitPropertyValuesDto = new CdPermitPropertyValuesDto();
                cdPermitPropertyValuesDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                cdPermitPropertyValuesDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                cdPermitPropertyValuesDto.setPermitCd(getStringValue(dr, "PERMIT_CD"));
                cdPermitPropertyValuesDto.setPropertyId(getIntValue(dr, "PROPERTY_ID"));
                cdPermitPropertyValuesDto.setSeqNbr(getIntValue(dr, "SEQ_NBR"));
                cdPermitPropertyValuesDto.setValue(getStringValue(dr, "VALUE"));

            }

            return cdPermitPropertyValuesDto;
        }
        #endregion
    }
}
