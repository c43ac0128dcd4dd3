namespace Utility.Standard.Dto.Mobile.OO
{
    /// <summary>
    /// MLoadDetailsVo
    /// </summary>
    public class MLoadDetailsVo
    {
        #region Properties
        /// <summary>
        /// LoadCode
        /// </summary>
        public string LoadCode { get; set; }
        /// <summary>
        /// LoadDescription
        /// </summary>
        public string LoadDescription { get; set; }
        #endregion
    }
}
