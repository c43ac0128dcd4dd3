/*
 * Looks up single rows in three tables (census, carrier and vehicle) and returns them as DTOs.
 * Each public check method builds a parameterized SELECT * query, binds its two key values, reads
 * the rows and turns each one into a DTO through a matching private mapper. Every lookup opens its
 * own connection from the base class and closes the reader, command and connection in a finally
 * block, so no state is shared between calls. When a lookup fails, it logs the error with its
 * inputs and rethrows it as a DaoException.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using System.Data.Common;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    public class ODPrismCensusDaoSql : BasicDaoSql, ODPrismCensusDao
    {
        /// <summary>
        /// One static logger serves every instance; all three lookups write their debug and fatal
        /// messages to it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ODPrismCensusDaoSql));
        private static string SQL_CHECK_PRISM_CENSUS_WITHOUT_ZIP = "SELECT * FROM coo.MCS_IR_PRISM_CENSUS WHERE US_DOT_NBR = @US_DOT_NBR  AND TIN_NBR = @TIN_NBR";
        /// <summary>
        /// Matches on the TIN column, so the carrier lookup binds a parameter named TIN rather than
        /// TIN_NBR.
        /// </summary>
        private static string SQL_CHECK_PRISM_CARRIER = "SELECT * FROM coo.MCS_IR_PRISM_CARRIER WHERE US_DOT_NBR = @US_DOT_NBR AND TIN=@TIN";
        /// <summary>
        /// The vehicle table is keyed by US_DOT_NBR and VIN; checkPrismVehicle binds both under
        /// those names.
        /// </summary>
        private static string SQL_SELECT_PRISM_VEHICLE2 = "SELECT * FROM coo.MCS_IR_PRISM_VEH WHERE US_DOT_NBR = @US_DOT_NBR AND VIN = @VIN";
        #region

        /// <summary>
        /// Returns the census row matching both keys, or null when no row matches; if several rows
        /// match, each one is mapped in turn and only the last is returned.
        /// </summary>
        public ODPrismCensusDto checkPrismCensus(int US_DOT_NBR, string TIN_NBR)
        {
            logger.debug("Entering at ODPrismCensusDaoDb2sp.checkPrismCensus()");
            DbDataReader rs = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            ODPrismCensusDto dto = null;
            // This dictionary is used only to write the input values into the fatal log message if
            // the query throws.
            Dictionary<String, Object> data = new Dictionary<String, Object>();
            data.Add("US_DOT_NBR", US_DOT_NBR);
            data.Add("TIN_NBR", TIN_NBR);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_CHECK_PRISM_CENSUS_WITHOUT_ZIP);

                // Two parameters are created and then named in order; each name given to
                // PopulateDBParameter must match a placeholder in the SQL text.
                DbParameter[] parm = CreateDBParameter(cmd, 2);
                PopulateDBParameter(parm[0], "US_DOT_NBR", US_DOT_NBR);
                PopulateDBParameter(parm[1], "TIN_NBR", TIN_NBR);
                cmd.Parameters.AddRange(parm);

                rs = cmd.ExecuteReader();
                // Each Read moves to the next row and replaces dto, so the result is whichever
                // matching row comes last.
                while (rs.Read())
                {
                    dto = this.rsToDto(rs);
                }
            }
            catch (Exception exp)
            {
                // The input values are logged before rethrowing, so the failing keys show up in
                // the log even if the caller swallows the DaoException.
                logger.fatal("Exception occured at ODPrismCensusDaoDb2sp.checkPrismCensus() -Data[" + StringUtil.GiveStringOfParas(data) + "] " + exp);
                // The original exception is passed as the inner exception, which keeps its stack
                // trace for callers.
                throw new DaoException("DbException : ODPrismCensusDaoDb2sp.checkPrismCensus() : " + exp.Message, exp);
            }
            finally
            {
                // Each resource is checked for null because the failure may happen before it is
                // assigned, for example when getting the connection throws. The reader is closed
                // first, then the command, then the connection.
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exiting ODPrismCensusDaoDb2sp.checkPrismCensus()");
            return dto;
        }


        /// <summary>
        /// Carrier lookup by USDOT number and numeric TIN; returns null when no row matches,
        /// otherwise the last matching row.
        /// </summary>
        public ODPrismCarrierDto checkPrismCarrier(int usdotNo, int tinNo)
        {
            logger.debug("Entering at ODPrismCensusDaoDb2sp.checkPrismCarrier()");
            DbDataReader rs = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            ODPrismCarrierDto dto = null;
            // The logged keys are usdotNo and tinNo, the argument names, even though the bound
            // parameters are US_DOT_NBR and TIN.
            Dictionary<String, Object> data = new Dictionary<String, Object>();
            data.Add("usdotNo", usdotNo);
            data.Add("tinNo", tinNo);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_CHECK_PRISM_CARRIER);

                DbParameter[] parm = CreateDBParameter(cmd, 2);
                PopulateDBParameter(parm[0], "US_DOT_NBR", usdotNo);
                // The name TIN matches the @TIN placeholder; the value is bound as an int.
                PopulateDBParameter(parm[1], "TIN", tinNo);
                cmd.Parameters.AddRange(parm);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // rsToCarrierDto reads the reader's current row, so it is called only after
                    // Read has returned true.
                    dto = rsToCarrierDto(rs);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception occured at ODPrismCensusDaoDb2sp.checkPrismCarrier() -Data[" + StringUtil.GiveStringOfParas(data) + "]: " + exp);
                throw new DaoException("DbException : ODPrismCensusDaoDb2sp.checkPrismCarrier() : " + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Ending at ODPrismCensusDaoDb2sp.checkPrismCarrier()");
            return dto;
        }

        /// <summary>
        /// Vehicle lookup by USDOT number and VIN; returns null when no row matches, otherwise the
        /// last matching row.
        /// </summary>
        public ODPrismVehicleDto checkPrismVehicle(int USDOT_NBR, string VIN)
        {
            logger.debug("Entering at ODPrismCensusDaoDb2sp.checkPrismVehicle()");
            DbDataReader rs = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            ODPrismVehicleDto dto = null;


            Dictionary<String, Object> data = new Dictionary<String, Object>();
            data.Add("USDOT_NBR", USDOT_NBR);
            data.Add("VIN", VIN);

            try
            {
                conn = getDatabaseConnection();
                cmd = CreateDBCommand(conn, SQL_SELECT_PRISM_VEHICLE2);

                DbParameter[] parm = CreateDBParameter(cmd, 2);
                // The argument USDOT_NBR is bound under the name US_DOT_NBR to match the
                // @US_DOT_NBR placeholder.
                PopulateDBParameter(parm[0], "US_DOT_NBR", USDOT_NBR);
                PopulateDBParameter(parm[1], "VIN", VIN);
                cmd.Parameters.AddRange(parm);

                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    dto = this.rsToVehicleDto(rs);
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Exception occured at ODPrismCensusDaoDb2sp.checkPrismVehicle() -Data[" + StringUtil.GiveStringOfParas(data) + "]: " + exp);
                throw new DaoException("DbException : ODPrismCensusDaoDb2sp.checkPrismVehicle() : " + exp.Message, exp);
            }
            finally
            {
                if (rs != null)
                {
                    rs.Close();
                }
                if (cmd != null)
                {
                    // Cancel is called on the command before it is disposed; by this point the
                    // reader is already closed.
                    cmd.Cancel();
                    cmd.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return dto;
        }

        #endregion

        /// <summary>
        /// Copies the reader's current row into a new census DTO by column name, and returns null
        /// only when the reader itself is null. Each named column must be in the SELECT * result,
        /// or the base-class getter is called with a name the row does not have.
        /// </summary>
        private ODPrismCensusDto rsToDto(DbDataReader rs)
        {
            ODPrismCensusDto dto = null;
            if (rs != null)
            {
                dto = new ODPrismCensusDto();
                dto.ADDED_DT = getDateTimeValue(rs, "ADDED_DT");
                dto.CARRIER_STATUS_CD = getStringValue(rs, "CARRIER_STATUS_CD");
                dto.CARRIER_TYPE = getStringValue(rs, "CARRIER_TYPE");
                dto.CREATED_DT = getDateTimeValue(rs, "CREATED_DT");
                dto.DBA_NAME = getStringValue(rs, "DBA_NAME");
                dto.FILE_TYPE = getStringValue(rs, "FILE_TYPE");
                dto.ICC_NBR1 = getStringValue(rs, "ICC_NBR1");
                dto.ICC_NBR2 = getStringValue(rs, "ICC_NBR2");
                dto.ICC_NBR3 = getStringValue(rs, "ICC_NBR3");
                dto.INTERSTATE = getStringValue(rs, "INTERSTATE");
                dto.INTERSTATE_HAZ = getStringValue(rs, "INTERSTATE_HAZ");
                dto.INTRASTATE = getStringValue(rs, "INTRASTATE");
                dto.INTRASTATE_HAZ = getStringValue(rs, "INTRASTATE_HAZ");
                dto.LEGAL_NAME = getStringValue(rs, "LEGAL_NAME");
                dto.MAIL_CITY = getStringValue(rs, "MAIL_CITY");
                dto.MAIL_COUNTY_CD = getStringValue(rs, "MAIL_COUNTY_CD");
                dto.MAIL_STATE_CD = getStringValue(rs, "MAIL_STATE_CD");
                dto.MAIL_STREET = getStringValue(rs, "MAIL_STREET");
                dto.MAIL_ZIP_CD = getStringValue(rs, "MAIL_ZIP_CD");
                dto.MCS150_UPD_DATE = getDateTimeValue(rs, "MCS150_UPD_DATE");
                dto.MCSIP_DT = getDateTimeValue(rs, "MCSIP_DT");
                dto.MCSIP_STEP = getStringValue(rs, "MCSIP_STEP");
                dto.NAME_ALPHA = getStringValue(rs, "NAME_ALPHA");
                dto.OFF_PHONE_NBR = getStringValue(rs, "OFF_PHONE_NBR");
                dto.PHYS_CITY = getStringValue(rs, "PHYS_CITY");
                dto.PHYS_COUNTY_CD = getStringValue(rs, "PHYS_COUNTY_CD");
                dto.PHYS_STATE_CD = getStringValue(rs, "PHYS_STATE_CD");
                dto.PHYS_STREET = getStringValue(rs, "PHYS_STREET");
                dto.PHYS_ZIP_CD = getStringValue(rs, "PHYS_ZIP_CD");
                dto.RECORD_TYPE = getStringValue(rs, "RECORD_TYPE");
                dto.SAFESTAT_DATE = getDateTimeValue(rs, "SAFESTAT_DATE");
                dto.SAFESTAT_SCORE = getStringValue(rs, "SAFESTAT_SCORE");
                dto.TIN_NBR = getStringValue(rs, "TIN_NBR");
                // The TIN_TYPE property comes from the column named TIN_TYP.
                dto.TIN_TYPE = getStringValue(rs, "TIN_TYP");
                dto.UPDATED_DT = getDateTimeValue(rs, "UPDATED_DT");
                // The USDOT_NBR property is filled from the US_DOT_NBR column and read as an int.
                dto.USDOT_NBR = getIntValue(rs, "US_DOT_NBR");
                dto.USER_ID = getStringValue(rs, "USER_ID");
                dto.LAST_UPD_TS = this.getDateTimeValue(rs, "LAST_UPD_TS");
                dto.LAST_UPD_USERID = this.getStringValue(rs, "LAST_UPD_USERID");

            }
            return dto;
        }

        /// <summary>
        /// Copies the current vehicle row into a new DTO by column name; returns null only when the
        /// reader is null.
        /// </summary>
        private ODPrismVehicleDto rsToVehicleDto(DbDataReader rs)
        {
            ODPrismVehicleDto dto = null;
            if (rs != null)
            {
                dto = new ODPrismVehicleDto();
                dto.CAR_FILE_CREATED_DT = getDateTimeValue(rs, "CAR_FILE_CREATED_DT");
                dto.FILE_TYPE = getStringValue(rs, "FILE_TYPE");
                dto.LAST_UPD_TS = getDateTimeValue(rs, "LAST_UPD_TS");
                dto.LAST_UPD_USERID = getStringValue(rs, "LAST_UPD_USERID");
                dto.MAKE = getStringValue(rs, "MAKE");
                // MODEL_YEAR is read as an int through the base-class getter.
                dto.MODEL_YEAR = getIntValue(rs, "MODEL_YEAR");
                dto.PLATE_NBR = getStringValue(rs, "PLATE_NBR");
                dto.RECORD_TYPE = getStringValue(rs, "RECORD_TYPE");
                dto.REG_EFFECTIVE_DT = getDateTimeValue(rs, "REG_EFFECTIVE_DT");
                dto.REG_EXPIRY_DT = getDateTimeValue(rs, "REG_EXPIRY_DT");
                dto.REG_JUR = getStringValue(rs, "REG_JUR");
                dto.US_DOT_NBR = getIntValue(rs, "US_DOT_NBR");
                dto.VEH_FILE_CREATED_DT = getDateTimeValue(rs, "VEH_FILE_CREATED_DT");
                dto.VIN = getStringValue(rs, "VIN");
                dto.TARGET_HIST_IND = getStringValue(rs, "TARGET_HIST_IND");
                dto.TARGET_HIST_DT = getDateTimeValue(rs, "TARGET_HIST_DT");
            }
            return dto;
        }

        /// <summary>
        /// Copies the current carrier row into a new DTO by column name; returns null only when the
        /// reader is null.
        /// </summary>
        private ODPrismCarrierDto rsToCarrierDto(DbDataReader rs)
        {
            ODPrismCarrierDto dto = null;
            if (rs != null)
            {
                dto = new ODPrismCarrierDto();
                dto.CREATED_DT = getDateTimeValue(rs, "CREATED_DT");
                dto.DBA_NAME = getStringValue(rs, "DBA_NAME");
                dto.FILE_TYPE = getStringValue(rs, "FILE_TYPE");
                dto.LAST_UPD_TS = getDateTimeValue(rs, "LAST_UPD_TS");
                dto.LAST_UPD_USERID = getStringValue(rs, "LAST_UPD_USERID");
                dto.LEGAL_NAME = getStringValue(rs, "LEGAL_NAME");
                dto.MCMIS_LAST_UPD_DT = getDateTimeValue(rs, "MCMIS_LAST_UPD_DT");
                dto.MCMIS_LAST_UPD_USERID = getStringValue(rs, "MCMIS_LAST_UPD_USERID");
                dto.MCSIP_FLAG = getStringValue(rs, "MCSIP_FLAG");
                dto.MCSIP_STEP =getStringValue(rs, "MCSIP_STEP");
                dto.MCSIP_STEP_DT = getDateTimeValue(rs, "MCSIP_STEP_DT");
                dto.PHYS_CITY = getStringValue(rs, "PHYS_CITY");
                dto.PHYS_COUNTY_CD = getStringValue(rs, "PHYS_COUNTY_CD");
                dto.PHYS_STATE_CD = getStringValue(rs, "PHYS_STATE_CD");
                dto.PHYS_STREET = getStringValue(rs, "PHYS_STREET");
                dto.PHYS_ZIP_CD = getStringValue(rs, "PHYS_ZIP_CD");
                dto.SAFE_STAT_DT = getDateTimeValue(rs, "SAFE_STAT_DT");
                dto.SAFE_STAT_IND = getStringValue(rs, "SAFE_STAT_IND");
                // TIN is read as an int, matching the int tinNo that checkPrismCarrier binds.
                dto.TIN = getIntValue(rs, "TIN");
                // As in the census mapper, TIN_TYPE comes from the TIN_TYP column.
                dto.TIN_TYPE = getStringValue(rs, "TIN_TYP");
                dto.US_DOT_NBR = getIntValue(rs, "US_DOT_NBR");
                dto.TARGET_HIST_IND = getStringValue(rs, "TARGET_HIST_IND");
                dto.TARGET_HIST_DT = getDateTimeValue(rs, "TARGET_HIST_DT");
                // RECORD_TYPE is read from the column named RECORD_TYP here, while the census and
                // vehicle mappers read RECORD_TYPE.
                dto.RECORD_TYPE = getStringValue(rs, "RECORD_TYP");
            }
            return dto;
        }
    }
}
