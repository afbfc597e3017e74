using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

// The jobs share the X display and the runtime tests share the console.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job runs AT.exe as Main joins it, in a temporary folder of its own, on the display in DISPLAY
/// (1280x1024, as .ci/run starts it); Delete is pressed through the User32 stand-in.
/// </summary>
public class JobTests
{
    TimeSpan afterDelete;

    /// <summary>
    /// A folder with Settings.txt and the files given as pairs of name and text.
    /// </summary>
    static string Folder(bool debug, params string[] files)
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(Path.Combine(dir, "lib"));
        File.WriteAllText(Path.Combine(dir, "Settings.txt"), debug + "\n");
        for (int i = 0; i < files.Length; i += 2)
        {
            string path = Path.Combine(dir, files[i]);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, files[i + 1]);
        }
        return dir;
    }

    /// <summary>
    /// Runs the program in dir with the given input, presses Delete once it waits for it, and
    /// returns what it printed once it has ended by itself.
    /// </summary>
    string Run(string dir, string input = "")
    {
        var start = new ProcessStartInfo("mono", "\"" + typeof(AT.Program).Assembly.Location + "\"")
        {
            WorkingDirectory = dir,
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8,
        };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        start.EnvironmentVariables["LANG"] = "C.UTF-8";
        var output = new StringBuilder();
        using (var p = Process.Start(start))
        {
            p.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            p.BeginOutputReadLine();
            p.StandardInput.Write(input);
            p.StandardInput.Close();
            WaitFor(p, output, "для выполнения нажмите del");
            var clock = Stopwatch.StartNew();
            // Held, as a person holds it, until the program says it is on.
            AT.Program.keybd_event(46, 69, 0, 0);
            WaitFor(p, output, "включено");
            AT.Program.keybd_event(46, 69, 2, 0);
            bool ended = p.WaitForExit(20000);
            afterDelete = clock.Elapsed;
            if (!ended)
                p.Kill();
            p.WaitForExit();
            Assert.True(ended, "AT did not end by itself:\n" + Text(output));
        }
        return Text(output);
    }

    static void WaitFor(Process p, StringBuilder output, string text)
    {
        var clock = Stopwatch.StartNew();
        while (!p.HasExited && !Text(output).Contains(text) && clock.ElapsedMilliseconds < 20000)
            Thread.Sleep(10);
    }

    static string Text(StringBuilder output)
    {
        lock (output) return output.ToString();
    }

    [Fact]
    public void StartAsksForALibraryUntilTheAnswerFits()
    {
        string dir = Folder(false, "lib/one/Main.txt", "v=1\nconsole.write v\n", "lib/two/Main.txt", "v=2\nconsole.write v\n");
        string output = Run(dir, "x\n1\n");
        Assert.Contains("такой ответ не принимается!", output);
        string chosen = Regex.Match(output, @"1:.*(one|two)").Groups[1].Value;
        Assert.Contains(chosen == "one" ? "v=1" : "v=2", output);
        Assert.DoesNotContain(chosen == "one" ? "v=2" : "v=1", output);
    }

    [Fact]
    public void StartWithAnEmptyLibraryFolderSaysSo()
    {
        Assert.Contains("папка lib пуста", Run(Folder(false), "\n"));
    }

    [Fact]
    public void AssignmentsAndExpressions()
    {
        string output = Run(Folder(false, "lib/Main.txt", "s=ww+wh*2\nd=(ww-wh)/8-pow(2,3)\nconsole.write s\nconsole.write d\n"));
        Assert.Contains("s=3328", output);
        Assert.Contains("d=24", output);
    }

    [Fact]
    public void KeysButtonsAndThePointer()
    {
        string output = Run(Folder(false, "lib/Main.txt",
            "key 65 0\ngkey 65 down\nkey 65 2\ngkey 65 up\nkey 1 1\ngkey 1 left\nkey 1 0\nmovemouse 100 200\n" +
            "console.write down\nconsole.write up\nconsole.write left\n"));
        Assert.Contains("down=1", output);
        Assert.Contains("up=0", output);
        Assert.Contains("left=1", output);
        var xdotool = Process.Start(new ProcessStartInfo("xdotool", "getmouselocation") { UseShellExecute = false, RedirectStandardOutput = true });
        Assert.StartsWith("x:100 y:200 ", xdotool.StandardOutput.ReadToEnd());
    }

    [Fact]
    public void DoIfNextAndSleep()
    {
        string output = Run(Folder(false,
            "lib/Main.txt", "do a.txt\nif 1 < 2 yes.txt no.txt\nif 2 = 3 yes.txt no.txt\nsleep 1000\nnext last.txt\nnever=1\n",
            "lib/a.txt", "a=1\n", "lib/yes.txt", "y=y+1\n", "lib/no.txt", "n=n+1\n",
            "lib/last.txt", "console.write a\nconsole.write y\nconsole.write n\nconsole.write never\n"));
        Assert.Contains("a=1", output);
        Assert.Contains("y=1", output);
        Assert.Contains("n=1", output);
        Assert.Contains("never=0", output);
        Assert.True(afterDelete.TotalMilliseconds >= 1000);
    }

    [Fact]
    public void ImagePixels()
    {
        string dir = Folder(false, "lib/Main.txt",
            "loadimage p in.png\ngcolor p 1 2 r g b\nscolor p 0 1 40 50 60\nsaveimage p out.png\n" +
            "console.write r\nconsole.write g\nconsole.write b\n");
        using (var bmp = new Bitmap(3, 3))
        {
            bmp.SetPixel(1, 2, Color.FromArgb(10, 20, 30));
            bmp.Save(Path.Combine(dir, "in.png"), ImageFormat.Png);
        }
        string output = Run(dir);
        Assert.Contains("r=10", output);
        Assert.Contains("g=20", output);
        Assert.Contains("b=30", output);
        using (var saved = new Bitmap(Path.Combine(dir, "out.png")))
        {
            Assert.Equal(Color.FromArgb(40, 50, 60).ToArgb(), saved.GetPixel(0, 1).ToArgb());
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), saved.GetPixel(1, 2).ToArgb());
        }
    }

    [Fact]
    public void ConsoleCommandsAndRandom()
    {
        string output = Run(Folder(false, "lib/Main.txt",
            "console.read v\nw=v*2\nconsole.write w\nrandom r 3\nconsole.write r\n" +
            "console.clear\nq=7\nconsole.write q\nconsole.update\nsleep 500\n"), "2.5");
        Assert.Contains("w=5", output);
        Assert.Matches("r=[012]", output);
        string shown = output.Substring(output.LastIndexOf("включено"));
        Assert.Contains("q=7", shown);
        Assert.DoesNotContain("w=5", shown);
    }

    [Fact]
    public void DebugModeShowsEachLineAndExpression()
    {
        // The first sleep lets the display loop, which writes from another thread, show «включено» first.
        string output = Run(Folder(true, "lib/Main.txt", "sleep 500\nsleep 2*3\n"));
        Assert.Contains(">Line:sleep 2*3", output);
        Assert.Contains(">Func:(2*3)", output);
        Assert.Contains(">Parameters:[(ww,1280),(wh,1024)]", output);
        Assert.Contains(">Result:6", output);
    }

    [Fact]
    public void AnUnreadableExpressionIsReportedAndTakenAsZero()
    {
        string output = Run(Folder(false, "lib/Main.txt", "sleep pow(2\nok=1\nconsole.write ok\n"), "\n");
        Assert.Matches(@"упс! возникла ошибка при чтении фаила .*Main\.txt", output);
        Assert.Contains("pow(2", output);
        Assert.Contains("ok=1", output);
    }
}
