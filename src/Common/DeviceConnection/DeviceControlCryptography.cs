/*
 * Encrypts and decrypts the body of WCF SOAP messages with AES-256 in CBC mode, wrapped in an XML
 * Encryption EncryptedData element. Both directions buffer the message, load its body into an
 * XmlDocument, and derive the same 32-byte key by hashing the constants in Key with SHA-256. A new
 * Message is then built from the changed document, with the original headers and properties copied
 * onto it. Encryption uses Bouncy Castle with a fresh random IV that is prefixed to the
 * ciphertext. Decryption uses EncryptedXml, which reads that prefix back, and then re-parses the
 * plaintext with its root prefix bound to the Links.Action namespace. A null message is returned
 * as it is.
 */
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.ServiceModel.Channels;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace CloudConnectAgentApp.Common.DeviceConnection
{
    /// <summary>
    /// The device control cryptography by rijndael algorithm
    /// </summary>
    public class DeviceControlCryptography
    {
        /// <summary>
        /// Encrypt SOAP message
        /// </summary>
        /// <param name="messageToEncrypt"></param>
        /// <returns></returns>
        public Message EncryptSoapBody(Message messageToEncrypt)
        {
            var xmlDoc = new XmlDocument();
            XmlElement? element;
            XmlReader xmlReader;
            Message newMessage;
            // Works on a buffered copy because a WCF Message body can be read only once; the
            // original still supplies version, headers and properties later.
            var tempMsg = CreateTempMessage(messageToEncrypt);

            if (tempMsg != null)
            {
                var xmlDictReader = tempMsg.GetReaderAtBodyContents();
                xmlDoc.Load(xmlDictReader);
                xmlDictReader.Close();

                if (xmlDoc.DocumentElement != null)
                {
                    element = xmlDoc.DocumentElement;

                    // The plaintext is the whole body element, serialized as UTF-8 text.
                    var bodyData = Encoding.UTF8.GetBytes(xmlDoc.OuterXml);
                    // A fresh 16-byte IV, one AES block, is drawn for each message.
                    byte[] vectorBytes = RandomNumberGenerator.GetBytes(16);
                    // The key is the SHA-256 of the two Key constants joined together, so it is 32
                    // bytes long and selects AES-256.
                    var keyHashes = GetHashKeys(Key.ServiceKey + Key.KmwsdlKey);
                    var encryptedData = SetEncryptedDataForEncryption(keyHashes[0], bodyData, vectorBytes);
                    // With content set to false, the body element itself, not only its children,
                    // is replaced by the EncryptedData element.
                    EncryptedXml.ReplaceElement(element, encryptedData, false);

                    // The changed document is serialized again and read back to become the body of
                    // a new message.
                    xmlReader = ReadStream(xmlDoc);
                    newMessage = CreateNewMessage(xmlReader, messageToEncrypt);
                }
                else
                {
                    newMessage = messageToEncrypt;
                }
            }
            else
            {
                // A null message yields no copy and is returned unchanged.
                newMessage = messageToEncrypt;
            }

            return newMessage;
        }

        /// <summary>
        /// Decrypt encrypted soap message
        /// </summary>
        /// <param name="encrytedMessage"></param>
        /// <returns></returns>
        public Message DecryptSoapBody(Message encrytedMessage)
        {
            Message resultMessage;
            using (var rijndael = Aes.Create())
            {
                var xml = new XmlDocument();
                XmlElement? element;
                var tempMsg = CreateTempMessage(encrytedMessage);

                if (tempMsg != null)
                {
                    var xmlDictReader = tempMsg.GetReaderAtBodyContents();
                    xml.Load(xmlDictReader);
                    xmlDictReader.Close();

                    if (xml.DocumentElement != null)
                    {
                        element = xml.DocumentElement;

                        // Same key derivation as in encryption, so both directions use the
                        // identical 32-byte key.
                        var keyHashes = GetHashKeys(Key.ServiceKey + Key.KmwsdlKey);
                        rijndael.KeySize = 256;
                        rijndael.Key = keyHashes[0];
                        rijndael.Mode = CipherMode.CBC;

                        // Loads the received EncryptedData element and forces its method to
                        // AES-256-CBC.
                        var decryptedData = SetEncryptedDataForDecryption(element);
                        // EncryptedXml takes the first 16 bytes of the cipher value as the IV,
                        // matching the prefix written by SetEncryptedDataForEncryption, then
                        // decrypts the rest and removes the PKCS#7 padding.
                        var decryptedBytes = new EncryptedXml().DecryptData(decryptedData, rijndael);
                        string decryptedResult = System.Text.Encoding.Default.GetString(decryptedBytes);

                        // get namespace from new decrypted xml
                        var pattern = @"\b\w*\b";
                        // The first word in the plaintext is taken as the root element's prefix:
                        // for text starting "<ns1:reply>", the match is "ns1".
                        var match = Regex.Match(decryptedResult, pattern, RegexOptions.IgnoreCase);

                        // create xml reader with above namespace
                        XmlReaderSettings settings = new XmlReaderSettings();
                        settings.NameTable = xmlDictReader.NameTable;
                        XmlNamespaceManager ns = new XmlNamespaceManager(settings.NameTable);
                        // Binding that prefix to Links.Action lets a prefixed root element parse
                        // without declaring its own namespace.
                        ns.AddNamespace(match.Value, Links.Action);
                        XmlParserContext context = new XmlParserContext(null, ns, "", XmlSpace.Default);
                        XmlReader reader = XmlReader.Create(new StringReader(decryptedResult), settings, context);

                        // The decrypted XML replaces the encrypted content in the same document
                        // before a new message is built from it.
                        xml.Load(reader);
                        var streamReader = ReadStream(xml);
                        resultMessage = CreateNewMessage(streamReader, encrytedMessage);
                        rijndael.Clear();
                    }
                    else
                    {
                        resultMessage = encrytedMessage;
                        rijndael.Clear();
                    }
                }
                else
                {
                    resultMessage = encrytedMessage;
                    rijndael.Clear();
                }
            }

            return resultMessage;
        }

        /// <summary>
        /// Set Encrypted Data For Encryption
        /// </summary>
        /// <param name="key"></param>
        /// <param name="bodyData"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        private EncryptedData SetEncryptedDataForEncryption(byte[] key, byte[] bodyData, byte[] iv)
        {
            var encryptedData = new EncryptedData();
            // Marks the EncryptedData as standing for a whole element, matching the content=false
            // replacement in EncryptSoapBody.
            encryptedData.Type = "http://www.w3.org/2001/04/xmlenc#Element";
            encryptedData.Id = "Body";

            // encrypt: message by using Bouncy Castle library, prefixed with the IV
            encryptedData.CipherData.CipherValue = iv.Concat(Encrypt(key, bodyData, iv)).ToArray();

            return encryptedData;
        }

        /// <summary>
        /// Set Decrypted Data For Decryption
        /// </summary>
        /// <param name="encryptedElement"></param>
        /// <returns></returns>
        private EncryptedData SetEncryptedDataForDecryption(XmlElement encryptedElement)
        {
            var encryptedData = new EncryptedData();
            encryptedData.LoadXml(encryptedElement);
            // Any EncryptionMethod in the received element is overridden, so decryption always
            // uses AES-256-CBC.
            encryptedData.EncryptionMethod = new EncryptionMethod("http://www.w3.org/2001/04/xmlenc#aes256-cbc");
            return encryptedData;
        }

        /// <summary>
        /// Read stream
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        private XmlReader ReadStream(XmlDocument xmlDoc)
        {
            var ms = new MemoryStream();
            var xw = XmlWriter.Create(ms);
            xmlDoc.Save(xw);
            xw.Flush();
            xw.Close();
            // Rewinds the stream so the returned reader starts at the beginning of the document,
            // not at its end.
            ms.Position = 0;

            return XmlReader.Create(ms);
        }

        /// <summary>
        /// Encrypt the message with key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="bodyData"></param>
        /// <param name="iv"></param>
        /// <returns></returns>
        private byte[] Encrypt(byte[] key, byte[] bodyData, byte[] iv)
        {
            var engine = new AesEngine();
            var blockCipher = new CbcBlockCipher(engine);
            // PaddedBufferedBlockCipher pads with PKCS#7 by default, so output rounds up to whole
            // 16-byte blocks: 100 body bytes give 112, and exactly 96 also give 112 because a full
            // padding block is added.
            var cipher = new PaddedBufferedBlockCipher(blockCipher);
            var keyParameter = new KeyParameter(key);
            var keyParamWithIV = new ParametersWithIV(keyParameter, iv, 0, 16);

            cipher.Init(true, keyParamWithIV);

            // GetOutputSize already counts the padding, so DoFinal writes the last block right
            // after the bytes that ProcessBytes produced.
            var outputBytes = new byte[cipher.GetOutputSize(bodyData.Length)];
            var length = cipher.ProcessBytes(bodyData, outputBytes);

            cipher.DoFinal(outputBytes, length);

            return outputBytes;
        }


        /// <summary>
        /// Create New Message
        /// </summary>
        /// <returns></returns>
        private Message CreateNewMessage(XmlReader reader, Message message)
        {
            // The body comes from the reader, and the action is left null; the original's headers
            // and properties are then copied onto the new message.
            Message newMessage = Message.CreateMessage(message.Version, null, reader);
            newMessage.Headers.CopyHeadersFrom(message);

            newMessage.Properties.CopyProperties(message.Properties);

            return newMessage;
        }

        /// <summary>
        /// Create New Message
        /// </summary>
        /// <returns></returns>
        private Message? CreateTempMessage(Message oldMessage)
        {
            Message? tempMessage = null;
            if (oldMessage != null)
            {
                // CreateBufferedCopy reads the whole message into memory with no size cap; new
                // messages can then be created from the buffer any number of times.
                var bufferToClone = oldMessage.CreateBufferedCopy(int.MaxValue);
                oldMessage = bufferToClone.CreateMessage();
                tempMessage = bufferToClone.CreateMessage();
            }

            return tempMessage;
        }

        /// <summary>
        /// Get encryption key and iv(initial vector)
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private byte[][] GetHashKeys(string key)
        {
            // Returns the 32-byte SHA-256 of the UTF-8 key string at index 0, and the first 16
            // bytes of that same hash at index 1.
            byte[][] result = new byte[2][];
            Encoding enc = Encoding.UTF8;
            SHA256 sha2 = SHA256.Create();

            // convert to byte array
            byte[] encryptionKeyBytes = enc.GetBytes(key);
            byte[] vectorBytes = enc.GetBytes(key);

            // get result as SHA256
            byte[] encryptionIntermediateKeyBytes = sha2.ComputeHash(encryptionKeyBytes);
            byte[] vectorIntermediateBytes = sha2.ComputeHash(vectorBytes);

            //only want the first 16 bytes of the IV
            Array.Resize(ref vectorIntermediateBytes, 16);
            result[0] = encryptionIntermediateKeyBytes;
            result[1] = vectorIntermediateBytes;
            return result;
        }
    }
}
