#!/bin/bash
# Stand-in for the mail server of the e-mail alerts: Debian's aiosmtpd on 127.0.0.1:${PECOD_SMTP_PORT:-2525}
# with STARTTLS (certificate from tls-cert.sh; TLS 1.0 allowed, which Mono's SmtpClient speaks), storing
# every message it receives in a Maildir ($PECOD_STUBS_DIR/mail). It accepts one login, user
# ${PECOD_SMTP_USER:-pecod} with password ${PECOD_SMTP_PASS:-pecod}
# and refuses any other with 535, as a real server does. Preferences' e-mail tab points at it
# (server localhost, that port, that user and password).
set -euo pipefail
D=${PECOD_STUBS_DIR:-/tmp/pecod-stubs}
"$(dirname "$0")/tls-cert.sh"
exec /usr/bin/python3 -c '
import ssl, sys, time
from aiosmtpd.controller import Controller
from aiosmtpd.handlers import Mailbox
from aiosmtpd.smtp import AuthResult
def check(server, session, envelope, mechanism, data):
    return AuthResult(success=(data.login.decode(), data.password.decode()) == (sys.argv[5], sys.argv[6]), handled=False)
ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
ctx.minimum_version = ssl.TLSVersion.TLSv1
ctx.set_ciphers("DEFAULT:@SECLEVEL=0")
ctx.load_cert_chain(sys.argv[1], sys.argv[2])
Controller(Mailbox(sys.argv[3]), hostname="127.0.0.1", port=int(sys.argv[4]), server_kwargs={"tls_context": ctx, "authenticator": check}).start()
while True: time.sleep(3600)' "$D/cert.pem" "$D/key.pem" "$D/mail" "${PECOD_SMTP_PORT:-2525}" "${PECOD_SMTP_USER:-pecod}" "${PECOD_SMTP_PASS:-pecod}"
