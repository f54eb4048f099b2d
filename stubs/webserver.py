#!/usr/bin/env python3
"""Stand-in for the programs' web server (skinmanager.example, downloads.example, the forum ...),
which can't be had here: a local HTTP proxy. It answers GET http://host/path with the file
<folder>/<host>/<path>, and 404 when there is none; it ships no answers of its own.

    python3 stubs/webserver.py <folder> [port]      (port 0 picks a free one; the port is printed)

Run the programs with http_proxy=http://127.0.0.1:<port> and every request for their fixed
addresses reaches it."""
import http.server
import os
import sys
import urllib.parse

root = os.path.abspath(sys.argv[1])
port = int(sys.argv[2]) if len(sys.argv) > 2 else 8080


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        host = url.hostname or self.headers.get("Host", "").split(":")[0]
        path = os.path.normpath(os.path.join(root, host, urllib.parse.unquote(url.path).lstrip("/")))
        if not path.startswith(root + os.sep) or not os.path.isfile(path):
            self.send_error(404)
            return
        with open(path, "rb") as f:
            data = f.read()
        self.send_response(200)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


server = http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
