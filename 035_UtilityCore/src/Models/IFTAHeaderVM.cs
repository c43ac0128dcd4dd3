/*
 * Holds the same eight header values as EntHeaderVM, declared separately instead of shared through
 * a base type.
 */
namespace Utility.Core.Models
{
    public class IFTAHeaderVM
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
