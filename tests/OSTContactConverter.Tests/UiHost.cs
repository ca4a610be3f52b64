using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OSTContactConverter.Tests
{
    // Creates and shows Form1 as Program does, on the run's one UI thread, and answers every message
    // box it shows (OK, or Yes), keeping their texts.
    internal sealed class UiHost : IDisposable
    {
        /// <summary>
        /// Private and static members too, since the tests reach the form's private fields and
        /// methods.
        /// </summary>
        public const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        public static readonly string Sample = Path.Combine(Path.GetDirectoryName(typeof(UiHost).Assembly.Location), "data", "sample.ost");
        public static readonly string Details = Path.Combine(Path.GetDirectoryName(Sample), "details.ost");

        // One UI thread for the whole run: Mono's X11 driver does not bear a second one.
        private static readonly Control Dispatcher = StartUiThread();
        /// <summary>
        /// Texts of answered boxes in the order they were closed; NextBox takes them one at a time.
        /// </summary>
        private readonly BlockingCollection<string> boxes = new BlockingCollection<string>();
        /// <summary>
        /// Written by the test thread and read by the answering thread.
        /// </summary>
        private volatile bool running = true;

        public Form1 Form { get; private set; }

        public UiHost()
        {
            ManualResetEventSlim shown = new ManualResetEventSlim();
            Dispatcher.Invoke((MethodInvoker)delegate
            {
                Form = new Form1();
                Form.Shown += delegate { shown.Set(); };
                Form.Show();
            });
            // Tests start only once the window has been shown, or fail after 60 seconds.
            Assert.True(shown.Wait(TimeSpan.FromSeconds(60)), "the main window did not show");
            new Thread(AnswerBoxes) { IsBackground = true }.Start();
        }

        private static Control StartUiThread()
        {
            Control dispatcher = new Control();
            ManualResetEventSlim ready = new ManualResetEventSlim();
            Thread thread = new Thread(() =>
            {
                // The handle is made on this thread, so Invoke on the control runs here; waiting
                // on ready keeps any Invoke from coming before the handle exists.
                dispatcher.CreateControl();
                ready.Set();
                // Runs with no form, so the loop lives on whatever windows close.
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
            return dispatcher;
        }

        public void Ui(Action action)
        {
            Form.Invoke(action);
        }

        public T Ui<T>(Func<T> func)
        {
            return (T)Form.Invoke(func);
        }

        // Starts a click without waiting for it, since a click may open a modal dialog.
        public void Click(Action click)
        {
            Form.BeginInvoke(click);
        }

        public T Get<T>(string name)
        {
            return Ui(() => (T)Field(Form, name).GetValue(Form));
        }

        public object Call(string method, params object[] args)
        {
            return Ui(() => Invoke(Form, method, args));
        }

        public static FieldInfo Field(object target, string name)
        {
            Type type = target.GetType();
            // GetField does not return private fields declared on a base type, so the walk goes up
            // until a type declares the name.
            while (type.GetField(name, Members) == null)
            {
                type = type.BaseType;
            }
            return type.GetField(name, Members);
        }

        public static object Invoke(object target, string method, params object[] args)
        {
            // Picked by name and argument count; two overloads with the same count make Single
            // throw.
            return target.GetType().GetMethods(Members).Single(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        public static clsMessageHeader[] Objects(BrightIdeasSoftware.FastObjectListView list)
        {
            return ((System.Collections.IEnumerable)Field(list, "objects").GetValue(list)).Cast<clsMessageHeader>().ToArray();
        }

        public static void WaitUntil(Func<bool> done, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!done())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        // The text of the next message box, which has been answered already.
        public string NextBox()
        {
            string text;
            Assert.True(boxes.TryTake(out text, TimeSpan.FromSeconds(60)), "no message box was shown");
            return text;
        }

        public T WaitForForm<T>() where T : Form
        {
            T found = null;
            // Found first, then awaited until it has a handle and is visible, so callers can
            // Invoke on it.
            WaitUntil(() => (found = Application.OpenForms.OfType<T>().FirstOrDefault()) != null, typeof(T).Name);
            WaitUntil(() => found.IsHandleCreated && found.Visible, typeof(T).Name + " shown");
            return found;
        }

        // Answers the open file dialog with the path, as a user types it and presses Open.
        public void ChooseFile(string path)
        {
            Form dialog = null;
            WaitUntil(() => (dialog = OpenForms().FirstOrDefault(f => f.GetType().Name == "DialogForm")) != null, "the file dialog");
            // The dialog form keeps its file dialog in owner; the path goes through the dialog's
            // own Open button.
            object fileDialog = Field(dialog, "owner").GetValue(dialog);
            dialog.Invoke((MethodInvoker)delegate
            {
                ((ComboBox)Field(fileDialog, "fileNameComboBox").GetValue(fileDialog)).Text = path;
                ((Button)Field(fileDialog, "openSaveButton").GetValue(fileDialog)).PerformClick();
            });
        }

        // Answers the folder dialog with the path, as if the user had picked that folder and pressed OK.
        public void ChooseFolder(string path)
        {
            Form dialog = null;
            // Both dialogs use the same form type, so the owner picks out the folder one.
            WaitUntil(() => (dialog = OpenForms().FirstOrDefault(f => f.GetType().Name == "DialogForm" && Field(f, "owner").GetValue(f) is FolderBrowserDialog)) != null, "the folder dialog");
            FolderBrowserDialog folderDialog = (FolderBrowserDialog)Field(dialog, "owner").GetValue(dialog);
            dialog.Invoke((MethodInvoker)delegate
            {
                folderDialog.SelectedPath = path;
                // Setting the result before closing makes the dialog return OK.
                dialog.DialogResult = DialogResult.OK;
                dialog.Close();
            });
        }

        public TreeNode Node(params string[] path)
        {
            return Ui(() =>
            {
                TreeNode node = ((TreeView)Field(Form, "folderTreeView").GetValue(Form)).Nodes[0];
                foreach (string name in path)
                {
                    // A name matches the text alone or followed by a bracketed count; no match or
                    // several throw.
                    node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == name || n.Text.StartsWith(name + " ("));
                }
                return node;
            });
        }

        public void Open(string path)
        {
            // Click, not Ui, because the menu item waits in the modal file dialog; a load ends
            // with a "Completed" box.
            Click(() => ((ToolStripMenuItem)Get<object>("menu1SubItem1")).PerformClick());
            ChooseFile(path);
            Assert.Equal("Completed", NextBox());
        }

        private static Form[] OpenForms()
        {
            try
            {
                // Enumerating can throw while the UI thread opens or closes a form; an empty
                // result lets the next poll try again.
                return Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return new Form[0];
            }
        }

        private void AnswerBoxes()
        {
            while (running)
            {
                foreach (Form box in OpenForms().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible))
                {
                    string text = (string)Field(box, "msgbox_text").GetValue(box);
                    MessageBoxButtons buttons = (MessageBoxButtons)Field(box, "msgbox_buttons").GetValue(box);
                    box.Invoke((MethodInvoker)delegate
                    {
                        // YesNo is answered Yes, any other buttons OK.
                        box.DialogResult = buttons == MessageBoxButtons.YesNo ? DialogResult.Yes : DialogResult.OK;
                        box.Close();
                    });
                    // Queued after the close, so NextBox only returns boxes already answered.
                    boxes.Add(text);
                }
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            Dispatcher.Invoke((MethodInvoker)delegate
            {
                // The form may already be gone, as after Exit.
                if (!Form.IsDisposed)
                {
                    Form.Close();
                }
            });
            // Cleared only after closing, so a box raised while closing is still answered.
            running = false;
        }
    }
}
