/*
 * Defines the disclaimer page model with nested announcement items, plus a separate model of plain
 * string fields for a remote post.
 */
using System.Collections.Generic;

namespace Utility.Core.Models.General
{
    public class DisclaimerVM : BaseViewModel
    {
        /// <summary>
        /// Starts as an empty list, so Announcements reads as empty, not null, unless a caller
        /// assigns null.
        /// </summary>
        private List<AnnouncementVM> _Announcements = new List<AnnouncementVM>();
        /// <summary>
        /// Defaults to true, so a new model starts as agreed until the value is set otherwise.
        /// </summary>
        public bool isAgree { get; set; } = true;
        public List<AnnouncementVM> Announcements { get { return _Announcements; } set { _Announcements = value; } }
        public bool isInternalUser { get; set; }

        public class AnnouncementVM
        {
            public string Id { get; set; }
            public string Text { get; set; }
        }
    }

    public class RemotePostVM
    {
        public string CommunicationString { get; set; }
        public string Url { get; set; }
        public string UrlOriginal { get; set; }
        public string BackgroundImage { get; set; }
        public string UserId { get; set; }
        public string LocationId { get; set; }
        public string Token { get; set; }
        public string callingAppType { get; set; }
        public string ParentSession { get; set; }
        public string Module { get; set; }
    }
}
