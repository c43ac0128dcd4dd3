/*
 * Repeats EntHeaderVM's eight properties one for one, so a change to the header shape has to be
 * made in all three header models.
 */
namespace Utility.Core.Models
{
    public class IRPHeaderVM
    {
        #region Properties

        public string WelvidexHeader { get; set; }
        public string VersionNo { get; set; }

        public string OfficeName { get; set; }

        public string OfficeId { get; set; }

        public string LoginName { get; set; }

        public bool ShowBusinessDay { get; set; }

        public string BusinessDay { get; set; }

        public bool ShowDMSLink { get; set; } 

        #endregion
    }
}
