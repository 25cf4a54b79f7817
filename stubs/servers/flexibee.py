#!/usr/bin/env python3
"""Stand-in for the FlexiBee (ABRA Flexi) REST API, JSON flavour, as the program calls it.

Usage: flexibee.py PORT [DATAFILE]   (default data file: data/flexibee.json)
Binds 127.0.0.1. HTTP Basic auth with the user/password of the data file (401 otherwise).
Routes (all replies wrapped in {"winstrom":{...}} except c.json):
  GET  /c.json                                  companies
  GET  /c/{co}/{evidence}.json                  all records of an evidence
  GET  /c/{co}/{evidence}/({filter}).json       records matching a Flexi filter (and/or/not, = != <> < <= > >=, in, like, begins, is [not] null)
  GET  /c/{co}/{evidence}/{id}.json             one record (relations=vazby / uzivatelske-vazby)
  GET  /c/{co}/{evidence}/{id}.pdf              a small PDF of the record
  GET  /c/{co}/uzivatelsky-dotaz/{id}/call.json  the batch query (rows of the "sarze" table for idcenik=...)
  GET  /c/{co}/priloha/{id}/content             attachment bytes
  PUT  /c/{co}/{evidence}[/(filter)].json       create/update records; @action lock/unlock; stitky@removeAll;
                                                item updates by id; realizaceObj makes an invoice / issue slip from an order
detail=custom:... projects the records (nested relations included), limit=N limits them.
Everything written is kept in memory for the life of the process.
"""
import base64
import copy
import datetime
import json
import os
import re
import sys
import threading
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
LOCK = threading.Lock()
STATE = {}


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


def load(path):
    with open(path, encoding="utf-8") as f:
        STATE.update(dates(json.load(f)))
    for co in STATE["data"].values():
        for ev in ("objednavka-prijata", "faktura-vydana", "skladovy-pohyb", "filtr", "typ-faktury-vydane",
                   "adresar", "cenik", "sarze", "uzivatelsky-dotaz", "skupina-stitku", "stitek", "priloha"):
            co.setdefault(ev, [])


def code_of(v):
    """'code:ABC' -> 'ABC' (any case of the prefix)."""
    if v is None:
        return ""
    s = str(v)
    return s[5:] if s.lower().startswith("code:") else s


# ---------------------------------------------------------------- filter expressions

TOKEN = re.compile(r"\s*(?:('(?:[^']|'')*')|(>=|<=|!=|<>|=|>|<)|(\(|\)|,)|([A-Za-z_@][\w.\-@]*)|(-?\d[\w.:+\-]*))")


def tokenize(s):
    pos, out = 0, []
    s = s.strip()
    while pos < len(s):
        m = TOKEN.match(s, pos)
        if not m or m.end() == pos:
            raise ValueError("Chybný filtr u znaku %d: %s" % (pos, s[pos:pos + 20]))
        pos = m.end()
        if m.group(1) is not None:
            out.append(("str", m.group(1)[1:-1].replace("''", "'")))
        elif m.group(2):
            out.append(("op", m.group(2)))
        elif m.group(3):
            out.append((m.group(3), m.group(3)))
        elif m.group(4):
            w = m.group(4)
            out.append(("kw", w.lower()) if w.lower() in ("and", "or", "not", "in", "like", "begins", "ends", "is", "null", "true", "false") else ("id", w))
        else:
            out.append(("num", m.group(5)))
    return out


