/*
 * Creates a tab-indented XmlWriter over a new file and first creates the target folder if it is
 * missing.
 */
using System.IO;
using System.Xml;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class XmlUtility
    {
        /// <summary>
        /// folderName and fileName are joined by plain concatenation, so folderName needs a
        /// trailing separator. Because CloseOutput is set, disposing the returned writer also
        /// closes the underlying file.
        /// </summary>
        public static XmlWriter getXmlWriter(string folderName, string fileName)
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            // Auto lets the writer infer document or fragment rules from the first nodes it
            // writes.
            settings.ConformanceLevel = ConformanceLevel.Auto;
            settings.CheckCharacters = true;
            settings.CloseOutput = true;
            settings.Indent = true;
            settings.IndentChars = "\t";
            settings.NewLineChars = "\r\n";
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }
            // A file already at this path is overwritten.
            XmlWriter w = XmlWriter.Create(folderName + fileName, settings);

            return w;
        }
    }

}
