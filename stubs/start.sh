#!/usr/bin/env bash
# Sets up and starts the local stand-in servers (see README, "Local stand-in servers"); safe to run again.
# Run as root: installs Debian packages, adds /etc/hosts entries, trusts a local CA, binds port 443.
set -euo pipefail
cd "$(dirname "$0")/server"
HOSTS="geral-api.updates.example tabelas-api.example tables-api.example files-api.example licencas-api.example"
CERTS=certs
RUN=run
CA_TRUSTED=/usr/local/share/ca-certificates/zenroren-stubs-ca.crt

need=""
for p in python3-aiosmtpd openssl ca-certificates ca-certificates-mono curl; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get update
  apt-get install -y $need
fi

for h in $HOSTS; do
  awk -v h="$h" '$1 == "127.0.0.1" { for (i = 2; i <= NF; i++) if ($i == h) f = 1 } END { exit !f }' /etc/hosts \
    || echo "127.0.0.1 $h" >> /etc/hosts
done

# The CA and the server certificate (every host name and localhost as DNS SANs), made once and again
# when the host list changes. Kept out of git.
mkdir -p "$CERTS" "$RUN"
restart=0
if [ ! -f "$CERTS/ca.crt" ]; then
  # A name of its own each time: Mono's store finds an issuer by name and keeps the CAs made before.
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Zenroren stubs local CA $(openssl rand -hex 6)" \
    -keyout "$CERTS/ca.key" -out "$CERTS/ca.crt" 2>/dev/null
  rm -f "$CERTS/hosts"
fi
if [ "$(cat "$CERTS/hosts" 2>/dev/null)" != "localhost $HOSTS" ]; then
  san="DNS:localhost"
  for h in $HOSTS; do san="$san,DNS:$h"; done
  openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" -keyout "$CERTS/server.key" -out "$CERTS/server.csr" 2>/dev/null
  printf 'subjectAltName=%s\nbasicConstraints=CA:FALSE\nextendedKeyUsage=serverAuth\n' "$san" > "$CERTS/server.ext"
  openssl x509 -req -in "$CERTS/server.csr" -CA "$CERTS/ca.crt" -CAkey "$CERTS/ca.key" -CAcreateserial \
    -days 825 -sha256 -extfile "$CERTS/server.ext" -out "$CERTS/server.crt" 2>/dev/null
  echo "localhost $HOSTS" > "$CERTS/hosts"
  restart=1   # running servers restart with the new certificate
fi
if ! cmp -s "$CERTS/ca.crt" "$CA_TRUSTED"; then
  cp "$CERTS/ca.crt" "$CA_TRUSTED"
  update-ca-certificates >/dev/null   # ca-certificates-mono's hook imports it into Mono's store
fi

# start NAME SCRIPT: runs /usr/bin/python3 SCRIPT in the background unless its recorded process still runs.
start() {
  local pidfile="$RUN/$1.pid" pid
  pid=$(cat "$pidfile" 2>/dev/null || true)
  if [ -n "$pid" ] && tr '\0' ' ' 2>/dev/null < "/proc/$pid/cmdline" | grep -q "python3 $2 "; then
    [ "$restart" = 1 ] || return 0
    kill "$pid"
    while kill -0 "$pid" 2>/dev/null; do sleep 0.1; done
  fi
  setsid /usr/bin/python3 "$2" "$CERTS/server.crt" "$CERTS/server.key" </dev/null >"$RUN/$1.log" 2>&1 &
  echo $! > "$pidfile"
}
start https server.py
start smtp smtp.py

for i in $(seq 1 50); do
  if curl -sf -o /dev/null https://geral-api.updates.example/api/v1/utils/obter-data-hora-atual \
     && (exec 3<>/dev/tcp/127.0.0.1/2525 && head -c3 <&3 | grep -q 220) 2>/dev/null; then
    echo "stand-in servers up: https://{$(echo $HOSTS | tr ' ' ,)}:443, smtp://localhost:2525"
    exit 0
  fi
  sleep 0.2
done
echo "stand-in servers did not answer; logs in $(pwd)/$RUN" >&2
exit 1
