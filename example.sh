#!/usr/bin/env bash
# Serves src/Samples/CollapsiblePanel/Example in Mono's ASP.NET: fastcgi-mono-server4 behind nginx,
# on http://127.0.0.1:${PORT:-8080}/, in the foreground; both servers stop when this script ends.
set -euo pipefail
cd "$(dirname "$0")"
example=$PWD/src/Samples/CollapsiblePanel/Example
port=${PORT:-8080}
fastcgi_port=${FASTCGI_PORT:-$((port + 1000))}
dotnet build src/Samples/CollapsiblePanel/Source -o "$example/bin"

tmp=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$tmp"' EXIT
trap 'exit 0' INT TERM
cat > "$tmp/nginx.conf" <<CONF
daemon off;
pid $tmp/nginx.pid;
error_log stderr;
events {}
http {
	access_log off;
	client_body_temp_path $tmp/body;
	fastcgi_temp_path $tmp/fastcgi;
	proxy_temp_path $tmp/proxy;
	uwsgi_temp_path $tmp/uwsgi;
	scgi_temp_path $tmp/scgi;
	server {
		listen 127.0.0.1:$port;
		root $example;
		location / {
			index Default.aspx;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:$fastcgi_port;
		}
	}
}
CONF
fastcgi-mono-server4 /applications=/:"$example" /socket=tcp:127.0.0.1:$fastcgi_port &
nginx -p "$tmp" -c "$tmp/nginx.conf" &
echo "Serving http://127.0.0.1:$port/"
wait
