/*
 * Holds one letter template record in fourteen private fields, each reachable both through a
 * property and through a get/set method pair that read and write the same field. The copy
 * constructor copies every field of another instance. getString turns the record into one string:
 * it encrypts the text form of each field with DtoEncryptDecrypt and joins the pieces with "##".
 * setObject reverses this: it hands such a string to DtoEncryptDecrypt.stringDecryption, gets back
 * an array of parts, and parses them into the fields. Both methods list the fields in one fixed
 * order, which is not the order the fields are declared in.
 */
using System;

namespace Utility.Standard.Dto.OO;

public class LetterTemplateDto
{
    
    /// <summary>
    /// Creation timestamp. DateTime.MinValue, the default, is the value getString writes as an
    /// empty part and the value setObject restores from an empty part.
    /// </summary>
    private DateTime createTs;

    
    /// <summary>
    /// The string fields start as null, because the null! initialisers only silence nullable
    /// warnings. getString writes a null as an empty part and setObject stores that empty part as
    /// it is, so after a round trip the field holds an empty string rather than null.
    /// </summary>
    private string createUserid = null!;

    
    private string description = null!;

    
    private DateTime effDt;
    
    private DateTime expDt;

    
    private string fileName = null!;

    
    private DateTime lastUpdTs;

    
    private string lastUpdUserid = null!;

    
    private string templateCategory=null!;

    
    private string templateType = null!;

    
    private string templateId = null!;

    
    private string templateStat = null!;

    
    /// <summary>
    /// Written with Convert.ToString and read back with Convert.ToInt32, so in a string made by
    /// getString this part is never empty.
    /// </summary>
    private int templateVersion;

    
    
    private string application=null!;

    public LetterTemplateDto() { }

    /// <summary>
    /// Copies all fourteen fields through the source's get methods. Passing null throws
    /// NullReferenceException on the first call.
    /// </summary>
    public LetterTemplateDto(LetterTemplateDto letterTemplate)
    {
        createTs = letterTemplate.getCreateTs();
        createUserid = letterTemplate.getCreateUserid();
        description = letterTemplate.getDescription();
        effDt = letterTemplate.getEffDt();
        expDt = letterTemplate.getExpDt();
        fileName = letterTemplate.getFileName();
        lastUpdTs = letterTemplate.getLastUpdTs();
        lastUpdUserid = letterTemplate.getLastUpdUserid();
        templateCategory = letterTemplate.getTemplateCategory();
        templateId = letterTemplate.getTemplateId();
        templateStat = letterTemplate.getTemplateStat();
        templateVersion = letterTemplate.getTemplateVersion();
        application = letterTemplate.getApplication();
        templateType = letterTemplate.getTemplateType();
    }

    /// <summary>
    /// Each property and the get/set pair after it wrap the same field, so a value set through one
    /// is seen through the other.
    /// </summary>
    public DateTime CreateTs
    {
        get { return createTs; }
        set { createTs = value; }
    }

    public DateTime getCreateTs()
    {
        return createTs;
    }

    public void setCreateTs(DateTime value)
    {
        createTs = value;
    }

    public string CreateUserid
    {
        get { return createUserid; }
        set { createUserid = value; }
    }

    public string getCreateUserid()
    {
        return createUserid;
    }

    public void setCreateUserid(string value)
    {
        createUserid = value;
    }

    public string Description
    {
        get { return description; }
        set { description = value; }
    }

    public string getDescription()
    {
        return description;
    }

    public void setDescription(string value)
    {
        description = value;
    }

    public DateTime EffDt
    {
        get { return effDt; }
        set { effDt = value; }
    }

    public DateTime getEffDt()
    {
        return effDt;
    }

    public void setEffDt(DateTime value)
    {
        effDt = value;
    }

    public DateTime ExpDt
    {
        get { return expDt; }
        set { expDt = value; }
    }

    public DateTime getExpDt()
    {
        return expDt;
    }

    public void setExpDt(DateTime value)
    {
        expDt = value;
    }

    public string FileName
    {
        get { return fileName; }
        set { fileName = value; }
    }

    public string getFileName()
    {
        return fileName;
    }

    public void setFileName(string value)
    {
        fileName = value;
    }

    public DateTime LastUpdTs
    {
        get { return lastUpdTs; }
        set { lastUpdTs = value; }
    }

    public DateTime getLastUpdTs()
    {
        return lastUpdTs;
    }

    public void setLastUpdTs(DateTime value)
    {
        lastUpdTs = value;
    }

    public string LastUpdUserid
    {
        get { return lastUpdUserid; }
        set { lastUpdUserid = value; }
    }

    public string getLastUpdUserid()
    {
        return lastUpdUserid;
    }

    public void setLastUpdUserid(string value)
    {
        lastUpdUserid = value;
    }

    public string TemplateCategory
    {
        get { return templateCategory; }
        set { templateCategory = value; }
    }

    public string getTemplateCategory()
    {
        return templateCategory;
    }

    public void setTemplateCategory(string value)
    {
        templateCategory = value;
    }

    public string TemplateType
    {
        get { return templateType; }
        set { templateType = value; }
    }

