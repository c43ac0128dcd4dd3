/*
 * Reads, writes and deletes correction permit credit rows. Rows are keyed by account, fleet, fleet
 * expiry year and month, supplement, vehicle, permit number and correction id. insert and update
 * both go through write, which binds every column from a DTO and runs a non-query. The two read
 * methods share fetch, which adds optional filters to the SELECT, binds only the parameters those
 * filters need, and turns each row into a DTO through rsToDto. A DbException from any method is
 * logged at fatal level with its input data and rethrown as a DaoException that wraps it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    /// <summary>
    /// Data access for MCS_IR_COR_VEH_PMT_CREDIT, the correction copy of MCS_IR_VEH_PMT_CREDIT
    /// (see VehiclePermitCreditDaoSql): the same columns plus the correction id COR_UID. Each method
    /// opens its own connection and closes it before returning or throwing.
    /// </summary>
    public class CorrectionVehiclePermitCreditDaoSql : BasicDao, CorrectionVehiclePermitCreditDao
    {
        /// <summary>
        /// The column list and the parameter names here are the same 18 names that write binds. A
        /// column added to the table must be added here, to the update statement and to write
        /// together.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_COR_VEH_PMT_CREDIT = "Insert into " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_PMT_CREDIT
            (COR_UID
          ,ACCOUNT_NBR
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
            (@COR_UID
           ,@ACCOUNT_NBR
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
        /// The read methods append their optional conditions after the fixed ones.
        /// </summary>
        private static string SQL_GET_MCS_IR_COR_VEH_PMT_CREDIT = "Select * from " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_PMT_CREDIT
             where ACCOUNT_NBR = @ACCOUNT_NBR
                  AND FL_NBR = @FL_NBR
                  AND FL_EXP_CCYY = @FL_EXP_CCYY
                  AND FL_EXP_MM = @FL_EXP_MM
                  AND COR_UID = @COR_UID
                    ";

        /// <summary>
        /// The SET list also overwrites CREATE_TS and CREATE_USERID from the DTO. A caller that
        /// updates a row must therefore carry the original creation values in the DTO, or they are
        /// replaced. The 8 key parameters in the WHERE plus the 10 in the SET make up the 18 that
        /// write binds.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_COR_VEH_PMT_CREDIT = "Update " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_PMT_CREDIT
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
                  AND COR_UID = @COR_UID
";

        /// <summary>
        /// The permit number condition is added only when a permit number is given.
        /// </summary>
        private static string SQL_DELETE_MCS_IR_COR_VEH_PMT_CREDIT = "Delete from " + SCHEMA_TRANS + @".MCS_IR_COR_VEH_PMT_CREDIT
            where ACCOUNT_NBR = @ACCOUNT_NBR
                  AND FL_NBR = @FL_NBR
                  AND FL_EXP_CCYY = @FL_EXP_CCYY
                  AND FL_EXP_MM = @FL_EXP_MM
                  AND SUP_NBR = @SUP_NBR
                  AND VEH_ID = @VEH_ID
                  AND COR_UID = @COR_UID
";

        /// <summary>
        /// All connection, command, parameter and column-reading work in this class is delegated to
        /// the IDao passed in here. The logger is created per instance and named after this type.
        /// </summary>
        public CorrectionVehiclePermitCreditDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionVehiclePermitCreditDaoSql));
            this._isInitialized = true;
        }

        /// <summary>
        /// methodName "insert" is used only to label the log and exception text produced in write.
        /// </summary>
        public void insert(CorrectionVehiclePermitCreditDto correctionVehiclePermitCreditDao)
        {
            logger.debug("Entering CorrectionVehiclePermitCreditDaoSql.insert()");
            write(SQL_INSERT_MCS_IR_COR_VEH_PMT_CREDIT, correctionVehiclePermitCreditDao, "insert");
            logger.debug("Exiting CorrectionVehiclePermitCreditDaoSql.insert()");
        }

        /// <summary>
        /// The key (account, fleet, expiry, supplement, vehicle, permit number and correction id)
        /// finds the row; the other columns are overwritten from the DTO.
        /// </summary>
        public void update(CorrectionVehiclePermitCreditDto correctionVehiclePermitCreditDao)
        {
            logger.debug("Entering CorrectionVehiclePermitCreditDaoSql.update()");
            write(SQL_UPDATE_MCS_IR_COR_VEH_PMT_CREDIT, correctionVehiclePermitCreditDao, "update");
            logger.debug("Exiting CorrectionVehiclePermitCreditDaoSql.update()");
        }

        /// <summary>
        /// The insert and the update name the same 18 parameters.
        /// </summary>
        private void write(string sql, CorrectionVehiclePermitCreditDto dto, string methodName)
        {
            // Both start as null so the finally block can tell which of them were created before a
            // failure.
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sql);
                // The array has exactly 18 slots, one per placeholder. index++ fills slots 0 to 17
                // in the order below, so adding a parameter means raising this count as well.
                var parameters = _daoImpl.CreateIDbDataParameter(command, 18);
                var index = 0;

                // The correction id comes from the getCorUid accessor, while every other value is
                // read from a property.
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "COR_UID", dto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", dto.AccountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", dto.FleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", dto.FltExpYr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", dto.FltExpM);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", dto.SuppNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID", dto.VehID);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_NUMBER", dto.PermitNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "REG_ID", dto.RegID);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_CREDIT_AMT", dto.CreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_CREDIT_CON_AMT", dto.ActualCreditPermitAmount);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_ISSUE_DATE", dto.PermitIssueDate);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "WORKSTATION_ID", dto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_TS", dto.createTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "CREATE_USERID", dto.CreateUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_TS", dto.lastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "LAST_UPD_USERID", dto.LastUpdUserId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "OFFICE_ID", dto.OfficeId);
                // Parameters are attached only after all 18 are filled, so the command never runs
                // with a partly built list.
                _daoImpl.AddRange(command, parameters);

                // The affected-row count is not checked. An update whose key matches no row
                // returns normally and changes nothing.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // Only DbException is caught here; other exceptions leave unlogged and unwrapped.
                // The log line includes the serialized DTO, while the thrown message carries only
                // the method name and the database message.
                logger.fatal("Exception in CorrectionVehiclePermitCreditDaoSql." + methodName + "()-Data[" + SerializationUtil.InvokeMethods(dto) + "]:" + ex.Message);
                throw new DaoException("Exception in CorrectionVehiclePermitCreditDaoSql." + methodName + "():" + ex.Message, ex);
            }
            finally
            {
                // The finally block runs on success and on failure. It disposes the command, then
                // closes the connection.
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
        }

        /// <summary>
        /// Returns the first matching row, or null. As in getVehiclePermitCreditDetails, a suppNo
        /// of -1 or less, an empty permit number and a vehicleId of 0 or less leave that filter out.
        /// </summary>
        public CorrectionVehiclePermitCreditDto getCorrctionVehiclePermitCreditDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, string permitNo, int CorUid)
        {
            logger.debug("Entering CorrectionVehiclePermitCreditDaoSql.getCorrctionVehiclePermitCreditDetails()");
            // firstOnly is true, so fetch stops reading after the first row instead of mapping
            // every match.
            List<CorrectionVehiclePermitCreditDto> dtos = fetch(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, vehicleId, permitNo, CorUid, true, "getCorrctionVehiclePermitCreditDetails");
            logger.debug("Exiting CorrectionVehiclePermitCreditDaoSql.getCorrctionVehiclePermitCreditDetails()");
            // With no match, fetch returns an empty list and this yields null. With three matches,
            // only dtos[0] is returned, and the other two are never read.
            return dtos.Count > 0 ? dtos[0] : null;
        }

        /// <summary>
        /// No permit number is taken, so the list covers every permit of the vehicle, or of all
        /// vehicles when vehicleId is 0 or less.
        /// </summary>
        public List<CorrectionVehiclePermitCreditDto> fetchCorrctionCorrectionVehiclePermitCreditDtoList(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, int CorUid)
        {
            logger.debug("Entering CorrectionVehiclePermitCreditDaoSql.fetchCorrctionCorrectionVehiclePermitCreditDtoList()");
            // Passing null as permitNo makes byPermit false in fetch, so PERMIT_NUMBER is never
            // filtered here.
            List<CorrectionVehiclePermitCreditDto> dtos = fetch(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, vehicleId, null, CorUid, false, "fetchCorrctionCorrectionVehiclePermitCreditDtoList");
            logger.debug("Exiting CorrectionVehiclePermitCreditDaoSql.fetchCorrctionCorrectionVehiclePermitCreditDtoList()");
            // The result is an empty list, never null, when nothing matches.
            return dtos;
        }

        private List<CorrectionVehiclePermitCreditDto> fetch(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, string permitNo, int corUid, bool firstOnly, string methodName)
        {
            // The dictionary is used only to write the inputs into the failure log; it plays no
            // part in binding.
            Dictionary<string, object> paraDic = new Dictionary<string, object>();
            paraDic.Add("accountNbr", accountNbr);
            paraDic.Add("fleetNo", fleetNo);
            paraDic.Add("fleetExpYear", fleetExpYear);
            paraDic.Add("fleetExpMonth", fleetExpMonth);
            paraDic.Add("suppNo", suppNo);
            paraDic.Add("vehicleId", vehicleId);
            paraDic.Add("permitNo", permitNo);
            paraDic.Add("corUid", corUid);

            // byPermit is true only for a non-null string that StringUtil.isNotEmpty accepts. The
            // same flag then decides both the clause and its parameter.
            bool byPermit = permitNo != null && StringUtil.isNotEmpty(permitNo);
            string sqlQuery = SQL_GET_MCS_IR_COR_VEH_PMT_CREDIT;
            string stringWhere = " ";
            // 5 counts the fixed placeholders: ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM and
            // COR_UID. For example, suppNo 2, permitNo "" and vehicleId 7 add SUP_NBR and VEH_ID,
            // giving count 7.
            var count = 5;
            // A suppNo of 0 still filters, because only negative values are skipped.
            if (suppNo > -1)
            {
                count++;
                stringWhere = ConcateSqlQueryUtil.concateSqlQuery(stringWhere, " SUP_NBR = @SUP_NBR ");
            }
            if (byPermit)
            {
                count++;
                stringWhere = ConcateSqlQueryUtil.concateSqlQuery(stringWhere, " PERMIT_NUMBER = @PERMIT_NUMBER ");
            }
            if (vehicleId > 0)
            {
                count++;
                stringWhere = ConcateSqlQueryUtil.concateSqlQuery(stringWhere, " VEH_ID = @VEH_ID ");
            }
            // Each condition added above must be mirrored by a binding block below under the same
            // test. Otherwise the parameter array has the wrong number of slots for the index to
            // fill.
            sqlQuery = sqlQuery + stringWhere;

            var dtoList = new List<CorrectionVehiclePermitCreditDto>();
            IDbConnection connection = null;
            IDbCommand command = null;
            IDataReader reader = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                command = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                // The array is sized from count, so each optional binding below needs its matching
                // increment above.
                var parameters = _daoImpl.CreateIDbDataParameter(command, count);
                var index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "COR_UID", corUid);
                // These three tests repeat the ones that built the clause. The slots filled after
                // the five fixed ones depend on which of them pass.
                if (suppNo > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", suppNo);
                }
                if (byPermit)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_NUMBER", permitNo);
                }
                if (vehicleId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID", vehicleId);
                }
                _daoImpl.AddRange(command, parameters);

                // The statement has no ORDER BY, so the order of the rows, and the row firstOnly
                // keeps, is whatever the database returns.
                reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // rsToDto reads the row the reader is now on. It must be called after a
                    // successful Read and before the next one.
                    dtoList.Add(rsToDto(reader));
                    if (firstOnly)
                        break;
                }
            }
            catch (DbException ex)
            {
                // Here the log uses the argument dictionary instead of a DTO. The exception text
                // again omits the data.
                logger.fatal("Exception in CorrectionVehiclePermitCreditDaoSql." + methodName + "()-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]:" + ex.Message);
                throw new DaoException("Exception in CorrectionVehiclePermitCreditDaoSql." + methodName + "():" + ex.Message, ex);
            }
            finally
            {
                // The command, reader and connection are each released only if they were created,
                // so a failure while connecting reaches here with all three null.
                if (command != null)
                    command.Dispose();
                if (reader != null)
                    reader.Close();
                if (connection != null)
                    connection.Close();
            }
            // This list holds every mapped row, or at most one when firstOnly is set.
            return dtoList;
        }

        /// <summary>
        /// A null or empty permitNo removes the rows of every permit of the vehicle under the
        /// correction.
        /// </summary>
        public void deleteCorrctionVehiclePermitCredit(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, string permitNo, int CorUid)
        {
            // Unlike fetch, supplement and vehicle are always bound here. A suppNo of -1 or a
            // vehicleId of 0 is matched literally against the row, not treated as "any".
            logger.debug("Entering CorrectionVehiclePermitCreditDaoSql.deleteCorrctionVehiclePermitCredit()");
            // These values feed only the failure log.
            Dictionary<string, object> paraDic = new Dictionary<string, object>();
            paraDic.Add("accountNbr", accountNbr);
            paraDic.Add("fleetNo", fleetNo);
            paraDic.Add("fleetExpYear", fleetExpYear);
            paraDic.Add("fleetExpMonth", fleetExpMonth);
            paraDic.Add("suppNo", suppNo);
            paraDic.Add("vehicleId", vehicleId);
            paraDic.Add("permitNo", permitNo);
            paraDic.Add("corUid", CorUid);
            IDbConnection connection = null;
            IDbCommand command = null;
            try
            {
                connection = _daoImpl.getDatabaseConnection();
                string sqlQuery = SQL_DELETE_MCS_IR_COR_VEH_PMT_CREDIT;
                // 7 is the five key placeholders plus SUP_NBR and VEH_ID, which the base delete
                // always contains.
                var count = 7;
                if (permitNo != null && StringUtil.isNotEmpty(permitNo))
                {
                    // The permit clause is joined to the base statement, and count rises to 8 for
                    // its parameter.
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(SQL_DELETE_MCS_IR_COR_VEH_PMT_CREDIT, " PERMIT_NUMBER = @PERMIT_NUMBER ");
                    count = 8;
                }
                command = _daoImpl.CreateIDbCommand(connection, sqlQuery);
                var parameters = _daoImpl.CreateIDbDataParameter(command, count);
                var index = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "SUP_NBR", suppNo);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "VEH_ID", vehicleId);
                _daoImpl.PopulateIDbDataParameter(parameters[index++], "COR_UID", CorUid);
                // This is the same test as the one above, so slot 7 is filled only when count was
                // raised to 8.
                if (permitNo != null && StringUtil.isNotEmpty(permitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(parameters[index++], "PERMIT_NUMBER", permitNo);
                }
                _daoImpl.AddRange(command, parameters);
                // The number of deleted rows is not checked; deleting nothing is not an error.
                command.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                logger.fatal("Exception in CorrectionVehiclePermitCreditDaoSql.deleteCorrctionVehiclePermitCredit()-Data[" + SerializationUtil.GiveStringOfParas(paraDic) + "]:" + ex.Message);
                throw new DaoException("Exception in CorrectionVehiclePermitCreditDaoSql.deleteCorrctionVehiclePermitCredit():" + ex.Message, ex);
            }
            finally
            {
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();
            }
            // The exit message is written only when no exception left the try block.
            logger.debug("Exiting CorrectionVehiclePermitCreditDaoSql.deleteCorrctionVehiclePermitCredit()");
        }

        /// <summary>
        /// A null reader gives null. Otherwise every column of the current row is copied, each by
        /// its column name, using a getter whose type matches the DTO member it fills.
        /// </summary>
        private CorrectionVehiclePermitCreditDto rsToDto(IDataReader dr)
        {
            CorrectionVehiclePermitCreditDto dto = null;
            if (dr != null)
            {
                dto = new CorrectionVehiclePermitCreditDto();
                // The correction id is set through setCorUid, while the other columns are assigned
                // to properties.
                dto.setCorUid(_daoImpl.getIntValue(dr, "COR_UID"));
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
                // PERMIT_ISSUE_DATE and the two timestamps are read as DateTime. How a NULL column
                // is represented depends on getDateTimeValue.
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
    }
}
