/*
 * A lazily created singleton wraps one SQLiteAsyncConnection to sleep.db3 in the app data
 * directory and exposes add, query, update and delete calls for AppUserRecord and MattressReport
 * rows. Initialize must be awaited before the other calls so that both tables exist. All methods
 * share the same connection, and the bulk deletes run inside one transaction. DateTime columns are
 * stored as tick counts, which lets date filters such as the start_time comparison run as plain
 * numeric comparisons in SQL.
 */
using ESleep.DAL;
using SleepInterventionSystem.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SQLite;
using Xamarin.Essentials;
using Xamarin.Forms.Internals;

namespace SleepInterventionSystem.DAL
{
    public class DbContext
    {
        private static DbContext _instance;
        private SQLiteAsyncConnection _db;

        public static DbContext Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DbContext();
                }

                return _instance;
            }
        }

        private DbContext()
        {
            var dbpath = System.IO.Path.Combine(FileSystem.AppDataDirectory, "sleep.db3");
            // Storing DateTime as ticks keeps the values as integers, so the >= filter on
            // start_time orders them chronologically.
            _db = new SQLiteAsyncConnection(dbpath, storeDateTimeAsTicks: true);
        }

        public async Task Initialize()
        {
            // CreateTablesAsync creates whichever of the two tables is missing and leaves existing
            // rows in place.
            await _db.CreateTablesAsync<AppUserRecord, MattressReport>();
        }

        public async Task<int> AddAppUserRecord(AppUserRecord appUserRecord)
        {
            // InsertAsync returns the number of rows inserted and fills the auto-increment Id on
            // the passed object.
            var result = await _db.InsertAsync(appUserRecord);
            return result;
        }

        public async Task<List<AppUserRecord>> GetAppUserRecords()
        {
            var result = await _db.Table<AppUserRecord>().ToListAsync();
            return result;
        }

        public async Task DeleteAppUserRecords(IEnumerable<AppUserRecord> appUserRecords)
        {
            // All deletes share one transaction, so if one Delete throws, none of the given rows
            // is removed; each row is matched by its primary key.
            await _db.RunInTransactionAsync(db =>
            {
                appUserRecords.ForEach(a => { db.Delete(a); });
            });
        }

        public async Task<int> UpdateAppUserRecord(AppUserRecord appUserRecord)
        {
            var result = await _db.UpdateAsync(appUserRecord);
            return result;
        }

        public async Task<int> AddMattressReport(MattressReport mattressReport)
        {
            var result = await _db.InsertAsync(mattressReport);
            return result;
        }

        public async Task<List<MattressReport>> GetMattressReports(DateTime startTime)
        {
            // The lambda is translated into a SQL WHERE clause, so only reports starting at or
            // after startTime are loaded.
            var result = await _db.Table<MattressReport>().Where(r => r.start_time >= startTime).ToListAsync();
            return result;
        }

        public async Task<MattressReport> GetMattressReport(long startTime)
        {
            // Every report is loaded and filtered in memory, because the match compares start_time
            // after WebAPIHelper.ConvertToMilliseconds with the given value; the first match is
            // returned, or null if there is none.
            var result = (await _db.Table<MattressReport>().ToListAsync()).FirstOrDefault(r => WebAPIHelper.ConvertToMilliseconds(r.start_time) == startTime);
            return result;
        }

        public async Task<List<MattressReport>> GetMattressReports()
        {
            var result = await _db.Table<MattressReport>().ToListAsync();
            return result;
        }

        public async Task DeleteMattressReports(IEnumerable<MattressReport> mattressReports)
        {
            await _db.RunInTransactionAsync(db =>
            {
                mattressReports.ForEach(a => { db.Delete(a); });
            });
        }

        public async Task<int> UpdateMattressReport(MattressReport mattressReport)
        {
            var result = await _db.UpdateAsync(mattressReport);
            return result;
        }

        public async Task<int> UpdateMattressReports(List<MattressReport> mattressReports)
        {
            // UpdateAllAsync updates each report by primary key and returns how many rows changed.
            var result = await _db.UpdateAllAsync(mattressReports);
            return result;
        }
    }
}
