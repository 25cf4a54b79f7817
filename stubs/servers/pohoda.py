#!/usr/bin/env python3
"""Stand-in for the Pohoda mServer (XML over HTTP) as the program calls it (src/Pohoda.cs, the E1 parameter button).

Usage: pohoda.py PORT [DATAFILE]   (default data file: data/pohoda.xml)
Binds 127.0.0.1. Every request needs "STW-Authorization: Basic base64(user:pass)" of the data file's user
(otherwise 401 with an empty body, as the mServer answers).
  POST /xml      a dat:dataPack (UTF-8); the answer is an rsp:responsePack encoded in windows-1250. Items understood:
      lst:listOrderRequest / listInvoiceRequest (issuedInvoice, issuedCorrectiveTax) / listVydejkaRequest / listPrevodkaRequest
          with ftr:filter (ftr:id | ftr:selectedNumbers) and/or ftr:userFilterName and/or ftr:queryFilter (FA.VarSym = '...')
      lst:listAccountingUnitRequest (acu:/lst:)       -> the accounting unit of the data file
      prn:print (agenda, ftr:id, report id, printer | pdf fileName | pdf binaryData) -> a printed job is kept; a PDF goes to
          the file named (when its folder exists here) or back as rdc:attachment/rdc:data code="base64"
      prm:parameter (idsAgenda, formParameter/parameterDef)  -> user parameters (E1) are kept per agenda
      inv:invoice with inv:links (receivedOrder | issueSlip by number) -> a new issued invoice made from the document
          (its partner, items and summary; header fields of the request), the source is set executed; the answer
          carries rdc:producedDetails (id, number); an unknown or executed source gets rdc:importDetails with errno
      lStk:listStockRequest (ftr:id)                -> stock cards of the data file (mass, volume, storage, parameters,
          serial numbers, pictures, set items)
      lst:listSupplierRequest (ftr:id = stock item)  -> the supplier records of the stock item (supplier EANs)
      lAdb:listAddressBookRequest (ftr:id)          -> the address book record (delivery addresses, phone, e-mail)
      A dataPack whose ico is not the unit's gets state="error", as the mServer does.
  GET  /status?companyDetail   -> <mServer><companyDetail><databaseName>...
  GET  /documents/obrázky/NAME -> the picture of a stock card (a small PNG made here), as the mServer serves company documents
  GET  /talnezo/state          -> what was written (printed jobs, parameters, invoices made); for checking a run, not used by the program.
"""
import base64
import copy
import datetime
import json
import os
import re
import struct
import sys
import threading
import urllib.parse
import zlib
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
LOCK = threading.Lock()

NS = {
    "dat": "http://www.stormware.cz/schema/version_2/data.xsd",
    "rsp": "http://www.stormware.cz/schema/version_2/response.xsd",
    "rdc": "http://www.stormware.cz/schema/version_2/documentresponse.xsd",
    "lst": "http://www.stormware.cz/schema/version_2/list.xsd",
    "ftr": "http://www.stormware.cz/schema/version_2/filter.xsd",
    "typ": "http://www.stormware.cz/schema/version_2/type.xsd",
    "ord": "http://www.stormware.cz/schema/version_2/order.xsd",
    "inv": "http://www.stormware.cz/schema/version_2/invoice.xsd",
    "vyd": "http://www.stormware.cz/schema/version_2/vydejka.xsd",
    "pre": "http://www.stormware.cz/schema/version_2/prevodka.xsd",
    "prn": "http://www.stormware.cz/schema/version_2/print.xsd",
    "prm": "http://www.stormware.cz/schema/version_2/parameter.xsd",
    "acu": "http://www.stormware.cz/schema/version_2/accountingunit.xsd",
    "lAcu": "http://www.stormware.cz/schema/version_2/list_accountingunit.xsd",
    "stk": "http://www.stormware.cz/schema/version_2/stock.xsd",
    "lStk": "http://www.stormware.cz/schema/version_2/list_stock.xsd",
    "sup": "http://www.stormware.cz/schema/version_2/supplier.xsd",
    "adb": "http://www.stormware.cz/schema/version_2/addressbook.xsd",
    "lAdb": "http://www.stormware.cz/schema/version_2/list_addBook.xsd",
}
for _p, _u in NS.items():
    ET.register_namespace(_p, _u)


