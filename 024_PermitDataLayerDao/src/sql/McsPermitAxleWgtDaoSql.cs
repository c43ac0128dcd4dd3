/*
 * Reads and writes rows of the coo.MCS_PERMIT_AXLE_WGT table, where each row is addressed by the
 * pair AXLE_NBR and AXLE_UID, using parameterized SQL text held in static fields. Each public
 * method opens its own connection through getDatabaseConnection and builds a command and a
 * parameter array with the inherited helpers. It runs the command, then releases the command, any
 * reader and the connection in a finally block, so calls share no connection or open state. Rows
 * are turned into objects by two parallel mapping methods, one per returned type. Database
 * failures are logged with the input data and rethrown wrapped in a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;
using System.Data;
using GenUtil.Dto.OO.Vo;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements McsPermitAxleWgtDao on top of BasicDaoSql, which supplies the connection,
    /// command, parameter and typed column-reading helpers used throughout.
    /// </summary>
    public class McsPermitAxleWgtDaoSql : BasicDaoSql,McsPermitAxleWgtDao
    {
        /// <summary>
        /// One static logger is shared by every instance. The entry, exit and fatal messages all
        /// name this class and the calling method.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitAxleWgtDaoSql));

        /// <summary>
        /// Lists 28 columns and 28 markers in the same order. insertMcsPermitAxleWgtDto creates
        /// exactly 28 parameters, so adding a column needs a new column name, a new marker, a
        /// larger parameter count and a matching PopulateDBParameter call. The column is spelled
        /// EXCEPTIONAL_PVMT_FACT while the DTO property is ExceptionalPvmntFact.
        /// </summary>
        private static String SQL_INSERT_MCS_PERMIT_AXLE_WGT = "Insert into coo.MCS_PERMIT_AXLE_WGT " +
            "(AXLE_NBR,AXLE_UID,EQUIP_TYPE,EXCEPTIONAL_LOAD,INTER_AXLE_SPACING,LAST_UPD_TS,LAST_UPD_USERID, " +
             "MFG_RATING,NBR_OF_TIRES,NORMAL_LOAD,OFFICE_ID,REDUCED_LOAD,REQ_WGT_PER_AXLE,TIRE_RATING,TIRE_WIDTH," +
"NORMAL_PVMNT_FACT,NORMAL_BRDG_FACT,REDUCED_PVMNT_FACT,REDUCED_BRDG_FACT,ALL_PVMNT_WGT,ALL_BRDG_WGT," +
"GROUP_INDICATOR,GROUP_ALLOWABLE_WGT,N_AXLE_GROUP_RATIO,R_AXLE_GROUP_RATIO,E_AXLE_GROUP_RATIO,EXCEPTIONAL_PVMT_FACT,EXCEPTIONAL_BRDG_FACT)" +
            "values " +
            "(@AXLE_NBR,@AXLE_UID,@EQUIP_TYPE,@EXCEPTIONAL_LOAD,@INTER_AXLE_SPACING,@LAST_UPD_TS,@LAST_UPD_USERID, " +
             "@MFG_RATING,@NBR_OF_TIRES,@NORMAL_LOAD,@OFFICE_ID,@REDUCED_LOAD,@REQ_WGT_PER_AXLE,@TIRE_RATING,@TIRE_WIDTH," +
"@NORMAL_PVMNT_FACT,@NORMAL_BRDG_FACT,@REDUCED_PVMNT_FACT,@REDUCED_BRDG_FACT,@ALL_PVMNT_WGT,@ALL_BRDG_WGT," +
"@GROUP_INDICATOR,@GROUP_ALLOWABLE_WGT,@N_AXLE_GROUP_RATIO,@R_AXLE_GROUP_RATIO,@E_AXLE_GROUP_RATIO,@EXCEPTIONAL_PVMT_FACT,@EXCEPTIONAL_BRDG_FACT)";

        /// <summary>
        /// Selects every column, and the mapping methods read the result by column name, so column
        /// order in the table does not matter to them.
        /// </summary>
        private const string SQL_GET_MCS_PERMIT_AXLE_WGT = "Select * from coo.MCS_PERMIT_AXLE_WGT " +
            "where AXLE_NBR = @AXLE_NBR " +
              "and AXLE_UID = @AXLE_UID";

        /// <summary>
        /// Sets every non-key column and locates the row by both key columns, so the key values
        /// themselves are never changed by an update. A DTO whose key pair matches no row updates
        /// nothing.
        /// </summary>
        private static String SQL_UPDATE_MCS_PERMIT_AXLE_WGT = "Update coo.MCS_PERMIT_AXLE_WGT " +
            "set EQUIP_TYPE = @EQUIP_TYPE," +
                "EXCEPTIONAL_LOAD = @EXCEPTIONAL_LOAD," +
                "INTER_AXLE_SPACING = @INTER_AXLE_SPACING," +
                "LAST_UPD_TS = @LAST_UPD_TS," +
                "LAST_UPD_USERID = @LAST_UPD_USERID," +
                "MFG_RATING = @MFG_RATING," +
                "NBR_OF_TIRES = @NBR_OF_TIRES," +
                "NORMAL_LOAD = @NORMAL_LOAD," +
                "OFFICE_ID = @OFFICE_ID," +
                "REDUCED_LOAD = @REDUCED_LOAD," +
                "REQ_WGT_PER_AXLE = @REQ_WGT_PER_AXLE," +
                "TIRE_RATING = @TIRE_RATING," +
                "TIRE_WIDTH = @TIRE_WIDTH," +
                "NORMAL_PVMNT_FACT =@NORMAL_PVMNT_FACT,"+
                "NORMAL_BRDG_FACT = @NORMAL_BRDG_FACT,"+
                "REDUCED_PVMNT_FACT =  @REDUCED_PVMNT_FACT,"+
                "REDUCED_BRDG_FACT = @REDUCED_BRDG_FACT ,"+
                "ALL_PVMNT_WGT = @ALL_PVMNT_WGT,"+
                "ALL_BRDG_WGT =  @ALL_BRDG_WGT,"+
                "GROUP_INDICATOR = @GROUP_INDICATOR,"+
                "GROUP_ALLOWABLE_WGT = @GROUP_ALLOWABLE_WGT,"+
                "N_AXLE_GROUP_RATIO = @N_AXLE_GROUP_RATIO,"+
                "R_AXLE_GROUP_RATIO = @R_AXLE_GROUP_RATIO,"+
                "E_AXLE_GROUP_RATIO = @E_AXLE_GROUP_RATIO,"+
                "EXCEPTIONAL_PVMT_FACT = @EXCEPTIONAL_PVMT_FACT,"+
                "EXCEPTIONAL_BRDG_FACT = @EXCEPTIONAL_BRDG_FACT"+
                " where AXLE_NBR = @AXLE_NBR" +
                " and AXLE_UID = @AXLE_UID";

        /// <summary>
        /// Removes every row matching both key values. It takes no DTO, only the two integers.
        /// </summary>
        private static String SQL_DELETE_MCS_PERMIT_AXLE_WGT = "Delete from coo.MCS_PERMIT_AXLE_WGT " +
            "where AXLE_NBR = @AXLE_NBR " +
              "and AXLE_UID = @AXLE_UID";

        /// <summary>
        /// Fetches all axles sharing one AXLE_UID. The ORDER BY makes the returned list come back
        /// in ascending axle-number order, for example rows 3, 1, 2 are returned as 1, 2, 3.
        /// </summary>
        private const string SQL_GET_MCS_PERMIT_AXLE_WGT_BY_UID = "Select * from coo.MCS_PERMIT_AXLE_WGT " +
            "where AXLE_UID = @AXLE_UID " +
            "order by AXLE_NBR";

        /// <summary>
        /// This is a stored procedure name rather than SQL text, so getAxleUid must switch the
        /// command type before executing it.
        /// </summary>
        private const string QUERY_GET_AXLE_UID = "coo.PERMIT_AXLE_UID_SEQUENCE";
		
        /// <summary>
        /// Writes one new row from the DTO. The affected-row count is captured but not examined, so
        /// the method returns normally whenever no DbException is raised.
        /// </summary>
        public void insertMcsPermitAxleWgtDto(McsPermitAxleWgtDto mcsPermitAxleWgtDto)
        {
            logger.debug("Entering McsPermitAxleWgtDaoSql.insertMcsPermitAxleWgtDto()");
            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                dbConn = getDatabaseConnection();
                cmd = CreateDBCommand(dbConn, SQL_INSERT_MCS_PERMIT_AXLE_WGT);
                // The size 28 must equal the number of PopulateDBParameter calls below. With too
                // small an array, arrDbParam[i++] throws IndexOutOfRangeException, which is not a
                // DbException and so escapes without being logged or wrapped.
                DbParameter[] arrDbParam = CreateDBParameter(cmd, 28);
                int i = 0;
				// Values are bound in the same order as the column list of
				// SQL_INSERT_MCS_PERMIT_AXLE_WGT, with each name matching its marker without the @
				// prefix.
				PopulateDBParameter(arrDbParam[i++], "AXLE_NBR", mcsPermitAxleWgtDto.AxleNbr);
                PopulateDBParameter(arrDbParam[i++], "AXLE_UID", mcsPermitAxleWgtDto.AxleUid);
                PopulateDBParameter(arrDbParam[i++], "EQUIP_TYPE", mcsPermitAxleWgtDto.EquipType);
                PopulateDBParameter(arrDbParam[i++], "EXCEPTIONAL_LOAD", mcsPermitAxleWgtDto.ExceptionalLoad);
                PopulateDBParameter(arrDbParam[i++], "INTER_AXLE_SPACING", mcsPermitAxleWgtDto.InterAxleSpacing);
                PopulateDBParameter(arrDbParam[i++], "LAST_UPD_TS", mcsPermitAxleWgtDto.LastUpdTs);
                PopulateDBParameter(arrDbParam[i++], "LAST_UPD_USERID", mcsPermitAxleWgtDto.LastUpdUserid);
                PopulateDBParameter(arrDbParam[i++], "MFG_RATING", mcsPermitAxleWgtDto.MfgRating);
                PopulateDBParameter(arrDbParam[i++], "NBR_OF_TIRES", mcsPermitAxleWgtDto.NbrOfTires);
                PopulateDBParameter(arrDbParam[i++], "NORMAL_LOAD", mcsPermitAxleWgtDto.NormalLoad);
                PopulateDBParameter(arrDbParam[i++], "OFFICE_ID", mcsPermitAxleWgtDto.OfficeId);
                PopulateDBParameter(arrDbParam[i++], "REDUCED_LOAD", mcsPermitAxleWgtDto.ReducedLoad);
                PopulateDBParameter(arrDbParam[i++], "REQ_WGT_PER_AXLE", mcsPermitAxleWgtDto.ReqWgtPerAxle);
                PopulateDBParameter(arrDbParam[i++], "TIRE_RATING", mcsPermitAxleWgtDto.TireRating);
                PopulateDBParameter(arrDbParam[i++], "TIRE_WIDTH", mcsPermitAxleWgtDto.TireWidth);
                PopulateDBParameter(arrDbParam[i++], "NORMAL_PVMNT_FACT", mcsPermitAxleWgtDto.NormalPvmntFact);
                PopulateDBParameter(arrDbParam[i++], "NORMAL_BRDG_FACT", mcsPermitAxleWgtDto.NormalBrdgFact);
                PopulateDBParameter(arrDbParam[i++], "REDUCED_PVMNT_FACT", mcsPermitAxleWgtDto.ReducedPvmntFact);
                PopulateDBParameter(arrDbParam[i++], "REDUCED_BRDG_FACT", mcsPermitAxleWgtDto.ReducedBrdgFact);
                PopulateDBParameter(arrDbParam[i++], "ALL_PVMNT_WGT", mcsPermitAxleWgtDto.AllPvmntWgt);
                PopulateDBParameter(arrDbParam[i++], "ALL_BRDG_WGT", mcsPermitAxleWgtDto.AllBrdgWgt);
                PopulateDBParameter(arrDbParam[i++], "GROUP_INDICATOR", mcsPermitAxleWgtDto.GroupIndicator);
                PopulateDBParameter(arrDbParam[i++], "GROUP_ALLOWABLE_WGT", mcsPermitAxleWgtDto.GroupAllowableWgt);
                PopulateDBParameter(arrDbParam[i++], "N_AXLE_GROUP_RATIO", mcsPermitAxleWgtDto.NAxleGroupRatio);
                PopulateDBParameter(arrDbParam[i++], "R_AXLE_GROUP_RATIO", mcsPermitAxleWgtDto.RAxleGroupRatio);
                PopulateDBParameter(arrDbParam[i++], "E_AXLE_GROUP_RATIO", mcsPermitAxleWgtDto.EAxleGroupRatio);
                PopulateDBParameter(arrDbParam[i++], "EXCEPTIONAL_PVMT_FACT", mcsPermitAxleWgtDto.ExceptionalPvmntFact);
                PopulateDBParameter(arrDbParam[i++], "EXCEPTIONAL_BRDG_FACT", mcsPermitAxleWgtDto.ExceptionalBrdgFact);

                // Parameters are attached only after all 28 are filled, so the command never holds
                // a partly populated set.
                cmd.Parameters.AddRange(arrDbParam);
                int result = cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                // Logs a string built from the whole DTO together with the database message. The
                // rethrow keeps the DbException as the inner exception so callers can still reach
                // provider details.
                logger.fatal("Exception in McsPermitAxleWgtDaoSql.insertMcsPermitAxleWgtDto()-Data[" + StringUtil.InvokeMethods(mcsPermitAxleWgtDto) + "]:" + dbe.Message);
                throw new Exception("Exception in McsPermitAxleWgtDaoSql.insertMcsPermitAxleWgtDto():" + dbe.Message, dbe);
            }
            finally
            {
                // Null checks cover a failure in getDatabaseConnection or CreateDBCommand, where
                // these variables are still unassigned. The command is disposed before the
                // connection is closed.
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsPermitAxleWgtDaoSql.insertMcsPermitAxleWgtDto()");
        }

        /// <summary>
        /// Returns the row for the given axle number and AXLE_UID, or null when none exists. If
        /// several rows matched, only the first one read would be returned.
        /// </summary>
        public McsPermitAxleWgtDto getMcsPermitAxleWgtDto(int axleNbr, int axleUid)
        {
            logger.debug("Entering McsPermitAxleWgtDaoSql.getMcsPermitAxleWgtDto()");
            // This map is built only so that the error log can show the two arguments. The query
            // itself never uses it.
            Dictionary<string, Object> logDataMap = new Dictionary<string, Object>();
            logDataMap.Add("axleNbr", axleNbr);
			logDataMap.Add("axleUid", axleUid);
            McsPermitAxleWgtDto dto = null;
            DbConnection dbConn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                dbConn = getDatabaseConnection();
                cmd = CreateDBCommand(dbConn, SQL_GET_MCS_PERMIT_AXLE_WGT);
                DbParameter[] arrDbParam = CreateDBParameter(cmd, 2);
                int i = 0;
                PopulateDBParameter(arrDbParam[i++], "AXLE_NBR", axleNbr);
				PopulateDBParameter(arrDbParam[i++], "AXLE_UID", axleUid);
			
                cmd.Parameters.AddRange(arrDbParam);
                dr = cmd.ExecuteReader();
                // Only a single Read is attempted. An empty result leaves dto null, and that null
                // becomes the return value.
                if (dr.Read())
                {
                    dto = this.rsToDto(dr);
                }
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitAxleWgtDaoSql.getMcsPermitAxleWgtDto()-Data[" + StringUtil.GiveStringOfParas(logDataMap) + "]:" + dbe.Message);
                throw new Exception("Exception in McsPermitAxleWgtDaoSql.getMcsPermitAxleWgtDto():" + dbe.Message, dbe);
            }
            finally
            {
                // The connection is closed last, after both the command and the reader, matching
                // the cleanup order of the other read method.
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsPermitAxleWgtDaoSql.getMcsPermitAxleWgtDto()");
            return dto;
        }

        /// <summary>
        /// Returns every axle row for one AXLE_UID as PermitAxleWgtDtoVo objects. When nothing
        /// matches, it returns an empty list, never null.
        /// </summary>
        public List<PermitAxleWgtDtoVo> getMcsPermitAxleWgtDtos(int axleUid)
        {
            logger.debug("Entering McsPermitAxleWgtDaoSql.getMcsPermitAxleWgtDtos()");
            List<PermitAxleWgtDtoVo> list = new List<PermitAxleWgtDtoVo>();
            DbConnection dbConn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;
            try
            {
                dbConn = getDatabaseConnection();
                cmd = CreateDBCommand(dbConn, SQL_GET_MCS_PERMIT_AXLE_WGT_BY_UID);
                DbParameter[] arrDbParam = CreateDBParameter(cmd, 1);
                int i = 0;
                PopulateDBParameter(arrDbParam[i++], "AXLE_UID", axleUid);

                cmd.Parameters.AddRange(arrDbParam);
                dr = cmd.ExecuteReader();
                // Each row is mapped and appended in reader order, which the query fixes as
                // ascending AXLE_NBR.
                while (dr.Read())
                {
                    PermitAxleWgtDtoVo dto = this.rsToPermitAxleWgtDtoVo(dr);
                    list.Add(dto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsPermitAxleWgtDaoSql.getMcsPermitAxleWgtDtos():" + ex?.ToString());
                throw new Exception("Exception in McsPermitAxleWgtDaoSql.getMcsPermitAxleWgtDtos():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dr != null)
                {
                    dr.Close();
                }

                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsPermitAxleWgtDaoSql.getMcsPermitAxleWgtDtos()");
            return list;
        }

        /// <summary>
        /// Rewrites all non-key columns of the row identified by the DTO's AxleNbr and AxleUid. As
        /// with insert, the result count is ignored, so a missing row goes unreported.
        /// </summary>
        public void updateMcsPermitAxleWgtDto(McsPermitAxleWgtDto mcsPermitAxleWgtDto)
        {
            logger.debug("Entering McsPermitAxleWgtDaoSql.updateMcsPermitAxleWgtDto()");
            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                dbConn = getDatabaseConnection();
				cmd = CreateDBCommand(dbConn, SQL_UPDATE_MCS_PERMIT_AXLE_WGT);
                // Here 28 parameters cover the 26 SET columns plus the two key columns used in the
                // WHERE clause.
                DbParameter[] arrDbParam = CreateDBParameter(cmd, 28);
                int i = 0;
                PopulateDBParameter(arrDbParam[i++], "EQUIP_TYPE", mcsPermitAxleWgtDto.EquipType);
                PopulateDBParameter(arrDbParam[i++], "EXCEPTIONAL_LOAD", mcsPermitAxleWgtDto.ExceptionalLoad);
                PopulateDBParameter(arrDbParam[i++], "INTER_AXLE_SPACING", mcsPermitAxleWgtDto.InterAxleSpacing);
                PopulateDBParameter(arrDbParam[i++], "LAST_UPD_TS", mcsPermitAxleWgtDto.LastUpdTs);
                PopulateDBParameter(arrDbParam[i++], "LAST_UPD_USERID", mcsPermitAxleWgtDto.LastUpdUserid);
                PopulateDBParameter(arrDbParam[i++], "MFG_RATING", mcsPermitAxleWgtDto.MfgRating);
                PopulateDBParameter(arrDbParam[i++], "NBR_OF_TIRES", mcsPermitAxleWgtDto.NbrOfTires);
                PopulateDBParameter(arrDbParam[i++], "NORMAL_LOAD", mcsPermitAxleWgtDto.NormalLoad);
                PopulateDBParameter(arrDbParam[i++], "OFFICE_ID", mcsPermitAxleWgtDto.OfficeId);
                PopulateDBParameter(arrDbParam[i++], "REDUCED_LOAD", mcsPermitAxleWgtDto.ReducedLoad);
                PopulateDBParameter(arrDbParam[i++], "REQ_WGT_PER_AXLE", mcsPermitAxleWgtDto.ReqWgtPerAxle);
                PopulateDBParameter(arrDbParam[i++], "TIRE_RATING", mcsPermitAxleWgtDto.TireRating);
                PopulateDBParameter(arrDbParam[i++], "TIRE_WIDTH", mcsPermitAxleWgtDto.TireWidth);
				// The key values are added after TIRE_WIDTH, which differs from their place at the
				// end of the SQL text. When adding a column, keep the name passed here identical
				// to its marker.
				PopulateDBParameter(arrDbParam[i++], "AXLE_NBR", mcsPermitAxleWgtDto.AxleNbr);
                PopulateDBParameter(arrDbParam[i++], "AXLE_UID", mcsPermitAxleWgtDto.AxleUid);
                PopulateDBParameter(arrDbParam[i++], "NORMAL_PVMNT_FACT", mcsPermitAxleWgtDto.NormalPvmntFact);
                PopulateDBParameter(arrDbParam[i++], "NORMAL_BRDG_FACT", mcsPermitAxleWgtDto.NormalBrdgFact);
                PopulateDBParameter(arrDbParam[i++], "REDUCED_PVMNT_FACT", mcsPermitAxleWgtDto.ReducedPvmntFact);
                PopulateDBParameter(arrDbParam[i++], "REDUCED_BRDG_FACT", mcsPermitAxleWgtDto.ReducedBrdgFact);
                PopulateDBParameter(arrDbParam[i++], "ALL_PVMNT_WGT", mcsPermitAxleWgtDto.AllPvmntWgt);
                PopulateDBParameter(arrDbParam[i++], "ALL_BRDG_WGT", mcsPermitAxleWgtDto.AllBrdgWgt);
                PopulateDBParameter(arrDbParam[i++], "GROUP_INDICATOR", mcsPermitAxleWgtDto.GroupIndicator);
                PopulateDBParameter(arrDbParam[i++], "GROUP_ALLOWABLE_WGT", mcsPermitAxleWgtDto.GroupAllowableWgt);
                PopulateDBParameter(arrDbParam[i++], "N_AXLE_GROUP_RATIO", mcsPermitAxleWgtDto.NAxleGroupRatio);
                PopulateDBParameter(arrDbParam[i++], "R_AXLE_GROUP_RATIO", mcsPermitAxleWgtDto.RAxleGroupRatio);
                PopulateDBParameter(arrDbParam[i++], "E_AXLE_GROUP_RATIO", mcsPermitAxleWgtDto.EAxleGroupRatio);
                PopulateDBParameter(arrDbParam[i++], "EXCEPTIONAL_PVMT_FACT", mcsPermitAxleWgtDto.ExceptionalPvmntFact);
                PopulateDBParameter(arrDbParam[i++], "EXCEPTIONAL_BRDG_FACT", mcsPermitAxleWgtDto.ExceptionalBrdgFact);

                cmd.Parameters.AddRange(arrDbParam);
                int result = cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitAxleWgtDaoSql.updateMcsPermitAxleWgtDto()-Data[" + StringUtil.InvokeMethods(mcsPermitAxleWgtDto) + "]:" + dbe.Message);
                throw new Exception("Exception in McsPermitAxleWgtDaoSql.updateMcsPermitAxleWgtDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsPermitAxleWgtDaoSql.updateMcsPermitAxleWgtDto()");
        }
		
        /// <summary>
        /// Deletes by key pair, with no check of how many rows were removed. Zero removed rows is
        /// not an error.
        /// </summary>
        public void deleteMcsPermitAxleWgtDto(int axleNbr, int axleUid)
        {
            logger.debug("Entering McsPermitAxleWgtDaoSql.deleteMcsPermitAxleWgtDto()");
            // As in the get method, this map exists only for the fatal log message.
            Dictionary<string, Object> logDataMap = new Dictionary<string, Object>();
            logDataMap.Add("axleNbr", axleNbr);
            logDataMap.Add("axleUid", axleUid);
            DbConnection dbConn = null;
            DbCommand cmd = null;
            try
            {
                dbConn = getDatabaseConnection();
                cmd = CreateDBCommand(dbConn, SQL_DELETE_MCS_PERMIT_AXLE_WGT);
                DbParameter[] arrDbParam = CreateDBParameter(cmd, 2);
                int i = 0;
                PopulateDBParameter(arrDbParam[i++], "AXLE_NBR", axleNbr);
                PopulateDBParameter(arrDbParam[i++], "AXLE_UID", axleUid);

                cmd.Parameters.AddRange(arrDbParam);
                int result = cmd.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.fatal("Exception in McsPermitAxleWgtDaoSql.deleteMcsPermitAxleWgtDto()-Data[" + StringUtil.GiveStringOfParas(logDataMap) + "]:" + dbe.Message);
                throw new Exception("Exception in McsPermitAxleWgtDaoSql.deleteMcsPermitAxleWgtDto():" + dbe.Message, dbe);
            }
            finally
            {
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsPermitAxleWgtDaoSql.deleteMcsPermitAxleWgtDto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new McsPermitAxleWgtDto. The caller must already
        /// have called Read successfully. It returns null only when the reader itself is null. How
        /// a database NULL becomes a value depends on the inherited getIntValue, getDecimalValue,
        /// getStringValue, getShortValue and getDateTimeValue helpers.
        /// </summary>
        private McsPermitAxleWgtDto rsToDto(DbDataReader dr)
        {
            McsPermitAxleWgtDto dto = null;
            if (dr != null)
            {
                dto = new McsPermitAxleWgtDto();
				dto.AxleNbr = this.getIntValue(dr, "AXLE_NBR");
                dto.AxleUid = this.getIntValue(dr, "AXLE_UID");
                dto.EquipType = this.getStringValue(dr, "EQUIP_TYPE");
                dto.ExceptionalLoad = this.getIntValue(dr, "EXCEPTIONAL_LOAD");
                dto.InterAxleSpacing = this.getDecimalValue(dr, "INTER_AXLE_SPACING");
                dto.LastUpdTs = this.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = this.getStringValue(dr, "LAST_UPD_USERID");
                dto.MfgRating = this.getIntValue(dr, "MFG_RATING");
                dto.NbrOfTires = this.getIntValue(dr, "NBR_OF_TIRES");
                dto.NormalLoad = this.getIntValue(dr, "NORMAL_LOAD");
                dto.OfficeId = this.getStringValue(dr, "OFFICE_ID");
                dto.ReducedLoad = this.getIntValue(dr, "REDUCED_LOAD");
                dto.ReqWgtPerAxle = this.getIntValue(dr, "REQ_WGT_PER_AXLE");
                dto.TireRating = this.getIntValue(dr, "TIRE_RATING");
                dto.TireWidth = this.getIntValue(dr, "TIRE_WIDTH");
                dto.NormalPvmntFact = this.getDecimalValue(dr, "NORMAL_PVMNT_FACT");
                dto.NormalBrdgFact = this.getDecimalValue(dr,"NORMAL_BRDG_FACT");
                dto.ReducedPvmntFact = this.getDecimalValue(dr, "REDUCED_PVMNT_FACT");
                dto.ReducedBrdgFact = this.getDecimalValue(dr, "REDUCED_BRDG_FACT");
                dto.AllPvmntWgt = this.getDecimalValue(dr, "ALL_PVMNT_WGT");
                dto.AllBrdgWgt = this.getDecimalValue(dr, "ALL_BRDG_WGT");
                // GROUP_INDICATOR is the one column read as a short. Every other numeric column is
                // read as either int or decimal.
                dto.GroupIndicator = this.getShortValue(dr, "GROUP_INDICATOR");
                dto.GroupAllowableWgt = this.getDecimalValue(dr, "GROUP_ALLOWABLE_WGT");
                dto.NAxleGroupRatio = this.getDecimalValue(dr, "N_AXLE_GROUP_RATIO");
                dto.RAxleGroupRatio = this.getDecimalValue (dr, "R_AXLE_GROUP_RATIO");
                dto.EAxleGroupRatio = this.getDecimalValue (dr, "E_AXLE_GROUP_RATIO");
                // Reads EXCEPTIONAL_PVMT_FACT into ExceptionalPvmntFact, the same pairing used by
                // the insert and update parameters.
                dto.ExceptionalPvmntFact = this.getDecimalValue(dr,"EXCEPTIONAL_PVMT_FACT");
                dto.ExceptionalBrdgFact = this.getDecimalValue (dr, "EXCEPTIONAL_BRDG_FACT");
            }
            return dto;
        }

        /// <summary>
        /// Performs the same column-to-property copy as rsToDto but builds a PermitAxleWgtDtoVo for
        /// the list method. A column added to the table must be added to both mappers, or the two
        /// result types will disagree.
        /// </summary>
        private PermitAxleWgtDtoVo rsToPermitAxleWgtDtoVo(DbDataReader dr)
        {
            PermitAxleWgtDtoVo dto = null;
            if (dr != null)
            {
                dto = new PermitAxleWgtDtoVo();
                dto.AxleNbr = this.getIntValue(dr, "AXLE_NBR");
                dto.AxleUid = this.getIntValue(dr, "AXLE_UID");
                dto.EquipType = this.getStringValue(dr, "EQUIP_TYPE");
                dto.ExceptionalLoad = this.getIntValue(dr, "EXCEPTIONAL_LOAD");
                dto.InterAxleSpacing = this.getDecimalValue(dr, "INTER_AXLE_SPACING");
                dto.LastUpdTs = this.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = this.getStringValue(dr, "LAST_UPD_USERID");
                dto.MfgRating = this.getIntValue(dr, "MFG_RATING");
                dto.NbrOfTires = this.getIntValue(dr, "NBR_OF_TIRES");
                dto.NormalLoad = this.getIntValue(dr, "NORMAL_LOAD");
                dto.OfficeId = this.getStringValue(dr, "OFFICE_ID");
                dto.ReducedLoad = this.getIntValue(dr, "REDUCED_LOAD");
                dto.ReqWgtPerAxle = this.getIntValue(dr, "REQ_WGT_PER_AXLE");
                dto.TireRating = this.getIntValue(dr, "TIRE_RATING");
                dto.TireWidth = this.getIntValue(dr, "TIRE_WIDTH");
                dto.NormalPvmntFact = this.getDecimalValue(dr, "NORMAL_PVMNT_FACT");
                dto.NormalBrdgFact = this.getDecimalValue(dr, "NORMAL_BRDG_FACT");
                dto.ReducedPvmntFact = this.getDecimalValue(dr, "REDUCED_PVMNT_FACT");
                dto.ReducedBrdgFact = this.getDecimalValue(dr, "REDUCED_BRDG_FACT");
                dto.AllPvmntWgt = this.getDecimalValue(dr, "ALL_PVMNT_WGT");
                dto.AllBrdgWgt = this.getDecimalValue(dr, "ALL_BRDG_WGT");
                // The same short-typed read as in rsToDto. Keep both mappers using the same helper
                // for each column.
                dto.GroupIndicator = this.getShortValue(dr, "GROUP_INDICATOR");
                dto.GroupAllowableWgt = this.getDecimalValue(dr, "GROUP_ALLOWABLE_WGT");
                dto.NAxleGroupRatio = this.getDecimalValue(dr, "N_AXLE_GROUP_RATIO");
                dto.RAxleGroupRatio = this.getDecimalValue(dr, "R_AXLE_GROUP_RATIO");
                dto.EAxleGroupRatio = this.getDecimalValue(dr, "E_AXLE_GROUP_RATIO");
                dto.ExceptionalPvmntFact = this.getDecimalValue(dr, "EXCEPTIONAL_PVMT_FACT");
                dto.ExceptionalBrdgFact = this.getDecimalValue(dr, "EXCEPTIONAL_BRDG_FACT");
            }
            return dto;
        }
		
		        /// <summary>
		        /// Runs the stored procedure with no parameters and returns its scalar result as an
		        /// int. ExecuteScalar yields the first column of the first row. Convert.ToInt32
		        /// turns a null into 0 and rounds a decimal to even, for example 42.5 becomes 42. A
		        /// DBNull or an out-of-range value throws, and that exception is caught, logged and
		        /// wrapped.
		        /// </summary>
		        public int getAxleUid()
        {
            logger.debug("Entering McsPermitAxleWgtDaoSql.getAxleUid()");
            // The variable is definitely assigned on return because the only path that skips the
            // assignment ends in a throw.
            int result;
            DbCommand cmd = null;
            DbConnection dbConn = null;
            try
            {
                dbConn = getDatabaseConnection();
                cmd = CreateDBCommand(dbConn, QUERY_GET_AXLE_UID);
                // Without this line the command would run the procedure name as plain SQL text
                // instead of invoking the procedure.
                cmd.CommandType = CommandType.StoredProcedure;
                result = Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                // Catches every exception type, so conversion failures from Convert.ToInt32 are
                // reported the same way as database errors.
                logger.fatal("Exception in McsPermitAxleWgtDaoSql.getAxleUid():" + ex?.ToString());
                throw new Exception("Exception in McsPermitAxleWgtDaoSql.getAxleUid():" + ex.Message, ex);
            }
            finally
            {
                // The command is disposed before the connection is closed, as in the other
                // methods. No reader is opened here, so there is nothing else to release.
                if (cmd != null)
                {
                    cmd.Dispose();
                }

                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Exiting McsPermitAxleWgtDaoSql.getAxleUid()");
            return result;
        }
    }
}
