#!/bin/bash
# Stand-in for the update server that UpdateChecker reads (https://updates.example/...): maps
# updates.example to 127.0.0.1 and serves the folder $PECOD_STUBS_DIR/www over HTTPS on port 443.
# The version log lives at www/PeCODPro/RegisteredUpdates/verLog.html, one <li>version|date|hash|changes</li> a line.
set -euo pipefail
D=${PECOD_STUBS_DIR:-/tmp/pecod-stubs}
"$(dirname "$0")/tls-cert.sh"
grep -q "updates.example" /etc/hosts || echo "127.0.0.1 updates.example" >> /etc/hosts
mkdir -p "$D/www/PeCODPro/RegisteredUpdates"
cd "$D/www"
exec /usr/bin/python3 -c '
import http.server, ssl, sys
httpd = http.server.HTTPServer(("127.0.0.1", 443), http.server.SimpleHTTPRequestHandler)
ctx = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
ctx.load_cert_chain(sys.argv[1], sys.argv[2])
httpd.socket = ctx.wrap_socket(httpd.socket, server_side=True)
httpd.serve_forever()' "$D/cert.pem" "$D/key.pem"
