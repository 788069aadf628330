#!/usr/bin/env bash
# FTP server for the call-recording player's tests (tests/CysaNor.Tests/Dialer): Debian's
# python3-pyftpdlib on 127.0.0.1:2121, with two users and their folders under /srv/cysanor-ftp:
#   gravacao/gravacao -> host/     the recording host  (<type>/<project>/<date>/<file>)
#   gateway/gateway   -> gateway/  the gateways        (<type>/<project>/copy_pending|copy_success/<date>/<file>)
# Installs what it lacks and starts the server once; running it again changes nothing.
set -euo pipefail
ROOT=/srv/cysanor-ftp
PORT=2121
if ! /usr/bin/python3 -c 'import pyftpdlib' 2>/dev/null; then
  export DEBIAN_FRONTEND=noninteractive
  apt-get install -y -qq python3-pyftpdlib >/dev/null 2>&1 || { apt-get update -qq; apt-get install -y -qq python3-pyftpdlib >/dev/null; }
fi
mkdir -p "$ROOT/host" "$ROOT/gateway"
chmod 777 "$ROOT/host" "$ROOT/gateway"
if (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null; then
  exit 0
fi
cat > "$ROOT/server.py" <<PY
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer
authorizer = DummyAuthorizer()
authorizer.add_user("gravacao", "gravacao", "$ROOT/host", perm="elradfmw")
authorizer.add_user("gateway", "gateway", "$ROOT/gateway", perm="elradfmw")
handler = FTPHandler
handler.authorizer = authorizer
handler.passive_ports = range(30000, 30100)
FTPServer(("127.0.0.1", $PORT), handler).serve_forever()
PY
nohup /usr/bin/python3 "$ROOT/server.py" >"$ROOT/server.log" 2>&1 &
for i in $(seq 1 50); do
  (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null && exit 0
  sleep 0.2
done
echo "ftp.sh: the FTP server did not start; see $ROOT/server.log" >&2
exit 1
