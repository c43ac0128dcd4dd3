using System.Xml.Serialization;
using System.Xml;

namespace RoutingGenUtil.Dto
{
   public class WorkFlow
    {
        private string section;
        public void SerializetoXML()
        {
        }
        public void DeserializeXML()
        {
            string _userRoutingFilePath = @"C://WorkFlowEditMatrix.xml";
            WorkFlowEditMatrix obj = new WorkFlowEditMatrix();
            XmlDocument doc = new XmlDocument();
            doc.Load(_userRoutingFilePath);

            // Reading from the document element lets XmlSerializer match the root element against
            // WorkFlowEditMatrix.
            XmlNodeReader reader = new XmlNodeReader(doc.DocumentElement);
            XmlSerializer ser = new XmlSerializer(obj.GetType());
            // The result lives only in a local, so the loaded matrix is not kept after this method
            // returns.
            obj = (WorkFlowEditMatrix)ser.Deserialize(reader);
        }
        public string Section
        {
            get { return section; }
            set { section = value; }
        }
    }
}
