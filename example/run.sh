#!/usr/bin/env bash
# Serves the example page at http://127.0.0.1:$PORT/ (default 8080): fastcgi-mono-server4 on $PORT+1 behind nginx.
set -e
cd "$(dirname "$0")/.."
PORT=${PORT:-8080}
command -v fastcgi-mono-server4 nginx >/dev/null || { apt-get update; DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete mono-fastcgi-server4 nginx-light; }
dotnet build src
site=$(mktemp -d); chmod 755 "$site"
mkdir -p "$site/bin" "$site/ig_common/20043/scripts"
cp example/Default.aspx "$site"
cp src/bin/Debug/net48/*.dll "$site/bin"
cp src/ig_webtoolbar2_2.js stubs/ig_csom.js "$site/ig_common/20043/scripts"
cat > "$site/nginx.conf" <<CONF
daemon off; pid $site/nginx.pid; error_log stderr;
events {}
http {
	include /etc/nginx/mime.types; access_log off;
	server {
		listen 127.0.0.1:$PORT; root $site; index Default.aspx;
		location ~ \.aspx\$ { include /etc/nginx/fastcgi_params; fastcgi_param PATH_INFO ""; fastcgi_param SCRIPT_FILENAME $site\$fastcgi_script_name; fastcgi_pass 127.0.0.1:$((PORT + 1)); }
	}
}
CONF
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((PORT + 1)) &
trap 'kill $!' EXIT
nginx -c "$site/nginx.conf"
