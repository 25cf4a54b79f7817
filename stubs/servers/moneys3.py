#!/usr/bin/env python3
"""Stand-in for the Money S3 API (OAuth2 client credentials + GraphQL) as the program calls it.

Usage: moneys3.py PORT [DATAFILE]   (default data file: data/moneys3.json)
Binds 127.0.0.1.
  POST /connect/token?AppId=...   Basic base64(clientId:secret), form grant_type=client_credentials&scope=s3api
                                  -> {access_token, expires_in, token_type} or 400 {error}
  POST /graphql/                  Bearer token, header agendaid: <agenda guid>, body {"query": "..."}
      query  { agendas { items { guid name } } }
      query  { receivedOrders|issuedInvoices (take: N skip: N where: {...}) { items { ... } pageInfo { hasNextPage } } }
             where: {field: {eq|neq|gt|gte|lt|lte|contains|in: ...}}, {and: [...]}, {or: [...]}
      mutation { updateReceivedOrder(receivedOrder: {id agendaShortCut userFields: [{value xmlName}]}) { id } }
      mutation { updateIssuedInvoice(issuedInvoice: {...}) { id } }
  GET  /state                     the agendas with their documents as kept now
  Answers {data:{...}} or {errors:[{message}]}. User fields are written by their xmlName (the data file maps
  xmlName to the value1..5 / gValue1..5 slot) and kept in memory.
"""
import base64
import copy
import datetime
import json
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


# ---------------------------------------------------------------- a small GraphQL reader

class GqlError(Exception):
    pass


TOK = re.compile(r'\s*(?:("(?:[^"\\]|\\.)*")|([{}()\[\]:,!$@]|\.\.\.)|(-?\d+(?:\.\d+)?(?:[eE][-+]?\d+)?)|([A-Za-z_]\w*))')


def tokens(src):
    out, pos = [], 0
    src = re.sub(r"#[^\n]*", "", src)
    while pos < len(src):
        if src[pos:].strip() == "":
            break
        m = TOK.match(src, pos)
        if not m or m.end() == pos:
            raise GqlError("Syntax error at position %d: %s" % (pos, src[pos:pos + 20]))
        pos = m.end()
        if m.group(1) is not None:
            out.append(("str", json.loads(m.group(1))))
        elif m.group(2):
            if m.group(2) != ",":
                out.append(("p", m.group(2)))
        elif m.group(3):
            out.append(("num", float(m.group(3)) if "." in m.group(3) or "e" in m.group(3).lower() else int(m.group(3))))
        else:
            out.append(("name", m.group(4)))
    return out


class Gql:
    def __init__(self, src):
        self.t = tokens(src)
        self.i = 0

    def peek(self):
        return self.t[self.i] if self.i < len(self.t) else (None, None)

    def take(self, kind, val=None):
        k, v = self.peek()
        if k != kind or (val is not None and v != val):
            raise GqlError("Syntax error: expected %s, found %s" % (val or kind, v))
        self.i += 1
        return v

    def document(self):
        op = "query"
        if self.peek()[0] == "name":
            op = self.take("name")
            if self.peek()[0] == "name":
                self.take("name")
        sel = self.selection()
        if self.i != len(self.t):
            raise GqlError("Syntax error: unexpected %s" % (self.peek()[1],))
        return op, sel

    def selection(self):
        self.take("p", "{")
        fields = []
        while self.peek() != ("p", "}"):
            name = self.take("name")
            alias = name
            if self.peek() == ("p", ":"):
                self.take("p")
                name = self.take("name")
            args = {}
            if self.peek() == ("p", "("):
                self.take("p")
                while self.peek() != ("p", ")"):
                    an = self.take("name")
                    self.take("p", ":")
                    args[an] = self.value()
                self.take("p", ")")
            sub = self.selection() if self.peek() == ("p", "{") else None
            fields.append((alias, name, args, sub))
        self.take("p", "}")
        return fields

    def value(self):
        k, v = self.peek()
        if (k, v) == ("p", "{"):
            self.take("p")
            obj = {}
            while self.peek() != ("p", "}"):
                n = self.take("name")
                self.take("p", ":")
                obj[n] = self.value()
            self.take("p", "}")
            return obj
        if (k, v) == ("p", "["):
            self.take("p")
            arr = []
            while self.peek() != ("p", "]"):
                arr.append(self.value())
            self.take("p", "]")
            return arr
        self.i += 1
        if k in ("str", "num"):
            return v
        if k == "name":
            return {"true": True, "false": False, "null": None}.get(v, v)
        raise GqlError("Syntax error: unexpected %s" % (v,))


def project(value, sub):
    if sub is None:
        return copy.deepcopy(value)
    if isinstance(value, list):
        return [project(v, sub) for v in value]
    if not isinstance(value, dict):
        return None
    out = {}
    for alias, name, _, s in sub:
        out[alias] = project(value.get(name), s) if name in value else None
    return out


def cmp_val(a):
    if isinstance(a, (int, float)):
        return float(a)
    if isinstance(a, str):
        try:
            return float(a)
        except ValueError:
            return a[:10] if re.match(r"^\d{4}-\d{2}-\d{2}", a) else a
    return a


