/*
 * Manages subscriptions through the proxy. OPCXML_Subscribe sends item names with the deadband and
 * ping rate held in the class's fields and returns a server handle.
 * OPCXML_SubscriptionPolledRefresh uses that handle to fetch values, and OPCXML_SubscriptionCancel
 * ends the subscription. The Copy helpers convert replies by pairing CopyToStruct for same-named
 * members with hand conversion of timestamps, quality and result IDs. GetEnumValue and
 * CopyOPCQuality also serve the read, write and asynchronous write paths. Subscribe and polled
 * refresh need the request options GetStatus sets and return 0 or 1, while cancel returns an
 * eHRESULT.
 */
using System;
using System.Net;
using System.Web.Services.Protocols;

namespace OPCXMLDAWrapper
{
    public partial class OPCXMLDataAccess
    {
        /// <summary>
        /// Copies each name into a SubscribeRequestItem, in order. The deadband is set on the list
        /// and on every item from m_DeadbandSpecified and m_DeadBand, which OPCXML_SetDeadBand sets
        /// together. Buffering and requested sampling rate are marked unspecified and so are not
        /// sent. With zero names Items stays null, which OPCXML_Subscribe reports as missing items.
        /// </summary>
        private void CopySubscribeRequestItemList(string[] opcItems, 
                                                    ref SubscribeRequestItemList reqItemList)
        {
            int j = 0;
            int numItems = opcItems.Length;

            if (numItems > 0)
            {
                reqItemList.DeadbandSpecified = m_DeadbandSpecified;
                if ((reqItemList.DeadbandSpecified))
                {
                    reqItemList.Deadband = m_DeadBand;
                }
                reqItemList.EnableBufferingSpecified = false;
                reqItemList.RequestedSamplingRateSpecified = false;
                // The array length equals the number of names, so index j matches the name's
                // position in opcItems.
                reqItemList.Items = new SubscribeRequestItem[numItems];
                foreach (string itemName in opcItems)
                {
                    reqItemList.Items[j] = new SubscribeRequestItem();
                    reqItemList.Items[j].DeadbandSpecified = m_DeadbandSpecified;
                    if ((reqItemList.Items[j].DeadbandSpecified))
                    {
                        reqItemList.Items[j].Deadband = m_DeadBand;
                    }
                    reqItemList.Items[j].EnableBufferingSpecified = false;
                    reqItemList.Items[j].RequestedSamplingRateSpecified = false;
                    reqItemList.Items[j].ItemName = itemName;
                    j++;
                }
            }
        }//CopySubscribeRequestItemList

