/*
 * Reads carrier rows from the CVIEW database and turns each row into a CviewInqDto. The two public
 * methods share one pattern and differ only in their query and how they read two columns. The
 * first returns carriers whose MCSIP_LEVEL falls in 52 to 68. The second returns all other
 * carriers. Each call opens its own connection through the injected IDao, reads every row into a
 * new list, and closes the reader, the command and the connection in a finally block, so no state
 * survives between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.CVIEW;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Data access object whose only stored state is the IDao and logger set by its constructor, so
    /// instances hold no open connections between calls.
    /// </summary>
    public class CviewDaoSql : BasicDao, CviewDao
    {

        /// <summary>
        /// SQL BETWEEN is inclusive on both ends, so MCSIP_LEVEL 52 and 68 are both selected while
        /// 51 and 69 are not. SCHEMA comes from BasicDao and is joined into the text when the
        /// static field is first set. DISTINCT removes rows that repeat in all seven columns, and
        /// the newest MCSIP_LEVEL_DATE comes first.
        /// </summary>
        private static String SQL_CVIEW_USDOT_OOS = "SELECT DISTINCT CARRIER_ID_NUMBER,\r\n" +
                                                    "                                                    MCSIP_LEVEL,\r\n" +
                                                    "                                                    MCSIP_LEVEL_DATE,\r\n" +
                                                    "                                                    TAX_ID_NUMBER,\r\n" +
                                                    "                                                    CARRIER_INTERSTATE,\r\n" +
                                                    "                                                    MCMIS_STATUS,\r\n" +
                                                    "                                                    ENTITY_TYPE\r\n" +
                                                    "                                                    FROM " + SCHEMA + ".CARRIER WHERE MCSIP_LEVEL BETWEEN 52 AND 68 ORDER BY MCSIP_LEVEL_DATE DESC";

        /// <summary>
        /// Same columns and order as SQL_CVIEW_USDOT_OOS, but NOT BETWEEN selects the complement,
        /// for example levels 51 and 69, so the two queries together split the carriers on the same
        /// inclusive range.
        /// </summary>
        private static String SQL_CVIEW_USDOT_OOS_ACTIVE = "SELECT DISTINCT CARRIER_ID_NUMBER,\r\n" +
                                                    "                                                    MCSIP_LEVEL,\r\n" +
                                                    "MCSIP_LEVEL_DATE,\r\n" +
                                                    "                                                    TAX_ID_NUMBER,\r\n" +
                                                    "                                                    CARRIER_INTERSTATE,\r\n" +
                                                    "                                                    MCMIS_STATUS,\r\n" +
                                                    "                                                    ENTITY_TYPE\r\n" +
                                                    "                                                    FROM " + SCHEMA + ".CARRIER WHERE MCSIP_LEVEL NOT BETWEEN 52 AND 68 ORDER BY MCSIP_LEVEL_DATE DESC";

        /// <summary>
        /// The IDao supplies the connections, commands and typed column readers that every method
        /// here uses; the constructor only stores it and marks the base class as initialized.
        /// </summary>
        public CviewDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger= new AppLogger(typeof(CviewDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns an empty list rather than null when no carrier is in the range; any database or
        /// conversion error is logged and rethrown wrapped, with the original as inner exception.
        /// </summary>
        public List<CviewInqDto> getOOSUsdotListFromCview()
        {
            logger.debug("Entering CviewDaoSql.getOOSUsdotListFromCview()");
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader rs = null;
            List<CviewInqDto> cviewInqDtos = new List<CviewInqDto>();

            try
            {
                // Uses the CVIEW connection, not the general database connection used by
                // CviewInqDaoSql.
                conn = _daoImpl.getCviewDatabaseConnection();

                comm = _daoImpl.CreateIDbCommand(conn, SQL_CVIEW_USDOT_OOS);
                rs = comm.ExecuteReader();

                while (rs.Read())
                {
                    CviewInqDto cviewInqDto = new CviewInqDto();
                    // Carrier and tax id columns are read as text here and turned into ints by
                    // StringUtil.ConvertToInt, whereas the other method reads them directly with
                    // getIntValue.
                    String usdotNumberStr = _daoImpl.getStringValue(rs, "CARRIER_ID_NUMBER");
                    cviewInqDto.USDOT = StringUtil.ConvertToInt(usdotNumberStr);
                    cviewInqDto.MCSIPLevel = _daoImpl.getStringValue(rs, "MCSIP_LEVEL");
                    cviewInqDto.MCSIPLevelDate = _daoImpl.getDateTimeValue(rs, "MCSIP_LEVEL_DATE");
                    String tinStr = _daoImpl.getStringValue(rs, "TAX_ID_NUMBER");
                    cviewInqDto.TIN = StringUtil.ConvertToInt(tinStr);
                    cviewInqDto.carrierInterstate = _daoImpl.getStringValue(rs, "CARRIER_INTERSTATE");
                    cviewInqDto.mcmisStatus = _daoImpl.getStringValue(rs, "MCMIS_STATUS");
                    cviewInqDto.entityType = _daoImpl.getStringValue(rs, "ENTITY_TYPE");
                    cviewInqDtos.Add(cviewInqDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CviewDaoSql.getOOSUsdotListFromCview():" + ex.Message);
                // The new Exception keeps ex as its inner exception, so callers still see the
                // original stack trace and provider error.
                throw new Exception("Exception in CviewDaoSql.getOOSUsdotListFromCview():" + ex.Message, ex);
            }
            finally
            {

                // Each resource is null-checked because an exception can occur before it is
                // created; the reader is closed before its command and connection.
                if (rs != null)
                    rs.Close();

                if (comm != null)
                    comm.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CviewDaoSql.getOOSUsdotListFromCview()");
            return cviewInqDtos;
        }

        public List<CviewInqDto> getNOTOOSUsdotListFromCview()
        {
            logger.debug("Entering CviewDaoSql.getNOTOOSUsdotListFromCview()");
            IDbConnection conn = null;
            IDbCommand comm = null;
            IDataReader rs = null;
            List<CviewInqDto> cviewInqDtos = new List<CviewInqDto>();

            try
            {
                conn = _daoImpl.getCviewDatabaseConnection();

                // Uses the complement query, so a carrier returned here is never also returned by
                // getOOSUsdotListFromCview on the same data.
                comm = _daoImpl.CreateIDbCommand(conn, SQL_CVIEW_USDOT_OOS_ACTIVE);
                rs = comm.ExecuteReader();

                while (rs.Read())
                {
                    CviewInqDto cviewInqDto = new CviewInqDto();
                    // Reads the carrier and tax id columns straight as ints through the IDao,
                    // unlike the string-then-convert path in the other method.
                    cviewInqDto.USDOT = _daoImpl.getIntValue(rs, "CARRIER_ID_NUMBER");
                    cviewInqDto.MCSIPLevel = _daoImpl.getStringValue(rs, "MCSIP_LEVEL");
                    cviewInqDto.MCSIPLevelDate = _daoImpl.getDateTimeValue(rs, "MCSIP_LEVEL_DATE");
                    cviewInqDto.TIN = _daoImpl.getIntValue(rs, "TAX_ID_NUMBER");
                    cviewInqDto.carrierInterstate = _daoImpl.getStringValue(rs, "CARRIER_INTERSTATE");
                    cviewInqDto.mcmisStatus = _daoImpl.getStringValue(rs, "MCMIS_STATUS");
                    cviewInqDto.entityType = _daoImpl.getStringValue(rs, "ENTITY_TYPE");
                    cviewInqDtos.Add(cviewInqDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CviewDaoSql.getNOTOOSUsdotListFromCview():" + ex.Message);
                throw new Exception("Exception in CviewDaoSql.getNOTOOSUsdotListFromCview():" + ex.Message, ex);
            }
            finally
            {

                if (rs != null)
                    rs.Close();

                if (comm != null)
                    comm.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CviewDaoSql.getNOTOOSUsdotListFromCview()");
            return cviewInqDtos;
        }
    }
}
