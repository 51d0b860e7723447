// Stand-in for the platform's assembly read from its metadata: name and references through System.Reflection.Metadata, types through the module.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using System.Reflection.PortableExecutable;
using JetBrains.Metadata.Utils;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ProjectModel.Model2.References;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.Util;
using JetBrains.Util.Dotnet.TargetFrameworkIds;
using AssemblyNameInfo = JetBrains.Metadata.Utils.AssemblyNameInfo;

namespace JetBrains.ProjectModel.Model2.Assemblies.Impl
{
  public class MetadataAssembly : IAssembly, IAssemblyFile
  {
    private readonly AssemblyCollection myCollection;
    private readonly IList<IAssemblyToAssemblyReference> myReferences;

    public MetadataAssembly(AssemblyCollection collection, FileSystemPath location)
    {
      myCollection = collection;
      Location = location;
      using (var stream = System.IO.File.OpenRead(location.FullPath))
      using (var pe = new PEReader(stream))
      {
        var reader = pe.GetMetadataReader();
        AssemblyName = AssemblyNameInfo.Create(reader.GetAssemblyDefinition().GetAssemblyName());
        Mvid = reader.GetGuid(reader.GetModuleDefinition().Mvid);
        TargetFrameworkId = TargetFrameworkId.Create(ICSharpCode.Decompiler.Metadata.DotNetCorePathFinderExtensions.DetectTargetFrameworkId(new ICSharpCode.Decompiler.Metadata.PEFile(location.FullPath, pe)));
        myReferences = reader.AssemblyReferences
          .Select(h => (IAssemblyToAssemblyReference) new AssemblyReference(this, AssemblyNameInfo.Create(reader.GetAssemblyReference(h).GetAssemblyName()), (uint) MetadataTokens.GetToken(h)))
          .ToList();
      }
      PsiModule = new AssemblyPsiModule(this);
    }

    public FileSystemPath Location { get; }
    public AssemblyNameInfo AssemblyName { get; }
    public string Name => AssemblyName.Name;
    public string FullAssemblyName => AssemblyName.FullName;
    public TargetFrameworkId TargetFrameworkId { get; }
    public System.Guid Mvid { get; }
    public IPsiModule PsiModule { get; }
    public IAssemblyFile File => this;
    public bool IsMissing => !Location.ExistsFile;
    IAssembly IAssemblyFile.Assembly => this;

    public ISolution GetSolution() => myCollection.Solution;

    public bool IsValid() => myCollection.GetAllAssemblies().Contains(this);

    public IList<IAssemblyFile> GetFiles() => new IAssemblyFile[] { this };

    public IList<IAssemblyToAssemblyReference> GetReferences() => myReferences;

    public override string ToString() => AssemblyName.FullName;

    private class AssemblyReference : IAssemblyToAssemblyReference
    {
      private readonly MetadataAssembly myOwner;

      public AssemblyReference(MetadataAssembly owner, AssemblyNameInfo name, uint token)
      {
        myOwner = owner;
        ReferenceTarget = new AssemblyReferenceTarget(name);
        Token = new JetBrains.Metadata.Access.MetadataToken(token);
      }

      public IAssembly Owner => myOwner;
      public AssemblyReferenceTarget ReferenceTarget { get; }
      public IAssembly ResolveResult() => myOwner.myCollection.Resolve(myOwner, ReferenceTarget.AssemblyName);
      public JetBrains.Metadata.Access.MetadataToken Token { get; }
      public bool IsValid() => myOwner.IsValid();

      public override bool Equals(object obj) => obj is AssemblyReference other && other.myOwner == myOwner && other.ReferenceTarget.Equals(ReferenceTarget);
      public override int GetHashCode() => ReferenceTarget.GetHashCode();
      public override string ToString() => ReferenceTarget.ToString();
    }
  }
}
