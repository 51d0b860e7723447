// Stand-in for the platform's envoy of a project-model element.
using JetBrains.Annotations;
using JetBrains.Util.Dotnet.TargetFrameworkIds;

namespace JetBrains.ProjectModel
{
  public class ProjectModelElementEnvoy
  {
    private readonly IProjectModelElement myElement;

    public ProjectModelElementEnvoy([NotNull] IProjectModelElement element) { myElement = element; }

    /// <summary>
    /// The target framework is ignored in this stub.
    /// </summary>
    public ProjectModelElementEnvoy([NotNull] IProjectModelElement element, [CanBeNull] TargetFrameworkId targetFrameworkId) : this(element) { }

    public bool IsValid => myElement != null;

    [CanBeNull] public IProjectModelElement GetValidProjectElement() => myElement;

    public override bool Equals(object obj) => obj is ProjectModelElementEnvoy other && Equals(other.myElement, myElement);
    public override int GetHashCode() => myElement.GetHashCode();
    public override string ToString() => myElement?.ToString();
  }
}
