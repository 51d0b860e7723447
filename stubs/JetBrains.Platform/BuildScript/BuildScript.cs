// Stand-in for the platform's build script model: the build steps and launcher artifacts are records that the build would consume; nothing here runs them.
using System;
using System.Drawing;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Build
{
  /// <summary>Marks a method that the build runs with its inputs and that yields artifacts.</summary>
  [AttributeUsage(AttributeTargets.Method)]
  public sealed class BuildStepAttribute : Attribute { }

  public interface IArtifact { }
}

namespace JetBrains.Build.Serialization
{
  /// <summary>The name of a static member with its type and assembly, e.g. the launcher's entry point.</summary>
  public sealed class AssemblyQualifiedTypeMemberName : IEquatable<AssemblyQualifiedTypeMemberName>
  {
    public AssemblyQualifiedTypeMemberName([NotNull] string typeName, [NotNull] string memberName, [NotNull] string assemblyName)
    {
      TypeName = typeName;
      MemberName = memberName;
      AssemblyName = assemblyName;
    }

    /// <summary>From an expression that calls the member.</summary>
    public AssemblyQualifiedTypeMemberName([NotNull] Expression<Func<object>> call)
    {
      var body = call.Body is UnaryExpression unary ? unary.Operand : call.Body;
      var member = body is MethodCallExpression method ? method.Method : (MemberInfo) ((MemberExpression) body).Member;
      TypeName = member.DeclaringType.FullName;
      MemberName = member.Name;
      AssemblyName = member.DeclaringType.Assembly.FullName;
    }

    public string TypeName { get; }
    public string MemberName { get; }
    public string AssemblyName { get; }

    [NotNull]
    public AssemblyQualifiedTypeMemberName AsBareAssemblyName()
      => new AssemblyQualifiedTypeMemberName(TypeName, MemberName, new AssemblyName(AssemblyName).Name);

    public bool Equals(AssemblyQualifiedTypeMemberName other)
      => other != null && TypeName == other.TypeName && MemberName == other.MemberName && AssemblyName == other.AssemblyName;

    public override bool Equals(object obj) => Equals(obj as AssemblyQualifiedTypeMemberName);

    public override int GetHashCode() => (TypeName + "::" + MemberName).GetHashCode();

    public override string ToString() => TypeName + "::" + MemberName + ", " + AssemblyName;
  }
}

namespace JetBrains.Application.BuildScript
{
  [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
  public sealed class CompileTimeConstantsDefinerAttribute : Attribute
  {
    public CompileTimeConstantsDefinerAttribute(params Type[] types) { Types = types; }
    public Type[] Types { get; }
  }
}

namespace JetBrains.Application.BuildScript.Utils
{
  public enum AssembliesUnusedCheckLevel { None, Warning, Error }

  [AttributeUsage(AttributeTargets.Assembly)]
  public sealed class SetBuildScriptOptionsAttribute : Attribute
  {
    public AssembliesUnusedCheckLevel AssembliesUnusedCheckLevel { get; set; }
  }

  /// <summary>The version of the platform wave that the program is built on: that of the platform assembly.</summary>
  public sealed class WaveInfo
  {
    [NotNull] public static readonly WaveInfo Current = new WaveInfo();

    [NotNull] public Version AsVersionSemantic() => typeof(WaveInfo).Assembly.GetName().Version;
  }
}

namespace JetBrains.Application.BuildScript.Solution
{
  public sealed class SubplatformName : IEquatable<SubplatformName>
  {
    public SubplatformName([NotNull] RelativePath path) { RelativePath = path; }
    [NotNull] public RelativePath RelativePath { get; }
    public bool Equals(SubplatformName other) => other != null && RelativePath.Equals(other.RelativePath);
    public override bool Equals(object obj) => Equals(obj as SubplatformName);
    public override int GetHashCode() => RelativePath.GetHashCode();
    public static bool operator ==(SubplatformName a, SubplatformName b) => ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b));
    public static bool operator !=(SubplatformName a, SubplatformName b) => !(a == b);
    public override string ToString() => RelativePath.ToString();
  }

  public class Subplatform
  {
    public Subplatform([NotNull] SubplatformName name) { Name = name; }
    [NotNull] public SubplatformName Name { get; }
  }

  public class SubplatformOnSources : Subplatform
  {
    public SubplatformOnSources([NotNull] SubplatformName name) : base(name) { }
  }

  /// <summary>The subplatforms of a build on its sources, under the product's home folder.</summary>
  public class AllAssembliesOnSources
  {
    public AllAssembliesOnSources([NotNull] FileSystemPath productHomeDir, [NotNull] SubplatformOnSources[] subplatforms)
    {
      ProductHomeDir = productHomeDir;
      Subplatforms = subplatforms;
    }

    [NotNull] public FileSystemPath ProductHomeDir { get; }
    [NotNull] public SubplatformOnSources[] Subplatforms { get; }
  }

  /// <summary>The subplatforms of a build.</summary>
  public class AllAssembliesOnEverything
  {
    public AllAssembliesOnEverything([NotNull] Subplatform[] subplatforms) { Subplatforms = subplatforms; }
    [NotNull] public Subplatform[] Subplatforms { get; }
  }
}

namespace JetBrains.Application.BuildScript.Install
{
  using JetBrains.Build;

  public class ProductNameAndVersionArtifact : IArtifact
  {
    public ProductNameAndVersionArtifact(string companyNameShort, string companyNameLegal, string productName, Version version)
    {
      CompanyNameShort = companyNameShort;
      CompanyNameLegal = companyNameLegal;
      ProductName = productName;
      Version = version;
    }

