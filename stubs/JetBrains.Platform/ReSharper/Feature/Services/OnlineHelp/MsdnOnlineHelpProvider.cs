// Stand-in for the platform's online help of .NET framework types and members: the address of the .NET API reference page.
using System;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Feature.Services.OnlineHelp
{
  public class MsdnOnlineHelpProvider
  {
    /// <summary>The reference page of a full type or member name ("System.String"); the version, when given, picks that framework's page.</summary>
    [CanBeNull]
    public static Uri GetMicrosoftUrl([CanBeNull] string keyword, [CanBeNull] string version)
    {
      if (string.IsNullOrWhiteSpace(keyword)) return null;
      var url = "https://learn.microsoft.com/dotnet/api/" + Uri.EscapeDataString(keyword.Trim().ToLowerInvariant());
      return new Uri(version == null ? url : url + "?view=" + Uri.EscapeDataString(version));
    }
  }
}