    public string getTemplateType()
    {
        return templateType;
    }

    public void setTemplateType(string value)
    {
        templateType = value;
    }

    public string TemplateId
    {
        get { return templateId; }
        set { templateId = value; }
    }

    public string getTemplateId()
    {
        return templateId;
    }

    public void setTemplateId(string value)
    {
        templateId = value;
    }

    public string TemplateStat
    {
        get { return templateStat; }
        set { templateStat = value; }
    }

    public string getTemplateStat()
    {
        return templateStat;
    }

    public void setTemplateStat(string value)
    {
        templateStat = value;
    }

    public int TemplateVersion
    {
        get { return templateVersion; }
        set { templateVersion = value; }
    }

    public int getTemplateVersion()
    {
        return templateVersion;
    }

    public void setTemplateVersion(int value)
    {
        templateVersion = value;
    }

    public string Application
    {
        get { return application; }
        set { application = value; }
    }

    public string? getApplication()
    {
        return application;
    }

    public void setApplication(string value)
    {
        application = value;
    }

    /// <summary>
    /// Writes the parts in this order: createTs, createUserid, description, effDt, expDt, fileName,
    /// lastUpdTs, lastUpdUserid, templateCategory, templateId, templateStat, templateVersion,
    /// application, templateType. Each part is encrypted on its own and followed by "##", the last
    /// part included.
    /// </summary>
    public string getString()
    {
        string returnStr = "";

        // A new DtoEncryptDecrypt is created on each call; the DTO keeps no instance of it.
        var dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();

        try
        {
            // Dates use DateTime.ToString, which follows the current culture's default pattern and
            // carries no fractional seconds, so a round trip keeps the time only to the second.
            // setObject parses with the current culture as well, so both sides need matching
            // cultures. For example, a record with only templateVersion = 2 set gives empty
            // encrypted parts for every date and string and an encrypted "2" in the twelfth slot.
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getCreateTs() == DateTime.MinValue ? "" : getCreateTs().ToString()) + "##";
            // A null string becomes empty and any other string is trimmed, so surrounding spaces
            // are lost; for example, "  A1 " is stored as "A1".
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getCreateUserid() == null ? "" : getCreateUserid().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getDescription() == null ? "" : getDescription().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getEffDt() == DateTime.MinValue ? "" : getEffDt().ToString()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getExpDt() == DateTime.MinValue ? "" : getExpDt().ToString()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getFileName() == null ? "" : getFileName().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getTemplateCategory() == null ? "" : getTemplateCategory().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getTemplateId() == null ? "" : getTemplateId().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getTemplateStat() == null ? "" : getTemplateStat().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(Convert.ToString(getTemplateVersion())) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getApplication() == null ? "" : getApplication().Trim()) + "##";
            returnStr = returnStr + dtoEncryptDecrypt.stringEncryption(getTemplateType() == null ? "" : getTemplateType().Trim()) + "##";

        }
        catch (Exception ex)
        {
            // Any failure in encryption or conversion reaches the caller, so a partly built string
            // is never returned.
            throw ex;
        }

        return returnStr;
    }

    /// <summary>
    /// Refills this instance from a string made by getString. It asks stringDecryption for 14 parts
    /// and assigns them through the set methods, in the same order getString wrote them.
    /// </summary>
    public void setObject(string tempString)
    {
        // Must equal the number of parts getString writes. Adding a field means changing both
        // methods and this count together.
        int arraySize = 14;

        string[] stringPart = new string[arraySize];

        var dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();

        try
        {
            int i = 0;

            // The array returned here replaces the one allocated above, and parts 0 to 13 are read
            // from it by index.
            stringPart = dtoEncryptDecrypt.stringDecryption(tempString, arraySize);

            // i++ reads the current part and then advances i, so stringPart[i - 1] in the parse
            // branch names that same part. For example, with i = 0 the test reads part 0, i
            // becomes 1, and Convert.ToDateTime parses part 1 - 1 = 0. An empty part restores
            // DateTime.MinValue.
            setCreateTs(stringPart[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(stringPart[i - 1]));
            setCreateUserid(stringPart[i++]);
            setDescription(stringPart[i++]);
            setEffDt(stringPart[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(stringPart[i - 1]));
            setExpDt(stringPart[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(stringPart[i - 1]));
            setFileName(stringPart[i++]);
            setLastUpdTs(stringPart[i++] == "" ? DateTime.MinValue : Convert.ToDateTime(stringPart[i - 1]));
            setLastUpdUserid(stringPart[i++]);
            setTemplateCategory(stringPart[i++]);
            setTemplateId(stringPart[i++]);
            setTemplateStat(stringPart[i++]);
            // Convert.ToInt32 throws FormatException on an empty or non-numeric part and
            // OverflowException beyond the int range. Nothing is rolled back, so fields assigned
            // before the failing part keep their new values.
            setTemplateVersion(Convert.ToInt32(stringPart[i++]));
            setApplication(stringPart[i++]);
            setTemplateType(stringPart[i++]);
        }
        catch (Exception ex)
        {
            throw ex;
        }

    }
    
}
