// A plain stand-in for GTA V with ScriptHookVDotNet v2.
using GTA.Native;
using IniParser;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace GTA;

public class Script
{
    public event EventHandler Tick;
    public event KeyEventHandler KeyDown;
    static List<Script> scripts;

    static void Main()
    {
        Load();
        for (string line; (line = Console.ReadLine()) != null;)
            Frame(line);
    }

    public static void Load()
    {
        Function.loaded.Clear();
        Function.effects = 0;
        scripts = Directory.GetFiles("scripts", "*.dll").SelectMany(file => Assembly.LoadFrom(file).GetTypes())
            .Where(type => type.IsSubclassOf(typeof(Script))).Select(type => (Script)Activator.CreateInstance(type)).ToList();
    }

    /// <summary>
    /// Stands in for one game frame: "enter", "leave" and "wreck" change the car, any other
    /// nonempty line must name a Keys value and is raised as KeyDown, then every script gets one
    /// Tick.
    /// </summary>
    public static void Frame(string line)
    {
        if (line == "enter" || line == "leave")
            Game.Player.Character.CurrentVehicle = line == "enter" ? new Vehicle() : null;
        else if (line == "wreck")
            Game.Player.Character.CurrentVehicle.IsDriveable = false;
        else if (line != "")
            scripts.ForEach(script => script.KeyDown?.Invoke(script, new KeyEventArgs((Keys)Enum.Parse(typeof(Keys), line))));
        scripts.ForEach(script => script.Tick?.Invoke(script, EventArgs.Empty));
    }
}

public static class UI
{
    /// <summary>
    /// Prints to the console where the game shows an on-screen notice.
    /// </summary>
    public static void Notify(string message) => Console.WriteLine(message);
}

public class ScriptSettings
{
    string path;

    public static ScriptSettings Load(string filename) => new() { path = filename.Replace('\\', '/') };

    public T GetValue<T>(string section, string name, T defaultvalue)
    {
        try
        {
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(new FileIniDataParser().ReadFile(path)[section][name]);
        }
        catch
        {
            return defaultvalue;
        }
    }
}

public static class Game
{
    public static Player Player = new();
}

public class Player
{
    public Ped Character = new();
}

public class Ped
{
    public Vehicle CurrentVehicle;
    public bool IsInVehicle() => CurrentVehicle != null;
}

public class Vehicle
{
    public bool IsDriveable = true;
}
