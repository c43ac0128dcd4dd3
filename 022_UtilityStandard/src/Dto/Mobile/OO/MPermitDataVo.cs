namespace Utility.Standard.Dto.Mobile.OO
{
    /// <summary>
    /// MPermitDataVo
    /// </summary>
    public class MPermitDataVo
    {
        #region Properties

        /// <summary>
        /// OverallWidth
        /// </summary>
        public string OverallWidth { get; set; }
        /// <summary>
        /// OverallHeight
        /// </summary>
        public string OverallHeight { get; set; }
        /// <summary>
        /// OverallLength
        /// </summary>
        public string OverallLength { get; set; }
        /// <summary>
        /// TrailerLength
        /// </summary>
        public string TrailerLength { get; set; }
        /// <summary>
        /// RAROverhang
        /// </summary>
        public string RAROverhang { get; set; }
        /// <summary>
        /// TotalWeight
        /// </summary>
        public string TotalWeight { get; set; }
        #endregion
    }
}
