/*
 * Holds the clock's font, font color, background color and taskbar flag, and lets the user change
 * them through a font dialog and a color dialog that both color buttons share. The constructor
 * restores a saved dictionary through SaveAndRead before any click can happen. The save button
 * writes the current values back under the same four keys. The display button passes the current
 * values, saved or not, to a new Form3.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace setting
{
    public class Form1 : Form
    {
        // 设置文件
        private string filePath = Path.Combine(Application.StartupPath, "setting.dat");
        private SaveAndRead saveAndRead = new SaveAndRead();

        /// <summary>
        /// Stays null until a font is picked or read back, so Form3 may be given a null font.
        /// </summary>
        private Font font;
        private Color fontColor = Color.Black;
        private Color backgroundColor = Color.White;

        public Form1()
        {
            InitializeComponent();

            // 读取保存的设置
            if (File.Exists(filePath))
            {
                // A null result keeps the field defaults; otherwise all four keys must be present,
                // since the dictionary indexer throws KeyNotFoundException on a missing one, and
                // each value must fit its cast.
                Dictionary<string, object> setDict = saveAndRead.ReadSetting(filePath);
                if (setDict != null)
                {
                    this.font = (Font)setDict["font"];
                    this.fontColor = (Color)setDict["fontColor"];
                    this.backgroundColor = (Color)setDict["backgroundColor"];
                    this.checkBox1.Checked = (bool)setDict["isTaskbar"];
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (this.fontDialog1.ShowDialog() == DialogResult.OK)
            {
                this.font = this.fontDialog1.Font;
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.fontColor = this.colorDialog1.Color;
            }
        }

        /// <summary>
        /// Shares colorDialog1 with button2, so the dialog opens on whichever color was picked
        /// last.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            if (this.colorDialog1.ShowDialog() == DialogResult.OK)
            {
                this.backgroundColor = this.colorDialog1.Color;
            }
        }

        private void button4_Click(object sender, EventArgs e)
        {
            // Keys and value types must match the casts in the constructor, or reading the file
            // back fails.
            Dictionary<string, object> setDict = new Dictionary<string, object>();
            setDict["font"] = this.font;
            setDict["fontColor"] = this.fontColor;
            setDict["backgroundColor"] = this.backgroundColor;
            setDict["isTaskbar"] = this.checkBox1.Checked;
            saveAndRead.SaveSetting(filePath, setDict);
        }

        // 显示时钟
        private void button5_Click(object sender, EventArgs e)
        {
            // Each click opens another Form3 with the choices as they are at that moment, even if
            // they were never saved.
            new Form3(this.font, this.fontColor, this.backgroundColor, this.checkBox1.Checked).Show();
        }

        private void InitializeComponent()
        {
            this.button1 = new Button();
            this.button2 = new Button();
            this.button3 = new Button();
            this.checkBox1 = new CheckBox();
            this.button4 = new Button();
            this.button5 = new Button();
            this.fontDialog1 = new FontDialog();
            this.colorDialog1 = new ColorDialog();
            this.SuspendLayout();
            this.button1.Location = new Point(20, 20);
            this.button1.Name = "button1";
            this.button1.Text = "字体";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Location = new Point(20, 50);
            this.button2.Name = "button2";
            this.button2.Text = "字体颜色";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.button3.Location = new Point(20, 80);
            this.button3.Name = "button3";
            this.button3.Text = "背景颜色";
            this.button3.Click += new EventHandler(this.button3_Click);
            this.checkBox1.Location = new Point(20, 110);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "占用任务栏";
            this.button4.Location = new Point(20, 140);
            this.button4.Name = "button4";
            this.button4.Text = "保存";
            this.button4.Click += new EventHandler(this.button4_Click);
            this.button5.Location = new Point(100, 140);
            this.button5.Name = "button5";
            this.button5.Text = "显示";
            this.button5.Click += new EventHandler(this.button5_Click);
            this.ClientSize = new Size(195, 180);
            this.Controls.AddRange(new Control[] { this.button1, this.button2, this.button3, this.checkBox1, this.button4, this.button5 });
            this.Name = "Form1";
            this.Text = "设置";
            this.ResumeLayout(false);
        }

        private Button button1;
        private Button button2;
        private Button button3;
        private CheckBox checkBox1;
        private Button button4;
        private Button button5;
        private FontDialog fontDialog1;
        private ColorDialog colorDialog1;
    }
}
