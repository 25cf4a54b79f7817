#!/usr/bin/env python3
"""Stand-in for the Retailys REST API (v1): header "token", GET System/Orders (paged: status_id,
company_id, from, to, page, per_page), System/Orders/{id}, System/Orders/Statuses,
System/Companies?company_nr=; POST System/Orders/{id}/tracking and PATCH .../sent, .../delivered.
Serves data/retailys.json and keeps the tracking numbers and states it is sent (GET /state).
Paths may carry any prefix (e.g. /v1). Usage: retailys.py PORT"""
import json, os, re, sys, threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

DATA = json.load(open(os.path.join(os.path.dirname(__file__), "data", "retailys.json"), encoding="utf-8"))
LOCK = threading.Lock()
WRITES = []


def when(s):
    return datetime.fromisoformat(s).timestamp()


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, code, obj):
        body = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def route(self):
        url = urlparse(self.path)
        m = re.search(r"/System/(.*)$", url.path)
        return (m.group(1).strip("/") if m else None), {k: v[0] for k, v in parse_qs(url.query).items()}

    def authorized(self):
        if self.headers.get("token") != DATA["token"]:
            self.reply(401, {"message": "Unauthorized", "detail": "Neplatný token."})
            return False
        return True

    def order(self, oid):
        return next((o for o in DATA["orders"] if str(o["id"]) == oid), None)

    def do_GET(self):
        if self.path == "/state":
            with LOCK:
                return self.reply(200, {"writes": WRITES, "orders": DATA["orders"]})
        route, q = self.route()
        if route is None or not self.authorized():
            return route is None and self.reply(404, {"message": "NotFound!"})
        with LOCK:
            if route == "Orders/Statuses":
                return self.reply(200, {"statuses": DATA["statuses"]})
            if route == "Companies":
                nr = q.get("company_nr")
                return self.reply(200, {"companies": [c for c in DATA["companies"] if not nr or c["company_nr"] == nr]})
            if route == "Orders":
                orders = DATA["orders"]
                if q.get("status_id"):
                    orders = [o for o in orders if str(o.get("status_id")) == q["status_id"]]
                if q.get("company_id"):
                    orders = [o for o in orders if str(o.get("company_id")) == q["company_id"]]
                if q.get("from"):
                    orders = [o for o in orders if when(o["created"]) >= when(q["from"])]
                if q.get("to"):
                    orders = [o for o in orders if when(o["created"]) <= when(q["to"])]
                per_page = max(1, int(q.get("per_page", 250)))
                page = max(1, int(q.get("page", 1)))
                pages = (len(orders) + per_page - 1) // per_page
                return self.reply(200, {"orders": orders[(page - 1) * per_page: page * per_page],
                                        "paginator": {"page": page, "pages": pages, "total": len(orders)}})
            m = re.fullmatch(r"Orders/([^/]+)", route)
            if m:
                o = self.order(m.group(1))
                return self.reply(200, o) if o else self.reply(404, {"message": "NotFound!"})
        self.reply(404, {"message": "NotFound!"})

    def write(self, kind):
        raw = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        route, _ = self.route()
        if route is None or not self.authorized():
            return route is None and self.reply(404, {"message": "NotFound!"})
        m = re.fullmatch(r"Orders/([^/]+)/(tracking|sent|delivered)", route)
        with LOCK:
            o = self.order(m.group(1)) if m else None
            if o is None or m.group(2) != kind:
                return self.reply(404, {"message": "NotFound!"})
            if kind == "tracking":
                data = json.loads(raw or "{}")
                if not data.get("tracking_number"):
                    return self.reply(400, {"message": "Bad request", "detail": "tracking_number je povinný."})
                o.setdefault("tracking", []).append({"shipper_id": data.get("shipper_id"), "tracking_number": data["tracking_number"]})
                WRITES.append({"id": o["id"], "tracking_number": data["tracking_number"], "shipper_id": data.get("shipper_id")})
                return self.reply(201, {"id": len(WRITES)})
            o[kind] = True
            WRITES.append({"id": o["id"], kind: True})
            return self.reply(200, {"sent": True} if kind == "sent" else {"data": {"id": o["id"], "delivered": True}})

    def do_POST(self):
        self.write("tracking")

    def do_PATCH(self):
        route, _ = self.route()
        self.write((route or "").rsplit("/", 1)[-1])

    def log_message(self, *a):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
