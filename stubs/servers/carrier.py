#!/usr/bin/env python3
"""Stand-in for the carrier aggregator REST API (Balikobot API v1 and v2) used by the Balikobot/BalikobotV2 classes.

Usage: carrier.py PORT [API_USER API_KEY]     (binds 127.0.0.1; default account from data/carrier-catalogue.json)
Point the program at it:  TALNEZO_BB_API_URL=http://127.0.0.1:PORT  TALNEZO_BB_API_URL_V2=http://127.0.0.1:PORT/apiv2
v1 and v2 share one account and one state; paths under /apiv2 answer in the v2 shapes (HTTP error codes, arrays,
string package ids). The carrier catalogue (carriers, services, branches, units, ADR units) comes from the data file;
parcels, pickups (svoz) and tracking are kept in memory. Labels, pickup documents and tracking pages are served at
the loopback URLs the replies name: PDF drawn from the parcel data, ZPL when the URL has zpl=1 (env CARRIER_LABELS=zpl: an
account set to ZPL labels, whose new parcels get labels_url with ?zpl=1).
Tracking: a parcel is "data received" after add, "taken over by the carrier" once a pickup is ordered and delivered
(or ready at the pickup point) CARRIER_DELIVERY_SECONDS (env, default 60) after that.
The status history as objects (v1 track v3, v2 track) lists the newest state first, each an "event" with status_id_v2.
"""
import base64
import json
import os
import sys
import textwrap
import threading
from datetime import datetime, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs, unquote

HERE = os.path.dirname(os.path.abspath(__file__))
CAT = json.load(open(os.path.join(HERE, "data", "carrier-catalogue.json"), encoding="utf-8"))
PORT = int(sys.argv[1]) if len(sys.argv) > 1 else 8095
USER = sys.argv[2] if len(sys.argv) > 3 else CAT["account"]["user"]
KEY = sys.argv[3] if len(sys.argv) > 3 else CAT["account"]["key"]
STEP = float(os.environ.get("CARRIER_DELIVERY_SECONDS", "60"))
BASE = "http://127.0.0.1:%d" % PORT
V2_PREFIX = "/apiv2"

# carriers the API knows at all (the rest answer 409); only those in the catalogue are activated (else 403)
KNOWN = set("cp sp balikovna dpd ppl zasilkovna dhl dhlde dhlfreightec dhlparcel ups tnt fedex geis raben gls pbh sps "
            "toptrans spring sameday onebyallegro intime ulozenka kurier dachser dbschenker dsv japo qdl magyarposta "
            "messenger liftago sds inpost expedico fofr gw gwcz".split())

LOCK = threading.Lock()
STATE = {"next_package": 1000, "next_order": 500, "packages": {}, "by_v2": {}, "eids": set(), "orders": {}}


def now():
    return datetime.now().replace(microsecond=0)


# ---------------------------------------------------------------- catalogue answers

def services_of(s):
    return CAT["carriers"][s]["services"]


def branches_of(s, service=None):
    out = []
    for b in CAT["branches"].get(s, []):
        if service and "services" in b and service not in b["services"]:
            continue
        out.append(b)
    return out


def branch_services(s):
    return [code for code, _, branch in services_of(s) if branch]


# ---------------------------------------------------------------- parcels

def fnum(v, default=0.0):
    try:
        return float(str(v).replace(",", "."))
    except (TypeError, ValueError):
        return default


