#!/usr/bin/env python3
"""Stand-in for the touch panel that 调试›上传 (UploadPrj) sends the build to; the panel itself is not here.
Listens on 127.0.0.1:<port>, takes everything a sender writes up to the end of its stream as one file, saves it
as <file>, and answers as the panel does ("ok!Client send message successful!", with the byte count).
Start: python3 stubs/panel.py [port] [file]    (defaults: 6000, panel_received.zip); stop it with Ctrl+C."""
import socket
import sys

port = int(sys.argv[1]) if len(sys.argv) > 1 else 6000
path = sys.argv[2] if len(sys.argv) > 2 else "panel_received.zip"
server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
server.bind(("127.0.0.1", port))
server.listen(1)
print("listening on 127.0.0.1:%d" % port, flush=True)
while True:
    conn, _ = server.accept()
    with conn:
        data = b""
        while True:
            chunk = conn.recv(65536)
            if not chunk:
                break
            data += chunk
        with open(path, "wb") as f:
            f.write(data)
        print("received %d bytes into %s" % (len(data), path), flush=True)
        conn.sendall(("ok!Client send message successful! (%d bytes)" % len(data)).encode())
