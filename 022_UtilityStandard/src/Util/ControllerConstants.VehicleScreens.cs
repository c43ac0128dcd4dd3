namespace Utility.Standard.Util
{
    /// <summary>
    /// Names the IRP web app's vehicle screens (019) route and read by.
    /// </summary>
    public partial class ControllerConstants
    {
        public const string VEHICLE = "VEHICLE";
        public const string CommonEntry = "CommonEntry";
        public const string SeqNbr = "SeqNbr";
    }
}
