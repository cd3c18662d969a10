#!/usr/bin/python3
# STAND-IN for the program's update FTP server (not reachable from here): Debian's pyftpdlib
# serving a folder on loopback port 21 with the user and password that SolleDor.FTPAccess holds.
# Usage: server.py FOLDER [PORT]   (the start command and .ci/run map ftp.updates.example to
# 127.0.0.1 in /etc/hosts)
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

authorizer = DummyAuthorizer()
authorizer.add_user("ftpuser.example", "YOUR_FTP_PASSWORD", sys.argv[1], perm="elradfmwMT")
handler = FTPHandler
handler.authorizer = authorizer
handler.passive_ports = range(30000, 30100)
FTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 21), handler).serve_forever()
