using System;
using System.ComponentModel;
using System.Data;
using System.Xml;
using QlmServerUtils;

namespace QlmUIUtils
{
    /// <summary>
    /// An action a scheduled task runs on the rows its query returns (email, alert, webhook,
    /// clear maintenance plan).
    /// </summary>
    public abstract class Action : ICloneable
    {
        protected string name = string.Empty;
        protected bool enabled = true;
        /// <summary>The text the running action reports as its progress.</summary>
        protected string progressStatus = string.Empty;

        protected Action()
        {
        }

        protected Action(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public virtual bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public string ProgressStatus
        {
            get { return progressStatus; }
        }

        public abstract object Clone();

        public abstract void Save(XmlTextWriter xwriter);

        public abstract bool Execute(BackgroundWorker worker, ScheduledTask scheduledTask, WebServiceProfile wsp, IsQuery query, DateTime lastRunUtc);

        public Action Duplicate()
        {
            return (Action)Clone();
        }

        public void writeToXML(XmlTextWriter xwriter)
        {
            Save(xwriter);
        }

        /// <summary>
        /// Replaces each %Column% in text with that column's value in the row.
        /// </summary>
        protected string ReplaceVariables(DataRow dr, string text)
        {
            if (string.IsNullOrEmpty(text) || dr == null)
            {
                return text;
            }
            foreach (DataColumn column in dr.Table.Columns)
            {
                text = text.Replace("%" + column.ColumnName + "%", Convert.ToString(dr[column]));
            }
            return text;
        }
    }
}
