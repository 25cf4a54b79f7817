#!/usr/bin/env python3
"""Stand-in for the BaseLinker connector API (connector.php): one form POST per call with
method=<name>&parameters=<json> and the token in the X-BLToken header. Serves the order statuses
and orders of data/baselinker.json and keeps what is written back (createPackageManual,
setOrderStatus). GET /state shows the packages and statuses it was sent.
Usage: baselinker.py PORT"""
import json, os, sys, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs

DATA = json.load(open(os.path.join(os.path.dirname(__file__), "data", "baselinker.json"), encoding="utf-8"))
LOCK = threading.Lock()
PACKAGES = []   # createPackageManual calls as sent


def error(code, message):
    return {"status": "ERROR", "error_code": code, "error_message": message}


def find_order(order_id):
    return next((o for o in DATA["orders"] if str(o["order_id"]) == str(order_id)), None)


def get_orders(p):
    if "order_id" in p:
        orders = [o for o in DATA["orders"] if str(o["order_id"]) == str(p["order_id"])]
    else:
        start = int(p.get("date_confirmed_from", 0) or 0)
        orders = sorted((o for o in DATA["orders"] if o["date_confirmed"] >= start), key=lambda o: o["date_confirmed"])[:100]
    if p.get("status_id") not in (None, ""):
        orders = [o for o in orders if str(o["status_id"]) == str(p["status_id"])]
    return {"status": "SUCCESS", "orders": orders}


def call(method, p):
    if method == "getOrderStatusList":
        return {"status": "SUCCESS", "statuses": DATA["statuses"]}
    if method == "getOrders":
        return get_orders(p)
    if method == "createPackageManual":
        o = find_order(p.get("order_id"))
        if o is None:
            return error("ERROR_ORDER_NOT_FOUND", "Order %s not found" % p.get("order_id"))
        if not p.get("package_number"):
            return error("ERROR_EMPTY_PACKAGE_NUMBER", "Empty package_number")
        PACKAGES.append(dict(p))
        o.setdefault("packages", []).append({"courier_code": p.get("courier_code"), "package_number": p.get("package_number")})
        return {"status": "SUCCESS", "package_id": len(PACKAGES)}
    if method == "setOrderStatus":
        o = find_order(p.get("order_id"))
        if o is None:
            return error("ERROR_ORDER_NOT_FOUND", "Order %s not found" % p.get("order_id"))
        if not any(str(s["id"]) == str(p.get("status_id")) for s in DATA["statuses"]):
            return error("ERROR_STATUS_ID", "Unknown status_id %s" % p.get("status_id"))
        o["status_id"] = int(p["status_id"])
        return {"status": "SUCCESS"}
    return error("ERROR_UNKNOWN_METHOD", "Unknown method " + str(method))


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, code, obj):
        body = json.dumps(obj, ensure_ascii=False).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        with LOCK:
            self.reply(200, {"packages": PACKAGES, "orders": {o["order_id"]: o["status_id"] for o in DATA["orders"]}})

    def do_POST(self):
        form = parse_qs(self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8"))
        if self.headers.get("X-BLToken") != DATA["token"]:
            return self.reply(200, error("ERROR_BAD_TOKEN", "Invalid user token"))
        try:
            params = json.loads(form.get("parameters", ["{}"])[0] or "{}")
        except ValueError:
            return self.reply(200, error("ERROR_PARAMETERS", "parameters is not JSON"))
        with LOCK:
            self.reply(200, call(form.get("method", [""])[0], params if isinstance(params, dict) else {}))

    def log_message(self, *a):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
