#!/usr/bin/env bash
# Starts the service with its database and the servers it talks to, all on loopback.
# Data (database, Windows-like folders) is kept in .run/ of the checkout; Ctrl+C stops everything.
set -eu
source "$(dirname "$0")/services.sh"
state=${CCA_STATE:-$CCA_ROOT/.run}
mkdir -p "$state"
chmod 755 "$state"
trap stop_services EXIT
start_services "$state"
create_database cloudconnectagent

# The folders Windows names in these variables (see Pathfinder).
mkdir -p "$state/ProgramFiles" "$state/ProgramFilesX86" "$state/ProgramData"
export ProgramFiles="$state/ProgramFiles" ProgramData="$state/ProgramData"
# The local group of scan accounts that the installer makes (see stubs/DirectoryServices).
mkdir -p "$state/ProgramData/LocalAccounts" && touch "$state/ProgramData/LocalAccounts/CloudConnectAgentFTPUsers.group"
export ConnectionStrings__PostgreSqlConnection="Host=127.0.0.1;Port=$CCA_PG_PORT;Database=cloudconnectagent;Username=postgres;Password=$CCA_PG_PASSWORD"

cd "$CCA_ROOT/src"
env "ProgramFiles(x86)=$state/ProgramFilesX86" dotnet run "$@"
