/*
 * Registers shared services with a Unity container, each as a singleton, so every resolution of a
 * registered type returns the same instance.
 */
using System.Net.Http.Headers;
using System.Web;
using Unity;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using Utility.Standard.Util;

using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Standard;

public static class UnityConfig
{
    public static void RegisterComponents(IUnityContainer container)
    {
        container.RegisterSingleton<ICacheManager, CacheManager>();
        container.RegisterSingleton<IDao, DaoImplSQL>();
        container.RegisterSingleton<IEmailVo, EmailVo>();
        container.RegisterSingleton<CelticMap, CelticHashMap>();
        // Constants is registered against itself, so it resolves by its concrete type rather than
        // through an interface.
        container.RegisterSingleton<Constants, Constants>();
    }
}
