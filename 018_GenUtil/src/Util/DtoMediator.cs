namespace GenUtil.Util
{
    /// <summary>
    /// Delimiters of the '#'-delimited DTO strings (see DtoEncryptDecrypt): each field is
    /// escaped with stringEncryption and followed by DOUBLE_HASH.
    /// </summary>
    public static class DtoMediator
    {
        public const string DOUBLE_HASH = "##";
    }
}
