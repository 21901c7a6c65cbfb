// The csproj's <InternalsVisibleTo> item is not applied while GenerateAssemblyInfo is false, so the attribute is given here.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("DataMatch.Tests")]
