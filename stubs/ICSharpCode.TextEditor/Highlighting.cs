// Stand-in for ICSharpCode.TextEditor's document and highlighting types: they only hold the
// name of the highlighting that Form1 asks for; nothing is drawn with it.
using System;

namespace ICSharpCode.TextEditor.Document
{
	public class HighlightingStrategy
	{
		private string name;

		public HighlightingStrategy(string name)
		{
			this.name = name;
		}

		public string Name
		{
			get { return name; }
		}
	}

	public class HighlightingStrategyFactory
	{
		public static HighlightingStrategy CreateHighlightingStrategy(string name)
		{
			return new HighlightingStrategy(name);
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
