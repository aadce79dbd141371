using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using OpcXmlDaServer;
using Xunit;

namespace OPCXMLDAWrapper.Tests
{
    /// <summary>
    /// Each test starts the stand-in server on a free loopback port with the items Speed and Mode,
    /// and talks to it through OPCXMLDataAccess as a caller does.
    /// </summary>
    public class OPCXMLDataAccessTests : IDisposable
    {
        /// <summary>
        /// The field initializer runs before the constructor, so the port is chosen before the
        /// server is built on this URL.
        /// </summary>
        readonly string m_Url = "http://127.0.0.1:" + FreePort() + "/";
        readonly Server m_Server;
        readonly OPCXMLDataAccess m_Access = new OPCXMLDataAccess();
        OPCXML_ReplyBase m_ReplyBase = new OPCXML_ReplyBase();
        OPCXML_SubscribeReplyItemList m_SubscribeList = new OPCXML_SubscribeReplyItemList();
        OPCXML_SubscribePolledRefreshReplyItemList m_RefreshList = new OPCXML_SubscribePolledRefreshReplyItemList();
        OPCXML_OPCError[] m_Errors;
        string m_Message;
        string m_InvalidHandle;

        public OPCXMLDataAccessTests()
        {
            m_Server = new Server(m_Url, new[] { "Speed", "Mode" });
            m_Server.Start();
        }

        public void Dispose()
        {
            m_Server.Stop();
        }

        static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port, which is read back and released
            // again so that the server can bind it.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        void Connect()
        {
            OPCXML_ServerStatus status = new OPCXML_ServerStatus();
            Assert.Equal(eWebExceptionStatus.Success, m_Access.GetPage(m_Url));
            // The status call is part of connecting; the data calls fail until it has succeeded.
            Assert.Equal(eServerState.Running, m_Access.OPCXML_GetStatus("en-US", ref status, ref m_ReplyBase, out m_Message));
        }

        int Write(string[] names, object[] values)
        {
            return m_Access.OPCXML_Write(names, values, out m_Errors, ref m_ReplyBase, out m_Message);
        }

        OPCXML_ItemValue[] Read(params string[] names)
        {
            OPCXML_ReplyItemList list = new OPCXML_ReplyItemList();
            Assert.Equal(0, m_Access.OPCXML_Read(names, ref list, out m_Errors, ref m_ReplyBase, out m_Message));
            return list.Items;
        }

        string Subscribe()
        {
            string handle;
            Assert.Equal(0, m_Access.OPCXML_Subscribe(new[] { "Speed", "Mode" }, ref m_SubscribeList, out m_Errors,
                                                      out handle, ref m_ReplyBase, out m_Message));
            return handle;
        }

        int Poll(string handle)
        {
            bool overflow;
            // Passing false asks only for changed items. The subscription handle, the invalid
            // handle and the refreshed list all land in fields.
            return m_Access.OPCXML_SubscriptionPolledRefresh(handle, false, out m_InvalidHandle, ref m_RefreshList,
                                                            out m_Errors, out overflow, ref m_ReplyBase, out m_Message);
        }

        [Fact]
        public void GetPage_AnsweringServer_IsSuccessAndBecomesTheUrl()
        {
            Assert.Equal(eWebExceptionStatus.Success, m_Access.GetPage(m_Url));
            Assert.Equal(m_Url, m_Access.UrlName);
        }

        [Fact]
        public void GetPage_Failures_KeepTheUrl()
        {
            m_Access.GetPage(m_Url);
            Assert.Equal(eWebExceptionStatus.InvalidURI, m_Access.GetPage("not a url"));
            // A fresh free port has nothing listening on it, so the request fails with
            // ConnectFailure instead of an HTTP error.
            Assert.Equal(eWebExceptionStatus.ConnectFailure, m_Access.GetPage("http://127.0.0.1:" + FreePort() + "/"));
            // Neither failure replaced the URL set by the first, successful GetPage.
            Assert.Equal(m_Url, m_Access.UrlName);
        }

        [Fact]
        public void GetStatus_RunningServer()
        {
            OPCXML_ServerStatus status = new OPCXML_ServerStatus();
            m_Access.GetPage(m_Url);

            Assert.Equal(eServerState.Running, m_Access.OPCXML_GetStatus("en-US", ref status, ref m_ReplyBase, out m_Message));
            Assert.Null(m_Message);
            Assert.Equal("1.0", status.ProductVersion);
            // OR-ing the two halves is nonzero as soon as either half was set, so this checks that
            // some time arrived.
            Assert.NotEqual(0L, status.StartTime.dwLowDateTime | status.StartTime.dwHighDateTime);
            Assert.Equal(new[] { eInterfaceVersion.XML_DA_Version_1_0 }, status.SupportedInterfaceVersions);
            Assert.Equal(eServerState.Running, m_ReplyBase.ServerState);
            // The stub copies ClientRequestHandle from the request into its reply, so this is the
            // handle the wrapper sent.
            Assert.Equal("OPCXML_RequestHandle", m_ReplyBase.ClientRequestHandle);
            // The stub echoes the request's LocaleID as RevisedLocaleID, so this checks that the
            // wrapper sent "en-US" and read it back.
            Assert.Equal("en-US", m_ReplyBase.RevisedLocaleID);
            Assert.NotEqual(0L, m_ReplyBase.ReplyTime.dwLowDateTime | m_ReplyBase.ReplyTime.dwHighDateTime);
        }

