// A plain stand-in for an OPC XML-DA 1.0 server, not a real one: the real server fronts devices
// (PLCs, robot controllers) and can't be had here. It serves SOAP 1.1 over HTTP on one
// HttpListener prefix, keeps the values of the items named at its start in memory, and keeps
// subscriptions with their deadband and ping rate, so that OPCXMLDataAccess can run every job.
// Start: mono OpcXmlDaServer.exe PREFIX ITEM... (e.g. http://127.0.0.1:8090/ Robot.Speed Robot.Mode)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using System.Xml.Linq;

namespace OpcXmlDaServer
{
    public class Server
    {
        static readonly XNamespace Da = "http://opcfoundation.org/webservices/XMLDA/1.0/";
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Xsi = "http://www.w3.org/2001/XMLSchema-instance";
        static readonly XNamespace Xsd = "http://www.w3.org/2001/XMLSchema";

        /// <summary>
        /// An item's value as the wire gave it: its xsi:type and its text.
        /// </summary>
        class Item
        {
            public XName Type = Xsd + "double";
            public string Text = "0";
            public DateTime Timestamp;
        }

        class Subscription
        {
            public Dictionary<string, float> Deadbands = new Dictionary<string, float>();
            // The text of each item when this subscription last reported it.
            public Dictionary<string, string> Reported = new Dictionary<string, string>();
            public int PingRate;
            public DateTime LastPoll;
        }

        readonly HttpListener m_Listener = new HttpListener();
        readonly Dictionary<string, Item> m_Items = new Dictionary<string, Item>();
        readonly Dictionary<string, Subscription> m_Subscriptions = new Dictionary<string, Subscription>();
        readonly DateTime m_StartTime = DateTime.UtcNow;
        int m_NextHandle;

        public Server(string prefix, IEnumerable<string> itemNames)
        {
            m_Listener.Prefixes.Add(prefix);
            foreach (string name in itemNames)
            {
                m_Items[name] = new Item { Timestamp = m_StartTime };
            }
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: OpcXmlDaServer.exe PREFIX ITEM...");
                Environment.Exit(2);
            }
            new Server(args[0], args.Skip(1)).Start();
            Console.WriteLine("OPC XML-DA stand-in listening on " + args[0] + " with items: " + string.Join(", ", args.Skip(1)));
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            m_Listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            m_Listener.Close();
        }

