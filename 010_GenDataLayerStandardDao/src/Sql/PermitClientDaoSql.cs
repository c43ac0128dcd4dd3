/*
 * Maps rows of the MCS_PMT_CLIENT table in the SCHEMA_TRANS schema to and from PermitClientDto
 * through four SQL operations: insert, read by CAN, and update and delete keyed on CAN plus
 * AC_SEQ_NBR. Every method follows the same path: take a connection from the injected IDao, build
 * a command from one of the SQL string fields, fill a fixed-size parameter array by position with
 * names matching the @ placeholders, attach it with AddRange, execute, then close in finally. Any
 * exception is logged at fatal level and rethrown as DaoException, so the boolean methods return
 * true or throw, never false.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System.Data;

namespace GenDataLayer.Standard.Dao.Sql {
    public class PermitClientDaoSql : BasicDao, PermitClientDao {
        /// <summary>
        /// Ten columns with ten matching @ placeholders; insertPermitClnt must supply a parameter
        /// for each name. SCHEMA_TRANS is concatenated when the field initializer runs, before the
        /// constructor body, so the schema is fixed for the life of the instance.
        /// </summary>
        private string INSERT_PERMITCLNT = 
               "INSERT INTO "+SCHEMA_TRANS+
               ".MCS_PMT_CLIENT\r\n" +
               "               (CAN,AC_SEQ_NBR,AC_STAT_IND,AC_STAT_EFF_DT,AC_TYPE,MCS_COMMENT,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID,WORKSTATION_ID)\r\n" +
               "                VALUES (@CAN,@AC_SEQ_NBR,@AC_STAT_IND,@AC_STAT_EFF_DT,@AC_TYPE,@MCS_COMMENT,@LAST_UPD_TS,@LAST_UPD_USERID,@OFFICE_ID,@WORKSTATION_ID)";

        /// <summary>
        /// Filters on CAN alone, while update and delete also match AC_SEQ_NBR, so one CAN can
        /// return several rows. SUPPORT_USERID is selected but getPermitClient does not read it.
        /// </summary>
        private string GET_PERMIT_CLNT = 
              "SELECT CAN,\r\n" +
              "          AC_SEQ_NBR,\r\n" +
              "          AC_STAT_IND,\r\n" +
              "          AC_STAT_EFF_DT,\r\n" +
              "          AC_TYPE,\r\n" +
              "          MCS_COMMENT,\r\n" +
              "          LAST_UPD_TS,\r\n" +
              "          LAST_UPD_USERID, \r\n" +
              "          OFFICE_ID,SUPPORT_USERID,WORKSTATION_ID FROM "+SCHEMA_TRANS+
              ".MCS_PMT_CLIENT\r\n" +
              "          WHERE CAN =@CAN ";

        /// <summary>
        /// Matches on both key columns, so it removes only the rows for one CAN and sequence number
        /// pair.
        /// </summary>
        private string DELETE_PERMITCLNT = 
               "DELETE "+SCHEMA_TRANS+
               ".MCS_PMT_CLIENT WHERE CAN=@CAN AND AC_SEQ_NBR=@AC_SEQ_NBR";

        /// <summary>
        /// CAN and AC_SEQ_NBR appear only in the WHERE clause, so they pick the row and cannot be
        /// changed by this statement; the other eight columns are overwritten from the DTO.
        /// </summary>
        private string UPDATE_PERMITCLNT = 
               "UPDATE "+SCHEMA_TRANS+
               ".MCS_PMT_CLIENT\r\n" +
               "                SET AC_STAT_IND=@AC_STAT_IND,AC_STAT_EFF_DT=@AC_STAT_EFF_DT,AC_TYPE=@AC_TYPE,MCS_COMMENT=@MCS_COMMENT,LAST_UPD_TS=@LAST_UPD_TS,LAST_UPD_USERID=@LAST_UPD_USERID,OFFICE_ID =@OFFICE_ID,WORKSTATION_ID=@WORKSTATION_ID\r\n" +
               "                WHERE CAN=@CAN AND AC_SEQ_NBR=@AC_SEQ_NBR";

        /// <summary>
        /// The dependencies must be stored here before any method runs, since every method calls
        /// _daoImpl and logger without a null check.
        /// </summary>
        public PermitClientDaoSql(IDao daoImpl) {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(PermitClientDaoSql));
            _isInitialized = true;
        }

        public bool insertPermitClnt(PermitClientDto permitClientDto) {
            var result = false;
            logger.debug("Entering in PermitClientDaoSql.insertPermitClnt()");
            IDbConnection connection = null;
            IDbCommand idbCommand = null;IDataReader reader = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(connection, INSERT_PERMITCLNT);
                // The count of 10 must equal the placeholders in INSERT_PERMITCLNT; indexes 0 to 9
                // are filled below, and any slot left unfilled would be handed to AddRange as it
                // is.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(idbCommand, 10);
                _daoImpl.PopulateIDbDataParameter(parameters[0],"CAN",permitClientDto.getCan());
                _daoImpl.PopulateIDbDataParameter(parameters[1],"AC_SEQ_NBR",permitClientDto.getAcSeqNo());
                _daoImpl.PopulateIDbDataParameter(parameters[2],"AC_STAT_IND",permitClientDto.getAcStatusInd());
                _daoImpl.PopulateIDbDataParameter(parameters[3],"AC_STAT_EFF_DT",permitClientDto.getAcStatEffDt());
                _daoImpl.PopulateIDbDataParameter(parameters[4],"AC_TYPE",permitClientDto.getAcType());
                _daoImpl.PopulateIDbDataParameter(parameters[5],"MCS_COMMENT",permitClientDto.getComment());
                _daoImpl.PopulateIDbDataParameter(parameters[6],"LAST_UPD_TS",permitClientDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[7],"LAST_UPD_USERID",permitClientDto.getLastUpdUserId());
                // OfficeId and WorkStationId are read through properties, the rest through getter
                // methods.
                _daoImpl.PopulateIDbDataParameter(parameters[8],"OFFICE_ID",permitClientDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[9],"WORKSTATION_ID",permitClientDto.WorkStationId);
                _daoImpl.AddRange(idbCommand, parameters);
                // The affected-row count is discarded; a failure such as a duplicate key surfaces
                // as an exception from the provider and goes to the catch block.
                idbCommand.ExecuteNonQuery();
                result = true;
            } catch (Exception e) {
                logger.fatal("Exception in  PermitClientDaoSql.insertPermitClnt() - Exception @ " + e.Message,e);
                // The original exception is kept as the inner exception, and the message is
                // prefixed with the method name so callers can see which operation failed.
                throw new DaoException("Exception @ PermitClientDaoSql.insertPermitClnt() @ "+e.Message,e);
            } finally{
                reader?.Close();
                // Runs on success and on failure alike, so the connection from
                // getDatabaseConnection is closed even when the exception is rethrown.
                connection?.Close();
            }
            logger.debug("Ending in PermitClientDaoSql.insertPermitClnt()");
            return result;
        }

        /// <summary>
        /// Returns null when no row has the given CAN, so callers must check before use.
        /// </summary>
        public PermitClientDto getPermitClient(int can) {
            PermitClientDto permitClientDto = null;
            logger.debug("Entering in PermitClientDaoSql.getPermitClient()");
            IDbConnection connection = null;
            IDbCommand idbCommand = null;IDataReader reader = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(connection, GET_PERMIT_CLNT);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(idbCommand, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0],"CAN",can);
                _daoImpl.AddRange(idbCommand, parameters);
                reader = idbCommand.ExecuteReader();
                // Each row builds a fresh DTO that replaces the previous one, so only the last row
                // read is returned. For example, if CAN 5 has sequence numbers 1 and 2, the result
                // is whichever row the database yields last, since the query has no ORDER BY.
                while (reader.Read())
                {
                    permitClientDto = new PermitClientDto();
                    permitClientDto.setCan(_daoImpl.getIntValue(reader,"CAN"));
                    permitClientDto.setAcSeqNo(_daoImpl.getIntValue(reader,"AC_SEQ_NBR"));
                    permitClientDto.setAcStatusInd(_daoImpl.getStringValue(reader,"AC_STAT_IND"));
                    permitClientDto.setAcStatEffDt(_daoImpl.getDateTimeValue(reader,"AC_STAT_EFF_DT"));
                    permitClientDto.setAcType(_daoImpl.getStringValue(reader,"AC_TYPE"));
                    permitClientDto.setComment(_daoImpl.getStringValue(reader,"MCS_COMMENT"));
                    permitClientDto.setLastUpdTs(_daoImpl.getDateTimeValue(reader,"LAST_UPD_TS"));
                    permitClientDto.setLastUpdUserId(_daoImpl.getStringValue(reader,"LAST_UPD_USERID"));
                    // OFFICE_ID is set with setOfficeId here but read back through the OfficeId
                    // property on insert and update.
                    permitClientDto.setOfficeId(_daoImpl.getStringValue(reader,"OFFICE_ID"));
                    permitClientDto.WorkStationId = _daoImpl.getStringValue(reader, "WORKSTATION_ID"); 
                }
            } catch (Exception e) {
                logger.fatal("Exception in  PermitClientDaoSql.getPermitClient() - Exception @ " + e.Message,e);
                throw new DaoException("Exception @ PermitClientDaoSql.getPermitClient() @ "+e.Message,e);
            } finally{
                // The reader is closed before its connection; both closes are skipped when the
                // value is still null because the failure came earlier.
                reader?.Close();
                connection?.Close();
            }
            logger.debug("Ending in PermitClientDaoSql.getPermitClient()");
            return permitClientDto;
        }

        /// <summary>
        /// Returns true whenever the statement runs, including when no row matched the two keys.
        /// </summary>
        public bool deletePermitClnt(int can, int acSeqNbr) {
            var result = false;
            logger.debug("Entering in PermitClientDaoSql.deletePermitClnt()");
            IDbConnection connection = null;
            IDbCommand idbCommand = null;IDataReader reader = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(connection, DELETE_PERMITCLNT);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(idbCommand, 2);
                _daoImpl.PopulateIDbDataParameter(parameters[0],"CAN",can);
                _daoImpl.PopulateIDbDataParameter(parameters[1],"AC_SEQ_NBR",acSeqNbr);
                _daoImpl.AddRange(idbCommand, parameters);
                idbCommand.ExecuteNonQuery();
                result = true;
            } catch (Exception e) {
                logger.fatal("Exception in  PermitClientDaoSql.deletePermitClnt() - Exception @ " + e.Message,e);
                throw new DaoException("Exception @ PermitClientDaoSql.deletePermitClnt() @ "+e.Message,e);
            } finally{
                reader?.Close();
                connection?.Close();
            }
            logger.debug("Ending in PermitClientDaoSql.deletePermitClnt()");
            return result;
        }

        public bool updatePermitClnt(PermitClientDto permitClientDto) {
            var result = false;
            logger.debug("Entering in PermitClientDaoSql.updatePermitClnt()");
            IDbConnection connection = null;
            IDbCommand idbCommand = null;IDataReader reader = null;
            try {
                connection = _daoImpl.getDatabaseConnection();
                idbCommand = _daoImpl.CreateIDbCommand(connection, UPDATE_PERMITCLNT);
                // Same ten-slot layout as the insert, though the SQL uses CAN and AC_SEQ_NBR only
                // to locate the row.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(idbCommand, 10);
                _daoImpl.PopulateIDbDataParameter(parameters[0],"CAN",permitClientDto.getCan());
                _daoImpl.PopulateIDbDataParameter(parameters[1],"AC_SEQ_NBR",permitClientDto.getAcSeqNo());
                _daoImpl.PopulateIDbDataParameter(parameters[2],"AC_STAT_IND",permitClientDto.getAcStatusInd());
                _daoImpl.PopulateIDbDataParameter(parameters[3],"AC_STAT_EFF_DT",permitClientDto.getAcStatEffDt());
                _daoImpl.PopulateIDbDataParameter(parameters[4],"AC_TYPE",permitClientDto.getAcType());
                _daoImpl.PopulateIDbDataParameter(parameters[5],"MCS_COMMENT",permitClientDto.getComment());
                _daoImpl.PopulateIDbDataParameter(parameters[6],"LAST_UPD_TS",permitClientDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[7],"LAST_UPD_USERID",permitClientDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(parameters[8],"OFFICE_ID",permitClientDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[9],"WORKSTATION_ID",permitClientDto.WorkStationId);
                _daoImpl.AddRange(idbCommand, parameters);
                // Zero matching rows is not an error here, so result becomes true even when
                // nothing was updated.
                idbCommand.ExecuteNonQuery();
                result = true;
            } catch (Exception e) {
                logger.fatal("Exception in  PermitClientDaoSql.updatePermitClnt() - Exception @ " + e.Message,e);
                throw new DaoException("Exception @ PermitClientDaoSql.updatePermitClnt() @ "+e.Message,e);
            } finally{
                reader?.Close();
                connection?.Close();
            }
            logger.debug("Ending in PermitClientDaoSql.updatePermitClnt()");
            return result;
        }
    }
}
