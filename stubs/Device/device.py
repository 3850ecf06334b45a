#!/usr/bin/python3
# Stand-in for a printer (MFP): the SOAP 1.2 services that the service calls on it, device_control
# (the operations of DeviceControlClient) and device information (DeviceInformationClient), on
# http://<address>:9090 and https://<address>:9091 under /ws/km-wsdl/information/. The cloud settings
# bodies travel encrypted the way DeviceControlCryptography does it. Its http port also hands out
# the revocation list of the test authority that signed its https certificate (--crl), which the
# service's chain check fetches.
import argparse
import base64
import hashlib
import itertools
import os
import ssl
import threading
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

from cryptography.hazmat.primitives import padding
from cryptography.hazmat.primitives.ciphers import Cipher, algorithms, modes

SOAP = "http://www.w3.org/2003/05/soap-envelope"
WSA = "http://www.w3.org/2005/08/addressing"
XENC = "http://www.w3.org/2001/04/xmlenc#"
CONTROL = "http://www.cydalio.com/ws/km-wsdl/information/device_control"
INFORMATION = "http://www.cydalio.com/ws/km-wsdl/information/device_information"
SERVICES = {"/ws/km-wsdl/information/device_control": CONTROL,
            "/ws/km-wsdl/information/device_information": INFORMATION}
# The body key, from the same values as Key.ServiceKey and Key.KmwsdlKey of the service.
KEY = hashlib.sha256(("SERVICE_KEY_PLACEHOLDER" + "km-wsdl").encode()).digest()
ENCRYPTED_REQUESTS = {"set_cloud_interface_information", "add_cloud_access_account_information"}
ENCRYPTED_REPLIES = {"get_cloud_interface_information", "get_cloud_access_account_information_list"}
ET.register_namespace("s", SOAP)
ET.register_namespace("a", WSA)


class Fault(Exception):
    def __init__(self, subcode, reason):
        super().__init__(reason)
        self.subcode = subcode


def decrypt(body):
    value = body.find(f"{{{XENC}}}CipherData/{{{XENC}}}CipherValue")
    if body.tag != f"{{{XENC}}}EncryptedData" or value is None:
        raise Fault("a:InvalidMessageInformationHeader", "The body is not encrypted.")
    data = base64.b64decode(value.text)
    decryptor = Cipher(algorithms.AES(KEY), modes.CBC(data[:16])).decryptor()
    unpadder = padding.PKCS7(128).unpadder()
    plain = unpadder.update(decryptor.update(data[16:]) + decryptor.finalize()) + unpadder.finalize()
    return ET.fromstring(plain)


def encrypt(body):
    iv = os.urandom(16)
    padder = padding.PKCS7(128).padder()
    plain = padder.update(ET.tostring(body, encoding="utf-8")) + padder.finalize()
    encryptor = Cipher(algorithms.AES(KEY), modes.CBC(iv)).encryptor()
    encrypted = ET.Element(f"{{{XENC}}}EncryptedData", Type=XENC + "Element", Id="Body")
    value = ET.SubElement(ET.SubElement(encrypted, f"{{{XENC}}}CipherData"), f"{{{XENC}}}CipherValue")
    value.text = base64.b64encode(iv + encryptor.update(plain) + encryptor.finalize()).decode()
    return encrypted


def element(namespace, name, *children, text=None):
    result = ET.Element(f"{{{namespace}}}{name}")
    result.text = text
    result.extend(child for child in children if child is not None)
    return result


class Printer:
    """What the printer keeps: its names, the cloud interface settings and the cloud access accounts."""

    def __init__(self, model_name, host_name, version):
        self.model_name, self.host_name, self.version = model_name, host_name, version
        self.lock = threading.Lock()
        self.interface = None
        self.accounts = []
        self.enumerations = {}
        self.handles = itertools.count(1)

    def answer(self, namespace, operation, body):
        if namespace == INFORMATION and operation == "GetDeviceIdentificationInformation":
            return element(INFORMATION, operation + "Response", element(INFORMATION, "Information", element(
                INFORMATION, "UniqueInformation", element(INFORMATION, "HostName", text=self.host_name))))
        handler = getattr(self, operation, None) if namespace == CONTROL else None
        if handler is None:
            raise Fault("a:ActionNotSupported", f"The action {namespace}/{operation} is not supported.")
        if body.tag != f"{{{CONTROL}}}{operation}Request":
            raise Fault("a:InvalidMessageInformationHeader", f"{operation} does not take {body.tag}.")
        with self.lock:
            result, *values = handler(body)
        return element(CONTROL, operation + "Response", element(CONTROL, "result", text=result), *values)

    def get_service_information(self, body):
        return ("SUCCESS", element(CONTROL, "model_name", text=self.model_name),
                element(CONTROL, "version", text=self.version))

    def set_cloud_interface_information(self, body):
        self.interface = body.find(f"{{{CONTROL}}}cloud_interface_information")
        return ("SUCCESS",) if self.interface is not None else ("PARAMETER_ERROR",)

    def get_cloud_interface_information(self, body):
        return "SUCCESS", self.interface

    def add_cloud_access_account_information(self, body):
        self.accounts.extend(body.findall(f"{{{CONTROL}}}cloud_access_account_information"))
        return ("SUCCESS",)

    def create_cloud_access_account_information_enumeration(self, body):
        # number is the page size; 0 lists every account on one page.
        size = int(body.findtext(f"{{{CONTROL}}}number") or 0) or max(len(self.accounts), 1)
        handle = str(next(self.handles))
        self.enumerations[handle] = [self.accounts[i:i + size] for i in range(0, len(self.accounts), size)]
        return "SUCCESS", element(CONTROL, "enumeration", text=handle)

    def get_cloud_access_account_information_list(self, body):
        pages = self.enumerations.get(body.findtext(f"{{{CONTROL}}}enumeration"))
        if pages is None:
            return ("PARAMETER_ERROR",)
        page = pages.pop(0) if pages else []
        return ("SUCCESS" if pages else "ALL_GET_COMPLETE", *page)

    def destroy_cloud_access_account_information_enumeration(self, body):
        found = self.enumerations.pop(body.findtext(f"{{{CONTROL}}}enumeration"), None)
        return ("SUCCESS",) if found is not None else ("PARAMETER_ERROR",)


