/*
 * Asks the server for its status through the web-service proxy and copies the reply header and
 * server status into the caller's OPCXML structures, turning each DateTime into a FILE_TIME. Only
 * when the server reports Running does it build the request options that the read, write,
 * subscribe and polled-refresh calls check before sending anything. Any caught failure is returned
 * as CommFault with the exception text instead of being thrown. A non-Running result therefore
 * means those other calls will keep refusing to run.
 */
using System;
using System.Net;

namespace OPCXMLDAWrapper
{
    public partial class OPCXMLDataAccess
    {
        /// <summary>
        /// Function to get the server status information
        /// </summary>
        /// <param name="localeID">Type of locale</param>
        /// <param name="status">OPCXML_ServerStatus structure that contains the server status</param>
        /// <param name="replyBase">OPCXML_ReplyBase structure that contains return values from operation</param>
        /// <param name="statusMessage">returns Exception</param>
        /// <returns>OPC Server state</returns>
        public eServerState OPCXML_GetStatus(string localeID, ref OPCXML_ServerStatus status, ref OPCXML_ReplyBase replyBase, out string statusMessage)
        {
            eServerState serverState;
            object destObject;
            ReplyBase reply = new ReplyBase();
            ServerStatus serverStatus = new ServerStatus();
            // The handle is reset to this fixed text on every call. It goes to the server here and
            // into the request options built below, and SubscriptionCancel later passes the same
            // field by ref.
            m_ClientRequestHandle = "OPCXML_RequestHandle";
            try
            {
                reply = m_OPCXML_DataAcess.GetStatus(localeID, m_ClientRequestHandle, out serverStatus);
                //Copy values from structure returned by proxy to OPCXML structures
                serverState = (eServerState)reply.ServerState;
                destObject = replyBase;
                // CopyToStruct skips DateTime properties, so RcvTime and ReplyTime are filled by
                // the two conversions that follow; the cast reads the copied result back out of
                // destObject.
                CopyToStruct(reply, ref destObject);
                replyBase = (OPCXML_ReplyBase)(destObject);
                ConvertToFileTime(reply.RcvTime, ref replyBase.RcvTime);
                ConvertToFileTime(reply.ReplyTime, ref replyBase.ReplyTime);

                destObject = status;
                CopyToStruct(serverStatus, ref destObject);
                status = (OPCXML_ServerStatus)(destObject);
                ConvertToFileTime(serverStatus.StartTime, ref status.StartTime);
                //Call SetRequestOption method
                if ((eServerState)reply.ServerState == eServerState.Running)
                {
                    // Without a Running state m_ReqOption keeps whatever it held before, which is
                    // null until a first Running reply.
                    SetRequestOption(m_ClientRequestHandle);
                }
                statusMessage = null;
            }
            catch (NullReferenceException e)
            {
                statusMessage = e.Message;
                serverState = eServerState.CommFault;
            }
            catch (WebException e)
            {
                statusMessage = e.Message;
                serverState = eServerState.CommFault;
            }
            catch (ArgumentException e)
            {
                statusMessage = e.Message;
                serverState = eServerState.CommFault;
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                statusMessage = e.Message;
                serverState = eServerState.CommFault;
            }
            
            return serverState;
        }//OPCXML_GetStatus
    }
}
