"""Stands in for the mail server (SMTP, no TLS, login required) the program sends through in
Functions.SendMail: Debian's aiosmtpd (package python3-aiosmtpd) with its Mailbox handler, so
every message it receives is kept as a file in a Maildir (new/).
Usage: python3 smtp.py PORT [MAILDIR]   (MAILDIR defaults to /tmp/talnezo-mail-PORT).
The program reaches it through the SMTP settings: server 127.0.0.1, port PORT, login (AUTH PLAIN/LOGIN without TLS, as a
saved profile always does for plain SMTP) with the user and password given as SMTP_USER/SMTP_PASSWORD (env, default
expedice@obchod.example / smtp-heslo). Like a mail server it refuses mail before a good login (530)."""
import os
import sys

try:
    import aiosmtpd  # noqa: F401
except ImportError:
    # Debian installs aiosmtpd for the system python only.
    if os.path.exists("/usr/bin/python3") and os.path.realpath(sys.executable) != os.path.realpath("/usr/bin/python3"):
        os.execv("/usr/bin/python3", ["/usr/bin/python3"] + sys.argv)
    raise

import time
from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult, LoginPassword

port = int(sys.argv[1]) if len(sys.argv) > 1 else 8026
maildir = sys.argv[2] if len(sys.argv) > 2 else "/tmp/talnezo-mail-%d" % port
for sub in ("", "new", "cur", "tmp"):
    os.makedirs(os.path.join(maildir, sub), exist_ok=True)
USER = os.environ.get("SMTP_USER", "expedice@obchod.example").encode()
PASSWORD = os.environ.get("SMTP_PASSWORD", "smtp-heslo").encode()


def authenticator(server, session, envelope, mechanism, auth_data):
    ok = isinstance(auth_data, LoginPassword) and auth_data.login == USER and auth_data.password == PASSWORD
    return AuthResult(success=ok, handled=False)


controller = Controller(Mailbox(maildir), hostname="127.0.0.1", port=port, authenticator=authenticator, auth_require_tls=False,
                        auth_required=True)
controller.start()
print("smtp: 127.0.0.1:%d -> %s" % (port, maildir), flush=True)
try:
    while True:
        time.sleep(3600)
except KeyboardInterrupt:
    controller.stop()
