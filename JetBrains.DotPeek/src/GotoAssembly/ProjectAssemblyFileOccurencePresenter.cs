/*
 * Draws menu entries for ProjectAssemblyFileOccurence results. IsApplicable accepts no other
 * occurrence type, and Present returns false for any other type without touching the descriptor.
 * An entry shows the file name followed by its folder in gray, the file's icon as both icon and
 * tail glyph, and a gray version-and-platform text as the shortcut.
 */
using System.Drawing;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Occurences;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.UI.PopupMenu;
using JetBrains.UI.RichText;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoAssembly
{
  [OccurencePresenter]
  public class ProjectAssemblyFileOccurencePresenter : IOccurencePresenter
  {
    readonly ProjectModelElementPresentationService myPMEPresententionServices;

    public ProjectAssemblyFileOccurencePresenter(ProjectModelElementPresentationService pmePresententionServices)
    {
      myPMEPresententionServices = pmePresententionServices;
    }

    public bool Present(IMenuItemDescriptor descriptor, IOccurence occurence, OccurencePresentationOptions options)
    {
      var projectAssemblyFileOccurence = occurence as ProjectAssemblyFileOccurence;
      if (projectAssemblyFileOccurence == null)
        return false;

      var assemblyFile = projectAssemblyFileOccurence.AssemblyFile;
      var assembly = assemblyFile.Assembly;
      var location = assemblyFile.Location;

      // Example: a file at C:\lib\Foo.dll shows as "Foo.dll" followed by a gray " (in C:\lib)".
      var richText = (RichText)location.Name;
      var textStyle = TextStyle.FromForeColor(SystemColors.GrayText);
      richText.Append(" (in " + location.Directory.FullPath + ")", textStyle);

      // The tag keeps the occurrence itself on the menu item.
      descriptor.Tag = projectAssemblyFileOccurence;
      descriptor.Text = richText;
      descriptor.Icon = myPMEPresententionServices.GetIcon(assemblyFile);
      descriptor.Style = MenuItemStyle.Enabled;

      var versionPlatform = AssemblyVersionUtil.PresentNameVersionPlatform(assemblyFile);
      // When the version and platform text comes back empty, the assembly's module name is shown
      // instead.
      if (versionPlatform == "")
        versionPlatform = GotoMenuItemUtil.GetModuleName(assembly, false);

      descriptor.ShortcutText = new RichText(versionPlatform, textStyle);
      descriptor.TailGlyph = myPMEPresententionServices.GetIcon(assemblyFile);
      return true;
    }

    public bool IsApplicable(IOccurence occurence)
    {
      return occurence is ProjectAssemblyFileOccurence;
    }
  }
}