class Parser:
    def __init__(self, text):
        self.t = tokenize(text)
        self.i = 0

    def peek(self):
        return self.t[self.i] if self.i < len(self.t) else (None, None)

    def take(self, kind=None, val=None):
        k, v = self.peek()
        if (kind and k != kind) or (val and v != val):
            raise ValueError("Chybný filtr: čekáno %s, nalezeno %s" % (val or kind, v))
        self.i += 1
        return v

    def parse(self):
        e = self.expr()
        if self.i != len(self.t):
            raise ValueError("Chybný filtr: nadbytečný text '%s'" % self.peek()[1])
        return e

    def expr(self):
        node = self.term()
        while self.peek() == ("kw", "or"):
            self.take()
            node = ("or", node, self.term())
        return node

    def term(self):
        node = self.factor()
        while self.peek() == ("kw", "and"):
            self.take()
            node = ("and", node, self.factor())
        return node

    def factor(self):
        k, v = self.peek()
        if (k, v) == ("kw", "not"):
            self.take()
            return ("not", self.factor())
        if k == "(":
            self.take()
            e = self.expr()
            self.take(")")
            return e
        field = self.take("id")
        k, v = self.peek()
        if k == "op":
            self.take()
            return ("cmp", field, v, self.value())
        if (k, v) == ("kw", "in"):
            self.take()
            self.take("(")
            vals = [self.value()]
            while self.peek()[0] == ",":
                self.take()
                vals.append(self.value())
            self.take(")")
            return ("in", field, vals)
        if k == "kw" and v in ("like", "begins", "ends"):
            self.take()
            return (v, field, self.value())
        if (k, v) == ("kw", "is"):
            self.take()
            neg = False
            if self.peek() == ("kw", "not"):
                self.take()
                neg = True
            self.take("kw", "null")
            return ("null", field, neg)
        return ("cmp", field, "=", True)

    def value(self):
        k, v = self.peek()
        self.i += 1
        if k in ("str", "num", "id"):
            return v
        if (k, v) in (("kw", "true"), ("kw", "false")):
            return v == "true"
        raise ValueError("Chybný filtr: čekána hodnota, nalezeno %s" % v)


DATE = re.compile(r"^\d{4}-\d{2}-\d{2}")


def norm(v):
    if isinstance(v, bool):
        return "true" if v else "false"
    if v is None:
        return ""
    s = code_of(v)
    if DATE.match(s):
        return s[:10]
    return s


def compare(a, b):
    a, b = norm(a), norm(b)
    try:
        fa, fb = float(a), float(b)
        return (fa > fb) - (fa < fb)
    except ValueError:
        return (a > b) - (a < b)


def field_value(rec, field):
    if field in rec:
        return rec[field]
    if field.endswith("K") and field[:-1] in rec:
        return rec[field[:-1]]
    return None


def labels_of(v):
    return [code_of(x.strip()) for x in str(v or "").split(",") if x.strip()]


def evaluate(node, rec):
    kind = node[0]
    if kind == "or":
        return evaluate(node[1], rec) or evaluate(node[2], rec)
    if kind == "and":
        return evaluate(node[1], rec) and evaluate(node[2], rec)
    if kind == "not":
        return not evaluate(node[1], rec)
    field = node[1]
    val = field_value(rec, field)
    if kind == "null":
        empty = val is None or val == "" or val == []
        return (not empty) if node[2] else empty
    if kind == "in":
        if field == "stitky":
            return any(code_of(x) in labels_of(val) for x in node[2])
        return any(compare(val, x) == 0 for x in node[2])
    if kind == "like":
        return norm(node[2]).replace("%", "").lower() in norm(val).lower()
    if kind == "begins":
        return norm(val).lower().startswith(norm(node[2]).lower())
    if kind == "ends":
        return norm(val).lower().endswith(norm(node[2]).lower())
    op, want = node[2], node[3]
    if field == "stitky":
        has = code_of(want) in labels_of(val)
        return has if op == "=" else not has
    c = compare(val if val is not None else "", want)
    return {"=": c == 0, "!=": c != 0, "<>": c != 0, ">": c > 0, "<": c < 0, ">=": c >= 0, "<=": c <= 0}[op]


# ---------------------------------------------------------------- detail=custom projection

def parse_detail(spec):
    """'id,a(b,c(d)),e' -> {'id':None,'a':{'b':None,'c':{'d':None}},'e':None}"""
    pos = 0

    def items():
        nonlocal pos
        out = {}
        name = ""
        while pos < len(spec):
            ch = spec[pos]
            pos += 1
            if ch == "(":
                out[name.strip()] = items()
                name = None
            elif ch == ")":
                break
            elif ch == ",":
                if name:
                    out[name.strip()] = None
                name = ""
            else:
                name = (name or "") + ch
        if name:
            out[name.strip()] = None
        return out

    return items()


def project(rec, fields):
    if fields is None:
        return copy.deepcopy(rec)
    out = {}
    for name, sub in fields.items():
        if name not in rec:
            continue
        val = rec[name]
        if sub is None:
            out[name] = copy.deepcopy(val)
        elif isinstance(val, list):
            out[name] = [project(x, sub) if isinstance(x, dict) else x for x in val]
        elif isinstance(val, dict):
            out[name] = [project(val, sub)]
        else:
            out[name] = val
    if "id" in rec and "id" not in out:
        out["id"] = rec["id"]
    return out


