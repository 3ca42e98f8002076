// Replacement for Melanchall.DryWetMidi's playback: sends a file's channel messages to an output device
// at their times, from the ticks per quarter note and the tempo events.
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using NAudio.Midi;

namespace Melanchall.DryWetMidi.Multimedia
{
    public class Playback : IDisposable
    {
        private readonly Core.MidiFile file;
        private readonly OutputDevice outputDevice;

        internal Playback(Core.MidiFile file, OutputDevice outputDevice)
        {
            this.file = file;
            this.outputDevice = outputDevice;
        }

        public void Play()
        {
            if (file.Events == null)
                return;
            var events = file.Events.SelectMany(track => track).OrderBy(e => e.AbsoluteTime);
            var clock = Stopwatch.StartNew();
            long tick = 0;
            double milliseconds = 0;
            int microsecondsPerQuarterNote = 500000;
            foreach (var midiEvent in events)
            {
                milliseconds += (midiEvent.AbsoluteTime - tick) * microsecondsPerQuarterNote / 1000.0 / file.Events.DeltaTicksPerQuarterNote;
                tick = midiEvent.AbsoluteTime;
                if (midiEvent is TempoEvent tempo)
                    microsecondsPerQuarterNote = tempo.MicrosecondsPerQuarterNote;
                if (midiEvent.CommandCode >= MidiCommandCode.Sysex)
                    continue;
                var wait = milliseconds - clock.Elapsed.TotalMilliseconds;
                if (wait > 0)
                    Thread.Sleep(TimeSpan.FromMilliseconds(wait));
                outputDevice.SendEvent(midiEvent);
            }
        }

        /// <summary>
        /// This stub's Dispose does nothing, whereas DryWetMidi's Playback stops playback when it
        /// is disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public static class PlaybackUtilities
    {
        public static Playback GetPlayback(this Core.MidiFile file, OutputDevice outputDevice)
        {
            return new Playback(file, outputDevice);
        }
    }
}
