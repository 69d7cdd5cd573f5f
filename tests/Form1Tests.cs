/*
 * Drives Form1 through its controls while a timer answers each dialog that opens over it, so no
 * test hangs on a modal prompt. Each test makes a fresh temp folder of empty files, runs one
 * action through Run with a queue of answers, then checks the label, the list or the player URL.
 * Ok clicks the dialog's OK button and Cancel closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace mpg_player.Tests
{
	public class Form1Tests : IDisposable
	{
		// A failed test leaves no window open for the next.
		public void Dispose()
		{
			// ToArray copies the open forms first, because closing a form removes it from
			// Application.OpenForms during the loop.
			foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
				form.Close();
		}

		[Fact]
		public void MainAsksForTheFolderAndListsItsMpgFiles()
		{
			var dir = Folder("b.mpg", "a.mpg", "notes.txt");
			string label = null;
			string[] names = null;
			Run(Form1.Main, form =>
			{
				label = form.Label1.Text;
				// The names are sorted here, so the check holds in whatever order the list shows
				// the files.
				names = form.ListBox1.Items.Cast<string>().OrderBy(name => name).ToArray();
				form.Close();
			}, prompt =>
			{
				// The folder dialog opens on its preset folder.
				Application.OpenForms.OfType<Form1>().Single().FolderBrowserDialog1.SelectedPath = dir;
				Ok(prompt);
			}, Ok);
			Assert.Equal("現在のフォルダ：" + dir, label);
			Assert.Equal(new[] { "a.mpg", "b.mpg" }, names);
		}

		[Fact]
		public void FolderButtonShowsAMessageForNoFolderAndForNoMpgFile()
		{
			var form = Shown();
			// With the prompt cancelled, one more dialog follows. The label keeps only its prefix
			// and the list stays empty.
			Run(form.Button1.PerformClick, null, Cancel, Ok);
			Assert.Equal("現在のフォルダ：", form.Label1.Text);
			Assert.Empty(form.ListBox1.Items);

			form.FolderBrowserDialog1.SelectedPath = Folder("a.mpg");
			Run(form.Button1.PerformClick, null, Ok);
			var dir = Folder("notes.txt");
			form.FolderBrowserDialog1.SelectedPath = dir;
			// A folder holding no .mpg file brings one more dialog after the prompt, yet the label
			// still names that folder.
			Run(form.Button1.PerformClick, null, Ok, Ok);
			Assert.Equal("現在のフォルダ：" + dir, form.Label1.Text);
			Assert.Empty(form.ListBox1.Items);
		}

		[Fact]
		public void PickingANameHandsThatFileToThePlayer()
		{
			var form = Shown();
			var dir = Folder("a.mpg", "b.mpg");
			form.FolderBrowserDialog1.SelectedPath = dir;
			Run(form.Button1.PerformClick, null, Ok);
			foreach (var name in new[] { "a.mpg", "b.mpg" })
			{
				form.ListBox1.SelectedItem = name;
				var url = form.AxWindowsMediaPlayer1.URL;
				Assert.StartsWith(dir, url);
				Assert.EndsWith(name, url);
				Assert.True(File.Exists(url), url);
			}
		}

		[Fact]
		public void ExitButtonClosesTheWindow()
		{
			var form = Shown();
			form.Button2.PerformClick();
			Assert.True(form.IsDisposed);
		}

		// A shown Form1 whose folder prompt was cancelled.
		static Form1 Shown()
		{
			var form = new Form1();
			Run(form.Show, null, Cancel);
			return form;
		}

		// Runs act while a timer answers, in turn, each dialog that opens over Form1, then hands
		// Form1 to done once all are answered; a dialog with no answer left is closed and fails.
		static void Run(Action act, Action<Form1> done, params Action<Form>[] answers)
		{
			var left = new Queue<Action<Form>>(answers);
			var unexpected = 0;
			Form last = null;
			using (var timer = new Timer { Interval = 100 })
			{
				timer.Tick += (sender, e) =>
				{
					var forms = Application.OpenForms;
					var top = forms.Count > 0 ? forms[forms.Count - 1] : null;
					// done waits until every answer is used and Form1 is on top again, so a late
					// dialog is still answered first. Stopping the timer makes done run once.
					if (top is Form1 && left.Count == 0 && done != null)
					{
						timer.Stop();
						done((Form1)top);
					}
					else if (top != null && !(top is Form1) && top != last)
					{
						last = top;
						if (left.Count > 0)
							left.Dequeue()(top);
						else
						{
							unexpected++;
							top.Close();
						}
					}
				};
				timer.Start();
				act();
			}
			// An answer left over means an expected dialog never opened.
			Assert.Empty(left);
			Assert.Equal(0, unexpected);
		}

		static void Ok(Form dialog)
		{
			Button(dialog, "OK").PerformClick();
		}

		static void Cancel(Form dialog)
		{
			dialog.Close();
		}

		static Button Button(Control parent, string text)
		{
			// Searches child controls depth first, so an OK button nested in a panel is still
			// found. Returns null if there is none.
			return parent.Controls.OfType<Button>().FirstOrDefault(button => button.Text == text)
				?? parent.Controls.Cast<Control>().Select(child => Button(child, text)).FirstOrDefault(button => button != null);
		}

		static string Folder(params string[] files)
		{
			// A random folder name per call keeps the tests apart.
			var dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			foreach (var file in files)
				File.WriteAllText(Path.Combine(dir, file), "");
			return dir;
		}
	}
}
