#!/usr/bin/env python3
# Stand-in for the print shop API, which cannot be reached here.
import json, os, sys
from http.server import BaseHTTPRequestHandler, HTTPServer

port, key, folder = int(sys.argv[1]), sys.argv[2], sys.argv[3]
printers = []


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, data):
        self.send_response(code)
        self.end_headers()
        self.wfile.write(data if type(data) is bytes else json.dumps(data).encode())

    def do_GET(self):
        document = os.path.join(folder, os.path.basename(self.path))
        if self.headers['X-Api-Key'] != key:
            self.answer(401, {'error': 'invalid API key'})
        elif self.command == 'POST' and self.path == '/api/printers':
            printers.append(json.loads(self.rfile.read(int(self.headers['Content-Length'])))['name'])
            self.answer(201, {'id': len(printers), 'name': printers[-1]})
        elif self.path == '/message':
            self.answer(200, {'printers': printers, 'documents': sorted(os.listdir(folder))})
        elif self.path.startswith('/document/') and os.path.isfile(document):
            with open(document, 'rb') as f:
                self.answer(200, f.read())
        else:
            self.answer(404, {'error': 'not found'})

    do_POST = do_GET


HTTPServer(('127.0.0.1', port), Handler).serve_forever()
