/*
 * Implements the dispose pattern: the public Dispose runs the subclass cleanup with disposing set
 * to true and suppresses finalization, while the finalizer runs it with false.
 */
using System;

namespace IInject
{
    public abstract class DisposableObject : IDisposable
    {
        ~DisposableObject()
        {
            this.Dispose(false);
        }

        public bool IsDisposed { get; private set; }

        public bool IsDisposing { get; private set; }

        public virtual void Dispose()
        {
            // A second call, or a call made from within cleanup, returns without running cleanup
            // again.
            if (!this.IsDisposed && !this.IsDisposing)
            {
                this.IsDisposing = true;
                this.Dispose(true);
                GC.SuppressFinalize(this);
                this.IsDisposing = false;
                this.IsDisposed = true;
            }
        }

        protected abstract void Dispose(bool disposing);

        protected bool AssertNotDisposedOrDisposing()
        {
            if (!IsDisposed && !IsDisposing)
            {
                return true;
            }

            throw new ObjectDisposedException(this.GetType().FullName);
        }
    }
}
