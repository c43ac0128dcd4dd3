using com.welvidex.feecalc.driver;

namespace com.welvidex.feecalc.util
{
    /// <summary>
    /// What callers need from the service locator: the active fee driver.
    /// </summary>
    public interface ServiceLocatorInterface
    {
        FeeDriver getFeeDriver();
    }
}
