#!/usr/bin/env python3
"""Stand-in for the news server that the map wizard asks for its messages
(MapSelectForm.Init_MSG: GET /api/index/getMSG?lan=EN|CN&platform=GP).

It answers with the reply format the wizard reads: records separated by "||", each
"ID|title|link|yyyymmdd". IDs holding "EN" are shown only in English, those holding "CN"
only in Chinese. The messages are dated today, so the wizard's one-year clean-up keeps them.
Each link points back here, to a plain page of that message.

Start:  python3 stubs/news/news_server.py [port]     (default 8767)
Point the program at it with the setting  CSRS_NEWS_SERVER=http://127.0.0.1:8767
Each request is printed on stdout.
"""
import datetime
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

MESSAGES = [
    ("N1_EN", "Welcome to the delivery challenge"),
    ("N2_EN", "New maps for the U19 age group"),
    ("N1_CN", "欢迎参加物流配送挑战"),
]


class News(BaseHTTPRequestHandler):
    def do_GET(self):
        host = "http://%s:%d" % self.server.server_address[:2]
        today = datetime.date.today().strftime("%Y%m%d")
        if self.path.startswith("/api/index/getMSG"):
            body = "||".join("%s|%s|%s/msg/%s|%s" % (i, t, host, i, today) for i, t in MESSAGES)
        else:
            ident = self.path.rsplit("/", 1)[-1]
            body = "".join("<html><body><h1>%s</h1></body></html>" % t for i, t in MESSAGES if i == ident)
        data = body.encode("utf-8")
        self.send_response(200 if data else 404)
        self.send_header("Content-Type", "text/plain; charset=utf-8" if "getMSG" in self.path else "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)
        print("served:", self.path, flush=True)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8767
    HTTPServer(("127.0.0.1", port), News).serve_forever()