def validate(s, p, b2a=False):
    """Errors of one parcel as a list of {attribute, type, message}."""
    errs = []
    c = CAT["carriers"][s]
    codes = [code for code, _, _ in c["services"]]
    st = str(p.get("service_type") or "")
    if st == "" and s == "zasilkovna":
        if not b2a and str(p.get("branch_id") or "") not in [b["id"] for b in CAT["branches"]["zasilkovna"]]:
            errs.append({"attribute": "branch_id", "type": "invalid", "message": "Neznámé výdejní místo Zásilkovny."})
    elif st not in codes:
        errs.append({"attribute": "service_type", "type": "invalid", "message": "Služba '%s' není u dopravce aktivní." % st})
    elif st in branch_services(s) and not b2a:
        bid = str(p.get("branch_id") or "")
        if bid not in [b["id"] for b in branches_of(s, st)]:
            errs.append({"attribute": "branch_id", "type": "invalid" if bid else "missing",
                         "message": "Služba vyžaduje platné výdejní místo (branch_id)."})
    if b2a and st and st not in c.get("b2a", []) and not (s == "zasilkovna" and "b2a" in c):
        errs.append({"attribute": "service_type", "type": "invalid", "message": "Služba '%s' neumí B2A." % st})
    if b2a and s == "zasilkovna" and "b2a" not in c:
        errs.append({"attribute": "service_type", "type": "invalid", "message": "Dopravce neumí B2A."})
    for key, text in (("rec_name", "jméno příjemce"), ("rec_street", "ulice příjemce"), ("rec_city", "město příjemce"),
                      ("rec_zip", "PSČ příjemce"), ("rec_country", "stát příjemce")):
        if not str(p.get(key) or "").strip():
            errs.append({"attribute": key, "type": "missing", "message": "Chybí " + text + "."})
    if not str(p.get("rec_phone") or "").strip() and not str(p.get("rec_email") or "").strip():
        errs.append({"attribute": "rec_phone", "type": "missing", "message": "Chybí telefon nebo e-mail příjemce."})
    if p.get("cod_price") not in (None, "") and fnum(p.get("cod_price"), -1) < 0:
        errs.append({"attribute": "cod_price", "type": "invalid", "message": "Dobírka musí být kladné číslo."})
    if p.get("cod_price") not in (None, "") and not str(p.get("cod_currency") or "").strip():
        errs.append({"attribute": "cod_currency", "type": "missing", "message": "Chybí měna dobírky."})
    if not str(p.get("eid") or "").strip():
        errs.append({"attribute": "eid", "type": "missing", "message": "Chybí EID zásilky."})
    return errs


def costs(s, p):
    pr = CAT["carriers"][s].get("price")
    if not pr:
        return None
    w = fnum(p.get("weight"), 1.0) or 1.0
    parts = [("Přeprava", pr["base"]), ("Hmotnost %.2f kg" % w, round(pr["kg"] * w, 2))]
    if p.get("cod_price") not in (None, "") and pr["cod"]:
        parts.append(("Dobírka", pr["cod"]))
    ins = fnum(p.get("price"))
    if ins > 0:
        parts.append(("Pojištění", round(ins * 0.004, 2)))
    total = round(sum(x for _, x in parts), 2)
    return {"costs_total": "%.2f" % total, "currency": pr["currency"],
            "costs_breakdown": {str(i): {"name": n, "cost": "%.2f" % x} for i, (n, x) in enumerate(parts)}}


def new_package(s, p, v2, b2a):
    st = STATE
    st["next_package"] += 1
    n = st["next_package"]
    fmt = CAT["carriers"][s]["carrier_id"]
    carrier_id = fmt.format(n=n, service=str(p.get("service_type") or "Z")[:2])
    pkg = {"package_id": n, "package_id_v2": "bb2-%06d" % n, "shipper": s, "carrier_id": carrier_id,
           "eid": str(p.get("eid")), "data": p, "v2": v2, "b2a": b2a, "created": now(), "order_id": None,
           "dropped": False}
    st["packages"][n] = pkg
    st["by_v2"][pkg["package_id_v2"]] = n
    st["eids"].add((s, pkg["eid"]))
    return pkg


