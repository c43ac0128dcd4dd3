/*
 * Loads every row of coo.CD_PERMIT_LOAD_TYPE, sorted by LOAD_TYPE, into a list of DTOs.
 * getPermitLoadType opens a connection through the inherited getDatabaseConnection and copies each
 * row into a new DTO through its setters. It closes the reader and connection in finally, and any
 * exception is logged and rethrown as DaoException.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    public class CdPermitLoadTypeDaoSql : BasicDaoSql, CdPermitLoadTypeDao
    {
        private static AppLogger logger = new AppLogger(typeof(CdPermitLoadTypeDaoSql));
        /// <summary>
        /// No WHERE clause, so rows of all jurisdictions are returned, each carrying its own
        /// BASE_JUR.
        /// </summary>
        private static String GET_PERMIT_LOAD_TYPE = @"SELECT * FROM coo.CD_PERMIT_LOAD_TYPE ORDER BY LOAD_TYPE";

        public List<CdPermitLoadTypeDto> getPermitLoadType()
        {
            logger.debug("Entering in CdPermitLoadTypeDaoSql.getPermitLoadType()");
            List<CdPermitLoadTypeDto> loadCodeTypeDto = new List<CdPermitLoadTypeDto>();
            DbConnection dbConn = null;          
            DbDataReader dbReader = null;
            try
            {
                dbConn = getDatabaseConnection();
                dbReader = CreateDBCommand(dbConn,GET_PERMIT_LOAD_TYPE).ExecuteReader();
                // An empty table yields an empty list, not null.
                while(dbReader.Read())
                {
                    CdPermitLoadTypeDto dto = new CdPermitLoadTypeDto();
                    dto.setBaseJur(getStringValue(dbReader, "BASE_JUR"));
                    dto.setLoadCode(getStringValue(dbReader, "LOAD_CD"));
                    dto.setLoadType(getStringValue(dbReader, "LOAD_TYPE"));
                    dto.setLoadDescription(getStringValue(dbReader, "LOAD_DESC"));
                    dto.setLastUpdTs(getDateTimeValue(dbReader, "LAST_UPD_TS"));
                    dto.setLastUpdUserid(getStringValue(dbReader, "LAST_UPD_USERID"));
                    loadCodeTypeDto.Add(dto);
                }
            }
            catch (Exception ex)
            {
                // Every exception type is caught, so callers see only DaoException, with the
                // original as its inner exception.
                logger.fatal("Exception in CdPermitLoadTypeDaoSql.getPermitLoadType()" + ex.Message, ex);
                throw new DaoException("Exception in CdPermitLoadTypeDaoSql.getPermitLoadType()" + ex.Message, ex);
            }
            finally
            {
                if (dbReader != null)
                {
                    dbReader.Close();
                }
                if (dbConn != null)
                {
                    dbConn.Close();
                }
            }
            logger.debug("Ending of CdPermitLoadTypeDaoSql.getPermitLoadType()");
            return loadCodeTypeDto;
        }
    }
}