def q(tag):
    p, _, n = tag.partition(":")
    return "{%s}%s" % (NS[p], n)


# list request -> (agenda of the data file, list element of the answer, document element)
LISTS = {
    "listOrderRequest": ("order", "listOrder", "order"),
    "listInvoiceRequest": ("invoice", "listInvoice", "invoice"),
    "listVydejkaRequest": ("vydejka", "listVydejka", "vydejka"),
    "listPrevodkaRequest": ("prevodka", "listPrevodka", "prevodka"),
}
HEADER_NS = {"order": "ord", "invoice": "inv", "vydejka": "vyd", "prevodka": "pre", "correctiveInvoice": "inv"}
PRINT_AGENDAS = {"prijate_objednavky": "order", "vydane_faktury": "invoice", "vydejky": "vydejka", "prevod": "prevodka"}
PARAM_AGENDAS = ("objednavky", "faktury", "vydejky", "prevod")
PARAM_TYPES = ("text", "memo", "datetime", "number", "integer", "boolean", "currency", "list")

STATE = {"printed": [], "params": {}, "invoices": []}
# stock, supplier and address book lists: request -> (list of the data file, answer element, key path of a record)
CATALOGUES = {
    "listStockRequest": ("stock", "lStk:listStock", "stk:stockHeader/stk:id"),
    "listSupplierRequest": ("suppliers", "lst:listSupplier", "sup:stockItem/typ:stockItem/typ:id"),
    "listAddressBookRequest": ("addressbook", "lAdb:listAddressBook", "adb:addressbookHeader/adb:id"),
}
# invoice links: source agenda -> agenda of the data file
LINK_AGENDAS = {"receivedOrder": "order", "issueSlip": "vydejka"}


def load(path):
    text = open(path, encoding="utf-8").read()

    def day(m):
        return (datetime.date.today() - datetime.timedelta(days=int(m.group(1) or 0))).isoformat()

    root = ET.fromstring(re.sub(r"@today(?:-(\d+))?", day, text))
    STATE["unit"] = root.find("unit").attrib
    STATE["user"] = root.find("user").attrib
    STATE["filters"] = root.findall("userFilters/filter")
    STATE["reports"] = root.findall("reports/report")
    STATE["printers"] = [p.get("name") for p in root.findall("printers/printer")]
    STATE["defaultPrinter"] = root.find("printers").get("default", "")
    STATE["docs"] = {d.get("agenda"): list(d) for d in root.findall("documents")}
    for name in ("stock", "suppliers", "addressbook"):
        STATE[name] = list(root.find(name)) if root.find(name) is not None else []


def header(doc, agenda):
    return doc.find(q("%s:%sHeader" % (HEADER_NS[agenda], "invoice" if agenda == "correctiveInvoice" else agenda)))


def text_of(doc, agenda, path):
    h = header(doc, agenda)
    el = h.find(path, NS) if path.startswith("typ:") or "/" in path else h.find(q(path))
    return (el.text or "").strip() if el is not None and el.text else ""


def detail(state, errno, note, xpath=""):
    d = ET.Element(q("rdc:detail"))
    for tag, val in (("state", state), ("errno", str(errno)), ("note", note), ("XPath", xpath)):
        ET.SubElement(d, q("rdc:" + tag)).text = val
    return d


def item_error(item, note, errno, xpath):
    item.set("state", "error")
    item.set("note", note)
    det = ET.SubElement(item, q("rdc:importDetails"))
    det.append(detail("error", errno, note, xpath))


# ---------------------------------------------------------------- list requests

def filter_matches(flt, doc, agenda):
    for cond in flt.findall("cond"):
        el = doc.find(cond.get("path"), NS)
        val = (el.text or "").strip() if el is not None and el.text else ""
        if cond.get("equals") is not None and val != cond.get("equals"):
            return False
        if cond.get("fromDaysAgo") is not None:
            since = (datetime.date.today() - datetime.timedelta(days=int(cond.get("fromDaysAgo")))).isoformat()
            if not val or val[:10] < since:
                return False
    return True


