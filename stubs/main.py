# Stand-in for the music model (not rebuilt): goes on from the primer's last note (MIDI note numbers in the
# arguments) a step at a time on the C major scale, chosen at random; writes the piece to mymidifile2.midi
# and prints its last notes as the next primer.
import random
import struct
import sys

scale = [octave + step for octave in range(36, 96, 12) for step in (0, 2, 4, 5, 7, 9, 11)]
last = int(sys.argv[-1]) if len(sys.argv) > 1 else 60
i = min(range(len(scale)), key=lambda k: abs(scale[k] - last))
piece = []
for _ in range(12):
    i = max(0, min(len(scale) - 1, i + random.choice((-2, -1, 1, 2))))
    piece.append(scale[i])
track = b"\x00\xff\x51\x03" + (60000000 // random.choice((100, 120, 140))).to_bytes(3, "big")
for note in piece:
    track += bytes((0, 0x90, note, 96, 0x83, 0x60, 0x80, note, 0))  # on; 480 ticks later, off
track += b"\x00\xff\x2f\x00"
with open("mymidifile2.midi", "wb") as f:
    f.write(b"MThd" + struct.pack(">IHHH", 6, 0, 1, 480) + b"MTrk" + struct.pack(">I", len(track)) + track)
sys.stdout.write(" ".join(map(str, piece[-4:])))