        [Fact]
        public void WriteThenRead_ReturnsTheWrittenValues()
        {
            Connect();

            Assert.Equal(0, Write(new[] { "Speed", "Mode" }, new object[] { 42.5, "auto" }));
            Assert.Null(m_Errors);
            OPCXML_ItemValue[] items = Read("Speed", "Mode");
            Assert.Null(m_Errors);
            // The values come back with their types: the stub keeps each written xsi:type, so 42.5
            // returns as a double and "auto" as a string.
            Assert.Equal(new object[] { 42.5, "auto" }, new[] { items[0].Value, items[1].Value });
            Assert.Equal("Mode", items[1].ItemName);
            Assert.Equal(eQualityStatus.Good, items[0].Quality.QualityField);
            Assert.True(items[0].TimestampSpecified);
        }

        [Fact]
        public void AsyncWrite_RaisesTheEventAndWrites()
        {
            ManualResetEvent done = new ManualResetEvent(false);
            OPCXML_OPCError[] asyncErrors = new OPCXML_OPCError[0];
            string asyncMessage = "not raised";
            m_Access.OPCXML_GetAsyncWriteStatus += (errors, message) =>
            {
                asyncErrors = errors;
                asyncMessage = message;
                done.Set();
            };
            Connect();

            // "Nope" is not a server item, so the event carries one E_UNKNOWNITEMNAME error while
            // Speed is still written, as the Read below checks.
            Assert.Equal(0, m_Access.OPCXML_AsyncWrite(new[] { "Speed", "Nope" }, new object[] { 3.0, 4.0 }, out m_Message));
            Assert.True(done.WaitOne(10000));
            Assert.Null(asyncMessage);
            Assert.Equal((int)eResultID.E_UNKNOWNITEMNAME, Assert.Single(asyncErrors).ID);
            Assert.Equal(3.0, Read("Speed")[0].Value);

            // A request that fails on its way still raises the event, with the failure's message.
            done.Reset();
            // With the listener closed, the second request fails in transit, which tests the path
            // where the event has a message and null errors.
            m_Server.Stop();
            Assert.Equal(0, m_Access.OPCXML_AsyncWrite(new[] { "Speed" }, new object[] { 5.0 }, out m_Message));
            Assert.True(done.WaitOne(10000));
            Assert.NotNull(asyncMessage);
            Assert.Null(asyncErrors);
        }

        [Fact]
        public void Subscribe_ReturnsHandleAndCurrentValues()
        {
            Connect();
            // Mode is set before subscribing. Speed keeps the stub's starting text "0", which is
            // why its value is expected as 0.0.
            Write(new[] { "Mode" }, new object[] { "manual" });

            Assert.False(string.IsNullOrEmpty(Subscribe()));
            Assert.Null(m_Errors);
            // The stub returns values on Subscribe only when ReturnValuesOnReply is true, so two
            // items here show that the wrapper asks for them.
            Assert.Equal(2, m_SubscribeList.Items.Length);
            Assert.Equal(0.0, m_SubscribeList.Items[0].ItemValue.Value);
            Assert.Equal("manual", m_SubscribeList.Items[1].ItemValue.Value);
        }

        [Fact]
        public void SubscriptionPolledRefresh_ReturnsTheChangedItem()
        {
            Connect();
            string handle = Subscribe();
            // Subscribe recorded Speed as "0" and Mode as "0". Only Speed changes, to 7, so only
            // Speed is reported.
            Write(new[] { "Speed" }, new object[] { 7.0 });

            Assert.Equal(0, Poll(handle));
            Assert.Null(m_InvalidHandle);
            Assert.Equal(handle, m_RefreshList.SubscriptionHandle);
            OPCXML_ItemValue item = Assert.Single(m_RefreshList.Items);
            Assert.Equal("Speed", item.ItemName);
            Assert.Equal(7.0, item.Value);
        }

        [Fact]
        public void SubscriptionCancel_EndsTheSubscription()
        {
            Connect();
            string handle = Subscribe();

            Assert.Equal(eHRESULT.S_OK, m_Access.OPCXML_SubscriptionCancel(handle, out m_Message));
            Assert.Null(m_Message);
            // After the cancel, the stub lists the handle under InvalidServerSubHandles, and the
            // wrapper returns 1 and passes the handle back out.
            Assert.Equal(1, Poll(handle));
            Assert.Equal(handle, m_InvalidHandle);
        }

