/*
 * Defines the SQL text and database object names that MCSFeeDriverDAOSql runs against fleet,
 * supplement, vehicle fee, special-fee, interest, penalty and correction tables, plus the type's
 * logger set-up and one shared instance. Most statements key rows by account, fleet number and
 * fleet expiry year and month, then narrow by supplement number and vehicle. The statements on
 * MCS_IR_COR tables also filter by COR_UID. Most strings are static fields built once at type
 * initialization from BasicDao.SCHEMA_TRANS or BasicDao.SCHEMA_CD. A value used more than once in
 * a statement is either reused under one parameter name or repeated under suffixed names such as
 * _1 and _2, and each suffixed name needs its own parameter with the same value.
 */
using System;
using System.Data.SqlClient;
using com.welvidex.feecalc.dto;
using System.Data.Common;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.dao
{
    public partial class MCSFeeDriverDAOSql : BasicDao, MCSFeeDriverDAO
    {

        /// <summary>
        /// Runs once, before the type is first used. This part's field initializers, including the
        /// shared dao instance at the end, run before this body, so that instance is constructed
        /// before logger is assigned. The language leaves the initializer order across the parts of
        /// a partial class undefined.
        /// </summary>
        static MCSFeeDriverDAOSql()
        {
            logger = LogFactory.GetLogger(typeof(MCSFeeDriverDAOSql));
        }

        /// <summary>
        /// Returns VEH_ID, JUR and IRP_FEE_M for the fee rows of one supplement, each joined to its
        /// vehicle row on vehicle id and the four fleet-key columns. The correlated subquery keeps
        /// only the vehicle row with the highest SEQ_NBR. A vehicle stored at sequences 1, 2 and 3
        /// therefore pairs each fee row with sequence 3 only. Parameters are reused by name, so
        /// each one is added once.
        /// </summary>
        private const String REPRINT_FEE_INFO = "SELECT F.VEH_ID, \r\n                        F.JUR, \r\n                        F.IRP_FEE_M\r\nFROM MCS_IR_VEH_FEE F,\r\n  MCS_IR_VEH V\r\nWHERE F.VEH_ID            = V.VEH_ID\r\nAND F.ACCOUNT_NBR       = V.ACCOUNT_NBR\r\nAND F.FL_NBR            = V.FL_NBR\r\nAND F.FL_EXP_CCYY       = V.FL_EXP_CCYY\r\nAND F.FL_EXP_MM         = V.FL_EXP_MM\r\nAND F.ACCOUNT_NBR       = @carrAcctNum\r\nAND F.FL_NBR            = @fleetNum\r\nAND F.FL_EXP_CCYY       = @fleetCCYY\r\nAND F.FL_EXP_MM         = @fleetMonth\r\nAND F.SUP_NBR           = @suppNum\r\nAND V.SEQ_NBR           = (SELECT MAX(V2.SEQ_NBR)\r\n                            FROM MCS_IR_VEH V2\r\n                            WHERE V2.VEH_ID      = V.VEH_ID\r\n                            AND V2.ACCOUNT_NBR = @carrAcctNum\r\n                            AND V2.FL_NBR      = @fleetNum\r\n                            AND V2.FL_EXP_CCYY = @fleetCCYY\r\n                            AND V2.FL_EXP_MM   = @fleetMonth)";


        /// <summary>
        /// This field and the following ones, through GetStaggeredFeeChangeDate, hold only a
        /// schema-qualified object name, not statement text. The schema part is fixed from
        /// BasicDao.SCHEMA_TRANS when the type initializes.
        /// </summary>
        private static readonly String INSERTVEHICLEBASEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLEBASEFEE";
        private static readonly String FLEET_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE";
        /// <summary>
        /// Protected, as are WEIGHT_GROUP_INFO, OLD_WEIGHT_GROUP_INFO_AUDIT, VEHICLE_FEE_INFO and
        /// OLD_WEIGHT_GROUP_FOR_WGTCHG, so subclasses can use them. Renaming any of them can break
        /// code outside this class.
        /// </summary>
        protected static readonly String OLD_FLEET_INFO_CHC = BasicDao.SCHEMA_TRANS + ".GETOLDFLEETFEE_CHC";
        protected static readonly String WEIGHT_GROUP_INFO = BasicDao.SCHEMA_TRANS + ".GETALLWGTGROUP";
        protected static readonly String OLD_WEIGHT_GROUP_INFO_AUDIT = BasicDao.SCHEMA_TRANS + ".GET_OLD_ALLWGTGROUP_AUDIT";
        private static readonly String JURISDICTION_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETJURISFEE";
        private static readonly String ADJ_JURISDICTION_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETJURISFEE_ADJ";
        protected static readonly String VEHICLE_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEH_FEE_REC";
        private static readonly String VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES";
        private static readonly String ADJ_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_ADJ";
        private static readonly String FTF_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_FTF";
        private static readonly String CHC_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_CHC";
        private static readonly String AMF_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF";
        private static readonly String ADX_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_ADX";
        private static readonly String OLD_FLEET_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDFLEETFEE";
        private static readonly String OLD_WEIGHT_GROUP_NBR = BasicDao.SCHEMA_TRANS + ".GETWGTGRPNBR";
        private static readonly String OLD_SUP_EFFDT_FOR_WGTCHG = BasicDao.SCHEMA_TRANS + ".GETOLDSUPEFFDT";
        protected static readonly String OLD_WEIGHT_GROUP_FOR_WGTCHG = BasicDao.SCHEMA_TRANS + ".GETOLDWEIGHT";
        private static readonly String SUP_TYPE_GETINFO = BasicDao.SCHEMA_TRANS + ".GETSUPTYPE";
        private static readonly String GETHANDCALC_INFO = BasicDao.SCHEMA_TRANS + ".GETHANDCALC_INFO";
        private static readonly String GETHNDCLCJVINFO = BasicDao.SCHEMA_TRANS + ".GETHNDCLCJVINFO";
        private static readonly String INSERTHANDCALC = BasicDao.SCHEMA_TRANS + ".INSERTHANDCALC";
        private static readonly String GetStaggeredInfo = BasicDao.SCHEMA_TRANS + ".GetStaggeredInfo";
        private static readonly String GetStaggeredInfoForKgs = BasicDao.SCHEMA_TRANS + ".GetStaggeredInfoForKgs";
        private static readonly String GetStaggeredFeeChangeDate = BasicDao.SCHEMA_TRANS + ".GetStaggeredFeeChangeDate";

        /// <summary>
        /// Reads FACTORY_M for one body style, vehicle year and axle count from a SCHEMA_CD table,
        /// aliased as CO_FACTORY_PRICE. When nothing matches, no row is returned.
        /// </summary>
        private static readonly String COFACPRICEQUERY = @"SELECT FACTORY_M AS CO_FACTORY_PRICE FROM  " + BasicDao.SCHEMA_CD + ".MCS_IR_FACTORY_PRICE WHERE BODY_STYLE = @BODY_STYLE AND VEH_CCYY = @VEH_CCYY AND AXLES = @AXLES ";
        /// <summary>
        /// Takes the same filters and parameters as COFACPRICEQUERY but reads
        /// MCS_IR_NEW_FACTORY_PRICE and aliases the value as NV_FACTORY_PRICE. A reader fetching by
        /// column name must use the alias that belongs to the statement it ran.
        /// </summary>
        private static readonly String NVFACPRICEQUERY = @"SELECT FACTORY_M AS NV_FACTORY_PRICE FROM  " + BasicDao.SCHEMA_CD + ".MCS_IR_NEW_FACTORY_PRICE WHERE BODY_STYLE = @BODY_STYLE AND VEH_CCYY = @VEH_CCYY AND AXLES = @AXLES ";

        protected static readonly String INSERTVEHICLEFEE = BasicDao.SCHEMA_TRANS + ".INSERTVEHICLEFEE";
        private static readonly String INSERT_VEH_SUPPFEE = BasicDao.SCHEMA_TRANS + ".INSERT_VEH_SUPPFEE";
       
        private static readonly String GET_EXCHANGE_RATE = @"SELECT EXCHG_RATE AS EXCHANGE_RATE FROM "+BasicDao.SCHEMA_CD+".MCS_EXCHG_RATE WHERE  COUNTRY_CD = @COUNTRY_CODE_1"
                                               + " AND  EFF_DT     = ( SELECT  MAX(EFF_DT)  FROM "+BasicDao.SCHEMA_CD+".MCS_EXCHG_RATE WHERE COUNTRY_CD = @COUNTRY_CODE_2 AND  EFF_DT <= @INVOICE_DATE)";
        private static readonly String INSERT_ERROR_AUDIT_CREDIT = BasicDao.SCHEMA_TRANS + ".INSERT_ERROR_AUDIT_CREDIT";

        private static readonly String E_GET_SUPPLEMENT_lIST = @"SELECT DISTINCT SUP_NBR FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR>=@SUP_NBR AND COR_UID=@COR_UID)";
        /// <summary>
        /// Returns the vehicle ids of exactly one correction supplement. Without DISTINCT, a
        /// vehicle with several rows appears once per row.
        /// </summary>
        private static readonly String EU_GET_VEHICLE_lIST = "SELECT VEH_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID)";

        /// <summary>
        /// Copies original fee rows of one supplement into MCS_IR_COR_VEH_FEE, but only for
        /// jurisdictions the target does not yet hold for that key. Each copy gets IRP_FEE_M 0 and
        /// CREDIT_M equal to the original IRP_FEE_M minus CREDIT_M, so fee 120 with credit 20
        /// arrives as fee 0 and credit 100. A NULL in either column makes the credit NULL. The key
        /// is supplied twice, under the _1 and _3 names.
        /// </summary>
        private static readonly String E_TRANSFER_VEHICLE_FEE_WHEN_JUR_DELETED = @"INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEE (ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,IRP_FEE_2ND_M,VEH_FULL_M,CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID)"
                               + "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,IRP_FEE_2ND_M,VEH_FULL_M,IRP_FEE_M-CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_FEE"
                               + " WHERE ACCOUNT_NBR=@ACCOUNT_NBR_1 AND FL_NBR=@FL_NBR_1 AND FL_EXP_CCYY=@FL_EXP_CCYY_1 AND FL_EXP_MM=@FL_EXP_MM_1 AND SUP_NBR=@SUP_NBR_1 AND COR_UID=@COR_UID_1 AND JUR NOT IN (SELECT DISTINCT JUR FROM "+BasicDao.SCHEMA_TRANS+".MCS_IR_COR_VEH_FEE WHERE ACCOUNT_NBR=@ACCOUNT_NBR_3 AND FL_NBR=@FL_NBR_3 AND FL_EXP_CCYY=@FL_EXP_CCYY_3 AND FL_EXP_MM=@FL_EXP_MM_3 AND SUP_NBR=@SUP_NBR_3 AND COR_UID=@COR_UID_3)) ";

        private static readonly String E_TRANSFER_VEHICLE_FEE_WHEN_VEH_AXF = @"INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEE (ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,IRP_FEE_2ND_M,VEH_FULL_M,CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID)"
                               + "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,IRP_FEE_2ND_M,VEH_FULL_M,IRP_FEE_M-CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_FEE"
                               + " WHERE (SUP_NBR=@SUP_NBR AND SUP_NBR <> ( SELECT MIN(SUP_NBR) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_1 ) AND COR_UID=@COR_UID_2 AND VEH_ID IN (SELECT DISTINCT VEH_ID FROM "+BasicDao.SCHEMA_TRANS+".MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_3 AND SRVC_TYPE_IND ='AXF' AND SUP_NBR =  (SELECT MIN(SUP_NBR) FROM "+BasicDao.SCHEMA_TRANS+".MCS_IR_COR_VEH_SUP WHERE COR_UID=@COR_UID_4 )))) ";

        /// <summary>
        /// Copies every original fee row of one vehicle in one correction supplement, across all
        /// jurisdictions, using the same fee-0 transform. It does not check the target for existing
        /// rows, so running it twice for the same vehicle attempts the copy twice.
        /// </summary>
        private static readonly String EU_TRNASFER_VEHICLE_FEE = @"INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_FEE (ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,IRP_FEE_M,IRP_FEE_2ND_M,VEH_FULL_M,CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID)"
                               + "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,0,IRP_FEE_2ND_M,VEH_FULL_M,IRP_FEE_M-CREDIT_M,TRAILER_FEE_F,PERMIT_FEE_M,PERMIT_CRD_FEE_M,ADVALOREM_TAX_M,BASE_M,BASE_EXTRA_M,LAST_UPD_TS,LAST_UPD_USERID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_FEE"
                               + " WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        /// <summary>
        /// Reads the original IRP_FEE_M for one vehicle, jurisdiction and correction supplement. It
        /// returns a value only if that vehicle has an 'AXT' row in the same supplement of
        /// MCS_IR_COR_VEH_SUP; otherwise no row comes back. The subquery reuses the outer parameter
        /// names.
        /// </summary>
        private static readonly string E_GET_FEE_RETURN_SC1 = @"SELECT IRP_FEE_M FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_FEE WHERE (ACCOUNT_NBR=@ACCOUNTNBR" +
                                                            " AND FL_NBR=@FLTNBR " +
                                                            " AND FL_EXP_CCYY=@FLTEXPCCYY" +
                                                            " AND FL_EXP_MM=@FLTEXPMM " +
                                                            " AND COR_UID=@CORUID" +
                                                            " AND JUR=@JUR AND VEH_ID=@VEHID "
                                                            + " AND  SUP_NBR = @SUP_NBR"           
                                                            + " AND VEH_ID IN (SELECT VEH_ID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP WHERE (ACCOUNT_NBR=@ACCOUNTNBR " +
                                                            " AND FL_NBR=@FLTNBR " +
                                                            " AND FL_EXP_CCYY=@FLTEXPCCYY " +
                                                            " AND FL_EXP_MM=@FLTEXPMM " +
                                                            " AND COR_UID=@CORUID " 
                                                            + " AND  SUP_NBR = @SUP_NBR"  
                                                            + " AND SRVC_TYPE_IND='AXT')) )";

        private static readonly String OLD_SUP_EFFDT_FOR_ADX = "SELECT  VEH_SUP_EFF_DT AS SUPP_EFF_D  FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP "
                                                                    + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR_1 AND FL_NBR      = @FL_NBR_1 "
                                                                    + " AND FL_EXP_CCYY = @FL_EXP_CCYY_1 AND FL_EXP_MM   = @FL_EXP_MM_1"
                                                                    + " AND VEH_ID      = @VEH_ID_1 AND SUP_NBR IN "
                                                                    + "(SELECT  MAX(S.SUP_NBR) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_REG R," + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP S WHERE S.REG_ID = R.REG_ID"
                                                                    + " AND S.ACCOUNT_NBR = @ACCOUNT_NBR_2 AND S.FL_NBR      = @FL_NBR_2"
                                                                    + " AND S.FL_EXP_CCYY = @FL_EXP_CCYY_2 AND S.FL_EXP_MM   =  @FL_EXP_MM_2 AND S.VEH_ID      = @VEH_ID_2 AND S.SUP_NBR < @SUP_NBR )";

        /// <summary>
        /// Does the same lookup in the correction table, keyed only by COR_UID and vehicle and with
        /// no registration join. It also returns nothing when the correction has no lower
        /// supplement for the vehicle.
        /// </summary>
        private static readonly String E_OLD_SUP_EFFDT_FOR_ADX = "SELECT  VEH_SUP_EFF_DT AS SUPP_EFF_D FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP "
                                                                + " WHERE COR_UID     = @COR_UID_1 AND VEH_ID      = @VEH_ID_1 AND SUP_NBR IN "
                                                                + "(SELECT  MAX(S.SUP_NBR) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SUP S WHERE S.COR_UID     = @COR_UID_2"
                                                                + " AND S.VEH_ID      = @VEH_ID_2 AND S.SUP_NBR < @SUP_NBR )";
        
        /// <summary>
        /// Runs the same lookup against MCS_IR_COR_ORI_VEH_SUP. None of its parameter names, which
        /// end in _3, _4 and _1, collide with those of E_OLD_SUP_EFFDT_FOR_ADX.
        /// </summary>
        private static readonly String E_OLD_SUP_EFFDT_FOR_ADX_ORI = "SELECT  VEH_SUP_EFF_DT AS SUPP_EFF_D FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SUP "
                                                                + " WHERE COR_UID     =@COR_UID_3 AND VEH_ID      = @VEH_ID_3 " 
                                                                + " AND SUP_NBR IN "
                                                                + " (SELECT  MAX(S.SUP_NBR) FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SUP S WHERE S.COR_UID     = @COR_UID_4"
                                                                + " AND S.VEH_ID      = @VEH_ID_4 AND S.SUP_NBR < @SUP_NBR_1 )";

        private static readonly String E_DETERMINE_SUP_TYPE = @"SELECT SUP_TYPE_IND from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_SUP where (COR_UID=@COR_UID and SUP_NBR=@SUP_NBR)";

        private static readonly String E_GET_AUDIT_REFUND_INDICATOR = @"Select RECOMMEND_REFUND_F,  FULL_FEE_F from " + BasicDao.SCHEMA_TRANS + ".MCS_IR_CORRECTION where COR_UID=@COR_UID";
        private static readonly String INSERT_ERROR_AUDIT_CREDIT_REFUND = BasicDao.SCHEMA_TRANS + ".INSERT_ERROR_AUDIT_CREDIT_REFUND";

        public static readonly string GET_PAYMENT_TYPE = @"SELECT PAY_OPTION,
  SUP_TYPE_IND,
  SUP_NBR
FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_SUP
WHERE ACCOUNT_NBR=@ACCOUNT_NBR_1
AND FL_NBR       = @FL_NBR_1
AND FL_EXP_CCYY  =@FL_EXP_CCYY_1
AND FL_EXP_MM    =@FL_EXP_MM_1
AND SUP_NBR      =
  (SELECT MAX(SUP_NBR)
  FROM " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP
  WHERE ACCOUNT_NBR   =@ACCOUNT_NBR_2
  AND FL_NBR          =@FL_NBR_2
  AND FL_EXP_CCYY     =@FL_EXP_CCYY_2
  AND FL_EXP_MM       =@FL_EXP_MM_2
  AND SUP_NBR        <=@SUP_NBR
  AND VEH_ID          =@VEH_ID
  AND (SRVC_TYPE_IND IN ('AVE','AAC','AFL','AXT','AFT','VCT','RWC')
  OR (SUP_NBR         =0
  AND SRVC_TYPE_IND  IN ('CVF')))
  )";

        /// <summary>
        /// Returns the two dates of one refund row, selected by the fleet key, supplement and
        /// VIN_IND rather than by vehicle id.
        /// </summary>
        private static readonly string GET_REFUND_DATE = "SELECT PLATE_RETURN_DT,CLAIM_RECEIPT_DT FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_REFUND_FEE WHERE ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR= @FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND VIN_IND=@VIN_IND";

        //E-Fees Enhancements
        private static readonly String E_FLEET_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE_E";
        /// <summary>
        /// Like E_FLEET_FEE_INFO above, the names through E_SUP_TYPE_GETINFO, and
        /// INSERT_VEH_SUPPFEE_E further down, are object names only. Most pair with an earlier
        /// field whose object name lacks _E. GETFLEETFEE_E_CHC, GETJURISFEE_E_OLD,
        /// GETOLDVEHICLE_AMF_E_AUD and INSERT_COR_VEH_FEE_E have no such partner.
        /// </summary>
        private static readonly String E_FLEET_FEE_INFO_CHC = BasicDao.SCHEMA_TRANS + ".GETFLEETFEE_E_CHC";
        /// <summary>
        /// Protected, like E_VEHICLE_FEE_INFO and the three E_ weight-group names below, matching
        /// the protected fields without _E earlier in the file.
        /// </summary>
        protected static readonly String E_OLD_FLEET_INFO_CHC = BasicDao.SCHEMA_TRANS + ".GETOLDFLEETFEE_CHC_E";
        private static readonly String E_ADJ_JURISDICTION_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETJURISFEE_ADJ_E";
        private static readonly String E_JURISDICTION_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETJURISFEE_E";
        private static readonly String E_JURISDICTION_FEE_INFO_OLD = BasicDao.SCHEMA_TRANS + ".GETJURISFEE_E_OLD";
        private static readonly String E_OLD_FLEET_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDFLEETFEE_E";
        private static readonly String E_ADJ_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_ADJ_E";
        private static readonly String E_CHC_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_CHC_E";
        private static readonly String E_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_E";
        protected static readonly String E_VEHICLE_FEE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEH_FEE_REC_E";
        private static readonly String E_OLD_SUP_EFFDT_FOR_WGTCHG = BasicDao.SCHEMA_TRANS + ".GETOLDSUPEFFDT_E";
        private static readonly String E_AMF_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF_E";
        private static readonly String E_AMF_OLD_VEHICLE_INFO_AUDIT = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_AMF_E_AUD";
        private static readonly String E_ADX_OLD_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETOLDVEHICLE_ADX_E";
        protected static readonly String E_OLD_WEIGHT_GROUP_INFO_AUDIT = BasicDao.SCHEMA_TRANS + ".GET_OLD_ALLWGTGROUP_AUDIT_E";
        protected static readonly String E_WEIGHT_GROUP_INFO = BasicDao.SCHEMA_TRANS + ".GETALLWGTGROUP_E";
        protected static readonly String E_OLD_WEIGHT_GROUP_FOR_WGTCHG = BasicDao.SCHEMA_TRANS + ".GETOLDWEIGHT_E";
        private static readonly String E_INSERTVEHICLE_ERR_CORRECTION_FEE = BasicDao.SCHEMA_TRANS + ".INSERT_COR_VEH_FEE_E";
        private static readonly String E_FTF_VEHICLE_INFO = BasicDao.SCHEMA_TRANS + ".GETVEHICLES_FTF_E";
        private static readonly String E_OLD_WEIGHT_GROUP_NBR = BasicDao.SCHEMA_TRANS + ".GETWGTGRPNBR_E";
        private static readonly String E_SUP_TYPE_GETINFO = BasicDao.SCHEMA_TRANS + ".GETSUPTYPE_E";
        private static readonly String IS_SECOND_HALF_EXIST = "Select * from " + BasicDao.SCHEMA_TRANS + ".mcs_ir_sup where account_nbr=@account_nbr and fl_nbr=@fl_nbr and fl_exp_ccyy=@fl_exp_ccyy and fl_exp_mm=@fl_exp_mm and sup_type_ind='SHP' and sup_nbr_xref=@sup_nbr_xref and sup_stat_ind in ('P','C','R') and sup_nbr<@sup_nbr";
        //Performance Correction
        private static readonly String GET_SUPP_EFF_DT_WHEN_ADDED = "SELECT SUP_EFF_DT AS SUPP_EFF_D  FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_SUP WHERE"
                                                        + @"
                        ACCOUNT_NBR = @carrAcctNum AND
                        FL_NBR          = @fleetNum AND
                        FL_EXP_CCYY     = @fleetCCYY AND
                        FL_EXP_MM       = @fleetMonth AND
                        SUP_NBR         = (SELECT ISNULL(MAX(SUP_NBR), 0 )
                                                    FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_VEH_SUP
                                                    WHERE  ACCOUNT_NBR = @carrAcctNum
                                                    AND  FL_NBR = @fleetNum
                                                    AND  FL_EXP_CCYY = @fleetCCYY
                                                    AND  FL_EXP_MM   = @fleetMonth
                                                    AND  VEH_ID      =   @vehId
                                                    AND  SUP_NBR <   @suppNum
                                                    AND  (SRVC_TYPE_IND  IN  ('AVE','RWC','RNC',
                                                        'AFT','AXT','AAC','AFL')
                                                    or (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR=0)));";

        private static readonly String E_GET_SUPP_EFF_DT_WHEN_ADDED = "SELECT SUP_EFF_DT AS SUPP_EFF_D FROM " + BasicDao.SCHEMA_TRANS + ".[MCS_IR_COR_SUP] WHERE" + @"
                        ACCOUNT_NBR = @carrAcctNum AND
                        COR_UID			= @corUid AND
                        FL_NBR          = @fleetNum AND
                        FL_EXP_CCYY     = @fleetCCYY AND
                        FL_EXP_MM       = @fleetMonth AND
                        SUP_NBR         = (SELECT   ISNULL(MAX(SUP_NBR), 0 )
                                                    FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SUP
                                                    WHERE  ACCOUNT_NBR = @carrAcctNum
							AND COR_UID	= @corUid
                                                    AND  FL_NBR = @fleetNum
                                                    AND  FL_EXP_CCYY = @fleetCCYY
                                                    AND  FL_EXP_MM   = @fleetMonth
                                                    AND  VEH_ID      =   @vehId
                                                    AND  SUP_NBR <   @suppNum
                                                    AND  (SRVC_TYPE_IND  IN  ('AVE','RWC','RNC',
                                                        'AFT','AXT','AAC','AFL')
                                                    or (SRVC_TYPE_IND IN ('CVF') AND SUP_NBR=0)));";
        private static readonly String INSERT_VEH_SUPPFEE_E = BasicDao.SCHEMA_TRANS + ".INSERT_VEH_SUPPFEE_E";

        /// <summary>
        /// Reads the original special-fee rows of one vehicle and jurisdiction in one correction
        /// supplement. FEE_TYPE is not filtered, so one row per stored fee type can come back.
        /// </summary>
        private static readonly string SQL_GET_COR_ORI_VEH_SPECIAL_FEES = @"SELECT ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, FL_EXP_MM, COR_UID, SUP_NBR, VEH_ID, JUR, FEE_TYPE, IRP_FEE_M, CREDIT_M
                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_ORI_VEH_SPECIAL_FEES
                WHERE  ACCOUNT_NBR = @IN_AC_NO
                       AND FL_NBR = @IN_FL_NO
                       AND FL_EXP_CCYY = @IN_FL_YY
                       AND FL_EXP_MM = @IN_FL_MM
                       AND COR_UID = @IN_CORUID
                       AND SUP_NBR = @IN_SUP_NO
                       AND VEH_ID = @IN_VEH_ID
                       AND JUR = @IN_JUR; ";

        /// <summary>
        /// Copies every original special-fee row of one vehicle and correction supplement with
        /// IRP_FEE_M set to 0 and CREDIT_M set to IRP_FEE_M minus CREDIT_M. For example, fee 50
        /// with credit 5 arrives as fee 0 and credit 45.
        /// </summary>
        private static readonly string EU_TRNASFER_VEHICLE_SPECIAL_FEE = @"INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_VEH_SPECIAL_FEES (ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,FEE_TYPE,IRP_FEE_M,CREDIT_M,LAST_UPD_TS,LAST_UPD_USERID)" +
                                        "( SELECT ACCOUNT_NBR,FL_NBR,FL_EXP_CCYY,FL_EXP_MM,COR_UID,SUP_NBR,VEH_ID,JUR,FEE_TYPE,0,IRP_FEE_M-CREDIT_M,LAST_UPD_TS,LAST_UPD_USERID FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH_SPECIAL_FEES" +
                                        " WHERE (ACCOUNT_NBR=@ACCOUNT_NBR AND FL_NBR=@FL_NBR AND FL_EXP_CCYY=@FL_EXP_CCYY AND FL_EXP_MM=@FL_EXP_MM AND SUP_NBR=@SUP_NBR AND COR_UID=@COR_UID AND VEH_ID=@VEH_ID))";

        /// <summary>
        /// Put the window start in the _1 names and the window end in the _2 names. The branches
        /// then catch periods that begin inside the window, periods that end inside it, and periods
        /// spanning it (using _3 as start and end). For a window of 10 to 20, periods 5-12, 15-30
        /// and 1-40 match, while 21-30 does not.
        /// </summary>
        private static readonly String GET_INTEREST_RETE = "SELECT RATE,RATE_BEGIN_DT,RATE_END_DT  FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_INT_RATE"
                                                                + " WHERE (RATE_BEGIN_DT >= @RATE_BEGIN_DT_1 AND RATE_BEGIN_DT <= @RATE_BEGIN_DT_2)"
                                                                + " OR (RATE_END_DT >= @RATE_END_DT_1 AND RATE_END_DT <= @RATE_END_DT_2)"
                                                                + " OR (RATE_BEGIN_DT <=  @RATE_BEGIN_DT_3 AND RATE_END_DT >= @RATE_END_DT_3 )";

        private static readonly String GET_VEH_INTEREST_RECORD = "SELECT * FROM " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_INT "
                                                                + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR "
                                                                + " AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM "
                                                                + " AND SUP_NBR = @SUP_NBR AND VEH_ID = @VEH_ID ";

        /// <summary>
        /// Overwrites four interest columns of the row keyed like GET_VEH_INTEREST_RECORD. It never
        /// inserts, so a missing row means zero rows are affected.
        /// </summary>
        private static readonly String SET_VEH_INTEREST_RECORD = "UPDATE  " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_INT SET INT_ADD_DAYS = @INT_ADD_DAYS, "
                                                                + " BASE_JUR_FEE_M = @BASE_JUR_FEE_M, INT_M = @INT_M, INT_END_DT = @INT_END_DT "
                                                                + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR "
                                                                + " AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM "
                                                                + " AND SUP_NBR = @SUP_NBR AND VEH_ID = @VEH_ID ";

        /// <summary>
        /// Has no column list, so the ten values bind by position. The table's columns must match
        /// these parameters in count and order.
        /// </summary>
        private static readonly String SET_VEH_PENALTY_RECORD = "INSERT INTO " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP_FEE VALUES " +
                                                                                                                "(@ACCOUNT_NBR,@FL_NBR,@FL_EXP_CCYY,@FL_EXP_MM,@SUP_NBR,@VEH_ID,@ADM_FEE_TYPE,@ADM_FEE_M,@LAST_UPD_TS,@LAST_UPD_USERID)";

        private static readonly String GET_ADMIN_FEE_PENALTY_RECORD = "SELECT * FROM  " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP_FEE "
                                                                     + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR "
                                                                     + " AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM "
                                                                     + " AND SUP_NBR = @SUP_NBR AND ADM_FEE_TYPE = @ADM_FEE_TYPE AND VEH_ID = @VEH_ID ";

        private static readonly String GET_ADMIN_FEE = "SELECT * FROM  " + BasicDao.SCHEMA_TRANS + ".MCS_SRVC_FEE "
                                                                     + " WHERE BASE_JUR = @BASE_JUR AND ADM_FEE_TYPE = @ADM_FEE_TYPE  AND SRVC_EFF_DT < @SRVC_EFF_DT AND SRVC_EXP_DT > @SRVC_EXP_DT ";

        private static readonly String SET_TRAILER_BILL_RECEIPT_DATE = "UPDATE  " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP SET TRL_FEE_INV_DT = @TRL_FEE_INV_DT "
                                                                + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_NBR = @FL_NBR "
                                                                + " AND FL_EXP_CCYY = @FL_EXP_CCYY AND FL_EXP_MM = @FL_EXP_MM "
                                                                + " AND SUP_NBR = @SUP_NBR AND VEH_ID = @VEH_ID ";

        // Vehicle Special Fee
        private static readonly String INSERTVEHICLESPECIALFEE = @"INSERT INTO [dbo].MCS_IR_VEH_SPECIAL_FEES
                        (ACCOUNT_NBR,
                         FL_NBR,
                         FL_EXP_CCYY,
                         FL_EXP_MM,
                         SUP_NBR,
                         VEH_ID,
                         JUR,
                         FEE_TYPE,
                         IRP_FEE_M,
                         CREDIT_M,
                         LAST_UPD_TS,
                         LAST_UPD_USERID)
            VALUES      (@carrAcctNum,
                         @fltNbr,
                         @fleetExpCCYY,
                         @fleetExpMM,
                         @supNbr,
                         @vehicleId,
                         @juris,
                         @feeType,
                         @fee_m,
                         @credit_m,
                         @v_current_timestamp,
                         @lastUpdtUserId);";

        private static readonly String E_INSERTVEHICLESPECIALFEE = @"INSERT INTO [dbo].MCS_IR_COR_VEH_SPECIAL_FEES
                        (ACCOUNT_NBR,
                         FL_NBR,
                         FL_EXP_CCYY,
                         FL_EXP_MM,
                         COR_UID,
                         SUP_NBR,
                         VEH_ID,
                         JUR,
                         FEE_TYPE,
                         IRP_FEE_M,
                         CREDIT_M,
                         LAST_UPD_TS,
                         LAST_UPD_USERID)
            VALUES      (@carrAcctNum,
                         @fltNbr,
                         @fleetExpCCYY,
                         @fleetExpMM,
                         @in_corUid,
                         @supNbr,
                         @vehicleId,
                         @juris,
                         @feeType,
                         @fee_m,
                         @credit_m,
                         @v_current_timestamp,
                         @lastUpdtUserId);";

        private static readonly string SQL_UPDATE_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES = @"UPDATE " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPECIAL_FEES
                SET    CREDIT_M = CREDIT_M + @v_previousFee
                WHERE  ACCOUNT_NBR = @IN_AC_NO
                       AND FL_NBR = @IN_FL_NO
                       AND FL_EXP_MM = @IN_FL_MM
                       AND FL_EXP_CCYY = @IN_FL_YY
                       AND COR_UID = @IN_CORUID
                       AND SUP_NBR = @IN_SUP_NO
                       AND VEH_ID = @IN_VEH_ID
                       AND JUR = @IN_JUR
                       AND FEE_TYPE = @IN_FEE_TYPE; ";

        private static readonly string SQL_INSERT_COR_VEH_SPECIAL_FEE_FOR_ORIGINAL_FEES = @"INSERT INTO " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPECIAL_FEES
                            (ACCOUNT_NBR,
                             FL_NBR,
                             FL_EXP_CCYY,
                             FL_EXP_MM,
                             COR_UID,
                             SUP_NBR,
                             VEH_ID,
                             JUR,
                             FEE_TYPE,
                             IRP_FEE_M,
                             CREDIT_M,
                             LAST_UPD_TS,
                             LAST_UPD_USERID)
                VALUES      ( @IN_AC_NO,
                              @IN_FL_NO,
                              @IN_FL_YY,
                              @IN_FL_MM,
                              @IN_CORUID,
                              @IN_SUP_NO,
                              @IN_VEH_ID,
                              @IN_JUR,
                              @IN_FEE_TYPE,
                              @IN_IRP_FEE_M,
                              @IN_PREVIOUS_FEE,
                              @IN_LAST_UPD_TS,
                              @IN_LAST_UPD_USERID); ";

        /// <summary>
        /// Counts rows for the full key, fee type included, used by the update and insert above. A
        /// count of 0 means the update would touch nothing.
        /// </summary>
        private static readonly string SQL_GET_COR_VEH_SPECIAL_FEES_COUNT = @"SELECT Count(1)
                FROM   " + BasicDao.SCHEMA_TRANS + @".MCS_IR_COR_VEH_SPECIAL_FEES
                WHERE  ACCOUNT_NBR = @IN_AC_NO
                       AND FL_NBR = @IN_FL_NO
                       AND FL_EXP_CCYY = @IN_FL_YY
                       AND FL_EXP_MM = @IN_FL_MM
                       AND COR_UID = @IN_CORUID
                       AND SUP_NBR = @IN_SUP_NO
                       AND VEH_ID = @IN_VEH_ID
                       AND JUR = @IN_JUR
                       AND FEE_TYPE = @IN_FEE_TYPE;";

        // Vehicle Deletion
        private static readonly String SQL_IS_VEHICLE_DELETED_IN_BASE_SUP = @"SELECT COUNT(*)
FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_VEH_SUP" + @"
WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
       AND FL_NBR = @FL_NBR
       AND FL_EXP_CCYY = @FL_EXP_CCYY
       AND FL_EXP_MM = @FL_EXP_MM
       AND VEH_ID = @VEH_ID
       AND SUP_NBR = 0
       AND SRVC_TYPE_IND = '" + SupplementServiceTypes.DELETE_VEHICLE + "';";

        /// <summary>
        /// Counts fleet-vehicle rows with status 'D'. SQL_IS_VEHICLE_DELETED_IN_BASE_SUP above
        /// instead counts supplement-0 rows whose service type equals
        /// SupplementServiceTypes.DELETE_VEHICLE. That constant is spliced in as a quoted literal,
        /// so it must contain no single quote. A non-zero count means a matching row exists.
        /// </summary>
        private static readonly String SQL_IS_VEHICLE_DELETED = @"SELECT count(*)
FROM   " + BasicDao.SCHEMA_TRANS + ".MCS_IR_FL_VEH" + @"
WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
       AND FL_NBR = @FL_NBR
       AND FL_EXP_CCYY = @FL_EXP_CCYY
       AND FL_EXP_MM = @FL_EXP_MM
       AND VEH_ID = @VEH_ID 
       AND VEH_STATUS_IND = 'D';";

        //Staggered Fees
        private static readonly String SQL_GET_ALL_FEE_CALCC = @"SELECT DISTINCT JUR_CD, CALC_CLASS, CALC_CLASS_EFF_DT FROM " + BasicDao.SCHEMA_CD + ".MCS_IR_STAG_FEE_CALC F ORDER BY JUR_CD, CALC_CLASS_EFF_DT ;";

        /// <summary>
        /// Groups the matching rate rows effective at or before the input by period, orders the
        /// groups newest first and keeps the first. With periods 100 (weights 10 and 20) and 200
        /// (15 and 30), input 150 returns 20 and input 250 returns 30. When nothing matches, no row
        /// comes back.
        /// </summary>
        private static readonly String SQL_GET_MAX_VEH_WEIGHT_BY_VEH_TYPE = @"SELECT TOP 1 MAX(VEH_WGT) AS MAX_WGT
                       FROM " + BasicDao.SCHEMA_CD + @".MCS_IR_STAG_RATE
                             WHERE 
                                    IRP_FEE_TYPE       =  @feetype AND
                                    VEH_TYPE           =  @vehicletype AND 
                                    AXLES_SEATS        =  @axels_seats  AND
                                    CARRIER_TYPE       =  @in_carrierType AND
                                    COMMODITY_CLASS    =  @in_commodityclass  AND 
                                    YEARS_IN_SRVC      =  @in_yearsinservice  AND 
                                    JUR                =  @in_juris  AND 
                                    FEE_EFF_CCYYMM     <= @in_effec_ccyymm GROUP BY FEE_EFF_CCYYMM
ORDER BY FEE_EFF_CCYYMM DESC ";

        /// <summary>
        /// Returns this account and fleet number's rows that expire in an earlier year, or earlier
        /// in the same year, newest first. For an input of month 6 in year Y, rows (Y, 3) and (Y-1,
        /// 12) come back in that order, and (Y, 9) is left out.
        /// </summary>
        private static readonly String FETCH_FLEET_SQL_PREVIOUS_YEAR = @"SELECT *
      FROM   dbo.MCS_IR_FL   
                                                                WHERE ACCOUNT_NBR = @ACCOUNT_NBR_IN   
                                                                        AND FL_NBR = @FL_NBR_IN  
                                                                        AND (FL_EXP_CCYY < @FL_EXP_CCYY_IN  
                                                                         OR (FL_EXP_CCYY= @FL_EXP_CCYY_IN and FL_EXP_MM < @FL_EXP_MM_IN)) 
                                                                         order by FL_EXP_CCYY desc, FL_EXP_MM desc";

        /// <summary>
        /// Joins the vehicle's supplement row to its vehicle version by VEH_ID and SEQ_NBR, and to
        /// its registration by REG_ID. It uses the highest supplement with a listed type, with no
        /// upper bound on its number. Because SELECT * spans three tables, names such as VEH_ID and
        /// REG_ID appear more than once in the result.
        /// </summary>
        private static readonly String FETCH_DTO_FOR_RENEWAL = @"SELECT *
      FROM   dbo.MCS_IR_VEH_SUP A, 
             dbo.MCS_IR_VEH B,
             dbo.MCS_IR_REG C
      WHERE   A.VEH_ID = B.VEH_ID
             AND A.REG_ID = C.REG_ID
             AND A.SEQ_NBR = B.SEQ_NBR
             AND A.ACCOUNT_NBR = @ACCOUNT_NBR_IN_1
             AND A.FL_NBR = @FL_NBR_IN_1
             AND A.FL_EXP_CCYY = @FL_EXP_CCYY_IN_1
             AND A.FL_EXP_MM = @FL_EXP_MM_IN_1
             AND A.VEH_ID = @VEH_ID_IN_1             
             AND A.SUP_NBR = (SELECT Max(B1.SUP_NBR)
                            FROM   dbo.MCS_IR_VEH_SUP B1
                            WHERE  B1.ACCOUNT_NBR = @ACCOUNT_NBR_IN_1
                                   AND B1.FL_NBR = @FL_NBR_IN_1
                                   AND B1.FL_EXP_CCYY = @FL_EXP_CCYY_IN_1
                                   AND B1.FL_EXP_MM = @FL_EXP_MM_IN_1
                                   AND B1.VEH_ID = @VEH_ID_IN_1
                                   AND B1.SRVC_TYPE_IND IN ( 'AVE', 'AXT', 'CVF', 'RWC',
                                                            'RNC', 'CWT', 'AJU', 'CFF',
                                                            'AFT', 'AAC', 'AFL', 'CVN', 'VCT' )) ";

        /// <summary>
        /// Created during type initialization, so the first use of any static member constructs it.
        /// Being static readonly keeps this reference fixed afterwards.
        /// </summary>
        public static readonly MCSFeeDriverDAOSql dao = new MCSFeeDriverDAOSql();
    }
}
