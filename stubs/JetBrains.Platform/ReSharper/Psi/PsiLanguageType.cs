// Stand-in for the platform's language of the code model (C#, VB, IL), as presentations name it.
using JetBrains.Annotations;

namespace JetBrains.ReSharper.Psi
{
  public class PsiLanguageType
  {
    public PsiLanguageType([NotNull] string name) { Name = name; }

    [NotNull] public string Name { get; }

    public override string ToString() => Name;
  }
}
