/*
 * Simulates a fuel tank for the land vehicle the local player is in. Each frame, OnUpdate finds or
 * creates that vehicle's fuel state, keyed by its Unity instance ID. It drains fuel in proportion
 * to speed and, when the tank is empty, replaces the vehicle's torque curve with a flat zero
 * curve. Pressing R while nearly stopped refills the tank and restores the saved curve. OnGUI only
 * reads the same dictionary, so it shows nothing until OnUpdate has added an entry.
 */
using System.Collections.Generic;
using MelonLoader;
using Il2CppScheduleOne.PlayerScripts;
using Il2CppScheduleOne.Vehicles;
using UnityEngine;

[assembly: MelonInfo(typeof(FuelMod.Plugin), "Fuel Mod", "1.0.0", "FuelMod developers")]

namespace FuelMod;

public sealed class Plugin : MelonMod
{
    private const float TankCapacity = 100f;
    private const float FuelPerSecondAt50Kmh = 0.12f;
    private AnimationCurve? _emptyTorqueCurve;
    private readonly Dictionary<int, FuelState> _fuelByVehicle = new();

    public override void OnInitializeMelon()
    {
        // Runs from (0,0) to (1,0), so the motor gives zero torque at any input while stalled.
        _emptyTorqueCurve = AnimationCurve.Linear(0f, 0f, 1f, 0f);
        LoggerInstance.Msg("Fuel Mod loaded. Press R while stopped in a car to refuel.");
    }

    public override void OnUpdate()
    {
        var player = Player.Local;
        if (player == null || player.CurrentVehicle == null) return;

        var vehicle = player.CurrentVehicle.GetComponent<LandVehicle>();
        if (vehicle == null) return;

        var key = vehicle.GetInstanceID();
        if (!_fuelByVehicle.TryGetValue(key, out var state))
        {
            // The vehicle's current curve is saved the first time it is seen, so refueling can put
            // it back later.
            state = new FuelState(TankCapacity, vehicle.motorTorque);
            _fuelByVehicle.Add(key, state);
        }

        if (Input.GetKeyDown(KeyCode.R))
        {
            // The absolute value lets a slow reverse count as stopped.
            if (Mathf.Abs(vehicle.Speed_Kmh) < 1f)
            {
                state.Fuel = TankCapacity;
                state.IsStalled = false;
                vehicle.motorTorque = state.OriginalTorque;
                LoggerInstance.Msg("Vehicle refueled.");
            }
            else
            {
                LoggerInstance.Msg("Stop the vehicle before refueling.");
            }
        }

        if (!state.IsStalled && Mathf.Abs(vehicle.Speed_Kmh) > 2f)
        {
            // For example, at 100 km/h the factor is 2, so fuel drains 0.24 per second and a full
            // tank lasts about 417 seconds.
            var speedFactor = Mathf.Abs(vehicle.Speed_Kmh) / 50f;
            state.Fuel = Mathf.Max(0f, state.Fuel - FuelPerSecondAt50Kmh * speedFactor * Time.deltaTime);
        }

        // Setting IsStalled stops this branch, and its warning, from running again every frame.
        if (state.Fuel <= 0f && !state.IsStalled)
        {
            state.IsStalled = true;
            vehicle.motorTorque = _emptyTorqueCurve;
            LoggerInstance.Warning("This vehicle is out of fuel. Stop and press R to refuel.");
        }
    }

    public override void OnGUI()
    {
        var player = Player.Local;
        if (player == null || player.CurrentVehicle == null) return;

        var vehicle = player.CurrentVehicle.GetComponent<LandVehicle>();
        if (vehicle == null || !_fuelByVehicle.TryGetValue(vehicle.GetInstanceID(), out var state)) return;

        // Capacity is 100, so fuel equals percent; rounding up keeps any remainder above zero
        // showing at least 1%.
        GUI.Label(new Rect(24f, 24f, 220f, 32f), $"Fuel: {Mathf.CeilToInt(state.Fuel)}%");
    }

    private sealed class FuelState
    {
        public FuelState(float fuel, AnimationCurve originalTorque)
        {
            Fuel = fuel;
            OriginalTorque = originalTorque;
        }

        public float Fuel { get; set; }
        public AnimationCurve OriginalTorque { get; }
        public bool IsStalled { get; set; }
    }
}
