# Stand-in for the prompt generator (a language model, not rebuilt): prints a batch of picture prompts,
# one a line, put together at random from its own small word lists.
import random
import sys

WORDS = [
    ["a quiet", "an ancient", "a glowing", "a lonely", "a golden", "a misty"],
    ["castle", "forest", "harbour", "robot", "mountain", "garden", "city"],
    ["at dawn", "under the stars", "in the rain", "by the sea", "in winter", "at sunset"],
    ["oil painting", "watercolour", "photograph", "pencil sketch", "digital art"],
]

sys.stdout.write("\n".join(" ".join(random.choice(w) for w in WORDS) for _ in range(5)))
