#!/bin/sh
# Makes the self-signed certificate for localhost (DNS:localhost, IP:127.0.0.1) that the replacement
# of the Places web service (stubs/PlacesServer) serves on https://localhost:443, and adds it to this
# machine's trusted roots so that the code's own requests validate it unchanged.
# Run as root. Running it again keeps the certificate and changes nothing.
set -e
dir=$(cd "$(dirname "$0")" && pwd)/PlacesServer
pfx=$dir/localhost.pfx
trusted=/usr/local/share/ca-certificates/places-localhost.crt
command -v openssl >/dev/null && command -v update-ca-certificates >/dev/null ||
    { apt-get update && apt-get install -y openssl ca-certificates; }
tmp=$(mktemp -d)
trap 'rm -rf "$tmp"' EXIT
if [ ! -f "$pfx" ]; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj /CN=localhost \
        -addext "subjectAltName=DNS:localhost,IP:127.0.0.1" \
        -addext "extendedKeyUsage=serverAuth" \
        -keyout "$tmp/key" -out "$tmp/crt" 2>/dev/null
    openssl pkcs12 -export -inkey "$tmp/key" -in "$tmp/crt" -out "$pfx" -passout pass:
fi
openssl pkcs12 -in "$pfx" -nokeys -passin pass: | openssl x509 -out "$tmp/crt"
if ! cmp -s "$tmp/crt" "$trusted"; then
    cp "$tmp/crt" "$trusted"
    update-ca-certificates >/dev/null
fi
echo "certificate: $pfx (trusted as $trusted)"
