/*
 * Reports whether a folder exists as a health-check result. check() sets Status 0 when the
 * directory exists. It sets -1 when the directory is missing or an exception is thrown. The label
 * is built from the path plus text chosen by the operation type.
 */
using System;
using System.Text;
using System.IO;
using Utility.Standard.HealthInfo.vo;


namespace Utility.Standard.HealthInfo.util.impl
{
    public class DiskHealthChecker : IHealthCheckerDefinition
    {
        /// <summary>
        /// Chooses which suffixes the label gets; the two-argument constructor uses ALL.
        /// </summary>
        public enum OperationType { CHECK_READ, CHECK_WRITE, ALL };
        private readonly string _name = null;
        private readonly string _path = null;
        private readonly OperationType _operationType = OperationType.ALL;

        public DiskHealthChecker(string name, string path)
        {
            _name = name;
            _path = path;
            _operationType = OperationType.ALL;
        }

        public DiskHealthChecker(string name, string path, OperationType operationType)
        {
            _name = name;
            _path = path;
            _operationType = operationType;
        }

        public HealthCheckerOutputVO check()
        {
            HealthCheckerOutputVO vo = new HealthCheckerOutputVO();
            StringBuilder errorMessages = new StringBuilder();

            vo.Name = _name;
            try
            {
                vo.Status = 0;

                // Directory.Exists returns false instead of throwing when the path is null or
                // inaccessible, so those cases end up here.
                if (Directory.Exists(_path) == false)
                {
                    vo.Status = -1;
                    errorMessages.Append("!Folder");
                }
                else
                {
                    errorMessages.Append("Folder");

                    // Example: path /data with ALL gives the label "Path :/data: Status
                    // Code:Folder: Read: Write"; with CHECK_WRITE the label ends "Folder: Write".
                    if (_operationType == OperationType.ALL || _operationType == OperationType.CHECK_READ)
                    {
                        errorMessages.Append(": Read");
                    }
                    if (_operationType == OperationType.ALL || _operationType == OperationType.CHECK_WRITE)
                    {
                        errorMessages.Append(": Write");
                    }
                }
                vo.Label = "Path :" + _path + ": Status Code:" + errorMessages.ToString();
            }
            catch (Exception exp)
            {
                // The failure label uses a different prefix, "DiskCheck : Path :", followed by the
                // exception message.
                vo.Status = -1;
                vo.Label = "DiskCheck : Path :" + _path + ":" + exp.Message;
            }

            return vo;
        }
    }
}
