#!/usr/bin/env python3
"""Stand-in for the Money S4 REST API as the program calls it (src/MoneyS4.cs).

Usage: moneys4.py PORT [DATAFILE]   (default data file: data/moneys4.json)
Binds 127.0.0.1.
  POST  /connect/token                 form grant_type=client_credentials&client_id&client_secret -> {access_token, expires_in} or 400 {error}
  GET   /api/v1.0/version              {"Version": ...}
  GET   /api/v1.0/Group?agenda=A       {"Data": [{ID, Kod, Nazev}]}
  GET   /api/v1.0/StavWorkflow?agenda=ObjednavkaPrijata   {"Data": [{ID, Nazev}]}
  GET   /api/v1.0/ObjednavkaPrijata|FakturaVydana?Page&PageSize[&CisloDokladu=a,b][&Skupina_ID][&DatumPole&DatumOd&DatumDo][&StavWorkflow_ID]
                                       {"Data": [...], "Page", "PageSize", "PageCount", "TotalCount"}
  PATCH /api/v1.0/ObjednavkaPrijata|FakturaVydana/{ID}   {"UzivatelskeSloupce": {...}} -> the document (kept in memory)
  GET   /state                         {"ObjednavkaPrijata": [...], "FakturaVydana": [...]} as kept now (no token)
All /api calls need "Authorization: Bearer <token>" (401 {"Message"} otherwise). Errors: {"Message": ...}.
"""
import datetime
import json
import math
import os
import re
import secrets
import sys
import threading
import urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
LOCK = threading.Lock()
STATE = {}
TOKENS = set()
AGENDAS = ("ObjednavkaPrijata", "FakturaVydana")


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


def select(agenda, q):
    docs = STATE[agenda]
    if q.get("CisloDokladu"):
        wanted = [x.strip() for x in q["CisloDokladu"].split(",") if x.strip()]
        docs = [d for d in docs if d.get("CisloDokladu") in wanted]
    if q.get("Skupina_ID"):
        docs = [d for d in docs if d.get("Skupina_ID") == q["Skupina_ID"]]
    if q.get("StavWorkflow_ID"):
        docs = [d for d in docs if d.get("StavWorkflow_ID") == q["StavWorkflow_ID"]]
    if q.get("DatumOd") or q.get("DatumDo"):
        pole = q.get("DatumPole") or "DatumVystaveni"
        if pole not in ("DatumVystaveni", "DatumVyrizeni"):
            raise ValueError("Neznámé pole data '%s'." % pole)
        od, do = q.get("DatumOd") or "0000-00-00", q.get("DatumDo") or "9999-99-99"
        docs = [d for d in docs if d.get(pole) and od <= str(d[pole])[:10] <= do]
    return docs


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        sys.stderr.write("moneys4: " + (fmt % args) + "\n")

    def reply(self, status, body):
        data = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        length = int(self.headers.get("Content-Length") or 0)
        return self.rfile.read(length) if length else b""

    def api(self):
        path, _, qs = self.path.partition("?")
        path = urllib.parse.unquote(path).strip("/")
        q = {k: v[0] for k, v in urllib.parse.parse_qs(qs, keep_blank_values=True).items()}
        if not path.startswith("api/v1.0/"):
            self.reply(404, {"Message": "No HTTP resource was found that matches the request URI '%s'." % self.path})
            return None
        auth = self.headers.get("Authorization", "")
        if not auth.startswith("Bearer ") or auth[7:] not in TOKENS:
            self.reply(401, {"Message": "Authorization has been denied for this request."})
            return None
        return path[len("api/v1.0/"):], q

    def do_POST(self):
        raw = self.body()
        if self.path.split("?")[0].strip("/") != "connect/token":
            self.reply(404, {"Message": "Not found."})
            return
        form = {k: v[0] for k, v in urllib.parse.parse_qs(raw.decode("utf-8")).items()}
        if form.get("grant_type") != "client_credentials":
            self.reply(400, {"error": "unsupported_grant_type"})
        elif form.get("client_id") != STATE["clientId"] or form.get("client_secret") != STATE["clientSecret"]:
            self.reply(400, {"error": "invalid_client"})
        else:
            tok = secrets.token_hex(16)
            TOKENS.add(tok)
            self.reply(200, {"access_token": tok, "expires_in": 3600, "token_type": "Bearer"})

    def do_GET(self):
        if self.path.strip("/") == "state":
            with LOCK:
                self.reply(200, {a: STATE[a] for a in AGENDAS})
            return
        r = self.api()
        if r is None:
            return
        path, q = r
        with LOCK:
            if path == "version":
                self.reply(200, {"Version": STATE.get("version", "1.0")})
            elif path in ("Group", "StavWorkflow"):
                agenda = q.get("agenda", "")
                table = STATE["groups" if path == "Group" else "stavyWorkflow"]
                if agenda not in table:
                    self.reply(400, {"Message": "Neznámá agenda '%s'." % agenda})
                else:
                    self.reply(200, {"Data": table[agenda]})
            elif path in AGENDAS:
                try:
                    docs = select(path, q)
                    page, size = max(1, int(q.get("Page", 1))), max(1, int(q.get("PageSize", 50)))
                except ValueError as e:
                    self.reply(400, {"Message": str(e)})
                    return
                self.reply(200, {"Data": docs[(page - 1) * size:page * size], "Page": page, "PageSize": size,
                                 "PageCount": max(1, math.ceil(len(docs) / size)), "TotalCount": len(docs)})
            else:
                self.reply(404, {"Message": "Neznámý zdroj '%s'." % path})

    def do_PATCH(self):
        raw = self.body()
        r = self.api()
        if r is None:
            return
        path, _ = r
        agenda, _, ident = path.partition("/")
        with LOCK:
            doc = next((d for d in STATE.get(agenda, []) if d.get("ID") == ident), None) if agenda in AGENDAS else None
            if doc is None:
                self.reply(404, {"Message": "Doklad '%s' v agendě %s neexistuje." % (ident, agenda)})
                return
            try:
                data = json.loads(raw.decode("utf-8") or "{}")
            except ValueError as e:
                self.reply(400, {"Message": "Chybný JSON: %s" % e})
                return
            sloupce = doc.setdefault("UzivatelskeSloupce", {})
            unknown = [k for k in (data.get("UzivatelskeSloupce") or {}) if k not in STATE["uzivatelskeSloupce"][agenda]]
            if unknown:
                self.reply(400, {"Message": "Uživatelský sloupec '%s' v agendě %s neexistuje." % (unknown[0], agenda)})
                return
            sloupce.update(data.get("UzivatelskeSloupce") or {})
            for k, v in data.items():
                if k not in ("UzivatelskeSloupce", "ID"):
                    doc[k] = v
            self.reply(200, doc)


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 5436
    with open(sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "data", "moneys4.json"), encoding="utf-8") as f:
        STATE.update(dates(json.load(f)))
    srv = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("Money S4 stand-in on http://127.0.0.1:%d/" % port, flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