# ---------------------------------------------------------------- helpers

def winstrom(body):
    body = dict(body)
    body.setdefault("@version", "1.0")
    return {"winstrom": body}


def error(msg, status=400):
    return status, winstrom({"success": "false", "message": msg, "results": [{"errors": [{"message": msg}]}]})


def find(records, ident):
    ident = str(ident)
    for r in records:
        if ident.lower().startswith("code:"):
            if str(r.get("kod", "")) == ident[5:]:
                return r
        elif str(r.get("id")) == ident:
            return r
    return None


def next_id(co):
    ids = [int(r["id"]) for ev in co.values() if isinstance(ev, list) for r in ev if isinstance(r, dict) and str(r.get("id", "")).isdigit()]
    return max(ids + [0]) + 1


def make_pdf(text):
    text = text.encode("latin-1", "replace").decode("latin-1").replace("(", "[").replace(")", "]")
    stream = "BT /F1 12 Tf 40 800 Td (%s) Tj ET" % text
    objs = ["<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
            "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
            "<< /Length %d >>\nstream\n%s\nendstream" % (len(stream), stream),
            "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"]
    out, offs = "%PDF-1.4\n", []
    for i, o in enumerate(objs):
        offs.append(len(out))
        out += "%d 0 obj\n%s\nendobj\n" % (i + 1, o)
    xref = len(out)
    out += "xref\n0 %d\n0000000000 65535 f \n" % (len(objs) + 1) + "".join("%010d 00000 n \n" % o for o in offs)
    out += "trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%d\n%%%%EOF\n" % (len(objs) + 1, xref)
    return out.encode("latin-1")


ITEMS_OF = {"objednavka-prijata": "polozkyObchDokladu", "faktura-vydana": "polozkyFaktury", "skladovy-pohyb": "skladovePolozky"}


def realize(co, order, target, spec):
    """realizaceObj: the order becomes an invoice or an issue slip with the listed items."""
    items_src = {str(p.get("id")): p for p in order.get("polozkyObchDokladu", [])}
    new_items = []
    for p in spec.get("polozkyObchDokladu", []):
        src = items_src.get(str(p.get("id")))
        if src is None:
            raise ValueError("Položka %s není v objednávce %s." % (p.get("id"), order.get("kod")))
        item = copy.deepcopy(src)
        item["id"] = next_id(co) + len(new_items)
        item["mnozMj"] = float(p.get("mj", src.get("mnozMj", 0)))
        new_items.append(item)
    doc = {k: copy.deepcopy(v) for k, v in order.items() if k not in ("polozkyObchDokladu", "vazby", "stitky", "zamekK")}
    nid = next_id(co) + len(new_items)
    prefix = "FV" if target == "faktura-vydana" else "VYD"
    count = len(co[target]) + 1
    doc.update({"id": nid, "kod": "%s%04d/%s" % (prefix, count, datetime.date.today().year), "cisObj": order.get("kod"),
                "datVyst": datetime.date.today().isoformat() + "+01:00", "zamekK": "zamek.otevreno", "stitky": ""})
    for k in ("typDokl", "varSym", "duzpPuv", "duzpUcto", "datSplat"):
        if k in spec:
            doc[k] = spec[k]
    if spec.get("odpocetZaloh"):
        doc["odpocetZaloh"] = True
    doc[ITEMS_OF[target]] = new_items
    doc["vazby"] = [{"id": nid * 10, "typVazbyK": "typVazbyDokl.obchod_faktura_hla", "a": "code:" + order.get("kod", ""),
                     "a@ref": "/c/%s/objednavka-prijata/%s.json" % (co["_name"], order["id"])}]
    co[target].append(doc)
    order.setdefault("vazby", []).append({"id": nid * 10, "typVazbyK": "typVazbyDokl.obchod_faktura_hla",
                                          "b": "code:" + doc["kod"], "b@showAs": doc["kod"],
                                          "b@ref": "/c/%s/%s/%s.json" % (co["_name"], target, nid)})


