/*
 * Runs two background wait loops and the settings they read. RunTickLoop repeatedly waits a
 * jittered interval derived from Minutes, calls ValidateOnline, and raises the tick event only
 * when the outcome flips between success and failure; StopWorker ends it through stopSignal.
 * ScheduleLoop waits in steps of at most a minute until nextRunTime has passed, then runs
 * HandleScheduleElapsed and raises the stopped event; StopScheduleThread ends it through
 * wakeSignal. Setters throw InvalidOperationException while IsConfigured is false and keep flag
 * bits in step with the stored values, while getters call VerifyLicense before reading.
 */
using System;
using System.Runtime.CompilerServices;
namespace Support
{
	internal sealed partial class LicenseChecker
	{
		public void ClearAndReset()
		{
			this.ServiceClient.Entries.Clear();
			this.ServiceClient.Flush();
		}
		/// <summary>
		/// Synchronized locks on this instance, so concurrent add and remove calls cannot lose each
		/// other's changes to the combined delegate.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		public void AddTickHandler(TickHandler handler)
		{
			this.tickHandler = (TickHandler)Delegate.Combine(this.tickHandler, handler);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		public void RemoveTickHandler(TickHandler handler)
		{
			this.tickHandler = (TickHandler)Delegate.Remove(this.tickHandler, handler);
		}
		internal void OnTick(TickEventArgs args)
		{
			// With no handler attached nothing happens; a handler's exception reaches the caller,
			// and RunTickLoop discards it.
			if (this.tickHandler != null)
			{
				this.tickHandler(this, args);
			}
		}
		[SpecialName]
		public int GetIntervalMinutes()
		{
			bool licensed = this.VerifyLicense();
			return this.Minutes;
		}
		[SpecialName]
		public void SetIntervalMinutes(int minutes)
		{
			if (!this.IsConfigured)
			{
				throw new InvalidOperationException(StringResourceTable.ReadInternedString(212522));
			}
			if (minutes <= 0 && minutes > 35790)
			{
				throw new ArgumentOutOfRangeException(StringResourceTable.ReadInternedString(214585), StringResourceTable.ReadInternedString(214596));
			}
			this.Minutes = minutes;
			// A zero interval takes the masking branch; any other value sets RunningBit.
			if (this.Minutes == 0)
			{
				this.ActiveChecks &= (TimerStatusFlags.StateBit01 | TimerStatusFlags.StateBit02 | TimerStatusFlags.StateBit03 | TimerStatusFlags.StateBit04 | TimerStatusFlags.StateBit05 | TimerStatusFlags.StateBit06 | TimerStatusFlags.StateBit07 | TimerStatusFlags.StateBit08 | TimerStatusFlags.StateBit09 | TimerStatusFlags.StateBit10 | TimerStatusFlags.StateBit11 | TimerStatusFlags.StateBit12 | TimerStatusFlags.StateBit13 | TimerStatusFlags.StateBit14 | TimerStatusFlags.StateBit15 | TimerStatusFlags.StateBit16 | TimerStatusFlags.StateBit17 | TimerStatusFlags.StateBit18 | TimerStatusFlags.StateBit19 | TimerStatusFlags.StateBit20 | TimerStatusFlags.StateBit21 | TimerStatusFlags.StateBit22 | TimerStatusFlags.StateBit23 | TimerStatusFlags.StateBit24 | TimerStatusFlags.StateBit25 | TimerStatusFlags.StateBit26 | TimerStatusFlags.StateBit27 | TimerStatusFlags.StateBit28 | TimerStatusFlags.StateBit29 | TimerStatusFlags.StateBit30 | TimerStatusFlags.StateBit31);
				return;
			}
			this.ActiveChecks |= TimerStatusFlags.RunningBit;
		}
		[SpecialName]
		public bool GetIsRunning()
		{
			bool licensed = this.VerifyLicense();
			return (this.ActiveChecks & TimerStatusFlags.RunningBit) != 0;
		}
		private void StopWorker()
		{
			if (this.stopSignal != null)
			{
				// Join waits for RunTickLoop to see the signal and leave its loop; the fields are
				// cleared only afterwards because that loop reads stopSignal on every pass.
				bool signaled = this.stopSignal.Set();
				this.worker.Join();
				this.stopSignal = null;
				this.worker = null;
			}
		}
		private void RunTickLoop()
		{
			TickEventArgs args = new TickEventArgs();
			// Interval in milliseconds is Minutes times 60000; 5 minutes gives 300000.
			int interval = this.Minutes * 1000;
			interval *= 60;
			DateTime now = DateTime.Now;
			Random random = new Random(now.Millisecond);
			int jitter = interval / 10;
			args.EventTime = DateTime.Now;
			args.AttemptedAt = DateTime.Now;
			TickStatus lastStatus = TickStatus.Succeeded;
			while (true)
			{
				try
				{
					// Next returns -jitter through -1, so each wait is cut by up to a tenth: for
					// 300000 ms the wait falls between 270000 and 299999.
					int millisecondsTimeout = interval + random.Next(-jitter, 0);
					if (this.stopSignal.WaitOne(millisecondsTimeout, false))
					{
						break;
					}
					if (!this.ValidateOnline())
					{
						// A false result goes through the same catch as a thrown exception, so
						// both record Failed with a cause and EventTime.
						throw new Exception(StringResourceTable.ReadInternedString(214715));
					}
					args.FailureCause = null;
					args.StatusCode = TickStatus.Succeeded;
					args.AttemptedAt = DateTime.Now;
				}
				catch (Exception ex)
				{
					args.FailureCause = ex;
					args.StatusCode = TickStatus.Failed;
					args.EventTime = DateTime.Now;
				}
				try
				{
					// Handlers fire only on a status change; lastStatus starts as Succeeded, so
					// early successes raise nothing and the first failure does. One args instance
					// is reused for every pass.
					if (lastStatus != args.StatusCode)
					{
						lastStatus = args.StatusCode;
						this.OnTick(args);
					}
				}
				catch
				{
				}
			}
		}
		[SpecialName]
		public bool GetAutoRepeat()
		{
			bool licensed = this.VerifyLicense();
			return (this.SettingsFlags & TimerSettingsFlags.RepeatEnabled) != 0;
		}
		[SpecialName]
		public void SetAutoRepeat(bool enabled)
		{
			if (!this.IsConfigured)
			{
				throw new InvalidOperationException(StringResourceTable.ReadInternedString(212522));
			}
			if (enabled)
			{
				this.SettingsFlags |= TimerSettingsFlags.RepeatEnabled;
			}
			else
			{
				this.SettingsFlags &= ~TimerSettingsFlags.RepeatEnabled;
			}
		}
		private void StopScheduleThread(bool waitForExit)
		{
			if (this.wakeSignal != null)
			{
				bool signaled = this.wakeSignal.Set();
				// ScheduleLoop calls this from its own thread with waitForExit false, because
				// joining the current thread would never return.
				if (waitForExit)
				{
					this.scheduleThread.Join();
				}
				this.wakeSignal.Close();
				this.wakeSignal = null;
				this.scheduleThread = null;
			}
		}
		internal void OnStopped()
		{
			if (this.stoppedHandler != null)
			{
				this.stoppedHandler(this, EventArgs.Empty);
			}
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		public void AddStoppedHandler(EventHandler handler)
		{
			this.stoppedHandler = (EventHandler)Delegate.Combine(this.stoppedHandler, handler);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		[SpecialName]
		public void RemoveStoppedHandler(EventHandler handler)
		{
			this.stoppedHandler = (EventHandler)Delegate.Remove(this.stoppedHandler, handler);
		}
		private void ScheduleLoop()
		{
			while (true)
			{
				try
				{
					// Wakes at least once a minute to recheck IsDue, or sooner when nextRunTime is
					// nearer: 20 seconds left gives a 20000 ms wait.
					int timeout = 1000;
					timeout *= 60;
					if (this.IsDue())
					{
						// Tears down the wake handle without joining, runs the elapsed handling,
						// then notifies stopped subscribers before leaving.
						this.StopScheduleThread(false);
						this.HandleScheduleElapsed();
						this.OnStopped();
						break;
					}
					TimeSpan timeSpan = this.nextRunTime - DateTime.Now;
					if (timeSpan.TotalMilliseconds < (double)timeout)
					{
						timeout = (int)timeSpan.TotalMilliseconds;
					}
					// A set wake signal ends the loop without running the elapsed handling.
					if (this.wakeSignal.WaitOne(timeout, false))
					{
						break;
					}
				}
				catch (Exception)
				{
				}
			}
		}
		[SpecialName]
		public DateTime GetNextRunTime()
		{
			bool licensed = this.VerifyLicense();
			return this.nextRunTime;
		}
		[SpecialName]
		public void SetNextRunTime(DateTime value)
		{
			if (!this.IsConfigured)
			{
				throw new InvalidOperationException(StringResourceTable.ReadInternedString(212522));
			}
			this.nextRunTime = value;
			// DateTime.MaxValue means no end time: it clears EndTimeSet, and IsDue is never true
			// for it since no time is later than MaxValue.
			if (this.nextRunTime < DateTime.MaxValue)
			{
				this.SettingsFlags |= TimerSettingsFlags.EndTimeSet;
				return;
			}
			this.SettingsFlags &= ~TimerSettingsFlags.EndTimeSet;
		}
		[SpecialName]
		public bool GetHasNextRunTime()
		{
			bool licensed = this.VerifyLicense();
			return (this.SettingsFlags & TimerSettingsFlags.EndTimeSet) != 0;
		}
		internal bool IsDue()
		{
			// Goes through GetNextRunTime, so each check also calls VerifyLicense.
			return this.GetNextRunTime() < DateTime.Now;
		}
	}
}
