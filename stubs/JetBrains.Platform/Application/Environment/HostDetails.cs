// Stand-in for the platform's product settings location: the user's settings folders of the running program.
using System;
using System.IO;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Application.Environment.Components
{
  /// <summary>Which host's folders are meant; the stand-in has one host, so all give the same folders.</summary>
  public class ApplicationHostDetails
  {
    private ApplicationHostDetails(string name) { Name = name; }

    public string Name { get; }

    [NotNull] public static readonly ApplicationHostDetails Host = new ApplicationHostDetails("Host");
    [NotNull] public static readonly ApplicationHostDetails ApplicationHost = Host;
    [NotNull] public static readonly ApplicationHostDetails NotTesting = Host;
  }

  /// <summary>Which product's and version's folders are meant; the stand-in has one of each.</summary>
  public enum ProductSettingsLocationFlag
  {
    ThisProductThisVersion
  }

  [ShellComponent]
  public class ProductSettingsLocation
  {
    /// <summary>The program's name: that of the running program's entry assembly.</summary>
    [NotNull]
    public static string ProductName => (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(ProductSettingsLocation).Assembly).GetName().Name;

    /// <summary>&lt;local application data&gt;/JetBrains/&lt;program&gt;, made by the caller when needed.</summary>
    [NotNull]
    public FileSystemPath GetUserSettingsNonRoamingDir([CanBeNull] ApplicationHostDetails host = null)
      => FileSystemPath.Parse(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData, System.Environment.SpecialFolderOption.DoNotVerify), "JetBrains", ProductName));

    [NotNull]
    public FileSystemPath GetUserSettingsNonRoamingDir(ProductSettingsLocationFlag flag) => GetUserSettingsNonRoamingDir();

    /// <summary>&lt;application data&gt;/JetBrains/&lt;program&gt;.</summary>
    [NotNull]
    public FileSystemPath GetUserSettingsRoamingDir([CanBeNull] ApplicationHostDetails host = null)
      => FileSystemPath.Parse(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData, System.Environment.SpecialFolderOption.DoNotVerify), "JetBrains", ProductName));
  }
}
