/*
 * Writes a message to the Windows Application event log under the source "Brabetia", registering
 * that source first if it is missing. Entries default to the Error type.
 */
using System;
using System.Diagnostics;

namespace Brabetia.Business.Core
{
    public static class EventLogger
    {
        public static void WriteLog(string message, EventLogEntryType logType = EventLogEntryType.Error)
        {
            try
            {
                const string sourceName = "Brabetia";
                if (!EventLog.SourceExists(sourceName))
                {
                    EventLog.CreateEventSource(sourceName, "Application");
                }
                EventLog.WriteEntry(sourceName, message, logType);
            }
            catch (Exception exception)
            {
                // Any failure here, such as lacking the rights to look up or register a source,
                // goes to the file log instead of propagating.
                exception.LogToFile();
            }
        }
    }
}