def list_request(req, kind, item, index):
    agenda, list_name, _ = LISTS[kind]
    if kind == "listInvoiceRequest" and req.get("invoiceType") == "issuedCorrectiveTax":
        agenda = "correctiveInvoice"
    elif kind == "listInvoiceRequest" and req.get("invoiceType") not in (None, "issuedInvoice"):
        agenda = req.get("invoiceType")
    docs = list(STATE["docs"].get(agenda, []))
    base = "/dat:dataPack/dat:dataPackItem[%d]/lst:%s/" % (index, kind)
    request = next(iter(req), None)
    if request is None:
        item_error(item, "Chybí element s požadavkem.", 103, base)
        return
    rname = request.tag.split("}")[1]
    user_filter = request.find(q("ftr:userFilterName"))
    if user_filter is not None and (user_filter.text or "").strip():
        name = user_filter.text.strip()
        flt = next((f for f in STATE["filters"] if f.get("name") == name and f.get("agenda") == LISTS[kind][0]), None)
        if flt is None:
            item_error(item, "Uživatelský filtr '%s' v agendě neexistuje." % name, 301, base + "lst:%s/ftr:userFilterName" % rname)
            return
        docs = [d for d in docs if filter_matches(flt, d, agenda)]
    ftr = request.find(q("ftr:filter"))
    if ftr is not None:
        ident = ftr.find(q("ftr:id"))
        if ident is not None:
            docs = [d for d in docs if text_of(d, agenda, "%s:id" % HEADER_NS[agenda]) == (ident.text or "").strip()]
        numbers = [(n.text or "").strip() for n in ftr.findall("ftr:selectedNumbers/ftr:number/typ:numberRequested", NS)]
        if ftr.find(q("ftr:selectedNumbers")) is not None:
            docs = [d for d in docs if text_of(d, agenda, "%s:number/typ:numberRequested" % HEADER_NS[agenda]) in numbers]
    qf = request.find("ftr:queryFilter/ftr:filter", NS)
    if qf is not None:
        m = re.match(r"^\s*FA\.VarSym\s*=\s*'((?:[^']|'')*)'\s*$", qf.text or "")
        if not m:
            item_error(item, "Chybný dotaz queryFilter: %s" % (qf.text or ""), 302, base + "lst:%s/ftr:queryFilter" % rname)
            return
        docs = [d for d in docs if text_of(d, agenda, "%s:symVar" % HEADER_NS[agenda]) == m.group(1).replace("''", "'")]
    now = datetime.datetime.now().strftime("%Y-%m-%dT%H:%M:%S")
    out = ET.SubElement(item, q("lst:" + list_name), {"version": "2.0", "dateTimeStamp": now, "dateValidFrom": now[:10], "state": "ok"})
    for d in docs:
        out.append(copy.deepcopy(d))


# ---------------------------------------------------------------- print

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


