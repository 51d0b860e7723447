/*
 * Supplies properties-window data for explorer nodes whose declared element is a namespace. The
 * grid data adds the qualified name to the assembly data built by AssemblyGridData. IsApplicable
 * and CreateGridData apply the same INamespace cast, so a node passes the check exactly when grid
 * data can be made for it.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.ExternalSources.CSharp;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Files;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
  [SolutionFeaturePart]
  public class NamespaceNodePropertiesProvider : DeclaredElementNodePropertiesProvider
  {
    public NamespaceNodePropertiesProvider([NotNull] IPsiFiles psiFiles)
      : base(psiFiles) {}

    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      var node = GetDeclaredElement(explorerNode) as INamespace;
      return node != null;
    }

    protected override object CreateGridData(IDeclaredElement declaredElement, IExplorerNode explorerNode)
    {
      var ns = declaredElement as INamespace;
      // The assembly file may be null; the grid data constructor accepts a nullable file.
      return ns == null ? null : new NamespaceGridData(ns, explorerNode.TryGetAssemblyFile());
    }

    private class NamespaceGridData : AssemblyGridData
    {
      public NamespaceGridData([NotNull] INamespace ns, [CanBeNull] IAssemblyFile assemblyFile) : base(assemblyFile)
      {
        QualifiedName = ns.QualifiedName;
      }

      [Category("Namespace"), ReadOnly(true)]
      public string QualifiedName { get; set; }

      public override int GetHashCode()
      {
        // XOR folds the qualified name into the base hash, so the hash changes with both parts.
        return base.GetHashCode() ^ QualifiedName.GetHashCode();
      }
    }
  }
}
