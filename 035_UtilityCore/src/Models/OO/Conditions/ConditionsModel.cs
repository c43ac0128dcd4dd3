/*
 * Model for the conditions section of a permit account. It carries permit and transaction
 * identifiers, a condition category dropdown and four lists of condition records. A SessionContext
 * is attached through get and set methods rather than through a property.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Dto.OO.Vo;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.OO.Conditions
{
    public class ConditionsModel : AccountSectionBase
    {
        /// <summary>
        /// Kept in a field behind methods, not a property, so MVC model binding never fills it. A
        /// model rebuilt from a post has it null until setSessionContext is called.
        /// </summary>
        private SessionContext sessionContext;

        public ConditionsModel()
        {
            // Creates the category list and three of the four condition lists up front, so code
            // can add to or enumerate them without a null check.
            ConditionCategaryList = new List<SelectListItem>();
            StandardList = new List<McsPermitOdowCondDtoVo>();
            NonstandardList = new List<McsPermitOdowCondDtoVo>();
            AmendmentList = new List<McsPermitOdowCondDtoVo>();
        }

        public string EntFun { get; set; }

        public string TransactionType { get; set; }
        public string PermitTypeSub { get; set; }

        public string PermitNo { get; set; }
        public string NAgvwr { get; set; }
        public string RAgvwr { get; set; }
        public string EAgvwr { get; set; }
        public string PermitType { get; set; }

        public string TransactionStatus { get; set; }

        public bool IsInquiry { get; set; }

        public string ConditionCategary { get; set; }
        public List<SelectListItem> ConditionCategaryList { get; set; }

        public List<McsPermitOdowCondDtoVo> StandardList { get; set; }
        public List<McsPermitOdowCondDtoVo> NonstandardList { get; set; }
        /// <summary>
        /// AdhocList is not created by the constructor, so it stays null until assigned, unlike the
        /// other three lists.
        /// </summary>
        public List<McsPermitOdowCondDtoVo> AdhocList { get; set; }
        public List<McsPermitOdowCondDtoVo> AmendmentList { get; set; }

        public SessionContext getSessionContext()
        {
            return sessionContext;
        }

        public void setSessionContext(SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }
    }
}
