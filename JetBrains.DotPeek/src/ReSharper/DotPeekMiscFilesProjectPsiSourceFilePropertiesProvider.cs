/*
 * Stops full PSI construction for files in the miscellaneous-files project. GetPsiProperties
 * inspects the properties produced for a file. When they would build PSI for a file in that
 * project, it wraps them so that ShouldBuildPsi and ProvidesCodeModel report false while every
 * other property is forwarded unchanged. Files in other projects, and properties that already skip
 * PSI, pass through as received.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.ReSharper
{
	[PsiSharedComponent]
	public class DotPeekMiscFilesProjectPsiSourceFilePropertiesProvider : IPsiSourceFilePropertiesProvider
	{
		private class MiscFilesProjectPsiSourceFilePropertiesWrapper : IPsiSourceFileProperties
		{
			private readonly IPsiSourceFileProperties myOriginalProperties;

			public MiscFilesProjectPsiSourceFilePropertiesWrapper([NotNull] IPsiSourceFileProperties originalProperties)
			{
				myOriginalProperties = originalProperties;
			}

			/// <summary>
			/// These two flags are the only overridden values; every member below forwards to the
			/// wrapped properties.
			/// </summary>
			public bool ShouldBuildPsi { get { return false; } }
			public bool ProvidesCodeModel { get { return false; } }
			public bool IsGeneratedFile { get { return myOriginalProperties.IsGeneratedFile; } }
			public bool IsICacheParticipant { get { return myOriginalProperties.IsICacheParticipant; } }
			public bool IsNonUserFile { get { return myOriginalProperties.IsNonUserFile; } }

			public IEnumerable<string> GetPreImportedNamespaces()
			{
				return myOriginalProperties.GetPreImportedNamespaces();
			}

			public string GetDefaultNamespace()
			{
				return myOriginalProperties.GetDefaultNamespace();
			}

			public ICollection<PreProcessingDirective> GetDefines()
			{
				return myOriginalProperties.GetDefines();
			}
		}

		public double Order => 1234;

		public IPsiSourceFileProperties GetPsiProperties(
			IPsiSourceFileProperties prevProperties,
			IProject project,
			IProjectFile projectFile,
			IPsiSourceFile sourceFile)
		{
			// make environment never to build any PSI, but just use syntax tree
			if (prevProperties != null && prevProperties.ShouldBuildPsi &&
			    project.Guid == SolutionElement.MiscellaneousFilesProjectGuid)
				return new MiscFilesProjectPsiSourceFilePropertiesWrapper(prevProperties);

			// Null input is returned as null, and non-matching files keep the exact instance they
			// came with.
			return prevProperties;
		}
	}
}
