namespace LogicNP.CryptoLogger
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using LogicNP.CryptoLogger.Internal;
	
	/// <summary>
	/// Collection of LogTargets
	/// </summary>
	public class TargetCollection : IEnumerable
	{
		/// <summary>
		/// Every operation locks on the owner's sync root, so adding or removing targets is
		/// serialized with the logger's own use of them.
		/// </summary>
		private Logger owner;
		
		private List<LogTarget> targetItems = new List<LogTarget>();
		
		internal TargetCollection(Logger owner)
		{
			this.owner = owner;
		}
		
		/// <summary>
		/// Retrieve a target by index
		/// </summary>
		public LogTarget this[int index]
		{
			// An index that is out of range is not thrown to the caller; it goes to the owner's
			// error handler and null is returned.
			get
			{				
				try
				{
					lock (owner.syncRoot)
					{
						return targetItems[index];
					}
				}
				catch (Exception e)
				{
					owner.RaiseError(e);
				}
				
				return null;
			}
		}
	
		/// <summary>
		/// Add a target to the collection
		/// </summary>
		/// <param name="item">A LogTarget object</param>
		public void Add(LogTarget item)
		{
			try
			{
				if (item == null)
					throw new ArgumentNullException(StringTable.ReadString(8194));
				
				lock (owner.syncRoot)
				{
					// The target is bound to this logger under the lock before it becomes visible
					// in the list.
					item.logger = this.owner;
					targetItems.Add(item);
				}
			}
			catch (Exception e)
			{
				owner.RaiseError(e);
			}
		}
		
		/// <summary>
		/// Clear the targets
		/// </summary>
		public void Clear()
		{
			try
			{
				lock (owner.syncRoot)
				{
					// Targets are closed before their started flags are reset and the list is
					// emptied, so none is dropped while still open.
					owner.CloseTargets();
					
					// reset all the targets.
					foreach (LogTarget item in targetItems)
					{
						item.started = false;	
					}
					
					targetItems.Clear();
				}
			}
			catch (Exception e)
			{
				owner.RaiseError(e);
			}
		}	
		
		/// <summary>
		/// Ge a value indicating whether an item is in the collection
		/// </summary>
		/// <param name="item">A LogTarget object</param>
		public bool Contains(LogTarget item)
		{
			try
			{		
				lock (owner.syncRoot)
				{
					return targetItems.Contains(item);
				}
			}
			catch (Exception e)
			{
				owner.RaiseError(e);
			}
			
			return false;
		}
		
		/// <summary>
		/// Retrieve the number of targets in this collection
		/// </summary>
		public int Count
		{
			get
			{
				int retval;
				
				lock (owner.syncRoot)
				{
					retval = targetItems.Count;
				}
				
				return retval;
			}
		}
		
		/// <summary>
		/// Remove a target from the collection
		/// </summary>
		/// <param name="item">A LogTarget object</param>
		/// <returns>true if the item was removed</returns>
		public bool Remove(LogTarget item)
		{
			try
			{
				int index;
	
				lock (owner.syncRoot)
				{
					// Shutdown runs before removal, so a target whose shutdown throws stays in the
					// list and false is returned.
					index = targetItems.IndexOf(item);
					if (index >= 0)
					{
						try
						{
							item.Shutdown();
							targetItems.RemoveAt(index);
							item.started = false;
							return true;
						}
						catch (Exception e)
						{
							owner.RaiseError(e);
						}
					}
				}
			}
			catch (Exception e)
			{
				owner.RaiseError(e);
			}
			
			return false;
		}

		#region IEnumerable Members

		/// <summary>
		/// Only creating the enumerator is locked; iterating runs outside the lock, so a concurrent
		/// add or remove can invalidate it.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator()
		{
			IEnumerator ret;

			lock (owner.syncRoot)
			{
				ret = targetItems.GetEnumerator(); 
			}
			
			return ret;
		}

		#endregion
	}
}
