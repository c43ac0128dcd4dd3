/*
 * Holds workflow configuration as plain objects. Assignment describes a queue with its default
 * group, hold days and the names of its work groups. WorkGroup carries permission flags, an email
 * id and the groups it can assign to, and Notification carries notify settings. WorkFlowEditMatrix
 * bundles lists of assignments and work groups, and WorkFlow holds a section name. Flags and hold
 * days are strings, so they hold whatever the caller stores, and no type here checks its values or
 * links them to another type.
 */
using System.Collections.Generic;


namespace Utility.Standard.Dto.OO
{
    public class Assignment
    {
       

        private string queuetype;
        public string QueueType
        {
            get { return queuetype; }
            set { queuetype = value; }
        }
        private string queueTypeFr;
        public string QueueTypeFr
        {
            get { return queueTypeFr; }
            set { queueTypeFr = value; }
        }
        private string defaultGroup;
        public string DefaultGroup
        {
            get { return defaultGroup; }
            set { defaultGroup = value; }
        }
        /// <summary>
        /// Because hold days are a string, no number or range check happens here.
        /// </summary>
        private string queueHoldDays;
        public string QueueHoldDays
        {
            get { return queueHoldDays; }
            set { queueHoldDays = value; }
        }
        /// <summary>
        /// Starts as an empty list, so callers can Add names straight away. The setter can still
        /// replace it with null.
        /// </summary>
        private List<string> workgroup = new List<string>();
        /// <summary>
        /// Holds group names as strings, not WorkGroup objects, and nothing here matches a name to
        /// a WorkGroup.
        /// </summary>
        public List<string> WorkGroups
        {

            get { return workgroup; }
            set { workgroup = value; }

        }
    }
    public class WorkGroup
    {
        private string groupname;
        public string GroupName
        {
            get { return groupname; }
            set { groupname = value; }
        }

        /// <summary>
        /// Permission flags are plain strings, and this class places no rule on their values or on
        /// how they combine.
        /// </summary>
        private string canApproveReject;
        public string CanApproveReject
        {
            get { return canApproveReject; }
            set { canApproveReject = value; }
        }
        private string canSeeAllTasksFromAnyQueue;
        public string CanSeeAllTasksFromAnyQueue
        {
            get { return canSeeAllTasksFromAnyQueue; }
            set { canSeeAllTasksFromAnyQueue = value; }
        }
        private string canOnlySeeTasksAssignedToThem;
        public string CanOnlySeeTasksAssignedToThem
        {
            get { return canOnlySeeTasksAssignedToThem; }
            set { canOnlySeeTasksAssignedToThem = value; }
        }
        private string canOnlySeeTasksAssignedToWorkGroup;
        public string CanOnlySeeTasksAssignedToWorkGroup
        {
            get { return canOnlySeeTasksAssignedToWorkGroup; }
            set { canOnlySeeTasksAssignedToWorkGroup = value; }
        }
        private string emailid;
        public string EmailId
        {
            get { return emailid; }
            set { emailid = value; }
        }


        /// <summary>
        /// Starts empty for the same reason as the list in Assignment: Add works without a null
        /// check until a setter assigns null.
        /// </summary>
        private List<string> assigntogroups = new List<string>();
        public List<string> AssignToGroups
        {

            get { return assigntogroups; }
            set { assigntogroups = value; }

        }

    }
    public class Notification
    {
        private string notifyAllUserInvolvedInQueueOnApprove;
        public string NotifyAllUserInvolvedInQueueOnApprove
        {
            get { return notifyAllUserInvolvedInQueueOnApprove; }
            set { notifyAllUserInvolvedInQueueOnApprove = value; }
        }
        private string notifyClient;
        public string NotifyClient
        {
            get { return notifyClient; }
            set { notifyClient = value; }
        }
        private string notifyWorkGroupOrUserOnAssign;
        public string NotifyWorkGroupOrUserOnAssign
        {
            get { return notifyWorkGroupOrUserOnAssign; }
            set { notifyWorkGroupOrUserOnAssign = value; }
        }
        /// <summary>
        /// Starts as an empty list, unlike the scalar notify settings above, which stay null until
        /// set.
        /// </summary>
        private List<string> notifyAllUserInGroupsOnApprove = new List<string>();
        public List<string> NotifyAllUserInGroupsOnApprove
        {

            get { return notifyAllUserInGroupsOnApprove; }
            set { notifyAllUserInGroupsOnApprove = value; }
        }

    }

    public class WorkFlowEditMatrix
    {

        /// <summary>
        /// Unlike the lists in the other classes, both lists here start as null, so reading one
        /// before it is assigned needs a null check.
        /// </summary>
        private List<Assignment> defaultassignments;

        public List<Assignment> DefaultAssignments
        {
            get { return defaultassignments; }
            set { defaultassignments = value; }
        }

        private List<WorkGroup> workgroups;
        public List<WorkGroup> WorkGroups
        {
            get { return workgroups; }
            set { workgroups = value; }
        }

    }

   
    public class WorkFlow
    {
        private string section;
        public void SerializetoXML()
        {
        }
        public string Section
        {
            get { return section; }
            set { section = value; }
        }
    }
   

  
    
}
