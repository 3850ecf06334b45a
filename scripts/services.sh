#!/usr/bin/env bash
# Starts the servers the service talks to, on loopback, with their data in a folder of their own.
# Source it, then call start_services <folder>; stop_services stops what it started.
# The servers beside PostgreSQL are in services.d/, a file each.
# Exports CCA_PG_ADMIN (a connection string of the PostgreSQL superuser), used by the tests;
# create_database <name> makes the service's database, used by scripts/start.sh.

CCA_PG_PORT=${CCA_PG_PORT:-5433}
CCA_PG_PASSWORD=${CCA_PG_PASSWORD:-postgres}
CCA_PIDS=()

start_postgres() {
    local dir=$1/pg pgbin
    pgbin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
    mkdir -p "$dir"
    chown postgres: "$dir"
    if [ ! -f "$dir/data/PG_VERSION" ]; then
        echo "$CCA_PG_PASSWORD" > "$dir/pwfile"
        chown postgres: "$dir/pwfile"
        runuser -u postgres -- "$pgbin/initdb" -D "$dir/data" -U postgres --auth-local=trust \
            --auth-host=scram-sha-256 --pwfile="$dir/pwfile" -E UTF8 --locale=C.UTF-8 >/dev/null
    fi
    runuser -u postgres -- "$pgbin/pg_ctl" -D "$dir/data" -l "$dir/log" -w \
        -o "-p $CCA_PG_PORT -h 127.0.0.1 -k $dir" start >/dev/null
    CCA_PG_DIR=$dir
    CCA_PG_BIN=$pgbin
    export CCA_PG_ADMIN="Host=127.0.0.1;Port=$CCA_PG_PORT;Username=postgres;Password=$CCA_PG_PASSWORD"
}

# create_database <name>: creates the database with the schema and seed rows, unless it exists.
create_database() {
    local name=$1
    if ! runuser -u postgres -- psql -h "$CCA_PG_DIR" -p "$CCA_PG_PORT" -U postgres -tAc \
            "SELECT 1 FROM pg_database WHERE datname = '$name'" | grep -q 1; then
        runuser -u postgres -- psql -h "$CCA_PG_DIR" -p "$CCA_PG_PORT" -U postgres -q -c "CREATE DATABASE $name"
        runuser -u postgres -- psql -h "$CCA_PG_DIR" -p "$CCA_PG_PORT" -U postgres -q -v ON_ERROR_STOP=1 \
            -d "$name" -f "$CCA_ROOT/src/Database/CreateDatabase.sql" >/dev/null
    fi
}

start_services() {
    local starter
    start_postgres "$1" || return 1
    for starter in "${CCA_STARTERS[@]}"; do
        "$starter" "$1" || return 1
    done
}

stop_services() {
    local pid
    for pid in "${CCA_PIDS[@]}"; do kill "$pid" 2>/dev/null || true; done
    [ -n "${CCA_PG_DIR:-}" ] && runuser -u postgres -- "$CCA_PG_BIN/pg_ctl" -D "$CCA_PG_DIR/data" -m fast -w stop >/dev/null
    return 0
}

CCA_ROOT=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)

# Each file of services.d adds the start function of one more server to CCA_STARTERS; a start
# function takes the state folder, starts its server in the background, adds the process id to
# CCA_PIDS and exports the settings that point the service at it.
CCA_STARTERS=()
for service_file in "$CCA_ROOT"/scripts/services.d/*.sh; do
    if [ -e "$service_file" ]; then
        source "$service_file"
    fi
done
