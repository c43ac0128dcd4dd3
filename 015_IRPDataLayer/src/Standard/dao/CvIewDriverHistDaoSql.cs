/*
 * Copies rows from a set of driver tables into matching history tables, and inserts single history
 * rows built from a DTO. All database access goes through an injected IDao that supplies
 * connections, commands and parameters. Each bulk method runs one fixed INSERT ... SELECT that
 * copies every row present in its source table at that moment, stamps HIST_TS with the SQL Server
 * GETDATE() function, and returns the row count that ExecuteNonQuery reports. The single-row
 * method instead binds 29 named parameters from a DTO, including a HIST_TS chosen by the caller.
 * Every method gets its own connection, releases the command and then the connection in a finally
 * block, and logs entry and exit; failures are logged and rethrown as DaoException. No method
 * needs another to run first, and calls share only the IDao and logger set by the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Data-access class for the CVIEW driver history tables, implementing CVIEWDriverHistDao on
    /// top of BasicDao. The SQL text fields are static, so they are built once when the type
    /// initializes, by joining the SCHEMA_TRANS prefix to fixed text; the schema name inside each
    /// statement therefore stays the same for the life of the process. Instances hold no per-call
    /// state of their own: each method builds its command from one of these strings and discards it
    /// before returning.
    /// </summary>
    public class CVIEWDriverHistDaoSql : BasicDao, CVIEWDriverHistDao
    {
        /// <summary>SQL constant for inserting a row into the MCS_CVIEW_DRIVER_20_HIST table.</summary>
        private static string SQL_INSERT_MCS_CVIEW_DRIVER_20_HIST = "Insert into " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_20_HIST\n" +
            "            (ADDR_TYPE_MAIL_CD,\n" +
            "             ADDR_TYPE_PHY_CD,\n" +
            "             CREATE_TS,\n" +
            "             HIST_TS,\n" +
            "             IRP_ACCOUNT_NUMBER,\n" +
            "             IRP_ACCOUNT_TYPE,\n" +
            "             IRP_BASE_STATE,\n" +
            "             IRP_CARRIER_ID_NUMBER,\n" +
            "             IRP_STATUS_CODE,\n" +
            "             IRP_STATUS_DATE,\n" +
            "             IRP_UPDATE_DATE,\n" +
            "             LEGAL_NAME,\n" +
            "             MAIL_CITY,\n" +
            "             MAIL_COUNTRY,\n" +
            "             MAIL_COUNTY,\n" +
            "             MAIL_STATE,\n" +
            "             MAIL_STREET_LINE_1,\n" +
            "             MAIL_STREET_LINE_2,\n" +
            "             MAIL_ZIP_CODE,\n" +
            "             PHY_CITY,\n" +
            "             PHY_COUNTRY,\n" +
            "             PHY_COUNTY,\n" +
            "             PHY_STATE,\n" +
            "             PHY_STREET_LINE_1,\n" +
            "             PHY_STREET_LINE_2,\n" +
            "             PHY_ZIP_CODE,\n" +
            "             UID1,\n" +
            "             XML_GEN_TS,\n" +
            "             IDR_XML_GEN_TS)\n" +
            "            values\n" +
            "            (@ADDR_TYPE_MAIL_CD,\n" +
            "             @ADDR_TYPE_PHY_CD,\n" +
            "             @CREATE_TS,\n" +
            "             @HIST_TS,\n" +
            "             @IRP_ACCOUNT_NUMBER,\n" +
            "             @IRP_ACCOUNT_TYPE,\n" +
            "             @IRP_BASE_STATE,\n" +
            "             @IRP_CARRIER_ID_NUMBER,\n" +
            "             @IRP_STATUS_CODE,\n" +
            "             @IRP_STATUS_DATE,\n" +
            "             @IRP_UPDATE_DATE,\n" +
            "             @LEGAL_NAME,\n" +
            "             @MAIL_CITY,\n" +
            "             @MAIL_COUNTRY,\n" +
            "             @MAIL_COUNTY,\n" +
            "             @MAIL_STATE,\n" +
            "             @MAIL_STREET_LINE_1,\n" +
            "             @MAIL_STREET_LINE_2,\n" +
            "             @MAIL_ZIP_CODE,\n" +
            "             @PHY_CITY,\n" +
            "             @PHY_COUNTRY,\n" +
            "             @PHY_COUNTY,\n" +
            "             @PHY_STATE,\n" +
            "             @PHY_STREET_LINE_1,\n" +
            "             @PHY_STREET_LINE_2,\n" +
            "             @PHY_ZIP_CODE,\n" +
            "             @UID1,\n" +
            "             @XML_GEN_TS,\n" +
            "             @IDR_XML_GEN_TS)";

        /// <summary>SQL constant for selecting a row from the MCS_CVIEW_DRIVER_20_HIST table.</summary>
        private static string SQL_GET_MCS_CVIEW_DRIVER_20_HIST = "Select * from " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_20_HIST\n" +
            "            where HIST_TS = @HIST_TS\n" +
            "              and UID1 = @UID1";

        /// <summary>SQL constant for updating a row in the MCS_CVIEW_DRIVER_20_HIST table.</summary>
        private static string SQL_UPDATE_MCS_CVIEW_DRIVER_20_HIST = "Update " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_20_HIST\n" +
            "            set ADDR_TYPE_MAIL_CD = @ADDR_TYPE_MAIL_CD,\n" +
            "                ADDR_TYPE_PHY_CD = @ADDR_TYPE_PHY_CD,\n" +
            "                CREATE_TS = @CREATE_TS,\n" +
            "                IRP_ACCOUNT_NUMBER = @IRP_ACCOUNT_NUMBER,\n" +
            "                IRP_ACCOUNT_TYPE = @IRP_ACCOUNT_TYPE,\n" +
            "                IRP_BASE_STATE = @IRP_BASE_STATE,\n" +
            "                IRP_CARRIER_ID_NUMBER = @IRP_CARRIER_ID_NUMBER,\n" +
            "                IRP_STATUS_CODE = @IRP_STATUS_CODE,\n" +
            "                IRP_STATUS_DATE = @IRP_STATUS_DATE,\n" +
            "                IRP_UPDATE_DATE = @IRP_UPDATE_DATE,\n" +
            "                LEGAL_NAME = @LEGAL_NAME,\n" +
            "                MAIL_CITY = @MAIL_CITY,\n" +
            "                MAIL_COUNTRY = @MAIL_COUNTRY,\n" +
            "                MAIL_COUNTY = @MAIL_COUNTY,\n" +
            "                MAIL_STATE = @MAIL_STATE,\n" +
            "                MAIL_STREET_LINE_1 = @MAIL_STREET_LINE_1,\n" +
            "                MAIL_STREET_LINE_2 = @MAIL_STREET_LINE_2,\n" +
            "                MAIL_ZIP_CODE = @MAIL_ZIP_CODE,\n" +
            "                PHY_CITY = @PHY_CITY,\n" +
            "                PHY_COUNTRY = @PHY_COUNTRY,\n" +
            "                PHY_COUNTY = @PHY_COUNTY,\n" +
            "                PHY_STATE = @PHY_STATE,\n" +
            "                PHY_STREET_LINE_1 = @PHY_STREET_LINE_1,\n" +
            "                PHY_STREET_LINE_2 = @PHY_STREET_LINE_2,\n" +
            "                PHY_ZIP_CODE = @PHY_ZIP_CODE,\n" +
            "                XML_GEN_TS = @XML_GEN_TS,\n" +                                     
            "                IDR_XML_GEN_TS = @IDR_XML_GEN_TS\n" +


            "            where HIST_TS = @HIST_TS\n" +
            "              and UID1 = @UID1\n";

        /// <summary>SQL constant for deleting a row from the MCS_CVIEW_DRIVER_20_HIST table.</summary>
        private static string SQL_DELETE_MCS_CVIEW_DRIVER_20_HIST = "Delete from " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_20_HIST\n" +
            "            where HIST_TS = @HIST_TS\n" +
            "              and UID1 = @UID1";

        /// <summary>SQL constant for copying all rows of the MCS_CVIEW_DRIVER_19 table into its history table.</summary>
        public static string SQL_INSERT_MCS_CVIEW_DRIVER_19_ALL_IN_HIST = "Insert into " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_19_HIST\n" +
            "            (UID1,\n" +
            "             ADDR_TYPE_MAIL_CD,\n" +
            "             ADDR_TYPE_PHY_CD,\n" +
            "             CARRIER_ID_NUMBER,\n" +
            "             CREATE_TS,\n" +
            "             IFTA_ACCOUNT_NUMBER,\n" +
            "             IFTA_BASE_COUNTRY,\n" +
            "             IFTA_BASE_STATE,\n" +
            "             IFTA_EXPIRE_DT,\n" +
            "             IFTA_ISSUE_DT,\n" +
            "             IFTA_LICENSE_NUMBER,\n" +
            "             IFTA_NAME,\n" +
            "             IFTA_STATUS_CODE,\n" +
            "             IFTA_STATUS_DATE,\n" +
            "             IFTA_UPDATE_DATE,\n" +
            "             MAIL_CITY,\n" +
            "             MAIL_COUNTRY,\n" +
            "             MAIL_COUNTY,\n" +
            "             MAIL_STATE,\n" +
            "             MAIL_STREET_LINE_1,\n" +
            "             MAIL_STREET_LINE_2,\n" +
            "             MAIL_ZIP_CODE,\n" +
            "             NAME_TYPE,\n" +
            "             PHY_CITY,\n" +
            "             PHY_COUNTRY,\n" +
            "             PHY_COUNTY,\n" +
            "             PHY_STATE,\n" +
            "             PHY_STREET_LINE_1,\n" +
            "             PHY_STREET_LINE_2,\n" +
            "             PHY_ZIP_CODE,\n" +
            "             SENDING_STATE,\n" +
            "             DBA_NAME,\n" +
            "             XML_GEN_TS,HIST_TS)\n" +
            "            (SELECT UID1,\n" +
            "             ADDR_TYPE_MAIL_CD,\n" +
            "             ADDR_TYPE_PHY_CD,\n" +
            "             CARRIER_ID_NUMBER,\n" +
            "             CREATE_TS,\n" +
            "             IFTA_ACCOUNT_NUMBER,\n" +
            "             IFTA_BASE_COUNTRY,\n" +
            "             IFTA_BASE_STATE,\n" +
            "             IFTA_EXPIRE_DT,\n" +
            "             IFTA_ISSUE_DT,\n" +
            "             IFTA_LICENSE_NUMBER,\n" +
            "             IFTA_NAME,\n" +
            "             IFTA_STATUS_CODE,\n" +
            "             IFTA_STATUS_DATE,\n" +
            "             IFTA_UPDATE_DATE,\n" +
            "             MAIL_CITY,\n" +
            "             MAIL_COUNTRY,\n" +
            "             MAIL_COUNTY,\n" +
            "             MAIL_STATE,\n" +
            "             MAIL_STREET_LINE_1,\n" +
            "             MAIL_STREET_LINE_2,\n" +
            "             MAIL_ZIP_CODE,\n" +
            "             NAME_TYPE,\n" +
            "             PHY_CITY,\n" +
            "             PHY_COUNTRY,\n" +
            "             PHY_COUNTY,\n" +
            "             PHY_STATE,\n" +
            "             PHY_STREET_LINE_1,\n" +
            "             PHY_STREET_LINE_2,\n" +
            "             PHY_ZIP_CODE,\n" +
            "             SENDING_STATE,\n" +
            "             DBA_NAME,\n" +
            "             XML_GEN_TS,\n" +
            "              Getdate()\n" +
            "		FROM "+ SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_19)";

        /// <summary>
        /// Copies every row of MCS_CVIEW_DRIVER_20 into MCS_CVIEW_DRIVER_20_HIST in one statement.
        /// The SELECT list is matched to the column list by position, not by name, so the two
        /// 30-entry lists must stay in the same order. GETDATE() sits 29th so that it lands in
        /// HIST_TS, and IDR_XML_GEN_TS follows it. Any new column has to go at the same position in
        /// both lists. Unlike the single-row insert further down, this statement also copies
        /// DBA_NAME. With no WHERE clause an empty source inserts nothing, and each run appends a
        /// further full copy with a later HIST_TS.
        /// </summary>
        public static string SQL_INSERT_MCS_CVIEW_DRIVER_20_ALL_IN_HIST = "INSERT INTO " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_20_HIST\n" +
                                                "                                            (UID1,\n" +
                                                "                                             IRP_ACCOUNT_NUMBER,\n" +
                                                "                                             IRP_ACCOUNT_TYPE,\n" +
                                                "                                             IRP_CARRIER_ID_NUMBER,\n" +
                                                "                                             IRP_BASE_STATE,\n" +
                                                "                                             IRP_STATUS_CODE,\n" +
                                                "                                             IRP_STATUS_DATE,\n" +
                                                "                                             IRP_UPDATE_DATE,\n" +
                                                "                                             LEGAL_NAME,\n" +
                                                "                                             ADDR_TYPE_PHY_CD,\n" +
                                                "                                             PHY_STREET_LINE_1,\n" +
                                                "                                             PHY_STREET_LINE_2,\n" +
                                                "                                             PHY_ZIP_CODE,\n" +
                                                "                                             PHY_CITY,\n" +
                                                "                                             PHY_COUNTY,\n" +
                                                "                                             PHY_STATE,\n" +
                                                "                                             PHY_COUNTRY,\n" +
                                                "                                             ADDR_TYPE_MAIL_CD,\n" +
                                                "                                             MAIL_STREET_LINE_1,\n" +
                                                "                                             MAIL_STREET_LINE_2,\n" +
                                                "                                             MAIL_ZIP_CODE,\n" +
                                                "                                             MAIL_CITY,\n" +
                                                "                                             MAIL_COUNTY,\n" +
                                                "                                             MAIL_STATE,\n" +
                                                "                                             MAIL_COUNTRY,\n" +
                                                "                                             DBA_NAME,\n" +
                                                "                                             CREATE_TS,\n" +
                                                "                                             XML_GEN_TS,\n" +
                                                "                                             HIST_TS,\n"+
                                                "                                             IDR_XML_GEN_TS)\n" +
                                                "                                            (SELECT UID1,\n" +
                                                "                                                    IRP_ACCOUNT_NUMBER,\n" +
                                                "                                                    IRP_ACCOUNT_TYPE,\n" +
                                                "                                                    IRP_CARRIER_ID_NUMBER,\n" +
                                                "                                                    IRP_BASE_STATE,\n" +
                                                "                                                    IRP_STATUS_CODE,\n" +
                                                "                                                    IRP_STATUS_DATE,\n" +
                                                "                                                    IRP_UPDATE_DATE,\n" +
                                                "                                                    LEGAL_NAME,\n" +
                                                "                                                    ADDR_TYPE_PHY_CD,\n" +
                                                "                                                    PHY_STREET_LINE_1,\n" +
                                                "                                                    PHY_STREET_LINE_2,\n" +
                                                "                                                    PHY_ZIP_CODE,\n" +
                                                "                                                    PHY_CITY,\n" +
                                                "                                                    PHY_COUNTY,\n" +
                                                "                                                    PHY_STATE,\n" +
                                                "                                                    PHY_COUNTRY,\n" +
                                                "                                                    ADDR_TYPE_MAIL_CD,\n" +
                                                "                                                    MAIL_STREET_LINE_1,\n" +
                                                "                                                    MAIL_STREET_LINE_2,\n" +
                                                "                                                    MAIL_ZIP_CODE,\n" +
                                                "                                                    MAIL_CITY,\n" +
                                                "                                                    MAIL_COUNTY,\n" +
                                                "                                                    MAIL_STATE,\n" +
                                                "                                                    MAIL_COUNTRY,\n" +
                                                "                                                    DBA_NAME,\n" +
                                                "                                                    CREATE_TS,\n" +
                                                "                                                    XML_GEN_TS,\n" +
                                                "                                                    Getdate(),\n"+
                                                "                                                    IDR_XML_GEN_TS\n" +
                                                "                                             FROM " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_20) ";

        /// <summary>
        /// Copies every row of MCS_CVIEW_DRIVER_21 into its history table. The 33 columns add the
        /// fleet fields and FLT_TYPE to the account and address columns. GETDATE() is 32nd,
        /// matching HIST_TS, and IDR_XML_GEN_TS is last in both lists. SQL Server evaluates
        /// GETDATE() once per statement, so every row copied by one run carries the same HIST_TS.
        /// That shared stamp is what tells one snapshot apart from the next.
        /// </summary>
        public static string SQL_INSERT_MCS_CVIEW_DRIVER_21_ALL_IN_HIST = "INSERT INTO " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_21_HIST\n" +
                                                "                                                (UID1,\n" +
                                                "                                                 IRP_ACCOUNT_NUMBER,\n" +
                                                "                                                 IRP_ACCOUNT_TYPE,\n" +
                                                "                                                 IRP_CARRIER_ID_NUMBER,\n" +
                                                "                                                 FLEET_NUMBER,\n" +
                                                "                                                 FLEET_STATUS_CODE,\n" +
                                                "                                                 FLEET_STATUS_DATE,\n" +
                                                "                                                 FLEET_EFF_DATE,\n" +
                                                "                                                 FLEET_EXPIRE_DATE,\n" +
                                                "                                                 FLEET_UPDATE_DATE,\n" +
                                                "                                                 LEGAL_NAME,\n" +
                                                "                                                 ADDR_TYPE_PHY_CD,\n" +
                                                "                                                 PHY_STREET_LINE_1,\n" +
                                                "                                                 PHY_STREET_LINE_2,\n" +
                                                "                                                 PHY_ZIP_CODE,\n" +
                                                "                                                 PHY_CITY,\n" +
                                                "                                                 PHY_COUNTY,\n" +
                                                "                                                 PHY_STATE,\n" +
                                                "                                                 PHY_COUNTRY,\n" +
                                                "                                                 ADDR_TYPE_MAIL_CD,\n" +
                                                "                                                 MAIL_STREET_LINE_1,\n" +
                                                "                                                 MAIL_STREET_LINE_2,\n" +
                                                "                                                 MAIL_ZIP_CODE,\n" +
                                                "                                                 MAIL_CITY,\n" +
                                                "                                                 MAIL_COUNTY,\n" +
                                                "                                                 MAIL_STATE,\n" +
                                                "                                                 MAIL_COUNTRY,\n" +
                                                "                                                 DBA_NAME,\n" +
                                                "                                                 CREATE_TS,\n" +
                                                "                                                 XML_GEN_TS,\n" +
                                                "                                                 FLT_TYPE,\n" +
                                                "                                                 HIST_TS,\n" +
                                                "                                                 IDR_XML_GEN_TS\n" +
                                                "                                                 )\n" +
                                                "                                    (SELECT UID1,\n" +
                                                "                                            IRP_ACCOUNT_NUMBER,\n" +
                                                "                                            IRP_ACCOUNT_TYPE,\n" +
                                                "                                            IRP_CARRIER_ID_NUMBER,\n" +
                                                "                                            FLEET_NUMBER,\n" +
                                                "                                            FLEET_STATUS_CODE,\n" +
                                                "                                            FLEET_STATUS_DATE,\n" +
                                                "                                            FLEET_EFF_DATE,\n" +
                                                "                                            FLEET_EXPIRE_DATE,\n" +
                                                "                                            FLEET_UPDATE_DATE,\n" +
                                                "                                            LEGAL_NAME,\n" +
                                                "                                            ADDR_TYPE_PHY_CD,\n" +
                                                "                                            PHY_STREET_LINE_1,\n" +
                                                "                                            PHY_STREET_LINE_2,\n" +
                                                "                                            PHY_ZIP_CODE,\n" +
                                                "                                            PHY_CITY,\n" +
                                                "                                            PHY_COUNTY,\n" +
                                                "                                            PHY_STATE,\n" +
                                                "                                            PHY_COUNTRY,\n" +
                                                "                                            ADDR_TYPE_MAIL_CD,\n" +
                                                "                                            MAIL_STREET_LINE_1,\n" +
                                                "                                            MAIL_STREET_LINE_2,\n" +
                                                "                                            MAIL_ZIP_CODE,\n" +
                                                "                                            MAIL_CITY,\n" +
                                                "                                            MAIL_COUNTY,\n" +
                                                "                                            MAIL_STATE,\n" +
                                                "                                            MAIL_COUNTRY,\n" +
                                                "                                            DBA_NAME,\n" +
                                                "                                            CREATE_TS,\n" +
                                                "                                            XML_GEN_TS,\n" +
                                                "                                            FLT_TYPE,\n" +
                                                "                                            Getdate(),\n" +
                                                "                                            IDR_XML_GEN_TS\n" +
                                                "                                     FROM   " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_21) ";

        /// <summary>
        /// Copies every row of MCS_CVIEW_DRIVER_22 into its history table, using 45 vehicle-level
        /// columns such as VIN, weights, registration dates and supplement fields. HIST_TS is 42nd
        /// and takes GETDATE(); IDR_XML_GEN_TS, TRANSACTION_ID and TEMP_REG_ID follow it in the
        /// same order in both lists. This field is private, so only insertCviewT0022Hist runs it,
        /// while the 19, 20 and 21 statements are public static and other code can read them.
        /// </summary>
        private static string SQL_INSERT_MCS_CVIEW_DRIVER_22_ALL_IN_HIST = "INSERT INTO " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_22_HIST\n" +
                                            "                                            (UID1,\n" +
                                            "                                             IRP_ACCOUNT_NUMBER,\n" +
                                            "                                             FLEET_NUMBER,\n" +
                                            "                                             FLEET_EXPIRE_DATE,\n" +
                                            "                                             SUP_NBR,\n" +
                                            "                                             SUP_EFFECTIVE_DATE,\n" +
                                            "                                             SUP_CREATE_TS,\n" +
                                            "                                             SUP_TYPE,\n" +
                                            "                                             VEH_SRVC_TYPE,\n" +
                                            "                                             VIN,\n" +
                                            "                                             TITLE_NUMBER,\n" +
                                            "                                             TITLE_JURISDICTION,\n" +
                                            "                                             OWNER_NAME,\n" +
                                            "                                             MODEL_YEAR,\n" +
                                            "                                             MAKE,\n" +
                                            "                                             TYPE,\n" +
                                            "                                             MODEL,\n" +
                                            "                                             FUEL,\n" +
                                            "                                             UNLADEN_WEIGHT,\n" +
                                            "                                             NUMBER_OF_AXLES,\n" +
                                            "                                             COMBINED_AXLES,\n" +
                                            "                                             LICENSE_PLATE_NUMBER,\n" +
                                            "                                             UNIT_NUMBER,\n" +
                                            "                                             LAST_UPDATE_DATE,\n" +
                                            "                                             INTERSTATE_FLAG,\n" +
                                            "                                             IRP_STATUS_CODE,\n" +
                                            "                                             IRP_STATUS_DATE,\n" +
                                            "                                             REGISTRATION_START_DATE,\n" +
                                            "                                             REGISTRATION_EXPIRE_DATE,\n" +
                                            "                                             OPERATOR_NAME,\n" +
                                            "                                             SAFETY_CARRIER,\n" +
                                            "                                             IRP_CARRIER_ID_NUMBER,\n" +
                                            "                                             IFTA_LICENSE_NUMBER,\n" +
                                            "                                             GVW,\n" +
                                            "                                             GVW_EXPIRE_DATE,\n" +
                                            "                                             WGT_GROUP_NBR,\n" +
                                            "                                             PAYMENT_DATE,\n" +
                                            "                                             INVOICE_DATE,\n" +
                                            "                                             CREATE_TS,\n" +
                                            "                                             XML_GEN_TS,\n" +
                                            "                                             FLT_TYPE,\n" +
                                            "                                             HIST_TS,\n" +
                                            "                                             IDR_XML_GEN_TS,\n" +
                                            "                                             TRANSACTION_ID,\n" +
                                            "                                             TEMP_REG_ID)\n" +
                                            "                                (SELECT UID1,\n" +
                                            "                                        IRP_ACCOUNT_NUMBER,\n" +
                                            "                                        FLEET_NUMBER,\n" +
                                            "                                        FLEET_EXPIRE_DATE,\n" +
                                            "                                        SUP_NBR,\n" +
                                            "                                        SUP_EFFECTIVE_DATE,\n" +
                                            "                                        SUP_CREATE_TS,\n" +
                                            "                                        SUP_TYPE,\n" +
                                            "                                        VEH_SRVC_TYPE,\n" +
                                            "                                        VIN,\n" +
                                            "                                        TITLE_NUMBER,\n" +
                                            "                                        TITLE_JURISDICTION,\n" +
                                            "                                        OWNER_NAME,\n" +
                                            "                                        MODEL_YEAR,\n" +
                                            "                                        MAKE,\n" +
                                            "                                        TYPE,\n" +
                                            "                                        MODEL,\n" +
                                            "                                        FUEL,\n" +
                                            "                                        UNLADEN_WEIGHT,\n" +
                                            "                                        NUMBER_OF_AXLES,\n" +
                                            "                                        COMBINED_AXLES,\n" +
                                            "                                        LICENSE_PLATE_NUMBER,\n" +
                                            "                                        UNIT_NUMBER,\n" +
                                            "                                        LAST_UPDATE_DATE,\n" +
                                            "                                        INTERSTATE_FLAG,\n" +
                                            "                                        IRP_STATUS_CODE,\n" +
                                            "                                        IRP_STATUS_DATE,\n" +
                                            "                                        REGISTRATION_START_DATE,\n" +
                                            "                                        REGISTRATION_EXPIRE_DATE,\n" +
                                            "                                        OPERATOR_NAME,\n" +
                                            "                                        SAFETY_CARRIER,\n" +
                                            "                                        IRP_CARRIER_ID_NUMBER,\n" +
                                            "                                        IFTA_LICENSE_NUMBER,\n" +
                                            "                                        GVW,\n" +
                                            "                                        GVW_EXPIRE_DATE,\n" +
                                            "                                        WGT_GROUP_NBR,\n" +
                                            "                                        PAYMENT_DATE,\n" +
                                            "                                        INVOICE_DATE,\n" +
                                            "                                        CREATE_TS,\n" +
                                            "                                        XML_GEN_TS,\n" +
                                            "                                        FLT_TYPE,\n" +
                                            "                                        Getdate(),\n" +
                                            "                                        IDR_XML_GEN_TS,\n" +
                                            "                                        TRANSACTION_ID,\n" +
                                            "                                        TEMP_REG_ID\n" +
                                            "                                 FROM   " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_22) ";

        /// <summary>
        /// Copies every row of MCS_CVIEW_DRIVER_28 into its history table. It uses the same vehicle
        /// columns as the 22 statement but stops at FLT_TYPE, leaving 42 columns, with HIST_TS last
        /// and filled by GETDATE(). It has no IDR_XML_GEN_TS, TRANSACTION_ID or TEMP_REG_ID. The
        /// two statements are separate strings, so a change to one does not reach the other.
        /// </summary>
        private static string SQL_INSERT_MCS_CVIEW_DRIVER_28_ALL_IN_HIST = "INSERT INTO " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_28_HIST\n" +
                                            "                                            (UID1,\n" +
                                            "                                             IRP_ACCOUNT_NUMBER,\n" +
                                            "                                             FLEET_NUMBER,\n" +
                                            "                                             FLEET_EXPIRE_DATE,\n" +
                                            "                                             SUP_NBR,\n" +
                                            "                                             SUP_EFFECTIVE_DATE,\n" +
                                            "                                             SUP_CREATE_TS,\n" +
                                            "                                             SUP_TYPE,\n" +
                                            "                                             VEH_SRVC_TYPE,\n" +
                                            "                                             VIN,\n" +
                                            "                                             TITLE_NUMBER,\n" +
                                            "                                             TITLE_JURISDICTION,\n" +
                                            "                                             OWNER_NAME,\n" +
                                            "                                             MODEL_YEAR,\n" +
                                            "                                             MAKE,\n" +
                                            "                                             TYPE,\n" +
                                            "                                             MODEL,\n" +
                                            "                                             FUEL,\n" +
                                            "                                             UNLADEN_WEIGHT,\n" +
                                            "                                             NUMBER_OF_AXLES,\n" +
                                            "                                             COMBINED_AXLES,\n" +
                                            "                                             LICENSE_PLATE_NUMBER,\n" +
                                            "                                             UNIT_NUMBER,\n" +
                                            "                                             LAST_UPDATE_DATE,\n" +
                                            "                                             INTERSTATE_FLAG,\n" +
                                            "                                             IRP_STATUS_CODE,\n" +
                                            "                                             IRP_STATUS_DATE,\n" +
                                            "                                             REGISTRATION_START_DATE,\n" +
                                            "                                             REGISTRATION_EXPIRE_DATE,\n" +
                                            "                                             OPERATOR_NAME,\n" +
                                            "                                             SAFETY_CARRIER,\n" +
                                            "                                             IRP_CARRIER_ID_NUMBER,\n" +
                                            "                                             IFTA_LICENSE_NUMBER,\n" +
                                            "                                             GVW,\n" +
                                            "                                             GVW_EXPIRE_DATE,\n" +
                                            "                                             WGT_GROUP_NBR,\n" +
                                            "                                             PAYMENT_DATE,\n" +
                                            "                                             INVOICE_DATE,\n" +
                                            "                                             CREATE_TS,\n" +
                                            "                                             XML_GEN_TS,\n" +
                                            "                                             FLT_TYPE,\n" +
                                            "                                             HIST_TS)\n" +
                                            "                                (SELECT UID1,\n" +
                                            "                                        IRP_ACCOUNT_NUMBER,\n" +
                                            "                                        FLEET_NUMBER,\n" +
                                            "                                        FLEET_EXPIRE_DATE,\n" +
                                            "                                        SUP_NBR,\n" +
                                            "                                        SUP_EFFECTIVE_DATE,\n" +
                                            "                                        SUP_CREATE_TS,\n" +
                                            "                                        SUP_TYPE,\n" +
                                            "                                        VEH_SRVC_TYPE,\n" +
                                            "                                        VIN,\n" +
                                            "                                        TITLE_NUMBER,\n" +
                                            "                                        TITLE_JURISDICTION,\n" +
                                            "                                        OWNER_NAME,\n" +
                                            "                                        MODEL_YEAR,\n" +
                                            "                                        MAKE,\n" +
                                            "                                        TYPE,\n" +
                                            "                                        MODEL,\n" +
                                            "                                        FUEL,\n" +
                                            "                                        UNLADEN_WEIGHT,\n" +
                                            "                                        NUMBER_OF_AXLES,\n" +
                                            "                                        COMBINED_AXLES,\n" +
                                            "                                        LICENSE_PLATE_NUMBER,\n" +
                                            "                                        UNIT_NUMBER,\n" +
                                            "                                        LAST_UPDATE_DATE,\n" +
                                            "                                        INTERSTATE_FLAG,\n" +
                                            "                                        IRP_STATUS_CODE,\n" +
                                            "                                        IRP_STATUS_DATE,\n" +
                                            "                                        REGISTRATION_START_DATE,\n" +
                                            "                                        REGISTRATION_EXPIRE_DATE,\n" +
                                            "                                        OPERATOR_NAME,\n" +
                                            "                                        SAFETY_CARRIER,\n" +
                                            "                                        IRP_CARRIER_ID_NUMBER,\n" +
                                            "                                        IFTA_LICENSE_NUMBER,\n" +
                                            "                                        GVW,\n" +
                                            "                                        GVW_EXPIRE_DATE,\n" +
                                            "                                        WGT_GROUP_NBR,\n" +
                                            "                                        PAYMENT_DATE,\n" +
                                            "                                        INVOICE_DATE,\n" +
                                            "                                        CREATE_TS,\n" +
                                            "                                        XML_GEN_TS,\n" +
                                            "                                        FLT_TYPE,\n" +
                                            "                                        Getdate()\n" +
                                            "                                 FROM   " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_28) ";

        /// <summary>
        /// Copies every row of MCS_CVIEW_DRIVER_28_CARRIER into its history table. The column list
        /// here is in alphabetical order, so HIST_TS is the 8th of 28 columns, between FLEET_STATUS
        /// and IRP_ACCOUNT_NUMBER. GETDATE() therefore sits 8th in the SELECT rather than at the
        /// end. If HIST_TS moved in one list and GETDATE() did not move in the other, the timestamp
        /// would be written into a different column, or the insert would fail on a type conversion.
        /// </summary>
        private static string SQL_INSERT_MCS_CVIEW_DRIVER_28_CARRIER_ALL_IN_HIST = "Insert into " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_28_CARRIER_HIST\n" +
            "            (ACCOUNT_STATUS,\n" +
            "             CLIENT_STATUS,\n" +
            "             CREATE_TS,\n" +
            "             DBA_NAME,\n" +
            "             FLEET_EXPIRE_DATE,\n" +
            "             FLEET_NUMBER,\n" +
            "             FLEET_STATUS,\n" +
            "             HIST_TS,\n" +
            "             IRP_ACCOUNT_NUMBER,\n" +
            "             IRP_CARRIER_ID_NUMBER,\n" +
            "             LEGAL_NAME,\n" +
            "             MAIL_CITY,\n" +
            "             MAIL_COUNTRY,\n" +
            "             MAIL_COUNTY,\n" +
            "             MAIL_STATE,\n" +
            "             MAIL_STREET_LINE_1,\n" +
            "             MAIL_STREET_LINE_2,\n" +
            "             MAIL_ZIP_CODE,\n" +
            "             PHY_CITY,\n" +
            "             PHY_COUNTRY,\n" +
            "             PHY_COUNTY,\n" +
            "             PHY_STATE,\n" +
            "             PHY_STREET_LINE_1,\n" +
            "             PHY_STREET_LINE_2,\n" +
            "             PHY_ZIP_CODE,\n" +
            "             TIN,\n" +
            "             UID1,\n" +
            "             XML_GEN_TS)            \n" +
            "            (select ACCOUNT_STATUS,\n" +
            "             CLIENT_STATUS,\n" +
            "             CREATE_TS,\n" +
            "             DBA_NAME,\n" +
            "             FLEET_EXPIRE_DATE,\n" +
            "             FLEET_NUMBER,\n" +
            "             FLEET_STATUS,\n" +
            "              Getdate(),\n" +
            "             IRP_ACCOUNT_NUMBER,\n" +
            "             IRP_CARRIER_ID_NUMBER,\n" +
            "             LEGAL_NAME,\n" +
            "             MAIL_CITY,\n" +
            "             MAIL_COUNTRY,\n" +
            "             MAIL_COUNTY,\n" +
            "             MAIL_STATE,\n" +
            "             MAIL_STREET_LINE_1,\n" +
            "             MAIL_STREET_LINE_2,\n" +
            "             MAIL_ZIP_CODE,\n" +
            "             PHY_CITY,\n" +
            "             PHY_COUNTRY,\n" +
            "             PHY_COUNTY,\n" +
            "             PHY_STATE,\n" +
            "             PHY_STREET_LINE_1,\n" +
            "             PHY_STREET_LINE_2,\n" +
            "             PHY_ZIP_CODE,\n" +
            "             TIN,\n" +
            "             UID1,\n" +
            "             XML_GEN_TS FROM " + SCHEMA_TRANS + ".MCS_CVIEW_DRIVER_28_CARRIER)";
        /// <summary>Constructor to allow the data layers to initialize any constants (if required).</summary>
        public CVIEWDriverHistDaoSql(IDao daoImpl)
        {
            // Every method gets its connections, commands and parameter objects from this object;
            // the class never builds a connection itself. A null value is accepted here and only
            // fails on first use. In the bulk methods that NullReferenceException is wrapped in
            // DaoException, but in insertMcsCviewDriver20HistDto it reaches the caller as it is.
            _daoImpl = daoImpl;
            // One logger per instance, tagged with this type. It writes the entry and exit debug
            // lines and the fatal lines that each catch block emits before rethrowing.
            logger = new AppLogger(typeof(CVIEWDriverHistDaoSql));
            // Set only after both dependencies above have been assigned.
            _isInitialized = true;
        }

        /// <summary>Copies all rows of the MCS_CVIEW_DRIVER_19 table into its history table.</summary>
        /// <returns>the number of rows inserted.</returns>
        public int insertCviewT0019Hist()
        {
            // The entry line is written before any database work. A log that shows this line
            // without the matching exit line means the call threw.
            logger.debug("Entering CVIEWDriverHistDaoSql.insertCviewT0019Hist()");
            // Stays 0 unless ExecuteNonQuery completes, and every failure throws, so a returned 0
            // means the statement itself reported no rows, for example because MCS_CVIEW_DRIVER_19
            // was empty.
            int resultCount = 0;
            // The connection and command are declared outside the try and start as null, so the
            // finally block can tell which of them were actually created. If getting the
            // connection throws, both stay null and nothing is released.
            IDbConnection conn = null;
            IDbCommand command = null;
    
            try
            {

                // A fresh connection for this call alone. It is closed in finally on success and
                // on failure, so no connection outlives the method.
                conn = _daoImpl.getDatabaseConnection();

                // The command has no parameters because the statement is entirely fixed text; the
                // IDao ties it to conn.
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_CVIEW_DRIVER_19_ALL_IN_HIST);
                // The result is the number of rows the INSERT ... SELECT reports adding to
                // MCS_CVIEW_DRIVER_19_HIST, which is the number of rows in MCS_CVIEW_DRIVER_19
                // when the statement ran.
                resultCount = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Catches every exception type, not only database errors, so failures while
                // getting the connection or creating the command land here too. The full exception
                // is passed to the logger before it is wrapped.
                logger.fatal("Exception in  CVIEWDriverHistDaoSql.insertCviewT0019Hist()- Exception :input: ", ex);
                // Rethrown as DaoException with the original as the inner exception, so callers
                // see one exception type and can still reach the cause. The exit debug line is not
                // written on this path.
                throw new DaoException("SQLException : CVIEWDriverHistDaoSql.insertCviewT0019Hist() : " + ex.Message, ex);
            }
            finally
            {
                // The command is disposed before the connection is closed, because it was created
                // on that connection; resources are released in the reverse order of creation.
                if (command != null)
                    command.Dispose();
                // Reached on every path, including when ExecuteNonQuery threw, so the connection
                // is closed whether or not the insert succeeded.
                if (conn != null)
                    conn.Close();
            }
            // Only reached when the copy succeeded, so the exit line always comes with a valid
            // count.
            logger.debug("exiting CVIEWDriverHistDaoSql.insertCviewT0019Hist()");
            return resultCount;
        }//insertCviewT0019Hist


        /// <summary>Adds a row to the database containing the values in the McsCviewDriver20HistDto.</summary>
        /// <param name="mcsCviewDriver20HistDto">the McsCviewDriver20HistDto used to add the row.</param>
        public void insertMcsCviewDriver20HistDto(McsCviewDriver20HistDto mcsCviewDriver20HistDto)
        {
            // Entry is logged before the DTO is touched, so this line appears even when a null
            // argument fails below.
            logger.debug("Entering CVIEWDriverHistDaoSql.insertMcsCviewDriver20HistDto()");

            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {
                // A separate connection for this single insert, released in finally whatever the
                // outcome.
                conn = _daoImpl.getDatabaseConnection();
                // The INSERT has 29 @ placeholders, one for each column it writes; each name
                // passed below uses the same spelling without the @.
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_CVIEW_DRIVER_20_HIST);

                // Asks the IDao for exactly 29 parameter objects. This count must equal the number
                // of PopulateIDbDataParameter calls below, because parms[i++] indexes into this
                // array: a 30th call would throw IndexOutOfRangeException, and a call that was
                // removed would leave a parameter slot unfilled.
                IDbDataParameter[] parms = _daoImpl.CreateIDbDataParameter(command, 29);

                // i runs from 0 to 28, moving on after each call, so the order of the calls
                // decides which array slot gets each value. It reaches 29 after IDR_XML_GEN_TS.
                int i = 0;
                // Most values are read through a cast to McsCviewDriver20Dto, so the history DTO
                // must convert to that type. If the argument is null, this first property read
                // throws NullReferenceException. That is not a DbException, so it reaches the
                // caller unwrapped, although finally still closes the connection.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ADDR_TYPE_MAIL_CD", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).AddrTypeMailCd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "ADDR_TYPE_PHY_CD", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).AddrTypePhyCd);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "CREATE_TS", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).CreateTs);
                // HistTs is the one value read from the history DTO itself rather than through the
                // cast. Here the caller chooses the timestamp, whereas the bulk copies take
                // GETDATE() from the server.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "HIST_TS", mcsCviewDriver20HistDto.HistTs);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "IRP_ACCOUNT_NUMBER", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).IrpAccountNumber);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "IRP_ACCOUNT_TYPE", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).IrpAccountType);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "IRP_BASE_STATE", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).IrpBaseState);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "IRP_CARRIER_ID_NUMBER", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).IrpCarrierIdNumber);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "IRP_STATUS_CODE", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).IrpStatusCode);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "IRP_STATUS_DATE", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).IrpStatusDate);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "IRP_UPDATE_DATE", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).IrpUpdateDate);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "LEGAL_NAME", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).LegalName);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "MAIL_CITY", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).MailCity);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "MAIL_COUNTRY", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).MailCountry);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "MAIL_COUNTY", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).MailCounty);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "MAIL_STATE", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).MailState);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "MAIL_STREET_LINE_1", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).MailStreetLine1);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "MAIL_STREET_LINE_2", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).MailStreetLine2);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "MAIL_ZIP_CODE", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).MailZipCode);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PHY_CITY", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).PhyCity);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PHY_COUNTRY", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).PhyCountry);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PHY_COUNTY", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).PhyCounty);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PHY_STATE", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).PhyState);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PHY_STREET_LINE_1", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).PhyStreetLine1);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PHY_STREET_LINE_2", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).PhyStreetLine2);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "PHY_ZIP_CODE", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).PhyZipCode);
                // The class's select, update and delete statements all find a history row by this
                // UID1 together with HIST_TS.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "UID1", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).Uid1);
                _daoImpl.PopulateIDbDataParameter(parms[i++], "XML_GEN_TS", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).XmlGenTs);
                // Last of the 29, leaving i at 29, equal to the array length.
                _daoImpl.PopulateIDbDataParameter(parms[i++], "IDR_XML_GEN_TS", ((McsCviewDriver20Dto)mcsCviewDriver20HistDto).IDRXmlGenTs);

                // The parameters are attached only after all 29 are filled, so the command never
                // runs with a partly populated set.
                _daoImpl.AddRange(command, parms);
                // A VALUES insert adds one row or throws, so the returned count is not kept and
                // the method returns nothing.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // Only DbException is caught here; any other exception type passes to the caller
                // unwrapped. The log line adds the text that SerializationUtil.InvokeMethods
                // builds from the DTO, to show which row failed. Unlike the bulk methods, only the
                // message is logged, not the exception object.
                logger.fatal("Exception in CVIEWDriverHistDaoSql.insertMcsCviewDriver20HistDto()-Data[" + SerializationUtil.InvokeMethods(mcsCviewDriver20HistDto) + "]:" + ex.Message);
                // The original DbException becomes the inner exception, so its provider-specific
                // details stay available to the caller.
                throw new DaoException("Exception in CVIEWDriverHistDaoSql.insertMcsCviewDriver20HistDto():" + ex.Message, ex);
            }
            finally
            {
                // Runs for DbException, for unwrapped exceptions and on success, so the command is
                // always disposed once it exists.
                if (command != null)
                    command.Dispose();
                // Closed after the command is disposed, on every path out of the try.
                if (conn != null)
                    conn.Close();
            }

            // Not reached when any exception escapes, so a missing exit line marks a failed
            // insert.
            logger.debug("Exiting CVIEWDriverHistDaoSql.insertMcsCviewDriver20HistDto()");
        }//insertMcsCviewDriver20HistDto

        /// <summary>
        /// Copies all of MCS_CVIEW_DRIVER_20 into MCS_CVIEW_DRIVER_20_HIST and returns the row
        /// count. It writes to the same table as insertMcsCviewDriver20HistDto, but every value
        /// comes from the live table and HIST_TS comes from GETDATE() rather than from a DTO.
        /// </summary>
        public int insertCviewT0020Hist()
        {
            logger.debug("Entering CVIEWDriverHistDaoSql.insertCviewT0020Hist()");
            // Returned unchanged as 0 only when the copy ran and moved no rows; any failure throws
            // instead.
            int resultCount = 0;
            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {

                // One connection per call, with nothing shared with the single-row insert even
                // though both write to the same table.
                conn = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_CVIEW_DRIVER_20_ALL_IN_HIST);
                // The count covers every row in MCS_CVIEW_DRIVER_20 at execution time, all sharing
                // one HIST_TS value.
                resultCount = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Catches all exception types, including IDao failures before the statement runs,
                // and logs them with the exception object.
                logger.fatal("Exception in  CVIEWDriverHistDaoSql.insertCviewT0020Hist()- Exception :input: ", ex);
                // Wrapped with the original as the inner exception; the count is lost on this path
                // because nothing is returned.
                throw new DaoException("SQLException : CVIEWDriverHistDaoSql.insertCviewT0020Hist() : " + ex.Message, ex);
            }
            finally
            {
                // Disposed before the connection closes, the same release order as the other
                // methods.
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting CVIEWDriverHistDaoSql.insertCviewT0020Hist()");
            return resultCount;
        }//insertCviewT0020Hist

        /// <summary>
        /// Copies all of MCS_CVIEW_DRIVER_21, the fleet-level table, into its history table and
        /// returns the number of rows copied.
        /// </summary>
        public int insertCviewT0021Hist()
        {
            logger.debug("Entering CVIEWDriverHistDaoSql.insertCviewT0021Hist()");

            // Holds the ExecuteNonQuery result; it stays 0 only when the source table had no rows
            // to copy.
            int resultCount = 0;
            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();

                // The statement takes no parameters; the column order inside the SQL string
                // decides which source value fills which history column.
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_CVIEW_DRIVER_21_ALL_IN_HIST);
                // Each call copies every current row again, so two calls give two snapshots with
                // different HIST_TS values.
                resultCount = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Any exception ends up here, so callers only ever receive DaoException from this
                // method.
                logger.fatal("Exception in  CVIEWDriverHistDaoSql.insertCviewT0021Hist()- Exception :input: ", ex);
                throw new DaoException("SQLException : CVIEWDriverHistDaoSql.insertCviewT0021Hist() : " + ex.Message, ex);
            }
            finally
            {
                // Command and connection are released even when the copy failed partway, so the
                // connection is not left open.
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting CVIEWDriverHistDaoSql.insertCviewT0021Hist()");
            return resultCount;
        }//insertCviewT0021Hist

        /// <summary>
        /// Copies all of MCS_CVIEW_DRIVER_22, the vehicle-level table, into its history table and
        /// returns the number of rows copied. It is the only caller of the private statement that
        /// carries TRANSACTION_ID and TEMP_REG_ID.
        /// </summary>
        public int insertCviewT0022Hist()
        {
            logger.debug("Entering CVIEWDriverHistDaoSql.insertCviewT0022Hist()");
            
            int resultCount = 0;
            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();

                // Uses the 45-column statement; a change to either list in that string must keep
                // the positions matched, or this call fails or writes values into the wrong
                // columns.
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_CVIEW_DRIVER_22_ALL_IN_HIST);
                // Returns the provider's count of inserted history rows, which matches the rows in
                // MCS_CVIEW_DRIVER_22 at that moment.
                resultCount = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Logs the full exception before wrapping, so the database error text stays in the
                // log even if the caller discards the DaoException.
                logger.fatal("Exception in  CVIEWDriverHistDaoSql.insertCviewT0022Hist()- Exception :input: ", ex);
                throw new DaoException("SQLException : CVIEWDriverHistDaoSql.insertCviewT0022Hist() : " + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting CVIEWDriverHistDaoSql.insertCviewT0022Hist()");
            return resultCount;
        }//insertCviewT0022Hist

        /// <summary>
        /// Copies all of MCS_CVIEW_DRIVER_28 into its history table and returns the row count. Its
        /// history rows carry no IDR_XML_GEN_TS, TRANSACTION_ID or TEMP_REG_ID, unlike the 22 copy.
        /// </summary>
        public int insertCviewT0028Hist()
        {
            logger.debug("Entering CVIEWDriverHistDaoOracle.insertCviewT0028Hist()");
            
            int resultCount = 0;
            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();

                // Uses the 42-column statement, which ends with HIST_TS filled by GETDATE().
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_CVIEW_DRIVER_28_ALL_IN_HIST);
                // Zero is returned when MCS_CVIEW_DRIVER_28 is empty; failures throw instead of
                // returning.
                resultCount = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  CVIEWDriverHistDaoOracle.insertCviewT0028Hist()- Exception :input: ", ex);
                throw new DaoException("SQLException : CVIEWDriverHistDaoOracle.insertCviewT0028Hist() : " + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting CVIEWDriverHistDaoOracle.insertCviewT0028Hist()");
            return resultCount;
        }
        
        /// <summary>
        /// Copies all of MCS_CVIEW_DRIVER_28_CARRIER into its history table and returns the row
        /// count. This copy works on carrier-level columns such as TIN and account and client
        /// status rather than vehicle columns.
        /// </summary>
        public int insertCviewT0028CarrierHist()
        {
            logger.debug("Entering CVIEWDriverHistDaoSql.insertCviewT0028CarrierHist()");

            int resultCount = 0;
            IDbConnection conn = null;
            IDbCommand command = null;

            try
            {

                conn = _daoImpl.getDatabaseConnection();

                // Uses the alphabetically ordered statement, where GETDATE() sits 8th to match
                // HIST_TS rather than at the end.
                command = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_CVIEW_DRIVER_28_CARRIER_ALL_IN_HIST);
                // Each run appends one history row for every carrier row, all stamped with the
                // same GETDATE() value.
                resultCount = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  CVIEWDriverHistDaoSql.insertCviewT0028CarrierHist()- Exception :input: ", ex);
                // Wrapped with the original as the inner exception, matching the other bulk
                // copies, so callers handle every failure as DaoException.
                throw new DaoException("SQLException : CVIEWDriverHistDaoSql.insertCviewT0028CarrierHist() : " + ex.Message, ex);
            }
            finally
            {
                // Command first, then connection, on success and failure alike, so each call
                // leaves nothing open.
                if (command != null)
                    command.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting CVIEWDriverHistDaoSql.insertCviewT0028CarrierHist()");
            return resultCount;
        }//insertCviewT0028CarrierHist
        
    }
}
