namespace Utility.Standard.Dto.Enterprise
{
  /// <summary>
  /// Creates Serializable KeyValue object
  /// </summary>
  public class SerializableKeyValue
  {
    /// <summary>
    /// Key and value are plain strings with no validation, so either may be null or repeated across
    /// instances.
    /// </summary>
    private string key;
    private string value;

    /// <summary>
    /// Get and Set for Key property of the Object
    /// </summary>
    public string Key
    {
        get{return key;}
        set{key = value;}
    }

    /// <summary>
    /// Get and Set for Value property of the Object
    /// </summary>
    public string Value
    {
        get{return this.value;}
        set{this.value = value;}
    }
  }
}
