using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Evnovex.Tests
{
    // Makes frm_Main as the program makes it, with the part of start-up (frmMain_Load) that the
    // grid jobs need, and runs its handlers as the window runs them.
    class MainFormHarness : IDisposable
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly frm_Main Form = new frm_Main();

        // With startUp the window runs its whole start-up (frmMain_Load) as the program does;
        // the caller answers its dialogs.
        public MainFormHarness(bool startUp)
        {
            Form.Show();
            Application.DoEvents();
        }

        public MainFormHarness(string userID = "taro")
        {
            // The window is shown without its start-up (sign-in and site), which tests run in parts.
            Form.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, "frmMain_Load");
            Form.Show();
            dynamic valOpt = Get("val_opt");
            object labels = valOpt.stClickPost_LabelPrintData; labels.GetType().GetMethod("SetInitialData").Invoke(labels, null); Set(valOpt, "stClickPost_LabelPrintData", labels);
            object honorific = valOpt.stDestinationHonorificData; honorific.GetType().GetMethod("SetInitialData").Invoke(honorific, null); Set(valOpt, "stDestinationHonorificData", honorific);
            object status = valOpt.stShippingStatusData; status.GetType().GetMethod("SetInitialData").Invoke(status, null); Set(valOpt, "stShippingStatusData", status);
            Set(valOpt, "strPrintFileSaveFolderMain", TestUtil.NewFolder());
            Call("Initialize_dataGridView_ClickPostMyPageList");
            Set(Form, "strUserID", userID);
            Call("ControlEnable", true);
            Application.DoEvents();
        }

        // Answers the dialogs the next action shows (message boxes, file dialogs, the program's
        // own dialogs) as a user would: answer gets each dialog and closes it.
        public void Answer(Action<Form> answer) => AnswerDialogs(answer, Form);

        public static Timer AnswerDialogs(Action<Form> answer, Form owner = null, Func<Form, bool> which = null, bool keep = false)
        {
            Timer timer = new Timer { Interval = 200 };
            System.Collections.Generic.HashSet<Form> answered = new System.Collections.Generic.HashSet<Form>();
            timer.Tick += (s, e) =>
            {
                // A dialog shown again (the same instance) is answered again.
                answered.RemoveWhere(f => !f.Visible);
                foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (open != owner && !(open is frm_Main) && open.Visible && open.Modal && (which == null || which(open)) && answered.Add(open))
                    {
                        if (!keep) timer.Stop();
                        answer(open);
                    }
                }
            };
            timer.Start();
            return timer;
        }

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T && match((T)c)) return (T)c;
                T inner = Find<T>(c, match);
                if (inner != null) return inner;
            }
            return null;
        }

        static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, All).SetValue(target, value);
        }

        public object Get(string name) => typeof(frm_Main).GetField(name, All).GetValue(Form);
        public void Set(string name, object value) => Set(Form, name, value);
        public T Control<T>(string name) => (T)Get(name);
        public DataGridView Grid => Control<DataGridView>("dataGridView_ClickPostMyPageList");

        public object Call(string name, params object[] args)
        {
            MethodInfo method = typeof(frm_Main).GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        // Runs a handler the way a click runs it.
        public void Click(string handler) => Call(handler, Form, EventArgs.Empty);

        public object Cell(int row, frm_Main.enumClickPostMyPageList column) => Grid.Rows[row].Cells[(int)column].Value;

        public void Dispose() => Form.Dispose();
    }
}
