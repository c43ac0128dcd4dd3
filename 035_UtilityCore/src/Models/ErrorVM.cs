/*
 * Carries what an error page shows: a session number, logged exception id, status code, flags for
 * the back, login and close links, a back link, and a list of ExceptionModel entries, each holding
 * one exception's help link, message, source, stack trace and target site.
 */
using System.Collections.Generic;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models
{
    public class ErrorVM : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Starts as an empty list, so ExceptionList is non-null unless a caller assigns null
        /// through the setter.
        /// </summary>
        private List<ExceptionModel> _ExceptionList = new List<ExceptionModel>();

        #endregion

        #region Properties

        public string SessionNbr { get; set; }

        public int ExceptionLogID { get; set; }

        public bool isDisplayBackLink { get; set; }

        public bool isDisplayGoToLoginLink { get; set; }

        public bool isDisplayCloseLink { get; set; }

        public string BackLink { get; set; }

        public string StatusCode { get; set; }

        public List<ExceptionModel> ExceptionList
        {
            get => _ExceptionList;

            set => _ExceptionList = value;
        }

        #endregion
    }

    public class ExceptionModel
    {
        #region Properties

        public string HelpLink { get; set; }
        
        public string Message { get; set; }
        
        public string Source { get; set; }
        
        public string StackTrace { get; set; }
        
        public string TargetSite { get; set; }

        #endregion
    }
}
