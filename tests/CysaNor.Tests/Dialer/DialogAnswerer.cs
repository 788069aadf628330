using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace CysaNor.Tests.Dialer
{
    /// <summary>
    /// Answers the modal dialogs that the code under test opens on the test's thread: a Windows
    /// Forms timer (ticking inside the dialog's own message loop) finds the next expected form in
    /// Application.OpenForms and runs its answer. A modal form nobody expects is closed after two
    /// seconds and listed in Unexpected, so a test never hangs on a dialog.
    /// </summary>
    internal sealed class DialogAnswerer : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly Queue<KeyValuePair<Type, Action<Form>>> answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        private readonly Dictionary<Form, DateTime> firstSeen = new Dictionary<Form, DateTime>();

        public readonly List<string> Unexpected = new List<string>();

        public DialogAnswerer()
        {
            timer.Tick += OnTick;
            timer.Start();
        }

        /// <summary>Answers the next form of type T with pAnswer (run after the tick returns).</summary>
        public DialogAnswerer On<T>(Action<T> pAnswer) where T : Form
        {
            answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => pAnswer((T)f)));
            return this;
        }

        public int Pending
        {
            get { return answers.Count; }
        }

        private void OnTick(object sender, EventArgs e)
        {
            List<Form> lOpen = Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired && f.Visible && f.Modal).ToList();
            foreach (Form lForm in lOpen)
            {
                if (answers.Count > 0 && answers.Peek().Key == lForm.GetType())
                {
                    Action<Form> lAnswer = answers.Dequeue().Value;
                    lForm.BeginInvoke((MethodInvoker)(() => lAnswer(lForm)));
                    return;
                }
                if (!firstSeen.ContainsKey(lForm))
                    firstSeen[lForm] = DateTime.Now;
                else if ((DateTime.Now - firstSeen[lForm]).TotalSeconds > 2)
                {
                    firstSeen.Remove(lForm);
                    Unexpected.Add(lForm.GetType().Name + ": " + string.Join(" ", Texts(lForm)));
                    lForm.BeginInvoke((MethodInvoker)lForm.Close);
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
        }

        /// <summary>The texts of a form's labels, e.g. to read the message a dialog showed.</summary>
        public static IEnumerable<string> Texts(Control pControl)
        {
            foreach (Control lChild in pControl.Controls)
            {
                if (lChild is System.Windows.Forms.Label && !string.IsNullOrEmpty(lChild.Text))
                    yield return lChild.Text;
                foreach (string lText in Texts(lChild))
                    yield return lText;
            }
        }

        public static T Find<T>(Control pForm, string pName) where T : Control
        {
            return (T)pForm.Controls.Find(pName, true).Single();
        }

        public static void Click(Control pForm, string pNmButton)
        {
            Find<Button>(pForm, pNmButton).PerformClick();
        }

        /// <summary>Pumps this thread's messages until pCondition holds or pSeconds pass.</summary>
        public static bool PumpUntil(Func<bool> pCondition, double pSeconds)
        {
            DateTime lEnd = DateTime.Now.AddSeconds(pSeconds);
            while (!pCondition() && DateTime.Now < lEnd)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return pCondition();
        }
    }
}
