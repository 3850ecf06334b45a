#!/usr/bin/python3
"""Stands in for Google's servers that the service calls: OAuth 2.0 sign-in and token endpoints
(accounts.google.com, oauth2.googleapis.com), Drive v3 (www.googleapis.com: about, files, uploads)
and the GA4 Measurement Protocol collect endpoint (www.google-analytics.com). The service reaches it
through the CCA_GOOGLE_URL setting.

Everything it knows is kept as files in the data folder:
  tokens.json        codes, access tokens and refresh tokens it issued
  files/<id>.json    Drive metadata of each file or folder, files/<id>.data its content
  uploads/<id>.json  resumable upload sessions, uploads/<id>.data the bytes received so far
  collect.jsonl      one line per analytics request received

Sign-in needs no password: the authorization page sends the browser straight back to redirect_uri
with a fresh code for the account named by login_hint (or --email).

Usage: google_apis.py --data <folder> [--port <port, 0 = any free one>] [--email <account>]
The port it listens on is written to <folder>/port.
"""

import argparse
import json
import os
import re
import secrets
import threading
import time
import urllib.parse
from datetime import datetime, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

FOLDER = "application/vnd.google-apps.folder"
TOKEN_LIFETIME = 3599
CODE_LIFETIME = 600
DEFAULT_PAGE_SIZE = 100
LOCK = threading.Lock()
DATA = ""
DEFAULT_EMAIL = ""


class ApiError(Exception):
    def __init__(self, status, body):
        super().__init__(status)
        self.status = status
        self.body = body


def drive_error(status, reason, message):
    return ApiError(status, {"error": {"code": status, "message": message,
                                       "errors": [{"domain": "global", "reason": reason, "message": message}]}})


def oauth_error(error, description):
    return ApiError(400, {"error": error, "error_description": description})


def now_iso():
    return datetime.now(timezone.utc).strftime("%Y-%m-%dT%H:%M:%S.%f")[:-3] + "Z"


def new_id():
    return secrets.token_urlsafe(24)


# ---------------------------------------------------------------- storage

def path(*parts):
    return os.path.join(DATA, *parts)


def read_json(file, default):
    try:
        with open(file, encoding="utf-8") as stream:
            return json.load(stream)
    except FileNotFoundError:
        return default


def write_json(file, value):
    os.makedirs(os.path.dirname(file), exist_ok=True)
    with open(file, "w", encoding="utf-8") as stream:
        json.dump(value, stream)


def load_tokens():
    return read_json(path("tokens.json"), {"codes": {}, "access": {}, "refresh": {}})


def save_tokens(tokens):
    write_json(path("tokens.json"), tokens)


def all_files():
    folder = path("files")
    if not os.path.isdir(folder):
        return []
    return [read_json(os.path.join(folder, name), None) for name in sorted(os.listdir(folder)) if name.endswith(".json")]


def load_file(file_id):
    if not re.fullmatch(r"[A-Za-z0-9_-]+", file_id):
        return None
    return read_json(path("files", file_id + ".json"), None)


def display_name(email):
    return email.split("@")[0].replace(".", " ").title()


# ---------------------------------------------------------------- Drive search (the q parameter)

TOKEN = re.compile(r"\s*(?:(?P<str>'(?:[^'\\]|\\.)*')|(?P<op>!=|=|\(|\))|(?P<word>[A-Za-z_][A-Za-z0-9_]*))")


def tokenize(query):
    tokens, position, query = [], 0, query.strip()
    while position < len(query):
        match = TOKEN.match(query, position)
        if not match:
            raise drive_error(400, "invalid", "Invalid Value")
        position = match.end()
        if match.group("str") is not None:
            tokens.append(("str", re.sub(r"\\(.)", r"\1", match.group("str")[1:-1])))
        elif match.group("op") is not None:
            tokens.append(("op", match.group("op")))
        else:
            tokens.append(("word", match.group("word")))
    return tokens


