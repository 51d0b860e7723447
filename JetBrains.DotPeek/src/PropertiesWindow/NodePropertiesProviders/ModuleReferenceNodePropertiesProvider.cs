/*
 * Shows the module name and metadata token of a module-reference node in the property grid under
 * the "Reference" category. Only ModuleReferenceNode instances are accepted; any other node yields
 * null.
 */
using System.ComponentModel;
using JetBrains.DotPeek.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.ExternalSources.AssemblyExplorer.ExplorerNodesModel.Nodes;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
   [SolutionFeaturePart]
   public class ModuleReferenceNodePropertiesProvider : INodePropertiesProvider
   {
      #region INodePropertiesProvider Members

      public bool IsApplicable(IExplorerNode explorerNode)
      {
         return explorerNode is ModuleReferenceNode;
      }

      public object GetProperties(IExplorerNode explorerNode)
      {
         var referenceNode = explorerNode as ModuleReferenceNode;
         if (referenceNode == null)
            return null;
         return new ModuleReferenceData(referenceNode);
      }

      #endregion

      private class ModuleReferenceData
      {
         public ModuleReferenceData(ModuleReferenceNode referenceNode)
         {
            Module = referenceNode.ModuleName;
            // The token value is written as eight uppercase hex digits, so a value of 26 gives
            // "0000001A"; a nil token shows "-".
            Token = referenceNode.ModuleReferenceToken != Metadata.Access.MetadataToken.Nil
                       ? string.Format("{0:X8}", referenceNode.ModuleReferenceToken.Value)
                       : "-";
         }

         /// <summary>
         /// Combines both strings so the manager treats a rebuilt object for the same reference as
         /// unchanged.
         /// </summary>
         public override int GetHashCode()
         {
            return Module.GetHashCode() ^ Token.GetHashCode();
         }

         [Category("Reference"), ReadOnly(true)]
         public string Module { get; set; }

         [Category("Reference"), ReadOnly(true)]
         public string Token { get; set; }
      }
   }
}
