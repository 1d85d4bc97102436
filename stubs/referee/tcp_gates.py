#!/usr/bin/env python3
"""Network stand-in: a plain stand-in for the TCP referee gates (TCPRefereeBox). It is not a
gate and measures nothing: the gates are "passed" by command.

Each gate is one TCP connection to the program's referee server, whose address comes from the
setting CSRS_REFEREE_SERVER (environment, host:port; default 127.0.0.1:6000) or --server. On the
connection a gate registers with GATE:<S|E>;ID:<id>; (the server answers REG:OK;), then reports
the distance its sensor would measure, D:<cm>; ten times a second: 200 cm while the way is free,
5 cm for half a second when the robot passes. CMD:READY; from the server arms it.
A gate that loses the server connects again every second.

Passes: type (or write to stdin) "start" / "S" and "end" / "E"; or --auto "S@3,E@8" passes the
start gate 3 s and the end gate 8 s after the server armed the gates. "quit" ends it.

  python3 tcp_gates.py [--server 127.0.0.1:6000] [--gates SE] [--auto S@3,E@8]
(--gates SSE makes two start gates: the server sees a duplicate.)
"""
import argparse, os, select, signal, socket, sys, time
sys.path.insert(0, os.path.dirname(os.path.abspath(__file__)))
from ptydevice import pairs, stdin_lines, auto_plan

p = argparse.ArgumentParser(description=__doc__.splitlines()[0])
p.add_argument("--server", default=os.environ.get("CSRS_REFEREE_SERVER", "127.0.0.1:6000"))
p.add_argument("--gates", default="SE")
p.add_argument("--auto", default="")
a = p.parse_args()
host, port = a.server.rsplit(":", 1)
port = int(port)
signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))


class Gate:
    def __init__(self, letter, n):
        self.letter, self.id = letter, "TG%s%d" % (letter, n)
        self.sock, self.buf, self.retry = None, b"", 0.0
        self.pass_until = 0.0

    def connect(self):
        if self.sock or time.time() < self.retry:
            return
        try:
            self.sock = socket.create_connection((host, port), timeout=1)
            self.sock.setblocking(False)
            self.send("GATE:%s;ID:%s;" % (self.letter, self.id))
            print("tcp gate stand-in: %s gate %s connected to %s:%d" % (self.letter, self.id, host, port), flush=True)
        except OSError:
            self.sock, self.retry = None, time.time() + 1.0

    def send(self, text):
        try:
            self.sock.sendall((text + "\r\n").encode())
        except OSError:
            self.drop()

    def drop(self):
        if self.sock:
            try:
                self.sock.close()
            except OSError:
                pass
            print("tcp gate stand-in: %s gate lost the server" % self.letter, flush=True)
        self.sock, self.retry = None, time.time() + 1.0

    def lines(self):
        out = []
        try:
            data = self.sock.recv(4096)
            if not data:
                self.drop()
                return out
            self.buf += data
        except BlockingIOError:
            return out
        except OSError:
            self.drop()
            return out
        while b"\n" in self.buf:
            line, self.buf = self.buf.split(b"\n", 1)
            if line.strip():
                out.append(line.decode(errors="replace").strip())
        return out


gates = [Gate(g, i + 1) for i, g in enumerate(a.gates.upper()) if g in "SE"]
plan = auto_plan(a.auto)
armed_at, done = None, set()
use_stdin = True
next_report = 0.0


def pass_gate(letter):
    for g in gates:
        if g.letter == letter:
            g.pass_until = time.time() + 0.5
            print("tcp gate stand-in: robot passes the %s gate" % letter, flush=True)
            return


while True:
    for g in gates:
        g.connect()
    socks = [g.sock for g in gates if g.sock]
    if socks:
        select.select(socks, [], [], 0.02)
    else:
        time.sleep(0.02)
    for g in gates:
        if not g.sock:
            continue
        for line in g.lines():
            kv = pairs(line)
            if kv.get("REG") == "OK":
                print("tcp gate stand-in: %s gate registered" % g.letter, flush=True)
            if kv.get("CMD", "").upper() == "READY":
                print("tcp gate stand-in: %s gate armed" % g.letter, flush=True)
                armed_at, done = time.time(), set()
    if use_stdin:
        typed = stdin_lines()
        if typed is None:
            use_stdin = False
        else:
            for t in typed:
                if t.upper() in ("QUIT", "EXIT"):
                    sys.exit(0)
                pass_gate(t.upper()[:1])
    if armed_at is not None:
        for i, (letter, t) in enumerate(plan):
            if i not in done and time.time() - armed_at >= t:
                done.add(i)
                pass_gate(letter)
    if time.time() >= next_report:
        next_report = time.time() + 0.1
        for g in gates:
            if g.sock:
                g.send("D:%d;" % (5 if time.time() < g.pass_until else 200))
