/*
 * Maps rows of the coo.CD_PERMIT_PROPERTIES table, keyed by PROP_ID, to CdPermitPropertiesDto
 * objects through parameterized SQL held in static strings. Each public method gets its own
 * connection from the base class, builds a command, fills named parameters from the DTO or the
 * key, runs it, and then releases the command and connection in a finally block, so no connection
 * is shared between calls. Reads go through rsToDto, which copies the current reader row into a
 * new DTO. A DbException is logged with the input data and rethrown as DaoException; other
 * exception types pass through unwrapped.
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
    /// Implements CdPermitPropertiesDao using helpers inherited from BasicDaoSql for connections,
    /// commands, parameters and typed column reads.
    /// </summary>
    public class CdPermitPropertiesDaoSql : BasicDaoSql, CdPermitPropertiesDao
    {
        /// <summary>
        /// Static, so one logger serves every instance of this class.
        /// </summary>
        private static logger logger = new logger(typeof(CdPermitPropertiesDaoSql));

        #region SQL - Misc
        /// <summary>
        /// Each column has a parameter of the same name; the insert method binds the five values in
        /// a different order from this column list, so values reach the right placeholders through
        /// their names, not their positions.
        /// </summary>
        private static string SQL_INSERT_CD_PERMIT_PROPERTIES = @"INSERT INTO coo.CD_PERMIT_PROPERTIES
            (PROP_ID,
             PROP_NAME,
             PROP_CAT,
             LAST_UPD_TS,
             LAST_UPD_USERID)
            values
            (@PROP_ID,
             @PROP_NAME,
             @PROP_CAT,
             @LAST_UPD_TS,
             @LAST_UPD_USERID)";

        /// <summary>
        /// The retrieve method reads only the first row this returns, and rsToDto picks columns out
        /// of the * list by the names it passes, so the table's column order does not matter.
        /// </summary>
        private static string SQL_GET_CD_PERMIT_PROPERTIES = @"SELECT * FROM coo.CD_PERMIT_PROPERTIES
            WHERE PROP_ID = @PROP_ID";

        /// <summary>
        /// PROP_ID appears only in the WHERE clause, so an update never changes a row's key; a DTO
        /// whose PROP_ID matches no row changes nothing and raises no error, because the row count
        /// from ExecuteNonQuery is not checked.
        /// </summary>
        private static string SQL_UPDATE_CD_PERMIT_PROPERTIES = @"UPDATE coo.CD_PERMIT_PROPERTIES
            set LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                PROP_NAME = @PROP_NAME,
                PROP_CAT = @PROP_CAT
            WHERE PROP_ID = @PROP_ID";
        #endregion SQL - Misc


        #region insert
        /// <summary>
        /// Inserts a CdPermitPropertiesDto object into database.
        /// </summary>
        /// <return> void </return>
        public void insertCdPermitPropertiesDto(CdPermitPropertiesDto cdPermitPropertiesDto)
        {
            logger.debug("Entering CdPermitPropertiesDaoDb2sp.insertCdPermitPropertiesDto()");

            // Declared before the try so the finally block can release whichever of them was
            // created before a failure.
            DbConnection connection = null;
            DbCommand cmd = null;

            try
            {
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_INSERT_CD_PERMIT_PROPERTIES);
                // The count must equal the number of PopulateDBParameter calls below: with five
                // slots and five calls parmCount ends at 5, while a sixth call would throw
                // IndexOutOfRangeException.
                DbParameter[] dbParms = CreateDBParameter(cmd, 5);
                int parmCount = 0;
                PopulateDBParameter(dbParms[parmCount++], "LAST_UPD_TS", cdPermitPropertiesDto.getLastUpdTs());
                PopulateDBParameter(dbParms[parmCount++], "LAST_UPD_USERID", cdPermitPropertiesDto.getLastUpdUserid());
                PopulateDBParameter(dbParms[parmCount++], "PROP_ID", cdPermitPropertiesDto.getPropertyId());
                PopulateDBParameter(dbParms[parmCount++], "PROP_NAME", cdPermitPropertiesDto.getPropertyName());
                PopulateDBParameter(dbParms[parmCount++], "PROP_CAT", cdPermitPropertiesDto.getPropertyCategory());
                cmd.Parameters.AddRange(dbParms);

                // A DbException raised by the database here, such as a key violation, is handled
                // by the catch below.
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // StringUtil.InvokeMethods is given the DTO so its data appears in the log next to
                // the database message before the exception is wrapped.
                logger.fatal("Exception in CdPermitPropertiesDaoDb2sp.insertCdPermitPropertiesDto()"
                     + "-Data[" + StringUtil.InvokeMethods(cdPermitPropertiesDto) + "]" +e.Message, e);
                throw new DaoException
                     ("Exception in CdPermitPropertiesDaoDb2sp.insertCdPermitPropertiesDto():" + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure; the connection is closed only when its state is
                // not already Closed.
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null && connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }
            
            logger.debug("Exiting CdPermitPropertiesDaoDb2sp.insertCdPermitPropertiesDto()");
        }
        #endregion


        #region retrieve
        /// <summary>
        /// Gets a CdPermitPropertiesDto object from database.
        /// </summary>
        /// <return> CdPermitPropertiesDto </return>
        public CdPermitPropertiesDto getCdPermitPropertiesDto(int propertyId)
        {
            logger.debug("Entering CdPermitPropertiesDaoDb2sp.getCdPermitPropertiesDto()");
            // searchParams only describes the key in the error log; it plays no part in the query.
            Dictionary<string, object> searchParams = new Dictionary<string, object>();
            searchParams.Add("propertyId", propertyId);
            CdPermitPropertiesDto cdPermitPropertiesDto = null;

            DbConnection connection = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_GET_CD_PERMIT_PROPERTIES);
                DbParameter[] dbParms = CreateDBParameter(cmd, 1);
                int parmCount = 0;
                PopulateDBParameter(dbParms[parmCount++], "PROP_ID", propertyId);

                cmd.Parameters.AddRange(dbParms);

                // Only the first row is read; when no row matches, dr.Read() is false and the
                // method returns null rather than throwing, so for a propertyId with no stored row
                // the caller gets null.
                dr = cmd.ExecuteReader();
                if (dr.Read())
                    cdPermitPropertiesDto = rsToDto(dr);
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdPermitPropertiesDaoDb2sp.getCdPermitPropertiesDto()"
                     + "-Data[" + StringUtil.GiveStringOfParas(searchParams) + "]" +e.Message, e);
                throw new DaoException
                     ("Exception in CdPermitPropertiesDaoDb2sp.getCdPermitPropertiesDto():" + e.Message, e);
            }
            finally
            {
                // Releases the command, reader and connection on every path, including after the
                // DaoException is thrown.
                if (cmd != null)
                    cmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (connection != null && connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }
            logger.debug("Exiting CdPermitPropertiesDaoDb2sp.getCdPermitPropertiesDto()");
            return cdPermitPropertiesDto;
        }
        #endregion


        #region update
        /// <summary>
        /// Updates a CdPermitPropertiesDto object to database.
        /// </summary>
        /// <return> void </return>
        public void updateCdPermitPropertiesDto(CdPermitPropertiesDto cdPermitPropertiesDto)
        {
            logger.debug("Entering CdPermitPropertiesDaoDb2sp.updateCdPermitPropertiesDto()");

            DbConnection connection = null;
            DbCommand cmd = null;

            try
            {
                connection = getDatabaseConnection();
                cmd = CreateDBCommand(connection, SQL_UPDATE_CD_PERMIT_PROPERTIES);
                DbParameter[] dbParms = CreateDBParameter(cmd, 5);
                int parmCount = 0;
                PopulateDBParameter(dbParms[parmCount++], "LAST_UPD_TS", cdPermitPropertiesDto.getLastUpdTs());
                PopulateDBParameter(dbParms[parmCount++], "LAST_UPD_USERID", cdPermitPropertiesDto.getLastUpdUserid());
                PopulateDBParameter(dbParms[parmCount++], "PROP_NAME", cdPermitPropertiesDto.getPropertyName());
                PopulateDBParameter(dbParms[parmCount++], "PROP_CAT", cdPermitPropertiesDto.getPropertyCategory());
                // PROP_ID is bound last here and is used only as the update key.
                PopulateDBParameter(dbParms[parmCount++], "PROP_ID", cdPermitPropertiesDto.getPropertyId());

                cmd.Parameters.AddRange(dbParms);
                cmd.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdPermitPropertiesDaoDb2sp.updateCdPermitPropertiesDto()"
                     + "-Data[" + StringUtil.InvokeMethods(cdPermitPropertiesDto) + "]" +e.Message, e);
                throw new DaoException
                     ("Exception in CdPermitPropertiesDaoDb2sp.updateCdPermitPropertiesDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (connection != null && connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }
            
            logger.debug("Exiting CdPermitPropertiesDaoDb2sp.updateCdPermitPropertiesDto()");
        }
        #endregion


        #region helpers
        /// <summary>
        /// Populate CdPermitPropertiesDto Data Transfer Object from ResultSet
        /// </summary>
        /// <return> CdPermitPropertiesDto </return>
        private CdPermitPropertiesDto rsToDto(DbDataReader dr)
        {
            CdPermitPropertiesDto cdPermitPropertiesDto = null;
            // A null reader yields a null DTO; otherwise the reader must already sit on a row,
            // which the retrieve method ensures by calling Read first.
            if (dr != null)
            {
                cdPermitPropertiesDto = new CdPermitPropertiesDto();
                cdPermitPropertiesDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                cdPermitPropertiesDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                cdPermitPropertiesDto.setPropertyId(getIntValue(dr, "PROP_ID"));
                cdPermitPropertiesDto.setPropertyName(getStringValue(dr, "PROP_NAME"));
                cdPermitPropertiesDto.setPropertyCategory(getStringValue(dr, "PROP_CAT"));

            }

            return cdPermitPropertiesDto;
        }
        #endregion
    }
}
