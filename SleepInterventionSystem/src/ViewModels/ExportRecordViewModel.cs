/*
 * Buffers heart-rate and mattress samples in memory and writes them to an .xlsx workbook stored
 * under Root, in a folder named after the report ID. Records get running 1-based IDs as they are
 * added. SaveAsync takes a snapshot of both buffers, removes it, and writes it on a background
 * task. If writing throws, the snapshot is put back at the front of the buffers so a later save
 * retries it. The static constructor fixes Root once per process from the platform's storage
 * folder.
 */
using Acr.UserDialogs;
using SelreLix.Core.IO.File;
using SelreLix.Xamarin.IO;
using Prism.Services;
using SleepInterventionSystem.Helpers;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SleepInterventionSystem.ViewModels
{
    public class ExportRecordViewModel
    {
        List<HRRecord> _listHR;
        List<MattressRecord> _listMattress;
        public ExportRecordViewModel()
        {
            _listHR = new List<HRRecord>();
            _listMattress = new List<MattressRecord>();
        }
        /// <summary>
        /// excel文件存储根目录
        /// </summary>
        public static string Root { get; set; }

        /// <summary>
        /// 读取数据时行索引值，
        /// 固定为1，Excel数据起始行
        /// </summary>
        private const int FIRST_ROW_INDEX = 1;

        /// <summary>
        /// 读取数据时列索引值，
        /// 固定为1，Excel数据起始列
        /// </summary>
        private const int FIRST_COLUMN_INDEX = 1;

        /// <summary>
        /// 静态构造函数
        /// </summary>
        static ExportRecordViewModel()
        {
            // Android files go to an SD card folder taken from the platform IFileService, under
            // ReportFiles/Cache; other platforms use the app cache directory under ReportFiles.
            if (Device.RuntimePlatform == "Android")//android手机
            {
                var android = DependencyService.Get<IFileService>().SDCardFolder;
                Root = System.IO.Path.Combine(android, "ReportFiles", "Cache");
            }
            else//苹果ios手机
            {
                string ios = FileSystem.CacheDirectory;
                Root = System.IO.Path.Combine(ios, "ReportFiles");
            }
        }

        /// <summary>
        /// 清空所有保存的数据，请慎用！
        /// </summary>
        public void Clear()
        {
            _listHR.Clear();
            _listMattress.Clear();
        }

        public void AddHR(TimeSpan time,double hr)
        {
            // The ID is one past the current buffer length, so the fourth record in the buffer
            // gets 4; after a save empties the buffer, numbering starts again at 1.
            _listHR.Add(new HRRecord() 
            { 
                ID = _listHR.Count + 1, CurrentTime_HR = time,HR= hr 
            });
        }

        public void AddMattressRecord(List<MattressRecord> mattressRecords)
        { 
            for (int i = 0; i < mattressRecords.Count; i++)
            {
                // Assigns IDs in place on the caller's records, continuing from the buffer: with 5
                // records buffered, a batch of 3 gets IDs 6, 7 and 8.
                mattressRecords[i].ID = _listMattress.Count + 1 + i;
            }
            _listMattress.AddRange(mattressRecords);
        }


        /// <summary>
        /// 保存数据到Excel
        /// </summary>
        /// <param name="reportId">报表ID</param>
        public async Task SaveAsync(long reportId)
        {
            HRRecord[] listHR = _listHR.ToArray();
            // Removes exactly the snapshotted count from the front, so the buffers are empty for
            // new records while the file is written.
            _listHR.RemoveRange(0, listHR.Length);

            MattressRecord[] listMaterss = _listMattress.ToArray();
            _listMattress.RemoveRange(0, listMaterss.Length);

            try
            {
                await Task.Run(() =>
                {
                    SaveToExcel(reportId, listHR, listMaterss);
                });
            }
            catch (Exception)
            {
                // On failure the snapshot goes back ahead of anything added since, keeping records
                // in their original order for the next attempt.
                _listHR.InsertRange(0, listHR);
                _listMattress.InsertRange(0, listMaterss);
            }
        }

        private void SaveToExcel(long reportId,HRRecord[] listHR, MattressRecord[] listMattress)
        {
            // With nothing buffered, no file is created and the call counts as a success.
            if (listHR.Length == 0 && listMattress.Length == 0)
                return;
            try
            {
                using (ExcelEngine excelEngine = new ExcelEngine())
                {
                    //Initialize Application
                    IApplication application = excelEngine.Excel;

                    //Set the default application version as Excel 2007.
                    application.DefaultVersion = ExcelVersion.Excel2007;

                    //Creating a workbook
                    IWorkbook workbook = application.Workbooks.Create(1);

                    //Reference first worksheet from the workbook instance
                    IWorksheet worksheet = workbook.Worksheets[0];

                    int row = 1;//Excel表中行占位索引，要从1开始，不然Excel中第一行没有数据
                    int cell = 1;//Excel表中列占位索引，要从1开始，不然Excel中第一列没有数据
                   
                    //Excel表头 心率文件
                    //创建第一行的列名   
                    worksheet.Range[row, cell].Text = "心率序号";
                    worksheet.Range[row, cell + 1].Text = "心率时间";
                    worksheet.Range[row, cell + 2].Text = "心率";

                    //实时数据
                    //创建第一行的列名   
                    worksheet.Range[row, cell + 3].Text = "床垫实时序号";
                    worksheet.Range[row, cell + 4].Text = "实时时间";
                    worksheet.Range[row, cell + 5].Text = "模拟数据";
                    worksheet.Range[row, cell + 6].Text = "呼吸频率";
                    worksheet.Range[row, cell + 7].Text = "静态心率";
                    worksheet.Range[row, cell + 8].Text = "体动指数";
                    worksheet.Range[row, cell + 9].Text = "床震动";
                    //生成心率文件
                    for (int i = 0; i < listHR.Length; i++)
                    {
                        // The pre-increment puts the first record on row 2, below the header row.
                        worksheet.Range[++row, cell].Text = listHR[i].ID.ToString();
                        worksheet.Range[row, cell+1].Text = listHR[i].CurrentTime_HR.ToString();
                        worksheet.Range[row, cell + 2].Text = listHR[i].HR.ToString();
                    }
                    // Mattress data restarts at row 2 in column 4, beside the heart-rate columns
                    // rather than below them. For example, 3 heart-rate and 5 mattress records
                    // fill rows 2–4 of columns 1–3 and rows 2–6 of columns 4–10.
                    row = 1;
                    cell = 4;
                    //生成实时数据文件
                    foreach (MattressRecord record in listMattress)
                    {
                        worksheet.Range[++row, cell].Text = record.ID.ToString();
                        worksheet.Range[row, cell + 1].Text = record.CurrentTime.ToString();
                        worksheet.Range[row, cell + 2].Text = record.IsSimulation.ToString();
                        worksheet.Range[row, cell + 3].Text = record.Breathing.ToString();
                        worksheet.Range[row, cell + 4].Text = record.HeartRate.ToString();
                        worksheet.Range[row, cell + 5].Text = record.BodyMovement.ToString();
                        worksheet.Range[row, cell + 6].Text = record.Shake.ToString();

                    }
                    var stream = new MemoryStream();
                    workbook.SaveAs(stream);
                    // Rewinds the stream so SaveFile reads the workbook from its start; the file
                    // is named after the save time as yyyyMMddHHmmss and stored in the folder
                    // Root/reportId.
                    stream.Position = 0;
                    DependencyService.Get<ISave>().SaveFile(stream, DateTime.Now.ToString("yyyyMMddHHmmss")+".xlsx",
                        System.IO.Path.Combine(Root, reportId.ToString()));
                }
            }
            catch(Exception e)
            {
                // This class is created without injection, so the dialog service is resolved from
                // the Prism container. The alert is posted to the main thread because this code
                // runs inside Task.Run.
                if (Prism.PrismApplicationBase.Current.Container.Resolve(typeof(IPageDialogService)) is IPageDialogService dialogService)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        dialogService.DisplayAlertAsync("提示", $"保存数据失败。\r\nMessage: {e.Message}" +
                             $"\r\nStackTrace: {e.StackTrace}", "确定");
                    });
                }
                // Rethrowing lets SaveAsync restore the snapshot.
                throw;
            }
        }
    }

    /// <summary>
    /// One heart-rate sample; the DisplayName texts match the heart-rate column headers written by
    /// SaveToExcel.
    /// </summary>
    public class HRRecord
    {
        /// <summary>
        /// 实时ID
        /// </summary>
        [DisplayName("心率序号")]
        public int ID { get; set; }
        /// <summary>
        /// 实时时间
        /// </summary>
        [DisplayName("心率时间")]
        public TimeSpan CurrentTime_HR { get; set; }
        /// <summary>
        /// 心率
        /// </summary>
        [DisplayName("心率")]
        public double HR { get; set; }
    }
}
