namespace Utility.Standard.Interface
{
    public partial interface IUtilSettings
    {
        /// <summary>"Y" in the config: the permit page offers trailer body styles too (004's IRPPermit); otherwise power-unit ones only.</summary>
        bool isTrailerBodyType { get; }
    }
}
