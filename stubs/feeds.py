#!/usr/bin/env python3
"""Stand-in for the broadcasters' and Twitter's web feeds: an HTTP proxy on 127.0.0.1.
Usage: feeds.py DIR PORT. Answers GET http://HOST/PATH?QUERY with the file DIR/HOST/PATH, else 404.
PORT 0 takes a free port; the port in use is printed on the first line of standard output."""
import http.server, os, sys, urllib.parse

root = sys.argv[1]


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        path = os.path.join(root, url.netloc or self.headers.get("Host", ""), url.path.lstrip("/"))
        if not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            body = f.read()
        self.send_response(200)
        self.send_header("Content-Type", "text/xml")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        pass


server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2])), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
