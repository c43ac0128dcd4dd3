namespace Utility.Standard.Util
{
    public partial class ControllerConstants
    {
        /// <summary>The action of a screen opened from the customer dashboard (019's reprints).</summary>
        public const string CUST_DASHBOARD = "CUST_DASHBOARD";
    }
}
