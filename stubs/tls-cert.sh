#!/bin/bash
# Stand-in helper for the SMTP and update-server stand-ins: makes one self-signed certificate for
# localhost, 127.0.0.1 and updates.example, and has the system and Mono (cert-sync) trust it.
set -euo pipefail
D=${PECOD_STUBS_DIR:-/tmp/pecod-stubs}
mkdir -p "$D"
if [ ! -f "$D/cert.pem" ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 30 -subj "/CN=localhost" \
    -addext "subjectAltName=DNS:localhost,DNS:updates.example,IP:127.0.0.1" \
    -addext "basicConstraints=critical,CA:TRUE" \
    -keyout "$D/key.pem" -out "$D/cert.pem" 2>/dev/null
  cp "$D/cert.pem" /usr/local/share/ca-certificates/pecod-stubs.crt
  update-ca-certificates >/dev/null 2>&1
  cert-sync /etc/ssl/certs/ca-certificates.crt >/dev/null
fi
