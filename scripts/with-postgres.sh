#!/usr/bin/env bash
# Starts a throwaway PostgreSQL 15 on loopback, exports its connection string as
# ConnectionStrings__patientportal, runs the command it is given and stops the server.
# Usage: scripts/with-postgres.sh COMMAND [ARGS...]
set -euo pipefail

bin=/usr/lib/postgresql/15/bin
if [ ! -x "$bin/pg_ctl" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi

# initdb refuses to run as root, so root runs the server as the postgres user, from the server's
# own folder, which that user can enter.
as_server_user() {
  if [ "$(id -u)" = 0 ]; then (cd "$dir" && runuser -u postgres -- "$@"); else "$@"; fi
}

dir=$(mktemp -d)
[ "$(id -u)" = 0 ] && chown postgres "$dir"
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')

stop() {
  as_server_user "$bin/pg_ctl" -D "$dir/data" -m immediate stop >/dev/null 2>&1 || true
  rm -rf "$dir"
}
trap stop EXIT

as_server_user "$bin/initdb" -D "$dir/data" -U postgres --auth=trust >/dev/null
as_server_user "$bin/pg_ctl" -D "$dir/data" -l "$dir/server.log" -w \
  -o "-c listen_addresses=127.0.0.1 -p $port -k $dir" start >/dev/null

export ConnectionStrings__patientportal="Host=127.0.0.1;Port=$port;Username=postgres;Database=patientportal"
"$@"
