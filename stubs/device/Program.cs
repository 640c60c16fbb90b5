// Стенд-ин расходомера: консольная программа. Создаёт псевдотерминал, ставит на его ведомую
// сторону ссылку по пути из командной строки и отвечает на кадры, пока её не остановят.
using System;

namespace melrolor.Device
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: mono melrolor-device.exe <путь порта>");
                return 2;
            }
            Pty pty = new Pty();
            Flowmeter meter = new Flowmeter();
            pty.Link(args[0]);
            Console.WriteLine(args[0] + " -> " + pty.SlaveName);
            while (true)
            {
                byte[] answer = meter.Answer(pty.ReadFrame(30), pty.At1200);
                if (answer != null) pty.Write(answer);
            }
        }
    }
}
