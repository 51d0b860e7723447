/*
 * Turns the serialisable test descriptors into reflection objects. BuildType loads the assembly
 * from a path under a base directory and looks up the class. BuildMethodInfo builds on it to pick
 * one method of that class by name and, when the name is overloaded, by the stored argument
 * values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JetBrains.Annotations;
using JetBrains.Util;

namespace JetBrains.Platform.Test.Integration.FrameworkCommon.Server
{
  public static class IntegrationClassHelpers
  {
    private static FileSystemPath GetCodeBase(this TestClassInfo c, FileSystemPath baseDirectory)
    {
      if (string.IsNullOrEmpty(c.AssemblyName))
      {
        var exception = new InvalidOperationException("Could not get the assembly codebase directory.");
        throw exception;
      }

      // AssemblyName is treated as a file name relative to baseDirectory, not as an assembly
      // identity.
      return baseDirectory / c.AssemblyName;
    }

    [NotNull]
    public static MethodInfo BuildMethodInfo([NotNull] this TestMethodInfo m, [NotNull] FileSystemPath baseDirectory)
    {
      if (m == null) throw new ArgumentNullException("m");
      if (baseDirectory == null) throw new ArgumentNullException("baseDirectory");

      var type = m.ClassInfo.BuildType(baseDirectory);

      if (string.IsNullOrEmpty(m.MethodName))
        throw new InvalidOperationException("Empty method name.");

      // Candidates include instance and static methods of any visibility; a single match by name
      // is returned without checking the arguments.
      var methods = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).Where(method => method.Name == m.MethodName).AsCollection();

      if (methods.IsEmpty())
        throw new InvalidOperationException(string.Format("Could not find any methods named {0} in type {1} from assembly {2}.",
          m.MethodName.QuoteIfNeeded(), m.ClassInfo.ClassFullName.QuoteIfNeeded(), m.ClassInfo.AssemblyName.QuoteIfNeeded()));
      if (methods.IsSingle())
        return methods.Single();

      // check for method args count and type: the exact types first, then the types that the args fit (a null one any nullable type)
      Func<Func<Type, object, bool>, ICollection<MethodInfo>> matching = fits => methods.Where(method => method.GetParameters().Length == m.Parameters.Length &&
        method.GetParameters().Select((pi, index) => fits(pi.ParameterType, m.Parameters[index])).All(x => x)).AsCollection();
      // This runs in two passes, and each must leave exactly one method. The first pass needs
      // every argument's runtime type to equal the parameter type, so null never fits. The second
      // pass accepts assignable types and lets null fit a reference or Nullable parameter. For
      // Foo(string) and Foo(object) called with "x", the first pass returns Foo(string). Called
      // with null, neither fits the first pass and both fit the second, so the call fails.
      var matchedMethods = matching((type, arg) => arg != null && type == arg.GetType());
      if (matchedMethods.IsSingle())
        return matchedMethods.Single();
      matchedMethods = matching((type, arg) => arg == null ? !type.IsValueType || Nullable.GetUnderlyingType(type) != null : type.IsInstanceOfType(arg));
      if (matchedMethods.IsSingle())
        return matchedMethods.Single();

      // The count reported is every method with that name, not only those with the right number of
      // parameters.
      throw new InvalidOperationException(string.Format("Could not bind the method named {0} in type {1} from assembly {2}: there're {3:N0} candidates which cannot be resolved even with parameter types.", 
        m.MethodName.QuoteIfNeeded(), m.ClassInfo.ClassFullName.QuoteIfNeeded(), m.ClassInfo.AssemblyName.QuoteIfNeeded(), methods.Count));
    }

    [NotNull]
    public static Type BuildType([NotNull] this TestClassInfo c, [NotNull] FileSystemPath baseDirectory)
    {
      if (c == null) throw new ArgumentNullException("c");
      if (baseDirectory == null) throw new ArgumentNullException("baseDirectory");

      var codeBase = c.GetCodeBase(baseDirectory);
      var assembly = Assembly.LoadFrom(codeBase.FileAccessPath);
      if (assembly == null)
        throw new InvalidOperationException(string.Format("Could not load the assembly from {0}.", codeBase.QuoteIfNeeded()));

      if (string.IsNullOrEmpty(c.ClassFullName))
        throw new InvalidOperationException("Empty class name.");

      // With throwOnError set, a missing type raises an exception from GetType itself.
      var type = assembly.GetType(c.ClassFullName, throwOnError: true, ignoreCase: false);
      if (type == null)
        throw new InvalidOperationException(string.Format("Could not find type {0} in assembly {1}",
          c.ClassFullName.QuoteIfNeeded(), codeBase.QuoteIfNeeded()));
      return type;
    }
  }
}
