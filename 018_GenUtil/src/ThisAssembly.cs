/// <summary>
/// Holds source-control facts as constants: a dirty flag as both bool and string, the repository,
/// branch, full and short commit hash, commit count and date, and the tag and base tag. It also
/// gives major, minor and patch numbers for the base version and for the semantic version, whose
/// Source names the tag as its origin. The class has no access modifier, so it is internal to this
/// assembly. Constants are inlined where they are used, so readers see the values from their own
/// compile.
/// </summary>
class ThisAssembly {
  public class Git {
    public const bool IsDirty = true;
    public const string RepositoryUrl = "https://repo.example/vendor/permit-product.git";
    public const string Branch = "undefined";
    public const string Sha = "ca17e771161b7f22d5235787d8de0e9eda23a314";
    public const string Commit = "ca17e7711";
    public const string Commits = "0";
    public const string CommitDate = "2026-05-28T14:19:27+05:30";
    public const string Tag = "v3.4.51.0";
    public const string BaseTag = "v3.4.51.0";

    public class BaseVersion {
      public const string Major = "3";
      public const string Minor = "4";
      public const string Patch = "51";
    }

    public class SemVer {
      public const string Major = "3";
      public const string Minor = "4";
      public const string Patch = "51";
      public const string Label = "";
      public const string DashLabel = "";
      public const string Source = "Tag";
    }

    public const string IsDirtyString = "true";
  }
}
