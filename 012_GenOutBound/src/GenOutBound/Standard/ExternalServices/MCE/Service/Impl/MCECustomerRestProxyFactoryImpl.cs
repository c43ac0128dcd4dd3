/*
 * Chooses between the real and the mock MCE customer client, both injected by Unity under the
 * names "REAL" and "MOCK". The choice is made on each CreateInstance call from the
 * IsMCEServiceCallAvailable setting.
 */
using GenOutbound.Standard.ExternalServices.MCE.Service.Impl.ProxyService;
using Unity;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenOutbound.Standard.ExternalServices.MCE.Service.Impl
{
    internal class MCECustomerRestProxyFactoryImpl : MCECustomerClientServiceFactory
    {
        private readonly IUtilSettings _UtilSettings;
        private MCECustomerClientService _MCECustomerInterface;
        private MCECustomerClientService _MockMCECustomerInterface;

        public MCECustomerRestProxyFactoryImpl(IUtilSettings utilSettings, [Dependency("REAL")] MCECustomerClientService mceCustomerInterface, [Dependency("MOCK")] MCECustomerClientService mockMCECustomerInterface)
        {
            _UtilSettings = utilSettings;
            _MCECustomerInterface = mceCustomerInterface;
            _MockMCECustomerInterface = mockMCECustomerInterface;
        }

        public MCECustomerClientService CreateInstance()
        {
            // Returns the real client when the setting matches "Y" by
            // StringUtil.equalsIgnoreCaseOr, and the mock client for any other value.
            if (StringUtil.equalsIgnoreCaseOr(_UtilSettings.IsMCEServiceCallAvailable, "Y")) return _MCECustomerInterface; else return _MockMCECustomerInterface;
        }
    }
}