def matches(doc, where):
    if not where:
        return True
    for key, cond in where.items():
        if key == "and":
            if not all(matches(doc, c) for c in cond):
                return False
        elif key == "or":
            if not any(matches(doc, c) for c in cond):
                return False
        else:
            val = doc.get(key)
            for op, want in cond.items():
                a, b = cmp_val(val), cmp_val(want)
                try:
                    ok = {"eq": lambda: a == b, "neq": lambda: a != b, "gt": lambda: a > b, "gte": lambda: a >= b,
                          "lt": lambda: a < b, "lte": lambda: a <= b,
                          "contains": lambda: str(want).lower() in str(val or "").lower(),
                          "in": lambda: a in [cmp_val(x) for x in want]}[op]()
                except KeyError:
                    raise GqlError("The operation '%s' is not supported on field '%s'." % (op, key))
                except TypeError:
                    ok = False
                if not ok:
                    return False
    return True


LISTS = {"receivedOrders": "receivedOrders", "issuedInvoices": "issuedInvoices"}
UPDATES = {"updateReceivedOrder": ("receivedOrder", "receivedOrders", "_O+P+N"),
           "updateIssuedInvoice": ("issuedInvoice", "issuedInvoices", "_FP+FV")}


def run(op, sel, agendaid):
    data, errors = {}, []
    for alias, name, args, sub in sel:
        try:
            if op == "query" and name == "agendas":
                data[alias] = project({"items": [{"guid": a["guid"], "name": a["name"]} for a in STATE["agendas"]]}, sub)
                continue
            agenda = next((a for a in STATE["agendas"] if a["guid"] == agendaid), None)
            if agenda is None:
                raise GqlError("Agenda '%s' does not exist. Send the header agendaid." % agendaid)
            if op == "query" and name in LISTS:
                docs = [d for d in agenda[LISTS[name]] if matches(d, args.get("where"))]
                skip, take = int(args.get("skip", 0)), int(args.get("take", 50))
                page = docs[skip:skip + take]
                data[alias] = project({"items": page, "totalCount": len(docs), "pageInfo": {"hasNextPage": skip + take < len(docs), "hasPreviousPage": skip > 0}}, sub)
            elif op == "mutation" and name in UPDATES:
                argname, listname, shortcut = UPDATES[name]
                inp = args.get(argname) or {}
                doc = next((d for d in agenda[listname] if str(d.get("id")) == str(inp.get("id"))), None)
                if doc is None:
                    raise GqlError("Document with id '%s' was not found." % inp.get("id"))
                if inp.get("agendaShortCut") not in (None, shortcut):
                    raise GqlError("Unknown agendaShortCut '%s'." % inp.get("agendaShortCut"))
                names = dict(agenda["userFieldNames"].get(listname, {}))
                names.update(agenda["userFieldNames"].get("global", {}))
                slots = {v: k for k, v in names.items()}
                new = dict(doc.get("userFields") or {})
                for uf in inp.get("userFields") or []:
                    slot = slots.get(uf.get("xmlName"))
                    if slot is None:
                        raise GqlError("User field '%s' is not defined in this agenda." % uf.get("xmlName"))
                    new[slot] = uf.get("value")
                doc["userFields"] = new
                data[alias] = project(doc, sub)
            else:
                raise GqlError("The field '%s' does not exist on the type '%s'." % (name, "Query" if op == "query" else "Mutation"))
        except GqlError as e:
            errors.append({"message": str(e), "path": [alias]})
            data[alias] = None
    out = {"data": data}
    if errors:
        out["errors"] = errors
    return out


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        sys.stderr.write("moneys3: " + (fmt % args) + "\n")

    def reply(self, status, body):
        data = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if self.path.strip("/") != "state":
            self.reply(404, {"error": "Not found: " + self.path})
            return
        with LOCK:
            self.reply(200, {"agendas": STATE["agendas"]})

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(length) if length else b""
        path, _, qs = self.path.partition("?")
        path = path.strip("/")
        if path == "connect/token":
            form = urllib.parse.parse_qs(raw.decode("utf-8"))
            auth = self.headers.get("Authorization", "")
            try:
                cid, _, sec = base64.b64decode(auth[6:]).decode("utf-8").partition(":") if auth.startswith("Basic ") else ("", "", "")
            except Exception:
                cid, sec = "", ""
            if (form.get("grant_type") or [""])[0] != "client_credentials":
                self.reply(400, {"error": "unsupported_grant_type"})
            elif not urllib.parse.parse_qs(qs).get("AppId"):
                self.reply(400, {"error": "invalid_request: AppId is missing"})
            elif cid != STATE["clientId"] or sec != STATE["clientSecret"]:
                self.reply(400, {"error": "invalid_client"})
            else:
                tok = secrets.token_hex(16)
                TOKENS.add(tok)
                self.reply(200, {"access_token": tok, "expires_in": 3600, "token_type": "Bearer", "scope": "s3api"})
            return
        if path != "graphql":
            self.reply(404, {"error": "Not found: " + path})
            return
        auth = self.headers.get("Authorization", "")
        if not auth.startswith("Bearer ") or auth[7:] not in TOKENS:
            self.reply(401, {"error": "invalid_token"})
            return
        try:
            query = json.loads(raw.decode("utf-8")).get("query", "")
            op, sel = Gql(query).document()
        except (ValueError, GqlError) as e:
            self.reply(200, {"errors": [{"message": str(e)}]})
            return
        with LOCK:
            self.reply(200, run(op, sel, self.headers.get("agendaid", "")))


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 5435
    with open(sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "data", "moneys3.json"), encoding="utf-8") as f:
        STATE.update(dates(json.load(f)))
    srv = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("Money S3 stand-in on http://127.0.0.1:%d/" % port, flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
