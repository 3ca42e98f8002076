// Replacement for Melanchall.DryWetMidi's MidiFile: an empty file, or one read from disk by NAudio.Midi.
using NAudio.Midi;

namespace Melanchall.DryWetMidi.Core
{
    public class MidiFile
    {
        internal MidiEventCollection Events { get; private set; }

        public static MidiFile Read(string filePath)
        {
            return new MidiFile { Events = new NAudio.Midi.MidiFile(filePath, false).Events };
        }
    }
}
