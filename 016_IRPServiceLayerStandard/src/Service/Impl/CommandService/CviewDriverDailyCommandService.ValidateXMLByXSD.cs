/*
 * Checks generated XML files against an XSD, keeps an untouched copy of a failing file in a
 * bad-file folder, and rewrites the file without the records that failed. The two validators work
 * the same way. During validation a callback records, for each failing record, a key with the
 * validator's message in a dictionary and the record's full text in a list, in the same order.
 * Afterwards the file is reloaded as an XmlDocument, nodes whose text matches those values are
 * removed, and the result is saved over the original. closeXmlFile ends a writer's file, appends
 * names to a per-transaction listing file, then hands the file to editXMLfile and, if configured,
 * to createZipFiles.
 */
namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;
    using IRPServiceLayer.Standard.Service.ICommand;
    using Microsoft.AspNetCore.Hosting;
    using Newtonsoft.Json.Linq;
    using Unity;
    using Utility.Standard;
    using Utility.Standard.Interface;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;

    public partial class CviewDriverDailyCommandService : ICviewDriverDailyCommandService
    {
        /// <summary>
        /// Shared by all instances; both validators log their entry and any exception through it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CviewDriverDailyCommandService));

        /// <summary>
        /// Returns true when nothing was collected or an exception was caught, and false after the
        /// file has been rewritten. Because path and Filename are joined directly, path must
        /// already end with a separator.
        /// </summary>
        private bool ValidateXMLByXSDForIDR(string path, string Filename, string Schema, string transaction, StringBuilder logFileString, string BatchCode, bool isForIDR, StringBuilder badlogfileString)
        {
            logger.debug("Entering CviewDriverDailyCommandService.ValidateXMLByXSDForIDR()");
            var completefilepath = path + Filename;
            XDocument badXmlDoc = new XDocument();
            var schemaSet = new XmlSchemaSet();
            string nameSpaceType = string.Empty;
            // For example T0021 becomes IDR2 with the IDR2V1 namespace. Any other code leaves the
            // namespace empty and the transaction unchanged. The short name is what the root
            // element is later compared with.
            switch (transaction)
            {
                case "T0020":
                    nameSpaceType = "http://www.irpdata.org/namespaces/IDR1V1";
                    transaction = "IDR1";
                    break;
                case "T0021":
                    nameSpaceType = "http://www.irpdata.org/namespaces/IDR2V1";
                    transaction = "IDR2";
                    break;
                case "T0022":
                    nameSpaceType = "http://www.irpdata.org/namespaces/IDR3V1";
                    transaction = "IDR3";
                    break;
            }
            schemaSet.XmlResolver = new XmlUrlResolver();
            // Adding the schema and loading the document both happen before the try, so a bad
            // schema or an unreadable file throws out of the method instead of returning true.
            schemaSet.Add(nameSpaceType, Schema);
            XDocument document = XDocument.Load(completefilepath);
            Boolean IsValidXML = false;
            // Removal below uses only this list, matched by index; the dictionary supplies the log
            // lines and the number of removal passes.
            List<string> XMLtagValuelist = new List<string>();
            Dictionary<string, string> XMLtagNamelist = new Dictionary<string, string>();
            try
            {
                // The handler acts only on errors, not warnings, and treats the sender as the
                // element where the error was found.
                document.Validate(schemaSet, (s, e) =>
                {
                    if (e.Severity == XmlSeverityType.Error)
                    {
                        XElement CurrentXMLelement = (XElement)s;
                        var badelement = (XElement)s;
                        // Climbs from the failing element to the nearest ancestor-or-self whose
                        // local name is one of the configured record tags, ignoring case. For
                        // example, an error on Fld inside Rec stops at Rec when Rec is listed.
                        while (!Constants.CViewXMLTags.XMLTags.Any(str => StringUtil.equalsIgnoreCase(str, CurrentXMLelement.Name.LocalName.ToString())))
                        {
                            // When the element matches the transaction name, the climb has reached
                            // the root without meeting a record. It stops there, and the check
                            // below then collects nothing for this error.
                            if (StringUtil.contains(transaction, CurrentXMLelement.Name.ToString()) || StringUtil.contains(transaction, CurrentXMLelement.Name.LocalName.ToString()))
                            {
                                IsValidXML = true;
                                logFileString.AppendLine("New Copy of XML is blank.");
                                badlogfileString.AppendLine("New Copy of XML is blank.");
                                break;
                            }
                            // With no parent the climb ends on the topmost element reached. Unlike
                            // the branch above, only the main log receives the message.
                            if (CurrentXMLelement.Parent != null)
                            {
                                CurrentXMLelement = CurrentXMLelement.Parent;
                            }
                            else if (CurrentXMLelement.Parent == null)
                            {
                                IsValidXML = true;
                                logFileString.AppendLine("New Copy of XML is blank.");
                                break;
                            }
                        }
                        // Errors that ended on the transaction root are skipped. Any other
                        // stopping element is collected as a record to remove, including a
                        // parentless one.
                        if (!StringUtil.equalsIgnoreCaseOr(transaction, CurrentXMLelement.Name.ToString(), CurrentXMLelement.Name.LocalName.ToString()))
                        {
                            // Only the first recorded record's text is checked, so repeated errors
                            // in that record add one entry. If a later record's key repeats,
                            // the repeated key is skipped.
                            if (XMLtagNamelist.Count == 0 || CurrentXMLelement.Value.ToString() != XMLtagValuelist[0])
                            {
                                string badXMLelement = string.Empty;
                                // IDR3 keys identify the record by its second child and also name
                                // the failing element. Other IDR keys use the first child. For
                                // example, a record Rec whose first child is <Id>7</Id> gives the
                                // key Rec,Id:7.
                                if (StringUtil.equalsIgnoreCase(transaction, "IDR3"))
                                {
                                    badXMLelement = CurrentXMLelement.Name.LocalName.ToString() + ","
                                        + ((XElement)CurrentXMLelement.FirstNode.NextNode).Name.LocalName + ":" + ((XElement)CurrentXMLelement.FirstNode.NextNode).Value + "," + badelement.Name?.ToString() + ":" + badelement.Value;
                                }
                                else
                                {
                                    badXMLelement = CurrentXMLelement.Name.LocalName.ToString() + ","
                                        + ((XElement)CurrentXMLelement.FirstNode).Name.LocalName + ":" + ((XElement)CurrentXMLelement.FirstNode).Value;
                                }
                                var reason = e.Message;
                                // A repeated key keeps its first reason and adds no text, so the
                                // dictionary and the list keep equal lengths.
                                if (!XMLtagNamelist.ContainsKey(badXMLelement))
                                {
                                    XMLtagNamelist.Add(badXMLelement, reason);
                                    XMLtagValuelist.Add(CurrentXMLelement.Value.ToString());
                                }
                            }
                        }
                    }
                });
                // Any collected record means the file will be rewritten. None means the file
                // passed, or that every error ended on the root.
                if (XMLtagValuelist.Count > 0)
                {
                    string BaseFolder = "IDR";
                    var BadFolderpath = string.Empty;
                    // CBL goes under CviewBaseline and CDL under CviewDaily, each with an IDR
                    // subfolder. Any other batch code leaves the path empty.
                    if (BatchCode == "CBL")
                    {
                        BadFolderpath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewBaseline\\" + BaseFolder + "\\" + UtilSettings.XmlBadFileFolder + "\\";
                    }
                    else if (BatchCode == "CDL")
                    {
                        BadFolderpath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + BaseFolder + "\\" + UtilSettings.XmlBadFileFolder + "\\";
                    }
                    DirectoryInfo rbad = new DirectoryInfo(BadFolderpath);
                    if (!rbad.Exists)
                        rbad.Create();
                    // The copy is made only if that name is not already there, so the first
                    // failing version is kept across later runs.
                    if (!File.Exists(BadFolderpath + "\\" + Filename))
                        File.Copy(completefilepath, BadFolderpath + "\\" + Filename);
                    badlogfileString.AppendLine("[ " + DateTime.Now.ToString() + "] Validating file: " + Filename + " ");
                    logFileString.AppendLine("Original Copy of XML saved at: " + BadFolderpath + ".");
                    badlogfileString.AppendLine("Original Copy of XML saved at: " + BadFolderpath + ".");
                    // The file on disk is still unchanged here. It is reloaded for editing because
                    // the validated XDocument is not written back.
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(completefilepath);
                    logFileString.AppendLine("Removed XML Element" + (XMLtagNamelist.Count > 1 ? "s" : "") + " after Validating with XSD.");
                    badlogfileString.AppendLine("Removed XML Element" + (XMLtagNamelist.Count > 1 ? "s" : "") + " after Validating with XSD.");
                    int x = 1;
                    // Each entry is printed as name(identifier) [reason]. For the key Rec,Id:7
                    // with reason M the line is 1. Rec(Id:7) [M]. The third part of an IDR3 key is
                    // not printed.
                    foreach (var item in XMLtagNamelist)
                    {
                        logFileString.AppendLine(x.ToString() + ". " + item.Key.Split(",".ToCharArray())[0] + "(" + item.Key.Split(",".ToCharArray())[1] + ") [" + item.Value + "].");
                        badlogfileString.AppendLine(x.ToString() + ". " + item.Key.Split(",".ToCharArray())[0] + "(" + item.Key.Split(",".ToCharArray())[1] + ") [" + item.Value + "].");
                        x++;
                    }
                    // x now indexes XMLtagValuelist, so a node is removed only when its full text
                    // equals the next pending value, in the order recorded. The outer loop gives
                    // one pass over the root's direct children per collected record, and x stops
                    // at Count. A record nested deeper than the root's children is logged but not
                    // removed.
                    x = 0;
                    var allNodes = xmlDoc.DocumentElement.ChildNodes;
                    foreach (var XMLelementName in XMLtagNamelist)
                    {
                        foreach (XmlNode node in allNodes)
                        {
                            if (x < XMLtagNamelist.Count)
                            {
                                if (node.InnerText == XMLtagValuelist[x])
                                {
                                    node.ParentNode.RemoveChild(node);
                                    x++;
                                }
                            }
                        }
                    }
                    // Overwrites the original path with the trimmed document; the untouched
                    // version is in the bad folder.
                    xmlDoc.Save(completefilepath);
                    IsValidXML = false;
                }
                else
                {
                    IsValidXML = true;
                }
            }
            catch (Exception ex)
            {
                // An exception from validation, copying, removal or saving is logged to the logger
                // and both builders, and the method then reports true, as for a file that passed.
                IsValidXML = true;
                logger.fatal("Exception at CviewDriverDailyCommandService.ValidateXMLByXSDForIDR() : ", ex);
                logFileString.AppendLine("Exception at CviewDriverDailyCommandService.ValidateXMLByXSDForIDR() : during validating file " + Filename + " Exception is " + ex.Message);
                badlogfileString.AppendLine("Exception at CviewDriverDailyCommandService.ValidateXMLByXSDForIDR() : during validating file " + Filename + " Exception is " + ex.Message);
            }
            return IsValidXML;
        }

        /// <summary>
        /// Follows the same two-phase flow for files with no target namespace. The transaction is
        /// used as given and must equal the root name. Names are compared in full rather than by
        /// local name, and the bad copy goes to an IRP subfolder.
        /// </summary>
        private bool ValidateXMLByXSD(string path, string Filename, string Schema, string transaction, StringBuilder logFileString, string BatchCode, bool isForIDR, StringBuilder badlogfileString)
        {
            logger.debug("Entering CviewDriverDailyCommandService.ValidateXMLByXSD()");
            var completefilepath = path + Filename;
            XDocument badXmlDoc = new XDocument();
            var schemaSet = new XmlSchemaSet();
            schemaSet.XmlResolver = new XmlUrlResolver();
            // An empty namespace means the schema must declare no target namespace, otherwise Add
            // throws before the try.
            schemaSet.Add("", Schema);
            XDocument document = XDocument.Load(completefilepath);
            Boolean IsValidXML = false;
            List<string> XMLtagValuelist = new List<string>();
            Dictionary<string, string> XMLtagNamelist = new Dictionary<string, string>();
            try
            {
                document.Validate(schemaSet, (s, e) =>
                {
                    if (e.Severity == XmlSeverityType.Error)
                    {
                        XElement CurrentXMLelement = (XElement)s;
                        var badelement = (XElement)s;
                        // Compares the full name, which for an element in no namespace is just its
                        // local name.
                        while (!Constants.CViewXMLTags.XMLTags.Any(str => StringUtil.equalsIgnoreCase(str, CurrentXMLelement.Name.ToString())))
                        {
                            // The climb stops at the root when its name equals the transaction,
                            // ignoring case.
                            if (StringUtil.equalsIgnoreCase(transaction, CurrentXMLelement.Name.ToString()))
                            {
                                IsValidXML = true;
                                logFileString.AppendLine("New Copy of XML is blank.");
                                badlogfileString.AppendLine("New Copy of XML is blank.");
                                break;
                            }
                            if (CurrentXMLelement.Parent != null)
                            {
                                CurrentXMLelement = CurrentXMLelement.Parent;
                            }
                            else
                            {
                                IsValidXML = true;
                                logFileString.AppendLine("New Copy of XML is blank.");
                                break;
                            }
                        }
                        if (!StringUtil.equalsIgnoreCase(transaction, CurrentXMLelement.Name.ToString()))
                        {
                            if (XMLtagNamelist.Count == 0 || CurrentXMLelement.Value.ToString() != XMLtagValuelist[0])
                            {
                                // Every key here has three parts: the record name, its first child
                                // as name:value, and the failing element as name:value. For
                                // example: Rec,Id:7,Amt:x.
                                var badXMLelement = CurrentXMLelement.Name.ToString() + "," + ((XElement)CurrentXMLelement.FirstNode).Name?.ToString() + ":" + ((XElement)CurrentXMLelement.FirstNode).Value + "," + badelement.Name?.ToString() + ":" + badelement.Value;
                                var reason = e.Message;
                                XMLtagNamelist.Add(badXMLelement, reason);
                                XMLtagValuelist.Add(CurrentXMLelement.Value.ToString());
                            }
                        }
                    }
                });
                if (XMLtagValuelist.Count > 0)
                {
                    // The same CBL/CDL choice as above, but under an IRP subfolder.
                    string BaseFolder = "IRP";
                    var BadFolderpath = string.Empty;
                    if (BatchCode == "CBL")
                    {
                        BadFolderpath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewBaseline\\" + BaseFolder + "\\" + UtilSettings.XmlBadFileFolder + "\\";
                    }
                    else if (BatchCode == "CDL")
                    {
                        BadFolderpath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + BaseFolder + "\\" + UtilSettings.XmlBadFileFolder + "\\";
                    }
                    DirectoryInfo rbad = new DirectoryInfo(BadFolderpath);
                    if (!rbad.Exists)
                        rbad.Create();
                    if (!File.Exists(BadFolderpath + "\\" + Filename))
                        File.Copy(completefilepath, BadFolderpath + "\\" + Filename);
                    badlogfileString.AppendLine("[ " + DateTime.Now.ToString() + "] Validating file: " + Filename + " ");
                    logFileString.AppendLine("Original Copy of XML saved at: " + BadFolderpath + ".");
                    badlogfileString.AppendLine("Original Copy of XML saved at: " + BadFolderpath + ".");
                    var xmlDoc = new XmlDocument();
                    xmlDoc.Load(completefilepath);
                    logFileString.AppendLine("Removed XML Element" + (XMLtagNamelist.Count > 1 ? "s" : "") + " after Validating with XSD.");
                    badlogfileString.AppendLine("Removed XML Element" + (XMLtagNamelist.Count > 1 ? "s" : "") + " after Validating with XSD.");
                    int x = 1;
                    foreach (var item in XMLtagNamelist)
                    {
                        logFileString.AppendLine(x.ToString() + ". " + item.Key.Split(",".ToCharArray())[0] + "(" + item.Key.Split(",".ToCharArray())[1] + ") [" + item.Value + "].");
                        badlogfileString.AppendLine(x.ToString() + ". " + item.Key.Split(",".ToCharArray())[0] + "(" + item.Key.Split(",".ToCharArray())[1] + ") [" + item.Value + "].");
                        x++;
                    }
                    x = 0;
                    // Each pass selects the root's children named as in the key's first part,
                    // through the XPath transaction/record. For example, transaction X with key
                    // Rec,... selects X/Rec. Values are still matched in recorded order through x.
                    foreach (var XMLelementName in XMLtagNamelist)
                    {
                        foreach (XmlNode node in xmlDoc.SelectNodes(transaction + "/" + XMLelementName.Key.Split(",".ToCharArray())[0]))
                        {
                            if (x < XMLtagNamelist.Count)
                            {
                                if (node.InnerText == XMLtagValuelist[x])
                                {
                                    node.ParentNode.RemoveChild(node);
                                    x++;
                                }
                            }
                        }
                    }
                    xmlDoc.Save(completefilepath);
                    IsValidXML = false;
                }
                else
                {
                    IsValidXML = true;
                }
            }
            catch (Exception ex)
            {
                IsValidXML = true;
                logger.fatal("Exception at CviewDriverDailyCommandService.ValidateXMLByXSD() : ", ex);
                logFileString.AppendLine("Exception at CviewDriverDailyCommandService.ValidateXMLByXSD() : during validating file " + Filename + " Exception is " + ex.Message);
                badlogfileString.AppendLine("Exception at CviewDriverDailyServiceImpl.ValidateXMLByXSD() : during validating file " + Filename + " Exception is " + ex.Message);
            }
            return IsValidXML;
        }

        /// <summary>
        /// Parses the whole file, so a malformed file throws XmlException; the loaded tree is
        /// discarded.
        /// </summary>
        private void validateXML(string path)
        {
            XDocument doc = XDocument.Load(path);
        }

        /// <summary>
        /// Finishes one generated file. The writer is closed first, so the file is complete before
        /// it is reopened for editing below.
        /// </summary>
        private void closeXmlFile(XmlWriter xw, StringBuilder logFileString, string XmlFileName, string XmlFilePath, StringBuilder transFilename, string transType, StringBuilder logString, string transaction, bool isForIDR)
        {
            if (xw != null)
            {
                // WriteEndElement closes only the innermost open element before the writer is
                // closed.
                xw.WriteEndElement();
                xw.Close();
            }
            string fileName = string.Empty;
            // T0019 to T0022 each take their listing-file name from settings. Any other
            // transaction leaves the name empty, so the listing path ends at the CviewDaily
            // folder.
            switch (transaction)
            {
                case "T0019":
                    fileName = UtilSettings.trT0019FileName; break;
                case "T0020":
                    fileName = UtilSettings.trT0020FileName; break;
                case "T0021":
                    fileName = UtilSettings.trT0021FileName; break;
                case "T0022":
                    fileName = UtilSettings.trT0022FileName; break;
                default:
                    break;
            }
            // A blank file name skips logging, listing, editing and zipping; the writer has still
            // been closed above.
            if (StringUtil.isNotBlank(XmlFileName))
            {
                logFileString.AppendLine("");
                logFileString.AppendLine("File Name : " + XmlFilePath + "\\" + XmlFileName + " generated successfully.");
                // The name is added to the caller's builder, and the builder's full text is then
                // appended to the listing file, not only this name.
                transFilename.AppendLine(XmlFileName);
                String transFilepath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + fileName;
                // The file is opened in append mode, so lines already in the listing file are
                // kept.
                System.IO.StreamWriter sw = new System.IO.StreamWriter(transFilepath, true);
                sw.Write(transFilename.ToString());
                sw.Close();
                // The escaped literal puts two backslashes between the folder and the file name.
                var transactionPath = XmlFilePath + "\\\\" + XmlFileName;
                var fi = new System.IO.FileInfo(XmlFilePath + "\\\\" + XmlFileName);
                editXMLfile(fi, transType, transactionPath, isForIDR);
                // Zipping runs only when the ZipFiles setting is exactly Y, and only after
                // editXMLfile has run on the file.
                if (UtilSettings.ZipFiles == "Y")
                {
                    createZipFiles(XmlFileName, logString, logFileString, transaction, isForIDR, false);
                }
            }
        }
    }
}