        /// <summary>
        /// Copies the subscribe reply item by item, in the same order. Revised sampling rates, both
        /// for the list and for each item, are written only when the server marks them as
        /// specified, so an unspecified rate leaves the destination's earlier value. An empty reply
        /// leaves destRepItemList untouched.
        /// </summary>
        private void CopySubscribeReplyItemList(SubscribeReplyItemList srcRepItemList,
                                            ref OPCXML_SubscribeReplyItemList destRepItemList)
        {
            object destObject;
            int j = 0;
            // srcRepItemList.Items must not be null. A null Items throws NullReferenceException
            // here, which the catch in OPCXML_Subscribe turns into result 1 after replyBase has
            // already been filled.
            int numItems = srcRepItemList.Items.Length;
            if (numItems > 0)
            {
                destRepItemList.RevisedSamplingRateSpecified = srcRepItemList.RevisedSamplingRateSpecified;
                if ((destRepItemList.RevisedSamplingRateSpecified))
                {
                    destRepItemList.RevisedSamplingRate = srcRepItemList.RevisedSamplingRate;
                }
                destRepItemList.Items = new OPCXML_SubscribeItemValue[numItems];
                foreach (SubscribeItemValue subItemValue in srcRepItemList.Items)
                {
                    destRepItemList.Items[j] = new OPCXML_SubscribeItemValue();
                    destRepItemList.Items[j].RevisedSamplingRateSpecified = subItemValue.RevisedSamplingRateSpecified;
                    if ((destRepItemList.Items[j].RevisedSamplingRateSpecified))
                    {
                        destRepItemList.Items[j].RevisedSamplingRate = subItemValue.RevisedSamplingRate;
                    }
                    // The timestamp, quality and result ID are set on the nested ItemValue first.
                    // CopyToStruct below skips their types, so it will not overwrite them.
                    destRepItemList.Items[j].ItemValue.TimestampSpecified = subItemValue.ItemValue.TimestampSpecified;
                    if (destRepItemList.Items[j].ItemValue.TimestampSpecified)
                    {
                        ConvertToFileTime(subItemValue.ItemValue.Timestamp,
                                                         ref destRepItemList.Items[j].ItemValue.Timestamp);
                    }
                    if (srcRepItemList.Items[j].ItemValue.Quality != null)
                    {
                        CopyOPCQuality(subItemValue.ItemValue.Quality,
                                            ref destRepItemList.Items[j].ItemValue.Quality);
                    }
                    if (srcRepItemList.Items[j].ItemValue.ResultID != null)
                    {
                        destRepItemList.Items[j].ItemValue.ResultID = 
                            GetEnumValue(srcRepItemList.Items[j].ItemValue.ResultID.Name);
                    }
                    // The nested ItemValue is taken out, filled by reflection through destObject,
                    // and written back to the item by the cast.
                    destObject = destRepItemList.Items[j].ItemValue;
                    CopyToStruct(subItemValue.ItemValue, ref destObject);
                    destRepItemList.Items[j].ItemValue = (OPCXML_ItemValue)destObject;
                    j++;
                }
            }
        }//CopySubscribeReplyItemList
        /// <summary>
        /// Each enumerated part of the quality is cast by its numeric value, so the wire enums and
        /// the OPCXML enums must keep matching numbers. VendorField is copied unchanged.
        /// </summary>
        private void CopyOPCQuality(OPCQuality srcOPCQuality,
                ref OPCXML_OPCQuality destOPCQuality)
        {
            destOPCQuality.LimitField = (eLimitStatus)srcOPCQuality.LimitField;
            destOPCQuality.QualityField = (eQualityStatus)srcOPCQuality.QualityField;
            destOPCQuality.VendorField = srcOPCQuality.VendorField;
        }//CopyOPCQuality

        /// <summary>
        /// Maps an OPC result name onto eResultID; a name that is not a member, and a null name,
        /// both give E_UNKNOWNERROR.
        /// </summary>
        private int GetEnumValue(string name)
        {
            // Enum.Parse also accepts a numeric string and returns that number even when no member
            // has it. A numeric string too large for eResultID's underlying type raises
            // OverflowException, which also gives E_UNKNOWNERROR.
            try
            {
                return (int)Enum.Parse(typeof(eResultID), name);
            }
            catch (OverflowException)
            {
                return (int)eResultID.E_UNKNOWNERROR;
            }
            catch (ArgumentException)
            {
                return (int)eResultID.E_UNKNOWNERROR;
            }
        }//GetEnumValue

