// Stand-in for the platform's older lifetime type that is its own definition: things are added to it and it is ended through it.
using System;
using JetBrains.Annotations;

namespace JetBrains.DataFlow
{
  public sealed class ObsoleteLifetimeAndDefinitionAtTheSameTime
  {
    private readonly LifetimeDefinition myDefinition;

    private ObsoleteLifetimeAndDefinitionAtTheSameTime([NotNull] LifetimeDefinition definition) { myDefinition = definition; }

    public static implicit operator ObsoleteLifetimeAndDefinitionAtTheSameTime([NotNull] LifetimeDefinition definition) => new ObsoleteLifetimeAndDefinitionAtTheSameTime(definition);

    public void AddBracket([NotNull] Action opening, [NotNull] Action closing) => myDefinition.Lifetime.AddBracket(opening, closing);

    public void Add([NotNull] IDisposable disposable) => myDefinition.Lifetime.AddDispose(disposable);

    public void Terminate() => myDefinition.Terminate();
  }
}
