namespace IRPMvc.Core
{
    /// <summary>
    /// Enumerations the IRP screens post back by name.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// The service a vehicle inquiry page hands on to (the form's ServiceNameForNextPage);
        /// UNKNOWN runs the inquiry itself.
        /// </summary>
        public enum ServicesType
        {
            UNKNOWN
        }
    }
}
