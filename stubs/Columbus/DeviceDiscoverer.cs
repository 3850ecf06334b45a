// Stand-in for the maker's Columbus library (not served): network device discovery over SNMP.
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using Columbus.Models;

namespace Columbus
{
    /// <summary>
    /// Asks each agent of the settings, with one SNMPv2c GET, for its model name (sysDescr) and
    /// host name (sysName); agents that do not answer in time are left out.
    /// </summary>
    public class DeviceDiscoverer
    {
        private static readonly int[] ModelNameOid = { 1, 3, 6, 1, 2, 1, 1, 1, 0 };
        private static readonly int[] HostNameOid = { 1, 3, 6, 1, 2, 1, 1, 5, 0 };

        public async IAsyncEnumerable<NetworkDeviceInfo> GetNetworkDevices(SNMPSettings settings, [EnumeratorCancellation] CancellationToken cancellationToken)
        {
            foreach (string target in settings.Targets)
            {
                IPEndPoint endPoint = IPEndPoint.TryParse(target, out IPEndPoint? parsed) ? parsed : new IPEndPoint(IPAddress.Parse(target), 0);
                if (endPoint.Port == 0)
                {
                    endPoint.Port = settings.Port;
                }

                using var client = new UdpClient(endPoint.AddressFamily);
                int requestId = Random.Shared.Next(1, int.MaxValue);
                byte[] request = Tlv(0x30, Integer(1), Tlv(0x04, Encoding.ASCII.GetBytes(settings.Community)),
                    Tlv(0xA0, Integer(requestId), Integer(0), Integer(0), Tlv(0x30, VarBind(ModelNameOid), VarBind(HostNameOid))));
                await client.SendAsync(request, endPoint, cancellationToken);

                string[]? values = null;
                using (var timeout = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken))
                {
                    timeout.CancelAfter(settings.Timeout);
                    try
                    {
                        values = ReadResponse((await client.ReceiveAsync(timeout.Token)).Buffer, requestId);
                    }
                    catch (Exception exception) when (exception is OperationCanceledException or SocketException && !cancellationToken.IsCancellationRequested)
                    {
                    }
                }

                if (values != null)
                {
                    yield return new NetworkDeviceInfo { ModelName = values[0], HostName = values[1], IPAddress = endPoint.Address.ToString() };
                }
            }
        }

        /// <summary>
        /// The two string values of a GetResponse to this request, or null for any other message.
        /// </summary>
        private static string[]? ReadResponse(byte[] message, int requestId)
        {
            List<(byte Tag, byte[] Value)> parts = Read(Read(message)[0].Value);
            if (parts.Count < 3 || parts[2].Tag != 0xA2)
            {
                return null;
            }

            List<(byte Tag, byte[] Value)> pdu = Read(parts[2].Value);
            if (ToInteger(pdu[0].Value) != requestId || ToInteger(pdu[1].Value) != 0)
            {
                return null;
            }

            // Each variable binding is a sequence of the OID and its value, in the order asked.
            List<byte[]> values = Read(pdu[3].Value).Select(varBind => Read(varBind.Value)[1]).Where(value => value.Tag == 0x04).Select(value => value.Value).ToList();
            return values.Count == 2 ? values.Select(value => Encoding.UTF8.GetString(value)).ToArray() : null;
        }

        /// <summary>
        /// The BER elements (tag, contents) that follow each other in data.
        /// </summary>
        private static List<(byte Tag, byte[] Value)> Read(byte[] data)
        {
            var elements = new List<(byte Tag, byte[] Value)>();
            for (int position = 0; position + 1 < data.Length;)
            {
                byte tag = data[position++];
                int length = data[position++];
                if (length > 0x80)
                {
                    int count = length & 0x7F;
                    length = 0;
                    for (int i = 0; i < count; i++)
                    {
                        length = (length << 8) | data[position++];
                    }
                }

                elements.Add((tag, data[position..(position + length)]));
                position += length;
            }

            return elements;
        }

        private static int ToInteger(byte[] value)
        {
            return value.Aggregate((sbyte)value[0] < 0 ? -1 : 0, (result, part) => (result << 8) | part);
        }

        private static byte[] VarBind(int[] oid)
        {
            var encoded = new List<byte> { (byte)(oid[0] * 40 + oid[1]) };
            foreach (int part in oid.Skip(2))
            {
                for (int shift = 28; shift > 0; shift -= 7)
                {
                    if (part >> shift != 0)
                    {
                        encoded.Add((byte)(0x80 | ((part >> shift) & 0x7F)));
                    }
                }

                encoded.Add((byte)(part & 0x7F));
            }

            return Tlv(0x30, Tlv(0x06, encoded.ToArray()), Tlv(0x05));
        }

        private static byte[] Integer(int value)
        {
            byte[] bytes = BitConverter.GetBytes(value).Reverse().SkipWhile((part, index) => index < 3 && part == 0).ToArray();
            return Tlv(0x02, (bytes[0] & 0x80) != 0 ? new byte[] { 0 }.Concat(bytes).ToArray() : bytes);
        }

        private static byte[] Tlv(byte tag, params byte[][] contents)
        {
            byte[] value = contents.SelectMany(content => content).ToArray();
            byte[] length = value.Length < 0x80 ? new[] { (byte)value.Length } : new byte[] { 0x82, (byte)(value.Length >> 8), (byte)value.Length };
            return new[] { tag }.Concat(length).Concat(value).ToArray();
        }
    }
}
