#!/usr/bin/env python3
"""Stand-in server for the online photo-album service, its sign-in and the update server, which
can't be had here. It answers HTTP requests in proxy form (the full URL in the request line) on a
loopback port; the program runs with http_proxy pointing at it (stubs/with-standin.sh).

It keeps the accounts read from accounts.txt (name, password, numeric space id), sessions by the
cookie BDUSS, and each account's albums and pictures (their bytes) in memory; every account starts
with its default album. Album and picture changes need the owner's session, else they are refused
with the text the program takes as signed out. update.aspx serves the newest build in the update
folder (files named yyyyMMdd.exe) that is later than the asked date, else an empty body.
"""
import argparse
import base64
import json
import os
import re
import secrets
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote_plus, urlsplit

DENIED = "对不起您没有访问该部分内容的权限"
DEFAULT_ALBUM = "默认相册"
HERE = os.path.dirname(os.path.abspath(__file__))

lock = threading.Lock()
accounts = {}   # name -> {"password", "space", "albums": [album]}
sessions = {}   # BDUSS value -> account name
options = None


def new_album(name, desc="", power=0):
    return {"id": secrets.token_hex(6), "name": name, "desc": desc, "power": power, "pics": []}


def load_accounts(path):
    with open(path, encoding="utf-8") as f:
        for line in f:
            fields = line.split()
            if len(fields) == 3 and not fields[0].startswith("#"):
                name, password, space = fields
                accounts[name] = {"name": name, "password": password, "space": space,
                                  "albums": [new_album(DEFAULT_ALBUM)]}


def account_by_space(space):
    return next((a for a in accounts.values() if a["space"] == space), None)


def find(items, key, value):
    return next((i for i in items if i[key] == value), None)


