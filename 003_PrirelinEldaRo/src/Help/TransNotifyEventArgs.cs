/*
 * Event data that carries a TransStatus and a task count, both set once by the constructor and
 * exposed only through read-only properties for notification handlers to read.
 */
using System;

using Prirelin.EldaRo.Help;

namespace Prirelin.EldaRo.Help
{
    public class TransNotifyEventArgs : EventArgs
    {
        private TransStatus transStatus;

        private int _TaskCount = 0;

        public int TaskCount
        {
            get { return _TaskCount; }
        }

        public TransStatus TransactStatus
        {
            get { return transStatus; }
        }

        public TransNotifyEventArgs(TransStatus status, int count)
        {
            transStatus = status;
            this._TaskCount = count;
        }
    }
}
