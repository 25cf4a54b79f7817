"""Stands in for the BulkGate SMS gateway (HTTP API 1.0 the program calls in SMS.cs):
POST /api/1.0/simple/transactional (form fields application_id, application_token, number, text,
unicode, sender_id, sender_id_value) and POST /api/1.0/shortener/shorten (JSON target_url).
It keeps every message it is sent and answers as the gateway does: {"data": {...}} on success,
{"type", "code", "error", "detail"} on a fault. GET /messages lists what it was sent (JSON).
Usage: python3 sms.py PORT [APPLICATION_ID APPLICATION_TOKEN]  (without them any non-empty pair
is accepted). The program reaches it through env TALNEZO_SMS_URL=http://127.0.0.1:PORT."""
import json
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8025
ACCOUNT = (sys.argv[2], sys.argv[3]) if len(sys.argv) > 3 else None
lock = threading.Lock()
messages = []
short_urls = []


def fault(code, text, kind="invalid_parameter"):
    return 400 if code != 401 else 401, {"type": kind, "code": code, "error": text, "detail": None}


def authorised(app_id, token):
    if not app_id or not token:
        return False
    return ACCOUNT is None or (app_id, token) == ACCOUNT


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self, status, body):
        data = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def read_body(self):
        length = int(self.headers.get("Content-Length") or 0)
        return self.rfile.read(length).decode("utf-8") if length else ""

    def do_GET(self):
        with lock:
            if self.path.rstrip("/") == "/messages":
                return self.answer(200, messages)
            if self.path.startswith("/s/"):
                n = self.path[3:]
                if n.isdigit() and 0 < int(n) <= len(short_urls):
                    self.send_response(302)
                    self.send_header("Location", short_urls[int(n) - 1])
                    self.send_header("Content-Length", "0")
                    self.end_headers()
                    return
        self.answer(404, {"error": "not found"})

    def do_POST(self):
        body = self.read_body()
        if self.path.rstrip("/") == "/api/1.0/simple/transactional":
            form = {k: v[0] for k, v in parse_qs(body, keep_blank_values=True).items()}
            status, reply = self.transactional(form)
        elif self.path.rstrip("/") == "/api/1.0/shortener/shorten":
            try:
                req = json.loads(body or "{}")
            except ValueError:
                req = {}
            status, reply = self.shorten(req)
        else:
            status, reply = 404, {"type": "unknown_action", "code": 404, "error": "Unknown action", "detail": None}
        self.answer(status, reply)

    def transactional(self, form):
        if not authorised(form.get("application_id"), form.get("application_token")):
            return fault(401, "Unknown identity / Unauthorized", "unknown_identity")
        number = form.get("number", "")
        text = form.get("text", "")
        if not number or not text:
            return fault(400, "Missing parameter number or text")
        if not number.isdigit() or len(number) < 9:
            return fault(9, "Invalid phone number")
        unicode = form.get("unicode", "false") == "true"
        if not unicode and any(ord(c) > 127 for c in text):
            return fault(22, "Unicode not allowed")
        sender = form.get("sender_id", "gSystem")
        if sender in ("gText", "gOwn") and not form.get("sender_id_value"):
            return fault(400, "Missing sender_id_value")
        with lock:
            sms_id = "sms-%d" % (len(messages) + 1)
            parts = max(1, -(-len(text) // (70 if unicode else 160)))
            messages.append({"sms_id": sms_id, "number": number, "text": text, "unicode": unicode,
                             "sender_id": sender, "sender_id_value": form.get("sender_id_value"),
                             "application_product": form.get("application_product"), "parts": parts})
        return 200, {"data": {"status": "accepted", "sms_id": sms_id, "part_id": [sms_id], "number": number,
                              "price": round(0.5 * parts, 2)}}

    def shorten(self, req):
        if not authorised(req.get("application_id"), req.get("application_token")):
            return fault(401, "Unknown identity / Unauthorized", "unknown_identity")
        target = req.get("target_url") or ""
        if not target.startswith(("http://", "https://")):
            return fault(400, "Invalid target_url")
        with lock:
            short_urls.append(target)
            short = "http://127.0.0.1:%d/s/%d" % (PORT, len(short_urls))
        return 200, {"data": {"short_url": short, "target_url": target}}

    def log_message(self, fmt, *args):
        sys.stderr.write("sms: " + (fmt % args) + "\n")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
