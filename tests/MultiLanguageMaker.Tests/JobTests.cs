/*
 * Drives the whole program the way a user would: it starts Main, opens GB2312 page files, fills
 * the input dialog, clicks menus and reads the six editor tabs and the files written under the
 * startup folder. Modal dialogs block the click that opens them. So each test first creates a
 * FormWatcher, whose timer finds the dialog and answers it. Tests run one at a time because they
 * share Application.OpenForms, the startup-folder output and the strInput and strSeen fields.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MultiLanguageMaker;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MultiLanguageMaker.Tests
{
	/// <summary>
	/// 程序的各项功能：启动、打开、处理、生成文件、关于、退出
	/// </summary>
	public class JobTests : IClassFixture<StartupFolder>, IDisposable
	{
		/// <summary>
		/// Holds one paragraph and one Label with the same text, and a Button whose Text attribute
		/// is a different phrase. This lets the tests tell the different replacements apart.
		/// </summary>
		public const string strPage = "<%@ Page language=\"c#\" Codebehind=\"Name.aspx.cs\" Inherits=\"Web.Name\" %>\r\n"
			+ "<form id=\"Form1\" method=\"post\" runat=\"server\">\r\n<p>用户名</p>\r\n"
			+ "<asp:Label id=\"lblName\" runat=\"server\">用户名</asp:Label>\r\n"
			+ "<asp:Button id=\"btnSave\" runat=\"server\" Text=\"保存订单\"></asp:Button>\r\n</form>\r\n";
		/// <summary>
		/// Writes 确定 inside Page_Load, so the tests can check both the code replacement and the
		/// InitText call inserted there.
		/// </summary>
		public const string strCS = "namespace Web\r\n{\r\n\tpublic class Name : System.Web.UI.Page\r\n\t{\r\n"
			+ "\t\tprivate void Page_Load(object sender, System.EventArgs e)\r\n\t\t{\r\n\t\t\tResponse.Write(\"确定\");\r\n\t\t}\r\n\t}\r\n}\r\n";

		private StartupFolder folder;
		private string strInput;
		/// <summary>
		/// Filled by whichever watcher action ran, then checked after the blocking call returns.
		/// </summary>
		private string strSeen = "";

		public JobTests(StartupFolder folder)
		{
			this.folder = folder;
		}

		public void Dispose()
		{
			// Copies the forms out first, because each Close removes its form from
			// Application.OpenForms while the loop runs.
			Form[] forms = new Form[Application.OpenForms.Count];
			for(int i=0;i<forms.Length;i++)
				forms[i] = Application.OpenForms[i];
			for(int i=0;i<forms.Length;i++)
				forms[i].Close();
		}

		private Form1 OpenPage(string strExt)
		{
			Form1 form = new Form1();
			form.Show();
			Ui.Open(form,Ui.WritePage(strExt,strPage,strCS));
			return form;
		}

		/// <summary>
		/// 处理->输入要处理的汉字：strText为null时不改提示文字；bOK为false时点取消
		/// </summary>
		private void Process(Form1 form,string strText,bool bOK)
		{
			// Stored in a field because the watcher's callback only receives the form.
			strInput = strText;
			if(bOK)
				new FormWatcher("AddText",new FormAction(TypeAndAccept));
			else
				new FormWatcher("AddText",new FormAction(TypeAndCancel));
			// The watcher must be created before this click, because the dialog blocks inside it.
			Ui.Click(form,"menuItem7");
		}

		private void TypeAndAccept(Form form)
		{
			// A null input leaves the dialog's prompt sentence in place.
			if(strInput!=null)
				((AddText)form).txtText.Text = strInput;
			Ui.Accept(form);
		}

		private void TypeAndCancel(Form form)
		{
			((AddText)form).txtText.Text = strInput;
			((Button)form.CancelButton).PerformClick();
		}

		private void RunMain()
		{
			// Main is private and static, so it is reached through reflection.
			typeof(Form1).GetMethod("Main",BindingFlags.NonPublic | BindingFlags.Static).Invoke(null,null);
		}

		private void ReadMainWindow(Form form)
		{
			TabControl tab = (TabControl)Ui.Field(form,"tabControl");
			strSeen = form.Text;
			for(int i=0;i<tab.TabPages.Count;i++)
				strSeen += "|"+tab.TabPages[i].Text.Trim()+":"+Ui.Tab((Form1)form,i+1).Text;
			form.Close();
		}

		private void Exit(Form form)
		{
			// Set before the click, because the Exit menu closes the window that the blocked Main
			// call is waiting on.
			strSeen = "exit";
			Ui.Click(form,"menuItem6");
		}

		private void ReadMessage(Form form)
		{
			// Reads the text of the message box through its private field.
			strSeen = (string)Ui.Field(form,"msgbox_text");
			form.Close();
		}

		[Fact]
		public void StartShowsMainWindowWithSixTabs()
		{
			new FormWatcher("Form1",new FormAction(ReadMainWindow));
			RunMain();
			// The title comes first. The two source tabs then ask for a file, and the four output
			// tabs ask for the input.
			Assert.Equal("Asp.Net多语言生成助手 (v1.0)"
				+"|源Aspx文件:请在文件->打开 打开你要处理的文件|源CS文件:请在文件->打开 打开你要处理的文件"
				+"|生成后的Aspx文件:请在菜单： 处理->输入要处理的汉字|生成后的CS文件:请在菜单： 处理->输入要处理的汉字"
				+"|简体中文资源文件:请在菜单： 处理->输入要处理的汉字|繁体中文资源文件:请在菜单： 处理->输入要处理的汉字",strSeen);
		}

		[Fact]
		public void ExitClosesMainWindow()
		{
			new FormWatcher("Form1",new FormAction(Exit));
			RunMain();
			Assert.Equal("exit",strSeen);
			// Exit leaves no forms open at all.
			Assert.Empty(Application.OpenForms);
		}

		[Theory]
		[InlineData(".aspx")]
		[InlineData(".ascx")]
		public void OpenShowsPageAndCodeBehind(string strExt)
		{
			Form1 form = OpenPage(strExt);
			Assert.Equal(strPage,Ui.Tab(form,1).Text);
			Assert.Equal(strCS,Ui.Tab(form,2).Text);
		}

		[Fact]
		public void OpenReadsLongFilesWhole()
		{
			//前面加空格，让一个汉字的两个字节分在头10240个字节的两边
			string strLongPage = new string(' ',10239-strPage.IndexOf("用"))+strPage;
			string strLongCS = new string(' ',10239-strCS.IndexOf("确"))+strCS;
			Form1 form = new Form1();
			form.Show();
			Ui.Open(form,Ui.WritePage(".aspx",strLongPage,strLongCS));
			Assert.Equal(strLongPage,Ui.Tab(form,1).Text);
			Assert.Equal(strLongCS,Ui.Tab(form,2).Text);
		}

		[Fact]
		public void ProcessFillsTabsAndWritesFiles()
		{
			Form1 form = OpenPage(".aspx");
			// Each name is the pinyin initials plus the text's position in the input: 用户名 gives
			// YHM0 and 确定 gives QD1.
			Process(form,"用户名$确定",true);
			string strNewPage = Ui.Tab(form,3).Text;
			Assert.Contains("<p><%=YHM0%></p>",strNewPage);
			Assert.Contains("<asp:Label id=\"lblName\" runat=\"server\">ValtaZa</asp:Label>",strNewPage);
			string strNewCS = Ui.Tab(form,4).Text;
			Assert.Contains("public string YHM0=\"\";",strNewCS);
			Assert.Contains("localization.LocalResource=\"DalreBex.Web.OfficeSupply.Globalization.Name\";",strNewCS);
			Assert.Contains("this.lblName.Text = YHM0;",strNewCS);
			Assert.Contains("Response.Write(QD1);",strNewCS);
			Assert.Contains("System.EventArgs e)\r\n\t\t{\r\n\t\t\tInitText();",strNewCS);
			Assert.Contains("<data name=\"YHM0\">\n\t\t<value>用户名</value>\n\t</data>",Ui.Tab(form,5).Text);
			// The traditional resource equals the simplified one with its characters converted.
			Assert.Equal(Ui.Tab(form,5).Text.Replace("用户名","用戶名").Replace("确定","確定"),Ui.Tab(form,6).Text);
			// Processing also writes all four outputs, named after the opened page, and their
			// contents match the tabs.
			Assert.Equal(strNewPage,folder.Output("ConverFiles","Name.aspx"));
			Assert.Equal(strNewCS,folder.Output("ConverFiles","Name.aspx.cs"));
			Assert.Equal(Ui.Tab(form,5).Text,folder.Output("Globalization","Name.zh-cn.resx"));
			Assert.Equal(Ui.Tab(form,6).Text,folder.Output("Globalization","Name.zh-tw.resx"));
		}

		[Theory]
		[InlineData("用户名",false)]
		[InlineData(null,true)]
		public void ProcessCancelledOrPromptFillsNothing(string strText,bool bOK)
		{
			Form1 form = OpenPage(".aspx");
			// The first run writes Name.aspx, and the second run must leave that file unchanged.
			Process(form,"用户名",true);
			string strNewPage = folder.Output("ConverFiles","Name.aspx");
			Process(form,strText,bOK);
			// Both a cancel and accepting the untouched prompt empty the four output tabs.
			for(int i=3;i<=6;i++)
				Assert.Equal("",Ui.Tab(form,i).Text);
			Assert.Equal(strNewPage,folder.Output("ConverFiles","Name.aspx"));
		}

		[Fact]
		public void ProcessWithNoFileAsksForOneAndWritesNothing()
		{
			Form1 form = new Form1();
			form.Show();
			new FormWatcher("MessageBoxForm",new FormAction(ReadMessage));
			Process(form,"用户名",true);
			Assert.Equal("请选择你要处理的文件。",strSeen);
			// With no page open, no file named by an empty page name plus ".aspx" appears.
			Assert.False(File.Exists(Path.Combine(Path.Combine(Application.StartupPath,"ConverFiles"),".aspx")));
		}

		[Fact]
		public void ProcessMovesOnlyTheLabelWithThatIdAndText()
		{
			Form1 form = new Form1();
			form.Show();
			Ui.Open(form,Ui.WritePage(".aspx","<asp:Label id=\"lblEmpty\" runat=\"server\"></asp:Label>\r\n"
				+"<asp:Label id=\"lblNameX\" runat=\"server\">确定</asp:Label>\r\n"
				+"<asp:Label id=\"lblTitle\" runat=\"server\">用户名称</asp:Label>\r\n"
				+"<asp:Label id=\"lblName\" runat=\"server\">用户名</asp:Label>\r\n",strCS));
			// The empty entries in the input must not match lblEmpty's empty text. lblTitle's text
			// only starts with 用户名, and lblNameX only shares a prefix with lblName's ID.
			Process(form,"用户名$$",true);
			Assert.Contains("<asp:Label id=\"lblNameX\" runat=\"server\">确定</asp:Label>",Ui.Tab(form,3).Text);
			Assert.Contains("<asp:Label id=\"lblName\" runat=\"server\">ValtaZa</asp:Label>",Ui.Tab(form,3).Text);
			Assert.Contains("this.lblName.Text = YHM0;",Ui.Tab(form,4).Text);
			Assert.DoesNotContain("lblTitle.Text",Ui.Tab(form,4).Text);
		}

		[Fact]
		public void ProcessAfterOpeningAnotherPageMovesEachLabelOnce()
		{
			Form1 form = OpenPage(".aspx");
			Process(form,"用户名",true);
			Ui.Open(form,Ui.WritePage(".ascx",strPage,strCS));
			Process(form,"用户名",true);
			string strNewCS = Ui.Tab(form,4).Text;
			// Equal first and last positions mean the assignment appears at most once after the
			// second page is processed.
			Assert.Equal(strNewCS.IndexOf("this.lblName.Text"),strNewCS.LastIndexOf("this.lblName.Text"));
		}

		[Fact]
		public void ProcessMovesButtonTextToCode()
		{
			Form1 form = OpenPage(".aspx");
			Process(form,"保存订单",true);
			Assert.Contains("this.btnSave.Text = BCDD0;",Ui.Tab(form,4).Text);
			// For a Button, the Text attribute is replaced and its assignment goes into the code
			// file.
			Assert.Contains("<asp:Button id=\"btnSave\" runat=\"server\" Text=\"ValtaZa\"></asp:Button>",Ui.Tab(form,3).Text);
		}

		[Fact]
		public void WriteFilesSavesTheTabs()
		{
			Form1 form = OpenPage(".aspx");
			Process(form,"用户名$确定",true);
			Ui.Tab(form,3).Text = "<p>改过的页面</p>";
			Ui.Tab(form,5).Text = "<value>简体中文</value>";
			new FormWatcher("MessageBoxForm",new FormAction(ReadMessage));
			// Saving writes the edited tabs as they are, except the traditional file.
			Ui.Click(form,"menuItem8");
			Assert.Equal("生成文件成功！",strSeen);
			Assert.Equal("<p>改过的页面</p>",folder.Output("ConverFiles","Name.aspx"));
			Assert.Equal(Ui.Tab(form,4).Text,folder.Output("ConverFiles","Name.aspx.cs"));
			Assert.Equal("<value>简体中文</value>",folder.Output("Globalization","Name.zh-cn.resx"));
			// The traditional file is converted from the edited simplified tab, so the untouched
			// tab 6 is ignored.
			Assert.Equal("<value>簡體中文</value>",folder.Output("Globalization","Name.zh-tw.resx"));
		}

		[Fact]
		public void AboutShowsNameAndCloses()
		{
			Form1 form = new Form1();
			form.Show();
			Ui.Click(form,"menuItem4");
			// The About dialog is taken as the form opened last.
			About about = (About)Application.OpenForms[Application.OpenForms.Count-1];
			Assert.True(about.Visible);
			// Its label shows the same text as the main window's title.
			Assert.Equal(form.Text,((Label)Ui.Field(about,"lblName")).Text);
			((Button)Ui.Field(about,"btnClose")).PerformClick();
			Assert.True(about.IsDisposed);
		}
	}
}
