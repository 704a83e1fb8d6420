/*
 * Runs the Burnout script on the stubbed game and checks which natives and notices it prints. Play
 * writes '|' before each frame, so splitting the output gives what Load printed at index 0 and
 * what frame k printed at index k.
 */
using GTA;
using System;
using System.IO;
using Xunit;

public class BurnoutTests
{
    static string[] Play(string ini, params string[] lines)
    {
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
        // Frame 2 toggles on and requests the asset, frame 3 starts the effect with no new
        // request, frame 4 stops handle 1, and frames 7 to 11 (no car, then a wreck) start
        // nothing.
        string[] printed = Play("", "enter", "L", "", "L", "L", "leave", "L", "enter", "wreck", "L", "L");
        Assert.StartsWith("SET_VEHICLE_BURNOUT GTA.Vehicle True", printed[2]);
        Assert.Contains("REQUEST", printed[2]);
        Assert.Contains("scr_carsteal4_wheel_burnout GTA.Vehicle", printed[3]);
        Assert.DoesNotMatch("REQUEST|COLOUR", printed[3]);
        Assert.Equal("SET_VEHICLE_BURNOUT GTA.Vehicle False\nSTOP_PARTICLE_FX_LOOPED 1 False\n", printed[4]);
        Assert.Contains("START", printed[5]);
        Assert.DoesNotContain("START", printed[6]);
        Assert.DoesNotMatch("PTFX|True", string.Join("", printed, 7, 5));
    }

    [Fact]
    public void LoadNotifiesAndTakesTheIniOrTheDefaults()
    {
        // With toggleKey K, frame 1 has no car and L in frame 3 does nothing; frame 5 colours
        // handle 1 with the ini's 10 and 20.5.
        string[] printed = Play("[Options]\ntoggleKey=K\ncolorenable=true\n[Colorcode]\nColorcode1=10\nColorcode2=20.5", "K", "enter", "L", "K", "");
        Assert.StartsWith("~g~Loaded Burnout\n~b~Please click", printed[0]);
        Assert.Equal("", printed[1] + printed[3]);
        Assert.Contains("SET_PARTICLE_FX_LOOPED_COLOUR 1 10 20.5 255 False", printed[5]);
    }
}
