/*
 * Supplies property-grid data for assembly explorer nodes whose declared element is a compiled
 * entity. IsApplicable and CreateGridData both rely on the base class's lookup of the node's
 * declared element. The grid object adds the entity's text to the assembly data that is built from
 * the node's root assembly file.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using JetBrains.ProjectModel.Model2.Assemblies.Interfaces;
using JetBrains.ReSharper.Features.Browsing.AssemblyExplorer.ExplorerNodesModel.Core;
using JetBrains.ReSharper.Psi;
using JetBrains.ReSharper.Psi.Impl.Reflection2;

namespace JetBrains.DotPeek.PropertiesWindow.NodePropertiesProviders
{
    [SolutionFeaturePart]
    public class CompiledEntityNodePropertiesProvider : DeclaredElementNodePropertiesProvider
    {
        public CompiledEntityNodePropertiesProvider(IPsiFiles psiFiles)
            : base(psiFiles)
        {
        }

        public override bool IsApplicable(IExplorerNode explorerNode)
        {
            return GetCompiledEntity(explorerNode) != null;
        }

        protected override object CreateGridData(IDeclaredElement declaredElement, [NotNull] IExplorerNode explorerNode)
        {
            // An element that is not a compiled entity yields null, which agrees with IsApplicable
            // rejecting such nodes.
            var compiled = declaredElement as ICompiledEntity;
            if (compiled == null)
            {
                return null;
            }
            return new CompiledEntityGridData(compiled, GetRootAssemblyFile(explorerNode));
        }

        [CanBeNull]
        private ICompiledEntity GetCompiledEntity(IExplorerNode explorerNode)
        {
            return GetDeclaredElement(explorerNode) as ICompiledEntity;
        }

        private class CompiledEntityGridData : AssemblySubtreeNodePropertiesProvider.AssemblyGridData
        {
            [Category("CompiledEntity"), ReadOnly(true)]
            public string Entity { get; set; }

            public CompiledEntityGridData([NotNull] ICompiledEntity compiledEntity, [CanBeNull] IAssemblyFile assemblyFile)
                : base(assemblyFile)
            {
                // The entity is captured once as text, so the grid shows a snapshot and does not
                // follow later changes to the entity.
                Entity = compiledEntity.ToString();
            }

            public override int GetHashCode()
            {
                // XOR folds the entity text's hash into the base hash, so grid objects for
                // different entities in one assembly usually hash differently.
                return base.GetHashCode() ^ Entity.GetHashCode();
            }
        }
    }
}
