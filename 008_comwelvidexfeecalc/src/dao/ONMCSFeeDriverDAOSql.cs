using System;
using System.Data.SqlClient;

using com.welvidex.common.dao;
using com.welvidex.feecalc.bc;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.dao
{
	/// <summary>
	/// This class is ONMCS Fee Driver DAO Sql class
	/// </summary>
	public class ONMCSFeeDriverDAOSql : BasicDao, com.welvidex.feecalc.dao.MCSFeeDriverDAO
	{
		/// <summary>
		/// Being static readonly, this can only be set in a static initializer or static
		/// constructor. One logger is shared by every instance of this class.
		/// </summary>
		private static readonly com.welvidex.feecalc.util.ILog logger;
		
		/// <summary> Singleton instance of this FeeDriverDAOSql object</summary>
		private static ONMCSFeeDriverDAOSql dao;
		
		/// <summary>
		/// The SQL texts below are static and not readonly. Each one is shared by every instance
		/// and can be reassigned at any time. Until one is assigned it is null, so a command built
		/// from it before then would have no text to run.
		/// </summary>
		private static System.String INSERTVEHICLEBASEFEE;
		private static System.String FLEET_FEE_INFO;
		private static System.String OLD_FLEET_INFO_CHC;
		private static System.String WEIGHT_GROUP_INFO;
		private static System.String OLD_WEIGHT_GROUP_INFO_AUDIT;
		private static System.String JURISDICTION_FEE_INFO;
		private static System.String ADJ_JURISDICTION_FEE_INFO;
		private static System.String VEHICLE_FEE_INFO;
		private static System.String VEHICLE_INFO;
		private static System.String ADJ_VEHICLE_INFO;
		private static System.String FTF_VEHICLE_INFO;
		
		private static System.String CHC_VEHICLE_INFO;
		private static System.String AMF_OLD_VEHICLE_INFO;
		private static System.String ADX_OLD_VEHICLE_INFO;

		/// <summary>
		/// The OLD_ queries are kept separate from the current-value queries above, so prior and
		/// current fleet, weight-group and supplement data can be read side by side for the same
		/// fleet.
		/// </summary>
		private static System.String OLD_FLEET_FEE_INFO;
		private static System.String OLD_WEIGHT_GROUP_NBR;
		private static System.String OLD_SUP_EFFDT_FOR_WGTCHG;
		private static System.String OLD_WEIGHT_GROUP_FOR_WGTCHG;
		private static System.String SUP_TYPE_GETINFO;
		private static System.String GETHANDCALC_INFO;
		private static System.String GETHNDCLCJVINFO;
		private static System.String INSERTHANDCALC;
		
		private static System.String GetStaggeredInfo;
		private static System.String GetStaggeredFeeChangeDate;
		private static System.String GetStaggeredInfoForKgs;
		
		private static System.String COFACPRICEQUERY;
		private static System.String NVFACPRICEQUERY;
		
		private static System.String INSERTVEHICLEFEE;
		private static System.String INSERT_VEH_SUPPFEE;
		private static System.String GET_EXCHANGE_RATE;
		
		private static System.String INSERT_ERROR_AUDIT_CREDIT;
		
		private static System.String E_GET_SUPPLEMENT_lIST;
		private static System.String EU_GET_VEHICLE_lIST;
		private static System.String E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED;
		
		private static System.String E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF;
		private static System.String EU_TRNASFER_VEHICLE_FEE;
		private static System.String E_GET_FEE_RETURN_SC1;
		private static System.String OLD_SUP_EFFDT_FOR_ADX;
		private static System.String E_OLD_SUP_EFFDT_FOR_ADX;
		private static System.String E_OLD_SUP_EFFDT_FOR_ADX_ORI;

		private static System.String E_DETERMINE_SUP_TYPE;

		private static System.String E_GET_AUDIT_REFUND_INDICATOR;
		
		/// <summary>
		/// This refund insert is a separate statement from INSERT_ERROR_AUDIT_CREDIT. Changing the
		/// credit insert does not change refund recording.
		/// </summary>
		private static System.String INSERT_ERROR_AUDIT_CREDIT_REFUND;
		private static System.String GET_PAYMENT_TYPE;
		private static System.String GET_REFUND_DATE;

		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_FLEET_FEE_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_FLEET_FEE_INFO_CHC;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_OLD_FLEET_INFO_CHC;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_ADJ_JURISDICTION_FEE_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_JURISDICTION_FEE_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_JURISDICTION_FEE_INFO_OLD;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_OLD_FLEET_FEE_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_ADJ_VEHICLE_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_CHC_VEHICLE_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_VEHICLE_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_VEHICLE_FEE_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_OLD_SUP_EFFDT_FOR_WGTCHG;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_AMF_OLD_VEHICLE_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_ADX_OLD_VEHICLE_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_OLD_WEIGHT_GROUP_INFO_AUDIT;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_WEIGHT_GROUP_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_OLD_WEIGHT_GROUP_FOR_WGTCHG;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_INSERTVEHICLE_ERR_CORRECTION_FEE;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_FTF_VEHICLE_INFO;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_OLD_WEIGHT_GROUP_NBR;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_SUP_TYPE_GETINFO;
		/// <summary>
		/// Sql for case of two half in same state
		/// </summary>
		private static System.String IS_SECOND_HALF_EXIST;
		/// <summary>
		/// Return latest eff date before supplement date
		/// </summary>
		private static System.String GET_SUPP_EFF_DT_WHEN_ADDED;
		/// <summary>
		/// Sql for eddition.
		/// </summary>
		private static System.String E_GET_SUPP_EFF_DT_WHEN_ADDED;
		/// <summary>
		/// These two special-fee statements go with the correction queries at 202 to 206. Column
		/// changes here must be matched there, or corrected special fees will not line up with the
		/// originals.
		/// </summary>
		private static System.String SQL_GET_COR_ORI_VEH_SPECIAL_FEES;
		private static System.String EU_TRNASFER_VEHICLE_SPECIAL_FEE;
		/// <summary>
		/// Sql is to get interset rate for corrections
		/// or supplement for corrections
		/// </summary>
		private static System.String GET_INTEREST_RETE;
		/// <summary>
		/// Sql is to get interest info from interest table
		/// </summary>
		private static System.String GET_VEH_INTEREST_RECORD;
		/// <summary>
		/// Sql is to set interest info from interest table
		/// </summary>
		private static System.String SET_VEH_INTEREST_RECORD;
		
		/// <summary>
		/// The penalty record has only a setter here, unlike interest, which has both a getter and
		/// a setter.
		/// </summary>
		private static System.String SET_VEH_PENALTY_RECORD;
		
		private static System.String GET_ADMIN_FEE_PENALTY_RECORD;
		private static System.String GET_ADMIN_FEE;
		
		private static System.String SET_TRAILER_BILL_RECEIPT_DATE;
		private static System.String INSERTVEHICLESPECIALFEE;
		private static System.String E_INSERTVEHICLESPECIALFEE;
		
		private static System.String SQL_GET_COR_VEH_SPECIAL_FEES_COUNT;

		private static System.String SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES;

		private static System.String SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES;
		
		private static System.String SQL_GET_ALL_FEE_CALCC;
		
		private static System.String SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE;
		
		// end of SQL

	}
}
