#!/usr/bin/env python3
"""Stand-in for the net-order web server that 网单菜单更新 talks to (config key NetOrderLink).

Usage: netorder.py RESTAURANTS.json STOREDIR [PORT]   listens on 127.0.0.1 (default port 8088).
  GET  /netorder/manage/get_info.php?db=X        the restaurant registered for X in RESTAURANTS.json
                                                 (name, tel, address, status, each base64)
  POST /netorder/manage/set_menu.php?db=X&tb=T   keeps the posted JSON as STOREDIR/X/T.json and answers
                                                 "T <bytes> bytes"
"""
import base64, http.server, json, os, sys
from urllib.parse import urlparse, parse_qs

RESTAURANTS, STORE = sys.argv[1], sys.argv[2]
PORT = int(sys.argv[3]) if len(sys.argv) > 3 else 8088


class Handler(http.server.BaseHTTPRequestHandler):
    def answer(self, text, code=200):
        body = text.encode('utf-8')
        self.send_response(code)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urlparse(self.path)
        db = parse_qs(url.query).get('db', [''])[0]
        with open(RESTAURANTS, encoding='utf-8') as f:
            restaurant = json.load(f).get(db)
        if url.path != '/netorder/manage/get_info.php' or restaurant is None:
            return self.answer('no restaurant for ' + db)
        self.answer(json.dumps({k: base64.b64encode(str(restaurant[k]).encode('utf-8')).decode()
                                for k in ('name', 'tel', 'address', 'status')}))

    def do_POST(self):
        url = urlparse(self.path)
        query = parse_qs(url.query)
        db, tb = query.get('db', [''])[0], query.get('tb', [''])[0]
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        if url.path != '/netorder/manage/set_menu.php' or not db or not tb or '/' in db + tb:
            return self.answer('bad request', 400)
        os.makedirs(os.path.join(STORE, db), exist_ok=True)
        with open(os.path.join(STORE, db, tb + '.json'), 'wb') as f:
            f.write(body)
        self.answer('%s %d bytes' % (tb, len(body)))

    def log_message(self, *args):
        pass


http.server.ThreadingHTTPServer(('127.0.0.1', PORT), Handler).serve_forever()
