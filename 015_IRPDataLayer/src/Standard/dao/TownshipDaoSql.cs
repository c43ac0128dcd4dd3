/*
 * Loads every row of CD_TAX_TOWNSHIP in the code schema into a list of TownshipDto objects.
 * getCdTownshipDtos gets a connection from the injected IDao, reads the result set row by row and
 * passes each row to rsToDto, which copies seven columns by name. Reader, command and connection
 * are released in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EntDataLayer.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public class TownshipDaoSql : BasicDao, TownshipDao
    {
        /// <summary>
        /// The query has no WHERE or ORDER BY, so it returns all rows in whatever order the
        /// database produces them.
        /// </summary>
        private static String SQL_GET_ALL_TOWNSHIP = $@"SELECT * 
                     FROM {SCHEMA_CD}.CD_TAX_TOWNSHIP";

        public TownshipDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(TownshipDaoSql));
            _isInitialized = true;
        }

        public List<TownshipDto> getCdTownshipDtos()
        {
            logger.debug("Entering TownshipDaoSql.getCdTownshipDtos()");

            List<TownshipDto> townships = new List<TownshipDto>();

            IDbConnection cnn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            try
            {
                cnn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(cnn, SQL_GET_ALL_TOWNSHIP);
                dr = cmd.ExecuteReader();
                // An empty table gives an empty list, not null.
                while (dr.Read())
                {
                    townships.Add(rsToDto(dr));                  
                }
            }
            catch (System.Data.Common.DbException e)
            {
                logger.fatal("Exception in TownshipDaoSql.getCdTownshipDtos() - Exception : " + e);
                throw new System.Exception("Exception : TownshipDaoSql.getCdTownshipDtos(): " + e.Message, e);
            }
            finally
            {
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
                if (cnn != null) cnn.Close();
            }

            logger.debug("Exiting TownshipDaoSql.getCdTownshipDtos()");

            return townships;
        }

        /// <summary>
        /// Returns null only when dr is null. getCdTownshipDtos calls it only after a successful
        /// Read, so each row there yields a DTO.
        /// </summary>
        private TownshipDto rsToDto(IDataReader dr)
        {
            TownshipDto townshipDto = null;
            if (dr != null)
            {
                townshipDto = new TownshipDto();
                townshipDto.AddrTownId = _daoImpl.getIntValue(dr, "ADDR_TOWN_ID");
                townshipDto.AddrTownName = _daoImpl.getStringValue(dr, "ADDR_TOWN_NAME");
                townshipDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                townshipDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                townshipDto.TownshipId = _daoImpl.getIntValue(dr, "TOWNSHIP_ID");
                townshipDto.TownshipName = _daoImpl.getStringValue(dr, "TOWNSHIP_NAME");
                townshipDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
            }
            return townshipDto;
        }

          
    }
}
