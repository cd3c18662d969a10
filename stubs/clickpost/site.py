#!/usr/bin/env python3
# STAND-IN for the Click Post web site (clickpost.jp) and the sign-in and payment pages the
# program passes through (Yahoo! JAPAN sign-in, Yahoo wallet at wallet-link.fep.sbps.jp, Amazon
# sign-in and Amazon Pay at payments.amazon.co.jp): none of them can be reached from here.
# Python 3 standard library only; HTTPS on loopback with a certificate made at start by openssl.
# The browser maps the site's host names here with --host-resolver-rules.
#
# It serves the pages the program drives, computed from the shipments it stores in a JSON file
# (kept across restarts): My Page with paging, each shipment's detail pages, the new-shipment
# form, payment, and label PDFs made from the shipments' data. The sign-in and payment pages
# are plain stand-ins: the wallet lists one card, whose last four digits are given at start.
#
# Usage: site.py [--port 8443] [--data FILE] [--card 1234] [--maintenance]
import argparse
import html
import json
import os
import ssl
import subprocess
import tempfile
import threading
import urllib.parse
from datetime import datetime, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

PAGE_SIZE = 10
FARE = 185
LABEL_PRINT = "印刷"          # PublicValue.stClickPost_LabelPrintData.strClickPost_LabelPrint_Print
LABEL_NOT_PRINT = "印刷不可"  # ..._NotPrint (the label has expired)
DELIVERED = "配達完了"        # PublicValue.stShippingStatusData.strDelivered
HONORIFICS = ["", "様", "御中"]

lock = threading.Lock()
options = None
pending = {}


def load():
    if os.path.exists(options.data):
        with open(options.data, encoding="utf-8") as f:
            return json.load(f)
    return {"next_id": 1, "shipments": []}


def save(store):
    with open(options.data, "w", encoding="utf-8") as f:
        json.dump(store, f, ensure_ascii=False, indent=1)


def expired(shipment):
    """A label can be printed up to and including its expiry date."""
    return datetime.strptime(shipment["expires"], "%Y/%m/%d") < datetime.now() - timedelta(days=1)


def page(title, body):
    return ("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>クリックポスト</title></head><body>"
            "<div class=\"header\"><a href=\"/mypage/index\">マイページ</a></div>"
            "<div class=\"page_title\">" + title + "</div>" + body + "</body></html>")


