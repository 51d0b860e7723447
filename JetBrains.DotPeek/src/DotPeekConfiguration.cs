/*
 * Makes sure a placeholder solution file exists and exposes its path. As a shell component it is
 * built once per shell. The constructor resolves the host's non-roaming user settings folder and
 * creates it. It writes a minimal empty solution named Default.sln there only when no such file
 * exists, so an existing file is left untouched.
 */
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.Application.BuildScript;
using JetBrains.Application.Components;
using JetBrains.Application.Environment.Components;
using JetBrains.Util;

namespace JetBrains.DotPeek
{
  [ShellComponent]
  public class DotPeekConfiguration {
    readonly FileSystemPath myDefaultSolutionPath;

    public DotPeekConfiguration(ProductSettingsLocation productSettingsLocation) {
      var userSettingsNonRoamingDir = productSettingsLocation.GetUserSettingsNonRoamingDir(ApplicationHostDetails.ApplicationHost);
      userSettingsNonRoamingDir.CreateDirectory();
      myDefaultSolutionPath = userSettingsNonRoamingDir.Combine("Default.sln");
      if (!myDefaultSolutionPath.ExistsFile) {
        myDefaultSolutionPath.WriteAllText(@"
Microsoft Visual Studio Solution File, Format Version 11.00
# Visual Studio 2010
Global
  GlobalSection(SolutionProperties) = preSolution
    HideSolutionNode = FALSE
  EndGlobalSection
EndGlobal
");
      }
    }

    [NotNull]
    public FileSystemPath DefaultSolutionPath
    {
      get { return myDefaultSolutionPath; }
    }
  }
}