def print_request(req, item, index):
    base = "/dat:dataPack/dat:dataPackItem[%d]/prn:print/" % index
    record = req.find(q("prn:record"))
    agenda_name = record.get("agenda", "") if record is not None else ""
    agenda = PRINT_AGENDAS.get(agenda_name)
    resp = ET.SubElement(item, q("prn:printResponse"), {"version": "1.0", "state": "ok"})
    if agenda is None:
        item_error(item, "Neznámá agenda tisku '%s'." % agenda_name, 401, base + "prn:record/@agenda")
        return
    ident = (record.findtext("ftr:filter/ftr:id", "", NS) or "").strip()
    doc = next((d for d in STATE["docs"].get(agenda, []) if text_of(d, agenda, "%s:id" % HEADER_NS[agenda]) == ident), None)
    if doc is None:
        item_error(item, "Doklad s ID %s v agendě %s neexistuje." % (ident, agenda_name), 402, base + "prn:record/ftr:filter/ftr:id")
        return
    settings = req.find(q("prn:printerSettings"))
    report_id = (settings.findtext("prn:report/prn:id", "", NS) or "").strip()
    report = next((r for r in STATE["reports"] if r.get("agenda") == agenda_name and r.get("id") == report_id), None)
    if report is None:
        item_error(item, "Tisková sestava s ID %s pro agendu %s neexistuje." % (report_id, agenda_name), 403, base + "prn:printerSettings/prn:report/prn:id")
        return
    number = text_of(doc, agenda, "%s:number/typ:numberRequested" % HEADER_NS[agenda])
    pdf_el = settings.find(q("prn:pdf"))
    job = {"agenda": agenda_name, "id": ident, "number": number, "report": report.get("name")}
    if pdf_el is None:
        printer = (settings.findtext("prn:printer", "", NS) or "").strip() or STATE["defaultPrinter"]
        if printer not in STATE["printers"]:
            item_error(item, "Tiskárna '%s' neexistuje." % printer, 404, base + "prn:printerSettings/prn:printer")
            return
        job["printer"] = printer
    else:
        content = make_pdf("%s %s - %s" % (report.get("name"), number, text_of(doc, agenda, "%s:text" % HEADER_NS[agenda])))
        file_name = (pdf_el.findtext("prn:fileName", "", NS) or "").strip()
        if pdf_el.find(q("prn:binaryData")) is not None:
            att = ET.SubElement(resp, q("rdc:attachment"))
            ET.SubElement(att, q("rdc:fileName")).text = os.path.basename(file_name.replace("\\", "/"))
            ET.SubElement(att, q("rdc:data"), {"code": "base64"}).text = base64.b64encode(content).decode("ascii")
            job["pdf"] = "base64"
        else:
            path = file_name.replace("\\", "/")
            if not path or not os.path.isdir(os.path.dirname(path) or "."):
                item_error(item, "Soubor PDF '%s' nelze uložit, složka neexistuje." % file_name, 405, base + "prn:printerSettings/prn:pdf/prn:fileName")
                return
            with open(path, "wb") as f:
                f.write(content)
            job["pdf"] = path
    STATE["printed"].append(job)
    sys.stderr.write("pohoda: printed %s\n" % json.dumps(job, ensure_ascii=False))


# ---------------------------------------------------------------- user parameters (E1)

def parameter_request(req, item, index):
    base = "/dat:dataPack/dat:dataPackItem[%d]/prm:parameter/" % index
    agenda = req.get("idsAgenda", "")
    resp = ET.SubElement(item, q("prm:parameterResponse"), {"version": "2.0", "state": "ok"})
    if agenda not in PARAM_AGENDAS:
        item_error(item, "Agenda '%s' nepodporuje volitelné parametry." % agenda, 501, base + "@idsAgenda")
        return
    known = STATE["params"].setdefault(agenda, {})
    details = []
    new = {}
    for i, pd in enumerate(req.findall("prm:formParameter/prm:parameterDef", NS), 1):
        name = (pd.findtext("prm:name", "", NS) or "").strip()
        typ = (pd.findtext("prm:type", "", NS) or "").strip()
        xp = base + "prm:formParameter/prm:parameterDef[%d]" % i
        if not name.startswith("VPr") or len(name) < 4:
            details.append(detail("error", 502, "Název parametru '%s' musí začínat 'VPr'." % name, xp + "/prm:name"))
        elif typ not in PARAM_TYPES:
            details.append(detail("error", 503, "Neznámý typ parametru '%s'." % typ, xp + "/prm:type"))
        elif name in known or name in new:
            details.append(detail("error", 504, "Parametr '%s' v agendě '%s' již existuje." % (name, agenda), xp + "/prm:name"))
        else:
            new[name] = {"label": pd.findtext("prm:label", "", NS), "type": typ, "length": pd.findtext("prm:length", "", NS)}
    if details:
        item.set("state", "error")
        item.set("note", "Volitelné parametry nebyly vytvořeny.")
        resp.set("state", "error")
        imp = ET.SubElement(resp, q("rdc:importDetails"))
        for d in details:
            imp.append(d)
        return
    known.update(new)


# ---------------------------------------------------------------- stock, suppliers, address book

