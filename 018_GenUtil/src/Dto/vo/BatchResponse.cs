/*
 * Carries the outcome of a batch run: a success flag, record counts, named parameters, info and
 * debug text, and the details of any caught exception. Callers fill it through the setters,
 * AddPara, InsertException and the Info and Debug builders. toString renders everything as
 * tag-delimited text and adds the debug section only in debug mode.
 */
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Text;

namespace GenUtil.Dto.vo
{
    public class BatchResponse
    {
        bool _SuccessFlag;
        /// <summary>
        /// Created empty by the parameterless constructor; the Paras property renders it as text
        /// through AppUtil.GiveStringOfParas.
        /// </summary>
        Dictionary<string, object> _Paras;
        int _TotalRecords;
        int _SuccessRecords;
        StringBuilder _Info;
        StringBuilder _Debug;
        bool _DebugMode;
        /// <summary>
        /// Accumulates the text built by InsertException, and is exposed only as a read-only
        /// string.
        /// </summary>
        StringBuilder _ExceptionMessageNStack;
        string errorMessage;
        string messageToUser;

        public bool SuccessFlag
        {
            get { return _SuccessFlag; }
            set { _SuccessFlag = value; }
        }

        public string Paras
        {
            get { return AppUtil.GiveStringOfParas(_Paras); }
        }

        public int TotalRecords
        {
            get { return _TotalRecords; }
            set { _TotalRecords = value; }
        }

        public int SuccessRecords
        {
            get { return _SuccessRecords; }
            set { _SuccessRecords = value; }
        }

        /// <summary>
        /// Returns the builder itself, so callers append to it directly instead of assigning a
        /// value.
        /// </summary>
        public StringBuilder Info
        {
            get { return _Info; }
        }

        public StringBuilder Debug
        {
            get { return _Debug; }
        }

        public bool DebugMode
        {
            get { return _DebugMode; }
            set { _DebugMode = value; }
        }

        public string ExceptionMessageNStack
        {
            get { return _ExceptionMessageNStack.ToString(); }
        }

        public string ErrorMessage
        {
            get { return errorMessage; }
            set { errorMessage = value; }
        }

        public void InsertException(Exception ex)
        {
            int exceptionObjCount = 1;
            // Walks the inner-exception chain and numbers each level from 1, so an exception with
            // one inner exception adds blocks numbered 1 and 2. A null argument adds nothing, and
            // each new call keeps appending and restarts the numbering at 1.
            while (ex != null)
            {
                _ExceptionMessageNStack.Append("####Exception Object No -" + exceptionObjCount.ToString());
                _ExceptionMessageNStack.Append(",Message:" + ex.Message);
                _ExceptionMessageNStack.Append(",Stack Trace:" + ex.StackTrace);
                _ExceptionMessageNStack.Append(",Help Link:" + ex.HelpLink);
                _ExceptionMessageNStack.Append(",Source:" + ex.Source);
                // The null-conditional operator stops a missing TargetSite from throwing.
                _ExceptionMessageNStack.Append(",Target Site:" + ex.TargetSite?.ToString());
                ex = ex.InnerException;
                exceptionObjCount++;
            }
        }

        public void AddPara(string key, object value)
        {
            // Dictionary.Add throws on a duplicate or null key, so each parameter name can be
            // added only once.
            _Paras.Add(key, value);
        }

        public BatchResponse()
        {
            _Info = new StringBuilder();
            _ExceptionMessageNStack = new StringBuilder();
            _TotalRecords = 0;
            _SuccessRecords = 0;
            _Paras = new Dictionary<string, object>();
            _SuccessFlag = false;
            _DebugMode = false;
            _Debug = new StringBuilder();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the builders and the dictionary exist before
        /// the debug flag is set.
        /// </summary>
        public BatchResponse(bool IsDebugMode)
            : this()
        {
            _DebugMode = IsDebugMode;
        }

        public string toString()
        {
            StringBuilder Message = new StringBuilder();
            Message.AppendLine("<BatchResponse>");
            Message.AppendLine("<SuccessFlag>");
            Message.AppendLine(SuccessFlag.ToString());
            Message.AppendLine("</SuccessFlag>");
            Message.AppendLine("<Paras>");
            Message.AppendLine(Paras);
            Message.AppendLine("</Paras>");
            Message.AppendLine("<TotalRecords>");
            Message.AppendLine(TotalRecords.ToString());
            Message.AppendLine("</TotalRecords>");
            Message.AppendLine("<SuccessRecords>");
            Message.AppendLine(SuccessRecords.ToString());
            Message.AppendLine("</SuccessRecords>");
            Message.AppendLine("<Info>");
            Message.AppendLine(Info.ToString());
            Message.AppendLine("</Info>");
            Message.AppendLine("<ExceptionMessageNStack>");
            Message.AppendLine(ExceptionMessageNStack);
            Message.AppendLine("</ExceptionMessageNStack>");
            Message.AppendLine("</BatchResponse>");
            // Debug text is written only when DebugMode is true, so debug output collected in
            // normal mode stays out of the result.
            if (DebugMode)
            {
                Message.AppendLine("<Debug>");
                Message.AppendLine(Debug.ToString());
                Message.AppendLine("</Debug>");
            }
            return Message.ToString();
        }


        public string MessageToUser
        {
            get { return messageToUser; }
            set { messageToUser = value; }
        }
    }
}
