/*
 * Stores and reads PRISM census, carrier and vehicle rows and safety-check entries in tables under
 * SCHEMA_TRANS, and runs the carrier validations that turn those rows into AppErrors. The query
 * and write methods each get their own connection from the IDao helper, bind named parameters, run
 * one statement (or one per array element) and close the connection in a finally block, so no
 * transaction spans two calls. Rows are mapped to DTOs by shared reader-mapping methods. For each
 * of the three PRISM tables, the single-row insert and the update share one parameter binder, so
 * each SQL string and its binder must use the same parameter names. The validation methods call
 * the lookups here, and the carrier safety check may also write a safety-check entry whose UID
 * comes from the current maximum. A separate bulk-load path writes a command built from settings
 * and connection-string credentials into a batch file, pipes it into a command shell, and then
 * deletes the file.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using System.Data.SqlClient;

namespace GenDataLayer.Standard.Dao.Sql
{
    

    /// <summary>
    /// Implements the PrismCensusDao contract on top of BasicDao. Every SQL statement is a string
    /// field concatenated with the SCHEMA_TRANS prefix, and methods differ mainly in which string
    /// they run and which parameters they bind.
    /// </summary>
    public class PrismCensusDaoSql : BasicDao, PrismCensusDao
    {
        /// <summary>
        /// Supplies the CVIEW/PRISM override flag read by the validation methods, and the service
        /// name, fallback credentials and file paths used by bulkInsertPrismBaseLine. It is
        /// assigned only in the constructor.
        /// </summary>
        private readonly IIrpSettings irpSettings;

        /// <summary>
        /// Inserts one safety-check row of 17 columns. setSafetyStatement must bind exactly these
        /// parameter names. UID1 is a bound value supplied by the caller, not generated by the
        /// statement.
        /// </summary>
        private string INSERT_INTO_SAFETY = "INSERT INTO " + SCHEMA_TRANS + ".MCS_SAFETY_CHECK " +
            " (ACCOUNT_NBR, ENTRY_DT, FL_EXP_CCYY, FL_EXP_MM, FL_NBR, LAST_UPD_TS, LAST_UPD_USERID, MCS_COMMENT, MCSIP_FLAG, MCSIP_LEVEL, " +
            " OPERATION_TYPE, TIN, UID1, USDOT_NBR, VIN_ID, OFFICE_ID, WORKSTATION_ID) " +
            " VALUES " +
            " (@ACCOUNT_NBR, @ENTRY_DT, @FL_EXP_CCYY, @FL_EXP_MM, @FL_NBR, @LAST_UPD_TS, @LAST_UPD_USERID, @MCS_COMMENT, @MCSIP_FLAG, @MCSIP_LEVEL, " +
            " @OPERATION_TYPE, @TIN, @UID1, @USDOT_NBR, @VIN_ID, @OFFICE_ID, @WORKSTATION_ID) ";

        /// <summary>
        /// Reads the largest UID1 in the safety-check table. getMaxUid adds one to it to number the
        /// next entry.
        /// </summary>
        private string MAX_SAFETY_UID = "SELECT MAX(UID1) MAXUID1 FROM " + SCHEMA_TRANS + ".MCS_SAFETY_CHECK";

        /// <summary>
        /// Inserts one census row of 40 columns. Both setStatement and the array insert create 40
        /// parameters whose names must match these @ names.
        /// </summary>
        private static string SQL_INSERT_PRISM_CENSUS = " INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_PRISM_CENSUS " +
            " (US_DOT_NBR, FILE_TYPE, RECORD_TYPE, ICC_NBR1, ICC_NBR2, ICC_NBR3, TIN_TYP, TIN_NBR, LEGAL_NAME, DBA_NAME, " +
            " PHYS_STREET, PHYS_CITY, PHYS_STATE_CD, PHYS_ZIP_CD, PHYS_COUNTY_CD, OFF_PHONE_NBR, MAIL_STREET, MAIL_CITY, " +
            " MAIL_STATE_CD, MAIL_ZIP_CD, MAIL_COUNTY_CD, CARRIER_STATUS_CD, CREATED_DT, ADDED_DT, UPDATED_DT, USER_ID, " +
            " CARRIER_TYPE, INTERSTATE, INTERSTATE_HAZ, INTRASTATE, INTRASTATE_HAZ, MCSIP_STEP, MCSIP_DT, SAFESTAT_SCORE, " +
            " SAFESTAT_DATE, NAME_ALPHA, MCS150_UPD_DATE, LAST_UPD_TS, LAST_UPD_USERID, WORKSTATION_ID) " +
            " VALUES " +
            " (@US_DOT_NBR, @FILE_TYPE, @RECORD_TYPE, @ICC_NBR1, @ICC_NBR2, @ICC_NBR3, @TIN_TYP, @TIN_NBR, @LEGAL_NAME, @DBA_NAME, " +
            " @PHYS_STREET, @PHYS_CITY, @PHYS_STATE_CD, @PHYS_ZIP_CD, @PHYS_COUNTY_CD, @OFF_PHONE_NBR, @MAIL_STREET, @MAIL_CITY, " +
            " @MAIL_STATE_CD, @MAIL_ZIP_CD, @MAIL_COUNTY_CD, @CARRIER_STATUS_CD, @CREATED_DT, @ADDED_DT, @UPDATED_DT, @USER_ID, " +
            " @CARRIER_TYPE, @INTERSTATE, @INTERSTATE_HAZ, @INTRASTATE, @INTRASTATE_HAZ, @MCSIP_STEP, @MCSIP_DT, @SAFESTAT_SCORE, " +
            " @SAFESTAT_DATE, @NAME_ALPHA, @MCS150_UPD_DATE, @LAST_UPD_TS, @LAST_UPD_USERID, @WORKSTATION_ID)";

        /// <summary>
        /// Deletes every census row carrying the given DOT number, so one execution may remove
        /// several rows or none.
        /// </summary>
        private static string SQL_DELETE_PRISM_CENSUS = "DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CENSUS " +
            " WHERE US_DOT_NBR=@US_DOT_NBR";

        /// <summary>
        /// Rewrites every non-key census column of the rows with the given DOT number. Because it
        /// reuses setStatement, it must keep exactly the same parameter names as the census insert.
        /// </summary>
        private static string SQL_UPDATE_PRISM_CENSUS = "UPDATE " + SCHEMA_TRANS + ".MCS_IR_PRISM_CENSUS " +
            " SET FILE_TYPE =@FILE_TYPE, RECORD_TYPE =@RECORD_TYPE, ICC_NBR1 =@ICC_NBR1, ICC_NBR2 =@ICC_NBR2, ICC_NBR3 =@ICC_NBR3, " +
            " TIN_TYP =@TIN_TYP, TIN_NBR =@TIN_NBR, LEGAL_NAME =@LEGAL_NAME, DBA_NAME =@DBA_NAME, PHYS_STREET =@PHYS_STREET, " +
            " PHYS_CITY =@PHYS_CITY, PHYS_STATE_CD =@PHYS_STATE_CD, PHYS_ZIP_CD =@PHYS_ZIP_CD, PHYS_COUNTY_CD =@PHYS_COUNTY_CD, " +
            " OFF_PHONE_NBR =@OFF_PHONE_NBR, MAIL_STREET =@MAIL_STREET, MAIL_CITY =@MAIL_CITY, MAIL_STATE_CD =@MAIL_STATE_CD, " +
            " MAIL_ZIP_CD =@MAIL_ZIP_CD, MAIL_COUNTY_CD =@MAIL_COUNTY_CD, CARRIER_STATUS_CD =@CARRIER_STATUS_CD, " +
            " CREATED_DT =@CREATED_DT, ADDED_DT =@ADDED_DT, UPDATED_DT =@UPDATED_DT, USER_ID =@USER_ID, CARRIER_TYPE =@CARRIER_TYPE, " +
            " INTERSTATE =@INTERSTATE, INTERSTATE_HAZ =@INTERSTATE_HAZ, INTRASTATE =@INTRASTATE, INTRASTATE_HAZ =@INTRASTATE_HAZ, " +
            " MCSIP_STEP =@MCSIP_STEP, MCSIP_DT =@MCSIP_DT, SAFESTAT_SCORE =@SAFESTAT_SCORE, SAFESTAT_DATE =@SAFESTAT_DATE, " +
            " NAME_ALPHA =@NAME_ALPHA, MCS150_UPD_DATE =@MCS150_UPD_DATE, LAST_UPD_TS =@LAST_UPD_TS, " +
            " LAST_UPD_USERID =@LAST_UPD_USERID, WORKSTATION_ID=@WORKSTATION_ID " +
            " WHERE US_DOT_NBR =@US_DOT_NBR";

        /// <summary>
        /// Selects the full census column list for one DOT number. The list must cover every column
        /// name that rsToDto reads.
        /// </summary>
        private static string SQL_SELECT_PRISM_CENSUS = "SELECT ADDED_DT, CARRIER_STATUS_CD, CARRIER_TYPE, CREATED_DT, DBA_NAME, FILE_TYPE, " +
            " ICC_NBR1, ICC_NBR2, ICC_NBR3, INTERSTATE, INTERSTATE_HAZ, INTRASTATE, INTRASTATE_HAZ, LAST_UPD_TS, LAST_UPD_USERID, " +
            " LEGAL_NAME, MAIL_CITY, MAIL_COUNTY_CD, MAIL_STATE_CD, MAIL_STREET, MAIL_ZIP_CD, MCS150_UPD_DATE, MCSIP_DT, MCSIP_STEP, " +
            " NAME_ALPHA, OFF_PHONE_NBR, PHYS_CITY, PHYS_COUNTY_CD, PHYS_STATE_CD, PHYS_STREET, PHYS_ZIP_CD, RECORD_TYPE, " +
            " SAFESTAT_DATE, SAFESTAT_SCORE, TIN_NBR, TIN_TYP, UPDATED_DT, USER_ID, US_DOT_NBR, WORKSTATION_ID " +
            " FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CENSUS " +
            " WHERE US_DOT_NBR =@US_DOT_NBR ";

        /// <summary>
        /// Census lookup by TIN with the most recently updated row first, so a caller that maps
        /// only the first row gets the latest UPDATED_DT.
        /// </summary>
        private static string SQL_SELECT_PRISM_CENSUS_WITH_TIN = "SELECT ADDED_DT, CARRIER_STATUS_CD, CARRIER_TYPE, CREATED_DT, DBA_NAME, FILE_TYPE, " +
            " ICC_NBR1, ICC_NBR2, ICC_NBR3, INTERSTATE, INTERSTATE_HAZ, INTRASTATE, INTRASTATE_HAZ, LAST_UPD_TS, LAST_UPD_USERID, " +
            " LEGAL_NAME, MAIL_CITY, MAIL_COUNTY_CD, MAIL_STATE_CD, MAIL_STREET, MAIL_ZIP_CD, MCS150_UPD_DATE, MCSIP_DT, MCSIP_STEP, " +
            " NAME_ALPHA, OFF_PHONE_NBR, PHYS_CITY, PHYS_COUNTY_CD, PHYS_STATE_CD, PHYS_STREET, PHYS_ZIP_CD, RECORD_TYPE, " +
            " SAFESTAT_DATE, SAFESTAT_SCORE, TIN_NBR, TIN_TYP, UPDATED_DT, USER_ID, US_DOT_NBR, WORKSTATION_ID " +
            " FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CENSUS WHERE TIN_NBR =@TIN_NBR " +
            " ORDER BY UPDATED_DT DESC";

        /// <summary>
        /// Removes all carrier rows for a DOT number, whatever their target dates.
        /// </summary>
        private static string SQL_DELETE_PRISM_CARRIER = "DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CARRIER " +
            " WHERE US_DOT_NBR=@US_DOT_NBR";

        /// <summary>
        /// Inserts one carrier row of 25 columns. TARGET_HIST_DT is included because, together with
        /// the DOT number, it identifies the row for updates.
        /// </summary>
        private static string SQL_INSERT_PRISM_CARRIER = "INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_PRISM_CARRIER " +
            " (CREATED_DT, DBA_NAME, FILE_TYPE, LAST_UPD_TS, LAST_UPD_USERID, LEGAL_NAME, MCMIS_LAST_UPD_DT, MCMIS_LAST_UPD_USERID, " +
            " MCSIP_FLAG, MCSIP_STEP, MCSIP_STEP_DT, PHYS_CITY, PHYS_COUNTY_CD, PHYS_STATE_CD, PHYS_STREET, PHYS_ZIP_CD, RECORD_TYP, " +
            " SAFE_STAT_DT, SAFE_STAT_IND, TARGET_HIST_DT, TARGET_HIST_IND, TIN, TIN_TYP, US_DOT_NBR, WORKSTATION_ID) " +
            " VALUES " +
            " (@CREATED_DT, @DBA_NAME, @FILE_TYPE, @LAST_UPD_TS, @LAST_UPD_USERID, @LEGAL_NAME, @MCMIS_LAST_UPD_DT, @MCMIS_LAST_UPD_USERID, " +
            " @MCSIP_FLAG, @MCSIP_STEP, @MCSIP_STEP_DT, @PHYS_CITY, @PHYS_COUNTY_CD, @PHYS_STATE_CD, @PHYS_STREET, @PHYS_ZIP_CD, @RECORD_TYP, " +
            " @SAFE_STAT_DT, @SAFE_STAT_IND, @TARGET_HIST_DT, @TARGET_HIST_IND, @TIN, @TIN_TYP, @US_DOT_NBR, @WORKSTATION_ID)";

        /// <summary>
        /// Returns all carrier rows for a DOT number, newest target date first. Which row a caller
        /// ends up with depends on whether it keeps the first or the last row read.
        /// </summary>
        private static string SQL_SELECT_PRISM_CARRIER = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CARRIER " +
            " WHERE US_DOT_NBR =@US_DOT_NBR " +
            " ORDER BY TARGET_HIST_DT DESC";

        /// <summary>
        /// Updates one carrier row chosen by DOT number and target date. Both appear only in the
        /// WHERE clause, so neither value can be changed through this statement.
        /// </summary>
        private static string SQL_UPDATE_PRISM_CARRIER = "UPDATE " + SCHEMA_TRANS + ".MCS_IR_PRISM_CARRIER " +
            " SET FILE_TYPE =@FILE_TYPE, MCSIP_FLAG =@MCSIP_FLAG, LEGAL_NAME =@LEGAL_NAME, DBA_NAME =@DBA_NAME, " +
            " PHYS_STREET =@PHYS_STREET, PHYS_CITY =@PHYS_CITY, PHYS_COUNTY_CD =@PHYS_COUNTY_CD, PHYS_STATE_CD =@PHYS_STATE_CD, " +
            " PHYS_ZIP_CD =@PHYS_ZIP_CD, MCSIP_STEP =@MCSIP_STEP, MCSIP_STEP_DT =@MCSIP_STEP_DT, SAFE_STAT_IND =@SAFE_STAT_IND, " +
            " SAFE_STAT_DT =@SAFE_STAT_DT, TIN_TYP =@TIN_TYP, TIN =@TIN, CREATED_DT =@CREATED_DT, " +
            " MCMIS_LAST_UPD_DT =@MCMIS_LAST_UPD_DT, MCMIS_LAST_UPD_USERID =@MCMIS_LAST_UPD_USERID, LAST_UPD_TS =@LAST_UPD_TS, " +
            " LAST_UPD_USERID =@LAST_UPD_USERID, TARGET_HIST_IND =@TARGET_HIST_IND, RECORD_TYP =@RECORD_TYP, WORKSTATION_ID=@WORKSTATION_ID " +
            " WHERE US_DOT_NBR =@US_DOT_NBR " +
            " AND TARGET_HIST_DT =@TARGET_HIST_DT";

        /// <summary>
        /// Removes every vehicle row for a DOT number, across all VINs, plates and jurisdictions.
        /// </summary>
        private static string SQL_DELETE_PRISM_VEHICLE = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_VEH " +
            " WHERE US_DOT_NBR=@US_DOT_NBR ";

        /// <summary>
        /// Inserts one vehicle row of 17 columns, bound by setStatementForVehicle.
        /// </summary>
        private static string SQL_INSERT_PRISM_VEHICLE = "INSERT INTO " + SCHEMA_TRANS + ".MCS_IR_PRISM_VEH " +
            " (CAR_FILE_CREATED_DT, FILE_TYPE, LAST_UPD_TS, LAST_UPD_USERID, MAKE, MODEL_YEAR, PLATE_NBR, RECORD_TYPE, " +
            " REG_EFFECTIVE_DT, REG_EXPIRY_DT, REG_JUR, TARGET_HIST_DT, TARGET_HIST_IND, US_DOT_NBR, VEH_FILE_CREATED_DT, VIN, WORKSTATION_ID) " +
            " VALUES " +
            " (@CAR_FILE_CREATED_DT, @FILE_TYPE, @LAST_UPD_TS, @LAST_UPD_USERID, @MAKE, @MODEL_YEAR, @PLATE_NBR, @RECORD_TYPE, " +
            " @REG_EFFECTIVE_DT, @REG_EXPIRY_DT, @REG_JUR, @TARGET_HIST_DT, @TARGET_HIST_IND, @US_DOT_NBR, @VEH_FILE_CREATED_DT, @VIN, @WORKSTATION_ID)";

        /// <summary>
        /// Finds the row by DOT number, VIN, jurisdiction and plate. DOT is also set, but to the
        /// same value it is matched on. VIN, plate, jurisdiction and target date are not in the SET
        /// list, so they stay unchanged.
        /// </summary>
        private static string SQL_UPDATE_PRISM_VEHICLE = "UPDATE " + SCHEMA_TRANS + ".MCS_IR_PRISM_VEH " +
            " SET US_DOT_NBR =@US_DOT_NBR, FILE_TYPE =@FILE_TYPE, RECORD_TYPE =@RECORD_TYPE, REG_EFFECTIVE_DT =@REG_EFFECTIVE_DT, " +
            " REG_EXPIRY_DT =@REG_EXPIRY_DT, MAKE =@MAKE, MODEL_YEAR =@MODEL_YEAR, CAR_FILE_CREATED_DT =@CAR_FILE_CREATED_DT, " +
            " VEH_FILE_CREATED_DT =@VEH_FILE_CREATED_DT, LAST_UPD_TS =@LAST_UPD_TS, LAST_UPD_USERID =@LAST_UPD_USERID, " +
            " TARGET_HIST_IND =@TARGET_HIST_IND, WORKSTATION_ID=@WORKSTATION_ID " +
            " WHERE US_DOT_NBR =@US_DOT_NBR AND VIN =@VIN AND REG_JUR =@REG_JUR AND PLATE_NBR =@PLATE_NBR";

        /// <summary>
        /// Vehicle lookup on the same four-part key used by the vehicle update and the single-row
        /// vehicle delete.
        /// </summary>
        private static string SQL_SELECT_PRISM_VEHICLE_FOR_REG_JUR = "SELECT CAR_FILE_CREATED_DT, FILE_TYPE, LAST_UPD_TS, LAST_UPD_USERID, MAKE, " +
            " MODEL_YEAR, PLATE_NBR, RECORD_TYPE, REG_EFFECTIVE_DT, REG_EXPIRY_DT, REG_JUR, TARGET_HIST_DT, TARGET_HIST_IND, " +
            " US_DOT_NBR, VEH_FILE_CREATED_DT, VIN, WORKSTATION_ID " +
            " FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_VEH " +
            " WHERE US_DOT_NBR =@US_DOT_NBR AND VIN =@VIN AND " +
            " PLATE_NBR=@PLATE_NBR AND REG_JUR=@REG_JUR";

        /// <summary>
        /// Vehicle lookup by DOT, VIN and plate without the jurisdiction, so one vehicle registered
        /// in several jurisdictions can match several rows.
        /// </summary>
        private static string SQL_SELECT_PRISM_VEHICLE = "SELECT CAR_FILE_CREATED_DT, FILE_TYPE, LAST_UPD_TS, LAST_UPD_USERID, MAKE, " +
            " MODEL_YEAR, PLATE_NBR, RECORD_TYPE, REG_EFFECTIVE_DT, REG_EXPIRY_DT, REG_JUR, TARGET_HIST_DT, TARGET_HIST_IND, " +
            " US_DOT_NBR, VEH_FILE_CREATED_DT, VIN, WORKSTATION_ID " +
            " FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_VEH " +
            " WHERE US_DOT_NBR =@US_DOT_NBR AND " +
            " VIN =@VIN AND PLATE_NBR=@PLATE_NBR";

        /// <summary>
        /// Returns carrier rows matching both DOT number and TIN, with no ordering.
        /// </summary>
        private static string SQL_CHECK_PRISM_CARRIER = "SELECT CREATED_DT, DBA_NAME, FILE_TYPE, LAST_UPD_TS, LAST_UPD_USERID, LEGAL_NAME, " +
            " MCMIS_LAST_UPD_DT, MCMIS_LAST_UPD_USERID, MCSIP_FLAG, MCSIP_STEP, MCSIP_STEP_DT, PHYS_CITY, PHYS_COUNTY_CD, " +
            " PHYS_STATE_CD, PHYS_STREET, PHYS_ZIP_CD, RECORD_TYP, SAFE_STAT_DT, SAFE_STAT_IND, TARGET_HIST_DT, TARGET_HIST_IND, " +
            " TIN, TIN_TYP, US_DOT_NBR, WORKSTATION_ID " +
            " FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CARRIER " +
            " WHERE US_DOT_NBR =@US_DOT_NBR AND TIN=@TIN";

        /// <summary>
        /// Wraps a TOP 1 query ordered by TARGET_HIST_DT descending, so at most one row comes back:
        /// the entry with the latest target date for that DOT number and TIN.
        /// </summary>
        private static string SQL_CHECK_PRISM_CARRIER_SAFETY = "SELECT * FROM (SELECT TOP 1 * FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CARRIER PC " +
            " WHERE PC.US_DOT_NBR =@US_DOT_NBR AND " +
            " PC.TIN=@TIN  ORDER BY PC.TARGET_HIST_DT  DESC) LATEST_CARRIER";

        /// <summary>
        /// Census lookup that must match ZIP, DOT number and TIN exactly. The ZIP is compared with
        /// equals, not as a prefix.
        /// </summary>
        private static string SQL_CHECK_PRISM_CENSUS = "SELECT ADDED_DT, CARRIER_STATUS_CD, CARRIER_TYPE, CREATED_DT, DBA_NAME, FILE_TYPE, " +
            " ICC_NBR1, ICC_NBR2, ICC_NBR3, INTERSTATE, INTERSTATE_HAZ, INTRASTATE, INTRASTATE_HAZ, LAST_UPD_TS, LAST_UPD_USERID, " +
            " LEGAL_NAME, MAIL_CITY, MAIL_COUNTY_CD, MAIL_STATE_CD, MAIL_STREET, MAIL_ZIP_CD, MCS150_UPD_DATE, MCSIP_DT, MCSIP_STEP, " +
            " NAME_ALPHA, OFF_PHONE_NBR, PHYS_CITY, PHYS_COUNTY_CD, PHYS_STATE_CD, PHYS_STREET, PHYS_ZIP_CD, RECORD_TYPE, " +
            " SAFESTAT_DATE, SAFESTAT_SCORE, TIN_NBR, TIN_TYP, UPDATED_DT, USER_ID, US_DOT_NBR, WORKSTATION_ID " +
            " FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CENSUS " +
            " WHERE PHYS_ZIP_CD =@PHYS_ZIP_CD " +
            " AND US_DOT_NBR =@US_DOT_NBR " +
            " AND TIN_NBR =@TIN_NBR";

        /// <summary>
        /// Returns vehicle rows for a DOT number and VIN, with any plate or jurisdiction.
        /// </summary>
        private static string SQL_SELECT_PRISM_VEHICLE2 = "SELECT CAR_FILE_CREATED_DT, FILE_TYPE, LAST_UPD_TS, LAST_UPD_USERID, MAKE, " +
            " MODEL_YEAR, PLATE_NBR, RECORD_TYPE, REG_EFFECTIVE_DT, REG_EXPIRY_DT, REG_JUR, TARGET_HIST_DT, TARGET_HIST_IND, " +
            " US_DOT_NBR, VEH_FILE_CREATED_DT, VIN, WORKSTATION_ID " +
            " FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_VEH " +
            " WHERE US_DOT_NBR =@US_DOT_NBR AND " +
            " VIN =@VIN";

        /// <summary>
        /// TRUNCATE empties the whole census table in one statement, with no filter and no
        /// parameters.
        /// </summary>
        private static string SQL_DELETE_RECORDS_PRISM_CENSUS = "TRUNCATE TABLE " + SCHEMA_TRANS + ".MCS_IR_PRISM_CENSUS";

        /// <summary>
        /// Empties the whole carrier table, every DOT number and every target date.
        /// </summary>
        private static string SQL_DELETE_PRISM_CARRIER_RECORDS = "TRUNCATE TABLE " + SCHEMA_TRANS + ".MCS_IR_PRISM_CARRIER";

        /// <summary>
        /// Empties the whole vehicle table.
        /// </summary>
        private static string SQL_DELETE_PRISM_VEHICLE_RECORDS = "TRUNCATE TABLE " + SCHEMA_TRANS + ".MCS_IR_PRISM_VEH";

        /// <summary>
        /// Same census lookup as SQL_CHECK_PRISM_CENSUS, but matching only DOT number and TIN.
        /// </summary>
        private static string SQL_CHECK_PRISM_CENSUS_WITHOUT_ZIP = "SELECT ADDED_DT, CARRIER_STATUS_CD, CARRIER_TYPE, CREATED_DT, DBA_NAME, FILE_TYPE, " +
            " ICC_NBR1, ICC_NBR2, ICC_NBR3, INTERSTATE, INTERSTATE_HAZ, INTRASTATE, INTRASTATE_HAZ, LAST_UPD_TS, LAST_UPD_USERID, " +
            " LEGAL_NAME, MAIL_CITY, MAIL_COUNTY_CD, MAIL_STATE_CD, MAIL_STREET, MAIL_ZIP_CD, MCS150_UPD_DATE, MCSIP_DT, MCSIP_STEP, " +
            " NAME_ALPHA, OFF_PHONE_NBR, PHYS_CITY, PHYS_COUNTY_CD, PHYS_STATE_CD, PHYS_STREET, PHYS_ZIP_CD, RECORD_TYPE, " +
            " SAFESTAT_DATE, SAFESTAT_SCORE, TIN_NBR, TIN_TYP, UPDATED_DT, USER_ID, US_DOT_NBR, WORKSTATION_ID " +
            " FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CENSUS " +
            " WHERE US_DOT_NBR =@US_DOT_NBR " +
            " AND TIN_NBR =@TIN_NBR";

        /// <summary>
        /// Deletes the single vehicle row keyed by DOT, VIN, plate and jurisdiction, the same key
        /// the vehicle update uses.
        /// </summary>
        private static string SQL_DELETE_PRISM_VEH = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_VEH " +
            " WHERE US_DOT_NBR=@US_DOT_NBR AND " +
            " VIN=@VIN AND " +
            " PLATE_NBR=@PLATE_NBR AND " +
            " REG_JUR=@REG_JUR";

        /// <summary>
        /// Returns carrier rows for a DOT number at one exact TARGET_HIST_DT value, compared for
        /// equality, including the time part.
        /// </summary>
        private static string SQL_SELECT_PRISM_CARRIER_FOR_TARGET_DT = "SELECT CREATED_DT, DBA_NAME, FILE_TYPE, LAST_UPD_TS, LAST_UPD_USERID, LEGAL_NAME, " +
            " MCMIS_LAST_UPD_DT, MCMIS_LAST_UPD_USERID, MCSIP_FLAG, MCSIP_STEP, MCSIP_STEP_DT, PHYS_CITY, PHYS_COUNTY_CD, " +
            " PHYS_STATE_CD, PHYS_STREET, PHYS_ZIP_CD, RECORD_TYP, SAFE_STAT_DT, SAFE_STAT_IND, TARGET_HIST_DT, TARGET_HIST_IND, " +
            " TIN, TIN_TYP, US_DOT_NBR, WORKSTATION_ID " +
            " FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CARRIER " +
            " WHERE US_DOT_NBR =@US_DOT_NBR AND " +
            " TARGET_HIST_DT=@TARGET_HIST_DT";

        /// <summary>
        /// Filters on eight fixed safety-check columns. getSafetyCheckDto appends VIN, MCSIP flag
        /// and operation type conditions only for non-blank values. ENTRY_DT must match exactly, so
        /// a value with a time part finds only entries stored with that same time.
        /// </summary>
        private static string GET_SAFETY_CHECK_DTO = "Select * from " + SCHEMA_TRANS + ".MCS_SAFETY_CHECK " +
            " where ACCOUNT_NBR =@ACCOUNT_NBR " +
            " and FL_NBR =@FL_NBR " +
            " and FL_EXP_CCYY =@FL_EXP_CCYY " +
            " and FL_EXP_MM =@FL_EXP_MM " +
            " and USDOT_NBR =@USDOT_NBR " +
            " and TIN =@TIN " +
            " and ENTRY_DT =@ENTRY_DT " +
            " and MCSIP_LEVEL =@MCSIP_LEVEL";

        #region Constructor
        /// <summary>
        /// This constructor holds a daoimpl instance and always be there for all its instances.
        /// </summary>
        /// <param name="daoImpl"></param>
        /// <param name="irpSettings"></param>
        public PrismCensusDaoSql(IDao daoImpl, IIrpSettings irpSettings)
        {
            // These assignments set up what every method uses: _daoImpl supplies every connection,
            // command, parameter and typed reader getter, and logger receives the entry, exit and
            // failure lines.
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(PrismCensusDaoSql));
            _isInitialized = true;
            this.irpSettings = irpSettings;
        }
        #endregion constructor

        /// <summary>
        /// Returns the sort column when it is a plain column name, otherwise the default column.
        /// </summary>
        private static string getSafeSortExpression(string sortExpression)
        {
            // A null argument becomes an empty string. The pattern below needs at least one
            // character, so null and empty input both fall back to the default column.
            string column = sortExpression == null ? "" : sortExpression.Trim();
            // Accepts only letters, digits, underscores and dots. LEGAL_NAME or PC.TIN pass, while
            // 'LEGAL_NAME DESC' or anything with a comma or quote is replaced. The result is
            // pasted into ORDER BY text rather than bound as a parameter.
            if (Regex.IsMatch(column, @"^[A-Za-z0-9_\.]+$"))
            {
                return column;
            }
            // US_DOT_NBR exists in the census, carrier and vehicle tables alike, so this fallback
            // works for all three paged queries.
            return "US_DOT_NBR";
        }

        /// <summary>
        ///  This method inserts the given Prism Census records.
        /// </summary>
        /// <param name="prismCensusDtos"></param>
        /// <exception cref="Exception"></exception>
        public void insert(PrismCensusDto[] prismCensusDtos)
        {
            logger.debug("Entering PrismCensusDaoSql.insert()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                // A new connection and command are opened for each record, and each connection is
                // closed after its insert. There is no shared transaction, so rows
                // inserted before a failure stay in place.
                for (int i = 0; i < prismCensusDtos.Length; i++)
                {
                    // Runs once per array element, so an empty array opens no connection and
                    // inserts nothing.
                    conn = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_PRISM_CENSUS);
                    // The array length must equal the number of @ names in
                    // SQL_INSERT_PRISM_CENSUS. Slots 0 to 39 are filled below in the same column
                    // order setStatement uses.
                    IDbDataParameter[] dbDataParameters = new IDbDataParameter[40];
                  
                    for (int j = 0; j < dbDataParameters.Length; j++)
                    {
                        // Parameters are created from the command itself, so they are of the
                        // provider type that command expects.
                        dbDataParameters[j] = stmt.CreateParameter();
                    }
                    // Each element is mapped field by field. DTO names mostly equal the column
                    // names, except TIN_TYPE to TIN_TYP and WorkStationId to WORKSTATION_ID.
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", prismCensusDtos[i].USDOT_NBR);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "FILE_TYPE", prismCensusDtos[i].FILE_TYPE);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[2], "RECORD_TYPE", prismCensusDtos[i].RECORD_TYPE);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[3], "ICC_NBR1", prismCensusDtos[i].ICC_NBR1);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[4], "ICC_NBR2", prismCensusDtos[i].ICC_NBR2);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[5], "ICC_NBR3", prismCensusDtos[i].ICC_NBR3);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[6], "TIN_TYP", prismCensusDtos[i].TIN_TYPE);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[7], "TIN_NBR", prismCensusDtos[i].TIN_NBR);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[8], "LEGAL_NAME", prismCensusDtos[i].LEGAL_NAME);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[9], "DBA_NAME", prismCensusDtos[i].DBA_NAME);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[10], "PHYS_STREET", prismCensusDtos[i].PHYS_STREET);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[11], "PHYS_CITY", prismCensusDtos[i].PHYS_CITY);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[12], "PHYS_STATE_CD", prismCensusDtos[i].PHYS_STATE_CD);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[13], "PHYS_ZIP_CD", prismCensusDtos[i].PHYS_ZIP_CD);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[14], "PHYS_COUNTY_CD", prismCensusDtos[i].PHYS_COUNTY_CD);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[15], "OFF_PHONE_NBR", prismCensusDtos[i].OFF_PHONE_NBR);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[16], "MAIL_STREET", prismCensusDtos[i].MAIL_STREET);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[17], "MAIL_CITY", prismCensusDtos[i].MAIL_CITY);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[18], "MAIL_STATE_CD", prismCensusDtos[i].MAIL_STATE_CD);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[19], "MAIL_ZIP_CD", prismCensusDtos[i].MAIL_ZIP_CD);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[20], "MAIL_COUNTY_CD", prismCensusDtos[i].MAIL_COUNTY_CD);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[21], "CARRIER_STATUS_CD", prismCensusDtos[i].CARRIER_STATUS_CD);
                    // Every census date column passes through getProperDate before binding, while
                    // string and number fields are bound as they are.
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[22], "CREATED_DT", _daoImpl.getProperDate(prismCensusDtos[i].CREATED_DT));
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[23], "ADDED_DT", _daoImpl.getProperDate(prismCensusDtos[i].ADDED_DT));
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[24], "UPDATED_DT", _daoImpl.getProperDate(prismCensusDtos[i].UPDATED_DT));
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[25], "USER_ID", prismCensusDtos[i].USER_ID);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[26], "CARRIER_TYPE", prismCensusDtos[i].CARRIER_TYPE);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[27], "INTERSTATE", prismCensusDtos[i].INTERSTATE);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[28], "INTERSTATE_HAZ", prismCensusDtos[i].INTERSTATE_HAZ);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[29], "INTRASTATE", prismCensusDtos[i].INTRASTATE);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[30], "INTRASTATE_HAZ", prismCensusDtos[i].INTRASTATE_HAZ);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[31], "MCSIP_STEP", prismCensusDtos[i].MCSIP_STEP);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[32], "MCSIP_DT", _daoImpl.getProperDate(prismCensusDtos[i].MCSIP_DT));
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[33], "SAFESTAT_SCORE", prismCensusDtos[i].SAFESTAT_SCORE);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[34], "SAFESTAT_DATE", _daoImpl.getProperDate(prismCensusDtos[i].SAFESTAT_DATE));
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[35], "NAME_ALPHA", prismCensusDtos[i].NAME_ALPHA);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[36], "MCS150_UPD_DATE", _daoImpl.getProperDate(prismCensusDtos[i].MCS150_UPD_DATE));
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[37], "LAST_UPD_TS", _daoImpl.getProperDate(prismCensusDtos[i].LAST_UPD_TS));
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[38], "LAST_UPD_USERID", prismCensusDtos[i].LAST_UPD_USERID);
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[39], "WORKSTATION_ID", prismCensusDtos[i].WorkStationId);
                    // AddRange attaches all 40 parameters at once. Named SQL Server parameters are
                    // matched by name, so their order in the array does not decide which column
                    // receives which value.
                    _daoImpl.AddRange(stmt, dbDataParameters);
                    // Each row is its own statement. A failure on element 5 leaves elements 0 to 4
                    // inserted and stops before element 6.
                    stmt.ExecuteNonQuery();
                    stmt.Parameters.Clear();
                    // Each element's connection is closed at the end of its own iteration. The
                    // finally block only has to close whichever connection an exception left open.
                    conn.Close();
                }
            }
            catch (System.Exception exception)
            {
                // The log line includes the serialized DTO array, so the failing data appears in
                // the log. The caller receives a plain System.Exception wrapping the original, not
                // a DaoException.
                logger.fatal("Exception in PrismCensusDaoSql.insert()-Data[" + SerializationUtil.InvokeMethods(prismCensusDtos) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.insert()" + exception.Message, exception);                
            }
            finally
            {
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Ending PrismCensusDaoSql.insert()");
        }

        /// <summary>
        /// This method is used to insert to the Prism Census table.
        /// </summary>
        
        public void insertPrismCensusDto(PrismCensusDto prismCensusDto)
        {
            logger.debug("Entering PrismCensusDaoSql.insertPrismCensusDto()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                // One connection per call. setStatement attaches the full 40-parameter census set
                // to the insert command.
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_PRISM_CENSUS);
                // The first argument must be null, because setStatement binds nothing when given a
                // method name.
                this.setStatement(null, stmt, prismCensusDto);
                stmt.ExecuteNonQuery();
            }
            catch (SqlException exception)
            {
                // SQL Server error 2627 is a primary-key or unique-constraint violation. Only that
                // error is rethrown unchanged and without logging, so a caller sees a duplicate
                // key as the original SqlException. Every other SqlException is logged and
                // wrapped.
                if (exception.Number == 2627)
                {
                    throw;
                }
                logger.fatal("Exception in PrismCensusDaoSql.insertPrismCensusDto()-Data[" + SerializationUtil.InvokeMethods(prismCensusDto) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.insertPrismCensusDto()" + exception.Message, exception);
            }
            catch (System.Exception exception)
            {
               
                // Non-SQL failures take this path, such as a null DTO dereferenced inside
                // setStatement.
                logger.fatal("Exception in PrismCensusDaoSql.insertPrismCensusDto()-Data[" + SerializationUtil.InvokeMethods(prismCensusDto) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.insertPrismCensusDto()" + exception.Message, exception);
            }
            finally
            {
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.insertPrismCensusDto()");
        }

        private void setStatement(String methodName, IDbCommand pStmt, PrismCensusDto prismCensusDto)
        {
            // Any non-null methodName returns before binding and leaves the command with no
            // parameters. Both callers in this class pass null.
            if (methodName != null) return;
            // CreateIDbDataParameter supplies 40 parameters for this command, covering indexes 0
            // to 39 used below.
            IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(pStmt, 40);
            // US_DOT_NBR is an inserted value in the insert and the WHERE key in
            // SQL_UPDATE_PRISM_CENSUS, which is why one binding serves both statements.
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", prismCensusDto.USDOT_NBR);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "FILE_TYPE", prismCensusDto.FILE_TYPE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[2], "RECORD_TYPE", prismCensusDto.RECORD_TYPE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[3], "ICC_NBR1", prismCensusDto.ICC_NBR1);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[4], "ICC_NBR2", prismCensusDto.ICC_NBR2);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[5], "ICC_NBR3", prismCensusDto.ICC_NBR3);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[6], "TIN_TYP", prismCensusDto.TIN_TYPE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[7], "TIN_NBR", prismCensusDto.TIN_NBR);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[8], "LEGAL_NAME", prismCensusDto.LEGAL_NAME);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[9], "DBA_NAME", prismCensusDto.DBA_NAME);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[10], "PHYS_STREET", prismCensusDto.PHYS_STREET);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[11], "PHYS_CITY", prismCensusDto.PHYS_CITY);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[12], "PHYS_STATE_CD", prismCensusDto.PHYS_STATE_CD);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[13], "PHYS_ZIP_CD", prismCensusDto.PHYS_ZIP_CD);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[14], "PHYS_COUNTY_CD", prismCensusDto.PHYS_COUNTY_CD);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[15], "OFF_PHONE_NBR", prismCensusDto.OFF_PHONE_NBR);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[16], "MAIL_STREET", prismCensusDto.MAIL_STREET);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[17], "MAIL_CITY", prismCensusDto.MAIL_CITY);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[18], "MAIL_STATE_CD", prismCensusDto.MAIL_STATE_CD);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[19], "MAIL_ZIP_CD", prismCensusDto.MAIL_ZIP_CD);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[20], "MAIL_COUNTY_CD", prismCensusDto.MAIL_COUNTY_CD);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[21], "CARRIER_STATUS_CD", prismCensusDto.CARRIER_STATUS_CD);
            // Census dates go through getProperDate here as in the array insert. The carrier and
            // vehicle binders pass their dates through unchanged.
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[22], "CREATED_DT", _daoImpl.getProperDate(prismCensusDto.CREATED_DT));
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[23], "ADDED_DT", _daoImpl.getProperDate(prismCensusDto.ADDED_DT));
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[24], "UPDATED_DT", _daoImpl.getProperDate(prismCensusDto.UPDATED_DT));
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[25], "USER_ID", prismCensusDto.USER_ID);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[26], "CARRIER_TYPE", prismCensusDto.CARRIER_TYPE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[27], "INTERSTATE", prismCensusDto.INTERSTATE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[28], "INTERSTATE_HAZ", prismCensusDto.INTERSTATE_HAZ);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[29], "INTRASTATE", prismCensusDto.INTRASTATE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[30], "INTRASTATE_HAZ", prismCensusDto.INTRASTATE_HAZ);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[31], "MCSIP_STEP", prismCensusDto.MCSIP_STEP);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[32], "MCSIP_DT", _daoImpl.getProperDate(prismCensusDto.MCSIP_DT));
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[33], "SAFESTAT_SCORE", prismCensusDto.SAFESTAT_SCORE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[34], "SAFESTAT_DATE", _daoImpl.getProperDate(prismCensusDto.SAFESTAT_DATE));
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[35], "NAME_ALPHA", prismCensusDto.NAME_ALPHA);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[36], "MCS150_UPD_DATE", _daoImpl.getProperDate(prismCensusDto.MCS150_UPD_DATE));
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[37], "LAST_UPD_TS", _daoImpl.getProperDate(prismCensusDto.LAST_UPD_TS));
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[38], "LAST_UPD_USERID", prismCensusDto.LAST_UPD_USERID);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[39], "WORKSTATION_ID", prismCensusDto.WorkStationId);
            // All 40 parameters are attached together; the caller then executes the command.
            _daoImpl.AddRange(pStmt, dbDataParameters);
        }

        /// <summary>
        /// This method is used to delete Prism Census records.
        /// </summary>
        
        public void deletePrismCensusDtos(PrismCensusDto[] prismCensusDtos)
        {
            logger.debug("Entering PrismCensusDaoSql.deletePrismCensusDtos()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                // An empty array opens no connection. Otherwise each element gets its own
                // connection and DELETE.
                for (int i = 0; i < prismCensusDtos.Length; i++)
                {
                    conn = _daoImpl.getDatabaseConnection();
                    stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_PRISM_CENSUS);
                    // This single parameter is built by hand instead of through
                    // CreateIDbDataParameter. Its name must still match @US_DOT_NBR.
                    IDbDataParameter dbDataParameter = stmt.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(dbDataParameter, "US_DOT_NBR", prismCensusDtos[i].USDOT_NBR);
                    stmt.Parameters.Add(dbDataParameter);
                    // Deletes by DOT number only. Deletes already run for earlier elements stay in
                    // effect if a later one fails, and a repeated DOT number simply deletes
                    // nothing the second time.
                    stmt.ExecuteNonQuery();
                    conn.Close();
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.deletePrismCensusDtos()-Data[" + SerializationUtil.InvokeMethods(prismCensusDtos) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.deletePrismCensusDtos()" + exception.Message, exception);               
            }
            finally
            {
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.deletePrismCensusDtos()");
        }
        /// <summary>
        /// This method is used to update the Prism Census table.
        /// </summary>
       
        public void update(PrismCensusDto prismCensusDto)
        {
            logger.debug("Entering PrismCensusDaoSql.update()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                // Updates all rows with the DTO's DOT number. A DOT number with no stored row
                // changes nothing and raises no error, because the affected-row count returned by
                // ExecuteNonQuery is not examined.
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_PRISM_CENSUS);
                this.setStatement(null, stmt, prismCensusDto);
                stmt.ExecuteNonQuery();
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in  PrismCensusDaoSql.update()-Data[" + SerializationUtil.InvokeMethods(prismCensusDto) + "] Exception @ " + exception.Message, exception);
                // Failures surface as DaoException here, whereas the insert and delete methods
                // throw plain System.Exception.
                throw new DaoException("SQLException @ PrismCensusDaoSql.update() @ " + exception.Message, exception);               
            }
            finally
            {
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.update()");
        }
        /// <summary>
        /// method used to check if Prism Census record exists
        /// </summary>
        /// 
        public PrismCensusDto checkPrismCensus(int USDOT_NBR)
        {
            logger.debug("Entering at PrismCensusDaoSql.checkPrismCensus()");
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismCensusDto prismCensusDto = null;
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("USDOT_NBR", USDOT_NBR);
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_SELECT_PRISM_CENSUS);
                // One parameter, the DOT number, is bound to @US_DOT_NBR.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", USDOT_NBR);
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                // Every matching row is mapped and the last one read is kept. With several rows
                // for one DOT number, the result follows the database's unspecified order. No
                // match leaves the result null.
                while (dataReader.Read())
                {
                    prismCensusDto = this.rsToDto(dataReader);
                }
            }
            catch (System.Exception exception)
            {
                // Only the DOT number is logged, through logParamMap, before the failure is
                // wrapped in a DaoException.
                logger.fatal("Exception occured in PrismCensusDaoSql.checkPrismCensus()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.checkPrismCensus() @ " + exception.Message, exception);
            }
            finally
            {
                // Reader, command and connection are released in the reverse order of their
                // creation.
                if (dataReader != null) dataReader.Close();
                if (dbCommand != null) dbCommand.Dispose();
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Ending at PrismCensusDaoSql.checkPrismCensus()");
            return prismCensusDto;
        }
        /// <summary>
        ///  This method is used to populate the setetd values into the DTO
        /// </summary>
        /// <param name="rs"></param>
        /// <returns></returns>
        private PrismCensusDto rsToDto(IDataReader rs)
        {
            PrismCensusDto prismCensusDto = null;
            // A null reader yields null. The caller must already have positioned the reader on a
            // row with Read, because every value is taken from the current row.
            if (rs != null)
            {
                prismCensusDto = new PrismCensusDto();
                // Columns are read by name, so any query feeding this method must return all 40
                // columns named here. Extra columns are ignored.
                prismCensusDto.ADDED_DT = _daoImpl.getDateTimeValue(rs, "ADDED_DT");
                prismCensusDto.CARRIER_STATUS_CD = _daoImpl.getStringValue(rs, "CARRIER_STATUS_CD");
                prismCensusDto.CARRIER_TYPE = _daoImpl.getStringValue(rs, "CARRIER_TYPE");
                prismCensusDto.CREATED_DT = _daoImpl.getDateTimeValue(rs, "CREATED_DT");
                prismCensusDto.DBA_NAME = _daoImpl.getStringValue(rs, "DBA_NAME");
                prismCensusDto.FILE_TYPE = _daoImpl.getStringValue(rs, "FILE_TYPE");
                prismCensusDto.ICC_NBR1 = _daoImpl.getStringValue(rs, "ICC_NBR1");
                prismCensusDto.ICC_NBR2 = _daoImpl.getStringValue(rs, "ICC_NBR2");
                prismCensusDto.ICC_NBR3 = _daoImpl.getStringValue(rs, "ICC_NBR3");
                prismCensusDto.INTERSTATE = _daoImpl.getStringValue(rs, "INTERSTATE");
                prismCensusDto.INTERSTATE_HAZ = _daoImpl.getStringValue(rs, "INTERSTATE_HAZ");
                prismCensusDto.INTRASTATE = _daoImpl.getStringValue(rs, "INTRASTATE");
                prismCensusDto.INTRASTATE_HAZ = _daoImpl.getStringValue(rs, "INTRASTATE_HAZ");
                prismCensusDto.LEGAL_NAME = _daoImpl.getStringValue(rs, "LEGAL_NAME");
                prismCensusDto.MAIL_CITY = _daoImpl.getStringValue(rs, "MAIL_CITY");
                prismCensusDto.MAIL_COUNTY_CD = _daoImpl.getStringValue(rs, "MAIL_COUNTY_CD");
                prismCensusDto.MAIL_STATE_CD = _daoImpl.getStringValue(rs, "MAIL_STATE_CD");
                prismCensusDto.MAIL_STREET = _daoImpl.getStringValue(rs, "MAIL_STREET");
                prismCensusDto.MAIL_ZIP_CD = _daoImpl.getStringValue(rs, "MAIL_ZIP_CD");
                prismCensusDto.MCS150_UPD_DATE = _daoImpl.getDateTimeValue(rs, "MCS150_UPD_DATE");
                prismCensusDto.MCSIP_DT = _daoImpl.getDateTimeValue(rs, "MCSIP_DT");
                prismCensusDto.MCSIP_STEP = _daoImpl.getStringValue(rs, "MCSIP_STEP");
                prismCensusDto.NAME_ALPHA = _daoImpl.getStringValue(rs, "NAME_ALPHA");
                prismCensusDto.OFF_PHONE_NBR = _daoImpl.getStringValue(rs, "OFF_PHONE_NBR");
                prismCensusDto.PHYS_CITY = _daoImpl.getStringValue(rs, "PHYS_CITY");
                prismCensusDto.PHYS_COUNTY_CD = _daoImpl.getStringValue(rs, "PHYS_COUNTY_CD");
                prismCensusDto.PHYS_STATE_CD = _daoImpl.getStringValue(rs, "PHYS_STATE_CD");
                prismCensusDto.PHYS_STREET = _daoImpl.getStringValue(rs, "PHYS_STREET");
                prismCensusDto.PHYS_ZIP_CD = _daoImpl.getStringValue(rs, "PHYS_ZIP_CD");
                prismCensusDto.RECORD_TYPE = _daoImpl.getStringValue(rs, "RECORD_TYPE");
                prismCensusDto.SAFESTAT_DATE = _daoImpl.getDateTimeValue(rs, "SAFESTAT_DATE");
                prismCensusDto.SAFESTAT_SCORE = _daoImpl.getStringValue(rs, "SAFESTAT_SCORE");
                prismCensusDto.TIN_NBR = _daoImpl.getStringValue(rs, "TIN_NBR");
                // Column TIN_TYP maps to property TIN_TYPE, mirroring the binding in setStatement.
                prismCensusDto.TIN_TYPE = _daoImpl.getStringValue(rs, "TIN_TYP");
                prismCensusDto.UPDATED_DT = _daoImpl.getDateTimeValue(rs, "UPDATED_DT");
                // US_DOT_NBR is read as an int, while TIN_NBR above is read as a string.
                prismCensusDto.USDOT_NBR = _daoImpl.getIntValue(rs, "US_DOT_NBR");
                prismCensusDto.USER_ID = _daoImpl.getStringValue(rs, "USER_ID");
                prismCensusDto.LAST_UPD_TS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                prismCensusDto.LAST_UPD_USERID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                prismCensusDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

            }

            return prismCensusDto;
        }//end of method rsToDto
        /// <summary>
        /// This method is used to check the Prism Census table.
        /// </summary>
        /// 
        public PrismCensusDto checkPrismCensusWithTin(int TIN_NBR)
        {
            logger.debug("Entering at PrismCensusDaoSql.checkPrismCensusWithTin()");
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("TIN_NBR", TIN_NBR);
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismCensusDto prismCensusDto = null;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_SELECT_PRISM_CENSUS_WITH_TIN);
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                // The TIN is bound as an int to @TIN_NBR.
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "TIN_NBR", TIN_NBR);
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                // Only the first row is mapped. Under the UPDATED_DT DESC ordering that is the
                // most recently updated census row for the TIN. No match returns null.
                if (dataReader.Read())
                {
                    prismCensusDto = this.rsToDto(dataReader);
                }

            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception occured in PrismCensusDaoSql.checkPrismCensusWithTin()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.checkPrismCensusWithTin() @ " + exception.Message, exception);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCommand != null) dbCommand.Dispose();
                if (cDbConn != null) cDbConn.Close();
            }

            logger.debug("Ending at PrismCensusDaoSql.checkPrismCensusWithTin()");
            return prismCensusDto;
        }//end of method checkPrismCensusWithTin
        /// <summary>
        /// This method is used to delete the Prism Carrier table.
        /// </summary>
        public void deletePrismCarrierDtos(PrismCarrierDto[] prismCarrierDtos)
        {
            logger.debug("Entering PrismCensusDaoSql.deletePrismCarrierDtos()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            try
            {
                for (int i = 0; i < prismCarrierDtos.Length; i++)
                {
                    // Follows the census delete pattern: one connection and one DELETE by DOT
                    // number per element. Each DELETE removes every target-date row for that
                    // carrier, and earlier elements are not rolled back when a later one fails.
                    cDbConn = _daoImpl.getDatabaseConnection();
                    cStmt = _daoImpl.CreateIDbCommand(cDbConn, SQL_DELETE_PRISM_CARRIER);
                    IDbDataParameter dbDataParameter = cStmt.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(dbDataParameter, "US_DOT_NBR", prismCarrierDtos[i].US_DOT_NBR);
                    cStmt.Parameters.Add(dbDataParameter);
                    cStmt.ExecuteNonQuery();
                    cDbConn.Close();
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.deletePrismCarrierDtos()-Data[" + SerializationUtil.InvokeMethods(prismCarrierDtos) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.deletePrismCarrierDtos()" + exception.Message, exception);                
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.deletePrismCarrierDtos()");
        }
        /// <summary>
        /// This method is used to insert to the Prism carrier table.
        /// </summary>       
        public void insertPrismCarrierDto(PrismCarrierDto prismCarrierDto)
        {
            logger.debug("Entering PrismCensusDaoSql.insertPrismCarrierDto()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(cDbConn, SQL_INSERT_PRISM_CARRIER);
                // The null first argument makes setStatementForCarrier bind all 25 carrier
                // parameters.
                this.setStatementForCarrier(null, cStmt, prismCarrierDto);
                cStmt.ExecuteNonQuery();
            }
            catch (SqlException exception)
            {
                // Duplicate-key error 2627 reaches the caller unwrapped and unlogged. Other SQL
                // errors are logged with the DTO's data and wrapped.
                if (exception.Number == 2627)
                {
                    throw;
                }
                logger.fatal("Exception in PrismCensusDaoSql.insertPrismCarrierDto()-Data[" + SerializationUtil.InvokeMethods(prismCarrierDto) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.insertPrismCarrierDto()" + exception.Message, exception);
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.insertPrismCarrierDto()-Data[" + SerializationUtil.InvokeMethods(prismCarrierDto) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.insertPrismCarrierDto()" + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.insertPrismCarrierDto()");
        }//end of method insertPrismCarrierDto
        /// <summary>
        ///  This method is used to populate the statement parameters for the Prism Carrier.
        /// </summary>
        private void setStatementForCarrier(String methodName, IDbCommand pStmt, PrismCarrierDto prismCarrierDto)
        {
            // Only a null methodName binds anything. Both callers here pass null.
            if (methodName != null) return;
            // These 25 parameters feed both SQL_INSERT_PRISM_CARRIER and SQL_UPDATE_PRISM_CARRIER.
            // In the update, US_DOT_NBR and TARGET_HIST_DT appear only in the WHERE clause.
            IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(pStmt, 25);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", prismCarrierDto.US_DOT_NBR);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "FILE_TYPE", prismCarrierDto.FILE_TYPE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[2], "MCSIP_FLAG", prismCarrierDto.MCSIP_FLAG);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[3], "LEGAL_NAME", prismCarrierDto.LEGAL_NAME);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[4], "DBA_NAME", prismCarrierDto.DBA_NAME);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[5], "PHYS_STREET", prismCarrierDto.PHYS_STREET);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[6], "PHYS_CITY", prismCarrierDto.PHYS_CITY);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[7], "PHYS_COUNTY_CD", prismCarrierDto.PHYS_COUNTY_CD);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[8], "PHYS_STATE_CD", prismCarrierDto.PHYS_STATE_CD);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[9], "PHYS_ZIP_CD", prismCarrierDto.PHYS_ZIP_CD);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[10], "MCSIP_STEP", prismCarrierDto.MCSIP_STEP);
            // Carrier dates are bound as the DTO holds them, without the getProperDate conversion
            // used for census rows.
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[11], "MCSIP_STEP_DT", prismCarrierDto.MCSIP_STEP_DT);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[12], "SAFE_STAT_IND", prismCarrierDto.SAFE_STAT_IND);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[13], "SAFE_STAT_DT", prismCarrierDto.SAFE_STAT_DT);
            // The DTO's TIN_TYPE and RECORD_TYPE properties map to columns TIN_TYP and RECORD_TYP,
            // and the same pairing appears in rsToCarrierDto.
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[14], "TIN_TYP", prismCarrierDto.TIN_TYPE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[15], "TIN", prismCarrierDto.TIN);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[16], "CREATED_DT", prismCarrierDto.CREATED_DT);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[17], "MCMIS_LAST_UPD_DT", prismCarrierDto.MCMIS_LAST_UPD_DT);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[18], "MCMIS_LAST_UPD_USERID", prismCarrierDto.MCMIS_LAST_UPD_USERID);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[19], "LAST_UPD_TS", prismCarrierDto.LAST_UPD_TS);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[20], "LAST_UPD_USERID", prismCarrierDto.LAST_UPD_USERID);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[21], "TARGET_HIST_IND", prismCarrierDto.TARGET_HIST_IND);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[22], "TARGET_HIST_DT", prismCarrierDto.TARGET_HIST_DT);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[23], "RECORD_TYP", prismCarrierDto.RECORD_TYPE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[24], "WORKSTATION_ID", prismCarrierDto.WorkStationId);
            _daoImpl.AddRange(pStmt, dbDataParameters);
        }//end of method setStatementForCarrier

        private void setStatementForVehicle(String methodName, IDbCommand pStmt, PrismVehicleDto prismVehicleDto)
        {
            if (methodName != null) return;
            // These 17 parameters serve both the vehicle insert and the vehicle update. In the
            // update, US_DOT_NBR, VIN, REG_JUR and PLATE_NBR pick the row.
            IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(pStmt, 17);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", prismVehicleDto.US_DOT_NBR);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "FILE_TYPE", prismVehicleDto.FILE_TYPE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[2], "RECORD_TYPE", prismVehicleDto.RECORD_TYPE);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[3], "VIN", prismVehicleDto.VIN);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[4], "PLATE_NBR", prismVehicleDto.PLATE_NBR);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[5], "REG_JUR", prismVehicleDto.REG_JUR);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[6], "REG_EFFECTIVE_DT", prismVehicleDto.REG_EFFECTIVE_DT);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[7], "REG_EXPIRY_DT", prismVehicleDto.REG_EXPIRY_DT);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[8], "MAKE", prismVehicleDto.MAKE);
            // MODEL_YEAR is bound as the DTO holds it; rsToVehicleDto reads it back as an int.
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[9], "MODEL_YEAR", prismVehicleDto.MODEL_YEAR);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[10], "CAR_FILE_CREATED_DT", prismVehicleDto.CAR_FILE_CREATED_DT);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[11], "VEH_FILE_CREATED_DT", prismVehicleDto.VEH_FILE_CREATED_DT);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[12], "LAST_UPD_TS", prismVehicleDto.LAST_UPD_TS);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[13], "LAST_UPD_USERID", prismVehicleDto.LAST_UPD_USERID);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[14], "TARGET_HIST_IND", prismVehicleDto.TARGET_HIST_IND);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[15], "TARGET_HIST_DT", prismVehicleDto.TARGET_HIST_DT);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[16], "WORKSTATION_ID", prismVehicleDto.WorkStationId);
            _daoImpl.AddRange(pStmt, dbDataParameters);
        }//end of method setStatementForVehicle
        
        /// <summary>
        /// This method is used to check the Prism Carrier table.
        /// </summary>      
        public PrismCarrierDto checkPrismCarrier(int USDOT_NBR)
        {
            logger.debug("Entering at PrismCensusDaoSql.checkPrismCarrier()");
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismCarrierDto prismCarrierDto = null;
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("USDOT_NBR", USDOT_NBR);
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_SELECT_PRISM_CARRIER);
                // One parameter, the DOT number, drives the TARGET_HIST_DT-descending carrier
                // query.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", USDOT_NBR);
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                // Every row is mapped and the last is kept. Because the query sorts target dates
                // newest first, the result is the row with the earliest target date: with three
                // history rows, the third and oldest is returned. checkLatestPrismCarrier keeps
                // the first row of the same query instead.
                while (dataReader.Read())
                {
                    prismCarrierDto = this.rsToCarrierDto(dataReader);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception occured in PrismCensusDaoSql.checkPrismCarrier() -Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "]@ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.checkPrismCarrier() @ " + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
                if (dataReader != null) dataReader.Close();
            }
            logger.debug("Ending at PrismCensusDaoSql.checkPrismCarrier()");
            return prismCarrierDto;
        }//end of method checkPrismCarrier
        private PrismCarrierDto rsToCarrierDto(IDataReader rs)
        {
            PrismCarrierDto prismCarrierDto = null;
            // Returns null only for a null reader. TIN is read as an int here, while the
            // safety-check DTO keeps TIN as a string.
            if (rs != null)
            {
                prismCarrierDto = new PrismCarrierDto();
                // Reads 25 columns by name. SQL_SELECT_PRISM_CARRIER uses SELECT *, so the table
                // must keep these exact column names.
                prismCarrierDto.CREATED_DT = _daoImpl.getDateTimeValue(rs, "CREATED_DT");
                prismCarrierDto.DBA_NAME = _daoImpl.getStringValue(rs, "DBA_NAME");
                prismCarrierDto.FILE_TYPE = _daoImpl.getStringValue(rs, "FILE_TYPE");
                prismCarrierDto.LAST_UPD_TS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                prismCarrierDto.LAST_UPD_USERID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                prismCarrierDto.LEGAL_NAME = _daoImpl.getStringValue(rs, "LEGAL_NAME");
                prismCarrierDto.MCMIS_LAST_UPD_DT = _daoImpl.getDateTimeValue(rs, "MCMIS_LAST_UPD_DT");
                prismCarrierDto.MCMIS_LAST_UPD_USERID = _daoImpl.getStringValue(rs, "MCMIS_LAST_UPD_USERID");
                prismCarrierDto.MCSIP_FLAG = _daoImpl.getStringValue(rs, "MCSIP_FLAG");
                prismCarrierDto.MCSIP_STEP = _daoImpl.getStringValue(rs, "MCSIP_STEP");
                prismCarrierDto.MCSIP_STEP_DT = _daoImpl.getDateTimeValue(rs, "MCSIP_STEP_DT");
                prismCarrierDto.PHYS_CITY = _daoImpl.getStringValue(rs, "PHYS_CITY");
                prismCarrierDto.PHYS_COUNTY_CD = _daoImpl.getStringValue(rs, "PHYS_COUNTY_CD");
                prismCarrierDto.PHYS_STATE_CD = _daoImpl.getStringValue(rs, "PHYS_STATE_CD");
                prismCarrierDto.PHYS_STREET = _daoImpl.getStringValue(rs, "PHYS_STREET");
                prismCarrierDto.PHYS_ZIP_CD = _daoImpl.getStringValue(rs, "PHYS_ZIP_CD");
                prismCarrierDto.SAFE_STAT_DT = _daoImpl.getDateTimeValue(rs, "SAFE_STAT_DT");
                prismCarrierDto.SAFE_STAT_IND = _daoImpl.getStringValue(rs, "SAFE_STAT_IND");
                prismCarrierDto.TIN = _daoImpl.getIntValue(rs, "TIN");
                prismCarrierDto.TIN_TYPE = _daoImpl.getStringValue(rs, "TIN_TYP");
                prismCarrierDto.US_DOT_NBR = _daoImpl.getIntValue(rs, "US_DOT_NBR");
                prismCarrierDto.TARGET_HIST_IND = _daoImpl.getStringValue(rs, "TARGET_HIST_IND");
                prismCarrierDto.TARGET_HIST_DT = _daoImpl.getDateTimeValue(rs, "TARGET_HIST_DT");
                prismCarrierDto.RECORD_TYPE = _daoImpl.getStringValue(rs, "RECORD_TYP");
                prismCarrierDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            }//end of if condition checking rs is not null
            return prismCarrierDto;
        }//end of method rsToCarrierDto

        /// <summary>
        /// This method is used to update the Prism Carrier table.
        /// </summary>       
        public void updateCarrier(PrismCarrierDto prismCarrierDto)
        {
            logger.debug("Entering PrismCensusDaoSql.updateCarrier()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(cDbConn, SQL_UPDATE_PRISM_CARRIER);
                // The DTO's DOT number and TARGET_HIST_DT pick the row. A target date that matches
                // no stored row updates nothing, with no error.
                this.setStatementForCarrier(null, cStmt, prismCarrierDto);
                cStmt.ExecuteNonQuery();
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in  PrismCensusDaoSql.updateCarrier() -Data[" + SerializationUtil.InvokeMethods(prismCarrierDto) + "] Exception @ " + exception);
                throw new DaoException("SQLException @ PrismCensusDaoSql.updateCarrier() @ " + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.updateCarrier()");
        }//end of method updateCarrier

        /// <summary>
        /// This method is used to delete the Prism Vehicleble.
        /// </summary>  
        public void deletePrismVehicleDtos(PrismVehicleDto[] prismVehicleDtos)
        {
            logger.debug("Entering PrismCensusDaoSql.deletePrismVehicleDtos()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            try
            {
                for (int i = 0; i < prismVehicleDtos.Length; i++)
                {
                    // Deletes all vehicle rows for each element's DOT number, not only that
                    // element's VIN. Two elements sharing a DOT number therefore delete once and
                    // then find nothing.
                    cDbConn = _daoImpl.getDatabaseConnection();
                    cStmt = _daoImpl.CreateIDbCommand(cDbConn, SQL_DELETE_PRISM_VEHICLE);
                    IDbDataParameter dbDataParameter = cStmt.CreateParameter();
                    _daoImpl.PopulateIDbDataParameter(dbDataParameter, "US_DOT_NBR", prismVehicleDtos[i].US_DOT_NBR);
                    cStmt.Parameters.Add(dbDataParameter);
                    cStmt.ExecuteNonQuery();
                    cDbConn.Close();
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.deletePrismVehicleDtos()-Data[" + SerializationUtil.InvokeMethods(prismVehicleDtos) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.deletePrismVehicleDtos()" + exception.Message, exception);                
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.deletePrismVehicleDtos()");
        }//end of method deletePrismVehicleDtos

        /// <summary>
        /// This method is used to insert to the Prism Vehicle table.
        /// </summary>       
        public void insertPrismVehicleDto(PrismVehicleDto prismVehicleDto)
        {
            logger.debug("Entering PrismCensusDaoSql.insertPrismVehicleDto()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(cDbConn, SQL_INSERT_PRISM_VEHICLE);
                // Binds all 17 vehicle parameters through the shared vehicle binder.
                this.setStatementForVehicle(null, cStmt, prismVehicleDto);
                cStmt.ExecuteNonQuery();
            }
            catch (SqlException exception)
            {
                // As with the census and carrier inserts, a duplicate key passes through as the
                // original SqlException, while other SQL errors are logged and wrapped.
                if (exception.Number == 2627)
                {
                    throw;
                }
                logger.fatal("Exception in PrismCensusDaoSql.insertPrismVehicleDto()-Data[" + SerializationUtil.InvokeMethods(prismVehicleDto) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.insertPrismVehicleDto()" + exception.Message, exception);
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.insertPrismVehicleDto()-Data[" + SerializationUtil.InvokeMethods(prismVehicleDto) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.insertPrismVehicleDto()" + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.insertPrismVehicleDto()");
        }//end of method insertPrismVehicleDto
        /// <summary>
        ///  method used to update the Prism Vehicle table.
        /// </summary>       
        public void updatePrismVehicle(PrismVehicleDto prismVehicleDto)
        {
            logger.debug("Entering PrismCensusDaoSql.updatePrismVehicle()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(cDbConn, SQL_UPDATE_PRISM_VEHICLE);
                // The key values come from the DTO's DOT number, VIN, plate and jurisdiction.
                // Changing any of them in the DTO targets a different row rather than renaming the
                // existing one.
                this.setStatementForVehicle(null, cStmt, prismVehicleDto);
                cStmt.ExecuteNonQuery();
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in  PrismCensusDaoSql.updatePrismVehicle()-Data[" + SerializationUtil.InvokeMethods(prismVehicleDto) + "] Exception @ " + exception.Message, exception);
                throw new DaoException("SQLException @ PrismCensusDaoSql.updatePrismVehicle() @ " + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.updatePrismVehicle()");
        }//end of method updatePrismVehicle
        #region CheckPrism
        /// <summary>
        /// method to check Prism Vehicle Details 
        /// </summary>
        public PrismVehicleDto checkPrismVehicleForRegJur(int USDOT_NBR, string VIN, string PLATE_NBR, string REG_JUR)
        {
            logger.debug("Entering at PrismCensusDaoSql.checkPrismVehicleForRegJur()");
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismVehicleDto prismVehicleDto = null;
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("USDOT_NBR", USDOT_NBR);
            logParamMap.Add("VIN", VIN);
            logParamMap.Add("PLATE_NBR", PLATE_NBR);
            logParamMap.Add("REG_JUR", REG_JUR);
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_SELECT_PRISM_VEHICLE_FOR_REG_JUR);
                // Four parameters bind the full vehicle key.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 4);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", USDOT_NBR);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "VIN", VIN);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[2], "PLATE_NBR", PLATE_NBR);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[3], "REG_JUR", REG_JUR);
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                // All matches are mapped and the last one read is kept. No match returns null.
                while (dataReader.Read())
                {
                    prismVehicleDto = this.rsToVehicleDto(dataReader);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception occured in PrismCensusDaoSql.checkPrismVehicleForRegJur()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.checkPrismVehicleForRegJur() @ " + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
                if (dataReader != null) dataReader.Close();
            }
            logger.debug("Ending at PrismCensusDaoSql.checkPrismVehicleForRegJur()");
            return prismVehicleDto;
        }
        /// <summary>
        /// method to check Prism Vehicle Details
        /// </summary>
        /// 
        public PrismVehicleDto checkPrismVehicle(int USDOT_NBR, string VIN, string PLATE_NBR)
        {
            logger.debug("Entering at PrismCensusDaoSql.checkPrismVehicle()");
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismVehicleDto prismVehicleDto = null;
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("USDOT_NBR", USDOT_NBR);
            logParamMap.Add("VIN", VIN);
            logParamMap.Add("PLATE_NBR", PLATE_NBR);
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_SELECT_PRISM_VEHICLE);
                // DOT number, VIN and plate are bound; the jurisdiction is not filtered.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 3);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", USDOT_NBR);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "VIN", VIN);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[2], "PLATE_NBR", PLATE_NBR);
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                // One VIN and plate registered in several jurisdictions returns several rows. The
                // last one read is kept, in no defined order.
                while (dataReader.Read())
                {
                    prismVehicleDto = this.rsToVehicleDto(dataReader);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception occured in PrismCensusDaoSql.checkPrismVehicle()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.checkPrismVehicle() @ " + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
                if (dataReader != null) dataReader.Close();
            }
            logger.debug("Ending at PrismCensusDaoSql.checkPrismVehicle()");
            return prismVehicleDto;
        }//end of method checkPrismVehicle
        private PrismVehicleDto rsToVehicleDto(IDataReader rs)
        {
            PrismVehicleDto prismVehicleDto = null;
            // A null reader gives null. MODEL_YEAR and US_DOT_NBR are read as ints, the date
            // columns through getDateTimeValue, and the rest as strings.
            if (rs != null)
            {
                prismVehicleDto = new PrismVehicleDto();
                prismVehicleDto.CAR_FILE_CREATED_DT = _daoImpl.getDateTimeValue(rs, "CAR_FILE_CREATED_DT");
                prismVehicleDto.FILE_TYPE = _daoImpl.getStringValue(rs, "FILE_TYPE");
                prismVehicleDto.LAST_UPD_TS = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                prismVehicleDto.LAST_UPD_USERID = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                prismVehicleDto.MAKE = _daoImpl.getStringValue(rs, "MAKE");
                prismVehicleDto.MODEL_YEAR = _daoImpl.getIntValue(rs, "MODEL_YEAR");
                prismVehicleDto.PLATE_NBR = _daoImpl.getStringValue(rs, "PLATE_NBR");
                prismVehicleDto.RECORD_TYPE = _daoImpl.getStringValue(rs, "RECORD_TYPE");
                prismVehicleDto.REG_EFFECTIVE_DT = _daoImpl.getDateTimeValue(rs, "REG_EFFECTIVE_DT");
                prismVehicleDto.REG_EXPIRY_DT = _daoImpl.getDateTimeValue(rs, "REG_EXPIRY_DT");
                prismVehicleDto.REG_JUR = _daoImpl.getStringValue(rs, "REG_JUR");
                prismVehicleDto.US_DOT_NBR = _daoImpl.getIntValue(rs, "US_DOT_NBR");
                prismVehicleDto.VEH_FILE_CREATED_DT = _daoImpl.getDateTimeValue(rs, "VEH_FILE_CREATED_DT");
                prismVehicleDto.VIN = _daoImpl.getStringValue(rs, "VIN");
                prismVehicleDto.TARGET_HIST_IND = _daoImpl.getStringValue(rs, "TARGET_HIST_IND");
                prismVehicleDto.TARGET_HIST_DT = _daoImpl.getDateTimeValue(rs, "TARGET_HIST_DT");
                prismVehicleDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
            }
            return prismVehicleDto;
        }//end of method rsToVehicleDto
        /// <summary>
        /// This method is used to check the Prism Carrier table.
        /// <param name="usdotNo"></param>
        /// <param name="tinNo"></param>
        /// </summary>
        

        public PrismCarrierDto checkPrismCarrier(int usdotNo, int tinNo)
        {
            logger.debug("Entering at PrismCensusDaoSql.checkPrismCarrier()");
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismCarrierDto prismCarrierDto = null;
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("usdotNo", usdotNo);
            logParamMap.Add("tinNo", tinNo);
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_CHECK_PRISM_CARRIER);
                // Both the DOT number and the TIN are bound as ints.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", usdotNo);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "TIN", tinNo);
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                // Keeps the last row of an unordered result, so when one DOT number and TIN have
                // several target-date rows, which one is returned is not fixed.
                // checkPrismCarrierForSafety orders them and returns the newest.
                while (dataReader.Read())
                {
                    prismCarrierDto = this.rsToCarrierDto(dataReader);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception occured in PrismCensusDaoSql.checkPrismCarrier()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.checkPrismCarrier() @ " + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
                if (dataReader != null) dataReader.Close();
            }
            logger.debug("Ending at PrismCensusDaoSql.checkPrismCarrier()");
            return prismCarrierDto;
        }//end of method checkPrismCarrier

        /// <summary>
        /// This method is used to get the latest Prism Carrier record for the safety check.
        /// <param name="usdotNo"></param>
        /// <param name="tinNo"></param>
        /// </summary>
        public PrismCarrierDto checkPrismCarrierForSafety(int usdotNo, int tinNo)
        {
            logger.debug("Entering at PrismCensusDaoSql.checkPrismCarrierForSafety()");
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismCarrierDto prismCarrierDto = null;
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("usdotNo", usdotNo);
            logParamMap.Add("tinNo", tinNo);
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_CHECK_PRISM_CARRIER_SAFETY);
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", usdotNo);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "TIN", tinNo);
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                // The TOP 1 subquery returns at most one row, so this loop maps at most once. The
                // result is the newest TARGET_HIST_DT for that DOT number and TIN, or null when
                // none exists.
                while (dataReader.Read())
                {
                    prismCarrierDto = this.rsToCarrierDto(dataReader);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception occured in PrismCensusDaoSql.checkPrismCarrierForSafety()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.checkPrismCarrierForSafety() @ " + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
                if (dataReader != null) dataReader.Close();
            }
            logger.debug("Ending at PrismCensusDaoSql.checkPrismCarrierForSafety()");
            return prismCarrierDto;
        }//end of method checkPrismCarrierForSafety

        /// <summary>
        /// This method is used to the Prism Census and Carrier to fetch records.
        /// </summary>       
        public DataSet fetchPrismCensusDtos(int pageIndex, int pageSize, string sortExpression, SortDirection direction, int tin, int usdotNo, string dbaName, String phyZipCode,String LegalName)
        {
            logger.debug("Entering in PrismCensusDaoSql.fetchPrismCensusDtos()");

            // Only SortDirection.ASC sorts ascending; any other value gives DESC.
            string sortDirection = direction == SortDirection.ASC ? "ASC" : "DESC";
            // The CTE numbers every matching census row into Row1 in the requested order. Column
            // and direction are concatenated into the text, so the column first goes through
            // getSafeSortExpression and the direction is limited to the two literals.
            String SQL = " WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + getSafeSortExpression(sortExpression) + " " + sortDirection + " ) Row1, US_DOT_NBR, TIN_NBR, DBA_NAME, PHYS_ZIP_CD,OFF_PHONE_NBR,LEGAL_NAME,PHYS_STATE_CD FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CENSUS";
            IDbConnection _conn = null;
            IDbCommand _command = null;
            IDbDataAdapter _dataAdapter = null;
            DataSet ds = new DataSet();
            String strWhereCondition = "";
            String strSQLCondition = "";
            // logParamMap is used only to write the arguments into the failure log.
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("pageindex", pageIndex);
            logParamMap.Add("pagesize", pageSize);
            logParamMap.Add("sortexpression", sortExpression);
            logParamMap.Add("direction", direction);
            logParamMap.Add("tin", tin);
            logParamMap.Add("usdotNo", usdotNo);
            logParamMap.Add("dbaName", dbaName);
            logParamMap.Add("phyZipCode", phyZipCode);
			logParamMap.Add("LegalName", LegalName);
            try
            {
                // The adapter is created first and receives the finished command as its
                // SelectCommand just before Fill.
                _dataAdapter = _daoImpl.CreateIDbDataAdapter();

                //adding more filters.
                int iParameterIndex = 0;

                // iParameterIndex counts the filters added so far, and the first active filter
                // opens the clause with WHERE while later ones use AND. With usdotNo 0 and tin
                // 123, the text becomes ' WHERE TIN_NBR =@TIN_NBR ' and the count ends at 1. A DOT
                // number of zero or less means no DOT filter.
                if (usdotNo > 0 && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (usdotNo > 0)
                {
                    strWhereCondition = strWhereCondition + " WHERE US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                // TIN follows the same rule: zero or negative means no TIN filter.
                if (tin > 0 && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND TIN_NBR =@TIN_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (tin > 0)
                {
                    strWhereCondition = strWhereCondition + " WHERE TIN_NBR =@TIN_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                // Text filters apply only when StringUtil.isBlank is false and use LIKE. The
                // pattern value, including any wildcard, is built when the parameter is bound
                // below.
                if (!StringUtil.isBlank(dbaName) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND DBA_NAME LIKE @DBA_NAME";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(dbaName))
                {
                    strWhereCondition = strWhereCondition + " WHERE DBA_NAME LIKE @DBA_NAME";
                    iParameterIndex = iParameterIndex + 1;
                }
                // The ZIP filter is a LIKE whose trailing % is appended at binding time, giving a
                // prefix match.
                if (!StringUtil.isBlank(phyZipCode) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND PHYS_ZIP_CD LIKE @PHYS_ZIP_CD";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(phyZipCode))
                {
                    strWhereCondition = strWhereCondition + " WHERE PHYS_ZIP_CD LIKE @PHYS_ZIP_CD";
                    iParameterIndex = iParameterIndex + 1;
                }
                // The legal name is filtered the same way as the DBA name, through
                // getNameSearchWildCard at binding time.
                if(!StringUtil.isBlank(LegalName) && iParameterIndex != 0)
                {
					strWhereCondition = strWhereCondition + " AND LEGAL_NAME LIKE @LEGAL_NAME";
                    iParameterIndex = iParameterIndex + 1;
				}
				else if(!StringUtil.isBlank(LegalName))
				{
					strWhereCondition = strWhereCondition + " WHERE LEGAL_NAME LIKE @LEGAL_NAME";
                    iParameterIndex = iParameterIndex + 1;
				}
                // Closes the CTE after the WHERE text; the paging SELECT is appended right after
                // the closing parenthesis.
                strSQLCondition = SQL + strWhereCondition + ")";
                // Row1 between (PageIndex - 1) * PageSize + 1 and PageIndex * PageSize gives a
                // 1-based page. pageIndex 3 with pageSize 20 returns rows 41 to 60, and pageIndex
                // 0 returns nothing.
                strSQLCondition = strSQLCondition +
                    "SELECT * FROM TempEntries  WHERE Row1 between (@PageIndex - 1) * @PageSize + 1  " +
                    "AND @PageIndex *@PageSize ";

                _conn = _daoImpl.getDatabaseConnection();
                _command = _daoImpl.CreateIDbCommand(_conn, strSQLCondition);
                iParameterIndex = iParameterIndex + 2; // Added +2 for PageSize and PageIndex
                // The array is sized to the filter count plus the two paging values. The binding
                // below must add exactly one parameter for each condition added above.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(_command, iParameterIndex);
                int i = 0;
                // Binding repeats the tests used when building the WHERE text, so each @ name gets
                // a value. Any change to a filter test must be made in both places.
                if (usdotNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "US_DOT_NBR", usdotNo);
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "TIN_NBR", tin);
                }
                if (!StringUtil.isBlank(dbaName))
                {
                    // The DBA name passes through getNameSearchWildCard, whereas the ZIP below
                    // only gains a trailing %.
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "DBA_NAME", _daoImpl.getNameSearchWildCard(dbaName));
                }
                if (!StringUtil.isBlank(phyZipCode))
                {
                    // Prefix match: '12' becomes '12%', matching every ZIP that starts with those
                    // digits.
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PHYS_ZIP_CD", phyZipCode + "%");
                }
                if(!StringUtil.isBlank(LegalName))
                {
					_daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "LEGAL_NAME", _daoImpl.getNameSearchWildCard(LegalName));
				}
				
                // Paging values are bound last, after however many filter parameters came before
                // them.
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PageIndex", pageIndex);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PageSize", pageSize);

                _daoImpl.AddRange(_command, dbDataParameters);
                _dataAdapter.SelectCommand = _command;
                // Fill runs the command and loads the requested page into ds, including the Row1
                // column produced by the CTE.
                _dataAdapter.Fill(ds);
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.fetchPrismCensusDtos() -Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] Exception @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.fetchPrismCensusDtos() @ " + exception.Message, exception);
            }
            finally
            {
                if (_conn != null) _conn.Close();
                if (_command != null) _command.Dispose();
            }
            logger.debug("Existing from PrismCensusDaoSql.fetchPrismCensusDtos()");
            return ds;
        }//end of method fetchPrismCensusDtos

        /// <summary>
        /// Pages carrier rows the same way fetchPrismCensusDtos pages census rows. TIN is compared
        /// on column TIN, and there is an optional TARGET_HIST_IND filter in place of the legal
        /// name.
        /// </summary>
        public DataSet fetchPrismCarrierDtos(int pageIndex, int pageSize, string sortExpression, SortDirection direction, int tin, int usdotNo, string dbaName, String phyZipCode, String targetHistInd)
        {
            logger.debug("Entering in PrismCensusDaoSql.fetchPrismCarrierDtos()");

            string sortDirection = direction == SortDirection.ASC ? "ASC" : "DESC";
            // The CTE exposes DOT number, TIN, DBA name, ZIP and the target indicator and date,
            // numbered by the chosen sort.
            String SQL = " WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + getSafeSortExpression(sortExpression) + " " + sortDirection + " ) Row1, US_DOT_NBR, TIN, DBA_NAME, PHYS_ZIP_CD,TARGET_HIST_IND,TARGET_HIST_DT FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CARRIER";
            IDbConnection _conn = null;
            IDbCommand _command = null;
            IDbDataAdapter _dataAdapter = null;
            DataSet ds = new DataSet();
            String strWhereCondition = "";
            String strSQLCondition = "";
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("pageindex", pageIndex);
            logParamMap.Add("pagesize", pageSize);
            logParamMap.Add("sortexpression", sortExpression);
            logParamMap.Add("direction", direction);
            logParamMap.Add("Tin", tin);
            logParamMap.Add("usdotNo", usdotNo);
            logParamMap.Add("DbaName", dbaName);
            logParamMap.Add("phyZipCode", phyZipCode);
            logParamMap.Add("targetHistInd", targetHistInd);
            try
            {
                _dataAdapter = _daoImpl.CreateIDbDataAdapter();

                //adding more filters.
                int iParameterIndex = 0;

                // Same WHERE/AND building as the census page: iParameterIndex counts the active
                // filters, and a DOT number or TIN of zero or less is treated as not supplied.
                if (usdotNo > 0 && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (usdotNo > 0)
                {
                    strWhereCondition = strWhereCondition + " WHERE US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (tin > 0 && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND TIN =@TIN ";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (tin > 0)
                {
                    strWhereCondition = strWhereCondition + " WHERE TIN =@TIN ";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(dbaName) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND DBA_NAME LIKE @DBA_NAME";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(dbaName))
                {
                    strWhereCondition = strWhereCondition + " WHERE DBA_NAME LIKE @DBA_NAME";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(phyZipCode) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND PHYS_ZIP_CD LIKE @PHYS_ZIP_CD";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(phyZipCode))
                {
                    strWhereCondition = strWhereCondition + " WHERE PHYS_ZIP_CD LIKE @PHYS_ZIP_CD";
                    iParameterIndex = iParameterIndex + 1;
                }
                // TARGET_HIST_IND uses LIKE but is bound below with no added wildcard, so it
                // matches exactly unless the value itself contains % or _.
                if (!StringUtil.isBlank(targetHistInd) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND TARGET_HIST_IND LIKE @TARGET_HIST_IND";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(targetHistInd))
                {
                    strWhereCondition = strWhereCondition + " WHERE TARGET_HIST_IND LIKE @TARGET_HIST_IND";
                    iParameterIndex = iParameterIndex + 1;
                }
                strSQLCondition = SQL + strWhereCondition + ")";
                strSQLCondition = strSQLCondition +
                    "SELECT * FROM TempEntries  WHERE Row1 between (@PageIndex - 1) * @PageSize + 1  " +
                    "AND @PageIndex *@PageSize ";

                _conn = _daoImpl.getDatabaseConnection();
                _command = _daoImpl.CreateIDbCommand(_conn, strSQLCondition);
                // Two more slots hold the paging values after the filter parameters.
                iParameterIndex = iParameterIndex + 2; // Added +2 for PageSize and PageIndex
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(_command, iParameterIndex);
                int i = 0;
                if (usdotNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "US_DOT_NBR", usdotNo);
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "TIN", tin);
                }
                // Supplied text filters are bound in the same order the WHERE clause added them:
                // DBA name, ZIP, then target indicator.
                if (dbaName != null && dbaName.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "DBA_NAME", _daoImpl.getNameSearchWildCard(dbaName));
                }
                if (phyZipCode != null && phyZipCode.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PHYS_ZIP_CD", phyZipCode + "%");
                }
                if (targetHistInd != null && targetHistInd.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "TARGET_HIST_IND", targetHistInd);
                }
                // Paging uses the same 1-based Row1 range as the census page.
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PageIndex", pageIndex);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PageSize", pageSize);

                _daoImpl.AddRange(_command, dbDataParameters);
                _dataAdapter.SelectCommand = _command;
                _dataAdapter.Fill(ds);
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.fetchPrismCarrierDtos() -Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] Exception @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.fetchPrismCarrierDtos() @ " + exception.Message, exception);
            }
            finally
            {
                if (_conn != null) _conn.Close();
                if (_command != null) _command.Dispose();
            }
            logger.debug("Existing from PrismCensusDaoSql.fetchPrismCarrierDtos()");
            return ds;
        }//end of method fetchPrismCarrierDtos

        /// <summary>
        /// This method is used to get the Prism Vehilce Data.
        /// </summary>
        public DataSet fetchVehicleCensusDtos(int pageindex, int pagesize, string sortexpression, SortDirection direction, int usdotNo, string vin, string plateNbr, string regJur,
            string targetHistInd)
        {
            logger.debug("Entering in PrismCensusDaoSql.fetchVehicleCensusDtos()");

            string sortDirection = direction == SortDirection.ASC ? "ASC" : "DESC";
            // The vehicle page's CTE lists DOT number, VIN, plate, jurisdiction and the target
            // indicator and date.
            String SQL = " WITH TempEntries AS (SELECT ROW_NUMBER() OVER (ORDER BY " + getSafeSortExpression(sortexpression) + " " + sortDirection + " ) Row1, US_DOT_NBR, VIN, PLATE_NBR,REG_JUR,TARGET_HIST_IND,TARGET_HIST_DT FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_VEH";
            IDbConnection _conn = null;
            IDbCommand _command = null;
            IDbDataAdapter _dataAdapter = null;
            DataSet ds = new DataSet();
            String strWhereCondition = "";
            String strSQLCondition = "";
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("PageIndex", pageindex);
            logParamMap.Add("PageSize", pagesize);
            logParamMap.Add("sortexpression", sortexpression);
            logParamMap.Add("direction", direction);
            logParamMap.Add("usdotNo", usdotNo);
            logParamMap.Add("vin", vin);
            logParamMap.Add("plateNbr", plateNbr);
            logParamMap.Add("regJur", regJur);
            logParamMap.Add("TargetHistInd", targetHistInd);

            try
            {
                _dataAdapter = _daoImpl.CreateIDbDataAdapter();

                //adding more filters.
                int iParameterIndex = 0;

                // Filters are added in the order DOT number, VIN, plate, target indicator,
                // jurisdiction. The binding below follows the same order, and
                // fetchVehicleCensusDtosCount repeats it.
                if (usdotNo > 0 && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (usdotNo > 0)
                {
                    strWhereCondition = strWhereCondition + " WHERE US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                // VIN and plate are prefix matches, because their bound values get a trailing %.
                if (!StringUtil.isBlank(vin) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND VIN LIKE @VIN";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(vin))
                {
                    strWhereCondition = strWhereCondition + " WHERE VIN LIKE @VIN";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(plateNbr) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND PLATE_NBR LIKE @PLATE_NBR";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(plateNbr))
                {
                    strWhereCondition = strWhereCondition + " WHERE PLATE_NBR LIKE @PLATE_NBR";
                    iParameterIndex = iParameterIndex + 1;
                }
                // Target indicator and jurisdiction use LIKE with the value bound unchanged, so
                // 'AB' matches only 'AB' unless it contains wildcard characters.
                if (!StringUtil.isBlank(targetHistInd) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND TARGET_HIST_IND LIKE @TARGET_HIST_IND";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(targetHistInd))
                {
                    strWhereCondition = strWhereCondition + " WHERE TARGET_HIST_IND LIKE @TARGET_HIST_IND";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(regJur) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND REG_JUR LIKE @REG_JUR";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(regJur))
                {
                    strWhereCondition = strWhereCondition + " WHERE REG_JUR LIKE @REG_JUR";
                    iParameterIndex = iParameterIndex + 1;
                }

                strSQLCondition = SQL + strWhereCondition + ")";
                // Same 1-based paging: pageindex 2 with pagesize 10 returns Row1 11 to 20.
                strSQLCondition = strSQLCondition +
                    "SELECT * FROM TempEntries  WHERE Row1 between (@PageIndex - 1) * @PageSize + 1  " +
                    "AND @PageIndex * @PageSize ";

                _conn = _daoImpl.getDatabaseConnection();
                _command = _daoImpl.CreateIDbCommand(_conn, strSQLCondition);
                iParameterIndex = iParameterIndex + 2; // Added +2 for PageSize and PageIndex
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(_command, iParameterIndex);
                int i = 0;
                if (usdotNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "US_DOT_NBR", usdotNo);
                }
                if (vin != null && vin.Length > 0)
                {
                    // 'ABC' becomes 'ABC%', matching every VIN that starts with ABC.
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "VIN", vin + "%");
                }
                if (plateNbr != null && plateNbr.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PLATE_NBR", plateNbr + "%");
                }
                if (targetHistInd != null && targetHistInd.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "TARGET_HIST_IND", targetHistInd);
                }
                if (regJur != null && regJur.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "REG_JUR", regJur);
                }
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PageIndex", pageindex);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PageSize", pagesize);

                _daoImpl.AddRange(_command, dbDataParameters);
                _dataAdapter.SelectCommand = _command;
                _dataAdapter.Fill(ds);
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.fetchVehicleCensusDtos() -Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] Exception @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.fetchVehicleCensusDtos() @ " + exception.Message, exception);
            }
            finally
            {
                if (_conn != null) _conn.Close();
                if (_command != null) _command.Dispose();
            }
            logger.debug("Existing from PrismCensusDaoSql.fetchVehicleCensusDtos()");
            return ds;
        }
        /// <summary>
        /// This method is used to get the Prism Vehilce Data.
        /// <param name="USDOT_NBR"></param>
        /// <param name="VIN"></param>
        /// </summary>

        public PrismVehicleDto checkPrismVehicle(int USDOT_NBR, string VIN)
        {
            logger.debug("Entering at PrismCensusDaoSql.checkPrismVehicle()");
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismVehicleDto prismVehicleDto = null;
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("USDOT_NBR", USDOT_NBR);
            logParamMap.Add("VIN", VIN);
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_SELECT_PRISM_VEHICLE2);
                // DOT number and VIN are bound; plate and jurisdiction are not filtered.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", USDOT_NBR);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "VIN", VIN);
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                // The last row read is kept, from across every plate and jurisdiction registered
                // for that VIN, in no defined order. No match returns null.
                while (dataReader.Read())
                {
                    prismVehicleDto = this.rsToVehicleDto(dataReader);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception occured in PrismCensusDaoSql.checkPrismVehicle()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.checkPrismVehicle() @ " + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
                if (dataReader != null) dataReader.Close();
            }
            return prismVehicleDto;
        }

        /// <summary>
        /// This method is used to delete Prism Census records.
        /// </summary>
        public void deletePrismCensusRecords()
        {
            logger.debug("Entering PrismCensusDaoSql.deletePrismCensusRecords()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                // TRUNCATE removes every census row in one statement. Unlike
                // deletePrismCensusDtos, it takes no parameters and cannot be limited to some
                // carriers.
                cStmt = _daoImpl.CreateIDbCommand(cDbConn, SQL_DELETE_RECORDS_PRISM_CENSUS);
                cStmt.ExecuteNonQuery();
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.deletePrismCensusRecords()" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.deletePrismCensusRecords()" + exception.Message, exception);                
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.deletePrismCensusRecords()");
        }
        /// <summary>
        /// This method is used to delete Prism Carrier.
        /// </summary>       
        public void deletePrismCarrierRecords()
        {
            logger.debug("Entering PrismCensusDaoSql.deletePrismCarrierRecords()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                // Empties the carrier table completely, including every target-date history row.
                cStmt = _daoImpl.CreateIDbCommand(cDbConn, SQL_DELETE_PRISM_CARRIER_RECORDS);
                cStmt.ExecuteNonQuery();
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.deletePrismCarrierRecords()" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.deletePrismCarrierRecords()" + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.deletePrismCarrierRecords()");
        }

        /// <summary>
        /// This method is used to delete Prism Vehicle records.
        /// </summary>
        public void deletePrismVehicleRecords()
        {
            logger.debug("Entering PrismCensusDaoSql.deletePrismVehicleRecords()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                // Empties the vehicle table completely.
                cStmt = _daoImpl.CreateIDbCommand(cDbConn, SQL_DELETE_PRISM_VEHICLE_RECORDS);
                cStmt.ExecuteNonQuery();
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.deletePrismVehicleRecords()" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.deletePrismVehicleRecords()" + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.deletePrismVehicleRecords()");
        }

		/// <summary>
        /// Method to get Prism Census Details With Usdot / TIN / Zip
        /// </summary>
        public PrismCensusDto checkPrismCensus(int US_DOT_NBR, string TIN_NBR, string PHYS_ZIP_CD)
        {
            logger.debug("Entering at PrismCensusDaoSql.checkPrismCensus()");
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismCensusDto prismCensusDto = null;
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("US_DOT_NBR", US_DOT_NBR);
            logParamMap.Add("TIN_NBR", TIN_NBR);
            logParamMap.Add("PHYS_ZIP_CD", PHYS_ZIP_CD);
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_CHECK_PRISM_CENSUS);
                // Three parameters: the census row must match DOT number, ZIP and TIN exactly,
                // with no prefix handling of the ZIP.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 3);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", US_DOT_NBR);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "PHYS_ZIP_CD", PHYS_ZIP_CD);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[2], "TIN_NBR", TIN_NBR);
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                // The last matching row is kept, and no match returns null.
                while (dataReader.Read())
                {
                    prismCensusDto = this.rsToDto(dataReader);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception occured in PrismCensusDaoSql.checkPrismCensus()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.checkPrismCensus() @ " + exception.Message, exception);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCommand != null) dbCommand.Dispose();
                if (cDbConn != null) cDbConn.Close();
            }
            return prismCensusDto;
        }//end of checkPrismCensus

        /// <summary>
        /// Method to get Prism Census Details With Usdot / TIN
        /// </summary>
        public PrismCensusDto checkPrismCensus(int US_DOT_NBR, string TIN_NBR)
        {
            logger.debug("Entering at PrismCensusDaoSql.checkPrismCensus()");
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismCensusDto prismCensusDto = null;
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("US_DOT_NBR", US_DOT_NBR);
            logParamMap.Add("TIN_NBR", TIN_NBR);
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_CHECK_PRISM_CENSUS_WITHOUT_ZIP);
                // The TIN arrives here as a string, while checkPrismCensusWithTin takes an int.
                // Comparing it with the stored column is left to the database.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", US_DOT_NBR);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "TIN_NBR", TIN_NBR);
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // Keeps the last row read for the DOT number and TIN, or null when there is
                    // none.
                    prismCensusDto = this.rsToDto(dataReader);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception occured in PrismCensusDaoSql.checkPrismCensus()-Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.checkPrismCensus() @ " + exception.Message, exception);
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCommand != null) dbCommand.Dispose();
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.checkPrismCensus()");
            return prismCensusDto;
        }//end of checkPrismCensus
        
        /// <summary>
        /// This method is used to count the Prism Vehicle records.
        /// </summary>       
        public int fetchVehicleCensusDtosCount(int usdotNo, string vin, String PlateNbr, string regJur, string targetHistInd)
        {
            logger.debug("Entering in PrismCensusDaoSql.fetchVehicleCensusDtosCount()");

            // Counts with the same filters and filter order as fetchVehicleCensusDtos, but without
            // paging or sorting, so the result is the total across all pages.
            String SQL = " SELECT COUNT(1) AS RecordCount FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_VEH";
            IDbConnection _conn = null;
            IDbCommand _command = null;
            IDataReader rs = null;
            int noOfRecords = 0;
            String strWhereCondition = "";
            String strSQLCondition = "";
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("usdotNo", usdotNo);
            logParamMap.Add("vin", vin);
            logParamMap.Add("PlateNbr", PlateNbr);
            logParamMap.Add("regJur", regJur);
            logParamMap.Add("targetHistInd", targetHistInd);
            try
            {
                //adding more filters.
                int iParameterIndex = 0;

                // Same WHERE/AND building as the vehicle page, with iParameterIndex counting the
                // active filters.
                if (usdotNo > 0 && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (usdotNo > 0)
                {
                    strWhereCondition = strWhereCondition + " WHERE US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(vin) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND VIN LIKE @VIN";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(vin))
                {
                    strWhereCondition = strWhereCondition + " WHERE VIN LIKE @VIN";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(PlateNbr) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND PLATE_NBR LIKE @PLATE_NBR";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(PlateNbr))
                {
                    strWhereCondition = strWhereCondition + " WHERE PLATE_NBR LIKE @PLATE_NBR";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(targetHistInd) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND TARGET_HIST_IND LIKE @TARGET_HIST_IND";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(targetHistInd))
                {
                    strWhereCondition = strWhereCondition + " WHERE TARGET_HIST_IND LIKE @TARGET_HIST_IND";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(regJur) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND REG_JUR LIKE @REG_JUR";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(regJur))
                {
                    strWhereCondition = strWhereCondition + " WHERE REG_JUR LIKE @REG_JUR";
                    iParameterIndex = iParameterIndex + 1;
                }

                // No CTE or paging here, so the WHERE text is appended directly to the COUNT
                // query.
                strSQLCondition = SQL + strWhereCondition;

                _conn = _daoImpl.getDatabaseConnection();
                _command = _daoImpl.CreateIDbCommand(_conn, strSQLCondition);

                // The array is sized to the filter count only. With no filters it is empty and the
                // query counts the whole table.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(_command, iParameterIndex);
                int i = 0;
                if (usdotNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "US_DOT_NBR", usdotNo);
                }
                if (vin != null && vin.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "VIN", vin + "%");
                }
                if (PlateNbr != null && PlateNbr.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PLATE_NBR", PlateNbr + "%");
                }
                if (targetHistInd != null && targetHistInd.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "TARGET_HIST_IND", targetHistInd);
                }
                if (regJur != null && regJur.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "REG_JUR", regJur);
                }
                _daoImpl.AddRange(_command, dbDataParameters);

                rs = _command.ExecuteReader();
                // COUNT without GROUP BY returns exactly one row, so this loop reads once. A
                // DBNull value is treated as 0.
                while (rs.Read())
                {
                    noOfRecords = rs["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.fetchVehicleCensusDtosCount() -Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] Exception @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.fetchVehicleCensusDtosCount() @ " + exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (_command != null) _command.Dispose();
                if (_conn != null) _conn.Close();
            }
            logger.debug("Existing from PrismCensusDaoSql.fetchVehicleCensusDtosCount()");
            return noOfRecords;
        }

        /// <summary>
        /// This method is used to count the Prism Census records.
        /// </summary>
        public int fetchPrismCensusDtosCount(int tin, int usdotNo, string dbaName, String PhyZipCode, String LegalName)
        {
            logger.debug("Entering in PrismCensusDaoSql.fetchPrismCensusDtosCount()");

            // The census count query: the WHERE text built below is appended to this COUNT, with
            // no paging.
            String SQL = " SELECT COUNT(1) AS RecordCount FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CENSUS";
            IDbConnection _conn = null;
            IDbCommand _command = null;
            IDataReader rs = null;
            int noOfRecords = 0;
            String strWhereCondition = "";
            String strSQLCondition = "";
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("tin", tin);
            logParamMap.Add("usdotNo", usdotNo);
            logParamMap.Add("dbaName", dbaName);
            logParamMap.Add("phyZipCode", PhyZipCode);
            logParamMap.Add("LegalName", LegalName);
            try
            {
                //adding more filters.
                int iParameterIndex = 0;

                // Filters are built in the order DOT number, TIN, DBA name, ZIP, legal name, the
                // same order fetchPrismCensusDtos uses.
                if (usdotNo > 0 && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (usdotNo > 0)
                {
                    strWhereCondition = strWhereCondition + " WHERE US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (tin > 0 && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND TIN_NBR =@TIN_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (tin > 0)
                {
                    strWhereCondition = strWhereCondition + " WHERE TIN_NBR =@TIN_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(dbaName) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND DBA_NAME LIKE @DBA_NAME";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(dbaName))
                {
                    strWhereCondition = strWhereCondition + " WHERE DBA_NAME LIKE @DBA_NAME";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(PhyZipCode) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND PHYS_ZIP_CD LIKE @PHYS_ZIP_CD";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(PhyZipCode))
                {
                    strWhereCondition = strWhereCondition + " WHERE PHYS_ZIP_CD LIKE @PHYS_ZIP_CD";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(LegalName) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND LEGAL_NAME LIKE @LEGAL_NAME";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(LegalName))
                {
                    strWhereCondition = strWhereCondition + " WHERE LEGAL_NAME LIKE @LEGAL_NAME";
                    iParameterIndex = iParameterIndex + 1;
                }

                strSQLCondition = SQL + strWhereCondition;

                _conn = _daoImpl.getDatabaseConnection();
                _command = _daoImpl.CreateIDbCommand(_conn, strSQLCondition);

                // Same filter set as fetchPrismCensusDtos, so the total matches the rows it pages.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(_command, iParameterIndex);
                int i = 0;
                if (usdotNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "US_DOT_NBR", usdotNo);
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "TIN_NBR", tin);
                }
                if (dbaName != null && dbaName.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "DBA_NAME", _daoImpl.getNameSearchWildCard(dbaName));
                }
                if (PhyZipCode != null && PhyZipCode.Length > 0)
                {
                    // The ZIP again gets a trailing % for a prefix match, as on the paged query.
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PHYS_ZIP_CD", PhyZipCode + "%");
                }
                if (!StringUtil.isBlank(LegalName))
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "LEGAL_NAME", _daoImpl.getNameSearchWildCard(LegalName));
                }
                _daoImpl.AddRange(_command, dbDataParameters);

                rs = _command.ExecuteReader();
                while (rs.Read())
                {
                    // Reads the single COUNT row, and a DBNull value counts as 0.
                    noOfRecords = rs["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.fetchPrismCensusDtosCount() -Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] Exception @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.fetchPrismCensusDtosCount() @ " + exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (_command != null) _command.Dispose();
                if (_conn != null) _conn.Close();
            }
            logger.debug("Existing from PrismCensusDaoSql.fetchPrismCensusDtosCount()");
            return noOfRecords;
        }

        /// <summary>
        /// This method is used to count the Prism Carrier records.
        /// </summary>
        public int fetchPrismCarrierDtosCount(int tin, int usdotNo, string dbaName, String phyZipCode, String targetHistInd)
        {
            logger.debug("Entering in PrismCensusDaoSql.fetchPrismCarrierDtosCount()");

            // Counts carrier rows with the filters of fetchPrismCarrierDtos, across all target
            // dates, so a carrier with three history rows counts three times.
            String SQL = " SELECT COUNT(1) AS RecordCount FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_CARRIER";
            IDbConnection _conn = null;
            IDbCommand _command = null;
            IDataReader rs = null;
            int noOfRecords = 0;
            String strWhereCondition = "";
            String strSQLCondition = "";
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("tin", tin);
            logParamMap.Add("usdotNo", usdotNo);
            logParamMap.Add("DbaName", dbaName);
            logParamMap.Add("phyZipCode", phyZipCode);
            logParamMap.Add("targetHistInd", targetHistInd);
            try
            {
                //adding more filters.
                int iParameterIndex = 0;

                // Same filter order as the carrier page: DOT number, TIN, DBA name, ZIP, target
                // indicator.
                if (usdotNo > 0 && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (usdotNo > 0)
                {
                    strWhereCondition = strWhereCondition + " WHERE US_DOT_NBR =@US_DOT_NBR ";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (tin > 0 && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND TIN =@TIN ";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (tin > 0)
                {
                    strWhereCondition = strWhereCondition + " WHERE TIN =@TIN ";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(dbaName) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND DBA_NAME LIKE @DBA_NAME";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(dbaName))
                {
                    strWhereCondition = strWhereCondition + " WHERE DBA_NAME LIKE @DBA_NAME";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(phyZipCode) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND PHYS_ZIP_CD LIKE @PHYS_ZIP_CD";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(phyZipCode))
                {
                    strWhereCondition = strWhereCondition + " WHERE PHYS_ZIP_CD LIKE @PHYS_ZIP_CD";
                    iParameterIndex = iParameterIndex + 1;
                }
                if (!StringUtil.isBlank(targetHistInd) && iParameterIndex != 0)
                {
                    strWhereCondition = strWhereCondition + " AND TARGET_HIST_IND LIKE @TARGET_HIST_IND";
                    iParameterIndex = iParameterIndex + 1;
                }
                else if (!StringUtil.isBlank(targetHistInd))
                {
                    strWhereCondition = strWhereCondition + " WHERE TARGET_HIST_IND LIKE @TARGET_HIST_IND";
                    iParameterIndex = iParameterIndex + 1;
                }

                strSQLCondition = SQL + strWhereCondition;

                _conn = _daoImpl.getDatabaseConnection();
                _command = _daoImpl.CreateIDbCommand(_conn, strSQLCondition);

                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(_command, iParameterIndex);
                int i = 0;
                if (usdotNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "US_DOT_NBR", usdotNo);
                }
                if (tin > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "TIN", tin);
                }
                if (dbaName != null && dbaName.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "DBA_NAME", _daoImpl.getNameSearchWildCard(dbaName));
                }
                if (phyZipCode != null && phyZipCode.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "PHYS_ZIP_CD", phyZipCode + "%");
                }
                if (targetHistInd != null && targetHistInd.Length > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "TARGET_HIST_IND", targetHistInd);
                }
                _daoImpl.AddRange(_command, dbDataParameters);

                rs = _command.ExecuteReader();
                while (rs.Read())
                {
                    // The single COUNT row gives the total, and a DBNull value is treated as 0.
                    noOfRecords = rs["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(rs["RecordCount"]);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.fetchPrismCarrierDtosCount() -Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "] Exception @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.fetchPrismCarrierDtosCount() @ " + exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (_command != null) _command.Dispose();
                if (_conn != null) _conn.Close();
            }
            logger.debug("Existing from PrismCensusDaoSql.fetchPrismCarrierDtosCount()");
            return noOfRecords;
        }

        /// <summary>
        /// This method is used to delete a single Prism Vehicle record.
        /// </summary>
        public void deletePrismVehicleDto(PrismVehicleDto prismVehicleDto)
        {
            logger.debug("Entering PrismCensusDaoSql.deletePrismVehicleDto()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(cDbConn, SQL_DELETE_PRISM_VEH);
                // Four parameters identify one vehicle row. A key that matches nothing deletes
                // nothing and raises no error.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(cStmt, 4);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", prismVehicleDto.US_DOT_NBR);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "VIN", prismVehicleDto.VIN);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[2], "PLATE_NBR", prismVehicleDto.PLATE_NBR);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[3], "REG_JUR", prismVehicleDto.REG_JUR);
                _daoImpl.AddRange(cStmt, dbDataParameters);
                cStmt.ExecuteNonQuery();
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.deletePrismVehicleDto()-Data[" + SerializationUtil.InvokeMethods(prismVehicleDto) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.deletePrismVehicleDto()" + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Exiting PrismCensusDaoSql.deletePrismVehicleDto()");
        }

        /// <summary>
        /// This method is used to check the Prism Carrier table based on TARGET_DT.
        /// <param name="USDOT_NBR"></param>
        /// <param name="TARGET_DT"></param>
        /// </summary>

        public PrismCarrierDto checkPrismCarrierForTargetDate(int USDOT_NBR, string TARGET_DT)
        {
            logger.debug("Entering at PrismCensusDaoSql.checkPrismCarrierForTargetDate()");
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismCarrierDto prismCarrierDto = null;
            Dictionary<String, object> logParamMap = new Dictionary<String, object>();
            logParamMap.Add("USDOT_NBR", USDOT_NBR);
            logParamMap.Add("TARGET_HIST_DT", TARGET_DT);
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_SELECT_PRISM_CARRIER_FOR_TARGET_DT);
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 2);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", USDOT_NBR);
                // The date string is parsed by Convert.ToDateTime using the current culture. An
                // unparsable string throws FormatException inside the try and comes back as a
                // DaoException, and a null string becomes DateTime.MinValue. The match is by
                // equality, so the parsed value must equal the stored date and time.
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "TARGET_HIST_DT", Convert.ToDateTime(TARGET_DT));
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // Keeps the last row read for that DOT number and target date, or null when
                    // there is none.
                    prismCarrierDto = this.rsToCarrierDto(dataReader);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception occured in PrismCensusDaoSql.checkPrismCarrierForTargetDate() -Data[" + SerializationUtil.GiveStringOfParas(logParamMap) + "]@ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.checkPrismCarrierForTargetDate() @ " + exception.Message, exception);
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
                if (dataReader != null) dataReader.Close();
            }
            logger.debug("Ending at PrismCensusDaoSql.checkPrismCarrierForTargetDate()");
            return prismCarrierDto;
        }

        public void insertInToSafety(SafetyCheckDto safetyCheckDto)
        {
            logger.debug("Entering PrismCensusDaoSql.insertInToSafety()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(cDbConn, INSERT_INTO_SAFETY);
                // setSafetyStatement adds the 17 parameters and returns the same command object,
                // which is reassigned here.
                cStmt = setSafetyStatement(cStmt,safetyCheckDto);
                cStmt.ExecuteNonQuery();
                // UID1 must already be set on the DTO, as ValidateForSafetyCheckForCarrier does
                // with getMaxUid. The command is disposed in finally, after the connection is
                // closed.
                cStmt.Parameters.Clear();
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.insertInToSafety()-Data[" + SerializationUtil.InvokeMethods(safetyCheckDto) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.insertInToSafety()" + exception.Message, exception);                   
            }
            finally
            {
                if (cDbConn != null) cDbConn.Close();
                if (cStmt != null) cStmt.Dispose();
            }
            logger.debug("Ending PrismCensusDaoSql.insertInToSafety()");
        }

        public SafetyCheckDto getSafetyCheckDto(SafetyCheckDto safetyCheckDto)
        {
            logger.debug("Entering PrismCensusDaoSql.getSafetyCheckDto()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            SafetyCheckDto safetyCheckDto1 = null;
            string sqlStmt = GET_SAFETY_CHECK_DTO;
           
            try
            {
                // There are eight fixed filters, and each optional one below adds one to this
                // count. For example, a non-blank VINId with a blank MCSIP flag and operation type
                // gives 9.
                int parameterLength = 8;
                // The optional conditions are appended in the order VIN, MCSIP flag, operation
                // type, and the binding below uses the same tests.
                if (StringUtil.isNotBlank(safetyCheckDto.VINId))
                {
                    sqlStmt = sqlStmt + " and VIN_ID =@VIN_ID";
                    parameterLength = parameterLength + 1;
                }
                if (StringUtil.isNotBlank(safetyCheckDto.McsipF))
                {
                    sqlStmt = sqlStmt + " and MCSIP_FLAG =@MCSIP_FLAG";
                    parameterLength = parameterLength + 1;
                }
                if (StringUtil.isNotBlank(safetyCheckDto.OPERATION_TYPE))
                {
                    sqlStmt = sqlStmt + " and OPERATION_TYPE =@OPERATION_TYPE";
                    parameterLength = parameterLength + 1;
                }
                cDbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(cDbConn, sqlStmt);
                // The array is created after the text is final, so its size includes every
                // optional condition.
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(cStmt, parameterLength);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "ACCOUNT_NBR", safetyCheckDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "FL_NBR", safetyCheckDto.FleetNbr);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "FL_EXP_CCYY", safetyCheckDto.FltExpCcYy);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "FL_EXP_MM", safetyCheckDto.FltExpmm);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "USDOT_NBR", safetyCheckDto.UsdotNo);
                // TIN is held on the DTO as a string and converted to int for the filter. A
                // non-numeric TIN throws FormatException, which is logged and rethrown as
                // System.Exception.
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "TIN", Convert.ToInt32(safetyCheckDto.TIN));
                // ENTRY_DT is compared for equality, so the DTO's value must carry the same time
                // part as the stored row. The carrier safety check passes a date at midnight.
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "ENTRY_DT", safetyCheckDto.ENTRY_DT);
                // MCSIP_LEVEL is bound as the string form of the int level, as it is in
                // setSafetyStatement.
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "MCSIP_LEVEL", safetyCheckDto.McsipLevel.ToString());
                if (StringUtil.isNotBlank(safetyCheckDto.VINId))
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "VIN_ID", safetyCheckDto.VINId);
                }
                if (StringUtil.isNotBlank(safetyCheckDto.McsipF))
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "MCSIP_FLAG", safetyCheckDto.McsipF);
                }
                if (StringUtil.isNotBlank(safetyCheckDto.OPERATION_TYPE))
                {
                    _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "OPERATION_TYPE", safetyCheckDto.OPERATION_TYPE);
                }
                _daoImpl.AddRange(cStmt, dbDataParameters);
                rs = cStmt.ExecuteReader();
                // Only the first matching entry is mapped, and null means no entry matched.
                if (rs.Read())
                {
                    safetyCheckDto1 = this.rsToSafetyCheckDto(rs);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.getSafetyCheckDto()-Data[" + SerializationUtil.InvokeMethods(safetyCheckDto) + "]" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.getSafetyCheckDto()" + exception.Message, exception);                
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Ending PrismCensusDaoSql.getSafetyCheckDto()");

            return safetyCheckDto1;
        }

        private SafetyCheckDto rsToSafetyCheckDto(IDataReader rs)
        {
            SafetyCheckDto safetyCheckDto = null;
            if (rs != null)
            {
                safetyCheckDto = new SafetyCheckDto();
                // Reads the SELECT * row of the safety-check table by column name. UID1, account
                // number, DOT number and MCSIP level come back as ints.
                safetyCheckDto.UID1 = _daoImpl.getIntValue(rs, "UID1");
                safetyCheckDto.AccountNbr = _daoImpl.getIntValue(rs, "ACCOUNT_NBR");
                // Fleet number and fleet expiry year and month are read as shorts.
                safetyCheckDto.FleetNbr = _daoImpl.getShortValue(rs,"FL_NBR");
                safetyCheckDto.FltExpCcYy = _daoImpl.getShortValue(rs,"FL_EXP_CCYY");
                safetyCheckDto.FltExpmm = _daoImpl.getShortValue(rs,"FL_EXP_MM");
                safetyCheckDto.VINId = _daoImpl.getStringValue(rs, "VIN_ID");
                safetyCheckDto.UsdotNo = _daoImpl.getIntValue(rs, "USDOT_NBR");
                safetyCheckDto.TIN = _daoImpl.getStringValue(rs, "TIN");
                safetyCheckDto.ENTRY_DT = _daoImpl.getDateTimeValue(rs, "ENTRY_DT");
                safetyCheckDto.McsipF = _daoImpl.getStringValue(rs, "MCSIP_FLAG");
                safetyCheckDto.McsipLevel = _daoImpl.getIntValue(rs, "MCSIP_LEVEL");
                safetyCheckDto.OPERATION_TYPE = _daoImpl.getStringValue(rs, "OPERATION_TYPE");
                safetyCheckDto.MCS_COMMENT = _daoImpl.getStringValue(rs, "MCS_COMMENT");
                safetyCheckDto.LastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                safetyCheckDto.LastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                // OFFICE_ID is read with Convert.ToString, which turns a DBNull into an empty
                // string, unlike the helper getters used for the other columns.
                safetyCheckDto.OfficeId = Convert.ToString(rs["OFFICE_ID"]);
                safetyCheckDto.WorkStationId = _daoImpl.getStringValue(rs,"WORKSTATION_ID");
            }
            return safetyCheckDto;
        }

        private IDbCommand setSafetyStatement(IDbCommand cStmt, SafetyCheckDto safetyCheckDto)
        {
            // These 17 parameters follow the column order of INSERT_INTO_SAFETY.
            IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(cStmt, 17);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "ACCOUNT_NBR",safetyCheckDto.AccountNbr);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[1], "ENTRY_DT",safetyCheckDto.ENTRY_DT);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[2], "FL_EXP_CCYY",safetyCheckDto.FltExpCcYy);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[3], "FL_EXP_MM", safetyCheckDto.FltExpmm);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[4], "FL_NBR", safetyCheckDto.FleetNbr);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[5], "LAST_UPD_TS", safetyCheckDto.LastUpdTs);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[6], "LAST_UPD_USERID",safetyCheckDto.LastUpdUserId);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[7], "MCS_COMMENT",safetyCheckDto.MCS_COMMENT);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[8], "MCSIP_FLAG",safetyCheckDto.McsipF);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[9], "MCSIP_LEVEL",safetyCheckDto.McsipLevel.ToString());
            // The operation type comes from getOperationType, not from the OPERATION_TYPE property
            // that getSafetyCheckDto filters on.
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[10], "OPERATION_TYPE",safetyCheckDto.getOperationType());
            // TIN converts from string to int. A null TIN converts to 0, and a non-numeric one
            // throws FormatException.
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[11], "TIN", Convert.ToInt32(safetyCheckDto.TIN));
            // UID1 is bound as its string form via ToString, as MCSIP_LEVEL is above.
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[12], "UID1",safetyCheckDto.UID1.ToString());
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[13], "USDOT_NBR",safetyCheckDto.UsdotNo);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[14], "VIN_ID",safetyCheckDto.VINId);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[15], "OFFICE_ID", safetyCheckDto.OfficeId);
            _daoImpl.PopulateIDbDataParameter(dbDataParameters[16], "WORKSTATION_ID",safetyCheckDto.WorkStationId);
            _daoImpl.AddRange(cStmt, dbDataParameters);
            return cStmt;
        }

        public int getMaxUid()
        {
            logger.debug("Entering PrismCensusDaoSql.getMaxUid()");
            IDbConnection cDbConn = null;
            IDbCommand cStmt = null;
            IDataReader rs = null;
            int UID1 = 0;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                cStmt = _daoImpl.CreateIDbCommand(cDbConn, MAX_SAFETY_UID);
                rs = cStmt.ExecuteReader();
                // An aggregate without GROUP BY always returns one row. The result is the stored
                // maximum plus one, so a maximum of 41 yields 42.
                if (rs.Read())
                {
                    UID1 = _daoImpl.getIntValue(rs, "MAXUID1") + 1;
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.getMaxUid()" + exception.Message, exception);
                throw new System.Exception("Error in PrismCensusDaoSql.getMaxUid()" + exception.Message, exception);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Dispose();
                if (cDbConn != null) cDbConn.Close();
            }
            logger.debug("Ending PrismCensusDaoSql.getMaxUid()");
            return UID1;
        }

        public void bulkInsertPrismBaseLine()
        {
            logger.debug("Entering PrismCensusDaoSql.bulkInsertPrismBaseLine()");
            try
            {
                // User ID and password are taken from the connection string when it holds them.
                // creds[0] and creds[1] are used in the order they appear there, so the string
                // must list User Id before Password.
                List<string> creds = getConnectionStringCredentials();
                string loadCommand = "";
                // A non-empty list is expected to hold both entries. An empty list falls back to
                // the user ID and password from irpSettings.
                if (creds != null && creds.Count > 0)
                {
                    // The command line is sqlldr user/password@service followed by the control
                    // file and log file from settings. Path and file name are joined directly, so
                    // the path settings must end with a separator.
                    loadCommand = "sqlldr " + creds[0] + "/" + creds[1] + "@" + irpSettings.MCS150ServiceName + " control=" + irpSettings.PrismCensusBaselineControlFilePath + irpSettings.PrismCensusBaselineControlFileName + " log=" + irpSettings.PrismCensusBaselineLogFile;
                }
                else
                {
                    loadCommand = "sqlldr " + irpSettings.MCS150DBUserId + "/" + irpSettings.MCS150DBPassword + "@" + irpSettings.MCS150ServiceName + " control=" + irpSettings.PrismCensusBaselineControlFilePath + irpSettings.PrismCensusBaselineControlFileName + " log=" + irpSettings.PrismCensusBaselineLogFile;
                }
                //create directory
                if (!Directory.Exists(irpSettings.PrismCensusBaselineBatchFilePath))
                {
                    // Creates the batch folder when it is missing; CreateDirectory also creates
                    // any missing parent folders.
                    Directory.CreateDirectory(irpSettings.PrismCensusBaselineBatchFilePath);
                }
                //create batch File
                File.Create(irpSettings.PrismCensusBaselineBatchFilePath + irpSettings.PrismCensusBaselineBatchFileName).Close();
                //open and write to batch file.
                var sw = new StreamWriter(irpSettings.PrismCensusBaselineBatchFilePath + irpSettings.PrismCensusBaselineBatchFileName);
                // The batch file holds only this one command line, credentials included. The
                // finally block deletes it whether the load succeeds or fails.
                sw.WriteLine(loadCommand);
                sw.Close();
                //Batch File Execution.
                string batchFileName = irpSettings.PrismCensusBaselineBatchFilePath + irpSettings.PrismCensusBaselineBatchFileName;
                // Redirecting a process's streams requires UseShellExecute to be false. cmd.exe
                // starts in the batch folder, and the batch file's lines are typed into its
                // standard input rather than run as a file.
                ProcessStartInfo procinfo = new ProcessStartInfo("cmd.exe");
                procinfo.UseShellExecute = false;
                procinfo.RedirectStandardOutput = true;
                procinfo.RedirectStandardInput = true;
                procinfo.RedirectStandardError = true;
                procinfo.WorkingDirectory = irpSettings.PrismCensusBaselineBatchFilePath;
                Process proc = Process.Start(procinfo);
                System.IO.StreamReader file = System.IO.File.OpenText(batchFileName);
                System.IO.StreamReader pOut = proc.StandardOutput;
                System.IO.StreamWriter pIn = proc.StandardInput;
                // Peek returns -1 at end of file, so every line of the batch file is sent to the
                // shell.
                while (file.Peek() != -1)
                {
                    pIn.WriteLine(file.ReadLine());
                }
                file.Close();
                string batchline = "# {0} run successfully. Exiting";
                // After the file's lines, a message line naming the batch file and then EXIT are
                // written. EXIT ends the shell session.
                pIn.WriteLine(String.Format(batchline, batchFileName));
                pIn.WriteLine("EXIT");
                proc.Close();
                string stdout = pOut.ReadToEnd().Trim();
                pIn.Close();
                pOut.Close();
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in  PrismCensusDaoSql.bulkInsertPrismBaseLine() " + exception.Message, exception);
                // Any failure in building, writing or running the command becomes a DaoException.
                throw new DaoException("Exception @ PrismCensusDaoSql.bulkInsertPrismBaseLine() @ " + exception.Message, exception);
            }
            finally
            {
                // Runs on success and failure alike, so the batch file with the credentials is
                // removed on both paths.
                string batchFile = irpSettings.PrismCensusBaselineBatchFilePath + irpSettings.PrismCensusBaselineBatchFileName;
                if (File.Exists(batchFile))
                {
                    File.Delete(batchFile);
                }
            }
        }

        public List<string> getConnectionStringCredentials()
        {
            List<string> UIdnPwds = new List<string>();
            // Only ConnectionString is read from this connection; the method itself never opens or
            // closes it.
            IDbConnection conn = _daoImpl.getClosedDatabaseConnection();
            string con = conn.ConnectionString;
            string [] keys;
            // The string is split on ';'. Matching uses case-sensitive Contains, so 'User Id=u'
            // and 'Password=p' match but 'User ID=u' does not.
            keys = con.Split(';');
            if (keys.Length != 0)
            {
                for (int i = 0; i < keys.Length; i++)
                {
                    // Example: 'Data Source=db;User Id=u;Password=p' yields ['u', 'p'], in that
                    // order.
                    if (keys[i].Contains("User Id") || keys[i].Contains("Password"))
                    {
                        UIdnPwds.Add(getConnectionStringValueforKey(keys[i]));
                    }
                }
            }
            return UIdnPwds;
        }

        private string getConnectionStringValueforKey(string Keys)
        {
            string str = "";
            // Returns the text after the only '='. A segment with no '=' or with more than one,
            // such as a password containing '=', yields an empty string. Spaces around the value
            // are kept.
            string[] value = Keys.Split('=');
            if (value.Length == 2)
            {
                str = value[1];
            }
            return str;
        }

        public AppErrors validateForPrismCensusNCarrier(int US_DOT_NBR, string TIN_NBR, string ModuleName, SessionContext context)
        {
           logger.debug("Entering PrismCensusServiceImpl.validateForPrismCensusNCarrier()");

            AppErrors appErrors = new AppErrors();
            try
            {
                // The census check runs first and its collection becomes the result. The carrier
                // safety check's errors are appended to it, and that check may also write a
                // safety-check entry.
                appErrors = ValidateUSDOTForCensus(US_DOT_NBR, TIN_NBR, context);
                appErrors.addAppErrors(ValidateForSafetyCheckForCarrier(US_DOT_NBR, TIN_NBR, ModuleName, context));
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.validateForPrismCensusNCarrier() from database.", exception);
                // A failure from either check is logged and rethrown as System.Exception, and
                // errors gathered so far are not returned.
                throw new System.Exception("Exception while fetching PrismCensusServiceImpl.validateForPrismCensusNCarrier() from database." + exception.Message, exception);
            }
            finally
            {
            }
            logger.debug("Exiting PrismCensusServiceImpl.validateForPrismCensusNCarrier()");
            return appErrors;
        }

        public AppErrors ValidateUSDOTForCensus(int US_DOT_NBR, string TIN_NBR, SessionContext irpSessionContext)
        {
            logger.debug("Entering PrismCensusServiceImpl.ValidateUSDOTForCensus()");
            AppErrors appErrors = new AppErrors();
            AppError appError = null;
            try
            {
                // Looks up the census by DOT number only. An existing row produces no error at
                // all, whatever its contents.
                PrismCensusDto prismCensusDto = this.checkPrismCensus(US_DOT_NBR);
                if (prismCensusDto == null)
                {
                    // When no census row exists, the IRPACC15 message is formatted with the DOT
                    // number. Override setting 'N' chooses the flag pair true,false, and any other
                    // value chooses true,true.
                    if (StringUtil.equalsIgnoreCase(irpSettings.OverrideCViewPrismValidationCheckFlag(OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
                    {
                        appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPACC15), US_DOT_NBR), true, false, irpSessionContext.IsInternal);
                    }
                    else
                    {
                        appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPACC15), US_DOT_NBR), true, true, irpSessionContext.IsInternal);
                    }
                    // The VRE function replaces whichever error was built above with one whose two
                    // flags are false, regardless of the override setting.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                    {
                        appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPACC15), US_DOT_NBR), false, false, irpSessionContext.IsInternal);
                    }
                }
                if (appError != null)
                {
                    // At most one error is added here, and only when the census row is missing.
                    appErrors.addAppError(appError);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.ValidateUSDOTForCensus() from database.", exception);
                throw new System.Exception("Exception while fetching PrismCensusServiceImpl.ValidateUSDOTForCensus() from database." + exception.Message, exception);
            }
            logger.debug("Exiting PrismCensusServiceImpl.ValidateUSDOTForCensus()");
            return appErrors;
        }

       public string getErrorDetails(string MCSIP_LEVEL)
        {
            String errorMsg = "";
            // Maps MCSIP step codes '52' through '68' to their PRISM messages. Any other value,
            // such as '51' or '69', returns an empty string, which callers treat as no error. '55'
            // yields the PRISM55 message.
            if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "52"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM52);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "53"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM53);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "54"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM54);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "55"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM55);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "56"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM56);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "57"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM57);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "58"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM58);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "59"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM59);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "60"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM60);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "61"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM61);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "62"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM62);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "63"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM63);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "64"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM64);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "65"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM65);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "66"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM66);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "67"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM67);
            }
            else if (StringUtil.equalsIgnoreCase(MCSIP_LEVEL, "68"))
            {
                errorMsg = UtilSettings.ErrorMessages(ErrorMessages.PRISM68);
            }
            return errorMsg;
        }

        private PrismCarrierDto checkLatestPrismCarrier(int USDOT_NBR)
        {
            // There is no catch here, so errors reach ValidateForSafetyCheckForCarrier, which logs
            // and wraps them.
            IDataReader dataReader = null;
            IDbConnection cDbConn = null;
            IDbCommand dbCommand = null;
            PrismCarrierDto prismCarrierDto = null;
            try
            {
                cDbConn = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(cDbConn, SQL_SELECT_PRISM_CARRIER);
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(dbCommand, 1);
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[0], "US_DOT_NBR", USDOT_NBR);
                _daoImpl.AddRange(dbCommand, dbDataParameters);
                dataReader = dbCommand.ExecuteReader();
                // Only the first row of the TARGET_HIST_DT-descending query is mapped: the newest
                // target date for the DOT number, or null when the carrier has no rows.
                if (dataReader.Read())
                {
                    prismCarrierDto = this.rsToCarrierDto(dataReader);
                }
            }
            finally
            {
                if (dataReader != null) dataReader.Close();
                if (dbCommand != null) dbCommand.Dispose();
                if (cDbConn != null) cDbConn.Close();
            }
            return prismCarrierDto;
        }

        public AppErrors ValidateForSafetyCheckForCarrier(int US_DOT_NBR, string TIN_NBR, string ModuleName, SessionContext context)
        {
            logger.debug("Entering PrismCensusServiceImpl.ValidateForSafetyCheckForCarrier()");
            AppErrors appErrors = new AppErrors();
            AppError appError = null;
            try
            {
                // Uses a DOT-only lookup ordered by TARGET_HIST_DT descending that keeps the
                // first row read, so the carrier checked is the one with the latest
                // target date. The TIN is used only for the safety entry.
                PrismCarrierDto prismCarrierDto = this.checkLatestPrismCarrier(US_DOT_NBR);
                String msg = "";
                // No carrier row means no error and no safety entry.
                if (prismCarrierDto != null)
                {
                    // Only a targeted carrier (indicator 'T') is checked, and step '59' is skipped
                    // even though getErrorDetails has a message for it. Indicator 'T' with step
                    // '55' continues; step '59' or any other indicator stops here.
                    if (StringUtil.equalsIgnoreCaseOr(prismCarrierDto.TARGET_HIST_IND, "T") && !StringUtil.equalsIgnoreCaseOr(prismCarrierDto.MCSIP_STEP, "59"))
                    {
                        msg = getErrorDetails(prismCarrierDto.MCSIP_STEP);
                        // An empty message means the step lies outside 52 to 68, so neither an
                        // error nor a safety entry is produced.
                        if (msg != "")
                        {
                            // Internal users get an error only for modules A, F or V. Any other
                            // module leaves appError null, but the safety entry below is still
                            // written.
                            if (context.IsInternal)
                            {
                                if (StringUtil.equalsIgnoreCaseOr(ModuleName, "A", "F"))
                                {
                                    // For modules A and F this uses the two-argument form with
                                    // false, whatever the IRP function.
                                    appError = new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1151), msg, US_DOT_NBR), false);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(ModuleName, "V"))
                                {
                                    // For module V, the VRE function gets flags false,false and
                                    // any other function true,true.
                                    if (StringUtil.equalsIgnoreCase(context.IrpFunction, "VRE"))
                                    {
                                        appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1151), msg, US_DOT_NBR), false, false, context.IsInternal);
                                    }
                                    else
                                    {
                                        appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1151), msg, US_DOT_NBR), true, true, context.IsInternal);
                                    }
                                }
                            }
                            else
                            {
                                // External users: setting 'N' or module B gives flags true,false,
                                // and anything else gives true,true. A VRE function then replaces
                                // either with false,false.
                                if (StringUtil.equalsIgnoreCase(irpSettings.OverrideCViewPrismValidationCheckFlag(OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N")
                                    || StringUtil.equalsIgnoreCase(ModuleName, "B"))
                                {
                                    appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1151), msg, US_DOT_NBR), true, false, context.IsInternal);
                                }
                                else
                                {
                                    appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1151), msg, US_DOT_NBR), true, true, context.IsInternal);
                                }
                                if (StringUtil.equalsIgnoreCase(context.IrpFunction, "VRE"))
                                {
                                    appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1151), msg, US_DOT_NBR), false, false, context.IsInternal);
                                }
                            }
                            if (appError != null)
                            {
                                appErrors.addAppError(appError);
                            }
                            // The safety entry records this check for the session's account and
                            // fleet. ENTRY_DT is today with the time stripped, and the update
                            // timestamp is the full current time.
                            DateTime currDt = DateTime.Now;
                            SafetyCheckDto safetyCheckDto = new SafetyCheckDto();
                            safetyCheckDto.setAccountNbr(Convert.ToInt32(context.AccountNumber));
                            safetyCheckDto.setEntryDt(currDt.Date);
                            safetyCheckDto.setFltExpCcYy(context.getFleetExpCcYy());
                            safetyCheckDto.setFltExpmm(context.getFleetExpMm());
                            safetyCheckDto.setFleetNbr(context.getFleetNumber());
                            safetyCheckDto.setLastUpdTs(currDt);
                            safetyCheckDto.setLastUpdUserId(context.getUserId());
                            safetyCheckDto.MCS_COMMENT = "";
                            safetyCheckDto.setMcsipF("");
                            // msg is non-empty only when MCSIP_STEP matched a code from 52 to 68,
                            // and that step becomes the stored level.
                            safetyCheckDto.setMcsipLevel(Convert.ToInt32(prismCarrierDto.MCSIP_STEP));
                            // The operation type is three spaces, and the MCSIP flag, VIN and
                            // office are empty. The duplicate lookup below therefore filters on
                            // the eight fixed columns plus whichever of these
                            // StringUtil.isNotBlank accepts.
                            safetyCheckDto.setOperationType("   ");
                            safetyCheckDto.setTin(TIN_NBR.ToString());
                            // The UID is computed before the duplicate check, so a number is read
                            // even when no insert follows.
                            safetyCheckDto.setUID1(this.getMaxUid());
                            safetyCheckDto.setUsdotNo(US_DOT_NBR);
                            safetyCheckDto.setVINId("");
                            safetyCheckDto.setOfficeId("");
                            // An entry already stored for the same account, fleet, DOT number,
                            // TIN, day and level suppresses the insert, so repeated validations on
                            // one day write one entry.
                            SafetyCheckDto safetyCheckDto1 = this.getSafetyCheckDto(safetyCheckDto);
                            if (safetyCheckDto1 == null)
                            {
                                this.insertInToSafety(safetyCheckDto);
                            }
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.ValidateForSafetyCheckForCarrier() from database.", exception);
                throw new System.Exception("Exception while fetching PrismCensusServiceImpl.ValidateForSafetyCheckForCarrier() from database." + exception.Message, exception);
            }
            logger.debug("Exiting PrismCensusServiceImpl.ValidateForSafetyCheckForCarrier()");
            return appErrors;
        }
                
        public AppErrors checkForCarrierTypeStatus(PrismCensusDto prismCensusDto, string ModuleName, Utility.Standard.Util.SessionContext irpSessionContext)
        {
            logger.debug("Entering PrismCensusServiceImpl.checkForCarrierTypeStatus()");
            AppErrors appErrors = new AppErrors();
            try
            {
                // Internal and external users get the same two checks, and only for modules A, F
                // and C; other modules produce no errors. The checks are independent, so a carrier
                // of type 'S' with a status other than 'A' gets both errors.
                if (irpSessionContext.IsInternal)
                {
                    if (StringUtil.equalsIgnoreCaseOr(ModuleName, "A", "F", "C"))
                    {
                        // Internal users get the form with the false flag, whatever the IRP
                        // function.
                        if (StringUtil.equalsIgnoreCase(prismCensusDto.CARRIER_TYPE, "S"))
                        {
                            appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH187), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), false));
                        }
                        // Any status other than 'A', including an empty one, adds IRPVEH188.
                        if (!StringUtil.equalsIgnoreCase(prismCensusDto.CARRIER_STATUS_CD, "A"))
                        {
                            appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH188), prismCensusDto.USDOT_NBR), false));
                        }
                    }
                }
                else
                {
                    if (StringUtil.equalsIgnoreCaseOr(ModuleName, "A", "F", "C"))
                    {
                        if (StringUtil.equalsIgnoreCase(prismCensusDto.CARRIER_TYPE, "S"))
                        {
                            // External users: the VRE function passes false, and other functions
                            // use the constructor without that flag.
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                            {
                                appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH187), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), false));
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH187), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR)));
                            }
                        }
                        if (!StringUtil.equalsIgnoreCase(prismCensusDto.CARRIER_STATUS_CD, "A"))
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                            {
                                appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH188), prismCensusDto.USDOT_NBR), false));
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH188), prismCensusDto.USDOT_NBR)));                                
                            }
                        }
                    }
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.checkForCarrierTypeStatus() from database.", exception);
                throw new System.Exception("Exception while fetching PrismCensusServiceImpl.checkForCarrierTypeStatus database." + exception.Message, exception);
            }
            logger.debug("Exiting PrismCensusServiceImpl.checkForCarrierTypeStatus()");
            return appErrors;
        }

        public AppErrors checkForCarrierTypeStatusIntrastate(PrismCensusDto prismCensusDto, string ModuleName, SessionContext irpSessionContext)
        {
            logger.debug("Entering PrismCensusServiceImpl.checkForCarrierTypeStatusIntrastate()");
            AppErrors appErrors = new AppErrors();
            try
            {
                // Three independent checks can each add one error: carrier type R or S
                // (IRPVEH229), status not 'A' (IRPVEH230), and intrastate value 'C' (IRPVEH231).
                // Unlike checkForCarrierTypeStatus, they apply to every module and to internal and
                // external users alike.
                if (StringUtil.equalsIgnoreCaseOr(prismCensusDto.CARRIER_TYPE, "R", "S"))
                {
                    // For module V the override setting picks the flags: 'N' gives true,false and
                    // any other value true,true, while VRE gives false,false in both cases.
                    if (StringUtil.equalsIgnoreCaseOr(ModuleName, "V"))
                    {
                        if (StringUtil.equalsIgnoreCase(irpSettings.OverrideCViewPrismValidationCheckFlag(OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                            {
                                appErrors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), false, false, irpSessionContext.IsInternal));
                            }
                            else
                            {
                                appErrors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), true, false, irpSessionContext.IsInternal));
                            }
                        }
                        else
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                            {
                                appErrors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), false, false, irpSessionContext.IsInternal));
                            }
                            else
                            {
                                appErrors.addAppError(new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), true, true, irpSessionContext.IsInternal));
                            }
                        }
                    }
                    else
                    {
                        // Other modules get the two-argument form with false for VRE, and the
                        // single-argument form otherwise.
                        if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                        {
                            appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR), false));
                        }
                        else
                        {
                            appErrors.addAppError(new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH229), prismCensusDto.CARRIER_TYPE, prismCensusDto.USDOT_NBR)));
                        }
                    }
                }
                if (!StringUtil.equalsIgnoreCase(prismCensusDto.CARRIER_STATUS_CD, "A"))
                {
                    AppError appError = null;
                    // Module V chooses between the two override flag pairs by setting, and other
                    // modules use the single-argument form.
                    if (StringUtil.equalsIgnoreCaseOr(ModuleName, "V"))
                    {
                        if (StringUtil.equalsIgnoreCase(irpSettings.OverrideCViewPrismValidationCheckFlag(OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
                        {
                            appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH230), prismCensusDto.USDOT_NBR), true, false, irpSessionContext.IsInternal);
                        }
                        else
                        {
                            appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH230), prismCensusDto.USDOT_NBR), true, true, irpSessionContext.IsInternal);
                        }
                    }
                    else
                    {
                        appError = new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH230), prismCensusDto.USDOT_NBR));
                    }
                    // VRE replaces the error built above, for any module, with the false,false
                    // override form.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                    {
                        appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH230), prismCensusDto.USDOT_NBR), false, false, irpSessionContext.IsInternal);
                    }
                    appErrors.addAppError(appError);
                }
                // An INTRASTATE value of 'C' triggers IRPVEH231, chosen by the same module,
                // setting and VRE rules as the status check.
                if (StringUtil.equalsIgnoreCase(prismCensusDto.INTRASTATE, "C"))
                {
                    AppError appError = null;
                    if (StringUtil.equalsIgnoreCaseOr(ModuleName, "V"))
                    {
                        if (StringUtil.equalsIgnoreCase(irpSettings.OverrideCViewPrismValidationCheckFlag(OverrideCViewPrismValidationCheckFlag.OverrideCViewPrismCheckFlag), "N"))
                        {
                            appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH231), prismCensusDto.USDOT_NBR), true, false, irpSessionContext.IsInternal);
                        }
                        else
                        {
                            appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH231), prismCensusDto.USDOT_NBR), true, true, irpSessionContext.IsInternal);
                        }
                    }
                    else
                    {
                        appError = new AppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH231), prismCensusDto.USDOT_NBR));

                    }
                    // As above, VRE replaces the chosen error with the false,false form before it
                    // is added.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "VRE"))
                    {
                        appError = new AppError("CVIEW/PRISM OVERRIDE", string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH231), prismCensusDto.USDOT_NBR), false, false, irpSessionContext.IsInternal);
                    }
                    appErrors.addAppError(appError);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception while fetching PrismCensusServiceImpl.checkForCarrierTypeStatusIntrastate() from database.", exception);
                throw new System.Exception("Exception while fetching PrismCensusServiceImpl.checkForCarrierTypeStatusIntrastate() from database." + exception.Message, exception);
            }
            logger.debug("Exiting PrismCensusServiceImpl.checkForCarrierTypeStatusIntrastate()");
            return appErrors;
        }

        public PrismVehicleDto fetchPrismVehicleDto(string vin)
        {
            logger.debug("Entering in PrismCensusDaoSql.fetchPrismVehicleDto()");
            // Returns the latest-updated vehicle row for a VIN across all DOT numbers, because the
            // query orders LAST_UPD_TS descending and only the first row is mapped.
            String SQL = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_PRISM_VEH WHERE VIN=@VIN ORDER BY LAST_UPD_TS DESC";
            IDbConnection _conn = null;
            IDbCommand _command = null;
            IDataReader _dataReader = null;
            // Starts as an empty DTO, so a VIN with no rows returns an empty object rather than
            // null, unlike the check methods.
            PrismVehicleDto prismVehicleDto = new PrismVehicleDto();
            try
            {
                _conn = _daoImpl.getDatabaseConnection();
                _command = _daoImpl.CreateIDbCommand(_conn, SQL);
                IDbDataParameter[] dbDataParameters = _daoImpl.CreateIDbDataParameter(_command, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(dbDataParameters[i++], "VIN", vin);
                _daoImpl.AddRange(_command, dbDataParameters);
                _dataReader = _command.ExecuteReader();
                if (_dataReader.Read())
                {
                    // Replaces the empty DTO with the mapped first row, the newest by LAST_UPD_TS.
                    prismVehicleDto = this.rsToVehicleDto(_dataReader);
                }
            }
            catch (System.Exception exception)
            {
                logger.fatal("Exception in PrismCensusDaoSql.fetchPrismVehicleDto() Exception @ " + exception);
                throw new DaoException("Exception @ PrismCensusDaoSql.fetchPrismVehicleDto() @ " + exception.Message, exception);
            }
            finally
            {
                if (_conn != null) _conn.Close();
                if (_command != null) _command.Dispose();
            }
            logger.debug("Existing from PrismCensusDaoSql.fetchPrismVehicleDto()");
            return prismVehicleDto;
        }
        #endregion
    }
}
