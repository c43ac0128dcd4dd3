using System;

namespace WebApp
{

    /// <summary>
    /// Default page of the web application.
    /// </summary>
    public partial class _Default : GenUtil.Util.McsPage
    {               
        /// <summary>
        /// Handles the Load event of the Page control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds the roles.
        /// </summary>
        private void addRoles()
        {
        }

        /// <summary>
        /// Not used at the moment - LF602
        /// Serializes to XML.
        /// </summary>
        public void SerializetoXML()
        {
        }

        /// <summary>
        /// Deserializes the work flow edit matrix from XML.
        /// </summary>
        public void DeserializeXML()
        {
            // The matrix is read from a fixed local path, so this method only works where that
            // file exists on the server.
            string xmlPath = @"C://WorkFlowEditMatrixNew.xml";
            PermitGenUtil.Util.WorkFlowEditMatrix workFlowMatrix = new PermitGenUtil.Util.WorkFlowEditMatrix();
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(xmlPath);
            System.Xml.XmlNodeReader nodeReader = new System.Xml.XmlNodeReader(doc.DocumentElement);
            System.Xml.Serialization.XmlSerializer serializer =
                            new System.Xml.Serialization.XmlSerializer(workFlowMatrix.GetType());
            // The deserialized matrix is held only in a local variable, so calling this method has
            // no lasting effect beyond loading and parsing the file.
            PermitGenUtil.Util.WorkFlowEditMatrix workflow = (PermitGenUtil.Util.WorkFlowEditMatrix)serializer.Deserialize(nodeReader);
        }
    }
}
