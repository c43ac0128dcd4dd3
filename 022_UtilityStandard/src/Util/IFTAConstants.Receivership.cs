namespace Utility.Standard.Util
{
    public partial class IFTAConstants
    {
        /// <summary>IFTA account status of a carrier in receivership (019's WIP stops on it with IFTAACC52).</summary>
        public const string Receivership = "R";
    }
}
