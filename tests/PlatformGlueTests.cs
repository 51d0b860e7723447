using System.Collections.Generic;
using System.IO;
using System.Linq;
using JetBrains.Application.Components;
using JetBrains.Application.Threading;
using JetBrains.DataFlow;
using JetBrains.DotPeek.Hacks;
using JetBrains.DotPeek.ReSharper;
using JetBrains.ProjectModel.Impl;
using JetBrains.ProjectModel.Model2.Assemblies.Impl;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.Util;
using Xunit;

namespace JetBrains.DotPeek.Tests
{
  /// <summary>The platform glue of Hacks/ and ReSharper/: the rules of its own code (its start is checked with the program's).</summary>
  public class PlatformGlueTests
  {
    private static SolutionImpl Solution(LifetimeDefinition lifetime)
    {
      var solution = new SolutionImpl(lifetime, FileSystemPath.Parse("/tmp/Glue.sln"), new ComponentContainer(lifetime.Lifetime, "Shell"), new ShellLocks());
      solution.Container.Register(typeof(AssemblyCollection));
      solution.Container.Register(typeof(PsiServices));
      solution.Container.Compose();
      solution.GetComponent<AssemblyCollection>().AddRef(FileSystemPath.Parse(typeof(ShellLocks).Assembly.Location), "test");
      return solution;
    }

    [Fact]
    public void AssembliesDumpListsEachAssemblyWithItsMvidThenItsFiles()
    {
      var lifetime = Lifetimes.Define(Lifetime.Eternal);
      try
      {
        var collection = Solution(lifetime).GetComponent<AssemblyCollection>();
        var assembly = collection.GetAllAssemblies().Single();
        var text = new StringWriter();
        new AssembliesDump(collection).Dump(text);
        Assert.Equal(new[] { "* " + assembly.FullAssemblyName + " " + assembly.Mvid, "  - " + typeof(ShellLocks).Assembly.Location },
          text.ToString().TrimEnd().Split('\n').Select(l => l.TrimEnd('\r')));
      }
      finally
      {
        lifetime.Terminate();
      }
    }

    private class Properties : IPsiSourceFileProperties
    {
      public bool ShouldBuildPsi { get; set; } = true;
      public bool ProvidesCodeModel => true;
      public bool IsGeneratedFile => true;
      public bool IsICacheParticipant => true;
      public bool IsNonUserFile => true;
      public IEnumerable<string> GetPreImportedNamespaces() => new[] { "System" };
      public string GetDefaultNamespace() => "Glue";
      public ICollection<PreProcessingDirective> GetDefines() => new PreProcessingDirective[0];
    }

    [Fact]
    public void MiscFilesGetNoCodeModelAndOtherFilesKeepTheirProperties()
    {
      var provider = new DotPeekMiscFilesProjectPsiSourceFilePropertiesProvider();
      var lifetime = Lifetimes.Define(Lifetime.Eternal);
      try
      {
        var misc = Solution(lifetime).MiscFilesProject;
        var other = new ProjectImpl("Other", System.Guid.NewGuid());
        var properties = new Properties();

        var wrapped = provider.GetPsiProperties(properties, misc, null, null);
        Assert.False(wrapped.ShouldBuildPsi);
        Assert.False(wrapped.ProvidesCodeModel);
        Assert.True(wrapped.IsGeneratedFile && wrapped.IsNonUserFile && wrapped.IsICacheParticipant);
        Assert.Equal("Glue", wrapped.GetDefaultNamespace());
        Assert.Same(properties, provider.GetPsiProperties(properties, other, null, null));
        var notBuilt = new Properties { ShouldBuildPsi = false };
        Assert.Same(notBuilt, provider.GetPsiProperties(notBuilt, misc, null, null));
        Assert.Null(provider.GetPsiProperties(null, misc, null, null));
      }
      finally
      {
        lifetime.Terminate();
      }
    }
  }
}
