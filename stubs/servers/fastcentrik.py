#!/usr/bin/env python3
"""Stand-in for a Fastcentrik shop administration (cookie session): GET/POST /Auth/login with the
__RequestVerificationToken, POST /api/orderlist/list (search by order number), GET and POST
/api/order/{Id} (order detail sections; a POST keeps the sent Model and the actions). Users and
orders come from data/fastcentrik.json; what is saved is kept in memory (GET /state shows it).
Usage: fastcentrik.py PORT"""
import json, os, re, secrets, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

DATA = json.load(open(os.path.join(os.path.dirname(__file__), "data", "fastcentrik.json"), encoding="utf-8"))
LOCK = threading.Lock()
SESSIONS = {}   # cookie -> {"token": ..., "logged": bool}
SAVED = []      # posted order sections

LOGIN_PAGE = """<!DOCTYPE html><html><head><title>Administrace</title></head><body>
<form method="post" action="/Auth/login"><input name="__RequestVerificationToken" type="hidden" value="%s" />
<input name="Login" /><input name="Password" type="password" /><button type="submit">Přihlásit</button></form></body></html>"""
HOME_PAGE = """<!DOCTYPE html><html><head><title>Administrace - přehled objednávek</title></head><body><h1>Objednávky</h1></body></html>"""


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def session(self):
        m = re.search(r"fcsess=([0-9a-f]+)", self.headers.get("Cookie") or "")
        if m and m.group(1) in SESSIONS:
            return m.group(1), SESSIONS[m.group(1)]
        sid = secrets.token_hex(8)
        SESSIONS[sid] = {"token": "", "logged": False, "new": True}
        return sid, SESSIONS[sid]

    def reply(self, code, body, ctype, sid=None):
        body = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype + "; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        if sid and SESSIONS[sid].pop("new", False):
            self.send_header("Set-Cookie", "fcsess=%s; Path=/" % sid)
        self.end_headers()
        self.wfile.write(body)

    def json(self, code, obj, sid=None):
        self.reply(code, json.dumps(obj, ensure_ascii=False), "application/json", sid)

    def body(self):
        return self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")

    def order(self, path):
        oid = path.rsplit("/", 1)[-1]
        return next((o for o in DATA["orders"] if o["Id"] == oid), None)

    def do_GET(self):
        url = urlparse(self.path)
        with LOCK:
            sid, s = self.session()
            if url.path == "/state":
                return self.json(200, {"saved": SAVED, "orders": DATA["orders"]}, sid)
            if url.path.lower() == "/auth/login":
                if s["logged"]:
                    return self.reply(200, HOME_PAGE, "text/html", sid)
                s["token"] = secrets.token_hex(16)
                return self.reply(200, LOGIN_PAGE % s["token"], "text/html", sid)
            if url.path.startswith("/api/order/"):
                if not s["logged"]:
                    return self.json(401, {"msg": "Nepřihlášen"}, sid)
                o = self.order(url.path)
                if o is None:
                    return self.json(404, {"msg": "Objednávka nenalezena"}, sid)
                return self.json(200, {"Sections": {"OrderDetailSection": {"Model": o["Model"]},
                                                    "FlagsBaseSection`1": {"Model": {"Flags": []}}}}, sid)
            self.json(404, {"msg": "Not found"}, sid)

    def do_POST(self):
        url = urlparse(self.path)
        with LOCK:
            sid, s = self.session()
            raw = self.body()
            if url.path.lower() == "/auth/login":
                form = {k: v[0] for k, v in parse_qs(raw).items()}
                if not s["token"] or form.get("__RequestVerificationToken") != s["token"]:
                    return self.json(200, {"result": False, "msg": "Neplatný ověřovací token formuláře."}, sid)
                if form.get("Login") != DATA["login"] or form.get("Password") != DATA["password"]:
                    return self.json(200, {"result": False, "msg": "Nesprávné přihlašovací jméno nebo heslo."}, sid)
                s["logged"] = True
                return self.json(200, {"result": True}, sid)
            if not s["logged"]:
                return self.json(401, {"msg": "Nepřihlášen"}, sid)
            data = json.loads(raw or "{}")
            if url.path == "/api/orderlist/list":
                value = None
                for group in data.get("conditions", []):
                    for c in group:
                        if c.get("type") == "ordernumber":
                            value = str(c.get("Value", ""))
                items = [{"Id": o["Id"], "OrderNumber": o["OrderNumber"]} for o in DATA["orders"]
                         if value is None or o["OrderNumber"].lower() == value.lower()]
                return self.json(200, {"items": items, "total": len(items)}, sid)
            if url.path.startswith("/api/order/"):
                o = self.order(url.path)
                if o is None:
                    return self.json(404, {"msg": "Objednávka nenalezena"}, sid)
                section = data.get("OrderDetailSection") or {}
                if not isinstance(section.get("Model"), dict):
                    return self.reply(400, "Chybí Model", "text/plain", sid)
                o["Model"] = section["Model"]
                SAVED.append({"Id": o["Id"], "OrderNumber": o["OrderNumber"], "PackageNumber": o["Model"].get("PackageNumber"),
                              "StatusId": o["Model"].get("StatusId"), "Actions": section.get("Actions", [])})
                return self.json(200, {"Sections": {"OrderDetailSection": {"Model": o["Model"]}}}, sid)
            self.json(404, {"msg": "Not found"}, sid)

    def log_message(self, *a):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
