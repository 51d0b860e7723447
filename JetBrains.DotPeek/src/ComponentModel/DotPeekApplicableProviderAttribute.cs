/*
 * Marks a class as a part that DotPeekApplicableProvidersContainer picks up from the catalogue;
 * MeansImplicitUse stops such classes being reported as unused.
 */
using System;
using JetBrains.Annotations;
using JetBrains.Application.Parts;

namespace JetBrains.DotPeek.ComponentModel
{
  [MeansImplicitUse]
  [AttributeUsage(AttributeTargets.Class)]
  public class DotPeekApplicableProviderAttribute : PartAttribute
  {
  }
}
