/*
 * Stores and reads county distribution factors in CD_COUNTY_DIST_FACTOR under SCHEMA_CD. The
 * insert binds eight named values from a dto and runs one non-query. The list read returns the row
 * currently in effect for each county and service fee type, mapped column by column into dtos.
 * Only DbException failures are logged and rewrapped as DaoException; other exceptions pass
 * through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Data access for CD_COUNTY_DIST_FACTOR, the county distribution factors per service fee type
    /// that the county monthly distribution applies. Each call opens and closes its own connection.
    /// </summary>
    public class CdDistFactorDaoSql : BasicDao,CdDistFactorDao
    {
        /// <summary>
        /// Eight columns, each with a parameter of the same name; CREATE_TS comes from the dto, not
        /// the server clock. This class has no update statement, and the list query picks the
        /// latest row already in effect, so a newly inserted factor takes over once its effective
        /// date is reached.
        /// </summary>
        private static string SQL_INSERT_CD_COUNTY_DIST_FACTOR = @"Insert into " + SCHEMA_CD + @".CD_COUNTY_DIST_FACTOR
            (FIPS_CNTY_CD,
             SRVC_FEE_TYPE,
             DIST_FEE_TYPE_EFF_DT,
             DIST_PERCENTAGE,
             DOT_PUBLIC_MLG,
             CREATE_TS,
             CREATE_USERID,
             WORKSTATION_ID)
            values
            (@FIPS_CNTY_CD,
             @SRVC_FEE_TYPE,
             @DIST_FEE_TYPE_EFF_DT,
             @DIST_PERCENTAGE,
             @DOT_PUBLIC_MLG,
             @CREATE_TS,
             @CREATE_USERID,
             @WORKSTATION_ID)";

        /// <summary>
        /// For each county and fee type, the factor in effect today: the row with the latest
        /// effective date not after today.
        /// </summary>
        private static string SQL_GET_CD_COUNTY_DIST_FACTOR_LIST = @"Select F.* from " + SCHEMA_CD + @".CD_COUNTY_DIST_FACTOR F
            where F.DIST_FEE_TYPE_EFF_DT = (SELECT MAX(DIST_FEE_TYPE_EFF_DT) FROM " + SCHEMA_CD + @".CD_COUNTY_DIST_FACTOR
                                             WHERE FIPS_CNTY_CD = F.FIPS_CNTY_CD
                                               AND SRVC_FEE_TYPE = F.SRVC_FEE_TYPE
                                               AND DIST_FEE_TYPE_EFF_DT <= GETDATE())
            ORDER BY F.SRVC_FEE_TYPE, F.FIPS_CNTY_CD";

        /// <summary>
        /// Keeps the injected data access object used for connections, commands, parameters and
        /// column reads.
        /// </summary>
        public CdDistFactorDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdDistFactorDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one factor row as given; any database error from the statement is logged and
        /// rethrown as DaoException.
        /// </summary>
        public void insertCdDistFactorSrvcTypeDto(CdDistFactorDto cdDistFactorDto)
        {
            logger.debug("Entering CdDistFactorDaoSql.insertCdDistFactorSrvcTypeDto()");
            IDbConnection aConnection = null;
            IDbCommand command = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_INSERT_CD_COUNTY_DIST_FACTOR);
                // The size 8 must equal the number of populate calls that follow.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(command, 8);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "FIPS_CNTY_CD", cdDistFactorDto.FipsCntyCd);
                _daoImpl.PopulateIDbDataParameter(param[i++], "SRVC_FEE_TYPE", cdDistFactorDto.SrvcFeeType);
                _daoImpl.PopulateIDbDataParameter(param[i++], "DIST_FEE_TYPE_EFF_DT", cdDistFactorDto.DistFeeTypeEffDt);
                _daoImpl.PopulateIDbDataParameter(param[i++], "DIST_PERCENTAGE", cdDistFactorDto.DistPercentage);
                _daoImpl.PopulateIDbDataParameter(param[i++], "DOT_PUBLIC_MLG", cdDistFactorDto.DotPublicMlg);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_TS", cdDistFactorDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(param[i++], "CREATE_USERID", cdDistFactorDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(param[i++], "WORKSTATION_ID", cdDistFactorDto.WorkstationId);
                _daoImpl.AddRange(command, param);
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Unlike the list read, this log includes the dto's values. The original exception
                // travels only as the DaoException's inner exception.
                logger.fatal("Exception in CdDistFactorDaoSql.insertCdDistFactorSrvcTypeDto()-Data[" + SerializationUtil.InvokeMethods(cdDistFactorDto) + "]:" + e.Message);
                throw new DaoException("Exception in CdDistFactorDaoSql.insertCdDistFactorSrvcTypeDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting CdDistFactorDaoSql.insertCdDistFactorSrvcTypeDto()");
        }

        /// <summary>
        /// Returns one dto per current factor, ordered by SRVC_FEE_TYPE then FIPS_CNTY_CD; an empty
        /// table gives an empty list, never null. For example, if one county and fee type has a row
        /// effective last year and another effective next month, only last year's row is returned.
        /// Two rows sharing that latest date would both be returned.
        /// </summary>
        public List<CdDistFactorDto> getCdDistFactorList()
        {
            logger.debug("Entering CdDistFactorDaoSql.getCdDistFactorList()");
            List<CdDistFactorDto> dtos = new List<CdDistFactorDto>();
            IDbConnection aConnection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                aConnection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(aConnection, SQL_GET_CD_COUNTY_DIST_FACTOR_LIST);
                // Columns are read by name, so the column order of SELECT F.* does not matter.
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    CdDistFactorDto dto = new CdDistFactorDto();
                    dto.FipsCntyCd = _daoImpl.getIntValue(reader, "FIPS_CNTY_CD");
                    dto.SrvcFeeType = _daoImpl.getStringValue(reader, "SRVC_FEE_TYPE");
                    dto.DistFeeTypeEffDt = _daoImpl.getDateTimeValue(reader, "DIST_FEE_TYPE_EFF_DT");
                    dto.DistPercentage = _daoImpl.getDecimalValue(reader, "DIST_PERCENTAGE");
                    dto.DotPublicMlg = _daoImpl.getDecimalValue(reader, "DOT_PUBLIC_MLG");
                    dto.CreateTs = _daoImpl.getDateTimeValue(reader, "CREATE_TS");
                    dto.CreateUserid = _daoImpl.getStringValue(reader, "CREATE_USERID");
                    dto.WorkstationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID");
                    dtos.Add(dto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdDistFactorDaoSql.getCdDistFactorList():" + e.Message);
                throw new DaoException("Exception in CdDistFactorDaoSql.getCdDistFactorList():" + e.Message, e);
            }
            finally
            {
                // On success and failure alike, the command is disposed and the reader closed
                // before the connection is closed.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (aConnection != null)
                    aConnection.Close();
            }
            logger.debug("Exiting CdDistFactorDaoSql.getCdDistFactorList()");
            return dtos;
        }
    }
}
