/*
 * Shows the wait cursor from construction until Dispose, so a using block covers a busy section.
 * Both go through the static Enabled property, which switches the application-wide wait cursor and
 * sends a message to the foreground window. When switching off, it also restores grids that were
 * left showing the wait cursor. The state is static and not counted, so disposing any instance
 * clears it even while another instance is still alive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalneZo
{
    public class HourGlass : IDisposable
    {
        [DllImport("user32.dll", SetLastError = false)]
        private static extern IntPtr GetForegroundWindow();

        [DllImport("user32.dll", SetLastError = false)]
        private static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, IntPtr wp, IntPtr lp);

        public HourGlass()
        {
            // Cursor.Current changes the cursor at once, while Enabled also sets the
            // application-wide flag that keeps it across controls.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            Enabled = true;
        }

        public void Dispose()
        {
            System.Windows.Forms.Cursor.Current = Cursors.Default;
            Enabled = false;
        }

        public static bool Enabled
        {
            get
            {
                return System.Windows.Forms.Application.UseWaitCursor;
            }
            set
            {
                // Does nothing when the value is unchanged, so repeated sets skip both the message
                // and the grid scan.
                if (value != System.Windows.Forms.Application.UseWaitCursor)
                {
                    System.Windows.Forms.Application.UseWaitCursor = value;
                    // user32 exists only on Windows; elsewhere (Mono) the cursor follows
                    // UseWaitCursor without the extra WM_SETCURSOR message.
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                    {
                        IntPtr ThisForm = GetForegroundWindow();
                        // The foreground window handle is used both as the target and as the first
                        // message parameter.
                        SendMessage(ThisForm, 0x0020, ThisForm, (IntPtr)1);
                    }
                    Form form = Form.ActiveForm;
                    if (form != null)
                    {
                        IntPtr fh = form.Handle;
                        // Grid cursors are restored only when turning off. For a BalikobotForm this
                        // means its dataGridTable; for any other form, only its direct
                        // DataGridView children. Each grid is reset to its form's cursor, and
                        // errors during the reset are swallowed.
                        if (value == false)
                        {
                            try
                            {
                                if (form is BalikobotForm fm)
                                {
                                    if (fm.dataGridTable != null)
                                        if (fm.dataGridTable.Cursor == Cursors.WaitCursor)
                                            fm.dataGridTable.Cursor = fm.Cursor;
                                }
                                else
                                    form.Controls?.OfType<DataGridView>().Where(dgw => dgw?.Cursor == Cursors.WaitCursor).ToList()?.ForEach(dgw => dgw.Cursor = form.Cursor);
                            }
                            catch (Exception) { }
                        }
                    }
                    else
                    {
                        // When there is no active form, every open form is scanned in the same
                        // way.
                        if (value == false)
                        {
                            try
                            {
                                var forms = System.Windows.Forms.Application.OpenForms;
                                if (forms != null && forms.Count > 0)
                                {
                                    foreach (Form _form in forms)
                                    {
                                        if (_form is BalikobotForm fm)
                                        {
                                            if (fm.dataGridTable != null)
                                                if (fm.dataGridTable.Cursor == Cursors.WaitCursor)
                                                    fm.dataGridTable.Cursor = fm.Cursor;
                                        }
                                        else
                                            _form.Controls?.OfType<DataGridView>().Where(dgw => dgw?.Cursor == Cursors.WaitCursor).ToList()?.ForEach(dgw =>
                                        {
                                            dgw.Cursor = _form.Cursor;
                                        });
                                    }
                                }
                            }
                            catch (Exception) { }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Returns all descendants whose type equals type exactly, so subclasses are excluded. At
        /// each level, deeper descendants come before the direct children.
        /// </summary>
        public static IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls?.Cast<Control>();

            return controls?.SelectMany(ctrl => GetAll(ctrl, type))
                              .Concat(controls)
                              .Where(c => c.GetType() == type);
        }
    }
}
