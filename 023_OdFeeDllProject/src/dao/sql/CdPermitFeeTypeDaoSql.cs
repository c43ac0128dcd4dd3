/*
 * Reads and writes rows of the CD_PERMIT_FEE_TYPE table, keyed by BASE_JUR and FEE_TYPE, through
 * connection, command and parameter helpers inherited from BasicDaoSql. Each public method opens
 * its own connection, binds values by parameter name, runs one statement and closes the connection
 * in a finally block, so calls share no connection state and need no set order. A DbException is
 * logged at Fatal level and rethrown as a plain Exception that keeps the original as
 * InnerException, while other exception types pass through unwrapped. rsToDto turns the row the
 * lookup is positioned on back into a DTO.
 */
using log4net;
using OdFeeDllProject.dto;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace OdFeeDllProject.dao.sql
{
    /// <summary>
    /// With no access modifier this class is internal to the assembly, as is the CdPermitFeeTypeDao
    /// interface it implements.
    /// </summary>
    class CdPermitFeeTypeDaoSql : BasicDaoSql, CdPermitFeeTypeDao
    {
        private static ILog logger = LogManager.GetLogger(typeof(CdPermitFeeTypeDaoSql));

        /// <summary>
        /// Columns and value placeholders pair up by position within the statement, and the nine @
        /// names must match the names bound in insertCdPermitFeeTypeDto.
        /// </summary>
        private static string SQL_INSERT_CD_PERMIT_FEE_TYPE =
            @"Insert into " + SCHEMA + @".CD_PERMIT_FEE_TYPE
            (BASE_JUR,
             FEE_CAT,
             FEE_DESC_E,
             FEE_TYPE,
             GL_AC_NBR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             FEE_OPR,
             FEE_DESC_F)
            values
            (@BASE_JUR,
             @FEE_CAT,
             @FEE_DESC_E,
             @FEE_TYPE,
             @GL_AC_NBR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @FEE_OPR,
             @FEE_DESC_F)";


        /// <summary>
        /// Selects every column so that rsToDto can read each one by name.
        /// </summary>
        private static string SQL_GET_CD_PERMIT_FEE_TYPE =
            @"Select * from " + SCHEMA + @".CD_PERMIT_FEE_TYPE
            where BASE_JUR = @BASE_JUR
              and FEE_TYPE = @FEE_TYPE";

        /// <summary>
        /// BASE_JUR and FEE_TYPE appear only in the WHERE clause, so this statement cannot change a
        /// row's key, and a key with no matching row changes nothing and raises no error.
        /// </summary>
        private static string SQL_UPDATE_CD_PERMIT_FEE_TYPE =
            @"Update " + SCHEMA + @".CD_PERMIT_FEE_TYPE
            set FEE_CAT = @FEE_CAT,
                FEE_DESC_E = @FEE_DESC_E,
                GL_AC_NBR = @GL_AC_NBR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                FEE_OPR = @FEE_OPR,
                FEE_DESC_F = @FEE_DESC_F
            where BASE_JUR = @BASE_JUR
              and FEE_TYPE = @FEE_TYPE";

        /// <summary>
        /// Every DTO property is read before the statement runs, so a null DTO fails with
        /// NullReferenceException, which is not wrapped, although the finally block still closes
        /// the connection.
        /// </summary>
        public void insertCdPermitFeeTypeDto(CdPermitFeeTypeDto cdPermitFeeTypeDto)
        {
            logger.Debug("Entering CdPermitFeeTypeDaoSql.insertCdPermitFeeTypeDto()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_INSERT_CD_PERMIT_FEE_TYPE);
                // The array size must equal the number of PopulateDBParameter calls below, which
                // param++ fills in order, so adding a column means changing the SQL, this count
                // and the bindings together.
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 9);
                int param = 0;
                PopulateDBParameter(dbParams[param++], "BASE_JUR", cdPermitFeeTypeDto.BaseJur);
                PopulateDBParameter(dbParams[param++], "FEE_CAT", cdPermitFeeTypeDto.FeeCat);
                PopulateDBParameter(dbParams[param++], "FEE_DESC_E", cdPermitFeeTypeDto.FeeDescE);
                PopulateDBParameter(dbParams[param++], "FEE_TYPE", cdPermitFeeTypeDto.FeeType);
                PopulateDBParameter(dbParams[param++], "GL_AC_NBR", cdPermitFeeTypeDto.GlAcNbr);
                PopulateDBParameter(dbParams[param++], "LAST_UPD_TS", cdPermitFeeTypeDto.LastUpdTs);
                PopulateDBParameter(dbParams[param++], "LAST_UPD_USERID", cdPermitFeeTypeDto.LastUpdUserid);
                PopulateDBParameter(dbParams[param++], "FEE_OPR", cdPermitFeeTypeDto.FeeOpr);
                PopulateDBParameter(dbParams[param++], "FEE_DESC_F", cdPermitFeeTypeDto.FeeDescF);
                dbCommand.Parameters.AddRange(dbParams);

                // The affected-row count is not read, so the only sign of success is that no
                // exception was thrown.
                dbCommand.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.Fatal("Exception in CdPermitFeeTypeDaoSql.insertCdPermitFeeTypeDto():" + e);
                throw new Exception("Exception in CdPermitFeeTypeDaoSql.insertCdPermitFeeTypeDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover a failure inside getDatabaseConnection or CreateDBCommand,
                // which happens before the variable is assigned.
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.Debug("Exiting CdPermitFeeTypeDaoSql.insertCdPermitFeeTypeDto()");
        }

        /// <summary>
        /// Returns null when no row matches baseJur and feeType, and when rows match it maps only
        /// the first one.
        /// </summary>
        public CdPermitFeeTypeDto getCdPermitFeeTypeDto(String baseJur, String feeType)
        {
            logger.Debug("Entering CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDto()");

            CdPermitFeeTypeDto cdPermitFeeTypeDto = null;

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dr = null;
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_CD_PERMIT_FEE_TYPE);
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 2);
                int param = 0;
                PopulateDBParameter(dbParams[param++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParams[param++], "FEE_TYPE", feeType);
                dbCommand.Parameters.AddRange(dbParams);

                dr = dbCommand.ExecuteReader();
                // Read() moves the reader onto the first row, and rsToDto may read columns only
                // after it returns true.
                if (dr.Read())
                {
                    cdPermitFeeTypeDto = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.Fatal("Exception in CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDto():" + e);
                throw new Exception("Exception in CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDto():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dr != null) dr.Close();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.Debug("Exiting CdPermitFeeTypeDaoSql.getCdPermitFeeTypeDto()");

            return cdPermitFeeTypeDto;
        }

        /// <summary>
        /// Writes the DTO's non-key properties to the row picked by its BaseJur and FeeType, so
        /// those two properties select the row and are never changed.
        /// </summary>
        public void updateCdPermitFeeTypeDto(CdPermitFeeTypeDto cdPermitFeeTypeDto)
        {
            logger.Debug("Entering CdPermitFeeTypeDaoSql.updateCdPermitFeeTypeDto()");

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            try
            {
                dbConnection = getDatabaseConnection();
                dbCommand = CreateDBCommand(dbConnection, SQL_UPDATE_CD_PERMIT_FEE_TYPE);
                // The order of these bindings differs from the order of the placeholders in the
                // SQL text, so each name passed below must match its @ placeholder exactly.
                DbParameter[] dbParams = CreateDBParameter(dbCommand, 9);
                int param = 0;
                PopulateDBParameter(dbParams[param++], "BASE_JUR", cdPermitFeeTypeDto.BaseJur);
                PopulateDBParameter(dbParams[param++], "FEE_CAT", cdPermitFeeTypeDto.FeeCat);
                PopulateDBParameter(dbParams[param++], "FEE_DESC_E", cdPermitFeeTypeDto.FeeDescE);
                PopulateDBParameter(dbParams[param++], "FEE_TYPE", cdPermitFeeTypeDto.FeeType);
                PopulateDBParameter(dbParams[param++], "GL_AC_NBR", cdPermitFeeTypeDto.GlAcNbr);
                PopulateDBParameter(dbParams[param++], "LAST_UPD_TS", cdPermitFeeTypeDto.LastUpdTs);
                PopulateDBParameter(dbParams[param++], "LAST_UPD_USERID", cdPermitFeeTypeDto.LastUpdUserid);
                PopulateDBParameter(dbParams[param++], "FEE_OPR", cdPermitFeeTypeDto.FeeOpr);
                PopulateDBParameter(dbParams[param++], "FEE_DESC_F", cdPermitFeeTypeDto.FeeDescF);
                dbCommand.Parameters.AddRange(dbParams);

                dbCommand.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.Fatal("Exception in CdPermitFeeTypeDaoSql.updateCdPermitFeeTypeDto():" + e);
                throw new Exception("Exception in CdPermitFeeTypeDaoSql.updateCdPermitFeeTypeDto():" + e.Message, e);
            }
            finally
            {
                if (dbCommand != null) dbCommand.Dispose();
                if (dbConnection != null) dbConnection.Close();
            }

            logger.Debug("Exiting CdPermitFeeTypeDaoSql.updateCdPermitFeeTypeDto()");
        }

        /// <summary>
        /// Reads the current row by column name, so every name must exist in the SELECT * result,
        /// and a null reader gives null instead of an exception.
        /// </summary>
        private CdPermitFeeTypeDto rsToDto(DbDataReader dr)
        {
            CdPermitFeeTypeDto cdPermitFeeTypeDto = null;

            if (dr != null)
            {
                cdPermitFeeTypeDto = new CdPermitFeeTypeDto();
                cdPermitFeeTypeDto.BaseJur = getStringValue(dr, "BASE_JUR");
                cdPermitFeeTypeDto.FeeCat = getStringValue(dr, "FEE_CAT");
                cdPermitFeeTypeDto.FeeDescE = getStringValue(dr, "FEE_DESC_E");
                cdPermitFeeTypeDto.FeeType = getStringValue(dr, "FEE_TYPE");
                cdPermitFeeTypeDto.GlAcNbr = getStringValue(dr, "GL_AC_NBR");
                cdPermitFeeTypeDto.FeeOpr = getStringValue(dr, "FEE_OPR");
                cdPermitFeeTypeDto.FeeDescF = getStringValue(dr, "FEE_DESC_F");
                cdPermitFeeTypeDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                cdPermitFeeTypeDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
            }
            return cdPermitFeeTypeDto;
        }
    }
}
