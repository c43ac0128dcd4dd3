/*
 * Hands out data-access objects. Each static getter builds a new implementation object and returns
 * it typed as the matching interface, so callers depend only on the interface and never name the
 * implementation class. The class has no fields, caches nothing and needs no setup, so its getters
 * can be called in any order, and every call returns a distinct object. To change which
 * implementation sits behind an interface, edit only the one new expression in that interface's
 * getter. Only getVehicleDao catches construction errors; every other getter lets a constructor
 * exception reach the caller unchanged.
 */
using System;
using PermitDataLayer.Dao.sql;




namespace PermitDataLayer.Dao
{
    /// <summary>
    /// The Odow DAO Factory provides a standardized access technique
    /// to all properly typed DAO instantiations.
    /// </summary>

    public class odowDaoFactory
    {
        /// <summary>
        /// No instance is kept between calls, so two calls give two separate ODAccountDaoSql
        /// objects. A caller that wants to reuse one must hold on to the returned reference itself.
        /// </summary>
        public static ODAccountDao getAccountDao()
        {
            // The declared return type is ODAccountDao, so callers see only that interface's
            // members. Any extra public members of ODAccountDaoSql are reachable only through a
            // cast.
            return new ODAccountDaoSql();

        }

        public static ODReportDao getReportDao() 
        {
            return new ODReportDaoSql();

        }

        public static ODReportAddressDao getReportAddressDao()
        {
            return new ODReportAddressDaoSql();
        }

        public static ODAccountHistDao getAccountHistDao() 
        {
            return new ODAccountHistDaoSql();

        }

        public static ODPermitDao getPermitDao() 
        {
            return new ODPermitDaoSql();

        }

        /// <summary>
        /// The name is written getpermitVehDao with a lower-case p, unlike the getters around it;
        /// callers must use this exact spelling.
        /// </summary>
        public static ODPermitVehDao getpermitVehDao() 
        {
            return new ODPermitVehDaoSql();

        }

        public static TodaysThoughtDao getTodaysThoughtDao()
        {
            return new TodaysThoughtDaoSql(); ;

        }

        public static ODJurisdictionDao getJurisdictionDao() 
        {
            return new ODJurisdictionDaoSql();

        }

        /// <summary>
        /// This is the only getter that wraps construction in try/catch.
        /// </summary>
        public static ODVehicleDao getVehicleDao()
        {
            // The variable is assigned only inside the try. The catch always throws, so the return
            // below never hands back null.
            ODVehicleDao _dao = null;

            try
            {
                _dao = new ODVehicleDaoSql();
            }
            catch (Exception eX)
            {
                // Any constructor failure is rethrown as a plain Exception. Its message is the
                // method label followed by the original message. The caught exception is not
                // passed as InnerException, so its type and stack trace do not reach the caller.
                throw new Exception("Exception in DaoFactory:getVehicleDao():" + eX.Message);
            }

            return _dao;
        }

        /// <summary>
        /// This getter and several that follow keep the OD prefix of their interface in the method
        /// name, while earlier ones such as getAccountDao drop it. Callers must match each name
        /// exactly.
        /// </summary>
        public static ODBondDao getODBondDao()
        {

            return new ODBondDaoSql();

        }

        public static ODPrismCensusDao getODPrismCensusDao()
        {


            return new ODPrismCensusDaoSql();

        }

        /// <summary>
        /// getInsuranceTypeDao further down returns the same ODInsuranceDaoSql class. Each of the
        /// two getters creates its own independent instance.
        /// </summary>
        public static ODInsuranceDao getODInsuranceDao()
        {

            return new ODInsuranceDaoSql();

        }

        public static ODRoutingCodeTableDao getODRoutingCodeTableDao()
        {
            return new ODRoutingCodeTableDaoSql();

        }

        public static ODSupplementDao getODSupplementDao()
        {
            return new ODSupplementDaoSql();

        }

        public static ODSupplementFeeDao getODSupplementFeeDao()
        {
            return new ODSupplementFeeDaoSql();
        }

        public static ODLoadDimensionDao getODLoadDimensionDao()
        {
            // The interface is ODLoadDimensionDao, but the implementation is named
            // McsPermitOdowLoadDimDaoSql. Search for that class name when changing how this DAO
            // reads or writes data.
            return new McsPermitOdowLoadDimDaoSql();
        }

