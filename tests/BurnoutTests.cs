using GTA;
using System;
using System.IO;
using Xunit;

public class BurnoutTests
{
    // Returns what the load, with the ini given, and each frame printed
    static string[] Play(string ini, params string[] lines)
    {
        File.Delete("scripts/Burnout.ini");
        if (ini != null)
            File.WriteAllText("scripts/Burnout.ini", ini);
        StringWriter output = new();
        Console.SetOut(output);
        Script.Load();
        foreach (string line in lines)
        {
            output.Write('|');
            Script.Frame(line);
        }
        return output.ToString().Split('|');
    }

    [Fact]
    public void ToggleKeySwitchesTheBurnoutAndSmokeInADriveableCarOnly()
    {
        string[] printed = Play(null, "enter", "L", "", "L", "L", "leave", "L", "enter", "wreck", "L", "L");
        Assert.Contains("REQUEST_NAMED_PTFX_ASSET scr_carsteal4", printed[2]);
        Assert.Contains("scr_carsteal4_wheel_burnout GTA.Vehicle", printed[3]);
        Assert.DoesNotContain("REQUEST", printed[3]);
        Assert.Equal("SET_VEHICLE_BURNOUT GTA.Vehicle False\n", printed[4]);
        Assert.Contains("START", printed[6]);
        Assert.DoesNotContain("PTFX", string.Join("", printed, 7, 5));
    }

    [Fact]
    public void LoadNotifiesAndTakesTheIniOrTheDefaults()
    {
        string[] printed = Play("[Options]\ntoggleKey=K\ncolorenable=true\n[Colorcode]\nColorcode1=10\nColorcode2=20.5\nColorcode3=30", "enter", "L", "K", "");
        Assert.StartsWith("~g~Loaded Burnout\n~b~Please click", printed[0]);
        Assert.Equal("", printed[2]);
        Assert.Contains("SET_PARTICLE_FX_LOOPED_EVOLUTION 10 20.5 30", printed[4]);
        foreach (string ini in new[] { null, "[Options]\ncolorenable=maybe" })
        {
            printed = Play(ini, "enter", "L", "");
            Assert.Contains("START", printed[3]);
            Assert.DoesNotContain("EVOLUTION", printed[3]);
        }
    }
}
