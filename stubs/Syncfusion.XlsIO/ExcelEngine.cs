// Stand-in for Syncfusion's XlsIO (package Syncfusion.Xamarin.XlsIO; not the package itself): the engine,
// workbooks, worksheets and cell ranges the app uses, writing a real xlsx file through ClosedXML.
using System;
using System.Collections.Generic;
using System.IO;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// Has Excel2007 alone, unlike XlsIO's enum, which also lists other versions such as
    /// Excel97to2003 and Excel2016.
    /// </summary>
    public enum ExcelVersion
    {
        Excel2007
    }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }

        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        /// <summary>A new workbook holding the given number of empty worksheets.</summary>
        IWorkbook Create(int worksheetCount);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }

        /// <summary>Writes the workbook to the stream as an xlsx file.</summary>
        void SaveAs(Stream stream);
    }

    public interface IWorksheets
    {
        /// <summary>The worksheet at the zero-based index.</summary>
        IWorksheet this[int index] { get; }
    }

    public interface IWorksheet
    {
        IRange Range { get; }
    }

    public interface IRange
    {
        /// <summary>The cell at the one-based row and column.</summary>
        IRange this[int row, int column] { get; }

        string Text { get; set; }
    }

    public class ExcelEngine : IDisposable
    {
        readonly Application application = new Application();

        public IApplication Excel
        {
            get { return application; }
        }

        public void Dispose()
        {
            application.Dispose();
        }

        class Application : IApplication, IWorkbooks, IDisposable
        {
            readonly List<XLWorkbook> workbooks = new List<XLWorkbook>();

            /// <summary>
            /// Stored but never read: SaveAs always writes xlsx through ClosedXML, while XlsIO uses
            /// DefaultVersion to choose the saved file format.
            /// </summary>
            public ExcelVersion DefaultVersion { get; set; } = ExcelVersion.Excel2007;

            public IWorkbooks Workbooks
            {
                get { return this; }
            }

            public IWorkbook Create(int worksheetCount)
            {
                var workbook = new XLWorkbook();
                for (int i = 1; i <= worksheetCount; i++)
                    workbook.AddWorksheet("Sheet" + i);
                workbooks.Add(workbook);
                return new Workbook(workbook);
            }

            public void Dispose()
            {
                foreach (var workbook in workbooks)
                    workbook.Dispose();
                workbooks.Clear();
            }
        }

        class Workbook : IWorkbook, IWorksheets
        {
            readonly XLWorkbook workbook;

            public Workbook(XLWorkbook workbook)
            {
                this.workbook = workbook;
            }

            public IWorksheets Worksheets
            {
                get { return this; }
            }

            public IWorksheet this[int index]
            {
                get { return new Worksheet(workbook.Worksheet(index + 1)); }
            }

            public void SaveAs(Stream stream)
            {
                workbook.SaveAs(stream);
            }
        }

        class Worksheet : IWorksheet
        {
            readonly IXLWorksheet worksheet;

            public Worksheet(IXLWorksheet worksheet)
            {
                this.worksheet = worksheet;
            }

            public IRange Range
            {
                get { return new Range(worksheet, 1, 1); }
            }
        }

        class Range : IRange
        {
            readonly IXLWorksheet worksheet;
            readonly int row;
            readonly int column;

            public Range(IXLWorksheet worksheet, int row, int column)
            {
                this.worksheet = worksheet;
                this.row = row;
                this.column = column;
            }

            public IRange this[int row, int column]
            {
                get { return new Range(worksheet, row, column); }
            }

            public string Text
            {
                get { return worksheet.Cell(row, column).GetString(); }
                set { worksheet.Cell(row, column).Value = value; }
            }
        }
    }
}
