/*
 * Wraps one sqlite-net async connection to a file in the app data folder, shared through a lazily
 * created singleton. InitializeAsync creates the UserInfo table, and it is the only code here that
 * does; the lookups and writes below assume that table exists.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace NordaRio.Core.DAL
{
    public class DbContext
    {
        /// <summary>
        /// Read once when the singleton is built, so changing it after the first Instance access
        /// has no effect.
        /// </summary>
        public static string ConnectionString { get; set; } = "sleep.db3";

        private static DbContext _instance;

        public static DbContext Instance
        {
            get
            {
                if (_instance == null) _instance = new DbContext();
                return _instance;
            }
        }

        private SQLiteAsyncConnection _db;

        private DbContext()
        {
            _db = new SQLiteAsyncConnection(Path.Combine(FileSystem.AppDataDirectory, ConnectionString));
        }

        public virtual async Task<bool> InitializeAsync()
        {
            var result = await _db.CreateTableAsync<UserInfo>();
            return true;
        }

        public async Task<T> GetEntity<T>(Expression<Func<T, bool>> predExpr) where T : new()
        {
            // Returns null when no row matches.
            return await _db.Table<T>().FirstOrDefaultAsync(predExpr);
        }

        public async Task<List<T>> GetEntitiesAsync<T>() where T : new()
        {
            return await _db.Table<T>().ToListAsync();
        }

        public async Task<int> InsertEntityAsync(object entity)
        {
            return await _db.InsertAsync(entity);
        }

        public async Task<int> UpdateEntityAsync(object entity)
        {
            // Rows are matched by the primary key Id, so the entity must carry the Id it was read
            // or inserted with.
            return await _db.UpdateAsync(entity);
        }
    }
}
