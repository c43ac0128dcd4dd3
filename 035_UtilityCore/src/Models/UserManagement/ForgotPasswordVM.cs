/*
 * Carries the forgot-password form: a user id, a chosen secret question with its option list and
 * answer, and three email strings. The question list starts empty; every string starts null.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Core.Util;

namespace Utility.Core.Models.UserManagement
{

    public class ForgotPasswordVM : BaseViewModel
    {

        private List<SelectListItem> secretQuestionList = new List<SelectListItem>();

        [cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string UserId { get; set; }

        public string SecretQuestion { get; set; }

        public List<SelectListItem> SecretQuestionList { get { return secretQuestionList; } set { secretQuestionList = value; } }

        /// <summary>
        /// Same 20-character answer limit as in CreateUserVM and ResetPasswordVM.
        /// </summary>
        [cTextBoxMaxlength(20)]
        public string SecretAnwer { get; set; }

        public string ContactEmail { get; set; }

        /// <summary>
        /// DummyEmail and ConfirmEmail are independent strings; nothing here compares them with
        /// ContactEmail.
        /// </summary>
        public string DummyEmail { get; set; }

        public string ConfirmEmail { get; set; }

    }
}
