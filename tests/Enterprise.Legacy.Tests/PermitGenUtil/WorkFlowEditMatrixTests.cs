/*
 * Checks the PermitWorkFlowEditMatrix queries on a small matrix. Each queue type has a default
 * group and the workgroups assigned to it. Each workgroup lists the groups it may assign to. Load
 * deserializes the XML, builds the matrix object without its constructor, and sets its private
 * editMatrix field by reflection. The tests then query it by queue type and by group, with mixed
 * case.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using PermitGenUtil;
using PermitGenUtil.Util;
using Xunit;

namespace Enterprise.Legacy.Tests.PermitGenUtil
{
    public class WorkFlowEditMatrixTests
    {
        /// <summary>
        /// SUPERLOAD defaults to Engineering and lists Engineering and Issuers; Routine defaults to
        /// Issuers. Engineering may assign to Issuers, and Audit appears in no assignment.
        /// </summary>
        private const string MatrixXml =
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
            "<WorkFlowEditMatrix>" +
            "  <DefaultAssignments>" +
            "    <Assignment><QueueType>SUPERLOAD</QueueType><DefaultGroup>Engineering</DefaultGroup>" +
            "      <WorkGroups><string>Engineering</string><string>Issuers</string></WorkGroups></Assignment>" +
            "    <Assignment><QueueType>Routine</QueueType><DefaultGroup>Issuers</DefaultGroup>" +
            "      <WorkGroups><string>Issuers</string></WorkGroups></Assignment>" +
            "  </DefaultAssignments>" +
            "  <WorkGroups>" +
            "    <WorkGroup><GroupName>Engineering</GroupName><AssignToGroups><string>Issuers</string></AssignToGroups></WorkGroup>" +
            "    <WorkGroup><GroupName>Issuers</GroupName></WorkGroup>" +
            "    <WorkGroup><GroupName>Audit</GroupName></WorkGroup>" +
            "  </WorkGroups>" +
            "</WorkFlowEditMatrix>";

        // The matrix file is read as PermitWorkFlowEditMatrix.DeserializeXML reads it; only the
        // folder lookup (a site setting) is left out.
        private static PermitWorkFlowEditMatrix Load(string xml)
        {
            var matrix = (WorkFlowEditMatrix)new XmlSerializer(typeof(WorkFlowEditMatrix)).Deserialize(new StringReader(xml));
            // No constructor runs, so editMatrix stays unset until the next line fills it.
            var permitMatrix = (PermitWorkFlowEditMatrix)FormatterServices.GetUninitializedObject(typeof(PermitWorkFlowEditMatrix));
            // GetField returns null if the field is renamed, and this line then throws
            // NullReferenceException.
            typeof(PermitWorkFlowEditMatrix).GetField("editMatrix", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(permitMatrix, matrix);
            return permitMatrix;
        }

        [Fact]
        public void AQueueTypeGivesItsApprovalGroupAndItsAssignedWorkgroups()
        {
            PermitWorkFlowEditMatrix matrix = Load(MatrixXml);

            // The queue type matches ignoring case, and the approval workflow is the default group
            // alone in a list.
            Assert.Equal(new List<string> { "Engineering" }, matrix.permitApprovalWorkFlow("superload"));
            Assert.Equal(new List<string> { "Engineering", "Issuers" }, matrix.AssignedQtypes("SUPERLOAD"));
            // The unassigned groups are the defined workgroups missing from SUPERLOAD's list,
            // leaving Audit.
            Assert.Equal(new List<string> { "Audit" }, matrix.UnassignedQtypes("SUPERLOAD"));
            // Surrounding spaces are trimmed and case ignored; an unknown queue type returns null.
            Assert.Equal("Issuers", matrix.getDefaultAssignmentForQueue(" routine ").DefaultGroup);
            Assert.Null(matrix.getDefaultAssignmentForQueue("NONE"));
        }

        [Fact]
        public void AWorkgroupCanAssignToEveryGroupItDoesNotAlreadyList()
        {
            PermitWorkFlowEditMatrix matrix = Load(MatrixXml);

            // Engineering lists only Issuers, so the groups it does not list, in file order, are
            // Engineering itself and Audit.
            Assert.Equal(new List<string> { "Engineering", "Audit" }, matrix.UnassignedRoles("engineering"));
            // Issuers has no AssignToGroups element, yet the lookup, matched ignoring case, still
            // yields one approval role.
            Assert.Single(matrix.permitApprovalRoles("ISSUERS"));
        }
    }
}
