using Sudoku16App.Views;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace Sudoku16App.Tests
{
    /// <summary>
    /// Drives the forms as a user would: runs their message loop, answers the message boxes and
    /// dialogs they open, and clicks and types through their own controls.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private readonly HashSet<Form> seen = new HashSet<Form>();

        /// <summary>The text of each message box shown, in order.</summary>
        public List<string> Messages { get; } = new List<string>();

        /// <summary>How a message box is answered: Yes for a question, else OK.</summary>
        public Func<string, DialogResult> Answer { get; set; } = message => DialogResult.Yes;

        /// <summary>Called once for each other modal dialog that opens, to fill it in and close it.</summary>
        public Action<Form> OnDialog { get; set; } = form => { };

        public Ui()
        {
            TestApp.Start();
            // Mono's WindowsFormsSynchronizationContext posts through one static control, made on
            // the first thread that needed it; xunit runs each test on a thread of its choosing,
            // so each test makes that control anew on its own thread.
            Control invoker = new Control();
            invoker.CreateControl();
            typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, invoker);
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Application.ThreadException += OnThreadException;
            timer.Tick += (s, e) => HandleDialogs();
            timer.Start();
        }

        private void HandleDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!form.Modal || !form.Visible || !seen.Add(form))
                {
                    continue;
                }
                if (form.GetType().Name == "MessageBoxForm")
                {
                    string text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    Messages.Add(text);
                    var buttons = (MessageBoxButtons)form.GetType().GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    bool question = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.YesNoCancel;
                    form.DialogResult = question ? Answer(text) : DialogResult.OK;
                }
                else
                {
                    Messages.Add("[" + form.GetType().Name + "] " + form.Text);
                    OnDialog(form);
                }
            }
        }

        /// <summary>Runs the message loop until the condition holds; fails after the timeout.</summary>
        public void PumpUntil(Func<bool> condition, int timeoutMs = 30000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out; messages: " + string.Join(" | ", Messages));
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Runs the message loop for a while.</summary>
        public void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>Runs the message loop until the task ends, then gives its result (or throws its exception).</summary>
        public T Await<T>(Task<T> task)
        {
            PumpUntil(() => task.IsCompleted);
            return task.GetAwaiter().GetResult();
        }

        /// <summary>Runs the message loop until the task ends (and throws its exception).</summary>
        public void Await(Task task)
        {
            PumpUntil(() => task.IsCompleted);
            task.GetAwaiter().GetResult();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static T OpenForm<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
        }

        public static void Type(Control parent, string name, string text)
        {
            Find<Control>(parent, name).Text = text;
        }

        /// <summary>Clicks a button through its own Click handlers.</summary>
        public static void Click(Control parent, string name)
        {
            Invoke(Find<Button>(parent, name), "OnClick", EventArgs.Empty);
        }

        /// <summary>Clicks a button without a name (those of the dialogs the program builds in code).</summary>
        public static void ClickButton(Control parent, string text)
        {
            Invoke(Descendants<Button>(parent).Single(b => b.Text == text), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// What a window manager does for a window that is shown or clicked: Mono raises Activated
        /// only through one, and xvfb-run has none.
        /// </summary>
        public static void Activate(Form form)
        {
            Invoke(form, "OnActivated", EventArgs.Empty);
        }

        /// <summary>Raises a control's event through its protected On... method, e.g. OnClick or OnMouseDown.</summary>
        public static void Invoke(Control control, string method, EventArgs e)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        /// <summary>The controls below the parent, at any depth, in order.</summary>
        public static IEnumerable<T> Descendants<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T match) yield return match;
                foreach (T inner in Descendants<T>(child)) yield return inner;
            }
        }

        /// <summary>The grid's cells, [row, column].</summary>
        public static CellView[,] Cells(SudokuGridLayout grid)
        {
            return Field<CellView[,]>(grid, "gridCells");
        }

        /// <summary>The digit the puzzle's answer has in the cell.</summary>
        public static int AnswerDigit(SudokuGridLayout grid, CellView cell)
        {
            return grid.SudokuVO.SudokuAnswer.getCellValue(cell.Column, cell.Row);
        }

        /// <summary>Selects the cell, then presses and releases the digit's pad button.</summary>
        public static void Enter(SudokuGridLayout grid, CellView cell, int digit, MouseButtons button = MouseButtons.Left)
        {
            Invoke(Field<Label>(cell, "LblCell"), "OnClick", EventArgs.Empty);
            Label pad = Field<Label>(Descendants<CellInputButton>(grid).Single(b => b.ValueIndex == digit - 1), "LblValue");
            MouseEventArgs press = new MouseEventArgs(button, 1, 2, 2, 0);
            Invoke(pad, "OnMouseDown", press);
            Invoke(pad, "OnMouseUp", press);
        }

        /// <summary>A private field of the object, e.g. a control the designer made.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        private void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Messages.Add("[exception] " + e.Exception);
        }

        public void Dispose()
        {
            timer.Stop();
            Application.ThreadException -= OnThreadException;
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Dispose();
            }
            Application.DoEvents();
        }
    }
}
