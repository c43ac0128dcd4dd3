/*
 * Reads the current address rows for one customer key (CAN) from the MCS_CLIENT_ADDR table and
 * turns each row into an MvCustAddrDto. The constructor takes an IDao that supplies connections,
 * commands, parameters and typed column reads. getMvCustAddrDtos opens a connection, binds the
 * key, runs the query and hands each reader row to rsToDto. Resources are released in a finally
 * block, and any failure is logged and rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    public class MvCustAddrDaoSql : BasicDao, MvCustAddrDao
    {
        public MvCustAddrDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(MvCustAddrDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns only the rows that carry the highest UID1 for the given CAN, so several rows can
        /// come back when more than one shares that UID1. If the CAN has no rows, the subquery
        /// yields NULL and nothing matches. NULLIF turns an empty CNTY_CD string into NULL before
        /// it reaches the integer read in rsToDto. The schema prefix is joined in once, when the
        /// static field is initialized.
        /// </summary>
        private static string SQL_GET_MV_CUST_ADDR_DTOS =
        @"SELECT CAN,
                     UID1,
                     APP_TYPE_IND,
                     ADDR_TYPE,
                     ADDR_LINE1,
                     ADDR_LINE2,
                     CITY,
                     JUR,
                     ZIP,
                     CITY_CD,
                     ZIP_DEL_POINT,
                     COUNTRY,
                     LAST_UPD_TS,
                     LAST_UPD_USERID,
                     CNTY,
                     ADDR_EFF_DT,
                     ADDR_EXP_DT,
                     NULLIF(CNTY_CD, '') AS CNTY_CD
              FROM   " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR
              WHERE  CAN = @CAN
                     AND UID1 = (SELECT Max(UID1)
                                FROM   " + SCHEMA_TRANS + @".MCS_CLIENT_ADDR AS MCS_CLIENT_ADDR_1
                                WHERE  CAN = @CAN) 
              ";

        /// <summary>
        /// Copies the current reader row into a new DTO by column name, so the order of the select
        /// list does not matter. It returns null only when the reader itself is null.
        /// </summary>
        private MvCustAddrDto rsToDto(IDataReader dr)
        {
            MvCustAddrDto mvCustAddrDto = null;
            if (dr != null)
            {
                mvCustAddrDto = new MvCustAddrDto();
                mvCustAddrDto.AddrEffDt = _daoImpl.getDateTimeValue(dr, "ADDR_EFF_DT");
                mvCustAddrDto.AddrExpDt = _daoImpl.getDateTimeValue(dr, "ADDR_EXP_DT");
                mvCustAddrDto.AddrLine1 = _daoImpl.getStringValue(dr, "ADDR_LINE1");
                mvCustAddrDto.AddrLine2 = _daoImpl.getStringValue(dr, "ADDR_LINE2");
                mvCustAddrDto.AddrType = _daoImpl.getStringValue(dr, "ADDR_TYPE");
                mvCustAddrDto.Can = _daoImpl.getIntValue(dr, "CAN");
                mvCustAddrDto.City = _daoImpl.getStringValue(dr, "CITY");
                mvCustAddrDto.Cnty = _daoImpl.getStringValue(dr, "CNTY");
                mvCustAddrDto.CntyCd = _daoImpl.getIntValue(dr, "CNTY_CD");
                mvCustAddrDto.Country = _daoImpl.getStringValue(dr, "COUNTRY");
                mvCustAddrDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                mvCustAddrDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mvCustAddrDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
            }
            return mvCustAddrDto;
        }

        /// <summary>
        /// Returns an empty list, never null, when no row matches. The single CAN parameter is
        /// referenced by name in both the outer WHERE and the subquery, so only one slot is
        /// created.
        /// </summary>
        public List<MvCustAddrDto> getMvCustAddrDtos(Int32 can)
        {
            logger.debug("Entering MvCustAddrDaoDb2().getMvCustAddrDtos()");
            var mvCustAddrDtos = new List<MvCustAddrDto>();
            IDbConnection conn = null;
            IDbCommand command = null;
            IDataReader dr = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(conn, SQL_GET_MV_CUST_ADDR_DTOS);
                var param = _daoImpl.CreateIDbDataParameter(command, 1);
                var counter = 0;
                _daoImpl.PopulateIDbDataParameter(param[counter++], "CAN", can);
                _daoImpl.AddRange(command, param);
                dr = command.ExecuteReader();
                while (dr.Read())
                {
                    mvCustAddrDtos.Add(rsToDto(dr));
                }
            }
            catch (Exception e)
            {
                // Any failure, including one while opening the connection, is logged with the full
                // exception text and rethrown as a plain Exception whose InnerException keeps the
                // original.
                logger.fatal("Exception in MvCustAddrDaoDb2().getMvCustAddrDtos():" + e);
                throw new Exception("Exception in MvCustAddrDaoDb2().getMvCustAddrDtos():" + e.Message, e);
            } finally
            {
                if (command != null)
                    command.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting ClassName().getMvCustAddrDtos()");
            return mvCustAddrDtos;
        }
    }
}
