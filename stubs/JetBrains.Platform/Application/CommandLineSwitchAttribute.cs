// Stand-in for the platform's declaration of a command-line switch that the program knows.
using System;
using JetBrains.Annotations;

namespace JetBrains.Application
{
  [AttributeUsage(AttributeTargets.Class)]
  public sealed class CommandLineSwitchAttribute : Attribute
  {
    public CommandLineSwitchAttribute([NotNull] string name) { Name = name; }

    [NotNull] public string Name { get; }
  }
}
