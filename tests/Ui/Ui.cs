/*
 * Runs each test body on a single long-lived STA thread with its own message loop. A 100 ms timer
 * on that thread watches the open forms. It records and answers message boxes, and it passes modal
 * dialogs to one-shot handlers that tests register by type or by type name. After each body, every
 * open or handled form is disposed. The first error, whether thrown by the body or by a handler,
 * is rethrown on the calling thread. The remaining helpers reach private members by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Prirelin.EldaRo.Tests.Ui
{
    /// <summary>
    /// Runs test bodies on one UI thread. A timer on it answers message boxes (recording their
    /// text) and hands each new modal dialog to the handler registered for its type.
    /// </summary>
    public static class Ui
    {
        /// <summary>
        /// Its window handle is what Run uses to marshal bodies onto the UI thread, and it stays
        /// null until the first Run.
        /// </summary>
        private static Control _Host;
        /// <summary>
        /// Forms already dealt with, so that Watch acts on each form once. They are also disposed
        /// at the end of each run.
        /// </summary>
        private static readonly HashSet<Form> _Seen = new HashSet<Form>();
        /// <summary>
        /// Handlers are one-shot: Watch removes an entry when it uses it.
        /// </summary>
        private static readonly Dictionary<Type, Action<Form>> _Handlers = new Dictionary<Type, Action<Form>>();
        private static readonly Dictionary<string, Action<Form>> _Named = new Dictionary<string, Action<Form>>();
        public static readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Only the first handler failure is kept, and Run reports it after the body.
        /// </summary>
        private static Exception _HandlerError;

        /// <summary>
        /// The answer to a message box with Yes/No or OK/Cancel buttons, by its text.
        /// </summary>
        public static Func<string, bool> Agree = text => true;

        public static void Run(Action body)
        {
            if (_Host == null)
            {
                // Holds the caller until _Host exists; otherwise the Invoke below would have no
                // control to marshal through.
                ManualResetEvent ready = new ManualResetEvent(false);
                Thread t = new Thread(delegate ()
                {
                    _Host = new Control();
                    _Host.CreateControl();
                    // A Forms timer ticks on this thread, so Watch also runs inside the nested
                    // message loop of a modal dialog or message box while the body is blocked on
                    // it.
                    System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
                    timer.Tick += delegate { Watch(); };
                    timer.Start();
                    ready.Set();
                    // Running without a form keeps the loop alive for the whole life of the
                    // thread.
                    Application.Run();
                });
                t.SetApartmentState(ApartmentState.STA);
                // A background thread does not keep the test process alive.
                t.IsBackground = true;
                t.Start();
                ready.WaitOne();
            }
            Exception error = null;
            _Host.Invoke((MethodInvoker)delegate
            {
                // Per-run state is reset so that nothing from a previous test leaks into this one.
                Messages.Clear();
                _Handlers.Clear();
                _Named.Clear();
                _HandlerError = null;
                Agree = text => true;
                try { body(); }
                catch (Exception ex) { error = ex; }
                // An exception from the body takes precedence over a handler's.
                error = error ?? _HandlerError;
                // The list is taken as a snapshot first, because disposing forms removes them from
                // OpenForms.
                foreach (Form f in Application.OpenForms.Cast<Form>().Concat(_Seen).ToList()) f.Dispose();
                _Seen.Clear();
            });
            // Rethrows on the caller and keeps the exception's original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// The next modal dialog of type T is handed to handle once it shows.
        /// </summary>
        public static void OnDialog<T>(Action<T> handle) where T : Form
        {
            // Registering again for the same type replaces the pending handler.
            _Handlers[typeof(T)] = f => handle((T)f);
        }

        /// <summary>
        /// The next modal dialog whose type has this name (a framework's own) is handed to handle.
        /// </summary>
        public static void OnDialogNamed(string typeName, Action<Form> handle)
        {
            _Named[typeName] = handle;
        }

        /// <summary>
        /// Pumps messages until the condition holds; fails after the timeout.
        /// </summary>
        public static void Wait(Func<bool> condition, int ms = 15000)
        {
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                // The condition is checked before each pump, so a condition that already holds
                // returns at once, even with a timeout of zero.
                if (DateTime.Now > until) throw new TimeoutException("condition not met in " + ms + " ms");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static void Pump(int ms)
        {
            DateTime until = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < until)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Raises the control's Click as a mouse click does.
        /// </summary>
        public static void Click(object control)
        {
            // OnClick is protected, so it can only be reached by reflection. It is looked up on
            // the runtime type so that any override is the one invoked.
            MethodInfo onClick = control.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(EventArgs) }, null);
            onClick.Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// A private field of the object, looked up through its base types.
        /// </summary>
        public static T Get<T>(object o, string name)
        {
            // Private fields declared on base types are not returned by GetField on a derived
            // type, so each level is searched in turn.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static void Invoke(object o, string method, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                // DeclaredOnly checks each level once. The most derived declaration is the one
                // invoked.
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (m != null) { m.Invoke(o, args); return; }
            }
            throw new MissingMethodException(o.GetType().Name, method);
        }

        public static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault();
        }

        private static void Watch()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                // Invisible forms are not marked, so they are checked again on a later tick.
                if (!f.Visible || _Seen.Contains(f)) continue;
                // Forms without a handler are marked as seen and skipped for good. A handler
                // registered after such a form has appeared never applies to it.
                if (f.GetType().Name != "MessageBoxForm" && !_Handlers.ContainsKey(f.GetType()) && !_Named.ContainsKey(f.GetType().Name))
                {
                    _Seen.Add(f);
                    continue;
                }
                if (f.GetType().Name == "MessageBoxForm")
                {
                    _Seen.Add(f);
                    string text = Get<string>(f, "msgbox_text");
                    MessageBoxButtons buttons = Get<MessageBoxButtons>(f, "msgbox_buttons");
                    Messages.Add(text);
                    // OK-only boxes always count as agreed. For an OKCancel box where Agree
                    // returns false, the result is Cancel, and for YesNo it is No.
                    bool yes = buttons == MessageBoxButtons.OK || Agree(text);
                    DialogResult r = buttons == MessageBoxButtons.YesNo ? (yes ? DialogResult.Yes : DialogResult.No)
                        : buttons == MessageBoxButtons.OKCancel && !yes ? DialogResult.Cancel : DialogResult.OK;
                    // Posting the result lets this tick finish first. Setting DialogResult then
                    // ends the box's modal loop.
                    f.BeginInvoke((MethodInvoker)delegate { f.DialogResult = r; });
                }
                else if (f.Modal && _Handlers.ContainsKey(f.GetType()))
                {
                    _Seen.Add(f);
                    Action<Form> handle = _Handlers[f.GetType()];
                    _Handlers.Remove(f.GetType());
                    // The handler runs as a posted message, outside this loop and tick.
                    f.BeginInvoke((MethodInvoker)delegate { Handle(f, handle); });
                }
                else if (_Named.ContainsKey(f.GetType().Name))
                {
                    _Seen.Add(f);
                    Action<Form> handle = _Named[f.GetType().Name];
                    _Named.Remove(f.GetType().Name);
                    f.BeginInvoke((MethodInvoker)delegate { Handle(f, handle); });
                }
            }
        }

        private static void Handle(Form f, Action<Form> handle)
        {
            try
            {
                handle(f);
            }
            catch (Exception ex)
            {
                _HandlerError = _HandlerError ?? ex;
                // Closing the form lets the blocked ShowDialog return so the body can finish, and
                // the saved error then surfaces.
                f.Close();
            }
        }
    }
}
