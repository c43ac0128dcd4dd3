/*
 * Counts vehicle supplement rows that qualify for reprinting a vehicle permit or a temporary
 * authorization. Each method builds one parameterized SELECT COUNT(*) over MCS_IR_VEH_SUP,
 * MCS_IR_VEH and MCS_IR_REG, and the two temporary-authorization counts also join MCS_IR_SUP. Each
 * method starts from a fixed join and filter, then appends one condition per supplied argument.
 * Numeric arguments equal to the INT_NEG_ONE sentinel and blank strings are skipped. The parameter
 * array is sized from the number of placeholders added and filled in the same order under the same
 * tests, so the build and fill passes must stay in step. Connections come from _daoImpl and are
 * released in finally, and failures are logged with the inputs and rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;
namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql:BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Returns how many supplement vehicle rows match the given account, fleet, expiry,
        /// supplement, VIN, unit and plate values, leaving out service types DEV, AXF and AFF. A
        /// numeric argument equal to INT_NEG_ONE, or a blank string, drops its filter. Passing the
        /// sentinel and blanks for everything therefore counts every joined row that is not
        /// excluded. Returns 0 when the count column comes back as DBNull.
        /// </summary>
        public int fetchVehicleforReprintVehiclePermitCount(int accountNo, short fleetNo,
                                                          short fleetExpYear, short fleetExpMonth, short suppNo,
                                                          string vinId, string unitno, string plateno)
        {
            // Declared outside the try so the finally block can release whichever of reader,
            // command and connection was created before a failure.
            IDataReader dataReader = null;

            IDbConnection connection = null;
            IDbCommand command = null;
            // Stays 0 unless a row is read, and this value is what the method returns.
            int fetchvehicle = 0;
            logger.debug("Entering  in VehicleSupplementDaoSql.fetchVehicleforReprintVehiclePermitCount()");
            // Used only to put the call's arguments into the fatal log line if the query fails; it
            // plays no part in the SQL.
            Dictionary<string, Object> inputParameters = new Dictionary<string, Object>();
            inputParameters.Add("accountNo", accountNo);
            inputParameters.Add("fleetNo", fleetNo);
            inputParameters.Add("fleetExpYear", fleetExpYear);
            inputParameters.Add("fleetExpMonth", fleetExpMonth);
            inputParameters.Add("suppNo", suppNo);
            inputParameters.Add("vinId", vinId);
            // Keys are log labels only; plateno is logged under plateNbr and unitno under unitNbr.
            inputParameters.Add("plateNbr", plateno);
            inputParameters.Add("unitNbr", unitno);

            try
            {
                // COUNT(*) without GROUP BY yields exactly one row, read back below through the
                // RecordCount alias.
                String selectClause = "SELECT COUNT (*) AS RecordCount ";

                // The fixed text joins A to B on both VEH_ID and SEQ_NBR and A to C on REG_ID, and
                // already contains the WHERE keyword, so each optional condition below is appended
                // after these filters through concateSqlQuery.
                String fromClause = " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH B, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG C " +
                    @"
                WHERE A.VEH_ID = B.VEH_ID 
                AND A.SEQ_NBR=B.SEQ_NBR 
                AND A.REG_ID = C.REG_ID 
                AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')";
                // Counts the placeholders added to the SQL. The parameter array is sized from it,
                // so every branch that adds a placeholder must also increment it.
                int noOfArguments = 0;
                // Example: accountNo 1234 with every other number at INT_NEG_ONE and all strings
                // blank adds only the ACCOUNT_NBR test, leaving noOfArguments at 1.
                if (accountNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                 " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    noOfArguments++;
                }
                if (fleetNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                 " A.FL_NBR = @FL_NBR ");
                    noOfArguments++;
                }
                if (fleetExpYear != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                 " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    noOfArguments++;
                }
                if (fleetExpMonth != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                 " A.FL_EXP_MM = @FL_EXP_MM ");
                    noOfArguments++;
                }
                if (suppNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " A.SUP_NBR = @SUP_NBR ");
                    noOfArguments++;
                }
                // A string of only spaces adds no clause, as in the fill step below.
                if (StringUtil.isNotBlank(vinId))
                {
                    // The VIN, unit and plate tests compare the column as stored against a value
                    // that the fill step trims before binding.
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " (B.VIN_ID) = ( @VIN_ID) ");
                    noOfArguments++;
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " (C.UNIT_NBR) = ( @UNIT_NBR) ");
                    noOfArguments++;
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " (C.PLATE_NBR) = ( @PLATE_NBR) ");
                    noOfArguments++;
                }
                String selectQuery = selectClause + fromClause;
                // Connection and command are owned by this method and released in the finally
                // block.
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, selectQuery);
                // Creates exactly noOfArguments parameter slots; the fill step must use each one
                // once, in the order the placeholders were added.
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(command, noOfArguments);
                // j is the next free slot; it ends equal to noOfArguments when the build and fill
                // passes agree.
                int j = 0;

                // Repeats the build step's tests in the same order so that slot j gets the name
                // and value of the placeholder it belongs to.
                if (accountNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    // Each slot is named after its placeholder without the @ prefix, such as
                    // ACCOUNT_NBR for @ACCOUNT_NBR.
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "ACCOUNT_NBR", accountNo);
                }
                if (fleetNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "FL_NBR", fleetNo);
                }
                if (fleetExpYear != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "FL_EXP_CCYY", fleetExpYear);
                }
                if (fleetExpMonth != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "FL_EXP_MM", fleetExpMonth);
                }
                if (suppNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "SUP_NBR", suppNo);
                }
                if (StringUtil.isNotBlank(vinId))
                {
                    // Strings are trimmed before binding, so an argument of ' ABC123 ' is compared
                    // as 'ABC123'.
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "VIN_ID", vinId.Trim());
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "UNIT_NBR", unitno.Trim());
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "PLATE_NBR", plateno.Trim());
                }

                // Parameters are attached to the command only after every slot has been filled.
                _daoImpl.AddRange(command, dataParams);
                dataReader = command.ExecuteReader();

                // The count query returns a single row, so the loop body runs once; if several
                // rows came back, the last one would set the result.
                while (dataReader.Read()){
                    fetchvehicle=  dataReader["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["RecordCount"]);
                }
                
            }
            catch (Exception e)
            {
                // Logs the inputs and the full exception text at fatal level before rethrowing.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleforReprintVehiclePermitCount() -Data["
                             + SerializationUtil.GiveStringOfParas(inputParameters)
                             + "] Exception @ " + (e == null ? null : e.ToString()));
                // Wraps the failure in a plain Exception that keeps the original as InnerException
                // and puts the method name in front of its message, so callers see only the
                // Exception type.
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleforReprintVehiclePermitCount() @ "
                                     + e.Message, e);
            }
            finally
            {
                // Resources are released in reverse order of creation: reader, then command, then
                // connection. Each is null-checked because an early failure can leave later ones
                // unassigned.
                if(dataReader!=null)
                 dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();

            }
            // Skipped when an exception is rethrown.
            logger.debug("exiting VehicleSupplementDaoSql.fetchVehicleforReprintVehiclePermitCount()");
            return fetchvehicle;
        }

        /// <summary>
        /// Counts supplement vehicle rows whose vehicle supplement row or matching MCS_IR_SUP row
        /// carries the temporary authorization flag. AUD supplements and the DEV, AXF and AFF
        /// service types are left out. TAType selects an extra registration test. isInternal set to
        /// false also limits the count to authorizations effective today, and omitting the flag
        /// means internal.
        /// </summary>
        public int fetchvehiclesupplementforreprintTACount(int accountNo, short fleetNo, short fleetExpYear,
                                                    short fleetExpMm, short suppNo, string vinId, string plateNbr,
                                                  string unitNbr, string TAType, bool isInternal = true)
        {
            IDataReader dataReader = null;

            IDbConnection connection = null;
            IDbCommand command = null;
            // Returned as is; it stays 0 if no row is read or the count is DBNull.
            int noOfrecord = 0;
            logger.debug("Entering  in VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTACount()");
            Dictionary<string, Object> inputParameters = new Dictionary<string, Object>();
            inputParameters.Add("accountNo", accountNo);
            inputParameters.Add("fleetNo", fleetNo);
            inputParameters.Add("fleetExpYear", fleetExpYear);
            inputParameters.Add("fleetExpMm", fleetExpMm);
            inputParameters.Add("suppNo", suppNo);
            inputParameters.Add("vinId", vinId);
            inputParameters.Add("plateNbr", plateNbr);
            inputParameters.Add("unitNbr", unitNbr);
            inputParameters.Add("TAType", TAType);

            try
            {
                String selectClause = " SELECT COUNT(*) AS RecordCount ";

                // The fixed WHERE already tests A.ACCOUNT_NBR, A.FL_NBR and A.FL_EXP_CCYY against
                // their placeholders, and the optional blocks below can append the same tests
                // again. A single bound parameter per name serves every reference to it. D is
                // matched to A on all five key columns, expiry month included.
                String fromClause = " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH B, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG C, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP D" +
                @"
                 WHERE A.VEH_ID = B.VEH_ID 
                 AND A.SEQ_NBR=B.SEQ_NBR 
                 AND A.REG_ID = C.REG_ID 
                 AND A.ACCOUNT_NBR = D.ACCOUNT_NBR 
                 AND A.FL_NBR = D.FL_NBR 
                 AND A.FL_EXP_CCYY = D.FL_EXP_CCYY 
                 AND A.FL_EXP_MM = D.FL_EXP_MM
                 AND A.SUP_NBR = D.SUP_NBR 
                 AND A.ACCOUNT_NBR = @ACCOUNT_NBR
                 AND A.FL_NBR = @FL_NBR
                 AND A.FL_EXP_CCYY = @FL_EXP_CCYY
                 AND D.SUP_TYPE_IND != 'AUD'
                 AND (A.TMP_AUTH_F = 'Y' OR D.TMP_AUTH_F = 'Y')  AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')";
                // Counts bound placeholders only: the TAType conditions below add none, while the
                // CURRENT_DATE test adds one.
                int noOfArguments = 0;
                if (accountNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                 " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    noOfArguments++;
                }
                if (fleetNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                 " A.FL_NBR = @FL_NBR ");
                    noOfArguments++;
                }
                if (fleetExpYear != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                 " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    noOfArguments++;
                }
                if (fleetExpMm != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                 " A.FL_EXP_MM = @FL_EXP_MM ");
                    noOfArguments++;
                }
                if (suppNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " A.SUP_NBR = @SUP_NBR ");
                    noOfArguments++;
                }
                if (StringUtil.isNotBlank(vinId))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " (B.VIN_ID) = ( @VIN_ID) ");
                    noOfArguments++;
                }
                if (StringUtil.isNotBlank(unitNbr))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " (C.UNIT_NBR) = ( @UNIT_NBR) ");
                    noOfArguments++;
                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " (C.PLATE_NBR) = ( @PLATE_NBR) ");
                    noOfArguments++;
                }
                // TAType EXT requires a non-null temporary authorization number and expiry date,
                // plus a maximum span in days unless BaseJuris is ID. REI adds no condition, and
                // any other value adds only the non-null number test. Both comparisons ignore
                // case.
                if (StringUtil.equalsIgnoreCase(TAType, "EXT"))
                {
                    // The day limit comes from the comma-separated TANoOfDays setting: with two or
                    // more values the second is used, otherwise the first. Example: '30,60' gives
                    // DATEDIFF(DAY, effective, expiry) < 60, while '45' gives < 45. The value is
                    // spliced into the SQL text, not bound, so noOfArguments does not change.
                    String[] TANoOfDays = Constants.UtilSettings.TANoOfDays.Split(',');
                    if (TANoOfDays.Count() > 0)
                        if (TANoOfDays.Count() > 1)
                            fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                "  RTRIM(LTRIM(C.TMP_AUTH_NBR)) IS NOT NULL AND C.TMP_AUTH_EXP_DT IS NOT NULL" + (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? String.Empty : " AND DATEDIFF(DAY,C.TMP_AUTH_EFF_DT , C.TMP_AUTH_EXP_DT) < " + TANoOfDays[1]));
                        else
                            fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                "  RTRIM(LTRIM(C.TMP_AUTH_NBR)) IS NOT NULL AND C.TMP_AUTH_EXP_DT IS NOT NULL" + (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? String.Empty : " AND DATEDIFF(DAY,C.TMP_AUTH_EFF_DT , C.TMP_AUTH_EXP_DT) < " + TANoOfDays[0]));
                }
                else if (!StringUtil.equalsIgnoreCase(TAType, "REI"))
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                "  RTRIM(LTRIM(C.TMP_AUTH_NBR)) IS NOT NULL ");
                // When not internal, only authorizations whose effective date equals today's date
                // are counted.
                if (!isInternal)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " C.TMP_AUTH_EFF_DT = @CURRENT_DATE ");

                    // This placeholder is filled last in the fill step, so it takes the final
                    // slot.
                    noOfArguments++;
                }
                String selectQuery = selectClause + fromClause;
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, selectQuery);
                // Slot count includes CURRENT_DATE when isInternal is false, matching the extra
                // binding at the end of the fill step.
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(command, noOfArguments);
                int j = 0;

                if (accountNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "ACCOUNT_NBR", accountNo);
                }
                if (fleetNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "FL_NBR", fleetNo);
                }
                if (fleetExpYear != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "FL_EXP_CCYY", fleetExpYear);
                }
                if (fleetExpMm != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "FL_EXP_MM", fleetExpMm);
                }
                if (suppNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "SUP_NBR", suppNo);
                }
                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "VIN_ID", vinId.Trim());
                }
                if (StringUtil.isNotBlank(unitNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "UNIT_NBR", unitNbr.Trim());
                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "PLATE_NBR", plateNbr.Trim());
                }
                if (!isInternal)
                {
                    // Binds today's date with its time set to midnight, read from the clock of the
                    // machine running this code rather than the database server.
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "CURRENT_DATE", DateTime.Now.Date);
                }

                // All slots, including the optional date slot, are attached in a single call.
                _daoImpl.AddRange(command, dataParams);
                dataReader = command.ExecuteReader();
                
                // A single count row is expected; the last row read sets the result, and DBNull
                // becomes 0.
                while (dataReader.Read())
                {
                    noOfrecord = dataReader["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["RecordCount"]);
                }

            }
            catch (Exception e)
            {
                // Logs the inputs, TAType included, with the full exception at fatal level before
                // rethrowing.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTACount() -Data["
                             + SerializationUtil.GiveStringOfParas(inputParameters)
                             + "] Exception @ " + (e == null ? null : e.ToString()));
                // The rethrown Exception carries the original as its inner exception.
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTACount() @ "
                                     + e.Message, e);
            }
            finally
            {
                // Released in reverse order of creation, each only if it was assigned before any
                // failure.
                if(dataReader!=null)
                 dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();

            }
            logger.debug("exiting VehicleSupplementDaoSql.fetchvehiclesupplementforreprintTACount()");
            // 0 when nothing matches or the count is DBNull.
            return noOfrecord;
        }

        /// <summary>
        /// Counts supplement vehicle rows whose vehicle supplement row or matching MCS_IR_SUP row
        /// carries the temporary authorization flag, for supplement types RWC, RNC, AVE and AXV
        /// only. It takes no expiry month: D is joined without FL_EXP_MM and no month filter is
        /// added. Only DEV and AXF service types are excluded, so AFF rows can be counted here.
        /// </summary>
        public int fetchvehiclesupplementforreprintprerenewalTACount(int accountNo, short fleetNo, short fleetExpYear, 
                                                  short suppNo, string vinId, string plateNbr,string unitNbr)
        {
            IDataReader dataReader = null;

            IDbConnection connection = null;
            IDbCommand command = null;
            int fetchvehicle = 0;
            logger.debug("Entering  in VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTACount()");
            Dictionary<string, Object> inputParameters = new Dictionary<string, Object>();
            inputParameters.Add("accountNo", accountNo);
            inputParameters.Add("fleetNo", fleetNo);
            inputParameters.Add("fleetExpYear", fleetExpYear);
            inputParameters.Add("suppNo", suppNo);
            inputParameters.Add("vinId", vinId);
            inputParameters.Add("plateNbr", plateNbr);
            inputParameters.Add("unitNbr", unitNbr);

            try
            {
                String selectClause = " SELECT COUNT(*) AS RecordCount ";

                // The last condition keeps a row if its body style is in
                // Constants.PowerUnitFleetBodyTypes or its service type is not RWC, so RWC rows
                // count only for those body styles. The list is turned into text by
                // getCommaSeparatedStringFromArray and spliced into the SQL, adding no parameter.
                String fromClause = " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH B, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG C, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP D " +
                @"
               WHERE A.VEH_ID = B.VEH_ID 
               AND A.SEQ_NBR=B.SEQ_NBR 
               AND A.REG_ID = C.REG_ID 
               AND A.ACCOUNT_NBR = D.ACCOUNT_NBR 
               AND A.FL_NBR = D.FL_NBR 
               AND A.FL_EXP_CCYY = D.FL_EXP_CCYY 
               AND A.SUP_NBR = D.SUP_NBR 
               AND (A.TMP_AUTH_F = 'Y' OR D.TMP_AUTH_F = 'Y')
               AND D.SUP_TYPE_IND IN('RWC','RNC','AVE','AXV')
               AND A.SRVC_TYPE_IND NOT IN('DEV','AXF')
               AND (B.BODY_STYLE_IND IN ("+Utility.Standard.Util.StringUtil.getCommaSeparatedStringFromArray(Constants.PowerUnitFleetBodyTypes.ToArray())+ @")
                    OR (A.SRVC_TYPE_IND NOT IN ('RWC')))";
                // Follows the same counter rule as the other methods; at most seven placeholders
                // can be added here.
                int noOfArguments = 0;
                if (accountNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                 " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    noOfArguments++;
                }
                if (fleetNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                 " A.FL_NBR = @FL_NBR ");
                    noOfArguments++;
                }
                if (fleetExpYear != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                 " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    noOfArguments++;
                }
                if (suppNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " A.SUP_NBR = @SUP_NBR ");
                    noOfArguments++;
                }
                if (StringUtil.isNotBlank(vinId))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " (B.VIN_ID) = ( @VIN_ID) ");
                    noOfArguments++;
                }
                if (StringUtil.isNotBlank(unitNbr))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " (C.UNIT_NBR) = ( @UNIT_NBR) ");
                    noOfArguments++;
                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause,
                                " (C.PLATE_NBR) = ( @PLATE_NBR) ");
                    noOfArguments++;
                }
                // The SQL is complete here, before any connection is opened.
                String selectQuery = selectClause + fromClause;
                connection = _daoImpl.getDatabaseConnection();

                command = _daoImpl.CreateIDbCommand(connection, selectQuery);
                // Slots are filled by the block below, whose tests mirror the build step one for
                // one.
                IDbDataParameter[] dataParams = _daoImpl.CreateIDbDataParameter(command, noOfArguments);
                int j = 0;

                if (accountNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "ACCOUNT_NBR", accountNo);
                }
                if (fleetNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "FL_NBR", fleetNo);
                }
                if (fleetExpYear != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "FL_EXP_CCYY", fleetExpYear);
                }
                if (suppNo != StringLiteralsVb.INT_NEG_ONE)
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "SUP_NBR", suppNo);
                }
                // Blank-only strings are skipped here and in the clause-building block above.
                // Keep the two tests aligned when changing either one.
                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "VIN_ID", vinId.Trim());
                }
                if (StringUtil.isNotBlank(unitNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "UNIT_NBR", unitNbr.Trim());
                }
                if (StringUtil.isNotBlank(plateNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(dataParams[j++], "PLATE_NBR", plateNbr.Trim());
                }

                _daoImpl.AddRange(command, dataParams);
                // The single count is read through a reader, which finally closes before the
                // connection.
                dataReader = command.ExecuteReader();
                
                // The last row read sets the result; a DBNull count becomes 0.
                while (dataReader.Read())
                {
                    fetchvehicle = dataReader["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(dataReader["RecordCount"]);
                }

            }
            catch (Exception e)
            {
                // On failure the inputs and exception are logged at fatal level, and the exit
                // debug line below is then skipped.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTACount() -Data["
                             + SerializationUtil.GiveStringOfParas(inputParameters)
                             + "] Exception @ " + (e == null ? null : e.ToString()));
                // The rethrown Exception keeps the original as its inner exception and names this
                // method in its message.
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTACount() @ "
                                     + e.Message, e);
            }
            finally
            {
                // Each resource is closed only if it was created, reader first and connection
                // last.
                if(dataReader!=null)
                 dataReader.Close();
                if (command != null)
                    command.Dispose();
                if (connection != null)
                    connection.Close();

            }
            logger.debug("exiting VehicleSupplementDaoSql.fetchvehiclesupplementforreprintprerenewalTACount()");
            // 0 when no joined row passes the filters.
            return fetchvehicle;
        }
    }
}
