/*
 * End-to-end tests that run the whole program and check its menus, saving of settings, polling,
 * writing, licence state and the missing-manual message. The device registers are reached as
 * line.Device. It keeps one zero-filled 125-register block per start address, so a test seeds or
 * checks the registers at address A through Device.Block(A). frmMain's static devName and devBaud
 * are shared by every test, so tests that depend on them set them first. Message lists are
 * compared with the captions that frmWrite and frmSetting give their boxes: Внимание, Запись or
 * Ошибка порта.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using PelvaTec;
using Xunit;

namespace Tests
{
    public class Jobs
    {
        // The header "3", "1.2.3.4", "Meter 7", "123456", "14.12.2026" in its 18 registers, laid out as Opros parses it
        static readonly ushort[] Header = { 3, 0, 0x0201, 0x0403, 'e' << 8 | 'M', 'e' << 8 | 't', ' ' << 8 | 'r', '7', 0, 0, 0, 0, 0, 0, 0xE240, 0x0001, 12 << 8 | 14, 2026 };
        static readonly string[] HeaderTexts = { "3", "1.2.3.4", "Meter 7", "123456", "14.12.2026" };

        // A float as Opros reads it: the low word first
        static ushort[] Float(float value)
        {
            // 1.5f has bits 0x3FC00000 and becomes {0x0000, 0x3FC0}, the same register order
            // frmWrite puts on the wire.
            uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            return new[] { (ushort)bits, (ushort)(bits >> 16) };
        }

        // The write dialog's step: waits out a poll that may still hold the port, fills the boxes from the first one on and writes
        static Action<Form> Write(int first, params string[] texts)
        {
            return write =>
            {
                Ui.WaitForPoll(Application.OpenForms.OfType<frmMain>().Single());
                // Box numbers start at first: Write(2, "1234") sets only txtValue2, and the other
                // boxes keep what frmWrite_Load put in them.
                for (int i = 0; i < texts.Length; i++)
                    Ui.Find<TextBox>(write, "txtValue" + (first + i)).Text = texts[i];
                Ui.Click(write, "btnWrite");
            };
        }

        /// <summary>
        /// Returns the shown text of rows first through first + count - 1 of the named list.
        /// </summary>
        static string[] Values(Form form, string list, int first, int count)
        {
            return Enumerable.Range(first, count).Select(row => Ui.Value(form, list, row)).ToArray();
        }

        [Fact]
        public void StartShowsMenuTabsAndRows()
        {
            Ui.Run(form =>
            {
                Assert.Equal(new[] { "Программа", "Прибор", "Справка" }, form.MainMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.Equal(new[] { "Луч №1", "Луч №2", "Луч №3", "Луч №4", "Заголовок" }, Ui.Find<TabControl>(form, "tbcMain").TabPages.Cast<TabPage>().Select(p => p.Text));
                // Before any poll, each of the four beam lists shows 40 zero rows, and the
                // header's version row reads 0.0.0.0.
                foreach (string list in new[] { "lst1", "lst2", "lst3", "lst4" })
                    Assert.Equal(Enumerable.Repeat("0", 40), Values(form, list, 0, 40));
                Assert.Equal("0.0.0.0", Ui.Value(form, "lstMain", 1));
                Assert.NotNull(form.Icon);
            });
        }

        [Fact]
        public void SettingsAreSavedOnExitAndReadBackAtStart()
        {
            string folder = Ui.NewFolder();
            List<string> messages = new List<string>();
            string nameAfterRefusal = null, nameAfterCancel = null;
            // devName and devBaud are static and outlive each run, so both runs start from the
            // same known values.
            frmMain.devName = "COM1";
            frmMain.devBaud = 9600;
            Ui.Run(form =>
            {
                Ui.OnDialogs(settings =>
                {
                    Ui.Find<ComboBox>(settings, "cmbPort").Text = "/dev/ttyS9";
                    Ui.Click(settings, "btnCancel");
                });
                // Cancel after typing a port must leave devName as it was.
                Ui.Menu(form, "Настройки");
                nameAfterCancel = frmMain.devName;
                Ui.OnDialogs(settings =>
                {
                    // A space-only port is refused with one Внимание box and devName unchanged;
                    // the second OK in the same dialog then stores /dev/ttyUSB7 and 19200.
                    Ui.Find<ComboBox>(settings, "cmbPort").Text = " ";
                    Ui.Click(settings, "btnOK");
                    nameAfterRefusal = frmMain.devName;
                    Ui.Find<ComboBox>(settings, "cmbPort").Text = "/dev/ttyUSB7";
                    Ui.Find<ComboBox>(settings, "cmbBaud").Text = "19200";
                    Ui.Click(settings, "btnOK");
                }, Ui.Message(messages));
                Ui.Menu(form, "Настройки");
                Ui.Menu(form, "Завершить");
                Assert.False(form.Visible);
            }, folder);
            Assert.Equal(new[] { "Внимание" }, messages);
            Assert.Equal(new[] { "COM1", "COM1" }, new[] { nameAfterCancel, nameAfterRefusal });

            // The statics are reset before the second run, so 19200 and /dev/ttyUSB7 can only come
            // from what the first run left in the same folder.
            frmMain.devName = "COM1";
            frmMain.devBaud = 9600;
            Ui.Run(form =>
            {
                Assert.Equal("/dev/ttyUSB7", frmMain.devName);
                Assert.Equal(19200, frmMain.devBaud);
            }, folder);
        }

        [Fact]
        public void PollingShowsTheBeamBlocksAndTheHeader()
        {
            using (Line line = new Line())
            {
                // Blocks beam 2 is expected to show: block 1000 at registers 0 and 32 (two per
                // float), block 1501 at register 18, block 2001 at register 14, five integers in
                // block 501, and the header in block 100.
                Float(1.5f).CopyTo(line.Device.Block(1000), 0);
                Float(-3.25f).CopyTo(line.Device.Block(1000), 32);
                Float(0.125f).CopyTo(line.Device.Block(1501), 18);
                Float(1000.5f).CopyTo(line.Device.Block(2001), 14);
                new ushort[] { 1, 2, 3, 4, 65535 }.CopyTo(line.Device.Block(501), 0);
                Header.CopyTo(line.Device.Block(100), 0);
                Ui.Run(form =>
                {
                    // Tab index 1 is Луч №2, so lst2 is the list that must fill.
                    Ui.Tab(form, 1);
                    Ui.Menu(form, "Начать опрос");
                    // a reply of one byte, then one longer than the program's buffer: the poll shows nothing and goes on
                    foreach (string reply in new[] { "printf x", "printf %0300d 0" })
                        using (new Line(reply))
                        {
                            Ui.WaitForPoll(form);
                            Ui.Pump(() => false, 1500);
                            frmMain.devName = line.Port;
                            Assert.True(Ui.WaitForPoll(form), "the poll thread ended on the reply and never let go of the port");
                        }
                    // Row 39 is register 4 of block 501, and 65535 must appear unsigned.
                    Assert.True(Ui.Pump(() => Ui.Value(form, "lst2", 39) == "65535", 5000), "no pulse lengths shown");
                    // Rows 0 and 16 map to registers 0 and 32 of block 1000, two registers per
                    // row.
                    Assert.Equal(new[] { 1.5f.ToString(), (-3.25f).ToString() }, new[] { Ui.Value(form, "lst2", 0), Ui.Value(form, "lst2", 16) });
                    // Rows 26 and 34 come from register 18 of block 1501 and register 14 of block
                    // 2001; row 27, register 0 of block 2001, is still zero.
                    Assert.Equal(new[] { 0.125f.ToString(), "0", 1000.5f.ToString() }, new[] { Ui.Value(form, "lst2", 26), Ui.Value(form, "lst2", 27), Ui.Value(form, "lst2", 34) });
                    Assert.Equal(new[] { "1", "2", "3", "4", "65535" }, Values(form, "lst2", 35, 5));
                    Assert.Equal("0", Ui.Value(form, "lst1", 0));

                    // Tab 4 is Заголовок; the polled header registers must come back as the same
                    // texts PutHeader would encode.
                    Ui.Tab(form, 4);
                    Ui.Pump(() => Values(form, "lstMain", 0, 5).SequenceEqual(HeaderTexts), 5000);
                    Assert.Equal(HeaderTexts, Values(form, "lstMain", 0, 5));
                    Ui.Menu(form, "Завершить опрос");
                });
            }
        }

        [Fact]
        public void WritingSendsTheGroupAndPollingShowsIt()
        {
            using (Line line = new Line())
            {
                List<string> messages = new List<string>();
                Ui.Run(form =>
                {
                    Ui.Menu(form, "Начать опрос");
                    // 0.1 has no exact float, so both checks use 0.1f: the device must hold
                    // Float(0.1f), and the list must show 0.1f.ToString().
                    Ui.OnDialogs(Write(0, "0.1"), Ui.Message(messages));
                    Ui.DoubleClick(form, "lst1", 0);
                    Ui.OnDialogs(Write(2, "1234"), Ui.Message(messages));
                    // Beam 1's integers sit in rows 35–39 and in registers 0–4 of block 500, so
                    // txtValue2 is row 37 and register 2, and the other four boxes are written
                    // back as 0. With one register per field, the frame is 7 + 5 * 2 + 2 = 19
                    // bytes.
                    Ui.DoubleClick(form, "lst1", 36);
                    Assert.True(Ui.Pump(() => Ui.Value(form, "lst1", 37) == "1234", 5000), "pulse length not polled back");
                    Assert.Equal(0.1f.ToString(), Ui.Value(form, "lst1", 0));

                    Ui.Tab(form, 4);
                    // The header write is 18 registers, a frame of 7 + 36 + 2 = 45 bytes, and must
                    // leave exactly Header in block 100.
                    Ui.OnDialogs(Write(0, HeaderTexts), Ui.Message(messages));
                    Ui.DoubleClick(form, "lstMain", 2);
                    Ui.Pump(() => Values(form, "lstMain", 0, 5).SequenceEqual(HeaderTexts), 5000);
                    Assert.Equal(HeaderTexts, Values(form, "lstMain", 0, 5));
                    Ui.Menu(form, "Завершить опрос");
                });
                // One Запись box per write means the device confirmed all three writes.
                Assert.Equal(new[] { "Запись", "Запись", "Запись" }, messages);
                Assert.Equal(Float(0.1f), line.Device.Block(1000).Take(2));
                Assert.Equal(new ushort[] { 0, 0, 1234, 0, 0 }, line.Device.Block(500).Take(5));
                Assert.Equal(Header, line.Device.Block(100).Take(18));
            }
        }

        [Fact]
        public void WriteRefusesAValueThatIsNotANumberAndSaysWhenTheDeviceIsSilent()
        {
            using (Line line = new Line())
            {
                List<string> messages = new List<string>();
                bool stillOpen = false;
                Ui.Run(form =>
                {
                    Ui.OnDialogs(write =>
                    {
                        // The empty second box fails ushort.Parse, so no frame is built; the
                        // device makes a block only for a frame that passes its address and CRC
                        // checks, and Blocks stays empty.
                        Ui.Find<TextBox>(write, "txtValue0").Text = "7";
                        Ui.Find<TextBox>(write, "txtValue1").Text = "";
                        Ui.Click(write, "btnWrite");
                        Ui.Click(write, "btnCancel");
                    }, Ui.Message(messages));
                    // Tab 2 is Луч №3.
                    Ui.Tab(form, 2);
                    Ui.DoubleClick(form, "lst3", 0);
                    Assert.Empty(line.Device.Blocks);

                    frmMain.devName = Path.Combine(Path.GetDirectoryName(line.Port), "device"); // the device's own end: no one answers there
                    Ui.OnDialogs(write =>
                    {
                        // With no reply, frmWrite holds fewer than 8 bytes, shows Внимание and
                        // stays open; stillOpen records this before the test closes the dialog.
                        Write(0, "7")(write);
                        stillOpen = write.Visible;
                        write.Close();
                    }, Ui.Message(messages));
                    Ui.DoubleClick(form, "lst3", 0);

                    using (new Line("printf %0300d 0")) // a reply longer than the dialog's buffer
                    {
                        // frmWrite reads at most its 200-byte buffer, so the 300-byte reply fails
                        // the 8-byte check and produces the third Внимание.
                        Ui.OnDialogs(write => { Write(0, "7")(write); write.Close(); }, Ui.Message(messages));
                        Ui.DoubleClick(form, "lst3", 0);
                    }
                });
                // No Ошибка порта box appears, so every port open, write and read went through
                // without an exception.
                Assert.Equal(new[] { "Внимание", "Внимание", "Внимание" }, messages);
                Assert.True(stillOpen);
            }
        }

        [Fact]
        public void LicenceFileOfAnotherMachineLeavesTheCopyUnlicensed()
        {
            Assert.False(string.IsNullOrEmpty(Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH")), "run the tests with tests/run.sh: it gives them their own emulated registry");
            // MachineGuid is set before the run; the checks below then expect a machine code that
            // is not 0 and that matches frmMain.ProcId.
            Registry.SetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography", "MachineGuid", "0123abcd-4567-89ef-0123-456789abcdef");
            string folder = Ui.NewFolder();
            // The title must end in "not licensed", and frmLicence must show the unlicensed state.
            File.WriteAllBytes(Path.Combine(folder, "license.lic"), Encoding.ASCII.GetBytes("a licence issued for another one"));
            string state = null, code = null;
            Ui.Run(form =>
            {
                Assert.EndsWith("not licensed", form.Text);
                Ui.OnDialogs(licence =>
                {
                    state = Ui.Find<Label>(licence, "lblState").Text;
                    code = Ui.Find<TextBox>(licence, "txtProcId").Text;
                    licence.Close();
                });
                Ui.Menu(form, "Лицензия");
            }, folder);
            Assert.Equal("Программа не лицензирована", state);
            Assert.NotEqual("0", code);
            Assert.Equal(frmMain.ProcId.ToString(), code);
            Assert.False(frmMain.bWorkProgramLicensed);
        }

        [Fact]
        public void ManualSaysWhenTheFileIsMissing()
        {
            List<string> messages = new List<string>();
            Ui.Run(form =>
            {
                Ui.OnDialogs(Ui.Message(messages));
                Ui.Menu(form, "Руководство пользователя");
                Ui.OnDialogs(Ui.Message(messages));
                // OnKeyDown is protected on Control, so F1 is sent through reflection; it must
                // give the same Внимание box as the menu item.
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { new KeyEventArgs(Keys.F1) });
            });
            Assert.Equal(new[] { "Внимание", "Внимание" }, messages);
        }
    }
}
