#!/usr/bin/env bash
# Builds ForumPortal and serves it on 127.0.0.1: nginx in front of fastcgi-mono-server4 (IIS's stand-in here).
# Usage: ./start.sh [run-folder] [port]   (defaults: ../forumportal-run and 8080)
# A new run folder is made from web/ with the sample forum database in bbs/data/dvbbs.mdb;
# later starts keep it as the site left it and only refresh its bin/.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run=$(realpath -m "${1:-$here/../forumportal-run}")
port=${2:-8080}

flock -o /tmp/forumportal-build.lock dotnet build "$here/ForumPortal.slnx" -c Release -nologo -v quiet
if [ ! -d "$run" ]; then
	cp -r "$here/web" "$run"
	mkdir -p "$run/bbs/data"
	sqlite3 "$run/bbs/data/dvbbs.mdb" < "$here/stubs/dvbbs.sql"
fi
mkdir -p "$run/bin"
find "$here" -path "$here/tests" -prune -o -path '*/bin/Release/net48/*.dll' -exec cp {} "$run/bin/" \;

state=$(mktemp -d /tmp/forumportal.XXXXXX)
fcgiport=$(python3 -c 'import socket; s=socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
cat > "$state/nginx.conf" <<CONF
daemon off; pid $state/nginx.pid; error_log $state/nginx.err;
events {}
http {
  access_log off;
  client_body_temp_path $state/nb; fastcgi_temp_path $state/nf; proxy_temp_path $state/np;
  uwsgi_temp_path $state/nu; scgi_temp_path $state/ns;
  server {
    listen 127.0.0.1:$port;
    root $run;
    location / {
      fastcgi_pass 127.0.0.1:$fcgiport;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$run" /socket=tcp:127.0.0.1:$fcgiport &
fcgi=$!
nginx -c "$state/nginx.conf" &
web=$!
trap 'kill $fcgi $web 2>/dev/null; wait; rm -rf "$state"' EXIT
trap 'exit 0' INT TERM
echo "ForumPortal: http://127.0.0.1:$port/ (run folder $run)"
wait -n
