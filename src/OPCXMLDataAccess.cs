using System;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;
using System.Runtime.InteropServices;

namespace OPCXMLDAWrapper
{
    /// <summary>
    /// DataAccess Class Provides the COM-visible members
    /// Implements the IOPCXMLDataAccess interface
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("27C58F1B-B5C5-4a91-8626-7B7981E4D84E")]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComSourceInterfaces(typeof(IAsyncWriteEvent))]
	[System.Runtime.InteropServices.ProgId("OPCXMLDAWrapper.OPCXMLDATAACCESS")]
    public partial class OPCXMLDataAccess : IOPCXMLDataAccess
    {
        /// <summary>
        /// Set only by GetPage after a URL answers with HTTP 200; the proxy's Url is updated at the
        /// same time.
        /// </summary>
        private string m_URL;
        private OPCXML_DataAccess m_OPCXML_DataAcess;//proxy class object
        private RequestOptions m_ReqOption;//Stores RequestOptions
        private bool m_ReturnValuesOnReply;
        private int m_SubscriptionPingRate;//subscription Ping rate
        private float m_DeadBand;
        private bool m_DeadbandSpecified;
        private string m_ClientRequestHandle;//Client request handle value
        /// <summary>
        /// Reset at the start of every write-completed callback, so each value holds only the last
        /// asynchronous write's result.
        /// </summary>
        private OPCXML_OPCError[] m_AsyncWriteOPCErr;
        private string m_AsyncWriteExcep;

        /// <summary>
        /// Default constructor
        /// </summary>
        public OPCXMLDataAccess()
        {
            // The field is always null at this point in a new instance, so the proxy is always
            // created here.
            if (m_OPCXML_DataAcess == null)
            {
                m_OPCXML_DataAcess = new OPCXML_DataAccess();
            }
            // Subscribe asks the server for current values by default, and the reply item list is
            // copied back only while this stays true.
            m_ReturnValuesOnReply = true;
            m_DeadbandSpecified = false;
            m_SubscriptionPingRate = 0;
            m_DeadBand = 0.0F;
            m_AsyncWriteOPCErr = null;
            m_AsyncWriteExcep = null;

            //Register with write completed event
            m_OPCXML_DataAcess.WriteCompleted
                        += new WriteCompletedEventHandler(OPCXML_AsyncWriteCompleted);
        }
        /// <summary>
        /// Event raised when an asynchronous write has completed
        /// </summary>
        public event AsyncWriteDelegate OPCXML_GetAsyncWriteStatus;
        /// <summary>
        /// Property to Url name
        /// </summary>
        public string UrlName
        {
            get { return m_URL; }
            set { m_URL = value; }
        }
        /// <summary>
        /// Property to set deadband
        /// </summary>
        public float OPCXMLDeadBand
        {
            get { return m_DeadBand; }
            set { m_DeadBand = value; }
        }
        /// <summary>
        /// Property to set deadband setting
        /// </summary>
        public bool OPCXMLDeadBandSpecified
        {
            get { return m_DeadbandSpecified; }
            set { m_DeadbandSpecified = value; }
        }
        /// <summary>
        /// Function to Set deadband
        /// </summary>
        /// <param name="deadBand"> contains deadband value</param>
        public void OPCXML_SetDeadBand(float deadBand)
        {
            // The Specified flag must be set, or the subscribe request lists never copy the
            // deadband value.
            OPCXMLDeadBandSpecified = true;
            OPCXMLDeadBand = deadBand;
        }//OPCXML_SetDeadBand 
        /// <summary>
        /// Function to Set Ping rate
        /// </summary>
        /// <param name="pingRate">contains ping rate</param>
        public void OPCXML_SetPingRate(int pingRate)
        {
            // The caller's value is scaled by 100 before it reaches Subscribe, so a pingRate of 5
            // sends 500.
            m_SubscriptionPingRate = 100 * pingRate;
        }//OPCXML_SetPingRate
        /// <summary>
        /// Function to request the page at the given URL
        /// </summary>
        /// <param name="urlName">contains URL name</param>
        /// <returns>error status</returns>
        public eWebExceptionStatus GetPage(string urlName)
        {
            // Stays ConnectFailure when urlName is null or the server answers with a status other
            // than OK.
            eWebExceptionStatus status = eWebExceptionStatus.ConnectFailure;
            HttpWebResponse HttpWSResp = null;
            try
            {
                if (urlName != null)
                {
                    HttpWSResp =
                        (HttpWebResponse)WebRequest.Create(urlName).GetResponse();
                    if (HttpWSResp.StatusCode == HttpStatusCode.OK)
                    {
                        status = eWebExceptionStatus.Success;
                        // The URL is kept and given to the proxy only on HTTP 200, so a failed
                        // check leaves the previous URL in use.
                        UrlName = urlName;
                        m_OPCXML_DataAcess.Url = UrlName;
                    }
                }
            }  
            catch (NullReferenceException)
            {
                status = eWebExceptionStatus.UnknownError;
            }
            catch (WebException e)
            {
                // Relies on eWebExceptionStatus having the same numeric values as
                // WebExceptionStatus.
                status = (eWebExceptionStatus)e.Status;
                HttpWSResp = e.Response as HttpWebResponse;
            }
            catch (UriFormatException)
            {
                status = eWebExceptionStatus.InvalidURI;
            }
            catch (System.InvalidOperationException)
            {
                status = eWebExceptionStatus.UnknownError;
            }
            finally
            {
                if (HttpWSResp != null)
                {
                    // The response is closed on every path so the connection is released even
                    // after an exception.
                    HttpWSResp.Close();
                }
            }
            return status;
        }//GetPage
        /// <summary>
        /// Function to convert C# DateTime to file time format
        /// </summary>
        /// <param name="dateTime">the C# DateTime structure to be converted</param>
        /// <param name="fileTime">the converted date in file time format</param>
        private void ConvertToFileTime([In]DateTime dateTime, ref FILE_TIME fileTime)
        {
            // ToFileTime converts to local time first, so the FILE_TIME holds local time, while
            // ConvertToDateTime reads its input as UTC.
            long lft = dateTime.ToFileTime();
            // Now, split the 64-bit value into two 32-bit components
            fileTime.dwLowDateTime = (int)(lft & 0xFFFFFFFF);
            // The arithmetic shift keeps the sign, so a negative file time gives a negative high
            // word.
            fileTime.dwHighDateTime = (int)(lft >> 32);
        }
        /// <summary>
        /// Function to convert from file to DateTime 
        /// </summary>
        /// <param name="fileTime">original date in file time format</param>
        /// <param name="dateTime">the converted DateTime struct containing C# representation of date</param>
        private void ConvertToDateTime([In] FILE_TIME fileTime, ref DateTime dateTime)
        {
            // Combine the (probably negative) dwLowDateTime to 64 bits (unsigned), and shift the dwHighDateTime 32 bits.
            long iFileTime = ((long)((uint)fileTime.dwHighDateTime) << 32) + (uint)fileTime.dwLowDateTime;
            // This routine uses FromFileTimeUtc, which returns a DateTime struct in UTC.
            dateTime = DateTime.FromFileTimeUtc(iFileTime);
        }
        /// <summary>
        /// Function to copy values from wsdl proxy struc to OPCXML struc
        /// </summary>
        /// <param name="srcObject">Source object</param>
        /// <param name="destObject">Destinatin object</param>
        private void CopyToStruct(Object srcObject, ref object destObject)
        {
            // With a null source or destination nothing is copied and the destination keeps its
            // current values.
            if (srcObject != null && destObject != null)
            {
                // Properties are matched to fields by name only, and the inner loop stops at the
                // first match.
                foreach (PropertyInfo property in srcObject.GetType().GetProperties())
                {
                    foreach (FieldInfo field in destObject.GetType().GetFields())
                    {
                        System.Type type = property.PropertyType;
                        // DateTime and OPCQuality values are skipped because the callers convert
                        // them separately into FILE_TIME and OPCXML_OPCQuality fields;
                        // XmlQualifiedName is skipped because the callers map it to an integer ID.
                        if ((field.Name == property.Name) &&
                            !type.Equals(typeof(DateTime)) &&
                            !type.Equals(typeof(OPCQuality)) &&
                            type.Name != "XmlQualifiedName")
                        {
                            object obj = property.GetValue(srcObject, null);
                            // A wire enum goes into an OPCXML enum field of another type by its
                            // numeric value.
                            if (field.FieldType.IsEnum && obj != null && obj.GetType() != field.FieldType)
                            {
                                obj = Enum.ToObject(field.FieldType, obj);
                            }
                            // destObject is a boxed struct, so SetValue writes into the box and
                            // the caller has to unbox it again to see the copy.
                            field.SetValue(destObject, obj);
                            break;
                        }
                    }
                }
            }
        }//CopyToStruct
        /// <summary>
        /// Function to copy values from OPCXML struc to wsdl struct
        /// </summary>
        /// <param name="srcObject">cource</param>
        /// <param name="destObject">destination</param>
        private void CopyFromStruct(Object srcObject, ref object destObject)
        {
            if (srcObject != null && destObject != null)
            {
                foreach (FieldInfo field in srcObject.GetType().GetFields())
                {
                    foreach (PropertyInfo prop in destObject.GetType().GetProperties())
                    {
                        Type fieldType = field.FieldType;
                        Type propertyType = prop.PropertyType;
                        // FILE_TIME fields have no DateTime property to go into, so they are left
                        // out of this copy.
                        if ((field.Name == prop.Name) &&
                                fieldType.Name != "FILE_TIME" &&
                                propertyType.Name != "XmlQualifiedName")
                        {
                            object obj = field.GetValue(srcObject);
                            prop.SetValue(destObject, obj, null);
                            break;
                        }
                    }
                }
            }
        }//CopyFromStruct
        /// <summary>
        /// Function to set request options
        /// </summary>
        /// <param name="clientReqHand">client request handle value</param>
        private void SetRequestOption(string clientReqHand)
        {
            m_ReqOption = new RequestOptions();
            // Later calls reuse this RequestOptions, so it carries the handle that was current
            // when GetStatus last saw the server running.
            m_ReqOption.ClientRequestHandle = clientReqHand;

            m_ReqOption.ReturnItemTime = true;
            m_ReqOption.ReturnItemName = true;
            m_ReqOption.ReturnErrorText = true;
        }//SetRequestOption
    }
}
