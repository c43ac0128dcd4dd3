/*
 * Holds an exception's details as five plain strings: message, stack trace, help link, source and
 * target site. It copies nothing itself; a caller fills each property, and any property left unset
 * stays null.
 */
namespace Utility.Standard.Vo.Enterprise;

public class ExceptionVo
{
    private string message;

    public string Message
    {
        get { return message; }
        set { this.message = value; }
    }

    private string stackTrace;

    public string StackTrace
    {
        get { return stackTrace; }
        set { this.stackTrace = value; }
    }

    private string helpLink;

    public string HelpLink
    {
        get { return helpLink; }
        set { this.helpLink = value; }
    }

    private string source;

    public string Source
    {
        get { return source; }
        set { this.source = value; }
    }

    private string targetSite;

    public string TargetSite
    {
        get { return targetSite; }
        set { this.targetSite = value; }
    }
}
