/*
 * Plain string and list holders describe a workflow matrix: queue assignments with their work
 * groups, work groups with permission flags and target groups, and notification flags.
 * WorkFlowEditMatrix gathers the assignment and work-group lists as the root of an XML form.
 * WorkFlow.DeserializeXML reads that XML from a fixed file path into a WorkFlowEditMatrix through
 * XmlSerializer. XmlSerializer fills public read/write properties by element name, so renaming a
 * property changes the XML it expects. Nothing here validates values, and flags and day counts
 * stay strings exactly as read.
 */
using System.Collections.Generic;


namespace PermitGenUtil.Util
{
    /*Matrix-Editor*/
    public class Assignment{
 
        /// <summary>
        /// Queue data is kept as text, hold days included, and nothing in this class parses or
        /// checks it.
        /// </summary>
        private string queuetype;
        private string queueTypeFr;
       
        private string defaultGroup;
        private string queueHoldDays;

        public string QueueType
        {
            get { return queuetype; }
            set { this.queuetype = value; }
        }
        public string QueueTypeFr
        {
            get { return queueTypeFr; }
            set { this.queueTypeFr = value; }
        }
        public string DefaultGroup
        {
            get { return defaultGroup; }
            set { this.defaultGroup = value; }
        }
        public string QueueHoldDays
        {
            get { return queueHoldDays; }
            set { this.queueHoldDays = value; }
        }
        /// <summary>
        /// The backing list starts empty rather than null, so a new Assignment can take Add calls
        /// at once; the setter can still replace it with any list, or with null.
        /// </summary>
        public List<string> WorkGroups
        {
            get { return workgroup; }
            set { this.workgroup = value; }
        }
        List<string> workgroup = new List<string>();
       
    }
   
    /// <summary>
    /// Permission flags are strings rather than bools, so whatever value the XML holds is kept as
    /// is and its meaning is left to the code that reads it.
    /// </summary>
    public class WorkGroup{

        private string groupname;
        private string canApproveReject;
        private string canSeeAllTasksFromAnyQueue;
        private string canOnlySeeTasksAssignedToThem;
        private string canOnlySeeTasksAssignedToWorkGroup;
        private string emailid;
        public string GroupName
        {
            get { return groupname; }
            set { this.groupname = value; }
        }

        public string CanApproveReject
        {
            get { return canApproveReject; }
            set { this.canApproveReject = value; }
        }
        public string CanSeeAllTasksFromAnyQueue
        {
            get { return canSeeAllTasksFromAnyQueue ; }
            set { this.canSeeAllTasksFromAnyQueue  = value; }
        }

        public string CanOnlySeeTasksAssignedToThem
        {
            get { return canOnlySeeTasksAssignedToThem; }
            set { this.canOnlySeeTasksAssignedToThem = value; }
        }
        public string CanOnlySeeTasksAssignedToWorkGroup
        {
            get { return canOnlySeeTasksAssignedToWorkGroup; }
            set { this.canOnlySeeTasksAssignedToWorkGroup = value; }
        }
        public string EmailId
        {
            get { return emailid; }
            set { this.emailid = value; }
        }
        /// <summary>
        /// Like Assignment.WorkGroups, this list starts empty and the setter may replace it.
        /// </summary>
        public List<string> AssignToGroups
        {
            get { return assigntogroups; }
            set { this.assigntogroups = value; }
        }
        List<string> assigntogroups = new List<string>();
      
    }
   
    /// <summary>
    /// WorkFlowEditMatrix has no Notification member, so DeserializeXML never fills one.
    /// </summary>
    public class Notification{
        private string notifyAllUserInvolvedInQueueOnApprove;
        private string notifyClient;
        private string notifyWorkGroupOrUserOnAssign;

        public string NotifyAllUserInvolvedInQueueOnApprove
        {
            get { return notifyAllUserInvolvedInQueueOnApprove; }
            set { this.notifyAllUserInvolvedInQueueOnApprove = value; }
        }
        public string NotifyClient
        {
            get { return notifyClient; }
            set { this.notifyClient = value; }
        }
        public string NotifyWorkGroupOrUserOnAssign
        {
            get { return notifyWorkGroupOrUserOnAssign; }
            set { this.notifyWorkGroupOrUserOnAssign = value; }
        }
        public List<string> NotifyAllUserInGroupsOnApprove
        {
            get { return notifyAllUserInGroupsOnApprove; }
            set { this.notifyAllUserInGroupsOnApprove = value; }
        }
        List<string> notifyAllUserInGroupsOnApprove = new List<string>();

    }
   
    /// <summary>
    /// Both lists start null, so a WorkFlowEditMatrix made with new has null lists until they are
    /// set or filled by deserialization; check for null before iterating.
    /// </summary>
    public class WorkFlowEditMatrix{

        private List<Assignment> defaultassignments;

        private  List<WorkGroup> workgroups;

        public List<Assignment> DefaultAssignments
        {
            get { return defaultassignments; }
            set { this.defaultassignments = value; }
        }
        public List<WorkGroup> WorkGroups
        {
            get { return workgroups; }
            set { this.workgroups = value; }
        }



    }
   
    public class WorkFlow{

        private string section;
        public void SerializetoXML()
        {

        }
        public void DeserializeXML()
        {
            string XMLPath = @"C://WorkFlowEditMatrix.xml";
            WorkFlowEditMatrix FlowEditMatrix = new WorkFlowEditMatrix();
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // Load throws if the file is absent or is not well-formed XML; nothing here catches
            // it, so the caller gets the exception.
            xmlDoc.Load(XMLPath);
            System.Xml.XmlNodeReader reader = new System.Xml.XmlNodeReader(xmlDoc.DocumentElement);
            // The serializer targets WorkFlowEditMatrix, so by XmlSerializer defaults the root
            // element must be named WorkFlowEditMatrix, or Deserialize throws
            // InvalidOperationException.
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(FlowEditMatrix.GetType());
            FlowEditMatrix = (WorkFlowEditMatrix)serializer.Deserialize(reader);
        
        
        }
        public string Section
        {
            get { return section; }
            set { this.section = value; }
        }


    }

}
