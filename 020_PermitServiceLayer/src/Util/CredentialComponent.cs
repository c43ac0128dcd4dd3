using GenUtil.Util;

namespace PermitServiceLayer.Util
{
    /// <summary>Flag values of the code tables the permit reports filter on.</summary>
    public static class CredentialComponent
    {
        public static class Generic
        {
            /// <summary>A set flag, as in CdLocationDto.excludereadonly.</summary>
            public const string yes = Constants.YES;
        }
    }
}
