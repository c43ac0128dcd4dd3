/*
 * Reads vehicle supplement data through _daoImpl, which supplies connections, commands, parameters
 * and paging. Two methods map rows to VehicleSupplementDto through rsToDto, four return a single
 * count column, and searchVehicleSuppForCabCardFail returns one page of a filtered join as a
 * DataSet. Each method follows the same sequence: record its inputs in paraMap for the error log,
 * open a connection, build the command text, create as many parameters as it then fills in a fixed
 * order, add them to the command, read, and release the reader, command and connection in a
 * finally block. The two cab card methods add a WHERE condition only for inputs that are not -1 or
 * blank, and bind values in the same order they appended conditions. Any failure is logged as
 * fatal and rethrown as a System.Exception that wraps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.DataLayer;
namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {

        /// <summary>
        /// Returns every row of SQL_GET_VEH_SUP_FOR_SECONDHALF_PAYMENT for the fleet key and
        /// first-half supplement number, optionally narrowed by supplement status; when nothing
        /// matches the result is an empty array, not null.
        /// </summary>
        public VehicleSupplementDto[] fetchVehicleSuppDetailsForSecondHalf(int accountNo, short fleetNo, short fleetExpYr,
            short fleetExpMonth, short firstHalfSuppNo, String[] suppTypes)
        {

            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsForSecondHalf()");

            VehicleSupplementDto dto = null;
            ArrayList arrayList = new ArrayList();

            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;

            String queryString = SQL_GET_VEH_SUP_FOR_SECONDHALF_PAYMENT;

            // paraMap is only serialized into the fatal log entry when something fails; it takes
            // no part in building or running the query.
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("accountNo", accountNo);
            paraMap.Add("fleetNo", fleetNo);
            paraMap.Add("fleetExpYr", fleetExpYr);
            paraMap.Add("fleetExpMonth", fleetExpMonth);
            paraMap.Add("firstHalfSuppNo", firstHalfSuppNo);
            paraMap.Add("suppTypes", suppTypes);

            try
            {

                // suppTypes is not bound as a parameter; when non-empty, its values go into the
                // command text as a SUP_STAT_IND condition built by addQueryArray. An empty array
                // adds no status filter, and a null array throws here inside the try, so it
                // surfaces as the wrapped exception.
                if (suppTypes.Length > 0)
                {
                    queryString = queryString + " and " + _daoImpl.addQueryArray("SUP_STAT_IND", suppTypes, true);
                }

                // The closing parenthesis is appended after the optional status condition whether
                // or not that condition was added.
                queryString = queryString + " )";

                cn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(cn, queryString);

                // Five parameters cover the five scalar inputs; the count must equal the number of
                // PopulateIDbDataParameter calls below, which fill paras in sequence through the
                // running index i.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(paras[i++], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_CCYY_IN", fleetExpYr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_NBR_IN", firstHalfSuppNo);

             

                _daoImpl.AddRange(cmd, paras);

                dr = cmd.ExecuteReader();

                // Each row becomes one DTO via rsToDto, kept in the order the reader returns them.
                while (dr.Read())
                {
                    dto = rsToDto(dr);
                    arrayList.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsForSecondHalf() -Data[" + 
                    SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + e);
                throw new System.Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsForSecondHalf() @ " + e.Message, e);
            }
            finally
            {
                // Runs on success and on failure; each object is released only if it was created
                // before any exception occurred.
                if (cn != null)
                    cn.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            // TrimToSize drops spare capacity, and ToArray with the element type produces a typed
            // VehicleSupplementDto array, which is empty when no row matched.
            arrayList.TrimToSize();
            logger.debug("Exiting VehicleSupplementDaoSql.fetchVehicleSuppDetailsForSecondHalf()");
            return (VehicleSupplementDto[])arrayList.ToArray(typeof(VehicleSupplementDto));
        }

        /// <summary>
        /// Looks up one supplement row by fleet key, supplement number and VIN; returns null when
        /// no row matches, and only the first row when several do.
        /// </summary>
        public VehicleSupplementDto fetchVehicleSuppDetailsByVinInd(int accountNbr, short fleetNumber, short fleetExpYear,short fleetExpMonth, 
            short supNo, String vinId)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinInd()");
            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            VehicleSupplementDto dto = null;

            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("fleetNumber", fleetNumber);
            paraMap.Add("fleetExpYear", fleetExpYear);
            paraMap.Add("fleetExpMonth", fleetExpMonth);
            paraMap.Add("supNo", supNo);
            paraMap.Add("vinId", vinId);

            try
            {
                cn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(cn, SQL_FETCH_SUPPLEMENT_DETAILS_BY_VIN);

                // Six parameters for the six inputs, filled in the order account, fleet, expiry
                // year, expiry month, supplement, VIN.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(paras[i++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_NBR_IN", supNo);
                // The VIN is trimmed before binding, so surrounding spaces in the input do not
                // take part in the match; a null vinId throws in Trim inside the try and is
                // rethrown as the wrapped exception.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "VIN_ID_IN", vinId.Trim());
               

               

                _daoImpl.AddRange(cmd, paras);

                dr = cmd.ExecuteReader();

                // if rather than while: only the first row is mapped and any further rows are
                // ignored.
                if (dr.Read())
                {
                    dto = rsToDto(dr);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinInd() -Data[" +
                    SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + e);
                throw new System.Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppDetailsByVinInd() @ " + e.Message, e);
            }
            finally
            {
                if (cn != null)
                    cn.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppDetailsByVinInd()");
            return dto;
        }

        /// <summary>
        /// Returns the CNT column of SQL_GET_VEHICLE_COUNT_BY_SRVC_TYPE_IND for the fleet,
        /// supplement and service type indicator, or 0 when the query returns no rows.
        /// </summary>
        public int GetVehicleCountBySrvcTypeInd(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo,
            String SrvcTypeInd)
        {
            logger.debug("Entering VehicleSupplementDaoSql.GetVehicleCountBySrvcTypeInd()");
            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            int vehCount = 0;

            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("fleetNumber", fleetNumber);
            paraMap.Add("fleetExpYear", fleetExpYear);
            paraMap.Add("fleetExpMonth", fleetExpMonth);
            paraMap.Add("suppNo", suppNo);
            paraMap.Add("SrvcTypeInd", SrvcTypeInd);

            try
            {


                cn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(cn, SQL_GET_VEHICLE_COUNT_BY_SRVC_TYPE_IND);

                // Six parameters: the five key fields with _IN suffixes, plus SRVC_TYPE_IND, which
                // carries no suffix and is bound untrimmed, unlike the VIN in the previous method.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(paras[i++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SRVC_TYPE_IND", SrvcTypeInd);
                
                _daoImpl.AddRange(cmd, paras);

                dr = cmd.ExecuteReader();

               // Each row overwrites vehCount, so with several rows the last row's CNT is
               // returned; with no rows it stays 0.
               while (dr.Read())
                {
                   vehCount = _daoImpl.getIntValue(dr, "CNT");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.GetVehicleCountBySrvcTypeInd() -Data[" +
                    SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + e);
                throw new System.Exception("Exception @ VehicleSupplementDaoSql.GetVehicleCountBySrvcTypeInd() @ " + e.Message, e);
            }
            finally
            {
                if (cn != null)
                    cn.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.GetVehicleCountBySrvcTypeInd()");
            return vehCount;
        }

        /// <summary>
        /// Same inputs, parameter names, binding order and result handling as
        /// GetVehicleCountBySrvcTypeInd; only the SQL constant differs,
        /// SQL_GET_VEHICLE_COUNT_BY_SRVC_TYPE_IND_FOR_ALL_VEH.
        /// </summary>
        public int GetVehicleCountBySrvcTypeIndForAllVeh(int accountNbr, short fleetNumber, short fleetExpYear,
                       short fleetExpMonth, short suppNo, String SrvcTypeInd)
        {
            logger.debug("Entering VehicleSupplementDaoSql.GetVehicleCountBySrvcTypeIndForAllVeh()");
            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            int vehCount = 0;
          
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("fleetNumber", fleetNumber);
            paraMap.Add("fleetExpYear", fleetExpYear);
            paraMap.Add("fleetExpMonth", fleetExpMonth);
            paraMap.Add("suppNo", suppNo);
            paraMap.Add("SrvcTypeInd", SrvcTypeInd);

            try
            {
                cn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(cn, SQL_GET_VEHICLE_COUNT_BY_SRVC_TYPE_IND_FOR_ALL_VEH);

                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;

                _daoImpl.PopulateIDbDataParameter(paras[i++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_NBR_IN", suppNo);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "SRVC_TYPE_IND", SrvcTypeInd);

                _daoImpl.AddRange(cmd, paras);

                dr = cmd.ExecuteReader();

                // As in GetVehicleCountBySrvcTypeInd, the last row read sets the result and an
                // empty result leaves 0.
                while (dr.Read())
                {
                    vehCount = _daoImpl.getIntValue(dr, "CNT");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.GetVehicleCountBySrvcTypeIndForAllVeh() -Data[" +
                    SerializationUtil.GiveStringOfParas(paraMap) +
                    "] Exception @ " + e);
                throw new System.Exception("Exception @ VehicleSupplementDaoSql.GetVehicleCountBySrvcTypeIndForAllVeh() @ " + e.Message, e);
            }
            finally
            {
                if (cn != null)
                    cn.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.GetVehicleCountBySrvcTypeIndForAllVeh()");
            return vehCount;
        }

        /// <summary>
        /// Returns the CNT column of SQL_COUNT_OF_POWER_UNITS_FOR_AJU for a fleet identified only
        /// by account, fleet number and expiry year and month, with no supplement number.
        /// </summary>
        public int getCountOfPowerUnitsForAJU(int accountNbr, short fleetNumber, short fleetExpYear,
                                               short fleetExpMonth)
        {
            logger.debug("Entering VehicleSupplementDaoSql.getCountOfPowerUnitsForAJU()");
            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            int count = 0;

            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("accountNbr", accountNbr);
            paraMap.Add("fleetNumber", fleetNumber);
            paraMap.Add("fleetExpYear", fleetExpYear);
            paraMap.Add("fleetExpMonth", fleetExpMonth);

            try
            {
                cn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(cn, SQL_COUNT_OF_POWER_UNITS_FOR_AJU);

                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, 4);
                int i = 0;

                // Unlike the other lookups in this file, these parameter names carry no _IN
                // suffix.
                _daoImpl.PopulateIDbDataParameter(paras[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_NBR", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.AddRange(cmd, paras);

                dr = cmd.ExecuteReader();

                // The last row read sets count; no rows returns 0.
                while (dr.Read())
                {
                    count = _daoImpl.getIntValue(dr, "CNT");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.getCountOfPowerUnitsForAJU() -Data[" +
                    SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + e);
                throw new System.Exception("Exception @ VehicleSupplementDaoSql.getCountOfPowerUnitsForAJU() @ " + e.Message, e);
            }
            finally
            {
                if (cn != null)
                    cn.Close();
                if (dr != null)
                    dr.Close();
                if (cmd != null)
                    cmd.Dispose();
            }
            logger.debug("Exiting VehicleSupplementDao.getCountOfPowerUnitsForAJU()");
            return count;
        }

        /// <summary>
        /// Returns one page of supplement vehicles whose cab card flag and supplement status fall
        /// in fixed sets, optionally filtered by each key input and ordered by sortExpression.
        /// totalCount is passed by reference: pass -1 to have the total computed and written back,
        /// or pass a total returned by an earlier call so the count query is skipped.
        /// </summary>
        public DataSet searchVehicleSuppForCabCardFail(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMm, short suppNo,
                                                        String cabCard_F, int currentindex, String sortExpression,
                                                        SortDirection SortDirection, int count, ref int totalCount)
        {
            logger.debug("Entering VehicleSupplementDaoSql.searchVehicleSuppForCabCardFail()");
            IDbDataAdapter da = null;
            IDbConnection cn = null;
            IDbCommand cmd = null;
            //Sorting the data according to SortDirection

            String eSortDirection = (SortDirection.Equals(SortDirection.ASCENDING) ? "ASC" : "DESC");
            // Every SortDirection value other than ASCENDING maps to DESC.
            DataSet dsVehDetails = new DataSet();

            // The select list takes key and flag columns from the supplement vehicle row plus VIN,
            // unit number, supplement status and carrier type from the joined tables.
            String query = " SELECT A.ACCOUNT_NBR,A.FL_NBR,A.FL_EXP_CCYY,A.FL_EXP_MM,A.SUP_NBR,A.VEH_ID,B.VIN_ID,C.UNIT_NBR ,D.SUP_STAT_IND,A.CAB_CARD_F,E.FL_CARRIER_TYPE_IND ";
            // The fixed WHERE joins supplement, vehicle, registration, supplement header and fleet
            // rows on the account, fleet number and expiry year and month key, ties vehicle rows
            // by VEH_ID and SEQ_NBR and registration rows by REG_ID, and keeps only the listed
            // CAB_CARD_F values and supplement statuses P, C and R.
            String fromClause = " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A, " + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C , " + SCHEMA_TRANS + ".MCS_IR_SUP D, " + SCHEMA_TRANS + ".MCS_IR_FL E"
                                           + @" WHERE A.ACCOUNT_NBR = D.ACCOUNT_NBR AND A.FL_NBR = D.FL_NBR AND A.FL_EXP_CCYY = D.FL_EXP_CCYY
              AND A.FL_EXP_MM = D.FL_EXP_MM 
              AND A.ACCOUNT_NBR = E.ACCOUNT_NBR AND A.FL_NBR = E.FL_NBR AND A.FL_EXP_CCYY = E.FL_EXP_CCYY 
              AND A.FL_EXP_MM = E.FL_EXP_MM
              AND A.REG_ID=C.REG_ID  AND A.VEH_ID=B.VEH_ID AND A.SEQ_NBR=B.SEQ_NBR AND
              A.SUP_NBR=D.SUP_NBR AND A.CAB_CARD_F IN ('A','B','C','D','E','F','G','H','I','J','K','L','M','O','P','Q','X') 
             AND D.SUP_STAT_IND IN ('P','C','R')";
            // index counts the optional conditions appended and becomes the number of parameters
            // created, so it must equal the number bound in the second pass.
            int index = 0;

            try
            {
                cn = _daoImpl.getDatabaseConnection();
                cmd = cn.CreateCommand();
                da = _daoImpl.CreateIDbDataAdapter();

                // A value of -1 in any numeric input means no filter on that column; conditions
                // are appended in a fixed order that the binding pass repeats.
                if (accountNo != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "A.ACCOUNT_NBR = @ACCOUNT_NBR  ");
                    index++;
                }


                if (fleetNo != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "A.FL_NBR = @FL_NBR ");
                    index++;
                }

                if (fleetExpYear != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    index++;
                }

                if (fleetExpMm != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "A.FL_EXP_MM = @FL_EXP_MM ");
                    index++;
                }

                if (suppNo != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "A.SUP_NBR = @SUP_NBR ");
                    index++;
                }

                // Only the empty string skips the cab card filter; string != compares values, so a
                // null cabCard_F counts as present and adds the condition.
                if (cabCard_F != "")
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "A.CAB_CARD_F = @CAB_CARD_F ");
                    index++;
                }

                // sortExpression is placed into the SQL text rather than bound, so it is checked
                // first: only letters, digits, underscore, period, comma, square brackets and
                // whitespace are accepted, and anything else throws ArgumentException inside the
                // try, which is logged and wrapped. Null and empty strings pass this check.
                if (sortExpression != null && !Regex.IsMatch(sortExpression, @"^[A-Za-z0-9_.,\[\]\s]*$"))
                {
                    throw new ArgumentException("Invalid sort expression");
                }

                // sortQuery is the full unpaged statement; the paging helpers below receive it
                // together with sortExpression and eSortDirection as separate arguments.
                String sortQuery = query + fromClause + "ORDER BY " + sortExpression;

                // The connection opened at the top is closed here and a new one is obtained; the
                // count and paged command below are built on this new connection, while paras
                // still come from cmd.
                cn.Close();
                cn = _daoImpl.getDatabaseConnection();
                // Example: accountNo 100, cabCard_F "X" and every other numeric input -1 give
                // index 2, so paras[0] holds ACCOUNT_NBR and paras[1] holds CAB_CARD_F.
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, index);
                int i = 0;

                // These tests repeat the ones above in the same order, so each value lands in the
                // slot created for its condition.
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "ACCOUNT_NBR", accountNo);
                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_NBR", fleetNo);
                }

                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_CCYY", fleetExpYear);
                }

                if (fleetExpMm != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_MM", fleetExpMm);
                }

                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_NBR", suppNo);
                }
                if (cabCard_F != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "CAB_CARD_F", cabCard_F);
                }


                // Only a totalCount of -1 runs the count query; any other incoming value,
                // including 0, is used as is and passed on to givePaged.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(cn, paras, sortQuery);
                }
                // givePaged receives the connection, parameters, statement, currentindex, count,
                // sort column and direction and totalCount, and returns the command the adapter
                // runs; Fill loads its result into dsVehDetails.
                da.SelectCommand = _daoImpl.givePaged(cn, paras, sortQuery, currentindex, count, sortExpression, eSortDirection, totalCount);
                da.Fill(dsVehDetails);


            }
            catch (Exception e)
            {
                // Unlike the other methods here, this log entry does not include the input values.
                logger.fatal("Exception in  VehicleSupplementDaoSql.searchVehicleSuppForCabCardFail() Exception @ " + e);
                throw new System.Exception("Exception @ VehicleSupplementDaoSql.searchVehicleSuppForCabCardFail() @ " + e.Message, e);
            }
            finally
            {
                // The adapter is released through _daoImpl.DisposeIDbDataAdapter, and the
                // connection is closed last.
                if (cmd != null) cmd.Dispose();
                if (da != null) _daoImpl.DisposeIDbDataAdapter(da);
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.searchVehicleSuppForCabCardFail()");
            return dsVehDetails;
        }

        /// <summary>
        /// Counts supplement vehicles matching the cab card and status sets of its own WHERE clause
        /// and whichever optional filters are supplied; numeric inputs of -1 and string inputs that
        /// fail StringUtil.isNotBlank add no condition.
        /// </summary>
        public int searchVehicleSuppCountForCabCardFail(int accountNo, short fleetNo, short fleetExpYear, short suppNo, int weightGrpNo, String vinId,
           String plateNbr, String titleNbr, String unitNo)
        {
            logger.debug("Entering VehicleSupplementDaoSql.searchVehicleSuppCountForCabCardFail()");
            Dictionary<string, object> paraMap = new Dictionary<string, object>();
            paraMap.Add("accountNo", accountNo);
            paraMap.Add("fleetNo", fleetNo);
            paraMap.Add("fleetExpYear", fleetExpYear);

            paraMap.Add("suppNo", suppNo);
            paraMap.Add("weightGrpNo", weightGrpNo);
            paraMap.Add("vinId", vinId);

            paraMap.Add("plateNbr", plateNbr);
            paraMap.Add("titleNbr", titleNbr);
            paraMap.Add("unitNo", unitNo);

            IDbConnection cn = null;
            IDbCommand cmd = null;
            IDataReader dr = null;
            int count = 0;

            // COUNT(*) is aliased RecordCount, the column read back at the end.
            String query = "SELECT COUNT (*) AS RecordCount ";

            // This join uses four tables, without MCS_IR_FL, and its CAB_CARD_F set differs from
            // searchVehicleSuppForCabCardFail's: it adds T and lacks C, E, J, K, L, M, O, P and Q.
            // There is also no expiry month input, so a count from here need not equal that
            // method's totalCount for similar inputs.
            String fromClause = " FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP A," + SCHEMA_TRANS + ".MCS_IR_VEH B, " + SCHEMA_TRANS + ".MCS_IR_REG C ," + SCHEMA_TRANS + ".MCS_IR_SUP D "+
               @" WHERE  A.VEH_ID 	= B.VEH_ID  
                AND  A.SEQ_NBR	= B.SEQ_NBR 
                AND  A.REG_ID	= C.REG_ID   	
                AND  A.ACCOUNT_NBR = D.ACCOUNT_NBR 
                    AND  A.FL_NBR = D.FL_NBR 
                      AND  A.FL_EXP_CCYY = D.FL_EXP_CCYY 
                        AND  A.FL_EXP_MM = D.FL_EXP_MM 
                          AND  A.SUP_NBR = D.SUP_NBR AND A.CAB_CARD_F IN ('A','B','D','F','G','H','I','T','X') 
                            AND D.SUP_STAT_IND IN ('P','C','R')";
            int index = 0;

            try
            {
                if (accountNo != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "A.ACCOUNT_NBR = @ACCOUNT_NBR  ");
                    index++;
                }


                if (fleetNo != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "A.FL_NBR = @FL_NBR ");
                    index++;
                }

                if (fleetExpYear != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "A.FL_EXP_CCYY = @FL_EXP_CCYY ");
                    index++;
                }

                if (suppNo != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "A.SUP_NBR = @SUP_NBR ");
                    index++;
                }

                // weightGrpNo filters on WGT_GROUP_NBR of the registration table.
                if (weightGrpNo != -1)
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "C.WGT_GROUP_NBR = @WGT_GROUP_NBR ");
                    index++;
                }

                // The test that adds the VIN condition and the test that binds its value must
                // keep selecting the same inputs, or the parameter count and positions go out of
                // step.
                if (StringUtil.isNotBlank(vinId))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "B.VIN_ID = @VIN_ID ");
                    index++;
                }

                if (StringUtil.isNotBlank(plateNbr))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "C.PLATE_NBR = @PLATE_NBR ");
                    index++;
                }

                if (StringUtil.isNotBlank(unitNo))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "C.UNIT_NBR = @UNIT_NBR ");
                    index++;
                }

                // titleNbr is the value compared with A.CAB_CARD_F, and it is bound untrimmed,
                // unlike the VIN, plate and unit values.
                if (StringUtil.isNotBlank(titleNbr))
                {
                    fromClause = ConcateSqlQueryUtil.concateSqlQuery(fromClause, "A.CAB_CARD_F = @CAB_CARD_F ");
                    index++;
                }

                // No ORDER BY is added, since the statement only counts.
                String sortQuery = query + fromClause;

                cn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(cn, sortQuery);

                // Example: weightGrpNo 3, plateNbr "ABC" and all other inputs -1 or blank give
                // index 2, with paras[0] holding WGT_GROUP_NBR 3 and paras[1] holding PLATE_NBR
                // "ABC".
                IDbDataParameter[] paras = _daoImpl.CreateIDbDataParameter(cmd, index);

                int i = 0;

                // Binding repeats the condition tests in the same order: account, fleet, expiry
                // year, supplement, weight group, VIN, plate, unit, then cab card.
                if (accountNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "ACCOUNT_NBR", accountNo);
                }

                if (fleetNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_NBR", fleetNo);
                }

                if (fleetExpYear != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "FL_EXP_CCYY", fleetExpYear);
                }

                                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "SUP_NBR", suppNo);
                }

                if (weightGrpNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "WGT_GROUP_NBR", weightGrpNo);
                }

                if (StringUtil.isNotBlank(vinId))
                {
                    // VIN, plate and unit values are trimmed before binding, so "  ABC " is bound
                    // as "ABC".
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "VIN_ID", vinId.Trim());
                }

                if (StringUtil.isNotBlank(plateNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "PLATE_NBR", plateNbr.Trim());
                }

                

                if (StringUtil.isNotBlank(unitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "UNIT_NBR", unitNo.Trim());
                }

            

                if (StringUtil.isNotBlank(titleNbr))
                {
                    _daoImpl.PopulateIDbDataParameter(paras[i++], "CAB_CARD_F", titleNbr);
                }

                // The parameters are attached only after all are filled, so the command never runs
                // with an unbound slot.
                _daoImpl.AddRange(cmd, paras);
                dr = cmd.ExecuteReader();
                while (dr.Read())
                {
                    // A DBNull RecordCount is read as 0; otherwise Convert.ToInt32 converts the
                    // value. The last row read sets count, which stays 0 when no row is returned.
                    count = dr["RecordCount"] == DBNull.Value ? 0 : Convert.ToInt32(dr["RecordCount"]);
                }
            }
            catch (Exception e)
            {
                // The log entry includes all nine inputs, including the string filters that were
                // left blank.
                logger.fatal("Exception in  VehicleSupplementDaoSql.searchVehicleSuppCountForCabCardFail() -Data[" +
                               SerializationUtil.GiveStringOfParas(paraMap) + "] Exception @ " + e);
                throw new System.Exception("Exception @ VehicleSupplementDaoSql.searchVehicleSuppCountForCabCardFail() @ " + e.Message, e);
            }
            finally
            {
                // The reader is closed first, then the command is disposed and the connection
                // closed.
                if (dr != null) dr.Close();
                if (cmd != null) cmd.Dispose();
                if (cn != null) cn.Close();
            }
            logger.debug("Exiting VehicleSupplementDaoSql.searchVehicleSuppCountForCabCardFail()");
            return count;
        }
    }
}
