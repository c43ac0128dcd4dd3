/*
 * Counts vehicle supplement rows for one supplement, keyed by account number, fleet number, fleet
 * expiry year and month, and supplement number. Both methods follow the same path: record the
 * inputs for error logging, get a connection from _daoImpl, bind the five key values as named
 * parameters, and read the single CNT column. They then close the connection, reader and command
 * in finally. Any exception is logged with the inputs and rethrown wrapped in a plain Exception
 * that keeps the original as its inner exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Util;



namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleSupplementDaoSql : BasicDao, VehicleSupplementDao
    {
        /// <summary>
        /// Counts supplement rows for the given key, split by vehicle body style. When isPowerUnit
        /// is true, only vehicles whose body style is in TRAILER_BDY_CODES are counted; when false,
        /// only those outside that list. Returns 0 if the reader yields no row.
        /// </summary>
        public int fetchVehicleSuppCountByType(int accountNbr, short fleetNumber, short fleetExpYear,
            short fleetExpMonth, short suppNo, bool isPowerUnit)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppCountByType()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            int count = 0;

            // Used only to print the inputs in the fatal log. isPowerUnit appears here but is
            // never bound as a parameter, because it changes the SQL text instead.
            Dictionary<String, Object> data = new Dictionary<String, Object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fleetNumber", fleetNumber);
            data.Add("fleetExpYear", fleetExpYear);
            data.Add("fleetExpMonth", fleetExpMonth);
            data.Add("suppNo", suppNo);
            data.Add("isPowerUnit", isPowerUnit);

            // These codes are pasted into the SQL as literals inside the IN list, so each must
            // stay a quoted, comma-separated value.
            String TRAILER_BDY_CODES =  "'BS','TK', 'MT','TR','TT','WR','GG','PC','RT'";

            // Joins VS to S on all five key columns and to V on VEH_ID. Rows with service type AXF
            // or VCF are dropped. A DEV row is dropped only when its supplement type is RWC. The
            // subquery keeps a vehicle only if V.SEQ_NBR equals the highest SEQ_NBR among this
            // supplement's VS rows for that VEH_ID. For example, if those rows have SEQ_NBR 1 and
            // 3, only a V row with SEQ_NBR 3 is counted.
            String SQL_FETCH_VEHICLE_SUP_COUNT_BY_TYPE =
           "SELECT Count(*) AS CNT\r\n"
           + "           FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS,\r\n"
           + "                  " + SCHEMA_TRANS + ".MCS_IR_SUP S,\r\n"
           + "                  " + SCHEMA_TRANS + ".MCS_IR_VEH V\r\n"
           + "           WHERE  VS.ACCOUNT_NBR = @ACCOUNT_NBR_IN\r\n"
           + "                  AND VS.FL_NBR = @FL_NBR_IN\r\n"
           + "                  AND VS.FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n"
           + "                  AND VS.FL_EXP_MM = @FL_EXP_MM_IN\r\n"
           + "                  AND VS.SUP_NBR = @SUP_NBR_IN\r\n"
           + "                  AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR\r\n"
           + "                  AND VS.FL_NBR = S.FL_NBR\r\n"
           + "                  AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY\r\n"
           + "                  AND VS.FL_EXP_MM = S.FL_EXP_MM\r\n"
           + "                  AND VS.SUP_NBR = S.SUP_NBR \r\n" 
           + "                  AND VS.VEH_ID= V.VEH_ID\r\n"
           + "           \r\n"
           + "                  AND VS.SRVC_TYPE_IND NOT IN ('AXF',\r\n"
           + "                                           'VCF')\r\n"
           + "                  AND (S.SUP_TYPE_IND NOT IN ('RWC') OR VS.SRVC_TYPE_IND != 'DEV')\r\n"
           + "                  AND  V.BODY_STYLE_IND" + (isPowerUnit ? " " : " NOT ") + "IN (" + TRAILER_BDY_CODES + ")\r\n"
           + "                  AND V.SEQ_NBR IN (SELECT MAX(SEQ_NBR) FROM " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP \r\n"
           + "                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n"
           + "                  AND FL_NBR = @FL_NBR_IN \r\n"
           + "                  AND FL_EXP_CCYY = @FL_EXP_CCYY_IN\r\n"
           + "                  AND FL_EXP_MM = @FL_EXP_MM_IN \r\n"
           + "                  AND SUP_NBR = @SUP_NBR_IN \r\n"
           + "                  AND VEH_ID = V.VEH_ID )";

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_VEHICLE_SUP_COUNT_BY_TYPE);
                // Five parameters cover all ten placeholders, because each named parameter is
                // referenced in both the outer query and the subquery.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(cmd, (5));
                int i = 0;
                // Names are given without the @ prefix used in the SQL text, and the i++ order
                // fills the array slots 0 through 4.
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "SUP_NBR_IN", suppNo);
                _daoImpl.AddRange(cmd, parameterArray);
                reader = cmd.ExecuteReader();
                // COUNT(*) with no GROUP BY returns exactly one row, so this loop body runs once
                // and sets count to that value.
                while (reader.Read())
                {
                    count = _daoImpl.getIntValue(reader, "CNT");
                }
            }
            catch (Exception ex)
            {
                // The exception message is logged along with the inputs. The new Exception keeps
                // ex as its inner exception, so callers can still reach the original error.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppCountByType() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + ex);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppCountByType() @ " + ex.Message, ex);
            }
            finally
            {
                // Each object is checked for null because a failure can happen before it is
                // assigned. For instance, if getDatabaseConnection throws, all three are still
                // null here.
                if (connection != null)
                {
                    connection.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppCountByType()");
            return count;
        }

        /// <summary>
        /// Same flow as fetchVehicleSuppCountByType, but it runs the
        /// SQL_FETCH_VEHICLE_COUNT_EXCEPT_DEV query text. It binds the same five key parameters and
        /// has no body-style switch.
        /// </summary>
        public int fetchVehicleSuppCountExceptDEV(int accountNbr, short fleetNumber, short fleetExpYear,
        short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleSupplementDaoSql.fetchVehicleSuppCountExceptDEV()");
            IDbConnection connection = null;
            IDbCommand cmd = null;
            IDataReader reader = null;
            ArrayList arr = new ArrayList();
            int count = 0;

            Dictionary<String, Object> data = new Dictionary<String, Object>();
            data.Add("accountNbr", accountNbr);
            data.Add("fleetNumber", fleetNumber);
            data.Add("fleetExpYear", fleetExpYear);
            data.Add("fleetExpMonth", fleetExpMonth);
            data.Add("suppNo", suppNo);

            try
            {
                connection = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(connection, SQL_FETCH_VEHICLE_COUNT_EXCEPT_DEV);
                // The parameter names below must match the placeholders used in
                // SQL_FETCH_VEHICLE_COUNT_EXCEPT_DEV.
                IDbDataParameter[] parameterArray = _daoImpl.CreateIDbDataParameter(cmd, (5));
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "ACCOUNT_NBR_IN", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_NBR_IN", fleetNumber);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_EXP_CCYY_IN", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameterArray[i++], "SUP_NBR_IN", suppNo);
                _daoImpl.AddRange(cmd, parameterArray);
                reader = cmd.ExecuteReader();
                // The last row read wins. With a single-row count query this is simply that row's
                // CNT value.
                while (reader.Read())
                {
                    count = _daoImpl.getIntValue(reader, "CNT");
                }
            }
            catch (Exception ex)
            {
                // Logging and rethrowing here behave as in fetchVehicleSuppCountByType, so callers
                // see the same wrapped Exception shape from both methods.
                logger.fatal("Exception in  VehicleSupplementDaoSql.fetchVehicleSuppCountExceptDEV() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + ex);
                throw new Exception("Exception @ VehicleSupplementDaoSql.fetchVehicleSuppCountExceptDEV() @ " + ex.Message, ex);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
                if (reader != null)
                {
                    reader.Close();
                }
                if (cmd != null)
                {
                    cmd.Dispose();
                }
            }
            logger.debug("Exiting VehicleSupplementDao.fetchVehicleSuppCountExceptDEV()");
            return count;
        }

    }
}
