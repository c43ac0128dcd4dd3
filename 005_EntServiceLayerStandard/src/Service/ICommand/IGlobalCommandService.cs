namespace EntServiceLayer.Standard.Service.ICommand
{
    /// <summary>
    /// Holds shared session setup that several services depend on.
    /// </summary>
    public interface IGlobalCommandService
    {
        // Global SharedSession for Service Layer. Add methods there which are used by multiple services..
        void sessionShareService();
    }
}