def catalogue_request(req, kind, item):
    source, answer, key_path = CATALOGUES[kind]
    records = STATE[source]
    ftr = req.find("*/ftr:filter", NS)
    if ftr is not None:
        ident = ftr.findtext("ftr:id", None, NS)
        if ident is not None:
            records = [r for r in records if (r.findtext(key_path, "", NS) or "").strip() == ident.strip()]
    now = datetime.datetime.now().strftime("%Y-%m-%dT%H:%M:%S")
    out = ET.SubElement(item, q(answer), {"version": "2.0", "dateTimeStamp": now, "dateValidFrom": now[:10], "state": "ok"})
    for r in records:
        out.append(copy.deepcopy(r))


def picture_names():
    return {(p.findtext("stk:filepath", "", NS) or "").strip() for s in STATE["stock"] for p in s.iter(q("stk:picture"))}


def make_png(name):
    r, g, b = zlib.crc32(name.encode("utf-8")).to_bytes(4, "big")[:3]
    raw = b"".join(b"\x00" + bytes((r, g, b)) * 16 for _ in range(16))

    def chunk(tag, data):
        return struct.pack(">I", len(data)) + tag + data + struct.pack(">I", zlib.crc32(tag + data))
    return b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", 16, 16, 8, 2, 0, 0, 0)) + chunk(b"IDAT", zlib.compress(raw)) + chunk(b"IEND", b"")


# ---------------------------------------------------------------- issued invoice made from an order / issue slip

def renamed(el, src, dst, names):
    """A copy of el whose elements of namespace src move to namespace dst (local names mapped by names)."""
    out = copy.deepcopy(el)
    for e in out.iter():
        ns, _, local = e.tag[1:].partition("}")
        if ns == NS[src]:
            e.tag = "{%s}%s" % (NS[dst], names.get(local, local))
    return out