    public string CompanyNameShort { get; }
    public string CompanyNameLegal { get; }
    public string ProductName { get; }
    public Version Version { get; }
  }
}

namespace JetBrains.Application.BuildScript.Install.Launcher
{
  using JetBrains.Application.BuildScript.Application.Zones;
  using JetBrains.Application.BuildScript.Solution;
  using JetBrains.Build;
  using JetBrains.Build.Serialization;

  public enum LauncherSubsystem { Windows, Gui = Windows }

  public class ByteArrayIcon : IArtifact
  {
    public ByteArrayIcon([NotNull] byte[] bytes) { Bytes = bytes; }
    [NotNull] public byte[] Bytes { get; }

    [NotNull]
    public static ByteArrayIcon FromIcon([NotNull] Icon icon)
    {
      using (var stream = new MemoryStream())
      {
        icon.Save(stream);
        return new ByteArrayIcon(stream.ToArray());
      }
    }
  }

  public interface ILauncherNamingScheme
  {
    [NotNull] string GetLauncherName([NotNull] string productName);
  }

  public sealed class GuiLauncherNamingScheme : ILauncherNamingScheme
  {
    [NotNull] public static readonly GuiLauncherNamingScheme Instance = new GuiLauncherNamingScheme();
    public string GetLauncherName(string productName) => productName;
  }

  public sealed class WrappedNamingScheme : ILauncherNamingScheme
  {
    private readonly ILauncherNamingScheme myInner;
    private readonly string myPrefix;

    private WrappedNamingScheme(ILauncherNamingScheme inner, string prefix) { myInner = inner; myPrefix = prefix; }

    [NotNull] public static WrappedNamingScheme PrefixWith([NotNull] ILauncherNamingScheme inner, [NotNull] string prefix) => new WrappedNamingScheme(inner, prefix);

    public string GetLauncherName(string productName) => myPrefix + myInner.GetLauncherName(productName);
  }

  /// <summary>A launcher executable that the build would write for a product.</summary>
  public class StandaloneLauncherHostArtifact : IArtifact
  {
    protected StandaloneLauncherHostArtifact() { }

    /// <summary>
    /// This stub drops the icon and isDefault arguments and keeps only the zone, subsystem, product
    /// and main method, whereas the platform's launcher artifact carries everything it is given on
    /// to the build that writes the launcher.
    /// </summary>
    public StandaloneLauncherHostArtifact(ZonePart zone, LauncherSubsystem subsystem, IArtifact product, IArtifact icon, AssemblyQualifiedTypeMemberName mainMethod, bool isDefault)
    {
      Zone = zone;
      Subsystem = subsystem;
      Product = product;
      MainMethod = mainMethod;
    }

    public ZonePart Zone { get; protected set; }
    public LauncherSubsystem Subsystem { get; protected set; }
    public IArtifact Product { get; protected set; }
    public AssemblyQualifiedTypeMemberName MainMethod { get; protected set; }
  }

  /// <summary>The launcher packed with the program's assemblies into one executable.</summary>
  public class SingleExeStandaloneLauncherHostArtifact : IArtifact
  {
    public SingleExeStandaloneLauncherHostArtifact([NotNull] StandaloneLauncherHostArtifact launcher) { Launcher = launcher; }
    [NotNull] public StandaloneLauncherHostArtifact Launcher { get; }
  }

  public class StandaloneLauncherHostInPackageArtifact : StandaloneLauncherHostArtifact
  {
    /// <summary>
    /// This stub keeps only the subplatform, zone, subsystem, product and main method, and drops
    /// the icon, isDefault, splash screens, marketing version and naming scheme, which the
    /// platform's packaged launcher artifact passes on to the build.
    /// </summary>
    public StandaloneLauncherHostInPackageArtifact(SubplatformName subplatform, ZonePart zone, LauncherSubsystem subsystem, IArtifact product, IArtifact icon,
      AssemblyQualifiedTypeMemberName mainMethod, bool isDefault, object splashScreen = null, object splashScreenHighDpi = null, string marketingVersion = null,
      object reserved1 = null, object reserved2 = null, ILauncherNamingScheme namingScheme = null)
    {
      Subplatform = subplatform;
      Zone = zone;
      Subsystem = subsystem;
      Product = product;
      MainMethod = mainMethod;
    }

    public SubplatformName Subplatform { get; }
  }
}

namespace JetBrains.Application.BuildScript.Application.Zones
{
  /// <summary>A zone named by its type.</summary>
  public sealed class ZonePart
  {
    private ZonePart(Type zone) { Zone = zone; }
    public Type Zone { get; }
    [NotNull] public static ZonePart FromType<TZone>(object reserved = null) => new ZonePart(typeof(TZone));
  }
}

namespace JetBrains.Util
{
  public sealed class RelativePath : IEquatable<RelativePath>
  {
    private readonly string myPath;

    private RelativePath(string path) { myPath = path.Replace('/', '\\'); }

    public static explicit operator RelativePath(string path) => new RelativePath(path);

    public static RelativePath Parse(string path) => new RelativePath(path);

    public string NameWithoutExtension => System.IO.Path.GetFileNameWithoutExtension(myPath.Substring(myPath.LastIndexOf('\\') + 1));

    public bool Equals(RelativePath other) => other != null && string.Equals(myPath, other.myPath, StringComparison.OrdinalIgnoreCase);
    public override bool Equals(object obj) => Equals(obj as RelativePath);
    public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(myPath);
    public override string ToString() => myPath;
  }
}
