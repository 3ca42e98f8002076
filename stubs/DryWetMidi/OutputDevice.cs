// Stand-in for a MIDI output device (a device, not rebuilt): writes each message it is sent, with the device's name, to standard output.
using System;
using NAudio.Midi;

namespace Melanchall.DryWetMidi.Multimedia
{
    public class OutputDevice : IDisposable
    {
        private string name;

        public static OutputDevice GetByName(string name)
        {
            return new OutputDevice { name = name };
        }

        internal void SendEvent(MidiEvent midiEvent)
        {
            Console.WriteLine(name + ": " + midiEvent);
        }

        public void Dispose()
        {
        }
    }
}
