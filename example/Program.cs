// Example host: does what MelonLoader and the game do for the mod, and no more. Each line of input
// is a frame: CAR SPEED SECONDS [R]; a new CAR name is a new car, "-" is on foot.
using System.Reflection;
using Il2CppScheduleOne.PlayerScripts;
using Il2CppScheduleOne.Vehicles;
using MelonLoader;
using UnityEngine;

var mod = (MelonMod)Activator.CreateInstance(Assembly.Load("FuelMod").GetCustomAttribute<MelonInfoAttribute>()!.Type)!;
mod.OnInitializeMelon();
var player = Player.Local = new Player();
var cars = new Dictionary<string, LandVehicle>();
while (Console.ReadLine() is { } line)
{
    var parts = line.Split(' ');
    LandVehicle? car = null;
    if (parts[0] != "-" && !cars.TryGetValue(parts[0], out car)) cars[parts[0]] = car = new LandVehicle();
    player.CurrentVehicle = car;
    car?.Speed_Kmh = float.Parse(parts[1]);
    Time.deltaTime = float.Parse(parts[2]);
    Input.KeyDown = line.EndsWith(" R") ? KeyCode.R : null;
    mod.OnUpdate();
    mod.OnGUI();
}
