// Стенд-ин расходомера: ведущая сторона псевдотерминала через libc.
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace melrolor.Device
{
    /// <summary>
    /// Псевдотерминал: программа открывает ведомую сторону (по ссылке) как последовательный порт,
    /// прибор читает и пишет ведущую.
    /// </summary>
    sealed class Pty
    {
        const int O_RDWR = 2, O_NOCTTY = 0x100, POLLIN = 1;
        const uint B1200 = 9;

        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int close(int fd);
        [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern uint cfgetospeed(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buf, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buf, IntPtr count);
        [DllImport("libc")] static extern int poll(ref PollFd fds, uint nfds, int timeout);
        [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string path);

        [StructLayout(LayoutKind.Sequential)]
        struct PollFd
        {
            public int fd;
            public short events;
            public short revents;
        }

        readonly int master;

        /// <summary>Имя ведомой стороны, /dev/pts/N.</summary>
        public readonly string SlaveName;

        public Pty()
        {
            master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                throw new InvalidOperationException("posix_openpt: " + Marshal.GetLastWin32Error());
            SlaveName = Marshal.PtrToStringAnsi(ptsname(master));

            // Сырой режим ведомой стороны: байты идут без обработки и без эха.
            int slave = open(SlaveName, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            if (slave < 0 || tcgetattr(slave, termios) != 0)
                throw new InvalidOperationException("tcgetattr: " + Marshal.GetLastWin32Error());
            cfmakeraw(termios);
            tcsetattr(slave, 0, termios);
            close(slave);
        }

        /// <summary>
        /// Стоит ли на линии 1200 бод: ведущая сторона сообщает настройки, которые программа
        /// поставила на ведомой.
        /// </summary>
        public bool At1200
        {
            get
            {
                byte[] termios = new byte[256];
                return tcgetattr(master, termios) == 0 && cfgetospeed(termios) == B1200;
            }
        }

        /// <summary>Ссылка на ведомую сторону по пути, который программа возьмёт как имя порта.</summary>
        public void Link(string path)
        {
            System.IO.File.Delete(path);
            if (symlink(SlaveName, path) != 0)
                throw new InvalidOperationException("symlink: " + Marshal.GetLastWin32Error());
        }

        /// <summary>
        /// Ждёт запрос и читает его до паузы в gap мс. Пока ведомая сторона никем не открыта,
        /// чтение ведущей даёт EIO: тогда немного ждём и читаем снова.
        /// </summary>
        public byte[] ReadFrame(int gap)
        {
            byte[] frame = new byte[0];
            byte[] buf = new byte[512];
            while (true)
            {
                PollFd p = new PollFd { fd = master, events = POLLIN };
                if (poll(ref p, 1, frame.Length == 0 ? -1 : gap) == 0) return frame;
                long n = (long)read(master, buf, (IntPtr)buf.Length);
                if (n <= 0)
                {
                    if (frame.Length > 0) return frame;
                    Thread.Sleep(10);
                    continue;
                }
                int old = frame.Length;
                Array.Resize(ref frame, old + (int)n);
                Array.Copy(buf, 0, frame, old, (int)n);
            }
        }

        public void Write(byte[] data)
        {
            write(master, data, (IntPtr)data.Length);
        }
    }
}
