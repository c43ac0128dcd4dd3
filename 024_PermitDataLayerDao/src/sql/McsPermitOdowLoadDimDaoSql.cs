/*
 * Stores and retrieves one vehicle-load dimension record per load id, plus numbered history copies
 * of it, through parameterized SQL against a main table and a history table. Write methods copy
 * every DTO property into a named parameter array and run one insert, update or delete. Read
 * methods run a query, read at most the first row and map it back through rsToDto or rsToDtoHist.
 * Each public method takes its own connection from getDatabaseConnection and closes it in a
 * finally block, so no state is shared between calls except the static SQL strings and logger.
 * getNextLoadDimensionUID and getNextSeqNo supply the keys that the insert methods expect to find
 * already set in their DTOs.
 */
using System;
using System.Data.Common;
using GenUtil.Dto.OO;
using StringUtil = GenUtil.Util.StringUtil;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>  
    /// This class is Implementation Class for accessing data .
    /// </summary>
    public class McsPermitOdowLoadDimDaoSql : BasicDaoSql , ODLoadDimensionDao
    {        
        // Set the Sequence Name.
        static GenUtil.Util.AppLogger logger = new GenUtil.Util.AppLogger(typeof(McsPermitOdowLoadDimDaoSql));       
        /// <summary>
        /// Run as a stored procedure by getNextLoadDimensionUID, which sets
        /// CommandType.StoredProcedure, so this must stay a procedure name rather than a SQL
        /// statement.
        /// </summary>
        static String PERMIT_LOAD_DIMENSION_UID_SEQUENCE = "coo.PERMIT_VEH_UID_SEQUENCE";

        /// <summary>
        /// Yields the highest history sequence for one load plus one, so existing rows 1, 2 and 3
        /// give 4. An aggregate without GROUP BY always returns exactly one row, and when the load
        /// has no history rows at all MAX is NULL, which makes NEW_SEQ NULL as well.
        /// </summary>
        static String GET_NEW_SEQ_NBR = "SELECT MAX(SEQ_NBR)+ 1 AS NEW_SEQ FROM coo.MCS_PERMIT_ODOW_LOAD_DIM_HIST WHERE LD_UID=@LD_UID";

        /// <summary>
        /// Lists 66 columns and 66 matching @-parameters, and insertMcsPermitOdowLoadDimDto creates
        /// exactly 66 parameters for it. Adding a column means changing this text, the count passed
        /// to CreateDBParameter and the run of PopulateDBParameter calls together. LD_UID is
        /// supplied by the caller rather than generated here.
        /// </summary>
        static String SQL_INSERT_MCS_PERMIT_ODOW_LOAD_DIM = "Insert into coo.MCS_PERMIT_ODOW_LOAD_DIM\r\n            (AXLE_SPACING,\r\n             AXLE_UID,\r\n             AXLE_WGT,\r\n             AXLES,\r\n             FNT_DECK_NOTUSED,\r\n             FNT_DECK_USED,\r\n             FNT_OH,\r\n             GROUP_WGT,\r\n             HOUSE_MOVE_LIC_NBR,\r\n             HOUSE_MOVER_LIC,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             LD_CD,\r\n             LD_HEIGHT,\r\n             LD_LENGTH,\r\n             LD_MFG,\r\n             LD_UID,\r\n             LD_WIDTH,\r\n             LOAD_CHART_UID,\r\n             MCS_COMMENT,\r\n             NO_OF_TIRES,\r\n             OFFICE_ID,\r\n             OTHER_LD,\r\n             RAR_DECK_NOTUSED,\r\n             RAR_DECK_USED,\r\n             RAR_OH,\r\n             SERIAL_NBR,\r\n             TIRE_RATING,\r\n             TIRE_WIDTH,\r\n             TOTAL_AXLE_SPACING,SPECIAL_WGT_F,\r\n             CARRIERS_IDENTIFICATION,\r\n             VCE_FILE_NBR,\r\nUNIT_NBR_GROUP,VIN_GROUP,PLATE_NBR_GROUP,MAKE,MODEL_NBR,VCE_AN_PERMIT_NBR,\r\nLD_DESC,VEH_LENGTH,TRAILER_WIDTH,TRAILER_LENGTH,LD_WEIGHT,MFG_RATING,BILL_LADING_NBR,GROSS_WEIGHT_HTA_F,REG_GROSS_VEH_WEIGHT,\r\nOVER_ALL_LENGTH,OVER_ALL_WIDTH,OVER_ALL_HEIGHT,DISASSEMBLE_LOAD_F,ELRERIA_CARRIER_F,IRP_APPORTIONED_CABCARD_F,VCE_WEIGHT_TYPE,CODE_TYPE,\r\nBOOM_F,CNTR_WGT_F, OUTRIGGER_F,AUX_WINCH_F,BOOM_SCOPED_F,BOOM_SCOPED,CRANE_WGT_F,CRANE_WGT_LOC,CRANE_WGT_DATE,NBR_OF_AXLE_PWR_UNT)\r\n            values                                                                                                                           \r\n            (@AXLE_SPACING,                                                                                                                 \r\n             @AXLE_UID,                                                                                                                     \r\n             @AXLE_WGT,                                                                                                                   \r\n             @AXLES,                                                                                                                        \r\n             @FNT_DECK_NOTUSED,                                                                                                             \r\n             @FNT_DECK_USED,                                                                                                              \r\n             @FNT_OH,                                                                                                                    \r\n             @GROUP_WGT,\r\n             @HOUSE_MOVE_LIC_NBR,\r\n             @HOUSE_MOVER_LIC,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @LD_CD,\r\n             @LD_HEIGHT,\r\n             @LD_LENGTH,\r\n             @LD_MFG,\r\n             @LD_UID,\r\n             @LD_WIDTH,\r\n             @LOAD_CHART_UID,\r\n             @MCS_COMMENT,\r\n             @NO_OF_TIRES,\r\n             @OFFICE_ID,\r\n             @OTHER_LD,\r\n             @RAR_DECK_NOTUSED,\r\n             @RAR_DECK_USED,\r\n             @RAR_OH,\r\n             @SERIAL_NBR,\r\n             @TIRE_RATING,\r\n             @TIRE_WIDTH,\r\n             @TOTAL_AXLE_SPACING,@SPECIAL_WGT_F,\r\n             @CARRIERS_IDENTIFICATION,\r\n             @VCE_FILE_NBR,\r\n             @UNIT_NBR_GROUP,@VIN_GROUP,@PLATE_NBR_GROUP,@MAKE,@MODEL_NBR,@VCE_AN_PERMIT_NBR,\r\n@LD_DESC,@VEH_LENGTH,@TRAILER_WIDTH,@TRAILER_LENGTH,@LD_WEIGHT,@MFG_RATING,@BILL_LADING_NBR,@GROSS_WEIGHT_HTA_F,@REG_GROSS_VEH_WEIGHT,\r\n@OVER_ALL_LENGTH,@OVER_ALL_WIDTH,@OVER_ALL_HEIGHT,@DISASSEMBLE_LOAD_F,@ELRERIA_CARRIER_F,@IRP_APPORTIONED_CABCARD_F,@VCE_WEIGHT_TYPE,@CODE_TYPE,\r\n@BOOM_F, @CNTR_WGT_F, @OUTRIGGER_F, @AUX_WINCH_F, @BOOM_SCOPED_F, @BOOM_SCOPED, @CRANE_WGT_F, @CRANE_WGT_LOC, @CRANE_WGT_DATE,@NBR_OF_AXLE_PWR_UNT)";


        /// <summary>
        /// The LD_UID != 0 condition means a request for load id 0 matches nothing, so
        /// fetchLoadDimensionRecord returns null for it even if such a row exists.
        /// </summary>
        static String SQL_FETCH_DATA = "SELECT * FROM coo.MCS_PERMIT_ODOW_LOAD_DIM  WHERE LD_UID = @LD_UID AND LD_UID!=0";

        /// <summary>
        /// Same column set as the main insert plus SEQ_NBR, 67 parameters in all, filled by
        /// addParaForHist. The pair LD_UID and SEQ_NBR is what the history update, fetch and delete
        /// statements use to find a row, so the DTO must carry both before this runs.
        /// </summary>
        static String SQL_INSERT_LOAD_DIMENSION_HIST = "INSERT INTO coo.MCS_PERMIT_ODOW_LOAD_DIM_HIST (LD_UID,SEQ_NBR,LD_CD,LD_LENGTH,LD_WIDTH,\r\n        LD_HEIGHT,LD_MFG,OTHER_LD,SERIAL_NBR,AXLE_SPACING,AXLE_WGT,GROUP_WGT,\r\n        AXLES,TOTAL_AXLE_SPACING,FNT_DECK_USED,FNT_DECK_NOTUSED,RAR_DECK_USED,\r\n        RAR_DECK_NOTUSED,FNT_OH,RAR_OH,HOUSE_MOVE_LIC_NBR,HOUSE_MOVER_LIC,MCS_COMMENT,NO_OF_TIRES,TIRE_WIDTH,TIRE_RATING,\r\n        LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID,AXLE_UID,LOAD_CHART_UID,SPECIAL_WGT_F,CARRIERS_IDENTIFICATION,VCE_FILE_NBR ,\r\n\t\tUNIT_NBR_GROUP,VIN_GROUP,PLATE_NBR_GROUP,MAKE,MODEL_NBR,VCE_AN_PERMIT_NBR,\r\nLD_DESC,VEH_LENGTH,TRAILER_WIDTH,TRAILER_LENGTH,LD_WEIGHT,MFG_RATING,BILL_LADING_NBR,GROSS_WEIGHT_HTA_F,REG_GROSS_VEH_WEIGHT,\r\nOVER_ALL_LENGTH,OVER_ALL_WIDTH,OVER_ALL_HEIGHT,DISASSEMBLE_LOAD_F,ELRERIA_CARRIER_F,IRP_APPORTIONED_CABCARD_F,VCE_WEIGHT_TYPE, CODE_TYPE,\r\nBOOM_F,CNTR_WGT_F, OUTRIGGER_F,AUX_WINCH_F,BOOM_SCOPED_F,BOOM_SCOPED,CRANE_WGT_F,CRANE_WGT_LOC,CRANE_WGT_DATE,NBR_OF_AXLE_PWR_UNT)\r\n\r\n        VALUES(@LD_UID,@SEQ_NBR,@LD_CD,@LD_LENGTH,@LD_WIDTH,@LD_HEIGHT,@LD_MFG,@OTHER_LD\r\n\t\t,@SERIAL_NBR,@AXLE_SPACING,@AXLE_WGT,@GROUP_WGT,@AXLES,@TOTAL_AXLE_SPACING\r\n        ,@FNT_DECK_USED,@FNT_DECK_NOTUSED,@RAR_DECK_USED,@RAR_DECK_NOTUSED\r\n        ,@FNT_OH,@RAR_OH,@HOUSE_MOVE_LIC_NBR,@HOUSE_MOVER_LIC,@MCS_COMMENT,@NO_OF_TIRES,@TIRE_WIDTH,@TIRE_RATING\r\n        ,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@AXLE_UID,@LOAD_CHART_UID,@SPECIAL_WGT_F,@CARRIERS_IDENTIFICATION,@VCE_FILE_NBR,\r\n        @UNIT_NBR_GROUP,@VIN_GROUP,@PLATE_NBR_GROUP,@MAKE,@MODEL_NBR,@VCE_AN_PERMIT_NBR,\r\n@LD_DESC,@VEH_LENGTH,@TRAILER_WIDTH,@TRAILER_LENGTH,@LD_WEIGHT,@MFG_RATING,@BILL_LADING_NBR,@GROSS_WEIGHT_HTA_F,@REG_GROSS_VEH_WEIGHT,\r\n@OVER_ALL_LENGTH,@OVER_ALL_WIDTH,@OVER_ALL_HEIGHT,@DISASSEMBLE_LOAD_F,@ELRERIA_CARRIER_F,@IRP_APPORTIONED_CABCARD_F,@VCE_WEIGHT_TYPE,@CODE_TYPE,\r\n@BOOM_F, @CNTR_WGT_F, @OUTRIGGER_F, @AUX_WINCH_F, @BOOM_SCOPED_F, @BOOM_SCOPED, @CRANE_WGT_F, @CRANE_WGT_LOC, @CRANE_WGT_DATE,@NBR_OF_AXLE_PWR_UNT)";

        /// <summary>
        /// Overwrites every column of the main row except LD_UID, which is only the key, so any DTO
        /// property left unset is written as whatever value the DTO holds. An LD_UID that matches
        /// no row updates nothing and raises no error in this code.
        /// </summary>
        static String SQL_UPDATE_LOAD_DIMENSION = "UPDATE coo.MCS_PERMIT_ODOW_LOAD_DIM\r\n                SET LD_CD =@LD_CD\r\n                  ,LD_LENGTH =@LD_LENGTH\r\n                  ,LD_WIDTH =@LD_WIDTH\r\n                  ,LD_HEIGHT =@LD_HEIGHT\r\n                  ,LD_MFG =@LD_MFG\r\n                  ,OTHER_LD =@OTHER_LD\r\n                  ,SERIAL_NBR =@SERIAL_NBR\r\n                  ,AXLE_SPACING =@AXLE_SPACING\r\n                  ,AXLE_WGT =@AXLE_WGT\r\n                  ,GROUP_WGT =@GROUP_WGT\r\n                  ,AXLES =@AXLES\r\n                  ,TOTAL_AXLE_SPACING =@TOTAL_AXLE_SPACING\r\n                  ,FNT_DECK_USED =@FNT_DECK_USED\r\n                  ,FNT_DECK_NOTUSED =@FNT_DECK_NOTUSED\r\n                  ,RAR_DECK_USED =@RAR_DECK_USED\r\n                  ,RAR_DECK_NOTUSED =@RAR_DECK_NOTUSED\r\n                  ,FNT_OH =@FNT_OH\r\n                  ,RAR_OH =@RAR_OH\r\n                  ,HOUSE_MOVE_LIC_NBR =@HOUSE_MOVE_LIC_NBR\r\n                  ,HOUSE_MOVER_LIC =@HOUSE_MOVER_LIC\r\n                  ,MCS_COMMENT =@MCS_COMMENT\r\n                  ,NO_OF_TIRES =@NO_OF_TIRES\r\n                  ,TIRE_WIDTH =@TIRE_WIDTH\r\n                  ,TIRE_RATING =@TIRE_RATING\r\n                  ,LAST_UPD_TS =@LAST_UPD_TS\r\n                  ,LAST_UPD_USERID =@LAST_UPD_USERID\r\n                  ,OFFICE_ID=@OFFICE_ID\r\n                  ,AXLE_UID =@AXLE_UID\r\n                  ,LOAD_CHART_UID = @LOAD_CHART_UID\r\n                  ,SPECIAL_WGT_F = @SPECIAL_WGT_F \r\n                  ,CARRIERS_IDENTIFICATION = @CARRIERS_IDENTIFICATION \r\n                  ,VCE_FILE_NBR  = @VCE_FILE_NBR,\r\n                   UNIT_NBR_GROUP = @UNIT_NBR_GROUP,\r\n                   VIN_GROUP = @VIN_GROUP,\r\n                   PLATE_NBR_GROUP = @PLATE_NBR_GROUP,\r\n                   MAKE = @MAKE,\r\n                   MODEL_NBR = @MODEL_NBR,\r\n                   VCE_AN_PERMIT_NBR = @VCE_AN_PERMIT_NBR,\r\n                    LD_DESC= @LD_DESC,\r\n                    VEH_LENGTH = @VEH_LENGTH,\r\n                    TRAILER_WIDTH = @TRAILER_WIDTH,\r\n                    TRAILER_LENGTH = @TRAILER_LENGTH,\r\n                    LD_WEIGHT = @LD_WEIGHT,\r\n                    MFG_RATING = @MFG_RATING,\r\n                    BILL_LADING_NBR = @BILL_LADING_NBR,\r\n                    GROSS_WEIGHT_HTA_F = @GROSS_WEIGHT_HTA_F,\r\n                    REG_GROSS_VEH_WEIGHT = @REG_GROSS_VEH_WEIGHT,\r\n                    OVER_ALL_LENGTH = @OVER_ALL_LENGTH,\r\n                    OVER_ALL_WIDTH = @OVER_ALL_WIDTH,\r\n                    OVER_ALL_HEIGHT = @OVER_ALL_HEIGHT,\r\n                    DISASSEMBLE_LOAD_F = @DISASSEMBLE_LOAD_F,\r\n                    ELRERIA_CARRIER_F = @ELRERIA_CARRIER_F,\r\n                    IRP_APPORTIONED_CABCARD_F = @IRP_APPORTIONED_CABCARD_F,\r\n                    VCE_WEIGHT_TYPE = @VCE_WEIGHT_TYPE ,    \r\n                    CODE_TYPE = @CODE_TYPE,\r\n                  BOOM_F = @BOOM_F, \r\n                 CNTR_WGT_F= @CNTR_WGT_F, \r\n                 OUTRIGGER_F= @OUTRIGGER_F, \r\n                 AUX_WINCH_F = @AUX_WINCH_F, \r\n                  BOOM_SCOPED_F = @BOOM_SCOPED_F, \r\n                 BOOM_SCOPED = @BOOM_SCOPED, \r\n                  CRANE_WGT_F = @CRANE_WGT_F, \r\n                  CRANE_WGT_LOC = @CRANE_WGT_LOC,\r\n                   CRANE_WGT_DATE = @CRANE_WGT_DATE,\r\n                   NBR_OF_AXLE_PWR_UNT = @NBR_OF_AXLE_PWR_UNT\r\n                  WHERE LD_UID =@LD_UID";

        /// <summary>
        /// Removes main rows for one load id only; history rows for that load stay untouched and
        /// need deleteOdowLoadDimensionHist per sequence number.
        /// </summary>
        static String SQL_DELETE_LOADDIMENSION = " DELETE  FROM coo.MCS_PERMIT_ODOW_LOAD_DIM  WHERE LD_UID = @LD_UID ";

        /// <summary>
        /// Deletes a single history entry, identified by both load id and sequence number.
        /// </summary>
        static String SQL_DELETE_LOADDIMENSION_HIST = "DELETE  FROM coo.MCS_PERMIT_ODOW_LOAD_DIM_HIST WHERE LD_UID = @LD_UID  AND SEQ_NBR = @SEQ_NBR ";

        /// <summary>
        /// Rewrites every history column except the two keys LD_UID and SEQ_NBR, which appear only
        /// in the WHERE clause, so this cannot move a history row to another load or sequence.
        /// </summary>
        static String SQL_UPDATE_LOAD_DIMENSION_HIST = "UPDATE coo.MCS_PERMIT_ODOW_LOAD_DIM_HIST\r\n                SET LD_CD =@LD_CD\r\n                  ,LD_LENGTH =@LD_LENGTH\r\n                  ,LD_WIDTH =@LD_WIDTH\r\n                  ,LD_HEIGHT =@LD_HEIGHT\r\n                  ,LD_MFG =@LD_MFG\r\n                  ,OTHER_LD =@OTHER_LD\r\n                  ,SERIAL_NBR =@SERIAL_NBR\r\n                  ,AXLE_SPACING =@AXLE_SPACING\r\n                  ,AXLE_WGT =@AXLE_WGT\r\n                  ,GROUP_WGT =@GROUP_WGT\r\n                  ,AXLES =@AXLES\r\n                  ,TOTAL_AXLE_SPACING =@TOTAL_AXLE_SPACING\r\n                  ,FNT_DECK_USED =@FNT_DECK_USED\r\n                  ,FNT_DECK_NOTUSED =@FNT_DECK_NOTUSED\r\n                  ,RAR_DECK_USED =@RAR_DECK_USED\r\n                  ,RAR_DECK_NOTUSED =@RAR_DECK_NOTUSED\r\n                  ,FNT_OH =@FNT_OH\r\n                  ,RAR_OH =@RAR_OH\r\n                  ,HOUSE_MOVE_LIC_NBR =@HOUSE_MOVE_LIC_NBR\r\n                  ,HOUSE_MOVER_LIC =@HOUSE_MOVER_LIC\r\n                  ,MCS_COMMENT =@MCS_COMMENT\r\n                  ,LAST_UPD_TS =@LAST_UPD_TS\r\n                  ,LAST_UPD_USERID =@LAST_UPD_USERID\r\n                  ,NO_OF_TIRES = @NO_OF_TIRES\r\n                  ,TIRE_RATING = @TIRE_RATING\r\n                  ,TIRE_WIDTH = @TIRE_WIDTH\r\n                  ,OFFICE_ID =@OFFICE_ID\r\n                  ,AXLE_UID = @AXLE_UID\r\n                  ,LOAD_CHART_UID = @LOAD_CHART_UID\r\n                  ,SPECIAL_WGT_F = @SPECIAL_WGT_F,\r\n                   UNIT_NBR_GROUP = @UNIT_NBR_GROUP,\r\n                   VIN_GROUP = @VIN_GROUP,\r\n                   PLATE_NBR_GROUP = @PLATE_NBR_GROUP  \r\n                  ,CARRIERS_IDENTIFICATION=@CARRIERS_IDENTIFICATION \r\n                  ,VCE_FILE_NBR  = @VCE_FILE_NBR\r\n                  ,MAKE = @MAKE\r\n                  ,MODEL_NBR = @MODEL_NBR\r\n                  ,VCE_AN_PERMIT_NBR = @VCE_AN_PERMIT_NBR,  \r\n                    LD_DESC= @LD_DESC,\r\n                    VEH_LENGTH = @VEH_LENGTH,\r\n                    TRAILER_WIDTH = @TRAILER_WIDTH,\r\n                    TRAILER_LENGTH = @TRAILER_LENGTH,\r\n                    LD_WEIGHT = @LD_WEIGHT,\r\n                    MFG_RATING = @MFG_RATING,\r\n                    BILL_LADING_NBR = @BILL_LADING_NBR,\r\n                    GROSS_WEIGHT_HTA_F = @GROSS_WEIGHT_HTA_F,\r\n                    REG_GROSS_VEH_WEIGHT = @REG_GROSS_VEH_WEIGHT,\r\n                    OVER_ALL_LENGTH = @OVER_ALL_LENGTH,\r\n                    OVER_ALL_WIDTH = @OVER_ALL_WIDTH,\r\n                    OVER_ALL_HEIGHT = @OVER_ALL_HEIGHT,\r\n                    DISASSEMBLE_LOAD_F = @DISASSEMBLE_LOAD_F,\r\n                    ELRERIA_CARRIER_F = @ELRERIA_CARRIER_F,\r\n                    IRP_APPORTIONED_CABCARD_F = @IRP_APPORTIONED_CABCARD_F,\r\n                    VCE_WEIGHT_TYPE = @VCE_WEIGHT_TYPE ,\r\n                    CODE_TYPE = @CODE_TYPE,\r\n                     BOOM_F = @BOOM_F, \r\n                 CNTR_WGT_F= @CNTR_WGT_F, \r\n                 OUTRIGGER_F= @OUTRIGGER_F, \r\n                 AUX_WINCH_F = @AUX_WINCH_F, \r\n                  BOOM_SCOPED_F = @BOOM_SCOPED_F, \r\n                 BOOM_SCOPED = @BOOM_SCOPED, \r\n                  CRANE_WGT_F = @CRANE_WGT_F, \r\n                  CRANE_WGT_LOC = @CRANE_WGT_LOC,\r\n                   CRANE_WGT_DATE = @CRANE_WGT_DATE,\r\n                   NBR_OF_AXLE_PWR_UNT = @NBR_OF_AXLE_PWR_UNT\r\n                  WHERE LD_UID =@LD_UID\r\n                  AND SEQ_NBR = @SEQ_NBR";


        /// <summary>
        /// Reads the one history entry for a given load id and sequence number; the caller maps it
        /// with rsToDtoHist, which also reads SEQ_NBR.
        /// </summary>
        static String SQL_FETCH_HIST_DATA = " SELECT * FROM coo.MCS_PERMIT_ODOW_LOAD_DIM_HIST  WHERE LD_UID = @LD_UID AND SEQ_NBR = @SEQ_NBR ";

        /// <summary>
        /// Joins load dimension rows to their permit rows on LD_UID and filters by account, sup
        /// number, permit code, permit year and sequence. PERMIT_CD, PERMIT_CCYY and SEQ_NBR are
        /// unqualified, so each must exist in only one of the two tables or the query will not
        /// compile in SQL.
        /// </summary>
        static String SQL_FETCH_LOAD_DIM_FOR_PERMIT_INQ = "SELECT * FROM coo.MCS_PERMIT_ODOW_LOAD_DIM A,MCS_PERMIT_ODOW_SUP B WHERE A.LD_UID = B.LD_UID AND B.ACCOUNT_NBR = @ACCOUNT_NBR AND B.SUP_NBR=@SUP_NBR\r\n                                                                    AND PERMIT_CD=@PERMIT_CD AND PERMIT_CCYY=@PERMIT_CCYY AND SEQ_NBR=@SEQ_NBR";

        /// <summary>
        /// Matches rows by load code rather than by id; CheckIntoPermitLoadDimension only tests
        /// whether any row comes back.
        /// </summary>
        static String CHECK_INTO_OD_LOAD_DIM = "select * from coo.MCS_PERMIT_ODOW_LOAD_DIM where LD_CD=@LD_CD";

        /// <summary>
        /// Holds no instance state; every method obtains and releases its own connection.
        /// </summary>
        public McsPermitOdowLoadDimDaoSql()
        {
        }

        /// <summary>
        ///     This method will generate the load uid using sequence  
        /// </summary>
        public int getNextLoadDimensionUID()
        {
            // Produces a new load id by executing the sequence procedure; the value is returned to
            // the caller, who sets it as LoadUID on the DTO before insertMcsPermitOdowLoadDimDto.
            logger.debug("Entering in ODLoadDimensionDaoDb2sp.getNextLoadDimensionUID()");
            DbConnection dbconnection = null;
            DbCommand command = null;
            DbDataReader resultSet = null;
            // Overwritten on every successful path; a failure throws instead of returning, so this
            // starting 1 is never handed back.
            int loadUid = 1;

            try
            {
                // The connection from the base class is closed in the finally block below, whether
                // the call succeeds or throws.
                dbconnection = getDatabaseConnection();
                command = dbconnection.CreateCommand();

                // The command text is the procedure name itself; CommandType.StoredProcedure on
                // the next line makes the provider call it instead of parsing it as SQL.
                command.CommandText = PERMIT_LOAD_DIMENSION_UID_SEQUENCE;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                // A DBNull result becomes 0 before Convert.ToInt32; otherwise the scalar value
                // from the procedure is converted, and a value outside the int range makes Convert
                // throw, which the catch below rewraps.
                loadUid = Convert.ToInt32((command.ExecuteScalar() != System.DBNull.Value) ? command.ExecuteScalar() : 0);
                

            }
            catch (Exception e)
            {
                // Any failure, including connection errors, is logged as fatal with the exception
                // and rethrown as DaoException carrying the original as inner exception.
                logger.fatal("Exception in ODLoadDimensionDaoDb2sp.getNextLoadDimensionUID():" + e.Message, e);
                throw new DaoException("Exception : ODLoadDimensionDaoDb2sp.getNextLoadDimensionUID():" + e.Message, e);
            }
            finally
            {
                // Resources are released in reverse order of creation: reader, then command, then
                // connection.
                if (resultSet != null)
                    resultSet.Close();
                if (command != null)
                    command.Dispose();
                if (dbconnection != null)
                    dbconnection.Close();
            }
            logger.debug("Ending of ODLoadDimensionDaoDb2sp.getNextLoadDimensionUID()");
            // Callers get a non-zero id only when the procedure returns one; 0 here means the
            // procedure yielded DBNull.
            return loadUid;

        }



        /// <summary>
        ///    Get the Next Seq number for Load Reference Number
        // </summary>
        public int getNextSeqNo(long loadUid)
        {
            // Computes the next history sequence number for one load from the history table
            // itself, so two callers running this at the same time for the same load can read the
            // same maximum.
            logger.debug("Entering in ODLoadDimensionDaoDb2sp.getNextSeqNo()");
            DbConnection dbconnection = null;
            DbCommand command = null;
            DbDataReader resultSet = null;
            // Stays -1 only if the reader returns no row, which the single-row aggregate query
            // does not normally do.
            short newseq = -1;
            // Collects the argument solely so the catch block can log it by name.
            System.Collections.Generic.Dictionary<string, object> paraDic = new System.Collections.Generic.Dictionary<string, object> {
                {"loadUid" , loadUid}
            };
            try
            {
                dbconnection = getDatabaseConnection();
                // CreateDBCommand binds GET_NEW_SEQ_NBR to this connection; its single @LD_UID
                // parameter is filled next.
                command = CreateDBCommand(dbconnection, GET_NEW_SEQ_NBR);
                // One parameter slot, matching the single @LD_UID placeholder in the query.
                DbParameter[] dbParameter = CreateDBParameter(command, 1);
                // The long load id is passed as is; the database converts it to the column type
                // when comparing.
                PopulateDBParameter(dbParameter[0], "LD_UID", loadUid);
                command.Parameters.AddRange(dbParameter);
                // ExecuteReader rather than ExecuteScalar so the value can go through
                // getShortValue, which reads by column alias.
                resultSet = command.ExecuteReader();
                // The aggregate always yields one row, so Read normally succeeds even when the
                // load has no history entries.
                if (resultSet.Read())
                {
                    // NEW_SEQ is read as a short and then widened to int on return, so the history
                    // sequence is limited to the short range by this method.
                    newseq = getShortValue(resultSet, "NEW_SEQ");
                }


            }
            catch (Exception e)
            {

                // The log line carries the load id from paraDic; the exception is rethrown as
                // DaoException with the original as inner exception.
                logger.fatal("Exception in ODLoadDimensionDaoDb2sp.getNextSeqNo()-Data[" + StringUtil.GiveStringOfParas(paraDic) + "] " + e);
                throw new DaoException("Exception : ODLoadDimensionDaoDb2sp.getNextSeqNo(): " + e.Message, e);
            }
            finally
            {
                if (resultSet != null)
                    resultSet.Close();
                if (command != null)
                    command.Dispose();
                if (dbconnection != null)
                    dbconnection.Close();
            }
            logger.debug("Ending of ODLoadDimensionDaoDb2sp.getNextSeqNo()");
            // Returned as int; with history rows 1 to 5 this is 6.
            return newseq;

        }

        /// <summary>
        ///       This method will insert Load Dimension Detail in Database    
        /// </summary>
        public void insertMcsPermitOdowLoadDimDto(McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto)
        {

            // Writes one main load dimension row. LoadUID must already be set on the DTO, usually
            // from getNextLoadDimensionUID, because the insert does not generate it.
            logger.debug("Entering McsPermitOdowLoadDimDaoSql.insertMcsPermitOdowLoadDimDto()");

            DbConnection dbConnection = null;
            DbCommand pstmt = null;
            try
            {
                // A new connection per call, closed in finally.
                dbConnection = getDatabaseConnection();

                pstmt = CreateDBCommand(dbConnection, SQL_INSERT_MCS_PERMIT_ODOW_LOAD_DIM);

                // 66 slots, one for each @-parameter in SQL_INSERT_MCS_PERMIT_ODOW_LOAD_DIM; a
                // mismatch leaves either an unfilled slot or an index past the end of the array.
                DbParameter[] dbParameter = CreateDBParameter(pstmt, 66);
                // ctr++ fills the array in call order, so the parameter names here, not the slot
                // positions, have to match the placeholders in the SQL text.
                int ctr = 0;
                // The sequence below follows the column order of the insert statement; inserting a
                // new call in the middle shifts every later slot, which is harmless while each
                // name matches a placeholder.
                PopulateDBParameter(dbParameter[ctr++], "AXLE_SPACING", mcsPermitOdowLoadDimDto.AxleSpacing);
                PopulateDBParameter(dbParameter[ctr++], "AXLE_UID", mcsPermitOdowLoadDimDto.AxleUid);
                PopulateDBParameter(dbParameter[ctr++], "AXLE_WGT", mcsPermitOdowLoadDimDto.AxleWeight);
                PopulateDBParameter(dbParameter[ctr++], "AXLES", mcsPermitOdowLoadDimDto.Axles);
                PopulateDBParameter(dbParameter[ctr++], "FNT_DECK_NOTUSED", mcsPermitOdowLoadDimDto.FNTDeckNotUsed);
                PopulateDBParameter(dbParameter[ctr++], "FNT_DECK_USED", mcsPermitOdowLoadDimDto.FNTDeckUsed);
                PopulateDBParameter(dbParameter[ctr++], "FNT_OH", mcsPermitOdowLoadDimDto.FNTOverhang);
                PopulateDBParameter(dbParameter[ctr++], "GROUP_WGT", mcsPermitOdowLoadDimDto.GroupWeight);
                PopulateDBParameter(dbParameter[ctr++], "HOUSE_MOVE_LIC_NBR", mcsPermitOdowLoadDimDto.HouseMoveLicNbr);
                PopulateDBParameter(dbParameter[ctr++], "HOUSE_MOVER_LIC", mcsPermitOdowLoadDimDto.HouseMoverLicNbr);
                // The timestamp and user id come from the DTO; nothing in this method stamps them,
                // so the caller must set them first.
                PopulateDBParameter(dbParameter[ctr++], "LAST_UPD_TS", mcsPermitOdowLoadDimDto.LastUpdTs);
                PopulateDBParameter(dbParameter[ctr++], "LAST_UPD_USERID", mcsPermitOdowLoadDimDto.LastUpdUserId);
                PopulateDBParameter(dbParameter[ctr++], "LD_CD", mcsPermitOdowLoadDimDto.LoadCode);
                PopulateDBParameter(dbParameter[ctr++], "LD_HEIGHT", mcsPermitOdowLoadDimDto.LoadHeight);
                PopulateDBParameter(dbParameter[ctr++], "LD_LENGTH", mcsPermitOdowLoadDimDto.LoadLength);
                PopulateDBParameter(dbParameter[ctr++], "LD_MFG", mcsPermitOdowLoadDimDto.LoadMfg);
                // The primary key value travels with the other columns; if it is 0 the row is
                // written, but fetchLoadDimensionRecord will never return it because of its LD_UID
                // != 0 filter.
                PopulateDBParameter(dbParameter[ctr++], "LD_UID", mcsPermitOdowLoadDimDto.LoadUID);
                PopulateDBParameter(dbParameter[ctr++], "LD_WIDTH", mcsPermitOdowLoadDimDto.LoadWidth);
                PopulateDBParameter(dbParameter[ctr++], "LOAD_CHART_UID", mcsPermitOdowLoadDimDto.LoadChartUid);
                PopulateDBParameter(dbParameter[ctr++], "MCS_COMMENT", mcsPermitOdowLoadDimDto.Comment);
                PopulateDBParameter(dbParameter[ctr++], "NO_OF_TIRES", mcsPermitOdowLoadDimDto.NoOfTires);
                PopulateDBParameter(dbParameter[ctr++], "OFFICE_ID", mcsPermitOdowLoadDimDto.OfficeId);
                PopulateDBParameter(dbParameter[ctr++], "OTHER_LD", mcsPermitOdowLoadDimDto.OtherLoadType);
                PopulateDBParameter(dbParameter[ctr++], "RAR_DECK_NOTUSED", mcsPermitOdowLoadDimDto.RARDeckNotUsed);
                PopulateDBParameter(dbParameter[ctr++], "RAR_DECK_USED", mcsPermitOdowLoadDimDto.RARDeckUsed);
                PopulateDBParameter(dbParameter[ctr++], "RAR_OH", mcsPermitOdowLoadDimDto.RAROverhang);
                PopulateDBParameter(dbParameter[ctr++], "SERIAL_NBR", mcsPermitOdowLoadDimDto.SerialNo);
                PopulateDBParameter(dbParameter[ctr++], "TIRE_RATING", mcsPermitOdowLoadDimDto.TireRating);
                PopulateDBParameter(dbParameter[ctr++], "TIRE_WIDTH", mcsPermitOdowLoadDimDto.TireWidth);
                PopulateDBParameter(dbParameter[ctr++], "TOTAL_AXLE_SPACING", mcsPermitOdowLoadDimDto.TotalAxleSpacing);
                PopulateDBParameter(dbParameter[ctr++], "SPECIAL_WGT_F", mcsPermitOdowLoadDimDto.SpecialWgtF);
                // The DTO property keeps its triple-r spelling; the column name is spelled
                // normally.
                PopulateDBParameter(dbParameter[ctr++], "CARRIERS_IDENTIFICATION", mcsPermitOdowLoadDimDto.CarrriersIdentification);
                PopulateDBParameter(dbParameter[ctr++], "VCE_FILE_NBR", mcsPermitOdowLoadDimDto.VceFileNbr);
                PopulateDBParameter(dbParameter[ctr++], "UNIT_NBR_GROUP", mcsPermitOdowLoadDimDto.UnitNbrGroup);
                PopulateDBParameter(dbParameter[ctr++], "VIN_GROUP", mcsPermitOdowLoadDimDto.VinGroup);
                PopulateDBParameter(dbParameter[ctr++], "PLATE_NBR_GROUP", mcsPermitOdowLoadDimDto.PlateNbrGroup);
                PopulateDBParameter(dbParameter[ctr++], "MAKE", mcsPermitOdowLoadDimDto.Make);
                PopulateDBParameter(dbParameter[ctr++], "MODEL_NBR", mcsPermitOdowLoadDimDto.ModelNbr);
                PopulateDBParameter(dbParameter[ctr++], "VCE_AN_PERMIT_NBR", mcsPermitOdowLoadDimDto.VceAnPermitNbr);
                PopulateDBParameter(dbParameter[ctr++], "LD_DESC", mcsPermitOdowLoadDimDto.LdDesc);
                PopulateDBParameter(dbParameter[ctr++], "VEH_LENGTH", mcsPermitOdowLoadDimDto.VehLength);
                PopulateDBParameter(dbParameter[ctr++], "TRAILER_WIDTH", mcsPermitOdowLoadDimDto.TrailerWidth);
                PopulateDBParameter(dbParameter[ctr++], "TRAILER_LENGTH", mcsPermitOdowLoadDimDto.TrailerLength);
                // The DTO property keeps its own spelling while the column is LD_WEIGHT; both
                // names have to stay as they are.
                PopulateDBParameter(dbParameter[ctr++], "LD_WEIGHT", mcsPermitOdowLoadDimDto.LdWeigth);
                PopulateDBParameter(dbParameter[ctr++], "MFG_RATING", mcsPermitOdowLoadDimDto.MfgRating);
                PopulateDBParameter(dbParameter[ctr++], "BILL_LADING_NBR", mcsPermitOdowLoadDimDto.BillLadingNbr);
                PopulateDBParameter(dbParameter[ctr++], "GROSS_WEIGHT_HTA_F", mcsPermitOdowLoadDimDto.GrossWeightHtaF);
                PopulateDBParameter(dbParameter[ctr++], "REG_GROSS_VEH_WEIGHT", mcsPermitOdowLoadDimDto.RegGrossVehWeight);
                PopulateDBParameter(dbParameter[ctr++], "OVER_ALL_LENGTH", mcsPermitOdowLoadDimDto.OverAllLength);
                PopulateDBParameter(dbParameter[ctr++], "OVER_ALL_WIDTH", mcsPermitOdowLoadDimDto.OverAllWidth);
                PopulateDBParameter(dbParameter[ctr++], "OVER_ALL_HEIGHT", mcsPermitOdowLoadDimDto.OverAllHeight);
                PopulateDBParameter(dbParameter[ctr++], "DISASSEMBLE_LOAD_F", mcsPermitOdowLoadDimDto.DisassembleLoadF);
                PopulateDBParameter(dbParameter[ctr++], "ELRERIA_CARRIER_F", mcsPermitOdowLoadDimDto.ElreriaCarrierF);
                PopulateDBParameter(dbParameter[ctr++], "IRP_APPORTIONED_CABCARD_F", mcsPermitOdowLoadDimDto.IrpApportionedCabcardF);
                PopulateDBParameter(dbParameter[ctr++], "VCE_WEIGHT_TYPE", mcsPermitOdowLoadDimDto.VceWeightType);
                PopulateDBParameter(dbParameter[ctr++], "CODE_TYPE", mcsPermitOdowLoadDimDto.CodeType);
                PopulateDBParameter(dbParameter[ctr++], "BOOM_F", mcsPermitOdowLoadDimDto.BoomF);
                PopulateDBParameter(dbParameter[ctr++], "CNTR_WGT_F", mcsPermitOdowLoadDimDto.CounterWgtF);
                PopulateDBParameter(dbParameter[ctr++], "OUTRIGGER_F", mcsPermitOdowLoadDimDto.OutTriggerF);
                PopulateDBParameter(dbParameter[ctr++], "AUX_WINCH_F", mcsPermitOdowLoadDimDto.AuxillaryWinchF);
                PopulateDBParameter(dbParameter[ctr++], "BOOM_SCOPED_F", mcsPermitOdowLoadDimDto.BoomScopedF);
                // BOOM_SCOPED alone goes through PopulateDBParameterNoCase here and in every other
                // write path of this class, so a new write method should do the same to store it
                // identically.
                PopulateDBParameterNoCase(dbParameter[ctr++], "BOOM_SCOPED", mcsPermitOdowLoadDimDto.BoomScoped);
                PopulateDBParameter(dbParameter[ctr++], "CRANE_WGT_F", mcsPermitOdowLoadDimDto.CraneWgtF);
                PopulateDBParameter(dbParameter[ctr++], "CRANE_WGT_LOC", mcsPermitOdowLoadDimDto.CraneWgtLoc);
                PopulateDBParameter(dbParameter[ctr++], "CRANE_WGT_DATE", mcsPermitOdowLoadDimDto.CraneWgtDate);
                // The last of 66 filled slots; ctr is 66 after this call.
                PopulateDBParameter(dbParameter[ctr++], "NBR_OF_AXLE_PWR_UNT", mcsPermitOdowLoadDimDto.NbrOfAxlePwrUnit);

                // Parameters are attached only after all are populated, so a failure while filling
                // them leaves the command without parameters.
                pstmt.Parameters.AddRange(dbParameter);

                // The affected-row count is not checked; a constraint violation surfaces as a
                // DbException.
                pstmt.ExecuteNonQuery();


                }
            catch (DbException e)
            {
                // Unlike the other methods, only DbException is caught here; the DTO contents are
                // dumped with StringUtil.InvokeMethods into the fatal log.
                logger.fatal("Exception in McsPermitOdowLoadDimDaoSql.insertMcsPermitOdowLoadDimDto()-Data[" + StringUtil.InvokeMethods(mcsPermitOdowLoadDimDto) + "]:" + e.Message);
                // The rethrow is a plain Exception, not DaoException, so callers catching
                // DaoException will not catch insert failures. Non-database exceptions pass out
                // unwrapped and unlogged.
                throw new Exception("Exception in McsPermitOdowLoadDimDaoSql.insertMcsPermitOdowLoadDimDto():" + e.Message, e);
            }
            finally
            {
                // The command is disposed and the connection closed even when the catch rethrows.
                if (pstmt != null)
                    pstmt.Dispose();
                if (dbConnection != null)
                    dbConnection.Close();
            }

            logger.debug("Exiting McsPermitOdowLoadDimDaoSql.insertMcsPermitOdowLoadDimDto()");

        }



        /// <summary>
        /// Returns the main row for one load id, or null when no row matches or the id is 0.
        /// </summary>
        public McsPermitOdowLoadDimDto fetchLoadDimensionRecord(int LoadUId)
        {
            logger.debug("Entering in ODLoadDimensionDaoSql.fetchLoadDimensionRecord()");
            
            DbConnection dbconnection = null;
            DbCommand command = null;
            DbDataReader resultSet = null;
            // Stays null unless the reader finds a row, which is how callers detect a missing
            // record.
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = null;
            System.Collections.Generic.Dictionary<string, object> paraDic = new System.Collections.Generic.Dictionary<string, object> {
                {"LoadUId" , LoadUId}
            };
            try
            {
                dbconnection = getDatabaseConnection();
                command = CreateDBCommand(dbconnection, SQL_FETCH_DATA);
                DbParameter[] dbParameter = CreateDBParameter(command, 1);

                // The single @LD_UID parameter is bound to the requested id; the query's LD_UID !=
                // 0 guard is fixed in the SQL and needs no parameter.
                PopulateDBParameter(dbParameter[0], "LD_UID", LoadUId);
                command.Parameters.AddRange(dbParameter);

                resultSet = command.ExecuteReader();
                // Only the first row is used; LD_UID is expected to identify a single row.
                if (resultSet.Read())
                {
                    // rsToDto reads the columns of the current row, so it must run while the
                    // reader is positioned on it, before the finally block closes anything.
                    mcsPermitOdowLoadDimDto = rsToDto(resultSet);
                }

               
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODLoadDimensionDaoDb2sp.fetchLoadDimensionRecord()-Data[" + StringUtil.GiveStringOfParas(paraDic) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODLoadDimensionDaoDb2sp.fetchLoadDimensionRecord(): " + e.Message, e);
            }
            finally
            {
                // Command and connection are released before the reader is closed; by then the row
                // has already been copied into the DTO.
                if (command != null)
                    command.Dispose();
                if (dbconnection != null)
                    dbconnection.Close();
                if (resultSet != null)
                    resultSet.Close();
            }
            logger.debug("Ending of ODLoadDimensionDaoDb2sp.fetchLoadDimensionRecord()");
            // Null here means not found; exceptions are not swallowed, so null never signals a
            // database error.
            return mcsPermitOdowLoadDimDto;
        }

        /// <summary>
        /// Maps the current row of an open reader to a history DTO and returns null for a null
        /// reader.
        /// </summary>
        public ODLoadDimensionHistDto rsToDtoHist(DbDataReader rs)
        {
            // Returned as null when the reader itself is null; the caller is responsible for
            // having called Read first, since this method never advances the reader.
            ODLoadDimensionHistDto dto = null;
            if (rs != null)
            {

                dto = new ODLoadDimensionHistDto();
                // AXLES is read as a short while most measurements below are read as doubles and a
                // few newer ones as decimals; each getter has to match the property type of the
                // DTO setter.
                dto.setAxles(getShortValue(rs, "AXLES"));
                dto.setAxleSpacing(getStringValue(rs, "AXLE_SPACING"));
                dto.setAxleWeight(getStringValue(rs, "AXLE_WGT"));
                dto.setComment(getStringValue(rs, "MCS_COMMENT"));
                dto.setFNTDeckNotUsed(getDoubleValue(rs, "FNT_DECK_NOTUSED"));
                dto.setFNTDeckUsed(getDoubleValue(rs, "FNT_DECK_USED"));
                dto.setFNTOverhang(getDoubleValue(rs, "FNT_OH"));
                dto.setGroupWeight(getDoubleValue(rs, "GROUP_WGT"));
                dto.setHouseMoveLicNbr(getStringValue(rs, "HOUSE_MOVE_LIC_NBR"));
                dto.setHouseMoverLicNbr(getStringValue(rs, "HOUSE_MOVER_LIC"));
                // LAST_UPD_TS and CRANE_WGT_DATE are the only columns read as date-times.
                dto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
                dto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
                dto.setLoadCode(getStringValue(rs, "LD_CD"));
                dto.setLoadHeight(getDoubleValue(rs, "LD_HEIGHT"));
                dto.setLoadLength(getDoubleValue(rs, "LD_LENGTH"));
                dto.setLoadMfg(getStringValue(rs, "LD_MFG"));
                dto.setLoadUID(getIntValue(rs, "LD_UID"));
                // SEQ_NBR is what sets this mapper apart from rsToDto; the main table has no such
                // column.
                dto.setSeqNo(getIntValue(rs, "SEQ_NBR"));
                dto.setLoadWidth(getDoubleValue(rs, "LD_WIDTH"));
                dto.setOtherLoadType(getStringValue(rs, "OTHER_LD"));
                dto.setRARDeckNotUsed(getDoubleValue(rs, "RAR_DECK_NOTUSED"));
                dto.setRARDeckUsed(getDoubleValue(rs, "RAR_DECK_USED"));
                dto.setRAROverhang(getDoubleValue(rs, "RAR_OH"));
                dto.setSerialNo(getStringValue(rs, "SERIAL_NBR"));
                dto.setTotalAxleSpacing(getDoubleValue(rs, "TOTAL_AXLE_SPACING"));
                dto.setNoOfTires(getStringValue(rs, "NO_OF_TIRES"));
                dto.setTireWidth(getStringValue(rs, "TIRE_WIDTH"));
                dto.setTireRating(getStringValue(rs, "TIRE_RATING"));
                // From here on the DTO uses properties instead of setter methods; both styles
                // write the same object.
                dto.OfficeId = getStringValue(rs, "OFFICE_ID");
                dto.AxleUid = getIntValue(rs, "AXLE_UID");
                dto.LoadChartUid = getIntValue(rs, "LOAD_CHART_UID");
                dto.SpecialWgtF = getStringValue(rs, "SPECIAL_WGT_F");
                dto.CarrriersIdentification = getStringValue(rs, "CARRIERS_IDENTIFICATION");
                dto.VceFileNbr = getStringValue(rs, "VCE_FILE_NBR");
                dto.UnitNbrGroup = getStringValue(rs, "UNIT_NBR_GROUP");
                dto.VinGroup = getStringValue(rs, "VIN_GROUP");
                dto.PlateNbrGroup = getStringValue(rs, "PLATE_NBR_GROUP");
                dto.Make = getStringValue(rs, "MAKE");
                dto.ModelNbr = getStringValue(rs, "MODEL_NBR");
                dto.VceAnPermitNbr = getStringValue(rs, "VCE_AN_PERMIT_NBR");

                dto.LdDesc = getStringValue(rs, "LD_DESC");
                // Decimal getters are used for the vehicle and overall dimensions, so these keep
                // the column's exact scale, unlike the double-based load measurements above.
                dto.VehLength = getDecimalValue(rs, "VEH_LENGTH");
                dto.TrailerWidth = getDecimalValue(rs, "TRAILER_WIDTH");
                dto.TrailerLength = getDecimalValue(rs, "TRAILER_LENGTH");
                // Weights and counts in this group are read as int, so the columns must hold whole
                // numbers within the int range.
                dto.LdWeigth = getIntValue(rs, "LD_WEIGHT");
                dto.MfgRating = getIntValue(rs, "MFG_RATING");
                dto.BillLadingNbr = getStringValue(rs, "BILL_LADING_NBR");
                dto.GrossWeightHtaF = getStringValue(rs, "GROSS_WEIGHT_HTA_F");
                dto.RegGrossVehWeight = getIntValue(rs, "REG_GROSS_VEH_WEIGHT");
                dto.OverAllLength = getDecimalValue(rs, "OVER_ALL_LENGTH");
                dto.OverAllWidth = getDecimalValue(rs, "OVER_ALL_WIDTH");
                dto.OverAllHeight = getDecimalValue(rs, "OVER_ALL_HEIGHT");
                dto.DisassembleLoadF = getStringValue(rs, "DISASSEMBLE_LOAD_F");
                dto.ElreriaCarrierF = getStringValue(rs, "ELRERIA_CARRIER_F");
                dto.IrpApportionedCabcardF = getStringValue(rs, "IRP_APPORTIONED_CABCARD_F");
                dto.VceWeightType = getStringValue(rs, "VCE_WEIGHT_TYPE");
                dto.CodeType = getStringValue(rs, "CODE_TYPE");
                dto.BoomF = getStringValue(rs, "BOOM_F");
                dto.CounterWgtF = getStringValue(rs, "CNTR_WGT_F");
                dto.OutTriggerF = getStringValue(rs, "OUTRIGGER_F");
                dto.AuxillaryWinchF = getStringValue(rs, "AUX_WINCH_F");
                dto.BoomScopedF = getStringValue(rs, "BOOM_SCOPED_F");
                // Read with the ordinary string getter even though writes use
                // PopulateDBParameterNoCase.
                dto.BoomScoped = getStringValue(rs, "BOOM_SCOPED");
                dto.CraneWgtF = getStringValue(rs, "CRANE_WGT_F");
                dto.CraneWgtLoc = getStringValue(rs, "CRANE_WGT_LOC");
                dto.CraneWgtDate = getDateTimeValue(rs, "CRANE_WGT_DATE");
                // Last mapped column; any new history column must be added here, in addParaForHist
                // and in both history SQL statements to round-trip.
                dto.NbrOfAxlePwrUnit = getIntValue(rs, "NBR_OF_AXLE_PWR_UNT");
            }
            // Either a fully populated DTO or null; there is no partially filled result.
            return dto;
        }


        /// <summary>
        /// Maps the current row of an open reader to the main-table DTO, returning null for a null
        /// reader. It is shared by fetchLoadDimensionRecord and
        /// FetchLoadDimensionRecordForPermitInq, so every column it reads must exist in both
        /// queries' results.
        /// </summary>
        public McsPermitOdowLoadDimDto rsToDto(DbDataReader dr)
        {
            McsPermitOdowLoadDimDto dto = null;
            if (dr != null)
            {

                dto = new McsPermitOdowLoadDimDto();
                // The same column-to-type mapping as rsToDtoHist, minus SEQ_NBR; the two mappers
                // must be changed together when a column is added.
                dto.setAxles(getShortValue(dr, "AXLES"));
                dto.setAxleSpacing(getStringValue(dr, "AXLE_SPACING"));
                dto.setAxleWeight(getStringValue(dr, "AXLE_WGT"));
                dto.setComment(getStringValue(dr, "MCS_COMMENT"));
                dto.setFNTDeckNotUsed(getDoubleValue(dr, "FNT_DECK_NOTUSED"));
                dto.setFNTDeckUsed(getDoubleValue(dr, "FNT_DECK_USED"));
                dto.setFNTOverhang(getDoubleValue(dr, "FNT_OH"));
                dto.setGroupWeight(getDoubleValue(dr, "GROUP_WGT"));
                dto.setHouseMoveLicNbr(getStringValue(dr, "HOUSE_MOVE_LIC_NBR"));
                dto.setHouseMoverLicNbr(getStringValue(dr, "HOUSE_MOVER_LIC"));
                dto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                dto.setLastUpdUserId(getStringValue(dr, "LAST_UPD_USERID"));
                dto.setLoadCode(getStringValue(dr, "LD_CD"));
                dto.setLoadHeight(getDoubleValue(dr, "LD_HEIGHT"));
                dto.setLoadLength(getDoubleValue(dr, "LD_LENGTH"));
                dto.setLoadMfg(getStringValue(dr, "LD_MFG"));
                // The load id is read back as int, while getNextSeqNo accepts a long; the DTO
                // holds the int form.
                dto.setLoadUID(getIntValue(dr, "LD_UID"));
                dto.setLoadWidth(getDoubleValue(dr, "LD_WIDTH"));
                dto.setOtherLoadType(getStringValue(dr, "OTHER_LD"));
                dto.setRARDeckNotUsed(getDoubleValue(dr, "RAR_DECK_NOTUSED"));
                dto.setRARDeckUsed(getDoubleValue(dr, "RAR_DECK_USED"));
                dto.setRAROverhang(getDoubleValue(dr, "RAR_OH"));
                dto.setSerialNo(getStringValue(dr, "SERIAL_NBR"));
                dto.setTotalAxleSpacing(getDoubleValue(dr, "TOTAL_AXLE_SPACING"));
                // Tire count, width and rating are strings in the DTO, so no numeric conversion
                // happens here.
                dto.setNoOfTires(getStringValue(dr, "NO_OF_TIRES"));
                dto.setTireWidth(getStringValue(dr, "TIRE_WIDTH"));
                dto.setTireRating(getStringValue(dr, "TIRE_RATING"));
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
                dto.AxleUid = getIntValue(dr, "AXLE_UID");
                dto.LoadChartUid = getIntValue(dr, "LOAD_CHART_UID");
                dto.SpecialWgtF = getStringValue(dr, "SPECIAL_WGT_F");
                dto.CarrriersIdentification = getStringValue(dr, "CARRIERS_IDENTIFICATION");
                dto.VceFileNbr = getStringValue(dr, "VCE_FILE_NBR");
                dto.UnitNbrGroup = getStringValue(dr, "UNIT_NBR_GROUP");
                dto.VinGroup = getStringValue(dr, "VIN_GROUP");
                dto.PlateNbrGroup = getStringValue(dr, "PLATE_NBR_GROUP");
                dto.Make = getStringValue(dr, "MAKE");
                dto.ModelNbr = getStringValue(dr, "MODEL_NBR");
                dto.VceAnPermitNbr = getStringValue(dr, "VCE_AN_PERMIT_NBR");

                dto.LdDesc = getStringValue(dr, "LD_DESC");
                // Decimal-valued lengths and widths, matching the decimal parameters written by
                // the insert and update methods.
                dto.VehLength = getDecimalValue(dr, "VEH_LENGTH");
                dto.TrailerWidth = getDecimalValue(dr, "TRAILER_WIDTH");
                dto.TrailerLength = getDecimalValue(dr, "TRAILER_LENGTH");
                dto.LdWeigth = getIntValue(dr, "LD_WEIGHT");
                dto.MfgRating = getIntValue(dr, "MFG_RATING");
                dto.BillLadingNbr = getStringValue(dr, "BILL_LADING_NBR");
                dto.GrossWeightHtaF = getStringValue(dr, "GROSS_WEIGHT_HTA_F");
                dto.RegGrossVehWeight = getIntValue(dr, "REG_GROSS_VEH_WEIGHT");
                dto.OverAllLength = getDecimalValue(dr, "OVER_ALL_LENGTH");
                dto.OverAllWidth = getDecimalValue(dr, "OVER_ALL_WIDTH");
                dto.OverAllHeight = getDecimalValue(dr, "OVER_ALL_HEIGHT");
                dto.DisassembleLoadF = getStringValue(dr, "DISASSEMBLE_LOAD_F");
                dto.ElreriaCarrierF = getStringValue(dr, "ELRERIA_CARRIER_F");
                dto.IrpApportionedCabcardF = getStringValue(dr, "IRP_APPORTIONED_CABCARD_F");
                dto.VceWeightType = getStringValue(dr, "VCE_WEIGHT_TYPE");
                dto.CodeType = getStringValue(dr, "CODE_TYPE");
                dto.BoomF = getStringValue(dr, "BOOM_F");
                dto.CounterWgtF = getStringValue(dr, "CNTR_WGT_F");
                dto.OutTriggerF = getStringValue(dr, "OUTRIGGER_F");
                dto.AuxillaryWinchF = getStringValue(dr, "AUX_WINCH_F");
                dto.BoomScopedF = getStringValue(dr, "BOOM_SCOPED_F");
                // Read with the plain string getter, though it is written through the NoCase
                // parameter variant.
                dto.BoomScoped = getStringValue(dr, "BOOM_SCOPED");
                dto.CraneWgtF = getStringValue(dr, "CRANE_WGT_F");
                dto.CraneWgtLoc = getStringValue(dr, "CRANE_WGT_LOC");
                // Read as a date-time, the same as the last-update timestamp.
                dto.CraneWgtDate = getDateTimeValue(dr, "CRANE_WGT_DATE");
                dto.NbrOfAxlePwrUnit = getIntValue(dr, "NBR_OF_AXLE_PWR_UNT");
            }
            // Null only when the reader argument was null.
            return dto;
        }

        /// <summary>
        ///      insert load dimensiion history table .      
        /// </summary>
        public void insertLoadDimensionHist(ODLoadDimensionHistDto odLoadDimensionHistDto)
        {
            // Adds one history row. The DTO must already carry LD_UID and SEQ_NBR, typically with
            // SEQ_NBR taken from getNextSeqNo for that load.
            logger.debug("Entering in ODLoadDimensionDaoDb2sp.insertLoadDimensionHist()");
            
            DbConnection dbconnection = null;
            DbCommand command = null;
            

            try
            {
                dbconnection = getDatabaseConnection();
                // Binds the 67-placeholder history insert to a fresh connection.
                command = CreateDBCommand(dbconnection, SQL_INSERT_LOAD_DIMENSION_HIST);
                // All 67 parameters are created and attached by addParaForHist, which fills the
                // command passed to it in place.
                addParaForHist(command, odLoadDimensionHistDto);
                // A duplicate LD_UID and SEQ_NBR pair, or any other constraint failure, surfaces
                // as an exception here and is rewrapped below.
                command.ExecuteNonQuery();
                
            }
            catch (Exception e)
            {
                // The whole DTO is logged through StringUtil.InvokeMethods before the DaoException
                // is thrown.
                logger.fatal("Exception in ODLoadDimensionDaoDb2sp.insertLoadDimensionHist()-Data[" + StringUtil.InvokeMethods(odLoadDimensionHistDto) + "]" + e.Message, e);
                throw new DaoException("Exception : ODLoadDimensionDaoDb2sp.insertLoadDimensionHist(): " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dbconnection != null)
                    dbconnection.Close();
            }
            logger.debug("Ending of ODLoadDimensionDaoDb2sp.insertLoadDimensionHist()");


        }


        /// <summary>
        /// Creates and attaches the 67 parameters of the history insert, with slots numbered
        /// explicitly instead of by counter. It is called only by insertLoadDimensionHist in this
        /// class.
        /// </summary>
        private void addParaForHist(DbCommand pstmt, ODLoadDimensionHistDto odLoadDimensionHistDto)
        {
            // 67 slots: the 66 columns of the main table plus SEQ_NBR.
            DbParameter[] dbParameter = CreateDBParameter(pstmt, 67);

            // Slot order follows the column list of SQL_INSERT_LOAD_DIMENSION_HIST, key fields
            // first.
            PopulateDBParameter(dbParameter[0], "LD_UID", odLoadDimensionHistDto.getLoadUID());
            // The sequence number must already be on the DTO; this method does not compute it.
            PopulateDBParameter(dbParameter[1], "SEQ_NBR", odLoadDimensionHistDto.getSeqNo());
            PopulateDBParameter(dbParameter[2], "LD_CD", odLoadDimensionHistDto.getLoadCode());
            PopulateDBParameter(dbParameter[3], "LD_LENGTH", odLoadDimensionHistDto.getLoadLength());
            PopulateDBParameter(dbParameter[4], "LD_WIDTH", odLoadDimensionHistDto.getLoadWidth());
            PopulateDBParameter(dbParameter[5], "LD_HEIGHT", odLoadDimensionHistDto.getLoadHeight());
            PopulateDBParameter(dbParameter[6], "LD_MFG", odLoadDimensionHistDto.getLoadMfg());
            PopulateDBParameter(dbParameter[7], "OTHER_LD", odLoadDimensionHistDto.getOtherLoadType());
            PopulateDBParameter(dbParameter[8], "SERIAL_NBR", odLoadDimensionHistDto.getSerialNo());
            PopulateDBParameter(dbParameter[9], "AXLE_SPACING", odLoadDimensionHistDto.getAxleSpacing());
            PopulateDBParameter(dbParameter[10], "AXLE_WGT", odLoadDimensionHistDto.getAxleWeight());
            PopulateDBParameter(dbParameter[11], "GROUP_WGT", odLoadDimensionHistDto.getGroupWeight());
            PopulateDBParameter(dbParameter[12], "AXLES", odLoadDimensionHistDto.getAxles());
            PopulateDBParameter(dbParameter[13], "TOTAL_AXLE_SPACING", odLoadDimensionHistDto.getTotalAxleSpacing());
            PopulateDBParameter(dbParameter[14], "FNT_DECK_USED", odLoadDimensionHistDto.getFNTDeckUsed());
            PopulateDBParameter(dbParameter[15], "FNT_DECK_NOTUSED", odLoadDimensionHistDto.getFNTDeckNotUsed());
            PopulateDBParameter(dbParameter[16], "RAR_DECK_USED", odLoadDimensionHistDto.getRARDeckUsed());
            PopulateDBParameter(dbParameter[17], "RAR_DECK_NOTUSED", odLoadDimensionHistDto.getRARDeckNotUsed());
            PopulateDBParameter(dbParameter[18], "FNT_OH", odLoadDimensionHistDto.getFNTOverhang());
            PopulateDBParameter(dbParameter[19], "RAR_OH", odLoadDimensionHistDto.getRAROverhang());
            PopulateDBParameter(dbParameter[20], "HOUSE_MOVE_LIC_NBR", odLoadDimensionHistDto.getHouseMoveLicNbr());
            PopulateDBParameter(dbParameter[21], "HOUSE_MOVER_LIC", odLoadDimensionHistDto.getHouseMoverLicNbr());
            PopulateDBParameter(dbParameter[22], "MCS_COMMENT", odLoadDimensionHistDto.getComment());
            PopulateDBParameter(dbParameter[23], "NO_OF_TIRES", odLoadDimensionHistDto.getNoOfTires());
            PopulateDBParameter(dbParameter[24], "TIRE_WIDTH", odLoadDimensionHistDto.getTireWidth());
            PopulateDBParameter(dbParameter[25], "TIRE_RATING", odLoadDimensionHistDto.getTireRating());
            PopulateDBParameter(dbParameter[26], "LAST_UPD_TS", odLoadDimensionHistDto.getLastUpdTs());
            PopulateDBParameter(dbParameter[27], "LAST_UPD_USERID", odLoadDimensionHistDto.getLastUpdUserId());
            // From slot 28 the DTO is read through properties instead of getter methods; the
            // values go into the same parameter array.
            PopulateDBParameter(dbParameter[28], "OFFICE_ID", odLoadDimensionHistDto.OfficeId);
            PopulateDBParameter(dbParameter[29], "AXLE_UID", odLoadDimensionHistDto.AxleUid);
            PopulateDBParameter(dbParameter[30], "LOAD_CHART_UID", odLoadDimensionHistDto.LoadChartUid);
            PopulateDBParameter(dbParameter[31], "SPECIAL_WGT_F", odLoadDimensionHistDto.SpecialWgtF);
            PopulateDBParameter(dbParameter[32], "CARRIERS_IDENTIFICATION", odLoadDimensionHistDto.CarrriersIdentification);
            PopulateDBParameter(dbParameter[33], "VCE_FILE_NBR", odLoadDimensionHistDto.VceFileNbr);
            PopulateDBParameter(dbParameter[34], "UNIT_NBR_GROUP", odLoadDimensionHistDto.UnitNbrGroup);
            PopulateDBParameter(dbParameter[35], "VIN_GROUP", odLoadDimensionHistDto.VinGroup);
            PopulateDBParameter(dbParameter[36], "PLATE_NBR_GROUP", odLoadDimensionHistDto.PlateNbrGroup);
            PopulateDBParameter(dbParameter[37], "MAKE", odLoadDimensionHistDto.Make);
            PopulateDBParameter(dbParameter[38], "MODEL_NBR", odLoadDimensionHistDto.ModelNbr);
            PopulateDBParameter(dbParameter[39], "VCE_AN_PERMIT_NBR", odLoadDimensionHistDto.VceAnPermitNbr);

            PopulateDBParameter(dbParameter[40], "LD_DESC", odLoadDimensionHistDto.LdDesc);
            PopulateDBParameter(dbParameter[41], "VEH_LENGTH", odLoadDimensionHistDto.VehLength);
            PopulateDBParameter(dbParameter[42], "TRAILER_WIDTH", odLoadDimensionHistDto.TrailerWidth);
            PopulateDBParameter(dbParameter[43], "TRAILER_LENGTH", odLoadDimensionHistDto.TrailerLength);
            PopulateDBParameter(dbParameter[44], "LD_WEIGHT", odLoadDimensionHistDto.LdWeigth);
            PopulateDBParameter(dbParameter[45], "MFG_RATING", odLoadDimensionHistDto.MfgRating);
            PopulateDBParameter(dbParameter[46], "BILL_LADING_NBR", odLoadDimensionHistDto.BillLadingNbr);
            PopulateDBParameter(dbParameter[47], "GROSS_WEIGHT_HTA_F", odLoadDimensionHistDto.GrossWeightHtaF);
            PopulateDBParameter(dbParameter[48], "REG_GROSS_VEH_WEIGHT", odLoadDimensionHistDto.RegGrossVehWeight);
            PopulateDBParameter(dbParameter[49], "OVER_ALL_LENGTH", odLoadDimensionHistDto.OverAllLength);
            PopulateDBParameter(dbParameter[50], "OVER_ALL_WIDTH", odLoadDimensionHistDto.OverAllWidth);
            PopulateDBParameter(dbParameter[51], "OVER_ALL_HEIGHT", odLoadDimensionHistDto.OverAllHeight);
            PopulateDBParameter(dbParameter[52], "DISASSEMBLE_LOAD_F", odLoadDimensionHistDto.DisassembleLoadF);
            PopulateDBParameter(dbParameter[53], "ELRERIA_CARRIER_F", odLoadDimensionHistDto.ElreriaCarrierF);
            PopulateDBParameter(dbParameter[54], "IRP_APPORTIONED_CABCARD_F", odLoadDimensionHistDto.IrpApportionedCabcardF);
            PopulateDBParameter(dbParameter[55], "VCE_WEIGHT_TYPE", odLoadDimensionHistDto.VceWeightType);
            PopulateDBParameter(dbParameter[56], "CODE_TYPE", odLoadDimensionHistDto.CodeType);
            PopulateDBParameter(dbParameter[57], "BOOM_F", odLoadDimensionHistDto.BoomF);
            PopulateDBParameter(dbParameter[58], "CNTR_WGT_F", odLoadDimensionHistDto.CounterWgtF);
            PopulateDBParameter(dbParameter[59], "OUTRIGGER_F", odLoadDimensionHistDto.OutTriggerF);
            PopulateDBParameter(dbParameter[60], "AUX_WINCH_F", odLoadDimensionHistDto.AuxillaryWinchF);
            PopulateDBParameter(dbParameter[61], "BOOM_SCOPED_F", odLoadDimensionHistDto.BoomScopedF);
            // BOOM_SCOPED again uses the NoCase variant, matching the main insert and both update
            // paths.
            PopulateDBParameterNoCase(dbParameter[62], "BOOM_SCOPED", odLoadDimensionHistDto.BoomScoped);
            PopulateDBParameter(dbParameter[63], "CRANE_WGT_F", odLoadDimensionHistDto.CraneWgtF);
            PopulateDBParameter(dbParameter[64], "CRANE_WGT_LOC", odLoadDimensionHistDto.CraneWgtLoc);
            PopulateDBParameter(dbParameter[65], "CRANE_WGT_DATE", odLoadDimensionHistDto.CraneWgtDate);
            // Slot 66 is the last index of the 67-element array; every slot from 0 to 66 is filled
            // once.
            PopulateDBParameter(dbParameter[66], "NBR_OF_AXLE_PWR_UNT", odLoadDimensionHistDto.NbrOfAxlePwrUnit);
          
            // Parameters are attached in one call after all slots are filled; the caller then runs
            // the command.
            pstmt.Parameters.AddRange(dbParameter);

        }

        /// <summary>
        ///      update load dimensiion table .      
        /// </summary>
        public void updateLoadDimension(McsPermitOdowLoadDimDto odLoadDimensionDto)
        {
            // Rewrites every column of the main row for the DTO's load id with the DTO's current
            // values.
            logger.debug("Entering in ODLoadDimensionDaoDb2sp.updateLoadDimension()");
            
            DbConnection dbconnection = null;
            DbCommand command = null;
            
            try
            {
                dbconnection = getDatabaseConnection();
                command = CreateDBCommand(dbconnection, SQL_UPDATE_LOAD_DIMENSION);
                // 66 slots: LD_UID for the WHERE clause plus 65 SET columns.
                DbParameter[] dbParameter = CreateDBParameter(command, 66);
                // Slot 0 holds the key; it is only matched in the WHERE clause and never changed
                // by the update.
                PopulateDBParameter(dbParameter[0], "LD_UID", odLoadDimensionDto.getLoadUID());
                PopulateDBParameter(dbParameter[1], "LD_CD", odLoadDimensionDto.getLoadCode());
                PopulateDBParameter(dbParameter[2], "LD_LENGTH", odLoadDimensionDto.getLoadLength());
                PopulateDBParameter(dbParameter[3], "LD_WIDTH", odLoadDimensionDto.getLoadWidth());
                PopulateDBParameter(dbParameter[4], "LD_HEIGHT", odLoadDimensionDto.getLoadHeight());
                PopulateDBParameter(dbParameter[5], "LD_MFG", odLoadDimensionDto.getLoadMfg());
                PopulateDBParameter(dbParameter[6], "OTHER_LD", odLoadDimensionDto.getOtherLoadType());
                PopulateDBParameter(dbParameter[7], "SERIAL_NBR", odLoadDimensionDto.getSerialNo());
                PopulateDBParameter(dbParameter[8], "AXLE_SPACING", odLoadDimensionDto.getAxleSpacing());
                PopulateDBParameter(dbParameter[9], "AXLE_WGT", odLoadDimensionDto.getAxleWeight());
                PopulateDBParameter(dbParameter[10], "GROUP_WGT", odLoadDimensionDto.getGroupWeight());
                PopulateDBParameter(dbParameter[11], "AXLES", odLoadDimensionDto.getAxles());
                PopulateDBParameter(dbParameter[12], "TOTAL_AXLE_SPACING", odLoadDimensionDto.getTotalAxleSpacing());
                PopulateDBParameter(dbParameter[13], "FNT_DECK_USED", odLoadDimensionDto.getFNTDeckUsed());
                PopulateDBParameter(dbParameter[14], "FNT_DECK_NOTUSED", odLoadDimensionDto.getFNTDeckNotUsed());
                PopulateDBParameter(dbParameter[15], "RAR_DECK_USED", odLoadDimensionDto.getRARDeckUsed());
                PopulateDBParameter(dbParameter[16], "RAR_DECK_NOTUSED", odLoadDimensionDto.getRARDeckNotUsed());
                PopulateDBParameter(dbParameter[17], "FNT_OH", odLoadDimensionDto.getFNTOverhang());
                PopulateDBParameter(dbParameter[18], "RAR_OH", odLoadDimensionDto.getRAROverhang());
                PopulateDBParameter(dbParameter[19], "HOUSE_MOVE_LIC_NBR", odLoadDimensionDto.getHouseMoveLicNbr());
                PopulateDBParameter(dbParameter[20], "HOUSE_MOVER_LIC", odLoadDimensionDto.getHouseMoverLicNbr());
                PopulateDBParameter(dbParameter[21], "MCS_COMMENT", odLoadDimensionDto.getComment());
                PopulateDBParameter(dbParameter[22], "NO_OF_TIRES", odLoadDimensionDto.getNoOfTires());
                PopulateDBParameter(dbParameter[23], "TIRE_WIDTH", odLoadDimensionDto.getTireWidth());
                PopulateDBParameter(dbParameter[24], "TIRE_RATING", odLoadDimensionDto.getTireRating());
                // The caller must refresh LastUpdTs and LastUpdUserId; this method writes them
                // exactly as the DTO holds them.
                PopulateDBParameter(dbParameter[25], "LAST_UPD_TS", odLoadDimensionDto.getLastUpdTs());
                PopulateDBParameter(dbParameter[26], "LAST_UPD_USERID", odLoadDimensionDto.getLastUpdUserId());
                // Switch from getter methods to properties at OFFICE_ID, the same boundary as in
                // the other write methods.
                PopulateDBParameter(dbParameter[27], "OFFICE_ID", odLoadDimensionDto.OfficeId);
                PopulateDBParameter(dbParameter[28], "AXLE_UID", odLoadDimensionDto.AxleUid);
                PopulateDBParameter(dbParameter[29], "LOAD_CHART_UID", odLoadDimensionDto.LoadChartUid);
                PopulateDBParameter(dbParameter[30], "SPECIAL_WGT_F", odLoadDimensionDto.SpecialWgtF);
                PopulateDBParameter(dbParameter[31], "CARRIERS_IDENTIFICATION", odLoadDimensionDto.CarrriersIdentification);
                PopulateDBParameter(dbParameter[32], "VCE_FILE_NBR", odLoadDimensionDto.VceFileNbr);
                PopulateDBParameter(dbParameter[33], "UNIT_NBR_GROUP", odLoadDimensionDto.UnitNbrGroup);
                PopulateDBParameter(dbParameter[34], "VIN_GROUP", odLoadDimensionDto.VinGroup);
                PopulateDBParameter(dbParameter[35], "PLATE_NBR_GROUP", odLoadDimensionDto.PlateNbrGroup);
                PopulateDBParameter(dbParameter[36], "MAKE", odLoadDimensionDto.Make);
                PopulateDBParameter(dbParameter[37], "MODEL_NBR", odLoadDimensionDto.ModelNbr);
                PopulateDBParameter(dbParameter[38], "VCE_AN_PERMIT_NBR", odLoadDimensionDto.VceAnPermitNbr);
                PopulateDBParameter(dbParameter[39], "LD_DESC", odLoadDimensionDto.LdDesc);
                PopulateDBParameter(dbParameter[40], "VEH_LENGTH", odLoadDimensionDto.VehLength);
                PopulateDBParameter(dbParameter[41], "TRAILER_WIDTH", odLoadDimensionDto.TrailerWidth);
                PopulateDBParameter(dbParameter[42], "TRAILER_LENGTH", odLoadDimensionDto.TrailerLength);
                PopulateDBParameter(dbParameter[43], "LD_WEIGHT", odLoadDimensionDto.LdWeigth);
                PopulateDBParameter(dbParameter[44], "MFG_RATING", odLoadDimensionDto.MfgRating);
                PopulateDBParameter(dbParameter[45], "BILL_LADING_NBR", odLoadDimensionDto.BillLadingNbr);
                PopulateDBParameter(dbParameter[46], "GROSS_WEIGHT_HTA_F", odLoadDimensionDto.GrossWeightHtaF);
                PopulateDBParameter(dbParameter[47], "REG_GROSS_VEH_WEIGHT", odLoadDimensionDto.RegGrossVehWeight);
                PopulateDBParameter(dbParameter[48], "OVER_ALL_LENGTH", odLoadDimensionDto.OverAllLength);
                PopulateDBParameter(dbParameter[49], "OVER_ALL_WIDTH", odLoadDimensionDto.OverAllWidth);
                PopulateDBParameter(dbParameter[50], "OVER_ALL_HEIGHT", odLoadDimensionDto.OverAllHeight);
                PopulateDBParameter(dbParameter[51], "DISASSEMBLE_LOAD_F", odLoadDimensionDto.DisassembleLoadF);
                PopulateDBParameter(dbParameter[52], "ELRERIA_CARRIER_F", odLoadDimensionDto.ElreriaCarrierF);
                PopulateDBParameter(dbParameter[53], "IRP_APPORTIONED_CABCARD_F", odLoadDimensionDto.IrpApportionedCabcardF);
                PopulateDBParameter(dbParameter[54], "VCE_WEIGHT_TYPE", odLoadDimensionDto.VceWeightType);
                PopulateDBParameter(dbParameter[55], "CODE_TYPE", odLoadDimensionDto.CodeType);
                PopulateDBParameter(dbParameter[56], "BOOM_F", odLoadDimensionDto.BoomF);
                PopulateDBParameter(dbParameter[57], "CNTR_WGT_F", odLoadDimensionDto.CounterWgtF);
                PopulateDBParameter(dbParameter[58], "OUTRIGGER_F", odLoadDimensionDto.OutTriggerF);
                PopulateDBParameter(dbParameter[59], "AUX_WINCH_F", odLoadDimensionDto.AuxillaryWinchF);
                PopulateDBParameter(dbParameter[60], "BOOM_SCOPED_F", odLoadDimensionDto.BoomScopedF);
                // NoCase variant for BOOM_SCOPED, as in every write path here.
                PopulateDBParameterNoCase(dbParameter[61], "BOOM_SCOPED", odLoadDimensionDto.BoomScoped);
                PopulateDBParameter(dbParameter[62], "CRANE_WGT_F", odLoadDimensionDto.CraneWgtF);
                PopulateDBParameter(dbParameter[63], "CRANE_WGT_LOC", odLoadDimensionDto.CraneWgtLoc);
                PopulateDBParameter(dbParameter[64], "CRANE_WGT_DATE", odLoadDimensionDto.CraneWgtDate);
                PopulateDBParameter(dbParameter[65], "NBR_OF_AXLE_PWR_UNT", odLoadDimensionDto.NbrOfAxlePwrUnit);
                // All 66 slots from 0 to 65 are filled before they are attached.
                command.Parameters.AddRange(dbParameter);

            
                // Zero affected rows, when no row has this LD_UID, is not reported.
                command.ExecuteNonQuery();

               

            }
            catch (Exception e)
            {
                // The DTO contents go into the fatal log; the error reaches callers as
                // DaoException.
                logger.fatal("Exception in ODLoadDimensionDaoDb2sp.updateLoadDimension()-Data[" + StringUtil.InvokeMethods(odLoadDimensionDto) + "]" + e.Message, e);
                throw new DaoException("Exception : ODLoadDimensionDaoDb2sp.updateLoadDimension(): " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dbconnection != null)
                    dbconnection.Close();
            }
            logger.debug("Ending of ODLoadDimensionDaoDb2sp.updateLoadDimension()");
        }

        /// <summary>
        ///      delete Load Dimension In Database   
        /// </summary>
        public void deleteOdowLoadDimension(int loadUId)
        {
            // Deletes the main row for one load id; history rows must be deleted separately per
            // sequence number.
            logger.debug("Entering in ODLoadDimensionDaoDb2sp.deleteOdowLoadDimension()");
                        
            DbConnection dbconnection = null;
            DbCommand command = null;
            // Used only to log the argument if the delete fails.
            System.Collections.Generic.Dictionary<string, object> paraDic = new System.Collections.Generic.Dictionary<string, object> {
                {"loadUId" , loadUId}
            };
            try
            {
                dbconnection = getDatabaseConnection();
                // The SQL text begins with a space, which the database ignores.
                command = CreateDBCommand(dbconnection, SQL_DELETE_LOADDIMENSION);
                DbParameter[] dbParameter = CreateDBParameter(command, 1);
                PopulateDBParameter(dbParameter[0], "LD_UID", loadUId);
                command.Parameters.AddRange(dbParameter);
                // Deleting an id that does not exist is not an error here; the row count is not
                // checked.
                command.ExecuteNonQuery();
                
            }
            catch (Exception e)
            {

                // The fatal log line here carries only the message, without the exception object.
                logger.fatal("Exception in ODLoadDimensionDaoDb2sp.deleteOdowLoadDimension()-Data[" + StringUtil.GiveStringOfParas(paraDic) + "] :" + e.Message);
                throw new DaoException("Exception : ODLoadDimensionDaoDb2sp.deleteOdowLoadDimension(): " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dbconnection != null)
                    dbconnection.Close();
            }
            logger.debug("Ending of ODLoadDimensionDaoDb2sp.deleteOdowLoadDimension()");


        }

        /// <summary>
        ///      delete Load Dimension History In Database   
        /// </summary>
        public void deleteOdowLoadDimensionHist(int loadUId, int seqno)
        {
            // Deletes one history row selected by both key parts; the main row for the load is
            // left untouched.
            logger.debug("Entering in ODLoadDimensionDaoDb2sp.deleteOdowLoadDimensionHist()");
            
            DbConnection dbconnection = null;
            DbCommand command = null;

            // Both arguments are kept by name for the failure log.
            System.Collections.Generic.Dictionary<string, object> paraDic = new System.Collections.Generic.Dictionary<string, object> {
                {"loadUId" , loadUId} ,
                {"seqno" , seqno}
            };
            

            try
            {
                dbconnection = getDatabaseConnection();
                command = CreateDBCommand(dbconnection, SQL_DELETE_LOADDIMENSION_HIST);
                // Two slots, for @LD_UID and @SEQ_NBR.
                DbParameter[] dbParameter = CreateDBParameter(command, 2);
                PopulateDBParameter(dbParameter[0], "LD_UID", loadUId);
                PopulateDBParameter(dbParameter[1], "SEQ_NBR", seqno);
                command.Parameters.AddRange(dbParameter);
                // A missing pair deletes nothing and raises no error.
                command.ExecuteNonQuery();
                
            }
            catch (Exception e)
            {

                // The exception message and both arguments are logged, then rethrown as
                // DaoException.
                logger.fatal("Exception in ODLoadDimensionDaoDb2sp.deleteOdowLoadDimensionHist()-Data[" + StringUtil.GiveStringOfParas(paraDic) + "] :" + e.Message);
                throw new DaoException("Exception : ODLoadDimensionDaoDb2sp.deleteOdowLoadDimensionHist(): " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dbconnection != null)
                    dbconnection.Close();
            }
            logger.debug("Ending of ODLoadDimensionDaoDb2sp.deleteOdowLoadDimensionHist()");


        }

        /// <summary>
        ///      update load dimensiion history table    
        /// </summary>
        public void updateLoadDimensionHist(ODLoadDimensionHistDto odLoadDimensionHistDto)
        {
            // Rewrites one history row in place, selected by the DTO's LD_UID and SEQ_NBR, which
            // themselves stay unchanged.
            logger.debug("Entering in ODLoadDimensionDaoDb2sp.updateLoadDimensionHist()");
                        
            DbConnection dbconnection = null;
            DbCommand command = null;
            
            try
            {
                dbconnection = getDatabaseConnection();
                command = CreateDBCommand(dbconnection, SQL_UPDATE_LOAD_DIMENSION_HIST);
                // 67 slots: the two keys plus 65 SET columns.
                DbParameter[] dbParameter = CreateDBParameter(command, 67);

                // LD_UID goes in slot 0 and SEQ_NBR in slot 27; both appear only in the WHERE
                // clause of the statement.
                PopulateDBParameter(dbParameter[0], "LD_UID", odLoadDimensionHistDto.getLoadUID());
                PopulateDBParameter(dbParameter[1], "LD_CD", odLoadDimensionHistDto.getLoadCode());
                PopulateDBParameter(dbParameter[2], "LD_LENGTH", odLoadDimensionHistDto.getLoadLength());
                PopulateDBParameter(dbParameter[3], "LD_WIDTH", odLoadDimensionHistDto.getLoadWidth());
                PopulateDBParameter(dbParameter[4], "LD_HEIGHT", odLoadDimensionHistDto.getLoadHeight());
                PopulateDBParameter(dbParameter[5], "LD_MFG", odLoadDimensionHistDto.getLoadMfg());
                PopulateDBParameter(dbParameter[6], "OTHER_LD", odLoadDimensionHistDto.getOtherLoadType());
                PopulateDBParameter(dbParameter[7], "SERIAL_NBR", odLoadDimensionHistDto.getSerialNo());
                PopulateDBParameter(dbParameter[8], "AXLE_SPACING", odLoadDimensionHistDto.getAxleSpacing());
                PopulateDBParameter(dbParameter[9], "AXLE_WGT", odLoadDimensionHistDto.getAxleWeight());
                PopulateDBParameter(dbParameter[10], "GROUP_WGT", odLoadDimensionHistDto.getGroupWeight());
                PopulateDBParameter(dbParameter[11], "AXLES", odLoadDimensionHistDto.getAxles());
                PopulateDBParameter(dbParameter[12], "TOTAL_AXLE_SPACING", odLoadDimensionHistDto.getTotalAxleSpacing());
                PopulateDBParameter(dbParameter[13], "FNT_DECK_USED", odLoadDimensionHistDto.getFNTDeckUsed());
                PopulateDBParameter(dbParameter[14], "FNT_DECK_NOTUSED", odLoadDimensionHistDto.getFNTDeckNotUsed());
                PopulateDBParameter(dbParameter[15], "RAR_DECK_USED", odLoadDimensionHistDto.getRARDeckUsed());
                PopulateDBParameter(dbParameter[16], "RAR_DECK_NOTUSED", odLoadDimensionHistDto.getRARDeckNotUsed());
                PopulateDBParameter(dbParameter[17], "FNT_OH", odLoadDimensionHistDto.getFNTOverhang());
                PopulateDBParameter(dbParameter[18], "RAR_OH", odLoadDimensionHistDto.getRAROverhang());
                PopulateDBParameter(dbParameter[19], "HOUSE_MOVE_LIC_NBR", odLoadDimensionHistDto.getHouseMoveLicNbr());
                PopulateDBParameter(dbParameter[20], "HOUSE_MOVER_LIC", odLoadDimensionHistDto.getHouseMoverLicNbr());
                PopulateDBParameter(dbParameter[21], "MCS_COMMENT", odLoadDimensionHistDto.getComment());
                // The order of timestamp, user id and tire fields differs from the main update
                // because it follows this statement's SET list; slot position has no effect on
                // which placeholder a named parameter fills.
                PopulateDBParameter(dbParameter[22], "LAST_UPD_TS", odLoadDimensionHistDto.getLastUpdTs());
                PopulateDBParameter(dbParameter[23], "LAST_UPD_USERID", odLoadDimensionHistDto.getLastUpdUserId());
                PopulateDBParameter(dbParameter[24], "NO_OF_TIRES", odLoadDimensionHistDto.getNoOfTires());
                PopulateDBParameter(dbParameter[25], "TIRE_RATING", odLoadDimensionHistDto.getTireRating());
                PopulateDBParameter(dbParameter[26], "TIRE_WIDTH", odLoadDimensionHistDto.getTireWidth());
                // SEQ_NBR is the second key; together with LD_UID it must name an existing history
                // row or nothing is updated.
                PopulateDBParameter(dbParameter[27], "SEQ_NBR", odLoadDimensionHistDto.getSeqNo());
                PopulateDBParameter(dbParameter[28], "OFFICE_ID", odLoadDimensionHistDto.OfficeId);
                PopulateDBParameter(dbParameter[29], "AXLE_UID", odLoadDimensionHistDto.AxleUid);
                PopulateDBParameter(dbParameter[30], "LOAD_CHART_UID", odLoadDimensionHistDto.LoadChartUid);
                PopulateDBParameter(dbParameter[31], "SPECIAL_WGT_F", odLoadDimensionHistDto.SpecialWgtF);
                PopulateDBParameter(dbParameter[32], "CARRIERS_IDENTIFICATION", odLoadDimensionHistDto.CarrriersIdentification);
                PopulateDBParameter(dbParameter[33], "VCE_FILE_NBR", odLoadDimensionHistDto.VceFileNbr);
                PopulateDBParameter(dbParameter[34], "UNIT_NBR_GROUP", odLoadDimensionHistDto.UnitNbrGroup);
                PopulateDBParameter(dbParameter[35], "VIN_GROUP", odLoadDimensionHistDto.VinGroup);
                PopulateDBParameter(dbParameter[36], "PLATE_NBR_GROUP", odLoadDimensionHistDto.PlateNbrGroup);
                PopulateDBParameter(dbParameter[37], "MAKE", odLoadDimensionHistDto.Make);
                PopulateDBParameter(dbParameter[38], "MODEL_NBR", odLoadDimensionHistDto.ModelNbr);
                PopulateDBParameter(dbParameter[39], "VCE_AN_PERMIT_NBR", odLoadDimensionHistDto.VceAnPermitNbr);

                // LD_DESC takes the last slot, 66, while VEH_LENGTH through NBR_OF_AXLE_PWR_UNT
                // take 40 to 65, so each of the 67 slots is still filled once.
                PopulateDBParameter(dbParameter[66], "LD_DESC", odLoadDimensionHistDto.LdDesc);
                PopulateDBParameter(dbParameter[40], "VEH_LENGTH", odLoadDimensionHistDto.VehLength);
                PopulateDBParameter(dbParameter[41], "TRAILER_WIDTH", odLoadDimensionHistDto.TrailerWidth);
                PopulateDBParameter(dbParameter[42], "TRAILER_LENGTH", odLoadDimensionHistDto.TrailerLength);
                PopulateDBParameter(dbParameter[43], "LD_WEIGHT", odLoadDimensionHistDto.LdWeigth);
                PopulateDBParameter(dbParameter[44], "MFG_RATING", odLoadDimensionHistDto.MfgRating);
                PopulateDBParameter(dbParameter[45], "BILL_LADING_NBR", odLoadDimensionHistDto.BillLadingNbr);
                PopulateDBParameter(dbParameter[46], "GROSS_WEIGHT_HTA_F", odLoadDimensionHistDto.GrossWeightHtaF);
                PopulateDBParameter(dbParameter[47], "REG_GROSS_VEH_WEIGHT", odLoadDimensionHistDto.RegGrossVehWeight);
                PopulateDBParameter(dbParameter[48], "OVER_ALL_LENGTH", odLoadDimensionHistDto.OverAllLength);
                PopulateDBParameter(dbParameter[49], "OVER_ALL_WIDTH", odLoadDimensionHistDto.OverAllWidth);
                PopulateDBParameter(dbParameter[50], "OVER_ALL_HEIGHT", odLoadDimensionHistDto.OverAllHeight);
                PopulateDBParameter(dbParameter[51], "DISASSEMBLE_LOAD_F", odLoadDimensionHistDto.DisassembleLoadF);
                PopulateDBParameter(dbParameter[52], "ELRERIA_CARRIER_F", odLoadDimensionHistDto.ElreriaCarrierF);
                PopulateDBParameter(dbParameter[53], "IRP_APPORTIONED_CABCARD_F", odLoadDimensionHistDto.IrpApportionedCabcardF);
                PopulateDBParameter(dbParameter[54], "VCE_WEIGHT_TYPE", odLoadDimensionHistDto.VceWeightType);
                PopulateDBParameter(dbParameter[55], "CODE_TYPE", odLoadDimensionHistDto.CodeType);
                PopulateDBParameter(dbParameter[56], "BOOM_F", odLoadDimensionHistDto.BoomF);
                PopulateDBParameter(dbParameter[57], "CNTR_WGT_F", odLoadDimensionHistDto.CounterWgtF);
                PopulateDBParameter(dbParameter[58], "OUTRIGGER_F", odLoadDimensionHistDto.OutTriggerF);
                PopulateDBParameter(dbParameter[59], "AUX_WINCH_F", odLoadDimensionHistDto.AuxillaryWinchF);
                PopulateDBParameter(dbParameter[60], "BOOM_SCOPED_F", odLoadDimensionHistDto.BoomScopedF);
                // NoCase variant for BOOM_SCOPED, matching the history insert.
                PopulateDBParameterNoCase(dbParameter[61], "BOOM_SCOPED", odLoadDimensionHistDto.BoomScoped);
                PopulateDBParameter(dbParameter[62], "CRANE_WGT_F", odLoadDimensionHistDto.CraneWgtF);
                PopulateDBParameter(dbParameter[63], "CRANE_WGT_LOC", odLoadDimensionHistDto.CraneWgtLoc);
                PopulateDBParameter(dbParameter[64], "CRANE_WGT_DATE", odLoadDimensionHistDto.CraneWgtDate);
                PopulateDBParameter(dbParameter[65], "NBR_OF_AXLE_PWR_UNT", odLoadDimensionHistDto.NbrOfAxlePwrUnit);
                // Attached only once all 67 slots are populated.
                command.Parameters.AddRange(dbParameter);
                // The number of rows updated is not checked.
                command.ExecuteNonQuery();
                
            }
            catch (Exception e)
            {
                // Logs the full DTO via StringUtil.InvokeMethods before rethrowing as
                // DaoException.
                logger.fatal("Exception in ODLoadDimensionDaoDb2sp.updateLoadDimensionHist()-Data[" + StringUtil.InvokeMethods(odLoadDimensionHistDto) + "]" + e.Message, e);
                throw new DaoException("Exception : ODLoadDimensionDaoDb2sp.updateLoadDimensionHist(): " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dbconnection != null)
                    dbconnection.Close();
            }
            logger.debug("Ending of ODLoadDimensionDaoDb2sp.updateLoadDimensionHist()");


        }

        /// <summary>
        ///       fetch Load Dimension History detail from Database.
        /// </summary>
        public ODLoadDimensionHistDto fetchLoadDimensionHistRecord(int LoadUId, int seqno)
        {
            // Returns one history row for a load and sequence number, or null when the pair does
            // not exist.
            logger.debug("Entering in ODLoadDimensionDaoDb2sp.fetchLoadDimensionHistRecord()");
                        
            DbConnection dbconnection = null;
            DbCommand command = null;
            DbDataReader resultSet = null;
            ODLoadDimensionHistDto odLoadDimensionHistDto = null;

            System.Collections.Generic.Dictionary<string, object> paraDic = new System.Collections.Generic.Dictionary<string, object> {
                {"LoadUId" , LoadUId} ,
                {"seqno" , seqno}
            };
            try
            {
                dbconnection = getDatabaseConnection();
                command = CreateDBCommand(dbconnection, SQL_FETCH_HIST_DATA);
                // Two parameters, bound by name to @LD_UID and @SEQ_NBR.
                DbParameter[] dbParameter = CreateDBParameter(command, 2);
                PopulateDBParameter(dbParameter[0], "LD_UID", LoadUId);
                PopulateDBParameter(dbParameter[1], "SEQ_NBR", seqno);
                command.Parameters.AddRange(dbParameter);
                resultSet = command.ExecuteReader();
                // The key pair identifies at most one row, so only the first is read.
                if (resultSet.Read())
                {
                    // Uses the history mapper, which also reads SEQ_NBR into the DTO.
                    odLoadDimensionHistDto = rsToDtoHist(resultSet);
                }

               
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODLoadDimensionDaoDb2sp.fetchLoadDimensionHistRecord()-Data[" + StringUtil.GiveStringOfParas(paraDic) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODLoadDimensionDaoDb2sp.fetchLoadDimensionHistRecord(): " + e.Message, e);
            }
            finally
            {
                // Reader closed after command and connection, once the row has already been
                // mapped.
                if (command != null)
                    command.Dispose();
                if (dbconnection != null)
                    dbconnection.Close();
                if (resultSet != null)
                    resultSet.Close();
            }
            logger.debug("Ending of ODLoadDimensionDaoDb2sp.fetchLoadDimensionHistRecord()");
            // Null means no such history entry; errors are thrown, not returned as null.
            return odLoadDimensionHistDto;
        }




       /// <summary>
        ///       fetch Load Dimension detail from Database for permit inquiry screens.
       /// </summary>
        public McsPermitOdowLoadDimDto FetchLoadDimensionRecordForPermitInq(int accountNo, int supno, int seqNo, string permitCd, int permitYr)
        {
            // Looks up the load dimension attached to one permit by joining through the permit
            // table on LD_UID and matching all five permit key values.
            logger.debug("Entering in ODLoadDimensionDaoDb2sp.FetchLoadDimensionRecordForPermitInq()");
                        
            DbConnection dbconnection = null;
            DbCommand command = null;
            DbDataReader resultSet = null;
            McsPermitOdowLoadDimDto mcsPermitOdowLoadDimDto = null;

            // All five arguments are kept by name so the failure log shows the full permit key.
            System.Collections.Generic.Dictionary<string, object> paraDic = new System.Collections.Generic.Dictionary<string, object> {
                {"AccountNo" , accountNo},
                {"SupNo", supno},
                {"seqNo",seqNo},
                {"permitCd",permitCd},
                {"permitYr",permitYr}
            };
            try
            {
                dbconnection = getDatabaseConnection();
                // SELECT * over the join returns columns from both tables; rsToDto reads only load
                // dimension column names from it.
                command = CreateDBCommand(dbconnection, SQL_FETCH_LOAD_DIM_FOR_PERMIT_INQ);
                DbParameter[] dbParameter = CreateDBParameter(command, 5);
                // Slots are filled in account, sup, code, year, sequence order; that differs from
                // the method's argument order but the names tie each value to its placeholder.
                PopulateDBParameter(dbParameter[0], "ACCOUNT_NBR", accountNo);
                PopulateDBParameter(dbParameter[1], "SUP_NBR", supno );
                // The permit code is the only string key; the others are ints.
                PopulateDBParameter(dbParameter[2], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameter[3], "PERMIT_CCYY", permitYr);
                PopulateDBParameter(dbParameter[4], "SEQ_NBR", seqNo);
                command.Parameters.AddRange(dbParameter);
                resultSet = command.ExecuteReader();
                // Only the first matching row is mapped; if the join yields several, the rest are
                // ignored.
                if (resultSet.Read())
                {
                    // The same mapper as fetchLoadDimensionRecord, so the caller gets the
                    // main-table DTO without SEQ_NBR.
                    mcsPermitOdowLoadDimDto = rsToDto(resultSet);                   
                }

              
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODLoadDimensionDaoDb2sp.FetchLoadDimensionRecordForPermitInq()-Data[" + StringUtil.GiveStringOfParas(paraDic) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : ODLoadDimensionDaoDb2sp.FetchLoadDimensionRecordForPermitInq(): " + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (dbconnection != null)
                    dbconnection.Close();
                // Closed last, as in the other read methods.
                if (resultSet != null)
                    resultSet.Close();
            }
            logger.debug("Ending of ODLoadDimensionDaoDb2sp.FetchLoadDimensionRecordForPermitInq()");
            // Null means no load dimension is linked to that permit key.
            return mcsPermitOdowLoadDimDto;
        }



        /// <summary>
        /// Returns true when at least one main row has the given load code; the rows themselves are
        /// not read.
        /// </summary>
        public bool CheckIntoPermitLoadDimension(string loadCode)
        {
            logger.debug("Entering ODLoadDimensionDaoDb2sp.CheckIntoPermitLoadDimension()");            
            DbConnection dbconnection = null;
            DbCommand command = null;
            // Stays false on an empty result; a database failure throws instead of returning
            // false.
            bool isAvailable = false;
            DbDataReader resultSet = null;
            

            try
            {
                dbconnection = getDatabaseConnection();
                command = CreateDBCommand(dbconnection, CHECK_INTO_OD_LOAD_DIM);
                DbParameter[] dbParameter = CreateDBParameter(command, 1);

                // The load code is compared as given; any case or padding rules come from the
                // database collation.
                PopulateDBParameter(dbParameter[0], "LD_CD", loadCode);
                command.Parameters.AddRange(dbParameter);
                
                resultSet = command.ExecuteReader();
                // A single successful Read is enough; duplicate codes still yield true.
                if (resultSet.Read())
                {
                    isAvailable = true;
                }                

                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODLoadDimensionDaoDb2sp.CheckIntoPermitLoadDimension()" + e.Message, e);
                throw new DaoException("Exception : ODLoadDimensionDaoDb2sp.CheckIntoPermitLoadDimension(): " + e.Message, e);
            }
            finally
            {
                // Here the reader is closed first, then command, then connection.
                if (resultSet != null)
                    resultSet.Close();
                if (command != null)
                    command.Dispose();
                if (dbconnection != null)
                    dbconnection.Close();
            }
            logger.debug("Exiting ODLoadDimensionDaoDb2sp.CheckIntoPermitLoadDimension()");
            // True only when the query matched a row; callers cannot tell how many rows matched.
            return isAvailable;
        }

     

    }
}
