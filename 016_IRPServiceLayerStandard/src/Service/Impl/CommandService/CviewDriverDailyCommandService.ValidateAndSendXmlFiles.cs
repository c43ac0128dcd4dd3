/*
 * Finishes, checks and ships the daily XML transaction files that this partial service class
 * writes. The close methods end the open XmlWriter element and, when the file name is not blank,
 * optionally schema-check the file through ValidateXMLCview, append file names to a
 * per-transaction list file, and optionally zip the file; most of them also rewrite it with
 * editXMLfile. In closeT22XmlFile and closeXmlFile the IDR path runs the schema check after that
 * rewrite, and the non-IDR path runs it before. ValidateXMLCview picks an XSD from the transaction
 * code, client type and flags, tries to repair a file that fails to parse, then repeats XSD
 * validation until it passes. sendZipFilesToMainframe gates sendZipFilesToAPI, which posts every
 * file in the output folder in one connector request and archives each file reported as sent.
 */
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.ICommand;
using Microsoft.AspNetCore.Hosting;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenOutbound.Standard.UICService.Service.Impl;
using Utility.Standard.Dto.UIC.SendFile;
using Utility.Standard.Dto.UIC;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class CviewDriverDailyCommandService : ICviewDriverDailyCommandService
    {
        /// <summary>
        /// Validates the file at path + Filename in place and may overwrite it. The schema comes
        /// from the transaction code: isForIDR picks the IDR schemas for T0020–T0022, and
        /// isT0028ForCview picks a separate T0028 schema. Otherwise UtilSettings.CviewClientType
        /// decides, and any value other than "I" or "C" falls back to the "I" schemas. Messages go
        /// to logFileString, which the close methods fill with their own logString.
        /// </summary>
        public void ValidateXMLCview(OnlineBatchProcessDto onlineBatchProcessDto, string path, string Filename, string transaction, StringBuilder logFileString, bool isForIDR, StringBuilder badLogString, bool isT0028ForCview = false)
        {
            #region "Declaration"
            logFileString.AppendLine(string.Empty);
            // Start and end markers are recorded as batch process details, so the batch record
            // brackets each validation run.
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "XML Validation Starts.");
            logFileString.AppendLine("[ " + DateTime.Now.ToString() + "] Proceeding for Validating file:" + Filename + " isT0028ForIDR: " + isT0028ForCview.ToString() + ".");
            string strXMLSchemaFilePath = string.Empty;
            string transactionName = string.Empty;
            #endregion

            #region "Set File Path"
            // A transaction code outside these five cases leaves strXMLSchemaFilePath empty, and
            // that empty value is still passed to the XSD validators in the finally block.
            // transactionName is set here but not read later in this method.
            switch (transaction)
            {
                // T0019 has no IDR schema, so isForIDR has no effect on the schema chosen here.
                case "T0019":
                    transactionName = "T0019/IFTA_ACCOUNT";
                    // Client type "C" selects the CVIEW folder; "I" and every other value select
                    // the ITeris folder.
                    if (UtilSettings.CviewClientType == "I")
                    {
                        strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "XSD\\ITeris\\T0019V1.xsd";
                    }
                    else if (UtilSettings.CviewClientType == "C")
                    {
                        strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "XSD\\CVIEW\\T0019V1.xsd";
                    }
                    else
                    {
                        strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "XSD\\ITeris\\T0019V1.xsd";
                    }
                    break;
                // For T0020, T0021 and T0022, isForIDR takes precedence over the client type. For
                // example, T0022 with isForIDR true always resolves to IDR\IDR3V1.xsd.
                case "T0020":
                    transactionName = "T0020/IRP_ACCOUNT";
                    if (isForIDR)
                    {
                        strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\IDR\\IDR1V1.xsd";
                    }
                    else
                    {
                        if (UtilSettings.CviewClientType == "I")
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\ITeris\\T0020V1.xsd";
                        }
                        else if (UtilSettings.CviewClientType == "C")
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\CVIEW\\T0020V1.xsd";
                        }
                        else
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\ITeris\\T0020V1.xsd";
                        }
                    }
                    break;
                case "T0021":
                    transactionName = "T0021/FLEET_ACCOUNT";
                    if (isForIDR)
                    {
                        strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\IDR\\IDR2V1.xsd";
                    }
                    else
                    {
                        if (UtilSettings.CviewClientType == "I")
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\ITeris\\T0021V1.xsd";
                        }
                        else if (UtilSettings.CviewClientType == "C")
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\CVIEW\\T0021V1.xsd";
                        }
                        else
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\ITeris\\T0021V1.xsd";
                        }
                    }
                    break;
                case "T0022":
                    transactionName = "T0022/IRP_REGISTRATION";
                    if (isForIDR)
                    {
                        strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\IDR\\IDR3V1.xsd";
                    }
                    else
                    {
                        if (UtilSettings.CviewClientType == "I")
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\ITeris\\T0022V3.xsd";
                        }
                        else if (UtilSettings.CviewClientType == "C")
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\CVIEW\\T0022V3.xsd";
                        }
                        else
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "\\XSD\\ITeris\\T0022V3.xsd";
                        }
                    }
                    break;
                // T0028 ignores isForIDR when choosing the schema; only isT0028ForCview leads to
                // the T0028V3I schema.
                case "T0028":
                    transactionName = "T0028/IRP_REGISTRATION";
                    if (isT0028ForCview)
                    {
                        strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "XSD\\CVIEW\\T0028V3I.xsd";
                    }
                    else
                    {
                        if (UtilSettings.CviewClientType == "I")
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "XSD\\ITeris\\T0028V3.xsd";
                        }
                        else if (UtilSettings.CviewClientType == "C")
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "XSD\\CVIEW\\T0028V3.xsd";
                        }
                        else
                        {
                            strXMLSchemaFilePath = _HostingEnvironment.ContentRootPath + "XSD\\ITeris\\T0028V3.xsd";
                        }
                    }
                    break;
            }
            #endregion

            // Each schema path is built by appending a relative string directly to
            // ContentRootPath, and the file path is built by appending Filename to path in the
            // same way.
            string FullFilePath = path + Filename;
            try
            {
                // validateXML throws XmlException when the file cannot be parsed, and the catch
                // block then attempts a repair. Whether or not a repair is attempted, the finally
                // block still runs the XSD check.
                validateXML(path + Filename);
            }
            catch (XmlException ex)
            {
                // Lines are counted from 1 here, which matches how XmlException reports
                // LineNumber.
                int lineNumber = ex.LineNumber;
                string s = File.ReadAllText(FullFilePath);
                StringBuilder strBuilder = new StringBuilder();
                strBuilder.Append(s);
                int i = 0;
                // The loop only checks whether the reported line exists in the file. The edit it
                // triggers removes the last non-empty line of the whole text, not the reported
                // line.
                using (StringReader reader = new StringReader(s))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        i += 1;
                        if (i.Equals(lineNumber))
                        {
                            string str = "";
                            // Splitting on both newline characters with RemoveEmptyEntries also
                            // drops blank lines. For example, the text "a\n\nb\nc" yields [a, b,
                            // c], and Take(Length - 1) keeps "a" and "b", joined with
                            // Environment.NewLine.
                            var arr = s.Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                            str = String.Join(Environment.NewLine, arr.Take(arr.Length - 1));
                            strBuilder.Clear();
                            strBuilder.Append(str);
                        }
                    }
                }

                // The trimmed text is reparsed and saved over the original file, then checked
                // again. If it still fails to parse, the inner catch tries to append the missing
                // closing tags instead.
                try
                {
                    XmlDocument docSave = new XmlDocument();
                    docSave.LoadXml(strBuilder.ToString());
                    docSave.Save(FullFilePath);
                    logFileString.AppendLine("[" + DateTime.Now.ToString() + "] XML changes after Validating with XSD.");

                    // This second parse failure is the one whose message the catch below reads for
                    // tag names.
                    validateXML(FullFilePath);
                }
                catch (XmlException ex1)
                {
                    //Find missing end xml tag.
                    string[] strTags = ex1.Message.ToString().Split(":".ToCharArray())[1].Split(new string[] { "Line" }, StringSplitOptions.None)[0].Split(".".ToCharArray())[0].Split(",".ToCharArray());
                    // Each name taken from the message becomes a closing tag appended to the text
                    // in strBuilder, in the order the message lists them. If the reported line was
                    // not found, strBuilder still holds the untrimmed text.
                    foreach (var item in strTags)
                    {
                        strBuilder.Append("</" + item.Trim() + ">");
                    }

                    // The parsed document is saved over the file on disk, so the appended closing
                    // tags reach the schema validation in the finally block.
                    XDocument xmlFile = XDocument.Parse(strBuilder.ToString());
                    xmlFile.Save(FullFilePath);
                    logFileString.AppendLine("[" + DateTime.Now.ToString() + "] XML changes after Validating with XSD.");
                }
            }
            finally
            {
                #region "Validate XML With XSD"
                // The finally block runs after success, after a repair, and also when the repair
                // itself throws. The schema check is therefore always attempted before any
                // exception leaves this method.
                if (isForIDR)
                {
                    // The empty loop body repeats the call, with the same arguments, until it
                    // returns true. Control reaches the end marker only after a true result.
                    while (!ValidateXMLByXSDForIDR(path, Filename, strXMLSchemaFilePath, transaction, logFileString, onlineBatchProcessDto.BatchCode, isForIDR, badLogString))
                    {
                    }
                }
                else
                {
                    while (!ValidateXMLByXSD(path, Filename, strXMLSchemaFilePath, transaction, logFileString, onlineBatchProcessDto.BatchCode, isForIDR, badLogString))
                    {
                    }
                }

                // Written only after the XSD loop has exited, so this entry marks a file that
                // passed schema validation.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "XML Validation End.");
                logFileString.AppendLine("[ " + DateTime.Now.ToString() + "] Validating file: " + Filename + " isT0028ForIDR: " + isT0028ForCview.ToString() + " successfully completed.");
                #endregion
            }

        }


        /// <summary>
        /// Sends every file found in the configured CviewDaily output folder through the UIC
        /// connector's SendFile interface in one request. Any exception is logged and turns the
        /// result into false. Files the API rejects are only counted and logged, so the method can
        /// still return true when some or all files were not sent.
        /// </summary>
        public bool sendZipFilesToAPI(OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString, StringBuilder logFileString, SessionContext context, string fleetType)
        {


            bool success = true;
            logger.debug("Entering in CViewDriverDailyServiceImpl.sendZipFilesToAPI()");

            try
            {

                // The folder is output.path + "CviewDaily\" + MainFrameFilesFolderName + "\". If
                // it does not exist, files stays null and the "no files" branch runs.
                string path = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + UtilSettings.MainFrameFilesFolderName + "\\";
                FileInfo[] files = null;
                DirectoryInfo dirInfo = new DirectoryInfo(path);

                if (dirInfo.Exists)
                {
                    files = dirInfo.GetFiles("*.*");

                }
                // A new timestamped archive folder is created on every call, even when there are
                // no files to send.
                DirectoryInfo dirInfoArchive = new DirectoryInfo(path + "\\Archive\\ " + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff"));
                if (!dirInfoArchive.Exists)
                {
                    dirInfoArchive.Create();
                }
                if (files != null && files.Count() > 0)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Starting to Send XML ZIP files.");
                    logString.AppendLine("Starting to Send XML ZIP files.");
                    logString.AppendLine(" ");

                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of Zip files to send " + files.Length);
                    SendFileRequest sendFileRequest = new SendFileRequest();
                    sendFileRequest.PutFileRequestList = new List<PutFileRequest>();
                    // Each file gets its own PutFileRequest with its full path, a fixed
                    // ApplicationUser and IsCompressed set to true. All of them travel in a single
                    // SendFileRequest.
                    foreach (var fileName in files)
                    {
                        PutFileRequest putFileRequest = new PutFileRequest { ApplicationUser = "Reg-File-Send-Process", IsCompressed = true, FileName = fileName.FullName };
                        sendFileRequest.PutFileRequestList.Add(putFileRequest);

                    }


                    var uICInput = new UICInput
                    {
                        ParameterDto = sendFileRequest,
                        InterfaceName = "SendFile",
                        UNAME = context.UserId,
                        OperationName = "SendFileAPI",
                        Enitity = Constants.Entity.BATCH
                    };
                    // If the connector returns null or has no ResponseDto, nothing is counted as
                    // sent, and every file is reported as a failure below.
                    var uicOutput = _iUICConnectorQueryService.execute(uICInput, context);
                    int i = 0;
                    if (uicOutput != null && uicOutput.ResponseDto != null)
                    {
                        SendFileResponse sendFileResponse = (SendFileResponse)uicOutput.ResponseDto;

                        // The response holds one entry per file. Only successful entries increase
                        // i, and the failure count is derived as files.Length minus i.
                        foreach (var item in sendFileResponse.APIResponseDtoList)
                        {
                            if (item.IsSuccessStatusCode)
                            {
                                i++;
                                logString.AppendLine("File " + item.FileName + " sent sucessfully. Time Elapsed for Processing " + item.PutFileResposeDto.ElapsedMilliseconds);
                                // Each response FileName is matched against the full path of a
                                // listed file. If nothing matches, FirstOrDefault returns null,
                                // the Exists read throws, and the catch below turns the whole
                                // result into false.
                                var file = files.Where(a => a.FullName.Equals(item.FileName)).FirstOrDefault();
                                if (file.Exists)
                                {
                                    // Moving a sent file into the archive removes it from the
                                    // output folder, so a later call sees only the files still
                                    // waiting to be sent.
                                    file.MoveTo(dirInfoArchive.FullName + "\\" + file.Name);
                                }
                            }
                            else
                            {
                                logString.AppendLine("File " + item.FileName + " not sent. Return Message from API -  " + item.ReasonPhrase);
                            }

                        }

                    }
                    logString.AppendLine(" ");
                    logString.AppendLine("Total No. Files- " + files.Length);
                    logString.AppendLine("Sucessful No. of Files- " + i);
                    // Example: with 5 files and 3 successful entries, this logs 5 total, 3 sent
                    // and 2 failed.
                    logString.AppendLine("Failure No. of Files- " + (files.Length - i));

                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of zip files sent sucessfully " + i);
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of failed zip files" + (files.Length - i));

                    logString.AppendLine(" ");
                    logString.AppendLine("End - Sending XML ZIP files.");
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End - Sending XML ZIP files.");
                }
                else
                {
                    logString.AppendLine("No Zip Files found to Send.");
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "No Zip Files found to Send");
                }
            }
            catch (Exception e)
            {
                // Failures from listing the folder, calling the connector, casting the response or
                // moving files all end here. The method then returns false instead of throwing.
                logger.fatal("Exception while sending FIle to API in CViewDriverServiceImpl.generateXML():" + e.Message, e);
                logString.AppendLine("Process terminated.");
                logFileString.AppendLine("");
                logFileString.AppendLine("Error occured while sending Files to API." + e.Message);
                success = false;
            }

            logger.debug("Entering in CViewDriverDailyServiceImpl.sendZipFilesToAPI()");
            return success;
        }

        /// <summary>
        /// Closes a T0022 file and post-processes it. The writer's last open element is ended
        /// before closing, so callers must leave exactly one element open. All later steps are
        /// skipped when XmlFileName is blank.
        /// </summary>
        private void closeT22XmlFile(OnlineBatchProcessDto onlineBatchProcessDto, XmlWriter xw, StringBuilder logFileString, string XmlFileName, string XmlFilePath, StringBuilder transFilename, string transType, StringBuilder logString, bool isForIDR, StringBuilder badLogString)
        {
            // A null writer is tolerated, so the file on disk is post-processed as it already
            // stands.
            if (xw != null)
            {
                xw.WriteEndElement();
                xw.Close();
            }

            string strTransNameDetail = string.Empty;
            string sourceFile = string.Empty;
            string XmlFile = string.Empty;

            strTransNameDetail = UtilSettings.trT0019FileName;

            if (StringUtil.isNotBlank(XmlFileName))
            {
                logFileString.AppendLine("");

                // For non-IDR files the schema check runs before editXMLfile. Validation messages
                // go to logString, because that builder is passed as ValidateXMLCview's log
                // parameter.
                if (UtilSettings.XMLValidation)
                {
                    if (!isForIDR)
                    {
                        ValidateXMLCview(onlineBatchProcessDto, XmlFilePath, XmlFileName, transType, logString, isForIDR, badLogString);
                    }
                }
                else
                {
                    logFileString.AppendLine(string.Empty);
                    logString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                }
                logFileString.AppendLine("File Name : " + XmlFilePath + "\\" + XmlFileName + " generated successfully.");
                // Non-IDR only: the file name is added to transFilename, and the builder's whole
                // content is appended to the T0022 list file. Any names already in the builder are
                // therefore written again.
                if (!isForIDR)
                {
                    transFilename.AppendLine(XmlFileName);
                    var strBatchTranFilePath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + UtilSettings.trT0022FileName;
                    // The StreamWriter opens in append mode and is closed right after writing, so
                    // each call adds to the list file rather than replacing it.
                    var tw = new StreamWriter(strBatchTranFilePath, true);
                    tw.Write(transFilename.ToString());
                    tw.Close();
                }

                sourceFile = XmlFilePath + "\\\\" + XmlFileName;
                FileInfo fileEdit = new FileInfo(XmlFilePath + "\\\\" + XmlFileName);
                string s = string.Empty;
                // IDR files are rewritten with the "IDR3" code instead of the transaction code.
                if (isForIDR)
                {
                    s = "IDR3";
                }
                else
                {
                    s = transType;
                }
                editXMLfile(fileEdit, s, sourceFile, isForIDR);
                // For IDR files the schema check runs after editXMLfile, so it sees the rewritten
                // file. With transType "T0022" and isForIDR true, ValidateXMLCview uses
                // IDR3V1.xsd.
                if (UtilSettings.XMLValidation)
                {
                    if (isForIDR)
                    {
                        ValidateXMLCview(onlineBatchProcessDto, XmlFilePath, XmlFileName, transType, logString, isForIDR, badLogString);
                    }
                }
                else
                {
                    logString.AppendLine(string.Empty);
                    logString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                }
                // Zipping is the last step, so it runs after any rewrite and validation of the
                // file.
                if (UtilSettings.ZipFiles == "Y")
                {
                    createZipFiles(XmlFileName, logString, logFileString, transType, isForIDR);
                }
            }
        }
        /// <summary>
        /// Closes a T0028 file. Unlike the T0022 version, it validates before editXMLfile for both
        /// IDR and non-IDR runs. It always appends to the T0028 list file and always passes
        /// transType unchanged to editXMLfile.
        /// </summary>
        private void closeT28XmlFile(OnlineBatchProcessDto onlineBatchProcessDto, XmlWriter xw, StringBuilder logFileString, string XmlFileName, string XmlFilePath, StringBuilder transFilename, string transType, StringBuilder logString, StringBuilder badLogString, bool isForIDR)
        {
            #region "Declaration"
            if (xw != null)
            {
                xw.WriteEndElement();
                xw.Close();
            }

            string strTransNameDetail = string.Empty;
            string sourceFile = string.Empty;
            string XmlFile = string.Empty;
            #endregion
            strTransNameDetail = UtilSettings.trT0019FileName;

            if (StringUtil.isNotBlank(XmlFileName))
            {
                logFileString.AppendLine("");

                // isT0028ForCview is not passed and defaults to false, so the schema comes from
                // the client type. isForIDR only decides which XSD validator loop ValidateXMLCview
                // runs.
                if (UtilSettings.XMLValidation)
                {
                    ValidateXMLCview(onlineBatchProcessDto, XmlFilePath, XmlFileName, transType, logString, isForIDR, badLogString);
                }
                else
                {
                    logFileString.AppendLine(string.Empty);
                    logString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                }

                logFileString.AppendLine("File Name : " + XmlFilePath + "\\" + XmlFileName + " generated successfully.");

                // The builder's whole content is appended to the T0028 list file, including names
                // added on earlier calls that used the same builder.
                transFilename.AppendLine(XmlFileName);

                var strBatchTranFilePath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + UtilSettings.trT0028FileName;
                var tw = new StreamWriter(strBatchTranFilePath, true);
                tw.Write(transFilename.ToString());
                tw.Close();

                sourceFile = XmlFilePath + "\\\\" + XmlFileName;
                FileInfo fileEdit = new FileInfo(XmlFilePath + "\\\\" + XmlFileName);

                // The file is rewritten after validation, so changes made by editXMLfile are not
                // checked against the schema here.
                editXMLfile(fileEdit, transType, sourceFile, isForIDR);

                if (UtilSettings.ZipFiles == "Y")
                {
                    createZipFiles(XmlFileName, logString, logFileString, transType, isForIDR);
                }
            }
        }
        /// <summary>
        /// Closes the intrastate T0028 file. Validation and zipping are always called with the IDR
        /// flag set to true, and editXMLfile is not called, so the file is zipped as validated.
        /// </summary>
        private void closeT28CviewIntrastateXmlFile(OnlineBatchProcessDto onlineBatchProcessDto, XmlWriter xw, StringBuilder logFileString, string XmlFileName, string XmlFilePath, StringBuilder transFilename, string transType, StringBuilder logString, StringBuilder badLogString)
        {
            if (xw != null)
            {
                xw.WriteEndElement();
                xw.Close();
            }

            string strTransNameDetail = string.Empty;
            string sourceFile = string.Empty;
            string XmlFile = string.Empty;

            strTransNameDetail = UtilSettings.trT0019FileName;

            if (StringUtil.isNotBlank(XmlFileName))
            {
                logFileString.AppendLine("");

                if (UtilSettings.XMLValidation)
                {
                    // Passing true as isForIDR makes ValidateXMLCview run its IDR XSD validator
                    // loop. The schema is still chosen by client type, because isT0028ForCview
                    // keeps its default of false.
                    ValidateXMLCview(onlineBatchProcessDto, XmlFilePath, XmlFileName, transType, logString, true, badLogString);
                }
                else
                {
                    logFileString.AppendLine(string.Empty);
                    logString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                }

                logFileString.AppendLine("File Name : " + XmlFilePath + "\\" + XmlFileName + " generated successfully.");

                // This shares the T0028 list file with closeT28XmlFile, so both kinds of T0028
                // file names end up in the same list.
                transFilename.AppendLine(XmlFileName);

                var strBatchTranFilePath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + UtilSettings.trT0028FileName;
                var tw = new StreamWriter(strBatchTranFilePath, true);
                tw.Write(transFilename.ToString());
                tw.Close();


                sourceFile = XmlFilePath + "\\\\" + XmlFileName;
                FileInfo fileEdit = new FileInfo(XmlFilePath + "\\\\" + XmlFileName);

                // createZipFiles also receives true as its IDR argument, matching the validation
                // call above.
                if (UtilSettings.ZipFiles == "Y")
                {
                    createZipFiles(XmlFileName, logString, logFileString, transType, true);
                }
            }
        }



        /// <summary>
        /// Closes any of the five transaction files. The transaction code selects the list-file
        /// name, and isForIDR decides whether validation runs before or after editXMLfile.
        /// </summary>
        private void closeXmlFile(OnlineBatchProcessDto onlineBatchProcessDto, XmlWriter xw, StringBuilder logFileString, string XmlFileName, string XmlFilePath, StringBuilder transFilename, string transType, StringBuilder logString, string transaction, bool isForIDR, StringBuilder badLogString)
        {
            if (xw != null)
            {
                xw.WriteEndElement();
                xw.Close();
            }
            string strTransNameDetail = string.Empty;
            string sourceFile = string.Empty;
            string XmlFile = string.Empty;

            // A transaction code outside these cases leaves strTransNameDetail empty. The
            // list-file path is then just the CviewDaily folder path.
            switch (transaction)
            {
                case "T0019":
                    strTransNameDetail = UtilSettings.trT0019FileName;
                    break;
                case "T0020":
                    strTransNameDetail = UtilSettings.trT0020FileName;
                    break;
                case "T0021":
                    strTransNameDetail = UtilSettings.trT0021FileName;
                    break;
                case "T0022":
                    strTransNameDetail = UtilSettings.trT0022FileName;
                    break;
                case "T0028":
                    strTransNameDetail = UtilSettings.trT0028FileName;
                    break;

            }

            // Nothing after this check runs for a blank file name, but the writer has already been
            // closed above.
            if (StringUtil.isNotBlank(XmlFileName))
            {
                logFileString.AppendLine("");

                if (UtilSettings.XMLValidation)
                {
                    if (!isForIDR)
                    {
                        ValidateXMLCview(onlineBatchProcessDto, XmlFilePath, XmlFileName, transaction, logString, isForIDR, badLogString);
                    }
                }
                else
                {
                    logFileString.AppendLine(string.Empty);
                    logFileString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                }                

                logFileString.AppendLine("File Name : " + XmlFilePath + XmlFileName + " generated successfully.");
                // IDR runs do not record file names in the list file.
                if (!isForIDR)
                {
                    transFilename.AppendLine(XmlFileName);
                    var strBatchTranFilePath = _ConfigManager.getProperty("outPutFiles", "output.path") + "CviewDaily\\" + strTransNameDetail;
                    var tw = new StreamWriter(strBatchTranFilePath, true);
                    tw.Write(transFilename.ToString());
                    tw.Close();
                }
                sourceFile = XmlFilePath + "\\\\" + XmlFileName;
                FileInfo fileEdit = new FileInfo(XmlFilePath + "\\\\" + XmlFileName);
                string s = string.Empty;
                // Only T0020 and T0021 map to an IDR code, "IDR1" and "IDR2". Any other transType
                // on an IDR run passes an empty code to editXMLfile.
                if (isForIDR)
                {
                    if (StringUtil.equalsIgnoreCase("T0020", transType))
                    {
                        s = "IDR1";
                    }
                    else if (StringUtil.equalsIgnoreCase("T0021", transType))
                    {
                        s = "IDR2";
                    }
                }
                else
                {
                    s = transType;
                }
                editXMLfile(fileEdit, s, sourceFile, isForIDR);
                // IDR files are validated after the rewrite, so with transaction "T0020" the
                // IDR1V1 schema checks the output of the "IDR1" edit.
                if (UtilSettings.XMLValidation)
                {
                    if (isForIDR)
                    {
                        ValidateXMLCview(onlineBatchProcessDto, XmlFilePath, XmlFileName, transaction, logString, isForIDR, badLogString);
                    }
                }
                else
                {
                    logString.AppendLine(string.Empty);
                    logString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                }
                if (UtilSettings.ZipFiles == "Y")
                {
                    createZipFiles(XmlFileName, logString, logFileString, transaction, isForIDR);
                }
            }
        }

        /// <summary>
        /// Returns true whenever the send-file flag is off. In that case no files are sent and the
        /// output folder is left unchanged.
        /// </summary>
        public bool sendZipFilesToMainframe(OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString, StringBuilder logFileString, SessionContext context, string fleetType)
        {

            bool success = true;
            logString.AppendLine(" ");


            // Only the exact value "Y" turns sending on; every other value, including lowercase
            // "y", leaves it off.
            if (UtilSettings.UseSendFileAPI == "Y")
            {
                logString.AppendLine("-------------------------------------------------------------------------------------");
                success = sendZipFilesToAPI(onlineBatchProcessDto, logString, logFileString, context, fleetType);
                logString.AppendLine("-------------------------------------------------------------------------------------");
            }
            else
            {
                logString.AppendLine("SendFileAPI flag is off.");
            }


            // When sending is on, this is sendZipFilesToAPI's result: false only if an exception
            // occurred, not when individual files were rejected.
            return success;

        }

    }
}
