// Stand-in for the platform's PDB name and signature, the key of a PDB in a symbol store.
using System;
using JetBrains.Annotations;

namespace JetBrains.Metadata.Debug.Pdb
{
  public sealed class PdbNameAndSignature : IEquatable<PdbNameAndSignature>
  {
    public PdbNameAndSignature([NotNull] string name, [NotNull] string signature)
    {
      Name = name;
      Signature = signature;
    }

    /// <summary>The key of the PDB that a module names: the file name of its build path, and its signature and age.</summary>
    public PdbNameAndSignature([NotNull] string pdbBuildPath, Guid signature, uint age)
      : this(PdbUtils.GetPdbFileNameWithoutExtension(pdbBuildPath), PdbUtils.GeneratePdbSignatureString(signature, (int) age))
    {
    }

    [NotNull] public string Name { get; }
    [NotNull] public string Signature { get; }

    public bool Equals(PdbNameAndSignature other)
      => other != null && string.Equals(Name, other.Name, StringComparison.OrdinalIgnoreCase) && string.Equals(Signature, other.Signature, StringComparison.OrdinalIgnoreCase);

    public override bool Equals(object obj) => Equals(obj as PdbNameAndSignature);

    public override int GetHashCode() => StringComparer.OrdinalIgnoreCase.GetHashCode(Name) * 397 ^ StringComparer.OrdinalIgnoreCase.GetHashCode(Signature);
  }
}
