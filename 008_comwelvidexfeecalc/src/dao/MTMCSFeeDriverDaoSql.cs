/*
 * Reads vehicle, fleet and fee data for a fee calculation from SQL tables and stored procedures,
 * and writes vehicle base fees and reversal rows back to them. Most read methods take a Query and
 * choose between a plain procedure and an _E procedure, which takes an extra corUid. The choice
 * depends on whether the fee computation type is AUDIT or ERROR_CORRECTION, and the rows are then
 * mapped into VehicleFee, VehicleBase, FleetBase or VehicleFeeRecord objects. getVehicles is the
 * central read: for each row it may call getVehicleFeeList, getOldVehicles_AMF, getOldVehicles_ADX
 * and the effective-date helpers to attach an old vehicle base, or it hands the whole page to
 * getVehicles_FTF. Each database method gets its own connection from getDatabaseConnectionSql and
 * passes reader, command and connection to disConnect in a finally block, so calls share no
 * connection state. One instance is built by the static constructor and handed out by getInstance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.log;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
    /// <summary>
    /// Overrides the fee-driver data access of MCSFeeDriverDAOSql with T-SQL text queries and
    /// procedure calls. The helpers getParameterString, getIntValue, getShortValue, getStringValue,
    /// getDoubleValue, getDecimalValue, getDateTimeValue, setVehicleType, getVehicleCopy,
    /// checkIfExists and disConnect, and the connection factory, are inherited rather than defined
    /// here.
    /// </summary>
    public class MTMCSFeeDriverDaoSql : MCSFeeDriverDAOSql
    {
        /// <summary>
        /// logger instance
        /// </summary>
        readonly static ILog logger = LogFactory.GetLogger(typeof(MTMCSFeeDriverDaoSql));

        /// <summary>
        /// Shared instance created by the static constructor and returned by getInstance. The
        /// public constructor still lets callers build other instances.
        /// </summary>
        private static MTMCSFeeDriverDaoSql dao;

        private Hashtable rateFeeMap = new Hashtable();

        private static string GET_VEH_INFO_WHEN_ADDED = "SELECT R.KS_TITLE_IND "
                                                  + " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG R "  
                        						  + " WHERE "
                                                  + "	VS.REG_ID = R.REG_ID AND "
                                                  + "	VS.ACCOUNT_NBR = @carrAcctNum AND "
                                                  + "	VS.FL_NBR          = @fleetNum AND "
                                                  + "	VS.FL_EXP_CCYY     = @fleetCCYY AND "
                                                  + "	VS.FL_EXP_MM       = @fleetMonth AND "
                                                  + "	VS.VEH_ID       = @vehId AND "
                                                  + "	VS.SUP_NBR         = (SELECT ISNULL(MAX(SUP_NBR), 0 )"
                                                  + "   							FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP"
                                                + "			                    	WHERE  ACCOUNT_NBR = @carrAcctNum"
                                                + "				               	AND  FL_NBR = @fleetNum"
                                                + "					               	AND  FL_EXP_CCYY = @fleetCCYY"
                                                + "					              	AND  FL_EXP_MM   = @fleetMonth"
                                                + "					              	AND  VEH_ID      =   @vehId"
                                                + "				                   	AND  SUP_NBR <   @suppNum"
                                                + "				                   	AND  (SRVC_TYPE_IND  IN  ('AVE','RWC','RNC',"
                                                + "					                       'AFT','AXT','AAC','AFL')"
                                                + "					                       or (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR=0)));";

        /// <summary>
        /// SELECT R.KS_TITLE_IND FROM
        ///	MCS_IR_COR_VEH_SUP VS2,
        ///	MCS_IR_REG R
        ///	WHERE
        ///			VS2.REG_ID = R.REG_ID AND
        ///	      	VS2.ACCOUNT_NBR = @carrAcctNum AND
        ///			VS2.COR_UID			= @corUid AND
        ///	      	VS2.FL_NBR          = @fleetNum AND
        ///		   	VS2.FL_EXP_CCYY     = @fleetCCYY AND
        ///		   	VS2.FL_EXP_MM       = @fleetMonth AND
        ///		   	VS2.VEH_ID       = @vehId AND
        ///		   	VS2.SUP_NBR        = (SELECT   ISNULL(MAX(SUP_NBR), 0 ) 
        ///							    	FROM   MCS_IR_COR_VEH_SUP 
        ///							    	WHERE  ACCOUNT_NBR = @carrAcctNum
        ///							       	AND COR_UID			= @corUid
        ///							       	AND  FL_NBR = @fleetNum 
        ///							       	AND  FL_EXP_CCYY = @fleetCCYY 
        ///							       	AND  FL_EXP_MM   = @fleetMonth 
        ///							       	AND  VEH_ID      =   @vehId
        ///							       	AND  SUP_NBR <   @suppNum
        ///							       	AND  (SRVC_TYPE_IND  IN  ('AVE','RWC','RNC',
        ///								                       'AFT','AXT','AAC','AFL')
        ///			  				                       or (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR=0)));
        /// </summary>
        private static string E_GET_VEH_INFO_WHEN_ADDED = "SELECT R.KS_TITLE_IND "
                                                    + " FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP VS, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG R "
                        							+ " WHERE "
                                                    + "	VS.REG_ID = R.REG_ID AND"
                                                    + "	VS.ACCOUNT_NBR = @carrAcctNum AND "
                                                    + "	VS.COR_UID			= @corUid AND"
                                                    + "	VS.FL_NBR          = @fleetNum AND "
                                                    + "	VS.FL_EXP_CCYY     = @fleetCCYY AND "
                                                    + "	VS.FL_EXP_MM       = @fleetMonth AND "
                                                    + "	VS.VEH_ID       = @vehId AND "
                                                    + "	VS.SUP_NBR        = (SELECT   ISNULL(MAX(SUP_NBR), 0 ) "
                                                    + "    							FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP "
                                                    + "			                    	WHERE  ACCOUNT_NBR = @carrAcctNum"
                        							+ "		                       	AND COR_UID	= @corUid"
                                                    + "			                      	AND  FL_NBR = @fleetNum"
                                                    + "				                   	AND  FL_EXP_CCYY = @fleetCCYY"
                                                    + "				                   	AND  FL_EXP_MM   = @fleetMonth"
                                                    + "				                   	AND  VEH_ID      =   @vehId"
                                                    + "				                   	AND  SUP_NBR <   @suppNum"
                                                    + "				                   	AND  (SRVC_TYPE_IND  IN  ('AVE','RWC','RNC',"
                                                    + "					                       'AFT','AXT','AAC','AFL')"
                                                    + "					                       or (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR=0)));";

        /// <summary>
        /// Procedure names are prefixed with BasicDao.SCHEMA_TRANS when the type initialises, so
        /// the schema is built into these strings once and does not follow later changes.
        /// </summary>
        private static string INSERTVEHICLEBASEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLEBASEFEE";
        /// <summary>
        /// Correction-table counterpart of INSERTVEHICLEBASEFEE. logVehicleCorBaseFee calls it with
        /// COR_UID in place of qid and one extra zero TAG_CREDIT_M parameter.
        /// </summary>
        private static string INSERTVEHICLECORBASEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLECORBASEFEE";
        /// <summary>
        /// Vehicle page procedures used by getVehicles. Each _E name takes the same seven leading
        /// parameters as its plain twin, plus corUid before OUT_SQLCODE, which gives nine slots
        /// against eight.
        /// </summary>
        private static string E_ADJ_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_ADJ_E";
        private static string E_CHC_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_CHC_E";
        private static string E_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_E";
        private static string ADJ_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_ADJ";
        private static string CHC_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_CHC";
        private static string VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES";

        /// <summary>
        /// Fleet procedures used by getFleetFee. The two _E ones add corUid. GETFLEETFEE is also
        /// reused by getOldFleetFee to read the transferred-from fleet.
        /// </summary>
        private static string E_FLEET_FEE_INFO_CHC = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE_E_CHC";
        private static string E_FLEET_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE_E";
        private static string FLEET_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE";

        /// <summary>
        /// Protected, so subclasses can reach the AMF old-vehicle procedures. getOldVehicles_AMF
        /// uses the plain one outside AUDIT and ERROR_CORRECTION, and chooses between the two _E
        /// ones by EOD level.
        /// </summary>
        protected static string E_AMF_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF_E";
        protected static string E_AMF_OLD_VEHICLE_INFO_AUDIT = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF_E_AUD";
        protected static string AMF_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF";

        /// <summary>
        /// Copies into MCS_IR_COR_VEH_FEES every original correction fee row of the supplement
        /// whose jurisdiction no longer appears among the current correction fee rows. Each copy is
        /// a reversal: IRP_FEE_M becomes 0, CREDIT_M becomes IRP_FEE_M minus CREDIT_M and OFFICE_ID
        /// becomes '0'. Example: an original row with IRP_FEE_M 120 and CREDIT_M 20 is written with
        /// IRP_FEE_M 0 and CREDIT_M 100. The _1 placeholders filter the source rows and the _2
        /// placeholders build the NOT IN list.
        /// </summary>
        private static string E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED
            = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEES " +
              "(ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,VEH_FULL_M,CREDIT_M," +
              "TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID)" +
              "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,VEH_FULL_M,IRP_FEE_M-CREDIT_M," +
              "TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,'0' FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_FEES " +
              "WHERE (ACCOUNT_NBR=@ACCOUNT_NBR_1 AND FL_NBR=@FL_NBR_1 AND FL_EXP_CCYY=@FL_EXP_CCYY_1 AND FL_EXP_MM=@FL_EXP_MM_1 AND SUP_NBR=@SUP_NBR_1 AND COR_UID=@COR_UID_1 " +
              "AND JUR NOT IN (SELECT DISTINCT JUR FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEES WHERE ACCOUNT_NBR=@ACCOUNT_NBR_2 AND FL_NBR=@FL_NBR_2 AND " +
              "FL_EXP_CCYY=@FL_EXP_CCYY_2 AND FL_EXP_MM=@FL_EXP_MM_2 AND SUP_NBR=@SUP_NBR_2 AND COR_UID=@COR_UID_2 ))) ";

        private static string E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF
            = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEES " +
              "(ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,VEH_FULL_M,CREDIT_M," +
              "TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID)" +
              "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,VEH_FULL_M,IRP_FEE_M-CREDIT_M," +
              "TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,'0' FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_FEES WHERE " +
              "(SUP_NBR=@SUP_NBR AND SUP_NBR <> ( SELECT MIN(SUP_NBR) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_1 ) "+
              "AND COR_UID=@COR_UID_2 AND VEH_ID IN (SELECT DISTINCT VEH_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_3 AND SRVC_TYPE_IND ='AXF' AND SUP_NBR =  " +
              "(SELECT MIN(SUP_NBR) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_4 )))) ";


        /////// transfer for Undo activity

        private static string EU_TRNASFER_VEHICLE_FEE = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEES " +
                                                           "(ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,VEH_FULL_M,CREDIT_M," +
                                                           "TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,OFFICE_ID, EXCESS_CREDIT_M)" +
                                                           "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,VEH_FULL_M,IRP_FEE_M-CREDIT_M," +
                                                           "TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID,'0', 0 FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_FEES WHERE " +
                                                           "(ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        /// <summary>
        /// Undo copy of one vehicle's original supplement admin fees into MCS_IR_COR_VEH_SUP_FEE.
        /// ADM_FEE_M and ORI_FEE_M are written as 0 minus the original, so a fee of 25 is written
        /// as -25. The waive flag, workstation, user ids and OFFICE_ID are copied unchanged.
        /// </summary>
        private static string EU_TRNASFER_VEH_SUPP_FEE = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP_FEE"
                                                            + "(ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,ADM_FEE_TYPE,ADM_FEE_M,ORI_FEE_M,WAIVE_F,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID,SUPPORT_USERID,OFFICE_ID)"
                                                            + "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,ADM_FEE_TYPE,0-ADM_FEE_M,0-ORI_FEE_M,WAIVE_F,WORKSTATION_ID,LAST_UPD_TS,LAST_UPD_USERID,SUPPORT_USERID,OFFICE_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SUP_FEE WHERE "
                                                            + "(ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        /// <summary>
        /// Undo copy of one vehicle's original base fee row. Each fee column is written as 0 and
        /// each paired credit column as fee minus credit. WEIGHT_EXCESS_CREDIT_M is written as 0.
        /// Example: BASE_M 100 with BASE_CREDIT_M 30 becomes BASE_M 0 and BASE_CREDIT_M 70. The
        /// column list and the SELECT list match by position, so a new column must go in at the
        /// same place in both lists.
        /// </summary>
        private static string EU_TRNASFER_BASE_VEHICLE_FEE = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".[MCS_IR_COR_BASE_VEH_FEES]"
                                                            + "([ACCOUNT_NBR],"
                                                            + "[FL_NBR],"
                                                            + "[FL_EXP_CCYY],"
                                                            + "[FL_EXP_MM],"
                                                            + "[SUP_NBR],"
                                                            + "[VEH_ID],"
                                                            + "[COR_UID],"
                                                            + "[LAST_UPD_TS],"
                                                            + "[LAST_UPD_USERID],"
                                                            + "[OFFICE_ID],"
                                                            + "[BASE_M],"
                                                            + "[BASE_CREDIT_M],"
                                                            + "[WEIGHT_FEE_M],"
                                                            + "[WEIGHT_CREDIT_M],"
                                                            + "[AGE_FEE_M],"
                                                            + "[AGE_CREDIT_M],"
                                                            + "[LIGHT_VEH_FEE_M],"
                                                            + "[LIGHT_VEH_CREDIT_M],"
                                                            + "[WEIGHT_EXCESS_CREDIT_M],[ELECTRIC_FEE_M],[ELECTRIC_CREDIT_M],[HYBRID_FEE_M],[HYBRID_CREDIT_M])"
                                                            + "( SELECT [ACCOUNT_NBR],"
                                                            + "[FL_NBR],"
                                                            + "[FL_EXP_CCYY],"
                                                            + "[FL_EXP_MM],"
                                                            + "[SUP_NBR],"
                                                            + "[VEH_ID],"
                                                            + " [COR_UID],"
                                                            + " [LAST_UPD_TS],"
                                                            + " [LAST_UPD_USERID],"
                                                            + " [OFFICE_ID],"
                                                            + "0,"
                                                            + "[BASE_M] - [BASE_CREDIT_M],"
                                                            + "0,"
                                                            + " [WEIGHT_FEE_M] - [WEIGHT_CREDIT_M],"
                                                            + "0,"
                                                            + "[AGE_FEE_M] - [AGE_CREDIT_M],"
                                                            + "0,"
                                                            + "[LIGHT_VEH_FEE_M] - [LIGHT_VEH_CREDIT_M],"
                                                            + "0,"
                                                            + "0,"
                                                            + "[ELECTRIC_FEE_M] - [ELECTRIC_CREDIT_M],"
                                                            + "0,"
                                                            + "[HYBRID_FEE_M] - [HYBRID_CREDIT_M]"
                                                            + " FROM "+BasicDao.SCHEMA_TRANS+".[MCS_IR_COR_ORI_BASE_VEH_FEES] WHERE " +
                                                            "(ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        /// <summary>
        /// Fleet transfer and renewal page procedures used by getVehicles_FTF. The _E one takes
        /// corUid and is chosen only when the fee computation type is AUDIT.
        /// </summary>
        private static string FTF_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_FTF";
        private static string E_FTF_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_FTF_E";


        /// <summary>
        /// Old-vehicle procedures keyed by a service transaction id, used by getOldVehicles_ADX.
        /// The _E one adds corUid for audit and error correction.
        /// </summary>
        private static string E_ADX_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_ADX_E";
        private static string ADX_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_ADX";

        private static string GET_PREVIOUS_SUPP_CMV_FEES = "SELECT CMV_FEE, CLEAR_AIR_CR_M FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs, dbo.MCS_IR_BASE_VEH_FEES bvf\r\n                " 
                + "WHERE  vs.ACCOUNT_NBR = bvf.ACCOUNT_NBR\r\n                       " 
                + "AND vs.FL_NBR = bvf.FL_NBR\r\n                       " 
                + "AND vs.FL_EXP_CCYY = bvf.FL_EXP_CCYY\r\n                       " 
                + "AND vs.FL_EXP_MM = bvf.FL_EXP_MM\r\n                       " 
                + "AND vs.SUP_NBR = bvf.SUP_NBR\r\n                       " 
                + "AND vs.VEH_ID = bvf.VEH_ID\r\n                       " 
                + "AND vs.ACCOUNT_NBR = @ACCOUNT_NBR\r\n                       " 
                + "AND vs.FL_NBR = @FL_NBR\r\n                       " 
                + "AND vs.FL_EXP_CCYY = @FL_EXP_CCYY\r\n                       " 
                + "AND vs.FL_EXP_MM = @FL_EXP_MM\r\n                       " 
                + "AND vs.VEH_ID = @VEH_ID\r\n                       " 
                + "AND vs.SUP_NBR = (SELECT Max(vs1.SUP_NBR)\r\n                                         " 
                + "FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP vs1, " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_FEES vf\r\n                                         " 
                + "WHERE  vs1.ACCOUNT_NBR = vs.ACCOUNT_NBR\r\n                                                " 
                + "AND vs1.FL_NBR = vs.FL_NBR\r\n                                                " 
                + "AND vs1.FL_EXP_CCYY = vs.FL_EXP_CCYY\r\n                                                " 
                + "AND vs1.FL_EXP_MM = vs.FL_EXP_MM\r\n                                                " 
                + "AND vs1.VEH_ID = vs.VEH_ID\r\n                                                " 
                + "AND vs1.SUP_NBR < @SUP_NBR\r\n                                                " 
                + "AND vs1.SRVC_TYPE_IND IN ( 'AAC', 'AFL', 'AVE', 'AXT',\r\n                                                                       " 
                + "'AFT', 'RWC', 'CVF', 'CFF', 'CWT' )\r\n                                                " 
                + "AND vf.ACCOUNT_NBR = vs1.ACCOUNT_NBR\r\n                                                " 
                + "AND vf.FL_NBR = vs1.FL_NBR\r\n                                                " 
                + "AND vf.FL_EXP_CCYY = vs1.FL_EXP_CCYY\r\n                                                " 
                + "AND vf.FL_EXP_MM = vs1.FL_EXP_MM\r\n                                                " 
                + "AND vf.SUP_NBR = vs1.SUP_NBR\r\n                                                " 
                + "AND vf.VEH_ID = vs1.VEH_ID\r\n                                                " 
                + "AND vf.JUR = @BASEJURIS\r\n                                                " 
                + "AND (vf.IRP_FEE_M != 0 OR vf.CREDIT_M != 0))";

        private static string E_OLD_SUP_EFFDT_FOR_ADX = "SELECT  VEH_SUP_EFF_DT AS SUPP_EFF_D "
                                                  + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP "
                                                  + "WHERE "
                                                  + "COR_UID     = @COR_UID_1 "
                                                  + "AND VEH_ID      = @VEH_ID_1 "
                                                  + "AND SUP_NBR IN (SELECT  MAX(S.SUP_NBR) "
                                                  + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP S "
                                                  + "WHERE "
                                                  + "S.COR_UID     = @COR_UID_2 "
                                                  + "AND S.VEH_ID      = @VEH_ID_2 "
                                                  + "AND S.SUP_NBR < = @SUP_NBR "
                                                  + ")";
        private static string OLD_SUP_EFFDT_FOR_ADX = "SELECT  VEH_SUP_EFF_DT AS SUPP_EFF_D "
                                              + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP "
                                              + "WHERE "
                                              + "ACCOUNT_NBR = @ACCOUNT_NBR_1 "
                                              + "AND FL_NBR      = @FL_NBR_1 "
                                              + "AND FL_EXP_CCYY = @FL_EXP_CCYY_1 "
                                              + "AND FL_EXP_MM   = @FL_EXP_MM_1 "
                                              + "AND VEH_ID      = @VEH_ID_1 "
                                              + "AND SUP_NBR IN (SELECT  MAX(S.SUP_NBR) "
                                              + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP S "
                                              + "WHERE "
                                              + "S.ACCOUNT_NBR = @ACCOUNT_NBR_2 "
                                              + "AND S.FL_NBR      = @FL_NBR_2 "
                                              + "AND S.FL_EXP_CCYY = @FL_EXP_CCYY_2 "
                                              + "AND S.FL_EXP_MM   =  @FL_EXP_MM_2 "
                                              + "AND S.VEH_ID      = @VEH_ID_2 "
                                              + "AND S.SUP_NBR < @SUP_NBR "
                                              + ")";

        /// <summary>
        /// Fallback for audit and correction runs when E_OLD_SUP_EFFDT_FOR_ADX finds no row. It
        /// applies the same up-to-and-including rule to the original correction table
        /// MCS_IR_COR_ORI_VEH_SUP. Its placeholder names (_3, _4, SUP_NBR_1) differ from the first
        /// query's names, which stay bound on the reused command.
        /// </summary>
        private static string E_OLD_SUP_EFFDT_FOR_ADX_ORI = "SELECT  VEH_SUP_EFF_DT AS SUPP_EFF_D "
                          + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SUP "
                          + "WHERE "
                          + "COR_UID     =@COR_UID_3 "
                          + "AND VEH_ID      = @VEH_ID_3  "
                          + "AND SUP_NBR IN (SELECT  MAX(S.SUP_NBR) "
                          + "FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SUP S "
                          + "WHERE "
                          + "S.COR_UID     = @COR_UID_4 "
                          + "AND S.VEH_ID      = @VEH_ID_4 "
                          + "AND S.SUP_NBR <= @SUP_NBR_1 "
                          + ")";

        /// <summary>
        /// Returns the original IRP_FEE_M for one vehicle and jurisdiction on the given correction
        /// supplement. A row comes back only when the same vehicle has an AXT service row on that
        /// supplement, so without AXT getFeeToReturn yields 0. The account, fleet, expiry,
        /// correction id and supplement placeholders each appear twice but are bound once.
        /// </summary>
        private static string E_GET_FEE_RETURN_SC1 = "SELECT IRP_FEE_M FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_FEES WHERE "
                                         + "(ACCOUNT_NBR=@ACCOUNTNBR AND FL_NBR=@FLTNBR "
                                         + " AND FL_EXP_CCYY=@FLTEXPCCYY AND FL_EXP_MM=@FLTEXPMM "
                                         + " AND COR_UID=@CORUID AND JUR=@JUR AND VEH_ID=@VEHID "
                                         + " AND  SUP_NBR = @SUP_NBR AND VEH_ID IN "
                                         + "(SELECT VEH_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP WHERE "
                                         + "(ACCOUNT_NBR=@ACCOUNTNBR "
                                         + " AND FL_NBR=@FLTNBR "
                                         + " AND FL_EXP_CCYY=@FLTEXPCCYY "
                                         + " AND FL_EXP_MM=@FLTEXPMM "
                                         + " AND COR_UID=@CORUID  "
                                         + " AND  SUP_NBR = @SUP_NBR AND SRVC_TYPE_IND='AXT'"
                                         + ")) )";

        /// <summary>
        /// Yields a row when the vehicle is active ('A') in the fleet for that account, fleet
        /// number and expiry year, and has at least one supplement with status P or C. The expiry
        /// month is not filtered, so a match in any month of that year counts.
        /// </summary>
        private static string IS_PAID_SUPP_FOUND_FOR_VEH = @"SELECT 1
                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_FL_VEH FV,
                       " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP VS,
                       " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP S
                WHERE  FV.ACCOUNT_NBR = VS.ACCOUNT_NBR
                       AND FV.FL_NBR = VS.FL_NBR
                       AND FV.FL_EXP_CCYY = VS.FL_EXP_CCYY
                       AND FV.FL_EXP_MM = VS.FL_EXP_MM
                       AND FV.VEH_ID = VS.VEH_ID
                       AND VS.ACCOUNT_NBR = S.ACCOUNT_NBR
                       AND VS.FL_NBR = S.FL_NBR
                       AND VS.FL_EXP_CCYY = S.FL_EXP_CCYY
                       AND VS.FL_EXP_MM = S.FL_EXP_MM
                       AND VS.SUP_NBR = S.SUP_NBR
                       AND FV.ACCOUNT_NBR = @ACCOUNT_NBR
                       AND FV.FL_NBR = @FL_NBR
                       AND FV.FL_EXP_CCYY = @FL_EXP_CCYY
                       AND FV.VEH_ID = @VEH_ID
                       AND FV.VEH_STATUS_IND = 'A'
                       AND S.SUP_STAT_IND IN ( 'P', 'C' )";

        /// <summary>
        /// Runs once, before the type is first used and after the static field initialisers. All
        /// the SQL and procedure strings are therefore already built when the shared instance is
        /// created.
        /// </summary>
        static MTMCSFeeDriverDaoSql()
        {
            dao = new MTMCSFeeDriverDaoSql();
        }

        /// <summary>
        /// Returns the instance built by the static constructor. Every caller gets the same object;
        /// the methods keep their working state in locals and open their own connections.
        /// </summary>
        public static MTMCSFeeDriverDaoSql getInstance()
        {
            return dao;
        }

        /// <summary>
        /// Adds nothing to the base constructor.
        /// </summary>
        public MTMCSFeeDriverDaoSql()
            : base()
        {

        }

        /// <summary>
        /// Creates a parameter from the command so it has the provider's parameter type, and names
        /// it through getParameterString like the other bindings here. A null value is replaced
        /// with DBNull.Value, because providers such as SqlClient treat a null Value as a missing
        /// parameter rather than SQL NULL.
        /// </summary>
        private void addParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = getParameterString(name);
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }

        public override Dictionary<string, Decimal> getAdminFees(List<string> adminFeeTypes, string baseJuris, string effectiveDate)
        {
            logger.Debug("ENTRY");
            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;
            int recordsAffected = 0;

            // For each fee type, the correlated subquery keeps only the row with the latest
            // SRVC_FEE_TYPE_EFF_DT among rows whose effective and expiry dates bracket
            // @effectiveDate. Overlapping periods therefore resolve to the newest one.
            // effectiveDate is a string, so the database converts it for the BETWEEN tests.
            StringBuilder buff = new StringBuilder("SELECT SRVC_FEE_TYPE, SRVC_FEE_AMT FROM " + BasicDao.SCHEMA_CD + ".CD_SRVC_FEE_TYPE C WHERE ");
            buff.Append("@effectiveDate BETWEEN SRVC_FEE_TYPE_EFF_DT AND CD_EXP_DT"
                    + "\r\n                        AND SRVC_FEE_TYPE_EFF_DT = (Select MAX(SRVC_FEE_TYPE_EFF_DT) FROM " + BasicDao.SCHEMA_CD + ".CD_SRVC_FEE_TYPE\r\n                                where SRVC_FEE_TYPE = C.SRVC_FEE_TYPE\r\n                                and @effectiveDate BETWEEN SRVC_FEE_TYPE_EFF_DT AND CD_EXP_DT)");
            string code = "";
            List<string> codeList = new List<string>();

            StringBuilder codeBuff = new StringBuilder("");
            // Appends one placeholder per requested type. codeList.Count is read before the Add,
            // so it gives the index: the first code gets @feeType0 and is stored at codeList[0],
            // which the binding loop below pairs by the same index. Duplicate codes get separate
            // placeholders, which IN tolerates.
            foreach (string code1 in adminFeeTypes)
            {
                code = code1;
                codeBuff.Append("@feeType").Append(codeList.Count).Append(",");
                codeList.Add(code);
            }

            // The trailing comma is removed and the IN filter added only when the placeholder text
            // is longer than three characters. One type already gives "@feeType0," (ten
            // characters), so any non-empty list passes. An empty list leaves the query without a
            // type filter, and every fee type valid on the date comes back.
            if (codeBuff != null && codeBuff.Length > 3)
            {
                codeBuff.Remove(codeBuff.Length - 1, 1);
                buff.Append(" AND SRVC_FEE_TYPE IN (").Append(codeBuff).Append(")");
            }

            // Only the SQL text goes to the debug log; the bound date and fee types do not.
            logger.Debug("Query = " + buff.ToString());
            Dictionary<string, Decimal> feeMap = new Dictionary<string, Decimal>();

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandText = buff.ToString();
                select.CommandType = CommandType.Text;
                // effectiveDate is bound once, although @effectiveDate appears in both the outer
                // filter and the subquery; a named parameter can be referenced several times in
                // T-SQL.
                addParameter(select, "effectiveDate", effectiveDate);
                for (int i = 0; i < codeList.Count; i++)
                {
                    addParameter(select, "feeType" + i, codeList[i]);
                }
                rset = select.ExecuteReader();
               while (rset.Read())
                {
                    // Dictionary.Add throws on a repeated type. That happens only if two rows of
                    // one type share the same latest effective date. The error is caught below and
                    // rethrown as a plain Exception carrying the query text.
                    feeMap.Add(Convert.ToString(rset.GetValue(0)), Convert.ToDecimal(rset.GetValue(1)));
                }
                logger.Debug("Query Result = " + (feeMap == null ? null : feeMap.ToString()));
                
            }
            catch (DbException dbe)
            {
                // A database error is logged by its stack trace and rethrown. Any other error is
                // logged with its full text and replaced by a new Exception whose message holds
                // only the SQL, so the original details survive only in the warning log.
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + (buff == null ? null : buff.ToString()));
            }
            finally
            {
                // Runs on success and on failure, handing the reader, command and connection
                // created above to disConnect.
                disConnect(rset, select, conn);
            }

            logger.Debug(buff == null ? null : buff.ToString() + " :: " + recordsAffected.ToString());
            logger.Debug("EXIT");

            return feeMap;
        }
        /// <summary>
        /// Calls INSERTVEHICLEBASEFEE once for all vehicles in the record, with the record's query
        /// supplying the keys. Every money amount is rounded to two decimals, half away from zero,
        /// before binding. Returns the count from ExecuteNonQuery. record must be non-null: the
        /// logging line tolerates null, but record.getQuery() does not.
        /// </summary>
        public override int logVehicleBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + (record == null ? null : record.ToString()));

            Query query = record.getQuery();

            int count = 0;

            DbConnection conn = null;
            DbCommand insert = null;

            try
            {
                conn = getDatabaseConnectionSql();
                insert = conn.CreateCommand();
                insert.CommandType = CommandType.StoredProcedure;
                insert.CommandText = INSERTVEHICLEBASEFEE;

                // The array length and both loops must agree with the 26 slots filled below.
                // Adding a procedure parameter means raising all three numbers.
                DbParameter[] param = new DbParameter[26];

                for (int i = 0; i < 26; i++)
                {
                    param[i] = insert.CreateParameter();
                }

                // qid carries the query id and is sent only to the non-correction procedure;
                // logVehicleCorBaseFee sends COR_UID instead.
                param[0].ParameterName = getParameterString("qid");
                param[0].Value = query.getQueryId();

                param[1].ParameterName = getParameterString("carrAcctNum");
                param[1].Value = query.getCarrierAccountNumber();

                param[2].ParameterName = getParameterString("fltNbr");
                param[2].Value = query.getFleetNumber();

                param[3].ParameterName = getParameterString("fleetExpCCYY");
                param[3].Value = query.getRegYear();

                param[4].ParameterName = getParameterString("fleetExpMM");
                param[4].Value = query.getRegMonth();

                param[5].ParameterName = getParameterString("supNbr");
                param[5].Value = query.getSupplementNumber();

                param[6].ParameterName = getParameterString("in_vinlist");
                // The vehicle ids go through getListAsString with '|' as the separator argument,
                // so the procedure receives all of the record's ids in this one parameter.
                param[6].Value = getListAsString(record.getVehicleIds(), '|');

                param[7].ParameterName = getParameterString("WEIGHT_FEE_M");
                // The double is cast to decimal and then rounded to two places with
                // MidpointRounding.AwayFromZero. For example, 12.345 becomes 12.35 and -12.345
                // becomes -12.35, where default banker's rounding would give 12.34. Every amount
                // from the record below follows the same rule.
                param[7].Value = Decimal.Round((decimal)record.WeightFeeM, 2, MidpointRounding.AwayFromZero);

                param[8].ParameterName = getParameterString("TRAILER_FEE_F");
                // A null trailer fee flag is sent as an empty string, not as NULL.
                param[8].Value = record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag();

                param[9].ParameterName = getParameterString("PERMIT_CRD_FEE_M");
                // Permit credit, ad valorem tax and base extra are sent as the double 0 rather
                // than taken from the record. The same holds for the two similar zero slots below.
                param[9].Value = 0d;

                param[10].ParameterName = getParameterString("ADVALOREM_TAX_M");
                param[10].Value = 0d;

                param[11].ParameterName = getParameterString("BASE_M");
                // BASE_M comes from BaseRegfeem and BASE_CREDIT_M from BaseRegCreditM, both with
                // the two-decimal rounding.
                param[11].Value = Decimal.Round((decimal)record.BaseRegfeem, 2, MidpointRounding.AwayFromZero);

                param[12].ParameterName = getParameterString("BASE_EXTRA_M");
                param[12].Value = 0d;

                param[13].ParameterName = getParameterString("WEIGHT_CREDIT_M");
                param[13].Value = Decimal.Round((decimal)record.WeightCreditM, 2, MidpointRounding.AwayFromZero);

                param[14].ParameterName = getParameterString("lastUpdtUserId");
                // Rows are stamped with the fixed user id FeeCalc, not the signed-in user.
                param[14].Value = "FeeCalc";

                // OUT_SQLCODE is declared as an Int32 output with no input value.
                param[15].ParameterName = getParameterString("OUT_SQLCODE");
                param[15].DbType = DbType.Int32;
                param[15].Direction = ParameterDirection.Output;

                // Age, base credit, excess weight credit, light vehicle, electric and hybrid
                // amounts each travel as separate fee and credit values. The slot numbers differ
                // from the correction call, so the two methods cannot share a fill order.
                param[16].ParameterName = getParameterString("AGE_FEE_M");
                param[16].Value = Decimal.Round((decimal)record.AgeFeeM, 2, MidpointRounding.AwayFromZero);

                param[17].ParameterName = getParameterString("AGE_CREDIT_M");
                param[17].Value = Decimal.Round((decimal)record.AgeCreditM, 2, MidpointRounding.AwayFromZero);

                param[18].ParameterName = getParameterString("BASE_CREDIT_M");
                param[18].Value = Decimal.Round((decimal)record.BaseRegCreditM, 2, MidpointRounding.AwayFromZero);

                param[19].ParameterName = getParameterString("WEIGHT_EXCESS_CREDIT_M");
                param[19].Value = Decimal.Round((decimal)record.WeightExcessCredit, 2, MidpointRounding.AwayFromZero);

                param[20].ParameterName = getParameterString("LIGHT_VEH_FEE_M");
                param[20].Value = Decimal.Round((decimal)record.LightVehicleFeeM, 2, MidpointRounding.AwayFromZero);

                param[21].ParameterName = getParameterString("LIGHT_VEH_CREDIT_M");
                param[21].Value = Decimal.Round((decimal)record.LightVehicleCreditM, 2, MidpointRounding.AwayFromZero);

                
                param[22].ParameterName = getParameterString("ELECTRIC_FEE_M");
                param[22].Value = Decimal.Round((decimal)record.ElectricFee, 2, MidpointRounding.AwayFromZero);

                param[23].ParameterName = getParameterString("ELECTRIC_CREDIT_M");
                param[23].Value = Decimal.Round((decimal)record.ElectricCredit, 2, MidpointRounding.AwayFromZero);

                param[24].ParameterName = getParameterString("HYBRID_FEE_M");
                param[24].Value = Decimal.Round((decimal)record.HybridFee, 2, MidpointRounding.AwayFromZero);

                param[25].ParameterName = getParameterString("HYBRID_CREDIT_M");
                param[25].Value = Decimal.Round((decimal)record.HybridCredit, 2, MidpointRounding.AwayFromZero);

                for (int i = 0; i < 26; i++)
                {
                    insert.Parameters.Add(param[i]);
                }

                // For a stored procedure, the count is the total of rows the procedure reports as
                // affected, or -1 when it reports none. Callers should not read it as a vehicle
                // count.
                count = insert.ExecuteNonQuery();

                logger.Debug("Query Result = " + count.ToString());
            }
            catch (DbException dbe)
            {
                // Database errors are rethrown after logging. Other errors become a generic
                // Exception that names only the procedure.
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE + "");
            }
            finally
            {
                // This is a non-query, so there is no reader, and null goes in the reader
                // position.
                disConnect(null, insert, conn);
            }

            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + count.ToString());
            logger.Debug("EXIT");

            return count;
        }

        /// <summary>
        /// Correction counterpart of logVehicleBaseFee: it calls INSERTVEHICLECORBASEFEE with 27
        /// parameters. qid is dropped, COR_UID and a zero TAG_CREDIT_M are added, and the same
        /// two-decimal, away-from-zero rounding applies. The permit credit slot is named
        /// PERMIT_CREDIT_FEE_M here and PERMIT_CRD_FEE_M in the non-correction call, so each name
        /// must follow its own procedure's signature.
        /// </summary>
        public override int logVehicleCorBaseFee(VehicleFeeBaseRecord record)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeBaseRecord --> " + (record == null ? null : record.ToString()));

            Query query = record.getQuery();

            int count = 0;

            DbConnection conn = null;
            DbCommand insert = null;

            try
            {
                conn = getDatabaseConnectionSql();
                insert = conn.CreateCommand();
                insert.CommandType = CommandType.StoredProcedure;
                insert.CommandText = INSERTVEHICLECORBASEFEE;

                // Twenty-seven slots; the array size and both loops must change together if the
                // procedure signature changes.
                DbParameter[] param = new DbParameter[27];

                for (int i = 0; i < 27; i++)
                {
                    param[i] = insert.CreateParameter();
                }

                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = query.getCarrierAccountNumber();

                param[1].ParameterName = getParameterString("fltNbr");
                param[1].Value = query.getFleetNumber();

                param[2].ParameterName = getParameterString("fleetExpCCYY");
                param[2].Value = query.getRegYear();

                param[3].ParameterName = getParameterString("fleetExpMM");
                param[3].Value = query.getRegMonth();

                param[4].ParameterName = getParameterString("supNbr");
                param[4].Value = query.getSupplementNumber();

                // Same '|'-separated vehicle id list as the non-correction call.
                param[5].ParameterName = getParameterString("in_vinlist");
                param[5].Value = getListAsString(record.getVehicleIds(), '|');

                param[6].ParameterName = getParameterString("TRAILER_FEE_F");
                param[6].Value = record.getTrailerFeeFlag() == null ? "" : record.getTrailerFeeFlag();

                param[7].ParameterName = getParameterString("PERMIT_CREDIT_FEE_M");
                param[7].Value = 0d;

                param[8].ParameterName = getParameterString("ADVALOREM_TAX_M");
                param[8].Value = 0d;

                param[9].ParameterName = getParameterString("BASE_M");
                param[9].Value = Decimal.Round((decimal)record.BaseRegfeem, 2, MidpointRounding.AwayFromZero);

                param[10].ParameterName = getParameterString("BASE_EXTRA_M");
                param[10].Value = 0d;

                // TAG_CREDIT_M exists only for the correction procedure and is always 0.
                param[11].ParameterName = getParameterString("TAG_CREDIT_M");
                param[11].Value = 0d;

                param[12].ParameterName = getParameterString("BASE_CREDIT_M");
                param[12].Value = Decimal.Round((decimal)record.BaseRegCreditM, 2, MidpointRounding.AwayFromZero);

                param[13].ParameterName = getParameterString("lastUpdtUserId");
                param[13].Value = "FeeCalc";

                param[14].ParameterName = getParameterString("OUT_SQLCODE");
                param[14].DbType = DbType.Int32;
                param[14].Direction = ParameterDirection.Output;

                param[15].ParameterName = getParameterString("COR_UID");
                // COR_UID is converted to decimal here, while the read methods bind it as an int.
                param[15].Value = Convert.ToDecimal(query.getCorUid());

                param[16].ParameterName = getParameterString("WEIGHT_FEE_M");
                param[16].Value = Decimal.Round((decimal)record.WeightFeeM, 2, MidpointRounding.AwayFromZero);

                param[17].ParameterName = getParameterString("WEIGHT_CREDIT_M");
                param[17].Value = Decimal.Round((decimal)record.WeightCreditM, 2, MidpointRounding.AwayFromZero);

                param[18].ParameterName = getParameterString("WEIGHT_EXCESS_CREDIT_M");
                param[18].Value = Decimal.Round((decimal)record.WeightExcessCredit, 2, MidpointRounding.AwayFromZero);

                param[19].ParameterName = getParameterString("LIGHT_VEH_FEE_M");
                param[19].Value = Decimal.Round((decimal)record.LightVehicleFeeM, 2, MidpointRounding.AwayFromZero);

                param[20].ParameterName = getParameterString("LIGHT_VEH_CREDIT_M");
                param[20].Value = Decimal.Round((decimal)record.LightVehicleCreditM, 2, MidpointRounding.AwayFromZero);

                param[21].ParameterName = getParameterString("AGE_FEE_M");
                param[21].Value = Decimal.Round((decimal)record.AgeFeeM, 2, MidpointRounding.AwayFromZero);

                param[22].ParameterName = getParameterString("AGE_CREDIT_M");
                param[22].Value = Decimal.Round((decimal)record.AgeCreditM, 2, MidpointRounding.AwayFromZero);

                
                param[23].ParameterName = getParameterString("ELECTRIC_FEE_M");
                param[23].Value = Decimal.Round((decimal)record.ElectricFee, 2, MidpointRounding.AwayFromZero);

                param[24].ParameterName = getParameterString("ELECTRIC_CREDIT_M");
                param[24].Value = Decimal.Round((decimal)record.ElectricCredit, 2, MidpointRounding.AwayFromZero);

                param[25].ParameterName = getParameterString("HYBRID_FEE_M");
                param[25].Value = Decimal.Round((decimal)record.HybridFee, 2, MidpointRounding.AwayFromZero);

                param[26].ParameterName = getParameterString("HYBRID_CREDIT_M");
                param[26].Value = Decimal.Round((decimal)record.HybridCredit, 2, MidpointRounding.AwayFromZero);

                for (int i = 0; i < 27; i++)
                {
                    insert.Parameters.Add(param[i]);
                }

                // The count is reported the same way as in logVehicleBaseFee.
                count = insert.ExecuteNonQuery();

                logger.Debug("Query Result = " + count.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + INSERTVEHICLEBASEFEE + "");
            }
            finally
            {
                disConnect(null, insert, conn);
            }

            logger.Debug(INSERTVEHICLEBASEFEE + " :: " + count.ToString());
            logger.Debug("EXIT");

            return count;
        }

        /// <summary>
        /// Loads one page of vehicles for the supplement and builds a VehicleFee per row, holding
        /// its new VehicleBase. For some supplement types it also attaches an old VehicleBase for
        /// differential fees. startIndex and endIndex go straight to the procedure. Fleet transfers
        /// and renewals with a complete old fleet are handed to getVehicles_FTF. Per row,
        /// getVehicleFeeList, getOldVehicles_AMF, getOldVehicles_ADX and
        /// getVehSupEffDtForAddWithTransfer may each open a connection and run a query while this
        /// reader stays open, so one page costs several extra round trips per vehicle.
        /// </summary>
        public override List<VehicleFee> getVehicles(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            List<VehicleFee> vehicleList = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;
            VehicleBase oldVehBaseObj = null;
            int count = 0;
            int recCount = 0;

            // The query's keys are copied into locals once; the same values feed the parameters
            // and the month count for every row.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            string supplementType = query.getSupplementType();

            string feeComputationType = query.getFeeComputationType();
            string serviceType = null;

            logger.Debug("Start Index : " + startIndex + " End Index: " + endIndex);
            logger.Debug("getVehicles --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " supplementType : " + supplementType + ")");

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandType = CommandType.StoredProcedure;
                DbParameter[] param = null;
                int size = 0;

                // AUDIT and ERROR_CORRECTION, matched ignoring case, select the _E procedures,
                // which need nine slots because of corUid; every other type uses eight. The size
                // chosen here and the slot filling below both test the fee computation type, so
                // the two must stay in step.
                if (StringUtils.equalsIgnoreCaseOr(feeComputationType, FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        size = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ_E");
                        select.CommandText = E_ADJ_VEHICLE_INFO;
                        param = new DbParameter[size];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        size = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC_E");
                        select.CommandText = E_CHC_VEHICLE_INFO;
                        param = new DbParameter[size];
                    }
                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(SupplementServiceTypes.RENEWAL)) && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        // Returning inside the try still runs the finally block, which releases
                        // the command and connection opened above. getVehicles_FTF opens its own.
                        vehicleList = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleList;
                    }
                    else
                    {
                        size = 9;
                        logger.Debug("calling storedprocedure GETVEHICLES_E");
                        select.CommandText = E_VEHICLE_INFO;
                        param = new DbParameter[size];
                    }
                }
                else
                {
                    if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_JURISDICTION))
                    {
                        size = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_ADJ");
                        select.CommandText = ADJ_VEHICLE_INFO;
                        param = new DbParameter[size];
                    }
                    else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        size = 8;
                        logger.Debug("calling storedprocedure GETVEHICLES_CHC");
                        select.CommandText = CHC_VEHICLE_INFO;
                        param = new DbParameter[size];
                    }
                    else if ((supplementType.Equals(SupplementServiceTypes.FLEET_TRANSFER) || supplementType.Equals(SupplementServiceTypes.RENEWAL)) && (query.getOldFleetBase() != null && query.getOldFleetBase().getFleetNumber() != 0 && query.getOldFleetBase().getFleetExpiryMonth() != 0 && query.getOldFleetBase().getFleetExpiryYear() != 0))
                    {
                        // Non-audit twin of the FTF hand-off above, under the same completeness
                        // test on the old fleet base.
                        vehicleList = getVehicles_FTF(query, startIndex, endIndex);
                        return vehicleList;
                    }
                    else
                    {
                        logger.Debug("calling storedprocedure GETVEHICLES");
                        select.CommandText = VEHICLE_INFO;
                        size = 8;
                        param = new DbParameter[size];
                    }
                }
                // Every slot is created before naming, whichever procedure was chosen. Slots 0 to
                // 6 are shared by all six procedures: account, fleet, expiry month, expiry year,
                // supplement number and the two page bounds.
                for (int i = 0; i < size; i++)
                {
                    param[i] = select.CreateParameter();
                }

                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = accountNbr;
                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fleetNbr;
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = fleetExpMM;
                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = flteetExpCCYY;
                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supplementNbr;
                param[5].ParameterName = getParameterString("startIndex");
                param[5].Value = startIndex;
                param[6].ParameterName = getParameterString("endIndex");
                param[6].Value = endIndex;
                // For the nine-slot procedures, slot 7 is corUid and slot 8 is OUT_SQLCODE. For
                // the eight-slot ones, OUT_SQLCODE sits in slot 7.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    param[7].ParameterName = getParameterString("corUid");
                    param[7].Value = query.getCorUid();
                    param[8].ParameterName = getParameterString("OUT_SQLCODE");
                    param[8].Direction = ParameterDirection.Output;
                    param[8].DbType = DbType.Int32;
                }
                else
                {
                    param[7].ParameterName = getParameterString("OUT_SQLCODE");
                    param[7].Direction = ParameterDirection.Output;
                    param[7].DbType = DbType.Int32;
                }

                for (int i = 0; i < size; i++)
                {
                    select.Parameters.Add(param[i]);
                }

                // The reader streams rows, so the connection stays in use until the finally block
                // hands it to disConnect.
                rset = select.ExecuteReader();

                while (rset != null && rset.Read())
                {
                    vehFeeObj = new VehicleFee();
                    vehBaseObj = new VehicleBase();

                    recCount = rset.RecordsAffected;

                    // GetString throws when the value is NULL. BODY_STYLE_I, ADM_F,
                    // CNTY_PLATE_NBR, VIN_I, FUEL_TYPE_I and the flag columns read this way must
                    // therefore be non-null. Columns that may be NULL go through DBNull checks or
                    // the getStringValue, getIntValue and getDateTimeValue helpers.
                    string bodyStyle = rset.GetString(rset.GetOrdinal("BODY_STYLE_I"));

                    setVehicleType(vehBaseObj, bodyStyle);
                    // Only body styles 3S and 5S copy TRL_LST_FEE_CCYY into the next fee
                    // calculation year, and a NULL there becomes an empty string. Other body
                    // styles leave that field unset.
                    if (bodyStyle.Equals("3S") || bodyStyle.Equals("5S"))
                    {
                        vehBaseObj.setNextFeeCalcYear((rset["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : rset["TRL_LST_FEE_CCYY"].ToString()));
                    }

                    // Missing special permit, new sticker and luggage flags default to N.
                    string splPmtFlag = rset["SPL_PMT_F"] == DBNull.Value ? "N" : rset["SPL_PMT_F"].ToString();
                    vehBaseObj.SpecialPermitFlag = splPmtFlag;

                    string newStkrFlag = rset["NEW_STKR_F"] == DBNull.Value ? "N" : rset["NEW_STKR_F"].ToString();
                    vehBaseObj.NewStickerFlag = newStkrFlag;

                    string luggageFlag = rset["LUGGAGE_F"] == DBNull.Value ? "N" : rset["LUGGAGE_F"].ToString();
                    vehBaseObj.LuggageRack = luggageFlag;

                    // Back fee weight, months and penalty date go through the helpers, so NULLs
                    // there are handled by getIntValue and getDateTimeValue rather than by the
                    // typed getters.
                    vehBaseObj.setBackFeeWeight(getIntValue(rset, "BACK_WEIGHT_Q"));

                    vehBaseObj.setBackFeeMonth(getIntValue(rset, "BACK_MONTH_Q"));
                    vehBaseObj.setBackFeePenaltyDt(getDateTimeValue(rset, "BCK_FEE_PENALTY_DT"));

                    // The personalised plate number is copied only for these seven supplement
                    // codes, matched ignoring case. A NULL plate becomes an empty string.
                    if (StringUtils.equalsIgnoreCaseOr(supplementType, "AAC", "AFL", "AVE", "RWC", "AXV", "RNC", "DEV"))
                    {
                        vehBaseObj.setPersonalisedPlateNumber(rset["PLATE_NBR"] == DBNull.Value ? "" : rset["PLATE_NBR"].ToString());
                    }
                    // ADM_F is set here and again further down from the same column, so both
                    // assignments hold the same value.
                    vehBaseObj.setAdmFlag(rset.GetString(rset.GetOrdinal("ADM_F")));
                    // A NULL TRL_FEE_INV_DT becomes DateTime.MinValue, so callers test for
                    // MinValue rather than null when no trailer invoice date exists.
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(rset["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rset["TRL_FEE_INV_DT"]));
                    vehBaseObj.setStickerCCYY(rset["STKR_CCYY"] == DBNull.Value ? "" : rset["STKR_CCYY"].ToString());

                    // County plate number and type must be non-null, while the credit month number
                    // and county weight go through getIntValue.
                    vehBaseObj.setCountryPlateNumber(rset.GetString(rset.GetOrdinal("CNTY_PLATE_NBR")));
                    vehBaseObj.setCountryPlateType(rset.GetString(rset.GetOrdinal("CNTY_PLATE_TYPE")));
                    vehBaseObj.setCreditMmNumber(getIntValue(rset, "CREDIT_MM_NBR"));

                    vehBaseObj.OverrideStickerFee = getStringValue(rset, "STKR_FEE_OVERRIDE_F");
                    vehBaseObj.OverrideTAFee = getStringValue(rset, "TEMP_AUTH_FEE_OVERRIDE_F");
                    vehBaseObj.setCountyWeight(getIntValue(rset, "CNTY_WGT"));

                    // VEH_ID is read as an int, stored as a trimmed string on the VehicleBase, and
                    // converted back to an int for the helpers that take a number.
                    String vehId = Convert.ToString(getIntValue(rset, "VEH_ID"));
                    vehBaseObj.setVehicleId(vehId.Trim());
                    string vin = rset.GetString(rset.GetOrdinal("VIN_I"));
                    vehBaseObj.setVin(vin.Trim());

                    List<String> paymentTypeList = new List<String>();
                    // getPaymentType is called once for every row, with the numeric vehicle id.
                    paymentTypeList = getPaymentType(query, Convert.ToInt32(vehId));

                    vehBaseObj.setPlateReturnedFlag(rset["PLATE_RETURNED_F"] == DBNull.Value ? "" : rset["PLATE_RETURNED_F"].ToString());
                    // PLATE_RETURNED_F is also set again further down from the same column; a NULL
                    // deletion date becomes DateTime.MinValue.
                    vehBaseObj.setDeletionDate(rset["DELETE_DT"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(rset["DELETE_DT"]));

                    int vehIdd = Convert.ToInt32(vehId);
                    int regId = getIntValue(rset, "REG_ID");

                    vehBaseObj.setRegId(regId);
                    int noOfSeats = getIntValue(rset, "SEATS_Q");
                    vehBaseObj.setSeats(noOfSeats);

                    // The factory price goes through getDoubleValue, but the purchase price and
                    // date below use typed getters.
                    double factoryPrice = getDoubleValue(rset, "FACTORY_M");
                    vehBaseObj.setFactoryPrice(factoryPrice);

                    // PURCHASE_D, PURCHASE_M and, further down, VEH_SUPP_EFF_D are read with typed
                    // getters and must not be NULL for any row.
                    DateTime purchaseDate = rset.GetDateTime(Convert.ToInt32(rset.GetOrdinal("PURCHASE_D")));
                    vehBaseObj.setPurchaseDate(purchaseDate);

                    decimal purchasePrice = rset.GetDecimal(rset.GetOrdinal("PURCHASE_M"));
                    vehBaseObj.setPurchasePrice((float)purchasePrice);

                    // The CAD purchase price is set to the same amount as PURCHASE_M, narrowed to
                    // float, without any conversion between currencies.
                    decimal purchasePriceCad = 0;
                    Query q = new Query();
                    q.setInvoiceDate(purchaseDate);
                    purchasePriceCad = purchasePrice;
                    vehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                    // Gross, unladen, model year, axle and combined axle values all go through
                    // getIntValue.
                    int grossWeight = getIntValue(rset, "GROSS_WEIGHT_Q");
                    vehBaseObj.setGrossWeight(grossWeight);
                    int unladenWeight = getIntValue(rset, "UNLADEN_WEIGHT_Q");
                    vehBaseObj.setUnladenWeight(unladenWeight);
                    string fuelType = rset.GetString(rset.GetOrdinal("FUEL_TYPE_I"));
                    vehBaseObj.setFuelType(fuelType);
                    int modelYear = getIntValue(rset, "MODEL_CCYY");
                    vehBaseObj.setModelYear(modelYear);
                    int axels = getIntValue(rset, "AXLES_Q");
                    vehBaseObj.setAxels(axels);
                    int combinedAxles = getIntValue(rset, "COMBINED_AXLES");
                    vehBaseObj.setCombinedAxels(combinedAxles);
                    // WEIGHT_GROUP_NBR is read as a short and widened for the setter.
                    short weightGrpNbr = getShortValue(rset, "WEIGHT_GROUP_NBR");
                    vehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                    // TonRating is filled from the INS_COMPANY_NAME column, and is empty when that
                    // column is NULL.
                    vehBaseObj.TonRating = rset["INS_COMPANY_NAME"] == DBNull.Value ? string.Empty : rset["INS_COMPANY_NAME"].ToString();

                    DateTime feeCompDate = DateTime.MinValue;
                    // The vehicle's supplement effective date becomes the fee computation date and
                    // the start of the month count below.
                    feeCompDate = rset.GetDateTime(Convert.ToInt32(rset.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBaseObj.setFeeComputationDate(feeCompDate);

                    int effMonth = feeCompDate.Month;
                    int effYear = feeCompDate.Year;
                    int totalMonth = 0;
                    // Counts months inclusively from the effective month to the fleet expiry
                    // month. Example: effective month 3 of year Y and expiry month 6 of year Y+1
                    // give 6 + 12 + 1 - 3 = 16, that is March to December (10) plus January to
                    // June (6). An effective date after the expiry month gives zero or a negative
                    // count.
                    totalMonth = fleetExpMM + (flteetExpCCYY - effYear) * 12 + 1 - effMonth;

                    logger.Debug("feeCompdate : " + feeCompDate);
                    logger.Debug("effMonth : " + effMonth);
                    logger.Debug("effYear : " + effYear);
                    logger.Debug("totalMonth : " + totalMonth);
                    vehBaseObj.setMonths(totalMonth);
                    // The second-half flag always starts as N for vehicles loaded here.
                    vehBaseObj.setSecondHalfFlag("N");

                    // The CALRARIO, RALROREL, MCO and CAB_CARD columns must be non-null because
                    // they are read with GetString; the cab card issue date goes through
                    // getDateTimeValue.
                    string calrarioFlag = rset.GetString(rset.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFlag);
                    string calrarioTrailerFlag = rset.GetString(rset.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    string ralrorelSpecTrkIndicator = rset.GetString(rset.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecTrkIndicator);
                    string colorSpecTrkIndicator = rset.GetString(rset.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(colorSpecTrkIndicator);
                    string mcoFlag = rset.GetString(rset.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mcoFlag);
                    string returnedFlag = rset["PLATE_RETURNED_F"] == DBNull.Value ? "" : rset["PLATE_RETURNED_F"].ToString();
                    vehBaseObj.setPlateReturnedFlag(returnedFlag);
                    string cabCardFlag = rset.GetString(rset.GetOrdinal("CAB_CARD_F"));
                    vehBaseObj.setCabCardFlag(cabCardFlag);
                    DateTime cabCardIssueDt = getDateTimeValue(rset, "CAB_CARD_ISSUE_DT");
                    vehBaseObj.setCabCardIssueDt(cabCardIssueDt);
                    string admFlag = rset.GetString(rset.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlag);
                    // XFR_FRM_FLT_NBR is read as a short and stored as its decimal string, so a
                    // NULL there depends on getShortValue.
                    string xferFromFlt = Convert.ToString(getShortValue(rset, "XFR_FRM_FLT_NBR"));
                    vehFeeObj.setTransferFromFleetNumber(xferFromFlt);
                    string xferFromPlateNumber = rset.GetString(rset.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(xferFromPlateNumber);
                    // The row's own service type, not the supplement type, decides the AFF skip
                    // and the COMBINED amend test below.
                    serviceType = rset.GetString(rset.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);

                    // A row whose SERVICE_TYPE_I equals AFF, ignoring case, is read but never
                    // added to the list. The returned list can therefore hold fewer entries than
                    // the page of rows.
                    if (StringUtils.equalsIgnoreCase(serviceType, "AFF"))
                    {
                    }
                    else
                    {
                        // The service transaction id is used only by the ADX branch below to find
                        // the vehicle being transferred from.
                        int tranId = getIntValue(rset, "SERVICE_TRANS_ID");
                        string personalFlag = rset.GetString(rset.GetOrdinal("PERSONALIZED_F"));
                        vehBaseObj.setPersonalizedFlag(personalFlag);
                        string distinctFlag = rset.GetString(rset.GetOrdinal("DISTINCTIVE_TAG_F"));
                        vehBaseObj.setDistinctiveTagFlag(distinctFlag);
                        string citationFlag = rset.GetString(rset.GetOrdinal("CITATION_F"));
                        vehBaseObj.setCitationFlag(citationFlag);
                        string chngOwnFlag = rset.GetString(rset.GetOrdinal("CHNG_OWNER_F"));
                        vehBaseObj.setChangeOwnerFlag(chngOwnFlag);
                        string replaceTagVal = "N";
                        string newPlateF = rset.GetString(rset.GetOrdinal("NEW_PLATE_F"));
                        vehBaseObj.NewPlateF = newPlateF;

                        string tearInd = rset.GetString(rset.GetOrdinal("TMP_AUTH_F"));
                        vehBaseObj.TearInd = tearInd;

                        // The lien holder goes through getStringValue, so a NULL there does not
                        // throw the way the flag columns around it would.
                        string lienHolder = getStringValue(rset, "LIEN_HOLDER");
                        vehBaseObj.LienHolder = lienHolder;

                        string xferPlateType = rset.GetString(rset.GetOrdinal("XFR_PLATE_TYPE"));
                        // Replace tag becomes Y only when NEW_PLATE_F is exactly Y and both the
                        // transfer plate number and the plate type are non-blank after trimming.
                        // For example, NEW_PLATE_F Y with a filled plate number but an all-space
                        // plate type leaves it N.
                        if (newPlateF != null && newPlateF.Equals("Y")
                                && xferFromPlateNumber != null && xferFromPlateNumber.Trim().Length > 0
                                && xferPlateType != null && xferPlateType.Trim().Length > 0)
                        {
                            replaceTagVal = "Y";
                        }
                        vehBaseObj.setReplaceTag(replaceTagVal);

                        // The penalty flag always starts as N here.
                        string penaltyFlag = "N";
                        vehBaseObj.setPenaltyFlag(penaltyFlag);

                        /* adding code to get non_use flag for non-use jurisdictions being added */
                        vehBaseObj.NonUseF = getStringValue(rset, "NON_USE_F");

                        // Only audit and error-correction runs attach the vehicle's existing fee
                        // records, at the cost of one extra procedure call per vehicle.
                        if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), new string[] { FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION }))
                        {
                            VehicleFeeList vehFeeList = getVehicleFeeList(query, vehId);
                            logger.Debug("Setting Vehicle Fee List to VehicleBase. VehicleFeelist:" + (vehFeeList == null ? null : vehFeeList.ToString()));
                            vehBaseObj.setVehicleFeeList(vehFeeList);
                        }

                        // The new base is attached before any old base is built, so getVehicleCopy
                        // below copies a fully populated object.
                        vehFeeObj.setNewVehicleBase(vehBaseObj);

                        logger.Debug("getVehicles NewVehBaseObj : " + (vehBaseObj == null ? null : vehBaseObj.ToString()));

                        /*
                         * the driver class requires prior fee effective date, mostly for calculating month to prorate
                         * and for vin and record changes which generates differential transactions (amf). Hence populating
                         * the old vehicle base data into a vehicle base object and appending it to the vehicle fee object, oldVehicleBase attribute
                         * */
                        //populating for WGT, CHC
                        if (supplementType.Equals(SupplementServiceTypes.WEIGHT_CHANGE)
                                || supplementType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                        {
                            //fetch the previous info, use the returned objects setter method and set it to this
                            oldVehBaseObj = getVehicleCopy(vehBaseObj); //cloning the vehicle base object
                            // For weight change and change carrier type, the old base is a copy of
                            // the new one with two dates replaced. The fee computation date comes
                            // from getVehSupEffDtForWgtChange, and the added date comes from
                            // getVehSupEffDtWhenAdded.
                            DateTime suppEffDate = getVehSupEffDtForWgtChange(query, vehId);
                            oldVehBaseObj.setFeeComputationDate(suppEffDate);
                            DateTime vehSuppEffDateAdded = getVehSupEffDtWhenAdded(query, vehId);
                            oldVehBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDateAdded);
                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                            logger.Debug("getVehicles OldVehBaseObj for WGT/CHC : " + (oldVehBaseObj == null ? null : oldVehBaseObj.ToString()));
                        }

                        // An AMEND_VEHICLE or AME supplement, matched ignoring case, or a COMBINED
                        // supplement whose row service type is AMEND_VEHICLE, loads the old base
                        // from getOldVehicles_AMF. That lookup uses the vehicle id, and the new
                        // base's month count then replaces the one computed for the old base.
                        if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME)
                                ||
                                (supplementType.Equals(SupplementServiceTypes.COMBINED)
                                        && serviceType.Equals(SupplementServiceTypes.AMEND_VEHICLE)))
                        {
                            oldVehBaseObj = new VehicleBase();
                            //update select for AMEND. pick case from query as we want to reuse this for driver as well.
                            oldVehBaseObj = getOldVehicles_AMF(query, vehIdd);
                            // The new base's month count overwrites the one computed in
                            // getOldVehicles_AMF, so both bases carry the same number of months.
                            int months = vehBaseObj.getMonths();
                            oldVehBaseObj.setMonths(months);
                            // The added date comes from a separate lookup, one more query for each
                            // amended vehicle.
                            DateTime vehSuppEffDateAdded = getVehSupEffDtWhenAdded(query, vehId);
                            oldVehBaseObj.setVehSuppEffDtWhenAdded(vehSuppEffDateAdded);
                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                            logger.Debug("getVehicles OldVehBaseObj for AMF : " + (oldVehBaseObj == null ? null : oldVehBaseObj.ToString()));
                        }

                        // For ADD_WITH_TRANSFER, the old base is the vehicle being transferred
                        // from, found by SERVICE_TRANS_ID rather than by this row's vehicle id.
                        if (supplementType.Equals(SupplementServiceTypes.ADD_WITH_TRANSFER))
                        {
                            oldVehBaseObj = new VehicleBase();
                            oldVehBaseObj = getOldVehicles_ADX(query, tranId);
                            int months = vehBaseObj.getMonths();
                            oldVehBaseObj.setMonths(months);
                            // The effective date is then looked up by the old vehicle's id, which
                            // replaces the fee date read inside getOldVehicles_ADX.
                            string vehID = oldVehBaseObj.getVehicleId();
                            DateTime suppEffDate = getVehSupEffDtForAddWithTransfer(query, vehID);
                            oldVehBaseObj.setFeeComputationDate(suppEffDate);
                            vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                            logger.Debug("getVehicles OldVehBaseObj for ADX : " + (oldVehBaseObj == null ? null : oldVehBaseObj.ToString()));
                        }

                        logger.Debug("getVehicles VehicleFee Obj : " + (vehFeeObj == null ? null : vehFeeObj.ToString()));
                        vehicleList.Add(vehFeeObj);
                        count++;
                    }
                }
            }
            catch (DbException dbe)
            {
                // Both catches rethrow without logging, unlike the other methods here; the finally
                // still hands the resources to disConnect.
                throw dbe;
            }
            catch (Exception exe)
            {
                throw exe;
            }
            finally
            {
                disConnect(rset, select, conn);
            }
            return vehicleList;
        }

        /// <summary>
        /// Reads the fleet row for the supplement into a FleetBase and sets it as the new fleet of
        /// a FleetFee. The procedure is GETFLEETFEE, or one of two _E procedures chosen by fee
        /// computation type and supplement type. A CHC row also loads the old fleet. After the
        /// reader closes, a non-null old fleet base on the query overrides whichever old fleet was
        /// set. If no row comes back, the FleetFee has no new fleet.
        /// </summary>
        public override FleetFee getFleetFee(Query query)
        {
            logger.Debug("ENTRY");
            FleetFee fleetFee = new FleetFee();
            FleetBase fleetBase = new FleetBase();

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;
            int retCode = -1;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // corUid is bound only on the audit and correction paths.
            int corUid = query.getCorUid();
            logger.Debug("getFleetFee --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandType = CommandType.StoredProcedure;
                DbParameter[] param = null;
                int size = 0;
                // The two _E procedures differ only in name; both take corUid before OUT_SQLCODE.
                // That is why the two inner branches below fill identical slots.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        size = 7;
                        select.CommandText = E_FLEET_FEE_INFO_CHC;
                        param = new DbParameter[size];
                    }
                    else
                    {
                        size = 7;
                        select.CommandText = E_FLEET_FEE_INFO;
                        param = new DbParameter[size];
                    }
                }
                else
                {
                    // Six slots for the plain procedure: the five keys and OUT_SQLCODE.
                    size = 6;
                    select.CommandText = FLEET_FEE_INFO;
                    param = new DbParameter[size];
                }

                for (int i = 0; i < size; i++)
                {
                    param[i] = select.CreateParameter();
                }

                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = accountNbr;
                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fleetNbr;
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = fleetExpMM;
                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = flteetExpCCYY;
                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supplementNbr;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        param[5].ParameterName = getParameterString("corUid");
                        param[5].Value = corUid;
                        param[6].ParameterName = getParameterString("OUT_SQLCODE");
                        param[6].Direction = ParameterDirection.Output;
                        param[6].DbType = DbType.Int32;
                    }
                    else
                    {
                        param[5].ParameterName = getParameterString("corUid");
                        param[5].Value = corUid;
                        param[6].ParameterName = getParameterString("OUT_SQLCODE");
                        param[6].Direction = ParameterDirection.Output;
                        param[6].DbType = DbType.Int32;
                    }
                }
                else
                {
                    param[5].ParameterName = getParameterString("OUT_SQLCODE");
                    param[5].Direction = ParameterDirection.Output;
                    param[5].DbType = DbType.Int32;
                }

                for (int i = 0; i < size; i++)
                {
                    select.Parameters.Add(param[i]);
                }

                // All the columns read below, except FL_EFF_DT and CMV_DISC_PERC, use GetString or
                // GetDateTime, so they must be non-null in every branch's result.
                rset = select.ExecuteReader();

                // With several rows, each one overwrites the same FleetBase, so the last row wins.
                while (rset != null && rset.Read())
                {
                    string carrierType = rset.GetString(rset.GetOrdinal("FLT_CARRIER_TYPE_I"));
                    fleetBase.setCarrierType(carrierType);
                    string commClass = rset.GetString(rset.GetOrdinal("COMMODITY_CLASS_I"));
                    fleetBase.setCommadityClass(commClass);
                    DateTime effDate = rset.GetDateTime(rset.GetOrdinal("SUPP_EFF_D"));
                    fleetBase.setEffectiveDate(effDate);
                    // FL_EFF_DT is read only when checkIfExists finds that column in the result,
                    // so procedures with and without it both work.
                    if (checkIfExists(rset, "FL_EFF_DT"))
                    {
                        fleetBase.FleetEffectiveDate = rset.GetDateTime(rset.GetOrdinal("FL_EFF_DT"));
                    }
                    string wyIntraSt = rset.GetString(rset.GetOrdinal("WY_INTRA_ST_F"));
                    fleetBase.setWyIntraStF(wyIntraSt);
                    string mailF = rset.GetString(rset.GetOrdinal("MAIL_F"));
                    fleetBase.setShippingOverrideF(mailF);
                    // Expiry month and year, fleet number and a zero total travel come from the
                    // query, not from the row.
                    fleetBase.setFleetExpiryMonth(query.getRegMonth());
                    fleetBase.setFleetExpiryYear(query.getRegYear());
                    fleetBase.setTotalTravel(0);
                    fleetBase.setFleetNumber(fleetNbr);

                    // The row's supplement type is stored on the FleetFee and decides the CHC
                    // lookup below.
                    string suppType = rset.GetString(rset.GetOrdinal("SUPP_TYPE_I"));
                    fleetBase.CMVFleetType = rset.GetString(rset.GetOrdinal("CMV_FL_TYPE"));
                    fleetBase.CustomHarvester = rset.GetString(rset.GetOrdinal("CUSTOM_HARVEST_F"));
                    fleetBase.CMVFeeExempt = rset.GetString(rset.GetOrdinal("CMV_FEE_EXEMPT_F"));
                    // The new fleet is set only inside the loop, so it stays unset when no row is
                    // returned.
                    fleetFee.setSupplementType(suppType);
                    fleetFee.setNewFleet(fleetBase);
                    // CMV_DISC_PERC goes through getIntValue here, while getOldFleetFee and
                    // getOldFleetForCHC use GetInt32, which throws on NULL.
                    fleetBase.DiscountedCMVPerc = getIntValue(rset, "CMV_DISC_PERC");
                    fleetBase.IsDiscountedCMV = rset.GetString(rset.GetOrdinal("IS_CMV_DISC_AVAILABLE"));
					
                    logger.Debug("getFleetFee --> (FLT_CARRIER_TYPE_I : " + carrierType + " COMMODITY_CLASS_I : " + commClass + " SUPP_EFF_D : " + effDate + " SUPP_TYPE_I : " + suppType + " FLT_NBR : " + fleetNbr + " WY_INTRA_ST_F : " + wyIntraSt + ")");

                    // Case-sensitive comparison with the row's SUPP_TYPE_I. A CHC row calls
                    // getOldFleetForCHC, which opens another connection while this reader is still
                    // open.
                    if (suppType.Equals(SupplementServiceTypes.CHANGE_CARRIER_TYPE))
                    {
                        fleetFee.setOldFleet(getOldFleetForCHC(query));
                    }
                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + FLEET_FEE_INFO + "");
            }
            finally
            {
                disConnect(rset, select, conn);
            }
            // Runs after the reader is released, so an old fleet base supplied on the query always
            // takes precedence over one loaded for CHC.
            if (query != null && query.getOldFleetBase() != null)
            {
                fleetFee.setOldFleet(query.getOldFleetBase());
            }
            return fleetFee;
        }

        /// <summary>
        /// Builds one vehicle's previous state for an amend from three result sets of a single
        /// procedure call. The first set holds service flags and plate data. The second holds VIN,
        /// weights, fuel, axles, body style and seats. The third holds sticker year, effective
        /// date, prices and weight group. A set with no rows leaves its fields at VehicleBase
        /// defaults, and a missing set simply makes NextResult return false. A non-null object is
        /// always returned.
        /// </summary>
        public override VehicleBase getOldVehicles_AMF(Query query, int vehId)
        {
            logger.Debug("ENTRY");

            VehicleFee vehFeeObj = null;
            VehicleBase oldVehBaseObj = null;

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            // The fleet keys serve both the parameters and the month count in the third set.
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();

            logger.Debug("getOldVehicles_AMF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                DbParameter[] param = null;
                select.CommandType = CommandType.StoredProcedure;
                int size = 0;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    size = 8;
                    // In audit and correction runs, an EOD level of vehicle, matched ignoring
                    // case, selects GETOLDVEHICLE_AMF_E; any other level selects the _AUD variant.
                    // Both take the same eight slots.
                    if (StringUtils.equalsIgnoreCaseOr(query.getEodLevel(), new string[] { "vehicle" }))
                    {
                        select.CommandText = E_AMF_OLD_VEHICLE_INFO;
                    }
                    else
                    {
                        select.CommandText = E_AMF_OLD_VEHICLE_INFO_AUDIT;
                    }

                    param = new DbParameter[size];
                }
                else
                {
                    // Seven slots for the plain procedure: five keys, the vehicle id and
                    // OUT_SQLCODE.
                    size = 7;
                    select.CommandText = AMF_OLD_VEHICLE_INFO;
                    param = new DbParameter[size];
                }

                for (int i = 0; i < size; i++)
                {
                    param[i] = select.CreateParameter();
                }

                // Slot 5 carries the vehicle id on every path; slots 6 and 7 depend on the fee
                // computation type, as in getVehicles.
                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = accountNbr;
                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fleetNbr;
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = fleetExpMM;
                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = flteetExpCCYY;
                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supplementNbr;
                param[5].ParameterName = getParameterString("vehId");
                param[5].Value = vehId;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    param[6].ParameterName = getParameterString("corUid");
                    param[6].Value = query.getCorUid();
                    param[7].ParameterName = getParameterString("OUT_SQLCODE");
                    param[7].Direction = ParameterDirection.Output;
                    param[7].DbType = DbType.Int32;
                }
                else
                {
                    param[6].ParameterName = getParameterString("OUT_SQLCODE");
                    param[6].Direction = ParameterDirection.Output;
                    param[6].DbType = DbType.Int32;
                }

                for (int i = 0; i < size; i++)
                {
                    select.Parameters.Add(param[i]);
                }

                // Everything below reads from this one reader, stepping through its result sets in
                // order.
                rset = select.ExecuteReader();
                // The result object is created before any row is read, so an empty first set still
                // yields a non-null VehicleBase.
                vehFeeObj = new VehicleFee();
                oldVehBaseObj = new VehicleBase();

                // In each set, later rows overwrite the same fields, so the last row wins.
                while (rset != null && rset.Read())
                {
                    string vehIdd = Convert.ToString(vehId);
                    // The vehicle id comes from the argument, not from the row, and is set only
                    // when the first set has a row.
                    oldVehBaseObj.setVehicleId(vehIdd);

                    // The service type is stored on a local VehicleFee, not on the returned base.
                    string serviceType = rset.GetString(rset.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);
                    // A NULL trailer invoice date becomes DateTime.MinValue, as in getVehicles.
                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(rset["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rset["TRL_FEE_INV_DT"]));
                    string COL_F = rset.GetString(rset.GetOrdinal("CALRARIO_F"));
                    oldVehBaseObj.setCalrarioFlag(COL_F);
                    string COLTRL_F = rset.GetString(rset.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehBaseObj.setCalrarioTrailerFlag(COLTRL_F);
                    string admFlag = rset.GetString(rset.GetOrdinal("ADM_F"));
                    oldVehBaseObj.setAdmFlag(admFlag);
                    string ralrorelSpecTrkIndicator = rset.GetString(rset.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecTrkIndicator);
                    string colorSpecTrkIndicator = rset.GetString(rset.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehBaseObj.setCalrarioSpecialTrackIndicator(colorSpecTrkIndicator);
                    string MCO_F = rset.GetString(rset.GetOrdinal("MCO_F"));
                    oldVehBaseObj.setMcoFlag(MCO_F);
                    // PLATE_RETURNED_F is read with GetString here, so it must be non-null.
                    // getVehicles tolerates NULL in the same column.
                    string PLATE_RETURNED_F = rset.GetString(rset.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehBaseObj.setPlateReturnedFlag(PLATE_RETURNED_F);
                    DateTime VEH_SERVICE_TS = rset.GetDateTime(rset.GetOrdinal("VEH_SERVICE_TS"));
                    // The second-half flag always starts as N here.
                    oldVehBaseObj.setSecondHalfFlag("N");
                    string personalFlag = rset.GetString(rset.GetOrdinal("PERSONALIZED_F"));
                    oldVehBaseObj.setPersonalizedFlag(personalFlag);
                    string distinctFlag = rset.GetString(rset.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehBaseObj.setDistinctiveTagFlag(distinctFlag);
                    string citationFlag = rset.GetString(rset.GetOrdinal("CITATION_F"));
                    oldVehBaseObj.setCitationFlag(citationFlag);
                    string ownerFlag = rset.GetString(rset.GetOrdinal("CHNG_OWNER_F"));
                    oldVehBaseObj.setChangeOwnerFlag(ownerFlag);
                    string replaceTagVal = "N";
                    string newPlateF = rset.GetString(rset.GetOrdinal("NEW_PLATE_F"));
                    string xferPlateType = rset.GetString(rset.GetOrdinal("XFR_PLATE_TYPE"));
                    string xferPlateNbr = rset.GetString(rset.GetOrdinal("XFR_PLATE_NBR"));
                    // Here the transfer plate number and type count as present when they are
                    // non-empty without trimming, so all-space values still set Y. getVehicles
                    // trims before testing.
                    if (newPlateF != null && newPlateF.Equals("Y")
                            && xferPlateNbr != null && xferPlateNbr.Length > 0
                            && xferPlateType != null && xferPlateType.Length > 0)
                    {
                        replaceTagVal = "Y";
                    }
                    oldVehBaseObj.setReplaceTag(replaceTagVal);

                    // The penalty flag always starts as N here.
                    string penaltyFlag = "N";
                    oldVehBaseObj.setPenaltyFlag(penaltyFlag);
                    // The charge replate vehicle permit flag comes through getStringValue, so a
                    // NULL column is handled by the helper.
                    oldVehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(rset, "CHRG_RPL_VEH_PER_IND"));

                    logger.Debug("getOldVehicles_AMF -->  SERVICE_TYPE_I : " + serviceType + " VEH_SUPP_EFF_D : " + " CALRARIO_F : " + COL_F + " CALRARIO_TRL_F : " + COLTRL_F + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecTrkIndicator + " MCO_F : " + MCO_F + " PLATE_RETURNED_F : " + PLATE_RETURNED_F + " PERSONALIZED_F : " + personalFlag + " DISTINCTIVE_TAG_F : " + distinctFlag + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + ownerFlag + " NEW_PLATE_F : " + newPlateF + " XFR_PLATE_TYPE : " + xferPlateType + " XFR_PLATE_NBR : " + xferPlateNbr + " )");
                }

                int recCount = 0;
                // Moves to the second result set; false when the procedure returned only one.
                if (rset.NextResult())
                {
                    while (rset != null && rset.Read())
                    {
                        // The VIN is stored untrimmed here, while getVehicles trims it.
                        string vin = rset.GetString(rset.GetOrdinal("VIN_I"));
                        oldVehBaseObj.setVin(vin);
                        // Typed getters require UNLADEN_WEIGHT_Q as int, and AXLES_Q, SEATS_Q and
                        // COMBINED_AXLES_Q as smallint, all non-null. A different column type
                        // throws InvalidCastException.
                        int unladenWeight = rset.GetInt32(rset.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehBaseObj.setUnladenWeight(unladenWeight);
                        string fuelType = rset.GetString(rset.GetOrdinal("FUEL_TYPE_I"));
                        oldVehBaseObj.setFuelType(fuelType);
                        // MODEL_CCYY arrives as text in this set and is parsed with
                        // Convert.ToInt32, which throws FormatException on non-numeric text.
                        int modelYear = Convert.ToInt32(rset.GetString(rset.GetOrdinal("MODEL_CCYY")));
                        oldVehBaseObj.setModelYear(modelYear);
                        int axels = Convert.ToInt32(rset.GetInt16(rset.GetOrdinal("AXLES_Q")));
                        oldVehBaseObj.setAxels(axels);
                        string bodyStyle = rset.GetString(rset.GetOrdinal("BODY_STYLE_I"));

                        // The vehicle type is derived from the body style through the inherited
                        // setVehicleType, as for the new vehicle.
                        setVehicleType(oldVehBaseObj, bodyStyle);

                        int noOfSeats = Convert.ToInt32(rset.GetInt16(rset.GetOrdinal("SEATS_Q")));
                        oldVehBaseObj.setSeats(noOfSeats);
                        int combinedAxles = Convert.ToInt32(rset.GetInt16(rset.GetOrdinal("COMBINED_AXLES_Q")));
                        oldVehBaseObj.setCombinedAxels(combinedAxles);

                        recCount++;

                        logger.Debug("getOldVehicles_AMF From IRP_VEHICLE --> (VEH_ID : " + vehId + " VIN_I : " + vin + " UNLADEN_WIGHT_Q : " + unladenWeight + " FUEL_TYPE_IND : " + fuelType + " MODEL_CCYY : " + modelYear + " AXLES_Q : " + axels + " BODY_STYLE_I : " + bodyStyle + " SEATS_Q : " + noOfSeats + "COMBINED_AXLES_Q :" + combinedAxles + ")");
                    }
                }
                // Third result set: sticker year, effective date, prices and weight group.
                if (rset.NextResult())
                {
                    while (rset != null && rset.Read())
                    {
                        oldVehBaseObj.setStickerCCYY(rset["STKR_CCYY"] == DBNull.Value ? "" : rset["STKR_CCYY"].ToString());
                        DateTime feeCompDate = DateTime.MinValue;
                        // VEH_SUPP_EFF_D must be non-null; it becomes the old fee date and the
                        // start of the month count.
                        feeCompDate = rset.GetDateTime(Convert.ToInt32(rset.GetOrdinal("VEH_SUPP_EFF_D")));
                        oldVehBaseObj.setFeeComputationDate(feeCompDate);

                        int effMonth = feeCompDate.Month;
                        int effYear = feeCompDate.Year;
                        int totalMonth = 0;
                        // Same inclusive month count as getVehicles, measured from the old
                        // effective date. getVehicles then replaces it with the new base's months
                        // for AMF.
                        totalMonth = fleetExpMM + (flteetExpCCYY - effYear) * 12 + 1 - effMonth;
                        oldVehBaseObj.setMonths(totalMonth);

                        // The factory price goes through getDecimalValue and is narrowed to float.
                        float factoryPrice = (float)getDecimalValue(rset, "FACTORY_M");
                        oldVehBaseObj.setFactoryPrice(factoryPrice);
                        decimal purchasePrice = rset.GetDecimal(rset.GetOrdinal("PURCHASE_M"));
                        oldVehBaseObj.setPurchasePrice((float)purchasePrice);
                        DateTime purchaseDate = rset.GetDateTime(rset.GetOrdinal("PURCHASE_D"));
                        oldVehBaseObj.setPurchaseDate(purchaseDate);
                        decimal purchasePriceCad = 0;
                        Query q = new Query();
                        q.setInvoiceDate(purchaseDate);
                        oldVehBaseObj.TonRating = rset["INS_COMPANY_NAME"] == DBNull.Value ? string.Empty : rset["INS_COMPANY_NAME"].ToString();

                        // Tests DBNull through the indexer first and calls GetString only for a
                        // real value, defaulting to N.
                        string spclPermitFlag = rset["SPL_PMT_F"] == DBNull.Value ? "N" : rset.GetString(rset.GetOrdinal("SPL_PMT_F"));
                        oldVehBaseObj.SpecialPermitFlag = spclPermitFlag;

                        purchasePriceCad = purchasePrice;
                        oldVehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                        // Gross weight and weight group use typed getters and must be non-null.
                        int grossWeight = rset.GetInt32(rset.GetOrdinal("GROSS_WEIGHT_Q"));
                        oldVehBaseObj.setGrossWeight(grossWeight);

                        short weightGrpNbr = rset.GetInt16(rset.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                        /*
                        * adding code for trailer next fee calc year and next fee calc month. 
                        */
                        string type1 = Convert.ToString(rset.GetString(rset.GetOrdinal("BODY_STYLE_IND")));
                        if (type1.Equals("3S") || type1.Equals("5S"))
                        {
                            oldVehBaseObj.setNextFeeCalcYear((rset["TRL_LST_FEE_CCYY"] == DBNull.Value ? "" : rset["TRL_LST_FEE_CCYY"].ToString()));
                        }
                        logger.Debug("(getOldVehicles_AMF -->  FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }
            }
            catch (DbException dbe)
            {
                // Same error handling as the other readers: database errors are rethrown after
                // logging, and other errors are wrapped with the plain procedure's name.
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + AMF_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(rset, select, conn);
            }
            // The object is returned even when all three sets were empty.
            return oldVehBaseObj;
        }

        /// <summary>
        /// Part of Error Correction transfer records
        /// </summary>
        /// <param name="feeRequest"></param>
        public override int tranferDeletedJursFeesForErCorrOrAudit(FeeRequest feeRequest)
        {
            // Runs E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED for the request's account, fleet,
            // expiry, supplement and correction id. The result is the number of reversal rows
            // inserted, which is 0 when every original jurisdiction is still present.
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand insert = null;
            int recordId = 0;

            try
            {
                conn = getDatabaseConnectionSql();
                insert = conn.CreateCommand();
                insert.CommandType = CommandType.Text;
                insert.CommandText = E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED;
                // Eighteen slots, in groups _1, _2 and _3 of the same six values from the request.
                DbParameter[] param = new DbParameter[18];

                for (int i = 0; i < 18; i++)
                {
                    param[i] = insert.CreateParameter();
                }

                param[0].ParameterName = getParameterString("ACCOUNT_NBR_1");
                param[0].Value = feeRequest.getAccountNumber();

                param[1].ParameterName = getParameterString("FL_NBR_1");
                param[1].Value = feeRequest.getFleetNumber();

                param[2].ParameterName = getParameterString("FL_EXP_CCYY_1");
                param[2].Value = feeRequest.getFleetExpiryCCYY();

                param[3].ParameterName = getParameterString("FL_EXP_MM_1");
                param[3].Value = feeRequest.getFleetExpiryMonth();

                param[4].ParameterName = getParameterString("SUP_NBR_1");
                param[4].Value = feeRequest.getSupplementNumber();

                param[5].ParameterName = getParameterString("COR_UID_1");
                param[5].Value = feeRequest.getCorUid();

                param[6].ParameterName = getParameterString("ACCOUNT_NBR_2");
                param[6].Value = feeRequest.getAccountNumber();

                param[7].ParameterName = getParameterString("FL_NBR_2");
                param[7].Value = feeRequest.getFleetNumber();

                param[8].ParameterName = getParameterString("FL_EXP_CCYY_2");
                param[8].Value = feeRequest.getFleetExpiryCCYY();

                param[9].ParameterName = getParameterString("FL_EXP_MM_2");
                param[9].Value = feeRequest.getFleetExpiryMonth();

                param[10].ParameterName = getParameterString("SUP_NBR_2");
                param[10].Value = feeRequest.getSupplementNumber();

                param[11].ParameterName = getParameterString("COR_UID_2");
                param[11].Value = feeRequest.getCorUid();

                param[12].ParameterName = getParameterString("ACCOUNT_NBR_3");
                param[12].Value = feeRequest.getAccountNumber();

                param[13].ParameterName = getParameterString("FL_NBR_3");
                param[13].Value = feeRequest.getFleetNumber();

                param[14].ParameterName = getParameterString("FL_EXP_CCYY_3");
                param[14].Value = feeRequest.getFleetExpiryCCYY();

                param[15].ParameterName = getParameterString("FL_EXP_MM_3");
                param[15].Value = feeRequest.getFleetExpiryMonth();

                param[16].ParameterName = getParameterString("SUP_NBR_3");
                param[16].Value = feeRequest.getSupplementNumber();

                param[17].ParameterName = getParameterString("COR_UID_3");
                param[17].Value = feeRequest.getCorUid();

                for (int i = 0; i < 18; i++)
                {
                    insert.Parameters.Add(param[i]);
                }

                // ExecuteNonQuery on a plain INSERT returns the rows inserted, so recordId is a
                // count, not a generated key.
                recordId = Convert.ToInt32(insert.ExecuteNonQuery());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED);
            }
            finally
            {
                // There is no reader for this insert, so null goes in the reader position.
                disConnect(null, insert, conn);
            }
            return recordId;
        }

        /// <summary>
        /// if veh is Axf, i hold back the new fees , later release them post approval
        /// </summary>
        /// <param name="feeRequest"></param>
        /// <returns></returns>
        public override int tranferAxfVehFeesForErCorr(FeeRequest feeRequest)
        {
            // Binds the supplement number and one correction id into four COR_UID placeholders,
            // then runs E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF. The result is the inserted row count,
            // which is 0 when the supplement is the correction's first one or no vehicle had an
            // AXF service on it.
            logger.Debug("Entering into MCSFeeDriverDAOSql.tranferAxfVehFeesForErCorr()");

            DbConnection conn = null;
            DbCommand insert = null;
            int rowCount = 0;

            try
            {
                conn = getDatabaseConnectionSql();
                insert = conn.CreateCommand();
                insert.CommandType = CommandType.Text;
                insert.CommandText = E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF;
                DbParameter[] param = new DbParameter[5];

                for (int i = 0; i < 5; i++)
                {
                    param[i] = insert.CreateParameter();
                }

                // The supplement number filters the copied rows. The MIN subqueries decide the
                // first supplement from the correction id alone.
                param[0].ParameterName = getParameterString("SUP_NBR");
                param[0].Value = feeRequest.getSupplementNumber();

                param[1].ParameterName = getParameterString("COR_UID_1");
                param[1].Value = feeRequest.getCorUid();

                param[2].ParameterName = getParameterString("COR_UID_2");
                param[2].Value = feeRequest.getCorUid();

                param[3].ParameterName = getParameterString("COR_UID_3");
                param[3].Value = feeRequest.getCorUid();

                param[4].ParameterName = getParameterString("COR_UID_4");
                param[4].Value = feeRequest.getCorUid();

                for (int i = 0; i < 5; i++)
                {
                    insert.Parameters.Add(param[i]);
                }

                // The inserted row count is returned directly as the method result.
                rowCount = insert.ExecuteNonQuery();

            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF);
            }
            finally
            {
                disConnect(null, insert, conn);
            }

            logger.Debug("Exiting from MCSFeeDriverDAOSql.tranferAxfVehFeesForErCorr()");

            return (rowCount);

        }


        //transfer for Undo logic

        public override void transferVehFeeForUndo(Query query, string vehId)
        {
            // Copies one vehicle's original correction fee rows for the supplement into
            // MCS_IR_COR_VEH_FEES as reversals. IRP_FEE_M becomes 0, CREDIT_M becomes IRP_FEE_M
            // minus CREDIT_M, OFFICE_ID becomes '0' and EXCESS_CREDIT_M becomes 0; every
            // jurisdiction row of that vehicle is copied. The two sibling methods below cover the
            // supplement fee and base fee tables. Each gets its own connection, and nothing in
            // this class runs the three inside one transaction.
            logger.Debug("ENTRY in transferVehFeeForUndo in DaoSql");

            DbConnection conn = null;
            DbCommand insert = null;
            DbDataReader rset = null;

            try
            {
                conn = getDatabaseConnectionSql();
                insert = conn.CreateCommand();
                insert.CommandType = CommandType.Text;
                insert.CommandText = EU_TRNASFER_VEHICLE_FEE;
                DbParameter[] param = new DbParameter[7];

                for (int i = 0; i < 7; i++)
                {
                    param[i] = insert.CreateParameter();
                }


                param[0].ParameterName = getParameterString("ACCOUNT_NBR");
                param[0].Value = query.getCarrierAccountNumber();

                param[1].ParameterName = getParameterString("FL_NBR");
                // Fleet number, expiry year, expiry month and supplement number are narrowed with
                // Convert.ToInt16, which throws OverflowException outside -32768 to 32767. That
                // error comes out as the generic Exception from the catch below. vehId must parse
                // as an int.
                param[1].Value = Convert.ToInt16(query.getFleetNumber());

                param[2].ParameterName = getParameterString("FL_EXP_CCYY");
                param[2].Value = Convert.ToInt16(query.getRegYear());

                param[3].ParameterName = getParameterString("FL_EXP_MM");
                param[3].Value = Convert.ToInt16(query.getRegMonth());

                param[4].ParameterName = getParameterString("SUP_NBR");
                param[4].Value = Convert.ToInt16(query.getSupplementNumber());

                param[5].ParameterName = getParameterString("COR_UID");
                // The correction id is bound as the int from the query, without narrowing.
                param[5].Value = (query.getCorUid());

                param[6].ParameterName = getParameterString("VEH_ID");
                param[6].Value = Convert.ToInt32(vehId);


                for (int i = 0; i < 7; i++)
                {
                    insert.Parameters.Add(param[i]);
                }

                // The inserted row count is not returned, so a caller cannot tell whether any
                // original row matched.
                insert.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + EU_TRNASFER_VEHICLE_FEE);
            }
            finally
            {
                disConnect(null, insert, conn);
            }
            logger.Debug("EXIT  from transferVehFeeForUndo in DaoSql");
        }

        public override void transferVehSuppFeeForUndo(Query query, string vehId)
        {
            // Same key binding as transferVehFeeForUndo, but it inserts negated admin fee rows
            // from MCS_IR_COR_ORI_VEH_SUP_FEE and keeps the original OFFICE_ID.
            logger.Debug("ENTRY in transferVehSuppFeeForUndo in DaoSql");

            DbConnection conn = null;
            DbCommand insert = null;

            try
            {
                conn = getDatabaseConnectionSql();
                insert = conn.CreateCommand();
                insert.CommandType = CommandType.Text;
                // A single INSERT ... SELECT, so all of the vehicle's admin fee types for the
                // supplement are negated in one statement.
                insert.CommandText = EU_TRNASFER_VEH_SUPP_FEE;
                DbParameter[] param = new DbParameter[7];

                for (int i = 0; i < 7; i++)
                {
                    param[i] = insert.CreateParameter();
                }

                param[0].ParameterName = getParameterString("ACCOUNT_NBR");
                param[0].Value = query.getCarrierAccountNumber();

                param[1].ParameterName = getParameterString("FL_NBR");
                // Same Int16 narrowing, and the same overflow behaviour, as in
                // transferVehFeeForUndo.
                param[1].Value = Convert.ToInt16(query.getFleetNumber());

                param[2].ParameterName = getParameterString("FL_EXP_CCYY");
                param[2].Value = Convert.ToInt16(query.getRegYear());

                param[3].ParameterName = getParameterString("FL_EXP_MM");
                param[3].Value = Convert.ToInt16(query.getRegMonth());

                param[4].ParameterName = getParameterString("SUP_NBR");
                param[4].Value = Convert.ToInt16(query.getSupplementNumber());

                param[5].ParameterName = getParameterString("COR_UID");
                param[5].Value = (query.getCorUid());

                param[6].ParameterName = getParameterString("VEH_ID");
                param[6].Value = Convert.ToInt32(vehId);


                for (int i = 0; i < 7; i++)
                {
                    insert.Parameters.Add(param[i]);
                }

                insert.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + EU_TRNASFER_VEH_SUPP_FEE);
            }
            finally
            {
                disConnect(null, insert, conn);
            }
            logger.Debug("EXIT  from transferVehSuppFeeForUndo in DaoSql");
        }

        public override void transferBaseVehFeeForUndo(Query query, string vehId)
        {
            // Same keys again; it inserts the base fee reversal built by
            // EU_TRNASFER_BASE_VEHICLE_FEE, with fee columns zeroed and credits set to fee minus
            // credit.
            logger.Debug("ENTRY in transferBaseVehFeeForUndo in DaoSql");

            DbConnection conn = null;
            DbCommand insert = null;
            DbDataReader rset = null;

            try
            {
                conn = getDatabaseConnectionSql();
                insert = conn.CreateCommand();
                insert.CommandType = CommandType.Text;
                // One row per original base fee row of the vehicle and supplement, normally a
                // single row.
                insert.CommandText = EU_TRNASFER_BASE_VEHICLE_FEE;
                DbParameter[] param = new DbParameter[7];

                for (int i = 0; i < 7; i++)
                {
                    param[i] = insert.CreateParameter();
                }

                param[0].ParameterName = getParameterString("ACCOUNT_NBR");
                param[0].Value = query.getCarrierAccountNumber();

                param[1].ParameterName = getParameterString("FL_NBR");
                param[1].Value = Convert.ToInt16(query.getFleetNumber());

                param[2].ParameterName = getParameterString("FL_EXP_CCYY");
                param[2].Value = Convert.ToInt16(query.getRegYear());

                param[3].ParameterName = getParameterString("FL_EXP_MM");
                param[3].Value = Convert.ToInt16(query.getRegMonth());

                param[4].ParameterName = getParameterString("SUP_NBR");
                param[4].Value = Convert.ToInt16(query.getSupplementNumber());

                param[5].ParameterName = getParameterString("COR_UID");
                param[5].Value = (query.getCorUid());

                param[6].ParameterName = getParameterString("VEH_ID");
                param[6].Value = Convert.ToInt32(vehId);


                for (int i = 0; i < 7; i++)
                {
                    insert.Parameters.Add(param[i]);
                }

                insert.ExecuteNonQuery();
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + EU_TRNASFER_BASE_VEHICLE_FEE);
            }
            finally
            {
                disConnect(null, insert, conn);
            }
            logger.Debug("EXIT  from transferBaseVehFeeForUndo in DaoSql");
        }

        /// <summary>
        /// Loads a page of vehicles for a fleet transfer or renewal with one procedure call that
        /// also receives the transferred-from fleet's number, supplement, expiry month and year.
        /// Outside AUDIT, each vehicle gets an old base copied from the new one, with the weight
        /// group replaced from the old fleet. In AUDIT runs no old base is attached. Unlike
        /// getVehicles, every row becomes a VehicleFee, AFF rows included.
        /// </summary>
        public virtual List<VehicleFee> getVehicles_FTF(Query query, int startIndex, int endIndex)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            List<VehicleFee> vehicleList = new List<VehicleFee>();
            VehicleFee vehFeeObj = null;
            VehicleBase vehBaseObj = null;
            VehicleBase oldVehBaseObj = null;
            int count = 0;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            // These four reads need query.getOldFleetBase() to be non-null. getVehicles delegates
            // here only when it is non-null and its number, month and year are non-zero.
            int xferFromFlrNbr = query.getOldFleetBase().getFleetNumber();
            int xferFromSupNbr = query.getOldFleetBase().getSupplementNumber();
            int xferFromExpCCYY = query.getOldFleetBase().getFleetExpiryYear();
            int xferFromExpMM = query.getOldFleetBase().getFleetExpiryMonth();
            string supplementType = query.getSupplementType();
            logger.Debug("getVehicles_FTF --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " supplementType : " + supplementType + " xfrFrmFltNbr : " + xferFromFlrNbr + ")");

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                DbParameter[] param = null;
                select.CommandType = CommandType.StoredProcedure;
                int size = 0;

                // Only AUDIT selects the _E procedure here. ERROR_CORRECTION, which selects _E
                // procedures elsewhere in this class, gets the twelve-slot plain one. The same
                // test later decides whether slot 11 holds corUid or OUT_SQLCODE.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    size = 13;
                    select.CommandText = E_FTF_VEHICLE_INFO;
                    param = new DbParameter[size];
                }
                else
                {
                    size = 12;
                    select.CommandText = FTF_VEHICLE_INFO;
                    param = new DbParameter[size];
                }
                for (int i = 0; i < size; i++)
                {
                    param[i] = select.CreateParameter();
                }

                // Slots 0 to 6 match getVehicles: keys, supplement and page bounds.
                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = accountNbr;
                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fleetNbr;
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = fleetExpMM;
                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = flteetExpCCYY;
                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supplementNbr;
                param[5].ParameterName = getParameterString("startIndex");
                param[5].Value = startIndex;
                param[6].ParameterName = getParameterString("endIndex");
                param[6].Value = endIndex;

                // Slots 7 to 10 carry the transferred-from fleet's number, supplement, month and
                // year, taken from the old fleet base.
                param[7].ParameterName = getParameterString("xfrFromfleetNum");
                param[7].Value = xferFromFlrNbr;
                param[8].ParameterName = getParameterString("xfrFromsupNum");
                param[8].Value = xferFromSupNbr;
                param[9].ParameterName = getParameterString("xfrFromfleetMonth");
                param[9].Value = xferFromExpMM;
                param[10].ParameterName = getParameterString("xfrFromfleetCCYY");
                param[10].Value = xferFromExpCCYY;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                {
                    param[11].ParameterName = getParameterString("corUid");
                    param[11].Value = query.getCorUid();
                    param[12].ParameterName = getParameterString("OUT_SQLCODE");
                    param[12].Direction = ParameterDirection.Output;
                    param[12].DbType = DbType.Int32;
                }
                else
                {
                    param[11].ParameterName = getParameterString("OUT_SQLCODE");
                    param[11].Direction = ParameterDirection.Output;
                    param[11].DbType = DbType.Int32;
                }

                for (int i = 0; i < size; i++)
                {
                    select.Parameters.Add(param[i]);
                }

                // A single result set is read; there are no NextResult calls here.
                rset = select.ExecuteReader();

                while (rset != null && rset.Read())
                {
                    // A fresh old base is created for every row. Outside AUDIT it is replaced by a
                    // copy of the new base further down.
                    vehFeeObj = new VehicleFee();
                    vehBaseObj = new VehicleBase();
                    oldVehBaseObj = new VehicleBase();

                    //STKR_CCYY
                    vehBaseObj.setStickerCCYY(rset["STKR_CCYY"] == DBNull.Value ? "" : rset["STKR_CCYY"].ToString());

                    vehBaseObj.setCountryPlateNumber(rset.GetString(rset.GetOrdinal("CNTY_PLATE_NBR")));
                    vehBaseObj.setCountryPlateType(rset.GetString(rset.GetOrdinal("CNTY_PLATE_TYPE")));
                    // CREDIT_MM_NBR goes through getShortValue here but getIntValue in
                    // getVehicles.
                    vehBaseObj.setCreditMmNumber(getShortValue(rset, "CREDIT_MM_NBR"));

                    vehBaseObj.OverrideStickerFee = getStringValue(rset, "STKR_FEE_OVERRIDE_F");
                    vehBaseObj.OverrideTAFee = getStringValue(rset, "TEMP_AUTH_FEE_OVERRIDE_F");

                    // The trailer invoice date is put on both bases. Outside AUDIT, the later copy
                    // of the new base carries it anyway.
                    vehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(rset["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rset["TRL_FEE_INV_DT"]));
                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(rset["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rset["TRL_FEE_INV_DT"]));


                    // VEH_ID, SEATS_Q, AXLES_Q, the weights, WEIGHT_GROUP_NBR and XFR_FRM_FLT_NBR
                    // use typed getters here. They must be non-null and of the exact column type,
                    // or the getter throws InvalidCastException.
                    string vehId = Convert.ToString(rset.GetInt32(rset.GetOrdinal("VEH_ID")));
                    vehBaseObj.setVehicleId(vehId);
                    int vehIdd = Convert.ToInt32(vehId);

                    string vin = rset.GetString(rset.GetOrdinal("VIN_I"));
                    // The VIN is not trimmed here, unlike in getVehicles.
                    vehBaseObj.setVin(vin);

                    string bodyStyle = rset.GetString(rset.GetOrdinal("BODY_STYLE_I"));
                    setVehicleType(vehBaseObj, bodyStyle);

                    int noOfSeats = rset.GetInt16(rset.GetOrdinal("SEATS_Q"));
                    vehBaseObj.setSeats(noOfSeats);

                    // The factory price goes through getDecimalValue and is narrowed to float.
                    float factoryPrice = (float)getDecimalValue(rset, "FACTORY_M");
                    vehBaseObj.setFactoryPrice(factoryPrice);

                    decimal purchasePrice = rset.GetDecimal(rset.GetOrdinal("PURCHASE_M"));
                    vehBaseObj.setPurchasePrice((float)purchasePrice);

                    DateTime purchaseDate = rset.GetDateTime(rset.GetOrdinal("PURCHASE_D"));
                    vehBaseObj.setPurchaseDate(purchaseDate);

                    decimal purchasePriceCad = 0;
                    Query q = new Query();
                    q.setInvoiceDate(purchaseDate);
                    // The CAD purchase price is the purchase price unchanged, as in getVehicles.
                    purchasePriceCad = purchasePrice;
                    vehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                    int grossWeight = rset.GetInt32(rset.GetOrdinal("GROSS_WEIGHT_Q"));
                    vehBaseObj.setGrossWeight(grossWeight);
                    int unladenWeight = rset.GetInt32(rset.GetOrdinal("UNLADEN_WEIGHT_Q"));
                    vehBaseObj.setUnladenWeight(unladenWeight);
                    string fuelType = Convert.ToString(rset.GetString(rset.GetOrdinal("FUEL_TYPE_I")));
                    vehBaseObj.setFuelType(fuelType);
                    // MODEL_CCYY arrives as text and is parsed, throwing FormatException on
                    // non-numeric text.
                    int modelYear = Convert.ToInt32(rset.GetString(rset.GetOrdinal("MODEL_CCYY")));
                    vehBaseObj.setModelYear(modelYear);
                    int axels = rset.GetInt16(rset.GetOrdinal("AXLES_Q"));
                    vehBaseObj.setAxels(axels);
                    short weightGrpNbr = rset.GetInt16(rset.GetOrdinal("WEIGHT_GROUP_NBR"));
                    vehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                    DateTime feeCompDate = DateTime.MinValue;
                    // VEH_SUPP_EFF_D must be non-null; it starts the month count.
                    feeCompDate = rset.GetDateTime(Convert.ToInt32(rset.GetOrdinal("VEH_SUPP_EFF_D")));
                    vehBaseObj.setFeeComputationDate(feeCompDate);

                    int effMonth = feeCompDate.Month;
                    int effYear = feeCompDate.Year;
                    int totalMonth = 0;
                    // Same inclusive month count as getVehicles. For example, effective month 11
                    // of year Y and expiry month 2 of year Y+1 give 2 + 12 + 1 - 11 = 4.
                    totalMonth = fleetExpMM + (flteetExpCCYY - effYear) * 12 + 1 - effMonth;
                    vehBaseObj.setMonths(totalMonth);
                    vehBaseObj.setSecondHalfFlag("N");
                    string calrarioFlag = rset.GetString(rset.GetOrdinal("CALRARIO_F"));
                    vehBaseObj.setCalrarioFlag(calrarioFlag);

                    string calrarioTrailerFlag = rset.GetString(rset.GetOrdinal("CALRARIO_TRL_F"));
                    vehBaseObj.setCalrarioTrailerFlag(calrarioTrailerFlag);
                    string colorSpecTrkIndicator = rset.GetString(rset.GetOrdinal("CO_SPECIAL_TRUCK"));
                    vehBaseObj.setCalrarioSpecialTrackIndicator(colorSpecTrkIndicator);
                    string ralrorelSpecTrkIndicator = rset.GetString(rset.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    vehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecTrkIndicator);
                    string mcoFlag = rset.GetString(rset.GetOrdinal("MCO_F"));
                    vehBaseObj.setMcoFlag(mcoFlag);
                    // PLATE_RETURNED_F is read with GetString here, so it must be non-null.
                    string returnedFlag = rset.GetString(rset.GetOrdinal("PLATE_RETURNED_F"));
                    vehBaseObj.setPlateReturnedFlag(returnedFlag);
                    string cabCardFlag = rset.GetString(rset.GetOrdinal("CAB_CARD_F"));
                    vehBaseObj.setCabCardFlag(cabCardFlag);
                    string admFlag = rset.GetString(rset.GetOrdinal("ADM_F"));
                    vehBaseObj.setAdmFlag(admFlag);
                    // The transfer fleet number must be a non-null smallint.
                    string xferFromFlt = Convert.ToString(rset.GetInt16(rset.GetOrdinal("XFR_FRM_FLT_NBR")));
                    vehFeeObj.setTransferFromFleetNumber(xferFromFlt);
                    string xferFromPlateNumber = rset.GetString(rset.GetOrdinal("XFR_PLATE_NBR"));
                    vehFeeObj.setTransferFromPlateNumber(xferFromPlateNumber);
                    string serviceType = rset.GetString(rset.GetOrdinal("SERVICE_TYPE_I"));
                    vehFeeObj.setServiceType(serviceType);

                    // The service transaction id is only logged on this path.
                    int tranId = rset.GetInt32(rset.GetOrdinal("SERVICE_TRANS_ID"));
                    string personalFlag = rset.GetString(rset.GetOrdinal("PERSONALIZED_F"));
                    vehBaseObj.setPersonalizedFlag(personalFlag);
                    string distinctFlag = rset.GetString(rset.GetOrdinal("DISTINCTIVE_TAG_F"));
                    vehBaseObj.setDistinctiveTagFlag(distinctFlag);
                    string citationFlag = rset.GetString(rset.GetOrdinal("CITATION_F"));
                    vehBaseObj.setCitationFlag(citationFlag);
                    string chngOwnFlag = rset.GetString(rset.GetOrdinal("CHNG_OWNER_F"));
                    vehBaseObj.setChangeOwnerFlag(chngOwnFlag);
                    string replaceTagVal = "N";
                    // TonRating again comes from INS_COMPANY_NAME, empty when NULL.
                    vehBaseObj.TonRating = rset["INS_COMPANY_NAME"] == DBNull.Value ? string.Empty : rset["INS_COMPANY_NAME"].ToString();
                    string newPlateF = rset.GetString(rset.GetOrdinal("NEW_PLATE_F"));
                    vehBaseObj.NewPlateF = newPlateF;

                    // A missing new sticker flag defaults to N.
                    string newStkrFlag = rset["NEW_STKR_F"] == DBNull.Value ? "N" : rset["NEW_STKR_F"].ToString();
                    vehBaseObj.NewStickerFlag = newStkrFlag;

                    string xferPlateType = rset.GetString(rset.GetOrdinal("XFR_PLATE_TYPE"));

                    // The transfer plate number and type are tested for non-empty without
                    // trimming, as in getOldVehicles_AMF.
                    if (newPlateF != null && newPlateF.Equals("Y")
                            && xferFromPlateNumber != null && xferFromPlateNumber.Length > 0
                            && xferPlateType != null && xferPlateType.Length > 0)
                    {
                        replaceTagVal = "Y";
                    }
                    vehBaseObj.setReplaceTag(replaceTagVal);

                    // The penalty flag always starts as N here.
                    string penaltyFlag = "N";
                    vehBaseObj.setPenaltyFlag(penaltyFlag);

                    // new outgoing fields 
                    vehBaseObj.TearInd = rset.GetString(rset.GetOrdinal("TMP_AUTH_F"));

                    // The new base is attached before the copy below, so the copy sees every field
                    // set above.
                    vehFeeObj.setNewVehicleBase(vehBaseObj);

                    logger.Debug("getVehicles_FTF --> (VEH_ID : " + vehId + " VIN_I : " + vin + " BODY_STYLE_I : " + bodyStyle + " SEATS_Q : " + noOfSeats + " FACTORY_M : " + factoryPrice + " PURCHASE_M : " + purchasePrice + " PURCHASE_D : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + " VEH_SUPP_EFF_D : " + feeCompDate + " UNLADEN_WIGHT_Q : " + unladenWeight + " FUEL_TYPE_IND : " + fuelType + " MODEL_CCYY : " + modelYear + " AXLES_Q : " + axels + " WEIGHT_GROUP_NBR : " + weightGrpNbr + " CALRARIO_F : " + calrarioFlag + " CALRARIO_TRL_F : " + calrarioTrailerFlag + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecTrkIndicator + " MCO_F : " + mcoFlag + " PLATE_RETURNED_F : " + returnedFlag + " XFR_FRM_FLT_NBR : " + xferFromFlt + " XFR_PLATE_NBR : " + xferFromPlateNumber + " SERVICE_TYPE_I : " + serviceType + " SERVICE_TRANS_ID : " + tranId + " PERSONALIZED_F : " + personalFlag + " DISTINCTIVE_TAG_F : " + distinctFlag + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + chngOwnFlag + " NEW_PLATE_F : " + newPlateF + " XFR_PLATE_TYPE : " + xferPlateType + ")");

                    // Outside AUDIT, the old base is rebuilt from the new one instead of being
                    // read from the database.
                    if (!StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT))
                    {
                        /* no need to call the same stored proc again , we just need to copy the items from new flt base to old fltbase */
                        oldVehBaseObj = getVehicleCopy(vehBaseObj);
                        oldVehBaseObj.setStickerCCYY(vehBaseObj.getStickerCCYY());
                        // The old base keeps the new vehicle's attributes: the sticker year and
                        // TonRating are set again from the new base, and only the weight group
                        // comes from the old fleet through getOldWgtGrpNbr. That call uses the
                        // account and the old fleet's number, month, year and supplement.
                        int wgtGrpNbr = getOldWgtGrpNbr(query.getCarrierAccountNumber(), query.getOldFleetBase().getFleetNumber(), query.getOldFleetBase().getFleetExpiryMonth(), query.getOldFleetBase().getFleetExpiryYear(), query.getOldFleetBase().getSupplementNumber(), vehIdd, query);
                        oldVehBaseObj.setWeightGroupNumber(wgtGrpNbr);
                        oldVehBaseObj.TonRating = vehBaseObj.TonRating;
                        vehFeeObj.setOldVehicleBase(oldVehBaseObj);
                    }

                    logger.Debug("FTF vehFeeObj.getOldVehicleBase ==> " + (vehFeeObj.getOldVehicleBase() == null ? null : vehFeeObj.getOldVehicleBase().ToString()));
                    logger.Debug("!!!!! VehicleFee Obj : " + (vehFeeObj == null ? null : vehFeeObj.ToString()));
                    // Each row is added, whatever its service type.
                    vehicleList.Add(vehFeeObj);

                    count++;
                }

                // An empty page only writes a debug line; the empty list is returned as it is.
                if (count == 0)
                {
                    logger.Debug("going to fetch data in history table..cannot be true--SOM");
                }

                logger.Debug("vehicleList<><><><>:" + (vehicleList == null ? null : vehicleList.ToString()));
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + VEHICLE_INFO);
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            return vehicleList;
        }

        public virtual VehicleBase getOldVehicles_ADX(Query query, int srvcTransId)
        {
            // Builds the vehicle a transfer comes from, identified by service transaction id, from
            // up to four result sets. The first holds service flags and the effective date, the
            // second holds vehicle attributes, and the third holds pricing and the weight group.
            // The fourth is read only when the third had no rows, because && stops before
            // NextResult once veh1rec is true. Later rows overwrite earlier ones, and an empty
            // call still returns a default VehicleBase.
            logger.Debug("ENTRY");

            VehicleBase oldVehBaseObj = null;

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;
            DbParameter[] param = null;

            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();

            logger.Debug("getOldVehicles_ADX --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandType = CommandType.StoredProcedure;
                int size = 0;

                // Audit and correction runs use GETOLDVEHICLE_ADX_E with corUid in slot 6; others
                // use the seven-slot plain procedure.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    size = 8;
                    select.CommandText = E_ADX_OLD_VEHICLE_INFO;
                    param = new DbParameter[size];
                }
                else
                {
                    size = 7;
                    select.CommandText = ADX_OLD_VEHICLE_INFO;
                    param = new DbParameter[size];
                }

                for (int i = 0; i < size; i++)
                {
                    param[i] = select.CreateParameter();
                }

                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = accountNbr;
                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fleetNbr;
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = fleetExpMM;
                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = flteetExpCCYY;
                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supplementNbr;
                // Slot 5 is the service transaction id, in the position where the AMF calls pass
                // the vehicle id.
                param[5].ParameterName = getParameterString("srvcTransId");
                param[5].Value = srvcTransId;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    param[6].ParameterName = getParameterString("corUid");
                    param[6].Value = query.getCorUid();
                    param[7].ParameterName = getParameterString("OUT_SQLCODE");
                    param[7].Direction = ParameterDirection.Output;
                    param[7].DbType = DbType.Int32;
                }
                else
                {
                    param[6].ParameterName = getParameterString("OUT_SQLCODE");
                    param[6].Direction = ParameterDirection.Output;
                    param[6].DbType = DbType.Int32;
                }

                for (int i = 0; i < size; i++)
                {
                    select.Parameters.Add(param[i]);
                }
                rset = select.ExecuteReader();
                // Created after ExecuteReader succeeds, so a failed call returns nothing and
                // throws instead.
                oldVehBaseObj = new VehicleBase();

                while (rset != null && rset.Read())
                {
                    // The vehicle id comes from the row. getVehicles uses it to look up the old
                    // vehicle's effective date.
                    int vehId = rset.GetInt32(rset.GetOrdinal("VEH_ID"));

                    string vehIdd = Convert.ToString(vehId);
                    oldVehBaseObj.setVehicleId(vehIdd);
                    string serviceType = rset.GetString(rset.GetOrdinal("SERVICE_TYPE_I"));
                    // The second-half flag always starts as N here.
                    oldVehBaseObj.setSecondHalfFlag("N");
                    oldVehBaseObj.setTrailerBillReceiptDate(Convert.ToDateTime(rset["TRL_FEE_INV_DT"] == DBNull.Value ? DateTime.MinValue : rset["TRL_FEE_INV_DT"]));

                    DateTime feeCompDate = DateTime.MinValue;
                    // VEH_SUPP_EFF_D must be non-null. getVehicles later replaces this date with
                    // getVehSupEffDtForAddWithTransfer and the month count with the new base's
                    // value.
                    feeCompDate = rset.GetDateTime(Convert.ToInt32(rset.GetOrdinal("VEH_SUPP_EFF_D")));
                    oldVehBaseObj.setFeeComputationDate(feeCompDate);
                    int effMonth = feeCompDate.Month;
                    int effYear = feeCompDate.Year;
                    int totalMonth = 0;
                    totalMonth = fleetExpMM + (flteetExpCCYY - effYear) * 12 + 1 - effMonth;
                    oldVehBaseObj.setMonths(totalMonth);

                    string admFlag = rset.GetString(rset.GetOrdinal("ADM_F"));
                    oldVehBaseObj.setAdmFlag(admFlag);
                    string COL_F = rset.GetString(rset.GetOrdinal("CALRARIO_F"));
                    oldVehBaseObj.setCalrarioFlag(COL_F);
                    string COLTRL_F = rset.GetString(rset.GetOrdinal("CALRARIO_TRL_F"));
                    oldVehBaseObj.setCalrarioTrailerFlag(COLTRL_F);
                    string ralrorelSpecTrkIndicator = rset.GetString(rset.GetOrdinal("RALROREL_SPECIAL_TRK_I"));
                    oldVehBaseObj.setRalrorelSpecialTrackIndicator(ralrorelSpecTrkIndicator);
                    string colorSpecTrkIndicator = rset.GetString(rset.GetOrdinal("CO_SPECIAL_TRUCK"));
                    oldVehBaseObj.setCalrarioSpecialTrackIndicator(colorSpecTrkIndicator);
                    string MCO_F = rset.GetString(rset.GetOrdinal("MCO_F"));
                    oldVehBaseObj.setMcoFlag(MCO_F);
                    string PLATE_RETURNED_F = rset.GetString(rset.GetOrdinal("PLATE_RETURNED_F"));
                    oldVehBaseObj.setPlateReturnedFlag(PLATE_RETURNED_F);
                    DateTime VEH_SERVICE_TS = rset.GetDateTime(rset.GetOrdinal("VEH_SERVICE_TS"));
                    string personalFlag = rset.GetString(rset.GetOrdinal("PERSONALIZED_F"));
                    oldVehBaseObj.setPersonalizedFlag(personalFlag);
                    string distinctFlag = rset.GetString(rset.GetOrdinal("DISTINCTIVE_TAG_F"));
                    oldVehBaseObj.setDistinctiveTagFlag(distinctFlag);
                    string citationFlag = rset.GetString(rset.GetOrdinal("CITATION_F"));
                    oldVehBaseObj.setCitationFlag(citationFlag);
                    string owernFlag = rset.GetString(rset.GetOrdinal("CHNG_OWNER_F"));
                    oldVehBaseObj.setChangeOwnerFlag(owernFlag);

                    string replaceTagVal = "N";
                    string newPlateF = rset.GetString(rset.GetOrdinal("NEW_PLATE_F"));
                    string xferPlateType = rset.GetString(rset.GetOrdinal("XFR_PLATE_TYPE"));
                    string xferPlateNbr = rset.GetString(rset.GetOrdinal("XFR_PLATE_NBR"));
                    // The transfer plate number and type are tested for non-empty without
                    // trimming, so spaces count as present.
                    if (newPlateF != null && newPlateF.Equals("Y")
                            && xferPlateNbr != null && xferPlateNbr.Length > 0
                            && xferPlateType != null && xferPlateType.Length > 0)
                    {
                        replaceTagVal = "Y";
                    }
                    oldVehBaseObj.setReplaceTag(replaceTagVal);

                    string penaltyFlag = "N";
                    oldVehBaseObj.setPenaltyFlag(penaltyFlag);
                    // The charge replate vehicle permit flag goes through getStringValue and
                    // tolerates NULL.
                    oldVehBaseObj.setChargeReplateVehiclePermitFlag(getStringValue(rset, "CHRG_RPL_VEH_PER_IND"));

                    logger.Debug("getOldVehicles_ADX -->  SERVICE_TYPE_I : " + serviceType + " VEH_SUPP_EFF_D : " + " CALRARIO_F : " + COL_F + " CALRARIO_TRL_F : " + COLTRL_F + " RALROREL_SPECIAL_TRK_I : " + ralrorelSpecTrkIndicator + " MCO_F : " + MCO_F + " PLATE_RETURNED_F : " + PLATE_RETURNED_F + " PERSONALIZED_F : " + personalFlag + " DISTINCTIVE_TAG_F : " + distinctFlag + " CITATION_F : " + citationFlag + " CHNG_OWNER_F : " + owernFlag + " NEW_PLATE_F : " + newPlateF + " XFR_PLATE_TYPE : " + xferPlateType + " XFR_PLATE_NBR : " + xferPlateNbr + " )");
                }

                int recCount = 0;

                // Second set: VIN, unladen weight, fuel, model year, axles, body style, seats and
                // combined axles.
                if (rset.NextResult())
                {
                    while (rset != null && rset.Read())
                    {

                        int vehId = rset.GetInt32(rset.GetOrdinal("VEH_ID"));
                        // VIN_I, FUEL_TYPE_I, BODY_STYLE_I and MODEL_CCYY are read with GetString
                        // and must be non-null.
                        string vin = rset.GetString(rset.GetOrdinal("VIN_I"));
                        oldVehBaseObj.setVin(vin);
                        int unladenWeight = rset.GetInt32(rset.GetOrdinal("UNLADEN_WEIGHT_Q"));
                        oldVehBaseObj.setUnladenWeight(unladenWeight);
                        string fuelType = Convert.ToString(rset.GetString(rset.GetOrdinal("FUEL_TYPE_I")));
                        oldVehBaseObj.setFuelType(fuelType);
                        int modelYear = Convert.ToInt32(rset.GetString(rset.GetOrdinal("MODEL_CCYY")));
                        oldVehBaseObj.setModelYear(modelYear);
                        // AXLES_Q, SEATS_Q and COMBINED_AXLES_Q go through the indexer and
                        // Convert.ToInt32. That accepts any numeric column type but throws
                        // InvalidCastException on DBNull.
                        int axels = Convert.ToInt32(rset["AXLES_Q"]);
                        oldVehBaseObj.setAxels(axels);
                        string bodyStyle = Convert.ToString(rset.GetString(rset.GetOrdinal("BODY_STYLE_I")));
                        setVehicleType(oldVehBaseObj, bodyStyle);
                        int noOfSeats = Convert.ToInt32(rset["SEATS_Q"]);
                        oldVehBaseObj.setSeats(noOfSeats);
                        int combinedAxles = Convert.ToInt32(rset["COMBINED_AXLES_Q"]);
                        oldVehBaseObj.setCombinedAxels(combinedAxles);

                        recCount++;
                    }
                }


                // Records whether the third set produced any row; only then is the fourth set
                // skipped.
                bool veh1rec = false;

                // Third set: sticker year, weight group, prices, flags and gross weight.
                if (rset.NextResult())
                {
                    while (rset != null && rset.Read())
                    {
                        veh1rec = true;

                        //STKR_CCYY
                        oldVehBaseObj.setStickerCCYY(rset["STKR_CCYY"] == DBNull.Value ? "" : rset["STKR_CCYY"].ToString());

                        // The vehicle id and weight group are held as decimals, and the weight
                        // group is converted back to int for the setter. Both columns still need
                        // the exact int and smallint types.
                        decimal vehId = rset.GetInt32(rset.GetOrdinal("VEH_ID"));
                        decimal weightGrpNbr = rset.GetInt16(rset.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                        decimal purchasePriceAmt = getDecimalValue(rset, "FACTORY_M");
                        // The factory price goes through getDecimalValue and is stored as a
                        // double. PURCHASE_M uses GetDecimal and must not be NULL.
                        oldVehBaseObj.setFactoryPrice((double)purchasePriceAmt);
                        decimal purchasePrice = rset.GetDecimal(rset.GetOrdinal("PURCHASE_M"));
                        oldVehBaseObj.setPurchasePrice((float)purchasePrice);

                        // Special permit and new sticker flags default to N when NULL.
                        string spclPermitFlag = rset["SPL_PMT_F"] == DBNull.Value ? "N" : rset.GetString(rset.GetOrdinal("SPL_PMT_F"));
                        oldVehBaseObj.SpecialPermitFlag = spclPermitFlag;

                        string newStkrFlag = rset["NEW_STKR_F"] == DBNull.Value ? "N" : rset["NEW_STKR_F"].ToString();
                        oldVehBaseObj.NewStickerFlag = newStkrFlag;

                        DateTime purchaseDate = rset.GetDateTime(Convert.ToInt32(rset.GetOrdinal("PURCHASE_D")));
                        // Only the date part of PURCHASE_D is kept. getVehicles and
                        // getOldVehicles_AMF keep the full value.
                        oldVehBaseObj.setPurchaseDate(purchaseDate.Date);
                        oldVehBaseObj.TonRating = rset["INS_COMPANY_NAME"] == DBNull.Value ? string.Empty : rset["INS_COMPANY_NAME"].ToString();
                        decimal purchasePriceCad = 0;
                        Query q = new Query();
                        q.setInvoiceDate(purchaseDate);

                        purchasePriceCad = purchasePrice;
                        oldVehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                        // Gross weight goes through getIntValue here, while getOldVehicles_AMF
                        // uses GetInt32.
                        int grossWeight = getIntValue(rset, "GROSS_WEIGHT_Q");
                        oldVehBaseObj.setGrossWeight(grossWeight);

                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehId + " FACTORY_M : " + purchasePriceAmt + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }

                // The fourth set mirrors the third and fills the same fields. It is asked for and
                // read only when the third set had no rows.
                if (!veh1rec && rset.NextResult())
                {
                    while (rset != null && rset.Read())
                    {
                        veh1rec = true;
                        //STKR_CCYY
                        oldVehBaseObj.setStickerCCYY(rset["STKR_CCYY"] == DBNull.Value ? "" : rset["STKR_CCYY"].ToString());

                        int vehId = rset.GetInt32(rset.GetOrdinal("VEH_ID"));
                        short weightGrpNbr = rset.GetInt16(rset.GetOrdinal("WEIGHT_GROUP_NBR"));
                        oldVehBaseObj.setWeightGroupNumber(Convert.ToInt32(weightGrpNbr));

                        decimal purchasePriceAmt = getDecimalValue(rset, "FACTORY_M");
                        oldVehBaseObj.setFactoryPrice((double)purchasePriceAmt);
                        decimal purchasePrice = rset.GetDecimal(rset.GetOrdinal("PURCHASE_M"));
                        oldVehBaseObj.setPurchasePrice((float)purchasePrice);

                        string spclPermitFlag = rset["SPL_PMT_F"] == DBNull.Value ? "N" : rset.GetString(rset.GetOrdinal("SPL_PMT_F"));
                        oldVehBaseObj.SpecialPermitFlag = spclPermitFlag;

                        string newStkrFlag = rset["NEW_STKR_F"] == DBNull.Value ? "N" : rset["NEW_STKR_F"].ToString();
                        oldVehBaseObj.NewStickerFlag = newStkrFlag;

                        DateTime purchaseDate = rset.GetDateTime(Convert.ToInt32(rset.GetOrdinal("PURCHASE_D")));
                        oldVehBaseObj.setPurchaseDate(purchaseDate.Date);
                        oldVehBaseObj.TonRating = rset["INS_COMPANY_NAME"] == DBNull.Value ? string.Empty : rset["INS_COMPANY_NAME"].ToString();
                        decimal purchasePriceCad = 0;
                        Query q = new Query();
                        q.setInvoiceDate(purchaseDate);

                        purchasePriceCad = purchasePrice;
                        oldVehBaseObj.setPurchasePriceCad((float)purchasePriceCad);

                        int grossWeight = getIntValue(rset, "GROSS_WEIGHT_Q");
                        oldVehBaseObj.setGrossWeight(grossWeight);

                        logger.Debug("(getOldVehicles_ADX --> VEH_ID : " + vehId + " FACTORY_M : " + purchasePriceAmt + " PURCHASE_M : " + purchasePrice + " PURCHASE_D  : " + purchaseDate + " GROSS_WEIGHT_Q : " + grossWeight + ")");
                    }
                }


            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + ADX_OLD_VEHICLE_INFO);
            }
            finally
            {
                disConnect(rset, select, conn);
            }
            // Returns the same object whether one set or all four supplied data.
            return oldVehBaseObj;
        }

        /// <summary>
        /// Returns true when the heaviest GROSS_WGT_LBS among the account's registrations for that
        /// expiry year is at least 54000. Only each vehicle's latest SEQ_NBR row counts, and body
        /// styles ST, UTS, UTL and SMT are excluded. MAX without GROUP BY always gives exactly one
        /// row, so the loop body runs once and the break only ends it early.
        /// </summary>
        public override bool getPowerUnitsWeight(int accountNo, int flExpYear)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            List<int> powerList = new List<int>();
            int GVW = 0;
            bool HasPower = false;
            // Account and year are bound as parameters; the excluded body styles are literal SQL.
            StringBuilder buff = new StringBuilder("Select MAX(GROSS_WGT_LBS) as GVW from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG r");
            buff.Append(" inner join " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH v on v.VEH_ID = r.VEH_ID and v.BODY_STYLE_IND not in ('ST', 'UTS', 'UTL', 'SMT')");
            // The correlated subquery limits each vehicle to its row with the highest SEQ_NBR, so
            // older versions of a vehicle do not count.
            buff.Append(" and v.SEQ_NBR = (select MAX(seq_nbr) from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH v1 where v1.VEH_ID = v.VEH_ID)");
            buff.Append(" where r.ACCOUNT_NBR = @ACCOUNT_NBR");
            buff.Append(" and r.FL_EXP_CCYY = @FL_EXP_CCYY");

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandText = buff.ToString();
                select.CommandType = CommandType.Text;
                addParameter(select, "ACCOUNT_NBR", accountNo);
                addParameter(select, "FL_EXP_CCYY", flExpYear);
                rset = select.ExecuteReader();
                while (rset != null && rset.Read())
                {
                    GVW = getIntValue(rset, "GVW");
                    // The comparison is inclusive: 54000 gives true and 53999 gives false.
                    if (GVW >= 54000)
                        HasPower = true;
                    else
                        HasPower = false;
                    if (HasPower)
                    {
                        break;
                    }
                }
                logger.Debug("Query Result = " + HasPower.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + (buff == null ? null : buff.ToString()));
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            logger.Debug(buff == null ? null : buff.ToString() + " :: " + HasPower.ToString());
            logger.Debug("EXIT");

            return HasPower;
        }

        /// <summary>
        /// Reads the transferred-from fleet through the plain GETFLEETFEE procedure, whatever the
        /// fee computation type. It fills a FleetBase with carrier type, commodity class, dates and
        /// CMV discount fields from the row, and with the caller's fleet keys, supplement number
        /// included. With no row the FleetBase keeps its defaults; with several rows the last one
        /// wins.
        /// </summary>
        public override FleetBase getOldFleetFee(int acNbr, int fltNbr, int expMM, int expCCYY, int supNbr)
        {
            logger.Debug("ENTRY");
            FleetBase oldFleetBase = new FleetBase();

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            logger.Debug("getOldFleetFee input  --> (XFR_FRM_ACCT_NBR : " + acNbr + " XFR_FRM_FLT_NBR : " + fltNbr + " XFR_FRM_FLT_CCYY : " + expCCYY + " XFR_FRM_FLT_MM : " + expMM + " XFR_FRM_SUPP_NBR : " + supNbr + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandText = FLEET_FEE_INFO;
                select.CommandType = CommandType.StoredProcedure;
                // Six slots: five keys and OUT_SQLCODE, with no corUid even in correction runs.
                DbParameter[] param = new DbParameter[6];
                for (int i = 0; i < 6; i++)
                {
                    param[i] = select.CreateParameter();
                }

                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = acNbr;
                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fltNbr;
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = expMM;
                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = expCCYY;
                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supNbr;
                param[5].ParameterName = getParameterString("OUT_SQLCODE");
                param[5].Direction = ParameterDirection.Output;
                param[5].DbType = DbType.Int32;

                for (int i = 0; i < 6; i++)
                    select.Parameters.Add(param[i]);

                rset = select.ExecuteReader();

                while (rset != null && rset.Read())
                {
                    string carrierType = rset.GetString(rset.GetOrdinal("FLT_CARRIER_TYPE_I"));
                    oldFleetBase.setCarrierType(carrierType);
                    string commClass = rset.GetString(rset.GetOrdinal("COMMODITY_CLASS_I"));
                    oldFleetBase.setCommadityClass(commClass);
                    DateTime effDate = rset.GetDateTime(rset.GetOrdinal("SUPP_EFF_D"));
                    oldFleetBase.setEffectiveDate(effDate);
                    oldFleetBase.setTotalTravel(0);
                    string wyIntraSt = rset.GetString(rset.GetOrdinal("WY_INTRA_ST_F"));
                    oldFleetBase.setWyIntraStF(wyIntraSt);
                    // Fleet number, expiry year, expiry month and supplement number come from the
                    // arguments, so the result can be matched back to the fleet it was read for.
                    oldFleetBase.setFleetNumber(fltNbr);
                    oldFleetBase.setFleetExpiryYear(expCCYY);
                    oldFleetBase.setFleetExpiryMonth(expMM);
                    oldFleetBase.setSupplementNumber(supNbr);
                    // CMV_DISC_PERC is read with GetInt32 and IS_CMV_DISC_AVAILABLE with
                    // GetString, so both must be non-null in this procedure's result.
                    oldFleetBase.DiscountedCMVPerc = rset.GetInt32(rset.GetOrdinal("CMV_DISC_PERC"));
                    oldFleetBase.IsDiscountedCMV = rset.GetString(rset.GetOrdinal("IS_CMV_DISC_AVAILABLE")); 
                    // FL_EFF_DT is read only when checkIfExists finds it in the result.
                    if (checkIfExists(rset, "FL_EFF_DT"))
                    {
                        oldFleetBase.FleetEffectiveDate = rset.GetDateTime(rset.GetOrdinal("FL_EFF_DT"));
                    }
                    logger.Debug("getOldFleetFee -->  (XFR_FRM_ACCT_NBR : " + acNbr + " XFR_FRM_FLT_NBR : " + fltNbr + " XFR_FRM_FLT_CCYY : " + expCCYY + " XFR_FRM_FLT_MM : " + expMM + " XFR_FRM_SUPP_NBR : " + supNbr + " FLT_CARRIER_TYPE_I : " + carrierType + " COMMODITY_CLASS_I : " + commClass + " SUPP_EFF_D : " + effDate + " WY_INTRA_ST_F : " + wyIntraSt + ")");

                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + FLEET_FEE_INFO + "");
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            logger.Debug("getOldFleetFee Before return --> oldFleetBase : " + (oldFleetBase == null ? null : oldFleetBase.ToString()));

            return oldFleetBase;
        }

        /// <summary>
        /// Reads the carrier type and commodity class the fleet had before a change of carrier
        /// type, from the OLD_CARRIER_TYPE_I and OLD_COMMDT_CLASS_I columns. It uses the base
        /// class's CHC procedures, the _E one with corUid for audit and error correction.
        /// getFleetFee calls it while its own reader is open. It returns a FleetBase with defaults
        /// when no row comes back.
        /// </summary>
        public override FleetBase getOldFleetForCHC(Query query)
        {
            logger.Debug("ENTRY");

            FleetBase oldFleetBase = new FleetBase();
            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            int corUid = query.getCorUid();
            logger.Debug("getOldFleetForCHC --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + ")");

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandType = CommandType.StoredProcedure;
                DbParameter[] param = null;

                int size = 0;
                // Seven slots with corUid for audit and correction, six otherwise, matching the
                // two base-class procedure names.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    size = 7;
                    select.CommandText = MCSFeeDriverDAOSql.E_OLD_FLEET_INFO_CHC;
                    param = new DbParameter[size];
                }
                else
                {
                    size = 6;
                    select.CommandText = MCSFeeDriverDAOSql.OLD_FLEET_INFO_CHC;
                    param = new DbParameter[size];
                }
                for (int i = 0; i < size; i++)
                {
                    param[i] = select.CreateParameter();
                }

                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = accountNbr;
                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fleetNbr;
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = fleetExpMM;
                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = flteetExpCCYY;
                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supplementNbr;

                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    param[5].ParameterName = getParameterString("corUid");
                    param[5].Value = corUid;
                    param[6].ParameterName = getParameterString("OUT_SQLCODE");
                    param[6].Direction = ParameterDirection.Output;
                    param[6].DbType = DbType.Int32;
                }
                else
                {
                    param[5].ParameterName = getParameterString("OUT_SQLCODE");
                    param[5].Direction = ParameterDirection.Output;
                    param[5].DbType = DbType.Int32;
                }

                for (int i = 0; i < size; i++)
                {
                    select.Parameters.Add(param[i]);
                }

                rset = select.ExecuteReader();

                while (rset != null && rset.Read())
                {
                    // The carrier type and commodity class columns hold the earlier values, not
                    // the current ones read by getFleetFee.
                    string carrierType = rset.GetString(rset.GetOrdinal("OLD_CARRIER_TYPE_I"));
                    oldFleetBase.setCarrierType(carrierType);
                    string commClass = rset.GetString(rset.GetOrdinal("OLD_COMMDT_CLASS_I"));
                    oldFleetBase.setCommadityClass(commClass);
                    DateTime effDate = rset.GetDateTime(rset.GetOrdinal("SUPP_EFF_D"));
                    oldFleetBase.setEffectiveDate(effDate);
                    // Convert.ToString on the indexer turns a NULL WY_INTRA_ST_F into an empty
                    // string, whereas getFleetFee reads it with GetString.
                    oldFleetBase.setWyIntraStF(Convert.ToString(rset["WY_INTRA_ST_F"]));
                    // Only the fleet number from the query is stored; expiry and supplement stay
                    // at defaults here.
                    oldFleetBase.setTotalTravel(0);
                    oldFleetBase.setFleetNumber(fleetNbr);
                    oldFleetBase.DiscountedCMVPerc = rset.GetInt32(rset.GetOrdinal("CMV_DISC_PERC"));
                    oldFleetBase.IsDiscountedCMV = rset.GetString(rset.GetOrdinal("IS_CMV_DISC_AVAILABLE"));
                    // CMV_FEE_EXEMPT_F, CMV_DISC_PERC and IS_CMV_DISC_AVAILABLE use typed getters
                    // and must be non-null.
                    oldFleetBase.CMVFeeExempt = rset.GetString(rset.GetOrdinal("CMV_FEE_EXEMPT_F"));
                    if (checkIfExists(rset, "FL_EFF_DT"))
                    {
                        oldFleetBase.FleetEffectiveDate = rset.GetDateTime(rset.GetOrdinal("FL_EFF_DT"));
                    }
                    logger.Debug("getOldFleetForCHC --> (OLD_CARRIER_TYPE_I : " + carrierType + " OLD_COMMDT_CLASS_I : " + commClass + " FLT_NBR : " + fleetNbr + " SUPP_EFF_D : " + effDate + ")");

                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.OLD_FLEET_INFO_CHC + "");
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            return oldFleetBase;
        }
        /// <summary>
        /// Returns a map holding KS_TITLE_IND from the registration on the vehicle's supplement,
        /// found by GET_VEH_INFO_WHEN_ADDED or its correction twin. The map is empty when no row
        /// matches. A second matching row makes Dictionary.Add throw, and the generic catch turns
        /// that into an Exception carrying the SQL text. vehId must parse as an int.
        /// </summary>
        public override Dictionary<string, object> getVehInfoWhenAdded(Query query, String vehId)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            Dictionary<string, object> vehInfoMap = new Dictionary<string, object>();
            int vehIdd = Convert.ToInt32(vehId);
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            logger.Debug("getVehInfoWhenAdded --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " vehId : " + vehIdd + ")");

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandType = CommandType.Text;
                DbParameter[] param = null;
                int size = 0;
                // Audit and correction runs use the correction tables with corUid in slot 6.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    size = 8;
                    param = new DbParameter[size];
                    select.CommandText = E_GET_VEH_INFO_WHEN_ADDED;
                }
                else
                {
                    size = 7;
                    select.CommandText = GET_VEH_INFO_WHEN_ADDED;
                    param = new DbParameter[size];
                }

                for (int i = 0; i < size; i++)
                {
                    param[i] = select.CreateParameter();
                }
                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = accountNbr;
                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fleetNbr;
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = fleetExpMM;
                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = flteetExpCCYY;
                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supplementNbr;
                param[5].ParameterName = getParameterString("vehId");
                param[5].Value = vehIdd;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    param[6].ParameterName = getParameterString("corUid");
                    param[6].Value = query.getCorUid();
                    param[7].ParameterName = getParameterString("OUT_SQLCODE");
                    param[7].Direction = ParameterDirection.Output;
                    param[7].DbType = DbType.Int32;
                }
                else
                {
                    param[6].ParameterName = getParameterString("OUT_SQLCODE");
                    param[6].Direction = ParameterDirection.Output;
                    param[6].DbType = DbType.Int32;
                }

                for (int i = 0; i < size; i++)
                    select.Parameters.Add(param[i]);

                // Plain text command; the placeholders are matched by name to the parameters bound
                // above.
                rset = select.ExecuteReader();

                while (rset != null && rset.Read())
                {
                    // KS_TITLE_IND goes through getStringValue, so a NULL title indicator does not
                    // throw here.
                    string ksTitle = getStringValue(rset, "KS_TITLE_IND");
                    logger.Debug("getVehInfoWhenAdded --> (KS_TITLE_IND : " + ksTitle + " )");
                    vehInfoMap.Add("KS_TITLE_IND", ksTitle);
                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + select.CommandText + "");
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            return vehInfoMap;
        }

        /// <summary>
        /// Returns [CMV_FEE, CLEAR_AIR_CR_M] from the base fee row of the vehicle's latest earlier
        /// supplement that carries fees, or an empty list when none exists. Callers must check
        /// Count before indexing, and only the first row is read.
        /// </summary>
        public override List<double> getPreviousSupplementCMVFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, string baseJuris)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            double totalCMVFees = 0.00;
            double totalClarAir = 0.00;
            // The seven slots match the seven placeholders in GET_PREVIOUS_SUPP_CMV_FEES, and
            // BASEJURIS is the last one.
            int paramCnt = 7;
            int count = 0;
            List<double> resultList = new List<double>();
            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandText = GET_PREVIOUS_SUPP_CMV_FEES;
                select.CommandType = CommandType.Text;
                DbParameter[] param = new DbParameter[paramCnt];
                for (int i = 0; i < paramCnt; i++)
                {
                    param[i] = select.CreateParameter();
                }
                // The index walks the array so each name and value pair lands in the next slot;
                // AddRange then attaches all seven together.
                count = 0;
                param[count].ParameterName = getParameterString("ACCOUNT_NBR");
                param[count++].Value = accountNo;
                param[count].ParameterName = getParameterString("FL_NBR");
                param[count++].Value = fleetNo;
                param[count].ParameterName = getParameterString("FL_EXP_CCYY");
                param[count++].Value = flExpYear;
                param[count].ParameterName = getParameterString("FL_EXP_MM");
                param[count++].Value = flExpMonth;
                param[count].ParameterName = getParameterString("SUP_NBR");
                param[count++].Value = supNbr;
                param[count].ParameterName = getParameterString("VEH_ID");
                param[count++].Value = vehId;
                param[count].ParameterName = getParameterString("BASEJURIS");
                param[count++].Value = baseJuris;
                select.Parameters.AddRange(param);

                rset = select.ExecuteReader();
                // An if, not a loop: any further rows are ignored.
                if (rset != null && rset.Read())
                {
                    totalCMVFees = getDoubleValue(rset, "CMV_FEE");
                    totalClarAir = getDoubleValue(rset, "CLEAR_AIR_CR_M");
                    resultList.Add(totalCMVFees);
                    resultList.Add(totalClarAir);
                }
                // Only the CMV fee goes to the debug log, and it is logged as 0 when no row was
                // found.
                logger.Debug("Query Result = " + totalCMVFees.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + GET_PREVIOUS_SUPP_CMV_FEES);
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            logger.Debug(GET_PREVIOUS_SUPP_CMV_FEES + " :: " + totalCMVFees.ToString());
            logger.Debug("EXIT");

            return resultList;
        }

        /// <summary>
        /// Returns CNTY_CREDIT_AMT from the vehicle's supplement row, or 0 when there is none. With
        /// several rows, the last one's value is kept.
        /// </summary>
        public override decimal getCountyCreditVehSup(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            decimal countyCredit = 0;
            int recordsAffected = 0;

            // The keys are bound through addParameter, so a value that is somehow null would be
            // sent as NULL and match nothing.
            StringBuilder buff = new StringBuilder("Select CNTY_CREDIT_AMT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP vehSupp");
            buff.Append(" Where vehSupp.ACCOUNT_NBR = @ACCOUNT_NBR");
            buff.Append(" And vehSupp.FL_NBR = @FL_NBR");
            buff.Append(" And vehSupp.FL_EXP_CCYY = @FL_EXP_CCYY");
            buff.Append(" And vehSupp.FL_EXP_MM = @FL_EXP_MM");
            buff.Append(" And vehSupp.SUP_NBR = @SUP_NBR");
            buff.Append(" And vehSupp.VEH_ID = @VEH_ID");

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandText = buff.ToString();
                select.CommandType = CommandType.Text;
                addParameter(select, "ACCOUNT_NBR", accountNo);
                addParameter(select, "FL_NBR", fleetNo);
                addParameter(select, "FL_EXP_CCYY", flExpYear);
                addParameter(select, "FL_EXP_MM", flExpMonth);
                addParameter(select, "SUP_NBR", supNbr);
                addParameter(select, "VEH_ID", vehId);
                rset = select.ExecuteReader();
                while (rset.Read())
                {
                    countyCredit = getDecimalValue(rset, "CNTY_CREDIT_AMT");
                }
                logger.Debug("Query Result = " + countyCredit.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + (buff == null ? null : buff.ToString()));
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            logger.Debug(buff == null ? null : buff.ToString() + " :: " + recordsAffected.ToString());
            logger.Debug("EXIT");

            return countyCredit;
        }

        /// <summary>
        /// Correction version of getCountyCreditVehSup: it reads MCS_IR_COR_VEH_SUP with the extra
        /// COR_UID filter, and returns 0 when nothing matches.
        /// </summary>
        public override decimal getCountyCreditVehSupForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            decimal countyCredit = 0;
            int recordsAffected = 0;

            StringBuilder buff = new StringBuilder("Select CNTY_CREDIT_AMT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP vehSupp");
            buff.Append(" Where vehSupp.ACCOUNT_NBR = @ACCOUNT_NBR");
            buff.Append(" And vehSupp.FL_NBR = @FL_NBR");
            buff.Append(" And vehSupp.FL_EXP_CCYY = @FL_EXP_CCYY");
            buff.Append(" And vehSupp.FL_EXP_MM = @FL_EXP_MM");
            buff.Append(" And vehSupp.SUP_NBR = @SUP_NBR");
            buff.Append(" And vehSupp.VEH_ID = @VEH_ID");
            buff.Append(" And vehSupp.COR_UID = @COR_UID");

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandText = buff.ToString();
                select.CommandType = CommandType.Text;
                addParameter(select, "ACCOUNT_NBR", accountNo);
                addParameter(select, "FL_NBR", fleetNo);
                addParameter(select, "FL_EXP_CCYY", flExpYear);
                addParameter(select, "FL_EXP_MM", flExpMonth);
                addParameter(select, "SUP_NBR", supNbr);
                addParameter(select, "VEH_ID", vehId);
                addParameter(select, "COR_UID", corUid);
                rset = select.ExecuteReader();
                while (rset.Read())
                {
                    countyCredit = getDecimalValue(rset, "CNTY_CREDIT_AMT");
                }
                logger.Debug("Query Result = " + countyCredit.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + (buff == null ? null : buff.ToString()));
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            logger.Debug(buff == null ? null : buff.ToString() + " :: " + recordsAffected.ToString());
            logger.Debug("EXIT");

            return countyCredit;
        }
        /// <summary>
        /// Returns the weight fee minus the weight credit from the vehicle's base fee row on that
        /// supplement, or 0 when the row is missing. For example, 300 minus 120 gives 180. The
        /// subtraction happens in SQL, so a NULL in either column reaches getDecimalValue as NULL.
        /// </summary>
        public override decimal getTotalVehFees(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            decimal amtToConsume = 0;
            int recordsAffected = 0;

            // The difference is aliased AMT_TO_CONSUME, the name the loop reads it by.
            StringBuilder buff = new StringBuilder("Select (VEHFEES.WEIGHT_FEE_M - VEHFEES.WEIGHT_CREDIT_M) AMT_TO_CONSUME");
            buff.Append(" FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_BASE_VEH_FEES VEHFEES ");
            buff.Append(" Where VEHFEES.ACCOUNT_NBR = @ACCOUNT_NBR");
            buff.Append(" And VEHFEES.FL_NBR = @FL_NBR");
            buff.Append(" And VEHFEES.FL_EXP_CCYY = @FL_EXP_CCYY");
            buff.Append(" And VEHFEES.FL_EXP_MM = @FL_EXP_MM");
            buff.Append(" And VEHFEES.SUP_NBR = @SUP_NBR");
            buff.Append(" And VEHFEES.VEH_ID = @VEH_ID");

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandText = buff.ToString();
                select.CommandType = CommandType.Text;
                addParameter(select, "ACCOUNT_NBR", accountNo);
                addParameter(select, "FL_NBR", fleetNo);
                addParameter(select, "FL_EXP_CCYY", flExpYear);
                addParameter(select, "FL_EXP_MM", flExpMonth);
                addParameter(select, "SUP_NBR", supNbr);
                addParameter(select, "VEH_ID", vehId);
                rset = select.ExecuteReader();
                while (rset.Read())
                {
                    amtToConsume = getDecimalValue(rset, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + amtToConsume.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + (buff == null ? null : buff.ToString()));
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            logger.Debug(buff == null ? null : buff.ToString() + " :: " + recordsAffected.ToString());
            logger.Debug("EXIT");

            return amtToConsume;
        }

        /// <summary>
        /// Correction version of getTotalVehFees over MCS_IR_COR_BASE_VEH_FEES, with COR_UID added
        /// to the filter.
        /// </summary>
        public override decimal getTotalVehFeesForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            decimal amtToConsume = 0;
            int recordsAffected = 0;

            StringBuilder buff = new StringBuilder("Select (VEHFEES.WEIGHT_FEE_M - VEHFEES.WEIGHT_CREDIT_M) AMT_TO_CONSUME");
            buff.Append(" FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_BASE_VEH_FEES VEHFEES ");
            buff.Append(" Where VEHFEES.ACCOUNT_NBR = @ACCOUNT_NBR");
            buff.Append(" And VEHFEES.FL_NBR = @FL_NBR");
            buff.Append(" And VEHFEES.FL_EXP_CCYY = @FL_EXP_CCYY");
            buff.Append(" And VEHFEES.FL_EXP_MM = @FL_EXP_MM");
            buff.Append(" And VEHFEES.SUP_NBR = @SUP_NBR");
            buff.Append(" And VEHFEES.VEH_ID = @VEH_ID");
            buff.Append(" And VEHFEES.COR_UID = @COR_UID");

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandText = buff.ToString();
                select.CommandType = CommandType.Text;
                addParameter(select, "ACCOUNT_NBR", accountNo);
                addParameter(select, "FL_NBR", fleetNo);
                addParameter(select, "FL_EXP_CCYY", flExpYear);
                addParameter(select, "FL_EXP_MM", flExpMonth);
                addParameter(select, "SUP_NBR", supNbr);
                addParameter(select, "VEH_ID", vehId);
                addParameter(select, "COR_UID", corUid);
                rset = select.ExecuteReader();
                while (rset.Read())
                {
                    amtToConsume = getDecimalValue(rset, "AMT_TO_CONSUME");
                }
                logger.Debug("Query Result = " + amtToConsume.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + (buff == null ? null : buff.ToString()));
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            logger.Debug(buff == null ? null : buff.ToString() + " :: " + recordsAffected.ToString());
            logger.Debug("EXIT");

            return amtToConsume;
        }

        /// <summary>
        /// Writes amountToUpdate into CNTY_CREDIT_CON_AMT of the vehicle's supplement row, matched
        /// by account, fleet, expiry, supplement and vehicle id. The affected row count is only
        /// logged.
        /// </summary>
        public override void updateVehSuppForExternalCredit(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, decimal amountToUpdate, decimal originalCredit = 0)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            int recordsAffected = 0;

            StringBuilder buff = new StringBuilder("Update " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP SET CNTY_CREDIT_CON_AMT = @CNTY_CREDIT_CON_AMT");
            buff.Append(" Where ACCOUNT_NBR = @ACCOUNT_NBR");
            buff.Append(" And FL_NBR = @FL_NBR");
            buff.Append(" And FL_EXP_CCYY = @FL_EXP_CCYY");
            buff.Append(" And FL_EXP_MM = @FL_EXP_MM");
            buff.Append(" And SUP_NBR = @SUP_NBR");
            buff.Append(" And VEH_ID = @VEH_ID");

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandText = buff.ToString();
                select.CommandType = CommandType.Text;
                // The new amount is bound first, but binding is by name, so the order of
                // addParameter calls does not matter.
                addParameter(select, "CNTY_CREDIT_CON_AMT", amountToUpdate);
                addParameter(select, "ACCOUNT_NBR", accountNo);
                addParameter(select, "FL_NBR", fleetNo);
                addParameter(select, "FL_EXP_CCYY", flExpYear);
                addParameter(select, "FL_EXP_MM", flExpMonth);
                addParameter(select, "SUP_NBR", supNbr);
                addParameter(select, "VEH_ID", vehId);
                // ExecuteNonQuery returns the number of rows updated, normally 1, and 0 when no
                // supplement row matches.
                recordsAffected = select.ExecuteNonQuery();
                logger.Debug("Query Result = " + recordsAffected.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + (buff == null ? null : buff.ToString()));
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            logger.Debug(buff == null ? null : buff.ToString() + " :: " + recordsAffected.ToString());
            logger.Debug("EXIT");

        }

        /// <summary>
        /// Correction version of updateVehSuppForExternalCredit. It updates MCS_IR_COR_VEH_SUP with
        /// the extra COR_UID filter.
        /// </summary>
        public override void updateVehSuppForExternalCreditForErrorCorrection(int accountNo, int fleetNo, int flExpYear, int flExpMonth, int supNbr, int vehId, int corUid, decimal amountToUpdate, decimal originalCredit = 0)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            int recordsAffected = 0;

            StringBuilder buff = new StringBuilder("Update " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP SET CNTY_CREDIT_CON_AMT = @CNTY_CREDIT_CON_AMT");
            buff.Append(" Where ACCOUNT_NBR = @ACCOUNT_NBR");
            buff.Append(" And FL_NBR = @FL_NBR");
            buff.Append(" And FL_EXP_CCYY = @FL_EXP_CCYY");
            buff.Append(" And FL_EXP_MM = @FL_EXP_MM");
            buff.Append(" And SUP_NBR = @SUP_NBR");
            buff.Append(" And VEH_ID = @VEH_ID");
            buff.Append(" And COR_UID = @COR_UID");

            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandText = buff.ToString();
                select.CommandType = CommandType.Text;
                addParameter(select, "CNTY_CREDIT_CON_AMT", amountToUpdate);
                addParameter(select, "ACCOUNT_NBR", accountNo);
                addParameter(select, "FL_NBR", fleetNo);
                addParameter(select, "FL_EXP_CCYY", flExpYear);
                addParameter(select, "FL_EXP_MM", flExpMonth);
                addParameter(select, "SUP_NBR", supNbr);
                addParameter(select, "VEH_ID", vehId);
                addParameter(select, "COR_UID", corUid);
                recordsAffected = select.ExecuteNonQuery();
                logger.Debug("Query Result = " + recordsAffected.ToString());
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + (buff == null ? null : buff.ToString()));
            }
            finally
            {
                disConnect(rset, select, conn);
            }

            logger.Debug(buff == null ? null : buff.ToString() + " :: " + recordsAffected.ToString());
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Finds the effective date of the vehicle's earlier supplement. For audit and error
        /// correction it takes the latest correction supplement up to and including the current
        /// number, falling back to the original correction table when nothing is found. Otherwise
        /// it takes the latest fleet supplement strictly before the current number. Returns
        /// DateTime.MinValue when every lookup finds nothing. vehId must parse as an int.
        /// </summary>
        public override DateTime getVehSupEffDtForAddWithTransfer(Query query, String vehId)
        {
            logger.Debug("ENTRY getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAOSql");
            
            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;
            DbDataReader rset1 = null;
            
            // MinValue is the no-date-found result, and the callers store it as the fee
            // computation date.
            DateTime suppEffDate = DateTime.MinValue;
            int vehIdd = Convert.ToInt32(vehId);
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            int corUid = query.getCorUid();
            try {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandType = CommandType.Text;
                
                // Audit and correction runs filter by correction id and vehicle only; the other
                // path filters by fleet keys.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    select.CommandText = E_OLD_SUP_EFFDT_FOR_ADX;
                    DbParameter[] param = new DbParameter[5];

                    for (int i = 0; i < 5; i++)
                    {
                        param[i] = select.CreateParameter();
                    }
                    param[0].ParameterName = getParameterString("COR_UID_1");
                    param[0].Value = query.getCorUid();
                    param[1].ParameterName = getParameterString("VEH_ID_1");
                    param[1].Value = vehIdd;
                    param[2].ParameterName = getParameterString("COR_UID_2");
                    param[2].Value = query.getCorUid();
                    param[3].ParameterName = getParameterString("VEH_ID_2");
                    param[3].Value = vehIdd;
                    // Upper bound, inclusive on this path.
                    param[4].ParameterName = getParameterString("SUP_NBR");
                    param[4].Value = supplementNbr;

                    for (int i = 0; i < 5; i++)
                    {
                        select.Parameters.Add(param[i]);
                    }
                    rset = select.ExecuteReader();
                }
                else
                {
                    // Eleven slots: two copies of the five fleet keys and the supplement number.
                    select.CommandText = OLD_SUP_EFFDT_FOR_ADX;
                    DbParameter[] param = new DbParameter[11];

                    for (int i = 0; i < 11; i++)
                    {
                        param[i] = select.CreateParameter();
                    }
                    param[0].ParameterName = getParameterString("ACCOUNT_NBR_1");
                    param[0].Value = accountNbr;
                    param[1].ParameterName = getParameterString("FL_NBR_1");
                    param[1].Value = fleetNbr;
                    param[2].ParameterName = getParameterString("FL_EXP_CCYY_1");
                    param[2].Value = flteetExpCCYY;
                    param[3].ParameterName = getParameterString("FL_EXP_MM_1");
                    param[3].Value = fleetExpMM;
                    param[4].ParameterName = getParameterString("VEH_ID_1");
                    param[4].Value = vehIdd;
                    param[5].ParameterName = getParameterString("ACCOUNT_NBR_2");
                    param[5].Value = accountNbr;
                    param[6].ParameterName = getParameterString("FL_NBR_2");
                    param[6].Value = fleetNbr;
                    param[7].ParameterName = getParameterString("FL_EXP_CCYY_2");
                    param[7].Value = flteetExpCCYY;
                    param[8].ParameterName = getParameterString("FL_EXP_MM_2");
                    param[8].Value = fleetExpMM;
                    param[9].ParameterName = getParameterString("VEH_ID_2");
                    param[9].Value = vehIdd;
                    param[10].ParameterName = getParameterString("SUP_NBR");
                    param[10].Value = supplementNbr;

                    for (int i = 0; i < 11; i++)
                    {
                        select.Parameters.Add(param[i]);
                    }
                    rset = select.ExecuteReader();
                }

                // Only the first row is read. The IN with MAX selects rows at a single supplement
                // number, normally one row.
                if (rset.Read())
                {
                    // Convert.ToDateTime throws InvalidCastException if the found row's
                    // VEH_SUP_EFF_D is NULL.
                    suppEffDate = Convert.ToDateTime(rset["SUPP_EFF_D"]);
                }
                else
                {
                    // The fallback exists only for audit and correction runs; the fleet path
                    // returns MinValue directly when nothing is found.
                    if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(),
                            new String[] { FeeComputationTypes.AUDIT,
                            FeeComputationTypes.ERROR_CORRECTION}))
                    {
                        // The first reader is closed before the same command runs again, because a
                        // connection allows only one open reader unless multiple active result
                        // sets are enabled. The five new parameters are added beside the five
                        // already bound, which is why their names differ.
                        rset.Close();
                        select.CommandText = E_OLD_SUP_EFFDT_FOR_ADX_ORI;
                        DbParameter[] param = new DbParameter[5];

                        for (int i = 0; i < 5; i++)
                        {
                            param[i] = select.CreateParameter();
                        }
                        param[0].ParameterName = getParameterString("COR_UID_3");
                        param[0].Value = query.getCorUid();
                        param[1].ParameterName = getParameterString("VEH_ID_3");
                        param[1].Value = vehIdd;
                        param[2].ParameterName = getParameterString("COR_UID_4");
                        param[2].Value = query.getCorUid();
                        param[3].ParameterName = getParameterString("VEH_ID_4");
                        param[3].Value = vehIdd;
                        param[4].ParameterName = getParameterString("SUP_NBR_1");
                        param[4].Value = supplementNbr;

                        for (int i = 0; i < 5; i++)
                        {
                            select.Parameters.Add(param[i]);
                        }
                        // This second reader is the one handed to disConnect in the finally.
                        rset = select.ExecuteReader();
                        if (rset.Read())
                        {
                            suppEffDate = Convert.ToDateTime(rset["SUPP_EFF_D"]);
                        }
                    }
                }
            }
            catch (DbException dbe) {
                // Both catches log the query and vehicle id with the exception. The generic catch
                // rethrows with the fleet query's text whichever query failed.
                logger.Error("error in getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO:" + query + "-" + vehId,dbe);
                throw dbe;
            }
            catch (Exception e) {
                logger.Error("error in getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO:" + query + "-" + vehId, e);
                throw new Exception("Exception while executing the query :: " + OLD_SUP_EFFDT_FOR_ADX);
            }
            finally {
                disConnect(rset, select, conn);
            }
            
            logger.Debug("EXIT getVehSupEffDtForAddWithTransfer in MCSFEEDRIVERDAO");
            return suppEffDate;
        }

        /// <summary>
        /// Returns the original correction IRP_FEE_M for the vehicle and jurisdiction on the
        /// current supplement when that vehicle has an AXT service on it, and 0 otherwise. The
        /// fleet number, expiry year and month are cast to short; in the default unchecked context
        /// the cast wraps values above 32767 without an error. The vehicle id string must parse as
        /// an int.
        /// </summary>
        public override double getFeeToReturn(Query query, VehicleBase vb, Jurisdiction juris)
        {
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            double feeToReturn = 0;
            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                // Always the correction query; this method has no non-correction path.
                select.CommandText = E_GET_FEE_RETURN_SC1;
                select.CommandType = CommandType.Text;

                DbParameter[] param = new DbParameter[8];
                for (int i = 0; i < 8; i++)
                    param[i] = select.CreateParameter();

                param[0].ParameterName = getParameterString("accountNbr");
                param[0].Value = query.getCarrierAccountNumber();

                param[1].ParameterName = getParameterString("fltNbr");
                param[1].Value = (short)query.getFleetNumber();

                param[2].ParameterName = getParameterString("fltExpCCYY");
                param[2].Value = (short)query.getRegYear();

                param[3].ParameterName = getParameterString("fltExpMM");
                param[3].Value = (short)query.getRegMonth();

                param[4].ParameterName = getParameterString("corUid");
                param[4].Value = query.getCorUid();

                param[5].ParameterName = getParameterString("jur");
                // The jurisdiction code comes from the Jurisdiction argument, so one call covers
                // one jurisdiction.
                param[5].Value = juris.getJurisdiction();

                param[6].ParameterName = getParameterString("vehId");
                param[6].Value = Convert.ToInt32(vb.getVehicleId());

                param[7].ParameterName = getParameterString("SUP_NBR");
                param[7].Value = query.getSupplementNumber();

                for (int i = 0; i < 8; i++)
                    select.Parameters.Add(param[i]);

                rset = select.ExecuteReader();

                // Only the first row is read.
                if (rset.Read())
                {
                    feeToReturn = Convert.ToDouble(rset["IRP_FEE_M"]);
                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + E_GET_FEE_RETURN_SC1 + "");
            }
            finally
            {
                disConnect(rset, select, conn);
            }
            return feeToReturn;
        }
        /**
         * get the vehicle fee record list for the given query and vehId
         * vehId is passed to minimize the amount of data in vehicleFeeRecordList. so that memory is not overshot
         * @param query
         * @param vehId, the vehicle id for which the vehicle list is needed
         * @return VehicleFeeList
         */
        public override VehicleFeeList getVehicleFeeList(Query query, String vehId)
        {
            // Maps each jurisdiction row of the vehicle's fees to a VehicleFeeRecord keyed by
            // jurisdiction. An optional second result set then adds weight, base, age, light
            // vehicle, electric and hybrid amounts, to the base jurisdiction's record only. A
            // repeated jurisdiction makes Dictionary.Add throw, and that is reported as a generic
            // Exception naming the base class's VEHICLE_FEE_INFO procedure.
            logger.Debug("ENTRY");

            VehicleFeeRecord vehicleFeeRecord = new VehicleFeeRecord();
            VehicleFeeList vehicleFeeList = new VehicleFeeList();
            Dictionary<string, VehicleFeeRecord> vehicleFeeMap = new Dictionary<string, VehicleFeeRecord>();

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;
            int accountNbr = query.getCarrierAccountNumber();
            int fleetNbr = query.getFleetNumber();
            int flteetExpCCYY = query.getRegYear();
            int fleetExpMM = query.getRegMonth();
            int supplementNbr = query.getSupplementNumber();
            int vehIdd = Convert.ToInt32(vehId);

            logger.Debug("getVehicleFeeList --> (accountNbr : " + accountNbr + " fleetNbr : " + fleetNbr + " flteetExpCCYY : " + flteetExpCCYY + " fleetExpMM : " + fleetExpMM + " supplementNbr : " + supplementNbr + " vehId " + vehIdd + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandType = CommandType.StoredProcedure;

                int size = 0;
                DbParameter[] param = null;
                // The procedure names come from the base class: the _E one with corUid for audit
                // and correction, the plain one otherwise.
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    size = 8;
                    select.CommandText = E_VEHICLE_FEE_INFO;
                    param = new DbParameter[size];
                }
                else
                {
                    size = 7;
                    select.CommandText = VEHICLE_FEE_INFO;
                    param = new DbParameter[size];
                }


                for (int i = 0; i < size; i++)
                {
                    param[i] = select.CreateParameter();
                }

                param[0].ParameterName = getParameterString("carrAcctNum");
                param[0].Value = accountNbr;
                param[1].ParameterName = getParameterString("fleetNum");
                param[1].Value = fleetNbr;
                param[2].ParameterName = getParameterString("fleetMonth");
                param[2].Value = fleetExpMM;
                param[3].ParameterName = getParameterString("fleetCCYY");
                param[3].Value = flteetExpCCYY;
                param[4].ParameterName = getParameterString("suppNum");
                param[4].Value = supplementNbr;
                param[5].ParameterName = getParameterString("vehId");
                param[5].Value = vehIdd;
                if (StringUtils.equalsIgnoreCaseOr(query.getFeeComputationType(), FeeComputationTypes.AUDIT, FeeComputationTypes.ERROR_CORRECTION))
                {
                    param[6].ParameterName = getParameterString("corUid");
                    param[6].Value = query.getCorUid();
                    param[7].ParameterName = getParameterString("OUT_SQLCODE");
                    param[7].Direction = ParameterDirection.Output;
                    param[7].DbType = DbType.Int32;
                }
                else
                {
                    param[6].ParameterName = getParameterString("OUT_SQLCODE");
                    param[6].Direction = ParameterDirection.Output;
                    param[6].DbType = DbType.Int32;
                }

                for (int i = 0; i < size; i++)
                {
                    select.Parameters.Add(param[i]);
                }

                // Everything below reads from this one reader: jurisdiction rows first, then the
                // optional weight set.
                rset = select.ExecuteReader();
                if (rset == null)
                {
                    throw new Exception("no Record found for query :" + (query == null ? null : query.ToString()));
                }
                List<string> vehIdList = new List<string>();

                while (rset != null && rset.Read())
                {
                    vehicleFeeRecord = new VehicleFeeRecord();
                    int vehIddd = rset.GetInt32(rset.GetOrdinal("VEH_ID"));
                    // Collects distinct vehicle ids across rows. The same list instance is passed
                    // to every record's setVehicleIds as it grows.
                    if (!vehIdList.Contains(Convert.ToString(vehIddd)))
                        vehIdList.Add(Convert.ToString(vehIddd));

                    // The jurisdiction code becomes the map key, so each jurisdiction may appear
                    // only once per vehicle and supplement.
                    string juris = rset.GetString(rset.GetOrdinal("JURIS"));
                    vehicleFeeRecord.setJurisdiction(juris);

                    // TRAILER_FEE_F, a flag column, is stored through setTrailerFeeAmount.
                    string trailerFeeFlag = rset.GetString(rset.GetOrdinal("TRAILER_FEE_F"));
                    vehicleFeeRecord.setTrailerFeeAmount(trailerFeeFlag);
                    // Money columns are read with GetDecimal, which throws on NULL, and converted
                    // to double, so exact decimal values become binary approximations.
                    double irpFee = Convert.ToDouble( rset.GetDecimal(rset.GetOrdinal("IRP_FEE_M")) );
                    vehicleFeeRecord.setFeeAmount(irpFee);
                    double irpFee2 = Convert.ToDouble( rset.GetDecimal(rset.GetOrdinal("IRP_FEE_2ND_M")) );
                    vehicleFeeRecord.setFeeAmount2(irpFee2);
                    double vehFullFee = Convert.ToDouble( rset.GetDecimal(rset.GetOrdinal("VEH_FULL_M")) );
                    vehicleFeeRecord.setVehFullAmount(vehFullFee);
                    double vehCreditFee = Convert.ToDouble( rset.GetDecimal(rset.GetOrdinal("CREDIT_M")) );
                    vehicleFeeRecord.setCreditAmount(vehCreditFee);
                    double permitFee =  Convert.ToDouble( rset.GetDecimal(rset.GetOrdinal("PERMIT_FEE_M")) );
                    vehicleFeeRecord.setPermitFeeAmount(permitFee);
                    double permitCreditFee = Convert.ToDouble( rset.GetDecimal(rset.GetOrdinal("PERMIT_CRD_FEE_M")) );
                    vehicleFeeRecord.setPermitCreditFeeAmount(permitCreditFee);
                    double baseFee = Convert.ToDouble( rset.GetDecimal(rset.GetOrdinal("BASE_M")) );
                    vehicleFeeRecord.setBaseAmount(baseFee);
                    double advaloremTaxFee =  Convert.ToDouble( rset.GetDecimal(rset.GetOrdinal("ADVALOREM_TAX_M")) );
                    vehicleFeeRecord.setAdvanceTaxAmount(advaloremTaxFee);
                    double baseExtraFee = Convert.ToDouble( rset.GetDecimal(rset.GetOrdinal("BASE_EXTRA_M")) );
                    vehicleFeeRecord.setBaseExtraAmount(baseExtraFee);

                    vehicleFeeRecord.setVehicleIds(vehIdList);
                    vehicleFeeRecord.setQuery(query);

                    vehicleFeeMap.Add(juris, vehicleFeeRecord);

                    logger.Debug("getVehicleFeeRecord -->  JURIS : " + juris + " TRAILER_FEE_F : " + trailerFeeFlag + " IRP_FEE_M : " + irpFee + " IRP_FEE_2ND_M : " + irpFee2 + " VEH_FULL_M : " + vehFullFee + " CREDIT_M : " + vehCreditFee + " PERMIT_FEE_M : " + permitFee + " PERMIT_CRD_FEE_M : " + permitCreditFee + " BASE_M : " + baseFee + " ADVALOREM_TAX_M : " + advaloremTaxFee + " BASE_EXTRA_M : " + baseExtraFee + ")");
                }

                //VEH_WGT data will be present only for bjur.
                if (rset.NextResult())
                {
                    if (rset != null && rset.Read())
                    {
                        // Only the first row of the second set is read, and only when the query's
                        // base jurisdiction already has a record; otherwise these amounts are
                        // dropped. BASE_M from this set replaces the BASE_M read in the first set.
                        if (vehicleFeeMap.ContainsKey(query.getBaseJurisdiction()))
                        {
                            VehicleFeeRecord veh = vehicleFeeMap[query.getBaseJurisdiction()];
                            double wgtFeeM = getDoubleValue(rset, "WEIGHT_FEE_M");
                            veh.setWgtFeeM(wgtFeeM);
                            double wgtCreditM = getDoubleValue(rset, "WEIGHT_CREDIT_M");
                            veh.setWgtCreditM(wgtCreditM);
                            double baseM = getDoubleValue(rset, "BASE_M");
                            veh.setBaseAmount(baseM);
                            double baseCreditM = getDoubleValue(rset, "BASE_CREDIT_M");
                            veh.setBaseCreditM(baseCreditM);
                            double ageFeeM = getDoubleValue(rset, "AGE_FEE_M");
                            veh.setAgeFeeM(ageFeeM);
                            double ageCreditM = getDoubleValue(rset, "AGE_CREDIT_M");
                            veh.setAgeCreditM(ageCreditM);
                            double lightVehFeeM = getDoubleValue(rset, "LIGHT_VEH_FEE_M");
                            veh.setLightVehFeeM(lightVehFeeM);
                            double lightVehCreditM = getDoubleValue(rset, "LIGHT_VEH_CREDIT_M");
                            veh.setLightVehCreditM(lightVehCreditM);
                            
                            double electricFeeM = getDoubleValue(rset, "ELECTRIC_FEE_M");
                            // The electric and hybrid amounts are set through properties rather
                            // than setter methods, like the other fee fields in this set.
                            veh.ElectricFeeM = electricFeeM;
                            double electricCreditM = getDoubleValue(rset, "ELECTRIC_CREDIT_M");
                            veh.ElectricCreditM = electricCreditM;
                            double hybridFeeM = getDoubleValue(rset, "HYBRID_FEE_M");
                            veh.HybridFeeM = hybridFeeM;
                            double hybridCreditM = getDoubleValue(rset, "HYBRID_CREDIT_M");
                            veh.HybridCreditM = hybridCreditM;
                        }
                    }
                }
                logger.Debug("Vehicle Id :" + vehId + " vehicleFeeMap : " + (vehicleFeeMap == null ? null : vehicleFeeMap.ToString()));
                // The map is attached only after both sets are read, so a failure part-way returns
                // no list at all.
                vehicleFeeList.setVehicleFeeMap(vehicleFeeMap);
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + MCSFeeDriverDAOSql.VEHICLE_FEE_INFO + "");
            }
            finally
            {
                disConnect(rset, select, conn);
            }
            return vehicleFeeList;
        }

        public override bool isPaidSupplementFoundForVehicle(int accountNbr, int fltNbr, int fltExpYear, int vehId)
        {
            // Returns true when IS_PAID_SUPP_FOUND_FOR_VEH yields a row, and false otherwise. The
            // query selects the constant 1, so only existence matters.
            logger.Debug("ENTRY");

            DbConnection conn = null;
            DbCommand select = null;
            DbDataReader rset = null;

            bool returnValue = false;

            logger.Debug("getVehicleFeeList --> (accountNbr : " + accountNbr + " fltNbr : " + fltNbr + " fltExpYear : " + fltExpYear + " vehId " + vehId + ")");
            try
            {
                conn = getDatabaseConnectionSql();
                select = conn.CreateCommand();
                select.CommandType = CommandType.Text;
                select.CommandText = IS_PAID_SUPP_FOUND_FOR_VEH;
                // Four slots: account, fleet number, expiry year and vehicle id. There is no
                // month.
                int size = 4;
                DbParameter[] param = new DbParameter[size];

                for (int i = 0; i < size; i++)
                {
                    param[i] = select.CreateParameter();
                }

                param[0].ParameterName = getParameterString("ACCOUNT_NBR");
                param[0].Value = accountNbr;
                param[1].ParameterName = getParameterString("FL_NBR");
                param[1].Value = fltNbr;
                param[2].ParameterName = getParameterString("FL_EXP_CCYY");
                param[2].Value = fltExpYear;
                param[3].ParameterName = getParameterString("VEH_ID");
                param[3].Value = vehId;

                for (int i = 0; i < size; i++)
                {
                    select.Parameters.Add(param[i]);
                }

                rset = select.ExecuteReader();
                // The first Read is enough to answer; further rows are not examined.
                if (rset.Read())
                {
                    returnValue = true;

                }
            }
            catch (DbException dbe)
            {
                logger.Error(dbe.StackTrace);
                throw dbe;
            }
            catch (Exception e)
            {
                logger.Warn("Exception :: " + (e == null ? null : e.ToString()));
                throw new Exception("Exception while executing the query :: " + MTMCSFeeDriverDaoSql.IS_PAID_SUPP_FOUND_FOR_VEH + "");
            }
            
            finally
            {
                disConnect(rset, select, conn);
            }
            return returnValue;
        }

    }
}
