/*
 * Runs the program's entry point on a background STA thread, then polls every 100 ms for at most
 * 30 s until the expected effect appears; console output from every form collects in one shared
 * StringWriter.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WindowsFormsApp2.Tests
{
    // Each test starts the program as Program.Main does, with stubs/ as its working folder, under Xvfb.
    public class Form1Tests
    {
        static readonly StringWriter output = new StringWriter();

        static Form1Tests()
        {
            Directory.SetCurrentDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
            Console.SetOut(output);
        }

        static Form1 Start()
        {
            // Main takes no parameters, so the entry point is invoked with null arguments; STA
            // must be set before Start, since STAThread affects only a process's first thread.
            var thread = new Thread(() => typeof(Form1).Assembly.EntryPoint.Invoke(null, null)) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return Until(() => Application.OpenForms.OfType<Form1>().FirstOrDefault());
        }

        static T Until<T>(Func<T> found)
        {
            var clock = Stopwatch.StartNew();
            T value;
            // default(T) is null or false, so Until(LyricsRunning) waits for true and Until(() =>
            // !LyricsRunning()) waits for false.
            while (Equals(value = found(), default(T)))
            {
                Assert.True(clock.Elapsed.TotalSeconds < 30, "waited 30 s in vain");
                Thread.Sleep(100);
            }
            return value;
        }

        // Closes the window once its lyrics generator runs, so that none outlives the tests.
        static void Close(Form1 form)
        {
            Until(LyricsRunning);
            // Close must run on the form's own UI thread, so Invoke marshals it there.
            form.Invoke((Action)form.Close);
        }

        static bool LyricsRunning()
        {
            // -P keeps only children of this process, -f matches whole command lines, and exit
            // code 0 means something matched.
            var pgrep = Process.Start(new ProcessStartInfo("pgrep", "-P " + Process.GetCurrentProcess().Id + " -f LyricsGenerator/main.py") { UseShellExecute = false });
            pgrep.WaitForExit();
            return pgrep.ExitCode == 0;
        }

        [Fact]
        public void ShowsAGeneratedPictureAfterMinImageTime()
        {
            var clock = Stopwatch.StartNew();
            var form = Start();
            var picture = Until(() => form.Controls[0].BackgroundImage);
            Assert.True(clock.Elapsed.TotalSeconds >= 10);
            Assert.Equal(256, picture.Width);
            Close(form);
        }

        [Fact]
        public void PlaysTheGeneratedPieceOnTheDevice()
        {
            File.Delete("mymidifile2.midi");
            var form = Start();
            // Console.Out is the synchronized wrapper that SetOut installed, so locking it keeps
            // writes out while the text is read.
            Until(() => { lock (Console.Out) return output.ToString().Contains("Microsoft GS Wavetable Synth: 0 NoteOn"); });
            Close(form);
        }

        [Fact]
        public void RunsTheLyricsGeneratorUntilTheWindowCloses()
        {
            Close(Start());
            Until(() => !LyricsRunning());
        }
    }
}