def save_record(co, ev, data, url_target):
    records = co.setdefault(ev, [])
    ident = data.get("id")
    rec = find(records, ident) if ident is not None else url_target
    action = data.get("@action")
    if rec is None:
        if action or ev in ITEMS_OF:
            raise ValueError("Záznam '%s' v evidenci %s neexistuje." % (ident, ev))
        rec = {"id": next_id(co)}
        if isinstance(ident, str) and ident.lower().startswith("code:"):
            rec["kod"] = ident[5:]
        records.append(rec)
    if action in ("lock", "lock-for-ucetni"):
        rec["zamekK"] = "zamek.zamceno" if action == "lock" else "zamek.zamceno.ucetni"
        return rec
    if action == "unlock":
        rec["zamekK"] = "zamek.otevreno"
        return rec
    if rec.get("zamekK", "zamek.otevreno") != "zamek.otevreno":
        raise ValueError("Doklad %s je uzamčen, nelze ho měnit." % rec.get("kod", rec["id"]))
    for key, val in data.items():
        if key in ("id", "@action", "stitky@removeAll", "realizaceObj", "realizaceObj@type"):
            continue
        if key == "stitky":
            given = labels_of(val)
            known = {s.get("kod") for s in co["stitek"]}
            missing = [s for s in given if known and s not in known]
            if missing:
                raise ValueError("Štítek '%s' neexistuje." % missing[0])
            if str(data.get("stitky@removeAll", "")).lower() == "true":
                rec["stitky"] = ", ".join(given)
            else:
                cur = labels_of(rec.get("stitky"))
                rec["stitky"] = ", ".join(cur + [s for s in given if s not in cur])
        elif key in ITEMS_OF.values() and isinstance(val, list):
            items = rec.setdefault(key, [])
            for upd in val:
                item = find(items, upd.get("id")) if upd.get("id") is not None else None
                if item is None:
                    raise ValueError("Položka %s dokladu %s neexistuje." % (upd.get("id"), rec.get("kod")))
                item.update({k: v for k, v in upd.items() if k != "id"})
        else:
            rec[key] = val
    if "realizaceObj" in data:
        realize(co, rec, data.get("realizaceObj@type", "faktura-vydana"), data["realizaceObj"])
    return rec


# ---------------------------------------------------------------- HTTP

