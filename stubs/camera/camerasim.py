#!/usr/bin/env python3
"""Stand-in for an IP camera on loopback HTTP, for the server's camera code (003 CameraUtils, 029, 010).

GET of a path ending in .jpg/.jpeg answers the snapshot JPEG; any other GET is a camera order (the
PTZ and preset URLs of the camera models in DeviceConfiguration.xml): it is printed as
"order <path?query>" and answered 200 "OK". With --user/--password every request needs Basic or
Digest (MD5, qop=auth) authentication, as .NET's HttpWebRequest sends them; --auth picks which one
the 401 challenge offers.
"""
import argparse
import base64
import hashlib
import os
import re
import secrets
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

REALM = 'camera'


def md5(text):
    return hashlib.md5(text.encode('utf-8')).hexdigest()


class Camera(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'

    def log_message(self, format, *args):
        pass

    def authorized(self):
        options = self.server.options
        if not options.user:
            return True
        header = self.headers.get('Authorization', '')
        if header.startswith('Basic '):
            expected = base64.b64encode(('%s:%s' % (options.user, options.password)).encode()).decode()
            return header[6:].strip() == expected
        if header.startswith('Digest '):
            fields = dict(re.findall(r'(\w+)="?([^",]*)"?', header[7:]))
            if fields.get('username') != options.user or fields.get('nonce') not in self.server.nonces:
                return False
            ha1 = md5('%s:%s:%s' % (options.user, REALM, options.password))
            ha2 = md5('GET:' + fields.get('uri', ''))
            if fields.get('qop'):
                expected = md5(':'.join([ha1, fields['nonce'], fields.get('nc', ''), fields.get('cnonce', ''), fields['qop'], ha2]))
            else:
                expected = md5('%s:%s:%s' % (ha1, fields['nonce'], ha2))
            return fields.get('response') == expected
        return False

    def answer(self, status, body, content_type, challenge=None):
        self.send_response(status)
        if challenge:
            self.send_header('WWW-Authenticate', challenge)
        self.send_header('Content-Type', content_type)
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        if not self.authorized():
            if self.server.options.auth == 'digest':
                nonce = secrets.token_hex(16)
                self.server.nonces.add(nonce)
                challenge = 'Digest realm="%s", nonce="%s", qop="auth", algorithm=MD5' % (REALM, nonce)
            else:
                challenge = 'Basic realm="%s"' % REALM
            print('unauthorized ' + self.path, flush=True)
            self.answer(401, b'Unauthorized', 'text/plain', challenge)
        elif self.path.split('?')[0].lower().endswith(('.jpg', '.jpeg')):
            print('snapshot ' + self.path, flush=True)
            self.answer(200, self.server.image, 'image/jpeg')
        else:
            print('order ' + self.path, flush=True)
            self.answer(200, b'OK', 'text/plain')


class Server(ThreadingHTTPServer):
    daemon_threads = True

    def handle_error(self, request, client_address):
        if not isinstance(sys.exc_info()[1], ConnectionError):
            super().handle_error(request, client_address)


def main():
    parser = argparse.ArgumentParser(description='IP camera stand-in on loopback HTTP')
    parser.add_argument('--port', type=int, default=8081)
    parser.add_argument('--user')
    parser.add_argument('--password', default='')
    parser.add_argument('--auth', choices=['basic', 'digest'], default='digest', help='scheme the 401 challenge offers')
    parser.add_argument('--image', default=os.path.join(os.path.dirname(os.path.abspath(__file__)), 'snapshot.jpg'))
    options = parser.parse_args()

    server = Server(('127.0.0.1', options.port), Camera)
    server.options = options
    server.nonces = set()
    with open(options.image, 'rb') as image:
        server.image = image.read()
    print('ready http://127.0.0.1:%d/' % server.server_address[1], flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass


if __name__ == '__main__':
    main()
