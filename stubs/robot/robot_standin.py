#!/usr/bin/env python3
"""Device stand-in: a plain stand-in for the real wheel robot on a USB serial port.

It is not a robot and drives nothing. It opens a pseudo-terminal pair (raw mode) and announces
the terminal as a USB serial port through a file in $CSRS_DEVICES (default /tmp/csrs_devices)
named after the port (e.g. COM7) with the lines Caption=, DeviceID= and Path=, which the port
scan of the program reads instead of WMI. The file is removed when the stand-in ends: the
program sees the robot unplugged.

On the terminal it speaks the robot's text link (one packet a line of KEY:value; pairs):
  ID:<id>;              -> answers ID:<id>;OK:1; when <id> is its own id, OK:0 otherwise
  W1:<l>;W2:<r>;        -> applies the wheel speeds (printed on stdout)
  CMD:START|PLAY|PAUSE|STOP;
and, once connected, reports its sensors about 20 times a second (USF USL USR AIPX AIPY AIRY
DANG DDIS NPID NPDS DCID DCDS CPID CPDS T ST W1 W2 LED1). The pose comes from integrating the
wheel speeds in a walled 240 x 180 cm field; the ultrasonic values are the distances to the walls.

  python3 robot_standin.py [--port COM7] [--id 123456] [--serial 0A1B2C3D4E5F]
"""
import argparse, math, os, select, signal, sys, time, tty

p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
p.add_argument("--port", default="COM7")
p.add_argument("--id", default="123456")
p.add_argument("--serial", default="0A1B2C3D4E5F", help="12 hex digits (the USB serial number)")
p.add_argument("--devices", default=os.environ.get("CSRS_DEVICES", "/tmp/csrs_devices"))
a = p.parse_args()

master, slave = os.openpty()
tty.setraw(slave)
os.set_blocking(master, False)  # a program that stops reading must not stall the stand-in
path = os.ttyname(slave)
os.makedirs(a.devices, exist_ok=True)
devfile = os.path.join(a.devices, a.port)
with open(devfile, "w") as f:
    f.write("Caption=USB Serial Port (%s)\nDeviceID=USB\\VID_F055&PID_9800\\%s\nPath=%s\n" % (a.port, a.serial, path))


def quit(*_):
    try:
        os.remove(devfile)
    except OSError:
        pass
    print("robot stand-in: unplugged", flush=True)
    sys.exit(0)


signal.signal(signal.SIGTERM, quit)
signal.signal(signal.SIGINT, quit)
print("robot stand-in: id %s on %s (%s)" % (a.id, a.port, path), flush=True)

W, H = 240.0, 180.0                  # field, cm
x, y, heading = 120.0, 90.0, 0.0     # cm, cm, degrees (0 = +x)
left = right = 0
state, playing, play_ms, connected = 0, False, 0.0, False
last_angle, last_pos = heading, (x, y)
points = {"NP": (1, 200.0, 150.0), "DC": (2, 40.0, 40.0), "CP": (3, 200.0, 30.0)}


def wall(deg):
    """Distance (cm, at most 255) from the robot to the wall along direction deg."""
    dx, dy = math.cos(math.radians(deg)), math.sin(math.radians(deg))
    d = 1e9
    if dx > 1e-9: d = min(d, (W - x) / dx)
    if dx < -1e-9: d = min(d, -x / dx)
    if dy > 1e-9: d = min(d, (H - y) / dy)
    if dy < -1e-9: d = min(d, -y / dy)
    return int(min(255, max(0, d)))


def send(text):
    try:
        os.write(master, (text + "\r\n").encode())
    except OSError:  # nobody reads the port: the report is lost, as on a real line
        pass


def handle(line):
    global left, right, state, playing, play_ms, connected
    kv = {}
    for pair in line.split(";"):
        if ":" in pair:
            k, v = pair.split(":", 1)
            kv[k.strip()] = v.strip()
    if "ID" in kv:
        ok = kv["ID"] == a.id
        connected = connected or ok
        send("ID:%s;OK:%d;" % (kv["ID"], 1 if ok else 0))
        print("robot stand-in: connect with id %s: %s" % (kv["ID"], "ok" if ok else "refused"), flush=True)
    if "W1" in kv and "W2" in kv:
        left, right = int(kv["W1"]), int(kv["W2"])
        print("robot stand-in: speeds %d %d" % (left, right), flush=True)
    cmd = kv.get("CMD")
    if cmd:
        if cmd == "START":
            play_ms, state = 0.0, 0
        elif cmd == "PLAY":
            playing, state = True, 1
        elif cmd in ("PAUSE", "STOP"):
            playing, left, right, state = False, 0, 0, 2 if cmd == "PAUSE" else 0
        print("robot stand-in: %s" % cmd, flush=True)


buf = b""
last = time.time()
next_report = last
while True:
    r, _, _ = select.select([master], [], [], 0.01)
    if r:
        try:
            data = os.read(master, 1024)
        except OSError:
            data = b""
        buf += data
        while b"\n" in buf:
            line, buf = buf.split(b"\n", 1)
            line = line.decode(errors="replace").strip()
            if line:
                handle(line)
    now = time.time()
    dt, last = now - last, now
    # speed 100 is about 50 cm/s per wheel; wheel base 15 cm
    vl, vr = left * 0.5, right * 0.5
    v, w = (vl + vr) / 2, math.degrees((vr - vl) / 15.0)
    heading = (heading + w * dt) % 360
    x = min(W - 5, max(5, x + v * dt * math.cos(math.radians(heading))))
    y = min(H - 5, max(5, y + v * dt * math.sin(math.radians(heading))))
    if playing:
        play_ms += dt * 1000
    if connected and now >= next_report:
        next_report = now + 0.05
        fields = ["USF:%d" % wall(heading), "USL:%d" % wall(heading + 90), "USR:%d" % wall(heading - 90),
                  "AIPX:%d" % x, "AIPY:%d" % y, "AIRY:%d" % heading,
                  "DANG:%d" % ((heading - last_angle + 180) % 360 - 180), "DDIS:%d" % math.hypot(x - last_pos[0], y - last_pos[1])]
        last_angle, last_pos = heading, (x, y)
        for key, (pid, px, py) in points.items():
            fields += ["%sID:%d" % (key, pid), "%sDS:%d" % (key, math.hypot(px - x, py - y))]
        fields += ["T:%d" % play_ms, "ST:%d" % state, "W1:%d" % left, "W2:%d" % right, "LED1:%d" % (1 if playing else 0)]
        send(";".join(fields) + ";")
