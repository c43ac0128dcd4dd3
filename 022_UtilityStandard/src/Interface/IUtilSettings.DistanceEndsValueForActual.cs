namespace Utility.Standard.Interface
{
    public partial interface IUtilSettings
    {
        /// <summary>Comma-separated distance endings that mark a reported distance as actual (019's intrastate audit).</summary>
        string DistanceEndsValueForActual { get; }
    }
}