        void Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_Listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(context);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            XElement body;
            if (context.Request.HttpMethod != "POST")
            {
                Send(response, 200, "text/plain", "OPC XML-DA 1.0 stand-in\n");
                return;
            }
            try
            {
                body = XDocument.Load(context.Request.InputStream).Root.Element(Soap + "Body").Elements().First();
            }
            catch (Exception e)
            {
                SendFault(response, new XElement("faultcode", "soap:Client"), e.Message);
                return;
            }
            DateTime rcvTime = DateTime.UtcNow;
            XElement reply;
            lock (m_Items)
            {
                DropUnpolled(rcvTime);
                switch (body.Name.Namespace == Da ? body.Name.LocalName : null)
                {
                    case "GetStatus": reply = GetStatus(); break;
                    case "Read": reply = Read(body); break;
                    case "Write": reply = Write(body, rcvTime); break;
                    case "Subscribe": reply = Subscribe(body, rcvTime); break;
                    case "SubscriptionPolledRefresh": reply = SubscriptionPolledRefresh(body, rcvTime); break;
                    case "SubscriptionCancel":
                        string handle = (string)body.Attribute("ServerSubHandle");
                        if (handle == null || !m_Subscriptions.Remove(handle))
                        {
                            SendFault(response,
                                new XElement("faultcode", new XAttribute(XNamespace.Xmlns + "da", Da), "da:E_NOSUBSCRIPTION"),
                                "The subscription handle is not valid.");
                            return;
                        }
                        reply = new XElement(Da + "SubscriptionCancelResponse", body.Attribute("ClientRequestHandle"));
                        break;
                    default:
                        SendFault(response, new XElement("faultcode", "soap:Client"), "Unknown operation " + body.Name);
                        return;
                }
            }
            if (reply.Name.LocalName != "SubscriptionCancelResponse")
            {
                XElement options = body.Element(Da + "Options") ?? body;
                reply.AddFirst(new XElement(Da + body.Name.LocalName + "Result",
                    new XAttribute("RcvTime", Time(rcvTime)),
                    new XAttribute("ReplyTime", Time(DateTime.UtcNow)),
                    options.Attribute("ClientRequestHandle"),
                    body.Attribute("LocaleID") == null ? null : new XAttribute("RevisedLocaleID", (string)body.Attribute("LocaleID")),
                    new XAttribute("ServerState", "running")));
            }
            SendEnvelope(response, 200, reply);
        }

        XElement GetStatus()
        {
            return new XElement(Da + "GetStatusResponse",
                new XElement(Da + "Status",
                    new XAttribute("StartTime", Time(m_StartTime)),
                    new XAttribute("ProductVersion", "1.0"),
                    new XElement(Da + "StatusInfo", "stand-in"),
                    new XElement(Da + "VendorInfo", "OPC XML-DA 1.0 stand-in"),
                    new XElement(Da + "SupportedLocaleIDs", "en-US"),
                    new XElement(Da + "SupportedInterfaceVersions", "XML_DA_Version_1_0")));
        }

        /// <summary>
        /// Read in this stub ignores MaxAge and any item path and always returns the value held in
        /// memory. An OPC XML-DA server may instead refresh from the device when the cached value
        /// is older than MaxAge.
        /// </summary>
        XElement Read(XElement request)
        {
            XElement items = new XElement(Da + "RItemList");
            XElement reply = new XElement(Da + "ReadResponse", items);
            foreach (XElement requested in ItemsOf(request))
            {
                items.Add(ItemValue("Items", (string)requested.Attribute("ItemName"), reply));
            }
            return reply;
        }

        XElement Write(XElement request, DateTime time)
        {
            bool returnValues = (bool?)request.Attribute("ReturnValuesOnReply") ?? false;
            XElement items = new XElement(Da + "RItemList");
            XElement reply = new XElement(Da + "WriteResponse", items);
            foreach (XElement written in ItemsOf(request))
            {
                string name = (string)written.Attribute("ItemName");
                XElement value = written.Element(Da + "Value");
                Item item = null;
                bool known = name != null && m_Items.TryGetValue(name, out item);
                // An item sent with no Value keeps the one it has.
                if (known && value != null)
                {
                    string type = (string)value.Attribute(Xsi + "type");
                    item.Type = type == null ? Xsd + "string" : ResolveType(value, type);
                    item.Text = value.Value;
                    item.Timestamp = time;
                }
                if (!known || returnValues)
                {
                    items.Add(ItemValue("Items", name, reply));
                }
            }
            return reply;
        }

        XElement Subscribe(XElement request, DateTime time)
        {
            bool returnValues = (bool?)request.Attribute("ReturnValuesOnReply") ?? false;
            XElement list = request.Element(Da + "ItemList");
            float? listDeadband = list == null ? null : (float?)list.Attribute("Deadband");
            Subscription subscription = new Subscription
            {
                PingRate = (int?)request.Attribute("SubscriptionPingRate") ?? 0,
                LastPoll = time
            };
            XElement items = new XElement(Da + "RItemList");
            XElement reply = new XElement(Da + "SubscribeResponse", items);
            foreach (XElement requested in ItemsOf(request))
            {
                string name = (string)requested.Attribute("ItemName");
                bool known = name != null && m_Items.ContainsKey(name);
                if (known)
                {
                    float? deadband = (float?)requested.Attribute("Deadband") ?? listDeadband;
                    subscription.Deadbands[name] = deadband ?? 0;
                    if (returnValues)
                    {
                        subscription.Reported[name] = m_Items[name].Text;
                    }
                }
                if (!known || returnValues)
                {
                    items.Add(new XElement(Da + "Items", ItemValue("ItemValue", name, reply)));
                }
            }
            string handle = "Subscription" + (++m_NextHandle).ToString(CultureInfo.InvariantCulture);
            m_Subscriptions[handle] = subscription;
            reply.Add(new XAttribute("ServerSubHandle", handle));
            return reply;
        }

        /// <summary>
        /// This stub answers at once and ignores HoldTime and WaitTime, which OPC XML-DA lets a
        /// server use to hold a polled refresh until changes arrive.
        /// </summary>
        XElement SubscriptionPolledRefresh(XElement request, DateTime time)
        {
            bool returnAll = (bool?)request.Attribute("ReturnAllItems") ?? false;
            XElement reply = new XElement(Da + "SubscriptionPolledRefreshResponse",
                new XAttribute("DataBufferOverflow", "false"));
            foreach (XElement handleElement in request.Elements(Da + "ServerSubHandles"))
            {
                string handle = handleElement.Value;
                Subscription subscription;
                if (!m_Subscriptions.TryGetValue(handle, out subscription))
                {
                    // Invalid handles come before the item lists on the wire.
                    reply.AddFirst(new XElement(Da + "InvalidServerSubHandles", handle));
                    continue;
                }
                subscription.LastPoll = time;
                XElement list = new XElement(Da + "RItemList", new XAttribute("SubscriptionHandle", handle));
                foreach (KeyValuePair<string, float> entry in subscription.Deadbands)
                {
                    string reported;
                    string text = m_Items[entry.Key].Text;
                    if (returnAll
                        || !subscription.Reported.TryGetValue(entry.Key, out reported)
                        || Changed(reported, text, entry.Value))
                    {
                        subscription.Reported[entry.Key] = text;
                        list.Add(ItemValue("Items", entry.Key, reply));
                    }
                }
                // A subscription with nothing to report gets no list.
                if (list.HasElements)
                {
                    reply.Add(list);
                }
            }
            return reply;
        }

        /// <summary>
        /// Items span 0 to 100, so a numeric change smaller than the deadband percentage is no change.
        /// </summary>
        static bool Changed(string reported, string text, float deadband)
        {
            double before, after;
            if (double.TryParse(reported, NumberStyles.Float, CultureInfo.InvariantCulture, out before)
                && double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out after))
            {
                return after != before && Math.Abs(after - before) >= deadband;
            }
            return reported != text;
        }

        /// <summary>
        /// An ItemValue element for the named item; an unknown name gets E_UNKNOWNITEMNAME on the
        /// item and in the reply's Errors, once.
        /// </summary>
        XElement ItemValue(string elementName, string name, XElement reply)
        {
            Item item;
            if (name == null || !m_Items.TryGetValue(name, out item))
            {
                if (!reply.Elements(Da + "Errors").Any())
                {
                    reply.Add(new XElement(Da + "Errors", new XAttribute("ID", "E_UNKNOWNITEMNAME"),
                        new XElement(Da + "Text", "The item name is not known to the server.")));
                }
                return new XElement(Da + elementName,
                    new XAttribute("ItemName", name ?? ""),
                    new XAttribute("ResultID", "E_UNKNOWNITEMNAME"),
                    new XElement(Da + "Quality", new XAttribute("QualityField", "bad")));
            }
            return new XElement(Da + elementName,
                new XAttribute("ItemName", name),
                new XAttribute("Timestamp", Time(item.Timestamp)),
                new XElement(Da + "Value",
                    new XAttribute(XNamespace.Xmlns + "vt", item.Type.NamespaceName),
                    new XAttribute(Xsi + "type", "vt:" + item.Type.LocalName),
                    item.Text),
                new XElement(Da + "Quality", new XAttribute("QualityField", "good")));
        }

        static IEnumerable<XElement> ItemsOf(XElement request)
        {
            XElement list = request.Element(Da + "ItemList");
            return list == null ? Enumerable.Empty<XElement>() : list.Elements(Da + "Items");
        }

        static XName ResolveType(XElement element, string qualifiedName)
        {
            int colon = qualifiedName.IndexOf(':');
            XNamespace ns = colon < 0
                ? element.GetDefaultNamespace()
                : element.GetNamespaceOfPrefix(qualifiedName.Substring(0, colon));
            return (ns ?? XNamespace.None) + qualifiedName.Substring(colon + 1);
        }

        /// <summary>
        /// A subscription with a ping rate that was not polled within it is dropped.
        /// </summary>
        void DropUnpolled(DateTime now)
        {
            foreach (string handle in m_Subscriptions.Keys.ToList())
            {
                Subscription subscription = m_Subscriptions[handle];
                if (subscription.PingRate > 0 && (now - subscription.LastPoll).TotalMilliseconds > subscription.PingRate)
                {
                    m_Subscriptions.Remove(handle);
                }
            }
        }

        static string Time(DateTime time)
        {
            return XmlConvert.ToString(time, XmlDateTimeSerializationMode.Utc);
        }

        static void SendFault(HttpListenerResponse response, XElement faultCode, string text)
        {
            SendEnvelope(response, 500, new XElement(Soap + "Fault", faultCode, new XElement("faultstring", text)));
        }

        static void SendEnvelope(HttpListenerResponse response, int status, XElement body)
        {
            XElement envelope = new XElement(Soap + "Envelope",
                new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XAttribute(XNamespace.Xmlns + "xsi", Xsi),
                new XAttribute(XNamespace.Xmlns + "xsd", Xsd),
                new XElement(Soap + "Body", body));
            Send(response, status, "text/xml; charset=utf-8", envelope.ToString(SaveOptions.DisableFormatting));
        }

        static void Send(HttpListenerResponse response, int status, string contentType, string text)
        {
            byte[] bytes = new System.Text.UTF8Encoding(false).GetBytes(text);
            response.StatusCode = status;
            response.ContentType = contentType;
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
