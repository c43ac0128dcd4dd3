/*
 * Looks up one service-provider row in coo.CD_RSP by its integer id and turns it into an
 * IfReportingServiceDto. getReportingServiceProv gets a connection and command from the inherited
 * helpers, binds the id as the one parameter and reads at most the first row. It passes that row
 * to rsToRepSerDto, which replaces database NULLs with defaults. The reader and connection are
 * closed in a finally block whether the query succeeds or fails.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    public class IfReportDaoSql : BasicDaoSql, IfReportDao
    {
        private static AppLogger logger = new AppLogger(typeof(IfReportDaoSql));

        /// <summary>
        /// SELECT * returns every column, but rsToRepSerDto picks out sixteen of them by name, so
        /// renaming or dropping any of those columns makes the read fail and surface as a
        /// DaoException.
        /// </summary>
        private string SQL_GET_SRVC_PROV = @"SELECT * FROM coo.CD_RSP WHERE SRVC_PRVDR_ID = @SRVC_PRVDR_ID ";


        public IfReportingServiceDto getReportingServiceProv(int SrvcProvId)
        {
            logger.debug("Entering in IfReportDaoDb2sp.getReportingServiceProv()");
            Dictionary<String, Object> dataKV = new Dictionary<String, Object>();
            // dataKV is used only to print the input id in the failure log.
            dataKV.Add("SrvcProvId", SrvcProvId);
            IfReportingServiceDto rspDto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader rs = null;
            try
            {
                conn = getDatabaseConnection();

                cmd = CreateDBCommand(conn, SQL_GET_SRVC_PROV);
                DbParameter[] parms = CreateDBParameter(cmd, 1);
                PopulateDBParameter(parms[0], "SRVC_PRVDR_ID", SrvcProvId);
                cmd.Parameters.AddRange(parms);
                rs = cmd.ExecuteReader();

                // Only the first row is mapped; when no provider has this id, rspDto stays null
                // and null is returned.
                if (rs.Read())
                {
                    rspDto = rsToRepSerDto(rs);
                }
            }
            catch (Exception e)
            {
                // Every exception type is caught here, including a failed connection or column
                // lookup, and is wrapped in a DaoException after logging.
                logger.fatal("Exception in IfReportDaoDb2sp.getReportingServiceProv()-Data[" + StringUtil.GiveStringOfParas(dataKV) + "]" + e.Message, e);
                throw new DaoException("Exception : IfReportDaoDb2sp.getReportingServiceProv()- " + e.Message, e);
            }
            finally
            {
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Ending of IfReportDaoDb2sp.getReportingServiceProv()");
            return rspDto;
        }

        /// <summary>
        /// Converts the reader's current row, so the caller must already have called Read() and got
        /// true. A NULL id becomes 0, NULL text becomes "" and a NULL LAST_UPD_TS becomes
        /// DateTime.MinValue, so callers never receive DBNull. For example, a row whose RSP_FAX is
        /// NULL gives an RspFax of "". COUNTRY_CD goes into RspCountry.
        /// </summary>
        private IfReportingServiceDto rsToRepSerDto(DbDataReader rs)
        {
            IfReportingServiceDto rsps = new IfReportingServiceDto();
            rsps.setSrvcProvId(rs["SRVC_PRVDR_ID"] == DBNull.Value ? 0 : Convert.ToInt32(rs["SRVC_PRVDR_ID"]));
            rsps.setCompName(rs["COMPANY_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["COMPANY_NAME"]));
            rsps.setContactName(rs["CONTACT_NAME"] == DBNull.Value ? "" : Convert.ToString(rs["CONTACT_NAME"]));
            rsps.setInternetAddr(rs["INTERNET_ADDR"] == DBNull.Value ? "" : Convert.ToString(rs["INTERNET_ADDR"]));
            rsps.setRspPhone(rs["RSP_PHONE"] == DBNull.Value ? "" : Convert.ToString(rs["RSP_PHONE"]));
            rsps.setRspPhoneExt(rs["RSP_PHONE_EXT"] == DBNull.Value ? "" : Convert.ToString(rs["RSP_PHONE_EXT"]));
            rsps.setRspFax(rs["RSP_FAX"] == DBNull.Value ? "" : Convert.ToString(rs["RSP_FAX"]));
            rsps.setRspAddrLine1(rs["RSP_ADDR_LINE1"] == DBNull.Value ? "" : Convert.ToString(rs["RSP_ADDR_LINE1"]));
            rsps.setRspAddrLine2(rs["RSP_ADDR_LINE2"] == DBNull.Value ? "" : Convert.ToString(rs["RSP_ADDR_LINE2"]));
            rsps.setRspCity(rs["RSP_CITY"] == DBNull.Value ? "" : Convert.ToString(rs["RSP_CITY"]));
            rsps.setRspZip(rs["RSP_ZIP"] == DBNull.Value ? "" : Convert.ToString(rs["RSP_ZIP"]));
            rsps.setRspCountry(rs["COUNTRY_CD"] == DBNull.Value ? "" : Convert.ToString(rs["COUNTRY_CD"]));
            rsps.setRspJur(rs["RSP_JUR"] == DBNull.Value ? "" : Convert.ToString(rs["RSP_JUR"]));
            rsps.setRspCounty(rs["RSP_CNTY"] == DBNull.Value ? "" : Convert.ToString(rs["RSP_CNTY"]));
            rsps.setLastUpdTs(rs["LAST_UPD_TS"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rs["LAST_UPD_TS"]));
            rsps.setLastUpdUserid(rs["LAST_UPD_USERID"] == DBNull.Value ? "" : Convert.ToString(rs["LAST_UPD_USERID"]));
            return rsps;
        }
    }
}
