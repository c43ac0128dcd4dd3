/*
 * Persists and looks up jurisdiction addresses in the CD_JUR_ADDR table through the injected IDao
 * helper. The insert writes all fifteen columns from a CdJurAddrDto, and the lookup returns, for a
 * given jurisdiction and address type, the row with the latest service timestamp. Both public
 * methods open their own connection, bind named parameters and close the connection in a finally
 * block. Exceptions are not caught or logged here, so provider errors reach the caller unchanged.
 * Reader rows become DTOs through the private rsToDto mapper.
 */
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements CdJurAddrDao on BasicDao's inherited _daoImpl, logger and SCHEMA members and
    /// keeps no other state, so calls can be made in any order.
    /// </summary>
    public class CdJurAddrDaoSql : BasicDao, CdJurAddrDao
    {
        /// <summary>
        /// Fifteen columns, each filled from a like-named @ parameter; insertCdJurAddrDto binds all
        /// fifteen.
        /// </summary>
        private static string SQL_INSERT_CD_JUR_ADDR =
            "Insert into " + SCHEMA +
            ".CD_JUR_ADDR\r\n            (ADDR_JUR,\r\n             ADDR_LINE1,\r\n             ADDR_LINE2,\r\n             ADDR_SRVC_TS,\r\n             ADDR_TYPE_IND,\r\n             APP_TYPE,\r\n             CITY,\r\n             CITY_CD,\r\n             CNTY,\r\n             CNTY_CD,\r\n             COUNTRY,\r\n             JUR,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             ZIP)\r\n            values\r\n            (@ADDR_JUR,\r\n             @ADDR_LINE1,\r\n             @ADDR_LINE2,\r\n             @ADDR_SRVC_TS,\r\n             @ADDR_TYPE_IND,\r\n             @APP_TYPE,\r\n             @CITY,\r\n             @CITY_CD,\r\n             @CNTY,\r\n             @CNTY_CD,\r\n             @COUNTRY,\r\n             @JUR,\r\n             @LAST_UPD_TS,\r\n             @LAST_UPD_USERID,\r\n             @ZIP)";

        /// <summary>
        /// The correlated subquery keeps, for each JUR and ADDR_TYPE_IND pair, only the rows whose
        /// ADDR_SRVC_TS equals that pair's maximum, so older address versions stay in the table but
        /// are never returned; if two rows tie on the maximum timestamp, both qualify.
        /// </summary>
        private static string SQL_GET_CD_JUR_ADDR = "Select \r\n" + "                                                        a.ADDR_JUR,\r\n" +
                                                    "                                                        a.ADDR_LINE1,\r\n" +
                                                    "                                                        a.ADDR_LINE2,\r\n" +
                                                    "                                                        a.ADDR_SRVC_TS,\r\n" +
                                                    "                                                        a.ADDR_TYPE_IND,\r\n" +
                                                    "                                                        a.CITY,\r\n" +
                                                    "                                                        a.CITY_CD,\r\n" +
                                                    "                                                        a.CNTY,\r\n" +
                                                    "                                                        a.CNTY_CD,\r\n" +
                                                    "                                                        a.COUNTRY,\r\n" +
                                                    "                                                        a.JUR,\r\n" +
                                                    "                                                        a.LAST_UPD_TS,\r\n" +
                                                    "                                                        a.LAST_UPD_USERID,\r\n" +
                                                    "                                                        a.ZIP,\r\n" +
                                                    "                                                        a.APP_TYPE\r\n" +
                                                    "                                                        from " +
                                                    SCHEMA +
                                                    ".CD_JUR_ADDR a\r\n                                                        where a.ADDR_SRVC_TS = (Select max(ADDR_SRVC_TS) from " +
                                                    SCHEMA + ".CD_JUR_ADDR\r\n" +
                                                    "                                                        where JUR = a.JUR and\r\n" +
                                                    "                                                        ADDR_TYPE_IND = a.ADDR_TYPE_IND) and\r\n" +
                                                    "                                                        a.JUR = @JUR and\r\n" +
                                                    "                                                        A.ADDR_TYPE_IND = @ADDR_TYPE_IND";

        /// <summary>
        /// Sets all fifteen columns from like-named parameters.
        /// </summary>
        private static string SQL_UPDATE_CD_JUR_ADDR = "Update " + SCHEMA +
                                                       ".CD_JUR_ADDR\r\n            set ADDR_JUR = @ADDR_JUR,\r\n                ADDR_LINE1 = @ADDR_LINE1,\r\n                ADDR_LINE2 = @ADDR_LINE2,\r\n                ADDR_SRVC_TS = @ADDR_SRVC_TS,\r\n                ADDR_TYPE_IND = @ADDR_TYPE_IND,\r\n                APP_TYPE = @APP_TYPE,\r\n                CITY = @CITY,\r\n                CITY_CD = @CITY_CD,\r\n                CNTY = @CNTY,\r\n                CNTY_CD = @CNTY_CD,\r\n                COUNTRY = @COUNTRY,\r\n                JUR = @JUR,\r\n                LAST_UPD_TS = @LAST_UPD_TS,\r\n                LAST_UPD_USERID = @LAST_UPD_USERID,\r\n                ZIP = @ZIP\r\n";

        /// <summary>
        /// Matches a row on all three of ADDR_SRVC_TS, ADDR_TYPE_IND and JUR, so a single dated
        /// version of an address is selected.
        /// </summary>
        private static string SQL_DELETE_CD_JUR_ADDR =
            "Delete from " + SCHEMA +
            ".CD_JUR_ADDR\r\n            where ADDR_SRVC_TS = @ADDR_SRVC_TS\r\n              and ADDR_TYPE_IND = @ADDR_TYPE_IND\r\n              and JUR = @JUR";

        /// <summary>
        /// Stores the helper and a logger in the inherited fields; a null daoImpl surfaces only
        /// when a method first uses it.
        /// </summary>
        public CdJurAddrDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdJurAddrDaoSql));
            this._isInitialized = true;
        }

        /**
	 	 * Insert a CdJurAddrDto.
	 	 * @param cdJurAddrDto
	 	 */

        public void insertCdJurAddrDto(CdJurAddrDto cdJurAddrDto)
        {
            // With no catch block, any failure propagates unwrapped and unlogged, while the
            // finally still disposes the command and closes the connection.
            logger.debug("Entering CdJurAddrDaoSql.insertCdJurAddrDto()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_CD_JUR_ADDR);
                // The count 15 must equal the number of Populate calls below, or indexing runs
                // past the end of the array.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(stmt, 15);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ADDR_JUR", cdJurAddrDto.AddrJur);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ADDR_LINE1", cdJurAddrDto.AddrLine1);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ADDR_LINE2", cdJurAddrDto.AddrLine2);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ADDR_SRVC_TS", cdJurAddrDto.AddrSrvcTs);
                // The DTO property AddrType supplies the ADDR_TYPE_IND column; rsToDto maps it
                // back the same way.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ADDR_TYPE_IND", cdJurAddrDto.AddrType);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "APP_TYPE", cdJurAddrDto.AppType);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CITY", cdJurAddrDto.City);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CITY_CD", cdJurAddrDto.CityCd);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY", cdJurAddrDto.Cnty);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CNTY_CD", cdJurAddrDto.CntyCd);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "COUNTRY", cdJurAddrDto.Country);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "JUR", cdJurAddrDto.Jur);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LAST_UPD_TS", cdJurAddrDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LAST_UPD_USERID", cdJurAddrDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ZIP", cdJurAddrDto.Zip);

                _daoImpl.AddRange(stmt, paramArray);
                stmt.ExecuteNonQuery();
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CdJurAddrDaoSql.insertCdJurAddrDto()");
        }


        /**
	 	 * Get a CdJurAddrDto
	 	 * @param jur
	 	 * @param addrTypeInd
	 	 * @return
	 	 */

        public CdJurAddrDto fetchCdAddrJurDtoforJurandType(string jur, string addrTypeInd)
        {
            // Returns the newest address for the given jurisdiction and address type, or null when
            // no row matches; errors propagate without logging.
            logger.debug("Entering CdJurAddrDaoSql.getCdJurAddrDto()");
            CdJurAddrDto cdJurAddrDto = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_CD_JUR_ADDR);

                // Two values are bound, one for each placeholder in SQL_GET_CD_JUR_ADDR,
                // @ADDR_TYPE_IND and @JUR.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(stmt, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "ADDR_TYPE_IND", addrTypeInd);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "JUR", jur);

                _daoImpl.AddRange(stmt, paramArray);
                rs = stmt.ExecuteReader();

                // Only the first row is read, so when two versions tie on the latest ADDR_SRVC_TS,
                // which one is returned depends on database row order.
                if (rs.Read())
                {
                    cdJurAddrDto = rsToDto(rs);
                }
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();

                if (rs != null)
                    rs.Close();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CdJurAddrDaoSql.getCdJurAddrDto()");

            return cdJurAddrDto;
        }

        /**
	 	 * Populate a CdJurAddrDto.
	 	 * @param IDataReader rs
	 	 */

        private CdJurAddrDto rsToDto(IDataReader dr)
        {
            // Builds a DTO from the reader's current row by column name, so every column named
            // here must appear in the SELECT list; it returns null only when the reader itself is
            // null, and the caller invokes it only after Read() has returned true.
            CdJurAddrDto dto = null;

            if (dr != null)
            {
                dto = new CdJurAddrDto();
                dto.AddrJur = _daoImpl.getStringValue(dr, "ADDR_JUR");
                dto.AddrLine1 = _daoImpl.getStringValue(dr, "ADDR_LINE1");
                dto.AddrLine2 = _daoImpl.getStringValue(dr, "ADDR_LINE2");
                dto.AddrSrvcTs = _daoImpl.getDateTimeValue(dr, "ADDR_SRVC_TS");
                dto.AddrType = _daoImpl.getStringValue(dr, "ADDR_TYPE_IND");
                dto.AppType = _daoImpl.getStringValue(dr, "APP_TYPE");
                dto.City = _daoImpl.getStringValue(dr, "CITY");
                dto.CityCd = _daoImpl.getStringValue(dr, "CITY_CD");
                dto.Cnty = _daoImpl.getStringValue(dr, "CNTY");
                dto.CntyCd = _daoImpl.getStringValue(dr, "CNTY_CD");
                dto.Country = _daoImpl.getStringValue(dr, "COUNTRY");
                dto.Jur = _daoImpl.getStringValue(dr, "JUR");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserId = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.Zip = _daoImpl.getStringValue(dr, "ZIP");
            }
            return dto;
        }
    }
}
