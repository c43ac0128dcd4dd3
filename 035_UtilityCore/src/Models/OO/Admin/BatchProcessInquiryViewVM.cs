/*
 * Carries the details of a batch run for display: its identity, its status with a choice list,
 * start and end stamps, audit user fields and a list of BatchDetail activity rows. Every time
 * value is a plain string, so its format is whatever the code filling the model writes. Nothing in
 * the class parses or compares these values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Util;

namespace Utility.Core.Models.OO.Admin
{
   public class BatchProcessInquiryViewVM : OOBaseViewModel
    {

        [Display(Name = "hdrBatchId", ResourceType = typeof(AppResources))]
        public string BatchId { get; set; }

        [Display(Name = "lblBatchCode", ResourceType = typeof(AppResources))]
        public string BatchCode { get; set; }



        public List<SelectListItem> StatusList { get; set; }


        [Display(Name = "lblStatus", ResourceType = typeof(AppResources))]
        public string Status { get; set; }

        public String StatusDesc { get; set; }

        [Display(Name = "lblStartTimeStamp", ResourceType = typeof(AppResources))]
        public string StartTimeStamp { get; set; }

        [Display(Name = "lblEndTimeStamp", ResourceType = typeof(AppResources))]
        public string EndTimeStamp { get; set; }

        [Display(Name = "lblIPAddress", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(15)]
        public string IPAddress { get; set; }

        [Display(Name = "lblCreateUserId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string CreatedUserId { get; set; }

        [Display(Name = "lblLastUpdatedUserID", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string LastUpdatedUserID { get; set; }


        /// <summary>
        /// Although it holds a timestamp, this field gets a fixed 100-character limit rather than a
        /// date mask.
        /// </summary>
        [Display(Name = "lblLastUpdatedTS", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(100)]
        public string LastUpdatedTS { get; set; }

        public Boolean isDisplayGrid { get; set; }

        public string subBatchProcess { get; set; }
        public string procesMode { get; set; }



        /// <summary>
        /// The list starts out empty, so the getter returns an empty list rather than null until
        /// the setter replaces it. Assigning null makes the getter return null.
        /// </summary>
        List<BatchDetail> batchDetailList = new List<BatchDetail>();
        public List<BatchDetail> BatchDetailList
        {
            get
            {
                return batchDetailList;
            }
            set
            {
                batchDetailList = value;
            }
        }
    }


    /// <summary>
    /// BatchDetail is declared at namespace level after BatchProcessInquiryViewVM closes, not
    /// nested inside it. Both of its members are strings, so ActivityTs is text, not a time value.
    /// </summary>
    public class BatchDetail
    {
            public string Activity { get; set; }
            public string ActivityTs { get; set; }
        }

    }
