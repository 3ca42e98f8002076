# Stand-in for the WOMBO Dream image service (a renderer behind a server, not rebuilt): writes image.jpg,
# a bitmap whose colours are drawn from the prompt given in the arguments.
import hashlib
import struct
import sys

prompt = " ".join(sys.argv[1:])
r, g, b = hashlib.md5(prompt.encode()).digest()[:3]
size = 256
pixels = b"".join(bytes((b, g * y // size, r * x // size)) for y in range(size) for x in range(size))
with open("image.jpg", "wb") as f:
    f.write(struct.pack("<2sIHHI", b"BM", 54 + len(pixels), 0, 0, 54))
    f.write(struct.pack("<IiiHHIIiiII", 40, size, size, 1, 24, 0, len(pixels), 2835, 2835, 0, 0))
    f.write(pixels)