def invoice_request(req, item, index):
    base = "/dat:dataPack/dat:dataPackItem[%d]/inv:invoice/" % index
    resp = ET.SubElement(item, q("inv:invoiceResponse"), {"version": "2.0", "state": "ok"})
    link = req.find("inv:links/typ:link", NS)
    head = req.find(q("inv:invoiceHeader"))

    def fail(errno, note, xpath, value=""):
        item.set("state", "error")
        item.set("note", note)
        resp.set("state", "error")
        det = detail("error", errno, note, base + xpath)
        if value:
            ET.SubElement(det, q("rdc:valueRequested")).text = value
        ET.SubElement(resp, q("rdc:importDetails")).append(det)

    if link is None or head is None:
        fail(601, "Faktura bez vazby na zdrojový doklad tento mServer nevytvoří.", "inv:links")
        return
    src_agenda = (link.findtext("typ:sourceAgenda", "", NS) or "").strip()
    number = (link.findtext("typ:sourceDocument/typ:number", "", NS) or "").strip()
    agenda = LINK_AGENDAS.get(src_agenda)
    if agenda is None:
        fail(602, "Neznámá zdrojová agenda '%s'." % src_agenda, "inv:links/typ:link/typ:sourceAgenda", src_agenda)
        return
    p = HEADER_NS[agenda]
    doc = next((d for d in STATE["docs"].get(agenda, []) if text_of(d, agenda, "%s:number/typ:numberRequested" % p) == number), None)
    if doc is None:
        fail(603, "Zdrojový doklad číslo %s neexistuje." % number, "inv:links/typ:link/typ:sourceDocument/typ:number", number)
        return
    src_head = header(doc, agenda)
    executed = src_head.find(q("%s:isExecuted" % p))
    if executed is not None and executed.text == "true":
        fail(604, "Zdrojový doklad číslo %s je již vyřízený, položky nelze přenést." % number, "inv:links/typ:link/typ:sourceDocument/typ:number", number)
        return

    invoices = STATE["docs"].setdefault("invoice", [])
    all_ids = [int(text_of(d, a, "inv:id") or 0) for a in ("invoice", "correctiveInvoice") for d in STATE["docs"].get(a, [])]
    new_id = max(all_ids + [0]) + 1
    year = datetime.date.today().strftime("%y")
    seq = 1 + max([int(n[4:]) for n in (text_of(d, "invoice", "inv:number/typ:numberRequested") for d in invoices) if n.startswith("FV" + year) and n[4:].isdigit()] + [0])
    inv_number = "FV%s%04d" % (year, seq)

    names = {agenda + "Item": "invoiceItem", agenda + "Detail": "invoiceDetail", agenda + "Summary": "invoiceSummary"}
    doc_el = ET.Element(q("lst:invoice"), {"version": "2.0"})
    h = ET.SubElement(doc_el, q("inv:invoiceHeader"))
    ET.SubElement(h, q("inv:id")).text = str(new_id)
    ET.SubElement(h, q("inv:invoiceType")).text = head.findtext("inv:invoiceType", "issuedInvoice", NS)
    num = ET.SubElement(h, q("inv:number"))
    ET.SubElement(num, q("typ:ids")).text = "FV"
    ET.SubElement(num, q("typ:numberRequested")).text = inv_number
    ET.SubElement(h, q("inv:symVar")).text = head.findtext("inv:symVar", None, NS) or inv_number[2:]
    for tag in ("date", "dateTax"):
        if head.find(q("inv:" + tag)) is not None:
            ET.SubElement(h, q("inv:" + tag)).text = head.findtext("inv:" + tag, "", NS)
    ET.SubElement(h, q("inv:numberOrder")).text = text_of(doc, agenda, "%s:numberOrder" % p)
    ET.SubElement(h, q("inv:text")).text = head.findtext("inv:text", "", NS)
    for tag in ("partnerIdentity", "paymentType", "carrier"):
        el = src_head.find(q("%s:%s" % (p, tag)))
        if el is not None:
            h.append(renamed(el, p, "inv", {}))
    for tag in ("accounting", "account", "classificationVAT", "parameters"):
        el = head.find(q("inv:" + tag))
        if el is not None:
            h.append(copy.deepcopy(el))
    ET.SubElement(h, q("inv:intNote")).text = head.findtext("inv:intNote", "", NS)

    det = ET.SubElement(doc_el, q("inv:invoiceDetail"))
    src_detail = doc.find(q("%s:%sDetail" % (p, agenda)))
    item_id = new_id * 10
    for it in (src_detail if src_detail is not None else []):
        item_id += 1
        new = renamed(it, p, "inv", names)
        new.find(q("inv:id")).text = str(item_id)
        for e in new.findall(q("inv:delivered")):
            new.remove(e)
        det.append(new)
        delivered = it.find(q("%s:delivered" % p))
        if delivered is not None:
            delivered.text = it.findtext("%s:quantity" % p, "", NS)
    for adv in req.findall("inv:invoiceDetail/inv:invoiceAdvancePaymentItem", NS):
        det.append(copy.deepcopy(adv))
    summary = doc.find(q("%s:%sSummary" % (p, agenda)))
    if summary is not None:
        doc_el.append(renamed(summary, p, "inv", names))
    invoices.append(doc_el)
    if executed is not None:
        executed.text = "true"

    produced = ET.SubElement(resp, q("rdc:producedDetails"))
    ET.SubElement(produced, q("rdc:id")).text = str(new_id)
    ET.SubElement(produced, q("rdc:number")).text = inv_number
    ET.SubElement(produced, q("rdc:actionType")).text = "add"
    job = {"id": new_id, "number": inv_number, "from": number, "text": head.findtext("inv:text", "", NS),
           "symVar": h.findtext("inv:symVar", "", NS), "items": len(det)}
    STATE["invoices"].append(job)
    sys.stderr.write("pohoda: invoice %s\n" % json.dumps(job, ensure_ascii=False))


# ---------------------------------------------------------------- HTTP

