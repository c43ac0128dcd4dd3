/*
 * Moves rows of dbo.MCS_PMT_OWNER_ADDR to and from McsPmtOwnerAddrDto objects using four
 * parameterised SQL statements held in static strings. Every public operation takes the same path:
 * get a connection from the inherited base, build a command from one statement, fill a parameter
 * array by running index, execute, then dispose the command and close the connection in a finally
 * block. The get, update and delete statements all match a row on the same four-part key: CAN,
 * FL_EXP_CCYY, SUP_NBR and ADDR_TYPE. Only DbException is caught; it is logged with the input data
 * and rethrown wrapped in a DaoException, and any other exception passes through unwrapped after
 * cleanup.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using GenDataLayer.Dao;

namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// Declares no instance fields of its own; every method gets a connection and closes it before
    /// returning, so nothing is carried from one call to the next inside this class.
    /// </summary>
    public class McsPmtOwnerAddrDaoSql : BasicDaoSql, McsPmtOwnerAddrDao
    {
        /// <summary>
        /// One logger shared by all instances, used for entry and exit traces at debug level and
        /// for failure details at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPmtOwnerAddrDaoSql));

        //==========================================================================
        // SQLs for operations on MCS_PMT_OWNER_ADDR
        //==========================================================================
        private static string SQL_INSERT_MCS_PMT_OWNER_ADDR =
            @"Insert into dbo.MCS_PMT_OWNER_ADDR
            (ADDR_LINE1,
             ADDR_LINE2,
             ADDR_TYPE,
             CAN,
             CITY,
             CITY_CD,
             COUNTRY,
             FL_EXP_CCYY,
             JUR,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             OFFICE_ID,
             SUP_NBR,
             ZIP,
             ZIP_DPBC)
            values
            (@ADDR_LINE1,
             @ADDR_LINE2,
             @ADDR_TYPE,
             @CAN,
             @CITY,
             @CITY_CD,
             @COUNTRY,
             @FL_EXP_CCYY,
             @JUR,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @OFFICE_ID,
             @SUP_NBR,
             @ZIP,
             @ZIP_DPBC)";

        /// <summary>
        /// Select * is safe against column order because rsToDto reads every column by name. The
        /// get method reads only one row, so only the first row the database returns for the key
        /// becomes a DTO.
        /// </summary>
        private static string SQL_GET_MCS_PMT_OWNER_ADDR =
            @"Select * from dbo.MCS_PMT_OWNER_ADDR
            where CAN = @CAN
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and SUP_NBR = @SUP_NBR
              and ADDR_TYPE=@ADDR_TYPE";

        /// <summary>
        /// ADDR_TYPE is in both the set list and the where clause with the same parameter, so this
        /// statement can never change its stored value. CAN, FL_EXP_CCYY and SUP_NBR are not set at
        /// all. Moving a row to another key therefore takes a delete followed by an insert.
        /// </summary>
        private static string SQL_UPDATE_MCS_PMT_OWNER_ADDR =
            @"Update dbo.MCS_PMT_OWNER_ADDR
            set ADDR_LINE1 = @ADDR_LINE1,
                ADDR_LINE2 = @ADDR_LINE2,
                ADDR_TYPE = @ADDR_TYPE,
                CITY = @CITY,
                CITY_CD = @CITY_CD,
                COUNTRY = @COUNTRY,
                JUR = @JUR,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                OFFICE_ID = @OFFICE_ID,
                ZIP = @ZIP,
                ZIP_DPBC = @ZIP_DPBC
            where CAN = @CAN
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and SUP_NBR = @SUP_NBR
              and ADDR_TYPE=@ADDR_TYPE";

        /// <summary>
        /// Removes every row that matches the four-part key. When no row matches, nothing happens
        /// and no error is raised, because the delete method ignores the affected count.
        /// </summary>
        private static string SQL_DELETE_MCS_PMT_OWNER_ADDR =
            @"Delete from dbo.MCS_PMT_OWNER_ADDR
            where CAN = @CAN
              and FL_EXP_CCYY = @FL_EXP_CCYY
              and SUP_NBR = @SUP_NBR
              and ADDR_TYPE=@ADDR_TYPE";

        //==================================================================
        // Insert a MCS_PMT_OWNER_ADDR record
        //==================================================================
        public void insertMcsPmtOwnerAddrDto(McsPmtOwnerAddrDto mcsPmtOwnerAddrDto)
        {
            logger.debug("Entering McsPmtOwnerAddrDaoSql.insertMcsPmtOwnerAddrDto()");

            // Declared outside the try so that finally can release whatever was created before a
            // failure. A null value means that step was never reached.
            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_PMT_OWNER_ADDR);
                // The 15 must match the fifteen PopulateDBParameter calls below, which fill the
                // array through the running index i. Adding a column means changing the SQL text,
                // this count and the calls together.
                DbParameter[] colParams = CreateDBParameter(cmd, 15);

                int i = 0;
                // Each call pairs a placeholder name with a DTO property. The name has to match
                // the @ name in SQL_INSERT_MCS_PMT_OWNER_ADDR.
                PopulateDBParameter(colParams[i++], "ADDR_LINE1", mcsPmtOwnerAddrDto.AddrLine1);
                PopulateDBParameter(colParams[i++], "ADDR_LINE2", mcsPmtOwnerAddrDto.AddrLine2);
                PopulateDBParameter(colParams[i++], "ADDR_TYPE", mcsPmtOwnerAddrDto.AddrType);
                // CAN, FL_EXP_CCYY, SUP_NBR and ADDR_TYPE are inserted here as ordinary values.
                // They form the key that later get, update and delete calls must supply to find
                // this row.
                PopulateDBParameter(colParams[i++], "CAN", mcsPmtOwnerAddrDto.Can);
                PopulateDBParameter(colParams[i++], "CITY", mcsPmtOwnerAddrDto.City);
                PopulateDBParameter(colParams[i++], "CITY_CD", mcsPmtOwnerAddrDto.CityCd);
                PopulateDBParameter(colParams[i++], "COUNTRY", mcsPmtOwnerAddrDto.Country);
                PopulateDBParameter(colParams[i++], "FL_EXP_CCYY", mcsPmtOwnerAddrDto.FlExpCcyy);
                PopulateDBParameter(colParams[i++], "JUR", mcsPmtOwnerAddrDto.Jur);
                PopulateDBParameter(colParams[i++], "LAST_UPD_TS", mcsPmtOwnerAddrDto.LastUpdTs);
                PopulateDBParameter(colParams[i++], "LAST_UPD_USERID", mcsPmtOwnerAddrDto.LastUpdUserid);
                PopulateDBParameter(colParams[i++], "OFFICE_ID", mcsPmtOwnerAddrDto.OfficeId);
                PopulateDBParameter(colParams[i++], "SUP_NBR", mcsPmtOwnerAddrDto.SupNbr);
                PopulateDBParameter(colParams[i++], "ZIP", mcsPmtOwnerAddrDto.Zip);
                PopulateDBParameter(colParams[i++], "ZIP_DPBC", mcsPmtOwnerAddrDto.ZipDpbc);

                cmd.Parameters.AddRange(colParams);
                // The affected row count is discarded. A database rejection of the row reaches the
                // caller only as a DbException through the catch below.
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // InvokeMethods puts the DTO's values into the log line so the failing data can be
                // seen. A null DTO fails earlier with a NullReferenceException on the first
                // property access, and this catch does not handle that.
                logger.fatal("Exception in McsPmtOwnerAddrDaoSql.insertMcsPmtOwnerAddrDto()-Data[" + StringUtil.InvokeMethods(mcsPmtOwnerAddrDto) + "]:" + ex.Message);
                // The provider exception is kept as the inner exception, so callers can catch one
                // DAO-level type and still reach the database error.
                throw new DaoException("Exception in McsPmtOwnerAddrDaoSql.insertMcsPmtOwnerAddrDto():" + ex.Message, ex);
            }
            finally
            {
                // Runs on both success and failure. The command is disposed first, then the
                // connection is closed.
                if(cmd != null) { cmd.Dispose(); }
                if(conn != null) { conn.Close(); }
            }

            logger.debug("Exiting McsPmtOwnerAddrDaoSql.insertMcsPmtOwnerAddrDto()");

        } // insertMcsPmtOwnerAddrDto()

        //==================================================================
        // Get a MCS_PMT_OWNER_ADDR record
        //==================================================================
        public McsPmtOwnerAddrDto getMcsPmtOwnerAddrDto(int can, short flExpCcyy, short supNbr, char addrType)
        {
            logger.debug("Entering McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrDto()");

            // only for exceptions handling
            Dictionary<string, object> colMap = new Dictionary<string, object>();
            // colMap is filled only to describe the key in the failure log message. The query
            // itself never reads it.
            colMap.Add("can", can);
            colMap.Add("flExpCcyy", flExpCcyy);
            colMap.Add("supNbr", supNbr);
            colMap.Add("addrType", addrType);

            // Stays null unless a row is read, and that null is what the caller gets when the key
            // matches nothing.
            McsPmtOwnerAddrDto mcsPmtOwnerAddrDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader reader = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_GET_MCS_PMT_OWNER_ADDR);
                DbParameter[] colParams = CreateDBParameter(cmd, 4);

                int i = 0;
                PopulateDBParameter(colParams[i++], "CAN", can);
                PopulateDBParameter(colParams[i++], "FL_EXP_CCYY", flExpCcyy);
                PopulateDBParameter(colParams[i++], "SUP_NBR", supNbr);
                // addrType is passed as a char here, but rsToDto reads ADDR_TYPE back through
                // getStringValue, so the DTO holds it as a string.
                PopulateDBParameter(colParams[i++], "ADDR_TYPE", addrType);
                cmd.Parameters.AddRange(colParams);

                reader = cmd.ExecuteReader();
                // Read is called only once. If several rows matched, only the first is mapped; if
                // none matched, the method returns null without raising an error.
                if (reader.Read())
                {
                    mcsPmtOwnerAddrDto = rsToDto(reader);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrDto()-Data[" + StringUtil.GiveStringOfParas(colMap) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrDto():" + ex.Message, ex);
            }
            finally
            {
                // The command is disposed before the reader is closed, and the connection is
                // closed last, on both success and failure.
                if(cmd != null) { cmd.Dispose(); }
                if(reader != null) { reader.Close(); }
                if(conn != null) { conn.Close(); }
            }

            logger.debug("Exiting McsPmtOwnerAddrDaoSql.getMcsPmtOwnerAddrDto()");
            // Null means no row exists for the key. A failed query surfaces as a DaoException
            // instead.
            return mcsPmtOwnerAddrDto;

        } // getMcsPmtOwnerAddrDto()

        //==================================================================
        // Update a MCS_PMT_OWNER_ADDR record
        //==================================================================
        public void updateMcsPmtOwnerAddrDto(McsPmtOwnerAddrDto mcsPmtOwnerAddrDto)
        {
            logger.debug("Entering McsPmtOwnerAddrDaoSql.updateMcsPmtOwnerAddrDto()");

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_PMT_OWNER_ADDR);
                // Holds fifteen distinct placeholders: the twelve set columns plus the three key
                // columns that are not in the set list. ADDR_TYPE is added once and serves both
                // the set list and the where clause.
                DbParameter[] colParams = CreateDBParameter(cmd, 15);

                int i = 0;
                PopulateDBParameter(colParams[i++], "ADDR_LINE1", mcsPmtOwnerAddrDto.AddrLine1);
                PopulateDBParameter(colParams[i++], "ADDR_LINE2", mcsPmtOwnerAddrDto.AddrLine2);
                // This one value is both the new ADDR_TYPE and the where-clause filter, which is
                // why the update leaves that column unchanged.
                PopulateDBParameter(colParams[i++], "ADDR_TYPE", mcsPmtOwnerAddrDto.AddrType);
                PopulateDBParameter(colParams[i++], "CITY", mcsPmtOwnerAddrDto.City);
                PopulateDBParameter(colParams[i++], "CITY_CD", mcsPmtOwnerAddrDto.CityCd);
                PopulateDBParameter(colParams[i++], "COUNTRY", mcsPmtOwnerAddrDto.Country);
                PopulateDBParameter(colParams[i++], "JUR", mcsPmtOwnerAddrDto.Jur);
                PopulateDBParameter(colParams[i++], "LAST_UPD_TS", mcsPmtOwnerAddrDto.LastUpdTs);
                PopulateDBParameter(colParams[i++], "LAST_UPD_USERID", mcsPmtOwnerAddrDto.LastUpdUserid);
                PopulateDBParameter(colParams[i++], "OFFICE_ID", mcsPmtOwnerAddrDto.OfficeId);
                PopulateDBParameter(colParams[i++], "ZIP", mcsPmtOwnerAddrDto.Zip);
                PopulateDBParameter(colParams[i++], "ZIP_DPBC", mcsPmtOwnerAddrDto.ZipDpbc);
                // The key values come from the DTO itself, so the DTO must carry the key of the
                // row to change. A key that matches no row updates nothing and raises no error.
                PopulateDBParameter(colParams[i++], "CAN", mcsPmtOwnerAddrDto.Can);
                PopulateDBParameter(colParams[i++], "FL_EXP_CCYY", mcsPmtOwnerAddrDto.FlExpCcyy);
                PopulateDBParameter(colParams[i++], "SUP_NBR", mcsPmtOwnerAddrDto.SupNbr);

                cmd.Parameters.AddRange(colParams);
                // The number of updated rows is not checked, so zero rows and several rows both
                // count as success.
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsPmtOwnerAddrDaoSql.updateMcsPmtOwnerAddrDto()-Data[" + StringUtil.InvokeMethods(mcsPmtOwnerAddrDto) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPmtOwnerAddrDaoSql.updateMcsPmtOwnerAddrDto():" + ex.Message, ex);
            }
            finally
            {
                if(cmd != null) { cmd.Dispose(); }
                if(conn != null) { conn.Close(); }
            }

            logger.debug("Exiting McsPmtOwnerAddrDaoSql.updateMcsPmtOwnerAddrDto()");

        } // updateMcsPmtOwnerAddrDto()

        //==================================================================
        // Delete a MCS_PMT_OWNER_ADDR record
        //==================================================================
        public void deleteMcsPmtOwnerAddrDto(int can, short flExpCcyy, short supNbr, char addrType)
        {
            logger.debug("Entering McsPmtOwnerAddrDaoSql.deleteMcsPmtOwnerAddrDto()");

            // only for exceptions handling
            Dictionary<string, object> colMap = new Dictionary<string, object>();
            // Used only in the fatal log line if the delete fails.
            colMap.Add("can", can);
            colMap.Add("flExpCcyy", flExpCcyy);
            colMap.Add("supNbr", supNbr);
            colMap.Add("addrType", addrType);

            DbConnection conn = null;
            DbCommand cmd = null;

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_PMT_OWNER_ADDR);
                // Four key placeholders, filled in the same order and from the same arguments as
                // in the get method.
                DbParameter[] colParams = CreateDBParameter(cmd, 4);

                int i = 0;
                PopulateDBParameter(colParams[i++], "CAN", can);
                PopulateDBParameter(colParams[i++], "FL_EXP_CCYY", flExpCcyy);
                PopulateDBParameter(colParams[i++], "SUP_NBR", supNbr);
                PopulateDBParameter(colParams[i++], "ADDR_TYPE", addrType);
                cmd.Parameters.AddRange(colParams);

                // The returned count is ignored, so deleting a key that does not exist completes
                // silently.
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in McsPmtOwnerAddrDaoSql.deleteMcsPmtOwnerAddrDto()-Data[" + StringUtil.GiveStringOfParas(colMap) + "]:" + ex.Message);
                throw new DaoException("Exception in McsPmtOwnerAddrDaoSql.deleteMcsPmtOwnerAddrDto():" + ex.Message, ex);
            }
            finally
            {
                if(cmd != null) { cmd.Dispose(); }
                if(conn != null) { conn.Close(); }
            }

            logger.debug("Exiting McsPmtOwnerAddrDaoSql.deleteMcsPmtOwnerAddrDto()");

        } // deleteMcsPmtOwnerAddrDto()

        //==================================================================
        // Convert from ResultSet to Dto object
        //==================================================================
        private McsPmtOwnerAddrDto rsToDto(DbDataReader dr)
        {
            McsPmtOwnerAddrDto dto = null;
            // A null reader gives a null DTO. Both callers in this class pass a reader only after
            // Read returned true, so in practice it is positioned on a row.
            if(dr != null)
            {
                dto = new McsPmtOwnerAddrDto();
                dto.AddrLine1 = getStringValue(dr, "ADDR_LINE1");
                dto.AddrLine2 = getStringValue(dr, "ADDR_LINE2");
                dto.AddrType = getStringValue(dr, "ADDR_TYPE");
                // Each getter's type has to match the stored column: CAN is read as int,
                // FL_EXP_CCYY and SUP_NBR as short, LAST_UPD_TS as DateTime.
                dto.Can = getIntValue(dr, "CAN");
                dto.City = getStringValue(dr, "CITY");
                dto.CityCd = getStringValue(dr, "CITY_CD");
                dto.Country = getStringValue(dr, "COUNTRY");
                dto.FlExpCcyy = getShortValue(dr, "FL_EXP_CCYY");
                dto.Jur = getStringValue(dr, "JUR");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
                dto.SupNbr = getShortValue(dr, "SUP_NBR");
                dto.Zip = getStringValue(dr, "ZIP");
                // ZIP_DPBC is read as an integer, while ZIP is read as a string.
                dto.ZipDpbc = getIntValue(dr, "ZIP_DPBC");
            }
            return dto;

        } // rsToDto()

    } // class
} // namespace
