// Stands for a Zeka fiscal printer (ZEKA FP01) at the far end of a serial line. socat makes the line and plugs
// this program into its far end:  socat pty,raw,echo=0,link=<dir>/COM7 EXEC:"mono ZekaPrinter.exe <log file>"
// (the client's ZekaCOMPort is then <dir>/COM7). It answers the framed protocol of LanlaTra's Zeka class:
// echoes the ENQ ping (05); takes a frame 02 LEN SEQ data CS_hi CS_lo 0A, appends its command (letters back in
// windows-1251) to the log file, one a line, and replies ACK 06 with three status bytes: 30 30 30 when fine,
// 30 34 30 (printer error) for the commands named in the optional second argument; the commands named in the
// optional third argument get the ACK alone.
// Mono 6.8 refuses a pty as a serial port (it sets DTR/RTS; a pty has no modem lines): run the client with
// MONO_CONFIG naming a copy of /etc/mono/config that also holds <dllmap dll="MonoPosixHelper"><dllentry
// dll="libMonoPosixHelper.so" name="set_signal" target="is_baud_rate_legal"/></dllmap> (tests/FiscalTests.cs maps it so).
using System;
using System.IO;
using System.Text;

static class ZekaPrinter
{
    static Stream line = Console.OpenStandardInput();

    static int Next()
    {
        int b = line.ReadByte();
        if (b < 0) Environment.Exit(0);
        return b;
    }

    static void Main(string[] args)
    {
        string failing = args.Length > 1 ? args[1] : "";
        string ackOnly = args.Length > 2 ? args[2] : "";
        Stream reply = Console.OpenStandardOutput();
        using (StreamWriter log = new StreamWriter(args[0], true, new UTF8Encoding(false)))
        {
            log.AutoFlush = true;
            while (true)
            {
                int b = Next();
                if (b == 0x05) reply.Write(new byte[] { 0x05 }, 0, 1);
                if (b != 0x02) { reply.Flush(); continue; }
                int len = Next(), seq = Next(), cs = len ^ seq;
                byte[] data = new byte[len - 34];
                for (int i = 0; i < data.Length; i++)
                {
                    data[i] = (byte)Next();
                    cs ^= data[i];
                    if (data[i] > 127 && data[i] < 192) data[i] += 64;
                }
                int hi = Next(), lo = Next();
                Next();
                string command = Encoding.GetEncoding(1251).GetString(data);
                bool good = hi == (cs >> 4 | 0x30) && lo == (cs & 0x0F | 0x30);
                log.WriteLine(good ? command : "checksum error: " + command);
                byte status = (byte)(good && failing.IndexOf(command[0]) < 0 ? 0x30 : 0x34);
                reply.Write(new byte[] { 0x06, 0x30, status, 0x30 }, 0, ackOnly.IndexOf(command[0]) < 0 ? 4 : 1);
                reply.Flush();
            }
        }
    }
}
