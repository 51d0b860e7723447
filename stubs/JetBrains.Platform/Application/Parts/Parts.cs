// Stand-in for the platform's part attributes: they mark the classes that the component host creates, and in which container.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application.Parts
{
  public enum Instantiation
  {
    LegacyDefault,
    ContainerAsyncAnyThreadSafe,
    ContainerAsyncAnyThreadUnsafe,
    ContainerAsyncPrimaryThread,
    ContainerSyncPrimaryThread,
    DemandAnyThread,
    DemandAnyThreadSafe,
    DemandAnyThreadUnsafe,
    DemandPrimaryThread,
    ActivatedInClient,
    LazyLight,
    // Last, so that the members after it don't take the values of the container kinds.
    ContainerAsc = ContainerAsyncAnyThreadSafe,
  }

  public static class InstantiationEx
  {
    public const Instantiation LegacyDefault = Instantiation.LegacyDefault;
    public const Instantiation LazyLight = Instantiation.LazyLight;

    /// <summary>Demand components are created when first asked for; the others when their container starts.</summary>
    public static bool IsOnDemand(this Instantiation instantiation)
      => instantiation == Instantiation.DemandAnyThread || instantiation == Instantiation.DemandAnyThreadSafe
         || instantiation == Instantiation.DemandAnyThreadUnsafe || instantiation == Instantiation.DemandPrimaryThread
         || instantiation == Instantiation.LazyLight;
  }

  public enum InstantiationRequirement { Default, Instant, DeadlockSafe }

  /// <summary>Which container creates the parts that carry an attribute.</summary>
  public enum PartScope { Shell, Solution, None }

  [MeansImplicitUse, AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
  public abstract class PartAttribute : Attribute
  {
    protected PartAttribute() { }
    protected PartAttribute(Instantiation instantiation) { Instantiation = instantiation; }

    public Instantiation Instantiation { get; set; }

    public InstantiationRequirement Requirement { get; set; }

    public virtual PartScope Scope => PartScope.None;
  }

  public abstract class ShellPartAttribute : PartAttribute
  {
    protected ShellPartAttribute() { }
    protected ShellPartAttribute(Instantiation instantiation) : base(instantiation) { }
    public override PartScope Scope => PartScope.Shell;
  }

  public abstract class SolutionPartAttribute : PartAttribute
  {
    protected SolutionPartAttribute() { }
    protected SolutionPartAttribute(Instantiation instantiation) : base(instantiation) { }
    public override PartScope Scope => PartScope.Solution;
  }

  /// <summary>A value created on first use.</summary>
  public interface ILazy<out T>
  {
    T GetValueSync();
  }

  /// <summary>Runs work once the container it belongs to has been composed.</summary>
  public interface IInitializationStrategy
  {
    void Wait([NotNull] Action action, [NotNull] DataFlow.Lifetime lifetime, [NotNull] string id);
  }
}

namespace JetBrains.Application
{
  using JetBrains.Application.Parts;

  public class ShellComponentAttribute : ShellPartAttribute
  {
    public ShellComponentAttribute() { }
    public ShellComponentAttribute(Instantiation instantiation) : base(instantiation) { }
  }

  public class ShellFeaturePartAttribute : ShellPartAttribute
  {
    public ShellFeaturePartAttribute() { }
    public ShellFeaturePartAttribute(Instantiation instantiation) : base(instantiation) { }
  }
}

namespace JetBrains.Util
{
  using JetBrains.Application.Parts;

  public enum Sharing { Common, Product }

  /// <summary>An environment component lives as long as the shell in this stand-in.</summary>
  public class EnvironmentComponentAttribute : ShellPartAttribute
  {
    public EnvironmentComponentAttribute() { }
    public EnvironmentComponentAttribute(Sharing sharing) { }
  }
}

namespace JetBrains.ProjectModel
{
  using JetBrains.Application.Parts;

  public class SolutionComponentAttribute : SolutionPartAttribute
  {
    public SolutionComponentAttribute() { }
    public SolutionComponentAttribute(Instantiation instantiation) : base(instantiation) { }
  }

  public class SolutionInstanceComponentAttribute : SolutionPartAttribute
  {
    public SolutionInstanceComponentAttribute() { }
    public SolutionInstanceComponentAttribute(Instantiation instantiation) : base(instantiation) { }
  }
}

namespace JetBrains.ReSharper.Psi
{
  using JetBrains.Application.Parts;

  public class SolutionFeaturePartAttribute : SolutionPartAttribute
  {
    public SolutionFeaturePartAttribute() { }
    public SolutionFeaturePartAttribute(Instantiation instantiation) : base(instantiation) { }
  }
}
