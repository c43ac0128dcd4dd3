/*
 * Collects batch log messages in memory and writes them out as one text file per flush.
 * CommonProcess appends timestamped lines to a shared StringBuilder. DisplayLog or
 * DisplayLogByDiffFileNameSingFolder then opens a file under a configured output folder, writes a
 * run-start line, the buffered text and an end line, and closes the file. Both flush methods call
 * the private create, write and close helpers in that order, because only the create step sets the
 * writer field.
 */
using System;
using System.Text;
using System.IO;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace GenUtil.Dto.vo
{
    public class BatchLogger
    {
        /// <summary>
        /// Set by either createLoggerFile overload and used by writeLogger and closeLoggerFile; it
        /// stays null until the first create call.
        /// </summary>
        private TextWriter textWriter;
        /// <summary>
        /// Written out as the Run TS line; it keeps DateTime's default value when the parameterless
        /// constructor is used and nothing sets it.
        /// </summary>
        private DateTime startTime;
        private string batchModule;
        private string filePrefix;
        /// <summary>
        /// Holds the full path of the most recent log file written, and is empty before the first
        /// flush.
        /// </summary>
        private String finalPath = "";
        private string commonMessage;
        /// <summary>
        /// Buffer shared by CommonProcess and both flush methods; flushing does not clear it, so a
        /// second flush writes every earlier message again.
        /// </summary>
        StringBuilder sbCommonMsg = new StringBuilder();


        public DateTime StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        /// <summary>
        /// When set, this value replaces the current time in the file-name stamp, so repeated
        /// flushes reuse one name; the dated folder still uses the current day.
        /// </summary>
        public DateTime? FilePrefixDatetime
        {
            get;set;
        }

        public string BatchModule
        {
            get { return batchModule; }
            set { batchModule = value; }
        }

        public string FilePrefix
        {
            get { return filePrefix; }
            set { filePrefix = value; }
        }

        public string FinalPath
        {
            get { return finalPath; }
            set { finalPath = value; }
        }

        public string CommonMessage
        {
            get { return commonMessage; }
            set { commonMessage = value; }
        }

        public StringBuilder SBCommonMsg
        {
            get { return sbCommonMsg; }
        }

        /// <summary>
        /// Common Process function in Rto Base
        /// </summary>
        public void CommonProcess(String msg)
        {
            // Each message becomes one line prefixed with the 24-hour time, so a call at half past
            // two in the afternoon with msg "done" adds "[14:30:00]done".
            sbCommonMsg.AppendLine("[" + DateTime.Now.ToString("HH:mm:ss") + "]" + msg);

        }

        /// <summary>
        /// for Display Files contains Common Process functions
        /// </summary>
        public void DisplayLog()
        {
            createLoggerFile();
            writeLogger(sbCommonMsg.ToString());
            closeLoggerFile();
        }

        /// <summary>
        /// For Display Files contains Common Process functions
        /// </summary>
        /// <param name="fileName"></param>
        public void DisplayLogByDiffFileNameSingFolder(String fileName)
        {
            // The given name replaces the module name as the start of the file name, while
            // BatchModule still chooses the folder.
            createLoggerFile(fileName);
            writeLogger(sbCommonMsg.ToString());
            closeLoggerFile();
        }

        public BatchLogger() { }

        public BatchLogger(string batchModule)
        {
            this.BatchModule = batchModule;
            // StartTime is taken here, so the Run TS line reports when the logger was created, not
            // when the file is written.
            this.StartTime = DateTime.Now;
        }


        /// <summary>
        /// create logger files
        /// </summary>
        private void createLoggerFile()
        {
            FileStream fileStream;
            // The stamp joins day, month, year, hour, minute, second and millisecond with dots,
            // which keeps names from separate flushes distinct unless FilePrefixDatetime fixes
            // them.
            String dateTimeToAppend = (FilePrefixDatetime??DateTime.Now).ToString("dd.MM.yyyy.HH.mm.ss.fff");
            // A null batchModule concatenates as empty, which gives a name that starts with the
            // underscore.
            String fileName = this.batchModule + "_" + dateTimeToAppend + ODOWConstants.CredentialFileSuffix.TEXT;
            ConfigManager cfgMgr = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
            String filePath = cfgMgr.getProperty("outPutFiles", ConfigPropertiesKeys.OUTPUT_PATH_KEY);
            // Files are grouped under the configured output path, first by module and then by the
            // current day in dd-MM-yyyy form.
            String folderPath = filePath + "/" + this.batchModule + "/" + DateTime.Now.ToString("dd-MM-yyyy");
            // CreateDirectory also builds any missing parent folders, so the module and day levels
            // appear together on first use.
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            this.finalPath = folderPath + "/" + fileName;
            // OpenOrCreate opens an existing file of the same name instead of failing; this can
            // happen when FilePrefixDatetime is fixed.
            fileStream = new FileStream(finalPath, FileMode.OpenOrCreate);
            StreamReader logReader = new StreamReader(fileStream);
            textWriter = new StreamWriter(fileStream);
            textWriter.WriteLine("Run TS :" + StringUtil.DateTimeToString(this.startTime));
        }

        private void createLoggerFile(String fileName)
        {
            FileStream fileStream;
            String dateTimeToAppend = (FilePrefixDatetime ?? DateTime.Now).ToString("dd.MM.yyyy.HH.mm.ss.fff");
            fileName = fileName + "_" + dateTimeToAppend + ODOWConstants.CredentialFileSuffix.TEXT;
            ConfigManager cfgMgr = new ConfigManager(ConfigManager.AppLevel.IRP, ConfigPropertiesKeys.CONFIG_FILE_NAME);
            String filePath = cfgMgr.getProperty("outPutFiles", ConfigPropertiesKeys.OUTPUT_PATH_KEY);
            String folderPath = filePath + "/" + this.batchModule + "/" + DateTime.Now.ToString("dd-MM-yyyy");
            if (!Directory.Exists(folderPath))
            {
                Directory.CreateDirectory(folderPath);
            }
            this.finalPath = folderPath + "/" + fileName;
            fileStream = new FileStream(finalPath, FileMode.OpenOrCreate);
            StreamReader logReader = new StreamReader(fileStream);
            textWriter = new StreamWriter(fileStream);
            textWriter.WriteLine("Run TS :" + StringUtil.DateTimeToString(this.startTime));
        }

        /// <summary>
        /// write log to logger file
        /// </summary>
        /// <param name="msg"></param>
        private void writeLogger(String msg)
        {
            // Throws if called before a create step, because textWriter is still null at that
            // point.
            textWriter.Write(msg);
        }

        /// <summary>
        /// close logger file
        /// </summary>
        private void closeLoggerFile()
        {
            // Closing the StreamWriter also flushes the buffered text and closes the underlying
            // FileStream.
            textWriter.WriteLine("End TS :" + StringUtil.DateTimeToString(DateTime.Now));
            if (textWriter != null)
                textWriter.Close();
        }
    }
}