def pic_urls(account, pic):
    return ("http://hiphotos.baidu.com/%s/pic/item/%s.jpg" % (account["space"], pic["id"]),
            "http://hiphotos.baidu.com/%s/abpic/item/%s.jpg" % (account["space"], pic["id"]))


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def log_message(self, fmt, *args):
        if options.verbose:
            super().log_message(fmt, *args)

    def do_GET(self):
        self.handle_request(None)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        self.handle_request(parse_qs(body.decode("utf-8", "replace"), keep_blank_values=True))

    def handle_request(self, form):
        url = urlsplit(self.path)
        host, path = url.hostname or "", url.path
        token = re.search(r"BDUSS=([0-9a-f]+)", self.headers.get("Cookie", ""))
        self.user = sessions.get(token.group(1)) if token else None
        self.cookies = []
        route = getattr(self, "host_" + host.split(".")[0], None)
        with lock:
            answer = route(path, url.query, form) if route else None
        if answer is None:
            self.send(404, b"not found")
        else:
            self.send(200, answer if isinstance(answer, bytes) else answer.encode("utf-8"))

    def send(self, status, data):
        self.send_response(status)
        self.send_header("Content-Type", "image/jpeg" if status == 200 and self.path.endswith(".jpg")
                         else "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        for c in self.cookies:
            self.send_header("Set-Cookie", c)
        self.end_headers()
        self.wfile.write(data)

    def visible(self, account, album):
        return album["power"] == 0 or self.user == account["name"]

    # www.baidu.com/p/{name}: the user's page, which links the user's album space.
    def host_www(self, path, query, form):
        account = accounts.get(unquote_plus(path[3:])) if path.startswith("/p/") else None
        if account:
            return '<script>var home = "http:\\/\\/xiangce.baidu.com\\/public_home\\/user\\/%s";</script>' % account["space"]

    # xiangce.baidu.com/u/{space}: the album list, as the page script's JSON.
    def host_xiangce(self, path, query, form):
        m = re.fullmatch(r"/u/(\d+)", path)
        account = account_by_space(m.group(1)) if m else None
        if not account:
            return None
        albums = [{"album_name": a["name"], "album_picture_total": len(a["pics"]),
                   "picture_cover": pic_urls(account, a["pics"][0])[1] if a["pics"] else "",
                   "album_sign": a["id"]} for a in account["albums"] if self.visible(account, a)]
        return "<html><body><script>var pic = %s;</script></body></html>" % json.dumps(
            {"userAlbumList": albums}, ensure_ascii=False)

    # hi.baidu.com/{space}/...: profile, an album's pictures, album and picture changes.
    def host_hi(self, path, query, form):
        parts = path.strip("/").split("/")
        account = account_by_space(parts[0])
        if not account:
            return None
        if parts[1:] == ["profile"]:
            return '<a href="/%s" title="%s的空间">%s</a>' % (account["space"], account["name"], account["name"])
        if parts[1:3] == ["albumshow", "list"] and len(parts) == 4:
            album = find(account["albums"], "id", parts[3])
            if not album:
                return None
            if not self.visible(account, album):
                return DENIED
            pics = [{"pic_id": p["id"], "pic_name": p["name"], "pic_size": len(p["data"]),
                     "pic_url": pic_urls(account, p)[0], "pic_thumb": pic_urls(account, p)[1]} for p in album["pics"]]
            return json.dumps({"album_desc": album["desc"], "pictures": pics}, ensure_ascii=False)
        if parts[1] == "albumcommit" and form is not None and len(parts) == 3:
            if self.user != account["name"]:
                return DENIED
            action = getattr(self, "commit_" + parts[2], None)
            if action:
                values = {k: v[0] for k, v in form.items()}
                return action(account["albums"], values) or "1"
        return None

    def commit_addalbum(self, albums, f):
        if not f["spAlbumName"] or find(albums, "name", f["spAlbumName"]):
            return "相册名为空或已经存在"
        albums.append(new_album(f["spAlbumName"], f.get("spAlbumDescri", ""), int(f.get("spAlbumPower") or 0)))

    def commit_editalbum(self, albums, f):
        album = find(albums, "name", f["spAlbumName_o"])
        other = find(albums, "name", f["spAlbumName"])
        if not album or not f["spAlbumName"] or (other and other is not album):
            return "相册不存在或新名称已经存在"
        album.update(name=f["spAlbumName"], desc=f.get("spAlbumDescri", ""), power=int(f.get("spAlbumPower") or 0))

    def commit_delalpic(self, albums, f):
        album = find(albums, "id", f["spAlbumID_o"])
        if not album or album["name"] == DEFAULT_ALBUM:
            return "相册不存在或不能删除"
        albums.remove(album)

    def picture(self, albums, album_id, pic_id):
        album = find(albums, "id", album_id)
        pic = find(album["pics"], "id", pic_id) if album else None
        return album, pic

    def commit_editpic(self, albums, f):
        album, pic = self.picture(albums, f["spAlbumID"], f["spPicID"])
        if not pic:
            return "图片不存在"
        pic["name"] = f["spPicName"]

    def commit_delpic(self, albums, f):
        album, pic = self.picture(albums, f["spAlbumID"], f["spPicID"])
        if not pic:
            return "图片不存在"
        album["pics"].remove(pic)

    def commit_movepic(self, albums, f):
        album, pic = self.picture(albums, f["spAlbumID_o"], f["spPicID"])
        target = find(albums, "id", f["spAlbumID"])
        if not pic or not target:
            return "图片或相册不存在"
        album["pics"].remove(pic)
        target["pics"].append(pic)

    def commit_uploadpic(self, albums, f):
        album = find(albums, "id", f["spAlbumID"])
        if not album:
            return "相册不存在"
        album["pics"].append({"id": secrets.token_hex(8), "name": f["spPicName"],
                              "data": base64.b64decode(f["spPicData"])})

    # hiphotos.baidu.com/{space}/pic/item/{id}.jpg and .../abpic/item/{id}.jpg: a picture's bytes.
    def host_hiphotos(self, path, query, form):
        m = re.fullmatch(r"/(\d+)/(?:pic|abpic)/item/([0-9a-f]+)\.jpg", path)
        account = account_by_space(m.group(1)) if m else None
        for album in account["albums"] if account else []:
            pic = find(album["pics"], "id", m.group(2))
            if pic:
                return pic["data"]

    # soft.example/{space}/{id}/{name}: a shared album-drive file, the bytes of that space's picture {id}.
    def host_soft(self, path, query, form):
        m = re.fullmatch(r"/(\d+)/([0-9a-f]+)/[^/]+", path)
        return self.host_hiphotos("/%s/pic/item/%s.jpg" % m.groups(), query, form) if m else None

    # passport.baidu.com/?login (name and password) and /?logout: the session cookie.
    def host_passport(self, path, query, form):
        if query.startswith("login") and form is not None:
            account = accounts.get(form.get("username", [""])[0])
            if not account or account["password"] != form.get("password", [""])[0]:
                return "用户名或密码错误"
            token = secrets.token_hex(16)
            sessions[token] = account["name"]
            self.cookies = ["BDUSS=%s; domain=.baidu.com; path=/" % token]
            return "1"
        if query.startswith("logout"):
            for token, name in list(sessions.items()):
                if name == self.user:
                    del sessions[token]
            self.cookies = ["BDUSS=; domain=.baidu.com; path=/; expires=Thu, 01 Jan 1970 00:00:00 GMT"]
            return "1"

    # update.example/app/update.aspx?date=yyyyMMdd: the newest later build, else nothing.
    def host_update(self, path, query, form):
        if path != "/app/update.aspx":
            return None
        date = parse_qs(query).get("date", ["0"])[0]
        builds = sorted(n for n in os.listdir(options.updates) if re.fullmatch(r"\d{8}\.exe", n) and n[:8] > date) \
            if os.path.isdir(options.updates) else []
        if not builds:
            return b""
        with open(os.path.join(options.updates, builds[-1]), "rb") as f:
            return f.read()


def main():
    global options
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", type=int, default=8765)
    parser.add_argument("--accounts", default=os.path.join(HERE, "accounts.txt"))
    parser.add_argument("--updates", default=os.path.join(HERE, "updates"))
    parser.add_argument("--verbose", action="store_true")
    options = parser.parse_args()
    load_accounts(options.accounts)
    ThreadingHTTPServer(("127.0.0.1", options.port), Handler).serve_forever()


if __name__ == "__main__":
    main()
