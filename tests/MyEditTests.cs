/*
 * Drives the editor's main form directly. xUnit builds a new form and a new temp file for each
 * test. Private members are reached by reflection, and modal dialogs are answered by a polling
 * timer so that calls which open one can return. The form's title is used as the path that saving
 * writes to.
 */
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MyEdit;
using Xunit;

namespace Tests
{
	/// <summary>The editor's jobs through its own methods, on the X display that run.sh starts.</summary>
	public class MyEditTests
	{
		readonly MainForm form = new MainForm();
		readonly RichTextBox box;
		readonly string path = Path.GetTempFileName();

		public MyEditTests()
		{
			// The text box is a private field, so it is read by reflection, as the print document
			// is later.
			box = (RichTextBox)Field("richtextbox");
			form.Show();
		}

		/// <summary>Answers the next dialog as a person would, or every one while the timer runs.</summary>
		Timer Answer(DialogResult answer, bool once = true)
		{
			// This is the Windows Forms timer, which ticks on the UI thread while a modal dialog's
			// own message loop runs. It checks every 100 ms, and setting DialogResult on the modal
			// form closes it.
			var timer = new Timer { Interval = 100 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form open in Application.OpenForms)
					if (open != form && open.Modal)
					{
						// With once set to false, the timer stays on and answers every later
						// dialog until the caller stops it.
						timer.Enabled = !once;
						open.DialogResult = answer;
						return;
					}
			};
			timer.Start();
			return timer;
		}

		object Field(string name)
		{
			return typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
		}

		[Fact]
		public void SaveWritesTheTitledPathAndAFreshEditorIsUntitled()
		{
			Assert.Equal("제목없음", form.Text);
			form.Text = path;
			box.Text = "첫 줄\n둘째 줄";
			form.saveDocument();
			Assert.Equal("첫 줄\n둘째 줄", File.ReadAllText(path));
		}

		[Fact]
		public void NewAfterAChangeAsksToSave()
		{
			form.Text = path;
			box.Text = "kept";
			// Cancel leaves the changed text in place and writes nothing.
			Answer(DialogResult.Cancel);
			form.createNewDocument();
			Assert.Equal("kept", box.Text);
			Answer(DialogResult.Yes);
			// Sends Ctrl+N through ProcessCmdKey to show the shortcut takes the same path. Yes
			// saves "kept" to the titled path, then clears the box and resets the title.
			typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { new Message(), Keys.Control | Keys.N });
			Assert.Equal("kept", File.ReadAllText(path));
			Assert.Equal("", box.Text);
			Assert.Equal("제목없음", form.Text);
			box.Text = "dropped";
			// No discards the change: the box is cleared but the file keeps the earlier save.
			Answer(DialogResult.No);
			form.createNewDocument();
			Assert.Equal("", box.Text);
			Assert.Equal("kept", File.ReadAllText(path));
			form.createNewDocument();
		}

		[Fact]
		public void ToolbarButtonsRouteByIndex()
		{
			form.Text = path;
			box.Text = "toolbar";
			// By outcome only two buttons are checked here: index 2 saves to the titled path and
			// index 0 clears the box.
			form.CheckToolBarButton(3);
			form.CheckToolBarButton(2);
			Assert.Equal("toolbar", File.ReadAllText(path));
			form.CheckToolBarButton(0);
			Assert.Equal("", box.Text);
		}

		[Fact]
		public void DeleteRemovesOnlyTheSelection()
		{
			box.Text = "hello world";
			box.Select(0, 6);
			// The menu handler is private, so it is invoked with null sender and arguments. The
			// 6-character selection "hello " goes, leaving "world".
			typeof(MainForm).GetMethod("mnuDelete_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
			Assert.Equal("world", box.Text);
		}

		[Fact]
		public void PrintDrawsTheBoxLinesPageAfterPageEachTime()
		{
			// Uses 150 lines, which the test expects to fill 3 pages. Expecting 3 on the second
			// print too means each print starts again from the first line.
			var lines = new string[150];
			for (int i = 0; i < lines.Length; i++)
				lines[i] = "line " + i;
			box.Text = string.Join("\n", lines);
			var preview = new PreviewPrintController();
			((PrintDocument)Field("pd")).PrintController = preview;
			// Answers OK to every dialog the two prints open, and is stopped after both.
			Timer answering = Answer(DialogResult.OK, false);
			var pages = new int[2];
			for (int i = 0; i < 2; i++)
			{
				form.printDocument();
				pages[i] = preview.GetPreviewPageInfo().Length;
			}
			answering.Stop();
			Assert.Equal(new[] { 3, 3 }, pages);
		}
	}
}
