using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using CysaNor.DAL;
using CysaNor.DTO;
using CysaNor.Model;
using Xunit;

namespace CysaNor.Tests.Desktop
{
    /// <summary>
    /// The desktop tests share one collection: they open windows, which must not run side by side.
    /// </summary>
    [CollectionDefinition("Desktop UI", DisableParallelization = true)]
    public class DesktopUICollection
    {
    }

    /// <summary>
    /// Answers the modal windows a test opens: each step waits for an open form of its type and
    /// then acts on it, as a user would. Forms still open after the time limit are closed, so a
    /// broken dialog fails its test instead of hanging the run.
    /// </summary>
    internal sealed class DialogDriver : IDisposable
    {
        private readonly Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();
        private readonly Queue<string> names = new Queue<string>();
        private readonly Timer timer = new Timer { Interval = 150 };
        private readonly DateTime deadline = DateTime.Now.AddSeconds(30);

        public Exception Error { get; private set; }

        public DialogDriver()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>The next step: acts on the first visible form of type T (and name, if given).</summary>
        public DialogDriver Then<T>(Action<T> pAct, string pName = null) where T : Form
        {
            steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => pAct((T)f)));
            names.Enqueue(pName);
            return this;
        }

        private void Tick(object sender, EventArgs e)
        {
            if (DateTime.Now > deadline)
            {
                timer.Stop();
                Error = new TimeoutException(steps.Count + " dialog step(s) not reached");
                for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
                    Application.OpenForms[i].Close();
                return;
            }
            if (steps.Count == 0)
            {
                timer.Stop();
                return;
            }
            KeyValuePair<Type, Action<Form>> lStep = steps.Peek();
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                Form lForm = Application.OpenForms[i];
                if (lStep.Key.IsInstanceOfType(lForm) && lForm.Visible && (names.Peek() == null || names.Peek() == lForm.Name))
                {
                    steps.Dequeue();
                    names.Dequeue();
                    // Acting later lets this tick return, so a dialog the step opens is driven by
                    // the next steps.
                    lForm.BeginInvoke((MethodInvoker)delegate
                    {
                        try
                        {
                            lStep.Value(lForm);
                        }
                        catch (Exception ex)
                        {
                            Error = ex;
                            lForm.Close();
                        }
                    });
                    return;
                }
            }
        }

        /// <summary>Fails the test when a step threw or was never reached.</summary>
        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
            if (Error == null && steps.Count > 0)
                Error = new InvalidOperationException(steps.Count + " dialog step(s) not reached");
            if (Error != null)
                throw new Exception("Dialog driver: " + Error.Message, Error);
        }
    }

    /// <summary>Small helpers to reach a window's parts and raise what a user would cause.</summary>
    internal static class Ui
    {
        public static T Find<T>(Control pParent, string pName) where T : Control
        {
            Control[] lFound = pParent.Controls.Find(pName, true);
            Assert.True(lFound.Length > 0, "control " + pName + " not found");
            return (T)lFound[0];
        }

        public static T FindType<T>(Control pParent) where T : Control
        {
            foreach (Control lChild in pParent.Controls)
            {
                T lFound = lChild as T ?? FindType<T>(lChild);
                if (lFound != null)
                    return lFound;
            }
            return null;
        }

        /// <summary>Calls a control's protected On... method, as the framework does for user input.</summary>
        public static void Raise(Control pControl, string pOnMethod, EventArgs pArgs)
        {
            MethodInfo lMethod = null;
            for (Type lType = pControl.GetType(); lMethod == null && lType != null; lType = lType.BaseType)
                lMethod = lType.GetMethod(pOnMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly,
                    null, new[] { pArgs.GetType() }, null);
            Assert.NotNull(lMethod);
            lMethod.Invoke(pControl, new object[] { pArgs });
        }

        /// <summary>Shows the controls on a plain window and pumps its messages.</summary>
        public static Form Show(params Control[] pControls)
        {
            Form lForm = new Form { Width = 700, Height = 500 };
            int lTop = 0;
            foreach (Control lControl in pControls)
            {
                lControl.Top = lTop;
                lTop += lControl.Height + 4;
                lForm.Controls.Add(lControl);
            }
            lForm.Show();
            Application.DoEvents();
            return lForm;
        }

        public static DataTable Table(string[] pColumns, params object[][] pRows)
        {
            DataTable lTable = new DataTable();
            foreach (string lColumn in pColumns)
                lTable.Columns.Add(lColumn, lColumn.StartsWith("IS_") ? typeof(bool) : lColumn.StartsWith("QT_") || lColumn.StartsWith("ID_") ? typeof(int) : typeof(string));
            foreach (object[] lRow in pRows)
                lTable.Rows.Add(lRow);
            return lTable;
        }
    }

    /// <summary>Model proxy whose lookups return one fixed table and are remembered.</summary>
    internal sealed class LookupProxy : IModelProxy
    {
        public readonly List<CriteriaDTO> Queries = new List<CriteriaDTO>();

        public DataTable GetFromSQL(CriteriaDTO pCriteriaDTO)
        {
            Queries.Add(pCriteriaDTO);
            return Ui.Table(new[] { "ID_CITY", "NM_CITY" }, new object[] { 1, "RECIFE" }, new object[] { 2, "NATAL" });
        }

        public object GetObjectById(Type pType, object pId) { throw new NotSupportedException(); }
        public object GetObjectByProperty(Type pType, string pNmProperty, object pValue) { throw new NotSupportedException(); }
        public void ExecuteSQLCommandByProcedure(CriteriaDTO pCriteriaDTO) { throw new NotSupportedException(); }
        public void InitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO) { }
        public void FinitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO) { }
    }

    /// <summary>The application manager a program supplies to the exception dialog.</summary>
    internal sealed class TestAppManager : CysaNor.Singleton.AppManagerSingleton
    {
    }
}
