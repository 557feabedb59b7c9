/*
 * Keeps one shared application log. Instance creates the single Log lazily with double-checked
 * locking. Write always replaces LastInfo, which raises a change notification, and adds the entry
 * to Logs only while IsWrite is true. The collected list can be written as plain text or as JSON
 * through LogDContract, and entries from a JSON file can be appended back.
 */
using SimplesNET;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace UDBR
{
    public class Log : Notify
    {
        #region Var

        private static Log _log;
        private LogInfo _lastInfo;

        private static object _syncInstance = new object();
        #endregion Var

        #region Properties
        public List<LogInfo> Logs { get; set; }
        public bool IsWrite { get; set; }

        public LogInfo LastInfo
        {
            get
            {
                return this._lastInfo;
            }
            set
            {
                this._lastInfo = value;
                this.OnPropertyChanged(() => this.LastInfo);
            }
        }
        #endregion Properties

        /// <summary>
        /// Private, so Instance is the only way to obtain a Log.
        /// </summary>
        private Log()
        {
            Logs = new List<LogInfo>();
        }

        public static Log Instance
        {
            get
            {
                // The outer check skips the lock once the log exists; the inner check stops two
                // threads that both saw null from each creating a log.
                if (_log == null)
                {
                    lock (_syncInstance)
                    {
                        if (_log == null)
                            _log = new Log();
                    }
                }

                return _log;
            }
        }

        #region MPublic
        /// <summary>
        /// IsWrite starts false, so until a caller sets it only LastInfo changes and nothing is
        /// kept. With order First the entry goes to the front of Logs instead of the end.
        /// </summary>
        public void Write(string message, TypeLogMessage typeLogMessage = TypeLogMessage.Error, TypeOrderLogMessage order = TypeOrderLogMessage.Last)
        {
            LastInfo = new LogInfo(message, typeLogMessage);
            if (IsWrite)
            {
                if (order == TypeOrderLogMessage.First)
                {
                    Logs.Insert(0, LastInfo);
                }
                else
                {
                    Logs.Add(LastInfo);
                }
            }
        }

        /// <summary>
        /// Overwrites fileName with one line per entry: the short date and short time in the
        /// current culture, the message type and the text. Write errors are ignored.
        /// </summary>
        public void Save(string fileName)
        {
            try
            {
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false))
                {
                    foreach (var log in Logs)
                    {
                        sw.WriteLine(string.Format("{0} {1} - {2}: {3}", log.DTime.ToShortDateString(), log.DTime.ToShortTimeString(), log.TypeLogMessage.ToString(), log.Message));
                    }
                }
            }
            catch (Exception) { }
        }

        public void SaveReadFormat(string fileName)
        {
            LogDContract log = new LogDContract();
            // ToList gives the contract its own list holding the same entries.
            log.Logs = Logs.ToList();
            LogDContract.Save(fileName, log);
        }

        /// <summary>
        /// Appends the loaded entries after the existing ones instead of replacing them. Returns
        /// false when the file can't be read or holds no entries.
        /// </summary>
        public Boolean LoadReadFormat(string fileName)
        {
            var info = LogDContract.Load(fileName);

            if (info != null &&
                info.Logs != null &&
                info.Logs.Any())
            {
                this.Logs.AddRange(info.Logs);
                return true;
            }
            return false;
        } 
        #endregion MPublic
    }
}
