/*
 * Runs parameterized queries against the vehicle-supplement tables and turns the results into
 * DTOs, single values or report DataSets. Each method follows the same sequence: build or pick the
 * SQL text, get a connection from _daoImpl, create the command, create an array of exactly as many
 * parameters as the text uses, fill them by name, attach them with AddRange, then execute. Rows
 * become DTOs through rsToDto, and the SQL texts come from static fields in the other part of the
 * class. Every failure is logged with logger.fatal and rethrown wrapped in a new Exception, and
 * the finally blocks release whatever was created, on success and failure alike.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.DaoMethodSearch;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Builds a search over vehicle-supplement rows from whichever criteria are set. Each
        /// numeric key uses -1 to mean not set, and only set keys add an equality clause and a
        /// parameter. Years and Supplements can narrow each vehicle to its highest or lowest fleet
        /// year or supplement number through correlated subqueries. Type, status and service-type
        /// lists become clauses built by addQueryArray, and OrderBy is appended as given when it is
        /// not null. Returns an empty list when nothing matches.
        /// </summary>
        public List<VehicleSupplementDto> searchVehSuppDtos(VehSuppDaoSearch vehSuppDaoSearch)
        {
            logger.debug("Entering VehicleSupplementDaoSql.searchVehSuppDtos()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<VehicleSupplementDto> vehSuppDtoList = new List<VehicleSupplementDto>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            // Counts the placeholders appended below. The parameter array is sized from it, so it
            // must equal the number of PopulateIDbDataParameter calls in the second pass.
            int paraCnt = 0;

            try
            {
                StringBuilder paraQuery = new StringBuilder();
                // SEARCH_VEH_SUPP_DTOS ends inside its WHERE clause, so every criterion here is
                // appended with a leading AND.
                paraQuery.Append(SEARCH_VEH_SUPP_DTOS);

                // Example: AccountNbr 1234 and VehId 5 with every other key at -1 gives paraCnt 2
                // and two clauses, ACCOUNT_NBR first and VEH_ID second.
                if (vehSuppDaoSearch.AccountNbr != -1)
                {
                    paraQuery.Append(" AND VS.ACCOUNT_NBR= @ACCOUNT_NBR");
                    paraCnt++;
                }

                if (vehSuppDaoSearch.FltNbr != -1)
                {
                    paraQuery.Append(" AND VS.FL_NBR= @FL_NBR");
                    paraCnt++;
                }

                if (vehSuppDaoSearch.FltExpYear != -1)
                {
                    paraQuery.Append(" AND VS.FL_EXP_CCYY= @FL_EXP_CCYY");
                    paraCnt++;
                }

                if (vehSuppDaoSearch.FltExpMonth != -1)
                {
                    paraQuery.Append(" AND VS.FL_EXP_MM= @FL_EXP_MM");
                    paraCnt++;
                }

                if (vehSuppDaoSearch.SupNbr != -1)
                {
                    paraQuery.Append(" AND VS.SUP_NBR= @SUP_NBR");
                    paraCnt++;
                }

                if (vehSuppDaoSearch.VehId != -1)
                {
                    paraQuery.Append(" AND VS.VEH_ID= @VEH_ID");
                    paraCnt++;
                }

                // The three list filters are built once and then reused, inside the Max/Min
                // subqueries below and again on the outer query. The third argument is true for
                // all three.
                string suppTypesPrefixed = _daoImpl.addQueryArray(" AND SUP_TYPE_IND", vehSuppDaoSearch.SuppTypes, true);
                string suppStatusesPrefixed = _daoImpl.addQueryArray(" AND SUP_STAT_IND", vehSuppDaoSearch.SuppStatuses, true);
                string serviceTypesPrefixed = _daoImpl.addQueryArray(" AND SRVC_TYPE_IND", vehSuppDaoSearch.ServiceTypes, true);

                // Only Max and Min add a clause. All leaves the fleet year open.
                if (vehSuppDaoSearch.Years == VehSuppDaoSearch.YearsEnum.All)
                {

                }
                else if (
                    vehSuppDaoSearch.Years == VehSuppDaoSearch.YearsEnum.Max
                    || vehSuppDaoSearch.Years == VehSuppDaoSearch.YearsEnum.Min
                    )
                {
                    StringBuilder tempPara = new StringBuilder();

                    // The template takes the aggregate name as {0} and the service-type filter as
                    // {1}, so the kept year is the highest or lowest FL_EXP_CCYY among that
                    // vehicle's rows that pass the same service-type filter. It correlates on
                    // account, fleet and vehicle, so each vehicle gets its own year. Example: rows
                    // in years 2022, 2023 and 2024 with Max keep only the 2024 rows.
                    tempPara.Append(" AND VS.FL_EXP_CCYY = (SELECT {0}(FL_EXP_CCYY) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS2\r\n" +
                                            "                            WHERE VS2.ACCOUNT_NBR=VS1.ACCOUNT_NBR\r\n" +
                                            "                                AND VS2.FL_NBR=VS1.FL_NBR\r\n" +
                                            "                                AND VS2.VEH_ID=VS1.VEH_ID\r\n" +
                                            "                                {1})");

                    // Min and Max differ only in the aggregate name passed as {0}.
                    if (vehSuppDaoSearch.Years == VehSuppDaoSearch.YearsEnum.Max)
                    {
                        paraQuery.Append(string.Format(tempPara.ToString(),
                            "MAX",
                            serviceTypesPrefixed));
                    }
                    else if (vehSuppDaoSearch.Years == VehSuppDaoSearch.YearsEnum.Min)
                    {
                        paraQuery.Append(string.Format(tempPara.ToString(),
                            "MIN",
                            serviceTypesPrefixed));
                    }
                }

                if (vehSuppDaoSearch.Supplements == VehSuppDaoSearch.SupplementsEnum.All)
                {

                }
                else if (
                    vehSuppDaoSearch.Supplements == VehSuppDaoSearch.SupplementsEnum.Max
                    || vehSuppDaoSearch.Supplements == VehSuppDaoSearch.SupplementsEnum.Min
                    )
                {
                    StringBuilder tempPara = new StringBuilder();

                    // This subquery joins MCS_IR_SUP so that the type and status filters can
                    // apply. It correlates on the full fleet key plus the vehicle, so the MAX or
                    // MIN SUP_NBR is taken per vehicle within one fleet period.
                    tempPara.Append(" AND VS.SUP_NBR = (SELECT {0}(SUP_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS2," + SCHEMA_TRANS + ".MCS_IR_SUP S2\r\n" +
                                            "                            WHERE VS2.ACCOUNT_NBR=S2.ACCOUNT_NBR\r\n" +
                                            "                                AND VS2.FL_NBR=S2.FL_NBR\r\n" +
                                            "                                AND VS2.FL_EXP_CCYY=S2.FL_EXP_CCYY\r\n" +
                                            "                                AND VS2.FL_EXP_MM=S2.FL_EXP_MM\r\n" +
                                            "                                AND VS2.SUP_NBR=S2.SUP_NBR\r\n" +
                                            "                                AND VS2.ACCOUNT_NBR=VS1.ACCOUNT_NBR\r\n" +
                                            "                                AND VS2.FL_NBR=VS1.FL_NBR\r\n" +
                                            "                                AND VS2.FL_EXP_CCYY=VS1.FL_EXP_CCYY\r\n" +
                                            "                                AND VS2.FL_EXP_MM=VS1.FL_EXP_MM\r\n" +
                                            "                                AND VS2.VEH_ID=VS1.VEH_ID\r\n" +
                                            "                                {1})");

                    if (vehSuppDaoSearch.Supplements == VehSuppDaoSearch.SupplementsEnum.Max)
                    {
                        // All three list filters go into {1}, so a supplement that they would
                        // exclude can never be the one chosen.
                        paraQuery.Append(string.Format(tempPara.ToString(),
                            "MAX",
                            suppTypesPrefixed + suppStatusesPrefixed + serviceTypesPrefixed));
                    }
                    else if (vehSuppDaoSearch.Supplements == VehSuppDaoSearch.SupplementsEnum.Min)
                    {
                        paraQuery.Append(string.Format(tempPara.ToString(),
                            "MIN",
                            suppTypesPrefixed + suppStatusesPrefixed + serviceTypesPrefixed));
                    }
                }

                // The same three filters are applied to the outer rows after any Max/Min clause,
                // so returned rows satisfy them too.
                paraQuery.Append(suppTypesPrefixed);
                paraQuery.Append(suppStatusesPrefixed);
                paraQuery.Append(serviceTypesPrefixed);

                // ORDER BY is appended last because no further WHERE conditions may follow it.
                if (vehSuppDaoSearch.OrderBy != null)
                {
                    paraQuery.Append(" ORDER BY " + vehSuppDaoSearch.OrderBy);
                }

                // The connection is requested only after the text is complete. A failure before
                // this point leaves conn null, and the finally block skips it.
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, paraQuery.ToString());

                // Values are filled in the same order and under the same conditions as the clauses
                // above, so paras[para++] puts each value in its slot. Changing one pass without
                // the other leaves slots unfilled or runs past the array.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, paraCnt);
                int para = 0;

                if (vehSuppDaoSearch.AccountNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[para++], "ACCOUNT_NBR", vehSuppDaoSearch.AccountNbr);
                }

                if (vehSuppDaoSearch.FltNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[para++], "FL_NBR", vehSuppDaoSearch.FltNbr);
                }

                if (vehSuppDaoSearch.FltExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[para++], "FL_EXP_CCYY", vehSuppDaoSearch.FltExpYear);
                }

                if (vehSuppDaoSearch.FltExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[para++], "FL_EXP_MM", vehSuppDaoSearch.FltExpMonth);
                }

                if (vehSuppDaoSearch.SupNbr != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[para++], "SUP_NBR", vehSuppDaoSearch.SupNbr);
                }

                if (vehSuppDaoSearch.VehId != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[para++], "VEH_ID", vehSuppDaoSearch.VehId);
                }

                _daoImpl.AddRange(cmd, paras);
                // The reader is read to the end, and each row becomes one DTO through rsToDto.
                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    vehSuppDtoList.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.searchVehSuppDtos()-Data[" + SerializationUtil.GiveStringOfParas(data) + "]@" + e.Message, e);
                // The original exception is kept as the inner exception, and its message is
                // repeated after the method name.
                throw new Exception("Exception in VehicleSupplementDaoSql.searchVehSuppDtos()@" + e.Message, e);
            }
            finally
            {
                // Each resource is released only if it was created before any exception.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.searchVehSuppDtos()");
            return vehSuppDtoList;
        }
        /// <summary>
        /// Finds the row of the supplement in which the vehicle was added. The query takes the
        /// latest fleet year in which the vehicle has an add-type row (AAC, AFL, AVE, RWC, RNC,
        /// AXT, AFT, VCT, or CVF on an RWC supplement), then the lowest supplement number in that
        /// year that has such a row. Returns null when no row matches.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSuppDtoInWhichVehIsAdded(int accountNo, short fltNo, int vehId)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            VehicleSupplementDto vehSuppDto = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            // The key values are gathered only for the failure log message.
            data.Add("accountNo", accountNo);
            data.Add("fltNo", fltNo);
            data.Add("vehId", vehId);
             
            try
            {
                // Both subqueries correlate on the outer row VS, and the SUP_NBR subquery also
                // fixes FL_EXP_CCYY, so the lowest supplement is looked for only inside the chosen
                // year. Example: add-type rows in 2023 (supplements 0 and 4) and 2024 (supplements
                // 2 and 6) give year 2024 and supplement 2.
                string paraStr = "SELECT * \r\n" +
                                 "                 FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS\r\n" +
                                 "                 WHERE ACCOUNT_NBR = @ACCOUNT_NBR \r\n" +
                                 "                 AND FL_NBR = @FL_NBR\r\n" +
                                 "                 AND VEH_ID = @VEH_ID_IN\r\n" +
                                 "\r\n" +
                                 "                 AND FL_EXP_CCYY = (SELECT MAX(A.FL_EXP_CCYY) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_SUP B WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR \r\n" +
                                 "                 AND A.FL_NBR = B.FL_NBR AND A.FL_EXP_CCYY = B.FL_EXP_CCYY AND A.FL_EXP_MM=B.FL_EXP_MM AND A.SUP_NBR = B.SUP_NBR \r\n" +
                                 "                 AND A.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n" +
                                 "                 AND A.FL_NBR = VS.FL_NBR AND A.VEH_ID =VS.VEH_ID\r\n" +
                                 "                 AND (A.SRVC_TYPE_IND IN ('AAC','AFL','AVE','RWC','RNC','AXT','AFT','VCT') OR (A.SRVC_TYPE_IND IN ('CVF') AND B.SUP_TYPE_IND IN ('RWC'))))\r\n" +
                                 "\r\n" +
                                 "                 AND SUP_NBR = (SELECT MIN(A.SUP_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_SUP B WHERE A.ACCOUNT_NBR = B.ACCOUNT_NBR \r\n" +
                                 "                 AND A.FL_NBR = B.FL_NBR AND A.FL_EXP_CCYY = B.FL_EXP_CCYY AND A.FL_EXP_MM=B.FL_EXP_MM AND A.SUP_NBR = B.SUP_NBR \r\n" +
                                 "                 AND A.ACCOUNT_NBR = VS.ACCOUNT_NBR\r\n" +
                                 "                 AND A.FL_NBR = VS.FL_NBR AND A.FL_EXP_CCYY = VS.FL_EXP_CCYY\r\n" +
                                 "                 AND A.VEH_ID =VS.VEH_ID\r\n" +
                                 "                 AND (A.SRVC_TYPE_IND IN ('AAC','AFL','AVE','RWC','RNC','AXT','AFT','VCT') OR (A.SRVC_TYPE_IND IN ('CVF') AND B.SUP_TYPE_IND IN ('RWC'))))";

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, paraStr);

                // Exactly three parameters, one per placeholder. The subqueries need none of their
                // own because they correlate on the outer row.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 3);
                _daoImpl.PopulateIDbDataParameter(paras[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(paras[1], "FL_NBR", fltNo);
                // The text names this placeholder VEH_ID_IN, so the parameter name follows the
                // placeholder, not the column.
                _daoImpl.PopulateIDbDataParameter(paras[2], "VEH_ID_IN", vehId);

                _daoImpl.AddRange(cmd, paras);
                rs = cmd.ExecuteReader();

                // Only the first row is read. Further rows with the same year and supplement, such
                // as another expiry month, are ignored.
                if (rs.Read())
                {
                    vehSuppDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded() - Data[" + SerializationUtil.GiveStringOfParas(data) + "]@" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded()@" + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("exiting VehicleSupplementDaoSql.fetchVehicleSuppDtoInWhichVehIsAdded()");
            return vehSuppDto;
        }

        /// <summary>
        /// Runs FETCH_VEHICLE_EXIST_IN_BOTH_SUPPLEMENT, which lists the VEH_IDs present in both
        /// supNbr1 and supNbr2 of one fleet period. Returns the first column of the first row as an
        /// int, which is one VEH_ID found in both supplements, or 0 when they share no vehicle.
        /// </summary>
        public int fetchVehicleExistInBothSupplement(int accountNbr, short fltNbr, short fltExpYear, short fltExpMonth, short supNbr1, short supNbr2)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleExistInBothSupplement()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader sqlRead = null;
            int vehCntInFirstSuppOnly = 0;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VEHICLE_EXIST_IN_BOTH_SUPPLEMENT);
                // Six parameters fill the six placeholders in order: account, fleet, year, month,
                // then the two supplement numbers.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int para = 0;

                _daoImpl.PopulateIDbDataParameter(paras[para++], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "fl_exp_mm", fltExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "sup_nbr1", supNbr1);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "sup_nbr2", supNbr2);

                _daoImpl.AddRange(cmd, paras);
                sqlRead = cmd.ExecuteReader();

                if (sqlRead.Read())
                {
                    // A DBNull value here makes Convert.ToInt32 throw, and the catch below wraps
                    // that exception.
                    vehCntInFirstSuppOnly = System.Convert.ToInt32(sqlRead[0]);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleExistInBothSupplement()@" + e.Message, e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleExistInBothSupplement()@" + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (sqlRead != null) sqlRead.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleExistInBothSupplement()");
            return vehCntInFirstSuppOnly;
        }

        /// <summary>
        /// Fetches the power-unit rows of one supplement and can add a carrier filter chosen by
        /// fieldName. CARRIER_TYPE, CARRIER_STATUS_CD and INTRASTATE each add a list clause built
        /// from a non-empty array. CREDENTIAL_ASSIGNMENT with an empty array adds a fixed clause.
        /// Any other combination leaves the base query unchanged. A null array fails at Length
        /// inside the try and is rethrown wrapped.
        /// </summary>
        public List<VehicleSupplementDto> fetchVehicleForCarrierTypeStatusIntraState(int accountNbr, short fltNbr,
                                                                                        short fltExpYear, short supNbr,
                                                                                        string[] carrierTypesStatusIntraStateFlag,
                                                                                        string fieldName)
        {
            logger.debug("Entering at VehicleSupplementDaoSql.fetchVehicleForCarrierTypeStatusIntraState()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader sqlRead = null;
            List<VehicleSupplementDto> vehSuppList = new List<VehicleSupplementDto>();
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fltNbr", fltNbr);
            data.Add("fltExpYear", fltExpYear);
            data.Add("supNbr", supNbr);

            try
            {
                // The base text keeps power units by the body styles in
                // Constants.PowerUnitFleetBodyTypes and leaves out DEV and AXF rows. It filters on
                // fleet year but not on expiry month.
                string query = FETCH_VEHICLE_FOR_CARRIER_TYPE_STATUS_INTRASTATE;

                // fieldName is compared without regard to case, through
                // StringUtil.equalsIgnoreCase.
                if (carrierTypesStatusIntraStateFlag.Length > 0
                   && StringUtil.equalsIgnoreCase(fieldName, "CARRIER_TYPE"))
                {
                    query = query + _daoImpl.addQueryArray(" and cen.CARRIER_TYPE", carrierTypesStatusIntraStateFlag, true);
                }
                else if (carrierTypesStatusIntraStateFlag.Length > 0
                         && StringUtil.equalsIgnoreCase(fieldName, "CARRIER_STATUS_CD"))
                {
                    // Unlike the other two branches, this one passes false as the last argument to
                    // addQueryArray.
                    query = query + _daoImpl.addQueryArray(" and cen.CARRIER_STATUS_CD", carrierTypesStatusIntraStateFlag, false);
                }
                else if (carrierTypesStatusIntraStateFlag.Length > 0
                         && StringUtil.equalsIgnoreCase(fieldName, "INTRASTATE"))
                {
                    query = query + _daoImpl.addQueryArray(" and cen.INTRASTATE", carrierTypesStatusIntraStateFlag, true);
                }
                else if (carrierTypesStatusIntraStateFlag.Length == 0 &&
                         StringUtil.equalsIgnoreCase(fieldName, "CREDENTIAL_ASSIGNMENT"))
                {
                    // The fixed clause keeps carriers whose type is R or S, whose status is
                    // anything but A, or whose intrastate flag is C.
                    query = query + " and ( cen.CARRIER_TYPE in ('R','S') or cen.CARRIER_STATUS_CD not in ('A') or cen.INTRASTATE in ('C') )";
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, query);

                // Four parameters match the four placeholders in the base text. None are added for
                // the appended clauses.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 4);
                _daoImpl.PopulateIDbDataParameter(paras[0], "account_nbr", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[1], "fl_nbr", fltNbr);
                _daoImpl.PopulateIDbDataParameter(paras[2], "fl_exp_ccyy", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[3], "sup_nbr", supNbr);

                _daoImpl.AddRange(cmd, paras);
                sqlRead = cmd.ExecuteReader();

                // Every matching row is mapped, so the list is empty when nothing matches.
                while (sqlRead.Read())
                {
                    vehSuppList.Add(rsToDto(sqlRead));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.fetchVehicleForCarrierTypeStatusIntraState() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] " + e);
                throw new Exception("Exception in VehicleSupplementDaoSql.fetchVehicleForCarrierTypeStatusIntraState()@ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (sqlRead != null) sqlRead.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleForCarrierTypeStatusIntraState()");
            return vehSuppList;
        }

        /// <summary>
        /// Deletes the MCS_IR_VEH_SUP_FEE rows for one vehicle, supplement and administrative fee
        /// type, keyed by the seven values in the DTO. The affected-row count is discarded, so
        /// deleting nothing is not treated as an error.
        /// </summary>
        public void deleteVehSuppFeeDto(VehicleSuppFeeDto vehSuppFeeDto)
        {
            logger.debug("Entering VehicleSupplementDaoSql.deleteVehSuppFeeDto()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            Dictionary<string, object> data = new Dictionary<string, object>();
            // A null DTO fails here, before the try block, so that exception is neither logged nor
            // wrapped.
            data.Add("AccountNbr", vehSuppFeeDto.AccountNbr);
            data.Add("FltNbr", vehSuppFeeDto.FltNbr);
            data.Add("ExpiryYear", vehSuppFeeDto.FltExpCcyy); ;
            data.Add("ExpiryMonth", vehSuppFeeDto.FltExpMm.ToString());
            data.Add("SupNbr", vehSuppFeeDto.SuppNbr);
            data.Add("VehId", vehSuppFeeDto.VehicleId);
            data.Add("AdminFeeType", vehSuppFeeDto.AdmFeeType);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_VEH_SUP_FEE_DETAILS);
                // Seven parameters, one for each key column in SQL_DEL_VEH_SUP_FEE_DETAILS.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 7);
                int para = 0;

                _daoImpl.PopulateIDbDataParameter(paras[para++], "ACCOUNT_NBR", vehSuppFeeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "FL_NBR", vehSuppFeeDto.FltNbr);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "FL_EXP_CCYY", vehSuppFeeDto.FltExpCcyy);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "FL_EXP_MM", vehSuppFeeDto.FltExpMm);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "SUP_NBR", vehSuppFeeDto.SuppNbr);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "VEH_ID", vehSuppFeeDto.VehicleId);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "ADM_FEE_TYPE", vehSuppFeeDto.AdmFeeType);

                _daoImpl.AddRange(cmd, paras);
                // The number of deleted rows is not checked.
                cmd.ExecuteNonQuery();
                
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.deleteVehSuppFeeDto() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e);
                throw new Exception("Exception @ VehicleSupplementDaoSql.deleteVehSuppFeeDto() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("exiting VehicleSupplementDaoSql.deleteVehSuppFeeDto()");
        }

        /// <summary>
        /// Returns a DataSet of vehicle-row counts grouped by supplement type, year, and month
        /// ('M') or week ('W'), for supplements paid at the given office within the date range.
        /// Each vehicle-supplement row counts once.
        /// </summary>
        public System.Data.DataSet getVehicleCountByMonth(DateTime fromDate, DateTime toDate, String reportType, String officeId)
        {
            logger.debug("Entering VehicleSupplementDao.getVehicleCountByMonth()");

            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter da = null;

            try
            {
                // The adapter is created first, so the finally block can dispose it even when a
                // later step fails.
                da = _daoImpl.CreateIDbDataAdapter();
                // The statements test PAYMENT_DT < @TO_DT, so pushing toDate forward one day makes
                // the whole last day count. Example: a toDate at midnight on day D becomes
                // midnight on day D+1, so a payment at 23:59 on day D is included.
                toDate = toDate.AddDays(1);

                // Only 'M' and 'W' choose a statement, and the string comparison is
                // case-sensitive.
                if (reportType == "M")
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_VEHICLE_COUNT_BY_MONTH);
                }
                else if (reportType == "W")
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_VEHICLE_COUNT_BY_WEEK);
                }

                // Three parameters cover FROM_DT, TO_DT and OFFICE_ID, which the monthly and
                // weekly statements share.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int para = 0;

                _daoImpl.PopulateIDbDataParameter(paras[para++], "FROM_DT", fromDate);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "TO_DT", toDate);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "OFFICE_ID", officeId);

                _daoImpl.AddRange(cmd, paras);
                da.SelectCommand = cmd;
                // Fill puts the grouped rows into a table in dataSet.
                da.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDao.getVehicleCountByMonth():" + e);
                throw new Exception("Exception in VehicleSupplementDao.getVehicleCountByMonth():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                // IDbDataAdapter does not extend IDisposable, so the adapter is disposed through
                // _daoImpl.
                if (da != null) _daoImpl.DisposeIDbDataAdapter(da);
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting VehicleSupplementDao.getVehicleCountByMonth()");
            return dataSet;
        }

        /// <summary>
        /// Same flow as getVehicleCountByMonth, but the statements read only MCS_IR_SUP, so each
        /// supplement paid at the office in the range counts once, grouped by type, year, and month
        /// or week.
        /// </summary>
        public System.Data.DataSet getSuppTypeCountByMonth(DateTime fromDate, DateTime toDate, String reportType, String officeId)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getSuppTypeCountByMonth()");

            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter da = null;

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                // Pushed forward one day for the same reason as in getVehicleCountByMonth, because
                // these statements also use PAYMENT_DT < @TO_DT.
                toDate = toDate.AddDays(1);

                if (reportType == "M")
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_SUPP_TYPE_COUNT_BY_MONTH);
                }
                else if (reportType == "W")
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_SUPP_TYPE_COUNT_BY_WEEK);
                }

                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 3);
                int para = 0;

                _daoImpl.PopulateIDbDataParameter(paras[para++], "FROM_DT", fromDate);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "TO_DT", toDate);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "OFFICE_ID", officeId);

                _daoImpl.AddRange(cmd, paras);
                da.SelectCommand = cmd;
                da.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDaoSql.getSuppTypeCountByMonth():" + e);
                throw new Exception("Exception in VehicleSupplementDaoSql.getSuppTypeCountByMonth():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (da != null) _daoImpl.DisposeIDbDataAdapter(da);
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.getSuppTypeCountByMonth()");
            return dataSet;
        }

        public System.Data.DataSet getTotalVehicleCount(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering VehicleSupplementDao.getTotalVehicleCount()");

            DataSet dataSet = new DataSet();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter da = null;

            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                // Same one-day extension as in the other counts, to include every payment on the
                // last day.
                toDate = toDate.AddDays(1);

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_VEHICLE_TOTAL_COUNT);

                // Only FROM_DT and TO_DT are bound. The office limit comes from the CD_LOCATION
                // join in the statement.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int para = 0;

                _daoImpl.PopulateIDbDataParameter(paras[para++], "FROM_DT", fromDate);
                _daoImpl.PopulateIDbDataParameter(paras[para++], "TO_DT", toDate);

                _daoImpl.AddRange(cmd, paras);
                da.SelectCommand = cmd;
                da.Fill(dataSet);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleSupplementDao.getTotalVehicleCount():" + e);
                throw new Exception("Exception in VehicleSupplementDao.getTotalVehicleCount():" + e.Message, e);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (da != null) _daoImpl.DisposeIDbDataAdapter(da);
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting VehicleSupplementDao.getTotalVehicleCount()");
            return dataSet;
        }
    }
}
