// Stand-in for Unity.Interception (not served): the container extension that turns interception on.
using Unity.Builder;
using Unity.Extension;
using Unity.Interception.ContainerIntegration;

namespace Unity.Interception
{
    /// <summary>
    /// Container extension that makes registrations carrying an <see cref="Interceptor{TInterceptor}"/>
    /// member resolve to a proxy running their interception behaviors. Without it those members are ignored.
    /// </summary>
    public class Interception : UnityContainerExtension
    {
        protected override void Initialize()
        {
            Context.Strategies.Add(new InterceptionStrategy(), UnityBuildStage.Lifetime);
        }
    }
}
