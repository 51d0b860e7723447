// Stand-in for the platform's envoy of a project-model element.
using JetBrains.Annotations;

namespace JetBrains.ProjectModel
{
  public class ProjectModelElementEnvoy
  {
    private readonly IProjectModelElement myElement;

    public ProjectModelElementEnvoy([NotNull] IProjectModelElement element) { myElement = element; }

    [CanBeNull] public IProjectModelElement GetValidProjectElement() => myElement;

    public override bool Equals(object obj) => obj is ProjectModelElementEnvoy other && Equals(other.myElement, myElement);
    public override int GetHashCode() => myElement.GetHashCode();
  }
}
