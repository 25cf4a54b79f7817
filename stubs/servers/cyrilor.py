#!/usr/bin/env python3
"""Stand-in for the Cyrilor API (ABP-style JSON: {"result":..., "success":..., "error":...}) as the program calls it (src/Cyrilor.cs).

Usage: cyrilor.py PORT [DATAFILE]   (default data file: data/cyrilor.json)
Binds 127.0.0.1.
  POST /api/TokenAuth/Authenticate   {userNameOrEmailAddress, password, rememberClient} -> {result:{accessToken, expireInSeconds}, success:true}
  POST /api/services/app/TalralioOrder/GetTalralioOrdersPost            {pobocka_id, orderNumbers:[...]}   (erpOrderNumber or eshopOrderNumber)
  POST /api/services/app/TalralioOrder/GetTalralioOrdersDateRangePost   {pobocka_id, date_from, date_to}
       -> {result:{orders:{totalCount, items:[...]}}, success:true}
  POST /api/services/app/TalralioOrder/SaveTalralioOrder   {erpOrderNumber, status, status_v2, track_id, track_url, comment, user, IsSeparate}
       -> {result:{...}, success:true}; the shipment data is kept on the order (and in its "history") in memory.
The services need "Authorization: Bearer <token>" (401 otherwise); errors are {success:false, error:{message, details}}.
pobocka_id (the prefix setting of the program) selects the branch the orders belong to; empty means all branches.
"""
import datetime
import json
import os
import re
import secrets
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
LOCK = threading.Lock()
STATE = {}
TOKENS = set()
PREFIX = "api/services/app/TalralioOrder/"


def dates(v):
    """'@today' / '@today-N' in the data file become dates relative to the day the stand-in starts."""
    if isinstance(v, dict):
        return {k: dates(x) for k, x in v.items()}
    if isinstance(v, list):
        return [dates(x) for x in v]
    if isinstance(v, str):
        m = re.match(r"^@today(?:-(\d+))?(.*)$", v)
        if m:
            return (datetime.date.today() - datetime.timedelta(days=int(m.group(1) or 0))).isoformat() + m.group(2)
    return v


def ok(result):
    return {"result": result, "targetUrl": None, "success": True, "error": None, "unAuthorizedRequest": False, "__abp": True}


def fail(message, details=None):
    return {"result": None, "targetUrl": None, "success": False, "error": {"code": 0, "message": message, "details": details}, "unAuthorizedRequest": False, "__abp": True}


def branch_orders(data):
    branch = (data.get("pobocka_id") or "").strip()
    return [o for o in STATE["orders"] if not branch or o.get("pobocka_id", "") == branch]


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        sys.stderr.write("cyrilor: " + (fmt % args) + "\n")

    def reply(self, status, body):
        data = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(length) if length else b""
        path = self.path.split("?")[0].strip("/")
        try:
            data = json.loads(raw.decode("utf-8") or "{}")
        except ValueError as e:
            self.reply(400, fail("Chybný JSON.", str(e)))
            return
        if path == "api/TokenAuth/Authenticate":
            if data.get("userNameOrEmailAddress") != STATE["user"] or data.get("password") != STATE["password"]:
                self.reply(500, fail("Login failed!", "Invalid user name or password"))
                return
            tok = secrets.token_hex(20)
            TOKENS.add(tok)
            self.reply(200, ok({"accessToken": tok, "encryptedAccessToken": tok, "expireInSeconds": 86400, "userId": 1}))
            return
        if not path.startswith(PREFIX):
            self.reply(404, fail("Neznámá adresa " + path))
            return
        auth = self.headers.get("Authorization", "")
        if not auth.startswith("Bearer ") or auth[7:] not in TOKENS:
            self.reply(401, {"result": None, "success": False, "error": {"message": "Current user did not login to the application!"}, "unAuthorizedRequest": True})
            return
        method = path[len(PREFIX):]
        with LOCK:
            if method == "GetTalralioOrdersPost":
                wanted = [str(x).strip() for x in data.get("orderNumbers") or []]
                if not wanted:
                    self.reply(400, fail("Nejsou zadána čísla objednávek.", "orderNumbers is empty"))
                    return
                items = [o for o in branch_orders(data) if o.get("erpOrderNumber") in wanted or o.get("eshopOrderNumber") in wanted]
                self.reply(200, ok({"orders": {"totalCount": len(items), "items": items}}))
            elif method == "GetTalralioOrdersDateRangePost":
                od, do = data.get("date_from") or "", data.get("date_to") or ""
                if not od or not do:
                    self.reply(400, fail("Není zadán rozsah dat.", "date_from and date_to are required"))
                    return
                items = [o for o in branch_orders(data) if od <= str(o.get("creationTime", ""))[:10] <= do]
                self.reply(200, ok({"orders": {"totalCount": len(items), "items": items}}))
            elif method == "SaveTalralioOrder":
                order = next((o for o in STATE["orders"] if o.get("erpOrderNumber") == data.get("erpOrderNumber")), None)
                if order is None:
                    self.reply(400, fail("Objednávka '%s' neexistuje." % data.get("erpOrderNumber"), "erpOrderNumber not found"))
                    return
                shipment = {k: data.get(k) for k in ("status", "status_v2", "track_id", "track_url", "comment", "user", "IsSeparate")}
                shipment["savedAt"] = datetime.datetime.now().isoformat(timespec="seconds")
                order.setdefault("history", []).append(shipment)
                order["shipment"] = shipment
                self.reply(200, ok({"erpOrderNumber": order["erpOrderNumber"], "saved": True}))
            else:
                self.reply(404, fail("Metoda '%s' neexistuje." % method))

    def do_GET(self):
        # Not used by the program: shows what was written back (for checking a run by hand).
        with LOCK:
            self.reply(200, ok({"orders": {"items": STATE["orders"]}}))


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 5437
    with open(sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "data", "cyrilor.json"), encoding="utf-8") as f:
        STATE.update(dates(json.load(f)))
    srv = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("Cyrilor stand-in on http://127.0.0.1:%d/" % port, flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
