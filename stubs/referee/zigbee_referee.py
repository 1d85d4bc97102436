#!/usr/bin/env python3
"""Device stand-in: a plain stand-in for the ZigBee referee box (CarRacingReferee) on a USB
serial port. It is not a referee box and watches no gate: the gates are "passed" by command.

It opens a pseudo-terminal (raw mode) announced as a port through $CSRS_DEVICES (see
ptydevice.py) and speaks the box's text link, one packet a line of KEY:value; pairs:
  CMD:QUERY;    -> REF:<id>;TEAM:1;STATE:<s>;
  CMD:RESTART;  -> the blue state goes back to 0 (ready): TEAM:1;STATE:0;
and reports TEAM:1;STATE:<s>; once a second and at every change (0 ready, 1 start gate passed,
2 end gate passed).

Passes: type (or write to stdin) "start" / "S" and "end" / "E"; or --auto "S@3,E@8" passes the
start gate 3 s and the end gate 8 s after each restart. "quit" ends it (port unplugged).

  python3 zigbee_referee.py [--port COM8] [--serial 0B1C2D3E4F50] [--id ZB01] [--auto S@3,E@8]
"""
import argparse, os, sys, time
sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
from ptydevice import PtyDevice, pairs, stdin_lines, on_exit, auto_plan

p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
p.add_argument("--port", default="COM8")
p.add_argument("--serial", default="0B1C2D3E4F50", help="12 hex digits (the USB serial number)")
p.add_argument("--id", default="ZB01")
p.add_argument("--auto", default="")
p.add_argument("--devices", default=None)
a = p.parse_args()

dev = PtyDevice(a.port, a.serial, a.devices)


def quit():
    dev.close()
    print("zigbee referee stand-in: unplugged", flush=True)


on_exit(quit)
print("zigbee referee stand-in: %s on %s (%s)" % (a.id, a.port, dev.path), flush=True)

state = 0
armed_at = None
plan = auto_plan(a.auto)
done = set()
last_report = 0.0
use_stdin = True


def set_state(s, why):
    global state
    if s != state:
        state = s
        dev.send("TEAM:1;STATE:%d;" % state)
        print("zigbee referee stand-in: state %d (%s)" % (state, why), flush=True)


def pass_gate(g):
    if g == "S" and state == 0:
        set_state(1, "start gate passed")
    elif g == "E" and state == 1:
        set_state(2, "end gate passed")


while True:
    for line in dev.lines(0.05):
        kv = pairs(line)
        cmd = kv.get("CMD", "").upper()
        if cmd == "QUERY":
            dev.send("REF:%s;TEAM:1;STATE:%d;" % (a.id, state))
        elif cmd == "RESTART":
            set_state(0, "restart")
            dev.send("TEAM:1;STATE:0;")
            armed_at, done = time.time(), set()
    if use_stdin:
        typed = stdin_lines()
        if typed is None:
            use_stdin = False
        else:
            for t in typed:
                t = t.upper()
                if t in ("QUIT", "EXIT"):
                    quit()
                    sys.exit(0)
                pass_gate(t[:1])
    if armed_at is not None:
        for i, (g, t) in enumerate(plan):
            if i not in done and time.time() - armed_at >= t:
                done.add(i)
                pass_gate(g)
    if time.time() - last_report >= 1.0:
        last_report = time.time()
        dev.send("TEAM:1;STATE:%d;" % state)
