/*
 * Implements IAsyncResult over a ManualResetEvent that starts unsignaled, carries no state object
 * and never reports synchronous completion.
 */
using System;
using System.Threading;

namespace LogicNP.CryptoLogger.Internal {
  internal class AsyncResult : IAsyncResult {
    internal ManualResetEvent CompletionEvent;

    internal AsyncResult() {
      this.CompletionEvent = new ManualResetEvent(false);
    }

    #region IAsyncResult Members

    Object IAsyncResult.AsyncState {
      get { return null; }
    }

    System.Threading.WaitHandle IAsyncResult.AsyncWaitHandle {
      get { return this.CompletionEvent; }
    }

    bool IAsyncResult.CompletedSynchronously {
      get { return false; }
    }

    bool IAsyncResult.IsCompleted {
      // WaitOne(0) polls without blocking, so this is true once CompletionEvent is set.
      get { return this.CompletionEvent.WaitOne(0); }
    }

    #endregion
  }
}
