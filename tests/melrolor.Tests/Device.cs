using System;
using System.Diagnostics;
using System.IO;

namespace melrolor.Tests
{
    /// <summary>
    /// Стенд-ин расходомера (stubs/device) в своём процессе; Port - путь его псевдотерминала.
    /// Хост тестов должен быть запущен с ptyfix.so в LD_PRELOAD (команда тестов из README).
    /// </summary>
    sealed class Device : IDisposable
    {
        public readonly string Port = Path.Combine(Path.GetTempPath(), "melrolor-port-" + Guid.NewGuid().ToString("N"));
        readonly Process process;

        public Device()
        {
            if ((Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "").IndexOf("ptyfix.so") < 0)
                throw new InvalidOperationException("Нужен LD_PRELOAD=.../stubs/device/bin/ptyfix.so (команда тестов из README)");
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "melrolor-device.exe");
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + Port + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            process = Process.Start(start);
            // Первая строка выводится, когда ссылка на порт уже создана.
            process.StandardOutput.ReadLine();
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            File.Delete(Port);
        }
    }
}
