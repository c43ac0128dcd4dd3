/*
 * Holds the sign-in form's user name, password and remember-me choice, along with a list of
 * announcements and a script string carried on the same model.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.Account
{
    public class LoginModel : BaseViewModel
    {
        [Display(Name = "lblUserId", ResourceType = typeof(AppResources))]
        public string UserName { get; set; }

        [DataType(DataType.Password)]
        [Display(Name = "lblPassword", ResourceType = typeof(AppResources))]
        public string Password { get; set; }

        /// <summary>
        /// The label is a literal string rather than a resource key, so it is not looked up in
        /// AppResources.
        /// </summary>
        [Display(Name = "Remember me?")]
        public bool RememberMe { get; set; }

        /// <summary>
        /// Starts as an empty list so views can loop over it without a null check, though the
        /// setter still accepts null.
        /// </summary>
        private List<AnnouncementVM> _Announcements = new List<AnnouncementVM>();
        public List<AnnouncementVM> Announcements
        {
            get { return _Announcements; }
            set { _Announcements = value; }
        }

        public class AnnouncementVM
        {
            public string Id { get; set; }
            public string Text { get; set; }
        }

        public string FeeEstimatorScript { get; set; }
    }
}
