/*
 * Accumulates the outcome of a batch run: record counts, a success flag, info, debug and error
 * text, a flattened record of exceptions with their inner chains, and named parameters. Either
 * constructor sets every buffer up empty. Callers then append through InsertException, AddPara and
 * the exposed StringBuilders, and read toString for an XML-like summary. Under data-contract
 * serialization only the flag, the four counts and MessageToUser are carried.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

using Utility.Standard.Util;

namespace Utility.Standard.Vo.Enterprise
{
  [Serializable]
  [DataContract]
  public class BatchResponse
  {
    /// <summary>
    /// Maps parameter names to values; AddPara fills it and Paras renders it as text through
    /// Constants.AppUtil.GiveStringOfParas.
    /// </summary>
    private Dictionary<string, object> _Paras;
    private int _TotalRecords;
    private int _SuccessRecords;
    private int _InsertedRecords;
    private int _UpdatedRecords;
    private StringBuilder _Info;
    private StringBuilder _Debug;
    private bool _DebugMode;
    private StringBuilder _ExceptionMessageNStack;
    private StringBuilder _ErrorMessage;

    /// <summary>
    /// Public field behind MessageToUser; the constructor sets it to an empty string, not null.
    /// </summary>
    public string messageToUser;
    private bool _SuccessFlag = false;
    
    [DataMember]
    public bool SuccessFlag
    {
      get { return _SuccessFlag; }
      set { _SuccessFlag = value; }
    }
   
    /// <summary>
    /// Has no setter and is not a DataMember; the text is rebuilt from _Paras on each read.
    /// </summary>
    public string Paras
    {
      get 
      {
        return Constants.AppUtil.GiveStringOfParas(_Paras); 
      }
    }
    [DataMember]
    public int TotalRecords { get { return _TotalRecords; } set { _TotalRecords = value; } }
    [DataMember]
    public int SuccessRecords { get { return _SuccessRecords; } set { _SuccessRecords = value; } }
    [DataMember]
    public int InsertedRecords { get { return _InsertedRecords; } set { _InsertedRecords = value; } }
    [DataMember]
    public int UpdatedRecords { get { return _UpdatedRecords; } set { _UpdatedRecords = value; } }

    public StringBuilder Info { get { return _Info; } } 
    public StringBuilder Debug { get { return _Debug; } }
    public bool DebugMode { get { return _DebugMode; } set { _DebugMode = value; } }
    /// <summary>
    /// Builds a new string on each read, so a string taken earlier does not reflect later
    /// InsertException calls.
    /// </summary>
    public string ExceptionMessageNStack { get { return _ExceptionMessageNStack.ToString(); } }
    public StringBuilder ErrorMessage { get { return _ErrorMessage; } set { _ErrorMessage = value; }}

    /// <summary>
    /// Walks the exception and then each InnerException, numbering from 1, and appends message,
    /// stack trace, help link, source and target site for each. For example, an exception with one
    /// inner exception yields entries No -1 and No -2. The marker that starts each entry is the
    /// only delimiter between entries.
    /// </summary>
    public void InsertException(Exception ex)
    {
      int i = 1;
      Exception ex1 = ex;

      while (ex1 != null)
      {
        _ExceptionMessageNStack.Append("####Exception Object No -" + i.ToString());
        _ExceptionMessageNStack.Append(",Message:" + ex1.Message);
        _ExceptionMessageNStack.Append(",Stack Trace:" + ex1.StackTrace);
        _ExceptionMessageNStack.Append(",Help Link:" + ex1.HelpLink);
        _ExceptionMessageNStack.Append(",Source:" + ex1.Source);
        _ExceptionMessageNStack.Append(",Target Site:" + ex1.TargetSite?.ToString());

        ex1 = ex1.InnerException;
        i++;
      }
    }

    /// <summary>
    /// Same walk as the one-argument overload, but every level of the chain is prefixed with the
    /// batch process name.
    /// </summary>
    public void InsertException(Exception ex, string batchProcessName)
    {
      int i = 1;
      Exception ex1 = ex;

      while (ex1 != null)
      {
        _ExceptionMessageNStack.Append("Exception in " + batchProcessName + ":");

        _ExceptionMessageNStack.Append("####Exception Object No -" + i.ToString());
        _ExceptionMessageNStack.Append(",Message:" + ex1.Message);
        _ExceptionMessageNStack.Append(",Stack Trace:" + ex1.StackTrace);
        _ExceptionMessageNStack.Append(",Help Link:" + ex1.HelpLink);
        _ExceptionMessageNStack.Append(",Source:" + ex1.Source);
        _ExceptionMessageNStack.Append(",Target Site:" + ex1.TargetSite?.ToString());

        ex1 = ex1.InnerException;
        i++;
      }
    }

    /// <summary>
    /// Dictionary.Add throws ArgumentException when the key is already present and
    /// ArgumentNullException for a null key, so each key can be added only once per response.
    /// </summary>
    public void AddPara(string key, object value)
    {
      _Paras.Add(key, value);
    }

    /// <summary>
    /// Creates every buffer and the parameter dictionary so the appending members work without null
    /// checks; InsertedRecords and UpdatedRecords keep their default of 0.
    /// </summary>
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
      _ErrorMessage = new StringBuilder();

      messageToUser = string.Empty;
    }

    /// <summary>
    /// Chains to the parameterless constructor first so all buffers exist, then sets the debug
    /// switch.
    /// </summary>
    public BatchResponse(bool IsDebugMode)
      : this()
    {
      _DebugMode = IsDebugMode;
    }

    /// <summary>
    /// Builds XML-like text in a fixed order: success flag, parameters, total and success counts,
    /// info, errors, then the exception text. InsertedRecords and UpdatedRecords do not appear in
    /// the output, and the Debug section is added only when DebugMode is true.
    /// </summary>
    public string toString()
    {
      StringBuilder sb = new StringBuilder();
      sb.AppendLine("<BatchResponse>");

      sb.AppendLine("<SuccessFlag>");
      sb.AppendLine(SuccessFlag.ToString());
      sb.AppendLine("</SuccessFlag>");

      sb.AppendLine("<Paras>");
      sb.AppendLine(Paras);
      sb.AppendLine("</Paras>");

      sb.AppendLine("<TotalRecords>");
      sb.AppendLine(TotalRecords.ToString());
      sb.AppendLine("</TotalRecords>");

      sb.AppendLine("<SuccessRecords>");
      sb.AppendLine(SuccessRecords.ToString());
      sb.AppendLine("</SuccessRecords>");

      sb.AppendLine("<Info>");
      sb.AppendLine(Info.ToString());
      sb.AppendLine("</Info>");

      // The Errors section is written only when this condition holds, so an empty ErrorMessage
      // buffer produces no Errors tags.
      if (StringUtil.IsNotNull(ErrorMessage) && ErrorMessage.Length > 0)
      {
        sb.AppendLine("<Errors>");
        sb.AppendLine(ErrorMessage.ToString());
        sb.AppendLine("</Errors>");
      }

      sb.AppendLine("<ExceptionMessageNStack>");
      sb.AppendLine(ExceptionMessageNStack);
      sb.AppendLine("</ExceptionMessageNStack>");

      sb.AppendLine("</BatchResponse>");

      if (DebugMode)
      {
        sb.AppendLine("<Debug>");
        sb.AppendLine(Debug.ToString());
        sb.AppendLine("</Debug>");
      }

      return sb.ToString();
    }

    [DataMember]
    public string MessageToUser { get { return messageToUser; } set { messageToUser = value; } }
  }
}
