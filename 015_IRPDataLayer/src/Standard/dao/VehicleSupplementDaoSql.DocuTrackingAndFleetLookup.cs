/*
 * Reads IRP supplement data for one account's fleet. It returns a paged, sortable DataSet of
 * supplements for document tracking, arrays of VehicleSupplementDto for a fleet or for one
 * supplement, and maps gross-weight report rows. Each public method opens a connection from
 * _daoImpl, binds its inputs as named parameters, runs one query, and closes the connection and
 * command in a finally block. On failure, the method logs a fatal entry with its input values,
 * then throws a new Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;

using Utility.Standard.Vo.Enterprise;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql: BasicDao, VehicleSupplementDao 
    {
        /// <summary>
        /// Returns one page of supplement rows for an account, fleet and expiry year, sorted by a
        /// caller-chosen column. Passing -1 for fleetExpMonth or suppNo drops that filter.
        /// totalCount works as input and output: -1 asks for the total to be counted with the same
        /// SQL and parameters. Any other value is taken as already known and passed unchanged to
        /// the paging call, so a caller can keep it across page requests.
        /// </summary>
        public DataSet checkDocuTrackingDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, bool outstanding, string sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount)
        {
            logger.debug("Entering VehicleSupplementDaoSql.checkDocuTrackingDetails()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDbDataAdapter ds = null;
            DataSet ret = new DataSet();
            // Any value other than SortDirection.ASC maps to DESC.
            string sortDir = sortDirection == SortDirection.ASC ? "ASC" : "DESC";
            // Only a bare identifier may be spliced into ORDER BY, because it cannot be bound as a
            // parameter. Anything else, such as "X; DROP" or "A.COL", falls back to ACCOUNT_NBR. A
            // null or empty value also falls back to ACCOUNT_NBR.
            if (string.IsNullOrEmpty(sortExpression) || !Regex.IsMatch(sortExpression, "^[A-Za-z_][A-Za-z0-9_]*$"))
            {
                sortExpression = "ACCOUNT_NBR";
            }
            // The validated sort column is always prefixed with the "A." alias.
            string orderByExp = " A." + sortExpression;
			// The inputs are gathered only so they can be written into the fatal log entry if the
			// query fails.
			Dictionary<string, object> trackData = new Dictionary<string, object>();
			trackData.Add("accountNo", accountNo);
			trackData.Add("fleetNo", fleetNo);
			trackData.Add("fleetExpYear", fleetExpYear);
			trackData.Add("fleetExpMonth", fleetExpMonth);
			trackData.Add("suppNo", suppNo);
			try
            {
                ds = _daoImpl.CreateIDbDataAdapter();
                string SQL_GET_DOCU_TRACKING_DETAILS = null;

                // With outstanding set, a supplement is returned only if it has a vehicle
                // supplement row of a service type other than DEV or AXF. That row must be linked
                // through MCS_DOCUMENT_REL_IRP, matching on month and vehicle id, to a document
                // whose status is 'O'. The correlated subquery ties each vehicle row back to the
                // outer row by account, fleet, year and supplement number.
                if (outstanding)
                {

                    SQL_GET_DOCU_TRACKING_DETAILS = "SELECT *\r\n" +
                                                    "                              FROM   " + SCHEMA_TRANS + ".MCS_IR_SUP A\r\n" +
                                                    "                              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
                                                    "                                     AND FL_NBR = @FL_NBR_IN\r\n" +
                                                    "                                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
                                                    "                                     AND SUP_TYPE_IND NOT IN ( 'AFF', 'DEV' )\r\n" +
                                                    "                                     AND SUP_STAT_IND != 'D'\r\n" +
                                                    "                                     AND EXISTS (SELECT '1'\r\n" +
                                                    "                                                 FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n" +
                                                    "                                                        " + SCHEMA_TRANS + ".MCS_DOCUMENT_REL_IRP DI,\r\n" +
                                                    "                                                        " + SCHEMA_TRANS + ".MCS_DOCUMENT D\r\n" +
                                                    "                                                 WHERE  VS.ACCOUNT_NBR = A.ACCOUNT_NBR\r\n" +
                                                    "                                                        AND VS.FL_NBR = A.FL_NBR\r\n" +
                                                    "                                                        AND VS.FL_EXP_CCYY = A.FL_EXP_CCYY\r\n" +
                                                    "                                                        AND VS.SUP_NBR = A.SUP_NBR\r\n" +
                                                    "                                                        AND SRVC_TYPE_IND NOT IN ( 'DEV', 'AXF' )\r\n" +
                                                    "                                                        AND VS.ACCOUNT_NBR = DI.ACCOUNT_NBR\r\n" +
                                                    "                                                        AND VS.FL_NBR = DI.FL_NBR\r\n" +
                                                    "                                                        AND VS.FL_EXP_CCYY = DI.FL_EXP_CCYY\r\n" +
                                                    "                                                        AND VS.FL_EXP_MM = DI.FL_EXP_MM\r\n" +
                                                    "                                                        AND VS.SUP_NBR = DI.SUP_NBR\r\n" +
                                                    "                                                        AND VS.VEH_ID = DI.VEH_ID\r\n" +
                                                    "                                                        AND DI.DOC_NBR = D.DOC_NBR\r\n" +
                                                    "                                                        AND D.DOC_STAT_IND = 'O') \r\n" +
                                                    "                              ";
                }
                else
                {

                    // Without outstanding, no document check is made, but SHP supplements are
                    // excluded along with AFF and DEV. The two modes therefore differ in both the
                    // document condition and the supplement types allowed.
                    SQL_GET_DOCU_TRACKING_DETAILS = "SELECT *\r\n" +
                                                    "                              FROM   " + SCHEMA_TRANS + ".MCS_IR_SUP A\r\n" +
                                                    "                              WHERE  ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n" +
                                                    "                                     AND FL_NBR = @FL_NBR_IN\r\n" +
                                                    "                                     AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n" +
                                                    "                                     AND SUP_TYPE_IND NOT IN ( 'AFF', 'DEV', 'SHP' )\r\n" +
                                                    "                                     AND SUP_STAT_IND != 'D' \r\n" +
                                                    "                              ";
                }

                // -1 means any month. The condition is appended after either base query, and both
                // base queries end inside their top-level WHERE clause, so the AND joins it
                // correctly.
                if (fleetExpMonth != -1)
                {
                    SQL_GET_DOCU_TRACKING_DETAILS += " AND A.FL_EXP_MM = @FL_EXP_MM_IN";
                }

                if (suppNo != -1)
                {
                    SQL_GET_DOCU_TRACKING_DETAILS += " AND A.SUP_NBR = @SUP_NBR_IN";
                }

                // Tiebreak columns that follow the caller's sort column in the ORDER BY clause.
                List<string> orderByList = new List<string>() { "A.ACCOUNT_NBR", "A.FL_EXP_CCYY DESC", "A.FL_NBR" };

                // The first default entry that StringUtil.contains matches against the trimmed
                // expression, such as "A.FL_NBR", is removed so the chosen column is not ordered
                // twice. For sortExpression FL_NBR with ASC, where that match succeeds, the clause
                // becomes ORDER BY A.FL_NBR ASC, A.ACCOUNT_NBR, A.FL_EXP_CCYY DESC.
                string firstEle = orderByList.FirstOrDefault(item => StringUtil.contains(item, StringUtil.trimToEmpty(orderByExp)));
                if (StringUtil.isNotBlank(firstEle)) orderByList.Remove(firstEle);


                // The loop joins the remaining entries with commas and no trailing separator. At
                // most one of the three defaults is removed, so at least two remain and the comma
                // after the sort column is always followed by a column.
                string orderBy = " ORDER BY " + orderByExp + " " + sortDir + ", ";
                for (int i = 0; i < orderByList.Count; i++) orderBy += orderByList[i] + (i != orderByList.Count - 1 ? ", " : "");

                SQL_GET_DOCU_TRACKING_DETAILS += orderBy;
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_DOCU_TRACKING_DETAILS);
                // The array size must equal the number of placeholders in the SQL: three fixed
                // ones plus one for each optional filter in use. For example, it is 5 when both
                // month and supplement are given.
                int noOfPara = 3;
                if (suppNo != -1)
                {
                    noOfPara++;
                }

                if (fleetExpMonth != -1)
                {
                    noOfPara++;
                }

                IDbDataParameter[] par = _daoImpl.CreateIDbDataParameter(cmd, noOfPara);

                _daoImpl.PopulateIDbDataParameter(par[0], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(par[1], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(par[2], "FL_EXP_CCYY_IN", fleetExpYear);
                // Reset to 3 so the counter now serves as the next free slot. Each optional
                // parameter takes the next index in the same order its condition was appended, so
                // with only suppNo given, SUP_NBR_IN lands in par[3].
                noOfPara = 3;
                if (fleetExpMonth != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(par[noOfPara++], "FL_EXP_MM_IN", fleetExpMonth);
                }
                if (suppNo != -1)
                {
                    _daoImpl.PopulateIDbDataParameter(par[noOfPara++], "SUP_NBR_IN", suppNo);
                }

                // The count query runs only on a -1 request, and its result flows back to the
                // caller through the ref argument.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, par, SQL_GET_DOCU_TRACKING_DETAILS);
                }

                // The parameters are not attached to cmd here. They go with the SQL, sort settings
                // and total to givePaged, whose returned command becomes the adapter's select
                // command that fills ret.
                ds.SelectCommand = _daoImpl.givePaged(conn, par, SQL_GET_DOCU_TRACKING_DETAILS, currentIndex, count, sortExpression, sortDir, totalCount);
                ds.Fill(ret);
            }
            catch (Exception e)
            {
                // The log entry carries the input values. The rethrown exception adds the method
                // name to the message and keeps e as the inner exception.
                logger.fatal("Exception in  VehicleSupplementDaoSql.checkDocuTrackingDetails() -Data[" + SerializationUtil.GiveStringOfParas(trackData) + "] Exception @ " + e);
                throw new Exception("Exception @ " + "VehicleSupplementDaoSql.checkDocuTrackingDetails() @ " + e.Message, e);
            }
            finally
            {
                // Cleanup runs on success and on failure. The null checks cover a failure that
                // happens before the connection or command was created.
                if (conn != null) conn.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("Exiting VehicleSupplementDaoSql.checkDocuTrackingDetails()");
            return ret;
        }



        /// <summary>
        /// Returns each row of SQL_GET_VEH_SUPP_TABL for one supplement of a fleet, keyed by
        /// account, fleet, expiry year, month and supplement number, mapped through rsToDto. Unlike
        /// checkDocuTrackingDetails, there is no -1 wildcard here: all five values are always bound
        /// as given. A query with no rows yields an empty array, not null.
        /// </summary>
        public VehicleSupplementDto[] getVehicleSupplementFor(int account_nbr,
			short fleet_nbr,
			 short fleet_exp_ccyy,
			 short fleet_Exp_Mm,
			short supp_nbr)
        {
            logger.debug("Entering VehicleSupplementDao.getVehicleSupplementFor()");
            ArrayList alVehicleSupplementTable = new ArrayList();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
			Dictionary<string, object> trackData = new Dictionary<string, object>();
			trackData.Add("account_nbr", account_nbr);
			trackData.Add("fleet_nbr", fleet_nbr);
			trackData.Add("fleet_exp_ccyy", fleet_exp_ccyy);
			trackData.Add("fleet_Exp_Mm", fleet_Exp_Mm);
			trackData.Add("supp_nbr", supp_nbr);
			try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_VEH_SUPP_TABL);
                // The five parameter slots are created first and then filled in order through k.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);
                int k = 0;
                _daoImpl.PopulateIDbDataParameter(param[k++], "ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(param[k++], "FL_NBR_IN", fleet_nbr);
                _daoImpl.PopulateIDbDataParameter(param[k++], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(param[k++], "FL_EXP_MM_IN", fleet_Exp_Mm);
                _daoImpl.PopulateIDbDataParameter(param[k++], "SUP_NBR_IN", supp_nbr);
                // Here the parameters are attached to the command itself before ExecuteReader,
                // unlike the paged query, which hands them to givePaged.
                _daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();
                // Read must advance the reader before rsToDto reads the current row. Each row
                // becomes one DTO in reader order.
                while (rs.Read())
                {
                    VehicleSupplementDto objVehicleSupplementDto = rsToDto(rs);
                    alVehicleSupplementTable.Add(objVehicleSupplementDto);
                }
            }
            catch (Exception e)
            {
                // The log entry carries the inputs, and the rethrown exception keeps the original
                // as its inner exception.
                logger.fatal("Exception in  VehicleSupplementDaoSql.getVehicleSupplementFor() -Data[" + SerializationUtil.GiveStringOfParas(trackData) + "] Exception @ " + e);
                throw new Exception("Exception @ " + "VehicleSupplementDaoSql.getVehicleSupplementFor() @ " + e.Message, e);
            }
            finally
            {
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }
            // TrimToSize drops spare capacity before the list is copied into a typed array.
            alVehicleSupplementTable.TrimToSize();
            logger.debug("Exiting VehicleSupplementDao.getVehicleSupplementFor()");
            // ToArray with typeof(VehicleSupplementDto) builds an array of that element type,
            // which is why the cast to VehicleSupplementDto[] succeeds.
            return (VehicleSupplementDto[])alVehicleSupplementTable.ToArray(typeof(VehicleSupplementDto));
        }


        /// <summary>
        /// Works like getVehicleSupplementFor but binds only account, fleet, expiry year and month,
        /// with no supplement number, and runs SQL_GET_VEH_SUPP_ACCORDING_TO_FLEET. A query with no
        /// rows yields an empty array.
        /// </summary>
        public VehicleSupplementDto[] getVehicleSupplementAccordingToFleet(int account_nbr,
			short fleet_nbr,
			 short fleet_exp_ccyy,
			 short fleet_Exp_Mm)
        {
            logger.debug("Entering VehicleSupplementDao.getVehicleSupplementAccordingToFleet()");
            ArrayList alVehicleSupplementTable = new ArrayList();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
			Dictionary<string, object> trackData = new Dictionary<string, object>();
			trackData.Add("account_nbr", account_nbr);
			trackData.Add("fleet_nbr", fleet_nbr);
			trackData.Add("fleet_exp_ccyy", fleet_exp_ccyy);
			trackData.Add("fleet_Exp_Mm", fleet_Exp_Mm);
			try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_VEH_SUPP_ACCORDING_TO_FLEET);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 4);
                int k = 0;
                _daoImpl.PopulateIDbDataParameter(param[k++], "ACCOUNT_NBR_IN", account_nbr);
                _daoImpl.PopulateIDbDataParameter(param[k++], "FL_NBR_IN", fleet_nbr);
                _daoImpl.PopulateIDbDataParameter(param[k++], "FL_EXP_CCYY_IN", fleet_exp_ccyy);
                _daoImpl.PopulateIDbDataParameter(param[k++], "FL_EXP_MM_IN", fleet_Exp_Mm);
                // The parameters are attached to the command before it executes.
                _daoImpl.AddRange(cmd, param);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    VehicleSupplementDto objVehicleSupplementDto = rsToDto(rs);
                    alVehicleSupplementTable.Add(objVehicleSupplementDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  VehicleSupplementDaoSql.getVehicleSupplementAccordingToFleet() -Data[" + SerializationUtil.GiveStringOfParas(trackData) + "] Exception @ " + e);
                throw new Exception("Exception @ " + "VehicleSupplementDaoSql.getVehicleSupplementAccordingToFleet() @ " + e.Message, e);
            }
            finally
            {
                // Cleanup runs whether the query succeeded or threw, and skips objects that were
                // never created.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }
            alVehicleSupplementTable.TrimToSize();
            logger.debug("Exiting VehicleSupplementDao.getVehicleSupplementAccordingToFleet()");
            // The typed ToArray call makes the cast to VehicleSupplementDto[] valid.
            return (VehicleSupplementDto[])alVehicleSupplementTable.ToArray(typeof(VehicleSupplementDto));
        }


        /**
       * Retrieves the current row of the ResultSet.
       */
        private GVWReportDto rsToGVWDto(IDataReader rs)
        {
            logger.debug("entering VehicleSupplementDao.rsToGVWDto()");
            GVWReportDto objDto = null;
            // A null reader yields null rather than an empty DTO. The reader must already be on a
            // row, because no Read call happens here.
            if (rs != null)
            {
                objDto = new GVWReportDto();
                // The query feeding this reader must expose the columns VEHICLE_COUNT,
                // MAX_GROSS_WGT_LBS and FEES. The first two are read as integers and FEES as a
                // decimal.
                objDto.setNoOfVeh(_daoImpl.getIntValue(rs, "VEHICLE_COUNT"));
                objDto.setMaxGrossWGT(_daoImpl.getIntValue(rs, "MAX_GROSS_WGT_LBS"));
                objDto.setAmount(_daoImpl.getDecimalValue(rs, "FEES"));
            }
            logger.debug("exiting VehicleSupplementDao.rsToGVWDto()");
            return objDto;
        }
    }
}
