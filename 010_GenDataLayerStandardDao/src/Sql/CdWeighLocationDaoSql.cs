/*
 * Loads all rows of the CD_WEIGHT_LOCATION table as CdWeighLocationDto objects through the
 * injected IDao. getMCdWeighLocationDtoList opens its own connection, reads each row through
 * rsToDto and closes everything in a finally block. It rethrows any failure as a plain Exception
 * that wraps the original.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;


namespace GenDataLayer.Standard.Dao.Sql
{
    public class CdWeighLocationDaoSql : BasicDao, CdWeighLocationDao
    {
        /// <summary>
        /// Sets the inherited _daoImpl, logger and _isInitialized fields from the given IDao.
        /// </summary>
        public CdWeighLocationDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdWeighLocationDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns one DTO per table row in the order the database returns them, since the query
        /// has no ORDER BY. It returns an empty list when the table is empty.
        /// </summary>
        public List<CdWeighLocationDto> getMCdWeighLocationDtoList()
        {
            logger.debug("Entering CdWeighLocationDaoSql.getMCdWeighLocationDtoList()");
            List<CdWeighLocationDto> mCdWeighLocationDtoList = new List<CdWeighLocationDto>();
            IDbConnection databaseConnection = null;
            IDbCommand dbCommand = null;
            IDataReader dr = null;
            try
            {
                databaseConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(databaseConnection, GET_CD_WEIGHLOCATIONDTO);
                dr = dbCommand.ExecuteReader();
                while (dr.Read())
                {
                    mCdWeighLocationDtoList.Add(rsToDto(dr));
                }
            }
            catch (Exception exe)
            {
                logger.fatal("Exception in CdWeighLocationDaoSql.getMCdWeighLocationDtoList():" + exe);
                throw new Exception("Exception in CdWeighLocationDaoSql.getMCdWeighLocationDtoList():" + exe.Message, exe);
            }
            finally
            {
                if (dbCommand != null)
                    dbCommand.Dispose();
                if (dr != null)
                    dr.Close();
                if (databaseConnection != null)
                    databaseConnection.Close();
            }
            logger.debug("Exiting CdWeighLocationDaoSql.getMCdWeighLocationDtoList()");
            return mCdWeighLocationDtoList;
        }
            
        /// <summary>
        /// Reads the current row's columns by name into a new DTO, LATITUDE and LONGITUDE as
        /// decimals and the timestamps as DateTime values. It returns null only when the reader
        /// itself is null.
        /// </summary>
        private CdWeighLocationDto rsToDto(IDataReader dr)
        {
            CdWeighLocationDto cdWeighLocationDto = null;
            if (dr != null)
            {
                cdWeighLocationDto = new CdWeighLocationDto();
                cdWeighLocationDto.WLOC_ID = _daoImpl.getStringValue(dr, "WLOC_ID");
                cdWeighLocationDto.OFFICE_NAME = _daoImpl.getStringValue(dr, "OFFICE_NAME");
                cdWeighLocationDto.PHYSICAL_ADD = _daoImpl.getStringValue(dr, "PHYSICAL_ADD");
                cdWeighLocationDto.LATITUDE = _daoImpl.getDecimalValue(dr, "LATITUDE");
                cdWeighLocationDto.LONGITUDE = _daoImpl.getDecimalValue(dr, "LONGITUDE");
                cdWeighLocationDto.CREATE_TS = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                cdWeighLocationDto.CREATE_USERID = _daoImpl.getStringValue(dr, "CREATE_USERID");
                cdWeighLocationDto.LAST_UPD_TS = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                cdWeighLocationDto.LAST_UPD_USERID = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
            }
            return cdWeighLocationDto;
        }
        /// <summary>
        /// SELECT * must still yield every column name that rsToDto reads, so renaming a table
        /// column breaks the mapping.
        /// </summary>
        public static string GET_CD_WEIGHLOCATIONDTO = @"SELECT * FROM " + SCHEMA + ".CD_WEIGHT_LOCATION";
    }


}
