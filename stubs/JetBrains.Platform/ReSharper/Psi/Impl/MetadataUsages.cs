// Stand-in helper of the code-model services: the members of a module whose signatures or bodies (their IL and locals) use a
// type or member, read through the decompiler's type system and System.Reflection.Metadata.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Metadata;
using System.Reflection.Metadata.Ecma335;
using ICSharpCode.Decompiler.Disassembler;
using ICSharpCode.Decompiler.Documentation;
using ICSharpCode.Decompiler.Metadata;
using ICSharpCode.Decompiler.TypeSystem;
using ICSharpCode.Decompiler.TypeSystem.Implementation;
using Ts = ICSharpCode.Decompiler.TypeSystem;
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi.Impl
{
  internal static class MetadataUsages
  {
    /// <summary>
    /// The members of the module that name the target in their signature or body; a member whose accessor does stands for it.
    /// A type is named where a signature, a local or an instruction takes it (with its type arguments), or a constructor or
    /// static member of it is used; a member where it (or its accessor) is used.
    /// </summary>
    [NotNull]
    public static IEnumerable<IMember> Find([NotNull] MetadataModule module, [NotNull] IEntity target, [NotNull] Action checkInterrupt)
    {
      var id = IdStringProvider.GetIdString(target);
      var assembly = target.ParentModule?.FullAssemblyName;
      Func<IEntity, bool> isTarget = e => e != null && e.Name == target.Name && e.ParentModule?.FullAssemblyName == assembly
                                          && IdStringProvider.GetIdString(e) == id;
      var found = new List<IMember>();
      foreach (var type in module.TypeDefinitions)
        foreach (var member in type.Members)
        {
          checkInterrupt();
          if (Uses(member.ReturnType, isTarget) || member is IParameterizedMember parameterized && parameterized.Parameters.Any(p => Uses(p.Type, isTarget))
              || member is Ts.IMethod method && BodyUses(module, method, isTarget))
            found.Add((member as Ts.IMethod)?.AccessorOwner ?? member);
        }
      return found.Distinct();
    }

    private static bool Uses([CanBeNull] IType type, Func<IEntity, bool> isTarget)
      => type != null && (isTarget(type.GetDefinition()) || type is TypeWithElementType withElement && Uses(withElement.ElementType, isTarget)
                          || type.TypeArguments.Any(argument => Uses(argument, isTarget)));

    private static bool BodyUses(MetadataModule module, Ts.IMethod method, Func<IEntity, bool> isTarget)
    {
      if (method.MetadataToken.IsNil) return false; // members that the type system makes up have no body
      var rva = module.MetadataFile.Metadata.GetMethodDefinition((MethodDefinitionHandle) method.MetadataToken).RelativeVirtualAddress;
      if (rva == 0) return false;
      var body = module.MetadataFile.GetMethodBody(rva);
      var context = new GenericContext(method.DeclaringTypeDefinition?.TypeParameters, method.TypeParameters);
      if (!body.LocalSignature.IsNil && module.DecodeLocalSignature(body.LocalSignature, context).Any(local => Uses(local, isTarget)))
        return true;
      var reader = body.GetILReader();
      while (reader.RemainingBytes > 0)
      {
        var opCode = reader.DecodeOpCode();
        switch (opCode.GetOperandType())
        {
          case OperandType.Type:
          case OperandType.Tok:
          case OperandType.Method:
          case OperandType.Field:
            if (TokenUses(module, MetadataTokens.EntityHandle(reader.ReadInt32()), context, isTarget)) return true;
            break;
          default:
            reader.SkipOperand(opCode);
            break;
        }
      }
      return false;
    }

    private static bool TokenUses(MetadataModule module, EntityHandle handle, GenericContext context, Func<IEntity, bool> isTarget)
    {
      if (handle.Kind == HandleKind.TypeDefinition || handle.Kind == HandleKind.TypeReference || handle.Kind == HandleKind.TypeSpecification)
        return Uses(module.ResolveType(handle, context), isTarget);
      if (!(module.ResolveEntity(handle, context) is IMember member)) return false;
      var method = member as Ts.IMethod;
      return isTarget(member.MemberDefinition) || isTarget(method?.AccessorOwner?.MemberDefinition)
             || method != null && method.TypeArguments.Any(argument => Uses(argument, isTarget))
             || (member.IsStatic || method?.IsConstructor == true) && Uses(member.DeclaringType, isTarget);
    }
  }
}
