/*
 * Base for properties providers whose grid objects describe an assembly. AssemblyGridData turns an
 * assembly file into three read-only string properties under the "Assembly" category, using "-"
 * for each one when no file is given. Subclasses decide applicability and build the grid object.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Feature.Services.Util;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
   public abstract class
      AssemblySubtreeNodePropertiesProvider : INodePropertiesProvider
   {
      protected class AssemblyGridData
      {
         public AssemblyGridData([CanBeNull] IAssemblyFile assemblyFile)
         {
            // Defaults ensure all three properties are non-null, which GetHashCode depends on.
            Name = "-";
            Location = "-";
            Platform = "-";


            if (assemblyFile != null)
            {
               IAssembly assembly = assemblyFile.Assembly;
               Name = assembly.FullAssemblyName;
               Platform = AssemblyVersionUtil.GetPlatformShortName(assembly.TargetFrameworkId);
               Location = assemblyFile.Location.FullPath;
            }
         }

         /// <summary>
         /// XOR of the three string hashes, so two instances built from the same assembly file
         /// compare equal in the manager and the grid is not reset.
         /// </summary>
         public override int GetHashCode()
         {
            return Name.GetHashCode() ^ Location.GetHashCode() ^ Platform.GetHashCode();
         }

         [Category("Assembly"), ReadOnly(true)]
         public string Name { get; set; }

         [Category("Assembly"), ReadOnly(true)]
         public string Location { get; set; }

         [Category("Assembly"), ReadOnly(true)]
         public string Platform { get; set; }
      }

      #region INodePropertiesProvider Members

      public abstract bool IsApplicable(IExplorerNode explorerNode);

      public abstract object GetProperties(IExplorerNode explorerNode);

      #endregion
   }
}