        /// <summary>
        /// The OD prefix is dropped from the method name again here, although the interface and
        /// implementation keep it.
        /// </summary>
        public static ODFeeDao getFeeDao()
        {
            return new ODFeeDaoSql();

        }

        public static ODMonthlyStmtDao getODMonthlyStmtDao()
        {
            return new ODMonthlyStmtDaoSql();

        }

        public static ODMonthlyBillingDao getODMonthlyBillingDao()
        {
            return new ODMonthlyBillingDaoSql();

        }

        public static ODWorkQueueDao getODWorkQueueDao()
        {
            return new ODWorkQueueDaoSql();
        }

        public static ODQueueNotificationDao getODQueueNotificationDao()
        {
            return new ODQueueNotificationDaoSql();
        }


        public static ODWorkQueueHistDao getODWorkQueueHistDao()
        {
             return new ODWorkQueueHistDaoSql();
        }

        public static ODWorkQueueCommentDao getODWorkQueueCommentDao()
        {
            return new ODWorkQueueCommentDaoSql();
        }

        /// <summary>
        /// The interface and getter are spelled ODWebSerivce, while the implementation is
        /// ODWebServiceDaoSql. Both spellings must be used as written.
        /// </summary>
        public static ODWebSerivceDao getODWebSerivceDao()
        {
            return new ODWebServiceDaoSql();
        }

        public static PermitEntInvoiceDao getEntInvoiceDao()
        {
            return new PermitEntInvoiceDaoSql();

        }

        /// <summary>
        /// getEntPayDao below also constructs EntPaymentDaoSql. Changing the new expression here
        /// leaves that getter returning the old class.
        /// </summary>
        public static EntPaymentDao getEntPaymentDao()
        {
            return new EntPaymentDaoSql();

        }
        /// <summary>
        /// PaymentDao and PaymentDaoSql are separate types from the EntPaymentDao returned by
        /// getEntPaymentDao and getEntPayDao.
        /// </summary>
        public static PaymentDao getPaymentDao() 
        {
            return new PaymentDaoSql(); 

        }

        /// <summary>
        /// As with getEntInvoiceDao and getTransLogDao, the method name leaves out the Permit
        /// prefix that the interface and implementation carry.
        /// </summary>
        public static PermitRefundTransDao getRefundTransDao()
        {

            return new PermitRefundTransDaoSql();

        }

        public static DepositTrackDao getDepositTrackDao()
        {

            return new DepositTrackDaoSql();

        }

        public static EntClientBalDao getEntClientBalDao()
        {

            return new EntClientBalDaoSql();

        }

        public static PermitTransLogDao getTransLogDao()
        {

            return new PermitTransLogDaoSql();

        }

        public static ActivityLogDao getActivityLogDao()
        {

            return new ActivityLogDaoSql();

        }

        public static CdsDao getCdsDao()
        {

            return new CdsDaoSql();
        }

        /// <summary>
        /// PermitAddressDao is a separate interface from McsPermitAddrDao, which
        /// getMcsPermitAddrDao returns further down. Each has its own implementation class.
        /// </summary>
        public static PermitAddressDao getAddressDao()
        {
            return new PermitAddressDaoSql();
        }

        public static CheckDao getCheckDao()
        {
            return new CheckDaoSql();
        }

        /// <summary>
        /// IfBondDaoSql is a different class from the ODBondDaoSql returned by getODBondDao.
        /// </summary>
        public static IfBondDao getIfBondDao()
        {
            return new IfBondDaoSql();
        }

        public static DailyDepositDao getDailyDepositDao()
        {
            return new DailyDepositDaoSql();
        }

        public static IfReportDao getIfReportDao()
        {
            return new IfReportDaoSql();
        }

        /// <summary>
        /// This getter constructs EntPaymentDaoSql, the same class getEntPaymentDao constructs, and
        /// returns it as the same EntPaymentDao interface. Each call still creates its own object.
        /// </summary>
        public static EntPaymentDao getEntPayDao()
        {
            return new EntPaymentDaoSql();
        }

        public static PermitPilotDao getPermitPilotDao()
        {
            return new PermitPilotDaoSql();
        }


        public static EscrowDepositDao getEscrowDepositDao()
        {
            return new EscrowDepositDaoSql();
        }

        /// <summary>
        /// The interface is spelled ODAnnaulTripDao, while the getter and the implementation use
        /// Annual.
        /// </summary>
        public static ODAnnaulTripDao getAnnualTripDao()
        {
            return new ODAnnualTripDaoSql();
        }

