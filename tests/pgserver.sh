#!/bin/bash
# Starts PostgreSQL (Debian's postgresql package) on $PGHOST:$PGPORT for the libpq test, unless it
# runs already, as superuser $PGUSER with trust, and creates the table that the test reads.
bin=$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)
dir=/tmp/lorlarel-ndk-pg-$PGPORT
as() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
if ! "$bin/pg_isready" -q; then
  if [ ! -s "$dir/PG_VERSION" ]; then
    mkdir -p "$dir" && { [ "$(id -u)" != 0 ] || chown postgres "$dir"; }
    as "$bin/initdb" -A trust -U "$PGUSER" -D "$dir" >/dev/null || exit 1
  fi
  as "$bin/pg_ctl" -D "$dir" -o "-h $PGHOST -p $PGPORT -k $dir" -l "$dir/log" -w start >/dev/null || exit 1
fi
"$bin/psql" -q -c "SET client_min_messages = warning; CREATE TABLE IF NOT EXISTS ndk_rows (uid int PRIMARY KEY, name text);
  INSERT INTO ndk_rows VALUES (1, 'one'), (2, 'two'), (3, 'three') ON CONFLICT DO NOTHING;" >/dev/null
