/*
 * A single-window Windows Forms text editor that opens, saves and prints plain text from a rich
 * text box, driven by a menu, a toolbar and a context menu. The window title doubles as the
 * current file path, with the fixed placeholder title marking an unsaved document, and
 * saveDocument picks Save or Save As by comparing against it. A static isModified flag is set by
 * every TextChanged event and cleared after a load, a save or a new document. Printing takes two
 * steps: printDocument opens a StringReader over the text, and each pd_PrintPage call reads the
 * next page of lines from it.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;


namespace MyEdit
{
	public class MainForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem menuItem4;
		
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnumakeNewDocument;
		private System.Windows.Forms.MenuItem mnusaveDocument;
		private System.Windows.Forms.MenuItem mnusaveAsDocument;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem mnusetupPage;
		private System.Windows.Forms.MenuItem mnuprintDocument;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem mnuexitApplication;
		private System.Windows.Forms.MenuItem mnushowHelp;
		private System.Windows.Forms.MenuItem mnushowEditorInfo;
		private System.Windows.Forms.MenuItem mnusetupFont;
		private System.Windows.Forms.MenuItem mnuopenDocument;

		// app 리소스 선언
		static bool isModified=false;
		/// <summary>
		/// Its TextChanged handler sets isModified, so code that assigns Text here must clear the
		/// flag afterwards.
		/// </summary>
		private System.Windows.Forms.RichTextBox richtextbox;
		private System.Windows.Forms.ToolBar toolbar;
		private System.Windows.Forms.ToolBarButton toolBarButton1;
		private System.Windows.Forms.ToolBarButton toolBarButton2;
		private System.Windows.Forms.ToolBarButton toolBarButton3;
		private System.Windows.Forms.ToolBarButton toolBarButton4;
		private System.Windows.Forms.ToolBarButton toolBarButton5;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;

		//print에 쓰인 부분
		private System.Drawing.Printing.PrintDocument pd;
		private System.Windows.Forms.PrintDialog printDialog1;
		/// <summary>
		/// Created and disposed again inside every pd_PrintPage call, so it holds no font between
		/// pages.
		/// </summary>
		private System.Drawing.Font printFont;
		private System.Windows.Forms.ContextMenu contextmenu;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem mnuUndo;
		private System.Windows.Forms.MenuItem mnuCut;
		private System.Windows.Forms.MenuItem mnuCopy;
		private System.Windows.Forms.MenuItem mnuDelete;
		private System.Windows.Forms.MenuItem mnuSelectAll;
		private System.Windows.Forms.MenuItem mnuPaste;
		private System.Windows.Forms.MenuItem mnuRedo;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog1;
		/// <summary>
		/// Set by printDocument before each print job and shared by the PrintPage calls of that
		/// job, each of which continues reading where the previous page stopped.
		/// </summary>
		private System.IO.TextReader printStream;

		public MainForm()
		{
			//
			// Windows Form 디자이너 지원에 필요합니다.
			//
			InitializeComponent();
		}

		/// <summary>
		/// 사용중인 모든 리소스를 정리합니다.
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

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메소드입니다.
		/// 이 메소드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.toolBarButton3 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton2 = new System.Windows.Forms.ToolBarButton();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnusaveDocument = new System.Windows.Forms.MenuItem();
			this.mnushowEditorInfo = new System.Windows.Forms.MenuItem();
			this.mnuRedo = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnushowHelp = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuopenDocument = new System.Windows.Forms.MenuItem();
			this.mnuSelectAll = new System.Windows.Forms.MenuItem();
			this.printDialog1 = new System.Windows.Forms.PrintDialog();
			this.mnuDelete = new System.Windows.Forms.MenuItem();
			this.mnusetupFont = new System.Windows.Forms.MenuItem();
			this.mnuprintDocument = new System.Windows.Forms.MenuItem();
			this.mnumakeNewDocument = new System.Windows.Forms.MenuItem();
			this.contextmenu = new System.Windows.Forms.ContextMenu();
			this.mnuUndo = new System.Windows.Forms.MenuItem();
			this.mnuCut = new System.Windows.Forms.MenuItem();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.mnuPaste = new System.Windows.Forms.MenuItem();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnusaveAsDocument = new System.Windows.Forms.MenuItem();
			this.mnusetupPage = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.mnuexitApplication = new System.Windows.Forms.MenuItem();
			this.pageSetupDialog1 = new System.Windows.Forms.PageSetupDialog();
			this.pd = new System.Drawing.Printing.PrintDocument();
			this.richtextbox = new System.Windows.Forms.RichTextBox();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.toolbar = new System.Windows.Forms.ToolBar();
			this.toolBarButton1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButton5 = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();

			// rich text box
			this.richtextbox.ContextMenu = this.contextmenu;
			this.richtextbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richtextbox.Location = new System.Drawing.Point(0, 38);
			this.richtextbox.Name = "richtextbox";
			this.richtextbox.Size = new System.Drawing.Size(488, 367);
			this.richtextbox.TabIndex = 2;
			this.richtextbox.Text = "";
			this.richtextbox.TextChanged += new System.EventHandler(this.richtextbox_TextChanged);

			// main menu
			this.mainMenu1.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {											
														this.mnuFile,
														this.menuItem3,
														this.menuItem4});
			
			// main menu - editor 
			this.menuItem3.Index = 1;
			this.menuItem3.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.mnusetupFont});
			this.menuItem3.Text = "서식(O)";
			
			// main menu - help
			this.menuItem4.Index = 2;
			this.menuItem4.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.mnushowHelp,
														this.mnushowEditorInfo});
			this.menuItem4.Text = "도움말(&H)";

			// toolbar
			this.toolbar.Buttons.AddRange(
				new System.Windows.Forms.ToolBarButton[] {
															 this.toolBarButton1,
															 this.toolBarButton2,
															 this.toolBarButton3,
															 this.toolBarButton4,
															 this.toolBarButton5});
			this.toolbar.DropDownArrows = true;
			this.toolbar.ImageList = this.imageList1;
			this.toolbar.Name = "toolbar";
			this.toolbar.ShowToolTips = true;
			this.toolbar.Size = new System.Drawing.Size(488, 38);
			this.toolbar.TabIndex = 0;
			this.toolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolbar_ButtonClick);

			// toolbar button1 
			this.toolBarButton1.ImageIndex = 0;
			this.toolBarButton1.Text = "새로만듬";
			this.toolBarButton1.ToolTipText = "새로만들기";

			//toolbar button2
			this.toolBarButton2.ImageIndex = 1;
			this.toolBarButton2.Text = " 파일열기";
			this.toolBarButton2.ToolTipText = "열기";
			
			//toolbar button3  
			this.toolBarButton3.ImageIndex = 2;
			this.toolBarButton3.Text = " 파일저장";
			this.toolBarButton3.ToolTipText = "파일 저장";
			
			//toolbar button4 
			this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;

			//toolbar button5
			this.toolBarButton5.ImageIndex = 3;
			this.toolBarButton5.Text = " 파일출력";
			this.toolBarButton5.ToolTipText = "프린트";
		
			//imageList1
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
		
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			
			// pageSetupDialog
			this.pageSetupDialog1.Document = this.pd;

			//메뉴설정부분

			//contextmenu(바로가기 메뉴)
			this.contextmenu.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.mnuRedo,
														this.mnuUndo,
														this.menuItem5,
														this.mnuCut,
														this.mnuCopy,
														this.mnuPaste,
														this.mnuDelete,
														this.menuItem13,
														this.mnuSelectAll});

			//mainmenu->파일
			this.mnusaveDocument.Index = 2;
			this.mnusaveDocument.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			this.mnusaveDocument.Text = "저장(&S)";
			this.mnusaveDocument.Click += new System.EventHandler(this.mnusaveDocument_Click);
											 
			//mainmenu.menuitem4
			this.mnushowEditorInfo.Index = 1;
			this.mnushowEditorInfo.Text = "에디터 정보(&A)";
			this.mnushowEditorInfo.Click += new System.EventHandler(this.mnushowEditorInfo_Click);

			// 컨텍스트 메뉴
			this.mnuRedo.Index = 0;
			this.mnuRedo.Text = "다시실행(&R)";
			this.mnuRedo.Click += new System.EventHandler(this.mnuRedo_Click);

			//구분선 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			this.menuItem7.Index = 4;
			this.menuItem7.Text = "-";
			
			//mainmenu->파일
			this.mnuopenDocument.Index = 1;
			this.mnuopenDocument.Shortcut = System.Windows.Forms.Shortcut.CtrlO;
			this.mnuopenDocument.Text = "열기(&O)";
			this.mnuopenDocument.Click += new System.EventHandler(this.mnuopenDocument_Click);

			//contextmenu
			this.mnuSelectAll.Index = 8;
			this.mnuSelectAll.Text = "모두선택(&A)";
			this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
                             
			//contextmenu
			this.mnuDelete.Index = 6;
			this.mnuDelete.Text = "삭제(&D)";
			this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);

			//mainmenu->서식
			this.mnusetupFont.Index = 0;
			this.mnusetupFont.Text = "글꼴(&F)";
			this.mnusetupFont.Click += new System.EventHandler(this.mnusetupFont_Click);
				
			//mainmenu->파일
			this.mnuprintDocument.Index = 6;
			this.mnuprintDocument.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			this.mnuprintDocument.Text = "인쇄(&P) ";
			this.mnuprintDocument.Click += new System.EventHandler(this.mnuprintDocument_Click);

			//mainmenu->파일
			this.mnumakeNewDocument.Index = 0;
			this.mnumakeNewDocument.Shortcut = System.Windows.Forms.Shortcut.CtrlN;
			this.mnumakeNewDocument.Text = "새로 만들기(&N) ";
			this.mnumakeNewDocument.Click += new System.EventHandler(this.mnumakeNewDocument_Click);
			
			// contextmenu->menuitem13
			this.menuItem13.Index = 7;
			this.menuItem13.Text = "-";

			// contextmenu->실행취소
			this.mnuUndo.Index = 1;
			this.mnuUndo.Text = "실행취소(&U)";
			this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
			
			//contextmenu->잘라내기
			this.mnuCut.Index = 3;
			this.mnuCut.Text = "잘라내기(&T)";
			this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);

			//contextmenu->복사
			this.mnuCopy.Index = 4;
			this.mnuCopy.Text = "복사(&C)";
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);

			//contextmenu->붙여넣기
			this.mnuPaste.Index = 5;
			this.mnuPaste.Text = "붙여넣기(&P)";
			this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
			
			//mainmenu 서브메뉴1
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(
				new System.Windows.Forms.MenuItem[] {
														this.mnumakeNewDocument,
														this.mnuopenDocument,
														this.mnusaveDocument,
														this.mnusaveAsDocument,
														this.menuItem7,
														this.mnusetupPage,
														this.mnuprintDocument,
														this.menuItem10,
														this.mnuexitApplication});
			this.mnuFile.Text = "파일(&F)";

			//mainmenu->fileA
			this.mnusaveAsDocument.Index = 3;
			this.mnusaveAsDocument.Text = "다른 이름으로 저장(&A)";
			this.mnusaveAsDocument.Click += new System.EventHandler(this.mnusaveAsDocument_Click);

			// mainmenu->fileU (page setup)
			this.mnusetupPage.Index = 5;
			this.mnusetupPage.Text = "페이지 설정(&U)";
			this.mnusetupPage.Click += new System.EventHandler(this.mnusetupPage_Click);

			//mainmenu->file(구분선)
			this.menuItem10.Index = 7;
			this.menuItem10.Text = "-";
			
			//mainmenu-file-fileX(끝내기)
			this.mnuexitApplication.Index = 8;
			this.mnuexitApplication.Text = "끝내기(&X)";
			this.mnuexitApplication.Click += new System.EventHandler(this.mnuexitApplication_Click);

			//mainmenu->도움말
			this.mnushowHelp.Index = 0;
			this.mnushowHelp.Text = "도움말 항목(&H)";
			this.mnushowHelp.Click += new System.EventHandler(this.mnushowHelp_Click);

			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(488, 405);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {							 
					this.richtextbox,
					this.toolbar});
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "제목없음";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// 해당 애플리케이션의 주 진입점입니다.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// The STAThread attribute above gives the UI thread the single-threaded apartment that
			// the common dialogs and the clipboard calls need.
			Application.Run(new MainForm());
		}
		
		////////////////////////// 추가 부분 
		private void toolbar_ButtonClick(System.Object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The button's position in the toolbar's Buttons collection selects the action, so
			// reordering the buttons changes what each one does.
			CheckToolBarButton(((System.Windows.Forms.ToolBar)sender).Buttons.IndexOf(e.Button));
		}

		/// <summary>
		/// Maps a toolbar position to an action: 0 new, 1 open, 2 save, 4 print. Position 3 is the
		/// separator and goes to the default case.
		/// </summary>
		public void CheckToolBarButton(int index) 
		{
			//새로만들기 
			switch(index)
			{
				case 0:createNewDocument();                                                                            
					break;
				case 1:openDocument();
					break;
				case 2:saveDocument();                                                              
					break;
				case 4:printDocument();
					break;
				default:                                                                                   
					break;
			}	
		}

		// 문서 열기 
		public void openDocument()
		{
			string tempfilename = "";
			System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
			dlg.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory =true;
				
			// A cancelled dialog leaves the text, title and flag unchanged.
			if ( dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				try
				{
					tempfilename = dlg.FileName;
					StreamReader sr = File.OpenText(tempfilename);
					// Each assignment to Text raises TextChanged and sets isModified. Because of
					// this, isModified is cleared only after the loop has finished. Every line
					// read gets "\n" appended, so the loaded text ends with a newline even when
					// the file did not.
					richtextbox.Text = "";
					String sLine;
					while ((sLine = sr.ReadLine()) != null)
						richtextbox.Text = richtextbox.Text + sLine + "\n";
					richtextbox.SelectionStart = 0;
					richtextbox.SelectionLength = 0;
					this.Text = tempfilename;
					// Must follow all the Text assignments above, or the freshly loaded document
					// would look modified.
					isModified = false;
					sr.Close();
				}
				catch(Exception exc)
				{
					MessageBox.Show("파일 읽기에 오류가 발생했습니다." + exc.ToString());
				}
				
			}
		}

		// 문서저장
		public void saveDocument()
		{
			// 제목 없음 이면 다른 이름으로 저장하고 
			if (this.Text == "제목없음")
				this.saveAsDocument(true);
			else // 아니면 그냥 저장 	
				this.saveAsDocument(false);
		}

		// 다른 이름으로 문서 저장	
		public void saveAsDocument(bool saveas)
		{
			// isSave becomes true only when a path is known, either picked in the dialog or taken
			// from the title. If Save As is cancelled, nothing is written and isModified stays
			// set, which createNewDocument checks.
			bool isSave=false;
			String tempfilename="";
			SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
			dlg.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory =true;
			
			if(saveas==true)
			{
				if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					tempfilename = dlg.FileName;
					isSave = true;
				}
			}
			else
			{
				// On a plain save, the title is the path, because opening or saving a file sets
				// the title to its full name.
				tempfilename = this.Text;
				isSave = true;
			}
				  

			if(isSave)
			{
				try
				{
					// File.CreateText creates the file or overwrites an existing one.
					StreamWriter sw = File.CreateText(tempfilename);
					sw.Write(richtextbox.Text);
					sw.Flush();
					sw.Close();
					this.Text=tempfilename;
					// Cleared only once a file is written.
					isModified = false;
				}
				catch(Exception exc)
				{
					MessageBox.Show("파일 저장에 오류가 발생했습니다." + exc.ToString());
				}
			}
		}


		//print 
		public void printDocument()
		{
			// Removing the handler before adding it keeps exactly one subscription no matter how
			// often printing runs. Removing a handler that was never added does nothing.
			pd.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
			pd.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.pd_PrintPage);
			printDialog1.PrintToFile = false;
			printDialog1.Document = pd;

			// Any result other than Cancel starts printing.
			if ( printDialog1.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
			{
				try
				{
					// Each print reads the box text from its start; each PrintPage call continues
					// from where the reader stopped.
					printStream = new StringReader(richtextbox.Text);
					// Print raises PrintPage repeatedly for as long as the handler sets
					// HasMorePages to true.
					pd.Print();
				}
				catch(Exception exc)
				{
					MessageBox.Show("프린트에 오류가 발생했습니다." + exc.ToString());
				}
			}
		}

		public void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			float linesPerPage =0;
			float yPos = 0;
			int count=0;
			float leftMargin = ev.MarginBounds.Left;
			float topMargin = ev.MarginBounds.Top;
			String line = null;
			Brush printBrush = new SolidBrush(Color.Blue);

			MessageBox.Show("printevent는 .." + ev.ToString());

			try
			{
				printFont = new Font("Arial", 10);
				// The margin area's height divided by the line height gives the page capacity. For
				// example, a height of 900 with 15 per line gives 60, so count runs from 0 to 59.
				linesPerPage = ev.MarginBounds.Height / printFont.GetHeight(ev.Graphics);
				while(count < linesPerPage)
				{
					if ((line = printStream.ReadLine()) == null)
						break;
					yPos = topMargin + (count  * printFont.GetHeight(ev.Graphics));
					ev.Graphics.DrawString(line, printFont, printBrush,
						leftMargin, yPos, new StringFormat());
					count++;
									
				}
			}
			catch(Exception exc)
			{
				MessageBox.Show("에러는 ..." + exc.ToString());
			}
			printBrush.Dispose();
			printFont.Dispose();
			
			// If the last read returned a line, the page filled before the reader ran out, so
			// another page is requested. A null line means the text has ended.
			if(line != null)
				ev.HasMorePages = true;
			else
				ev.HasMorePages = false;
		}

		//새문서 열기
		public void createNewDocument() 
		{
			// With unsaved changes, the user chooses to save first, discard the changes, or cancel
			// and keep the current document.
			if(isModified)
			{
				switch (MessageBox.Show("파일을 변경되었습니다.\n저장하시겠습니까?", "editor", MessageBoxButtons.YesNoCancel)) 
				{
					case DialogResult.Yes:
						saveDocument();
						// Nothing was saved (Save As cancelled or the write failed): the text stays.
						if(isModified)
							break;
						// Clearing the box raises TextChanged, so the flag is reset only after the
						// clear.
						richtextbox.Text = "";
						this.Text = "제목없음";
						isModified = false;
						break;
					case DialogResult.No:
						richtextbox.Text = "";
						this.Text = "제목없음";						
						isModified = false;
						break;
					case DialogResult.Cancel:
						break;
				}
			}
			else
			{
				// The same order applies here as in the branches above: clear the text, then reset
				// the flag that the clear has just set.
				this.richtextbox.Text = "";
				this.Text = "제목없음";
				isModified = false;
			}

		}

		private void mnuUndo_Click(object sender, System.EventArgs e) 
		{
			if(richtextbox.CanUndo == true) 
				richtextbox.Undo();
		}

		private void mnuCut_Click(object sender, System.EventArgs e)   
		{
			// Cut, Copy and Delete act only when some text is selected.
			if(richtextbox.SelectedText != "") 
				richtextbox.Cut();
		}

		private void mnuCopy_Click(object sender, System.EventArgs e) 
		{
			if(richtextbox.SelectedText != "") 
				richtextbox.Copy();
		}

		private void mnuPaste_Click(object sender, System.EventArgs e)  
		{
			// Pastes only when the clipboard holds string data, so other formats are ignored.
			if(Clipboard.GetDataObject().GetDataPresent("System.String"))
				richtextbox.Paste();
		}

		private void mnuDelete_Click(object sender, System.EventArgs e) 
		{
			if(richtextbox.SelectedText != "") 
				richtextbox.SelectedText = "";
		}

		private void mnuSelectAll_Click(object sender, System.EventArgs e) 
		{
			richtextbox.SelectAll();
		}

		private void mnumakeNewDocument_Click(object sender, System.EventArgs e) 
		{
			createNewDocument();
		}

		private void mnuopenDocument_Click(object sender, System.EventArgs e) 
		{
			openDocument();
		}

		private void mnusaveDocument_Click(object sender, System.EventArgs e)
		{
			saveDocument();
		}

		// 다른이름으로 저장
		private void mnusaveAsDocument_Click(object sender, System.EventArgs e)
		{
			saveAsDocument(true);
		}

		// 페이지 설정 
		private void mnusetupPage_Click(object sender, System.EventArgs e) 
		{
			// The page settings are stored on pd, so the next print uses whatever was chosen here.
			pageSetupDialog1.Document = pd;
			pageSetupDialog1.ShowDialog();
		}

		// 프린트 문서 
		private void mnuprintDocument_Click(object sender, System.EventArgs e) 
		{
			printDocument();
		}

		// 끝내기
		private void mnuexitApplication_Click(object sender, System.EventArgs e) 
		{
			Application.Exit();
		}
		
		// 서식 -> 글꼴 
		private void mnusetupFont_Click(object sender, System.EventArgs e) 
		{
			FontDialog tempdialog = new FontDialog();
			// Seeds the dialog with the current font and color. Choosing OK applies both to the
			// whole box.
			tempdialog.Font = richtextbox.Font;
			tempdialog.ShowColor = true;
			tempdialog.Color = richtextbox.ForeColor;
			if (tempdialog.ShowDialog() == DialogResult.OK) 
			{
				richtextbox.Font = tempdialog.Font;
				richtextbox.ForeColor = tempdialog.Color;
			}
		}

		// 도움말 
		private void mnushowHelp_Click(object sender, System.EventArgs e) 
		{
			MessageBox.Show("에디터 0.1");
		}

		// 도움말->에디터 정보 
		private void mnushowEditorInfo_Click(object sender, System.EventArgs e) 
		{
			MessageBox.Show("테스터");
		}

		private void mnuRedo_Click(object sender, System.EventArgs e) 
		{
			if (richtextbox.CanRedo == true)
				richtextbox.Redo();
		}

		private void richtextbox_TextChanged(object sender, System.EventArgs e)
		{
			// Fires for user edits and also for programmatic Text changes, which is why load and
			// new reset the flag afterwards.
			isModified = true;
		}
	}
}
