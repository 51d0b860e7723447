/*
 * Declares a class that holds a single private component container field.
 */
using JetBrains.Application.Components;

namespace JetBrains.Standalone.TabWell.Hacks
{
  public class ComponentModel
  {
    private ComponentContainer cc;
  }
}