class Search:
    """Parses a Drive query (and/or/not, parentheses, 'x' in parents, sharedWithMe, name/mimeType
    =, != and contains, trashed/starred = true/false) into a predicate over a file."""

    def __init__(self, query):
        self.tokens = tokenize(query)
        self.position = 0
        self.predicate = self.parse_or() if self.tokens else (lambda file, user: True)
        if self.position != len(self.tokens):
            raise drive_error(400, "invalid", "Invalid Value")

    def peek(self, kind=None, value=None):
        if self.position >= len(self.tokens):
            return False
        token = self.tokens[self.position]
        return (kind is None or token[0] == kind) and (value is None or token[1].lower() == value.lower())

    def take(self, kind=None, value=None):
        if not self.peek(kind, value):
            raise drive_error(400, "invalid", "Invalid Value")
        self.position += 1
        return self.tokens[self.position - 1][1]

    def parse_or(self):
        left = self.parse_and()
        while self.peek("word", "or"):
            self.take()
            right = self.parse_and()
            left = (lambda a, b: lambda file, user: a(file, user) or b(file, user))(left, right)
        return left

    def parse_and(self):
        left = self.parse_not()
        while self.peek("word", "and"):
            self.take()
            right = self.parse_not()
            left = (lambda a, b: lambda file, user: a(file, user) and b(file, user))(left, right)
        return left

    def parse_not(self):
        if self.peek("word", "not"):
            self.take()
            inner = self.parse_not()
            return lambda file, user: not inner(file, user)
        if self.peek("op", "("):
            self.take()
            inner = self.parse_or()
            self.take("op", ")")
            return inner
        return self.parse_term()

    def parse_term(self):
        if self.peek("str"):
            parent = self.take()
            self.take("word", "in")
            self.take("word", "parents")
            return lambda file, user: parent in file.get("parents", []) and (parent != "root" or owner(file) == user)
        field = self.take("word")
        if field == "sharedWithMe":
            return lambda file, user: owner(file) != user
        operator = self.take("word", "contains") if self.peek("word", "contains") else self.take("op")
        if field in ("trashed", "starred"):
            value = self.take("word").lower() == "true"
            return lambda file, user: (bool(file.get(field)) == value) == (operator == "=")
        if field not in ("name", "mimeType") or operator not in ("=", "!=", "contains"):
            raise drive_error(400, "invalid", "Invalid Value")
        value = self.take("str")
        if operator == "contains":
            # Drive matches the start of the name or of one of its words, ignoring case.
            return lambda file, user: any(word.startswith(value.lower())
                                          for word in [file.get(field, "").lower()] + re.split(r"[\s._-]+", file.get(field, "").lower()))
        return lambda file, user: (file.get(field) == value) == (operator == "=")


def owner(file):
    return file["owners"][0]["emailAddress"]


def visible(file, user):
    return owner(file) == user or user in [permission.get("emailAddress") for permission in file.get("permissions", [])]


# ---------------------------------------------------------------- the file resource

def resource(file, user, base):
    result = dict(file)
    result["owners"] = [dict(entry, me=entry["emailAddress"] == user) for entry in file["owners"]]
    result.pop("permissions", None)
    if file["mimeType"].startswith("image/"):
        # The thumbnail of an image is the image itself, served without sign-in as Google's are.
        result["thumbnailLink"] = base + "/thumbnails/" + file["id"]
    return result


def create_file(user, metadata, content, upload_type=None):
    parents = metadata.get("parents") or ["root"]
    for parent in parents:
        folder = load_file(parent) if parent != "root" else None
        if parent != "root" and (folder is None or not visible(folder, user) or folder["mimeType"] != FOLDER):
            raise drive_error(404, "notFound", "File not found: %s." % parent)
    permissions = metadata.get("permissions") or []
    permissions = [permissions] if isinstance(permissions, dict) else permissions
    stamp = now_iso()
    file = {
        "kind": "drive#file",
        "id": new_id(),
        "name": metadata.get("name") or "Untitled",
        "mimeType": metadata.get("mimeType") or upload_type or "application/octet-stream",
        "parents": parents,
        "owners": [{"kind": "drive#user", "displayName": display_name(user), "emailAddress": user}],
        "permissions": permissions,
        "shared": any(permission.get("emailAddress") not in (None, user) for permission in permissions),
        "starred": bool(metadata.get("starred", False)),
        "trashed": bool(metadata.get("trashed", False)),
        "createdTime": stamp,
        "modifiedTime": metadata.get("modifiedTime") or stamp,
    }
    if metadata.get("appProperties"):
        file["appProperties"] = metadata["appProperties"]
    if file["mimeType"] != FOLDER:
        file["size"] = str(len(content))
        with open(path("files", file["id"] + ".data"), "wb") as stream:
            stream.write(content)
    write_json(path("files", file["id"] + ".json"), file)
    return file


