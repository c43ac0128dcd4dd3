using Utility.Standard.HealthInfo.vo;

namespace Utility.Standard.HealthInfo.util
{
    public interface IHealthCheckerDefinition
    {
        /// <summary>
        /// Check Health Status
        /// </summary>
        /// <returns></returns>
        HealthCheckerOutputVO check();
    }
}
