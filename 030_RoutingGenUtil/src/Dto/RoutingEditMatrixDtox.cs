/*
 * Plain data holders for a routing edit matrix: Assignment ties a queue type and a default group
 * to a list of work group names, WorkGroup holds a group name, string-valued permission settings
 * and the groups it may assign to, and Notification holds notification settings. No member
 * validates or parses anything; values are stored and returned exactly as given. Every list field
 * starts as an empty list, so a freshly built object reads as empty rather than null.
 */
using System.Collections.Generic;

namespace RoutingGenUtil.Dto
{
    public class Assignment
    {
        private string queuetype;
        private string defaultGroup;
        /// <summary>
        /// Starts empty so callers can Add to WorkGroups straight away; the setter still accepts
        /// null, and after that, reads return null.
        /// </summary>
        private List<string> workgroup = new List<string>();

        public string QueueType
        {
            get { return queuetype; }
            set { queuetype = value; }
        }

        public string DefaultGroup
        {
            get { return defaultGroup; }
            set { defaultGroup = value; }
        }

        public List<string> WorkGroups
        {
            get { return workgroup; }
            set { workgroup = value; }
        }
    }

    public class WorkGroup
    {
        private string groupname;
        /// <summary>
        /// These permission settings are strings, not booleans, so any text is accepted and
        /// deciding what it means is up to the code that reads it.
        /// </summary>
        private string canapprove;
        private string canreject;
        private string canmodify;
        private string canoverriderestriction;
        private string canviewallrecordsinqueue;

        /// <summary>
        /// Starts empty; assigning AssignToGroups swaps in the caller's whole list rather than
        /// copying its entries.
        /// </summary>
        private List<string> assigntogroups= new List<string>();

        public string GroupName
        {
            get { return groupname; }
            set { groupname = value; }
        }

        public string CanApprove { 
            get { return canapprove; }
            set { canapprove = value; } }
        public string CanReject {
            get { return canreject; }
            set { canreject = value; }
        }
        public string CanModify {
            get { return canmodify; }
            set { canmodify = value; }
        }
        public string CanOverrideRestriction {
            get { return canoverriderestriction; }
            set { canoverriderestriction = value; }
        }
        public string CanViewAllRecordsInQueue {
            get { return canviewallrecordsinqueue; }
            set { canviewallrecordsinqueue = value; }
        }
        public List<string> AssignToGroups {
            get { return assigntogroups; }
            set { assigntogroups = value; }
        }
    }

    public class Notification {
        /// <summary>
        /// The only list among the notification settings; like the other lists in this file it
        /// starts empty, and the setter can replace it with null.
        /// </summary>
        private List<string> notifyAllUserInGroupsOnApprove = new List<string>();
        private string notifyAllUserInvolvedInQueueOnApprove;
        private string notifyClient;
        private string notifyWorkGroupOrUserOnAssign;

        public string NotifyAllUserInvolvedInQueueOnApprove {
            get { return notifyAllUserInvolvedInQueueOnApprove; }
            set { notifyAllUserInvolvedInQueueOnApprove = value; } }
        public string NotifyClient {
            get { return notifyClient; }
            set { notifyClient = value; } }
        public string NotifyWorkGroupOrUserOnAssign {
            get { return notifyWorkGroupOrUserOnAssign; }
             set { notifyWorkGroupOrUserOnAssign = value;
            }
            }
        public List<string> NotifyAllUserInGroupsOnApprove {
            get { return notifyAllUserInGroupsOnApprove; }
            set { notifyAllUserInGroupsOnApprove = value; }
        }
    }
}
