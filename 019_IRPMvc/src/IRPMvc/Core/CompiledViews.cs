using Microsoft.AspNetCore.Mvc.ApplicationParts;

// The views under AspNetCoreGeneratedDocument are compiled into this assembly: MVC finds them when
// the assembly is both a controller part and a compiled Razor part.
[assembly: ProvideApplicationPartFactory(typeof(ConsolidatedAssemblyApplicationPartFactory))]
