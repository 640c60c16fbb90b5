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
            thread.Start();
            thread.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Новая рабочая папка; port == null - без melrolor.cfg.</summary>
        public static string Folder(string port, int baud)
        {
            string dir = Path.Combine(Path.GetTempPath(), "melrolor-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            if (port != null)
                File.WriteAllLines(Path.Combine(dir, "melrolor.cfg"), new[] { "PortCommunication::" + port, "PortSpeed::" + baud });
            Environment.CurrentDirectory = dir;
            return dir;
        }

        /// <summary>Показанная и активная главная форма.</summary>
        public static frmMain Main()
        {
            frmMain form = new frmMain();
            form.Show();
            form.Activate();
            Pump();
            return form;
        }

        public static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static void Call(object form, string handler)
        {
            MethodInfo method = form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic);
            try { method.Invoke(form, new object[] { null, EventArgs.Empty }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }
    }
}
