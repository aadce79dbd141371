using System;
using System.Net;
using System.Web.Services.Protocols;

namespace OPCXMLDAWrapper
{
    public partial class OPCXMLDataAccess
    {
        /// <summary>
        /// A delegate declaration for ASyncWriteDelegate
        /// </summary>
        /// <param name="errors">OPC error structures</param>
        /// <param name="statusMessage">Exception Message</param>
        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void AsyncWriteDelegate(OPCXML_OPCError[] errors, string statusMessage);

        //Method which will receive a AsyncWriteCompletedEvent
        //OPCXMLDataAccess instance Subscribes the OPCXML_AsyncWriteCompleted
        //event Handler with the OPCXML_DataAccess Web Service SoapHttpClient
        //to receive callback from the proxy on completion of an Write Request
        private void OPCXML_AsyncWriteCompleted(object sender,
                                    WriteCompletedEventArgs eventWriteCompleted)
        {
            // Runs on the proxy's completion callback, separately from the thread that called
            // OPCXML_AsyncWrite.
            int count = 0;
            m_AsyncWriteOPCErr = null;
            m_AsyncWriteExcep = null;
            try
            {
                if (eventWriteCompleted.Error != null)
                {
                    m_AsyncWriteExcep = eventWriteCompleted.Error.Message;
                }
                // If the call itself failed, Errors is not read (it would throw) and the event is
                // raised with the failure's message.
                else if ((eventWriteCompleted.Errors != null) && (eventWriteCompleted.Errors.Length != 0))
                {
                    m_AsyncWriteOPCErr = new OPCXML_OPCError[eventWriteCompleted.Errors.Length];
                    foreach (OPCError opcerr in eventWriteCompleted.Errors)
                    {
                        m_AsyncWriteOPCErr[count] = new OPCXML_OPCError();
                        m_AsyncWriteOPCErr[count].ID = GetEnumValue(opcerr.ID.Name);
                        m_AsyncWriteOPCErr[count].Text = opcerr.Text;
                        count++;
                    }
                }
                //raise the write completed event
                if (OPCXML_GetAsyncWriteStatus != null)
                {
                    OPCXML_GetAsyncWriteStatus(m_AsyncWriteOPCErr, m_AsyncWriteExcep);
                }

            }
            catch (WebException) { }
            catch (ArgumentException) { }
            catch (SoapException) { }
            catch (IndexOutOfRangeException) { }
            catch (NullReferenceException) { }
            catch (ApplicationException) {
                m_AsyncWriteExcep = eventWriteCompleted.Error.Message; 
            }
        }//OPCXML_AsyncWriteCompleted

        /// <summary>
        /// Function to Write the value, quality, and timestamp information 
        /// for one or more defined items
        /// </summary>
        /// <param name="opcItems">item names string array</param>
        /// <param name="pItemValue">item values array</param>
        /// <param name="statusMessage">returns Exceptions</param>
        /// <returns>error status</returns>
        public int OPCXML_AsyncWrite(string[] opcItems, 
                                    object[] pItemValue,
                                    out string statusMessage)
        {
            // Returns 0 only when the request was sent; the write's result arrives later through
            // OPCXML_GetAsyncWriteStatus.
            WriteRequestItemList reqWriteItemList = new WriteRequestItemList();
            int count = 0;
            int returnValue = 0;
            statusMessage = null;
            try
            {
                if ((m_ReqOption != null) 
                    && (opcItems.Length != 0)
                    && (pItemValue.Length != 0))
                {
                    // Values are paired with names by index, so pItemValue needs at least as many
                    // entries as opcItems.
                    reqWriteItemList.Items = new ItemValue[opcItems.Length];
                    foreach (string itemName in opcItems)
                    {
                        reqWriteItemList.Items[count] = new ItemValue();
                        reqWriteItemList.Items[count].ItemName = itemName;
                        reqWriteItemList.Items[count].Value = pItemValue[count];
                        count++;
                    }
                    //call proxy method
                    m_OPCXML_DataAcess.WriteAsync(m_ReqOption,
                                                  reqWriteItemList, 
                                                  false);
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
        }//OPCXML_AsyncWrite
    }
}
