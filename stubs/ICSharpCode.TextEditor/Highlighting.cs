// Stand-in for ICSharpCode.TextEditor's document and highlighting types: the document holds the
// highlighting Form1 sets, and nothing is drawn with it.
using System;

namespace ICSharpCode.TextEditor.Document
{
	public class HighlightingStrategy
	{
	}

	public class HighlightingStrategyFactory
	{
		public static HighlightingStrategy CreateHighlightingStrategy(string name)
		{
			return new HighlightingStrategy();
		}
	}

	public class TextDocument
	{
		private HighlightingStrategy highlightingStrategy;

		public HighlightingStrategy HighlightingStrategy
		{
			get { return highlightingStrategy; }
			set { highlightingStrategy = value; }
		}
	}
}
