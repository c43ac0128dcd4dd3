/*
 * Runs registrant, supplement and vehicle queries for tear, suspension and cab-card work and
 * returns their rows as DataSets, DTO lists, arrays, a flag or a count. Every method follows the
 * same path: it takes a connection and command from _daoImpl, binds named parameters, executes,
 * and then maps rows through rsToDto or reads columns directly. Some methods first build their SQL
 * by appending optional filter fragments to a base query. They then size the parameter array and
 * fill it in that same order. Any failure is logged through logger with the argument values where
 * a map is kept, and rethrown wrapped with the original as inner exception. The finally blocks
 * close the connection and dispose the command.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.DataLayer.Abstract;

namespace IRPDataLayer.Standard.Dao
{
    /// <summary> The Class RegistrantDaoSql.
    /// </summary>
    public partial class RegistrantDaoSql:BasicDao, RegistrantDao
    {

        /// <summary> Gets the reg details viatm pissue date.
        /// </summary>
        public System.Data.DataSet getRegDetailsViaTMPissueDate(System.DateTime fromDate,
                                                                DateTime toDate, 
                                                                string reportType,
                                                                string fleetType,
                                                                string Fleettype)
        {
            // The DataSet is created up front, so a query that matches nothing still returns an
            // empty DataSet rather than null.
            DataSet dsResult = new DataSet();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter da = null;

            logger.debug("Entering  in SupplementDaoSql.getRegDetailsViaTMPissueDate()");

            // This map is used only to print the arguments in the failure log. It has no effect on
            // the query. The Fleettype value is stored under the key fleetType.
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("fromDate", fromDate);
            paramMap.Add("toDate", toDate);
            paramMap.Add("reportType", reportType);
            paramMap.Add("fleetType", Fleettype);

            
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();

                // Each appended fragment starts with AND, so the base query text must end in a
                // condition that these fragments extend.
                string sql = SQL_FETCH_REG_DETAILS_TEAR;
                // Counts the placeholders appended below. It must equal the number of parameters
                // populated later, because the parameter array is sized from it.
                int intParam = 0;

                // DateTime.MinValue acts as "no lower bound". Passing it leaves the issue date
                // open at the start.
                if (fromDate != DateTime.MinValue)
                {
                    sql = sql + " AND RG.TMP_AUTH_ISSUE_DT >= @FROM_DATE ";
                    intParam++;
                }
                if (toDate != DateTime.MinValue)
                {
                    // The upper bound is exclusive and is paired with toDate.AddDays(1) below, so
                    // the whole toDate day is included.
                    sql = sql + " AND RG.TMP_AUTH_ISSUE_DT < @TO_DATE ";
                    intParam++;
                }
                // A Fleettype that StringUtil.isEmptyTrim reports as empty adds no fleet filter
                // and no parameter. The filter reads the last argument, Fleettype, not fleetType.
                if (!StringUtil.isEmptyTrim(Fleettype))
                {
                    sql = sql + " AND FL.CMV_FL_TYPE = @CMV_FL_TYPE ";
                    intParam++; 
                }

                // The status filters are literal SQL and use no placeholder, so intParam is
                // unchanged. A reportType that matches none of the three constants adds no status
                // filter and returns every status.
                if (reportType == Constants.TearReportTypes.PAID)
                {
                    sql = sql + " AND SP.SUP_STAT_IND IN  ( 'P', 'C', 'R')";
                }
                else if (reportType == Constants.TearReportTypes.NOT_PAID)
                {
                    sql = sql + " AND SP.SUP_STAT_IND NOT IN  ( 'P', 'C', 'R')";
                }
                else if (reportType == Constants.TearReportTypes.NON_BILLED)
                {
                    sql = sql + " AND SP.SUP_STAT_IND IN  ('I')";
                }
                // Sorting by account, fleet and supplement groups each supplement's rows together
                // for the report.
                sql += " ORDER BY RG.ACCOUNT_NBR, RG.FL_NBR, RG.SUP_NBR ";

                // The connection is opened only after the SQL is complete. The finally block
                // closes it whether Fill succeeds or throws.
                conn = _daoImpl.getDatabaseConnection();  // ensure that we proprely release the connection in the end
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // The array has exactly intParam slots. With fromDate set, toDate at MinValue and
                // Fleettype "X", intParam is 2, so prm[0] becomes FROM_DATE and prm[1] becomes
                // CMV_FL_TYPE.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, intParam);
                int paramIndex = 0;
                // These checks repeat the ones that built the SQL, in the same order, so
                // paramIndex walks the array in step with the placeholders. Reordering either
                // block alone would bind values to the wrong slots.
                if (fromDate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "FROM_DATE", fromDate);
                }
                if (toDate != DateTime.MinValue)
                {
                    // Adding one day turns the exclusive "<" into an inclusive end date. A toDate
                    // of day D with no time part admits every row stamped before midnight at the
                    // start of day D+1.
                    _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "TO_DATE", toDate.AddDays(1));
                }
                if (!StringUtil.isEmptyTrim(Fleettype))
                {
                    _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "CMV_FL_TYPE", Fleettype);
                }

                // The populated parameters are attached to the command before it becomes the
                // adapter's SelectCommand.
                _daoImpl.AddRange(cmd, prm);
                da.SelectCommand = cmd;
                // Fill opens no connection of its own here; it runs the command on the connection
                // taken above.
                da.Fill(dsResult);
            }
            catch (Exception eX)
            {
                // The log line includes the serialized arguments. The rethrown exception keeps the
                // original as its inner exception, so callers see the database error text and
                // stack.
                logger.fatal("Exception in  SupplementDaoSql.getRegDetailsViaTMPissueDate() -Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "] " + "Exception @ "+ eX);
                throw new Exception("Exception @ SupplementDaoSql.getRegDetailsViaTMPissueDate() @ " + eX.Message, eX);
            }
            finally
            {
                // The connection is closed before the command is disposed. The adapter itself is
                // not disposed.
                if (conn != null) conn.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting in SupplementDaoSql.getRegDetailsViaTMPissueDate()");
            return dsResult;
        }

        /// <summary> Searchs the supplement for wip web p.
        /// </summary>
        public DataSet searchSupplementForWIPWEBP(int can, short fleet, short fleetExpCcYy, short fltExpMm, short supNbr)
        {
            // An empty DataSet is returned when nothing matches.
            DataSet dsResult = new DataSet();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter da = null;

            logger.debug("Entering  in SupplementDaoSql.searchSupplementForWIPWEBP()");

            // The argument map exists only for the failure log.
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("can", can);
            paramMap.Add("fleet", fleet);
            paramMap.Add("fleetExpCcYy", fleetExpCcYy);
            paramMap.Add("fltExpMm", fltExpMm);
            paramMap.Add("supNbr", supNbr);


            try
            {
                da = _daoImpl.CreateIDbDataAdapter();

                // The base query is the same one the tear-report method uses. Only the filters and
                // ordering added here differ.
                string sql = SQL_FETCH_REG_DETAILS_TEAR;
                int intParam = 0;

                // -1 is the "no filter" sentinel for each key part. Any value from 0 upward,
                // including 0, adds an equality filter.
                if (can > -1)
                {
                    sql = sql + " AND A.ACCOUNT_NBR= @ACCOUNT_NBR";
                    intParam++;
                }
                if (fleet > -1)
                {
                    sql = sql + " AND  A.FL_NBR= @FL_NBR";
                    intParam++;
                }
                if (fleetExpCcYy > -1)
                {
                    sql = sql + " AND A.FL_EXP_CCYY= @FL_EXP_CCYY";
                    intParam++;
                }
                if (fltExpMm > -1)
                {
                    sql = sql + " AND A.FL_EXP_MM= @FL_EXP_MM";
                    intParam++;
                }
                 // With can=100, supNbr=2 and the other three at -1, intParam ends at 2 and only
                 // the ACCOUNT_NBR and SUP_NBR filters are added.
                 if (supNbr > -1)
                {
                    sql = sql + " AND A.SUP_NBR= @SUP_NBR";
                    intParam++;
                }
                 // The newest fleet expiration year comes first within each account.
                 sql = sql + " ORDER BY ACCOUNT_NBR, FL_EXP_CCYY DESC, FL_NBR, SUP_NBR";

                conn = _daoImpl.getDatabaseConnection(); // ensure that we proprely release the connection in the end
                cmd = _daoImpl.CreateIDbCommand(conn, sql);
                // The array size comes from intParam, so every slot is filled by the mirrored
                // checks that follow.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, intParam);
                int paramIndex = 0;
                // The conditions are in the same order as the SQL builder above, so each
                // paramIndex slot matches its placeholder.
                if (can > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "ACCOUNT_NBR", can);
                }
                if (fleet > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "FL_NBR", fleet);
                }
                if (fleetExpCcYy > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "FL_EXP_CCYY", fleetExpCcYy);
                }
                if (fltExpMm > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "FL_EXP_MM", fltExpMm);
                }
                if (supNbr > -1)
                {
                    _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "SUP_NBR", supNbr);
                }
                _daoImpl.AddRange(cmd, prm);
                da.SelectCommand = cmd;
                // Rows fill the DataSet through the adapter using the command built above.
                da.Fill(dsResult);

            }
            catch (Exception eX)
            {
                // The argument values are logged before the exception is wrapped and rethrown.
                logger.fatal("Exception in  SupplementDaoSql.searchSupplementForWIPWEBP() -Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "] " + "Exception @ " + eX);
                throw new Exception("Exception @ SupplementDaoSql.searchSupplementForWIPWEBP() @ " + eX.Message, eX);
            }
            finally
            {
                // The connection is closed whether the query succeeded or failed.
                if (conn != null) conn.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting in SupplementDaoSql.searchSupplementForWIPWEBP()");
            return dsResult;
        }

        /// <summary> Gets the detail for suspension report.
        /// </summary>
        public List<RegistrantDto> getdetailforsuspensionreport(int accNo, short flNbr, short flExpCCYY, short FlExpMM, short supNo, string Vin)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getdetailforsuspensionreport()");
            // The list is returned empty when the reader yields no rows.
            List<RegistrantDto> dtoList = new List<RegistrantDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                // Unlike the filter-building methods, this one runs a fixed statement, so no SQL
                // text is assembled.
                conn = _daoImpl.getDatabaseConnection(); // ensure that we proprely release the connection in the end
                cmd = _daoImpl.CreateIDbCommand(conn, GET_DETAIL_FOR_SUSPENSION_REPORT);

                // All six key parts are always bound. There is no -1 sentinel here, so every
                // argument takes part in the match.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int paramIndex = 0;
                _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "ACCOUNT_NBR", accNo);
                    
                _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "FL_NBR", flNbr);

                _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "FL_EXP_CCYY", flExpCCYY);

                _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "FL_EXP_MM", FlExpMM);

                _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "SUP_NBR", supNo);

                // Vin is bound as given, with no emptiness check.
                _daoImpl.PopulateIDbDataParameter(prm[paramIndex++], "VIN_ID", Vin);

                _daoImpl.AddRange(cmd, prm);
                // A data reader is used instead of an adapter, so the rows are mapped one at a
                // time.
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Every row becomes a RegistrantDto through rsToDto, in the order the
                    // statement returns them.
                    dtoList.Add(rsToDto(rs));
                }
            }
            catch (Exception eX)
            {
                // No argument map is kept in this method, so the failure log carries only the
                // exception.
                logger.fatal("Exception in RegistrantDaoSql.getdetailforsuspensionreport():" + eX);
                throw new Exception("Exception in RegistrantDaoSql.getdetailforsuspensionreport():" + eX.Message, eX);
            }
            finally
            {
                // The command is disposed first, then the reader is closed, then the connection.
                if (cmd != null) cmd.Dispose();
                if (rs != null) rs.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting RegistrantDaoSql.getdetailforsuspensionreport()");
            return dtoList;
        }

        /// <summary> Gets the reg details by vin.
        /// </summary>
        public RegistrantDto getAllRegDetailsByVin(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo, string vinId)
        {
            logger.debug("Entering RegistrantDaoSql.getAllRegDetailsByVin()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // The DTO stays null unless a row is read, so callers get null when nothing matches.
            RegistrantDto dto = null;

            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("accountNo", accountNo);
            paramMap.Add("fleetNo", fleetNo);
            paramMap.Add("fleetExpYear", fleetExpYear);
            paramMap.Add("fleetExpMm", fleetExpMm);
            paramMap.Add("suppNo", suppNo);
            paramMap.Add("vinId", vinId);


            try
            {
                conn = _daoImpl.getDatabaseConnection(); // ensure that we proprely release the connection in the end
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_FETCH_ALL_REG_DETAILS_BY_VIN);

                // Six parameters are bound in a fixed order, and the names must match the
                // placeholders in SQL_FETCH_ALL_REG_DETAILS_BY_VIN.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(prm[0], "ACCOUNT_NBR", accountNo);

                _daoImpl.PopulateIDbDataParameter(prm[1], "FL_NBR", fleetNo);

                _daoImpl.PopulateIDbDataParameter(prm[2], "FL_EXP_CCYY", fleetExpYear);

                _daoImpl.PopulateIDbDataParameter(prm[3], "FL_EXP_MM", fleetExpMm);

                _daoImpl.PopulateIDbDataParameter(prm[4], "SUP_NBR", suppNo);

                _daoImpl.PopulateIDbDataParameter(prm[5], "VIN_ID", vinId);

                _daoImpl.AddRange(cmd, prm);
                rs = cmd.ExecuteReader();
                // Only the first row is read. Any further rows are ignored.
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }
            catch (Exception eX)
            {
                // The six arguments are serialized into the log before the exception is wrapped.
                logger.fatal("Exception in  RegistrantDaoSql.getAllRegDetailsByVin() -Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "] " + "Exception @ " + eX);
                throw new Exception("Exception @ RegistrantDaoSql.getAllRegDetailsByVin() @ " + eX.Message, eX);
            }
            finally
            {
                // The connection is closed before the reader, and the command is disposed last.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.getAllRegDetailsByVin()");
            return dto;
        }

        /// <summary> Check if atleast one vehicle has been assigned cabcard for the Trans.
        /// </summary>
        public bool checkIfAtleastOneVehicleHasBeenAssignedCabcard(int accountNo,
                                                                    short fleetNo,
                                                                    short fleetExpYear,
                                                                    short fleetExpMm,
                                                                    short suppNo)
        {
            logger.debug("Entering RegistrantDaoSql.checkIfAtleastOneVehicleHasBeenAssignedCabcard()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            // Stays false unless the query returns at least one row.
            bool noVehAssignedCabCard = false;

            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("accountNo", accountNo);
            paramMap.Add("fleetNo", fleetNo);
            paramMap.Add("fleetExpYear", fleetExpYear);
            paramMap.Add("fleetExpMm", fleetExpMm);
            paramMap.Add("suppNo", suppNo);


            try
            {
                conn = _daoImpl.getDatabaseConnection(); // ensure that we proprely release the connection in the end
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_CHECK_IF_ATLEAST_ONE_VEHICLE_HAS_BEEN_ASSIGNED_CABCARD);

                // Five parameters identify the supplement. No VIN is involved, so the check covers
                // all of its vehicles.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter(prm[0], "ACCOUNT_NBR", accountNo);

                _daoImpl.PopulateIDbDataParameter(prm[1], "FL_NBR", fleetNo);

                _daoImpl.PopulateIDbDataParameter(prm[2], "FL_EXP_CCYY", fleetExpYear);

                _daoImpl.PopulateIDbDataParameter(prm[3], "FL_EXP_MM", fleetExpMm);

                _daoImpl.PopulateIDbDataParameter(prm[4], "SUP_NBR", suppNo);

                _daoImpl.AddRange(cmd, prm);
                rs = cmd.ExecuteReader();
                // Only the existence of a row matters. Its column values are never read.
                if (rs.Read())
                {
                    noVehAssignedCabCard = true;
                }
            }
            catch (Exception eX)
            {
                // The supplement key is logged with the failure before it is rethrown.
                logger.fatal("Exception in  RegistrantDaoSql.checkIfAtleastOneVehicleHasBeenAssignedCabcard() -Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "] " + "Exception @ " + eX);
                throw new Exception("Exception @ RegistrantDaoSql.checkIfAtleastOneVehicleHasBeenAssignedCabcard() @ " + eX.Message, eX);
            }
            finally
            {
                // The connection is closed whether or not a row was found.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.checkIfAtleastOneVehicleHasBeenAssignedCabcard()");
            return noVehAssignedCabCard;
        }

        /// <summary> Gets the all vins for t a cancel.
        /// </summary>
        public List<string> getAllVinsForTACancel(int accNo, 
                                                short flNo, 
                                                short flExpMM, 
                                                short flExpYr, short supNo)
        {
            // The list starts empty and is returned empty when no row matches.
            List<string> vinList = new List<string>();

            logger.debug("Entering RegistrantDaoSql.getAllVinsForTACancel()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            // The log keys reuse the same names as the other methods, even though the parameter
            // names differ here.
            paramMap.Add("accountNo", accNo);
            paramMap.Add("fleetNo", flNo);
            paramMap.Add("fleetExpYear", flExpYr);
            paramMap.Add("fleetExpMm", flExpMM);
            paramMap.Add("suppNo", supNo);


            try
            {
                conn = _daoImpl.getDatabaseConnection(); // esure that we proprely release the connection in the end
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_TA_EXIST_FOR_VEHICLE_FOR_CANCEL_BILLING);

                // The signature takes the month before the year, but binding is by name.
                // FL_EXP_CCYY receives flExpYr and FL_EXP_MM receives flExpMM, whatever their
                // positions.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, 5);
                _daoImpl.PopulateIDbDataParameter(prm[0], "ACCOUNT_NBR", accNo);

                _daoImpl.PopulateIDbDataParameter(prm[1], "FL_NBR", flNo);

                _daoImpl.PopulateIDbDataParameter(prm[2], "FL_EXP_CCYY", flExpYr);

                _daoImpl.PopulateIDbDataParameter(prm[3], "FL_EXP_MM", flExpMM);

                _daoImpl.PopulateIDbDataParameter(prm[4], "SUP_NBR", supNo);

                _daoImpl.AddRange(cmd, prm);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    // Only the VIN_ID column is read from each row. Duplicate VINs in the result
                    // are kept as they are.
                    vinList.Add(_daoImpl.getStringValue(rs, "VIN_ID"));
                }
            }
            catch (Exception eX)
            {
                logger.fatal("Exception in  RegistrantDaoSql.getAllVinsForTACancel() -Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "] " + "Exception @ " + eX);
                throw new Exception("Exception @ RegistrantDaoSql.getAllVinsForTACancel() @ " + eX.Message, eX);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.getAllVinsForTACancel()");
            return vinList;
        }

        /// <summary> Gets the previous registrant dto.
        /// </summary>
        public RegistrantDto getPreviousRegistrantDto(int accountNbr, short fleetNumber, short flExpCcYy, short flExpMm, short supNbr, string vinId)
        {
            // Starts as a default-constructed DTO. When no row is read, this empty object is
            // returned instead of null.
            RegistrantDto dto = new RegistrantDto(); ;
            logger.debug("Entering RegistrantDaoSql.getPreviousRegistrantDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("accountNo", accountNbr);
            paramMap.Add("fleetNo", fleetNumber);
            paramMap.Add("fleetExpYear", flExpCcYy);
            paramMap.Add("fleetExpMm", flExpMm);
            paramMap.Add("suppNo", supNbr);
            paramMap.Add("vinId", vinId);

            try
            {
                conn = _daoImpl.getDatabaseConnection(); // ensure that we proprely release the connection in the end
                // The six key parts, including the VIN, are bound below against SQL_PREVIOUS_REG.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_PREVIOUS_REG);

                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, 6);
                _daoImpl.PopulateIDbDataParameter(prm[0], "ACCOUNT_NBR", accountNbr);

                _daoImpl.PopulateIDbDataParameter(prm[1], "FL_NBR", fleetNumber);

                _daoImpl.PopulateIDbDataParameter(prm[2], "FL_EXP_CCYY", flExpCcYy);

                _daoImpl.PopulateIDbDataParameter(prm[3], "FL_EXP_MM", flExpMm);

                _daoImpl.PopulateIDbDataParameter(prm[4], "SUP_NBR", supNbr);

                _daoImpl.PopulateIDbDataParameter(prm[5], "VIN_ID", vinId);

                _daoImpl.AddRange(cmd, prm);
                rs = cmd.ExecuteReader();
                // Only the first row is mapped. When several match, the statement's own ordering
                // decides which one is used.
                if (rs.Read())
                {
                    dto = rsToDto(rs);
                }
            }
            catch (Exception eX)
            {
                // The full key is logged before the exception is wrapped.
                logger.fatal("Exception in  RegistrantDaoSql.getPreviousRegistrantDto() -Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "] " + "Exception @ " + eX);
                throw new Exception("Exception @ RegistrantDaoSql.getPreviousRegistrantDto() @ " + eX.Message, eX);
            }
            finally
            {
                // The connection is closed whether or not a row was found.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.getPreviousRegistrantDto()");
            return dto;
        }

        /// <summary> Gets the tear expired registrant dto.
        /// </summary>
        public RegistrantDto[] getTearExpiredRegistrantDto(System.DateTime runDateFrom,
                                                            DateTime runDateTo, 
                                                            DateTime dateBefore, 
                                                            string fleetType)
        {
            // Rows are collected into a list and turned into an array at the end, so an empty
            // result gives a zero-length array.
            List<RegistrantDto> dtoList = new List<RegistrantDto>();
            logger.debug("Entering RegistrantDaoSql.getTearExpiredRegistrantDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("runDateFrom", runDateFrom);
            paramMap.Add("runDateTo", runDateTo);
            paramMap.Add("dateBefore", dateBefore);
            paramMap.Add("fleetType", fleetType);

            try
            {
                conn = _daoImpl.getDatabaseConnection(); // ensure that we proprely release the connection in the end
                // The statement text comes from the SQL constant and is used unchanged; no filters
                // are appended.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL);

                // All four parameters are always bound. The three dates are passed unchanged, with
                // no MinValue check and no day adjustment.
                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, 4);
                _daoImpl.PopulateIDbDataParameter(prm[0], "FROMDATE", runDateFrom);

                _daoImpl.PopulateIDbDataParameter(prm[1], "TODATE", runDateTo);

                _daoImpl.PopulateIDbDataParameter(prm[2], "ENDDATE", dateBefore);

                _daoImpl.PopulateIDbDataParameter(prm[3], "FLTTYPE", fleetType);

                _daoImpl.AddRange(cmd, prm);
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // rsToDto fills the common fields. VIN and VehicleID are then set from the
                    // VIN_ID and VEH_ID columns, overwriting whatever rsToDto placed there.
                    RegistrantDto dto = rsToDto(rs);
                    dto.VIN = _daoImpl.getStringValue(rs, "VIN_ID");
                    dto.VehicleID = _daoImpl.getIntValue(rs, "VEH_ID");
                    dtoList.Add(dto);
                }
            }
            catch (Exception eX)
            {
                logger.fatal("Exception in  RegistrantDaoSql.getTearExpiredRegistrantDto() -Data[" + SerializationUtil.GiveStringOfParas(paramMap) + "] " + "Exception @ " + eX);
                throw new Exception("Exception @ RegistrantDaoSql.getTearExpiredRegistrantDto() @ " + eX.Message, eX);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.getTearExpiredRegistrantDto()");
            // An array copy of the list is returned.
            return dtoList.ToArray();
        }

        /// <summary> Gets the vehicle count which are suspended.
        /// </summary>
        public int getVehicleCountWhichAreSuspended(int accountNo, 
                                                    int fromFleet,
                                                    int toFleet,
                                                    short fltNbr,
                                                    short fltExpCCYY,
                                                    short fltExpMM)
        {
            logger.debug("Entering RegistrantDaoSql.getVehicleCountWhichAreSuspended()");
            IDbConnection conn = null;
            IDbCommand cmd = null;

            // These keys contain spaces and are used only for the failure log.
            Dictionary<string, object> paramMap = new Dictionary<string, object>();
            paramMap.Add("AccountNo", accountNo);
            paramMap.Add("From Fleet", fromFleet);
            paramMap.Add("To Fleet", toFleet);
            paramMap.Add("Fleet Number", fltNbr);
            paramMap.Add("Fleet Exp Year", fltExpCCYY);
            paramMap.Add("Fleet Exp Month", fltExpMM);

            // Stays 0 if an exception is thrown, though in that case the method rethrows instead
            // of returning.
            int vehCount = 0;

            try
            {
                // The base text contains a {0} placeholder that String.Format fills with one of
                // two clauses. Any other literal braces in that text would have to be doubled.
                string sql = GET_VEHICLE_COUNT_WHICH_ARE_SUSPENDED;

                // Three parameters are always bound: the account and the two year-range bounds.
                int paramCount = 3;
                // A positive fltNbr selects a single fleet by number and expiration year and
                // month, adding three parameters. For example, fltNbr=5 gives six parameters,
                // while fltNbr=0 uses the year range from fromFleet to toFleet.
                if (fltNbr > 0)
                {
                    sql = String.Format(sql, "AND FL.FL_NBR = @FL_NBR AND FL.FL_EXP_CCYY = @FL_EXP_CCYY AND FL.FL_EXP_MM = @FL_EXP_MM");
                    paramCount += 3;
                }
                else
                {
                    // BETWEEN includes both bounds, so fromFleet=toFleet restricts the count to
                    // that single expiration year.
                    sql = String.Format(sql, "AND VEH.FL_EXP_CCYY BETWEEN @FL_EXP_CCYY_FROM AND @FL_EXP_CCYY_TO");
                }

                conn = _daoImpl.getDatabaseConnection(); // ensure that we proprely release the connection in the end
                cmd = _daoImpl.CreateIDbCommand(conn, sql);

                IDbDataParameter[] prm = _daoImpl.CreateIDbDataParameter(cmd, paramCount);
                _daoImpl.PopulateIDbDataParameter(prm[0], "ACCOUNT_NBR", accountNo);

                // fromFleet and toFleet are bound as the expiration-year range bounds in both
                // branches, even when the single-fleet clause is chosen.
                _daoImpl.PopulateIDbDataParameter(prm[1], "FL_EXP_CCYY_FROM", fromFleet);

                _daoImpl.PopulateIDbDataParameter(prm[2], "FL_EXP_CCYY_TO", toFleet);

                // paramCount above 3 happens only in the fltNbr > 0 branch, so slots 3 to 5 exist
                // exactly when this block runs.
                if (paramCount > 3)
                {
                    _daoImpl.PopulateIDbDataParameter(prm[3], "FL_NBR", fltNbr);
                    
                    _daoImpl.PopulateIDbDataParameter(prm[4], "FL_EXP_CCYY", fltExpCCYY);
                    
                    _daoImpl.PopulateIDbDataParameter(prm[5], "FL_EXP_MM", fltExpMM);
                }

                _daoImpl.AddRange(cmd, prm);
                // ExecuteScalar returns the first column of the first row. The cast throws if that
                // value is not a boxed int, and the catch below logs and rewraps it.
                vehCount = (int)cmd.ExecuteScalar();

            }
            catch (Exception eX)
            {
                // The arguments are serialized through Constants.AppUtil.GiveStringOfParas here,
                // not SerializationUtil as in the other methods.
                logger.fatal("Exception in  RegistrantDaoSql.getVehicleCountWhichAreSuspended() -Data[" + Constants.AppUtil.GiveStringOfParas(paramMap) + "] " + "Exception @ " + eX);
                throw new Exception("Exception @ RegistrantDaoSql.getVehicleCountWhichAreSuspended() @ " + eX.Message, eX);
            }
            finally
            {
                // No reader is opened here, so only the connection and the command need releasing.
                if (conn != null) conn.Close();
                if (cmd != null) cmd.Dispose();
            }
            logger.debug("Exiting RegistrantDaoSql.getVehicleCountWhichAreSuspended()");
            return vehCount;
        }
    }
}
