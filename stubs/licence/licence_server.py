#!/usr/bin/env python3
"""Stand-in for the licence and activation servers (pack registration, licence check,
server time). It always refuses: every request is answered with "N", which the program reads
as "not registered". No key is made or accepted.

Start:  python3 stubs/licence/licence_server.py [port]     (default 8766)
Point the program at it with the setting  CSRS_LICENCE_SERVER=http://127.0.0.1:8766
Each request is printed on stdout, so a registration attempt can be seen to arrive.
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer


class Refuse(BaseHTTPRequestHandler):
    def do_GET(self):
        body = b"N"
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)
        print("refused:", self.path, flush=True)

    do_POST = do_GET

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8766
    HTTPServer(("127.0.0.1", port), Refuse).serve_forever()
