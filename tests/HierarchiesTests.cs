using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ICSharpCode.Decompiler.TypeSystem;
using JetBrains.Application.Components;
using JetBrains.Application.DataContext;
using JetBrains.DotPeek.AssemblyExplorer;
using JetBrains.DotPeek.ContextSearches;
using JetBrains.ReSharper.Feature.Services.Navigation.Requests;
using JetBrains.ReSharper.Feature.Services.Occurrences;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Actions;
using JetBrains.ReSharper.Features.Navigation.Features.FindHierarchy;
using JetBrains.Application.Settings;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DotPeek.ExplorerNodesModel;
using JetBrains.DotPeek.ExplorerNodesModel.Presenters;
using JetBrains.DotPeek.GotoAssembly;
using JetBrains.DotPeek.Hierarchies.MembersHierarchy;
using JetBrains.DotPeek.Hierarchies.TypeHierarchy;
using JetBrains.DotPeek.OpenFromGac;
using JetBrains.ProjectModel.Impl;
using JetBrains.Application.Environment.Components;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Features.Inspections.Hierarchies.Core.Hierarchies;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Caches;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.ReSharper.Psi.Search;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  public class HierarchiesTests
  {
    /// <summary>The shell's type and members hierarchy factories (the program's) over the program's assembly in the open solution.</summary>
    [Fact]
    public void TypeAndMembersHierarchiesShowExternalBasesAndHidesCompilerGeneratedInheritorsUntilTheSettingShowsThem()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        var shell = JetBrains.ReSharper.Resources.Shell.Shell.Instance;
        var module = (AssemblyPsiModule) solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(typeof(GacScanner).Assembly.Location), "test").Assembly.PsiModule;
        var enumerable = module.Wrap(module.TypeSystem.FindType(KnownTypeCode.IEnumerableOfT).GetDefinition());
        var factory = shell.GetComponent<DotPeekTypeHierarchyDescriptorFactory>();
        IEnumerable<string> Below(HierarchyDescriptorBase d) => Assert.Single(d.Model.Roots).Children.Select(n => n.DataValue.ToString());

        var subtypes = factory.Create(enumerable, TypeHierarchyViewStyle.Subtypes, true);
        Assert.Empty(Below(subtypes));
        // IEnumerable is of an assembly that the tree does not hold: the program's reference to it is resolved, and the view keeps it although asked to leave out external elements.
        Assert.Contains("System.Collections.IEnumerable", Below(factory.Create(enumerable, TypeHierarchyViewStyle.Supertypes, true)));
        shell.GetComponent<ISettingsStore>().BindToContextTransient(ContextRange.ApplicationWide).SetValue((DecompilerSettings s) => s.ShowCompilerGeneratedCode, true);
        var stateMachine = typeof(GacScanner).GetNestedTypes(BindingFlags.NonPublic).First(t => t.Name.StartsWith("<Collect>"));
        Assert.Contains(stateMachine.FullName, Below(subtypes));

        // A members hierarchy lists the direct base members only, and keeps the external ones as the type hierarchy does.
        ITypeMember Member(System.Type type, string name) => module.Wrap(module.TypeSystem.MainModule.GetDefinition(
          (System.Reflection.Metadata.TypeDefinitionHandle) System.Reflection.Metadata.Ecma335.MetadataTokens.EntityHandle(type.MetadataToken))).GetMembers().Single(m => m.ShortName == name);
        var members = shell.GetComponent<DotPeekMembersHierarchyDescriptorFactory>();
        Assert.Equal(new[] { "M:JetBrains.DotPeek.ExplorerNodesModel.ExplorerNodePresenterBase.Present" },
          Below(members.Create(Member(typeof(BaseTypesNodePresenter), "Present"), TypeHierarchyViewStyle.Supertypes, true)).Select(m => m.Split('(')[0]));
        Assert.Equal(new[] { "M:System.Object.ToString" }, Below(members.Create(Member(typeof(ProjectAssemblyFileOccurrence), "ToString"), TypeHierarchyViewStyle.Supertypes, true)));
      });
    }

    /// <summary>
    /// A member overridden in another assembly (the platform's inheritors search, overridden by the program's), selected in the
    /// Assembly Explorer: Derived Symbols and Type Hierarchy, run by their ids, find the override and list it below the member;
    /// an interface method's implementations count the explicit ones.
    /// </summary>
    [Fact]
    public void DerivedSymbolsAndHierarchyOfAMemberReachItsOverrideInAnotherAssembly()
    {
      AssemblyExplorerTests.InSolution(solution =>
      {
        var platform = FileSystemPath.Parse(typeof(SearchInheritorsRequest).Assembly.Location);
        var program = FileSystemPath.Parse(ProgramRun.ExePath);
        var tree = AssemblyExplorerTests.Explorer(solution, program, platform).AssemblyExplorerTreeModel;
        ITypeElement Type(FileSystemPath file, System.Type type)
        {
          var module = (AssemblyPsiModule) solution.GetComponent<AssemblyCollection>().AddRef(file, "test").Assembly.PsiModule;
          return module.Wrap(module.TypeSystem.FindType(new FullTypeName(type.FullName)).GetDefinition());
        }
        DataRuleList Selected(FileSystemPath file, System.Type type, string name)
          => AssemblyExplorerTests.Selected(ExplorerModelManager.GetInstance(solution).LocateNodes(Type(file, type).GetMembers().Single(m => m.ShortName == name), tree).Single());
        var context = Selected(platform, typeof(SearchInheritorsRequest), "Search");

        // Each found in the module of its own assembly, where navigation takes it.
        string Found(object occurrence) => ((DeclaredElementOccurrence) occurrence).GetDeclaredElement() is ITypeMember m ? m.Module.Name + " " + m : null;
        var overriding = "JetBrains.DotPeek M:" + typeof(DotPeekSearchInheritorsRequest).FullName + ".Search(JetBrains.Application.Progress.IProgressIndicator)";
        Assert.Equal(new[] { overriding }, AssemblyExplorerTests.Run<GotoInheritorsAction>("GotoInheritors", context).Occurrences.Select(Found));
        Assert.Contains("JetBrains.DotPeek M:" + typeof(PredifinedAssemblyExplorerSettings).FullName + ".JetBrains#Application#Settings#IHaveDefaultSettingsStream#GetDefaultSettingsStream(JetBrains.DataFlow.Lifetime)",
          AssemblyExplorerTests.Run<GotoInheritorsAction>("GotoInheritors", Selected(platform, typeof(IHaveDefaultSettingsStream), "GetDefaultSettingsStream")).Occurrences.Select(Found));
        // The hierarchy goes from the member it overrides through it to the override, from the override too.
        var root = Assert.Single(AssemblyExplorerTests.Run<BrowseTypeHierarchyAction>("BrowseTypeHierarchy", context).Descriptor.Model.Roots);
        Assert.Equal(new[] { overriding }, Assert.Single(root.Children).Children.Select(n => Found(n.DataValue)));
        var top = AssemblyExplorerTests.Run<BrowseTypeHierarchyAction>("BrowseTypeHierarchy", Selected(program, typeof(DotPeekSearchInheritorsRequest), "Search")).Descriptor.Model.Roots;
        Assert.Equal(Found(root.DataValue), Found(Assert.Single(top).DataValue));
        // The type hierarchy takes a base type of another assembly in that assembly's module too.
        var supertypes = JetBrains.ReSharper.Resources.Shell.Shell.Instance.GetComponent<DotPeekTypeHierarchyDescriptorFactory>()
          .Create(Type(program, typeof(DotPeekSearchInheritorsRequest)), TypeHierarchyViewStyle.Supertypes, false);
        Assert.Contains(typeof(SearchInheritorsRequest).Assembly.GetName().Name + " " + typeof(SearchInheritorsRequest).FullName,
          Assert.Single(supertypes.Model.Roots).Children.Select(n => Found(n.DataValue)));
      });
    }
  }
}
