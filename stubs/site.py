# Stand-in for the site olx.com.ar, on 127.0.0.1 at the port given on the command line:
# /list?q=KEYWORD&page=N lists the ads whose title holds the keyword, two a page, and
# /item/ID is an ad's page with its seller's name and phone (some ads have none).
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

ADS = [("1", "Bicicleta rodado 29", "Ana Gomez", "11 5555-0101"), ("2", "Bicicleta de paseo", "Luis Perez", "351 555-0102"),
       ("3", "Heladera", "Marta Diaz", "11 5555-0103"), ("4", "Bicicleta infantil", "Jorge Ruiz", ""),
       ("5", "Casco de bicicleta", "Sofia Lopez", "261 555-0105")]


class Site(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlparse(self.path)
        if url.path == "/list":
            query = parse_qs(url.query)
            page = int(query["page"][0])
            found = [ad for ad in ADS if query["q"][0].lower() in ad[1].lower()][page * 2 - 2:page * 2]
            body = "".join(f'<a class="ad" data-id="{ad[0]}" href="/item/{ad[0]}">{ad[1]}</a>' for ad in found)
        else:
            body = "".join(f'<h1>{ad[1]}</h1><span class="name">{ad[2]}</span>' + (f'<span class="phone">{ad[3]}</span>' if ad[3] else "")
                           for ad in ADS if url.path == "/item/" + ad[0])
        self.send_response(200)
        self.end_headers()
        self.wfile.write(f"<html><body>{body}</body></html>".encode())


ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Site).serve_forever()
