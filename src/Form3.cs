/*
 * Shows the current time as HH:mm in large text on a borderless, topmost, maximized window. A
 * one-second timer invalidates the form, and each Paint measures the string and draws it centred
 * in the chosen colours. When isTaskbar is false, the painter reads the taskbar window's height
 * and moves the text down by half of it. If no font was passed in, the first paint creates one
 * sized from the window area and keeps it for later paints. Double-clicking the form closes it.
 */
using CCWin;
using SunnyUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using CCWin.Win32;


namespace setting
{
    public class Form3 : Form
    {

        // 定义findwindow函数
        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "FindWindow")]
        public static extern IntPtr FindWindow(string strClassName, int nptWindowName);

        [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        static extern bool GetWindowRect(IntPtr hWnd, ref CCWin.Win32.Struct.RECT lpRect);

        private Font font;
        private Color fontColor = Color.Black;
        private Color backgroundColor = Color.White;
        private bool isTaskbar;

        /// <summary>
        /// font may be null, in which case Form3_Paint builds one on the first paint. The window is
        /// maximized after the designer setup has run.
        /// </summary>
        public Form3(Font font, Color fontColor, Color backgroundColor, bool isTaskbar)
        {
            InitializeComponent();

            this.font = font;
            this.fontColor = fontColor;
            this.backgroundColor = backgroundColor;
            this.isTaskbar = isTaskbar;
            this.WindowState = FormWindowState.Maximized;
        }


        private void Form3_Paint(object sender, PaintEventArgs e)
        {
            int width = this.Width;
            int height = this.Height;
            StringBuilder time = new StringBuilder();
            Graphics g;
            Size textSize;
            int x, y; //画点坐标画正中

            if (this.font == null)
            {
                // The font size scales with the square root of the window area: a 1920x1080 window
                // gives sqrt(2073600) = 1440, and 1440 times 0.3 = 432.
                int fontSize = (int)(Math.Sqrt(width * height) * 0.3);
                FontFamily fontfamily = new FontFamily("Times New Roman");
                this.font = new Font(fontfamily, fontSize);
            }


            time.Append(DateTime.Now.ToString("HH:mm"));
            g = this.CreateGraphics();
            textSize = TextRenderer.MeasureText(time.ToString(), this.font);
            int bottom = 0;
            if (isTaskbar == false)
            {
                IntPtr taskbar = FindWindow("Shell_TrayWnd", 0);

                CCWin.Win32.Struct.RECT p;
                p = new CCWin.Win32.Struct.RECT();
                try
                {
                    GetWindowRect(taskbar, ref p);
                    // This is the taskbar's height taken from its rectangle; bottom stays 0 when
                    // isTaskbar is true.
                    bottom = p.Bottom - p.Top;

                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            Console.WriteLine(isTaskbar); // 控制时候占用任务栏
            Console.WriteLine(bottom);
            


            x = (width - textSize.Width) / 2;
            // Adding bottom moves the centre down by half the taskbar height: with height 1080,
            // bottom 40 and text height 400, (1080 + 40 - 400) / 2 = 360.
            y = (height + bottom - textSize.Height) / 2;
            Console.WriteLine(y.ToString());


            //绘图
            g.Clear(this.backgroundColor);
            g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
            using (SolidBrush brush = new SolidBrush(this.fontColor)) g.DrawString(time.ToString(), this.font, brush, new PointF(x, y));

            g.Dispose();
        }

        // 每秒重画时间
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Invalidate raises Paint, which reads DateTime.Now again, so the minute shown changes
            // within a second.
            this.Invalidate();
        }

        private void Form3_DoubleClick(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {   
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form3));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            SuspendLayout();
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // Form3
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(652, 394);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(2, 2, 2, 2);
            this.Name = "Form3";
            this.Text = "Form3";
            this.TopMost = true;
            this.Paint += new PaintEventHandler(this.Form3_Paint);
            this.DoubleClick += new EventHandler(this.Form3_DoubleClick);
            this.ResumeLayout(false);
        }

        // Required designer variable.
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Timer timer1;
    }
}
