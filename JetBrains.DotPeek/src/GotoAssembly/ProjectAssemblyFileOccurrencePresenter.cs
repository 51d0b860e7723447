/*
 * Builds the popup menu entry for a ProjectAssemblyFileOccurrence and reports whether it handled
 * the occurrence. The entry shows the file name with its directory in gray, the assembly file's
 * icon both as the icon and as the tail glyph, and a gray shortcut-side label. Any other
 * occurrence type returns false and leaves the descriptor untouched.
 */
using System.Drawing;
using JetBrains.Application.UI.Controls.JetPopupMenu;
using JetBrains.ReSharper.Feature.Services.Goto;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Feature.Services.Util;
using JetBrains.UI.RichText;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoAssembly
{
  [OccurrencePresenter]
  public class ProjectAssemblyFileOccurrencePresenter : IOccurrencePresenter
  {
    private readonly ProjectModelElementPresentationService myPMEPresentationServices;

    public ProjectAssemblyFileOccurrencePresenter(ProjectModelElementPresentationService pmePresentationServices)
    {
      myPMEPresentationServices = pmePresentationServices;
    }

    public bool Present(IMenuItemDescriptor descriptor, IOccurrence occurrence, OccurrencePresentationOptions options)
    {
      var projectOccurrence = occurrence as ProjectAssemblyFileOccurrence;

      if (projectOccurrence == null) return false;

      var assemblyFile = projectOccurrence.AssemblyFile;
      var assembly = assemblyFile.Assembly;
      var assemblyFilePath = assemblyFile.Location;

      // For example, a file at C:\lib\Foo.dll reads "Foo.dll (in C:\lib)", with the part in
      // parentheses in the gray system text colour.
      var text = (RichText) assemblyFilePath.Name;
      var extraInfoStyle = TextStyle.FromForeColor(SystemColors.GrayText);
      text.Append($" (in {assemblyFilePath.Directory.FullPath})", extraInfoStyle);

      descriptor.Tag = projectOccurrence;
      descriptor.Text = text;
      descriptor.Icon = myPMEPresentationServices.GetIcon(assemblyFile);
      descriptor.Style = MenuItemStyle.Enabled;
      // When PresentNameVersionPlatform yields an empty string, the label falls back to the module
      // name from GotoMenuItemUtil.GetModuleName, called with false.
      var platformInfo = AssemblyVersionUtil.PresentNameVersionPlatform(assemblyFile);
      if (platformInfo == "")
        platformInfo = GotoMenuItemUtil.GetModuleName(assembly, false);
      descriptor.ShortcutText = new RichText(platformInfo, extraInfoStyle);
      descriptor.TailGlyph = myPMEPresentationServices.GetIcon(assemblyFile);
      return true;
    }

    public bool IsApplicable(IOccurrence occurrence)
    {
      return occurrence is ProjectAssemblyFileOccurrence;
    }
  }
}
