// Stand-in for the platform's type of a token: whether it is a keyword and how it is spelled.
namespace JetBrains.ReSharper.Psi.Parsing
{
  public abstract class TokenNodeType
  {
    public abstract bool IsKeyword { get; }

    public abstract string TokenRepresentation { get; }
  }
}
