/*
 * Async data-access contract. It has an Initialize step and generic queries filtered by a
 * predicate expression over types with a parameterless constructor; Where requires the predicate,
 * while CountAsync and FirstOrDefault accept null. Insert, update and delete calls take a single
 * object or a sequence, and each returns an int.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace SelreLix.Core.DAL
{
	public interface IDataContext
	{
		Task<bool> Initialize();

		Task<int> CountAsync<T>(Expression<Func<T, bool>> predExpr = null)
			where T : new();

		Task<T> FirstOrDefault<T>(Expression<Func<T, bool>> predExpr = null)
			where T : new();

		Task<List<T>> Where<T>(Expression<Func<T, bool>> predExpr)
			where T : new();

		Task<List<T>> GetAllEntities<T>()
			where T : new();

		Task<int> InsertAsync(object item);

		Task<int> InsertAllAsync(IEnumerable items);

		Task<int> UpdateAsync(object item);

		Task<int> UpdateAllAsync(IEnumerable items);

		Task<int> DeleteAsync(object item);

		Task<int> DeleteAllAsync(IEnumerable items);
	}
}