def handler_for(printer, crl):
    class Handler(BaseHTTPRequestHandler):
        def do_GET(self):
            if self.path != "/ca.crl" or not crl:
                self.send_error(404)
                return
            with open(crl, "rb") as file:
                data = file.read()
            self.send_response(200)
            self.send_header("Content-Type", "application/pkix-crl")
            self.send_header("Content-Length", str(len(data)))
            self.end_headers()
            self.wfile.write(data)

        def do_POST(self):
            namespace = SERVICES.get(self.path)
            if namespace is None:
                self.send_error(404)
                return
            envelope = ET.fromstring(self.rfile.read(int(self.headers.get("Content-Length", 0))))
            action = envelope.findtext(f"{{{SOAP}}}Header/{{{WSA}}}Action") or ""
            message_id = envelope.findtext(f"{{{SOAP}}}Header/{{{WSA}}}MessageID")
            body = next(iter(envelope.find(f"{{{SOAP}}}Body")), None)
            operation = action.rsplit("/", 1)[-1]
            try:
                if not action.startswith(namespace + "/"):
                    raise Fault("a:ActionNotSupported", f"The action {action} is not supported here.")
                if operation in ENCRYPTED_REQUESTS:
                    body = decrypt(body)
                reply = printer.answer(namespace, operation, body)
                self.reply(200, action, message_id, encrypt(reply) if operation in ENCRYPTED_REPLIES else reply)
            except Fault as fault:
                self.reply(500, WSA + "/fault", message_id, element(
                    SOAP, "Fault", element(SOAP, "Code", element(SOAP, "Value", text="s:Sender"), element(
                        SOAP, "Subcode", element(SOAP, "Value", text=fault.subcode))),
                    element(SOAP, "Reason", element(SOAP, "Text", text=str(fault)))))

        def reply(self, status, action, message_id, body):
            # The reply carries the action of the request, which is what the service's inspector keys on.
            header = element(SOAP, "Header", element(WSA, "Action", text=action),
                             element(WSA, "RelatesTo", text=message_id) if message_id else None)
            data = ET.tostring(element(SOAP, "Envelope", header, element(SOAP, "Body", body)), encoding="utf-8")
            self.send_response(status)
            self.send_header("Content-Type", "application/soap+xml; charset=utf-8")
            self.send_header("Content-Length", str(len(data)))
            self.end_headers()
            self.wfile.write(data)

    return Handler


def main():
    parser = argparse.ArgumentParser(description="A stand-in printer answering device_control and device information.")
    parser.add_argument("--address", default="127.0.0.2")
    parser.add_argument("--http-port", type=int, default=9090)
    parser.add_argument("--https-port", type=int, default=9091)
    parser.add_argument("--certificate", help="PEM certificate (with its chain) for https")
    parser.add_argument("--key", help="PEM key of the certificate")
    parser.add_argument("--crl", help="DER revocation list of the certificate's authority, served as /ca.crl")
    parser.add_argument("--model-name", required=True)
    parser.add_argument("--host-name", required=True)
    parser.add_argument("--version", default="1.0")
    arguments = parser.parse_args()

    handler = handler_for(Printer(arguments.model_name, arguments.host_name, arguments.version), arguments.crl)
    servers = [ThreadingHTTPServer((arguments.address, arguments.http_port), handler)]
    if arguments.certificate:
        secure = ThreadingHTTPServer((arguments.address, arguments.https_port), handler)
        context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
        context.load_cert_chain(arguments.certificate, arguments.key)
        secure.socket = context.wrap_socket(secure.socket, server_side=True)
        servers.append(secure)
    for server in servers[1:]:
        threading.Thread(target=server.serve_forever, daemon=True).start()
    servers[0].serve_forever()


if __name__ == "__main__":
    main()