def package_reply(pkg, v2):
    n = pkg["package_id"]
    r = {"eid": pkg["eid"], "status": 200, "carrier_id": pkg["carrier_id"],
         "package_id": pkg["package_id_v2"] if v2 else n,
         "label_url": "%s/label/%d.pdf" % (BASE, n), "track_url": "%s/track/%s" % (BASE, pkg["carrier_id"])}
    if pkg["data"].get("consign_password") or pkg["shipper"] == "dpd":
        r["consign_password"] = "%04d" % (n * 37 % 10000)
    return r


def find(ident, v2):
    """Parcel by package_id (int in v1, string in v2)."""
    if v2:
        n = STATE["by_v2"].get(str(ident))
    else:
        try:
            n = int(ident)
        except (TypeError, ValueError):
            n = None
    return STATE["packages"].get(n)


def states(pkg):
    """Tracking history of a parcel from its state: list of (date, status_id, text)."""
    out = [(pkg["created"], 0, "Data zásilky přijata, zásilka zatím nebyla předána dopravci")]
    if pkg["dropped"]:
        out.append((pkg["dropped"], -1, "Zásilka byla zrušena odesílatelem"))
        return out
    if pkg["order_id"] is not None:
        t = STATE["orders"][pkg["order_id"]]["created"]
        out.append((t, 3, "Zásilka převzata dopravcem, je na cestě k doručovateli"))
        done = t + timedelta(seconds=STEP)
        if now() >= done:
            if pkg["data"].get("branch_id") and not pkg["b2a"]:
                out.append((done, 5, "Zásilka je připravena k vyzvednutí na výdejním místě"))
            else:
                out.append((done, 1, "Zásilka byla doručena"))
    return out


# ---------------------------------------------------------------- PDF / ZPL drawn from the parcel data

def pdf_text(s):
    s = s.replace("\\", "\\\\").replace("(", "\\(").replace(")", "\\)")
    return s.encode("cp1250", "replace")


def flat(v):
    if isinstance(v, dict):
        return ", ".join("%s=%s" % (k, flat(x)) for k, x in v.items() if x not in (None, "", [], {}))
    if isinstance(v, list):
        return "; ".join(flat(x) for x in v)
    return str(v)


def label_lines(pkg):
    d = pkg["data"]
    c = CAT["carriers"][pkg["shipper"]]
    svc = dict((code, name) for code, name, _ in c["services"]).get(str(d.get("service_type") or ""), d.get("service_type") or "")
    lines = [(16, c["name"] + (" B2A" if pkg["b2a"] else "")), (10, "Služba: %s" % svc),
             (10, "Příjemce: %s" % (d.get("rec_firm") or d.get("rec_name") or "")),
             (10, "%s" % (d.get("rec_name") if d.get("rec_firm") else "") or ""),
             (10, "%s" % (d.get("rec_street") or "")),
             (10, "%s %s, %s" % (d.get("rec_zip") or "", d.get("rec_city") or "", d.get("rec_country") or "")),
             (10, "Tel.: %s  E-mail: %s" % (d.get("rec_phone") or "", d.get("rec_email") or ""))]
    if d.get("branch_id"):
        lines.append((10, "Výdejní místo: %s" % d["branch_id"]))
    if d.get("cod_price") not in (None, ""):
        lines.append((12, "DOBÍRKA: %s %s  VS: %s" % (("%.2f" % fnum(d["cod_price"])).rstrip("0").rstrip("."), d.get("cod_currency") or "",
                                                       d.get("vs") or "")))
    lines.append((10, "Hmotnost: %s kg   Balík %s   EID: %s" % (d.get("weight") or "-", d.get("order_number") or 1, pkg["eid"])))
    # dangerous goods, customs content, batteries and customs declarants as the parcel carried them
    for key, title in (("adr_content", "ADR"), ("content_data", "Obsah"), ("battery_data", "Baterie"),
                       ("export_customs_declarant", "Deklarant export"), ("import_customs_declarant", "Deklarant import")):
        items = d.get(key)
        for item in (items if isinstance(items, list) else [items] if items else []):
            lines.append((8, "%s: %s" % (title, flat(item))))
    lines.append((14, "%s" % pkg["carrier_id"]))
    return [(sz, t) for sz, t in lines if t.strip()]


