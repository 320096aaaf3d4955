/*
 * Tests run the example host in-process: Run loads the Example assembly, feeds frames through
 * redirected console input and returns everything printed, which each test matches against
 * expected messages and fuel readings.
 */
using System.Reflection;
using Il2CppScheduleOne.PlayerScripts;
using Il2CppScheduleOne.Vehicles;
using UnityEngine;
using Xunit;

namespace FuelMod.Tests;

public sealed class PluginTests
{
    private readonly StringWriter _out = new();

    private static LandVehicle LastCar => (LandVehicle)Player.Local!.CurrentVehicle!;

    // Runs the example host on these frames, one a line, and returns what it printed.
    private string Run(string frames)
    {
        // The redirect stays in place after Run returns, so later direct calls to a mod, as in
        // HudShowsTheLevel, still print into _out.
        Console.SetOut(_out);
        Console.SetIn(new StringReader(frames));
        // The host loop runs until ReadLine returns null at the end of the frames.
        Assembly.Load("Example").EntryPoint!.Invoke(null, [Array.Empty<string>()]);
        return _out.ToString();
    }

    [Fact]
    public void LoadsThroughMelonInfo() =>
        Assert.Equal("Fuel Mod loaded. Press R while stopped in a car to refuel.\n", Run(""));

    [Fact]
    public void FuelBurnsWithSpeed() =>
        Assert.EndsWith("Fuel: 76%\nFuel: 52%\nFuel: 52%\n", Run("a 100 100\na -100 100\na 2 1000"));

    [Fact]
    public void EmptyCarStallsWithOneWarning()
    {
        Assert.EndsWith("[Warning] This vehicle is out of fuel. Stop and press R to refuel.\nFuel: 0%\nFuel: 0%\n",
            Run("a 100 500\na 100 1"));
        Assert.Equal(AnimationCurve.Linear(0f, 0f, 1f, 0f), LastCar.motorTorque);
    }

    [Fact]
    public void RefuelNeedsAStoppedCar()
    {
        // Speed -1 still counts as moving, so only the 0 frame refuels.
        Assert.EndsWith("Stop the vehicle before refueling.\nFuel: 0%\nVehicle refueled.\nFuel: 100%\n",
            Run("a 100 500\na -1 0 R\na 0 0 R"));
        // Records compare by value, so this checks the default curve is back.
        Assert.Equal(new LandVehicle().motorTorque, LastCar.motorTorque);
    }

    [Fact]
    public void EachCarKeepsItsOwnFuel() =>
        Assert.EndsWith("Fuel: 76%\nFuel: 100%\nFuel: 76%\n", Run("a 100 100\nb 0 1\na 0 1"));

    [Fact]
    public void HudShowsTheLevel()
    {
        Assert.EndsWith("refuel.\nFuel: 100%\n", Run("a 50 1\n- 0 1"));
        var mod = new Plugin();
        // A bare Component cannot be cast to LandVehicle by the stub's GetComponent, and the
        // output must stay unchanged.
        Player.Local!.CurrentVehicle = new Component();
        mod.OnUpdate();
        mod.OnGUI();
        Assert.EndsWith("refuel.\nFuel: 100%\n", _out.ToString());
    }
}