        /// <summary>
        /// Function to create a subscription for one or more items
        /// and optionally return their current values.
        /// </summary>
        /// <param name="opcItems">item names string array</param>
        /// <param name="replyItemList">SubscribeReplyItemList structure 
        /// that contains a list of item values along with quality and timestamp</param>
        /// <param name="opcErrors">array of OPCError structures 
        /// with error information</param>
        /// <param name="serverSubHandle">returns the subscription handle assigned by server</param>
        /// <param name="replyBase">returns ReplyBase structure that contains the return values from operation</param>
        /// <param name="statusMessage">Returns exceptions</param>
        /// <returns>error status</returns>
        public int OPCXML_Subscribe(string[] opcItems, 
                                    ref OPCXML_SubscribeReplyItemList replyItemList, 
                                    out OPCXML_OPCError[] opcErrors, 
                                    out string serverSubHandle,
                                    ref OPCXML_ReplyBase replyBase, 
                                    out string statusMessage)
        {           
            SubscribeRequestItemList reqItemList = new SubscribeRequestItemList();
            SubscribeReplyItemList repItemList = new SubscribeReplyItemList();
            ReplyBase reply = new ReplyBase();
            OPCError[] opcError = null;
            object destObject;
            int count = 0;
            int returnValue = 0;
            serverSubHandle = null;
            opcErrors = null;
            statusMessage = null;
            try
            {
                //Copy from OPCXML structure to wsdl structure
                CopySubscribeRequestItemList(opcItems, ref reqItemList);
                // The request goes out only when GetStatus has set m_ReqOption and at least one
                // name was given. m_ReturnValuesOnReply asks the server to send current values.
                // m_SubscriptionPingRate is the value OPCXML_SetPingRate stores as 100 times its
                // argument, so OPCXML_SetPingRate(50) sends 5000.
                if ((m_ReqOption != null)
                    && (reqItemList.Items != null)
                    && (opcItems.Length != 0))
                {
                    //Call proxy method
                    reply = m_OPCXML_DataAcess.Subscribe(m_ReqOption,
                                                        reqItemList,
                                                        m_ReturnValuesOnReply,
                                                        m_SubscriptionPingRate,
                                                        out repItemList,
                                                        out opcError,
                                                        out serverSubHandle);
                    // If the server returns no handle, this line throws NullReferenceException. It
                    // is caught below as result 1, before replyBase is filled.
                    serverSubHandle = serverSubHandle.ToString();
                    //copy values returned by proxy to OPCXML structure
                    destObject = replyBase;
                    CopyToStruct(reply, ref destObject);
                    replyBase = (OPCXML_ReplyBase)destObject;
                    ConvertToFileTime(reply.RcvTime, ref replyBase.RcvTime);
                    ConvertToFileTime(reply.ReplyTime, ref replyBase.ReplyTime);
                    // Server errors are mapped the same way as in the read path. They fill
                    // opcErrors but leave the result at 0.
                    if ((opcError != null) && (opcError.Length != 0))
                    {
                        opcErrors = new OPCXML_OPCError[opcError.Length];
                        foreach (OPCError opcerr in opcError)
                        {
                            opcErrors[count] = new OPCXML_OPCError();
                            opcErrors[count].ID = GetEnumValue(opcError[count].ID.Name);
                            opcErrors[count].Text = opcError[count].Text;
                            count++;
                        }
                    }
                    // When values were not requested, the server's item list is not copied and
                    // replyItemList keeps what the caller passed.
                    if (m_ReturnValuesOnReply)
                    {
                        CopySubscribeReplyItemList(repItemList, ref replyItemList);
                    }
                }
                else
                {
                    returnValue = 1;
                    // This message also covers the case where m_ReqOption is still null because
                    // GetStatus has not seen a Running server.
                    statusMessage = "OPC Items should not be null";
                }
            }
            catch (NullReferenceException e)
            {
                statusMessage = e.Message;
                returnValue = 1;
            }
            catch (WebException e)
            {
                statusMessage = e.Message;
                returnValue = 1;
            }
            catch (ArgumentException e)
            {
                returnValue = 1;
                statusMessage = e.Message;
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                returnValue = 1;
                statusMessage = e.Message;
            }
            catch (IndexOutOfRangeException e)
            {
                returnValue = 1;
                statusMessage = e.Message;
            }
            
            return returnValue;
        }//OPCXML_Subscribe 

