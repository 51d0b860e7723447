/*
 * Base for explorer providers that list the base types of a type element. GetChildren asks the PSI
 * search for the element's base elements. Unless the live ShowCompilerGeneratedCode setting is on,
 * it drops object, ValueType, Enum and MulticastDelegate from that list. HasChildren reads the
 * same setting and, for classes and structs, calls GetChildren to decide.
 */
using System;
using System.Collections.Generic;
using JetBrains.Application.Progress;
using JetBrains.Application.Settings;
using JetBrains.DataFlow;
using JetBrains.DotPeek.AssemblyExplorer.SettingsPage;
using JetBrains.ProjectModel;
using JetBrains.ReSharper.ExternalSources.MetadataViewer;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Util;
using JetBrains.Util;

namespace JetBrains.DotPeek.ExplorerNodesModel.NodeProviders.BaseTypes
{
  public abstract class BaseTypesProviderBase : ExplorerNodesProviderBase
  {
    private readonly IProperty<bool> myShowCompilerGeneratedCode;

    protected BaseTypesProviderBase(Lifetime lifetime, ISolution solution, ISettingsStore settingsStore)
    {
      myShowCompilerGeneratedCode = settingsStore.BindToContextLive(lifetime, ContextRange.Smart(solution))
        .GetValueProperty(lifetime, (DecompilerSettings settings) => settings.ShowCompilerGeneratedCode);
    }

    protected bool HasChildren(IDeclaredElementEnvoy envoy)
    {
      // With the setting on, every envoy is reported as expandable, without running a search.
      if (myShowCompilerGeneratedCode.Value)
        return true;

      var typeElement = envoy.GetValidDeclaredElement() as ITypeElement;
      if (typeElement == null)
        return false;

      // When the setting is off, delegates and enums report no children.
      if (typeElement is IDelegate || typeElement is IEnum)
        return false;

      if (typeElement is IClass || typeElement is IStruct)
      {
        // A class or struct whose single supertype is the implicit object or ValueType base has
        // none that GetChildren would keep.
        if (typeElement.GetSuperTypes().Count == 1 && GetChildren(envoy).Count == 0)
          return false;
      }

      // Interfaces and any other kinds of type element reach this point and are reported as having
      // children without a search.
      return true;
    }


    protected ICollection<IDeclaredElement> GetChildren(IDeclaredElementEnvoy envoy)
    {
      var typeElement = envoy.GetValidDeclaredElement() as ITypeElement;
      if (typeElement == null)
        return EmptyList<IDeclaredElement>.InstanceList;

      var result = new List<IDeclaredElement>();
      // The search runs with NullProgressIndicator, so no progress is reported while it runs.
      var declaredElements = typeElement.GetPsiServices().AsyncFinder.FindBaseElements(typeElement, NullProgressIndicator.Instance);

      foreach (var declaredElement in declaredElements)
      {
        var childTypeElement = declaredElement as ITypeElement;
        // Only type elements are filtered, and only while the setting is off; any other declared
        // element is always kept.
        if (childTypeElement != null && !myShowCompilerGeneratedCode.Value)
        {
          // The predefined types come from the base type's own module, so the comparison is
          // against that module's object, ValueType, Enum and MulticastDelegate.
          var predefinedType = childTypeElement.Module.GetPredefinedType();
          if (childTypeElement.Equals(predefinedType.Object.GetTypeElement()) ||
              childTypeElement.Equals(predefinedType.ValueType.GetTypeElement()) || 
              childTypeElement.Equals(predefinedType.Enum.GetTypeElement()) || 
              childTypeElement.Equals(predefinedType.MulticastDelegate.GetTypeElement()))
            continue;
        }

        result.Add(declaredElement);
      }

      return result;
    }
  }
}
