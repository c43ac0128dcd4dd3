/*
 * Finds a permit's queue type and returns it along with the work groups configured for that queue.
 * permitApprovalEditOperation picks the queue type from the permit code or the route status. It
 * then calls DeserializeXML, which reads WorkFlowEditMatrix.xml into a WorkFlowEditMatrix, and
 * compares the queue type to each default assignment without regard to case. For every match, the
 * result gets the queue type followed by that assignment's work groups.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using PermitGenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Util;

namespace RoutingServiceLayer.RoutingUtil
{
    public class ODWorkFlowEditMatrix
    {
        /*****************************
         * Function:permitApprovalEditOperation
         * has three input params (permitcode, routestatus & queueType)
         * depending on permitcode and routestatus,
         * based on xml file,it assigns queueType
         * ****************************/
        public List<string> permitApprovalEditOperation(string permitcode, string RouteStatus, ref string queueType)
        {
            string bPath = "";
            List<string> _permitApprovalEditOperation = new List<string>();
            try
            {
                XmlDocument loadPermitApprovalXML = new XmlDocument();
                bPath = ODOWSettings.PermitApprovalEditXmlPath;
                // Needs a live HTTP request, because the path is mapped through
                // HttpContext.Current.
                loadPermitApprovalXML.Load(HttpContext.Current.Server.MapPath(bPath));
                loadPermitApprovalXML.SelectSingleNode("//" + ODOWConstants.permitApprovalNodeNames.PermitApprovalWorkFlow);
                loadPermitApprovalXML.SelectSingleNode("//" + ODOWConstants.permitApprovalNodeNames.Defaultassignment);
                loadPermitApprovalXML.SelectSingleNode("//" + ODOWConstants.permitApprovalNodeNames.Assignment);
                loadPermitApprovalXML.SelectSingleNode("//" + ODOWConstants.permitApprovalNodeNames.Workgroups);

                // OSSL and OSLS use the permit code itself as the queue type.
                if (permitcode == "OSSL" || permitcode == "OSLS")
                {
                    queueType = permitcode;
                }

                // Other codes take the route status. If the status is empty, queueType keeps
                // whatever value the caller passed in by ref.
                if (permitcode != "OSSL" && permitcode != "OSLS" && RouteStatus != "")
                {
                    queueType = RouteStatus;
                }

                // Each call reads and deserializes the matrix file again. With no matching
                // assignment the returned list is empty.
                foreach (Assignment assignment in DeserializeXML().DefaultAssignments)
                {
                    if (StringUtil.equalsIgnoreCase(assignment.QueueType, queueType))
                    {
                        _permitApprovalEditOperation.Add(queueType);
                        foreach (string workgroup in assignment.WorkGroups)
                        {
                            _permitApprovalEditOperation.Add(workgroup);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return _permitApprovalEditOperation;
        }

        public WorkFlowEditMatrix DeserializeXML()
        {
            // The folder setting is joined by plain concatenation, so it must end with a path
            // separator.
            string xmlPath = ODOWSettings.XMLFilesFolderForOO + "WorkFlowEditMatrix.xml";
            WorkFlowEditMatrix workFlow = new WorkFlowEditMatrix();
            XmlDocument doc = new XmlDocument();
            doc.Load(xmlPath);
            XmlNodeReader xr = new XmlNodeReader(doc.DocumentElement);
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(workFlow.GetType());
            return (WorkFlowEditMatrix)serializer.Deserialize(xr);
        }
    }
}