def label_pdf(shipments):
    """A one-page PDF per label set: tracking numbers, zip codes and IDs in Helvetica."""
    lines = ["Click Post label"]
    for s in shipments:
        lines.append("No. %s  ID %d  ZIP %s  %s" % (s["tracking"], s["id"], s["zip"], s["registered"]))
    text = "BT /F1 12 Tf 50 780 Td 16 TL " + " ".join("(%s) '" % l.replace("(", "").replace(")", "") for l in lines) + " ET"
    objects = ["<< /Type /Catalog /Pages 2 0 R >>",
               "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
               "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
               "<< /Length %d >>\nstream\n%s\nendstream" % (len(text), text),
               "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>"]
    out = b"%PDF-1.4\n"
    offsets = []
    for i, o in enumerate(objects, 1):
        offsets.append(len(out))
        out += ("%d 0 obj\n%s\nendobj\n" % (i, o)).encode("latin-1")
    xref = len(out)
    out += ("xref\n0 %d\n0000000000 65535 f \n" % (len(objects) + 1)).encode()
    for off in offsets:
        out += ("%010d 00000 n \n" % off).encode()
    out += ("trailer\n<< /Size %d /Root 1 0 R >>\nstartxref\n%d\n%%%%EOF\n" % (len(objects) + 1, xref)).encode()
    return out


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        if options.verbose:
            super().log_message(fmt, *args)

    # --- plumbing ---------------------------------------------------------------------------
    def send(self, body, status=200, ctype="text/html; charset=utf-8", headers=()):
        data = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(status)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        for k, v in headers:
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(data)

    def redirect(self, location, cookie=None):
        headers = [("Location", location)]
        if cookie:
            headers.append(("Set-Cookie", "cp_session=%s; Path=/; Secure" % cookie))
        self.send("", 302, headers=headers)

    def session(self):
        for part in self.headers.get("Cookie", "").split(";"):
            k, _, v = part.strip().partition("=")
            if k == "cp_session":
                return v
        return None

    def params(self):
        url = urllib.parse.urlsplit(self.path)
        query = dict(urllib.parse.parse_qsl(url.query))
        if self.command == "POST":
            length = int(self.headers.get("Content-Length", 0))
            query.update(urllib.parse.parse_qsl(self.rfile.read(length).decode("utf-8")))
        return url.path, query

    def do_GET(self):
        self.route()

    def do_POST(self):
        self.route()

    def route(self):
        host = self.headers.get("Host", "").split(":")[0]
        path, q = self.params()
        if host == "wallet-link.fep.sbps.jp":
            return self.wallet(q)
        if host == "payments.amazon.co.jp":
            return self.amazon(path, q)
        if host == "login.yahoo.co.jp":
            return self.redirect("https://clickpost.jp/yahoo_logins/authorizing")
        if options.maintenance:
            return self.send(page("メンテナンス中", "<p>ただいまメンテナンス中です。</p>"))
        if path == "/":
            return self.top()
        if path == "/yahoo_logins/authorizing":
            return self.redirect("/mypage/index", "yahoo")
        if path == "/amazon_logins/authorized":
            return self.redirect("/mypage/index", "amazon")
        account = self.session()
        if account is None:
            return self.redirect("/")
        parts = [p for p in path.split("/") if p]
        if path == "/mypage/index":
            return self.mypage(account, int(q.get("page", "1") or 1))
        if path == "/packages/new":
            return self.new_package(account, q) if self.command == "POST" else self.package_form()
        if path in ("/yahoo_wallet/confirm", "/amazon_pay"):
            return self.confirm(account, q)
        if path == "/confirm" and self.command == "POST":
            return self.finalize(account, q)
        if path == "/labels/multiple_print":
            return self.multiple_print(account)
        if len(parts) == 3 and parts[:2] == ["labels", "label"]:
            return self.pdf(account, parts[2])
        if len(parts) == 3 and parts[0] == "packages" and parts[2] == "show_history":
            return self.show_history(account, int(parts[1]))
        if len(parts) == 3 and parts[0] == "labels" and parts[2] == "use_refrain":
            return self.use_refrain(account, int(parts[1]))
        if len(parts) == 2 and parts[0] == "labels":
            return self.label(account, int(parts[1]))
        return self.send(page("エラー", "<p>ページが見つかりません。</p>"), 404)

    # --- clickpost.jp ---------------------------------------------------------------------------
    def shipments(self, account):
        return [s for s in load()["shipments"] if s["account"] == account]

    def shipment(self, account, sid):
        for s in self.shipments(account):
            if s["id"] == sid:
                return s
        return None

    def top(self):
        self.send(page("クリックポスト",
                       "<p><a href=\"/yahoo_logins/authorizing\">Yahoo! JAPAN IDでログイン</a></p>"
                       "<p><a href=\"https://payments.amazon.co.jp/checkout/initiate_auth?return=clickpost\">"
                       "<img src=\"/images/login-amazon.png\" alt=\"Amazonアカウントでログイン\"></a></p>"))

    def mypage(self, account, number):
        rows = sorted(self.shipments(account), key=lambda s: s["id"], reverse=True)
        last = max(1, (len(rows) + PAGE_SIZE - 1) // PAGE_SIZE)
        body = ("<form action=\"/packages/new\" method=\"get\"><input type=\"submit\" value=\"1件申込\"></form>"
                "<form action=\"/labels/multiple_print\" method=\"get\"><input type=\"submit\" value=\"まとめ印字\"></form>"
                "<table class=\"grid\">")
        for s in rows[(number - 1) * PAGE_SIZE:number * PAGE_SIZE]:
            body += ("<tr>"
                     "<td class=\"col_registered_date\">%s</td>"
                     "<td class=\"col_package_number\"><a target=\"_blank\" href=\"https://trackings.post.japanpost.jp/services/srv/search/direct?reqCodeNo1=%s\">%s</a></td>"
                     "<td class=\"col_receiver\"><a href=\"/packages/%d/show_history\">%s</a></td>"
                     "<td class=\"col_print_title\">%s</td>"
                     "<td class=\"col_print_label\">%s</td>"
                     "<td class=\"col_tracking_status\">%s</td>"
                     "<td class=\"col_use_refrain\"><a href=\"/labels/%d/use_refrain\">詳細</a></td>"
                     "</tr>") % (s["registered"], s["tracking"], s["tracking"], s["id"], html.escape(s["name"]),
                                 html.escape(s["title"]), LABEL_NOT_PRINT if expired(s) else LABEL_PRINT,
                                 DELIVERED if s.get("delivered") else "引受前", s["id"])
        body += ("</table><div class=\"pager\"><a class=\"grid-page-end\" href=\"/mypage/index?page=%d&amp;total=45\">最後</a></div>" % last)
        self.send(page("マイページ", body))

    def package_form(self, error=""):
        self.send(page("1件申込",
                       "<p class=\"error\">%s</p>"
                       "<form action=\"/packages/new\" method=\"post\">"
                       "<select id=\"package_saved_address\" name=\"saved_address\"><option value=\"\">選択</option><option value=\"new\">新規</option></select>"
                       "<input type=\"text\" id=\"zip\" name=\"zip\">"
                       "<textarea id=\"package_receiver_address\" name=\"address\"></textarea>"
                       "<input type=\"text\" id=\"package_receiver_name\" name=\"name\">"
                       "<select id=\"package_receiver_honorific\" name=\"honorific\"><option value=\"\"></option><option value=\"様\">様</option><option value=\"御中\">御中</option></select>"
                       "<input type=\"checkbox\" id=\"package_save_address\" name=\"save_address\" value=\"1\">"
                       "<input type=\"text\" id=\"package_print_title\" name=\"title\">"
                       "<input type=\"submit\" value=\"次へ\">"
                       "</form>" % error))

    def new_package(self, account, q):
        zipcode = q.get("zip", "").replace("-", "")
        if not (len(zipcode) == 7 and zipcode.isdigit()) or not q.get("address") or not q.get("name") or not q.get("title"):
            return self.package_form("入力内容に誤りがあります。")
        with lock:
            key = "%d" % (len(pending) + 1)
            pending[key] = {"account": account, "zip": zipcode, "address": q["address"], "name": q["name"],
                            "honorific": q.get("honorific", ""), "title": q["title"], "id": None}
        if account == "amazon":
            pay = ("<div id=\"AmazonPayCV2Button\" onclick=\"location.href='https://payments.amazon.co.jp/checkout?pending=%s'\">Amazon Pay</div>" % key)
        else:
            pay = ("<form action=\"https://wallet-link.fep.sbps.jp/order\" method=\"get\"><input type=\"hidden\" name=\"pending\" value=\"%s\">"
                   "<input type=\"submit\" name=\"create\" value=\"お支払い手続きへ\"></form>" % key)
        self.send(page("内容確認", "<p>%s %s %s%s</p><p>%s</p>%s" % (
            zipcode, html.escape(q["address"]), html.escape(q["name"]), html.escape(q.get("honorific", "")), html.escape(q["title"]), pay)))

    def confirm(self, account, q):
        p = pending.get(q.get("pending", ""))
        if p is None or p["account"] != account:
            return self.send(page("エラー", "<p>支払手続きの確定に失敗しました。</p>"))
        if account == "yahoo" and (q.get("card") != options.card or not q.get("cvv", "").isdigit() or q.get("agree") != "1"):
            return self.redirect("https://wallet-link.fep.sbps.jp/order?pending=" + q.get("pending", ""))
        self.send(page("お支払い確認",
                       "<form action=\"/confirm\" method=\"post\"><input type=\"hidden\" name=\"pending\" value=\"%s\">"
                       "<input type=\"submit\" name=\"continue\" value=\"支払手続きを確定する\"></form>" % q["pending"]))

    def finalize(self, account, q):
        with lock:
            p = pending.get(q.get("pending", ""))
            if p is None or p["account"] != account:
                return self.send(page("エラー", "<p>支払手続きの確定に失敗しました。</p>"))
            if p["id"] is None:
                store = load()
                now = datetime.now()
                sid = store["next_id"]
                store["next_id"] = sid + 1
                store["shipments"].append({
                    "id": sid, "account": account, "tracking": "1801%08d" % sid,
                    "registered": now.strftime("%Y/%m/%d %H:%M"), "expires": (now + timedelta(days=7)).strftime("%Y/%m/%d"),
                    "zip": p["zip"], "address": p["address"], "name": p["name"], "honorific": p["honorific"],
                    "title": p["title"], "fare": FARE, "note": "", "delivered": False})
                save(store)
                p["id"] = sid
        self.redirect("/labels/%d" % p["id"])

    def label(self, account, sid):
        s = self.shipment(account, sid)
        if s is None:
            return self.send(page("エラー", "<p>ラベルが見つかりません。</p>"), 404)
        self.send(page("ラベル印字",
                       "<p>%s</p><input type=\"checkbox\" id=\"print_agree\">"
                       "<input type=\"button\" name=\"pdf\" value=\"PDF作成\" onclick=\"if (document.getElementById('print_agree').checked) window.open('/labels/label/%s')\">"
                       % (s["tracking"], s["tracking"])))

    def multiple_print(self, account):
        items = "".join("<p><input type=\"checkbox\" name=\"ids\" value=\"%d\">%s %s</p>" % (s["id"], s["tracking"], html.escape(s["name"]))
                        for s in sorted(self.shipments(account), key=lambda s: s["id"], reverse=True)
                        if not expired(s))
        self.send(page("まとめ印字", items +
                       "<input type=\"checkbox\" id=\"print_agree\">"
                       "<input type=\"button\" name=\"pdf\" value=\"PDF作成\" onclick=\"var ids = []; "
                       "document.querySelectorAll('input[name=ids]').forEach(function (c) { if (c.checked) ids.push(c.value); }); "
                       "if (ids.length && document.getElementById('print_agree').checked) window.open('/labels/label/M' + ids.join('_'))\">"))

    def pdf(self, account, token):
        mine = self.shipments(account)
        if token.startswith("M"):
            wanted = [int(i) for i in token[1:].split("_") if i.isdigit()]
            chosen = [s for s in mine if s["id"] in wanted]
        else:
            chosen = [s for s in mine if s["tracking"] == token]
        if not chosen:
            return self.send(page("エラー", "<p>ラベルが見つかりません。</p>"), 404)
        self.send(label_pdf(chosen), ctype="application/pdf")

    def show_history(self, account, sid):
        s = self.shipment(account, sid)
        if s is None:
            return self.send(page("エラー", "<p>お届け先が見つかりません。</p>"), 404)
        self.send(page("お届け先情報",
                       "<table><tr><th>郵便番号</th><td class=\"edit_form_input confirm_output\">%s</td></tr>"
                       "<tr><th>住所</th><td class=\"edit_form_input confirm_output\">%s</td></tr>"
                       "<tr><th>氏名</th><td><span class=\"receiver_name\">%s</span><span class=\"receiver_honorific\">%s</span></td></tr></table>"
                       % (s["zip"], html.escape(s["address"]), html.escape(s["name"]), html.escape(s["honorific"]))))

    def use_refrain(self, account, sid):
        s = self.shipment(account, sid)
        if s is None:
            return self.send(page("エラー", "<p>ラベルが見つかりません。</p>"), 404)
        self.send(page("ラベル情報",
                       "<table><tr><th>お問い合わせ番号</th><td><span>%s</span></td></tr>"
                       "<tr><th>運賃</th><td><span>%d円</span></td></tr>"
                       "<tr><th>ラベル有効期限</th><td><span>%s</span></td></tr>"
                       "<tr><th>備考</th><td><span>%s</span></td></tr></table>"
                       % (s["tracking"], s["fare"], s["expires"], html.escape(s["note"]))))

    # --- the payment and sign-in stand-ins --------------------------------------------------------
    def wallet(self, q):
        key = html.escape(q.get("pending", ""))
        self.send("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Yahoo!ウォレット</title></head><body>"
                  "<form action=\"https://clickpost.jp/yahoo_wallet/confirm\" method=\"get\">"
                  "<input type=\"hidden\" name=\"pending\" value=\"%s\">"
                  "<div id=\"wallet-credit-card\"><input type=\"radio\" name=\"card\" id=\"wallet-card-1\" value=\"%s\">"
                  "<label for=\"wallet-card-1\">VISA（下4桁 %s）</label></div>"
                  "<input type=\"password\" id=\"cvv\" name=\"cvv\">"
                  "<select id=\"pay-plan\" name=\"plan\"><option value=\"1\">一括払い</option></select>"
                  "<input type=\"checkbox\" id=\"consent-matters-agree\" name=\"agree\" value=\"1\">"
                  "<button type=\"submit\">次へ</button></form></body></html>" % (key, options.card, options.card))

    def amazon(self, path, q):
        if path.startswith("/checkout/initiate_auth"):
            target, label = "https://clickpost.jp/amazon_logins/authorized", "ログイン"
            hidden = ""
        else:
            target, label = "https://clickpost.jp/amazon_pay", "支払う"
            hidden = "<input type=\"hidden\" name=\"pending\" value=\"%s\">" % html.escape(q.get("pending", ""))
        self.send("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>Amazon Pay</title></head><body>"
                  "<form action=\"%s\" method=\"get\">%s<input type=\"submit\" value=\"%s\"></form></body></html>" % (target, hidden, label))


def main():
    global options
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=8443)
    parser.add_argument("--data", default=os.path.join(os.path.expanduser("~"), ".clickpost-standin.json"))
    parser.add_argument("--card", default="1234")
    parser.add_argument("--maintenance", action="store_true")
    parser.add_argument("--verbose", action="store_true")
    options = parser.parse_args()

    folder = tempfile.mkdtemp()
    cert, key = os.path.join(folder, "cert.pem"), os.path.join(folder, "key.pem")
    names = ["clickpost.jp", "wallet-link.fep.sbps.jp", "payments.amazon.co.jp", "login.yahoo.co.jp"]
    subprocess.run(["openssl", "req", "-x509", "-newkey", "rsa:2048", "-nodes", "-days", "30", "-subj", "/CN=clickpost.jp",
                    "-addext", "subjectAltName=" + ",".join("DNS:" + n for n in names), "-keyout", key, "-out", cert],
                   check=True, stdout=subprocess.DEVNULL, stderr=subprocess.DEVNULL)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    server = ThreadingHTTPServer(("127.0.0.1", options.port), Handler)
    server.socket = context.wrap_socket(server.socket, server_side=True)
    print("clickpost stand-in on https://127.0.0.1:%d (data %s)" % (options.port, options.data), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
