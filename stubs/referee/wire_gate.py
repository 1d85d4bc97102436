#!/usr/bin/env python3
"""Device stand-in: a plain stand-in for one wired referee gate (a small board running the gate
sketch, WireRefereeBox) on a USB serial port. It is not a board and measures nothing: the robot
"passes" by command.

It opens a pseudo-terminal (raw mode) announced as a port through $CSRS_DEVICES (see
ptydevice.py). A board fresh from the shop runs no sketch and stays silent; --id and --gate
start it as if flashed already. The flash comes from the uploader stand-in (stubs/arduino/avrdude)
as FLASH:BEGIN;SIZE:<n>; + the Intel HEX lines + FLASH:END;; the stand-in decodes the sketch
source from it and takes its ID and gate letter (char AI_MyID[6] = {...}; char st_end = 'S'; or
#define ID "..." / #define GID "sSt"), then "reboots" and runs it:
reports ID:<id>;G:<gate>;D:<cm>; ten times a second (200 cm free, 5 cm for half a second when the
robot passes); CMD:RESET; re-arms it.

Passes: type (or write to stdin) "pass" / "S" / "E"; or --auto 3 passes 3 s after each reset.
"quit" ends it (port unplugged). The last flashed sketch is kept in --keep (if given).

  python3 wire_gate.py [--port COM9] [--serial 0C1D2E3F4051] [--id 123456 --gate S] [--auto 3]
"""
import argparse, os, re, sys, time
sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
from ptydevice import PtyDevice, pairs, stdin_lines, on_exit

p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
p.add_argument("--port", default="COM9")
p.add_argument("--serial", default="0C1D2E3F4051", help="12 hex digits (the USB serial number)")
p.add_argument("--id", default="")
p.add_argument("--gate", default="", help="S, E, sSt or sEd")
p.add_argument("--auto", default="")
p.add_argument("--keep", default="", help="file to write the last flashed sketch into")
p.add_argument("--devices", default=None)
a = p.parse_args()

dev = PtyDevice(a.port, a.serial, a.devices)


def quit():
    dev.close()
    print("wire gate stand-in: unplugged", flush=True)


on_exit(quit)
gid, gate = a.id, a.gate
print("wire gate stand-in: on %s (%s), sketch: %s" % (a.port, dev.path, ("%s %s" % (gid, gate)) if gate else "none"), flush=True)


def decode_hex(lines):
    data = bytearray()
    for l in lines:
        if not l.startswith(":") or len(l) < 11:
            continue
        raw = bytes.fromhex(l[1:])
        n, rtype = raw[0], raw[3]
        if rtype == 0:
            data += raw[4:4 + n]
    return data.decode("latin-1")


def take_sketch(src):
    """ID and gate letter of a flashed sketch, as the board would run it."""
    m = re.search(r"AI_MyID\[6\]\s*=\s*\{\s*'(.)'\s*,\s*'(.)'\s*,\s*'(.)'\s*,\s*'(.)'\s*,\s*'(.)'\s*,\s*'(.)'", src)
    i = "".join(m.groups()) if m else None
    m = re.search(r"char\s+st_end\s*=\s*'(.)'", src)
    g = m.group(1) if m else None
    if i is None:
        m = re.search(r'#define\s+ID\s+"([^"]*)"', src)
        i = m.group(1) if m else None
    if g is None:
        m = re.search(r'#define\s+GID\s+"([^"]*)"', src)
        g = m.group(1) if m else None
    return i, g


flashing, hexlines = False, []
armed_at, passed_at, pass_until = None, False, 0.0
use_stdin = True
next_report = 0.0


def do_pass():
    global pass_until
    if gate:
        pass_until = time.time() + 0.5
        print("wire gate stand-in: robot passes the %s gate" % gate, flush=True)


while True:
    for line in dev.lines(0.02):
        if flashing:
            if line.startswith(":"):
                hexlines.append(line)
                continue
            if pairs(line).get("FLASH", "").upper() == "END":
                flashing = False
                src = decode_hex(hexlines)
                if a.keep:
                    with open(a.keep, "w", encoding="latin-1") as f:
                        f.write(src)
                gid, gate = take_sketch(src)
                gid, gate = gid or "", gate or ""
                print("wire gate stand-in: flashed %d bytes, runs gate %s with id %s" % (len(src), gate or "?", gid or "?"), flush=True)
            continue
        kv = pairs(line)
        if kv.get("FLASH", "").upper() == "BEGIN":
            flashing, hexlines = True, []
            print("wire gate stand-in: flashing...", flush=True)
        elif kv.get("CMD", "").upper() == "RESET" and gate:
            armed_at, passed_at = time.time(), False
            print("wire gate stand-in: reset", flush=True)
    if use_stdin:
        typed = stdin_lines()
        if typed is None:
            use_stdin = False
        else:
            for t in typed:
                if t.upper() in ("QUIT", "EXIT"):
                    quit()
                    sys.exit(0)
                do_pass()
    if a.auto and armed_at is not None and not passed_at and time.time() - armed_at >= float(a.auto):
        passed_at = True
        do_pass()
    if gate and not flashing and time.time() >= next_report:
        next_report = time.time() + 0.1
        dev.send("ID:%s;G:%s;D:%d;" % (gid, gate, 5 if time.time() < pass_until else 200))
