#!/usr/bin/env python3
"""Writes the plain placeholder bitmaps that the AI editor (RED_StateMachineForm) loads from the
install tree. The form stops in its constructor when they are missing.

  make_placeholder_skins.py SKIN_DIR INFO_DIR APPID [APPID ...]

SKIN_DIR is CSF.Get(CSFolder.Skin), INFO_DIR is CSF.Get(CSFolder.Proj_Info) + "Info", APPID the
names ZALDEREN_SYS.curPltfm.AppID.ToString() can give. Written:
  SKIN_DIR/AP/<APPID>/{EN,CN}_{Normal,Hover,Disable}.bmp   820x640, the editor's pixel layout
  SKIN_DIR/Py/PyBtFuncBt_OnAIPanel.png                     the Python / AI-function button strip
  INFO_DIR/<APPID>/{EN,CN}_Info_{1..10}.bmp                 the info pictures of the rows
The skins are one flat colour with a lighter rectangle under each button (the form crops each
button's three states out of them at the button's place) and a simple glyph on the five small
statement buttons. No text, no art.
"""
import os
import struct
import sys
import zlib

W, H = 820, 640
# Places of the controls in RED_StateMachineForm.Designer.cs (before any scaling).
BIG = [(x, 8, 80, 44) for x in (10, 95, 180, 265, 350, 435, 520, 690)] + [(605, 8, 50, 44)]
SMALL = {"add": (10, 594), "delete": (47, 594), "up": (84, 594), "down": (121, 594), "help": (243, 594)}
STATES = {  # background, button, glyph
    "Normal": ((36, 36, 42), (62, 62, 68), (200, 200, 200)),
    "Hover": ((36, 36, 42), (96, 96, 108), (255, 255, 255)),
    "Disable": ((36, 36, 42), (48, 48, 52), (90, 90, 90)),
}


def glyph(kind, x, y):
    """True where the 32x32 small-button glyph has ink at (x, y)."""
    if kind == "add":
        return (14 <= x < 18 and 6 <= y < 26) or (14 <= y < 18 and 6 <= x < 26)
    if kind == "delete":
        return 14 <= y < 18 and 6 <= x < 26
    if kind == "up":
        return 8 <= y < 24 and abs(x - 15.5) <= (y - 8) / 2 + 0.5
    if kind == "down":
        return 8 <= y < 24 and abs(x - 15.5) <= (23 - y) / 2 + 0.5
    if kind == "help":
        ring = 6 <= y < 17 and 64 >= (x - 15.5) ** 2 + (y - 11) ** 2 >= 16 and not (y > 11 and x < 16)
        return ring or (14 <= x < 18 and 16 <= y < 21) or (14 <= x < 18 and 23 <= y < 27)
    return False


def write_bmp4(path, w, h, palette, index):
    """4-bit paletted BMP (at most 16 colours); index(x, y) gives the palette entry, y from the top."""
    row = ((w + 1) // 2 + 3) & ~3
    data = bytearray()
    for y in range(h - 1, -1, -1):
        line = bytearray(row)
        for x in range(w):
            line[x // 2] |= index(x, y) << (0 if x % 2 else 4)
        data += line
    pal = b"".join(bytes((b, g, r, 0)) for (r, g, b) in palette) + b"\0" * 4 * (16 - len(palette))
    off = 14 + 40 + len(pal)
    with open(path, "wb") as f:
        f.write(b"BM" + struct.pack("<IHHI", off + len(data), 0, 0, off))
        f.write(struct.pack("<IiiHHIIiiII", 40, w, h, 1, 4, 0, len(data), 2835, 2835, 16, 0))
        f.write(pal + data)


def write_png(path, w, h, pixel):
    raw = b"".join(b"\0" + b"".join(bytes(pixel(x, y)) for x in range(w)) for y in range(h))

    def chunk(t, d):
        return struct.pack(">I", len(d)) + t + d + struct.pack(">I", zlib.crc32(t + d) & 0xFFFFFFFF)
    with open(path, "wb") as f:
        f.write(b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", w, h, 8, 2, 0, 0, 0))
                + chunk(b"IDAT", zlib.compress(raw, 9)) + chunk(b"IEND", b""))


def skin_index(x, y):
    for kind, (sx, sy) in SMALL.items():
        if sx <= x < sx + 32 and sy <= y < sy + 32:
            return 2 if glyph(kind, x - sx, y - sy) else 1
    for (bx, by, bw, bh) in BIG:
        if bx <= x < bx + bw and by <= y < by + bh:
            return 1
    return 0


def main(argv):
    if len(argv) < 4:
        sys.stderr.write(__doc__)
        return 2
    skin_dir, info_dir, appids = argv[1], argv[2], argv[3:]
    # one skin image, written under every name
    skin = {}
    for state, pal in STATES.items():
        tmp = os.path.join(skin_dir, ".placeholder_" + state + ".bmp")
        os.makedirs(skin_dir, exist_ok=True)
        write_bmp4(tmp, W, H, list(pal), skin_index)
        with open(tmp, "rb") as f:
            skin[state] = f.read()
        os.remove(tmp)
    info_tmp = os.path.join(skin_dir, ".placeholder_info.bmp")
    write_bmp4(info_tmp, 240, 120, [(46, 46, 52)], lambda x, y: 0)
    with open(info_tmp, "rb") as f:
        info = f.read()
    os.remove(info_tmp)
    for appid in appids:
        d = os.path.join(skin_dir, "AP", appid)
        os.makedirs(d, exist_ok=True)
        for lan in ("EN", "CN"):
            for state in STATES:
                with open(os.path.join(d, "%s_%s.bmp" % (lan, state)), "wb") as f:
                    f.write(skin[state])
        d = os.path.join(info_dir, appid)
        os.makedirs(d, exist_ok=True)
        for lan in ("EN", "CN"):
            for i in range(1, 11):
                with open(os.path.join(d, "%s_Info_%d.bmp" % (lan, i)), "wb") as f:
                    f.write(info)
    # Python strip: cells 50 wide at x=304 (normal), 354 (hover), 404 (disabled); rows y=3 and 53.
    os.makedirs(os.path.join(skin_dir, "Py"), exist_ok=True)
    cells = [(62, 62, 68), (96, 96, 108), (48, 48, 52)]

    def py_pixel(x, y):
        if 304 <= x < 454:
            return cells[(x - 304) // 50]
        return (36, 36, 42)
    write_png(os.path.join(skin_dir, "Py", "PyBtFuncBt_OnAIPanel.png"), 460, 110, py_pixel)
    return 0


if __name__ == "__main__":
    sys.exit(main(sys.argv))
