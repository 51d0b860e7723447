/*
 * Declares the symbol server's settings entries with their defaults: running state, port, a
 * first-start flag and the filter that decides which assemblies may get generated pdbs.
 */
using System.Diagnostics.CodeAnalysis;
using JetBrains.Application.Settings;

namespace JetBrains.DotPeek.SymbolServer
{
  public class SymbolServerSettings
  {
    [SettingsEntry(false, "Symbol server running state")]
    [SuppressMessage("ReSharper", "UnassignedField.Global")]
    public bool RunningState;
    
    [SettingsEntry((ushort) 33417, "Symbol server port")]
    [SuppressMessage("ReSharper", "UnassignedField.Global")]
    public ushort Port;
    
    [SettingsEntry(true, "Symbol server first start")]
    [SuppressMessage("ReSharper", "UnassignedField.Global")]
    public bool FirstStart;

    /// <summary>
    /// Defaults to ExceptFramework; PdbManager reads this live to decide which found assemblies are
    /// refused a pdb.
    /// </summary>
    [SettingsEntry(SymbolServerAssemblyFilter.ExceptFramework, "Symbol server assembly filter")]
    [SuppressMessage("ReSharper", "UnassignedField.Global")]
    public SymbolServerAssemblyFilter AssemblyFilter;
    }
}
