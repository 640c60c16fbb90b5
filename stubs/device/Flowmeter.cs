// Стенд-ин расходомера: состояние одного прибора и ответы на запросы Modbus RTU и HART.
using System;
using System.Collections.Generic;
using System.Text;

namespace melrolor.Device
{
    /// <summary>
    /// Один прибор в памяти, общий для обоих протоколов. Каждый ответ собирается из этого
    /// состояния; на кадр с чужим адресом или неверной контрольной суммой прибор молчит (null).
    /// </summary>
    sealed class Flowmeter
    {
        // Связь по RS-485: адрес, код скорости, код чётности, код стоповых битов.
        byte[] link = { 1, 4, 0, 0 };
        byte[] serial = { 0x12, 0x61, 0x00, 0x30, 0x39 };
        byte softwareVersion = 2, hardwareVersion = 1, unitCode = 19;
        float upperRange = 100f, lowerRange = 0f, averagingTime = 5f;
        float flow = 12.5f, soundSpeed = 1482.5f;
        double startVolume = 2345.5;
        readonly DateTime started = DateTime.UtcNow;

        byte pollingAddress = 0, preambles = 5;
        byte[] message = Encoding.ASCII.GetBytes("ULTRASONIC FLOWMETER    ");
        byte[] tag = Encoding.ASCII.GetBytes("FT-101MAIN LINE   ");
        byte[] date = { 13, 12, 126 };
        byte[] sensorSerial = Encoding.ASCII.GetBytes("017");
        float sensorUpper = 200f, sensorLower = 0f, sensorSpan = 1f;
        float? fixedCurrent;

        /// <summary>Накопленный объём растёт с расходом (м³/ч) со времени запуска.</summary>
        public double Volume
        {
            get { return startVolume + flow * (DateTime.UtcNow - started).TotalHours; }
        }

        public float Current
        {
            get { return fixedCurrent ?? 4f + 16f * (flow - lowerRange) / (upperRange - lowerRange); }
        }

        /// <summary>Modbus отвечает на любой скорости, HART - только на 1200 бод (hart).</summary>
        public byte[] Answer(byte[] frame, bool hart)
        {
            return AnswerModbus(frame) ?? (hart ? AnswerHart(frame) : null);
        }

        #region Modbus RTU

        static ushort Crc16(byte[] buf, int length)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= buf[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return (ushort)crc;
        }

        byte[] AnswerModbus(byte[] f)
        {
            int n = f.Length;
            // A frame sent to Modbus broadcast address 0 is dropped here like any other foreign
            // address; a Modbus RTU slave acts on broadcast writes without replying.
            if (n < 8 || f[0] != link[0]) return null;
            ushort crc = Crc16(f, n - 2);
            if (f[n - 2] != (byte)crc || f[n - 1] != (byte)(crc >> 8)) return null;

            int start = f[2] << 8 | f[3], count = f[4] << 8 | f[5];
            List<byte> reply = new List<byte> { f[0], f[1] };
            if (f[1] == 3 && start == 0x2000 && count == 2)
                reply.AddRange(WithCount(link));
            else if (f[1] == 3 && start == 0x2100 && count == 20)
                reply.AddRange(WithCount(Characteristics()));
            else if (f[1] == 3 && start == 0x2200 && count == 20)
                reply.AddRange(WithCount(Data()));
            else if (f[1] == 16 && start == 0x2000 && count == 2 && n == 13 && f[6] == 4)
            {
                Array.Copy(f, 7, link, 0, 4);
                reply.AddRange(new[] { f[2], f[3], f[4], f[5] });
            }
            else
            {
                // Исключение 2: недопустимый адрес данных.
                reply[1] |= 0x80;
                // Every unmatched request gets exception 2, including an unknown function code;
                // the Modbus standard answers an unsupported function with exception 1 instead.
                reply.Add(2);
            }
            crc = Crc16(reply.ToArray(), reply.Count);
            reply.Add((byte)crc);
            reply.Add((byte)(crc >> 8));
            return reply.ToArray();
        }

        static byte[] WithCount(byte[] data)
        {
            byte[] result = new byte[data.Length + 1];
            result[0] = (byte)data.Length;
            data.CopyTo(result, 1);
            return result;
        }

        // Число с плавающей точкой как два регистра: в каждом регистре старший байт первым,
        // младшее слово первым.
        static void PutRegisters(byte[] data, int at, float value)
        {
            byte[] b = BitConverter.GetBytes(value);
            data[at] = b[1]; data[at + 1] = b[0]; data[at + 2] = b[3]; data[at + 3] = b[2];
        }

        // 0x2100: номер прибора (5 байт), версии ПО и АО, код единицы, верхнее и нижнее значения, время усреднения.
        byte[] Characteristics()
        {
            byte[] data = new byte[40];
            serial.CopyTo(data, 0);
            data[5] = softwareVersion;
            data[6] = hardwareVersion;
            data[7] = unitCode;
            PutRegisters(data, 8, upperRange);
            PutRegisters(data, 12, lowerRange);
            PutRegisters(data, 16, averagingTime);
            return data;
        }

