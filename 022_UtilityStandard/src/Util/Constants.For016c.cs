namespace Utility.Standard.Util
{
    /// <summary>
    /// Codes that 016 (IRP service layer) reads and 022 lacked (third session).
    /// Values of unknown meaning equal their own name.
    /// </summary>
    public partial class Constants
    {
        /// <summary>Application-level names; 016 reads the DMS document-set name of the mileage scan.</summary>
        public static partial class AppConstants
        {
            /// <summary>DMS module (document set) of the IRP mileage documents.</summary>
            public const string IRP_SET_5_NAME = "IRP_SET_5_NAME";
        }
    }
}
