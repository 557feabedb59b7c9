// Stands in for ASCIIExportSchedulerLib, the ASCII export scheduler's task library. Tasks are
// <Task Name="..."> elements of an XML file; the scheduler's own store is the product's
// ASCIIExportScheduler.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace ASCIIExportSchedulerLib
{
    public class TaskSettings
    {
        public string TaskName { get; set; }
        public XElement Element { get; set; }
    }

    public class TasksManager
    {
        public Dictionary<string, TaskSettings> CurrentTasks { get; private set; }

        /// <summary>Loads the tasks of file; false with error set when it cannot be read.</summary>
        public bool LoadCheck(string file, ref string error, bool isRun, bool isQuiet, bool isCheckPaths)
        {
            try
            {
                CurrentTasks = XDocument.Load(file).Root.Elements("Task")
                    .ToDictionary(e => (string)e.Attribute("Name"), e => new TaskSettings { TaskName = (string)e.Attribute("Name"), Element = e });
                return true;
            }
            catch (Exception ex)
            {
                error = ex.Message;
                return false;
            }
        }

        /// <summary>Writes the task into the scheduler's store, replacing a task of that name.</summary>
        public void EditTask(string taskName, TaskSettings task)
        {
            var store = ProductPathInfo.ProductPathInfo.ASCIIExportSchedulerPath;
            var doc = File.Exists(store) ? XDocument.Load(store) : new XDocument(new XElement("Tasks"));
            doc.Root.Elements("Task").Where(e => (string)e.Attribute("Name") == taskName).Remove();
            doc.Root.Add(new XElement(task.Element));
            Directory.CreateDirectory(Path.GetDirectoryName(store));
            doc.Save(store);
        }
    }
}
