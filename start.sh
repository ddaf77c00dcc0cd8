#!/bin/bash
# Serves the site on http://127.0.0.1:8080/ until stopped: builds it, then starts the
# stand-in for the outside sites (stubs/standin.py), fastcgi-mono-server4 with http_proxy
# pointing at the stand-in, and nginx in front of it.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$(mktemp -d)
dotnet build SearchWeb -v q -nologo
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
python3 stubs/standin.py 8081 &
(cd SearchWeb && http_proxy=http://127.0.0.1:8081 MONO_IOMAP=all exec fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:8082) &
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  client_body_temp_path $RUN; fastcgi_temp_path $RUN; proxy_temp_path $RUN; uwsgi_temp_path $RUN; scgi_temp_path $RUN;
  server {
    listen 127.0.0.1:8080;
    root $ROOT/SearchWeb;
    location = / { rewrite ^ /index.aspx last; }
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:8082;
    }
  }
}
CONF
nginx -p "$RUN" -c "$RUN/nginx.conf" -g 'daemon off;' &
echo "Serving http://127.0.0.1:8080/ (Ctrl+C stops)"
wait
