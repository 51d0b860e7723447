// Stand-in for the platform's text of a declared element in a menu: a namespace by its full name, a type with its type
// parameters, a member with its type parameters and its parameters' types (in C#, through the decompiler), others by their short name.
using ICSharpCode.Decompiler.CSharp.OutputVisitor;
using ICSharpCode.Decompiler.Output;
using JetBrains.Annotations;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl;
using JetBrains.UI.RichText;

namespace JetBrains.ReSharper.Feature.Services.Occurences.Presentation
{
  public static class DeclaredElementMenuItemFormatter
  {
    [NotNull]
    public static RichText FormatText([NotNull] IDeclaredElement element, [NotNull] PsiLanguageType language, out DeclaredElementPresenterMarking marking)
    {
      marking = new DeclaredElementPresenterMarking();
      if (element is MetadataTypeMember member)
        return new RichText(new CSharpAmbience { ConversionFlags = ConversionFlags.ShowTypeParameterList | ConversionFlags.ShowParameterList }.ConvertSymbol(member.Entity));
      return new RichText(element is INamespace ns ? ns.QualifiedName : element.ShortName);
    }
  }
}
