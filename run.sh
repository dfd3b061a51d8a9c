#!/usr/bin/env bash
# Builds and runs the sales reporting site on this machine: PostgreSQL, Mono's FastCGI server
# (in IIS's place) behind nginx on 127.0.0.1.  Usage: ./run.sh start | stop | test
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=/tmp/sales-reporting
PORT=${PORT:-8085}
FCGI_PORT=${FCGI_PORT:-9005}
URL=http://127.0.0.1:$PORT
export MONO_IOMAP=all
mkdir -p "$RUN/mail" "$RUN/nginx"

build() {
    dotnet build "$ROOT/src/BriroTec.csproj" -nologo -v q
}

start_db() {
    V=$(ls /usr/lib/postgresql | sort -n | tail -1)
    pg_lsclusters -h | grep -q "^$V main" || pg_createcluster "$V" main >/dev/null
    pg_ctlcluster "$V" main start 2>/dev/null || true
    for i in $(seq 30); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done
    if [ -z "$(su postgres -c "psql -tAc \"SELECT 1 FROM pg_database WHERE datname='salesreport'\"")" ]; then
        su postgres -c "psql -qc \"CREATE ROLE sales LOGIN PASSWORD 'sales'\"" 2>/dev/null || true
        su postgres -c "psql -qc 'CREATE DATABASE salesreport OWNER sales'"
        for f in schema seed; do
            PGPASSWORD=sales psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U sales -d salesreport -f "$ROOT/db/$f.sql" >/dev/null
        done
    fi
}

start_web() {
    stop_web
    sed -e "s#@RUN@#$RUN#g; s#@WEB@#$ROOT/web#g; s#@PORT@#$PORT#g; s#@FCGI_PORT@#$FCGI_PORT#g" \
        "$ROOT/conf/nginx.conf" > "$RUN/nginx.conf"
    nohup fastcgi-mono-server4 /applications=/:"$ROOT/web" /socket=tcp:127.0.0.1:$FCGI_PORT \
        > "$RUN/fastcgi.log" 2>&1 &
    echo $! > "$RUN/fastcgi.pid"
    nginx -c "$RUN/nginx.conf"
    for i in $(seq 120); do
        curl -sf -o /dev/null "$URL/Login.aspx" && return 0
        sleep 1
    done
    echo "The site did not answer; see $RUN/fastcgi.log" >&2
    return 1
}

stop_web() {
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
    [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null || true
    rm -f "$RUN/nginx.pid" "$RUN/fastcgi.pid"
    sleep 1
}

case "$1" in
    start)
        build
        start_db
        start_web
        echo "Site: $URL/Login.aspx  (sign in as admin@example.com / Admin@123)"
        ;;
    stop)
        stop_web
        ;;
    test)
        build
        start_db
        start_web
        dotnet build "$ROOT/tests/SiteTests/SiteTests.csproj" -nologo -v q
        RUNNER=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3" -name xunit.console.exe -path '*net472*' | head -1)
        set +e
        SITE_URL=$URL MAIL_DIR=$RUN/mail mono "$RUNNER" "$ROOT/tests/SiteTests/bin/SiteTests.dll" -noshadow | tee "$RUN/tests.log"
        set -e
        stop_web
        summary=$(grep -E 'Total: [0-9]+' "$RUN/tests.log" | tail -1)
        total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
        failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
        errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
        skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
        [ -n "$total" ] || { echo "0 passed, 1 failed"; exit 1; }
        failed=$((failed + errors))
        echo "$((total - failed - skipped)) passed, $failed failed"
        [ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
        ;;
    *)
        echo "usage: $0 start | stop | test" >&2
        exit 2
        ;;
esac
