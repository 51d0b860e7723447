/*
 * Supplies properties-window data for explorer nodes that resolve to a compiled declared element.
 * IsApplicable and CreateGridData both cast the declared element obtained from the base class to
 * ICompiledElement, so a node qualifies only when that cast succeeds. The grid data adds the
 * element's text and metadata token to the assembly data collected by AssemblyGridData.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
  [SolutionFeaturePart]
  public class CompiledElementNodePropertiesProvider : DeclaredElementNodePropertiesProvider
  {
    public CompiledElementNodePropertiesProvider([NotNull] IPsiFiles psiFiles)
      : base(psiFiles) {}

    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return GetCompiledEntity(explorerNode) != null;
    }

    protected override object CreateGridData(IDeclaredElement declaredElement, IExplorerNode explorerNode)
    {
      var compiledElement = declaredElement as ICompiledElement;
      if (compiledElement == null)
        return null;

      // The grid data is built inside the cookie's using scope, so the ToString and token reads in
      // its constructor run under that compilation context. The cookie is disposed as soon as
      // construction returns.
      using (CompilationContextCookie.GetExplicitUniversalContextIfNotSet())
        return new CompiledElementGridData(compiledElement, explorerNode.TryGetAssemblyFile());
    }

    [CanBeNull]
    private ICompiledElement GetCompiledEntity(IExplorerNode explorerNode)
    {
      return GetDeclaredElement(explorerNode) as ICompiledElement;
    }

    private class CompiledElementGridData : AssemblyGridData
    {
      public CompiledElementGridData([NotNull] ICompiledElement compiledElement, [CanBeNull] IAssemblyFile assemblyFile) : base(assemblyFile)
      {
        Element = compiledElement.ToString();
        var tokenOwner = compiledElement as IMetadataTokenOwner;
        // The token is formatted with the X specifier, which gives uppercase hexadecimal. An
        // element that does not own a metadata token shows a dash instead.
        Token = tokenOwner == null ? "-" : $"{tokenOwner.Token:X}";
      }

      [Category("CompiledElement"), ReadOnly(true)]
      public string Element { get; set; }

      [Category("CompiledElement"), ReadOnly(true)]
      public string Token { get; set; }

      public override int GetHashCode()
      {
        return base.GetHashCode() ^ Element.GetHashCode();
      }
    }
  }
}
