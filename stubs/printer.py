#!/usr/bin/env python3
"""Stand-in for a network receipt printer (raw port 9100): keeps every byte it receives.

Usage: printer.py OUTFILE [PORT]   listens on 127.0.0.1 and appends each connection's bytes to OUTFILE.
"""
import socketserver, sys

OUT = sys.argv[1]
PORT = int(sys.argv[2]) if len(sys.argv) > 2 else 9100


class Handler(socketserver.BaseRequestHandler):
    def handle(self):
        data = b''
        while True:
            chunk = self.request.recv(4096)
            if not chunk:
                break
            data += chunk
        with open(OUT, 'ab') as f:
            f.write(data)


socketserver.ThreadingTCPServer.allow_reuse_address = True
with socketserver.ThreadingTCPServer(('127.0.0.1', PORT), Handler) as server:
    server.serve_forever()
