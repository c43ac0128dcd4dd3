/*
 * Provides insert, keyed read, update, delete and two list reads for the CD_GL_CODE_SRVC_TYPE
 * table, whose rows are identified by the pair GL_CD and SRVC_FEE_TYPE. Each public method opens
 * its own connection through the injected IDao, builds a command from one of the static SQL
 * strings, fills a parameter array in order, attaches it with AddRange and executes. Read methods
 * turn each row into a DTO through rsToDto. A DbException is logged with the input data, then
 * rethrown as System.Exception with the original as inner exception. The finally block releases
 * the command, reader and connection on success and failure alike.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;

namespace GenDataLayer.Standard.Dao.Sql {
    public class CdGlCodeSrvcTypeDaoSql : BasicDao, CdGlCodeSrvcTypeDao {
        /// <summary>
        /// Names all six columns, and each @ name matches a parameter filled in
        /// insertCdGlCodeSrvcTypeDto. SCHEMA_CD is not declared in this class, so the schema prefix
        /// comes from BasicDao.
        /// </summary>
        private static String SQL_INSERT_CD_GL_CODE_SRVC_TYPE = "Insert into " + SCHEMA_CD + ".CD_GL_CODE_SRVC_TYPE" +
            @"
            (DIST_PERCENTAGE,
             GL_CD,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             SRVC_FEE_TYPE,
             WORKSTATION_ID)
            values
            (@DIST_PERCENTAGE,
             @GL_CD,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @SRVC_FEE_TYPE,
             @WORKSTATION_ID)";

        /// <summary>
        /// Uses Select *, so rsToDto must find its columns by name, not by position.
        /// </summary>
        private static String SQL_GET_CD_GL_CODE_SRVC_TYPE = "Select * from " + SCHEMA_CD + ".CD_GL_CODE_SRVC_TYPE" +
            @"
            where GL_CD = @GL_CD
              and SRVC_FEE_TYPE = @SRVC_FEE_TYPE";

        /// <summary>
        /// Only the four non-key columns are set. The key pair appears only in the WHERE clause, so
        /// this statement cannot move a row to a different GL code or fee type.
        /// </summary>
        private static String SQL_UPDATE_CD_GL_CODE_SRVC_TYPE = "Update " + SCHEMA_CD + ".CD_GL_CODE_SRVC_TYPE" +
            @"
            set DIST_PERCENTAGE = @DIST_PERCENTAGE,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                WORKSTATION_ID = @WORKSTATION_ID
            where GL_CD = @GL_CD
              and SRVC_FEE_TYPE = @SRVC_FEE_TYPE
";
        private static String SQL_DELETE_CD_GL_CODE_SRVC_TYPE = "Delete from " + SCHEMA_CD + ".CD_GL_CODE_SRVC_TYPE" +
            @"
            where GL_CD = @GL_CD
              and SRVC_FEE_TYPE = @SRVC_FEE_TYPE";

        /// <summary>
        /// Filters on SRVC_FEE_TYPE alone, so one call can return rows for several GL codes.
        /// </summary>
        private static String SQL_GET_CD_GL_CODE_SRVC_TYPE_LIST = "SELECT * FROM " + SCHEMA_CD + ".CD_GL_CODE_SRVC_TYPE" +
            @"
            WHERE SRVC_FEE_TYPE = @SRVC_FEE_TYPE";

        /// <summary>
        /// Has no WHERE or ORDER BY, so row order is whatever the database returns.
        /// </summary>
        private static String SQL_GET_ALL_CD_GL_CODE_SRVC_TYPE_LIST = "SELECT * FROM " + SCHEMA_CD + ".CD_GL_CODE_SRVC_TYPE";

        /// <summary>
        /// The IDao passed in does all connection, command, parameter and column-read work for
        /// every method here. _isInitialized is set last, after the dependencies are assigned.
        /// </summary>
        public CdGlCodeSrvcTypeDaoSql(IDao daoImpl) {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdGlCodeSrvcTypeDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Writes one row from the DTO, using all six columns.
        /// </summary>
        public void insertCdGlCodeSrvcTypeDto(CdGlCodeSrvcTypeDto cdGlCodeSrvcTypeDto) {
            logger.debug("Entering CdGlCodeSrvcTypeDaoSql.insertCdGlCodeSrvcTypeDto()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_CD_GL_CODE_SRVC_TYPE);
                // The size 6 must equal the number of PopulateIDbDataParameter calls that follow,
                // because idx++ walks the array slot by slot. Adding a column means changing the
                // SQL, this count and the calls together.
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "DIST_PERCENTAGE", cdGlCodeSrvcTypeDto.DistPercentage);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "GL_CD", cdGlCodeSrvcTypeDto.GlCd);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "LAST_UPD_TS", cdGlCodeSrvcTypeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "LAST_UPD_USERID", cdGlCodeSrvcTypeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "SRVC_FEE_TYPE", cdGlCodeSrvcTypeDto.SrvcFeeType);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "WORKSTATION_ID", cdGlCodeSrvcTypeDto.WorkstationId);
                // Parameters are attached only after every slot is filled.
                _daoImpl.AddRange(cmd, prms);
                cmd.ExecuteNonQuery();
            } catch (System.Data.Common.DbException e) {
                // The whole DTO is rendered through SerializationUtil.InvokeMethods so the failing
                // values appear in the log.
                logger.fatal("Exception in CdGlCodeSrvcTypeDaoSql.insertCdGlCodeSrvcTypeDto()-Data[" + SerializationUtil.InvokeMethods(cdGlCodeSrvcTypeDto) + "]:" + e.Message);
                throw new System.Exception("Exception in CdGlCodeSrvcTypeDaoSql.insertCdGlCodeSrvcTypeDto():" + e.Message, e);
            } finally {
                // The null checks cover a failure before the connection or command was assigned.
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting CdGlCodeSrvcTypeDaoSql.insertCdGlCodeSrvcTypeDto()");
        }

        /// <summary>
        /// Returns null when no row matches the key pair. If several rows match, only the first is
        /// mapped.
        /// </summary>
        public CdGlCodeSrvcTypeDto getCdGlCodeSrvcTypeDto(String glCd, String srvcFeeType) {
            logger.debug("Entering CdGlCodeSrvcTypeDaoSql.getCdGlCodeSrvcTypeDto()");
            // This dictionary is only used to render the inputs into the failure log message.
            Dictionary<String, Object> parameterObjects = new Dictionary<String, Object>();
            parameterObjects.Add("glCd", glCd);
            parameterObjects.Add("srvcFeeType", srvcFeeType);
            CdGlCodeSrvcTypeDto cdGlCodeSrvcTypeDto = null;
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_GET_CD_GL_CODE_SRVC_TYPE);
                // The two parameters are filled in the same order as the placeholders in the WHERE
                // clause.
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "GL_CD", glCd);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "SRVC_FEE_TYPE", srvcFeeType);
                _daoImpl.AddRange(cmd, prms);
                dr = cmd.ExecuteReader();
                if (dr.Read()) {
                    cdGlCodeSrvcTypeDto = rsToDto(dr);
                }
            } catch (System.Data.Common.DbException e) {
                logger.fatal("Exception in CdGlCodeSrvcTypeDaoSql.getCdGlCodeSrvcTypeDto()-Data[" + SerializationUtil.GiveStringOfParas(parameterObjects) + "]:" + e.Message);
                throw new System.Exception("Exception in CdGlCodeSrvcTypeDaoSql.getCdGlCodeSrvcTypeDto():" + e.Message, e);
            } finally {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting CdGlCodeSrvcTypeDaoSql.getCdGlCodeSrvcTypeDto()");
            return cdGlCodeSrvcTypeDto;
        }

        /// <summary>
        /// Overwrites the non-key columns of the row matching the DTO's GlCd and SrvcFeeType.
        /// </summary>
        public void updateCdGlCodeSrvcTypeDto(CdGlCodeSrvcTypeDto cdGlCodeSrvcTypeDto) {
            logger.debug("Entering CdGlCodeSrvcTypeDaoSql.updateCdGlCodeSrvcTypeDto()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_CD_GL_CODE_SRVC_TYPE);
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int idx = 0;
                // Values are filled in the order the placeholders appear in the statement: the SET
                // columns first, then the two WHERE keys. That is why GL_CD and SRVC_FEE_TYPE come
                // last here, unlike in the insert.
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "DIST_PERCENTAGE", cdGlCodeSrvcTypeDto.DistPercentage);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "LAST_UPD_TS", cdGlCodeSrvcTypeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "LAST_UPD_USERID", cdGlCodeSrvcTypeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "WORKSTATION_ID", cdGlCodeSrvcTypeDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "GL_CD", cdGlCodeSrvcTypeDto.GlCd);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "SRVC_FEE_TYPE", cdGlCodeSrvcTypeDto.SrvcFeeType);
                _daoImpl.AddRange(cmd, prms);
                // The affected-row count is discarded, so updating a key pair with no row
                // completes without error.
                cmd.ExecuteNonQuery();
            } catch (System.Data.Common.DbException e) {
                logger.fatal("Exception in CdGlCodeSrvcTypeDaoSql.updateCdGlCodeSrvcTypeDto()-Data[" + SerializationUtil.InvokeMethods(cdGlCodeSrvcTypeDto) + "]:" + e.Message);
                throw new System.Exception("Exception in CdGlCodeSrvcTypeDaoSql.updateCdGlCodeSrvcTypeDto():" + e.Message, e);
            } finally {
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting CdGlCodeSrvcTypeDaoSql.updateCdGlCodeSrvcTypeDto()");
        }

        /// <summary>
        /// Removes the row with the given key pair. As with the update, a pair that matches nothing
        /// is not reported.
        /// </summary>
        public void deleteCdGlCodeSrvcTypeDto(String glCd, String srvcFeeType) {
            logger.debug("Entering CdGlCodeSrvcTypeDaoSql.deleteCdGlCodeSrvcTypeDto()");
            Dictionary<String, Object> parameterObjects = new Dictionary<String, Object>();
            parameterObjects.Add("glCd", glCd);
            parameterObjects.Add("srvcFeeType", srvcFeeType);
            IDbConnection connection = null;
            IDbCommand cmd = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_DELETE_CD_GL_CODE_SRVC_TYPE);
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "GL_CD", glCd);
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "SRVC_FEE_TYPE", srvcFeeType);
                _daoImpl.AddRange(cmd, prms);
                // The affected-row count is ignored, so deleting an absent row is not an error.
                cmd.ExecuteNonQuery();
            } catch (System.Data.Common.DbException e) {
                logger.fatal("Exception in CdGlCodeSrvcTypeDaoSql.deleteCdGlCodeSrvcTypeDto()-Data[" + SerializationUtil.GiveStringOfParas(parameterObjects) + "]:" + e.Message);
                throw new System.Exception("Exception in CdGlCodeSrvcTypeDaoSql.deleteCdGlCodeSrvcTypeDto():" + e.Message, e);
            } finally {
                if (cmd != null) cmd.Dispose();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting CdGlCodeSrvcTypeDaoSql.deleteCdGlCodeSrvcTypeDto()");
        }

        /// <summary>
        /// Maps the reader's current row. The caller must already have had Read() return true. The
        /// result is null only when the reader itself is null, and both callers here pass the
        /// reader they just read. How a database NULL is converted depends on the IDao getter
        /// methods.
        /// </summary>
        private CdGlCodeSrvcTypeDto rsToDto(IDataReader dr) {
            CdGlCodeSrvcTypeDto dto = null;
            if (dr != null) {
                dto = new CdGlCodeSrvcTypeDto();
                dto.DistPercentage = _daoImpl.getDecimalValue(dr, "DIST_PERCENTAGE");
                dto.GlCd = _daoImpl.getStringValue(dr, "GL_CD");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.SrvcFeeType = _daoImpl.getStringValue(dr, "SRVC_FEE_TYPE");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return dto;
        }

        /// <summary>
        /// Returns every row with the given fee type.
        /// </summary>
        public List<CdGlCodeSrvcTypeDto> getCdGlCodeSrvcTypeDtoList(String srvcFeeType) {
            logger.debug("Entering CdGlCodeSrvcTypeDaoSql.getCdGlCodeSrvcTypeDtoList()");
            Dictionary<String, Object> parameterObjects = new Dictionary<String, Object>();
            parameterObjects.Add("srvcFeeType", srvcFeeType);
            // Created before the query, so the caller gets an empty list, never null, when nothing
            // matches.
            List<CdGlCodeSrvcTypeDto> datalist = new List<CdGlCodeSrvcTypeDto>();
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_GET_CD_GL_CODE_SRVC_TYPE_LIST);
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(prms[idx++], "SRVC_FEE_TYPE", srvcFeeType);
                _daoImpl.AddRange(cmd, prms);
                dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    datalist.Add(rsToDto(dr));
                }
            } catch (System.Data.Common.DbException e) {
                logger.fatal("Exception in CdGlCodeSrvcTypeDaoSql.getCdGlCodeSrvcTypeDtoList()-Data[" + SerializationUtil.GiveStringOfParas(parameterObjects) + "]:" + e.Message);
                throw new System.Exception("Exception in CdGlCodeSrvcTypeDaoSql.getCdGlCodeSrvcTypeDtoList():" + e.Message, e);
            } finally {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting CdGlCodeSrvcTypeDaoSql.getCdGlCodeSrvcTypeDtoList()");
            return datalist;
        }

        /// <summary>
        /// Returns every row in the table. Because the statement has no placeholders, no parameter
        /// array is created or attached.
        /// </summary>
        public List<CdGlCodeSrvcTypeDto> getAllCdGlCodeSrvcTypeDtoList() {
            logger.debug("Entering CdGlCodeSrvcTypeDaoSql.getAllCdGlCodeSrvcTypeDtoList()");
            // Stays empty, so a failure log here shows no input data.
            Dictionary<String, Object> parameterObjects = new Dictionary<String, Object>();
            List<CdGlCodeSrvcTypeDto> datalist = new List<CdGlCodeSrvcTypeDto>();
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_GET_ALL_CD_GL_CODE_SRVC_TYPE_LIST);
                dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    datalist.Add(rsToDto(dr));
                }
            } catch (System.Data.Common.DbException e) {
                logger.fatal("Exception in CdGlCodeSrvcTypeDaoSql.getAllCdGlCodeSrvcTypeDtoList()-Data[" + SerializationUtil.GiveStringOfParas(parameterObjects) + "]:" + e.Message);
                throw new System.Exception("Exception in CdGlCodeSrvcTypeDaoSql.getAllCdGlCodeSrvcTypeDtoList():" + e.Message, e);
            } finally {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting CdGlCodeSrvcTypeDaoSql.getAllCdGlCodeSrvcTypeDtoList()");
            return datalist;
        }
    }
}