def barcode_ops(code, x, y):
    """Simple bar pattern from the characters of the carrier number (not a real symbology)."""
    ops = []
    for ch in code:
        v = ord(ch)
        for bit in range(7):
            w = 1.4 if (v >> bit) & 1 else 0.7
            if bit % 2 == 0:
                ops.append("%.1f %d %.1f 40 re" % (x, y, w))
            x += w + 0.8
    return " ".join(ops) + " f"


def make_pdf(pages):
    """pages: list of (title, lines, barcode) -> bytes of a small A6 PDF, one page each."""
    objs = []
    font_id = 3
    kids = []
    page_objs = []
    for title, lines, code in pages:
        stream = [b"1 w 10 10 277.6 400 re S"]
        y = 380
        for size, text in lines:
            for part in textwrap.wrap(text, width=int(470 / size)) or [""]:
                stream.append(b"BT /F1 %d Tf 22 %d Td (" % (size, y) + pdf_text(part) + b") Tj ET")
                y -= size + 6
        if code:
            stream.append(barcode_ops(code, 22, y - 50).encode())
        page_objs.append(b"\n".join(stream))
    n_pages = len(page_objs)
    # 1 catalog, 2 pages, 3 font, then (page, content) pairs
    objs.append(b"<< /Type /Catalog /Pages 2 0 R >>")
    for i in range(n_pages):
        kids.append("%d 0 R" % (4 + 2 * i))
    objs.append(("<< /Type /Pages /Kids [%s] /Count %d >>" % (" ".join(kids), n_pages)).encode())
    objs.append(b"<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>")
    for i, content in enumerate(page_objs):
        objs.append(("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 297.6 419.5] /Resources << /Font << /F1 %d 0 R >> >> "
                     "/Contents %d 0 R >>" % (font_id, 5 + 2 * i)).encode())
        objs.append(b"<< /Length %d >>\nstream\n" % len(content) + content + b"\nendstream")
    out = bytearray(b"%PDF-1.4\n")
    offsets = []
    for i, o in enumerate(objs):
        offsets.append(len(out))
        out += b"%d 0 obj\n" % (i + 1) + o + b"\nendobj\n"
    xref = len(out)
    out += b"xref\n0 %d\n0000000000 65535 f \n" % (len(objs) + 1)
    for off in offsets:
        out += b"%010d 00000 n \n" % off
    out += b"trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%d\n%%%%EOF\n" % (len(objs) + 1, xref)
    return bytes(out)


def make_zpl(pkgs):
    out = []
    for pkg in pkgs:
        out.append("^XA^CI28")
        y = 30
        for size, text in label_lines(pkg):
            out.append("^FO30,%d^A0N,%d,%d^FD%s^FS" % (y, size * 3, size * 3, text))
            y += size * 3 + 12
        out.append("^FO30,%d^BCN,100,Y,N,N^FD%s^FS^XZ" % (y + 10, pkg["carrier_id"]))
    return "\n".join(out).encode("utf-8")


def label_pages(pkgs):
    return [(p["carrier_id"], label_lines(p), p["carrier_id"]) for p in pkgs]


def order_pages(order, kind):
    pkgs = [STATE["packages"][n] for n in order["packages"]]
    c = CAT["carriers"][order["shipper"]]["name"]
    head = "Předávací protokol" if kind == "handover" else "Objednávka svozu"
    lines = [(16, "%s č. %s" % (head, order["order_id"])), (10, "Dopravce: %s" % c),
             (10, "Vytvořeno: %s" % order["created"].strftime("%d.%m.%Y %H:%M")), (10, "Počet balíků: %d" % len(pkgs))]
    for p in pkgs:
        lines.append((9, "%s  %s, %s %s" % (p["carrier_id"], p["data"].get("rec_name") or "", p["data"].get("rec_zip") or "",
                                              p["data"].get("rec_city") or "")))
    return [(head, lines, None)]


