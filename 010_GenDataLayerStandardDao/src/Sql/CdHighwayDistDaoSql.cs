/*
 * Reads highway district rows from CD_HIGHWAY_DIST, optionally limited to one county.
 * GetHighwayDistList appends a WHERE clause and one parameter only when a county code is given. It
 * then runs the query through the injected IDao and maps each row with rsToDto. Resources are
 * released in finally, and any failure is logged and rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql {
    public class CdHighwayDistDaoSql : BasicDao, CdHighwayDistDao {
        /// <summary>
        /// This is the unfiltered base query. The county filter is appended at call time.
        /// </summary>
        private static string SQL_GET_CD_HIGHWAY_DIST = "Select * from " + SCHEMA_CD + ".CD_HIGHWAY_DIST";

        public CdHighwayDistDaoSql(IDao daoImpl) {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdHighwayDistDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// With countyCd null, parmLength stays 0, the statement is left unchanged, a zero-length
        /// parameter array goes to AddRange, and all rows are returned. With a county code, one
        /// parameter is bound.
        /// </summary>
        public List<CdHighwayDistDto> GetHighwayDistList(string countyCd) {
            logger.debug("Entering CdCityDaoSql.GetHighwayDistList()");
            List<CdHighwayDistDto> cityList = new List<CdHighwayDistDto>();
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            try {
                string sqlStmt = SQL_GET_CD_HIGHWAY_DIST;
                int idx = 0;
                int parmLength = 0;

                // This test and the one before populating must agree, so the array size equals the
                // number of filled slots.
                if (StringUtil.isNotEmpty(countyCd)) {
                    sqlStmt = sqlStmt + " WHERE COUNTY_CD = @COUNTY_CD";
                    parmLength++;
                }

                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, sqlStmt);
                IDbDataParameter[] prms = _daoImpl.CreateIDbDataParameter(cmd, parmLength);

                if (StringUtil.isNotEmpty(countyCd)) {
                    _daoImpl.PopulateIDbDataParameter(prms[idx++], "COUNTY_CD", countyCd);
                }

                _daoImpl.AddRange(cmd, prms);
                dr = cmd.ExecuteReader();
                while (dr.Read()) {
                    cityList.Add(rsToDto(dr));
                }
            } catch (Exception e) {
                logger.fatal("Exception in CdCityDaoSql.GetHighwayDistList():" + e.Message);
                throw new Exception("Exception in CdCityDaoSql.GetHighwayDistList():" + e.Message, e);
            } finally {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting CdCityDaoSql.GetHighwayDistList()");
            return cityList;
        }

        /// <summary>
        /// Maps eight columns by name, including the create and last-update audit fields.
        /// </summary>
        private CdHighwayDistDto rsToDto(IDataReader dr) {
            CdHighwayDistDto dto = null;
            if (dr != null) {
                dto = new CdHighwayDistDto();
                dto.CountyCd = _daoImpl.getStringValue(dr, "COUNTY_CD");
                dto.HighwayDistCd = _daoImpl.getStringValue(dr, "HIGHWAY_DIST_CD");
                dto.HighwayDistDesc = _daoImpl.getStringValue(dr, "HIGHWAY_DIST_DESC");
                dto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserId = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserId = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
            }
            return dto;
        }
    }
}
