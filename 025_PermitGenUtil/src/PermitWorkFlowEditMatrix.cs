/*
 * Loads a workflow edit matrix from an XML file when an instance is built and answers questions
 * about it from memory. The matrix holds assignments, each with a queue type, a default group and
 * workgroup names, and workgroups, each with a group name and the groups it assigns to. Most query
 * methods walk one or both lists in file order, compare names with
 * GenUtil.Util.StringUtil.equalsIgnoreCase and return a new list. An existing instance does not
 * see later changes to the file.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Web;
using Gen = GenUtil.Util.OO;
using GenUtil.Util.OO;
using PermitGenUtil.Util;

namespace PermitGenUtil
{
    public class PermitWorkFlowEditMatrix
    {
        /// <summary>
        /// Set once by the constructor and read by every query method, so all answers come from
        /// that one snapshot.
        /// </summary>
        WorkFlowEditMatrix editMatrix;


        /// <summary>
        /// Each construction reads the file again; an exception from DeserializeXML leaves the
        /// constructor and no instance is produced.
        /// </summary>
        public PermitWorkFlowEditMatrix()
        {
            editMatrix = DeserializeXML();
        }

        /// <summary>
        /// gets the name of the workgroup that is in "Approval" for this queue type
        /// </summary>
        /// <param name="queueType"></param>
        /// <returns></returns>
        public List<string> permitApprovalWorkFlow(string queueType)
        {
            // Adds the DefaultGroup of each matching assignment in file order; repeated matches
            // give repeated entries and no match gives an empty list.
            List<string> result = new List<string>();
            try
            {
                foreach (Assignment a in editMatrix.DefaultAssignments)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(a.QueueType, queueType))
                    {
                        // This null check is the only difference from defaultWorkGroup, which adds
                        // a null DefaultGroup too.
                        if (a.DefaultGroup != null)
                        {
                            result.Add(a.DefaultGroup);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// finds the workgroups whose name matches the role
        /// </summary>
        /// <param name="Role"></param>
        /// <returns></returns>
        public List<WorkGroup> permitApprovalRoles(string Role)
        {
            // Returns whole WorkGroup objects; more than one comes back only if the file repeats a
            // matching group name.
            List<WorkGroup> result = new List<WorkGroup>();
            try
            {
                foreach (WorkGroup a in editMatrix.WorkGroups)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(a.GroupName, Role))
                    {
                        result.Add(a);
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// returns the assignment object for queuetype
        /// </summary>
        /// <param name="Queuetype"></param>
        /// <returns></returns>
        public Assignment getDefaultAssignmentForQueue(string Queuetype)
        {
            // No break is taken, so when several assignments match, the last one in file order
            // wins; null is returned when none match.
            Assignment defualtAssignment = null;
            try
            {
                foreach (Assignment a in editMatrix.DefaultAssignments)
                {
                    // Both sides are trimmed and upper-cased, so a QueueType of " od " matches
                    // "OD"; a null on either side throws NullReferenceException.
                    if ((a.QueueType.Trim()).ToUpper() == Queuetype.Trim().ToUpper())
                    {
                        defualtAssignment = a;
                    }
                }

            }
            catch (Exception e)
            {
                throw e;

            }
            return defualtAssignment;
        }

        /// <summary>
        /// returns the Roles that are not assigned.
        /// </summary>
        /// <param name="Role"></param>
        /// <returns></returns>
        public List<string> UnassignedRoles(string Role)
        {
            // Gathers all group names and the AssignToGroups of every group matching Role, then
            // returns the names not in that list. With A (assigns to B), B and C and Role "A", the
            // result is A and C.
            List<string> Alreadyassigned = new List<string>();
            List<string> AllWorkGroups = new List<string>();
            List<string> NotassignedWorkGroups = new List<string>();
            try
            {
                foreach (WorkGroup a in editMatrix.WorkGroups)
                {
                    AllWorkGroups.Add(a.GroupName);
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(a.GroupName, Role))
                    {
                        // A matching group with a null AssignToGroups throws here.
                        for (int i = 0; i < a.AssignToGroups.Count; i++)
                        {
                            Alreadyassigned.Add(a.AssignToGroups[i]);

                        }
                    }
                }
                foreach (string s in AllWorkGroups)
                {
                    // The assigned names are matched ignoring case, like the Role match above.
                    if (!Alreadyassigned.Exists(a => GenUtil.Util.StringUtil.equalsIgnoreCase(a, s)))
                    {
                        NotassignedWorkGroups.Add(s);
                    }
                }

            }
            catch (Exception e)
            {
                throw e;

            }
            return NotassignedWorkGroups;
        }

        /// <summary>
        /// returns the queue types that are not assigned Defult.
        /// </summary>
        /// <param name="Qtype"></param>
        /// <returns></returns>
        public List<string> UnassignedQtypes(string Qtype)
        {
            // Returns workgroup names: each GroupName not listed in the WorkGroups of any
            // assignment whose QueueType matches Qtype.
            List<string> Alreadyassigned = new List<string>();
            List<string> AllWorkGroups = new List<string>();
            List<string> NotassignedWorkGroups = new List<string>();
            try
            {

                foreach (WorkGroup a in editMatrix.WorkGroups)
                {
                    AllWorkGroups.Add(a.GroupName);
                }

                foreach(Assignment a in editMatrix.DefaultAssignments){
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(a.QueueType, Qtype))
                    {
                    for (int i = 0; i < a.WorkGroups.Count; i++)
                        {
                            Alreadyassigned.Add(a.WorkGroups[i]);
                        }
                    }
                }

                foreach (string s in AllWorkGroups)
                {
                    // Contains uses default string equality, which is case-sensitive; with an OD
                    // assignment listing Permits and groups Permits, PERMITS and Review, passing
                    // "OD" returns PERMITS and Review.
                    if (!Alreadyassigned.Contains(s))
                    {
                        NotassignedWorkGroups.Add(s);
                    }
                }

            }
            catch (Exception e)
            {
                throw e;

            }
            return NotassignedWorkGroups;
        }

        public List<string> AssignedQtypes(string Qtype)
        {
            // For the same Qtype, each workgroup name lands in exactly one of this result and
            // UnassignedQtypes, ordered as in WorkGroups.
            List<string> Alreadyassigned = new List<string>();
            List<string> AllWorkGroups = new List<string>();
            List<string> AssignedWorkgroups = new List<string>();
            try
            {
                foreach (Assignment a in editMatrix.DefaultAssignments)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(a.QueueType, Qtype))
                    {
                        for (int i = 0; i < a.WorkGroups.Count; i++)
                        {
                            Alreadyassigned.Add(a.WorkGroups[i]);
                        }
                    }
                }
                foreach (WorkGroup a in editMatrix.WorkGroups)
                {
                    AllWorkGroups.Add(a.GroupName);
                }
                // Names listed in an assignment but absent from WorkGroups are dropped, since only
                // AllWorkGroups entries are tested.
                foreach (string s in AllWorkGroups)
                {
                    if (Alreadyassigned.Contains(s))
                    {
                        AssignedWorkgroups.Add(s);
                    }
                }

            }
            catch (Exception e)
            {
                throw e;

            }
            return AssignedWorkgroups;
        }


        /// <summary>
        /// gets all queue types approvalable by workgroup
        /// </summary>
        /// <param name="Role"></param>
        /// <returns></returns>
        public List<string> permitApprovalQTypes(string Role)
        {
            // A group listed twice in one assignment adds that QueueType twice.
            List<string> result = new List<string>();
            try
            {
                foreach (Assignment a in editMatrix.DefaultAssignments)
                {
                    foreach (string s in a.WorkGroups)
                    {
                        if (GenUtil.Util.StringUtil.equalsIgnoreCase(s, Role))
                        {
                            result.Add(a.QueueType);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// gets all queuetypes with assignments for workGroups
        /// </summary>
        /// <returns></returns>
        public List<Assignment> DefaultAssignments()
        {
            // Returns editMatrix.DefaultAssignments without filtering and without building a new
            // list here.
            return editMatrix.DefaultAssignments;

        }

        /// <summary>
        /// Returns list of workgroups for queuetype
        /// </summary>
        /// <returns></returns>
        public List<string> defaultWorkGroup(string qtype)
        {
            // A matching assignment with no DefaultGroup adds a null entry.
            List<string> result = new List<string>();

            try
            {
                foreach (Assignment a in editMatrix.DefaultAssignments)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(a.QueueType, qtype))
                    {
                        result.Add(a.DefaultGroup);
                    }               
                }

            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Returns list of defgroups for all queuetypes
        /// </summary>
        /// <returns></returns>
        public List<string> AlldefaultWorkGroup()
        {
            List<string> result = new List<string>();

            try
            {
                foreach (Assignment a in editMatrix.DefaultAssignments)
                {
                    // A null QueueType is not equal to the empty string, so its DefaultGroup is
                    // still added.
                    if (a.QueueType != "")
                    {
                        result.Add(a.DefaultGroup);
                    }
                }

            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        /// <summary>
        /// Returns list of workroups for type
        /// </summary>
        public List<string> WFGroupNames()
        {
            List<string> result = new List<string>();
            try
            {
                foreach (WorkGroup a in editMatrix.WorkGroups)
                {
                    result.Add(a.GroupName);

                }

            }
            catch (Exception e)
            {
                throw e;
            }

            return result;
        }

        //Work Flow Edit Matrix
        public WorkFlowEditMatrix DeserializeXML()
        {
            // Plain concatenation means the folder setting must end with a path separator.
            string xmlFileLocation = Gen.ODOWSettings.XMLFilesFolderForOO + "WorkFlowEditMatrix.xml";

            //create new instance of the WorkFlowEditMatrix class
            WorkFlowEditMatrix workFlowEditMatrix = new WorkFlowEditMatrix();

            //Load XML Document
            XmlDocument doc = new XmlDocument();
            // Throws if the file is missing or not well-formed XML.
            doc.Load(xmlFileLocation);

            //Initializes XMLReader with the XML Document
            XmlNodeReader nodeReader = new XmlNodeReader(doc.DocumentElement);
            //Deserialize WorkFlowEditMatrix with data from Xml Document
            XmlSerializer serializer = new XmlSerializer(workFlowEditMatrix.GetType());
            // The instance above only supplies the type; Deserialize throws
            // InvalidOperationException if the root element does not fit it, and calling this
            // again leaves editMatrix unchanged.
            return (WorkFlowEditMatrix)serializer.Deserialize(nodeReader);
        }
    }
}
