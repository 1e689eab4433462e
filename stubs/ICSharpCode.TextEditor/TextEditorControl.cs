// Stand-in for ICSharpCode.TextEditor's editor control: a plain editable multi-line text box.
// It keeps the display settings Form1 gives it but draws no highlighting, markers or ruler.
using System;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
	public class TextEditorControl : System.Windows.Forms.TextBox
	{
		private TextDocument document = new TextDocument();
		private Encoding encoding;
		private bool showEOLMarkers;
		private bool showSpaces;
		private bool showTabs;
		private bool showVRuler;

		public TextEditorControl()
		{
			this.Multiline = true;
			this.AcceptsReturn = true;
			this.AcceptsTab = true;
			this.WordWrap = false;
			this.ScrollBars = System.Windows.Forms.ScrollBars.Both;
		}

		public TextDocument Document
		{
			get { return document; }
		}

		//可以为null
		public Encoding Encoding
		{
			get { return encoding; }
			set { encoding = value; }
		}

		public bool ShowEOLMarkers
		{
			get { return showEOLMarkers; }
			set { showEOLMarkers = value; }
		}

		public bool ShowSpaces
		{
			get { return showSpaces; }
			set { showSpaces = value; }
		}

		public bool ShowTabs
		{
			get { return showTabs; }
			set { showTabs = value; }
		}

		public bool ShowVRuler
		{
			get { return showVRuler; }
			set { showVRuler = value; }
		}
	}
}
