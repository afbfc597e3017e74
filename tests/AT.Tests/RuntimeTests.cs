using System;
using System.IO;
using PABCSystem;
using Xunit;

public class RuntimeTests
{
    [Fact]
    public void ConsoleReading()
    {
        var io = new IOStandardSystem();
        PABCSystem.PABCSystem.CurrentIOSystem = io;
        Console.SetIn(new StringReader("abc\n7\nnext line\n2.5\nno line end"));
        Assert.ThrowsAny<FormatException>(() => PABCSystem.PABCSystem.ReadlnInteger());
        Assert.Equal(7, PABCSystem.PABCSystem.ReadlnInteger());
        string line = null;
        io.read(ref line);
        Assert.Equal("next line", line);
        Assert.Equal(2.5, PABCSystem.PABCSystem.ReadlnReal());
        io.read(ref line);
        Assert.Equal("no line end", line);
    }

    [Fact]
    public void ReadBooleanTakesTheFirstWordOfSettings()
    {
        string path = Path.GetTempFileName();
        Text f = null;
        PABCSystem.PABCSystem.TextFileInit(ref f);
        File.WriteAllText(path, "TRUE debug\nnext\n");
        PABCSystem.PABCSystem.Reset(f, path);
        Assert.True(f.ReadBoolean());
        f.ReadlnString();
        Assert.Equal("next", f.ReadlnString());
        Assert.True(f.Eof());
        f.Close();
        File.WriteAllText(path, "maybe\n");
        PABCSystem.PABCSystem.Reset(f, path);
        Assert.Throws<FormatException>(() => f.ReadBoolean());
        f.Close();
    }

    [Fact]
    public void WritelnShowsAnArrayOfParameters()
    {
        PABCSystem.PABCSystem.CurrentIOSystem = new IOStandardSystem();
        var old = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        try
        {
            PABCSystem.PABCSystem.Writeln(">Parameters:", new[] { new FF.Parameter("ww", 1280), new FF.Parameter("h", 0.5) });
        }
        finally
        {
            Console.SetOut(old);
        }
        Assert.Equal(">Parameters:[(ww,1280),(h,0.5)]" + Environment.NewLine, text.ToString());
    }
}
