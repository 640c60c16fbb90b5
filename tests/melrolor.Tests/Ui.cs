/*
 * Helpers run each test body on its own STA thread with invariant culture, create a fresh temp
 * working folder holding melrolor.cfg, show the main form and reach non-public handlers and fields
 * by reflection. A modal call is handled by starting a WinForms timer before the blocking call.
 * Its ticks run inside the modal loop, find the dialog, act on it and close it, which lets the
 * call return. Exceptions from the thread or the tick are rethrown to the caller with their
 * original stack.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Все тесты работают с одной рабочей папкой, статическими настройками frmMain и одним портом.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace melrolor.Tests
{
    /// <summary>
    /// Формы программы на своём потоке STA, в новой рабочей папке с melrolor.cfg;
    /// закрытые обработчики и поля форм через отражение.
    /// </summary>
    static class Ui
    {
        public static void Run(Action body)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            // Keeps culture-dependent parsing and formatting in the tested code the same on every
            // machine.
            thread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            thread.Start();
            thread.Join();
            // The exception caught on the STA thread is rethrown here so the test runner sees it
            // with its original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Новая рабочая папка с melrolor.cfg.</summary>
        public static string Folder(string port, int baud)
        {
            string dir = Path.Combine(Path.GetTempPath(), "melrolor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllLines(Path.Combine(dir, "melrolor.cfg"), new[] { "PortCommunication::" + port, "PortSpeed::" + baud });
            // This changes the process-wide current directory, one reason the tests cannot run in
            // parallel.
            Environment.CurrentDirectory = dir;
            return dir;
        }

        /// <summary>Показанная и активная главная форма.</summary>
        public static frmMain Main()
        {
            frmMain form = new frmMain();
            form.Show();
            form.Activate();
            // Pumps messages for about 200 ms so queued events such as Shown run before the test
            // touches the form.
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return form;
        }

        /// <summary>
        /// Делает модальный вызов; пока он идёт, таймер находит открытую форму, подходящую под условие,
        /// передаёт её act и закрывает. Возвращает найденную форму или null.
        /// </summary>
        public static Form Modal(Action call, Func<Form, bool> match, Action<Form> act)
        {
            Form found = null;
            Exception error = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            // Ticks only fire while a message loop runs, which here is the modal loop started
            // inside call.
            timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms)
                {
                    if (!match(form)) continue;
                    // Stopping first keeps later ticks from re-entering while act pumps messages
                    // itself, as WaitForStart does.
                    timer.Stop();
                    found = form;
                    try { act(form); }
                    catch (Exception ex) { error = ex; }
                    // Closing the form ends the modal loop, so call returns.
                    form.Close();
                    return;
                }
            };
            timer.Start();
            call();
            timer.Dispose();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            return found;
        }

        /// <summary>Обмен с прибором: сообщение, которое он покажет, закрывается, и тест падает.</summary>
        public static void Exchange(frmMain form, string handler)
        {
            // Any other visible form that appears during the handler counts as a message. It is
            // closed untouched and its caption is put in the failure text; null means none
            // appeared.
            Form message = Modal(() => Call(form, handler), f => f != form && f.Visible, f => { });
            Assert.True(message == null, handler + ": сообщение \"" + message?.Text + "\"");
        }

        public static void Call(object form, string handler)
        {
            MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            // Handlers get a null sender and EventArgs.Empty. The reflection wrapper is stripped
            // so the handler's own exception surfaces.
            try { method.Invoke(form, new object[] { null, EventArgs.Empty }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        public static bool Enabled(frmMain form, string menu)
        {
            return Get<ToolStripMenuItem>(form, menu).Enabled;
        }

        public static T Get<T>(object form, string field)
        {
            return (T)Field(form, field).GetValue(form);
        }

        public static void Set(object form, string field, object value)
        {
            Field(form, field).SetValue(form, value);
        }

        static FieldInfo Field(object form, string field)
        {
            // Looks up instance non-public fields on the object's runtime type.
            return form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic);
        }
    }
}
