"""Local stand-in for the vendor's web APIs that the programs call by host name (HTTPS, 127.0.0.1:443).

The host names are pointed at this machine by /etc/hosts and the certificate is signed by a local CA,
both set up by stubs/start.sh. Every answer is computed from the request:
- GET  /api/v1/utils/obter-data-hora-atual            this machine's current time, {"DateTime": ...}
- GET  /api/v1/htmls/{5|6}                            an e-mail template {"Id","Descricao","TextoHtml"}
- GET  /api/v1/registros/{serie}/{cliente}            licence server: always refuses (404)
- POST /api/v1/recepcao-arquivos/upload               stores the multipart "formFile" in STUBS_UPLOAD_DIR
"""
import datetime
import email
import email.policy
import json
import os
import re
import ssl
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HERE = os.path.dirname(os.path.abspath(__file__))
UPLOAD_DIR = os.environ.get("STUBS_UPLOAD_DIR", os.path.join(HERE, "received"))

TEMPLATES = {
    5: ("XMLs do mês", "<html><body><p>Segue em anexo o arquivo com os XMLs de _var_mes_/_var_ano.</p>"
                       "<p>Mensagem automática, não responda.</p><p>&copy; _var_ano_atual</p></body></html>"),
    6: ("DAS do Simples Nacional", "<html><body><p>Segue em anexo o DAS (PGDAS) de _var_mes_/_var_ano.</p>"
                                   "<p>Mensagem automática, não responda.</p><p>&copy; _var_ano_atual</p></body></html>"),
}


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def answer(self, status, body):
        data = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def body(self):
        if self.headers.get("Transfer-Encoding", "").lower() == "chunked":
            data = b""
            while True:
                size = int(self.rfile.readline().split(b";")[0], 16)
                chunk = self.rfile.read(size + 2)[:size]
                if size == 0:
                    return data
                data += chunk
        return self.rfile.read(int(self.headers.get("Content-Length", 0)))

    def do_GET(self):
        path = self.path.split("?")[0]
        m = re.fullmatch(r"/api/v1/htmls/(\d+)", path)
        if path == "/api/v1/utils/obter-data-hora-atual":
            self.answer(200, {"DateTime": datetime.datetime.now().astimezone().isoformat()})
        elif m and int(m.group(1)) in TEMPLATES:
            n = int(m.group(1))
            self.answer(200, {"Id": n, "Descricao": TEMPLATES[n][0], "TextoHtml": TEMPLATES[n][1]})
        elif m := re.fullmatch(r"/api/v1/registros/(\d+)/(\d+)", path):
            self.answer(404, {"registrado": False, "serie": int(m.group(1)), "cliente": int(m.group(2))})
        else:
            self.answer(404, {"erro": "não encontrado: " + path})

    def do_POST(self):
        path = self.path.split("?")[0]
        data = self.body()
        if path == "/api/v1/recepcao-arquivos/upload":
            self.upload(data)
        else:
            self.answer(404, {"erro": "não encontrado: " + path})

    def upload(self, data):
        head = "Content-Type: %s\r\n\r\n" % self.headers.get("Content-Type", "")
        msg = email.message_from_bytes(head.encode() + data, policy=email.policy.HTTP)
        if not msg.is_multipart():
            return self.answer(400, {"erro": "multipart esperado"})
        fields, files = {}, {}
        for part in msg.iter_parts():
            name = part.get_param("name", header="content-disposition")
            if part.get_filename():
                files[name] = (part.get_filename(), part.get_payload(decode=True))
            else:
                fields[name] = part.get_content()
        if "formFile" not in files:
            return self.answer(400, {"erro": "campo formFile ausente"})
        nome = os.path.basename(fields.get("FileName") or files["formFile"][0])
        os.makedirs(UPLOAD_DIR, exist_ok=True)
        with open(os.path.join(UPLOAD_DIR, nome), "wb") as f:
            f.write(files["formFile"][1])
        self.answer(200, {"arquivo": nome, "tamanho": len(files["formFile"][1])})


class Server(ThreadingHTTPServer):
    def finish_request(self, request, client_address):
        # The TLS handshake runs in the request's own thread, so one slow client holds up no other.
        with self.context.wrap_socket(request, server_side=True) as tls:
            super().finish_request(tls, client_address)


if __name__ == "__main__":
    server = Server(("127.0.0.1", 443), Handler)
    server.context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    server.context.load_cert_chain(sys.argv[1], sys.argv[2])
    server.serve_forever()
