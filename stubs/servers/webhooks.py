#!/usr/bin/env python3
"""Stand-in for the shops that take shipment info by webhook (the program sends to them when
Webhooks.WebhooksServer / appSettings "WebhooksServer" points here). One route family per shop:
  POST /api/theme/talralio-notifications            (Cynenix)      {"orders":[{order_id,...}]}
  POST /webhook/talralio/<token>/                    (CydeRex)      same body
  POST /api/tracking/site/change-order-status        (Syriria)      same body, error {"error"}
  POST /api/talralio/order/change-status             (Talrivo)      {"orders":[{order_number,status_name}]} -> {success,results}
  POST /?do=processTracking                          (Oblerix)      form data=VarSym:ids:urls
  PUT  /api/v2/orders                                (Minovio, SolterelSk, SolterelCz; Basic auth)
       {"orders":[{order_number,status_id,tracking_code}]} -> {"orders":[{order_number,updated_yn,messages}]}
Known order numbers come from data/webhooks.json; everything received is kept (GET /received).
Usage: webhooks.py PORT"""
import base64, json, os, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

DATA = json.load(open(os.path.join(os.path.dirname(__file__), "data", "webhooks.json"), encoding="utf-8"))
LOCK = threading.Lock()
RECEIVED = []


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, code, obj):
        body = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def keep(self, shop, body):
        with LOCK:
            RECEIVED.append({"shop": shop, "method": self.command, "path": self.path, "body": body})

    def read(self):
        return self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")

    def do_GET(self):
        if urlparse(self.path).path == "/received":
            with LOCK:
                return self.reply(200, RECEIVED)
        self.reply(404, {"error": "Not found"})

    def do_POST(self):
        url = urlparse(self.path)
        raw = self.read()
        if url.path == "/" and parse_qs(url.query).get("do") == ["processTracking"]:
            data = parse_qs(raw).get("data", [""])[0]
            if not data.split(":")[0]:
                return self.reply(400, {"error": "Chybí variabilní symbol."})
            self.keep("Oblerix", data)
            return self.reply(200, {"ok": True})
        try:
            orders = json.loads(raw)["orders"]
            assert isinstance(orders, list) and 0 < len(orders) <= 100
        except (ValueError, KeyError, TypeError, AssertionError):
            return self.reply(400, {"error": "Required body value \"orders\" is not defined"})
        if url.path == "/api/talralio/order/change-status":
            results = [{"patchResults": [], "error": "" if o.get("order_number") in DATA["orders"] else "Order updating error."} for o in orders]
            ok = all(not r["error"] for r in results)
            if ok:
                self.keep("Talrivo", orders)
            return self.reply(200, {"success": ok, "results": results})
        shop = {"/api/theme/talralio-notifications": "Cynenix", "/api/tracking/site/change-order-status": "Syriria"}.get(url.path)
        if shop is None and url.path.startswith("/webhook/talralio/"):
            shop = "CydeRex"
        if shop is None:
            return self.reply(404, {"error": "Not found"})
        unknown = [o.get("order_id") for o in orders if o.get("order_id") not in DATA["orders"]]
        if unknown:
            return self.reply(422, {"error": "Unknown order " + ", ".join(map(str, unknown))})
        self.keep(shop, orders)
        self.reply(200, {"ok": True})

    def do_PUT(self):
        url = urlparse(self.path)
        raw = self.read()
        if url.path != "/api/v2/orders":
            return self.reply(404, {"error": "Not found"})
        if self.headers.get("Authorization") != "Basic " + base64.b64encode(DATA["basic_auth"].encode()).decode():
            return self.reply(401, {"messages": [{"message": "Unauthorized"}]})
        try:
            orders = json.loads(raw)["orders"]
        except (ValueError, KeyError, TypeError):
            return self.reply(400, {"messages": [{"message": "Missing orders"}]})
        result = []
        for o in orders:
            ok = o.get("order_number") in DATA["orders"]
            result.append({"order_number": o.get("order_number"), "updated_yn": ok,
                           "messages": [] if ok else [{"message": "Objednávka neexistuje."}]})
        self.keep("Minovio/Solterel", orders)
        self.reply(200, {"orders": result})

    def log_message(self, *a):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
