"""Local stand-in SMTP server (aiosmtpd, localhost:2525) for the programs' e-mails.

Offers STARTTLS with TLS 1.0 allowed (Mono's SmtpClient speaks no newer TLS) and requires it; offers no
AUTH, so clients send without logging in. Each message received is saved as a .eml file in
STUBS_MAIL_DIR. Started by stubs/start.sh with the certificate and key it generates.
"""
import os
import signal
import ssl
import sys
import time

from aiosmtpd.controller import Controller

MAIL_DIR = os.environ.get("STUBS_MAIL_DIR", os.path.join(os.path.dirname(os.path.abspath(__file__)), "mail"))


class Handler:
    async def handle_EHLO(self, server, session, envelope, hostname, responses):
        session.host_name = hostname
        return [r for r in responses if not r.startswith("250-AUTH")]

    async def handle_DATA(self, server, session, envelope):
        os.makedirs(MAIL_DIR, exist_ok=True)
        nome = "%s-%d.eml" % (time.strftime("%Y%m%d%H%M%S"), time.time_ns() % 1000000000)
        with open(os.path.join(MAIL_DIR, nome), "wb") as f:
            f.write(envelope.original_content or envelope.content)
        return "250 Message accepted for delivery"


if __name__ == "__main__":
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.minimum_version = ssl.TLSVersion.TLSv1
    context.set_ciphers("DEFAULT:@SECLEVEL=0")
    context.load_cert_chain(sys.argv[1], sys.argv[2])
    controller = Controller(Handler(), hostname="localhost", port=2525, tls_context=context, require_starttls=True)
    controller.start()
    signal.pause()
