#!/bin/sh
# Creates the PostgreSQL role and database of CYVETODb.config.xml and loads schema.sql, then the
# business tables of the parts (every 0*/db/*.sql of the project, in part order).
# Safe to run again. Run as root (it starts the cluster and uses the postgres account) or as a
# user that may run "su postgres". Settings can be changed through the environment:
#   CYVETO_DB=cyveto CYVETO_DB_USER=cyveto CYVETO_DB_PASSWORD=cyveto PG_VERSION=15 PG_CLUSTER=main
set -e
DB=${CYVETO_DB:-cyveto}
DBUSER=${CYVETO_DB_USER:-cyveto}
DBPASSWORD=${CYVETO_DB_PASSWORD:-cyveto}
PGVER=${PG_VERSION:-15}
PGCLUSTER=${PG_CLUSTER:-main}
HERE=$(cd "$(dirname "$0")" && pwd)

# start the cluster if it is not running
if command -v pg_ctlcluster >/dev/null 2>&1; then
    pg_ctlcluster "$PGVER" "$PGCLUSTER" status >/dev/null 2>&1 || pg_ctlcluster "$PGVER" "$PGCLUSTER" start
fi

# psql as postgres, run from a directory postgres can read
aspg() {
    (cd /tmp && su postgres -c "psql -v ON_ERROR_STOP=1 -X -q $*")
}

aspg "-c \"do \\\$\\\$ begin
    if not exists (select 1 from pg_roles where rolname = '$DBUSER') then
        create role \\\"$DBUSER\\\" login password '$DBPASSWORD';
    else
        alter role \\\"$DBUSER\\\" login password '$DBPASSWORD';
    end if;
end \\\$\\\$;\""

if [ "$(cd /tmp && su postgres -c "psql -X -tA -c \"select 1 from pg_database where datname = '$DB'\"")" != "1" ]; then
    aspg "-c 'create database \"$DB\" owner \"$DBUSER\" encoding ''UTF8'' template template0'"
fi

# the schema is loaded as the application role, so it owns its objects
PGPASSWORD="$DBPASSWORD" psql -v ON_ERROR_STOP=1 -X -q -h 127.0.0.1 -U "$DBUSER" -d "$DB" -f "$HERE/schema.sql"
for f in "$HERE"/../../0*/db/*.sql; do
    [ -f "$f" ] || continue
    [ "$(cd "$(dirname "$f")" && pwd)/$(basename "$f")" = "$HERE/schema.sql" ] && continue
    PGPASSWORD="$DBPASSWORD" psql -v ON_ERROR_STOP=1 -X -q -h 127.0.0.1 -U "$DBUSER" -d "$DB" -f "$f"
done
echo "database $DB ready (user $DBUSER on 127.0.0.1)"
