#!/usr/bin/env python3
"""Stand-in for a Shoptet e-shop: the order export GET /export/orders.xml?hash=..[&dateFrom&dateUntil]
(Pohoda XML from data/shoptet_orders.xml), the product export GET /export/products.xml?hash=..
(data/shoptet_products.xml), and the administration pages the program uses, with a cookie session
and a __csrf__ token: /admin/login/ (GET form, POST email+password), /admin/prehled-objednavek/
(the status select), /admin/objednavky-detail/?code=.. (order form) and POST ?id=.. (keeps
packageNumber, trackingUrl and statusId; GET /state shows them). Usage: shoptet.py PORT"""
import copy, html, json, os, re, secrets, sys, threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

HERE = os.path.join(os.path.dirname(__file__), "data")
CONF = json.load(open(os.path.join(HERE, "shoptet.json"), encoding="utf-8"))
NS = {"dat": "http://www.stormware.cz/schema/version_2/data.xsd", "ord": "http://www.stormware.cz/schema/version_2/order.xsd",
      "typ": "http://www.stormware.cz/schema/version_2/type.xsd"}
for p, u in NS.items():
    ET.register_namespace(p, u)
ORDERS_XML = ET.parse(os.path.join(HERE, CONF["orders_file"])).getroot()
PRODUCTS = open(os.path.join(HERE, CONF["products_file"]), "rb").read()
LOCK = threading.Lock()
SESSIONS = {}
SAVED = []

PAGE = "<!DOCTYPE html><html><head><title>%s</title><meta name=\"csrf-token\" content=\"%s\" /></head><body>%s</body></html>"


def login_page(token, error=""):
    msg = '<div class="systemMessage systemMessage--error">%s</div>' % html.escape(error) if error else ""
    return PAGE % ("Přihlášení", "", msg + '<form method="post" action="/admin/login/"><input type="hidden" name="__csrf__" value="%s" />'
                   '<input name="email" /><input type="password" name="password" /><button>Přihlásit</button></form>' % token)


def status_select(selected):
    opts = "".join('<option value="%s"%s>%s</option>' % (s["id"], ' selected="selected"' if s["id"] == selected else "", html.escape(s["name"]))
                   for s in CONF["statuses"])
    return '<select name="statusId">%s</select>' % opts


def detail_page(token, o, message=""):
    msg = '<div class="systemMessage systemMessage--%s">%s</div>' % message if message else ""
    form = ('<form method="post"><input type="hidden" name="__csrf__" value="%s" /><input type="hidden" name="id" value="%s" />'
            '<input name="packageNumber" value="%s" /><input name="trackingUrl" value="%s" />%s</form>'
            % (token, o["id"], html.escape(o.get("packageNumber", "")), html.escape(o.get("trackingUrl", "")), status_select(o["statusId"])))
    return PAGE % ("Objednávka " + o["code"], token, msg + form)


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def session(self):
        m = re.search(r"stsess=([0-9a-f]+)", self.headers.get("Cookie") or "")
        if m and m.group(1) in SESSIONS:
            return m.group(1), SESSIONS[m.group(1)]
        sid = secrets.token_hex(8)
        SESSIONS[sid] = {"token": secrets.token_hex(12), "logged": False, "new": True}
        return sid, SESSIONS[sid]

    def reply(self, code, body, ctype="text/html", sid=None):
        body = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(code)
        self.send_header("Content-Type", ctype + "; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        if sid and SESSIONS[sid].pop("new", False):
            self.send_header("Set-Cookie", "stsess=%s; Path=/" % sid)
        self.end_headers()
        self.wfile.write(body)

    def export(self, url, q):
        if q.get("hash") != CONF["export_hash"]:
            return self.reply(403, "Neplatný export", "text/plain")
        if url.path == "/export/products.xml":
            return self.reply(200, PRODUCTS, "application/xml")
        items = list(ORDERS_XML)
        if q.get("dateFrom"):
            items = [i for i in items if i.findtext("ord:order/ord:orderHeader/ord:date", "", NS) >= q["dateFrom"]]
        if q.get("dateUntil"):
            items = [i for i in items if i.findtext("ord:order/ord:orderHeader/ord:date", "", NS) <= q["dateUntil"]]
        pack = ET.Element(ORDERS_XML.tag, ORDERS_XML.attrib)
        pack.extend(copy.deepcopy(i) for i in items)
        self.reply(200, ET.tostring(pack, encoding="utf-8", xml_declaration=True), "application/xml")

    def do_GET(self):
        url = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        with LOCK:
            if url.path == "/state":
                return self.reply(200, json.dumps({"saved": SAVED, "orders": CONF["orders"]}, ensure_ascii=False), "application/json")
            if url.path.startswith("/export/"):
                return self.export(url, q)
            sid, s = self.session()
            if not s["logged"] or url.path == "/admin/login/":
                return self.reply(200, login_page(s["token"]), sid=sid)
            if url.path == "/admin/prehled-objednavek/":
                return self.reply(200, PAGE % ("Přehled objednávek", s["token"], status_select("")), sid=sid)
            if url.path == "/admin/objednavky-detail/":
                o = next((x for x in CONF["orders"] if x["code"] == q.get("code") or x["id"] == q.get("id")), None)
                if o is None:
                    return self.reply(200, PAGE % ("Objednávka", s["token"], '<div class="systemMessage systemMessage--error">Objednávka nenalezena.</div>'), sid=sid)
                return self.reply(200, detail_page(s["token"], o), sid=sid)
            self.reply(404, "Stránka nenalezena", "text/plain", sid)

    def do_POST(self):
        url = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8"), keep_blank_values=True).items()}
        with LOCK:
            sid, s = self.session()
            if form.get("__csrf__") != s["token"]:
                return self.reply(200, login_page(s["token"], "Platnost formuláře vypršela, přihlaste se znovu."), sid=sid)
            if url.path == "/admin/login/":
                if form.get("email") != CONF["email"] or form.get("password") != CONF["password"]:
                    return self.reply(200, login_page(s["token"], "Nesprávný e-mail nebo heslo."), sid=sid)
                s["logged"] = True
                s["token"] = secrets.token_hex(12)
                return self.reply(200, PAGE % ("Administrace", s["token"], '<input type="hidden" name="__csrf__" value="%s" />' % s["token"]), sid=sid)
            if not s["logged"]:
                return self.reply(200, login_page(s["token"]), sid=sid)
            if url.path == "/admin/objednavky-detail/":
                o = next((x for x in CONF["orders"] if x["id"] == q.get("id") == form.get("id")), None)
                if o is None:
                    return self.reply(200, PAGE % ("Objednávka", s["token"], '<div class="systemMessage systemMessage--error">Objednávka nenalezena.</div>'), sid=sid)
                if not any(st["id"] == form.get("statusId") for st in CONF["statuses"]):
                    return self.reply(200, detail_page(s["token"], o, ("error", "Neplatný stav objednávky.")), sid=sid)
                o.update(statusId=form["statusId"], packageNumber=form.get("packageNumber", ""), trackingUrl=form.get("trackingUrl", ""))
                SAVED.append({"code": o["code"], "statusId": o["statusId"], "packageNumber": o["packageNumber"], "trackingUrl": o["trackingUrl"]})
                return self.reply(200, detail_page(s["token"], o, ("success", "Uloženo.")), sid=sid)
            self.reply(404, "Stránka nenalezena", "text/plain", sid)

    def log_message(self, *a):
        pass


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
