/*
 * Holds the SQL text and constructor for a data-access class over the MCS_IR_COR_ORI_VEH_SUP
 * table, whose schema name comes from SCHEMA_TRANS. Each query is filtered by account, file
 * number, expiry year and month, correction id and vehicle id.
 */
using Utility.Standard.DataLayer;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using System.Data.SqlClient;
using System.Linq;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    public partial class CorrectionOriginalVehicleSupplementDaoSql: BasicDao, CorrectionOriginalVehicleSupplementDao
    {
        /// <summary>
        /// The supplement-number range is half-open: SUP_NBR_FROM is included and SUP_NBR_TO is
        /// excluded, so FROM 3 and TO 5 match supplements 3 and 4.
        /// </summary>
        private string FETCH_COR_ORI_VEH_SUP_DTO_FOR_VIN_CORRECTION=
            @"Select * from "+SCHEMA_TRANS+@".MCS_IR_COR_ORI_VEH_SUP 
             where ACCOUNT_NBR = @ACCOUNT_NBR  
             and FL_NBR = @FL_NBR  
             and FL_EXP_CCYY = @FL_EXP_CCYY  
             and FL_EXP_MM = @FL_EXP_MM  
             and SUP_NBR >= @SUP_NBR_FROM  
             and SUP_NBR < @SUP_NBR_TO  
             and COR_UID = @COR_UID  
             and VEH_ID = @VEH_ID";

        /// <summary>
        /// Uses the same filter as the fetch query, so the same parameters delete exactly the rows
        /// that query would return.
        /// </summary>
        private string DELETE_COR_ORI_VEH_SUP_DTO_FOR_VIN_CORRECTION=
            @"Delete "+SCHEMA_TRANS+@".MCS_IR_COR_ORI_VEH_SUP 
             where ACCOUNT_NBR = @ACCOUNT_NBR  
             and FL_NBR = @FL_NBR  
             and FL_EXP_CCYY = @FL_EXP_CCYY  
             and FL_EXP_MM = @FL_EXP_MM  
             and SUP_NBR >= @SUP_NBR_FROM  
             and SUP_NBR < @SUP_NBR_TO  
             and COR_UID = @COR_UID  
             and VEH_ID = @VEH_ID";

        /// <summary>
        /// Returns the other vehicles on the same supplement that share the given vehicle's
        /// SRVC_TRANS_ID. If the subquery finds no row, the comparison is against NULL and nothing
        /// matches. If it finds several rows, SQL Server raises an error.
        /// </summary>
        private string GET_FROM_COR_ORI_VEH_SUP_AXV=
            @"Select * from " + SCHEMA_TRANS+@".MCS_IR_COR_ORI_VEH_SUP
             where account_nbr= @Account_nbr 
             and fl_nbr= @Fl_nbr 
             and fl_exp_ccyy= @Fl_exp_ccyy 
             and fl_exp_mm= @Fl_exp_mm 
             and sup_nbr= @Sup_nbr 
             and cor_uid= @Cor_uid 
             and veh_id!= @Veh_id 
             and SRVC_TRANS_ID = (Select SRVC_TRANS_ID from " + SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SUP 
             where account_nbr= @Account_nbr 
             and fl_nbr= @Fl_nbr 
             and fl_exp_ccyy= @Fl_exp_ccyy 
             and fl_exp_mm= @Fl_exp_mm 
             and sup_nbr= @Sup_nbr 
             and cor_uid= @Cor_uid 
             and veh_id= @Veh_id)";

        /// <summary>
        /// Stores the given IDao, creates a logger tagged with this type, and marks the instance as
        /// initialized.
        /// </summary>
        public CorrectionOriginalVehicleSupplementDaoSql(IDao daoImpl) {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionOriginalVehicleSupplementDaoSql));
            _isInitialized = true;
        }
    }
}
