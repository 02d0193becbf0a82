#!/usr/bin/env bash
# Builds, then serves src/ with fastcgi-mono-server4 behind nginx on 127.0.0.1:$PORT until stopped.
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q OptionValueCalculator.csproj
run=$(mktemp -d)
chmod 755 $run
cat > $run/nginx.conf <<CONF
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:${PORT:-8080};
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME $PWD/src\$fastcgi_script_name;
            fastcgi_pass unix:$run/socket;
        }
    }
}
CONF
# umask 0: nginx's workers run as another user when it is started as root.
(umask 0; exec fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=unix /filename=$run/socket) &
mono=$!
nginx -c $run/nginx.conf -g 'daemon off;' &
nginx=$!
trap 'kill $nginx $mono; wait; rm -rf $run' EXIT
trap 'exit 143' INT TERM
echo "Serving http://127.0.0.1:${PORT:-8080}/Trading/OptionValueCalculator.aspx"
wait
