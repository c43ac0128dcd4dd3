/*
 * Looks up the gross weight of one vehicle in an earlier fleet period. The method takes the
 * account, fleet and vehicle id from the Query and its arguments, and the expiry month and year
 * from the old FleetBase. It binds these values to a text SQL command and copies the first row's
 * weight into a new VehicleBase. The reader, command and connection are released in the finally
 * block whether the read succeeds or fails.
 */
using System;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using System.Transactions;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// This class contains methods that support Fee Driver Object
    /// </summary>
    public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {

        /// <summary>
        /// Retrieves Vehicle Weight using CASS Query, FleetInfo ( Previous Truck Supplement )
        /// </summary>
        /// <returns>VehicleBase object from FleetInfo</returns>
        public virtual VehicleBase getOldVehicleWeight_RWC_CVF(Query query, FleetBase oldFleetBase, int vehId)
        {
            logger.Debug("ENTRY");
            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;
            DbConnection dbCon = null;
            DbCommand dbCmd = null;
            DbDataReader rs = null;

            int accountNo = query.getCarrierAccountNumber();
            int fleetNo = query.getFleetNumber();
            int regYear = query.getRegYear();
            int regMonth = query.getRegMonth();
            // The expiry month and year come from the old fleet, not from the query, so the lookup
            // matches the earlier fleet period.
            int flExpYear = oldFleetBase.getFleetExpiryYear();
            int flExpMonth = oldFleetBase.getFleetExpiryMonth();

            try
            {
                // create and initialize a Database object
                dbCon = getDatabaseConnectionSql();
                dbCmd = dbCon.CreateCommand();
                dbCmd.CommandType = System.Data.CommandType.Text;
                dbCmd.CommandText = FETCH_DTO_FOR_RENEWAL;

                DbParameter[] pInp = new DbParameter[5];   //input parameters array

                // The array size and both loops are fixed at five, so adding a parameter means
                // changing all three together.
                for (int x = 0; x < 5; x++) { pInp[x] = dbCmd.CreateParameter(); }

                // populate input parameters array
                pInp[0].ParameterName = getParameterString("ACCOUNT_NBR_IN_1");
                pInp[0].Value = accountNo;
                pInp[1].ParameterName = getParameterString("FL_NBR_IN_1");
                pInp[1].Value = fleetNo;
                pInp[2].ParameterName = getParameterString("FL_EXP_MM_IN_1");
                pInp[2].Value = flExpMonth;
                pInp[3].ParameterName = getParameterString("FL_EXP_CCYY_IN_1");
                pInp[3].Value = flExpYear;
                pInp[4].ParameterName = getParameterString("VEH_ID_IN_1");
                pInp[4].Value = vehId;

                // add the input parameters to the command
                for (int x = 0; x < 5; x++) { dbCmd.Parameters.Add(pInp[x]); }

                // execute query
                rs = dbCmd.ExecuteReader();
                vehFeeObj = new VehicleFee();
                // The VehicleBase is created before any row is read, so when no row matches, the
                // caller gets an object with no id or weight set rather than null.
                vehBaseObj = new VehicleBase();

                // copy result into a VehicleBase object, if it exists
                if (rs != null && rs.Read())
                {
                    // Only the first row is used, and the id is stored as its decimal string, for
                    // example 42 becomes "42".
                    String vehicleId = Convert.ToString(vehId);
                    vehBaseObj.setVehicleId(vehicleId);
                    // A database null in this column makes GetInt32 throw, which falls to the
                    // general catch below.
                    int xGrossWeight = rs.GetInt32(rs.GetOrdinal("GROSS_WGT_LBS"));

                    vehBaseObj.setGrossWeight(xGrossWeight);
                }
            }
            catch (DbException de)
            {
                logger.Error(de.StackTrace);
                // Database errors are logged with their stack trace and thrown again as the same
                // DbException.
                throw de;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + e);
                // Any other error is logged at warn level and replaced by a plain Exception that
                // names only the query text.
                throw new Exception("Exception while executing the query :: " + FETCH_DTO_FOR_RENEWAL);
            }
            finally
            {
                // close the results object
                disConnect(rs, dbCmd, dbCon);
            }

            return vehBaseObj;
        }

        protected virtual void setFuelType(VehicleBase vehBaseObj, String fuelType)
        {
            vehBaseObj.setFuelType(fuelType);
        }
    }
}
