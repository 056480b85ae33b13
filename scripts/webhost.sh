#!/usr/bin/env bash
# The web host of the web parts: nginx in front of fastcgi-mono-server4, on loopback.
#   webhost.sh start WEB_ROOT PORT   serves WEB_ROOT on 127.0.0.1:PORT (FastCGI on PORT+1000), in the background
#   webhost.sh stop PORT             stops what start started on PORT
set -eu
cmd=$1
port=${@: -1}
run=/tmp/webhost-$port
fcgi=$((port + 1000))

stop() {
	for p in nginx fastcgi; do
		[ -f "$run/$p.pid" ] && kill "$(cat "$run/$p.pid")" 2>/dev/null || true
		rm -f "$run/$p.pid"
	done
}

case $cmd in
start)
	root=$(cd "$2" && pwd)
	# fastcgi-mono-server4 drops the charset of the part's responseEncoding: nginx adds it to text/html
	# alone (and warns that it names text/html, which charset_types always holds, again)
	charset=$(sed -n 's/.*responseEncoding="\([^"]*\)".*/\1/p' "$root/Web.config")
	stop
	mkdir -p "$run"
	cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
	access_log off;
	charset ${charset:-off};
	charset_types text/html;
	client_max_body_size 20m;
	client_body_temp_path $run/body;
	fastcgi_temp_path $run/fastcgi;
	proxy_temp_path $run/proxy;
	uwsgi_temp_path $run/uwsgi;
	scgi_temp_path $run/scgi;
	server {
		listen 127.0.0.1:$port;
		location / {
			root $root;
			index Default.aspx;
			fastcgi_pass 127.0.0.1:$fcgi;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
		}
	}
}
CONF
	setsid fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$fcgi \
		> "$run/fastcgi.log" 2>&1 < /dev/null &
	echo $! > "$run/fastcgi.pid"
	nginx -c "$run/nginx.conf" -p "$run"
	for _ in $(seq 1 60); do
		(exec 3<>/dev/tcp/127.0.0.1/$fcgi) 2>/dev/null && exit 0
		sleep 0.5
	done
	echo "webhost: fastcgi-mono-server4 did not start on $fcgi (see $run/fastcgi.log)" >&2
	exit 1
	;;
stop)
	stop
	;;
esac
