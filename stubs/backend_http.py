#!/usr/bin/env python3
"""Stand-in for the program's HTTP back end, on 127.0.0.1.

POST /CheckVersionNumber (version_number=...): {"result": "true"} when it is the latest version, else "false".
POST /AstEvent (EventParam=<event as JSON>): appends the event to the events file and answers a line about it.
GET /version.html: a small page naming the latest version.
Usage: python3 backend_http.py [--port 8080] [--latest "BelvaLor V1.0"] [--events astevents.log]
"""
import argparse
import http.server
import json
import urllib.parse


class Handler(http.server.BaseHTTPRequestHandler):
    def answer(self, text, ctype='text/plain; charset=utf-8'):
        body = text.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', ctype)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        if self.path.startswith('/version.html'):
            return self.answer('<html><body><h1>Latest version: %s</h1></body></html>' % ARGS.latest, 'text/html; charset=utf-8')
        self.send_error(404)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode('utf-8')
        key, _, value = body.partition('=')
        value = urllib.parse.unquote(value)
        if self.path.startswith('/CheckVersionNumber') and key == 'version_number':
            return self.answer(json.dumps({'result': 'true' if value == ARGS.latest else 'false'}), 'application/json')
        if self.path.startswith('/AstEvent') and key == 'EventParam':
            with open(ARGS.events, 'a', encoding='utf-8') as f:
                f.write(value + '\n')
            event = json.loads(value)
            return self.answer('received %s %s' % (event.get('UniqueId') or '', event.get('Channel') or ''))
        self.send_error(404)

    def log_message(self, *args):
        pass


if __name__ == '__main__':
    ap = argparse.ArgumentParser()
    ap.add_argument('--port', type=int, default=8080)
    ap.add_argument('--latest', default='BelvaLor V1.0')
    ap.add_argument('--events', default='astevents.log')
    ARGS = ap.parse_args()
    http.server.ThreadingHTTPServer(('127.0.0.1', ARGS.port), Handler).serve_forever()
