/*
 * Event data carrying a RecordException server and a SortDirection2 options value, both set in the
 * constructor; afterwards the server can only be read, while the options can be read and replaced.
 */
using System;
using App2;
using Analysis;

namespace App
{
    public class ConnectionEventArgs : System.EventArgs
    {
        private RecordException MyServer;
        private SortDirection2 Options;

        public ConnectionEventArgs(RecordException server, SortDirection2 options)
        {
            MyServer = server;
            Options = options;
        }

        public RecordException GetServer()
        {
            return MyServer;
        }

        public SortDirection2 GetOptions()
        {
            return Options;
        }

        public void SetOptions(SortDirection2 options)
        {
            Options = options;
        }
    }
}
