// Stand-in for the platform's tool window manager: the classes of tool windows, one per registered descriptor, framed by the frame factory.
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using JetBrains.Application;
using JetBrains.DataFlow;

namespace JetBrains.UI.ToolWindowManagement
{
  [ShellComponent]
  public class ToolWindowManager
  {
    private readonly Lifetime myLifetime;
    private readonly IEnumerable<TopLevelToolWindowFrameFactory> myFrameFactories;

    public ToolWindowManager([NotNull] Lifetime lifetime, [NotNull] IEnumerable<ToolWindowDescriptor> descriptors, [NotNull] IEnumerable<TopLevelToolWindowFrameFactory> frameFactories)
    {
      myLifetime = lifetime;
      myFrameFactories = frameFactories;
      Classes = new ToolWindowClasses(descriptors.Select(d => new ToolWindowClass(this, d)).ToList());
    }

    [NotNull] public ToolWindowClasses Classes { get; }

    [CanBeNull]
    internal TopLevelToolWindowFrameBase CreateFrame([NotNull] ToolWindowDescriptor descriptor)
      => myFrameFactories.FirstOrDefault()?.CreateTopLevelFrame(myLifetime, descriptor);

    public class ToolWindowClasses
    {
      public ToolWindowClasses([NotNull] IList<ToolWindowClass> classes) { Classes = classes; }

      [NotNull] public IList<ToolWindowClass> Classes { get; }

      [NotNull] public ToolWindowClass this[[NotNull] ToolWindowDescriptor descriptor] => Classes.First(c => c.Descriptor == descriptor);
    }
  }
}
