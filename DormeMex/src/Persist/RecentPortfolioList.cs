/*
 * Keeps a most-recently-used list of portfolio paths in memory, oldest first and newest last, and
 * mirrors it in the registry through RegHelpers. Loading reads File16 down to File1, so File1 ends
 * up last; saving walks the list from its end, so the newest path goes back to File1. Opening a
 * portfolio reloads the list, moves the path to the end and saves. A missing portfolio is removed
 * and saved without a reload. RecentPortfolios builds numbered display names for a menu.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using Microsoft.Win32;
using System.IO;

using SimplesNET;


namespace DormeMex.Persist
{
    /// <summary>
    /// Most-recently-used list of portfolio paths, persisted under AlviZo\RecentList as values
    /// File1..File16, where File1 is the newest entry.
    /// </summary>
    public class RecentPortfolioList
    {
        const int max_size = 16;

        readonly List<string> m_recent_files = new List<string>();

        public RecentPortfolioList()
        {
            LoadFromRegistry();
        }

        string PoropName(int idx)
        {
            return "File" + idx.ToString();
        }

        /// <summary>
        /// Paths under 256 characters are returned as they are. Longer ones become the first three
        /// characters plus "...", followed by trailing segments. The walk starts at the file name,
        /// moves toward the root, and stops at the first segment whose own length plus 7 exceeds
        /// 256.
        /// </summary>
        string ShortPath(string full_path)
        {
            if (full_path.Length < 256)
                return full_path;

            string ret = full_path.Substring(0, 3) + "...";

            string[] parts = full_path.Split('\\');
            int idx = parts.Length - 1;

            string folder = parts[idx];
            --idx;
            for (; idx >= 0; --idx)
            {
                if (7 + parts[idx].Length > 256)
                    break;

                folder = parts[idx] + "\\" + folder;
            }

            return ret + "\\" + folder;
        }

        public Dictionary<string, string> RecentPortfolios
        {
            get
            {
                Dictionary<string, string> ret = new Dictionary<string, string>();
                for (int idx = 0; idx < max_size; ++idx)
                {
                    // Walks from the newest entry. With three paths, idx 0..2 map to list indexes
                    // 2, 1, 0 and get keys "1. ", "2. ", "3. ". The numeric prefix keeps keys
                    // distinct even when two shortened paths read alike.
                    int i = m_recent_files.Count - 1 - idx;
                    if (i < 0)
                        break;
                    string disp_name = (idx + 1).ToString() + ". " + ShortPath(m_recent_files[i]);
                    ret[disp_name] = m_recent_files[i];
                }
                return ret;
            }
        }

        void LoadFromRegistry()
        {
            m_recent_files.Clear();
            // Empty or whitespace values, which SaveToRegistry writes for unused slots, are
            // skipped so that gaps never become entries.
            for (int idx = 0; idx < max_size; ++idx)
            {
                string poropName = PoropName(max_size - idx);
                string value = null;
                if (RegHelpers.ReadRegistryString(@"AlviZo\RecentList", poropName, ref value)
                    && !string.IsNullOrWhiteSpace(value))
                {
                    m_recent_files.Add(value);
                }
            }
        }

        /// <summary>
        /// File values beyond the current count are blanked, so that a dropped path does not come
        /// back on the next load.
        /// </summary>
        void SaveToRegistry()
        {
            for (int idx = 0; idx < max_size; ++idx)
            {
                // With 17 entries after a new path is added to a full list, indexes 16..1 go to
                // File1..File16. Index 0, the oldest, is not written and is gone after the next
                // load.
                int i = m_recent_files.Count - 1 - idx;

                string poropName = PoropName(idx + 1);
                RegHelpers.SaveRegistryString(@"AlviZo\RecentList", poropName, i < 0 ? "" : m_recent_files[i]);
            }
        }

        void RemoveWspPath(string wsp_path)
        {
            // List<string>.Contains uses ordinal, case-sensitive equality, so the same file
            // spelled with different letter case counts as a separate entry.
            if (m_recent_files.Contains(wsp_path))
            {
                m_recent_files.Remove(wsp_path);
            }
        }

        public void OnWspNotExist(string wsp_path)
        {
            RemoveWspPath(wsp_path);
            SaveToRegistry();
        }

        public void OnWspOpertion(string wsp_path)
        {
            // Reloading first builds on what the registry holds now. Remove followed by Add moves
            // an existing path to the newest position instead of listing it twice.
            LoadFromRegistry();
            RemoveWspPath(wsp_path);
            m_recent_files.Add(wsp_path);
            SaveToRegistry();
        }
    }
}
