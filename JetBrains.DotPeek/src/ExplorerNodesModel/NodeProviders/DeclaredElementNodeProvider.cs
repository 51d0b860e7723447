/*
 * Supplies the children of explorer nodes that wrap declared elements. A namespace expands into
 * the type elements found in its module's declarations cache. A type expands into its members,
 * leaving out accessors. A live-bound setting decides whether compiler-generated elements are
 * filtered out, and each change of it requests a full rebuild of the assembly explorer.
 * HasChildrenFast answers for types from constructors and the own-members symbol table without
 * building nodes, while HasChildren sends anything that is not a plain type member to the base
 * class.
 */
using System.Collections.Generic;
using System.Linq;
using JetBrains.Application;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.DotPeek.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.DotPeek.Settings;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.Application.Threading;
using JetBrains.ReSharper.Psi.Resolve;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders
{
  [DotPeekApplicableProvider]
  public class DeclaredElementNodeProvider : ExplorerNodesProviderBase
  {
    private readonly Lifetime myLifetime;
    private readonly ISolution mySolution;
    private readonly CacheManager myCacheManager;
    private readonly IShellLocks myShellLocks;
    private readonly IProperty<bool> myShowCompilerGeneratedCode;

    public DeclaredElementNodeProvider(Lifetime lifetime, ISolution solution, CacheManager cacheManager, IShellLocks shellLocks, ISettingsStore settingsStore)
    {
      myLifetime = lifetime;
      mySolution = solution;
      myCacheManager = cacheManager;
      myShellLocks = shellLocks;
      // The setting is bound in the solution's context and read as a property that follows later
      // edits of the setting for as long as the lifetime lasts.
      myShowCompilerGeneratedCode = settingsStore.BindToContextLive(lifetime, ContextRange.Smart(solution))
        .GetValueProperty(lifetime, (DecompilerSettings settings) => settings.ShowCompilerGeneratedCode);
      // Each later change of the setting calls ProcessSettingChanged; the subscription ends with
      // the same lifetime.
      myShowCompilerGeneratedCode.Change.Advise_NoAcknowledgement(lifetime, ProcessSettingChanged);
    }

    public override bool IsApplicable(IExplorerNode explorerNode)
    {
      return explorerNode is DeclaredElementNode;
    }

    public override bool HasChildren(IExplorerNode explorerNode)
    {
      var declaredElementNode = explorerNode as DeclaredElementNode;
      if (declaredElementNode == null)
        return false;

      var element = declaredElementNode.Envoy.GetValidDeclaredElement();
      // Methods, fields and other members that are neither types nor namespaces are leaves. A null
      // element, from an envoy that no longer resolves, is not an ITypeMember, so it falls through
      // to the base answer.
      if (!(element is ITypeElement) && !(element is INamespace) && element is ITypeMember)
        return false;

      return base.HasChildren(explorerNode);
    }

    public override bool HasChildrenFast(IExplorerNode explorerNode)
    {
      var declaredElementNode = explorerNode as DeclaredElementNode;
      if (declaredElementNode == null)
        return false;

      var typeElement = declaredElementNode.Envoy.GetValidDeclaredElement() as ITypeElement;

      // hide delegate nodes from Explorer
      if (!myShowCompilerGeneratedCode.Value && typeElement is IDelegate)
        return false;

      // Only type elements are answered here. Namespaces and unresolved elements get the base
      // class's quick answer.
      if (typeElement != null)
        return HasMembers(typeElement);

      return base.HasChildrenFast(explorerNode);
    }

    /// <summary>
    /// Reports true as soon as one constructor exists, so the symbol table is only built for types
    /// without constructors. Neither check applies the compiler-generated filter.
    /// </summary>
    private bool HasMembers(ITypeElement typeElement)
    {
      if (typeElement.Constructors.Any())
        return true;

      var symbolTable = typeElement.GetOwnMembersSymbolTable(SymbolTableMode.FULL);
      var names = symbolTable.Names();
      return names.Any();
    }

    public override ICollection<IExplorerNode> GetChildren(IExplorerNode explorerNode)
    {
      var declaredElementNode = explorerNode as DeclaredElementNode;
      if (declaredElementNode == null)
        return EmptyList<IExplorerNode>.InstanceList;
      var element = declaredElementNode.Envoy.GetValidDeclaredElement();
      if (element != null)
      {
        var namespaceElement = element as INamespace;
        if (namespaceElement != null)
        {
          var psiModule = GetPsiModule(explorerNode);
          if (psiModule == null)
            return EmptyList<IExplorerNode>.InstanceList;
          var declarationsCache = myCacheManager.GetDeclarationsCache(psiModule, false, true);
          // A namespace node lists only its directly nested types; nested namespaces are listed
          // flat by NamespacesProvider instead. Each child gets this node as its parent, which
          // takes part in the child's equality.
          var envoys = FilterCompilerGeneratedNodes(namespaceElement.GetNestedTypeElements(declarationsCache)).ToEnvoys();
          return envoys.Select(envoy => (IExplorerNode)new DeclaredElementNode(envoy, explorerNode.Model, explorerNode)).ToList();
        }

        var typeElement = element as ITypeElement;
        // Delegates never expand here, whatever the setting says.
        if (typeElement != null && !(typeElement is IDelegate))
        {
          // Accessors are dropped, so property and event getters and setters do not appear as
          // separate children.
          var envoys = FilterCompilerGeneratedNodes(typeElement.GetMembers()).
            Where(x => !(x is IAccessor)).ToEnvoys();
          return envoys.Select(envoy => (IExplorerNode)new DeclaredElementNode(envoy, explorerNode.Model, explorerNode)).ToList();
        }
      }
      return EmptyList<IExplorerNode>.InstanceList;
    }

    /// <summary>
    /// When the setting is on, the sequence is returned unchanged. Otherwise a lazy Where is
    /// returned, which runs once the caller enumerates it in ToEnvoys.
    /// </summary>
    private IEnumerable<T> FilterCompilerGeneratedNodes<T>(IEnumerable<T> members) where T : IAttributesOwner
    {
      return myShowCompilerGeneratedCode.Value ? members : members.Where(x => !x.IsCompilerGenerated());
    }

    /// <summary>
    /// Nodes already built were filtered with the old value, so the whole explorer is asked to
    /// update, not just the affected nodes.
    /// </summary>
    private void ProcessSettingChanged()
    {
      mySolution.GetComponent<AssemblyExplorerManager>().RequestFullUpdate();
    }
  }
}
