/*
 * Adjusts PSI source file properties for files in the miscellaneous files project. If the earlier
 * properties exist, ask to build PSI, and belong to that project, they are wrapped. The wrapper
 * switches off PSI building and code-model contribution. It reads every other property from the
 * wrapped object. In all other cases the earlier properties are returned unchanged.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using JetBrains.Application.Parts;
using JetBrains.ProjectModel;
using JetBrains.ProjectModel.Impl;
using JetBrains.ReSharper.Psi;

namespace JetBrains.DotPeek.ReSharper
{
	[PsiSharedComponent]
	public class DotPeekMiscFilesProjectPsiSourceFilePropertiesProvider:IPsiSourceFilePropertiesProvider
	{
		public double Order => 1234;

		public IPsiSourceFileProperties GetPsiProperties(IPsiSourceFileProperties prevProperties, IProject project, IProjectFile projectFile, IPsiSourceFile sourceFile)
		{
			// The null check comes first so ShouldBuildPsi is never read from a missing object; a
			// null prevProperties is passed straight back.
			if (prevProperties != null && prevProperties.ShouldBuildPsi && (project.Guid == SolutionElement.MiscellaneousFilesProjectGuid))
				return new MiscFilesProjectPsiSourceFilePropertiesWrapper(prevProperties);

			return prevProperties;
		}

    private class MiscFilesProjectPsiSourceFilePropertiesWrapper : IPsiSourceFileProperties
    {
	    private readonly IPsiSourceFileProperties myOriginalProperties;

	    /// <summary>
	    /// The original must not be null, since every forwarded member reads it.
	    /// </summary>
	    public MiscFilesProjectPsiSourceFilePropertiesWrapper([NotNull]IPsiSourceFileProperties originalProperties)
	    {
		    myOriginalProperties = originalProperties;
	    }

	    public bool ShouldBuildPsi => false;

	    public bool ProvidesCodeModel => false;

	    /// <summary>
	    /// These members forward to the original, so the generated, cache-participant and non-user
	    /// flags stay as the earlier provider set them.
	    /// </summary>
	    public bool IsGeneratedFile => myOriginalProperties.IsGeneratedFile;
	    public bool IsICacheParticipant => myOriginalProperties.IsICacheParticipant;

	    public bool IsNonUserFile => myOriginalProperties.IsNonUserFile;
	    public IEnumerable<string> GetPreImportedNamespaces() => myOriginalProperties.GetPreImportedNamespaces();
	    public string GetDefaultNamespace() => myOriginalProperties.GetDefaultNamespace();
	    public ICollection<PreProcessingDirective> GetDefines() => myOriginalProperties.GetDefines();
    }
  }
}
