#!/usr/bin/env python3
"""Stand-in for the update server (not the server itself), for local runs and tests.

Serves the packages in a folder laid out as FOLDER/<modelName>/<version>.<ext>:
  POST .../update/checkNewVersion?modelName=M&version=V  -> {"errcode":"0","version":newest}
  GET  .../update/down?modelName=M&version=V             -> that package's file
Usage: update_server.py FOLDER [PORT]   (binds 127.0.0.1; PORT 0 picks a free one)
"""
import json
import os
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse


def packages(model):
    """Maps each version of a model to its file."""
    folder = os.path.join(sys.argv[1], os.path.basename(model))
    if not model or not os.path.isdir(folder):
        return {}
    return {os.path.splitext(name)[0]: os.path.join(folder, name) for name in os.listdir(folder)}


class Handler(BaseHTTPRequestHandler):
    def query(self):
        url = urlparse(self.path)
        args = parse_qs(url.query)
        return url.path, args.get("modelName", [""])[0], args.get("version", [""])[0]

    def send(self, code, body, content_type):
        self.send_response(code)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        path, model, _ = self.query()
        if not path.endswith("/update/checkNewVersion"):
            return self.send(404, b"not found", "text/plain")
        versions = packages(model)
        if versions:
            answer = {"errcode": "0", "errmsg": "", "version": max(versions, key=float)}
        else:
            answer = {"errcode": "1", "errmsg": "unknown modelName: " + model}
        self.send(200, json.dumps(answer).encode("utf-8"), "application/json")

    def do_GET(self):
        path, model, version = self.query()
        file = packages(model).get(version) if path.endswith("/update/down") else None
        if file is None:
            return self.send(404, b"not found", "text/plain")
        with open(file, "rb") as package:
            self.send(200, package.read(), "application/octet-stream")


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 8765), Handler)
    print("listening on http://127.0.0.1:%d" % server.server_port, flush=True)
    server.serve_forever()
