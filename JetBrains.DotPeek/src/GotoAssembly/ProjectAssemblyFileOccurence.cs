/*
 * Wraps one assembly file as a navigation result that has no source text, type or namespace behind
 * it. The constructor captures the file, its location and an envoy. The envoy wraps the file's
 * assembly, or the file itself when it has no assembly. Validity and navigation both go through
 * that envoy, and the presenter reads AssemblyFile to draw the menu entry.
 */
using System;
using JetBrains.IDE;
using JetBrains.Metadata.Reader.API;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.Navigation;
using JetBrains.ReSharper.Feature.Services.Occurences;
using JetBrains.ReSharper.Feature.Services.Occurences.OccurenceInformation;
using JetBrains.ReSharper.Psi;
using JetBrains.UI.PopupWindowManager;
using JetBrains.Util;

namespace JetBrains.DotPeek.GotoAssembly
{
  public class ProjectAssemblyFileOccurence : IOccurence
  {
    private readonly ProjectModelElementEnvoy myProjectModelElementEnvoy;
    private readonly IAssemblyFile myAssemblyFile;
    private readonly FileSystemPath myLocation;
    private OccurenceMergeContext myMergeContext;

    /// <summary>
    /// Throws ArgumentNullException on a null file. The options are stored as given; the
    /// one-argument constructor below passes the default options.
    /// </summary>
    public ProjectAssemblyFileOccurence(IAssemblyFile assemblyFile, OccurencePresentationOptions options)
    {
      if (assemblyFile == null)
        throw new ArgumentNullException("assemblyFile");

      myAssemblyFile = assemblyFile;
      myLocation = myAssemblyFile.Location;
      // The envoy prefers the assembly so Navigate can cast back to IAssembly. When only the file
      // is wrapped, that cast yields null and Navigate returns false.
      IProjectModelElement projectModelElement = myAssemblyFile.Assembly;
      if (projectModelElement == null)
        projectModelElement = myAssemblyFile;
      myProjectModelElementEnvoy = new ProjectModelElementEnvoy(projectModelElement, null);

      PresentationOptions = options;
    }

    public ProjectAssemblyFileOccurence(IAssemblyFile assemblyFile)
      :this(assemblyFile, OccurencePresentationOptions.DefaultOptions)
    {
    }

    public override string ToString()
    {
      return myLocation.FullPath;
    }

    public IAssemblyFile AssemblyFile
    {
      get { return myAssemblyFile; }
    }

    /// <summary>
    /// An assembly file has no text position, so the range is invalid and the three
    /// declared-element getters below return null.
    /// </summary>
    public TextRange GetTextRange()
    {
      return TextRange.InvalidRange;
    }

    public ProjectModelElementEnvoy GetProjectModelElementEnvoy()
    {
      return myProjectModelElementEnvoy;
    }

    public DeclaredElementEnvoy<ITypeMember> GetTypeMember()
    {
      return null;
    }

    public DeclaredElementEnvoy<ITypeElement> GetTypeElement()
    {
      return null;
    }

    public DeclaredElementEnvoy<INamespace> GetNamespace()
    {
      return null;
    }

    public ISolution GetSolution()
    {
      return myAssemblyFile.GetSolution();
    }

    public OccurenceType OccurenceType
    {
      get { return OccurenceType.Occurence; }
    }

    public bool IsValid
    {
      get { return myProjectModelElementEnvoy.IsValid; }
    }

    /// <summary>
    /// Resolves the envoy again at call time. Returns false when it no longer yields a valid
    /// IAssembly, and otherwise whatever the Assembly Explorer navigation reports.
    /// </summary>
    public bool Navigate(ISolution solution, PopupWindowContextSource windowContext, bool transferFocus,
                         TabOptions tabOptions = (TabOptions) 2)
    {
      var assembly = myProjectModelElementEnvoy.GetValidProjectElement() as IAssembly;
      return assembly != null && assembly.NavigateToAssemblyExplorer(windowContext, transferFocus);
    }

    public string DumpToString()
    {
      return "PAFO: " + myProjectModelElementEnvoy;
    }

    public OccurencePresentationOptions PresentationOptions { get; set; }

    /// <summary>
    /// Created on first read and kept in the field, so every later read returns the same context.
    /// </summary>
    public OccurenceMergeContext MergeContext
    {
      get { return myMergeContext ?? (myMergeContext = new OccurenceMergeContext(this)); }
    }
  }
}
