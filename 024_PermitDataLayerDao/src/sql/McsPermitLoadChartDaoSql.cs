/*
 * Reads and writes rows of the coo.MCS_PERMIT_LOAD_CHART table, where a row is identified by base
 * jurisdiction, permit code, permit sequence number and load id. The connection, command,
 * parameter and column-reading helpers come from the BasicDaoSql base chain. Every public method
 * opens its own connection, builds a command from a fixed or assembled SQL string, fills a
 * parameter array by name, executes it, and closes whatever it opened in a finally block. The read
 * methods turn rows into objects through one of three private rsTo* mappers. Four lookup methods
 * narrow one permit's rows by category, then sub-category, then load type, then equipment type,
 * using English or French columns by language preference, and GetMcwPermiLoadChartDtoByCombination
 * returns the row for a full set of choices. No state is kept between calls apart from the static
 * SQL text and the logger.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Util;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements McsPermitLoadChartDao; getDatabaseConnection, CreateDBCommand, CreateDBParameter,
    /// PopulateDBParameter, PopulateDBParameterNoCase and the get*Value column readers are not
    /// declared here, so they come from BasicDaoSql or its ancestors.
    /// </summary>
    public class McsPermitLoadChartDaoSql : BasicDaoSql, McsPermitLoadChartDao
    {
        /// <summary>
        /// One static logger shared by all instances; every method logs debug lines on entry and on
        /// a normal exit, and a fatal line just before it rethrows a failure.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitLoadChartDaoSql));
        /// <summary>
        /// Names 33 columns, each filled from an @ parameter of the same name, so the insert method
        /// must populate exactly these 33 names. Adding a column means changing this text, the
        /// parameter count of 33 in insertMcsPermitLoadChartDto, and adding one more Populate call
        /// there.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_LOAD_CHART = "Insert into coo.MCS_PERMIT_LOAD_CHART\r\n            (\r\n             BASE_JUR,\r\n             PERMIT_CD,\r\n             PERMIT_SEQ_NBR,\r\n             LOAD_ID,\r\n             LOAD_CATEGORY_E,\r\n             LOAD_CATEGORY_F,\r\n             LOAD_TYPE_E,\r\n             LOAD_TYPE_F,\r\n             LOAD_SUB_CATEGORY_E,\r\n             LOAD_SUB_CATEGORY_F,\r\n             EQUIP_TYPE_E,\r\n             EQUIP_TYPE_F,\r\n             WIDTH_HTA_ONLY,\r\n             HEIGHT_HTA_ONLY,\r\n             LENGTH_HTA_ONLY,\r\n             ALLWD_WIDTH_TWO_LANE,\r\n             ALLWD_WIDTH_MULTI_LANE,\r\n             ALLWD_HEIGHT,\r\n             ALLWD_LENGTH,\r\n             WEIGHT_HTA_ONLY,\r\n             WEIGHT_STD_ONLY,\r\n             WEIGHT_SPC_ONLY,\r\n             ALLW_AUTO_ISSUANCE,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             OFFICE_ID,\r\n             AUTHORIZING_LOAD_DESC_E,\r\n             AUTHORIZING_LOAD_DESC_F,\r\n             HEIGHT_FILLABLE_F,\r\n             WIDTH_FILLABLE_F,\r\n             LENGTH_FILLABLE_F,\r\n             WEIGHT_ENH_ONLY,\r\n             ALLW_AUTO_SELECTED\r\n            )\r\n            values\r\n            (@BASE_JUR,\r\n             @PERMIT_CD,\r\n             @PERMIT_SEQ_NBR,\r\n             @LOAD_ID,\r\n             @LOAD_CATEGORY_E,\r\n             @LOAD_CATEGORY_F,\r\n             @LOAD_TYPE_E,\r\n             @LOAD_TYPE_F,\r\n             @LOAD_SUB_CATEGORY_E,\r\n             @LOAD_SUB_CATEGORY_F,\r\n             @EQUIP_TYPE_E,\r\n             @EQUIP_TYPE_F,\r\n             @WIDTH_HTA_ONLY,\r\n             @HEIGHT_HTA_ONLY,\r\n             @LENGTH_HTA_ONLY,\r\n             @ALLWD_WIDTH_TWO_LANE,\r\n             @ALLWD_WIDTH_MULTI_LANE,\r\n             @ALLWD_HEIGHT,\r\n             @ALLWD_LENGTH,\r\n             @WEIGHT_HTA_ONLY,\r\n             @WEIGHT_STD_ONLY,\r\n             @WEIGHT_SPC_ONLY,\r\n             @ALLW_AUTO_ISSUANCE,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @OFFICE_ID,\r\n             @AUTHORIZING_LOAD_DESC_E,\r\n             @AUTHORIZING_LOAD_DESC_F,\r\n             @HEIGHT_FILLABLE_F,\r\n             @WIDTH_FILLABLE_F,\r\n             @LENGTH_FILLABLE_F,\r\n             @WEIGHT_ENH_ONLY,\r\n             @ALLW_AUTO_SELECTED)";
        /// <summary>
        /// Selects at most the rows that match all four key columns; Select * returns every column,
        /// so rsToDto can read each one by name.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_LOAD_CHART = "Select * from coo.MCS_PERMIT_LOAD_CHART\r\n            where BASE_JUR = @BASE_JUR\r\n              and LOAD_ID = @LOAD_ID\r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        /// <summary>
        /// Same as the single-row select without the LOAD_ID condition, so it returns every load
        /// row of one permit; getMcsPermitLoadChartDtoVos and getMcsPermitLoadChartDtos both run
        /// it.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_LOAD_CHART_ALL = "Select * from coo.MCS_PERMIT_LOAD_CHART\r\n            where BASE_JUR = @BASE_JUR              \r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        /// <summary>
        /// Sets 29 non-key columns and matches on the four key columns, giving 33 parameters in
        /// all; the key columns are only in the WHERE clause, so this statement never changes a
        /// row's key.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_LOAD_CHART = "Update coo.MCS_PERMIT_LOAD_CHART\r\n            set ALLW_AUTO_ISSUANCE = @ALLW_AUTO_ISSUANCE,\r\n                ALLWD_HEIGHT = @ALLWD_HEIGHT,\r\n                ALLWD_LENGTH = @ALLWD_LENGTH,\r\n                ALLWD_WIDTH_MULTI_LANE = @ALLWD_WIDTH_MULTI_LANE,\r\n                ALLWD_WIDTH_TWO_LANE = @ALLWD_WIDTH_TWO_LANE,\r\n                EQUIP_TYPE_E = @EQUIP_TYPE_E,\r\n                EQUIP_TYPE_F = @EQUIP_TYPE_F,\r\n                HEIGHT_HTA_ONLY = @HEIGHT_HTA_ONLY,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                LENGTH_HTA_ONLY = @LENGTH_HTA_ONLY,\r\n                LOAD_CATEGORY_E = @LOAD_CATEGORY_E,\r\n                LOAD_CATEGORY_F = @LOAD_CATEGORY_F,\r\n                LOAD_SUB_CATEGORY_E = @LOAD_SUB_CATEGORY_E,\r\n                LOAD_SUB_CATEGORY_F = @LOAD_SUB_CATEGORY_F,\r\n                LOAD_TYPE_E = @LOAD_TYPE_E,\r\n                LOAD_TYPE_F = @LOAD_TYPE_F,\r\n                OFFICE_ID = @OFFICE_ID,\r\n                WEIGHT_HTA_ONLY = @WEIGHT_HTA_ONLY,\r\n                WEIGHT_SPC_ONLY = @WEIGHT_SPC_ONLY,\r\n                WEIGHT_STD_ONLY = @WEIGHT_STD_ONLY,\r\n                WEIGHT_ENH_ONLY = @WEIGHT_ENH_ONLY,\r\n                WIDTH_HTA_ONLY = @WIDTH_HTA_ONLY,\r\n                AUTHORIZING_LOAD_DESC_E = @AUTHORIZING_LOAD_DESC_E,\r\n                AUTHORIZING_LOAD_DESC_F = @AUTHORIZING_LOAD_DESC_F,\r\n                HEIGHT_FILLABLE_F = @HEIGHT_FILLABLE_F ,\r\n                WIDTH_FILLABLE_F = @WIDTH_FILLABLE_F,\r\n                LENGTH_FILLABLE_F = @LENGTH_FILLABLE_F,\r\n                ALLW_AUTO_SELECTED=@ALLW_AUTO_SELECTED\r\n            where BASE_JUR = @BASE_JUR\r\n              and LOAD_ID = @LOAD_ID\r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        /// <summary>
        /// Deletes only the rows that match all four key values; if no row matches, nothing is
        /// removed.
        /// </summary>
        private static string SQL_DELETE_MCS_PERMIT_LOAD_CHART = "Delete from coo.MCS_PERMIT_LOAD_CHART\r\n            where BASE_JUR = @BASE_JUR\r\n              and LOAD_ID = @LOAD_ID\r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        /// <summary>
        /// Starts from the value table lcv, filtered by LOAD_CHART_UID and ordered by AXLE_UID, and
        /// left-joins the chart table. The permit key sits in the join condition rather than in
        /// WHERE, so every value row of the chart uid appears even when this permit has no chart
        /// row for that LOAD_ID; in that case the chart table's descriptive columns come back NULL.
        /// </summary>
        private const string QUERY_GET_PERMITLOADCHARTDTO = "SELECT  lcv.*,\r\n LOAD_CATEGORY_E,LOAD_CATEGORY_F,LOAD_TYPE_E,LOAD_TYPE_F,LOAD_SUB_CATEGORY_E,LOAD_SUB_CATEGORY_F,HEIGHT_FILLABLE_F,WIDTH_FILLABLE_F,LENGTH_FILLABLE_F,\r\n EQUIP_TYPE_E,EQUIP_TYPE_F\r\n FROM coo.[MCS_PERMIT_LOAD_CHART_VAL] lcv left join\r\n  coo.[MCS_PERMIT_LOAD_CHART]   lc \r\n   on lcv.LOAD_ID=lc.LOAD_ID\r\n   and (lc.BASE_JUR=@BASE_JUR and lc.PERMIT_CD=@PERMIT_CD and lc.PERMIT_SEQ_NBR=@PERMIT_SEQ_NBR)\r\n  where LOAD_CHART_UID=@LOAD_CHART_UID ORDER BY AXLE_UID";

        /// <summary>
        /// Returns one DTO per value-table row of the given chart uid, in AXLE_UID order, combined
        /// with this permit's descriptive chart columns where they exist; the list is empty, not
        /// null, when the chart uid has no value rows.
        /// </summary>
        public List<GenUtil.Dto.OO.McsPermitLoadChartDto>
               GetPermitLoadChartDtos(string basejurisdiction, string permitcode, int permitseqnbr, int loadchartuid)
        {
            logger.debug("Entering McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos()");
            List<McsPermitLoadChartDto> permitLoadChartDtos = new List<McsPermitLoadChartDto>();
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            try
            {
                dbConnection = getDatabaseConnection();
                #region Get Begins
                dbCommand = CreateDBCommand(dbConnection, QUERY_GET_PERMITLOADCHARTDTO);

                // Four slots for the four @ names in the query; the permit values only restrict
                // the join, while LOAD_CHART_UID alone decides which rows come back.
                DbParameter[] parameters = CreateDBParameter(dbCommand, 4);
                int p = 0;
                PopulateDBParameter(parameters[p++], "BASE_JUR", basejurisdiction);
                PopulateDBParameter(parameters[p++], "PERMIT_CD", permitcode);
                PopulateDBParameter(parameters[p++], "PERMIT_SEQ_NBR", permitseqnbr);
                PopulateDBParameter(parameters[p++], "LOAD_CHART_UID", loadchartuid);
                dbCommand.Parameters.AddRange(parameters);

                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // rsToPermitLoadChartValDtoVo does not set BaseJur, PermitCd, PermitSeqNbr,
                    // AllwAutoIssuance or AllwAutoSelected, so those keep the DTO's defaults in
                    // every returned item.
                    McsPermitLoadChartDto permitLoadChartDto = rsToPermitLoadChartValDtoVo(dataReader);
                    permitLoadChartDtos.Add(permitLoadChartDto);
                }
                #endregion Get Ends
            }
            catch (System.Exception dbe)
            {
                // Unlike the single-row CRUD methods, this catch takes any exception, not only
                // DbException, and rethrows it as System.Exception with the original kept as the
                // inner exception.
                logger.fatal("Exception in McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos():" + dbe);
                throw new System.Exception("Exception in McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos():" + dbe.Message, dbe);
            }
            finally
            {
                // Each object is null-checked because a failure can occur before it is assigned;
                // for example, if getDatabaseConnection throws, all three are still null here.
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dataReader != null) { dataReader.Close(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            // Reached only on success, because every failure is rethrown from the catch block.
            logger.debug("Exiting McsPermitLoadChartValDaoSql.GetPermitLoadChartValDtoVos()");
            return permitLoadChartDtos;
        }

        /// <summary>
        /// inserts a row into the table.
        /// </summary>
        /// <param name="mcsPermitLoadChartDto"></param>
        public void insertMcsPermitLoadChartDto(McsPermitLoadChartDto mcsPermitLoadChartDto)
        {
            // Writes one new row from the DTO; nothing is returned, and the DTO is not changed.
            logger.debug("Entering McsPermitLoadChartDaoSql.insertMcsPermitLoadChartDto()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            try
            {
                dbConnection = getDatabaseConnection();

                #region insert begins
                dbCommand = CreateDBCommand(dbConnection, SQL_INSERT_MCS_PERMIT_LOAD_CHART);

                // Creates 33 parameter slots, one for each Populate call below; a call past the
                // last slot would throw IndexOutOfRangeException, so the count and the calls must
                // change together.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 33);
                int paraCount = 0;
                // Each parameter carries the name of its @ placeholder, so the order of this array
                // need not follow the column order in the INSERT text.
                PopulateDBParameter(dbParameters[paraCount++], "ALLW_AUTO_ISSUANCE", mcsPermitLoadChartDto.AllwAutoIssuance);
                PopulateDBParameter(dbParameters[paraCount++], "ALLWD_HEIGHT", mcsPermitLoadChartDto.AllwdHeight);
                PopulateDBParameter(dbParameters[paraCount++], "ALLWD_LENGTH", mcsPermitLoadChartDto.AllwdLength);
                PopulateDBParameter(dbParameters[paraCount++], "ALLWD_WIDTH_MULTI_LANE", mcsPermitLoadChartDto.AllwdWidthMultiLane);
                PopulateDBParameter(dbParameters[paraCount++], "ALLWD_WIDTH_TWO_LANE", mcsPermitLoadChartDto.AllwdWidthTwoLane);
                PopulateDBParameter(dbParameters[paraCount++], "BASE_JUR", mcsPermitLoadChartDto.BaseJur);
                // The English and French description columns go through PopulateDBParameterNoCase,
                // while codes, numbers, flags and the audit columns use PopulateDBParameter; the
                // update method makes the same choice for each column, so both statements write a
                // column the same way.
                PopulateDBParameterNoCase(dbParameters[paraCount++], "EQUIP_TYPE_E", mcsPermitLoadChartDto.EquipTypeE);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "EQUIP_TYPE_F", mcsPermitLoadChartDto.EquipTypeF);
                PopulateDBParameter(dbParameters[paraCount++], "HEIGHT_HTA_ONLY", mcsPermitLoadChartDto.HeightHtaOnly);
                // The timestamp and user id come straight from the DTO; nothing here stamps them,
                // so the caller must set both before inserting.
                PopulateDBParameter(dbParameters[paraCount++], "LAST_UPD_TS", mcsPermitLoadChartDto.LastUpdTs);
                PopulateDBParameter(dbParameters[paraCount++], "LAST_UPD_USERID", mcsPermitLoadChartDto.LastUpdUserid);
                PopulateDBParameter(dbParameters[paraCount++], "LENGTH_HTA_ONLY", mcsPermitLoadChartDto.LengthHtaOnly);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_CATEGORY_E", mcsPermitLoadChartDto.LoadCategoryE);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_CATEGORY_F", mcsPermitLoadChartDto.LoadCategoryF);
                PopulateDBParameter(dbParameters[paraCount++], "LOAD_ID", mcsPermitLoadChartDto.LoadId);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_SUB_CATEGORY_E", mcsPermitLoadChartDto.LoadSubCategoryE);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_SUB_CATEGORY_F", mcsPermitLoadChartDto.LoadSubCategoryF);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_TYPE_E", mcsPermitLoadChartDto.LoadTypeE);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_TYPE_F", mcsPermitLoadChartDto.LoadTypeF);
                PopulateDBParameter(dbParameters[paraCount++], "OFFICE_ID", mcsPermitLoadChartDto.OfficeId);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_CD", mcsPermitLoadChartDto.PermitCd);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_SEQ_NBR", mcsPermitLoadChartDto.PermitSeqNbr);
                PopulateDBParameter(dbParameters[paraCount++], "WEIGHT_HTA_ONLY", mcsPermitLoadChartDto.WeightHtaOnly);
                PopulateDBParameter(dbParameters[paraCount++], "WEIGHT_SPC_ONLY", mcsPermitLoadChartDto.WeightSpcOnly);
                PopulateDBParameter(dbParameters[paraCount++], "WEIGHT_STD_ONLY", mcsPermitLoadChartDto.WeightStdOnly);
                PopulateDBParameter(dbParameters[paraCount++], "WEIGHT_ENH_ONLY", mcsPermitLoadChartDto.WeightEnhOnly);
                PopulateDBParameter(dbParameters[paraCount++], "WIDTH_HTA_ONLY", mcsPermitLoadChartDto.WidthHtaOnly);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "AUTHORIZING_LOAD_DESC_E", mcsPermitLoadChartDto.AuthorizingLoadDescE);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "AUTHORIZING_LOAD_DESC_F", mcsPermitLoadChartDto.AuthorizingLoadDescF);
                PopulateDBParameter(dbParameters[paraCount++], "HEIGHT_FILLABLE_F", mcsPermitLoadChartDto.HeightFillableF);
                PopulateDBParameter(dbParameters[paraCount++], "WIDTH_FILLABLE_F", mcsPermitLoadChartDto.WidthFillableF);
                PopulateDBParameter(dbParameters[paraCount++], "LENGTH_FILLABLE_F", mcsPermitLoadChartDto.LengthFillableF);
                PopulateDBParameter(dbParameters[paraCount++], "ALLW_AUTO_SELECTED", mcsPermitLoadChartDto.AllwAutoSelected);

                dbCommand.Parameters.AddRange(dbParameters);
                // The affected-row count is not used; errors reported by the database arrive as
                // DbException and are handled by the catch below.
                dbCommand.ExecuteNonQuery();
                #endregion insert ends
            }
            catch (DbException dbe)
            {
                // Only DbException is logged and wrapped here, with a text form of the whole DTO
                // from StringUtil.InvokeMethods. Any other exception passes out unchanged; for
                // example, a null DTO throws NullReferenceException at the first property read and
                // is neither logged nor wrapped.
                logger.fatal("Exception in McsPermitLoadChartDaoSql.insertMcsPermitLoadChartDto()-Data[" +
                     StringUtil.InvokeMethods(mcsPermitLoadChartDto) +
                     "]:" + dbe.Message);
                throw new System.Exception("Exception in McsPermitLoadChartDaoSql.insertMcsPermitLoadChartDto():" + dbe.Message, dbe);
            }
            finally
            {
                // There is no reader in this method, so only the command and the connection need
                // closing.
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            logger.debug("Exiting McsPermitLoadChartDaoSql.insertMcsPermitLoadChartDto()");
        }

        /// <summary>
        /// Gets a unique McsPermitLoadChartDto.
        /// </summary>
        /// <param name="baseJur"></param>
        /// <param name="loadId"></param>
        /// <param name="permitCd"></param>
        /// <param name="permitSeqNbr"></param>
        public McsPermitLoadChartDto getMcsPermitLoadChartDto(string baseJur, int loadId, string permitCd, int permitSeqNbr)
        {
            // Returns the row for one full key, or null when none exists.
            logger.debug("Entering McsPermitLoadChartDaoSql.getMcsPermitLoadChartDto()");
            // paraMap is used only to describe the arguments in the failure log through
            // StringUtil.GiveStringOfParas; its keys are the argument names, not the column names.
            Dictionary<string, Object> paraMap = new Dictionary<string, Object>();
            paraMap.Add("baseJur", baseJur);
            paraMap.Add("loadId", loadId);
            paraMap.Add("permitCd", permitCd);
            paraMap.Add("permitSeqNbr", permitSeqNbr);
            

            McsPermitLoadChartDto dto = null;
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            try
            {
                dbConnection = getDatabaseConnection();

                #region Get Begins
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_MCS_PERMIT_LOAD_CHART);

                // Four slots for the four key columns in the WHERE clause of the select.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 4);
                int paraCount = 0;
                PopulateDBParameter(dbParameters[paraCount++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParameters[paraCount++], "LOAD_ID", loadId);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_SEQ_NBR", permitSeqNbr);
                

                dbCommand.Parameters.AddRange(dbParameters);

                dataReader = dbCommand.ExecuteReader();
                // Only the first row is read; with all four key columns matched, at most one row
                // is expected. When there is no row, dto stays null, so callers must check for
                // null.
                if (dataReader.Read())
                {
                    dto = rsToDto(dataReader);
                }

                #endregion Get Ends
            }
            catch (DbException dbe)
            {
                // The fatal log lists the four key arguments from paraMap, so the failing key can
                // be found without the DTO.
                logger.fatal("Exception in McsPermitLoadChartDaoSql.getMcsPermitLoadChartDto()-Data[" +
                    StringUtil.GiveStringOfParas(paraMap) +
                    "]:" + dbe.Message);
                throw new System.Exception("Exception in McsPermitLoadChartDaoSql.getMcsPermitLoadChartDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dataReader != null) { dataReader.Close(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            logger.debug("Exiting McsPermitLoadChartDaoSql.getMcsPermitLoadChartDto()");
            return dto;
        }

        /// <summary>
        /// updates a row in the table.
        /// </summary>
        /// <param name="mcsPermitLoadChartDto"></param>
        public void updateMcsPermitLoadChartDto(McsPermitLoadChartDto mcsPermitLoadChartDto)
        {
            // Overwrites the 29 non-key columns of the row whose four key values are in the DTO.
            logger.debug("Entering McsPermitLoadChartDaoSql.updateMcsPermitLoadChartDto()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            try
            {
                dbConnection = getDatabaseConnection();

                #region update begins
                dbCommand = CreateDBCommand(dbConnection, SQL_UPDATE_MCS_PERMIT_LOAD_CHART);

                // 33 slots: 29 values for the SET list and 4 for the WHERE clause.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 33);
                int paraCount = 0;
                PopulateDBParameter(dbParameters[paraCount++], "ALLW_AUTO_ISSUANCE", mcsPermitLoadChartDto.AllwAutoIssuance);
                PopulateDBParameter(dbParameters[paraCount++], "ALLWD_HEIGHT", mcsPermitLoadChartDto.AllwdHeight);
                PopulateDBParameter(dbParameters[paraCount++], "ALLWD_LENGTH", mcsPermitLoadChartDto.AllwdLength);
                PopulateDBParameter(dbParameters[paraCount++], "ALLWD_WIDTH_MULTI_LANE", mcsPermitLoadChartDto.AllwdWidthMultiLane);
                PopulateDBParameter(dbParameters[paraCount++], "ALLWD_WIDTH_TWO_LANE", mcsPermitLoadChartDto.AllwdWidthTwoLane);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "EQUIP_TYPE_E", mcsPermitLoadChartDto.EquipTypeE);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "EQUIP_TYPE_F", mcsPermitLoadChartDto.EquipTypeF);
                PopulateDBParameter(dbParameters[paraCount++], "HEIGHT_HTA_ONLY", mcsPermitLoadChartDto.HeightHtaOnly);
                PopulateDBParameter(dbParameters[paraCount++], "LAST_UPD_TS", mcsPermitLoadChartDto.LastUpdTs);
                PopulateDBParameter(dbParameters[paraCount++], "LAST_UPD_USERID", mcsPermitLoadChartDto.LastUpdUserid);
                PopulateDBParameter(dbParameters[paraCount++], "LENGTH_HTA_ONLY", mcsPermitLoadChartDto.LengthHtaOnly);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_CATEGORY_E", mcsPermitLoadChartDto.LoadCategoryE);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_CATEGORY_F", mcsPermitLoadChartDto.LoadCategoryF);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_SUB_CATEGORY_E", mcsPermitLoadChartDto.LoadSubCategoryE);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_SUB_CATEGORY_F", mcsPermitLoadChartDto.LoadSubCategoryF);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_TYPE_E", mcsPermitLoadChartDto.LoadTypeE);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "LOAD_TYPE_F", mcsPermitLoadChartDto.LoadTypeF);
                PopulateDBParameter(dbParameters[paraCount++], "OFFICE_ID", mcsPermitLoadChartDto.OfficeId);
                PopulateDBParameter(dbParameters[paraCount++], "WEIGHT_HTA_ONLY", mcsPermitLoadChartDto.WeightHtaOnly);
                PopulateDBParameter(dbParameters[paraCount++], "WEIGHT_SPC_ONLY", mcsPermitLoadChartDto.WeightSpcOnly);
                PopulateDBParameter(dbParameters[paraCount++], "WEIGHT_STD_ONLY", mcsPermitLoadChartDto.WeightStdOnly);
                PopulateDBParameter(dbParameters[paraCount++], "WEIGHT_ENH_ONLY", mcsPermitLoadChartDto.WeightEnhOnly);
                PopulateDBParameter(dbParameters[paraCount++], "WIDTH_HTA_ONLY", mcsPermitLoadChartDto.WidthHtaOnly);
                // These four fill the WHERE clause, so the DTO's key values choose the row;
                // changing a key in the DTO targets a different row rather than renaming the
                // existing one.
                PopulateDBParameter(dbParameters[paraCount++], "BASE_JUR", mcsPermitLoadChartDto.BaseJur);
                PopulateDBParameter(dbParameters[paraCount++], "LOAD_ID", mcsPermitLoadChartDto.LoadId);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_CD", mcsPermitLoadChartDto.PermitCd);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_SEQ_NBR", mcsPermitLoadChartDto.PermitSeqNbr);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "AUTHORIZING_LOAD_DESC_E", mcsPermitLoadChartDto.AuthorizingLoadDescE);
                PopulateDBParameterNoCase(dbParameters[paraCount++], "AUTHORIZING_LOAD_DESC_F", mcsPermitLoadChartDto.AuthorizingLoadDescF);
                PopulateDBParameter(dbParameters[paraCount++], "HEIGHT_FILLABLE_F", mcsPermitLoadChartDto.HeightFillableF);
                PopulateDBParameter(dbParameters[paraCount++], "WIDTH_FILLABLE_F", mcsPermitLoadChartDto.WidthFillableF);
                PopulateDBParameter(dbParameters[paraCount++], "LENGTH_FILLABLE_F", mcsPermitLoadChartDto.LengthFillableF);
                PopulateDBParameter(dbParameters[paraCount++], "ALLW_AUTO_SELECTED", mcsPermitLoadChartDto.AllwAutoSelected);
                dbCommand.Parameters.AddRange(dbParameters);
                // If no row matches the key, nothing changes and no error is raised, because the
                // affected-row count is not checked.
                dbCommand.ExecuteNonQuery();
                #endregion update ends
            }
            catch (DbException dbe)
            {
                // Only DbException is logged, together with the DTO's text form, and rethrown as
                // System.Exception; other exceptions pass out unchanged.
                logger.fatal("Exception in McsPermitLoadChartDaoSql.updateMcsPermitLoadChartDto()-Data[" +
                   StringUtil.InvokeMethods(mcsPermitLoadChartDto) +
                    "]:" + dbe.Message);
                throw new System.Exception("Exception in McsPermitLoadChartDaoSql.updateMcsPermitLoadChartDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            logger.debug("Exiting McsPermitLoadChartDaoSql.updateMcsPermitLoadChartDto()");
        }


        /// <summary>
        /// Deletes the a unique McsPermitLoadChartDto.
        /// </summary>
        /// <param name="baseJur"></param>
        /// <param name="loadId"></param>
        /// <param name="permitCd"></param>
        /// <param name="permitSeqNbr"></param>
        public void deleteMcsPermitLoadChartDto(string baseJur, int loadId, string permitCd, int permitSeqNbr)
        {
            // Removes the row for one full key.
            logger.debug("Entering McsPermitLoadChartDaoSql.deleteMcsPermitLoadChartDto()");
            // Used only in the failure log, as in getMcsPermitLoadChartDto.
            Dictionary<string, Object> paraMap = new Dictionary<string, Object>();
            paraMap.Add("baseJur", baseJur);
            paraMap.Add("loadId", loadId);
            paraMap.Add("permitCd", permitCd);
            paraMap.Add("permitSeqNbr", permitSeqNbr);
            
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            try
            {
                dbConnection = getDatabaseConnection();
                #region delete begins
                dbCommand = CreateDBCommand(dbConnection, SQL_DELETE_MCS_PERMIT_LOAD_CHART);

                // Four slots, one for each key column in the DELETE's WHERE clause.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 4);
                int paraCount = 0;
                PopulateDBParameter(dbParameters[paraCount++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParameters[paraCount++], "LOAD_ID", loadId);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_SEQ_NBR", permitSeqNbr);


                dbCommand.Parameters.AddRange(dbParameters);
                // The affected-row count is not used, so deleting a key that does not exist
                // finishes quietly.
                dbCommand.ExecuteNonQuery();
                #endregion delete ends
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitLoadChartDaoSql.deleteMcsPermitLoadChartDto()-Data[" +
                   StringUtil.GiveStringOfParas(paraMap) +
                    "]:" + dbe.Message);
                throw new System.Exception("Exception in McsPermitLoadChartDaoSql.deleteMcsPermitLoadChartDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            logger.debug("Exiting McsPermitLoadChartDaoSql.deleteMcsPermitLoadChartDto()");
        }

        /// <summary>
        /// Copies every column of a Select * row into a new DTO by column name. The caller must
        /// already have moved the reader to a row with Read; a null reader gives null. The four
        /// ALLWD_* columns are read as decimal, LAST_UPD_TS as a date-time, LOAD_ID and
        /// PERMIT_SEQ_NBR as int, and every other column, including the *_HTA_ONLY, *_ONLY weight
        /// and *_FILLABLE_F columns, as a string.
        /// </summary>
        private GenUtil.Dto.OO.McsPermitLoadChartDto rsToDto(DbDataReader dr)
        {
            GenUtil.Dto.OO.McsPermitLoadChartDto voReturn = null;
            if (dr != null)
            {
                voReturn = new GenUtil.Dto.OO.McsPermitLoadChartDto();

                voReturn.AllwAutoIssuance = getStringValue(dr, "ALLW_AUTO_ISSUANCE");
                voReturn.AllwdHeight = getDecimalValue(dr, "ALLWD_HEIGHT");
                voReturn.AllwdLength = getDecimalValue(dr, "ALLWD_LENGTH");
                voReturn.AllwdWidthMultiLane = getDecimalValue(dr, "ALLWD_WIDTH_MULTI_LANE");
                voReturn.AllwdWidthTwoLane = getDecimalValue(dr, "ALLWD_WIDTH_TWO_LANE");
                voReturn.BaseJur = getStringValue(dr, "BASE_JUR");
                voReturn.EquipTypeE = getStringValue(dr, "EQUIP_TYPE_E");
                voReturn.EquipTypeF = getStringValue(dr, "EQUIP_TYPE_F");
                voReturn.HeightHtaOnly = getStringValue(dr, "HEIGHT_HTA_ONLY");
                voReturn.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                voReturn.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                voReturn.LengthHtaOnly = getStringValue(dr, "LENGTH_HTA_ONLY");
                voReturn.LoadCategoryE = getStringValue(dr, "LOAD_CATEGORY_E");
                voReturn.LoadCategoryF = getStringValue(dr, "LOAD_CATEGORY_F");
                voReturn.LoadId = getIntValue(dr, "LOAD_ID");
                voReturn.LoadSubCategoryE = getStringValue(dr, "LOAD_SUB_CATEGORY_E");
                voReturn.LoadSubCategoryF = getStringValue(dr, "LOAD_SUB_CATEGORY_F");
                voReturn.LoadTypeE = getStringValue(dr, "LOAD_TYPE_E");
                voReturn.LoadTypeF = getStringValue(dr, "LOAD_TYPE_F");
                voReturn.OfficeId = getStringValue(dr, "OFFICE_ID");
                voReturn.PermitCd = getStringValue(dr, "PERMIT_CD");
                voReturn.PermitSeqNbr = getIntValue(dr, "PERMIT_SEQ_NBR");
                voReturn.WeightHtaOnly = getStringValue(dr, "WEIGHT_HTA_ONLY");
                voReturn.WeightSpcOnly = getStringValue(dr, "WEIGHT_SPC_ONLY");
                voReturn.WeightStdOnly = getStringValue(dr, "WEIGHT_STD_ONLY");
                voReturn.WeightEnhOnly = getStringValue(dr, "WEIGHT_ENH_ONLY");
                voReturn.WidthHtaOnly = getStringValue(dr, "WIDTH_HTA_ONLY");
                voReturn.AuthorizingLoadDescE = getStringValue(dr, "AUTHORIZING_LOAD_DESC_E");
                voReturn.AuthorizingLoadDescF = getStringValue(dr, "AUTHORIZING_LOAD_DESC_F");
                voReturn.HeightFillableF = getStringValue(dr, "HEIGHT_FILLABLE_F");
                voReturn.WidthFillableF = getStringValue(dr, "WIDTH_FILLABLE_F");
                voReturn.LengthFillableF = getStringValue(dr, "LENGTH_FILLABLE_F");
                voReturn.AllwAutoSelected = getStringValue(dr, "ALLW_AUTO_SELECTED");

            }
            return voReturn;
        }



        /// <summary>
        /// Same column-by-column mapping as rsToDto, but it fills McsPermitLoadChartDtoVo; when a
        /// column is added to the table, both mappers need the same new line.
        /// </summary>
        private McsPermitLoadChartDtoVo rsToMcsPermitLoadChartDtoVo(DbDataReader dr)
        {
            McsPermitLoadChartDtoVo voReturn = null;
            if (dr != null)
            {
                voReturn = new McsPermitLoadChartDtoVo();

                voReturn.AllwAutoIssuance = getStringValue(dr, "ALLW_AUTO_ISSUANCE");
                voReturn.AllwdHeight = getDecimalValue(dr, "ALLWD_HEIGHT");
                voReturn.AllwdLength = getDecimalValue(dr, "ALLWD_LENGTH");
                voReturn.AllwdWidthMultiLane = getDecimalValue(dr, "ALLWD_WIDTH_MULTI_LANE");
                voReturn.AllwdWidthTwoLane = getDecimalValue(dr, "ALLWD_WIDTH_TWO_LANE");
                voReturn.BaseJur = getStringValue(dr, "BASE_JUR");
                voReturn.EquipTypeE = getStringValue(dr, "EQUIP_TYPE_E");
                voReturn.EquipTypeF = getStringValue(dr, "EQUIP_TYPE_F");
                voReturn.HeightHtaOnly = getStringValue(dr, "HEIGHT_HTA_ONLY");
                voReturn.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                voReturn.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                voReturn.LengthHtaOnly = getStringValue(dr, "LENGTH_HTA_ONLY");
                voReturn.LoadCategoryE = getStringValue(dr, "LOAD_CATEGORY_E");
                voReturn.LoadCategoryF = getStringValue(dr, "LOAD_CATEGORY_F");
                voReturn.LoadId = getIntValue(dr, "LOAD_ID");
                voReturn.LoadSubCategoryE = getStringValue(dr, "LOAD_SUB_CATEGORY_E");
                voReturn.LoadSubCategoryF = getStringValue(dr, "LOAD_SUB_CATEGORY_F");
                voReturn.LoadTypeE = getStringValue(dr, "LOAD_TYPE_E");
                voReturn.LoadTypeF = getStringValue(dr, "LOAD_TYPE_F");
                voReturn.OfficeId = getStringValue(dr, "OFFICE_ID");
                voReturn.PermitCd = getStringValue(dr, "PERMIT_CD");
                voReturn.PermitSeqNbr = getIntValue(dr, "PERMIT_SEQ_NBR");
                voReturn.WeightHtaOnly = getStringValue(dr, "WEIGHT_HTA_ONLY");
                voReturn.WeightSpcOnly = getStringValue(dr, "WEIGHT_SPC_ONLY");
                voReturn.WeightStdOnly = getStringValue(dr, "WEIGHT_STD_ONLY");
                voReturn.WeightEnhOnly = getStringValue(dr, "WEIGHT_ENH_ONLY");
                voReturn.WidthHtaOnly = getStringValue(dr, "WIDTH_HTA_ONLY");
                voReturn.AuthorizingLoadDescE = getStringValue(dr, "AUTHORIZING_LOAD_DESC_E");
                voReturn.AuthorizingLoadDescF = getStringValue(dr, "AUTHORIZING_LOAD_DESC_F");
                voReturn.HeightFillableF = getStringValue(dr, "HEIGHT_FILLABLE_F");
                voReturn.WidthFillableF = getStringValue(dr, "WIDTH_FILLABLE_F");
                voReturn.LengthFillableF = getStringValue(dr, "LENGTH_FILLABLE_F");
                voReturn.AllwAutoSelected = getStringValue(dr, "ALLW_AUTO_SELECTED");

            }
            return voReturn;
        }

        /// <summary>
        /// Maps a row of the joined value and chart query, so it reads only columns that query
        /// returns: measurements, weights, load id and audit columns from lcv.*, and descriptive
        /// columns from the chart side. The permit key and the two ALLW_AUTO_* columns are not
        /// read.
        /// </summary>
        private McsPermitLoadChartDto rsToPermitLoadChartValDtoVo(DbDataReader dr)
        {
            McsPermitLoadChartDto voReturn = null;
            if (dr != null)
            {
                voReturn = new McsPermitLoadChartDto();

                voReturn.AllwdHeight = getDecimalValue(dr, "ALLWD_HEIGHT");
                voReturn.AllwdLength = getDecimalValue(dr, "ALLWD_LENGTH");
                voReturn.AllwdWidthMultiLane = getDecimalValue(dr, "ALLWD_WIDTH_MULTI_LANE");
                voReturn.AllwdWidthTwoLane = getDecimalValue(dr, "ALLWD_WIDTH_TWO_LANE");
                voReturn.HeightHtaOnly = getStringValue(dr, "HEIGHT_HTA_ONLY");
                voReturn.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                voReturn.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                voReturn.LengthHtaOnly = getStringValue(dr, "LENGTH_HTA_ONLY");
                voReturn.LoadId = getIntValue(dr, "LOAD_ID");
                voReturn.OfficeId = getStringValue(dr, "OFFICE_ID");
                voReturn.WeightHtaOnly = getStringValue(dr, "WEIGHT_HTA_ONLY");
                voReturn.WeightSpcOnly = getStringValue(dr, "WEIGHT_SPC_ONLY");
                voReturn.WeightStdOnly = getStringValue(dr, "WEIGHT_STD_ONLY");
                voReturn.WeightEnhOnly = getStringValue(dr, "WEIGHT_ENH_ONLY");
                voReturn.WidthHtaOnly = getStringValue(dr, "WIDTH_HTA_ONLY");

                // These come from the chart table through the left join, so they hold NULL column
                // values whenever the permit has no chart row for this LOAD_ID.
                voReturn.LoadCategoryE = getStringValue(dr, "LOAD_CATEGORY_E");
                voReturn.LoadCategoryF = getStringValue(dr, "LOAD_CATEGORY_F");
                voReturn.LoadTypeE = getStringValue(dr, "LOAD_TYPE_E");
                voReturn.LoadTypeF = getStringValue(dr, "LOAD_TYPE_F");
                voReturn.LoadSubCategoryE = getStringValue(dr, "LOAD_SUB_CATEGORY_E");
                voReturn.LoadSubCategoryF = getStringValue(dr, "LOAD_SUB_CATEGORY_F");
                voReturn.EquipTypeE = getStringValue(dr, "EQUIP_TYPE_E");
                voReturn.EquipTypeF = getStringValue(dr, "EQUIP_TYPE_F");
                voReturn.AuthorizingLoadDescE = getStringValue(dr, "AUTHORIZING_LOAD_DESC_E");
                voReturn.AuthorizingLoadDescF = getStringValue(dr, "AUTHORIZING_LOAD_DESC_F");
                voReturn.HeightFillableF = getStringValue(dr, "HEIGHT_FILLABLE_F");
                voReturn.WidthFillableF = getStringValue(dr, "WIDTH_FILLABLE_F");
                voReturn.LengthFillableF = getStringValue(dr, "LENGTH_FILLABLE_F");
            }
            return voReturn;
        }

        /// <summary>
        /// Returns the largest LOAD_ID stored for one permit.
        /// </summary>
        public int getMaxLoadID(string baseJuris, string permitCode, int permitSeqNbr)
        {
            logger.debug("Entering in McsPermitLoadChartDaoSql.getMaxLoadID()");
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dr = null;
            // Stays 0 only if the reader yields no row.
            int loadID = 0;

            Dictionary<string, Object> paraMap = new Dictionary<string, Object>();
            paraMap.Add("baseJuris", baseJuris);
            paraMap.Add("permitCode", permitCode);
            paraMap.Add("permitSeqNbr", permitSeqNbr);

            try
            {
                dbConnection = getDatabaseConnection();
                // GET_MAX_LOAD_ID is declared further down; static field initializers all run
                // before the class is first used, so its position in the file does not matter.
                dbCommand = CreateDBCommand(dbConnection, GET_MAX_LOAD_ID);
                // Three slots for the three permit-key placeholders, filled by fixed index instead
                // of a counter.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 3);
                PopulateDBParameter(dbParameters[0], "BASE_JUR", baseJuris);
                PopulateDBParameter(dbParameters[1], "PERMIT_CD", permitCode);
                PopulateDBParameter(dbParameters[2], "PERMIT_SEQ_NBR", permitSeqNbr);
                dbCommand.Parameters.AddRange(dbParameters);
                dr = dbCommand.ExecuteReader();

                // MAX returns exactly one row even when no rows match, with a NULL value in that
                // case; what comes back then depends on how getIntValue treats NULL.
                if (dr.Read())
                {
                    loadID = getIntValue(dr, "LOAD_ID");
                }
            }
            catch (Exception e)
            {
                // Catches every exception type, logs the permit-key arguments, and rethrows a
                // DaoException rather than the System.Exception thrown by the other methods, so
                // callers of this method catch a different type.
                logger.fatal("Exception in McsPermitLoadChartDaoSql.getMaxLoadID()-Data[" +
                  StringUtil.GiveStringOfParas(paraMap) +
                   "] " + e);
                throw new DaoException("Exception in McsPermitLoadChartDaoSql.getMaxLoadID(): " + e.Message, e);
            }
            finally
            {
                // Here the reader is closed before the command is disposed, and then the
                // connection is closed.
                if (dr != null) { dr.Close(); }
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            logger.debug("Ending of McsPermitLoadChartDaoSql.getMaxLoadID()");
            return loadID;
        }

        /// <summary>
        /// The LOAD_ID alias gives the aggregate a column name that getIntValue can read by name.
        /// </summary>
        private static string GET_MAX_LOAD_ID = "SELECT MAX(LOAD_ID) AS LOAD_ID FROM coo.MCS_PERMIT_LOAD_CHART \r\n              WHERE BASE_JUR = @BASE_JUR AND\r\n                    PERMIT_CD = @PERMIT_CD AND\r\n                    PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";
        #region MCW-2788
        /// <summary>
        /// Returns every chart row of one permit as McsPermitLoadChartDtoVo objects. The list is
        /// empty when the permit has no rows, and its order is whatever the database returns,
        /// because the query has no ORDER BY.
        /// </summary>
        public List<McsPermitLoadChartDtoVo> getMcsPermitLoadChartDtoVos(string baseJur, string permitCd, int permitSeqNbr)
        {
            logger.debug("Entering McsPermitLoadChartDaoSql.getMcsPermitLoadChartDtoVos()");
            Dictionary<string, Object> paraMap = new Dictionary<string, Object>();
            paraMap.Add("baseJur", baseJur);
            paraMap.Add("permitCd", permitCd);
            paraMap.Add("permitSeqNbr", permitSeqNbr);
            List<McsPermitLoadChartDtoVo> dtoVos = new List<McsPermitLoadChartDtoVo>();
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            try
            {
                dbConnection = getDatabaseConnection();

                #region Get Begins
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_MCS_PERMIT_LOAD_CHART_ALL);

                // Three slots for the permit key; LOAD_ID is left out, so all loads of the permit
                // match.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 3);
                int paraCount = 0;
                PopulateDBParameter(dbParameters[paraCount++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_SEQ_NBR", permitSeqNbr);


                dbCommand.Parameters.AddRange(dbParameters);

                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // Each row goes through rsToMcsPermitLoadChartDtoVo, which reads the same
                    // columns as rsToDto.
                    dtoVos.Add(rsToMcsPermitLoadChartDtoVo(dataReader));
                }
                #endregion Get Ends
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitLoadChartDaoSql.getMcsPermitLoadChartDtoVos()-Data[" +
                    StringUtil.GiveStringOfParas(paraMap) +
                    "]:" + dbe.Message);
                // Only DbException is wrapped; failures of any other type pass out of this method
                // unlogged.
                throw new System.Exception("Exception in McsPermitLoadChartDaoSql.getMcsPermitLoadChartDtoVos():" + dbe.Message, dbe);
            }
            finally
            {
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dataReader != null) { dataReader.Close(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            logger.debug("Exiting McsPermitLoadChartDaoSql.getMcsPermitLoadChartDtoVos()");
            return dtoVos;
        }




        /// <summary>
        /// Runs the same all-rows query as getMcsPermitLoadChartDtoVos but returns
        /// McsPermitLoadChartDto objects built by rsToDto; the list is empty when nothing matches.
        /// </summary>
        public List<GenUtil.Dto.OO.McsPermitLoadChartDto> getMcsPermitLoadChartDtos(string baseJur, string permitCd, int permitSeqNbr)
        {
            logger.debug("Entering McsPermitLoadChartDaoSql.getMcsPermitLoadChartDtos()");
            Dictionary<string, Object> paraMap = new Dictionary<string, Object>();
            paraMap.Add("baseJur", baseJur);
            paraMap.Add("permitCd", permitCd);
            paraMap.Add("permitSeqNbr", permitSeqNbr);
            List<GenUtil.Dto.OO.McsPermitLoadChartDto> dtos = new List<GenUtil.Dto.OO.McsPermitLoadChartDto>();
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            try
            {
                dbConnection = getDatabaseConnection();

                #region Get Begins
                dbCommand = CreateDBCommand(dbConnection, SQL_GET_MCS_PERMIT_LOAD_CHART_ALL);

                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 3);
                int paraCount = 0;
                PopulateDBParameter(dbParameters[paraCount++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_SEQ_NBR", permitSeqNbr);


                dbCommand.Parameters.AddRange(dbParameters);

                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // rsToDto never returns null here, because the reader is not null inside the
                    // loop.
                    dtos.Add(rsToDto(dataReader));
                }
                #endregion Get Ends
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitLoadChartDaoSql.getMcsPermitLoadChartDtos()-Data[" +
                    StringUtil.GiveStringOfParas(paraMap) +
                    "]:" + dbe.Message);
                throw new System.Exception("Exception in McsPermitLoadChartDaoSql.getMcsPermitLoadChartDtos():" + dbe.Message, dbe);
            }
            finally
            {
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dataReader != null) { dataReader.Close(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            logger.debug("Exiting McsPermitLoadChartDaoSql.getMcsPermitLoadChartDtos()");
            return dtos;
        }

        /// <summary>
        /// First step of the lookup chain: returns the distinct load categories of one permit in
        /// the preferred language, with blank values dropped.
        /// </summary>
        public List<string> getLoadCategoryByPermit(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference)
        {
            logger.debug("Entering McsPermitLoadChartDaoSql.getLoadCategoryByPermit()");

            // Only a value equal to the FRENCH constant selects the French column; any other
            // preference, null included, falls back to the English column.
            string LoadCat = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH?"LOAD_CATEGORY_F" : "LOAD_CATEGORY_E";

            // Only the column name is joined into the text, and it is one of two fixed literals;
            // the permit values are still bound as parameters. No ORDER BY is given, so the list
            // order is not fixed. The code reads the result back under the same column name it
            // selected.
            string sql = " SELECT DISTINCT("+LoadCat+") from coo.MCS_PERMIT_LOAD_CHART\r\n            where BASE_JUR = @BASE_JUR              \r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR";

            List<string> categoryList = new List<string>();
                 
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            try
            {
                dbConnection = getDatabaseConnection();

               
                dbCommand = CreateDBCommand(dbConnection,sql);
                // Three slots for the three permit-key placeholders in the assembled query.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 3);

                int paraCount = 0;
                PopulateDBParameter(dbParameters[paraCount++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_SEQ_NBR", permitSeqNbr);


                dbCommand.Parameters.AddRange(dbParameters);

                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    string category = getStringValue(dataReader, LoadCat);
                    // Values that StringUtil.isBlank rejects are skipped, so the list can be
                    // shorter than the number of distinct rows returned.
                    if (!StringUtil.isBlank(category))
                    {
                        categoryList.Add(category);
                    }
                   
                }
            }
            catch (Exception dbe)
            {
               
                // Any exception is logged and rethrown as System.Exception with the original as
                // the inner exception; the arguments are not included in this log line.
                logger.fatal("Exception in McsPermitLoadChartDaoSql.getLoadCategoryByPermit():" + dbe);
                throw new System.Exception("Exception in McsPermitLoadChartDaoSql.getLoadCategoryByPermit():" + dbe.Message, dbe);
            }
            finally
            {
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dataReader != null) { dataReader.Close(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            logger.debug("Exiting McsPermitLoadChartDaoSql.getLoadCategoryByPermit()");
            return categoryList;
        }


        /// <summary>
        /// Second step of the chain: returns the distinct sub-categories of the permit rows under
        /// one category. The category must be given in the preferred language, because it is
        /// compared with that language's category column.
        /// </summary>
        public List<string> getSubCategoryByCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference,string category)
        {
            logger.debug("Entering McsPermitLoadChartDaoSql.getSubCategoryByCategory()");

            string LoadCat = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "LOAD_CATEGORY_F" : "LOAD_CATEGORY_E";

            string LoadSubCateg = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "LOAD_SUB_CATEGORY_F" : "LOAD_SUB_CATEGORY_E";


            // Example: with the FRENCH preference, this selects DISTINCT(LOAD_SUB_CATEGORY_F)
            // where LOAD_CATEGORY_F equals @category; with any other preference, both columns are
            // the _E ones.
            string sql = " SELECT DISTINCT(" + LoadSubCateg + ") from coo.MCS_PERMIT_LOAD_CHART\r\n              where BASE_JUR = @BASE_JUR              \r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR\r\n              and " + LoadCat + "= @category";

            List<string> subCategoryList = new List<string>();

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            try
            {
                dbConnection = getDatabaseConnection();


                dbCommand = CreateDBCommand(dbConnection, sql);
                // Four slots: the permit key plus the category filter.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 4);

                int paraCount = 0;
                PopulateDBParameter(dbParameters[paraCount++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_SEQ_NBR", permitSeqNbr);
                // The name given here must match the @category placeholder written into the SQL
                // above.
                PopulateDBParameter(dbParameters[paraCount++], "category", category);


                dbCommand.Parameters.AddRange(dbParameters);

                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // The row is read under the same language-chosen column name that was
                    // selected, and blank sub-categories are dropped.
                    string subcategory = getStringValue(dataReader, LoadSubCateg);
                    if (!StringUtil.isBlank(subcategory))
                    {
                        subCategoryList.Add(subcategory);
                    }
                }
            }
            catch (Exception dbe)
            {

                logger.fatal("Exception in McsPermitLoadChartDaoSql.getSubCategoryByCategory():" + dbe);
                throw new System.Exception("Exception in McsPermitLoadChartDaoSql.getSubCategoryByCategory():" + dbe.Message, dbe);
            }
            finally
            {
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dataReader != null) { dataReader.Close(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            logger.debug("Exiting McsPermitLoadChartDaoSql.getSubCategoryByCategory()");
            return subCategoryList;
        }


        /// <summary>
        /// Third step of the chain: returns the distinct load types for one category and
        /// sub-category of the permit. Both filter values must be in the preferred language.
        /// </summary>
        public List<string> getLoadTypeBySubCategory(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string categoryVal,string subCategoryVal)
        {
            logger.debug("Entering McsPermitLoadChartDaoSql.getLoadTypeBySubCategory()");

            string LoadCat = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "LOAD_CATEGORY_F" : "LOAD_CATEGORY_E";

            string LoadSubCateg = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "LOAD_SUB_CATEGORY_F" : "LOAD_SUB_CATEGORY_E";

            string LoadType = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "LOAD_TYPE_F" : "LOAD_TYPE_E";

            // Example: with the English preference, this selects DISTINCT(LOAD_TYPE_E) where
            // LOAD_CATEGORY_E equals @Category and LOAD_SUB_CATEGORY_E equals @SubCategory; the
            // French preference switches all three columns to _F.
            string sql = " SELECT DISTINCT(" + LoadType + ") from coo.MCS_PERMIT_LOAD_CHART\r\n            where BASE_JUR = @BASE_JUR              \r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR\r\n              and " + LoadCat + "= @Category\r\n             and " + LoadSubCateg + "= @SubCategory";

            List<string> loadTypeList = new List<string>();

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            try
            {
                dbConnection = getDatabaseConnection();


                dbCommand = CreateDBCommand(dbConnection, sql);
                // Five slots: the permit key plus the two filters, named Category and SubCategory
                // to match the placeholders in this query.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 5);

                int paraCount = 0;
                PopulateDBParameter(dbParameters[paraCount++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_SEQ_NBR", permitSeqNbr);
                PopulateDBParameter(dbParameters[paraCount++], "Category", categoryVal);
                PopulateDBParameter(dbParameters[paraCount++], "SubCategory", subCategoryVal);

                dbCommand.Parameters.AddRange(dbParameters);

                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    // Blank load types are skipped, as in the earlier steps.
                    string LoadTyp = getStringValue(dataReader, LoadType);
                    if (!StringUtil.isBlank(LoadTyp))
                    {
                        loadTypeList.Add(LoadTyp);
                    }
                }
            }
            catch (Exception dbe)
            {

                logger.fatal("Exception in McsPermitLoadChartDaoSql.getLoadTypeBySubCategory():" + dbe);
                throw new System.Exception("Exception in McsPermitLoadChartDaoSql.getLoadTypeBySubCategory():" + dbe.Message, dbe);
            }
            finally
            {
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dataReader != null) { dataReader.Close(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            logger.debug("Exiting McsPermitLoadChartDaoSql.getLoadTypeBySubCategory()");
            return loadTypeList;
        }

        /// <summary>
        /// Fourth step of the chain: returns the distinct equipment types for one category,
        /// sub-category and load type of the permit. All three filters must be in the preferred
        /// language.
        /// </summary>
        public List<string> getEquipmentTypeByLoadType(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string categoryVal, string subCategoryVal, string loadtypeVal)
        {
            logger.debug("Entering McsPermitLoadChartDaoSql.getEquipmentTypeByLoadType()");

            string LoadCat = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "LOAD_CATEGORY_F" : "LOAD_CATEGORY_E";

            string LoadType = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "LOAD_TYPE_F" : "LOAD_TYPE_E";

            string LoadSubCateg = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "LOAD_SUB_CATEGORY_F" : "LOAD_SUB_CATEGORY_E";

            string Equipmenttype = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "EQUIP_TYPE_F" : "EQUIP_TYPE_E";

            // All four language-dependent column names switch together, so a French preference
            // filters on three _F columns and returns EQUIP_TYPE_F values.
            string sql = " SELECT DISTINCT(" + Equipmenttype + ") from coo.MCS_PERMIT_LOAD_CHART\r\n              where BASE_JUR = @BASE_JUR              \r\n              and PERMIT_CD = @PERMIT_CD\r\n              and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR\r\n              and " + LoadCat + "= @Category\r\n              and " + LoadSubCateg + "= @SubCategory             \r\n              and " + LoadType + "= @Loadtype ";

            List<string> equipmentTypeList = new List<string>();

            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            try
            {
                dbConnection = getDatabaseConnection();


                dbCommand = CreateDBCommand(dbConnection, sql);
                // Six slots: the permit key plus the three filters.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 6);

                int paraCount = 0;
                PopulateDBParameter(dbParameters[paraCount++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_SEQ_NBR", permitSeqNbr);
                PopulateDBParameter(dbParameters[paraCount++], "Category", categoryVal);
                PopulateDBParameter(dbParameters[paraCount++], "SubCategory", subCategoryVal);
                PopulateDBParameter(dbParameters[paraCount++], "Loadtype", loadtypeVal);

                dbCommand.Parameters.AddRange(dbParameters);

                dataReader = dbCommand.ExecuteReader();
                while (dataReader.Read())
                {
                    string equipmenttype = getStringValue(dataReader, Equipmenttype);
                    if (!StringUtil.isBlank(equipmenttype))
                    {
                        equipmentTypeList.Add(equipmenttype);
                    }
                }
            }
            catch (Exception dbe)
            {

                logger.fatal("Exception in McsPermitLoadChartDaoSql.getEquipmentTypeByLoadType():" + dbe);
                throw new System.Exception("Exception in McsPermitLoadChartDaoSql.getEquipmentTypeByLoadType():" + dbe.Message, dbe);
            }
            finally
            {
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dataReader != null) { dataReader.Close(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            // This exit message names getEquipmentTypeByLoadSubType, so log searches for the exit
            // line must use that text.
            logger.debug("Exiting McsPermitLoadChartDaoSql.getEquipmentTypeByLoadSubType()");
            return equipmentTypeList;
        }

        /// <summary>
        /// Last step of the chain: returns the full row for one category, sub-category, load type
        /// and equipment type, all in the preferred language, or null when nothing matches.
        /// </summary>
        public GenUtil.Dto.OO.McsPermitLoadChartDto GetMcwPermiLoadChartDtoByCombination(string baseJur, string permitCd, int permitSeqNbr, string LanguagePreference, string category, string subCategoryVal, string loadtype, string equipmenttype)
        {
            logger.debug("Entering McsPermitLoadChartDaoSql.GetMcwPermiLoadChartDtoByCombination()");

            string LoadCat = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "LOAD_CATEGORY_F" : "LOAD_CATEGORY_E";

            string LoadSubCateg = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "LOAD_SUB_CATEGORY_F" : "LOAD_SUB_CATEGORY_E";

            string LoadType = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "LOAD_TYPE_F" : "LOAD_TYPE_E";

            string Equipmenttype = LanguagePreference == GenUtil.Util.Constants.LanguagePreferences.FRENCH ? "EQUIP_TYPE_F" : "EQUIP_TYPE_E";

            string sql = "";

            // Selects every column, so rsToDto can map the complete row; the four filter columns
            // are chosen by language exactly as in the earlier steps.
            sql = "Select * from coo.MCS_PERMIT_LOAD_CHART\r\n             where BASE_JUR = @BASE_JUR\r\n             and PERMIT_CD = @PERMIT_CD\r\n             and PERMIT_SEQ_NBR = @PERMIT_SEQ_NBR\r\n             and " + LoadCat + "= @category\r\n             and " + LoadSubCateg + "= @subCategory             \r\n             and " + LoadType + "= @loadtype\r\n             and " + Equipmenttype + "= @equipmentype";

            McsPermitLoadChartDto dto = null;
            DbConnection dbConnection = null;
            DbCommand dbCommand = null;
            DbDataReader dataReader = null;
            try
            {
                dbConnection = getDatabaseConnection();

                #region Get Begins
                dbCommand = CreateDBCommand(dbConnection, sql);

                // Seven slots: the permit key plus the four filters. The placeholder names here
                // are lower-case (category, subCategory, loadtype, equipmentype) and must stay
                // identical to the names in the SQL.
                DbParameter[] dbParameters = CreateDBParameter(dbCommand, 7);
                int paraCount = 0;
                PopulateDBParameter(dbParameters[paraCount++], "BASE_JUR", baseJur);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_CD", permitCd);
                PopulateDBParameter(dbParameters[paraCount++], "PERMIT_SEQ_NBR", permitSeqNbr);
                PopulateDBParameter(dbParameters[paraCount++], "category", category);
                PopulateDBParameter(dbParameters[paraCount++], "subCategory", subCategoryVal);
                PopulateDBParameter(dbParameters[paraCount++], "loadtype", loadtype);
                PopulateDBParameter(dbParameters[paraCount++], "equipmentype", equipmenttype);

                dbCommand.Parameters.AddRange(dbParameters);

                dataReader = dbCommand.ExecuteReader();
                // Only the first row is read; if several rows share the same combination, the
                // others are ignored, and without an ORDER BY which one comes first is not fixed.
                if (dataReader.Read())
                {
                    dto = rsToDto(dataReader);
                }

                #endregion Get Ends
            }
            catch (Exception dbe)
            {
                // Any exception is logged and rethrown as System.Exception; a successful call that
                // finds no row does not throw and returns null.
                logger.fatal("Exception in McsPermitLoadChartDaoSql.GetMcwPermiLoadChartDtoByCombination():" + dbe);
                throw new System.Exception("Exception in McsPermitLoadChartDaoSql.GetMcwPermiLoadChartDtoByCombination():" + dbe.Message, dbe);
            }
            finally
            {
                if (dbCommand != null) { dbCommand.Dispose(); }
                if (dataReader != null) { dataReader.Close(); }
                if (dbConnection != null) { dbConnection.Close(); }
            }
            logger.debug("Exiting McsPermitLoadChartDaoSql.GetMcwPermiLoadChartDtoByCombination()");
            return dto;
        }
        #endregion MCW-2788
    }
}
