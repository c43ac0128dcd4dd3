/*
 * Maps interface and abstract types to concrete implementations in a Unity container, grouped into
 * data access objects, query services and outbound activity services. A host calls RegisterType on
 * its container before resolving any of these types, so that later resolutions receive the mapped
 * implementations. Every mapping except one is a singleton, so a single instance is shared by all
 * callers that resolve it.
 */
using GenDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao.Sql;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.Impl.QueryService;
using RMSAgent.Standard.Dao;
using RMSAgent.Standard.Dao.sql;
using RMSAgent.Standard.RMSOutBound.Service;
using RMSAgent.Standard.RMSOutBound.Service.Impl;
using Unity;
using Utility.Standard.Util.Invocation;

namespace RMSAgent.Standard
{
    public static class UnityConfig
    {
        /// <summary>
        /// In Unity a later registration of the same type replaces the earlier one, so calling this
        /// again overrides any earlier mappings for these types.
        /// </summary>
        public static void RegisterType(IUnityContainer container)
        {
            //Dao
            container.RegisterSingleton<MvWebPayDao, MvWebPayDaoSql>();
            container.RegisterSingleton<EntInvoiceDao, EntInvoiceDaoSql>();
            container.RegisterSingleton<CdLocationDao, CdLocationDaoSql>();

            container.RegisterSingleton<PermitSuppDao, PermitSuppDaoSql>();
            container.RegisterSingleton<McsDenialFeeDetailDao, McsDenialFeeDetailDaoSql>();
            container.RegisterSingleton<AccountingControlDao, AccountingControlDaoSql>();
            container.RegisterSingleton<AccountingEntryAliasDao, AccountingEntryAliasDaoSql>();
            container.RegisterSingleton<AccountingEntryDao, AccountingEntryDaoSql>();
            container.RegisterSingleton<AccountingEntryItemDao, AccountingEntryItemDaoSql>();
            container.RegisterSingleton<AccountingTransactionAliasDao, AccountingTransactionAliasDaoSql>();
            container.RegisterSingleton<AccountingTransactionDao, AccountingTransactionDaoSql>();
            container.RegisterSingleton<McsRmsBatchDao, McsRmsBatchDaoSql>();

            //Service
            container.RegisterSingleton<ICartQueryService, CartQueryService>();
            container.RegisterSingleton<IMvUserQueryService, MvUserQueryService>();


            //RMSSubmit
            container.RegisterType<IRestManagerFactory, RestManagerFactory>();
            container.RegisterSingleton<EntRMSActivityService, EntRMSActivityServiceImpl>();
            container.RegisterSingleton<IRPRMSActivityService, IRPRMSActivityServiceImpl>();
            container.RegisterSingleton<OORMSActivityService, OORMSActivityServiceImpl>();
        }



    }
}
