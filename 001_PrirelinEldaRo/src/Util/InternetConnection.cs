/*
 * Checks internet reachability in the background by sending one HTTP request to ReliableURL and
 * raising Connected or ConnectFailure with the outcome. Setting Active to true starts the
 * BackgroundWorker. Its DoWork handler makes the request and stores a boolean result, and
 * RunWorkerCompleted then chooses which event to raise. ReliableURL should be set before
 * activation, and TimeOut limits the request only when it is positive.
 */
namespace Prirelin.EldaRo.Util
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Net;
    using System.Web;

    public class InternetConnection : Component
    {
        private BackgroundWorker bgworker;
        private IContainer components = null;
        /// <summary>
        /// Zero or a negative value leaves the request's default timeout in place.
        /// </summary>
        private int _TimeOut = 0;
        private string reliableURL;

        public InternetConnection()
        {
            this.InitializeComponent();
        }

        public InternetConnection(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Any exception is caught and reported as false rather than as an error. That includes a
        /// null or malformed URL, a timeout, or the WebException GetResponse raises for error
        /// statuses.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest) WebRequest.Create(this.reliableURL);
                if (this._TimeOut > 0)
                {
                    request.Timeout = this._TimeOut;
                }
                HttpWebResponse response = (HttpWebResponse) request.GetResponse();
                // Only status 200 counts as connected, so a returned 204 or redirect status still
                // yields false.
                if (HttpStatusCode.OK == response.StatusCode)
                {
                    response.Close();
                    e.Result = true;
                }
                else
                {
                    response.Close();
                    e.Result = false;
                }
            }
            catch
            {
                e.Result = false;
            }
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                throw e.Error;
            }
            // DoWork always stores a bool, so this cast holds whenever no error was recorded.
            if ((bool) e.Result)
            {
                // The completion arguments are passed on as the event's EventArgs.
                this.OnConnected(e);
            }
            else
            {
                this.OnConnectFailure(e);
            }
        }

        public event EventHandler ConnectFailure;

        public event EventHandler Connected;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.bgworker = new BackgroundWorker();
            this.bgworker.WorkerReportsProgress = false;
            this.bgworker.WorkerSupportsCancellation = true;
            this.bgworker.DoWork += new DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this.bgworker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
        }

        protected virtual void OnConnected(EventArgs e)
        {
            if (this.Connected != null)
            {
                this.Connected(this, e);
            }
        }

        protected virtual void OnConnectFailure(EventArgs e)
        {
            if (this.ConnectFailure != null)
            {
                this.ConnectFailure(this, e);
            }
        }

        public bool Active
        {
            set
            {
                if (value)
                {
                    try
                    {
                        // RunWorkerAsync throws while a check is still running, and that exception
                        // is ignored. An activation during a running check therefore starts no new
                        // request.
                        this.bgworker.RunWorkerAsync();
                    }
                    catch
                    {
                    }
                }
                else
                {
                    try
                    {
                        this.bgworker.CancelAsync();
                    }
                    catch
                    {
                    }
                }
            }
        }

        public string ReliableURL
        {
            set
            {
                this.reliableURL = value;
            }
            get
            {
                return this.reliableURL;
            }
        }

        public int TimeOut
        {
            set
            {
                // Milliseconds, copied into the request's Timeout only when greater than zero.
                this._TimeOut = value;
            }
            get
            {
                return this._TimeOut;
            }
        }
    }
}
