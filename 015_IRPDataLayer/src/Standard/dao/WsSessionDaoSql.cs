/*
 * Reads web-service session data through stored procedures whose names are prefixed with SCHEMA.
 * Each call goes through the injected IDao, which supplies the connection, builds the command and
 * parameters, and reads typed column values. GiveSessionNo sends a user id and password and
 * returns a session id. GiveWsSessionDto sends a session number and maps the returned row into a
 * WsSessionDto. Both methods log and wrap any exception, then close the connection, reader and
 * command in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public class WsSessionDaoSql : BasicDao, WsSessionDao
    {
        /// <summary>
        /// Both query methods make every database call through the IDao stored here.
        /// </summary>
        public WsSessionDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(WsSessionDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns the SessionId column of the last row read, or null when the procedure returns no
        /// rows.
        /// </summary>
        public string GiveSessionNo(string username, string password)
        {
            string sessionId = null;
            logger.debug("Entering WsSessionDaoSql.GiveSessionNo()");
            IDbConnection? connection = null;
            IDbCommand? command = null;
            IDataReader? reader = null;
            Dictionary<string, object> paramValues = new Dictionary<string, object>();

            // paramValues feeds only the failure log message, and the password is written there as
            // asterisks; the real password goes to the command further down.
            paramValues.Add("UserId", username);
            paramValues.Add("password", "****");
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_SESSION_NO);
                            // Asks for two parameter slots, filled in order as UserId then
                            // Password.
                            IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(command, 2);
                _daoImpl.PopulateIDbDataParameter(dataParam[0], "UserId", username);
                _daoImpl.PopulateIDbDataParameter(dataParam[1], "Password", password);
                _daoImpl.AddRange(command, dataParam);

                reader = command.ExecuteReader();
                // Each row overwrites sessionId, so if several rows come back, the last one wins.
                while (reader.Read())
                {
                    sessionId = reader["SessionId"].ToString();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton WsSessionDaoSql.GiveSessionNo()-Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "] Exception @ " + e.Message, e);
                // The new exception's message carries the base exception's text, and the caught
                // exception is kept as its inner exception.
                throw new Exception("Exception @ WsSessionDaoSql.GiveSessionNo() @ " + e.GetBaseException()?.ToString(), e);
            }
            finally
            {
                // Runs after success or failure. Each object is null-checked because an exception
                // can occur before it is created.
                if (connection != null) connection.Close();
                if (reader != null) reader.Close();
                if (command != null) command.Dispose();
            }

            logger.debug("exiting WsSessionDaoSql.GiveSessionNo()");
            return sessionId;
        }


        /// <summary>
        /// Returns a WsSessionDto built from the last row returned, or null when no row matches the
        /// session number.
        /// </summary>
        public WsSessionDto GiveWsSessionDto(String sessionNo)
        {
            logger.debug("Entering WsSessionDaoSql.GiveWsSessionDto()");
            WsSessionDto wsSessionDto = null;
            IDbConnection? connection = null;
            IDbCommand? command = null;
            IDataReader? reader = null;

            Dictionary<string, object> paramValues = new Dictionary<string, object>();

            paramValues.Add("sessionNo", sessionNo);

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_SESSION);

                            IDbDataParameter[] dataParam = _daoImpl.CreateIDbDataParameter(command, 1);

                _daoImpl.PopulateIDbDataParameter(dataParam[0], "SessionNo", sessionNo);

                _daoImpl.AddRange(command, dataParam);

                reader = command.ExecuteReader();

                // A new DTO is created for each row, so with several rows only the last row's
                // values survive.
                while (reader.Read())
                {
                    wsSessionDto = new WsSessionDto();
                    wsSessionDto.setUserName(_daoImpl.getStringValue(reader, "Username"));
                    wsSessionDto.setPassword(_daoImpl.getStringValue(reader, "Password"));
                    wsSessionDto.setSessionId(_daoImpl.getStringValue(reader, "SessionId"));
                    wsSessionDto.setUid(_daoImpl.getIntValue(reader, "Uid"));
                    wsSessionDto.setSessionStart(_daoImpl.getDateTimeValue(reader, "SessionStart"));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Excepton WsSessionDaoSql.GiveWsSessionDto()-Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ WsSessionDaoSql.GiveWsSessionDto() @ " + e.GetBaseException()?.ToString(), e);
            }
            finally
            {
                if (connection != null) connection.Close();
                if (reader != null) reader.Close();
                if (command != null) command.Dispose();
            }

            logger.debug("exiting WsSessionDaoSql.GiveWsSessionDto()");
            return wsSessionDto;
        }

        /// <summary>
        /// Assigns nothing here, so _daoImpl, logger and _isInitialized keep whatever values
        /// BasicDao gives them.
        /// </summary>
        public WsSessionDaoSql()
        {
        }

        /// <summary>
        /// These procedure names are passed to CreateIDbCommand as the command text.
        /// </summary>
        private static string SQL_FETCH_SESSION_NO = SCHEMA + ".[CreateSession]";
        private static string SQL_FETCH_SESSION = SCHEMA + ".[ValidateSessionId]";
    }
}
