/*
 * Carries the reset-password form. It holds the user id, the old and new passwords with their
 * confirmation, and the secret question and answer. It also holds visibility flags for the
 * old-password, secret-question, reset and login-link sections. Audit strings show the user status
 * and the last update. The flags all default to false, so each section stays off until a caller
 * turns it on.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;

namespace Utility.Core.Models.UserManagement
{
    public class ResetPasswordVM : BaseViewModel
    {

        private List<SelectListItem> secretQuestionList = new List<SelectListItem>();

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string UserId { get; set; }

        /// <summary>
        /// OldPassword, Password and ConfirmPassword all carry the same literal limit of 10.
        /// Nothing in this class compares Password with ConfirmPassword.
        /// </summary>
        [cTextBoxMaxlength(10)]
        public string OldPassword { get; set; }

        [cTextBoxMaxlength(10)]
        public string Password { get; set; }

        [cTextBoxMaxlength(10)]
        public string ConfirmPassword { get; set; }


        public string SecretQuestion { get; set; }
        public List<SelectListItem> SecretQuestionList { get { return secretQuestionList; } set { secretQuestionList = value; } }

        [Display(Name = "lblUserName", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string UserName { get; set; }

        [cTextBoxMaxlength(20)]
        public string SecretAnwer { get; set; }

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string EmailAddress { get; set; }

        /// <summary>
        /// These flags are set independently, so more than one section, or none, can be on at once.
        /// </summary>
        public bool isDisplayOldPassword { get; set; }
        public bool isDisplaySecQueAns { get; set; }
        public bool isDisplayResetPassword { get; set; }

        public bool isDisplayLoginLink { get; set; }
        public bool isFromLogin { get; set; }

        /// <summary>
        /// These labels come from AppResources keys. The values are plain strings, including the
        /// timestamp.
        /// </summary>
        [Display(Name = "lblUserStatus", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string UserStatus { get; set; }

        [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string LastUpdatedUserId { get; set; }

        [Display(Name = "lblLastUpdatedTimeStamp", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string LastUpdatedTimestamp { get; set; }
    }
}