        // 0x2200: статус (2 регистра), расход, скорость ультразвука, объём тысячами, единицами и тысячными.
        byte[] Data()
        {
            byte[] data = new byte[40];
            double volume = Volume, thousands = Math.Floor(volume / 1000), units = Math.Floor(volume - thousands * 1000);
            PutRegisters(data, 4, flow);
            PutRegisters(data, 8, soundSpeed);
            PutRegisters(data, 12, (float)thousands);
            PutRegisters(data, 16, (float)units);
            PutRegisters(data, 20, (float)Math.Round((volume - thousands * 1000 - units) * 1000));
            return data;
        }

        #endregion

        #region HART

        byte[] AnswerHart(byte[] f)
        {
            int d = 0;
            while (d < f.Length && f[d] == 0xFF) d++;
            if (d < 2 || f.Length < d + 5 || f[d] != 2 || f[d + 1] != 0x80 + pollingAddress) return null;
            int count = f[d + 3];
            if (f.Length != d + 5 + count) return null;
            byte check = 0;
            for (int i = d; i < f.Length - 1; i++) check ^= f[i];
            if (f[f.Length - 1] != check) return null;

            byte command = f[d + 2];
            byte[] request = new byte[count];
            Array.Copy(f, d + 4, request, 0, count);
            byte address = f[d + 1];
            byte[] data = Command(command, request);

            List<byte> reply = new List<byte>();
            for (int i = 0; i < preambles; i++) reply.Add(0xFF);
            int delimiter = reply.Count;
            reply.AddRange(new byte[] { 6, address, command, (byte)data.Length });
            reply.AddRange(data);
            check = 0;
            for (int i = delimiter; i < reply.Count; i++) check ^= reply[i];
            reply.Add(check);
            return reply.ToArray();
        }

        static byte[] Big(float value)
        {
            byte[] b = BitConverter.GetBytes(value);
            Array.Reverse(b);
            return b;
        }

        static float Big(byte[] data, int at)
        {
            byte[] b = { data[at + 3], data[at + 2], data[at + 1], data[at] };
            return BitConverter.ToSingle(b, 0);
        }

        /// <summary>Два байта статуса и данные ответа; записи сохраняются и повторяются в ответе.</summary>
        byte[] Command(byte command, byte[] q)
        {
            List<byte> r = new List<byte> { 0, 0 };
            switch (command)
            {
                case 0:
                    r.AddRange(new byte[] { 254, 96, 12, preambles, 5, 1, softwareVersion, hardwareVersion, 0, serial[2], serial[3], serial[4] });
                    break;
                case 2:
                    r.AddRange(Big(Current));
                    r.AddRange(Big((Current - 4f) / 16f * 100f));
                    break;
                case 3:
                    r.AddRange(Big(Current));
                    r.Add(unitCode); r.AddRange(Big(flow));
                    r.Add(43); r.AddRange(Big((float)Volume));
                    r.Add(21); r.AddRange(Big(soundSpeed));
                    r.Add(51); r.AddRange(Big(averagingTime));
                    break;
                case 12:
                    r.AddRange(message);
                    break;
                case 13:
                    r.AddRange(tag);
                    r.AddRange(date);
                    break;
                case 14:
                    r.AddRange(sensorSerial);
                    r.Add(unitCode);
                    r.AddRange(Big(sensorUpper)); r.AddRange(Big(sensorLower)); r.AddRange(Big(sensorSpan));
                    break;
                case 15:
                    r.AddRange(new byte[] { 0, 0, unitCode });
                    r.AddRange(Big(upperRange)); r.AddRange(Big(lowerRange)); r.AddRange(Big(averagingTime));
                    r.AddRange(new byte[] { 0, 0 });
                    break;
                case 6 when q.Length == 1:
                    pollingAddress = q[0];
                    r.AddRange(q);
                    break;
                case 17 when q.Length == 24:
                    message = q;
                    r.AddRange(q);
                    break;
                case 18 when q.Length == 21:
                    Array.Copy(q, tag, 18);
                    Array.Copy(q, 18, date, 0, 3);
                    r.AddRange(q);
                    break;
                case 35 when q.Length == 9:
                    upperRange = Big(q, 1);
                    lowerRange = Big(q, 5);
                    r.AddRange(q);
                    break;
                case 40 when q.Length == 4:
                    // Ток 0 выключает режим фиксированного тока.
                    float current = Big(q, 0);
                    fixedCurrent = current == 0 ? (float?)null : current;
                    r.AddRange(q);
                    break;
                case 59 when q.Length == 1:
                    preambles = q[0];
                    r.AddRange(q);
                    break;
                default:
                    // Код ответа 64: команда не поддерживается.
                    r[0] = 64;
                    break;
            }
            return r.ToArray();
        }

        #endregion
    }
}
