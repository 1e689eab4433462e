/*
 * Loads an ASP.NET page or user control together with its code-behind, then rewrites both for
 * resource-based localisation. The user first picks the code-behind `.cs` file. The matching
 * markup and code are decoded as GB2312 and kept in strHTML and strCS. The processing command
 * takes '$'-separated phrases and gives each a generated variable name. It rewrites matching Label
 * and Button tags and the other occurrences in the markup and code-behind, injects an InitText
 * block before Page_Load, builds simplified and traditional resx text from Template.resx, and
 * writes the results out. strHTML and strCS keep the rewritten text after a run, and the control
 * lists are refilled on each run.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Text;
using System.IO;
using ICSharpCode.TextEditor;
using ICSharpCode.TextEditor.Document;

namespace MultiLanguageMaker
{
	public class Form1 : System.Windows.Forms.Form
	{
		/// <summary>
		/// Editors 1 and 2 show the loaded markup and code-behind, editors 3 and 4 the rewritten
		/// ones, and editors 5 and 6 the simplified and traditional resource text.
		/// </summary>
		private System.Windows.Forms.MainMenu mainMenu;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		private System.Windows.Forms.TabPage tabPage6;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.MenuItem menuItem8;
		private ICSharpCode.TextEditor.TextEditorControl textEditorControl1;
		private ICSharpCode.TextEditor.TextEditorControl textEditorControl2;
		private ICSharpCode.TextEditor.TextEditorControl textEditorControl3;
		private ICSharpCode.TextEditor.TextEditorControl textEditorControl4;
		private ICSharpCode.TextEditor.TextEditorControl textEditorControl5;
		private ICSharpCode.TextEditor.TextEditorControl textEditorControl6;
		private System.ComponentModel.IContainer components;

		//HTML文件名
		private string strFilePath="";
		//原始HTML
		private string strHTML="";
		//原始CS
		private string strCS="";
		//存储Lable的ID和Text;
		public ArrayList alLable = new ArrayList();
		//存储Button的ID和Text
		public ArrayList alButoon = new ArrayList();
		/// <summary>
		/// alLable and alButoon hold "ID$Text" strings, and alReplace holds
		/// "originalTag$tagWithTextSwapped" strings; this list holds the HBDropDownList objects
		/// added by GetDropDownList.
		/// </summary>
		public ArrayList alDropDownLit = new ArrayList();
		//存储需要替换的原字符串
		public ArrayList alReplace = new ArrayList();
		/// <summary>
		/// Collects the generated "this.ID.Text = name;" statements for matched controls; InitText
		/// copies it into the generated method, and menuItem7_Click empties it at the start of each
		/// run.
		/// </summary>
		public StringBuilder sbvar = new StringBuilder();

		public Form1()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// These assignments run after InitializeComponent, so the encoding set here replaces
			// the one loaded from resources.
			this.textEditorControl1.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("HTML");
			this.textEditorControl1.Encoding = System.Text.Encoding.Default;
			this.textEditorControl1.Text="请在文件->打开 打开你要处理的文件";
            
			this.textEditorControl2.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("C#");
			this.textEditorControl2.Encoding = System.Text.Encoding.Default;
			this.textEditorControl2.Text="请在文件->打开 打开你要处理的文件";

			this.textEditorControl3.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("HTML");
			this.textEditorControl3.Encoding = System.Text.Encoding.Default;
			this.textEditorControl3.Text="请在菜单： 处理->输入要处理的汉字";

			this.textEditorControl4.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("C#");
			this.textEditorControl4.Encoding = System.Text.Encoding.Default;
			this.textEditorControl4.Text="请在菜单： 处理->输入要处理的汉字";

			this.textEditorControl5.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("XML");
			this.textEditorControl5.Encoding = System.Text.Encoding.Default;
			this.textEditorControl5.Text="请在菜单： 处理->输入要处理的汉字";

			this.textEditorControl6.Document.HighlightingStrategy = HighlightingStrategyFactory.CreateHighlightingStrategy("XML");
			this.textEditorControl6.Encoding = System.Text.Encoding.Default;
			this.textEditorControl6.Text="请在菜单： 处理->输入要处理的汉字";
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Form1));
			this.mainMenu = new System.Windows.Forms.MainMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.textEditorControl1 = new ICSharpCode.TextEditor.TextEditorControl();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.textEditorControl2 = new ICSharpCode.TextEditor.TextEditorControl();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.textEditorControl3 = new ICSharpCode.TextEditor.TextEditorControl();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.textEditorControl4 = new ICSharpCode.TextEditor.TextEditorControl();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.textEditorControl5 = new ICSharpCode.TextEditor.TextEditorControl();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.textEditorControl6 = new ICSharpCode.TextEditor.TextEditorControl();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.tabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.SuspendLayout();
			// 
			// mainMenu
			// 
			this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem1,
																					  this.menuItem2,
																					  this.menuItem4});
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 0;
			this.menuItem1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem5,
																					  this.menuItem6});
			this.menuItem1.Text = "文件";
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 0;
			this.menuItem5.Text = "打开";
			this.menuItem5.Click += new System.EventHandler(this.menuItem5_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 1;
			this.menuItem6.Text = "退出";
			this.menuItem6.Click += new System.EventHandler(this.menuItem6_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 1;
			this.menuItem2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem7,
																					  this.menuItem8});
			this.menuItem2.Text = "处理";
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 0;
			this.menuItem7.Text = "输入要处理的汉字";
			this.menuItem7.Click += new System.EventHandler(this.menuItem7_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 1;
			this.menuItem8.Text = "生成文件";
			this.menuItem8.Click += new System.EventHandler(this.menuItem8_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "关于";
			this.menuItem4.Click += new System.EventHandler(this.menuItem4_Click);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPage1);
			this.tabControl.Controls.Add(this.tabPage2);
			this.tabControl.Controls.Add(this.tabPage3);
			this.tabControl.Controls.Add(this.tabPage4);
			this.tabControl.Controls.Add(this.tabPage5);
			this.tabControl.Controls.Add(this.tabPage6);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(672, 405);
			this.tabControl.TabIndex = 1;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.textEditorControl1);
			this.tabPage1.Location = new System.Drawing.Point(4, 21);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(664, 380);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "源Aspx文件";
			// 
			// textEditorControl1
			// 
			this.textEditorControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textEditorControl1.Encoding = ((System.Text.Encoding)(resources.GetObject("textEditorControl1.Encoding")));
			this.textEditorControl1.Location = new System.Drawing.Point(0, 0);
			this.textEditorControl1.Name = "textEditorControl1";
			this.textEditorControl1.ShowEOLMarkers = true;
			this.textEditorControl1.ShowSpaces = true;
			this.textEditorControl1.ShowTabs = true;
			this.textEditorControl1.ShowVRuler = true;
			this.textEditorControl1.Size = new System.Drawing.Size(664, 380);
			this.textEditorControl1.TabIndex = 0;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.textEditorControl2);
			this.tabPage2.Location = new System.Drawing.Point(4, 21);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(664, 380);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "源CS文件";
			// 
			// textEditorControl2
			// 
			this.textEditorControl2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textEditorControl2.Encoding = ((System.Text.Encoding)(resources.GetObject("textEditorControl2.Encoding")));
			this.textEditorControl2.Location = new System.Drawing.Point(0, 0);
			this.textEditorControl2.Name = "textEditorControl2";
			this.textEditorControl2.ShowEOLMarkers = true;
			this.textEditorControl2.ShowSpaces = true;
			this.textEditorControl2.ShowTabs = true;
			this.textEditorControl2.ShowVRuler = true;
			this.textEditorControl2.Size = new System.Drawing.Size(664, 380);
			this.textEditorControl2.TabIndex = 0;
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.textEditorControl3);
			this.tabPage3.Location = new System.Drawing.Point(4, 21);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.Size = new System.Drawing.Size(664, 380);
			this.tabPage3.TabIndex = 2;
			this.tabPage3.Text = "生成后的Aspx文件 ";
			// 
			// textEditorControl3
			// 
			this.textEditorControl3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textEditorControl3.Encoding = ((System.Text.Encoding)(resources.GetObject("textEditorControl3.Encoding")));
			this.textEditorControl3.Location = new System.Drawing.Point(0, 0);
			this.textEditorControl3.Name = "textEditorControl3";
			this.textEditorControl3.ShowEOLMarkers = true;
			this.textEditorControl3.ShowSpaces = true;
			this.textEditorControl3.ShowTabs = true;
			this.textEditorControl3.ShowVRuler = true;
			this.textEditorControl3.Size = new System.Drawing.Size(664, 380);
			this.textEditorControl3.TabIndex = 0;
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.textEditorControl4);
			this.tabPage4.Location = new System.Drawing.Point(4, 21);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.Size = new System.Drawing.Size(664, 380);
			this.tabPage4.TabIndex = 3;
			this.tabPage4.Text = "生成后的CS文件";
			// 
			// textEditorControl4
			// 
			this.textEditorControl4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textEditorControl4.Encoding = ((System.Text.Encoding)(resources.GetObject("textEditorControl4.Encoding")));
			this.textEditorControl4.Location = new System.Drawing.Point(0, 0);
			this.textEditorControl4.Name = "textEditorControl4";
			this.textEditorControl4.ShowEOLMarkers = true;
			this.textEditorControl4.ShowSpaces = true;
			this.textEditorControl4.ShowTabs = true;
			this.textEditorControl4.ShowVRuler = true;
			this.textEditorControl4.Size = new System.Drawing.Size(664, 380);
			this.textEditorControl4.TabIndex = 0;
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.textEditorControl5);
			this.tabPage5.Location = new System.Drawing.Point(4, 21);
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.Size = new System.Drawing.Size(664, 380);
			this.tabPage5.TabIndex = 4;
			this.tabPage5.Text = "简体中文资源文件";
			// 
			// textEditorControl5
			// 
			this.textEditorControl5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textEditorControl5.Encoding = ((System.Text.Encoding)(resources.GetObject("textEditorControl5.Encoding")));
			this.textEditorControl5.Location = new System.Drawing.Point(0, 0);
			this.textEditorControl5.Name = "textEditorControl5";
			this.textEditorControl5.ShowEOLMarkers = true;
			this.textEditorControl5.ShowSpaces = true;
			this.textEditorControl5.ShowTabs = true;
			this.textEditorControl5.ShowVRuler = true;
			this.textEditorControl5.Size = new System.Drawing.Size(664, 380);
			this.textEditorControl5.TabIndex = 0;
			// 
			// tabPage6
			// 
			this.tabPage6.BackColor = System.Drawing.SystemColors.Control;
			this.tabPage6.Controls.Add(this.textEditorControl6);
			this.tabPage6.Location = new System.Drawing.Point(4, 21);
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.Size = new System.Drawing.Size(664, 380);
			this.tabPage6.TabIndex = 5;
			this.tabPage6.Text = "繁体中文资源文件";
			// 
			// textEditorControl6
			// 
			this.textEditorControl6.Dock = System.Windows.Forms.DockStyle.Fill;
			this.textEditorControl6.Encoding = ((System.Text.Encoding)(resources.GetObject("textEditorControl6.Encoding")));
			this.textEditorControl6.Location = new System.Drawing.Point(0, 0);
			this.textEditorControl6.Name = "textEditorControl6";
			this.textEditorControl6.ShowEOLMarkers = true;
			this.textEditorControl6.ShowSpaces = true;
			this.textEditorControl6.ShowTabs = true;
			this.textEditorControl6.ShowVRuler = true;
			this.textEditorControl6.Size = new System.Drawing.Size(664, 380);
			this.textEditorControl6.TabIndex = 0;
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "C#文件|*.cs";
			// 
			// Form1
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(672, 405);
			this.Controls.Add(this.tabControl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu;
			this.Name = "Form1";
			this.Text = "Asp.Net多语言生成助手 (v1.0)";
			this.tabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage6.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// 应用程序的主入口点。
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			this.textEditorControl1.Text="";
			this.textEditorControl2.Text="";
			DialogResult dr;
			dr = openFileDialog.ShowDialog();
			if(dr ==DialogResult.OK) 
			{
				// Drops the last 8 characters, the length of ".aspx.cs" or ".ascx.cs", so
				// "Default.aspx.cs" becomes "Default", and the extensions below are appended to
				// that base.
				strFilePath = openFileDialog.FileName.Substring(0,openFileDialog.FileName.Length-8);
				//生成HTML窗口
				StringBuilder sb = new StringBuilder();
				FileAttributes attr;
				// When both a page and a user control share the base name, the page wins.
				if(File.Exists(strFilePath+".aspx"))
				{
					attr = File.GetAttributes(strFilePath+".aspx");
					// File.Open with only a FileMode opens for read and write, which fails on a
					// read-only file, so the flag is cleared first.
					if((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						File.SetAttributes(strFilePath+".aspx",FileAttributes.Normal | FileAttributes.Archive);
					}
					using (FileStream fsTarget=File.Open(strFilePath+".aspx",FileMode.Open))
					{
						// The buffer is sized to the whole file; the loop keeps appending decoded
						// chunks until Read returns 0.
						byte[] buffer=new Byte[fsTarget.Length];
						int count;
						while((count=fsTarget.Read(buffer,0,buffer.Length))>0)
							sb.Append(System.Text.Encoding.GetEncoding("GB2312").GetString(buffer,0,count));
					}
					strHTML = sb.ToString();
					this.textEditorControl1.Text = strHTML;
			
					//生成CS窗口
					attr = File.GetAttributes(strFilePath+".aspx.cs");
					if((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						File.SetAttributes(strFilePath+".aspx.cs",FileAttributes.Normal | FileAttributes.Archive);
					}
					StringBuilder sb2 = new StringBuilder();
					using (FileStream fsTarget=File.Open(strFilePath+".aspx.cs",FileMode.Open))
					{
						byte[] buffer=new Byte[fsTarget.Length];
						int count;
						while((count=fsTarget.Read(buffer,0,buffer.Length))>0)
							sb2.Append(System.Text.Encoding.GetEncoding("GB2312").GetString(buffer,0,count));
					}
					strCS = sb2.ToString();
					this.textEditorControl2.Text= strCS;
					// Both files end up read-only, whatever their attributes were before loading.
					File.SetAttributes(strFilePath+".aspx",FileAttributes.ReadOnly | FileAttributes.Archive);
					File.SetAttributes(strFilePath+".aspx.cs",FileAttributes.ReadOnly | FileAttributes.Archive);
				}
				else if (File.Exists(strFilePath+".ascx"))
				{
					// Same sequence as the page branch, using the user control's extensions.
					attr = File.GetAttributes(strFilePath+".ascx");
					if((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						File.SetAttributes(strFilePath+".ascx",FileAttributes.Normal | FileAttributes.Archive);
					}
					using (FileStream fsTarget=File.Open(strFilePath+".ascx",FileMode.Open))
					{
						byte[] buffer=new Byte[fsTarget.Length];
						int count;
						while((count=fsTarget.Read(buffer,0,buffer.Length))>0)
							sb.Append(System.Text.Encoding.GetEncoding("GB2312").GetString(buffer,0,count));
					}
					strHTML = sb.ToString();
					this.textEditorControl1.Text = strHTML;
			
					//生成CS窗口
					attr = File.GetAttributes(strFilePath+".ascx.cs");
					if((attr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
					{
						File.SetAttributes(strFilePath+".ascx.cs",FileAttributes.Normal | FileAttributes.Archive);
					}
					StringBuilder sb2 = new StringBuilder();
					using (FileStream fsTarget=File.Open(strFilePath+".ascx.cs",FileMode.Open))
					{
						byte[] buffer=new Byte[fsTarget.Length];
						int count;
						while((count=fsTarget.Read(buffer,0,buffer.Length))>0)
							sb2.Append(System.Text.Encoding.GetEncoding("GB2312").GetString(buffer,0,count));
					}
					strCS = sb2.ToString();
					this.textEditorControl2.Text= strCS;
					File.SetAttributes(strFilePath+".ascx",FileAttributes.ReadOnly | FileAttributes.Archive);
					File.SetAttributes(strFilePath+".ascx.cs",FileAttributes.ReadOnly | FileAttributes.Archive);
				}
				else
				{
					MessageBox.Show("请选择aspx文件或ascx文件。");
				}
			}
		}
		/// <summary>
		/// Builds C# source for pasting into the code-behind: one public string field per name,
		/// commented with its source phrase. It then generates an InitText method that looks up
		/// each field by name through the localisation resource manager and appends the statements
		/// in sbvar. strText must be at least as long as strArray; the resource base name comes
		/// from strFilePath, so a file must be loaded.
		/// </summary>
		public string InitText(string[] strArray,string[] strText)
		{
			System.Text.StringBuilder strTest = new StringBuilder();
			strTest.Append("#region 多语言变量");
			strTest.Append("\n\t\t");
			for(int i=0;i<strArray.Length;i++)
			{
				// For names {"Ab0"} and phrases {"x"}, this emits a field named Ab0, initialised
				// with Common.Quoted(""), followed by a comment holding x.
				strTest.Append("public string "+strArray[i]+"="+Common.Quoted("")+";	//"+strText[i]);
				strTest.Append("\n\t\t");
			}
			strTest.Append("#endregion");
			strTest.Append("\n");
			strTest.Append("\n\t\t");
			strTest.Append("#region 初始化多语言变量");
			strTest.Append("\n\t\t");
			strTest.Append("public void InitText()");
			strTest.Append("\n\t\t");
			strTest.Append("{");
			strTest.Append("\n\t\t\t");
			strTest.Append("DalreBex.Globalization.Localization localization = new DalreBex.Globalization.Localization();");
			strTest.Append("\n\t\t\t");
			strTest.Append("localization.LocalResource="+'"'+"DalreBex.Web.OfficeSupply.Globalization."+Common.GetFileName(this.strFilePath)+'"'+";");
			strTest.Append("\n\t\t\t");
			strTest.Append("localization.ExcutingAssembly = System.Reflection.Assembly.GetExecutingAssembly();" +"\r\n");
			for(int i=0;i<strArray.Length;i++)
			{
				strTest.Append("\t\t\t");
				strTest.Append(strArray[i]+" = localization.LocalResourceManager.GetString("+Common.Quoted(strArray[i])+");	//"+strText[i] );
				strTest.Append("\n");
			}
			strTest.Append("\t\t\t//控件赋值");
			strTest.Append("\n\t\t\t");
			strTest.Append(sbvar.ToString());
			strTest.Append("\n\t\t");
			strTest.Append("}");
			strTest.Append("\n\t\t");
			strTest.Append("#endregion");
			strTest.Append("\n\t\t");
			return strTest.ToString();
		}
		/// <summary>
		/// Emits one resx data element per name and phrase pair, escaping both for XML. The
		/// trailing "&lt;/root&gt;" is added because the caller substitutes this text for the
		/// template's closing tag, which places the entries just before it.
		/// </summary>
		public string CreatRS(string[] strArray,string[] strText)
		{
			System.Text.StringBuilder strTest = new StringBuilder();
			for(int i=0;i<strArray.Length;i++)
			{
				strTest.Append("\t<data name="+'"'+System.Security.SecurityElement.Escape(strArray[i])+'"'+">");
				strTest.Append("\n\t\t<value>"+System.Security.SecurityElement.Escape(strText[i])+"</value>");
				strTest.Append("\n\t</data>");
				strTest.Append("\n");
			}
			
			strTest.Append("</root>");
			return strTest.ToString();
		}

		#region 处理过程
		/// <summary>
		/// Runs the whole conversion on the loaded text and then writes the output files. It needs
		/// a file opened through menuItem5_Click first.
		/// </summary>
		private void menuItem7_Click(object sender, System.EventArgs e)
		{
			this.textEditorControl3.Text="";
			this.textEditorControl4.Text="";
			this.textEditorControl5.Text="";
			this.textEditorControl6.Text="";

			AddText at = new AddText();
			DialogResult drResult;
			drResult = at.ShowDialog();
			string strText = "";
			if(drResult ==DialogResult.OK)
			{
				// Leaving the dialog's prompt text unchanged counts as no input.
				if(at.txtText.Text != "请输入前台和后台的汉字，用英文的逗号隔开。")
				{
					strText = at.txtText.Text;
				}
			}
			at.Dispose();
			#region 检查服务器控件
			string[] strArray,strNewArray;
			// With a file loaded but no input, neither branch runs and nothing is shown.
			if(strText!="" && strFilePath!="" )
			{
				// Phrases are split on '$' only, with empty pieces dropped.
				strArray = strText.Split(new Char[] {'$'},StringSplitOptions.RemoveEmptyEntries);
				strNewArray = new string[strArray.Length];
				this.sbvar.Length=0;
				this.alLable.Clear();
				this.alButoon.Clear();
				this.alReplace.Clear();
				for(int i=0;i<strArray.Length;i++)
				{
					// Each name is ToChineseSpell's result plus the phrase index: input "A$B"
					// gives spell(A)+"0" and spell(B)+"1". The suffix keeps names distinct even
					// when spells coincide.
					strNewArray[i] = Chinese.ToChineseSpell(strArray[i])+i.ToString();
				}
				#region 读取Lable和Button标签
				// Scans the current strHTML, filling alLable, alButoon and alReplace afresh after
				// the clears above.
				GetLable(strHTML);
				GetButton(strHTML);
				#endregion
				// For each phrase, the matching control tags are swapped for their placeholder
				// versions before the general phrase replacement. Their text is therefore no
				// longer present when that replacement runs, and those controls get a code
				// assignment instead of an inline expression.
				for(int j=0;j<strNewArray.Length;j++)
				{
					string aString = strArray[j];
					#region 替换服务器控件的文本信息
					ArrayList alControl = GetInControl(aString,alLable,"Lable");
					for(int i=0;i<alControl.Count;i++)
					{
						string strLable = alControl[i].ToString();
						string[] strArrayID = strLable.Split(new Char[] {'$'});
						// Looks up the first alReplace entry whose tag carries this control ID;
						// splitting it gives the original tag and its replacement.
						string[] strTemp = STRINArrayList(strArrayID[0],alReplace,"Lable").ToString().Split(new Char[] {'$'});
						string strOld = strTemp[0];
						string strNew = strTemp[1];
						strHTML = strHTML.Replace(strOld,strNew);
						// The control's text equals phrase j, so Pos is j unless the same phrase
						// also appears at a lower index, in which case the first one's name is
						// used.
						int Pos = GetPos(strArrayID[1],strArray);
						sbvar.Append("this."+strArrayID[0]+".Text = "+strNewArray[Pos]+";");//将Lable.Text赋新值
						sbvar.Append("\n\t\t\t");
					}
					alControl = GetInControl(aString,alButoon,"Button");
					for(int i=0;i<alControl.Count;i++)
					{
						string strLable = alControl[i].ToString();
						string[] strArrayID = strLable.Split(new Char[] {'$'});
						string[] strTemp = STRINArrayList(strArrayID[0],alReplace,"Button").ToString().Split(new Char[] {'$'});
						string strOld = strTemp[0];
						string strNew = strTemp[1];
						strHTML = strHTML.Replace(strOld,strNew);
						int Pos = GetPos(strArrayID[1],strArray);
						sbvar.Append("this."+strArrayID[0]+".Text = "+strNewArray[Pos]+";");//将Button.Text赋新值
						sbvar.Append("\n\t\t\t");
					}
					strHTML = strHTML.Replace(aString,Common.InlineExpression(strNewArray[j]));
				}
				this.textEditorControl3.Text= strHTML;
				#endregion
				for(int i=0;i<strArray.Length;i++)
				{
					if(strArray[i]!="" && strArray[i]!=null )
					{
						// The double-quoted form is replaced first, then the single-quoted form,
						// and the bare phrase last. Otherwise the bare replacement would consume
						// the text inside the quoted forms before they could be matched.
						strCS = strCS.Replace(Common.Quoted(strArray[i]),strNewArray[i]);
						strCS = strCS.Replace(Common.SingleQuoted(strArray[i]),Common.SingleQuotedConcat(strNewArray[i]));
						strCS = strCS.Replace(strArray[i],Common.Concat(strNewArray[i]));
					}
				}
		
				// Injection is anchored on this exact signature and line layout. If the
				// code-behind is formatted differently, Replace matches nothing and editor 4 shows
				// strCS without the generated block. When it matches, the block goes before
				// Page_Load and an InitText() call becomes the first statement of its body.
				string strPageLoad = "private void Page_Load(object sender, System.EventArgs e)\r\n\t\t{";
				string strInit = "\r\n\t\t\tInitText();";
				this.textEditorControl4.Text = strCS.Replace(strPageLoad,InitText(strNewArray,strArray)+strPageLoad+strInit);
				StringBuilder sbFile = new StringBuilder();
				// The resource template must be in the application folder; File.Open throws
				// otherwise.
				string temp = Application.StartupPath+"\\Template.resx";
				using (FileStream fsTarget=File.Open(temp,FileMode.Open))
				{
					byte[] buffer=new Byte[fsTarget.Length];
					int count;
					while((count=fsTarget.Read(buffer,0,buffer.Length))>0)
						sbFile.Append(System.Text.Encoding.GetEncoding("GB2312").GetString(buffer,0,count));
				}
				String rs = sbFile.ToString();
				this.textEditorControl5.Text = rs.Replace("</root>",CreatRS(strNewArray,strArray));
				// The traditional resource text is derived from the simplified editor's content
				// rather than built separately.
				this.textEditorControl6.Text = LanguageConvert.ConvertGB2312ToBig5(this.textEditorControl5.Text);
			}
			else if (strFilePath=="")
			{
				MessageBox.Show("请选择你要处理的文件。");
			}
			#endregion
			#region 生成文件
			if(strText!="" && strFilePath!="" )
			{
				// The output names always use the .aspx extensions, even when a .ascx file was
				// loaded. Files go under the ConverFiles and Globalization subfolders of the
				// startup path.
				string strtemp = Application.StartupPath+"\\ConverFiles\\"+Common.GetFileName(this.strFilePath);
				Common.CreatFile(strtemp+".aspx",this.textEditorControl3.Text);
				Common.CreatFile(strtemp+".aspx.cs",this.textEditorControl4.Text);
				string strtemp1 = Application.StartupPath+"\\Globalization\\"+Common.GetFileName(this.strFilePath);
				Common.CreatFile(strtemp1+".zh-cn.resx",textEditorControl5.Text);
				Common.CreatFile(strtemp1+".zh-tw.resx",LanguageConvert.ConvertGB2312ToBig5(textEditorControl5.Text));
			}
			#endregion
		}
		#endregion

		/// <summary>
		/// Writes whatever the result editors currently hold, including manual edits, to the same
		/// paths menuItem7_Click uses. The success message is shown once all four calls return.
		/// </summary>
		private void menuItem8_Click(object sender, System.EventArgs e)
		{
			string strtemp = Application.StartupPath+"\\ConverFiles\\"+Common.GetFileName(this.strFilePath);
			Common.CreatFile(strtemp+".aspx",this.textEditorControl3.Text);
			Common.CreatFile(strtemp+".aspx.cs",this.textEditorControl4.Text);
			string strtemp1 = Application.StartupPath+"\\Globalization\\"+Common.GetFileName(this.strFilePath);
			Common.CreatFile(strtemp1+".zh-cn.resx",this.textEditorControl5.Text);
			Common.CreatFile(strtemp1+".zh-tw.resx",LanguageConvert.ConvertGB2312ToBig5(this.textEditorControl5.Text));
			MessageBox.Show("生成文件成功！");
		}

		private void menuItem6_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void menuItem4_Click(object sender, System.EventArgs e)
		{
			About ab = new About();
			// Shown modelessly, so the main form stays usable.
			ab.Show();
		}

		#region 成员函数
		/// <summary>
		/// Recursively collects Labels that have an explicit closing tag. Each pass takes the first
		/// "&lt;asp:Label" through the first "&lt;/asp:Label&gt;" (12 characters long), then
		/// recurses on the text after it. Matching is case-sensitive. The scan stops when no
		/// closing tag is found, and labels with empty inner text are not recorded.
		/// </summary>
		public void GetLable(string strText)
		{
			if(strText.IndexOf("<asp:Label")>=0)
			{
				int LableStart = strText.IndexOf("<asp:Label");
				int LableEnd = strText.IndexOf("</asp:Label>");
				if(LableEnd>0)
				{
					string LableTag = strText.Substring(LableStart,LableEnd-LableStart+12);
					
					if(GetLableText(LableTag)!= "")
					{
						alLable.Add(GetControlID(LableTag)+"$"+GetLableText(LableTag));
						// For a tag whose ID is lb and whose inner text is T, this records "lb$T"
						// and pairs the tag with a copy in which every occurrence of T becomes
						// "ValtaZa".
						alReplace.Add(LableTag+"$"+LableTag.Replace(GetLableText(LableTag),"ValtaZa"));
					}
					string strSource = strText.Substring(LableEnd+12);
					GetLable(strSource);
				}
			}
		}

		/// <summary>
		/// Same recursive scan as GetLable for Buttons, where 13 is the length of
		/// "&lt;/asp:Button&gt;". Every found button is recorded, since there is no empty-text
		/// check here. The text comes from the Text attribute, so each button needs one.
		/// </summary>
		public void GetButton(string strText)
		{
			if(strText.IndexOf("<asp:Button")>=0)
			{
				int ButtonStart = strText.IndexOf("<asp:Button");
				int ButtonEnd = strText.IndexOf("</asp:Button>");
				if(ButtonEnd>0)
				{
					string ButtonTag = strText.Substring(ButtonStart,ButtonEnd-ButtonStart+13);
					alButoon.Add(GetControlID(ButtonTag)+"$"+GetButtonText(ButtonTag));
					alReplace.Add(ButtonTag+"$"+ButtonTag.Replace(GetButtonText(ButtonTag),"ValtaZa"));
					string strSource = strText.Substring(ButtonEnd+13);
					GetButton(strSource);
				}
			}
		}

		/// <summary>
		/// Wraps each DropDownList tag, found the same way, in an HBDropDownList; 19 is the length
		/// of "&lt;/asp:DropDownList&gt;".
		/// </summary>
		public void GetDropDownList(string strText)
		{
			if(strText.IndexOf("<asp:DropDownList")>=0)
			{
				int DropDownListStart = strText.IndexOf("<asp:DropDownList");
				int DropDownListEnd = strText.IndexOf("</asp:DropDownList>");
				string DropDownListlTag = strText.Substring(DropDownListStart,DropDownListEnd-DropDownListStart+19);
				HBDropDownList temp = new HBDropDownList(DropDownListlTag);
				alDropDownLit.Add(temp);
				string strSource = strText.Substring(DropDownListEnd+19);
				GetDropDownList(strSource);
			}
		}

		/// <summary>
		/// Takes the text after the first lower-case "id=" up to the next space or '&gt;', removes
		/// quotes and trims it. For example, an id attribute quoted as "lblName" followed by a
		/// space gives lblName. It returns "" when there is no "id=". Applied to an "orig$replaced"
		/// entry, it reads the original tag's ID.
		/// </summary>
		public static string GetControlID(string ControlTag)
		{
			string str="";
			int iIDPOS = ControlTag.IndexOf("id=");
			if(iIDPOS>=0)
			{
				string strTemp = ControlTag.Substring(iIDPOS);
				int PointSpace = strTemp.IndexOfAny(new Char[] {' ','>'});
				string temp = strTemp.Substring(3,PointSpace-3);
				str = temp.Replace("\"","").Trim();
			}
			return str;
		}

		/// <summary>
		/// Returns the text between the first '&gt;' and the first "&lt;/". For a label whose inner
		/// text is Hi, that is "Hi".
		/// </summary>
		public string GetLableText(string LableTag)
		{
			string str="";
			int PointStart = LableTag.IndexOf(">")+1;
			int PointEnd = LableTag.IndexOf("</");
			str = LableTag.Substring(PointStart,PointEnd-PointStart);
			return str;
		}
		/// <summary>
		/// Skips the 6 characters of the Text attribute's name, equals sign and opening quote, then
		/// reads up to the next double quote.
		/// </summary>
		public string GetButtonText(string ButtonTag)
		{
			int iTextPOS = ButtonTag.IndexOf("Text="+'"');
			string strTemp = ButtonTag.Substring(iTextPOS);
			int pointforword = strTemp.IndexOf("\"",6);
			string str = strTemp.Substring(6,pointforword-6);
			return str;
		}

		/// <summary>
		/// Returns the first entry whose tag ID equals strText, or "" if none does. For
		/// "DropDownList" it returns the first HBDropDownList whose ToString contains strText after
		/// position 0, or null if the list is non-empty and nothing matches.
		/// </summary>
		public object STRINArrayList(string strText,ArrayList al,string type)
		{
			object Str="";
			switch(type)
			{
				case "Lable":
					for(int i=0;i<al.Count;i++ )
					{
						string strTemp = al[i].ToString();//arlist存的是原标签$替换后的标签，按标签里的id找
						if( GetControlID(strTemp)==strText )
						{
							Str = strTemp;
							break;
						}
					}
					break;
				case "Button":
					for(int i=0;i<al.Count;i++ )
					{
						string strTemp = al[i].ToString();//arlist存的是原标签$替换后的标签，按标签里的id找
						if( GetControlID(strTemp)==strText )
						{
							Str = strTemp;
							break;
						}
					}
					break;
				case "DropDownList":
					for(int i=0;i<al.Count;i++ )
					{
						HBDropDownList tdl = (HBDropDownList)al[i];
						string strTemp = tdl.ToString();//arlist存的是ID$Text 
						if( strTemp.IndexOf(strText)>0 )
						{
							Str = tdl;
							break;
						}
						else
						{
							Str = null;
						}
					}
					break;
				default:
					break;
			}
			return Str;
		}

		/// <summary>
		/// Index of the first exact match in strArray, or -1 when there is none.
		/// </summary>
		public int GetPos(string strText,string[] strArray)
		{
			int Pos=-1;
			for(int i=0;i<strArray.Length;i++)
			{
				if(strArray[i]==strText)
				{
					Pos = i;
					break;
				}
			}
			return Pos;
		}

		/// <summary>
		/// Returns the "ID$Text" entries whose part after the first '$' equals the phrase exactly.
		/// Any Type other than "Lable" or "Button" yields an empty list.
		/// </summary>
		public ArrayList GetInControl(string strCurrentText,ArrayList al,string Type)
		{
			ArrayList alTemp = new ArrayList();
			switch(Type)
			{
				case "Lable":
					for(int i=0;i<al.Count;i++)
					{
						string strLableID = al[i].ToString();
						if(strLableID.Substring(strLableID.IndexOf("$")+1)==strCurrentText)
							alTemp.Add(strLableID);
					}
					break;
				case "Button":
					for(int i=0;i<al.Count;i++)
					{
						string strLableID = al[i].ToString();
						if(strLableID.Substring(strLableID.IndexOf("$")+1)==strCurrentText)
							alTemp.Add(strLableID);
					}
					break;
			}
			return alTemp;
		}
		#endregion
	}
}