def respond(pack):
    unit = STATE["unit"]
    out = ET.Element(q("rsp:responsePack"), {"version": "2.0", "id": pack.get("id", ""), "state": "ok",
                                            "programVersion": "13900.10 (18.12.2026)", "ico": unit["ico"],
                                            "application": pack.get("application", ""), "note": pack.get("note", "")})
    ico = (pack.get("ico") or "").strip()
    if ico and ico != unit["ico"]:
        out.set("state", "error")
        out.set("note", "Účetní jednotka s IČ %s není v mServeru otevřena." % ico)
        return out
    for index, dpi in enumerate(pack.findall(q("dat:dataPackItem")), 1):
        item = ET.SubElement(out, q("rsp:responsePackItem"), {"version": "2.0", "id": dpi.get("id", ""), "state": "ok"})
        req = next(iter(dpi), None)
        name = req.tag.split("}")[1] if req is not None else ""
        if name in LISTS:
            list_request(req, name, item, index)
        elif name == "listAccountingUnitRequest":
            lst = ET.SubElement(item, q("lAcu:listAccountingUnit"), {"version": "1.1", "state": "ok"})
            acu = ET.SubElement(lst, q("lAcu:itemAccountingUnit"))
            for tag, key in (("year", "year"), ("key", "database"), ("name", "name"), ("ico", "ico")):
                ET.SubElement(acu, q("acu:" + tag)).text = unit.get(key, "")
        elif name == "print":
            print_request(req, item, index)
        elif name == "parameter":
            parameter_request(req, item, index)
        elif name in CATALOGUES:
            catalogue_request(req, name, item)
        elif name == "invoice":
            invoice_request(req, item, index)
        else:
            item_error(item, "Požadavek '%s' tento mServer nezná." % name, 100, "/dat:dataPack/dat:dataPackItem[%d]" % index)
    if any(i.get("state") != "ok" for i in out):
        out.set("note", "Některé položky nebyly zpracovány.")
    return out


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        sys.stderr.write("pohoda: " + (fmt % args) + "\n")

    def send(self, status, data=b"", ctype="text/xml; charset=windows-1250"):
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def authorized(self):
        h = self.headers.get("STW-Authorization", "")
        try:
            user, _, pwd = base64.b64decode(h[6:]).decode("utf-8").partition(":") if h.startswith("Basic ") else ("", "", "")
        except Exception:
            return False
        return user == STATE["user"]["name"] and pwd == STATE["user"]["password"]

    def do_GET(self):
        if not self.authorized():
            self.send(401)
            return
        path = urllib.parse.unquote(self.path.split("?")[0].strip("/"))
        with LOCK:
            if path == "status":
                root = ET.Element("mServer")
                ET.SubElement(root, "status").text = "idle"
                cd = ET.SubElement(root, "companyDetail")
                for tag, key in (("ico", "ico"), ("name", "name"), ("databaseName", "database"), ("year", "year")):
                    ET.SubElement(cd, tag).text = STATE["unit"].get(key, "")
                self.send(200, ET.tostring(root, encoding="windows-1250"))
            elif path.startswith("documents/obrázky/") and path[len("documents/obrázky/"):] in picture_names():
                self.send(200, make_png(path[len("documents/obrázky/"):]), "image/png")
            elif path == "talnezo/state":
                state = {k: STATE[k] for k in ("printed", "params", "invoices")}
                self.send(200, json.dumps(state, ensure_ascii=False).encode("utf-8"), "application/json; charset=utf-8")
            else:
                self.send(404)

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        raw = self.rfile.read(length) if length else b""
        if not self.authorized():
            self.send(401)
            return
        if self.path.split("?")[0].strip("/") != "xml":
            self.send(404)
            return
        try:
            pack = ET.fromstring(raw)
            if pack.tag != q("dat:dataPack"):
                raise ET.ParseError("kořenový element není dat:dataPack")
        except ET.ParseError as e:
            out = ET.Element(q("rsp:responsePack"), {"version": "2.0", "state": "error", "note": "Chybný XML dokument: %s" % e})
        else:
            with LOCK:
                out = respond(pack)
        self.send(200, ET.tostring(out, encoding="windows-1250", xml_declaration=True))


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 5433
    load(sys.argv[2] if len(sys.argv) > 2 else os.path.join(HERE, "data", "pohoda.xml"))
    srv = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("Pohoda mServer stand-in on http://127.0.0.1:%d/" % port, flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
