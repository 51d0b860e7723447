// Stand-in for the platform's target of an assembly reference: the name it asks for.
using JetBrains.Annotations;
using JetBrains.Metadata.Utils;

namespace JetBrains.ProjectModel.Model2.References
{
  public class AssemblyReferenceTarget
  {
    public AssemblyReferenceTarget([NotNull] AssemblyNameInfo assemblyName) { AssemblyName = assemblyName; }

    [NotNull] public AssemblyNameInfo AssemblyName { get; }

    public override bool Equals(object obj) => obj is AssemblyReferenceTarget other && other.AssemblyName.Equals(AssemblyName);
    public override int GetHashCode() => AssemblyName.GetHashCode();
    public override string ToString() => AssemblyName.FullName;
  }
}
