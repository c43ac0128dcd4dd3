/*
 * Loads a WorkFlowEditMatrix from an XML file into a private field and exposes it read-only, next
 * to a settable Section string. DeserializeXML loads the file into an XmlDocument, hands the root
 * element to XmlSerializer through an XmlNodeReader, and stores the result. EditMatrix returns
 * null until DeserializeXML has completed.
 */
using System.Xml.Serialization;
using System.Xml;

namespace RoutingGenUtil.Dto
{
   public class WorkFlow
    {
        private string section;
        private WorkFlowEditMatrix editMatrix;
        public void SerializetoXML()
        {
        }
        public void DeserializeXML()
        {
            string _userRoutingFilePath = @"C://WorkFlowEditMatrix.xml";
            WorkFlowEditMatrix loadedMatrix = new WorkFlowEditMatrix();
            XmlDocument doc = new XmlDocument();
            // A missing or malformed file makes Load throw here, so editMatrix keeps its previous
            // value.
            doc.Load(_userRoutingFilePath);

            XmlNodeReader reader = new XmlNodeReader(doc.DocumentElement);
            XmlSerializer ser = new XmlSerializer(loadedMatrix.GetType());
            // The result is kept in a field so the loaded matrix is available after this method
            // returns.
            loadedMatrix = (WorkFlowEditMatrix)ser.Deserialize(reader);
            editMatrix = loadedMatrix;
        }
        public string Section
        {
            get { return section; }
            set { section = value; }
        }
        public WorkFlowEditMatrix EditMatrix
        {
            get { return editMatrix; }
        }
    }
}
