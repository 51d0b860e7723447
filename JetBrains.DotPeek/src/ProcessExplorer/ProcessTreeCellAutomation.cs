/*
 * Wraps the rich text of one tree cell for the UI automation layer. The implicit conversions let
 * the row constructors assign plain strings or RichText directly to a column property.
 */
using System;
using JetBrains.Annotations;
using JetBrains.UI.RichText;
using JetBrains.Application.UI.UIAutomation;
using JetBrains.Util;
using JetBrains.Util.Special;

namespace JetBrains.DotPeek.ProcessExplorer
{
    public class ProcessTreeCellAutomation : AAutomation
    {
        [NotNull]
        public readonly RichText RichText;

        /// <summary>
        /// The text is required, so every cell built here has text to render.
        /// </summary>
        public ProcessTreeCellAutomation([NotNull] RichText text)
        {
          if (text == null)
            throw new ArgumentNullException("text");

          this.RichText = text;
        }

        /// <summary>
        /// A null string converts to a null cell instead of throwing, so a row can assign a missing
        /// value without checking it first.
        /// </summary>
        [CanBeNull]
        public static implicit operator ProcessTreeCellAutomation([CanBeNull] string text)
        {
          return text.IfNotNull(str => new ProcessTreeCellAutomation((RichText)str));
        }

        /// <summary>
        /// A null RichText also converts to null.
        /// </summary>
        [CanBeNull]
        public static implicit operator ProcessTreeCellAutomation([CanBeNull] RichText richtext)
        {
          return richtext.IfNotNull(text => new ProcessTreeCellAutomation(text));
        }
    }
}
