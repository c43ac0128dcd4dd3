/*
 * Carries a nullable Can value, a status code and that status's effective date, with the date kept
 * as a string.
 */
namespace Utility.Standard.Vo.Enterprise
{
    public class CustomerTabVo
    {
          #region METHODS

        public int? Can { get; set; }
        public string StatusCode { get; set; }
        public string StatusEffDate { get; set; }

        #endregion
    }
}