# ---------------------------------------------------------------- HTTP

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        sys.stderr.write("carrier: " + (fmt % args) + "\n")

    def send(self, code, body, ctype="application/json; charset=utf-8"):
        if not isinstance(body, (bytes, bytearray)):
            body = json.dumps(body, ensure_ascii=False, default=str).encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)
        return True

    def do_GET(self):
        self.handle_any(None)

    def do_POST(self):
        n = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(n) if n else b""
        try:
            body = json.loads(raw.decode("utf-8")) if raw.strip() else {}
        except ValueError:
            return self.send(400, {"status": 400, "message": "Tělo požadavku není platný JSON."})
        self.handle_any(body)

    # -- files (no auth, like the public label links)
    def files(self, path, query):
        zpl = query.get("zpl", ["0"])[0] == "1"
        parts = path.strip("/").split("/")
        with LOCK:
            if parts[0] in ("label", "labels") and len(parts) == 2:
                ids = [x for x in parts[1].split(".")[0].split("-") if x]
                pkgs = [STATE["packages"].get(int(i)) for i in ids if i.isdigit()]
                if not pkgs or None in pkgs:
                    return self.send(404, b"label not found", "text/plain")
                if zpl:
                    return self.send(200, make_zpl(pkgs), "application/zpl")
                return self.send(200, make_pdf(label_pages(pkgs)), "application/pdf")
            if parts[0] in ("order", "handover") and len(parts) == 2:
                o = STATE["orders"].get(parts[1].split(".")[0])
                if not o:
                    return self.send(404, b"order not found", "text/plain")
                return self.send(200, make_pdf(order_pages(o, parts[0])), "application/pdf")
            if parts[0] == "track" and len(parts) == 2:
                cid = unquote(parts[1])
                pkg = next((p for p in STATE["packages"].values() if p["carrier_id"] == cid), None)
                if not pkg:
                    return self.send(404, b"not found", "text/plain")
                rows = "".join("<tr><td>%s</td><td>%s</td></tr>" % (d.strftime("%d.%m.%Y %H:%M"), t) for d, _, t in states(pkg))
                return self.send(200, ("<html><body><h1>%s</h1><table>%s</table></body></html>" % (cid, rows)).encode("utf-8"),
                                 "text/html; charset=utf-8")
        return None

    def handle_any(self, body):
        u = urlsplit(self.path)
        path, query = u.path, parse_qs(u.query)
        v2 = path.startswith(V2_PREFIX + "/")
        if v2:
            path = path[len(V2_PREFIX):]
        first = path.strip("/").split("/")[0]
        if first in ("label", "labels", "order", "handover", "track") and not v2:
            if self.files(path, query) is None:
                self.send(404, b"not found", "text/plain")
            return
        auth = self.headers.get("Authorization") or ""
        ok = False
        if auth.startswith("Basic "):
            try:
                ok = base64.b64decode(auth[6:]).decode("utf-8") == USER + ":" + KEY
            except ValueError:
                ok = False
        if not ok:
            return self.send(401, {"status": 401, "message": "Neplatné přihlašovací údaje (API uživatel nebo klíč)."})
        parts = [unquote(x) for x in path.strip("/").split("/") if x]
        ver = 1
        if parts and parts[0] in ("v2", "v3"):
            ver = int(parts[0][1])
            parts = parts[1:]
        if len(parts) < 2:
            return self.fail(v2, 404, "Neznámá cesta.")
        s, req, extra = parts[0], parts[1], parts[2:]
        with LOCK:
            if s == "info" and req == "whoami":
                return self.send(200, {"status": 200, "account": {"name": CAT["account"]["name"], "user": USER,
                                                                  "eshop_id": CAT["account"]["eshop_id"]},
                                       "carriers": [{"slug": k, "name": v["name"]} for k, v in CAT["carriers"].items()]})
            if s not in KNOWN:
                return self.fail(v2, 409, "Dopravce %s není podporován." % s)
            if s not in CAT["carriers"]:
                return self.fail(v2, 403, "Dopravce %s není pro tento účet aktivován." % s)
            h = getattr(self, "op_" + req, None)
            if h is None:
                return self.fail(v2, 404, "Neznámá operace %s." % req)
            if (body is None) != (req in ("activatedservices", "branches", "fullbranches", "activatedmanipulationunits",
                                         "activatedadrmanipulationunits", "adrunits", "orderview")):
                return self.fail(v2, 405, "Operace %s nepodporuje tuto metodu." % req)
            return h(s, extra, body, v2, ver)

    def fail(self, v2, code, message, extra=None):
        r = {"status": code, "message": message}
        if extra:
            r.update(extra)
        if v2:
            # v2 answers errors with HTTP codes; an unsupported carrier keeps its status in the body, a carrier not
            # activated is a bad request (HTTP 403 would read as a failed login)
            return self.send({409: 200, 403: 400}.get(code, code), r)
        return self.send(200, r)

    # -- catalogue
    def op_activatedservices(self, s, extra, body, v2, ver):
        c = CAT["carriers"][s]
        if v2:
            types = [{"service_type": code, "name": name, "box_delivery": False, "pickup_points_delivery": br}
                     for code, name, br in c["services"]]
        else:
            types = {code: {"service_type": code, "service_type_name": name} for code, name, br in c["services"]}
        return self.send(200, {"status": 200, "active_parcel": c["parcel"], "active_cargo": c["cargo"], "service_types": types})

    def op_branches(self, s, extra, body, v2, ver):
        service = extra[1] if extra[:1] == ["service"] and len(extra) > 1 else (extra[0] if extra else None)
        if service and service not in [code for code, _, _ in services_of(s)]:
            return self.fail(v2, 406, "Neznámá služba %s." % service)
        lst = branches_of(s, service)
        if v2:
            lst = [dict(b, branch_id=b["id"], branch_uid="%s-%s" % (s, b["id"])) for b in lst]
            return self.send(200, {"status": 200, "branches": lst})
        return self.send(200, {"status": 200, "branches": {str(i): b for i, b in enumerate(lst)}})

    op_fullbranches = op_branches

    def units(self, key, s, v2):
        c = CAT["carriers"][s]
        if key not in c:
            return self.fail(v2, 409, "Dopravce %s nemá tyto jednotky." % s)
        lst = c[key] if isinstance(c[key], list) else CAT["adr_units"]
        if v2:
            return self.send(200, {"status": 200, "units": lst})
        return self.send(200, {"status": 200, "units": {str(i): u for i, u in enumerate(lst)}})

    def op_activatedmanipulationunits(self, s, extra, body, v2, ver):
        return self.units("units", s, v2)

    def op_activatedadrmanipulationunits(self, s, extra, body, v2, ver):
        return self.units("adr_units", s, v2)

    def op_adrunits(self, s, extra, body, v2, ver):
        return self.units("adr", s, v2)

    # -- parcels
    def parcels_in(self, body, v2):
        if v2:
            lst = body.get("packages") if isinstance(body, dict) else None
        else:
            lst = body if isinstance(body, list) else None
        return lst if isinstance(lst, list) and lst and all(isinstance(p, dict) for p in lst) else None

    def create(self, s, body, v2, costs_only=False, b2a=False):
        lst = self.parcels_in(body, v2)
        if lst is None:
            return self.fail(v2, 400, "Chybí seznam zásilek.")
        results, bad, dup = [], False, False
        for p in lst:
            errs = validate(s, p, b2a)
            eid = str(p.get("eid") or "")
            if not costs_only and (s, eid) in STATE["eids"]:
                dup = True
                errs.append({"attribute": "eid", "type": "duplicity", "message": "Zásilka s EID %s již existuje." % eid})
            bad = bad or bool(errs)
            results.append(errs)
        if dup and not v2:
            return self.send(200, {"status": 416, **{str(i): {"eid": lst[i].get("eid"), "status": 416 if e else 200}
                                                      for i, e in enumerate(results)}})
        if bad:
            pk = [{"eid": lst[i].get("eid"), "status": 400 if e else 200, "errors": e} for i, e in enumerate(results)]
            if v2:
                return self.send(400, {"status": 400, "packages": pk})
            return self.send(200, {"status": 400, **{str(i): x for i, x in enumerate(pk)}})
        if costs_only:
            out = []
            for p in lst:
                cst = costs(s, p)
                out.append(dict(cst, eid=p.get("eid"), status=200) if cst else {"eid": p.get("eid"), "status": 503})
            if v2:
                return self.send(200, {"status": 200, "packages": out})
            return self.send(200, {"status": 200, **{str(i): x for i, x in enumerate(out)}})
        pkgs = [new_package(s, p, v2, b2a) for p in lst]
        labels_url = "%s/labels/%s.pdf%s" % (BASE, "-".join(str(p["package_id"]) for p in pkgs), "?zpl=1" if os.environ.get("CARRIER_LABELS") == "zpl" else "")
        replies = [package_reply(p, v2) for p in pkgs]
        if v2:
            return self.send(200, {"status": 200, "labels_url": labels_url, "packages": replies})
        return self.send(200, {"status": 200, "labels_url": labels_url, **{str(i): r for i, r in enumerate(replies)}})

    def op_add(self, s, extra, body, v2, ver):
        return self.create(s, body, v2)

    def op_transportcosts(self, s, extra, body, v2, ver):
        return self.create(s, body, v2, costs_only=True)

    def op_b2a(self, s, extra, body, v2, ver):
        return self.create(s, body, v2, b2a=True)

    def ids_in(self, body, v2, key="package_ids"):
        if isinstance(body, dict) and isinstance(body.get(key), list):
            return body[key]
        if not v2 and isinstance(body, list):
            return [x.get("id") for x in body if isinstance(x, dict)]
        return None

    def op_drop(self, s, extra, body, v2, ver):
        ids = self.ids_in(body, v2)
        if not ids:
            return self.fail(v2, 400, "Chybí ID balíků.")
        pkgs = [find(i, v2) for i in ids]
        if any(p is None or p["shipper"] != s or p["dropped"] for p in pkgs):
            return self.fail(v2, 404, "Balík neexistuje.")
        if any(p["order_id"] is not None for p in pkgs):
            return self.fail(v2, 405, "Balík již byl předán ke svozu.")
        for p in pkgs:
            p["dropped"] = now()
            STATE["eids"].discard((s, p["eid"]))
        return self.send(200, {"status": 200})

    def tracked(self, s, body, v2):
        ids = self.ids_in(body, v2, "carrier_ids")
        if not ids:
            return None, None
        out = []
        for cid in ids:
            out.append(next((p for p in STATE["packages"].values() if p["carrier_id"] == str(cid) and p["shipper"] == s), None))
        return ids, out

    def op_track(self, s, extra, body, v2, ver):
        ids, pkgs = self.tracked(s, body, v2)
        if ids is None:
            return self.fail(v2, 400, "Chybí čísla zásilek.")
        if v2:
            res = []
            for cid, p in zip(ids, pkgs):
                if p is None:
                    res.append({"carrier_id": cid, "status": 404, "states": []})
                else:
                    res.append({"carrier_id": cid, "status": 200, "states": [
                        {"date": d.strftime("%Y-%m-%dT%H:%M:%S"), "status_id": i, "status_id_v2": "%d.1" % i, "type": "event", "name": t}
                        for d, i, t in reversed(states(p))]})
            return self.send(200, {"status": 200, "packages": res})
        reply = {}
        for k, p in enumerate(pkgs):
            if p is None:
                reply[str(k)] = {"status": 404}
            elif ver == 3:
                reply[str(k)] = {str(j): {"date": d.strftime("%Y-%m-%d %H:%M:%S"), "status_id": i, "status_id_v2": "%d.1" % i,
                                          "type": "event", "name": t} for j, (d, i, t) in enumerate(reversed(states(p)))}
            else:
                reply[str(k)] = {str(j): "%s - %s" % (d.strftime("%d.%m.%Y %H:%M:%S"), t) for j, (d, i, t) in enumerate(states(p))}
        return self.send(200, reply)

    def op_trackstatus(self, s, extra, body, v2, ver):
        ids, pkgs = self.tracked(s, body, v2)
        if ids is None:
            return self.fail(v2, 400, "Chybí čísla zásilek.")
        res = []
        for cid, p in zip(ids, pkgs):
            if p is None:
                res.append({"carrier_id": cid, "status_id": 0, "status_text": "Zásilka nebyla nalezena"})
            else:
                d, i, t = states(p)[-1]
                res.append({"carrier_id": cid, "status_id": i, "status_text": t, "date": d.strftime("%Y-%m-%d %H:%M:%S")})
        if v2:
            return self.send(200, {"status": 200, "packages": [dict(r, status=200) for r in res]})
        return self.send(200, {str(k): r for k, r in enumerate(res)})

    def op_labels(self, s, extra, body, v2, ver):
        ids = self.ids_in(body, v2)
        pkgs = [find(i, v2) for i in ids or []]
        if not pkgs or any(p is None or p["shipper"] != s for p in pkgs):
            return self.fail(v2, 404, "Balík neexistuje.")
        return self.send(200, {"status": 200, "labels_url": "%s/labels/%s.pdf" % (BASE, "-".join(str(p["package_id"]) for p in pkgs))})

    def order_reply(self, o, v2, status=200):
        r = {"status": status, "order_id": o["order_id"] if v2 else int(o["order_id"]),
             "file_url": "%s/order/%s.pdf" % (BASE, o["order_id"]), "handover_url": "%s/handover/%s.pdf" % (BASE, o["order_id"]),
             "labels_url": "%s/labels/%s.pdf" % (BASE, "-".join(str(n) for n in o["packages"])),
             "package_ids": [STATE["packages"][n]["package_id_v2"] if v2 else n for n in o["packages"]]}
        return r

    def op_order(self, s, extra, body, v2, ver):
        ids = self.ids_in(body, v2)
        pkgs = [find(i, v2) for i in ids or []]
        pkgs = [p for p in pkgs if p is not None and p["shipper"] == s and not p["dropped"]]
        fresh = [p for p in pkgs if p["order_id"] is None]
        if not fresh:
            if pkgs and len(set(p["order_id"] for p in pkgs)) == 1:
                return self.send(200, self.order_reply(STATE["orders"][pkgs[0]["order_id"]], v2, 208))
            return self.fail(v2, 406, "Nejsou žádné balíky ke svozu.")
        STATE["next_order"] += 1
        oid = str(STATE["next_order"])
        o = {"order_id": oid, "shipper": s, "packages": [p["package_id"] for p in fresh], "created": now()}
        STATE["orders"][oid] = o
        for p in fresh:
            p["order_id"] = oid
        return self.send(200, self.order_reply(o, v2))

    def op_orderview(self, s, extra, body, v2, ver):
        o = STATE["orders"].get(extra[0]) if extra else None
        if o is None or o["shipper"] != s:
            return self.fail(v2, 406, "Svoz neexistuje.")
        return self.send(200, self.order_reply(o, v2))


if __name__ == "__main__":
    srv = ThreadingHTTPServer(("127.0.0.1", PORT), Handler)
    sys.stderr.write("carrier stand-in on %s (v2 under %s)\n" % (BASE, V2_PREFIX))
    srv.serve_forever()
