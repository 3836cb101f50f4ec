#!/usr/bin/env bash
# Para o MariaDB iniciado por stubs/mariadb/start.sh e apaga a sua pasta temporária.
# Uso: stubs/mariadb/stop.sh <MARIADB_DIR>
set -euo pipefail
DIR=${1:?uso: stop.sh <MARIADB_DIR>}
if [ -f "$DIR/mariadbd.pid" ]; then
    kill "$(cat "$DIR/mariadbd.pid")" 2>/dev/null || true
    # o mariadbd apaga o arquivo de pid ao terminar
    for _ in $(seq 1 150); do
        [ -f "$DIR/mariadbd.pid" ] || break
        sleep 0.2
    done
fi
rm -rf "$DIR"
