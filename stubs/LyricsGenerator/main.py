# Stand-in for the lyrics generator (a language model, not rebuilt): writes a line of lyrics, put together
# at random from its own small word lists, every few seconds until it is stopped.
import random
import time

WORDS = [
    ["I", "you", "we", "the night", "my heart", "the river"],
    ["keep", "hold", "chase", "lose", "find", "sing"],
    ["the light", "a dream", "the rain", "your name", "the stars", "tomorrow"],
]

while True:
    print(" ".join(random.choice(w) for w in WORDS), flush=True)
    time.sleep(3)
