#!/usr/bin/env python3
"""Stand-in for the Weby24 shop export (Basic auth): GET balikobot-welbedorcz/xml-pohoda-order/{key}
with date_from+date_to(+prefix) | order_id | orders=a,b,... | prefix answers the Pohoda-style XML
of the matching orders of data/weby24_orders.xml (400 without a filter, 401 for wrong credentials,
404 for a wrong key); POST balikobot-welbedorcz/order-status/{key} {"orders":[...]} keeps the status
and tracking it is sent (GET /state). Usage: weby24.py PORT"""
import base64, copy, json, os, sys, threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

HERE = os.path.join(os.path.dirname(__file__), "data")
CONF = json.load(open(os.path.join(HERE, "weby24.json"), encoding="utf-8"))
NS = {"dat": "http://www.stormware.cz/schema/version_2/data.xsd", "ord": "http://www.stormware.cz/schema/version_2/order.xsd",
      "typ": "http://www.stormware.cz/schema/version_2/type.xsd"}
for p, u in NS.items():
    ET.register_namespace(p, u)
SOURCE = ET.parse(os.path.join(HERE, CONF["orders_file"])).getroot()
LOCK = threading.Lock()
STATUSES = []
PREFIX = "/balikobot-welbedorcz/"


def number(item):
    return item.findtext("ord:order/ord:orderHeader/ord:numberOrder", "", NS)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def reply(self, code, body, ctype="application/xml"):
        body = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(code)
        self.send_header("Content-Type", ctype + "; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def check(self, request):
        url = urlparse(self.path)
        auth = self.headers.get("Authorization") or ""
        expected = "Basic " + base64.b64encode(("%s:%s" % (CONF["user"], CONF["password"])).encode()).decode()
        if auth != expected:
            self.reply(401, "<error>Unauthorized</error>")
            return None
        if not url.path.rstrip("/").endswith(PREFIX + request + "/" + CONF["customer_key"]):
            self.reply(404, "<error>Not found</error>")
            return None
        return {k: v[0] for k, v in parse_qs(url.query).items()}

    def do_GET(self):
        if self.path == "/state":
            with LOCK:
                return self.reply(200, json.dumps({"statuses": STATUSES}, ensure_ascii=False), "application/json")
        q = self.check("xml-pohoda-order")
        if q is None:
            return
        items = list(SOURCE)
        if q.get("order_id"):
            items = [i for i in items if number(i) == q["order_id"]]
        elif q.get("orders"):
            wanted = set(q["orders"].split(","))
            items = [i for i in items if number(i) in wanted]
        elif q.get("date_from") and q.get("date_to"):
            items = [i for i in items if q["date_from"] <= i.findtext("ord:order/ord:orderHeader/ord:date", "", NS) <= q["date_to"]]
            if q.get("prefix"):
                items = [i for i in items if number(i).startswith(q["prefix"])]
        elif q.get("prefix"):
            items = [i for i in items if number(i).startswith(q["prefix"])]
        else:
            return self.reply(400, "<error>Chybí filtr (date_from, date_to, order_id, orders nebo prefix).</error>")
        pack = ET.Element(SOURCE.tag, SOURCE.attrib)
        pack.extend(copy.deepcopy(i) for i in items)
        self.reply(200, ET.tostring(pack, encoding="utf-8", xml_declaration=True))

    def do_POST(self):
        raw = self.rfile.read(int(self.headers.get("Content-Length") or 0))
        if self.check("order-status") is None:
            return
        try:
            data = json.loads(raw or "{}")
            orders = data["orders"]
        except (ValueError, KeyError, TypeError):
            return self.reply(400, json.dumps({"error": "Chybí pole orders."}), "application/json")
        known = {number(i) for i in SOURCE}
        missing = [o.get("order_id") for o in orders if o.get("order_id") not in known]
        if missing:
            return self.reply(400, json.dumps({"error": "Neznámá objednávka " + ", ".join(map(str, missing))}, ensure_ascii=False), "application/json")
        with LOCK:
            STATUSES.extend(orders)
        self.reply(200, json.dumps({"result": "ok", "updated": len(orders)}), "application/json")

    def log_message(self, *a):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
