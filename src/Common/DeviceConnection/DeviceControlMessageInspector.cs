/*
 * Client-side WCF message inspector that encrypts or decrypts the SOAP body for four
 * device-control operations, matched by exact action string. Requests that set cloud interface
 * information or add a cloud access account are encrypted before they are sent. Replies that
 * return cloud interface information or the account information list are decrypted on receipt. All
 * other messages, and null ones, pass through unchanged.
 */
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel;

namespace CloudConnectAgentApp.Common.DeviceConnection
{
    public class DeviceControlMessageInspector : IClientMessageInspector
    {
        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            if (reply != null &&
                (reply.Headers.Action == "http://www.cydalio.com/ws/km-wsdl/information/device_control/get_cloud_interface_information" ||
                reply.Headers.Action == "http://www.cydalio.com/ws/km-wsdl/information/device_control/get_cloud_access_account_information_list"))
            {
                // Assigning through the ref parameter hands the decrypted message to the rest of
                // the channel in place of the received one.
                reply = new DeviceControlCryptography().DecryptSoapBody(reply);
            }
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            if (request != null &&
                (request.Headers.Action == "http://www.cydalio.com/ws/km-wsdl/information/device_control/set_cloud_interface_information" ||
                request.Headers.Action == "http://www.cydalio.com/ws/km-wsdl/information/device_control/add_cloud_access_account_information"))
            {
                // Replacing the ref message makes the channel send the encrypted version instead
                // of the original.
                request = new DeviceControlCryptography().EncryptSoapBody(request);
            }

            return request;
        }
    }
}
