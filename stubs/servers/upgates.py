#!/usr/bin/env python3
"""Stand-in for the Upgates shop API v2 (Basic auth login:api_key): GET orders (order_numbers,
creation_time_from/to, last_update_time_from, status_id, page), PUT orders (tracking_code,
status_id, delivered_date per order_number; answers updated_yn per order), GET orders/statuses,
GET languages, and the shop's pairing address POST api/v2/talralio/pairing {"pairing_code"} that
returns login, api_key and api_url (this server + /api/v2/). Serves data/upgates.json and keeps
what is written (GET /state). Usage: upgates.py PORT"""
import base64, json, os, re, sys, threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

DATA = json.load(open(os.path.join(os.path.dirname(__file__), "data", "upgates.json"), encoding="utf-8"))
LOCK = threading.Lock()
WRITES = []
PER_PAGE = 100


def when(s):
    return datetime.fromisoformat(s).timestamp()


def now():
    return datetime.now().astimezone().isoformat(timespec="seconds")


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
        return url.path.rstrip("/"), {k: v[0] for k, v in parse_qs(url.query).items()}

    def body(self):
        return json.loads(self.rfile.read(int(self.headers.get("Content-Length") or 0)) or "{}")

    def authorized(self):
        expected = "Basic " + base64.b64encode(("%s:%s" % (DATA["login"], DATA["api_key"])).encode()).decode()
        if self.headers.get("Authorization") != expected:
            self.reply(401, {"messages": [{"message": "Neplatné přihlašovací údaje."}]})
            return False
        return True

    def do_GET(self):
        path, q = self.route()
        if path == "/state":
            with LOCK:
                return self.reply(200, {"writes": WRITES, "orders": DATA["orders"]})
        if not self.authorized():
            return
        with LOCK:
            if path.endswith("/orders/statuses"):
                return self.reply(200, {"statuses": DATA["statuses"]})
            if path.endswith("/languages"):
                return self.reply(200, {"languages": DATA["languages"]})
            if path.endswith("/orders"):
                orders = DATA["orders"]
                if q.get("order_numbers"):
                    wanted = set(q["order_numbers"].split(","))
                    orders = [o for o in orders if o["order_number"] in wanted]
                if q.get("status_id"):
                    orders = [o for o in orders if str(o["status_id"]) == q["status_id"]]
                if q.get("creation_time_from"):
                    orders = [o for o in orders if when(o["creation_time"]) >= when(q["creation_time_from"])]
                if q.get("creation_time_to"):
                    orders = [o for o in orders if when(o["creation_time"]) <= when(q["creation_time_to"])]
                if q.get("last_update_time_from"):
                    orders = [o for o in orders if when(o["last_update_time"]) >= when(q["last_update_time_from"])]
                page = max(1, int(q.get("page", 1)))
                pages = max(1, (len(orders) + PER_PAGE - 1) // PER_PAGE)
                return self.reply(200, {"current_page": page, "number_of_pages": pages, "number_of_items": len(orders),
                                        "orders": orders[(page - 1) * PER_PAGE: page * PER_PAGE]})
        self.reply(404, {"messages": [{"message": "Neznámý požadavek."}]})

    def do_POST(self):
        path, _ = self.route()
        data = self.body()
        if not path.endswith("/api/v2/talralio/pairing"):
            return self.reply(404, {"messages": [{"message": "Neznámý požadavek."}]})
        if data.get("pairing_code") != DATA["pairing_code"]:
            return self.reply(400, {"messages": [{"message": "Neplatný párovací kód."}]})
        self.reply(200, {"login": DATA["login"], "api_key": DATA["api_key"],
                         "api_url": "http://%s/api/v2/" % self.headers.get("Host")})

    def do_PUT(self):
        path, _ = self.route()
        data = self.body()
        if not self.authorized():
            return
        if not path.endswith("/orders"):
            return self.reply(404, {"messages": [{"message": "Neznámý požadavek."}]})
        result = []
        with LOCK:
            for w in data.get("orders", []):
                o = next((x for x in DATA["orders"] if x["order_number"] == w.get("order_number")), None)
                if o is None:
                    result.append({"order_number": w.get("order_number"), "updated_yn": False,
                                   "messages": [{"message": "Objednávka neexistuje."}]})
                    continue
                if "status_id" in w and not any(str(s["id"]) == str(w["status_id"]) for s in DATA["statuses"]):
                    result.append({"order_number": o["order_number"], "updated_yn": False,
                                   "messages": [{"message": "Neznámý stav %s." % w["status_id"]}]})
                    continue
                for k in ("tracking_code", "status_id", "delivered_date"):
                    if k in w:
                        o[k] = int(w[k]) if k == "status_id" else w[k]
                o["last_update_time"] = now()
                WRITES.append(w)
                result.append({"order_number": o["order_number"], "updated_yn": True, "messages": []})
        self.reply(200, {"orders": result})

    def log_message(self, *a):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
