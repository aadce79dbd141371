/*
 * Wraps the proxy's synchronous Read and Write calls. Item names, and for writes their values, are
 * turned into request lists and sent with the shared request options that GetStatus sets. The
 * reply header, the per-item OPC errors and, for reads, the item values are then copied back into
 * the caller's OPCXML structures. Each public method returns 0 on success and 1 on failure, with a
 * fixed message or the caught exception's text in statusMessage. Times, quality and result IDs are
 * converted by hand because CopyToStruct skips those types and copies only same-named members.
 */
using System;
using System.Net;

namespace OPCXMLDAWrapper
{
    public partial class OPCXMLDataAccess
    {
        /// <summary>
        /// Builds one ReadRequestItem per name, in array order. Setting MaxAgeSpecified to false on
        /// the list and on each item keeps MaxAge out of the request. With zero names Items stays
        /// null, which the check in OPCXML_Read then reports as missing items.
        /// </summary>
        private void CopyReadRequestItemList(string[] opcItems,
                                        ref ReadRequestItemList reqItemList)
        {
            int j = 0;
            int numItems = opcItems.Length;
            if (numItems > 0)
            {
                reqItemList.MaxAgeSpecified = false;
                reqItemList.Items = new ReadRequestItem[numItems];
                foreach (string itemName in opcItems)
                {
                    reqItemList.Items[j] = new ReadRequestItem();
                    reqItemList.Items[j].MaxAgeSpecified = false;
                    reqItemList.Items[j].ItemName = itemName;
                    j++;
                }             
            }
        }//CopyReadRequestItemList

        /// <summary>
        /// Fills destList.Items with one OPCXML_ItemValue per reply item, in the same order. When
        /// the reply has no items, destList is left exactly as the caller passed it, including any
        /// earlier Items array.
        /// </summary>
        private void CopyReplyItemList(ReplyItemList srcList, ref OPCXML_ReplyItemList destList)
        {
            int i = 0;
            int length = srcList.Items.Length;
            if (length != 0)
            {
                destList.Items = new OPCXML_ItemValue[length];
                object destObject;
                foreach (ItemValue itemValue in srcList.Items)
                {
                    destList.Items[i] = new OPCXML_ItemValue();
                    destList.Items[i].TimestampSpecified = itemValue.TimestampSpecified;
                    // Timestamp, Quality and ResultID are set here before the reflection copy
                    // below. CopyToStruct skips DateTime, OPCQuality and XmlQualifiedName
                    // properties, so it leaves these fields as they are set here.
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
                    // CopyToStruct writes through reflection into the object held by destObject,
                    // so the element is read back from destObject by the cast.
                    destObject = destList.Items[i];
                    CopyToStruct(itemValue, ref destObject);
                    destList.Items[i] = (OPCXML_ItemValue)destObject;
                    i++;
                }
            }
        }//CopyReplyItemList

