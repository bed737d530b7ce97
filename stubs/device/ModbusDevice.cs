// Stand-in for the flow meter, which this machine does not have: a Modbus RTU
// slave at address 255 on one end of a socat pty pair. Function 3 returns the
// registers that it holds, function 16 stores them and answers with the start
// address and count. It keeps one block of registers per start address, each
// starting at zero. Frames with another address or a wrong CRC get no answer.
using System;
using System.Collections.Generic;
using System.IO;

namespace DeviceStub
{
    public class ModbusDevice
    {
        public readonly Dictionary<int, ushort[]> Blocks = new Dictionary<int, ushort[]>();
        private readonly Stream input, output;

        public ModbusDevice(string path)
        {
            // two streams, so that what one has read ahead is never written back by the other
            input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
            output = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
        }

        public static void Main(string[] args)
        {
            Console.WriteLine("Прибор (заглушка) на " + args[0]);
            new ModbusDevice(args[0]).Run();
        }

        public ushort[] Block(int start)
        {
            lock (Blocks)
            {
                if (!Blocks.ContainsKey(start))
                    Blocks[start] = new ushort[125];
                return Blocks[start];
            }
        }

        public void Run()
        {
            while (true)
            {
                List<byte> frame = new List<byte>(Read(2));
                if (frame[1] == 3)
                    frame.AddRange(Read(6));
                else if (frame[1] == 16)
                {
                    frame.AddRange(Read(5));
                    frame.AddRange(Read(frame[6] + 2));
                }
                else
                    continue;
                byte[] reply = Answer(frame.ToArray());
                if (reply != null)
                {
                    output.Write(reply, 0, reply.Length);
                    output.Flush();
                }
            }
        }

        private byte[] Read(int count)
        {
            byte[] data = new byte[count];
            for (int done = 0; done < count; )
            {
                int n = input.Read(data, done, count - done);
                if (n <= 0)
                    throw new EndOfStreamException();
                done += n;
            }
            return data;
        }

        private byte[] Answer(byte[] frame)
        {
            int n = frame.Length;
            if (frame[0] != 255 || Crc(frame, n - 2) != frame[n - 2] + (frame[n - 1] << 8))
                return null;
            int start = (frame[2] << 8) | frame[3], count = (frame[4] << 8) | frame[5];
            ushort[] block = Block(start);
            List<byte> reply = new List<byte> { 255, frame[1] };
            if (frame[1] == 3)
            {
                reply.Add((byte)(count * 2));
                for (int i = 0; i < count; i++)
                    reply.AddRange(new[] { (byte)(block[i] >> 8), (byte)block[i] });
            }
            else
            {
                for (int i = 0; i < count; i++)
                    block[i] = (ushort)((frame[7 + i * 2] << 8) | frame[8 + i * 2]);
                reply.AddRange(new[] { frame[2], frame[3], frame[4], frame[5] });
            }
            int crc = Crc(reply.ToArray(), reply.Count);
            reply.AddRange(new[] { (byte)crc, (byte)(crc >> 8) });
            return reply.ToArray();
        }

        // Modbus CRC-16: polynomial 0xA001 (reflected 0x8005), start 0xFFFF
        private static int Crc(byte[] data, int length)
        {
            int crc = 0xFFFF;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1;
            }
            return crc;
        }
    }
}