        /// <summary>
        /// Converts a polled-refresh reply the same way read replies are converted, copying the
        /// subscription handle first when it is present. With an empty Items array nothing is
        /// copied, not even the handle.
        /// </summary>
        private void CopySubscribePolledRefreshReplyItemList(SubscribePolledRefreshReplyItemList srcList, ref OPCXML_SubscribePolledRefreshReplyItemList destList)
        {
            int i = 0;
            // A null Items throws NullReferenceException here; OPCXML_SubscriptionPolledRefresh
            // catches it and returns 1.
            int length = srcList.Items.Length;
            if (length != 0)
            {
                if (srcList.SubscriptionHandle != null)
                {
                    destList.SubscriptionHandle = srcList.SubscriptionHandle;
                }
                destList.Items = new OPCXML_ItemValue[length];
                object destObject;
                foreach (ItemValue itemValue in srcList.Items)
                {
                    destList.Items[i] = new OPCXML_ItemValue();
                    destList.Items[i].TimestampSpecified = itemValue.TimestampSpecified;
                    if ((destList.Items[i].TimestampSpecified))
                    {
                        ConvertToFileTime(itemValue.Timestamp,
                                            ref destList.Items[i].Timestamp);
                    }
                    if (itemValue.Quality != null)
                    {
                        CopyOPCQuality(itemValue.Quality, ref destList.Items[i].Quality);
                    }
                    if (itemValue.ResultID != null)
                    {
                        destList.Items[i].ResultID = GetEnumValue(itemValue.ResultID.Name);
                    }
                    destObject = destList.Items[i];
                    CopyToStruct(itemValue, ref destObject);
                    destList.Items[i] = (OPCXML_ItemValue)destObject;
                    i++;
                }
            }
        }//CopySubscribePolledRefreshReplyItemList

        /// <summary>
        /// Function to Cancel an existing subscription
        /// </summary>
        /// <param name="serverSubHandle">The subscription 
        /// handle assigned by the server during the Subscribe</param>
        /// <param name="statusMessage">Returns Exception</param>
        /// <returns>error status</returns>
        public eHRESULT OPCXML_SubscriptionCancel(string serverSubHandle, 
                                                    out string statusMessage)
        {
            //call proxy method 
            eHRESULT returnValue = eHRESULT.S_OK;
            try
            {
                // m_ReqOption is not checked here. The handle field is passed by ref, so any value
                // the proxy puts there stays in m_ClientRequestHandle for later calls. Exceptions
                // other than the three caught types reach the caller.
                m_OPCXML_DataAcess.SubscriptionCancel(serverSubHandle,
                                                      ref m_ClientRequestHandle);
                // A null statusMessage together with S_OK marks a completed cancel.
                statusMessage = null;
            }
            catch (WebException e)
            {
                statusMessage = e.Message;
                returnValue = eHRESULT.S_FAIL;
            }
            catch (SoapException)
            {
                returnValue = eHRESULT.S_FAIL;
                // Any SOAP fault is reported with this fixed text instead of the fault's own
                // message.
                statusMessage = "An invalid set of subscription handles was passed.";
            }
            catch (NullReferenceException e)
            {
                statusMessage = e.Message;
                returnValue = eHRESULT.S_FAIL;
            }
            return returnValue;
        }//OPCXML_SubscriptionCancel 

