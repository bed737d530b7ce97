/*
 * Builds one text box per field of the group chosen in frmMain and packs the edited values into a
 * Modbus RTU write-multiple-registers frame (function 16) for device address 255. It sends the
 * frame on the port from frmMain's settings and reports whether the device echoed a valid
 * confirmation. frmMain.iAddr picks the encoding: 100 is the 18-register header, below 1000 each
 * field is one 16-bit register, and from 1000 up each field is a float in two registers. On
 * closing, the dialog sets frmMain.bRun when frmMain.bMenuRun is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;

namespace PelvaTec
{
    public partial class frmWrite : Form
    {
        /// <summary>
        /// One box per field, indexed like frmMain's field arrays; it is filled in Load and read
        /// back by btnWrite_Click.
        /// </summary>
        private TextBox[] txtValue;

        public frmWrite()
        {
            InitializeComponent();
        }

        private void frmWrite_Load(object sender, EventArgs e)
        {
            int i;

            txtValue = new TextBox[frmMain.iCount];
            for (i = 0; i < frmMain.iCount; i++)
            {
                Label myLabel = new Label();
                myLabel.Location = new Point(12, 15 + i * 26);
                myLabel.Size = new Size(450, 20);
                myLabel.Text = frmMain.sFieldVar[i];
                Controls.Add(myLabel);

                txtValue[i] = new TextBox();
                // Each box is named txtValue followed by its index, so it can be found by name
                // from outside the form.
                txtValue[i].Name = "txtValue" + i.ToString();
                txtValue[i].Location = new Point(470, 12 + i * 26);
                txtValue[i].Size = new Size(150, 20);
                // The header group is shown from the texts in sFieldVarS, because PutHeader parses
                // counts, dotted versions, names and dates from text.
                if (frmMain.iAddr == 100)
                    txtValue[i].Text = frmMain.sFieldVarS[i];
                else
                    txtValue[i].Text = frmMain.fFieldVar[i].ToString();
                Controls.Add(txtValue[i]);
            }
            // Here i equals iCount, so five fields give a client height of 60 + 5 * 26 = 190; the
            // buttons are anchored bottom-right and move with it.
            ClientSize = new Size(632, 60 + i * 26);
        }

        // Два регистра: младшее слово первым, в каждом слове старший байт первым
        private void PutLong(byte[] Buf, int iPos, uint myValue)
        {
            // For example, 123456 = 0x0001E240 is stored as E2 40 00 01, which is register 0xE240
            // followed by register 0x0001.
            Buf[iPos] = (byte)(myValue >> 8);
            Buf[iPos + 1] = (byte)myValue;
            Buf[iPos + 2] = (byte)(myValue >> 24);
            Buf[iPos + 3] = (byte)(myValue >> 16);
        }

        // Заголовок (18 регистров) так, как его разбирает Opros
        private void PutHeader(byte[] Buf, int iField, string myText)
        {
            // Register data begins at byte 7, after the seven-byte frame head. Field 0 fills
            // registers 0–1, field 1 registers 2–3, field 2 registers 4–13, field 3 registers
            // 14–15, and the date registers 16–17.
            string[] myParts = myText.Split('.');
            int i, n = myParts.Length;

            switch (iField)
            {
                case 0: // количество областей данных
                    PutLong(Buf, 7, uint.Parse(myText));
                    break;
                case 1: // версия a.b.c.d
                    for (i = 0; i < 4; i++)
                        Buf[11 + (i ^ 1)] = byte.Parse(myParts[i]);
                    break;
                case 2: // наименование, до 20 символов
                    // Text uses the same swap, so "Me" becomes register 'e' << 8 | 'M'. Each char
                    // keeps only its low byte, characters past 20 are dropped, and a shorter name
                    // leaves the rest zero.
                    for (i = 0; (i < myText.Length) && (i < 20); i++)
                        Buf[15 + (i ^ 1)] = (byte)myText[i];
                    break;
                case 3: // серийный номер
                    PutLong(Buf, 35, uint.Parse(myText));
                    break;
                default: // дата d.m.yyyy
                    // Every field index from 4 up is taken as the date, with its parts counted
                    // from the end. For 14.12.2026, byte 39 gets 12 and byte 40 gets 14, giving
                    // register 12 << 8 | 14, and the year goes big-endian into register 17. A year
                    // alone sets only register 17.
                    if (n > 1)
                        Buf[39] = byte.Parse(myParts[n - 2]);
                    if (n > 2)
                        Buf[40] = byte.Parse(myParts[n - 3]);
                    ushort myYear = ushort.Parse(myParts[n - 1]);
                    Buf[41] = (byte)(myYear >> 8);
                    Buf[42] = (byte)myYear;
                    break;
            }
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            byte[] Buf = new byte[200];
            int i, iBuffer, iRegs;
            short myCRC;
            ushort myShort;
            Union myUnion = new Union();

            // Register count of the frame: 18 for the header, otherwise one or two registers per
            // field.
            if (frmMain.iAddr == 100)
                iRegs = 18;
            else if (frmMain.iAddr < 1000)
                iRegs = frmMain.iCount;
            else
                iRegs = frmMain.iCount * 2;

            // Any exception while packing a field stops the write before anything is sent, and the
            // message names that field.
            for (i = 0; i < frmMain.iCount; i++)
            {
                try
                {
                    if (frmMain.iAddr == 100)
                        PutHeader(Buf, i, txtValue[i].Text);
                    else if (frmMain.iAddr < 1000)
                    {
                        myShort = ushort.Parse(txtValue[i].Text);
                        Buf[7 + i * 2] = (byte)(myShort >> 8);
                        Buf[8 + i * 2] = (byte)myShort;
                    }
                    else
                    {
                        myUnion.fValue = float.Parse(txtValue[i].Text);
                        // The order byte2, byte1, byte4, byte3 sends the low word first, high byte
                        // first within each word: 1.5f (0x3FC00000) goes out as 00 00 3F C0.
                        Buf[7 + i * 4] = myUnion.byte2;
                        Buf[8 + i * 4] = myUnion.byte1;
                        Buf[9 + i * 4] = myUnion.byte4;
                        Buf[10 + i * 4] = myUnion.byte3;
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Неверное значение: " + frmMain.sFieldVar[i], "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            iBuffer = 0;
            // Frame head: address 255, function 16, big-endian start address, a register count
            // whose high byte is always 0, and the byte count. The whole frame is 7 + 2 * iRegs +
            // 2 bytes and must fit the 200-byte Buf, so iRegs can be at most 95.
            Buf[iBuffer++] = 255;
            Buf[iBuffer++] = 16;
            Buf[iBuffer++] = (byte)(frmMain.iAddr >> 8);
            Buf[iBuffer++] = (byte)frmMain.iAddr;
            Buf[iBuffer++] = 0;
            Buf[iBuffer++] = (byte)iRegs;
            Buf[iBuffer++] = (byte)(iRegs * 2);
            // Skips over the data the loop already wrote; for the header, the CRC covers 7 + 36 =
            // 43 bytes.
            iBuffer += iRegs * 2;
            myCRC = frmMain.CRC16_2(Buf, iBuffer);
            // The CRC goes out low byte first, and the reply check below reads it the same way.
            Buf[iBuffer++] = (byte)myCRC;
            Buf[iBuffer++] = (byte)(myCRC >> 8);

            try
            {
                // A fresh port is opened for each write. A failure to open, write or read is
                // shown, and the dialog stays open.
                SerialPort mySerPort = new SerialPort(frmMain.devName, frmMain.devBaud, Parity.None, 8, StopBits.One);
                mySerPort.Open();
                mySerPort.Write(Buf, 0, iBuffer);
                // The reply is not awaited byte by byte: whatever arrived within 250 ms is read,
                // up to Buf.Length bytes, so a longer reply is cut off and then fails the length
                // check.
                Thread.Sleep(250);
                iBuffer = Math.Min(mySerPort.BytesToRead, Buf.Length);
                if (iBuffer > 0)
                    mySerPort.Read(Buf, 0, iBuffer);
                mySerPort.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Ошибка порта", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            myCRC = frmMain.CRC16_2(Buf, iBuffer - 2);
            // A confirmation is exactly 8 bytes: address, function 16, start address, register
            // count and CRC. No reply, a 5-byte exception reply or a cut-off one all leave iBuffer
            // other than 8, and the dialog stays open.
            if ((iBuffer == 8) && (Buf[1] == 16) && (Buf[6] == (byte)myCRC) && (Buf[7] == (byte)(myCRC >> 8)))
            {
                MessageBox.Show("Запись выполнена.", "Запись", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                Close();
            }
            else
                MessageBox.Show("Прибор не подтвердил запись.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmWrite_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close: Cancel, the Esc key, or the success path.
            if (frmMain.bMenuRun)
                frmMain.bRun = true;
        }
    }
}
