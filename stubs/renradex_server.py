# Replacement for the RenraDex server, on 127.0.0.1 only: HTTP for announcements and error reports,
# FTP for the updater's files and the uploaded messages. Usage: renradex_server.py ROOT
#   ROOT/announcement.txt  the announcement (none when missing or empty)
#   ROOT/errorlog.txt      each error report received, one line each
#   ROOT/updates/          croc.txt and the update files, for <updater-user>
#   ROOT/messages/         the messages uploaded by <message-user>
#   ROOT/offline           while it exists, the server answers as one that can't be reached
import os, sys, threading, urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer
from pyftpdlib.authorizers import DummyAuthorizer, AuthenticationFailed
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

root = os.path.abspath(sys.argv[1])
os.makedirs(os.path.join(root, "updates"), exist_ok=True)
os.makedirs(os.path.join(root, "messages"), exist_ok=True)
version = os.path.join(root, "updates", "croc.txt")
if not os.path.exists(version):
    with open(version, "w") as f:
        f.write("1.0\ncrock.zip\ncrock.zip\nThe first version.\n")

def offline():
    return os.path.exists(os.path.join(root, "offline"))

class Http(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        if offline() or url.path not in ("/cgi-bin/anymessages.exw", "/cgi-bin/errorlog.exw"):
            self.send_error(503 if offline() else 404)
            return
        if url.path.endswith("anymessages.exw"):
            try:
                body = open(os.path.join(root, "announcement.txt")).read().strip() or "none"
            except FileNotFoundError:
                body = "none"
        else:
            query = urllib.parse.parse_qs(url.query)
            with open(os.path.join(root, "errorlog.txt"), "a") as f:
                f.write("; ".join(k + "=" + query.get(k, [""])[0] for k in ("program", "version", "desc")) + "\n")
            body = "recorded"
        data = body.encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

class Authorizer(DummyAuthorizer):
    def validate_authentication(self, username, password, handler):
        if offline():
            raise AuthenticationFailed("server offline")
        super().validate_authentication(username, password, handler)

authorizer = Authorizer()
authorizer.add_user("<updater-user>", "<updater-password>", os.path.join(root, "updates"), perm="elr")
authorizer.add_user("<message-user>", "<message-password>", os.path.join(root, "messages"), perm="elw")
FTPHandler.authorizer = authorizer
http = HTTPServer(("127.0.0.1", 80), Http)
threading.Thread(target=http.serve_forever, daemon=True).start()
FTPServer(("127.0.0.1", 21), FTPHandler).serve_forever()
