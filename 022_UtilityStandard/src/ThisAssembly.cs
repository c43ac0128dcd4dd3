/// <summary>
/// Class for accessing attributes specified by the project.  Including those added from
/// source control bindings.
/// </summary>
internal class ThisAssembly
{
	/// <summary>
	/// Source control information for the project.
	/// </summary>
	public class Git
	{
		/// <summary>
		/// Set when the working tree had uncommitted changes at build time; IsDirtyString is the
		/// same flag as text for string-only consumers.
		/// </summary>
		public const bool IsDirty = true;
		public const string IsDirtyString = "true";
		public const string RepositoryUrl = "https://repo.example/team/dotnet-product.git";
		public const string Branch = "undefined";
		public const string Commit = "ca17e7711";
		public const string Sha = "ca17e771161b7f22d5235787d8de0e9eda23a314";
		public const string CommitDate = "2026-05-28T14:19:27+05:30";
		/// <summary>
		/// Commits counted since BaseTag; "0" means the build sits exactly on that tag.
		/// </summary>
		public const string Commits = "0";
		public const string Tag = "v3.4.51.0";
		public const string BaseTag = "v3.4.51.0";

		public class BaseVersion
		{
			/// <summary>
			/// Version parts are strings, not numbers, so compare them numerically only after
			/// parsing.
			/// </summary>
			public const string Major = "3";
			public const string Minor = "4";
			public const string Patch = "51";
		}
		
		public class SemVer
		{
			public const string Major = "3";
			public const string Minor = "4";
			public const string Patch = "51";
			public const string Label = "";
			public const string DashLabel = "";
			/// <summary>
			/// "Tag" means the SemVer values were taken from the tag rather than from a version
			/// file.
			/// </summary>
			public const string Source = "Tag";
		}
	}
}
