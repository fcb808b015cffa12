/*
 * Drives the settings form and the clock window end to end on a live desktop. Reflection fills the
 * private dialogs, timers dismiss them, and screen captures count rows of a given color. The first
 * test checks that saved choices come back in a new Form1 while an unreadable settings file leaves
 * the defaults. The second checks repainting and closing on a double-click, and needs the xdotool
 * program.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using setting;
using Xunit;

public class ClockTests : IDisposable
{
    /// <summary>
    /// Same path as Form1 uses, so the tests read and write the program's own settings file.
    /// </summary>
    static readonly string filePath = Path.Combine(Application.StartupPath, "setting.dat");

    public void Dispose()
    {
        // ToArray snapshots the list first, because closing a form removes it from OpenForms while
        // the loop walks it.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) form.Close();
    }

    static void Pump(int ms)
    {
        // Keeps the message loop running so that timers fire and forms paint while the test waits.
        for (Stopwatch watch = Stopwatch.StartNew(); watch.ElapsedMilliseconds < ms; System.Threading.Thread.Sleep(10)) Application.DoEvents();
    }

    static int Rows(Form form, Color color)
    {
        Bitmap shot = new Bitmap(form.Width, form.Height);
        // Copies what is on screen rather than what the form draws, so the clock must be visible
        // and uncovered.
        Graphics.FromImage(shot).CopyFromScreen(form.Location, Point.Empty, form.Size);
        // Counts rows with at least one pixel exactly equal to the color; blended edge pixels
        // don't count.
        return Enumerable.Range(0, shot.Height).Count(y => Enumerable.Range(0, shot.Width).Any(x => shot.GetPixel(x, y).ToArgb() == color.ToArgb()));
    }

    static void Choose(Form1 form1, string button, object choice, DialogResult answer)
    {
        // A Color picks colorDialog1 and its Color property; anything else picks fontDialog1 and
        // Font, e.g. Color.Yellow gives "colorDialog1".
        string name = choice is Color ? "Color" : "Font";
        object dialog = typeof(Form1).GetField(name.ToLower() + "Dialog1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form1);
        dialog.GetType().GetProperty(name).SetValue(dialog, choice);
        // PerformClick blocks inside ShowDialog, so this timer fires from the dialog's own loop
        // after 300 ms and answers the single modal form.
        Timer timer = new Timer { Interval = 300, Enabled = true };
        timer.Tick += (s, e) => { timer.Dispose(); Application.OpenForms.Cast<Form>().Single(f => f.Modal).DialogResult = answer; };
        ((Button)form1.Controls[button]).PerformClick();
    }

    static Form3 Show(Form1 form1)
    {
        form1.Show();
        ((Button)form1.Controls["button5"]).PerformClick();
        // Gives the new Form3 time to appear and paint before it is captured.
        Pump(1500);
        return Application.OpenForms.OfType<Form3>().Single();
    }

    [Fact]
    public void SavedChoicesComeBackAndAnUnreadableFileLeavesTheDefaults()
    {
        File.Delete(filePath);
        new Form1().Dispose();
        // The file holds only a font key with a value of the wrong type; the assertions below
        // expect a white background and black text.
        using (FileStream file = File.Create(filePath)) new BinaryFormatter().Serialize(file, new Dictionary<string, object> { ["font"] = new Version() });
        Form1 first = new Form1();
        Form3 clock = Show(first);
        Assert.True(Rows(clock, Color.White) > 0);
        Assert.True(Rows(clock, Color.Black) > 60);
        clock.Close();

        Choose(first, "button1", new Font("DejaVu Sans", 20), DialogResult.OK);
        Choose(first, "button2", Color.Yellow, DialogResult.OK);
        Choose(first, "button3", Color.Blue, DialogResult.OK);
        // Cancelled, so the background must stay blue.
        Choose(first, "button3", Color.Red, DialogResult.Cancel);
        ((CheckBox)first.Controls["checkBox1"]).Checked = true;
        ((Button)first.Controls["button4"]).PerformClick();

        // A fresh form has to read the values button4 just wrote.
        Form1 second = new Form1();
        Assert.True(((CheckBox)second.Controls["checkBox1"]).Checked);
        clock = Show(second);
        Assert.True(Rows(clock, Color.Blue) > 0);
        // The 20-point yellow text must cover between 1 and 60 rows, unlike the more than 60 black
        // rows seen before.
        Assert.InRange(Rows(clock, Color.Yellow), 1, 60);
    }

    [Fact]
    public void ClockPaintsEachSecondAndClosesOnDoubleClick()
    {
        Form3 clock = Show(new Form1());
        int paints = 0;
        clock.Paint += (s, e) => paints++;
        Pump(2500);
        // At least two paints in 2.5 s means the clock repaints about once a second.
        Assert.True(paints >= 2);
        // Double-clicks 5 px inside the top-left corner, with 80 ms between the two clicks.
        Process.Start("xdotool", $"mousemove {clock.Left + 5} {clock.Top + 5} click --repeat 2 --delay 80 1").WaitForExit();
        Pump(1000);
        Assert.True(clock.IsDisposed);
    }
}
