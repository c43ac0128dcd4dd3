/*
 * Holds the default assignments, work groups and notifications that XmlSerializer fills when
 * WorkFlow reads a matrix file.
 */
using System.Collections.Generic;

namespace RoutingGenUtil.Dto
{
    public class WorkFlowEditMatrix
    {
        /// <summary>
        /// No list is created here, so each property can return null.
        /// </summary>
        private List<Assignment> defaultassignments;
        private List<WorkGroup> workgroups;
        private List<Notification> _notifications;

        public List<Assignment> DefaultAssignments
        {
            get { return defaultassignments; }
            set { defaultassignments = value; }
        }



        public List<WorkGroup> WorkGroups
        {
            get { return workgroups; }
            set { workgroups = value; }
        }
        public List<Notification> Notifications
        {
            get { return _notifications; }
            set { _notifications = value; }
        }
    }
}
