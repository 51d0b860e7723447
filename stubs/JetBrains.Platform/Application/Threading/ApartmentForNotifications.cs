// Stand-in for the platform's notification apartment: where change notifications of settings properties are delivered; here, where the change happens.
using JetBrains.Annotations;
using JetBrains.Threading;

namespace JetBrains.Application.Threading
{
  public sealed class ApartmentForNotifications
  {
    private ApartmentForNotifications() { }

    [NotNull] public static ApartmentForNotifications Primary([NotNull] IThreading threading) => new ApartmentForNotifications();
  }
}
