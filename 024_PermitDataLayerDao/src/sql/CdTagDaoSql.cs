/*
 * Reads every row of coo.CD_TAG into a list of CdTagDto objects. getCdTagList gets a connection
 * from the inherited getDatabaseConnection and builds the fixed query with CreateDBCommand. It
 * copies each reader row into a DTO column by column, then disposes the command, closes the reader
 * and closes the connection in finally. Any failure is logged as fatal and rethrown as
 * DaoException.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Data access class for CdTag records 
    /// </summary>
    public class CdTagDaoSql: BasicDaoSql, CdTagDao
    {
        /// <summary>
        /// AppLogger class 
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CdTagDaoSql));

        /// <summary>
        /// SQL_GET_CATEGORY_FLAG string 
        /// </summary>
        private static string SQL_GET_CATEGORY_FLAG = @"SELECT * FROM coo.CD_TAG";

    /// <summary>
    /// This method controls getting list of CdTagDto records from DB 
    /// </summary>
    /// <returns> list of CdTagDto</returns>
        public List< CdTagDto> getCdTagList()
        {
            logger.debug("Entering into CdTagDaoSql.getCdTagList()");

            DbConnection connection = null;
            DbDataReader rs = null;
            DbCommand cStmt = null;
            // The list is created before the try, so an empty table gives an empty list rather
            // than null.
            List<CdTagDto> cdTagDto = new List<CdTagDto>();
            try
            {
                connection = getDatabaseConnection();
                cStmt = CreateDBCommand(connection, SQL_GET_CATEGORY_FLAG);
                rs = cStmt.ExecuteReader();

                while(rs.Read())
                {
                    CdTagDto cd = new CdTagDto();
                    // Every column goes through ToString before conversion, and a NULL column
                    // turns into an empty string. A NULL TAG_UID or LAST_UPD_TS therefore makes
                    // Convert throw FormatException, which the catch wraps in DaoException. NULL
                    // text columns simply become empty strings.
                    cd.TagUid = Convert.ToInt32(rs["TAG_UID"].ToString());
                    cd.TagCode = rs["TAG_CODE"].ToString();
                    cd.TagName = rs["TAG_NAME"].ToString();
                    cd.TagDescription = rs["TAG_DESCRIPTION"].ToString();
                    cd.LastUpdTs = Convert.ToDateTime(rs["LAST_UPD_TS"].ToString());
                    cd.LastUpdUserid = rs["LAST_UPD_USERID"].ToString();
                    cd.OfficeId = rs["OFFICE_ID"].ToString();
                    cd.WorkstationId = rs["WORKSTATION_ID"].ToString();
                    cdTagDto.Add(cd);
                }                
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in CdTagDaoSql.getCdTagList()" + ex.Message, ex);
                // The original exception is kept as the inner exception, and no partial list
                // reaches the caller.
                throw new DaoException("Exception in CdTagDaoSql.getCdTagList()-" + ex.Message, ex);
            }
            finally
            {
                if (cStmt != null) cStmt.Dispose();
                if (rs != null) rs.Close();
                if (connection != null) connection.Close();
            }
            logger.debug("Exiting from CdTagDaoSql.getCdTagList()");
            return cdTagDto;
        }        
    }
}
