/*
 * Reads and deletes rows of coo.MCS_FL_ADDR, keyed here by account number, fleet number,
 * application type, address type and service timestamp. getAddress binds four filters, reads only
 * the first row of a newest-first result and maps it through rsToDto. deleteFleetAddress needs all
 * five key values, including the exact service timestamp that was read. Each method opens its own
 * connection, releases the reader, command and connection in a finally block, and logs the inputs
 * before rethrowing a failure as DaoException.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Data access for permit addresses, built on the connection and parameter helpers of
    /// BasicDaoSql.
    /// </summary>
    public class PermitAddressDaoSql : BasicDaoSql , PermitAddressDao
    {

        private static AppLogger logger = new AppLogger(typeof(PermitAddressDaoSql));

        /// <summary>
        /// The address type is compared with LIKE, so the caller's value works as a prefix, and
        /// ordering by service timestamp descending puts the newest matching address first.
        /// </summary>
        private static string SQL_GET_ADDRESS = @"SELECT *" +
                                               " FROM coo.MCS_FL_ADDR" +
                                               " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN" +
                                               " AND ADDR_TYPE_IND like @ADDR_TYPE_IND_IN" +
                                               " AND APP_TYPE_IND=@APP_TYPE_IND_IN" +
                                               " AND FL_NBR=@FL_NBR_IN" +
                                               " ORDER BY ADDR_SRVC_TS DESC ";


        private static string SQL_DELETE_FLEET_ADDRESS = " DELETE " +
                                               " FROM coo.MCS_FL_ADDR" +
                                               " WHERE ACCOUNT_NBR=@ACCOUNT_NBR_IN " +
                                               " AND FL_NBR=@FL_NBR_IN " +
                                               " AND APP_TYPE_IND =@APP_TYPE_IND_IN " +
                                               " AND ADDR_TYPE_IND=@ADDR_TYPE_IND_IN " +
                                               " AND ADDR_SRVC_TS=@ADDR_SRVC_TS_IN";



        #region PermitDao Methods
        /// <summary>
        /// Returns the newest address for the account, application type and fleet whose type starts
        /// with addrType, or null when nothing matches. Example: addrType "M" matches both "M" and
        /// "MA" rows, and only the one with the latest ADDR_SRVC_TS is returned.
        /// </summary>
        public PermitAddressDto getAddress(int accountNbr, string addrType, string appTypeInd, short flNbr)
        {
            
            logger.debug("Entering in AddressDaoDb2sp.getAddress()");

            PermitAddressDto addressDto = null;
            DbConnection conn = null;
            DbCommand cStmt = null;
            DbDataReader rs = null;
            Dictionary<string, object> paraHas = new Dictionary<string, object>();
            paraHas.Add("accountNbr", accountNbr);
            paraHas.Add("addrType", addrType);
            paraHas.Add("appTypeInd", appTypeInd);
            paraHas.Add("flNbr", flNbr);
            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, SQL_GET_ADDRESS);

                DbParameter[] cmdParams = CreateDBParameter(cStmt, 4);
                PopulateDBParameter(cmdParams[0], "ACCOUNT_NBR_IN", accountNbr);
                // Appending "%" turns the value into a prefix pattern, and a null addrType becomes
                // just "%", which matches every address type.
                PopulateDBParameter(cmdParams[1], "ADDR_TYPE_IND_IN", addrType + "%");
                PopulateDBParameter(cmdParams[2], "APP_TYPE_IND_IN", appTypeInd);
                PopulateDBParameter(cmdParams[3], "FL_NBR_IN", flNbr);

                cStmt.Parameters.AddRange(cmdParams);

                rs = cStmt.ExecuteReader();
                // Only the first row is read, which the ORDER BY makes the row with the latest
                // service timestamp.
                if (rs.Read())
                {
                    addressDto = new PermitAddressDto();
                    addressDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in AddressDaoDb2sp.getAddress()-Data[" + StringUtil.GiveStringOfParas(paraHas) +"] Exception :" + e.Message, e);
                throw new DaoException("Exception : AddressDaoDb2sp.getAddress() : " + e.Message, e);
            }
            finally
            {
                // The reader is closed before the command and the connection so that the
                // connection is free when it is closed.
                if (rs != null) rs.Close();
                if (cStmt != null) cStmt.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending of AddressDaoDb2sp.getAddress()");
            return addressDto;
        }

        /// <summary>
        /// Maps the current row to a DTO. Most text columns are trimmed and turn null into an empty
        /// string, but COUNTRY, LAST_UPD_USERID and CNTY are passed through without that step, so
        /// those three can still be null or padded.
        /// </summary>
        private PermitAddressDto rsToDto(DbDataReader rs)
        {
            PermitAddressDto addrDto = new PermitAddressDto();
            addrDto.setAccountNbr(getIntValue(rs, "ACCOUNT_NBR"));
            string appInd = getStringValue(rs, "APP_TYPE_IND");
            addrDto.setAppInd(appInd == null ? "" : appInd.Trim());
            String addrTypeInd = getStringValue(rs, "ADDR_TYPE_IND");
            addrDto.setTypeInd(addrTypeInd == null ? "" : addrTypeInd.Trim());
            addrDto.setServiceTs(getDateTimeValue(rs, "ADDR_SRVC_TS"));
            addrDto.setFltNbr(getShortValue(rs, "FL_NBR"));
            addrDto.setFltExpMnth(getShortValue(rs, "FL_EXP_MM"));
            addrDto.setFltExpYear(getShortValue(rs, "FL_EXP_CCYY"));
            String line1 = getStringValue(rs, "ADDR_LINE1");
            addrDto.setLineOne(line1 == null ? "" : line1.Trim());
            String line2 = getStringValue(rs, "ADDR_LINE2");
            addrDto.setLineTwo(line2 == null ? "" : line2.Trim());
            String cityCd = getStringValue(rs, "CITY_CD");
            addrDto.setCityCd(cityCd == null ? "" : cityCd.Trim());
            String cityDesc = getStringValue(rs, "CITY");
            addrDto.setCityDesc(cityDesc == null ? "" : cityDesc.Trim());
            String cntyCd = getStringValue(rs, "CNTY_CD");
            addrDto.setCountyCode(cntyCd == null ? "" : cntyCd.Trim());
            String juris = getStringValue(rs, "JUR");
            addrDto.setJuris(juris == null ? "" : juris.Trim());
            String zip = getStringValue(rs, "ZIP");
            addrDto.setZip(zip == null ? "" : zip.Trim());
            addrDto.setCountry(getStringValue(rs, "COUNTRY"));
            addrDto.setLastUpdTs(getDateTimeValue(rs, "LAST_UPD_TS"));
            addrDto.setLastUpdUserId(getStringValue(rs, "LAST_UPD_USERID"));
            addrDto.setCountyDesc(getStringValue(rs,"CNTY"));
            
            return addrDto;
        }
        #endregion

        /// <summary>
        /// Deletes the rows that match all five values. The address type is compared with = and not
        /// LIKE, and the service timestamp must equal the stored value exactly, so a timestamp that
        /// lost precision on the way matches nothing and removes no row without any error.
        /// </summary>
        public void deleteFleetAddress(int accountNbr, short fleetNo, string appType, string addType, DateTime serviceTs)
        {
            logger.debug("Entering in AddressDaoDb2sp.deleteFleetAddress()");

            DbConnection conn = null;
            DbCommand cStmt = null;

            Dictionary<string, object> paraHas = new Dictionary<string, object>();
            paraHas.Add("accountNbr", accountNbr);
            paraHas.Add("fleetNo", fleetNo);
            paraHas.Add("appType", appType);
            paraHas.Add("addType", addType);
            paraHas.Add("serviceTs", serviceTs);
            try
            {
                conn = getDatabaseConnection();
                cStmt = CreateDBCommand(conn, SQL_DELETE_FLEET_ADDRESS);

                DbParameter[] cmdParams = CreateDBParameter(cStmt, 5);
                PopulateDBParameter(cmdParams[0], "ACCOUNT_NBR_IN", accountNbr);
                PopulateDBParameter(cmdParams[1], "FL_NBR_IN", fleetNo);
                PopulateDBParameter(cmdParams[2], "APP_TYPE_IND_IN", appType);
                PopulateDBParameter(cmdParams[3], "ADDR_TYPE_IND_IN", addType);
                PopulateDBParameter(cmdParams[4], "ADDR_SRVC_TS_IN", serviceTs);
                cStmt.Parameters.AddRange(cmdParams);
                cStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Excepton in AddressDaoDb2sp.deleteFleetAddress()-Data[" + StringUtil.GiveStringOfParas(paraHas) + "] Exception :" + e.Message, e);
                throw new DaoException("Exception : AddressDaoDb2sp.deleteFleetAddress() : " + e.Message, e);
            }
            finally
            {
                // Cancel comes before Close so that the command is stopped before the connection
                // it runs on is released.
                if (cStmt != null) cStmt.Cancel();
                if (conn != null) conn.Close();
            }

            logger.debug("Ending of AddressDaoDb2sp.deleteFleetAddress()");            
        }
    }
}