class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        sys.stderr.write("flexibee: " + (fmt % args) + "\n")

    def reply(self, status, body, ctype="application/json; charset=utf-8"):
        data = body if isinstance(body, bytes) else json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        if status == 401:
            self.send_header("WWW-Authenticate", 'Basic realm="FlexiBee"')
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def authorized(self):
        h = self.headers.get("Authorization", "")
        if h.startswith("Basic "):
            try:
                user, _, pwd = base64.b64decode(h[6:]).decode("utf-8").partition(":")
            except Exception:
                return False
            return user == STATE["user"] and pwd == STATE["password"]
        return False

    def route(self):
        if not self.authorized():
            self.reply(401, winstrom({"success": "false", "message": "Neplatné přihlašovací údaje."}))
            return None
        raw_path, _, qs = self.path.partition("?")
        query = urllib.parse.parse_qs(qs, keep_blank_values=True)
        path = urllib.parse.unquote(raw_path).lstrip("/")
        return path, query

    def company(self, name):
        co = STATE["data"].get(name)
        if co is not None:
            co["_name"] = name
        return co

    def do_GET(self):
        r = self.route()
        if r is None:
            return
        path, query = r
        with LOCK:
            status, body, ctype = self.get(path, query)
        self.reply(status, body, ctype or "application/json; charset=utf-8")

    def get(self, path, query):
        if path == "c.json" or path == "c":
            return 200, {"companies": {"company": [dict(c) for c in STATE["companies"]]}}, None
        m = re.match(r"^c/([^/]+)/(.+)$", path)
        if not m:
            return (*error("Neznámá adresa " + path, 404), None)
        co = self.company(m.group(1))
        if co is None:
            return (*error("Firma '%s' neexistuje." % m.group(1), 404), None)
        rest = m.group(2)
        mp = re.match(r"^priloha/([^/]+)/content$", rest)
        if mp:
            p = find(co["priloha"], mp.group(1))
            if p is None:
                return (*error("Příloha neexistuje.", 404), None)
            return 200, base64.b64decode(p.get("content", "")), p.get("contentType", "application/octet-stream")
        md = re.match(r"^uzivatelsky-dotaz/([^/]+)/call\.json$", rest)
        if md:
            q = find(co["uzivatelsky-dotaz"], md.group(1)) or find(co["uzivatelsky-dotaz"], "code:" + md.group(1))
            if q is None:
                return (*error("Uživatelský dotaz '%s' neexistuje." % md.group(1), 404), None)
            ids = set(query.get("idcenik", []))
            rows = [dict(r) for r in co["sarze"] if str(r.get("idcenik")) in ids]
            return 200, winstrom({"DotazView": rows}), None
        ext = ".pdf" if rest.endswith(".pdf") else ".json"
        if not rest.endswith(ext):
            return (*error("Podporován je jen formát json a pdf.", 400), None)
        rest = rest[:-len(ext)]
        ev, _, tail = rest.partition("/")
        if ev not in co:
            return (*error("Evidence '%s' neexistuje." % ev, 404), None)
        records = co[ev]
        if tail.startswith("(") and tail.endswith(")"):
            try:
                node = Parser(tail[1:-1]).parse()
            except ValueError as e:
                return (*error(str(e)), None)
            found = [x for x in records if evaluate(node, x)]
        elif tail:
            x = find(records, tail)
            if x is None:
                return (*error("Záznam '%s' nebyl nalezen." % tail, 404), None)
            found = [x]
        else:
            found = list(records)
        if ext == ".pdf":
            if len(found) != 1:
                return (*error("PDF jen pro jeden záznam."), None)
            x = found[0]
            return 200, make_pdf("%s %s %s %s" % (ev, x.get("kod", ""), x.get("nazFirmy", ""), x.get("sumCelkem", ""))), "application/pdf"
        limit = int((query.get("limit") or ["20"])[0] or 20)
        if limit > 0:
            found = found[:limit]
        detail = (query.get("detail") or ["full"])[0]
        fields = parse_detail(detail[7:]) if detail.startswith("custom:") else None
        rels = ",".join(query.get("relations", [])).split(",")
        if fields is not None:
            for rel in rels:
                if rel:
                    fields[rel] = None
        out = [project(x, fields) for x in found]
        body = {ev: out}
        if (query.get("add-row-count") or ["false"])[0] == "true":
            body["@rowCount"] = str(len(found))
        return 200, winstrom(body), None

    def do_PUT(self):
        self.save()

    def do_POST(self):
        self.save()

    def save(self):
        length = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(length) if length else b""
        r = self.route()
        if r is None:
            return
        path, _ = r
        m = re.match(r"^c/([^/]+)/([^/]+?)(?:/\((.*)\))?\.json$", path)
        if not m:
            self.reply(*error("Neznámá adresa " + path, 404))
            return
        try:
            body = json.loads(raw.decode("utf-8") or "{}").get("winstrom", {})
        except ValueError as e:
            self.reply(*error("Chybný JSON: %s" % e))
            return
        with LOCK:
            co = self.company(m.group(1))
            if co is None:
                self.reply(*error("Firma '%s' neexistuje." % m.group(1), 404))
                return
            ev = m.group(2)
            url_target = None
            if m.group(3):
                try:
                    node = Parser(m.group(3)).parse()
                except ValueError as e:
                    self.reply(*error(str(e)))
                    return
                hits = [x for x in co.get(ev, []) if evaluate(node, x)]
                if len(hits) != 1:
                    self.reply(*error("Filtr (%s) neodpovídá jednomu záznamu." % m.group(3), 404))
                    return
                url_target = hits[0]
            snapshot = copy.deepcopy({k: v for k, v in co.items() if k != "_name"})
            results = []
            try:
                for key, val in body.items():
                    if key.startswith("@"):
                        continue
                    for data in (val if isinstance(val, list) else [val]):
                        rec = save_record(co, key, data, url_target if key == ev else None)
                        results.append({"id": str(rec["id"]), "request-id": str(data.get("id", ""))})
            except ValueError as e:
                co.clear()
                co.update(snapshot)
                self.reply(*error(str(e)))
                return
        self.reply(201, winstrom({"success": "true", "stats": {"created": "0", "updated": str(len(results)), "deleted": "0", "skipped": "0", "failed": "0"}, "results": results}))


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 5434
    load(sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "data", "flexibee.json"))
    srv = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("FlexiBee stand-in on http://127.0.0.1:%d/" % port, flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
