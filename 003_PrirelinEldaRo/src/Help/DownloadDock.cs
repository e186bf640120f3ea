/*
 * Runs download tasks one at a time on a single background thread and shows each one as a row in
 * the list view. PutTask rejects a task whose TaskKey is already queued or running, enqueues it,
 * and creates a worker only if none exists. Work drains the queue; when it finds the queue empty,
 * it clears _Running and _Worker under the same lock, so the next PutTask starts a fresh thread.
 * Every list update and TransNotify is posted to the UI context captured in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Prirelin.EldaRo.Controls.Docking;
using Prirelin.EldaRo.DBService;

namespace Prirelin.EldaRo.Help
{
    /// <summary>
    /// 下载任务：一个后台线程按顺序下载。教材数据包下载到 TempPath\up_temp.{TaskRelID}.zip 后导入；
    /// 媒体文件下载到 MediaPath\{TaskRelID}。状态在界面线程通知
    /// </summary>
    public class DownloadDock : DockContent
    {
        /// <summary>
        /// Handler signature for TransNotify; the count is the number of tasks still pending at
        /// that point.
        /// </summary>
        public delegate void TransactNotifyEvent(object sender, TransNotifyEventArgs e);

        private ILog logger = LogManager.GetLogger("DownloadDock");
        private ListView lv_tasks;
        /// <summary>
        /// The queue is also the lock object that guards _Running and _Worker.
        /// </summary>
        private readonly Queue<InternetTask> _TaskQueue = new Queue<InternetTask>();
        /// <summary>
        /// Maps TaskKey to its list row; it is touched only inside UI posts, so it needs no lock.
        /// Re-adding a finished key points the entry at the new row.
        /// </summary>
        private readonly Dictionary<string, ListViewItem> _Items = new Dictionary<string, ListViewItem>();
        private readonly SynchronizationContext _UiContext;
        private InternetTask _Running = null;
        private Thread _Worker = null;

        public event TransactNotifyEvent TransNotify;

        public DownloadDock()
        {
            InitializeComponent();
            // When the control is constructed on the UI thread, its context is captured here;
            // later posts from the worker run on that thread.
            _UiContext = SynchronizationContext.Current ?? new WindowsFormsSynchronizationContext();
        }

        /// <summary>
        /// Returns the live queue, not a copy; PutTask and Work read and change it only while
        /// holding a lock on it.
        /// </summary>
        public Queue<InternetTask> TaskQueue
        {
            get { return _TaskQueue; }
        }

        /// <summary>
        /// 加入任务；已在队列或正在执行的同一任务不重复加入
        /// </summary>
        public void PutTask(InternetTask task)
        {
            int count;
            Thread start = null;
            lock (_TaskQueue)
            {
                // The duplicate check compares TaskKey against the running task and every queued
                // task, copying the queue to a List so Exists can be used.
                if ((_Running != null && _Running.TaskKey == task.TaskKey) || new List<InternetTask>(_TaskQueue).Exists(t => t.TaskKey == task.TaskKey))
                {
                    return;
                }
                _TaskQueue.Enqueue(task);
                // The count includes the running task: with one running and two queued after this
                // enqueue, it is 3.
                count = _TaskQueue.Count + (_Running == null ? 0 : 1);
                if (_Worker == null)
                {
                    // _Worker is set inside the lock, so a concurrent PutTask sees a worker and
                    // creates no second one; the thread is started only after the lock is
                    // released.
                    _Worker = start = new Thread(new ThreadStart(Work));
                    _Worker.IsBackground = true;
                }
            }
            // Posted before the worker is started, so this row is queued on the UI context ahead
            // of the worker's SetState posts; newest tasks appear at the top.
            _UiContext.Post(delegate
            {
                ListViewItem item = new ListViewItem(new string[] { task.TaskName, task.TaskT == TaskType.DownloadBook ? "教学资源" : "媒体文件", "等待下载" });
                lv_tasks.Items.Insert(0, item);
                _Items[task.TaskKey] = item;
            }, null);
            Notify(TransStatus.Start, count);
            // start is non-null only for the call that created the worker.
            if (start != null) start.Start();
        }

        /// <summary>
        /// 是否有任务在等待或执行
        /// </summary>
        public bool HasTask()
        {
            lock (_TaskQueue)
            {
                return _Running != null || _TaskQueue.Count > 0;
            }
        }

        private void Work()
        {
            while (true)
            {
                InternetTask task;
                lock (_TaskQueue)
                {
                    // Clearing _Worker under the same lock that PutTask uses means a task enqueued
                    // now either is dequeued by this loop or starts a new worker, never neither.
                    if (_TaskQueue.Count == 0)
                    {
                        _Running = null;
                        _Worker = null;
                        return;
                    }
                    task = _TaskQueue.Dequeue();
                    _Running = task;
                }
                SetState(task, "正在下载");
                // Run is called outside the lock, so PutTask can add tasks while a download is in
                // progress.
                bool ok = Run(task);
                int left;
                lock (_TaskQueue)
                {
                    _Running = null;
                    left = _TaskQueue.Count;
                }
                SetState(task, ok ? "完成" : "失败");
                // left counts only the tasks still queued, not the one that just finished, so 0
                // means the queue was empty at that moment.
                Notify(ok ? TransStatus.Success : TransStatus.Fail, left);
            }
        }

        /// <summary>
        /// Returns false on any exception and for a task type other than the two handled.
        /// </summary>
        private bool Run(InternetTask task)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    if (task.TaskT == TaskType.DownloadBook)
                    {
                        // The import result, not the download alone, decides whether a book task
                        // counts as successful.
                        string zip = Program.TempPath + "\\up_temp." + task.TaskRelID + ".zip";
                        wc.DownloadFile(task.TaskUrl, zip);
                        return TeachService.AttachBookData(zip, Program.TempPath, task.TaskRelID, Program.CurUser.UserName);
                    }
                    if (task.TaskT == TaskType.DownloadMedia)
                    {
                        // The file is named by TaskRelID alone, with no extension added.
                        wc.DownloadFile(task.TaskUrl, Program.MediaPath + "\\" + task.TaskRelID);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error("--download task " + task.TaskKey + "--", ex);
            }
            return false;
        }

        private void SetState(InternetTask task, string state)
        {
            _UiContext.Post(delegate
            {
                ListViewItem item;
                // TryGetValue skips the update when no row exists for the key.
                if (_Items.TryGetValue(task.TaskKey, out item)) item.SubItems[2].Text = state;
            }, null);
        }

        private void Notify(TransStatus status, int count)
        {
            _UiContext.Post(delegate
            {
                // Subscribers are checked and called on the UI thread when the post runs.
                if (TransNotify != null) TransNotify(this, new TransNotifyEventArgs(status, count));
            }, null);
        }

        private void InitializeComponent()
        {
            this.lv_tasks = new ListView();
            this.SuspendLayout();
            this.lv_tasks.Columns.Add("名称", 300);
            this.lv_tasks.Columns.Add("类型", 100);
            this.lv_tasks.Columns.Add("状态", 100);
            this.lv_tasks.Dock = DockStyle.Fill;
            this.lv_tasks.FullRowSelect = true;
            this.lv_tasks.Name = "lv_tasks";
            this.lv_tasks.View = View.Details;
            this.ClientSize = new Size(600, 150);
            this.CloseButton = false;
            this.Controls.Add(this.lv_tasks);
            this.DockAreas = DockAreas.DockBottom | DockAreas.DockTop;
            this.HideOnClose = true;
            this.Name = "DownloadDock";
            this.ShowHint = DockState.DockBottom;
            this.TabText = "下载任务";
            this.Text = "下载任务";
            this.ResumeLayout(false);
        }
    }
}
