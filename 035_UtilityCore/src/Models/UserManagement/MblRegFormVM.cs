/*
 * Carries the mobile registration form: user id, email, verification code, password and
 * confirmation, and a secret question with its answer. currentPageType is a free string, and the
 * question list starts empty.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Core.Util;

namespace Utility.Core.Models.UserManagement
{
    public class MblRegFormVM : BaseViewModel
    {
        private List<SelectListItem> secretQuestionList = new List<SelectListItem>();

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string UserId { get; set; }

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string EmailID { get; set; }

        public string VeficationCode { get; set; }

        /// <summary>
        /// Unlike ResetPasswordVM, neither password field carries a length attribute.
        /// </summary>
        public string Password { get; set; }

        public string ConfirmPassword { get; set; }

        public string SecretQuestion { get; set; }

        public List<SelectListItem> SecretQuestionList { get { return secretQuestionList; } set { secretQuestionList = value; } }

        [cTextBoxMaxlength(20)]
        public string SecretAnswer { get; set; }

        /// <summary>
        /// A free string with no constraint, so any page type value a caller sets passes through
        /// unchecked.
        /// </summary>
        public string currentPageType { get; set; }




    }
}