        public static AuthenticatorDao getAuthenticatorDao()
        {
            return new AuthenticatorDaoSql();
        }

        public static LetterCdFieldDao getLetterCdFieldDao()
        {
            return new LetterCdFieldDaoSql();
        }

        public static LetterDao getLetterDao()
        {
            return new LetterDaoSql();
        }

        public static LetterFieldValueDao getLetterFieldValueDao()
        {
            return new LetterFieldValueDaoSql();
        }

        public static LetterNotificationDao getLetterNotificationDao()
        {
            return new LetterNotificationDaoSql();
        }

        public static LetterTemplateDao getLetterTemplateDao()
        {
            return new LetterTemplateDaoSql();
        }

        public static FreeFromDao getFreeFromDao()
        {
            return new FreeFromDaoSql();
        }

        public static CommentRelCommonDao getCommentRelCommonDao()
        {
            return new CommentRelCommonDaoSql();
        }

        public static PermitCdWidgetDao getCdWidgetDao()
        {
            return new PermitCdWidgetDaoSql();
        }

        public static UserWidgetDao getUserWidgetDao()
        {
            return new UserWidgetDaoSql();
        }

        public static CdPermitTypesDao getCdPermitTypesDao()
        {
            return new CdPermitTypesDaoSql(); 
        }
        

        public static CdPermitPropertiesDao getCdPermitPropertiesDao()
        {
            return new CdPermitPropertiesDaoSql();
        }

        public static CdPermitPropertyValuesDao getCdPermitPropertyValuesDao()
        {
            return new CdPermitPropertyValuesDaoSql();
        }

        public static PermitSpecialFieldDao getPermitSpecialFieldDao()
        {
            return new PermitSpecialFieldDaoSql();
        }

        public static PermitSpecialFieldValueDao getPermitSpecialFieldValueDao()
        {
            // Implementation carries the Mcs prefix while the interface does not; callers see
            // only the PermitSpecialFieldValueDao interface.
            return new McsPermitSpecialFieldValueDaoSql();
        }

        public static CdPermitDefinitionDao getCdPermitDefinitionDao()
        {
            // The implementation class name ends in Bb2sp rather than Sql; refer to it exactly as
            // written.
            return new CdPermitDefinitionDaoBb2sp();
        }

        public static CdPermitDefTextDao getCdPermitDefTextDao()
        {
            // Like the getter above, this returns a class whose name does not end in Sql; this one
            // ends in Db2sp.
            return new CdPermitDefTextDaoDb2sp();
        }

        public static PermitDefScreenDao getPermitDefScreenDao()
        {
            return new PermitDefScreenDaoSql();
        }

        public static PermitDefFeeDao getPermitDefFeeDao()
        {
            return new PermitDefFeeDaoSql();
        }

        public static CdPermitLoadTypeDao getCdPermitLoadTypeDao()
        {
            return new CdPermitLoadTypeDaoSql();
        }

        public static CdPermitFeeTypeDao getCdPermitFeeTypeDao()
        {
            return new CdPermitFeeTypeDaoSql();
        }


        /// <summary>
        /// Despite the InsuranceType name, this constructs the same ODInsuranceDaoSql class as
        /// getODInsuranceDao and returns the same interface.
        /// </summary>
        public static ODInsuranceDao getInsuranceTypeDao()
        {
            return new ODInsuranceDaoSql();
        }

        public static PermitWebProcessDao getWebProcessDao()
        {
            return new PermitWebProcessDaoSql();
        }

        public static VehicleConfigurationDao getVehicleConfigurationDao()
        {
            return new VehicleConfigurationDaoSql();
        }

        public static VehicleConfigurationDetDao getVehicleConfigurationDetDao()
        {
            return new VehicleConfigurationDetDaoSql();
        }
        

        public static WebPaymentDao getWebPaymentDao()
        {
            return new WebPaymentDaoSql();
        }
        public static McsPermitRoleWidgetDao getMcsPermitRoleWidgetDao()
        {
            return new McsPermitRoleWidgetDaoSql();
        }


        public static McsCommonPayDao getMcsCommonPayDao()
        {
            return new McsCommonPayDaoSql();
        }

        public static CdDocumentsDao getCdDocumentsDao()
        {
            return new CdDocumentsDaoSql();
        }

