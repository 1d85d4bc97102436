"""Device stand-in helper (shared by the referee stand-ins of this folder): a pseudo-terminal
pair in raw mode, announced as a USB serial port through a file in $CSRS_DEVICES (default
/tmp/csrs_devices) named after the port (e.g. COM8) with the lines Caption=, DeviceID= and
Path=, which the program's port scan reads instead of WMI. close() removes the file: the program
sees the device unplugged. Not a device driver: plain file descriptors only."""
import os, select, signal, sys, tty


class PtyDevice:
    def __init__(self, port, serial, devices=None, caption="USB Serial Port"):
        self.master, slave = os.openpty()
        tty.setraw(slave)
        os.set_blocking(self.master, False)  # a program that stops reading must not stall us
        self.slave = slave                   # kept open: the line stays up while nobody reads it
        self.path = os.ttyname(slave)
        devices = devices or os.environ.get("CSRS_DEVICES", "/tmp/csrs_devices")
        os.makedirs(devices, exist_ok=True)
        self.devfile = os.path.join(devices, port)
        with open(self.devfile, "w") as f:
            f.write("Caption=%s (%s)\nDeviceID=USB\\VID_F055&PID_9800\\%s\nPath=%s\n" % (caption, port, serial, self.path))
        self.buf = b""

    def send(self, text):
        try:
            os.write(self.master, (text + "\r\n").encode())
        except OSError:  # nobody reads the port: the line is lost, as on a real wire
            pass

    def lines(self, timeout):
        """Waits up to timeout seconds; returns the complete lines received."""
        out = []
        r, _, _ = select.select([self.master], [], [], timeout)
        if r:
            try:
                self.buf += os.read(self.master, 4096)
            except OSError:
                pass
            while b"\n" in self.buf:
                line, self.buf = self.buf.split(b"\n", 1)
                line = line.decode(errors="replace").strip()
                if line:
                    out.append(line)
        return out

    def close(self):
        try:
            os.remove(self.devfile)
        except OSError:
            pass


def pairs(line):
    """KEY:value; pairs of one line."""
    kv = {}
    for p in line.split(";"):
        if ":" in p:
            k, v = p.split(":", 1)
            kv[k.strip().upper()] = v.strip()
    return kv


_stdin_buf = b""


def stdin_lines():
    """Lines typed on stdin (or written by a test), without blocking; None at end of input."""
    global _stdin_buf
    r, _, _ = select.select([0], [], [], 0)
    if not r:
        return []
    data = os.read(0, 4096)
    if not data:
        return None
    _stdin_buf += data
    out = []
    while b"\n" in _stdin_buf:
        line, _stdin_buf = _stdin_buf.split(b"\n", 1)
        if line.strip():
            out.append(line.decode(errors="replace").strip())
    return out


def on_exit(fn):
    def handler(*_):
        fn()
        sys.exit(0)
    signal.signal(signal.SIGTERM, handler)
    signal.signal(signal.SIGINT, handler)


def auto_plan(text):
    """--auto "S@2,E@6" -> [('S', 2.0), ('E', 6.0)]: passes, seconds after the gates are armed."""
    plan = []
    for item in (text or "").split(","):
        if "@" in item:
            g, t = item.split("@", 1)
            plan.append((g.strip().upper()[:1], float(t)))
    return plan
