# Stand-in for the site olx.com.ar, on 127.0.0.1 at the port given on the command line:
# /list?q=KEYWORD&page=N lists the ads whose title holds the keyword, a few a page, and
# /item/ID is an ad's page with its seller's name and phone (some ads have none).
import sys
from html import escape
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

ADS = [
    ("1", "Bicicleta rodado 29", "Ana Gomez", "11 5555-0101"),
    ("2", "Bicicleta de paseo", "Luis Perez", "351 555-0102"),
    ("3", "Heladera con freezer", "Marta Diaz", "11 5555-0103"),
    ("4", "Bicicleta infantil", "Jorge Ruiz", ""),
    ("5", "Casco para bicicleta", "Sofia Lopez", "261 555-0105"),
    ("6", "Mesa de roble", "Pablo Sosa", "11 5555-0106"),
]
PER_PAGE = 2


class Site(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        query = parse_qs(url.query)
        if url.path == "/list":
            keyword = query.get("q", [""])[0].lower()
            page = int(query.get("page", ["1"])[0])
            found = [ad for ad in ADS if keyword in ad[1].lower()][(page - 1) * PER_PAGE:page * PER_PAGE]
            body = "".join(f'<a class="ad" data-id="{id}" href="/item/{id}">{escape(title)}</a>' for id, title, _, _ in found)
        else:
            ad = next((ad for ad in ADS if url.path == "/item/" + ad[0]), None)
            if ad is None:
                return self.send_error(404)
            phone = f'<span class="phone">{ad[3]}</span>' if ad[3] else ""
            body = f'<h1>{escape(ad[1])}</h1><span class="name">{escape(ad[2])}</span>{phone}'
        data = f"<html><body>{body}</body></html>".encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, *args):
        pass


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Site).serve_forever()
