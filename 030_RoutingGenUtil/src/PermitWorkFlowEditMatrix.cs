/*
 * Answers queries about a permit approval workflow matrix: which default groups serve a queue
 * type, which work groups a role may assign to, which groups are notified, and which queue types a
 * role appears in. Each query calls DeserializeXML, which reads the matrix file at a fixed
 * application path into a WorkFlowEditMatrix holding DefaultAssignments, WorkGroups and
 * Notifications lists, and then filters one or two of those lists. Before deserializing, each
 * query also loads an XmlDocument from Settings.WorkFlowEditMatrixEditXmlPath, so both files must
 * load for a query to return. Nothing is kept between calls, so each call sees the files as they
 * are on disk, and each needs a current HTTP request to map the paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RoutingGenUtil
{
   public class PermitWorkFlowEditMatrix
    {
        public PermitWorkFlowEditMatrix()
        {
        }
        /// <summary>
        /// Picks the queue type for a permit and returns the default group of each default
        /// assignment serving it. queueType is both input and output: it is overwritten only in the
        /// two cases below, so otherwise the caller's own value is kept and used for matching.
        /// Queue types are matched ignoring case, the order follows the assignments in the file,
        /// and a queue type listed in several assignments yields several groups.
        /// </summary>
        public List<string> permitApprovalWorkFlow(string permitcode, string RouteStatus, ref string queueType)
        {
            string relativePath = "";
            List<string> defaultAssignmentsList = new List<string>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                // The codes OSSL and OSLS are compared exactly, case included, and become the
                // queue type whatever RouteStatus holds; for example permitcode "OSSL" with
                // RouteStatus "Review" gives queueType "OSSL".
                if (permitcode == "OSSL" || permitcode == "OSLS")
                {
                    queueType = permitcode;
                }
                // For any other code a non-empty RouteStatus becomes the queue type, so "ABC" with
                // "Review" gives "Review"; with RouteStatus "" the caller's queueType stays as
                // passed. A null RouteStatus is not equal to "" and so sets queueType to null.
                if (permitcode != "OSSL" && permitcode != "OSLS" && RouteStatus != "")
                {
                    queueType = RouteStatus;
                }
                foreach (RoutingGenUtil.Dto.Assignment item in DeserializeXML().DefaultAssignments)
                {
                    // Assignments with no DefaultGroup are skipped, so the list holds only
                    // non-null names and is empty when nothing matches.
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(item.QueueType, queueType))
                        if (item.DefaultGroup != null)
                            defaultAssignmentsList.Add(item.DefaultGroup);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return defaultAssignmentsList;
        }

        /// <summary>
        /// Returns the whole WorkGroup entries whose GroupName equals Role ignoring case, in file
        /// order; an unknown role gives an empty list and a repeated group name gives several
        /// entries.
        /// </summary>
        public List<RoutingGenUtil.Dto.WorkGroup> permitApprovalRoles(string Role)
        {
            string relativePath = "";
            List<RoutingGenUtil.Dto.WorkGroup> AssignToGroupList = new List<RoutingGenUtil.Dto.WorkGroup>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                System.Xml.XmlNode assignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Assignment);
                System.Xml.XmlNode workGroupsNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Workgroups);

                foreach (RoutingGenUtil.Dto.WorkGroup item in DeserializeXML().WorkGroups)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(item.GroupName, Role))

                        AssignToGroupList.Add(item);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return AssignToGroupList;
        }

        /// <summary>
        /// Returns every Notification entry of the matrix in file order, with no filtering;
        /// permitApprovalNotify builds the same list.
        /// </summary>
        public List<RoutingGenUtil.Dto.Notification> NotifyRoles()
        {
            string relativePath = "";
            List<RoutingGenUtil.Dto.Notification> NotifyRolesList = new List<RoutingGenUtil.Dto.Notification>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                System.Xml.XmlNode assignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Assignment);
                System.Xml.XmlNode workGroupsNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Workgroups);

                foreach (RoutingGenUtil.Dto.Notification item in DeserializeXML().Notifications)
                {
                    NotifyRolesList.Add(item);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return NotifyRolesList;
        }

        /// <summary>
        /// Returns the names of the work groups that the group named Role may not assign to. It
        /// gathers every group name, plus the AssignToGroups of each group matching Role, and keeps
        /// the names missing from that allowed list. Example: groups A, B, C where A assigns to B
        /// give, for Role "A", the list A, C. When no group matches Role the allowed list stays
        /// empty and every group name comes back.
        /// </summary>
        public List<string> UnassignedRoles(string Role)
        {
            string relativePath = "";
            List<string> AssignToGroupList = new List<string>();
            List<string> GroupNames = new List<string>();
            List<string> ExcludedItemList = new List<string>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                System.Xml.XmlNode assignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Assignment);
                System.Xml.XmlNode workGroupsNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Workgroups);

                foreach (RoutingGenUtil.Dto.WorkGroup item in DeserializeXML().WorkGroups)
                {
                    GroupNames.Add(item.GroupName);
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(item.GroupName, Role))
                    {
                        // If several groups share the Role name their AssignToGroups are combined,
                        // so a name allowed by any one of them counts as allowed.
                        for (int i = 0; i < item.AssignToGroups.Count; i++)
                            AssignToGroupList.Add(item.AssignToGroups[i]);
                    }
                }
                // Result order and repeats follow the WorkGroups list, not the allowed list.
                foreach (string item in GroupNames)
                {
                    // This check ignores case, like the Role match, so "Admin" is kept
                    // when "ADMIN" is allowed.
                    if (!AssignToGroupList.Contains(item, StringComparer.OrdinalIgnoreCase))
                        ExcludedItemList.Add(item);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return ExcludedItemList;
        }

        /// <summary>
        /// Returns the work group names that appear in no notification's
        /// NotifyAllUserInGroupsOnApprove list. Recipients of all notifications are pooled first,
        /// so a group notified by any one notification is left out. Example: groups A, B, C with
        /// one notification listing A and another listing C give B.
        /// </summary>
        public List<string> RolesNotNotified()
        {
            string relativePath = "";
            List<string> NotifyGroupList = new List<string>();
            List<string> GroupNames = new List<string>();
            List<string> ExcludedItemList = new List<string>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                System.Xml.XmlNode assignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Assignment);

                System.Xml.XmlNode workGroupsNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Workgroups);
                // One deserialized matrix feeds both loops, so group names and recipients come
                // from the same read of the file.
                RoutingGenUtil.Dto.WorkFlowEditMatrix xml = DeserializeXML();
                foreach (RoutingGenUtil.Dto.WorkGroup item in xml.WorkGroups)
                {
                    GroupNames.Add(item.GroupName);
                }

                foreach (RoutingGenUtil.Dto.Notification item in xml.Notifications)
                {
                    for (int i = 0; i < item.NotifyAllUserInGroupsOnApprove.Count; i++)
                        NotifyGroupList.Add(item.NotifyAllUserInGroupsOnApprove[i]);
                }
                foreach (string item in GroupNames)
                {
                    // Unlike UnassignedRoles, this test is case-sensitive: a recipient written
                    // "admin" does not count for a group named "Admin", which is then reported as
                    // not notified.
                    if (!NotifyGroupList.Contains(item))
                        ExcludedItemList.Add(item);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return ExcludedItemList;
        }

        /// <summary>
        /// Returns the work group names that no default assignment for queue type Qtype lists.
        /// AssignedQtypes uses the same list and the same test, so for one Qtype every group name
        /// lands in exactly one of the two results.
        /// </summary>
        public List<string> UnassignedQtypes(string Qtype)
        {
            string relativePath = "";
            List<string> AssignToGroupList = new List<string>();
            List<string> GroupNames = new List<string>();
            List<string> ExcludedItemList = new List<string>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                System.Xml.XmlNode assignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Assignment);
                System.Xml.XmlNode workGroupsNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Workgroups);

                RoutingGenUtil.Dto.WorkFlowEditMatrix xml = DeserializeXML();
                foreach (RoutingGenUtil.Dto.WorkGroup item in xml.WorkGroups)
                {
                    GroupNames.Add(item.GroupName);
                }

                // The queue type match ignores case and combines the WorkGroups of all matching
                // assignments; a Qtype that matches none leaves the list empty, so every group
                // name is returned.
                foreach (RoutingGenUtil.Dto.Assignment item in xml.DefaultAssignments)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(item.QueueType, Qtype))
                    {
                        for (int i = 0; i < item.WorkGroups.Count; i++)
                            AssignToGroupList.Add(item.WorkGroups[i]);
                    }
                }
                foreach (string item in GroupNames)
                {
                    // The group name test is exact, so a WorkGroups entry that differs from a
                    // group name only in case does not count as assigned.
                    if (!AssignToGroupList.Contains(item))
                        ExcludedItemList.Add(item);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return ExcludedItemList;
        }


        /// <summary>
        /// Returns the work group names listed by some default assignment for Qtype, matching the
        /// queue type without regard to case but the group names exactly. Example: groups A, B, C
        /// and an assignment for "q1" listing C and A give, for Qtype "Q1", the list A, C.
        /// </summary>
        public List<string> AssignedQtypes(string Qtype)
        {
            string relativePath = "";
            List<string> AssignToGroupList = new List<string>();
            List<string> GroupNames = new List<string>();
            List<string> assignedItemList = new List<string>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                System.Xml.XmlNode assignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Assignment);
                System.Xml.XmlNode workGroupsNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Workgroups);


                RoutingGenUtil.Dto.WorkFlowEditMatrix xml = DeserializeXML();
                foreach (RoutingGenUtil.Dto.Assignment item in xml.DefaultAssignments)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(item.QueueType, Qtype))
                    {
                        for (int i = 0; i < item.WorkGroups.Count; i++)
                            AssignToGroupList.Add(item.WorkGroups[i]);
                    }
                }
                foreach (RoutingGenUtil.Dto.WorkGroup item in xml.WorkGroups)
                {
                    GroupNames.Add(item.GroupName);
                }
                // Results follow the order of WorkGroups, not of the assignment, and names listed
                // in an assignment but absent from WorkGroups are dropped.
                foreach (string item in GroupNames)
                {
                    if (AssignToGroupList.Contains(item))
                        assignedItemList.Add(item);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return assignedItemList;
        }

        /// <summary>
        /// Returns the queue type of each default assignment whose WorkGroups contains Role,
        /// ignoring case, in assignment order. A queue type is added once per matching entry, so a
        /// role listed twice in one assignment, or in two assignments with the same queue type,
        /// yields that queue type twice.
        /// </summary>
        public List<string> permitApprovalQTypes(string Role)
        {
            string relativePath = "";
            List<string> qtypeList = new List<string>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                System.Xml.XmlNode assignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Assignment);
                System.Xml.XmlNode workGroupsNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Workgroups);
                foreach (RoutingGenUtil.Dto.Assignment item in DeserializeXML().DefaultAssignments)
                {
                    foreach (string item1 in item.WorkGroups)
                    {
                        if (GenUtil.Util.StringUtil.equalsIgnoreCase(item1, Role))
                            qtypeList.Add(item.QueueType);
                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return qtypeList;
        }

        /// <summary>
        /// Returns the queue type of every default assignment in file order, repeats included, with
        /// no filtering by role.
        /// </summary>
        public List<string> permitApprovalQTypes()
        {
            string relativePath = "";
            List<string> qtypeList = new List<string>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                System.Xml.XmlNode assignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Assignment);
                System.Xml.XmlNode workGroupsNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Workgroups);
                foreach (RoutingGenUtil.Dto.Assignment item in DeserializeXML().DefaultAssignments)
                {
                    qtypeList.Add(item.QueueType);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return qtypeList;
        }


        /// <summary>
        /// Returns the DefaultGroup of each default assignment whose queue type equals qtype
        /// ignoring case. Unlike permitApprovalWorkFlow, a missing DefaultGroup is added as null
        /// rather than skipped, so callers may get null entries.
        /// </summary>
        public List<string> defaultWorkGroup(string qtype)
        {
            string relativePath = "";
            List<string> defaultGroupList = new List<string>();
            List<string> GroupNames = new List<string>();
            List<string> ExcludedItemList = new List<string>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                System.Xml.XmlNode assignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Assignment);
                System.Xml.XmlNode workGroupsNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Workgroups);
                foreach (RoutingGenUtil.Dto.Assignment item in DeserializeXML().DefaultAssignments)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(item.QueueType, qtype))
                        defaultGroupList.Add(item.DefaultGroup);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return defaultGroupList;
        }

        /// <summary>
        /// Returns the GroupName of every work group in file order, repeats included; this is the
        /// same candidate list the unassigned and assigned queries filter.
        /// </summary>
        public List<string> WFGroupNames()
        {
            string relativePath = "";
            List<string> WFGroupName = new List<string>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                System.Xml.XmlNode assignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Assignment);
                System.Xml.XmlNode workGroupsNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Workgroups);
                foreach (RoutingGenUtil.Dto.WorkGroup item in DeserializeXML().WorkGroups)
                {
                    WFGroupName.Add(item.GroupName);
                }

            }
            catch (Exception e)
            {
                throw e;
            }
            return WFGroupName;
        }


        /// <summary>
        /// Returns every Notification entry in file order, the same result as NotifyRoles.
        /// </summary>
        public List<RoutingGenUtil.Dto.Notification> permitApprovalNotify()
        {
            string relativePath = "";
            List<RoutingGenUtil.Dto.Notification> NotifyList = new List<RoutingGenUtil.Dto.Notification>();
            try
            {
                System.Xml.XmlDocument xdoc = new System.Xml.XmlDocument();
                relativePath = Settings.WorkFlowEditMatrixEditXmlPath;
                xdoc.Load(System.Web.HttpContext.Current.Server.MapPath(relativePath));
                System.Xml.XmlNode rootNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                System.Xml.XmlNode defaultAssignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                System.Xml.XmlNode assignmentNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Assignment);
                System.Xml.XmlNode workGroupsNode = xdoc.SelectSingleNode("//" + GenUtil.Util.OO.ODOWConstants.permitApprovalNodeNames.Workgroups);

                foreach (RoutingGenUtil.Dto.Notification item in DeserializeXML().Notifications)
                {
                    NotifyList.Add(item);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return NotifyList;
        }


        /// <summary>
        /// Reads the matrix file at the fixed path ~/XML/WorkFlowEditMatrix.xml, not the path in
        /// Settings, and builds a new WorkFlowEditMatrix on each call. Errors from Load and
        /// Deserialize, such as a missing file or a root element that does not fit the type, reach
        /// the caller as thrown.
        /// </summary>
        public RoutingGenUtil.Dto.WorkFlowEditMatrix DeserializeXML()
        {
            string filePath = System.Web.HttpContext.Current.Server.MapPath("~/XML/WorkFlowEditMatrix.xml");
            // This instance only supplies the serializer's type; the returned object is the one
            // Deserialize builds.
            RoutingGenUtil.Dto.WorkFlowEditMatrix lCodes = new RoutingGenUtil.Dto.WorkFlowEditMatrix();

            System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
            xDoc.Load(filePath);

            // An XmlNodeReader over the root element lets the serializer read the already parsed
            // document instead of opening the file again.
            System.Xml.XmlNodeReader reader = new System.Xml.XmlNodeReader(xDoc.DocumentElement);
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(lCodes.GetType());

            return (RoutingGenUtil.Dto.WorkFlowEditMatrix)serializer.Deserialize(reader); ;
        }
    }
}
