/*
 * JSON persistence for the log: LogDContract wraps a list of LogInfo entries and saves or loads it
 * with DataContractJsonSerializer, and LogInfo is one entry with a message, a type and a time.
 * Only members marked DataMember are written.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace UDBR
{
    [DataContract]
    public class LogDContract
    {
        [DataMember]
        public List<LogInfo> Logs { get; set; }

        public LogDContract()
        {
            Logs = new List<LogInfo>();
        }

        #region MPublic

        /// <summary>
        /// Creates or overwrites fileName, writes pInfo as JSON and then calls
        /// SimplesNET.FileHelper.GrantAccess on the file. Errors are traced, not thrown, so the
        /// caller cannot tell that a save failed.
        /// </summary>
        public static void Save(string fileName, LogDContract pInfo)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(LogDContract));
            try
            {
                using (FileStream fs1 = System.IO.File.Create(fileName))
                {
                    serializer.WriteObject(fs1, pInfo);
                }
                SimplesNET.FileHelper.GrantAccess(fileName, true, false, false);
            }
            catch (Exception e)
            {
                Trace.TraceError("{0}\r{1}", e.Message, e.StackTrace);
            }
        }

        /// <summary>
        /// Returns null when the file is missing, unreadable or not valid JSON for this contract;
        /// the error goes to the trace output.
        /// </summary>
        public static LogDContract Load(string fileName)
        {
            DataContractJsonSerializer jsonSerializer = new DataContractJsonSerializer(typeof(LogDContract));

            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Open))
                {
                    return jsonSerializer.ReadObject(fs) as LogDContract;
                }
            }
            catch (Exception e)
            {
                Trace.TraceError("{0}\r{1}", e.Message, e.StackTrace);
                return null;
            }
        } 
        #endregion MPublic
    }


    [DataContract]
    public class LogInfo
    {
        [DataMember]
        public String Message { get; set; }
        [DataMember]
        public TypeLogMessage TypeLogMessage { get; set; }
        [DataMember]
        public DateTime DTime { get; set; }

        /// <summary>
        /// DTime is the local time of creation. The data contract serializer does not run this
        /// constructor when loading, so loaded entries keep their saved time.
        /// </summary>
        public LogInfo(string message, TypeLogMessage typeLogMessage)
        {
            Message = message;
            TypeLogMessage = typeLogMessage;
            DTime = DateTime.Now;
        }
    }
}
