#!/usr/bin/env python3
"""Writes data/dat/<name>.bytes, in RawTable's untyped binary format, from each data/tables/<name>.tsv.

A .tsv holds one row per line, cells separated by tabs; its first line names the columns and is
not written; lines starting with '#' are skipped. Untyped format: a false flag, the row and column
counts (int32), then column by column every cell as a .NET BinaryReader string in UTF-16.
"""
import glob, os, struct

def string(text):
    data, n, out = text.encode("utf-16-le"), len(text.encode("utf-16-le")), b""
    while n >= 0x80:
        out += bytes([n & 0x7F | 0x80])
        n >>= 7
    return out + bytes([n]) + data

here = os.path.dirname(os.path.abspath(__file__))
for path in sorted(glob.glob(os.path.join(here, "tables", "*.tsv"))):
    lines = [l.rstrip("\n") for l in open(path, encoding="utf-8")]
    rows = [l.split("\t") for l in lines[1:] if l.strip() and not l.startswith("#")]
    cols = max((len(r) for r in rows), default=0)
    out = struct.pack("<?ii", False, len(rows), cols)
    for c in range(cols):
        out += b"".join(string(r[c] if c < len(r) else "") for r in rows)
    name = os.path.splitext(os.path.basename(path))[0]
    with open(os.path.join(here, "dat", name + ".bytes"), "wb") as f:
        f.write(out)
    print(name, len(rows), "rows")
