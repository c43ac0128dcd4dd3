namespace GenUtil.Util
{
    /// <summary>
    /// Email fields shared across modules.
    /// </summary>
    public interface IEmailVo
    {
        string Subject { get; set; }
        bool IsUseXmlDocumentToTransfor { get; set; }
        string WorkGroup { get; set; }//for OSCAR- Email Usage
        string Status { get; set; } // Email Status
    }
}
