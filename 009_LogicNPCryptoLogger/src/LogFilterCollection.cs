/*
 * Keeps the filters of one Logger and guards every access with that logger's syncRoot, so filter
 * changes are serialised with logger activity. Failures go to the logger's RaiseError instead of
 * being thrown to the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LogicNP.CryptoLogger
{
	public class LogFilterCollection : IEnumerable
	{
		Logger logger;
		List<LogFilter> filters = new List<LogFilter>();

		internal LogFilterCollection(Logger owner)
		{
			logger = owner;
		}

		public LogFilter this[int index]
		{
			get
			{
				try
				{
					lock (logger.syncRoot)
					{
						return filters[index];
					}
				}
				catch (Exception exc)
				{
					// An out-of-range index throws ArgumentOutOfRangeException, which is passed to
					// RaiseError, and if that returns the getter yields null.
					logger.RaiseError(exc);
				}

				return null;
			}
		}

		public void Add(LogFilter item)
		{
			try
			{
				// A null filter is rejected before the lock is taken, but duplicates are not
				// checked, so the same filter can be added twice.
				if (item == null)
				{
					throw new ArgumentNullException(Internal.StringTable.ReadString(5678));
				}

				lock (logger.syncRoot)
				{
					filters.Add(item);
				}
			}
			catch (Exception exc)
			{
				logger.RaiseError(exc);
			}
		}

		public void Clear()
		{
			lock (logger.syncRoot)
			{
				filters.Clear();
			}
		}

		public bool Contains(LogFilter item)
		{
			bool result;

			lock (logger.syncRoot)
			{
				result = filters.Contains(item);
			}

			return result;
		}

		public int Count
		{
			get
			{
				int result;

				lock (logger.syncRoot)
				{
					result = filters.Count;
				}

				return result;
			}
		}

		public bool Remove(LogFilter item)
		{
			try
			{
				lock (logger.syncRoot)
				{
					// Only the first matching occurrence is removed, and the result is false when
					// the filter is absent.
					return filters.Remove(item);
				}
			}
			catch (Exception exc)
			{
				logger.RaiseError(exc);
			}

			return false;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			IEnumerator enumerator;

			lock (logger.syncRoot)
			{
				enumerator = filters.GetEnumerator();
			}

			return enumerator;
		}
	}
}
