/*
 * Runs Python scripts as child processes to keep panel1 showing new pictures, play generated music
 * and run a lyrics script. Form1_Load starts three background tasks. The image loop takes prompts
 * in batches from one script, passes the first to another that writes image.jpg, stretches each
 * cycle to at least minimagetime seconds, shows the picture through Invoke, and then queues its
 * next cycle. The song loop runs main.py with nextPrimer, keeps the script's output as the new
 * primer, starts the next generation, and plays the MIDI file it read before the script ran.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading.Tasks;
using System.Windows.Forms;

using Melanchall.DryWetMidi.Core;
using Melanchall.DryWetMidi.Multimedia;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;

namespace WindowsFormsApp2
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();

        }
        /// <summary>
        /// Playback.Play blocks until the song ends, so holding this lock while playing keeps songs
        /// from different calls from overlapping.
        /// </summary>
        private static object multlock = new Object();
        private string nextPrimer = "";
        private List<string> prompts = new List<string>();
        private void generateSong(String primer)
        {
            MidiFile prevmidi = new MidiFile();
            // Without the file, prevmidi stays a new empty MidiFile.
            if (File.Exists("mymidifile2.midi"))
            {
                prevmidi = MidiFile.Read("mymidifile2.midi");
            }
            String fileName = "main.py";
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo("python", fileName + " " + nextPrimer)
            {
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            process.Start();
            // ReadToEnd blocks until the script closes its output, and the whole text becomes the
            // primer for the next call.
            nextPrimer = process.StandardOutput.ReadToEnd();

            lock (multlock)
            {
                // The next generation is started before this song plays, so the next script runs
                // while the current song is heard.
                Task.Run(() => generateSong(nextPrimer));
                if (!prevmidi.Equals(new MidiFile()))
                {
                    using (var outputDevice = OutputDevice.GetByName("Microsoft GS Wavetable Synth"))
                    {
                        using (var playback = prevmidi.GetPlayback(outputDevice))
                        {
                            playback.Play();
                        }
                    }
                }
            }
            process.WaitForExit();
        }
        private void generateLyrics()
        {
            String fileName = "LyricsGenerator/main.py";
            Process process = new Process();
            process.StartInfo = new ProcessStartInfo("python", fileName)
            {
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            process.Start();
            // The lyrics script is left running and is only killed when the form closes.
            FormClosed += (sender, e) =>
            {
                process.Kill();
            };
            
        }

        private void generateImage()
        {
            Stopwatch sw = new Stopwatch();
            sw.Start();
            // Prompts are fetched only when the queue is empty, and each output line becomes one
            // queued prompt.
            if (prompts.Count == 0)
            {
                Process process = new Process();
                process.StartInfo = new ProcessStartInfo("python", "PythonPromptGenerator/PythonPromptGeneration.py")
                {
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true
                };
                process.Start();
                String result = process.StandardOutput.ReadToEnd();
                foreach (var i in result.Split('\n'))
                {
                    prompts.Add(i);
                }
                process.WaitForExit();
            }
            String fileName = "image.jpg";
            String wombofile = "WomboAPI.py";
            Process p = new Process();
            for(int i =0;i<prompts[0].Length;i++)
            {
                if(prompts[0][i] > 128)
                {
                    prompts[0] = prompts[0].Remove(i, 1);
                    i--;
                }
            }

            p.StartInfo = new ProcessStartInfo("python", wombofile + " " + prompts[0])
            {
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };
            p.Start();
            // The prompt is dequeued once its script has started.
            prompts.RemoveAt(0);
            p.WaitForExit();
            //require some elaput of time, call it minimagetime
            sw.Stop();
            // For example, a cycle of 3.2 seconds sleeps (10 - 3.2) * 1000 = 6800 ms.
            if (sw.Elapsed.TotalSeconds < minimagetime)
            {
                System.Threading.Thread.Sleep(Convert.ToInt32((minimagetime-sw.Elapsed.TotalSeconds)*1000));
            }
            
            // The bytes are loaded into memory first, so the Image reads from the stream instead
            // of from the file.
            byte[] imageData = File.ReadAllBytes(fileName);
            MemoryStream ms = new MemoryStream(imageData);
            Image returnIm = Image.FromStream(ms);


            // use Invoke method
            panel1.Invoke(
            (Action)(() => panel1.BackgroundImage = returnIm));

            // Each call shows one image and then queues a fresh task for the next one.
            Task.Run(() => generateImage());
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            Task.Run(() => generateImage());
            Task.Run(() => generateSong(""));
            Task.Run(() => generateLyrics());
        }
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
        }
    }
}
