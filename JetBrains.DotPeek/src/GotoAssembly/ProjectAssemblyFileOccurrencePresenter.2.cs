/*
 * Fills a menu item descriptor for an assembly file occurrence. The text is the file name, plus a
 * grey suffix naming the container's directory when the file is inside a container. The icon
 * appears both in front of the text and as the tail glyph. The right-hand grey text shows name,
 * version, platform and framework, or, when that text is empty, the module name together with its
 * tooltip. Any other occurrence type makes Present return false without touching the descriptor.
 */
namespace JetBrains.DotPeek.GotoAssembly
{
  using JetBrains.Application.Parts;
  using JetBrains.Application.UI.Controls.JetPopupMenu;
  using JetBrains.ProjectModel;
  using JetBrains.ReSharper.Feature.Services.Navigation.Goto.Misc;
  using JetBrains.ReSharper.Feature.Services.Occurrences;
  using JetBrains.ReSharper.Feature.Services.Resources;
  using JetBrains.ReSharper.Feature.Services.Util;
  using JetBrains.UI.RichText;
  using JetBrains.Util.NetFX.Media.Colors;

  [OccurrencePresenter(Instantiation.DemandAnyThreadSafe)]
  public class ProjectAssemblyFileOccurrencePresenter : IOccurrencePresenter
  {
    private readonly ProjectModelElementPresentationService myPMEPresentationServices;

    public ProjectAssemblyFileOccurrencePresenter(ProjectModelElementPresentationService pmePresentationServices)
    {
      myPMEPresentationServices = pmePresentationServices;
    }

    public bool Present(IMenuItemDescriptor descriptor, IOccurrence occurrence, OccurrencePresentationOptions options)
    {
      var assemblyOccurrence = occurrence as ProjectAssemblyFileOccurrence;
      if (assemblyOccurrence == null) return false;

      var assemblyFile = assemblyOccurrence.AssemblyFile;
      var assembly = assemblyFile.Assembly;
      var location = assemblyFile.Location;

      var richText = new RichText(location.Name);
      // Grey style shared by the container suffix and the shortcut text.
      var textStyle = TextStyle.FromForeColor(JetSystemColors.GrayText);

      // When a container path exists, the suffix names the directory that holds the container, not
      // the container itself, formatted through InContainerName_Text.
      var containerPath = location?.ContainerPhysicalPath;
      if (containerPath != null)
        richText.Append(' ', textStyle).Append(Strings.InContainerName_Text.Format(containerPath.Directory.FullPath), textStyle);

      // The descriptor's Tag holds the occurrence itself.
      descriptor.Tag = assemblyOccurrence;
      descriptor.Text = richText;
      descriptor.Icon = myPMEPresentationServices.GetIcon(assemblyFile);
      descriptor.Style = MenuItemStyle.Enabled;
      
      var versionInfo = AssemblyVersionUtil.PresentNameVersionPlatformFramework(assemblyFile);
      // An empty version string triggers the fallback: the module name replaces it, and the
      // tooltip from GetModuleName is assigned; otherwise Tooltip is not set here.
      if (versionInfo == "")
      {
        string tooltip;
        versionInfo = GotoMenuItemUtil.GetModuleName(assembly, out tooltip, false);
        descriptor.Tooltip = tooltip;
      }
      descriptor.ShortcutText = new RichText(versionInfo, textStyle);
      // The icon from the same service call is reused as the tail glyph.
      descriptor.TailGlyph = myPMEPresentationServices.GetIcon(assemblyFile);

      return true;
    }

    public bool IsApplicable(IOccurrence occurrence) => occurrence is ProjectAssemblyFileOccurrence;
  }
}
