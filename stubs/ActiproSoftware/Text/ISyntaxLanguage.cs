// Stand-in for Actipro's syntax language: a key and the services registered on it.
namespace ActiproSoftware.Text
{
  public interface ISyntaxLanguage
  {
    string Key { get; }

    void RegisterService<T>(T service) where T : class;

    T GetService<T>() where T : class;
  }
}
