/*
 * Base for report writers, holding the source DataSet, path fields and an Excel agent;
 * WriteExcelReport does nothing until overridden.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;

namespace WPFExcelReport
{
    public class BaseReport
    {
        public ExcelAgent exAgent;
        public DataSet dsSource;
        public string PrintType;
        public string Root;
        public string Standard;
        public string TemplatePath;
        public string destfolder;
        public string filename;
        /// <summary>
        /// Set once at construction as unpadded text, so March gives "3".
        /// </summary>
        public string year = DateTime.Now.Year.ToString();
        public string month = DateTime.Now.Month.ToString();

        public BaseReport()
        {
        }

        public BaseReport(Dictionary<string, object> dicParamater)
        {
        }

        /// <summary>
        /// CreateDirectory also makes missing parents and does nothing for a folder that already
        /// exists.
        /// </summary>
        public string SetFolder(string root, string name)
        {
            string folder = Path.Combine(root, name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public virtual void WriteExcelReport(string fileType)
        {
        }
    }
}
