/*
 * Reads vehicle supplement data for reporting and reprint screens, doing all database work through
 * the _daoImpl helpers. Two methods fill a DataSet with supplement-type counts over a date range,
 * one overall and one for a single office, using SQL text held elsewhere in the class. A lookup
 * matches a vehicle on account, fleet, VIN, unit and plate, and returns at most one row as a DTO.
 * The reprint pair build the same optional WHERE conditions, skipping numeric filters of -1 and
 * blank strings; one counts the matching rows and the other fetches one page through givePaged.
 * Each method opens its own connection, logs any failure and rethrows it wrapped, and releases its
 * resources in finally.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        #region Methods

        /**
         * Queries the database (MCS_IR_TRAN, MCS_IR_REG, MCS_IR_SALES_TAX_DETAIL, MCS_IR_VEH_SUP)for the vehicle supplement type count
         * month.
         * 
         * @param fromDate From Date
         * @param toDate To Date
         * @return DataSet with the returned last and list of row records(Transaction Records)
         * @ if there is an error during the process.
         */
        public DataSet getTotalSuppTypesCount(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getTotalSuppTypesCount()");
            DataSet ds = new DataSet();
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDbDataAdapter adapter = null;
            try
            {
                // The adapter is created before the connection, so the null checks in finally
                // handle a failure at any point in the setup.
                adapter = _daoImpl.CreateIDbDataAdapter();
                // TO_DT is sent one day later than the caller's toDate. For example, a toDate at
                // midnight on the 30th is bound as midnight on the 1st of the next month, and
                // fromDate is bound unchanged.
                toDate = toDate.AddDays(1);
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_SUPP_TYPE_TOTAL_COUNT);

                // The array is sized for exactly the two values populated below, and i moves
                // forward once for each PopulateIDbDataParameter call.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FROM_DT", fromDate);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "TO_DT", toDate);
                _daoImpl.AddRange(dbCmd, prams);
                adapter.SelectCommand = dbCmd;
                // Fill loads whatever result sets SQL_SUPP_TYPE_TOTAL_COUNT returns into ds.
                // Callers read the counts from its tables.
                adapter.Fill(ds);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.getTotalSuppTypesCount():" + ex);
                // Callers get a plain Exception whose message starts with the method name. The
                // original exception is kept as InnerException.
                throw new Exception("Exception in VehicleSupplementDaoSql.getTotalSuppTypesCount():" + ex.Message, ex);
            }
            finally
            {
                //clean up here (close Database Connections, statements, etc) --> ALWAYS
                if (dbCmd != null)
                    dbCmd.Dispose();
                // The cleanup runs on success and on failure: the command is disposed, the adapter
                // is released through _daoImpl, then the connection is closed. A null check skips
                // any object that was never created.
                if (adapter != null)
                    _daoImpl.DisposeIDbDataAdapter(adapter);
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.getTotalSuppTypesCount()");

            return ds;
        }

        /**
         * Queries the database (MCS_IR_TRAN, MCS_IR_REG, MCS_IR_SALES_TAX_DETAIL, MCS_IR_VEH_SUP)for the vehicle supplement type count by user
         * month.
         * 
         * @param fromDate From Date
         * @param toDate To Date
         * @return DataSet with the returned last and list of row records(Transaction Records)
         * @ if there is an error during the process.
         */
        public DataSet getSuppTypeCountByUser(DateTime fromDate, DateTime toDate, String officeId)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getSuppTypeCountByUser()");
            DataSet ds = new DataSet();
            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDbDataAdapter adapter = null;
            try
            {
                adapter = _daoImpl.CreateIDbDataAdapter();
                // Same one-day shift of the upper bound as in getTotalSuppTypesCount.
                toDate = toDate.AddDays(1);
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_SUPP_TYPE_COUNT_BY_USER);

                // Three slots, filled in order FROM_DT, TO_DT, OFFICE_ID. officeId is bound as
                // given, with no trimming or blank check.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCmd, 3);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FROM_DT", fromDate);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "TO_DT", toDate);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "OFFICE_ID", officeId);
                _daoImpl.AddRange(dbCmd, prams);
                adapter.SelectCommand = dbCmd;
                adapter.Fill(ds);

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.getSuppTypeCountByUser():" + ex);
                throw new Exception("Exception in VehicleSupplementDaoSql.getSuppTypeCountByUser():" + ex.Message, ex);
            }
            finally
            {
                //clean up here (close Database Connections, statements, etc) --> ALWAYS
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (adapter != null)
                    _daoImpl.DisposeIDbDataAdapter(adapter);
                if (dbConn != null)
                    dbConn.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.getSuppTypeCountByUser()");

            return ds;
        }

        /// <summary>
        /// Binds all seven values unconditionally, so none of the filters here is optional. The
        /// returned list is never null and holds either no entries or exactly one entry.
        /// </summary>
        public List<VehicleSelectionDto> searchVehicleByUnitVinPlateAndFleet(int accountNbr, short fltNbr, short fltExpYear, short flExpMonth, String vin, String unitNbr, String plateNbr)
        {
            logger.debug("Entering VehicleSupplementDaoSql.searchVehicleByUnitVinPlateAndFleet()");
            List<VehicleSelectionDto> vehSelecDto = new List<VehicleSelectionDto>();

            IDbConnection dbConn = null;
            IDbCommand dbCmd = null;
            IDataReader reader = null;

            try
            {
                dbConn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(dbConn, SQL_SEARCH_VEHICLE);
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dbCmd, 7);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(prams[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_MM", flExpMonth);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "VIN_ID", vin);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "UNIT_NBR", unitNbr);
                _daoImpl.PopulateIDbDataParameter(prams[i++], "PLATE_NBR", plateNbr);
                _daoImpl.AddRange(dbCmd, prams);
                reader = dbCmd.ExecuteReader();
                // Only the first row is read. Any further matching rows are ignored, so a caller
                // that checks Count sees 0 or 1.
                if (reader.Read())
                {
                    VehicleSelectionDto refDto = new VehicleSelectionDto();
                    // Each field is read by column name through _daoImpl getters. ModelYear is
                    // read as a string even though its column holds a year.
                    refDto.AccountNo = _daoImpl.getIntValue(reader, "ACCOUNT_NBR");
                    refDto.FleetNo = _daoImpl.getShortValue(reader, "FL_NBR");
                    refDto.FltExpYear = _daoImpl.getShortValue(reader, "FL_EXP_CCYY");
                    refDto.FltExpMonth = _daoImpl.getShortValue(reader, "FL_EXP_MM");
                    refDto.UnitNo = _daoImpl.getStringValue(reader, "UNIT_NBR");
                    refDto.PlateNo = _daoImpl.getStringValue(reader, "PLATE_NBR");
                    refDto.Vin = _daoImpl.getStringValue(reader, "VIN_ID");
                    refDto.VehicleId = _daoImpl.getIntValue(reader, "VEH_ID");
                    refDto.ModelMake = _daoImpl.getStringValue(reader, "MODEL_MAKE_IND");
                    refDto.ModelYear = _daoImpl.getStringValue(reader, "MODEL_CCYY");
                    vehSelecDto.Add(refDto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.searchVehicleByUnitVinPlateAndFleet():" + ex);
                throw new Exception("Exception in VehicleSupplementDaoSql.searchVehicleByUnitVinPlateAndFleet():" + ex.Message, ex);

            }
            finally
            {
                // The reader is closed before the command is disposed and the connection is
                // closed. Each of the three is checked for null because any step in try may fail
                // first.
                if (reader != null)
                    reader.Close();
                //clean up here (close Database Connections, statements, etc) --> ALWAYS
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dbConn != null)
                    dbConn.Close();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.searchVehicleByUnitVinPlateAndFleet()");
            return vehSelecDto;
        }
        /// <summary>
        /// Counts the supplements that qualify for reprint under the given filters. A numeric
        /// filter of -1, or a blank string filter, is left out of the query. It returns 0 when no
        /// row or a null count comes back.
        /// </summary>
        public int fetchvehiclesupplementforreprintMV1MV2Count(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo
                                            , String vinId, String unitno, String plateno)
        {
            IDataReader dReader = null;
            IDbConnection dConn = null;
            IDbCommand dCmd = null;

            int count = 0;
            logger.debug("Entering  in VehicleSupplementDaoSql.fetchvehiclesupplementforreprintMV1MV2Count()");
            // inputParam is used only in the failure log, where it is serialized, and has no
            // effect on the query.
            Dictionary<String, Object> inputParam = new Dictionary<string, object>();
            inputParam.Add("accountNo", accountNo);
            inputParam.Add("fleetNo", fleetNo);
            inputParam.Add("fleetExpYear", fleetExpYear);
            inputParam.Add("fleetExpMonth", fleetExpMonth);
            inputParam.Add("suppNo", suppNo);
            inputParam.Add("vinId", vinId);
            inputParam.Add("plateNbr", plateno);
            inputParam.Add("unitNbr", unitno);


            try
            {
                // The alias RecordCount is the column name read back after the query runs.
                String sqlSelectCount = "SELECT COUNT (*) AS RecordCount ";

                // The fixed text joins supplement, vehicle, registration, fleet-vehicle and
                // sales-tax-detail rows. It keeps only active fleet vehicles, excludes three
                // service type codes, and requires MV1 or MV2 to be non-empty. It already refers
                // to @ACCOUNT_NBR, @FL_NBR and @FL_EXP_CCYY.
                String fromClause = " FROM   " + SCHEMA + @".MCS_IR_VEH_SUP A,
                             " + SCHEMA + @".MCS_IR_VEH B,
                             " + SCHEMA + @".MCS_IR_REG C,
                             " + SCHEMA + @".MCS_IR_FL_VEH E,
                             " + SCHEMA + @".MCS_IR_SALES_TAX_DETAIL T
                      WHERE  A.VEH_ID = B.VEH_ID
                             AND A.SEQ_NBR = B.SEQ_NBR
                             AND A.REG_ID = C.REG_ID
                             AND A.ACCOUNT_NBR = E.ACCOUNT_NBR
                             AND A.FL_NBR = E.FL_NBR
                             AND A.FL_EXP_CCYY = E.FL_EXP_CCYY
                             AND A.VEH_ID = E.VEH_ID
                             AND E.VEH_STATUS_IND = 'A'
                             AND A.ACCOUNT_NBR = @ACCOUNT_NBR
                             AND A.FL_NBR = @FL_NBR
                             AND A.FL_EXP_CCYY = @FL_EXP_CCYY
                             AND A.SRVC_TYPE_IND NOT IN( 'DEV', 'AXF', 'AFF' )
                             AND A.ACCOUNT_NBR = T.ACCOUNT_NBR
                             AND A.FL_NBR = T.FL_NBR
                             AND A.FL_EXP_CCYY = T.FL_EXP_CCYY
                             AND A.FL_EXP_MM = T.FL_EXP_MM
                             AND A.SUP_NBR = T.SUP_NBR
                             AND A.VEH_ID = T.VEH_ID
                             and (C.MV1!='' OR C.MV2!='')
                      ";

                // Counts every condition appended below and later sizes the parameter array, so it
                // must rise exactly once per appended condition.
                int queryParamCount = 0;

                // -1 is the "no filter" value for each numeric argument. Each condition is passed
                // to ConcateSqlQueryUtil.concateSqlQuery, and the text it returns replaces
                // fromClause.
                if (accountNo != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    queryParamCount++;
                }

                if (fleetNo != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " A.FL_NBR = @FL_NBR ");
                    queryParamCount++;
                }

                if (fleetExpYear != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    queryParamCount++;
                }
                if (fleetExpMonth != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " A.FL_EXP_MM = @FL_EXP_MM ");
                    queryParamCount++;
                }
                if (suppNo != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " A.SUP_NBR = @SUP_NBR ");
                    queryParamCount++;
                }


                // A null, empty or blank string skips the VIN condition. Any other value adds it.
                if (StringUtil.isNotBlank(vinId))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " (B.VIN_ID) = ( @VIN_ID) ");
                    queryParamCount++;
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " (C.UNIT_NBR) = ( @UNIT_NBR) ");
                    queryParamCount++;
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, " (C.PLATE_NBR) = ( @PLATE_NBR) ");

                    queryParamCount++;
                }
                // The count select is prefixed only after every optional condition has been added
                // to fromClause.
                String sqlQuery = sqlSelectCount + fromClause;

                dConn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(dConn, sqlQuery);
                // The binding pass below repeats the same tests in the same order as the building
                // pass, so slot i matches each appended condition. For example, accountNo 5,
                // fleetNo -1, fleetExpYear 12, fleetExpMonth -1, suppNo -1, a VIN of "ABC " and a
                // blank unit and plate give a count of 3. Slot 0 holds ACCOUNT_NBR, slot 1
                // FL_EXP_CCYY and slot 2 VIN_ID with value "ABC".
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dCmd, queryParamCount);
                int i = 0;

                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "ACCOUNT_NBR", accountNo);
                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_NBR", fleetNo);
                }

                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_CCYY", fleetExpYear);
                }

                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_MM", fleetExpMonth);
                }

                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "SUP_NBR", suppNo);

                }
                if (StringUtil.isNotBlank(vinId))
                {
                    // String filters are trimmed before binding. The blank test above is applied
                    // to the untrimmed value.
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "VIN_ID", vinId.Trim());
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "UNIT_NBR", unitno.Trim());
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "PLATE_NBR", plateno.Trim());
                }

                _daoImpl.AddRange(dCmd, prams);
                dReader = dCmd.ExecuteReader();
                // COUNT returns one row, so the loop runs once in practice; if several rows came
                // back, the last value would win. A DBNull becomes 0, and no rows leaves count at
                // 0.
                while (dReader.Read())
                {
                    count = dReader["RecordCount"] == System.DBNull.Value ? 0 : Convert.ToInt32(dReader["RecordCount"]);
                }

            }
            catch (Exception ex)
            {
                // The log line carries every input argument so the failing filter set can be
                // reproduced. The rethrown message carries only the method name and the original
                // message.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchvehiclesupplementforreprintMV1MV2Count() -Data[" + SerializationUtil.GiveStringOfParas(inputParam) + "] Exception @ " + ex);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforreprintMV1MV2Count() @ " + ex.Message, ex);
            }
            finally
            {
                if (dReader != null)
                    dReader.Close();
                if (dCmd != null)
                    dCmd.Dispose();
                if (dConn != null)
                    dConn.Close();
            }
            logger.debug("exiting VehicleSupplementDaoSql.fetchvehiclesupplementforreprintMV1MV2Count()");
            return count;
        }

        /// <summary>
        /// Returns one page of supplements for reprint, using the same optional filters and -1 and
        /// blank rules as fetchvehiclesupplementforreprintMV1MV2Count. Paging is delegated to
        /// _daoImpl.givePaged.
        /// </summary>
        public System.Data.DataSet fetchvehiclesupplementforreprintMV1MV2(int CurrentIndex, int BlockSize,
                                  String SortExpression, SortDirection SortDirection
                                             , int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo
                                            , String vinId, String unitno, String plateno)
        {
            DataSet dataSet = new DataSet();
            IDbConnection dConn = null;
            IDbCommand dCmd = null;
            logger.debug("Entering  in VehicleSupplementDaoSql.fetchvehiclesupplementforreprintMV1MV2()");
            String sortDir = "ASC";
            if (SortDirection == SortDirection.ASCENDING)
            {
                sortDir = "ASC";
            }
            else
            {
                sortDir = "DESC";
            }
            // As in the count method, this dictionary only feeds the failure log, which here also
            // records the paging and sort arguments.
            Dictionary<String, Object> inputParam = new Dictionary<string, object>();
            inputParam.Add("CurrentIndex", CurrentIndex);
            inputParam.Add("BlockSize", BlockSize);
            inputParam.Add("SortExpression", SortExpression);
            inputParam.Add("SortDirection", SortDirection);

            inputParam.Add("accountNo", accountNo);
            inputParam.Add("fleetNo", fleetNo);
            inputParam.Add("fleetExpYear", fleetExpYear);
            inputParam.Add("fleetExpMonth", fleetExpMonth);
            inputParam.Add("suppNo", suppNo);
            inputParam.Add("vinId", vinId);
            inputParam.Add("plateNbr", plateno);
            inputParam.Add("unitNbr", unitno);

            try
            {
                // Unlike the count query, this text uses SCHEMA_TRANS, also matches A.SEQ_NBR to
                // E.SEQ_NBR, and has no sales-tax join and no MV1/MV2 test. It returns MV1 and MV2
                // as columns. Keep that in mind when changing either query.
                String sqlQuery = @"SELECT A.FL_EXP_MM,A.SUP_NBR,C.UNIT_NBR,C.PLATE_NBR,B.VIN_ID,A.VEH_ID,
                            A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,C.MV1 ,C.MV2 
                            FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B," + SCHEMA_TRANS + ".MCS_IR_REG C," + SCHEMA_TRANS + @".MCS_IR_FL_VEH E 
                            WHERE A.VEH_ID = B.VEH_ID 
                            AND A.SEQ_NBR=B.SEQ_NBR 
                            AND A.REG_ID = C.REG_ID 
                            AND A.ACCOUNT_NBR = E.ACCOUNT_NBR 
                            AND A.FL_NBR = E.FL_NBR 
                            AND A.FL_EXP_CCYY = E.FL_EXP_CCYY 
                            AND A.VEH_ID = E.VEH_ID 
                            AND A.SEQ_NBR = E.SEQ_NBR 
                            AND E.VEH_STATUS_IND = 'A' 
                            AND A.ACCOUNT_NBR = @ACCOUNT_NBR
                            AND A.FL_NBR = @FL_NBR 
                            AND A.FL_EXP_CCYY = @FL_EXP_CCYY
                            AND A.SRVC_TYPE_IND NOT IN('DEV','AXF','AFF')
                           ";
                // Same bookkeeping as in the count method: one increment per appended condition,
                // which later sizes the parameter array.
                int queryParamCount = 0;
                IDbDataAdapter dAdpt = null;
                dAdpt = _daoImpl.CreateIDbDataAdapter();

                if (accountNo != -1)
                {
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " A.ACCOUNT_NBR = @ACCOUNT_NBR ");
                    queryParamCount++;
                }

                if (fleetNo != -1)
                {
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " A.FL_NBR = @FL_NBR ");
                    queryParamCount++;
                }

                if (fleetExpYear != -1)
                {
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    queryParamCount++;
                }
                if (fleetExpMonth != -1)
                {
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " A.FL_EXP_MM = @FL_EXP_MM ");
                    queryParamCount++;
                }
                if (suppNo != -1)
                {
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " A.SUP_NBR = @SUP_NBR ");
                    queryParamCount++;
                }


                if (StringUtil.isNotBlank(vinId))
                {
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " (B.VIN_ID) = ( @VIN_ID) ");
                    queryParamCount++;
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " (C.UNIT_NBR) = ( @UNIT_NBR) ");
                    queryParamCount++;
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    sqlQuery = ConcateSqlQueryUtil.concateSqlQuery(sqlQuery, " (C.PLATE_NBR) = ( @PLATE_NBR) ");

                    queryParamCount++;
                }

                dConn = _daoImpl.getDatabaseConnection();
                dCmd = _daoImpl.CreateIDbCommand(dConn, sqlQuery);
                // The parameters are created against dCmd and filled in the same order the
                // conditions were appended. They are then handed to givePaged together with the
                // query text.
                IDbDataParameter[] prams = _daoImpl.CreateIDbDataParameter(dCmd, queryParamCount);
                int i = 0;

                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "ACCOUNT_NBR", accountNo);
                }
                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_NBR", fleetNo);
                }

                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_CCYY", fleetExpYear);
                }

                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "FL_EXP_MM", fleetExpMonth);
                }

                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "SUP_NBR", suppNo);

                }
                if (StringUtil.isNotBlank(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "VIN_ID", vinId.Trim());
                }
                if (StringUtil.isNotBlank(unitno))
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "UNIT_NBR", unitno.Trim());
                }
                if (StringUtil.isNotBlank(plateno))
                {
                    _daoImpl.PopulateIDbDataParameter(prams[i++], "PLATE_NBR", plateno.Trim());
                }
                // givePaged receives the connection, the filled parameters, the filter query,
                // CurrentIndex and BlockSize, with two empty strings and 0 as its remaining
                // arguments. The command it returns becomes the adapter's SelectCommand, and Fill
                // loads the page into dataSet.
                dAdpt.SelectCommand = _daoImpl.givePaged(dConn, prams, sqlQuery, CurrentIndex, BlockSize, "", "", 0);
                dAdpt.Fill(dataSet);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchvehiclesupplementforreprintMV1MV2() -Data[" + SerializationUtil.GiveStringOfParas(inputParam) + "] Exception @ " + ex);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchvehiclesupplementforreprintMV1MV2() @ " + ex.Message, ex);
            }
            finally
            {
                // The connection is closed before dCmd is disposed. Both checks allow for a
                // failure that happens before either object was created.
                if (dConn != null)
                    dConn.Close();
                if (dCmd != null)
                    dCmd.Dispose();
            }
            logger.debug("exiting VehicleSupplementDaoSql.fetchvehiclesupplementforreprintMV1MV2()");
            return dataSet;
        }
        #endregion Methods
    }
}
