using System;

namespace IInject
{
    public enum Scope
    {
        /// <summary>
        /// Instances are created during resolution of dependencies
        /// </summary>
        PerResolve = 0,

        /// <summary>
        /// Creates one Singleton instance wherever it is referrenced
        /// </summary>
        Singleton = 1,

        /// <summary>
        /// Instances are garbage collected when there are no references
        /// </summary>
        WeakReference = 2,
    }
}
