/*
 * Test helpers that reach into Form1's private menu, editor and dialog fields through reflection.
 * They also write GB2312 page pairs to fresh temporary folders. FormWatcher answers modal dialogs,
 * which block the menu click that opens them. It polls the open forms on a WinForms timer, which
 * keeps ticking inside a modal loop. StartupFolder puts the template and output folders where the
 * program expects them and removes afterwards only what it added.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.TextEditor;
using MultiLanguageMaker;

namespace MultiLanguageMaker.Tests
{
	public delegate void FormAction(Form form);

	/// <summary>
	/// 测试用：像用户那样点Form1的菜单、读它的六个标签页
	/// </summary>
	public class Ui
	{
		public static object Field(object obj,string strName)
		{
			// Throws a NullReferenceException when no private instance field has that name, so a
			// renamed field fails the test at once.
			return obj.GetType().GetField(strName,BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
		}

		public static void Click(Form form,string strMenu)
		{
			((MenuItem)Field(form,strMenu)).PerformClick();
		}

		public static TextEditorControl Tab(Form1 form,int i)
		{
			// The six editors are fields textEditorControl1 to textEditorControl6.
			return (TextEditorControl)Field(form,"textEditorControl"+i);
		}

		public static void Accept(Form form)
		{
			((Button)form.AcceptButton).PerformClick();
		}

		/// <summary>
		/// 文件->打开：在打开对话框里选strFile
		/// </summary>
		public static void Open(Form1 form,string strFile)
		{
			((OpenFileDialog)Field(form,"openFileDialog")).FileName = strFile;
			// DialogForm is the class of the file dialog's window. Accepting it keeps the preset
			// FileName, and the watcher must exist before the click that blocks.
			new FormWatcher("DialogForm",new FormAction(Accept));
			Click(form,"menuItem5");
		}

		/// <summary>
		/// 在一个新目录里写一对GB2312的页面文件Name+strExt和Name+strExt.cs，返回.cs的路径
		/// </summary>
		public static string WritePage(string strExt,string strPage,string strCS)
		{
			// A random folder per call, so reopening a page never reuses older files.
			string strDir = Path.Combine(Path.GetTempPath(),Path.GetRandomFileName());
			Directory.CreateDirectory(strDir);
			string strPath = Path.Combine(strDir,"Name"+strExt);
			File.WriteAllText(strPath,strPage,Encoding.GetEncoding("GB2312"));
			File.WriteAllText(strPath+".cs",strCS,Encoding.GetEncoding("GB2312"));
			// The returned path is the code-behind file, and that is what the open dialog
			// receives.
			return strPath+".cs";
		}
	}

	/// <summary>
	/// 定时在打开的窗体（模态对话框也在内）里找类名为strTypeName的，找到一次就交给action
	/// </summary>
	public class FormWatcher
	{
		/// <summary>
		/// A WinForms timer ticks on the UI thread, so the action can touch forms directly.
		/// </summary>
		private Timer timer = new Timer();
		private string strTypeName;
		private FormAction action;

		public FormWatcher(string strTypeName,FormAction action)
		{
			this.strTypeName = strTypeName;
			this.action = action;
			timer.Interval = 100;
			timer.Tick += new EventHandler(timer_Tick);
			timer.Start();
		}

		private void timer_Tick(object sender,EventArgs e)
		{
			for(int i=0;i<Application.OpenForms.Count;i++)
			{
				Form form = Application.OpenForms[i];
				// Only a visible form counts, so a dialog is not answered before it is shown.
				if(form.GetType().Name==strTypeName && form.Visible)
				{
					// Stops before the action runs, so a dialog the action opens cannot trigger
					// the action a second time.
					timer.Stop();
					action(form);
					return;
				}
			}
		}
	}

	/// <summary>
	/// 程序从Application.StartupPath读Template.resx，往它下面的ConverFiles和Globalization写文件。
	/// dotnet test在Mono下的StartupPath是测试宿主的目录，所以像生成时放在程序旁边那样，把它们放到那里，测完再拿走。
	/// </summary>
	public class StartupFolder : IDisposable
	{
		private string strTemplate = Path.Combine(Application.StartupPath,"Template.resx");
		private string[] strDirs = {Path.Combine(Application.StartupPath,"ConverFiles"),Path.Combine(Application.StartupPath,"Globalization")};
		private bool bTemplate = false;
		private bool[] bDirs = new bool[2];

		public StartupFolder()
		{
			// Copies the template from the test output only if one is missing, and remembers that
			// it did. A template that was already there is never deleted.
			if(!File.Exists(strTemplate))
			{
				File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"Template.resx"),strTemplate);
				bTemplate = true;
			}
			for(int i=0;i<strDirs.Length;i++)
			{
				// Each folder records separately whether it was created here, so Dispose removes
				// only folders it made, along with everything inside them.
				if(!Directory.Exists(strDirs[i]))
				{
					Directory.CreateDirectory(strDirs[i]);
					bDirs[i] = true;
				}
			}
		}

		public string Output(string strDir,string strName)
		{
			// Reads with File.ReadAllText's default encoding detection. The tests compare the
			// result with the tab text.
			return File.ReadAllText(Path.Combine(Path.Combine(Application.StartupPath,strDir),strName));
		}

		public void Dispose()
		{
			if(bTemplate)
				File.Delete(strTemplate);
			for(int i=0;i<strDirs.Length;i++)
			{
				if(bDirs[i])
					Directory.Delete(strDirs[i],true);
			}
		}
	}
}
