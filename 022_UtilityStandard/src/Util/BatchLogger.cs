/*
 * Collects timestamped batch messages in memory and writes them to a new text file under the
 * output root, in a folder for the batch module and the current date. Nothing touches disk until
 * DisplayLog or DisplayLogByDiffFileNameSingFolder runs. Each of these creates a file, writes the
 * start time, the whole buffer and an end time, then closes it.
 */
using System;
using System.Text;
using System.IO;

namespace Utility.Standard.Util
{
    /// <summary>
    /// Class that will provide all methods to write String into file.
    /// </summary>
    public class BatchLogger
    {
        /// <summary>
        /// Used both as the folder name and as the default file name prefix; the parameterless
        /// constructor leaves it null, which string concatenation treats as empty.
        /// </summary>
        private String batchModule = null;
        private TextWriter textWriter = null;
        private FileStream fin = null;
        private String filePrefix = null;
        private string finalPath = "";
        private String commonMessage = null;
        private StringBuilder sbCommonMsg = new StringBuilder();
        private StringBuilder buffer = new StringBuilder();
        /// <summary>
        /// Set only by the module constructor, and written as "Run TS" in every file this instance
        /// creates.
        /// </summary>
        private DateTime startTime;
        public BatchLogger()
        {

        }
        public BatchLogger(String batchModule)
        {
            this.batchModule = batchModule;
            startTime = DateTime.Now;
        }
        private void createLoggerFile()
        {
            // Millisecond precision keeps file names distinct when one module writes several logs
            // within a second.
            String uniqueTimeStamp = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff");
            String logfilename = batchModule + "_" + uniqueTimeStamp + Constants.CredentialFileSuffix.TEXT;
            String rootFilePath = Constants.UtilSettings.OutPutPath;

            // Layout is root/module/dd-MM-yyyy/, so each day's runs of a module share one folder.
            string path = rootFilePath + "/" + batchModule + "/" + DateTime.Now.ToString("dd-MM-yyyy");

            if (!Directory.Exists(path))
            {
                // CreateDirectory also creates any missing parent folders, such as the module
                // folder.
                Directory.CreateDirectory(path);
            }
            finalPath = path + "/" + logfilename;
            fin = new FileStream(finalPath, FileMode.OpenOrCreate);
            textWriter = new StreamWriter(fin);

            textWriter.WriteLine("Run TS :" + startTime.ToString("dd/MM/yyyy HH:mm:ss tt"));
        }
        private void createLoggerFile(string fileName)
        {
            String uniqueTimeStamp = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff");
            FileStream fin1 = null;
           
            // The caller's name replaces the module name in the file name only; the folder still
            // comes from batchModule.
            fileName = fileName + "_" + uniqueTimeStamp + Constants.CredentialFileSuffix.TEXT;
            String rootFilePath = Constants.UtilSettings.OutPutPath;

            string path = rootFilePath + "/" + batchModule + "/" + DateTime.Now.ToString("dd-MM-yyyy");

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            finalPath = path + "/" + fileName;
            fin1 = new FileStream(finalPath, FileMode.OpenOrCreate);
            // The stream is held only by this writer, and closing the writer in closeLoggerFile
            // also closes the stream.
            textWriter = new StreamWriter(fin1);

            textWriter.WriteLine("Run TS :" + StringUtil.DateTimeToString(startTime));
        }
        private void writeLogger(String msg)
        {
            textWriter.Write(msg);
        }
        private void closeLoggerFile()
        {
            // Writes the end time before the writer is flushed and closed, so it is the last line
            // of the file.
            textWriter.WriteLine("End TS :" + StringUtil.DateTimeToString(DateTime.Now));
            if (textWriter != null)
            {
                textWriter.Flush();
                textWriter.Close();
                textWriter.Dispose();
                textWriter = null;
            }
            if (fin != null)
            {
                fin.Close();
                fin.Dispose();
                fin = null;
            }
            GC.Collect();
        }
        /// <summary>
        /// Only buffers the line with an HH:mm:ss prefix; nothing is written until a Display method
        /// runs.
        /// </summary>
        public void CommonProcess(String msg)
        {
            buffer.AppendLine("[" + DateTime.Now.ToString("HH:mm:ss") + "]" + msg);

        }
        /// <summary>
        /// Creates a new file on every call. The buffer is never cleared, so a second call writes
        /// all earlier lines again along with the new ones.
        /// </summary>
        public void DisplayLog()
        {
            createLoggerFile();
            writeLogger(buffer.ToString());
            closeLoggerFile();

        }
        public void DisplayLogByDiffFileNameSingFolder(string fileName)
        {
            createLoggerFile(fileName);
            writeLogger(buffer.ToString());
            closeLoggerFile();

        }
        public String FilePrefix
        {
            get
            {
                return filePrefix;
            }
            set
            {
                filePrefix = value;
            }
        }

        /// <summary>
        /// Holds the path of the file most recently written by a Display method, and is replaced on
        /// each call.
        /// </summary>
        public String FinalPath
        {
            get
            {
                return finalPath;
            }
            set
            {
                finalPath = value;
            }
        }
        

        public String CommonMessage
        {
            get
            {
                return commonMessage;
            }
            set
            {
                commonMessage = value;
            }
        }

        public StringBuilder SBCommonMsg
        {
            get
            {
                return sbCommonMsg;
            }
        }
    }
}
