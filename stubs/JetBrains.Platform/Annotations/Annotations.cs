// Stand-in for the JetBrains code annotations: attributes only, with no effect at run time.
using System;

namespace JetBrains.Annotations
{
  [AttributeUsage(AttributeTargets.All)] public sealed class NotNullAttribute : Attribute { }
  [AttributeUsage(AttributeTargets.All)] public sealed class CanBeNullAttribute : Attribute { }
  [AttributeUsage(AttributeTargets.All)] public sealed class ItemNotNullAttribute : Attribute { }
  [AttributeUsage(AttributeTargets.All)] public sealed class ItemCanBeNullAttribute : Attribute { }
  [AttributeUsage(AttributeTargets.All)] public sealed class PureAttribute : Attribute { }
  [AttributeUsage(AttributeTargets.All)] public sealed class MustUseReturnValueAttribute : Attribute { }
  [AttributeUsage(AttributeTargets.All)] public sealed class InstantHandleAttribute : Attribute { }
  [AttributeUsage(AttributeTargets.All)] public sealed class NoReorderAttribute : Attribute { }
  [AttributeUsage(AttributeTargets.All)] public sealed class MustDisposeResourceAttribute : Attribute { }

  [AttributeUsage(AttributeTargets.All)]
  public sealed class StringFormatMethodAttribute : Attribute
  {
    public StringFormatMethodAttribute(string formatParameterName) { FormatParameterName = formatParameterName; }
    public string FormatParameterName { get; }
  }

  [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
  public sealed class ContractAnnotationAttribute : Attribute
  {
    public ContractAnnotationAttribute(string contract, bool forceFullStates = false) { Contract = contract; }
    public string Contract { get; }
  }

  [Flags]
  public enum ImplicitUseKindFlags { Default = Access | Assign | InstantiatedWithFixedConstructorSignature, Access = 1, Assign = 2, InstantiatedWithFixedConstructorSignature = 4, InstantiatedNoFixedConstructorSignature = 8 }

  [Flags]
  public enum ImplicitUseTargetFlags { Default = Itself, Itself = 1, Members = 2, WithMembers = Itself | Members, WithInheritors = 4 }

  [AttributeUsage(AttributeTargets.All)]
  public sealed class UsedImplicitlyAttribute : Attribute
  {
    public UsedImplicitlyAttribute() { }
    public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags) { }
    public UsedImplicitlyAttribute(ImplicitUseTargetFlags targetFlags) { }
    public UsedImplicitlyAttribute(ImplicitUseKindFlags useKindFlags, ImplicitUseTargetFlags targetFlags) { }
  }

  [AttributeUsage(AttributeTargets.Class | AttributeTargets.GenericParameter | AttributeTargets.Parameter)]
  public sealed class MeansImplicitUseAttribute : Attribute
  {
    public MeansImplicitUseAttribute() { }
    public MeansImplicitUseAttribute(ImplicitUseKindFlags useKindFlags) { }
    public MeansImplicitUseAttribute(ImplicitUseTargetFlags targetFlags) { }
    public MeansImplicitUseAttribute(ImplicitUseKindFlags useKindFlags, ImplicitUseTargetFlags targetFlags) { }
  }

  [AttributeUsage(AttributeTargets.All)]
  public sealed class PublicAPIAttribute : Attribute
  {
    public PublicAPIAttribute() { }
    public PublicAPIAttribute(string comment) { }
  }

  [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
  public sealed class BaseTypeRequiredAttribute : Attribute
  {
    public BaseTypeRequiredAttribute(Type baseType) { BaseType = baseType; }
    public Type BaseType { get; }
  }
}