# ---------------------------------------------------------------- HTTP

class Handler(BaseHTTPRequestHandler):
    server_version = "GoogleApisStandIn/1.0"
    protocol_version = "HTTP/1.1"

    def log_message(self, format, *args):
        with open(path("requests.log"), "a", encoding="utf-8") as stream:
            stream.write("%s %s\n" % (self.log_date_time_string(), format % args))

    def do_GET(self):
        self.handle_request("GET")

    def do_POST(self):
        self.handle_request("POST")

    def do_PUT(self):
        self.handle_request("PUT")

    def handle_request(self, method):
        url = urllib.parse.urlsplit(self.path)
        self.query = {key: values[0] for key, values in urllib.parse.parse_qs(url.query, keep_blank_values=True).items()}
        self.body = self.read_body()
        self.base = "http://" + (self.headers.get("Host") or "127.0.0.1")
        routes = [
            ("GET", r"/o/oauth2/v2/auth", self.authorize),
            ("POST", r"/token", self.token),
            ("POST", r"/mp/collect", self.collect),
            ("GET", r"/thumbnails/([^/]+)", self.thumbnail),
            ("GET", r"/drive/v3/about", self.about),
            ("GET", r"/drive/v3/files", self.list_files),
            ("POST", r"/drive/v3/files", self.create_metadata),
            ("GET", r"/drive/v3/files/([^/]+)", self.get_file),
            ("POST", r"/upload/drive/v3/files", self.start_upload),
            ("PUT", r"/upload/drive/v3/files", self.upload_chunk),
        ]
        try:
            for route_method, pattern, action in routes:
                match = re.fullmatch(pattern, url.path)
                if match and route_method == method:
                    with LOCK:
                        action(*match.groups())
                    return
            raise drive_error(404, "notFound", "Not Found")
        except ApiError as error:
            self.send(error.status, json.dumps(error.body).encode(), "application/json")

    def read_body(self):
        if "chunked" not in (self.headers.get("Transfer-Encoding") or "").lower():
            return self.rfile.read(int(self.headers.get("Content-Length") or 0))
        body = b""
        while True:
            size = int(self.rfile.readline().split(b";")[0], 16)
            if size == 0:
                while self.rfile.readline() not in (b"\r\n", b"\n", b""):
                    pass
                return body
            body += self.rfile.read(size)
            self.rfile.readline()

    def send(self, status, body=b"", content_type="application/json", headers=()):
        self.send_response(status)
        for name, value in headers:
            self.send_header(name, value)
        if body or status not in (204, 308):
            self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def send_json(self, value, status=200, headers=()):
        self.send(status, json.dumps(value).encode(), "application/json; charset=UTF-8", headers)

    def parameters(self):
        """OAuth parameters, from the query string or a form body."""
        values = dict(self.query)
        if self.body and "x-www-form-urlencoded" in (self.headers.get("Content-Type") or ""):
            values.update({key: items[0] for key, items in urllib.parse.parse_qs(self.body.decode()).items()})
        return values

    def user(self):
        """The account of the access token in the Authorization header or access_token parameter."""
        header = self.headers.get("Authorization") or ""
        token = header[7:] if header.startswith("Bearer ") else self.query.get("access_token", "")
        entry = load_tokens()["access"].get(token)
        if entry is None or entry["expires"] < time.time():
            raise drive_error(401, "authError", "Invalid Credentials")
        return entry["email"]

    # ---- OAuth 2.0

    def authorize(self):
        values = self.parameters()
        if not values.get("client_id") or not values.get("redirect_uri") or values.get("response_type") != "code":
            self.send(400, b"Error 400: invalid_request", "text/plain")
            return
        tokens = load_tokens()
        code = "4/" + new_id()
        tokens["codes"][code] = {"email": values.get("login_hint") or DEFAULT_EMAIL,
                                 "client_id": values["client_id"], "redirect_uri": values["redirect_uri"],
                                 "offline": values.get("access_type") == "offline",
                                 "scope": values.get("scope", ""), "expires": time.time() + CODE_LIFETIME}
        save_tokens(tokens)
        answer = {"code": code, "scope": values.get("scope", "")}
        if "state" in values:
            answer["state"] = values["state"]
        separator = "&" if "?" in values["redirect_uri"] else "?"
        self.send(302, b"", headers=[("Location", values["redirect_uri"] + separator + urllib.parse.urlencode(answer))])

    def token(self):
        values = self.parameters()
        tokens = load_tokens()
        grant = values.get("grant_type")
        if not values.get("client_id"):
            raise oauth_error("invalid_request", "Could not determine client ID from request.")
        if grant == "authorization_code":
            entry = tokens["codes"].pop(values.get("code", ""), None)
            save_tokens(tokens)
            if entry is None or entry["expires"] < time.time() or entry["client_id"] != values["client_id"]:
                raise oauth_error("invalid_grant", "Malformed auth code.")
            if entry["redirect_uri"] != values.get("redirect_uri"):
                raise oauth_error("redirect_uri_mismatch", "Bad Request")
            refresh = "1//" + new_id() if entry["offline"] else None
            if refresh:
                tokens["refresh"][refresh] = {"email": entry["email"], "client_id": entry["client_id"], "scope": entry["scope"]}
        elif grant == "refresh_token":
            refresh = values.get("refresh_token")
            if not refresh:
                raise oauth_error("invalid_request", "Missing required parameter: refresh_token")
            entry = tokens["refresh"].get(refresh)
            if entry is None or entry["client_id"] != values["client_id"]:
                raise oauth_error("invalid_grant", "Token has been expired or revoked.")
            refresh = None
        else:
            raise oauth_error("unsupported_grant_type", "Invalid grant_type: %s" % grant)
        access = "ya29." + new_id()
        tokens["access"][access] = {"email": entry["email"], "expires": time.time() + TOKEN_LIFETIME}
        save_tokens(tokens)
        answer = {"access_token": access, "expires_in": TOKEN_LIFETIME, "scope": entry["scope"], "token_type": "Bearer"}
        if refresh:
            answer["refresh_token"] = refresh
        self.send_json(answer)

    # ---- GA4 Measurement Protocol

    def collect(self):
        try:
            body = json.loads(self.body or b"{}")
        except ValueError:
            body = self.body.decode(errors="replace")
        with open(path("collect.jsonl"), "a", encoding="utf-8") as stream:
            stream.write(json.dumps({"received": now_iso(), "measurement_id": self.query.get("measurement_id"),
                                     "body": body}) + "\n")
        self.send(204)

    # ---- Drive v3

    def about(self):
        user = self.user()
        self.send_json({"user": {"kind": "drive#user", "displayName": display_name(user), "me": True, "emailAddress": user}})

    def list_files(self):
        user = self.user()
        search = Search(self.query.get("q", ""))
        found = [file for file in all_files() if visible(file, user) and search.predicate(file, user)]
        found.sort(key=lambda file: (file["mimeType"] != FOLDER, file["name"].lower()))
        size = int(self.query.get("pageSize") or 0)
        size = size if size > 0 else DEFAULT_PAGE_SIZE
        start = int(self.query.get("pageToken") or 0)
        answer = {"kind": "drive#fileList", "incompleteSearch": False,
                  "files": [resource(file, user, self.base) for file in found[start:start + size]]}
        if start + size < len(found):
            answer["nextPageToken"] = str(start + size)
        self.send_json(answer)

    def create_metadata(self):
        user = self.user()
        try:
            metadata = json.loads(self.body or b"{}")
        except ValueError:
            raise drive_error(400, "parseError", "Parse Error")
        self.send_json(resource(create_file(user, metadata, b""), user, self.base))

    def get_file(self, file_id):
        user = self.user()
        file = load_file(file_id)
        if file is None or not visible(file, user):
            raise drive_error(404, "notFound", "File not found: %s." % file_id)
        if self.query.get("alt") == "media":
            if file["mimeType"] == FOLDER:
                raise drive_error(403, "fileNotDownloadable", "Only files with binary content can be downloaded.")
            with open(path("files", file_id + ".data"), "rb") as stream:
                self.send(200, stream.read(), file["mimeType"])
            return
        self.send_json(resource(file, user, self.base))

    def thumbnail(self, file_id):
        file = load_file(file_id)
        if file is None or not file["mimeType"].startswith("image/"):
            raise drive_error(404, "notFound", "Not Found")
        with open(path("files", file_id + ".data"), "rb") as stream:
            self.send(200, stream.read(), file["mimeType"])

    def start_upload(self):
        user = self.user()
        if self.query.get("uploadType") != "resumable" or "upload_id" in self.query:
            raise drive_error(400, "badRequest", "Invalid upload request")
        try:
            metadata = json.loads(self.body or b"{}")
        except ValueError:
            raise drive_error(400, "parseError", "Parse Error")
        session = new_id()
        write_json(path("uploads", session + ".json"), {
            "user": user, "metadata": metadata, "type": self.headers.get("X-Upload-Content-Type"),
            "length": int(self.headers.get("X-Upload-Content-Length") or -1)})
        open(path("uploads", session + ".data"), "wb").close()
        location = self.base + "/upload/drive/v3/files?uploadType=resumable&upload_id=" + session
        self.send(200, b"", headers=[("Location", location)])

    def upload_chunk(self):
        session = self.query.get("upload_id", "")
        state = read_json(path("uploads", session + ".json"), None) if re.fullmatch(r"[A-Za-z0-9_-]+", session) else None
        if state is None:
            raise drive_error(404, "notFound", "Upload session not found")
        data_file = path("uploads", session + ".data")
        received = os.path.getsize(data_file)
        match = re.fullmatch(r"bytes (\d+)-(\d+)/(\d+)", self.headers.get("Content-Range") or "")
        if not match or int(match.group(1)) != received or int(match.group(2)) - int(match.group(1)) + 1 != len(self.body):
            raise drive_error(400, "badContent", "Invalid Content-Range")
        total = int(match.group(3))
        if state["length"] >= 0 and total != state["length"]:
            raise drive_error(400, "badContent", "Content length does not match X-Upload-Content-Length")
        with open(data_file, "ab") as stream:
            stream.write(self.body)
        received += len(self.body)
        if received < total:
            self.send(308, b"", headers=[("Range", "bytes=0-%d" % (received - 1))])
            return
        with open(data_file, "rb") as stream:
            content = stream.read()
        file = create_file(state["user"], state["metadata"], content, state["type"])
        os.remove(data_file)
        os.remove(path("uploads", session + ".json"))
        self.send_json(resource(file, state["user"], self.base))


def main():
    global DATA, DEFAULT_EMAIL
    parser = argparse.ArgumentParser(description="Stand-in for Google sign-in, Drive v3 and GA4 collect.")
    parser.add_argument("--data", required=True)
    parser.add_argument("--port", type=int, default=9480)
    parser.add_argument("--email", default="drive.user@example.com")
    arguments = parser.parse_args()
    DATA, DEFAULT_EMAIL = os.path.abspath(arguments.data), arguments.email
    for folder in ("files", "uploads"):
        os.makedirs(path(folder), exist_ok=True)
    server = ThreadingHTTPServer(("127.0.0.1", arguments.port), Handler)
    with open(path("port"), "w") as stream:
        stream.write(str(server.server_address[1]))
    server.serve_forever()


if __name__ == "__main__":
    main()
