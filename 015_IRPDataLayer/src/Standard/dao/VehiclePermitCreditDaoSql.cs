/*
 * Reads and writes rows of the MCS_IR_VEH_PMT_CREDIT table in the SCHEMA_TRANS schema through the
 * IDao helper given to the constructor, which supplies connections, commands, parameter arrays and
 * typed column reads. Each public method opens its own connection, builds a command from one of
 * the static SQL strings at the end of the class, fills a parameter array sized in advance,
 * executes it and releases everything in a finally block. The two read methods extend the base
 * SELECT with optional conditions and turn each row into a DTO through rsToDto. A DbException is
 * logged with the call's inputs and rethrown wrapped in a DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.DataLayer.Abstract.BasicDao;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Keeps no connection or command between calls; its only instance state is the IDao helper and
    /// logger set by the constructor, so each method call is independent of the others.
    /// </summary>
    public class VehiclePermitCreditDaoSql: BasicDao,VehiclePermitCreditDao
    {
        /// <summary>
        /// Assigns _daoImpl, logger and _isInitialized, which this class uses but does not declare,
        /// so they come from BasicDao; every method here goes through _daoImpl and would fail on a
        /// null helper.
        /// </summary>
        public VehiclePermitCreditDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(VehiclePermitCreditDaoSql));
            // Marks the object as initialized only after both the helper and the logger are
            // assigned.
            this._isInitialized = true;
        }
        
        /// <summary>
        /// Writes one new row with all 17 columns taken from the DTO; nothing is read back and the
        /// DTO is not changed.
        /// </summary>
        public void insertVehiclePermitCredit(VehiclePermitCreditDto VehiclePermitCreditDto)
        {
            logger.debug("Entering VehiclePermitCreditDaoSql.insertVehiclePermitCredit()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_INSERT_MCS_IR_VEH_PMT_CREDIT);
                // The array holds exactly 17 slots, one for each PopulateIDbDataParameter call
                // below and each @ placeholder in the insert SQL, so adding a column means
                // changing the SQL, this count and the binding list together.
                var parameters = _daoImpl.CreateIDbDataParameter(command, 17);
                var index = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", VehiclePermitCreditDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", VehiclePermitCreditDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", VehiclePermitCreditDto.FltExpYr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", VehiclePermitCreditDto.FltExpM);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", VehiclePermitCreditDto.SuppNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID", VehiclePermitCreditDto.VehID);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_NUMBER", VehiclePermitCreditDto.PermitNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REG_ID", VehiclePermitCreditDto.RegID);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_CREDIT_AMT", VehiclePermitCreditDto.CreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_CREDIT_CON_AMT", VehiclePermitCreditDto.ActualCreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_ISSUE_DATE", VehiclePermitCreditDto.PermitIssueDate);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WORKSTATION_ID", VehiclePermitCreditDto.WorkStationId);
                // Both timestamps are stored exactly as the caller set them on the DTO; this
                // method does not stamp them itself.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_TS", VehiclePermitCreditDto.createTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_USERID", VehiclePermitCreditDto.CreateUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_TS", VehiclePermitCreditDto.lastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_USERID", VehiclePermitCreditDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OFFICE_ID", VehiclePermitCreditDto.OfficeId);
                _daoImpl.AddRange(command, parameters);

                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // The DTO is written into the log as the text returned by AppUtil.InvokeMethods,
                // so the failing row's values can be seen next to the database message.
                logger.fatal("Exception in VehiclePermitCreditDaoSql.insertVehiclePermitCredit()-Data[" + AppUtil.InvokeMethods(VehiclePermitCreditDto) + "]:" + ex.Message);
                throw new DaoException("Exception in VehiclePermitCreditDaoSql.insertVehiclePermitCredit():" + ex.Message, ex);
            }
            finally
            {
                // The null checks are needed because getDatabaseConnection or CreateIDbCommand can
                // throw before the variable is assigned, and the finally block still runs in that
                // case.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting VehiclePermitCreditDaoSql.insertVehiclePermitCredit()");
        }

        /// <summary>
        /// Returns the first row that matches, or null when no row matches. The four fleet key
        /// values always filter; suppNo, permitNo and vehicleId each add a condition only when they
        /// pass their own test, so a caller passes a negative suppNo, a null or empty permitNo, or
        /// a vehicleId of 0 or less to leave that filter out.
        /// </summary>
        public VehiclePermitCreditDto getVehiclePermitCreditDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth,
                                                                    short suppNo, int vehicleId, string permitNo)
        {
            logger.debug("Entering VehiclePermitCreditDaoSql.getVehiclePermitCreditDetails()");
            // This dictionary is used only to build the failure log message and has no effect on
            // the query.
            Dictionary<string, object> paraDic = new Dictionary<string, object>();
            paraDic.Add("accountNbr", accountNbr);
            paraDic.Add("fleetNo", fleetNo);
            paraDic.Add("fleetExpYear", fleetExpYear);
            paraDic.Add("fleetExpMonth", fleetExpMonth);
            paraDic.Add("suppNo", suppNo);
            paraDic.Add("vehicleId", vehicleId);
            paraDic.Add("permitNo", permitNo);

            VehiclePermitCreditDto dto = null;
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                
                string sqlQuery = SQL_GET_MCS_IR_VEH_PMT_CREDIT;
                string stringWhere = " ";
                // Starts at 4 for the key parameters that are always bound and grows by one for
                // each optional condition, so the array below has one slot per bound value.
                // Example: suppNo 2, permitNo null, vehicleId 15 gives 4 + 1 + 1 = 6 and adds the
                // SUP_NBR and VEH_ID conditions.
                var count = 4;
                // A suppNo of 0 passes this test; only negative values drop the SUP_NBR condition.
                if (suppNo > -1)
                {
                    count++;
                    stringWhere = ConcateSqlQueryUtil.concateSqlQuery(stringWhere, " SUP_NBR = @SUP_NBR ");
                }
                // The PERMIT_NUMBER condition is added only when permitNo is non-null and
                // StringUtil.isNotEmpty accepts it.
                if (StringUtil.isNotEmpty(permitNo) && permitNo != null)
                {
                    stringWhere = ConcateSqlQueryUtil.concateSqlQuery(stringWhere, " PERMIT_NUMBER = @PERMIT_NUMBER ");
                    count++;
                }

                // A vehicleId of 0 or below leaves VEH_ID out of the filter.
                if (vehicleId > 0)
                {
                    count++;
                    stringWhere = ConcateSqlQueryUtil.concateSqlQuery(stringWhere, " VEH_ID =  @VEH_ID ");
                }

                // The optional conditions go after the base query's last condition on FL_EXP_MM;
                // with none added, stringWhere is still the single space it started as.
                sqlQuery = sqlQuery + stringWhere;
                command = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                var parameters = _daoImpl.CreateIDbDataParameter(command, count);
                var index = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", fleetExpMonth);
                // The optional bindings repeat the same three tests used to build the WHERE text,
                // so each placeholder gets one value and index ends equal to count; changing a
                // test in one place but not the other leaves the array and the placeholders out of
                // step.
                if (suppNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", suppNo);
                }

                if (permitNo != null && StringUtil.isNotEmpty(permitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_NUMBER", permitNo);
                }

                if (vehicleId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID", vehicleId);
                }

                _daoImpl.AddRange(command, parameters);

                reader = command.ExecuteReader();

                // Only the first row is mapped; any further matching rows are left unread and the
                // reader is closed in the finally block.
                if (reader.Read())
                {
                    dto = rsToDto(reader);
                }

            }
            catch (DbException ex)
            {
                logger.fatal("Exception in VehiclePermitCreditDaoSql.getVehiclePermitCreditDetails()-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]:" + ex.Message);
                throw new DaoException("Exception in VehiclePermitCreditDaoSql.getVehiclePermitCreditDetails():" + ex.Message, ex);
            }
            finally
            {
                // Releases the command, reader and connection whether the query succeeded or
                // threw, checking each for null because a failure may happen before it is
                // assigned.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting VehiclePermitCreditDaoSql.getVehiclePermitCreditDetails()");

            return dto;
        }

        /// <summary>
        /// Returns one DTO for each matching row, in the order the reader yields them, and an empty
        /// list when nothing matches. It filters like getVehiclePermitCreditDetails but has no
        /// permit number condition.
        /// </summary>
        public List<VehiclePermitCreditDto> fetchVehiclePermitCreditDtoList(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId)
        {
            logger.debug("Entering VehiclePermitCreditDaoSql.fetchVehiclePermitCreditDtoList()");
            Dictionary<string, object> paraDic = new Dictionary<string, object>();
            paraDic.Add("accountNbr", accountNbr);
            paraDic.Add("fleetNo", fleetNo);
            paraDic.Add("fleetExpYear", fleetExpYear);
            paraDic.Add("fleetExpMonth", fleetExpMonth);
            paraDic.Add("suppNo", suppNo);
            paraDic.Add("vehicleId", vehicleId);
            
            string sqlQuery = SQL_GET_MCS_IR_VEH_PMT_CREDIT;
            string stringWhere = " ";
            // Same sizing rule as the single-row read: 4 key parameters plus one for each optional
            // filter that is used. Example: suppNo -1 and vehicleId 0 give count 4 and only the
            // four fleet key conditions.
            var count = 4;
            if (suppNo > -1)
            {
                count++;
                // The brackets around the column and the placeholder do not change the comparison;
                // it is the same equality test as in the single-row read.
                stringWhere = ConcateSqlQueryUtil.concateSqlQuery(stringWhere, " (SUP_NBR) = ( @SUP_NBR) ");
            }

            if (vehicleId > 0)
            {
                count++;
                stringWhere = ConcateSqlQueryUtil.concateSqlQuery(stringWhere, " (VEH_ID) = ( @VEH_ID) ");
            }

            // The query text is built before the try block, so only opening the connection,
            // binding and reading fall under the DbException handler below.
            sqlQuery = sqlQuery + stringWhere;

            var dtoList = new List<VehiclePermitCreditDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                IDbDataParameter[] ParametersAccess = _daoImpl.CreateIDbDataParameter(command, count);
                int index = 0;

                _daoImpl.PopulateIDbDataParameter(ParametersAccess[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(ParametersAccess[index++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(ParametersAccess[index++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(ParametersAccess[index++], "FL_EXP_MM", fleetExpMonth);
                // As in the single-row read, these tests must match the ones that built the WHERE
                // text so the number of bound values equals count.
                if (suppNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(ParametersAccess[index++], "SUP_NBR", suppNo);
                }

                if (vehicleId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(ParametersAccess[index++], "VEH_ID", vehicleId);
                }

                _daoImpl.AddRange(command, ParametersAccess);

                reader = command.ExecuteReader();

                // Each row read is mapped separately by rsToDto and added to the list, so a row
                // that fails to map stops the whole fetch.
                while (reader.Read())
                {
                    VehiclePermitCreditDto dto = rsToDto(reader);
                    dtoList.Add(dto);
                }
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in VehiclePermitCreditDaoSql.fetchVehiclePermitCreditDtoList()-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]:" + ex.Message);
                throw new DaoException("Exception in VehiclePermitCreditDaoSql.fetchVehiclePermitCreditDtoList():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting VehiclePermitCreditDaoSql.fetchVehiclePermitCreditDtoList()");

            return dtoList;
        }

        /// <summary>
        /// Finds the row by the seven key columns ACCOUNT_NBR through PERMIT_NUMBER and overwrites
        /// the other ten with the DTO's values, including CREATE_TS and CREATE_USERID. The key
        /// values come from the same DTO, so this method cannot change a row's key.
        /// </summary>
        public void updateVehiclePermitCredit(VehiclePermitCreditDto VehiclePermitCreditDto)
        {
            logger.debug("Entering VehiclePermitCreditDaoSql.updateVehiclePermitCredit()");
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, SQL_UPDATE_MCS_IR_VEH_PMT_CREDIT);
                // All 17 values are bound, the seven used in the WHERE clause and the ten in the
                // SET list, matching the placeholders of the update SQL.
                var parameters = _daoImpl.CreateIDbDataParameter(command, 17);
                var index = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", VehiclePermitCreditDto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", VehiclePermitCreditDto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", VehiclePermitCreditDto.FltExpYr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", VehiclePermitCreditDto.FltExpM);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", VehiclePermitCreditDto.SuppNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID", VehiclePermitCreditDto.VehID);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_NUMBER", VehiclePermitCreditDto.PermitNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REG_ID", VehiclePermitCreditDto.RegID);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_CREDIT_AMT", VehiclePermitCreditDto.CreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_CREDIT_CON_AMT", VehiclePermitCreditDto.ActualCreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_ISSUE_DATE", VehiclePermitCreditDto.PermitIssueDate);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WORKSTATION_ID", VehiclePermitCreditDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_TS", VehiclePermitCreditDto.createTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_USERID", VehiclePermitCreditDto.CreateUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_TS", VehiclePermitCreditDto.lastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_USERID", VehiclePermitCreditDto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OFFICE_ID", VehiclePermitCreditDto.OfficeId);
                _daoImpl.AddRange(command, parameters);

                // The affected row count is not checked, so when no row matches the key the method
                // still returns normally.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in VehiclePermitCreditDaoSql.updateVehiclePermitCredit()-Data[" + AppUtil.InvokeMethods(VehiclePermitCreditDto) + "]:" + ex.Message);
                throw new DaoException("Exception in VehiclePermitCreditDaoSql.updateVehiclePermitCredit():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }

            logger.debug("Exiting VehiclePermitCreditDaoSql.updateVehiclePermitCredit()");
        }

        /// <summary>
        /// Deletes by the fleet key, supplement number and vehicle id, and narrows to one permit
        /// only when permitNo is given. Without a permit number every row for that vehicle under
        /// that key is removed.
        /// </summary>
        public void deleteVehiclePermitCredit(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth,
                                              short suppNo,
                                              int vehicleId, string permitNo)
        {
            logger.debug("Entering VehiclePermitCreditDaoSql.deleteVehiclePermitCredit()");
            Dictionary<string, object> paraDic = new Dictionary<string, object>();
            paraDic.Add("accountNbr", accountNbr);
            paraDic.Add("fleetNo", fleetNo);
            paraDic.Add("fleetExpYear", fleetExpYear);
            paraDic.Add("fleetExpMonth", fleetExpMonth);
            paraDic.Add("suppNo", suppNo);
            paraDic.Add("vehicleId", vehicleId);
            paraDic.Add("permitNo", permitNo);
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();

                string sqlQuery = SQL_DELETE_MCS_IR_VEH_PMT_CREDIT;
                // Six key parameters are always bound; a seventh is added for the permit number.
                // Example: permitNo "P1" gives count 7, while null or empty gives 6.
                var count = 6;
                if (permitNo != null && StringUtil.isNotEmpty(permitNo))
                {
                    // The permit condition is added to the base delete text, which already ends
                    // with its VEH_ID condition.
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(SQL_DELETE_MCS_IR_VEH_PMT_CREDIT,
                                                                   " PERMIT_NUMBER = @PERMIT_NUMBER ");
                    count = 7;
                }

                command = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                var parameters = _daoImpl.CreateIDbDataParameter(command, count);
                var index = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", fleetExpMonth);
                // Unlike the read methods, suppNo and vehicleId are always bound and compared as
                // given, so a negative suppNo or a vehicleId of 0 matches only rows that store
                // those values.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID", vehicleId);
                if (permitNo != null && StringUtil.isNotEmpty(permitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_NUMBER", permitNo);
                }

                _daoImpl.AddRange(command, parameters);

                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in VehiclePermitCreditDaoSql.deleteVehiclePermitCredit()-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]:" + ex.Message);
                throw new DaoException("Exception in VehiclePermitCreditDaoSql.deleteVehiclePermitCredit():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            logger.debug("Exiting VehiclePermitCreditDaoSql.deleteVehiclePermitCredit()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO by column name, using the helper's typed
        /// getters. The caller must already have called Read() and got true; null is returned only
        /// when the reader itself is null.
        /// </summary>
        private VehiclePermitCreditDto rsToDto(IDataReader dr)
        {
            VehiclePermitCreditDto dto = null;
            if (dr != null)
            {
                dto = new VehiclePermitCreditDto();
                // The column names read here must match those returned by the SELECT * query,
                // since every column is looked up by name.
                dto.AccountNo = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                dto.FleetNo = _daoImpl.getShortValue(dr, "FL_NBR");
                dto.FltExpYr = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                dto.FltExpM = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                dto.SuppNo = _daoImpl.getShortValue(dr, "SUP_NBR");
                dto.VehID = _daoImpl.getIntValue(dr, "VEH_ID");
                dto.PermitNo = _daoImpl.getStringValue(dr, "PERMIT_NUMBER");
                dto.RegID = _daoImpl.getIntValue(dr, "REG_ID");
                dto.CreditPermitAmount = _daoImpl.getDecimalValue(dr, "PERMIT_CREDIT_AMT");
                dto.ActualCreditPermitAmount = _daoImpl.getDecimalValue(dr, "PERMIT_CREDIT_CON_AMT");
                dto.PermitIssueDate = _daoImpl.getDateTimeValue(dr, "PERMIT_ISSUE_DATE");
                dto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.createTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserId = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.lastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserId = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
            }

            return dto;
        }
        
        #region vehicle permit credit queries

        /// <summary>
        /// The column list and the values list are in the same order, and each @ name matches a
        /// parameter name bound in insertVehiclePermitCredit; SCHEMA_TRANS comes from one of the
        /// statically imported classes.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_VEH_PMT_CREDIT = "Insert into " + SCHEMA_TRANS + @".MCS_IR_VEH_PMT_CREDIT
            (ACCOUNT_NBR
          ,FL_NBR
          ,FL_EXP_CCYY
          ,FL_EXP_MM
          ,SUP_NBR
          ,VEH_ID
          ,PERMIT_NUMBER
          ,REG_ID
          ,PERMIT_CREDIT_AMT
          ,PERMIT_CREDIT_CON_AMT
          ,PERMIT_ISSUE_DATE
          ,WORKSTATION_ID
          ,CREATE_TS
          ,CREATE_USERID
          ,LAST_UPD_TS
          ,LAST_UPD_USERID
          ,OFFICE_ID)
            values
            (@ACCOUNT_NBR
           ,@FL_NBR
           ,@FL_EXP_CCYY
           ,@FL_EXP_MM
           ,@SUP_NBR
           ,@VEH_ID
           ,@PERMIT_NUMBER
           ,@REG_ID
           ,@PERMIT_CREDIT_AMT
           ,@PERMIT_CREDIT_CON_AMT
           ,@PERMIT_ISSUE_DATE
           ,@WORKSTATION_ID
           ,@CREATE_TS
           ,@CREATE_USERID
           ,@LAST_UPD_TS
           ,@LAST_UPD_USERID
           ,@OFFICE_ID)";

        /// <summary>
        /// Both read methods use this base text, which always filters on the four fleet key columns
        /// and ends on the FL_EXP_MM condition so optional conditions can be added after it.
        /// </summary>
        private static string SQL_GET_MCS_IR_VEH_PMT_CREDIT = "Select * from " + SCHEMA_TRANS + @".MCS_IR_VEH_PMT_CREDIT
             where ACCOUNT_NBR = @ACCOUNT_NBR
                  AND FL_NBR = @FL_NBR
                  AND FL_EXP_CCYY = @FL_EXP_CCYY
                  AND FL_EXP_MM = @FL_EXP_MM
                    ";

        /// <summary>
        /// The WHERE clause uses the seven key columns and the SET list the other ten, which is why
        /// updateVehiclePermitCredit binds 17 values.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_VEH_PMT_CREDIT = "Update " + SCHEMA_TRANS + @".MCS_IR_VEH_PMT_CREDIT
         set REG_ID = @REG_ID
            ,PERMIT_CREDIT_AMT = @PERMIT_CREDIT_AMT
            ,PERMIT_CREDIT_CON_AMT = @PERMIT_CREDIT_CON_AMT
            ,PERMIT_ISSUE_DATE = @PERMIT_ISSUE_DATE
            ,WORKSTATION_ID = @WORKSTATION_ID
            ,CREATE_TS = @CREATE_TS
            ,CREATE_USERID = @CREATE_USERID
            ,LAST_UPD_TS = @LAST_UPD_TS
            ,LAST_UPD_USERID = @LAST_UPD_USERID
            ,OFFICE_ID = @OFFICE_ID
            where ACCOUNT_NBR = @ACCOUNT_NBR
                  AND FL_NBR = @FL_NBR
                  AND FL_EXP_CCYY = @FL_EXP_CCYY
                  AND FL_EXP_MM = @FL_EXP_MM
                  AND SUP_NBR = @SUP_NBR
                  AND VEH_ID = @VEH_ID
                  AND PERMIT_NUMBER = @PERMIT_NUMBER
";

        /// <summary>
        /// Filters on six key columns; deleteVehiclePermitCredit adds the PERMIT_NUMBER condition
        /// to this text when a permit number is given.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_VEH_PMT_CREDIT = "Delete from " + SCHEMA_TRANS + @".MCS_IR_VEH_PMT_CREDIT
            where ACCOUNT_NBR = @ACCOUNT_NBR
                  AND FL_NBR = @FL_NBR
                  AND FL_EXP_CCYY = @FL_EXP_CCYY
                  AND FL_EXP_MM = @FL_EXP_MM
                  AND SUP_NBR = @SUP_NBR
                  AND VEH_ID = @VEH_ID         
";
        #endregion
    }
}
