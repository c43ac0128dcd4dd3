/*
 * Reads and writes coo.MCS_PERMIT_LOAD_CHART_VAL rows through SQL held in constants, and reads
 * auto-selected rows of coo.MCS_PERMIT_LOAD_CHART. Each public method opens its own connection
 * through the base-class helpers, binds its parameters, runs one command and closes the connection
 * in a finally block, so no connection or transaction spans two calls. Private rsTo* mappers turn
 * reader rows into McsPermitLoadChartValDto or PermitLoadChartValDtoVo objects, and two of them
 * choose _F or _E lookup columns from a language preference. getLoadChartUid gets new
 * LOAD_CHART_UID values from a stored procedure, and that key together with LOAD_ID identifies
 * each value row.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using GenUtil.Dto.OO.Vo;
using PermitGenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements McsPermitLoadChartValDao on top of BasicDaoSql, whose helpers supply connections,
    /// commands, parameters and typed column readers. The members declared here hold no
    /// per-instance state, only static SQL text and a static logger.
    /// </summary>
    public class McsPermitLoadChartValDaoSql : BasicDaoSql, McsPermitLoadChartValDao
    {
        /// <summary>
        /// Name of the stored procedure that getLoadChartUid runs with CommandType.StoredProcedure
        /// and no parameters; its scalar result becomes the returned LOAD_CHART_UID.
        /// </summary>
        private const string QURERY_LOAD_CHART_UID = "coo.PERMIT_LOAD_CHART_UID_SEQUENCE";

        //read only
        private const string QUERY_GET_PERMITLOADCHARVALDTOVO = @"SELECT lcv.*,
                                                                         LOAD_CATEGORY_E,
                                                                         LOAD_CATEGORY_F,
                                                                         LOAD_TYPE_E,
                                                                         LOAD_SUB_CATEGORY_E,
                                                                         LOAD_SUB_CATEGORY_F,
                                                                         LOAD_TYPE_F,
                                                                         EQUIP_TYPE_E,
                                                                         EQUIP_TYPE_F,
                                                                         ALLW_AUTO_ISSUANCE
                                                                  FROM   coo.[MCS_PERMIT_LOAD_CHART_VAL] lcv
                                                                         LEFT JOIN coo.[MCS_PERMIT_LOAD_CHART] lc
                                                                                ON lcv.LOAD_ID = lc.LOAD_ID
                                                                                   AND ( lc.BASE_JUR = @BASE_JUR
                                                                                         AND lc.PERMIT_CD = @PERMIT_CD
                                                                                         AND lc.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR )
                                                                  WHERE  LOAD_CHART_UID = @LOAD_CHART_UID ORDER BY AXLE_UID
                                                                  ;";
        /// <summary>
        /// Uses the same join and permit filter as the query above, but also selects the three
        /// *_FILLABLE_F columns and leaves out ALLW_AUTO_ISSUANCE. It has no ORDER BY, so the row
        /// order is whatever the database returns. GetPermitLoadChartDtos runs this query.
        /// </summary>
        private const string QUERY_GET_PERMITLOADCHARTDTO = @"SELECT  lcv.*,
 LOAD_CATEGORY_E,LOAD_CATEGORY_F,LOAD_TYPE_E,LOAD_TYPE_F,LOAD_SUB_CATEGORY_E,LOAD_SUB_CATEGORY_F,HEIGHT_FILLABLE_F,WIDTH_FILLABLE_F,LENGTH_FILLABLE_F,
 EQUIP_TYPE_E,EQUIP_TYPE_F
 FROM coo.[MCS_PERMIT_LOAD_CHART_VAL] lcv left join
  coo.[MCS_PERMIT_LOAD_CHART]   lc 
   on lcv.LOAD_ID=lc.LOAD_ID
   and (lc.BASE_JUR=@BASE_JUR and lc.PERMIT_CD=@PERMIT_CD and lc.PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR)
  where LOAD_CHART_UID=@LOAD_CHART_UID;";

        /// <summary>
        /// Reads chart rows directly from MCS_PERMIT_LOAD_CHART rather than the value table,
        /// keeping only rows flagged ALLW_AUTO_SELECTED = 'Y' for one permit identified by
        /// BASE_JUR, PERMIT_CD and PERMIT_SEQ_NBR. No LOAD_CHART_UID is involved, and SELECT *
        /// means the columns the mapper sees are whatever that table defines.
        /// </summary>
        private const string QUERY_GET_PERMITLOADCHARVALAutoSelectedDTOVO = @"SELECT *
                                                                  FROM   coo.[MCS_PERMIT_LOAD_CHART] lc
                                                                                where lc.ALLW_AUTO_SELECTED='Y' AND
                                                                                    lc.BASE_JUR = @BASE_JUR
                                                                                         AND lc.PERMIT_CD = @PERMIT_CD
                                                                                         AND lc.PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR                                                                   
                                                                  ;";



        /// <summary>
        /// Static logger shared by all instances. Every public method below logs its entry at debug
        /// level, logs its exit only when no exception occurred, and logs failures at fatal level
        /// before rethrowing.
        /// </summary>
        static AppLogger logger = new AppLogger(typeof(McsPermitLoadChartValDaoSql));

        /// <summary>
        /// The column list and the values list have 35 entries each, paired by the @ names. Adding
        /// a column means editing both lists here and the parameter block in
        /// insertMcsPermitLoadChartValDto, including the count passed to CreateDBParameter.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_LOAD_CHART_VAL =
            @"Insert into coo.MCS_PERMIT_LOAD_CHART_VAL
            (ALLWD_HEIGHT,
             ALLWD_LENGTH,
             ALLWD_WIDTH_MULTI_LANE,
             ALLWD_WIDTH_TWO_LANE,
             HEIGHT_HTA_ONLY,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LENGTH_HTA_ONLY,
             LOAD_CHART_UID,
             LOAD_ID,
             OFFICE_ID,
             OTHER_LD_CAT,
             WEIGHT_HTA_ONLY,
             WEIGHT_SPC_ONLY,
             WEIGHT_STD_ONLY,
             WEIGHT_ENH_ONLY,
             WIDTH_HTA_ONLY,
MAKE,MODEL_NBR,SERIAL_NBR,UNIT_NBR,VIN,NBR_OF_AXLE,REAR_OVERHANG,
LOAD_TYPE,LOAD_TYPE_QUANTITY,VEHICLE_TYPE,AXLE_UID,VCE_FILE_NBR,VCE_WEIGHT_TYPE,AUTHORIZING_LOAD_DESC_E,AUTHORIZING_LOAD_DESC_F,NBR_OF_AXLE_PWR_UNT,NBR_OF_AXLE_BOOM_DLY,CMV_F)
            values
            (@ALLWD_HEIGHT,
             @ALLWD_LENGTH,
             @ALLWD_WIDTH_MULTI_LANE,
             @ALLWD_WIDTH_TWO_LANE,
             @HEIGHT_HTA_ONLY,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LENGTH_HTA_ONLY,
             @LOAD_CHART_UID,
             @LOAD_ID,
             @OFFICE_ID,
             @OTHER_LD_CAT,
             @WEIGHT_HTA_ONLY,
             @WEIGHT_SPC_ONLY,
             @WEIGHT_STD_ONLY,
             @WEIGHT_ENH_ONLY,
             @WIDTH_HTA_ONLY,
@MAKE,@MODEL_NBR,@SERIAL_NBR,@UNIT_NBR,@VIN,@NBR_OF_AXLE,@REAR_OVERHANG,@LOAD_TYPE,@LOAD_TYPE_QUANTITY,@VEHICLE_TYPE,
@AXLE_UID,@VCE_FILE_NBR,@VCE_WEIGHT_TYPE,@AUTHORIZING_LOAD_DESC_E,@AUTHORIZING_LOAD_DESC_F,@NBR_OF_AXLE_PWR_UNT,@NBR_OF_AXLE_BOOM_DLY,@CMV_F)";

        /// <summary>
        /// Selects a value row by its composite key of LOAD_CHART_UID and LOAD_ID;
        /// getMcsPermitLoadChartValDto uses only the first row returned.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_LOAD_CHART_VAL =
            @"Select * from coo.MCS_PERMIT_LOAD_CHART_VAL
            where LOAD_CHART_UID = @LOAD_CHART_UID
              and LOAD_ID = @LOAD_ID";

        /// <summary>
        /// Overwrites 33 data columns of the row identified by LOAD_CHART_UID and LOAD_ID, for 35
        /// parameters in all. The two key columns appear only in the WHERE clause, so an update
        /// never moves a row to another key. A key that matches no row changes nothing and raises
        /// no error.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_LOAD_CHART_VAL =
            @"Update coo.MCS_PERMIT_LOAD_CHART_VAL
            set ALLWD_HEIGHT = @ALLWD_HEIGHT,ALLWD_LENGTH = @ALLWD_LENGTH,ALLWD_WIDTH_MULTI_LANE = @ALLWD_WIDTH_MULTI_LANE,ALLWD_WIDTH_TWO_LANE = @ALLWD_WIDTH_TWO_LANE,
                HEIGHT_HTA_ONLY = @HEIGHT_HTA_ONLY,LAST_UPD_TS = @LAST_UPD_TS,LAST_UPD_USERID = @LAST_UPD_USERID,LENGTH_HTA_ONLY = @LENGTH_HTA_ONLY,OFFICE_ID = @OFFICE_ID,
                OTHER_LD_CAT = @OTHER_LD_CAT,WEIGHT_HTA_ONLY = @WEIGHT_HTA_ONLY,WEIGHT_SPC_ONLY = @WEIGHT_SPC_ONLY,WEIGHT_STD_ONLY = @WEIGHT_STD_ONLY,WEIGHT_ENH_ONLY = @WEIGHT_ENH_ONLY,WIDTH_HTA_ONLY = @WIDTH_HTA_ONLY,
               MAKE = @MAKE,MODEL_NBR = @MODEL_NBR,SERIAL_NBR = @SERIAL_NBR,UNIT_NBR = @UNIT_NBR,VIN =@VIN,NBR_OF_AXLE = @NBR_OF_AXLE,REAR_OVERHANG = @REAR_OVERHANG,
LOAD_TYPE = @LOAD_TYPE,LOAD_TYPE_QUANTITY = @LOAD_TYPE_QUANTITY,VEHICLE_TYPE = @VEHICLE_TYPE, AXLE_UID = @AXLE_UID,
            VCE_FILE_NBR=@VCE_FILE_NBR, VCE_WEIGHT_TYPE=@VCE_WEIGHT_TYPE, AUTHORIZING_LOAD_DESC_E=@AUTHORIZING_LOAD_DESC_E,
            AUTHORIZING_LOAD_DESC_F=@AUTHORIZING_LOAD_DESC_F,NBR_OF_AXLE_PWR_UNT=@NBR_OF_AXLE_PWR_UNT,NBR_OF_AXLE_BOOM_DLY=@NBR_OF_AXLE_BOOM_DLY,CMV_F=@CMV_F
            where LOAD_CHART_UID = @LOAD_CHART_UID
              and LOAD_ID = @LOAD_ID";

        /// <summary>
        /// Removes the rows matching both key columns. A key with no matching row deletes nothing,
        /// and the caller discards the affected-row count.
        /// </summary>
        private static string SQL_DELETE_MCS_PERMIT_LOAD_CHART_VAL =
            @"Delete from coo.MCS_PERMIT_LOAD_CHART_VAL
            where LOAD_CHART_UID = @LOAD_CHART_UID
              and LOAD_ID = @LOAD_ID";

        /// <summary>
        /// Inserts one value row built from the mapped DTO properties. The caller supplies
        /// LOAD_CHART_UID, LOAD_ID, LAST_UPD_TS and LAST_UPD_USERID; nothing here generates keys or
        /// timestamps. A null DTO fails with a NullReferenceException on the first property read,
        /// which is not a DbException and so escapes unwrapped, though the finally block still
        /// runs.
        /// </summary>
        public void insertMcsPermitLoadChartValDto(McsPermitLoadChartValDto mcsPermitLoadChartValDto)
        {
            logger.debug("Entering McsPermitLoadChartValDaoSql.insertMcsPermitLoadChartValDto()");
            // Declared outside the try so the finally block can release whatever was created
            // before a failure; each one stays null if its creation step never ran.
            DbConnection con = null;
            DbCommand cmd = null;

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_INSERT_MCS_PERMIT_LOAD_CHART_VAL);
                // The count passed here must equal the number of PopulateDBParameter calls below,
                // which is 35, as index walks from 0 to 34 across them.
                DbParameter[] param = CreateDBParameter(cmd, 35);
                int index = 0;

                // Names are passed without the @ prefix that appears in the SQL text.
                PopulateDBParameter(param[index++], "ALLWD_HEIGHT", mcsPermitLoadChartValDto.AllwdHeight);
                PopulateDBParameter(param[index++], "ALLWD_LENGTH", mcsPermitLoadChartValDto.AllwdLength);
                PopulateDBParameter(param[index++], "ALLWD_WIDTH_MULTI_LANE", mcsPermitLoadChartValDto.AllwdWidthMultiLane);
                PopulateDBParameter(param[index++], "ALLWD_WIDTH_TWO_LANE", mcsPermitLoadChartValDto.AllwdWidthTwoLane);
                PopulateDBParameter(param[index++], "HEIGHT_HTA_ONLY", mcsPermitLoadChartValDto.HeightHtaOnly);
                PopulateDBParameter(param[index++], "LAST_UPD_TS", mcsPermitLoadChartValDto.LastUpdTs);
                PopulateDBParameter(param[index++], "LAST_UPD_USERID", mcsPermitLoadChartValDto.LastUpdUserid);
                PopulateDBParameter(param[index++], "LENGTH_HTA_ONLY", mcsPermitLoadChartValDto.LengthHtaOnly);
                PopulateDBParameter(param[index++], "LOAD_CHART_UID", mcsPermitLoadChartValDto.LoadChartUid);
                PopulateDBParameter(param[index++], "LOAD_ID", mcsPermitLoadChartValDto.LoadId);
                PopulateDBParameter(param[index++], "OFFICE_ID", mcsPermitLoadChartValDto.OfficeId);
                PopulateDBParameter(param[index++], "OTHER_LD_CAT", mcsPermitLoadChartValDto.OtherLdCat);
                PopulateDBParameter(param[index++], "WEIGHT_HTA_ONLY", mcsPermitLoadChartValDto.WeightHtaOnly);
                PopulateDBParameter(param[index++], "WEIGHT_SPC_ONLY", mcsPermitLoadChartValDto.WeightSpcOnly);
                PopulateDBParameter(param[index++], "WEIGHT_STD_ONLY", mcsPermitLoadChartValDto.WeightStdOnly);
                PopulateDBParameter(param[index++], "WEIGHT_ENH_ONLY", mcsPermitLoadChartValDto.WeightEnhOnly);
                PopulateDBParameter(param[index++], "WIDTH_HTA_ONLY", mcsPermitLoadChartValDto.WidthHtaOnly);
                PopulateDBParameter(param[index++], "MAKE", mcsPermitLoadChartValDto.Make);
                PopulateDBParameter(param[index++], "MODEL_NBR", mcsPermitLoadChartValDto.ModelNbr);
                PopulateDBParameter(param[index++], "SERIAL_NBR", mcsPermitLoadChartValDto.SerialNbr);
                PopulateDBParameter(param[index++], "UNIT_NBR", mcsPermitLoadChartValDto.UnitNbr);
                PopulateDBParameter(param[index++], "VIN", mcsPermitLoadChartValDto.Vin);
                PopulateDBParameter(param[index++], "NBR_OF_AXLE", mcsPermitLoadChartValDto.NbrOfAxle);
                PopulateDBParameter(param[index++], "REAR_OVERHANG", mcsPermitLoadChartValDto.RearOverhang);
                PopulateDBParameter(param[index++], "LOAD_TYPE", mcsPermitLoadChartValDto.LoadType);
                PopulateDBParameter(param[index++], "LOAD_TYPE_QUANTITY", mcsPermitLoadChartValDto.LoadTypeQuantity);
                PopulateDBParameter(param[index++], "VEHICLE_TYPE", mcsPermitLoadChartValDto.VehicleType);
                PopulateDBParameter(param[index++], "AXLE_UID", mcsPermitLoadChartValDto.AxleUid);
                PopulateDBParameter(param[index++], "VCE_FILE_NBR", mcsPermitLoadChartValDto.VceFileNbr);
                PopulateDBParameter(param[index++], "VCE_WEIGHT_TYPE", mcsPermitLoadChartValDto.VceWeightType);
                PopulateDBParameter(param[index++], "AUTHORIZING_LOAD_DESC_E", mcsPermitLoadChartValDto.AuthorizingLoadDescE);
                PopulateDBParameter(param[index++], "AUTHORIZING_LOAD_DESC_F", mcsPermitLoadChartValDto.AuthorizingLoadDescF);
                PopulateDBParameter(param[index++], "NBR_OF_AXLE_PWR_UNT", mcsPermitLoadChartValDto.NbrOfAxlePwrUnit);
                PopulateDBParameter(param[index++], "NBR_OF_AXLE_BOOM_DLY", mcsPermitLoadChartValDto.NbrOfAxleBoomDly);
                PopulateDBParameter(param[index++], "CMV_F", mcsPermitLoadChartValDto.IsCommercialVehicle);

                
                cmd.Parameters.AddRange(param);
                // The affected-row count is ignored; success is signalled only by the absence of
                // an exception.
                cmd.ExecuteNonQuery();
            }
            catch (DbException er)
            {
                // Logs the output of StringUtil.InvokeMethods for the DTO together with the
                // database message, then rethrows a plain Exception that keeps the DbException as
                // InnerException. Callers therefore catch one exception type whatever the provider
                // throws.
                logger.fatal("Exception in McsPermitLoadChartValDaoSql.insertMcsPermitLoadChartValDto()-Data[" +
                    StringUtil.InvokeMethods(mcsPermitLoadChartValDto) + "]:" + er.Message);
                throw new Exception("Exception in McsPermitLoadChartValDaoSql.insertMcsPermitLoadChartValDto():" + er.Message, er);
            }
            finally
            {
                // Disposes the command and then closes the connection. This runs on success and on
                // every exception path, including exceptions the catch above does not handle.
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsPermitLoadChartValDaoSql.insertMcsPermitLoadChartValDto()");
        }

        /// <summary>
        /// Loads one value row by its composite key. It returns null when no row matches, and reads
        /// only the first row if several match.
        /// </summary>
        public McsPermitLoadChartValDto getMcsPermitLoadChartValDto(int loadChartUid, int loadId)
        {
            logger.debug("Entering McsPermitLoadChartValDaoSql.getMcsPermitLoadChartValDto()");

            // paramsHash exists only to render the two arguments into the fatal log message; the
            // query binds the values directly.
            Dictionary<string, object> paramsHash = new Dictionary<string, object>();
            paramsHash.Add("loadChartUid", loadChartUid);
            paramsHash.Add("loadId", loadId);

            McsPermitLoadChartValDto mcsPermitLoadChartValDto = null;

            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_GET_MCS_PERMIT_LOAD_CHART_VAL);
                DbParameter[] param = CreateDBParameter(cmd, 2);
                int index = 0;

                PopulateDBParameter(param[index++], "LOAD_CHART_UID", loadChartUid);
                PopulateDBParameter(param[index++], "LOAD_ID", loadId);

                cmd.Parameters.AddRange(param);
                dr = cmd.ExecuteReader();

                // A single Read: a missing row leaves the result null, and no further rows are
                // examined.
                if (dr.Read())
                {
                    mcsPermitLoadChartValDto = rsToDto(dr);
                }
            }
            catch (DbException er)
            {
                logger.fatal("Exception in McsPermitLoadChartValDaoSql.getMcsPermitLoadChartValDto()-Data[" + StringUtil.GiveStringOfParas(paramsHash) +
                    "]:" + er.Message);
                throw new Exception("Exception in McsPermitLoadChartValDaoSql.getMcsPermitLoadChartValDto():" + er.Message, er);
            }
            finally
            {
                // Releases the command, the reader and the connection in that order; the reader is
                // closed even when no row was read.
                if (cmd != null)
                    cmd.Dispose();

                if (dr != null)
                    dr.Close();

                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsPermitLoadChartValDaoSql.getMcsPermitLoadChartValDto()");
            return mcsPermitLoadChartValDto;
        }

        /// <summary>
        /// Rewrites all non-key columns of the row whose LOAD_CHART_UID and LOAD_ID match the
        /// DTO's. As with the insert, the DTO supplies LAST_UPD_TS and LAST_UPD_USERID. A key that
        /// matches no row completes without error, because the affected-row count is discarded.
        /// </summary>
        public void updateMcsPermitLoadChartValDto(McsPermitLoadChartValDto mcsPermitLoadChartValDto)
        {
            logger.debug("Entering McsPermitLoadChartValDaoSql.updateMcsPermitLoadChartValDto()");
            DbConnection con = null;
            DbCommand cmd = null;

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_UPDATE_MCS_PERMIT_LOAD_CHART_VAL);
                // Again 35 slots: 33 SET values plus the two WHERE keys, filled below as index
                // runs from 0 to 34.
                DbParameter[] param = CreateDBParameter(cmd, 35);
                int index = 0;

                PopulateDBParameter(param[index++], "ALLWD_HEIGHT", mcsPermitLoadChartValDto.AllwdHeight);
                PopulateDBParameter(param[index++], "ALLWD_LENGTH", mcsPermitLoadChartValDto.AllwdLength);
                PopulateDBParameter(param[index++], "ALLWD_WIDTH_MULTI_LANE", mcsPermitLoadChartValDto.AllwdWidthMultiLane);
                PopulateDBParameter(param[index++], "ALLWD_WIDTH_TWO_LANE", mcsPermitLoadChartValDto.AllwdWidthTwoLane);
                PopulateDBParameter(param[index++], "HEIGHT_HTA_ONLY", mcsPermitLoadChartValDto.HeightHtaOnly);
                PopulateDBParameter(param[index++], "LAST_UPD_TS", mcsPermitLoadChartValDto.LastUpdTs);
                PopulateDBParameter(param[index++], "LAST_UPD_USERID", mcsPermitLoadChartValDto.LastUpdUserid);
                PopulateDBParameter(param[index++], "LENGTH_HTA_ONLY", mcsPermitLoadChartValDto.LengthHtaOnly);
                PopulateDBParameter(param[index++], "OFFICE_ID", mcsPermitLoadChartValDto.OfficeId);
                PopulateDBParameter(param[index++], "OTHER_LD_CAT", mcsPermitLoadChartValDto.OtherLdCat);
                PopulateDBParameter(param[index++], "WEIGHT_HTA_ONLY", mcsPermitLoadChartValDto.WeightHtaOnly);
                PopulateDBParameter(param[index++], "WEIGHT_SPC_ONLY", mcsPermitLoadChartValDto.WeightSpcOnly);
                PopulateDBParameter(param[index++], "WEIGHT_STD_ONLY", mcsPermitLoadChartValDto.WeightStdOnly);
                PopulateDBParameter(param[index++], "WEIGHT_ENH_ONLY", mcsPermitLoadChartValDto.WeightEnhOnly);
                PopulateDBParameter(param[index++], "WIDTH_HTA_ONLY", mcsPermitLoadChartValDto.WidthHtaOnly);
                // These two bind only the WHERE clause; they choose the row and are not written.
                PopulateDBParameter(param[index++], "LOAD_CHART_UID", mcsPermitLoadChartValDto.LoadChartUid);
                PopulateDBParameter(param[index++], "LOAD_ID", mcsPermitLoadChartValDto.LoadId);
                PopulateDBParameter(param[index++], "MAKE", mcsPermitLoadChartValDto.Make);
                PopulateDBParameter(param[index++], "MODEL_NBR", mcsPermitLoadChartValDto.ModelNbr);
                PopulateDBParameter(param[index++], "SERIAL_NBR", mcsPermitLoadChartValDto.SerialNbr);
                PopulateDBParameter(param[index++], "UNIT_NBR", mcsPermitLoadChartValDto.UnitNbr);
                PopulateDBParameter(param[index++], "VIN", mcsPermitLoadChartValDto.Vin);
                PopulateDBParameter(param[index++], "NBR_OF_AXLE", mcsPermitLoadChartValDto.NbrOfAxle);
                PopulateDBParameter(param[index++], "REAR_OVERHANG", mcsPermitLoadChartValDto.RearOverhang);
                PopulateDBParameter(param[index++], "LOAD_TYPE", mcsPermitLoadChartValDto.LoadType);
                PopulateDBParameter(param[index++], "LOAD_TYPE_QUANTITY", mcsPermitLoadChartValDto.LoadTypeQuantity);
                PopulateDBParameter(param[index++], "VEHICLE_TYPE", mcsPermitLoadChartValDto.VehicleType);
                PopulateDBParameter(param[index++], "AXLE_UID", mcsPermitLoadChartValDto.AxleUid);
                PopulateDBParameter(param[index++], "VCE_FILE_NBR", mcsPermitLoadChartValDto.VceFileNbr);
                PopulateDBParameter(param[index++], "VCE_WEIGHT_TYPE", mcsPermitLoadChartValDto.VceWeightType);
                PopulateDBParameter(param[index++], "AUTHORIZING_LOAD_DESC_E", mcsPermitLoadChartValDto.AuthorizingLoadDescE);
                PopulateDBParameter(param[index++], "AUTHORIZING_LOAD_DESC_F", mcsPermitLoadChartValDto.AuthorizingLoadDescF);
                PopulateDBParameter(param[index++], "NBR_OF_AXLE_PWR_UNT", mcsPermitLoadChartValDto.NbrOfAxlePwrUnit);
                PopulateDBParameter(param[index++], "NBR_OF_AXLE_BOOM_DLY", mcsPermitLoadChartValDto.NbrOfAxleBoomDly);
                PopulateDBParameter(param[index++], "CMV_F ", mcsPermitLoadChartValDto.IsCommercialVehicle);

                cmd.Parameters.AddRange(param);
                cmd.ExecuteNonQuery();
            }
            catch (DbException er)
            {
                logger.fatal("Exception in McsPermitLoadChartValDaoSql.updateMcsPermitLoadChartValDto()-Data[" +
                    StringUtil.InvokeMethods(mcsPermitLoadChartValDto) + "]:" + er.Message);
                throw new Exception("Exception in McsPermitLoadChartValDaoSql.updateMcsPermitLoadChartValDto():" + er.Message, er);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsPermitLoadChartValDaoSql.updateMcsPermitLoadChartValDto()");
        }

        /// <summary>
        /// Deletes the value row with the given LOAD_CHART_UID and LOAD_ID. Only a DbException is
        /// wrapped, and when that happens the two int arguments are logged through paramsHash.
        /// </summary>
        public void deleteMcsPermitLoadChartValDto(int loadChartUid, int loadId)
        {
            logger.debug("Entering McsPermitLoadChartValDaoSql.deleteMcsPermitLoadChartValDto()");

            Dictionary<string, object> paramsHash = new Dictionary<string, object>();
            paramsHash.Add("loadChartUid", loadChartUid);
            paramsHash.Add("loadId", loadId);

            DbConnection con = null;
            DbCommand cmd = null;

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, SQL_DELETE_MCS_PERMIT_LOAD_CHART_VAL);
                // This statement has two parameters, so the count here is 2 to match the two calls
                // below.
                DbParameter[] param = CreateDBParameter(cmd, 2);
                int index = 0;

                PopulateDBParameter(param[index++], "LOAD_CHART_UID", loadChartUid);
                PopulateDBParameter(param[index++], "LOAD_ID", loadId);

                cmd.Parameters.AddRange(param);
                cmd.ExecuteNonQuery();
            }
            catch (DbException er)
            {
                logger.fatal("Exception in McsPermitLoadChartValDaoSql.deleteMcsPermitLoadChartValDto()-Data[" + StringUtil.GiveStringOfParas(paramsHash) +
                    "]:" + er.Message);
                throw new Exception("Exception in McsPermitLoadChartValDaoSql.deleteMcsPermitLoadChartValDto():" + er.Message, er);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsPermitLoadChartValDaoSql.deleteMcsPermitLoadChartValDto()");
        }

        ///<summary>
        ///This method returns a McsPermitLoadChartValDto after reading the data from the database.
        ///</summary>
        ///<param name="dr">The data reader that contains the data.</param>
        ///<returns>McsPermitLoadChartValDto</returns>
        private McsPermitLoadChartValDto rsToDto(DbDataReader dr)
        {
            // Copies the same 35 columns the insert writes into a new DTO. It uses the base-class
            // typed readers: decimal for the allowed dimensions and REAR_OVERHANG, int for ids and
            // counts, DateTime for LAST_UPD_TS, and string for the rest. It reads only the current
            // row, so the caller must already have called Read and got true.
            McsPermitLoadChartValDto mcsPermitLoadChartValDto = null;
            // A null reader yields null rather than an exception.
            if (dr != null)
            {
                mcsPermitLoadChartValDto = new McsPermitLoadChartValDto();
                mcsPermitLoadChartValDto.AllwdHeight = getDecimalValue(dr, "ALLWD_HEIGHT");
                mcsPermitLoadChartValDto.AllwdLength = getDecimalValue(dr, "ALLWD_LENGTH");
                mcsPermitLoadChartValDto.AllwdWidthMultiLane = getDecimalValue(dr, "ALLWD_WIDTH_MULTI_LANE");
                mcsPermitLoadChartValDto.AllwdWidthTwoLane = getDecimalValue(dr, "ALLWD_WIDTH_TWO_LANE");
                mcsPermitLoadChartValDto.HeightHtaOnly = getStringValue(dr, "HEIGHT_HTA_ONLY");
                mcsPermitLoadChartValDto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                mcsPermitLoadChartValDto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                mcsPermitLoadChartValDto.LengthHtaOnly = getStringValue(dr, "LENGTH_HTA_ONLY");
                // LOAD_CHART_UID and LOAD_ID are read back as ints, the same composite key that
                // the update and delete methods take.
                mcsPermitLoadChartValDto.LoadChartUid = getIntValue(dr, "LOAD_CHART_UID");
                mcsPermitLoadChartValDto.LoadId = getIntValue(dr, "LOAD_ID");
                mcsPermitLoadChartValDto.OfficeId = getStringValue(dr, "OFFICE_ID");
                mcsPermitLoadChartValDto.OtherLdCat = getStringValue(dr, "OTHER_LD_CAT");
                mcsPermitLoadChartValDto.WeightHtaOnly = getStringValue(dr, "WEIGHT_HTA_ONLY");
                mcsPermitLoadChartValDto.WeightSpcOnly = getStringValue(dr, "WEIGHT_SPC_ONLY");
                mcsPermitLoadChartValDto.WeightStdOnly = getStringValue(dr, "WEIGHT_STD_ONLY");
                mcsPermitLoadChartValDto.WeightEnhOnly = getStringValue(dr, "WEIGHT_ENH_ONLY");
                mcsPermitLoadChartValDto.WidthHtaOnly = getStringValue(dr, "WIDTH_HTA_ONLY");
                mcsPermitLoadChartValDto.Make = getStringValue(dr, "MAKE");
                mcsPermitLoadChartValDto.ModelNbr = getStringValue(dr, "MODEL_NBR");
                mcsPermitLoadChartValDto.SerialNbr = getStringValue(dr, "SERIAL_NBR");
                mcsPermitLoadChartValDto.UnitNbr = getStringValue(dr, "UNIT_NBR");
                mcsPermitLoadChartValDto.Vin = getStringValue(dr, "VIN");
                mcsPermitLoadChartValDto.NbrOfAxle = getIntValue(dr, "NBR_OF_AXLE");
                mcsPermitLoadChartValDto.RearOverhang = getDecimalValue(dr, "REAR_OVERHANG");
                mcsPermitLoadChartValDto.LoadType = getStringValue(dr, "LOAD_TYPE");
                mcsPermitLoadChartValDto.LoadTypeQuantity = getIntValue(dr, "LOAD_TYPE_QUANTITY");
                mcsPermitLoadChartValDto.VehicleType = getStringValue(dr, "VEHICLE_TYPE");
                mcsPermitLoadChartValDto.AxleUid = getIntValue(dr, "AXLE_UID");
                mcsPermitLoadChartValDto.VceFileNbr= getStringValue(dr, "VCE_FILE_NBR");
                mcsPermitLoadChartValDto.VceWeightType = getStringValue(dr, "VCE_WEIGHT_TYPE");
                mcsPermitLoadChartValDto.AuthorizingLoadDescE = getStringValue(dr, "AUTHORIZING_LOAD_DESC_E");
                mcsPermitLoadChartValDto.AuthorizingLoadDescF = getStringValue(dr, "AUTHORIZING_LOAD_DESC_F");
                mcsPermitLoadChartValDto.NbrOfAxlePwrUnit = getIntValue(dr, "NBR_OF_AXLE_PWR_UNT");
                mcsPermitLoadChartValDto.NbrOfAxleBoomDly = getIntValue(dr, "NBR_OF_AXLE_BOOM_DLY");
                mcsPermitLoadChartValDto.IsCommercialVehicle = getStringValue(dr, "CMV_F");
            }
            return mcsPermitLoadChartValDto;
        }

        /// <summary>
        /// Obtains a LOAD_CHART_UID by running the stored procedure named in QURERY_LOAD_CHART_UID
        /// and converting the first column of the first row to int. Convert.ToInt32 turns a null
        /// scalar, which a result with no rows gives, into 0, while a DBNull scalar makes it throw
        /// InvalidCastException, which is wrapped below.
        /// </summary>
        public int getLoadChartUid()
        {
            logger.debug("Entering McsPermitLoadChartValDaoSql.getLoadChartUid()");

            // Starts at 0 and is replaced only on success; on failure the method throws, so this
            // initial value is never returned from an error path.
            int retSequenceNumber = 0;
            DbCommand cmd = null;

            DbConnection con = null;
            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, QURERY_LOAD_CHART_UID);
                // Without this setting the procedure name would be sent as command text. No
                // parameters are added, so the procedure is called with none.
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                retSequenceNumber = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception er)
            {
                logger.fatal("Exception in McsPermitLoadChartValDaoSql.getLoadChartUid():" + er);
                throw new Exception("Exception in McsPermitLoadChartValDaoSql.getLoadChartUid():" + er.Message, er);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsPermitLoadChartValDaoSql.getLoadChartUid()");
            return retSequenceNumber;
        }

        /// <summary>
        /// Returns the value rows of one load chart in AXLE_UID order, each joined to its chart
        /// lookup for the given permit and mapped with text in the requested language. The permit
        /// arguments affect only the joined lookup columns, not which value rows appear.
        /// </summary>
        public List<PermitLoadChartValDtoVo> GetPermitLoadChartValDtoVos(string basejurisdiction,string permitcode,int permitseqnbr, int loadchartuid, string LanguagePreference)
        {
            logger.debug("Entering McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos()");
            // Created before the try, so an empty list rather than null is returned when the chart
            // has no rows.
            List <PermitLoadChartValDtoVo> VoList= new List<PermitLoadChartValDtoVo >();

            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, QUERY_GET_PERMITLOADCHARVALDTOVO);
                // Four parameters: the three parts of the permit key for the join, and
                // LOAD_CHART_UID for the WHERE clause.
                DbParameter[] param = CreateDBParameter(cmd, 4);
                int index = 0;
                PopulateDBParameter(param[index++], "BASE_JUR", basejurisdiction);
                PopulateDBParameter(param[index++], "PERMIT_CD", permitcode);
                PopulateDBParameter(param[index++], "PERMIT_SEQ_NBR", permitseqnbr);
                PopulateDBParameter(param[index++], "LOAD_CHART_UID", loadchartuid);
                cmd.Parameters.AddRange(param);
                dr = cmd.ExecuteReader();

                // Each row becomes one object through the language-aware mapper, so the list keeps
                // the query's AXLE_UID order.
                while (dr.Read())
                {
                    PermitLoadChartValDtoVo dtovo = rsToPermitLoadChartValDtoVo(dr, LanguagePreference);
                    VoList.Add(dtovo);
                }

            }
            catch (Exception er)
            {
                logger.fatal("Exception in McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos():" + er);
                throw new Exception("Exception in McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos():" + er.Message, er);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos()");
            return VoList;
        }

        /// <summary>
        /// Maps one joined row: first the 35 value-table columns, as in rsToDto, then the lookup
        /// columns. For each bilingual lookup it picks the _F column when LanguagePreference equals
        /// Constants.LanguagePreferences.FRENCH and the _E column for any other value, including
        /// null. For example, a FRENCH preference sets ALoadType from LOAD_TYPE_F. LoadCategoryEn
        /// and LoadCategoryFr are filled from both columns whatever the preference.
        /// </summary>
        private PermitLoadChartValDtoVo rsToPermitLoadChartValDtoVo(DbDataReader dr, string LanguagePreference)
        {
            PermitLoadChartValDtoVo dto = null;
            if (dr != null)
            {
                dto = new PermitLoadChartValDtoVo();
                dto.AllwdHeight = getDecimalValue(dr, "ALLWD_HEIGHT");
                dto.AllwdLength = getDecimalValue(dr, "ALLWD_LENGTH");
                dto.AllwdWidthMultiLane = getDecimalValue(dr, "ALLWD_WIDTH_MULTI_LANE");
                dto.AllwdWidthTwoLane = getDecimalValue(dr, "ALLWD_WIDTH_TWO_LANE");
                dto.HeightHtaOnly = getStringValue(dr, "HEIGHT_HTA_ONLY");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.LengthHtaOnly = getStringValue(dr, "LENGTH_HTA_ONLY");
                dto.LoadChartUid = getIntValue(dr, "LOAD_CHART_UID");
                dto.LoadId = getIntValue(dr, "LOAD_ID");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
                dto.OtherLdCat = getStringValue(dr, "OTHER_LD_CAT");
                dto.WeightHtaOnly = getStringValue(dr, "WEIGHT_HTA_ONLY");
                dto.WeightSpcOnly = getStringValue(dr, "WEIGHT_SPC_ONLY");
                dto.WeightStdOnly = getStringValue(dr, "WEIGHT_STD_ONLY");
                dto.WeightEnhOnly = getStringValue(dr, "WEIGHT_ENH_ONLY");
                dto.WidthHtaOnly = getStringValue(dr, "WIDTH_HTA_ONLY");
                dto.Make = getStringValue(dr, "MAKE");
                dto.ModelNbr = getStringValue(dr, "MODEL_NBR");
                dto.SerialNbr = getStringValue(dr, "SERIAL_NBR");
                dto.UnitNbr = getStringValue(dr, "UNIT_NBR");
                dto.Vin = getStringValue(dr, "VIN");
                dto.NbrOfAxle = getIntValue(dr, "NBR_OF_AXLE");
                dto.RearOverhang = getDecimalValue(dr, "REAR_OVERHANG");
                dto.LoadType = getStringValue(dr, "LOAD_TYPE");
                dto.LoadTypeQuantity = getIntValue(dr, "LOAD_TYPE_QUANTITY");
                dto.VehicleType = getStringValue(dr, "VEHICLE_TYPE");
                dto.AxleUid = getIntValue(dr, "AXLE_UID");
                dto.VceFileNbr = getStringValue(dr, "VCE_FILE_NBR");
                dto.VceWeightType = getStringValue(dr, "VCE_WEIGHT_TYPE");
                dto.AuthorizingLoadDescE = getStringValue(dr, "AUTHORIZING_LOAD_DESC_E");
                dto.AuthorizingLoadDescF = getStringValue(dr, "AUTHORIZING_LOAD_DESC_F");
                dto.NbrOfAxlePwrUnit = getIntValue(dr, "NBR_OF_AXLE_PWR_UNT");
                dto.NbrOfAxleBoomDly = getIntValue(dr, "NBR_OF_AXLE_BOOM_DLY");
                dto.IsCommercialVehicle = getStringValue(dr, "CMV_F");

                // All four choices use the same test, so the category, sub-category, load type and
                // equipment type shown on one object always come from the same column suffix.
                var colLoadCategory = (LanguagePreference == Constants.LanguagePreferences.FRENCH) ? "LOAD_CATEGORY_F" : "LOAD_CATEGORY_E";
                var colLoadType = (LanguagePreference == Constants.LanguagePreferences.FRENCH) ? "LOAD_TYPE_F" : "LOAD_TYPE_E";
                var colLoadSubCategory = (LanguagePreference == Constants.LanguagePreferences.FRENCH) ? "LOAD_SUB_CATEGORY_F" : "LOAD_SUB_CATEGORY_E";
                var colEquipType = (LanguagePreference == Constants.LanguagePreferences.FRENCH) ? "EQUIP_TYPE_F" : "EQUIP_TYPE_E";

                dto.LoadCategory = getStringValue(dr, colLoadCategory); 
                dto.LoadCategoryEn = getStringValue(dr, "LOAD_CATEGORY_E");
                dto.LoadCategoryFr = getStringValue(dr, "LOAD_CATEGORY_F");
                dto.LoadSubCategory = getStringValue(dr, colLoadSubCategory);
                dto.ALoadType = getStringValue(dr, colLoadType);
                dto.EquipType = getStringValue(dr, colEquipType);
                // ALLW_AUTO_ISSUANCE comes from the joined chart row. When the join finds no match
                // for the permit, this column and the other lookup columns are database NULL in
                // the reader.
                dto.AllwAutoIssuance = getStringValue(dr, "ALLW_AUTO_ISSUANCE");

                // A LOAD_ID read as 0 replaces LoadCategory with the NOT_PERMIT resource text,
                // overriding the language choice above, while LoadCategoryEn and LoadCategoryFr
                // keep the raw column values. This check must stay after the lookup assignments,
                // or they would overwrite the resource text.
                if (dto.LoadId == 0)
                {
                    dto.LoadCategory = OdowUtil.getResource(OdowUtil.ResourceKeys.NOT_PERMIT);
                }

            }
            return dto;
        }


        /// <summary>
        /// Runs QUERY_GET_PERMITLOADCHARTDTO for one load chart and permit and returns one
        /// McsPermitLoadChartValDto per row, or an empty list if none match. Unlike
        /// GetPermitLoadChartValDtoVos, it takes no language preference and uses the one-argument
        /// mapper.
        /// </summary>
        public List<McsPermitLoadChartValDto> GetPermitLoadChartDtos(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid)
        {
            logger.debug("Entering McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos()");
            List<McsPermitLoadChartValDto> VoList = new List<McsPermitLoadChartValDto>();

            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, QUERY_GET_PERMITLOADCHARTDTO);
                DbParameter[] param = CreateDBParameter(cmd, 4);
                int index = 0;
                PopulateDBParameter(param[index++], "BASE_JUR", basejurisdiction);
                PopulateDBParameter(param[index++], "PERMIT_CD", permitcode);
                PopulateDBParameter(param[index++], "PERMIT_SEQ_NBR", permitseqnbr);
                PopulateDBParameter(param[index++], "LOAD_CHART_UID", loadchartuid);
                cmd.Parameters.AddRange(param);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                   // This is the one-argument overload, which returns the base DTO type rather
                   // than PermitLoadChartValDtoVo.
                   McsPermitLoadChartValDto dtovo = rsToPermitLoadChartValDtoVo(dr);
                    VoList.Add(dtovo);
                }

            }
            catch (Exception er)
            {
                logger.fatal("Exception in McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos():" + er);
                throw new Exception("Exception in McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos():" + er.Message, er);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos()");
            return VoList;
        }


        /// <summary>
        /// Fills 20 properties: the allowed dimensions, the *_ONLY columns, the LAST_UPD columns,
        /// LOAD_ID, OFFICE_ID, the two AUTHORIZING_LOAD_DESC columns, the two axle-count columns
        /// and CMV_F. LoadChartUid, OtherLdCat, Make, ModelNbr, SerialNbr, UnitNbr, Vin, NbrOfAxle,
        /// RearOverhang, LoadType, LoadTypeQuantity, VehicleType, AxleUid and the two Vce
        /// properties keep whatever the DTO's constructor gives them. A result from this mapper is
        /// therefore not a full copy of the row.
        /// </summary>
        private McsPermitLoadChartValDto rsToPermitLoadChartValDtoVo(DbDataReader dr)
        {
            McsPermitLoadChartValDto dto = null;
            if (dr != null)
            {
                dto = new McsPermitLoadChartValDto();
                dto.AllwdHeight = getDecimalValue(dr, "ALLWD_HEIGHT");
                dto.AllwdLength = getDecimalValue(dr, "ALLWD_LENGTH");
                dto.AllwdWidthMultiLane = getDecimalValue(dr, "ALLWD_WIDTH_MULTI_LANE");
                dto.AllwdWidthTwoLane = getDecimalValue(dr, "ALLWD_WIDTH_TWO_LANE");
                dto.HeightHtaOnly = getStringValue(dr, "HEIGHT_HTA_ONLY");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.LengthHtaOnly = getStringValue(dr, "LENGTH_HTA_ONLY");
                dto.LoadId = getIntValue(dr, "LOAD_ID");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
                dto.WeightHtaOnly = getStringValue(dr, "WEIGHT_HTA_ONLY");
                dto.WeightSpcOnly = getStringValue(dr, "WEIGHT_SPC_ONLY");
                dto.WeightStdOnly = getStringValue(dr, "WEIGHT_STD_ONLY");
                dto.WeightEnhOnly = getStringValue(dr, "WEIGHT_ENH_ONLY");
                dto.WidthHtaOnly = getStringValue(dr, "WIDTH_HTA_ONLY");
                dto.AuthorizingLoadDescE = getStringValue(dr, "AUTHORIZING_LOAD_DESC_E");
                dto.AuthorizingLoadDescF = getStringValue(dr, "AUTHORIZING_LOAD_DESC_F");
                dto.NbrOfAxlePwrUnit = getIntValue(dr, "NBR_OF_AXLE_PWR_UNT");
                dto.NbrOfAxleBoomDly = getIntValue(dr, "NBR_OF_AXLE_BOOM_DLY");
                dto.IsCommercialVehicle = getStringValue(dr, "CMV_F");

            }
            return dto;
        }

        /// <summary>
        /// Returns the chart rows of one permit that are flagged ALLW_AUTO_SELECTED = 'Y', mapped
        /// by the table mapper below. The query has no ORDER BY, and the list is empty when no row
        /// is flagged.
        /// </summary>
        public List<PermitLoadChartValDtoVo> GetPermitLoadChartAutoSelected(string basejurisdiction, string permitcode, int permitseqnbr,string LanguagePreference)
        {
            logger.debug("Entering McsPermitLoadChartValDaoSql.GetPermitLoadChartAutoSelected()");
            List<PermitLoadChartValDtoVo> VoList = new List<PermitLoadChartValDtoVo>();

            DbConnection con = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            try
            {
                con = getDatabaseConnection();
                cmd = CreateDBCommand(con, QUERY_GET_PERMITLOADCHARVALAutoSelectedDTOVO);
                // Three parameters only, because this query has no LOAD_CHART_UID filter.
                DbParameter[] param = CreateDBParameter(cmd, 3);
                int index = 0;
                PopulateDBParameter(param[index++], "BASE_JUR", basejurisdiction);
                PopulateDBParameter(param[index++], "PERMIT_CD", permitcode);
                PopulateDBParameter(param[index++], "PERMIT_SEQ_NBR", permitseqnbr);
                cmd.Parameters.AddRange(param);
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    PermitLoadChartValDtoVo dtovo = rsToPermitLoadChartTableValDtoVo(dr, LanguagePreference);
                    VoList.Add(dtovo);
                }

            }
            catch (Exception er)
            {
                logger.fatal("Exception in McsPermitLoadChartValDaoSql.GetPermitLoadChartAutoSelected():" + er);
                throw new Exception("Exception in McsPermitLoadChartValDaoSql.GetPermitLoadChartAutoSelected():" + er.Message, er);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();

                if (con != null)
                    con.Close();
            }
            logger.debug("Exiting McsPermitLoadChartValDaoSql.GetPermitLoadChartAutoSelected()");
            return VoList;
        }

        /// <summary>
        /// Maps one MCS_PERMIT_LOAD_CHART row into a PermitLoadChartValDtoVo. It uses the same
        /// language selection and the same LOAD_ID = 0 rule as rsToPermitLoadChartValDtoVo, but
        /// reads only 17 value columns before the lookups. It skips LoadChartUid, OtherLdCat, the
        /// Make through VceWeightType group and the two axle-count columns.
        /// </summary>
        private PermitLoadChartValDtoVo rsToPermitLoadChartTableValDtoVo(DbDataReader dr, string LanguagePreference)
        {
            PermitLoadChartValDtoVo dto = null;
            if (dr != null)
            {
                dto = new PermitLoadChartValDtoVo();
                dto.AllwdHeight = getDecimalValue(dr, "ALLWD_HEIGHT");
                dto.AllwdLength = getDecimalValue(dr, "ALLWD_LENGTH");
                dto.AllwdWidthMultiLane = getDecimalValue(dr, "ALLWD_WIDTH_MULTI_LANE");
                dto.AllwdWidthTwoLane = getDecimalValue(dr, "ALLWD_WIDTH_TWO_LANE");
                dto.HeightHtaOnly = getStringValue(dr, "HEIGHT_HTA_ONLY");
                dto.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                dto.LengthHtaOnly = getStringValue(dr, "LENGTH_HTA_ONLY");
                dto.LoadId = getIntValue(dr, "LOAD_ID");
                dto.OfficeId = getStringValue(dr, "OFFICE_ID");
                dto.WeightHtaOnly = getStringValue(dr, "WEIGHT_HTA_ONLY");
                dto.WeightSpcOnly = getStringValue(dr, "WEIGHT_SPC_ONLY");
                dto.WeightStdOnly = getStringValue(dr, "WEIGHT_STD_ONLY");
                dto.WeightEnhOnly = getStringValue(dr, "WEIGHT_ENH_ONLY");
                dto.WidthHtaOnly = getStringValue(dr, "WIDTH_HTA_ONLY");
                dto.AuthorizingLoadDescE = getStringValue(dr, "AUTHORIZING_LOAD_DESC_E");
                dto.AuthorizingLoadDescF = getStringValue(dr, "AUTHORIZING_LOAD_DESC_F");

                var colLoadCategory = (LanguagePreference == Constants.LanguagePreferences.FRENCH) ? "LOAD_CATEGORY_F" : "LOAD_CATEGORY_E";
                var colLoadType = (LanguagePreference == Constants.LanguagePreferences.FRENCH) ? "LOAD_TYPE_F" : "LOAD_TYPE_E";
                var colLoadSubCategory = (LanguagePreference == Constants.LanguagePreferences.FRENCH) ? "LOAD_SUB_CATEGORY_F" : "LOAD_SUB_CATEGORY_E";
                var colEquipType = (LanguagePreference == Constants.LanguagePreferences.FRENCH) ? "EQUIP_TYPE_F" : "EQUIP_TYPE_E";

                dto.LoadCategory = getStringValue(dr, colLoadCategory);
                dto.LoadCategoryEn = getStringValue(dr, "LOAD_CATEGORY_E");
                dto.LoadCategoryFr = getStringValue(dr, "LOAD_CATEGORY_F");
                dto.LoadSubCategory = getStringValue(dr, colLoadSubCategory);
                dto.ALoadType = getStringValue(dr, colLoadType);
                dto.EquipType = getStringValue(dr, colEquipType);
                dto.AllwAutoIssuance = getStringValue(dr, "ALLW_AUTO_ISSUANCE");

                // Applies the same NOT_PERMIT substitution for a LOAD_ID of 0 as the joined mapper
                // does.
                if (dto.LoadId == 0)
                {
                    dto.LoadCategory = OdowUtil.getResource(OdowUtil.ResourceKeys.NOT_PERMIT);
                }

                // IsCommercialVehicle is not read from the row: every object from this mapper gets
                // Constants.NO, and it is set last so nothing above overrides it.
                dto.IsCommercialVehicle = Constants.NO;

            }
            return dto;
        }
    }
}
