#!/usr/bin/env bash
# Construit l'application et la sert sur http://127.0.0.1:PORT (8080 par défaut) jusqu'à l'arrêt :
# nginx reçoit les requêtes et les passe à fastcgi-mono-server4 (ASP.NET de Mono) sur PORT+1.
set -e
app=$(cd "$(dirname "$0")/src/prjWebCsControleAspNet" && pwd)
port=${1:-8080}
dotnet build "$app" -nologo -v q
tmp=$(mktemp -d)
trap 'exit' INT TERM
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$tmp"' EXIT
fastcgi-mono-server4 /applications=/:"$app" /socket=tcp:127.0.0.1:$((port + 1)) &
cat > "$tmp/nginx.conf" <<CONF
daemon off;
pid $tmp/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    charset utf-8;
    client_body_temp_path $tmp;
    fastcgi_temp_path $tmp;
    server {
        listen 127.0.0.1:$port;
        root $app;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((port + 1));
        }
    }
}
CONF
nginx -c "$tmp/nginx.conf" &
echo "http://127.0.0.1:$port/webPizza.aspx"
wait -n
