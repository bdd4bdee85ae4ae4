#!/bin/sh
# Stand-in for the vendor's MySQL server: starts Debian's MariaDB on 127.0.0.1:3306 (no systemd)
# and loads stubs/schema.sql. Run as root.
set -e
service mariadb start >/dev/null
mysql < "$(dirname "$0")/schema.sql"
