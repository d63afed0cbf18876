/*
 * Test harness that opens the bill-age form the way Program does, but on its own temporary data
 * file, and drives it from the test thread. Each action runs inside Answer, where a 200 ms
 * WinForms timer closes every modal form that appears, or hands it to a callback, and records its
 * text. This lets the modal loops that actions open return control to the test. Toolbar clicks and
 * key presses go through non-public methods by reflection, in the way message dispatch would.
 * Parallel runs are disabled because every Window replaces the one shared web-service object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ZENLEREX.Client.Ar;
using ZENLEREX.WebService;
using ZENLEREX.Win.Common;
using ZENLEREX.Win.UserControl;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace ZENLEREX.Tests
{
    /// <summary>
    /// The bill-age window as the program starts it, on a data file of its own; modal windows that an action
    /// opens are answered by a timer, and their texts kept in Messages.
    /// </summary>
    internal sealed class Window : IDisposable
    {
        /// <summary>
        /// The three saved brackets that most tests start from. The last bracket ends at
        /// int.MaxValue.
        /// </summary>
        public const string Saved = "<ZENLEREX>"
            + "<GridDataTable><BillAgeID>1</BillAgeID><StartDays>0</StartDays><EndDays>29</EndDays><SEDays>0-29天</SEDays></GridDataTable>"
            + "<GridDataTable><BillAgeID>2</BillAgeID><StartDays>30</StartDays><EndDays>59</EndDays><SEDays>30-59天</SEDays></GridDataTable>"
            + "<GridDataTable><BillAgeID>3</BillAgeID><StartDays>60</StartDays><EndDays>2147483647</EndDays><SEDays>过期60天以上</SEDays></GridDataTable>"
            + "</ZENLEREX>";

        /// <summary>
        /// GetTempFileName creates an empty file. The constructor overwrites it and Dispose deletes
        /// it.
        /// </summary>
        public readonly string DataFile = Path.GetTempFileName();
        public readonly List<string> Messages = new List<string>();
        public Ar_BillAge Form;
        public GridInput Grid;

        public Window(string data)
        {
            File.WriteAllText(DataFile, data);
            Open();
        }

        public void Open()
        {
            // Replaced before each form is created, so a reopened form works on the same data
            // file.
            StaticVariable.sZENLEREXWebService = new ZENLEREXWebService(DataFile);
            Form = new Ar_BillAge();
            // Show runs inside Answer so that any message box raised while loading is answered and
            // recorded.
            Answer(() => Form.Show());
            Grid = (GridInput)Form.Controls.Find("gridInputAddRow", true)[0];
        }

        /// <summary>A row's cells by column name</summary>
        public string Row(int row)
        {
            // A null cell becomes an empty field, so a blank row reads ",,,,".
            return string.Join(",", new[] { "BillAgeID", "Days", "SEDays", "StartDays", "EndDays" }.Select(c => Grid[row, c]));
        }

        public void Click(string tag, Action<Form> answer = null)
        {
            // Toolbar buttons are found by their Tag, and First throws when no button has that
            // tag.
            ToolBarButton button = Form.toolBarBase.Buttons.Cast<ToolBarButton>().First(b => tag.Equals(b.Tag));
            // Calls ToolBar.OnButtonClick, which raises the toolbar's ButtonClick event as a real
            // click would.
            Answer(() => Invoke(Form.toolBarBase, "OnButtonClick", new ToolBarButtonClickEventArgs(button)), answer);
        }

        /// <summary>Types the days into the Days cell of the row and presses Enter</summary>
        public void Enter(int row, string days)
        {
            Grid.Row = row;
            // Column 1 is the days column, the one whose caption is 天数 in the load test.
            Grid.Col = 1;
            Grid.BeginEdit(true);
            Grid.EditingControl.Text = days;
            // The Enter is sent to the editing control, where a user's keystroke would arrive.
            Key(Grid.EditingControl, Keys.Enter);
        }

        /// <summary>A key pressed in the control, dispatched as the message loop does</summary>
        public void Key(Control control, Keys key)
        {
            // 0x100 is WM_KEYDOWN.
            Message message = Message.Create(control.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
            // PreProcessMessage gives ProcessDialogKey and the form's key preview the first
            // chance. If none of them takes the key, WndProc handles it as a plain key-down.
            Answer(() => { if (!control.PreProcessMessage(ref message)) Invoke(control, "WndProc", message); });
        }

        private void Answer(Action action, Action<Form> answer = null)
        {
            List<Form> answered = new List<Form>();
            // Each tick looks for new modal forms while the action's own modal loop is running.
            using (Timer timer = new Timer { Interval = 200 })
            {
                timer.Tick += delegate
                {
                    // Each modal form is answered only once. ToList takes a copy because closing
                    // forms changes OpenForms.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !answered.Contains(f)).ToList())
                    {
                        answered.Add(form);
                        // Message boxes are read through a non-public msgbox_text field, and any
                        // form without that field is recorded by its type name.
                        FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        Messages.Add(text == null ? form.GetType().Name : (string)text.GetValue(form));
                        (answer ?? (f => f.Close()))(form);
                    }
                };
                timer.Start();
                action();
                // DoEvents runs any messages still pending from the action before the timer is
                // disposed.
                Application.DoEvents();
            }
        }

        private static void Invoke(object target, string method, params object[] args)
        {
            // Looks up a non-public instance method by name on the target's runtime type and calls
            // it.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        public void Dispose()
        {
            Form.Dispose();
            // Removes this window's temporary data file.
            File.Delete(DataFile);
        }
    }
}
