/*
 * Turns the command-line arguments into item names and values, then drives one OPCXMLDataAccess
 * object through its calls against the server at the URL, printing each result, message and error
 * list. The order matters: GetPage comes first and gives the object its URL. Subscribe supplies
 * the handle that the polled refresh and the cancel reuse. One replyBase, errors array and message
 * variable are passed to every call, so each print shows what the call just before it left there.
 * The asynchronous write reports back through the OPCXML_GetAsyncWriteStatus event, which the main
 * thread waits for on a ManualResetEvent.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using OPCXMLDAWrapper;

namespace Example
{
    /// <summary>
    /// Runs every job of OPCXMLDataAccess in turn against one OPC XML-DA server:
    /// mono Example.exe URL NAME=VALUE...
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // With fewer than two arguments the program exits with 2 before contacting any server.
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: Example.exe URL NAME=VALUE...");
                return 2;
            }
            // The name is the text before the first '=' and the value is everything after it, so
            // "Mode=a=b" gives name "Mode" and value "a=b". An argument with no '=' gives IndexOf
            // -1 and Substring(0), so "Speed" is both the name and a text value.
            string[] names = args.Skip(1).Select(a => a.Split('=')[0]).ToArray();
            // A number is written as a double, anything else as text.
            object[] values = args.Skip(1).Select(a => Parse(a.Substring(a.IndexOf('=') + 1))).ToArray();
            string message;
            OPCXML_OPCError[] errors;
            // The same instance is filled by every call that takes it by ref, so the ServerState
            // printed after GetStatus is the one from the GetStatus reply.
            OPCXML_ReplyBase replyBase = new OPCXML_ReplyBase();
            OPCXMLDataAccess access = new OPCXMLDataAccess();
            ManualResetEvent written = new ManualResetEvent(false);
            // The handler prints the event's errors and message and then sets written, which
            // releases the wait that follows OPCXML_AsyncWrite.
            access.OPCXML_GetAsyncWriteStatus += (asyncErrors, asyncMessage) =>
            {
                Console.WriteLine("OPCXML_GetAsyncWriteStatus event: statusMessage=" + asyncMessage);
                Print(asyncErrors);
                written.Set();
            };

            Console.WriteLine("GetPage: " + access.GetPage(args[0]) + ", UrlName=" + access.UrlName);

            OPCXML_ServerStatus status = new OPCXML_ServerStatus();
            eServerState state = access.OPCXML_GetStatus("en-US", ref status, ref replyBase, out message);
            Console.WriteLine("OPCXML_GetStatus: " + state + ", statusMessage=" + message);
            Console.WriteLine("  ProductVersion=" + status.ProductVersion + ", VendorInfo=" + status.VendorInfo
                + ", StartTime=" + ToDateTime(status.StartTime) + ", ServerState=" + replyBase.ServerState);

            int result = access.OPCXML_Write(names, values, out errors, ref replyBase, out message);
            Console.WriteLine("OPCXML_Write: " + result + ", statusMessage=" + message);
            Print(errors);

            OPCXML_ReplyItemList readList = new OPCXML_ReplyItemList();
            result = access.OPCXML_Read(names, ref readList, out errors, ref replyBase, out message);
            Console.WriteLine("OPCXML_Read: " + result + ", statusMessage=" + message);
            Print(errors);
            Print(readList.Items);

            string handle;
            OPCXML_SubscribeReplyItemList subscribeList = new OPCXML_SubscribeReplyItemList();
            result = access.OPCXML_Subscribe(names, ref subscribeList, out errors, out handle, ref replyBase, out message);
            Console.WriteLine("OPCXML_Subscribe: " + result + ", handle=" + handle + ", statusMessage=" + message);
            Print(errors);
            Print(subscribeList.Items == null ? null : subscribeList.Items.Select(i => i.ItemValue).ToArray());

            result = access.OPCXML_AsyncWrite(names, values, out message);
            Console.WriteLine("OPCXML_AsyncWrite: " + result + ", statusMessage=" + message);
            // The wait happens only when the call returned 0. A timeout after 10000 ms only prints
            // a note, and the run goes on to the refresh.
            if (result == 0 && !written.WaitOne(10000))
            {
                Console.WriteLine("  no OPCXML_GetAsyncWriteStatus event within 10 s");
            }

            string invalidHandle;
            bool overflow;
            OPCXML_SubscribePolledRefreshReplyItemList refreshList = new OPCXML_SubscribePolledRefreshReplyItemList();
            result = access.OPCXML_SubscriptionPolledRefresh(handle, true, out invalidHandle, ref refreshList,
                                                             out errors, out overflow, ref replyBase, out message);
            Console.WriteLine("OPCXML_SubscriptionPolledRefresh: " + result + ", handle=" + refreshList.SubscriptionHandle
                + ", invalid handle=" + invalidHandle + ", statusMessage=" + message);
            Print(errors);
            Print(refreshList.Items);

            // Main returns 0 whatever this or any earlier call reported. Only a usage error gives
            // a different exit code.
            eHRESULT cancelled = access.OPCXML_SubscriptionCancel(handle, out message);
            Console.WriteLine("OPCXML_SubscriptionCancel: " + cancelled + ", statusMessage=" + message);
            return 0;
        }

        static object Parse(string text)
        {
            double number;
            // The invariant culture makes "42.5" a double on any machine, and NumberStyles.Float
            // accepts "1e3" as 1000.0. "1,5" and "auto" do not parse, so they stay text.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
            {
                return number;
            }
            return text;
        }

        static void Print(OPCXML_OPCError[] errors)
        {
            // A null array is treated as empty, so nothing is printed for it.
            foreach (OPCXML_OPCError error in errors ?? new OPCXML_OPCError[0])
            {
                // The ID is printed twice: as an eResultID name and as a raw number, so an ID the
                // enum lacks still shows its value.
                Console.WriteLine("  error " + (eResultID)error.ID + " (" + error.ID + "): " + error.Text);
            }
        }

        static void Print(OPCXML_ItemValue[] items)
        {
            foreach (OPCXML_ItemValue item in items ?? new OPCXML_ItemValue[0])
            {
                // A value that is not set prints as an empty string, and a missing timestamp
                // prints "none".
                Console.WriteLine("  " + item.ItemName + " = " + Convert.ToString(item.Value, CultureInfo.InvariantCulture)
                    + ", quality " + item.Quality.QualityField + "/" + item.Quality.LimitField
                    + ", timestamp " + (item.TimestampSpecified ? ToDateTime(item.Timestamp).ToString() : "none")
                    + ", result " + (eResultID)item.ResultID);
            }
        }

        // FILE_TIME holds the two 32-bit halves of a local file time.
        static DateTime ToDateTime(FILE_TIME time)
        {
            // Each half is cast to uint before widening, which stops a negative low half from
            // sign-extending. For example, high 1 and low -1 give 4294967296 + 4294967295 ticks
            // rather than 4294967295.
            return DateTime.FromFileTime(((long)(uint)time.dwHighDateTime << 32) + (uint)time.dwLowDateTime);
        }
    }
}
