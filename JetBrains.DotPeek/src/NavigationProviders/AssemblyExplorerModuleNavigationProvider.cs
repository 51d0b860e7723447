/*
 * Handles IAssembly targets by returning a single point that locates the assembly in the explorer
 * tree of the solution given at construction. That point replaces the base points. Any other
 * target leaves the base points untouched.
 */
using System;
using System.Collections.Generic;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Feature.Services.Navigation;
using JetBrains.DotPeek.AssemblyExplorer.Navigation;

namespace JetBrains.DotPeek.NavigationProviders
{
  [NavigationProvider]
  public class AssemblyExplorerModuleNavigationProvider : INavigationProvider
  {
    private readonly ISolution mySolution;

    public AssemblyExplorerModuleNavigationProvider(ISolution solution)
    {
      mySolution = solution;
    }

    public IEnumerable<Type> GetSupportedTargetTypes()
    {
      return new[] { typeof (IAssembly) };
    }

    public IEnumerable<INavigationPoint> CreateNavigationPoints(object target, IEnumerable<INavigationPoint> basePoints)
    {
      var assembly = target as IAssembly;
      if (assembly == null) return basePoints;

      return new[] { new ModuleInAssemblyExplorerNavigationPoint(assembly, mySolution) };
    }

    public double Priority
    {
      get { return 10; }
    }
  }
}
