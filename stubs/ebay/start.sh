#!/usr/bin/env bash
# Starts the eBay stand-in on 127.0.0.1:PORT (default 8080): builds it, makes a CA and a
# certificate for the eBay hosts (once), trusts the CA in Mono's store, then runs the server.
set -e
dir=$(cd "$(dirname "$0")" && pwd)
port=${1:-8080}
certs="$dir/bin/certs"
dotnet build "$dir/ebay.csproj" -o "$dir/bin" -nologo -v q >/dev/null
if [ ! -f "$certs/server.p12" ]; then
	mkdir -p "$certs"
	cd "$certs"
	openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=eBay stand-in CA $(date +%s%N)" -keyout ca.key -out ca.crt 2>/dev/null
	openssl req -newkey rsa:2048 -nodes -subj "/CN=*.ebay.com" -keyout server.key -out server.csr 2>/dev/null
	printf 'subjectAltName=DNS:*.ebay.com,DNS:*.ebay.ca,DNS:*.ebay.co.uk,DNS:*.ebay.com.au,DNS:*.ebaymotors.com\nbasicConstraints=CA:FALSE\nextendedKeyUsage=serverAuth\n' > server.ext
	openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 3650 -extfile server.ext -out server.crt 2>/dev/null
	openssl pkcs12 -export -in server.crt -inkey server.key -out server.p12 -passout pass:ebay -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1
fi
# Mono's store is left holding this CA alone (each CA has a name of its own, as the store files
# them by name)
cert-sync --user "$certs/ca.crt" >/dev/null
exec mono "$dir/bin/ebay.exe" "$port" "$dir/ebay-data.txt" "$certs/server.p12" ebay
