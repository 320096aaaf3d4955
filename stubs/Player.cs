// Stand-in for the game's player: the host sets the local player and the vehicle it is in.
using UnityEngine;

namespace Il2CppScheduleOne.PlayerScripts;

public sealed class Player
{
    public static Player? Local { get; set; }

    public Component? CurrentVehicle { get; set; }
}
