namespace PermitServiceLayer.Util
{
    /// <summary>
    /// Ids of special-condition rules that a service treats apart. The trailer control length rule
    /// is rule 28; its message takes the HTA single-operate length as {0}.
    /// </summary>
    public enum ValidationType
    {
        TrailerControlLength28 = 28
    }
}
