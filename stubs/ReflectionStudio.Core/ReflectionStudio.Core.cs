// Stand-in for ReflectionStudio.Core, outside code that no registry serves: only the members that the report calls.
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Collections.Generic;

namespace ReflectionStudio.Components.UserControls
{
    public class DocumentBase : UserControl
    {
        public virtual void SetUp(Dictionary<string, object> dicParamater)
        {
        }
    }
}

namespace Labs.Filtering
{
    public class FilteringDataGrid : DataGrid
    {
    }
}

namespace ReflectionStudio.Core.Events
{
    public static class Tracer
    {
        public static void Error(string message, Exception ex)
        {
            Console.Error.WriteLine(ex.Message + Environment.NewLine + message);
        }
    }
}

namespace ReflectionStudio.Core.Helpers
{
    public class LongOperation : IDisposable
    {
        private FrameworkElement element;
        private Cursor cursor;

        public LongOperation(FrameworkElement element, string message)
        {
            this.element = element;
            cursor = element.Cursor;
            element.Cursor = Cursors.Wait;
        }

        public void Dispose()
        {
            element.Cursor = cursor;
        }
    }
}

namespace ReflectionStudio.Core
{
    public static class PathHelper
    {
        public static string ApplicationPath = AppDomain.CurrentDomain.BaseDirectory;
    }
}
