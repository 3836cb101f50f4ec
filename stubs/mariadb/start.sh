#!/usr/bin/env bash
# Stand-in do SQL Server: inicia um MariaDB (mariadbd) privado, numa pasta temporária, ouvindo só
# em 127.0.0.1, para a pasta de destino do utilitário (stubs/sample ou uma cópia dela) e os testes.
#
# Uso: stubs/mariadb/start.sh <pasta de destino> [porta]
#   - cria uma base por pasta <destino>/Procs/<UDL>/ (o nome da base é o nome da UDL) e um
#     usuário com senha gerada agora, com acesso a essas bases;
#   - aplica TELVOVIO.ZALRADORAcesso/sql/schema.sql às bases de acesso (BPOACE*), se existirem;
#   - grava <destino>/<UDL>.UDL de cada base e <destino>/MLIB_SECURITY.INI (usuário e senha), onde
#     a camada de dados os procura (pasta do SqlUtil.config);
#   - escreve na saída MARIADB_DIR=, MARIADB_PORT=, MARIADB_SOCKET= (também em $MARIADB_DIR/env).
# Parar: stubs/mariadb/stop.sh <MARIADB_DIR>
set -euo pipefail

DESTINO=$(cd "${1:?uso: start.sh <pasta de destino> [porta]}" && pwd)
PORTA=${2:-$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')}
RAIZ=$(cd "$(dirname "$0")/../.." && pwd)
SCHEMA_ACESSO="$RAIZ/TELVOVIO.ZALRADORAcesso/sql/schema.sql"
USUARIO=telvovio
SENHA=$(head -c 24 /dev/urandom | base64 | tr -dc 'A-Za-z0-9')

DIR=$(mktemp -d /tmp/telvovio-mariadb.XXXXXX)
SOCKET="$DIR/mariadbd.sock"

mariadb-install-db --no-defaults --user=root --datadir="$DIR/data" --auth-root-authentication-method=socket \
    --skip-test-db >"$DIR/install.log" 2>&1
mariadbd --no-defaults --user=root --datadir="$DIR/data" --socket="$SOCKET" --port="$PORTA" \
    --bind-address=127.0.0.1 --skip-name-resolve --pid-file="$DIR/mariadbd.pid" \
    --log-error="$DIR/error.log" </dev/null >/dev/null 2>&1 &
trap 'kill $! 2>/dev/null; echo "Falha ao iniciar o MariaDB; veja $DIR/error.log" >&2' ERR

for _ in $(seq 1 60); do
    mariadb-admin --no-defaults --socket="$SOCKET" -uroot ping >/dev/null 2>&1 && break
    sleep 0.5
done
mariadb-admin --no-defaults --socket="$SOCKET" -uroot ping >/dev/null

sql() { mariadb --no-defaults --socket="$SOCKET" -uroot "$@"; }
sql -e "CREATE USER '$USUARIO'@'127.0.0.1' IDENTIFIED BY '$SENHA';"

for PASTA in "$DESTINO"/Procs/*/; do
    [ -d "$PASTA" ] || continue
    UDL=$(basename "$PASTA")
    sql -e "CREATE DATABASE \`$UDL\` CHARACTER SET utf8mb4; GRANT ALL ON \`$UDL\`.* TO '$USUARIO'@'127.0.0.1';"
    if [[ "$UDL" == BPOACE* ]] && [ -f "$SCHEMA_ACESSO" ]; then
        sql "$UDL" <"$SCHEMA_ACESSO"
    fi
    printf '[oledb]\n; Everything after this line is an OLE DB initstring\nPersist Security Info=False;Data Source=127.0.0.1;Port=%s;Initial Catalog=%s\n' \
        "$PORTA" "$UDL" >"$DESTINO/$UDL.UDL"
done

printf '[SEGURANCA]\nUSUARIO=%s\nSENHA=%s\n' "$USUARIO" "$SENHA" >"$DESTINO/MLIB_SECURITY.INI"
chmod 600 "$DESTINO/MLIB_SECURITY.INI"

printf 'MARIADB_DIR=%s\nMARIADB_PORT=%s\nMARIADB_SOCKET=%s\n' "$DIR" "$PORTA" "$SOCKET" | tee "$DIR/env"
