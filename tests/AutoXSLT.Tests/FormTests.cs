/*
 * Drives the WinForms windows inside the test process. Open resets the static CommandLineArgs and
 * shows MainForm, Get reaches private controls by reflection, and WaitUntil pumps the message loop
 * so timers and background work can advance. The tests switch views, run a conversion through the
 * progress window and its countdown, load an .axs file given as an argument, and check the about
 * box and the Exit item.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using welraRia.solleriaUtils;
using Xunit;

namespace welraRia.AutoXSLT.Tests
{
    /// <summary>
    /// Opens the program's windows in this process (under xvfb-run) and works their controls.
    /// </summary>
    public class FormTests
    {
        static T Get<T>(object form, string field)
        {
            // Reads a private instance field by name. If the field is renamed, GetField returns
            // null and the call throws.
            return (T)form.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void WaitUntil(Func<bool> done, Action each = null)
        {
            var clock = Stopwatch.StartNew();
            // Polls for at most 15 seconds and pumps messages with DoEvents so form timers can
            // fire. It calls each once per pass so the caller can sample changing state, and the
            // final assert fails the test on timeout.
            while (!done() && clock.Elapsed.TotalSeconds < 15)
            {
                Application.DoEvents();
                if (each != null) each();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(done());
        }

        /// <summary>Shows the main window as the program starts it, with the given command line.</summary>
        static MainForm Open(params string[] args)
        {
            // CommandLineArgs is static and shared by every test, so it is cleared before the form
            // is created.
            CommandLineArgs.Args.Clear();
            CommandLineArgs.Options.Clear();
            CommandLineArgs.Args.AddRange(args);
            var form = new MainForm();
            form.Show();
            // Lets messages queued by Show run before the test inspects the controls.
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void StartsInTheSimpleViewAndSwitchesViews()
        {
            using (var form = Open())
            {
                var extended = Get<ToolStripMenuItem>(form, "mnuViewExtended");
                var simple = Get<ToolStripMenuItem>(form, "mnuViewSimple");
                Assert.True(form.Visible);
                Assert.True(simple.Checked);
                Assert.True(Get<TextBox>(form, "txtOutputFolder").Bottom <= form.ClientSize.Height);
                int height = form.Height;
                extended.PerformClick();
                Assert.True(extended.Checked && !simple.Checked);
                Assert.True(form.Height > height);
                simple.PerformClick();
                Assert.Equal(height, form.Height);
            }
        }

        [Fact]
        public void ConvertButtonRunsAndReportsEachFile()
        {
            using (var dir = new TempFolder())
            using (var form = Open())
            {
                Get<TextBox>(form, "txtInputFolder").Text = dir.In;
                Get<TextBox>(form, "txtOutputFolder").Text = dir.Out;
                Get<ComboBox>(form, "cmbOutputExtension").Text = ".htm";
                Get<Button>(form, "btnTransform").PerformClick();

                // The progress window is the Transform held in MainForm's private transform field,
                // and its btnOKCancel shows the countdown captions.
                var transform = Get<Transform>(form, "transform");
                var button = Get<Button>(transform, "btnOKCancel");
                var shown = new HashSet<string>();
                // The text is read once, right after the click, so the whole per-file log and
                // summary must already be there when PerformClick returns.
                string log = Get<TextBox>(transform, "txtMessage").Text;
                WaitUntil(() => transform.IsDisposed, () => shown.Add(button.Text));
                Assert.Contains("a.xml ... 成功", log);
                // c.xml names no stylesheet and no default is set, so it fails while a.xml and
                // sub/b.xml succeed, which gives the count of two on the summary line.
                Assert.Contains("c.xml ... 失敗", log);
                Assert.Contains("成功: 2ファイル", log);
                // Passes only if all three countdown captions were seen; any other captions seen
                // are allowed.
                Assert.Subset(shown, new HashSet<string> { "OK (3)", "OK (2)", "OK (1)" });
                Assert.True(File.Exists(Path.Combine(dir.Out, "sub", "b.htm")));
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void ProgressWindowCancelsCountsDownAndCloses()
        {
            using (var transform = new Transform())
            {
                bool cancelled = false;
                transform.OnCancelled = () => cancelled = true;
                transform.Start();
                var button = Get<Button>(transform, "btnOKCancel");
                // Clicking while the window is running calls OnCancelled but leaves the window
                // open.
                button.PerformClick();
                Assert.True(cancelled);
                Assert.True(transform.Visible);

                // CloseDialog starts the countdown, and its first caption is OK (3).
                transform.CloseDialog();
                WaitUntil(() => button.Text == "OK (3)");
                // A right click stops the countdown; the button then closes the window.
                transform.GetType().GetMethod("btnOKCancel_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(transform, new object[] { button, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0) });
                Assert.Equal("OK", button.Text);
                button.PerformClick();
                // With the countdown stopped, a click disposes the window at once.
                Assert.True(transform.IsDisposed);
            }
        }

        [Fact]
        public void OpensASettingsFileIntoTheForm()
        {
            using (var dir = new TempFolder())
            {
                string axs = Path.Combine(dir.Root, "s.axs");
                new XSLT { InputFolder = dir.In, OutputFolder = dir.Out, OutputFileExt = "xml", DefaultStylesheet = "", Recursive = false, ForceDefaultStylesheet = true }.Save(axs);
                using (var form = Open(axs))
                {
                    Assert.Equal(dir.In, Get<TextBox>(form, "txtInputFolder").Text);
                    // The extension was saved without a dot, and the form is expected to show it
                    // with one.
                    Assert.Equal(".xml", Get<ComboBox>(form, "cmbOutputExtension").Text);
                    Assert.False(Get<CheckBox>(form, "ckbRecursive").Checked);
                    Assert.True(Get<CheckBox>(form, "ckbForceDefaultStylesheet").Checked);
                    // Opening a settings file must not start a conversion, so no output folder is
                    // created.
                    Assert.False(Directory.Exists(dir.Out));
                }
            }
        }

        [Fact]
        public void AboutBoxShowsProductVersionAndCopyrightLink()
        {
            var info = FileVersionInfo.GetVersionInfo(typeof(MainForm).Assembly.Location);
            Assert.Equal("AutoXSLT", info.ProductName);
            Assert.Equal("1.0.0", info.ProductVersion);
            Assert.Contains("http://help.example/autoxslt/", info.LegalCopyright);
            using (var about = new AboutBox())
            {
                about.Show();
                WaitUntil(() => Get<Label>(about, "lblAppVersion").Text.StartsWith("ver."));
                Assert.Equal(48, Get<PictureBox>(about, "imgApplicationIcon").Image.Width);
            }
        }

        [Fact]
        public void ExitClosesTheWindow()
        {
            var form = Open();
            Get<ToolStripMenuItem>(form, "mnuFileExit").PerformClick();
            // Exit disposes the form, so this test needs no using block.
            Assert.True(form.IsDisposed);
        }
    }
}
