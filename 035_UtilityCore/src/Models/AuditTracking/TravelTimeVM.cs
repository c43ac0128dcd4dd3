/*
 * Holds a travel time screen: a nested AuditTravelTimeVM plus the active tab, a CommentsVM and the
 * shared audit tracking model. AuditTravelTimeVM has string form fields for one trip, a comment
 * section and a list of typed trip rows. Form fields are strings so partial input can be held.
 * Items rows use DateTime, decimal and int, so converting between the two is left to the code that
 * fills them.
 */
using System;
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    public class TravelTimeVM:BaseViewModel
    {
        public class AuditTravelTimeVM
        {
            [System.ComponentModel.DataAnnotations.Display(Name = "lblDate", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator]
            [cIsDateInFormatValidator]
            public string FromDt { get; set; }

            [System.ComponentModel.DataAnnotations.Display(Name = "lblDate", ResourceType = typeof(AppResources))]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cRange(cRangeAttribute.RangeType.Date)]
            [cTextBoxMaskLengthValidator]
            [cIsDateInFormatValidator]
            public string ToDt { get; set; }

            [System.ComponentModel.DataAnnotations.Display(Name = "lblLocation", ResourceType = typeof(AppResources))]
            [cTextBoxMaxlength(55)]
            public string FromLocation { get; set; }

            [System.ComponentModel.DataAnnotations.Display(Name = "lblLocation", ResourceType = typeof(AppResources))]
            [cTextBoxMaxlength(55)]
            public string ToLocation { get; set; }

            /// <summary>
            /// Mileage is a string here but an int in Item, so a value must be parsed when a trip
            /// moves from the form into a row.
            /// </summary>
            [System.ComponentModel.DataAnnotations.Display(Name = "lblDistance", ResourceType = typeof(AppResources))]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
            public string Mileage { get; set; }

            public CommentDateVM CommentDate { get; set; } = new CommentDateVM
            {
                ParentModelName = "AuditTravelTime.CommentDate",
                CommentType="6A"
            };


            /// <summary>
            /// The list starts empty rather than null, so it can be enumerated before any rows are
            /// added.
            /// </summary>
            public List<Item> Items { get; set; } = new List<Item>();
            public class Item
            {

                public DateTime FromDt { get; set; }
                public DateTime ToDt { get; set; }
                public string FromLocation { get; set; }
                public string ToLocation { get; set; }
                /// <summary>
                /// Duration is stored as given; this class does not compute it from FromDt and
                /// ToDt.
                /// </summary>
                public decimal Duration { get; set; }
                public int Mileage { get; set; }
            }
        }

        public string ActiveTab { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until assigned.
        /// </summary>
        public Comments.CommentsVM CommentsVM1 { get; set; }

        public AuditTravelTimeVM AuditTravelTime { get; set; } = new AuditTravelTimeVM();

        public AuditTrackingVM AuditTrackingVM { get; set; } = new AuditTrackingVM();
    }
}