        /// <summary>
        /// Function to Read the value, quality, and timestamp information for 
        /// one or more defined items
        /// </summary>
        /// <param name="opcItems">item names string array</param>
        /// <param name="replyList">ReplyItemList structure that contains an array 
        /// of item values along with quality and timestamp</param>
        /// <param name="opcErrors">array of OPCError structures with error information</param>
        /// <param name="replyBase">ReplyBase structure that contains the return values from operation</param>
        /// <param name="statusMessage">Returns Exceptions</param>
        /// <returns>error status</returns>
        public int OPCXML_Read(string[] opcItems,
                               ref OPCXML_ReplyItemList replyList,
                               out OPCXML_OPCError[] opcErrors,
                               ref OPCXML_ReplyBase replyBase,
                               out string statusMessage)
        {
            ReadRequestItemList reqItemList = new ReadRequestItemList();
            ReplyItemList repItemList = new ReplyItemList();
            ReplyBase reply = new ReplyBase();
            OPCError[] opcError;
            object destObject;

            int count = 0;
            int returnValue = 0;
            opcErrors = null;
            statusMessage = null;
            try
            {
                // A null opcItems throws NullReferenceException inside CopyReadRequestItemList.
                // The catch below turns it into result 1 with the exception text.
                CopyReadRequestItemList(opcItems, ref reqItemList);
                // m_ReqOption is null until GetStatus has seen a Running server, so reads return 1
                // with the fixed message until then.
                if ((m_ReqOption != null)
                    && (reqItemList.Items != null)
                    && (opcItems.Length != 0))
                {
                    reply = m_OPCXML_DataAcess.Read(m_ReqOption,
                                                    reqItemList,
                                                    out repItemList,
                                                    out opcError);
                    // The reply header is copied before the errors and values. If a later step
                    // throws, replyBase is already filled while replyList keeps its old contents.
                    destObject = replyBase;
                    CopyToStruct(reply, ref destObject);
                    replyBase = (OPCXML_ReplyBase)destObject;
                    ConvertToFileTime(reply.RcvTime, ref replyBase.RcvTime);
                    ConvertToFileTime(reply.ReplyTime, ref replyBase.ReplyTime);

                    if ((opcError != null) && (opcError.Length != 0))
                    {
                        opcErrors = new OPCXML_OPCError[opcError.Length];
                        foreach (OPCError opcerr in opcError)
                        {
                            opcErrors[count] = new OPCXML_OPCError();
                            // Each server error is mapped by the name of its ID onto an eResultID
                            // value, and its Text is copied unchanged. opcErrors stays null when
                            // the server sends no errors.
                            opcErrors[count].ID = GetEnumValue(opcError[count].ID.Name);
                            opcErrors[count].Text = opcError[count].Text;
                            count++;
                        }
                    }
                    CopyReplyItemList(repItemList, ref replyList);
                }
                else
                {
                    returnValue = 1;
                    statusMessage = "Required Items are missing";
                }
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
            catch (NullReferenceException e)
            {
                statusMessage = e.Message;
                returnValue = 1;
            }
            // Errors the server reports for single items fill opcErrors but leave the result at 0,
            // so a caller has to check both.
            return returnValue;
        }//OPCXML_Read

        /// <summary>
        /// Function to Write the value, quality, and timestamp information for one or more defined items
        /// </summary>
        /// <param name="opcItems">item names string array</param>
        /// <param name="pItemValue">item values array</param>
        /// <param name="opcErrors">array of OPCError structures with error information</param>
        /// <param name="replyBase">ReplyBase structure that contains the return values from operation</param>
        /// <param name="statusMessage">Returns Exceptions</param>
        /// <returns>error status</returns>
        public int OPCXML_Write(string[] opcItems,
                                object[] pItemValue, 
                                out OPCXML_OPCError[] opcErrors,
                                ref OPCXML_ReplyBase replyBase, 
                                out string statusMessage)
        {
            WriteRequestItemList reqWriteItemList = new WriteRequestItemList();
            ReplyItemList repWriteItemList = new ReplyItemList();
            ReplyBase reply = new ReplyBase();

            OPCError[] opcError;

            object destObject;

            int count = 0;
            int returnValue = 0;
            opcErrors = null;
            statusMessage = null;

            try
            {
                if ((m_ReqOption != null)
                    && (opcItems.Length != 0)
                    && (pItemValue.Length != 0))
                {
                    // Items are sized by opcItems, and value i goes with name i. For example,
                    // three names and two values throw IndexOutOfRangeException on the third item,
                    // which is caught as result 1 before anything is sent. Values beyond the
                    // number of names are ignored.
                    reqWriteItemList.Items = new ItemValue[opcItems.Length];
                    foreach (string itemName in opcItems)
                    {
                        reqWriteItemList.Items[count] = new ItemValue();
                        reqWriteItemList.Items[count].ItemName = itemName;
                        reqWriteItemList.Items[count].Value = pItemValue[count];
                        count++;
                    }
                    //call proxy method
                    reply = m_OPCXML_DataAcess.Write(m_ReqOption,
                                                    reqWriteItemList,
                                                    false,
                                                    out repWriteItemList,
                                                    out opcError);
                    // The reply header is copied the same way as in OPCXML_Read. The item list the
                    // server returns in repWriteItemList is not passed back to the caller.
                    destObject = replyBase;
                    CopyToStruct(reply, ref destObject);
                    replyBase = (OPCXML_ReplyBase)destObject;
                    ConvertToFileTime(reply.RcvTime, ref replyBase.RcvTime);
                    ConvertToFileTime(reply.ReplyTime, ref replyBase.ReplyTime);

                    // count served as the item index above and is reset here so it can index the
                    // error array.
                    count = 0;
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
                }
                else
                {
                    returnValue = 1;
                    statusMessage = "Required Items/Item Values are missing";
                }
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
            catch (NullReferenceException e)
            {
                statusMessage = e.Message;
                returnValue = 1;
            }
            return returnValue;
        }//OPCXML_Write
    }
}
