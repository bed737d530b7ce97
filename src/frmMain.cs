/*
 * Polls a measuring device over a serial port and shows its registers in five tabs: four beam
 * pages of 40 rows each and one header page of 5 rows. The UI timer starts Opros on a worker
 * thread whenever polling is switched on and no poll is running. Opros sends Modbus-RTU-style read
 * requests, checks each reply's CRC and stores the decoded numbers in the static arrays fVar and
 * sFieldVarS, then raises bReady. The next tick copies those values into the list of the page that
 * was polled. Double-clicking a row stops polling, copies that row's register block into static
 * fields and opens frmWrite. Load reads the licence and the port settings, and closing writes the
 * port settings back.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;


namespace PelvaTec
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Serial port name and speed used by every poll; frmMain_Load replaces these defaults with
        /// values from pelvatec.cfg when that file starts with "[Application]".
        /// </summary>
        public static string devName = "COM1";
        public static int devBaud = 9600;
        public byte[] Buf = new byte[100];
        /// <summary>
        /// Register start address and value count of the block chosen by a double-click, set just
        /// before frmWrite opens; Opros declares its own local iAddr, so polling never changes this
        /// field.
        /// </summary>
        public static int iCount, iAddr;
        /// <summary>
        /// Polling switch read by the timer; the Run and Stop menu items and a double-click on a
        /// row change it.
        /// </summary>
        public static bool bRun = false;
        /// <summary>
        /// One slot per list row: 0–16 general coefficients, 17–26 channel gains, 27–34 channel
        /// data, 35–39 pulse lengths, the same order the rows are built in frmMain_Shown.
        /// </summary>
        public static float[] fVar = new float[40];
        /// <summary>
        /// Row captions of the block handed to the write dialog; 17 slots because the largest
        /// block, the general coefficients, has 17 rows.
        /// </summary>
        public static string[] sFieldVar = new string[17];
        /// <summary>
        /// The five header strings for the last tab, filled by Opros and, on a double-click there,
        /// from the list texts.
        /// </summary>
        public static string[] sFieldVarS = new string[5];
        /// <summary>
        /// Numeric values parsed from the list texts of the chosen block, index-aligned with
        /// sFieldVar.
        /// </summary>
        public static float[] fFieldVar = new float[17];
        /// <summary>
        /// True from the moment the timer starts a poll thread until Opros finishes, so the timer
        /// never starts a second poll over the same port.
        /// </summary>
        private bool bPort = false;
        /// <summary>
        /// Tab selected by the user, 1–4 for the beam pages and 5 for the header page, kept current
        /// by tbcMain_Selected.
        /// </summary>
        private int myPage = 1;
        /// <summary>
        /// Snapshot of myPage taken when a poll starts, so results go to the page that was polled
        /// even if the user switches tabs while the thread runs.
        /// </summary>
        private int myPollPage = 1;
        /// <summary>
        /// Set by the poll thread when its results are in fVar or sFieldVarS; the timer clears it
        /// before it copies the values to the list.
        /// </summary>
        private bool bReady = false;
        public static bool bMenuRun = false;
        public static bool bWorkProgramLicensed = false;
        /// <summary>
        /// Sum of the hexadecimal groups of the machine GUID, computed in frmMain_Load and used
        /// both as the licence key source and in the licence check.
        /// </summary>
        public static long ProcId = 0;
        public static long iProg = 0;
        public static long iLicence = 0;
        public static string sVersion = "";

        public frmMain()
        {
            InitializeComponent();

            // For ListView
            this.DoubleBuffered = true;
            // DoubleBuffered is a protected property of Control, so it is set through reflection
            // on each list to cut flicker when the timer rewrites subitem texts several times a
            // second.
            System.Type lvw = lst1.GetType();
            System.Reflection.PropertyInfo pi = lvw.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(lst1, true, null);
            lvw = lst2.GetType();
            pi = lvw.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(lst2, true, null);
            lvw = lst3.GetType();
            pi = lvw.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(lst3, true, null);
            lvw = lst4.GetType();
            pi = lvw.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(lst4, true, null);
            lvw = lstMain.GetType();
            pi = lvw.GetProperty("DoubleBuffered", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            pi.SetValue(lstMain, true, null);
        }

        /// <summary>
        /// Computes the 16-bit CRC used by Modbus RTU over the first L bytes of Buf: start at
        /// 0xFFFF, XOR in each byte, then do eight right shifts, XORing 0xA001 after each shift
        /// that pushed out a 1 bit. Callers put the low byte on the wire first, then the high byte.
        /// </summary>
        public static short CRC16_2(byte[] Buf, int L)
        {
            int i, j;
            int CRCValue = 0xFFFF;

            for (i = 0; i < L; i++)
            {
                // Only the low byte of the running value takes the new data byte; the high byte
                // comes down through the following shifts.
                CRCValue = CRCValue ^ Buf[i];
                for (j = 8; j != 0; j--)
                {
                    // The reflected polynomial 0xA001 is applied only when the bit shifted out is
                    // 1, so a value with bit 0 equal to 0 is just halved.
                    if ((CRCValue & 0x0001) != 0)
                    {
                        CRCValue = CRCValue >> 1;
                        CRCValue = CRCValue ^ 0xA001;
                    }
                    else
                        CRCValue = CRCValue >> 1;
                }
            }
            // The value never exceeds 0xFFFF; the cast to short can make it negative, but callers
            // take only (byte)crc and (byte)(crc >> 8), and both give the right bytes.
            return (short)CRCValue;
        }

        private void itmSetting_Click(object sender, EventArgs e)
        {
            frmSetting myForm = new frmSetting();
            myForm.StartPosition = FormStartPosition.CenterParent;
            myForm.ShowDialog();
        }

        private void itmExit_Click(object sender, EventArgs e)
        {
            Close();            
        }

        /// <summary>
        /// Builds the rows of all five lists once the form is shown. Row positions are what Opros,
        /// tmrMain_Tick and lst1_DoubleClick address by index, so the order of the Items.Add calls
        /// and the 17/10/8/5 block sizes must not change.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            itmRun.Enabled = true;
            itmStop.Enabled = false;

            // The header tab gets two columns (caption and value) and five rows with placeholder
            // values, all in group lvg1; tmrMain_Tick overwrites rows 0–4 from sFieldVarS.
            lstMain.Columns.Add("");
            lstMain.Columns.Add("");
            lstMain.Columns[0].Width = 250;
            lstMain.Columns[1].Width = 285;

            lstMain.Items.Add("Количество областей данных");
            lstMain.Items[0].SubItems.Add("0");
            lstMain.Items[0].Group = lstMain.Groups["lvg1"];

            lstMain.Items.Add("Версия");
            lstMain.Items[1].SubItems.Add("0.0.0.0");
            lstMain.Items[1].Group = lstMain.Groups["lvg1"];

            lstMain.Items.Add("Наименование");
            lstMain.Items[2].SubItems.Add("");
            lstMain.Items[2].Group = lstMain.Groups["lvg1"];

            lstMain.Items.Add("Серийный номер");
            lstMain.Items[3].SubItems.Add("0");
            lstMain.Items[3].Group = lstMain.Groups["lvg1"];

            lstMain.Items.Add("Дата производства");
            lstMain.Items[4].SubItems.Add("1.1.2017");
            lstMain.Items[4].Group = lstMain.Groups["lvg1"];

            // Each beam list gets a wide caption column and a narrow value column; the column
            // headers stay hidden because HeaderStyle is None.
            lst1.Columns.Add("");
            lst1.Columns.Add("");
            lst1.Columns[0].Width = 450;
            lst1.Columns[1].Width = 85;

            lst2.Columns.Add("");
            lst2.Columns.Add("");
            lst2.Columns[0].Width = 450;
            lst2.Columns[1].Width = 85;

            lst3.Columns.Add("");
            lst3.Columns.Add("");
            lst3.Columns[0].Width = 450;
            lst3.Columns[1].Width = 85;

            lst4.Columns.Add("");
            lst4.Columns.Add("");
            lst4.Columns[0].Width = 450;
            lst4.Columns[1].Width = 85;

            // Rows 0–16 of every beam list, the general coefficients read from register 1000 with
            // 17 values; the second subitem is added in the loop below.
            lst1.Items.Add("Объёмный множитель К");
            lst1.Items.Add("Минимальная частота");
            lst1.Items.Add("Длина сглаживающего фильтра");
            lst1.Items.Add("Пауза до формирования LATCH0 (в 0.4 мкс интервалах)");
            lst1.Items.Add("Коррекция времени распространения УЗ-сигнала по потоку луча 1 (мкс)");
            lst1.Items.Add("Расстояние между ПА  (м) луча 1");
            lst1.Items.Add("Угол наклона датчика ПА к трубе (град.)");
            lst1.Items.Add("Максимальный расход");
            lst1.Items.Add("Корр. времени УЗ луча 1 в направлении DIR (сек)");
            lst1.Items.Add("Корр. времени УЗ луча 1 в направлении /DIR (сек)");
            lst1.Items.Add("Коррекция времени распространения УЗ-сигнала по потоку луча 2 (мкс)");
            lst1.Items.Add("Расстояние между ПА  (м) луча 2");
            lst1.Items.Add("Корр. времени УЗ луча 2 в направлении DIR (сек)");
            lst1.Items.Add("Корр. времени УЗ луча 2 в направлении /DIR (сек)");
            lst1.Items.Add("Выбор коэф. ослабления УЗ-сигнала");
            lst1.Items.Add("Выбор напряжения генератора излучателя");
            lst1.Items.Add("Выбор лучей: 1 - первый луч, 2 - второй луч, 3 - оба луча");

            lst2.Items.Add("Объёмный множитель К");
            lst2.Items.Add("Минимальная частота");
            lst2.Items.Add("Длина сглаживающего фильтра");
            lst2.Items.Add("Пауза до формирования LATCH0 (в 0.4 мкс интервалах)");
            lst2.Items.Add("Коррекция времени распространения УЗ-сигнала по потоку луча 1 (мкс)");
            lst2.Items.Add("Расстояние между ПА  (м) луча 1");
            lst2.Items.Add("Угол наклона датчика ПА к трубе (град.)");
            lst2.Items.Add("Максимальный расход");
            lst2.Items.Add("Корр. времени УЗ луча 1 в направлении DIR (сек)");
            lst2.Items.Add("Корр. времени УЗ луча 1 в направлении /DIR (сек)");
            lst2.Items.Add("Коррекция времени распространения УЗ-сигнала по потоку луча 2 (мкс)");
            lst2.Items.Add("Расстояние между ПА  (м) луча 2");
            lst2.Items.Add("Корр. времени УЗ луча 2 в направлении DIR (сек)");
            lst2.Items.Add("Корр. времени УЗ луча 2 в направлении /DIR (сек)");
            lst2.Items.Add("Выбор коэф. ослабления УЗ-сигнала");
            lst2.Items.Add("Выбор напряжения генератора излучателя");
            lst2.Items.Add("Выбор лучей: 1 - первый луч, 2 - второй луч, 3 - оба луча");

            lst3.Items.Add("Объёмный множитель К");
            lst3.Items.Add("Минимальная частота");
            lst3.Items.Add("Длина сглаживающего фильтра");
            lst3.Items.Add("Пауза до формирования LATCH0 (в 0.4 мкс интервалах)");
            lst3.Items.Add("Коррекция времени распространения УЗ-сигнала по потоку луча 1 (мкс)");
            lst3.Items.Add("Расстояние между ПА  (м) луча 1");
            lst3.Items.Add("Угол наклона датчика ПА к трубе (град.)");
            lst3.Items.Add("Максимальный расход");
            lst3.Items.Add("Корр. времени УЗ луча 1 в направлении DIR (сек)");
            lst3.Items.Add("Корр. времени УЗ луча 1 в направлении /DIR (сек)");
            lst3.Items.Add("Коррекция времени распространения УЗ-сигнала по потоку луча 2 (мкс)");
            lst3.Items.Add("Расстояние между ПА  (м) луча 2");
            lst3.Items.Add("Корр. времени УЗ луча 2 в направлении DIR (сек)");
            lst3.Items.Add("Корр. времени УЗ луча 2 в направлении /DIR (сек)");
            lst3.Items.Add("Выбор коэф. ослабления УЗ-сигнала");
            lst3.Items.Add("Выбор напряжения генератора излучателя");
            lst3.Items.Add("Выбор лучей: 1 - первый луч, 2 - второй луч, 3 - оба луча");

            lst4.Items.Add("Объёмный множитель К");
            lst4.Items.Add("Минимальная частота");
            lst4.Items.Add("Длина сглаживающего фильтра");
            lst4.Items.Add("Пауза до формирования LATCH0 (в 0.4 мкс интервалах)");
            lst4.Items.Add("Коррекция времени распространения УЗ-сигнала по потоку луча 1 (мкс)");
            lst4.Items.Add("Расстояние между ПА  (м) луча 1");
            lst4.Items.Add("Угол наклона датчика ПА к трубе (град.)");
            lst4.Items.Add("Максимальный расход");
            lst4.Items.Add("Корр. времени УЗ луча 1 в направлении DIR (сек)");
            lst4.Items.Add("Корр. времени УЗ луча 1 в направлении /DIR (сек)");
            lst4.Items.Add("Коррекция времени распространения УЗ-сигнала по потоку луча 2 (мкс)");
            lst4.Items.Add("Расстояние между ПА  (м) луча 2");
            lst4.Items.Add("Корр. времени УЗ луча 2 в направлении DIR (сек)");
            lst4.Items.Add("Корр. времени УЗ луча 2 в направлении /DIR (сек)");
            lst4.Items.Add("Выбор коэф. ослабления УЗ-сигнала");
            lst4.Items.Add("Выбор напряжения генератора излучателя");
            lst4.Items.Add("Выбор лучей: 1 - первый луч, 2 - второй луч, 3 - оба луча");
            int i;
            // Gives rows 0–16 a "0" value subitem and puts them in group lvg1; SubItems[1] must
            // exist before the timer writes to it.
            for (i = 0; i < 17; i++)
            {
                // 1
                lst1.Items[i].SubItems.Add("0");
                lst1.Items[i].Group = lst1.Groups["lvg1"];

                // 2
                lst2.Items[i].SubItems.Add("0");
                lst2.Items[i].Group = lst2.Groups["lvg1"];

                // 3
                lst3.Items[i].SubItems.Add("0");
                lst3.Items[i].Group = lst3.Groups["lvg1"];

                // 4
                lst4.Items[i].SubItems.Add("0");
                lst4.Items[i].Group = lst4.Groups["lvg1"];
            }

            // Rows 17–26, the ten gain values of the DIR and /DIR channels, read from register
            // 1500 plus the page offset.
            lst1.Items.Add("Текущее усиление канала DIR мл. ступени");
            lst1.Items.Add("Текущее усиление канала DIR ст. ступени");
            lst1.Items.Add("Ручное усиление канала DIR мл. ступени");
            lst1.Items.Add("Ручное усиление канала DIR ст. ступени");
            lst1.Items.Add("Средний уровень УЗ-сигнала канала DIR");
            lst1.Items.Add("Текущее усиление канала /DIR мл. ступени");
            lst1.Items.Add("Текущее усиление канала /DIR ст. ступени");
            lst1.Items.Add("Ручное усиление канала /DIR мл. ступени");
            lst1.Items.Add("Ручное усиление канала /DIR ст. ступени");
            lst1.Items.Add("Средний уровень УЗ-сигнала канала /DIR");

            lst2.Items.Add("Текущее усиление канала DIR мл. ступени");
            lst2.Items.Add("Текущее усиление канала DIR ст. ступени");
            lst2.Items.Add("Ручное усиление канала DIR мл. ступени");
            lst2.Items.Add("Ручное усиление канала DIR ст. ступени");
            lst2.Items.Add("Средний уровень УЗ-сигнала канала DIR");
            lst2.Items.Add("Текущее усиление канала /DIR мл. ступени");
            lst2.Items.Add("Текущее усиление канала /DIR ст. ступени");
            lst2.Items.Add("Ручное усиление канала /DIR мл. ступени");
            lst2.Items.Add("Ручное усиление канала /DIR ст. ступени");
            lst2.Items.Add("Средний уровень УЗ-сигнала канала /DIR");

            lst3.Items.Add("Текущее усиление канала DIR мл. ступени");
            lst3.Items.Add("Текущее усиление канала DIR ст. ступени");
            lst3.Items.Add("Ручное усиление канала DIR мл. ступени");
            lst3.Items.Add("Ручное усиление канала DIR ст. ступени");
            lst3.Items.Add("Средний уровень УЗ-сигнала канала DIR");
            lst3.Items.Add("Текущее усиление канала /DIR мл. ступени");
            lst3.Items.Add("Текущее усиление канала /DIR ст. ступени");
            lst3.Items.Add("Ручное усиление канала /DIR мл. ступени");
            lst3.Items.Add("Ручное усиление канала /DIR ст. ступени");
            lst3.Items.Add("Средний уровень УЗ-сигнала канала /DIR");

            lst4.Items.Add("Текущее усиление канала DIR мл. ступени");
            lst4.Items.Add("Текущее усиление канала DIR ст. ступени");
            lst4.Items.Add("Ручное усиление канала DIR мл. ступени");
            lst4.Items.Add("Ручное усиление канала DIR ст. ступени");
            lst4.Items.Add("Средний уровень УЗ-сигнала канала DIR");
            lst4.Items.Add("Текущее усиление канала /DIR мл. ступени");
            lst4.Items.Add("Текущее усиление канала /DIR ст. ступени");
            lst4.Items.Add("Ручное усиление канала /DIR мл. ступени");
            lst4.Items.Add("Ручное усиление канала /DIR ст. ступени");
            lst4.Items.Add("Средний уровень УЗ-сигнала канала /DIR");

            // Rows 17–26 join group lvg3, so in the list the gain values sit under their own
            // heading even though groups and row indices do not follow the same order.
            for (i = 0; i < 10; i++)
            {
                // 1
                lst1.Items[17 + i].SubItems.Add("0");
                lst1.Items[17 + i].Group = lst1.Groups["lvg3"];

                // 2
                lst2.Items[17 + i].SubItems.Add("0");
                lst2.Items[17 + i].Group = lst2.Groups["lvg3"];

                // 3
                lst3.Items[17 + i].SubItems.Add("0");
                lst3.Items[17 + i].Group = lst3.Groups["lvg3"];

                // 4
                lst4.Items[17 + i].SubItems.Add("0");
                lst4.Items[17 + i].Group = lst4.Groups["lvg3"];
            }

            // Rows 27–34, the eight channel data values, read from register 2000 plus the page
            // offset.
            lst1.Items.Add("Время УЗ-сигнала луча DIR");
            lst1.Items.Add("Время УЗ-сигнала луча /DIR");
            lst1.Items.Add("Частота отфильтрованного луча");
            lst1.Items.Add("Выходная частота");
            lst1.Items.Add("Скорость звука луча");
            lst1.Items.Add("Скорость потока луча");
            lst1.Items.Add("Favr1");
            lst1.Items.Add("Favr2");

            lst2.Items.Add("Время УЗ-сигнала луча DIR");
            lst2.Items.Add("Время УЗ-сигнала луча /DIR");
            lst2.Items.Add("Частота отфильтрованного луча");
            lst2.Items.Add("Выходная частота");
            lst2.Items.Add("Скорость звука луча");
            lst2.Items.Add("Скорость потока луча");
            lst2.Items.Add("Favr1");
            lst2.Items.Add("Favr2");

            lst3.Items.Add("Время УЗ-сигнала луча DIR");
            lst3.Items.Add("Время УЗ-сигнала луча /DIR");
            lst3.Items.Add("Частота отфильтрованного луча");
            lst3.Items.Add("Выходная частота");
            lst3.Items.Add("Скорость звука луча");
            lst3.Items.Add("Скорость потока луча");
            lst3.Items.Add("Favr1");
            lst3.Items.Add("Favr2");

            lst4.Items.Add("Время УЗ-сигнала луча DIR");
            lst4.Items.Add("Время УЗ-сигнала луча /DIR");
            lst4.Items.Add("Частота отфильтрованного луча");
            lst4.Items.Add("Выходная частота");
            lst4.Items.Add("Скорость звука луча");
            lst4.Items.Add("Скорость потока луча");
            lst4.Items.Add("Favr1");
            lst4.Items.Add("Favr2");

            // Rows 27–34 join group lvg4.
            for (i = 0; i < 8; i++)
            {
                // 1
                lst1.Items[27 + i].SubItems.Add("0");
                lst1.Items[27 + i].Group = lst1.Groups["lvg4"];

                // 2
                lst2.Items[27 + i].SubItems.Add("0");
                lst2.Items[27 + i].Group = lst2.Groups["lvg4"];

                // 3
                lst3.Items[27 + i].SubItems.Add("0");
                lst3.Items[27 + i].Group = lst3.Groups["lvg4"];

                // 4
                lst4.Items[27 + i].SubItems.Add("0");
                lst4.Items[27 + i].Group = lst4.Groups["lvg4"];
            }

            // Rows 35–39, the five pulse lengths, read from register 500 plus the page offset as
            // 16-bit integers instead of floats.
            lst1.Items.Add("Длительность импульса 1 (в тиках)");
            lst1.Items.Add("Длительность импульса 2 (в тиках)");
            lst1.Items.Add("Длительность импульса 3 (в тиках)");
            lst1.Items.Add("Длительность импульса 4 (в тиках)");
            lst1.Items.Add("Длительность импульса 5 (в тиках)");

            lst2.Items.Add("Длительность импульса 1 (в тиках)");
            lst2.Items.Add("Длительность импульса 2 (в тиках)");
            lst2.Items.Add("Длительность импульса 3 (в тиках)");
            lst2.Items.Add("Длительность импульса 4 (в тиках)");
            lst2.Items.Add("Длительность импульса 5 (в тиках)");

            lst3.Items.Add("Длительность импульса 1 (в тиках)");
            lst3.Items.Add("Длительность импульса 2 (в тиках)");
            lst3.Items.Add("Длительность импульса 3 (в тиках)");
            lst3.Items.Add("Длительность импульса 4 (в тиках)");
            lst3.Items.Add("Длительность импульса 5 (в тиках)");

            lst4.Items.Add("Длительность импульса 1 (в тиках)");
            lst4.Items.Add("Длительность импульса 2 (в тиках)");
            lst4.Items.Add("Длительность импульса 3 (в тиках)");
            lst4.Items.Add("Длительность импульса 4 (в тиках)");
            lst4.Items.Add("Длительность импульса 5 (в тиках)");

            // Rows 35–39 join group lvg2, which the list shows second although these rows come
            // last by index.
            for (i = 0; i < 5; i++)
            {
                // 1
                lst1.Items[35 + i].SubItems.Add("0");
                lst1.Items[35 + i].Group = lst1.Groups["lvg2"];

                // 2
                lst2.Items[35 + i].SubItems.Add("0");
                lst2.Items[35 + i].Group = lst2.Groups["lvg2"];

                // 3
                lst3.Items[35 + i].SubItems.Add("0");
                lst3.Items[35 + i].Group = lst3.Groups["lvg2"];

                // 4
                lst4.Items[35 + i].SubItems.Add("0");
                lst4.Items[35 + i].Group = lst4.Groups["lvg2"];
            }
        }

        /// <summary>
        /// Only switches the flag; the next timer tick sees bRun and starts the first poll.
        /// </summary>
        private void itmRun_Click(object sender, EventArgs e)
        {            
            bRun = true;
            itmRun.Enabled = false;
            itmStop.Enabled = true;
            bMenuRun = true;
        }

        /// <summary>
        /// Clearing bRun stops new polls, but a poll already running still finishes and its results
        /// are still shown on the next tick.
        /// </summary>
        private void itmStop_Click(object sender, EventArgs e)
        {                        
            bRun = false;
            itmRun.Enabled = true;
            itmStop.Enabled = false;
            bMenuRun = false;
        }

        /// <summary>
        /// SelectedIndex 0–3 maps to beam pages 1–4 and index 4, the header tab, maps to 5; the
        /// next poll started by the timer picks this up.
        /// </summary>
        private void tbcMain_Selected(object sender, TabControlEventArgs e)
        {
            myPage = tbcMain.SelectedIndex + 1;
        }

        /// <summary>
        /// Runs on a worker thread started by tmrMain_Tick. It opens the port, sends one or four
        /// read requests for the page in myPollPage, decodes each reply that passes the length and
        /// CRC check into fVar or sFieldVarS, then closes the port and signals the timer through
        /// bPort and bReady. A reply that fails a check leaves its slots untouched.
        /// </summary>
        private void Opros()
        {
            SerialPort mySerPort;            
            byte[] Buf = new byte[200];
            int i;
            int iBuffer, iAddr, j;
            Union myUnion;
            short myCRC;           

            myUnion = new Union();

            // The port object is opened and closed on every poll, so settings changed in
            // frmSetting take effect on the next poll.
            mySerPort = new SerialPort(devName, devBaud, Parity.None, 8, StopBits.One);
            mySerPort.Open();

            // Pages 1–4 read four register blocks into fVar; page 5 reads the 18-register device
            // header into sFieldVarS.
            if (myPollPage < 5)
            {
                // Request frame: address 255, function 3, start register high and low byte,
                // register count high and low byte, then the CRC low and high byte, 8 bytes in
                // all.
                iBuffer = 0; 
                // The general coefficients come from register 1000 for every beam page, while the
                // other three blocks add myPollPage - 1 to their base address.
                iAddr = 1000;
                Buf[iBuffer++] = 255;
                Buf[iBuffer++] = 3;
                Buf[iBuffer++] = (byte)(iAddr >> 8);
                Buf[iBuffer++] = (byte)iAddr; // iCount = 17
                Buf[iBuffer++] = 0;
                // 34 registers because each of the 17 float values takes two 16-bit registers.
                Buf[iBuffer++] = 34;
                // The CRC covers the six bytes written so far and is appended after them.
                myCRC = CRC16_2(Buf, iBuffer);
                Buf[iBuffer++] = (byte)myCRC;
                Buf[iBuffer++] = (byte)(myCRC >> 8);
                mySerPort.Write(Buf, 0, iBuffer);
                // A fixed 250 ms wait instead of reading to a frame end; whatever has arrived by
                // then is taken as the whole reply, so a page 1–4 poll takes at least one second.
                Thread.Sleep(250);
                // The count is capped at the 200-byte buffer, which holds every reply the four
                // requests here ask for.
                iBuffer = Math.Min(mySerPort.BytesToRead, Buf.Length);
                if (iBuffer > 0)
                {
                    mySerPort.Read(Buf, 0, iBuffer);
                    // The reply is checked over all but its last two bytes, which must equal the
                    // CRC low and high byte; a reply of 10 bytes or fewer is dropped.
                    myCRC = CRC16_2(Buf, iBuffer - 2);
                    if ((iBuffer > 10) && (Buf[iBuffer - 2] == (byte)myCRC) && (Buf[iBuffer - 1] == (byte)(myCRC >> 8)))
                    {
                        // Data start at Buf[3], after the address, function and byte-count bytes.
                        // Each value takes 4 bytes, fed to the Union in the order +1, +0, +3, +2
                        // of its slot; for i = 1 that is Buf[8], Buf[7], Buf[10], Buf[9].
                        for (i = 0; i < 17; i++)
                        {
                            myUnion.byte1 = Buf[i * 4 + 4];
                            myUnion.byte2 = Buf[i * 4 + 3];
                            myUnion.byte3 = Buf[i * 4 + 6];
                            myUnion.byte4 = Buf[i * 4 + 5];
                            fVar[i] = myUnion.fValue;
                        }
                    }
                }

                iBuffer = 0;
                // Gain block address for the page: page 1 reads 1500, page 4 reads 1503.
                iAddr = 1500 + (myPollPage - 1);
                Buf[iBuffer++] = 255;
                Buf[iBuffer++] = 3;
                Buf[iBuffer++] = (byte)(iAddr >> 8);
                Buf[iBuffer++] = (byte)iAddr; // iCount = 10
                Buf[iBuffer++] = 0;
                // 20 registers carry the 10 float gain values, stored in fVar[17..26] to match
                // list rows 17–26.
                Buf[iBuffer++] = 20;
                myCRC = CRC16_2(Buf, iBuffer);
                Buf[iBuffer++] = (byte)myCRC;
                Buf[iBuffer++] = (byte)(myCRC >> 8);
                mySerPort.Write(Buf, 0, iBuffer);
                Thread.Sleep(250);
                iBuffer = Math.Min(mySerPort.BytesToRead, Buf.Length);
                if (iBuffer > 0)
                {
                    mySerPort.Read(Buf, 0, iBuffer);
                    myCRC = CRC16_2(Buf, iBuffer - 2);
                    if ((iBuffer > 10) && (Buf[iBuffer - 2] == (byte)myCRC) && (Buf[iBuffer - 1] == (byte)(myCRC >> 8)))
                    {
                        for (i = 0; i < 10; i++)
                        {
                            myUnion.byte1 = Buf[i * 4 + 4];
                            myUnion.byte2 = Buf[i * 4 + 3];
                            myUnion.byte3 = Buf[i * 4 + 6];
                            myUnion.byte4 = Buf[i * 4 + 5];
                            fVar[17 + i] = myUnion.fValue;
                        }
                    }
                }

                iBuffer = 0;
                // Channel data address: 2000 for page 1 up to 2003 for page 4.
                iAddr = 2000 + (myPollPage - 1);
                Buf[iBuffer++] = 255;
                Buf[iBuffer++] = 3;
                Buf[iBuffer++] = (byte)(iAddr >> 8);
                Buf[iBuffer++] = (byte)iAddr; // iCount = 8
                Buf[iBuffer++] = 0;
                // 16 registers carry the 8 float channel values, stored in fVar[27..34].
                Buf[iBuffer++] = 16;
                myCRC = CRC16_2(Buf, iBuffer);
                Buf[iBuffer++] = (byte)myCRC;
                Buf[iBuffer++] = (byte)(myCRC >> 8);
                mySerPort.Write(Buf, 0, iBuffer);
                Thread.Sleep(250);
                iBuffer = Math.Min(mySerPort.BytesToRead, Buf.Length);
                if (iBuffer > 0)
                {
                    mySerPort.Read(Buf, 0, iBuffer);
                    myCRC = CRC16_2(Buf, iBuffer - 2);
                    if ((iBuffer > 10) && (Buf[iBuffer - 2] == (byte)myCRC) && (Buf[iBuffer - 1] == (byte)(myCRC >> 8)))
                    {
                        for (i = 0; i < 8; i++)
                        {
                            myUnion.byte1 = Buf[i * 4 + 4];
                            myUnion.byte2 = Buf[i * 4 + 3];
                            myUnion.byte3 = Buf[i * 4 + 6];
                            myUnion.byte4 = Buf[i * 4 + 5];
                            fVar[27 + i] = myUnion.fValue;
                        }
                    }
                }

                iBuffer = 0;
                // Pulse-length address: 500 for page 1 up to 503 for page 4.
                iAddr = 500 + (myPollPage - 1);
                Buf[iBuffer++] = 255;
                Buf[iBuffer++] = 3;
                Buf[iBuffer++] = (byte)(iAddr >> 8);
                Buf[iBuffer++] = (byte)iAddr; // iCount = 5
                Buf[iBuffer++] = 0;
                // Five registers, one per pulse length; the reply has 3 + 10 + 2 = 15 bytes,
                // enough for the length check.
                Buf[iBuffer++] = 5;
                myCRC = CRC16_2(Buf, iBuffer);
                Buf[iBuffer++] = (byte)myCRC;
                Buf[iBuffer++] = (byte)(myCRC >> 8);
                mySerPort.Write(Buf, 0, iBuffer);
                Thread.Sleep(250);
                iBuffer = Math.Min(mySerPort.BytesToRead, Buf.Length);
                if (iBuffer > 0)
                {
                    mySerPort.Read(Buf, 0, iBuffer);
                    myCRC = CRC16_2(Buf, iBuffer - 2);
                    if ((iBuffer > 10) && (Buf[iBuffer - 2] == (byte)myCRC) && (Buf[iBuffer - 1] == (byte)(myCRC >> 8)))
                    {
                        // Each register is read high byte first: bytes 0x01, 0x2C give 1 * 256 +
                        // 44 = 300.
                        for (j = 0; j < 5; j++)
                            fVar[35 + j] = Buf[j * 2 + 3] * 256 + Buf[j * 2 + 4];
                    }
                }
            }
            else
            {
                // The header block starts at register 100 and is the same on every device page;
                // its 18 registers give 36 data bytes at Buf[3..38].
                iBuffer = 0;
                iAddr = 100;
                Buf[iBuffer++] = 255;
                Buf[iBuffer++] = 3;
                Buf[iBuffer++] = (byte)(iAddr >> 8);
                Buf[iBuffer++] = (byte)iAddr; // iCount = 18
                Buf[iBuffer++] = 0;
                Buf[iBuffer++] = 18;
                myCRC = CRC16_2(Buf, iBuffer);
                Buf[iBuffer++] = (byte)myCRC;
                Buf[iBuffer++] = (byte)(myCRC >> 8);
                mySerPort.Write(Buf, 0, iBuffer);
                Thread.Sleep(250);
                iBuffer = Math.Min(mySerPort.BytesToRead, Buf.Length);
                if (iBuffer > 0)
                {
                    mySerPort.Read(Buf, 0, iBuffer);
                    myCRC = CRC16_2(Buf, iBuffer - 2);
                    if ((iBuffer > 10) && (Buf[iBuffer - 2] == (byte)myCRC) && (Buf[iBuffer - 1] == (byte)(myCRC >> 8)))
                    {
                        // Number of data areas: a 32-bit value whose low register comes first, so
                        // Buf[3..4] are the low half and Buf[5..6] the high half; bytes 0, 2, 0, 0
                        // give 2. The long multiplier keeps a top byte of 128 or more from
                        // overflowing int.
                        sFieldVarS[0] = (Buf[5] * 16777216L + Buf[6] * 65536 + Buf[3] * 256 + Buf[4]).ToString();
                        // Version as four dot-separated bytes, with the two bytes of each register
                        // swapped.
                        sFieldVarS[1] = Buf[8].ToString() + "." + Buf[7].ToString() + "." + Buf[10].ToString() + "." + Buf[9].ToString(); // main version
                        string strM = "";
                        // Name from ten registers at Buf[11..30], each register's second byte
                        // taken first; zero bytes are skipped, so padding leaves no gaps and the
                        // name has at most 20 characters.
                        for (i = 0 ; i < 20 ; i += 2)
                        {
                            if (Buf[12 + i] != 0)
                                strM += ((char)Buf[12 + i]).ToString();
                            if (Buf[11 + i] != 0)
                                strM += ((char)Buf[11 + i]).ToString();                              
                        }
                        sFieldVarS[2] = strM;
                        // Serial number, decoded the same word-swapped way as the area count, from
                        // Buf[31..34].
                        sFieldVarS[3] = (Buf[33] * 16777216L + Buf[34] * 65536 + Buf[31] * 256 + Buf[32]).ToString(); // серийный номер
                        strM = "";
                        // Date built from Buf[36], then Buf[35], then a 16-bit year from
                        // Buf[37..38], high byte first. A zero in Buf[35] clears both leading
                        // parts, so for example Buf[36] = 5 with Buf[35] = 0 gives just the year.
                        if(Buf[36] != 0)
                            strM = Buf[36].ToString() + ".";
                        if (Buf[35] != 0)
                            strM = strM + Buf[35].ToString() + ".";
                        else
                            strM = "";
                        strM += (Buf[37] * 256 + Buf[38]).ToString();
                        sFieldVarS[4] = strM; //Дата производства
                    }
                }                
            }
            // --- close
            mySerPort.Close();            
            // Clearing bPort lets the next tick start a new poll; bReady makes that same tick
            // first show the values read by this one.
            bPort = false;
            bReady = true;
        }

        /// <summary>
        /// Runs on the UI thread. First it copies finished poll results into the list of the page
        /// that was polled, then it starts a new poll thread if polling is on and none is running,
        /// so display and polling alternate.
        /// </summary>
        private void tmrMain_Tick(object sender, EventArgs e)
        {
            int i;

            // Checking and clearing bReady here means each batch of results is shown once.
            if (bReady)
            {
                bReady = false;
                for (i = 0; i < 40; i++)
                {
                    // The list is chosen by myPollPage, not myPage, so values land on the page
                    // they were read for; on page 5 only the first five passes show anything,
                    // taken from sFieldVarS.
                    if (myPollPage == 1)
                        lst1.Items[i].SubItems[1].Text = fVar[i].ToString();
                    else if (myPollPage == 2)
                        lst2.Items[i].SubItems[1].Text = fVar[i].ToString();
                    else if (myPollPage == 3)
                        lst3.Items[i].SubItems[1].Text = fVar[i].ToString();
                    else if (myPollPage == 4)
                        lst4.Items[i].SubItems[1].Text = fVar[i].ToString();
                    else if (myPollPage == 5)
                        if(i < 5)
                            lstMain.Items[i].SubItems[1].Text = sFieldVarS[i];

                    // fVar is zeroed after display, so a block whose reply failed the length or
                    // CRC check shows 0 on the next pass. sFieldVarS is not cleared, so a failed
                    // header read leaves the previous text in place.
                    fVar[i] = 0;
                }
            }

            // bPort stays true for the whole poll, so a tick that comes during the 250 ms waits
            // does nothing here.
            if (!bPort)
            {
                if (bRun)
                {
                    bPort = true;
                    // Taken just before the thread starts, so Opros and the display step that
                    // follows it both use the same page.
                    myPollPage = myPage;
                    Thread myThrd = new Thread(Opros);
                    myThrd.Priority = ThreadPriority.Normal;
                    myThrd.Start();
                }                
            }
        }

        private void itmLicense_Click(object sender, EventArgs e)
        {
            frmLicence myForm = new frmLicence();
            myForm.StartPosition = FormStartPosition.CenterScreen;
            myForm.ShowDialog();
        }

        /// <summary>
        /// Opens usermanual.pdf from the current working directory through the shell's file
        /// association, or shows a notice if the file is missing; the F1 handler does the same.
        /// </summary>
        private void itmManual_Click(object sender, EventArgs e)
        {
            string path = System.IO.Directory.GetCurrentDirectory();
            if (System.IO.File.Exists(path + "\\usermanual.pdf"))
                System.Diagnostics.Process.Start(path + "\\usermanual.pdf");
            else
                MessageBox.Show("Файл руководство пользователя не найден.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The form gets this key before the focused list because KeyPreview is set on the form.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                string path = System.IO.Directory.GetCurrentDirectory();
                if (System.IO.File.Exists(path + "\\usermanual.pdf"))
                    System.Diagnostics.Process.Start(path + "\\usermanual.pdf");
                else
                    MessageBox.Show("Файл руководство пользователя не найден.", "Внимание", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }

        }

        /// <summary>
        /// Rewrites pelvatec.cfg in the working directory with only the section line and the
        /// Communication and Baudrate keys; FileMode.Create truncates the file, so any other key in
        /// it is dropped on every close.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            string path = System.IO.Directory.GetCurrentDirectory();
            System.IO.FileStream myFile = new System.IO.FileStream(path + "\\pelvatec.cfg", System.IO.FileMode.Create);
            System.IO.StreamWriter myWrt = new System.IO.StreamWriter(myFile);
            myWrt.WriteLine("[Application]");
            myWrt.WriteLine("Communication=" + devName);
            myWrt.WriteLine("Baudrate=" + devBaud.ToString());
            myWrt.Close();
            myFile.Close();
        }

        /// <summary>
        /// Shared double-click handler of all five lists. It stops polling, picks the register
        /// block of the clicked row on the current page, copies the captions and values of that
        /// whole block into the static fields and then opens frmWrite modally. For example, row 20
        /// on page 3 gives iAddr 1502, iCount 10 and rows 17–26.
        /// </summary>
        private void lst1_DoubleClick(object sender, EventArgs e)
        {
            int strNum;
            int i;

            // Clearing bRun keeps the timer from starting new polls, so the list values stay put
            // while the dialog is open; the menu items are left as they are.
            bRun = false;
            // Only the first selected index is used; MultiSelect is off on every list.
            if (myPage == 1)
                strNum = lst1.SelectedIndices[0];
            else if (myPage == 2)
                strNum = lst2.SelectedIndices[0];
            else if (myPage == 3)
                strNum = lst3.SelectedIndices[0];
            else if (myPage == 4)
                strNum = lst4.SelectedIndices[0];
            else
                strNum = lstMain.SelectedIndices[0];

            // Row ranges match the blocks Opros reads: 0–16, 17–26, 27–34 and 35–39. The page test
            // keeps header rows 0–4 from falling into the beam branches.
            if ((strNum < 17) && (myPage < 5))
            {
                // The general block uses address 1000 with no page offset, the same address Opros
                // polls for it.
                iAddr = 1000;
                iCount = 17;
                for (i = 0; i < 17; i++)
                {
                    if (myPage == 1)
                    {
                        sFieldVar[i] = lst1.Items[i].SubItems[0].Text;
                        // Parsing uses the current culture, as ToString did when the timer wrote
                        // the text, so the displayed numbers read back the same way.
                        fFieldVar[i] = float.Parse(lst1.Items[i].SubItems[1].Text);
                    }
                    else if (myPage == 2)
                    {
                        sFieldVar[i] = lst2.Items[i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst2.Items[i].SubItems[1].Text);
                    }
                    else if (myPage == 3)
                    {
                        sFieldVar[i] = lst3.Items[i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst3.Items[i].SubItems[1].Text);
                    }
                    else
                    {
                        sFieldVar[i] = lst4.Items[i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst4.Items[i].SubItems[1].Text);
                    }                        
                }                
            }
            else if ((strNum < 27) && (myPage < 5))
            {
                // Gain block: base 1500 plus the page offset, 10 values from rows 17–26.
                iAddr = 1500 + (myPage - 1);
                iCount = 10;
                for (i = 0; i < 10; i++)
                {
                    if (myPage == 1)
                    {
                        sFieldVar[i] = lst1.Items[17 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst1.Items[17 + i].SubItems[1].Text);
                    }
                    else if (myPage == 2)
                    {
                        sFieldVar[i] = lst2.Items[17 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst2.Items[17 + i].SubItems[1].Text);
                    }
                    else if (myPage == 3)
                    {
                        sFieldVar[i] = lst3.Items[17 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst3.Items[17 + i].SubItems[1].Text);
                    }
                    else
                    {
                        sFieldVar[i] = lst4.Items[17 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst4.Items[17 + i].SubItems[1].Text);
                    }
                }
            }
            else if ((strNum < 35) && (myPage < 5))
            {
                // Channel data block: base 2000 plus the page offset, 8 values from rows 27–34.
                iAddr = 2000 + (myPage - 1);
                iCount = 8;
                for (i = 0; i < 8; i++)
                {
                    if (myPage == 1)
                    {
                        sFieldVar[i] = lst1.Items[27 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst1.Items[27 + i].SubItems[1].Text);
                    }
                    else if (myPage == 2)
                    {
                        sFieldVar[i] = lst2.Items[27 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst2.Items[27 + i].SubItems[1].Text);
                    }
                    else if (myPage == 3)
                    {
                        sFieldVar[i] = lst3.Items[27 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst3.Items[27 + i].SubItems[1].Text);
                    }
                    else
                    {
                        sFieldVar[i] = lst4.Items[27 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst4.Items[27 + i].SubItems[1].Text);
                    }
                }
            }
            else if (myPage < 5)
            {
                // Pulse block: base 500 plus the page offset, 5 values from rows 35–39.
                iAddr = 500 + (myPage - 1);
                iCount = 5;
                for (i = 0; i < 5; i++)
                {
                    if (myPage == 1)
                    {
                        sFieldVar[i] = lst1.Items[35 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst1.Items[35 + i].SubItems[1].Text);
                    }
                    else if (myPage == 2)
                    {
                        sFieldVar[i] = lst2.Items[35 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst2.Items[35 + i].SubItems[1].Text);
                    }
                    else if (myPage == 3)
                    {
                        sFieldVar[i] = lst3.Items[35 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst3.Items[35 + i].SubItems[1].Text);
                    }
                    else
                    {
                        sFieldVar[i] = lst4.Items[35 + i].SubItems[0].Text;
                        fFieldVar[i] = float.Parse(lst4.Items[35 + i].SubItems[1].Text);
                    }
                }
            }
            else
            {
                // Header page: register 100, five entries whose captions go to sFieldVar and whose
                // value texts go to sFieldVarS unparsed.
                iAddr = 100;
                iCount = 5;
                sFieldVar[0] = lstMain.Items[0].SubItems[0].Text;
                sFieldVarS[0] = lstMain.Items[0].SubItems[1].Text;

                sFieldVar[1] = lstMain.Items[1].SubItems[0].Text;
                sFieldVarS[1] = lstMain.Items[1].SubItems[1].Text;

                sFieldVar[2] = lstMain.Items[2].SubItems[0].Text;
                sFieldVarS[2] = lstMain.Items[2].SubItems[1].Text;

                sFieldVar[3] = lstMain.Items[3].SubItems[0].Text;
                sFieldVarS[3] = lstMain.Items[3].SubItems[1].Text;

                sFieldVar[4] = lstMain.Items[4].SubItems[0].Text;
                sFieldVarS[4] = lstMain.Items[4].SubItems[1].Text;
            }

            // The dialog opens only after every static field above is set.
            frmWrite myForm = new frmWrite();
            myForm.StartPosition = FormStartPosition.CenterParent;
            myForm.ShowDialog();
        }

        /// <summary>
        /// Works out the licence state first, then shows the tray balloon and sets the title, then
        /// reads the port settings. Any exception in the licence part is swallowed and leaves the
        /// program unlicensed.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                string rk = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography";
                string nv = "MachineGuid";
                // The machine GUID is split at its dashes and each hexadecimal group is added to
                // ProcId.
                string[] mg = Microsoft.Win32.Registry.GetValue(rk, nv, "").ToString().Split('-');
                for (int i = 0; i < mg.Length; i++)
                {
                    ProcId += System.Convert.ToInt64(mg[i], 16);
                }

                bool lcns = false;

                string licPath = System.IO.Directory.GetCurrentDirectory();
                // The licence file is decrypted with AES. The key is the SHA-256 hash of ProcId's
                // decimal text and the IV is the MD5 hash of a fixed string, so a file decrypts
                // only with the ProcId it was made for.
                if (System.IO.File.Exists(licPath + "\\license.lic"))
                {
                    //AES decrypt
                    System.Security.Cryptography.Aes myAes = System.Security.Cryptography.Aes.Create();
                    System.IO.FileStream myFile = new System.IO.FileStream(licPath + "\\license.lic", System.IO.FileMode.Open);
                    System.Security.Cryptography.SHA256 mySHA256 = System.Security.Cryptography.SHA256.Create();
                    myAes.Key = mySHA256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(ProcId.ToString()));
                    System.Security.Cryptography.MD5 myMd5 = System.Security.Cryptography.MD5.Create();
                    myAes.IV = myMd5.ComputeHash(System.Text.Encoding.UTF8.GetBytes("Quaravan"));

                    System.Security.Cryptography.CryptoStream cstr = new System.Security.Cryptography.CryptoStream(myFile, myAes.CreateDecryptor(myAes.Key, myAes.IV), System.Security.Cryptography.CryptoStreamMode.Read);
                    System.IO.BinaryReader reader = new System.IO.BinaryReader(cstr);
                    // At most 100 decrypted bytes are read and turned into UTF-8 text.
                    byte[] buffer = reader.ReadBytes(100);
                    reader.Close();
                    cstr.Close();
                    myFile.Close();
                    string sLic = Encoding.UTF8.GetString(buffer);
                    if (sLic != null)
                    {
                        // The text is read as "counter:licence"; without a second part iLicence
                        // keeps its value and the check below has to match that.
                        string[] keys = sLic.Split(':');
                        iProg = long.Parse(keys[0]); // счётчик
                        if (keys.Length > 1) iLicence = long.Parse(keys[1]); // лицензия
                        // The licence number must equal ProcId doubled plus half the counter, both
                        // integer shifts: ProcId 10 and counter 6 need 20 + 3 = 23.
                        if ((ProcId << 1) + (iProg >> 1) == iLicence) lcns = true;
                    }
                }
                if (lcns) bWorkProgramLicensed = true;
            }
            catch
            {
            }
            // Balloon shown for 10 seconds on every start, licensed or not.
            nicMain.ShowBalloonTip(10000); // сообщение при запуске

            // The title changes only when licensing failed.
            if (!bWorkProgramLicensed)
            {
                this.Text = "Jalnenor Tsignal - Настройка сигнала многолучевых not licensed";
            }


            string path = System.IO.Directory.GetCurrentDirectory();
            // Settings are read only when the file exists; otherwise the static defaults COM1 and
            // 9600 stay.
            if (System.IO.File.Exists(path + "\\pelvatec.cfg"))
            {
                System.IO.FileStream myFile = new System.IO.FileStream(path + "\\pelvatec.cfg", System.IO.FileMode.Open);
                System.IO.StreamReader myRdr = new System.IO.StreamReader(myFile);
                string my_str = myRdr.ReadLine();
                // The first line must be exactly "[Application]"; otherwise the rest is ignored
                // and the defaults are set again.
                if (my_str == "[Application]")
                {
                    my_str = myRdr.ReadLine();
                    while (my_str != null)
                    {
                        // Each later line is split at '=', and a line whose first part is not one
                        // of the keys below is skipped.
                        string[] dbKeys = my_str.Split('=');
                        switch (dbKeys[0])
                        {
                            case "Communication":
                                devName = dbKeys[1];
                                break;
                            case "Baudrate":
                                devBaud = int.Parse(dbKeys[1]);
                                break;
                            case "Licensed":
                                bWorkProgramLicensed = true;
                                break;
                        }
                        my_str = myRdr.ReadLine();
                    }
                }
                else
                {
                    devName = "COM1";
                    devBaud = 9600;
                }
                myRdr.Close();
                myFile.Close();
            }
        }

    }
}