        /// <summary>
        /// Function to Request updated item values for a group
        /// </summary>
        /// <param name="serverSubHandle">The subscription handle assigned by the 
        /// server during the Subscribe</param>
        /// <param name="returnAllItems">flag indicating whether to return values for 
        /// all items or only for items whose values have changed since the prior call</param>
        /// <param name="invalidServerSubHandle">returns Server handle</param>
        /// <param name="replyItemList">SubscribePolledRefreshReplyItemList structure containing an array of item values</param>
        /// <param name="opcErrors">array of OPCError structures with error information</param>
        /// <param name="dataBufferOverflow">OPC data buffer overflow</param>
        /// <param name="replyBase">ReplyBase structure that contains the return values from operation</param>
        /// <param name="statusMessage">Returns Exceptions</param>
        /// <returns>error status</returns>
        public int OPCXML_SubscriptionPolledRefresh(string serverSubHandle,
                                                    bool returnAllItems, 
                                                    out string invalidServerSubHandle, 
                                                    ref OPCXML_SubscribePolledRefreshReplyItemList replyItemList, 
                                                    out OPCXML_OPCError[] opcErrors, 
                                                    out bool dataBufferOverflow, 
                                                    ref OPCXML_ReplyBase replyBase, 
                                                    out string statusMessage)
        {
            // With holdTimeSpecified false the hold time is not sent, and with waitTime 0 the server
            // replies immediately with the values it has.
            DateTime tempHoldTime = DateTime.UtcNow;
            tempHoldTime = tempHoldTime.ToLocalTime();
            int waitTime = 0;
            int count = 0;
            bool holdTimeSpecified = false;
            ReplyBase reply = new ReplyBase();
            int returnValue = 0;
            bool handleFound = false;

            string[] invalidSubHandle;
            OPCError[] opcError;
            object destObject;
            SubscribePolledRefreshReplyItemList[] repItemList;
            // dataBufferOverflow starts false so it has a value when the call fails before the
            // server replies. Otherwise it is the server's flag, passed through unchanged.
            dataBufferOverflow = false;
            opcErrors = null;
            invalidServerSubHandle = null;
            statusMessage = null;
            try
            {
                //call proxy method 
                if ((m_ReqOption != null)
                    && (serverSubHandle != null))
                {
                    // The proxy takes an array of handles; this wrapper always sends exactly one.
                    string[] serverHandles = new string[] { serverSubHandle };
                    reply = m_OPCXML_DataAcess.SubscriptionPolledRefresh(m_ReqOption,
                                                                        serverHandles,
                                                                        tempHoldTime,
                                                                        holdTimeSpecified,
                                                                        waitTime,
                                                                        returnAllItems,
                                                                        out invalidSubHandle,
                                                                        out repItemList,
                                                                        out opcError,
                                                                        out dataBufferOverflow);
                    //copy values returned from proxy to OPCXML structure
                    destObject = replyBase;
                    CopyToStruct(reply, ref destObject);
                    //Convert the time stamp into the file time
                    replyBase = (OPCXML_ReplyBase)destObject;
                    ConvertToFileTime(reply.RcvTime, ref replyBase.RcvTime);
                    ConvertToFileTime(reply.ReplyTime, ref replyBase.ReplyTime);
                    
                    if ((opcError != null) && (opcError.Length != 0))
                    {
                        opcErrors = new OPCXML_OPCError[opcError.Length];
                        foreach (OPCError opcerr in opcError)
                        {
                            opcErrors[count] = new OPCXML_OPCError();
                            opcErrors[count].ID = GetEnumValue(opcError[count].ID.Name);
                            opcErrors[count].Text = opcError[count].Text;

                            count++;
                        }
                    }
                    // Only the first entry of the server's invalid-handle list is returned to the
                    // caller.
                    if ((invalidSubHandle != null) && (invalidSubHandle.Length != 0))
                    {
                        invalidServerSubHandle = invalidSubHandle[0];
                    }
                    count = 0;
                    // Finds the index of the reply list whose handle equals the one that was sent.
                    // For example, lists with handles "A" and "B" and a serverSubHandle of "B"
                    // stop the loop with count 1, so repItemList[1] is copied. A null repItemList,
                    // or a null handle in one of its lists, throws NullReferenceException, which
                    // is caught below as result 1.
                    foreach (SubscribePolledRefreshReplyItemList repItem in repItemList)
                    {
                        if (repItem.SubscriptionHandle.Equals(serverSubHandle))
                        {
                            handleFound = true;
                            break;
                        }
                        count++;
                    }
                    if (handleFound)
                    {
                        CopySubscribePolledRefreshReplyItemList(repItemList[count], ref replyItemList);
                    }
                    else
                    {
                        // No matching list gives result 1 with statusMessage left null and
                        // replyItemList untouched, although replyBase and opcErrors are already
                        // filled by then.
                        returnValue = 1;
                    }
                }
                else
                {
                    returnValue = 1;
                    // Also reached when serverSubHandle is null.
                    statusMessage = "RequestOption is not set";
                }
            }
            catch (NullReferenceException e)
            {
                statusMessage = e.Message;
                returnValue = 1;
            }
            catch (WebException e)
            {
                statusMessage = e.Message;
                returnValue = 1;
            }
            catch (ArgumentException e)
            {
                returnValue = 1;
                statusMessage = e.Message;
            }
            catch (System.Web.Services.Protocols.SoapException e)
            {
                returnValue = 1;
                statusMessage = e.Message;
            }
            catch (IndexOutOfRangeException e)
            {
                returnValue = 1;
                statusMessage = e.Message;
            }
            return returnValue;
        }//OPCXML_SubscriptionPolledRefresh
    }
}