        public static McsPermitAddrDao getMcsPermitAddrDao()
        {
            return new McsPermitAddrDaoSql();
        }

        public static McsPermitSrvcProviderDao getMcsPermitSrvcProviderDao()
        {
            return new McsPermitSrvcProviderDaoSql();
        }

        /// <summary>
        /// The getters from here through GetMcsPermitEditsDao start with a capital G, unlike
        /// most others in this class.
        /// </summary>
        public static McsPermitCondVarDao GetMcsPermitCondVarDao()
        {
            return new McsPermitCondVarDaoSql();
        }

        public static McsPermitCondVarLookupDao GetMcsPermitCondVarLookupDao()
        {
            return new McsPermitCondVarLookupDaoSql();
        }

        public static McsPermitCondLnkDefDao GetMcsPermitCondLnkDefDao()
        {
            return new McsPermitCondLnkDefDaoSql();
        }

        public static McsPermitConditionsDao GetMcsPermitConditionsDao()
        {
            return new McsPermitConditionsDaoSql();
        }

        public static McsPermitRuleDao GetMcsPermitRuleDao()
        {
            return new McsPermitRuleDaoSql();
        }

        public static McsPermitRulesetDao GetMcsPermitRulesetDao()
        {
            return new McsPermitRulesetDaoSql();
        }

        public static McsPermitRuleparamDao GetMcsPermitRuleparamDao()
        {
            return new McsPermitRuleparamDaoSql();
        }

        public static McsPermitEditsDao GetMcsPermitEditsDao()
        {
            return new McsPermitEditsDaoSql();
        }

        public static McsPermitDefDocDao getMcsPermitDefDocDao()
        {
            return new McsPermitDefDocDaoSql();
        }

        public static McsPermitLoadChartDao getMcsPermitLoadChartDao()
        {
            return new McsPermitLoadChartDaoSql();
        }

        public static McsPermitAxleWgtDao getMcsPermitAxleWgtDao()
        {
            return new McsPermitAxleWgtDaoSql();
        }
        public static McsPermitLoadChartValDao getMcsPermitLoadChartValDao()
        {
            return new McsPermitLoadChartValDaoSql();
        }
        
        public static McsPermitOdowCondDao getMcsPermitOdowCondDao()
        {
            return new McsPermitOdowCondDaoSql();
        }

        public static McsPermitBridgeCalcDao getMcsPermitBridgeCalcDao()
        {
            return new McsPermitBridgeCalcDaoSql();
        }

        public static McsPermitAttachmentsDao getMcsPermitAttachmentsDao()
        {
            return new McsPermitAttachmentsDaoSql();
        }

        public static McsOoCredAssignDao getMcsOoCredAssignDao()
        {
            return new McsOoCredAssignDaoSql();
        }

        public static McsWorkQueueAssignDao getMcsWorkQueueAssignDao()
        {
            return new McsWorkQueueAssignDaoSql();
        }

        public static McsWorkQueueAssignHistDao getMcsWorkQueueAssignHistDao()
        {
            return new McsWorkQueueAssignHistDaoSql();
        }

        public static McsPermitRouteDao getMcsPermitRouteDao()
        {
            return new McsPermitRouteDaoSql();
        }

        /// <summary>
        /// The method name says Reason (singular), while the interface and implementation say
        /// Reasons (plural).
        /// </summary>
        public static McsWorkQueueReasonsDao getMcsWorkQueueReasonDao()
        {
            return new McsWorkQueueReasonsDaoSql();
        }

        public static McsPermitRestrictionNotificationDao getMcsPermitRestrictionNotificationDao()
        {
            return new McsPermitRestrictionNotificationDaoSql();
        }

        public static McsPermitContactsDao getMcsPermitContactsDao()
        {
            return new McsPermitContactsDaoSql();
        }

        public static McsPrmtJSonDataDao getMcsPrmtJSonDataDao()
        {
            return new McsPrmtJSonDataDaoSql();
        }

        public static McsOdowBulkTransactionDao getMcsOdowBulkTransactionDao()
        {
            return new McsOdowBulkTransactionDaoSql();
        }

        public static McsPermitTagDao getMcsPermitTagDao()
        {
            return new McsPermitTagDaoSql();
        }

        public static CdTagDao getCdTagDao()
        {
            // Any new DAO added here follows the same shape: a static method that constructs the
            // implementation and returns it as its interface.
            return new CdTagDaoSql();
        }
    }
}