        [Fact]
        public void SubscriptionCancel_UnknownHandle_Fails()
        {
            Connect();

            // The stub answers an unknown handle with an E_NOSUBSCRIPTION fault, which the wrapper
            // turns into S_FAIL and this message.
            Assert.Equal(eHRESULT.S_FAIL, m_Access.OPCXML_SubscriptionCancel("nothing", out m_Message));
            Assert.Equal("An invalid set of subscription handles was passed.", m_Message);
        }

        [Fact]
        public void Calls_NeedARunningServerAndItems()
        {
            string[] names = { "Speed" };
            object[] values = { 1.0 };
            OPCXML_ReplyItemList readList = new OPCXML_ReplyItemList();
            string handle;
            m_Access.GetPage(m_Url);

            // Only GetPage has run here, not GetStatus, so each call fails with its own message
            // before any request is made.
            Assert.Equal(1, m_Access.OPCXML_Read(names, ref readList, out m_Errors, ref m_ReplyBase, out m_Message));
            Assert.Equal("Required Items are missing", m_Message);
            Assert.Equal(1, Write(names, values));
            Assert.Equal("Required Items/Item Values are missing", m_Message);
            Assert.Equal(1, m_Access.OPCXML_Subscribe(names, ref m_SubscribeList, out m_Errors, out handle, ref m_ReplyBase, out m_Message));
            Assert.Equal("OPC Items should not be null", m_Message);
            Assert.Equal(1, m_Access.OPCXML_AsyncWrite(names, values, out m_Message));
            Assert.Equal("Required Items/Item Values are missing", m_Message);

            Connect();
            // Once connected, empty name arrays still fail, as does an asynchronous write with
            // fewer values than names.
            Assert.Equal(1, m_Access.OPCXML_Read(new string[0], ref readList, out m_Errors, ref m_ReplyBase, out m_Message));
            Assert.Equal(1, Write(new string[0], values));
            Assert.Equal(1, m_Access.OPCXML_Subscribe(new string[0], ref m_SubscribeList, out m_Errors, out handle, ref m_ReplyBase, out m_Message));
            Assert.Equal(1, m_Access.OPCXML_AsyncWrite(names, new object[0], out m_Message));
            Assert.Equal("Required Items/Item Values are missing", m_Message);
        }

        [Fact]
        public void UnknownItemName_GivesE_UNKNOWNITEMNAME()
        {
            Connect();

            Assert.Equal(0, Write(new[] { "Nope" }, new object[] { 1.0 }));
            Assert.Equal(17, Assert.Single(m_Errors).ID);
            // One unknown name gives a single error in the reply, and the per-item ResultID
            // separates the unknown item from the known one, which has 0.
            OPCXML_ItemValue[] items = Read("Speed", "Nope");
            OPCXML_OPCError error = Assert.Single(m_Errors);
            Assert.Equal((int)eResultID.E_UNKNOWNITEMNAME, error.ID);
            Assert.False(string.IsNullOrEmpty(error.Text));
            Assert.Equal((int)eResultID.E_UNKNOWNITEMNAME, items[1].ResultID);
            Assert.Equal(0, items[0].ResultID);
        }

        [Fact]
        public void Write_FewerValuesThanItems_Fails()
        {
            Connect();

            Assert.Equal(1, Write(new[] { "Speed", "Mode" }, new object[] { 1.0 }));
            // The wrapper reports this mismatch with the message of an IndexOutOfRangeException.
            Assert.Equal(new IndexOutOfRangeException().Message, m_Message);
        }

        [Fact]
        public void SetDeadBand_HidesSmallerChanges()
        {
            Connect();
            // The stub treats the deadband as a percentage of a 0 to 100 span. Subscribe records
            // Speed as "0"; a write of 5 changes it by 5, which is less than 10, so it is not
            // reported. A write of 20 changes it by 20, so it is.
            m_Access.OPCXML_SetDeadBand(10);
            string handle = Subscribe();

            // A poll with nothing to report for the handle returns 1 with no message.
            Write(new[] { "Speed" }, new object[] { 5.0 });
            Assert.Equal(1, Poll(handle));
            Assert.Null(m_Message);
            Assert.Null(m_InvalidHandle);
            // With no item to report, the stub sends no list, and the wrapper leaves Items null.
            Assert.Null(m_RefreshList.Items);
            Write(new[] { "Speed" }, new object[] { 20.0 });
            Assert.Equal(0, Poll(handle));
            Assert.Equal(20.0, Assert.Single(m_RefreshList.Items).Value);
        }

        [Fact]
        public void SetPingRate_IsInTenthsOfASecond()
        {
            Connect();
            // At 10 tenths the stub drops the subscription after 1000 ms without a poll. A poll
            // after 200 ms keeps it alive and resets its clock. After a further 1500 ms the next
            // request drops it, so the poll finds the handle invalid.
            m_Access.OPCXML_SetPingRate(10);
            string handle = Subscribe();

            Thread.Sleep(200);
            Poll(handle);
            Assert.Null(m_InvalidHandle);
            Thread.Sleep(1500);
            Assert.Equal(1, Poll(handle));
            Assert.Equal(handle, m_InvalidHandle);
        }
    }
}
