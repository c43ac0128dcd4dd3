/*
 * Represents one notification record: an integer id, its text, the user and timestamp of its last
 * update, and a read flag; it does not derive from BaseViewModel.
 */
using System;
#region USING

#endregion

namespace Utility.Core.Models
{
    public class McsIrRwcNotificationVM
    {
        #region Constructor

        public McsIrRwcNotificationVM()
        {
            Uid = Uid;
            NotificationTxt = NotificationTxt;
            LastUpdUserid = LastUpdUserid;
            LastUpdTs = LastUpdTs;
            IsRead = IsRead;
        }

        #endregion

        #region Properties

        public int Uid { get; set; }
        public string NotificationTxt { get; set; }
        public string LastUpdUserid { get; set; }
        public DateTime LastUpdTs { get; set; }
        public bool IsRead { get; set; } 

        #endregion
    }
}
